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
    /// S5400 支払予定表: launched from the launcher's menu into a data area made by Part008hTests.InDataArea, its condition
    /// dialog answered, calculated through the client proxy, shown and printed to PDF by the report's own controller.
    /// </summary>
    public class Part008S5400Tests
    {
        [Fact]
        public void S5400ListsTheSettlementsDueInThePeriodByPaymentKindAndPrintsThemToPdf()
        {
            Part008hTests.InDataArea(
                // S01 pays by transfer (5), S02 in cash (3) by hand (0), S03 by bill (1)
                "INSERT INTO PelrinixShiresaki VALUES ('S01', '一番物産', NULL, NULL, NULL, 5, 2), ('S02', '二番工業', NULL, NULL, NULL, 3, 0), ('S03', '三番商事', NULL, NULL, NULL, 1, 1);" +
                // settlements to 3/31 due on 4/30; S01's next one (to 4/30) is due on 5/31, after the period
                "INSERT INTO PelrinixShiharaiSeisan VALUES ('S01', 20240331, 20240430, 0, 1000, 0), ('S01', 20240430, 20240531, 1000, 2000, 1000)," +
                " ('S02', 20240331, 20240430, 100, 800, 100), ('S03', 20240331, 20240430, 0, 300, 0);" +
                // S01 paid 600 by transfer after its 3/31 settlement
                "INSERT INTO PelrinixShiharaiTegata VALUES (1, 1, 20240415, 'S01', 5, 20240415, 600, NULL, NULL, 0, 0, NULL, NULL, NULL, NULL);",
                (callerId, host) =>
                {
                    var form = Part008hTests.LaunchView<TORMETO.Pelrinix.Client.Report.S5400.MainForm>(host, "S5400", callerId);
                    var controller = (PelrinixReportControllerBase<BES5400Condition>)form.ReportController;
                    controller.CurrentCondition.CalcDateFrom = new IntDate(20240401);
                    controller.CurrentCondition.CalcDateTo = new IntDate(20240430);
                    controller.CurrentCondition.IsTegata = false;

                    // details (10) of the day, the day's total (20), the period total (50); S03 pays by bill, not chosen
                    Func<string> rows = () => string.Join(" ", CPS5400Factory.Create().CalculateOutput(callerId, controller.CurrentCondition).Target.Select(r =>
                        (int)r.DataKubun + "/" + r.ShiharaisakiCode + "/" + r.ShiharaiYoteigaku.ToString("0") + "/" + r.Furikomi.ToString("0") + "/"
                        + r.Genkin.ToString("0") + "/" + r.MibaraiZandaka.ToString("0")));
                    Assert.Equal("10/S01/1000/1000/0/400 10/S02/800/0/800/800 20//1800/1000/800/1200 50//1800/1000/800/1200", rows());

                    controller.DisplayView();
                    var view = (TORMETO.Pelrinix.Client.Report.S5400.ViewDocument)controller.ViewDocument;
                    Assert.Equal(4, view.ReportResult.Count);
                    string pdf = Path.Combine(Path.GetTempPath(), "s5400" + Guid.NewGuid().ToString("N") + ".pdf");
                    try
                    {
                        Part008aTests.AssertPdf(controller.OutputToFile(pdf), pdf);
                    }
                    finally
                    {
                        File.Delete(pdf);
                    }

                    // it does not add up by classification
                    controller.CurrentCondition.Key1 = KomokuID.地区;
                    Assert.True(CPS5400Factory.Create().CalculateOutput(callerId, controller.CurrentCondition).Status == BusinessStatus.Error);
                    form.Close();
                });
        }
    }
}
