/*
 * Turns an allocation entry (a source plus rows for each destination) into one journal-allocation
 * record and a set of ordinary journals that carry that record's ID, and rebuilds the entry from
 * them for display and editing. Insert writes the record, groups the rows by MgrId (and also by
 * BuId when the split mode is Bu) and creates one journal per group through BCJournal.
 * ToInputAllocation reads the non-deleted journals for the ID back and maps each row to the
 * destination side chosen by DrCrMode. Modify and Erase both go through EraseCore, so a
 * modification marks the old record and journals deleted and inserts a new record with a new ID.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using TORMETO.Acc.BusinessEntity;
using TORMETO.Acc.DataAccess;
using TORMETO.BaseFramework;
using TORMETO.BaseFramework.BusinessComponent;
using TORMETO.BaseFramework.DataAccess;

namespace TORMETO.Acc.BusinessComponent
{
    /// <summary>
    /// [仕訳配賦] のビジネス コンポーネントです。
    /// 配賦伝票（BEInputAllocation：配賦元と、配賦先ごとに借方・貸方を持つ行）を、仕訳配賦（JournalAllocation）1 件と、
    /// 会計区分（配賦を事業単位に分けるときは会計区分と事業）ごとの伝票に分けて書きます。伝票のヘッダーは仕訳配賦の ID を持ちます。
    /// </summary>
    [SessionContext(SessionMode.SemiAuto)]
    public class BCJournalAllocation : BusinessComponentBase
    {
        /// <summary>エラー コードの業務略称</summary>
        private const string Code = "BCJNA";

        #region 登録・更新・削除

        /// <summary>配賦伝票を登録し、登録した配賦伝票（ID が付いたもの）と、その最初の伝票を返します。</summary>
        public virtual BusinessEntityAllocationResult<BEInputAllocation> Create(BEInputAllocation allocation)
        {
            // The result is built from what was stored, not from the input: Read rebuilds the
            // entry from the new record and its journals inside the transaction begun below.
            var result = new BusinessEntityAllocationResult<BEInputAllocation>();
            OpenDataSession(SessionBehavior.OpenIfNot, TransactionBehavior.Begin);
            // Insert returns the new record's ID, which is also the JournalAllocationId that
            // ReadSlips filters journal headers by.
            int id = this.Insert(allocation);
            result.Target = this.Read(id);
            // The first journal is the one with the lowest MgrId, then number, then ID; this is
            // null when no row had a subject on any side, because Insert then writes no journal.
            result.TargetInputSlip = this.ReadSlips(id).FirstOrDefault();
            return result;
        }

        /// <summary>
        /// 配賦伝票をまとめて登録します。1 件ずつ登録し、その結果（登録できなかったものはエラーと理由）を入力の順に返します。
        /// 全体の TargetInputSlip は最初に登録できた配賦伝票の最初の伝票です。
        /// </summary>
        public virtual BusinessEntityAllocationResult<List<BusinessEntityResult<BEInputAllocation>>> BatchCreate(List<BEInputAllocation> allocations)
        {
            var result = new BusinessEntityAllocationResult<List<BusinessEntityResult<BEInputAllocation>>> { Target = new List<BusinessEntityResult<BEInputAllocation>>() };
            OpenDataSession(SessionBehavior.OpenIfNot);
            // A null list is treated as empty and gives an empty Target list.
            foreach (BEInputAllocation allocation in allocations ?? new List<BEInputAllocation>())
            {
                var itemResult = new BusinessEntityResult<BEInputAllocation> { Target = allocation };
                try
                {
                    // Each entry is created on its own through a new component's Create, so a
                    // TormetoException from one entry is recorded on that entry and the loop goes
                    // on with the next.
                    BusinessEntityAllocationResult<BEInputAllocation> created = new BCJournalAllocation().Create(allocation);
                    itemResult.Target = created.Target;
                    // Only the first successful entry sets the batch-level slip; later successes
                    // leave it unchanged.
                    if (result.TargetInputSlip == null)
                    {
                        result.TargetInputSlip = created.TargetInputSlip;
                    }
                }
                catch (TormetoException ex)
                {
                    itemResult.Status = BusinessStatus.Error;
                    // A failed entry keeps the input allocation as its Target, as set when the
                    // item result was made.
                    itemResult.ErrorCode = ErrorCode.GetErrorCodeString(FunctionType.Create, ErrorType.NotUpdate, Code);
                    itemResult.ErrorMessage = ex.Message;
                }
                result.Target.Add(itemResult);
            }
            return result;
        }

        /// <summary>
        /// 配賦伝票を更新します（前の仕訳配賦とその伝票を削除状態にし、新しく書きます）。withUnlock なら伝票のロックを解きます。
        /// </summary>
        public virtual BusinessEntityAllocationResult<BEInputAllocation> Modify(BEInputAllocation allocation, bool withUnlock)
        {
            var result = new BusinessEntityAllocationResult<BEInputAllocation>();
            OpenDataSession(SessionBehavior.OpenIfNot, TransactionBehavior.Begin);
            // SelectAllocation also finds deleted records, so a missing record and a deleted one
            // are told apart only by the State check.
            BEJournalAllocation current = SelectAllocation(allocation.Id);
            if (current == null || current.State == JournalState.Deleted)
            {
                return SetHasBeenDeleted(result, FunctionType.AllocationInput);
            }
            // Optimistic check: an input UpdateTime of DateTime.MinValue skips the comparison, and
            // the stored entry is then replaced whatever its time.
            if (current.UpdateTime != allocation.UpdateTime && allocation.UpdateTime != DateTime.MinValue)
            {
                result.Status = BusinessStatus.Error;
                result.ErrorCode = ErrorCode.GetErrorCodeString(FunctionType.AllocationInput, ErrorType.NotUpdate, Code);
                result.ErrorMessage = "指定した配賦伝票は他のユーザーによって修正されています。";
                return result;
            }
            // The old record and journals stay in Deleted state, and the rewrite gets a new ID, so
            // Target.Id differs from allocation.Id; Get with the old ID then returns the old entry
            // as Deleted.
            this.EraseCore(current);
            int id = this.Insert(allocation);
            result.Target = this.Read(id);
            result.TargetInputSlip = this.ReadSlips(id).FirstOrDefault();
            return result;
        }

        /// <summary>配賦伝票（仕訳配賦とその伝票）を削除状態にし、伝票のロックを解きます。</summary>
        public virtual BusinessResult Erase(BEInputAllocation allocation)
        {
            var result = new BusinessResult();
            OpenDataSession(SessionBehavior.OpenIfNot, TransactionBehavior.Begin);
            BEJournalAllocation current = SelectAllocation(allocation.Id);
            if (current == null || current.State == JournalState.Deleted)
            {
                return SetHasBeenDeleted(result, FunctionType.Erase);
            }
            // Only live journals are erased, because EraseCore reads them through ReadSlips.
            this.EraseCore(current);
            return result;
        }

        #endregion

        #region 取得・検索

        /// <summary>
        /// 配賦伝票を ID（仕訳配賦 ID、なければ伝票ヘッダー ID）で取得します。forUpdate なら伝票をロックし、
        /// 他でロック中なら SlipState.Locked で返します。削除された配賦伝票は SlipState.Erased で返します。
        /// </summary>
        public virtual BusinessEntityWithLockListResult<BEInputAllocation> Get(int id, bool forUpdate)
        {
            var result = new BusinessEntityWithLockListResult<BEInputAllocation> { ExclusiveRecordList = new List<BEExclusiveRecord>() };
            OpenDataSession(SessionBehavior.OpenIfNot);
            // The id is tried first as an allocation ID. If nothing matches, it is taken as a
            // journal header ID and that header's JournalAllocationId is used. Example: no
            // allocation 57, but header 57 has JournalAllocationId 12, so allocation 12 is
            // returned. A header whose JournalAllocationId is 0 gives the not-found error, because
            // SelectAllocation returns null for IDs of 0 or less.
            BEJournalAllocation allocation = SelectAllocation(id);
            if (allocation == null)
            {
                BEJournal journal = SelectJournals(new BEJournalHeaderCondition { Id = id, IdOperator = WhereQueryOperator.Equal }).FirstOrDefault();
                allocation = journal == null ? null : SelectAllocation(journal.Header.JournalAllocationId);
            }
            if (allocation == null)
            {
                result.Status = BusinessStatus.Error;
                result.ErrorCode = ErrorCode.GetErrorCodeString(FunctionType.DisplayInformationSendBackData, ErrorType.NotExistsInputSlip, Code);
                result.ErrorMessage = "指定した配賦伝票はありません。";
                return result;
            }
            result.Target = this.ToInputAllocation(allocation);
            // A deleted entry is still returned as Target, with no locks taken; the status stays
            // successful.
            if (allocation.State == JournalState.Deleted)
            {
                result.Target.SlipState = SlipState.Deleted;
            }
            else if (forUpdate)
            {
                var bcExclusiveRecord = new BCExclusiveRecord();
                // One lock is taken for each distinct journal header. At the first header that is
                // already locked elsewhere (a null LockedRecord), the entry is marked Locked and
                // the loop stops; the locks already taken stay in ExclusiveRecordList.
                foreach (int headerId in result.Target.DataList.Select(data => data.HeaderId).Distinct())
                {
                    BIExclusiveRecordResult lockResult = bcExclusiveRecord.Lock(new BEExclusiveRecord { Name = BCJournal.ExclusiveName, TargetId = headerId });
                    if (lockResult.LockedRecord == null)
                    {
                        result.Target.SlipState = SlipState.Locked;
                        break;
                    }
                    result.ExclusiveRecordList.Add(lockResult.LockedRecord);
                }
            }
            return result;
        }

        /// <summary>条件に合う仕訳配賦の一覧を、伝票日付・ID の順に返します。</summary>
        public virtual BusinessEntityResult<List<BEInputSlipAllocation>> Find(BEInputSlipAllocationCondition condition)
        {
            var result = new BusinessEntityResult<List<BEInputSlipAllocation>>();
            OpenDataSession(SessionBehavior.OpenIfNot);
            // 「0 以上」（空の摘要なら「空以上」）は絞り込まない指定です（A280 の検索）。DA では 0・空が NULL なので、条件に入れません。
            condition = condition.Clone();
            // Example: BuId 0 with EqualOrMore becomes Nothing and is not filtered, but BuId 5
            // with EqualOrMore is left as a real filter.
            if (condition.BuId == 0 && condition.BuIdOperator == WhereQueryOperator.EqualOrMore) condition.BuIdOperator = WhereQueryOperator.Nothing;
            if (condition.HojoId == 0 && condition.HojoIdOperator == WhereQueryOperator.EqualOrMore) condition.HojoIdOperator = WhereQueryOperator.Nothing;
            if (condition.ShoId == 0 && condition.ShoIdOperator == WhereQueryOperator.EqualOrMore) condition.ShoIdOperator = WhereQueryOperator.Nothing;
            if (condition.AllocationBasisId == 0 && condition.AllocationBasisIdOperator == WhereQueryOperator.EqualOrMore) condition.AllocationBasisIdOperator = WhereQueryOperator.Nothing;
            if (string.IsNullOrEmpty(condition.Summary) && condition.SummaryOperator == WhereQueryOperator.EqualOrMore) condition.SummaryOperator = WhereQueryOperator.Nothing;
            // Sorting is done here in memory, after the DA returns, by date and then ID.
            result.Target = new DAJournalAllocation().Select(condition)
                .OrderBy(item => item.Date.ToInt()).ThenBy(item => item.Id)
                .Select(item => CopyTo(item, new BEInputSlipAllocation()))
                .ToList();
            return result;
        }

        #endregion

        #region 変換

        /// <summary>仕訳配賦と、その伝票の行（ヘッダーの会計区分と伝票番号を持つ）から配賦伝票を作ります。</summary>
        private BEInputAllocation ToInputAllocation(BEJournalAllocation allocation)
        {
            // Header fields come from the same-named properties of the record; DataList and
            // SlipState are then set explicitly.
            BEInputAllocation input = CopyTo(allocation, new BEInputAllocation());
            input.DataList = new List<BEInputSlipAllocationData>();
            input.SlipState = SlipState.Modifiable;
            List<BEInputSlip> slips = this.ReadSlips(allocation.Id);
            foreach (BEInputSlip slip in slips)
            {
                foreach (BEInputSlipData row in slip.DataList)
                {
                    // The row is first copied by name; the fields below then overwrite it with the
                    // destination-side values. Example: with DrCrMode Cr, BuId takes CrBuId and
                    // MatchBuId takes DrBuId.
                    BEInputSlipAllocationData data = CopyTo(row, new BEInputSlipAllocationData());
                    data.HeaderId = slip.Header.Id;
                    data.MgrId = slip.Header.MgrId;
                    data.JournalNumber = slip.Header.Number;
                    data.InitJournalNumber = slip.Header.Number;
                    // 配賦先（行の部門・科目）は DrCrMode の側、配賦元は反対の側にあります（N210 の借方起票・貸方起票、A280 の配賦元の貸借）。
                    data.BuId = allocation.DrCrMode == DrCrMode.Cr ? row.CrBuId : row.DrBuId;
                    data.MatchBuId = allocation.DrCrMode == DrCrMode.Cr ? row.DrBuId : row.CrBuId;
                    data.KmkId = allocation.DrCrMode == DrCrMode.Cr ? row.CrKmkId : row.DrKmkId;
                    data.HojoId = allocation.DrCrMode == DrCrMode.Cr ? row.CrHojoId : row.DrHojoId;
                    data.ShoId = allocation.DrCrMode == DrCrMode.Cr ? row.CrShoId : row.DrShoId;
                    // 比率は保存しないので、配賦先の側の金額（税込なら消費税額を含む）を事業比率にして、読み直しても同じ金額に按分されるようにします。
                    decimal money = allocation.DrCrMode == DrCrMode.Cr ? row.CrMoney : row.DrMoney;
                    data.Money = money;
                    data.TaxMoney = allocation.DrCrMode == DrCrMode.Cr ? row.CrTaxMoney : row.DrTaxMoney;
                    data.BuRatio = money;
                    data.KmkRatio = decimal.Zero;
                    input.DataList.Add(data);
                }
                // The entry-level header ID, number and update time come from the first journal in
                // ReadSlips order.
                if (input.HeaderId == 0)
                {
                    input.HeaderId = slip.Header.Id;
                    input.JournalNumber = slip.Header.Number;
                    input.InitJournalNumber = slip.Header.Number;
                    input.JournalUpdateTime = slip.Header.UpdateTime;
                }
            }
            // Line numbers run 1..n across all journals in read order, so two journals with 2 and
            // 3 rows give 1 to 5.
            int lineNumber = 0;
            input.DataList.ForEach(data => data.LineNumber = ++lineNumber);
            return input;
        }

        /// <summary>配賦伝票を仕訳配賦と伝票に書き、仕訳配賦の ID を返します。</summary>
        private int Insert(BEInputAllocation allocation)
        {
            // State is always set to Registered, whatever the input says. The ID used for the
            // journals and returned afterwards is read back from this object after the DA Insert.
            BEJournalAllocation journalAllocation = CopyTo(allocation, new BEJournalAllocation());
            journalAllocation.State = JournalState.Registered;
            new DAJournalAllocation().Insert(journalAllocation);

            var bcJournal = new BCJournal();
            List<BEInputSlipAllocationData> dataList = allocation.DataList ?? new List<BEInputSlipAllocationData>();
            // Rows with no subject on any side are dropped. Example: rows (Mgr 1, Bu 3), (Mgr 1,
            // Bu 4) and (Mgr 2, Bu 3) give three journals in Bu split mode, and two otherwise,
            // because BuId is then grouped as 0.
            var groups = dataList
                .Where(data => data.DrKmkId != 0 || data.CrKmkId != 0 || data.KmkId != 0)
                .GroupBy(data => new { data.MgrId, BuId = allocation.AllocationSplitMode == AllocationSplitMode.Bu ? data.BuId : 0 });
            foreach (var group in groups)
            {
                var slip = new BEInputSlip { FundTradeMode = allocation.FundTradeMode };
                slip.Header.MgrId = group.Key.MgrId;
                slip.Header.Date = allocation.Date;
                slip.Header.JournalClass = allocation.JournalClass;
                // The journal number comes from the first row of the group; the numbers on the
                // other rows are ignored.
                slip.Header.Number = group.First().JournalNumber;
                slip.Header.State = JournalState.Registered;
                slip.Header.InputProgramClass = allocation.InputProgramClass;
                slip.Header.JournalAllocationId = journalAllocation.Id;
                int lineNumber = 0;
                foreach (BEInputSlipAllocationData data in group)
                {
                    BEInputSlipData row = CopyTo(data, new BEInputSlipData());
                    // IDs copied from the input row, for example from a journal read back by
                    // ToInputAllocation, are cleared so they are not written into the new journal.
                    row.DrId = 0;
                    row.CrId = 0;
                    row.RemId = 0;
                    row.HeaderId = 0;
                    // 配賦先の部門（BuId）と相手部門（MatchBuId）を貸借の部門にします（読み込み ToInputAllocation の逆）。
                    row.DrBuId = allocation.DrCrMode == DrCrMode.Cr ? data.MatchBuId : data.BuId;
                    row.CrBuId = allocation.DrCrMode == DrCrMode.Cr ? data.BuId : data.MatchBuId;
                    // Rows that already carry a debit or credit subject keep their copied subjects
                    // and amounts; only rows with just a destination subject are expanded here.
                    if (data.DrKmkId == 0 && data.CrKmkId == 0)
                    {
                        // 配賦先の科目だけを持つ行（A280）: DrCrMode の側に配賦先の科目、反対の側に配賦元の科目を、同じ金額で書きます。
                        bool isCr = allocation.DrCrMode == DrCrMode.Cr;
                        row.DrKmkId = isCr ? allocation.KmkId : data.KmkId;
                        row.DrHojoId = isCr ? allocation.HojoId : data.HojoId;
                        row.DrShoId = isCr ? allocation.ShoId : data.ShoId;
                        row.CrKmkId = isCr ? data.KmkId : allocation.KmkId;
                        row.CrHojoId = isCr ? data.HojoId : allocation.HojoId;
                        row.CrShoId = isCr ? data.ShoId : allocation.ShoId;
                        // Both sides get the source's tax class and the same amount, so each row
                        // balances. Example: DrCrMode Dr, destination subject 610, source subject
                        // 700, Money 1000 gives debit 610 1000 and credit 700 1000.
                        row.DrTaxClassId = row.CrTaxClassId = allocation.TaxClassId;
                        row.DrMoney = row.CrMoney = data.Money;
                        row.DrTaxMoney = row.CrTaxMoney = data.TaxMoney;
                    }
                    // Line numbers restart at 1 in each journal.
                    row.LineNumber = ++lineNumber;
                    slip.DataList.Add(row);
                }
                bcJournal.Create(slip);
            }
            return journalAllocation.Id;
        }

        /// <summary>仕訳配賦とその伝票を削除状態にし、伝票のロックを解きます。</summary>
        private void EraseCore(BEJournalAllocation allocation)
        {
            var bcJournal = new BCJournal();
            // Journals that are already deleted are skipped because ReadSlips leaves them out;
            // each live one is erased through BCJournal.
            foreach (BEInputSlip slip in this.ReadSlips(allocation.Id))
            {
                bcJournal.Erase(slip);
            }
            // The state is set on the object that was passed in, and that object is then written.
            allocation.State = JournalState.Deleted;
            int updatedCount;
            new DAJournalAllocation().UpdateJournalAllocationState(allocation, out updatedCount);
        }

        /// <summary>仕訳配賦 ID を持つ伝票（削除したものを除く）を、伝票番号の順に返します。</summary>
        private List<BEInputSlip> ReadSlips(int allocationId)
        {
            var condition = new BEJournalHeaderCondition { JournalAllocationId = allocationId, JournalAllocationIdOperator = WhereQueryOperator.Equal };
            return SelectJournals(condition)
                .Where(journal => journal.Header.State != JournalState.Deleted)
                .OrderBy(journal => journal.Header.MgrId).ThenBy(journal => journal.Header.Number).ThenBy(journal => journal.Header.Id)
                .Select(BCJournal.ToInputSlip)
                .ToList();
        }

        /// <summary>
        /// Shared by ReadSlips and by Get's header-ID lookup, so both read journals the same way.
        /// </summary>
        private static List<BEJournal> SelectJournals(BEJournalHeaderCondition condition)
        {
            return new DAJournalPostgres().SelectJournal(condition, false);
        }

        /// <summary>
        /// IDs of zero or less return null without a query. StateOperator None makes deleted
        /// records match too, so callers must check State themselves.
        /// </summary>
        private static BEJournalAllocation SelectAllocation(int id)
        {
            if (id <= 0)
            {
                return null;
            }
            var condition = new BEInputSlipAllocationCondition { Id = id, IdOperator = WhereQueryOperator.Equal };
            condition.StateOperator = WhereQueryOperator.None;
            return new DAJournalAllocation().Select(condition).FirstOrDefault();
        }

        /// <summary>
        /// Returns null when no record has the ID; otherwise it returns the rebuilt entry,
        /// including deleted ones.
        /// </summary>
        private BEInputAllocation Read(int id)
        {
            BEJournalAllocation allocation = SelectAllocation(id);
            return allocation == null ? null : this.ToInputAllocation(allocation);
        }

        /// <summary>名前と型が同じ読み書きできるプロパティの値を写し、写した先を返します。</summary>
        private static TTarget CopyTo<TTarget>(object source, TTarget target)
        {
            // Only public instance, non-indexed properties are copied, and only when the name and
            // the exact type match on the target's runtime type; int and int? do not match, so
            // such a property is silently left unchanged.
            foreach (PropertyInfo sourceProperty in source.GetType().GetProperties(BindingFlags.Public | BindingFlags.Instance))
            {
                PropertyInfo targetProperty = target.GetType().GetProperty(sourceProperty.Name, BindingFlags.Public | BindingFlags.Instance);
                if (sourceProperty.CanRead && targetProperty != null && targetProperty.CanWrite
                    && targetProperty.PropertyType == sourceProperty.PropertyType
                    && sourceProperty.GetIndexParameters().Length == 0 && targetProperty.GetIndexParameters().Length == 0)
                {
                    targetProperty.SetValue(target, sourceProperty.GetValue(source, null), null);
                }
            }
            return target;
        }

        /// <summary>
        /// Used both for a missing record and for a deleted one; both report ErrorType.Exist with
        /// the same message.
        /// </summary>
        private static T SetHasBeenDeleted<T>(T result, FunctionType functionType) where T : BusinessResult
        {
            result.Status = BusinessStatus.Error;
            result.ErrorCode = ErrorCode.GetErrorCodeString(functionType, ErrorType.Exist, Code);
            result.ErrorMessage = "指定した配賦伝票は他のユーザーによって削除されています。";
            return result;
        }

        #endregion
    }
}
