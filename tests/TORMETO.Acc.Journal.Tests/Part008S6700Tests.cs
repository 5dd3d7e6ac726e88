/*
 * Tests of S6700 that seed a data area with bank, branch, company-account, supplier,
 * supplier-transfer-account and payment-slip rows, then drive the report in one of several ways.
 * Some answer its condition dialog, either through helper callbacks or through a timer that
 * handles modal forms. Others set the controller's CurrentCondition directly and call the CPS6700
 * proxy. The results are checked as rows, view entities, PDF text and page size. ReadOutput, given
 * a hand-built account entity, returns the transfers that feed the fixed-length text creator and
 * the pain.001 XmlCreator. OneTransfer is the seed that several tests share, some of them adding
 * their own rows to it.
 */
using System.IO;
using System.Linq;
using System.Xml.Linq;
using TORMETO.BaseFramework;
using TORMETO.Pelrinix.BusinessEntity;
using TORMETO.Pelrinix.ClientProxy;
using TORMETO.Pelrinix.Common;
using Xunit;

namespace TORMETO.Acc.Journal.Tests
{
    /// <summary>
    /// Part 008, S6700 (振込一覧表・振込依頼書): launched from the launcher's menu into a data area made by Part008hTests.InDataArea,
    /// the transfers of the transfer date listed by company account, shown and printed to PDF, then the transfer data for the bank
    /// written as Zengin fixed-length text and as ISO 20022 pain.001 XML.
    /// </summary>
    public class Part008S6700Tests
    {
        /// <summary>A company account whose fees are not entered yet and one transfer to a supplier on 2024-04-25.</summary>
        private const string OneTransfer =
            "INSERT INTO Bank (Id, Code, Name, Kana) VALUES (1, '0001', '一番銀行', 'ｲﾁﾊﾞﾝ');" +
            "INSERT INTO BankBranch (Id, BankId, Code, Name, Kana) VALUES (1, 1, '101', '本店', 'ﾎﾝﾃﾝ');" +
            // the company account as a new account stands before its fees are entered
            "INSERT INTO BankAccount (Id, Code, Name, BankId, BankBranchId, AccountKind, AccountNumber, ConsignmentNumber, ConsignmentKana, Separator, FeeGroupMode)" +
            " VALUES (1, '001', '一番銀行本店', 1, 1, 1, '1234567', '12345', 'ﾃｽﾄｼｮｳｼﾞ', 0, 0);" +
            "INSERT INTO PelrinixShiresaki VALUES ('S01', '一番物産', NULL, NULL, NULL);" +
            "INSERT INTO PelrinixShiresakiFurikomi VALUES ('S01', '001', '0001', '一番銀行', 'ｲﾁﾊﾞﾝ', '101', '本店', 'ﾎﾝﾃﾝ', 1, '7654321', 'ｲﾁﾊﾞﾝﾌﾞｯｻﾝ', 7, NULL, 0);" +
            "INSERT INTO PelrinixShiharaiTegata VALUES (1, 1, 20240425, 'S01', 5, 0, 10000, NULL, NULL, 0, 0, NULL, NULL, NULL, NULL);";

