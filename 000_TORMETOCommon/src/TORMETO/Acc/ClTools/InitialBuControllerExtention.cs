/*
 * Chooses the default department for a new detail line from the initial-department setting.
 */
using TORMETO.Acc.BusinessEntity;

namespace TORMETO.Acc.ClTools
{
    /// <summary>
    /// 明細の部門の初期値を決めます。
    /// </summary>
    public static class InitialBuControllerExtention
    {
        /// <summary>
        /// 科目 <paramref name="kmkId"/> の明細に入れる部門の ID を返します。画面の初期設定事業、なければ伝票の業務管理区分のものを使い、
        /// それが貸借対照表の科目だけの設定なら、ほかの科目には 0（部門なし）を返します。
        /// </summary>
        public static int GetInitialBuId<TMasters>(this IInitialBuController<TMasters> controller, int kmkId) where TMasters : JournalMasters
        {
            // The screen's choice wins. Otherwise the setting for the slip's MgrId is looked up.
            BEInitialBu initialBu = controller.InitialBu ?? controller.JournalMasters.GetInitialBu(controller.MgrId, false);
            if (initialBu == null)
            {
                return 0;
            }
            // Example: a setting with BuId 12 that is limited to balance-sheet subjects returns 12
            // for a balance-sheet subject. It returns 0 for any other subject or for an ID not
            // found in the masters.
            if (initialBu.BSKmk)
            {
                BEKmk kmk = controller.JournalMasters.GetKmk(kmkId, false);
                if (kmk == null || !kmk.IsBS(controller.Comp.ProductType))
                {
                    return 0;
                }
            }
            return initialBu.BuId;
        }
    }
}
