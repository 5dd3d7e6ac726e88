/*
 * Drives the SAB00 expired-stock report through its menu launch, client-proxy calculation,
 * condition dialog, key tree, grid and PDF output. Each test seeds a fresh data area through
 * Part008aTests.InDataArea, which supplies a caller id, a host and a PDF path. ShowConditionDialog
 * blocks while its modal dialog is open, so dialogs are answered from WinForms timers whose Tick
 * handlers find the dialog in Application.OpenForms. Two tests make a width persist by pressing
 * F12. Each then deletes the stored profile entry in a finally block, so the tests that follow
 * start from the designed widths.
 */
using System;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using TORMETO.BaseFramework;
using TORMETO.Pelrinix.BusinessEntity;
using TORMETO.Pelrinix.ClientProxy;
using TORMETO.Pelrinix.Common;
using Xunit;

namespace TORMETO.Acc.Journal.Tests
{
    /// <summary>
    /// SAB00 期限切れ在庫一覧表 on the PostgreSQL that scripts/start-postgres.sh starts: launched from the menu into a data area
    /// made by Part008aTests.InDataArea, calculated through the client proxy, shown and printed to PDF by its own controller.
    /// </summary>
    [Collection("Part008a report log-on")]
    public class Part008SAB00Tests
    {
        /// <summary>
        /// Walks the control tree depth-first and returns every TreeView found at any depth.
        /// Callers apply Single() to it, so each of those asserts also checks that the form holds
        /// exactly one tree.
        /// </summary>
        private static System.Collections.Generic.IEnumerable<TreeView> Trees(Control parent)
        {
            return parent.Controls.Cast<Control>().SelectMany(child => (child is TreeView ? new[] { (TreeView)child } : new TreeView[0]).Concat(Trees(child)));
        }

