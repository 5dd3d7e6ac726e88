using System;
using System.Linq;
using System.Reflection;
using TORMETO.BaseFramework;
using TORMETO.Pelrinix.BusinessEntity;
using TORMETO.Pelrinix.Common;
using Xunit;

namespace TORMETO.Acc.Journal.Tests
{
    /// <summary>
    /// Part 008, C4300 (得意先別仕入先別売上仕入集計表) launched from the menu: the screen's 税込区分 column says 税抜 on the
    /// lines the PDF prints as 税抜.
    /// </summary>
    public class Part008C4300Tests
    {
        [Fact]
        public void C4300ShowsTheTaxTypeThePdfPrints()
        {
            Part008aTests.InDataArea(
                "INSERT INTO PelrinixTokuisaki VALUES ('000001', '一番商店', NULL, NULL, NULL);" +
                "INSERT INTO PelrinixShiresaki VALUES ('000009', '九番物産', NULL, NULL, NULL);" +
                "INSERT INTO PelrinixDoji (DojiId, DenpyoNo, SyoriKubun, Uriagebi, Shirebi, UriageNo, ShireNo, TokuisakiCode, SeikyusakiCode, ShiresakiCode) VALUES" +
                " (1, 11, 2, 20240410, 20240410, 101, 201, '000001', '000001', '000009');" +
                "INSERT INTO PelrinixDojiMeisai VALUES" +
                " (1, 1, 0, 1, 1, 0, 'A1', '商品A1', NULL, NULL, NULL, NULL, NULL, 0, 0, 0, NULL, 0, 0, 0, 10, '個', 0, NULL, 500, 5000, 500, 300, 0, 0, NULL, 0, 0, 0, 10, '個', 0, NULL, 300, 3000, 300, 0, 0, 0, 0, 0, 0, 0, 0, 0, NULL, NULL);",
                (callerId, host, pdf) =>
                {
                    var form = Part008Tests.LaunchView<TORMETO.Pelrinix.Client.Report.C4300.MainForm>(host, "C4300", callerId);
                    var controller = (PelrinixReportControllerBase<BEC4300Condition>)((PelrinixReportViewFormBase)form).ReportController;
                    controller.CurrentCondition.CalcDateFrom = new IntDate(20240401);
                    controller.CurrentCondition.CalcDateTo = new IntDate(20240430);
                    controller.CurrentCondition.DenpyoTarget = DenpyoTarget.Uriage;
                    controller.CurrentCondition.Key1 = KomokuID.None;
                    controller.CurrentCondition.Key2 = KomokuID.Tokuisaki;
                    controller.CurrentCondition.Key3 = KomokuID.Syohin;
                    controller.DisplayView();

                    var view = ((TORMETO.Pelrinix.UIParts.Table.PelrinixInquiryTable)typeof(PelrinixReportViewFormBase).GetField("PelrinixInquiryTable", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(form)).ViewMain;
                    Assert.Equal("税抜", string.Join(" ", Enumerable.Range(0, view.DataRowCount).Select(row => Convert.ToString(view.GetCellValue(row, "ZeikomiKubun"))).Where(text => text != string.Empty)));
                    controller.OutputCondition.OtherOutputCondition.IsTabular = true;
                    Part008aTests.AssertPdf(controller.OutputToFile(pdf), pdf);
                    Assert.Contains("税抜", PdfText.Read(pdf));
                    form.Close();
                });
        }
    }
}
