/*
 * Constraint that passes only when the method context can retrieve the logged-on area user and
 * that user is an area admin. Otherwise it records error 009 on the context instead of throwing.
 */
using TORMETO.BaseFramework.BusinessComponent;

namespace TORMETO.BaseFramework.BusinessComponent
{
    /// <summary>
    /// 領域責任者権限拘束クラス
    /// </summary>
    internal class ConstraintAreaAdminAuthority : IBusinessConstraint
    {
        /// <summary>
        /// エラーコード。
        /// </summary>
        private const string ErrorCode = "009";

        /// <summary>
        /// エラーメッセージ。
        /// </summary>
        private const string ErrorMessage = "領域責任者としての権限がないので、この操作を実行することができません。";


        /// <summary>
        /// 拘束の実施。
        /// </summary>
        /// <param name="methodContext">メソッドコンテキスト。</param>
        void IBusinessConstraint.Check(BCMethodContext methodContext)
        {
            // The method context supplies the area user through ILogOnAreaUserFinder.
            ILogOnAreaUserFinder logOnAreaFinder = methodContext as ILogOnAreaUserFinder;
            BECommonAreaUser beUser = null;
            if (logOnAreaFinder.RetrieveLogOnAreaUser())
            {
                beUser = logOnAreaFinder.LogOnAreaUser;
            }
            // A failed retrieval leaves beUser null, and that case fails just like a user who is
            // not an admin.
            if (beUser == null || !beUser.IsAreaAdmin)
            {
                methodContext.SetConstraintError(ErrorCode, ErrorMessage);
            }
        }
    }
}