        /// <summary>
        /// The seed holds A1, expired on 3/31, in both warehouses; B1, valid but with lot L1
        /// expired on 4/10 and lot L2 on 9/01; and C1, with no end date. Each stage below changes
        /// one condition field and compares the whole calculated result as one string.
        /// </summary>
        [Fact]
        public void SAB00ListsTheStockPastItsExpiryByWarehouseAndPrintsIt()
        {
            Part008aTests.InDataArea(
                "UPDATE PelrinixSysInfo SET ZaikoKanri = 0, LotOption = 1;" +
                "INSERT INTO PelrinixEms VALUES (1, '01', '本社倉庫'), (1, '02', '第二倉庫');" +
                // A1 expired on 3/31; B1 is valid until 6/30 but its lot L1 expired on 4/10; C1 has no end date
                "INSERT INTO PelrinixSyohin (SyohinCode, SyohinMei, YukoKikanTo) VALUES ('A1', '商品A1', 20240331), ('B1', '商品B1', 20240630), ('C1', '商品C1', NULL);" +
                "INSERT INTO PelrinixZaiko (SokoCode, SyohinCode, LotNo, LotYukoKigen, SyohinMei, Tani, Suryo, SuryoKeta, HyokaTanka, TankaKeta) VALUES" +
                " ('01', 'A1', '', NULL, '商品A1', '個', 10, 0, 120, 0), ('02', 'A1', '', NULL, '商品A1', '個', 4, 0, 120, 0)," +
                " ('01', 'B1', 'L1', 20240410, '商品B1', '箱', 5, 0, 50, 0), ('01', 'B1', 'L2', 20240901, '商品B1', '箱', 3, 0, 50, 0)," +
                " ('01', 'C1', '', NULL, '商品C1', '本', 7, 0, 10, 0);",
                (callerId, host, pdf) =>
                {
                    var form = Part008Tests.LaunchView<TORMETO.Pelrinix.Client.Report.SAB00.MainForm>(host, "SAB00", callerId);
                    var controller = (PelrinixReportControllerBase<BESAB00Condition>)((PelrinixReportViewFormBase)form).ReportController;
                    var condition = controller.CurrentCondition;
                    // Each result row becomes DataKubun/Key1Code/Key3Code/Suryo/Kingaku, and the
                    // rows are joined with spaces. In the expected strings 0 marks a detail row
                    // and 3 a warehouse or product total.
                    Func<string> rows = () => string.Join(" ", CPSAB00Factory.Create().CalculateOutput(callerId, condition).Target.Select(r =>
                        (int)r.DataKubun + "/" + r.Key1Code + "/" + r.Key3Code + "/" + r.Suryo.ToString("0") + "/" + r.Kingaku.ToString("0")));

                    // by warehouse, then product: only A1 is past its end date on 4/15
                    condition.CalcDateTo = new IntDate(20240415);
                    // TanaKey puts the warehouse in Key1; MySoko gives one block per warehouse,
                    // and Key3 = SyohinCD gives one row per product.
                    condition.Order = KomokuID.TanaKey;
                    condition.CalcType = SokoCalcType.MySoko;
                    condition.Key2 = KomokuID.None;
                    condition.Key3 = KomokuID.SyohinCD;
                    // A1 in 01 is 10 × 120 = 1200 and in 02 is 4 × 120 = 480. B1 (valid to 6/30)
                    // and C1 (no end date) are left out.
                    Assert.Equal("0/01/A1/10/1200 3/01//10/1200 0/02/A1/4/480 3/02//4/480", rows());
                    // with the expired lots: B1's lot L1 (not L2) comes in; by lot its lot number is the key
                    condition.WithLotYukoKigenGire = true;
                    // Lot L1 now adds 5 × 50 = 250 under 01, which makes 01's total 15 and 1450.
                    // L2, valid to 9/01, stays out.
                    Assert.Equal("0/01/A1/10/1200 0/01/B1/5/250 3/01//15/1450 0/02/A1/4/480 3/02//4/480", rows());
                    condition.Key3 = KomokuID.Lot;
                    // With Key3 = Lot, Key3Code becomes the lot number: blank for A1's lot with no
                    // number and L1 for B1.
                    Assert.Equal("0/01//10/1200 0/01/L1/5/250 3/01//15/1450 0/02//4/480 3/02//4/480", rows());
                    // all warehouses added up; by product, then warehouse
                    condition.Key3 = KomokuID.SyohinCD;
                    condition.CalcType = SokoCalcType.AllSoko;
                    // AllSoko adds the warehouses together. A1 becomes 10 + 4 = 14 and 1200 + 480
                    // = 1680, and the grand total is 19 and 1680 + 250 = 1930.
                    Assert.Equal("0//A1/14/1680 0//B1/5/250 3///19/1930", rows());
                    condition.Order = KomokuID.SyohinKey;
                    // SyohinKey moves the product into Key1 and the warehouse into Key3, with a
                    // total after each product.
                    Assert.Equal("0/A1/01/10/1200 0/A1/02/4/480 3/A1//14/1680 0/B1/01/5/250 3/B1//5/250", rows());

                    // the condition dialog: 商品別・倉庫順 and the date chosen there give one tree node a product on the screen
                    condition.CalcType = SokoCalcType.MySoko;
                    // answered makes the dialog get filled only once while the timer keeps
                    // ticking. inside records whether the OK button lies within the dialog's
                    // client area.
                    bool answered = false, inside = false;
                    // The timer ticks on the UI thread while the modal loop of ShowConditionDialog
                    // pumps messages, so Tick can reach the open dialog. The using block disposes
                    // the timer once the dialog has closed.
                    using (var timer = new Timer { Interval = 50 })
                    {
                        timer.Tick += (sender, e) =>
                        {
                            // Only a visible modal PelrinixReportConditionDialogBase counts; ticks
                            // before the dialog appears find null and do nothing.
                            var dialog = Application.OpenForms.OfType<PelrinixReportConditionDialogBase>().FirstOrDefault(f => f.Visible && f.Modal);
                            if (dialog != null && !answered)
                            {
                                answered = true;
                                // field reads a non-public instance field declared on the dialog's
                                // concrete type, by name; the names below must match that type's
                                // fields.
                                Func<string, object> field = name => dialog.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(dialog);
                                object sort = field("LabeledComboBoxSort"), date = field("LabeledDateCondition");
                                // Index 1 of the sort combo is the order checked afterwards as
                                // KomokuID.SyohinKey (商品別・倉庫順).
                                sort.GetType().GetProperty("SelectedIndex").SetValue(sort, 1);
                                date.GetType().GetProperty("IntDate").SetValue(date, new IntDate(20240415));
                                var ok = (Button)typeof(PelrinixReportConditionDialogBase).GetField("ButtonOK", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(dialog);
                                inside = dialog.ClientRectangle.Contains(ok.Bounds); // OK within the dialog, where the user can press it
                                // The click is posted with BeginInvoke, so OK runs after this Tick
                                // handler has returned rather than inside it.
                                dialog.BeginInvoke(new Action(ok.PerformClick));
                            }
                        };
                        timer.Start();
                        controller.ShowConditionDialog(form);
                    }
                    // The condition takes the dialog's order and date only through OK, so this
                    // confirms that the click was handled as a confirmation.
                    Assert.True(answered && inside && condition.Order == KomokuID.SyohinKey && condition.CalcDateTo == 20240415);
                    // In product order the tree has one node a product, and each node's Tag holds
                    // the product code.
                    Assert.Equal(new[] { "A1", "B1" }, Trees(form).Single().Nodes.Cast<TreeNode>().Select(node => (string)node.Tag));

                    // by warehouse: one tree node a warehouse, the first shows its two products and their total; then printed to PDF
                    condition.Order = KomokuID.TanaKey;
                    // Setting Order back to TanaKey has no effect on the screen until DisplayView
                    // recalculates it.
                    controller.DisplayView();
                    var view = (TORMETO.Pelrinix.Client.Report.SAB00.ViewDocument)controller.ViewDocument;
                    // Five rows match the lot-inclusive list above: A1, B1 and the total in 01,
                    // then A1 and the total in 02.
                    Assert.Equal(5, view.ReportResult.Count);
                    // The tree now has one node a warehouse, tagged with the warehouse code.
                    Assert.Equal(new[] { "01", "02" }, Trees(form).Single().Nodes.Cast<TreeNode>().Select(node => (string)node.Tag));
                    Part008aTests.AssertPdf(controller.OutputToFile(pdf), pdf);
                    // PdfText.Read returns the page text with line breaks. The asserts below match
                    // its exact spacing and newlines, so any layout change in the printout breaks
                    // them.
                    string text = PdfText.Read(pdf);
                    // a page a warehouse under its own heading: 01's two products and their total, then 02's
                    Assert.Contains("2024/04/15以前", text);
                    // B1's line reads quantity 5, unit 箱, price 50, amount 250 and valid-until
                    // 2024/06/30; 01's total of 15 and 1,450 follows it.
                    Assert.Contains("B1  商品B1\n5\n箱\n50\n250\n2024/06/30\n倉  庫    \n計\n15\n1,450", text);
                    Assert.Contains("02    第二倉庫\n      商  品", text);
                    form.Close();
                });
        }

        /// <summary>倉庫別・商品順: the keys' "..." picks 商品 as the first key; the expired-lot box stays open unless ロット is the second key.</summary>
        [Fact]
        public void SAB00ClosesTheExpiredLotBoxOnlyForProductThenLotKeys()
        {
            // Starts in warehouse-then-product order and changes the keys four times through the
            // "..." button, recording after each change whether the expired-lot check box is
            // enabled.
            Part008aTests.InDataArea(
                "UPDATE PelrinixSysInfo SET ZaikoKanri = 0, LotOption = 1;" +
                "INSERT INTO PelrinixSyohin (SyohinCode, SyohinMei, YukoKikanTo) VALUES ('A1', '商品A1', 20240331);" +
                "INSERT INTO PelrinixZaiko (SokoCode, SyohinCode, LotNo, LotYukoKigen, SyohinMei, Tani, Suryo, SuryoKeta, HyokaTanka, TankaKeta) VALUES ('01', 'A1', 'L1', NULL, '商品A1', '個', 10, 0, 120, 0);",
                (callerId, host, pdf) =>
                {
                    var form = Part008Tests.LaunchView<TORMETO.Pelrinix.Client.Report.SAB00.MainForm>(host, "SAB00", callerId);
                    var controller = (PelrinixReportControllerBase<BESAB00Condition>)((PelrinixReportViewFormBase)form).ReportController;
                    controller.CurrentCondition.Order = KomokuID.TanaKey;
                    controller.CurrentCondition.Key2 = KomokuID.None;
                    controller.CurrentCondition.Key3 = KomokuID.SyohinCD;
                    int[] pick = null; // the key's row and the item picked in the keys' choice
                    var enabled = new System.Collections.Generic.List<bool>();
                    // answered keeps the outer handler from running the four steps again on later
                    // ticks.
                    bool answered = false;
                    using (var timer = new Timer { Interval = 50 })
                    using (var keysTimer = new Timer { Interval = 50 })
                    {
                        // a timer does not tick again while its Tick runs, so the keys' choice is answered by its own
                        keysTimer.Tick += (sender, e) =>
                        {
                            // The keys dialog is identified as any visible modal form other than
                            // the condition dialog.
                            Form keys = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.Visible && f.Modal && !(f is PelrinixReportConditionDialogBase));
                            // A non-null pick means a step is waiting, so the keys dialog is
                            // answered only once per step.
                            if (keys != null && pick != null)
                            {
                                // Selects item pick[1] in the pick[0]-th ComboBox of the keys
                                // dialog. pick is cleared before AcceptButton closes the dialog,
                                // so later ticks do not act again.
                                Part004bTests.AllControls(keys).OfType<ComboBox>().ElementAt(pick[0]).SelectedIndex = pick[1];
                                pick = null;
                                ((Button)keys.AcceptButton).PerformClick();
                            }
                        };
                        keysTimer.Start();
                        timer.Tick += (sender, e) =>
                        {
                            var dialog = Application.OpenForms.OfType<PelrinixReportConditionDialogBase>().FirstOrDefault(f => f.Visible && f.Modal);
                            if (dialog == null || answered)
                            {
                                return;
                            }
                            answered = true;
                            // The single button inside PelrinixBunruiItems is the "..." that opens
                            // the keys dialog.
                            Button choose = Part004bTests.AllControls(dialog.Controls.Find("PelrinixBunruiItems", true).Single()).OfType<Button>().Single();
                            Control lot = dialog.Controls.Find("CheckBoxConditionLot", true).Single();
                            // 商品 as the first key (second key 商品), then ロット as the second, then 商品分類１ and 商品 again as the first
                            foreach (int[] step in new[] { new[] { 0, 1 }, new[] { 1, 1 }, new[] { 0, 2 }, new[] { 0, 1 } })
                            {
                                pick = step;
                                // PerformClick opens the keys dialog modally and returns only
                                // after keysTimer has answered and closed it, so the next line
                                // reads the box with this step applied.
                                choose.PerformClick();
                                enabled.Add(lot.Enabled);
                            }
                            // Closes the dialog without OK, so this test leaves the condition's
                            // keys as they were set above.
                            dialog.BeginInvoke(new Action(dialog.Close));
                        };
                        timer.Start();
                        controller.ShowConditionDialog(form);
                    }
                    // Step 1 sets 商品 as the first key (enabled). Step 2 sets ロット as the second
                    // (disabled). Step 3 sets 商品分類１ as the first (enabled). Step 4 sets 商品 again
                    // while ロット is still the second (disabled).
                    Assert.Equal(new[] { true, false, true, false }, enabled);
                    form.Close();
                });
        }

