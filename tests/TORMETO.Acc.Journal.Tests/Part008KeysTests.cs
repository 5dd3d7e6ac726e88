using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using TORMETO.Controls;
using TORMETO.Pelrinix.BusinessEntity;
using TORMETO.Pelrinix.Common;
using TORMETO.Pelrinix.UIParts.OutputCondition;
using TORMETO.UITools;
using Xunit;

namespace TORMETO.Acc.Journal.Tests
{
    /// <summary>
    /// Part 008, the keys and output ranges of the reports and their shared filters (部門グループ, 集計方法), through the report's own
    /// condition dialog as the launcher opens it: an item is computed from the line's own value or its master's, or refused with the
    /// report's message on the screen.
    /// </summary>
    public class Part008KeysTests
    {
        /// <summary>
        /// Presses F2 (条件) on the report, lets <paramref name="answer"/> fill its condition dialog, presses OK and returns the
        /// messages that open while the report calculates (each is closed).
        /// </summary>
        internal static List<string> Condition(Form form, Action<PelrinixReportConditionDialogBase> answer)
        {
            var seen = new List<string>();
            var answered = new HashSet<Form>();
            using (var timer = new Timer { Interval = 50 })
            {
                timer.Tick += (sender, e) =>
                {
                    foreach (Form dialog in Application.OpenForms.Cast<Form>().Where(f => f.Visible && f.Modal && !(f is WaitDialog) && !answered.Contains(f)).ToList())
                    {
                        answered.Add(dialog);
                        var condition = dialog as PelrinixReportConditionDialogBase;
                        if (condition != null)
                        {
                            answer(condition);
                            condition.BeginInvoke(new Action(Part004bTests.AllControls(condition).OfType<Button>().First(b => b.Text == condition.OkText).PerformClick));
                            continue;
                        }
                        seen.Add(Convert.ToString(dialog.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance)?.GetValue(dialog)));
                        dialog.BeginInvoke(new Action(dialog.Close));
                    }
                };
                timer.Start();
                Assert.True(Part004bTests.AllControls(form).OfType<TormetoFunctionBar>().Single().ProcessFunctionKey(Keys.F2));
            }
            return seen;
        }

        /// <summary>The output range row <paramref name="index"/> of the dialog set to the item and codes, as the user picks and types them.</summary>
        internal static void Range(Control dialog, int index, KomokuID id, string from, string to)
        {
            PelrinixMultiOutputRangeRow row = Part004bTests.AllControls(dialog).OfType<PelrinixMultiOutputRange>().Single().GetRow(index);
            row.SelectID = id;
            row.FromCodeText = from;
            row.ToCodeText = to;
        }

        [Fact]
        public void S320001SaysOnTheScreenThatARangeOnAWarehouseIsRefused()
        {
            Part008Tests.InDataArea(20260401, Part008OutputKeysTests.Seed("purchase-stock-dec.txt"), (callerId, host, pdf) =>
            {
                var form = Part008Tests.LaunchView<PelrinixReportViewFormBase>(host, "S320001", callerId);
                // the orders hold no warehouse: a range on it is refused with the report's message, not an empty screen
                Assert.Equal(new[] { "発注一覧表はこの項目で範囲を指定できません。" }, Condition(form, dialog => Range(dialog, 0, KomokuID.Soko, "01", "01")));
                // and so is its print
                Assert.Equal(new[] { ": 発注一覧表はこの項目で範囲を指定できません。" }, Part008OutputKeysTests.Press(form, Keys.F10, pdf));
                form.Close();
            });
        }

        [Fact]
        public void H3200LeavesTheTableEmptyWhenItsCalculationRefusesARangeOnTheProject()
        {
            Part008Tests.InDataArea(20260401, Part008OutputKeysTests.Seed("h-sales.sql"), (callerId, host, pdf) =>
            {
                var form = Part008Tests.LaunchView<PelrinixReportViewFormBase>(host, "H3200", callerId, dialog =>
                {
                    var range = (TormetoRangeDate)dialog.Controls.Find("RangeDate", true).Single();
                    range.FromIntDate = new TORMETO.BaseFramework.IntDate(20261201);
                    range.ToIntDate = new TORMETO.BaseFramework.IntDate(20261231);
                });
                TormetoView view = Part008ScreenTests.Grid(form);
                Assert.NotEqual(0, view.DataRowCount);
                // the orders hold no project: the refusal shows, and the last calculation's rows do not stay under it
                Assert.Equal(new[] { "受注明細表はこの項目で範囲を指定できません。" }, Condition(form, dialog => Range(dialog, 0, KomokuID.Project, "P1", "P1")));
                Assert.Equal(0, view.DataRowCount);
                form.Close();
            });
        }

