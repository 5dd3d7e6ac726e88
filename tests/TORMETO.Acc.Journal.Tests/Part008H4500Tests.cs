using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using TORMETO.BaseFramework;
using TORMETO.BaseFramework.Menu;
using TORMETO.Pelrinix.BusinessEntity;
using TORMETO.Pelrinix.Common;
using TORMETO.UITools;
using Xunit;

namespace TORMETO.Acc.Journal.Tests
{
    /// <summary>
    /// Part 008, H4500 (出荷ラベル): launched from the launcher's menu into a data area made by Part008hTests.InDataArea, its condition
    /// dialog answered; the shipped sales slips (PelrinixDoji) become one label each, addressed to the customer or the direct-delivery
    /// destination, and print to PDF.
    /// </summary>
    public class Part008H4500Tests
    {
        /// <summary>A sale line of a slip (its other amounts, kinds and digits 0).</summary>
        internal static string Meisai(int dojiId, int gyo, int kingaku, int zeigaku)
        {
            string[] zero = { "UriageMasterKubun", "ShireMasterKubun", "Ku", "SuryoKeta", "TankaKeta", "UriageTaniKubun", "UriageLotLimit", "UriageIrisu",
                "UriageHakosu", "UriageSuryo", "UriageTaniKubun1Suryo", "UriageTanka", "GenTanka", "BaiTanka", "ShireTaniKubun", "ShireLotLimit", "ShireIrisu",
                "ShireHakosu", "ShireSuryo", "ShireTaniKubun1Suryo", "ShireTanka", "ShireKingaku", "ShireZeigaku", "SyohinKomoku1", "SyohinKomoku2",
                "SyohinKomoku3", "UriageKomoku1", "UriageKomoku2", "UriageKomoku3", "ShireKomoku1", "ShireKomoku2", "ShireKomoku3" };
            return "INSERT INTO PelrinixDojiMeisai (DojiId, Gyo, UriageShireKubun, UriageKingaku, UriageZeigaku, " + string.Join(", ", zero) + ") VALUES ("
                + dojiId + ", " + gyo + ", 1, " + kingaku + ", " + zeigaku + string.Concat(Enumerable.Repeat(", 0", zero.Length)) + ");";
        }

        /// <summary>
        /// Opens a report's condition dialog through open, fills it by answer and presses its OK button as the user does; a message box it
        /// shows on the way (an input error, a refused condition) is closed and fails the test, unless refused is set: then the messages are returned.
        /// </summary>
        internal static System.Collections.Generic.List<string> AnswerConditionDialog(Action open, Action<Form> answer, bool refused = false)
        {
            var shown = new System.Collections.Generic.List<string>();
            PelrinixReportConditionDialogBase answered = null;
            using (var timer = new System.Windows.Forms.Timer { Interval = 50 })
            {
                timer.Tick += (sender, e) =>
                {
                    foreach (Form other in Application.OpenForms.Cast<Form>().Where(f => f.Visible && f.Modal && !(f is PelrinixReportConditionDialogBase)).ToList())
                    {
                        shown.Add(other.Text + ": " + (other.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance)?.GetValue(other)
                            ?? string.Join(" ", other.Controls.Cast<Control>().Select(c => c.Text))));
                        other.Close();
                    }
                    PelrinixReportConditionDialogBase dialog = Application.OpenForms.OfType<PelrinixReportConditionDialogBase>().FirstOrDefault(f => f.Visible && f.Modal);
                    if (dialog != null && dialog.Tag == null)
                    {
                        dialog.Tag = 0;
                        answered = dialog;
                        answer(dialog);
                        dialog.BeginInvoke(new Action(((Button)typeof(PelrinixReportConditionDialogBase).GetField("ButtonOK", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(dialog)).PerformClick));
                    }
                    else if (dialog != null && (int)dialog.Tag > 60)
                    {
                        // OK did not close it: the input was refused without a message box
                        shown.Add(dialog.Text + " stayed open: " + dialog.StatusMessage);
                        dialog.Close();
                    }
                    else if (dialog != null)
                    {
                        dialog.Tag = (int)dialog.Tag + 1;
                    }
                };
                timer.Start();
                open();
            }
            if (answered != null)
            {
                // the report keeps its dialog: the next call answers it again
                answered.Tag = null;
            }
            Assert.True(refused || shown.Count == 0, string.Join(" / ", shown));
            return shown;
        }

