/*
 * Checks the order list S3200 by seeding two suppliers and four order lines and calculating April
 * through the client proxy. The rows are compared as letter codes per kind, and the tax-rate
 * breakdown is checked on its own. The same condition object is then narrowed to backlog only and
 * set back, so the screen and the PDF cover all orders again. Finally the same condition is shown
 * and printed, first by supplier and then by product.
 */
using System.Collections.Generic;
using System.Linq;
using TORMETO.BaseFramework;
using TORMETO.Pelrinix.BusinessEntity;
using TORMETO.Pelrinix.ClientProxy;
using TORMETO.Pelrinix.Common;
using Xunit;

namespace TORMETO.Acc.Journal.Tests
{
    /// <summary>
    /// Part 008, S3200 (発注一覧表): launched from the launcher's menu into a data area made by Part008aTests.InDataArea,
    /// calculated through the client proxy, shown and printed to PDF by the report's own controller.
    /// </summary>
    [Collection("Part008a report log-on")]
    public class Part008S3200Tests
    {
        [Fact]
        public void S3200ListsTheOrderSlipsBySupplierWithSlipSupplierAndPeriodTotals()
        {
            Part008aTests.InDataArea(
                "INSERT INTO PelrinixShiresaki VALUES ('S01', '一番物産', NULL, NULL, NULL), ('S02', '二番工業', NULL, NULL, NULL);" +
                // slip 21 of S01 (10 % and 8 %, the 8 % line all arrived), slip 22 of S02, slip 23 in May
                "INSERT INTO PelrinixHachu VALUES (1, 1, 21, 20240410, 20240420, 'S01', 'A1', '商品A1', NULL, NULL, NULL, NULL, 1, 10, 0, 0, 300, 3000, 300)," +
                " (1, 2, 21, 20240410, 20240420, 'S01', 'B1', '商品B1', NULL, NULL, NULL, NULL, 1, 2, 2, 0, 500, 1000, 80)," +
                " (2, 1, 22, 20240412, 20240425, 'S02', 'A1', '商品A1', NULL, NULL, NULL, NULL, 1, 5, 0, 0, 300, 1500, 150)," +
                " (3, 1, 23, 20240501, 20240510, 'S01', 'A1', '商品A1', NULL, NULL, NULL, NULL, 1, 1, 0, 0, 300, 300, 30);",
                (callerId, host, pdf) =>
                {
                    var form = Part008Tests.LaunchView<TORMETO.Pelrinix.Client.Report.S3200.MainForm>(host, "S320001", callerId);
                    // The window's client area is compared with a fixed size.
                    Assert.Equal(new System.Drawing.Size(634, 370), form.ClientSize); // as its siblings' (S3B00) windows open
                    var controller = (PelrinixReportControllerBase<BES3200Condition>)((PelrinixReportViewFormBase)form).ReportController;
                    BES3200Condition condition = controller.CurrentCondition;
                    condition.CalcDateFrom = new IntDate(20240401);
                    condition.CalcDateTo = new IntDate(20240430);
                    // NoNashi leaves no first key, so the supplier is the only grouping.
                    condition.Key1 = KomokuID.NoNashi;
                    condition.Key2 = KomokuID.Shiiresaki;
                    condition.OutputOrderType = AcceptOrderType.All;

                    BusinessEntityResult<List<BES3200>> rows = CPS3200Factory.Create().CalculateOutput(callerId, condition);
                    Assert.True(rows.Status == BusinessStatus.Ok, rows.ErrorMessage);
                    // Kinds missing from this map, such as the tax-rate breakdown rows, are
                    // filtered out of the string compared below.
                    var kinds = new Dictionary<BES3200.DataKubunType, string> { { BES3200.DataKubunType.Kubun1, "H" }, { BES3200.DataKubunType.MeisaiRow, "M" },
                        { BES3200.DataKubunType.DenpyoKei, "D" }, { BES3200.DataKubunType.Key2Kei, "K" }, { BES3200.DataKubunType.KikanKei, "P" } };
                    // S01's slip 21 gives 3000 + 1000 = 4000, S02 gives 1500, and the period total
                    // is 5500; slip 23 of May is left out.
                    Assert.Equal("H/S01 M/S01/3000 M/S01/1000 D/S01/4000 K/S01/4000 H/S02 M/S02/1500 D/S02/1500 K/S02/1500 P//5500", string.Join(" ", rows.Target
                        .Where(r => kinds.ContainsKey(r.DataKubun))
                        .Select(r => kinds[r.DataKubun] + "/" + r.Key2Code + (r.DataKubun == BES3200.DataKubunType.Kubun1 ? "" : "/" + r.HachuKingaku.ToString("0")))));
                    // the period's tax-rate breakdown: 10 % on 4,500 (450), 8 % on 1,000 (80)
                    Assert.Equal(new[] { "10/4500/450", "8/1000/80" }, rows.Target.Where(r => r.DataKubun == BES3200.DataKubunType.KikanKeiZeiritsuUchiwake)
                        .Select(r => r.ZeiRitsu + "/" + r.HachuKingaku.ToString("0") + "/" + r.SotoZeigaku.ToString("0")));

                    // backlog only: the line that has all arrived is left out
                    condition.OutputOrderType = AcceptOrderType.ZanOnly;
                    // The line marked as all arrived in the seed is B1's 1000, so the backlog
                    // total is 5500 − 1000 = 4500.
                    Assert.Equal(4500m, CPS3200Factory.Create().CalculateOutput(callerId, condition).Target.Single(r => r.DataKubun == BES3200.DataKubunType.KikanKei).HachuKingaku);
                    // Setting All back means the screen and print checks below see all three April
                    // lines.
                    condition.OutputOrderType = AcceptOrderType.All;

                    // the screen shows the totals once 合計 and 発注金額 are on; the print carries the period total
                    condition.IsGokei = true;
                    condition.IsHacKingaku = true;
                    condition.SyohinMeiDisplayDigits = 20;
                    condition.SyohinMeiWidthDigits = 20;
                    controller.DisplayView();
                    var shown = ((TORMETO.Pelrinix.Client.Report.S3200.ViewDocument)controller.ViewDocument).ReportResult;
                    // The three lines are A1 and B1 of slip 21 and A1 of slip 22.
                    Assert.Equal(3, shown.Count(r => r.DataKubun == BES3200.DataKubunType.MeisaiRow));
                    Assert.Equal(5500m, shown.Single(r => r.DataKubun == BES3200.DataKubunType.KikanKei).HachuKingaku);
                    Part008aTests.AssertPdf(controller.OutputToFile(pdf), pdf);
                    // The PDF is read back as text so that a product name and the period total can
                    // be found in it.
                    string text = PdfText.Read(pdf);
                    Assert.Contains("商品A1", text);
                    Assert.Contains("5,500", text);
                    // by product: each product's lines name their supplier
                    condition.Key2 = KomokuID.Shohin;
                    Part008aTests.AssertPdf(controller.OutputToFile(pdf), pdf);
                    Assert.Contains("一番物産", PdfText.Read(pdf));
                    form.Close();
                });
        }
    }
}
