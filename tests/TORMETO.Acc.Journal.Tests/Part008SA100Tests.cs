/*
 * Drives the stock inquiry screen, which each test opens with Part008hTests.LaunchView inside a
 * data area that Part008hTests.InDataArea seeds with SQL and then hands to the callback as a
 * caller id and host. Recalculate presses a function key on the screen's private function bar.
 * While it pumps the UI thread's message loop, a timer records and closes each modal dialog that
 * appears, so the returned list holds errors or an inquiry's contents. Texts flattens a control
 * tree so assertions can find a name anywhere on a form. Each test closes its form before its
 * callback ends.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using TORMETO.Controls;
using TORMETO.Pelrinix.BusinessEntity;
using TORMETO.Pelrinix.Common;
using Xunit;

namespace TORMETO.Acc.Journal.Tests
{
    /// <summary>
    /// Part 008, SA100 (在庫数の照会) launched from the menu: a product with stock control (ZaikoKanri 0, as SA300 reads it)
    /// typed into the product field is accepted by 再計算 (F5), and its stock is shown.
    /// </summary>
    public class Part008SA100Tests
    {
        /// <summary>
        /// Depth first: each child's own text comes before the texts of its descendants. The result
        /// covers every control under the parent but not the parent itself, and a control with no
        /// children adds only its text.
        /// </summary>
        private static IEnumerable<string> Texts(Control parent)
        {
            return parent.Controls.Cast<Control>().SelectMany(c => new[] { c.Text }.Concat(Texts(c)));
        }

        /// <summary>Presses 再計算 (F5), or the given key, and returns the messages and dialogs the screen shows.</summary>
        private static List<string> Recalculate(Form form, Keys key = Keys.F5)
        {
            // Filled from the timer's Tick handler, which runs on the UI thread, so the list needs
            // no locking.
            var messages = new List<string>();
            // A Windows Forms timer ticks through the message loop, including the nested loop that
            // a modal ShowDialog runs. Its handler can therefore close a dialog that would
            // otherwise block the key press below.
            using (var timer = new Timer { Interval = 50 })
            {
                timer.Tick += (sender, e) =>
                {
                    // ToList takes a snapshot first, because closing a dialog removes it from
                    // OpenForms while the loop is enumerating it.
                    foreach (Form dialog in Application.OpenForms.Cast<Form>().Where(f => f.Visible && f.Modal).ToList())
                    {
                        // A message box keeps its text in a private msgbox_text field. Any other
                        // dialog falls back to all its control texts joined by spaces, so an
                        // inquiry dialog yields its labels and figures as one string that callers
                        // search with Contains.
                        messages.Add(dialog.Text + ": " + (dialog.GetType().GetField("msgbox_text", BindingFlags.Instance | BindingFlags.NonPublic)?.GetValue(dialog) ?? string.Join(" ", Texts(dialog))));
                        dialog.Close();
                    }
                };
                timer.Start();
                // The function bar is a private field of the report view base class and is read by
                // reflection. ProcessFunctionKey returns true only when the bar handles the key,
                // so a key the screen does not offer fails here.
                var bar = (TormetoFunctionBar)typeof(PelrinixReportViewFormBase).GetField("FunctionBar", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(form);
                Assert.True(bar.ProcessFunctionKey(key));
                // Pumps messages for two seconds so that work started by the key, and dialogs that
                // open late, are still captured. The timer is disposed only after this wait.
                for (DateTime deadline = DateTime.Now.AddSeconds(2); DateTime.Now < deadline; System.Threading.Thread.Sleep(10))
                {
                    Application.DoEvents();
                }
            }
            return messages;
        }

        [Fact]
        public void SA100AcceptsAProductClassRegisteredInTheClassMaster()
        {
            // 商品区分1 is registered in the class master (区分マスター) under its ems_id 12
            Part008hTests.InDataArea(
                "UPDATE PelrinixSysInfo SET SyohinKubunKeta = 2; INSERT INTO PelrinixEms VALUES (1, '01', '本社倉庫'), (12, '21', '食品');" +
                "INSERT INTO PelrinixSyohin (SyohinCode, SyohinMei, MasterKubun, SyohinKubun1, ZaikoKanri) VALUES ('0000000000123', '数字商品', 1, '21', 0);" +
                "INSERT INTO PelrinixZaiko (SokoCode, SyohinCode, LotNo, SyohinMei, Tani, Suryo, SuryoKeta, HyokaTanka, TankaKeta) VALUES ('01', '0000000000123', '', '数字商品', '個', 10, 0, 100, 0);",
                (callerId, host) =>
                {
                    var form = Part008hTests.LaunchView<TORMETO.Pelrinix.Client.Report.SA100.MainForm>(host, "SA100", callerId);
                    ((TormetoLabeledComboBox)form.Controls.Find("LabeledComboBoxCode", true).Single()).ComboBox.SelectedIndex = 0;
                    ((TormetoCodeSet)form.Controls.Find("CodeSetProduct", true).Single()).CodeText = "21";
                    // The class code has two digits (SyohinKubunKeta 2), and the product belongs
                    // to class 21 with 10 in stock in warehouse 01. An empty list means code 21
                    // passed the check on 再計算, and 食品 on the form shows that the name was read
                    // from the class master.
                    Assert.Empty(Recalculate(form));
                    Assert.Contains("食品", Texts(form));
                    form.Close();
                });
        }

        [Fact]
        public void SA100ShowsTheRemainderColumnsTickedInItsDisplayCondition()
        {
            Part008hTests.InDataArea("", (callerId, host) =>
            {
                var form = Part008hTests.LaunchView<TORMETO.Pelrinix.Client.Report.SA100.MainForm>(host, "SA100", callerId);
                // The grid from Part008ScreenTests is fetched before the dialog opens, and its
                // head columns are checked after the dialog closes.
                var view = Part008ScreenTests.Grid(form);
                // 表示条件 (F2), 発注残数 and 受注残数 ticked, 設定: both columns are shown
                Assert.Empty(Part008KeysTests.Condition(form, dialog =>
                {
                    // The dialog has a single checked list, and its items are found by Key rather
                    // than by position. A missing key makes FindIndex return -1, and
                    // SetItemChecked then throws.
                    var list = Part004bTests.AllControls(dialog).OfType<CheckedListBox>().Single();
                    foreach (string key in new[] { "HachuZansu", "JuchuZansu" })
                    {
                        list.SetItemChecked(list.Items.Cast<TORMETO.Pelrinix.UIParts.ListBox.PelrinixListBoxItem>().ToList().FindIndex(item => item.Key == key), true);
                    }
                }));
                // A head column with TextWidth 0 is not shown, so a positive width for both
                // columns proves that the ticked items became visible columns.
                Assert.True(view.HeadColumns["ColHachuZansu"].TextWidth > 0 && view.HeadColumns["ColJuchuZansu"].TextWidth > 0);
                form.Close();
            });
        }

        [Fact]
        public void SA100OffersNeitherPrintNorPdf()
        {
            Part008hTests.InDataArea("", (callerId, host) =>
            {
                var form = Part008hTests.LaunchView<TORMETO.Pelrinix.Client.Report.SA100.MainForm>(host, "SA100", callerId);
                var seen = new List<string>();
                // The same capture-and-close timer as in Recalculate, but only dialog titles are
                // kept. ProcessFunctionKey is called directly here because Recalculate asserts
                // that the key is handled.
                using (var timer = new Timer { Interval = 50 })
                {
                    // anything the keys open is noted and closed
                    timer.Tick += (sender, e) => Application.OpenForms.Cast<Form>().Where(f => f.Visible && f.Modal).ToList().ForEach(f => { seen.Add(f.Text); f.Close(); });
                    timer.Start();
                    // the screen does not print (PrintSupport = false): F9 and F10 are not offered, nor the tool bar's 印刷 and PDF
                    var bar = (TormetoFunctionBar)typeof(PelrinixReportViewFormBase).GetField("FunctionBar", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(form);
                    // False means the bar did not handle the key.
                    Assert.False(bar.ProcessFunctionKey(Keys.F9));
                    Assert.False(bar.ProcessFunctionKey(Keys.F10));
                }
                // A modal dialog would have run its own message loop and ticked the timer, so an
                // empty list means F9 and F10 opened nothing.
                Assert.Empty(seen);
                // Gathers the items of every tool strip on the form. 個別照会 must be visible, while
                // 印刷 and PDF may exist only if they are hidden.
                var tools = Part004bTests.AllControls(form).OfType<ToolStrip>().SelectMany(strip => strip.Items.Cast<ToolStripItem>()).ToList();
                Assert.Contains(tools, item => item.Text == "個別照会" && item.Visible);
                Assert.DoesNotContain(tools, item => (item.Text == "印刷" || item.Text == "PDF") && item.Visible);
                form.Close();
            });
        }

        [Fact]
        public void SA100ShowsTheRemaindersOfOpenOrdersAndProvisionalShipmentsAndItsInquiryTheirAllocation()
        {
            // 10 in stock, 8 ordered from a supplier of which 2 arrived, 15 ordered by a customer of which 3 shipped, 4 shipped provisionally of which 1 returned
            Part008hTests.InDataArea(
                "UPDATE PelrinixSysInfo SET SyohinKubunKeta = 2; INSERT INTO PelrinixEms VALUES (1, '01', '本社倉庫'), (12, '21', '食品');" +
                "INSERT INTO PelrinixSyohin (SyohinCode, SyohinMei, MasterKubun, SyohinKubun1, Tani, ZaikoKanri) VALUES ('0000000000123', '商品A1', 1, '21', '個', 0);" +
                "INSERT INTO PelrinixZaiko (SokoCode, SyohinCode, LotNo, SyohinMei, Tani, Suryo, SuryoKeta, HyokaTanka, TankaKeta) VALUES ('01', '0000000000123', '', '商品A1', '個', 10, 0, 100, 0);" +
                "INSERT INTO PelrinixHachu (HachuId, Gyo, HachuNo, Hachubi, Noki, ShiresakiCode, SyohinCode, SyohinMei, MasterKubun, Hachusu, Nyukasu, SuryoKeta, Tanka, Kingaku, Zeigaku) VALUES (1, 1, 101, 20240410, 20240420, 'S01', '0000000000123', '商品A1', 1, 8, 2, 0, 100, 800, 80);" +
                "INSERT INTO PelrinixJuchu VALUES (1, 1, 11, 20240410, 20240420, '000001', NULL, NULL, NULL, 1, '0000000000123', '商品A1', NULL, NULL, NULL, NULL, NULL, NULL, 15, 0, 500, 7500, 750, 300, 3, 0, 0, 0, 0, 0, 0);" +
                "INSERT INTO PelrinixAzukari VALUES (1, 1, 0, 'K1', 20240410, '01', 'T01', '一番商店', NULL, '0000000000123', '商品A1', NULL, NULL, 4, 1, 0, NULL);",
                (callerId, host) =>
                {
                    var form = Part008hTests.LaunchView<TORMETO.Pelrinix.Client.Report.SA100.MainForm>(host, "SA100", callerId);
                    // the products of class 21 (食品)
                    ((TormetoLabeledComboBox)form.Controls.Find("LabeledComboBoxCode", true).Single()).ComboBox.SelectedIndex = 0;
                    ((TormetoCodeSet)form.Controls.Find("CodeSetProduct", true).Single()).CodeText = "21";
                    Assert.Empty(Recalculate(form));
                    var view = Part008ScreenTests.Grid(form);
                    // The remainders follow from the seeded rows: 発注残 8 − 2 = 6, 受注残 15 − 3 = 12,
                    // 仮出荷残 4 − 1 = 3. Gokei is 10 − 12 + 6 − 3 = 1.
                    Assert.Equal(new[] { "10", "3", "6", "12", "1" }, new[] { "Genpinsu", "KariSyukaZansu", "HachuZansu", "JuchuZansu", "Gokei" }.Select(name => view.GetFormatCellString(0, name)));
                    // the row clicked, 個別照会 (Shift+F7): B 10 of the stock and F 2 of the open purchase orders go to the customer's 12
                    System.Drawing.Rectangle cell = view.GetCellRectangle(0, "Genpinsu");
                    // OnMouseDown and OnMouseClick are protected on Control, so they are invoked
                    // by reflection, in that order, at the middle of row 0's Genpinsu cell. This
                    // selects the row the way a user's click would.
                    foreach (string name in new[] { "OnMouseDown", "OnMouseClick" })
                    {
                        typeof(Control).GetMethod(name, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(view,
                            new object[] { new MouseEventArgs(MouseButtons.Left, 1, cell.X + cell.Width / 2, cell.Y + cell.Height / 2, 0) });
                    }
                    // Shift+F7 must open exactly one dialog; Single fails on none or on more than
                    // one.
                    string inquiry = Recalculate(form, Keys.Shift | Keys.F7).Single();
                    // Each figure is a slice of the dialog's joined texts: a value, its label,
                    // then the value again. The allocations add up to the open customer orders, 10
                    // + 2 = 12. D is 10 − 10 − 12 = −12, G is 6 − 2 = 4, and H is −12 + 4 = −8.
                    foreach (string figure in new[] { "10 B.内引当数 10 ", "12 C.受注残数 12 ", "-12 D.出荷可能数(A-B-C) -12 ", "6 E.発注残数 6 ", "2 F.内引当数 2 ", "4 G.在庫予定数(E-F) 4 ", "-8 H.有効在庫数(D+G) -8 ", "3 I.仮出荷残数 3" })
                    {
                        Assert.Contains(figure, inquiry);
                    }
                    form.Close();
                });
        }

        [Fact]
        public void SA100AcceptsAStockControlledProductAndShowsItsStock()
        {
            // No class master row is needed here, because the product is typed by its full
            // 13-digit code.
            Part008hTests.InDataArea(
                "INSERT INTO PelrinixEms VALUES (1, '01', '本社倉庫');" +
                "INSERT INTO PelrinixSyohin (SyohinCode, SyohinMei, MasterKubun, Tani, ZaikoKanri) VALUES ('0000000000123', '数字商品', 1, '個', 0);" +
                "INSERT INTO PelrinixZaiko (SokoCode, SyohinCode, LotNo, SyohinMei, Tani, Suryo, SuryoKeta, HyokaTanka, TankaKeta) VALUES ('01', '0000000000123', '', '数字商品', '個', 10, 0, 100, 0);",
                (callerId, host) =>
                {
                    var form = Part008hTests.LaunchView<TORMETO.Pelrinix.Client.Report.SA100.MainForm>(host, "SA100", callerId);
                    // The controller is cast to the generic base class to reach CurrentCondition.
                    // ShowCondition is called after Order changes so that the screen reflects the
                    // new condition before the code is typed.
                    var controller = (PelrinixReportControllerBase<BESA100Condition>)((PelrinixReportViewFormBase)form).ReportController;
                    // by product: the product field is checked on each 再計算
                    controller.CurrentCondition.Order = KomokuID.KEI_HyoujiKatei2;
                    ((PelrinixReportViewFormBase)form).ShowCondition();
                    ((TormetoCodeSet)form.Controls.Find("CodeSetProduct", true).Single()).CodeText = "0000000000123";

                    // An empty list means the code passed the product check. Rows in the main view
                    // of the private inquiry table then prove that the stock was fetched.
                    Assert.Empty(Recalculate(form));
                    var view = ((TORMETO.Pelrinix.UIParts.Table.PelrinixInquiryTable)typeof(PelrinixReportViewFormBase).GetField("PelrinixInquiryTable", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(form)).ViewMain;
                    Assert.True(view.DataRowCount > 0);
                    form.Close();
                });
        }
    }
}
