using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using TORMETO.BaseFramework;
using TORMETO.Pelrinix.BusinessEntity;
using TORMETO.Pelrinix.ClientProxy;
using TORMETO.Pelrinix.Common;
using Xunit;

namespace TORMETO.Acc.Journal.Tests
{
    /// <summary>
    /// S2400 出荷一覧表 and S4A00 仕入明細表 on the PostgreSQL that scripts/start-postgres.sh starts: launched from the menu into a
    /// data area created through the framework, its condition dialog answered, its rows checked, shown and printed to PDF.
    /// </summary>
    public class Part008S2400Tests
    {
        [Fact]
        public void S2400TotalsTheShipmentsByCustomerAndProductAndPrintsThemToPdf()
        {
            Part008hTests.InDataArea(
                "INSERT INTO PelrinixTokuisaki VALUES ('000001', '一番商店', NULL, NULL, NULL), ('000002', '二番百貨店', '本店', NULL, NULL);" +
                "INSERT INTO PelrinixSyohin (SyohinCode, SyohinMei, SyohinMei2, SyohinKubun1) VALUES ('P1', '商品一', '一の名前２', 'K1');" +
                "INSERT INTO PelrinixZaiko (SokoCode, SyohinCode, LotNo, SyohinMei, Tani, Suryo, SuryoKeta, HyokaTanka, TankaKeta, LocationNo) VALUES ('S1', 'P1', '', '商品一', '個', 50, 0, 100, 0, 'A-01');" +
                // slip 11 (two lines) and 12 to 000001, slip 13 to 000002; slip 14 is shipped in May. P2 is not in the product master.
                "INSERT INTO PelrinixSyuka VALUES" +
                " (1, 1, 11, 20240405, '000001', 'B1', 'T1', 'S1', NULL, 'P1', '商品一', '一の名前２', NULL, NULL, NULL, NULL, 0, 0, 0, 10, 0, '個', 100, 0, 1000, 100, NULL)," +
                " (1, 2, 11, 20240405, '000001', 'B1', 'T1', 'S1', NULL, 'P2', '商品二', NULL, NULL, NULL, NULL, NULL, 0, 0, 0, 5, 0, '個', 100, 0, 500, 50, NULL)," +
                " (2, 1, 12, 20240410, '000001', 'B1', 'T1', 'S1', NULL, 'P1', '商品一', '一の名前２', NULL, NULL, NULL, NULL, 0, 0, 0, 20, 0, '個', 100, 0, 2000, 200, NULL)," +
                " (3, 1, 13, 20240415, '000002', 'B1', 'T1', 'S1', NULL, 'P2', '商品二', NULL, NULL, NULL, NULL, NULL, 0, 0, 0, 3, 0, '個', 100, 0, 300, 30, NULL)," +
                " (4, 1, 14, 20240505, '000002', 'B1', 'T1', 'S1', NULL, 'P2', '商品二', NULL, NULL, NULL, NULL, NULL, 0, 0, 0, 9, 0, '個', 100, 0, 900, 90, NULL);",
                (callerId, host) =>
                {
                    var form = Part008hTests.LaunchView<TORMETO.Pelrinix.Client.Report.S2400.MainForm>(host, "S240001", callerId);
                    var controller = (PelrinixReportControllerBase<BES2400Condition>)form.ReportController;
                    BES2400Condition condition = controller.CurrentCondition;
                    condition.CalcDateFrom = new IntDate(20240401);
                    condition.CalcDateTo = new IntDate(20240430);
                    // H = key-2 heading, D = row of key 3, X = managed-out product, K = key-2 total, T = period total
                    Func<string> rows = () =>
                    {
                        BusinessEntityResult<List<BES2400>> result = CPS2400Factory.Create().CalculateOutput(callerId, condition);
                        Assert.True(result.Status == BusinessStatus.Ok, result.ErrorMessage);
                        return string.Join(" ", result.Target.Select(r =>
                            (r.DataKubun == BES2400.DataKubunType.Key2Header ? "H" + r.Key2Code
                            : r.DataKubun == BES2400.DataKubunType.Data ? "D" + r.Key3Code
                            : r.DataKubun == BES2400.DataKubunType.KanriGaiMeisai ? "X" + r.Key3Code
                            : r.DataKubun == BES2400.DataKubunType.Key2Total ? "K"
                            : r.DataKubun == BES2400.DataKubunType.KikanTotal ? "T" : "?")
                            + "/" + r.Syukasu.ToString("0") + "/" + r.Kingaku.ToString("0")));
                    };

                    // by customer (the first layout): April's shipments only
                    Assert.Equal("D000001/35/3500 D000002/3/300 T/38/3800", rows());
                    string pdf = Path.Combine(Path.GetTempPath(), "s2400" + Guid.NewGuid().ToString("N") + ".pdf");
                    try
                    {
                        Part008aTests.AssertPdf(controller.OutputToFile(pdf), pdf);
                        File.Delete(pdf);

                        // products of each customer: P2 has no master, so it is a managed-out row; printed with the product layout
                        condition.Key2 = KomokuID.Tokuisaki;
                        condition.Key3 = KomokuID.Syohin;
                        condition.IsSyohinMei2 = true;
                        Assert.True(condition.InjiTypeSyohin);
                        Assert.Equal("H000001/0/0 DP1/30/3000 XP2/5/500 K/35/3500 H000002/0/0 XP2/3/300 K/3/300 T/38/3800", rows());
                        Part008aTests.AssertPdf(controller.OutputToFile(pdf), pdf);
                        // as a table (表印刷)
                        controller.OutputCondition.OtherOutputCondition.IsTabular = true;
                        Part008aTests.AssertPdf(controller.OutputToFile(pdf), pdf);
                        controller.OutputCondition.OtherOutputCondition.IsTabular = false;
                    }
                    finally
                    {
                        File.Delete(pdf);
                    }

                    // a key on the product's class groups by the class its master holds (P2 has none)
                    condition.Key1 = KomokuID.SyohinKubun1;
                    Assert.Equal(new[] { "/800", "K1/3000" }, CPS2400Factory.Create().CalculateOutput(callerId, condition).Target
                        .Where(r => r.DataKubun == BES2400.DataKubunType.Key1Total).Select(r => r.Key1Code + "/" + r.Kingaku.ToString("0")));
                    // and on 主棚番 by the location the stock of the shipping warehouse gives the product
                    condition.Key1 = KomokuID.SyuTanaban;
                    Assert.Equal(new[] { "/800", "A-01/3000" }, CPS2400Factory.Create().CalculateOutput(callerId, condition).Target
                        .Where(r => r.DataKubun == BES2400.DataKubunType.Key1Total).Select(r => r.Key1Code + "/" + r.Kingaku.ToString("0")));
                    condition.Key1 = KomokuID.None;

                    // on the screen: the product rows, each with its name-2 line
                    controller.DisplayView();
                    var shown = ((TORMETO.Pelrinix.Client.Report.S2400.ViewDocument)form.ViewDocument).ReportResult;
                    Assert.Equal(new[] { "P1", "一の名前２", "P2", "", "P2", "" },
                        shown.Where(r => r.DataKubun == BES2400.DataKubunType.Data || r.DataKubun == BES2400.DataKubunType.KanriGaiMeisai
                            || r.DataKubun == BES2400.DataKubunType.Key3SyohinMei2)
                            .Select(r => r.DataKubun == BES2400.DataKubunType.Key3SyohinMei2 ? r.SyohinMei2 : r.Key3Code));
                    form.Close();
                });
        }

