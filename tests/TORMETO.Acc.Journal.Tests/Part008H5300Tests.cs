using System;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using TORMETO.Pelrinix.BusinessEntity;
using Xunit;

namespace TORMETO.Acc.Journal.Tests
{
    /// <summary>
    /// Part 008, H5300 (宛名ラベル（得意先）): launched from the launcher's menu into a data area made by Part008aTests.InDataArea,
    /// it lists the customers at once; the closing day typed into its condition dialog (with its latest billing period) narrows the list,
    /// "only customers invoiced in the period" narrows it further, the labels print to PDF with the customer's name and honorific, and the
    /// second issue condition picks the customers named one by one.
    /// </summary>
    [Collection("Part008a report log-on")]
    public class Part008H5300Tests
    {
        [Fact]
        public void H5300ListsTheCustomersByClosingDayAndPrintsTheirLabelsToPdf()
        {
            Part008aTests.InDataArea(
                "INSERT INTO PelrinixTokuisaki (TokuisakiCode, TokuisakiMei1, TokuisakiMei2, Jyusyo1, Jyusyo2, YubinBango, TelNo, SenpoTantosyaMei, Keisyo, Keisyo2, Shimebi)" +
                " VALUES ('T01', '一番商店', '営業部', '東京都千代田区1-1', '一番ビル', '1000001', '03-1111-1111', '山田', '御中', '様', 20)," +
                " ('T02', '二番百貨店', NULL, '大阪市北区2-2', NULL, '5300001', NULL, NULL, '様', NULL, 31)," +
                " ('T03', '三番商会', NULL, '名古屋市中区3-3', NULL, NULL, NULL, NULL, '御中', NULL, 20);" +
                "INSERT INTO PelrinixShimebi VALUES (0, 20, '20日締'), (0, 31, '末日締');" +
                "INSERT INTO PelrinixShimebiRireki VALUES (0, 20, 20240221, 20240320), (0, 20, 20240321, 20240420);" +
                "INSERT INTO PelrinixSeikyu VALUES ('T01', 20240420, 0, 1000, 20240531), ('T03', 20240320, 0, 500, 20240430);",
                (callerId, host, pdf) =>
                {
                    // a message box the screen shows (no data, an error) is closed and reported
                    var shown = new System.Collections.Generic.List<string>();
                    var timer = new System.Windows.Forms.Timer { Interval = 50 };
                    timer.Tick += (sender, e) => Application.OpenForms.Cast<Form>().Where(f => f.Visible && f.Modal).ToList()
                        .ForEach(f => { shown.Add(f.Text + ": " + string.Join(" ", f.Controls.Cast<Control>().Select(c => c.Text))); f.Close(); });
                    timer.Start();
                    var form = Part008Tests.Launch<TORMETO.Pelrinix.Client.Report.H5300.MainForm>(host, "H530001", callerId);
                    // the screen computes on showing (it sets LoadOnInit): every customer, ticked for output
                    for (DateTime deadline = DateTime.Now.AddSeconds(30); (form.ViewDocument == null || form.ViewDocument.H5300Result.Count == 0) && shown.Count == 0 && DateTime.Now < deadline; Thread.Sleep(10))
                    {
                        Application.DoEvents();
                    }
                    timer.Stop();
                    Assert.True(shown.Count == 0, string.Join(" / ", shown));
                    var controller = form.ReportController;
                    Assert.Equal("T01/T02/T03", string.Join("/", form.ViewDocument.H5300Result.Select(r => r.TokuisakiCode)));
                    Assert.True(form.ViewDocument.H5300Result.All(r => r.IsOutput));
                    // clicks through the table's mouse path: T02's 出力 box unticks it; the blank beside its 枚数 puts the input on 枚数
                    var table = (TORMETO.Controls.TormetoView)typeof(TORMETO.Pelrinix.Common.PelrinixReportTableFormBase)
                        .GetProperty("MainTable", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).GetValue(form);
                    foreach (string cell in new[] { "IsOutput", "BlankOutputCount" })
                    {
                        System.Drawing.Rectangle box = table.GetCellRectangle(1, cell);
                        foreach (string name in new[] { "OnMouseDown", "OnMouseClick" })
                        {
                            typeof(Control).GetMethod(name, System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).Invoke(table,
                                new object[] { new MouseEventArgs(MouseButtons.Left, 1, box.X + box.Width / 2, box.Y + box.Height / 2, 0) });
                        }
                    }
                    Assert.Equal(new[] { true, false, true }, form.ViewDocument.H5300Result.Select(r => r.IsOutput));
                    Assert.Equal(new object[] { 1, "OutputCount" }, new object[] { table.InputFrame.Y, table.InputName });

                    // an unknown closing day is refused
                    Assert.False(controller.GetSmb(15, false));
                    // the closing day typed into the condition dialog and OK: its latest billing period is taken and the list narrows
                    bool entered = false;
                    timer = new System.Windows.Forms.Timer { Interval = 50 };
                    timer.Tick += (sender, e) => Application.OpenForms.Cast<Form>().Where(f => f.Visible && f.Modal).ToList().ForEach(f =>
                    {
                        if (f is TORMETO.Pelrinix.Client.Report.H5300.ConditionDialog)
                        {
                            if (entered)
                            {
                                // OK was refused (the message is in shown): give up the dialog
                                if (shown.Count > 0)
                                {
                                    f.Close();
                                }
                                return;
                            }
                            entered = true;
                            // typed and left (the code is checked as the field is left), then OK; posted so that the timer goes on
                            // closing the message boxes they may show
                            var shimebi = (TORMETO.Controls.TormetoCodeSet)f.Controls.Find("CodeSetShimebi", true)[0];
                            f.BeginInvoke((Action)(() =>
                            {
                                shimebi.CodeText = "20";
                                shimebi.ValidateCode(TORMETO.Controls.ValidatingTrigger.Leave);
                                f.Controls.OfType<Button>().Single(b => b.Text == "OK").PerformClick();
                            }));
                            return;
                        }
                        shown.Add(f.Text + ": " + string.Join(" ", f.Controls.Cast<Control>().Select(c => c.Text)));
                        f.Close();
                    });
                    timer.Start();
                    controller.ShowConditionDialog(form);
                    timer.Stop();
                    Assert.True(shown.Count == 0, string.Join(" / ", shown));
                    Assert.Equal(20, controller.CurrentCondition.ShimebiCode);
                    Assert.Equal(new[] { 20240321, 20240420 }, new[] { (int)controller.CurrentCondition.SeikyuKikanFrom, (int)controller.CurrentCondition.SeikyuKikanTo });
                    Assert.Equal("T01/T03", string.Join("/", form.ViewDocument.H5300Result.Select(r => r.TokuisakiCode)));
                    // only those invoiced in the period: T03's invoice is of the period before
                    controller.CurrentCondition.IsPrintedSeikyu = true;
                    controller.DisplayView();
                    Assert.Equal("T01", string.Join("/", form.ViewDocument.H5300Result.Select(r => r.TokuisakiCode)));

                    // printing takes the rows as the screen leaves them onto the 24-label sheet: name, contact and honorific
                    form.ViewDocument.H5300Result[0].OutputCount = 2;
                    controller.ViewDataList.Clear();
                    controller.ViewDataList.AddRange(form.ViewDocument.H5300Result);
                    controller.CurrentCondition.IsSenpoTantosya = true;
                    Assert.Equal(BEH5300.PrintType.A4連続, controller.CurrentCondition.PrintType);
                    Part008aTests.AssertPdf(controller.OutputToFile(pdf), pdf);
                    string text = PdfText.Read(pdf);
                    Assert.Contains("一番商店", text);
                    Assert.Contains("  山田 様", text);
                    Assert.Contains("〒100-0001", text);
                    // the single-sheet layout (two labels a row) prints the same labels
                    controller.CurrentCondition.PrintType = BEH5300.PrintType.A4単票;
                    Part008aTests.AssertPdf(controller.OutputToFile(pdf), pdf);
                    Assert.Contains("  山田 様", PdfText.Read(pdf));

                    // the second issue condition (by billing customer): the customers named one by one
                    controller.TitleNo = 1;
                    controller.CurrentCondition.SelectedIndex = 1;
                    controller.CurrentCondition.TokuisakiKobetsu1 = "T03";
                    controller.CurrentCondition.TokuisakiKobetsu2 = "T02";
                    controller.DisplayView();
                    Assert.Equal("T02/T03", string.Join("/", form.ViewDocument.H5300Result.Select(r => r.TokuisakiCode)));
                    form.Close();
                });
        }

