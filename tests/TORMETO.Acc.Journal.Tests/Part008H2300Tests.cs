using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using TORMETO.BaseFramework;
using TORMETO.Pelrinix.BusinessEntity;
using TORMETO.Pelrinix.ClTools;
using TORMETO.Pelrinix.Common;
using TORMETO.Pelrinix.UIParts.Dialogs;
using Xunit;

namespace TORMETO.Acc.Journal.Tests
{
    /// <summary>
    /// Part 008, H2300 (合計見積書): launched from the launcher's menu into a data area made by Part008aTests.InDataArea
    /// (it calculates on opening); the customers' quotations are shown (a customer over 99 quotations left out and listed)
    /// and printed to PDF through the report's own output route (F9 → output condition dialog → wait dialog → output engine).
    /// </summary>
    [Collection("Part008a report log-on")]
    public class Part008H2300Tests
    {
        [Fact]
        public void H2300ShowsTheQuotationsByCustomerAndPrintsTheQuotationFormsToPdf()
        {
            Part008aTests.InDataArea(
                "INSERT INTO PelrinixTokuisaki (TokuisakiCode, TokuisakiMei1, TokuisakiMei2, TelNo) VALUES ('000001', '一番商店', NULL, '03-1111-2222'), ('000002', '二番百貨店', '本店', NULL);" +
                "INSERT INTO PelrinixMitsumori VALUES (1, 20240410, '000002', 1, 20240420, 1000, 100, '什器'), (2, 20240411, '000001', 0, NULL, 2000, 200, '備品')," +
                " (3, 20240412, '000001', 2, 20240415, 500, 50, NULL);" +
                "INSERT INTO PelrinixSyamei VALUES (1, '株式会社見積商事', '東京都千代田区', NULL, NULL, NULL);" +
                // a customer with more than 99 quotations is left out of the screen and the print (and listed in a message)
                "INSERT INTO PelrinixTokuisaki (TokuisakiCode, TokuisakiMei1) VALUES ('000003', '三番工務店');" +
                "INSERT INTO PelrinixMitsumori SELECT g, 20240401, '000003', 0, NULL, 10, 1, NULL FROM generate_series(10, 109) g;",
                (callerId, host, pdf) =>
                {
                    // the form calculates on opening (no condition dialog first)
                    TORMETO.Pelrinix.Client.Report.H2300.MainForm form = null;
                    TORMETO.Pelrinix.Client.Report.H2300.ReportController controller = null;
                    Func<List<BEH2300>> shownRows = () => controller == null || controller.ViewDocument == null ? new List<BEH2300>()
                        : ((TORMETO.Pelrinix.Client.Report.H2300.ViewDocument)controller.ViewDocument).H2300Result;
                    List<string> messages = Part001Tests.AnswerDialogs(() =>
                    {
                        form = Part008Tests.Launch<TORMETO.Pelrinix.Client.Report.H2300.MainForm>(host, "H2300", callerId);
                        controller = (TORMETO.Pelrinix.Client.Report.H2300.ReportController)((PelrinixReportViewFormBase)form).ReportController;
                        for (DateTime deadline = DateTime.Now.AddSeconds(30); shownRows().Count == 0 && DateTime.Now < deadline; System.Threading.Thread.Sleep(10))
                        {
                            Application.DoEvents();
                        }
                    });
                    Assert.Equal(new[] { "000003" }, controller.TokuisakiCollection);
                    Assert.Single(messages);

                    // the screen: one row a customer with its quotations (by date) and their tax-included total
                    var shown = shownRows();
                    Assert.Equal("000001/2,3/2750/03-1111-2222 000002/1/1100/", string.Join(" ", shown.Select(r => r.TokuisakiCode + "/"
                        + string.Join(",", r.InputMITList.Select(m => m.InputMITH.MitsumoriNo)) + "/" + r.H2300Header.ZeikomiGokei.ToString("0")
                        + "/" + r.InputMITList[0].InputMITH.TelNo)));
                    Assert.Equal("株式会社見積商事", controller.SenderName.Syamei1);

                    // F9 (印刷) with every row ticked: the output condition dialog opens with the PDF file remembered for H2300;
                    // choosing PDF and OK prints the quotation forms
                    var remembered = new BEPelrinixOutputCondition();
                    remembered.GetOutputMethodCondition(OutputMethodType.PdfFile).FilePath = pdf;
                    new ConditionDataFile(controller.ClientInfo).SetOutputCondition(remembered, "H2300");
                    var others = new List<string>();
                    bool asked = false;
                    using (var timer = new Timer { Interval = 50 })
                    {
                        timer.Tick += (sender, e) =>
                        {
                            foreach (Form dialog in Application.OpenForms.Cast<Form>().Where(f => f.Visible && f.Modal).ToList())
                            {
                                if (dialog is PelrinixSimpleOutputConditionDialog && !asked)
                                {
                                    asked = true;
                                    ((PelrinixSimpleOutputConditionDialog)dialog).SelectedOutputMethodType = OutputMethodType.PdfFile;
                                    Button ok = dialog.Controls.Find("ButtonOK", true).OfType<Button>().Single();
                                    dialog.BeginInvoke(new Action(ok.PerformClick));
                                }
                                else if (!(dialog is TORMETO.UITools.WaitDialog) && !(dialog is PelrinixSimpleOutputConditionDialog))
                                {
                                    others.Add(dialog.Text + ": " + string.Join(" ", dialog.Controls.Cast<Control>().Select(c => c.Text)));
                                    dialog.Close();
                                }
                            }
                        };
                        timer.Start();
                        form.GetType().GetMethod("OnFilePrint", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).Invoke(form, null);
                    }
                    Assert.True(asked, "the output condition dialog did not open");
                    Assert.Empty(others);
                    byte[] written = File.ReadAllBytes(pdf);
                    Assert.Equal("%PDF", System.Text.Encoding.ASCII.GetString(written, 0, 4));
                    // one quotation form (page) a customer
                    Assert.Contains("/Count 2", System.Text.Encoding.ASCII.GetString(written));
                    form.Close();
                });
        }

