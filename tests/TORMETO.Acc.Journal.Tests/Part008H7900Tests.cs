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
    /// Part 008, H7900 (仕訳集計表, sales side) and S3A00: launched from the launcher's menu into a data area made by
    /// Part008aTests.InDataArea, calculated through the client proxy and printed to PDF by the report's own controller.
    /// </summary>
    [Collection("Part008a report log-on")]
    public class Part008H7900Tests
    {
        [Fact]
        public void H7900SumsTheSalesAndReceiptJournalsByDepartmentAndPrintsThemToPdf()
        {
            Part008aTests.InDataArea(
                "INSERT INTO PelrinixEmsb VALUES ('001', '営業一課'), ('002', '営業二課');" +
                // sales: 001 on account 1000 + 100 tax at 10 %; 001 through a settlement service 540 with 40 tax included at 8 %,
                // its fee 50 + 5 tax; 002 in cash 300 tax-free; one in May
                "INSERT INTO PelrinixUriageShiwake VALUES (1, 20240410, '001', '001', 0, 0, 10, 1000, 100, 0, 0, 0, 0, 0, 0)," +
                " (2, 20240411, '001', '001', 4, 1, 8, 540, 40, 0, 0, 50, 0, 10, 5), (3, 20240412, '002', '001', 1, 2, 0, 300, 0, 0, 0, 0, 0, 0, 0)," +
                " (4, 20240501, '001', '001', 0, 0, 10, 9999, 999, 0, 0, 0, 0, 0, 0);" +
                // receipts: 1100 by transfer on the receivables (001), 500 in cash as an advance received (002)
                "INSERT INTO PelrinixNyukinShiwake VALUES (1, 20240420, '001', '001', 0, 3, 1100), (2, 20240421, '002', '001', 2, 1, 500);",
                (callerId, host, pdf) =>
                {
                    var form = Part008Tests.Launch<TORMETO.Pelrinix.Client.Report.H7900.MainForm>(host, "H7900", callerId);
                    var controller = (PelrinixReportControllerBase<BEH7900Condition>)form.ReportController;
                    controller.CurrentCondition.CalcDateFrom = new IntDate(20240401);
                    controller.CurrentCondition.CalcDateTo = new IntDate(20240430);
                    controller.CurrentCondition.Key1 = KomokuID.KomokuIDNone;

                    List<BEH7900CL> rows = CPH7900Factory.Create().CalculateOutput(callerId, controller.CurrentCondition).Target;
                    Assert.Equal("Karikata Kashikata Kashikata KashikataLine Nyukin Nyukin", string.Join(" ", rows.Select(r => r.DataKubun)));
                    // debit: 1100 on account, 300 cash, the service's 540 less its fee and the fee's tax
                    Assert.Equal(new[] { 1100m, 300m, 485m, 1940m, 5m }, new[] { rows[0].Urikakekin, rows[0].Genkin, rows[0].Kessai, rows[0].Gokei, rows[0].UriageKessaiSotoZeiGokei });
                    Assert.Equal(BEH7900KessaiInfo.ZeiType.Soto, rows[0].UriageKessaiInfoList.Single().FeeZeiType);
                    Assert.Equal(TaxKind.Keigen, rows[2].ZeiSyubetsu);
                    // without tax: 1000 + (540 - 40) + 300; tax: 100 + 40
                    Assert.Equal(new[] { 1800m, 140m }, new[] { rows[3].ZeinukiGokei, rows[3].SyohizeiGokei });
                    Assert.Equal(new[] { 1100m, 500m }, new[] { rows[4].NyukinFurikomi, rows[5].NyukinGenkin });
                    Assert.Equal(NSKamokuType.Maeuke, rows[5].Kamoku);

                    // by the slip's department, the range 002 only: its cash sale and its advance received
                    controller.CurrentCondition.Key1 = KomokuID.Tantobumon;
                    controller.CurrentCondition.Hani1From = "002";
                    rows = CPH7900Factory.Create().CalculateOutput(callerId, controller.CurrentCondition).Target;
                    Assert.Equal("002/営業二課/Karikata/300 002/営業二課/Kashikata/0 002/営業二課/KashikataLine/300 002/営業二課/Nyukin/500", string.Join(" ", rows.Select(r =>
                        r.Key1Code + "/" + r.Key1Mei + "/" + r.DataKubun + "/" + (r.Gokei + r.ZeinukiGokei + r.NyukinGenkin).ToString("0"))));

                    Part008aTests.AssertPdf(controller.OutputToFile(pdf), pdf);
                    form.Close();
                });
        }
    }
}
