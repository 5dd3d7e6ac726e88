using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using TORMETO.BaseFramework;
using TORMETO.Pelrinix.BusinessEntity;
using TORMETO.Pelrinix.ClientProxy;
using TORMETO.Pelrinix.Common;
using Xunit;

namespace TORMETO.Acc.Journal.Tests
{
    /// <summary>
    /// Part 008, S7300 (買掛金・未払金元帳): launched from the launcher's menu into a data area made by Part008aTests.InDataArea,
    /// the payee's ledger of purchases and payments calculated as the report's controller does, shown and printed to PDF.
    /// </summary>
    [Collection("Part008a report log-on")]
    public class Part008S7300Tests
    {
        [Fact]
        public void S7300ListsThePayeesPurchasesAndPaymentsWithItsRunningBalance()
        {
            Part008aTests.InDataArea(
                // R2 is paid through R1; R3 is paid on its own
                "INSERT INTO PelrinixShiresaki (ShiresakiCode, ShiresakiMei1, ShiharaisakiCode) VALUES ('R1', '一番物産', ''), ('R2', '二番支店', 'R1'), ('R3', '三番商事', '');" +
                // March: 1000 + 100 on credit (carried over); April: slip 12 of R2 (10 % and 8 %), a cash slip, R3's slip, an unpaid-expense slip
                "INSERT INTO PelrinixDoji (DojiId, DenpyoNo, SyoriKubun, Uriagebi, Shirebi, UriageNo, ShireNo, ShiresakiCode, DenpyoKubun) VALUES" +
                " (1, 11, 1, 0, 20240320, 0, 201, 'R1', NULL), (2, 12, 1, 0, 20240405, 0, 202, 'R2', NULL), (3, 13, 1, 0, 20240406, 0, 203, 'R1', '1')," +
                " (4, 14, 1, 0, 20240407, 0, 204, 'R3', NULL), (5, 15, 1, 0, 20240408, 0, 205, 'R1', NULL);" +
                "INSERT INTO PelrinixDojiMeisai VALUES" + Line(1, 1, "A1", 1000, 100, 0) + "," + Line(2, 1, "A1", 2000, 200, 0) + "," + Line(2, 2, "B1", 1000, 80, 0) + "," +
                Line(3, 1, "A1", 500, 50, 0) + "," + Line(4, 1, "A1", 700, 70, 0) + "," + Line(5, 1, "C1", 300, 30, 1) + ";" +
                // R1 paid 1100 by transfer on 4/10
                "INSERT INTO PelrinixShiharaiTegata VALUES (31, 1, 20240410, 'R1', 5, 0, 1100, NULL, '三月分', 0, 0, NULL, NULL, NULL, NULL);" +
                // a department the dialog's empty 主担当部門 must not show, so that the empty box chooses every payee
                "INSERT INTO PelrinixEmsb VALUES ('0002', '営業二課');",
                (callerId, host, pdf) =>
                {
                    var form = Part008Tests.LaunchView<TORMETO.Pelrinix.Client.Report.S7300.MainForm>(host, "S7300", callerId);
                    var controller = (PelrinixReportControllerBase<BES7300Condition>)((PelrinixReportViewFormBase)form).ReportController;
                    controller.CurrentCondition.CalcDateFrom = new IntDate(20240401);
                    controller.CurrentCondition.CalcDateTo = new IntDate(20240430);
                    controller.CurrentCondition.ShiharaisakiCodeFrom = "R1";
                    controller.CurrentCondition.ShiharaisakiCodeTo = "R1";
                    controller.CurrentCondition.IsGenkin = false;
                    controller.CurrentCondition.MeisaiBunrui = MeisaiBunruiType.Kikan;

                    List<BES7300> rows = CPS7300Factory.Create().CalculateOutput(callerId, controller.CurrentCondition).Target;
                    // carried 1100; slip 12: two lines, its tax row, its total (balance 1100 + 3280); the payment 1100; tax; period total
                    Func<BES7300.KikanType, BES7300.KubunType, int, decimal, string> row = (kikan, kubun, master, zandaka) => (int)kikan + "/" + (int)kubun + "/" + master + "/" + zandaka.ToString("0");
                    Assert.Equal(new[]
                    {
                        row(BES7300.KikanType.Kurikoshi, BES7300.KubunType.Zandaka, 0, 1100m), row(BES7300.KikanType.Shiharai, BES7300.KubunType.SaisyuMeisai, 0, 0m),
                        row(BES7300.KikanType.Shiharai, BES7300.KubunType.SaisyuMeisai, 0, 0m), row(BES7300.KikanType.Shiharai, BES7300.KubunType.SaisyuMeisai, 5, 0m),
                        row(BES7300.KikanType.Shiharai, BES7300.KubunType.SaisyuMeisai, 6, 4380m), row(BES7300.KikanType.Shiharai, BES7300.KubunType.Shiire, 0, 3280m),
                        row(BES7300.KikanType.Syohizei, BES7300.KubunType.Zandaka, 0, 0m), row(BES7300.KikanType.Gokei, BES7300.KubunType.Zandaka, 0, 3280m),
                    }, rows.Select(r => row(r.Kikan, r.Kubun, r.MasterKubun, r.ZandakaMark == 1 ? r.Zandaka : 0m)));
                    Assert.True(rows.All(r => r.ShiharaisakiCode == "R1" && r.ShiharaisakiMei1 == "一番物産"));
                    Assert.Equal(new[] { "R2", "二番支店", "商品A1" }, new[] { rows[1].NyukasakiCode, rows[1].NyukasakiMei1, rows[1].SyohinMei });
                    Assert.Equal(new[] { 3000m, 280m, 1100m }, new[] { rows[7].Shire, rows[7].SyohiZei1, rows[7].Shiharaigaku });
                    Assert.Equal(new short[] { 3, 8 }, new[] { rows[5].Edaban, (short)rows[2].ZeiRitsu });

                    // the payment mark (支払消込) of a purchase line is kept
                    rows[1].ShiharaiSumiFlag = OnOffType.On;
                    Assert.True(CPS7300Factory.Create().ShiharaiKeshikomi(callerId, new List<BES7300>() { rows[1] }, DateTime.Now).Status == BusinessStatus.Ok);
                    Assert.Equal(new[] { true, false }, CPS7300Factory.Create().CalculateOutput(callerId, controller.CurrentCondition).Target.Skip(1).Take(2)
                        .Select(r => r.ShiharaiSumiFlag == OnOffType.On));

                    // the screen shows the ledger; the default paper (application paper, by item) prints to PDF
                    controller.DisplayView();
                    var view = (TORMETO.Pelrinix.Client.Report.S7300.ViewDocument)controller.ViewDocument;
                    Assert.Equal(8, view.S7300Result.Count);
                    Exception painted = null;
                    System.Threading.ThreadExceptionEventHandler failed = (sender, e) => painted = e.Exception;
                    System.Windows.Forms.Application.ThreadException += failed;
                    form.Refresh();
                    System.Windows.Forms.Application.DoEvents();
                    System.Windows.Forms.Application.ThreadException -= failed;
                    Assert.Null(painted);
                    Part008aTests.AssertPdf(controller.OutputToFile(pdf), pdf);
                    string printed = PdfText.Read(pdf);
                    Assert.True(new[] { "【買掛金】", "4,380", "3,280", "商品A1", "三月分" }.All(printed.Contains), printed);
                    // F10 writes the file named in its dialog; a name in a missing folder is answered with that name
                    File.Delete(pdf);
                    var seen = Part008OutputKeysTests.Press(form, System.Windows.Forms.Keys.F10, pdf);
                    Assert.True(seen.Count == 0 && File.Exists(pdf), string.Join(" / ", seen));
                    string missing = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N"), "S7300.pdf");
                    seen = Part008OutputKeysTests.Press(form, System.Windows.Forms.Keys.F10, missing);
                    Assert.True(seen.Count == 1 && seen[0].Contains("\"" + missing + "\""), string.Join(" / ", seen));
                    // by slip (伝票明細) and by supplier (入荷先別): the slip's amount under its supplier, without the item lines
                    controller.CurrentCondition.MeisaiSyoshiki = MeisaiSyoshikiType.Denpyo;
                    controller.CurrentCondition.MeisaiBunrui = MeisaiBunruiType.Nyukasaki;
                    Part008aTests.AssertPdf(controller.OutputToFile(pdf), pdf);
                    printed = PdfText.Read(pdf);
                    Assert.True(new[] { "4,380", "3,000", "二番支店", "入荷先計" }.All(printed.Contains) && !printed.Contains("商品A1"), printed);
                    // on ruled application paper (罫線付き①・②) by item
                    controller.CurrentCondition.MeisaiSyoshiki = MeisaiSyoshikiType.Hinmei;
                    // and on the pre-printed ledger paper (専用紙), continuous and single sheets
                    foreach (YoshiType paper in new[] { YoshiType.OuyoLine, YoshiType.OuyoLine2, YoshiType.SenyoRenzoku, YoshiType.SenyoTanpyo })
                    {
                        controller.CurrentCondition.Paper = paper;
                        Part008aTests.AssertPdf(controller.OutputToFile(pdf), pdf);
                        Assert.Contains("商品A1", PdfText.Read(pdf));
                    }

                    // the unpaid-expense ledger (the second title) reads the other account
                    controller.TitleNo = 1;
                    controller.CurrentCondition.CalcDateFrom = new IntDate(20240401);
                    controller.CurrentCondition.CalcDateTo = new IntDate(20240430);
                    controller.CurrentCondition.ShiharaisakiCode = "R1";
                    rows = CPS7300Factory.Create().CalculateOutput(callerId, controller.CurrentCondition).Target;
                    Assert.Equal(330m, rows.Last().Zandaka);
                    form.Close();

                    // opened again, 摘要欄はｽﾎﾟｯﾄ仕入先名称を優先 ticked after 仕入伝票の摘要 (which it needs): no table holds a spot supplier's
                    // name, so the screen and the PDF refuse it
                    seen = Part008H7300Tests.Answering(() => form = Part008Tests.Launch<TORMETO.Pelrinix.Client.Report.S7300.MainForm>(host, "S7300", callerId),
                        dialog => Part008H7300Tests.Choose(dialog, null, "ShireDenpyoTekiyo", "SpotYusen"));
                    Assert.True(seen.Count == 1 && seen[0].Contains("元帳はスポット仕入先名称を出力できません。"), string.Join(" / ", seen));
                    seen = Part008OutputKeysTests.Press(form, System.Windows.Forms.Keys.F10, pdf);
                    Assert.True(seen.Count == 1 && seen[0].Contains("元帳はスポット仕入先名称を出力できません。"), string.Join(" / ", seen));
                    form.Close();
                });
        }