        [Fact]
        public void SAB00StartsWithItsWarehouseTreeAtItsDesignedWidth()
        {
            Part008aTests.InDataArea(
                "INSERT INTO PelrinixEms VALUES (1, '01', '本社倉庫');" +
                "INSERT INTO PelrinixSyohin (SyohinCode, SyohinMei, YukoKikanTo) VALUES ('A1', '商品A1', 20240331);" +
                "INSERT INTO PelrinixZaiko (SokoCode, SyohinCode, LotNo, LotYukoKigen, SyohinMei, Tani, Suryo, SuryoKeta, HyokaTanka, TankaKeta) VALUES ('01', 'A1', '', NULL, '商品A1', '個', 10, 0, 120, 0);",
                (callerId, host, pdf) =>
                {
                    // The seed row gives the form data to show; the tree's width is checked just
                    // after launch.
                    var form = Part008Tests.LaunchView<TORMETO.Pelrinix.Client.Report.SAB00.MainForm>(host, "SAB00", callerId);
                    // the key tree (倉庫) starts as wide as the screen's design gives it (192), not a few pixels
                    Assert.InRange(Trees(form).Single().Width, 180, 200);
                    form.Close();
                });
        }

        /// <summary>The splitter beside the warehouse tree dragged 82 px to the right (192 to 274), F12, SAB00 opened again from the menu: the tree is 274 px wide.</summary>
        [Fact]
        public void SAB00OpensWithTheTreeWidthTheUserDraggedItTo()
        {
            Part008aTests.InDataArea(
                "INSERT INTO PelrinixSyohin (SyohinCode, SyohinMei, YukoKikanTo) VALUES ('A1', '商品A1', 20240331);" +
                "INSERT INTO PelrinixZaiko (SokoCode, SyohinCode, LotNo, LotYukoKigen, SyohinMei, Tani, Suryo, SuryoKeta, HyokaTanka, TankaKeta) VALUES ('01', 'A1', '', NULL, '商品A1', '個', 10, 0, 120, 0);",
                (callerId, host, pdf) =>
            {
                var form = Part008Tests.LaunchView<TORMETO.Pelrinix.Client.Report.SAB00.MainForm>(host, "SAB00", callerId);
                try
                {
                    // The form is expected to hold exactly one SplitContainer, the one beside the
                    // warehouse tree.
                    var split = Part004bTests.AllControls(form).OfType<SplitContainer>().Single();
                    // x is the middle of the splitter bar, where a mouse-down starts a drag.
                    int x = split.SplitterDistance + split.SplitterWidth / 2;
                    // The protected mouse handlers on Control are called by reflection: a down,
                    // two moves and an up, ending 82 px right of the start.
                    foreach (var step in new[] { Tuple.Create("OnMouseDown", x), Tuple.Create("OnMouseMove", x + 40), Tuple.Create("OnMouseMove", x + 82), Tuple.Create("OnMouseUp", x + 82) })
                    {
                        typeof(Control).GetMethod(step.Item1, BindingFlags.Instance | BindingFlags.NonPublic).Invoke(split, new object[] { new MouseEventArgs(MouseButtons.Left, 1, step.Item2, 100, 0) });
                    }
                    // 192 + 82 = 274, as the summary above gives.
                    Assert.Equal(274, split.SplitterDistance);
                    // F12 closes the form, which the next line checks; the reopened form shows the
                    // width that was kept.
                    Assert.Empty(Part008OutputKeysTests.Press(form, Keys.F12, pdf));
                    Assert.True(form.IsDisposed);
                    form = Part008Tests.LaunchView<TORMETO.Pelrinix.Client.Report.SAB00.MainForm>(host, "SAB00", callerId);
                    Assert.Equal(274, Part004bTests.AllControls(form).OfType<SplitContainer>().Single().SplitterDistance);
                    form.Close();
                }
                finally
                {
                    // the next test opens SAB00 with its designed width
                    using (ProfileSettings profile = ProfileSettings.CreateRoamingUserProfile(form, ProfileStorageUnit.Program))
                    {
                        // Runs even when an assert fails. It removes the stored TreeView width
                        // from the ColumnWidth section and saves, so the designed-width test sees
                        // 192 whatever the run order.
                        profile.Sections["ColumnWidth"].Entries["TreeView"].Remove();
                        profile.Save();
                    }
                }
            });
        }

