using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using TORMETO.BaseFramework;
using TORMETO.BaseFramework.Menu;
using TORMETO.Controls;
using TORMETO.Pelrinix.BusinessEntity;
using TORMETO.Pelrinix.Common;
using TORMETO.Pelrinix.UIParts.Label;
using Xunit;

namespace TORMETO.Acc.Journal.Tests
{
    /// <summary>
    /// Part 008, the keys, output ranges and 部門グループ of the sales reports through their own condition dialogs as
    /// the launcher opens them: the sales slips' lines (H4B00), the quotations (H2600, H2400) and the ABC ranking (HP300).
    /// </summary>
    public class Part008SalesKeysTests
    {
        /// <summary>h-sales.sql with the classes' names, the customers' classes and 主部門.</summary>
        private static readonly string Sales = Part008OutputKeysTests.Seed("h-sales.sql") +
            "INSERT INTO PelrinixEms VALUES (12, 'K1', '食品'), (12, 'K2', '雑貨'), (2, 'T1', '卸'), (2, 'T2', '小売');" +
            "UPDATE PelrinixTokuisaki SET TokuisakiKubun1 = CASE TokuisakiCode WHEN '000002' THEN 'T2' ELSE 'T1' END," +
            " SyuBumon = CASE TokuisakiCode WHEN '000001' THEN '001' WHEN '000003' THEN '002' ELSE 'B1' END;";

        private static void Period(Control dialog, int from, int to)
        {
            TormetoRangeDate range = Part004bTests.AllControls(dialog).OfType<TormetoRangeDate>().First();
            range.FromIntDate = new IntDate(from);
            range.ToIntDate = new IntDate(to);
        }

        private static string[] Nodes(Form form)
        {
            return Part004bTests.AllControls(form).OfType<TreeView>().Single().Nodes.Cast<TreeNode>().Select(node => Squeeze(node.Text)).ToArray();
        }

        private static string Squeeze(string text)
        {
            return string.Join(" ", text.Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries));
        }

        /// <summary>Selects the tree's node and returns the grid's texts of the cell, trimmed, blank ones left out.</summary>
        private static string Shown(Form form, int node, string cell)
        {
            TreeView tree = Part004bTests.AllControls(form).OfType<TreeView>().Single();
            tree.SelectedNode = tree.Nodes[node];
            return string.Join("|", Part008ScreenTests.Column(Part008ScreenTests.Grid(form), cell).Select(text => text.Trim()).Where(text => text.Length > 0));
        }

        [Fact]
        public void H4B00GroupsTheSalesByTheCustomersMainDepartmentAndTheProductClassWithinACustomerClassRange()
        {
            Part008Tests.InDataArea(20260401, Sales, (callerId, host, pdf) =>
            {
                var form = Part008Tests.LaunchView<PelrinixReportViewFormBase>(host, "H4B00", callerId, dialog =>
                {
                    Period(dialog, 20261201, 20261231);
                    var keys = (PelrinixBunruiItems)dialog.Controls.Find("PelrinixBunruiItems", true).Single();
                    keys.SelectIDGoto = KomokuID.SyuBumonKey;
                    keys.SelectIDBetu = KomokuID.None;
                    keys.SelectIDBunrui3 = KomokuID.SyohinKubun1Key;
                    Part008KeysTests.Range(dialog, 0, KomokuID.TokuisakiKubun1Key, "T1", "T1");
                });
                // key 1 is the customer's 主部門 (000001: 001, 000003: 002), not the slip's department (B1, B2); key 3 the product's
                // class; the range leaves out 000002 (T2): 001 sold K1 for 5,000 + 900, 002 K1 for 2,000
                Assert.Equal(new[] { "001 営業一課", "002 営業二課" }, Nodes(form));
                Assert.Equal("K1 食品|5,900", Squeeze(Shown(form, 0, "Key3")) + "|" + Shown(form, 0, "JynKin").Split('|').First());
                Assert.Equal("K1 食品|2,000", Squeeze(Shown(form, 1, "Key3")) + "|" + Shown(form, 1, "JynKin").Split('|').First());
                form.Close();
            });
        }

