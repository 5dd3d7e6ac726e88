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
    /// H5100 請求書: launched from the menu into a data area with bills, sales and receipts; the customer entered
    /// on the screen and recalculated as a user does; the invoice rows and amounts checked; printed to PDF. H5200's zoom on a bill row
    /// opens the same invoice (H5200InvoiceDialog) from its 拡大 key.
    /// </summary>
    public class Part008H5100Tests
    {
        private const string Data =
            "INSERT INTO PelrinixTokuisaki (TokuisakiCode, TokuisakiMei1, Jyusyo1, SenpoTantosyaMei) VALUES ('000001', '一番商店', '東京都千代田区', '山田'), ('000002', '二番百貨店', NULL, NULL);" +
            "INSERT INTO PelrinixSyohin (SyohinCode, SyohinMei, MasterKubun, SuryoKeta) VALUES ('A1', '商品一', 1, 0), ('B1', '食品二', 1, 0);" +
            // 000001: billed 1100 on 3/31; received 300 in April; billed 800 carried + 2008 sales on 4/30
            "INSERT INTO PelrinixSeikyu VALUES ('000001', 20240331, 0, 1100, 20240430), ('000001', 20240430, 800, 2008, 20240531);" +
            "INSERT INTO PelrinixNyukin VALUES (1, 1, 20240415, '000001', 300, 5);" +
            "INSERT INTO PelrinixUriage (DenpyoNo, Gyo, UriageDate, TokuisakiCode, SyohinCode, Kingaku, Zeigaku, Suryo, Tanka, ZeiKubun, ZeiRitsu, Tekiyo) VALUES" +
            " (1, 1, 20240310, '000001', 'A1', 1000, 100, 1, 1000, 0, 10, NULL)," +
            " (2, 1, 20240410, '000001', 'A1', 1000, 100, 2, 500, 0, 10, '四月分'), (2, 2, 20240410, '000001', 'B1', 840, 68, 3, 280, 0, 8, '四月分')," +
            " (3, 1, 20240412, '000002', 'A1', 500, 50, 1, 500, 0, 10, NULL);";

        [Fact]
        public void H5100ShowsTheInvoiceOfTheCustomersLastBillAndPrintsIt()
        {
            Part008hTests.InDataArea(
                Data,
                (callerId, host) =>
                {
                    var form = Part008Tests.Launch<TORMETO.Pelrinix.Client.Report.H5100.MainForm>(host, "H5100", callerId);
                    Application.DoEvents();
                    var controller = (PelrinixReportControllerBase<BEH5100Condition>)form.ReportController;

                    // the user enters the customer and recalculates
                    Part004bTests.AllControls(form).OfType<TormetoCodeSet>().Single().CodeText = "000001";
                    Part004bTests.AllControls(form).OfType<Button>().Single(b => b.Text == "再計算(&R)").PerformClick();
                    var view = (TORMETO.Pelrinix.Client.Report.H5100.ViewDocument)controller.ViewDocument;

                    // D = line, T = slip tax by rate, S = slip total, N = receipt, K = period total, Z = period tax, U = breakdown by rate
                    Func<BEH5100, string> code = r =>
                        r.DataKubun == BEH5100.DataKubunType.Denpyo ? (r.DenpyoSyubetsu == BEH5100.DenpyoSyubetsuType.Nyukin ? "N" + r.Furikomi.ToString("0") : "D" + r.Genkin.ToString("0"))
                        : r.DataKubun == BEH5100.DataKubunType.Zei ? "T" + r.ZeiRitsu.ToString("0") + "/" + r.SotoZeiGokei.ToString("0")
                        : r.DataKubun == BEH5100.DataKubunType.DenpyoTotal ? "S" + (r.Gokei + r.SotoZeiGokei).ToString("0") + r.Tekiyo
                        : r.DataKubun == BEH5100.DataKubunType.Kaisyu_Total ? "K" + r.Gokei.ToString("0")
                        : r.DataKubun == BEH5100.DataKubunType.KikanZei_Total ? "Z" + r.ZeiRitsu.ToString("0") + "/" + r.Gokei.ToString("0")
                        : r.DataKubun == BEH5100.DataKubunType.ZeiUchiwake ? "U" + r.ZeiRitsu.ToString("0") + "/" + r.Gokei.ToString("0") : "-";
                    Assert.Equal("- - D1000 D840 T10/100 T8/68 S2008四月分 - N300 S0 K1840 Z10/100 Z8/68 K2008 - U10/1000 U8/840",
                        string.Join(" ", view.H5100Result.Select(code)));

                    // the amount boxes: previous bill 1100, received 300, carried 800, sales 1840 + tax 168, this bill 2808
                    Func<string, string> label = name => Part004bTests.AllControls(form).Single(c => c.Name == name).Text;
                    Assert.Equal("1,100", label("LabelSeikyuKingaku"));
                    Assert.Equal("300", label("LabelNyukingaku"));
                    Assert.Equal("800", label("LabelKurikoshiKingaku"));
                    Assert.Equal("1,840", label("LabelUriagedaka"));
                    Assert.Equal("168", label("LabelSyohizeiTo"));
                    Assert.Equal("2,808", label("LabelSashihikiZandaka"));

                    string pdf = Path.Combine(Path.GetTempPath(), "h5100_" + Guid.NewGuid().ToString("N") + ".pdf");
                    try
                    {
                        Part008aTests.AssertPdf(controller.OutputToFile(pdf), pdf);
                        string text = PdfText.Read(pdf);
                        Assert.Contains("一番商店", text);
                        Assert.Contains("2,808", text);
                        Assert.Contains("食品二", text);

                        // 出力設定 (F6): 先方担当者名 (with the honorific) and the remarks' comment reach the print
                        Assert.Empty(Part008H7300Tests.Answering(() => Part004A1D0Tests.Press(form, Keys.F6), dialog => Part008H7300Tests.Choose(dialog,
                            () => dialog.Controls.Find("TextBoxCommentGokei1", true)[0].Text = "毎度ありがとうございます", "SenpoTantousyaMei")));
                        Part008aTests.AssertPdf(controller.OutputToFile(pdf), pdf);
                        text = PdfText.Read(pdf);
                        Assert.Contains("山田 様", text);
                        Assert.Contains("毎度ありがとうございます", text);
                        // 直送先 is refused when chosen (the sales lines hold no ship-to), on the screen and in the PDF
                        Assert.Empty(Part008H7300Tests.Answering(() => Part004A1D0Tests.Press(form, Keys.F6), dialog => Part008H7300Tests.Choose(dialog, null, "ChokusousakiCode")));
                        var seen = Part008H7300Tests.Answering(() => Part004bTests.AllControls(form).OfType<Button>().Single(b => b.Text == "再計算(&R)").PerformClick(), dialog => false);
                        Assert.True(seen.Count == 1 && seen[0].StartsWith("請求書は直送先を出力できません。"), string.Join(" / ", seen));
                        File.Delete(pdf);
                        seen = Part008OutputKeysTests.Press(form, Keys.F10, pdf);
                        Assert.True(seen.Count == 1 && seen[0].Contains("請求書は直送先を出力できません。"), string.Join(" / ", seen));
                    }
                    finally
                    {
                        File.Delete(pdf);
                    }

                    // a customer without a bill is refused
                    controller.CurrentCondition.SeikyusakiCode = "000002";
                    var headers = new System.Collections.Generic.List<BEH5100Header> { new BEH5100Header() };
                    Assert.Equal(BusinessStatus.Error, CPH5100Factory.Create().CalculateOutput(callerId, controller.CurrentCondition, headers, new BEH5100PrintProp()).Status);
                    form.Close();
                });
        }

        [Fact]
        public void H5100ShowsTheSalesOfEachShipToCustomerOfTheBillUnderItsHeadingAndTotal()
        {
            Part008hTests.InDataArea(
                // 000003 is billed to 000001: its sale is 000001's invoice's second 納入先
                "INSERT INTO PelrinixTokuisaki (TokuisakiCode, TokuisakiMei1, SeikyusakiCode) VALUES ('000001', '一番商店', NULL), ('000003', '三番商会', '000001');" +
                "INSERT INTO PelrinixSyohin (SyohinCode, SyohinMei, MasterKubun, SuryoKeta) VALUES ('A1', '商品一', 1, 0);" +
                "INSERT INTO PelrinixSeikyu VALUES ('000001', 20240430, 0, 1650, 20240531);" +
                "INSERT INTO PelrinixUriage (DenpyoNo, Gyo, UriageDate, TokuisakiCode, SyohinCode, Kingaku, Zeigaku, Suryo, Tanka, ZeiKubun, ZeiRitsu) VALUES" +
                " (1, 1, 20240410, '000001', 'A1', 1000, 100, 1, 1000, 0, 10), (2, 1, 20240412, '000003', 'A1', 500, 50, 1, 500, 0, 10);",
                (callerId, host) =>
                {
                    var form = Part008Tests.Launch<TORMETO.Pelrinix.Client.Report.H5100.MainForm>(host, "H5100", callerId);
                    Application.DoEvents();
                    var controller = (PelrinixReportControllerBase<BEH5100Condition>)form.ReportController;
                    Part004bTests.AllControls(form).OfType<TormetoCodeSet>().Single().CodeText = "000001";
                    Part004bTests.AllControls(form).OfType<Button>().Single(b => b.Text == "再計算(&R)").PerformClick();

                    // ■ = 納入先 heading, G = 納入先計 (with the slips' tax), D = line, K = period total
                    Func<BEH5100, string> code = r =>
                        r.DataKubun == BEH5100.DataKubunType.Nonyusaki ? "■" + r.NonyusakiMei1
                        : r.DataKubun == BEH5100.DataKubunType.NonyusakiTotal ? "G" + (r.Gokei + r.SotoZeiGokei).ToString("0")
                        : r.DataKubun == BEH5100.DataKubunType.Denpyo ? "D" + r.Genkin.ToString("0")
                        : r.DataKubun == BEH5100.DataKubunType.Kaisyu_Total ? "K" + r.Gokei.ToString("0") : null;
                    var view = (TORMETO.Pelrinix.Client.Report.H5100.ViewDocument)controller.ViewDocument;
                    Assert.Equal("■一番商店 D1000 G1100 ■三番商会 D500 G550 K1500 K1650", string.Join(" ", view.H5100Result.Select(code).Where(c => c != null)));
                    Assert.Equal(new[] { "■一番商店", "納入先計", "■三番商会", "納入先計" },
                        Part008ScreenTests.Column(Part008ScreenTests.Grid(form), "TekiyoHinmeiCell").Select(text => text.Trim()).Where(text => text.StartsWith("■") || text == "納入先計"));

                    string pdf = Path.Combine(Path.GetTempPath(), "h5100_" + Guid.NewGuid().ToString("N") + ".pdf");
                    try
                    {
                        Part008aTests.AssertPdf(controller.OutputToFile(pdf), pdf);
                        string text = PdfText.Read(pdf);
                        Assert.Contains("■三番商会", text);
                        Assert.Contains("納入先計", text);
                    }
                    finally
                    {
                        File.Delete(pdf);
                    }
                    form.Close();
                });
        }

        [Fact]
        public void H5200ZoomOpensTheInvoiceOfTheBillRow()
        {
            Part008hTests.InDataArea(
                Data,
                (callerId, host) =>
                {
                    var form = Part008Tests.LaunchView<TORMETO.Pelrinix.Client.Report.H5200.MainForm>(host, "H5200", callerId, dialog =>
                    {
                        ((RadioButton)dialog.Controls.Find("RadioButtonSeikyubi", true)[0]).Checked = true;
                        var range = (TormetoRangeDate)dialog.Controls.Find("RangeDate", true)[0];
                        range.FromIntDate = new IntDate(20240301);
                        range.ToIntDate = new IntDate(20240430);
                    });

                    // the second row is 000001's bill of 4/30: the dialog shows its invoice (this bill 2808, two sales lines, one receipt)
                    string shown = null;
                    using (var timer = new Timer { Interval = 50 })
                    {
                        timer.Tick += (sender, e) =>
                        {
                            var invoice = Application.OpenForms.OfType<TORMETO.Pelrinix.Client.Report.H5200.H5200InvoiceDialog>().FirstOrDefault(f => f.Visible);
                            string zandaka = invoice == null ? "" : Part004bTests.AllControls(invoice).Single(c => c.Name == "LabelSashihikiZandaka").Text;
                            if (zandaka != "")
                            {
                                shown = zandaka + " " + Part004bTests.AllControls(invoice).Single(c => c.Name == "LabelTmsMei").Text;
                                invoice.Close();
                            }
                        };
                        timer.Start();
                        // the user clicks the bill's date and presses 拡大 (Shift+F7)
                        TormetoView view = Part008ScreenTests.Grid(form);
                        view.Focus();
                        Assert.True(view.SetCellFocus(1, "SeikyubiCell"));
                        Part004A1D0Tests.Press(form, Keys.Shift | Keys.F7);
                    }
                    Assert.Equal("2,808 一番商店", shown);
                    form.Close();
                });
        }
    }
}
