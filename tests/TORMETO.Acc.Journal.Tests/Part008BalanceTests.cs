/*
 * Tests the temporary-receipt and advance-receipt balance reports H7A00 and H7B00, both through
 * the business call behind them and through their forms. Each test seeds PelrinixTokuisaki and
 * PelrinixKariMaeIdo rows inside Part008b2Tests.InDataArea, then gets a caller id, a launcher host
 * and a pdf path to work with. The form tests open a report with Part008Tests.Launch and reach its
 * controls by walking the control tree with AllControls. Modal dialogs are answered or closed from
 * WinForms timers, which tick only while the message loop runs, so every wait pumps
 * Application.DoEvents up to a 30 second deadline. The helpers CalculateAndCopy, PrintToPdf and
 * ChoosePrintDirection hold that shared pattern of starting a timer, acting, then pumping.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using TORMETO.BaseFramework;
using TORMETO.BaseFramework.Menu;
using TORMETO.Pelrinix.BusinessEntity;
using TORMETO.Pelrinix.ClientProxy;
using TORMETO.Pelrinix.Client.Report.Balance;
using TORMETO.Pelrinix.Common;
using TORMETO.UITools;
using TORMETO.OutputTools;
using Xunit;

namespace TORMETO.Acc.Journal.Tests
{
    /// <summary>
    /// Part 008's balance reports (仮受金・前受金・前払金の残高表, the Balance family of H7A00/H7B00): the balances are
    /// calculated from the movements of PelrinixKariMaeIdo in a data area of their own.
    /// </summary>
    [Collection("Part008b report log-on")]
    public class Part008BalanceTests
    {
        /// <summary>
        /// Checks the figures CalculateOutput returns for a 30-day period with tantousya as the
        /// second key, then that a first key the balance does not hold is refused.
        /// </summary>
        [Fact]
        public void BalanceCarriesOverAddsTheOccurredAmountsAndTakesOffTransfersAndRefundsPerCustomer()
        {
            IntDate today = IntDate.Today;
            // before (today minus 40 days) lies before CalcDateFrom (today minus 30), so those
            // movements count as carried over; inside (today minus 5) falls in the period.
            int before = (int)today.AddDays(-40), inside = (int)today.AddDays(-5);
            Part008b2Tests.InDataArea(
                "INSERT INTO PelrinixTokuisaki (TokuisakiCode, TokuisakiMei1) VALUES ('000001', '一番商店'), ('000002', '二番百貨店');" +
                // 000001: 1000 received before the period, 300 moved to receivables before it; in it 500 received, 200 to receivables,
                // 100 to advance receipts, 50 refunded. 000002: 400 received in the period. 000003's advance receipt is another account.
                "INSERT INTO PelrinixKariMaeIdo VALUES (1, 1, " + before + ", 0, 7000, 0, '000001', 1000, 'T1', '田中'), (2, 1, " + before + ", 0, 7000, 1, '000001', 300, 'T1', '田中')," +
                " (3, 1, " + inside + ", 0, 7000, 0, '000001', 500, 'T1', '田中'), (4, 1, " + inside + ", 0, 7000, 1, '000001', 200, 'T1', '田中')," +
                " (5, 1, " + inside + ", 0, 7000, 2, '000001', 100, 'T1', '田中'), (6, 1, " + inside + ", 0, 7000, 3, '000001', 50, 'T1', '田中')," +
                " (7, 1, " + inside + ", 0, 7000, 0, '000002', 400, 'T2', '鈴木'), (8, 1, " + inside + ", 0, 7001, 0, '000003', 999, 'T2', '鈴木');",
                (callerId, host, pdf) =>
                {
                    // Uriage with KARIUKE selects the movements on 7000 only, so 000003's row on
                    // 7001 stays out. The rows are grouped by tantousya and ordered by customer
                    // code.
                    var condition = new BEBalanceCondition
                    {
                        SystemKubun = PelrinixKanApplicationType.Uriage, Kamoku = NSKamokuType.KARIUKE, Key1 = KomokuID.None, Key2 = KomokuID.Tantousyamei,
                        OrderKey = KomokuID.TorihikisakiCd, CalcDateFrom = today.AddDays(-30), CalcDateTo = today,
                    };
                    // DataKubun/customer/A carried over/B occurred/transfer 1/transfer 2/refund/C/A+B-C; 20 is the tantousya total, 40 the period total.
                    BusinessEntityResult<List<BEBalance>> rows = CPBalanceFactory.Create().CalculateOutput(callerId, condition);
                    // Traced for 000001: carried over 1000 - 300 = 700, occurred 500, transfers
                    // 200 and 100, refund 50, so C = 350 and A+B-C = 700 + 500 - 350 = 850. 000002
                    // gets 0 + 400 = 400. The period total is 700, 900 (500 + 400), 200, 100, 50,
                    // 350 and 1250 (850 + 400).
                    Assert.Equal("10/000001/700/500/200/100/50/350/850 20//700/500/200/100/50/350/850 10/000002/0/400/0/0/0/0/400 20//0/400/0/0/0/0/400 40//700/900/200/100/50/350/1250",
                        string.Join(" ", rows.Target.Select(r => (int)r.DataKubun + "/" + r.TorihikisakiCode + "/" + r.KurikoshiZandaka.ToString("0") + "/" + r.Hasseigaku.ToString("0") + "/" +
                            r.Furikae1.ToString("0") + "/" + r.Furikae2.ToString("0") + "/" + r.Henkin.ToString("0") + "/" + r.FurikaeTotal.ToString("0") + "/" + r.SashihikiZandaka.ToString("0"))));
                    // rows.Target[1] is the tantousya total under 000001, which must carry the
                    // name from that customer's movements.
                    Assert.Equal("田中", rows.Target[1].Key2Mei1);

                    // A key the balance does not hold is refused.
                    condition.Key1 = KomokuID.Syohincode;
                    // Only the changed Key1 separates this call from the first one, so the Error
                    // status comes from Syohincode alone.
                    Assert.Equal(BusinessStatus.Error, CPBalanceFactory.Create().CalculateOutput(callerId, condition).Status);
                });
        }

        /// <summary>
        /// Walks the tree depth first and yields each control before its descendants, so a search
        /// returns controls nested at any depth in the order they sit in their parents' Controls.
        /// </summary>
        private static IEnumerable<Control> AllControls(Control parent)
        {
            foreach (Control child in parent.Controls)
            {
                yield return child;
                foreach (Control grandChild in AllControls(child))
                {
                    yield return grandChild;
                }
            }
        }

        /// <summary>
        /// Opens a balance report from the menu, presses 集計開始 as the user does and returns the rows the view shows
        /// (all selected and copied, tab-separated).
        /// </summary>
        private static string[] CalculateAndCopy<T>(LauncherHost host, string programId, string callerId, Action<T> beforeClose = null) where T : BalanceFormBase
        {
            // Launch is expected to return the shown form, and DoEvents lets it finish its layout
            // before the view is looked up.
            T form = Part008Tests.Launch<T>(host, programId, callerId);
            Application.DoEvents();
            // Single fails the test if the form holds no BalanceView or more than one.
            BalanceView view = AllControls(form).OfType<BalanceView>().Single();
            int copied = 0;
            // ChangeRecordCount is subscribed before the button is pressed, so a count reported
            // while the click runs is not missed. copied stays 0 until the view reports rows.
            view.ChangeRecordCount += (sender, e) => copied = e.RecordCount;
            AllControls(form).OfType<Button>().Single(b => b.Text.StartsWith("集計開始")).PerformClick();
            DateTime deadline = DateTime.Now.AddSeconds(30);
            // The calculation's result reaches the view through the message loop, so the loop
            // pumps DoEvents until a non-zero count arrives or 30 seconds pass. On timeout it goes
            // on and the later assertions fail instead.
            while (copied == 0 && DateTime.Now < deadline)
            {
                Application.DoEvents();
                Thread.Sleep(10);
            }
            view.SelectAllRow();
            // Both CRLF and LF separators are split and empty entries dropped, so a trailing
            // newline adds no blank row.
            string[] lines = view.CreateRowCopyText().Split(new[] { "\r\n", "\n" }, StringSplitOptions.RemoveEmptyEntries);
            var unexpected = new List<string>();
            // The timer is disposed when the using block ends, so it closes dialogs only while
            // beforeClose runs and pumps messages.
            using (var timer = new System.Windows.Forms.Timer { Interval = 200 })
            {
                // a message box (or any other modal form) during the output is a failure: noted, then closed.
                timer.Tick += (sender, e) =>
                {
                    // ToList takes a snapshot first, because closing a form changes
                    // Application.OpenForms during the loop. The WaitDialog shown during output is
                    // left open.
                    foreach (Form other in Application.OpenForms.Cast<Form>().Where(f => f.Visible && f.Modal && !(f is WaitDialog)).ToList())
                    {
                        // msgbox_text is read by reflection when the dialog type has that private
                        // field. Otherwise only the title and the texts of its controls are noted.
                        FieldInfo message = other.GetType().GetField("msgbox_text", BindingFlags.Instance | BindingFlags.NonPublic);
                        unexpected.Add(other.Text + ": " + (message != null ? message.GetValue(other) + " " : string.Empty) + string.Join(" ", AllControls(other).Select(c => c.Text)));
                        other.Close();
                    }
                };
                timer.Start();
                // beforeClose runs with the form still open and after the copy, so it can use the
                // calculated targets.
                beforeClose?.Invoke(form);
            }
            // The message lists everything noted, so a failure shows which dialogs appeared.
            Assert.True(unexpected.Count == 0, string.Join(" / ", unexpected));
            form.Close();
            return lines;
        }

        /// <summary>
        /// Checks one customer's 仮受金 figures both on screen and in a text-file output.
        /// </summary>
        [Fact]
        public void H7A00ShowsEachCustomersTemporaryReceiptsCarriedOverTransferredAndLeft()
        {
            // The first movement in the seed is dated well before this, so it is carried over,
            // while the three movements dated inside fall in the default period.
            int inside = (int)IntDate.Today.AddDays(-5);
            Part008b2Tests.InDataArea(
                "INSERT INTO PelrinixTokuisaki (TokuisakiCode, TokuisakiMei1) VALUES ('000001', '一番商店');" +
                // before the period (from 2024/04/01): 1000 received; in it 500 received, 200 moved to receivables, 50 refunded.
                "INSERT INTO PelrinixKariMaeIdo VALUES (1, 1, 20240115, 0, 7000, 0, '000001', 1000, NULL, NULL), (2, 1, " + inside + ", 0, 7000, 0, '000001', 500, NULL, NULL)," +
                " (3, 1, " + inside + ", 0, 7000, 1, '000001', 200, NULL, NULL), (4, 1, " + inside + ", 0, 7000, 3, '000001', 50, NULL, NULL);",
                (callerId, host, pdf) =>
                {
                    // The CSV goes next to the pdf path the data area hands out.
                    string csv = Path.ChangeExtension(pdf, ".csv");
                    string[] written = null;
                    // The form's own BalanceOutput is not reached, so one is built from the
                    // controller's process info, condition and targets, which are the data the
                    // screen shows.
                    string[] lines = CalculateAndCopy<TORMETO.Pelrinix.Client.Report.H7A00.MainForm>(host, "H7A00", callerId, form =>
                    {
                        // 印刷等 → テキストファイル: written in the background, read once the wait dialog has closed.
                        BalanceControllerBase controller = (BalanceControllerBase)typeof(BalanceFormBase).GetField("m_Controller", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(form);
                        var output = new BalanceOutput(form, null, controller.ClientProcessInfo, controller.SysInfo, controller.Condition, controller.Targets);
                        // The output dialog is a non-public property of
                        // PelrinixOutputControllerBase and is set directly instead of being shown.
                        var dialog = (TormetoOutputConditionDialog)typeof(PelrinixOutputControllerBase).GetProperty("OutputConditionDialog", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(output);
                        dialog.SelectedOutputMethodType = OutputMethodType.TextFile;
                        // PrepareDocumentHeader is run for text-file output before the path is
                        // set, so the path goes onto the header prepared for that method.
                        typeof(PelrinixOutputControllerBase).GetMethod("PrepareDocumentHeader", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(output, new object[] { OutputMethodType.TextFile });
                        dialog.DocumentHeader.FilePath = csv;
                        output.Output(form);
                        DateTime deadline = DateTime.Now.AddSeconds(30);
                        // Output writes in the background, so the wait ends only once
                        // output.Running is false and the file exists, or after 30 seconds.
                        while ((output.Running || !File.Exists(csv)) && DateTime.Now < deadline)
                        {
                            Application.DoEvents();
                            Thread.Sleep(10);
                        }
                        // Code page 932 (Shift_JIS) is used to read the file. A missing file gives
                        // an empty array, so the length assertion fails instead of a null
                        // reference.
                        written = File.Exists(csv) ? File.ReadAllLines(csv, System.Text.Encoding.GetEncoding(932)) : new string[0];
                        // Deleting the CSV keeps later runs from finding an old file.
                        File.Delete(csv);
                    });
                    // Three lines are expected, with 000001 and its balance 1250 on the second.
                    Assert.Equal(3, written.Length);
                    Assert.Contains("000001", written[1]);
                    Assert.Contains("1250", written[1]);
                    // The last copied row is 000001's. Its first column is skipped and the rest
                    // are stripped of spaces and quotes before comparing.
                    Assert.True(lines.Length >= 1, string.Join(" / ", lines));
                    Assert.Contains("000001", lines[lines.Length - 1]);
                    // carried over 1000, 仮受金 500, 売掛金振替 200, 前受金振替 0, 返金 50, 振替合計 250, 差引残高 1250.
                    Assert.Equal(new[] { "1000", "500", "200", "0", "50", "250", "1250" }, lines[lines.Length - 1].Split('\t').Skip(1).Select(v => v.Trim().Trim('"')).ToArray());
                });
        }

        /// <summary>H7A00 opened, before 集計 its 期間合計 row shows no cell names (its figures are blank).</summary>
        [Fact]
        public void H7A00ShowsNoCellNamesInItsPeriodTotalBeforeCalculating()
        {
            // Only a customer is seeded, so there are no movements and the form is checked before
            // any calculation.
            Part008b2Tests.InDataArea(
                "INSERT INTO PelrinixTokuisaki (TokuisakiCode, TokuisakiMei1) VALUES ('000001', '一番商店');",
                (callerId, host, pdf) =>
                {
                    var form = Part008Tests.Launch<TORMETO.Pelrinix.Client.Report.H7A00.MainForm>(host, "H7A00", callerId);
                    Application.DoEvents();
                    // The TormetoView inside the BalanceView is the grid whose foot holds the 期間合計
                    // row.
                    var view = AllControls(AllControls(form).OfType<BalanceView>().Single()).OfType<TORMETO.Controls.TormetoView>().Single();
                    System.Drawing.Rectangle foot = view.ViewFootRectangle;
                    // the figures' cells: right of the 期間合計 caption to the last column
                    int right = view.BodyColumns.Cast<TORMETO.Controls.TormetoColumn>().Sum(column => column.ResizingWidth);
                    // The area runs from FixBeginColumnWidth to right across the foot's height,
                    // and Part008ScreenTests.Ink must report 0 for it.
                    Assert.Equal(0, Part008ScreenTests.Ink(view, System.Drawing.Rectangle.FromLTRB(view.FixBeginColumnWidth, foot.Top, right, foot.Bottom)));
                    form.Close();
                });
        }

        /// <summary>
        /// 印刷等 (F9): PDFファイル chosen in its output dialog, the file's name typed into it and into the Save As dialog; any other dialog
        /// is noted and closed, but for one with a button of <paramref name="press"/>: its title is noted and that button pressed. Returns
        /// what was noted once the file is there.
        /// </summary>
        internal static List<string> PrintToPdf(Form form, string pdf, params string[] press)
        {
            // seen collects the titles, and the messages where readable, of dialogs other than the
            // output and Save dialogs. answered makes sure each form is answered once.
            var seen = new List<string>();
            var answered = new HashSet<Form>();
            int ticks = 0;
            using (var timer = new System.Windows.Forms.Timer { Interval = 50 })
            {
                // Every 50 ms each visible modal form apart from WaitDialog goes through the
                // branches below, checked in order.
                timer.Tick += (sender, e) => Application.OpenForms.Cast<Form>().Where(f => f.Visible && f.Modal && !(f is WaitDialog)).ToList().ForEach(f =>
                {
                    var dialog = f as TormetoOutputConditionDialog;
                    Button save = AllControls(f).OfType<Button>().FirstOrDefault(b => b.Text == "Save");
                    Button pressed = AllControls(f).OfType<Button>().FirstOrDefault(b => press.Contains(b.Text));
                    // The output condition dialog gets PdfFile and the path in the first visible
                    // text box of its OutputMethodHeader. OK is clicked with BeginInvoke, so the
                    // click runs after this tick returns and not inside the timer handler.
                    if (dialog != null && answered.Add(dialog))
                    {
                        dialog.SelectedOutputMethodType = OutputMethodType.PdfFile;
                        AllControls(dialog).OfType<OutputMethodHeader>().SelectMany(header => AllControls(header)).OfType<TextBox>().First(box => box.Visible).Text = pdf;
                        dialog.BeginInvoke(new Action(AllControls(dialog).OfType<Button>().First(b => b.Name == "ButtonOK").PerformClick));
                    }
                    else if (save != null && answered.Add(f))
                    {
                        AllControls(f).OfType<ComboBox>().First(c => c.Text.EndsWith(".pdf") && !c.Text.Contains("*")).Text = pdf;
                        f.BeginInvoke(new Action(save.PerformClick));
                    }
                    else if (dialog == null && save == null && pressed != null && answered.Add(f))
                    {
                        seen.Add(f.Text);
                        f.BeginInvoke(new Action(pressed.PerformClick));
                    }
                    else if ((dialog == null && save == null && pressed == null) || ++ticks > 200)
                    {
                        seen.Add(f.Text + ": " + f.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance)?.GetValue(f));
                        f.Close();
                    }
                });
                timer.Start();
                // F9 on the function bar starts 印刷等, and ProcessFunctionKey must report the key as
                // handled.
                Assert.True(AllControls(form).OfType<TORMETO.Controls.TormetoFunctionBar>().Single().ProcessFunctionKey(Keys.F9));
                // The wait pumps messages so the timer can answer dialogs, and it ends when the
                // pdf exists or after 30 seconds.
                for (DateTime deadline = DateTime.Now.AddSeconds(30); !File.Exists(pdf) && DateTime.Now < deadline; Thread.Sleep(10))
                {
                    Application.DoEvents();
                }
            }
            return seen;
        }

        /// <summary>
        /// ファイル → 印刷設定: the direction given (縦 or 横) ticked, OK. Returns the direction ticked when the dialog opened.
        /// </summary>
        private static string ChoosePrintDirection(Form form, string direction)
        {
            // ticked stays null until a settings dialog has been answered. The Where filter uses
            // it to answer only the first one.
            string ticked = null;
            using (var timer = new System.Windows.Forms.Timer { Interval = 50 })
            {
                timer.Tick += (sender, e) => Application.OpenForms.OfType<TormetoPrintSettingsDialog>().Where(f => f.Visible && ticked == null).ToList().ForEach(f =>
                {
                    List<RadioButton> radios = AllControls(f).OfType<RadioButton>().ToList();
                    // The direction checked on opening is read before it is changed, so it can be
                    // returned. Single fails if not exactly one radio button is checked.
                    ticked = radios.Single(radio => radio.Checked).Text;
                    radios.Single(radio => radio.Text == direction).Checked = true;
                    // OK is clicked with BeginInvoke so it runs after the tick handler returns.
                    f.BeginInvoke(new Action(AllControls(f).OfType<Button>().First(b => b.Name == "ButtonOK").PerformClick));
                });
                // The timer is started before the menu item is clicked, because the dialog is
                // answered from its ticks while the click runs.
                timer.Start();
                // Only the drop-down items one level below the top-level menu items are searched
                // for 印刷設定(&R)....
                AllControls(form).OfType<MenuStrip>().SelectMany(menu => menu.Items.OfType<ToolStripMenuItem>()).SelectMany(item => item.DropDownItems.OfType<ToolStripMenuItem>())
                    .Single(item => item.Text == "印刷設定(&R)...").PerformClick();
            }
            return ticked;
        }

        /// <summary>
        /// Prints H7A00 to PDF and checks the amount, that the title appears once, that no invoice
        /// wording appears, and the page size.
        /// </summary>
        [Fact]
        public void H7A00PrintsItsBalanceTableAloneToAPdfFile()
        {
            int inside = (int)IntDate.Today.AddDays(-5);
            Part008b2Tests.InDataArea(
                "INSERT INTO PelrinixTokuisaki (TokuisakiCode, TokuisakiMei1) VALUES ('000001', '一番商店');" +
                "INSERT INTO PelrinixKariMaeIdo VALUES (1, 1, " + inside + ", 0, 7000, 0, '000001', 4321, NULL, NULL);",
                (callerId, host, pdf) =>
                {
                    var form = Part008Tests.Launch<TORMETO.Pelrinix.Client.Report.H7A00.MainForm>(host, "H7A00", callerId);
                    // seen is passed as the assertion message, so a failed print shows the dialogs
                    // that appeared.
                    List<string> seen = PrintToPdf(form, pdf);
                    form.Close();
                    Assert.True(File.Exists(pdf), string.Join(" / ", seen));
                    string text = PdfText.Read(pdf);
                    // 4321 is the only seeded movement, so it must show with a thousands
                    // separator.
                    Assert.Contains("4,321", text);
                    // the balance table alone: none of the e-invoice form's items, one title
                    foreach (string item in new[] { "請求書固有番号", "買い手", "売り手", "商品名", "今回御買上額" })
                    {
                        Assert.DoesNotContain(item, text);
                    }
                    Assert.Single(text.Split('\n').Where(line => line.Contains("仮受金残高表")));
                    // on the paper of its layout (BalanceOutputDesignBuilder): B4, 257 x 364 mm, landscape, in points
                    Assert.Contains("/MediaBox [0 0 1031.811 728.504]", File.ReadAllText(pdf));
                });
        }

        /// <summary>
        /// Checks that after a Shift+F9 preview the form closes without any question.
        /// </summary>
        [Fact]
        public void H7A00ClosesWithoutAskingAfterAPreview()
        {
            int inside = (int)IntDate.Today.AddDays(-5);
            Part008b2Tests.InDataArea(
                "INSERT INTO PelrinixTokuisaki (TokuisakiCode, TokuisakiMei1) VALUES ('000001', '一番商店');" +
                "INSERT INTO PelrinixKariMaeIdo VALUES (1, 1, " + inside + ", 0, 7000, 0, '000001', 4321, NULL, NULL);",
                (callerId, host, pdf) =>
                {
                    var form = Part008Tests.Launch<TORMETO.Pelrinix.Client.Report.H7A00.MainForm>(host, "H7A00", callerId);
                    var seen = new List<string>();
                    // The 200 ms timer closes every modal form it sees while the preview runs.
                    using (var timer = new System.Windows.Forms.Timer { Interval = 200 })
                    {
                        // the preview (Shift+F9) and any message are noted and closed
                        timer.Tick += (sender, e) => Application.OpenForms.Cast<Form>().Where(f => f.Visible && f.Modal && !(f is WaitDialog)).ToList().ForEach(f =>
                        {
                            seen.Add(f.Text + ": " + f.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance)?.GetValue(f));
                            f.Close();
                        });
                        timer.Start();
                        Assert.True(AllControls(form).OfType<TORMETO.Controls.TormetoFunctionBar>().Single().ProcessFunctionKey(Keys.Shift | Keys.F9));
                        // seen must not be empty, which shows that the preview did open a form.
                        Assert.NotEmpty(seen);
                        // closing the report after its preview asks nothing: no output runs
                        form.Close();
                        // DoEvents lets the close finish before IsDisposed is checked.
                        Application.DoEvents();
                    }
                    // A form left undisposed means the close did not go through. The noted dialogs
                    // are given as the message.
                    Assert.True(form.IsDisposed, string.Join(" / ", seen));
                });
        }

        /// <summary>
        /// Checks that H7B00 (account 7001) prints portrait once 縦 is chosen and keeps that choice.
        /// </summary>
        [Fact]
        public void H7B00PrintsInTheDirectionChosenInItsPrintSettingsAndKeepsIt()
        {
            int inside = (int)IntDate.Today.AddDays(-5);
            Part008b2Tests.InDataArea(
                "INSERT INTO PelrinixTokuisaki (TokuisakiCode, TokuisakiMei1) VALUES ('000001', '一番商店');" +
                "INSERT INTO PelrinixKariMaeIdo VALUES (1, 1, " + inside + ", 0, 7001, 0, '000001', 4321, NULL, NULL);",
                (callerId, host, pdf) =>
                {
                    var form = Part008Tests.Launch<TORMETO.Pelrinix.Client.Report.H7B00.MainForm>(host, "H7B00", callerId);
                    // 縦 is chosen before printing. The returned previous direction is not used.
                    ChoosePrintDirection(form, "縦");
                    List<string> seen = PrintToPdf(form, pdf);
                    Assert.True(File.Exists(pdf), string.Join(" / ", seen));
                    // the layout's paper, B4 (257 x 364 mm), upright as chosen; the choice is kept (and put back)
                    Assert.Contains("/MediaBox [0 0 728.504 1031.811]", File.ReadAllText(pdf));
                    // Opening the settings again must find 縦 still checked. Choosing 横 here sets
                    // the direction back for later tests.
                    Assert.Equal("縦", ChoosePrintDirection(form, "横"));
                    form.Close();
                });
        }

        /// <summary>
        /// Checks that with no stored direction the settings dialog shows the layout's landscape.
        /// </summary>
        [Fact]
        public void H7A00PrintSettingsFirstShowsTheDirectionItsOutputTakes()
        {
            // no direction chosen in 印刷設定 yet
            using (ProfileSettings profile = ProfileSettings.CreateRoamingUserProfile(null))
            {
                // Removes the stored PaperDirection of H7A00 from the roaming user profile and
                // saves, so the dialog starts from the default.
                profile.Sections["H7A00_PrintCondition"].Entries["PaperDirection"].Remove();
                profile.Save();
            }
            Part008b2Tests.InDataArea("INSERT INTO PelrinixTokuisaki (TokuisakiCode, TokuisakiMei1) VALUES ('000001', '一番商店');", (callerId, host, pdf) =>
            {
                var form = Part008Tests.Launch<TORMETO.Pelrinix.Client.Report.H7A00.MainForm>(host, "H7A00", callerId);
                // the layout's direction (B4 landscape), which the output takes
                Assert.Equal("横", ChoosePrintDirection(form, "横"));
                form.Close();
            });
        }

        /// <summary>
        /// Checks H7B00's 前受金 rows on screen and that its output writes a non-empty PDF.
        /// </summary>
        [Fact]
        public void H7B00ShowsEachCustomersAdvanceReceiptBalanceAndPrintsItToPdf()
        {
            int inside = (int)IntDate.Today.AddDays(-5);
            Part008b2Tests.InDataArea(
                "INSERT INTO PelrinixTokuisaki (TokuisakiCode, TokuisakiMei1) VALUES ('000001', '一番商店'), ('000002', '二番百貨店');" +
                // 前受金: 000001 had 300 before the period and 700 moved to receivables in it; 000002 received 400 in it.
                // The 仮受金 of 000002 (7000) is another account and stays out.
                "INSERT INTO PelrinixKariMaeIdo VALUES (1, 1, 20240115, 0, 7001, 0, '000001', 300, NULL, NULL), (2, 1, " + inside + ", 0, 7001, 1, '000001', 100, NULL, NULL)," +
                " (3, 1, " + inside + ", 0, 7001, 0, '000002', 400, NULL, NULL), (4, 1, " + inside + ", 0, 7000, 0, '000002', 999, NULL, NULL);",
                (callerId, host, pdf) =>
                {
                    // Only movements on 7001 count, so 000002's 999 on 7000 does not appear.
                    string[] lines = CalculateAndCopy<TORMETO.Pelrinix.Client.Report.H7B00.MainForm>(host, "H7B00", callerId, form =>
                    {
                        // 印刷等 → PDF: the output controller the screen uses, its output dialog answered with a PDF file.
                        BalanceControllerBase controller = (BalanceControllerBase)typeof(BalanceFormBase).GetField("m_Controller", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(form);
                        var output = new BalanceOutput(form, null, controller.ClientProcessInfo, controller.SysInfo, controller.Condition, controller.Targets);
                        var dialog = (TormetoOutputConditionDialog)typeof(PelrinixOutputControllerBase).GetProperty("OutputConditionDialog", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(output);
                        dialog.SelectedOutputMethodType = OutputMethodType.PdfFile;
                        // Here the output type and path are set on the header directly, without
                        // PrepareDocumentHeader.
                        dialog.DocumentHeader.OutputType = OutputType.Pdf;
                        dialog.DocumentHeader.FilePath = pdf;
                        Assert.Equal("前受金残高表", output.Title);
                        output.Output(form);
                        // The file must exist and be non-empty as soon as Output returns, since no
                        // wait follows.
                        Assert.True(File.Exists(pdf) && new FileInfo(pdf).Length > 0);
                    });
                    // carried over, 前受金, 売掛金振替, 返金, 振替合計, 差引残高 (000001: 300 - 100; 000002: 400).
                    Assert.Equal(new[] { "300", "0", "100", "0", "100", "200" }, lines[lines.Length - 2].Split('\t').Skip(1).Select(v => v.Trim().Trim('"')).ToArray());
                    Assert.Equal(new[] { "0", "400", "0", "0", "0", "400" }, lines[lines.Length - 1].Split('\t').Skip(1).Select(v => v.Trim().Trim('"')).ToArray());
                });
        }

        /// <summary>
        /// Checks that the condition dialog can group by tantousya and limit the output range to
        /// T1, and that the calculation honours both.
        /// </summary>
        [Fact]
        public void H7A00ConditionDialogGroupsTheBalancesByTantousyaAndKeepsTheOutputRange()
        {
            int inside = (int)IntDate.Today.AddDays(-5);
            Part008b2Tests.InDataArea(
                "INSERT INTO PelrinixTokuisaki (TokuisakiCode, TokuisakiMei1) VALUES ('000001', '一番商店'), ('000002', '二番百貨店');" +
                "INSERT INTO PelrinixKariMaeIdo VALUES (1, 1, " + inside + ", 0, 7000, 0, '000001', 500, 'T1', '田中'), (2, 1, " + inside + ", 0, 7000, 0, '000002', 400, 'T2', '鈴木');",
                (callerId, host, pdf) =>
                {
                    var form = Part008Tests.Launch<TORMETO.Pelrinix.Client.Report.H7A00.MainForm>(host, "H7A00", callerId);
                    BalanceControllerBase controller = (BalanceControllerBase)typeof(BalanceFormBase).GetField("m_Controller", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(form);
                    BalanceView view = AllControls(form).OfType<BalanceView>().Single();
                    // shown is set from ChangeRecordCount and becomes non-zero once the view has
                    // rows.
                    int shown = 0;
                    view.ChangeRecordCount += (sender, e) => shown = e.RecordCount;
                    bool answered = false;
                    using (var timer = new System.Windows.Forms.Timer { Interval = 50 })
                    {
                        // The tick answers the first visible BalanceConditionDialog and then does
                        // nothing more, because answered guards it.
                        timer.Tick += (sender, e) =>
                        {
                            BalanceConditionDialog dialog = Application.OpenForms.OfType<BalanceConditionDialog>().FirstOrDefault(f => f.Visible);
                            if (dialog == null || answered)
                            {
                                return;
                            }
                            answered = true;
                            // 集計２: 担当者; 出力範囲: 担当者 T1 only.
                            dialog.BunruiItems.SelectIDBetu = KomokuID.Tantousyamei;
                            dialog.OutputRange.SelectID1 = KomokuID.Tantousyamei;
                            dialog.OutputRange.ControlProp.RangeCodeFromCodeText1 = "T1";
                            dialog.OutputRange.ControlProp.RangeCodeToCodeText1 = "T1";
                            // OK is clicked directly in the tick, with no BeginInvoke.
                            AllControls(dialog).OfType<Button>().First(b => b.Text == "OK").PerformClick();
                        };
                        timer.Start();
                        // ExecuteEditCondition is non-public and is called by reflection. The
                        // dialog it opens is answered from the timer.
                        typeof(BalanceFormBase).GetMethod("ExecuteEditCondition", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(form, null);
                        DateTime deadline = DateTime.Now.AddSeconds(30);
                        // Waits until the controller holds targets and the view has reported rows,
                        // or 30 seconds pass.
                        while ((!controller.Targets.Any() || shown == 0) && DateTime.Now < deadline)
                        {
                            Application.DoEvents();
                            Thread.Sleep(10);
                        }
                    }
                    Assert.True(answered);
                    Assert.Equal(KomokuID.Tantousyamei, controller.Condition.Key2);
                    // Hani1From holds the range start typed into the dialog.
                    Assert.Equal("T1", controller.Condition.Hani1From);
                    // only 000001 (T1): its row, the tantousya total, the period total.
                    Assert.Equal("10/000001/500 20/T1/500 40//500", string.Join(" ", controller.Targets.Select(r => (int)r.DataKubun + "/" + (r.TorihikisakiCode ?? r.Key2Code) + "/" + r.SashihikiZandaka.ToString("0"))));
                    // copied, the tantousya's heading row (■) carries no amounts, as on the screen: only 000001's row and the totals do
                    view.SelectAllRow();
                    // Single fails unless exactly one copied line carries ■.
                    string heading = view.CreateRowCopyText().Split(new[] { "\r\n", "\n" }, StringSplitOptions.RemoveEmptyEntries).Single(line => line.Contains("■"));
                    // Every cell after the first must be empty once spaces and quotes are trimmed.
                    Assert.True(heading.Split('\t').Skip(1).All(value => value.Trim().Trim('"').Length == 0), heading);
                    form.Close();
                });
        }
    }
}
