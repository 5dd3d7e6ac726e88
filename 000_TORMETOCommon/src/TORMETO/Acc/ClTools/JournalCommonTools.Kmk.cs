/*
 * Decides which line cells a kmk opens: bu by the company's bu management mode and whether the kmk
 * is BS, hojo and cyu by the kmk's counts, and sho by the hojo's count. Null inputs always give
 * false.
 */
using TORMETO.Acc.BusinessEntity;

namespace TORMETO.Acc.ClTools
{
    /// <summary>
    /// 仕訳明細で科目によって入力できるセル（部門、補助、中科目、小科目）を判断します。
    /// </summary>
    public static partial class JournalCommonTools
    {
        /// <summary>
        /// 科目に部門を入力できるか: 部門の管理が「全科目」なら全科目、「貸借対照表以外」なら損益の科目だけです。
        /// </summary>
        public static bool GetBuEnabled(BEKmk kmk, BEComp comp)
        {
            // Null kmk or comp gives false. In PLKmk mode only non-BS kmks, judged with the
            // product type, allow a bu; any other mode gives false.
            if (kmk == null || comp == null)
            {
                return false;
            }
            switch (comp.BuManageMode)
            {
                case BuManageMode.AllKmk:
                    return true;
                case BuManageMode.PLKmk:
                    return !kmk.IsBS(comp.ProductType);
                default:
                    return false;
            }
        }

        /// <summary>科目に補助があるか</summary>
        public static bool GetHojoEnabled(BEKmk kmk)
        {
            return kmk != null && kmk.HojoCount > 0;
        }

        /// <summary>科目に中科目があるか</summary>
        public static bool GetCyuEnabled(BEKmk kmk)
        {
            return kmk != null && kmk.CyuCount > 0;
        }

        /// <summary>補助（中科目）に小科目があるか</summary>
        public static bool GetShoEnabled(BEHojoSimple hojo)
        {
            return hojo != null && hojo.ShoCount > 0;
        }
    }
}
