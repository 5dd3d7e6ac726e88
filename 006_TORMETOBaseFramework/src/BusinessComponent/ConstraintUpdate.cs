/*
 * Checks before an update that the entity has not been changed by someone else since it was read.
 * It compares the update time of the incoming target entity with that of the stored source entity.
 * When they differ by more than 50 milliseconds, it records a constraint error on the method
 * context rather than throwing. The error code and message are fixed at construction. The default
 * message has the entity's or master's display name inserted into it.
 */
using TORMETO.BaseFramework.BusinessEntity;
using System;

namespace TORMETO.BaseFramework.BusinessComponent
{
    /// <summary>
    /// 更新日時の内容を流用の場合に更新前チェックを行うクラス。
    /// 更新日時と資源の状態を判定し、業務制約違反の例外を発生させます。
    /// </summary>
    public sealed class ConstraintUpdate : IBusinessConstraint
    {
        /// <summary>
        /// エラーコード出力用定数
        /// </summary>
        private const string ErrorCode = "004";

        /// <summary>
        /// 表示名を埋め込む既定のエラーメッセージ
        /// </summary>
        private static readonly string ErrorMessageWithoutDisplayEntity = "要求された{0}の内容が他のユーザーによって修正されているため、操作の実行を中止しました。"
            + Environment.NewLine + "修正された内容を確認してから、もう一度操作を実行してください。";

        /// <summary>
        /// エラーコードに004を指定し、エラーメッセージは規定値のインスタンスを生成します。
        /// </summary>
        public ConstraintUpdate()
            : this(ErrorCode)
        {
        }

        /// <summary>
        /// エラーコードを例外として発生されるコードを指定し、エラーメッセージは規定値を使用し
        /// インスタンスを生成します。
        /// </summary>
        /// <param name="errorCode">例外コード</param>
        public ConstraintUpdate(string errorCode)
            : this(errorCode, null)
        {
        }

        #region フィールド

        /// <summary>
        /// 例外として発生させるエラーコード
        /// </summary>
        private string m_ErrorCode = ErrorCode;
        /// <summary>
        /// 例外として発生させるエラーメッセージ
        /// </summary>
        private string m_ErrorMessage = ErrorMessageWithoutDisplayEntity;

        #endregion

        #region コンストラクタ

        /// <summary>
        /// 例外として発生されるエラーコード、例外のメッセージを指定したのインスタンスを生成します。
        /// </summary>
        /// <param name="errorCode">例外コード</param>
        /// <param name="errorMessage">例外メッセージ</param>
        public ConstraintUpdate(string errorCode, string errorMessage)
        {
            // A null or empty code is rejected here, so every instance carries a usable error code
            // for SetConstraintError.
            if (string.IsNullOrEmpty(errorCode))
            {
                throw new System.ArgumentException("エラーコードを指定する必要があります。");
            }
            m_ErrorCode = errorCode;
            // A null or empty message keeps the default set by the field initializer, and only the
            // default gets the display name inserted later.
            if (!string.IsNullOrEmpty(errorMessage))
            {
                m_ErrorMessage = errorMessage;
            }
        }

        #endregion

        #region IBusinessConstraint メンバ

        void IBusinessConstraint.Check(BCMethodContext methodContext)
        {
            // The master name, when present and non-empty, replaces the entity name in the
            // message.
            string displayName = methodContext.EntityName;
            BCMasterMethodContext masterMethodContext = methodContext as BCMasterMethodContext;
            if (masterMethodContext != null && !string.IsNullOrEmpty(masterMethodContext.MasterName))
            {
                displayName = masterMethodContext.MasterName;
            }
            if (methodContext.Source == null)
            {
                // If the stored row cannot be retrieved, the check ends silently without recording
                // any error.
                if (!methodContext.RetrieveHelper(true))
                {
                    return;
                }
            }
            IEntityUpdateTime target = methodContext.Target as IEntityUpdateTime;
            IEntityUpdateTime source = methodContext.Source as IEntityUpdateTime;
            if (target == null || source == null)
            {
                // Both entities must expose a DateTime update time; otherwise the comparison is
                // meaningless and the method throws instead of recording an error.
                throw new TormetoBCException("DateTime型の更新日付時間を持たない業務エンティティに対して呼び出されました。");
            }

            TimeSpan diffTimeSpan = target.UpdateTime - source.UpdateTime;
            // Differences of up to 50 ms count as equal. For example, 10:00:00.000 against
            // 10:00:00.040 passes, but against 10:00:00.060 (60 ms) it fails; the absolute value
            // makes the direction irrelevant.
            if (50 < Math.Abs(diffTimeSpan.TotalMilliseconds))
            {
                string errorMessageFormat = m_ErrorMessage;
                // This is a value comparison, so a custom message identical to the default is
                // formatted too; other custom messages are used verbatim.
                if (errorMessageFormat == ErrorMessageWithoutDisplayEntity)
                {
                    errorMessageFormat = string.Format(errorMessageFormat, displayName);
                }
                methodContext.SetConstraintError(m_ErrorCode, errorMessageFormat);
            }
        }

        #endregion
    }
}
