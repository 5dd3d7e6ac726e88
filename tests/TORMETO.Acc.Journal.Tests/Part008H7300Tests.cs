using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using TORMETO.BaseFramework;
using TORMETO.Pelrinix.BusinessEntity;
using TORMETO.Pelrinix.ClientProxy;
using TORMETO.Pelrinix.ClTools;
using TORMETO.Pelrinix.Common;
using Xunit;

namespace TORMETO.Acc.Journal.Tests
{
    /// <summary>
    /// Part 008, H7300 (得意先元帳・売上内容書): launched from the launcher's menu into a data area made by Part008aTests.InDataArea,
    /// the billing customer's ledger calculated through the client proxy as the report's controller does.
    /// </summary>
    [Collection("Part008a report log-on")]
    public class Part008H7300Tests
    {
        [Fact]
        public void H7300ListsTheLedgerOfTheBillingCustomerWithItsRunningBalance()
        {
            Part008aTests.InDataArea(
                // T2 is billed to T1; T3 is billed on its own
                "INSERT INTO PelrinixTokuisaki (TokuisakiCode, TokuisakiMei1, SeikyusakiCode) VALUES ('T1', '得意先一', ''), ('T2', '支店二', 'T1'), ('T3', '得意先三', '');" +
                "INSERT INTO PelrinixSyohin (SyohinCode, SyohinMei, SuryoKeta) VALUES ('S1', '商品一', 0);" +
                // March: 1000 + 100 tax on account (carried over); April: slip 2 of two lines (tax outside and inside), a cash slip not selected
                "INSERT INTO PelrinixUriage VALUES (1, 1, 20240320, 'T1', 'S1', 1000, 100, 0, 1, 1000, 0, 10, '', 0)," +
                " (2, 1, 20240405, 'T2', 'S1', 2000, 200, 0, 2, 1000, 0, 10, '', 0), (2, 2, 20240405, 'T2', 'S1', 1080, 80, 0, 1, 1080, 1, 8, '', 0)," +
                " (3, 1, 20240406, 'T1', 'S1', 500, 50, 1, 1, 500, 0, 10, '', 0), (4, 1, 20240407, 'T3', 'S1', 700, 70, 0, 1, 700, 0, 10, '', 0);" +
                "INSERT INTO PelrinixNyukin VALUES (1, 1, 20240410, 'T1', 1100, 3);",
                (callerId, host, pdf) =>
                {
                    var form = Part008Tests.LaunchView<TORMETO.Pelrinix.Client.Report.H7300.MainForm>(host, "H7300", callerId);
                    var controller = (PelrinixReportControllerBase<BEH7300Condition>)((PelrinixReportViewFormBase)form).ReportController;
                    controller.CurrentCondition.CalcDateFrom = new IntDate(20240401);
                    controller.CurrentCondition.CalcDateTo = new IntDate(20240430);
                    controller.CurrentCondition.TokuisakiCodeFrom = "T1";
                    controller.CurrentCondition.TokuisakiCodeTo = "T1";
                    controller.CurrentCondition.IsGensyu = false;
                    controller.CurrentCondition.MeisaiBunrui = MeisaiBunruiType.Kikan;

                    List<BEH7300> rows = CPH7300Factory.Create().CalculateOutput(callerId, controller.CurrentCondition).Target;
                    // carried 1100; slip 2 (its last line has the balance 1100 + 2200 + 1080); the receipt 1100; tax; period total
                    Assert.Equal(new[]
                    {
                        Tuple.Create(BEH7300.KikanType.Kurikoshi, BEH7300.KubunType.Meisai, 1100m), Tuple.Create(BEH7300.KikanType.Konkai, BEH7300.KubunType.MeisaiRow, 0m),
                        Tuple.Create(BEH7300.KikanType.Konkai, BEH7300.KubunType.MeisaiRow, 4380m), Tuple.Create(BEH7300.KikanType.Konkai, BEH7300.KubunType.Meisai, 3280m),
                        Tuple.Create(BEH7300.KikanType.SyohizeiGokei, BEH7300.KubunType.Shohizei, 0m), Tuple.Create(BEH7300.KikanType.KikangoGokei, BEH7300.KubunType.GokeiOrLabel, 3280m),
                    }, rows.Select(r => Tuple.Create(r.Kikan, r.Kubun, r.ZandakaMark == 1 ? r.Zandaka : 0m)));
                    Assert.True(rows.All(r => r.SeikyusakiCode == "T1" && r.SeikyusakiMei1 == "得意先一"));
                    Assert.Equal(new[] { "T2", "支店二", "商品一" }, new[] { rows[1].NonyusakiCode, rows[1].NonyusakiMei1, rows[1].SyohinMei });
                    Assert.Equal(new[] { true, false }, new[] { rows[1].IsOutputDenpyoNo, rows[2].IsOutputDenpyoNo });
                    // the period: sales 3080, outside tax 200 (the inside 80 is in the sales), receipts 1100
                    Assert.Equal(new[] { 3080m, 200m, 80m, 1100m }, new[] { rows[5].Uriage, rows[5].SyohiZei1, rows[5].SyohiZei2, rows[5].Nyukingaku });

                    // the screen shows the ledger; the default paper (application paper, by item) prints to PDF
                    controller.DisplayView();
                    var view = (TORMETO.Pelrinix.Client.Report.H7300.ViewDocument)controller.ViewDocument;
                    Assert.Equal(6, view.H7300Result.Count);
                    Part008aTests.AssertPdf(controller.OutputToFile(pdf), pdf);
                    string printed = PdfText.Read(pdf);
                    Assert.True(new[] { "4,380", "3,280", "商品一" }.All(printed.Contains), printed);
                    // the carried balance, the receipt with its kind, the period's tax and its total with the tax (3,080 + 200)
                    Assert.True(new[] { "前回繰越", "1,100", "［入金（", "消費税", "200", "期間合計" }.All(printed.Contains), printed);
                    // by slip (伝票明細): the slip's amounts without the item lines
                    controller.CurrentCondition.MeisaiSyoshiki = MeisaiSyoshikiType.Denpyo;
                    Part008aTests.AssertPdf(controller.OutputToFile(pdf), pdf);
                    printed = PdfText.Read(pdf);
                    Assert.True(printed.Contains("4,380") && !printed.Contains("商品一"), printed);
                    // on ruled application paper by item
                    controller.CurrentCondition.MeisaiSyoshiki = MeisaiSyoshikiType.Hinmei;
                    controller.CurrentCondition.Paper = YoshiType.OuyoTabular;
                    Part008aTests.AssertPdf(controller.OutputToFile(pdf), pdf);
                    Assert.Contains("商品一", PdfText.Read(pdf));
                    // on the pre-printed ledger paper (専用紙), continuous and single sheets
                    foreach (YoshiType paper in new[] { YoshiType.SenyoRenzoku, YoshiType.SenyoTanpyo })
                    {
                        controller.CurrentCondition.Paper = paper;
                        Part008aTests.AssertPdf(controller.OutputToFile(pdf), pdf);
                        Assert.Contains("商品一", PdfText.Read(pdf));
                        Assert.DoesNotContain("ZZ9", PdfText.Read(pdf));   // 入数・箱数 are numbers in its digits
                    }
                    // F2 again: the condition dialog closes on its OK as it did the first time, and the screen is calculated
                    int shown = 0;
                    using (var timer = new System.Windows.Forms.Timer { Interval = 50 })
                    {
                        timer.Tick += (sender, e) =>
                        {
                            var dialog = System.Windows.Forms.Application.OpenForms.OfType<PelrinixReportConditionDialogBase>().FirstOrDefault(f => f.Visible && f.Modal);
                            if (dialog != null && ++shown == 1)
                            {
                                Part004bTests.AllControls(dialog).OfType<System.Windows.Forms.Button>().First(b => b.Text == "OK").PerformClick();
                            }
                            else
                            {
                                dialog?.Close();   // still open after its OK: closed as with キャンセル
                            }
                        };
                        timer.Start();
                        typeof(System.Windows.Forms.Control).GetMethod("OnKeyDown", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic)
                            .Invoke(form, new object[] { new System.Windows.Forms.KeyEventArgs(System.Windows.Forms.Keys.F2) });
                    }
                    Assert.Equal(1, shown);
                    Assert.NotSame(view, controller.ViewDocument);
                    form.Close();
                });
        }

