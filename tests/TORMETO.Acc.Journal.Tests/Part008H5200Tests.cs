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
    /// H5200 請求一覧表: launched from the menu into a data area with bills, receipts and sales, its rows
    /// checked (previous bill, receipts, carried-over, sales, tax, this bill, period total) and printed to PDF.
    /// </summary>
    public class Part008H5200Tests
    {
        private const string Bills =
            "INSERT INTO PelrinixTokuisaki (TokuisakiCode, TokuisakiMei1, KaisyuHoho) VALUES ('000001', '一番商店', 1), ('000002', '二番百貨店', 0);" +
            // 000001: billed 1100 on 3/31, received 300 in April, billed 550 more on 4/30; 000002 owes nothing on 4/30
            "INSERT INTO PelrinixSeikyu VALUES ('000001', 20240331, 0, 1100, 20240430), ('000001', 20240430, 800, 550, 20240531), ('000002', 20240430, 0, 0, 20240531);" +
            "INSERT INTO PelrinixNyukin VALUES (1, 1, 20240415, '000001', 300);" +
            "INSERT INTO PelrinixUriage VALUES (1, 1, 20240310, '000001', 'S1', 1000, 100), (2, 1, 20240410, '000001', 'S1', 500, 50);";

        [Fact]
        public void H5200ListsTheBillsOfTheCustomersAndPrintsThemToPdf()
        {
            Part008hTests.InDataArea(
                Bills,
                (callerId, host) =>
                {
                    // in the condition dialog the user picks 得意先の請求日一覧 and the bill dates of March and April (the closing-day
                    // way needs a closing day in the masters)
                    var form = Part008Tests.LaunchView<TORMETO.Pelrinix.Client.Report.H5200.MainForm>(host, "H5200", callerId, dialog =>
                    {
                        ((System.Windows.Forms.RadioButton)dialog.Controls.Find("RadioButtonSeikyubi", true)[0]).Checked = true;
                        var range = (TORMETO.Controls.TormetoRangeDate)dialog.Controls.Find("RangeDate", true)[0];
                        range.FromIntDate = new IntDate(20240301);
                        range.ToIntDate = new IntDate(20240430);
                    });
                    var controller = (PelrinixReportControllerBase<BEH5200Condition>)form.ReportController;

                    // on the screen: 000001's two bills (the second without the customer), then the period total
                    var shown = ((TORMETO.Pelrinix.Client.Report.H5200.ViewDocument)form.ViewDocument).ReportResult;
                    Assert.Equal("000001:20240331:0/0/0/1000/100/1100 :20240430:1100/300/800/500/50/1350 :20240430:1100/300/800/1500/150/2450",
                        string.Join(" ", shown.Select(r => r.TokuisakiCode + ":" + (int)r.SeikyuKikanSyuryo + ":" + r.ZenkaiSeikyugaku.ToString("0") + "/" + r.Nyukingaku.ToString("0") + "/" +
                            r.KurikoshiKingaku.ToString("0") + "/" + r.Uriagedaka.ToString("0") + "/" + r.SyohizeiTo.ToString("0") + "/" + r.SeikyuZandaka.ToString("0"))));
                    Assert.Equal(BEH5200.DataKubunType.KikanGokeiRow, shown.Last().DataKubun);
                    // the grid shows the amounts as 今回請求額 is shown, grouped and without the stored decimals
                    var view = ((TORMETO.Pelrinix.UIParts.Table.PelrinixInquiryTable)typeof(PelrinixReportViewFormBase).GetField("PelrinixInquiryTable", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).GetValue(form)).ViewMain;
                    Assert.Equal("1,100/300/800/1,500/2,450", string.Join("/", new[] { "ZenkaiSeikyugakuCell", "NyukinGakuCell", "KurikoshiKingakuCell", "UriagedakaCell", "SeikyuZandakaCell" }.Select(n => view.GetFormatCellString(2, n).Trim())));

                    // a customer with nothing to bill comes only when asked for; the bill-date range picks the bills
                    BEH5200Condition condition = controller.CurrentCondition;
                    condition.IsZandakaNashiTokuisaki = true;
                    Assert.Equal("000001 000001 000002 ", string.Join(" ", CPH5200Factory.Create().CalculateOutput(callerId, condition).Target.Select(r => r.TokuisakiCode)));
                    condition.IsZandakaNashiTokuisaki = false;
                    Assert.Equal(OutputTargetTMSJ.Seikyubi, condition.OutputTarget);
                    condition.SeikyubiFrom = new IntDate(20240401);
                    condition.SeikyubiTo = new IntDate(20240430);
                    Assert.Equal(new[] { 1350m, 1350m }, CPH5200Factory.Create().CalculateOutput(callerId, condition).Target.Select(r => r.SeikyuZandaka));
                    condition.Key1 = KomokuID.Tani_kmn;
                    Assert.Equal(BusinessStatus.Error, CPH5200Factory.Create().CalculateOutput(callerId, condition).Status);
                    condition.Key1 = KomokuID.None;

                    string pdf = Path.Combine(Path.GetTempPath(), "h5200_" + Guid.NewGuid().ToString("N") + ".pdf");
                    try
                    {
                        Part008aTests.AssertPdf(controller.OutputToFile(pdf), pdf);
                        string text = PdfText.Read(pdf);
                        Assert.Contains("一番商店", text);
                        Assert.Contains("1,350", text);
                        Assert.Contains("【請求期間計】", text);
                        // 税込 display: the 内消費税等 column carries the tax (50 on the April bill)
                        condition.UriagedakaType = AmountDisplayType.Included;
                        Part008aTests.AssertPdf(controller.OutputToFile(pdf), pdf);
                        Assert.Contains("550\n50\n1,350", PdfText.Read(pdf).Replace("\r", ""));
                    }
                    finally
                    {
                        File.Delete(pdf);
                    }
                    form.Close();
                });
        }
    }
}
