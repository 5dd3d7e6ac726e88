/*
 * Exercises the purchase and payables reports S4C00, S4D00, S4B00, S5500 and S7400 from the menu.
 * Each test seeds a data area with Part008aTests.InDataArea or Part008Tests.InDataArea, sets the
 * controller's condition, and checks the rows that the report's client-proxy factory calculates.
 * It then calls DisplayView and prints through OutputToFile, mostly once as it stands and once
 * with IsTabular set. The S4C00, S4D00 and S4B00 tests share one slip layout built by Line. The
 * last test checks only what the grid paints.
 */
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using TORMETO.BaseFramework;
using TORMETO.Pelrinix.BusinessEntity;
using TORMETO.Pelrinix.ClientProxy;
using TORMETO.Pelrinix.Common;
using Xunit;

namespace TORMETO.Acc.Journal.Tests
{
    /// <summary>
    /// Part 008 (S reports): each report is launched from the launcher's menu into a data area made by
    /// Part008aTests.InDataArea, calculated through its client proxy, shown and printed to PDF by its own controller.
    /// </summary>
    [Collection("Part008a report log-on")]
    public class Part008STests
    {
        /// <summary>
        /// Lazily yields every control under parent, depth-first, each child before its own
        /// descendants.
        /// </summary>
        private static IEnumerable<Control> Descendants(Control parent)
        {
            foreach (Control child in parent.Controls)
            {
                yield return child;
                foreach (Control grandChild in Descendants(child))
                {
                    yield return grandChild;
                }
            }
        }

        /// <summary>A purchase line of a simultaneous slip: kubun 0 purchase and sale, 1 sale only; kamoku NULL is 仕入, 1 is 仕入以外.</summary>
        private static string Line(int dojiId, int kubun, string syohin, decimal suryo, decimal kingaku, string kamoku, int ku = 0)
        {
            // Builds one VALUES tuple for PelrinixDojiMeisai: {0} dojiId, {1} kubun, {7} ku, {2}
            // the product code (also used in its name), {3} suryo, {4} kingaku and {5} kingaku /
            // 10. kamoku ({6}) is inserted unquoted, so callers pass "NULL" or "1". For example,
            // Line(1, 0, "A1", 10, 3000, "NULL") gives quantity 10, amount 3000 and 300 in the
            // tenth column.
            return string.Format(" ({0}, 1, {1}, 1, 1, {7}, '{2}', '商品{2}', NULL, NULL, NULL, NULL, NULL, 0, 0, 0, NULL, 0, 0, 0, 0, NULL, 0, NULL, 0, 0, 0, 0, 0," +
                " 0, NULL, 0, 0, 0, {3}, NULL, 0, NULL, 0, {4}, {5}, 0, 0, 0, 0, 0, 0, 0, 0, 0, NULL, NULL, {6})",
                dojiId, kubun, syohin, suryo, kingaku, kingaku / 10, kamoku, ku);
        }

