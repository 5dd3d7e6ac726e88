/*
 * Checks the warehouse transfer reports SF300 and SF200 by seeding warehouses and transfer slips,
 * setting the period and keys on the controller's CurrentCondition, calculating through the client
 * proxy, and comparing the rows encoded as short strings. The proxy calculation, DisplayView and
 * OutputToFile all read that same condition object, so keys changed for one check are set back
 * before the screen and the PDF are made. The last two tests go through the launcher's own
 * condition dialog: one cancels it at opening, the other sets the December period in it and checks
 * the printed PDF.
 */
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using TORMETO.BaseFramework;
using TORMETO.Controls;
using TORMETO.Pelrinix.BusinessEntity;
using TORMETO.Pelrinix.ClientProxy;
using TORMETO.Pelrinix.Common;
using Xunit;

namespace TORMETO.Acc.Journal.Tests
{
    /// <summary>
    /// Part 008 (S reports from SF300 down): each report is launched from the menu into a data area
    /// (Part008aTests.InDataArea), its rows calculated through its client proxy, shown and printed to PDF through its controller.
    /// </summary>
    public class Part008S2Tests
    {
        [Fact]
        public void SF300ListsTheTransfersByWarehouseAndProductAndPrintsThemToPdf()
        {
            // The seeded slips are dated in April and May, and the period set below is April only,
            // so slip 13 of May must not appear in any row.
            Part008aTests.InDataArea(
                "INSERT INTO PelrinixEms VALUES (1, '01', '本社倉庫'), (1, '02', '第二倉庫'), (1, '03', '第三倉庫');" +
                // 01 -> 02: A1 x10 and B1 x2; 02 -> 01: A1 x3; 01 -> 03: A1 x4 in May (out of the period)
                "INSERT INTO PelrinixFurikae (DenpyoId, Gyo, DenpyoNo, Furikaebi, SokoCode, AiteSokoCode, SyohinCode, SyohinMei, SyohinMei2, KikakuKataban, Color, Size," +
                " Suryo, SuryoKeta, Kingaku, Irisu, IrisuKeta, Hakosu, HakosuKeta, Tanka, TankaKeta) VALUES (1, 1, 11, 20240410, '01', '02', 'A1', '商品A1', NULL, NULL, NULL, NULL, 10, 0, 1000, 0, 0, 0, 0, 100, 0)," +
                " (1, 2, 11, 20240410, '01', '02', 'B1', '商品B1', NULL, NULL, NULL, NULL, 2, 0, 600, 0, 0, 0, 0, 100, 0)," +
                " (2, 1, 12, 20240415, '02', '01', 'A1', '商品A1', NULL, NULL, NULL, NULL, 3, 0, 300, 0, 0, 0, 0, 100, 0)," +
                " (3, 1, 13, 20240505, '01', '03', 'A1', '商品A1', NULL, NULL, NULL, NULL, 4, 0, 400, 0, 0, 0, 0, 100, 0);",
                (callerId, host, pdf) =>
                {
                    var form = Part008Tests.LaunchView<TORMETO.Pelrinix.Client.Report.SF300.MainForm>(host, "SF30001", callerId);
                    // The form is cast to PelrinixReportViewFormBase to reach its controller,
                    // whose CurrentCondition is passed to the proxy below.
                    var controller = (PelrinixReportControllerBase<BESF300Condition>)((PelrinixReportViewFormBase)form).ReportController;
                    controller.CurrentCondition.CalcDateFrom = new IntDate(20240401);
                    controller.CurrentCondition.CalcDateTo = new IntDate(20240430);
                    controller.CurrentCondition.Key1 = KomokuID.Soko;
                    controller.CurrentCondition.Key2 = KomokuID.Syohin;

                    // H = product heading, D = transfer (the other warehouse), S = product total, F = warehouse total
                    System.Func<BESF300, string> text = r => (r.DataKubun == BESF300.DataKubunType.Key2Meisai ? "H" : r.DataKubun == BESF300.DataKubunType.Meisai ? "D"
                        : r.DataKubun == BESF300.DataKubunType.SyohinKei ? "S" : "F") + "/" + r.Key1Code + "/" + (r.DataKubun == BESF300.DataKubunType.Meisai ? r.SokoCode : r.Key2Code)
                        + "/" + r.Suryo.ToString("0");
                    // A new proxy from the factory calculates straight from the condition, without
                    // going through the screen.
                    BusinessEntityResult<List<BESF300>> rows = CPSF300Factory.Create().CalculateOutput(callerId, controller.CurrentCondition);
                    // Rows come out grouped by warehouse, then by product; each D row shows the
                    // other warehouse. For warehouse 01, A1 gives 10 and B1 gives 2, so F/01
                    // totals 12.
                    Assert.Equal("H/01/A1/0 D/01/02/10 S/01/A1/10 H/01/B1/0 D/01/02/2 S/01/B1/2 F/01//12 H/02/A1/0 D/02/01/3 S/02/A1/3 F/02//3",
                        string.Join(" ", rows.Target.Select(text)));
                    // Index 6 is F/01, the total of warehouse 01. Its amount is 1000 for A1 plus
                    // 600 for B1, which is 1600.
                    Assert.Equal(1600m, rows.Target[6].Kingaku);

                    // by receiving warehouse, without products: 02 received 12 from 01, 01 received 3 from 02
                    controller.CurrentCondition.Key1 = KomokuID.AiteSoko;
                    // Key 1 is now the other (receiving) warehouse and there is no key 2. The D
                    // rows then show SokoCode, the shipping side: key 01 holds slip 12 from 02,
                    // and key 02 holds both lines of slip 11 from 01.
                    controller.CurrentCondition.Key2 = KomokuID.None;
                    Assert.Equal("D/01/02/3 F/01//3 D/02/01/10 D/02/01/2 F/02//12",
                        string.Join(" ", CPSF300Factory.Create().CalculateOutput(callerId, controller.CurrentCondition).Target.Select(text)));

                    // Putting the first layout back means the screen and the PDF are made with the
                    // keys whose rows were checked first.
                    controller.CurrentCondition.Key1 = KomokuID.Soko;
                    controller.CurrentCondition.Key2 = KomokuID.Syohin;
                    controller.DisplayView();
                    Assert.NotNull(controller.ViewDocument);
                    Part008aTests.AssertPdf(controller.OutputToFile(pdf), pdf);
                    form.Close();
                });
        }
            [Fact]
        public void SF200ListsTheTransferLinesByShippingWarehouseAndPrintsThemToPdf()
        {
            Part008aTests.InDataArea(
                "INSERT INTO PelrinixEms VALUES (1, '01', '本社倉庫'), (1, '02', '第二倉庫');" +
                // 01 -> 02: A1 x10 and B1 x2 on one slip; 02 -> 01: A1 x3; 01 -> 02 in May (out of the period)
                "INSERT INTO PelrinixFurikae VALUES (1, 1, 11, 20240410, '01', '02', 'A1', '商品A1', NULL, NULL, NULL, NULL, 'L1', 20250101, 5, 0, 2, 0, 10, 0, '個', 100, 0, 1000, '補充')," +
                " (1, 2, 11, 20240410, '01', '02', 'B1', '商品B1', NULL, NULL, NULL, NULL, NULL, NULL, 0, 0, 0, 0, 2, 0, '箱', 300, 0, 600, NULL)," +
                " (2, 1, 12, 20240415, '02', '01', 'A1', '商品A1', NULL, NULL, NULL, NULL, NULL, NULL, 0, 0, 0, 0, 3, 0, '個', 100, 0, 300, NULL)," +
                " (3, 1, 13, 20240505, '01', '02', 'A1', '商品A1', NULL, NULL, NULL, NULL, NULL, NULL, 0, 0, 0, 0, 4, 0, '個', 100, 0, 400, NULL);",
                (callerId, host, pdf) =>
                {
                    // The dialog action does nothing, so the report opens with the dialog's
                    // defaults before the condition is overwritten below.
                    var form = Part008StockKeysTests.Launch<TORMETO.Pelrinix.Client.Report.SF200.MainForm>(host, "SF20001", callerId, dialog => { }, new List<string>());
                    var controller = (PelrinixReportControllerBase<BESF200Condition>)((PelrinixReportViewFormBase)form).ReportController;
                    controller.CurrentCondition.CalcDateFrom = new IntDate(20240401);
                    controller.CurrentCondition.CalcDateTo = new IntDate(20240430);
                    // TyoubaSokoKey1 groups the rows by shipping warehouse, so 01 holds slip 11
                    // and 02 holds slip 12.
                    controller.CurrentCondition.Key1 = KomokuID.TyoubaSokoKey1;
                    controller.CurrentCondition.Key2 = KomokuID.Nashi;

                    // D = transfer line (slip, receiving warehouse, product), T = warehouse total
                    System.Func<BESF200, string> text = r => r.DataKubun == BESF200.DataKubunType.明細
                        ? "D/" + r.Key1Code + "/" + r.DenpyoNo + "/" + r.NyukaSoko + "/" + r.SyohinCode + "/" + r.Kingaku.ToString("0")
                        : (r.DataKubun == BESF200.DataKubunType.全体 ? "T/" : "?/") + r.Key1Code + "/" + r.Suryo.ToString("0") + "/" + r.Kingaku.ToString("0");
                    BusinessEntityResult<List<BESF200>> rows = CPSF200Factory.Create().CalculateOutput(callerId, controller.CurrentCondition);
                    // The T row of 01 holds the quantity 10 + 2 = 12 and the amount 1000 + 600 =
                    // 1600. The D rows carry the receiving warehouse from NyukaSoko.
                    Assert.Equal("D/01/11/02/A1/1000 D/01/11/02/B1/600 T/01/12/1600 D/02/12/01/A1/300 T/02/3/300", string.Join(" ", rows.Target.Select(text)));
                    // The first line keeps its lot number, lot limit and remark, and its key name
                    // comes from the kind-1 warehouse rows in PelrinixEms.
                    Assert.Equal(new object[] { "L1", 20250101, "補充", "本社倉庫" }, new object[] { rows.Target[0].LotNo, (int)rows.Target[0].LotLimit, rows.Target[0].Biko, rows.Target[0].Key1Mei1 });

                    // by the receiving warehouse: 01 received A1 from 02, 02 received both lines of slip 11
                    controller.CurrentCondition.Key1 = KomokuID.SokoCode;
                    // With SokoCode as key 1, slip 12 moves under 01 and slip 11 under 02.
                    Assert.Equal("D/01/12/01/A1/300 T/01/3/300 D/02/11/02/A1/1000 D/02/11/02/B1/600 T/02/12/1600",
                        string.Join(" ", CPSF200Factory.Create().CalculateOutput(callerId, controller.CurrentCondition).Target.Select(text)));

                    // A product-class second key is set for the screen and the print, which are
                    // only checked for existing.
                    controller.CurrentCondition.Key1 = KomokuID.TyoubaSokoKey1;
                    controller.CurrentCondition.Key2 = KomokuID.SyohinBunruiCode;
                    controller.DisplayView();
                    Assert.NotNull(controller.ViewDocument);
                    Part008aTests.AssertPdf(controller.OutputToFile(pdf), pdf);
                    form.Close();
                });
        }