        /// <summary>
        /// H5300: a row's 枚数 emptied and Return is refused (the count stays, the program goes on); a count typed then is kept, without a decimal point.
        /// </summary>
        [Fact]
        public void H5300RefusesAnEmptiedCountAndKeepsATypedOne()
        {
            Part008aTests.InDataArea(
                "INSERT INTO PelrinixTokuisaki (TokuisakiCode, TokuisakiMei1) VALUES ('T01', '一番商店'), ('T02', '二番百貨店');",
                (callerId, host, pdf) =>
                {
                    var form = Part008Tests.Launch<TORMETO.Pelrinix.Client.Report.H5300.MainForm>(host, "H530001", callerId);
                    for (DateTime deadline = DateTime.Now.AddSeconds(30); (form.ViewDocument == null || form.ViewDocument.H5300Result.Count < 2) && DateTime.Now < deadline; Thread.Sleep(10))
                    {
                        Application.DoEvents();
                    }
                    TORMETO.Controls.TormetoView table = Part008ScreenTests.Grid(form);
                    string shown = table.GetFormatCellString(1, "OutputCount");
                    Part004A1D0Tests.TypeInto(table, 1, "OutputCount", string.Empty);
                    Part004A1D0Tests.Key(table, Keys.Return);
                    Assert.Equal(new object[] { (short)0, shown }, new object[] { form.ViewDocument.H5300Result[1].OutputCount, table.GetFormatCellString(1, "OutputCount") });
                    // typed key by key (WM_CHAR): a count has no decimals, so the point is not taken
                    TextBox editor = Part004A1D0Tests.TypeInto(table, 1, "OutputCount", string.Empty);
                    foreach (char c in "1.5")
                    {
                        typeof(TextBox).GetMethod("WndProc", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).Invoke(editor, new object[] { Message.Create(editor.Handle, 0x0102, (IntPtr)c, IntPtr.Zero) });
                    }
                    Part004A1D0Tests.Key(table, Keys.Return);
                    Assert.Equal(new object[] { (short)15, "15" }, new object[] { form.ViewDocument.H5300Result[1].OutputCount, table.GetFormatCellString(1, "OutputCount") });
                    form.Close();
                });
        }

