/*
 * Runs S and Z report programs from the launcher menu into freshly created data areas and prints
 * them to PDF. The collection definition disables parallel runs for every class in the shared
 * log-on collection. Here InDataArea gives the test only the caller id, so each test builds its
 * own LauncherHost and temp PDF path and deletes the file in its own finally. Reports with a
 * condition dialog are opened through Part008Tests.LaunchView; S7500 is opened through Launch. Two
 * tests call CalculateOutput with a condition built in code, and one drives the condition dialog,
 * the grid and F10 through helpers in the other Part008 test classes.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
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
    /// Part 008 (S/Z report programs) on the PostgreSQL that scripts/start-postgres.sh starts: each report is
    /// launched from the menu into a data area created through the framework (config/Acc20/DataArea.catalog
    /// holds the report tables) and printed to PDF through its own controller.
    /// The tests log the administrator on and off, so they run alone (not beside other classes' log-ons).
    /// </summary>
    [CollectionDefinition("Part008b report log-on", DisableParallelization = true)]
    public class Part008bLogOnCollection
    {
    }

    /// <summary>Part 008 (S/Z report programs): each report from the launcher menu to PDF.</summary>
    [Collection("Part008b report log-on")]
    public class Part008bTests
    {
        /// <summary>
        /// Same batch runner as in the H report tests: one new connection, search_path set to the
        /// area's quoted schema name, then the whole sql in one ExecuteNonQuery.
        /// </summary>
        private static void Execute(string schema, string sql)
        {
            using (var connection = new NpgsqlConnection("Host=localhost;Username=tormeto;Password=tormeto;Database=tormeto"))
            {
                connection.Open();
                using (var command = new NpgsqlCommand("SET search_path TO \"" + schema + "\"; " + sql, connection))
                {
                    command.ExecuteNonQuery();
                }
            }
        }

        /// <summary>Creates a data area, logs on to it, fills it, runs the test, erases it.</summary>
        private static void InDataArea(string sql, Action<string> test)
        {
            string callerId = Part006Tests.LogOn();
            // A random ten-character suffix gives each test its own schema.
            string name = "r008b" + Guid.NewGuid().ToString("N").Substring(0, 10);
            BusinessEntityResult<BECommonDataArea> created = Part006Tests.Call(callerId, () => new BCCommonDataArea().Create(new BECommonDataAreaSetup
            {
                DataArea = new BECommonDataArea { Name = name, CompanyName = "帳票テスト" },
                TableCatalogFile = "DataArea.catalog",
                ComputerName = Environment.MachineName,
            }));
            // Created before the try, so a failed create leaves nothing to erase.
            Assert.True(created.Status != BusinessStatus.Error, created.ErrorCode + " " + created.ErrorMessage);
            try
            {
                Part006Tests.Call(callerId, () => new BCCommonDataArea().CompleteCreation(name));
                Assert.True(Part006Tests.Call(callerId, () => new BCCommonSession().LogOnDataArea(name)).Status != BusinessStatus.Error);
                // The fixed system-information row always goes in first; the test's statements
                // follow in the same batch.
                Execute(name, "INSERT INTO PelrinixSysInfo VALUES ('帳票テスト', 20240401, 20200101, 0, 13, 6, 13, 4, 4, 4, 13);" + sql);
                test(callerId);
            }
            finally
            {
                // Erased while the creating caller is still logged on; the log-off comes last.
                Part006Tests.Call(callerId, () => new BCCommonDataArea().Erase(name));
                Part006Tests.Call(callerId, () => new BCCommonSession().LogOffSystem());
            }
        }

        /// <summary>Launches a report from the launcher's menu and returns its main form.</summary>
        private static TForm Launch<TForm>(LauncherHost host, string callerId, string programId) where TForm : Form
        {
            // Starts the manager, then launches the menu entry with this program id. No condition
            // dialog is answered here.
            string error;
            Assert.True(host.Manager.Startup(out error), error);
            IMenuNode node = host.ClientManager.MenuConfig.FindMenuNode(menuNode => menuNode.ProgramId == programId);
            // Any launch result other than Success fails the test.
            Assert.Equal(ClientLaunchResult.Success, host.LaunchClient(new ClientLaunchInfo { MenuNode = node, CallerId = callerId }));
            // Fails unless exactly one form of TForm is open after the launch.
            return Application.OpenForms.OfType<TForm>().Single();
        }

        [Fact]
        public void S7500PrintsThePayablesOfTheTopSuppliersToPdf()
        {
            InDataArea(
                "INSERT INTO PelrinixShiresaki VALUES ('000001', '一番商事', NULL, '東京都千代田区1-1', NULL), ('000002', '二番物産', '営業部', '大阪府大阪市2-2', NULL), ('000003', '三番工業', NULL, NULL, NULL);" +
                // 買掛金 (0): 000001 = 5000, 000002 = 8000 - 1000 = 7000, 000003 = 300; after the cut-off and 未払金 (1) are left out.
                "INSERT INTO PelrinixSaimu VALUES (1, 1, 20240410, '000001', 0, 5000), (2, 1, 20240411, '000002', 0, 8000), (3, 1, 20240420, '000002', 0, -1000)," +
                " (4, 1, 20240412, '000003', 0, 300), (5, 1, 20240505, '000003', 0, 9999), (6, 1, 20240413, '000001', 1, 777);",
                callerId =>
                {
                    // A GUID in the file name keeps the PDF unique; finally deletes it even if an
                    // assert fails.
                    string pdf = Path.Combine(Path.GetTempPath(), "s7500_" + Guid.NewGuid().ToString("N") + ".pdf");
                    try
                    {
                        using (var host = new LauncherHost(new ApplicationManager()))
                        {
                            // S7500 is launched through its menu program id S750001 and needs no
                            // dialog handling.
                            var form = Launch<TORMETO.Pelrinix.Client.Report.S7500.MainForm>(host, callerId, "S750001");
                            var controller = (PelrinixReportControllerBase<BES7500Condition>)form.ReportController;
                            controller.CurrentCondition.CalcDate = new IntDate(20240430);
                            // The two largest balances keep their own rows. Everything else, here
                            // 000003's 300, comes back in one row without a supplier code.
                            controller.CurrentCondition.ZandakaJuni = 2;
                            controller.CurrentCondition.IsJyusyo = true;

                            BusinessEntityResult<List<BES7500>> rows = CPS7500Factory.Create().CalculateOutput(callerId, controller.CurrentCondition);
                            Assert.Equal(new[] { "000002", "000001", null, null }, rows.Target.Select(r => r.TorihikisakiCode));
                            // The fourth row is the grand total: 7000 + 5000 + 300 = 12300.
                            Assert.Equal(new[] { 7000m, 5000m, 300m, 12300m }, rows.Target.Select(r => r.Kingaku));
                            Assert.Equal(BES7500.DataKubunType.TorihikisakiNashi, rows.Target[2].DataKubun);

                            BusinessEntityResult<BEOutput> result = controller.OutputToFile(pdf);

                            Assert.True(result.Status == BusinessStatus.Ok, result.ErrorMessage);
                            Assert.True(result.Target.ExistData);
                            Assert.True(new FileInfo(pdf).Length > 0);
                            // PdfText.Read gives the page text with line breaks between cells. The
                            // label's full-width spaces and the thousands separator must match the
                            // print exactly.
                            Assert.Contains("合　　計\n12,300", PdfText.Read(pdf));
                            form.Close();
                        }
                    }
                    finally
                    {
                        File.Delete(pdf);
                    }
                });
        }

        [Fact]
        public void S6400ShowsThePaymentsAndPrintsThemToPdf()
        {
            InDataArea(
                "INSERT INTO PelrinixShiresaki VALUES ('000001', '一番商事', NULL, NULL, NULL), ('000002', '二番物産', '営業部', NULL, NULL);" +
                "INSERT INTO PelrinixShiharaiSeisan VALUES ('000001', 20240430, 20240531, 1000, 5000, 4000), ('000002', 20240430, 20240531, 700, 300, 1000);",
                callerId =>
                {
                    string pdf = Path.Combine(Path.GetTempPath(), "s6400_" + Guid.NewGuid().ToString("N") + ".pdf");
                    try
                    {
                        using (var host = new LauncherHost(new ApplicationManager()))
                        {
                            string error;
                            // This test starts the manager itself before handing the host to
                            // Part008Tests.LaunchView.
                            Assert.True(host.Manager.Startup(out error), error);
                            var form = Part008Tests.LaunchView<TORMETO.Pelrinix.Client.Report.S6400.MainForm>(host, "S6400", callerId);
                            var controller = (PelrinixReportControllerBase<BES6400Condition>)((PelrinixReportViewFormBase)form).ReportController;
                            Assert.NotNull(controller.ViewDocument);
                            // The period is set after the dialog, on the same condition object
                            // that OutputToFile prints.
                            controller.CurrentCondition.CalcDateFrom = new IntDate(20240501);
                            controller.CurrentCondition.CalcDateTo = new IntDate(20240531);

                            BusinessEntityResult<BEOutput> result = controller.OutputToFile(pdf);

                            Assert.True(result.Status == BusinessStatus.Ok, result.ErrorMessage);
                            Assert.True(result.Target.ExistData);
                            Assert.True(new FileInfo(pdf).Length > 0);
                            // The first three totals sum the two suppliers' columns: 1000 + 700,
                            // 5000 + 300 and 4000 + 1000. The fourth, 2000, is 1700 + 5300 − 5000.
                            Assert.Contains("【期間合計】\n1,700\n5,300\n5,000\n2,000", PdfText.Read(pdf));
                            form.Close();
                        }
                    }
                    finally
                    {
                        File.Delete(pdf);
                    }
                });
        }

        [Fact]
        public void S6400ShowsAndPrintsThePaymentDateAsADate()
        {
            Part008Tests.InDataArea(20240401,
                "INSERT INTO PelrinixShiresaki VALUES ('000001', '一番商事', NULL, NULL, NULL);" +
                "INSERT INTO PelrinixShiharaiSeisan VALUES ('000001', 20240430, 20240531, 1000, 5000, 4000);",
                (callerId, host, pdf) =>
                {
                    // seen is passed to Part008StockKeysTests.Launch and must be empty afterwards.
                    // told collects the text of each message box the timer closes.
                    var seen = new List<string>();
                    var told = new List<string>();
                    var form = Part008StockKeysTests.Launch<PelrinixReportViewFormBase>(host, "S6400", callerId, dialog =>
                    {
                        // The period control is found by name anywhere in the dialog's tree and
                        // set to May 2024.
                        var period = (TORMETO.Controls.TormetoRangeDate)dialog.Controls.Find("RangeDate", true).Single();
                        period.FromIntDate = new IntDate(20240501);
                        period.ToIntDate = new IntDate(20240531);
                        // a 部門グループ code not on file, typed and left: it is refused with a message, not dropped unsaid
                        var group = (TORMETO.Controls.TormetoCodeSet)dialog.Controls.Find("CodeSetBumonGroup", true).Single();
                        using (var timer = new Timer { Interval = 50 })
                        {
                            // Closes every other visible modal form while the code box is being
                            // left. The message is read from the private msgbox_text field by
                            // reflection; a form without that field gives null, which
                            // Convert.ToString turns into an empty string.
                            timer.Tick += (sender, e) => Application.OpenForms.Cast<Form>().Where(f => f.Visible && f.Modal && f != dialog).ToList().ForEach(box =>
                            {
                                told.Add(Convert.ToString(box.GetType().GetField("msgbox_text", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance)?.GetValue(box)));
                                box.Close();
                            });
                            timer.Start();
                            group.CodeTextBox.Focus();
                            group.CodeTextBox.Text = "G9";
                            // ProcessDialogKey is invoked by reflection with Tab, as the key press
                            // would reach it, so focus leaves the code box with G9 in it.
                            typeof(Control).GetMethod("ProcessDialogKey", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).Invoke(group.CodeTextBox, new object[] { Keys.Tab });
                        }
                    }, seen);
                    Assert.Empty(seen);
                    Assert.Equal(new[] { "部門グループが登録されていません。" }, told);
                    // 支払予定 on the screen and in the PDF (F10) reads as 精算日 does
                    Assert.Equal("2024/05/31", Part008ScreenTests.Column(Part008ScreenTests.Grid(form), "CellShiharaiYoteibi")[0].Trim());
                    // F10 prints to the given path; the form is closed before the PDF rows are
                    // read.
                    Assert.Empty(Part008OutputKeysTests.Press(form, Keys.F10, pdf));
                    form.Close();
                    // Index 4 of the PDF's text rows must start with the same formatted date,
                    // followed by the supplier code.
                    Assert.StartsWith("2024/05/31 000001 ", PdfText.Rows(pdf)[4]);
                });
        }

        [Fact]
        public void S3B00ShowsTheArrangementsByProductAndPrintsThemToPdf()
        {
            InDataArea(
                // Two materials for product P1 (one ordered, one only allocated), one for product P2.
                "INSERT INTO PelrinixTehai VALUES (1, 101, 1, 20240405, 'P1', '製品一', '個', NULL, 20240420, 10, 0, 'M1', '資材一', '個', NULL, 20240415, 0, 0, 20, 5, 501, 15, 100, 10)," +
                " (2, 101, 2, 20240405, 'P1', '製品一', '個', NULL, 20240420, 10, 0, 'M2', '資材二', '個', NULL, 20240415, 0, 0, 4, 4, 0, 0, 0, 0)," +
                " (3, 102, 1, 20240410, 'P2', '製品二', '個', NULL, 20240425, 3, 0, 'M1', '資材一', '個', NULL, 20240418, 0, 0, 6, 0, 502, 6, 120, 0);",
                callerId =>
                {
                    string pdf = Path.Combine(Path.GetTempPath(), "s3b00_" + Guid.NewGuid().ToString("N") + ".pdf");
                    try
                    {
                        using (var host = new LauncherHost(new ApplicationManager()))
                        {
                            string error;
                            Assert.True(host.Manager.Startup(out error), error);
                            var form = Part008Tests.LaunchView<TORMETO.Pelrinix.Client.Report.S3B00.MainForm>(host, "S3B00", callerId);
                            var controller = (PelrinixReportControllerBase<BES3B00Condition>)((PelrinixReportViewFormBase)form).ReportController;
                            // April 2024 covers all three arrangement dates.
                            controller.CurrentCondition.CalcDateFrom = new IntDate(20240401);
                            controller.CurrentCondition.CalcDateTo = new IntDate(20240430);

                            BusinessEntityResult<List<BES3B00>> rows = CPS3B00Factory.Create().CalculateOutput(callerId, controller.CurrentCondition);
                            // Each product forms a group: a Key2 heading, one KeikakuData row per
                            // material (two for P1, one for P2) and a TotalKey2 subtotal. A
                            // TotalKikan row closes the period.
                            Assert.Equal(new[] { BES3B00.DataKubunType.Key2, BES3B00.DataKubunType.KeikakuData, BES3B00.DataKubunType.KeikakuData, BES3B00.DataKubunType.TotalKey2,
                                BES3B00.DataKubunType.Key2, BES3B00.DataKubunType.KeikakuData, BES3B00.DataKubunType.TotalKey2, BES3B00.DataKubunType.TotalKikan },
                                rows.Target.Select(r => r.DataKubun).ToArray());
                            // Order amount = quantity x unit price; remaining = ordered - received.
                            Assert.Equal(1500m + 720m, rows.Target.Last().HachuKingaku);
                            // Traced: P1/M1 gives 15 × 100 = 1500 and 15 − 10 = 5. P2/M1 gives 6 ×
                            // 120 = 720 and 6 − 0 = 6. M2 has no order and adds nothing.
                            Assert.Equal(5m + 6m, rows.Target.Last().HachuZansu);

                            BusinessEntityResult<BEOutput> result = controller.OutputToFile(pdf);

                            Assert.True(result.Status == BusinessStatus.Ok, result.ErrorMessage);
                            Assert.True(result.Target.ExistData);
                            Assert.True(new FileInfo(pdf).Length > 0);
                            // 30 = 20 + 4 + 6 and 9 = 5 + 4 + 0 over the three rows, and 21 = 30 −
                            // 9.
                            Assert.Contains("【期間合計】\n30\n9\n21", PdfText.Read(pdf));
                            form.Close();
                        }
                    }
                    finally
                    {
                        File.Delete(pdf);
                    }
                });
        }

        [Fact]
        public void S6400KeepsTheLatestSettlementAndDropsSuppliersWithoutPayment()
        {
            InDataArea(
                "INSERT INTO PelrinixShiresaki VALUES ('000001', '一番商事', NULL, NULL, NULL), ('000002', '二番物産', NULL, NULL, NULL);" +
                // 000001 settled twice (the later one is the latest); 000002 paid nothing.
                "INSERT INTO PelrinixShiharaiSeisan VALUES ('000001', 20240331, 20240430, 1000, 5000, 4000), ('000001', 20240430, 20240531, 2000, 3000, 1000)," +
                " ('000002', 20240430, 20240531, 700, 300, 0), ('000002', 20240630, 20240731, 1000, 0, 0);",
                callerId =>
                {
                    // Built without a form: the latest settlement per supplier only, and only
                    // suppliers with a payment, between April and June.
                    var condition = new BES6400Condition { CalcDateFrom = new IntDate(20240401), CalcDateTo = new IntDate(20240630), IsLatestResultOnly = true, ShiharaiTarget = ShiharaiTarget.ShiharaiAri };
                    BusinessEntityResult<List<BES6400>> rows = CPS6400Factory.Create().CalculateOutput(callerId, condition);

                    Assert.True(rows.Status == BusinessStatus.Ok, rows.ErrorMessage);
                    // Latest settlement of 000001 only (the July payment date of 000002 is outside the period, the May one paid nothing).
                    Assert.Equal(new[] { BES6400.DataKubunType.Data, BES6400.DataKubunType.ShiharaiTotal, BES6400.DataKubunType.Total }, rows.Target.Select(r => r.DataKubun).ToArray());
                    Assert.Equal("000001", rows.Target[0].ShiharaisakiCode);
                    // From 000001's later settlement: 2000 + 3000 − 1000 = 4000 unpaid. Its
                    // payment of 1000 is the whole total on the third row.
                    Assert.Equal(4000m, rows.Target[0].MibaraiZandaka);
                    Assert.Equal(1000m, rows.Target[2].ShiharaiKingaku);

                    // the settlements hold no account: a key on it is refused (a warning, which its print shows)
                    condition.Key1 = KomokuID.Kmkcd;
                    // The status must be exactly Warning, not Ok or Error.
                    Assert.True(CPS6400Factory.Create().CalculateOutput(callerId, condition).Status == BusinessStatus.Warning);
                });
        }
    }
}
