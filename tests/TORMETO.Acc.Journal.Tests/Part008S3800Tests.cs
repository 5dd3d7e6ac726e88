/*
 * Runs the S3800 screen end to end against a seeded data area holding three purchase orders: order
 * 101 with two lines, and orders 102 and 103 with one line each. After the screen loads, the test
 * waits for the list by polling with Application.DoEvents until the controller's view document and
 * the form's ListIsOutput agree. Modal dialogs are answered from a WinForms Timer whose Tick keeps
 * firing inside the modal loop started by ShowConditionDialog or OnFilePrint. Any dialog the test
 * does not expect is recorded and closed, so the test fails instead of hanging. The chosen order
 * is then printed to PDF twice: once with its own order number, then with automatic issue numbers,
 * checking how the last printed number advances.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using TORMETO.BaseFramework;
using TORMETO.Controls;
using TORMETO.Pelrinix.BusinessEntity;
using TORMETO.Pelrinix.UIParts.Dialogs;
using TORMETO.UITools;
using Xunit;

namespace TORMETO.Acc.Journal.Tests
{
    /// <summary>
    /// Part 008, S3800 (注文書): launched from the launcher's menu into a data area made by Part008hTests.InDataArea, its condition
    /// dialog answered; the purchase orders chosen by supplier and number are listed, and the ticked ones printed to PDF
    /// (F9 → output condition dialog), one order form a page, with the order number or a new issue number (最終印刷伝票No + 1).
    /// </summary>
    public class Part008S3800Tests
    {
        [Fact]
        public void S3800ListsTheChosenPurchaseOrdersAndPrintsThemToPdf()
        {
            Part008hTests.InDataArea(
                "INSERT INTO PelrinixShiresaki (ShiresakiCode, ShiresakiMei1, ShiresakiMei2, Jyusyo1, SenpoTantosyaMei) VALUES ('P01', '一番工業', '本社', '大阪府大阪市', NULL), ('P02', '二番製作所', NULL, NULL, '山田');" +
                "INSERT INTO PelrinixHachu (HachuId, Gyo, HachuNo, Hachubi, Noki, ShiresakiCode, SyohinCode, SyohinMei, MasterKubun, Hachusu, Nyukasu, SuryoKeta, Tanka, Kingaku, Zeigaku) VALUES" +
                " (1, 1, 101, 20240410, 20240420, 'P01', 'S01', 'ボルト', 0, 10, 0, 0, 80, 800, 80), (1, 2, 101, 20240410, 20240420, 'P01', 'S02', 'ナット', 0, 20, 0, 0, 10, 200, 20)," +
                " (2, 1, 102, 20240411, 20240421, 'P02', 'S03', '鋼板', 0, 1, 0, 0, 2000, 2000, 200), (3, 1, 103, 20240412, 20240422, 'P01', 'S01', 'ボルト', 0, 5, 0, 0, 80, 400, 40);" +
                "INSERT INTO PelrinixSyamei VALUES (8200, '株式会社発注商事', '東京都港区', NULL, NULL, NULL);",
                (callerId, host) =>
                {
                    // The form reads the company name from the manager's LogOnDataArea. The
                    // property is set by reflection so the print has a data area to report on.
                    typeof(TORMETO.BaseFramework.Menu.ApplicationManager).GetProperty("LogOnDataArea").SetValue(host.Manager, new BECommonDataArea { CompanyName = "帳票テスト" });
                    // opened from the menu it lists every purchase order at once (its form asks to load on showing)
                    var form = Part008Tests.Launch<TORMETO.Pelrinix.Client.Report.S3800.MainForm>(host, "S3800", callerId);
                    var controller = form.ReportController;
                    // Returns an empty list until the first load creates a ViewDocument, so
                    // callers can always read Count.
                    Func<List<BEOrder>> shown = () => controller.ViewDocument == null ? new List<BEOrder>()
                        : ((TORMETO.Pelrinix.Client.Report.S3800.ViewDocument)controller.ViewDocument).S3800Result;
                    Action<Func<bool>> waitShown = done =>
                    {
                        // Leaves the loop when done() holds and ListIsOutput has one entry per
                        // shown order, or when 30 seconds pass. The loop never fails by itself:
                        // the assertions that follow catch a timeout.
                        for (DateTime deadline = DateTime.Now.AddSeconds(30); !(done() && form.ListIsOutput != null && form.ListIsOutput.Count == shown().Count)
                            && DateTime.Now < deadline; System.Threading.Thread.Sleep(10))
                        {
                            Application.DoEvents();
                        }
                    };
                    waitShown(() => shown().Count > 0);
                    // Opened from the menu with no condition, the screen lists all three orders in
                    // number order.
                    Assert.Equal(new[] { 101, 102, 103 }, shown().Select(o => o.OrderHeader.ChumonNo));
                    Assert.Equal(new[] { "注文書（罫線付・社名入り）" }, controller.FormatList.Select(f => f.ray_str0));

                    // the condition dialog: supplier P01, numbers 101..102 → order 101 with its two lines
                    var refused = new List<string>();
                    // The timer must be running before ShowConditionDialog blocks. Its ticks are
                    // the only code that can act on the modal dialog.
                    using (var timer = new Timer { Interval = 50 })
                    {
                        timer.Tick += (sender, e) =>
                        {
                            foreach (Form dialog in Application.OpenForms.Cast<Form>().Where(f => f.Visible && f.Modal).ToList())
                            {
                                // Only the report's condition dialog is answered. Every other
                                // modal form, such as a message box, is kept in refused and
                                // closed.
                                if (dialog is TORMETO.Pelrinix.Common.PelrinixReportConditionDialogBase)
                                {
                                    // Stopped first so that a later tick cannot fill the dialog
                                    // again while the OK click is still pending.
                                    timer.Stop();
                                    ((TormetoCodeSet)dialog.Controls.Find("CodeSetHachusaki", true).Single()).CodeText = "P01";
                                    // Order 102 belongs to P02, so with supplier P01 only order
                                    // 101 can fall between 101 and 102, as asserted below.
                                    var numbers = (TORMETO.Pelrinix.UIParts.PelrinixNumberBox.PelrinixRangeNumberBox)dialog.Controls.Find("RangeNumberBoxChumonNo", true).Single();
                                    numbers.TextFrom = "102";
                                    numbers.TextTo = "101";
                                    // ButtonOK is a field of the dialog's base class, so it is
                                    // read by reflection. BeginInvoke queues the click until after
                                    // this Tick handler returns.
                                    dialog.BeginInvoke(new Action(((Button)dialog.GetType().BaseType.GetField("ButtonOK", BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).GetValue(dialog)).PerformClick));
                                }
                                else
                                {
                                    refused.Add(dialog.Text + ": " + string.Join(" ", dialog.Controls.Cast<Control>().Select(c => c.Text)));
                                    dialog.Close();
                                }
                            }
                        };
                        timer.Start();
                        controller.ShowConditionDialog(form);
                    }
                    Assert.Empty(refused);
                    // After the new condition exactly one order remains. The wait also needs
                    // ListIsOutput to shrink to one entry.
                    waitShown(() => shown().Count == 1);
                    // The totals come from the two lines of 101: 800 + 200 = 1000 for the amount
                    // and 80 + 20 = 100 for the tax.
                    Assert.Equal("101/一番工業/1000/100/ボルト,ナット", string.Join(" ", shown().Select(o => o.OrderHeader.ChumonNo + "/" + o.OrderHeader.HachusakiMei1 + "/"
                        + o.OrderTotal.KingakuGokei.ToString("0") + "/" + o.OrderTotal.SotoZeiGokei.ToString("0") + "/" + string.Join(",", o.OrderDetailList.Select(d => d.SyohinMei)))));

                    // A fresh GUID in the name keeps test runs from sharing a file. The finally
                    // block deletes it.
                    string pdf = Path.Combine(Path.GetTempPath(), "S3800" + Guid.NewGuid().ToString("N") + ".pdf");
                    try
                    {
                        // Each call prints every ticked order through F9's handler, answers the
                        // output dialog with the PDF path, and returns the PDF's text.
                        Func<string> printToPdf = () =>
                        {
                            var others = new List<string>();
                            // Makes sure only the first output condition dialog is filled and
                            // clicked, even if later ticks see it again before it closes.
                            bool asked = false;
                            using (var timer = new Timer { Interval = 50 })
                            {
                                timer.Tick += (sender, e) =>
                                {
                                    foreach (Form dialog in Application.OpenForms.Cast<Form>().Where(f => f.Visible && f.Modal).ToList())
                                    {
                                        var output = dialog as PelrinixSimpleOutputConditionDialog;
                                        if (output != null && !asked)
                                        {
                                            asked = true;
                                            // Picks PDF output. The file path sits on a non-public
                                            // OutputMethodPdfFile property of
                                            // TormetoOutputConditionDialog, so it is set by
                                            // reflection.
                                            output.SelectedOutputMethodType = OutputMethodType.PdfFile;
                                            ((OutputMethod)typeof(TormetoOutputConditionDialog).GetProperty("OutputMethodPdfFile", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(output, null)).FilePath = pdf;
                                            output.BeginInvoke(new Action(output.Controls.Find("ButtonOK", true).OfType<Button>().Single().PerformClick));
                                        }
                                        else if (output == null && !(dialog is WaitDialog))
                                        {
                                            others.Add(dialog.Text + ": " + string.Join(" ", dialog.Controls.Cast<Control>().Select(c => c.Text)));
                                            dialog.Close();
                                        }
                                    }
                                };
                                timer.Start();
                                // OnFilePrint is the non-public handler behind F9. Invoking it
                                // starts the same modal flow a user would.
                                form.GetType().GetMethod("OnFilePrint", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(form, null);
                            }
                            Assert.True(asked, "the output condition dialog did not open");
                            Assert.Empty(others);
                            // PdfText.OffPage must find nothing in the file.
                            Assert.Empty(PdfText.OffPage(pdf));
                            return PdfText.Read(pdf);
                        };
                        // 応用紙 with the order's own number
                        string text = printToPdf();
                        // ￥1,100－ is the grand total: 1000 of amount plus 100 of tax.
                        foreach (string printed in new[] { "御　注　文　書", "101", "一番工業", "本社", "御中", "ボルト", "ナット", "1,000", "￥1,100－", "株式会社発注商事" })
                        {
                            Assert.Contains(printed, text);
                        }

                        // issue numbers: the first print starts at 1 (no last number yet) and leaves 1 as the last printed number
                        Assert.Equal(1, controller.OrderCondition.StartDenpyoNo);
                        controller.OrderCondition.DenpyoNoType = BEOrder.DenpyoNoType.Auto;
                        controller.OrderCondition.PrintType = 101;
                        text = printToPdf();
                        Assert.Contains("注　文　書", text);
                        Assert.DoesNotContain("御　注　文　書", text);
                        // One order was printed, so the last issued number becomes 1 and the next
                        // start becomes 1 + 1 = 2.
                        Assert.Equal(1, controller.GetChumonsyoSaisyuNo());
                        Assert.Equal(2, controller.OrderCondition.StartDenpyoNo);
                    }
                    finally
                    {
                        // Runs even when an assertion fails, so no temporary PDF is left behind.
                        File.Delete(pdf);
                    }
                    form.Close();
                });
        }
    }
}
