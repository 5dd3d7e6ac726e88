/*
 * Drives the A270 journal-entry form end to end through its user interface: each test prepares a
 * company in the database, launches the form from the launcher, and feeds it clicks, keys and
 * typed text. Results are checked on the screen and against what BCJournal reads back from the
 * database. Three private helpers reach the non-public company, message-pump and field helpers of
 * Part004N310Tests by reflection. Every test waits for the form's table to hold its two account
 * rows before acting. Each test closes or disposes the form in a finally block so that a failed
 * assertion does not leave it open.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using TORMETO.Acc.BusinessComponent;
using TORMETO.Acc.BusinessEntity;
using TORMETO.BaseFramework;
using TORMETO.BaseFramework.Menu;
using TORMETO.Controls;
using Xunit;
using A270Form = TORMETO.Acc.Client.Journal.A270.MainForm;

namespace TORMETO.Acc.Journal.Tests
{
    /// <summary>
    /// Part 004: A270 取引合計入力 opened from the launcher's menu in the company of Part004N310Tests (現金 101,
    /// 消耗品費 701, both usable in journals), made a company of product type Npc, one of the three its controller serves, with one 事業.
    /// </summary>
    public class Part004A270Tests
    {
        /// <summary>
        /// Holds the type whose private static helpers the three wrappers below look up by name on
        /// each call.
        /// </summary>
        private static readonly Type N310Tests = typeof(Part004N310Tests);

        /// <summary>
        /// Runs the test inside the company set up by Part004N310Tests.InCompany, which passes in
        /// the launcher host and the caller id used for launching and for BCJournal calls.
        /// </summary>
        private static void InCompany(string companyName, Action<LauncherHost, string> test)
        {
            try
            {
                // The helper is private to the other class, so it can only be reached through
                // reflection, and it throws any exception from the test wrapped in a
                // TargetInvocationException.
                N310Tests.GetMethod("InCompany", BindingFlags.NonPublic | BindingFlags.Static).Invoke(null, new object[] { companyName, test });
            }
            catch (TargetInvocationException ex)
            {
                // Rethrows the test's own exception with its original stack trace, so xUnit
                // reports the failed assertion rather than the reflection wrapper. PumpUntil and
                // Field do not unwrap their exceptions this way.
                System.Runtime.ExceptionServices.ExceptionDispatchInfo.Capture(ex.InnerException).Throw();
            }
        }

        private static void PumpUntil(Func<bool> done)
        {
            // Keeps processing window messages until the condition holds; callers also test
            // form.IsDisposed so that a form closing early ends the wait.
            N310Tests.GetMethod("PumpUntil", BindingFlags.NonPublic | BindingFlags.Static).Invoke(null, new object[] { done });
        }

        private static object Field(object target, string name)
        {
            // Reads a non-public member of the form or dialog by name, such as Table or
            // CommandItemSave.
            return N310Tests.GetMethod("Field", BindingFlags.NonPublic | BindingFlags.Static).Invoke(null, new object[] { target, name });
        }

        /// <summary>Types <paramref name="text"/> into the cell as the user does (focus, editor text, then the next cell commits it).</summary>
        private static void TypeInto(TormetoView table, int row, string cellName, string text)
        {
            // Moving focus to the cell is what opens its in-place editor; the cell name is the
            // assertion message if that fails.
            Assert.True(table.SetCellFocus(row, cellName), cellName);
            // Requires exactly one visible TextBox on the table, which is the editor that focus
            // just opened; Single throws if there is none or more than one.
            TextBox editor = table.Controls.OfType<TextBox>().Single(t => t.Visible);
            editor.Text = text;
            // Validating the cell copies the editor text into the row, as leaving the cell would
            // do for the user.
            Assert.True(table.ValidateInputCellValue(), cellName + " " + text);
        }

        /// <summary>The id of the slip registered in the company (0 when none).</summary>
        private static int HeaderId(LauncherHost host)
        {
            // Opens a new connection on each call, because tests call this repeatedly as a polling
            // condition while they wait for a save.
            using (var connection = new Npgsql.NpgsqlConnection("Host=localhost;Username=tormeto;Password=tormeto;Database=tormeto"))
            {
                connection.Open();
                // Points search_path at the logged-on company's schema, quoted as an identifier,
                // so the unqualified journalheader table is that company's. COALESCE turns the
                // NULL that MAX returns on an empty table into 0.
                using (var command = new Npgsql.NpgsqlCommand("SET search_path TO \"" + host.Manager.LogOnDataArea.Name + "\"; SELECT COALESCE(MAX(id), 0) FROM journalheader;", connection))
                {
                    // MAX(id) is the newest slip, so after a second save this returns the second
                    // slip's id.
                    return Convert.ToInt32(command.ExecuteScalar());
                }
            }
        }

        /// <summary>Makes the company one of product type Npc with one 事業 (本社004_22), whose accounts all take journal entry.</summary>
        private static void MakeNpc(LauncherHost host)
        {
            using (var connection = new Npgsql.NpgsqlConnection("Host=localhost;Username=tormeto;Password=tormeto;Database=tormeto"))
            {
                connection.Open();
                // The UPDATE on kmkattribute has no WHERE clause, so every attribute row gets
                // pattern 1 and only the journal flag in expansionparameter. The same batch
                // inserts the single Bu row built by Part004bTests.InsertRow.
                using (var command = new Npgsql.NpgsqlCommand("SET search_path TO \"" + host.Manager.LogOnDataArea.Name + "\"; UPDATE comp SET defaultkmkattributepattern = 1, producttype = @ProductType;"
                    + " UPDATE kmkattribute SET pattern = 1, expansionparameter = @Journal;"
                    + Part004bTests.InsertRow("Bu", new Dictionary<string, object> { { "Id", 1 }, { "MgrId", 1 }, { "Code", "001" }, { "ExtendedCode", "001" }, { "Name", "本社004_22" } }), connection))
                {
                    // The enum value is passed as a short and the flag as a long, matching the
                    // types the update binds.
                    command.Parameters.AddWithValue("@ProductType", (short)NpcProductType.Npc);
                    command.Parameters.AddWithValue("@Journal", (long)KmkExpansionFlags.仕訳使用可);
                    command.ExecuteNonQuery();
                }
            }
        }

        /// <summary>
        /// Opens A270 from the menu, types the balance of 現金 (debit 5,000) and of 消耗品費 (credit 5,000) into their rows of the
        /// table as the user does, registers them with F12 (answering its confirmation) and reads the slip back; F12 (閉じる on the
        /// new slip) then closes the form (the empty 伝票番号 box does not refuse the close).
        /// </summary>
        [Fact]
        public void A270RegistersABalanceTypedInTheTable()
        {
            // Each test uses its own company name, so slips saved by one test are not visible to
            // another.
            InCompany("取引合計004a", (host, callerId) =>
            {
                // Must run before the form is launched so the form reads the Npc product type and
                // journal-enabled accounts when it opens.
                MakeNpc(host);
                A270Form form = null;
                var table = default(TormetoView);
                // Launching inside AnswerDialogs collects any message shown while the form loads;
                // the later Assert.Empty requires that none appeared.
                List<string> dialogs = Part001Tests.AnswerDialogs(() =>
                {
                    form = Part008Tests.Launch<A270Form>(host, "A270", callerId + ";ProgramId=A270");
                    table = (TormetoView)Field(form, "Table");
                    // The table is ready once it holds its two account rows, 現金 and 消耗品費.
                    PumpUntil(() => form.IsDisposed || table.DataRowCount == 2);
                });
                try
                {
                    Assert.Empty(dialogs);
                    Assert.False(form.IsDisposed);
                    // Every dialog the save raises is answered Yes, and the returned list must
                    // hold exactly the one confirmation.
                    dialogs = Part004AllocTests.AnswerYes(() =>
                    {
                        TypeInto(table, 0, "DrMoney", "5000");
                        TypeInto(table, 1, "CrMoney", "5000");
                        // Saving goes through the form's command manager with its save command
                        // item, so the same handler the F12 key triggers is reached without a key
                        // press.
                        var commandManager = (TormetoCommandManager)Field(form, "CommandManager");
                        commandManager.Execute((TormetoCommandItem)Field(form, "CommandItemSave"));
                        // The save is done once a journal header exists; HeaderId turning nonzero
                        // is the signal.
                        PumpUntil(() => form.IsDisposed || HeaderId(host) != 0);
                    });
                    Assert.Equal(new[] { "取引合計入力: 伝票を登録しますか？" }, dialogs);
                    int id = HeaderId(host);
                    // The slip is read back through BCJournal under the caller's identity, so the
                    // check covers the stored lines and not just the screen.
                    BEInputSlip stored = Part006Tests.Call(callerId, () => new BCJournal().Get(id, false, false)).Target;
                    // One line per account: 現金 (10) on the debit side, 消耗品費 (11) on the credit side.
                    Assert.Equal(new[] { "10/0 5000/0", "0/11 0/5000" },
                        stored.DataList.Select(d => d.DrKmkId + "/" + d.CrKmkId + " " + d.DrMoney.ToString("0") + "/" + d.CrMoney.ToString("0")));
                    // After a save the F12 slot closes the form, and no question must be asked.
                    Assert.Empty(PressF12ToClose(form));
                }
                finally
                {
                    // Disposes the form even when an assertion failed earlier.
                    form.Dispose();
                }
            });
        }

        /// <summary>
        /// A270: the user saves 消耗品費 debit / 現金 credit 1,500 (slip number 1), opens it with F6, 検索実行 and a double-click on
        /// the found row: the table shows 1,500 on both rows and the 伝票番号 box 1; F7, 700 typed over both amounts and F12 (はい)
        /// store 700 / 700 under number 1.
        /// </summary>
        [Fact]
        public void A270ShowsAndChangesASlipOpenedFromItsSearch()
        {
            InCompany("取引合計004c", (host, callerId) =>
            {
                MakeNpc(host);
                A270Form form = null;
                var table = default(TormetoView);
                Part001Tests.AnswerDialogs(() =>
                {
                    form = Part008Tests.Launch<A270Form>(host, "A270", callerId + ";ProgramId=A270");
                    table = (TormetoView)Field(form, "Table");
                    PumpUntil(() => form.IsDisposed || table.DataRowCount == 2);
                });
                try
                {
                    // The slip-number box; its Text is read after the slip is opened from the
                    // search.
                    var number = (Control)Field(form, "LabeledTextBoxDenpNum");
                    // Types the amount into row 1's debit and row 0's credit, then saves with F12
                    // and answers Yes. Test 5 shows row 0 holds code 101 and row 1 holds 701, so
                    // row 1 is 消耗品費.
                    Action<string> typeAmounts = money => Part004AllocTests.AnswerYes(() =>
                    {
                        TypeInto(table, 1, "DrMoney", money);
                        TypeInto(table, 0, "CrMoney", money);
                        // Clicking the function-bar button for F12 runs the same path as pressing
                        // the key.
                        Part004A1D0Tests.FunctionKey(form, Keys.F12).PerformClick();
                        Part004A1D0Tests.Idle();
                    });
                    typeAmounts("1500");
                    // F6 shows the search dialog modally, so the click does not return until it
                    // closes. A timer created first keeps firing inside that dialog's message loop
                    // and drives it from there.
                    using (var timer = new Timer { Interval = 100 })
                    {
                        timer.Tick += (sender, e) =>
                        {
                            // Only the modal, visible form is the search dialog; the list is
                            // copied first because the double-click closes the dialog while the
                            // loop is running.
                            foreach (Form dialog in Application.OpenForms.Cast<Form>().Where(open => open.Modal && open.Visible).ToList())
                            {
                                ((Button)Field(dialog, "ButtonBeginSearch")).PerformClick();
                                var list = (ListView)Field(dialog, "ListViewResult");
                                // Clicks 5 pixels inside the first result row, halfway down it, so
                                // the double-click lands on that item.
                                System.Drawing.Rectangle row = list.Items[0].Bounds;
                                // OnMouseDoubleClick is protected, so it is raised through
                                // reflection; the event arguments give a left-button double-click
                                // (click count 2) at the row point.
                                typeof(Control).GetMethod("OnMouseDoubleClick", BindingFlags.NonPublic | BindingFlags.Instance)
                                    .Invoke(list, new object[] { new MouseEventArgs(MouseButtons.Left, 2, row.X + 5, row.Y + row.Height / 2, 0) });
                            }
                        };
                        timer.Start();
                        Part004A1D0Tests.FunctionKey(form, Keys.F6).PerformClick();
                    }
                    // Captures the opened slip's amounts and number before F7 and the retype
                    // change them.
                    var shown = new[] { table.GetFormatCellString(1, "DrMoney"), table.GetFormatCellString(0, "CrMoney"), number.Text };
                    // F7 comes before the new amounts are typed. The test then expects the save to
                    // store under the same number 1 rather than create a second slip.
                    Part004A1D0Tests.FunctionKey(form, Keys.F7).PerformClick();
                    Part004A1D0Tests.Idle();
                    typeAmounts("700");
                    Assert.Equal(new[] { "1,500", "1,500", "1" }, shown);
                    BEInputSlip stored = Part006Tests.Call(callerId, () => new BCJournal().Get(HeaderId(host), false, false)).Target;
                    Assert.Equal("1: 0/10 0/700, 11/0 700/0", stored.Header.Number + ": " + string.Join(", ",
                        stored.DataList.Select(d => d.DrKmkId + "/" + d.CrKmkId + " " + d.DrMoney.ToString("0") + "/" + d.CrMoney.ToString("0"))));
                }
                finally
                {
                    // Closing raises a question once changes exist, and it is answered No.
                    Part004AllocTests.Answer("No", () => form.Close());
                    form.Dispose();
                }
            });
        }

        /// <summary>
        /// A270: two slips saved (numbers 1 and 2); F6 opens the search, 検索実行 lists both, and two clicks on the 伝票番号 header
        /// sort the list by number descending: slip 2 comes first and the header shows ▼.
        /// </summary>
        [Fact]
        public void A270SortsTheSearchResultByTheClickedHeader()
        {
            InCompany("取引合計004g", (host, callerId) =>
            {
                MakeNpc(host);
                A270Form form = null;
                var table = default(TormetoView);
                Part001Tests.AnswerDialogs(() =>
                {
                    form = Part008Tests.Launch<A270Form>(host, "A270", callerId + ";ProgramId=A270");
                    table = (TormetoView)Field(form, "Table");
                    PumpUntil(() => form.IsDisposed || table.DataRowCount == 2);
                });
                try
                {
                    // Saves two slips, 100 and 200, which get numbers 1 and 2.
                    foreach (string money in new[] { "100", "200" })
                    {
                        Part004AllocTests.AnswerYes(() =>
                        {
                            TypeInto(table, 1, "DrMoney", money);
                            TypeInto(table, 0, "CrMoney", money);
                            ((TormetoCommandManager)Field(form, "CommandManager")).Execute((TormetoCommandItem)Field(form, "CommandItemSave"));
                            Part004A1D0Tests.Idle();
                        });
                    }
                    string shown = null;
                    // Same timer technique as the previous test, but this tick stops the timer on
                    // its first run and closes the dialog itself after reading the list.
                    using (var timer = new Timer { Interval = 100 })
                    {
                        timer.Tick += (sender, e) =>
                        {
                            foreach (Form dialog in Application.OpenForms.Cast<Form>().Where(open => open.Modal && open.Visible).ToList())
                            {
                                ((Timer)sender).Stop();
                                ((Button)Field(dialog, "ButtonBeginSearch")).PerformClick();
                                var list = (ListView)Field(dialog, "ListViewResult");
                                // The first click on the column sorts by it and the second
                                // reverses the order; descending order is expected after the two
                                // clicks.
                                for (int click = 0; click < 2; click++)
                                {
                                    // OnColumnClick is protected and is raised through reflection
                                    // on column index 1, the 伝票番号 column.
                                    typeof(ListView).GetMethod("OnColumnClick", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(list, new object[] { new ColumnClickEventArgs(1) });
                                }
                                // Joins each row's column 1 text, then the header text, which
                                // carries the sort mark. With slips 2 and 1 in descending order
                                // this gives "2 1 伝票番号 ▼".
                                shown = string.Join(" ", list.Items.Cast<ListViewItem>().Select(item => item.SubItems[1].Text)) + " " + list.Columns[1].Text;
                                dialog.Close();
                            }
                        };
                        timer.Start();
                        Part004A1D0Tests.FunctionKey(form, Keys.F6).PerformClick();
                    }
                    Assert.Equal("2 1 伝票番号 ▼", shown);
                }
                finally
                {
                    Part004AllocTests.Answer("No", () => form.Close());
                    form.Dispose();
                }
            });
        }

        /// <summary>Presses F12 (閉じる) on the function bar and waits for the form to close; returns the dialogs it showed.</summary>
        private static List<string> PressF12ToClose(A270Form form)
        {
            // The idle step first lets pending work finish, so F12 acts on a settled form; the
            // wait ends only when the form is disposed.
            List<string> dialogs = Part001Tests.AnswerDialogs(() =>
            {
                Part004A1D0Tests.Idle();
                Part004A1D0Tests.FunctionKey(form, Keys.F12).PerformClick();
                PumpUntil(() => form.IsDisposed);
            });
            return dialogs;
        }

        /// <summary>
        /// A270: the user types a date into 伝票日付 and clicks 現金's 借方金額 (the click selects the table, then presses on the cell):
        /// the cell's editor opens there.
        /// </summary>
        [Fact]
        public void A270OpensTheMoneyCellClickedFromTheDateBox()
        {
            InCompany("取引合計004d", (host, callerId) =>
            {
                MakeNpc(host);
                A270Form form = null;
                try
                {
                    TormetoView table = null;
                    Assert.Empty(Part001Tests.AnswerDialogs(() =>
                    {
                        form = Part008Tests.Launch<A270Form>(host, "A270", callerId + ";ProgramId=A270");
                        table = (TormetoView)Field(form, "Table");
                        PumpUntil(() => form.IsDisposed || table.DataRowCount == 2);
                        // The date text box must be the one focused control inside LabeledDate,
                        // which is the case when the form opens with focus on the date.
                        var date = Part004bTests.AllControls((Control)Field(form, "LabeledDate")).OfType<TextBoxBase>().Single(box => box.Focused);
                        // Replaces everything after the first 8 characters with "10", or with "11"
                        // if the text already ends in "10", so the date always changes. Text
                        // ending "10" becomes "…11"; any other ending becomes "…10". The text
                        // needs at least 8 characters.
                        date.Text = date.Text.Substring(0, 8) + (date.Text.EndsWith("10") ? "11" : "10");
                        // Makes the table active before the click, as the mouse press on the table
                        // would.
                        form.ActiveControl = table;
                        System.Drawing.Rectangle r = table.GetCellRectangle(0, "DrMoney");
                        // Clicks the centre of 現金's 借方金額 cell.
                        Part004AllocTests.ClickAt(table, new System.Drawing.Point(r.X + r.Width / 2, r.Y + r.Height / 2));
                        Part004A1D0Tests.Idle();
                    }));
                    // The editor must be open on row 0's DrMoney cell, so the input position and a
                    // visible editor are both checked.
                    Assert.Equal("0 DrMoney True", table.InputRow + " " + table.InputName + " " + table.Controls.OfType<TextBox>().Any(box => box.Visible));
                }
                finally
                {
                    form?.Dispose();
                }
            });
        }

        /// <summary>
        /// A270: the user types 5,000 into 消耗品費's 借方金額 and 現金's 貸方金額, each ended with Tab (the last Tab takes the cursor to
        /// 消耗品費's コード), registers the slip with F12 (はい), then on the new slip clicks 消耗品費's 借方金額 and types 7 and Tab:
        /// the 7 is in that 借方金額 and both codes stay.
        /// </summary>
        [Fact]
        public void A270PutsAnAmountTypedAfterASaveIntoTheCellClicked()
        {
            InCompany("取引合計004e", (host, callerId) =>
            {
                MakeNpc(host);
                A270Form form = null;
                try
                {
                    TormetoView table = null;
                    Assert.Empty(Part001Tests.AnswerDialogs(() =>
                    {
                        form = Part008Tests.Launch<A270Form>(host, "A270", callerId + ";ProgramId=A270");
                        table = (TormetoView)Field(form, "Table");
                        PumpUntil(() => form.IsDisposed || table.DataRowCount == 2);
                    }));
                    // the mouse's press and release on the cell, then the text typed key by key into the editor it opens
                    Action<int, string, string> clickAndType = (row, cellName, text) =>
                    {
                        System.Drawing.Rectangle r = table.GetCellRectangle(row, cellName);
                        // 0x201 and 0x202 are the Win32 left-button down and up messages, sent
                        // straight into the table's window procedure.
                        foreach (int message in new[] { 0x201, 0x202 })
                        {
                            // wParam 1 marks the left button as held. lParam packs y in the high
                            // 16 bits and x in the low 16 bits. For a cell at X 100, width 80, Y
                            // 20, height 20, the point is (140, 30) and lParam is (30 << 16) |
                            // 140.
                            typeof(Control).GetMethod("WndProc", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(table, new object[] { Message.Create(table.Handle, message, (IntPtr)1, (IntPtr)(((r.Y + r.Height / 2) << 16) | (r.X + r.Width / 2))) });
                        }
                        Part004A1D0Tests.Idle();
                        // Takes the first TextBox on the table, the editor the click opened.
                        TextBox editor = table.Controls.OfType<TextBox>().First();
                        foreach (char c in text)
                        {
                            // 0x0102 is the Win32 character message, so each character arrives as
                            // a typed key and not as assigned text.
                            typeof(TextBox).GetMethod("WndProc", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(editor, new object[] { Message.Create(editor.Handle, 0x0102, (IntPtr)c, IntPtr.Zero) });
                        }
                    };
                    Assert.Equal(new[] { "取引合計入力: 伝票を登録しますか？" }, Part004AllocTests.AnswerYes(() =>
                    {
                        clickAndType(1, "DrMoney", "5000");
                        // Tab ends each entry; after the second Tab the cursor is on 消耗品費's コード.
                        Part004A1D0Tests.Key(table, Keys.Tab);
                        clickAndType(0, "CrMoney", "5000");
                        Part004A1D0Tests.Key(table, Keys.Tab);
                        Part004A1D0Tests.FunctionKey(form, Keys.F12).PerformClick();
                        // Waits until the slip exists, then idles so the form finishes resetting
                        // to a new slip before the next click.
                        PumpUntil(() => form.IsDisposed || HeaderId(host) != 0);
                        Part004A1D0Tests.Idle();
                    }));
                    clickAndType(1, "DrMoney", "7");
                    // Captures where the editor is before Tab moves the cursor away.
                    string typed = table.InputRow + " " + table.InputName;
                    Part004A1D0Tests.Key(table, Keys.Tab);
                    // Row 0 must still show code 101 and row 1 code 701, and the 7 must be in row
                    // 1's 借方金額.
                    Assert.Equal("1 DrMoney: 101 701 7", typed + ": " + table.GetFormatCellString(0, "KmkCode") + " " + table.GetFormatCellString(1, "KmkCode") + " " + table.GetFormatCellString(1, "DrMoney"));
                }
                finally
                {
                    if (form != null && !form.IsDisposed)
                    {
                        Part004AllocTests.Answer("No", () => form.Close());
                    }
                    form?.Dispose();
                }
            });
        }

        /// <summary>
        /// A270: the user types a letter into 伝票番号 and presses Tab, then goes back to the box and clicks 伝票日付 (the key and
        /// the click as the message loop hands them to the boxes): each time the form says 伝票番号に設定された値が不正です。 and stays open with the letter in the box.
        /// </summary>
        [Fact]
        public void A270RefusesALetterInTheSlipNumberWithItsMessage()
        {
            InCompany("取引合計004f", (host, callerId) =>
            {
                MakeNpc(host);
                A270Form form = null;
                TextBox number = null;
                try
                {
                    Assert.Empty(Part001Tests.AnswerDialogs(() =>
                    {
                        form = Part008Tests.Launch<A270Form>(host, "A270", callerId + ";ProgramId=A270");
                        PumpUntil(() => form.IsDisposed || ((TormetoView)Field(form, "Table")).DataRowCount == 2);
                    }));
                    number = Part004bTests.AllControls((Control)Field(form, "LabeledTextBoxDenpNum")).OfType<TextBox>().Single();
                    var date = Part004bTests.AllControls((Control)Field(form, "LabeledDate")).OfType<TextBoxBase>().First();
                    // The internal XplatUI and Msg types of the Windows Forms assembly are looked
                    // up so a message can be posted to the queue, not called directly.
                    Type xplat = typeof(Control).Assembly.GetType("System.Windows.Forms.XplatUI");
                    Type msg = typeof(Control).Assembly.GetType("System.Windows.Forms.Msg");
                    // All message boxes raised during the key and the click are collected; two
                    // identical refusals are expected.
                    List<string> dialogs = Part001Tests.AnswerDialogs(() =>
                    {
                        number.Focus();
                        number.Text = "a";
                        // 0x0100 is the Win32 key-down message. PreProcessMessage sends the Tab
                        // through the control's key preprocessing as a real key press would, which
                        // moves focus and validates the box.
                        Message tab = Message.Create(number.Handle, 0x0100, (IntPtr)Keys.Tab, IntPtr.Zero);
                        number.PreProcessMessage(ref tab);
                        Part004A1D0Tests.Idle();
                        number.Focus();
                        // Posts a left-button down and up to the date box at point (5, 5); they
                        // are handled only when the message loop below runs.
                        foreach (int button in new[] { 0x0201, 0x0202 })
                        {
                            // PostMessage is non-public and has overloads, so it is selected by
                            // its exact parameter types, and the int message is turned into the
                            // Msg enum with Enum.ToObject.
                            xplat.GetMethod("PostMessage", BindingFlags.NonPublic | BindingFlags.Static, null, new[] { typeof(IntPtr), msg, typeof(IntPtr), typeof(IntPtr) }, null)
                                .Invoke(null, new object[] { date.Handle, Enum.ToObject(msg, button), (IntPtr)1, (IntPtr)((5 << 16) | 5) });
                        }
                        // Pumps messages for one second in 10 ms steps so the posted click is
                        // delivered and any refusal dialog is raised and answered.
                        for (DateTime until = DateTime.Now.AddSeconds(1); DateTime.Now < until; System.Threading.Thread.Sleep(10))
                        {
                            Application.DoEvents();
                        }
                    });
                    Assert.Equal(new[] { "取引合計入力: 伝票番号に設定された値が不正です。", "取引合計入力: 伝票番号に設定された値が不正です。" }, dialogs);
                    Assert.Equal("False a", form.IsDisposed + " " + number.Text);
                }
                finally
                {
                    // Clears the rejected letter before disposal, so the box no longer holds the
                    // value its validation refuses.
                    if (number != null)
                    {
                        number.Text = string.Empty;
                    }
                    form?.Dispose();
                }
            });
        }

        /// <summary>
        /// A270 with 701 carrying 課税仕入10%: under 設定 ▸ 税計算 ▸ 内税自動計算, 701 借方 1,100 / 101 貸方 1,100 shows "( 100" and a
        /// "(" footer and is stored 1,100 with tax 100 (mode 1, class 2); under 外税自動計算, 701 借方 1,000 shows "> 100" and a
        /// footer total of 1,100 with ">", and with 101 貸方 1,100 is stored 1,000 with tax 100 (mode 2).
        /// </summary>
        [Fact]
        public void A270ComputesInnerAndOuterTaxWithTheirMarks()
        {
            InCompany("取引合計004税", (host, callerId) =>
            {
                MakeNpc(host);
                // Inserts tax class 2 at a rate of 0.1 and assigns it to both the debit and credit
                // side of account 701.
                Part004A280Tests.Sql(host, Part004bTests.InsertRow("TaxClass", new Dictionary<string, object> { { "Id", 2 }, { "Code", "Q1" }, { "Name", "課税仕入10%" },
                    { "Rate", 0.1m }, { "InvoiceTransitionalApplicableDeductionRate", 1m }, { "DisplayMode", 1 }, { "DrCrMode", 1 }, { "InvoiceEligibleId", 2 },
                    { "InvoiceIneligibleTransitionalApplicableId", 2 }, { "InvoiceIneligibleTransitionalNotApplicableId", 2 } })
                    + "UPDATE kmk SET drtaxclassid = 2, crtaxclassid = 2 WHERE code = '701';");
                A270Form form = null;
                TormetoView table = null;
                Part001Tests.AnswerDialogs(() =>
                {
                    form = Part008Tests.Launch<A270Form>(host, "A270", callerId + ";ProgramId=A270");
                    table = (TormetoView)Field(form, "Table");
                    PumpUntil(() => form.IsDisposed || table.DataRowCount == 2);
                });
                try
                {
                    // Picks the tax mode through the named menu item and types the debit amount.
                    // It records the tax-mode mark, tax amount, footer mark and debit total, then
                    // saves with 現金 credit 1,100 and returns the screen text with the stored 701
                    // line.
                    Func<string, string, string> enter = (mode, money) =>
                    {
                        ((ToolStripItem)Field(form, mode)).PerformClick();
                        TypeInto(table, 1, "DrMoney", money);
                        // Read before saving, because the save moves the form to a new slip.
                        string shown = table.GetFormatCellString(1, "DrTaxCalcMode") + " " + table.GetFormatCellString(1, "DrTaxMoney") + " "
                            + table.GetFootCellValue("FootDrTaxCalcMode") + " " + table.GetFootCellValue("DrTotal");
                        Part004AllocTests.AnswerYes(() =>
                        {
                            TypeInto(table, 0, "CrMoney", "1100");
                            Part004A1D0Tests.FunctionKey(form, Keys.F12).PerformClick();
                            Part004A1D0Tests.Idle();
                        });
                        // HeaderId gives the newest slip, so the second call reads its own slip.
                        // The 701 line is the one whose debit account id is 11.
                        BEInputSlipData line = Part006Tests.Call(callerId, () => new BCJournal().Get(HeaderId(host), false, false)).Target.DataList.Single(d => d.DrKmkId == 11);
                        return shown + ": " + line.DrMoney.ToString("0") + "/" + line.DrTaxMoney.ToString("0") + " " + (int)line.DrTaxCalcMode + " " + line.DrTaxClassId;
                    };
                    // Inner tax: 1,100 includes the tax, so tax is 1,100 × 0.1 / 1.1 = 100 and the
                    // stored amount stays 1,100.
                    Assert.Equal("( 100 ( 1100: 1100/100 1 2", enter("SettingMenuTaxBothItemIn", "1100"));
                    // Outer tax: 1,000 excludes the tax, so tax is 1,000 × 0.1 = 100, the footer
                    // total is 1,100, and the stored amount is 1,000.
                    Assert.Equal("> 100 > 1100: 1000/100 2 2", enter("SettingMenuTaxBothItemOut", "1000"));
                }
                finally
                {
                    Part004AllocTests.Answer("No", () => form.Close());
                    form.Dispose();
                }
            });
        }

        /// <summary>A270 opened from the menu closes with F12 when nothing was typed, asking nothing.</summary>
        [Fact]
        public void A270ClosesWithF12WhenNothingIsTyped()
        {
            InCompany("取引合計004b", (host, callerId) =>
            {
                MakeNpc(host);
                A270Form form = null;
                try
                {
                    // Loading must raise no dialog, and the table must reach its two rows unless
                    // the form closed first.
                    Assert.Empty(Part001Tests.AnswerDialogs(() =>
                    {
                        form = Part008Tests.Launch<A270Form>(host, "A270", callerId + ";ProgramId=A270");
                        PumpUntil(() => form.IsDisposed || ((TormetoView)Field(form, "Table")).DataRowCount == 2);
                    }));
                    // With nothing typed, F12 must close the form without a single question.
                    Assert.Empty(PressF12ToClose(form));
                }
                finally
                {
                    form?.Dispose();
                }
            });
        }
    }
}
