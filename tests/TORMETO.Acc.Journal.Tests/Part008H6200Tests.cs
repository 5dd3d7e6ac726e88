using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using TORMETO.BaseFramework;
using TORMETO.BaseFramework.Menu;
using TORMETO.Pelrinix.BusinessEntity;
using TORMETO.Pelrinix.ClientProxy;
using TORMETO.Pelrinix.Common;
using TORMETO.UITools;
using Xunit;

namespace TORMETO.Acc.Journal.Tests
{
    /// <summary>
    /// Part 008, H6200 (領収書): launched from the launcher's menu into a data area made by Part008hTests.InDataArea, its condition
    /// dialog answered; the payment slips (PelrinixNyukin) become one receipt each, printed to PDF under numbers that follow the last slip.
    /// </summary>
    public class Part008H6200Tests
    {
        [Fact]
        public void H6200PrintsAReceiptForEachPaymentSlipToPdf()
        {
            Part008hTests.InDataArea(
                "UPDATE PelrinixSysInfo SET CompanyTel = '03-1111-2222';" +
                "INSERT INTO PelrinixTokuisaki (TokuisakiCode, TokuisakiMei1, TokuisakiMei2, Jyusyo1) VALUES ('T01', '一番商店', '本店', '東京都'), ('T02', '二番商事', NULL, NULL);" +
                // slip 101: T01 cash 1000 + transfer 234 (one receipt of 1,234); 102 a discount and 103 another month are left out below
                "INSERT INTO PelrinixNyukin VALUES (101, 1, 20240410, 'T01', 1000, 3), (101, 2, 20240410, 'T01', 234, 5), (102, 1, 20240411, 'T02', 50, 8)," +
                " (104, 1, 20240412, 'T02', 5000, 3), (103, 1, 20240505, 'T02', 9, 3);" +
                // T01 is billed on the closing day 31 (its last invoice ends a period of that day)
                "INSERT INTO PelrinixShimebiRireki VALUES (0, 31, 20240301, 20240331), (0, 20, 20240221, 20240320);" +
                "INSERT INTO PelrinixSeikyu VALUES ('T01', 20240331, 0, 0, 20240430);",
                (callerId, host) =>
                {
                    // the data area the launcher has selected (the report sorts the users by its collation)
                    typeof(ApplicationManager).GetProperty("LogOnDataArea").SetValue(host.Manager, new BECommonDataArea { CompanyName = "帳票テスト" });
                    // the receipts open on the slips of the saved condition (all of them at first)
                    var form = Part008Tests.Launch<TORMETO.Pelrinix.Client.Report.H6200.MainForm>(host, "H6200", callerId);
                    for (DateTime deadline = DateTime.Now.AddSeconds(30); (form.ViewDocument == null || form.ViewDocument.H6200Result.Count == 0) && DateTime.Now < deadline; Thread.Sleep(10))
                    {
                        Application.DoEvents();
                    }
                    Assert.Equal(new[] { 101, 102, 103, 104 }, form.ViewDocument.H6200Result.Select(r => r.DenpyoNo));
                    var controller = form.ReportController;
                    BEH6200Condition condition = controller.CurrentCondition;
                    // the receipts are numbered on from the last payment slip
                    Assert.Equal(105, condition.StartDenpyoNoKaisyu);

                    // a customer given for 代金回収用 must be of the chosen closing day: T01's is 31, T02 has none
                    Assert.Equal(new short[] { 31, 0 }, new[] { "T01", "T02" }.Select(code => controller.GetTms(code).Target[0].SeikyuShimebi));

                    // April without discounts: one receipt a slip, its rows added up, its kinds of payment as the memo
                    condition.NyukinbiFrom = new IntDate(20240401);
                    condition.NyukinbiTo = new IntDate(20240430);
                    condition.IsNebiki = false;
                    controller.DisplayView();
                    Assert.Equal("101/T01/一番商店/1234/現金・振込 104/T02/二番商事/5000/現金",
                        string.Join(" ", form.ViewDocument.H6200Result.Select(r => r.DenpyoNo + "/" + r.TokuisakiCode + "/" + r.TokuisakiMei1 + "/" + r.NyukinGokei.ToString("0") + "/" + r.Tekiyo)));

                    // printed straight to a PDF file: one receipt a slip, 105 and 106, with the company's name; the next number is 107
                    string pdf = Path.Combine(Path.GetTempPath(), "H6200" + Guid.NewGuid().ToString("N") + ".pdf");
                    try
                    {
                        var dialog = (TormetoOutputConditionDialog)typeof(PelrinixReportControllerBase<BEH6200Condition>)
                            .GetProperty("OutputConditionDialog", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(controller, null);
                        condition.OutputCategoryType = OutputCategoryType.Company;
                        // the output condition dialog opens first: PDF and OK
                        using (var timer = new System.Windows.Forms.Timer { Interval = 50 })
                        {
                            timer.Tick += (sender, e) =>
                            {
                                if (dialog.Visible && dialog.Modal)
                                {
                                    timer.Stop();
                                    ((TORMETO.Pelrinix.UIParts.Dialogs.PelrinixSimpleOutputConditionDialog)dialog).SelectedOutputMethodType = OutputMethodType.PdfFile;
                                    ((OutputMethod)typeof(TormetoOutputConditionDialog).GetProperty("OutputMethodPdfFile", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(dialog, null)).FilePath = pdf;
                                    dialog.BeginInvoke(new Action(dialog.Controls.Find("ButtonOK", true).OfType<System.Windows.Forms.Button>().Single().PerformClick));
                                }
                            };
                            timer.Start();
                            controller.ShowOutputConditionDialog(form, OutputMethodType.PdfFile);
                        }
                        string text = PdfText.Read(pdf);
                        foreach (string printed in new[] { "領収書", "105", "一番商店", "本店", "￥1,234－", "現金・振込", "106", "二番商事", "￥5,000－", "帳票テスト", "TEL 03-1111-2222" })
                        {
                            Assert.Contains(printed, text);
                        }
                        Assert.DoesNotContain("￥50－", text);
                        Assert.Equal(107, condition.StartDenpyoNoKaisyu);
                    }
                    finally
                    {
                        File.Delete(pdf);
                    }
                    form.Close();
                });
        }

        /// <summary>
        /// F10 (PDF) to a file named in the output dialog; opened again, the dialog shows that file's name, and a name emptied by the
        /// user is refused as in the other reports.
        /// </summary>
        [Fact]
        public void H6200RefusesAnEmptiedFileName()
        {
            Part008hTests.InDataArea(
                "INSERT INTO PelrinixTokuisaki (TokuisakiCode, TokuisakiMei1) VALUES ('T01', '一番商店');" +
                "INSERT INTO PelrinixNyukin VALUES (101, 1, 20240410, 'T01', 1000, 3);",
                (callerId, host) =>
                {
                    typeof(ApplicationManager).GetProperty("LogOnDataArea").SetValue(host.Manager, new BECommonDataArea { CompanyName = "帳票テスト" });
                    string pdf = Path.Combine(Path.GetTempPath(), "H6200" + Guid.NewGuid().ToString("N") + ".pdf");
                    // launched, F10, ファイル名 typed as given, OK; messages are noted and closed, the dialog cancelled after one
                    Func<string, List<string>> printToPdf = name =>
                    {
                        var form = Part008Tests.Launch<TORMETO.Pelrinix.Client.Report.H6200.MainForm>(host, "H6200", callerId);
                        for (DateTime deadline = DateTime.Now.AddSeconds(30); (form.ViewDocument == null || form.ViewDocument.H6200Result.Count == 0) && DateTime.Now < deadline; Thread.Sleep(10))
                        {
                            Application.DoEvents();
                        }
                        var seen = new List<string>();
                        bool answered = false;
                        using (var timer = new System.Windows.Forms.Timer { Interval = 50 })
                        {
                            timer.Tick += (sender, e) => Application.OpenForms.Cast<Form>().Where(f => f.Visible && f.Modal && !(f is WaitDialog)).ToList().ForEach(f =>
                            {
                                var buttons = Part004bTests.AllControls(f).OfType<Button>();
                                if (!(f is TormetoOutputConditionDialog))
                                {
                                    seen.Add(f.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance)?.GetValue(f) as string ?? f.Text);
                                    f.Close();
                                }
                                else if (!answered)
                                {
                                    answered = true;
                                    seen.Add("ファイル名 " + Part004bTests.AllControls(f).OfType<OutputMethodHeader>().SelectMany(header => Part004bTests.AllControls(header)).OfType<TextBox>().First(box => box.Visible).Text);
                                    Part004bTests.AllControls(f).OfType<OutputMethodHeader>().SelectMany(header => Part004bTests.AllControls(header)).OfType<TextBox>().First(box => box.Visible).Text = name;
                                    f.BeginInvoke(new Action(buttons.First(b => b.Name == "ButtonOK").PerformClick));
                                }
                                else if (seen.Count > 1)
                                {
                                    buttons.First(b => b.Name == "ButtonCancel").PerformClick();
                                }
                            });
                            timer.Start();
                            Assert.True(Part004bTests.AllControls(form).OfType<TORMETO.Controls.TormetoFunctionBar>().Single().ProcessFunctionKey(Keys.F10));
                        }
                        form.Close();
                        return seen;
                    };
                    try
                    {
                        Assert.DoesNotContain("ファイル名を入力してください。", printToPdf(pdf));
                        Assert.True(File.Exists(pdf));
                        File.Delete(pdf);
                        Assert.Equal(new[] { "ファイル名 " + pdf, "ファイル名を入力してください。" }, printToPdf(""));
                        Assert.False(File.Exists(pdf));
                    }
                    finally
                    {
                        File.Delete(pdf);
                    }
                });
        }

        /// <summary>
        /// The condition dialog's 出力対象科目 and 振替伝票 (receipts on 仮受金・前受金 and the transfers from them, PelrinixKariMaeIdo), its
        /// 入力期間 refused (the payment slips hold no input date), and for 代金回収用 the 主担当者 range, the staff's name and the customer's
        /// contact and honorifics on the rows.
        /// </summary>
        [Fact]
        public void H6200ReadsTheAccountsAndTheMainStaffOfItsConditionDialog()
        {
            Part008hTests.InDataArea(
                "INSERT INTO PelrinixTokuisaki (TokuisakiCode, TokuisakiMei1, SenpoTantosyaMei, Keisyo, Keisyo2, SyuTantosya) VALUES ('T01', '一番商店', '山田', '御中', '殿', '0001'), ('T02', '二番商事', NULL, NULL, NULL, '0002');" +
                "INSERT INTO PelrinixEmst VALUES ('0001', '営業太郎');" +
                "INSERT INTO PelrinixNyukin VALUES (101, 1, 20240410, 'T01', 1000, 3);" +
                // 201: T02's 前受金 received; 202: T01's 仮受金 transferred to 売掛金; 203: T01's 仮受金 received
                "INSERT INTO PelrinixKariMaeIdo VALUES (201, 1, 20240412, 0, 7001, 0, 'T02', 500, NULL, NULL), (202, 1, 20240413, 0, 7000, 1, 'T01', 300, NULL, NULL), (203, 1, 20240414, 0, 7000, 0, 'T01', 700, NULL, NULL);" +
                "INSERT INTO PelrinixSeikyu VALUES ('T01', 20240331, 0, 5000, 20240430), ('T02', 20240331, 0, 6000, 20240430);",
                (callerId, host) =>
                {
                    typeof(ApplicationManager).GetProperty("LogOnDataArea").SetValue(host.Manager, new BECommonDataArea { CompanyName = "帳票テスト" });
                    var form = Part008Tests.Launch<TORMETO.Pelrinix.Client.Report.H6200.MainForm>(host, "H6200", callerId);
                    Func<string> rows = () => string.Join(" ", form.ViewDocument.H6200Result.Select(r => r.DenpyoNo + "/" + r.TokuisakiCode + "/" + r.Tekiyo));
                    for (DateTime deadline = DateTime.Now.AddSeconds(30); (form.ViewDocument == null || form.ViewDocument.H6200Result.Count == 0) && DateTime.Now < deadline; Thread.Sleep(10))
                    {
                        Application.DoEvents();
                    }
                    // 売掛・仮受・前受 (the saved condition): the payment slip and the receipts on 仮受金・前受金
                    Assert.Equal("101/T01/現金 201/T02/前受金 203/T01/仮受金", rows());
                    var controller = form.ReportController;
                    Part008H4500Tests.AnswerConditionDialog(() => controller.ShowConditionDialog(form), dialog =>
                    {
                        var kamoku = (TORMETO.Pelrinix.UIParts.CheckBox.PelrinixMultiCheckBox)dialog.Controls.Find("MultiCheckBoxOutputKamoku", true).Single();
                        kamoku.SetSelected(1, false);
                        ((CheckBox)dialog.Controls.Find("CheckBoxOutputFurikaeDenpyo", true).Single()).Checked = true;
                    });
                    Assert.Equal("101/T01/現金 201/T02/前受金 202/T01/仮受金からの振替", rows());
                    var period = (TORMETO.Controls.TormetoRangeDate)null;
                    var shown = Part008H4500Tests.AnswerConditionDialog(() => controller.ShowConditionDialog(form), dialog =>
                    {
                        period = (TORMETO.Controls.TormetoRangeDate)dialog.Controls.Find("RangeDateTsuchiInputDate", true).Single();
                        period.FromIntDate = new IntDate(20240401);
                    }, true);
                    Assert.Contains(shown, m => m.EndsWith("入金伝票には入力日・入力者がないため、入力期間・入力担当者を指定できません。"));

                    // 代金回収用, 回収予定日 4/30, 主担当者 0001
                    Part008H4500Tests.AnswerConditionDialog(() => controller.ShowConditionDialog(form), dialog =>
                    {
                        period.FromIntDate = IntDate.Empty;
                        ((TORMETO.Pelrinix.UIParts.ListBox.PelrinixLabeledListBox)dialog.Controls.Find("PelrinixLabeledListBox", true).Single()).SelectedIndex = 1;
                        ((TORMETO.Controls.TormetoLabeledDate)dialog.Controls.Find("LabeledDateKaisyuYoteibi", true).Single()).IntDate = new IntDate(20240430);
                        var staff = (TORMETO.Pelrinix.UIParts.Code.PelrinixRangeCodeSet)dialog.Controls.Find("RangeCodeSetKaishuStam", true).Single();
                        staff.FromCodeText = "0001";
                        staff.ToCodeText = "0001";
                    });
                    Assert.Equal("T01/4000/営業太郎/山田/御中/殿", string.Join(" ", form.ViewDocument.H6200Result.Select(r =>
                        r.TokuisakiCode + "/" + r.Kingaku.ToString("0") + "/" + r.SyuTantosya + "/" + r.SenpoTantosyaMei + "/" + r.Keisyo + "/" + r.Keisyo2)));
                    form.Close();
                });
        }
    }
}