        /// <summary>
        /// Within April and purchases only, S01 bought 3000, S02 1200 and S03 500. Slip 4 falls in
        /// May, slip 5 is sale-only and slip 6 is booked to another account, so none of the three
        /// counts.
        /// </summary>
        [Fact]
        public void S4C00RanksTheSuppliersByPurchasesAndPrintsThemToPdf()
        {
            Part008aTests.InDataArea(
                "INSERT INTO PelrinixShiresaki VALUES ('S01', '一番物産', NULL, NULL, NULL), ('S02', '二番工業', NULL, NULL, NULL), ('S03', '三番商事', NULL, NULL, NULL);" +
                "INSERT INTO PelrinixDoji (DojiId, DenpyoNo, SyoriKubun, Uriagebi, Shirebi, UriageNo, ShireNo, ShiresakiCode) VALUES" +
                " (1, 11, 1, 20240410, 20240410, 101, 201, 'S01'), (2, 12, 1, 20240412, 20240412, 102, 202, 'S02'), (3, 13, 1, 20240415, 20240415, 103, 203, 'S03')," +
                " (4, 14, 1, 20240505, 20240505, 104, 204, 'S01'), (5, 15, 2, 20240420, 20240420, 105, 205, 'S02'), (6, 16, 1, 20240421, 20240421, 106, 206, 'S03');" +
                // 4 is in May, 5 is a sale-only line, 6 is booked to an account other than purchases
                "INSERT INTO PelrinixDojiMeisai VALUES" + Line(1, 0, "A1", 10, 3000, "NULL") + "," + Line(2, 0, "B1", 4, 1200, "NULL") + "," + Line(3, 0, "A1", 5, 500, "NULL") + "," +
                Line(4, 0, "A1", 1, 9, "NULL") + "," + Line(5, 1, "B1", 1, 7777, "NULL") + "," + Line(6, 0, "C1", 2, 800, "1") + ";",
                (callerId, host, pdf) =>
                {
                    var form = Part008Tests.LaunchView<TORMETO.Pelrinix.Client.Report.S4C00.MainForm>(host, "S4C0001", callerId);
                    var controller = (PelrinixReportControllerBase<BES4C00Condition>)((PelrinixReportViewFormBase)form).ReportController;
                    controller.CurrentCondition.CalcDateFrom = new IntDate(20240401);
                    controller.CurrentCondition.CalcDateTo = new IntDate(20240430);
                    controller.CurrentCondition.Key1 = KomokuID.None;
                    controller.CurrentCondition.Key2 = KomokuID.None;
                    controller.CurrentCondition.Key3 = KomokuID.UQJTorihikisaki;
                    controller.CurrentCondition.KmkFlg = KmkFlg.仕入;
                    // With MaxRank 2, only S01 and S02 are ranked; S03's 500 goes to a single row
                    // of the suppliers out of rank.
                    controller.CurrentCondition.MaxRank = 2;

                    BusinessEntityResult<List<BES4C00>> rows = CPS4C00Factory.Create().CalculateOutput(callerId, controller.CurrentCondition);
                    Assert.True(rows.Status == BusinessStatus.Ok, rows.ErrorMessage);
                    // The anonymous object only shortens the enum names used in the next assert.
                    var k = new { R = BES4C00.DataKubunType.一般, O = BES4C00.DataKubunType.順位外, T = BES4C00.DataKubunType.期間合計 };
                    Assert.Equal(new[] { k.R, k.R, k.O, k.T }, rows.Target.Select(r => r.DataKubun).ToArray());
                    Assert.Equal(new[] { "S01", "S02", null, null }, rows.Target.Select(r => r.Key3Code));
                    // The period total is 3000 + 1200 + 500 = 4700.
                    Assert.Equal(new[] { 3000m, 1200m, 500m, 4700m }, rows.Target.Select(r => r.Shire));
                    // Cumulative shares of 4700: 3000 / 4700 rounds to 63.8 and 4200 / 4700 to
                    // 89.4.
                    Assert.Equal(new[] { 63.8m, 89.4m }, rows.Target.Take(2).Select(r => r.KoseiRitsuShireRuikei));
                    // 仕入先 (key 3): the printed column takes the supplier's code and name as the controller edits them
                    var layout = (TORMETO.OutputTools.OutputDesignLayout)controller.GetType().GetMethod("GetOutputDesignLayout", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).Invoke(controller, null);
                    // The column's digits are the purchase-amount digits plus 3 plus the
                    // supplier's width digits.
                    Assert.Equal(controller.CurrentCondition.SysInfo.ShireKeta + 3 + controller.CurrentCondition.TorihikisakiWidthDigits, layout.ColumnTypes["ColKey3"].WidthDigits);

                    // both accounts, grouped by item: the other account's line comes after the purchases
                    controller.CurrentCondition.KmkFlg = KmkFlg.勘定科目別;
                    // Grouping by item on top of both accounts splits the result into purchase and
                    // other-account parts.
                    controller.CurrentCondition.Key1 = KomokuID.UQJSyohin;
                    rows = CPS4C00Factory.Create().CalculateOutput(callerId, controller.CurrentCondition);
                    Assert.Equal(new[] { FlId.Shire, FlId.ShireIgai }, rows.Target.Select(r => r.ShireKamoku).Distinct().ToArray());
                    // Purchases give A1 3000 + 500 = 3500, B1 1200 and a total of 4700. The other
                    // account has C1 at 800 and its total of 800.
                    Assert.Equal(new[] { 3500m, 1200m, 4700m, 800m, 800m },
                        rows.Target.Where(r => r.DataKubun == BES4C00.DataKubunType.分類計 || r.DataKubun == BES4C00.DataKubunType.期間合計).Select(r => r.Shire));

                    controller.DisplayView();
                    // The tree has one node an item, tagged with the item code.
                    Assert.Equal(new[] { "A1", "B1" }, Descendants(form).OfType<TreeView>().Single().Nodes.Cast<TreeNode>().Select(node => (string)node.Tag));
                    Part008aTests.AssertPdf(controller.OutputToFile(pdf), pdf);
                    form.Close();
                });
        }

