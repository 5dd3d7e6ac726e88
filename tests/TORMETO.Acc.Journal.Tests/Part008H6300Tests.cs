using System;
using System.Collections.Generic;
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
    /// Part 008, H6300 (入金明細表): launched from the launcher's menu into a data area made by Part008aTests.InDataArea,
    /// calculated through the client proxy, shown in the report's table and printed to PDF by its own controller.
    /// </summary>
    [Collection("Part008a report log-on")]
    public class Part008H6300Tests
    {
        [Fact]
        public void H6300ListsTheReceiptsByKindWithCustomerAndPeriodTotals()
        {
            Part008aTests.InDataArea(
                "INSERT INTO PelrinixTokuisaki (TokuisakiCode, TokuisakiMei1) VALUES ('000001', '一番商店'), ('000002', '二番百貨店');" +
                // slip 1: transfer 1000 less a fee of 100 (手数料控除); slip 2: cash 500; slip 3: a bill 300 and cash 200; slip 4 is in May
                "INSERT INTO PelrinixNyukin VALUES (1, 1, 20240410, '000002', 1000, 5), (1, 2, 20240410, '000002', 100, 7), (2, 1, 20240412, '000001', 500, 3)," +
                " (3, 1, 20240415, '000001', 300, 1), (3, 2, 20240415, '000001', 200, 3), (4, 1, 20240501, '000001', 9, 3);",
                (callerId, host, pdf) =>
                {
                    var form = Part008Tests.LaunchView<TORMETO.Pelrinix.Client.Report.H6300.MainForm>(host, "H6300", callerId);
                    var controller = (PelrinixReportControllerBase<BEH6300Condition>)((PelrinixReportViewFormBase)form).ReportController;
                    controller.CurrentCondition.CalcDateFrom = new IntDate(20240401);
                    controller.CurrentCondition.CalcDateTo = new IntDate(20240430);
                    controller.CurrentCondition.Key1 = KomokuID.TokuisakiCode;

                    // the table: customer 000001's slips 2 and 3, its 売掛 and total rows, customer 000002's slip 1 and totals, the period's
                    controller.DisplayView();
                    MethodInfo copy = typeof(PelrinixReportViewFormBase).GetMethod("GetRowCopyData", BindingFlags.NonPublic | BindingFlags.Instance);
                    var cells = new List<string> { "CellDenpyoNo", "CellSyubetsu", "CellNyukinGaku", "CellTesuryo", "CellGenkin", "CellFurikomi", "CellTegata", "CellGokei" };
                    var shown = Enumerable.Range(0, 9).Select(i => string.Join("/", (List<string>)copy.Invoke(form, new object[] { i, cells }))).ToList();
                    Assert.Equal(new[]
                    {
                        "2/現金/500//500///500", "3/受取手形/500//200//300/500", "//1,000//700//300/1,000", "//1,000//700//300/1,000",
                        "1/振込/1,100/100//1,000//1,100", "//1,100/100//1,000//1,100", "//1,100/100//1,000//1,100",
                        "//2,100/100/700/1,000/300/2,100", "//2,100/100/700/1,000/300/2,100",
                    }, shown);
                    Part008aTests.AssertPdf(controller.OutputToFile(pdf), pdf);
                    // a page a customer, its totals under its slips (the ruled line goes in before a total)
                    Assert.Equal(2, PdfText.Read(pdf).Split('\n').Count(line => line.EndsWith("ページ")));

                    // every kind but その他, with 複種別: slip 1's fee (その他) is 選択外, and the print shows that column
                    controller.CurrentCondition.IsSonota = false;
                    controller.CurrentCondition.IsFukusyubetsu = true;
                    Part008aTests.AssertPdf(controller.OutputToFile(pdf), pdf);
                    Assert.Contains("選択外", PdfText.Read(pdf));
                    controller.CurrentCondition.IsSonota = true;
                    controller.CurrentCondition.IsFukusyubetsu = false;

                    // cash left out of the kinds: slip 2 (cash only) drops, slip 3 (bill and cash) only with 複種別, its cash in 選択外
                    controller.CurrentCondition.IsGenkin = false;
                    Assert.Equal(new[] { 1 }, Details(callerId, controller.CurrentCondition).Select(r => r.DenpyoNo));
                    controller.CurrentCondition.IsFukusyubetsu = true;
                    BEH6300 slip3 = Details(callerId, controller.CurrentCondition).Single(r => r.DenpyoNo == 3);
                    Assert.Equal(new[] { 200m, 300m, 500m }, new[] { slip3.Sentakugai, slip3.Gokei, slip3.Nyukingaku });

                    // 同列表示: the period is followed by the totals by kind, and prints on its own layout
                    controller.CurrentCondition.KingakuDisplayType = PaymentsDisplayType.Doretsu;
                    var byKind = CPH6300Factory.Create().CalculateOutput(callerId, controller.CurrentCondition).Target.Where(r => r.DataKubun == BEH6300.DataKubunType.SyubetsuTotal).ToList();
                    Assert.Equal(new List<BEH6300.SyubetsuType> { BEH6300.SyubetsuType.Furikomi, BEH6300.SyubetsuType.Tegata, BEH6300.SyubetsuType.Sonota, BEH6300.SyubetsuType.Gokei }, byKind.Select(r => r.Syubetsu).ToList());
                    Assert.Equal(new[] { 1000m, 300m, 100m, 1400m }, byKind.Select(r => r.Nyukingaku));
                    Part008aTests.AssertPdf(controller.OutputToFile(pdf), pdf);
                    // 得意先別 (key 3): the customer first, on its own layout and title
                    controller.CurrentCondition.Key3 = KomokuID.Tokuisaki;
                    Part008aTests.AssertPdf(controller.OutputToFile(pdf), pdf);
                    // 対象請求日別 (key 3) in 表形式: its own layout and row kinds
                    controller.CurrentCondition.Key3 = KomokuID.TaishoSeikyubi;
                    controller.OutputCondition.OtherOutputCondition.IsTabular = true;
                    Part008aTests.AssertPdf(controller.OutputToFile(pdf), pdf);
                    Assert.Contains("対象請求日別・入金明細表", PdfText.Read(pdf));
                    controller.OutputCondition.OtherOutputCondition.IsTabular = false;
                    form.Close();
                });
        }

        [Fact]
        public void H6300DialogFiltersTheReceiptsByBillingDateAndListsThePrepaymentsHeldInTheJournal()
        {
            Part008aTests.InDataArea(
                "INSERT INTO PelrinixTokuisaki (TokuisakiCode, TokuisakiMei1) VALUES ('000001', '一番商店'), ('000002', '二番百貨店');" +
                // receipt 1 goes into 000001's bill of 4/20, receipt 2 into 000002's of 5/20
                "INSERT INTO PelrinixNyukin VALUES (1, 1, 20240410, '000001', 1000, 3), (2, 1, 20240425, '000002', 500, 5);" +
                "INSERT INTO PelrinixSeikyu VALUES ('000001', 20240420, 0, 1000, 20240520), ('000002', 20240520, 0, 500, 20240620);" +
                // the journal: 7 a prepayment (前受金) in cash, 8 a suspense receipt (仮受金) by transfer, 9 a prepayment applied to receivables (振替)
                "INSERT INTO PelrinixNyukinShiwake VALUES (7, 20240415, '001', '001', 2, 1, 300), (8, 20240416, '001', '001', 1, 3, 200), (9, 20240417, '001', '001', 0, 10, 50);",
                (callerId, host, pdf) =>
                {
                    // the dialog as the launcher opens it: April's receipts billed in April
                    var form = Part008Tests.LaunchView<TORMETO.Pelrinix.Client.Report.H6300.MainForm>(host, "H6300", callerId, dialog =>
                    {
                        Dates(dialog, "RangeDate", 20240401, 20240430);
                        Dates(dialog, "RangeSeikyuDate", 20240401, 20240430);
                    });
                    var controller = (PelrinixReportControllerBase<BEH6300Condition>)((PelrinixReportViewFormBase)form).ReportController;
                    // a slip: its No, 科目 and 対象請求日; a total (P売掛, P前受, P合計 of the period): its amount
                    var names = new Dictionary<NSKamokuType, string> { { NSKamokuType.UriagekinKanjo, "売掛" }, { NSKamokuType.KariukekinKanjo, "仮受" }, { NSKamokuType.MaeukekinKanjo, "前受" } };
                    Func<string> shown = () => string.Join(" ", ((TORMETO.Pelrinix.Client.Report.H6300.ViewDocument)controller.ViewDocument).ReportResult
                        .Select(r => r.DataKubun == BEH6300.DataKubunType.Default ? r.DenpyoNo + "/" + names[r.Kamoku] + "/" + (int)r.TaishoSeikyubi
                            : "P" + (r.DataKubun == BEH6300.DataKubunType.KikanTotal ? "合計" : names[r.Kamoku]) + "/" + r.Nyukingaku.ToString("0")));
                    Assert.Equal("1/売掛/20240420 P売掛/1000 P合計/1000", shown());

                    // F2: no billing dates, 前受 alone: the prepayment of the journal, its total and the period's
                    Part008H4500Tests.AnswerConditionDialog(() => controller.ShowConditionDialog(form), dialog =>
                    {
                        Dates(dialog, "RangeSeikyuDate", 0, 0);
                        var kamoku = (TORMETO.Pelrinix.UIParts.CheckBox.PelrinixMultiCheckBox)dialog.Controls.Find("MultiCheckBoxOutputKamoku", true).Single();
                        kamoku.SetSelected(0, false);
                        kamoku.SetSelected(1, false);
                    });
                    Assert.Equal("7/前受/0 P前受/300 P合計/300", shown());

                    // receivables again with the transfer slips: the prepayment applied to receivables is listed, its amount as その他
                    controller.CurrentCondition.IsOutputUrikake = true;
                    controller.CurrentCondition.IsCalculateFurikaeDenpyo = true;
                    BusinessEntityResult<List<BEH6300>> rows = CPH6300Factory.Create().CalculateOutput(callerId, controller.CurrentCondition);
                    Assert.Equal(new[] { 1, 7, 9, 2 }, rows.Target.Where(r => r.DataKubun == BEH6300.DataKubunType.Default).Select(r => r.DenpyoNo));
                    Assert.Equal(50m, rows.Target.Single(r => r.DenpyoNo == 9).Sonota);
                    // no table holds a receipt's project: choosing it is refused
                    controller.CurrentCondition.IsProject = true;
                    Assert.Equal("BCH63002", CPH6300Factory.Create().CalculateOutput(callerId, controller.CurrentCondition).ErrorCode);
                    form.Close();
                });
        }

        private static void Dates(Form dialog, string name, int from, int to)
        {
            var dates = (TORMETO.Controls.TormetoRangeDate)dialog.Controls.Find(name, true).Single();
            dates.FromIntDate = new IntDate(from);
            dates.ToIntDate = new IntDate(to);
        }

        private static IEnumerable<BEH6300> Details(string callerId, BEH6300Condition condition)
        {
            BusinessEntityResult<List<BEH6300>> rows = CPH6300Factory.Create().CalculateOutput(callerId, condition);
            Assert.True(rows.Status == BusinessStatus.Ok, rows.ErrorMessage);
            return rows.Target.Where(r => r.DataKubun == BEH6300.DataKubunType.Default);
        }
    }
}
