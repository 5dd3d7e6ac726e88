/*
 * Applies only to users with Standard authentication and throws TormetoBCException when the
 * password fails the check. In creation mode the password must pass EntityValidator.IsSafeLength
 * with both arguments set to 128. In the other mode a null or empty password is also accepted.
 */
using System;

namespace TORMETO.BaseFramework.BusinessComponent
{
    /// <summary>
    /// 標準アプリケーション認証のシステムユーザー作成時に Salt と組み合わせて
    /// ハッシュ化したパスワードがセットされていることをチェックする例外制約。
    /// </summary>
    internal class SystemUserExceptionConstraintValidPassword : IBusinessConstraint
    {
        // エラーメッセージ
        private const string ErrorMessage = "システムユーザーの作成時や新しいパスワードへの変更時には、Salt値と組み合わせてハッシュ化したパスワードを必ず設定する必要があります。({0})";

        // 作成操作の場合もしくは新しいパスワードに変更する場合か
        private bool m_Creation;

        /// <summary>
        /// The flag picks between the strict creation rule and the rule that also allows an empty
        /// password.
        /// </summary>
        public SystemUserExceptionConstraintValidPassword(bool creation)
        {
            m_Creation = creation;
        }

        // 例外条件の検証
        void IBusinessConstraint.Check(BCMethodContext methodContext)
        {
            BECommonSystemUser systemUser
                = (methodContext as BCCommonSystemUserMethodContext).Target;

            bool valid = false;

            // Users with any other AppCertify return here, before the password is read.
            if (systemUser.AppCertify != ApplicationCertifyType.Standard)
            {
                return;
            }

            string password = systemUser.Password;

            // The same length rule is shared by both branches.
            Func<string, bool> isSafe
                = (p) => EntityValidator.IsSafeLength(p, 128, 128);

            // 作成操作もしくは新しいパスワードへの変更の場合
            if (m_Creation)
            {
                if (isSafe(password))
                {
                    valid = true;
                }
            }
            else
            {
                // Example: in the other mode an empty string is valid without calling isSafe,
                // because the null-or-empty test short-circuits.
                if (string.IsNullOrEmpty(password) || isSafe(password))
                {
                    valid = true;
                }
            }

            if (!valid)
            {
                throw new TormetoBCException(string.Format(ErrorMessage, methodContext.ExceptionErrorCode));
            }
        }
    }
}
