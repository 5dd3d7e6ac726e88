using System.Collections.Generic;
using System.Linq;
using TORMETO.BaseFramework;
using TORMETO.Pelrinix.BusinessEntity;
using TORMETO.Pelrinix.ClientProxy;
using TORMETO.Pelrinix.Common;
using Xunit;

namespace TORMETO.Acc.Journal.Tests
{
    /// <summary>
    /// Part 008 (S reports from SF300 down, helper h10): each report is launched from the menu into a data area
    /// (Part008aTests.InDataArea), its rows calculated through its client proxy, shown and printed to PDF through its controller.
    /// </summary>
    public class Part008S2Tests
    {
        [Fact]
        public void SF300ListsTheTransfersByWarehouseAndProductAndPrintsThemToPdf()
        {
            Part008aTests.InDataArea(
                "INSERT INTO PelrinixEms VALUES (1, '01', '本社倉庫'), (1, '02', '第二倉庫'), (1, '03', '第三倉庫');" +
                // 01 -> 02: A1 x10 and B1 x2; 02 -> 01: A1 x3; 01 -> 03: A1 x4 in May (out of the period)
                "INSERT INTO PelrinixFurikae VALUES (1, 1, 11, 20240410, '01', '02', 'A1', '商品A1', NULL, NULL, NULL, NULL, 10, 0, 1000)," +
                " (1, 2, 11, 20240410, '01', '02', 'B1', '商品B1', NULL, NULL, NULL, NULL, 2, 0, 600)," +
                " (2, 1, 12, 20240415, '02', '01', 'A1', '商品A1', NULL, NULL, NULL, NULL, 3, 0, 300)," +
                " (3, 1, 13, 20240505, '01', '03', 'A1', '商品A1', NULL, NULL, NULL, NULL, 4, 0, 400);",
                (callerId, host, pdf) =>
                {
                    var form = Part008Tests.LaunchView<TORMETO.Pelrinix.Client.Report.SF300.MainForm>(host, "SF30001", callerId);
                    var controller = (PelrinixReportControllerBase<BESF300Condition>)((PelrinixReportViewFormBase)form).ReportController;
                    controller.CurrentCondition.CalcDateFrom = new IntDate(20240401);
                    controller.CurrentCondition.CalcDateTo = new IntDate(20240430);
                    controller.CurrentCondition.Key1 = KomokuID.Soko;
                    controller.CurrentCondition.Key2 = KomokuID.Syohin;

                    // H = product heading, D = transfer (the other warehouse), S = product total, F = warehouse total
                    System.Func<BESF300, string> text = r => (r.DataKubun == BESF300.DataKubunType.Key2Meisai ? "H" : r.DataKubun == BESF300.DataKubunType.Meisai ? "D"
                        : r.DataKubun == BESF300.DataKubunType.SyohinKei ? "S" : "F") + "/" + r.Key1Code + "/" + (r.DataKubun == BESF300.DataKubunType.Meisai ? r.SokoCode : r.Key2Code)
                        + "/" + r.Suryo.ToString("0");
                    BusinessEntityResult<List<BESF300>> rows = CPSF300Factory.Create().CalculateOutput(callerId, controller.CurrentCondition);
                    Assert.Equal("H/01/A1/0 D/01/02/10 S/01/A1/10 H/01/B1/0 D/01/02/2 S/01/B1/2 F/01//12 H/02/A1/0 D/02/01/3 S/02/A1/3 F/02//3",
                        string.Join(" ", rows.Target.Select(text)));
                    Assert.Equal(1600m, rows.Target[6].Kingaku);

                    // by receiving warehouse, without products: 02 received 12 from 01, 01 received 3 from 02
                    controller.CurrentCondition.Key1 = KomokuID.AiteSoko;
                    controller.CurrentCondition.Key2 = KomokuID.None;
                    Assert.Equal("D/01/02/3 F/01//3 D/02/01/10 D/02/01/2 F/02//12",
                        string.Join(" ", CPSF300Factory.Create().CalculateOutput(callerId, controller.CurrentCondition).Target.Select(text)));

                    controller.CurrentCondition.Key1 = KomokuID.Soko;
                    controller.CurrentCondition.Key2 = KomokuID.Syohin;
                    controller.DisplayView();
                    Assert.NotNull(controller.ViewDocument);
                    Part008aTests.AssertPdf(controller.OutputToFile(pdf), pdf);
                    form.Close();
                });
        }
    }
}
