using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using TORMETO.Controls;
using TORMETO.Pelrinix.BusinessEntity;
using TORMETO.Pelrinix.Common;
using TORMETO.Pelrinix.UIParts.Label;
using Xunit;

namespace TORMETO.Acc.Journal.Tests
{
    /// <summary>
    /// Part 008, the keys, output ranges and 部門グループ of the payables and the ledgers, through the report's own
    /// condition dialog as the launcher opens it.
    /// </summary>
    public class Part008PayablesKeysTests
    {
        /// <summary>
        /// The purchases, payments and settlements of April-May 2026 (s2-saimu.txt), with the suppliers' classes (S01 K1, S02 K2), 主部門
        /// (S01 B1, S02 B2) and 主担当者, the classes' and departments' names, the group G1 of department B1, the slips' and payments'
        /// departments (slip 1 and payments 31, 42 B1; the others B2) and staff (S01's E1, S02's E2), slip 2 paid, and a settlement of S02.
        /// </summary>
        private static readonly string Payables = Part008OutputKeysTests.Seed("s2-saimu.txt") +
            "UPDATE PelrinixShiresaki SET ShiresakiKubun1 = CASE ShiresakiCode WHEN 'S01' THEN 'K1' ELSE 'K2' END," +
            " SyuBumon = CASE ShiresakiCode WHEN 'S01' THEN 'B1' ELSE 'B2' END, SyuTantosya = CASE ShiresakiCode WHEN 'S01' THEN 'E1' ELSE 'E2' END;" +
            "INSERT INTO PelrinixEms VALUES (7, 'K1', '国内'), (7, 'K2', '海外'), (12, 'P1', '食品'), (12, 'P2', '雑貨');" +
            "UPDATE PelrinixSyohin SET SyohinKubun1 = CASE SyohinCode WHEN 'B1' THEN 'P2' ELSE 'P1' END;" +
            "INSERT INTO PelrinixEmsb VALUES ('B1', '営業部'), ('B2', '総務部'); INSERT INTO PelrinixEmst VALUES ('E1', '山田'), ('E2', '佐藤');" +
            "INSERT INTO PelrinixBumonGroup VALUES (1, 'G1', '東日本'); INSERT INTO PelrinixBumonGroupBumon VALUES (1, 'B1');" +
            "UPDATE PelrinixDoji SET ShireBumonCode = CASE DojiId WHEN 1 THEN 'B1' ELSE 'B2' END;" +
            "UPDATE PelrinixShiharaiTegata SET BumonCode = CASE WHEN DenpyoNo IN (31, 42) THEN 'B1' ELSE 'B2' END, TantoCode = CASE ShiharaisakiCode WHEN 'S01' THEN 'E1' ELSE 'E2' END;" +
            "UPDATE PelrinixDojiMeisai SET ShiharaiSumi = 1 WHERE DojiId = 2;" +
            "INSERT INTO PelrinixShiharaiSeisan VALUES ('S02', 20260430, 20260531, 0, 550, 400);";