        /// <summary>
        /// キャンセル on the condition dialog SF300 opens with: the empty screen shows no calculating bar, F9/F10 are grey and F10 prints nothing;
        /// F5 calculates, shows the rows and F10 is on again.
        /// </summary>
        [Fact]
        public void SF300CancelledAtOpeningPrintsNothingUntilARecalculationShowsRows()
        {
            Part008Tests.InDataArea(20260401, Part008OutputKeysTests.Seed("purchase-stock-dec.txt"), (callerId, host, pdf) =>
            {
                // The launch goes through the menu node, so the report opens the same way it does
                // for a user.
                var menu = host.ClientManager.MenuConfig.FindMenuNode(node => node.ProgramId == "SF30001");
                Assert.Empty(Part008H7300Tests.Answering(() => host.LaunchClient(new TORMETO.BaseFramework.Menu.ClientLaunchInfo { MenuNode = menu, CallerId = callerId }), dialog =>
                {
                    // Only the report's condition dialog is handled here; the callback returns
                    // false for any other dialog.
                    if (!(dialog is PelrinixReportConditionDialogBase))
                    {
                        return false;
                    }
                    // キャンセル is found by its caption among every nested control, because the button
                    // need not be a direct child of the dialog.
                    Part004bTests.AllControls(dialog).OfType<Button>().First(b => b.Text == "キャンセル").PerformClick();
                    return true;
                }));
                // Cancelling the dialog still leaves exactly one report view open, with an empty
                // screen.
                var form = Application.OpenForms.OfType<PelrinixReportViewFormBase>().Single();
                Assert.False(form.ProgressBarVisible);
                Assert.False(Part004A1D0Tests.FunctionKey(form, Keys.F9).Enabled || Part004A1D0Tests.FunctionKey(form, Keys.F10).Enabled);
                // F10 gives no message and writes no file while the screen has no rows.
                Assert.Empty(Part008OutputKeysTests.Press(form, Keys.F10, pdf));
                Assert.False(System.IO.File.Exists(pdf));
                // F5 recalculates with the dialog's condition, which fills the grid and turns F10
                // back on.
                Part004A1D0Tests.Press(form, Keys.F5);
                Assert.NotEqual(0, Part008ScreenTests.Grid(form).DataRowCount);
                Assert.True(Part004A1D0Tests.FunctionKey(form, Keys.F10).Enabled);
                form.Close();
            });
        }

