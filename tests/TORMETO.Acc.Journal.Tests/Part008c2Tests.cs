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
    /// Part 008 (S2300 ... S5500): each report is launched from the menu into a data area created through
    /// the framework, its conditions taken through its condition dialog, shown and printed to PDF through its own controller.
    /// </summary>
    public class Part008c2Tests
    {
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

        /// <summary>Creates a data area, logs on to it, fills it, starts the launcher, runs the test, erases it.</summary>
        private static void InDataArea(string sql, Action<string, LauncherHost, string> test)
        {
            string callerId = Part006Tests.LogOn();
            string name = "p008c" + Guid.NewGuid().ToString("N").Substring(0, 10);
            BusinessEntityResult<BECommonDataArea> created = Part006Tests.Call(callerId, () => new BCCommonDataArea().Create(new BECommonDataAreaSetup
            {
                DataArea = new BECommonDataArea { Name = name, CompanyName = "帳票テスト" },
                TableCatalogFile = "DataArea.catalog",
                ComputerName = Environment.MachineName,
            }));
            Assert.True(created.Status != BusinessStatus.Error, created.ErrorCode + " " + created.ErrorMessage);
            string pdf = Path.Combine(Path.GetTempPath(), name + ".pdf");
            try
            {
                Part006Tests.Call(callerId, () => new BCCommonDataArea().CompleteCreation(name));
                Assert.True(Part006Tests.Call(callerId, () => new BCCommonSession().LogOnDataArea(name)).Status != BusinessStatus.Error);
                Execute(name, "INSERT INTO PelrinixSysInfo VALUES ('帳票テスト', 20240401, 20200101, 0, 13, 6, 13, 4, 4, 4, 13);" + sql);
                using (var host = new LauncherHost(new ApplicationManager()))
                {
                    string error;
                    Assert.True(host.Manager.Startup(out error), error);
                    test(callerId, host, pdf);
                }
            }
            finally
            {
                File.Delete(pdf);
                Part006Tests.Call(callerId, () => new BCCommonDataArea().Erase(name));
                Part006Tests.Call(callerId, () => new BCCommonSession().LogOffSystem());
            }
        }

        private static IEnumerable<Control> Descendants(Control parent)
        {
            foreach (Control child in parent.Controls)
            {
                yield return child;
                foreach (Control grandChild in Descendants(child))
                {
                    yield return grandChild;
                }
            }
        }

        private static void AssertPdf(BusinessEntityResult<BEOutput> result, string pdf)
        {
            Assert.True(result.Status == BusinessStatus.Ok, result.ErrorMessage);
            Assert.True(result.Target.ExistData);
            Assert.True(new FileInfo(pdf).Length > 0);
        }

        [Fact]
        public void S2300ShowsTheShipmentsBySlipWithTheirTotalsAndPrintsThemToPdf()
        {
            InDataArea(
                "INSERT INTO PelrinixTokuisaki VALUES ('000001', '一番商店', NULL, NULL, NULL), ('000002', '二番百貨店', '本店', NULL, NULL);" +
                // slip 11 (two lines) and 12 to 000001, slip 13 to 000002; slip 14 is shipped in May.
                "INSERT INTO PelrinixSyuka VALUES" +
                " (1, 1, 11, 20240405, '000001', 'B1', 'T1', 'S1', NULL, 'P1', '商品一', NULL, NULL, NULL, NULL, NULL, 0, 0, 0, 10, 0, '個', 100, 0, 1000, 100, NULL)," +
                " (1, 2, 11, 20240405, '000001', 'B1', 'T1', 'S1', NULL, 'P2', '商品二', NULL, NULL, NULL, NULL, NULL, 0, 0, 0, 5, 0, '個', 100, 0, 500, 50, NULL)," +
                " (2, 1, 12, 20240410, '000001', 'B1', 'T1', 'S1', NULL, 'P1', '商品一', NULL, NULL, NULL, NULL, NULL, 0, 0, 0, 20, 0, '個', 100, 0, 2000, 200, NULL)," +
                " (3, 1, 13, 20240415, '000002', 'B1', 'T1', 'S1', NULL, 'P2', '商品二', NULL, NULL, NULL, NULL, NULL, 0, 0, 0, 3, 0, '個', 100, 0, 300, 30, NULL)," +
                " (4, 1, 14, 20240505, '000002', 'B1', 'T1', 'S1', NULL, 'P2', '商品二', NULL, NULL, NULL, NULL, NULL, 0, 0, 0, 9, 0, '個', 100, 0, 900, 90, NULL);",
                (callerId, host, pdf) =>
                {
                    var form = Part008Tests.LaunchView<TORMETO.Pelrinix.Client.Report.S2300.MainForm>(host, "S230001", callerId);
                    var controller = (PelrinixReportControllerBase<BES2300Condition>)((PelrinixReportViewFormBase)form).ReportController;
                    Assert.NotNull(controller.ViewDocument);
                    controller.CurrentCondition.CalcDateFrom = new IntDate(20240401);
                    controller.CurrentCondition.CalcDateTo = new IntDate(20240430);

                    BusinessEntityResult<List<BES2300>> rows = CPS2300Factory.Create().CalculateOutput(callerId, controller.CurrentCondition);
                    Assert.True(rows.Status == BusinessStatus.Ok, rows.ErrorMessage);
                    // H = the customer's heading, D = shipment line, 1/2 = slip total rows, K = customer total, T = period total
                    Assert.Equal("H000001 D11 D11 1 2 D12 1 2 K H000002 D13 1 2 K T", string.Join(" ", rows.Target.Select(r =>
                        r.DataKubun == BES2300.DataKubunType.DenpyoIscContinue ? "H" + r.SyukasakiCode + r.Key2Code
                        : r.DataKubun == BES2300.DataKubunType.TargetData ? "D" + r.DenpyoNo
                        : r.DataKubun == BES2300.DataKubunType.Denpyo1 ? "1" : r.DataKubun == BES2300.DataKubunType.Denpyo2 ? "2"
                        : r.DataKubun == BES2300.DataKubunType.Key2Summary ? "K" : r.DataKubun == BES2300.DataKubunType.KikanTotal ? "T" : "?")));
                    Assert.Equal(1500m, rows.Target[3].Kingaku);
                    Assert.Equal(1650m, rows.Target[4].Gokei);
                    Assert.Equal(new[] { true, false }, rows.Target.Skip(1).Take(2).Select(r => r.IsFirstMeisai));
                    Assert.Equal(3800m, rows.Target.Last().Kingaku);
                    Assert.Equal(38m, rows.Target.Last().Suryo);

                    AssertPdf(controller.OutputToFile(pdf), pdf);
                    // by product: the product layout, without slip totals
                    controller.CurrentCondition.Key2 = KomokuID.Syohin;
                    Assert.DoesNotContain(CPS2300Factory.Create().CalculateOutput(callerId, controller.CurrentCondition).Target, r => r.DataKubun == BES2300.DataKubunType.Denpyo1);
                    AssertPdf(controller.OutputToFile(pdf), pdf);

                    // grouped by department, the screen lists the departments in its tree
                    controller.CurrentCondition.Key1 = KomokuID.Bumon;
                    controller.DisplayView();
                    Assert.Equal(new[] { "B1" }, Descendants(form).OfType<TreeView>().Single().Nodes.Cast<TreeNode>().Select(node => (string)node.Tag));
                    form.Close();
                });
        }

        [Fact]
        public void S2500ListsTheMaterialsIssuedForEachProductWithTheirTotalsAndPrintsThemToPdf()
        {
            InDataArea(
                // receipt 1 of product P1 (10 pieces) took materials M1 and M2; receipt 2 of P1 (5 pieces) took M1; receipt 3 of P2 is in May.
                "INSERT INTO PelrinixHaraidashi VALUES" +
                " (1, 1, 21, 20240405, 'P1', '製品一', NULL, 0, 'S1', 10, 0, 20240405, 'M1', '資材一', NULL, 0, 'S2', 20, 0, 0, '個', 30, 0)," +
                " (1, 2, 21, 20240405, 'P1', '製品一', NULL, 0, 'S1', 10, 0, 20240405, 'M2', '資材二', NULL, 0, 'S2', 5, 0, 0, '個', 100, 0)," +
                " (2, 1, 22, 20240410, 'P1', '製品一', NULL, 0, 'S1', 5, 0, 20240410, 'M1', '資材一', NULL, 0, 'S2', 10, 0, 0, '個', 30, 0)," +
                " (3, 1, 23, 20240505, 'P2', '製品二', NULL, 0, 'S1', 1, 0, 20240505, 'M1', '資材一', NULL, 0, 'S2', 9, 0, 0, '個', 30, 0);",
                (callerId, host, pdf) =>
                {
                    var form = Part008Tests.LaunchView<TORMETO.Pelrinix.Client.Report.S2500.MainForm>(host, "S2500", callerId);
                    var controller = (PelrinixReportControllerBase<BES2500Condition>)((PelrinixReportViewFormBase)form).ReportController;
                    Assert.NotNull(controller.ViewDocument);
                    controller.CurrentCondition.CalcDateFrom = new IntDate(20240401);
                    controller.CurrentCondition.CalcDateTo = new IntDate(20240430);

                    BusinessEntityResult<List<BES2500>> rows = CPS2500Factory.Create().CalculateOutput(callerId, controller.CurrentCondition);
                    Assert.True(rows.Status == BusinessStatus.Ok, rows.ErrorMessage);
                    Assert.Equal(new[] { BES2500.DataKubunType.見出し, BES2500.DataKubunType.明細, BES2500.DataKubunType.明細, BES2500.DataKubunType.明細,
                        BES2500.DataKubunType.小計, BES2500.DataKubunType.合計 }, rows.Target.Select(r => r.DataKubun).ToArray());
                    // amount = issued quantity x unit cost; the received quantity counts each receipt once
                    Assert.Equal(600m + 500m + 300m, rows.Target[4].Kingaku);
                    Assert.Equal(15m, rows.Target[4].Nyukasu);

                    controller.CurrentCondition.Key2 = KomokuID.ShizaiKomoku;
                    rows = CPS2500Factory.Create().CalculateOutput(callerId, controller.CurrentCondition);
                    Assert.Equal("M1 M2", string.Join(" ", rows.Target.Where(r => r.DataKubun == BES2500.DataKubunType.見出し).Select(r => r.Key2Code)));

                    AssertPdf(controller.OutputToFile(pdf), pdf);
                    Assert.Contains("【期間合計】\n15\n35\n1,400", PdfText.Read(pdf));
                    // 単価・金額 unchecked in the item dialog, 単位 kept: the unit column is still printed
                    controller.CurrentCondition.IsTankaKingakuShizai = false;
                    AssertPdf(controller.OutputToFile(pdf), pdf);
                    Assert.Contains("個", PdfText.Read(pdf));

                    // grouped by warehouse, the screen lists the warehouses in its tree
                    controller.CurrentCondition.Key1 = KomokuID.SokoKomoku;
                    controller.DisplayView();
                    // calculated again (as after the condition dialog), the tree is rebuilt, not doubled
                    controller.DisplayView();
                    Assert.Equal(new[] { "S2" }, Descendants(form).OfType<TreeView>().Single().Nodes.Cast<TreeNode>().Select(node => (string)node.Tag));
                    form.Close();
                });
        }

        [Fact]
        public void S3300ListsTheOrderBacklogBySupplierAndPrintsItToPdf()
        {
            InDataArea(
                "INSERT INTO PelrinixShiresaki VALUES ('000001', '一番商事', NULL, NULL, NULL), ('000002', '二番物産', NULL, NULL, NULL);" +
                // order 31 to 000001: 10 ordered, 4 received (two lines); order 32 to 000002 fully received; order 33 is after April.
                "INSERT INTO PelrinixHachu VALUES" +
                " (1, 1, 31, 20240405, 20240420, '000001', 'P1', '商品一', NULL, NULL, NULL, NULL, 1, 10, 4, 0, 100, 1000, 100)," +
                " (1, 2, 31, 20240405, 20240420, '000001', 'P2', '商品二', NULL, NULL, NULL, NULL, 1, 5, 0, 0, 200, 1000, 100)," +
                " (2, 1, 32, 20240410, 20240425, '000002', 'P1', '商品一', NULL, NULL, NULL, NULL, 1, 3, 3, 0, 100, 300, 30)," +
                " (3, 1, 33, 20240505, 20240520, '000002', 'P1', '商品一', NULL, NULL, NULL, NULL, 1, 9, 0, 0, 100, 900, 90);",
                (callerId, host, pdf) =>
                {
                    var form = Part008Tests.LaunchView<TORMETO.Pelrinix.Client.Report.S3300.MainForm>(host, "S330001", callerId);
                    var controller = (PelrinixReportControllerBase<BES3300Condition>)((PelrinixReportViewFormBase)form).ReportController;
                    Assert.NotNull(controller.ViewDocument);
                    controller.CurrentCondition.CalcDateFrom = new IntDate(20240401);
                    controller.CurrentCondition.CalcDateTo = new IntDate(20240430);

                    BusinessEntityResult<List<BES3300>> rows = CPS3300Factory.Create().CalculateOutput(callerId, controller.CurrentCondition);
                    Assert.True(rows.Status == BusinessStatus.Ok, rows.ErrorMessage);
                    Assert.Equal("000001 000002 ", string.Join("", rows.Target.Where(r => r.DataKubun == BES3300.DataKubunType.Key3).Select(r => r.Key3Code + " ")));
                    // backlog = ordered - received; its amount = backlog x unit price
                    Assert.Equal(new[] { 11m, 0m, 11m }, rows.Target.Select(r => r.HachuZansu));
                    Assert.Equal(1600m, rows.Target.Last().HachuZandakaZeinuki);

                    controller.CurrentCondition.OutputOrderType = AcceptOrderType.ZanOnly;
                    Assert.Equal(2, CPS3300Factory.Create().CalculateOutput(callerId, controller.CurrentCondition).Target.Count);

                    AssertPdf(controller.OutputToFile(pdf), pdf);
                    Assert.Contains("【期間合計】\n15\n2,000\n4\n11\n1,600", PdfText.Read(pdf));
                    form.Close();
                });
        }
    }
}
