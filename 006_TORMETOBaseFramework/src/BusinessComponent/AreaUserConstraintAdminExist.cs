/*
 * Area-user constraint that records error 303 on the method context when ExistsAdmin reports no
 * area administrator. The check is skipped entirely when the caller's system-admin authority
 * equals the enum's default value.
 */
namespace TORMETO.BaseFramework.BusinessComponent
{
    /// <summary>
    /// 領域ユーザー制約「領域責任者が存在する」クラスです。
    /// </summary>
    /// <remarks>
    /// 領域責任者が0個になる操作は不可。
    /// </remarks>
    internal class AreaUserConstraintAdminExist : IBusinessConstraint
    {
        //背景エラーコード
        private const string ErrorCode = "303";
        //エラーメッセージ
        private const string ErrorMessage
                        = "有効な領域責任者が少なくとも１人登録されている必要がある"
                        + "ので、この操作を実行することができません。";

        /// <summary>
        /// 領域ユーザー制約「領域責任者が存在する」クラスです。
        /// </summary>
        public AreaUserConstraintAdminExist()
            : base()
        {
        }

        /// <summary>
        /// 制約を満たしているかをチェックします。
        /// </summary>
        /// <param name="methodContext">
        /// 制約違反時にエラー情報を登録するメソッドコンテキストを取得します。
        /// </param>
        void IBusinessConstraint.Check(BCMethodContext methodContext)
        {
            // The context must be a BCCommonAreaUserMethodContext. With any other type, the
            // as-cast yields null and the next call throws NullReferenceException.
            var context = methodContext as BCCommonAreaUserMethodContext;

            if (context.GetSystemAdminAuthority() == default(SystemAdminAuthority))
            {
                return;
            }

            // A violation is recorded on the context with SetConstraintError rather than thrown.
            if (!context.ExistsAdmin())
            {
                //制約違反
                methodContext.SetConstraintError(ErrorCode, ErrorMessage);
            }
        }
    }
}
