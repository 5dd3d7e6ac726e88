/*
 * Groups transfer rows by JournalNumber, builds one input slip per group, and registers each slip
 * through BCJournal.Create inside a transaction begun here. Groups are processed in ascending
 * JournalNumber order. If a create fails, the method returns that status and message along with
 * the slips registered before it, and the log and state writes are never reached. On success, each
 * deal data's transfer log is replaced with cloned rows that carry the registered slip date and
 * number, and the deal data state is set to Journal.
 */
using System.Collections.Generic;
using System.Linq;
using TORMETO.Acc.BusinessEntity;
using TORMETO.Acc.DataAccess;
using TORMETO.BaseFramework;
using TORMETO.BaseFramework.BusinessComponent;

namespace TORMETO.Acc.BusinessComponent
{
    /// <summary>
    /// [取引データの仕訳転送] のビジネス コンポーネントです。取引データごとに入力した仕訳を、振った伝票番号（JournalNumber）
    /// ごとに 1 枚の伝票として登録し、転送した仕訳を取引仕訳転送ログに残して、取引データを仕訳にした状態（Journal、同様の明細の候補になる状態）にします。
    /// </summary>
    [SessionContext(SessionMode.SemiAuto)]
    public class BCDealDataProcess : BusinessComponentBase
    {
        /// <summary>
        /// 仕訳を伝票にして登録します。伝票の日付は、伝票番号の日付（createSlipDateDictionary）があればそれ、なければ
        /// 指定日（designatedDay、空なら今日）です。登録した伝票を返します。
        /// </summary>
        /// <param name="transferList">転送する仕訳（JournalNumber は伝票ごとの通し番号）</param>
        /// <param name="createSlipDateDictionary">伝票番号ごとの伝票日付</param>
        /// <param name="designatedDay">伝票日付の指定日</param>
        public virtual BusinessEntityResult<List<BEInputSlip>> Transfer(List<BEDealReceivedJournal> transferList, Dictionary<int, IntDate> createSlipDateDictionary, IntDate designatedDay)
        {
            var result = new BusinessEntityResult<List<BEInputSlip>> { Target = new List<BEInputSlip>() };
            // Empty or null input returns an empty list without opening a session.
            if (transferList == null || transferList.Count == 0)
            {
                return result;
            }
            OpenDataSession(SessionBehavior.OpenIfNot, TransactionBehavior.Begin);
            var bcJournal = new BCJournal();
            var logs = new Dictionary<int, List<BEDealReceivedJournal>>();
            foreach (IGrouping<int, BEDealReceivedJournal> slipGroup in transferList.GroupBy(journal => journal.JournalNumber).OrderBy(group => group.Key))
            {
                IntDate slipDate;
                // Example: a group whose number is in the dictionary uses that date; a group that
                // is not uses designatedDay, or today if designatedDay is empty.
                if (createSlipDateDictionary == null || !createSlipDateDictionary.TryGetValue(slipGroup.Key, out slipDate))
                {
                    slipDate = designatedDay == IntDate.Empty ? IntDate.Today : designatedDay;
                }
                BEInputSlip slip = CreateSlip(slipGroup.ToList(), slipDate);
                BusinessEntityResult<BEInputSlip> created = bcJournal.Create(slip);
                // An Error status or a null Target both stop the loop.
                if (created.Status == BusinessStatus.Error || created.Target == null)
                {
                    result.Status = created.Status;
                    result.ErrorMessage = created.ErrorMessage;
                    return result;
                }
                result.Target.Add(created.Target);
                foreach (BEDealReceivedJournal journal in slipGroup)
                {
                    // The log row is a clone, so the transfer list is not altered. It records the
                    // date and number from the registered header, not the grouping key.
                    BEDealReceivedJournal log = journal.Clone();
                    log.JournalDate = created.Target.Header.Date;
                    log.JournalNumber = created.Target.Header.Number;
                    log.IsJournalCreate = true;
                    // One deal data can appear in several slips, so its log rows are collected
                    // across all groups before anything is written.
                    if (!logs.ContainsKey(journal.DealDataId))
                    {
                        logs.Add(journal.DealDataId, new List<BEDealReceivedJournal>());
                    }
                    logs[journal.DealDataId].Add(log);
                }
            }
            DADealReceivedJournalLog daLog = DAFactory.Instance.CreateDADealReceivedJournalLog();
            DADealData daDealData = DAFactory.Instance.CreateDADealData();
            foreach (KeyValuePair<int, List<BEDealReceivedJournal>> log in logs)
            {
                // The existing log rows for the deal are deleted first, then the new rows are
                // numbered from 1 in the order they were collected.
                daLog.DeleteById(log.Key);
                int lineNumber = 1;
                log.Value.ForEach(journal => journal.LineNumber = lineNumber++);
                daLog.BatchInsert(log.Value);
                // The state is written using the BEDealData attached to the first log row, or a
                // stub that carries only the ID.
                BEDealData dealData = log.Value[0].BEDealData ?? new BEDealData { Id = log.Key };
                daDealData.UpdateState(dealData, TransferState.Journal);
                dealData.State = TransferState.Journal;
            }
            CloseSession();
            return result;
        }

        /// <summary>仕訳（借方 MainElements、貸方 MatchElements）から登録する伝票を作ります。</summary>
        private static BEInputSlip CreateSlip(List<BEDealReceivedJournal> journals, IntDate slipDate)
        {
            // The manager ID comes from the first journal in the group, and the slip number is
            // left at 0.
            var slip = new BEInputSlip();
            slip.Header.Date = slipDate;
            slip.Header.MgrId = journals[0].MgrId;
            slip.Header.JournalClass = JournalClass.Normal;
            slip.Header.Number = 0;
            // Rows are numbered from 1 in the group's order, debit from MainElements and credit
            // from MatchElements.
            int lineNumber = 1;
            foreach (BEDealReceivedJournal journal in journals)
            {
                BEDealJournalElements dr = journal.MainElements;
                BEDealJournalElements cr = journal.MatchElements;
                var data = new BEInputSlipData
                {
                    LineNumber = lineNumber++,
                    DrKmkId = dr.KmkId,
                    DrHojoId = dr.HojoId,
                    DrShoId = dr.ShoId,
                    DrBuId = dr.BuId,
                    DrTaxClassId = dr.TaxClassId,
                    DrTaxCalcMode = dr.TaxCalcMode,
                    DrMoney = dr.Money,
                    DrTaxMoney = dr.TaxMoney,
                    DrTaxOrgMoney = dr.TaxOrgMoney,
                    CrKmkId = cr.KmkId,
                    CrHojoId = cr.HojoId,
                    CrShoId = cr.ShoId,
                    CrBuId = cr.BuId,
                    CrTaxClassId = cr.TaxClassId,
                    CrTaxCalcMode = cr.TaxCalcMode,
                    CrMoney = cr.Money,
                    CrTaxMoney = cr.TaxMoney,
                    CrTaxOrgMoney = cr.TaxOrgMoney,
                    LabelId = journal.LabelId,
                    InTranType = journal.InTranType,
                };
                // Summary text and the two number fields are copied only when a journal summary
                // exists.
                if (journal.JournalSummary != null)
                {
                    data.Summary = journal.JournalSummary.SummaryText;
                    data.Number1 = journal.JournalSummary.Number1;
                    data.Number2 = journal.JournalSummary.Number2;
                }
                slip.DataList.Add(data);
            }
            return slip;
        }
    }
}
