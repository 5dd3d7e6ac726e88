/*
 * Fetches bank and card transaction details through an external API and turns the ones marked for
 * journal creation into input slips. Find asks the IExternalApiAccessor for details and attaches
 * their received-journal logs. When no period is given, each account is narrowed to details after
 * the last one already received. CreateSlip validates every marked journal first. It then creates
 * one slip per MgrId and trading date through BCJournal in a single transaction. Only after every
 * slip succeeds does it write processed status, detail keys and logs, in that order, and return
 * rebuilt clones of the journals.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using TORMETO.Acc.BusinessEntity;
using TORMETO.Acc.BusinessEntity.Journal.ReceivedJournal;
using TORMETO.Acc.DataAccess;
using TORMETO.Acc.DataAccess.DA.Journal.ReceivedJournal;
using TORMETO.BaseFramework;
using TORMETO.BaseFramework.BusinessComponent;

namespace TORMETO.Acc.BusinessComponent
{
    /// <summary>
    /// [取引明細]（MoneyLook から受け取った銀行口座・クレジットカードの明細）と、その受入（伝票の起票）のビジネス コンポーネントです。
    /// </summary>
    [SessionContext(SessionMode.SemiAuto)]
    public class BCTransactionDetails : BusinessComponentBase
    {
        /// <summary>
        /// 条件の口座の取引明細を外部 API から受け取り、受入の状態と受入仕訳ログを添えて返します。
        /// 期間のない条件は、口座ごとに受入済の最後の明細より後を受け取ります。
        /// </summary>
        public virtual BusinessEntityResult<BETransactionDetails> Find(IExternalApiAccessor accessor, BETransactionDetailsCondition condition)
        {
            var result = new BusinessEntityResult<BETransactionDetails>();
            OpenDataSession(SessionBehavior.OpenIfNot);

            // ToList copies the accounts once, so Any and the later conditions read the same list.
            IEnumerable<MLAccountInfo> accountInfos = condition.MLAccountInfos.ToList();
            // Without a period, each account is replaced by its latest received detail id from the
            // logs, so only newer details are fetched. With a period, or with no accounts, the
            // list is used as given.
            if (condition.PeriodDate == null && accountInfos.Any())
            {
                accountInfos = new DAReceivedJournalLog().SelectLatestDetailId(new BEReceivedJournalLogCondition(accountInfos));
            }

            List<BETransactionDetail> details = new DATransactionDetail().SelectMLTransactionDetail(
                accessor, new BETransactionDetailCondition(accountInfos, condition.PeriodDate));
            // With no details, the log query is skipped and an empty log list is used.
            List<BEReceivedJournalLog> logs = details.Count == 0
                ? new List<BEReceivedJournalLog>()
                : new DAReceivedJournalLog().Select(new BEReceivedJournalLogCondition(details.Select(detail => detail.Id)), false);
            result.Target = new BETransactionDetails(details, logs);
            return result;
        }

        /// <summary>
        /// 受入仕訳のうち仕訳を作成するものから、会計区分・取引日ごとに１枚の伝票を起票し、
        /// 明細を受入済にして受入仕訳ログ（次に同じ明細キーの明細を受け入れるときの仕訳の元）を書きます。
        /// </summary>
        public virtual ReceivedJournalCreateSlipResult CreateSlip(IEnumerable<BEReceivedJournal> receivedJournals)
        {
            var result = new ReceivedJournalCreateSlipResult { Target = new List<BEReceivedJournal>(), Logs = new List<BEReceivedJournalLog>() };
            // Journals with IsJournalCreate false are ignored completely: they are not validated,
            // not put on a slip and not marked processed.
            List<BEReceivedJournal> targets = receivedJournals.Where(journal => journal.IsJournalCreate).ToList();
            foreach (BEReceivedJournal journal in targets)
            {
                // Validation covers every target before any session is opened. One invalid journal
                // stops the whole batch with its message, and nothing is written.
                if (!journal.Validate())
                {
                    result.SetErrorInfo(null, journal.GetInvalidMessage());
                    return result;
                }
            }
            // With nothing to create, the empty result is returned without opening a session.
            if (targets.Count == 0)
            {
                return result;
            }

            OpenDataSession(SessionBehavior.OpenIfNot, TransactionBehavior.Begin);
            BPContext context = CallContextAccessor.GetBPContext();
            // The masters are loaded once and shared by every group's CreateJournal call.
            IInputSlipRefMasterContainerReceivedJournal masterContainer = CreateMasterContainer();

            var bcJournal = new BCJournal();
            // The grouping key is MgrId plus TradingDate. For example, journals for MgrId 1 on two
            // dates plus one for MgrId 2 give three slips. Each group's journals are flattened
            // into one slip's DataList.
            foreach (var group in targets.GroupBy(journal => Tuple.Create(journal.MgrId, journal.TradingDate)))
            {
                var slip = new BEInputSlip
                {
                    Header = new BEInputSlipHeader
                    {
                        Date = group.Key.Item2,
                        JournalClass = JournalClass.Normal,
                        InputProgramClass = InputProgramClass.TorihikiMeisai,
                        InputMode = JournalInputMode.Manual,
                        MgrId = group.Key.Item1,
                    },
                    DataList = group.SelectMany(journal => journal.CreateJournal(masterContainer)).ToList(),
                };
                BusinessEntityResult<BEInputSlip> created = bcJournal.Create(slip);
                // On the first failing slip, the error is copied and the transaction is rolled
                // back if still open, so earlier groups' slips in it are not kept. Status, keys
                // and logs are never written in that case.
                if (created.Status == BusinessStatus.Error)
                {
                    result.SetErrorInfo(created.ErrorCode, created.ErrorMessage);
                    if (context.IsInTransaction)
                    {
                        context.RollbackTransaction();
                    }
                    return result;
                }
            }

            // These writes run only after every slip succeeded. WriteLogs needs the dictionary
            // from WriteKeys to fill in key ids.
            List<BEReceivedJournalStatus> statuses = WriteProcessedStatus(targets);
            Dictionary<MLTransactionDetailId, BETransactionDetailKey> keys = WriteKeys(targets);
            List<BEReceivedJournalLog> logs = WriteLogs(targets, keys);
            // The session ends here; the code below only builds the objects to return, in memory.
            CloseSession();

            // Statuses are keyed by detail id, one per target, and looked up with each journal's
            // Id below.
            var statusById = statuses.ToDictionary(status => status.TransactionDetailId);
            foreach (BEReceivedJournal journal in targets)
            {
                BETransactionDetail detail = journal.Detail;
                // Each returned journal is a clone holding a new detail with the stored key and
                // status. IsJournalCreate is cleared so the journal is not created again.
                BEReceivedJournal registered = journal.Clone();
                registered.Detail = new BETransactionDetail(detail.Id, keys[journal.Id], statusById[journal.Id])
                {
                    TradingDate = detail.TradingDate,
                    Deposits = detail.Deposits,
                    Withdrawals = detail.Withdrawals,
                };
                registered.Status = statusById[journal.Id];
                registered.IsJournalCreate = false;
                result.Target.Add(registered);
            }
            result.Logs = logs;
            return result;
        }

        /// <summary>明細を受入済にします（状態のない明細は状態を作ります）。</summary>
        private static List<BEReceivedJournalStatus> WriteProcessedStatus(List<BEReceivedJournal> targets)
        {
            var da = new DATransactionDetail();
            // Existing status rows for these details are read first, so each target can be split:
            // rows that exist are updated to Processed and the rest are inserted.
            var current = new HashSet<MLTransactionDetailId>(
                da.SelectReceivedJournalState(targets.Select(journal => journal.Id), true).Select(status => status.TransactionDetailId));
            List<BEReceivedJournalStatus> statuses = targets
                .Select(journal => new BEReceivedJournalStatus(journal.Id) { Status = BEReceivedJournalStatus.ReceivedJournalStatusType.Processed })
                .ToList();
            da.UpdateReceivedJournalStatus(statuses.Where(status => current.Contains(status.TransactionDetailId)).ToList());
            da.InsertReceivedJournalStatus(statuses.Where(status => !current.Contains(status.TransactionDetailId)).ToList());
            return statuses;
        }

        /// <summary>明細キーを、登録済みならそれを、なければ登録して、明細ごとに返します。</summary>
        private static Dictionary<MLTransactionDetailId, BETransactionDetailKey> WriteKeys(List<BEReceivedJournal> targets)
        {
            var da = new DATransactionDetailKeyPostgres();
            var keys = new Dictionary<MLTransactionDetailId, BETransactionDetailKey>();
            foreach (BEReceivedJournal journal in targets)
            {
                BETransactionDetailKey key = journal.Key;
                // A key is resolved in this order: a key with a non-zero Id is used as it is; then
                // one already resolved in this batch with an equal TransactionDetailKey; then a
                // stored row found by its unique items; only then is a clone inserted. So two new
                // journals sharing one key value insert it once and share the stored key.
                BETransactionDetailKey stored = key.Id != 0 ? key
                    : keys.Values.FirstOrDefault(known => known.TransactionDetailKey.Equals(key.TransactionDetailKey))
                    ?? da.SelectByTargetUniqueItem(new[] { key }).FirstOrDefault()
                    ?? da.Insert(new[] { key.Clone() }).First();
                keys[journal.Id] = stored;
            }
            return keys;
        }

        /// <summary>受入仕訳ログ（明細ごとの仕訳の設定）を書きます。</summary>
        private static List<BEReceivedJournalLog> WriteLogs(List<BEReceivedJournal> targets, Dictionary<MLTransactionDetailId, BETransactionDetailKey> keys)
        {
            var da = new DAReceivedJournalLog();
            // Logs are split the same way as statuses: logs already present for a detail id are
            // updated and the rest are inserted.
            var current = new HashSet<MLTransactionDetailId>(
                da.Select(new BEReceivedJournalLogCondition(targets.Select(journal => journal.Id)), true).Select(log => log.Id));
            // Each log carries the stored key and its id, plus clones of the journal's element
            // sets and summaries.
            List<BEReceivedJournalLog> logs = targets.Select(journal => new BEReceivedJournalLog(journal.Id, keys[journal.Id].Id)
            {
                Key = keys[journal.Id],
                MgrId = journal.MgrId,
                MainElements = journal.MainElements.Clone(),
                MatchElements = journal.MatchElements.Clone(),
                FeeElements = journal.FeeElements.Clone(),
                JournalSummary = journal.JournalSummary.Clone(),
                FeeJournalSummary = journal.FeeJournalSummary.Clone(),
            }).ToList();
            da.Update(logs.Where(log => current.Contains(log.Id)).ToList());
            da.Insert(logs.Where(log => !current.Contains(log.Id)).ToList());
            return logs;
        }

        /// <summary>伝票を作るためのマスタ（受入日記帳の画面が読むものと同じ条件）を読みます。</summary>
        private static IInputSlipRefMasterContainerReceivedJournal CreateMasterContainer()
        {
            // First throws if no company row exists. The company also supplies the default account
            // attribute pattern used below.
            BEComp comp = new DAComp().Select(false, true).First();
            var container = new ReceivedJournalMasterContainer { Comp = comp };
            container.AddMgr(new DAMgr().Select(new BEMgrCondition { ByCache = true }));
            container.AddBu(new DABu().Select(new BEBuCondition { ByCache = true, IsSelectBuGroup = true }));
            // Only accounts whose expansion type includes 仕訳使用可 are added.
            container.AddKmk(new DAKmk().SelectJoinKmk(new BEKmkCondition
            {
                UseMode = true,
                Pattern = comp.DefaultKmkAttributePattern,
                ByCache = true,
                KmkGroupLevel = KmkGroupLevel.None,
            }).FindAll(kmk => kmk.IsExpansionType(KmkExpansionFlags.仕訳使用可)));
            container.AddHojo(new DAHojo().SelectSimple(new BEHojoCondition { ByCache = true }));
            container.AddTaxClass(new DATaxClass().Select(new BETaxClassCondition { ByCache = true }));
            container.AddFeeClass(new DAFeeClass().Select(null));
            return container;
        }
    }
}
