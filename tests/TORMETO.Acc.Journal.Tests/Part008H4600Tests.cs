/*
 * Tests the H4600 screen end to end: each test seeds a data area with SQL, launches the form
 * through the launcher, then pumps messages until the controller's view document holds rows before
 * checking them. Condition dialogs are answered through Part008H4500Tests.AnswerConditionDialog,
 * and the output and print dialogs through a WinForms timer started just before the blocking call.
 * The timer's ticks run inside the modal dialog's own message loop, so the test can fill the
 * dialog and press OK from there. Printed results are checked by reading the text of a temporary
 * PDF, which is deleted afterwards.
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using TORMETO.BaseFramework;
using TORMETO.BaseFramework.Menu;
using TORMETO.Pelrinix.BusinessEntity;
using TORMETO.Pelrinix.Common;
using TORMETO.UITools;
using Xunit;

namespace TORMETO.Acc.Journal.Tests
{
    /// <summary>
    /// Part 008, H4600 (送り状発行): launched from the launcher's menu into a data area made by Part008hTests.InDataArea; the sales slips
    /// (PelrinixDoji) become one carrier invoice each, addressed to the customer or the direct-delivery destination, printed to PDF with
    /// the sender's name (PelrinixSyamei) and the notes of the invoice settings.
    /// </summary>
    public class Part008H4600Tests
    {
        [Fact]
        public void H4600ListsTheSlipsAndPrintsTheirInvoicesToPdf()
        {
            // Three slips: 102 carries the direct-delivery destination Y01, and 103 is dated in
            // May, so the April range set later drops it. Each slip gets one sale line.
            Part008hTests.InDataArea(
                "INSERT INTO PelrinixTokuisaki (TokuisakiCode, TokuisakiMei1, TokuisakiMei2, Jyusyo1, YubinBango, TelNo) VALUES" +
                " ('T01', '一番商店', NULL, '東京都千代田区1-1', '1000001', '03-1111-1111'), ('T02', '二番商事', NULL, '大阪市北区2-2', '5300001', NULL);" +
                "INSERT INTO PelrinixChokusosaki (ChokusosakiCode, ChokusosakiMei, Jyusyo1, YubinBango) VALUES ('Y01', '三番倉庫', '名古屋市中区3-3', '4600001');" +
                "INSERT INTO PelrinixSyamei (SyameiKubun, Syamei1) VALUES (7500, '帳票テスト株式会社');" +
                // slip 101 to T01, 102 to T02 sent on to Y01, 103 to T01 in May
                "INSERT INTO PelrinixDoji (DojiId, DenpyoNo, SyoriKubun, Uriagebi, Shirebi, UriageNo, ShireNo, TokuisakiCode, ChokusosakiCode) VALUES" +
                " (1, 1, 0, 20240410, 0, 101, 0, 'T01', NULL), (2, 2, 0, 20240411, 0, 102, 0, 'T02', 'Y01'), (3, 3, 0, 20240505, 0, 103, 0, 'T01', NULL);" +
                Part008H4500Tests.Meisai(1, 1, 1000, 100) + Part008H4500Tests.Meisai(2, 1, 2000, 200) + Part008H4500Tests.Meisai(3, 1, 9, 0),
                (callerId, host) =>
                {
                    // the data area the launcher has selected (the report sorts the users by its collation)
                    typeof(ApplicationManager).GetProperty("LogOnDataArea").SetValue(host.Manager, new BECommonDataArea { CompanyName = "帳票テスト" });
                    // the screen computes on showing (it sets LoadOnInit), on the sales slips with no range: every slip, by customer code
                    var form = Part008Tests.Launch<TORMETO.Pelrinix.Client.Report.H4600.MainForm>(host, "H4600", callerId);
                    // The cast to the generic base exposes CurrentCondition, ConditionCollection
                    // and the dialog calls used below.
                    var controller = (PelrinixReportControllerBase<BEH4600Condition>)((PelrinixReportViewFormBase)form).ReportController;
                    // A Func rather than a variable, because it rereads controller.ViewDocument
                    // each time and so sees the document that each new computation produces.
                    Func<System.Collections.Generic.List<BEInvoice>> rows = () => ((TORMETO.Pelrinix.Client.Report.H4600.ViewDocument)controller.ViewDocument).H4600Result;
                    // Waits up to 30 seconds for the first computation. If the deadline passes,
                    // the loop just ends and the assertions below report the failure.
                    for (DateTime deadline = DateTime.Now.AddSeconds(30); (controller.ViewDocument == null || rows().Count == 0) && DateTime.Now < deadline; System.Threading.Thread.Sleep(10))
                    {
                        Application.DoEvents();
                    }
                    // The program key follows the chosen condition: the first condition gives
                    // H460001, and index 2 later gives H460003.
                    Assert.Equal("H460001", controller.CurrentCondition.ProgramKey);
                    // Sorted by customer code, then slip: T01's 101 and 103 come before T02's 102.
                    Assert.Equal("T01/101 T01/103 T02/102", string.Join(" ", rows().Select(r => r.Header.TokuisakiCode + "/" + r.Header.DenpyoNo)));

                    // the condition dialog as the user answers it: the third issue condition (特定の得意先) with the customer T02
                    Part008H4500Tests.AnswerConditionDialog(() => controller.ShowConditionDialog(form), dialog =>
                    {
                        ((TORMETO.Pelrinix.UIParts.ListBox.PelrinixLabeledListBox)dialog.Controls.Find("LabeledListBoxOutputCondition", true).Single()).SelectedIndex = 2;
                        ((TORMETO.Controls.TormetoCodeSet)dialog.Controls.Find("CodeSetKobetsu1", true).Single()).CodeText = "T02";
                    });
                    // Under 特定の得意先 the rows are customers with DenpyoNo 0, so the wait lasts while
                    // slip rows remain. An empty list also ends the wait, because Any is false on
                    // it.
                    for (DateTime deadline = DateTime.Now.AddSeconds(30); rows().Any(r => r.Header.DenpyoNo != 0) && DateTime.Now < deadline; System.Threading.Thread.Sleep(10))
                    {
                        Application.DoEvents();
                    }
                    Assert.Equal("H460003", controller.CurrentCondition.ProgramKey);
                    // ConvertPostCode turns the stored 5300001 into 〒530-0001.
                    Assert.Equal("T02/二番商事/〒530-0001", string.Join(" ", rows().Select(r => r.Header.TokuisakiCode + "/" + r.Header.TokuisakiMei1 + "/"
                        + TORMETO.Pelrinix.Tools.PelrinixStringTool.ConvertPostCode(r.Header.Yubin))));

                    // back on the sales slips: April, to the direct-delivery destination where the slip has one; printed to a PDF file through the output
                    // condition dialog (PDF, OK) with the sender's name and a note
                    var h4600 = (TORMETO.Pelrinix.Client.Report.H4600.ReportController)(object)controller;
                    // Puts every condition list and the title back to their first entry, so
                    // CurrentCondition is the sales-slip condition again.
                    controller.ConditionCollection.ForEach(c => c.SelectedIndex = 0);
                    controller.TitleNo = 0;
                    BEH4600Condition condition = controller.CurrentCondition;
                    condition.UriagebiFrom = new IntDate(20240401);
                    condition.UriagebiTo = new IntDate(20240430);
                    condition.IsSendChokusosaki = true;
                    // InvoiceCondition carries its own IsSendChokusosaki; it is set as well so the
                    // invoice printed for 102 is addressed to Y01, as its listed row is.
                    h4600.InvoiceCondition.IsSendChokusosaki = true;
                    controller.DisplayView();
                    // This time the wait lasts until the customer rows of the previous condition
                    // are replaced by slip rows.
                    for (DateTime deadline = DateTime.Now.AddSeconds(30); rows().Any(r => r.Header.DenpyoNo == 0) && DateTime.Now < deadline; System.Threading.Thread.Sleep(10))
                    {
                        Application.DoEvents();
                    }
                    // The April range leaves 101 and 102, and 102 shows Y01's name because of
                    // IsSendChokusosaki.
                    Assert.Equal("101/一番商店 102/三番倉庫", string.Join(" ", rows().Select(r => r.Header.DenpyoNo + "/" + r.Header.TokuisakiMei1)));
                    // These are set after the display and before printing; the PDF check expects
                    // both the sender's name and this note.
                    h4600.InvoiceCondition.OutputCompanyName = true;
                    h4600.InvoiceCondition.Kiji1 = "ワレモノ注意";
                    // A unique temporary name; the finally block deletes the file even when an
                    // assertion fails.
                    string pdf = Path.Combine(Path.GetTempPath(), "H4600" + Guid.NewGuid().ToString("N") + ".pdf");
                    try
                    {
                        // The dialog is a non-public property read by reflection, so the timer can
                        // recognise this exact instance.
                        var dialog = (TormetoOutputConditionDialog)typeof(PelrinixReportControllerBase<BEH4600Condition>)
                            .GetProperty("OutputConditionDialog", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(controller, null);
                        using (var timer = new System.Windows.Forms.Timer { Interval = 50 })
                        {
                            // Collects any other modal form that appears while printing (a message
                            // box, for example). WaitDialog is left alone so it is neither
                            // recorded nor closed.
                            var stray = new System.Collections.Generic.List<string>();
                            timer.Tick += (sender, e) =>
                            {
                                foreach (Form other in Application.OpenForms.Cast<Form>().Where(f => f.Visible && f.Modal && f != dialog && !(f is WaitDialog)).ToList())
                                {
                                    stray.Add(other.Text + ": " + string.Join(" ", other.Controls.Cast<Control>().Select(c => c.Text)));
                                    other.Close();
                                }
                                // The Tag marks the dialog as answered, so later ticks while it is
                                // still visible do not answer it twice.
                                if (dialog.Visible && dialog.Modal && dialog.Tag == null)
                                {
                                    dialog.Tag = "answered";
                                    ((TORMETO.Pelrinix.UIParts.Dialogs.PelrinixSimpleOutputConditionDialog)dialog).SelectedOutputMethodType = OutputMethodType.PdfFile;
                                    ((OutputMethod)typeof(TormetoOutputConditionDialog).GetProperty("OutputMethodPdfFile", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(dialog, null)).FilePath = pdf;
                                    // BeginInvoke queues the OK click to run after this tick
                                    // handler returns, inside the dialog's message loop.
                                    dialog.BeginInvoke(new Action(dialog.Controls.Find("ButtonOK", true).OfType<System.Windows.Forms.Button>().Single().PerformClick));
                                }
                            };
                            timer.Start();
                            // F9 (印刷) of the screen: the ticked rows go to the print, through the output condition dialog
                            typeof(TORMETO.Pelrinix.Client.Report.H4600.MainForm).GetMethod("OnFilePrint", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(form, null);
                            // Fails with the texts of every stray form that was closed.
                            Assert.True(stray.Count == 0, string.Join(" / ", stray));
                        }
                        string text = PdfText.Read(pdf);
                        // The T01 address with its 様 suffix, both slip numbers, the Y01
                        // destination, the sender's name and the note.
                        foreach (string printed in new[] { "佐川急便 一般", "〒100-0001", "東京都千代田区1-1", "一番商店 様", "101", "〒460-0001", "三番倉庫 様", "102", "帳票テスト株式会社", "ワレモノ注意" })
                        {
                            Assert.Contains(printed, text);
                        }
                        // 二番商事 is absent because 102 is addressed to Y01; 103 is absent because it
                        // falls outside the April range.
                        Assert.DoesNotContain("二番商事", text);
                        Assert.DoesNotContain("103", text);
                    }
                    finally
                    {
                        File.Delete(pdf);
                    }
                    form.Close();
                });
        }

        /// <summary>
        /// 特定の得意先 picked by a search item of H4600's own names (主担当者 is KomokuID.TANTO here, KomokuID.Tantosya in H4500's dialog):
        /// the customers whose main staff is in the range; 「この様式の得意先のみ対象とする」 is refused, as no customer holds an invoice form.
        /// </summary>
        [Fact]
        public void H4600PicksTheCustomersByASearchItemAndRefusesTheirForm()
        {
            // The customers' main staff codes are 0001, 0002 and 0002; only T01 has a slip, so the
            // opening list is T01 alone.
            Part008hTests.InDataArea(
                "INSERT INTO PelrinixTokuisaki (TokuisakiCode, TokuisakiMei1, SyuTantosya) VALUES ('T01', '一番商店', '0001'), ('T02', '二番商事', '0002'), ('T03', '三番商会', '0002');" +
                "INSERT INTO PelrinixDoji (DojiId, DenpyoNo, SyoriKubun, Uriagebi, Shirebi, UriageNo, ShireNo, TokuisakiCode) VALUES (1, 1, 0, 20240410, 0, 101, 0, 'T01');" +
                Part008H4500Tests.Meisai(1, 1, 1000, 100),
                (callerId, host) =>
                {
                    typeof(ApplicationManager).GetProperty("LogOnDataArea").SetValue(host.Manager, new BECommonDataArea { CompanyName = "帳票テスト" });
                    var form = Part008Tests.Launch<TORMETO.Pelrinix.Client.Report.H4600.MainForm>(host, "H4600", callerId);
                    var controller = (PelrinixReportControllerBase<BEH4600Condition>)((PelrinixReportViewFormBase)form).ReportController;
                    Func<string> rows = () => string.Join(" ", ((TORMETO.Pelrinix.Client.Report.H4600.ViewDocument)controller.ViewDocument).H4600Result.Select(r => r.Header.TokuisakiCode));
                    for (DateTime deadline = DateTime.Now.AddSeconds(30); (controller.ViewDocument == null || rows() != "T01") && DateTime.Now < deadline; System.Threading.Thread.Sleep(10))
                    {
                        Application.DoEvents();
                    }
                    // Shared answer: the third condition, whose first search row is given index 3
                    // in its item box and the range 0002 to 0002.
                    Action<Form> tokuisaki = dialog =>
                    {
                        ((TORMETO.Pelrinix.UIParts.ListBox.PelrinixLabeledListBox)dialog.Controls.Find("LabeledListBoxOutputCondition", true).Single()).SelectedIndex = 2;
                        var row = ((TORMETO.Pelrinix.UIParts.OutputCondition.PelrinixSearchConditionCollection)dialog.Controls.Find("SearchConditionCollection", true).Single())[0];
                        // The combo box sits two levels below the row, so the children of its
                        // children are searched. Single fails if there is not exactly one.
                        row.Controls.Cast<Control>().SelectMany(c => c.Controls.Cast<Control>()).OfType<ComboBox>().Single().SelectedIndex = 3;
                        row.RangeCodeFromCodeText = "0002";
                        row.RangeCodeToCodeText = "0002";
                    };
                    Part008H4500Tests.AnswerConditionDialog(() => controller.ShowConditionDialog(form), tokuisaki);
                    // T02 and T03 have 0002 as main staff; T01 has 0001.
                    Assert.Equal("T02 T03", rows());
                    // With refused set, the messages are returned instead of failing the test, so
                    // the refusal text can be checked.
                    var shown = Part008H4500Tests.AnswerConditionDialog(() => controller.ShowConditionDialog(form), dialog =>
                    {
                        // Repeats the same answer, then adds the format check box, which is what
                        // gets refused.
                        tokuisaki(dialog);
                        ((CheckBox)dialog.Controls.Find("CheckBoxFormat", true).Single()).Checked = true;
                    }, true);
                    Assert.Contains(shown, m => m.EndsWith("得意先マスターには送り状の様式がないため、この様式の得意先だけを対象にできません。"));
                    form.Close();
                });
        }

        /// <summary>
        /// F10 prints only the slips ticked on the screen: 103 unticked by a click on its 出力 box leaves it out; with none ticked (F4) nothing
        /// is printed. F2's キャンセル then stays キャンセル and leaves the screen open.
        /// </summary>
        [Fact]
        public void H4600PrintsOnlyTheTickedSlips()
        {
            // This overload seeds from a SQL file and hands the test the PDF path that output goes
            // to.
            Part008Tests.InDataArea(20260401, Part008OutputKeysTests.Seed("h-sales.sql"), (callerId, host, pdf) =>
            {
                typeof(ApplicationManager).GetProperty("LogOnDataArea").SetValue(host.Manager, new BECommonDataArea { CompanyName = "帳票テスト" });
                var form = Part008Tests.Launch<TORMETO.Pelrinix.Client.Report.H4600.MainForm>(host, "H4600", callerId);
                var controller = (PelrinixReportControllerBase<BEH4600Condition>)((PelrinixReportViewFormBase)form).ReportController;
                // Waits for at least four rows, the slips 101 to 104.
                for (DateTime deadline = DateTime.Now.AddSeconds(30); (controller.ViewDocument == null || ((TORMETO.Pelrinix.Client.Report.H4600.ViewDocument)controller.ViewDocument).H4600Result.Count < 4)
                    && DateTime.Now < deadline; System.Threading.Thread.Sleep(10))
                {
                    Application.DoEvents();
                }
                // the rows in customer order: 101, 103, 102, 104; 103's 出力 box clicked
                var table = (TORMETO.Controls.TormetoView)typeof(PelrinixReportTableFormBase).GetProperty("MainTable", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(form);
                // Row 1 is 103, the second row in customer order.
                System.Drawing.Rectangle box = table.GetCellRectangle(1, "IsOutput");
                // A mouse-down followed by a click, both at the cell centre, stand in for a real
                // click that unticks the box.
                foreach (string name in new[] { "OnMouseDown", "OnMouseClick" })
                {
                    typeof(Control).GetMethod(name, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(table,
                        new object[] { new MouseEventArgs(MouseButtons.Left, 1, box.X + box.Width / 2, box.Y + box.Height / 2, 0) });
                }
                // Deleted first, so File.Exists below proves that this F10 produced the PDF.
                File.Delete(pdf);
                var seen = Part008OutputKeysTests.Press(form, Keys.F10, pdf);
                Assert.True(seen.Count == 0 && File.Exists(pdf), string.Join(" / ", seen));
                // Each line containing 伝票No ends with a slip number; 103 is missing because it was
                // unticked.
                Assert.Equal("101 102 104", string.Join(" ", PdfText.Rows(pdf).Where(row => row.Contains("伝票No")).Select(row => row.Split(' ').Last())));
                File.Delete(pdf);
                // With every row unticked by F4, the next F10 prints nothing.
                Part008OutputKeysTests.Press(form, Keys.F4, pdf);
                seen = Part008OutputKeysTests.Press(form, Keys.F10, pdf);
                // Exactly one message, the no-data one, and no file written.
                Assert.True(seen.Count == 1 && seen[0].EndsWith("対象データがありません。") && !File.Exists(pdf), string.Join(" / ", seen));

                string cancel = null;
                using (var timer = new System.Windows.Forms.Timer { Interval = 50 })
                {
                    timer.Tick += (sender, e) =>
                    {
                        var dialog = Application.OpenForms.OfType<PelrinixReportConditionDialogBase>().FirstOrDefault(f => f.Visible && f.Modal);
                        if (dialog != null)
                        {
                            // The cancel button is a private field of the dialog base, read by
                            // reflection. Its text is recorded before the click.
                            var button = (Button)typeof(PelrinixReportConditionDialogBase).GetField("ButtonCancel", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(dialog);
                            cancel = button.Text;
                            button.PerformClick();
                        }
                    };
                    timer.Start();
                    // F2 goes through OnKeyDown and opens the condition dialog modally; the timer
                    // cancels that dialog.
                    typeof(Control).GetMethod("OnKeyDown", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(form, new object[] { new KeyEventArgs(Keys.F2) });
                }
                // The button still reads キャンセル, and the form is not disposed, so cancelling leaves
                // the screen open.
                Assert.Equal("キャンセル", cancel);
                Assert.False(form.IsDisposed);
                form.Close();
            });
        }
    }
}
