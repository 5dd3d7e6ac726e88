/*
 * Carries the rows produced for each statement paper type, together with two equality flags and a
 * list of subject IDs that did not match. GetRow and GetRowList read from FinancialStatementsDict
 * and handle an unknown paper type without throwing. Join passes every row list in the dictionary
 * to BEFinancialStatementsBase.Join, together with the subject and auxiliary collections.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using TORMETO.BaseFramework;
using TORMETO.Acc.BusinessEntity.Interfaces;

namespace TORMETO.Acc.BusinessEntity
{
    /// <summary>資金収支計算書/正味財産増減計算書/活動区分別資金収支計算書で起票した結果を表すビジネス結果クラスです。</summary>
    [Serializable]
    public class BIFinancialStatementsResult : BusinessResult, IFinancialStatementsResult
    {
        public Dictionary<NpcPaperType, List<BEFinancialStatements>> FinancialStatementsDict { get; set; }

        public bool IsTotalEqual { get; set; }

        public bool IsShikinEqual { get; set; }

        public List<int> MismatchKmkIdList { get; set; }

        public IFinancialStatementsResultRow GetRow(NpcPaperType paperType, int rowIndex)
        {
            List<BEFinancialStatements> paperList;
            // An unknown paper type, or an index past the end of its list, yields null instead of
            // an exception.
            if (!this.FinancialStatementsDict.TryGetValue(paperType, out paperList)) return null;
            if (rowIndex >= paperList.Count) return null;
            return paperList[rowIndex];
        }

        public List<IFinancialStatementsResultRow> GetRowList(NpcPaperType paperType)
        {
            List<BEFinancialStatements> paperList;
            if (!this.FinancialStatementsDict.TryGetValue(paperType, out paperList)) return new List<IFinancialStatementsResultRow>();
            // A new list is returned, so callers can add or remove entries without affecting the
            // stored list. The row objects themselves are shared.
            return new List<IFinancialStatementsResultRow>(paperList.OfType<IFinancialStatementsResultRow>());
        }

        public void Join<T>(IEnumerable<BEKmk> kmkEnumerable, IEnumerable<T> hojoEnumerable) where T : BEHojoSimple
        {
            BEFinancialStatementsBase.Join(this.FinancialStatementsDict.Values, kmkEnumerable, hojoEnumerable);
        }
    }
}