        [Fact]
        public void S4D00SpreadsThePurchasesOfEachSupplierOverTheDepartmentsAndPrintsThemToPdf()
        {
            // The same slips as S4C00 now carry departments B1 and B2, and all are by buyer T1.
            Part008aTests.InDataArea(
                // the suppliers' 主担当者 head the columns of the default 主担当者別集計 the report opens with
                "INSERT INTO PelrinixShiresaki (ShiresakiCode, ShiresakiMei1, SyuTantosya) VALUES ('S01', '一番物産', 'T1'), ('S02', '二番工業', 'T1'), ('S03', '三番商事', 'T1');" +
                "INSERT INTO PelrinixDoji (DojiId, DenpyoNo, SyoriKubun, Uriagebi, Shirebi, UriageNo, ShireNo, ShiresakiCode, ShireBumonCode, ShireTantosyaCode) VALUES" +
                " (1, 11, 1, 20240410, 20240410, 101, 201, 'S01', 'B1', 'T1'), (2, 12, 1, 20240412, 20240412, 102, 202, 'S02', 'B2', 'T1'), (3, 13, 1, 20240415, 20240415, 103, 203, 'S01', 'B2', 'T1')," +
                " (4, 14, 1, 20240505, 20240505, 104, 204, 'S01', 'B1', 'T1'), (5, 15, 2, 20240420, 20240420, 105, 205, 'S02', 'B1', 'T1'), (6, 16, 1, 20240421, 20240421, 106, 206, 'S03', 'B1', 'T1');" +
                // 4 is in May, 5 is a sale-only line, 6 is booked to an account other than purchases
                "INSERT INTO PelrinixDojiMeisai VALUES" + Line(1, 0, "A1", 10, 3000, "NULL") + "," + Line(2, 0, "B1", 4, 1200, "NULL") + "," + Line(3, 0, "A1", 5, 500, "NULL") + "," +
                Line(4, 0, "A1", 1, 9, "NULL") + "," + Line(5, 1, "B1", 1, 7777, "NULL") + "," + Line(6, 0, "C1", 2, 800, "1") + ";",
                (callerId, host, pdf) =>
                {
                    var form = Part008Tests.LaunchView<TORMETO.Pelrinix.Client.Report.S4D00.MainForm>(host, "S4D0001", callerId);
                    var controller = (PelrinixReportControllerBase<BES4D00Condition>)((PelrinixReportViewFormBase)form).ReportController;
                    controller.CurrentCondition.CalcDateFrom = new IntDate(20240401);
                    controller.CurrentCondition.CalcDateTo = new IntDate(20240430);
                    controller.CurrentCondition.Key1 = KomokuID.Nothing;
                    controller.CurrentCondition.Key2 = KomokuID.Torihikisaki;
                    controller.CurrentCondition.Key3 = KomokuID.Bushyo;
                    controller.CurrentCondition.KmkFlg = KmkFlg.仕入;
                    controller.CurrentCondition.InKomiFlg = InKomiFlg.ZeiNuki;

                    BusinessEntityResult<BES4D00CL> result = CPS4D00Factory.Create().CalculateOutput(callerId, controller.CurrentCondition);
                    Assert.True(result.Status == BusinessStatus.Ok, result.ErrorMessage);
                    // The departments become the columns in code order; the suppliers, Key2,
                    // become the rows.
                    Assert.Equal(new[] { "B1", "B2" }, result.Target.Columns.Select(c => c.Condition));
                    var k = new { D = BES4D00.DataKubunType.Meisai, T = BES4D00.DataKubunType.Total };
                    Assert.Equal(new[] { k.D, k.D, k.T }, result.Target.EntityData.Select(r => r.DataKubun).ToArray());
                    Assert.Equal(new[] { "S01", "S02", null }, result.Target.EntityData.Select(r => r.Key2Code));
                    // S01 has 3000 in B1 (slip 1) and 500 in B2 (slip 3).
                    Assert.Equal(new[] { 3000m, 500m }, result.Target.EntityData[0].AllData.Select(d => d.KingakuZeinuki));
                    // S02 holds data only in column 2, B2: its 1200 from slip 2. Its B1 line, slip
                    // 5, is sale-only.
                    Assert.Equal(new[] { 2 }, result.Target.EntityData[1].AllData.Select(d => d.RetsuNo));
                    // The total row gives B1 3000 and B2 500 + 1200 = 1700.
                    Assert.Equal(new[] { 3000m, 1700m }, result.Target.EntityData[2].AllData.Select(d => d.KingakuZeinuki));
                    // The tax column from Line adds a tenth: 3000 + 300 = 3300 and 1700 + 170 =
                    // 1870.
                    Assert.Equal(new[] { 3300m, 1870m }, result.Target.EntityData[2].AllData.Select(d => d.KingakuZeikomi));

                    controller.DisplayView();
                    Assert.NotNull(controller.ViewDocument);
                    Part008aTests.AssertPdf(controller.OutputToFile(pdf), pdf);
                    // The second print uses the tabular layout with the same calculated data.
                    controller.OutputCondition.OtherOutputCondition.IsTabular = true;
                    Part008aTests.AssertPdf(controller.OutputToFile(pdf), pdf);
                    form.Close();
                });
        }