        [Fact]
        public void H7300ConditionChoosesTheBillingCustomersByClosingDayAndDepartmentAndRefusesSpotNames()
        {
            Part008aTests.InDataArea(
                // T1 closes on the 20th in department 0001; T2 is of another department, T3 closes at the month's end
                "INSERT INTO PelrinixTokuisaki (TokuisakiCode, TokuisakiMei1, SeikyusakiCode, Shimebi, SyuBumon, SyuTantosya) VALUES" +
                " ('T1', '得意先一', '', 20, '0001', '0001'), ('T2', '得意先二', '', 20, '0002', '0001'), ('T3', '得意先三', '', 31, '0001', '0001');" +
                "INSERT INTO PelrinixSyohin (SyohinCode, SyohinMei, SuryoKeta) VALUES ('S1', '商品一', 0);" +
                "INSERT INTO PelrinixUriage VALUES (1, 1, 20240405, 'T1', 'S1', 1000, 100, 0, 1, 1000, 0, 10, '', 0)," +
                " (2, 1, 20240405, 'T2', 'S1', 2000, 200, 0, 1, 2000, 0, 10, '', 0), (3, 1, 20240405, 'T3', 'S1', 3000, 300, 0, 1, 3000, 0, 10, '', 0);",
                (callerId, host, pdf) =>
                {
                    // 請求締日 20 and 主担当部門 0001 typed into the condition dialog: T1's ledger alone
                    var form = Part008Tests.LaunchView<TORMETO.Pelrinix.Client.Report.H7300.MainForm>(host, "H7300", callerId, dialog =>
                    {
                        var range = (TORMETO.Controls.TormetoRangeDate)dialog.Controls.Find("RangeDateYMD", true)[0];
                        range.FromIntDate = new IntDate(20240401);
                        range.ToIntDate = new IntDate(20240430);
                        ((TORMETO.Controls.TormetoCodeSet)dialog.Controls.Find("CodeSetSmb", true)[0]).CodeText = "20";
                        ((TORMETO.Controls.TormetoCodeSet)dialog.Controls.Find("CodeSetSection", true)[0]).CodeText = "0001";
                    });
                    var view = (TORMETO.Pelrinix.Client.Report.H7300.ViewDocument)((PelrinixReportViewFormBase)form).ViewDocument;
                    Assert.Equal(new[] { "T1" }, view.H7300Result.Select(r => r.SeikyusakiCode).Distinct());
                    form.Close();

                    // opened again, 摘要欄はｽﾎﾟｯﾄ得意先名称を優先 ticked after 売上伝票の摘要 (which it needs): no table holds a spot customer's
                    // name, so the screen and the PDF refuse it
                    List<string> seen = Answering(() => form = Part008Tests.Launch<TORMETO.Pelrinix.Client.Report.H7300.MainForm>(host, "H7300", callerId),
                        dialog => Choose(dialog, null, "UriageDenpyoTekiyo", "SpotYusen"));
                    Assert.True(seen.Count == 1 && seen[0].StartsWith("得意先元帳はスポット得意先名称を出力できません。"), string.Join(" / ", seen));
                    seen = Part008OutputKeysTests.Press(form, System.Windows.Forms.Keys.F10, pdf);
                    Assert.True(seen.Count == 1 && seen[0].Contains("得意先元帳はスポット得意先名称を出力できません。"), string.Join(" / ", seen));
                    form.Close();
                });
        }

