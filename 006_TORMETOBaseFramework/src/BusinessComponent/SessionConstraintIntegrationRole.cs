/*
 * Rejects logons from accounts whose role marks them as integration (connector) users when the
 * start is interactive, and sets error 312 with a SystemLogOn message log. Users with no role, or
 * a role that is not a connector, pass, and connectors pass when started server-side.
 */
using TORMETO.BaseFramework.DataAccess;

namespace TORMETO.BaseFramework.BusinessComponent
{
    /// <summary>
    /// 連携ロールが指定されているユーザーアカウントの場合、ログオンできないことを示す制約式です。
    /// </summary>
    internal class SessionConstraintIntegrationRole : IBusinessConstraint
    {
        // エラー定数 (利用者定義エラーの開始は、300)
        private const string ErrorCode = "312";
        private const string ErrorMessage = "ユーザーID '{0}' は連携用のため、アプリケーションからのログオンはできません。";

        #region "IBusinessConstraint メンバ"

        /// <summary>
        /// 連携ロールが指定されているユーザーアカウントの場合、ログオンできないことをチェックします。
        /// </summary>
        /// <param name="methodContext">ビジネスエンティティメソッドコンテキスト</param>
        void IBusinessConstraint.Check(BCMethodContext methodContext)
        {
            BCCommonSessionMethodContext beContext = methodContext as BCCommonSessionMethodContext;

            // available starts as false, so a user that cannot be retrieved also fails with this
            // integration-account message.
            bool available = false;

            if (beContext.RetrieveSystemUser())
            {
                SystemUserRole appUserRole = beContext.SystemUser.AppUserRole;
                // isConnector requires the Standard bit to be clear in the role.
                bool isConnector = ((appUserRole & SystemUserRole.Standard) == 0
                    && (appUserRole | ~SystemUserRole.Standard) != 0);

                // A None role or a non-connector role passes at once; a connector passes only
                // through the non-interactive branch below.
                if (appUserRole == SystemUserRole.None || !isConnector)
                {
                    // 指定ロールがない場合、1は対象外、以外がスルー
                    available = true;
                }
                else if (!beContext.Condition.IsInteractive)
                {
                    // サーバーサイド起動
                    available = true;
                }
            }

            if (!available)
            {
                string errorMessage = string.Format(ErrorMessage, beContext.SystemUserId);

                // 業務エラーを設定
                beContext.SetConstraintError(ErrorCode, errorMessage);

                // システムログを設定
                beContext.EntrySystemLog(OperationLogLevel.Message, OperationLogType.SystemLogOn
                    , "ログオンに失敗 (連携用アカウント)"
                    );
            }
        }
        #endregion
    }
}
