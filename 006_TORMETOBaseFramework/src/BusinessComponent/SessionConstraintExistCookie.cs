/*
 * Records error 315 and writes a logon-update failure to the system log when no logon cookie can
 * be retrieved through the session context. The method context is cast to a session method context
 * before use.
 */
namespace TORMETO.BaseFramework.BusinessComponent
{
    /// <summary>
    /// ログオン状態のCookieが存在することをチェックする制約。
    /// </summary>
    class SessionConstraintExistCookie : IBusinessConstraint
    {
        private const string ErrorCode = "315";
        private const string ErrorMessage = "アプリケーションの認証情報を更新できません。";

        void IBusinessConstraint.Check(BCMethodContext methodContext)
        {
            BCCommonSessionMethodContext sessionContext =
                methodContext as BCCommonSessionMethodContext;

            // The retrieve call both loads the cookie and reports whether one was found; false is
            // the only failure path.
            if (sessionContext.RetrieveLogOnCookie() == false)
            {
                sessionContext.SetConstraintError(ErrorCode, ErrorMessage);
                sessionContext.EntrySystemLog(
                    OperationLogLevel.Error, OperationLogType.SessionLogOn, "ログオン更新に失敗 (Web連携エラー)");
            }
        }
    }
}