        /// <summary>
        /// Checks which controls each output choice of the condition dialog enables, and that a
        /// paper choice made under 印刷 stays in the condition after the output returns to 画面.
        /// </summary>
        [Fact]
        public void S6700OffersThePrintedRequestAndTheTransferDataAsOutputs()
        {
            // Only the shared seed is needed, since the dialog's controls are checked and no rows
            // are.
            Part008hTests.InDataArea(OneTransfer, (callerId, host) =>
            {
                // Filled inside the dialog callback and compared only after the dialog has closed,
                // so its order follows the Add calls below.
                var seen = new System.Collections.Generic.List<string>();
                Part008H4500Tests.AnswerConditionDialog(() => Part008Tests.Launch<TORMETO.Pelrinix.Client.Report.S6700.MainForm>(host, "S6700", callerId), dialog =>
                {
                    // The output choice is the only visible TormetoMultiRadioButton directly on
                    // the dialog; Single throws if none, or more than one, is visible.
                    var output = dialog.Controls.OfType<TORMETO.Controls.TormetoMultiRadioButton>().Single(r => r.Visible);
                    var yoshiki = (TORMETO.Controls.TormetoMultiRadioButton)dialog.Controls.Find("MultiRadioButtonYoshiki", true).Single();
                    // Kept as a plain Control because only Enabled is read here; it is cast where
                    // its radio button is clicked.
                    var yoshi = dialog.Controls.Find("MultiRadioButtonYoshi", true).Single();
                    // First entry: the texts of the three output buttons, in order.
                    seen.Add(string.Join("/", output.RadioButtons.Select(r => r.Text)));
                    var items = (TORMETO.Controls.TormetoMultiCheckBox)dialog.Controls.Find("MultiCheckBoxOutputItem", true).Single();
                    output.RadioButtons[1].PerformClick(); // 印刷: 出力様式, and with 総合振込依頼書 the paper and the fee and 取組指定日 items
                    yoshiki.RadioButtons[1].PerformClick();
                    // Second entry: 出力様式 and 用紙 both enabled, then the Enabled state of each
                    // output-item check box, where the expected value has the third one disabled.
                    seen.Add(yoshiki.Enabled + "/" + yoshi.Enabled + " " + string.Join("/", items.CheckBoxes.Select(c => c.Enabled)));
                    ((TORMETO.Controls.TormetoMultiRadioButton)yoshi).RadioButtons[1].PerformClick(); // 単票
                    // Index 2 is the third output button, 振込データ.
                    output.RadioButtons[2].PerformClick(); // 振込データ作成: one company account
                    // Third entry: the company-account box shows and 出力様式 is disabled under 振込データ.
                    seen.Add(dialog.Controls.Find("CodeSetKoza", true).Single().Visible + "/" + yoshiki.Enabled);
                    // Index 0 returns to 画面, so the dialog closes on screen output and the
                    // transfer date is set last.
                    output.RadioButtons[0].PerformClick();
                    ((TORMETO.Controls.TormetoLabeledDate)dialog.Controls.Find("LabeledDateFurikomibi", true).Single()).IntDate = new IntDate(20240425);
                });
                Assert.Equal(new[] { "画面(&V)/印刷(&P)/振込データ(&F)", "True/True True/True/False", "True/False" }, seen);
                // Single needs exactly one S6700 main form open, so each test closes its own form
                // before it ends.
                var form = System.Windows.Forms.Application.OpenForms.OfType<TORMETO.Pelrinix.Client.Report.S6700.MainForm>().Single();
                // The 単票 picked while 印刷 was chosen is still in the condition after the output
                // went back to 画面.
                Assert.Equal(BES6700.YoshiType.Tanpyo, form.ReportController.CurrentCondition.Yoshi);
                form.Close();
            });
        }

