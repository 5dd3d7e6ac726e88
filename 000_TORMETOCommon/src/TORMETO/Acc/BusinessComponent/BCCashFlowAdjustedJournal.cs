/*
 * Converts cash-flow adjustment slips between the entry form, where one row holds both a debit and
 * a credit side, and the stored journal form, and uses that conversion to create, modify, erase,
 * relabel and read slips. Writes pass through ToJournal and then DACashFlowAdjustedJournal or the
 * table gateways. Every read goes through Read, which uses SelectJournal and ToSlip, so each write
 * returns the slip as re-read from storage. Get with forUpdate takes the exclusive record named
 * ExclusiveName for the header ID, and Modify and Erase release that record once their writes are
 * done. Each public method opens the data session itself if none is open.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using TORMETO.Acc.BusinessEntity;
using TORMETO.Acc.DataAccess;
using TORMETO.BaseFramework;
using TORMETO.BaseFramework.BusinessComponent;
using TORMETO.BaseFramework.DataAccess;
using TORMETO.BaseFramework.DB;

namespace TORMETO.Acc.BusinessComponent
{
    /// <summary>
    /// [キャッシュ・フロー調整仕訳] のビジネス コンポーネントです。
    /// 入力伝票（BECashFlowAdjustedSlip：1 行に借方と貸方）を調整仕訳（BECashFlowAdjustedJournal：伝票ヘッダー、
    /// 借方・貸方の仕訳明細、伝票の合計行（科目なし）、行の摘要）に変換して 003 の DACashFlowAdjustedJournal で書き、
    /// 読んだ調整仕訳を入力伝票に戻します。
    /// </summary>
    [SessionContext(SessionMode.SemiAuto)]
    public class BCCashFlowAdjustedJournal : BusinessComponentBase
    {
        /// <summary>エラー コードの業務略称</summary>
        private const string Code = "BCCFA";

        /// <summary>伝票の排他制御レコードの名前</summary>
        public const string ExclusiveName = BECashFlowAdjustedJournalHeader.PhysicalTableName;

        #region 登録・更新・削除

        /// <summary>伝票を登録し、登録した伝票（ID が付いたもの）を返します。</summary>
        public virtual BusinessEntityResult<BECashFlowAdjustedSlip> Create(BECashFlowAdjustedSlip slip)
        {
            var result = new BusinessEntityResult<BECashFlowAdjustedSlip>();
            OpenDataSession(SessionBehavior.OpenIfNot);
            // ToJournal copies the header from the slip, so the input stamp is set after the
            // conversion to replace whatever was copied.
            BECashFlowAdjustedJournal journal = ToJournal(slip);
            journal.Header.InputDateTime = DateTime.Now;
            journal.Header.InputAreaUserId = BCJournal.GetLogOnAreaUserId();
            new DACashFlowAdjustedJournal().InsertWrapper(journal);
            // The result is re-read by journal.Header.Id after InsertWrapper rather than taken
            // from the converted object, so the caller gets the slip as storage now holds it.
            result.Target = Read(journal.Header.Id);
            return result;
        }

        /// <summary>
        /// 伝票を更新し、更新した伝票を返します。ヘッダーは ID のまま書き換え、明細と摘要は書き直します。
        /// 削除された伝票は排他のエラーです（呼び出し側は入力を元に戻します）。更新したらロックを解きます。
        /// </summary>
        public virtual BusinessEntityResult<BECashFlowAdjustedSlip> Modify(BECashFlowAdjustedSlip slip)
        {
            var result = new BusinessEntityResult<BECashFlowAdjustedSlip>();
            OpenDataSession(SessionBehavior.OpenIfNot);
            // The header is read with an update lock, and the missing-or-deleted check uses this
            // locked copy.
            BECashFlowAdjustedJournal current = SelectJournal(slip.Header.Id, true);
            if (current == null || current.Header.State == JournalState.Deleted)
            {
                // This case is reported as a Lock-type error here, while Erase reports the same
                // case as an Exist-type error.
                return SetError(result, FunctionType.Journal, ErrorType.Lock, Code, "指定した伝票は他のユーザーによって削除されています。");
            }
            BECashFlowAdjustedJournal journal = ToJournal(slip);
            // The stored input stamp and OrgId are put back because ToJournal filled the header
            // from the slip; without this the update would write the slip's values.
            journal.Header.InputDateTime = current.Header.InputDateTime;
            journal.Header.InputAreaUserId = current.Header.InputAreaUserId;
            journal.Header.OrgId = current.Header.OrgId;
            var da = new DACashFlowAdjustedJournal();
            int updatedCount;
            da.UpdateHeader(journal.Header, out updatedCount);
            var dataGateway = new CashFlowAdjustedJournalDataGateway();
            // Old detail and remark rows are deleted by their stored IDs and new ones are
            // inserted. Rows removed on screen therefore disappear, and kept rows are rewritten
            // rather than matched by ID.
            current.DataList.ForEach(data => dataGateway.Delete(data.Id));
            var remGateway = new CashFlowAdjustedJournalRemGateway();
            current.RemList.ForEach(rem => remGateway.Delete(rem.Id));
            // ToJournal leaves HeaderId unset on detail rows, so it is set before the batch
            // insert. InsertRems sets the header ID on remarks itself.
            journal.DataList.ForEach(data => data.HeaderId = journal.Header.Id);
            da.BatchInsertData(journal.DataList);
            InsertRems(journal);
            // The lock is released only after the header, details and remarks have all been
            // written.
            BCJournal.Unlock(ExclusiveName, slip.Header.Id);
            result.Target = Read(journal.Header.Id);
            return result;
        }

        /// <summary>伝票を削除（削除状態に）し、ロックを解きます。</summary>
        public virtual BusinessResult Erase(BECashFlowAdjustedSlip slip)
        {
            var result = new BusinessResult();
            OpenDataSession(SessionBehavior.OpenIfNot);
            // This uses the same locked read and the same missing-or-deleted check as Modify.
            BECashFlowAdjustedJournal journal = SelectJournal(slip.Header.Id, true);
            if (journal == null || journal.Header.State == JournalState.Deleted)
            {
                return SetError(result, FunctionType.Erase, ErrorType.Exist, Code, "指定した伝票は他のユーザーによって削除されています。");
            }
            // This is a soft delete. Only the header state and delete stamp change through
            // UpdateJournalState, and a later Get returns the slip with SlipState.Deleted.
            journal.Header.State = JournalState.Deleted;
            journal.Header.DeleteDateTime = DateTime.Now;
            journal.Header.DeleteAreaUserId = BCJournal.GetLogOnAreaUserId();
            int updatedCount;
            new DACashFlowAdjustedJournal().UpdateJournalState(journal, out updatedCount);
            BCJournal.Unlock(ExclusiveName, slip.Header.Id);
            return result;
        }

        /// <summary>登録済みの伝票の行（摘要）のフセンを書き換え、更新日時を付けて返します。</summary>
        public virtual BusinessEntityResult<BEJournalLabel> ModifyLabel(BEJournalLabel label, BEXComp xComp)
        {
            var result = new BusinessEntityResult<BEJournalLabel>();
            OpenDataSession(SessionBehavior.OpenIfNot);
            var da = new DACashFlowAdjustedJournal();
            // label.Id is the lookup key, and the label fields are written into the first remark
            // that this call returns.
            BECashFlowAdjustedJournal journal = da.SelectJournalRemAndHeader(label.Id, true);
            if (journal == null || journal.Header.State == JournalState.Deleted)
            {
                return SetError(result, FunctionType.ModifyLabel, ErrorType.Exist, Code, "指定した伝票は他のユーザーによって削除されています。");
            }
            journal.RemList[0].LabelId = label.LabelId;
            journal.RemList[0].LabelString = label.LabelString;
            int updatedCount;
            da.UpdateJournalRem(journal, out updatedCount);
            // The label takes the header's UpdateTime after the remark update, so the caller holds
            // the stamp that storage now has.
            label.UpdateTime = journal.Header.UpdateTime;
            result.Target = label;
            return result;
        }

        #endregion

        #region 取得・検索

        /// <summary>
        /// 伝票を取得します。forUpdate なら伝票をロックします。他でロック中の伝票は SlipState.Locked、
        /// 削除した伝票は SlipState.Deleted で返します。伝票がなければエラー（参照・不一致）です。
        /// </summary>
        public virtual BusinessEntityWithLockResult<BECashFlowAdjustedSlip> Get(int headerId, bool forUpdate)
        {
            var result = new BusinessEntityWithLockResult<BECashFlowAdjustedSlip>();
            OpenDataSession(SessionBehavior.OpenIfNot);
            // The slip is read without a lock first. If nothing is found, the result is an UnMatch
            // error and no lock is attempted.
            result.Target = Read(headerId);
            if (result.Target == null)
            {
                return SetError(result, FunctionType.Get, ErrorType.UnMatch, Code, "指定した伝票が見つかりません。");
            }
            // A deleted slip is returned without trying to lock it.
            if (forUpdate && result.Target.SlipState != SlipState.Deleted)
            {
                BIExclusiveRecordResult lockResult = new BCExclusiveRecord().Lock(new BEExclusiveRecord { Name = ExclusiveName, TargetId = headerId });
                // A null LockedRecord means the lock was not obtained. The slip is still returned,
                // marked SlipState.Locked, and ExclusiveRecord stays null.
                if (lockResult.LockedRecord == null)
                {
                    result.Target.SlipState = SlipState.Locked;
                }
                result.ExclusiveRecord = lockResult.LockedRecord;
                result.IsRepeatedLock = lockResult.IsRepeatedLock;
            }
            return result;
        }

        /// <summary>条件に合う隣（条件の並び順で最初）の伝票を返します。なければ Target は null です。</summary>
        public virtual BusinessEntityResult<BECashFlowAdjustedSlip> FindNeighbor(BECashFlowAdjustedSlipCondition condition)
        {
            var result = new BusinessEntityResult<BECashFlowAdjustedSlip>();
            OpenDataSession(SessionBehavior.OpenIfNot);
            int headerId = new DACashFlowAdjustedJournal().SelectNeighbor(condition);
            // SelectNeighbor returns 0 when no slip matches, and this gives a null Target with a
            // normal status.
            result.Target = headerId == 0 ? null : Read(headerId);
            return result;
        }

        /// <summary>登録済みの伝票番号の最大値を返します。</summary>
        public virtual BusinessIntResult GetMaxJournaNumber()
        {
            var result = new BusinessIntResult();
            OpenDataSession(SessionBehavior.OpenIfNot);
            result.BusinessValue = new DACashFlowAdjustedJournal().GetMaxJournaNumber();
            return result;
        }

        /// <summary>伝票を入力したユーザー（データ領域のユーザー ID）の一覧を返します。</summary>
        public virtual BusinessResult<List<int>> GetInputUserList()
        {
            var result = new BusinessResult<List<int>>();
            OpenDataSession(SessionBehavior.OpenIfNot);
            result.BusinessValue = new DACashFlowAdjustedJournal().GetInputUserList();
            return result;
        }

        #endregion

        #region 変換

        /// <summary>
        /// 入力伝票を調整仕訳に変換します。行の借方・貸方はそれぞれ相手側を Match～ に持つ仕訳明細になり、
        /// 伝票の借方合計は科目のない合計行（金額の検索に使う）になります。科目も摘要もない行は仕訳にしません。
        /// </summary>
        public static BECashFlowAdjustedJournal ToJournal(BECashFlowAdjustedSlip slip)
        {
            var journal = new BECashFlowAdjustedJournal();
            BECashFlowAdjustedJournalHeader header = journal.Header;
            // Header fields are copied by matching names, and an empty accounting process date
            // falls back to the slip date.
            BCJournal.CopySameNamed(slip.Header, header);
            if (header.AccProcessDate == IntDate.Empty)
            {
                header.AccProcessDate = header.Date;
            }
            int lineNumber = 0;
            decimal total = 0;
            foreach (BECashFlowAdjustedSlipData row in slip.DataList)
            {
                // A row that has only a summary still gets a line number and a remark, but no
                // detail rows.
                if (row.DrKmkId == 0 && row.CrKmkId == 0 && string.IsNullOrEmpty(row.Summary))
                {
                    continue;
                }
                lineNumber++;
                if (row.DrKmkId != 0)
                {
                    journal.DataList.Add(new BECashFlowAdjustedJournalData
                    {
                        Id = row.DrId, DrCrMode = DrCrMode.Dr, KmkId = row.DrKmkId, HojoId = row.DrHojoId, ShoId = row.DrShoId,
                        BuId = row.DrBuId, Money = row.DrMoney,
                        MatchKmkId = row.CrKmkId, MatchHojoId = row.CrHojoId, MatchShoId = row.CrShoId, MatchBuId = row.CrBuId,
                        Reserve1 = row.DrReserve1, Reserve2 = row.DrReserve2, Reserve3 = row.DrReserve3,
                    });
                    SetLine(journal.DataList.Last(), header, lineNumber);
                }
                if (row.CrKmkId != 0)
                {
                    journal.DataList.Add(new BECashFlowAdjustedJournalData
                    {
                        Id = row.CrId, DrCrMode = DrCrMode.Cr, KmkId = row.CrKmkId, HojoId = row.CrHojoId, ShoId = row.CrShoId,
                        BuId = row.CrBuId, Money = row.CrMoney,
                        MatchKmkId = row.DrKmkId, MatchHojoId = row.DrHojoId, MatchShoId = row.DrShoId, MatchBuId = row.DrBuId,
                        Reserve1 = row.CrReserve1, Reserve2 = row.CrReserve2, Reserve3 = row.CrReserve3,
                    });
                    SetLine(journal.DataList.Last(), header, lineNumber);
                }
                // The total adds DrMoney for every kept row, whether or not that row has a debit
                // account. Credit amounts are not added.
                total += row.DrMoney;
                journal.RemList.Add(new BECashFlowAdjustedJournalRem
                {
                    Id = row.RemId, LineNumber = lineNumber, Number1 = row.Number1, Number2 = row.Number2,
                    LabelId = row.LabelId, LabelString = row.LabelString, Summary = row.Summary,
                });
            }
            // 伝票の合計行（科目なし、行番号 0）
            journal.DataList.Add(new BECashFlowAdjustedJournalData { DrCrMode = DrCrMode.None, Money = total });
            SetLine(journal.DataList.Last(), header, 0);
            header.LineTotalCount = lineNumber;
            return journal;
        }

        /// <summary>
        /// Copies the header's MgrId, Number, Date and State onto a detail row. MatchLineNumber
        /// equals the row's own line number because the debit and credit of one slip row share it.
        /// </summary>
        private static void SetLine(BECashFlowAdjustedJournalData data, BECashFlowAdjustedJournalHeader header, int lineNumber)
        {
            data.MgrId = header.MgrId;
            data.Number = header.Number;
            data.Date = header.Date;
            data.State = header.State;
            data.LineNumber = lineNumber;
            data.MatchLineNumber = lineNumber;
        }

        /// <summary>調整仕訳を入力伝票に戻します。同じ行番号の借方・貸方の仕訳明細と摘要が 1 行になります（合計行は除きます）。</summary>
        public static BECashFlowAdjustedSlip ToSlip(BECashFlowAdjustedJournal journal)
        {
            var slip = new BECashFlowAdjustedSlip();
            // The list is emptied so that it holds only the rows rebuilt below.
            slip.DataList.Clear();
            BCJournal.CopySameNamed(journal.Header, slip.Header);
            // Filtering on KmkId != 0 drops the total row written by ToJournal.
            List<BECashFlowAdjustedJournalData> lines = journal.DataList.Where(data => data.KmkId != 0).ToList();
            IEnumerable<int> lineNumbers = lines.Select(data => data.LineNumber)
                .Concat(journal.RemList.Select(rem => rem.LineNumber)).Distinct().OrderBy(number => number);
            foreach (int lineNumber in lineNumbers)
            {
                var row = new BECashFlowAdjustedSlipData { HeaderId = journal.Header.Id, LineNumber = lineNumber };
                // Find takes the first match, which fits ToJournal's output of at most one debit
                // and one credit per line.
                BECashFlowAdjustedJournalData dr = lines.Find(data => data.LineNumber == lineNumber && data.DrCrMode == DrCrMode.Dr);
                if (dr != null)
                {
                    row.DrId = dr.Id; row.DrKmkId = dr.KmkId; row.DrHojoId = dr.HojoId; row.DrShoId = dr.ShoId; row.DrBuId = dr.BuId;
                    row.DrMoney = dr.Money; row.DrReserve1 = dr.Reserve1; row.DrReserve2 = dr.Reserve2; row.DrReserve3 = dr.Reserve3;
                }
                BECashFlowAdjustedJournalData cr = lines.Find(data => data.LineNumber == lineNumber && data.DrCrMode == DrCrMode.Cr);
                if (cr != null)
                {
                    row.CrId = cr.Id; row.CrKmkId = cr.KmkId; row.CrHojoId = cr.HojoId; row.CrShoId = cr.ShoId; row.CrBuId = cr.BuId;
                    row.CrMoney = cr.Money; row.CrReserve1 = cr.Reserve1; row.CrReserve2 = cr.Reserve2; row.CrReserve3 = cr.Reserve3;
                }
                BECashFlowAdjustedJournalRem rem = journal.RemList.Find(item => item.LineNumber == lineNumber);
                if (rem != null)
                {
                    row.RemId = rem.Id; row.Number1 = rem.Number1; row.Number2 = rem.Number2;
                    row.LabelId = rem.LabelId; row.LabelString = rem.LabelString; row.Summary = rem.Summary;
                }
                slip.DataList.Add(row);
            }
            // Only the deleted state is mapped; any other state leaves SlipState at its default.
            if (journal.Header.State == JournalState.Deleted)
            {
                slip.SlipState = SlipState.Deleted;
            }
            return slip;
        }

        #endregion

        #region 内部

        /// <summary>
        /// Filters on header ID equality and takes the first journal, or null. withUpdlock is
        /// passed through to the data access layer.
        /// </summary>
        private static BECashFlowAdjustedJournal SelectJournal(int headerId, bool withUpdlock)
        {
            return new DACashFlowAdjustedJournal().SelectJournal(new BECashFlowAdjustedJournalHeaderCondition { Id = headerId, IdOperator = WhereQueryOperator.Equal }, withUpdlock).FirstOrDefault();
        }

        /// <summary>
        /// Always reads without a lock and returns null when no journal exists for the ID.
        /// </summary>
        private static BECashFlowAdjustedSlip Read(int headerId)
        {
            BECashFlowAdjustedJournal journal = SelectJournal(headerId, false);
            return journal == null ? null : ToSlip(journal);
        }

        /// <summary>伝票の摘要を新しい ID で書きます。</summary>
        private static void InsertRems(BECashFlowAdjustedJournal journal)
        {
            // When there are no remarks, no IDs are requested.
            if (journal.RemList.Count == 0)
            {
                return;
            }
            var gateway = new CashFlowAdjustedJournalRemGateway();
            // RemList.Count IDs are requested, and the returned value is used as the first of a
            // run of consecutive IDs, one per remark.
            int id = new DAIdGenerator().New(gateway.TableName, journal.RemList.Count);
            // All remarks written in one call share a single update timestamp.
            DateTime now = DateTime.Now;
            foreach (BECashFlowAdjustedJournalRem rem in journal.RemList)
            {
                rem.Id = id++;
                rem.HeaderId = journal.Header.Id;
                rem.UpdateTime = now;
                gateway.Insert(rem.Id, rem.HeaderId, rem.LineNumber, TableGateway.ToDBString(rem.Number1), TableGateway.ToDBString(rem.Number2),
                    TableGateway.ToDBInt(rem.LabelId), TableGateway.ToDBString(rem.LabelString), TableGateway.ToDBString(rem.Summary), TableGateway.ToDBDateTime(rem.UpdateTime));
            }
        }

        /// <summary>
        /// Sets Error status, the composed error code and the message, then returns the same object
        /// so callers can write return SetError(...).
        /// </summary>
        private static T SetError<T>(T result, FunctionType functionType, ErrorType errorType, string code, string message) where T : BusinessResult
        {
            result.Status = BusinessStatus.Error;
            result.ErrorCode = ErrorCode.GetErrorCodeString(functionType, errorType, code);
            result.ErrorMessage = message;
            return result;
        }

        #endregion
    }
}
