/*
 * Merges monthly columns of BEBuZanReport rows by configured ranges. Exectute rewrites each row's
 * ZanMonthlyItem list in place: column 0 items pass through, items outside every range are
 * renumbered consecutively, and each range becomes one AssembleCore item whose Money is a sum or
 * the closing column's amount, per Condition.CalcType.
 */
namespace TORMETO.Acc.BusinessEntity
{
    using TORMETO.BaseFramework;
    using System;
    using System.Collections.Generic;
    using System.Linq;

    internal class BuZanReportAssembleTool<T> : AssembleToolBase
        where T : BEBuZanReport, new()
    {
        public BuZanReportAssembleTool(BEAccCondition condition, int lastColumnNumber, List<AssembleInfo> assembleRangeList)
            : base(condition, lastColumnNumber, assembleRangeList)
        {
        }

        public void Exectute(List<T> monthlyList)
        {
            // Rows with a null ZanMonthlyItem are left unchanged.
            monthlyList.Where(item => item.ZanMonthlyItem != null).ToList()
                .ForEach(monthly => monthly.ZanMonthlyItem = this.AssembleHelper(monthly));
        }

        private List<BEBuZanReportMonthlyItem> AssembleHelper(T monthly)
        {
            var result = new List<BEBuZanReportMonthlyItem>();
            var assembledList = new List<AssembleInfo>();
            var columnNumber = 0;
            // Walks items in list order; e.g. with range 2..4 and columns 0,1,2,3,4,5 the result
            // is column 0 as is, 1 as 1, one merged item as 2, and 5 renumbered to 3.
            monthly.ZanMonthlyItem.ForEach(item =>
            {
                if (0 == item.ColumnNumber)
                {
                    result.Add(item);
                    return;
                }
                var assembleInfo = this.GetAssembleInfo(item.ColumnNumber);
                if (null == assembleInfo)
                {
                    item.ColumnNumber = ++columnNumber;
                    result.Add(item);
                    return;
                }
                // Ranges are tracked by reference, which matches because GetAssembleInfo hands
                // back the stored instances; later items in an already merged range are dropped.
                if (!assembledList.Exists(target => ReferenceEquals(target, assembleInfo)))
                {
                    var assembledItem = this.AssembleCore(monthly, assembleInfo);
                    assembledItem.ColumnNumber = ++columnNumber;
                    result.Add(assembledItem);
                    assembledList.Add(assembleInfo);
                }
            }
            );
            return result;
        }

        internal BEBuZanReportMonthlyItem AssembleCore(T monthly, AssembleInfo info)
        {
            var result = new BEBuZanReportMonthlyItem();
            // A range starting after LastColumnNumber lies beyond the fetched period and yields a
            // zero-money item.
            if (info.From > this.LastColumnNumber)
            {
                return result;
            }
            for (var index = info.From; index <= info.To; index++)
            {
                var currentItem = monthly.ZanMonthlyItem.Find(monthlyItem => monthlyItem.ColumnNumber == index);
                if (null == currentItem)
                {
                    continue;
                }
                switch (this.Condition.CalcType)
                {
                    case CalcType.Occur:
                        {
                            result.Money += currentItem.Money;
                        }
                        break;

                    // Adds only the item at the range's end or at the smaller of LastColumnNumber
                    // and the item count; e.g. range 4..6 with LastColumnNumber 12 and 12 items
                    // takes column 6's Money.
                    case CalcType.Total:
                        // 指定範囲の終わり又は、取得期間の終わり
                        if (index == info.To || index == (this.LastColumnNumber < monthly.ZanMonthlyItem.Count ? this.LastColumnNumber : monthly.ZanMonthlyItem.Count))
                        {
                            result.Money += currentItem.Money;
                        }
                        break;

                    default:
                        throw new TormetoArgumentException("CalcType に不正な値が渡されました。");
                }
            }
            return result;
        }
    }
}
