using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using TORMETO.BaseFramework;
using TORMETO.BaseFramework.Menu;
using TORMETO.Controls;
using TORMETO.Pelrinix.BusinessEntity;
using TORMETO.Pelrinix.Common;
using TORMETO.Pelrinix.UIParts.Label;
using TORMETO.UITools;
using Xunit;

namespace TORMETO.Acc.Journal.Tests
{
    /// <summary>
    /// Part 008, the keys, output ranges and options of the stock reports, through the report's condition dialog as
    /// the launcher opens it: a key or range is computed from the stock's, the transfer's or the ledger's own value, or refused with
    /// the report's message on the screen and in print.
    /// </summary>
    public class Part008StockKeysTests
    {
        /// <summary>purchase-stock-dec.txt with the products' first classes (A1 食品, B1 雑貨), B1 in warehouse 02 and two more transfers.</summary>
        private static readonly string Stock = Part008OutputKeysTests.Seed("purchase-stock-dec.txt") +
            "UPDATE PelrinixSyohin SET SyohinKubun1 = CASE SyohinCode WHEN 'A1' THEN 'K1' ELSE 'K2' END;" +
            "INSERT INTO PelrinixEms VALUES (12, 'K1', '食品'), (12, 'K2', '雑貨');" +
            "INSERT INTO PelrinixZaiko (SokoCode, SyohinCode, LotNo, SyohinMei, Tani, Suryo, SuryoKeta, HyokaTanka, TankaKeta) VALUES ('02', 'B1', '', '商品B1', '個', 3, 0, 300, 0);" +
            "INSERT INTO PelrinixFurikae VALUES (2, 1, 12, 20261212, '02', '01', 'B1', '商品B1', NULL, NULL, NULL, NULL, '', NULL, 0, 0, 0, 0, 2, 0, '個', 300, 0, 600, NULL)," +
            " (3, 1, 13, 20261213, '01', '02', 'B1', '商品B1', NULL, NULL, NULL, NULL, '', NULL, 0, 0, 0, 0, 1, 0, '個', 300, 0, 300, NULL);";

        /// <summary>
        /// Launches the report from the menu as the launcher does, lets <paramref name="answer"/> fill its condition dialog, presses OK
        /// and returns the report's screen with the messages it showed while it calculated (each closed).
        /// </summary>
        internal static T Launch<T>(LauncherHost host, string programId, string callerId, Action<PelrinixReportConditionDialogBase> answer, List<string> seen) where T : Form
        {
            bool pressed = false;
            using (var timer = new System.Windows.Forms.Timer { Interval = 50 })
            {
                timer.Tick += (sender, e) =>
                {
                    foreach (Form dialog in Application.OpenForms.Cast<Form>().Where(f => f.Visible && f.Modal && !(f is WaitDialog)).ToList())
                    {
                        var condition = dialog as PelrinixReportConditionDialogBase;
                        if (condition == null)
                        {
                            seen.Add(Convert.ToString(dialog.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance)?.GetValue(dialog)));
                            dialog.Close();
                        }
                        else if (!pressed)
                        {
                            pressed = true;
                            answer(condition);
                            Part004bTests.AllControls(condition).OfType<Button>().First(b => b.Text == "OK").PerformClick();
                        }
                    }
                };
                timer.Start();
                IMenuNode node = host.ClientManager.MenuConfig.FindMenuNode(menuNode => menuNode.ProgramId == programId);
                Assert.Equal(ClientLaunchResult.Success, host.LaunchClient(new ClientLaunchInfo { MenuNode = node, CallerId = callerId }));
                DateTime deadline = DateTime.Now.AddSeconds(30);
                while ((!pressed || Application.OpenForms.OfType<PelrinixReportConditionDialogBase>().Any(f => f.Visible)) && DateTime.Now < deadline)
                {
                    Application.DoEvents();
                    Thread.Sleep(10);
                }
                // the calculation's messages
                for (DateTime idle = DateTime.Now.AddSeconds(1); DateTime.Now < idle;)
                {
                    Application.DoEvents();
                    Thread.Sleep(10);
                }
            }
            Assert.True(pressed, programId + ": the condition dialog did not open");
            return Application.OpenForms.OfType<T>().Last();
        }

