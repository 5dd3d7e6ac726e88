/*
 * Runs one report test for H3200: it seeds two customers, four order lines and one product,
 * launches the report from the menu, ticks an output column and sets the condition on the
 * controller's CurrentCondition. Rows are calculated through the client proxy with that same
 * condition object, so each change to it (the 受注No2 flag, the order type) is made just before a
 * call and put back after. The last part asks the controller to display the view, then checks the
 * shown rows and the PDF.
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
    /// Part 008 (H reports): each report is launched from the launcher's menu into a data area
    /// created through the framework, its condition dialog answered, its rows checked and shown.
    /// </summary>
    [Collection("Part008a report log-on")]
    public class Part008H6Tests
    {
        [Fact]
        public void H3200ListsTheOrderLinesOfEachSlipWithSlipCustomerAndPeriodTotals()
        {
            Part008aTests.InDataArea(
                "INSERT INTO PelrinixTokuisaki VALUES ('000001', '一番商店', NULL, NULL, NULL), ('000002', '二番百貨店', NULL, NULL, NULL);" +
                // slip 11 (two lines at 10 % and 8 %, 4 of 10 shipped on the first), slip 12 (all shipped), slip 13 outside the dates
                "INSERT INTO PelrinixJuchu VALUES" +
                " (1, 1, 11, 20240410, 20240420, '000001', NULL, NULL, NULL, 1, 'A1', '商品A1', NULL, NULL, NULL, NULL, NULL, NULL, 10, 0, 500, 5000, 500, 300, 4, 0, 0, 0, 0, 0, 0)," +
                " (1, 2, 11, 20240410, 20240420, '000001', NULL, NULL, NULL, 1, 'B1', '商品B1', NULL, NULL, NULL, NULL, NULL, NULL, 1, 0, 1000, 1000, 80, 0, 0, 0, 0, 0, 0, 0, 0)," +
                " (2, 1, 12, 20240412, 20240425, '000002', NULL, NULL, NULL, 1, 'B1', '商品B1', NULL, NULL, NULL, NULL, NULL, NULL, 2, 0, 800, 1600, 160, 0, 2, 0, 0, 0, 0, 0, 0)," +
                " (3, 1, 13, 20240515, 20240530, '000001', NULL, NULL, NULL, 1, 'C1', '商品C1', NULL, NULL, NULL, NULL, NULL, NULL, 3, 0, 1000, 3000, 300, 0, 0, 0, 0, 0, 0, 0, 0);" +
                "INSERT INTO PelrinixSyohin (SyohinCode, SyohinMei, Tani) VALUES ('A1', '商品A1', '個');",
                (callerId, host, pdf) =>
                {
                    var form = Part008Tests.LaunchView<TORMETO.Pelrinix.Client.Report.H3200.MainForm>(host, "H3200", callerId);
                    // The form is cast to PelrinixReportViewFormBase to reach its
                    // ReportController, which is then cast to the controller for BEH3200Condition.
                    var controller = (PelrinixReportControllerBase<BEH3200Condition>)((PelrinixReportViewFormBase)form).ReportController;
                    // 受注金額 ticked in F6 出力設定: the screen shows its column, in the detail and the total rows
                    var table = (TORMETO.Pelrinix.UIParts.Table.PelrinixInquiryTable)typeof(PelrinixReportViewFormBase).GetField("PelrinixInquiryTable", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).GetValue(form);
                    Part008PdfPageTests.Tick(form, "受注金額");
                    // The mark column must have a width in the head, body and foot columns alike,
                    // so the ticked item reaches each part of the table.
                    Assert.All(new[] { table.ViewMain.HeadColumns, table.ViewMain.BodyColumns, table.ViewMain.FootColumns }, columns => Assert.True(columns["ColJuchuKingaku_ZeikomiMark"].TextWidth > 0));
                    var condition = controller.CurrentCondition;
                    condition.CalcDateFrom = new IntDate(20240401);
                    condition.CalcDateTo = new IntDate(20240430);
                    condition.Key1 = KomokuID.None;
                    // Key 2 by customer gives each customer a heading row and a customer total.
                    condition.Key2 = KomokuID.Torihikisaki;
                    condition.OutputOrderType = AcceptOrderType.All;

                    // Slip 13 is dated 2024/05/15, outside April, so only slips 11 and 12 are
                    // calculated.
                    List<BEH3200> rows = CPH3200Factory.Create().CalculateOutput(callerId, condition).Target;
                    var k = new { H = BEH3200.DataKubunType.Koumoku, M = BEH3200.DataKubunType.Meisai, D = BEH3200.DataKubunType.DenpyoKei, N = BEH3200.DataKubunType.DenpyoKeiHosoku, B = BEH3200.DataKubunType.BetsuKei, T = BEH3200.DataKubunType.KikanGoukei };
                    var plain = new[] { k.H, k.M, k.D, k.N, k.B, k.T };
                    // Only these six kinds are compared because the result also holds other kinds,
                    // such as the tax-rate breakdown rows checked below.
                    Assert.Equal(new[] { k.H, k.M, k.M, k.D, k.N, k.B, k.H, k.M, k.D, k.N, k.B, k.T }, rows.Where(r => plain.Contains(r.DataKubun)).Select(r => r.DataKubun).ToArray());
                    // Slip 11 totals 5,000 + 1,000 = 6,000, which is also customer 000001's total;
                    // slip 12 and customer 000002 are 1,600; the period is 6,000 + 1,600 = 7,600.
                    Assert.Equal(new[] { 6000m, 6000m, 1600m, 1600m, 7600m }, rows.Where(r => r.DataKubun == k.D || r.DataKubun == k.B || r.DataKubun == k.T).Select(r => r.JuchuKingaku));
                    // the period's tax-rate breakdown: 10 % on 6,600 (660), 8 % on 1,000 (80)
                    var rates = rows.Where(r => r.DataKubun == BEH3200.DataKubunType.KikanGoukeiZeiRitsuUchiwake).ToList();
                    Assert.Equal(new[] { 10m, 8m }, rates.Select(r => r.ZeiRitsu));
                    Assert.Equal(new[] { 6600m, 1000m, 660m, 80m }, rates.Select(r => r.JuchuKingaku).Concat(rates.Select(r => r.SotoZeigaku)));
                    // Only the first breakdown row carries IsTopTotal.
                    Assert.True(rates[0].IsTopTotal && !rates[1].IsTopTotal);
                    // 10 ordered less 4 shipped leaves 6, the second line none shipped leaves 1,
                    // slip 12's 2 of 2 leaves 0.
                    Assert.Equal(new[] { 6m, 1m, 0m }, rows.Where(r => r.DataKubun == k.M).Select(r => r.JuchuZansu));
                    // 単位 from the product master; 受注No2, which no order holds, is refused
                    Assert.Equal(new[] { "個", "", "" }, rows.Where(r => r.DataKubun == k.M).Select(r => r.Tani));
                    condition.IsJucNo2 = true;
                    Assert.Equal("BCH32001", CPH3200Factory.Create().CalculateOutput(callerId, condition).ErrorCode);
                    // Put back at once so the later calls are not refused too.
                    condition.IsJucNo2 = false;
                    BEH3200 period = rows.Single(r => r.DataKubun == k.T);
                    // Outside tax 500 + 80 + 160 = 740; the backlog 6 × 500 + 1 × 1,000 = 4,000.
                    Assert.Equal(new[] { 740m, 4600m, 4000m }, new[] { period.SotoZeigaku, period.Ararieki, period.JuchuZandaka });

                    // backlog only: the fully shipped slip of customer 2 is left out
                    condition.OutputOrderType = AcceptOrderType.ZanOnly;
                    rows = CPH3200Factory.Create().CalculateOutput(callerId, condition).Target;
                    // Slip 12 has nothing left to ship, so customer 000002 gets no heading row.
                    Assert.Equal(new[] { "000001" }, rows.Where(r => r.DataKubun == k.H).Select(r => r.TokuisakiCode));

                    // The order type is put back to all before displaying, and 合計 and 受注金額 are
                    // turned on for the screen.
                    condition.OutputOrderType = AcceptOrderType.All;
                    condition.IsGokei = true;
                    condition.IsJucKingaku = true;
                    controller.DisplayView();
                    var shown = ((TORMETO.Pelrinix.Client.Report.H3200.ViewDocument)controller.ViewDocument).ReportResult;
                    // the key-2 and period totals are shown once 合計 is on; the detail lines always
                    Assert.Equal(3, shown.Count(r => r.DataKubun == BEH3200.DataKubunType.Others));
                    // The shown period total matches the calculated 7,600.
                    Assert.Equal(7600m, shown.Single(r => r.DataKubun == BEH3200.DataKubunType.PeriodTotal).JuchuKingaku);
                    Part008aTests.AssertPdf(controller.OutputToFile(pdf), pdf);
                    form.Close();
                });
        }
    }
}