        [Fact]
        public void H2600GroupsTheQuotationsByTheirRequirementAndRefusesADepartmentGroupByTheLinesDepartment()
        {
            Part008Tests.InDataArea(20260401, Sales + "INSERT INTO PelrinixBumonGroup VALUES (1, 'G1', '東日本'); INSERT INTO PelrinixBumonGroupBumon VALUES (1, 'B1');",
                (callerId, host, pdf) =>
            {
                var form = Part008Tests.LaunchView<PelrinixReportViewFormBase>(host, "H2600", callerId, dialog =>
                {
                    Period(dialog, 20261201, 20261231);
                    var keys = (PelrinixBunruiItems)dialog.Controls.Find("PelrinixBunruiItems", true).Single();
                    keys.SelectIDGoto = KomokuID.Yoken;
                    keys.SelectIDBetu = KomokuID.None;
                    keys.SelectIDBunrui3 = KomokuID.Tokuisaki;
                });
                // key 1 is each quotation's 要件 (in code order): quotation 4 has none, 1 什器, 2 備品, 3 消耗品
                Assert.Equal(new[] { "", "什器", "備品", "消耗品" }, Nodes(form));
                // the quotations hold no department: 部門グループ by 担当部門 is refused on the screen; by 主担当部門 it keeps the
                // quotations of 000002, whose 主部門 B1 is in the group
                Assert.Equal(new[] { "見積集計表は担当部門で部門グループを集計できません（明細は部門を持ちません）。集計方法を主担当部門にしてください。" },
                    Part008KeysTests.Condition(form, dialog => Part008KeysTests.BumonGroup(dialog, "G1", 1)));
                Assert.Empty(Part008KeysTests.Condition(form, dialog => Part008KeysTests.BumonGroup(dialog, "G1", 0)));
                Assert.Equal(new[] { "", "備品" }, Nodes(form));
                form.Close();
            });
        }

        [Fact]
        public void H2400KeepsTheQuotationsOfTheCustomersWhoseMainDepartmentIsInTheGroup()
        {
            Part008Tests.InDataArea(20260401, Sales + "INSERT INTO PelrinixBumonGroup VALUES (1, 'G1', '東日本'); INSERT INTO PelrinixBumonGroupBumon VALUES (1, 'B1');",
                (callerId, host, pdf) =>
            {
                var form = Part008Tests.LaunchView<PelrinixReportViewFormBase>(host, "H2400", callerId, dialog =>
                {
                    Period(dialog, 20261201, 20261231);
                    Part008KeysTests.BumonGroup(dialog, "G1", 0);
                });
                // 主担当部門: the quotations of 000002 (2 and 4), whose 主部門 B1 is in the group
                Assert.Equal(new[] { "2", "4" }, Part008ScreenTests.Column(Part008ScreenTests.Grid(form), "MitNoCell").Select(text => text.Trim()).Where(text => text.Length > 0));
                form.Close();
            });
        }

        /// <summary>
        /// The report launched from the menu with the dialog's period and keys (毎, 別; null leaves them) and what else <paramref name="more"/>
        /// sets in the dialog, printed with F10: the PDF's text.
        /// </summary>
        internal static string PrintKeyed(LauncherHost host, string programId, string callerId, string pdf, int from, int to, KomokuID? goto_, KomokuID? betu,
            Action<Control> more = null)
        {
            var form = Part008Tests.LaunchView<PelrinixReportViewFormBase>(host, programId, callerId, dialog =>
            {
                foreach (TormetoRangeDate range in Part004bTests.AllControls(dialog).OfType<TormetoRangeDate>())
                {
                    range.FromIntDate = new IntDate(from);
                    range.ToIntDate = new IntDate(to);
                }
                if (goto_ != null)
                {
                    var keys = (PelrinixBunruiItems)dialog.Controls.Find("PelrinixBunruiItems", true).Single();
                    keys.SelectIDGoto = goto_.Value;
                    keys.SelectIDBetu = betu.Value;
                }
                more?.Invoke(dialog);
            });
            File.Delete(pdf);
            Assert.Empty(Part008OutputKeysTests.Press(form, Keys.F10, pdf));
            form.Close();
            return PdfText.Read(pdf);
        }