        [Fact]
        public void H4500ListsTheShippedSlipsAndPrintsTheirLabelsToPdf()
        {
            Part008hTests.InDataArea(
                "INSERT INTO PelrinixTokuisaki (TokuisakiCode, TokuisakiMei1, TokuisakiMei2, Jyusyo1, Jyusyo2, YubinBango, TelNo, Keisyo) VALUES" +
                " ('T01', '一番商店', '本店', '東京都千代田区1-1', '一番ビル', '1000001', '03-1111-1111', '御中'), ('T02', '二番商事', NULL, '大阪市北区2-2', NULL, '5300001', NULL, NULL);" +
                "INSERT INTO PelrinixChokusosaki (ChokusosakiCode, ChokusosakiMei, Jyusyo1, YubinBango, Keisyo) VALUES ('Y01', '三番倉庫', '名古屋市中区3-3', '4600001', '御中');" +
                // slip 101 to T01, 102 to T02 sent on to Y01, 103 to T01 in May
                "INSERT INTO PelrinixDoji (DojiId, DenpyoNo, SyoriKubun, Uriagebi, Shirebi, UriageNo, ShireNo, TokuisakiCode, ChokusosakiCode) VALUES" +
                " (1, 1, 0, 20240410, 0, 101, 0, 'T01', NULL), (2, 2, 0, 20240411, 0, 102, 0, 'T02', 'Y01'), (3, 3, 0, 20240505, 0, 103, 0, 'T01', NULL);" +
                Meisai(1, 1, 1000, 100) + Meisai(1, 2, 500, 50) + Meisai(2, 1, 2000, 200) + Meisai(3, 1, 9, 0),
                (callerId, host) =>
                {
                    // the data area the launcher has selected (the report sorts the users by its collation)
                    typeof(ApplicationManager).GetProperty("LogOnDataArea").SetValue(host.Manager, new BECommonDataArea { CompanyName = "帳票テスト" });
                    // the screen computes on showing (it sets LoadOnInit), on 出荷済(売上) with no range: every sales slip, by customer code
                    var form = Part008Tests.Launch<TORMETO.Pelrinix.Client.Report.H4500.MainForm>(host, "H4500", callerId);
                    var controller = (PelrinixReportControllerBase<BEH4500Condition>)((PelrinixReportViewFormBase)form).ReportController;
                    for (DateTime deadline = DateTime.Now.AddSeconds(30); (controller.ViewDocument == null || ((TORMETO.Pelrinix.Client.Report.H4500.ViewDocument)controller.ViewDocument).H4500Result.Count == 0) && DateTime.Now < deadline; System.Threading.Thread.Sleep(10))
                    {
                        Application.DoEvents();
                    }
                    Assert.Equal("H450001", controller.CurrentCondition.ProgramKey);
                    Assert.Equal(4, controller.ConditionCollection.Count);
                    var rows = ((TORMETO.Pelrinix.Client.Report.H4500.ViewDocument)controller.ViewDocument).H4500Result;
                    Assert.Equal("T01/101/1650 T01/103/9 T02/102/2200", string.Join(" ", rows.Select(r => r.TokuisakiCode + "/" + r.DenpyoNo + "/" + r.ZeikomiKingaku.ToString("0"))));

                    // the condition dialog as the user answers it: the fourth issue condition (特定の直送先) with the destination Y01
                    Part008H4500Tests.AnswerConditionDialog(() => controller.ShowConditionDialog(form), dialog =>
                    {
                        ((TORMETO.Pelrinix.UIParts.ListBox.PelrinixLabeledListBox)dialog.Controls.Find("LabeledListBoxOutputCondition", true).Single()).SelectedIndex = 3;
                        ((TORMETO.Controls.TormetoCodeSet)dialog.Controls.Find("CodeSetChokusoKobetsu1", true).Single()).CodeText = "Y01";
                    });
                    for (DateTime deadline = DateTime.Now.AddSeconds(30); ((TORMETO.Pelrinix.Client.Report.H4500.ViewDocument)controller.ViewDocument).H4500Result.Any(r => r.DenpyoNo != 0) && DateTime.Now < deadline; System.Threading.Thread.Sleep(10))
                    {
                        Application.DoEvents();
                    }
                    Assert.Equal("H450004", controller.CurrentCondition.ProgramKey);
                    Assert.Equal("Y01/三番倉庫/名古屋市中区3-3", string.Join(" ", ((TORMETO.Pelrinix.Client.Report.H4500.ViewDocument)controller.ViewDocument).H4500Result
                        .Select(r => r.ChokusosakiCode + "/" + r.TokuisakiMei1 + "/" + r.Jyusyo1)));

                    // back on the shipped sales slips: April, to the direct-delivery destination where the slip has one
                    controller.ConditionCollection.ForEach(c => c.SelectedIndex = 0);
                    controller.TitleNo = 0;
                    BEH4500Condition condition = controller.CurrentCondition;
                    condition.UriagebiFrom = new IntDate(20240401);
                    condition.UriagebiTo = new IntDate(20240430);
                    condition.IsSendChokusosaki = true;
                    controller.DisplayView();
                    rows = ((TORMETO.Pelrinix.Client.Report.H4500.ViewDocument)controller.ViewDocument).H4500Result;
                    Assert.Equal("101/一番商店/御中 102/三番倉庫/御中", string.Join(" ", rows.Select(r => r.DenpyoNo + "/" + r.TokuisakiMei1 + "/" + r.Keisyo)));

                    // printed to a PDF file through the output condition dialog (PDF, OK): the labels carry the addresses
                    string pdf = Path.Combine(Path.GetTempPath(), "H4500" + Guid.NewGuid().ToString("N") + ".pdf");
                    try
                    {
                        var h4500 = (TORMETO.Pelrinix.Client.Report.H4500.ReportController)(object)controller;
                        h4500.ViewDataList.Clear();
                        h4500.ViewDataList.AddRange(rows);
                        var dialog = (TormetoOutputConditionDialog)typeof(PelrinixReportControllerBase<BEH4500Condition>)
                            .GetProperty("OutputConditionDialog", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(controller, null);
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
                        foreach (string printed in new[] { "〒100-0001", "東京都千代田区1-1", "一番商店", "〒460-0001", "名古屋市中区3-3", "三番倉庫 御中" })
                        {
                            Assert.Contains(printed, text);
                        }
                        Assert.DoesNotContain("二番商事", text);
                    }
                    finally
                    {
                        File.Delete(pdf);
                    }
                    form.Close();
                });
        }

        /// <summary>
        /// H4500: a row's 出力 is a tick: a click unticks it, a typed key opens no editor on it, Space ticks it again.
        /// </summary>
        [Fact]
        public void H4500OutputCellTogglesAsATick()
        {
            Part008hTests.InDataArea(
                "INSERT INTO PelrinixTokuisaki (TokuisakiCode, TokuisakiMei1) VALUES ('T01', '一番商店');" +
                "INSERT INTO PelrinixDoji (DojiId, DenpyoNo, SyoriKubun, Uriagebi, Shirebi, UriageNo, ShireNo, TokuisakiCode) VALUES (1, 1, 0, 20240410, 0, 101, 0, 'T01');" +
                Meisai(1, 1, 1000, 100),
                (callerId, host) =>
                {
                    typeof(ApplicationManager).GetProperty("LogOnDataArea").SetValue(host.Manager, new BECommonDataArea { CompanyName = "帳票テスト" });
                    var form = Part008Tests.Launch<TORMETO.Pelrinix.Client.Report.H4500.MainForm>(host, "H4500", callerId);
                    var controller = (PelrinixReportControllerBase<BEH4500Condition>)((PelrinixReportViewFormBase)form).ReportController;
                    Func<System.Collections.Generic.List<BEH4500>> rows = () => ((TORMETO.Pelrinix.Client.Report.H4500.ViewDocument)controller.ViewDocument).H4500Result;
                    for (DateTime deadline = DateTime.Now.AddSeconds(30); (controller.ViewDocument == null || rows().Count == 0) && DateTime.Now < deadline; System.Threading.Thread.Sleep(10))
                    {
                        Application.DoEvents();
                    }
                    Assert.True(rows()[0].IsOutput);
                    TORMETO.Controls.TormetoView table = Part008ScreenTests.Grid(form);
                    System.Drawing.Rectangle box = table.GetCellRectangle(0, "IsOutput");
                    foreach (string name in new[] { "OnMouseDown", "OnMouseClick" })
                    {
                        typeof(Control).GetMethod(name, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(table,
                            new object[] { new MouseEventArgs(MouseButtons.Left, 1, box.X + box.Width / 2, box.Y + box.Height / 2, 0) });
                    }
                    Assert.False(rows()[0].IsOutput);
                    typeof(Control).GetMethod("WndProc", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(table, new object[] { Message.Create(table.Handle, 0x0102, (IntPtr)'a', IntPtr.Zero) });
                    Application.DoEvents();
                    Assert.DoesNotContain(table.Controls.OfType<TextBox>(), editor => editor.Visible);
                    Part004A1D0Tests.Key(table, Keys.Space);
                    Assert.True(rows()[0].IsOutput);
                    form.Close();
                });
        }

        /// <summary>
        /// The input period and input user of the condition dialog (PelrinixNyuryokuFilter, shared with H4600 and C2B00): the sales slips are
        /// picked by the time they were entered (the To day to its end); the orders hold no input date or user, so choosing one is refused on screen.
        /// </summary>
        [Fact]
        public void H4500PicksTheSalesSlipsByTheirInputPeriodAndRefusesItForOrders()
        {
            Part008hTests.InDataArea(
                "INSERT INTO PelrinixTokuisaki (TokuisakiCode, TokuisakiMei1) VALUES ('T01', '一番商店'), ('T02', '二番商事');" +
                "INSERT INTO PelrinixDoji (DojiId, DenpyoNo, SyoriKubun, Uriagebi, Shirebi, UriageNo, ShireNo, TokuisakiCode, NyuryokuHizuke) VALUES" +
                " (1, 1, 0, 20240410, 0, 101, 0, 'T01', '2024-04-10 09:00'), (2, 2, 0, 20240410, 0, 102, 0, 'T02', '2024-04-11 23:30'), (3, 3, 0, 20240410, 0, 103, 0, 'T01', '2024-04-12 08:00');" +
                Meisai(1, 1, 1000, 100) + Meisai(2, 1, 2000, 200) + Meisai(3, 1, 300, 30),
                (callerId, host) =>
                {
                    typeof(ApplicationManager).GetProperty("LogOnDataArea").SetValue(host.Manager, new BECommonDataArea { CompanyName = "帳票テスト" });
                    var form = Part008Tests.Launch<TORMETO.Pelrinix.Client.Report.H4500.MainForm>(host, "H4500", callerId);
                    var controller = (PelrinixReportControllerBase<BEH4500Condition>)((PelrinixReportViewFormBase)form).ReportController;
                    Func<string> rows = () => string.Join(" ", ((TORMETO.Pelrinix.Client.Report.H4500.ViewDocument)controller.ViewDocument).H4500Result.Select(r => r.DenpyoNo));
                    for (DateTime deadline = DateTime.Now.AddSeconds(30); (controller.ViewDocument == null || rows() != "101 103 102") && DateTime.Now < deadline; System.Threading.Thread.Sleep(10))
                    {
                        Application.DoEvents();
                    }
                    Assert.Equal("101 103 102", rows());
                    // 出荷済(売上), 入力期間 4/11 to 4/11: the slip entered late that day; the 入力担当者 box, named by its line, shows no
                    // heading of its own.
                    string[] designerTexts = null;
                    AnswerConditionDialog(() => controller.ShowConditionDialog(form), dialog =>
                    {
                        designerTexts = Part004bTests.AllControls(dialog).Where(c => c.Visible && c.Text == "ComboBox").Select(c => c.Parent.Name).ToArray();
                        var period = (TORMETO.Controls.TormetoRangeDate)dialog.Controls.Find("RangeDateInputDateUri", true).Single();
                        period.FromIntDate = new IntDate(20240411);
                        period.ToIntDate = new IntDate(20240411);
                    });
                    Assert.Equal(new object[] { "102", 0 }, new object[] { rows(), designerTexts.Length });
                    // 未出荷(受注) with an input period
                    var shown = AnswerConditionDialog(() => controller.ShowConditionDialog(form), dialog =>
                    {
                        ((TORMETO.Pelrinix.UIParts.ListBox.PelrinixLabeledListBox)dialog.Controls.Find("LabeledListBoxOutputCondition", true).Single()).SelectedIndex = 1;
                        ((TORMETO.Controls.TormetoRangeDate)dialog.Controls.Find("RangeDateInputDateJuc", true).Single()).FromIntDate = new IntDate(20240411);
                    }, true);
                    Assert.Contains(shown, m => m.EndsWith("受注伝票には入力日・入力者がないため、入力期間・入力担当者を指定できません。"));
                    form.Close();
                });
        }
    }
}
