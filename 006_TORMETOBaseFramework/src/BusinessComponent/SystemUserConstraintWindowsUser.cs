/*
 * Checks Windows-authenticated target users against Windows. Users with any other authentication
 * return at once. On a successful query it rewrites the target's UserId, and each AppUsers entry's
 * UserId, to the query's BusinessValue. It then calls ReplaceDomainIfLocalUser with the server
 * computer. Because the target is changed in place, code that reads Target afterwards sees the
 * rewritten id. On failure it sets error 500 and nests the query result.
 */
namespace TORMETO.BaseFramework.BusinessComponent
{
    /// <summary>
    /// Windowsユーザー情報の同時チェック
    /// </summary>
    internal class SystemUserConstraintWindowsUser : IBusinessConstraint
    {
        // エラーコード
        private const string ErrorCode = "500";

        // エラーメッセージ
        private const string ErrorMessage = "Windowsユーザーとして登録されていないシステムユーザーを作成することはできません。";

        void IBusinessConstraint.Check(BCMethodContext methodContext)
        {
            BCCommonSystemUserMethodContext context
                = (methodContext as BCCommonSystemUserMethodContext);

            // The session's WebServiceEnvironment flag comes from this context and is passed to
            // both the query and the server lookup, so both use the same environment.
            BPContext callContext = CallContextAccessor.GetBPContext();

            BECommonSystemUser user = context.Target;

            // Windows認証ではない場合エラーチェックを行わない
            if (user.AppCertify != ApplicationCertifyType.Windows)
            {
                return;
            }

            BCWindows windows = new BCWindows();
            bool webEnv = callContext.Session.WebServiceEnvironment;

            // Windowsユーザーを照会する
            BIWindowsUserQueryResult queryResult
                = windows.QueryUser(user.UserId, webEnv);

            if (queryResult.Status == BusinessStatus.Ok)
            {
                string serverComputer = windows.GetServerComputer_Internal(webEnv);
                user.UserId = queryResult.BusinessValue;
                // Keeps each AppUsers row on the same id as the user itself.
                user.AppUsers.ForEach(x => x.UserId = queryResult.BusinessValue);
                user.ReplaceDomainIfLocalUser(serverComputer);
                return;
            }

            // Any status other than Ok lands here.
            methodContext.SetConstraintError(ErrorCode, ErrorMessage);

            // Windowsユーザー照合のエラーをネストする
            methodContext.BusinessResult.InnerResult = queryResult;
        }
    }
}
