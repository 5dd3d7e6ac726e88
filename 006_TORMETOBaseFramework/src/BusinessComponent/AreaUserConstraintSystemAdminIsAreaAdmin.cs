/*
 * Area-user constraint that, for a Target user at SystemAdmin level, requires IsAreaAdmin to be
 * set unless the caller holds SystemAdmin authority. Otherwise it records error 304.
 */
namespace TORMETO.BaseFramework.BusinessComponent
{
    /// <summary>
    /// 領域ユーザー制約「システム管理者は領域管理者」クラスです。
    /// </summary>
    internal class AreaUserConstraintSystemAdminIsAreaAdmin : IBusinessConstraint
    {
        private const string ErrorCode = "304";
        /// <summary>
        /// システム管理者を領域ユーザー情報に登録する場合は
        /// 必ず領域管理者にしなければいけない。
        /// </summary>
        /// <param name="methodContext"></param>
        void IBusinessConstraint.Check(BCMethodContext methodContext)
        {
            var context = methodContext as BCCommonAreaUserMethodContext;

            // This reads Target, the entity being written, whereas several sibling constraints
            // read Source.
            if (context.Target.AppUserLevelCache != SystemUserLevel.SystemAdmin)
            {
                //処理対象
                //ユーザーレベルがシステム管理者以外
                return;
            }
            if (context.GetSystemAdminAuthority() == SystemAdminAuthority.SystemAdmin)
            {
                //ログオンユーザー
                //システム管理者
                return;
            }
            if (!context.Target.IsAreaAdmin)
            {
                // The message is built inline rather than from a constant because it embeds
                // Target.UserId.
                string errorMessage = "領域ユーザー '" + context.Target.UserId
                                    + "' はシステム管理者のため、"
                        + "「領域責任者」以外の処理レベルは設定できません。";

                methodContext.SetConstraintError(ErrorCode, errorMessage);
            }
        }
    }
}
