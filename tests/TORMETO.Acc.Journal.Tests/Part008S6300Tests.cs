using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using TORMETO.BaseFramework;
using TORMETO.Controls;
using TORMETO.Pelrinix.BusinessEntity;
using TORMETO.Pelrinix.ClientProxy;
using TORMETO.Pelrinix.Common;
using TORMETO.Pelrinix.UIParts.Label;
using Xunit;

namespace TORMETO.Acc.Journal.Tests
{
    /// <summary>
    /// Part 008, S6300 (支払明細表): launched from the launcher's menu into a data area made by Part008aTests.InDataArea,
    /// calculated through the client proxy, shown and printed to PDF by the report's own controller.
    /// </summary>
    [Collection("Part008a report log-on")]
    public class Part008S6300Tests
    {
        [Fact]
        public void S6300ListsThePaymentSlipsByKindWithPayeeAndPeriodTotals()
        {
            Part008aTests.InDataArea(
                "INSERT INTO PelrinixShiresaki VALUES ('S01', '一番物産', NULL, NULL, NULL), ('S02', '二番工業', NULL, NULL, NULL);" +
                // slip 1: transfer 1000 and a note 500 on payables; slip 2: cash 300 as a prepayment (2); slip 3 is a transfer slip, slip 4 is in May
                "INSERT INTO PelrinixShiharaiTegata VALUES (1, 1, 20240410, 'S01', 5, 20240410, 1000, NULL, '四月分', 0, 0, NULL, NULL, NULL, NULL)," +
                " (1, 2, 20240410, 'S01', 1, 20240710, 500, 'T01', NULL, 0, 0, NULL, NULL, NULL, NULL)," +
                " (2, 1, 20240412, 'S02', 3, 20240412, 300, NULL, NULL, 2, 0, NULL, NULL, NULL, NULL)," +
                " (3, 1, 20240413, 'S02', 3, 20240413, 70, NULL, NULL, 0, 1, NULL, NULL, NULL, NULL)," +
                " (4, 1, 20240501, 'S01', 5, 20240501, 9, NULL, NULL, 0, 0, NULL, NULL, NULL, NULL);" +
                // S01's settlement of 4/20 takes its April payment; S02 has none
                "INSERT INTO PelrinixShiharaiSeisan VALUES ('S01', 20240420, 20240520, 0, 0, 0);",
                (callerId, host, pdf) =>
                {
                    var form = Part008Tests.LaunchView<TORMETO.Pelrinix.Client.Report.S6300.MainForm>(host, "S6300", callerId);
                    var controller = (PelrinixReportControllerBase<BES6300Condition>)((PelrinixReportViewFormBase)form).ReportController;
                    controller.CurrentCondition.CalcDateFrom = new IntDate(20240401);
                    controller.CurrentCondition.CalcDateTo = new IntDate(20240430);
                    controller.CurrentCondition.Key1 = KomokuID.Shiharaisaki;
                    controller.CurrentCondition.Key2 = KomokuID.None;

                    BusinessEntityResult<List<BES6300>> rows = CPS6300Factory.Create().CalculateOutput(callerId, controller.CurrentCondition);
                    Assert.True(rows.Status == BusinessStatus.Ok, rows.ErrorMessage);
                    // D = detail, KK/KM/K = payee's payables, prepayments, all; PK/PM/P = the period's
                    var kinds = new Dictionary<BES6300.DataKubunType, string> { { BES6300.DataKubunType.Detail, "D" }, { BES6300.DataKubunType.Key1Kaikake, "KK" },
                        { BES6300.DataKubunType.Key1Maebarai, "KM" }, { BES6300.DataKubunType.Key1Total, "K" }, { BES6300.DataKubunType.TotalKaikake, "PK" },
                        { BES6300.DataKubunType.TotalMaebarai, "PM" }, { BES6300.DataKubunType.TotalGokei, "P" } };
                    Assert.Equal("D/S01/1000/500/1500 KK/S01/1000/500/1500 K/S01/1000/500/1500 D/S02/0/0/300 KM/S02/0/0/300 K/S02/0/0/300"
                        + " PK//1000/500/1500 PM//0/0/300 P//1000/500/1800", string.Join(" ", rows.Target
                        .Select(r => kinds[r.DataKubun] + "/" + r.Key1Code + "/" + r.Furikomi.ToString("0") + "/" + r.Tegata.ToString("0") + "/" + r.Shiharaigaku.ToString("0"))));
                    Assert.Equal("T01", rows.Target[0].TegataNo);

                    // cash left out of the kinds: its amount goes to the unselected column, not to the total of the selected kinds
                    controller.CurrentCondition.IsGenkin = false;
                    BES6300 s02 = CPS6300Factory.Create().CalculateOutput(callerId, controller.CurrentCondition).Target[3];
                    Assert.Equal(new[] { 300m, 0m, 300m }, new[] { s02.Sentakugai, s02.Gokei, s02.Shiharaigaku });
                    controller.CurrentCondition.IsGenkin = true;

                    // 対象精算日 in April: S01's slip, settled on 4/20; S02's slip, not yet settled, is left out
                    controller.CurrentCondition.CalcSeisanDateFrom = new IntDate(20240401);
                    controller.CurrentCondition.CalcSeisanDateTo = new IntDate(20240430);
                    Assert.Equal(new[] { "1/20240420" }, CPS6300Factory.Create().CalculateOutput(callerId, controller.CurrentCondition).Target
                        .Where(r => r.DataKubun == BES6300.DataKubunType.Detail).Select(r => r.DenpyoNo + "/" + (int)r.TaishoSeisanbi));
                    controller.CurrentCondition.CalcSeisanDateFrom = IntDate.Empty;
                    controller.CurrentCondition.CalcSeisanDateTo = IntDate.Empty;

                    // the screen: one tree node a payee; the first (S01) shows its slip, its totals and the period's
                    controller.DisplayView();
                    var view = (TORMETO.Pelrinix.Client.Report.S6300.ViewDocument)controller.ViewDocument;
                    Assert.Equal(9, view.ReportResult.Count);
                    Assert.Equal(new[] { 1 }, view.DisplayEntity.Where(r => r.DataKubun == BES6300.DataKubunType.Detail).Select(r => r.DenpyoNo));
                    Part008aTests.AssertPdf(controller.OutputToFile(pdf), pdf);
                    // 支払先別 (key 3) in 表形式: its own layout, title and row kinds
                    controller.CurrentCondition.Key3 = KomokuID.PelrinixShiharaiSyubetsu;
                    controller.OutputCondition.OtherOutputCondition.IsTabular = true;
                    Part008aTests.AssertPdf(controller.OutputToFile(pdf), pdf);
                    Assert.Contains("支払先別・支払明細表", PdfText.Read(pdf));
                    controller.OutputCondition.OtherOutputCondition.IsTabular = false;
                    form.Close();
                });
        }