        [Fact]
        public void SF200PrintsTheOtherWarehouseUnderTheScreensCaptionAndSF300ItsPeriodOnThePage()
        {
            // The item-name initial data script from the output folder's config is added to the
            // seed, so the captions are present.
            Part008Tests.InDataArea(20260401, Part008OutputKeysTests.Seed("purchase-stock-dec.txt")
                + System.IO.File.ReadAllText(System.IO.Path.Combine(System.AppDomain.CurrentDomain.BaseDirectory, "config", "Acc20", "Scripts", "PelrinixKomokuName.InitialData.sql")), (callerId, host, pdf) =>
            {
                // 振替日 12/01-12/31 in the dialog as the launcher opens it (毎 なし), F10: transfer 11 goes from 01 to 02
                foreach (string programId in new[] { "SF20001", "SF30001" })
                {
                    var form = Part008Tests.LaunchView<PelrinixReportViewFormBase>(host, programId, callerId, dialog =>
                    {
                        var dates = (TormetoRangeDate)dialog.Controls.Find("RangeDate", true).Single();
                        dates.FromIntDate = new IntDate(20261201);
                        dates.ToIntDate = new IntDate(20261231);
                    });
                    TormetoView view = Part008ScreenTests.Grid(form);
                    // Only SF20001 records the caption over the other-warehouse column and that
                    // column's non-blank cells joined by '|'. SF30001 gets null, so the caption
                    // and row checks further down are skipped for it.
                    string[] screen = programId == "SF20001" ? new[] { view.HeadColumns["KoteiColumn"].Cells["AiteSokoCodeCell"].CellStyle.FixText, string.Join("|", Part008ScreenTests.Column(view, "AiteSokoCodeCell").Select(text => text.Trim()).Where(text => text.Length > 0)) } : null;
                    // The old file is removed first, so the checks below read only what this F10
                    // writes.
                    System.IO.File.Delete(pdf);
                    Assert.Empty(Part008OutputKeysTests.Press(form, Keys.F10, pdf));
                    form.Close();
                    // the period at SF300's top right lies on the page
                    Assert.Empty(PdfText.OffPage(pdf));
                    if (screen != null)
                    {
                        // on 01's page the other warehouse, 02, under the screen's caption 倉庫
                        Assert.Equal(new[] { "倉庫", "02" }, screen);
                        // The header row and the row for transfer 11 are matched as whole text
                        // lines taken from the PDF.
                        List<string> rows = PdfText.Rows(pdf);
                        Assert.Contains("振替日 伝票No 倉庫 商      品 数　量 単位 単　価 金　額", rows);
                        Assert.Contains("2026/12/10 11 02 商品A1 5 個 300 1,500", rows);
                    }
                }
            });
        }
    }
}
