/*
 * Holds trial balance rows per paper type together with the report's totals, check results and
 * journal count. It exposes the rows through ITrialBalanceResult in the same way as the list
 * variant. Unlike that class, TrialBalanceDict has no initial value, so a dictionary must be
 * assigned before GetRow or GetRowList is called.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using TORMETO.Acc.BusinessEntity.Interfaces;
using TORMETO.BaseFramework;

namespace TORMETO.Acc.BusinessEntity
{
    /// <summary>
    /// 試算表ビジネスオブジェクトの結果BE
    /// </summary>
    [Serializable()]
    public class BITrialBalanceResult : BusinessResult, ITrialBalanceResult
    {
        /// <summary>
        /// 試算表BEのリスト
        /// </summary>
        public Dictionary<NpcPaperType, List<BETrialBalance>> TrialBalanceDict { get; set; }

        /// <summary>
        /// 合計チェック結果
        /// </summary>
        public bool IsTotalEqual { get; set; }

        /// <summary>
        /// 資金チェック結果
        /// </summary>
        public bool IsShikinEqual { get; set; }

        /// <summary>
        /// 仕訳件数
        /// </summary>
        [ToStringParameter]
        public int JournalCount { get; set; }

        /// <summary>
        /// 合計欄締め区分
        /// </summary>
        [ToStringParameter]
        public bool LockTotal { get; set; }

        /// <summary>
        /// 合計借方金額
        /// </summary>
        [ToStringParameter]
        public decimal DrTotal { get; set; }

        /// <summary>
        /// 合計貸方金額
        /// </summary>
        [ToStringParameter]
        public decimal CrTotal { get; set; }

        /// <summary>
        /// 試算表の行を取得します。
        /// </summary>
        /// <param name="paperType">種類</param>
        /// <param name="rowIndex">帳票明細の行</param>
        /// <returns>試算表の行</returns>
        public ITrialBalanceResultRow GetRow(NpcPaperType paperType, int rowIndex)
        {
            List<BETrialBalance> beList;
            // An unknown paper type returns null instead of throwing.
            if (!this.TrialBalanceDict.TryGetValue(paperType, out beList))
            {
                return null;  // else
            }
            // Rows at or past the end also return null. A negative index is not caught here and
            // reaches the list indexer, which throws.
            if (rowIndex >= beList.Count)
            {
                return null;
            }

            return beList[rowIndex];
        }

        /// <summary>
        /// 試算表を取得します
        /// </summary>
        /// <param name="paperType">種類</param>
        public List<ITrialBalanceResultRow> GetRowList(NpcPaperType paperType)
        {
            List<BETrialBalance> beList;
            if (!this.TrialBalanceDict.TryGetValue(paperType, out beList))
            {
                return new List<ITrialBalanceResultRow>();// else
            }
            // ConvertAll builds a new list and keeps null entries, unlike the OfType call in the
            // list variant. Callers may modify the result without affecting the stored rows.
            return beList.ConvertAll(row => (ITrialBalanceResultRow) row);
        }
    }
}
