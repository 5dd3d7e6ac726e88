using System.Linq;
using TORMETO.BaseFramework;
using TORMETO.Pelrinix.BusinessEntity;
using TORMETO.Pelrinix.ClientProxy;
using TORMETO.Pelrinix.Common;
using Xunit;

namespace TORMETO.Acc.Journal.Tests
{
    /// <summary>
    /// SA400 商品別・在庫一覧表 on the PostgreSQL that scripts/start-postgres.sh starts: launched from the menu into a data area
    /// made by Part008aTests.InDataArea, calculated through the client proxy, shown and printed to PDF by its own controller.
    /// </summary>
    [Collection("Part008a report log-on")]
    public class Part008SA400Tests
    {
        [Fact]
        public void SA400ValuesTheStockByWarehouseAndByProductCategory()
        {
            Part008aTests.InDataArea(
                "UPDATE PelrinixSysInfo SET ZaikoKanri = 1, ZaiYMDFrom = 20240401, ZaiYMDTo = 20240415;" +
                "INSERT INTO PelrinixEms VALUES (1, '01', '本社倉庫'), (1, '02', '第二倉庫'), (12, 'K1', '食品');" +
                "INSERT INTO PelrinixSyohin (SyohinCode, SyohinMei, SyohinKubun1) VALUES ('A1', '商品A1', 'K1'), ('B1', '商品B1', 'K1');" +
                // A1: 20 at 100 and 5 at 130 in 01 (valued at their weighted average 106), 4 at 100 in 02; B1: 5 at 50 in 02
                "INSERT INTO PelrinixZaiko (SokoCode, SyohinCode, LotNo, SyohinMei, Tani, Suryo, SuryoKeta, HyokaTanka, TankaKeta) VALUES" +
                " ('01', 'A1', '', '商品A1', '個', 20, 0, 100, 0), ('01', 'A1', 'L2', '商品A1', '個', 5, 0, 130, 0)," +
                " ('02', 'A1', '', '商品A1', '個', 4, 0, 100, 0), ('02', 'B1', '', '商品B1', '箱', 5, 0, 50, 0);" +
                "INSERT INTO PelrinixSyuka (DenpyoId, Gyo, DenpyoNo, Syukabi, SyukasakiCode, SokoCode, SyohinCode, LotLimit, Irisu, Hakosu, Suryo, SuryoKeta, Tanka, TankaKeta, Kingaku, Zeigaku) VALUES" +
                " (1, 1, 101, 20240410, 'T1', '01', 'A1', 0, 0, 0, 5, 0, 100, 0, 500, 50), (2, 1, 102, 20240420, 'T1', '01', 'A1', 0, 0, 0, 3, 0, 100, 0, 300, 30);",
                (callerId, host, pdf) =>
                {
                    var form = Part008Tests.LaunchView<TORMETO.Pelrinix.Client.Report.SA400.MainForm>(host, "SA40001", callerId);
                    var controller = (PelrinixReportControllerBase<BESA400Condition>)((PelrinixReportViewFormBase)form).ReportController;
                    var condition = controller.CurrentCondition;
                    // with stock control on the report opens ordered by warehouse, then product
                    Assert.True(condition.Order == PelrinixOrderType.Zaiko && (int)condition.Order == 137);
                    System.Func<string> rows = () => string.Join(" ", CPSA400Factory.Create().CalculateOutput(callerId, condition).Target.Select(r =>
                        (int)r.DataKubun + "/" + r.Key1Code + "/" + r.Key2Code + "/" + r.Key3Code + "/" + r.KurikoshiZaiko.ToString("0") + "/" + r.Syukasu.ToString("0")
                        + "/" + r.Zaikosu.ToString("0") + "/" + r.HyokaTanka.ToString("0") + "/" + r.ZaikoKingaku.ToString("0")));

                    // by warehouse: A1 in 01 is 25 now, 3 shipped after the period (28 at its end) and 5 in it: 33 carried over
                    condition.CalcType = SokoCalcType.Each;
                    condition.Key2 = KomokuID.Nashi;
                    condition.Key3 = KomokuID.Syohin;
                    Assert.Equal("0/01//A1/33/5/28/106/2968 3/01///33/5/28/106/2968 0/02//A1/4/0/4/100/400 0/02//B1/5/0/5/50/250 3/02///9/0/9/72/650", rows());
                    // by product category 1, its warehouses
                    condition.Order = KomokuID.Key138;
                    condition.Key1 = KomokuID.Syohin1;
                    Assert.Equal("0/K1//01/33/5/28/106/2968 0/K1//02/9/0/9/72/650 3/K1///42/5/37/98/3618", rows());

                    // all warehouses added up, under headings of product category 1 with their totals
                    condition.Order = KomokuID.Key137;
                    condition.CalcType = SokoCalcType.AllSoko;
                    condition.Key2 = KomokuID.Syohin1;
                    Assert.Equal("1//K1//0/0/0/0/0 0//K1/A1/37/5/32/105/3368 0//K1/B1/5/0/5/50/250 2//K1//42/5/37/98/3618 3////42/5/37/98/3618", rows());

                    // on the screen: one tree node a warehouse, the first shows its product and its total; then printed to PDF
                    condition.CalcType = SokoCalcType.Each;
                    condition.Key2 = KomokuID.Nashi;
                    controller.DisplayView();
                    var view = (TORMETO.Pelrinix.Client.Report.SA400.ViewDocument)controller.ViewDocument;
                    Assert.Equal(5, view.Result.Count);
                    Part008aTests.AssertPdf(controller.OutputToFile(pdf), pdf);
                    form.Close();
                });
        }
    }
}
