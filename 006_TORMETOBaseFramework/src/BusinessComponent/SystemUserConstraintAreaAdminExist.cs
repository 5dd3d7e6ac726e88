/*
 * Applies only when the context's user holds some system admin authority. It then asks
 * VerifyAreaUsersDisable whether every data area keeps a valid area manager, and on failure it
 * reports error 305 naming the area.
 */
namespace TORMETO.BaseFramework.BusinessComponent
{
    /// <summary>
    /// 有効なシステム管理者が各データ領域に存在していることをチェックする制約。
    /// </summary>
    internal class SystemUserConstraintAreaAdminExist : IBusinessConstraint
    {
        // エラーコード
        private const string ErrorCode = "305";

        // エラーメッセージ
        private const string ErrorMessage = "データ領域 '{0}' に有効な領域責任者が存在しなくなるため、このシステムユーザーを削除することはできません。";

        // 制約条件の検証
        void IBusinessConstraint.Check(BCMethodContext methodContext)
        {
            BCCommonSystemUserMethodContext context
                = (methodContext as BCCommonSystemUserMethodContext);

            // Users whose authority is None skip the area check entirely.
            if (context.GetSystemAdminAuthority() == SystemAdminAuthority.None)
            {
                return;
            }

            // Filled through the out parameter and read only when verification fails.
            string areaName;

            // 各データ領域に有効な領域責任者が存在するかどうか
            if (!context.VerifyAreaUsersDisable(out areaName))
            {
                // Example: an areaName of "Sales" puts 'Sales' into the message's {0} slot.
                string dispMessage = string.Format(ErrorMessage, areaName);

                methodContext.SetConstraintError(ErrorCode, dispMessage);
            }
        }
    }
}
