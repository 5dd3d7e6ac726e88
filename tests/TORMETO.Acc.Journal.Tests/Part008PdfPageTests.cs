using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using TORMETO.BaseFramework;
using TORMETO.BaseFramework.Menu;
using TORMETO.Controls;
using TORMETO.Pelrinix.BusinessEntity;
using TORMETO.Pelrinix.Common;
using TORMETO.Pelrinix.UIParts.Dialogs;
using Xunit;

namespace TORMETO.Acc.Journal.Tests
{
    /// <summary>
    /// Part 008: reports launched from the menu over the seed data in seeds/ beside these tests, their condition dialog given the period,
    /// printed with F10 (the file typed into the Save As dialog) and read back: every text lies on the page, the title and the
    /// period heading carry both dates, and the values show where the seeded rows say.
    /// </summary>
    public class Part008PdfPageTests
    {
        private static IEnumerable<TormetoRangeDate> Ranges(Control parent)
        {
            return parent.Controls.OfType<TormetoRangeDate>().Concat(parent.Controls.Cast<Control>().SelectMany(Ranges));
        }

        /// <summary>
        /// Prints the report of the period with F10 and returns the PDF's rows (PdfText.Rows) joined by new lines. With check boxes' texts,
        /// F6 first opens the 出力項目 dialog, where those boxes (and list items) are ticked and OK pressed.
        /// </summary>
        private static string Print(LauncherHost host, string programId, string callerId, string pdf, int from, int to, KomokuID key3 = KomokuID.None, params string[] ticks)
        {
            var form = Part008Tests.LaunchView<PelrinixReportViewFormBase>(host, programId, callerId, dialog =>
            {
                foreach (TormetoRangeDate range in Ranges(dialog))
                {
                    range.FromIntDate = new IntDate(from);
                    range.ToIntDate = new IntDate(to);
                }
            });
            if (key3 != KomokuID.None)
            {
                ((PelrinixReportControllerBase<BEH4B00Condition>)form.ReportController).CurrentCondition.Key3 = key3;
            }
            if (ticks.Length > 0)
            {
                Tick(form, ticks);
            }
            File.Delete(pdf);
            List<string> seen = Part008OutputKeysTests.Press(form, Keys.F10, pdf);
            form.Close();
            Assert.True(seen.Count == 0 && File.Exists(pdf), programId + ": " + string.Join(" / ", seen));
            Assert.True(PdfText.OffPage(pdf).Count == 0, programId + " off the page: " + string.Join(" / ", PdfText.OffPage(pdf)));
            return string.Join("\n", PdfText.Rows(pdf));
        }

        /// <summary>F6 (出力設定) on the report's screen: the items named are ticked in its item dialog, then its OK pressed.</summary>
        internal static void Tick(Form form, params string[] ticks)
        {
            Tick(form, true, ticks);
        }

        /// <summary>
        /// F6 (出力設定) on the report's screen, or where the screen offers none, 出力項目 in its condition dialog (F2): the items named are
        /// ticked (or unticked) in its item dialog, then its OK pressed (and the condition dialog's).
        /// </summary>
        internal static void Tick(Form form, bool check, params string[] ticks)
        {
            using (var timer = new Timer { Interval = 50, Enabled = true })
            {
                PelrinixReportConditionDialogBase condition = null;
                timer.Tick += (sender, e) =>
                {
                    Form dialog = Application.OpenForms.OfType<PelrinixItemSelectDialog>().FirstOrDefault(f => f.Visible);
                    if (dialog != null)
                    {
                        timer.Stop();
                        dialog.Controls.OfType<CheckBox>().Where(box => ticks.Contains(box.Text)).ToList().ForEach(box => box.Checked = check);
                        foreach (CheckedListBox list in Part004bTests.AllControls(dialog).OfType<CheckedListBox>())
                        {
                            Enumerable.Range(0, list.Items.Count).Where(i => ticks.Contains(list.Items[i].ToString())).ToList().ForEach(i => list.SetItemChecked(i, check));
                        }
                        dialog.Controls.OfType<Button>().Single(button => button.Text == "OK").PerformClick();
                        condition?.BeginInvoke(new MethodInvoker(Part004bTests.AllControls(condition).OfType<Button>().First(b => b.Text == condition.OkText).PerformClick));
                    }
                    else if (condition == null && (condition = Application.OpenForms.OfType<PelrinixReportConditionDialogBase>().FirstOrDefault(f => f.Visible)) != null)
                    {
                        condition.BeginInvoke(new MethodInvoker(((Button)condition.Controls.Find("ButtonOutputItem", true).Single()).PerformClick));
                    }
                };
                TormetoFunctionBar bar = Part004bTests.AllControls(form).OfType<TormetoFunctionBar>().Single();
                Assert.True(bar.ProcessFunctionKey(Keys.F6) || bar.ProcessFunctionKey(Keys.F2));
            }
        }