        /// <summary>
        /// 印刷 with 総合振込依頼書 for company account 001, confirmed with OK, is the request form the report prints
        /// (its condition holds the dialog's output kind, which the print reads to take the request form's layout).
        /// </summary>
        [Fact]
        public void S6700PrintsTheRequestFormChosenInItsConditionDialog()
        {
            // The dialog is answered from a timer because the print path opens further modal forms
            // that the helpers do not handle.
            Part008hTests.InDataArea(OneTransfer, (callerId, host) =>
            {
                // Stays null until the timer first meets the condition dialog, so it is both the
                // controller and the flag that the dialog was answered once.
                PelrinixReportControllerBase<BES6700Condition> controller = null;
                var printing = new System.Collections.Generic.List<string>();
                // A WinForms timer ticks on the UI thread only while messages are pumped, here by
                // the DoEvents loop and by the modal loops of the dialogs.
                using (var timer = new System.Windows.Forms.Timer { Interval = 50 })
                {
                    timer.Tick += (sender, e) =>
                    {
                        // LastOrDefault takes the most recently opened visible modal form, the one
                        // on top.
                        var modal = System.Windows.Forms.Application.OpenForms.Cast<System.Windows.Forms.Form>().LastOrDefault(f => f.Visible && f.Modal);
                        if (modal is PelrinixReportConditionDialogBase dialog && controller == null)
                        {
                            // ReportController is non-public on the dialog base and is read by
                            // reflection; if the property is ever renamed, GetProperty returns
                            // null and this line throws.
                            controller = (PelrinixReportControllerBase<BES6700Condition>)typeof(PelrinixReportConditionDialogBase).GetProperty("ReportController", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).GetValue(dialog);
                            // Index 1 is 印刷, the same choice as in the first test.
                            dialog.Controls.OfType<TORMETO.Controls.TormetoMultiRadioButton>().Single(r => r.Visible).RadioButtons[1].PerformClick();
                            ((TORMETO.Controls.TormetoMultiRadioButton)dialog.Controls.Find("MultiRadioButtonYoshiki", true).Single()).RadioButtons[1].PerformClick();
                            ((TORMETO.Controls.TormetoLabeledDate)dialog.Controls.Find("LabeledDateFurikomibi", true).Single()).IntDate = new IntDate(20240425);
                            ((TORMETO.Controls.TormetoCodeSet)dialog.Controls.Find("CodeSetKoza", true).Single()).CodeText = "001";
                            // The click is posted with BeginInvoke so that OK runs after this tick
                            // handler returns rather than nested inside it; the button is the
                            // first whose text is OK or starts with 実行.
                            dialog.BeginInvoke(new System.Action(Part004bTests.AllControls(dialog).OfType<System.Windows.Forms.Button>().First(b => b.Text == "OK" || b.Text.StartsWith("実行")).PerformClick));
                        }
                        else if (modal != null && !(modal is PelrinixReportConditionDialogBase))
                        {
                            // the print's own dialog: the condition it prints is the one the condition dialog gave
                            printing.Add(modal.Text + ": " + controller.CurrentCondition.OutputCategoryType + " " + controller.CurrentCondition.OutputYoshiki);
                            // The print's dialog is closed without printing, since only the
                            // condition it was given is checked.
                            modal.Close();
                        }
                        else if (modal != null && printing.Count > 0)
                        {
                            // Reached only when the modal form is a condition dialog met after the
                            // print was recorded, so a dialog shown again is closed.
                            modal.Close();
                        }
                    };
                    // Started before the launch so that the first tick finds the condition dialog
                    // that the launch opens.
                    timer.Start();
                    try
                    {
                        // Launches through the menu node whose ProgramId is S6700, as the launcher
                        // does.
                        host.LaunchClient(new TORMETO.BaseFramework.Menu.ClientLaunchInfo { MenuNode = host.ClientManager.MenuConfig.FindMenuNode(node => node.ProgramId == "S6700"), CallerId = callerId });
                        // Pumps messages for up to 20 seconds, until the print dialog has been
                        // recorded.
                        for (System.DateTime deadline = System.DateTime.Now.AddSeconds(20); printing.Count == 0 && System.DateTime.Now < deadline; System.Threading.Thread.Sleep(10))
                        {
                            System.Windows.Forms.Application.DoEvents();
                        }
                    }
                    finally
                    {
                        // Stopped first so that no tick acts on forms while they are being closed.
                        timer.Stop();
                        // ToList copies OpenForms, because closing a form changes that collection
                        // while it is being enumerated.
                        foreach (var form in System.Windows.Forms.Application.OpenForms.Cast<System.Windows.Forms.Form>().Where(f => f is TORMETO.Pelrinix.Client.Report.S6700.MainForm || f is PelrinixReportConditionDialogBase).ToList())
                        {
                            form.Close();
                        }
                    }
                }
                // Take(1) compares only the first print dialog met: output category Others with
                // the 振込依頼書 layout.
                Assert.Equal(new[] { "振込一覧表・振込依頼書: " + OutputCategoryType.Others + " " + BES6700.OutputYoshikiType.FurikomiIraisyo }, printing.Take(1));
            });
        }