        /// <summary>The dialog's period, keys (毎・別) and 部門グループ (its code typed into the box and left with Tab), as the user sets them.</summary>
        private static void Condition(Control dialog, int from, int to, KomokuID key1, KomokuID key2, string bumonGroup)
        {
            var range = (TormetoRangeDate)dialog.Controls.Find("RangeDate", true).Single();
            range.FromIntDate = new TORMETO.BaseFramework.IntDate(from);
            range.ToIntDate = new TORMETO.BaseFramework.IntDate(to);
            var keys = Part004bTests.AllControls(dialog).OfType<PelrinixBunruiItems>().Single();
            keys.SelectIDGoto = key1;
            keys.SelectIDBetu = key2;
            var group = (TormetoCodeSet)dialog.Controls.Find("CodeSetBumonGroup", true).Single();
            group.CodeTextBox.Focus();
            group.CodeTextBox.Text = bumonGroup;
            typeof(Control).GetMethod("ProcessDialogKey", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(group.CodeTextBox, new object[] { Keys.Tab });
        }

        /// <summary>The tree's nodes (the key 1 groups), their blanks squeezed.</summary>
        private static string[] Nodes(Form form)
        {
            return Part004bTests.AllControls(form).OfType<TreeView>().Single().Nodes.Cast<TreeNode>()
                .Select(node => string.Join(" ", node.Text.Split(new[] { ' ', '　' }, StringSplitOptions.RemoveEmptyEntries))).ToArray();
        }

        [Fact]
        public void S5400GroupsThePayeesByTheirClassAndDepartmentGroupWithinTheRangeAndTheChosenGroup()
        {
            Part008Tests.InDataArea(20260401, Payables, (callerId, host, pdf) =>
            {
                // 毎 仕入先分類１ (the payee's class), 別 部門グループ (its 主部門's group), payees S02-S02: S02 (K2, department B2 of no group)
                var form = Part008Tests.LaunchView<PelrinixReportViewFormBase>(host, "S5400", callerId, dialog =>
                {
                    // the button that opens the keys' choice lies inside its narrow control, where a click reaches it
                    var keys = Part004bTests.AllControls(dialog).OfType<PelrinixBunruiItems>().Single();
                    Button choose = Part004bTests.AllControls(keys).OfType<Button>().Single();
                    Assert.True(keys.ClientRectangle.Contains(keys.RectangleToClient(choose.RectangleToScreen(choose.ClientRectangle))), keys.ClientRectangle + " " + keys.RectangleToClient(choose.RectangleToScreen(choose.ClientRectangle)));
                    Condition(dialog, 20260401, 20260630, KomokuID.大分類, KomokuID.部門グループ, "");
                    Part008KeysTests.Range(dialog, 0, KomokuID.支払先, "S02", "S02");
                });
                var controller = (PelrinixReportControllerBase<BES5400Condition>)form.ReportController;
                Func<string> shown = () => string.Join(" ", TORMETO.Pelrinix.ClientProxy.CPS5400Factory.Create().CalculateOutput(callerId, controller.CurrentCondition).Target
                    .Where(r => r.DataKubun == BES5400.DataKubunType.Meisai).Select(r => r.Key1Code + "/" + r.Key2Code + "/" + r.ShiharaisakiCode + "/" + r.ShiharaiYoteibi));
                Assert.Equal(new[] { "K2 海外" }, Nodes(form));
                Assert.Equal("K2//S02/20260531", shown());
                // no range, 部門グループ G1: the settlements of S01 (K1, 主部門 B1 of G1), headed by G1
                Assert.Empty(Part008KeysTests.Condition(form, dialog =>
                {
                    Condition(dialog, 20260401, 20260630, KomokuID.大分類, KomokuID.部門グループ, "G1");
                    Part008KeysTests.Range(dialog, 0, KomokuID.None, "", "");
                }));
                Assert.Equal(new[] { "K1 国内" }, Nodes(form));
                Assert.Equal("K1/G1/S01/20260430 K1/G1/S01/20260531", shown());
                Assert.Matches("^■G1 +東日本$", Part008ScreenTests.Column(Part008ScreenTests.Grid(form), "Key2MeiCell_KOTEI")[0].Trim());
                // another code typed over G1, then G1 picked again with F8 from the reference dialog: the box shows G1 again
                string box = null;
                using (var refTimer = new Timer { Interval = 50 })
                {
                    refTimer.Tick += (sender, e) =>
                    {
                        var refDialog = Application.OpenForms.OfType<PelrinixRefDialog>().FirstOrDefault(f => f.Visible);
                        if (refDialog != null)
                        {
                            Part004bTests.AllControls(refDialog).OfType<ListView>().Single().Items[0].Selected = true;
                            Part004bTests.AllControls(refDialog).OfType<Button>().First(b => b.Text == "OK").PerformClick();
                        }
                    };
                    refTimer.Start();
                    Assert.Empty(Part008KeysTests.Condition(form, dialog =>
                    {
                        var group = (TormetoCodeSet)dialog.Controls.Find("CodeSetBumonGroup", true).Single();
                        group.CodeTextBox.Focus();
                        group.CodeTextBox.Text = "G2";
                        typeof(Control).GetMethod("ProcessCmdKey", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(group.CodeTextBox, new object[] { new Message(), Keys.F8 });
                        box = group.CodeText;
                    }));
                }
                Assert.Equal("G1", box);
                form.Close();
            });
        }

        [Fact]
        public void S6300GroupsThePaymentsByThePayeeClassAndTheirStaffWithinTheirKindAndDepartmentGroup()
        {
            Part008Tests.InDataArea(20260401, Payables, (callerId, host, pdf) =>
            {
                // キー１ 取引先ユーザー１ (the payee's class), キー２ 担当者 (the payment's), 支払種別 5 (the slip's own kind): slips 31 and 41 of S01
                var form = Part008Tests.LaunchView<PelrinixReportViewFormBase>(host, "S6300", callerId, dialog =>
                {
                    Condition(dialog, 20260401, 20260430, KomokuID.PelrinixTorihikisakiUser1, KomokuID.TantoshaCode, "");
                    Part008KeysTests.Range(dialog, 0, KomokuID.PelrinixShiharaiSyubetsu, "5", "5");
                });
                var controller = (PelrinixReportControllerBase<BES6300Condition>)form.ReportController;
                Func<string> shown = () => string.Join(" ", TORMETO.Pelrinix.ClientProxy.CPS6300Factory.Create().CalculateOutput(callerId, controller.CurrentCondition).Target
                    .Where(r => r.DataKubun == BES6300.DataKubunType.Detail || r.DataKubun == BES6300.DataKubunType.OFFLINE)
                    .Select(r => r.DataKubun == BES6300.DataKubunType.OFFLINE ? "■" + r.Key2Code + " " + r.Key2Mei1 : r.Key1Code + "/" + r.DenpyoNo));
                Assert.Equal(new[] { "K1 国内" }, Nodes(form));
                Assert.Equal("■E1 山田 K1/31 K1/41", shown());
                // no range, 部門グループ G1: the payments of department B1 (31 of S01, 42)
                Assert.Empty(Part008KeysTests.Condition(form, dialog =>
                {
                    Condition(dialog, 20260401, 20260430, KomokuID.PelrinixTorihikisakiUser1, KomokuID.TantoshaCode, "G1");
                    Part008KeysTests.Range(dialog, 0, KomokuID.None, "", "");
                }));
                Assert.Equal("■E1 山田 K1/31 K1/42", shown());
                form.Close();
            });
        }

        [Fact]
        public void S6C00GroupsThePurchasesByTheProductClassNotThePayeeAndLeavesOutPaidSlips()
        {
            Part008Tests.InDataArea(20260401, Payables, (callerId, host, pdf) =>
            {
                // 見出し 商品１ (the product's class): P1 = A1 of slip 1, P2 = B1 of slip 1; slip 2 (paid) is left out
                var form = Part008Tests.LaunchView<PelrinixReportViewFormBase>(host, "S6C0001", callerId, dialog =>
                    Condition(dialog, 20260401, 20260430, KomokuID.Scd1, KomokuID.None, ""));
                var controller = (PelrinixReportControllerBase<BES6C00Condition>)form.ReportController;
                Func<string> shown = () => string.Join(" ", TORMETO.Pelrinix.ClientProxy.CPS6C00Factory.Create().CalculateOutput(callerId, controller.CurrentCondition).Target
                    .Where(r => r.DataKubun == BES6C00.DataKubunType.Data).Select(r => r.Key1Code + "/" + r.ShiharaisakiCode + "/" + r.SyohinCode));
                Assert.Equal(new[] { "P1 食品", "P2 雑貨" }, Nodes(form));
                Assert.Equal("P1/S01/A1 P2/S01/B1", shown());
                // the footer's 商品１別計 of P1: A1's 3000 and its tax 300
                Assert.Equal(3300m, TORMETO.Pelrinix.Client.Report.S6C00.DataHelper.GetKingaku(controller.CurrentCondition,
                    TORMETO.Pelrinix.ClientProxy.CPS6C00Factory.Create().CalculateOutput(callerId, controller.CurrentCondition).Target.First(r => r.DataKubun == BES6C00.DataKubunType.KmkSumBalance)));
                // 支払済の伝票も出力 ticked, 部門 B2-B2: slip 2 (S02's A1, department B2)
                Assert.Empty(Part008KeysTests.Condition(form, dialog =>
                {
                    Condition(dialog, 20260401, 20260430, KomokuID.Scd1, KomokuID.None, "");
                    Part004bTests.AllControls(dialog).OfType<TORMETO.Pelrinix.UIParts.CheckBox.PelrinixMultiCheckBox>().Single().SetSelected(1, true);
                    Part008KeysTests.Range(dialog, 0, KomokuID.Bumon, "B2", "B2");
                }));
                Assert.Equal("P1/S02/A1", shown());
                form.Close();
            });
        }

        [Fact]
        public void PurchaseReportsNameTheGroupOfEachPageAndOfItsTotalsInPrint()
        {
            Part008Tests.InDataArea(20260401, Payables + File.ReadAllText(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "config", "Acc20", "Scripts", "PelrinixKomokuName.InitialData.sql")),
                (callerId, host, pdf) =>
            {
                Func<string, KomokuID?, KomokuID?, Action<Control>, string> print = (programId, key1, key2, more) =>
                    Part008SalesKeysTests.PrintKeyed(host, programId, callerId, pdf, 20260401, 20260531, key1, key2, more);
                // 毎 社員, 別 支払先: each payee's 主担当者 heads its page, the totals are named by their keys as on the screen (not 【計】)
                string s5500 = print("S550001", KomokuID.Shain, KomokuID.Shiharaisaki, null);
                Assert.Matches("\n社員別：E1 +山田\n", s5500);
                Assert.Matches("\n社員別：E2 +佐藤\n", s5500);
                Assert.Contains("\n支払先別\n0\n550\n400\n150\n社員別\n0\n550\n400\n150\n", s5500);
                Assert.DoesNotContain("【計】", s5500);
                // 伝区毎 and 科目 両方: each page says its 伝区 and its 仕入科目
                Action<Control> denkuGoto = dialog => ((ComboBox)dialog.Controls.Find("ComboBoxDenku", true).Single()).SelectedIndex = 0;
                Action<Control> both = dialog => ((TormetoMultiRadioButton)dialog.Controls.Find("MultiRadioButtonKamoku", true).Single()).SelectedIndex = 2;
                Assert.Contains("2026/05/31\n掛買\n仕入\n", print("S4B0001", null, null, denkuGoto + both));
                Assert.Contains("2026/05/31\n掛買\n仕入\n順位\n", print("S4C0001", null, null, denkuGoto + both));
                Assert.Contains("\n【仕入】\n集計科目\n", print("S4D0001", null, null, both));
                // 毎 商品１: the key's total is named by it
                Assert.Contains("\n【支払先計】\n1,296\n商品１\n1,296\n", print("S6C0001", KomokuID.Scd1, KomokuID.None, null));
            });
        }

        [Fact]
        public void ReportsHeadTheirPagesWithAKeyWhoseNameIsWiderThanTenColumns()
        {
            Part008Tests.InDataArea(20260401, Payables + File.ReadAllText(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "config", "Acc20", "Scripts", "PelrinixKomokuName.InitialData.sql")),
                (callerId, host, pdf) =>
            {
                Func<string, KomokuID, string> print = (programId, key1) => Part008SalesKeysTests.PrintKeyed(host, programId, callerId, pdf, 20260401, 20260531, null, null,
                    dialog => Part004bTests.AllControls(dialog).OfType<PelrinixBunruiItems>().Single().SelectIDGoto = key1);
                // 毎 取引先区分１ and 毎 プロジェクト (names of twelve columns): the page is headed by the key, not ended by an error
                Assert.Matches("\n取引先区分１：K1 +国内\n", print("S4C0001", KomokuID.UQJTorihikisakiKubun1));
                Assert.Contains("\nプロジェクト：\n", print("S4B0001", KomokuID.Project));
                Assert.Contains("\nプロジェクト：\n", print("S240001", KomokuID.Project));
            });
        }

