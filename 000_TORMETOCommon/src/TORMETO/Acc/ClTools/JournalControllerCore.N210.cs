/*
 * Answers the same two questions as the Masters part, but for an accounting category passed in by
 * the caller instead of the selected one. GetInitialBuId always looks the initial department up in
 * JournalMasters, and VerifyPermission always shows the message.
 */
using TORMETO.Acc.BusinessEntity;

namespace TORMETO.Acc.ClTools
{
    public abstract partial class JournalControllerCore
    {
        /// <summary>
        /// 会計区分 mgrId の入力初期部門で、科目の入力初期部門の ID です。
        /// 入力初期部門が貸借対照表の科目だけのときは、それ以外の科目は 0 です。
        /// </summary>
        public int GetInitialBuId(int kmkId, int mgrId)
        {
            // Unlike the single-argument overload, this ignores the InitialBu held by the
            // controller, so a department chosen in the dialog counts only once JournalMasters has
            // been updated.
            BEInitialBu initialBu = this.JournalMasters.GetInitialBu(mgrId, false);
            if (initialBu == null)
            {
                return 0;
            }
            if (initialBu.BSKmk)
            {
                BEKmk kmk = this.JournalMasters.GetKmk(kmkId, false);
                if (kmk == null || !kmk.IsBS(this.Comp.ProductType))
                {
                    return 0;
                }
            }
            return initialBu.BuId;
        }
    
        /// <summary>
        /// 操作の権限を確かめます。権限がなければ知らせて false です。
        /// </summary>
        public bool VerifyPermission(string operation, string programId)
        {
            // Passing true always shows the no-permission message box.
            return this.VerifyPermission(operation, programId, true);
        }
    }
}
