/*
 * Drives the A260 main form through its WinForms controls and private members to check how
 * cash-book lines are typed, gathered into a list, registered on closing, or kept for the next
 * start. Each test runs inside InCompany. It opens the form with Open, which answers the startup
 * question and waits for the controller's New state. Lines are then entered either straight into
 * the slip object (EnterLine) or cell by cell with Enter (TypeLine). Answer runs a timer that
 * presses Yes or No on every modal window opened during an action, so saving, closing and pick
 * lists never block the test thread. Most tests end by closing the form inside Answer and waiting
 * with PumpUntil until it is disposed; several then read the stored slip back with BCJournal.Get
 * through Part006Tests.Call.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using TORMETO.Acc.BusinessComponent;
using TORMETO.Acc.BusinessEntity;
using TORMETO.Acc.Client.Journal.A260;
using TORMETO.BaseFramework;
using TORMETO.BaseFramework.Menu;
using Xunit;

namespace TORMETO.Acc.Journal.Tests
{
    /// <summary>
    /// Part 004: A260 (現金出納帳の高速入力), opened from the launcher's menu in a company
    /// (the company of Part004N310Tests: 現金 101 and 消耗品費 701).
    /// </summary>
    public class Part004A260Tests
    {
        /// <summary>
        /// Reaches the private static InCompany of Part004N310Tests by reflection, handing it a
        /// fixed company name and the test delegate, which receives the host and the caller id used
        /// by every later call.
        /// </summary>
        private static void InCompany(Action<LauncherHost, string> test)
        {
            try
            {
                // The flags must match a non-public static method; if none matches, GetMethod
                // returns null and the Invoke call throws before the test body runs.
                typeof(Part004N310Tests).GetMethod("InCompany", BindingFlags.NonPublic | BindingFlags.Static).Invoke(null, new object[] { "現金出納帳004a", test });
            }
            catch (TargetInvocationException ex)
            {
                // Invoke wraps anything the test throws in TargetInvocationException. Rethrowing
                // the inner exception through ExceptionDispatchInfo keeps its own stack trace, so
                // an xUnit assertion failure is reported as itself.
                System.Runtime.ExceptionServices.ExceptionDispatchInfo.Capture(ex.InnerException).Throw();
            }
        }

        /// <summary>Runs the action and presses the button (Yes or No) on each message box it opens; returns the texts seen.</summary>
        private static List<string> Answer(string answer, Action action)
        {
            // Collects one "title: text" entry for each modal window the timer handles, in the
            // order the windows were met.
            var texts = new List<string>();
            // A WinForms Timer ticks on the UI thread, and only while messages are pumped: by a
            // modal window's own loop, or by the DoEvents calls in PumpUntil. Without such
            // pumping, no dialog is answered.
            using (var timer = new Timer { Interval = 100 })
            {
                timer.Tick += (sender, e) =>
                {
                    // The modal forms are copied with ToList before any is answered, because
                    // pressing a button closes the form and changes Application.OpenForms during
                    // the loop.
                    foreach (Form dialog in Application.OpenForms.Cast<Form>().Where(form => form.Modal).ToList())
                    {
                        // The message text is read from a private field by reflection; with ?., a
                        // dialog type without that field gives null, and its entry ends right
                        // after ": ".
                        object text = dialog.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance)?.GetValue(dialog);
                        texts.Add(dialog.Text + ": " + text);
                        // A button matches by either caption: "Yes" also matches はい, and any other
                        // answer matches いいえ. StartsWith lets captions that carry more text after
                        // the word still match.
                        Button button = Part004bTests.AllControls(dialog).OfType<Button>()
                            .FirstOrDefault(b => b.Text.StartsWith(answer) || b.Text.StartsWith(answer == "Yes" ? "はい" : "いいえ"));
                        if (button != null)
                        {
                            button.PerformClick();
                        }
                        else
                        {
                            // Windows with no matching button, such as pick lists, are closed
                            // instead, so an unexpected window cannot hang the test.
                            dialog.Close();
                        }
                    }
                };
                timer.Start();
                // The action runs synchronously on the test thread; leaving the using block
                // disposes the timer, so nothing is answered after the action returns.
                action();
            }
            return texts;
        }

        /// <summary>
        /// Polls the condition, pumping messages every 20 ms, for at most 30 seconds, so a form
        /// that never reaches the state fails the test instead of hanging it.
        /// </summary>
        private static void PumpUntil(Func<bool> done)
        {
            DateTime limit = DateTime.Now.AddSeconds(30);
            while (!done() && DateTime.Now < limit)
            {
                Application.DoEvents();
                System.Threading.Thread.Sleep(20);
            }
            // The condition is checked once more after the loop, so a state reached on the last
            // pump still passes and a timeout fails here.
            Assert.True(done());
        }

        /// <summary>Opens A260 from the menu (answering the question about lines left from before) and waits for a new line.</summary>
        private static MainForm Open(LauncherHost host, string callerId, string answer, List<string> dialogs)
        {
            // The form is assigned inside the lambda because launching happens under Answer, where
            // a question about lines left from before is answered with the given answer.
            MainForm form = null;
            dialogs.AddRange(Answer(answer, () =>
            {
                form = Part008Tests.Launch<MainForm>(host, "A260", callerId + ";ProgramId=A260");
                // IsDisposed is checked first, so a form closed during startup ends the wait
                // without reading its Controller.
                PumpUntil(() => form.IsDisposed || form.Controller.State == TORMETO.Acc.ClTools.JournalClientState.New);
            }));
            // On failure the message carries every dialog text seen, the likeliest reason the form
            // closed.
            Assert.False(form.IsDisposed, string.Join(" / ", dialogs));
            return form;
        }

        /// <summary>The user enters a line (消耗品費 / 現金) in the input table and saves it into the list.</summary>
        private static void EnterLine(MainForm form, decimal money, string summary)
        {
            // Writes straight into the form's private m_BEInputSlip and skips the cell editors;
            // only the first data line is filled.
            var slip = (BEInputSlip)typeof(MainForm).GetField("m_BEInputSlip", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(form);
            slip.Header.Date = (IntDate)20240415;
            BEInputSlipData line = slip.DataList[0];
            // Ids 11 and 10 are what the typed codes 701 and 101 turn into in the tests below, so
            // both ways of entering give the same stored line.
            line.DrKmkId = 11;
            line.CrKmkId = 10;
            // Debit and credit carry the same amount; the tax fields are left as the slip already
            // holds them.
            line.DrMoney = money;
            line.CrMoney = money;
            line.Summary = summary;
            bool saved = false;
            // PerformSave runs under Answer("Yes"), so any confirmation it raises is accepted; its
            // result is captured in the closure and asserted after.
            List<string> dialogs = Answer("Yes", () => saved = form.PerformSave());
            Assert.True(saved, string.Join(" / ", dialogs));
        }

        /// <summary>
        /// Checks that a saved line stays in the list unregistered and is registered only when the
        /// form closes and the user answers Yes.
        /// </summary>
        [Fact]
        public void A260GathersLinesAndRegistersThemOnClosing()
        {
            InCompany((host, callerId) =>
            {
                var dialogs = new List<string>();
                MainForm form = Open(host, callerId, "No", dialogs);
                // Answering No at startup shows no dialog at all, because the company starts with
                // no lines left from before.
                Assert.Empty(dialogs);
                EnterLine(form, 1080m, "事務用品004a");
                // The line waits in the list (not yet registered) until the form closes; closing asks and registers it.
                Assert.Equal(RegisterState.UnRegistered, form.CashInputSlipList.Single().SlipRegisterState);
                // The list table shows one row for the one gathered line.
                Assert.Equal(1, form.ViewDataCount);
                // Closing raises the registration question; Answer presses Yes, and the wait lasts
                // until the form is gone.
                dialogs = Answer("Yes", () =>
                {
                    form.Close();
                    PumpUntil(() => form.IsDisposed);
                });
                // Each entry is "title: text"; cutting at the first ": " keeps only the message,
                // so the check does not depend on the window title.
                Assert.Equal(new[] { "登録していない伝票があります。登録しますか？" }, dialogs.Select(text => text.Substring(text.IndexOf(": ") + 2)));
                // The form's list object is still readable after disposal; its single slip must
                // have changed to Registered.
                CashInputSlip registered = form.CashInputSlipList.Single();
                Assert.Equal(RegisterState.Registered, registered.SlipRegisterState);
                // Reads the slip back from the server by its header id, so the check covers what
                // was stored, not only what the form shows.
                BEInputSlip stored = Part006Tests.Call(callerId, () => new BCJournal().Get(registered.InputSlip.Header.Id, false, false)).Target;
                BEInputSlipData line = stored.DataList[0];
                // Comparing one array of values reports every differing field in one failure; the
                // header also has to record the Genkin input program class.
                Assert.Equal(new object[] { 11, 10, 1080m, "事務用品004a", (int)(IntDate)20240415, InputProgramClass.Genkin },
                    new object[] { line.DrKmkId, line.CrKmkId, line.DrMoney, line.Summary, (int)stored.Header.Date, stored.Header.InputProgramClass });
            });
        }

        /// <summary>Types a line into the input table's cell editors, pressing Enter in each cell, until the line is in the list.</summary>
        private static List<string> TypeLine(MainForm form, Dictionary<string, string> typed, Action<string> atCell = null)
        {
            // The input table is a private field; the loop below drives it only through its
            // InputName, its editor and Enter.
            var table = (TORMETO.Controls.TormetoView)typeof(MainForm).GetField("TableInput", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(form);
            var visited = new List<string>();
            // The count before typing marks the end of the line: the loop stops as soon as the
            // list has grown by one.
            int before = form.CashInputSlipList.Count;
            List<string> dialogs = Answer("Yes", () =>
            {
                // FocusFirst puts the input on the row's first cell. The first TextBox child is
                // then used as the editor for every cell, since the table keeps one editor.
                table.FocusFirst();
                TextBox editor = table.Controls.OfType<TextBox>().First();
                // The step bound of 40 keeps a line that never completes from looping forever; the
                // assertion after the loop then lists the cells visited.
                for (int step = 0; step < 40 && form.CashInputSlipList.Count == before; step++)
                {
                    // The cell name is recorded before anything is typed, so callers can check
                    // which cells the focus passed through.
                    visited.Add(table.InputName);
                    // The callback runs while its cell is current and before typing, letting a
                    // test click a menu or open a pick list at that point.
                    atCell?.Invoke(table.InputName);
                    string text;
                    // A plain entry is written only when the editor is visible; a cell with a
                    // hidden editor gets just Enter, unless a "keys:" entry exists for it.
                    if (typed.TryGetValue(table.InputName, out text) && editor.Visible)
                    {
                        editor.Text = text;
                    }
                    else if (typed.TryGetValue("keys:" + table.InputName, out text))
                    {
                        // typed key by key into the cell's editor (WM_CHAR), as the user types
                        foreach (char c in text)
                        {
                            // Each character goes through the editor's own WndProc as the WM_CHAR
                            // message named above, so the editor's key handling runs as for a
                            // keystroke; setting Text skips it.
                            typeof(TextBox).GetMethod("WndProc", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(editor, new object[] { Message.Create(editor.Handle, 0x0102, (IntPtr)c, IntPtr.Zero) });
                        }
                    }
                    // ProcessDialogKey returns true when the table handled Enter; a false here
                    // means the table ignored the key, and the test fails at that cell.
                    Assert.True((bool)typeof(Control).GetMethod("ProcessDialogKey", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(table, new object[] { Keys.Enter }));
                    // DoEvents lets work the table posted after Enter finish before the next cell
                    // is read.
                    Application.DoEvents();
                }
            });
            // The failure message joins the visited cells and the dialog texts, which together
            // show where the line stopped.
            Assert.True(form.CashInputSlipList.Count == before + 1, string.Join(",", visited) + " / " + string.Join(" / ", dialogs));
            return visited;
        }

        /// <summary>
        /// The user types a line (消耗品費 701 / 現金 101, 1,080) into the input table's cell editors, pressing Enter in each
        /// cell the focus comes to; Enter on the row's last cell (番号2) puts the line into the list (shown in the list
        /// table). Closing registers it, and the registered slip holds the typed line and the month's first number.
        /// </summary>
        [Fact]
        public void A260TakesALineTypedWithEnterIntoTheList()
        {
            // Checks the full keyboard path, from typed cells through Enter to the list, and the
            // stored slip after closing.
            InCompany((host, callerId) =>
            {
                var dialogs = new List<string>();
                MainForm form = Open(host, callerId, "No", dialogs);
                // Dictionary keys are the cells' InputName values. Cells without an entry, such as
                // 番号2 at the row's end, get only Enter.
                List<string> visited = TypeLine(form, new Dictionary<string, string> { { "Date", "2024/04/16" }, { "DrKmkCode", "701" }, { "CrKmkCode", "101" }, { "Money", "1080" }, { "RemText", "Enter004a" } });
                // The focus must have reached the credit account cell, not left the row early.
                Assert.Contains("CrKmkCode", visited);
                Assert.Equal(1, form.ViewDataCount);
                // The list table is a separate private TormetoView; row 0 is the line just taken.
                var list = (TORMETO.Controls.TormetoView)typeof(MainForm).GetField("TableView", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(form);
                Assert.Equal("Enter004a", Convert.ToString(list.GetCellValue(0, "RemText")));
                // Yes accepts the registration question raised on closing.
                dialogs = Answer("Yes", () =>
                {
                    form.Close();
                    PumpUntil(() => form.IsDisposed);
                });
                CashInputSlip registered = form.CashInputSlipList.Single();
                Assert.Equal(RegisterState.Registered, registered.SlipRegisterState);
                BEInputSlip stored = Part006Tests.Call(callerId, () => new BCJournal().Get(registered.InputSlip.Header.Id, false, false)).Target;
                // Both amounts are checked: the typed amount fills debit and credit alike.
                BEInputSlipData line = stored.DataList[0];
                // the company numbers its slips monthly: the registered slip gets the month's first number
                Assert.Equal(new object[] { 11, 10, 1080m, 1080m, "Enter004a", (int)(IntDate)20240416, 1 },
                    new object[] { line.DrKmkId, line.CrKmkId, line.DrMoney, line.CrMoney, line.Summary, (int)stored.Header.Date, stored.Header.Number });
            });
        }

        /// <summary>
        /// With 701 carrying 課税仕入10%, the user types 701 / 101 1,100 and picks 税計算 ▸ 借方 - 内税自動計算 before the
        /// line's 摘要: the line shows its tax "( 100" while typed and in the list.
        /// </summary>
        [Fact]
        public void A260ShowsTheInnerTaxMarkOfATypedLine()
        {
            InCompany((host, callerId) =>
            {
                // Adds tax class 2 with rate 0.1 and puts it on both sides of account 701, so a
                // line with 701 carries tax.
                Part004A280Tests.Sql(host, Part004bTests.InsertRow("TaxClass", new Dictionary<string, object> { { "Id", 2 }, { "Code", "Q1" }, { "Name", "課税仕入10%" },
                    { "Rate", 0.1m }, { "InvoiceTransitionalApplicableDeductionRate", 1m }, { "DisplayMode", 1 }, { "DrCrMode", 1 }, { "InvoiceEligibleId", 2 },
                    { "InvoiceIneligibleTransitionalApplicableId", 2 }, { "InvoiceIneligibleTransitionalNotApplicableId", 2 } })
                    + "UPDATE kmk SET drtaxclassid = 2, crtaxclassid = 2 WHERE code = '701';");
                // The dialog list is thrown away; this test only needs the form open.
                MainForm form = Open(host, callerId, "No", new List<string>());
                // Reads any private field of this form by name; used for the two tables and the
                // menu item.
                Func<string, object> field = name => typeof(MainForm).GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(form);
                var input = (TORMETO.Controls.TormetoView)field("TableInput");
                var list = (TORMETO.Controls.TormetoView)field("TableView");
                string typed = null;
                TypeLine(form, new Dictionary<string, string> { { "Date", "2024/04/16" }, { "DrKmkCode", "701" }, { "CrKmkCode", "101" }, { "Money", "1100" }, { "RemText", "内税004a" } }, cell =>
                {
                    // The typed == null guard makes the menu click and the capture happen once,
                    // even if RemText comes up again before the line is taken.
                    if (cell == "RemText" && typed == null)
                    {
                        ((ToolStripItem)field("SettingMenuTaxMenuItemDrIn")).PerformClick();
                        // Idle lets the form run its idle updates after the menu click before the
                        // cells are read.
                        Part004A1D0Tests.Idle();
                        // The mark and the tax are read from the input row while the line is still
                        // typed, before Enter moves it into the list.
                        typed = input.GetFormatCellString(input.InputRow, "TaxCalcMode") + " " + input.GetFormatCellString(input.InputRow, "TaxMoney");
                    }
                });
                // Both readings must be "( 100": 1,100 with its 10% tax inside it is 1,000 plus
                // 100.
                Assert.Equal(new[] { "( 100", "( 100" }, new[] { typed, list.GetFormatCellString(0, "TaxCalcMode") + " " + list.GetFormatCellString(0, "TaxMoney") });
                // Closing answers No, so whatever is asked on closing is declined.
                Answer("No", () =>
                {
                    form.Close();
                    PumpUntil(() => form.IsDisposed);
                });
            });
        }

        /// <summary>
        /// In a company numbering its slips by 手入力, the first line keeps the number its 伝票番号 cell proposes (1) and the
        /// second takes 5 typed into the cell: the slips registered on closing hold 1 and 5.
        /// </summary>
        [Fact]
        public void A260StoresTheNumbersOfItsNumberCellInManualNumbering()
        {
            InCompany((host, callerId) =>
            {
                // Sets the company's journal number mode to 2 before the form opens, so the form
                // starts with this numbering.
                Part004A280Tests.Sql(host, "UPDATE comp SET journalnumbermode = 2;");
                MainForm form = Open(host, callerId, "No", new List<string>());
                // The first line has no JournalNum entry, so the number cell only gets Enter and
                // keeps what it proposes.
                TypeLine(form, new Dictionary<string, string> { { "Date", "2024/04/16" }, { "DrKmkCode", "701" }, { "CrKmkCode", "101" }, { "Money", "1000" }, { "RemText", "手入力1" } });
                // The second line types 5 into the number cell and gives no date, so its date cell
                // also gets only Enter.
                TypeLine(form, new Dictionary<string, string> { { "JournalNum", "5" }, { "DrKmkCode", "701" }, { "CrKmkCode", "101" }, { "Money", "1000" }, { "RemText", "手入力5" } });
                Answer("Yes", () =>
                {
                    form.Close();
                    PumpUntil(() => form.IsDisposed);
                });
                // The slips are read back in list order, the order they were typed, so the stored
                // numbers must come as 1, then 5.
                Assert.Equal(new[] { 1, 5 }, form.CashInputSlipList.Select(slip =>
                    Part006Tests.Call(callerId, () => new BCJournal().Get(slip.InputSlip.Header.Id, false, false)).Target.Header.Number));
            });
        }

        /// <summary>
        /// A line of the list (消耗品費 701 / 現金 101, 800; both accounts keep their own tax class) is selected with a
        /// click and copied with 編集 › 行コピー; after 新規 and a click on the input table, 行貼り付け pastes it with both accounts.
        /// </summary>
        [Fact]
        public void A260PastesACopiedLineWithItsAccounts()
        {
            InCompany((host, callerId) =>
            {
                MainForm form = Open(host, callerId, "No", new List<string>());
                // Puts one line into the list, so that row 0 of the list table has something to
                // copy.
                TypeLine(form, new Dictionary<string, string> { { "Date", "2024/04/16" }, { "DrKmkCode", "701" }, { "CrKmkCode", "101" }, { "Money", "800" }, { "RemText", "貼付004a" } });
                Func<string, object> field = name => typeof(MainForm).GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(form);
                // Simulates a left click at the cell's centre by calling the table's protected
                // OnMouseDown, then lets idle work run.
                Action<TORMETO.Controls.TormetoView, int, string> click = (table, row, cell) =>
                {
                    System.Drawing.Rectangle r = table.GetCellRectangle(row, cell);
                    typeof(Control).GetMethod("OnMouseDown", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(table, new object[] { new MouseEventArgs(MouseButtons.Left, 1, r.X + r.Width / 2, r.Y + r.Height / 2, 0) });
                    Part004A1D0Tests.Idle();
                };
                // Asserts that the menu item is enabled before clicking, so a disabled copy or
                // paste fails with the item's name.
                Action<string> menu = name =>
                {
                    ToolStripItem item = (ToolStripItem)field(name);
                    Assert.True(item.Enabled, name);
                    item.PerformClick();
                    Part004A1D0Tests.Idle();
                };
                var list = (TORMETO.Controls.TormetoView)field("TableView");
                var input = (TORMETO.Controls.TormetoView)field("TableInput");
                // The finally block closes the form even when an assertion fails, so the next test
                // does not start with it still open.
                try
                {
                    // The whole sequence runs under Answer("No"), so any question that 新規 or the
                    // paste raises is declined.
                    Answer("No", () =>
                    {
                        click(list, 0, "RemText");
                        menu("EditMenuItemLineCopy");
                        menu("ToolStripButtonNew");
                        // The click into the input row gives that table the focus, which the paste
                        // acts on.
                        click(input, input.InputRow, "RemText");
                        menu("EditMenuItemLinePaste");
                    });
                    var slip = (BEInputSlip)field("m_BEInputSlip");
                    // Row 0 of the form's slip must now hold the copied ids, amount and summary.
                    Assert.Equal(new object[] { 11, 10, 800m, "貼付004a" }, new object[] { slip.DataList[0].DrKmkId, slip.DataList[0].CrKmkId, slip.DataList[0].DrMoney, slip.DataList[0].Summary });
                }
                finally
                {
                    Answer("No", () =>
                    {
                        form.Close();
                        PumpUntil(() => form.IsDisposed);
                    });
                }
            });
        }

        /// <summary>
        /// A260 left idle stops asking the clipboard that another program takes. Mono raises Idle some 65 times a
        /// second, and 行貼り付け's update on each asked the clipboard (21 X selection requests under Mono): in the real
        /// message loop (a modal window), xclip takes the clipboard after a second, to answer 100 requests and end; a second
        /// later it is still there.
        /// </summary>
        [Fact]
        public void A260IdleStopsAskingTheClipboardAnotherProgramHolds()
        {
            InCompany((host, callerId) =>
            {
                // The form only has to stay open here; the clipboard work happens during the modal
                // loop below.
                MainForm form = Open(host, callerId, "No", new List<string>());
                System.Diagnostics.Process owner = null;
                try
                {
                    // A modal form gives a real message loop, in which the idle handling of A260
                    // runs as it does for a user.
                    using (var loop = new Form { ShowInTaskbar = false })
                    using (var timer = new Timer { Interval = 1000 })
                    {
                        // The first tick, after a second, starts xclip; the next tick closes the
                        // loop form, so xclip is watched for one second.
                        timer.Tick += (sender, e) =>
                        {
                            if (owner != null)
                            {
                                loop.Close();
                                return;
                            }
                            // xclip takes the clipboard selection and keeps serving it until it
                            // has answered 100 requests, then exits.
                            owner = System.Diagnostics.Process.Start(new System.Diagnostics.ProcessStartInfo("xclip", "-quiet -loops 100 -i -selection clipboard") { UseShellExecute = false, RedirectStandardInput = true });
                            owner.StandardInput.Write("issue45");
                            // Closing standard input ends the text xclip is to serve.
                            owner.StandardInput.Close();
                        };
                        timer.Start();
                        loop.ShowDialog();
                    }
                    // xclip still running after a second means that fewer than 100 selection
                    // requests came in that time.
                    Assert.False(owner.HasExited, "xclip answered 100 requests in a second");
                }
                finally
                {
                    // Kills xclip if it is still running, so it does not outlive the test.
                    if (owner != null && !owner.HasExited)
                    {
                        owner.Kill();
                    }
                    Answer("No", () =>
                    {
                        form.Close();
                        PumpUntil(() => form.IsDisposed);
                    });
                }
            });
        }

        /// <summary>
        /// Space in the input table's 借方科目 cell (the editor's key, as typed) clears the account 701 entered there and moves
        /// the input on to 貸方科目.
        /// </summary>
        [Fact]
        public void A260ClearsAnAccountWithSpace()
        {
            InCompany((host, callerId) =>
            {
                MainForm form = Open(host, callerId, "No", new List<string>());
                var table = (TORMETO.Controls.TormetoView)typeof(MainForm).GetField("TableInput", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(form);
                // Calls the table's protected ProcessDialogKey; unlike TypeLine, its result is not
                // asserted.
                Action<Keys> key = keys => typeof(Control).GetMethod("ProcessDialogKey", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(table, new object[] { keys });
                table.FocusFirst();
                // Enter moves on from the first cell until 借方科目 is current, at most 10 times.
                for (int step = 0; step < 10 && table.InputName != "DrKmkCode"; step++)
                {
                    key(Keys.Enter);
                }
                table.Controls.OfType<TextBox>().First().Text = "701";
                // Enter leaves the cell, so that 701 is taken before the input moves back.
                key(Keys.Enter);
                // Shift+Tab goes back, at most 5 times, until 借方科目 is current again.
                for (int step = 0; step < 5 && table.InputName != "DrKmkCode"; step++)
                {
                    key(Keys.Shift | Keys.Tab);
                }
                // Confirms that 701 is held in the cell before Space is tested.
                Assert.Equal("701", Convert.ToString(table.GetCellValue(0, "DrKmkCode")));
                key(Keys.Space);
                // Space must both clear the cell's value and move the input on to 貸方科目.
                Assert.Equal(new[] { "CrKmkCode", "" }, new[] { table.InputName, Convert.ToString(table.GetCellValue(0, "DrKmkCode")) });
                Answer("No", () =>
                {
                    form.Close();
                    PumpUntil(() => form.IsDisposed);
                });
            });
        }

        /// <summary>
        /// In a company whose accounts all take a department (本社 001), a line typed with its 部門 cells left empty goes
        /// into the list with the common department on both sides.
        /// </summary>
        [Fact]
        public void A260TakesALineWithoutDepartmentInACompanyWithDepartments()
        {
            InCompany((host, callerId) =>
            {
                // Turns on department management and adds department 001 with Id 1, the only
                // department the company has.
                Part004A280Tests.Sql(host, "UPDATE comp SET bumanagemode = 1;"
                    + Part004bTests.InsertRow("Bu", new Dictionary<string, object> { { "Id", 1 }, { "MgrId", 1 }, { "Code", "001" }, { "ExtendedCode", "001" }, { "Name", "本社部門" } }));
                MainForm form = Open(host, callerId, "No", new List<string>());
                // No 部門 cell is in the dictionary, so those cells get Enter only and stay empty.
                TypeLine(form, new Dictionary<string, string> { { "Date", "2024/04/16" }, { "DrKmkCode", "701" }, { "CrKmkCode", "101" }, { "Money", "1200" }, { "RemText", "fast" } });
                BEInputSlipData line = form.CashInputSlipList.Single().InputSlip.DataList[0];
                // The line in the list must carry department Id 1 on both sides, next to the
                // account ids.
                Assert.Equal(new object[] { 11, 1, 10, 1, 1200m }, new object[] { line.DrKmkId, line.DrBuId, line.CrKmkId, line.CrBuId, line.DrMoney });
                Answer("No", () =>
                {
                    form.Close();
                    PumpUntil(() => form.IsDisposed);
                });
            });
        }

        /// <summary>
        /// In a company with departments 001 and 002, 002 typed key by key into 借方部門 (the cell the form enables once 701 is
        /// in 借方科目) is kept: the line registered on closing holds department 2 on the debit side.
        /// </summary>
        [Fact]
        public void A260KeepsADepartmentTypedIntoItsCell()
        {
            InCompany((host, callerId) =>
            {
                // Two departments, 001 with Id 1 and 002 with Id 2, so a kept value can be told
                // from a default.
                Part004A280Tests.Sql(host, "UPDATE comp SET bumanagemode = 1;"
                    + Part004bTests.InsertRow("Bu", new Dictionary<string, object> { { "Id", 1 }, { "MgrId", 1 }, { "Code", "001" }, { "ExtendedCode", "001" }, { "Name", "本社部門" } })
                    + Part004bTests.InsertRow("Bu", new Dictionary<string, object> { { "Id", 2 }, { "MgrId", 1 }, { "Code", "002" }, { "ExtendedCode", "002" }, { "Name", "支店部門" } }));
                MainForm form = Open(host, callerId, "No", new List<string>());
                // The "keys:" prefix makes TypeLine send 002 to 借方部門 key by key instead of setting
                // the editor's text.
                TypeLine(form, new Dictionary<string, string> { { "Date", "2024/04/16" }, { "DrKmkCode", "701" }, { "keys:DrBuCode", "002" }, { "CrKmkCode", "101" }, { "Money", "1200" }, { "RemText", "部門" } });
                Answer("Yes", () =>
                {
                    form.Close();
                    PumpUntil(() => form.IsDisposed);
                });
                // Reads the stored line from the server after closing with Yes, which registered
                // it.
                BEInputSlipData line = Part006Tests.Call(callerId, () => new BCJournal().Get(form.CashInputSlipList.Single().InputSlip.Header.Id, false, false)).Target.DataList[0];
                // The debit side keeps the typed department 2; the credit side, left empty, holds
                // 1.
                Assert.Equal(new object[] { 11, 2, 10, 1 }, new object[] { line.DrKmkId, line.DrBuId, line.CrKmkId, line.CrBuId });
            });
        }

        /// <summary>
        /// In a company with departments 001 and 002, the user clicks 借方科目, types 701 (no Enter), clicks 借方部門 and types 002
        /// key by key: the 部門 cell takes 002, and Enter there puts department 2 on the line's debit side.
        /// </summary>
        [Fact]
        public void A260TakesADepartmentTypedAfterAClickFromTheAccount()
        {
            InCompany((host, callerId) =>
            {
                // codes of 3 digits: the code cells show room to click beside their 「...」
                Part004A280Tests.Sql(host, "UPDATE comp SET bumanagemode = 1, kmkcodelength = 3, bucodelength = 3;"
                    + Part004bTests.InsertRow("Bu", new Dictionary<string, object> { { "Id", 1 }, { "MgrId", 1 }, { "Code", "001" }, { "ExtendedCode", "001" }, { "Name", "本社部門" } })
                    + Part004bTests.InsertRow("Bu", new Dictionary<string, object> { { "Id", 2 }, { "MgrId", 1 }, { "Code", "002" }, { "ExtendedCode", "002" }, { "Name", "支店部門" } }));
                MainForm form = Open(host, callerId, "No", new List<string>());
                var table = (TORMETO.Controls.TormetoView)typeof(MainForm).GetField("TableInput", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(form);
                // The row is kept before typing, because the input row can change after Enter.
                int row = table.InputRow;
                Answer("No", () =>
                {
                    foreach (string[] typed in new[] { new[] { "DrKmkCode", "701" }, new[] { "DrBuCode", "002" } })
                    {
                        System.Drawing.Rectangle r = table.GetCellRectangle(row, typed[0]);
                        // Clicks 4 pixels in from the cell's left edge, away from the 「...」 button
                        // on its right.
                        Part004AllocTests.ClickAt(table, new System.Drawing.Point(r.X + 4, r.Y + r.Height / 2));
                        Part004A1D0Tests.Idle();
                        TextBox editor = table.Controls.OfType<TextBox>().First();
                        // Types only when the editor shows after the click; otherwise nothing is
                        // typed and the assertion later fails.
                        foreach (char c in editor.Visible ? typed[1] : string.Empty)
                        {
                            typeof(TextBox).GetMethod("WndProc", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(editor, new object[] { Message.Create(editor.Handle, 0x0102, (IntPtr)c, IntPtr.Zero) });
                        }
                    }
                    // One Enter after both cells; no Enter is pressed between the account and the
                    // department.
                    Part004A1D0Tests.Key(table, Keys.Enter);
                });
                var line = ((BEInputSlip)typeof(MainForm).GetField("m_BEInputSlip", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(form)).DataList[0];
                // Values are read before the form closes; the assertion waits until after closing,
                // so a failure does not leave the form open.
                var taken = new object[] { table.GetFormatCellString(row, "DrBuCode"), line.DrKmkId, line.DrBuId };
                Answer("No", () =>
                {
                    form.Close();
                    PumpUntil(() => form.IsDisposed);
                });
                Assert.Equal(new object[] { "002", 11, 2 }, taken);
            });
        }

        /// <summary>
        /// In a company with departments, the user clicks 借方科目, types 701 (no Enter) and clicks the 「...」 of 借方部門 once: the
        /// 部門 list opens.
        /// </summary>
        [Fact]
        public void A260OpensTheDepartmentListWithOneClickAfterTypingTheAccount()
        {
            InCompany((host, callerId) =>
            {
                Part004A280Tests.Sql(host, "UPDATE comp SET bumanagemode = 1, kmkcodelength = 3, bucodelength = 3;"
                    + Part004bTests.InsertRow("Bu", new Dictionary<string, object> { { "Id", 1 }, { "MgrId", 1 }, { "Code", "001" }, { "ExtendedCode", "001" }, { "Name", "本社部門" } }));
                MainForm form = Open(host, callerId, "No", new List<string>());
                var table = (TORMETO.Controls.TormetoView)typeof(MainForm).GetField("TableInput", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(form);
                // The department list is a private property of JournalCommonClientBase, read by
                // reflection before anything is clicked.
                var list = (Form)typeof(TORMETO.Acc.ClTools.JournalCommonClientBase).GetProperty("RefDialogBu", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(form);
                Answer("No", () =>
                {
                    System.Drawing.Rectangle r = table.GetCellRectangle(table.InputRow, "DrKmkCode");
                    Part004AllocTests.ClickAt(table, new System.Drawing.Point(r.X + 4, r.Y + r.Height / 2));
                    Part004A1D0Tests.Idle();
                    TextBox editor = table.Controls.OfType<TextBox>().First();
                    foreach (char c in "701")
                    {
                        typeof(TextBox).GetMethod("WndProc", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(editor, new object[] { Message.Create(editor.Handle, 0x0102, (IntPtr)c, IntPtr.Zero) });
                    }
                    r = table.GetCellRectangle(table.InputRow, "DrBuCode");
                    // Clicks 5 pixels in from the cell's right edge, where the 「...」 sits, after
                    // typing 701 with no Enter.
                    Part004AllocTests.ClickAt(table, new System.Drawing.Point(r.Right - 5, r.Y + r.Height / 2));
                    // Waits up to 2 seconds for the list to show, without failing; the result is
                    // asserted after the form is closed.
                    for (DateTime until = DateTime.Now.AddSeconds(2); DateTime.Now < until && !list.Visible; System.Threading.Thread.Sleep(20))
                    {
                        Application.DoEvents();
                    }
                });
                bool opened = list.Visible;
                // The list is hidden before closing, so it is not left on screen.
                list.Hide();
                Answer("No", () =>
                {
                    form.Close();
                    PumpUntil(() => form.IsDisposed);
                });
                Assert.True(opened);
            });
        }

        /// <summary>
        /// In a company with departments, the user types 701 into 借方科目, clicks 借方部門's 「...」, picks 002 and presses OK: the
        /// cursor goes on to 貸方科目, and 101 typed there with Enter is taken.
        /// </summary>
        [Fact]
        public void A260TakesTheKeysTypedAfterADepartmentPick()
        {
            InCompany((host, callerId) =>
            {
                Part004A280Tests.Sql(host, "UPDATE comp SET bumanagemode = 1, kmkcodelength = 3, bucodelength = 3;"
                    + Part004bTests.InsertRow("Bu", new Dictionary<string, object> { { "Id", 2 }, { "MgrId", 1 }, { "Code", "002" }, { "ExtendedCode", "002" }, { "Name", "支店部門" } }));
                MainForm form = Open(host, callerId, "No", new List<string>());
                // Uses the field reader of Part004N310Tests instead of reflection written out
                // here.
                var table = (TORMETO.Controls.TormetoView)Part004N310Tests.Field(form, "TableInput");
                var list = (Form)typeof(TORMETO.Acc.ClTools.JournalCommonClientBase).GetProperty("RefDialogBu", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(form);
                int row = table.InputRow;
                // the keys go to the control holding the keyboard
                Action<string> type = keys =>
                {
                    // Takes the first focused control among all of the form's controls; if none
                    // has the focus, nothing is typed.
                    Control focused = Part004bTests.AllControls(form).FirstOrDefault(control => control.Focused);
                    foreach (char c in focused == null ? string.Empty : keys)
                    {
                        // Each character goes through the focused control's WndProc as the same
                        // character message used elsewhere in this file.
                        typeof(Control).GetMethod("WndProc", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(focused, new object[] { Message.Create(focused.Handle, 0x0102, (IntPtr)c, IntPtr.Zero) });
                    }
                };
                Answer("No", () =>
                {
                    System.Drawing.Rectangle r = table.GetCellRectangle(row, "DrKmkCode");
                    Part004AllocTests.ClickAt(table, new System.Drawing.Point(r.X + 4, r.Y + r.Height / 2));
                    Part004A1D0Tests.Idle();
                    type("701");
                    r = table.GetCellRectangle(row, "DrBuCode");
                    // A click on the 「...」 of 借方部門, after 701 was typed without Enter.
                    Part004AllocTests.ClickAt(table, new System.Drawing.Point(r.Right - 5, r.Y + r.Height / 2));
                    // The pick list has to show before it can be picked in, and has to hide again
                    // before typing goes on.
                    PumpUntil(() => list.Visible);
                    Part004A210Tests.PickAndOk(list, "002");
                    PumpUntil(() => !list.Visible);
                    Part004A1D0Tests.Idle();
                    // 101 goes to whatever control holds the focus after OK, which the test
                    // expects to be 貸方科目.
                    type("101");
                    Part004A1D0Tests.Key(table, Keys.Enter);
                });
                // Both cells are read from the input row before closing, then asserted after the
                // form is gone.
                var taken = new[] { "DrBuCode", "CrKmkCode" }.Select(cell => table.GetFormatCellString(row, cell)).ToList();
                Answer("No", () =>
                {
                    form.Close();
                    PumpUntil(() => form.IsDisposed);
                });
                Assert.Equal(new[] { "002", "101" }, taken);
            });
        }

        /// <summary>
        /// The user clicks the 借方科目 cell's 「...」, picks 701 in the 科目・補助科目 list and presses OK: the cell takes the
        /// account.
        /// </summary>
        [Fact]
        public void A260TakesTheAccountPickedInTheAccountList()
        {
            InCompany((host, callerId) =>
            {
                MainForm form = Open(host, callerId, "No", new List<string>());
                var table = (TORMETO.Controls.TormetoView)typeof(MainForm).GetField("TableInput", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(form);
                // The 科目・補助科目 list is the RefDialogEx property of the base class.
                var list = (Form)typeof(TORMETO.Acc.ClTools.JournalCommonClientBase).GetProperty("RefDialogEx", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(form);
                table.FocusFirst();
                for (int step = 0; step < 10 && table.InputName != "DrKmkCode"; step++)
                {
                    typeof(Control).GetMethod("ProcessDialogKey", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(table, new object[] { Keys.Enter });
                }
                ((Button)table.RefButton).PerformClick();
                PumpUntil(() => list.Visible);
                Part004A210Tests.PickAndOk(list, "701");
                PumpUntil(() => !list.Visible);
                // After OK, row 0's 借方科目 cell must hold the picked code.
                Assert.Equal("701", Convert.ToString(table.GetCellValue(0, "DrKmkCode")));
                Answer("No", () =>
                {
                    form.Close();
                    PumpUntil(() => form.IsDisposed);
                });
            });
        }

        /// <summary>
        /// Line 1 typed as 701 / 補助 012 事務機店 / 101, 1,200; on line 2 Enter on the empty 借方科目 and then on the empty 補助 carries
        /// the line's account and 補助: their cells show 701 and 012.
        /// </summary>
        [Fact]
        public void A260CarriesTheAccountAndHojoCodesOfTheLineBefore()
        {
            InCompany((host, callerId) =>
            {
                // Adds the 補助 data of 701 that Part004A210Tests provides, including 012 事務機店.
                Part004A280Tests.Sql(host, Part004A210Tests.Hojo701);
                MainForm form = Open(host, callerId, "No", new List<string>());
                TypeLine(form, new Dictionary<string, string> { { "Date", "2024/04/16" }, { "DrKmkCode", "701" }, { "DrHojoCode", "012" }, { "CrKmkCode", "101" }, { "Money", "1200" }, { "RemText", "引継" } });
                var table = (TORMETO.Controls.TormetoView)typeof(MainForm).GetField("TableInput", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(form);
                Answer("No", () =>
                {
                    // Starts again from the new row's first cell and moves with Enter to 借方科目, at
                    // most 10 times.
                    table.FocusFirst();
                    for (int step = 0; step < 10 && table.InputName != "DrKmkCode"; step++)
                    {
                        Part004A1D0Tests.Key(table, Keys.Enter);
                    }
                    foreach (string cell in new[] { "DrKmkCode", "DrHojoCode" })
                    {
                        // In each cell the focus must be there with an empty editor; Enter is then
                        // pressed with nothing typed.
                        Assert.Equal(new[] { cell, "" }, new[] { table.InputName, table.Controls.OfType<TextBox>().First().Text });
                        Part004A1D0Tests.Key(table, Keys.Enter);
                    }
                });
                int row = table.InputRow;
                // The row must show the carried codes and their names, as they appear in the
                // company's data.
                Assert.Equal(new[] { "701", "消耗品費004b", "012", "事務機店" },
                    new[] { "DrKmkCode", "DrKmkText", "DrHojoCode", "DrHojoText" }.Select(cell => Convert.ToString(table.GetCellValue(row, cell))));
                Answer("No", () =>
                {
                    form.Close();
                    PumpUntil(() => form.IsDisposed);
                });
            });
        }

        /// <summary>旅費交通費 702 (Id 12) with one 中科目, 021 国内 (Id 30), that has two 小科目: 031 電車 (Id 31) and 032 タクシー (Id 32).</summary>
        internal static readonly string Cyu702 =
            Part004bTests.InsertRow("Kmk", new Dictionary<string, object> { { "Id", 12 }, { "KmkAttributeLinkNumber", 700100 }, { "Code", "702" }, { "ExtendedCode", "702" }, { "Name", "旅費交通費" }, { "DrCrMode", 1 }, { "DrTaxClassId", 1 }, { "CrTaxClassId", 1 } })
            + string.Concat(new[] { new object[] { 30, 1, 0, "021", "国内" }, new object[] { 31, 2, 30, "031", "電車" }, new object[] { 32, 2, 30, "032", "タクシー" } }.Select(h =>
                Part004bTests.InsertRow("Hojo", new Dictionary<string, object> { { "Id", h[0] }, { "HojoType", h[1] }, { "HojoUnionId", h[0] }, { "KmkId", 12 }, { "CyuId", h[2] }, { "DrCrMode", 1 }, { "DrTaxClassId", 1 }, { "CrTaxClassId", 1 } })
                + Part004bTests.InsertRow("HojoUnion", new Dictionary<string, object> { { "Id", h[0] }, { "HojoType", h[1] }, { "Code", h[3] }, { "ExtendedCode", h[3] }, { "Name", h[4] } })));

        /// <summary>
        /// 設定 → 固定項目の設定: the user types 702, 021 and 032 into the dialog's 借方 cells, each with Enter: the 小科目 cell keeps
        /// 032, the dialog holds タクシー and the cursor goes on to 貸方科目.
        /// </summary>
        [Fact]
        public void A260FixItemDialogTakesATypedShoCode()
        {
            InCompany((host, callerId) =>
            {
                Part004A280Tests.Sql(host, Cyu702);
                MainForm form = Open(host, callerId, "No", new List<string>());
                object[] seen = null;
                // The fix-item dialog is modal, so the click below blocks until it closes; the
                // timer's tick does the typing inside that dialog's message loop.
                using (var timer = new Timer { Interval = 100 })
                {
                    timer.Tick += (sender, e) =>
                    {
                        FixItemSettingDialog dialog = Application.OpenForms.OfType<FixItemSettingDialog>().FirstOrDefault(d => d.Visible);
                        // The seen != null guard makes the body run once; later ticks return at
                        // once.
                        if (dialog == null || seen != null)
                        {
                            return;
                        }
                        // seen is set to an empty array before the work starts, so a tick coming
                        // in again while TypeInto pumps messages returns early.
                        seen = new object[0];
                        var table = (TORMETO.Controls.TormetoView)Part004N310Tests.Field(dialog, "Table");
                        foreach (string[] typed in new[] { new[] { "DrKmkCode", "702" }, new[] { "DrCyuCode", "021" }, new[] { "DrShoCode", "032" } })
                        {
                            Part004A1D0Tests.TypeInto(table, 0, typed[0], typed[1]);
                            Part004A1D0Tests.Key(table, Keys.Enter);
                        }
                        // Records the 小科目 cell's text, the DrShoId of the dialog's private
                        // m_ModifiedFixItem, and the cell the input moved to.
                        seen = new object[] { table.GetFormatCellString(0, "DrShoCode"), ((FixItem)Part004N310Tests.Field(dialog, "m_ModifiedFixItem")).DrShoId, table.InputName };
                        // Closing the dialog lets the blocked menu click return.
                        dialog.Close();
                    };
                    timer.Start();
                    ((ToolStripMenuItem)Part004N310Tests.Field(form, "SettingMenuItemFixItemSetting")).PerformClick();
                }
                Answer("No", () =>
                {
                    form.Close();
                    PumpUntil(() => form.IsDisposed);
                });
                // 32 is the Id that Cyu702 gives to 小科目 032, so the dialog holds タクシー.
                Assert.Equal(new object[] { "032", 32, "CrKmkCode" }, seen);
            });
        }

        /// <summary>
        /// The user types 702 with Enter (its 中科目 021 comes in), clicks the 中科目 cell and presses Enter on 021: the cursor
        /// goes on to the 小科目 cell (021 has two).
        /// </summary>
        [Fact]
        public void A260GoesOnToTheShoAfterACyuWithSeveral()
        {
            InCompany((host, callerId) =>
            {
                Part004A280Tests.Sql(host, Cyu702);
                MainForm form = Open(host, callerId, "No", new List<string>());
                var table = (TORMETO.Controls.TormetoView)typeof(MainForm).GetField("TableInput", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(form);
                Answer("No", () =>
                {
                    // 702 with Enter brings in its 中科目 021; 021 is then typed into that cell and
                    // Enter is pressed on it.
                    Part004A1D0Tests.TypeInto(table, 0, "DrKmkCode", "702");
                    Part004A1D0Tests.Key(table, Keys.Enter);
                    Part004A1D0Tests.TypeInto(table, 0, "DrCyuCode", "021");
                    Part004A1D0Tests.Key(table, Keys.Enter);
                });
                // The current cell is read before closing; the assertion comes after the form is
                // gone.
                string cell = table.InputName;
                Answer("No", () =>
                {
                    form.Close();
                    PumpUntil(() => form.IsDisposed);
                });
                Assert.Equal("DrShoCode", cell);
            });
        }

        /// <summary>
        /// With 702 and its 小科目 032 carrying 課税仕入10% and 032 set to 内税 (mode 1), the user types 702 / 101 1,100 and
        /// picks 032 with the 小科目 cell's 「...」, then 101 / 702 the same on the 貸方 side: both lines show "( 100" in the
        /// list and hold tax 100 in mode 内税 (1).
        /// </summary>
        [Fact]
        public void A260TakesTheInnerTaxOfAPickedSho()
        {
            InCompany((host, callerId) =>
            {
                // Tax class 2 goes on account 12 (702) and on 小科目 32 (032), and 32 is also set to
                // tax calc mode 1.
                Part004A280Tests.Sql(host, Cyu702 + Part004bTests.InsertRow("TaxClass", new Dictionary<string, object> { { "Id", 2 }, { "Code", "Q1" }, { "Name", "課税仕入10%" },
                    { "Rate", 0.1m }, { "InvoiceTransitionalApplicableDeductionRate", 1m }, { "DisplayMode", 1 }, { "DrCrMode", 1 }, { "InvoiceEligibleId", 2 },
                    { "InvoiceIneligibleTransitionalApplicableId", 2 }, { "InvoiceIneligibleTransitionalNotApplicableId", 2 } })
                    + "UPDATE kmk SET drtaxclassid = 2, crtaxclassid = 2 WHERE id = 12; UPDATE hojo SET drtaxclassid = 2, crtaxclassid = 2, taxcalcmode = 1 WHERE id = 32;");
                MainForm form = Open(host, callerId, "No", new List<string>());
                var table = (TORMETO.Controls.TormetoView)Part004N310Tests.Field(form, "TableInput");
                var refList = (Form)typeof(TORMETO.Acc.ClTools.JournalCommonClientBase).GetProperty("RefDialogEx", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(form);
                // Runs as TypeLine's cell callback: on an empty 小科目 cell it opens the list with
                // RefButton and picks 032; on other cells it does nothing.
                Action<string> pick = cell =>
                {
                    if (cell.EndsWith("ShoCode") && table.GetFormatCellString(table.InputRow, cell) == string.Empty)
                    {
                        ((Button)table.RefButton).PerformClick();
                        PumpUntil(() => refList.Visible);
                        Part004A210Tests.PickAndOk(refList, "032");
                        PumpUntil(() => !refList.Visible);
                    }
                };
                TypeLine(form, new Dictionary<string, string> { { "Date", "2024/04/16" }, { "DrKmkCode", "702" }, { "CrKmkCode", "101" }, { "Money", "1100" }, { "RemText", "小科目内税" } }, pick);
                // The second line swaps the sides, 101 / 702, so the pick happens on the credit
                // 小科目 cell.
                TypeLine(form, new Dictionary<string, string> { { "DrKmkCode", "101" }, { "CrKmkCode", "702" }, { "Money", "1100" }, { "RemText", "小科目内税" } }, pick);
                var list = (TORMETO.Controls.TormetoView)Part004N310Tests.Field(form, "TableView");
                Assert.Equal(new[] { "( 100 100 1", "( 100 100 1" }, form.CashInputSlipList.Select(slip => slip.InputSlip.DataList[0]).Select((line, i) => list.GetFormatCellString(i, "TaxCalcMode") + " "
                    + list.GetFormatCellString(i, "TaxMoney") + " " + (int)(line.DrTaxMoney + line.CrTaxMoney) + " " + (int)(i == 0 ? line.DrTaxCalcMode : line.CrTaxCalcMode)));
                Answer("No", () =>
                {
                    form.Close();
                    PumpUntil(() => form.IsDisposed);
                });
            });
        }

        /// <summary>
        /// Checks that lines never registered are kept when the form closes and offered again when
        /// it opens next.
        /// </summary>
        [Fact]
        public void A260KeepsUnregisteredLinesForTheNextStart()
        {
            InCompany((host, callerId) =>
            {
                var dialogs = new List<string>();
                MainForm form = Open(host, callerId, "No", dialogs);
                // Saves one line of 500 straight into the list, without registering it.
                EnterLine(form, 500m, "未登録004a");
                // Closing without registering keeps the line; the next start offers it again.
                dialogs = Answer("No", () =>
                {
                    form.Close();
                    PumpUntil(() => form.IsDisposed);
                });
                // Exactly one question is asked on closing, the registration question, and No
                // keeps the line.
                Assert.Single(dialogs);
                dialogs.Clear();
                // On the next start, Yes to the question about lines left from before brings them
                // back.
                form = Open(host, callerId, "Yes", dialogs);
                // Exactly one dialog is shown at this start: the question just answered.
                Assert.Single(dialogs);
                Assert.Equal(new object[] { 500m, "未登録004a", RegisterState.UnRegistered },
                    form.CashInputSlipList.Select(slip => new object[] { slip.InputSlip.DataList[0].DrMoney, slip.InputSlip.DataList[0].Summary, slip.SlipRegisterState }).Single());
                // The brought-back line also shows as one row in the list table.
                Assert.Equal(1, form.ViewDataCount);
                // Deleting the line from the list removes it from the work file: closing asks nothing more.
                form.Controller.DeleteLine(form.CashInputSlipList.Single().UniqueId, 0);
                dialogs = Answer("No", () =>
                {
                    form.Close();
                    PumpUntil(() => form.IsDisposed);
                });
                // With the line deleted, closing raises no dialog at all.
                Assert.Empty(dialogs);
            });
        }
    }
}
