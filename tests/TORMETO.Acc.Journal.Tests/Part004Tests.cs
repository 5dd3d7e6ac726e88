/*
 * Drives the journal programs through the launcher and the business components. One test starts a
 * LauncherHost, opens the AB51 notice and checks that only an update notification from AB50 closes
 * it. The others run inside a throwaway accounting data area built by InDataArea004a. Those tests
 * register, lock, number and erase a slip, and check that the screens' read calls leave the call
 * context out of connection. Log-on and calls under a caller id go through Part006Tests.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using TORMETO.Acc.BusinessComponent;
using TORMETO.Acc.BusinessEntity;
using TORMETO.Acc.DataAccess;
using TORMETO.BaseFramework;
using TORMETO.BaseFramework.BusinessComponent;
using TORMETO.BaseFramework.DataAccess;
using TORMETO.BaseFramework.Menu;
using Xunit;

namespace TORMETO.Acc.Journal.Tests
{
    public class Part004Tests
    {
        /// <summary>
        /// The out string from Startup becomes the assertion message, so a failed start reports its
        /// reason; the caller owns the returned host and disposes it.
        /// </summary>
        private static LauncherHost StartHost()
        {
            var host = new LauncherHost(new ApplicationManager());
            string error;
            Assert.True(host.Manager.Startup(out error), error);
            return host;
        }

        private static T Launch<T>(LauncherHost host, string programId) where T : Form
        {
            // The caller id carries LogOnId=1 and the program id; a launch result other than
            // Success fails the test before any form is looked up.
            IMenuNode node = host.ClientManager.MenuConfig.FindMenuNode(menuNode => menuNode.ProgramId == programId);
            Assert.Equal(ClientLaunchResult.Success, host.LaunchClient(new ClientLaunchInfo { MenuNode = node, CallerId = "LogOnId=1;ProgramId=" + programId }));
            // Single() needs exactly one open form of type T, so a form of that type left open by
            // an earlier test makes this throw.
            return Application.OpenForms.OfType<T>().Single();
        }

        [Fact]
        public void AB51NoticeStaysOpenUntilBankDataReceivingReports()
        {
            using (var host = StartHost())
            {
                var notice = Launch<TORMETO.Acc.Client.Journal.AB51.MainForm>(host, "AB51");

                // A notification from A210 naming AB51 must leave the notice open; only the one
                // from AB50 closes it, and after that no active client remains.
                host.NotifyUpdate(new ClientProcessInfo { ProgramId = "A210" }, new[] { "AB51" }, null);
                Assert.False(notice.IsDisposed);

                host.NotifyUpdate(new ClientProcessInfo { ProgramId = "AB50" }, new[] { "AB51" }, null);
                Assert.True(notice.IsDisposed);
                Assert.False(host.ClientManager.ExistsActiveClients());
            }
        }
    
        /// <summary>Runs body in a new accounting data area and erases the area afterwards.</summary>
        private static void InDataArea004a(Action<string> body)
        {
            string callerId = Part006Tests.LogOn();
            // "p004a" plus the first 8 hex digits of a new Guid gives each run its own
            // 13-character area name.
            string name = "p004a" + Guid.NewGuid().ToString("N").Substring(0, 8);
            BusinessEntityResult<BECommonDataArea> created = Part006Tests.Call(callerId, () => new BCCommonDataArea().Create(new BECommonDataAreaSetup
            {
                DataArea = new BECommonDataArea { Name = name, CompanyName = "仕訳入力テスト" },
                TableCatalogFile = "DataArea.catalog",
                ComputerName = Environment.MachineName,
            }));
            // A failed Create throws here, before the try, so no erase is attempted for an area
            // that was never made.
            Assert.True(created.Status != BusinessStatus.Error, created.ErrorCode + " " + created.ErrorMessage);
            // From here on the area is erased and the session logged off even when completion,
            // log-on or the body throws.
            try
            {
                Part006Tests.Call(callerId, () => new BCCommonDataArea().CompleteCreation(created.Target.Name));
                Part006Tests.Call(callerId, () => new BCCommonSession().LogOnDataArea(created.Target.Name));
                body(callerId);
            }
            finally
            {
                Part006Tests.Call(callerId, () => new BCCommonDataArea().Erase(created.Target.Name));
                Part006Tests.Call(callerId, () => new BCCommonSession().LogOffSystem());
            }
        }

        /// <summary>
        /// A slip entered on one screen is registered as journal lines, read back line by line and locked for that screen;
        /// another screen gets it as Locked; the company's monthly number counter moves past its number; once erased it is
        /// reported deleted with the code the slip screens compare.
        /// </summary>
        [Fact]
        public void SlipIsRegisteredFoundAgainAndLockedForItsEditor()
        {
            InDataArea004a(callerId =>
            {
                // Both caller ids differ only in program id, which is what lets the same slip read
                // as Modifiable for A210 and Locked for N310.
                string a210 = callerId + ";ProgramId=A210";
                string n310 = callerId + ";ProgramId=N310";
                // Monthly numbering over a fiscal year from 20240401 to 20250331; the month range
                // below opens April, which holds the slip's date.
                var comp = new BEComp { Id = 1, Code = "1", Name = "会社004", FormalName = "株式会社004", StartDate = (IntDate)20240401, EndDate = (IntDate)20250331,
                    JournalNumberMode = JournalNumberMode.Monthly, JournalNumberAutoMode = JournalNumberAutoMode.Corporation };
                Part006Tests.Call(callerId, () => new DAComp().Insert(comp));
                Part006Tests.Call(callerId, () => new DAMonthRange().Insert(new BEMonthRange { Month = 4, FromDate = (IntDate)20240401, ToDate = (IntDate)20240430, State = true }));
                // The admin's common area user id is mapped to MgrId 1, the 管理 id the slip header
                // uses.
                int adminId = Part006Tests.Call(callerId, () => new DACommonAreaUser().Select(new BECommonAreaUserCondition { UserId = Part006Tests.AdminId }, false).Single().Id);
                Part006Tests.Call(callerId, () => new DAAccAreaUser().BatchInsert(new List<BEAccAreaUser> { new BEAccAreaUser { Id = adminId, MgrId = 1 } }));
                var slip = new BEInputSlip();
                slip.Header.MgrId = 1;
                slip.Header.Date = (IntDate)20240401;
                slip.Header.Number = 7;
                slip.Header.State = JournalState.Registered;
                slip.DataList.Add(new BEInputSlipData { LineNumber = 1, DrKmkId = 10, DrMoney = 1000m, CrKmkId = 20, CrMoney = 1000m, Summary = "事務用品" });
                // Create hands back the stored slip, and its header id is the key for every later
                // read.
                int id = Part006Tests.Call(a210, () => new BCJournal().Create(slip)).Target.Header.Id;

                // Reading with the second argument true from A210, the program that created the
                // slip, gives a Modifiable slip; the same read from N310 below gives Locked.
                BusinessEntityWithLockResult<BEInputSlip> editing = Part006Tests.Call(a210, () => new BCJournal().Get(id, true, false));
                BEInputSlipData line = Assert.Single(editing.Target.DataList);
                // Only the credit amount is compared; the line was entered with equal debit and
                // credit of 1000.
                Assert.Equal(new object[] { 10, 20, 1000m, "事務用品", 7 }, new object[] { line.DrKmkId, line.CrKmkId, line.CrMoney, line.Summary, editing.Target.Header.Number });
                Assert.Equal(SlipState.Modifiable, editing.Target.SlipState);
                Assert.Equal(SlipState.Locked, Part006Tests.Call(n310, () => new BCJournal().Get(id, true, false)).Target.SlipState);
                BEJournalNumber counter = Part006Tests.Call(a210, () => new BCJournalNumber().Find(new BEJournalNumberCondition { NumberType = MonthNumberType.Journal })).Target.Single();
                // Number 7 was registered in month 4, so the company's monthly counter gives 8
                // next.
                Assert.Equal(8, counter.GetNextNubmer(4, JournalNumberMode.Monthly));

                Part006Tests.Call(a210, () => new BCJournal().Erase(editing.Target));
                BusinessEntityWithLockResult<BEInputSlip> erased = Part006Tests.Call(n310, () => new BCJournal().Get(id, false, false));
                // After Erase, a plain read from another program fails with the error code built
                // from Modify, Exist and "BCJNL".
                Assert.Equal(ErrorCode.GetErrorCodeString(FunctionType.Modify, ErrorType.Exist, "BCJNL"), erased.ErrorCode);
            });
        }

        /// <summary>
        /// The 業務管理区分, the 予算残 and the past years' terms and balances that the screens read close their connection when
        /// the call returns, so a run of many screens does not use up the server's connections.
        /// </summary>
        [Fact]
        public void ReadsOfTheScreensLeaveNoConnectionOpen()
        {
            InDataArea004a(callerId =>
            {
                // The context is bound to this thread under the caller id so that each component
                // call below runs in it and its IsInConnection flag can be inspected.
                var context = new BPContext();
                CallContextAccessor.SetBPContext(context, callerId, false);
                try
                {
                    var slip = new BEInputSlip();
                    slip.DataList.Add(new BEInputSlipData { LineNumber = 1 });
                    var calls = new Action[]
                    {
                        () => new BCMgr().Find(new BEMgrCondition()),
                        () => new BCMgr().SyncCache(),
                        () => new BCBudgetBalance().Calculate(new BEBudgetBalanceCondition { ModifiedSlip = slip, SelectedLine = 1, Comp = new BEComp { StartDate = (IntDate)20240401, EndDate = (IntDate)20250331 } }),
                        () => new BCPastCompTerm().Find(null),
                        () => new BCPastCompTerm().Get(1, false),
                        () => new BCPastZan().GetBalanceList(new BEPastZanReportCondition { YearBefore = YearBefore.Before1Year }, false),
                        () => new BCPastZan().CalculateFromDataArea(YearBefore.Before1Year, "p004a", false),
                    };
                    foreach (Action call in calls)
                    {
                        call();
                        // Each call is checked on its own, so the first one that leaves a
                        // connection open fails the loop.
                        Assert.False(context.IsInConnection);
                    }
                }
                finally
                {
                    // Freed in finally so later tests on this thread do not inherit the context.
                    CallContextAccessor.FreeBPContext();
                }
            });
        }
}
}