        [Fact]
        public void S4B00PrintsEachDenkuOnItsOwnPagesWithItsOwnPeriodTotal()
        {
            // slip 13 (S01's 5/5 purchase, 900) is a 現金 slip
            Part008Tests.InDataArea(20260401, Payables + "UPDATE PelrinixDoji SET DenpyoKubun = '1' WHERE DojiId = 3;", (callerId, host, pdf) =>
            {
                // 伝区毎, key left at 日別集計: 掛買's days and its total, then 現金's page with its day and its own total
                string text = Part008SalesKeysTests.PrintKeyed(host, "S4B0001", callerId, pdf, 20260401, 20260531, null, null,
                    dialog => ((ComboBox)dialog.Controls.Find("ComboBoxDenku", true).Single()).SelectedIndex = 0);
                Assert.Contains("\n掛買\n仕入\n仕入\n純仕入高\n2026/04/10\n4,200\n4,200\n2026/04/15\n500\n500\n【期 間  合 計】\n4,700\n4,700\n", text);
                Assert.Contains("\n現金\n仕入\n仕入\n純仕入高\n2026/05/05\n900\n900\n【期 間  合 計】\n900\n900\n", text);
            });
        }

        [Fact]
        public void S7400SplitsEachPayeeByTheDepartmentsOfItsPurchasesAndPayments()
        {
            Part008Tests.InDataArea(20260401, Payables, (callerId, host, pdf) =>
            {
                // 毎 部門: S01's purchase of slip 1 (B1, 4200 + 396) and payments 31, 42 (B1, 600 + 3000) against payment 41 (B2, 10000)
                var form = Part008Tests.LaunchView<PelrinixReportViewFormBase>(host, "S740001", callerId, dialog =>
                    Condition(dialog, 20260401, 20260430, KomokuID.Bumon, KomokuID.None, ""));
                var controller = (PelrinixReportControllerBase<BES7400Condition>)form.ReportController;
                Func<string> shown = () => string.Join(" ", TORMETO.Pelrinix.ClientProxy.CPS7400Factory.Create().CalculateOutput(callerId, controller.CurrentCondition).Target
                    .Where(r => r.DataKubun == BES7400.DataKubunType.Key2Data).Select(r => r.Key1Code + "/" + r.ShiresakiCode + "/" + r.ZeikomiShire.ToString("0") + "/" + r.ShiharaiGokei.ToString("0")));
                Assert.Equal(new[] { "B1 営業部", "B2 総務部" }, Nodes(form));
                Assert.Equal("B1/S01/4596/3600 B2/S01/0/10000 B2/S02/550/400", shown());
                // 部門グループ G1: department B1 alone
                Assert.Empty(Part008KeysTests.Condition(form, dialog => Condition(dialog, 20260401, 20260430, KomokuID.Bumon, KomokuID.None, "G1")));
                Assert.Equal("B1/S01/4596/3600", shown());
                form.Close();
            });
        }

