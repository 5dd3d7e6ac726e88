/*
 * Serves the cash-book screens. FindIdList counts the matching journal IDs and totals the debit
 * and credit movements of the book's account lines. It also derives the carried-forward balance
 * from the start of the fiscal period. Find_Tyobo then turns each matching journal line into its
 * own one-row input slip. Both methods share IsBookLine as the single test for which journal lines
 * belong to the book, so the totals and the listed rows stay consistent. SumBookMoney and
 * SelectJournals load whole journals by header ID before that filter is applied.
 */
using System.Collections.Generic;
using System.Linq;
using TORMETO.Acc.BusinessEntity;
using TORMETO.Acc.DataAccess;
using TORMETO.BaseFramework;
using TORMETO.BaseFramework.BusinessComponent;

namespace TORMETO.Acc.BusinessComponent
{
    public partial class BCJournal
    {
        /// <summary>
        /// 出納帳（入出金伝票入力 A230/A240）の集計：条件（期間・科目・補助）と会計区分・事業に合う伝票の ID と行数、
        /// 期間の前（会計期間の初めから）の残高、期間の借方・貸方の発生額を返します。残高は科目の貸借の側を正にします。
        /// </summary>
        public virtual BusinessEntityResult<BIJournalIdListResult> FindIdList(BEInputSlipCondition condition, MgrBuCondition mgrBu)
        {
            var result = new BusinessEntityResult<BIJournalIdListResult>();
            OpenDataSession(SessionBehavior.OpenIfNot);
            DAJournal da = CreateDAJournal();
            // The converted condition is used both for the ID search and for the money filter.
            // IsBookLine treats One and Mgr alike, so the conversion does not change which lines
            // are totalled.
            MgrBuCondition target = ToSelectIdListMgrBu(mgrBu);
            var idList = new BIJournalIdListResult { MgrBu = mgrBu };
            idList.IdList = da.SelectIdList(condition, target);

            decimal dr, cr;
            SumBookMoney(da, idList.IdList, condition, target, out dr, out cr);
            idList.DrOccur = dr;
            idList.CrOccur = cr;

            BEComp comp = new DAComp().Select(false, false).FirstOrDefault();
            // DateCollection[0] is taken as the first day of the requested period.
            IntDate from = condition.DateCollection[0];
            // A balance is computed only when the fiscal start lies before the period. For
            // example, a start of April 1 and a period from June 1 gives a before-range of April 1
            // to May 31. If the period starts on the fiscal start date, ZenZan is left as the
            // result object's default.
            if (comp != null && comp.StartDate < from)
            {
                BEInputSlipCondition before = condition.Clone();
                before.DateCollection = new List<IntDate> { comp.StartDate, from.AddDays(-1) };
                // The before-range IDs are totalled with the original condition's account and
                // sub-account. Those are the same values as in the clone, and dr and cr are reused
                // here for the earlier range.
                SumBookMoney(da, da.SelectIdList(before, target), condition, target, out dr, out cr);
                BEKmk kmk = new DAKmk().SelectJoinKmk(new BEKmkCondition { Id = condition.KmkId }).FirstOrDefault();
                // The balance is signed toward the account's normal side. For a credit-side
                // account with dr 100 and cr 300, ZenZan is 200; for a debit-side account it would
                // be -200. A missing account is treated as debit-side.
                idList.ZenZan = (kmk != null && kmk.DrCrMode == DrCrMode.Cr) ? cr - dr : dr - cr;
            }
            result.Target = idList;
            return result;
        }

