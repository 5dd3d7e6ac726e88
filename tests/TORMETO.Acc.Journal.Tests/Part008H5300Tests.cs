using System;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using TORMETO.Pelrinix.BusinessEntity;
using Xunit;

namespace TORMETO.Acc.Journal.Tests
{
    /// <summary>
    /// Part 008, H5300 (宛名ラベル（得意先）): launched from the launcher's menu into a data area made by Part008aTests.InDataArea,
    /// it lists the customers at once; the closing day chosen as its dialog does (with its latest billing period) narrows the list,
    /// "only customers invoiced in the period" narrows it further, and the labels print to PDF with the customer's name and honorific.
    /// </summary>
    [Collection("Part008a report log-on")]
    public class Part008H5300Tests
    {
        [Fact]
        public void H5300ListsTheCustomersByClosingDayAndPrintsTheirLabelsToPdf()
        {
            Part008aTests.InDataArea(
                "INSERT INTO PelrinixTokuisaki (TokuisakiCode, TokuisakiMei1, TokuisakiMei2, Jyusyo1, Jyusyo2, YubinBango, TelNo, SenpoTantosyaMei, Keisyo, Keisyo2, Shimebi)" +
                " VALUES ('T01', '一番商店', '営業部', '東京都千代田区1-1', '一番ビル', '1000001', '03-1111-1111', '山田', '御中', '様', 20)," +
                " ('T02', '二番百貨店', NULL, '大阪市北区2-2', NULL, '5300001', NULL, NULL, '様', NULL, 31)," +
                " ('T03', '三番商会', NULL, '名古屋市中区3-3', NULL, NULL, NULL, NULL, '御中', NULL, 20);" +
                "INSERT INTO PelrinixShimebi VALUES (0, 20, '20日締'), (0, 31, '末日締');" +
                "INSERT INTO PelrinixShimebiRireki VALUES (0, 20, 20240221, 20240320), (0, 20, 20240321, 20240420);" +
                "INSERT INTO PelrinixSeikyu VALUES ('T01', 20240420, 0, 1000, 20240531), ('T03', 20240320, 0, 500, 20240430);",
                (callerId, host, pdf) =>
                {
                    // a message box the screen shows (no data, an error) is closed and reported
                    var shown = new System.Collections.Generic.List<string>();
                    var timer = new System.Windows.Forms.Timer { Interval = 50 };
                    timer.Tick += (sender, e) => Application.OpenForms.Cast<Form>().Where(f => f.Visible && f.Modal).ToList()
                        .ForEach(f => { shown.Add(f.Text + ": " + string.Join(" ", f.Controls.Cast<Control>().Select(c => c.Text))); f.Close(); });
                    timer.Start();
                    var form = Part008Tests.Launch<TORMETO.Pelrinix.Client.Report.H5300.MainForm>(host, "H530001", callerId);
                    // the screen computes on showing (it sets LoadOnInit): every customer, ticked for output
                    for (DateTime deadline = DateTime.Now.AddSeconds(30); (form.ViewDocument == null || form.ViewDocument.H5300Result.Count == 0) && shown.Count == 0 && DateTime.Now < deadline; Thread.Sleep(10))
                    {
                        Application.DoEvents();
                    }
                    timer.Stop();
                    Assert.True(shown.Count == 0, string.Join(" / ", shown));
                    var controller = form.ReportController;
                    Assert.Equal("T01/T02/T03", string.Join("/", form.ViewDocument.H5300Result.Select(r => r.TokuisakiCode)));
                    Assert.True(form.ViewDocument.H5300Result.All(r => r.IsOutput));

                    // the closing day as the dialog checks it: known, and its latest billing period is taken
                    Assert.False(controller.GetSmb(15, false));
                    Assert.True(controller.GetSmb(20, false));
                    Assert.Equal(new[] { 20240321, 20240420 }, new[] { (int)controller.CurrentCondition.SeikyuKikanFrom, (int)controller.CurrentCondition.SeikyuKikanTo });
                    controller.DisplayView();
                    Assert.Equal("T01/T03", string.Join("/", form.ViewDocument.H5300Result.Select(r => r.TokuisakiCode)));
                    // only those invoiced in the period: T03's invoice is of the period before
                    controller.CurrentCondition.IsPrintedSeikyu = true;
                    controller.DisplayView();
                    Assert.Equal("T01", string.Join("/", form.ViewDocument.H5300Result.Select(r => r.TokuisakiCode)));

                    // printing takes the rows as the screen leaves them onto the 24-label sheet: name, contact and honorific
                    form.ViewDocument.H5300Result[0].OutputCount = 2;
                    controller.ViewDataList.Clear();
                    controller.ViewDataList.AddRange(form.ViewDocument.H5300Result);
                    controller.CurrentCondition.IsSenpoTantosya = true;
                    Assert.Equal(BEH5300.PrintType.A4連続, controller.CurrentCondition.PrintType);
                    Part008aTests.AssertPdf(controller.OutputToFile(pdf), pdf);
                    string text = PdfText.Read(pdf);
                    Assert.Contains("一番商店", text);
                    Assert.Contains("  山田 様", text);
                    Assert.Contains("〒100-0001", text);
                    form.Close();
                });
        }
    }
}
