/*
 * Fills each report row's Kmk, Hojo and Sho from the master lists by Id. When an Id is not found,
 * the row gets the Empty instance instead. Hojo and Sho are both looked up in the hojo list.
 * ToDictionary throws when a list contains a duplicate Id.
 */
using System.Collections.Generic;
using System.Linq;

namespace TORMETO.Acc.BusinessEntity
{
    public static class BEInTranAdjustedDataReportExtension
    {
        public static void Join(this List<BEInTranAdjustedDataReport> reportList, IList<BEKmk> kmkList, IList<BEHojoSimple> hojoList)
        {
            // 科目データから、科目名を取る
            var kmk_D = kmkList.ToDictionary(k => k.Id);
            // 補助科目データから、補助科目名を取る
            var hojo_D = hojoList.ToDictionary(k => k.Id);

            // These out variables are shared by every iteration, and each lookup overwrites them.
            BEKmk kmk = null;
            BEHojoSimple hojo = null;
            BEHojoSimple sho = null;

            reportList.ForEach(delegate(BEInTranAdjustedDataReport target)
            {
                // 科目と補助科目情報を科目IDと枝番から検索
                target.Kmk = kmk_D.TryGetValue(target.KmkId, out kmk) ? kmk : BEKmk.Empty;
                target.Hojo = hojo_D.TryGetValue(target.HojoId, out hojo) ? hojo : BEHojoSimple.Empty;
                target.Sho = hojo_D.TryGetValue(target.ShoId, out sho) ? sho : BEHojoSimple.Empty;
            });
        }
    }
}
