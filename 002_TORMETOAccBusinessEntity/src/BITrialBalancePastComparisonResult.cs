/*
 * Holds past-comparison trial balance rows keyed by paper type and serves them through
 * ITrialBalanceResult, in the same way as the monthly result. A missing paper type gives a null
 * row or an empty row list.
 */
using System;
using System.Collections.Generic;
using TORMETO.Acc.BusinessEntity.Interfaces;
using TORMETO.BaseFramework;

namespace TORMETO.Acc.BusinessEntity
{
    /// <summary>
    ///  過去対比試算表出力時のBIでのデータ受け渡し
    /// </summary>
    [Serializable]
    public class BITrialBalancePastComparisonResult : BusinessResult, ITrialBalanceResult
    {
        /// <summary>
        /// 用紙区分ごとのエンティティのリスト  過去対比試算表
        /// </summary>
        public Dictionary<NpcPaperType, List<BETrialBalancePastComparison>> TrialBalancePastComparisonDict { get; set; }

        #region ITrialBalanceResult メンバー

        /// <summary>
        /// 指定された用紙区分、行番号に該当するデータ1行を取得
        /// </summary>
        /// <param name="paperType">用紙区分</param>
        /// <param name="rowIndex">行番号</param>
        /// <returns>(存在しなければnull)</returns>
        public ITrialBalanceResultRow GetRow(NpcPaperType paperType, Int32 rowIndex)
        {
            // Filled by TryGetValue.
            List<BETrialBalancePastComparison> entityList = null;

            // 用紙区分に等しいキーが存在しない
            if (this.TrialBalancePastComparisonDict.TryGetValue(paperType, out entityList) == false)
            {
                // A paper type with no entry gives null rather than an exception.
                return null;     //ないときはnull
            }
            else if (rowIndex >= entityList.Count)
            {
                // Covers any index at or past Count. Example: with 2 rows, rowIndex 2 gives null.
                // Negative indexes are not checked here.
                return null;     //最終行より後の行が指定たとき
            }

            // Returns the stored entity itself.
            return entityList[rowIndex];
        }

        /// <summary>
        /// 指定された用紙区分のデータ 1ページ分を取得
        /// </summary>
        /// <param name="paperType">用紙区分</param>
        /// <returns>データ 1ページ分(ない場合は、0件のList)</returns>
        public List<ITrialBalanceResultRow> GetRowList(NpcPaperType paperType)
        {
            // Filled by TryGetValue.
            List<BETrialBalancePastComparison> entityList = null;

            // 用紙区分に等しいキーが存在しない。
            if (this.TrialBalancePastComparisonDict.TryGetValue(paperType, out entityList) == false)
            {
                // A new empty list for a paper type with no entry.
                return new List<ITrialBalanceResultRow>();    //ないときは0件のリスト
            }

            // A new list of the same row instances, cast to the interface.
            return entityList.ConvertAll(row => (ITrialBalanceResultRow)row);
        }

        #endregion
    }
}
