/*
 * Two ledger reports are tested here, and both use the same line type, so one Code helper can
 * check either. Each test seeds suppliers, customers and four simultaneous slips into a data area,
 * then launches the report form. It sets the period and keys on the controller's current condition
 * and computes rows through the client proxy factory. The rows are compared as one string of short
 * codes, and then printed to a temporary PDF whose text is read back. The same condition object is
 * changed between runs, so each later calculation or print keeps every earlier setting that was
 * not reset.
 */
using System;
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
    /// S7600 仕入帳 and H7600 売上帳: launched from the menu into a data area with simultaneous slips, their rows
    /// checked (slip heading, lines, slip/day/period totals) and printed to PDF.
    /// </summary>
    public class Part008S7600Tests
    {
        /// <summary>
        /// Slip 4 is dated May, so it falls outside every April period below and never shows.
        /// Purchase headings show ShireNo (201–204) and sales headings show UriageNo (101–104).
        /// Slips 1 and 3 belong to S01 and T02, and slip 2 to S02 and T01.
        /// </summary>
        private static readonly string Slips =
            "INSERT INTO PelrinixShiresaki VALUES ('S01', '一番物産', NULL, NULL, NULL), ('S02', '二番工業', NULL, NULL, NULL);" +
            "INSERT INTO PelrinixTokuisaki VALUES ('T01', '一番商店', NULL, NULL, NULL), ('T02', '二番百貨店', '本店', NULL, NULL);" +
            // slips 1 (two lines, 10 % and 8 %) and 2 on 4/10, 3 on 4/12, 4 is in May
            "INSERT INTO PelrinixDoji (DojiId, DenpyoNo, SyoriKubun, Uriagebi, Shirebi, UriageNo, ShireNo, ShiresakiCode, TokuisakiCode) VALUES" +
            " (1, 11, 1, 20240410, 20240410, 101, 201, 'S01', 'T02'), (2, 12, 1, 20240410, 20240410, 102, 202, 'S02', 'T01')," +
            " (3, 13, 1, 20240412, 20240412, 103, 203, 'S01', 'T02'), (4, 14, 1, 20240505, 20240505, 104, 204, 'S01', 'T01');" +
            "INSERT INTO PelrinixDojiMeisai VALUES" + Line(1, 1, "A1", 10, 3000, 300, 200) + "," + Line(1, 2, "B1", 4, 1200, 96, 250) + "," +
            Line(2, 1, "A1", 5, 500, 50, 80) + "," + Line(3, 1, "B1", 2, 600, 48, 250) + "," + Line(4, 1, "A1", 1, 9, 0) + ";";

        [Fact]
        public void S7600ListsThePurchasesBySlipAndDayAndPrintsThemToPdf()
        {
            Part008hTests.InDataArea(
                Slips,
                (callerId, host) =>
                {
                    // The form is launched through the menu under the id S760001.
                    var form = Part008Tests.Launch<TORMETO.Pelrinix.Client.Report.S7600.MainForm>(host, "S760001", callerId);
                    var controller = (PelrinixReportControllerBase<BES7600Condition>)form.ReportController;
                    BES7600Condition condition = controller.CurrentCondition;
                    condition.CalcDateFrom = new IntDate(20240401);
                    condition.CalcDateTo = new IntDate(20240430);
                    // With no grouping key, rows follow slip and day order only; with Hinmei
                    // detail, each slip line gets its own row.
                    condition.Key1 = KomokuID.None;
                    condition.DetailType = DetailType.Hinmei;

                    // H = slip heading, D = line, S = slip total, d = day total, K = period total (amount/tax)
                    BusinessEntityResult<BES7600CL> result = CPS7600Factory.Create().CalculateOutput(callerId, condition);
                    Assert.True(result.Status == BusinessStatus.Ok, result.ErrorMessage);
                    // Trace: slip 201 is 3000/300 + 1200/96 = 4200/396. Day 4/10 adds slip 202
                    // (500/50), giving 4700/446. Day 4/12 has only slip 203 (600/48). The period
                    // total is 4700 + 600 = 5300 and 446 + 48 = 494.
                    Assert.Equal("H201 D3000/300 D1200/96 S4200/396 H202 D500/50 S500/50 d4700/446 H203 D600/48 S600/48 d600/48 K5300/494",
                        string.Join(" ", result.Target.BEHinmeiCollection.Select(Code)));
                    // The second and third rows are slip 201's two lines; their tax of 300 on 3000
                    // and 96 on 1200 are 10 % and 8 %.
                    Assert.Equal(new[] { 10m, 8m }, result.Target.BEHinmeiCollection.Skip(1).Take(2).Select(r => r.ZeiRitsu));

                    // A unique name per run keeps concurrent runs off each other's file; the
                    // finally block removes it.
                    string pdf = Path.Combine(Path.GetTempPath(), "s7600_" + Guid.NewGuid().ToString("N") + ".pdf");
                    try
                    {
                        Part008aTests.AssertPdf(controller.OutputToFile(pdf), pdf);
                        string text = PdfText.Read(pdf);
                        Assert.Contains("仕入帳", text);
                        Assert.Contains("【期 間  合 計】", text);
                        // This is the period total 5300 as the PDF prints it, with a thousands
                        // separator.
                        Assert.Contains("5,300", text);
                        // The regex allows any run of spaces between slip number, supplier code
                        // and supplier name.
                        Assert.Matches(@"201 +S01 +一番物産", text);

                        // 伝票ごと: one row a slip, the day totals and the period total
                        condition.DetailType = DetailType.Denpyo;
                        // In Denpyo mode the rows come from BEGokeiCollection. Only the amount
                        // before the slash is compared.
                        Assert.Equal("S4200 S500 d4700 S600 d600 K5300",
                            string.Join(" ", CPS7600Factory.Create().CalculateOutput(callerId, condition).Target.BEGokeiCollection.Select(r => Code(r).Split('/')[0])));
                        Part008aTests.AssertPdf(controller.OutputToFile(pdf), pdf);
                        Assert.Contains("一番物産", PdfText.Read(pdf));
                        Assert.Empty(PdfText.OffPage(pdf));

                        // 日ごと: one row a day and the period total
                        condition.DetailType = DetailType.Nikkei;
                        Assert.Equal("d4700 d600 K5300",
                            string.Join(" ", CPS7600Factory.Create().CalculateOutput(callerId, condition).Target.BEGokeiCollection.Select(r => Code(r).Split('/')[0])));
                        Part008aTests.AssertPdf(controller.OutputToFile(pdf), pdf);
                        // 5,794 is 5300 + 494, the period's amount plus tax.
                        Assert.Contains("5,794", PdfText.Read(pdf));

                        // totals by tax rate (the rate rows, then the whole) and the breakdown by kind after the period total
                        condition.DetailType = DetailType.Hinmei;
                        // Hinmei detail is restored because the Nikkei setting from the step above
                        // is still on the shared condition.
                        condition.IsZeiRitsu = true;
                        condition.IsZeiRitsuBetsuUchiwake = true;
                        condition.IsGokei = true;
                        var rows = CPS7600Factory.Create().CalculateOutput(callerId, condition).Target.BEHinmeiCollection;
                        // Rows 3–5 follow slip 201's heading and two lines. The 8 % total
                        // (1200/96) comes first, then the 10 % total (3000/300), then the slip's
                        // whole 4200/396.
                        Assert.Equal("S1200/96 S3000/300 S4200/396", string.Join(" ", rows.Skip(3).Take(3).Select(Code)));
                        // Five breakdown rows are expected, with the whole 5300 on the first and
                        // zero on the other four; every seeded line is built by Line as 一般の商品.
                        Assert.Equal(new[] { 5300m, 0m, 0m, 0m, 0m }, rows.Where(r => r.DataKubun == BES7600.DataKubunType.Uchiwake).Select(r => r.kingaku));
                        Part008aTests.AssertPdf(controller.OutputToFile(pdf), pdf);
                        Assert.Contains("【内訳】", PdfText.Read(pdf));
                    }
                    finally
                    {
                        // The PDF is removed even when an assertion above has thrown.
                        File.Delete(pdf);
                    }

                    // the start box emptied and the end box clicked (the empty box keeps the cursor), a start after the end typed,
                    // then F9: the period check answers and the program goes on, at the end date
                    var start = form.Controls.Find("LabeledDateFrom", true).Single().Controls.OfType<TORMETO.Controls.TormetoDate>().Single();
                    var end = form.Controls.Find("LabeledDateTo", true).Single();
                    start.Focus();
                    start.Text = "";
                    end.Controls.OfType<TORMETO.Controls.TormetoDate>().Single().Focus();
                    // Focusing the end box must fail while the start box is empty, so the start
                    // box still has focus.
                    Assert.True(start.Focused);
                    // 20261231 lies after the end date 20240430 set above.
                    start.Text = "20261231";
                    // AnswerDialogs answers the dialogs that come up while F9 runs and returns
                    // their texts.
                    var messages = Part001Tests.AnswerDialogs(() =>
                        Assert.True(Part004bTests.AllControls(form).OfType<TORMETO.Controls.TormetoFunctionBar>().Single().ProcessFunctionKey(System.Windows.Forms.Keys.F9)));
                    // Pending window messages are pumped so that the focus move has happened
                    // before it is checked.
                    System.Windows.Forms.Application.DoEvents();
                    Assert.Equal(new[] { "仕入帳: 期間の終了は開始より後の日付を指示してください。" }, messages);
                    Assert.False(form.IsDisposed);
                    // After the one period message, the form stays open and focus is on the end
                    // date.
                    Assert.True(end.ContainsFocus);
                    form.Close();
                });
        }

        /// <summary>
        /// The sales ledger is grouped by customer over the same seeded slips.
        /// </summary>
        [Fact]
        public void H7600ListsTheSalesByCustomerAndPrintsThemToPdf()
        {
            Part008hTests.InDataArea(
                Slips,
                (callerId, host) =>
                {
                    var form = Part008Tests.Launch<TORMETO.Pelrinix.Client.Report.H7600.MainForm>(host, "H7600", callerId);
                    var controller = (PelrinixReportControllerBase<BEH7600Condition>)form.ReportController;
                    BEH7600Condition condition = controller.CurrentCondition;
                    condition.CalcDateFrom = new IntDate(20240401);
                    condition.CalcDateTo = new IntDate(20240430);
                    // Grouping by customer code adds a key total (K) after each customer's rows.
                    condition.Key1 = KomokuID.TokuisakiCode;
                    condition.DetailType = DetailType.Hinmei;

                    // by customer: T01 has slip 102, T02 slips 101 and 103; each customer ends with its period total
                    BusinessEntityResult<BEH7600CL> result = CPH7600Factory.Create().CalculateOutput(callerId, condition);
                    Assert.True(result.Status == BusinessStatus.Ok, result.ErrorMessage);
                    // T01 has only slip 102, so each of its totals is 500/50. For T02, slip 101 is
                    // 4200/396 on 4/10 and slip 103 is 600/48 on 4/12, so its K row is 4800/444.
                    Assert.Equal("H102 D500/50 S500/50 d500/50 K500/50 H101 D3000/300 D1200/96 S4200/396 d4200/396 H103 D600/48 S600/48 d600/48 K4800/444",
                        string.Join(" ", result.Target.BEHinmeiCollection.Select(Code)));
                    // gross profit: amount less cost price x quantity (T02: 3000 - 2000 + 1200 - 1000 + 600 - 500)
                    Assert.Equal(1300m, result.Target.BEHinmeiCollection.Last().Ararieki);

                    string pdf = Path.Combine(Path.GetTempPath(), "h7600_" + Guid.NewGuid().ToString("N") + ".pdf");
                    try
                    {
                        Part008aTests.AssertPdf(controller.OutputToFile(pdf), pdf);
                        string text = PdfText.Read(pdf);
                        Assert.Contains("売上帳", text);
                        Assert.Contains("二番百貨店", text);
                        // 4,800 is T02's period amount.
                        Assert.Contains("4,800", text);

                        // Only the detail type changes here; Key1 is still the customer code.
                        condition.DetailType = DetailType.Denpyo;
                        Part008aTests.AssertPdf(controller.OutputToFile(pdf), pdf);
                        // 5,244 is T02's 4800 + 444, its amount plus tax.
                        Assert.Contains("5,244", PdfText.Read(pdf));
                    }
                    finally
                    {
                        File.Delete(pdf);
                    }

                    // a key the sales lines do not carry (品名集計科目) is refused with a warning (the screen shows it)
                    condition.Key1 = KomokuID.HinmeiSyukeiKamoku1;
                    // The refusal comes back as a Warning status, not an error, and no PDF is
                    // printed.
                    Assert.Equal(BusinessStatus.Warning, CPH7600Factory.Create().CalculateOutput(callerId, condition).Status);
                    form.Close();
                });
        }

        /// <summary>
        /// Each row becomes one letter followed by its slip number or its amount/tax, as whole
        /// numbers. A total kind and its totalizer kind share a letter. Any other kind is written
        /// as its enum name, so an unexpected row shows up plainly in the compared string. The
        /// H7600 rows go through the same helper because they are the same BE7600Line type.
        /// </summary>
        private static string Code(BE7600Line row)
        {
            // The tax compared is SotoZeigaku2, and format "0" drops decimals from both values.
            string amounts = row.kingaku.ToString("0") + "/" + row.SotoZeigaku2.ToString("0");
            switch (row.DataKubun)
            {
                case BES7600.DataKubunType.Header: return "H" + row.DenpyoNo;
                case BES7600.DataKubunType.Syousai: return "D" + amounts;
                case BES7600.DataKubunType.DenpyoTotal1:
                case BES7600.DataKubunType.DenpyoTotalizer1: return "S" + amounts;
                case BES7600.DataKubunType.DayTotal1:
                case BES7600.DataKubunType.DayTotalizer1: return "d" + amounts;
                case BES7600.DataKubunType.Key1Total:
                case BES7600.DataKubunType.Key1Totalizer: return "K" + amounts;
                default: return row.DataKubun.ToString();
            }
        }

        /// <summary>A line (一般の商品) of a simultaneous slip, sold and bought at the same amount and tax, with its cost price.</summary>
        private static string Line(int dojiId, int gyo, string syohin, decimal suryo, decimal kingaku, decimal zei, decimal genTanka = 0)
        {
            // The sales half takes quantity, unit price, amount, tax and cost price; the purchase
            // half repeats the first four. Unit price is amount ÷ quantity, e.g. 3000 / 10 = 300
            // for slip 1's first line. A zero quantity would throw DivideByZeroException.
            return string.Format(" ({0}, {1}, 0, 1, 1, 0, '{2}', '商品{2}', NULL, NULL, NULL, NULL, NULL, 0, 0, 0, NULL, 0, 0, 0, {3}, '個', 0, NULL, {4}, {5}, {6}, {7}, 0," +
                " 0, NULL, 0, 0, 0, {3}, '個', 0, NULL, {4}, {5}, {6}, 0, 0, 0, 0, 0, 0, 0, 0, 0, NULL, NULL, NULL)", dojiId, gyo, syohin, suryo, kingaku / suryo, kingaku, zei, genTanka);
        }
    }
}