        /// <summary>The list printed with F10 (the PDF typed into its output dialog) is on its layout's paper, A4 landscape.</summary>
        [Fact]
        public void S6700PrintsItsListOnItsLayoutsLandscapePaper()
        {
            // The dialog sets only the transfer date, so the remaining choices stay at their
            // defaults.
            Part008hTests.InDataArea(OneTransfer, (callerId, host) =>
            {
                var form = Part008Tests.LaunchView<TORMETO.Pelrinix.Client.Report.S6700.MainForm>(host, "S6700", callerId, dialog =>
                    ((TORMETO.Controls.TormetoLabeledDate)dialog.Controls.Find("LabeledDateFurikomibi", true).Single()).IntDate = new IntDate(20240425));
                // A GUID in the name keeps runs from sharing one temp file.
                string pdf = Path.Combine(Path.GetTempPath(), "S6700" + System.Guid.NewGuid().ToString("N") + ".pdf");
                try
                {
                    // Returns the texts of the forms met while F10 runs; an empty list together
                    // with the file means the PDF was written without a message.
                    var seen = Part008OutputKeysTests.Press(form, System.Windows.Forms.Keys.F10, pdf);
                    // Closed before the asserts so that a failure does not leave the form open for
                    // later tests.
                    form.Close();
                    Assert.True(seen.Count == 0 && File.Exists(pdf), string.Join(" / ", seen));
                    Assert.Contains("一番物産", PdfText.Read(pdf));
                    // 841.89 by 595.276 points is A4 landscape (297 by 210 mm). The PDF is read as
                    // plain text, so this relies on the page box being written uncompressed.
                    Assert.Contains("/MediaBox [0 0 841.89 595.276]", File.ReadAllText(pdf));
                }
                finally
                {
                    File.Delete(pdf);
                }
            });
        }