        [Fact]
        public void S7300LaysItsColumnsOutForTheSlipLayoutChosenInItsConditionDialog()
        {
            Part008Tests.InDataArea(20260401, Part008OutputKeysTests.Seed("s2-saimu.txt"), (callerId, host, pdf) =>
            {
                var form = Part008Tests.LaunchView<TORMETO.Pelrinix.Client.Report.S7300.MainForm>(host, "S7300", callerId);
                var view = Part008ScreenTests.Grid(form);
                // 条件 (F2), 明細欄書式 伝票明細, OK: the slip's columns (仕入高, 消費税等, 支払額) take the place of the item's, with their amounts
                Assert.Empty(Part008KeysTests.Condition(form, dialog =>
                    ((TORMETO.Controls.TormetoLabeledComboBox)dialog.Controls.Find("ComboBoxYoshiki", true).Single()).ComboBox.SelectedIndex = (int)MeisaiSyoshikiType.Denpyo));
                Assert.Equal(new[] { "KoteiColumn", "ColShiredaka", "ColSyohizei", "ColShiharaiGaku", "ColZandaka" },
                    view.HeadColumns.Cast<TORMETO.Controls.TormetoColumn>().Where(column => column.TextWidth > 0).Select(column => column.Name));
                Assert.Contains("4,200", Part008ScreenTests.Column(view, "Shiredaka"));
                form.Close();
            });
        }