        [Fact]
        public void S4B00SumsThePurchasesOfEachSupplierByItemWithReturnsAndDiscounts()
        {
            // S02 pays through S01. S01 has a purchase of 3000 and a return of −600; S02 has 1200
            // and a discount of −100. Slip 5 falls in May and is left out.
            Part008aTests.InDataArea(
                "INSERT INTO PelrinixShiresaki VALUES ('S01', '一番物産', NULL, NULL, NULL), ('S02', '二番工業', NULL, NULL, NULL);" +
                // S02 is paid through S01 (its payee)
                "UPDATE PelrinixShiresaki SET ShiharaisakiCode = 'S01' WHERE ShiresakiCode = 'S02';" +
                "INSERT INTO PelrinixDoji (DojiId, DenpyoNo, SyoriKubun, Uriagebi, Shirebi, UriageNo, ShireNo, ShiresakiCode) VALUES" +
                " (1, 11, 1, 20240410, 20240410, 101, 201, 'S01'), (2, 12, 1, 20240411, 20240411, 102, 202, 'S01'), (3, 13, 1, 20240412, 20240412, 103, 203, 'S02')," +
                " (4, 14, 1, 20240413, 20240413, 104, 204, 'S02'), (5, 15, 1, 20240505, 20240505, 105, 205, 'S01');" +
                // S01: 10 of A1 bought for 3000 and 2 returned (Ku 2) for -600; S02: 4 of A1 for 1200 and a discount line (Ku 1) of -100; 5 is in May
                "INSERT INTO PelrinixDojiMeisai VALUES" + Line(1, 0, "A1", 10, 3000, "NULL") + "," + Line(2, 0, "A1", -2, -600, "NULL", 2) + "," +
                Line(3, 0, "A1", 4, 1200, "NULL") + "," + Line(4, 0, "B1", 0, -100, "NULL", 1) + "," + Line(5, 0, "A1", 1, 9, "NULL") + ";",
                (callerId, host, pdf) =>
                {
                    var form = Part008Tests.LaunchView<TORMETO.Pelrinix.Client.Report.S4B00.MainForm>(host, "S4B0001", callerId);
                    var controller = (PelrinixReportControllerBase<BES4B00Condition>)((PelrinixReportViewFormBase)form).ReportController;
                    controller.CurrentCondition.CalcDateFrom = new IntDate(20240401);
                    controller.CurrentCondition.CalcDateTo = new IntDate(20240430);
                    controller.CurrentCondition.Key1 = KomokuID.None;
                    controller.CurrentCondition.Key2 = KomokuID.Shiresaki;
                    controller.CurrentCondition.Key3 = KomokuID.Syohin;
                    controller.CurrentCondition.KmkFlg = KmkFlg.仕入;

                    BusinessEntityResult<List<BES4B00>> rows = CPS4B00Factory.Create().CalculateOutput(callerId, controller.CurrentCondition);
                    Assert.True(rows.Status == BusinessStatus.Ok, rows.ErrorMessage);
                    var k = new { H = BES4B00.DataKubunType.Key2, D = BES4B00.DataKubunType.Detail, T = BES4B00.DataKubunType.Total };
                    // Each supplier gets a heading, its item rows and a total, and one period
                    // total closes the list. S02 has two detail rows, A1 and B1, the item of the
                    // discount line.
                    Assert.Equal(new[] { k.H, k.D, k.T, k.H, k.D, k.D, k.T, BES4B00.DataKubunType.KikanTotal }, rows.Target.Select(r => r.DataKubun).ToArray());
                    Assert.Equal(new[] { "S01", "S01", "S01", "S02", "S02", "S02", "S02", null }, rows.Target.Select(r => r.Key2Code));
                    BES4B00 total = rows.Target.Last();
                    // Purchases are 3000 + 1200 = 4200, returns −600 and discounts −100, which
                    // nets to 3500.
                    Assert.Equal(new[] { 4200m, -600m, -100m, 3500m }, new[] { total.ShireSyohinZeinuki, total.HenpinZeinuki, total.TeiseiNebikiZeinuki, total.JunShiredakaZeinuki });
                    // Quantities: 10 + 4 = 14 bought, −2 returned, 12 net.
                    Assert.Equal(new[] { 14m, -2m, 12m }, new[] { total.Nyukasu, total.Henpinsu, total.JunShiresu });
                    // Row 2 is S01's total: 3000 − 600 = 2400.
                    Assert.Equal(2400m, rows.Target[2].JunShiredakaZeinuki);
                    // 支払先で集計: S02's purchases go to its payee S01
                    controller.CurrentCondition.InShireFlg = InShireFlg.Shiharaisaki;
                    // Grouping by payee folds S02 into S01, so one supplier total of 2400 + 1100 =
                    // 3500 remains.
                    rows = CPS4B00Factory.Create().CalculateOutput(callerId, controller.CurrentCondition);
                    Assert.Equal(new[] { "S01/3500" }, rows.Target.Where(r => r.DataKubun == k.T).Select(r => r.Key2Code + "/" + r.JunShiredakaZeinuki.ToString("0")));
                    // Restores grouping by supplier before the screen and prints use the
                    // condition.
                    controller.CurrentCondition.InShireFlg = InShireFlg.Shiresaki;

                    controller.DisplayView();
                    Assert.NotNull(controller.ViewDocument);
                    // by item (the item layout), then by supplier (the supplier layout), each also as a table
                    Part008aTests.AssertPdf(controller.OutputToFile(pdf), pdf);
                    controller.OutputCondition.OtherOutputCondition.IsTabular = true;
                    Part008aTests.AssertPdf(controller.OutputToFile(pdf), pdf);
                    // With the supplier moved to Key3, the later prints use the supplier layout
                    // instead of the item layout.
                    controller.CurrentCondition.Key2 = KomokuID.None;
                    controller.CurrentCondition.Key3 = KomokuID.Shiresaki;
                    Part008aTests.AssertPdf(controller.OutputToFile(pdf), pdf);
                    controller.OutputCondition.OtherOutputCondition.IsTabular = false;
                    Part008aTests.AssertPdf(controller.OutputToFile(pdf), pdf);
                    form.Close();
                });
        }

