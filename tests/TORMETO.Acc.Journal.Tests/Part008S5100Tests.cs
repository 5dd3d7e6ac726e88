/*
 * Checks the S5100 payment statement in two seeded data areas. The first test enters supplier S01
 * on the screen and recalculates as a user would. It encodes each result row into a short token
 * and compares the whole sequence, reads the balance labels, and prints to PDF. It then changes
 * output settings through F6 and expects the spot supplier name option to be refused. Finally it
 * calls the client proxy directly for May and for an unknown supplier. The second test checks that
 * a tax-included slip is totalled apart and that the total-row settings split totals by tax rate.
 * Line builds one PelrinixDojiMeisai value row for each purchase line.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using TORMETO.BaseFramework;
using TORMETO.Controls;
using TORMETO.Pelrinix.BusinessEntity;
using TORMETO.Pelrinix.ClientProxy;
using TORMETO.Pelrinix.Common;
using Xunit;

namespace TORMETO.Acc.Journal.Tests
{
    /// <summary>
    /// S5100 支払明細書: launched from the menu into a data area with a supplier's settlements, purchase slips and
    /// payments; the supplier entered on the screen and recalculated as a user does; the balances and rows checked; printed to PDF.
    /// </summary>
    public class Part008S5100Tests
    {
        [Fact]
        public void S5100ShowsTheSuppliersPurchasesAndPaymentsOfTheSettlementAndPrintsThem()
        {
            Part008hTests.InDataArea(
                "INSERT INTO PelrinixShiresaki (ShiresakiCode, ShiresakiMei1, SenpoTantosyaMei) VALUES ('S01', '一番物産', '佐藤'), ('S02', '二番工業', NULL);" +
                // S01's settlement to 3/31 left 1000 unpaid; the one to 4/30 is the latest (from 4/1)
                "INSERT INTO PelrinixShiharaiSeisan VALUES ('S01', 20240331, 20240430, 0, 1000, 0), ('S01', 20240430, 20240531, 1000, 4596, 600);" +
                // slip 201 of S01 on 4/10 (10 % and 8 %), 202 of S02, 203 of S01 in May
                "INSERT INTO PelrinixDoji (DojiId, DenpyoNo, SyoriKubun, Uriagebi, Shirebi, UriageNo, ShireNo, ShiresakiCode, TokuisakiCode) VALUES" +
                " (1, 11, 1, 20240410, 20240410, 101, 201, 'S01', NULL), (2, 12, 1, 20240410, 20240410, 102, 202, 'S02', NULL)," +
                " (3, 13, 1, 20240505, 20240505, 103, 203, 'S01', NULL);" +
                "INSERT INTO PelrinixDojiMeisai VALUES" + Line(1, 1, "A1", 10, 3000, 300) + "," + Line(1, 2, "B1", 4, 1200, 96) + "," +
                Line(2, 1, "A1", 5, 500, 50) + "," + Line(3, 1, "A1", 1, 9000, 900) + ";" +
                // S01 paid 600 by transfer on 4/15
                "INSERT INTO PelrinixShiharaiTegata VALUES (31, 1, 20240415, 'S01', 5, 20240415, 600, NULL, '四月分', 0, 0, NULL, NULL, NULL, NULL);",
                (callerId, host) =>
                {
                    var form = Part008Tests.Launch<TORMETO.Pelrinix.Client.Report.S5100.MainForm>(host, "S5100", callerId);
                    Application.DoEvents();
                    // The condition and the ViewDocument are read through the controller. The
                    // screen's labels are read from its controls.
                    var controller = (PelrinixReportControllerBase<BES5100Condition>)form.ReportController;

                    // the user enters the supplier and recalculates
                    Part004bTests.AllControls(form).OfType<TormetoCodeSet>().Single().CodeText = "S01";
                    // Clicked only after CodeText is set, so the calculation uses S01. Without the
                    // click, ViewDocument would not hold S01's rows.
                    Part004bTests.AllControls(form).OfType<Button>().Single(b => b.Text == "再計算(&R)").PerformClick();
                    var view = (TORMETO.Pelrinix.Client.Report.S5100.ViewDocument)controller.ViewDocument;
                    Assert.NotNull(view);

                    // M = line, T = slip tax by rate, S = slip total / remarks, K = period total (amount), U = breakdown by rate
                    Func<BES5100, string> code = r =>
                        r.DataKubun == BES5100.DataKubunType.明細情報 ? "M" + (r.DenpyoSyubetsu == BES5100.DenpyoSyubetsuType.伝票番号 ? r.ShiharaiKingaku : r.Genkin).ToString("0")
                        : r.DataKubun == BES5100.DataKubunType.内訳行 ? "T" + r.ZeiRitsu.ToString("0") + "/" + r.SotoZeiGokei.ToString("0")
                        : r.DataKubun == BES5100.DataKubunType.受領書 ? "S" + (r.Gokei + r.SotoZeiGokei).ToString("0") + r.Tekiyo
                        : r.DataKubun == BES5100.DataKubunType.期間計科目 ? "K" + r.Gokei.ToString("0")
                        : r.DataKubun == BES5100.DataKubunType.支払内訳行数値 ? "U" + r.ZeiRitsu.ToString("0") + "/" + r.Gokei.ToString("0") : "-";
                    Assert.Equal("M3000 M1200 T10/300 T8/96 S4596 M600 S0四月分 K4200 K396 K4596 - - - U10/3000 U8/1200",
                        string.Join(" ", view.S5100Result.Select(code)));

                    // the balance boxes: 1000 carried over - 600 paid + 4596 bought = 4996
                    Func<string, string> label = name => Part004bTests.AllControls(form).Single(c => c.Name == name).Text;
                    Assert.Equal("1,000", label("LabelZengetsuZandaka"));
                    Assert.Equal("4,596", label("LabelZeikomiShire"));
                    // Net balance: 1,000 carried over − 600 paid + 4,596 purchased = 4,996.
                    Assert.Equal("4,996", label("LabelSashihikiZandaka"));

                    string pdf = Path.Combine(Path.GetTempPath(), "s5100_" + Guid.NewGuid().ToString("N") + ".pdf");
                    try
                    {
                        // The first print uses the default output settings and must already show
                        // the supplier, the balance, and slip 201's second item.
                        Part008aTests.AssertPdf(controller.OutputToFile(pdf), pdf);
                        string text = PdfText.Read(pdf);
                        Assert.Contains("一番物産", text);
                        Assert.Contains("4,996", text);
                        Assert.Contains("商品B1", text);

                        // 出力設定 (F6): 先方担当者名 (with the honorific) reaches the print
                        Assert.Empty(Part008H7300Tests.Answering(() => Part004A1D0Tests.Press(form, Keys.F6), dialog => Part008H7300Tests.Choose(dialog, null, "SenpoTantousyaMei")));
                        Part008aTests.AssertPdf(controller.OutputToFile(pdf), pdf);
                        // Once 先方担当者名 is chosen, S01's contact 佐藤 is printed with 様 after it.
                        Assert.Contains("佐藤 様", PdfText.Read(pdf));
                        // 摘要欄はｽﾎﾟｯﾄ仕入先名称を優先 is refused when chosen (no table holds a spot supplier's name), on the screen and in the PDF
                        Assert.Empty(Part008H7300Tests.Answering(() => Part004A1D0Tests.Press(form, Keys.F6), dialog => Part008H7300Tests.Choose(dialog, null, "SpotYusen")));
                        var seen = Part008H7300Tests.Answering(() => Part004bTests.AllControls(form).OfType<Button>().Single(b => b.Text == "再計算(&R)").PerformClick(), dialog => false);
                        // The refusal surfaces as exactly one message on recalculation. The joined
                        // list is the failure text if it does not.
                        Assert.True(seen.Count == 1 && seen[0].StartsWith("支払明細書はスポット仕入先名称を出力できません。"), string.Join(" / ", seen));
                        // Deleted first so that the F10 check below relies on the message, not on
                        // a file left from the earlier print.
                        File.Delete(pdf);
                        seen = Part008OutputKeysTests.Press(form, Keys.F10, pdf);
                        Assert.True(seen.Count == 1 && seen[0].Contains("支払明細書はスポット仕入先名称を出力できません。"), string.Join(" / ", seen));
                        // Turned back off on the condition so the proxy calls below are not
                        // refused for the same reason.
                        controller.CurrentCondition.SpotYusen = false;
                    }
                    finally
                    {
                        File.Delete(pdf);
                    }

                    // May (no settlement yet): carried over from the 4/30 settlement (1000 + 4596 - 600), slip 203 only
                    controller.CurrentCondition.SeisanKikanFrom = new IntDate(20240501);
                    // Covers May, for which no settlement row exists. The carry-over must come
                    // from the 4/30 settlement.
                    controller.CurrentCondition.SeisanKikanTo = new IntDate(20240531);
                    // 1000 unpaid + 4596 purchased − 600 paid = 4996 carried into May.
                    Assert.Equal(4996m, CPS5100Factory.Create().GetShiharaisakiHeader(callerId, controller.CurrentCondition).Target.ZengetsuZandaka);
                    // Only slip 203 falls in May: 9000 plus 900 of 10 % tax gives the slip total
                    // 9900.
                    Assert.Equal("M9000 T10/900 S9900 K9000 K900 K9900 - - - U10/9000",
                        string.Join(" ", CPS5100Factory.Create().CalculateOutput(callerId, controller.CurrentCondition).Target.Select(code)));

                    // an unknown supplier is refused
                    controller.CurrentCondition.ShiharaisakiCode = "Z9";
                    // Z9 is not in PelrinixShiresaki, so the proxy returns an Error status instead
                    // of rows.
                    Assert.True(CPS5100Factory.Create().CalculateOutput(callerId, controller.CurrentCondition).Status == BusinessStatus.Error);
                    form.Close();
                });
        }

        [Fact]
        public void S5100TotalsTheTaxIncludedSlipApartAndSplitsTheTotalsByRateAsTheTotalRowSettingsSay()
        {
            // Slip 201 is tax-exclusive (SyohizeiTsuchi 0). Slip 202 is flagged 1, so its 1100
            // already includes 100 of tax.
            Part008hTests.InDataArea(
                "INSERT INTO PelrinixShiresaki (ShiresakiCode, ShiresakiMei1) VALUES ('S01', '一番物産');" +
                "INSERT INTO PelrinixShiharaiSeisan VALUES ('S01', 20240430, 20240531, 0, 0, 0);" +
                // slip 201 adds its tax (10 % and 8 %); slip 202's 消費税通知 is 内税: its 1100 holds 100 of tax
                "INSERT INTO PelrinixDoji (DojiId, DenpyoNo, SyoriKubun, Uriagebi, Shirebi, UriageNo, ShireNo, ShiresakiCode, SyohizeiTsuchi) VALUES" +
                " (1, 11, 1, 20240410, 20240410, 101, 201, 'S01', 0), (2, 12, 1, 20240420, 20240420, 102, 202, 'S01', 1);" +
                "INSERT INTO PelrinixDojiMeisai VALUES" + Line(1, 1, "A1", 10, 3000, 300) + "," + Line(1, 2, "B1", 4, 1200, 96) + "," + Line(2, 1, "A1", 1, 1100, 100) + ";",
                (callerId, host) =>
                {
                    var form = Part008Tests.Launch<TORMETO.Pelrinix.Client.Report.S5100.MainForm>(host, "S5100", callerId);
                    Application.DoEvents();
                    var controller = (TORMETO.Pelrinix.Client.Report.S5100.ReportController)form.ReportController;
                    Part004bTests.AllControls(form).OfType<TormetoCodeSet>().Single().CodeText = "S01";
                    Button recalc = Part004bTests.AllControls(form).OfType<Button>().Single(b => b.Text == "再計算(&R)");
                    // The first calculation uses the default total-row settings. These are changed
                    // further down.
                    recalc.PerformClick();

                    // K = period total by its kind (1 外税仕入, 2 内税仕入, 4 外税消費税, 5 内税消費税, 7 総合計), Z = a row under the totals (kind:rate/amount)
                    Func<string> rows = () => string.Join(" ", ((TORMETO.Pelrinix.Client.Report.S5100.ViewDocument)controller.ViewDocument).S5100Result
                        .Select(r => r.DataKubun == BES5100.DataKubunType.期間計科目 ? "K" + r.KikankeiHensyuType + "/" + r.Gokei.ToString("0")
                            : r.DataKubun == BES5100.DataKubunType.期間計科目内訳行 ? "Z" + r.KikankeiHensyuType + ":" + r.ZeiRitsu.ToString("0") + "/" + r.Gokei.ToString("0") : null)
                        .Where(c => c != null));
                    // the tax-included slip is totalled apart (its tax in 内消費税等), and 消費税計 (all the tax) stands under 総合計
                    Assert.Equal("K1/4200 K2/1100 K4/396 K5/100 K7/5696 Z7:0/496", rows());
                    // The tax-included purchase label agrees with the 総合計 row.
                    Assert.Equal("5,696", Part004bTests.AllControls(form).Single(c => c.Name == "LabelZeikomiShire").Text);

                    // 合計行の設定 (nothing in the program opens it: the report's own dialog on its controller): 外税仕入合計 and 消費税計 by rate,
                    // 「#」 taking the rate; 出力設定 (F6): 内消費税等 unticked
                    Assert.Empty(Part008H7300Tests.Answering(() => new TORMETO.Pelrinix.Client.Report.S5100.GokeiGyoDialog(controller).ShowDialog(form), dialog =>
                    {
                        Func<string, Control> find = name => dialog.Controls.Find(name, true).Single();
                        ((TormetoMultiRadioButton)find("tormetoMultiRadioButton1")).SelectedIndex = 1;
                        // The # in the caption is replaced by each rate, as the captions asserted
                        // below show.
                        find("tormetoLabeledTextBox1").Text = "外税仕入(#)";
                        ((TormetoMultiRadioButton)find("tormetoMultiRadioButton6")).SelectedIndex = 1;
                        find("tormetoLabeledTextBox9").Text = "消費税計(#)";
                        // Confirms the dialog with the row settings just entered. The return value
                        // answers the Answering helper's callback.
                        Part004bTests.AllControls(dialog).OfType<Button>().First(b => b.Text == "OK").PerformClick();
                        return true;
                    }));
                    Assert.Empty(Part008H7300Tests.Answering(() => Part004A1D0Tests.Press(form, Keys.F6), dialog => Part008H7300Tests.Choose(dialog, () =>
                    {
                        var list = Part004bTests.AllControls(dialog).OfType<CheckedListBox>().First();
                        // Unticks the item keyed UchizeiTo, so the 内消費税等 total (K5) disappears
                        // after the next recalculation.
                        list.SetItemChecked(list.Items.Cast<TORMETO.Pelrinix.UIParts.ListBox.PelrinixListBoxItem>().ToList().FindIndex(item => item.Key == "UchizeiTo"), false);
                    })));
                    // Settings take effect only on recalculation, so the rows are read again after
                    // this click.
                    recalc.PerformClick();
                    // K1 is now split by rate, 10 % 3000 and 8 % 1200. The all-tax total is split
                    // as well: 10 % 300 + 100 = 400, and 8 % 96.
                    Assert.Equal("Z1:10/3000 Z1:8/1200 K2/1100 K4/396 K7/5696 Z7:10/400 Z7:8/96", rows());
                    // The rate captions also reach the grid's 摘要 column, one for each split row.
                    Assert.Equal(new[] { "外税仕入(10%)", "外税仕入(8%)", "消費税計(10%)", "消費税計(8%)" },
                        Part008ScreenTests.Column(Part008ScreenTests.Grid(form), "TekiyoHinmeiCell").Select(text => text.Trim()).Where(text => text.Contains("%)")));

                    string pdf = Path.Combine(Path.GetTempPath(), "s5100_" + Guid.NewGuid().ToString("N") + ".pdf");
                    try
                    {
                        // The PDF is printed with the changed settings, so the rate captions
                        // appear in it too.
                        Part008aTests.AssertPdf(controller.OutputToFile(pdf), pdf);
                        Assert.Contains("外税仕入(8%)", PdfText.Read(pdf));
                    }
                    finally
                    {
                        // Runs even when an assertion fails, so no temporary PDF is left behind.
                        File.Delete(pdf);
                    }
                    form.Close();
                });
        }

        private static string Line(int dojiId, int gyo, string syohin, decimal suryo, decimal kingaku, decimal zei)
        {
            // Unit price is amount ÷ quantity, for example 3000 / 10 = 300. Quantity, unit, price,
            // amount and tax fill two column groups with the same values.
            return string.Format(" ({0}, {1}, 0, 1, 1, 0, '{2}', '商品{2}', NULL, NULL, NULL, NULL, NULL, 0, 0, 0, NULL, 0, 0, 0, {3}, '個', 0, NULL, {4}, {5}, {6}, 0, 0," +
                " 0, NULL, 0, 0, 0, {3}, '個', 0, NULL, {4}, {5}, {6}, 0, 0, 0, 0, 0, 0, 0, 0, 0, NULL, NULL, NULL)", dojiId, gyo, syohin, suryo, kingaku / suryo, kingaku, zei);
        }
    }
}