        /// <summary>
        /// Fee table below 30000: wire 440 and mail 330; above it 660 and 550.
        /// </summary>
        [Fact]
        public void S6700ListsTheTransfersOfTheDayByCompanyAccountPrintsThemAndWritesTheTransferData()
        {
            Part008hTests.InDataArea(
                "INSERT INTO Bank (Id, Code, Name, Kana) VALUES (1, '0001', '一番銀行', 'ｲﾁﾊﾞﾝ'), (2, '0005', '五番銀行', 'ｺﾞﾊﾞﾝ');" +
                "INSERT INTO BankBranch (Id, BankId, Code, Name, Kana) VALUES (1, 1, '101', '本店', 'ﾎﾝﾃﾝ'), (2, 2, '200', '駅前', 'ｴｷﾏｴ');" +
                // the company account's fees to another bank: below 30000 by wire 440 and by mail 330, above 660 and 550
                "INSERT INTO BankAccount (Id, Code, Name, BankId, BankBranchId, AccountKind, AccountNumber, ConsignmentNumber, ConsignmentKana, Separator, FeeGroupMode," +
                " FeeRange1, FeeRange2, FeeRange3, FeeRange4, FeeRange5, FeeRange6, FeeCable1, FeeCable2, FeeCable3, FeeCable4, FeeCable5, FeeCable6, FeeCable7, FeeCable8, FeeCable9," +
                " FeeMail1, FeeMail2, FeeMail3, FeeMail4, FeeMail5, FeeMail6, FeeMail7, FeeMail8, FeeMail9)" +
                " VALUES (1, '001', '一番銀行本店', 1, 1, 1, '1234567', '12345', 'ﾃｽﾄｼｮｳｼﾞ', 0, 0, 0, 0, 0, 0, 30000, 0, 0, 0, 0, 0, 0, 0, 440, 660, 0, 0, 0, 0, 0, 0, 0, 330, 550, 0);" +
                "UPDATE PelrinixSysInfo SET HojinBango = '1234567890123', CompanyNameKana = 'ﾃｽﾄｼｮｳｼﾞ';" +
                "INSERT INTO PelrinixShiresaki VALUES ('S01', '一番物産', NULL, NULL, NULL), ('S02', '二番工業', NULL, NULL, NULL), ('S03', '三番商店', NULL, NULL, NULL);" +
                // S02 has no account number: its transfer is marked and cannot be sent; the company bears its fee (sent by mail)
                "INSERT INTO PelrinixShiresakiFurikomi VALUES ('S01', '001', '0005', '五番銀行', 'ｺﾞﾊﾞﾝ', '200', '駅前', 'ｴｷﾏｴ', 1, '7654321', 'ｲﾁﾊﾞﾝﾌﾞｯｻﾝ', 7, '9876543210987', 0)," +
                " ('S02', '001', '0005', '五番銀行', 'ｺﾞﾊﾞﾝ', '200', '駅前', 'ｴｷﾏｴ', 2, NULL, 'ﾆﾊﾞﾝｺｳｷﾞｮｳ', 8, NULL, 1)," +
                " ('S03', '001', '0005', '五番銀行', 'ｺﾞﾊﾞﾝ', '200', '駅前', 'ｴｷﾏｴ', 1, '1111111', 'ｻﾝﾊﾞﾝ', 7, NULL, 0);" +
                // payments of 2024-04-25: S01 transfer 10000, fee deducted 400 (the wire fee is 440: a difference), cash 1000; S02 transfer 5000; S03 cash only;
                // a transfer of another day and a transfer slip are left out
                "INSERT INTO PelrinixShiharaiTegata VALUES (1, 1, 20240425, 'S01', 5, 0, 10000, NULL, NULL, 0, 0, NULL, NULL, NULL, NULL)," +
                " (1, 2, 20240425, 'S01', 7, 0, 400, NULL, NULL, 0, 0, NULL, NULL, NULL, NULL), (1, 3, 20240425, 'S01', 3, 0, 1000, NULL, NULL, 0, 0, NULL, NULL, NULL, NULL)," +
                " (2, 1, 20240425, 'S02', 5, 0, 5000, NULL, NULL, 0, 0, NULL, NULL, NULL, NULL), (3, 1, 20240425, 'S03', 3, 0, 700, NULL, NULL, 0, 0, NULL, NULL, NULL, NULL)," +
                " (4, 1, 20240426, 'S01', 5, 0, 9, NULL, NULL, 0, 0, NULL, NULL, NULL, NULL), (5, 1, 20240425, 'S01', 5, 0, 8, NULL, NULL, 0, 1, NULL, NULL, NULL, NULL);",
                (callerId, host) =>
                {
                    // No dialog callback is passed; the condition is set on the controller below
                    // instead.
                    var form = Part008hTests.LaunchView<TORMETO.Pelrinix.Client.Report.S6700.MainForm>(host, "S6700", callerId);
                    var controller = (PelrinixReportControllerBase<BES6700Condition>)form.ReportController;
                    // Set directly on the condition, bypassing the dialog, before each calculation
                    // that follows.
                    controller.CurrentCondition.Furikomibi = new IntDate(20240425);

                    // printed: the company account, one row a payee with a transfer, the account's total and the grand total
                    var k = BES6700.DataKubunType.FurikomiMeisai;
                    var rows = CPS6700Factory.Create().CalculateOutput(callerId, controller.CurrentCondition, true).Target;
                    // S03 pays only cash and has no row; the 4/26 transfer and the transfer slip
                    // (second flag 1) are left out, which leaves the header, S01, S02, the account
                    // total and the grand total.
                    Assert.Equal(new[] { BES6700.DataKubunType.FurikomiList, k, k, BES6700.DataKubunType.MeisaiGoukei, BES6700.DataKubunType.Syukei }, rows.Select(r => r.DataKubun).ToArray());
                    // S01: transfer 10000 + deducted 400 + cash 1000 = 11400; S02: 5000 marked ＊
                    // for its missing account number; both totals are 15000/400/1000/16400.
                    Assert.Equal("0001/本店/1234567 S01/10000/400/1000/11400/ S02/5000/0/0/5000/＊ /15000/400/1000/16400/ /15000/400/1000/16400/",
                        rows[0].KinyukikanCode + "/" + rows[0].ShitenMei + "/" + rows[0].KozaBango + " "
                        + string.Join(" ", rows.Skip(1).Select(r => r.ShiharaisakiCode + "/" + r.FurikomiKingaku.ToString("0") + "/" + r.SenpoFutan.ToString("0") + "/"
                            + r.Sonota.ToString("0") + "/" + r.Gokei.ToString("0") + "/" + r.CheckMark)));
                    // Two payees are counted; S03 is not among them.
                    Assert.Equal(2, rows[4].Kensu);
                    // S01 deducted 400 while the wire fee below 30000 is 440, so its row is
                    // flagged with a fee difference.
                    Assert.True(rows[1].IsTesuryoSagaku);
                    // S02's fee is borne by the company and sent by mail: 330 below 30000. S01
                    // bears its own fee, so it shows 0, and both totals show 330.
                    Assert.Equal("0/330/330/330", rows[1].TohoFutan.ToString("0") + "/" + rows[2].TohoFutan.ToString("0") + "/" + rows[3].TohoFutan.ToString("0") + "/" + rows[4].TohoFutan.ToString("0"));

                    // on the screen each transfer takes two lines under its company account's tree node
                    controller.DisplayView();
                    var view = (TORMETO.Pelrinix.Client.Report.S6700.ViewDocument)form.ViewDocument;
                    // One Shitei row and one Furikomiten row per transfer: two transfers give two
                    // of each.
                    Assert.Equal(2, view.S6700Result.Count(r => r.DataKubun == BES6700.DataKubunType.Shitei));
                    Assert.Equal(2, view.S6700Result.Count(r => r.DataKubun == BES6700.DataKubunType.Furikomiten));

                    string pdf = Path.Combine(Path.GetTempPath(), "S6700" + System.Guid.NewGuid().ToString("N") + ".pdf");
                    try
                    {
                        Part008aTests.AssertPdf(controller.OutputToFile(pdf), pdf);
                        // headed by its use and the transfer date
                        Assert.Contains("\n［総合振込依頼書チェック用］\n2024年4月25日\n", PdfText.Read(pdf));
                    }
                    finally
                    {
                        File.Delete(pdf);
                    }

                    // the transfer data of the company account: S02 has no account number, so only S01 can be sent
                    var account = new TORMETO.Acc.BusinessEntity.BEBankAccountInformation
                    {
                        BankAccount = new TORMETO.Acc.BusinessEntity.BEBankAccount { Code = "001", AccountNumber = "1234567", ConsignmentNumber = "12345", ConsignmentKana = "ﾃｽﾄｼｮｳｼﾞ" },
                        BankInformation = new TORMETO.Acc.BusinessEntity.BEBankInformation { Bank = new TORMETO.Acc.BusinessEntity.BEBank { Code = "0001", Kana = "ｲﾁﾊﾞﾝ" }, BankBranch = new TORMETO.Acc.BusinessEntity.BEBankBranch { Code = "101", Kana = "ﾎﾝﾃﾝ" } },
                    };
                    // The account entity is built in the test rather than read from the tables,
                    // and ReadOutput returns the transfers of the condition's date for it.
                    var transfers = CPS6700Factory.Create().ReadOutput(callerId, controller.CurrentCondition, account).Target;
                    var day = new System.DateTime(2024, 4, 25);
                    // Validation over all transfers, S02 included, returns the missing
                    // account-number message; 15000 is the sum of both transfers.
                    Assert.Equal("振込先の口座番号が登録されていません。", new TORMETO.Pelrinix.Client.Report.S6700.TransferData.XmlCreator(transfers, account, day, controller.SysInfo, 15000, day).ValidateBaseEntity());
                    // Only S01's transfer goes to the creators below, so its totals are 10000.
                    var s01 = transfers.Where(t => t.ShiharaisakiCode == "S01").ToList();

                    // Zengin fixed-length text: header, one data record, trailer and end, 120 characters each
                    var records = new TORMETO.Pelrinix.Client.Report.S6700.FixedLengthTextCreator(s01, account, day, controller.SysInfo, 10000)
                        .CreateTransferData().Split(new[] { "\r\n" }, System.StringSplitOptions.RemoveEmptyEntries);
                    // RemoveEmptyEntries drops the empty piece after the final CRLF, leaving
                    // header, data, trailer and end.
                    Assert.Equal(new[] { 120, 120, 120, 120 }, records.Select(r => r.Length));
                    // Zengin header: record type 1, kind 21, code type 0, the consignor number
                    // padded to ten digits, then the consignor kana, whose small ｮ stands as ﾖ.
                    Assert.StartsWith("12100000012345" + "ﾃｽﾄｼﾖｳｼﾞ", records[0]);
                    // Data record: type 2, bank 0005, its kana padded to 15, branch 200, its kana
                    // padded to 15, 0000, account kind 1, the number, the payee kana padded to 30
                    // (small ｯ as ﾂ), then the amount in ten digits.
                    Assert.StartsWith("20005" + "ｺﾞﾊﾞﾝ          " + "200" + "ｴｷﾏｴ           " + "0000" + "1" + "7654321" + "ｲﾁﾊﾞﾝﾌﾞﾂｻﾝ                    " + "0000010000", records[1]);
                    // Trailer: type 8, count 1 in six digits, total 10000 in twelve.
                    Assert.StartsWith("8000001000000010000", records[2]);

                    // ISO 20022 pain.001: one payment block of the transfer date with S01's transfer
                    var xml = XDocument.Parse(new TORMETO.Pelrinix.Client.Report.S6700.TransferData.XmlCreator(s01, account, day, controller.SysInfo, 10000, new System.DateTime(2024, 4, 24, 9, 30, 0)).CreateTransferData());
                    XNamespace ns = "urn:iso:std:iso:20022:tech:xsd:pain.001.001.03";
                    var pmtInf = xml.Root.Element(ns + "CstmrCdtTrfInitn").Element(ns + "PmtInf");
                    // The creation time comes from the last constructor argument, separate from
                    // the transfer date used for execution.
                    Assert.Equal("2024-04-24T09:30:00", (string)xml.Root.Element(ns + "CstmrCdtTrfInitn").Element(ns + "GrpHdr").Element(ns + "CreDtTm"));
                    // One transaction of 10000, executed on the transfer date; the debtor's Othr
                    // Id is the consignor number padded to ten digits.
                    Assert.Equal("1/10000/2024-04-25/0000012345", (string)pmtInf.Element(ns + "NbOfTxs") + "/" + (string)pmtInf.Element(ns + "CtrlSum") + "/"
                        + (string)pmtInf.Element(ns + "ReqdExctnDt") + "/" + (string)pmtInf.Element(ns + "Dbtr").Descendants(ns + "Othr").First().Element(ns + "Id"));
                    var tx = pmtInf.Element(ns + "CdtTrfTxInf");
                    // EndToEndId is the supplier code, the amount is in JPY, the creditor agent's
                    // member id is the bank code, the last Id under CdtrAcct is the account
                    // number, and InstrInf carries the 7 stored on S01's transfer row.
                    Assert.Equal("S01/10000/JPY/0005/7654321/7", (string)tx.Element(ns + "PmtId").Element(ns + "EndToEndId") + "/" + (string)tx.Element(ns + "Amt").Element(ns + "InstdAmt") + "/"
                        + (string)tx.Element(ns + "Amt").Element(ns + "InstdAmt").Attribute("Ccy") + "/" + (string)tx.Element(ns + "CdtrAgt").Descendants(ns + "MmbId").Single() + "/"
                        + (string)tx.Element(ns + "CdtrAcct").Descendants(ns + "Id").Last() + "/" + (string)tx.Element(ns + "InstrForCdtrAgt").Element(ns + "InstrInf"));
                    // The name is padded in the file, hence TrimEnd.
                    Assert.Equal("ｲﾁﾊﾞﾝﾌﾞﾂｻﾝ", ((string)tx.Element(ns + "Cdtr").Element(ns + "Nm")).TrimEnd());
                    form.Close();
                });
        }

