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
    /// Part 008, H2200 (見積書): launched from the launcher's menu into a data area made by Part008hTests.InDataArea, its condition
    /// dialog answered; the quotation slips chosen by number and customer are listed, and the ticked ones printed to PDF
    /// (F9 → output condition dialog), one quotation form with its lines and totals a page.
    /// </summary>
    public class Part008H2200Tests
    {
        [Fact]
        public void H2200ListsTheChosenQuotationSlipsAndPrintsThemToPdf()
        {
            Part008hTests.InDataArea(
                "INSERT INTO PelrinixTokuisaki (TokuisakiCode, TokuisakiMei1, TokuisakiMei2, Jyusyo1) VALUES ('T01', '一番商店', '本店', '東京都千代田区'), ('T02', '二番商事', NULL, NULL);" +
                "INSERT INTO PelrinixMitsumori (MitsumoriNo, Mitsumoribi, TokuisakiCode, KeteiKubun, Kingaku, Zeigaku, Yoken, NyuryokuNichiji, NyuryokuUser) VALUES" +
                " (1, 20240410, 'T01', 0, 1000, 100, '什器', '2024-04-10 09:00', 1), (2, 20240411, 'T02', 0, 2000, 200, '備品', '2024-04-11 10:00', 1)," +
                " (3, 20240412, 'T01', 0, 500, 50, '消耗品', '2024-04-12 23:30', 2);" +
                "INSERT INTO PelrinixMitsumoriMeisai (MitsumoriNo, Gyo, MasterKubun, SyohinCode, SyohinMei, Suryo, SuryoKeta, Kingaku, Zeigaku) VALUES" +
                " (1, 1, 0, 'S01', '事務机', 2, 0, 800, 80), (1, 2, 0, 'S02', '椅子', 1, 0, 200, 20), (3, 1, 0, 'S03', 'コピー用紙', 5, 0, 500, 50);" +
                "INSERT INTO PelrinixSyamei VALUES (1, '株式会社見積商事', '東京都港区', NULL, NULL, NULL);",
                (callerId, host) =>
                {
                    // the data area the launcher has selected (the report sorts the entering users by its collation)
                    typeof(TORMETO.BaseFramework.Menu.ApplicationManager).GetProperty("LogOnDataArea").SetValue(host.Manager, new BECommonDataArea { CompanyName = "帳票テスト" });
                    // opened from the menu it lists every quotation slip at once (its form asks to load on showing)
                    var form = Part008Tests.Launch<TORMETO.Pelrinix.Client.Report.H2200.MainForm>(host, "H2200", callerId);
                    var controller = (TORMETO.Pelrinix.Client.Report.H2200.ReportController)form.ReportController;
                    Func<List<BEInputMIT>> shown = () => controller.ViewDocument == null ? new List<BEInputMIT>()
                        : ((TORMETO.Pelrinix.Client.Report.H2200.ViewDocument)controller.ViewDocument).H2200Result;
                    // waits until the rows are shown (the screen's tick list follows the rows when the view is complete)
                    Action<Func<bool>> waitShown = done =>
                    {
                        for (DateTime deadline = DateTime.Now.AddSeconds(30); !(done() && form.ListIsOutput != null && form.ListIsOutput.Count == shown().Count)
                            && DateTime.Now < deadline; System.Threading.Thread.Sleep(10))
                        {
                            Application.DoEvents();
                        }
                    };
                    waitShown(() => shown().Count > 0);
                    Assert.Equal(new[] { 1, 2, 3 }, shown().Select(m => m.InputMITH.MitsumoriNo));
                    Assert.Equal(new[] { "応用紙", "F 見積書（罫線付・社名入り）" }, new[] { "応用紙" }.Concat(controller.FormatList.Select(f => "F " + f.ray_str0)));

                    // the condition dialog: customer T01, numbers 1..2 → slip 1, with its two lines and the customer's name
                    var refused = new List<string>();
                    using (var timer = new Timer { Interval = 50 })
                    {
                        timer.Tick += (sender, e) =>
                        {
                            foreach (Form dialog in Application.OpenForms.Cast<Form>().Where(f => f.Visible && f.Modal).ToList())
                            {
                                if (dialog is TORMETO.Pelrinix.Common.PelrinixReportConditionDialogBase)
                                {
                                    timer.Stop();
                                    ((TormetoCodeSet)dialog.Controls.Find("CodeSet1", true).Single()).CodeText = "T01";
                                    var numbers = (TORMETO.Pelrinix.UIParts.PelrinixNumberBox.PelrinixRangeNumberBox)dialog.Controls.Find("RangeNumberBoxMitsumoriNo", true).Single();
                                    numbers.TextFrom = "1";
                                    numbers.TextTo = "2";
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
                    waitShown(() => shown().Count == 1);
                    Assert.Equal("1/一番商店/1000/100/事務机,椅子", string.Join(" ", shown().Select(m => m.InputMITH.MitsumoriNo + "/" + m.InputMITH.TokuisakiMei1 + "/"
                        + m.InputMITT.KingakuGokei.ToString("0") + "/" + m.InputMITT.SotoZeiGokei.ToString("0") + "/" + string.Join(",", m.InputMITDList.Select(d => d.SyohinMei)))));

                    // entered on 12 April (the whole day, up to 23:59:59) for T01: slip 3 only
                    BEH2200Condition condition = controller.CurrentCondition;
                    condition.DennoFrom = 0;
                    condition.DennoTo = 0;
                    condition.InputFrom = new IntDate(20240412);
                    condition.InputTo = new IntDate(20240412);
                    controller.DisplayView(form);
                    waitShown(() => shown().Count == 1 && shown()[0].InputMITH.MitsumoriNo == 3);
                    Assert.Equal(new[] { 3 }, shown().Select(m => m.InputMITH.MitsumoriNo));
                    condition.InputFrom = IntDate.Empty;
                    condition.InputTo = IntDate.Empty;
                    condition.DennoFrom = 1;
                    condition.DennoTo = 2;
                    controller.DisplayView(form);
                    waitShown(() => shown().Count == 1 && shown()[0].InputMITH.MitsumoriNo == 1);

                    // F9 with the slip ticked: the output condition dialog, PDF and OK prints the quotation form (応用紙)
                    string pdf = Path.Combine(Path.GetTempPath(), "H2200" + Guid.NewGuid().ToString("N") + ".pdf");
                    try
                    {
                        Func<string> printToPdf = () =>
                        {
                            var others = new List<string>();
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
                                form.GetType().GetMethod("OnFilePrint", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(form, null);
                            }
                            Assert.True(asked, "the output condition dialog did not open");
                            Assert.Empty(others);
                            return PdfText.Read(pdf);
                        };
                        // 応用紙 without the tax line (合計行の印刷条件)
                        controller.EstimateCondition.TotalCondition.IsSyohizei = false;
                        string text = printToPdf();
                        Assert.DoesNotContain("消費税", text);
                        foreach (string printed in new[] { "御　見　積　書", "一番商店", "本店", "御中", "什器", "事務机", "椅子", "1,000", "￥1,100－", "株式会社見積商事" })
                        {
                            Assert.Contains(printed, text);
                        }

                        // the registered format (RAYM 0, 101 in the settings) prints through its own design
                        controller.EstimateCondition.PrintType = 101;
                        text = printToPdf();
                        Assert.Contains("見　積　書", text);
                        Assert.DoesNotContain("御　見　積　書", text);
                        Assert.Contains("株式会社見積商事", text);
                        Assert.Contains("消費税", text); // a registered format prints every total line
                    }
                    finally
                    {
                        File.Delete(pdf);
                    }
                    form.Close();
                });
        }

        /// <summary>
        /// The customer's 敬称, 敬称２ and 先方担当者 come from the customer master: the screen shows 000001's contact 山田 with its 様 and
        /// 000002's 様, and F10 prints each quotation to them (000002's 様, not 御中).
        /// </summary>
        [Fact]
        public void H2200ShowsAndPrintsEachCustomersHonorificAndContact()
        {
            Part008Tests.InDataArea(20260401, Part008OutputKeysTests.Seed("h-sales.sql"), (callerId, host, pdf) =>
            {
                typeof(TORMETO.BaseFramework.Menu.ApplicationManager).GetProperty("LogOnDataArea").SetValue(host.Manager, new BECommonDataArea { CompanyName = "帳票テスト" });
                var form = Part008Tests.Launch<TORMETO.Pelrinix.Client.Report.H2200.MainForm>(host, "H2200", callerId);
                for (DateTime deadline = DateTime.Now.AddSeconds(30); (form.ListIsOutput == null || form.ListIsOutput.Count < 4) && DateTime.Now < deadline; System.Threading.Thread.Sleep(10))
                {
                    Application.DoEvents();
                }
                var table = (TormetoView)typeof(TORMETO.Pelrinix.Common.PelrinixReportTableFormBase).GetProperty("MainTable", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(form);
                Assert.Equal("山田/様 /様 山田/様 /様", string.Join(" ", Enumerable.Range(0, 4).Select(row => table.GetCellValue(row, "SenpoTantousyaMei") + "/" + table.GetCellValue(row, "Keisyo"))));
                File.Delete(pdf);
                List<string> seen = Part008OutputKeysTests.Press(form, Keys.F10, pdf);
                form.Close();
                Assert.True(seen.Count == 0 && File.Exists(pdf), string.Join(" / ", seen));
                List<string> rows = PdfText.Rows(pdf);
                Assert.Equal(new[] { "山田 様", "本店 様", "山田 様", "本店 様" }, rows.Where(row => row.EndsWith("様") || row.EndsWith("御中")));
            });
        }

        /// <summary>
        /// A key typed after a click on a text cell (電話番号) reaches no editor: the cell keeps its text, the 出力 ticks stay and the
        /// program runs on.
        /// </summary>
        [Fact]
        public void H2200TypingIntoATextCellChangesNothing()
        {
            Part008Tests.InDataArea(20260401, Part008OutputKeysTests.Seed("h-sales.sql"), (callerId, host, pdf) =>
            {
                typeof(TORMETO.BaseFramework.Menu.ApplicationManager).GetProperty("LogOnDataArea").SetValue(host.Manager, new BECommonDataArea { CompanyName = "帳票テスト" });
                var form = Part008Tests.Launch<TORMETO.Pelrinix.Client.Report.H2200.MainForm>(host, "H2200", callerId);
                for (DateTime deadline = DateTime.Now.AddSeconds(30); (form.ListIsOutput == null || form.ListIsOutput.Count < 4) && DateTime.Now < deadline; System.Threading.Thread.Sleep(10))
                {
                    Application.DoEvents();
                }
                var table = (TormetoView)typeof(TORMETO.Pelrinix.Common.PelrinixReportTableFormBase).GetProperty("MainTable", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(form);
                object tel = table.GetCellValue(0, "Tel");
                System.Drawing.Rectangle box = table.GetCellRectangle(0, "Tel");
                foreach (string name in new[] { "OnMouseDown", "OnMouseClick" })
                {
                    typeof(Control).GetMethod(name, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(table, new object[] { new MouseEventArgs(MouseButtons.Left, 1, box.X + box.Width / 2, box.Y + box.Height / 2, 0) });
                }
                // the key goes to the cell's editor where one opened, else to the table
                Control focused = table.Controls.OfType<TextBox>().FirstOrDefault(editor => editor.Visible) ?? (Control)table;
                typeof(Control).GetMethod("WndProc", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(focused, new object[] { Message.Create(focused.Handle, 0x0102, (IntPtr)'5', IntPtr.Zero) });
                Application.DoEvents();
                Assert.Equal(new object[] { tel, 4 }, new object[] { table.GetCellValue(0, "Tel"), form.ListIsOutput.Count(row => row.IsOutput) });
                form.Close();
            });
        }
    }
}
