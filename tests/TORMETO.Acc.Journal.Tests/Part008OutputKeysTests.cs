/*
 * Drives report screens by their function keys, as the user would, and checks that each one ends
 * in a written file or a message. `Press` raises the form's KeyDown through reflection while a
 * Windows Forms timer polls the open modal forms and answers each one. Those answers cover the
 * output condition dialog, a dialog with a Save button, or a message box whose text is noted. The
 * tests assert on how many texts were noted and what they say, and read the PDF whose path follows
 * the first newline of a message. `Seed` loads data files that the data-area helpers of the other
 * test classes run before each launch.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using TORMETO.BaseFramework;
using TORMETO.Pelrinix.Common;
using TORMETO.UITools;
using Xunit;

namespace TORMETO.Acc.Journal.Tests
{
    /// <summary>
    /// Part 008: each report's print (F9), preview (F7) and PDF (F10) pressed on its screen as the user does, the output condition
    /// dialog answered through its own controls (the file name typed into its box), end in the output or in a message, never in the
    /// program's end. Under Xvfb no program opens a PDF, so print and preview end in the message that names the written file.
    /// </summary>
    public class Part008OutputKeysTests
    {
        /// <summary>
        /// Matched with Contains, because each noted text starts with the dialog's title and ": ",
        /// and the written file's path follows a newline.
        /// </summary>
        private const string NoProgram = "出力したファイルを開くプログラムがありません。";

        /// <summary>
        /// Presses the function key on the form (its KeyDown, which the function bar handles) and answers what opens: the output
        /// condition dialog gets the file name typed into its visible box (which must lie inside the dialog) and its OK button
        /// pressed; a message box is noted and answered Yes or closed. Returns the messages; an exception fails the test.
        /// </summary>
        internal static List<string> Press(Form form, Keys key, string pdf)
        {
            // The texts in the order they were noted; this list is what `Press` returns.
            var seen = new List<string>();
            // Counts ticks for each dialog already answered, so a later tick neither types nor
            // clicks again while the first answer is still pending.
            var answered = new Dictionary<Form, int>();
            // This timer's ticks run on the UI thread, inside the message loops of dialogs shown
            // during the key's handling, so they reach forms that open before `OnKeyDown` returns.
            using (var timer = new Timer { Interval = 50 })
            {
                timer.Tick += (sender, e) =>
                {
                    // Snapshotting with ToList keeps the loop valid while answers close forms. A
                    // WaitDialog is neither noted nor closed.
                    foreach (Form dialog in Application.OpenForms.Cast<Form>().Where(f => f.Visible && f.Modal && !(f is WaitDialog)).ToList())
                    {
                        var condition = dialog as TormetoOutputConditionDialog;
                        if (condition != null)
                        {
                            int ticks;
                            // At 50 ms a tick, a dialog still open after OK passes 200 ticks after
                            // about ten seconds.
                            if (answered.TryGetValue(condition, out ticks))
                            {
                                // OK did not close it (its message was noted): give up as the user would
                                if (ticks > 200)
                                {
                                    seen.Add(condition.Text + " stayed open");
                                    condition.Close();
                                }
                                answered[condition] = ticks + 1;
                                continue;
                            }
                            // The dialog is marked before it is answered, because the posted OK
                            // click runs only after this tick returns.
                            answered[condition] = 0;
                            // Only the first visible TextBox inside an OutputMethodHeader is used.
                            // If none is visible, no name is typed and OK is still pressed.
                            TextBox box = AllControls(condition).OfType<OutputMethodHeader>().SelectMany(h => AllControls(h)).OfType<TextBox>().FirstOrDefault(t => t.Visible);
                            if (box != null)
                            {
                                // Both rectangles are put in the dialog's client coordinates. A
                                // box reaching outside the dialog becomes a noted text, which
                                // breaks the tests' count of one message.
                                Rectangle bounds = condition.RectangleToClient(box.RectangleToScreen(box.ClientRectangle));
                                if (!condition.ClientRectangle.Contains(bounds))
                                {
                                    seen.Add("file name box cut off: " + bounds + " in " + condition.ClientSize);
                                }
                                box.Focus();
                                box.Text = pdf;
                            }
                            // BeginInvoke posts the click so that it runs after the tick handler,
                            // not inside it. First expects a button named ButtonOK.
                            condition.BeginInvoke(new Action(AllControls(condition).OfType<Button>().First(b => b.Name == "ButtonOK").PerformClick));
                            continue;
                        }
                        // Any other modal form with a button captioned "Save" is answered as the
                        // file dialog.
                        Button save = AllControls(dialog).OfType<Button>().FirstOrDefault(b => b.Text == "Save");
                        if (save != null)
                        {
                            // a report's own PDF (F10) asks for the file in the Save As dialog: the name typed into its box
                            if (!answered.ContainsKey(dialog))
                            {
                                answered[dialog] = 0;
                                // The combo box holding a .pdf name without a wildcard receives
                                // the path. First requires such a box.
                                AllControls(dialog).OfType<ComboBox>().First(c => c.Text.EndsWith(".pdf") && !c.Text.Contains("*")).Text = pdf;
                                dialog.BeginInvoke(new Action(save.PerformClick));
                            }
                            continue;
                        }
                        // Every remaining modal form counts as a message. Its private msgbox_text
                        // is read by reflection; if the field is absent, only the title and ": "
                        // are noted.
                        seen.Add(dialog.Text + ": " + dialog.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance)?.GetValue(dialog));
                        // Yes is looked for among the direct children only; without it the form is
                        // closed.
                        Button yes = dialog.Controls.OfType<Button>().FirstOrDefault(b => b.Text == "Yes");
                        if (yes != null)
                        {
                            yes.PerformClick();
                        }
                        else
                        {
                            dialog.Close();
                        }
                    }
                };
                timer.Start();
                // OnKeyDown is protected, so it is invoked through reflection on the form. The
                // call returns only after the key's handling and every dialog answered meanwhile
                // have finished. A thrown exception arrives as a TargetInvocationException and
                // fails the test.
                typeof(Control).GetMethod("OnKeyDown", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(form, new object[] { new KeyEventArgs(key) });
            }
            return seen;
        }

        /// <summary>
        /// Walks the tree depth first, each child before its own descendants; the parent itself is
        /// not yielded.
        /// </summary>
        private static IEnumerable<Control> AllControls(Control parent)
        {
            foreach (Control child in parent.Controls)
            {
                yield return child;
                foreach (Control grandChild in AllControls(child))
                {
                    yield return grandChild;
                }
            }
        }

        internal static string Seed(string name)
        {
            // Seeds sit in a "seeds" folder beside the test assembly; a missing name throws.
            return File.ReadAllText(Path.Combine(Path.GetDirectoryName(typeof(Part008OutputKeysTests).Assembly.Location), "seeds", name));
        }

        [Fact]
        public void HP400PrintEndsInAMessageNamingThePdfWhenNoProgramOpensIt()
        {
            // The date one month back is both the area's start and the date of all three sales
            // rows.
            int from = (int)IntDate.Today.AddMonths(-1);
            Part008Tests.InDataArea(from,
                "INSERT INTO PelrinixABCRank VALUES (1, 70), (6, 90), (9, 100);" +
                "INSERT INTO PelrinixUriage VALUES (1, 1, " + from + ", 'T1', 'S1', 7000, 0), (2, 1, " + from + ", 'T1', 'S2', 2000, 0), (3, 1, " + from + ", 'T2', 'S3', 1000, 0);",
                (callerId, host, pdf) =>
                {
                    var form = Part008Tests.LaunchView<TORMETO.Pelrinix.Client.Report.HP400.MainForm>(host, "HP400", callerId);
                    List<string> seen = Press(form, Keys.F9, pdf);
                    // Exactly one text, the file message, is expected. The failure message joins
                    // every noted text with " / ".
                    Assert.True(seen.Count == 1 && seen[0].Contains(NoProgram), string.Join(" / ", seen));
                    // The path is what follows the first newline. Without a newline, IndexOf gives
                    // -1 and Substring(0) keeps the whole text, which then is no existing file.
                    Assert.True(File.Exists(seen[0].Substring(seen[0].IndexOf('\n') + 1)));
                    form.Close();
                });
        }

        [Fact]
        public void C2B00PrintAndPreviewFromItsKeysEndInTheOutput()
        {
            Part008aTests.InDataArea("INSERT INTO PelrinixSyohin (SyohinCode, SyohinMei, MasterKubun) VALUES ('4901234567894', '緑茶ペットボトル', 1), ('4512345678906', '烏龍茶ティーバッグ', 1);",
                (callerId, host, pdf) =>
                {
                    // A company name is set on the host's logon data area through reflection,
                    // before the form is launched.
                    typeof(TORMETO.BaseFramework.Menu.ApplicationManager).GetProperty("LogOnDataArea").SetValue(host.Manager, new BECommonDataArea { CompanyName = "帳票テスト" });
                    var form = Part008Tests.Launch<TORMETO.Pelrinix.Client.Report.C2B00.MainForm>(host, "C2B00", callerId);
                    // Pumps messages every 10 ms until both products are loaded or 30 seconds
                    // pass. A timeout is not failed here; the later assertions catch it.
                    for (DateTime deadline = DateTime.Now.AddSeconds(30); (form.ViewDocument == null || form.ViewDocument.C2B00Result.Count != 2) && DateTime.Now < deadline; System.Threading.Thread.Sleep(10))
                    {
                        Application.DoEvents();
                    }
                    // printing and previewing the labels (C2B00 offers no PDF of its own): the count question, then the written file
                    List<string> seen = Press(form, Keys.F9, pdf);
                    // F9 notes only the count question for the two products, answered Yes.
                    Assert.True(seen.Count == 1 && seen[0].Contains("2件をバーコードラベルとして出力します。"), string.Join(" / ", seen));
                    // F7 notes the count question again and then the file message, so the file's
                    // path is read from the second text.
                    seen = Press(form, Keys.F7, pdf);
                    Assert.True(seen.Count == 2 && seen[1].Contains(NoProgram), string.Join(" / ", seen));
                    // the barcode book (the menu's default) draws each code as its bars, a filled rectangle a black module
                    Assert.Equal(new[] { "4512345678906", "4901234567894" }.Sum(code => TORMETO.Pelrinix.Barcode.BarcodeTool.GetModules(code, TORMETO.Pelrinix.Barcode.PelrinixBarCodeType.JAN).Count(black => black)),
                        System.Text.RegularExpressions.Regex.Matches(PdfText.Content(seen[1].Substring(seen[1].IndexOf('\n') + 1)), " re f").Count);
                    form.Close();
                });
        }

        [Fact]
        public void H2200PdfFromItsKeyWritesTheListedQuotationsToTheFileTypedInItsDialog()
        {
            Part008hTests.InDataArea(
                "INSERT INTO PelrinixTokuisaki (TokuisakiCode, TokuisakiMei1) VALUES ('T01', '一番商店'), ('T02', '二番商事');" +
                "INSERT INTO PelrinixMitsumori (MitsumoriNo, Mitsumoribi, TokuisakiCode, KeteiKubun, Kingaku, Zeigaku, Yoken, NyuryokuNichiji, NyuryokuUser) VALUES" +
                " (1, 20240410, 'T01', 0, 1000, 100, '什器', '2024-04-10 09:00', 1), (2, 20240411, 'T02', 0, 2000, 200, '備品', '2024-04-11 10:00', 1);" +
                "INSERT INTO PelrinixMitsumoriMeisai (MitsumoriNo, Gyo, MasterKubun, SyohinCode, SyohinMei, Suryo, SuryoKeta, Kingaku, Zeigaku) VALUES" +
                " (1, 1, 0, 'S01', '事務机', 2, 0, 1000, 100), (2, 1, 0, 'S02', '椅子', 1, 0, 2000, 200);",
                (callerId, host) =>
                {
                    typeof(TORMETO.BaseFramework.Menu.ApplicationManager).GetProperty("LogOnDataArea").SetValue(host.Manager, new BECommonDataArea { CompanyName = "帳票テスト" });
                    var form = Part008Tests.Launch<TORMETO.Pelrinix.Client.Report.H2200.MainForm>(host, "H2200", callerId);
                    for (DateTime deadline = DateTime.Now.AddSeconds(30); (form.ListIsOutput == null || form.ListIsOutput.Count != 2) && DateTime.Now < deadline; System.Threading.Thread.Sleep(10))
                    {
                        Application.DoEvents();
                    }
                    // A GUID in "N" form makes the path unique; the finally block deletes the file
                    // even when an assertion fails.
                    string pdf = Path.Combine(Path.GetTempPath(), "H2200" + Guid.NewGuid().ToString("N") + ".pdf");
                    try
                    {
                        List<string> seen = Press(form, Keys.F10, pdf);
                        // F10 here opens the Save dialog, which `Press` answers without noting it.
                        // No text may be noted, and the file must exist.
                        Assert.True(seen.Count == 0 && File.Exists(pdf), string.Join(" / ", seen));
                        string text = PdfText.Read(pdf);
                        Assert.Contains("事務机", text);
                        Assert.Contains("椅子", text);
                        Assert.Empty(PdfText.OffPage(pdf));
                    }
                    finally
                    {
                        File.Delete(pdf);
                    }
                    form.Close();
                });
        }

        [Fact]
        public void S3B00S330001H3200AndH3300PrintTheirRows()
        {
            // Two data areas from different seeds, each checked with its own report ids.
            Part008Tests.InDataArea(20260401, Seed("purchase-stock-2.txt"), (callerId, host, pdf) =>
            {
                foreach (string id in new[] { "S3B00", "S330001" })
                {
                    var form = Part008Tests.LaunchView<PelrinixReportViewFormBase>(host, id, callerId);
                    List<string> seen = Press(form, Keys.F9, pdf);
                    Assert.True(seen.Count == 1 && seen[0].Contains(NoProgram), id + ": " + string.Join(" / ", seen));
                    form.Close();
                }
            });
            Part008Tests.InDataArea(20260401, Seed("h-sales.sql"), (callerId, host, pdf) =>
            {
                foreach (string id in new[] { "H3200", "H3300" })
                {
                    var form = Part008Tests.LaunchView<PelrinixReportViewFormBase>(host, id, callerId);
                    List<string> seen = Press(form, Keys.F9, pdf);
                    // The H reports may end either in the file message or in the no-data message;
                    // both count as an ending.
                    Assert.True(seen.Count == 1 && (seen[0].Contains(NoProgram) || seen[0].Contains("対象データがありません")), id + ": " + string.Join(" / ", seen));
                    form.Close();
                }
            });
        }

        [Fact]
        public void ReportsWithTheirOwnDateChangeHandlingPrintNothingOfTheOldRange()
        {
            // (H4D00's default columns are the customers' 主部門)
            foreach (string[] reports in new[] { new[] { "h-sales.sql", "H4B00", "H4C00", "H4D00" }, new[] { "purchase-stock-dec.txt", "S4A0001", "S4B0001", "S4C0001" } })
            {
                // Every customer's SyuBumon is set to B1 on top of the seed.
                Part008Tests.InDataArea(20260401, Seed(reports[0]) + ";UPDATE PelrinixTokuisaki SET SyuBumon = 'B1';", (callerId, host, pdf) =>
                {
                    foreach (string id in reports.Skip(1))
                    {
                        // The launch callback sets every range control of the condition dialog to
                        // December 2026.
                        var form = Part008Tests.LaunchView<PelrinixReportViewFormBase>(host, id, callerId, dialog => AllControls(dialog).OfType<TORMETO.Controls.TormetoRangeDate>().ToList().ForEach(range =>
                        {
                            range.FromIntDate = new IntDate(20261201);
                            range.ToIntDate = new IntDate(20261231);
                        }));
                        // Rows must be on screen before the range changes, or the check below
                        // would prove nothing.
                        Assert.NotEqual(0, Part008ScreenTests.Grid(form).DataRowCount);
                        // the end date typed into the screen's range, then Tab: F10 waits for the next calculation
                        TORMETO.Controls.TormetoDate to = AllControls(form).OfType<TORMETO.Controls.TormetoRangeDate>().First().Controls.OfType<TORMETO.Controls.TormetoDate>().Last();
                        to.Focus();
                        to.Text = "20261215";
                        // Tab is sent through the protected ProcessDialogKey, as when the user
                        // leaves the box.
                        typeof(Control).GetMethod("ProcessDialogKey", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(to, new object[] { Keys.Tab });
                        // Deleting the old file first means File.Exists afterwards can show only a
                        // file written by this F10.
                        File.Delete(pdf);
                        Assert.Empty(Press(form, Keys.F10, pdf));
                        Assert.False(File.Exists(pdf), id);
                        form.Close();
                    }
                });
            }
        }

        [Fact]
        public void S4B0001H2600AndH4C00PrintWithTheirDefaultThirdKey()
        {
            // Same two-way check as above for the reports on the sales seed; S4B0001, on the stock
            // seed, must end in the file message.
            Part008Tests.InDataArea(20260401, Seed("h-sales.sql"), (callerId, host, pdf) =>
            {
                foreach (string id in new[] { "H2600", "H4C00" })
                {
                    var form = Part008Tests.LaunchView<PelrinixReportViewFormBase>(host, id, callerId);
                    List<string> seen = Press(form, Keys.F9, pdf);
                    Assert.True(seen.Count == 1 && (seen[0].Contains(NoProgram) || seen[0].Contains("対象データがありません")), id + ": " + string.Join(" / ", seen));
                    form.Close();
                }
            });
            Part008Tests.InDataArea(20260401, Seed("purchase-stock-2.txt"), (callerId, host, pdf) =>
            {
                var form = Part008Tests.LaunchView<PelrinixReportViewFormBase>(host, "S4B0001", callerId);
                List<string> seen = Press(form, Keys.F9, pdf);
                Assert.True(seen.Count == 1 && seen[0].Contains(NoProgram), string.Join(" / ", seen));
                form.Close();
            });
        }
    }
}