        /// <summary>倉庫別・商品順: the 商品 header border dragged 60 px to the right, F12, SAB00 opened again from the menu: the 商品 column is as wide as it was dragged.</summary>
        [Fact]
        public void SAB00OpensWithTheProductColumnWidthTheUserDraggedItTo()
        {
            Part008aTests.InDataArea(
                "INSERT INTO PelrinixSyohin (SyohinCode, SyohinMei, YukoKikanTo) VALUES ('A1', '商品A1', 20240331);" +
                "INSERT INTO PelrinixZaiko (SokoCode, SyohinCode, LotNo, LotYukoKigen, SyohinMei, Tani, Suryo, SuryoKeta, HyokaTanka, TankaKeta) VALUES ('01', 'A1', '', NULL, '商品A1', '個', 10, 0, 120, 0);",
                (callerId, host, pdf) =>
            {
                var form = Part008Tests.LaunchView<TORMETO.Pelrinix.Client.Report.SAB00.MainForm>(host, "SAB00", callerId);
                try
                {
                    TORMETO.Controls.TormetoView view = Part008ScreenTests.Grid(form);
                    // TextWidth is compared before and after the drag, so the check does not
                    // depend on the designed value.
                    float designed = view.HeadColumns["ColKey3"].TextWidth;
                    // ResizingWidth is used as the mouse x for the column's right border in the
                    // header.
                    int x = view.HeadColumns["ColKey3"].ResizingWidth;
                    foreach (var step in new[] { Tuple.Create("OnMouseDown", x), Tuple.Create("OnMouseMove", x + 30), Tuple.Create("OnMouseMove", x + 60), Tuple.Create("OnMouseUp", x + 60) })
                    {
                        // y = 5 keeps the mouse inside the header row, where the border can be
                        // dragged.
                        typeof(Control).GetMethod(step.Item1, BindingFlags.Instance | BindingFlags.NonPublic).Invoke(view, new object[] { new MouseEventArgs(MouseButtons.Left, 1, step.Item2, 5, 0) });
                    }
                    float dragged = view.HeadColumns["ColKey3"].TextWidth;
                    // On failure the message shows both widths.
                    Assert.True(dragged > designed, designed + " -> " + dragged);
                    Assert.Empty(Part008OutputKeysTests.Press(form, Keys.F12, pdf));
                    Assert.True(form.IsDisposed);
                    form = Part008Tests.LaunchView<TORMETO.Pelrinix.Client.Report.SAB00.MainForm>(host, "SAB00", callerId);
                    view = Part008ScreenTests.Grid(form);
                    // After reopening, the header and body columns both take the dragged width.
                    Assert.Equal(new[] { dragged, dragged }, new[] { view.HeadColumns["ColKey3"].TextWidth, view.BodyColumns["ColKey3"].TextWidth });
                    form.Close();
                }
                finally
                {
                    // the next test opens SAB00 with its designed widths
                    using (ProfileSettings profile = ProfileSettings.CreateRoamingUserProfile(form, ProfileStorageUnit.Program))
                    {
                        // Removes the stored width of the SyohinKey column so later tests open
                        // with the designed widths.
                        profile.Sections["ColumnWidth"].Entries["SyohinKey"].Remove();
                        profile.Save();
                    }
                }
            });
        }

