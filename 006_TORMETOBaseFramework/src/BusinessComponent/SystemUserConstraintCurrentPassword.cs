/*
 * Requires the caller to supply the user's current password, or else it sets error 301. When
 * SystemAdminRequired is set and the logged-on user is a system administrator, the whole check is
 * skipped. Otherwise the given password must equal the retrieved source's Password.
 */
namespace TORMETO.BaseFramework.BusinessComponent
{
    /// <summary>
    /// 現在使用中のパスワードを指定しているかどうかをチェックする制約。
    /// </summary>
    internal class SystemUserConstraintCurrentPassword : IBusinessConstraint
    {
        // エラーコード
        private const string ErrorCode = "301";

        // エラーメッセージ
        private const string ErrorMessage = "新しいパスワードに変更できません。現在のパスワードを確認して、もう一度パスワードを入力してください。";

        // 現在のパスワード
        private string m_CurrentPassword;

        /// <summary>
        /// The password to verify is fixed at construction.
        /// </summary>
        public SystemUserConstraintCurrentPassword(string currentPassword)
        {
            m_CurrentPassword = currentPassword;
        }

        /// <summary>
        /// システム管理者だけが許可操作かどうか
        /// </summary>
        public bool SystemAdminRequired { get; set; }

        // 制約条件の検証
        void IBusinessConstraint.Check(BCMethodContext methodContext)
        {
            BCCommonSystemUserMethodContext context = methodContext as BCCommonSystemUserMethodContext;

            bool condited = false;

            // Short-circuiting means RetrieveLogOnUser runs only when SystemAdminRequired is true.
            // LogOnUser is read only after that retrieval succeeds.
            if (SystemAdminRequired
                && context.RetrieveLogOnUser()
                && context.LogOnUser.AppUserLevel == SystemUserLevel.SystemAdmin)
            {
                return;
            }

            // When RetrieveHelper returns false, condited stays false and the error is set, so a
            // failed retrieval counts the same as a wrong password.
            if (context.RetrieveHelper(true) && m_CurrentPassword == context.Source.Password)
            {
                condited = true;
            }

            if (!condited)
            {
                methodContext.SetConstraintError(ErrorCode, ErrorMessage);
            }
        }
    }
}
