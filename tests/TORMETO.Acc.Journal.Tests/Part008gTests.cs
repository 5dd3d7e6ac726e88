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
    /// <summary>The tests log the administrator on and off, so they run alone.</summary>
    [CollectionDefinition("Part008g report log-on", DisableParallelization = true)]
    public class Part008gLogOnCollection
    {
    }

    /// <summary>
    /// Part 008 (H reports): each report is launched from the launcher's menu into a data area
    /// created through the framework, shown through its condition dialog and printed to PDF by its own controller.
    /// </summary>
    [Collection("Part008g report log-on")]
    public class Part008gTests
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

        /// <summary>Creates a data area, fills it, starts the launcher, runs the test, erases it.</summary>
        private static void InDataArea(string sql, Action<string, LauncherHost, string> test)
        {
            string callerId = Part006Tests.LogOn();
            string name = "p008g" + Guid.NewGuid().ToString("N").Substring(0, 10);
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
                Execute(name, "INSERT INTO PelrinixSysInfo VALUES ('帳票テスト', 20240401, 0, 0, 6, 6, 13, 4, 4, 4, 6);" + sql);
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

        private static void AssertPdf(BusinessEntityResult<BEOutput> result, string pdf)
        {
            Assert.True(result.Status == BusinessStatus.Ok, result.ErrorMessage);
            Assert.True(result.Target.ExistData);
            Assert.True(new FileInfo(pdf).Length > 0);
        }

        [Fact]
        public void H2500ListsTheQuotationLinesWithSlipAndPeriodTotals()
        {
            InDataArea(
                "INSERT INTO PelrinixTokuisaki VALUES ('000001', '一番商店', NULL, NULL, NULL), ('000002', '二番百貨店', NULL, NULL, NULL);" +
                // 2 is cancelled (left out below), 3 is outside the dates.
                "INSERT INTO PelrinixMitsumori VALUES (1, 20240401, '000001', 1, 20240410, 1000, 100, NULL), (2, 20240402, '000001', 2, 20240411, 500, 50, NULL)," +
                " (3, 20240513, '000002', 0, NULL, 9, 0, NULL), (4, 20240412, '000002', 0, NULL, 300, 30, NULL);" +
                "INSERT INTO PelrinixMitsumoriMeisai (MitsumoriNo, Gyo, MasterKubun, SyohinCode, SyohinMei, Suryo, SuryoKeta, Kingaku, Zeigaku) VALUES" +
                " (1, 1, 1, 'A1', '商品A1', 2, 0, 600, 60), (1, 2, 1, 'B1', '商品B1', 1, 0, 400, 40), (2, 1, 1, 'A1', '商品A1', 1, 0, 500, 50)," +
                " (3, 1, 1, 'A1', '商品A1', 1, 0, 9, 0), (4, 1, 1, 'B1', '商品B1', 3, 0, 300, 30);",
                (callerId, host, pdf) =>
                {
                    var form = Part008Tests.LaunchView<TORMETO.Pelrinix.Client.Report.H2500.MainForm>(host, "H2500", callerId);
                    var controller = (PelrinixReportControllerBase<BEH2500Condition>)((PelrinixReportViewFormBase)form).ReportController;
                    var condition = controller.CurrentCondition;
                    condition.CalcDateFrom = new IntDate(20240401);
                    condition.CalcDateTo = new IntDate(20240430);
                    condition.IsCancel = false;

                    BusinessEntityResult<List<BEH2500>> rows = CPH2500Factory.Create().CalculateOutput(callerId, condition);
                    var k = new { H = BEH2500.DataKubunType.MitsumoriInfo, D = BEH2500.DataKubunType.MitsumoriDataDetail, G = BEH2500.DataKubunType.MitsumoriDenpyoGokei };
                    Assert.Equal(new[] { k.H, k.D, k.D, k.G, k.H, k.D, k.G, BEH2500.DataKubunType.KikanSyukei }, rows.Target.Select(r => r.DataKubun).ToArray());
                    Assert.Equal(new[] { 0m, 600m, 400m, 1000m, 0m, 300m, 300m, 1300m }, rows.Target.Select(r => r.MitsumoriKingaku));
                    Assert.Equal(130m, rows.Target.Last().SotoZeigaku);

                    controller.DisplayView();
                    Assert.NotNull(controller.ViewDocument);
                    condition.IsGokei = true;
                    condition.SyohinMeiDisplayDigits = condition.SyohinMeiWidthDigits = 20;
                    Part008aTests.AssertPdf(controller.OutputToFile(pdf), pdf);
                    Assert.Contains("【期間合計】\n6\n1,300", PdfText.Read(pdf));
                    // by product (its own layout): product B1 of two quotations, its total 4 / 700
                    condition.Key2 = KomokuID.Syohin;
                    Part008aTests.AssertPdf(controller.OutputToFile(pdf), pdf);
                    Assert.Contains("\n4\n700\n【期間合計】", PdfText.Read(pdf));
                    form.Close();
                });
        }
    }
}