        /// <summary>
        /// Every label unticked (F4 全解除) and F10 to a PDF file: 「対象データがありません。」; after F12, 受注明細表 (H3200) opens from the menu
        /// and shows its condition dialog and rows.
        /// </summary>
        [Fact]
        public void H5300WithNoLabelTickedSaysSoAndTheNextReportOpens()
        {
            Part008Tests.InDataArea(20260401, Part008OutputKeysTests.Seed("h-sales.sql"),
                (callerId, host, pdf) =>
                {
                    var form = Part008Tests.Launch<TORMETO.Pelrinix.Client.Report.H5300.MainForm>(host, "H530001", callerId);
                    for (DateTime deadline = DateTime.Now.AddSeconds(30); (form.ViewDocument == null || form.ViewDocument.H5300Result.Count == 0) && DateTime.Now < deadline; Thread.Sleep(10))
                    {
                        Application.DoEvents();
                    }
                    Part004A1D0Tests.Press(form, Keys.F4);
                    var seen = Part008OutputKeysTests.Press(form, Keys.F10, pdf);
                    Assert.True(seen.Count == 1 && seen[0].EndsWith("対象データがありません。"), string.Join(" / ", seen));
                    Part004A1D0Tests.Press(form, Keys.F12);
                    Assert.True(form.IsDisposed);
                    var h3200 = Part008Tests.LaunchView<TORMETO.Pelrinix.Common.PelrinixReportViewFormBase>(host, "H3200", callerId);
                    Assert.True(h3200.Visible && h3200.ViewDocument != null);
                    h3200.Close();
                });
        }

