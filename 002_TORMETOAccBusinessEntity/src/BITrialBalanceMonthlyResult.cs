/*
 * Holds monthly trial balance rows keyed by paper type, plus the last column with money set, and
 * serves them through ITrialBalanceResult. GetRow returns one row or null, and GetRowList returns
 * the page as interface rows, or an empty list for a missing paper type.
 */
using System;
using System.Collections.Generic;
using TORMETO.Acc.BusinessEntity.Interfaces;
using TORMETO.BaseFramework;

namespace TORMETO.Acc.BusinessEntity
{
    /// <summary>
    /// 月次試算表出力時のBIでのデータ受け渡し
    /// </summary>
    [Serializable]
    public class BITrialBalanceMonthlyResult : BusinessResult, ITrialBalanceResult
    {
        /// <summary>
        /// 用紙区分ごとのエンティティのリスト 月次貸借対照表 (月次残高表)
        /// </summary>
        [ToStringParameter()]
        public Dictionary<NpcPaperType, List<BETrialBalanceMonthly>> TrialBalanceMonthlyDict { get; set; }

        /// <summary>列番号 最後に入力された月度(印刷列の調整用)</summary>
        [ToStringParameter()]
        public Int32 LastMoneySetColumnNumber { get; set; }


        #region ITrialBalanceResult メンバー

        /// <summary>
        /// 指定された用紙区分、行番号に該当するデータ1行を取得
        /// </summary>
        /// <param name="paperType">用紙区分</param>
        /// <param name="rowIndex">行番号</param>
        /// <returns>(存在しなければnull)</returns>
        public ITrialBalanceResultRow GetRow(NpcPaperType paperType, Int32 rowIndex)
        {
            // Filled by TryGetValue; stays null when the key is absent.
            List<BETrialBalanceMonthly> entityList = null;

            // 用紙区分に等しいキーが存在しない
            if (this.TrialBalanceMonthlyDict.TryGetValue(paperType, out entityList) == false)
            {
                // A paper type not in the dictionary gives null instead of an exception.
                return null;     //ないときはnull
            }
            else if (rowIndex >= entityList.Count)
            {
                // Example: with 3 rows, rowIndex 3 gives null and rowIndex 2 gives the last row.
                // rowIndex must not be negative, since only the upper bound is checked.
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
            List<BETrialBalanceMonthly> entityList = null;

            // 用紙区分に等しいキーが存在しない。
            if (this.TrialBalanceMonthlyDict.TryGetValue(paperType, out entityList) == false)
            {
                // A new empty list, so callers can loop over it without a null check.
                return new List<ITrialBalanceResultRow>();    //ないときは0件のリスト
            }

            // ConvertAll builds a new list of the same rows, so adding to or removing from it
            // leaves the dictionary's list unchanged.
            return entityList.ConvertAll(row => (ITrialBalanceResultRow)row);
        }

        #endregion
    }
}