        [Fact]
        public void S6300PrintsEachPayeeOnItsOwnPageClosedByItsTotals()
        {
            Part008Tests.InDataArea(20260401, Part008OutputKeysTests.Seed("purchase-stock-dec.txt")
                + System.IO.File.ReadAllText(System.IO.Path.Combine(System.AppDomain.CurrentDomain.BaseDirectory, "config", "Acc20", "Scripts", "PelrinixKomokuName.InitialData.sql")), (callerId, host, pdf) =>
            {
                // 支払日 12/01-12/31, 毎 取引先 in the dialog as the launcher opens it, F10
                var form = Part008Tests.LaunchView<PelrinixReportViewFormBase>(host, "S6300", callerId, dialog =>
                {
                    var dates = (TormetoRangeDate)dialog.Controls.Find("RangeDate", true).Single();
                    dates.FromIntDate = new IntDate(20261201);
                    dates.ToIntDate = new IntDate(20261231);
                    ((PelrinixBunruiItems)dialog.Controls.Find("PelrinixBunruiItems", true).Single()).SelectIDGoto = KomokuID.PelrinixTorihikisaki;
                });
                Assert.Empty(Part008OutputKeysTests.Press(form, Keys.F10, pdf));
                form.Close();
                // S01's page closed by its totals, S02's (slip 32) by its own and the period's
                Assert.Equal(new[] { "1 ページ", "取引先別  ：S01  一番物産", "【取引先別計】買掛 10,600 3,000 13,600", "2 ページ", "取引先別  ：S02  二番工業", "【取引先別計】買掛 400 400",
                    "【期 間  合 計】買掛 10,600 3,400 14,000" }, PdfText.Rows(pdf).Where(row => row.EndsWith("ページ") || row.StartsWith("取引先別") || row.StartsWith("【")));
            });
        }

        [Fact]
        public void S6300SaysThereIsNoDataWithoutKeysWhenNothingIsFound()
        {
            Part008Tests.InDataArea(20260401, Part008OutputKeysTests.Seed("purchase-stock-dec.txt"), (callerId, host, pdf) =>
            {
                var form = Part008Tests.LaunchView<PelrinixReportViewFormBase>(host, "S6300", callerId, dialog =>
                {
                    var dates = (TormetoRangeDate)dialog.Controls.Find("RangeDate", true).Single();
                    dates.FromIntDate = new IntDate(20261201);
                    dates.ToIntDate = new IntDate(20261231);
                });
                // F2: 支払日 11/01-11/30 (no payment), 毎 集計なし, OK: the message, and the screen stays
                Assert.Equal(new[] { "対象データがありません。" }, Part008KeysTests.Condition(form, dialog =>
                {
                    var dates = (TormetoRangeDate)dialog.Controls.Find("RangeDate", true).Single();
                    dates.FromIntDate = new IntDate(20261101);
                    dates.ToIntDate = new IntDate(20261130);
                    ((PelrinixBunruiItems)dialog.Controls.Find("PelrinixBunruiItems", true).Single()).SelectIDGoto = KomokuID.SyukeiNone;
                }));
                Assert.False(form.IsDisposed);
                form.Close();
            });
        }
    }
}
