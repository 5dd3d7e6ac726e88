/*
 * Builds the lockout error (code 307) and writes a Warn-level SystemLogOn entry reading that the
 * account was disabled. It implements only IBusinessConstraintError.Fail, so it takes effect when
 * a caller invokes Fail, not through a Check.
 */
using System.ServiceModel;
using TORMETO.BaseFramework.DataAccess;

namespace TORMETO.BaseFramework.BusinessComponent
{
    /// <summary>
    /// サーバー公開設定にあるロックアウト回数に達していることを示す制約式です。
    /// </summary>
    internal class SessionConstraintLockoutError : IBusinessConstraintError
    {
        // エラー定数 (利用者定義エラーの開始は、300)
        private const string ErrorCode = "307";
        private const string AddtionErrorMessage = "が {0} 回入力され、アカウントロックの回数になりました。";
        private static readonly string ErrorMessage_UserSelect = "正しくないパスワード";
        private static readonly string ErrorMessage_UserInput = "正しくない ユーザーID または パスワード ";

        #region "IBusinessConstraintError メンバ"

        /// <summary>
        /// サーバー公開設定にあるロックアウト回数に達した場合のエラーを設定します。
        /// </summary>
        /// <param name="methodContext">ビジネスエンティティメソッドコンテキスト</param>
        void IBusinessConstraintError.Fail(BCMethodContext methodContext)
        {
            BCCommonSessionMethodContext beContext = methodContext as BCCommonSessionMethodContext;

            // PublicSystemInfo is read without a Retrieve call here, so it must already be loaded
            // on the context.
            int lockoutCount = beContext.PublicSystemInfo.LockoutCount;

            string errorMessageUser = ErrorMessage_UserInput;
            // The Select style says only the password was wrong; every other style says the user
            // ID or the password was wrong.
            if (beContext.PublicSystemInfo.LogOnStyle == LogOnUserInputType.Select)
            {
                errorMessageUser = ErrorMessage_UserSelect;
            }

            // The two parts are joined before formatting. With Select and a lockout count of 5,
            // the message reads "正しくないパスワードが 5 回入力され、アカウントロックの回数になりました。".
            string errorMessage = string.Format(errorMessageUser + AddtionErrorMessage, lockoutCount);

            // 業務エラーを設定
            beContext.SetConstraintError(ErrorCode, errorMessage);

            // システムログを設定
            beContext.EntrySystemLog(OperationLogLevel.Warn, OperationLogType.SystemLogOn
                , "アカウントを無効化"
                );
        }

        #endregion
    }
}