        /// <summary>A purchase line of a simultaneous slip (purchase and sale, booked to 仕入) with its tax at 10 %.</summary>
        private static string PurchaseLine(int dojiId, string syohin, decimal suryo, decimal kingaku)
        {
            return string.Format(" ({0}, 1, 0, 1, 1, 0, '{1}', '商品{1}', NULL, NULL, NULL, NULL, NULL, 0, 0, 0, NULL, 0, 0, 0, 0, NULL, 0, NULL, 0, 0, 0, 0, 0," +
                " 0, NULL, 0, 0, 0, {2}, '個', 0, NULL, 0, {3}, {4}, 0, 0, 0, 0, 0, 0, 0, 0, 0, NULL, NULL, NULL)", dojiId, syohin, suryo, kingaku, kingaku / 10);
        }

        [Fact]
        public void S4A00ListsThePurchasesBySupplierWithSlipTotalsAndPrintsThemToPdf()
        {
            Part008hTests.InDataArea(
                "INSERT INTO PelrinixShiresaki VALUES ('S01', '一番物産', NULL, NULL, NULL), ('S02', '二番工業', NULL, NULL, NULL);" +
                // slips 1 and 2 from S01, 3 from S02; 4 is in May
                "INSERT INTO PelrinixDoji (DojiId, DenpyoNo, SyoriKubun, Uriagebi, Shirebi, UriageNo, ShireNo, ShiresakiCode) VALUES" +
                " (1, 11, 1, 20240410, 20240410, 101, 201, 'S01'), (2, 12, 1, 20240412, 20240412, 102, 202, 'S01')," +
                " (3, 13, 1, 20240415, 20240415, 103, 203, 'S02'), (4, 14, 1, 20240505, 20240505, 104, 204, 'S01');" +
                "INSERT INTO PelrinixDojiMeisai VALUES" + PurchaseLine(1, "A1", 10, 3000) + "," + PurchaseLine(2, "B1", 4, 1200) + "," +
                PurchaseLine(3, "A1", 5, 500) + "," + PurchaseLine(4, "A1", 1, 9) + ";",
                (callerId, host) =>
                {
                    var form = Part008hTests.LaunchView<TORMETO.Pelrinix.Client.Report.S4A00.MainForm>(host, "S4A0001", callerId);
                    var controller = (PelrinixReportControllerBase<BES4A00Condition>)form.ReportController;
                    BES4A00Condition condition = controller.CurrentCondition;
                    condition.CalcDateFrom = new IntDate(20240401);
                    condition.CalcDateTo = new IntDate(20240430);
                    condition.KmkFlg = KmkFlg.仕入;
                    // H = supplier heading, D = purchase line (slip no), 1/2 = slip total and its tax, K/k = supplier total and its tax, T/t = period
                    BusinessEntityResult<List<BES4A00>> result = CPS4A00Factory.Create().CalculateOutput(callerId, condition);
                    Assert.True(result.Status == BusinessStatus.Ok, result.ErrorMessage);
                    Assert.Equal("HS01 D201/3000 1/3000 2/300 D202/1200 1/1200 2/120 K/4200 k/420 HS02 D203/500 1/500 2/50 K/500 k/50 T/4700 t/470",
                        string.Join(" ", result.Target.Select(r =>
                            r.DataKubun == BES4A00.DataKubunType.通常 ? "H" + r.Key2Code
                            : (r.DataKubun == BES4A00.DataKubunType.スポット ? "D" + r.DenpyoNo
                            : r.DataKubun == BES4A00.DataKubunType.伝票１行目 ? "1" : r.DataKubun == BES4A00.DataKubunType.伝票２行目 ? "2"
                            : r.DataKubun == BES4A00.DataKubunType.計１ ? "K" : r.DataKubun == BES4A00.DataKubunType.ブレイク１小 ? "k"
                            : r.DataKubun == BES4A00.DataKubunType.計３ ? "T" : r.DataKubun == BES4A00.DataKubunType.ブレイク３小 ? "t" : "?")
                            + "/" + r.Kingaku.ToString("0"))));

                    // with the breakdown by tax rate: before the period total, its 10 % part and that part's tax
                    condition.IsZeiRitsu = true;
                    condition.IsZeiRitsuBetsuUchiwake = true;
                    List<BES4A00> byRate = CPS4A00Factory.Create().CalculateOutput(callerId, condition).Target;
                    Assert.Equal(new[] { BES4A00.DataKubunType.ブレイク３計, BES4A00.DataKubunType.ブレイク３税率小, BES4A00.DataKubunType.計３, BES4A00.DataKubunType.ブレイク３小 },
                        byRate.Skip(byRate.Count - 4).Select(r => r.DataKubun).ToArray());
                    Assert.Equal("10/4700 10/470 0/4700 0/470", string.Join(" ", byRate.Skip(byRate.Count - 4).Select(r => r.ZeiRitsu.ToString("0") + "/" + r.Kingaku.ToString("0"))));

                    string pdf = Path.Combine(Path.GetTempPath(), "s4a00" + Guid.NewGuid().ToString("N") + ".pdf");
                    try
                    {
                        Part008aTests.AssertPdf(controller.OutputToFile(pdf), pdf);
                        // by product: no slip totals, the product layout
                        condition.Key2 = KomokuID.Key2_Syohin;
                        Assert.DoesNotContain(CPS4A00Factory.Create().CalculateOutput(callerId, condition).Target, r => r.DataKubun == BES4A00.DataKubunType.伝票１行目);
                        Part008aTests.AssertPdf(controller.OutputToFile(pdf), pdf);
                    }
                    finally
                    {
                        File.Delete(pdf);
                    }

                    // on the screen: the purchase lines of both products
                    controller.DisplayView();
                    var shown = ((TORMETO.Pelrinix.Client.Report.S4A00.ViewDocument)form.ViewDocument).ReportResult;
                    Assert.Equal(new[] { "A1", "A1", "B1" }, shown.Where(r => r.DataKubun == BES4A00.DataKubunType.スポット).Select(r => r.SyohinCode));
                    form.Close();
                });
        }