        [Fact]
        public void H7300PrintsEachCaptionOfItsApplicationPapersOnceInItsOwnPlace()
        {
            string names = File.ReadAllText(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "config", "Acc20", "Scripts", "PelrinixKomokuName.InitialData.sql"));
            // each product a second name and a spec, each sales line a remark
            string values = "UPDATE PelrinixSyohin SET SyohinMei2 = '商品名二' || SyohinCode, KikakuKataban = 'K-' || SyohinCode; UPDATE PelrinixUriage SET Biko = '備考' || DenpyoNo;";
            Part008Tests.InDataArea(20260401, Part008OutputKeysTests.Seed("h-sales.sql") + names + ";" + values, (callerId, host, pdf) =>
            {
                // 罫線付き②: 品名・摘要, then 商品名２ and 規格・型番 a line each below it, and an item's values so under its name; the dates,
                // prices and print date formatted, on the layout's paper (A4 landscape)
                List<string> rows = PrintWithCaptions(host, "H7300", callerId, pdf, YoshiType.OuyoTabular2, "000001");
                AssertCaptionLines(rows, "品名・摘要", "商品名２", "規格・型番");
                AssertValueLines(rows, "商品A1", "商品名二A1", "K-A1");
                Assert.Contains("/MediaBox [0 0 841.89", File.ReadAllText(pdf));
                Assert.True(rows.Any(row => System.Text.RegularExpressions.Regex.IsMatch(row, "[0-9]+年 ?[0-9]+月 ?[0-9]+日作成"))
                    && new[] { "営業部", "2026/11/10 4 商品S1 1 1,000 1,000 2,000" }.All(text => rows.Any(row => System.Text.RegularExpressions.Regex.Replace(row, " +", " ").Contains(text))),
                    string.Join("\n", rows));   // (the blank rate cell, 税率 not ticked, left out)
                // 罫線付き① for a customer of no second name: its code and name head the page, 規格・型番 and 備考 a line each
                rows = PrintWithCaptions(host, "H7300", callerId, pdf, YoshiType.OuyoTabular, "000003");
                AssertCaptionLines(rows, "品名・摘要", "規格・型番", "備      考");
                AssertValueLines(rows, "商品C1", "K-C1", "備考3");
                Assert.Contains("000003  三番商会", rows);
                // 罫線なし: the three captions under the titles, one rule across the table below them and none between
                rows = PrintWithCaptions(host, "H7300", callerId, pdf, YoshiType.Ouyo, "000001");
                AssertCaptionLines(rows, "日付 伝票No 品名・摘要 入数 箱数 数量 単位 単価 売上額 入金額 残高", "商品名２", "規格・型番　色　サイズ", "備   考");
                AssertValueLines(rows, "商品A1", "商品名二A1", "K-A1", "備考1");
                string content = PdfText.Content(pdf);
                Func<string, double> top = text => System.Text.RegularExpressions.Regex.Matches(content, "([-0-9.]+) Td <([0-9A-F]*)> Tj").Cast<System.Text.RegularExpressions.Match>()
                    .Where(m => string.Concat(Enumerable.Range(0, m.Groups[2].Length / 4).Select(i => (char)Convert.ToInt32(m.Groups[2].Value.Substring(i * 4, 4), 16))).Trim() == text)
                    .Select(m => double.Parse(m.Groups[1].Value, System.Globalization.CultureInfo.InvariantCulture)).First();
                var rules = System.Text.RegularExpressions.Regex.Matches(content, @"([0-9.]+) ([0-9.]+) m ([0-9.]+) ([0-9.]+) l S").Cast<System.Text.RegularExpressions.Match>()
                    .Select(m => m.Groups.Cast<System.Text.RegularExpressions.Group>().Skip(1).Select(g => double.Parse(g.Value, System.Globalization.CultureInfo.InvariantCulture)).ToArray())
                    .Where(line => line[1] == line[3] && line[1] < top("日付") && line[1] > top("＊＊ 前回繰越 ＊＊")).ToList();
                Assert.True(rules.Count == 1 && rules[0][1] < top("備   考") && rules[0][2] - rules[0][0] > 500, string.Join(" / ", rules.Select(line => string.Join(" ", line))));
            });
        }