        [Fact]
        public void S7300PrintsTheCaptionsOfItsApplicationPapers()
        {
            string names = File.ReadAllText(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "config", "Acc20", "Scripts", "PelrinixKomokuName.InitialData.sql"));
            // each purchase line a second name, a spec and a remark
            string values = "UPDATE PelrinixDojiMeisai SET SyohinMei2 = '商品名二' || SyohinCode, KikakuKataban = 'K-' || SyohinCode, ShireBiko = '備考' || DojiId;";
            Part008Tests.InDataArea(20260401, Part008OutputKeysTests.Seed("purchase-stock-dec.txt") + names + ";" + values, (callerId, host, pdf) =>
            {
                // 商品名２, 規格・型番 and 備考 ticked: 罫線なし heads its item lines with all three, a line each under the titles, and an item's
                // values so under its name
                List<string> rows = Part008H7300Tests.PrintWithCaptions(host, "S7300", callerId, pdf, YoshiType.Ouyo, "S01");
                Part008H7300Tests.AssertCaptionLines(rows, "日付 伝票No 品名・摘要 入数 箱数 数量 単位 単価 仕入額 支払額 残高", "商品名２", "規格・型番　色　サイズ", "備   考");
                Part008H7300Tests.AssertValueLines(rows, "商品A1", "商品名二A1", "K-A1", "備考1");
                // 罫線付き② with the two lines it prints under the item, 商品名２ and 規格・型番, on the layout's paper (A4 landscape)
                rows = Part008H7300Tests.PrintWithCaptions(host, "S7300", callerId, pdf, YoshiType.OuyoLine2, "S01");
                Part008H7300Tests.AssertCaptionLines(rows, "品名・摘要", "商品名２", "規格・型番");
                Part008H7300Tests.AssertValueLines(rows, "商品A1", "商品名二A1", "K-A1");
                Assert.Contains("/MediaBox [0 0 841.89", File.ReadAllText(pdf));
            });
        }