        /// <summary>The period, the keys (毎・別・３段目; null leaves one as it is) and the output range rows (item, from, to) typed into the dialog.</summary>
        private static Action<PelrinixReportConditionDialogBase> Answer(int from, int to, KomokuID? goto1, KomokuID? betsu, KomokuID? bunrui3, params object[] ranges)
        {
            return dialog =>
            {
                var period = (TormetoRangeDate)dialog.Controls.Find("RangeDate", true).Single();
                period.FromIntDate = new IntDate(from);
                period.ToIntDate = new IntDate(to);
                var keys = (PelrinixBunruiItems)dialog.Controls.Find("PelrinixBunruiItems", true).Single();
                keys.SelectIDGoto = goto1 ?? keys.SelectIDGoto;
                keys.SelectIDBetu = betsu ?? keys.SelectIDBetu;
                keys.SelectIDBunrui3 = bunrui3 ?? keys.SelectIDBunrui3;
                for (int i = 0; i < ranges.Length; i += 3)
                {
                    Part008KeysTests.Range(dialog, i / 3, (KomokuID)ranges[i], (string)ranges[i + 1], (string)ranges[i + 2]);
                }
            };
        }

        /// <summary>The texts of a cell down the screen's grid (blanks squeezed).</summary>
        private static string Column(Form form, string cellName)
        {
            TormetoView view = Part004bTests.AllControls(form).OfType<TormetoView>().Single();
            return string.Join("|", Enumerable.Range(0, view.DataRowCount)
                .Select(row => string.Join(" ", view.GetFormatCellString(row, cellName).Split(new[] { ' ', '　' }, StringSplitOptions.RemoveEmptyEntries))));
        }

        [Fact]
        public void SA200GroupsTheStockOfAWarehouseRangeByTheProductClass()
        {
            Part008Tests.InDataArea(20260401, Stock, (callerId, host, pdf) =>
            {
                var seen = new List<string>();
                // 倉庫別・商品順, 別 商品区分１, 別集計 商品 (the dialog's first and second rows of 分類項目), range 倉庫 02
                var form = Launch<PelrinixReportViewFormBase>(host, "SA200", callerId,
                    Answer(20261201, 20261231, KomokuID.SyohinKubun1CD, KomokuID.SyohinCD, null, KomokuID.SokoCD, "02", "02"), seen);
                Assert.Empty(seen);
                // warehouse 02 only: its A1 (7, 5 transferred in) under 食品, its B1 (3) under 雑貨, each class's total
                TreeView tree = Part004bTests.AllControls(form).OfType<TreeView>().Single();
                Assert.Equal(new[] { "02" }, tree.Nodes.Cast<TreeNode>().Select(node => node.Text.Split(' ')[0]));
                Assert.Equal("■K1 食品|A1 商品A1|【|■K2 雑貨|B1 商品B1|【", string.Join("|", Column(form, "Key3").Split('|').Select(text => text.StartsWith("【") ? "【" : text)));
                Assert.Equal("|7|7||3|3", Column(form, "Zaikosu"));
                form.Close();
            });
        }

