/*
 * Runs the accounting data-access classes against a PostgreSQL server. Most tests create a fresh
 * data area through InDataArea, drive one or more DA classes through Part006Tests.Call with the
 * caller id that Part006Tests.LogOn returns, check what reads back, and erase the area. Three
 * tests create no area: they pass a ComputerName string as the caller and inspect the SQL text
 * from GeneralLedgerQueries, or check which DA types DAFactory returns. Two nested subclasses
 * reach into DA base classes: GeneralLedgerQueries returns the general ledger's query fragments,
 * and KmkAttributeRows writes the attribute row that Kmk registration joins against. Many
 * assertions expect a table to hold only the rows the test wrote, so they rely on each test
 * working in its own new area.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using TORMETO.Acc.BusinessEntity;
using TORMETO.Acc.DataAccess;
using TORMETO.BaseFramework;
using TORMETO.BaseFramework.BusinessComponent;
using TORMETO.BaseFramework.DB;
using TORMETO.BaseFramework.DataAccess;
using Xunit;
using RJ = TORMETO.Acc.BusinessEntity.Journal.ReceivedJournal;

namespace TORMETO.Acc.Journal.Tests
{
    /// <summary>
    /// Part 003 (accounting data access) on the PostgreSQL that scripts/start-postgres.sh starts: each test
    /// creates an accounting data area through the framework (config/Acc20/DataArea.catalog), works in it
    /// through the DA classes and erases it.
    /// </summary>
    public class Part003Tests
    {
        /// <summary>
        /// Wraps one test body in a data area of its own. It logs on, creates the area from
        /// DataArea.catalog, completes its creation, logs on to it, and runs the body with the
        /// caller id. Erasing the area and logging off sit in finally, so they also run when the
        /// body's assertions throw.
        /// </summary>
        private static void InDataArea(Action<string> body)
        {
            // Every later call in the wrapper and in the body passes this caller id.
            string callerId = Part006Tests.LogOn();
            // Builds a new name on each run, so areas from different tests or runs do not share a
            // name. It is "a" plus the first 12 hex digits of a GUID, 13 characters in all, and
            // the fixed leading letter means the name never begins with a digit.
            string name = "a" + Guid.NewGuid().ToString("N").Substring(0, 12);
            BusinessEntityResult<BECommonDataArea> created = Part006Tests.Call(callerId, () => new BCCommonDataArea().Create(new BECommonDataAreaSetup
            {
                DataArea = new BECommonDataArea { Name = name, CompanyName = "会計テスト" },
                TableCatalogFile = "DataArea.catalog",
                ComputerName = Environment.MachineName,
            }));
            // The message joins the error code, the error message and the inner result's message,
            // so a failed create reports its cause. The inner part is null-conditional because the
            // result may carry no inner result.
            Assert.True(created.Status != BusinessStatus.Error, created.ErrorCode + " " + created.ErrorMessage + " " + created.InnerResult?.ErrorMessage);
            try
            {
                // Creation is finished in a separate call after Create has returned a non-error
                // status, and only then is the session logged on to the new area.
                Part006Tests.Call(callerId, () => new BCCommonDataArea().CompleteCreation(created.Target.Name));
                // The body runs only after this log-on succeeds, so every DA call inside it works
                // against the new area.
                BICommonLogOnDataAreaResult logOn = Part006Tests.Call(callerId, () => new BCCommonSession().LogOnDataArea(created.Target.Name));
                Assert.True(logOn.Status != BusinessStatus.Error, logOn.ErrorCode + " " + logOn.ErrorMessage);
                body(callerId);
            }
            finally
            {
                // Erase uses the name from the create result rather than the local variable, and
                // LogOffSystem follows it, so the session that erased the area is the one that
                // ends.
                Part006Tests.Call(callerId, () => new BCCommonDataArea().Erase(created.Target.Name));
                Part006Tests.Call(callerId, () => new BCCommonSession().LogOffSystem());
            }
        }

        /// <summary>
        /// Builds one journal line for a slip. LineNumber is fixed at 1 for every line, State
        /// starts as Registered, and DateClass comes from BEJournalTool.GetDateClass for the given
        /// date and the Normal class. Tests that need another state overwrite it after the call.
        /// </summary>
        private static BEJournalData Line(DrCrMode drCr, int kmkId, decimal money, IntDate date)
        {
            return new BEJournalData
            {
                DrCrMode = drCr,
                LineNumber = 1,
                KmkId = kmkId,
                Money = money,
                State = JournalState.Registered,
                DateClass = BEJournalTool.GetDateClass(date, JournalClass.Normal),
            };
        }

        [Fact]
        public void RegistersAJournalSlipAndReadsItBackWithItsDetails()
        {
            InDataArea(callerId =>
            {
                // The same IntDate goes into the header and into each line's DateClass, so the
                // header and its lines agree on the date.
                IntDate date = (IntDate)20240401;
                var slip = new BEJournal();
                slip.Header = new BEJournalHeader { MgrId = 1, Date = date, Number = 1, JournalClass = JournalClass.Normal, State = JournalState.Registered };
                slip.DataList.Add(Line(DrCrMode.Dr, 10, 1000m, date));
                slip.DataList.Add(Line(DrCrMode.Cr, 20, 1000m, date));

                // InsertWrapper returns the saved slip, and its header id is then the key for the
                // read-back. The id must be positive, which shows that an id was assigned.
                BEJournal saved = Part006Tests.Call(callerId, () => new DAJournalPostgres().InsertWrapper(slip, JournalInsertType.Normal));
                Assert.True(saved.Header.Id > 0);

                // Reads by header id alone with the Equal operator. The false second argument is
                // passed as it stands.
                List<BEJournal> read = Part006Tests.Call(callerId, () => new DAJournalPostgres().SelectJournal(
                    new BEJournalHeaderCondition { IdOperator = WhereQueryOperator.Equal, Id = saved.Header.Id }, false));
                BEJournal journal = Assert.Single(read);
                Assert.Equal(date, journal.Header.Date);
                // Sorting by DrCrMode must put the line for Kmk 10 first, so the Dr line has to
                // sort before the Cr line for the expected {10, 20} to hold.
                Assert.Equal(new[] { 10, 20 }, journal.DataList.OrderBy(d => d.DrCrMode).Select(d => d.KmkId).ToArray());
                // Each line read back must carry the new header's id, which shows that the lines
                // were stored under the slip they were saved with.
                Assert.All(journal.DataList, d => Assert.Equal(saved.Header.Id, d.HeaderId));
            });
        }

        /// <summary>A journal line keeps the slip number it carries (BCJournal copies the header's), not the date.</summary>
        [Fact]
        public void JournalLinesKeepTheSlipNumber()
        {
            InDataArea(callerId =>
            {
                IntDate date = (IntDate)20240401;
                var slip = new BEJournal();
                slip.Header = new BEJournalHeader { MgrId = 1, Date = date, Number = 7, JournalClass = JournalClass.Normal, State = JournalState.Registered };
                slip.DataList.Add(Line(DrCrMode.Dr, 10, 1000m, date));
                slip.DataList.Add(Line(DrCrMode.Cr, 20, 1000m, date));
                // The test calls the DA directly rather than going through BCJournal, so it gives
                // each line the header's number 7 itself.
                slip.DataList.ForEach(d => d.Number = 7);

                BEJournal saved = Part006Tests.Call(callerId, () => new DAJournalPostgres().InsertWrapper(slip, JournalInsertType.Normal));
                List<BEJournal> read = Part006Tests.Call(callerId, () => new DAJournalPostgres().SelectJournal(
                    new BEJournalHeaderCondition { IdOperator = WhereQueryOperator.Equal, Id = saved.Header.Id }, false));
                // Both lines must read back with 7. The date has no part in the number that is
                // kept.
                Assert.Equal(new[] { 7, 7 }, Assert.Single(read).DataList.Select(d => d.Number).ToArray());
            });
        }

        /// <summary>The general ledger's journal and budget halves go into one UNION: both select the fund columns for the same kinds.</summary>
        [Fact]
        public void GeneralLedgerJournalAndBudgetHalvesAgreeOnTheFundColumns()
        {
            // Only BudgetCalc is set. The same condition is used for every kind in the loop, so
            // any difference between the halves comes from the kind alone.
            var condition = new BEGeneralLedgerCalculateCondition { BudgetCalc = YearMonthType.Year };
            // The lambda returns true only so that the call has a result. The assertions inside it
            // are the real test.
            Part006Tests.Call("ComputerName=" + Environment.MachineName, () =>
            {
                var da = new GeneralLedgerQueries();
                // Walks every value of FindKmkType, so a kind added to the enum is checked without
                // changing this test.
                foreach (FindKmkType kind in Enum.GetValues(typeof(FindKmkType)))
                {
                    // The two halves of a UNION must select the same columns, so for each kind
                    // either both contain JSHeaderId or neither does.
                    Assert.Equal(da.Journal(kind).Contains("JSHeaderId"), da.Budget(condition, kind).Contains("JSHeaderId"));
                }
                // These two checks keep the loop from passing trivially: the Normal kind lacks
                // JSHeaderId and the Shikin kind has it.
                Assert.DoesNotContain("JSHeaderId", da.Journal(FindKmkType.Normal));
                Assert.Contains("JSHeaderId", da.Journal(FindKmkType.Shikin));
                return true;
            });
        }

        /// <summary>Masters: an account (under its attribute), a sub-account of it and a department are registered and read back.</summary>
        [Fact]
        public void Masters003KmkHojoBuAreRegisteredAndReadBack()
        {
            InDataArea(callerId =>
            {
                // The account attributes ship with the product; one row of them, as the join of DAKmk reads it.
                Part006Tests.Call(callerId, () => new KmkAttributeRows().Add(1, 100100, "現金"));
                // Select(null, false) must return exactly the one row just written, with
                // LinkNumber 100100, before any Kmk refers to it.
                Assert.Equal(100100, Assert.Single(Part006Tests.Call(callerId, () => new DAKmkAttribute().Select(null, false))).LinkNumber);

                // The Kmk refers to the attribute by KmkAttributeLinkNumber 100100. SelectJoinKmk
                // by code "111" finds it only when the join reaches that attribute row.
                BEKmk kmk = Part006Tests.Call(callerId, () => new DAKmkPostgres().Insert(new BEKmk { KmkAttributeLinkNumber = 100100, Code = "111", ExtendedCode = "111", Name = "現金003", FormalName = "現金003" }));
                List<BEKmk> kmks = Part006Tests.Call(callerId, () => new DAKmkPostgres().SelectJoinKmk(new BEKmkCondition { Code = "111", CodeOperator = WhereQueryOperator.Equal }));
                Assert.Equal(kmk.Id, Assert.Single(kmks).Id);
                Assert.Equal("現金003", kmks[0].Name);

                // The Hojo is filed under the Kmk's new id. Selecting by that KmkId must return
                // exactly this one row.
                BEHojo hojo = Part006Tests.Call(callerId, () => new DAHojoPostgres().Insert(new BEHojo { KmkId = kmk.Id, Code = "1", ExtendedCode = "1", Name = "小口003", FormalName = "小口003" }, false));
                List<BEHojo> hojos = Part006Tests.Call(callerId, () => new DAHojoPostgres().Select(new BEHojoCondition { KmkId = kmk.Id }));
                Assert.Equal(hojo.Id, Assert.Single(hojos).Id);
                Assert.Equal("小口003", hojos[0].Name);

                // The Bu is read back by its new id, and its name must match the one that was
                // inserted.
                BEBu bu = Part006Tests.Call(callerId, () => new DABuPostgres().Insert(new BEBu { MgrId = 1, Code = "10", ExtendedCode = "10", Name = "営業003" }));
                List<BEBu> bus = Part006Tests.Call(callerId, () => new DABuPostgres().Select(new BEBuCondition { Id = bu.Id }));
                Assert.Equal("営業003", Assert.Single(bus).Name);
            });
        }

        /// <summary>ID generation (DAIdGenerator, called by the DA classes inside their session): ids run on per table.</summary>
        [Fact]
        public void IdGenerator003NumbersEachTableOnItsOwn()
        {
            InDataArea(callerId =>
            {
                // Insert order is deal, Bu, deal. If ids were shared across tables, the Bu would
                // take the number between the two deals.
                BEDealData first = Part006Tests.Call(callerId, () => new DADealDataPostgres().Insert(new BEDealData { Number = "1", Date = (IntDate)20240510 }));
                BEBu bu = Part006Tests.Call(callerId, () => new DABuPostgres().Insert(new BEBu { MgrId = 1, Code = "1", Name = "部門" }));
                BEDealData second = Part006Tests.Call(callerId, () => new DADealDataPostgres().Insert(new BEDealData { Number = "2", Date = (IntDate)20240510 }));
                // The second deal follows the first directly, so the Bu insert between them took
                // no number from the deal table. For example, if the first deal gets 1, the second
                // gets 2.
                Assert.Equal(first.Id + 1, second.Id);
                // In a new area both tables start from the same first value, so the Bu's id equals
                // the first deal's id.
                Assert.Equal(first.Id, bu.Id);
            });
        }

        /// <summary>
        /// Builds a deal search in which only the state filter decides. The deal-date range covers
        /// the whole year of the test deals, the import range is wide, the money range spans all
        /// decimal values, and results sort by deal date ascending.
        /// </summary>
        private static BEDealDataCondition DealCondition(BEDealDataCondition.StateTypeFlags state)
        {
            return new BEDealDataCondition
            {
                DateFrom = (IntDate)20240101, DateTo = (IntDate)20241231,
                ImportDateTimeFrom = (IntDate)20000101, ImportDateTimeTo = (IntDate)20991231,
                MoneyFrom = decimal.MinValue, MoneyTo = decimal.MaxValue,
                StateType = state,
                SortOrderType = SortOrderTypeFlags.DealDate | SortOrderTypeFlags.Asc,
            };
        }

        /// <summary>Deal data: a deal with its tax breakdown is registered, found by its transfer state, and moves state.</summary>
        [Fact]
        public void DealData003IsFoundByItsTransferState()
        {
            InDataArea(callerId =>
            {
                // The deal's money of 5500 is the breakdown's 5000 plus 500 tax.
                var deal = new BEDealData { Number = "D1", Date = (IntDate)20240510, Customer = "取引先003", Money = 5500m, State = TransferState.NotTransfer };
                deal.TaxBreakdownList.Add(new BEDealTaxBreakdown { TaxRate = 10, Money = 5000m, TaxMoney = 500m });
                // InsertWrapper stores the deal together with its tax breakdown list, which the
                // lookup below must read back.
                BEDealData saved = Part006Tests.Call(callerId, () => new DADealDataPostgres().InsertWrapper(deal));

                List<BEDealData> open = Part006Tests.Call(callerId, () => new DADealDataPostgres().FindDataListWrapper(DealCondition(BEDealDataCondition.StateTypeFlags.NotTransfer)));
                BEDealData found = Assert.Single(open);
                Assert.Equal(saved.Id, found.Id);
                // The breakdown row comes back attached to the found deal, with its tax money of
                // 500.
                Assert.Equal(500m, Assert.Single(found.TaxBreakdownList).TaxMoney);

                // UpdateState returns 1, one row changed, when it moves the saved deal to
                // Transferred.
                Assert.Equal(1, Part006Tests.Call(callerId, () => new DADealDataPostgres().UpdateState(saved, TransferState.Transferred)));
                // After the move the NotTransfer filter finds nothing, and the Finish filter finds
                // the deal, so the Finish flag is the one that covers Transferred.
                Assert.Empty(Part006Tests.Call(callerId, () => new DADealDataPostgres().FindDataList(DealCondition(BEDealDataCondition.StateTypeFlags.NotTransfer))));
                Assert.Single(Part006Tests.Call(callerId, () => new DADealDataPostgres().FindDataList(DealCondition(BEDealDataCondition.StateTypeFlags.Finish))));
            });
        }

        /// <summary>Candidates for a new deal are journalized deals with a matching text whose journal lines use no master locked for the user.</summary>
        [Fact]
        public void DealData003CandidatesSkipDealsThatUseLockedMasters()
        {
            InDataArea(callerId =>
            {
                // Each call inserts a deal with the same customer text, money 100 and an empty
                // RegistrationNumber. Only the state passed in changes, so the candidate search
                // cannot tell the deals apart by text.
                Func<TransferState, BEDealData> deal = state => Part006Tests.Call(callerId, () => new DADealDataPostgres().Insert(
                    new BEDealData { Number = "1", Date = (IntDate)20240510, Customer = "山田商店003", Money = 100m, State = state, RegistrationNumber = "" }));
                // Writes one received-journal log line for a deal. The Dr side is always Kmk 10,
                // and the Cr Kmk is the one thing that varies between deals.
                Action<BEDealData, int> journalized = (d, crKmkId) => Part006Tests.Call(callerId, () => new DADealReceivedJournalLog().Insert(
                    new BEDealReceivedJournalLog { DealDataId = d.Id, LineNumber = 1, MgrId = 1, DrKmkId = 10, CrKmkId = crKmkId, DrMoney = 100m, CrMoney = 100m, JournalDate = (IntDate)20240510 }));
                // Three deals are set up. The first is journalized with Cr Kmk 20. The second is
                // journalized with Cr Kmk 30, which the user's lock covers. The third is
                // NotTransfer and has no log.
                BEDealData free = deal(TransferState.Journal);
                journalized(free, 20);
                BEDealData locked = deal(TransferState.Journal);
                journalized(locked, 30);
                deal(TransferState.NotTransfer);

                // User 5 under manager 1 gets an Input lock on Kmk 30. BatchInsert writes the user
                // together with the lock.
                var user = new BEAccAreaUser { Id = 5, MgrId = 1 };
                user.MasterLocks.Add(new BEMasterLock { LockKmkId = 30, LockType = MasterLockType.Input });
                Part006Tests.Call(callerId, () => new DAAccAreaUser().BatchInsert(new List<BEAccAreaUser> { user }));

                // The search text is the leading part of the customer text. The area user is 5
                // under manager 1, matching the stored user, so that user's lock applies.
                // BuManageMode.NotManage and false are passed as they stand.
                List<BEDealData> candidates = Part006Tests.Call(callerId, () => new DADealDataPostgres().GetCandidate(
                    new BEDealData { Customer = "山田", RegistrationNumber = "" }, new BEAreaUser { Id = 5, MgrId = 1 }, BuManageMode.NotManage, false));
                // Only the first deal remains. The second uses the locked Kmk 30, and the third is
                // not journalized.
                Assert.Equal(free.Id, Assert.Single(candidates).Id);
            });
        }

        /// <summary>The received-journal log of a deal is written and read back by the deal's id.</summary>
        [Fact]
        public void DealReceivedJournalLog003IsWrittenAndReadByDeal()
        {
            InDataArea(callerId =>
            {
                // A second log for deal 8 is written as well, so the select by DealDataId 7 must
                // filter rather than return every row.
                Part006Tests.Call(callerId, () => new DADealReceivedJournalLog().Insert(new BEDealReceivedJournalLog { DealDataId = 7, LineNumber = 1, MgrId = 1, DrKmkId = 10, CrKmkId = 20, DrMoney = 1200m, CrMoney = 1200m, Summary = "受入003", JournalDate = (IntDate)20240510, JournalNumber = 3 }));
                Part006Tests.Call(callerId, () => new DADealReceivedJournalLog().Insert(new BEDealReceivedJournalLog { DealDataId = 8, LineNumber = 1, MgrId = 1, DrKmkId = 10, CrKmkId = 20, DrMoney = 1m, CrMoney = 1m, JournalDate = (IntDate)20240510 }));
                List<BEDealReceivedJournalLog> logs = Part006Tests.Call(callerId, () => new DADealReceivedJournalLog().Select(new BEDealReceivedJournalLogCondition { DealDataId = 7 }));
                BEDealReceivedJournalLog log = Assert.Single(logs);
                Assert.Equal("受入003", log.Summary);
                Assert.Equal(1200m, log.DrMoney);
            });
        }

        /// <summary>A deal's journal lines come in line order (either way) under a condition; Update and Delete of one log row touch that row only.</summary>
        [Fact]
        public void DealReceivedJournalLog003KeepsLineOrderAndChangesOneRow()
        {
            InDataArea(callerId =>
            {
                // Builds a log row keyed by deal id and line number, with all other fields equal.
                // The update and delete below use freshly built objects with no stored id.
                Func<int, int, BEDealReceivedJournalLog> log = (deal, line) => new BEDealReceivedJournalLog { DealDataId = deal, LineNumber = line, MgrId = 1, DrKmkId = 10, CrKmkId = 20, DrMoney = 1m, CrMoney = 1m, Summary = "元", JournalDate = (IntDate)20240510 };
                foreach (BEDealReceivedJournalLog row in new[] { log(7, 2), log(7, 1), log(8, 1) })
                    Part006Tests.Call(callerId, () => new DADealReceivedJournalLog().Insert(row));
                Func<bool, int[]> lines = asc => Part006Tests.Call(callerId, () => new DADealReceivedJournalLog().SelectDealDataDetail(
                    new BEDealReceivedJournalLogCondition { DealDataId = 7, OrderByDirection = asc })).Select(j => j.LineNumber).ToArray();
                // OrderByDirection true gives lines {1, 2} and false gives {2, 1}. The deal 8 row
                // is filtered out both times.
                Assert.Equal(new[] { 1, 2 }, lines(true));
                Assert.Equal(new[] { 2, 1 }, lines(false));

                BEDealReceivedJournalLog changed = log(7, 1);
                changed.Summary = "更新";
                int updated = 0;
                Part006Tests.Call(callerId, () => new DADealReceivedJournalLog().Update(changed, out updated));
                Assert.Equal(1, updated);
                Assert.Equal(1, Part006Tests.Call(callerId, () => new DADealReceivedJournalLog().Delete(log(7, 2))));
                // Select(null) returns every row left. The array is compared without sorting, so
                // the test depends on the order these rows come back in.
                List<BEDealReceivedJournalLog> left = Part006Tests.Call(callerId, () => new DADealReceivedJournalLog().Select(null));
                Assert.Equal(new[] { "7:1:更新", "8:1:元" }, left.Select(l => l.DealDataId + ":" + l.LineNumber + ":" + l.Summary).ToArray());
            });
        }

        /// <summary>Update and Delete of one tax breakdown row touch that row only.</summary>
        [Fact]
        public void DealTaxBreakdown003ChangesOneRow()
        {
            InDataArea(callerId =>
            {
                // Every row belongs to deal 1. TaxMoney is a tenth of Money, for example 1000
                // gives 100.
                Func<int, decimal, BEDealTaxBreakdown> row = (line, money) => new BEDealTaxBreakdown { DealDataId = 1, LineNumber = line, TaxRate = 10, Money = money, TaxMoney = money / 10 };
                Part006Tests.Call(callerId, () => new DADealTaxBreakdown().Insert(row(1, 1000m)));
                Part006Tests.Call(callerId, () => new DADealTaxBreakdown().Insert(row(2, 2000m)));
                int updated = 0;
                Part006Tests.Call(callerId, () => new DADealTaxBreakdown().Update(row(1, 3000m), out updated));
                Assert.Equal(1, updated);
                // Sorted by line number, the money reads {3000, 2000}.
                Assert.Equal(new[] { 3000m, 2000m }, Part006Tests.Call(callerId, () => new DADealTaxBreakdown().Select()).OrderBy(t => t.LineNumber).Select(t => t.Money).ToArray());
                Assert.Equal(1, Part006Tests.Call(callerId, () => new DADealTaxBreakdown().Delete(row(2, 2000m))));
                Assert.Equal(1, Assert.Single(Part006Tests.Call(callerId, () => new DADealTaxBreakdown().Select())).LineNumber);
            });
        }

        /// <summary>The previous cash-flow adjusted journal (a smaller-than HeaderId search) is the adjacent one, not the first.</summary>
        [Fact]
        public void CashFlowAdjustedJournal003PreviousIsTheAdjacentOne()
        {
            InDataArea(callerId =>
            {
                var ids = new List<int>();
                // Three slips numbered 1 to 3 are stored, and their header ids are kept in insert
                // order in ids.
                for (int number = 1; number <= 3; number++)
                {
                    var journal = new BECashFlowAdjustedJournal();
                    journal.Header = new BECashFlowAdjustedJournalHeader { MgrId = 1, Date = (IntDate)20240401, Number = number };
                    journal.DataList.Add(new BECashFlowAdjustedJournalData { MgrId = 1, Number = number, DrCrMode = DrCrMode.Dr, Date = (IntDate)20240401, LineNumber = 1, KmkId = 10, Money = 100m });
                    ids.Add(Part006Tests.Call(callerId, () => new DACashFlowAdjustedJournal().InsertWrapper(journal)).Header.Id);
                }
                // The search asks for a header id smaller than the third slip's. Both the first
                // and the second qualify.
                var previous = new BECashFlowAdjustedSlipCondition { HeaderId = ids[2] };
                previous.HeaderIdOperator = WhereQueryOperator.LessThan;
                // SelectNeighbor must return the second slip's id, the nearest smaller one, and
                // not the first slip's.
                Assert.Equal(ids[1], Part006Tests.Call(callerId, () => new DACashFlowAdjustedJournal().SelectNeighbor(previous)));
            });
        }

        /// <summary>The newest received-journal log of a key is found per account, even when another account's newest time is an older row's time.</summary>
        [Fact]
        public void ReceivedJournalLog003LatestEachKeyIsPerAccount()
        {
            InDataArea(callerId =>
            {
                // Builds a log for a bank account detail. The detail id and account id vary and
                // the second constructor argument is 1. The element and summary fields are fresh
                // empty objects.
                Func<int, int, RJ.BEReceivedJournalLog> log = (detailId, accountId) =>
                    new RJ.BEReceivedJournalLog(new RJ.MLTransactionDetailId(detailId, new MLAccountId(MLIndustryType.Bank, accountId)), 1)
                    {
                        MgrId = 1,
                        MainElements = new RJ.BEJournalElements(RJ.BEJournalElements.JournalElementType.Main),
                        MatchElements = new RJ.BEJournalElements(RJ.BEJournalElements.JournalElementType.Match),
                        FeeElements = new RJ.BEJournalFeeElements(),
                        JournalSummary = new RJ.BEJournalSummary(),
                        FeeJournalSummary = new RJ.BEJournalSummary(),
                    };
                var da = new TORMETO.Acc.DataAccess.DA.Journal.ReceivedJournal.DAReceivedJournalLog();
                // Insert stamps each call's rows with the time of the call: account 1's detail 2 is its newest.
                Part006Tests.Call(callerId, () => da.Insert(new[] { log(3, 1), log(5, 2) }));
                Part006Tests.Call(callerId, () => da.Insert(new[] { log(2, 1) }));
                // SelectLatestEachKey is called with null and false as they stand, so no filter
                // narrows the rows.
                var latest = Part006Tests.Call(callerId, () => da.SelectLatestEachKey(null, false));
                // The expected result is detail 2 for account 1, the later call, and detail 5 for
                // account 2. A match on the latest time alone would also pick detail 3, which
                // carries the same time as detail 5.
                Assert.Equal(new[] { 2, 5 }, latest.Select(l => l.Id.DetailId).OrderBy(id => id).ToArray());
            });
        }

        /// <summary>Balance calculation: a provisional slip (a state other than registered) is totalled from the journal lines, per account and side.</summary>
        [Fact]
        public void ZanCalc003TotalsProvisionalSlipsFromTheJournalLines()
        {
            InDataArea(callerId =>
            {
                IntDate date = (IntDate)20240401;
                var slip = new BEJournal();
                slip.Header = new BEJournalHeader { MgrId = 1, Date = date, Number = 1, JournalClass = JournalClass.Normal, State = JournalState.Temporary };
                slip.DataList.Add(Line(DrCrMode.Dr, 10, 1000m, date));
                slip.DataList.Add(Line(DrCrMode.Cr, 20, 1000m, date));
                // Line sets each journal line to Registered, so the lines are moved to Temporary
                // here to match the header's state.
                slip.DataList.ForEach(d => d.State = JournalState.Temporary);
                Part006Tests.Call(callerId, () => new DAJournalPostgres().InsertWrapper(slip, JournalInsertType.Normal));

                // Totals what occurred per Kmk over the month of the slip, for the Temporary
                // state, with IsInTax set.
                var condition = new BEZanCalcCondition
                {
                    CalcWay = CalcWayForZanCalc.Kmk, CalcTypes = CalcTypeForZanCalcFlags.Occur, CalcKmkWay = CalcKmkWayFlags.Kmk,
                    CalcDateFrom = (IntDate)20240401, CalcDateTo = (IntDate)20240430, State = JournalState.Temporary, IsInTax = true,
                };
                // The Kmk list gives Kmk 10 a Dr side and Kmk 20 a Cr side. The company start date
                // is set, and an empty Hojo list is passed.
                var kmks = new List<BEKmk> { new BEKmk { Id = 10, DrCrMode = DrCrMode.Dr }, new BEKmk { Id = 20, DrCrMode = DrCrMode.Cr } };
                List<BEZanCalc> zan = Part006Tests.Call(callerId, () => new DAZanCalc().ZanCalc(condition, new BEComp { StartDate = (IntDate)20240401 }, kmks, new List<BEHojoSimple>()));
                // The Dr line's 1000 must land in Kmk 10's Dr money and the Cr line's 1000 in Kmk
                // 20's Cr money.
                Assert.Equal(1000m, zan.Single(z => z.KmkId == 10).DrMoney);
                Assert.Equal(1000m, zan.Single(z => z.KmkId == 20).CrMoney);
            });
        }

        /// <summary>Maintenance: the batch erase of departments deletes the listed ones only.</summary>
        [Fact]
        public void Maintenance003ErasesTheListedDepartmentsOnly()
        {
            InDataArea(callerId =>
            {
                BEBu gone = Part006Tests.Call(callerId, () => new DABuPostgres().Insert(new BEBu { MgrId = 1, Code = "1", Name = "廃止003" }));
                BEBu kept = Part006Tests.Call(callerId, () => new DABuPostgres().Insert(new BEBu { MgrId = 1, Code = "2", Name = "存続003" }));
                // BatchDeleteBu is given only the first Bu's id and returns 1. An empty
                // BEBuCondition then reads every Bu that is left, and only the second remains.
                Assert.Equal(1, Part006Tests.Call(callerId, () => new DAMaintenancePostgres().BatchDeleteBu(new List<int> { gone.Id })));
                List<BEBu> left = Part006Tests.Call(callerId, () => new DABuPostgres().Select(new BEBuCondition()));
                Assert.Equal(kept.Id, Assert.Single(left).Id);
            });
        }

        /// <summary>A range search (Between, the two ends in the collection) on a manager id finds the counters in the range.</summary>
        [Fact]
        public void JournalNumber003IsFoundByAManagerIdRange()
        {
            InDataArea(callerId =>
            {
                // Counters are stored for managers 1 and 3 only.
                Part006Tests.Call(callerId, () => new DAJournalNumber().BatchInsert(new List<BEJournalNumber> { new BEJournalNumber { MgrId = 1 }, new BEJournalNumber { MgrId = 3 } }));
                // With Between, the collection holds the two ends of the range, 1 and 2. Manager 3
                // is outside it, so only the manager 1 counter is found.
                List<BEJournalNumber> found = Part006Tests.Call(callerId, () => new DAJournalNumber().Select(new BEJournalNumberCondition
                {
                    MgrIdOperator = WhereQueryOperator.Between, MgrIdCollection = new List<int> { 1, 2 },
                }));
                Assert.Equal(1, Assert.Single(found).MgrId);
            });
        }

        /// <summary>Area users written in one batch keep the ids they were given (the batch insert assigns no new id), with their master locks.</summary>
        [Fact]
        public void AccAreaUsers003BatchInsertKeepsTheGivenIds()
        {
            InDataArea(callerId =>
            {
                // Users are given ids 5 and 9. Only the first user carries a master lock.
                var first = new BEAccAreaUser { Id = 5, MgrId = 1 };
                first.MasterLocks.Add(new BEMasterLock { LockKmkId = 10, LockType = MasterLockType.Input });
                var second = new BEAccAreaUser { Id = 9, MgrId = 1 };
                Part006Tests.Call(callerId, () => new DAAccAreaUser().BatchInsert(new List<BEAccAreaUser> { first, second }));
                List<BEAccAreaUser> users = Part006Tests.Call(callerId, () => new DAAccAreaUser().Select(new BEAccAreaUserCondition(), false));
                // The ids read back are 5 and 9 as given, sorted before the comparison.
                Assert.Equal(new[] { 5, 9 }, users.Select(u => u.Id).OrderBy(i => i).ToArray());
                // The lock object was built without AreaUserId. After the batch insert it holds 5,
                // the owning user's id, set on the same object that was passed in.
                Assert.Equal(5, first.MasterLocks[0].AreaUserId);
            });
        }

        /// <summary>A master in use by a reserved slip is counted by kind: the manager on the header, accounts and sub-accounts on either side of a line.</summary>
        [Fact]
        public void Reserve003CountsMastersInUseByKind()
        {
            InDataArea(callerId =>
            {
                // The reserved slip has manager 3 and one line with Dr Kmk 10, Cr Kmk 20 and Dr
                // Hojo 7.
                var reserve = new BEReserve { MgrId = 3, Code = "1", Name = "家賃003" };
                reserve.DataList.Add(new BEReserveEntry { LineNumber = 1, DrKmkId = 10, CrKmkId = 20, DrHojoId = 7 });
                Part006Tests.Call(callerId, () => new DAReserve().BatchInsertWrapper(new List<BEReserve> { reserve }));

                // Counts reserved slips that use the master of the given kind and id.
                Func<EntryItemType, int, int> count = (kind, id) => Part006Tests.Call(callerId, () => new DAReserve().SelectContainMasterCount(kind, id));
                Assert.Equal(1, count(EntryItemType.Mgr, 3));
                // Kmk 20 appears only on the Cr side, so a count of 1 shows that the Cr side is
                // searched. Kmk 99 appears nowhere and gives 0.
                Assert.Equal(1, count(EntryItemType.Kmk, 20));
                Assert.Equal(0, count(EntryItemType.Kmk, 99));
                // Hojo 7 is on the Dr side of the line, and it is counted under the Cyu kind.
                Assert.Equal(1, count(EntryItemType.Cyu, 7));
            });
        }

        /// <summary>Reserved slips listed in descending order: each slip's lines still read back in line order.</summary>
        [Fact]
        public void Reserve003LinesKeepTheirOrderInADescendingList()
        {
            InDataArea(callerId =>
            {
                var reserve = new BEReserve { MgrId = 3, Code = "1", Name = "家賃003" };
                reserve.DataList.Add(new BEReserveEntry { LineNumber = 1, DrKmkId = 10, CrKmkId = 20 });
                reserve.DataList.Add(new BEReserveEntry { LineNumber = 2, DrKmkId = 30, CrKmkId = 20 });
                Part006Tests.Call(callerId, () => new DAReserve().BatchInsertWrapper(new List<BEReserve> { reserve }));

                // OrderByDirection false lists the slips in descending order. The lines of the
                // single slip must still read {10, 30}, in line order.
                List<BEReserve> read = Part006Tests.Call(callerId, () => new DAReserve().SelectWrapper(new BEReserveCondition { OrderByDirection = false }));
                Assert.Equal(new[] { 10, 30 }, Assert.Single(read).DataList.Select(d => d.DrKmkId).ToArray());
            });
        }

        /// <summary>Approval-form patterns and automatic journals listed in descending order: each one's lines still read back in line order.</summary>
        [Fact]
        public void UkagaiPatternAndAuto003LinesKeepTheirOrderInADescendingList()
        {
            InDataArea(callerId =>
            {
                var pattern = new BEUkagaiPattern { MgrId = 3, Code = "1", Name = "伺003" };
                pattern.DataList.Add(new BEUkagaiPatternEntry { LineNumber = 1, DrKmkId = 10, CrKmkId = 20 });
                pattern.DataList.Add(new BEUkagaiPatternEntry { LineNumber = 2, DrKmkId = 30, CrKmkId = 20 });
                Part006Tests.Call(callerId, () => new DAUkagaiPattern().InsertWrapper(pattern));
                List<BEUkagaiPattern> patterns = Part006Tests.Call(callerId, () => new DAUkagaiPattern().SelectWrapper(new BEUkagaiPatternCondition { OrderByDirection = false }));
                Assert.Equal(new[] { 10, 30 }, Assert.Single(patterns).DataList.Select(d => d.DrKmkId).ToArray());

                var auto = new BEAuto { MgrId = 3, Code = "1", Name = "自動003" };
                auto.DataList.Add(new BEAutoEntry { LineNumber = 1, DrKmkId = 10, CrKmkId = 20 });
                auto.DataList.Add(new BEAutoEntry { LineNumber = 2, DrKmkId = 30, CrKmkId = 20 });
                Part006Tests.Call(callerId, () => new DAAuto().InsertWrapper(auto));
                List<BEAuto> autos = Part006Tests.Call(callerId, () => new DAAuto().SelectWrapper(new BEAutoCondition { OrderByDirection = false }));
                Assert.Equal(new[] { 10, 30 }, Assert.Single(autos).DataList.Select(d => d.DrKmkId).ToArray());
            });
        }

        /// <summary>Program configuration: saving one program's row (as the launcher's AI40_Tax notice does) leaves the other programs' rows as they were.</summary>
        [Fact]
        public void ProgramConfiguration003ModifyChangesThatProgramOnly()
        {
            InDataArea(callerId =>
            {
                // Two program rows are stored directly through the DA before the change.
                Part006Tests.Call(callerId, () => new DAProgramConfiguration().BatchInsert(new List<BEProgramConfiguration>
                {
                    new BEProgramConfiguration("AI40_Tax") { ConfigurationXmlText = "<a/>" },
                    new BEProgramConfiguration("A210") { ConfigurationXmlText = "<b/>" },
                }));
                // The change goes through the client proxy from CPProgramConfigurationFactory with
                // the caller id, rather than through the DA, and must not return an error status.
                var modified = TORMETO.Acc.ClientProxy.CPProgramConfigurationFactory.Create().Modify(callerId, new BEProgramConfiguration("AI40_Tax") { ConfigurationXmlText = "<c/>" });
                Assert.True(modified.Status != BusinessStatus.Error, modified.ErrorMessage);
                List<BEProgramConfiguration> rows = Part006Tests.Call(callerId, () => new DAProgramConfiguration().Select(null));
                // With the ordinal comparer, "A210" sorts before "AI40_Tax" because '2' has a
                // lower code than 'I'. The A210 row keeps its original text, and only AI40_Tax has
                // the new "<c/>".
                Assert.Equal(new[] { "A210 <b/>", "AI40_Tax <c/>" }, rows.Select(r => r.ProgramId + " " + r.ConfigurationXmlText).OrderBy(t => t, StringComparer.Ordinal).ToArray());
            });
        }

        /// <summary>The DA factory gives the PostgreSQL forms of the DA classes on this server (and the local progress for DAProgress).</summary>
        [Fact]
        public void DAFactory003GivesThePostgresForms()
        {
            // No data area is needed because only the types that DAFactory.Instance returns are
            // checked.
            Part006Tests.Call("ComputerName=" + Environment.MachineName, () =>
            {
                Assert.IsType<DAKmkPostgres>(DAFactory.Instance.CreateDAKmk());
                Assert.IsType<DAJournalPostgres>(DAFactory.Instance.CreateDAJournal());
                // The progress DA is the local form, DALocalProgress. DAComp is the plain type and
                // has no PostgreSQL form.
                Assert.IsType<DALocalProgress>(DAFactory.Instance.CreateDAProgress());
                Assert.IsType<DAComp>(DAFactory.Instance.CreateDAComp());
                return true;
            });
        }

        /// <summary>The company settings of a data area are written and read back, with the update time the DA stamps.</summary>
        [Fact]
        public void Comp003IsWrittenAndReadBack()
        {
            InDataArea(callerId =>
            {
                // The check passes as long as the stamped time is no more than one second before
                // this moment.
                DateTime before = DateTime.Now.AddSeconds(-1);
                Part006Tests.Call(callerId, () => new DAComp().Insert(new BEComp { Id = 1, Code = "1", Name = "会社003", FormalName = "株式会社003", StartDate = (IntDate)20240401, EndDate = (IntDate)20250331 }));
                // Select(false, false) must return exactly the one company row written, with its
                // name and end date.
                BEComp comp = Assert.Single(Part006Tests.Call(callerId, () => new DAComp().Select(false, false)));
                Assert.Equal("会社003", comp.Name);
                Assert.Equal((IntDate)20250331, comp.EndDate);
                Assert.True(comp.UpdateTime >= before);
            });
        }

        /// <summary>The general ledger's Shikin kind matches an account in its cash column or its tax cash column (the two-entry tax column array).</summary>
        [Fact]
        public void GeneralLedger003ShikinKindMatchesTheTaxCashColumnToo()
        {
            // The condition has one Kmk id, 10, and IsInTax is false. The same condition is passed
            // for both kinds, so only the kind changes the text.
            var condition = new BEGeneralLedgerIdListCondition { CalcDateFrom = (IntDate)20240401, CalcDateTo = (IntDate)20240430, IsInTax = false };
            condition.KmkIdList.Add(10);
            // Only the WHERE text is built and checked. No query is run and no data area is made.
            string where = Part006Tests.Call("ComputerName=" + Environment.MachineName, () => new GeneralLedgerQueries().Where(condition, FindKmkType.Shikin));
            Assert.Contains("JS.TaxShikinKmkId IN", where);
            Assert.Contains("JS.ShikinReplaceClass", where);
            // The Normal kind's WHERE text does not contain the ShikinReplaceClass column.
            Assert.DoesNotContain("JS.ShikinReplaceClass", Part006Tests.Call("ComputerName=" + Environment.MachineName, () => new GeneralLedgerQueries().Where(condition, FindKmkType.Normal)));
        }

        /// <summary>
        /// Exposes the query text that the PostgreSQL general ledger DA builds, so the tests can
        /// check it without running it.
        /// </summary>
        private class GeneralLedgerQueries : DAGeneralLedgerPostgres
        {
            [MethodException(ExceptionVerbType.Execute)]
            public virtual string Where(BEGeneralLedgerIdListCondition condition, FindKmkType kind)
            {
                // The WHERE phrase is written into this builder through a WhereQueryBuilder, and
                // its text is returned. The true and false arguments are passed as they stand.
                var text = new System.Text.StringBuilder();
                AppendWherePhraseSelectIdList(new WhereQueryBuilder(text), condition, true, kind, false);
                return text.ToString();
            }
            [MethodException(ExceptionVerbType.Execute)]
            public string Journal(FindKmkType kind) => CreateSelectPartQueryData(kind);
            [MethodException(ExceptionVerbType.Execute)]
            public string Budget(BEGeneralLedgerCalculateCondition condition, FindKmkType kind) => CreateSelectPartQueryBudgetData(condition, kind);
        }

        /// <summary>The account attributes ship with the product (no DA writes them); a test writes one row in the DA's session.</summary>
        private class KmkAttributeRows : DAKmkAttribute
        {
            [MethodException(ExceptionVerbType.Insert)]
            [TransactionSupport(TransactionMode.Required)]
            public virtual int Add(int id, int linkNumber, string name)
            {
                // Returns the result of ExecuteCommand. Id, ProductType (0, as a short),
                // LinkNumber, Pattern (0) and Name are parameters, and every other column takes a
                // fixed literal.
                return new Database().ExecuteCommand(
                    "INSERT INTO KmkAttribute (Id, ProductType, LinkNumber, Pattern, Name, DrCrMode, DrTaxClassId, CrTaxClassId, CombineType, Deletable, PaperType, SpecialMode, InitFundMode, ExpansionParameter, OrderNumber, GroupType, Version) VALUES (@Id, @ProductType, @LinkNumber, @Pattern, @Name, 1, 0, 0, 0, 0, 0, 0, 0, 0, 1, 0, 1)",
                    new[] { DatabaseFactory.CreateParameter("@Id", DbType.Int32, id), DatabaseFactory.CreateParameter("@ProductType", DbType.Int16, (short)0),
                            DatabaseFactory.CreateParameter("@LinkNumber", DbType.Int32, linkNumber), DatabaseFactory.CreateParameter("@Pattern", DbType.Int32, 0),
                            DatabaseFactory.CreateParameter("@Name", DbType.String, name) });
            }
        }
    }
}
