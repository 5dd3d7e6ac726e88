/*
 * A logged-on system administrator passes at once. For anyone else, RetrieveHelper(true) must
 * succeed and the target must not change the admin fields compared with the source, or
 * TormetoBCException is thrown.
 */
namespace TORMETO.BaseFramework.BusinessComponent
{
    /// <summary>
    /// 制限有りユーザーモードの排他制約。
    /// </summary>
    internal class SystemUserExceptionConstraintLimitedMod : IBusinessConstraint
    {
        // エラーメッセージ
        private const string ErrorMessage = "システム管理者権限が必要な項目を一般ユーザーが変更することはできません。({0})";

        // 例外条件の検証
        void IBusinessConstraint.Check(BCMethodContext methodContext)
        {
            BCCommonSystemUserMethodContext context
                = methodContext as BCCommonSystemUserMethodContext;

            if (context.RetrieveLogOnUser()
                && context.LogOnUser.AppUserLevel == SystemUserLevel.SystemAdmin)
            {
                return;
            }

            bool valid = false;

            // A failed retrieval leaves valid false and leads to the throw.
            if (methodContext.RetrieveHelper(true))
            {
                BECommonSystemUser target = context.Target;
                BECommonSystemUser source = context.Source;

                // IsModifiedAdminFields compares the target with the source.
                if (!target.IsModifiedAdminFields(source))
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