        [Fact]
        public void H2300PrintsEachCustomersQuotationsOnItsOwnPage()
        {
            Part008Tests.InDataArea(20260401, Part008OutputKeysTests.Seed("h-sales.sql"), (callerId, host, pdf) =>
            {
                var form = Part008Tests.Launch<TORMETO.Pelrinix.Client.Report.H2300.MainForm>(host, "H2300", callerId);
                var controller = (TORMETO.Pelrinix.Client.Report.H2300.ReportController)((PelrinixReportViewFormBase)form).ReportController;
                for (DateTime deadline = DateTime.Now.AddSeconds(30); (controller.ViewDocument == null
                    || ((TORMETO.Pelrinix.Client.Report.H2300.ViewDocument)controller.ViewDocument).H2300Result.Count < 2) && DateTime.Now < deadline; System.Threading.Thread.Sleep(10))
                {
                    Application.DoEvents();
                }
                File.Delete(pdf);
                List<string> seen = Part008OutputKeysTests.Press(form, Keys.F10, pdf);
                form.Close();
                Assert.True(seen.Count == 0 && File.Exists(pdf), string.Join(" / ", seen));
                // 000001's quotations 1 and 3 on page 1, 000002's 2 and 4 on page 2, each page with its customer's total
                string[] pages = string.Join("\n", PdfText.Rows(pdf)).Split(new[] { "\n2 ページ\n" }, StringSplitOptions.None);
                Assert.Equal(2, pages.Length);
                Assert.DoesNotContain("備品", pages[0]);
                Assert.Contains("\n1 2026/12/02 2 備品 2,000 200 2,200\n2 2026/12/04 4 300 30 330\n合　　計 2,300 230 2,530\n", pages[1]);
            });
        }

        [Fact]
        public void H2300PreviewOpensItsPdfOrSaysNoProgramOpensIt()
        {
            Part008Tests.InDataArea(20260401, Part008OutputKeysTests.Seed("h-sales.sql"), (callerId, host, pdf) =>
            {
                var form = Part008Tests.Launch<TORMETO.Pelrinix.Client.Report.H2300.MainForm>(host, "H2300", callerId);
                var controller = (TORMETO.Pelrinix.Client.Report.H2300.ReportController)((PelrinixReportViewFormBase)form).ReportController;
                for (DateTime deadline = DateTime.Now.AddSeconds(30); (controller.ViewDocument == null
                    || ((TORMETO.Pelrinix.Client.Report.H2300.ViewDocument)controller.ViewDocument).H2300Result.Count < 2) && DateTime.Now < deadline; System.Threading.Thread.Sleep(10))
                {
                    Application.DoEvents();
                }
                // F7 (プレビュー), OK: under Xvfb no program opens the written PDF, so the message names it
                List<string> seen = Part008OutputKeysTests.Press(form, Keys.F7, pdf);
                form.Close();
                Assert.True(seen.Count == 1 && seen[0].Contains("出力したファイルを開くプログラムがありません。"), string.Join(" / ", seen));
                Assert.Contains("合　　計 2,300 230 2,530", string.Join("\n", PdfText.Rows(seen[0].Substring(seen[0].IndexOf('\n') + 1))));
            });
        }
    }
}