        [Fact]
        public void S5500ListsThePayablesOfEachSupplierBySettlementAndPrintsThemToPdf()
        {
            // One supplier with two stored settlements. After them comes the 5/10 purchase of
            // 3000, with 300 tax, and the 6/01 payment of 500.
            Part008aTests.InDataArea(
                "INSERT INTO PelrinixShiresaki VALUES ('S01', '一番物産', NULL, NULL, NULL);" +
                // two settlements of S01 (to 3/31 paid on 4/30, to 4/30 paid on 5/31); after them a purchase of 3000 (+300 tax) on 5/10
                // and a payment of 500 on 6/1 are not settled yet
                "INSERT INTO PelrinixShiharaiSeisan VALUES ('S01', 20240331, 20240430, 0, 1000, 0), ('S01', 20240430, 20240531, 1000, 2000, 1000);" +
                "INSERT INTO PelrinixDoji (DojiId, DenpyoNo, SyoriKubun, Uriagebi, Shirebi, UriageNo, ShireNo, ShiresakiCode) VALUES (1, 11, 1, 20240510, 20240510, 101, 201, 'S01');" +
                "INSERT INTO PelrinixDojiMeisai VALUES" + Line(1, 0, "A1", 10, 3000, "NULL") + ";" +
                "INSERT INTO PelrinixShiharaiTegata VALUES (1, 1, 20240601, 'S01', 5, 20240601, 500, NULL, NULL, 0, 0, NULL, NULL, NULL, NULL);",
                (callerId, host, pdf) =>
                {
                    var form = Part008Tests.LaunchView<TORMETO.Pelrinix.Client.Report.S5500.MainForm>(host, "S550001", callerId);
                    var controller = (PelrinixReportControllerBase<BES5500Condition>)((PelrinixReportViewFormBase)form).ReportController;
                    controller.CurrentCondition.Key1 = KomokuID.None;
                    controller.CurrentCondition.Key2 = KomokuID.None;
                    // Rireki3 asks for up to three settlements in the history; this supplier has
                    // two.
                    controller.CurrentCondition.OutPutRireki = OutPutRireki.Rireki3;

                    BusinessEntityResult<List<BES5500>> rows = CPS5500Factory.Create().CalculateOutput(callerId, controller.CurrentCondition);
                    Assert.True(rows.Status == BusinessStatus.Ok, rows.ErrorMessage);
                    var f = new { S = BESeikyuZandaka.SJFlgType.SeisanmiMi, U = BESeikyuZandaka.SJFlgType.TogitsuMi, G = BESeikyuZandaka.SJFlgType.Goukei };
                    // Two settled rows come first, then the unsettled row and two total rows.
                    Assert.Equal(new[] { f.S, f.S, f.U, f.G, f.G }, rows.Target.Select(r => r.SJFlg).ToArray());
                    Assert.Equal(BES5500.DataKubunType.KikanTotal, rows.Target.Last().DataKubun);
                    // The unsettled balance is 2000 + 3300 − 500 = 4800, and the totals repeat it.
                    Assert.Equal(new[] { 1000m, 2000m, 4800m, 4800m, 4800m }, rows.Target.Select(r => r.MibaraiZandaka));
                    // The unsettled row holds the 3000 purchase with 300 tax and the 500 payment.
                    Assert.Equal(new[] { 3300m, 500m }, new[] { rows.Target[2].ZeikomiShire, rows.Target[2].Shiharaigaku });
                    Assert.Equal(new[] { 6300m, 1500m }, new[] { rows.Target[3].ZeikomiShire, rows.Target[3].Shiharaigaku });

                    // only the latest settlement
                    controller.CurrentCondition.OutPutRireki = OutPutRireki.Rireki1;
                    // Rireki1 keeps only the latest settlement, so the 1000 row goes.
                    Assert.Equal(new[] { 2000m, 4800m, 4800m, 4800m }, CPS5500Factory.Create().CalculateOutput(callerId, controller.CurrentCondition).Target.Select(r => r.MibaraiZandaka));

                    controller.DisplayView();
                    Assert.NotNull(controller.ViewDocument);
                    Part008aTests.AssertPdf(controller.OutputToFile(pdf), pdf);
                    controller.OutputCondition.OtherOutputCondition.IsTabular = true;
                    Part008aTests.AssertPdf(controller.OutputToFile(pdf), pdf);
                    form.Close();
                });
        }

