/*
 * Rejects a logon when RetrieveSystemUser finds no system user. It builds error 301, optionally
 * prefixed with the application name, writes a SystemLogOn message log, and picks a message that
 * hides the user ID on the typed-ID, application-certified, password logon screen.
 */
using System.ServiceModel;
using TORMETO.BaseFramework.DataAccess;
using TORMETO.Services;

namespace TORMETO.BaseFramework.BusinessComponent
{
    /// <summary>
    /// システムユーザーが存在しないことを示す制約式です。
    /// </summary>
    internal class SessionConstraintExistUser : IBusinessConstraint
    {
        // エラー定数 (利用者定義エラーの開始は、300)
        internal const string ErrorCode = "301";
        private const string ErrorMessage_UserSelect = "ユーザーID '{0}' のシステムユーザーは登録されていません。";
        internal const string ErrorMessage_UserInput = "ログオンできません。ユーザーIDを確認して、もう一度パスワードを入力してください。";

        #region "IBusinessConstraint メンバ"

        /// <summary>
        /// システムユーザーが存在しないことをチェックします。
        /// </summary>
        /// <param name="methodContext">ビジネスエンティティメソッドコンテキスト</param>
        void IBusinessConstraint.Check(BCMethodContext methodContext)
        {
            BCCommonSessionMethodContext beContext = methodContext as BCCommonSessionMethodContext;
            BECommonLogOnSystemCondition condition = beContext.Condition;

            if (!beContext.RetrieveSystemUser())
            {
                string errorMessageUser = ErrorMessage_UserSelect;
                // When public system info is absent, the enum default is used so that the
                // condition below can still be evaluated.
                ApplicationCertifyType appCertify = beContext.PublicSystemInfo != null ? beContext.PublicSystemInfo.AppCertify : default(ApplicationCertifyType);
                // The typed-ID message is chosen only when all of these hold: info present, logon
                // style Input, application certification, and a password logon. That message has
                // no {0}, so the user ID is not echoed.
                if (beContext.PublicSystemInfo != null && beContext.PublicSystemInfo.LogOnStyle == LogOnUserInputType.Input && appCertify == ApplicationCertifyType.Application && !condition.Passwordless)
                {
                    errorMessageUser = ErrorMessage_UserInput;
                }

                // アプリケーションライセンス上のアプリケーション名
                string additionalInfo = string.Empty;
                if (beContext.PublicSystemInfo != null)
                {
                    // With info present, the application name plus "に" is put in front of the
                    // message; without it, the message starts with the user-ID text.
                    additionalInfo = string.Format("{0} に", beContext.PublicSystemInfo.AppName);
                }

                string errorMessage = string.Format(additionalInfo + errorMessageUser, beContext.SystemUserId);

                // 業務エラーを設定
                beContext.SetConstraintError(ErrorCode, errorMessage);

                // システムログを設定
                beContext.EntrySystemLog(OperationLogLevel.Message, OperationLogType.SystemLogOn
                    , "ログオンに失敗 (ユーザーIDエラー)"
                    );
            }
        }

        #endregion
    }
}