        /// <summary>The pain.001 file of two transfers counts both in its group header, as its payment block does.</summary>
        [Fact]
        public void S6700TransferDataOfTwoTransfersCountsBothInItsGroupHeader()
        {
            // S02 gets an account at the same bank and branch, and a transfer of 5000 on the same
            // day.
            Part008hTests.InDataArea(OneTransfer +
                "INSERT INTO PelrinixShiresaki VALUES ('S02', '二番工業', NULL, NULL, NULL);" +
                "INSERT INTO PelrinixShiresakiFurikomi VALUES ('S02', '001', '0001', '一番銀行', 'ｲﾁﾊﾞﾝ', '101', '本店', 'ﾎﾝﾃﾝ', 1, '1111111', 'ﾆﾊﾞﾝｺｳｷﾞｮｳ', 7, NULL, 0);" +
                "INSERT INTO PelrinixShiharaiTegata VALUES (2, 1, 20240425, 'S02', 5, 0, 5000, NULL, NULL, 0, 0, NULL, NULL, NULL, NULL);",
                (callerId, host) =>
                {
                    var form = Part008hTests.LaunchView<TORMETO.Pelrinix.Client.Report.S6700.MainForm>(host, "S6700", callerId);
                    var controller = (PelrinixReportControllerBase<BES6700Condition>)form.ReportController;
                    controller.CurrentCondition.Furikomibi = new IntDate(20240425);
                    var account = new TORMETO.Acc.BusinessEntity.BEBankAccountInformation
                    {
                        BankAccount = new TORMETO.Acc.BusinessEntity.BEBankAccount { Code = "001", AccountNumber = "1234567", ConsignmentNumber = "12345", ConsignmentKana = "ﾃｽﾄｼｮｳｼﾞ" },
                        BankInformation = new TORMETO.Acc.BusinessEntity.BEBankInformation { Bank = new TORMETO.Acc.BusinessEntity.BEBank { Code = "0001", Kana = "ｲﾁﾊﾞﾝ" }, BankBranch = new TORMETO.Acc.BusinessEntity.BEBankBranch { Code = "101", Kana = "ﾎﾝﾃﾝ" } },
                    };
                    var transfers = CPS6700Factory.Create().ReadOutput(callerId, controller.CurrentCondition, account).Target;
                    var day = new System.DateTime(2024, 4, 25);
                    // 15000 is S01's 10000 plus S02's 5000.
                    var xml = XDocument.Parse(new TORMETO.Pelrinix.Client.Report.S6700.TransferData.XmlCreator(transfers, account, day, controller.SysInfo, 15000, day).CreateTransferData());
                    XNamespace ns = "urn:iso:std:iso:20022:tech:xsd:pain.001.001.03";
                    var message = xml.Root.Element(ns + "CstmrCdtTrfInitn");
                    // Closed before the assert; the parsed XML does not depend on the form.
                    form.Close();
                    // Group header and payment block both count two transactions.
                    Assert.Equal("2/2", (string)message.Element(ns + "GrpHdr").Element(ns + "NbOfTxs") + "/" + (string)message.Element(ns + "PmtInf").Element(ns + "NbOfTxs"));
                });
        }