        [Fact]
        public void SF300ListsTheTransfersOfAWarehouseByProductAndSF200RefusesARangeOnASummaryClass()
        {
            Part008Tests.InDataArea(20260401, Stock, (callerId, host, pdf) =>
            {
                var seen = new List<string>();
                // 毎 品名（コード）, range 倉庫 01: the transfers shipped from 01 (A1 x5, B1 x1), one node a product
                var form = Launch<PelrinixReportViewFormBase>(host, "SF30001", callerId,
                    Answer(20261201, 20261231, KomokuID.HinmeiScd, KomokuID.NoneID, null, KomokuID.Soko, "01", "01"), seen);
                Assert.Empty(seen);
                TreeView tree = Part004bTests.AllControls(form).OfType<TreeView>().Single();
                Assert.Equal(new[] { "A1", "B1" }, tree.Nodes.Cast<TreeNode>().Select(node => node.Text.Split(' ')[0]));
                Assert.True(tree.ClientSize.Width >= TextRenderer.MeasureText(tree.Nodes[0].Text, tree.Font).Width + tree.Indent, "SF300's tree pane " + tree.ClientSize);
                tree.SelectedNode = tree.Nodes[1];
                Assert.Equal("1", Column(form, "SuryoCell"));
                form.Close();

                // SF200 runs with its 順 (請求先・支払先, the only ones it offers, which no transfer holds); a range on 摘要分類１, which no transfer
                // holds either, is refused on the screen and in print
                form = Launch<PelrinixReportViewFormBase>(host, "SF20001", callerId, Answer(20261201, 20261231, KomokuID.SyohinBunruiCode, null, null), seen);
                Assert.Empty(seen);
                tree = Part004bTests.AllControls(form).OfType<TreeView>().Single();
                Assert.True(tree.ClientSize.Width >= TextRenderer.MeasureText(tree.Nodes[0].Text, tree.Font).Width + tree.Indent, "SF200's tree pane " + tree.ClientSize + " " + tree.Nodes[0].Text);
                form.Close();
                form = Launch<PelrinixReportViewFormBase>(host, "SF20001", callerId,
                    Answer(20261201, 20261231, KomokuID.SyohinBunruiCode, null, null, KomokuID.TekiyoBunrui1, "A", "Z"), seen);
                Assert.Equal(new[] { "振替明細表はこの項目で範囲を指定できません。" }, seen);
                Assert.Equal(new[] { ": 振替明細表はこの項目で範囲を指定できません。" }, Part008OutputKeysTests.Press(form, Keys.F10, pdf));
                form.Close();
            });
        }

        [Fact]
        public void SE300GroupsTheProvisionalShipmentsOfAWarehouseByManagementNumberAndSE200ShowsThemWithNoKey()
        {
            Part008Tests.InDataArea(20260401, Stock + "INSERT INTO PelrinixAzukari VALUES (3, 1, 0, 'K2', 20261206, '01', 'T02', '二番百貨店', NULL, 'A1', '商品A1', NULL, NULL, 2, 0, 0, NULL);",
                (callerId, host, pdf) =>
                {
                    var seen = new List<string>();
                    var form = Launch<PelrinixReportViewFormBase>(host, "SE300", callerId, Answer(20261201, 20261231, KomokuID.KanriNo, KomokuID.SyohinCode, null), seen);
                    Assert.Empty(seen);
                    // warehouse 01 with its management numbers K1 (T01, 10) and K2 (T02, 2) under it
                    TreeView tree = Part004bTests.AllControls(form).OfType<TreeView>().Single();
                    Assert.Equal(new[] { "K1", "K2" }, tree.Nodes[0].Nodes.Cast<TreeNode>().Select(node => node.Text.Trim()));
                    Assert.True(tree.ClientSize.Width >= TextRenderer.MeasureText(tree.Nodes[0].Text, tree.Font).Width + tree.Indent, "SE300's tree pane " + tree.ClientSize);
                    form.Close();

                    // SE200's 毎 なし (the list's KomokuIDNothing): the warehouse and its ledgers, not an empty tree
                    form = Launch<PelrinixReportViewFormBase>(host, "SE200", callerId, Answer(20261201, 20261231, KomokuID.KomokuIDNothing, KomokuID.Key2ShohinName, null), seen);
                    Assert.Empty(seen);
                    tree = Part004bTests.AllControls(form).OfType<TreeView>().Single();
                    Assert.Equal(new[] { "01" }, tree.Nodes.Cast<TreeNode>().Select(node => node.Text.Split(' ')[0]));
                    Assert.Equal(new[] { "K1", "K2" }, Column(form, "KanriNoCell").Split('|').Where(text => text.Length > 0).Distinct());
                    form.Close();
                });
        }