        /// <summary>
        /// 出納帳の行を ID の順に返します。伝票の主科目（kmkId・hojoId）の仕訳明細 1 件（仕訳 ID の検索が数えるもの）に 1 件で、
        /// 明細行はその仕訳明細の行だけ、主科目の貸借はその仕訳明細の貸借です。
        /// </summary>
        public virtual BusinessEntityResult<List<BEInputSlip>> Find_Tyobo(List<int> headerIdList, int kmkId, int hojoId, MgrBuCondition mgrBu)
        {
            var result = new BusinessEntityResult<List<BEInputSlip>>();
            OpenDataSession(SessionBehavior.OpenIfNot);
            Dictionary<int, BEJournal> journals = SelectJournals(CreateDAJournal(), headerIdList);
            result.Target = new List<BEInputSlip>();
            foreach (int headerId in headerIdList)
            {
                BEJournal journal;
                if (!journals.TryGetValue(headerId, out journal))
                {
                    continue;
                }
                // One slip is produced per matching journal line, ordered by line number and then
                // by debit/credit. A line with the book account on both sides therefore yields two
                // slips. Header IDs that were not found are skipped.
                foreach (BEJournalData main in journal.DataList.Where(data => IsBookLine(data, kmkId, hojoId, mgrBu))
                    .OrderBy(data => data.LineNumber).ThenBy(data => data.DrCrMode))
                {
                    BEInputSlip slip = ToInputSlip(journal);
                    // Each slip is freshly converted and then trimmed to the single row whose
                    // debit or credit ID is this line's ID. All other rows of the journal are
                    // dropped.
                    slip.DataList.RemoveAll(line => (main.DrCrMode == DrCrMode.Cr ? line.CrId : line.DrId) != main.Id);
                    slip.MainDrCrMode = main.DrCrMode == DrCrMode.Cr ? DrCrMode.Cr : DrCrMode.Dr;
                    slip.SlipState = SlipState.Modifiable;
                    result.Target.Add(slip);
                }
            }
            return result;
        }

        /// <summary>出納帳の画面の会計区分・事業の条件（会計区分 1 つ）を仕訳 ID の検索の条件に合わせます。</summary>
        private static MgrBuCondition ToSelectIdListMgrBu(MgrBuCondition mgrBu)
        {
            if (mgrBu.Type == MgrBuConditionType.One)
            {
                return new MgrBuCondition { Type = MgrBuConditionType.Mgr, Id = mgrBu.Id };
            }
            return mgrBu;
        }

        /// <summary>
        /// 出納帳の行になる仕訳明細か：科目・補助が合い、部門の帳簿ではその部門の、部門のない帳簿では会計区分の明細です（仕訳 ID の検索が数えるもの）。
        /// </summary>
        private static bool IsBookLine(BEJournalData data, int kmkId, int hojoId, MgrBuCondition mgrBu)
        {
            // A hojoId of 0 means any sub-account matches; a nonzero value must match exactly.
            if (data.KmkId != kmkId || (hojoId != 0 && data.HojoId != hojoId))
            {
                return false;
            }
            switch (mgrBu.Type)
            {
                case MgrBuConditionType.Bu:
                    return data.BuId == mgrBu.Id;
                case MgrBuConditionType.One:
                case MgrBuConditionType.Mgr:
                    return data.MgrId == mgrBu.Id;
                // Any other condition type puts no department or division restriction on the
                // lines.
                default:
                    return true;
            }
        }

        private static Dictionary<int, BEJournal> SelectJournals(DAJournal da, List<int> headerIdList)
        {
            // An empty ID list returns an empty map without querying, which avoids sending an
            // empty IN list.
            if (headerIdList.Count == 0)
            {
                return new Dictionary<int, BEJournal>();
            }
            var headerCondition = new BEJournalHeaderCondition { IdCollection = new List<int>(headerIdList), IdOperator = WhereQueryOperator.In };
            // Results are keyed by header ID, keeping the first journal when the query returns the
            // same header more than once.
            return da.SelectJournal(headerCondition, false).GroupBy(journal => journal.Header.Id).ToDictionary(group => group.Key, group => group.First());
        }

        private static void SumBookMoney(DAJournal da, List<BEJournalId> ids, BEInputSlipCondition condition, MgrBuCondition mgrBu, out decimal dr, out decimal cr)
        {
            dr = 0;
            cr = 0;
            // Header IDs are made distinct first, so a journal counted by several ID rows
            // contributes its lines only once.
            foreach (BEJournal journal in SelectJournals(da, ids.Select(id => id.JournalHeaderId).Distinct().ToList()).Values)
            {
                foreach (BEJournalData data in journal.DataList.Where(data => IsBookLine(data, condition.KmkId, condition.HojoId, mgrBu)))
                {
                    if (data.DrCrMode == DrCrMode.Dr)
                    {
                        dr += data.Money;
                    }
                    else
                    {
                        cr += data.Money;
                    }
                }
            }
        }
    }
}