        /// <summary>h-sales.sql with a third order (product C1, of class K2, for customer 000003), the classes' names and the customers' classes.</summary>
        private static readonly string Sales = Part008OutputKeysTests.Seed("h-sales.sql") +
            "INSERT INTO PelrinixJuchu VALUES (3, 1, 13, 20261210, 20261228, '000003', NULL, 'B2', NULL, 1, 'C1', '商品C1', NULL, NULL, NULL, NULL, NULL, NULL, 3, 0, 300, 900, 90, 0, 0, 0, 0, 0, 0, 0, 0);" +
            "UPDATE PelrinixJuchu SET BumonCode = 'B1' WHERE DenpyoId = 1;" +
            "INSERT INTO PelrinixEms VALUES (12, 'K1', '食品'), (12, 'K2', '雑貨'), (2, 'T1', '卸'), (2, 'T2', '小売');" +
            "UPDATE PelrinixTokuisaki SET TokuisakiKubun1 = CASE TokuisakiCode WHEN '000002' THEN 'T2' ELSE 'T1' END;";

        [Fact]
        public void H3200GroupsByTheProductClassAndCustomerAndKeepsTheCustomerClassRange()
        {
            Part008Tests.InDataArea(20260401, Sales, (callerId, host, pdf) =>
            {
                var form = Part008Tests.LaunchView<PelrinixReportViewFormBase>(host, "H3200", callerId, dialog =>
                {
                    var range = (TormetoRangeDate)dialog.Controls.Find("RangeDate", true).Single();
                    range.FromIntDate = new TORMETO.BaseFramework.IntDate(20261201);
                    range.ToIntDate = new TORMETO.BaseFramework.IntDate(20261231);
                    var keys = (TORMETO.Pelrinix.UIParts.Label.PelrinixBunruiItems)dialog.Controls.Find("PelrinixBunruiItems", true).Single();
                    keys.SelectIDGoto = KomokuID.SyohinBunrui1;
                    keys.SelectIDBetu = KomokuID.Torihikisaki;
                    Range(dialog, 0, KomokuID.TorihikisakiBunrui1, "T1", "T1");
                });
                // key 1 大分類 is the product's class (K1: A1, B1; K2: C1), named from the class master; key 2 the customer; the range keeps
                // the customers of class T1 (000001, 000003), not 000002 (T2)
                TreeView tree = Part004bTests.AllControls(form).OfType<TreeView>().Single();
                Assert.Equal(new[] { "K1 食品", "K2 雑貨" }, tree.Nodes.Cast<TreeNode>().Select(node => string.Join(" ", node.Text.Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries))));
                TormetoView view = Part008ScreenTests.Grid(form);
                Assert.Equal("000001  一番商店 営業部|商品A1|商品B1", Shown(view));
                tree.SelectedNode = tree.Nodes[1];
                Assert.Equal("000003  三番商会|商品C1", Shown(view));
                form.Close();
            });
        }

        [Fact]
        public void H3200HeadsEachProductOfKey2WithTheProductOnTheScreenAndInItsPdf()
        {
            Part008Tests.InDataArea(20260401, Part008OutputKeysTests.Seed("h-sales.sql"), (callerId, host, pdf) =>
            {
                var form = Part008Tests.LaunchView<PelrinixReportViewFormBase>(host, "H3200", callerId, dialog =>
                {
                    var range = (TormetoRangeDate)dialog.Controls.Find("RangeDate", true).Single();
                    range.FromIntDate = new TORMETO.BaseFramework.IntDate(20261201);
                    range.ToIntDate = new TORMETO.BaseFramework.IntDate(20261231);
                    var keys = (TORMETO.Pelrinix.UIParts.Label.PelrinixBunruiItems)dialog.Controls.Find("PelrinixBunruiItems", true).Single();
                    keys.SelectIDGoto = KomokuID.Torihikisaki;
                    keys.SelectIDBetu = KomokuID.Syohin;
                });
                string shown = Shown(Part008ScreenTests.Grid(form));
                File.Delete(pdf);
                List<string> seen = Part008OutputKeysTests.Press(form, Keys.F10, pdf);
                form.Close();
                // 000001's order 11 under its products A1 and B1: each heading names the product (its code in 13 digits), its line the customer
                Assert.Equal("A1             商品A1|000001  一番商店 営業部|B1             商品B1|000001  一番商店 営業部", shown);
                Assert.True(seen.Count == 0 && File.Exists(pdf), string.Join(" / ", seen));
                string text = string.Join("\n", PdfText.Rows(pdf));
                Assert.Contains("\nA1             商品A1\n2026/12/01 2026/12/20 11 一番商店 10 500 5,000 3,000\nB1             商品B1\n", text);
                Assert.Contains("\nB1             商品B1\n2026/12/05 2026/12/25 12 二番百貨店 2 800 1,600 0", text);
            });
        }

        [Fact]
        public void H2400GroupsTheQuotationsByTheClassOfTheirProduct()
        {
            Part008Tests.InDataArea(20260401, Sales, (callerId, host, pdf) =>
            {
                var form = Part008Tests.LaunchView<PelrinixReportViewFormBase>(host, "H2400", callerId, dialog =>
                {
                    var range = (TormetoRangeDate)dialog.Controls.Find("RangeDate", true).Single();
                    range.FromIntDate = new TORMETO.BaseFramework.IntDate(20261201);
                    range.ToIntDate = new TORMETO.BaseFramework.IntDate(20261231);
                    ((TORMETO.Pelrinix.UIParts.Label.PelrinixBunruiItems)dialog.Controls.Find("PelrinixBunruiItems", true).Single()).SelectIDGoto = KomokuID.DaibunruiCode;
                });
                // 大分類 of each quotation's product: K1 = quotations 1, 2 and 4 (A1, B1), K2 = quotation 3 (C1); not by customer
                TreeView tree = Part004bTests.AllControls(form).OfType<TreeView>().Single();
                Assert.Equal(new[] { "K1 食品", "K2 雑貨" }, tree.Nodes.Cast<TreeNode>().Select(node => string.Join(" ", node.Text.Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries))));
                TormetoView view = Part008ScreenTests.Grid(form);
                Assert.Equal(new[] { "1", "2", "4" }, Part008ScreenTests.Column(view, "MitNoCell").Select(text => text.Trim()).Where(text => text.Length > 0));
                tree.SelectedNode = tree.Nodes[1];
                Assert.Equal(new[] { "3" }, Part008ScreenTests.Column(view, "MitNoCell").Select(text => text.Trim()).Where(text => text.Length > 0));
                form.Close();
            });
        }

        /// <summary>Types the code of 部門グループ into the dialog's box, leaves it with Tab and picks 集計方法 (if the dialog has it).</summary>
        internal static void BumonGroup(Control dialog, string code, int calc)
        {
            var group = (TormetoCodeSet)dialog.Controls.Find("CodeSetBumonGroup", true).Single();
            group.CodeTextBox.Focus();
            group.CodeTextBox.Text = code;
            typeof(Control).GetMethod("ProcessDialogKey", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(group.CodeTextBox, new object[] { Keys.Tab });
            foreach (TormetoLabeledComboBox box in dialog.Controls.Find("LabeledComboBoxBumonGroup", true))
            {
                box.Controls.OfType<ComboBox>().Single().SelectedIndex = calc;
            }
        }

        [Fact]
        public void H3200AndC4300KeepTheLinesOfTheChosenDepartmentGroup()
        {
            Part008Tests.InDataArea(20260401, Sales + "INSERT INTO PelrinixBumonGroup VALUES (1, 'G1', '東日本'); INSERT INTO PelrinixBumonGroupBumon VALUES (1, 'B1');" +
                "UPDATE PelrinixTokuisaki SET SyuBumon = 'B1' WHERE TokuisakiCode = '000002';", (callerId, host, pdf) =>
            {
                // 担当部門: the order of department B1 (slip 11, 000001); 主担当部門: the orders of 000002, whose 主部門 is B1
                var form = Part008Tests.LaunchView<PelrinixReportViewFormBase>(host, "H3200", callerId, dialog =>
                {
                    var range = (TormetoRangeDate)dialog.Controls.Find("RangeDate", true).Single();
                    range.FromIntDate = new TORMETO.BaseFramework.IntDate(20261201);
                    range.ToIntDate = new TORMETO.BaseFramework.IntDate(20261231);
                    BumonGroup(dialog, "G1", 1);
                });
                Assert.Equal("000001  一番商店 営業部|商品A1|商品B1", Shown(Part008ScreenTests.Grid(form)));
                Assert.Empty(Condition(form, dialog => BumonGroup(dialog, "G1", 0)));
                Assert.Equal("000002  二番百貨店 本店|商品B1", Shown(Part008ScreenTests.Grid(form)));
                // the group's code cleared: the filter is dropped and every order shows again
                Assert.Empty(Condition(form, dialog => BumonGroup(dialog, "", 0)));
                Assert.Equal("000001  一番商店 営業部|商品A1|商品B1|000002  二番百貨店 本店|商品B1|000003  三番商会|商品C1", Shown(Part008ScreenTests.Grid(form)));
                form.Close();
                // C4300's sales of department B1: slip 1 (A1 10, B1 1), not slip 2 (C1 3, department B2)
                form = Part008Tests.LaunchView<PelrinixReportViewFormBase>(host, "C4300", callerId, dialog =>
                {
                    var range = (TormetoRangeDate)dialog.Controls.Find("RangeDate", true).Single();
                    range.FromIntDate = new TORMETO.BaseFramework.IntDate(20261201);
                    range.ToIntDate = new TORMETO.BaseFramework.IntDate(20261231);
                    BumonGroup(dialog, "G1", 0);
                });
                Assert.Equal(new[] { "1", "10" }, Part008ScreenTests.Column(Part008ScreenTests.Grid(form), "Suryo").Select(text => text.Trim()).Where(text => text.Length > 0).OrderBy(text => text));
                form.Close();
            });
        }

        /// <summary>The grid's key-2 headings and product names, top down.</summary>
        private static string Shown(TormetoView view)
        {
            return string.Join("|", Part008ScreenTests.Column(view, "Key2MeiCell_KOTEI").Zip(Part008ScreenTests.Column(view, "MeishoCell"), (key, name) => key.Trim() + name.Trim()).Where(text => text.Length > 0));
        }
    }
}