        [Fact]
        public void H7300PrintsItsPrintDateWholeOnThePreprintedForms()
        {
            Part008Tests.InDataArea(20260401, Part008OutputKeysTests.Seed("h-sales.sql"), (callerId, host, pdf) =>
            {
                foreach (YoshiType paper in new[] { YoshiType.SenyoRenzoku, YoshiType.SenyoTanpyo })
                {
                    List<string> rows = PrintWithCaptions(host, "H7300", callerId, pdf, paper);
                    // the print date (its digits only, as the form has the rest) in the heading, every character of it on the page
                    Assert.Contains(rows, row => row.Split(' ').Contains(DateTime.Today.ToString("yyyyMMdd")));
                    Assert.Empty(PdfText.OffPage(pdf));
                }
            });
        }

        /// <summary>
        /// 得意先 000001～000003 chosen in the condition dialog: the screen shows the first, and F10 prints each customer of the range; after
        /// 照会切替 (F6), 再計算 (F5) and 次得意先 (F4) the screen shows 000002, and F10 still prints the three.
        /// </summary>
        [Fact]
        public void H7300PrintsEachCustomerOfTheRangeNotOnlyTheOneShown()
        {
            Part008Tests.InDataArea(20260401, Part008OutputKeysTests.Seed("h-sales.sql"), (callerId, host, pdf) =>
            {
                var form = Part008Tests.LaunchView<PelrinixReportViewFormBase>(host, "H7300", callerId, dialog => InRange(dialog, "RangeCodeSetTms", "000001", "000003"));
                Assert.Equal(new[] { "一番商店", "二番百貨店", "三番商会" }, PrintedNames(form, pdf, "一番商店", "二番百貨店", "三番商会"));
                foreach (var key in new[] { System.Windows.Forms.Keys.F6, System.Windows.Forms.Keys.F5, System.Windows.Forms.Keys.F4 })
                {
                    Assert.Empty(Part008OutputKeysTests.Press(form, key, pdf));
                }
                Assert.Equal("000002", ((TORMETO.Controls.TormetoCodeSet)form.Controls.Find("CodeSetTms", true).Single()).CodeText);
                Assert.Equal(new[] { "一番商店", "二番百貨店", "三番商会" }, PrintedNames(form, pdf, "一番商店", "二番百貨店", "三番商会"));
                form.Close();
            });
        }

