/*
 * Join fills each budget-subject row of a BEBudgetReport with its BEKmk and BEHojo objects. It
 * looks them up by id in two dictionaries built once from the passed lists. Rows that are not
 * shown as Kmk have both references cleared to null. Ids that are not found map to the Empty
 * instances, not to null. IeBudgetKmkList and NvBudgetKmkList are each processed when they are
 * non-null.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace TORMETO.Acc.BusinessEntity
{
    /// <summary>
    /// パフォーマンスを重視した拡張メソッドと判断
    /// </summary>
    public static class BEBudgetReportExtension
    {
        /// <summary>
        /// インスタンスはRegisteredがtrueであり、かつTreeTable==nullを前提とする。
        /// </summary>
        public static void Join(this BEBudgetReport beBudgetReport, IList<BEKmk> kmkList, IList<BEHojo> hojoList)
        {
            // 速度チューニング
            Dictionary<int, BEKmk> kmkDict = kmkList.ToDictionary(k => k.Id);
            // ToDictionary throws ArgumentException when two entries share an Id, and
            // ArgumentNullException when either list is null.
            Dictionary<int, BEHojo> hojoDict = hojoList.ToDictionary(hojo => hojo.Id);

            // kmk is declared outside the lambda, so every row reuses it; it only serves as the
            // out target of TryGetValue.
            BEKmk kmk = null;
            Action<List<BEBudgetKmk>> budgetKmkListRepl = (List<BEBudgetKmk> budgetKmkList) =>
            {
                budgetKmkList.ForEach(row =>
                {
                    if (row.DisplayItemType != DisplayItemType.Kmk)
                    {
                        row.Kmk = null;// 収支科目をセットするのは「変換対象」の時なので、それ以外ならnullに戻しておく。
                        row.Hojo = null;
                        return;
                    }

                    row.Kmk = kmkDict.TryGetValue(row.KmkId, out kmk) ? kmk : BEKmk.Empty;

                    BEHojo hojo = null;
                    // ShoId takes precedence over CyuId. Example: ShoId 0 and CyuId 12 looks up 12
                    // in hojoDict. When both are 0, row.Hojo keeps whatever value it already had.
                    if (row.ShoId != 0)//0の場合はSqlDataAccessで属性が無いと判断される。
                    {
                        // 補助科目を補っている。
                        row.Hojo = hojoDict.TryGetValue(row.ShoId, out hojo) ? hojo : BEHojo.Empty;
                    }
                    else if (row.CyuId != 0)
                    {
                        // 基本的に中科目IDが0であることはない。中科目コードは0で埋まっている。構造化する場合だが、Hojoとしてつくってもいいかもしれないが、モードを分けるなどの工夫が必要になる。可変プロパティを複数持つのとの競合を考慮。今後、構造化のニーズがでてくるかもしれない。
                        row.Hojo = hojoDict.TryGetValue(row.CyuId, out hojo) ? hojo : BEHojo.Empty;
                    }
                });
            };

            if (beBudgetReport.IeBudgetKmkList != null)
            {
                budgetKmkListRepl(beBudgetReport.IeBudgetKmkList);
            }

            if (beBudgetReport.NvBudgetKmkList != null)
            {
                budgetKmkListRepl(beBudgetReport.NvBudgetKmkList);
            }
        }
    }
}
