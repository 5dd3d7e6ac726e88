/*
 * Rejects a logon when the system user cannot be loaded or when its AccountUse is not Use. On
 * rejection it records error 303 with the requested user ID and writes a SystemLogOn message log.
 */
using System.ServiceModel;
using TORMETO.BaseFramework.DataAccess;
using TORMETO.Services;

namespace TORMETO.BaseFramework.BusinessComponent
{
    /// <summary>
    /// システムユーザーが無効に設定されていることを示す制約式です。
    /// </summary>
    internal class SessionConstraintAvailableUser : IBusinessConstraint
    {
        // エラー定数 (利用者定義エラーの開始は、300)
        private const string ErrorCode = "303";
        private const string ErrorMessage = "ユーザーID '{0}' は無効に設定されているため、現在このアプリケーションを利用できません。";

        #region "IBusinessConstraint メンバ"

        /// <summary>
        /// システムユーザーが無効に設定されていることをチェックします。
        /// </summary>
        /// <param name="methodContext">ビジネスエンティティメソッドコンテキスト</param>
        void IBusinessConstraint.Check(BCMethodContext methodContext)
        {
            BCCommonSessionMethodContext beContext = methodContext as BCCommonSessionMethodContext;

            // available starts as false, so a user that RetrieveSystemUser cannot find is also
            // reported with this disabled-account message. The && stops after a failed retrieve,
            // so SystemUser is read only after a successful one.
            bool available = false;

            if (beContext.RetrieveSystemUser() && beContext.SystemUser.AccountUse == AccountUse.Use)
            {
                // ここへ来るのは有効な場合
                available = true;
            }

            if (!available)
            {
                // {0} takes SystemUserId, the requested ID, rather than a field of SystemUser,
                // which may not be loaded.
                string errorMessage = string.Format(ErrorMessage, beContext.SystemUserId);

                // 業務エラーを設定
                beContext.SetConstraintError(ErrorCode, errorMessage);

                // システムログを設定
                beContext.EntrySystemLog(OperationLogLevel.Message, OperationLogType.SystemLogOn
                    , "ログオンに失敗 (無効アカウント)"
                    );
            }
        }
        #endregion
    }
}