        [Fact]
        public void S7400ShowsThePayablesOfEachSupplierWithTheirPaymentsAndPrintsThemToPdf()
        {
            // Only payables (Kaikake) in April are asked for. The March slip and payment form the
            // carried-over balance, and slip 3 is booked to another account and falls outside.
            Part008aTests.InDataArea(
                "INSERT INTO PelrinixShiresaki VALUES ('S01', '一番物産', NULL, NULL, NULL);" +
                // March: bought for 1000 (+100), paid 500 by transfer; April: bought for 2000 (+200), paid 300 in cash and a bill of 400
                // due in July; an April purchase booked to another account (not 買掛金)
                "INSERT INTO PelrinixDoji (DojiId, DenpyoNo, SyoriKubun, Uriagebi, Shirebi, UriageNo, ShireNo, ShiresakiCode) VALUES" +
                " (1, 11, 1, 20240320, 20240320, 101, 201, 'S01'), (2, 12, 1, 20240410, 20240410, 102, 202, 'S01'), (3, 13, 1, 20240411, 20240411, 103, 203, 'S01');" +
                "INSERT INTO PelrinixDojiMeisai VALUES" + Line(1, 0, "A1", 1, 1000, "NULL") + "," + Line(2, 0, "A1", 2, 2000, "NULL") + "," + Line(3, 0, "C1", 1, 700, "1") + ";" +
                "INSERT INTO PelrinixShiharaiTegata VALUES (1, 1, 20240325, 'S01', 5, 20240325, 500, NULL, NULL, 0, 0, NULL, NULL, NULL, NULL)," +
                " (2, 1, 20240415, 'S01', 3, 20240415, 300, NULL, NULL, 0, 0, NULL, NULL, NULL, NULL), (3, 1, 20240420, 'S01', 1, 20240715, 400, 'T-1', NULL, 0, 0, NULL, NULL, NULL, NULL);",
                (callerId, host, pdf) =>
                {
                    var form = Part008Tests.LaunchView<TORMETO.Pelrinix.Client.Report.S7400.MainForm>(host, "S740001", callerId);
                    var controller = (PelrinixReportControllerBase<BES7400Condition>)((PelrinixReportViewFormBase)form).ReportController;
                    controller.CurrentCondition.CalcDateFrom = new IntDate(20240401);
                    controller.CurrentCondition.CalcDateTo = new IntDate(20240430);
                    controller.CurrentCondition.Key1 = KomokuID.None;
                    controller.CurrentCondition.Key2 = KomokuID.None;
                    controller.CurrentCondition.Kamoku = FlId.Kaikake;

                    BusinessEntityResult<List<BES7400>> rows = CPS7400Factory.Create().CalculateOutput(callerId, controller.CurrentCondition);
                    Assert.True(rows.Status == BusinessStatus.Ok, rows.ErrorMessage);
                    Assert.Equal(new[] { BES7400.DataKubunType.Key2Data, BES7400.DataKubunType.TotalRow2 }, rows.Target.Select(r => r.DataKubun).ToArray());
                    BES7400 row = rows.Target[0];
                    // Carried over is 1000 + 100 − 500 = 600. Payments are 300 cash plus a 400
                    // bill, 700 in all, and 600 − 700 = −100.
                    Assert.Equal(new[] { 600m, 300m, 400m, 700m, -100m }, new[] { row.KurikoshiZandaka, row.Genkin, row.Tegata, row.ShiharaiGokei, row.MibaraiZandaka });
                    // April's purchase is 2000 + 200 tax = 2200. 600 + 2200 − 700 = 2100, and
                    // adding back the 400 bill still unpaid gives 2500.
                    Assert.Equal(new[] { 2000m, 200m, 2200m, 2100m, 400m, 2500m }, new[] { row.Shiredaka, row.SyohizeiTo, row.ZeikomiShire, row.SashihikiZandaka, row.TegataZandaka, row.MibaraiSaimu });

                    controller.DisplayView();
                    Assert.NotNull(controller.ViewDocument);
                    Part008aTests.AssertPdf(controller.OutputToFile(pdf), pdf);
                    controller.OutputCondition.OtherOutputCondition.IsTabular = true;
                    Part008aTests.AssertPdf(controller.OutputToFile(pdf), pdf);

                    // 税率別内訳 to a text file for a month with no slip: no row and no rate, and the file is still written.
                    // CreateTextFile reads the rows and rates before it asks for the file; the test does the same, then writes the file.
                    controller.CurrentCondition.IsZeiritsuUchiwake = true;
                    // April 2023 has no slip, so the text file is written with no row and no rate.
                    controller.CurrentCondition.CalcDateFrom = new IntDate(20230401);
                    controller.CurrentCondition.CalcDateTo = new IntDate(20230430);
                    string csv = System.IO.Path.ChangeExtension(pdf, ".csv");
                    controller.GetType().GetMethod("SetUsingZeiritsuList", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).Invoke(controller, null);
                    // The text output reports Ok with nothing to write, and the file is deleted
                    // afterwards.
                    Assert.True(controller.OutputToTextFile(csv).Status == BusinessStatus.Ok);
                    System.IO.File.Delete(csv);
                    form.Close();
                });
        }

