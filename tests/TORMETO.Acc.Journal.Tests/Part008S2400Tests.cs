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
    /// S2400 出荷一覧表 (008c, session 6) on the PostgreSQL that scripts/start-postgres.sh starts: launched from the menu into a
    /// data area created through the framework, its condition dialog answered, its rows checked, shown and printed to PDF.
    /// </summary>
    public class Part008S2400Tests
    {
        [Fact]
        public void S2400TotalsTheShipmentsByCustomerAndProductAndPrintsThemToPdf()
        {
            Part008hTests.InDataArea(
                "INSERT INTO PelrinixTokuisaki VALUES ('000001', '一番商店', NULL, NULL, NULL), ('000002', '二番百貨店', '本店', NULL, NULL);" +
                "INSERT INTO PelrinixSyohin (SyohinCode, SyohinMei, SyohinMei2) VALUES ('P1', '商品一', '一の名前２');" +
                // slip 11 (two lines) and 12 to 000001, slip 13 to 000002; slip 14 is shipped in May. P2 is not in the product master.
                "INSERT INTO PelrinixSyuka VALUES" +
                " (1, 1, 11, 20240405, '000001', 'B1', 'T1', 'S1', NULL, 'P1', '商品一', '一の名前２', NULL, NULL, NULL, NULL, 0, 0, 0, 10, 0, '個', 100, 0, 1000, 100, NULL)," +
                " (1, 2, 11, 20240405, '000001', 'B1', 'T1', 'S1', NULL, 'P2', '商品二', NULL, NULL, NULL, NULL, NULL, 0, 0, 0, 5, 0, '個', 100, 0, 500, 50, NULL)," +
                " (2, 1, 12, 20240410, '000001', 'B1', 'T1', 'S1', NULL, 'P1', '商品一', '一の名前２', NULL, NULL, NULL, NULL, 0, 0, 0, 20, 0, '個', 100, 0, 2000, 200, NULL)," +
                " (3, 1, 13, 20240415, '000002', 'B1', 'T1', 'S1', NULL, 'P2', '商品二', NULL, NULL, NULL, NULL, NULL, 0, 0, 0, 3, 0, '個', 100, 0, 300, 30, NULL)," +
                " (4, 1, 14, 20240505, '000002', 'B1', 'T1', 'S1', NULL, 'P2', '商品二', NULL, NULL, NULL, NULL, NULL, 0, 0, 0, 9, 0, '個', 100, 0, 900, 90, NULL);",
                (callerId, host) =>
                {
                    var form = Part008hTests.LaunchView<TORMETO.Pelrinix.Client.Report.S2400.MainForm>(host, "S240001", callerId);
                    var controller = (PelrinixReportControllerBase<BES2400Condition>)form.ReportController;
                    BES2400Condition condition = controller.CurrentCondition;
                    condition.CalcDateFrom = new IntDate(20240401);
                    condition.CalcDateTo = new IntDate(20240430);
                    // H = key-2 heading, D = row of key 3, X = managed-out product, K = key-2 total, T = period total
                    Func<string> rows = () =>
                    {
                        BusinessEntityResult<List<BES2400>> result = CPS2400Factory.Create().CalculateOutput(callerId, condition);
                        Assert.True(result.Status == BusinessStatus.Ok, result.ErrorMessage);
                        return string.Join(" ", result.Target.Select(r =>
                            (r.DataKubun == BES2400.DataKubunType.Key2Header ? "H" + r.Key2Code
                            : r.DataKubun == BES2400.DataKubunType.Data ? "D" + r.Key3Code
                            : r.DataKubun == BES2400.DataKubunType.KanriGaiMeisai ? "X" + r.Key3Code
                            : r.DataKubun == BES2400.DataKubunType.Key2Total ? "K"
                            : r.DataKubun == BES2400.DataKubunType.KikanTotal ? "T" : "?")
                            + "/" + r.Syukasu.ToString("0") + "/" + r.Kingaku.ToString("0")));
                    };

                    // by customer (the first layout): April's shipments only
                    Assert.Equal("D000001/35/3500 D000002/3/300 T/38/3800", rows());
                    string pdf = Path.Combine(Path.GetTempPath(), "s2400" + Guid.NewGuid().ToString("N") + ".pdf");
                    try
                    {
                        Part008aTests.AssertPdf(controller.OutputToFile(pdf), pdf);
                        File.Delete(pdf);

                        // products of each customer: P2 has no master, so it is a managed-out row; printed with the product layout
                        condition.Key2 = KomokuID.Tokuisaki;
                        condition.Key3 = KomokuID.Syohin;
                        condition.IsSyohinMei2 = true;
                        Assert.True(condition.InjiTypeSyohin);
                        Assert.Equal("H000001/0/0 DP1/30/3000 XP2/5/500 K/35/3500 H000002/0/0 XP2/3/300 K/3/300 T/38/3800", rows());
                        Part008aTests.AssertPdf(controller.OutputToFile(pdf), pdf);
                    }
                    finally
                    {
                        File.Delete(pdf);
                    }

                    // on the screen: the product rows, each with its name-2 line
                    controller.DisplayView();
                    var shown = ((TORMETO.Pelrinix.Client.Report.S2400.ViewDocument)form.ViewDocument).ReportResult;
                    Assert.Equal(new[] { "P1", "一の名前２", "P2", "", "P2", "" },
                        shown.Where(r => r.DataKubun == BES2400.DataKubunType.Data || r.DataKubun == BES2400.DataKubunType.KanriGaiMeisai
                            || r.DataKubun == BES2400.DataKubunType.Key3SyohinMei2)
                            .Select(r => r.DataKubun == BES2400.DataKubunType.Key3SyohinMei2 ? r.SyohinMei2 : r.Key3Code));
                    form.Close();
                });
        }
    }
}
