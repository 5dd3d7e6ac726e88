/*
 * Converts input slips, where one row holds a debit and a credit side, into journals with separate
 * debit and credit lines and a remark per row, and back again. It also writes, reads, locks and
 * logically deletes those journals. Writes convert with ToJournal, update the numbering counter
 * and save, then re-read with Read so the caller sees stored IDs. Locking uses exclusive records
 * named after the journal header table and keyed by header ID; Unlock releases only this user's
 * and program's locks. Partial files add the cash-book, label, numbering and previous-area
 * operations.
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
    /// [仕訳] のビジネス コンポーネントです。
    /// 入力伝票（BEInputSlip：1 行に借方と貸方）を仕訳（BEJournal：伝票ヘッダー、借方・貸方の仕訳明細、行の摘要、経理規程の伝票の経理）に
    /// 変換して書き、読んだ仕訳を入力伝票に戻します。
    /// </summary>
    [SessionContext(SessionMode.SemiAuto)]
    public partial class BCJournal : BusinessComponentBase
    {
        /// <summary>エラー コードの業務略称</summary>
        private const string Code = "BCJNL";

        /// <summary>伝票の排他制御レコードの名前</summary>
        public const string ExclusiveName = BEJournalHeader.PhysicalTableName;

        #region 登録・更新・削除

        /// <summary>伝票を登録し、登録した伝票（ID が付いたもの）を返します。</summary>
        public virtual BusinessEntityResult<BEInputSlip> Create(BEInputSlip slip)
        {
            var result = new BusinessEntityResult<BEInputSlip>();
            OpenDataSession(SessionBehavior.OpenIfNot);
            // The input time and the input user are stamped here, on the server, rather than taken
            // from the slip. Numbering runs after conversion so that an auto-assigned number
            // reaches the header and every line before the insert.
            BEJournal journal = ToJournal(slip);
            journal.Header.InputDateTime = DateTime.Now;
            journal.Header.InputAreaUserId = GetLogOnAreaUserId();
            UpdateJournalNumber(journal);
            // 経理規程伝票入力の伝票は、ヘッダーと経理（明細行入力形態・備考）を書きます
            CreateDAJournal().InsertWrapper(journal, journal.Header.InputProgramClass == InputProgramClass.Keiri ? JournalInsertType.Keiri : JournalInsertType.Normal);
            if (slip.ReserveId != 0)
            {
                // 予約から登録した伝票は、予約の前回登録日・残り回数・次回登録予定日を進める
                BEReserve reserve = new DAReserve().SelectWrapper(new BEReserveCondition { Id = slip.ReserveId }).First();
                reserve.LastRegistDate = slip.Header.Date;
                // The remaining count drops only when both the total and the remaining counts are
                // positive. With a total of 12 and 3 remaining, it becomes 2; with a total of 0,
                // it is left unchanged. The next scheduled date is computed after this update, so
                // it sees the new values.
                if (reserve.TotalCount > 0 && reserve.RemainCount > 0) reserve.RemainCount--;
                reserve.ScheduledDate = ReserveTool.GetNextScheduledDate(reserve);
                int reserveUpdatedCount;
                new DAReserve().Update(reserve, out reserveUpdatedCount);
            }
            // Re-reading returns the IDs and values as stored by the insert rather than the
            // caller's slip.
            result.Target = this.Read(journal.Header.Id);
            // 主科目の貸借（帳簿の入力の側）と予約の ID は保存しないので、渡された伝票のものを返す
            result.Target.MainDrCrMode = slip.MainDrCrMode;
            result.Target.ReserveId = slip.ReserveId;
            return result;
        }

        /// <summary>伝票を更新し、更新した伝票を返します。withUnlock なら伝票のロックを解きます。</summary>
        public virtual BusinessEntityResult<BEInputSlip> Modify(BEInputSlip slip, bool withUnlock)
        {
            var result = new BusinessEntityResult<BEInputSlip>();
            OpenDataSession(SessionBehavior.OpenIfNot);
            // The stored journal is read first so that a journal deleted by someone else is
            // rejected before any write.
            BEJournal current = SelectJournal(slip.Header.Id);
            if (current == null || current.Header.State == JournalState.Deleted)
            {
                return SetHasBeenDeleted(result);
            }
            BEJournal journal = ToJournal(slip);
            // The input time and input user come from the stored journal, because the converted
            // slip would otherwise overwrite them with the client's values.
            journal.Header.InputDateTime = current.Header.InputDateTime;
            journal.Header.InputAreaUserId = current.Header.InputAreaUserId;
            int updatedCount;
            CreateDAJournal().UpdateJournal(journal, out updatedCount);
            if (journal.Header.InputProgramClass == InputProgramClass.Keiri)
            {
                // 伝票の経理の行は残して、明細行入力形態・備考を書き直します
                new JournalKeiriGateway().Update(current.Keiri.Id, journal.Header.Id, (short)journal.Keiri.DetailInputStyle, journal.Keiri.Remarks, (short)journal.Keiri.VoucherMode, DateTime.Now);
            }
            // The journal already has an ID here, so numbering never assigns a new number; it only
            // raises the month counter if the saved number exceeds it.
            UpdateJournalNumber(journal);
            if (withUnlock)
            {
                this.Unlock(slip.Header.Id);
            }
            result.Target = this.Read(journal.Header.Id);
            result.Target.MainDrCrMode = slip.MainDrCrMode;
            return result;
        }

        /// <summary>伝票を削除（削除状態に）し、ロックを解きます。</summary>
        public virtual BusinessResult Erase(BEInputSlip slip)
        {
            var result = new BusinessResult();
            OpenDataSession(SessionBehavior.OpenIfNot);
            BEJournal journal = SelectJournal(slip.Header.Id);
            if (journal == null || journal.Header.State == JournalState.Deleted)
            {
                return SetHasBeenDeleted(result);
            }
            // Deletion is logical: the header and every data line are marked Deleted, while remark
            // rows are left as they are. The lock is then released whether or not this caller held
            // one.
            journal.Header.State = JournalState.Deleted;
            journal.Header.DeleteDateTime = DateTime.Now;
            journal.Header.DeleteAreaUserId = GetLogOnAreaUserId();
            journal.DataList.ForEach(data => data.State = JournalState.Deleted);
            int updatedCount;
            CreateDAJournal().UpdateJournal(journal, out updatedCount);
            this.Unlock(slip.Header.Id);
            return result;
        }

        #endregion

        #region 取得・検索

        /// <summary>
        /// 伝票を取得します。forUpdate なら伝票をロックします。他でロック中の伝票は SlipState.Locked で返します。
        /// withDeleted でなければ削除した伝票は見つからない扱いです。
        /// </summary>
        public virtual BusinessEntityWithLockResult<BEInputSlip> Get(int headerId, bool forUpdate, bool withDeleted)
        {
            var result = new BusinessEntityWithLockResult<BEInputSlip>();
            OpenDataSession(SessionBehavior.OpenIfNot);
            BEJournal journal = SelectJournal(headerId);
            if (journal == null || (!withDeleted && journal.Header.State == JournalState.Deleted))
            {
                return SetHasBeenDeleted(result);
            }
            result.Target = ToInputSlip(journal);
            // A deleted journal fetched with withDeleted is returned as Deleted and never locked,
            // even when forUpdate is set.
            if (journal.Header.State == JournalState.Deleted)
            {
                result.Target.SlipState = SlipState.Deleted;
            }
            else if (forUpdate)
            {
                // A refused lock does not fail the call. The slip is still returned, marked
                // Locked, with a null ExclusiveRecord, so the screen can show it read-only.
                BIExclusiveRecordResult lockResult = new BCExclusiveRecord().Lock(new BEExclusiveRecord { Name = ExclusiveName, TargetId = headerId });
                if (lockResult.LockedRecord == null)
                {
                    result.Target.SlipState = SlipState.Locked;
                }
                result.ExclusiveRecord = lockResult.LockedRecord;
                result.IsRepeatedLock = lockResult.IsRepeatedLock;
            }
            return result;
        }

        /// <summary>条件に合う次（条件の並び順で）の伝票を返します。なければ Target は null です。</summary>
        public virtual BusinessEntityResult<BEInputSlip> FindNeighbor(BEInputSlipCondition condition)
        {
            var result = new BusinessEntityResult<BEInputSlip>();
            OpenDataSession(SessionBehavior.OpenIfNot);
            // The sign of the result is dropped, and 0 means there is no neighbor, in which case
            // Target is null.
            int headerId = Math.Abs(CreateDAJournal().SelectNeighbor(condition));
            result.Target = headerId == 0 ? null : this.Read(headerId);
            return result;
        }

        /// <summary>伝票を入力したユーザー（データ領域のユーザー ID）の一覧を返します。</summary>
        public virtual BusinessResult<List<int>> GetInputUserList()
        {
            var result = new BusinessResult<List<int>>();
            OpenDataSession(SessionBehavior.OpenIfNot);
            result.BusinessValue = CreateDAJournal().GetInputUserList();
            return result;
        }

        #endregion

        #region 変換

        /// <summary>入力伝票を仕訳に変換します。行の借方・貸方はそれぞれ相手側を Match～ に持つ仕訳明細になります。</summary>
        public static BEJournal ToJournal(BEInputSlip slip)
        {
            // The header and the accounting data are copied by matching property names, so fields
            // added to both types flow through without changes here. DateClass is derived from the
            // date and the journal class after the copy.
            var journal = new BEJournal { FundTradeMode = slip.FundTradeMode, ChangeJournalNumber = slip.ChangeJournalNumber };
            BEJournalHeader header = journal.Header;
            CopySameNamed(slip.Header, header);
            CopySameNamed(slip.Keiri, journal.Keiri);
            header.DateClass = BEJournalTool.GetDateClass(header.Date, header.JournalClass);

            int lineNumber = 0;
            foreach (BEInputSlipData row in slip.DataList)
            {
                // A row's own positive line number is kept; otherwise it continues from the
                // previous one. Rows numbered 3, 0, 0 become 3, 4, 5. A blank row still uses up a
                // number before it is skipped.
                lineNumber = row.LineNumber > 0 ? row.LineNumber : lineNumber + 1;
                if (row.DrKmkId == 0 && row.CrKmkId == 0 && string.IsNullOrEmpty(row.Summary))
                {
                    // 科目も摘要もない行（入力していない行）は仕訳にしません。
                    continue;
                }
                // Each side becomes a line only when it has an account, and each line records the
                // opposite side's values in Match fields. A row with only a summary yields a
                // remark and no data lines.
                if (row.DrKmkId != 0)
                {
                    journal.DataList.Add(new BEJournalData
                    {
                        Id = row.DrId, DrCrMode = DrCrMode.Dr, TaxCalcMode = row.DrTaxCalcMode,
                        BuId = row.DrBuId, KmkId = row.DrKmkId, HojoId = row.DrHojoId, ShoId = row.DrShoId,
                        TaxClassId = row.DrTaxClassId, TaxKmkId = row.DrTaxKmkId,
                        Money = row.DrMoney, TaxMoney = row.DrTaxMoney, TaxOrgMoney = row.DrTaxOrgMoney,
                        Stamp = row.DrStamp, BankTransferState = row.DrBankTransferState,
                        MatchBuId = row.CrBuId, MatchKmkId = row.CrKmkId, MatchHojoId = row.CrHojoId, MatchShoId = row.CrShoId,
                        MatchTaxClassId = row.CrTaxClassId, MatchTaxKmkId = row.CrTaxKmkId,
                        MatchTaxMoney = row.CrTaxMoney, MatchTaxOrgMoney = row.CrTaxOrgMoney,
                    });
                    SetLine(journal.DataList.Last(), header, row, lineNumber);
                }
                if (row.CrKmkId != 0)
                {
                    journal.DataList.Add(new BEJournalData
                    {
                        Id = row.CrId, DrCrMode = DrCrMode.Cr, TaxCalcMode = row.CrTaxCalcMode,
                        BuId = row.CrBuId, KmkId = row.CrKmkId, HojoId = row.CrHojoId, ShoId = row.CrShoId,
                        TaxClassId = row.CrTaxClassId, TaxKmkId = row.CrTaxKmkId,
                        Money = row.CrMoney, TaxMoney = row.CrTaxMoney, TaxOrgMoney = row.CrTaxOrgMoney,
                        Stamp = row.CrStamp, BankTransferState = row.CrBankTransferState,
                        MatchBuId = row.DrBuId, MatchKmkId = row.DrKmkId, MatchHojoId = row.DrHojoId, MatchShoId = row.DrShoId,
                        MatchTaxClassId = row.DrTaxClassId, MatchTaxKmkId = row.DrTaxKmkId,
                        MatchTaxMoney = row.DrTaxMoney, MatchTaxOrgMoney = row.DrTaxOrgMoney,
                    });
                    SetLine(journal.DataList.Last(), header, row, lineNumber);
                }
                // Every kept row gets exactly one remark at its line number, which ToInputSlip
                // uses to rebuild the row.
                journal.RemList.Add(new BEJournalRem
                {
                    Id = row.RemId, LineNumber = lineNumber, LabelId = row.LabelId, LabelString = row.LabelString,
                    InTranType = row.InTranType, Summary = row.Summary,
                });
            }
            // The line total is the number of kept rows, not the number of debit and credit lines.
            header.LineTotalCount = journal.RemList.Count;
            return journal;
        }

        /// <summary>
        /// Every line carries the header's division, number, date class and state. Both sides of a
        /// row share one line number, so the match line number equals the line's own number.
        /// </summary>
        private static void SetLine(BEJournalData data, BEJournalHeader header, BEInputSlipData row, int lineNumber)
        {
            data.MgrId = header.MgrId;
            data.Number = header.Number;
            data.DateClass = header.DateClass;
            data.State = header.State;
            data.LineNumber = lineNumber;
            data.MatchLineNumber = lineNumber;
            data.LineType = row.LineType;
        }

        /// <summary>
        /// 仕訳を入力伝票に戻します。同じ行番号の借方・貸方の仕訳明細と摘要が 1 行になり、行は行番号の順に 1 から番号を振り直します
        /// （入力画面は行の位置と行番号を同じものとして扱います）。
        /// </summary>
        public static BEInputSlip ToInputSlip(BEJournal journal)
        {
            var slip = new BEInputSlip { FundTradeMode = journal.FundTradeMode };
            CopySameNamed(journal.Header, slip.Header);
            CopySameNamed(journal.Keiri, slip.Keiri);
            // Rows are rebuilt from every line number found in the data lines or the remarks, in
            // ascending order. Stored numbers 3 and 5 become rows 1 and 2.
            IEnumerable<int> lineNumbers = journal.DataList.Select(data => data.LineNumber)
                .Concat(journal.RemList.Select(rem => rem.LineNumber)).Distinct().OrderBy(number => number);
            foreach (int lineNumber in lineNumbers)
            {
                var row = new BEInputSlipData { HeaderId = journal.Header.Id, LineNumber = slip.DataList.Count + 1 };
                // At most one line per side is taken for a line number; the first match wins.
                BEJournalData dr = journal.DataList.Find(data => data.LineNumber == lineNumber && data.DrCrMode == DrCrMode.Dr);
                if (dr != null)
                {
                    row.DrId = dr.Id; row.DrTaxCalcMode = dr.TaxCalcMode; row.DrBuId = dr.BuId; row.DrKmkId = dr.KmkId;
                    row.DrHojoId = dr.HojoId; row.DrShoId = dr.ShoId; row.DrTaxClassId = dr.TaxClassId; row.DrTaxKmkId = dr.TaxKmkId;
                    row.DrMoney = dr.Money; row.DrTaxMoney = dr.TaxMoney; row.DrTaxOrgMoney = dr.TaxOrgMoney;
                    row.DrStamp = dr.Stamp; row.DrBankTransferState = dr.BankTransferState; row.LineType = dr.LineType;
                }
                BEJournalData cr = journal.DataList.Find(data => data.LineNumber == lineNumber && data.DrCrMode == DrCrMode.Cr);
                if (cr != null)
                {
                    row.CrId = cr.Id; row.CrTaxCalcMode = cr.TaxCalcMode; row.CrBuId = cr.BuId; row.CrKmkId = cr.KmkId;
                    row.CrHojoId = cr.HojoId; row.CrShoId = cr.ShoId; row.CrTaxClassId = cr.TaxClassId; row.CrTaxKmkId = cr.TaxKmkId;
                    row.CrMoney = cr.Money; row.CrTaxMoney = cr.TaxMoney; row.CrTaxOrgMoney = cr.TaxOrgMoney;
                    // When both sides exist, the credit line's LineType replaces the debit one.
                    row.CrStamp = cr.Stamp; row.CrBankTransferState = cr.BankTransferState; row.LineType = cr.LineType;
                }
                BEJournalRem rem = journal.RemList.Find(item => item.LineNumber == lineNumber);
                if (rem != null)
                {
                    row.RemId = rem.Id; row.LabelId = rem.LabelId; row.LabelString = rem.LabelString;
                    row.InTranType = rem.InTranType; row.Summary = rem.Summary;
                }
                slip.DataList.Add(row);
            }
            return slip;
        }

        /// <summary>名前と型が同じ読み書きできるプロパティの値を写します（伝票ヘッダーと入力伝票ヘッダー）。</summary>
        internal static void CopySameNamed(object source, object target)
        {
            // Only public instance properties with the same name and exact type, readable on the
            // source, writable on the target and not indexers, are copied. Others are ignored
            // silently.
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
        }

        #endregion

        #region 内部

        /// <summary>
        /// Each call returns a new instance, so no data-access state is shared between calls.
        /// </summary>
        private static DAJournal CreateDAJournal()
        {
            // DAFactory maps DAJournal to DAJournalPostgres on PostgreSQL (the only database here).
            return new DAJournalPostgres();
        }

        private static BEJournal SelectJournal(int headerId)
        {
            // Returns null when no journal has this header ID; deleted journals are included.
            return CreateDAJournal().SelectJournal(new BEJournalHeaderCondition { Id = headerId, IdOperator = WhereQueryOperator.Equal }, false).FirstOrDefault();
        }

        private BEInputSlip Read(int headerId)
        {
            BEJournal journal = SelectJournal(headerId);
            // Null when the journal is not found; otherwise the converted slip.
            return journal == null ? null : ToInputSlip(journal);
        }

        /// <summary>この処理（ユーザーと処理 ID）が取っている伝票のロックを解きます。</summary>
        private void Unlock(int headerId)
        {
            Unlock(ExclusiveName, headerId);
        }

        /// <summary>この処理（ユーザーと処理 ID）が取っている伝票（排他制御レコードの名前 exclusiveName）のロックを解きます。</summary>
        internal static void Unlock(string exclusiveName, int headerId)
        {
            BPContext context = CallContextAccessor.GetBPContext();
            // The program ID comes from the session's caller ID. When it is absent, programId is
            // null and only locks recorded with a null program match.
            CallerIdSettings callerId = CallerIdSettings.Parse(context.Session.CallerId);
            string programId = callerId.ContainsKey("ProgramId") ? callerId["ProgramId"] : null;
            var condition = new BEExclusiveRecordCondition { Name = exclusiveName };
            condition.TargetMultipleKeyList.Add(new MultipleKey(headerId));
            BEExclusiveRecordCollection locks = DACommonFactory.Instance.CreateDAExclusiveRecord().Select(context.UnitId, condition);
            var bcExclusiveRecord = new BCExclusiveRecord();
            // The locks for this journal are filtered to the logged-on user and this program, so
            // locks held by other users or screens are left in place. ToList takes a snapshot
            // before unlocking.
            foreach (BEExclusiveRecord record in locks.Where(record => record.UserId == context.LogOnUserId && record.ProgramId == programId).ToList())
            {
                bcExclusiveRecord.Unlock(record);
            }
        }

        /// <summary>ログオン ユーザーのデータ領域のユーザー ID です。</summary>
        internal static int GetLogOnAreaUserId()
        {
            BPContext context = CallContextAccessor.GetBPContext();
            BECommonAreaUser user = new DACommonAreaUser().Select(new BECommonAreaUserCondition { UserId = context.LogOnUserId }, false).FirstOrDefault();
            // Returns 0 when the logged-on user has no record in this data area.
            return user == null ? 0 : user.Id;
        }

        /// <summary>
        /// Returns the same result object typed as the caller's result, so callers can return it
        /// directly. It marks the result as an error with this component's code.
        /// </summary>
        private static T SetHasBeenDeleted<T>(T result) where T : BusinessResult
        {
            result.Status = BusinessStatus.Error;
            result.ErrorCode = ErrorCode.GetErrorCodeString(FunctionType.Modify, ErrorType.Exist, Code);
            result.ErrorMessage = "指定した伝票は他のユーザーによって削除されています。";
            return result;
        }

        #endregion
    }
}