        [Fact]
        public void LayoutsHeadTheirPagesAboveTheColumnTitles()
        {
            var overlaps = new List<string>();
            // H7300's and S7300's ledgers size the header and its column titles of the pre-printed papers and of the unruled application
            // paper (Ouyo.Denpyo, Ouyo.Hinmei) in their layout editors, as their controllers choose them
            var h7300 = new BEH7300Condition { SysInfo = new BESysInfo() };
            var s7300 = new BES7300Condition { SysInfo = new BESysInfo() };
            var editors = new Dictionary<string, PelrinixReportLayoutEditor>
            {
                { "H7300.SenyoRenzoku", new TORMETO.Pelrinix.Client.Report.H7300.LayoutEditorH7300SenyoRenzoku(h7300) },
                { "H7300.SenyoTanpyo", new TORMETO.Pelrinix.Client.Report.H7300.LayoutEditorH7300SenyoTanpyo(h7300) },
                { "H7300.Ouyo", new TORMETO.Pelrinix.Client.Report.H7300.LayoutEditorH7300OuyoNotLine(h7300) },
                { "S7300.SenyoRenzoku", new TORMETO.Pelrinix.Client.Report.S7300.LayoutEditorS7300SenyoRenzoku(s7300) },
                { "S7300.SenyoTanpyo", new TORMETO.Pelrinix.Client.Report.S7300.LayoutEditorS7300SenyoTanpyo(s7300) },
                { "S7300.Ouyo", new TORMETO.Pelrinix.Client.Report.S7300.LayoutEditorS7300OuyoNotLine(s7300) },
            };
            foreach (string name in Directory.GetFiles(PelrinixOutputControllerBase.DesignFolder, "*.xml").Select(Path.GetFileNameWithoutExtension))
            {
                PelrinixReportLayoutEditor editor;
                TORMETO.OutputTools.OutputDesignLayout layout = editors.TryGetValue(System.Text.RegularExpressions.Regex.Replace(name, @"^TORMETO\.Pelrinix\.|\.(Denpyo|Hinmei)\.OutputDesign$", ""), out editor)
                    ? editor.Edit(null, name) : PelrinixOutputControllerBase.GetDesign(null, name);
                TORMETO.OutputTools.RowType titles = layout.RowTypes.Find(row => row.Kind == TORMETO.OutputTools.RowKind.Caption);
                if (titles == null)
                {
                    continue;
                }
                // the engine draws the column titles at the foot of the header; the headings (the items of no row, not the titles' own) lie above them
                float titlesTop = layout.Page.HeaderHeight - titles.Height;
                overlaps.AddRange(layout.GetItemCollection(TORMETO.OutputTools.OutputClass.Header)
                    .Where(item => string.IsNullOrEmpty(item.RowType) && item.Name != "Page" && item.ColorType != "Caption")
                    .Where(item => float.Parse(string.IsNullOrEmpty(item.Top) ? "0" : item.Top) + float.Parse(item.Height) > titlesTop)
                    .Select(item => name + ": " + item.Name + " " + item.Top + "+" + item.Height + " > " + titlesTop));
            }
            Assert.True(overlaps.Count == 0, string.Join("\n", overlaps));
        }

