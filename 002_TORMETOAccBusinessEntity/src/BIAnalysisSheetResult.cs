/*
 * Carries the analysis sheet results grouped by paper type, along with the business and site
 * conditions whose debit and credit totals disagree and the IDs of accounts that did not match the
 * account content setting. GetRow and GetRowList expose the rows through
 * IFinancialStatementsResult. Join passes every list in the dictionary to
 * BEFinancialStatementsBase.Join.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Serialization;
using TORMETO.BaseFramework;
using TORMETO.Acc.BusinessEntity.Interfaces;

namespace TORMETO.Acc.BusinessEntity
{
    [Serializable]
    public class BIAnalysisSheetResult : BusinessResult, IFinancialStatementsResult
    {
        public Dictionary<NpcPaperType, List<BEAnalysisSheet>> AnalysisSheetDict { get; set; }

        /// <summary>
        /// 事業・拠点毎貸借金額不一致
        /// </summary>
        public List<MgrBuCondition> TotalNotEqualList { get; set; }

        /// <summary>
        /// 基本金国庫補助金明細事業・拠点毎貸借金額不一致
        /// 旧形式
        /// </summary>
        public List<MgrBuCondition> ShikinNotEqualList { get; set; }

        /// <summary>
        /// 科目内容の設定で一致しない科目ID
        /// </summary>
        public List<int> MismatchKmkIdList { get; set; }

        #region IFinancialStatementsResult メンバ

        public IFinancialStatementsResultRow GetRow(NpcPaperType paperType, int rowIndex)
        {
            List<BEAnalysisSheet> list;
            // A missing paper type gives null; AnalysisSheetDict has no initializer, and a null
            // dictionary makes this call throw NullReferenceException.
            if (!AnalysisSheetDict.TryGetValue(paperType, out list)) return null;

            // Only the upper bound is checked: an index equal to Count returns null, while a
            // negative index reaches the list indexer, which throws ArgumentOutOfRangeException.
            if (rowIndex >= list.Count) return null;

            return list[rowIndex];
        }

        public List<IFinancialStatementsResultRow> GetRowList(NpcPaperType paperType)
        {
            List<BEAnalysisSheet> list;
            if (!AnalysisSheetDict.TryGetValue(paperType, out list)) return new List<IFinancialStatementsResultRow>();

            // A new list is built on each call, so changing it leaves the stored rows untouched;
            // OfType drops null elements.
            return list.OfType<IFinancialStatementsResultRow>().ToList();
        }

        #endregion

        public void Join<T>(
            IEnumerable<BEKmk> kmkEnumerable,
            IEnumerable<T> hojoEnumerable)
            where T : BEHojoSimple
        {
            BEFinancialStatementsBase.Join<BEAnalysisSheet, T>(
                AnalysisSheetDict.Values,
                kmkEnumerable,
                hojoEnumerable);
        }
    }
}