        [Fact]
        public void H5300SecondConditionChoosesTheCustomersInTheSearchItemsRange()
        {
            Part008aTests.InDataArea(
                "INSERT INTO PelrinixTokuisaki (TokuisakiCode, TokuisakiMei1, SyuBumon) VALUES ('T01', '一番商店', '0001'), ('T02', '二番百貨店', '0002'), ('T03', '三番商会', '0003');",
                (callerId, host, pdf) =>
                {
                    var form = Part008Tests.Launch<TORMETO.Pelrinix.Client.Report.H5300.MainForm>(host, "H530001", callerId);
                    // the condition dialog (F2): the second issue condition (請求先単位), 検索項目１ = 主担当部門 from 0002 to 0003
                    var seen = Part008H7300Tests.Answering(() => Part004A1D0Tests.Press(form, Keys.F2), dialog =>
                    {
                        ((TORMETO.Pelrinix.UIParts.ListBox.PelrinixLabeledListBox)dialog.Controls.Find("LabeledListBoxOutputCondition", true)[0]).SelectedIndex = 1;
                        var row = Part004bTests.AllControls(dialog).OfType<TORMETO.Pelrinix.UIParts.OutputCondition.PelrinixSearchCondition>().First();
                        var item = Part004bTests.AllControls(row).OfType<ComboBox>().First();
                        item.SelectedItem = item.Items.Cast<TORMETO.Pelrinix.UIParts.OutputCondition.SearchConditionItem>().First(i => i.Text == "主担当部門");
                        var range = Part004bTests.AllControls(row).OfType<TORMETO.Pelrinix.UIParts.Code.PelrinixRangeCodeSet>().First();
                        range.FromCodeText = "0002";
                        range.ToCodeText = "0003";
                        Part004bTests.AllControls(dialog).OfType<Button>().First(b => b.Text == "OK").PerformClick();
                        return true;
                    });
                    Assert.Empty(seen);
                    Assert.Equal(KomokuID.Syubumon, form.ReportController.CurrentCondition.SelectItem1);
                    Assert.Equal("T02/T03", string.Join("/", form.ViewDocument.H5300Result.Select(r => r.TokuisakiCode)));
                    form.Close();
                });
        }
    }
}

namespace TORMETO.Acc.Journal.Tests
{
    /// <summary>
    /// Part 008, S6700 (振込一覧表・振込依頼書) on the bank's pre-printed paper: launched from the launcher's menu into a data area made by
    /// Part008hTests.InDataArea, the transfer request form of the transfer date (総合振込依頼書) is written to PDF as the print does it,
    /// on continuous paper (one sheet) and on single sheets (the sheet and its two copies).
    /// </summary>
    public class Part008S6700RequestFormTests
    {
        [Fact]
        public void S6700PrintsTheTransferRequestFormOnTheBanksPaper()
        {
            Part008hTests.InDataArea(
                "INSERT INTO Bank (Id, Code, Name, Kana) VALUES (1, '0001', '一番銀行', 'ｲﾁﾊﾞﾝ'), (2, '0005', '五番銀行', 'ｺﾞﾊﾞﾝ');" +
                "INSERT INTO BankBranch (Id, BankId, Code, Name, Kana) VALUES (1, 1, '101', '本店', 'ﾎﾝﾃﾝ'), (2, 2, '200', '駅前', 'ｴｷﾏｴ');" +
                "INSERT INTO BankAccount (Id, Code, Name, BankId, BankBranchId, AccountKind, AccountNumber, ConsignmentNumber, ConsignmentKana, Separator, FeeGroupMode," +
                " FeeRange1, FeeRange2, FeeRange3, FeeRange4, FeeRange5, FeeRange6, FeeCable1, FeeCable2, FeeCable3, FeeCable4, FeeCable5, FeeCable6, FeeCable7, FeeCable8, FeeCable9," +
                " FeeMail1, FeeMail2, FeeMail3, FeeMail4, FeeMail5, FeeMail6, FeeMail7, FeeMail8, FeeMail9)" +
                " VALUES (1, '001', '一番銀行本店', 1, 1, 1, '1234567', '12345', 'ﾃｽﾄｼｮｳｼﾞ', 0, 0, 0, 0, 0, 0, 30000, 0, 0, 0, 0, 0, 0, 0, 440, 660, 0, 0, 0, 0, 0, 0, 0, 330, 550, 0);" +
                "UPDATE PelrinixSysInfo SET CompanyNameKana = 'ﾃｽﾄｼｮｳｼﾞ';" +
                "INSERT INTO PelrinixShiresaki VALUES ('S01', '一番物産', NULL, NULL, NULL), ('S02', '二番工業', NULL, NULL, NULL);" +
                // S01 bears the fee (400 deducted), the company bears S02's (330 by mail)
                "INSERT INTO PelrinixShiresakiFurikomi VALUES ('S01', '001', '0005', '五番銀行', 'ｺﾞﾊﾞﾝ', '200', '駅前', 'ｴｷﾏｴ', 1, '7654321', 'ｲﾁﾊﾞﾝﾌﾞｯｻﾝ', 7, NULL, 0)," +
                " ('S02', '001', '0005', '五番銀行', 'ｺﾞﾊﾞﾝ', '200', '駅前', 'ｴｷﾏｴ', 2, '2222222', 'ﾆﾊﾞﾝｺｳｷﾞｮｳ', 8, NULL, 1);" +
                "INSERT INTO PelrinixShiharaiTegata VALUES (1, 1, 20240425, 'S01', 5, 0, 10000, NULL, NULL, 0, 0, NULL, NULL, NULL, NULL)," +
                " (1, 2, 20240425, 'S01', 7, 0, 400, NULL, NULL, 0, 0, NULL, NULL, NULL, NULL), (2, 1, 20240425, 'S02', 5, 0, 5000, NULL, NULL, 0, 0, NULL, NULL, NULL, NULL);",
                (callerId, host) =>
                {
                    var form = Part008hTests.LaunchView<TORMETO.Pelrinix.Client.Report.S6700.MainForm>(host, "S6700", callerId);
                    var controller = form.ReportController;
                    controller.CurrentCondition.Furikomibi = new TORMETO.BaseFramework.IntDate(20240425);
                    controller.CurrentCondition.OutputCategoryType = TORMETO.BaseFramework.OutputCategoryType.Others;
                    controller.CurrentCondition.OutputYoshiki = BES6700.OutputYoshikiType.FurikomiIraisyo;

                    controller.CurrentCondition.Yoshi = BES6700.YoshiType.Except;
                    controller.CurrentCondition.IsTorikumiShiteibi = true;
                    // one sheet: the company's bank and branch, the client, the transfer date (取組指定日: its year, month and day),
                    // a line a transfer (bank, account, payee, amount, fee) and the sheet's total
                    string text = PrintToPdf(controller, form);
                    Assert.Contains("ﾃｽﾄｼｮｳｼﾞ\n2024\n04\n25\n", text);
                    Assert.Equal(1, Count(text, "ﾃｽﾄｼｮｳｼﾞ"));
                    Assert.Contains("一番銀行\n本店\n", text);
                    Assert.Contains("五番銀行\n駅前\n○\n7654321\n一番物産\n10,000\n400\n", text);
                    Assert.Contains("2222222\n二番工業\n5,000\n330\n", text);
                    Assert.Contains("2\n15,000\n730\n", text);

                    // single sheets: the request form and its two copies
                    controller.CurrentCondition.Yoshi = BES6700.YoshiType.Tanpyo;
                    Assert.Equal(3, Count(PrintToPdf(controller, form), "ﾃｽﾄｼｮｳｼﾞ"));
                    form.Close();
                });
        }

