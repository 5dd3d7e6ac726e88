/*
 * Reads and writes budgets. There is one header per division, department, budget type and number,
 * with monthly and itemized data rows beneath it. Public methods that reach the database open a
 * data session (writes also begin a transaction) and close it before returning. Save and Copy go
 * through SaveHeader to find or create the header, delete the affected rows, and rebuild them with
 * ToRows, NewRow and SetMoney. GetReport builds the account tree from accounts and sub-accounts,
 * puts stored amounts into the input rows with AddRow, and leaves the totals to
 * BEBudgetReport.CalculateReport.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Text;
using TORMETO.Acc.BusinessEntity;
using TORMETO.Acc.DataAccess;
using TORMETO.BaseFramework;
using TORMETO.BaseFramework.BusinessComponent;
using TORMETO.BaseFramework.DB;

namespace TORMETO.Acc.BusinessComponent
{
    /// <summary>
    /// [予算入力] のビジネス コンポーネントです。予算ヘッダー（BudgetHeader: 会計区分・事業・予算区分・補正次数又は流用回数ごとに１件）と
    /// 予算データ（BudgetData: 科目・補助・小科目ごとの月別予算額（BudgetDataType 0）と内訳（BudgetDataType 1））を読み書きします。
    /// 金額は科目の貸借区分の側を正として、借方科目は DrMoney、貸方科目は CrMoney に入れます。
    /// </summary>
    public class BCBudget : BusinessComponentBase
    {
        #region 取得

        /// <summary>
        /// 予算区分・回数・会計区分（事業）の予算を、科目ごとの予算科目（月別予算額・内訳・配分区分）の一覧で返します。
        /// 月は会計期間の月度（MonthRange.Month）です。正味・収支の一覧は同じ予算科目を持ちます。
        /// </summary>
        public virtual BusinessEntityResult<BEBudgetReport> GetReport(NpcBudgetType budgetType, short budgetNumber, int mgrId, int buId)
        {
            // Uses the requested budget type for the foot notes as well. It never locks, because
            // the overload it calls passes withLock false.
            return GetReport(budgetType, budgetNumber, mgrId, buId, budgetType);
        }

        /// <summary>
        /// 予算を予算科目の一覧で返します。科目の備考は <paramref name="footNotesBudgetType"/>（備考を登録したプログラムの予算区分）のものを付けます。
        /// </summary>
        public virtual BusinessEntityResult<BEBudgetReport> GetReport(NpcBudgetType budgetType, short budgetNumber, int mgrId, int buId, NpcBudgetType footNotesBudgetType)
        {
            // Passing false requests no exclusive record, so ExclusiveRecord stays unset in the
            // result.
            return GetReport(budgetType, budgetNumber, mgrId, buId, footNotesBudgetType, false);
        }

        /// <summary>排他制御レコードの種類（会計区分 ID・事業 ID・予算区分と回数の組でロックします）</summary>
        public const string LockName = "Budget";

        /// <summary>
        /// 予算を予算科目の一覧で返します。<paramref name="withLock"/> なら予算区分・回数・会計区分・事業の組を編集のためにロックし、
        /// 結果に排他制御レコードを入れます。ほかの利用者がロックしていれば、排他制御レコードのない（参照だけの）結果を返します。
        /// </summary>
        public virtual BusinessEntityWithLockResult<BEBudgetReport> GetReport(NpcBudgetType budgetType, short budgetNumber, int mgrId, int buId, NpcBudgetType footNotesBudgetType, bool withLock)
        {
            var result = new BusinessEntityWithLockResult<BEBudgetReport>();
            OpenDataSession(SessionBehavior.OpenIfNot);
            if (withLock)
            {
                // The third key packs type and number into one int. Example: type value 2 with
                // number 3 gives 2003. Distinct pairs get distinct keys only while the number
                // stays below 1000.
                BIExclusiveRecordResult lockResult = new BCExclusiveRecord().Lock(new BEExclusiveRecord
                {
                    Name = LockName,
                    // キーは３つまで: 予算区分と回数は一つのキー（予算区分 * 1000 + 回数）にします。
                    TargetMultipleKey = new MultipleKey(mgrId, buId, (int)budgetType * 1000 + budgetNumber, null, null, null, null, null, null),
                });
                // An error from the lock service ends the call before any budget data is read; its
                // code and message are copied into the result.
                if (lockResult.Status == BusinessStatus.Error)
                {
                    result.SetErrorInfo(lockResult.ErrorCode, lockResult.ErrorMessage);
                    return result;
                }
                // When IsLocked is false, ExclusiveRecord stays null and the report is still built
                // below. IsRepeatedLock is passed through exactly as the lock service reported it.
                if (lockResult.IsLocked)
                {
                    result.ExclusiveRecord = lockResult.LockedRecord;
                    result.IsRepeatedLock = lockResult.IsRepeatedLock;
                }
            }
            // Month ranges come from the cache. They fix the months shown on every row and the
            // first day used for month budget dates.
            List<BEMonthRange> ranges = new DAMonthRange().Select(new BEMonthRangeCondition { ByCache = true });
            // With buId 0, SelectHeaders drops the department filter. This then returns every
            // department's header for the division, and their data is merged below.
            List<BEBudgetHeader> headers = SelectHeaders(budgetType, budgetNumber, mgrId, buId, false);
            var dataList = new List<BEBudgetData>();
            var da = new DABudgetData();
            // Rows from all headers go into one list. AddRow later adds together amounts that
            // share the same account, sub-account and small item.
            headers.ForEach(header => dataList.AddRange(da.Select(header)));
            // The order of this account list becomes the row order of both report lists.
            List<BEKmk> kmks = new DAKmk().SelectJoinKmk(new BEKmkCondition { UseMode = true });
            List<BEHojo> hojos = new DAHojo().Select(new BEHojoCondition());
            // Foot notes are filtered by footNotesBudgetType, but by the report's own number,
            // division and department.
            List<BEFootNotes> footNotes = new DAFootNotes().Select(FootNotesCondition(footNotesBudgetType, budgetNumber, mgrId, buId), false);
            // All reads finish here; the rest of the method only arranges data in memory.
            CloseSession();

            var report = new BEBudgetReport
            {
                MgrId = mgrId,
                BuId = buId,
                NpcBudgetType = budgetType,
                BudgetNumber = budgetNumber,
                BudgetHeaderList = headers,
                IeBudgetKmkList = new List<BEBudgetKmk>(),
                NvBudgetKmkList = new List<BEBudgetKmk>(),
            };
            foreach (BEKmk kmk in kmks)
            {
                // Heading accounts get a single row with InputItem false and no sub-account rows
                // beneath it.
                if (kmk.KmkGroupLevel != KmkGroupLevel.None)
                {
                    // 見出し科目の行は配下の科目の合計（CalculateReport が計算します）
                    AddRow(report, CreateBudgetKmk(kmk, null, 0, 0, IndentCount.None, false, ranges), dataList, footNotes);
                    continue;
                }
                // Takes every sub-account of this account except those of type Sho. Sho entries
                // are attached under their parent below.
                List<BEHojo> kmkHojos = hojos.Where(hojo => hojo.KmkId == kmk.Id && hojo.HojoType != HojoType.Sho).ToList();
                // 補助のある科目の予算は補助ごとに入力し、科目の行は補助の合計です。
                AddRow(report, CreateBudgetKmk(kmk, null, 0, 0, IndentCount.None, kmkHojos.Count == 0, ranges), dataList, footNotes);
                foreach (BEHojo hojo in kmkHojos)
                {
                    // Small items are looked up only when the parent is of type Cyu, matched by
                    // CyuId. For any other type the list is empty and the sub-account row itself
                    // takes input. Example: a Cyu with two small items gives one total row and two
                    // input rows.
                    List<BEHojo> shos = hojos.Where(sho => sho.HojoType == HojoType.Sho && sho.CyuId == hojo.Id && hojo.HojoType == HojoType.Cyu).ToList();
                    AddRow(report, CreateBudgetKmk(kmk, hojo, hojo.Id, 0, IndentCount.Indent1, shos.Count == 0, ranges), dataList, footNotes);
                    foreach (BEHojo sho in shos)
                    {
                        // Small-item rows carry the parent's Id as CyuId and their own Id as
                        // ShoId, the same key triple that AddRow and ToRows use.
                        AddRow(report, CreateBudgetKmk(kmk, sho, hojo.Id, sho.Id, IndentCount.Indent2, true, ranges), dataList, footNotes);
                    }
                }
            }
            // Runs only after every row has been added, so the totals in heading and parent rows
            // include all input rows.
            BEBudgetReport.CalculateReport(report, 0, default(NpcProductType));
            result.Target = report;
            return result;
        }

        /// <summary>予算区分の回数（補正次数・流用回数）ごとの予算日付の範囲と、予算額が登録されているかを返します。</summary>
        public virtual BusinessEntityResult<List<BEBudgetGetNumberDate>> GetNumberDateList(NpcBudgetType budgetType, int mgrId, int buId)
        {
            var result = new BusinessEntityResult<List<BEBudgetGetNumberDate>>();
            // The candidate numbers for the budget type come from BEBudgetReport. Each entry is
            // filled in place and returned in that order.
            List<BEBudgetGetNumberDate> list = BEBudgetReport.GetBudgetGetNumberDate(budgetType);
            OpenDataSession(SessionBehavior.OpenIfNot);
            // With allNumbers true, the 0 passed as the number is ignored. Headers of every number
            // are fetched once and split per number below.
            List<BEBudgetHeader> headers = SelectHeaders(budgetType, 0, mgrId, buId, true);
            var da = new DABudgetData();
            foreach (BEBudgetGetNumberDate numberDate in list)
            {
                List<BEBudgetHeader> numbered = headers.FindAll(header => header.BudgetNumber == numberDate.BudgetNumber);
                // A number with no header keeps whatever dates and registered flag the candidate
                // list gave it.
                if (numbered.Count == 0)
                {
                    continue;
                }
                // Several headers can share a number when buId is 0, one per department. The range
                // therefore spans their earliest and latest budget dates.
                numberDate.BudgetDateFrom = numbered.Min(header => header.BudgetDate);
                numberDate.BudgetDateTo = numbered.Max(header => header.BudgetDate);
                // Registered means at least one counted data row exists under any of those
                // headers.
                numberDate.BudgetRegister = 0 < da.SelectCount(numbered);
            }
            CloseSession();
            result.Target = list;
            return result;
        }

        /// <summary>予算ヘッダーの件数を返します。</summary>
        public virtual BusinessEntityResult<int> GetHeaderCount(BEBudgetHeaderCondition condition)
        {
            var result = new BusinessEntityResult<int>();
            OpenDataSession(SessionBehavior.OpenIfNot);
            result.Target = new DABudgetHeader().SelectCount(condition);
            CloseSession();
            return result;
        }

        /// <summary>予算ヘッダーの、金額のある月別予算額の件数を返します。</summary>
        public virtual BusinessEntityResult<int> GetDataCount(BEBudgetHeader header)
        {
            var result = new BusinessEntityResult<int>();
            OpenDataSession(SessionBehavior.OpenIfNot);
            // A header with Id 0 has never been stored, so the count is 0 without a query.
            result.Target = header.Id == 0 ? 0 : new DABudgetData().SelectCount(new List<BEBudgetHeader> { header });
            CloseSession();
            return result;
        }

        #endregion

        #region 登録

        /// <summary>
        /// 予算を登録します。ヘッダーの Id が 0 なら同じ会計区分・事業・予算区分・回数のヘッダーを探し、なければ作ります。
        /// 予算データは科目・補助・小科目ごとに置き換えます（月別予算額と内訳）。登録したヘッダーを持つ予算を返します。
        /// </summary>
        public virtual BusinessEntityResult<BEBudget> Save(BEBudget budget, int inputAreaUserId)
        {
            var result = new BusinessEntityResult<BEBudget>();
            // Header and data writes share the one transaction opened here.
            OpenDataSession(SessionBehavior.OpenIfNot, TransactionBehavior.Begin);
            List<BEMonthRange> ranges = new DAMonthRange().Select(new BEMonthRangeCondition { ByCache = true });
            // SaveHeader resolves Id 0 to an existing header for the same division, department,
            // type and number when one exists, so repeated saves do not add headers. The returned
            // header carries the Id the rows need.
            BEBudgetHeader header = SaveHeader(budget.BudgetHeader, inputAreaUserId);
            var da = new DABudgetData();
            // Only the account, sub-account and small-item keys in the list are cleared, both
            // monthly and itemized rows; other accounts under the header keep their data. An empty
            // list deletes and inserts nothing, but the header is still saved.
            if (budget.BudgetDataList.Count > 0)
            {
                da.BatchDelete(header.Id, budget.BudgetDataList.Select(ToDeleteKey).ToList(), BudgetEraseType.All);
            }
            var rows = new List<BEBudgetDataCore>();
            foreach (BEBudgetData data in budget.BudgetDataList)
            {
                // An entry with no monthly or itemized items still had its old rows deleted above,
                // so it ends up empty.
                rows.AddRange(ToRows(header, data, ranges));
            }
            if (rows.Count > 0)
            {
                da.BatchInsert(rows, header.Id);
            }
            CloseSession();
            // The caller's object is returned with the stored header, so a newly created header's
            // Id reaches the caller.
            budget.BudgetHeader = header;
            result.Target = budget;
            return result;
        }

        /// <summary>予算ヘッダーの全科目の配分区分を変えます。</summary>
        public virtual BusinessResult UpdateDistributionMode(BEBudgetHeader header, DistributionMode distributionMode)
        {
            var result = new BusinessResult();
            // An unsaved header has no data rows, so success is returned without opening a
            // session.
            if (header.Id == 0)
            {
                return result;
            }
            OpenDataSession(SessionBehavior.OpenIfNot, TransactionBehavior.Begin);
            var gateway = new BudgetDataGateway();
            var query = new StringBuilder();
            query.Append("UPDATE BudgetData SET DistributionMode = @DistributionMode WHERE BudgetHeaderId = @BudgetHeaderId");
            // The parameterized update changes every row whose BudgetHeaderId matches, monthly
            // amounts and itemized lines alike.
            gateway.ExecuteCommand(query, new List<IDbDataParameter>
            {
                DatabaseFactory.CreateParameter("@DistributionMode", DbType.Int16, (short)distributionMode),
                DatabaseFactory.CreateParameter("@BudgetHeaderId", DbType.Int32, header.Id),
            });
            CloseSession();
            return result;
        }

        /// <summary>
        /// 予算区分・回数・会計区分（事業）の予算を消します。<paramref name="eraseType"/> が BudgetOnly なら月別予算額だけ、All なら内訳もヘッダーも消します。
        /// <paramref name="kmkIdList"/> が空でなければその科目だけ消します（ヘッダーは残します）。
        /// </summary>
        public virtual BusinessResult Delete(NpcBudgetType budgetType, short budgetNumber, int mgrId, int buId, BudgetEraseType eraseType, List<int> kmkIdList)
        {
            var result = new BusinessResult();
            OpenDataSession(SessionBehavior.OpenIfNot, TransactionBehavior.Begin);
            var da = new DABudgetData();
            // With buId 0, this loops over every department's header for the division, so all of
            // them are erased.
            foreach (BEBudgetHeader header in SelectHeaders(budgetType, budgetNumber, mgrId, buId, false))
            {
                da.Delete(header.Id, eraseType, kmkIdList);
                // The header is deleted only when everything is erased for all accounts. Erasing
                // by account, or erasing only the monthly amounts, leaves the header so the
                // remaining rows keep their parent.
                if (eraseType == BudgetEraseType.All && kmkIdList.Count == 0)
                {
                    new DABudgetHeader().Delete(header.Id);
                }
            }
            CloseSession();
            return result;
        }

        /// <summary>予算ヘッダーの予算日付を変えます。</summary>
        public virtual BusinessResult ChangeBudgetDate(List<BEBudgetHeader> headers, IntDate budgetDate)
        {
            var result = new BusinessResult();
            OpenDataSession(SessionBehavior.OpenIfNot, TransactionBehavior.Begin);
            var da = new DABudgetHeader();
            List<BEMonthRange> ranges = new DAMonthRange().Select(new BEMonthRangeCondition { ByCache = true });
            var gateway = new BudgetDataGateway();
            // Headers with Id 0 are skipped. The new date is written onto the caller's header
            // objects as well as into the database.
            foreach (BEBudgetHeader header in headers.Where(target => target.Id != 0))
            {
                header.BudgetDate = budgetDate;
                da.UpDate(header, true, false);
                // 月の予算日付（その月の初日と予算日付の遅い方。NewRow と同じ）も変えます。
                foreach (BEMonthRange range in ranges)
                {
                    // One update runs per header and month. Example: twelve ranges and three
                    // headers mean 36 statements.
                    gateway.ExecuteCommand(new StringBuilder("UPDATE BudgetData SET MonthBudgetDate = @MonthBudgetDate WHERE BudgetHeaderId = @BudgetHeaderId AND Month = @Month"),
                        new List<IDbDataParameter>
                        {
                            DatabaseFactory.CreateParameter("@MonthBudgetDate", DbType.Int32, (int)(budgetDate < range.FromDate ? range.FromDate : budgetDate)),
                            DatabaseFactory.CreateParameter("@BudgetHeaderId", DbType.Int32, header.Id),
                            DatabaseFactory.CreateParameter("@Month", DbType.Int32, range.Month),
                        });
                }
            }
            CloseSession();
            return result;
        }

        /// <summary>
        /// 予算を別の予算区分・回数へ複写します（複写先の同じ会計区分・事業の予算は置き換えます）。
        /// <paramref name="withDistribution"/> が false なら配分区分は「なし」、<paramref name="withItemize"/> が false なら内訳は複写しません。
        /// <paramref name="notes"/> が true なら科目の備考も、複写元の備考の予算区分（fromNotesType）から複写先の備考の予算区分（toNotesType）へ置き換えて複写します。
        /// </summary>
        public virtual BusinessResult Copy(NpcBudgetType fromType, short fromNumber, NpcBudgetType toType, short toNumber, int mgrId, int buId,
            IntDate budgetDate, bool withDistribution, bool withItemize, int inputAreaUserId, bool notes, NpcBudgetType fromNotesType, NpcBudgetType toNotesType)
        {
            var result = new BusinessResult();
            OpenDataSession(SessionBehavior.OpenIfNot, TransactionBehavior.Begin);
            List<BEMonthRange> ranges = new DAMonthRange().Select(new BEMonthRangeCondition { ByCache = true });
            var da = new DABudgetData();
            // With buId 0, every department's source header is copied, each to the target header
            // of the same division and department.
            foreach (BEBudgetHeader from in SelectHeaders(fromType, fromNumber, mgrId, buId, false))
            {
                List<BEBudgetData> dataList = da.Select(from);
                // An existing target header is reused with its own budget date. budgetDate applies
                // only when a new header has to be created, and that date then drives each row's
                // month budget date.
                BEBudgetHeader to = SelectHeaders(toType, toNumber, from.MgrId, from.BuId, false).FirstOrDefault()
                    ?? new BEBudgetHeader { MgrId = from.MgrId, BuId = from.BuId, NpcBudgetType = toType, BudgetNumber = toNumber, BudgetDate = budgetDate };
                to = SaveHeader(to, inputAreaUserId);
                // All rows of the target are cleared before insertion, so accounts missing from
                // the source also disappear from the target.
                da.Delete(to.Id, BudgetEraseType.All, new List<int>());
                var rows = new List<BEBudgetDataCore>();
                foreach (BEBudgetData data in dataList)
                {
                    // These changes affect only the freshly loaded source objects, not the stored
                    // source rows.
                    if (!withDistribution)
                    {
                        data.DistributionMode = DistributionMode.None;
                    }
                    if (!withItemize)
                    {
                        data.BudgetItemizeItemList = null;
                    }
                    rows.AddRange(ToRows(to, data, ranges));
                }
                if (rows.Count > 0)
                {
                    da.BatchInsert(rows, to.Id);
                }
                // Foot notes are copied once per source header, using that header's division and
                // department for both the read and the delete.
                if (notes)
                {
                    var footNotesDa = new DAFootNotes();
                    List<BEFootNotes> sources = footNotesDa.Select(FootNotesCondition(fromNotesType, fromNumber, from.MgrId, from.BuId), false);
                    // Target notes are deleted only after the sources have been read, so copying
                    // onto the same type and number still finds the source rows.
                    footNotesDa.Delete(FootNotesCondition(toNotesType, toNumber, from.MgrId, from.BuId));
                    foreach (BEFootNotes source in sources)
                    {
                        BEFootNotes copy = source.Clone();
                        // Id 0 is the marker this class uses for an unstored record (see
                        // SaveFootNotes), so each copy is inserted as a new note.
                        copy.Id = 0;
                        copy.NpcBudgetType = toNotesType;
                        copy.BudgetNumber = toNumber;
                        footNotesDa.Insert(copy);
                    }
                }
            }
            CloseSession();
            return result;
        }

        /// <summary>予算区分・回数の全会計区分（事業）の予算ヘッダーを返します。</summary>
        public virtual BusinessEntityResult<List<BEBudgetHeader>> GetHeaders(NpcBudgetType budgetType, short budgetNumber)
        {
            var result = new BusinessEntityResult<List<BEBudgetHeader>>();
            OpenDataSession(SessionBehavior.OpenIfNot);
            result.Target = new DABudgetHeader().Select(new BEBudgetHeaderCondition
            {
                NpcBudgetType = budgetType,
                NpcBudgetTypeOperator = WhereQueryOperator.Equal,
                BudgetNumber = budgetNumber,
                BudgetNumberOperator = WhereQueryOperator.Equal,
            });
            CloseSession();
            return result;
        }

        /// <summary>科目の備考を登録します（Id が 0 なら追加、あれば文字を置き換え。空の文字なら消えます）。</summary>
        public virtual BusinessEntityResult<BEFootNotes> SaveFootNotes(BEFootNotes footNotes)
        {
            var result = new BusinessEntityResult<BEFootNotes>();
            OpenDataSession(SessionBehavior.OpenIfNot, TransactionBehavior.Begin);
            var da = new DAFootNotes();
            // Id 0 marks a note that has not been stored yet. Otherwise only the stored note's
            // text is updated, and the affected-row count is discarded.
            if (footNotes.Id == 0)
            {
                result.Target = da.Insert(footNotes);
            }
            else
            {
                int affected;
                result.Target = da.UpDateBEFootNotesText(footNotes, out affected);
            }
            CloseSession();
            return result;
        }

        /// <summary>複写元の会計区分（事業）の備考を、複写先の会計区分（事業）へ置き換えて複写します。</summary>
        public virtual BusinessResult BatchCopyFootNotes(BEFootNotesCopyCondition condition, BuManageMode buManageMode)
        {
            var result = new BusinessResult();
            OpenDataSession(SessionBehavior.OpenIfNot, TransactionBehavior.Begin);
            var da = new DAFootNotes();
            var select = new BEFootNotesCondition
            {
                FootNotesProgramType = condition.FootNotesProgramType,
                FootNotesProgramTypeOperator = WhereQueryOperator.Equal,
                NpcBudgetType = condition.NpcBudgetType,
                NpcBudgetTypeOperator = WhereQueryOperator.Equal,
                BudgetNumber = condition.BudgetNumber,
                BudgetNumberOperator = WhereQueryOperator.Equal,
                FootNotesType = condition.FootNotesType,
                FootNotesTypeOperator = WhereQueryOperator.Equal,
            };
            // SetMgrBu narrows the source query to exactly the copy-from division, division group,
            // department group or department.
            SetMgrBu(select, condition.CopyFromMgrBu);
            // Sources are read before BatchDelete runs, so the copies come from the rows as they
            // were before the deletion.
            List<BEFootNotes> sources = da.Select(select, false);
            da.BatchDelete(condition, buManageMode, false);
            // Each target gets its own copy of every source note. Example: three targets and four
            // notes insert twelve rows.
            foreach (MgrBuCondition to in condition.CopyToMgrBuList)
            {
                foreach (BEFootNotes source in sources)
                {
                    BEFootNotes copy = source.Clone();
                    copy.Id = 0;
                    // Only the field matching the target type keeps the target's Id; the others
                    // become 0. The exception is MgrId, which is looked up through MgrIdOf for
                    // targets that are neither Mgr nor MgrGroup. Example: a Bu target with Id 7
                    // gets BuId 7 and the MgrId of department 7.
                    copy.MgrId = to.Type == MgrBuConditionType.Mgr ? to.Id : to.Type == MgrBuConditionType.MgrGroup ? 0 : MgrIdOf(to);
                    copy.MgrGroupId = to.Type == MgrBuConditionType.MgrGroup ? to.Id : 0;
                    copy.BuGroupId = to.Type == MgrBuConditionType.BuGroup ? to.Id : 0;
                    copy.BuId = to.Type == MgrBuConditionType.Bu ? to.Id : 0;
                    da.Insert(copy);
                }
            }
            CloseSession();
            return result;
        }

        /// <summary>予算区分・回数・会計区分（事業）の科目の備考（既定の文章）の条件</summary>
        private static BEFootNotesCondition FootNotesCondition(NpcBudgetType footNotesBudgetType, short budgetNumber, int mgrId, int buId)
        {
            return new BEFootNotesCondition
            {
                FootNotesProgramType = FootNotesProgramType.Budget,
                FootNotesProgramTypeOperator = WhereQueryOperator.Equal,
                NpcBudgetType = footNotesBudgetType,
                NpcBudgetTypeOperator = WhereQueryOperator.Equal,
                BudgetNumber = budgetNumber,
                BudgetNumberOperator = WhereQueryOperator.Equal,
                MgrId = mgrId,
                MgrIdOperator = WhereQueryOperator.Equal,
                BuId = buId,
                BuIdOperator = WhereQueryOperator.Equal,
            };
        }

        /// <summary>事業（事業グループ）の会計区分</summary>
        private static int MgrIdOf(MgrBuCondition mgrBu)
        {
            // Any type other than Bu is handled as a department group here; the caller reaches
            // this for types other than Mgr and MgrGroup. A department or group that is not found
            // yields 0.
            if (mgrBu.Type == MgrBuConditionType.Bu)
            {
                // The whole department list is loaded on every call and searched in memory.
                BEBu bu = new DABu().Select(new BEBuCondition()).Find(target => target.Id == mgrBu.Id);
                return bu == null ? 0 : bu.MgrId;
            }
            BEBuGroup group = new DABuGroup().Select(new BEBuGroupCondition()).Find(target => target.Id == mgrBu.Id);
            return group == null ? 0 : group.MgrId;
        }

        private static void SetMgrBu(BEFootNotesCondition condition, MgrBuCondition mgrBu)
        {
            // MgrId is constrained only for Mgr and MgrGroup, and for MgrGroup it must be 0. The
            // other three fields are always compared, with 0 wherever the type differs. So a Mgr
            // match excludes notes tied to a group or department.
            if (mgrBu.Type == MgrBuConditionType.Mgr || mgrBu.Type == MgrBuConditionType.MgrGroup)
            {
                condition.MgrId = mgrBu.Type == MgrBuConditionType.Mgr ? mgrBu.Id : 0;
                condition.MgrIdOperator = WhereQueryOperator.Equal;
            }
            condition.MgrGroupId = mgrBu.Type == MgrBuConditionType.MgrGroup ? mgrBu.Id : 0;
            condition.MgrGroupIdOperator = WhereQueryOperator.Equal;
            condition.BuGroupId = mgrBu.Type == MgrBuConditionType.BuGroup ? mgrBu.Id : 0;
            condition.BuGroupIdOperator = WhereQueryOperator.Equal;
            condition.BuId = mgrBu.Type == MgrBuConditionType.Bu ? mgrBu.Id : 0;
            condition.BuIdOperator = WhereQueryOperator.Equal;
        }

        #endregion

        #region 内部

        /// <summary>予算科目の行を作ります（月は会計期間の月度、金額は 0）。</summary>
        private static BEBudgetKmk CreateBudgetKmk(BEKmk kmk, BEHojo hojo, int cyuId, int shoId, IndentCount indent, bool inputItem, List<BEMonthRange> ranges)
        {
            // The debit/credit side and the lock type come from the sub-account when one is given,
            // otherwise from the account. One monthly item is made per month range, in range
            // order.
            return new BEBudgetKmk
            {
                KmkId = kmk.Id,
                CyuId = cyuId,
                ShoId = shoId,
                DisplayItemType = DisplayItemType.Kmk,
                IndentCount = indent,
                InputItem = inputItem,
                ItemName = string.Empty,
                ItemNamePrefix = string.Empty,
                PreName = string.Empty,
                DrCrMode = hojo == null ? kmk.DrCrMode : hojo.DrCrMode,
                Kmk = kmk,
                Hojo = hojo,
                KmkLockType = hojo == null ? kmk.KmkLockType : hojo.KmkLockType,
                CalculationItemList = new List<BECalculationItem>(),
                BudgetMonthlyItemList = ranges.Select(range => new BEBudgetMonthlyItem { Month = range.Month }).ToList(),
                BudgetItemizeItemList = new List<BEBudgetItemizeItem>(),
            };
        }

        /// <summary>行に登録された予算（複数のヘッダー（事業ごと）なら合計）と備考を入れて、正味・収支の一覧に加えます。</summary>
        private static void AddRow(BEBudgetReport report, BEBudgetKmk budgetKmk, List<BEBudgetData> dataList, List<BEFootNotes> footNotes)
        {
            // Only input rows receive stored amounts; heading and parent rows stay at zero for
            // CalculateReport to fill.
            if (budgetKmk.InputItem)
            {
                foreach (BEBudgetData data in dataList.Where(target => target.KmkId == budgetKmk.KmkId && target.CyuId == budgetKmk.CyuId && target.ShoId == budgetKmk.ShoId))
                {
                    // When several headers match, the distribution mode of the last matching row
                    // wins.
                    budgetKmk.DistributionMode = data.DistributionMode;
                    foreach (BEBudgetMonthlyItem monthly in data.BudgetMonthlyItemList)
                    {
                        BEBudgetMonthlyItem item = budgetKmk.BudgetMonthlyItemList.Find(target => target.Month == monthly.Month);
                        // Stored months that are not in the ranges are dropped, and the rest are
                        // summed. Example: two departments with 100 and 250 in the same month show
                        // 350.
                        if (item != null)
                        {
                            item.Money += monthly.Money;
                        }
                    }
                    if (data.BudgetItemizeItemList != null)
                    {
                        budgetKmk.BudgetItemizeItemList.AddRange(data.BudgetItemizeItemList);
                    }
                }
            }
            // Foot notes are matched on the same account and small item, with HojoId compared
            // against the row's CyuId. The first match is taken.
            budgetKmk.FootNotes = footNotes.Find(target => target.KmkId == budgetKmk.KmkId && target.HojoId == budgetKmk.CyuId && target.ShoId == budgetKmk.ShoId);
            // The same instance goes into both lists, so a change made through one list shows in
            // the other.
            report.IeBudgetKmkList.Add(budgetKmk);
            report.NvBudgetKmkList.Add(budgetKmk);
        }

        /// <summary>
        /// Builds the header query for one division and budget type. allNumbers drops the number
        /// filter, and buId 0 drops the department filter so headers of all departments are
        /// returned.
        /// </summary>
        private static List<BEBudgetHeader> SelectHeaders(NpcBudgetType budgetType, short budgetNumber, int mgrId, int buId, bool allNumbers)
        {
            var condition = new BEBudgetHeaderCondition
            {
                NpcBudgetType = budgetType,
                NpcBudgetTypeOperator = WhereQueryOperator.Equal,
                MgrId = mgrId,
                MgrIdOperator = WhereQueryOperator.Equal,
            };
            if (!allNumbers)
            {
                condition.BudgetNumber = budgetNumber;
                condition.BudgetNumberOperator = WhereQueryOperator.Equal;
            }
            if (buId != 0)
            {
                condition.BuId = buId;
                condition.BuIdOperator = WhereQueryOperator.Equal;
            }
            return new DABudgetHeader().Select(condition);
        }

        /// <summary>
        /// Finds or creates the stored header, and stamps inputAreaUserId on both paths before
        /// writing.
        /// </summary>
        private static BEBudgetHeader SaveHeader(BEBudgetHeader header, int inputAreaUserId)
        {
            var da = new DABudgetHeader();
            if (header.Id == 0)
            {
                // The BuId check matters when BuId is 0. SelectHeaders then returns every
                // department's header, and only one stored with department 0 may be reused.
                BEBudgetHeader stored = SelectHeaders(header.NpcBudgetType, header.BudgetNumber, header.MgrId, header.BuId, false)
                    .FirstOrDefault(target => target.BuId == header.BuId);
                if (stored == null)
                {
                    header.InputAreaUserId = inputAreaUserId;
                    return da.Insert(header);
                }
                // Taking the stored Id turns the call into an update of that header with the
                // caller's values.
                header.Id = stored.Id;
            }
            header.InputAreaUserId = inputAreaUserId;
            return da.UpDate(header, true, true);
        }

        private static BEBudgetData ToDeleteKey(BEBudgetData data)
        {
            // Keeps only the three key fields, which are all that BatchDelete is given to pick
            // rows by.
            return new BEBudgetData { KmkId = data.KmkId, CyuId = data.CyuId, ShoId = data.ShoId };
        }

        /// <summary>予算データの行（月別予算額と内訳）を作ります。金額は貸借区分の側に入れ、負なら反対の側に入れます。</summary>
        private static List<BEBudgetDataCore> ToRows(BEBudgetHeader header, BEBudgetData data, List<BEMonthRange> ranges)
        {
            var rows = new List<BEBudgetDataCore>();
            short line = 0;
            // A null list counts as empty, so an entry can carry only monthly amounts or only
            // itemized lines.
            foreach (BEBudgetMonthlyItem monthly in data.BudgetMonthlyItemList ?? new List<BEBudgetMonthlyItem>())
            {
                BEBudgetDataCore row = NewRow(header, data, BudgetDataType.MonthBudget, monthly.Month, ranges);
                SetMoney(row, data.DrCrMode, monthly.Money);
                rows.Add(row);
            }
            foreach (BEBudgetItemizeItem item in data.BudgetItemizeItemList ?? new List<BEBudgetItemizeItem>())
            {
                BEBudgetDataCore row = NewRow(header, data, BudgetDataType.DetailsMoney, item.Month, ranges);
                // Itemized lines are numbered 1, 2, 3 in list order within this entry; monthly
                // rows get no line number here.
                row.LineNumber = ++line;
                // Null text fields are stored as empty strings.
                row.Summary = item.Summary ?? string.Empty;
                row.Price = item.Price;
                row.Quantity1 = item.Quantity1;
                row.Unit1 = item.Unit1 ?? string.Empty;
                row.Quantity2 = item.Quantity2;
                row.Unit2 = item.Unit2 ?? string.Empty;
                row.InTranType = item.InTranType;
                SetMoney(row, data.DrCrMode, item.BudgetMoney);
                rows.Add(row);
            }
            return rows;
        }

        private static BEBudgetDataCore NewRow(BEBudgetHeader header, BEBudgetData data, BudgetDataType type, int month, List<BEMonthRange> ranges)
        {
            // A month missing from the ranges falls back to the header's budget date. Otherwise
            // the later of the header's budget date and the month's first day is used, the same
            // rule ChangeBudgetDate applies.
            BEMonthRange range = ranges.Find(target => target.Month == month);
            return new BEBudgetDataCore
            {
                BudgetHeaderId = header.Id,
                KmkId = data.KmkId,
                CyuId = data.CyuId,
                ShoId = data.ShoId,
                BudgetDataType = type,
                Month = month,
                DistributionMode = data.DistributionMode,
                MonthBudgetDate = range != null && header.BudgetDate < range.FromDate ? range.FromDate : header.BudgetDate,
                Summary = string.Empty,
                Unit1 = string.Empty,
                Unit2 = string.Empty,
            };
        }

        private static void SetMoney(BEBudgetDataCore row, DrCrMode drCrMode, decimal money)
        {
            // A negative amount switches side and is stored as a positive value. Example: a debit
            // account with -500 gets CrMoney 500, and a credit account with 300 gets CrMoney 300.
            // Zero stays on the account's own side, and the other side is not set.
            bool debit = drCrMode == DrCrMode.Dr;
            if (money < 0)
            {
                debit = !debit;
                money = -money;
            }
            if (debit)
            {
                row.DrMoney = money;
            }
            else
            {
                row.CrMoney = money;
            }
        }

        #endregion
    }
}
