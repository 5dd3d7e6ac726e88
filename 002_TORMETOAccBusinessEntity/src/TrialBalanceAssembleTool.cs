/*
 * Merges monthly trial balance columns by configured ranges, rebuilding each kmk or calculation
 * row's ItemDictionary. CreateNewValueInfoDict renumbers columns from 1 and marks which stand for
 * a range; AssembleHelper fills those via AssembleCore and clones the rest.
 */
namespace TORMETO.Acc.BusinessEntity
{
    using TORMETO.BaseFramework;
    using System;
    using System.Collections.Generic;
    using System.Linq;

    internal class TrialBalanceAssembleTool<T> : AssembleToolBase
        where T : BETrialBalanceMonthly, new()
    {
        public TrialBalanceAssembleTool(BEAccCondition condition, int lastColumnNumber, List<AssembleInfo> assembleRangeList)
            : base(condition, lastColumnNumber, assembleRangeList)
        {
        }

        public void Exectute(List<T> monthlyList)
        {
            // Rows without an ItemDictionary or of any other DisplayItemType keep their columns as
            // they are.
            monthlyList.Where(item => item.ItemDictionary != null).ToList()
                .FindAll(item => item.DisplayItemType == DisplayItemType.Kmk || item.DisplayItemType == DisplayItemType.Calculation)
                .ForEach(monthly =>
                {
                    monthly.ItemDictionary = this.AssembleHelper(monthly);
                });
        }

        private Dictionary<int, BETrialBalanceMonthlyItem> AssembleHelper(T monthly)
        {
            var result = new Dictionary<int, BETrialBalanceMonthlyItem>();
            var targetInfoDict = CreateNewValueInfoDict(monthly);
            foreach (var targetInfo in targetInfoDict)
            {
                if (null != targetInfo.Value.Item1)
                {
                    result.Add(targetInfo.Key, this.AssembleCore(monthly, targetInfo.Value.Item1));
                }
                else
                {
                    // Unmerged columns are cloned, so the new dictionary shares no item objects
                    // with the old one.
                    result.Add(targetInfo.Key, targetInfo.Value.Item2.Clone());
                }
            }
            return result;
        }

        // 対象タプルの作成を行う。
        private Dictionary<int, PTuple<AssembleInfo, BETrialBalanceMonthlyItem>> CreateNewValueInfoDict(T monthly)
        {
            var result = new Dictionary<int, PTuple<AssembleInfo, BETrialBalanceMonthlyItem>>();
            var newColumnNumber = 1;
            var assembleTargetSet = new HashSet<AssembleInfo>();

            // Keys are walked in ascending order; e.g. range 2..4 over keys 1 to 6 gives 1: key 1,
            // 2: the range, 3: key 5, 4: key 6. Key 0 is renumbered too.
            foreach (var item in monthly.ItemDictionary.OrderBy(item=>item.Key))
            {
                var assembleInfo = this.GetAssembleInfo(item.Key);
                if (null != assembleInfo)
                {
                    // HashSet.Add returns false for a range already placed, so its later columns
                    // are skipped.
                    if (!assembleTargetSet.Add(assembleInfo))
                    {
                        continue;
                    }
                }
                result.Add(newColumnNumber, PTuple.Create(assembleInfo, item.Value));
                ++newColumnNumber;
            }
            return result;
        }

        private BETrialBalanceMonthlyItem AssembleCore(T monthly, AssembleInfo info)
        {
            var result = new BETrialBalanceMonthlyItem();
            if (info.From > this.LastColumnNumber)
            {
                return result;
            }
            for (var index = info.From; index <= info.To; index++)
            {
                if ( !monthly.ItemDictionary.TryGetValue(index, out BETrialBalanceMonthlyItem currentItem) && null == currentItem)
                {
                    continue;
                }
                switch (this.Condition.CalcType)
                {
                    case CalcType.Occur:
                        result.Budget += currentItem.Budget;
                        result.Money += currentItem.Money;
                        break;

                    // Returns a clone of the first column at the range end or at the smaller of
                    // LastColumnNumber and the highest key; e.g. range 4..6 with LastColumnNumber
                    // 5 returns column 5, or column 6 if 5 is absent.
                    case CalcType.Total:
                        // 指定範囲の終わり又は、取得期間の終わり
                        if (index == info.To || index == Math.Min(this.LastColumnNumber, monthly.ItemDictionary.Keys.Max()))
                        {
                            result = currentItem.Clone();
                            return result;
                        }
                        break;
                }
            }

            // Reached for Occur, for Total when no closing column exists, and for other CalcType
            // values, which add nothing.
            return result;
        }
    }
}
