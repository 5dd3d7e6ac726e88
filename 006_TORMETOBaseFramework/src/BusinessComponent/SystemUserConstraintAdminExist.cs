/*
 * Reports constraint error 300 when the source user is a system administrator and
 * ExistsAdmin(true) returns false. Users at any other level pass without that check.
 */
namespace TORMETO.BaseFramework.BusinessComponent
{
    /// <summary>
    /// システム管理者が最低１人存在していることをチェックする制約。
    /// </summary>
    internal class SystemUserConstraintAdminExist : IBusinessConstraint
    {
        // エラーコード
        private const string ErrorCode = "300";
        // エラーメッセージ
        private const string ErrorMessage = "有効なシステム管理者が少なくとも１人登録されている必要があるので、この操作を実行することができません。";

        // 制約条件の検証
        void IBusinessConstraint.Check(BCMethodContext methodContext)
        {
            // The as cast gives null for any other context type, and reading Source on null would
            // throw. This constraint therefore needs a BCCommonSystemUserMethodContext.
            BCCommonSystemUserMethodContext context = methodContext as BCCommonSystemUserMethodContext;

            // Non-administrator sources return here, before any admin lookup.
            if (context.Source.AppUserLevel != SystemUserLevel.SystemAdmin)
            {
                return;
            }

            // 有効なシステム管理者が少なくとも１人存在しているかどうか
            if (!context.ExistsAdmin(true))
            {
                methodContext.SetConstraintError(SystemUserConstraintAdminExist.ErrorCode,
                    SystemUserConstraintAdminExist.ErrorMessage);
            }
        }
    }
}
