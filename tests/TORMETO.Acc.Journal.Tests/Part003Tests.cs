using System;
using System.Collections.Generic;
using System.Linq;
using TORMETO.Acc.BusinessEntity;
using TORMETO.Acc.DataAccess;
using TORMETO.BaseFramework;
using TORMETO.BaseFramework.BusinessComponent;
using Xunit;

namespace TORMETO.Acc.Journal.Tests
{
    /// <summary>
    /// Part 003 (accounting data access) on the PostgreSQL that scripts/start-postgres.sh starts: each test
    /// creates an accounting data area through the framework (config/Acc20/DataArea.catalog), works in it
    /// through the DA classes and erases it.
    /// </summary>
    public class Part003Tests
    {
        private static void InDataArea(Action<string> body)
        {
            string callerId = Part006Tests.LogOn();
            string name = "a" + Guid.NewGuid().ToString("N").Substring(0, 12);
            BusinessEntityResult<BECommonDataArea> created = Part006Tests.Call(callerId, () => new BCCommonDataArea().Create(new BECommonDataAreaSetup
            {
                DataArea = new BECommonDataArea { Name = name, CompanyName = "会計テスト" },
                TableCatalogFile = "DataArea.catalog",
                ComputerName = Environment.MachineName,
            }));
            Assert.True(created.Status != BusinessStatus.Error, created.ErrorCode + " " + created.ErrorMessage + " " + created.InnerResult?.ErrorMessage);
            try
            {
                Part006Tests.Call(callerId, () => new BCCommonDataArea().CompleteCreation(created.Target.Name));
                BICommonLogOnDataAreaResult logOn = Part006Tests.Call(callerId, () => new BCCommonSession().LogOnDataArea(created.Target.Name));
                Assert.True(logOn.Status != BusinessStatus.Error, logOn.ErrorCode + " " + logOn.ErrorMessage);
                body(callerId);
            }
            finally
            {
                Part006Tests.Call(callerId, () => new BCCommonDataArea().Erase(created.Target.Name));
                Part006Tests.Call(callerId, () => new BCCommonSession().LogOffSystem());
            }
        }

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
                IntDate date = (IntDate)20240401;
                var slip = new BEJournal();
                slip.Header = new BEJournalHeader { MgrId = 1, Date = date, Number = 1, JournalClass = JournalClass.Normal, State = JournalState.Registered };
                slip.DataList.Add(Line(DrCrMode.Dr, 10, 1000m, date));
                slip.DataList.Add(Line(DrCrMode.Cr, 20, 1000m, date));

                BEJournal saved = Part006Tests.Call(callerId, () => new DAJournalPostgres().InsertWrapper(slip, JournalInsertType.Normal));
                Assert.True(saved.Header.Id > 0);

                List<BEJournal> read = Part006Tests.Call(callerId, () => new DAJournalPostgres().SelectJournal(
                    new BEJournalHeaderCondition { IdOperator = WhereQueryOperator.Equal, Id = saved.Header.Id }, false));
                BEJournal journal = Assert.Single(read);
                Assert.Equal(date, journal.Header.Date);
                Assert.Equal(new[] { 10, 20 }, journal.DataList.OrderBy(d => d.DrCrMode).Select(d => d.KmkId).ToArray());
                Assert.All(journal.DataList, d => Assert.Equal(saved.Header.Id, d.HeaderId));
            });
        }

        /// <summary>The general ledger's journal and budget halves go into one UNION: both select the fund columns for the same kinds.</summary>
        [Fact]
        public void GeneralLedgerJournalAndBudgetHalvesAgreeOnTheFundColumns()
        {
            var condition = new BEGeneralLedgerCalculateCondition { BudgetCalc = YearMonthType.Year };
            Part006Tests.Call("ComputerName=" + Environment.MachineName, () =>
            {
                var da = new GeneralLedgerQueries();
                foreach (FindKmkType kind in Enum.GetValues(typeof(FindKmkType)))
                {
                    Assert.Equal(da.Journal(kind).Contains("JSHeaderId"), da.Budget(condition, kind).Contains("JSHeaderId"));
                }
                Assert.DoesNotContain("JSHeaderId", da.Journal(FindKmkType.GeneralLedger));
                Assert.Contains("JSHeaderId", da.Journal(FindKmkType.Shikin));
                return true;
            });
        }

        private class GeneralLedgerQueries : DAGeneralLedgerPostgres
        {
            [MethodException(ExceptionVerbType.Default)]
            public string Journal(FindKmkType kind) => CreateSelectPartQueryData(kind);
            [MethodException(ExceptionVerbType.Default)]
            public string Budget(BEGeneralLedgerCalculateCondition condition, FindKmkType kind) => CreateSelectPartQueryBudgetData(condition, kind);
        }
    }
}
