using System;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using TORMETO.BaseFramework;
using TORMETO.Pelrinix.BusinessEntity;
using Xunit;

namespace TORMETO.Acc.Journal.Tests
{
    /// <summary>
    /// Part 008, S5300 (宛名ラベル（仕入先）): launched from the launcher's menu into a data area made by Part008aTests.InDataArea,
    /// it lists the suppliers at once; the closing day chosen as its dialog does narrows the list, and the labels print to PDF.
    /// </summary>
    [Collection("Part008a report log-on")]
    public class Part008S5300Tests
    {
        [Fact]
        public void S5300ListsTheSuppliersByClosingDayAndPrintsTheirLabelsToPdf()
        {
            Part008aTests.InDataArea(
                "INSERT INTO PelrinixShiresaki (ShiresakiCode, ShiresakiMei1, ShiresakiMei2, Jyusyo1, Jyusyo2, YubinBango, TelNo, SenpoTantosyaMei, Keisyo, Keisyo2, Shimebi)" +
                " VALUES ('R01', '一番物産', '仕入部', '東京都千代田区1-1', '一番ビル', '1000001', '03-1111-1111', '山田', '御中', '様', 20)," +
                " ('R02', '二番工業', NULL, '大阪市北区2-2', NULL, '5300001', NULL, NULL, '様', NULL, 31)," +
                " ('R03', '三番商会', NULL, '名古屋市中区3-3', NULL, NULL, NULL, NULL, '御中', NULL, 20);" +
                "INSERT INTO PelrinixShimebi VALUES (1, 20, '20日締'), (1, 31, '末日締');" +
                "INSERT INTO PelrinixShimebiRireki VALUES (1, 20, 20240221, 20240320), (1, 20, 20240321, 20240420);",
                (callerId, host, pdf) =>
                {
                    // a message box the screen shows (no data, an error) is closed and reported
                    var shown = new System.Collections.Generic.List<string>();
                    var timer = new System.Windows.Forms.Timer { Interval = 50 };
                    timer.Tick += (sender, e) => Application.OpenForms.Cast<Form>().Where(f => f.Visible && f.Modal).ToList()
                        .ForEach(f => { shown.Add(f.Text + ": " + string.Join(" ", f.Controls.Cast<Control>().Select(c => c.Text))); f.Close(); });
                    timer.Start();
                    var form = Part008Tests.Launch<TORMETO.Pelrinix.Client.Report.S5300.MainForm>(host, "S530001", callerId);
                    // the screen computes on showing (it sets LoadOnInit): every supplier, ticked for output
                    for (DateTime deadline = DateTime.Now.AddSeconds(30); (form.ViewDocument == null || form.ViewDocument.S5300Result.Count == 0) && shown.Count == 0 && DateTime.Now < deadline; Thread.Sleep(10))
                    {
                        Application.DoEvents();
                    }
                    timer.Stop();
                    Assert.True(shown.Count == 0, string.Join(" / ", shown));
                    var controller = form.ReportController;
                    Assert.Equal("R01/R02/R03", string.Join("/", form.ViewDocument.S5300Result.Select(r => r.ShiresakiCode)));
                    Assert.True(form.ViewDocument.S5300Result.All(r => r.IsOutput));

                    // the closing day as the dialog checks it: known, and its latest settled period is taken
                    Assert.False(controller.GetSmb(15, false));
                    Assert.True(controller.GetSmb(20, false));
                    Assert.Equal(new[] { 20240321, 20240420 }, new[] { (int)controller.CurrentCondition.SeisanKikanFrom, (int)controller.CurrentCondition.SeisanKikanTo });
                    controller.DisplayView();
                    Assert.Equal("R01/R03", string.Join("/", form.ViewDocument.S5300Result.Select(r => r.ShiresakiCode)));
                    Assert.Equal("〒100-0001", TORMETO.Pelrinix.Tools.PelrinixStringTool.ConvertPostCode(form.ViewDocument.S5300Result[0].YubinBango));

                    // printing takes the rows as the screen leaves them (R03 unticked, R01 twice) onto the 24-label sheet
                    form.ViewDocument.S5300Result[1].IsOutput = false;
                    form.ViewDocument.S5300Result[0].OutputCount = 2;
                    controller.ViewDataList.Clear();
                    controller.ViewDataList.AddRange(form.ViewDocument.S5300Result);
                    Assert.Equal(BES5300.PrintType.Ren, controller.CurrentCondition.PrintType);
                    Part008aTests.AssertPdf(controller.OutputToFile(pdf), pdf);

                    // the supplier range's search, cancelled, leaves the code typed in the condition dialog
                    string from = null;
                    timer = new System.Windows.Forms.Timer { Interval = 50 };
                    timer.Tick += (sender, e) => Application.OpenForms.Cast<Form>().Where(f => f.Visible && f.Modal).ToList().ForEach(f =>
                    {
                        var range = f.Controls.Find("RangeCodeSetShire", true).OfType<TORMETO.Pelrinix.UIParts.Code.PelrinixRangeCodeSet>().FirstOrDefault();
                        if (range == null)
                        {
                            if (!(f is TORMETO.Pelrinix.Common.PelrinixRefDialog)) shown.Add(f.Text);
                            f.Close();
                        }
                        else if (from == null)
                        {
                            from = "";
                            f.BeginInvoke((Action)(() => { range.FromCodeText = "R02"; range.FromReferButton.PerformClick(); from = range.FromCodeText; f.Close(); }));
                        }
                    });
                    timer.Start();
                    controller.ShowConditionDialog(form);
                    timer.Stop();
                    Assert.True(shown.Count == 0, string.Join(" / ", shown));
                    Assert.Equal("R02", from);
                    form.Close();
                });
        }
    }
}
