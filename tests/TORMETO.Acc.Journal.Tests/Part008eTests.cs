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
    /// Part 008, H reports: each is launched from the menu into a data area of its own, its condition
    /// dialog answered, its rows checked and printed to PDF through its own controller.
    /// </summary>
    [Collection("Part008b report log-on")]
    public class Part008eTests
    {
        [Fact]
        public void H5400ListsTheBillsDueInThePeriodByCollectionKindAndPrintsThemToPdf()
        {
            int today = (int)IntDate.Today;
            int billed = (int)IntDate.Today.AddDays(-30);
            Part008b2Tests.InDataArea(
                // 000001 pays by transfer (5), 000002 in cash (3), 000003 by bill (1).
                "INSERT INTO PelrinixTokuisaki (TokuisakiCode, TokuisakiMei1, KaisyuSyubetsu, KaisyuHoho) VALUES ('000001', '一番商店', 5, 2), ('000002', '二番百貨店', 3, 0), ('000003', '三番商会', 1, 1);" +
                "INSERT INTO PelrinixSeikyu VALUES ('000001', " + billed + ", 1000, 500, " + today + "), ('000002', " + billed + ", 0, 800, " + today + "), ('000003', " + billed + ", 0, 300, " + today + ");" +
                // receipts after the bill, of any kind, lower its unpaid balance.
                "INSERT INTO PelrinixNyukin VALUES (1, 1, " + (int)IntDate.Today.AddDays(-10) + ", '000001', 1200, NULL), (2, 1, " + (int)IntDate.Today.AddDays(-5) + ", '000002', 300, 4);" +
                // 000001's bill period sold 400+40 at 10% and 100+8 at 8%.
                "INSERT INTO PelrinixUriage VALUES (1, 1, " + (int)IntDate.Today.AddDays(-35) + ", '000001', 'S1', 400, 40), (1, 2, " + (int)IntDate.Today.AddDays(-35) + ", '000001', 'S2', 100, 8);",
                (callerId, host, pdf) =>
                {
                    var form = Part008b2Tests.LaunchView<TORMETO.Pelrinix.Client.Report.H5400.MainForm>(host, "H5400", callerId);
                    var controller = (PelrinixReportControllerBase<BEH5400Condition>)((PelrinixReportViewFormBase)form).ReportController;
                    controller.CurrentCondition.IsTegata = false;

                    // details (1) of the day, the collection-day total (3), the period total (9); 000003 pays by bill, not chosen;
                    // the amount due stands in the column of the customer's collection kind.
                    BusinessEntityResult<List<BEH5400>> rows = CPH5400Factory.Create().CalculateOutput(callerId, controller.CurrentCondition);
                    Assert.Equal("1/000001/1500/1500/0/300 1/000002/800/0/0/500 3//2300/1500/0/800 9//2300/1500/0/800",
                        string.Join(" ", rows.Target.Select(r => (int)r.DataKubun + "/" + r.TokuisakiCode + "/" + r.KaisyuYoteigaku.ToString("0") + "/" + r.Furikomi.ToString("0") + "/" + r.Kogite.ToString("0") + "/" + r.MisyuZandaka.ToString("0"))));

                    Part008b2Tests.AssertPdf(controller.OutputToFile(pdf), pdf);

                    // with the tax-rate breakdown each row is followed by its sales per rate (2 = a bill's breakdown).
                    controller.CurrentCondition.IsZeiritsuUchiwake = true;
                    rows = CPH5400Factory.Create().CalculateOutput(callerId, controller.CurrentCondition);
                    Assert.Equal("10/440 8/108", string.Join(" ", rows.Target.Where(r => (int)r.DataKubun == 2).Select(r => r.ZeiRitsu.ToString("0") + "/" + r.KaisyuYoteigaku.ToString("0"))));
                    Part008b2Tests.AssertPdf(controller.OutputToFile(pdf), pdf);
                    controller.CurrentCondition.Key1 = KomokuID.Keiri1;
                    Assert.True(CPH5400Factory.Create().CalculateOutput(callerId, controller.CurrentCondition).Status == BusinessStatus.Error);
                    form.Close();
                });
        }
        [Fact]
        public void H7400ListsTheReceivableBalancesWritesThemToATextFileAndPrintsThemToPdf()
        {
            IntDate today = IntDate.Today;
            Part008b2Tests.InDataArea(
                "INSERT INTO PelrinixTokuisaki (TokuisakiCode, TokuisakiMei1, KaisyuSyubetsu) VALUES ('000001', '一番商店', 5), ('000002', '二番百貨店', 3);" +
                // 000001 sold 1100 before the period; in it 2000+200 at 10% and 500+40 at 8%. 000002 sold 300+30 in the period.
                "INSERT INTO PelrinixUriage VALUES (1, 1, " + (int)today.AddDays(-40) + ", '000001', 'S1', 1000, 100), (2, 1, " + (int)today.AddDays(-5) + ", '000001', 'S1', 2000, 200)," +
                " (2, 2, " + (int)today.AddDays(-5) + ", '000001', 'S2', 500, 40), (3, 1, " + (int)today + ", '000002', 'S1', 300, 30);" +
                // 000001 paid 500 without a kind (its own kind, transfer); 000002 paid 100 by cheque (4).
                "INSERT INTO PelrinixNyukin VALUES (1, 1, " + (int)today.AddDays(-3) + ", '000001', 500, NULL), (2, 1, " + (int)today + ", '000002', 100, 4);" +
                // a bill of 000001 falls due after the period.
                "INSERT INTO PelrinixTegata VALUES (1, 1, " + (int)today.AddDays(-2) + ", '000001', 1, " + (int)today.AddDays(30) + ", 700, 'T1', NULL, 0, 0);",
                (callerId, host, pdf) =>
                {
                    var form = Part008b2Tests.LaunchView<TORMETO.Pelrinix.Client.Report.H7400.MainForm>(host, "H7400", callerId);
                    var controller = (PelrinixReportControllerBase<BEH7400Condition>)((PelrinixReportViewFormBase)form).ReportController;
                    controller.CurrentCondition.CalcDateFrom = today.AddDays(-30);
                    controller.CurrentCondition.CalcDateTo = today;

                    // A previous balance, B receipts, C sales, D tax, E balance, sales receivables (E + bills); 7 is the period total.
                    BusinessEntityResult<List<BEH7400>> rows = CPH7400Factory.Create().CalculateOutput(callerId, controller.CurrentCondition);
                    Assert.Equal("1/000001/1100/500/2500/240/3340/4040 1/000002/0/100/300/30/230/230 7//1100/600/2800/270/3570/4270",
                        string.Join(" ", rows.Target.Select(r => (int)r.DataKubun + "/" + r.TokuisakiCode + "/" + r.KurikoshiZandaka.ToString("0") + "/" + r.NyukinGokei.ToString("0") + "/" +
                            r.Uriagedaka.ToString("0") + "/" + r.SyohizeiTo.ToString("0") + "/" + r.SashihikiZandaka.ToString("0") + "/" + r.UriageSaiken.ToString("0"))));

                    string csv = System.IO.Path.ChangeExtension(pdf, ".csv");
                    try
                    {
                        // CreateTextFile reads the rows and rates before it asks for the file; the test does the same, then writes the file.
                        var setUsingZeiritsuList = controller.GetType().GetMethod("SetUsingZeiritsuList", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic);
                        // first, 税率別内訳 for the customers with a balance, in a period long before the slips: no row, and no rate
                        controller.CurrentCondition.IsZeiritsuUchiwake = controller.CurrentCondition.IsZandakaTokuisaki = true;
                        controller.CurrentCondition.CalcDateFrom = controller.CurrentCondition.CalcDateTo = today.AddYears(-1);
                        setUsingZeiritsuList.Invoke(controller, null);
                        Assert.True(controller.OutputToTextFile(csv).Status == BusinessStatus.Ok);
                        controller.CurrentCondition.IsZeiritsuUchiwake = controller.CurrentCondition.IsZandakaTokuisaki = false;
                        controller.CurrentCondition.CalcDateFrom = today.AddDays(-30);
                        controller.CurrentCondition.CalcDateTo = today;
                        setUsingZeiritsuList.Invoke(controller, null);
                        Assert.True(controller.OutputToTextFile(csv).Status == BusinessStatus.Ok);
                        string[] lines = System.IO.File.ReadAllLines(csv, System.Text.Encoding.GetEncoding(932));
                        Assert.Equal(4, lines.Length);
                        Assert.Contains("\"000001\"", lines[1]);
                    }
                    finally
                    {
                        System.IO.File.Delete(csv);
                    }
                    Part008b2Tests.AssertPdf(controller.OutputToFile(pdf), pdf);
                    form.Close();
                });
        }
    }
}