        [Fact]
        public void S4A00PrintGivesTheRefusalOfAKeyItsScreenRefuses()
        {
            Part008Tests.InDataArea(20260401, Part008OutputKeysTests.Seed("purchase-stock-dec.txt"), (callerId, host, pdf) =>
            {
                var form = Part008Tests.LaunchView<PelrinixReportViewFormBase>(host, "S4A0001", callerId);
                List<string> screen = Part008KeysTests.Condition(form, dialog =>
                    ((TORMETO.Pelrinix.UIParts.Label.PelrinixBunruiItems)dialog.Controls.Find("PelrinixBunruiItems", true).Single()).SelectIDGoto = KomokuID.Key1_Country);
                List<string> print = Part008OutputKeysTests.Press(form, Keys.F10, pdf);
                form.Close();
                // the purchase slips hold no country: 毎 国 is refused on the screen and by F10, not printed as no data
                Assert.Equal(new[] { "仕入明細表はこの分類項目で集計できません。" }, screen);
                Assert.Equal(new[] { ": 仕入明細表はこの分類項目で集計できません。" }, print);
            });
        }

        [Fact]
        public void S2300AndS2400PrintGiveTheRefusalOfAKeyTheirScreensRefuse()
        {
            Part008Tests.InDataArea(20260401, Part008OutputKeysTests.Seed("purchase-stock-dec.txt"), (callerId, host, pdf) =>
            {
                foreach (var report in new[] { Tuple.Create("S230001", KomokuID.BumonBunrui, "出荷明細表"), Tuple.Create("S240001", KomokuID.Bumon1, "出荷一覧表") })
                {
                    var form = Part008Tests.LaunchView<PelrinixReportViewFormBase>(host, report.Item1, callerId);
                    List<string> screen = Part008KeysTests.Condition(form, dialog =>
                        Part004bTests.AllControls(dialog).OfType<TORMETO.Pelrinix.UIParts.Label.PelrinixBunruiItems>().Single().SelectIDGoto = report.Item2);
                    List<string> print = Part008OutputKeysTests.Press(form, Keys.F10, pdf);
                    form.Close();
                    // the shipments hold no department class: 毎 部門分類 is refused on the screen and by F10, not printed as no data
                    Assert.Equal(new[] { report.Item3 + "はこの分類項目で集計できません。" }, screen);
                    Assert.Equal(new[] { ": " + report.Item3 + "はこの分類項目で集計できません。" }, print);
                }
            });
        }
    }
}