        /// <summary>
        /// 得意先 000001: 入金消込 from the tool bar, the 済 cells of 商品S1 and 商品A1 clicked, then 再計算 (F5): both stay 済, and a click
        /// on 商品B1's marks it too, the screen still in 入金消込.
        /// </summary>
        [Fact]
        public void H7300StaysInItsMarkingModeOverARecalculation()
        {
            Part008Tests.InDataArea(20260401, Part008OutputKeysTests.Seed("h-sales.sql"), (callerId, host, pdf) =>
            {
                var form = Part008Tests.LaunchView<PelrinixReportViewFormBase>(host, "H7300", callerId, dialog => InRange(dialog, "RangeCodeSetTms", "000001", "000001"));
                Assert.Empty(Part008OutputKeysTests.Press(form, System.Windows.Forms.Keys.F6, pdf));
                Assert.Empty(Part008OutputKeysTests.Press(form, System.Windows.Forms.Keys.F5, pdf));
                Assert.Equal(new[] { "済", "済", "済" }, MarkOverARecalculation(form, pdf, "NyukinSumi", "商品S1", "商品A1", "商品B1"));
                form.Close();
            });
        }

        /// <summary>
        /// Enters 消込 from the tool bar, clicks the <paramref name="mark"/> cells of the first two <paramref name="lines"/> (named in 品名),
        /// presses F5, then clicks the third's; returns the three lines' marks.
        /// </summary>
        internal static string[] MarkOverARecalculation(System.Windows.Forms.Form form, string pdf, string mark, params string[] lines)
        {
            var grid = Part008ScreenTests.Grid(form);
            Func<string, int> row = line => Array.FindIndex(Part008ScreenTests.Column(grid, "MeisyoCell"), text => text.Trim() == line);
            Action<string> click = line =>
            {
                System.Drawing.Rectangle cell = grid.GetCellRectangle(row(line), mark);
                foreach (string name in new[] { "OnMouseDown", "OnMouseClick" })
                {
                    typeof(System.Windows.Forms.Control).GetMethod(name, System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).Invoke(grid,
                        new object[] { new System.Windows.Forms.MouseEventArgs(System.Windows.Forms.MouseButtons.Left, 1, cell.X + cell.Width / 2, cell.Y + cell.Height / 2, 0) });
                }
            };
            System.Windows.Forms.Application.DoEvents();
            Part004bTests.AllControls(form).OfType<System.Windows.Forms.ToolStrip>().SelectMany(bar => bar.Items.Find("ToolItemKeshikomi", false)).Single().PerformClick();
            click(lines[0]);
            click(lines[1]);
            Assert.Empty(Part008OutputKeysTests.Press(form, System.Windows.Forms.Keys.F5, pdf));
            click(lines[2]);
            return lines.Select(line => grid.GetFormatCellString(row(line), mark)).ToArray();
        }

