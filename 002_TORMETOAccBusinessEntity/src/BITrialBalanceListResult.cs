/*
 * Stores trial balance list rows per paper type and exposes them through ITrialBalanceResult. Rows
 * can be read one at a time by index, or a whole page at once as a new list of interface
 * references.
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
    public class BITrialBalanceListResult : BusinessResult, ITrialBalanceResult
    {
        /// <summary>
        /// Initialized inline so lookups work on a new instance; the setter can replace the whole
        /// dictionary.
        /// </summary>
        private Dictionary<NpcPaperType, List<BETrialBalanceList>> m_TrialBalanceListDict = new Dictionary<NpcPaperType, List<BETrialBalanceList>>(); // 明細クラス

        /// <summary>
        /// 試算表BEのリスト
        /// </summary>
        public Dictionary<NpcPaperType, List<BETrialBalanceList>> TrialBalanceListDict
        {
            get { return m_TrialBalanceListDict; }
            set { m_TrialBalanceListDict = value; }
        }


        /// <summary>
        /// 明細情報を取得します。
        /// </summary>
        /// <param name="paperType">種類</param>
        /// <param name="rowIndex">帳票明細の行</param>
        /// <returns>明細情報</returns>
        public ITrialBalanceResultRow GetRow(NpcPaperType paperType, int rowIndex)
        {
            List<BETrialBalanceList> beList;
            if (!this.TrialBalanceListDict.TryGetValue(paperType, out beList))
            {
                // A paper type with no entry yields null rather than an exception.
                return null;  // else
            }
            // Indexes at or past the end also yield null. A negative index reaches the list
            // indexer, which throws.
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
            List<BETrialBalanceList> beList;
            if (!this.TrialBalanceListDict.TryGetValue(paperType, out beList))
            {
                return new List<ITrialBalanceResultRow>();  // else
            }
            // OfType copies into a new list and drops any null entries, so changes to the returned
            // list do not touch the stored one.
            return beList.OfType<ITrialBalanceResultRow>().ToList();
        }
    }
}