        /// <summary>
        /// 支払先 S01～S02 chosen in the condition dialog: the screen shows S01, 次支払先 (F4) S02, and F10 prints both payees of the range.
        /// </summary>
        [Fact]
        public void S7300PrintsEachPayeeOfTheRangeNotOnlyTheOneShown()
        {
            Part008Tests.InDataArea(20260401, Part008OutputKeysTests.Seed("purchase-stock-dec.txt"), (callerId, host, pdf) =>
            {
                var form = Part008Tests.LaunchView<PelrinixReportViewFormBase>(host, "S7300", callerId, dialog => Part008H7300Tests.InRange(dialog, "RangeCodeSetRms", "S01", "S02"));
                var name = form.Controls.Find("LabelRmsMei", true).Single();
                Assert.StartsWith("一番物産", name.Text);
                Assert.Empty(Part008OutputKeysTests.Press(form, System.Windows.Forms.Keys.F4, pdf));
                Assert.StartsWith("二番工業", name.Text);
                Assert.Equal(new[] { "一番物産", "二番工業" }, Part008H7300Tests.PrintedNames(form, pdf, "一番物産", "二番工業"));
                form.Close();
            });
        }

        /// <summary>
        /// 支払先 S01: 支払消込 from the tool bar, the 済 cells of 商品A1 and 商品B1 clicked, then 再計算 (F5): both stay 済, and a click on
        /// 商品A1's again takes its mark off, the screen still in 支払消込.
        /// </summary>
        [Fact]
        public void S7300StaysInItsMarkingModeOverARecalculation()
        {
            Part008Tests.InDataArea(20260401, Part008OutputKeysTests.Seed("purchase-stock-dec.txt"), (callerId, host, pdf) =>
            {
                var form = Part008Tests.LaunchView<PelrinixReportViewFormBase>(host, "S7300", callerId, dialog => Part008H7300Tests.InRange(dialog, "RangeCodeSetRms", "S01", "S01"));
                Assert.Equal(new[] { "", "済", "" }, Part008H7300Tests.MarkOverARecalculation(form, pdf, "ShiharaiSumi", "商品A1", "商品B1", "商品A1"));
                form.Close();
            });
        }