        /// <summary>
        /// 条件画面の OK（専用紙の出力条件にする）のあと、出力条件の画面で PDF ファイルを選んで OK を押し、書いた PDF の文字を返します。
        /// </summary>
        private static string PrintToPdf(TORMETO.Pelrinix.Client.Report.S6700.ReportController controller, Form owner)
        {
            string pdf = System.IO.Path.Combine(System.IO.Path.GetTempPath(), "S6700" + System.Guid.NewGuid().ToString("N") + ".pdf");
            controller.SetOutputConditionProp();
            controller.OutputCondition.GetOutputMethodCondition(TORMETO.BaseFramework.OutputMethodType.PdfFile).FilePath = pdf;
            var shown = new System.Collections.Generic.List<string>();
            var timer = new System.Windows.Forms.Timer { Interval = 50 };
            timer.Tick += (sender, e) => Application.OpenForms.Cast<Form>().Where(f => f.Visible && f.Modal && !(f is TORMETO.UITools.WaitDialog)).ToList().ForEach(f =>
            {
                var dialog = f as TORMETO.Pelrinix.UIParts.Dialogs.PelrinixSimpleOutputConditionDialog;
                if (dialog != null)
                {
                    dialog.SelectedOutputMethodType = TORMETO.BaseFramework.OutputMethodType.PdfFile;
                    ((Button)dialog.Controls.Find("ButtonOK", true)[0]).PerformClick();
                    return;
                }
                shown.Add(f.Text + ": " + string.Join(" ", f.Controls.Cast<Control>().Select(c => c.Text)));
                f.Close();
            });
            timer.Start();
            try
            {
                controller.ShowOutputConditionDialog(owner, TORMETO.BaseFramework.OutputMethodType.PdfFile);
            }
            finally
            {
                timer.Stop();
            }
            Assert.True(shown.Count == 0, string.Join(" / ", shown));
            try
            {
                return PdfText.Read(pdf);
            }
            finally
            {
                System.IO.File.Delete(pdf);
            }
        }

        private static int Count(string text, string part)
        {
            return (text.Length - text.Replace(part, string.Empty).Length) / part.Length;
        }
    }
}
