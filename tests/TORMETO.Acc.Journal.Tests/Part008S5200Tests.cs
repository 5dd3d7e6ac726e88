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
    /// S5200 仕入先精算一覧表: launched from the menu into a data area with a supplier's settlements, purchase slips and
    /// payments; its rows checked (balance brought forward, payments, carried over, purchases by tax rate, balance), a row's zoom (the
    /// supplier's payment statement) opened, and printed to PDF.
    /// </summary>
    public class Part008S5200Tests
    {
        [Fact]
        public void S5200ListsASuppliersSettlementOfThePaymentClosingDayTypedInItsConditionDialog()
        {
            Part008hTests.InDataArea(
                "INSERT INTO PelrinixShiresaki (ShiresakiCode, ShiresakiMei1) VALUES ('S01', '一番物産');" +
                "INSERT INTO PelrinixShiharaiSeisan VALUES ('S01', 20240331, 20240430, 0, 0, 0), ('S01', 20240430, 20240531, 1000, 0, 0);" +
                // the payments' closing day 31 and its settlement of April (system kind 1, as S5300 reads them)
                "INSERT INTO PelrinixShimebi VALUES (1, 31, '末日締'); INSERT INTO PelrinixShimebiRireki VALUES (1, 31, 20240401, 20240430);",
                (callerId, host) =>
                {
                    Part008H4500Tests.AnswerConditionDialog(() => Part008Tests.Launch<TORMETO.Pelrinix.Client.Report.S5200.MainForm>(host, "S5200", callerId), dialog =>
                    {
                        ((TORMETO.Controls.TormetoCodeSet)dialog.Controls.Find("CodeSetSmb", true)[0]).CodeText = "31";
                        ((System.Windows.Forms.CheckBox)dialog.Controls.Find("CheckBoxKikanShire", true)[0]).Checked = true; // no purchases, a balance
                    });
                    var form = System.Windows.Forms.Application.OpenForms.OfType<TORMETO.Pelrinix.Client.Report.S5200.MainForm>().Single();
                    var shown = ((TORMETO.Pelrinix.Client.Report.S5200.ViewDocument)form.ViewDocument).ReportResult;
                    Assert.Equal("S01:20240430:1000", string.Join(" ", shown.Where(r => r.DataKubun == BES5200.DataKubunType.MeisaiRow)
                        .Select(r => r.ShiharaisakiCode + ":" + (int)r.SeisanKikanSyuryo + ":" + r.ZengetsuZandaka.ToString("0"))));
                    form.Close();
                });
        }

        [Fact]
        public void S5200ListsTheSettlementsOfTheSuppliersAndPrintsThemToPdf()
        {
            Part008hTests.InDataArea(
                "INSERT INTO PelrinixShiresaki (ShiresakiCode, ShiresakiMei1) VALUES ('S01', '一番物産'), ('S02', '二番工業');" +
                // S01: settled to 3/31 with nothing owed, then to 4/30 with 1000 brought forward
                "INSERT INTO PelrinixShiharaiSeisan VALUES ('S01', 20240331, 20240430, 0, 0, 0), ('S01', 20240430, 20240531, 1000, 4596, 600);" +
                // slip 201 of S01 on 4/10 (10 % and 8 %), 202 of S02 (no settlement)
                "INSERT INTO PelrinixDoji (DojiId, DenpyoNo, SyoriKubun, Uriagebi, Shirebi, UriageNo, ShireNo, ShiresakiCode, TokuisakiCode) VALUES" +
                " (1, 11, 1, 20240410, 20240410, 101, 201, 'S01', NULL), (2, 12, 1, 20240410, 20240410, 102, 202, 'S02', NULL);" +
                "INSERT INTO PelrinixDojiMeisai VALUES" + Line(1, 1, "A1", 10, 3000, 300) + "," + Line(1, 2, "B1", 4, 1200, 96) + "," + Line(2, 1, "A1", 5, 500, 50) + ";" +
                // S01 paid 600 by transfer on 4/15
                "INSERT INTO PelrinixShiharaiTegata VALUES (31, 1, 20240415, 'S01', 5, 20240415, 600, NULL, '四月分', 0, 0, NULL, NULL, NULL, NULL);",
                (callerId, host) =>
                {
                    // in the condition dialog the user picks 支払先の精算日一覧 and the settlement dates of March and April
                    var form = Part008Tests.LaunchView<TORMETO.Pelrinix.Client.Report.S5200.MainForm>(host, "S5200", callerId, dialog =>
                    {
                        ((System.Windows.Forms.RadioButton)dialog.Controls.Find("RadioButtonSeisanbi", true)[0]).Checked = true;
                        var range = (TORMETO.Controls.TormetoRangeDate)dialog.Controls.Find("RangeDate", true)[0];
                        range.FromIntDate = new IntDate(20240301);
                        range.ToIntDate = new IntDate(20240430);
                    });
                    var controller = (PelrinixReportControllerBase<BES5200Condition>)form.ReportController;

                    // on the screen: S01's April settlement (1000 - 600 paid + 4200 + 396 bought = 4996), then the period total
                    var shown = ((TORMETO.Pelrinix.Client.Report.S5200.ViewDocument)form.ViewDocument).ReportResult;
                    Assert.Equal("S01:20240430:1000/600/400/4200/396/4596/4996 :20240430:1000/600/400/4200/396/4596/4996",
                        string.Join(" ", shown.Where(r => !r.IsZeiUchiwake()).Select(r => r.ShiharaisakiCode + ":" + (int)r.SeisanKikanSyuryo + ":" + r.ZengetsuZandaka.ToString("0") + "/" +
                            r.Shiharaigaku.ToString("0") + "/" + r.KurikoshiKingaku.ToString("0") + "/" + r.Shiredaka.ToString("0") + "/" + r.SyohizeiTo.ToString("0") + "/" +
                            r.ZeikomiShiredaka.ToString("0") + "/" + r.SashihikiZandaka.ToString("0"))));

                    // the row's zoom: the supplier's payment statement of that settlement, with its balance boxes
                    BES5200Condition condition = controller.CurrentCondition;
                    using (var zoom = new TORMETO.Pelrinix.Client.Report.S5200.S5200ShiharaiDialog(shown.First(), condition)
                        { ProgramId = form.ProgramId, CallerId = form.CallerId, ClientGuid = form.ClientGuid, CallReceiver = form.CallReceiver })
                    {
                        zoom.Show(form);
                        DateTime deadline = DateTime.Now.AddSeconds(20);
                        while (DateTime.Now < deadline && !Part004bTests.AllControls(zoom).Any(c => c.Text == "4,996"))
                        {
                            System.Windows.Forms.Application.DoEvents();
                        }
                        Assert.Equal(new[] { "1,000", "600", "400", "4,200", "396", "4,596", "4,996" }, Part004bTests.AllControls(zoom).OfType<System.Windows.Forms.Label>().Select(c => c.Text).Where(t => t.Contains(",") || t == "600" || t == "400" || t == "396"));
                        zoom.Close();
                    }

                    // the purchases by tax rate, under the supplier and the period total
                    Assert.Equal("1:10/3000/300 1:8/1200/96 8:10/3000/300 8:8/1200/96", string.Join(" ", CPS5200Factory.Create().CalculateOutput(callerId, condition).Target
                        .Where(r => r.IsZeiUchiwake()).Select(r => (int)r.DataKubun + ":" + r.ZeiRitsu.ToString("0") + "/" + r.ShiredakaUchiwake.ToString("0") + "/" + r.SyohizeiToUchiwake.ToString("0"))));
                    // key 1 = supplier adds its total; a tax setting of the supplier (課税区分), which no table holds, is refused
                    condition.Key1 = KomokuID.Shiharaisaki;
                    Assert.Contains(CPS5200Factory.Create().CalculateOutput(callerId, condition).Target, r => r.DataKubun == BES5200.DataKubunType.Key1GokeiRow && r.SashihikiZandaka == 4996m);
                    condition.Key1 = KomokuID.KazeiKubun;
                    Assert.Equal(BusinessStatus.Warning, CPS5200Factory.Create().CalculateOutput(callerId, condition).Status);
                    condition.Key1 = KomokuID.None;

                    string pdf = Path.Combine(Path.GetTempPath(), "s5200_" + Guid.NewGuid().ToString("N") + ".pdf");
                    try
                    {
                        Part008aTests.AssertPdf(controller.OutputToFile(pdf), pdf);
                        string text = PdfText.Read(pdf);
                        Assert.Contains("一番物産", text);
                        Assert.Contains("4,996", text);
                        Assert.Contains("【精算期間計】", text);
                    }
                    finally
                    {
                        File.Delete(pdf);
                    }
                    form.Close();
                });
        }

        private static string Line(int dojiId, int gyo, string syohin, decimal suryo, decimal kingaku, decimal zei)
        {
            return string.Format(" ({0}, {1}, 0, 1, 1, 0, '{2}', '商品{2}', NULL, NULL, NULL, NULL, NULL, 0, 0, 0, NULL, 0, 0, 0, {3}, '個', 0, NULL, {4}, {5}, {6}, 0, 0," +
                " 0, NULL, 0, 0, 0, {3}, '個', 0, NULL, {4}, {5}, {6}, 0, 0, 0, 0, 0, 0, 0, 0, 0, NULL, NULL, NULL)", dojiId, gyo, syohin, suryo, kingaku / suryo, kingaku, zei);
        }
    }
}