        [Fact]
        public void SAB00LetsItsEveryKeyBePickedInProductThenWarehouseOrder()
        {
            Part008aTests.InDataArea(
                "UPDATE PelrinixSysInfo SET ZaikoKanri = 0, LotOption = 1;" +
                "INSERT INTO PelrinixSyohin (SyohinCode, SyohinMei, YukoKikanTo) VALUES ('A1', '商品A1', 20240331);" +
                "INSERT INTO PelrinixZaiko (SokoCode, SyohinCode, LotNo, LotYukoKigen, SyohinMei, Tani, Suryo, SuryoKeta, HyokaTanka, TankaKeta) VALUES ('01', 'A1', 'L1', NULL, '商品A1', '個', 10, 0, 120, 0);",
                (callerId, host, pdf) =>
                {
                    // 表示順 商品別・倉庫順: the 分類項目 box takes its designer's three rows, so its 毎 (商品 or ロット) shows inside it, and ロット is picked
                    bool inside = false;
                    // The callback acts on the condition dialog before OK. Index 1 of the sort
                    // combo is 商品別・倉庫順, which brings out the 毎 combo inside GroupBoxGoto.
                    var form = Part008Tests.LaunchView<TORMETO.Pelrinix.Client.Report.SAB00.MainForm>(host, "SAB00", callerId, dialog =>
                    {
                        // combo finds the named labeled control anywhere in the dialog and returns
                        // the one ComboBox inside it.
                        Func<string, ComboBox> combo = name => dialog.Controls.Find(name, true).Single().Controls.OfType<ComboBox>().Single();
                        combo("LabeledComboBoxSort").SelectedIndex = 1;
                        ComboBox every = combo("LabeledComboBoxGoto");
                        Control box = dialog.Controls.Find("GroupBoxGoto", true).Single();
                        // The combo's client rectangle is mapped to the screen and then into the
                        // box's client coordinates, so containment is tested in one coordinate
                        // space; a hidden combo fails the check.
                        inside = every.Visible && box.ClientRectangle.Contains(box.RectangleToClient(every.RectangleToScreen(every.ClientRectangle)));
                        every.SelectedIndex = 1; // 商品, ロット
                    });
                    var controller = (PelrinixReportControllerBase<BESAB00Condition>)((PelrinixReportViewFormBase)form).ReportController;
                    Assert.True(inside, "the 毎 combo lies outside its 分類項目 box");
                    // After OK the order is product-then-warehouse and Key1 is the lot, which is
                    // what index 1 of the 毎 combo gives.
                    Assert.Equal(new[] { KomokuID.SyohinKey, KomokuID.Lot }, new[] { controller.CurrentCondition.Order, controller.CurrentCondition.Key1 });
                    form.Close();
                });
        }
    }
}