        /// <summary>
        /// 税率, 軽減税率マーク and 税率別内訳 ticked (and 商品名２, 規格・型番, 備考, which make the ruled papers' rows three lines high): the screen
        /// shows 〔税率別内訳〕 and a line for each rate under the period's total, and each paper prints an item's rate in its line and the
        /// caption and each rate's line under the totals.
        /// </summary>
        [Fact]
        public void H7300ShowsAndPrintsTheRateAndEachTaxRateBreakdownUnderTheTotals()
        {
            Part008Tests.InDataArea(20260401, Part008OutputKeysTests.Seed("h-sales.sql"), (callerId, host, pdf) =>
            {
                string[] keys = { "SyohinMei2", "Kikaku_Color_Size", "Biko", "ZeiRitsu", "ZeiRitsu_KeigenZeiRitsuMark", "ZeiritsuBetsu" };
                string[] uchiwake = { KomokuEdit.ZeiUchiwakeCaption, "10%対象 6,000円 消費税 600円", "8%※対象 840円 消費税 68円" };
                foreach (YoshiType paper in new[] { YoshiType.Ouyo, YoshiType.OuyoTabular, YoshiType.OuyoTabular2, YoshiType.SenyoRenzoku, YoshiType.SenyoTanpyo })
                {
                    string[] screen = null;
                    List<string> rows = PrintWithCaptions(host, "H7300", callerId, pdf, paper, "000001", keys,
                        form => screen = Part008ScreenTests.Column(Part008ScreenTests.Grid(form), BEH7300.Cols.MeisyoCell).Select(text => text.Trim()).ToArray());
                    Assert.Equal(uchiwake, screen.Skip(Array.FindIndex(screen, text => text.Contains("期 間 合 計")) + 1));
                    int total = rows.FindIndex(row => row.Contains("期間合計"));
                    // (専用‹単票›'s sheet ends within them: the next sheet goes on with them)
                    Assert.True(rows.Any(row => row.Contains("商品B1") && row.Contains("8%※")) && total > 0 && rows.Skip(total + 1)
                        .Where(row => row.Contains("税率別内訳") || row.Contains("対象")).Take(3).Select(row => row.Trim()).SequenceEqual(uchiwake), paper + "\n" + string.Join("\n", rows));
                }
            });
        }

        /// <summary>税率 ticked, 専用用紙‹連続›: a line priced 123,456 prints its rate and its 単価 side by side, each whole.</summary>
        [Fact]
        public void H7300PrintsTheRateBesideASixDigitPriceOnTheContinuousForm()
        {
            Part008Tests.InDataArea(20260401, Part008OutputKeysTests.Seed("h-sales.sql") + "UPDATE PelrinixUriage SET Tanka = 123456 WHERE DenpyoNo = 1 AND Gyo = 1;", (callerId, host, pdf) =>
            {
                PrintWithCaptions(host, "H7300", callerId, pdf, YoshiType.SenyoRenzoku, "000001", new[] { "ZeiRitsu" });
                AssertApart(pdf, "10%", "123456");
            });
        }

        /// <summary>A condition dialog's period (2026/04/01～2026/12/31) and its range of customers (payees) <paramref name="control"/>.</summary>
        internal static void InRange(PelrinixReportConditionDialogBase dialog, string control, string from, string to)
        {
            foreach (var period in Part004bTests.AllControls(dialog).OfType<TORMETO.Controls.TormetoRangeDate>())
            {
                period.FromIntDate = new IntDate(20260401);
                period.ToIntDate = new IntDate(20261231);
            }
            var range = (TORMETO.Pelrinix.UIParts.Code.PelrinixRangeCodeSet)dialog.Controls.Find(control, true).Single();
            range.FromCodeText = from;
            range.ToCodeText = to;
        }

