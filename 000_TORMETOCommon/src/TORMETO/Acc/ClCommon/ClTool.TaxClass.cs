/*
 * Finds the tax class in force on a date by following PriorId links back from the given class.
 */
using System.Collections.Generic;
using TORMETO.Acc.BusinessEntity;
using TORMETO.BaseFramework;

namespace TORMETO.Acc.ClCommon
{
    public static partial class ClTool
    {
        /// <summary>
        /// 日付に使える消費税区分を返します。使用開始日より前の日付なら、改正前の区分（PriorId）をたどります。区分がなければ null。
        /// </summary>
        public static BETaxClass SwitchTaxClass(int taxClassId, IntDate date, List<BETaxClass> taxClassList)
        {
            // An id not in the list returns null at once.
            BETaxClass taxClass = taxClassList.Find(target => target.Id == taxClassId);
            // 改正前の区分が自分自身なら、それより前はない
            while (taxClass != null && date < taxClass.StartDate && taxClass.PriorId != taxClass.Id)
            {
                int priorId = taxClass.PriorId;
                // A PriorId missing from the list ends the walk with null. For example, class 5
                // starting 10/1 with prior 3, asked for 9/1, moves to class 3 and keeps walking
                // only if 3 also starts after 9/1.
                taxClass = taxClassList.Find(target => target.Id == priorId);
            }
            return taxClass;
        }
    }
}