        /// <summary>The ledger's period, 集計キー and the first output range row, as the user sets them on its form.</summary>
        private static void Ledger(Form form, List<KomokuID> keys, KomokuID key1, KomokuID range, string from, string to)
        {
            ((TormetoLabeledDate)form.Controls.Find("LabeledDateFrom", true).Single()).Date = new DateTime(2026, 4, 1);
            ((TormetoLabeledDate)form.Controls.Find("LabeledDateTo", true).Single()).Date = new DateTime(2026, 4, 30);
            ((TormetoLabeledComboBox)form.Controls.Find("LabeledComboBoxKey1", true).Single()).Controls.OfType<ComboBox>().Single().SelectedIndex = keys.IndexOf(key1);
            Part008KeysTests.Range(form, 0, range, from, to);
        }

        /// <summary>Presses F9 (実行) on the ledger's form and returns the texts of the messages it shows (each is answered).</summary>
        private static List<string> Execute(Form form)
        {
            return Part001Tests.AnswerDialogs(() => Part004bTests.AllControls(form).OfType<TormetoFunctionBar>().Single().ProcessFunctionKey(Keys.F9));
        }

        [Fact]
        public void LedgersKeyTheLinesByTheProductClassWithinTheSupplierClassAndSayARefusedKeyInPrint()
        {
            Part008Tests.InDataArea(20260401, Payables, (callerId, host, pdf) =>
            {
                // 仕入帳, 集計キー 大分類 (the product's class), 仕入先区分１ K1 (S01), F9: slip 201's A1 (P1) and B1 (P2), not S02's slip 202
                var form = Part008Tests.Launch<TORMETO.Pelrinix.Client.Report.S7600.MainForm>(host, "S760001", callerId);
                var controller = (PelrinixReportControllerBase<BES7600Condition>)form.ReportController;
                Ledger(form, controller.Key1IDList, KomokuID.DaibunruiCode, KomokuID.ShiresakiKubun1, "K1", "K1");
                Execute(form);
                Assert.Equal("P1/A1 P2/B1", string.Join(" ", TORMETO.Pelrinix.ClientProxy.CPS7600Factory.Create().CalculateOutput(callerId, controller.CurrentCondition).Target
                    .BEHinmeiCollection.Where(r => r.DataKubun == BES7600.DataKubunType.Syousai).Select(r => r.Key1Code + "/" + r.SyohinCode)));
                form.Close();
                // 売上帳, 集計キー 品名集計科目, which the sales lines do not hold: its print (F9) says so
                var sales = Part008Tests.Launch<TORMETO.Pelrinix.Client.Report.H7600.MainForm>(host, "H7600", callerId);
                Ledger(sales, ((PelrinixReportControllerBase<BEH7600Condition>)sales.ReportController).Key1IDList, KomokuID.HinmeiSyukeiKamoku1, KomokuID.None, "", "");
                Assert.Equal(new[] { ": 売上帳はこの分類項目で集計できません。" }, Execute(sales));
                sales.Close();
            });
        }
    }
}
