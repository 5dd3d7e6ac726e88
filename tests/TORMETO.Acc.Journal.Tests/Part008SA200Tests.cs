/*
 * Exercises the SA200 stock list on seeded data areas in two ways. Some tests call the calculation
 * through CPSA200Factory with the controller's current condition and compare a compact rendering
 * of its rows. Others answer the condition dialog through Part008StockKeysTests.Launch or
 * Part008KeysTests.Condition and then read the grid and tree on screen. When a dialog callback
 * clicks something that opens a further modal dialog, a timer started before the click handles
 * that dialog from inside its modal loop. The lot tests run the item-name initial data script and
 * set LotOption to 1 before inserting stock.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using Npgsql;
using TORMETO.BaseFramework;
using TORMETO.BaseFramework.BusinessComponent;
using TORMETO.BaseFramework.Menu;
using TORMETO.Pelrinix.BusinessEntity;
using TORMETO.Pelrinix.ClientProxy;
using TORMETO.Pelrinix.Common;
using Xunit;

namespace TORMETO.Acc.Journal.Tests
{
    /// <summary>
    /// SA200 商品別在庫一覧表 on the PostgreSQL that scripts/start-postgres.sh starts: launched from the menu into a
    /// data area created through the framework, its condition dialog answered, and its rows checked.
    /// </summary>
    public class Part008SA200Tests
    {
        [Fact]
        public void SA200ListsThePeriodsStockByWarehouseAndInTotal()
        {
            Part008hTests.InDataArea(
                "INSERT INTO PelrinixEms VALUES (1, '01', '本社倉庫'), (1, '02', '第二倉庫');" +
                "INSERT INTO PelrinixZaiko (SokoCode, SyohinCode, LotNo, SyohinMei, Tani, Suryo, SuryoKeta, HyokaTanka, TankaKeta) VALUES" +
                " ('01', 'A1', '', '商品A1', '個', 25, 0, 100, 0), ('02', 'A1', '', '商品A1', '個', 4, 0, 100, 0), ('02', 'B1', '', '商品B1', '箱', 5, 0, 50, 0);" +
                "INSERT INTO PelrinixSyuka (DenpyoId, Gyo, DenpyoNo, Syukabi, SyukasakiCode, SokoCode, SyohinCode, LotLimit, Irisu, Hakosu, Suryo, SuryoKeta, Tanka, TankaKeta, Kingaku, Zeigaku) VALUES" +
                " (1, 1, 101, 20240410, 'T1', '01', 'A1', 0, 0, 0, 5, 0, 100, 0, 500, 50), (2, 1, 102, 20240420, 'T1', '01', 'A1', 0, 0, 0, 3, 0, 100, 0, 300, 30);",
                (callerId, host) =>
                {
                    var form = Part008hTests.LaunchView<TORMETO.Pelrinix.Client.Report.SA200.MainForm>(host, "SA200", callerId);
                    var condition = ((PelrinixReportControllerBase<BESA200Condition>)form.ReportController).CurrentCondition;
                    // Checks the default order both as its enum member and as its numeric value
                    // 137.
                    Assert.True(condition.Order == SA200OrderType.ShohinBetsuZaikoSyukeihyo && (int)condition.Order == 137);
                    condition.CalcDateFrom = new IntDate(20240401);
                    condition.CalcDateTo = new IntDate(20240415);
                    // Rebuilt on each call, so every change to the condition below is
                    // recalculated. A row reads key/carried over/received/shipped/stock, and total
                    // rows read "total". Key2 and Key3 are joined without a separator, so a row
                    // with neither reads "A1//…".
                    Func<string> rows = () => string.Join(" ", CPSA200Factory.Create().CalculateOutput(callerId, condition).Target.Select(r =>
                        (r.DataKubun == BESA200.DataKubunType.AllTotal ? "total" : r.Key1Code + "/" + r.Key2Code + r.Key3Code)
                        + "/" + r.KurikoshiZaiko.ToString("0") + "/" + r.Nyukasu.ToString("0") + "/" + r.Syukasu.ToString("0") + "/" + r.Zaikosu.ToString("0")));

                    // by warehouse: A1 in 01 is 25 now, 3 shipped after the period (28 at its end), 5 in it: 33 carried over;
                    // each warehouse's total after its rows
                    condition.CalcType = SokoCalcType.Meisai;
                    // Warehouse 02 holds A1 4 and B1 5 with no movement, so its total is 4 + 5 = 9
                    // both carried over and in stock.
                    Assert.Equal("01/A1/33/0/5/28 total/33/0/5/28 02/A1/4/0/0/4 02/B1/5/0/0/5 total/9/0/0/9", rows());
                    // by product, its warehouses, each product's total
                    condition.Order = KomokuID.CodeMasterName;
                    // A1's total adds both warehouses: carried over 33 + 4 = 37, shipped 5, stock
                    // 28 + 4 = 32.
                    Assert.Equal("A1/01/33/0/5/28 A1/02/4/0/0/4 total/37/0/5/32 B1/02/5/0/0/5 total/5/0/0/5", rows());
                    // printed in both layouts
                    string pdf = System.IO.Path.Combine(System.IO.Path.GetTempPath(), callerId + "_SA200.pdf");
                    // Both values of IsTabular are printed to the same path. Each pass checks the
                    // file with AssertPdf and looks for the product name in its extracted text.
                    foreach (bool tabular in new[] { false, true })
                    {
                        form.ReportController.OutputCondition.OtherOutputCondition.IsTabular = tabular;
                        Part008aTests.AssertPdf(form.ReportController.OutputToFile(pdf), pdf);
                        Assert.Contains("商品A1", PdfText.Read(pdf));
                    }
                    // all warehouses added up; products with shipments only
                    condition.CalcType = SokoCalcType.Gokei;
                    condition.SyohinOutput = ZaikoSyohinOutputType.NyuSyukaAri;
                    // With all warehouses added up, Key2 and Key3 are empty. B1 is dropped because
                    // it has no movement in the period.
                    Assert.Equal("A1//37/0/5/32 total/37/0/5/32", rows());

                    // on the screen
                    condition.Order = KomokuID.Code;
                    condition.SyohinOutput = ZaikoSyohinOutputType.Subete;
                    // DisplayView recalculates for the screen with all products and the warehouses
                    // still added up, giving A1, B1 and the total as in rows().
                    form.ReportController.DisplayView();
                    Assert.Equal(3, ((TORMETO.Pelrinix.Client.Report.SA200.ViewDocument)form.ViewDocument).AllResult.Count);
                    form.Close();
                });
        }

        [Fact]
        public void SA200ByLotCountsOnlyTheLotsItsOutputLotOptionKeeps()
        {
            Part008hTests.InDataArea(
                "INSERT INTO PelrinixEms VALUES (1, '01', '本社倉庫');" +
                // A1: lot L1 holds 5; lot L2 holds none, 3 of it shipped in the period
                "INSERT INTO PelrinixZaiko (SokoCode, SyohinCode, LotNo, SyohinMei, Tani, Suryo, SuryoKeta, HyokaTanka, TankaKeta) VALUES" +
                " ('01', 'A1', 'L1', '商品A1', '個', 5, 0, 100, 0), ('01', 'A1', 'L2', '商品A1', '個', 0, 0, 100, 0);" +
                "INSERT INTO PelrinixSyuka (DenpyoId, Gyo, DenpyoNo, Syukabi, SyukasakiCode, SokoCode, SyohinCode, LotNo, LotLimit, Irisu, Hakosu, Suryo, SuryoKeta, Tanka, TankaKeta, Kingaku, Zeigaku) VALUES" +
                " (1, 1, 101, 20240410, 'T1', '01', 'A1', 'L2', 0, 0, 0, 3, 0, 100, 0, 300, 30);",
                (callerId, host) =>
                {
                    var form = Part008hTests.LaunchView<TORMETO.Pelrinix.Client.Report.SA200.MainForm>(host, "SA200", callerId);
                    var condition = ((PelrinixReportControllerBase<BESA200Condition>)form.ReportController).CurrentCondition;
                    condition.CalcDateFrom = new IntDate(20240401);
                    condition.CalcDateTo = new IntDate(20240415);
                    condition.CalcType = SokoCalcType.Gokei;
                    // Only detail rows are kept, and Single fails unless exactly one remains. Each
                    // option must therefore leave a single lot or add the lots into one row.
                    Func<string> a1 = () => CPSA200Factory.Create().CalculateOutput(callerId, condition).Target.Where(r => r.DataKubun == BESA200.DataKubunType.Meisai)
                        .Select(r => r.KurikoshiZaiko.ToString("0") + "/" + r.Syukasu.ToString("0") + "/" + r.Zaikosu.ToString("0")).Single();
                    // 在庫有りロット counts only when the lots are the breakdown (別集計 ロット), as the dialog offers it
                    condition.LotOutput = ZaikoLotOutputType.ZaikoAri;
                    // Without lots as a key, the lot option has no effect: both lots add up to
                    // carried over 5 + 3 = 8, shipped 3, stock 5.
                    Assert.Equal("8/3/5", a1());
                    condition.Key3 = KomokuID.LotNoCD;
                    // With lots as Key3, only L1, which holds stock, is kept: 5/0/5.
                    Assert.Equal("5/0/5", a1());
                    condition.LotOutput = ZaikoLotOutputType.NyuSyukaAri;
                    // Lots with movement keep only L2: carried over 3, shipped 3, stock 0.
                    Assert.Equal("3/3/0", a1());
                    form.Close();
                });
        }

        [Fact]
        public void SA200ByLotOffersItsOutputLotAndListsTheLotsInStock()
        {
            // The item-name initial data is read from the config folder beside the test binaries
            // and runs before the data, so the dialogs show their item names.
            string names = System.IO.File.ReadAllText(System.IO.Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "config", "Acc20", "Scripts", "PelrinixKomokuName.InitialData.sql"));
            Part008hTests.InDataArea(names + ";UPDATE PelrinixSysInfo SET LotOption = 1;" +
                "INSERT INTO PelrinixEms VALUES (1, '01', '本社倉庫');" +
                // A1: lot L1 holds 5, lot L2 none
                "INSERT INTO PelrinixZaiko (SokoCode, SyohinCode, LotNo, SyohinMei, Tani, Suryo, SuryoKeta, HyokaTanka, TankaKeta) VALUES" +
                " ('01', 'A1', 'L1', '商品A1', '個', 5, 0, 100, 0), ('01', 'A1', 'L2', '商品A1', '個', 0, 0, 100, 0);",
                (callerId, host) =>
                {
                    // Set inside the callback before the lot is chosen, and asserted after the
                    // launch returns.
                    bool lotEnabled = false;
                    var seen = new List<string>();
                    // 倉庫別・商品順, 別集計 ロット番号 chosen through the 分類項目 button: the 出力ロット box opens, 在庫有りロット chosen in it
                    var form = Part008StockKeysTests.Launch<TORMETO.Pelrinix.Client.Report.SA200.MainForm>(host, "SA200", callerId, dialog =>
                    {
                        // PerformClick below opens the breakdown dialog modally and does not
                        // return until that dialog closes. The timer must already be running so it
                        // can tick inside that dialog's loop.
                        using (var timer = new System.Windows.Forms.Timer { Interval = 10 })
                        {
                            timer.Tick += (sender, e) =>
                            {
                                // The condition dialog is itself modal, so it is excluded to find
                                // the breakdown dialog. The timer stops at once so the breakdown
                                // dialog is handled only once.
                                Form keys = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.Visible && f.Modal && f != dialog);
                                if (keys != null)
                                {
                                    timer.Stop();
                                    // The second combo box of the breakdown dialog holds the
                                    // breakdown item; choosing ロット番号 there is what the test
                                    // expects to enable the 出力ロット box.
                                    Part004bTests.AllControls(keys).OfType<ComboBox>().ElementAt(1).SelectedItem = "ロット番号";
                                    Part004bTests.AllControls(keys).OfType<Button>().Single(button => button.Text == "OK").PerformClick();
                                }
                            };
                            timer.Start();
                            // The breakdown control holds exactly one button; Single fails
                            // otherwise.
                            Part004bTests.AllControls(dialog.Controls.Find("PelrinixBunruiItems", true).Single()).OfType<Button>().Single().PerformClick();
                        }
                        Control lot = dialog.Controls.Find("LabeledComboBoxLot", true).Single();
                        lotEnabled = lot.Enabled;
                        lot.Controls.OfType<ComboBox>().Single().SelectedItem = "在庫有りロット";
                    }, seen);
                    Assert.Empty(seen);
                    Assert.True(lotEnabled);
                    // With 在庫有りロット chosen, only L1 has stock, so it is the lone detail key; L2,
                    // which holds 0, is left out.
                    Assert.Equal(new[] { "L1" }, ((TORMETO.Pelrinix.Client.Report.SA200.ViewDocument)form.ViewDocument).AllResult
                        .Where(r => r.DataKubun == BESA200.DataKubunType.Meisai).Select(r => r.Key3Code));
                    form.Close();
                });
        }

        [Fact]
        public void SA200OpensWithItsFirstBreakdown()
        {
            string names = System.IO.File.ReadAllText(System.IO.Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "config", "Acc20", "Scripts", "PelrinixKomokuName.InitialData.sql"));
            Part008hTests.InDataArea(names, (callerId, host) =>
            {
                // a new data area: 別集計 reads 商品 (its list has no なし), so 出力商品 can be chosen
                string keys = null;
                bool product = false;
                var seen = new List<string>();
                var form = Part008StockKeysTests.Launch<TORMETO.Pelrinix.Client.Report.SA200.MainForm>(host, "SA200", callerId, dialog =>
                {
                    // The breakdown control shows the chosen breakdown in its single text box.
                    keys = Part008H4D00Tests.TextBoxes(dialog.Controls.Find("PelrinixBunruiItems", true).Single()).Single().Text;
                    product = dialog.Controls.Find("LabeledComboBoxProduct", true).Single().Enabled;
                }, seen);
                Assert.Equal("商品別集計", keys);
                Assert.True(product);
                form.Close();
            });
        }

        /// <summary>A combo box of the SA200 dialog set to an item (its names padded to the longest) as the user picks it.</summary>
        private static void Pick(Form dialog, string name, string item)
        {
            // Single throws unless the named control holds exactly one combo box.
            ComboBox combo = dialog.Controls.Find(name, true).Single().Controls.OfType<ComboBox>().Single();
            // Items are padded with trailing blanks, so they are matched after TrimEnd. Single
            // fails if no item matches or if more than one does.
            combo.SelectedItem = combo.Items.Cast<string>().Single(text => text.TrimEnd() == item);
        }

        /// <summary>The key column and the figures (繰越/入荷/出荷/在庫) of the screen's rows.</summary>
        private static string Rows(Form form)
        {
            var view = Part008ScreenTests.Grid(form);
            // Column reads each row's cell text. The key column and the figure columns are indexed
            // by the same row number below.
            string[] keys = Part008ScreenTests.Column(view, "Key3");
            var figures = new[] { "KurikoshiZaiko", "Nyukasu", "Syukasu", "Zaikosu" }.Select(cell => Part008ScreenTests.Column(view, cell)).ToList();
            // Splitting on both the ASCII space and the full-width space collapses the padding, so
            // a padded "01   本社倉庫" reads "01 本社倉庫". Figures are trimmed and joined with "/", and
            // rows with " | ".
            return string.Join(" | ", keys.Select((key, row) => string.Join(" ", key.Split(new[] { ' ', '　' }, StringSplitOptions.RemoveEmptyEntries))
                + " " + string.Join("/", figures.Select(column => column[row].Trim()))));
        }

        [Fact]
        public void SA200ByLotNamesItsLotsAndAppliesItsOutputLotOnlyWhereTheOrderShowsLots()
        {
            string names = System.IO.File.ReadAllText(System.IO.Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "config", "Acc20", "Scripts", "PelrinixKomokuName.InitialData.sql"));
            Part008hTests.InDataArea(names + ";UPDATE PelrinixSysInfo SET LotOption = 1;" +
                "INSERT INTO PelrinixEms VALUES (1, '01', '本社倉庫');" +
                // A1: lot L1 holds 5; lot L4 holds none, 2 of it shipped in the period
                "INSERT INTO PelrinixZaiko (SokoCode, SyohinCode, LotNo, SyohinMei, Tani, Suryo, SuryoKeta, HyokaTanka, TankaKeta) VALUES" +
                " ('01', 'A1', 'L1', '商品A1', '個', 5, 0, 100, 0), ('01', 'A1', 'L4', '商品A1', '個', 0, 0, 100, 0);" +
                "INSERT INTO PelrinixSyuka (DenpyoId, Gyo, DenpyoNo, Syukabi, SyukasakiCode, SokoCode, SyohinCode, LotNo, LotLimit, Irisu, Hakosu, Suryo, SuryoKeta, Tanka, TankaKeta, Kingaku, Zeigaku) VALUES" +
                " (1, 1, 101, 20240410, 'T1', '01', 'A1', 'L4', 0, 0, 0, 2, 0, 100, 0, 200, 20);",
                (callerId, host) =>
                {
                    var seen = new List<string>();
                    // Starts as a failure text, so the assertion below also fails if the callback
                    // never ran.
                    string hidden = "not opened";
                    // 商品別・倉庫順, 毎 ロット番号 (its box shows it), 出力ロット 在庫有りロット: lot L1 alone, named in its heading and its total
                    var form = Part008StockKeysTests.Launch<TORMETO.Pelrinix.Client.Report.SA200.MainForm>(host, "SA200", callerId, dialog =>
                    {
                        var period = (TORMETO.Controls.TormetoRangeDate)dialog.Controls.Find("RangeDate", true).Single();
                        period.FromIntDate = new IntDate(20240401);
                        period.ToIntDate = new IntDate(20240415);
                        Pick(dialog, "LabeledComboBoxSort", "商品別・倉庫順");
                        Pick(dialog, "LabeledComboBoxGoto", "ロット番号");
                        Control goto1 = dialog.Controls.Find("LabeledComboBoxGoto", true).Single();
                        // Null only when the 毎 combo lies wholly inside its parent's client area.
                        // Otherwise the text records both rectangles for the failure message.
                        hidden = goto1.Parent.ClientRectangle.Contains(goto1.Bounds) ? null : goto1.Bounds + " in " + goto1.Parent.ClientRectangle;
                        Pick(dialog, "LabeledComboBoxLot", "在庫有りロット");
                    }, seen);
                    Assert.Empty(seen);
                    Assert.Null(hidden);
                    TreeView tree = Part004bTests.AllControls(form).OfType<TreeView>().Single();
                    // Blanks in the product node's text are collapsed, and its child lot nodes are
                    // trimmed and joined by commas.
                    Assert.Equal("A1 商品A1 > L1  L1", string.Join(" ", tree.Nodes[0].Text.Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries)) + " > "
                        + string.Join(",", tree.Nodes[0].Nodes.Cast<TreeNode>().Select(node => node.Text.Trim())));
                    // The tree's pane must be wide enough for the first lot node's text plus one
                    // indent level, so that the lot name is not clipped.
                    Assert.True(tree.ClientSize.Width >= TextRenderer.MeasureText(tree.Nodes[0].Nodes[0].Text, tree.Font).Width + tree.Indent, "the tree's pane " + tree.ClientSize);
                    var view = Part008ScreenTests.Grid(form);
                    // Caption cells are fixed texts of the ColKey3 foot column's style, and value
                    // cells come from GetFootCellValue; all four are trimmed. L4 holds nothing and
                    // is dropped, so only L1's 5 reaches both totals.
                    Assert.Equal("01 本社倉庫 5/0/0/5 ロット番号別計 5 商品別計 5", Rows(form) + " " + string.Join(" ", new[] { "FootCaption", "FootZaikosu", "Foot2Caption", "Foot2Zaikosu" }
                        .Select(cell => (cell.EndsWith("Caption") ? view.FootColumns["ColKey3"].Cells[cell].CellStyle.FixText : Convert.ToString(view.GetFootCellValue(cell))).Trim())));
                    // F2, 倉庫別・商品順 (出力ロット greyed): the product's stock of every lot, L4 with it
                    Assert.Empty(Part008KeysTests.Condition(form, dialog => Pick(dialog, "LabeledComboBoxSort", "倉庫別・商品順")));
                    // Here the lots add up into one product row: carried over 5 + 2 = 7, shipped
                    // 2, stock 5 + 0 = 5.
                    Assert.Equal("A1 商品A1 7/0/2/5", Rows(form));
                    form.Close();
                });
        }

        [Fact]
        public void SA200WithoutTheLotOptionOffersNoLotAndShowsTheProductsName()
        {
            string names = System.IO.File.ReadAllText(System.IO.Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "config", "Acc20", "Scripts", "PelrinixKomokuName.InitialData.sql"));
            Part008hTests.InDataArea(names + ";INSERT INTO PelrinixEms VALUES (1, '01', '本社倉庫');" +
                "INSERT INTO PelrinixZaiko (SokoCode, SyohinCode, LotNo, SyohinMei, Tani, Suryo, SuryoKeta, HyokaTanka, TankaKeta) VALUES ('01', 'A1', '', '商品A1', '個', 5, 0, 100, 0);",
                (callerId, host) =>
                {
                    var seen = new List<string>();
                    string[] offered = null;
                    // the 分類項目 button: 別集計 offers no lot in a company without the lot option
                    var form = Part008StockKeysTests.Launch<TORMETO.Pelrinix.Client.Report.SA200.MainForm>(host, "SA200", callerId, dialog =>
                    {
                        using (var timer = new System.Windows.Forms.Timer { Interval = 10 })
                        {
                            timer.Tick += (sender, e) =>
                            {
                                Form keys = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.Visible && f.Modal && f != dialog);
                                if (keys != null)
                                {
                                    timer.Stop();
                                    // The items of the second combo box, the breakdown list, are
                                    // captured before OK closes the dialog.
                                    offered = Part004bTests.AllControls(keys).OfType<ComboBox>().ElementAt(1).Items.Cast<string>().ToArray();
                                    Part004bTests.AllControls(keys).OfType<Button>().Single(button => button.Text == "OK").PerformClick();
                                }
                            };
                            timer.Start();
                            Part004bTests.AllControls(dialog.Controls.Find("PelrinixBunruiItems", true).Single()).OfType<Button>().Single().PerformClick();
                        }
                    }, seen);
                    Assert.Empty(seen);
                    Assert.Contains("商品", offered);
                    Assert.DoesNotContain("ロット番号", offered);
                    // the key column is as wide as the code padded to a product code's width, two blanks and the name
                    string key = Part008ScreenTests.Column(Part008ScreenTests.Grid(form), "Key3").Single();
                    Assert.StartsWith("A1 ", key);
                    // The width is counted in half-width units: characters below 0x100 count 1 and
                    // all others count 2, matching the column's TextWidth.
                    Assert.True(Part008ScreenTests.Grid(form).HeadColumns["ColKey3"].TextWidth >= key.Sum(ch => ch < 0x100 ? 1 : 2), key);
                    form.Close();
                });
        }

        [Fact]
        public void SA200KeepsItsBreakdownButtonInPlaceEachTimeItsDialogOpens()
        {
            string names = System.IO.File.ReadAllText(System.IO.Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "config", "Acc20", "Scripts", "PelrinixKomokuName.InitialData.sql"));
            Part008hTests.InDataArea(names, (callerId, host) =>
            {
                // where the 分類項目 「…」 stands in the dialog, each time it opens: at launch, then F2 three times (OK each time)
                var places = new List<System.Drawing.Point>();
                // The button's origin is mapped to screen coordinates and back into the dialog's
                // client coordinates, so the recorded point does not depend on where the dialog
                // itself appears.
                Action<PelrinixReportConditionDialogBase> where = dialog => places.Add(dialog.PointToClient(Part004bTests.AllControls(
                    dialog.Controls.Find("PelrinixBunruiItems", true).Single()).OfType<Button>().Single().PointToScreen(System.Drawing.Point.Empty)));
                var form = Part008StockKeysTests.Launch<TORMETO.Pelrinix.Client.Report.SA200.MainForm>(host, "SA200", callerId, where, new List<string>());
                for (int i = 0; i < 3; i++)
                {
                    Part008KeysTests.Condition(form, where);
                }
                // One point from the launch and three from F2 make four, and each must equal the
                // first.
                Assert.Equal(Enumerable.Repeat(places[0], 4), places);
                form.Close();
            });
        }
    }
}