        [Fact]
        public void SalesReportsNameTheGroupOfEachPageAndOfItsTotalsInPrint()
        {
            Part008Tests.InDataArea(20260401, Sales + File.ReadAllText(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "config", "Acc20", "Scripts", "PelrinixKomokuName.InitialData.sql")),
                (callerId, host, pdf) =>
            {
                // 毎 得意先部門: a page for each customer's 主部門, headed by it
                string h4a00 = PrintKeyed(host, "H4A00", callerId, pdf, 20261201, 20261231, KomokuID.TokuisakiBumon, KomokuID.Tokuisaki);
                Assert.Matches("\n得意先部門：001 +営業一課\n", h4a00);
                Assert.Matches("\n得意先部門：002 +営業二課\n", h4a00);
                // 毎 請求締切日, 別 得意先: each 締日's page headed by it, the totals named by their keys as on the screen (not 【計】)
                string h5500 = PrintKeyed(host, "H5500", callerId, pdf, 20261201, 20261231, KomokuID.SeikyuShimekiribi, KomokuID.TokuisakiMasterForH5330);
                Assert.Matches("\n請求締切日別：20 +20日締\n", h5500);
                Assert.Matches("\n請求締切日別：31 +末日締\n", h5500);
                Assert.Contains("\n得意先マスター別\n0\n830\n0\n830\n請求締切日別\n0\n830\n0\n830\n", h5500);
                Assert.DoesNotContain("【計】", h5500);
                // 伝区毎: each page says its 伝区
                Action<Control> denkuGoto = dialog => ((ComboBox)dialog.Controls.Find("ComboBoxDenku", true).Single()).SelectedIndex = 0;
                Assert.Contains("2026/12/31\n掛売上\n売上日\n", PrintKeyed(host, "H4B00", callerId, pdf, 20261201, 20261231, null, null, denkuGoto));
                Assert.Contains("2026/12/31\n掛売上\n順位\n", PrintKeyed(host, "H4C00", callerId, pdf, 20261201, 20261231, null, null, denkuGoto));
                // a key name wider than ten columns (得意先分類１, 得意先区分１) heads its page with no padding
                Assert.Matches("\n得意先分類１：T1 +卸\n", PrintKeyed(host, "H4A00", callerId, pdf, 20261201, 20261231, KomokuID.TokuisakiBunrui1, KomokuID.Tokuisaki));
                Assert.Matches("\n得意先区分１：T1 +卸\n", PrintKeyed(host, "H4B00", callerId, pdf, 20261201, 20261231, KomokuID.TokuisakiKubun1Key, KomokuID.None));
                Assert.Matches("\n得意先区分１：T1 +卸\n", PrintKeyed(host, "H4C00", callerId, pdf, 20261201, 20261231, KomokuID.TokuisakiKubun1Key, KomokuID.Nashi));
            });
        }

        [Fact]
        public void HP300RanksTheCustomersWithinEachProductClassAndHeadsEachClassPageWithItInPrint()
        {
            string today = ((int)IntDate.Today).ToString();
            Part008Tests.InDataArea(20260401, Sales + "UPDATE PelrinixSysInfo SET YMDFrom = " + (int)IntDate.Today.AddMonths(-1) + ", DelYMD = 0;" +
                "DELETE FROM PelrinixUriage; INSERT INTO PelrinixUriage (DenpyoNo, Gyo, UriageDate, TokuisakiCode, SyohinCode, Kingaku, Zeigaku) VALUES (11, 1, " + today + ", '000001', 'A1', 7000, 0)," +
                " (12, 1, " + today + ", '000002', 'C1', 2000, 0), (13, 1, " + today + ", '000003', 'A1', 1000, 0), (14, 1, " + today + ", '000002', 'B1', 500, 0);" +
                File.ReadAllText(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "config", "Acc20", "Scripts", "PelrinixKomokuName.InitialData.sql")),
                (callerId, host, pdf) =>
            {
                var form = Part008Tests.LaunchView<PelrinixReportViewFormBase>(host, "HP300", callerId);
                var controller = (PelrinixReportControllerBase<BEHP300Condition>)form.ReportController;
                controller.CurrentCondition.ABCType = ABCType.TokuiSakiBetsu;
                controller.CurrentCondition.ABCKikanTaisyo = ABCKikan.Total;
                controller.CurrentCondition.ABCKikanHikaku = ABCKikan.HikakuKikan;
                controller.CurrentCondition.ABCUpDown = UpDown.UpAndDown;
                controller.CurrentCondition.RankRange = 0;
                Assert.Empty(Part008KeysTests.Condition(form, dialog =>
                    ((PelrinixBunruiItems)dialog.Controls.Find("PelrinixBunruiItems", true).Single()).SelectIDGoto = KomokuID.k013_Shohin_Bunrui_Code1));
                // the sales of class K1 (A1, B1) rank 000001 (7,000), 000003 (1,000), 000002 (500); of K2 (C1) 000002 alone
                Assert.Equal(new[] { "K1 食品", "K2 雑貨" }, Nodes(form));
                Assert.Equal("1|2|3", Shown(form, 0, "UriageJuniCell"));
                Assert.Equal("1", Shown(form, 1, "UriageJuniCell"));
                Assert.Contains("000002  二番百貨店", Shown(form, 1, "TokuisakiKeyCell"));
                // in print each class's page is headed by it
                File.Delete(pdf);
                Assert.Empty(Part008OutputKeysTests.Press(form, Keys.F10, pdf));
                string printed = PdfText.Read(pdf);
                Assert.Matches("\n商品分類１別：K1 +食品\n(.|\n)*\n商品分類１別：K2 +雑貨\n", printed);
                File.Delete(pdf);
                // the products hold no 事業所: that key is refused on the screen and in print
                Assert.Equal(new[] { "ＡＢＣランクアップダウン表はこの分類項目で集計できません。" }, Part008KeysTests.Condition(form, dialog =>
                    ((PelrinixBunruiItems)dialog.Controls.Find("PelrinixBunruiItems", true).Single()).SelectIDGoto = KomokuID.k011_Shohin_Jigyosho_Code));
                Assert.Equal(new[] { ": ＡＢＣランクアップダウン表はこの分類項目で集計できません。" }, Part008OutputKeysTests.Press(form, Keys.F10, pdf));
                form.Close();
            });
        }
    }
}
