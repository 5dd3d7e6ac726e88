/*
 * Sets constraint error 302 when the current and new passwords given to the constructor are equal.
 * It reads nothing from the context.
 */
namespace TORMETO.BaseFramework.BusinessComponent
{
    /// <summary>
    /// 新パスワード欄に指定したデータが現在のパスワードと異なることをチェックする制約。
    /// </summary>
    internal class SystemUserConstraintAnotherNewPassword : IBusinessConstraint
    {
        // エラーコード
        private const string ErrorCode = "302";

        // エラーメッセージ
        private const string ErrorMessage = "新しいパスワードに変更できません。現在とは異なるパスワードを入力してください。";

        // 現在のパスワード
        private string m_CurrentPassword;
        // 新しいパスワード
        private string m_NewPassword;

        /// <summary>
        /// Both values are captured at construction, so the check compares these strings and not
        /// the context's user data.
        /// </summary>
        public SystemUserConstraintAnotherNewPassword(string currentPassword, string newPassword)
        {
            m_CurrentPassword = currentPassword;
            m_NewPassword = newPassword;
        }

        // 制約条件の検証
        void IBusinessConstraint.Check(BCMethodContext methodContext)
        {
            // 現在のパスワードと、新しいパスワードそれぞれが同じかどうか
            if (m_CurrentPassword == m_NewPassword)
            {
                // The comparison is string equality, so two nulls also count as equal and raise
                // this error.
                methodContext.SetConstraintError(ErrorCode, ErrorMessage);
            }
        }
    }
}
