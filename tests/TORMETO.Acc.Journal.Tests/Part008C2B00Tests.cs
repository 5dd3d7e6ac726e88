/*
 * The tests drive the C2B00 screen from start to finish. Each test seeds product rows, and in one
 * case slip rows, through Part008aTests.InDataArea. It then sets the manager's LogOnDataArea by
 * reflection, launches MainForm and polls with WaitForRows until the view document holds the
 * expected number of rows. Conditions change either through the condition dialog, answered by a
 * callback, or by editing the controller's CurrentCondition and calling DisplayView. Printing
 * calls ShowOutputConditionDialog while a WinForms timer answers each modal window in turn, and
 * the text of the resulting PDF is then read back and checked.
 */
using System;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using TORMETO.BaseFramework;
using TORMETO.Pelrinix.BusinessEntity;
using TORMETO.Pelrinix.Client.Report.C2B00;
using TORMETO.UITools;
using Xunit;

namespace TORMETO.Acc.Journal.Tests
{
    /// <summary>
    /// Part 008, C2B00 (バーコードラベル発行): launched from the launcher's menu into a data area made by Part008aTests.InDataArea,
    /// its condition dialog answered with the product labels (バーコードラベル（商品）) on a 3 × 8 sheet, it lists the general products
    /// whose code prints as JAN (a wrong check digit and the sundry charge are left out), and prints their labels to PDF on the
    /// standard label layout (RAYB 1): the product's name, and its code under the bars. The sales labels are counted from the slip lines.
    /// </summary>
    [Collection("Part008a report log-on")]
    public class Part008C2B00Tests
    {
        /// <summary>
        /// Of the four seeded products, only the first two are expected in the list, and in code
        /// order, so 4512345678906 comes before 4901234567894.
        /// </summary>
        [Fact]
        public void C2B00ListsTheProductsAndPrintsTheirBarcodeLabelsToPdf()
        {
            Part008aTests.InDataArea(
                "INSERT INTO PelrinixSyohin (SyohinCode, SyohinMei, MasterKubun) VALUES ('4901234567894', '緑茶ペットボトル', 1)," +
                " ('4512345678906', '烏龍茶ティーバッグ', 1), ('4900000000017', '検査数字違い', 1), ('4900000000016', '送料', 25);",
                (callerId, host, pdf) =>
                {
                    // the data area the launcher has selected (the report sorts the users by its collation)
                    typeof(TORMETO.BaseFramework.Menu.ApplicationManager).GetProperty("LogOnDataArea").SetValue(host.Manager, new BECommonDataArea { CompanyName = "帳票テスト" });
                    // the screen computes on showing (MainForm sets LoadOnInit) with the saved condition: the barcode book of every product
                    var form = Part008Tests.Launch<MainForm>(host, "C2B00", callerId);
                    // WaitForRows does not fail when its deadline passes, so whether the other two
                    // products were really left out is proved by the assertion on the listed codes
                    // below.
                    WaitForRows(form, 2);
                    var controller = form.ReportController;
                    // the condition dialog as the user answers it: 発行区分「バーコードラベル（商品）」and a sheet of 3 × 8 labels
                    Part008H4500Tests.AnswerConditionDialog(() => controller.ShowConditionDialog(form), dialog =>
                    {
                        // Index 1 is the second entry of the kind list, which the comment above
                        // takes to be the product labels.
                        var kubun = dialog.Controls.Find("LabeledComboBoxHakkoKubun", true).Single();
                        ((TORMETO.Controls.TormetoLabeledComboBox)kubun).SelectedIndex = 1;
                        // In WinForms, SelectionChangeCommitted is raised only for a user's
                        // choice, not for an index set from code, so the private handler is called
                        // by reflection with the combo box as sender. It runs before the sheet
                        // size is set, so 3 and 8 are written after anything the handler changes.
                        typeof(ConditionDialog).GetMethod("LabeledComboBoxHakkoKubun_SelectionChangeCommitted", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(dialog, new object[] { kubun, EventArgs.Empty });
                        ((TORMETO.Controls.TormetoLabeledNumericUpDown)dialog.Controls.Find("LabeledNumericUpDownMaisuYoko", true).Single()).Value = 3;
                        ((TORMETO.Controls.TormetoLabeledNumericUpDown)dialog.Controls.Find("LabeledNumericUpDownMaisuTate", true).Single()).Value = 8;
                    });
                    // Answering the dialog recomputes the list, so the test waits again, and the
                    // count stays at two.
                    WaitForRows(form, 2);
                    // The controller's current condition shows that the kind chosen in the dialog
                    // was taken.
                    Assert.Equal(BEC2B00Condition.OutputType.Syohin, controller.CurrentCondition.OutputDataType);
                    Assert.Equal("4512345678906 4901234567894", string.Join(" ", form.ViewDocument.C2B00Result.Select(r => r.SyohinCode)));

                    // printed through the output condition dialog to a PDF file, the count question answered yes
                    controller.ViewDataList.Clear();
                    // The controller's ViewDataList is emptied and refilled with the two computed
                    // rows before the output dialog opens, so the output covers exactly the listed
                    // products.
                    controller.ViewDataList.AddRange(form.ViewDocument.C2B00Result);
                    // Collects the title and message of every modal window other than the output
                    // dialog; the test later expects exactly one entry.
                    var shown = new System.Collections.Generic.List<string>();
                    // This is the System.Windows.Forms timer, so Tick runs on the UI thread inside
                    // the modal loop that ShowOutputConditionDialog blocks in. Disposing it at the
                    // end of the using block stops further ticks.
                    using (var timer = new Timer { Interval = 50 })
                    {
                        // Only visible modal windows are handled, and the wait dialog is skipped.
                        // ToList takes a snapshot because clicking or closing a form changes
                        // Application.OpenForms during the loop.
                        timer.Tick += (sender, e) => Application.OpenForms.Cast<Form>().Where(f => f.Visible && f.Modal && !(f is WaitDialog)).ToList().ForEach(f =>
                        {
                            // The output condition dialog is recognised by its type and gets the
                            // PDF method and path instead of being recorded.
                            var dialog = f as TORMETO.Pelrinix.UIParts.Dialogs.PelrinixSimpleOutputConditionDialog;
                            if (dialog != null)
                            {
                                dialog.SelectedOutputMethodType = OutputMethodType.PdfFile;
                                ((OutputMethod)typeof(TormetoOutputConditionDialog).GetProperty("OutputMethodPdfFile", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(dialog, null)).FilePath = pdf;
                                // OK is clicked through BeginInvoke, so the click runs after this
                                // tick handler returns rather than nested inside it.
                                dialog.BeginInvoke(new Action(dialog.Controls.Find("ButtonOK", true).OfType<Button>().Single().PerformClick));
                                return;
                            }
                            // The message is read from a non-public msgbox_text field when the
                            // form has one; otherwise the null-conditional yields null and the
                            // entry holds only the title and ": ".
                            shown.Add(f.Text + ": " + f.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance)?.GetValue(f));
                            // The Yes button is found by its text; a modal window without one is
                            // closed, so the blocking call can still return.
                            Button yes = f.Controls.OfType<Button>().FirstOrDefault(b => b.Text == "Yes");
                            if (yes != null)
                            {
                                yes.PerformClick();
                            }
                            else
                            {
                                f.Close();
                            }
                        });
                        // The timer starts just before the blocking call, because its ticks are
                        // what end the modal windows.
                        timer.Start();
                        controller.ShowOutputConditionDialog(form, OutputMethodType.PdfFile);
                    }
                    // The single message box is the count confirmation, 2 of 2 products.
                    Assert.EndsWith(": 対象商品 2件中、 2件をバーコードラベルとして出力します。\r\nよろしいですか？", Assert.Single(shown));
                    // The collected messages serve as the failure text if no PDF was written.
                    Assert.True(System.IO.File.Exists(pdf), string.Join(" / ", shown));
                    string text = PdfText.Read(pdf);
                    foreach (string printed in new[] { "緑茶ペットボトル", "4901234567894", "烏龍茶ティーバッグ", "4512345678906" })
                    {
                        Assert.Contains(printed, text);
                    }
                    // The product left out of the list must not reach the PDF either.
                    Assert.DoesNotContain("検査数字違い", text);
                    form.Close();
                });
        }

        /// <summary>
        /// Slip 1 is dated 20240410 and has two lines for 4901234567894; slip 2 is dated 20240505
        /// and has one line for 4512345678906. The UPDATE statements set each line's product,
        /// quantity and boxes.
        /// </summary>
        [Fact]
        public void C2B00CountsTheSalesLabelsByTheQuantityOrBoxesOfTheSlipLines()
        {
            Part008aTests.InDataArea(
                "INSERT INTO PelrinixSyohin (SyohinCode, SyohinMei, MasterKubun) VALUES ('4901234567894', '緑茶ペットボトル', 1), ('4512345678906', '烏龍茶ティーバッグ', 1);" +
                "INSERT INTO PelrinixDoji (DojiId, DenpyoNo, SyoriKubun, Uriagebi, Shirebi, UriageNo, ShireNo) VALUES (1, 1, 0, 20240410, 0, 101, 0), (2, 2, 0, 20240505, 0, 102, 0);" +
                Part008H4500Tests.Meisai(1, 1, 1000, 100) + Part008H4500Tests.Meisai(1, 2, 500, 50) + Part008H4500Tests.Meisai(2, 1, 300, 30) +
                "UPDATE PelrinixDojiMeisai SET SyohinCode = '4901234567894', UriageSuryo = 3, UriageHakosu = 1 WHERE DojiId = 1 AND Gyo = 1;" +
                "UPDATE PelrinixDojiMeisai SET SyohinCode = '4901234567894', UriageSuryo = 2.5, UriageHakosu = 1 WHERE DojiId = 1 AND Gyo = 2;" +
                "UPDATE PelrinixDojiMeisai SET SyohinCode = '4512345678906', UriageSuryo = 7, UriageHakosu = 2 WHERE DojiId = 2;",
                (callerId, host, pdf) =>
                {
                    typeof(TORMETO.BaseFramework.Menu.ApplicationManager).GetProperty("LogOnDataArea").SetValue(host.Manager, new BECommonDataArea { CompanyName = "帳票テスト" });
                    var form = Part008Tests.Launch<MainForm>(host, "C2B00", callerId);
                    WaitForRows(form, 2);
                    // the April sales slips: one product, its labels as many as the quantity sold (3 + 2.5, rounded up), or as its boxes
                    BEC2B00Condition condition = form.ReportController.CurrentCondition;
                    // These properties are set on the live condition object, and DisplayView
                    // recomputes the list. The result is asserted right after DisplayView with no
                    // wait.
                    condition.OutputDataType = BEC2B00Condition.OutputType.Uriage;
                    condition.HakkoBusu = BEC2B00Condition.HakkoBusuType.Suryo;
                    condition.UriagebiFrom = new IntDate(20240401);
                    condition.UriagebiTo = new IntDate(20240430);
                    form.ReportController.DisplayView();
                    // Slip 2's May date falls outside the April range. Slip 1's quantities give 3
                    // + 2.5 = 5.5, counted as 6 labels.
                    Assert.Equal("4901234567894/6", string.Join(" ", form.ViewDocument.C2B00Result.Select(r => r.SyohinCode + "/" + r.OutputCount)));
                    condition.HakkoBusu = BEC2B00Condition.HakkoBusuType.Hako;
                    form.ReportController.DisplayView();
                    // Counted by boxes, slip 1's lines give 1 + 1 = 2.
                    Assert.Equal("4901234567894/2", string.Join(" ", form.ViewDocument.C2B00Result.Select(r => r.SyohinCode + "/" + r.OutputCount)));
                    form.Close();
                });
        }

        /// <summary>
        /// The barcode book of 分類区分 商品区分１ with 区分ごとに改ページする: the products in the order of their class, a page each class;
        /// 用途 売上用 is refused, as no product is marked for sales or purchases.
        /// </summary>
        [Fact]
        public void C2B00BreaksTheBookPageByClassAndRefusesAUse()
        {
            Part008aTests.InDataArea(
                "INSERT INTO PelrinixSyohin (SyohinCode, SyohinMei, MasterKubun, SyohinKubun1) VALUES ('4901234567894', '緑茶ペットボトル', 1, 'K1')," +
                " ('4512345678906', '烏龍茶ティーバッグ', 1, 'K2'), ('4900000000023', '麦茶パック', 1, 'K1');",
                (callerId, host, pdf) =>
                {
                    typeof(TORMETO.BaseFramework.Menu.ApplicationManager).GetProperty("LogOnDataArea").SetValue(host.Manager, new BECommonDataArea { CompanyName = "帳票テスト" });
                    var form = Part008Tests.Launch<MainForm>(host, "C2B00", callerId);
                    WaitForRows(form, 3);
                    var controller = form.ReportController;
                    Part008H4500Tests.AnswerConditionDialog(() => controller.ShowConditionDialog(form), dialog =>
                    {
                        ((TORMETO.Controls.TormetoLabeledComboBox)dialog.Controls.Find("LabeledComboBoxBunruiKubun", true).Single()).SelectedIndex = 1;
                        ((CheckBox)dialog.Controls.Find("CheckBoxGotoKaiPage", true).Single()).Checked = true;
                    });
                    // The expected order is by class and then by code: K1's 4900000000023 and
                    // 4901234567894, then K2's 4512345678906.
                    Assert.Equal("4900000000023 4901234567894 4512345678906", string.Join(" ", form.ViewDocument.C2B00Result.Select(r => r.SyohinCode)));
                    controller.ViewDataList.Clear();
                    controller.ViewDataList.AddRange(form.ViewDocument.C2B00Result);
                    using (var timer = new Timer { Interval = 50 })
                    {
                        timer.Tick += (sender, e) => Application.OpenForms.Cast<Form>().Where(f => f.Visible && f.Modal && !(f is WaitDialog)).ToList().ForEach(f =>
                        {
                            var dialog = f as TORMETO.Pelrinix.UIParts.Dialogs.PelrinixSimpleOutputConditionDialog;
                            if (dialog != null)
                            {
                                dialog.SelectedOutputMethodType = OutputMethodType.PdfFile;
                                ((OutputMethod)typeof(TormetoOutputConditionDialog).GetProperty("OutputMethodPdfFile", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(dialog, null)).FilePath = pdf;
                                dialog.BeginInvoke(new Action(dialog.Controls.Find("ButtonOK", true).OfType<Button>().Single().PerformClick));
                                return;
                            }
                            // Every other modal window is expected to carry a Yes button; First
                            // throws if one does not.
                            f.Controls.OfType<Button>().First(b => b.Text == "Yes").PerformClick();
                        });
                        timer.Start();
                        controller.ShowOutputConditionDialog(form, OutputMethodType.PdfFile);
                    }
                    // the title heads each page: K1's two products, then K2's
                    string text = PdfText.Read(pdf);
                    // The title is matched as a regular-expression pattern, and two matches mean
                    // two pages, one for each class.
                    Assert.Equal(2, System.Text.RegularExpressions.Regex.Matches(text, controller.Title).Count);
                    // Both K1 products come before the last title, and K2's product comes after
                    // it, so the second page holds K2 alone.
                    Assert.True(text.IndexOf("麦茶パック") < text.IndexOf("緑茶ペットボトル") && text.IndexOf("緑茶ペットボトル") < text.LastIndexOf(controller.Title)
                        && text.LastIndexOf(controller.Title) < text.IndexOf("烏龍茶ティーバッグ"), text);

                    // The messages shown while answering are returned, so the refusal can be
                    // checked after choosing the first use option.
                    var shown = Part008H4500Tests.AnswerConditionDialog(() => controller.ShowConditionDialog(form), dialog =>
                        ((TORMETO.Controls.TormetoMultiRadioButton)dialog.Controls.Find("MultiRadioButtonYoto", true).Single()).SelectedIndex = 0, true);
                    Assert.Contains(shown, m => m.EndsWith("商品マスターには売上用・仕入用の区別がないため、用途で商品を選べません。用途を「売上・仕入」にしてください。"));
                    form.Close();
                });
        }

        /// <summary>C2B00: 3 typed into a row's 部数 and Return is taken (the row prints 3 labels).</summary>
        [Fact]
        public void C2B00TakesACopyCountTypedIntoTheList()
        {
            Part008aTests.InDataArea(
                "INSERT INTO PelrinixSyohin (SyohinCode, SyohinMei, MasterKubun) VALUES ('4901234567894', '緑茶ペットボトル', 1), ('4512345678906', '烏龍茶ティーバッグ', 1);",
                (callerId, host, pdf) =>
                {
                    typeof(TORMETO.BaseFramework.Menu.ApplicationManager).GetProperty("LogOnDataArea").SetValue(host.Manager, new BECommonDataArea { CompanyName = "帳票テスト" });
                    var form = Part008Tests.Launch<MainForm>(host, "C2B00", callerId);
                    WaitForRows(form, 2);
                    // The test edits the first row's CellBusu cell directly in the list grid.
                    TORMETO.Controls.TormetoView table = Part008ScreenTests.Grid(form);
                    Part004A1D0Tests.TypeInto(table, 0, "CellBusu", "3");
                    Part004A1D0Tests.Key(table, Keys.Return);
                    // Assert.Equal compares the two arrays element by element, so OutputCount must
                    // be the boxed int 3 and the formatted cell must read "3".
                    Assert.Equal(new object[] { 3, "3" }, new object[] { form.ViewDocument.C2B00Result[0].OutputCount, table.GetFormatCellString(0, "CellBusu") });
                    form.Close();
                });
        }

        /// <summary>
        /// The loop polls every 10 ms and pumps the UI message queue with DoEvents, so the form's
        /// load can run on this thread. It stops once ViewDocument exists and holds exactly count
        /// rows, or after 30 seconds. The null check comes first to avoid reading C2B00Result
        /// before the document exists, and a timeout returns silently.
        /// </summary>
        private static void WaitForRows(MainForm form, int count)
        {
            for (DateTime deadline = DateTime.Now.AddSeconds(30); (form.ViewDocument == null || form.ViewDocument.C2B00Result.Count != count) && DateTime.Now < deadline; System.Threading.Thread.Sleep(10))
            {
                Application.DoEvents();
            }
        }
    }
}
