/*
 * Seeds two suppliers and three simultaneous purchase-and-sale slips into a fresh data area, then
 * launches the S6C00 report form from the launcher. The form's controller condition is set to
 * April 2024, no grouping key and tax per slip. The rows are calculated through the client proxy
 * and checked for their kind order, the top-of-slip flag and amounts computed by the report's
 * DataHelper. Finally the view is displayed, printed to the PDF path handed to the callback, and
 * the form closed.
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
    /// Part 008 (S6 reports): launched from the launcher's menu into a data area made by Part008aTests.InDataArea,
    /// calculated through the client proxy, shown and printed to PDF by the report's own controller.
    /// </summary>
    [Collection("Part008a report log-on")]
    public class Part008S6Tests
    {
        /// <summary>A line of a simultaneous slip: kubun 0 purchase and sale, 1 sale only; the tax is a tenth of the amount.</summary>
        private static string Line(int dojiId, int gyo, int kubun, string syohin, decimal suryo, decimal kingaku)
        {
            // Each call yields one parenthesized VALUES tuple for PelrinixDojiMeisai, filled with
            // the slip id, row, kubun, item code and name, quantity and amount, and a tax of
            // amount / 10; for example, 3000 gets 300.
            return string.Format(" ({0}, {1}, {2}, 1, 1, 0, '{3}', '商品{3}', NULL, NULL, NULL, NULL, NULL, 0, 0, 0, NULL, 0, 0, 0, 0, NULL, 0, NULL, 0, 0, 0, 0, 0," +
                " 0, NULL, 0, 0, 0, {4}, NULL, 0, NULL, 0, {5}, {6}, 0, 0, 0, 0, 0, 0, 0, 0, 0, NULL, NULL, NULL)",
                dojiId, gyo, kubun, syohin, suryo, kingaku, kingaku / 10);
        }

        [Fact]
        public void S6C00ListsThePurchaseSlipsByPayeeWithTaxAndTotalsAndPrintsThemToPdf()
        {
            // Slip 3, dated 2024-05-05, lies outside the April range set below, and slip 1's 7777
            // line is sale-only, so neither should reach the purchase list.
            Part008aTests.InDataArea(
                "INSERT INTO PelrinixShiresaki VALUES ('S01', '一番物産', NULL, NULL, NULL), ('S02', '二番工業', NULL, NULL, NULL);" +
                "INSERT INTO PelrinixDoji (DojiId, DenpyoNo, SyoriKubun, Uriagebi, Shirebi, UriageNo, ShireNo, ShiresakiCode) VALUES" +
                " (1, 11, 1, 20240410, 20240410, 101, 201, 'S01'), (2, 12, 1, 20240412, 20240412, 102, 202, 'S02'), (3, 13, 1, 20240505, 20240505, 103, 203, 'S01');" +
                // slip 1 has a sale-only line; slip 3 is in May
                "INSERT INTO PelrinixDojiMeisai VALUES" + Line(1, 1, 0, "A1", 10, 3000) + "," + Line(1, 2, 0, "B1", 4, 1200) + "," + Line(1, 3, 1, "C1", 1, 7777) + "," +
                Line(2, 1, 0, "A1", 5, 500) + "," + Line(3, 1, 0, "A1", 1, 9) + ";",
                (callerId, host, pdf) =>
                {
                    var form = Part008Tests.LaunchView<TORMETO.Pelrinix.Client.Report.S6C00.MainForm>(host, "S6C0001", callerId);
                    var controller = (PelrinixReportControllerBase<BES6C00Condition>)((PelrinixReportViewFormBase)form).ReportController;
                    controller.CurrentCondition.CalcDateFrom = new IntDate(20240401);
                    controller.CurrentCondition.CalcDateTo = new IntDate(20240430);
                    controller.CurrentCondition.Key1 = KomokuID.None;
                    controller.CurrentCondition.OutputSyohizei = ZeiOutputType.Denpyo;

                    BusinessEntityResult<List<BES6C00>> rows = CPS6C00Factory.Create().CalculateOutput(callerId, controller.CurrentCondition);
                    // The status is asserted before Target is read, so a failed calculation
                    // reports its error message.
                    Assert.True(rows.Status == BusinessStatus.Ok, rows.ErrorMessage);
                    var k = new { H = BES6C00.DataKubunType.ShiharaisakiHead, D = BES6C00.DataKubunType.Data, Z = BES6C00.DataKubunType.Shohizei,
                        S = BES6C00.DataKubunType.Spot, G = BES6C00.DataKubunType.ShiharaisakiGou, T = BES6C00.DataKubunType.SumBalance };
                    // There is a block for S01 and then for S02, each with a head, its data lines,
                    // a tax row, a slip row and a payee total, followed by one grand total; S01
                    // has two data lines because its kubun 1 line is not listed.
                    Assert.Equal(new[] { k.H, k.D, k.D, k.Z, k.S, k.G, k.H, k.D, k.Z, k.S, k.G, k.T }, rows.Target.Select(r => r.DataKubun).ToArray());
                    // Only the first listed line of slip 1 carries the top-of-slip flag.
                    Assert.Equal(new[] { true, false }, rows.Target.Where(r => r.DataKubun == k.D && r.HeaderId == 1).Select(r => r.IsTopRowInDenpyo));
                    // slip total with its outer tax; the period total is what the footer shows
                    Assert.Equal(4620m, TORMETO.Pelrinix.Client.Report.S6C00.DataHelper.GetKingaku(controller.CurrentCondition, rows.Target[4]));
                    // The grand total adds S02's 500 + 50 to S01's 4620 (3000 + 1200 + 300 + 120),
                    // giving 5170.
                    Assert.Equal(5170m, TORMETO.Pelrinix.Client.Report.S6C00.DataHelper.GetKingaku(controller.CurrentCondition, rows.Target.Last()));

                    controller.DisplayView();
                    // DisplayView has filled the view before the PDF is written.
                    Part008aTests.AssertPdf(controller.OutputToFile(pdf), pdf);
                    form.Close();
                });
        }
    }
}