        /// <summary>
        /// 税率, 軽減税率マーク and 税率別内訳 ticked (and 商品名２, 規格・型番, 備考): the screen shows the caption and a line for each rate under
        /// the period's total, and 罫線なし, ①, ②, 専用‹連続› and ‹単票› print an item's rate in its line and, right under the totals on the same page,
        /// the caption and each rate's line.
        /// </summary>
        [Fact]
        public void S7300PrintsTheRateAndEachTaxRateBreakdownUnderTheTotals()
        {
            Part008Tests.InDataArea(20260401, Part008OutputKeysTests.Seed("purchase-stock-dec.txt"), (callerId, host, pdf) =>
            {
                string[] keys = { "SyohinMei2", "Kikaku_Color_Size", "Biko", "ZeiRitsu", "ZeiRitsu_KeigenZeiRitsuMark", "ZeiritsuBetsu" };
                string[] uchiwake = { TORMETO.Pelrinix.ClTools.KomokuEdit.ZeiUchiwakeCaption, "10%対象 3,900円 消費税 390円", "8%※対象 1,200円 消費税 96円" };
                foreach (YoshiType paper in new[] { YoshiType.Ouyo, YoshiType.OuyoLine, YoshiType.OuyoLine2, YoshiType.Senyo, YoshiType.SenyoTanpyo })
                {
                    string[] screen = null;
                    List<string> rows = Part008H7300Tests.PrintWithCaptions(host, "S7300", callerId, pdf, paper, "S01", keys,
                        form => screen = Part008ScreenTests.Column(Part008ScreenTests.Grid(form), "MeisyoCell").Select(text => text.Trim()).ToArray());
                    Assert.Equal(uchiwake, screen.Skip(screen.Length - 3));
                    int total = rows.FindIndex(row => row.Contains("期間合計"));
                    Assert.True(rows.Any(row => row.Contains("商品B1") && row.Contains("8%※")) && total > 0
                        && rows.Skip(total + 1).Take(3).Select(row => row.Trim()).SequenceEqual(uchiwake), paper + "\n" + string.Join("\n", rows));
                }
                // ‹単票› prints on its layout's paper (B4 landscape), tall enough for the sheet's 68 rows
                Assert.Contains("/MediaBox [0 0 1031.811 728.504]", File.ReadAllText(pdf));
            });
        }

        /// <summary>税率 ticked, 専用用紙‹連続›: a line priced 123,456 prints its rate and its 単価 side by side, each whole.</summary>
        [Fact]
        public void S7300PrintsTheRateBesideASixDigitPriceOnTheContinuousForm()
        {
            Part008Tests.InDataArea(20260401, Part008OutputKeysTests.Seed("purchase-stock-dec.txt") + "UPDATE PelrinixDojiMeisai SET ShireTanka = 123456 WHERE DojiId = 1 AND Gyo = 1;", (callerId, host, pdf) =>
            {
                Part008H7300Tests.PrintWithCaptions(host, "S7300", callerId, pdf, YoshiType.Senyo, "S01", new[] { "ZeiRitsu" });
                Part008H7300Tests.AssertApart(pdf, "10%", "123456");
            });
        }

        /// <summary>仕入の明細の１行（数量１、マスター区分 0、科目 0：仕入 1：仕入以外）</summary>
        private static string Line(int dojiId, int gyo, string syohin, decimal kingaku, decimal zei, int kamoku)
        {
            return string.Format(" ({0}, {1}, 0, 0, 0, 0, '{2}', '商品{2}', NULL, NULL, NULL, NULL, NULL, 0, 0, 0, NULL, 0, 0, 0, 0, NULL, 0, NULL, 0, 0, 0, 0, 0," +
                " 0, NULL, 0, 0, 0, 1, '個', 0, NULL, {3}, {3}, {4}, 0, 0, 0, 0, 0, 0, 0, 0, 0, NULL, NULL, {5})", dojiId, gyo, syohin, kingaku, zei, kamoku);
        }
    }
}