        /// <summary>
        /// SE300 and SD300 by ship-to (deposit holder), 商品名２ and 規格・型番 ticked in F6, printed with F10: as on the screen, a 管理No that is no number
        /// (K1, D1) prints nothing and 101 (102) prints as it is, the product's 商品名２ and 規格 lines follow its line, and the group's total reads 【出荷先別計】 (【預り先別計】).
        /// </summary>
        [Fact]
        public void SE300AndSD300PrintTheManagementNumberTheProductLinesAndTheGroupCaptionAsTheScreenShows()
        {
            string names = System.IO.File.ReadAllText(System.IO.Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "config", "Acc20", "Scripts", "PelrinixKomokuName.InitialData.sql"));
            Part008Tests.InDataArea(20260401, names + ";" + Stock + "UPDATE PelrinixSyohin SET SyohinMei2 = '緑の箱', KikakuKataban = 'KK-100' WHERE SyohinCode = 'A1';" +
                "INSERT INTO PelrinixAzukari VALUES (3, 1, 0, '101', 20261206, '01', 'T02', '二番百貨店', NULL, 'B1', '商品B1', NULL, NULL, 2, 0, 0, NULL)," +
                " (4, 1, 1, '102', 20261216, '01', 'T02', '二番百貨店', NULL, 'A1', '商品A1', NULL, NULL, 3, 0, 0, NULL);",
                (callerId, host, pdf) =>
                {
                    foreach (var report in new[] { Tuple.Create("SE300", KomokuID.TorihikisakiSyu_SaikikaiYoteibi, "出荷先"), Tuple.Create("SD300", KomokuID.TorihikisakiAzu_SaikikaiYoteibi, "預り先") })
                    {
                        // each with its own saved conditions, as the launcher's menu starts it
                        CallerIdSettings client = CallerIdSettings.Parse(callerId);
                        client["ProgramId"] = report.Item1;
                        var seen = new List<string>();
                        var form = Launch<PelrinixReportViewFormBase>(host, report.Item1, client.ToString(), Answer(20261201, 20261231, null, report.Item2, null), seen);
                        Part008PdfPageTests.Tick(form, "商品名２", "規格・型番");
                        string[] kanriNo = Column(form, "KanriNoCell").Split('|').Where(text => text.Length > 0).ToArray();
                        string[] key3 = Column(form, "Key3Cell").Split('|').Where(text => text.Length > 0).Select(text => text.Replace(" ", "")).Distinct().ToArray();
                        Assert.Equal(new[] { report.Item1 == "SE300" ? "101" : "102" }, kanriNo);
                        Assert.Equal(new[] { "A1商品A1", "B1商品B1", "KK-100", "【" + report.Item3 + "別計】", "緑の箱" }.OrderBy(text => text), key3.OrderBy(text => text));
                        System.IO.File.Delete(pdf);
                        seen.AddRange(Part008OutputKeysTests.Press(form, Keys.F10, pdf));
                        form.Close();
                        List<string> rows = PdfText.Rows(pdf);
                        string all = report.Item1 + " " + string.Join(" / ", seen) + "\n" + string.Join("\n", rows);
                        Assert.True(seen.Count == 0 && rows.Count(row => row.StartsWith(kanriNo[0] + " ")) == 1 && !rows.Any(row => row.StartsWith("0 ")), all);
                        Assert.True(key3.All(text => rows.Any(row => row.Replace(" ", "").Contains(text))), all);
                    }
                });
        }

        /// <summary>SE300 run with 商品名２ ticked in F6 and closed with F12, opened again from the menu and printed with F10: the line reads the product's name and its 商品名２.</summary>
        [Fact]
        public void SE300OpenedAgainPrintsTheProductNameAndItsSecondName()
        {
            string names = System.IO.File.ReadAllText(System.IO.Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "config", "Acc20", "Scripts", "PelrinixKomokuName.InitialData.sql"));
            Part008Tests.InDataArea(20260401, names + ";" + Stock + "UPDATE PelrinixSyohin SET SyohinMei2 = '緑の箱' WHERE SyohinCode = 'A1';", (callerId, host, pdf) =>
            {
                CallerIdSettings client = CallerIdSettings.Parse(callerId);
                client["ProgramId"] = "SE300";
                var seen = new List<string>();
                var form = Launch<PelrinixReportViewFormBase>(host, "SE300", client.ToString(), Answer(20261201, 20261231, null, KomokuID.TorihikisakiSyu_SaikikaiYoteibi, null), seen);
                Part008PdfPageTests.Tick(form, "商品名２");
                seen.AddRange(Part008OutputKeysTests.Press(form, Keys.F12, pdf));
                Assert.True(form.IsDisposed);
                form = Launch<PelrinixReportViewFormBase>(host, "SE300", client.ToString(), Answer(20261201, 20261231, null, null, null), seen);
                System.IO.File.Delete(pdf);
                seen.AddRange(Part008OutputKeysTests.Press(form, Keys.F10, pdf));
                form.Close();
                List<string> rows = PdfText.Rows(pdf);
                string all = string.Join(" / ", seen) + "\n" + string.Join("\n", rows);
                Assert.True(seen.Count == 0 && rows.Any(row => row.Replace(" ", "").Contains("A1商品A1")) && rows.Any(row => row.Contains("緑の箱")), all);
            });
        }

        /// <summary>SE300 and SD300 printed with F10: the total line reads 合 … 計, or 倉  庫 … 計 where 在庫管理 is on.</summary>
        [Fact]
        public void SE300AndSD300PrintTheirTotalCaptionWithItsKei()
        {
            foreach (string zaikoKanri in new[] { "0", "1" })
            {
                Part008Tests.InDataArea(20260401, Stock + "UPDATE PelrinixSysInfo SET ZaikoKanri = " + zaikoKanri + ";", (callerId, host, pdf) =>
                {
                    foreach (string programId in new[] { "SE300", "SD300" })
                    {
                        var seen = new List<string>();
                        var form = Launch<PelrinixReportViewFormBase>(host, programId, callerId, Answer(20261201, 20261231, null, null, null), seen);
                        System.IO.File.Delete(pdf);
                        seen.AddRange(Part008OutputKeysTests.Press(form, Keys.F10, pdf));
                        form.Close();
                        List<string> rows = PdfText.Rows(pdf);
                        Assert.True(seen.Count == 0 && rows.Any(row => row.StartsWith(zaikoKanri == "1" ? "倉  庫 計 " : "合 計 ")), programId + " " + string.Join(" / ", seen) + "\n" + string.Join("\n", rows));
                    }
                });
            }
        }

        /// <summary>SE300 by ship-to with codes shown, product code width 4 and ship-to width 6: the product lines under 管理No show the product's code padded to the product's width.</summary>
        [Fact]
        public void SE300ShowsTheProductCodeByTheProductsCodeWidth()
        {
            Part008Tests.InDataArea(20260401, Stock + "UPDATE PelrinixSysInfo SET SyohinKeta = 4, TokuisakiKeta = 6;", (callerId, host, pdf) =>
            {
                var seen = new List<string>();
                var form = Launch<PelrinixReportViewFormBase>(host, "SE300", callerId, Answer(20261201, 20261231, null, KomokuID.TorihikisakiSyu_SaikikaiYoteibi, null), seen);
                Assert.Empty(seen);
                TormetoView view = Part004bTests.AllControls(form).OfType<TormetoView>().Single();
                string[] key3 = Enumerable.Range(0, view.DataRowCount).Select(row => view.GetFormatCellString(row, "Key3Cell").Trim()).ToArray();
                form.Close();
                Assert.Contains("A1    商品A1", key3);
            });
        }

        /// <summary>SE200 with 在庫管理 on, 毎 倉庫 and the warehouse code width 4: the tree's warehouse reads its code padded to that width, then its name.</summary>
        [Fact]
        public void SE200WithStockManagementOnCaptionsItsKeyByTheKeysCodeWidth()
        {
            Part008Tests.InDataArea(20260401, Stock + "UPDATE PelrinixSysInfo SET ZaikoKanri = 1, SokoKeta = 4;", (callerId, host, pdf) =>
            {
                var seen = new List<string>();
                var form = Launch<PelrinixReportViewFormBase>(host, "SE200", callerId, Answer(20261201, 20261231, KomokuID.SokoCode, KomokuID.Key2ShohinName, null), seen);
                Assert.Empty(seen);
                TreeView tree = Part004bTests.AllControls(form).OfType<TreeView>().Single();
                string[] nodes = tree.Nodes.Cast<TreeNode>().Select(node => node.Text).ToArray();
                form.Close();
                Assert.Equal(new[] { "01    本社倉庫" }, nodes);
            });
        }
    }
}