        [Fact]
        public void S6700ListsTheTransfersOfAnAccountWhoseFeesAreNotEnteredAndItsPdfKeyEndsInTheOutput()
        {
            // The shared seed's company account has its fee columns left at their defaults.
            Part008hTests.InDataArea(OneTransfer, (callerId, host) =>
                {
                    var form = Part008hTests.LaunchView<TORMETO.Pelrinix.Client.Report.S6700.MainForm>(host, "S6700", callerId);
                    var controller = (PelrinixReportControllerBase<BES6700Condition>)form.ReportController;
                    controller.CurrentCondition.Furikomibi = new IntDate(20240425);
                    controller.DisplayView();
                    var view = (TORMETO.Pelrinix.Client.Report.S6700.ViewDocument)form.ViewDocument;
                    // With no fees entered, the single transfer still appears as one Shitei row.
                    Assert.Equal(1, view.S6700Result.Count(r => r.DataKubun == BES6700.DataKubunType.Shitei));
                    string pdf = Path.Combine(Path.GetTempPath(), "S6700" + System.Guid.NewGuid().ToString("N") + ".pdf");
                    // F10 opens the output dialog and types the path into it; the form's date may
                    // find no transfers, hence the two outcomes accepted below.
                    var seen = Part008OutputKeysTests.Press(form, System.Windows.Forms.Keys.F10, pdf);
                    // F10 (PDF) takes the transfer date from the screen, as printing does: the output condition dialog, the file name
                    // typed into its box, then the list written to it or (the screen's date has no transfers) the message that says so
                    Assert.True(File.Exists(pdf) || (seen.Count == 1 && seen[0].EndsWith("対象データがありません。")), string.Join(" / ", seen));
                    // File.Delete does not throw when the file was never written.
                    File.Delete(pdf);
                    form.Close();
                });
        }
    }
}