        /// <summary>The names of <paramref name="names"/> the PDF that F10 writes holds.</summary>
        internal static string[] PrintedNames(System.Windows.Forms.Form form, string pdf, params string[] names)
        {
            File.Delete(pdf);
            List<string> seen = Part008OutputKeysTests.Press(form, System.Windows.Forms.Keys.F10, pdf);
            Assert.True(seen.Count == 0 && File.Exists(pdf), string.Join(" / ", seen));
            List<string> rows = PdfText.Rows(pdf);
            return names.Where(name => rows.Any(row => row.Contains(name))).ToArray();
        }

        /// <summary>
        /// H7300 or S7300 launched from the menu, its condition dialog given the paper (元帳用紙), 商品名２, 規格・型番 and 備考 ticked (and
        /// the one customer or payee; or the output items of <paramref name="keys"/> ticked), <paramref name="shown"/> done on the screen, then printed
        /// with F10: the PDF's rows.
        /// </summary>
        internal static List<string> PrintWithCaptions(TORMETO.BaseFramework.Menu.LauncherHost host, string programId, string callerId, string pdf, YoshiType paper, string customer = null,
            string[] keys = null, Action<System.Windows.Forms.Form> shown = null)
        {
            var form = Part008Tests.LaunchView<PelrinixReportViewFormBase>(host, programId, callerId, dialog =>
            {
                // the paper chosen with the keys: ↓ (↑) in its box to it, then Enter in the box's edit box (in the box where it has none)
                var box = (TORMETO.Controls.TormetoComboBox)dialog.Controls.Find("ComboBoxPaper", true).Single();
                var keyDown = typeof(System.Windows.Forms.Control).GetMethod("OnKeyDown", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic);
                box.Focus();
                for (int i = 0; i < 5 && box.SelectedIndex != (int)paper; i++)
                {
                    keyDown.Invoke(box, new object[] { new System.Windows.Forms.KeyEventArgs(box.SelectedIndex < (int)paper ? System.Windows.Forms.Keys.Down : System.Windows.Forms.Keys.Up) });
                }
                var editor = (System.Windows.Forms.Control)typeof(System.Windows.Forms.ComboBox).GetField("textbox_ctrl", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).GetValue(box) ?? box;
                keyDown.Invoke(editor, new object[] { new System.Windows.Forms.KeyEventArgs(System.Windows.Forms.Keys.Return) });
                typeof(System.Windows.Forms.Control).GetMethod("OnKeyPress", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic)
                    .Invoke(editor, new object[] { new System.Windows.Forms.KeyPressEventArgs('\r') });
                foreach (var period in Part004bTests.AllControls(dialog).OfType<TORMETO.Controls.TormetoRangeDate>())
                {
                    period.FromIntDate = new IntDate(20260401);
                    period.ToIntDate = new IntDate(20261231);
                }
                var list = Part004bTests.AllControls(dialog).OfType<System.Windows.Forms.CheckedListBox>().First();
                foreach (string key in keys ?? new[] { "SyohinMei2", "Kikaku_Color_Size", "Biko" })
                {
                    list.SetItemChecked(list.Items.Cast<TORMETO.Pelrinix.UIParts.ListBox.PelrinixListBoxItem>().ToList().FindIndex(item => item.Key == key), true);
                }
                if (customer != null)
                {
                    var range = (TORMETO.Pelrinix.UIParts.Code.PelrinixRangeCodeSet)dialog.Controls.Find(programId == "S7300" ? "RangeCodeSetRms" : "RangeCodeSetTms", true).Single();
                    range.FromCodeText = customer;
                    range.ToCodeText = customer;
                }
            });
            shown?.Invoke(form);
            File.Delete(pdf);
            List<string> seen = Part008OutputKeysTests.Press(form, System.Windows.Forms.Keys.F10, pdf);
            form.Close();
            Assert.True(seen.Count == 0 && File.Exists(pdf), string.Join(" / ", seen));
            return PdfText.Rows(pdf);
        }

