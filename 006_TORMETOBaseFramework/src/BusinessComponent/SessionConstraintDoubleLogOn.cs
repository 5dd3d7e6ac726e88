/*
 * Refuses a second interactive logon by the same user. Sessionless and non-interactive requests
 * are skipped. When IsLoggedOnInteractive reports an existing session, Check hands over to Fail,
 * which sets error 304 with the user ID and flags the result as conflicted. Because Fail is also
 * the IBusinessConstraintError member, it can be invoked directly without Check.
 */
using System;
using TORMETO.BaseFramework.DataAccess;

namespace TORMETO.BaseFramework.BusinessComponent
{
    /// <summary>
    /// 既にログオンしているとき、エラーとなることを示す制約式です。
    /// </summary>
    internal class SessionConstraintDoubleLogOn : IBusinessConstraint, IBusinessConstraintError
    {
        // エラー定数 (利用者定義エラーの開始は、300)
        private const string ErrorCode = "304";
        private static readonly string ErrorMessage = "ユーザーID '{0}' は既にこのアプリケーションを使用しています。" + Environment.NewLine
            + "前回が異常終了した場合は、システム管理者に問い合わせてログオン情報をクリアする必要があります。";

        #region "IBusinessConstraint メンバ"

        /// <summary>
        /// 既にログオンしているとき、エラーとなることをチェックします。
        /// </summary>
        /// <param name="methodContext">ビジネスエンティティメソッドコンテキスト</param>
        void IBusinessConstraint.Check(BCMethodContext methodContext)
        {
            BCCommonSessionMethodContext beContext = methodContext as BCCommonSessionMethodContext;

            // セッション・キャッシュのセッションの場合は無視する
            // サーバーサイドから起動した場合でも対話型であれば同様の制限をかける
            if (beContext.Condition.Sessionless || !beContext.Condition.IsInteractive)
            {
                return;
            }

            // The cast to the interface is needed because Fail is implemented explicitly and
            // cannot be called through this.
            if (beContext.IsLoggedOnInteractive())
            {
                (this as IBusinessConstraintError).Fail(methodContext);
            }
        }
        #endregion

        #region "IBusinessConstraintError メンバ"

        /// <summary>
        /// 制約式エラー発生時の処理
        /// </summary>
        /// <param name="methodContext">メソッドコンテキスト</param>
        void IBusinessConstraintError.Fail(BCMethodContext methodContext)
        {
            BCCommonSessionMethodContext beContext = methodContext as BCCommonSessionMethodContext;

            string errorMessage = string.Format(ErrorMessage, beContext.SystemUserId);

            // 業務エラーを設定
            beContext.SetConstraintError(ErrorCode, errorMessage);
            // Besides the error, this constraint also marks the result as conflicted; the other
            // session constraints shown only set the error.
            beContext.SetConflictedToResult();
        }

        #endregion
    }
}