        [Fact]
        public void S4C00ShowsTheNameOfEachRankedSupplier()
        {
            // This data area is built with a date and a seed file rather than SQL, and covers
            // December.
            Part008Tests.InDataArea(20260401, Part008OutputKeysTests.Seed("purchase-stock-dec.txt"), (callerId, host, pdf) =>
            {
                // 仕入日 12/01-12/31, 取引先別集計 as the dialog opens
                var form = Part008Tests.LaunchView<PelrinixReportViewFormBase>(host, "S4C0001", callerId, dialog =>
                {
                    // The dialog's date range is set to 12/01–12/31 before it confirms.
                    var dates = (TORMETO.Controls.TormetoRangeDate)dialog.Controls.Find("RangeDate", true).Single();
                    dates.FromIntDate = new IntDate(20261201);
                    dates.ToIntDate = new IntDate(20261231);
                });
                var view = Part008ScreenTests.Grid(form);
                // the first supplier's code and name are painted in its name cell beside the rank
                Assert.StartsWith("S01", Part008ScreenTests.Column(view, "Meisho")[0].Trim());
                // Ink counts pixels painted inside the cell's rectangle, so this checks that the
                // name is drawn and not only held as a value.
                Assert.True(Part008ScreenTests.Ink(view, view.GetCellRectangle(0, "Meisho")) > 0);
                form.Close();
            });
        }
    }
}