        /// <summary><paramref name="left"/> ends before <paramref name="right"/> begins on the line that prints <paramref name="right"/>.</summary>
        internal static void AssertApart(string pdf, string left, string right)
        {
            var spans = PdfText.Spans(pdf);
            var price = spans.Single(span => span.Item5 == right);
            var rate = spans.Single(span => span.Item1 == price.Item1 && Math.Abs(span.Item4 - price.Item4) < 1 && span.Item5 == left);
            Assert.True(rate.Item3 < price.Item2, left + " " + rate.Item2 + "-" + rate.Item3 + ", " + right + " " + price.Item2 + "-" + price.Item3);
        }

        /// <summary>Each caption prints once, in a line of its own below the one before it.</summary>
        internal static void AssertCaptionLines(List<string> rows, params string[] captions)
        {
            int[] lines = captions.Select(caption => rows.FindIndex(row => row == caption || row.StartsWith("日付 ") && row.Contains(caption))).ToArray();
            Assert.True(lines.All(line => line >= 0) && lines.Zip(lines.Skip(1), (above, below) => above < below).All(ordered => ordered)
                && captions.All(caption => rows.Count(row => row.Contains(caption)) == 1), string.Join("\n", rows));
        }

        /// <summary>The first row of the item, then its values each in a line of its own right below it.</summary>
        internal static void AssertValueLines(List<string> rows, string item, params string[] values)
        {
            int line = rows.FindIndex(row => row.Contains(item));
            Assert.True(line >= 0 && rows.Skip(line + 1).Take(values.Length).SequenceEqual(values), string.Join("\n", rows));
        }

        /// <summary>
        /// Does <paramref name="open"/> (launches a report, presses a key) while a timer answers what opens: a dialog <paramref name="answer"/>
        /// takes (it returns true) is left to it, any other modal form (a message box) is noted by its text and closed. Returns the messages.
        /// </summary>
        internal static List<string> Answering(Action open, Func<System.Windows.Forms.Form, bool> answer)
        {
            var seen = new List<string>();
            var answered = new Dictionary<System.Windows.Forms.Form, int>();
            using (var timer = new System.Windows.Forms.Timer { Interval = 50 })
            {
                timer.Tick += (sender, e) =>
                {
                    foreach (var open in System.Windows.Forms.Application.OpenForms.Cast<System.Windows.Forms.Form>().Where(f => f.Visible && f.Modal && !(f is TORMETO.UITools.WaitDialog)).ToList())
                    {
                        if (answered.ContainsKey(open) || answer(open))
                        {
                            // a dialog whose OK was refused (its message is noted) or that stays open is given up
                            int ticks;
                            answered.TryGetValue(open, out ticks);
                            if ((answered[open] = ticks + 1) > 100 || (ticks > 0 && seen.Count > 0))
                            {
                                seen.Add(open.Text + " stayed open");
                                open.Close();
                            }
                            continue;
                        }
                        seen.Add((string)open.GetType().GetField("msgbox_text", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance)?.GetValue(open) ?? open.Text);
                        open.Close();
                    }
                };
                System.Threading.ThreadExceptionEventHandler failed = (sender, e) => seen.Add(e.Exception.ToString());
                System.Windows.Forms.Application.ThreadException += failed;
                timer.Start();
                open();
                System.Windows.Forms.Application.ThreadException -= failed;
            }
            return seen;
        }

        /// <summary>
        /// Answers a condition or output item dialog: ticks the output items of the keys in its list in turn (the list's own check event),
        /// does <paramref name="more"/> and presses OK (posted, so that the timer goes on answering the messages it brings). Other forms are not taken.
        /// </summary>
        internal static bool Choose(System.Windows.Forms.Form dialog, Action more, params string[] keys)
        {
            var list = Part004bTests.AllControls(dialog).OfType<System.Windows.Forms.CheckedListBox>().FirstOrDefault();
            if (list == null)
            {
                return false;
            }
            foreach (string key in keys)
            {
                list.SetItemChecked(list.Items.Cast<TORMETO.Pelrinix.UIParts.ListBox.PelrinixListBoxItem>().ToList().FindIndex(item => item.Key == key), true);
            }
            more?.Invoke();
            Part004bTests.AllControls(dialog).OfType<System.Windows.Forms.Button>().First(b => b.Text == "OK").PerformClick();
            return true;
        }
    }
}
