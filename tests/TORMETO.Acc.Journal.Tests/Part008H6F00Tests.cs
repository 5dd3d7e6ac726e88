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
    /// H6F00 未決済一覧表: launched from the launcher's menu into a data area made by Part008aTests.InDataArea, its condition
    /// dialog answered; the sales settled through a payment service are listed by settlement date with the fee, its tax and
    /// the amount to collect, shown and printed to PDF by the report's own controller.
    /// </summary>
    [Collection("Part008a report log-on")]
    public class Part008H6F00Tests
    {
        [Fact]
        public void H6F00ListsTheSettlementServiceSalesBySettlementDateWithTheAmountToCollectAndPrintsThemToPdf()
        {
            Part008aTests.InDataArea(
                "INSERT INTO PelrinixTokuisaki (TokuisakiCode, TokuisakiMei1) VALUES ('T1', '一番商店'), ('K1', 'カード決済会社');" +
                "INSERT INTO PelrinixUriageShiwake (ShiwakeId, Hizuke, BumonCode, SyuBumonCode, AiteKubun, ZeiKubun, ZeiRitsu, Kingaku, Zeigaku," +
                " Choseigaku, SyohizeiChoseigaku, Fee, FeeZeiKubun, FeeZeiRitsu, FeeZeigaku, DenpyoNo, TokuisakiCode, KessaikaisyaCode, Kessaibi, KessaiTekiyo) VALUES" +
                // settled on 5/15: a sale with tax added (11,000) less a fee of 300 and its tax 30 added; a sale with tax included less a fee with tax included
                " (1, 20240410, 'B1', 'B1', 4, 0, 10, 10000, 1000, 0, 0, 300, 0, 10, 30, 101, 'T1', 'K1', 20240515, 'カード')," +
                " (2, 20240412, 'B1', 'B1', 4, 1, 10, 5500, 500, 0, 0, 110, 1, 10, 10, 102, 'T1', 'K1', 20240515, NULL)," +
                // settled on 5/31, and a cash sale that is not settled through the service
                " (3, 20240420, 'B1', 'B1', 4, 0, 10, 2000, 200, 0, 0, 0, 2, 0, 0, 103, 'T1', 'K1', 20240531, NULL)," +
                " (4, 20240421, 'B1', 'B1', 1, 0, 10, 3000, 300, 0, 0, 0, 2, 0, 0, 104, 'T1', NULL, NULL, NULL);",
                (callerId, host, pdf) =>
                {
                    var form = Part008hTests.LaunchView<TORMETO.Pelrinix.Client.Report.H6F00.MainForm>(host, "H6F0001", callerId);
                    var controller = (PelrinixReportControllerBase<BEH6F00Condition>)form.ReportController;
                    BEH6F00Condition condition = controller.CurrentCondition;
                    condition.UriagebiFrom = new IntDate(20240401);
                    condition.UriagebiTo = new IntDate(20240430);
                    condition.Key1 = KomokuID.None;
                    condition.Key2 = KomokuID.None;
                    condition.Key3 = KomokuID.PelrinixKesaiSyain;   // 決済日順

                    BusinessEntityResult<List<BEH6F00>> rows = CPH6F00Factory.Create().CalculateOutput(callerId, condition);
                    Assert.True(rows.Status == BusinessStatus.Ok, rows.ErrorMessage);
                    var k = new { D = BEH6F00.DataKubunType.Tokuisaki, T = BEH6F00.DataKubunType.Key3Total, T2 = BEH6F00.DataKubunType.Key3Total2,
                        K = BEH6F00.DataKubunType.KikanTotal, K2 = BEH6F00.DataKubunType.KikanTotal2 };
                    Assert.Equal(new[] { k.D, k.D, k.T, k.T2, k.D, k.T, k.T2, k.K, k.K2 }, rows.Target.Select(r => r.DataKubun).ToArray());
                    Assert.Equal("一番商店/カード決済会社", rows.Target[0].TokuisakiMei1 + "/" + rows.Target[0].KessaikaisyaMei1);
                    // 11,000 - 300 - 30; 5,500 - 110 (its tax 10 inside); the 5/15 total; the period total
                    Assert.Equal(new[] { 10670m, 5390m, 16060m }, rows.Target.Take(3).Select(r => r.Kaisyugaku));
                    Assert.Equal("30/10", rows.Target[2].FeeSotoZeigaku.ToString("0") + "/" + rows.Target[2].FeeUchiZeigaku.ToString("0"));
                    Assert.Equal(18260m, rows.Target[7].Kaisyugaku);

                    // only those settled in May up to the 20th
                    condition.KessaibiFrom = new IntDate(20240501);
                    condition.KessaibiTo = new IntDate(20240520);
                    Assert.Equal(new[] { 101, 102 }, CPH6F00Factory.Create().CalculateOutput(callerId, condition).Target
                        .Where(r => r.DataKubun == k.D).Select(r => r.DenpyoNo));
                    condition.KessaibiFrom = IntDate.None;
                    condition.KessaibiTo = IntDate.None;
                    // a range of slip numbers keeps 102 and 103; the journal holds no customer kana, so a range on it is refused
                    condition.Hani1 = KomokuID.DenpyoNo1;
                    condition.Hani1From = "102";
                    condition.Hani1To = "103";
                    Assert.Equal(new[] { 102, 103 }, CPH6F00Factory.Create().CalculateOutput(callerId, condition).Target
                        .Where(r => r.DataKubun == k.D).Select(r => r.DenpyoNo));
                    condition.Hani1 = KomokuID.TokuisakiKana;
                    Assert.Equal("未決済一覧表はこの項目で範囲を指定できません。", CPH6F00Factory.Create().CalculateOutput(callerId, condition).ErrorMessage);
                    condition.Hani1 = KomokuID.None;

                    controller.DisplayView();
                    var view = (TORMETO.Pelrinix.Client.Report.H6F00.ViewDocument)form.ViewDocument;
                    Assert.Equal(3, view.ViewCount);
                    // the screen's footer shows the period total to collect and the fee tax added
                    Assert.Equal("18,260 <30>", view.GetDisplayValue(BEH6F00.DataKubunType.Total1, "KaisyuGaku") + " " + view.GetDisplayValue(BEH6F00.DataKubunType.Total1, "FeeTax"));
                    Part008aTests.AssertPdf(controller.OutputToFile(pdf), pdf);
                    // the customer and settlement-company orders print with their own layouts
                    foreach (KomokuID order in new[] { KomokuID.PelrinixKesaiKaisya, KomokuID.PelrinixKesaikaisyaKey })
                    {
                        condition.Key3 = order;
                        controller.DisplayView();
                        Part008aTests.AssertPdf(controller.OutputToFile(pdf), pdf);
                    }
                    // the table style (its own document and row kinds) of each order
                    controller.OutputCondition.OtherOutputCondition.IsTabular = true;
                    foreach (KomokuID order in new[] { KomokuID.PelrinixKesaiSyain, KomokuID.PelrinixKesaiKaisya, KomokuID.PelrinixKesaikaisyaKey })
                    {
                        condition.Key3 = order;
                        Part008aTests.AssertPdf(controller.OutputToFile(pdf), pdf);
                        Assert.Contains("10,670", PdfText.Read(pdf));
                    }
                    form.Close();
                });
        }
    }
}
