/*
 * Runs report scenarios end to end against a local PostgreSQL. Each test creates a fresh data area
 * through the framework's business components and seeds its tables with raw SQL. It then launches
 * a report form through the launcher host, checks the rows that the report's client proxy
 * calculates for several conditions, and prints the controller's current condition to a PDF whose
 * extracted text is checked. InDataArea owns the whole lifecycle and its cleanup, Execute sends
 * SQL into the new area's schema, and AssertPdf checks a printed result. Conditions are changed in
 * place between calls, so later calls and the final print see every earlier change.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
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
    /// Part 008 (reports S6300..SF300) on the PostgreSQL that scripts/start-postgres.sh starts: each report is
    /// launched from the menu into a data area created through the framework, shown and printed to PDF through its
    /// own controller.
    /// </summary>
    public class Part008dTests
    {
        /// <summary>
        /// Runs one or more semicolon-separated statements on a connection of its own, opened and
        /// disposed on each call. Nothing is returned, so a seeding error shows up only as an
        /// exception thrown by Npgsql.
        /// </summary>
        private static void Execute(string schema, string sql)
        {
            using (var connection = new NpgsqlConnection("Host=localhost;Username=tormeto;Password=tormeto;Database=tormeto"))
            {
                connection.Open();
                // Prefixing SET search_path makes the seed SQL's unqualified table names resolve
                // in the schema named after the data area. The name is double-quoted so that it is
                // used exactly as generated.
                using (var command = new NpgsqlCommand("SET search_path TO \"" + schema + "\"; " + sql, connection))
                {
                    command.ExecuteNonQuery();
                }
            }
        }

        /// <summary>Creates a data area, logs on to it, fills it, starts the launcher, runs the test, erases it.</summary>
        private static void InDataArea(string sql, Action<string, LauncherHost, string> test)
        {
            string callerId = Part006Tests.LogOn();
            // Guid format N gives 32 hex digits. Keeping 10 of them yields a 15-character name,
            // r008d plus ten lowercase hex digits, so runs do not reuse each other's areas.
            string name = "r008d" + Guid.NewGuid().ToString("N").Substring(0, 10);
            // Creation goes through the business component under the logged-on caller, with the
            // table catalog file and this machine's name. The schema the seed SQL targets is the
            // one named after the area.
            BusinessEntityResult<BECommonDataArea> created = Part006Tests.Call(callerId, () => new BCCommonDataArea().Create(new BECommonDataAreaSetup
            {
                DataArea = new BECommonDataArea { Name = name, CompanyName = "帳票テスト" },
                TableCatalogFile = "DataArea.catalog",
                ComputerName = Environment.MachineName,
            }));
            // Only an Error status fails creation, so a warning result still passes. This check
            // sits before the try, so the cleanup in finally is entered only once the area exists.
            Assert.True(created.Status != BusinessStatus.Error, created.ErrorCode + " " + created.ErrorMessage);
            // The PDF lives in the temp folder under the data area's name, so each run writes its
            // own file and the finally block can delete it by the same path.
            string pdf = Path.Combine(Path.GetTempPath(), name + ".pdf");
            try
            {
                // Creation is completed before logging on to the area. CompleteCreation's result
                // is not checked, while LogOnDataArea must not return Error.
                Part006Tests.Call(callerId, () => new BCCommonDataArea().CompleteCreation(name));
                Assert.True(Part006Tests.Call(callerId, () => new BCCommonSession().LogOnDataArea(name)).Status != BusinessStatus.Error);
                // The system-info row is inserted first and the test's SQL is appended after it in
                // the same batch. A test can therefore UPDATE PelrinixSysInfo and change the row
                // that was just inserted; run before the insert, such an update would hit no row.
                Execute(name, "INSERT INTO PelrinixSysInfo VALUES ('帳票テスト', 20240401, 20200101, 0, 13, 6, 13, 4, 4, 4, 13);" + sql);
                // The launcher host is built only after seeding, so the report forms it opens read
                // the seeded data. It is disposed before the finally block erases the area.
                using (var host = new LauncherHost(new ApplicationManager()))
                {
                    string error;
                    // Startup reports failure through its out parameter, which becomes the
                    // assert's message.
                    Assert.True(host.Manager.Startup(out error), error);
                    // The test receives the caller ID for direct proxy calls, the host to launch
                    // forms with, and the PDF path to print to.
                    test(callerId, host, pdf);
                }
            }
            finally
            {
                // File.Delete does not throw when the file is missing, so tests that never print,
                // such as the Z3A00 one, still clean up.
                File.Delete(pdf);
                // Erase runs before LogOffSystem, while the caller is still logged on. Neither
                // result is checked.
                Part006Tests.Call(callerId, () => new BCCommonDataArea().Erase(name));
                Part006Tests.Call(callerId, () => new BCCommonSession().LogOffSystem());
            }
        }

        /// <summary>
        /// Checks a print result. The status must be exactly Ok, which is stricter than
        /// InDataArea's not-Error checks, the output must report data, and the file must be
        /// non-empty. FileInfo.Length throws if no file was written at all.
        /// </summary>
        private static void AssertPdf(BusinessEntityResult<BEOutput> result, string pdf)
        {
            Assert.True(result.Status == BusinessStatus.Ok, result.ErrorMessage);
            Assert.True(result.Target.ExistData);
            Assert.True(new FileInfo(pdf).Length > 0);
        }

        [Fact]
        public void S6500ListsThePaidNotesByDueDateAndPrintsThemToPdf()
        {
            // Note 4 carries the transfer flag, so the April figures come to 6000 rather than
            // 6700. Note 2 is the electronic debt and note 3 is the prepayment due in August, and
            // the later conditions drop each of them.
            InDataArea(
                "INSERT INTO PelrinixShiresaki VALUES ('000001', '一番商事', NULL, NULL, NULL), ('000002', '二番物産', NULL, NULL, NULL);" +
                // notes (1) and electronic debts (2) on payables (0) and prepayments (2); the transfer slip (Furikae 1) is left out.
                "INSERT INTO PelrinixShiharaiTegata VALUES (1, 1, 20240410, '000002', 1, 20240710, 3000, 'A001', NULL, 0, 0, 'B2', '営業部')," +
                " (2, 1, 20240411, '000001', 2, 20240710, 2000, 'D001', NULL, 0, 0, 'B1', '総務部'), (3, 1, 20240412, '000001', 1, 20240810, 1000, 'A002', NULL, 2, 0, 'B1', '総務部')," +
                " (4, 1, 20240413, '000001', 1, 20240810, 700, 'A003', NULL, 0, 1, 'B1', '総務部');",
                (callerId, host, pdf) =>
                {
                    // LaunchView opens the report from menu ID S650001 and returns its main form.
                    // The controller is reached through the view base class and typed to the S6500
                    // condition.
                    var form = Part008Tests.LaunchView<TORMETO.Pelrinix.Client.Report.S6500.MainForm>(host, "S650001", callerId);
                    var controller = (PelrinixReportControllerBase<BES6500Condition>)((PelrinixReportViewFormBase)form).ReportController;
                    // A view document must already exist once the form is open, before any
                    // condition is changed.
                    Assert.NotNull(controller.ViewDocument);
                    controller.CurrentCondition.CalcDateFrom = new IntDate(20240401);
                    controller.CurrentCondition.CalcDateTo = new IntDate(20240430);
                    // Issue dates from April 1 to April 30 take in all four notes, and Key3 set to
                    // Kijitsu groups them by due date.
                    controller.CurrentCondition.Key3 = KomokuID.Kijitsu;

                    // The proxy is called directly with the very condition object the controller
                    // later prints from. Traced: due date 2024-07-10 holds note 2 (000001, 2000)
                    // and note 1 (000002, 3000), ordered by payee code rather than by slip, with
                    // subtotal 5000. Due date 2024-08-10 holds note 3 (1000), and the period total
                    // is 6000. Any unexpected row kind maps to ? and fails the match.
                    BusinessEntityResult<List<BES6500>> rows = CPS6500Factory.Create().CalculateOutput(callerId, controller.CurrentCondition);
                    // D = detail, S = due-date total, T = period total
                    Assert.Equal("D/000001/2000 D/000002/3000 S//5000 D/000001/1000 S//1000 T//6000", string.Join(" ", rows.Target.Select(r =>
                        (r.DataKubun == BES6500.DataKubunType.Detail ? "D" : r.DataKubun == BES6500.DataKubunType.SubTotal ? "S" : r.DataKubun == BES6500.DataKubunType.Total ? "T" : "?")
                        + "/" + r.ShiharaisakiCode + "/" + r.Shiharaigaku.ToString("0"))));

                    // by department: B1 (2000 and 1000 on their due dates), B2 (3000), each with its total
                    controller.CurrentCondition.Key1 = KomokuID.Bumon;
                    // Key1 set to Bumon nests the due-date groups inside departments. B1 has 2000
                    // (July) and 1000 (August) for a K total of 3000, B2 has 3000, and the period
                    // total row has an empty Key1Code. In this projection any kind other than D, S
                    // or K is shown as T.
                    Assert.Equal("B1/D/2000 B1/S/2000 B1/D/1000 B1/S/1000 B1/K/3000 B2/D/3000 B2/S/3000 B2/K/3000 /T/6000", string.Join(" ", CPS6500Factory.Create().CalculateOutput(callerId, controller.CurrentCondition).Target
                        .Select(r => r.Key1Code + "/" + (r.DataKubun == BES6500.DataKubunType.Detail ? "D" : r.DataKubun == BES6500.DataKubunType.SubTotal ? "S" : r.DataKubun == BES6500.DataKubunType.Key1SubTotal ? "K" : "T") + "/" + r.Shiharaigaku.ToString("0"))));
                    // Key1 is reset because the same condition object is reused. Otherwise the
                    // next call and the PDF would stay grouped by department.
                    controller.CurrentCondition.Key1 = KomokuID.None;

                    // notes only, no prepayments, by payee from 000002
                    controller.CurrentCondition.Syubetsu = OutputSaikenSaimuType.Tegata;
                    // Syubetsu Tegata drops the electronic debt (note 2), and IsOutputMaebarai
                    // false drops the prepayment (note 3). With note 4 already out by its transfer
                    // flag, only note 1's 3000 remains, now grouped by payee.
                    controller.CurrentCondition.IsOutputMaebarai = false;
                    controller.CurrentCondition.Key3 = KomokuID.Shiharaisaki;
                    // Only detail rows are compared, so subtotal and total rows do not enter the
                    // expected array.
                    Assert.Equal(new[] { 3000m }, CPS6500Factory.Create().CalculateOutput(callerId, controller.CurrentCondition).Target
                        .Where(r => r.DataKubun == BES6500.DataKubunType.Detail).Select(r => r.Shiharaigaku));

                    // The PDF is printed from this last condition, so its grand total line reads
                    // 3,000 with a thousands separator. The extracted text puts the label and the
                    // amount on separate lines.
                    AssertPdf(controller.OutputToFile(pdf), pdf);
                    Assert.Contains("【合　　計】\n3,000", PdfText.Read(pdf));
                    form.Close();
                });
        }

        [Fact]
        public void S7900SumsThePurchaseAndPaymentJournalsByAccountAndPrintsThemToPdf()
        {
            // Entry 4 is dated May 1 and falls outside the April range set below, so its 9999 and
            // 999 appear in no expected figure.
            InDataArea(
                // purchases (0): on account 1000 + 100 tax at 10 %, cash 540 with 40 tax included at 8 %, 300 tax-free on account.
                "INSERT INTO PelrinixShireShiwake VALUES (1, 20240410, 0, 0, 0, 10, 1000, 100, 0, 0), (2, 20240411, 0, 1, 1, 8, 540, 40, 0, 0)," +
                " (3, 20240412, 0, 0, 2, 0, 300, 0, 0, 0), (4, 20240501, 0, 0, 0, 10, 9999, 999, 0, 0);" +
                // payments: 1100 by transfer on the payables, 500 in cash as a prepayment (2).
                "INSERT INTO PelrinixShiharaiShiwake VALUES (1, 20240420, 0, 3, 1100), (2, 20240421, 2, 1, 500);",
                (callerId, host, pdf) =>
                {
                    // This form is launched from the menu node found by program ID rather than
                    // through LaunchView.
                    IMenuNode node = host.ClientManager.MenuConfig.FindMenuNode(menuNode => menuNode.ProgramId == "S7900");
                    Assert.Equal(ClientLaunchResult.Success, host.LaunchClient(new ClientLaunchInfo { MenuNode = node, CallerId = callerId }));
                    // The form is taken from Application.OpenForms, where Single fails if none or
                    // more than one S7900 form is open. This is why every test closes its forms.
                    var form = System.Windows.Forms.Application.OpenForms.OfType<TORMETO.Pelrinix.Client.Report.S7900.MainForm>().Single();
                    var controller = (PelrinixReportControllerBase<BES7900Condition>)form.ReportController;
                    // a new condition shows the first 分類項目 its list offers (全社合計), not an empty choice
                    Func<System.Windows.Forms.Control, IEnumerable<System.Windows.Forms.Control>> all = null;
                    // all is declared as null first so that the lambda can call itself. It lists
                    // every descendant control, each one before its children, by recursing through
                    // Controls.
                    all = parent => parent.Controls.Cast<System.Windows.Forms.Control>().SelectMany(child => new[] { child }.Concat(all(child)));
                    // Single also requires the whole control tree to hold exactly one labeled
                    // combo box, whose selected item must already be filled on a new condition.
                    Assert.Equal("全社合計", all(form).OfType<TORMETO.Controls.TormetoLabeledComboBox>().Single().SelectedItem);
                    controller.CurrentCondition.CalcDateFrom = new IntDate(20240401);
                    controller.CurrentCondition.CalcDateTo = new IntDate(20240430);

                    List<BES7900CL> rows = CPS7900Factory.Create().CalculateOutput(callerId, controller.CurrentCondition).Target;
                    Assert.Equal(new[] { BES7900CL.DataKubunType.ShireKashikataMei, BES7900CL.DataKubunType.ShireKarikataMei, BES7900CL.DataKubunType.ShireKarikataMei,
                        BES7900CL.DataKubunType.ShireKarikataMeisai, BES7900CL.DataKubunType.ShiharaiMei, BES7900CL.DataKubunType.ShiharaiMei }, rows.Select(r => r.DataKubun).ToArray());
                    // Credit side: 1000 on account plus 100 tax plus the 300 tax-free purchase
                    // gives 1400 on account, cash gives 540, and the total is 1400 + 540 = 1940.
                    Assert.Equal(new[] { 1400m, 540m, 1940m }, new[] { rows[0].Kaikakekin, rows[0].Genkin, rows[0].Gokei });
                    Assert.Equal(TaxKind.Keigen, rows[2].ZeiSyubetsu);
                    // without tax: 1000 + (540 - 40) + 300; tax: 100 + 40
                    Assert.Equal(new[] { 1800m, 140m }, new[] { rows[3].ZeinukiGokei, rows[3].SyohizeiGokei });
                    // The 1100 transfer lands in ShiharaiFurikomi on the first payment row, and
                    // the 500 cash prepayment lands in ShiharaiGenkin on the second, whose account
                    // is Maebarai.
                    Assert.Equal(new[] { 1100m, 500m }, new[] { rows[4].ShiharaiFurikomi, rows[5].ShiharaiGenkin });
                    Assert.Equal(NSKamokuType.Maebarai, rows[5].Kamoku);

                    // The PDF uses the unchanged April condition, so the tax-exclusive total 1,800
                    // follows its label on the next extracted line.
                    AssertPdf(controller.OutputToFile(pdf), pdf);
                    Assert.Contains("税抜合計\n1,800", PdfText.Read(pdf));
                    form.Close();
                });
        }

        [Fact]
        public void SA500RanksTheStockByAmountAndPrintsItToPdf()
        {
            InDataArea(
                "INSERT INTO PelrinixEms VALUES (1, '01', '本社倉庫'), (1, '02', '第二倉庫');" +
                "INSERT INTO PelrinixZaiko (SokoCode, SyohinCode, LotNo, SyohinMei, Tani, Suryo, SuryoKeta, HyokaTanka, TankaKeta) VALUES" +
                " ('01', 'A1', '', '商品A1', '個', 10, 0, 100, 0), ('01', 'B1', '', '商品B1', '個', 1, 0, 5000, 0), ('01', 'C1', '', '商品C1', '個', 2, 0, 1000, 0)," +
                " ('02', 'A1', '', '商品A1', '個', 30, 0, 100, 0);",
                (callerId, host, pdf) =>
                {
                    // The SA500 form is opened through LaunchView and its controller is reached
                    // through the view base class, as in S6500.
                    var form = Part008Tests.LaunchView<TORMETO.Pelrinix.Client.Report.SA500.MainForm>(host, "SA500", callerId);
                    var controller = (PelrinixReportControllerBase<BESA500Condition>)((PelrinixReportViewFormBase)form).ReportController;
                    // JuniMax 2 keeps two ranked products, and everything beyond them is folded
                    // into one out-of-ranking row.
                    controller.CurrentCondition.JuniMax = 2;

                    // all warehouses: B1 5000, A1 4000 (10 + 30 x 100); C1 2000 is out of the ranking; total 11000
                    List<BESA500> rows = CPSA500Factory.Create().CalculateOutput(callerId, controller.CurrentCondition).Target;
                    // Across warehouses A1 is 10 x 100 + 30 x 100 = 4000, B1 is 5000 and C1 is
                    // 2000, for a total of 11000. The cumulative ratios are 5000 / 11000 = 45.5
                    // and 9000 / 11000 = 81.8. The out-of-ranking row and the total row carry rank
                    // 0, no product code and 100.0.
                    Assert.Equal("1/B1/5000/45.5 2/A1/4000/81.8 0//2000/100.0 0//11000/100.0", string.Join(" ", rows.Select(r => r.Juni + "/" + r.SyohinCode + "/" + r.ZaikoKingaku.ToString("0") + "/" + r.KoseiRitsuRuikeiKingaku.ToString("0.0"))));
                    Assert.Equal(BESA500.DataKubunType.Junigai, rows[2].DataKubun);

                    // Per warehouse: 01 ranks B1 (5000) and C1 (2000), with A1 (1000) out of
                    // ranking and a total, which makes four rows. Warehouse 02 holds only A1, so
                    // it has a ranked row and a total, two rows.
                    controller.CurrentCondition.IsSokoGoto = true;
                    Assert.Equal(new[] { "01", "01", "01", "01", "02", "02" }, CPSA500Factory.Create().CalculateOutput(callerId, controller.CurrentCondition).Target.Select(r => r.SokoCode));

                    AssertPdf(controller.OutputToFile(pdf), pdf);
                    form.Close();
                });
        }

        [Fact]
        public void SA500HeadsItsPrintWithTheWarehouseWhereStockManagementIsOn()
        {
            // ZaikoKanri is switched on by updating the row that InDataArea inserts just before
            // this SQL.
            InDataArea("UPDATE PelrinixSysInfo SET ZaikoKanri = 1; INSERT INTO PelrinixZaiko (SokoCode, SyohinCode, LotNo, SyohinMei, Tani, Suryo, SuryoKeta, HyokaTanka, TankaKeta) VALUES ('01', 'A1', '', '商品A1', '個', 10, 0, 100, 0);",
                (callerId, host, pdf) =>
                {
                    var form = Part008Tests.LaunchView<TORMETO.Pelrinix.Client.Report.SA500.MainForm>(host, "SA500", callerId);
                    // The report is printed with the condition it opens with, and no rows are
                    // checked.
                    AssertPdf(((PelrinixReportControllerBase<BESA500Condition>)((PelrinixReportViewFormBase)form).ReportController).OutputToFile(pdf), pdf);
                    form.Close();
                    // The PDF is read after the form closes, since OutputToFile has already
                    // written the file.
                    Assert.Contains("倉庫計", PdfText.Read(pdf));
                });
        }

        [Fact]
        public void SA600ListsTheBookStockToCountAndPrintsItToPdf()
        {
            InDataArea(
                "UPDATE PelrinixSysInfo SET ZaiYMDFrom = 20240401, ZaiYMDTo = 20240430, ZaikoYMDDate = 20240430, ZaikoYMDTime = 1705;" +
                "INSERT INTO PelrinixEms VALUES (1, '01', '本社倉庫');" +
                // A1 in two lots (L2 is barred from use), B1 with no stock.
                "INSERT INTO PelrinixZaiko VALUES ('01', 'A1', 'L1', 20250101, '商品A1', NULL, NULL, NULL, NULL, '個', 10, 0, 100, 0, 'R-2', 12, 0, 0)," +
                " ('01', 'A1', 'L2', 20240501, '商品A1', NULL, NULL, NULL, NULL, '個', 4, 0, 100, 0, 'R-2', 12, 0, 1), ('01', 'B1', '', NULL, '商品B1', NULL, NULL, NULL, NULL, '箱', 0, 0, 50, 0, 'R-1', 1, 0, 0);",
                (callerId, host, pdf) =>
                {
                    // Launched from the menu node, and the single open SA600 form is then picked,
                    // as in S7900.
                    IMenuNode node = host.ClientManager.MenuConfig.FindMenuNode(menuNode => menuNode.ProgramId == "SA600");
                    Assert.Equal(ClientLaunchResult.Success, host.LaunchClient(new ClientLaunchInfo { MenuNode = node, CallerId = callerId }));
                    var form = System.Windows.Forms.Application.OpenForms.OfType<TORMETO.Pelrinix.Client.Report.SA600.MainForm>().Single();
                    var controller = (PelrinixReportControllerBase<BESA600Condition>)form.ReportController;

                    // one row a product with its lots together; B1 has no book stock
                    BusinessEntityResult<List<BESA600>> rows = CPSA600Factory.Create().CalculateOutput(callerId, controller.CurrentCondition);
                    // A1's lots L1 (10) and L2 (4) add up to 14 book units on one row, and B1,
                    // with zero stock, is left out by default.
                    Assert.Equal("A1/14", string.Join(" ", rows.Target.Select(r => r.SyohinCode + "/" + r.Chobosu.ToString("0"))));
                    controller.CurrentCondition.IsOutputAllSyohin = true;
                    controller.CurrentCondition.OrderKomoku = KomokuID.LocationNo;
                    // IsOutputAllSyohin brings B1 back, and ordering by location number puts B1
                    // (R-1) before A1 (R-2).
                    Assert.Equal(new[] { "B1", "A1" }, CPSA600Factory.Create().CalculateOutput(callerId, controller.CurrentCondition).Target.Select(r => r.SyohinCode));

                    // by lot without the barred one
                    var byLot = new BESA600Condition { IsLotTaniOutput = true, IsNotOutputProhibitionLot = true };
                    // The lot query uses a fresh condition, so the controller keeps the
                    // all-products and location-order settings for the PDF. With lot L2 barred,
                    // A1's product row and its one L1 detail both show 10. Filtering on A1 keeps
                    // B1's rows out of the check.
                    Assert.Equal("Syohin/10 Detail/10", string.Join(" ", CPSA600Factory.Create().CalculateOutput(callerId, byLot).Target
                        .Where(r => r.SyohinCode == "A1").Select(r => r.DataKubun + "/" + r.Chobosu.ToString("0"))));

                    AssertPdf(controller.OutputToFile(pdf), pdf);
                    form.Close();
                });
        }

        [Fact]
        public void SA700ListsTheStockByWarehouseAndPrintsItToPdf()
        {
            InDataArea(
                "UPDATE PelrinixSysInfo SET ZaiYMDFrom = 20240401, ZaiYMDTo = 20240430, ZaikoYMDDate = 20240430, ZaikoYMDTime = 1705;" +
                "INSERT INTO PelrinixEms VALUES (1, '01', '本社倉庫'), (1, '02', '第二倉庫');" +
                "INSERT INTO PelrinixZaiko VALUES ('01', 'A1', '', NULL, '商品A1', NULL, NULL, NULL, NULL, '個', 10, 0, 120.5, 1)," +
                " ('01', 'B1', 'L2', 20250101, '商品B1', NULL, NULL, NULL, NULL, '箱', 3, 0, 1000, 0), ('02', 'A1', '', NULL, '商品A1', NULL, NULL, NULL, NULL, '個', 2, 0, 120.5, 1);",
                (callerId, host, pdf) =>
                {
                    IMenuNode node = host.ClientManager.MenuConfig.FindMenuNode(menuNode => menuNode.ProgramId == "SA700");
                    Assert.Equal(ClientLaunchResult.Success, host.LaunchClient(new ClientLaunchInfo { MenuNode = node, CallerId = callerId }));
                    var form = System.Windows.Forms.Application.OpenForms.OfType<TORMETO.Pelrinix.Client.Report.SA700.MainForm>().Single();
                    var controller = (PelrinixReportControllerBase<BESA700Condition>)form.ReportController;
                    // The controller's system info shows the stock period set by the seed UPDATE,
                    // so the form reads the data area's changed row.
                    Assert.Equal(new IntDate(20240430), controller.SysInfo.ZaiYMDTo);

                    // warehouse 01: A1 (10 x 120.5 = 1205), B1 (3 x 1000), total; warehouse 02: A1, total.
                    BusinessEntityResult<List<BESA700>> rows = CPSA700Factory.Create().CalculateOutput(callerId, controller.CurrentCondition);
                    // Warehouse 01 has A1 at 10 x 120.5 = 1205 and B1 at 3 x 1000 = 3000, with a
                    // total of 4205. Warehouse 02 has A1 at 2 x 120.5 = 241. Total rows carry no
                    // product code, and amounts are formatted as whole numbers.
                    Assert.Equal("01/A1/1205 01/B1/3000 01//4205 02/A1/241 02//241", string.Join(" ", rows.Target.Select(r => r.SokoCode + "/" + r.SyohinCode + "/" + r.Kingaku.ToString("0"))));
                    Assert.Equal("本社倉庫", rows.Target[0].SokoMei);

                    // by lot number within the warehouse 01 only
                    controller.CurrentCondition.Key2 = KomokuID.Lot_No;
                    controller.CurrentCondition.Hani1 = KomokuID.Soko;
                    controller.CurrentCondition.Hani1To = "01";
                    // Hani1 set to Soko with Hani1To 01 limits the list to warehouse 01. Grouping
                    // by lot then gives one group for A1's empty lot and one for B1's lot L2. Each
                    // group is a Key2 heading, a product row and a Key2 total, followed by one
                    // closing caption row.
                    rows = CPSA700Factory.Create().CalculateOutput(callerId, controller.CurrentCondition);
                    Assert.Equal(new[] { BESA700.DataKubunType.Key2, BESA700.DataKubunType.Syohin, BESA700.DataKubunType.Key2Total,
                        BESA700.DataKubunType.Key2, BESA700.DataKubunType.Syohin, BESA700.DataKubunType.Key2Total, BESA700.DataKubunType.TotalCaption },
                        rows.Target.Select(r => r.DataKubun).ToArray());

                    AssertPdf(controller.OutputToFile(pdf), pdf);
                    // the product's code is shown in the product code's 13 digits before its name
                    Assert.Contains("A1             商品A1", string.Join("\n", PdfText.Rows(pdf)));
                    form.Close();
                });
        }

        [Fact]
        public void SA700PrintsTheSpecificationCutToTheDigitsOfItsDigitsDialog()
        {
            InDataArea(
                "UPDATE PelrinixSysInfo SET ZaiYMDFrom = 20240401, ZaiYMDTo = 20240430, ZaikoYMDDate = 20240430, ZaikoYMDTime = 1705;" +
                "INSERT INTO PelrinixEms VALUES (1, '01', '本社倉庫');" +
                "INSERT INTO PelrinixZaiko (SokoCode, SyohinCode, LotNo, SyohinMei, KikakuKataban, Tani, Suryo, SuryoKeta, HyokaTanka, TankaKeta) VALUES ('01', 'A1', '', '商品A1', 'KIKAKU-ABCDEF', '個', 10, 0, 100, 0);",
                (callerId, host, pdf) =>
                {
                    IMenuNode node = host.ClientManager.MenuConfig.FindMenuNode(menuNode => menuNode.ProgramId == "SA700");
                    Assert.Equal(ClientLaunchResult.Success, host.LaunchClient(new ClientLaunchInfo { MenuNode = node, CallerId = callerId }));
                    var form = System.Windows.Forms.Application.OpenForms.OfType<TORMETO.Pelrinix.Client.Report.SA700.MainForm>().Single();
                    var controller = (PelrinixReportControllerBase<BESA700Condition>)form.ReportController;
                    // IsKikaku turns on the specification column that the digits dialog then
                    // shortens.
                    controller.CurrentCondition.IsKikaku = true;
                    // 出力桁数: the user types 6 as the 規格・型番's 印字桁数 (the third row, after 商品名 and 商品名２) and presses OK
                    using (var timer = new System.Windows.Forms.Timer { Interval = 50 })
                    {
                        // A WinForms timer ticks on the UI thread, so it runs inside any message
                        // loop that a modal dialog opened by the click below pumps. It polls every
                        // 50 ms until a visible digits dialog exists.
                        timer.Tick += (sender, e) =>
                        {
                            var dialog = System.Windows.Forms.Application.OpenForms.OfType<TORMETO.Pelrinix.UIParts.Dialogs.PelrinixOutputDigitsDialog>().FirstOrDefault(f => f.Visible);
                            if (dialog != null)
                            {
                                // Stopping the timer first keeps later ticks from setting the
                                // value or clicking OK a second time.
                                timer.Stop();
                                // ElementAt(4) is the fifth NumericUpDown in AllControls order,
                                // counting from zero.
                                Part004bTests.AllControls(dialog).OfType<System.Windows.Forms.NumericUpDown>().ElementAt(4).Value = 6;
                                Part004bTests.AllControls(dialog).OfType<System.Windows.Forms.Button>().First(b => b.Text == "OK").PerformClick();
                            }
                        };
                        // The timer is started before the click, so it is already ticking when the
                        // dialog appears. The using block disposes the timer once the click
                        // returns.
                        timer.Start();
                        ((System.Windows.Forms.Button)form.Controls.Find("ButtonOutputDigit", true).Single()).PerformClick();
                    }
                    AssertPdf(controller.OutputToFile(pdf), pdf);
                    string text = PdfText.Read(pdf);
                    // Cut to 6 characters, KIKAKU-ABCDEF prints as KIKAKU followed directly by a
                    // line break, and no text starting with KIKAKU- is left.
                    Assert.Contains("KIKAKU\n", text);
                    Assert.DoesNotContain("KIKAKU-", text);
                    form.Close();
                });
        }

        [Fact]
        public void SA800ListsTheStockNotShippedSinceTheDateAndPrintsItToPdf()
        {
            InDataArea(
                "INSERT INTO PelrinixEms VALUES (1, '01', '本社倉庫'), (1, '02', '第二倉庫');" +
                // A1 last shipped in January at 01 but in April at 02; B1 shipped in April; C1 never shipped, bought on April 1.
                "INSERT INTO PelrinixZaiko VALUES ('01', 'A1', '', NULL, '商品A1', NULL, NULL, NULL, NULL, '個', 10, 0, 100, 0, 'R-1', NULL, NULL, NULL, 20240110, 20240105)," +
                " ('01', 'B1', '', NULL, '商品B1', NULL, NULL, NULL, NULL, '個', 5, 0, 200, 0, 'R-2', NULL, NULL, NULL, 20240420, NULL)," +
                " ('02', 'A1', '', NULL, '商品A1', NULL, NULL, NULL, NULL, '個', 3, 0, 100, 0, NULL, NULL, NULL, NULL, 20240415, 20240410)," +
                " ('02', 'C1', '', NULL, '商品C1', NULL, NULL, NULL, NULL, '箱', 2, 0, 50, 0, NULL, NULL, NULL, NULL, NULL, 20240401);",
                (callerId, host, pdf) =>
                {
                    var form = Part008Tests.LaunchView<TORMETO.Pelrinix.Client.Report.SA800.MainForm>(host, "SA80001", callerId);
                    var controller = (PelrinixReportControllerBase<BESA800Condition>)((PelrinixReportViewFormBase)form).ReportController;
                    // CalcDateTo March 31 is the cutoff: stock whose last shipment falls after it
                    // is left out.
                    controller.CurrentCondition.CalcDateTo = new IntDate(20240331);

                    // list re-runs the proxy on each call, so it picks up the condition changes
                    // made between the asserts.
                    Func<string> list = () => string.Join(" ", CPSA800Factory.Create().CalculateOutput(callerId, controller.CurrentCondition).Target
                        .Select(r => r.SokoCode + "/" + r.SyohinCode + "/" + r.Kingaku.ToString("0")));
                    // Judged per warehouse: 01/A1 was last shipped on 2024-01-10 and stays at 10 x
                    // 100 = 1000. 01/B1 (shipped April 20) and 02/A1 (shipped April 15) drop out.
                    // 02/C1 was never shipped and stays at 2 x 50 = 100.
                    Assert.Equal("01/A1/1000 01//1000 02/C1/100 02//100", list());
                    controller.CurrentCondition.WithoutHasSiire = true;
                    // WithoutHasSiire drops C1, which was bought on April 1, while 01/A1, bought
                    // on January 5, stays.
                    Assert.Equal("01/A1/1000 01//1000", list());
                    // judged over all warehouses, A1 was shipped in April
                    controller.CurrentCondition.WithoutHasSiire = false;
                    // JudgeType 1 takes A1's April shipment at 02 as A1's last, so A1 leaves
                    // warehouse 01 as well and only C1 remains.
                    controller.CurrentCondition.JudgeType = (SokoJudgeType)1;
                    Assert.Equal("02/C1/100 02//100", list());

                    AssertPdf(controller.OutputToFile(pdf), pdf);
                    form.Close();
                });
        }

        [Fact]
        public void SE200AndSD200ShowTheLedgersByManagementNumberAndPrintThemToPdf()
        {
            // K1's March shipment of 10 falls before the April range and becomes its balance
            // brought forward. Deposit D1 has the other ledger type and stays out of SE200.
            InDataArea(
                "INSERT INTO PelrinixEms VALUES (1, '01', '本社倉庫');" +
                // provisional shipments (0): K1 shipped 10 in March, 3 back and 5 more in April; K2 shipped 2. Deposits (1): D1.
                "INSERT INTO PelrinixAzukari VALUES (1, 1, 0, 'K1', 20240320, '01', 'T1', '一番商店', NULL, 'A1', '商品A1', NULL, NULL, 10, 0, 0, NULL)," +
                " (2, 1, 0, 'K1', 20240405, '01', 'T1', '一番商店', NULL, 'A1', '商品A1', NULL, NULL, 0, 3, 0, '返品')," +
                " (3, 1, 0, 'K1', 20240410, '01', 'T1', '一番商店', NULL, 'A1', '商品A1', NULL, NULL, 5, 0, 0, NULL)," +
                " (4, 1, 0, 'K2', 20240412, '01', 'T2', '二番商店', NULL, 'A1', '商品A1', NULL, NULL, 2, 0, 0, NULL)," +
                " (5, 1, 1, 'D1', 20240415, '01', 'T1', '一番商店', NULL, 'B1', '商品B1', NULL, NULL, 4, 1, 0, NULL);",
                (callerId, host, pdf) =>
                {
                    var form = Part008Tests.LaunchView<TORMETO.Pelrinix.Client.Report.SE200.MainForm>(host, "SE200", callerId);
                    var controller = (PelrinixReportControllerBase<BESE200Condition>)((PelrinixReportViewFormBase)form).ReportController;
                    controller.CurrentCondition.CalcDateFrom = new IntDate(20240401);
                    controller.CurrentCondition.CalcDateTo = new IntDate(20240430);

                    // header with the balance brought forward, the April movements with the running balance, the totals
                    BusinessEntityResult<List<BESE200>> rows = CPSE200Factory.Create().CalculateOutput(callerId, controller.CurrentCondition);
                    // k is an anonymous object used only as short aliases for the row kinds in the
                    // expected array.
                    var k = new { M = BESE200.DataKubunType.Meisai, H = BESE200.DataKubunType.HeaderLine, D = BESE200.DataKubunType.Detail, K = BESE200.DataKubunType.KanriNoKeiLine };
                    Assert.Equal(new[] { k.M, k.H, k.D, k.D, k.K, k.H, k.D, k.K, BESE200.DataKubunType.Key2KeiLine, BESE200.DataKubunType.GokeiLine2 }, rows.Target.Select(r => r.DataKubun).ToArray());
                    // Balances: K1 opens at 10, drops by 3 returned to 7, and rises by 5 shipped
                    // to 12. K2 opens at 0 and ships 2. The Key2 total and the grand total are 12
                    // + 2 = 14.
                    Assert.Equal(new[] { 0m, 10m, 7m, 12m, 12m, 0m, 2m, 2m, 14m, 14m }, rows.Target.Select(r => r.Zansu).ToArray());
                    AssertPdf(controller.OutputToFile(pdf), pdf);
                    form.Close();

                    // The SD200 menu entry opens the same SE200 form class, and its condition
                    // comes preset to the deposit ledger type.
                    var deposits = Part008Tests.LaunchView<TORMETO.Pelrinix.Client.Report.SE200.MainForm>(host, "SD200", callerId);
                    var depositController = (PelrinixReportControllerBase<BESE200Condition>)((PelrinixReportViewFormBase)deposits).ReportController;
                    Assert.Equal(AzuDataType.SD200, depositController.CurrentCondition.AzuDataType);
                    // The deposit proxy shares the SE200 row type. Among its detail rows only
                    // management number D1 appears, because the K entries belong to the other
                    // ledger.
                    Assert.Equal(new[] { "D1" }, CPSD200Factory.Create().CalculateOutput(callerId, depositController.CurrentCondition).Target
                        .Where(r => r.DataKubun == BESE200.DataKubunType.Detail).Select(r => r.KanriNo));
                    // This print writes over the same PDF path used for SE200 above, so the checks
                    // apply to the deposit print.
                    AssertPdf(depositController.OutputToFile(pdf), pdf);
                    deposits.Close();
                });
        }

        [Fact]
        public void SD200SpeaksOfDepositsOnItsScreen()
        {
            // This test uses Part008Tests.InDataArea rather than this file's helper. It seeds from
            // purchase-stock-dec.txt and appends PelrinixKomokuName.InitialData.sql, read from the
            // config folder under the test output directory.
            Part008Tests.InDataArea(20260401, Part008OutputKeysTests.Seed("purchase-stock-dec.txt")
                + File.ReadAllText(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "config", "Acc20", "Scripts", "PelrinixKomokuName.InitialData.sql")), (callerId, host, pdf) =>
            {
                // 預り日・戻し日 12/01-12/31 in the dialog as the launcher opens it: deposit D1 of 一番商店, 4 in and 1 back
                var form = Part008Tests.LaunchView<TORMETO.Pelrinix.Client.Report.SE200.MainForm>(host, "SD200", callerId, dialog =>
                {
                    var dates = (TORMETO.Controls.TormetoRangeDate)dialog.Controls.Find("RangeDate", true).Single();
                    dates.FromIntDate = new IntDate(20261201);
                    dates.ToIntDate = new IntDate(20261231);
                });
                TORMETO.Controls.TormetoView view = Part008ScreenTests.Grid(form);
                // The range group caption and three head cells are read from the form and from the
                // grid's cell styles, and all must use the deposit wording.
                Assert.Equal(new[] { "預り日・戻し日(&A)", "預り先", "A.預り数", "B.戻し数" }, new[]
                {
                    ((TORMETO.Controls.TormetoRangeDate)form.Controls.Find("RangeDate", true).Single()).RangeGroupBoxText, view.HeadColumns["ColKotei"].Cells["Key3Cell"].CellStyle.FixText,
                    view.HeadColumns["ColSyukasu"].Cells["SyukasuCell"].CellStyle.FixText, view.HeadColumns["ColModorisu"].Cells["ModorisuCell"].CellStyle.FixText,
                });
                // Each Key3 cell is trimmed and cut at its first space, so the check matches the
                // code that comes before the name.
                Assert.Contains("T01", Part008ScreenTests.Column(view, "Key3Cell").Select(text => text.Trim().Split(' ')[0]));
                form.Close();
            });
        }

        [Fact]
        public void SE300AndSD300SumTheLedgersByShipToAndProductAndPrintThemToPdf()
        {
            InDataArea(
                "INSERT INTO PelrinixEms VALUES (1, '01', '本社倉庫');" +
                "INSERT INTO PelrinixAzukari VALUES (1, 1, 0, '101', 20240320, '01', 'T1', '一番商店', NULL, 'A1', '商品A1', NULL, NULL, 10, 0, 0, NULL)," +
                " (2, 1, 0, '101', 20240405, '01', 'T1', '一番商店', NULL, 'A1', '商品A1', NULL, NULL, 0, 3, 0, NULL)," +
                " (3, 1, 0, '101', 20240410, '01', 'T1', '一番商店', NULL, 'A1', '商品A1', NULL, NULL, 5, 0, 0, NULL)," +
                " (4, 1, 0, '102', 20240412, '01', 'T2', '二番商店', NULL, 'A1', '商品A1', NULL, NULL, 2, 0, 0, NULL)," +
                " (5, 1, 1, '201', 20240415, '01', 'T1', '一番商店', NULL, 'B1', '商品B1', NULL, NULL, 4, 1, 0, NULL);",
                (callerId, host, pdf) =>
                {
                    var form = Part008Tests.LaunchView<TORMETO.Pelrinix.Client.Report.SE300.MainForm>(host, "SE300", callerId);
                    var controller = (PelrinixReportControllerBase<BESE300Condition>)((PelrinixReportViewFormBase)form).ReportController;
                    controller.CurrentCondition.CalcDateFrom = new IntDate(20240401);
                    controller.CurrentCondition.CalcDateTo = new IntDate(20240430);

                    // by ship-to: T1 (management No 101: 10 brought forward, 5 out, 3 back), T2 (102: 2 out), the warehouse total
                    controller.CurrentCondition.Key2 = KomokuID.TorihikisakiSyu_SaikikaiYoteibi;
                    List<BESE300> rows = CPSE300Factory.Create().CalculateOutput(callerId, controller.CurrentCondition).Target;
                    // Key2 TorihikisakiSyu_SaikikaiYoteibi groups by ship-to. Management number
                    // 101 under T1 holds 10 - 3 + 5 = 12, 102 under T2 holds 2, and the closing
                    // total is 14. Each ship-to group opens with a row showing 0. Only Hyojun rows
                    // show a product and a management number.
                    Assert.Equal("T1//0 T1/A1/101/12 T1//12 T2//0 T2/A1/102/2 T2//2 //14", string.Join(" ", rows.Select(r => r.Key2Code + "/" + (r.DataKubun == BESE300.DataKubunType.Hyojun ? r.Key3Code + "/" + r.KanriNo : "") + "/" + r.Zansu.ToString("0"))));
                    controller.CurrentCondition.Key2 = KomokuID.SyohinCode;
                    // Grouping by product code swaps the keys, so the Hyojun rows now carry the
                    // ship-to codes in Key3Code.
                    Assert.Equal(new[] { "T1", "T2" }, CPSE300Factory.Create().CalculateOutput(callerId, controller.CurrentCondition).Target
                        .Where(r => r.DataKubun == BESE300.DataKubunType.Hyojun).Select(r => r.Key3Code));
                    AssertPdf(controller.OutputToFile(pdf), pdf);
                    form.Close();

                    var deposits = Part008Tests.LaunchView<TORMETO.Pelrinix.Client.Report.SE300.MainForm>(host, "SD300", callerId);
                    var depositController = (PelrinixReportControllerBase<BESE300Condition>)((PelrinixReportViewFormBase)deposits).ReportController;
                    // SD300 opens the same SE300 form on the deposit ledger, where only management
                    // number 201 has Hyojun rows. KanriNo is compared as a number here.
                    Assert.Equal(new[] { 201 }, CPSD300Factory.Create().CalculateOutput(callerId, depositController.CurrentCondition).Target
                        .Where(r => r.DataKubun == BESE300.DataKubunType.Hyojun).Select(r => r.KanriNo));
                    deposits.Close();
                });
        }

        [Fact]
        public void Z3A00AndZ4A00KeepOnlyTheSlipsInTheOutputRanges()
        {
            InDataArea(
                "INSERT INTO PelrinixJuchuHachu (DojiId, DenpyoNo, SyoriKubun, Juchubi, Hachubi, JuchuNo, ChumonNo, TokuisakiCode, HachusakiCode) VALUES" +
                " (1, 21, 1, 20240410, 20240410, 301, 401, '000001', '000009'), (2, 22, 2, 20240415, 20240415, 302, 402, '000002', '000009');" +
                "INSERT INTO PelrinixJuchuHachuMeisai VALUES" +
                " (1, 1, 0, 1, 1, 0, 'A1', '商品A1', NULL, NULL, NULL, NULL, NULL, 0, 0, 0, NULL, 0, 0, 0, 4, NULL, 0, NULL, 1000, 4000, 400, 500, 0, 0, 0, 0, 4, NULL, 0, NULL, 500, 2000, 200, 0, 0, 0, 0, 0, 0, 0, 0, 0, NULL, NULL)," +
                " (2, 1, 0, 1, 1, 0, 'B1', '商品B1', NULL, NULL, NULL, NULL, NULL, 0, 0, 0, NULL, 0, 0, 0, 1, NULL, 0, NULL, 900, 900, 90, 0, 0, 0, 0, 0, 1, NULL, 0, NULL, 700, 700, 70, 0, 0, 0, 0, 0, 0, 0, 0, 0, NULL, NULL);" +
                "INSERT INTO PelrinixDoji (DojiId, DenpyoNo, SyoriKubun, Uriagebi, Shirebi, UriageNo, ShireNo, TokuisakiCode, SeikyusakiCode, ShiresakiCode) VALUES" +
                " (1, 11, 1, 20240410, 20240410, 101, 201, '000001', '000001', '000009'), (2, 12, 2, 20240415, 20240415, 102, 202, '000001', '000001', '000009');" +
                "INSERT INTO PelrinixDojiMeisai VALUES" +
                " (1, 1, 0, 1, 1, 0, 'A1', '商品A1', NULL, NULL, NULL, NULL, NULL, 0, 0, 0, NULL, 0, 0, 0, 10, NULL, 0, NULL, 500, 5000, 500, 300, 0, 0, NULL, 0, 0, 0, 10, NULL, 0, NULL, 300, 3000, 300, 0, 0, 0, 0, 0, 0, 0, 0, 0, NULL, NULL)," +
                " (2, 1, 0, 1, 1, 0, 'B1', '商品B1', NULL, NULL, NULL, NULL, NULL, 0, 0, 0, NULL, 0, 0, 0, 1, NULL, 0, NULL, 900, 900, 90, 0, 0, 0, NULL, 0, 0, 0, 1, NULL, 0, NULL, 700, 700, 70, 0, 0, 0, 0, 0, 0, 0, 0, 0, NULL, NULL);",
                (callerId, host, pdf) =>
                {
                    // Customer code from 000002: slip 22 only; then received total with tax at most 4400 as well: nothing.
                    var z3 = new BEZ3A00Condition { Hani1 = KomokuID.TokuisakiCode, Hani1From = "000002" };
                    // The conditions are built directly and never shown, so this test needs
                    // neither a form nor a PDF. The customer range from 000002 leaves slip 22
                    // only.
                    Assert.Equal(new[] { 22 }, CPZ3A00Factory.Create().CalculateOutput(callerId, z3).Target.Select(r => r.DenpyoNo));
                    z3.Hani2 = KomokuID.JuchuKingakuZeikomi;
                    z3.Hani2To = "990";
                    // Slip 22's one line is 900 plus 90 tax = 990, so an upper bound of 990 keeps
                    // it and a bound of 989 removes it, leaving an empty list.
                    Assert.Equal(new[] { 22 }, CPZ3A00Factory.Create().CalculateOutput(callerId, z3).Target.Select(r => r.DenpyoNo));
                    z3.Hani2To = "989";
                    Assert.Empty(CPZ3A00Factory.Create().CalculateOutput(callerId, z3).Target);

                    // Sales date (range item 10) up to 2024-04-12: slip 11 only.
                    var z4 = new BEZ4A00Condition { Hani3 = (KomokuID)10, Hani3To = "20240412" };
                    // Sales slip 11 is dated 2024-04-10 and slip 12 is dated 2024-04-15, so the
                    // upper bound 20240412 keeps only slip 11.
                    List<BEZ4A00> rows = CPZ4A00Factory.Create().CalculateOutput(callerId, z4).Target;
                    Assert.Equal(new[] { 11 }, rows.Select(r => r.DenpyoNo));
                    // The single row returned is the first detail line of its slip, so
                    // IsFirstMeisai must be set on it.
                    Assert.True(rows[0].IsFirstMeisai);
                });
        }
    }
}
