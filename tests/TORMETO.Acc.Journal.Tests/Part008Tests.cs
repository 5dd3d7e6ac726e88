/*
 * Integration tests for the report programs: each test builds a fresh data area on the local
 * PostgreSQL, seeds it with SQL, starts the launcher and opens a report from its menu. InDataArea
 * owns that lifecycle and always erases the area and deletes the PDF in its finally block. Launch
 * returns the report's form directly, while LaunchView also answers the modal condition dialog
 * from a WinForms timer. The tests then either set the controller's CurrentCondition and call the
 * client proxy's CalculateOutput to check rows, or print through OutputToFile and check the file
 * with AssertPdf. Unseen walks a dialog's control tree recursively and reports layout faults as
 * strings.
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
using TORMETO.Pelrinix.BusinessEntity;
using TORMETO.Pelrinix.ClientProxy;
using TORMETO.OutputTools;
using TORMETO.Pelrinix.Common;
using TORMETO.Pelrinix.UIParts.OutputCondition;
using Xunit;

namespace TORMETO.Acc.Journal.Tests
{
    /// <summary>
    /// Part 008 (report programs) on the PostgreSQL that scripts/start-postgres.sh starts: each report is
    /// launched from the menu into a data area created through the framework (config/Acc20/DataArea.catalog
    /// holds the report tables), shown and printed to PDF through its own controller.
    /// </summary>
    public class Part008Tests
    {
        /// <summary>
        /// Opens a new connection for each call and runs the whole batch in one command, so `sql`
        /// may hold several statements separated by semicolons.
        /// </summary>
        private static void Execute(string schema, string sql)
        {
            using (var connection = new NpgsqlConnection("Host=localhost;Username=tormeto;Password=tormeto;Database=tormeto"))
            {
                connection.Open();
                // The search_path is set at the front of the same command text, so every
                // unqualified table name in `sql` resolves to the data area's schema; the setting
                // ends when the connection is disposed.
                using (var command = new NpgsqlCommand("SET search_path TO \"" + schema + "\"; " + sql, connection))
                {
                    command.ExecuteNonQuery();
                }
            }
        }

        /// <summary>
        /// Creates a data area, logs on to it, fills it (system information dated from
        /// <paramref name="from"/>, then <paramref name="sql"/>), starts the launcher, runs the test with a PDF
        /// path, erases it all.
        /// </summary>
        internal static void InDataArea(int from, string sql, Action<string, LauncherHost, string> test)
        {
            // The caller id from this logon identifies the session in every business call below
            // and is also passed to the test.
            string callerId = Part006Tests.LogOn();
            // "N" formats the Guid as 32 hex digits without hyphens, and 10 of them are kept, so a
            // name reads like "r008a3f2a9c0b1d": 15 characters, different on each run.
            string name = "r008a" + Guid.NewGuid().ToString("N").Substring(0, 10);
            BusinessEntityResult<BECommonDataArea> created = Part006Tests.Call(callerId, () => new BCCommonDataArea().Create(new BECommonDataAreaSetup
            {
                DataArea = new BECommonDataArea { Name = name, CompanyName = "帳票テスト" },
                TableCatalogFile = "DataArea.catalog",
                ComputerName = Environment.MachineName,
            }));
            // This check comes before the try, so the finally block only erases an area whose
            // creation did not report an error.
            Assert.True(created.Status != BusinessStatus.Error, created.ErrorCode + " " + created.ErrorMessage);
            // The PDF path is named after the data area, so each run writes its own temp file.
            string pdf = Path.Combine(Path.GetTempPath(), name + ".pdf");
            try
            {
                // The area's creation is completed and the session logs on to it before any data
                // is inserted, so the seeding below reaches the new schema.
                Part006Tests.Call(callerId, () => new BCCommonDataArea().CompleteCreation(name));
                Assert.True(Part006Tests.Call(callerId, () => new BCCommonSession().LogOnDataArea(name)).Status != BusinessStatus.Error);
                // The one system-information row is inserted before `sql`, so UPDATE
                // PelrinixSysInfo statements in the seed find exactly that row to change.
                Execute(name, "INSERT INTO PelrinixSysInfo VALUES ('帳票テスト', " + from + ", 0, 0, 13, 13, 13, 4, 4, 4, 13);" + sql);
                // The host is disposed at the end of this block, so the launcher shuts down before
                // the finally block erases the area.
                using (var host = new LauncherHost(new ApplicationManager()))
                {
                    string error;
                    // Startup reports its failure text through `error`, which becomes the
                    // assertion message.
                    Assert.True(host.Manager.Startup(out error), error);
                    test(callerId, host, pdf);
                }
            }
            finally
            {
                // File.Delete does not throw when the file does not exist, so cleanup also works
                // when the test never printed.
                File.Delete(pdf);
                // The area is erased before the session logs off, because erasing goes through the
                // same caller id.
                Part006Tests.Call(callerId, () => new BCCommonDataArea().Erase(name));
                Part006Tests.Call(callerId, () => new BCCommonSession().LogOffSystem());
            }
        }

        /// <summary>Launches a report from the launcher's menu and returns its main form.</summary>
        internal static T Launch<T>(LauncherHost host, string programId, string callerId) where T : Form
        {
            // The menu node is looked up by program id.
            IMenuNode node = host.ClientManager.MenuConfig.FindMenuNode(menuNode => menuNode.ProgramId == programId);
            Assert.Equal(ClientLaunchResult.Success, host.LaunchClient(new ClientLaunchInfo { MenuNode = node, CallerId = callerId }));
            // Single fails when more than one form of type T is open, so each test closes a
            // report's form before it launches the next.
            return Application.OpenForms.OfType<T>().Single();
        }

        /// <summary>
        /// Launches a report with a view form as the launcher does, then lets the form open its condition
        /// dialog (OnShown, unless the saved condition says LoadOnInit) and presses its OK button, as the user
        /// does; the report is then calculated and shown.
        /// </summary>
        internal static T LaunchView<T>(LauncherHost host, string programId, string callerId, Action<PelrinixReportConditionDialogBase> answer = null) where T : PelrinixReportViewFormBase
        {
            // Set by the timer's handler once a condition dialog has been found. The wait loop
            // below uses it to tell "not opened yet" from "already closed".
            bool pressed = false;
            // A WinForms timer ticks on the UI thread. It also ticks inside the message loop that
            // a modal dialog runs, so the handler can answer a dialog shown during LaunchClient or
            // during the wait loop.
            using (var timer = new System.Windows.Forms.Timer { Interval = 50 })
            {
                // Holds a line for each other modal form closed by the handler and for each
                // UI-thread exception. Any entry ends the wait and fails the test.
                var unexpected = new List<string>();
                timer.Tick += (sender, e) =>
                {
                    // ToList takes a snapshot first, because closing a form changes
                    // Application.OpenForms while the loop runs.
                    foreach (Form other in Application.OpenForms.Cast<Form>().Where(f => f.Visible && f.Modal && !(f is PelrinixReportConditionDialogBase)).ToList())
                    {
                        // The form's title and the text of every control inside it are recorded,
                        // so the failure message shows what a message box said.
                        unexpected.Add(other.Text + ": " + string.Join(" ", AllControls(other).Select(c => c.Text)));
                        other.Close();
                    }
                    PelrinixReportConditionDialogBase dialog = Application.OpenForms.OfType<PelrinixReportConditionDialogBase>().FirstOrDefault(f => f.Visible && f.Modal);
                    if (dialog != null)
                    {
                        // A dialog that is still open is answered and confirmed again on each
                        // tick, so if the dialog stays up after OK, the answer is applied again.
                        pressed = true;
                        answer?.Invoke(dialog);
                        // First throws when the dialog has no button with the dialog's OkText,
                        // which surfaces through the ThreadException handler below.
                        AllControls(dialog).OfType<Button>().First(b => b.Text == dialog.OkText).PerformClick();
                    }
                };
                // Application.ThreadException is raised for exceptions thrown in UI event handlers
                // while messages are pumped. Recording them here turns a crash inside the dialog
                // into a test failure with its stack trace.
                ThreadExceptionEventHandler failed = (sender, e) => unexpected.Add(e.Exception.ToString());
                Application.ThreadException += failed;
                timer.Start();
                IMenuNode node = host.ClientManager.MenuConfig.FindMenuNode(menuNode => menuNode.ProgramId == programId);
                ClientLaunchResult launched = host.LaunchClient(new ClientLaunchInfo { MenuNode = node, CallerId = callerId });
                // The launch result and anything recorded so far go into the message, so a failed
                // launch shows the message box that explains it.
                Assert.True(launched == ClientLaunchResult.Success, programId + ": " + launched + " " + string.Join(" / ", unexpected));
                T form = Application.OpenForms.OfType<T>().Single();
                DateTime deadline = DateTime.Now.AddSeconds(30);
                // The wait ends once the dialog has been pressed and none is visible, or something
                // unexpected was recorded, or 30 seconds pass. If the dialog never opens, the loop
                // runs the full 30 seconds and the pressed check below fails.
                while ((!pressed || Application.OpenForms.OfType<PelrinixReportConditionDialogBase>().Any(f => f.Visible)) && unexpected.Count == 0 && DateTime.Now < deadline)
                {
                    // DoEvents pumps the message loop so the form can show itself and the timer
                    // can tick; the 10 ms sleep keeps the loop from spinning.
                    Application.DoEvents();
                    Thread.Sleep(10);
                }
                timer.Stop();
                // ThreadException is a static event, so the handler is removed here; otherwise it
                // would stay attached and keep collecting into this call's list during later
                // tests.
                Application.ThreadException -= failed;
                // The unexpected entries are checked before `pressed`, so a message box that
                // stopped the dialog from opening is the reported reason.
                Assert.True(unexpected.Count == 0, string.Join(" / ", unexpected));
                Assert.True(pressed, programId + ": the condition dialog did not open");
                return form;
            }
        }

        /// <summary>
        /// Walks the tree depth first, yielding each child before its own descendants.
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

        /// <summary>
        /// Checks that the output call succeeded, that it found data, and that it wrote a non-empty
        /// file; FileInfo.Length throws if the file was never written.
        /// </summary>
        private static void AssertPdf(BusinessEntityResult<BEOutput> result, string pdf)
        {
            Assert.True(result.Status == BusinessStatus.Ok, result.ErrorMessage);
            Assert.True(result.Target.ExistData);
            Assert.True(new FileInfo(pdf).Length > 0);
        }

        [Fact]
        public void HP400PrintsTheRankDistributionOfTheSalesToPdf()
        {
            // The data is dated one month before today, so it falls inside a period that starts on
            // the area's first date.
            int from = (int)IntDate.Today.AddMonths(-1);
            InDataArea(from,
                "INSERT INTO PelrinixABCRank VALUES (1, 70), (6, 90), (9, 100);" +
                "INSERT INTO PelrinixUriage VALUES (1, 1, " + from + ", 'T1', 'S1', 7000, 0), (2, 1, " + from + ", 'T1', 'S2', 2000, 0), (3, 1, " + from + ", 'T2', 'S3', 1000, 0);",
                (callerId, host, pdf) =>
                {
                    // The report is opened through its condition dialog first, so a calculated
                    // view exists before the conditions are changed.
                    var form = LaunchView<TORMETO.Pelrinix.Client.Report.HP400.MainForm>(host, "HP400", callerId);
                    var controller = (PelrinixReportControllerBase<BEHP400Condition>)((PelrinixReportViewFormBase)form).ReportController;
                    Assert.NotNull(controller.ViewDocument);
                    // These conditions are set on the controller after the view is shown, and
                    // OutputToFile prints with them.
                    controller.CurrentCondition.ABCType = ABCType.ShohinBetsu;
                    controller.CurrentCondition.ABCKikanTaisyo = ABCKikan.Now;

                    AssertPdf(controller.OutputToFile(pdf), pdf);
                    form.Close();
                });
        }

        [Fact]
        public void H7500PrintsTheReceivablesOfTheTopCustomersToPdf()
        {
            InDataArea(20240401,
                "INSERT INTO PelrinixTokuisaki VALUES ('000001', '一番商店', NULL, '東京都千代田区1-1', NULL), ('000002', '二番百貨店', '本店', '大阪府大阪市2-2', NULL), ('000003', '三番商会', NULL, NULL, NULL);" +
                // 000001 = 5000 + 500 - 2000 = 3500, 000002 = 8000 + 800 = 8800, 000003 = 300; after the cut-off is left out.
                "INSERT INTO PelrinixUriage VALUES (1, 1, 20240410, '000001', 'S1', 5000, 500), (2, 1, 20240411, '000002', 'S1', 8000, 800)," +
                " (3, 1, 20240412, '000003', 'S2', 300, 0), (4, 1, 20240505, '000003', 'S2', 9999, 0);" +
                "INSERT INTO PelrinixNyukin VALUES (1, 1, 20240420, '000001', 2000), (2, 1, 20240502, '000002', 8800);",
                (callerId, host, pdf) =>
                {
                    var form = Launch<TORMETO.Pelrinix.Client.Report.H7500.MainForm>(host, "H7500", callerId);
                    var controller = (PelrinixReportControllerBase<BEH7500Condition>)form.ReportController;
                    controller.CurrentCondition.CalcDate = new IntDate(20240430);
                    controller.CurrentCondition.ZandakaJuni = 2;
                    controller.CurrentCondition.IsJyusyo = true;

                    // Calculated through the client proxy with the controller's condition, so the
                    // rows can be checked without reading them off the screen.
                    BusinessEntityResult<List<BEH7500>> rows = CPH7500Factory.Create().CalculateOutput(callerId, controller.CurrentCondition);
                    // With ZandakaJuni 2, the two largest balances come first in descending order,
                    // the remaining customer comes as a row with no code, and the last row is the
                    // total 8800 + 3500 + 300 = 12600.
                    Assert.Equal(new[] { "000002", "000001", null, null }, rows.Target.Select(r => r.TokuisakiCode));
                    Assert.Equal(new[] { 8800m, 3500m, 300m, 12600m }, rows.Target.Select(r => r.Kingaku));
                    Assert.Equal(BEH7500.DataKubunType.Sonota, rows.Target[2].DataKubun);

                    AssertPdf(controller.OutputToFile(pdf), pdf);
                    form.Close();
                });
        }

        [Fact]
        public void H7500ReadsAnEmptyRankAsTheTopCustomer()
        {
            InDataArea(20260401, Part008OutputKeysTests.Seed("h-sales.sql"), (callerId, host, pdf) =>
            {
                // the balance at 12/31 with 残高順位 left empty, run (F9): the first customer and the rest as その他
                var form = Launch<TORMETO.Pelrinix.Client.Report.H7500.MainForm>(host, "H7500", callerId);
                // The balance date is typed into the form's single date control, as the user
                // would.
                Part004bTests.AllControls(form).OfType<TORMETO.Controls.TormetoLabeledDate>().Single().Date = new DateTime(2026, 12, 31);
                var juni = Part004bTests.AllControls(form).OfType<TORMETO.Pelrinix.UIParts.PelrinixNumberBox.PelrinixLabeledNumberBox>().Single();
                // An empty rank is the case under test; after the run the box is expected to read
                // 1.
                juni.NumberText = string.Empty;
                // F9 runs the report; the helper returns the message texts it saw, and exactly one
                // is expected.
                List<string> seen = Part008OutputKeysTests.Press(form, Keys.F9, pdf);
                Assert.True(seen.Count == 1, string.Join(" / ", seen));
                // The text after the first line break of that message is handed to PdfText.Read,
                // and the assertions below check it for the top customer's name and その他.
                string text = PdfText.Read(seen[0].Substring(seen[0].IndexOf('\n') + 1));
                Assert.Contains("二番百貨店", text);
                Assert.Contains("その他", text);
                Assert.DoesNotContain("一番商店", text);
                Assert.Equal("1", juni.NumberText);
                form.Close();
            });
        }

        [Fact]
        public void H6400ShowsTheCollectionScheduleWithDailyTotalsAndPrintsItToPdf()
        {
            InDataArea(20240401,
                "INSERT INTO PelrinixTokuisaki VALUES ('000001', '一番商店', NULL, NULL, NULL), ('000002', '二番百貨店', '本店', NULL, NULL);" +
                // bills: 000001 collects 3000 of 1000 + 4000 on 5/31; 000002 nothing of 2000 on 5/31; 000001 again on 6/30.
                "INSERT INTO PelrinixSeikyu VALUES ('000001', 20240430, 1000, 4000, 20240531), ('000002', 20240430, 0, 2000, 20240531), ('000001', 20240531, 2000, 500, 20240630);" +
                "INSERT INTO PelrinixNyukin VALUES (1, 1, 20240520, '000001', 3000), (2, 1, 20240610, '000001', 2500), (3, 1, 20240415, '000001', 999);",
                (callerId, host, pdf) =>
                {
                    var form = LaunchView<TORMETO.Pelrinix.Client.Report.H6400.MainForm>(host, "H6400", callerId);
                    var controller = (PelrinixReportControllerBase<BEH6400Condition>)((PelrinixReportViewFormBase)form).ReportController;
                    controller.CurrentCondition.CalcDateFrom = new IntDate(20240501);
                    controller.CurrentCondition.CalcDateTo = new IntDate(20240630);
                    controller.CurrentCondition.IsContainUriage = true;

                    // The rows come in order: details for the 5/31 collection date, that date's
                    // total, the 6/30 details, its total, and the grand total.
                    BusinessEntityResult<List<BEH6400>> rows = CPH6400Factory.Create().CalculateOutput(callerId, controller.CurrentCondition);
                    Assert.Equal("Detail/000001 Detail/000002 YoteibiTotal/ Detail/000001 YoteibiTotal/ Total/", string.Join(" ", rows.Target.Select(r => r.DataKubun + "/" + r.TokuisakiCode)));
                    // 000001 collected 3000 of 1000 + 4000 = 5000, leaving 2000, so its rate is
                    // 3000 / 5000 = 60%. The 6/30 bill of 2000 + 500 is fully collected by the
                    // 2500 payment. The 999 payment dated 4/15 adds to no collected amount.
                    Assert.Equal(new[] { 3000m, 0m, 3000m, 2500m, 2500m, 5500m }, rows.Target.Select(r => r.KaisyuKingaku));
                    Assert.Equal(new[] { 2000m, 2000m, 4000m, 0m, 0m, 4000m }, rows.Target.Select(r => r.MikaisyuZandaka));
                    Assert.Equal(60.0m, rows.Target[0].Kaisyuritsu);

                    // Latest results only, limited to customer 000001 in the first range row,
                    // leaves one detail row: the bill whose period ends on 20240531.
                    controller.CurrentCondition.IsLatestResultOnly = true;
                    controller.CurrentCondition.Hani1 = KomokuID.Torihikisaki;
                    controller.CurrentCondition.Hani1From = "000001";
                    controller.CurrentCondition.Hani1To = "000001";
                    rows = CPH6400Factory.Create().CalculateOutput(callerId, controller.CurrentCondition);
                    Assert.Equal(new[] { 20240531 }, rows.Target.Where(r => r.DataKubun == BEH6400.DataKubunType.Detail).Select(r => (int)r.SeikyuKikanTo));

                    // DisplayView recalculates the view with the changed condition before the same
                    // condition is printed.
                    controller.DisplayView();
                    Assert.NotNull(controller.ViewDocument);
                    AssertPdf(controller.OutputToFile(pdf), pdf);
                    form.Close();
                });
        }

        [Fact]
        public void H6400ConditionDialogPicksTheCustomerRangeFromTheReferenceDialog()
        {
            InDataArea(20240401,
                "INSERT INTO PelrinixTokuisaki VALUES ('000001', '一番商店', NULL, NULL, NULL), ('000002', '二番百貨店', NULL, NULL, NULL);" +
                "INSERT INTO PelrinixSeikyu VALUES ('000001', 20240430, 1000, 4000, 20240531), ('000002', 20240430, 0, 2000, 20240531);",
                (callerId, host, pdf) =>
                {
                    var form = LaunchView<TORMETO.Pelrinix.Client.Report.H6400.MainForm>(host, "H6400", callerId);
                    var controller = (PelrinixReportControllerBase<BEH6400Condition>)((PelrinixReportViewFormBase)form).ReportController;
                    controller.CurrentCondition.CalcDateFrom = new IntDate(20240501);
                    controller.CurrentCondition.CalcDateTo = new IntDate(20240531);
                    // Receives the reference dialog's list as a comma-joined string, read inside
                    // the timer's handler.
                    string listed = null;
                    // Guards the condition dialog's handler so the dialog is answered only once.
                    int step = 0;
                    using (var refTimer = new System.Windows.Forms.Timer { Interval = 50 })
                    using (var timer = new System.Windows.Forms.Timer { Interval = 50 })
                    {
                        // the reference dialog opens modally from inside the condition dialog's button, so it has its own timer
                        refTimer.Tick += (sender, e) =>
                        {
                            // The reference dialog is modal and opens from a button inside the
                            // condition dialog. Only this second timer can reach it while that
                            // button's click is still running.
                            var refDialog = Application.OpenForms.OfType<PelrinixRefDialog>().FirstOrDefault(f => f.Visible);
                            if (refDialog != null)
                            {
                                // the reference dialog lists the customers; the second one is picked
                                var list = AllControls(refDialog).OfType<ListView>().Single();
                                listed = string.Join(",", list.Items.Cast<ListViewItem>().Select(item => item.Text));
                                // The second listed customer is selected before OK, so the range's
                                // From code must come back as 000002.
                                list.Items[1].Selected = true;
                                AllControls(refDialog).OfType<Button>().First(b => b.Text == "OK").PerformClick();
                            }
                        };
                        timer.Tick += (sender, e) =>
                        {
                            var dialog = Application.OpenForms.OfType<PelrinixReportConditionDialogBase>().FirstOrDefault(f => f.Visible);
                            if (dialog != null && step == 0)
                            {
                                step = 1;
                                // This timer is stopped inside its own tick, so it cannot fire
                                // again in the reference dialog's nested modal loop while the
                                // button click below is running.
                                timer.Stop();
                                PelrinixMultiOutputRangeRow row = AllControls(dialog).OfType<PelrinixMultiOutputRange>().Single().GetRow(0);
                                row.SelectID = KomokuID.Torihikisaki;
                                ((Button)row.FromReferButton).PerformClick();
                                // Copying From into To narrows the range to the single picked
                                // customer.
                                row.ToCodeText = row.FromCodeText;
                                AllControls(dialog).OfType<Button>().First(b => b.Text == dialog.OkText).PerformClick();
                            }
                        };
                        refTimer.Start();
                        timer.Start();
                        // ShowConditionDialog blocks until the dialog closes; both timers answer
                        // it meanwhile, and they are stopped right after it returns.
                        controller.ShowConditionDialog(form);
                        timer.Stop();
                        refTimer.Stop();
                    }

                    Assert.Equal("000001,000002", listed);
                    Assert.Equal(KomokuID.Torihikisaki, controller.CurrentCondition.Hani1);
                    // The pick reaches the controller's condition, and the calculation below then
                    // lists only that customer's detail.
                    Assert.Equal("000002", controller.CurrentCondition.Hani1From);
                    BusinessEntityResult<List<BEH6400>> rows = CPH6400Factory.Create().CalculateOutput(callerId, controller.CurrentCondition);
                    Assert.Equal(new[] { "000002" }, rows.Target.Where(r => r.DataKubun == BEH6400.DataKubunType.Detail).Select(r => r.TokuisakiCode));
                    form.Close();
                });
        }

        [Fact]
        public void H6400ShowsTheCollectionDateAsADate()
        {
            InDataArea(20240401,
                "INSERT INTO PelrinixTokuisaki VALUES ('000001', '一番商店', NULL, NULL, NULL);" +
                "INSERT INTO PelrinixSeikyu VALUES ('000001', 20240430, 1000, 4000, 20240531);",
                (callerId, host, pdf) =>
                {
                    var seen = new List<string>();
                    // The stock tests' launcher closes every other modal form and collects its
                    // text, so messages shown during the calculation land in `seen`.
                    var form = Part008StockKeysTests.Launch<PelrinixReportViewFormBase>(host, "H6400", callerId, dialog =>
                    {
                        var period = (TORMETO.Controls.TormetoRangeDate)dialog.Controls.Find("RangeDate", true).Single();
                        period.FromIntDate = new IntDate(20240501);
                        period.ToIntDate = new IntDate(20240531);
                    }, seen);
                    Assert.Empty(seen);
                    // 回収予定 on the screen reads as 請求日 does (and as the PDF prints it)
                    Assert.Equal("2024/05/31", Part008ScreenTests.Column(Part008ScreenTests.Grid(form), "CellKaisyuYoteibi")[0].Trim());
                    form.Close();
                });
        }

        [Fact]
        public void ConditionDialogsShowEachControlInsideWithItsOwnLabel()
        {
            InDataArea(20240401, string.Empty, (callerId, host, pdf) =>
            {
                // Collects every layout fault from every report, so one run reports all dialogs
                // together.
                var faults = new List<string>();
                // the data area the launcher has selected (H2200 names its company)
                typeof(ApplicationManager).GetProperty("LogOnDataArea").SetValue(host.Manager, new BECommonDataArea { CompanyName = "帳票テスト" });
                foreach (string id in new[] { "H6400", "S240001", "H2200", "H4400", "H6200", "H4G00", "S740001", "H4A00", "H6300", "SAB00", "SA500", "S6300", "SA300", "SF20001", "Z3A00", "Z4A00" })
                {
                    // the dialog as the report opens it on launching, or else on F2 (its messages of no data closed)
                    Form form = null;
                    bool opened = false;
                    // Called with the condition dialog once it is open; it marks the dialog as
                    // opened and adds what Unseen reports.
                    Action<Form> look = dialog => { opened = true; faults.AddRange(Unseen(id, dialog)); };
                    Part008H4500Tests.AnswerConditionDialog(() =>
                    {
                        Assert.Equal(ClientLaunchResult.Success, host.LaunchClient(new ClientLaunchInfo { MenuNode = host.ClientManager.MenuConfig.FindMenuNode(node => node.ProgramId == id), CallerId = callerId }));
                        // The report's form is taken as the last open form after the launch.
                        form = Application.OpenForms.Cast<Form>().Last();
                    }, look, true);
                    if (!opened)
                    {
                        // A report whose dialog did not open on launching is given F2 through its
                        // function bar, and the dialog is examined again.
                        Part008H4500Tests.AnswerConditionDialog(() => Part004bTests.AllControls(form).OfType<TORMETO.Controls.TormetoFunctionBar>().Single().ProcessFunctionKey(Keys.F2), look, true);
                    }
                    Assert.True(opened, id);
                    form.Close();
                }
                // All reports are checked before this single assertion, whose message lists every
                // fault found.
                Assert.True(faults.Count == 0, string.Join("\n", faults));
            });
        }

        /// <summary>
        /// The shown controls of <paramref name="parent"/> that lie over another of the dialog's own, that a flow panel (or, in H2200 and
        /// H4400, any parent) that does not scroll holds outside its client area, that the dialog and the parents that do not scroll leave
        /// less than half seen of (<paramref name="clip"/>, on the screen; what a scrolling panel holds can be scrolled into sight), that cut their text,
        /// or that show a designer's default name or not their item's text.
        /// </summary>
        private static IEnumerable<string> Unseen(string id, Control parent, System.Drawing.Rectangle? clip = null)
        {
            // The area is in screen coordinates, so clips from nested controls can be intersected
            // directly.
            System.Drawing.Rectangle area = clip ?? parent.RectangleToScreen(parent.ClientRectangle);
            List<Control> shown = parent.Controls.Cast<Control>().Where(c => c.Visible).ToList();
            for (int i = 0; i < shown.Count; i++)
            {
                Control c = shown[i];
                string name = id + " " + parent.Name + "/" + c.Name + " " + c.Bounds;
                // A child with AutoScroll can show any of its contents by scrolling, so the
                // recursion below does not clip what it holds.
                bool scrolls = c is ScrollableControl && ((ScrollableControl)c).AutoScroll;
                // (a heading line that its designer draws past its panel's edge, SA300's 集計条件, shows its heading)
                if (!(parent is ScrollableControl && ((ScrollableControl)parent).AutoScroll) && !parent.ClientRectangle.Contains(c.Bounds)
                    && (parent is FlowLayoutPanel && !(c is TORMETO.Controls.TormetoLabeledLine) || id == "H2200" || id == "H4400"))
                {
                    yield return name + " outside " + parent.ClientRectangle;
                }
                // The visible part is the child's screen bounds intersected with the clip
                // inherited from every ancestor.
                System.Drawing.Rectangle seen = System.Drawing.Rectangle.Intersect(area, parent.RectangleToScreen(c.Bounds));
                // Only leaf controls are measured. A 100 px wide label with 40 px inside the area
                // gives 40 * 2 = 80 < 100 and is reported as hidden.
                if (c.Controls.Count == 0 && (seen.Width * 2 < c.Width || seen.Height * 2 < c.Height))
                {
                    yield return name + " hidden, seen " + seen;
                }
                // Overlaps are checked only among a form's direct children. Each pair is compared
                // once, because only later siblings are taken, and a zero-width control is
                // skipped.
                foreach (Control other in shown.Skip(i + 1).Where(other => parent is Form && c.Width > 0 && other.Bounds.IntersectsWith(c.Bounds)))
                {
                    yield return name + " over " + other.Name + " " + other.Bounds;
                }
                // Mono draws a button's text only where a line is left between its padding and its 4 px edges (the dialog's own buttons)
                if (c is ButtonBase && (c.Width < TextRenderer.MeasureText(c.Text, c.Font).Width || c is TORMETO.Controls.TormetoButton && c.Height - c.Padding.Vertical - 8 <= c.Font.Height))
                {
                    yield return name + " cuts " + c.Text;
                }
                // an option reads its item's text, which the dialog sets by the company's setup
                var boxes = parent as TORMETO.Controls.TormetoMultiCheckBox;
                // Each check box is matched to the item at its own index in ItemList, so the two
                // lists must stay in the same order.
                if (boxes != null && boxes.CheckBoxes.Contains(c) && c.Text != boxes.ItemList[boxes.CheckBoxes.IndexOf((CheckBox)c)].Text)
                {
                    yield return name + " reads " + c.Text + ", not its item's " + boxes.ItemList[boxes.CheckBoxes.IndexOf((CheckBox)c)].Text;
                }
                // A leaf reads a designer's default when its text equals its own name, or matches
                // tormeto + letters + digits, or is exactly Date.
                if (c.Controls.Count == 0 && c.Text.Length > 0 && (c.Text == c.Name || System.Text.RegularExpressions.Regex.IsMatch(c.Text, "^(tormeto[A-Za-z]+[0-9]+|Date)$")))
                {
                    yield return name + " reads " + c.Text;
                }
                // A scrolling child is given a clip large enough to cover any position; any other
                // child's clip narrows to the part of its client area inside the current area.
                foreach (string fault in Unseen(id, c, scrolls ? new System.Drawing.Rectangle(-100000, -100000, 200000, 200000) : System.Drawing.Rectangle.Intersect(area, c.RectangleToScreen(c.ClientRectangle))))
                {
                    yield return fault;
                }
            }
        }

        [Fact]
        public void H6500ListsTheNotesByDueDateWithTheirTotalsAndPrintsThemToPdf()
        {
            InDataArea(20240401,
                "INSERT INTO PelrinixTokuisaki VALUES ('000001', '一番商店', NULL, NULL, NULL), ('000002', '二番百貨店', NULL, NULL, NULL);" +
                // notes (1) and electronic claims (2) on receivables (0) and advances (2); the transfer slip (Furikae 1) is left out.
                "INSERT INTO PelrinixTegata VALUES (1, 1, 20240410, '000002', 1, 20240710, 3000, 'A001', NULL, 0, 0), (2, 1, 20240411, '000001', 2, 20240710, 2000, 'D001', NULL, 0, 0)," +
                " (3, 1, 20240412, '000001', 1, 20240810, 1000, 'A002', NULL, 2, 0), (4, 1, 20240413, '000001', 1, 20240810, 700, 'A003', NULL, 0, 1);",
                (callerId, host, pdf) =>
                {
                    var form = LaunchView<TORMETO.Pelrinix.Client.Report.H6500.MainForm>(host, "H6500", callerId);
                    var controller = (PelrinixReportControllerBase<BEH6500Condition>)((PelrinixReportViewFormBase)form).ReportController;
                    Assert.NotNull(controller.ViewDocument);
                    controller.CurrentCondition.CalcDateFrom = new IntDate(20240401);
                    controller.CurrentCondition.CalcDateTo = new IntDate(20240430);
                    controller.CurrentCondition.Key3 = KomokuID.H6500_Kijitsu;

                    // With the due-date key, 7/10 collects 2000 + 3000 = 5000 and 8/10 collects
                    // the 1000 advance. The total is 6000 over 3 detail rows.
                    BusinessEntityResult<List<BEH6500>> rows = CPH6500Factory.Create().CalculateOutput(callerId, controller.CurrentCondition);
                    // D = detail, S = due-date total, T = period total
                    Assert.Equal("D/000001/2000 D/000002/3000 S//5000 D/000001/1000 S//1000 T//6000", string.Join(" ", rows.Target.Select(r =>
                        (r.DataKubun == BEH6500.DataKubunType.Detail ? "D" : r.DataKubun == BEH6500.DataKubunType.Key3SubTotal ? "S" : r.DataKubun == BEH6500.DataKubunType.Total ? "T" : "?")
                        + "/" + r.TokuisakiCode + "/" + r.Nyukingaku.ToString("0"))));
                    Assert.Equal(3, rows.Target.Last().Kensu);

                    // Notes only and without advances, keyed by customer: 000001's 2000 is an
                    // electronic claim and its 1000 is an advance, so only 000002's 3000 note
                    // remains.
                    controller.CurrentCondition.Syubetsu = OutputSaikenSaimuType.Tegata;
                    controller.CurrentCondition.IsOutputMaeuke = false;
                    controller.CurrentCondition.Key3 = KomokuID.H6500_Tokuisaki_Code;
                    rows = CPH6500Factory.Create().CalculateOutput(callerId, controller.CurrentCondition);
                    Assert.Equal(new[] { 3000m }, rows.Target.Where(r => r.DataKubun == BEH6500.DataKubunType.Detail).Select(r => r.Nyukingaku));

                    // The last condition, notes by customer, is the one printed to the PDF.
                    AssertPdf(controller.OutputToFile(pdf), pdf);
                    form.Close();
                });
        }

        [Fact]
        public void ConditionDialogOptionsLieInsideTheirGroups()
        {
            InDataArea(20240401, string.Empty, (callerId, host, pdf) =>
            {
                var outside = new List<string>();
                // As in the layout test above, the manager gets a logged-on data area with a
                // company name before any dialog opens.
                typeof(ApplicationManager).GetProperty("LogOnDataArea").SetValue(host.Manager, new BECommonDataArea { CompanyName = "帳票テスト" });
                foreach (string id in new[] { "H6400", "H6200" })
                {
                    // the dialog as the report opens it on launching, or else on F2; each shown item of its radio groups and multi check boxes within its box
                    Form form = null;
                    bool opened = false;
                    Action<Form> look = dialog =>
                    {
                        opened = true;
                        // Each visible radio button or check box inside a multi-option box is
                        // compared with the box's client rectangle in the box's own coordinates;
                        // each one outside is recorded with its bounds.
                        outside.AddRange(AllControls(dialog).Where(box => box is TORMETO.Controls.TormetoMultiRadioButton || box is TORMETO.Controls.TormetoMultiCheckBox)
                            .SelectMany(box => box.Controls.OfType<ButtonBase>().Where(item => item.Visible && !box.ClientRectangle.Contains(item.Bounds))
                                .Select(item => id + " " + box.Name + "/" + item.Text + " " + item.Bounds + " outside " + box.ClientRectangle)));
                    };
                    Part008H4500Tests.AnswerConditionDialog(() =>
                    {
                        Assert.Equal(ClientLaunchResult.Success, host.LaunchClient(new ClientLaunchInfo { MenuNode = host.ClientManager.MenuConfig.FindMenuNode(node => node.ProgramId == id), CallerId = callerId }));
                        form = Application.OpenForms.Cast<Form>().Last();
                    }, look, true);
                    if (!opened)
                    {
                        // As above, a report whose dialog did not open on launching is given F2
                        // through its function bar.
                        Part008H4500Tests.AnswerConditionDialog(() => AllControls(form).OfType<TORMETO.Controls.TormetoFunctionBar>().Single().ProcessFunctionKey(Keys.F2), look, true);
                    }
                    Assert.True(opened, id);
                    form.Close();
                }
                // The options of both reports are gathered before this one assertion, so its
                // message lists every option outside its box.
                Assert.True(outside.Count == 0, string.Join("\n", outside));
            });
        }
    }
}
