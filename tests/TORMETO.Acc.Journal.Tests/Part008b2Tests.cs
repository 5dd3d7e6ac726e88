/*
 * Runs report programs end to end against a local PostgreSQL database. InDataArea logs on, creates
 * and completes a data area with a random name, logs on to it, and seeds its tables with raw SQL
 * through Execute. It then starts a launcher and hands the test a caller id, the host and a temp
 * PDF path. The PDF, the area and the log-on are removed in finally even when the test fails. Each
 * test opens a report from the menu, computes rows through the report's client proxy with the
 * controller's condition, and prints to PDF, which AssertPdf checks.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using Npgsql;
using TORMETO.BaseFramework;
using TORMETO.BaseFramework.BusinessComponent;
using TORMETO.BaseFramework.Menu;
using TORMETO.OutputTools;
using TORMETO.Pelrinix.BusinessEntity;
using TORMETO.Pelrinix.ClientProxy;
using TORMETO.Pelrinix.Common;
using Xunit;

namespace TORMETO.Acc.Journal.Tests
{
    /// <summary>
    /// Part 008, H reports: each is launched from the launcher's menu into a data area created through the
    /// framework, its condition dialog answered, its rows checked and printed to PDF through its own controller.
    /// </summary>
    [Collection("Part008b report log-on")]
    public class Part008b2Tests
    {
        /// <summary>
        /// Opens a new connection for each call and runs all of sql as one ExecuteNonQuery batch.
        /// </summary>
        private static void Execute(string schema, string sql)
        {
            using (var connection = new NpgsqlConnection("Host=localhost;Username=tormeto;Password=tormeto;Database=tormeto"))
            {
                connection.Open();
                // The SET search_path prefix makes the unqualified table names in sql resolve
                // inside the data area's schema. The schema name is double-quoted, so PostgreSQL
                // keeps its case exactly instead of folding it.
                using (var command = new NpgsqlCommand("SET search_path TO \"" + schema + "\"; " + sql, connection))
                {
                    command.ExecuteNonQuery();
                }
            }
        }

        /// <summary>Creates a data area, fills it, starts the launcher, runs the test with a PDF path, erases it all.</summary>
        internal static void InDataArea(string sql, Action<string, LauncherHost, string> test)
        {
            // The caller id from this log-on is passed to every framework call below and handed on
            // to the test.
            string callerId = Part006Tests.LogOn();
            // Ten hex characters of a new GUID give each run its own area. The name is also the
            // schema name for Execute and the base of the PDF file name.
            string name = "r008b2" + Guid.NewGuid().ToString("N").Substring(0, 10);
            BusinessEntityResult<BECommonDataArea> created = Part006Tests.Call(callerId, () => new BCCommonDataArea().Create(new BECommonDataAreaSetup
            {
                DataArea = new BECommonDataArea { Name = name, CompanyName = "帳票テスト" },
                TableCatalogFile = "DataArea.catalog",
                ComputerName = Environment.MachineName,
            }));
            // Create runs before the try, so a failed create erases nothing. Any status other than
            // Error, including a warning, counts as success.
            Assert.True(created.Status != BusinessStatus.Error, created.ErrorCode + " " + created.ErrorMessage);
            // The path is fixed before the try so finally can delete it. File.Delete does not
            // throw when the file was never written.
            string pdf = Path.Combine(Path.GetTempPath(), name + ".pdf");
            try
            {
                // CompleteCreation's result is not checked here; the data-area log-on that follows
                // is asserted instead.
                Part006Tests.Call(callerId, () => new BCCommonDataArea().CompleteCreation(name));
                Assert.True(Part006Tests.Call(callerId, () => new BCCommonSession().LogOnDataArea(name)).Status != BusinessStatus.Error);
                // Every area first gets the same system-information row, then the test's own
                // statements in the same batch. Tests that need other settings change that row
                // with an UPDATE inside their sql.
                Execute(name, "INSERT INTO PelrinixSysInfo VALUES ('帳票テスト', 20240401, 20200101, 0, 13, 6, 13, 4, 4, 4, 13);" + sql);
                // The host is disposed when the test returns, before the cleanup in finally runs.
                using (var host = new LauncherHost(new ApplicationManager()))
                {
                    string error;
                    // Startup must succeed before any menu launch, and its error text becomes the
                    // assertion message.
                    Assert.True(host.Manager.Startup(out error), error);
                    test(callerId, host, pdf);
                }
            }
            finally
            {
                // Cleanup runs in this order: the file, then the area, then the log-off. The area
                // is erased while the caller id that created it is still logged on.
                File.Delete(pdf);
                Part006Tests.Call(callerId, () => new BCCommonDataArea().Erase(name));
                Part006Tests.Call(callerId, () => new BCCommonSession().LogOffSystem());
            }
        }

        /// <summary>
        /// Checks a controller's OutputToFile result. The status must be exactly Ok, so a warning
        /// fails. The output must report data, and the file on disk must be non-empty. Callers pass
        /// the same path they gave OutputToFile.
        /// </summary>
        internal static void AssertPdf(BusinessEntityResult<BEOutput> result, string pdf)
        {
            Assert.True(result.Status == BusinessStatus.Ok, result.ErrorMessage);
            Assert.True(result.Target.ExistData);
            Assert.True(new FileInfo(pdf).Length > 0);
        }

        [Fact]
        public void H4G00ListsTheCustomersWithoutSalesSinceTheDateAndPrintsThemToPdf()
        {
            InDataArea(
                "INSERT INTO PelrinixTokuisaki VALUES ('000001', '一番商店', NULL, NULL, NULL), ('000002', '二番百貨店', '本店', '大阪府大阪市2-2', NULL), ('000003', '三番商会', NULL, NULL, NULL);" +
                // 000001 sold on 5/10 (after the date), 000002 only before it, 000003 never.
                "INSERT INTO PelrinixUriage VALUES (1, 1, 20240510, '000001', 'S1', 5000, 0), (2, 1, 20240320, '000002', 'S1', 8000, 0);",
                (callerId, host, pdf) =>
                {
                    var form = Part008Tests.LaunchView<TORMETO.Pelrinix.Client.Report.H4G00.MainForm>(host, "H4G00", callerId);
                    // The controller is typed by the report's condition entity, which gives
                    // CurrentCondition its report-specific fields.
                    var controller = (PelrinixReportControllerBase<BEH4G00Condition>)((PelrinixReportViewFormBase)form).ReportController;
                    // The date is set after the dialog has been answered. The same condition
                    // object then drives both CalculateOutput and the PDF, so the rows and the
                    // print agree.
                    controller.CurrentCondition.CalcDate = new IntDate(20240401);

                    BusinessEntityResult<List<BEH4G00>> rows = CPH4G00Factory.Create().CalculateOutput(callerId, controller.CurrentCondition);
                    // With the date 2024-04-01, 000001's sale on 2024-05-10 takes it out of the
                    // list. 000002, last sold on 2024-03-20, and 000003, never sold, remain in
                    // code order.
                    Assert.Equal(new[] { "000002", "000003" }, rows.Target.Select(r => r.TokuisakiCode));

                    AssertPdf(controller.OutputToFile(pdf), pdf);
                    form.Close();
                });
        }

        /// <summary>
        /// Launches a report with a view form from the menu, answers its condition dialog with its OK button (whatever
        /// the report calls it), fails on any other modal form or thread exception, and returns the form.
        /// </summary>
        internal static T LaunchView<T>(LauncherHost host, string programId, string callerId) where T : PelrinixReportViewFormBase
        {
            // Set by the timer tick once the condition dialog is found; both the wait loop and the
            // final assertion read it.
            bool pressed = false;
            // Collects the text of stray modal forms and of thread exceptions. Any entry ends the
            // wait loop early and fails the test.
            var unexpected = new List<string>();
            // A Windows Forms timer ticks on the UI thread, so its handler still runs inside the
            // modal loops of LaunchClient and the dialog, where the test code itself is blocked.
            using (var timer = new System.Windows.Forms.Timer { Interval = 50 })
            {
                timer.Tick += (sender, e) =>
                {
                    // Any other visible modal form, such as a message box, is recorded with its
                    // title and the text of all its controls, then closed so the launch can go on.
                    // ToList takes a snapshot of OpenForms before Close changes it.
                    foreach (Form other in Application.OpenForms.Cast<Form>().Where(f => f.Visible && f.Modal && !(f is PelrinixReportConditionDialogBase)).ToList())
                    {
                        unexpected.Add(other.Text + ": " + string.Join(" ", AllControls(other).Select(c => c.Text)));
                        other.Close();
                    }
                    PelrinixReportConditionDialogBase dialog = Application.OpenForms.OfType<PelrinixReportConditionDialogBase>().FirstOrDefault(f => f.Visible && f.Modal);
                    if (dialog != null)
                    {
                        pressed = true;
                        // The OK button is matched by its text against the dialog's own OkText and
                        // searched through nested containers, because reports label it
                        // differently.
                        AllControls(dialog).OfType<Button>().First(b => b.Text == dialog.OkText).PerformClick();
                    }
                };
                // Exceptions raised on the UI thread during the launch are recorded here; the
                // handler is removed again before the asserts.
                ThreadExceptionEventHandler failed = (sender, e) => unexpected.Add(e.Exception.ToString());
                Application.ThreadException += failed;
                timer.Start();
                var node = host.ClientManager.MenuConfig.FindMenuNode(menuNode => menuNode.ProgramId == programId);
                ClientLaunchResult launched = host.LaunchClient(new ClientLaunchInfo { MenuNode = node, CallerId = callerId });
                // The message carries whatever unexpected has gathered so far, so a failed launch
                // shows the text of the message box that explains it.
                Assert.True(launched == ClientLaunchResult.Success, programId + ": " + launched + " " + string.Join(" / ", unexpected));
                // Single requires exactly one open form of the report's type.
                T form = Application.OpenForms.OfType<T>().Single();
                DateTime deadline = DateTime.Now.AddSeconds(30);
                // Pumps messages until OK was pressed and no condition dialog is visible, until
                // something unexpected happens, or for at most 30 seconds. A timeout before any
                // press fails the pressed assertion below.
                while ((!pressed || Application.OpenForms.OfType<PelrinixReportConditionDialogBase>().Any(f => f.Visible)) && unexpected.Count == 0 && DateTime.Now < deadline)
                {
                    Application.DoEvents();
                    Thread.Sleep(10);
                }
                // The timer and handler are detached before asserting, so a failure does not leave
                // the handler attached to later tests.
                timer.Stop();
                Application.ThreadException -= failed;
                Assert.True(unexpected.Count == 0, string.Join(" / ", unexpected));
                Assert.True(pressed, programId + ": the condition dialog did not open");
                return form;
            }
        }

        /// <summary>
        /// Walks the whole control tree depth-first, yielding each child before its descendants.
        /// The parent itself is never yielded.
        /// </summary>
        private static IEnumerable<Control> AllControls(Control parent)
        {
            foreach (Control child in parent.Controls)
            {
                yield return child;
                foreach (Control grandChild in AllControls(child))
                {
                    yield return grandChild;
                }
            }
        }

        [Fact]
        public void HP200RanksTheCustomersAgainstTheComparisonPeriodsAndPrintsThemToPdf()
        {
            int today = (int)IntDate.Today;
            // One day before today's date a year ago; the comparison-period sales below are dated
            // on it.
            int lastTerm = (int)IntDate.Today.AddYears(-1).AddDays(-1);
            // The system row is updated relative to today, so the sales dates follow the calendar
            // instead of fixed dates.
            InDataArea(
                "UPDATE PelrinixSysInfo SET YMDFrom = " + (int)IntDate.Today.AddMonths(-1) + ", DelYMD = 0;" +
                "INSERT INTO PelrinixABCRank VALUES (1, 70), (6, 90), (9, 100);" +
                "INSERT INTO PelrinixTokuisaki VALUES ('000001', '一番商店', NULL, NULL, NULL), ('000002', '二番百貨店', '本店', NULL, NULL);" +
                // this term: 000002 7000, 000001 2000, 000009 (no master) 1000; last term: 000001 first, 000002 second.
                "INSERT INTO PelrinixUriage VALUES (1, 1, " + today + ", '000002', 'S1', 7000, 0), (2, 1, " + today + ", '000001', 'S1', 2000, 0), (3, 1, " + today + ", '000009', 'S1', 1000, 0)," +
                " (4, 1, " + lastTerm + ", '000001', 'S1', 900, 0), (5, 1, " + lastTerm + ", '000002', 'S1', 100, 0);",
                (callerId, host, pdf) =>
                {
                    var form = LaunchView<TORMETO.Pelrinix.Client.Report.HP200.MainForm>(host, "HP200", callerId);
                    var controller = (PelrinixReportControllerBase<BEHP200Condition>)((PelrinixReportViewFormBase)form).ReportController;
                    controller.CurrentCondition.ABCType = ABCType.TokuiSakiBetsu;
                    controller.CurrentCondition.ABCKikanTaisyo = ABCKikan.SelfTerm;
                    controller.CurrentCondition.ABCKikanHikaku1 = ABCKikan.Std;

                    BusinessEntityResult<List<BEHP200>> rows = CPHP200Factory.Create().CalculateOutput(callerId, controller.CurrentCondition);
                    // Each row reads code/current rank/name/comparison rank/comparison place.
                    // 000009 has no customer master, so its name and comparison rank are empty and
                    // its place is 0. It is also the third row, whose JisekiKanri must be Off.
                    Assert.Equal("000002/A1/二番百貨店/C1/2 000001/B1/一番商店/B1/1 000009/C1///0", string.Join(" ", rows.Target.Select(r => r.Key3Code + "/" + r.TaisyoRank + "/" + r.Key3Mei1 + "/" + r.Hikaku1Rank + "/" + r.Hikaku1Juni)));
                    Assert.Equal(RevOnOffType.Off, rows.Target[2].JisekiKanri);

                    AssertPdf(controller.OutputToFile(pdf), pdf);
                    form.Close();
                });
        }

        [Fact]
        public void HP300ListsTheCustomersWhoseRankMovedSinceTheComparisonPeriodAndPrintsThemToPdf()
        {
            int today = (int)IntDate.Today;
            int lastTerm = (int)IntDate.Today.AddYears(-1).AddDays(-1);
            InDataArea(
                "UPDATE PelrinixSysInfo SET YMDFrom = " + (int)IntDate.Today.AddMonths(-1) + ", DelYMD = 0;" +
                "INSERT INTO PelrinixABCRank VALUES (1, 70), (6, 90), (9, 100);" +
                "INSERT INTO PelrinixTokuisaki VALUES ('000001', '一番商店', NULL, NULL, NULL), ('000002', '二番百貨店', '本店', NULL, NULL), ('000003', '三番商会', NULL, NULL, NULL);" +
                // this term: 000001 A1, 000002 B1, 000003 C1; last term: 000002 A1, 000001 B1, 000003 C1.
                "INSERT INTO PelrinixUriage VALUES (1, 1, " + today + ", '000001', 'S1', 7000, 0), (2, 1, " + today + ", '000002', 'S1', 2000, 0), (3, 1, " + today + ", '000003', 'S1', 1000, 0)," +
                " (4, 1, " + lastTerm + ", '000002', 'S1', 700, 0), (5, 1, " + lastTerm + ", '000001', 'S1', 200, 0), (6, 1, " + lastTerm + ", '000003', 'S1', 100, 0);",
                (callerId, host, pdf) =>
                {
                    var form = LaunchView<TORMETO.Pelrinix.Client.Report.HP300.MainForm>(host, "HP300", callerId);
                    var controller = (PelrinixReportControllerBase<BEHP300Condition>)((PelrinixReportViewFormBase)form).ReportController;
                    controller.CurrentCondition.ABCType = ABCType.TokuiSakiBetsu;
                    controller.CurrentCondition.ABCKikanTaisyo = ABCKikan.Total;
                    controller.CurrentCondition.ABCKikanHikaku = ABCKikan.HikakuKikan;
                    controller.CurrentCondition.ABCUpDown = UpDown.UpAndDown;
                    // With a rank range of 1 and both directions selected, a customer is listed
                    // when its rank changed by one step either way.
                    controller.CurrentCondition.RankRange = 1;

                    BusinessEntityResult<List<BEHP300CL>> rows = CPHP300Factory.Create().CalculateOutput(callerId, controller.CurrentCondition);
                    // 000003 is C1 in both periods, so it is left out. 000001 moved up from B1 to
                    // A1 (+1), and 000002 moved down from A1 to B1 (−1).
                    Assert.Equal("000001/B1>A1/1 000002/A1>B1/-1", string.Join(" ", rows.Target.Select(r => r.Key3Code + "/" + r.HikakuRank + ">" + r.TaisyoRank + "/" + r.RankRange)));
                    // 285.7 is 000002's 2000 against its comparison-period 700: 2000 / 700 × 100 =
                    // 285.71, shown to one decimal.
                    Assert.Equal(285.7m, rows.Target[1].UriageHiritsu);

                    AssertPdf(controller.OutputToFile(pdf), pdf);
                    form.Close();
                });
        }

        [Fact]
        public void H5500ShowsTheBillingHistoryWithTheUnbilledBalanceAndPrintsItToPdf()
        {
            InDataArea(
                "INSERT INTO PelrinixTokuisaki VALUES ('000001', '一番商店', NULL, NULL, NULL), ('000002', '二番百貨店', '本店', NULL, NULL);" +
                // 000001: bills on 3/31 (1000 sold) and 4/30 (500 sold, 300 received in April); after that 400 sold and 200 received. 000002 has nothing.
                "INSERT INTO PelrinixSeikyu VALUES ('000001', 20240331, 0, 1000, 20240430), ('000001', 20240430, 1000, 500, 20240531);" +
                "INSERT INTO PelrinixNyukin VALUES (1, 1, 20240415, '000001', 300), (2, 1, 20240510, '000001', 200);" +
                "INSERT INTO PelrinixUriage VALUES (1, 1, 20240505, '000001', 'S1', 400, 0);",
                (callerId, host, pdf) =>
                {
                    var form = LaunchView<TORMETO.Pelrinix.Client.Report.H5500.MainForm>(host, "H5500", callerId);
                    var controller = (PelrinixReportControllerBase<BEH5500Condition>)((PelrinixReportViewFormBase)form).ReportController;

                    BusinessEntityResult<List<BEH5500>> rows = CPH5500Factory.Create().CalculateOutput(callerId, controller.CurrentCondition);
                    // The four slip rows are followed by one period total.
                    Assert.Equal(new[] { BEH5500.DataKubunType.Denpyo, BEH5500.DataKubunType.Denpyo, BEH5500.DataKubunType.Denpyo, BEH5500.DataKubunType.Denpyo, BEH5500.DataKubunType.TotalKikan },
                        rows.Target.Select(r => r.DataKubun).ToArray());
                    Assert.Equal(new[] { BESeikyuZandaka.SJFlgType.Seikyu, BESeikyuZandaka.SJFlgType.Seikyu, BESeikyuZandaka.SJFlgType.Shiharai, BESeikyuZandaka.SJFlgType.ShiharaiBalance },
                        rows.Target.Take(4).Select(r => r.SJFlg).ToArray());
                    // Running balance: 0 carried plus 1000 billed gives 1000. Then 1000 + 500 −
                    // 300 received gives 1200. After the last bill, 1200 + 400 sold − 200 received
                    // gives 1400, which the balance and total rows repeat. Collected amounts are
                    // 0, 300 and 200, totalling 500.
                    Assert.Equal(new[] { 1000m, 1200m, 1400m, 1400m, 1400m }, rows.Target.Select(r => r.MisyuZandaka));
                    Assert.Equal(new[] { 0m, 300m, 200m, 500m, 500m }, rows.Target.Select(r => r.Kaisyugaku));

                    // Under the ShimebiTwo arrears setting no customer qualifies, so the list is
                    // empty. The setting goes back to Today before printing, so the PDF has data.
                    controller.CurrentCondition.Arrears = Arrears.ShimebiTwo;
                    Assert.Empty(CPH5500Factory.Create().CalculateOutput(callerId, controller.CurrentCondition).Target);
                    controller.CurrentCondition.Arrears = Arrears.Today;

                    AssertPdf(controller.OutputToFile(pdf), pdf);
                    form.Close();
                });
        }

        [Fact]
        public void H4G00GroupsTheProductsWithoutSalesByClassAndRefusesAKeyItCannotGroupBy()
        {
            InDataArea(
                "INSERT INTO PelrinixSyohin (SyohinCode, SyohinMei, SyohinKubun1) VALUES ('S1', '売れる品', 'K1'), ('S2', '眠る品', 'K2'), ('S3', '古い品', 'K1');" +
                "INSERT INTO PelrinixUriage VALUES (1, 1, 20240510, 'T1', 'S1', 100, 0), (2, 1, 20240301, 'T1', 'S3', 100, 0);",
                (callerId, host, pdf) =>
                {
                    // The condition is built directly, without a form, to group products by their
                    // first class.
                    var condition = new BEH4G00Condition { Key3 = KomokuID.SyohinKey, Key2 = KomokuID.Kubun1Code, CalcDate = new IntDate(20240401) };
                    BusinessEntityResult<List<BEH4G00>> rows = CPH4G00Factory.Create().CalculateOutput(callerId, condition);
                    // S1 sold after the date and drops out. S3 (K1, last sold 2024-03-01) and S2
                    // (K2, never sold) each come under a Key2 heading row for their class.
                    Assert.Equal("Key2:K1 Default:S3 Key2:K2 Default:S2", string.Join(" ", rows.Target.Select(r => (r.DataKubun == BEH4G00.DataKubunType.Key2 ? "Key2:" + r.Key2Code : "Default:" + r.SyohinCode))));

                    condition.Key2 = KomokuID.SeikyusakiCode;
                    // A group key that does not apply to products makes CalculateOutput return
                    // Error rather than rows.
                    Assert.Equal(BusinessStatus.Error, CPH4G00Factory.Create().CalculateOutput(callerId, condition).Status);
                });
        }
    }
}