        [Fact]
        public void SalesReportsPrintTheirHeadingAndValuesOnThePage()
        {
            Part008Tests.InDataArea(20260401, Part008OutputKeysTests.Seed("h-sales.sql"), (callerId, host, pdf) =>
            {
                string h3200 = Print(host, "H3200", callerId, pdf, 20261201, 20261231);
                // a new data area's print condition is titled with the report's name
                Assert.StartsWith("1 ページ\n受注明細表\n", h3200);
                Assert.Contains("受注日：2026/12/01 ～ 2026/12/31", h3200);
                // order 11 of 2026/12/01, due 2026/12/20
                Assert.Contains("\n2026/12/01 2026/12/20 11 商品A1 10 500 5,000 3,000\n", h3200);
                // each customer's heading row, as on the screen
                Assert.Contains("\n000001  一番商店 営業部\n2026/12/01 ", h3200);
                Assert.Contains("\n000002  二番百貨店 本店\n2026/12/05 ", h3200);
                // 総合計 ticked in 出力項目: each customer's total after its slip's, and the period's total
                h3200 = Print(host, "H3200", callerId, pdf, 20261201, 20261231, KomokuID.None, "受注金額", "総合計を出力する(&C)");
                Assert.Contains("\n11 6,000 3,000\n6,000 3,000\n000002 ", h3200);
                Assert.EndsWith("\n1,600 0\n7,600 3,000", h3200);
                Assert.Contains("受注日：2026/12/01 ～ 2026/12/31", Print(host, "H3300", callerId, pdf, 20261201, 20261231));
                string h4b00 = Print(host, "H4B00", callerId, pdf, 20261201, 20261231);
                Assert.Contains("【金額：税抜】     2026/12/01 ～ 2026/12/31", h4b00);
                // keyed by the sales date, the key is the date; keyed by product, each product's 出荷数 over the total's
                Assert.Contains("\n2026/12/01\n5,900 5,900\n", h4b00);
                Assert.Contains("\n10 5,000\n", Print(host, "H4B00", callerId, pdf, 20261201, 20261231, KomokuID.SyohinKey));
                // the period total carries no cumulative figures (as on the screen)
                string h4c00 = Print(host, "H4C00", callerId, pdf, 20261201, 20261231);
                Assert.Contains("【金額：税抜】     2026/12/01 ～ 2026/12/31", h4c00);
                Assert.Contains("\n2026/12/01\n1 5,900 54.1 5,900 54.1\n", h4c00);
                Assert.EndsWith("合 計】 10,900 100.0", h4c00);
                // H2500 in a new data area: its product column and its period total
                string h2500 = Print(host, "H2500", callerId, pdf, 20261201, 20261231);
                Assert.Contains("2026/12/01 ～ 2026/12/31", h2500);
                Assert.Contains("\n2026/12/01 1 商品A1 2 300.00 600\n", h2500);
                Assert.EndsWith("【期間合計】 15 3,800", h2500);
                // H6500 given only the 入金日 range (notes received 2026/12/05-07, due in 2027): the heading carries it above the empty 期日 range
                var h6500 = Part008Tests.LaunchView<PelrinixReportViewFormBase>(host, "H6500", callerId, dialog =>
                {
                    TormetoRangeDate nyukinbi = Ranges(dialog).Single(range => range.Name == "RangeDate");
                    nyukinbi.FromIntDate = new IntDate(20261201);
                    nyukinbi.ToIntDate = new IntDate(20261231);
                });
                File.Delete(pdf);
                List<string> seen = Part008OutputKeysTests.Press(h6500, Keys.F10, pdf);
                h6500.Close();
                Assert.True(seen.Count == 0 && File.Exists(pdf), "H6500: " + string.Join(" / ", seen));
                Assert.Contains("\n入金日      2026/12/01 ～ 2026/12/31\n期日", string.Join("\n", PdfText.Rows(pdf)));
            });
        }

        [Fact]
        public void PurchaseAndStockReportsPrintTheirHeadingAndValuesOnThePage()
        {
            Part008Tests.InDataArea(20260401, Part008OutputKeysTests.Seed("purchase-stock-2.txt"), (callerId, host, pdf) =>
            {
                Assert.Contains("発注日：2026/04/01 ～ 2026/04/30", Print(host, "S3B00", callerId, pdf, 20260401, 20260430));
                Assert.Contains("発注日：2026/04/01 ～ 2026/04/30", Print(host, "S330001", callerId, pdf, 20260401, 20260430));
                string s320001 = Print(host, "S320001", callerId, pdf, 20260401, 20260430, KomokuID.None, "税率別内訳を出力する(&B)", "総合計を出力する(&C)");
                Assert.StartsWith("1 ページ\n発注一覧表\n", s320001);
                Assert.Contains("発注日：2026/04/01 ～ 2026/04/30", s320001);
                // order 101 of 2026/04/10, due 2026/04/20
                Assert.Contains("\n2026/04/10 2026/04/20 101 商品A1 10 300 3,000 10 <300>\n", s320001);
                // 税率別内訳 and 総合計 ticked: the slip's 10 % breakdown and its total, the period's
                Assert.Contains("\n2026/04/20 商品B1 20 10 200 10 <20>\n30 3,200 10 <320>\n30 3,200\n30 3,200 <320>\n", s320001);
                Assert.EndsWith("\n【期間合計】 31 5,200 10 <520>\n31 5,200 <520>", s320001);
                Assert.Contains("【金額：税抜】     2026/04/01 ～ 2026/04/30", Print(host, "S4B0001", callerId, pdf, 20260401, 20260430));
                // SA200's design is A3 landscape: so is its page
                Assert.Contains("2026/04/01 ～ 2026/04/30", Print(host, "SA200", callerId, pdf, 20260401, 20260430));
                Assert.Contains("/MediaBox [0 0 1190.551 841.89]", File.ReadAllText(pdf));
                // S6C0001 through May: each supplier's heading, its slips' 消費税等, its total and the period total
                string s6c0001 = Print(host, "S6C0001", callerId, pdf, 20260401, 20260531);
                Assert.Contains("\n■S01  一番物産 本社\n2026/04/10 11\n商品A1 10 300 3,000\n商品B1 4 300 1,200\n消費税等 396\n", s6c0001);
                Assert.Contains("\n消費税等 90\n【支払先計】 5,586\n■S02  二番工業\n", s6c0001);
                Assert.EndsWith("\n消費税等 50\n【支払先計】 550\n【期間合計】 6,136", s6c0001);
            });
        }
    }
}
