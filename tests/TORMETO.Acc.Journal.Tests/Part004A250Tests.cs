using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Drawing;
using System.Windows.Forms;
using TORMETO.Acc.BusinessComponent;
using TORMETO.Acc.BusinessEntity;
using TORMETO.BaseFramework;
using TORMETO.BaseFramework.Menu;
using TORMETO.Controls;
using Xunit;
using A250Form = TORMETO.Acc.Client.Journal.A250.MainForm;

namespace TORMETO.Acc.Journal.Tests
{
    /// <summary>
    /// Part 004: A230/A240 (入出金伝票入力: the cash book and the deposit book, one form A250) opened from the
    /// launcher's menu in the company of Part004N310Tests (現金 101, 消耗品費 701), made a 公益法人 (平成20年施行) company whose
    /// 現金 account is in the cash and the deposit groups of data pattern 1.
    /// </summary>
    public class Part004A250Tests
    {
        private static readonly Type N310Tests = typeof(Part004N310Tests);

        private static void InCompany(string companyName, Action<LauncherHost, string> test)
        {
            try
            {
                N310Tests.GetMethod("InCompany", BindingFlags.NonPublic | BindingFlags.Static).Invoke(null, new object[] { companyName, test });
            }
            catch (TargetInvocationException ex)
            {
                System.Runtime.ExceptionServices.ExceptionDispatchInfo.Capture(ex.InnerException).Throw();
            }
        }

        private static void PumpUntil(Func<bool> done)
        {
            N310Tests.GetMethod("PumpUntil", BindingFlags.NonPublic | BindingFlags.Static).Invoke(null, new object[] { done });
        }

        private static object Field(object target, string name)
        {
            return N310Tests.GetMethod("Field", BindingFlags.NonPublic | BindingFlags.Static).Invoke(null, new object[] { target, name });
        }

        /// <summary>Clicks the cell of the input row.</summary>
        private static void Click(TormetoView table, string cellName)
        {
            Click(table, table.InputRow, cellName);
        }

        /// <summary>Clicks the cell of the row.</summary>
        private static void Click(TormetoView table, int row, string cellName)
        {
            System.Drawing.Rectangle cell = table.GetCellRectangle(row, cellName);
            typeof(Control).GetMethod("OnMouseDown", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(table,
                new object[] { new MouseEventArgs(MouseButtons.Left, 1, cell.X + cell.Width / 2, cell.Y + cell.Height / 2, 0) });
        }

        /// <summary>
        /// Types a line into the input row as the user does: in each cell the cursor comes to, the cell editor gets that
        /// cell's text from <paramref name="typed"/> (nothing for the others; the form sends the cursor to the money cell of the line's side: the other side's amount is typed after a click on its cell) and Enter
        /// is pressed, until the cursor leaves the line or does not go forward. Returns the messages shown.
        /// </summary>
        private static List<string> TypeLine(TormetoView table, IDictionary<string, string> typed)
        {
            return Part001Tests.AnswerDialogs(() =>
            {
                Point at = table.InputFrame;
                for (int step = 0; step < 20 && table.InputRow == at.Y; step++)
                {
                    if (table.InputName == "LeftMoney" && typed.ContainsKey("RightMoney"))
                    {
                        Click(table, "RightMoney");
                    }
                    else if (table.InputName == "RightMoney" && typed.ContainsKey("LeftMoney"))
                    {
                        Click(table, "LeftMoney");
                    }
                    at = table.InputFrame;
                    string text;
                    TextBox editor = table.Controls.OfType<TextBox>().Single();
                    if (typed.TryGetValue(table.InputName, out text) && editor.Visible)
                    {
                        editor.Text = text;
                    }
                    Part004A1D0Tests.Key(table, Keys.Enter);
                    if (table.InputRow == at.Y && table.InputFrame.X <= at.X)
                    {
                        break;
                    }
                }
            });
        }

        /// <summary>Makes the company a 平成20年施行 one, puts 現金 in the cash and deposit groups, opens the program from the menu.</summary>
        private static A250Form Open(LauncherHost host, string callerId, string programId)
        {
            using (var connection = new Npgsql.NpgsqlConnection("Host=localhost;Username=tormeto;Password=tormeto;Database=tormeto"))
            {
                connection.Open();
                using (var command = new Npgsql.NpgsqlCommand("SET search_path TO \"" + host.Manager.LogOnDataArea.Name + "\"; UPDATE comp SET defaultkmkattributepattern = 1, producttype = @ProductType;"
                    + " UPDATE kmkattribute SET pattern = 1, grouptype = CASE linknumber WHEN 100100 THEN @CashGroup ELSE 0 END;", connection))
                {
                    command.Parameters.AddWithValue("@ProductType", (short)NpcProductType.Koeki20);
                    command.Parameters.AddWithValue("@CashGroup", 0x0000_0010_1010_1030L);
                    command.ExecuteNonQuery();
                }
            }
            A250Form form = null;
            List<string> dialogs = Part001Tests.AnswerDialogs(() =>
            {
                form = Part008Tests.Launch<A250Form>(host, programId, callerId + ";ProgramId=" + programId);
                // The masters load after the form is shown.
                PumpUntil(() => form.IsDisposed || (form.Controller.KmkList != null && form.Controller.KmkList.Count > 0 && CommandManagerOf(form).Enabled));
            });
            Assert.Empty(dialogs);
            Assert.False(form.IsDisposed);
            return form;
        }

        private static TormetoCommandManager CommandManagerOf(A250Form form)
        {
            return (TormetoCommandManager)Field(form, "CommandManager");
        }

        /// <summary>
        /// Opens <paramref name="programId"/> from the menu, picks the book's account (現金 101) and totals the (empty) book;
        /// the 集計 button reads 集計開始 before.
        /// </summary>
        private static TormetoView OpenBook(LauncherHost host, string callerId, string programId, out A250Form opened)
        {
            A250Form form = opened = Open(host, callerId, programId);
            var table = (TormetoView)Field(form, "Table");
            var kmk = (TORMETO.Acc.UIParts.CondSetting.AccLabeledCodeSetting)Field(form, "CodeSettingKmk");
            var calc = (Button)Field(form, "ButtonCalc");
            Assert.Equal("集計開始", calc.Text);
            List<string> dialogs = Part001Tests.AnswerDialogs(() =>
            {
                TextBox code = Part004bTests.AllControls(kmk).OfType<TextBox>().First(t => t.Visible && t.Enabled);
                code.Focus();
                code.Text = "101";
                form.ValidateChildren();
                calc.PerformClick();
                PumpUntil(() => table.LastRowInsertMode);
            });
            Assert.Empty(dialogs);
            Assert.Equal(10, kmk.SelectedKmk.Id);
            table.Focus();
            return table;
        }

        /// <summary>Waits for the registered slips, then reads each back: its 借方・貸方 accounts and amount.</summary>
        private static object[] Stored(string callerId, A250Form form, int count)
        {
            PumpUntil(() => form.Controller.InputSlipList.Count(slip => slip != null && slip.Header.Id != 0) == count);
            return form.Controller.InputSlipList.Where(slip => slip != null && slip.Header.Id != 0).Select(slip =>
            {
                BEInputSlipData line = Part006Tests.Call(callerId, () => new BCJournal().Get(slip.Header.Id, false, false)).Target.DataList[0];
                return (object)(line.DrKmkId + "/" + line.CrKmkId + " " + line.DrMoney.ToString("0"));
            }).ToArray();
        }

        /// <summary>The book's first lines as the table shows them (入金, 出金, 残高).</summary>
        private static string[] Lines(TormetoView table, int count)
        {
            return Enumerable.Range(0, count).Select(row => table.GetFormatCellString(row, "LeftMoney") + "|" + table.GetFormatCellString(row, "RightMoney")
                + "|" + table.GetFormatCellString(row, "BodyZan")).ToArray();
        }

        /// <summary>集計 again: the book's lines as the table shows them.</summary>
        private static string[] Totalled(A250Form form, TormetoView table, int count)
        {
            Assert.Empty(Part001Tests.AnswerDialogs(() =>
            {
                ((Button)Field(form, "ButtonCalc")).PerformClick();
                PumpUntil(() => table.DataRowCount == count && form.Controller.InputSlipList.Take(count).All(slip => slip != null));
            }));
            return Lines(table, count);
        }

        /// <summary>
        /// A230 (現金出納帳入力): the user types a receipt (入金 30,000 from 消耗品費 701) and a payment (出金 1,080) with Enter,
        /// each line stored when Enter leaves its amount: the receipt is 現金 on the debit side, the payment on the credit side,
        /// and the table shows them on their sides with the running balance, as 集計 does. An unknown 相手科目 999 keeps the cursor in its cell; the
        /// line left without it from its amount gets a message and stays, and is stored once 701 is typed.
        /// </summary>
        [Fact]
        public void A230RecordsReceiptsAndPaymentsTypedInTheTable()
        {
            InCompany("出納帳004", (host, callerId) =>
            {
                A250Form form;
                TormetoView table = OpenBook(host, callerId, "A230", out form);
                try
                {
                    Assert.Equal("現金出納帳入力", ((TabControl)Field(form, "TabControl")).TabPages.Cast<TabPage>().Single().Text);
                    Assert.Empty(TypeLine(table, new Dictionary<string, string> { { "Date", "2024/04/15" }, { "KmkCode", "701" }, { "RemText", "寄付" }, { "LeftMoney", "30000" } }));
                    Assert.Equal(new object[] { 1, "Date" }, new object[] { table.InputRow, table.InputName });
                    Assert.Empty(TypeLine(table, new Dictionary<string, string> { { "KmkCode", "701" }, { "RightMoney", "1080" } }));
                    Assert.Equal(new object[] { "10/11 30000", "11/10 1080" }, Stored(callerId, form, 2));
                    Assert.Equal(new[] { "30,000||30,000", "|1,080|28,920" }, Lines(table, 2));
                    Assert.Equal(new[] { "30,000||30,000", "|1,080|28,920" }, Totalled(form, table, 2));

                    // An unknown 相手科目 stays in its cell. The user clicks 入金 (the code is dropped there) and types the amount: Enter
                    // from it tells what the line lacks and brings the cursor back to 相手科目; with 701 the line is stored.
                    table.Focus();
                    Assert.Empty(TypeLine(table, new Dictionary<string, string> { { "Date", "2024/04/16" }, { "KmkCode", "999" } }));
                    Assert.Equal(new object[] { 2, "KmkCode" }, new object[] { table.InputRow, table.InputName });
                    Click(table, "LeftMoney");
                    Assert.Equal(new[] { "現金出納帳入力: 相手主科目を入力してください。" }, TypeLine(table, new Dictionary<string, string> { { "LeftMoney", "500" } }));
                    Assert.Equal(new object[] { 2, "KmkCode", 2 }, new object[] { table.InputRow, table.InputName, form.Controller.InputSlipList.Count(slip => slip != null && slip.Header.Id != 0) });
                    Assert.Empty(TypeLine(table, new Dictionary<string, string> { { "KmkCode", "701" } }));
                    Assert.Equal(3, Stored(callerId, form, 3).Length);
                }
                finally
                {
                    N310Tests.GetMethod("Close", BindingFlags.NonPublic | BindingFlags.Static).Invoke(null, new object[] { form });
                }
            });
        }

        /// <summary>
        /// A230: an unknown 相手科目 999 left with Tab stays in its cell as with Enter: the cursor keeps the code there to be
        /// corrected, and the focus stays in the table. Closing the program then asks whether to store the line.
        /// </summary>
        [Fact]
        public void A230KeepsAnUnknownCodeLeftWithTab()
        {
            InCompany("出納帳004g", (host, callerId) =>
            {
                A250Form form;
                TormetoView table = OpenBook(host, callerId, "A230", out form);
                try
                {
                    TextBox editor = table.Controls.OfType<TextBox>().Single();
                    MethodInfo press = typeof(Control).GetMethod("ProcessDialogKey", BindingFlags.NonPublic | BindingFlags.Instance);
                    Assert.Empty(Part001Tests.AnswerDialogs(() =>
                    {
                        editor.Text = "2024/04/16";
                        press.Invoke(editor, new object[] { Keys.Tab });
                        editor.Text = "999";
                        press.Invoke(editor, new object[] { Keys.Tab });
                        Part004A1D0Tests.Idle();
                    }));
                    Assert.Equal(new object[] { 0, "KmkCode", "999", true }, new object[] { table.InputRow, table.InputName, editor.Text, table.ContainsFocus });
                    // Closing asks whether to store the line typed; the user answers いいえ.
                    Assert.Equal(new[] { "現金出納帳入力: 伝票が変更されています。登録しますか？" }, Part004AllocTests.Answer("No", form.Close));
                }
                finally
                {
                    N310Tests.GetMethod("Close", BindingFlags.NonPublic | BindingFlags.Static).Invoke(null, new object[] { form });
                }
            });
        }

        /// <summary>
        /// A230: a 摘要 typed key by key that wraps past its two-line cell (the editor scrolls down) is kept when Tab
        /// leaves it, and again when Enter does, the cursor goes on, and the line is stored with it.
        /// </summary>
        [Fact]
        public void A230KeepsALongSummaryLeftWithTabOrEnter()
        {
            InCompany("出納帳004h", (host, callerId) =>
            {
                A250Form form;
                TormetoView table = OpenBook(host, callerId, "A230", out form);
                try
                {
                    TextBox editor = table.Controls.OfType<TextBox>().Single();
                    MethodInfo wndProc = typeof(TextBox).GetMethod("WndProc", BindingFlags.NonPublic | BindingFlags.Instance);
                    Assert.Empty(Part001Tests.AnswerDialogs(() =>
                    {
                        editor.Text = "2024/04/16";
                        Part004A1D0Tests.Key(table, Keys.Tab);
                        editor.Text = "701";
                        Part004A1D0Tests.Key(table, Keys.Tab);
                        foreach (Keys leave in new[] { Keys.Tab, Keys.Enter })
                        {
                            Click(table, "RemText");
                            foreach (char c in "r7 supplies out")
                            {
                                wndProc.Invoke(editor, new object[] { Message.Create(editor.Handle, 0x0102, (IntPtr)c, IntPtr.Zero) });
                            }
                            Part004A1D0Tests.Key(table, leave);
                            Assert.Equal(new object[] { 0, "r7 supplies out", false }, new object[] { table.InputRow, table.GetCellValue(0, "RemText"), table.InputName == "RemText" });
                        }
                    }));
                    Assert.Empty(TypeLine(table, new Dictionary<string, string> { { "LeftMoney", "500" } }));
                    Stored(callerId, form, 1);
                    Assert.Equal("r7 supplies out", Part006Tests.Call(callerId, () => new BCJournal().Get(form.Controller.InputSlipList[0].Header.Id, false, false)).Target.DataList[0].Summary);
                }
                finally
                {
                    N310Tests.GetMethod("Close", BindingFlags.NonPublic | BindingFlags.Static).Invoke(null, new object[] { form });
                }
            });
        }

        /// <summary>
        /// A230: a 日付 that is not a date ("abc") typed with Enter is refused as the table's date cell refuses it:
        /// the cursor stays in 日付 with the text, the program runs on, and the line is stored once a date is typed.
        /// </summary>
        [Fact]
        public void A230RefusesADateThatIsNotADate()
        {
            InCompany("出納帳004d", (host, callerId) =>
            {
                A250Form form;
                TormetoView table = OpenBook(host, callerId, "A230", out form);
                try
                {
                    Assert.Empty(TypeLine(table, new Dictionary<string, string> { { "Date", "abc" } }));
                    Assert.Equal(new object[] { 0, "Date", "abc", false }, new object[] { table.InputRow, table.InputName, table.Controls.OfType<TextBox>().Single().Text, form.IsDisposed });
                    // An emptied date is an empty date: the form asks about a date out of the slip range, and closing it (no) keeps the cell.
                    Assert.Contains(Part001Tests.AnswerDialogs(() => { table.Controls.OfType<TextBox>().Single().Text = ""; Part004A1D0Tests.Key(table, Keys.Enter); }), m => m.Contains("伝票日付範囲外"));
                    Assert.Equal(new object[] { 0, "Date", false }, new object[] { table.InputRow, table.InputName, form.IsDisposed });
                    Assert.Empty(TypeLine(table, new Dictionary<string, string> { { "Date", "2024/04/15" }, { "KmkCode", "701" }, { "LeftMoney", "500" } }));
                    Assert.Equal(new object[] { "10/11 500" }, Stored(callerId, form, 1));
                }
                finally
                {
                    N310Tests.GetMethod("Close", BindingFlags.NonPublic | BindingFlags.Static).Invoke(null, new object[] { form });
                }
            });
        }

        /// <summary>
        /// A230: a receipt and a payment typed and stored. From the empty line below them the user clicks the receipt's 入金
        /// (a frame comes), clicks it again, types 20,000 over it and presses F12 登録: the line is stored with the new amount.
        /// A click on the payment's 出金 frames that line, Enter opens it, and 行削除 deletes the payment; 集計 shows the
        /// receipt alone.
        /// </summary>
        [Fact]
        public void A230ChangesAndDeletesAStoredLine()
        {
            InCompany("出納帳004i", (host, callerId) =>
            {
                A250Form form;
                TormetoView table = OpenBook(host, callerId, "A230", out form);
                try
                {
                    Assert.Empty(TypeLine(table, new Dictionary<string, string> { { "Date", "2024/04/15" }, { "KmkCode", "701" }, { "LeftMoney", "30000" } }));
                    Assert.Empty(TypeLine(table, new Dictionary<string, string> { { "KmkCode", "701" }, { "RightMoney", "1080" } }));
                    Assert.Equal(2, Stored(callerId, form, 2).Length);
                    TextBox editor = table.Controls.OfType<TextBox>().Single();

                    Assert.Empty(Part001Tests.AnswerDialogs(() =>
                    {
                        Click(table, 0, "LeftMoney");
                        Assert.Equal(new object[] { 0, "LeftMoney", false }, new object[] { table.InputRow, table.InputName, editor.Visible });
                        Click(table, 0, "LeftMoney");
                        Assert.Equal(new object[] { 0, "LeftMoney", true }, new object[] { table.InputRow, table.InputName, editor.Visible });
                        editor.Text = "20000";
                        Part004A1D0Tests.Idle();
                        Part004A1D0Tests.FunctionKey(form, Keys.F12).PerformClick();
                    }));
                    Assert.Equal(new object[] { "10/11 20000", "11/10 1080" }, Stored(callerId, form, 2));

                    var delete = (ToolStripButton)Field(form, "ToolStripButtonLineDelete");
                    Assert.Equal(new[] { "現金出納帳入力: この伝票を削除しますか？" }, Part004AllocTests.AnswerYes(() =>
                    {
                        Click(table, 1, "RightMoney");
                        Assert.Equal(new object[] { 1, false }, new object[] { table.InputRow, editor.Visible });
                        Part004A1D0Tests.Key(table, Keys.Enter);
                        Assert.True(editor.Visible);
                        Assert.True(delete.Enabled);
                        delete.PerformClick();
                    }));
                    Assert.Equal(new object[] { "10/11 20000" }, Stored(callerId, form, 1));
                    Assert.Equal(new[] { "20,000||20,000" }, Totalled(form, table, 1));
                }
                finally
                {
                    N310Tests.GetMethod("Close", BindingFlags.NonPublic | BindingFlags.Static).Invoke(null, new object[] { form });
                }
            });
        }

        /// <summary>
        /// A230: payments of 1,600, 2,500 and 4,700 to 消耗品費 701 are typed and stored, and 行削除 deletes the 4,700 one.
        /// On a new line the user types the date and 701: the 予算残 panel below the table shows 消耗品費's 実績額 4,100,
        /// the two slips left.
        /// </summary>
        [Fact]
        public void A230BudgetPanelLeavesADeletedSlipOut()
        {
            InCompany("出納帳004m", (host, callerId) =>
            {
                A250Form form;
                TormetoView table = OpenBook(host, callerId, "A230", out form);
                try
                {
                    Assert.Empty(TypeLine(table, new Dictionary<string, string> { { "Date", "2024/04/15" }, { "KmkCode", "701" }, { "RightMoney", "1600" } }));
                    Assert.Empty(TypeLine(table, new Dictionary<string, string> { { "KmkCode", "701" }, { "RightMoney", "2500" } }));
                    Assert.Empty(TypeLine(table, new Dictionary<string, string> { { "KmkCode", "701" }, { "RightMoney", "4700" } }));
                    Assert.Equal(3, Stored(callerId, form, 3).Length);
                    Assert.Equal(new[] { "現金出納帳入力: この伝票を削除しますか？" }, Part004AllocTests.AnswerYes(() =>
                    {
                        Click(table, 2, "RightMoney");
                        Part004A1D0Tests.Key(table, Keys.Enter);
                        ((ToolStripButton)Field(form, "ToolStripButtonLineDelete")).PerformClick();
                    }));
                    Assert.Equal(new object[] { "11/10 1600", "11/10 2500" }, Stored(callerId, form, 2));
                    // A new line: Enter goes from 日付 through 伝票番号 to 相手科目.
                    TextBox editor = table.Controls.OfType<TextBox>().Single();
                    Assert.Empty(Part001Tests.AnswerDialogs(() =>
                    {
                        Click(table, 2, "Date");
                        editor.Text = "2024/04/15";
                        Part004A1D0Tests.Key(table, Keys.Enter);
                        Part004A1D0Tests.Key(table, Keys.Enter);
                        editor.Text = "701";
                        Part004A1D0Tests.Key(table, Keys.Enter);
                    }));
                    var panel = (TableLayoutPanel)((Control)Field(form, "View")).Controls[0];
                    Assert.Equal("4,100", panel.GetControlFromPosition(2, 1).Text);
                    // Closing asks whether to store the line begun; the user answers いいえ.
                    Assert.Equal(new[] { "現金出納帳入力: 伝票が変更されています。登録しますか？" }, Part004AllocTests.Answer("No", form.Close));
                }
                finally
                {
                    N310Tests.GetMethod("Close", BindingFlags.NonPublic | BindingFlags.Static).Invoke(null, new object[] { form });
                }
            });
        }

        /// <summary>
        /// A230: a payment of 1,000 to 消耗品費 typed and stored, and its tax of 100 put on the stored line. On a new line on
        /// 701 the 予算残 panel shows 実績額 1,000; the toolbar's 残高 with 税込出力 ticked and OK shows 1,100 (the line's money
        /// and its tax), and unticked 1,000 again.
        /// </summary>
        [Fact]
        public void A230BudgetPanelAddsTheTaxWhenTaxIncludedIsTicked()
        {
            InCompany("出納帳004t", (host, callerId) =>
            {
                A250Form form;
                TormetoView table = OpenBook(host, callerId, "A230", out form);
                try
                {
                    Assert.Empty(TypeLine(table, new Dictionary<string, string> { { "Date", "2024/04/15" }, { "KmkCode", "701" }, { "RightMoney", "1000" } }));
                    Assert.Equal(new object[] { "11/10 1000" }, Stored(callerId, form, 1));
                    Part004A280Tests.Sql(host, "UPDATE journaldata SET taxmoney = 100, taxorgmoney = 100 WHERE kmkid = 11;");
                    TextBox editor = table.Controls.OfType<TextBox>().Single();
                    Assert.Empty(Part001Tests.AnswerDialogs(() =>
                    {
                        Click(table, 1, "Date");
                        editor.Text = "2024/04/15";
                        Part004A1D0Tests.Key(table, Keys.Enter);
                        Part004A1D0Tests.Key(table, Keys.Enter);
                        editor.Text = "701";
                        Part004A1D0Tests.Key(table, Keys.Enter);
                    }));
                    var panel = (TableLayoutPanel)((Control)Field(form, "View")).Controls[0];
                    Assert.Equal("1,000", panel.GetControlFromPosition(2, 1).Text);
                    var shown = new List<string>();
                    foreach (bool inTax in new[] { true, false })
                    {
                        using (var timer = new Timer { Interval = 100 })
                        {
                            timer.Tick += (sender, e) =>
                            {
                                Form dialog = Application.OpenForms.Cast<Form>().FirstOrDefault(open => open.Modal && open.GetType().Name == "BudgetBalanceSettingDialog");
                                if (dialog == null) return;
                                Part004bTests.AllControls(dialog).OfType<CheckBox>().Single(box => box.Text == "税込出力").Checked = inTax;
                                Part004bTests.AllControls(dialog).OfType<Button>().Single(button => button.Text == "OK").PerformClick();
                            };
                            timer.Start();
                            var zanInfo = (ToolStripButton)Field(form, "ToolStripButtonZanInfo");
                            Part004A1D0Tests.Idle();
                            if (!zanInfo.Enabled)
                            {
                                // after the dialog no line is framed and 残高 is off: the user clicks the line's 科目名 first
                                Click(table, 1, "KmkText");
                                Part004A1D0Tests.Idle();
                            }
                            zanInfo.PerformClick();
                        }
                        shown.Add(panel.GetControlFromPosition(2, 1).Text);
                    }
                    Assert.Equal(new[] { "1,100", "1,000" }, shown);
                    Assert.Equal(new[] { "現金出納帳入力: 伝票が変更されています。登録しますか？" }, Part004AllocTests.Answer("No", form.Close));
                }
                finally
                {
                    N310Tests.GetMethod("Close", BindingFlags.NonPublic | BindingFlags.Static).Invoke(null, new object[] { form });
                }
            });
        }

        /// <summary>
        /// A230: a payment (出金 1,080) typed and stored. The user clicks its 摘要 twice, types 文具, clicks its 出金, types
        /// 4,700 over it and presses F12 登録: the line is stored with both.
        /// </summary>
        [Fact]
        public void A230StoresTwoCellsChangedInAStoredLine()
        {
            InCompany("出納帳004j", (host, callerId) =>
            {
                A250Form form;
                TormetoView table = OpenBook(host, callerId, "A230", out form);
                try
                {
                    Assert.Empty(TypeLine(table, new Dictionary<string, string> { { "Date", "2024/04/15" }, { "KmkCode", "701" }, { "RightMoney", "1080" } }));
                    Stored(callerId, form, 1);
                    TextBox editor = table.Controls.OfType<TextBox>().Single();
                    Assert.Empty(Part001Tests.AnswerDialogs(() =>
                    {
                        Click(table, 0, "RemText");
                        Click(table, 0, "RemText");
                        editor.Text = "文具";
                        Click(table, 0, "RightMoney");
                        Assert.Equal(new object[] { 0, "RightMoney", true }, new object[] { table.InputRow, table.InputName, editor.Visible });
                        editor.Text = "4700";
                        Part004A1D0Tests.Idle();
                        Part004A1D0Tests.FunctionKey(form, Keys.F12).PerformClick();
                    }));
                    Assert.Equal(new object[] { "11/10 4700" }, Stored(callerId, form, 1));
                    Assert.Equal("文具", Part006Tests.Call(callerId, () => new BCJournal().Get(form.Controller.InputSlipList[0].Header.Id, false, false)).Target.DataList[0].Summary);
                }
                finally
                {
                    N310Tests.GetMethod("Close", BindingFlags.NonPublic | BindingFlags.Static).Invoke(null, new object[] { form });
                }
            });
        }

        /// <summary>
        /// A230: a receipt dated 2024/04/15 typed and stored. The user clicks its 日付 twice, types 20240520 and presses
        /// F12 登録: the slip is stored with the new date.
        /// </summary>
        [Fact]
        public void A230StoresTheChangedDateOfAStoredLine()
        {
            InCompany("出納帳004k", (host, callerId) =>
            {
                A250Form form;
                TormetoView table = OpenBook(host, callerId, "A230", out form);
                try
                {
                    Assert.Empty(TypeLine(table, new Dictionary<string, string> { { "Date", "2024/04/15" }, { "KmkCode", "701" }, { "LeftMoney", "500" } }));
                    Stored(callerId, form, 1);
                    TextBox editor = table.Controls.OfType<TextBox>().Single();
                    Assert.Empty(Part001Tests.AnswerDialogs(() =>
                    {
                        Click(table, 0, "Date");
                        Click(table, 0, "Date");
                        editor.Text = "20240520";
                        Part004A1D0Tests.Idle();
                        Part004A1D0Tests.FunctionKey(form, Keys.F12).PerformClick();
                    }));
                    Assert.Equal("20240520", Part006Tests.Call(callerId, () => new BCJournal().Get(form.Controller.InputSlipList[0].Header.Id, false, false)).Target.Header.Date.ToString());
                }
                finally
                {
                    N310Tests.GetMethod("Close", BindingFlags.NonPublic | BindingFlags.Static).Invoke(null, new object[] { form });
                }
            });
        }

        /// <summary>
        /// A230: a payment (出金 1,080) typed and stored. The user clicks its 日付 twice and its 相手科目, types the unknown code 999 and
        /// clicks 行挿入 on the toolbar at once: the code is dropped (the line keeps 701), a blank line opens above the
        /// line and the program runs on.
        /// </summary>
        [Fact]
        public void A230InsertsALineOverAnUnknownCode()
        {
            InCompany("出納帳004挿入", (host, callerId) =>
            {
                A250Form form;
                TormetoView table = OpenBook(host, callerId, "A230", out form);
                try
                {
                    Assert.Empty(TypeLine(table, new Dictionary<string, string> { { "Date", "2024/04/15" }, { "KmkCode", "701" }, { "RightMoney", "1080" } }));
                    Stored(callerId, form, 1);
                    TextBox editor = table.Controls.OfType<TextBox>().Single();
                    Assert.Empty(Part001Tests.AnswerDialogs(() =>
                    {
                        Click(table, 0, "Date");
                        Click(table, 0, "Date");
                        Click(table, 0, "KmkCode");
                        Assert.Equal(new object[] { "KmkCode", true }, new object[] { table.InputName, editor.Visible });
                        editor.Text = "999";
                        // The toolbar takes its state on idle (without pumping: under Xvfb the pump takes the focus off the form).
                        typeof(Application).GetMethod("RaiseIdle", BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Static, null, new[] { typeof(EventArgs) }, null).Invoke(null, new object[] { EventArgs.Empty });
                        ((ToolStripButton)Field(form, "ToolStripButtonInsert")).PerformClick();
                    }));
                    Assert.Equal(new object[] { false, true, 0, "701", "1,080" }, new object[] { form.IsDisposed, table.IsInsertingRow, table.InsertRowIndex,
                        table.GetFormatCellString(0, "KmkCode"), table.GetFormatCellString(0, "RightMoney") });
                }
                finally
                {
                    N310Tests.GetMethod("Close", BindingFlags.NonPublic | BindingFlags.Static).Invoke(null, new object[] { form });
                }
            });
        }

        /// <summary>
        /// A230: a payment (出金 1,000) and a receipt (入金 20,000) typed and stored. The user clicks the payment's 出金 twice,
        /// types 1,100 and clicks the toolbar's 行挿入: the line is stored and a blank line opens above it. A click on the
        /// 日付 of the empty line at the bottom opens that line (the blank line left untouched goes) and the program runs on.
        /// </summary>
        [Fact]
        public void A230OpensTheEmptyLineClickedAfterALineInsert()
        {
            InCompany("出納帳004w", (host, callerId) =>
            {
                A250Form form;
                TormetoView table = OpenBook(host, callerId, "A230", out form);
                try
                {
                    Assert.Empty(TypeLine(table, new Dictionary<string, string> { { "Date", "2024/05/01" }, { "KmkCode", "701" }, { "RightMoney", "1000" } }));
                    Assert.Empty(TypeLine(table, new Dictionary<string, string> { { "KmkCode", "701" }, { "LeftMoney", "20000" } }));
                    Stored(callerId, form, 2);
                    TextBox editor = table.Controls.OfType<TextBox>().Single();
                    Assert.Empty(Part001Tests.AnswerDialogs(() =>
                    {
                        Click(table, 0, "RightMoney");
                        Click(table, 0, "RightMoney");
                        editor.Text = "1100";
                        Part004A1D0Tests.Idle();
                        ((ToolStripButton)Field(form, "ToolStripButtonInsert")).PerformClick();
                        Assert.Equal(new object[] { true, 0 }, new object[] { table.IsInsertingRow, table.InputRow });
                        Click(table, 3, "Date");
                    }));
                    Assert.Equal(new object[] { 2, "Date", true, 2 }, new object[] { table.InputRow, table.InputName, editor.Visible, table.DataRowCount });
                    Assert.Equal(new object[] { "11/10 1100", "10/11 20000" }, Stored(callerId, form, 2));
                }
                finally
                {
                    N310Tests.GetMethod("Close", BindingFlags.NonPublic | BindingFlags.Static).Invoke(null, new object[] { form });
                }
            });
        }

        /// <summary>
        /// A230: a payment (出金 1,000) and a receipt (入金 20,000) typed and stored. The user clicks the payment's 出金 twice,
        /// types 1,100 and presses Enter: the line is stored and the frame goes to the receipt's line. A click on the payment's
        /// 日付 frames that line, and the toolbar's 行挿入 opens a blank line above it; the program runs on.
        /// </summary>
        [Fact]
        public void A230TakesAClickAndALineInsertAfterALineStoredWithEnter()
        {
            InCompany("出納帳004n", (host, callerId) =>
            {
                A250Form form;
                TormetoView table = OpenBook(host, callerId, "A230", out form);
                try
                {
                    Assert.Empty(TypeLine(table, new Dictionary<string, string> { { "Date", "2024/05/01" }, { "KmkCode", "701" }, { "RightMoney", "1000" } }));
                    Assert.Empty(TypeLine(table, new Dictionary<string, string> { { "KmkCode", "701" }, { "LeftMoney", "20000" } }));
                    Stored(callerId, form, 2);
                    TextBox editor = table.Controls.OfType<TextBox>().Single();
                    Assert.Empty(Part001Tests.AnswerDialogs(() =>
                    {
                        Click(table, 0, "RightMoney");
                        Click(table, 0, "RightMoney");
                        editor.Text = "1100";
                        Part004A1D0Tests.Key(table, Keys.Enter);
                        Assert.Equal(new object[] { 1, false }, new object[] { table.InputRow, editor.Visible });
                        Click(table, 0, "Date");
                        Assert.Equal(0, table.InputRow);
                        Part004A1D0Tests.Idle();
                        ((ToolStripButton)Field(form, "ToolStripButtonInsert")).PerformClick();
                    }));
                    Assert.Equal(new object[] { false, true, 0, "Date", true }, new object[] { form.IsDisposed, table.IsInsertingRow, table.InsertRowIndex, table.InputName, editor.Visible });
                    Assert.Equal(new object[] { "11/10 1100", "10/11 20000" }, Stored(callerId, form, 2));
                }
                finally
                {
                    N310Tests.GetMethod("Close", BindingFlags.NonPublic | BindingFlags.Static).Invoke(null, new object[] { form });
                }
            });
        }

        /// <summary>Types and stores three lines (1,000 in the right money column, 20,000 in the left, 300 in the right), clicks <paramref name="cell"/> of line <paramref name="row"/> once (a frame, no editor) and presses <paramref name="key"/>.</summary>
        private static void PressOnAFramedLine(string programId, int row, string cell, Keys key, Action<TormetoView, TextBox> check)
        {
            InCompany(key == Keys.Down ? "出納帳004下" : "出納帳004上", (host, callerId) =>
            {
                A250Form form;
                TormetoView table = OpenBook(host, callerId, programId, out form);
                try
                {
                    Assert.Empty(TypeLine(table, new Dictionary<string, string> { { "Date", "2024/05/01" }, { "KmkCode", "701" }, { "RightMoney", "1000" } }));
                    Assert.Empty(TypeLine(table, new Dictionary<string, string> { { "KmkCode", "701" }, { "LeftMoney", "20000" } }));
                    Assert.Empty(TypeLine(table, new Dictionary<string, string> { { "KmkCode", "701" }, { "RightMoney", "300" } }));
                    Stored(callerId, form, 3);
                    TextBox editor = table.Controls.OfType<TextBox>().Single();
                    Assert.Empty(Part001Tests.AnswerDialogs(() =>
                    {
                        Click(table, row, cell);
                        Assert.Equal(new object[] { row, false }, new object[] { table.InputRow, editor.Visible });
                        Part004A1D0Tests.Key(table, key);
                        check(table, editor);
                    }));
                }
                finally
                {
                    N310Tests.GetMethod("Close", BindingFlags.NonPublic | BindingFlags.Static).Invoke(null, new object[] { form });
                }
            });
        }

        /// <summary>A230: Down from the first of three stored lines framed by a click goes to the second line, no editor open; Down again to the third.</summary>
        [Fact]
        public void A230DownFromAFramedLineGoesToTheNextLine()
        {
            PressOnAFramedLine("A230", 0, "RightMoney", Keys.Down, (table, editor) =>
            {
                Assert.Equal(new object[] { 1, false }, new object[] { table.InputRow, editor.Visible });
                Part004A1D0Tests.Key(table, Keys.Down);
                Assert.Equal(new object[] { 2, false }, new object[] { table.InputRow, editor.Visible });
            });
        }

        /// <summary>A240: Up from the second of three stored lines framed by a click on its 残高 goes to the first line, no editor open.</summary>
        [Fact]
        public void A240UpFromAFramedLineGoesToTheLineAbove()
        {
            PressOnAFramedLine("A240", 1, "BodyZan", Keys.Up, (table, editor) => Assert.Equal(new object[] { 0, false }, new object[] { table.InputRow, editor.Visible }));
        }

        /// <summary>
        /// A230: a slip of A210 paying 1,000 and 500 from 現金 on two lines (701 / 101) is drawn by 集計 as two lines, each
        /// with its own 出金 and 残高; a click on the second line and 行挿入 open a blank line above it and the program runs on.
        /// </summary>
        [Fact]
        public void A230ShowsEachLineOfASlipOfAnotherProgram()
        {
            InCompany("出納帳004複数行", (host, callerId) =>
            {
                A250Form form;
                TormetoView table = OpenBook(host, callerId, "A230", out form);
                try
                {
                    var slip = new BEInputSlip();
                    slip.Header.MgrId = form.Controller.MgrId;
                    slip.Header.Date = (IntDate)20240501;
                    slip.Header.State = JournalState.Registered;
                    slip.Header.InputProgramClass = InputProgramClass.Kokuyo;
                    slip.DataList.Add(new BEInputSlipData { LineNumber = 1, DrKmkId = 11, DrMoney = 1000m, CrKmkId = 10, CrMoney = 1000m });
                    slip.DataList.Add(new BEInputSlipData { LineNumber = 2, DrKmkId = 11, DrMoney = 500m, CrKmkId = 10, CrMoney = 500m });
                    Part006Tests.Call(callerId + ";ProgramId=A210", () => new BCJournal().Create(slip));
                    Assert.Equal(new[] { "|1,000|-1,000", "|500|-1,500" }, Totalled(form, table, 2));
                    Assert.Empty(Part001Tests.AnswerDialogs(() =>
                    {
                        Click(table, 1, "Date");
                        Part004A1D0Tests.Idle();
                        ((ToolStripButton)Field(form, "ToolStripButtonInsert")).PerformClick();
                    }));
                    Assert.Equal(new object[] { false, true, 1 }, new object[] { form.IsDisposed, table.IsInsertingRow, table.InsertRowIndex });
                }
                finally
                {
                    N310Tests.GetMethod("Close", BindingFlags.NonPublic | BindingFlags.Static).Invoke(null, new object[] { form });
                }
            });
        }

        /// <summary>
        /// A slip of A210 paying 1,100 with its tax 100 inside (内税) and 1,000 with 100 beside it (外税) from 現金: A230's 集計
        /// draws the 内税 line's tax with "(" and the 外税 line's with ">", and A210's F2 (前伝票) shows the slip with the same marks.
        /// </summary>
        [Fact]
        public void A230AndA210MarkAnInnerTaxWithAParenthesisAndAnOuterTaxWithAnAngle()
        {
            InCompany("出納帳004税印", (host, callerId) =>
            {
                A250Form form;
                TormetoView table = OpenBook(host, callerId, "A230", out form);
                try
                {
                    var slip = new BEInputSlip();
                    slip.Header.MgrId = form.Controller.MgrId;
                    slip.Header.Date = (IntDate)20240501;
                    slip.Header.State = JournalState.Registered;
                    slip.Header.InputProgramClass = InputProgramClass.Kokuyo;
                    slip.DataList.Add(new BEInputSlipData { LineNumber = 1, DrKmkId = 11, DrMoney = 1100m, DrTaxMoney = 100m, DrTaxCalcMode = TaxCalcMode.In, CrKmkId = 10, CrMoney = 1100m });
                    slip.DataList.Add(new BEInputSlipData { LineNumber = 2, DrKmkId = 11, DrMoney = 1000m, DrTaxMoney = 100m, DrTaxCalcMode = TaxCalcMode.Out, CrKmkId = 10, CrMoney = 1100m });
                    Part006Tests.Call(callerId + ";ProgramId=A210", () => new BCJournal().Create(slip));
                    Totalled(form, table, 2);
                    Assert.Equal(new[] { "1,100 ( 100", "1,100 > 100" }, Enumerable.Range(0, 2).Select(row => table.GetFormatCellString(row, "RightMoney") + " "
                        + table.GetFormatCellString(row, "RightTaxCalcMode") + " " + table.GetFormatCellString(row, "RightTaxMoney")).ToArray());
                }
                finally
                {
                    N310Tests.GetMethod("Close", BindingFlags.NonPublic | BindingFlags.Static).Invoke(null, new object[] { form });
                }
                var a210 = Part004A210Tests.OpenA210(host, callerId);
                var grid = (TormetoView)Field(a210, "Table");
                Assert.Empty(Part001Tests.AnswerDialogs(() => Part004A1D0Tests.Press(a210, Keys.F2)));
                Assert.Equal(new[] { "1,100 ( 100", "1,000 > 100" }, Enumerable.Range(0, 2).Select(row => grid.GetFormatCellString(row, "DrMoney") + " "
                    + grid.GetFormatCellString(row, "DrTaxCalcMode") + " " + grid.GetFormatCellString(row, "DrTaxMoney")).ToArray());
                Part004N310Tests.Close(a210);
            });
        }

        /// <summary>
        /// A230 with 701 carrying 課税仕入10%: a line typed with 税計算 ▸ 相手 - 内税自動計算 (出金 1,100) shows and stores its tax
        /// 100 inside with "("; one with 相手 - 外税自動計算 (出金 1,000) is computed on the 相手 side from the amount paid: "> 90",
        /// stored as 910 with 90 beside it; that line copied (行コピー) and pasted (行貼り付け) into the next line is stored the same.
        /// </summary>
        [Fact]
        public void A230ComputesTheCounterpartsInnerAndOuterTaxOfATypedOrPastedLine()
        {
            InCompany("出納帳004相手税", (host, callerId) =>
            {
                Part004A280Tests.Sql(host, Part004bTests.InsertRow("TaxClass", new Dictionary<string, object> { { "Id", 2 }, { "Code", "Q1" }, { "Name", "課税仕入10%" },
                    { "Rate", 0.1m }, { "InvoiceTransitionalApplicableDeductionRate", 1m }, { "DisplayMode", 1 }, { "DrCrMode", 1 }, { "InvoiceEligibleId", 2 },
                    { "InvoiceIneligibleTransitionalApplicableId", 2 }, { "InvoiceIneligibleTransitionalNotApplicableId", 2 } })
                    + "UPDATE kmk SET drtaxclassid = 2, crtaxclassid = 2 WHERE code = '701';");
                A250Form form;
                TormetoView table = OpenBook(host, callerId, "A230", out form);
                try
                {
                    TextBox editor = table.Controls.OfType<TextBox>().Single();
                    Func<int, string> taxOf = row => table.GetFormatCellString(row, "RightTaxCalcMode") + " " + table.GetFormatCellString(row, "RightTaxMoney");
                    Action<string> menu = name =>
                    {
                        Part004A1D0Tests.Idle();
                        var item = (ToolStripItem)Field(form, name);
                        Assert.True(item.Enabled, name);
                        item.PerformClick();
                        Part004A1D0Tests.Idle();
                    };
                    var typed = new List<string>();
                    Assert.Empty(Part001Tests.AnswerDialogs(() =>
                    {
                        foreach (var line in new[] { new[] { "ToolStripDropDownButtonTaxItemMatchIn", "1100" }, new[] { "ToolStripDropDownButtonTaxItemMatchOut", "1000" } })
                        {
                            editor.Text = "2024/05/01";
                            Part004A1D0Tests.Key(table, Keys.Enter);
                            editor.Text = "701";
                            Part004A1D0Tests.Key(table, Keys.Enter);
                            editor.Text = "文具";
                            menu(line[0]);
                            Click(table, "RightMoney");
                            editor.Text = line[1];
                            Click(table, "RemText");
                            typed.Add(taxOf(table.InputRow));
                            Click(table, "RightMoney");
                            Part004A1D0Tests.Key(table, Keys.Enter);
                        }
                        Click(table, 1, "Date");
                        menu("EditMenuItemLineCopy");
                        Click(table, 2, "Date");
                        menu("EditMenuItemLinePaste");
                        Click(table, "RightMoney");
                        Part004A1D0Tests.Key(table, Keys.Enter);
                    }));
                    Assert.Equal(new[] { "( 100", "> 90" }, typed);
                    PumpUntil(() => form.Controller.InputSlipList.Count(slip => slip != null && slip.Header.Id != 0) == 3);
                    Assert.Equal(new[] { "1100 100 1 1100", "910 90 2 1000", "910 90 2 1000" }, form.Controller.InputSlipList.Where(slip => slip != null && slip.Header.Id != 0).Select(slip =>
                    {
                        BEInputSlipData stored = Part006Tests.Call(callerId, () => new BCJournal().Get(slip.Header.Id, false, false)).Target.DataList[0];
                        return stored.DrMoney.ToString("0") + " " + stored.DrTaxMoney.ToString("0") + " " + (int)stored.DrTaxCalcMode + " " + stored.CrMoney.ToString("0");
                    }).ToArray());
                    Assert.Equal(new[] { "|1,100|-1,100", "|1,000|-2,100", "|1,000|-3,100" }, Totalled(form, table, 3));
                    Assert.Equal(new[] { "( 100", "> 90", "> 90" }, Enumerable.Range(0, 3).Select(taxOf).ToArray());
                }
                finally
                {
                    N310Tests.GetMethod("Close", BindingFlags.NonPublic | BindingFlags.Static).Invoke(null, new object[] { form });
                }
            });
        }

        /// <summary>
        /// A230 in a company with 部門 on every account: slip X (1,000 in 部門 001 and 500 in 部門 002 paid from 現金) and slip Y
        /// (300 in 部門 001). The user chooses 部門 001 and totals from the date given: the book shows 部門 001's lines alone, its
        /// 繰越 counting only 部門 001's lines before that date.
        /// </summary>
        [Theory]
        [InlineData(20240401, new[] { "|1,000|-1,000", "|300|-1,300" })]
        [InlineData(20240502, new[] { "|300|-1,300" })]
        public void A230ShowsAndCarriesForwardTheChosenDepartmentsLinesAlone(int from, string[] lines)
        {
            InCompany("出納帳004部門", (host, callerId) =>
            {
                Part004A280Tests.Sql(host, "UPDATE comp SET bumanagemode = 1, bucodelength = 3;"
                    + Part004bTests.InsertRow("Bu", new Dictionary<string, object> { { "Id", 1 }, { "MgrId", 1 }, { "Code", "001" }, { "ExtendedCode", "001" }, { "Name", "本社部門" } })
                    + Part004bTests.InsertRow("Bu", new Dictionary<string, object> { { "Id", 2 }, { "MgrId", 1 }, { "Code", "002" }, { "ExtendedCode", "002" }, { "Name", "営業部" } }));
                A250Form form;
                TormetoView table = OpenBook(host, callerId, "A230", out form);
                try
                {
                    foreach (int[] slipLines in new[] { new[] { 20240501, 1000, 1, 500, 2 }, new[] { 20240502, 300, 1 } })
                    {
                        var slip = new BEInputSlip();
                        slip.Header.MgrId = form.Controller.MgrId;
                        slip.Header.Date = (IntDate)slipLines[0];
                        slip.Header.State = JournalState.Registered;
                        slip.Header.InputProgramClass = InputProgramClass.Kokuyo;
                        for (int i = 1; i < slipLines.Length; i += 2)
                        {
                            slip.DataList.Add(new BEInputSlipData { LineNumber = i / 2 + 1, DrKmkId = 11, DrBuId = slipLines[i + 1], DrMoney = slipLines[i], CrKmkId = 10, CrBuId = slipLines[i + 1], CrMoney = slipLines[i] });
                        }
                        Part006Tests.Call(callerId + ";ProgramId=A210", () => new BCJournal().Create(slip));
                    }
                    TextBox bu = Part004bTests.AllControls((Control)Field(form, "CodeSetBu")).OfType<TextBox>().First(t => t.Visible && t.Enabled);
                    bu.Focus();
                    bu.Text = "001";
                    form.ValidateChildren();
                    ((TormetoRangeDate)Field(form, "RangeDate")).FromIntDate = (IntDate)from;
                    Assert.Equal(lines, Totalled(form, table, lines.Length));
                }
                finally
                {
                    N310Tests.GetMethod("Close", BindingFlags.NonPublic | BindingFlags.Static).Invoke(null, new object[] { form });
                }
            });
        }

        /// <summary>
        /// A230: a payment (出金 1,000) and a receipt (入金 20,000) typed and stored. From the payment's open 出金 the user
        /// clicks the receipt's 出金: the receipt is drawn under 入金; a click on its 入金, 21,000 and Enter store it as a receipt.
        /// </summary>
        [Fact]
        public void A230DrawsAndStoresALineFramedFromAnAmountOnItsOwnSide()
        {
            InCompany("出納帳004側", (host, callerId) =>
            {
                A250Form form;
                TormetoView table = OpenBook(host, callerId, "A230", out form);
                try
                {
                    Assert.Empty(TypeLine(table, new Dictionary<string, string> { { "Date", "2024/05/01" }, { "KmkCode", "701" }, { "RightMoney", "1000" } }));
                    Assert.Empty(TypeLine(table, new Dictionary<string, string> { { "KmkCode", "701" }, { "LeftMoney", "20000" } }));
                    Stored(callerId, form, 2);
                    TextBox editor = table.Controls.OfType<TextBox>().Single();
                    Assert.Empty(Part001Tests.AnswerDialogs(() =>
                    {
                        Click(table, 0, "RightMoney");
                        Click(table, 0, "RightMoney");
                        Click(table, 1, "RightMoney");
                        Assert.Equal(new[] { "|1,000|-1,000", "20,000||19,000" }, Lines(table, 2));
                        Click(table, 1, "LeftMoney");
                        editor.Text = "21000";
                        Part004A1D0Tests.Key(table, Keys.Enter);
                    }));
                    Assert.Equal(new object[] { "11/10 1000", "10/11 21000" }, Stored(callerId, form, 2));
                }
                finally
                {
                    N310Tests.GetMethod("Close", BindingFlags.NonPublic | BindingFlags.Static).Invoke(null, new object[] { form });
                }
            });
        }

        /// <summary>
        /// A230: a payment (出金 1,000) and a receipt (入金 20,000) typed and stored. The user clicks the payment's 日付 and
        /// 行挿入, types nothing and clicks the receipt's 日付: the blank line goes. 21,000 typed into the receipt's 入金 with
        /// Enter is stored to the receipt's slip.
        /// </summary>
        [Fact]
        public void A230DropsAnUntouchedInsertedLineLeftByAClick()
        {
            InCompany("出納帳004空挿入", (host, callerId) =>
            {
                A250Form form;
                TormetoView table = OpenBook(host, callerId, "A230", out form);
                try
                {
                    Assert.Empty(TypeLine(table, new Dictionary<string, string> { { "Date", "2024/05/01" }, { "KmkCode", "701" }, { "RightMoney", "1000" } }));
                    Assert.Empty(TypeLine(table, new Dictionary<string, string> { { "KmkCode", "701" }, { "LeftMoney", "20000" } }));
                    Stored(callerId, form, 2);
                    TextBox editor = table.Controls.OfType<TextBox>().Single();
                    Assert.Empty(Part001Tests.AnswerDialogs(() =>
                    {
                        Click(table, 0, "Date");
                        Part004A1D0Tests.Idle();
                        ((ToolStripButton)Field(form, "ToolStripButtonInsert")).PerformClick();
                        Click(table, 2, "Date");
                        Assert.Equal(new object[] { false, 1, 2 }, new object[] { table.IsInsertingRow, table.InputRow, table.DataRowCount });
                        Click(table, 1, "LeftMoney");
                        editor.Text = "21000";
                        Part004A1D0Tests.Key(table, Keys.Enter);
                    }));
                    Assert.Equal(new object[] { "11/10 1000", "10/11 21000" }, Stored(callerId, form, 2));
                    Assert.Equal(new[] { "|1,000|-1,000", "21,000||20,000" }, Lines(table, 2));
                }
                finally
                {
                    N310Tests.GetMethod("Close", BindingFlags.NonPublic | BindingFlags.Static).Invoke(null, new object[] { form });
                }
            });
        }

        /// <summary>
        /// A230 opens with the 科目 box empty: 集計開始 then says (titled with the program's name) the account is not given, and the program runs on.
        /// </summary>
        [Fact]
        public void A230AsksForTheAccountBeforeTotalling()
        {
            InCompany("出納帳004空", (host, callerId) =>
            {
                A250Form form = Open(host, callerId, "A230");
                try
                {
                    List<string> dialogs = Part001Tests.AnswerDialogs(() => ((Button)Field(form, "ButtonCalc")).PerformClick());
                    Assert.Equal("現金出納帳入力: 勘定科目が指定されていません。", Assert.Single(dialogs));
                    Assert.False(form.IsDisposed);
                }
                finally
                {
                    N310Tests.GetMethod("Close", BindingFlags.NonPublic | BindingFlags.Static).Invoke(null, new object[] { form });
                }
            });
        }

        /// <summary>
        /// A230: 集計開始 pressed again on the empty book starts the input line afresh, so the line then typed
        /// (a receipt from 701) is stored as 現金 on the debit side and the program runs on.
        /// </summary>
        [Fact]
        public void A230TakesALineAfterASecondTotal()
        {
            InCompany("出納帳004e", (host, callerId) =>
            {
                A250Form form;
                TormetoView table = OpenBook(host, callerId, "A230", out form);
                try
                {
                    Assert.Empty(Totalled(form, table, 0));
                    table.Focus();
                    Assert.Empty(TypeLine(table, new Dictionary<string, string> { { "Date", "2024/05/01" }, { "KmkCode", "701" }, { "LeftMoney", "30000" } }));
                    Assert.Equal(new object[] { "10/11 30000" }, Stored(callerId, form, 1));
                    Assert.False(form.IsDisposed);
                }
                finally
                {
                    N310Tests.GetMethod("Close", BindingFlags.NonPublic | BindingFlags.Static).Invoke(null, new object[] { form });
                }
            });
        }

        /// <summary>
        /// A230: the 残高 heading above the table is the balance above the first line shown. Eight receipts are
        /// typed and totalled; the wheel turns the table down, and the heading then holds the balance of the line above the
        /// first one shown.
        /// </summary>
        [Fact]
        public void A230HeadingFollowsTheTableTurnedByTheWheel()
        {
            InCompany("出納帳004f", (host, callerId) =>
            {
                A250Form form;
                TormetoView table = OpenBook(host, callerId, "A230", out form);
                try
                {
                    for (int line = 1; line <= 8; line++)
                    {
                        Assert.Empty(TypeLine(table, new Dictionary<string, string> { { "Date", "2024/04/1" + line }, { "KmkCode", "701" }, { "LeftMoney", (line * 1000).ToString() } }));
                    }
                    Totalled(form, table, 8);
                    typeof(Control).GetMethod("OnMouseWheel", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(table, new object[] { new MouseEventArgs(MouseButtons.None, 0, 10, 10, -120) });
                    Assert.True(table.ViewRowStart > 0);
                    object heading = ((Dictionary<string, object>)typeof(TormetoView).GetField("m_HeadValues", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(table))["HeaderZan"];
                    Assert.Equal(table.GetFormatCellString(table.ViewRowStart - 1, "BodyZan"), ((decimal)heading).ToString("#,0"));
                }
                finally
                {
                    N310Tests.GetMethod("Close", BindingFlags.NonPublic | BindingFlags.Static).Invoke(null, new object[] { form });
                }
            });
        }

        /// <summary>
        /// A240 (預金通帳入力): a withdrawal (引き出し 3,000 to 消耗品費 701) typed in the left money column with Enter is stored
        /// with the account on the credit side, and the table and 集計 show it there with the balance -3,000.
        /// </summary>
        [Fact]
        public void A240RecordsAWithdrawalTypedInTheTable()
        {
            InCompany("出納帳004c", (host, callerId) =>
            {
                A250Form form;
                TormetoView table = OpenBook(host, callerId, "A240", out form);
                try
                {
                    Assert.Equal("預金通帳入力", ((TabControl)Field(form, "TabControl")).TabPages.Cast<TabPage>().Single().Text);
                    Assert.Empty(TypeLine(table, new Dictionary<string, string> { { "Date", "2024/04/15" }, { "KmkCode", "701" }, { "LeftMoney", "3000" } }));
                    Assert.Equal(new object[] { "11/10 3000" }, Stored(callerId, form, 1));
                    Assert.Equal(new[] { "3,000||-3,000" }, Lines(table, 1));
                    Assert.Equal(new[] { "3,000||-3,000" }, Totalled(form, table, 1));
                }
                finally
                {
                    N310Tests.GetMethod("Close", BindingFlags.NonPublic | BindingFlags.Static).Invoke(null, new object[] { form });
                }
            });
        }

        /// <summary>
        /// A240: two withdrawals (引き出し 3,000 and 700) typed and stored. The user clicks the 700 line's 預け入れ twice and
        /// clicks the first line without typing: the line left unchanged is drawn as stored, 700 under 引き出し alone.
        /// </summary>
        [Fact]
        public void A240DrawsALineLeftUnchangedAsStored()
        {
            InCompany("出納帳004x", (host, callerId) =>
            {
                A250Form form;
                TormetoView table = OpenBook(host, callerId, "A240", out form);
                try
                {
                    Assert.Empty(TypeLine(table, new Dictionary<string, string> { { "Date", "2024/04/15" }, { "KmkCode", "701" }, { "LeftMoney", "3000" } }));
                    Assert.Empty(TypeLine(table, new Dictionary<string, string> { { "KmkCode", "701" }, { "LeftMoney", "700" } }));
                    Stored(callerId, form, 2);
                    Assert.Empty(Part001Tests.AnswerDialogs(() =>
                    {
                        Click(table, 1, "RightMoney");
                        Click(table, 1, "RightMoney");
                        Click(table, 0, "Date");
                    }));
                    Assert.Equal(new[] { "3,000||-3,000", "700||-3,700" }, Lines(table, 2));
                    Assert.Equal(new object[] { "11/10 3000", "11/10 700" }, Stored(callerId, form, 2));
                }
                finally
                {
                    N310Tests.GetMethod("Close", BindingFlags.NonPublic | BindingFlags.Static).Invoke(null, new object[] { form });
                }
            });
        }

        /// <summary>
        /// A240: a line begun at the bottom (日付, 701, a 摘要, no amount) is dropped when the user clicks 引き出し of the empty
        /// line below it; 30 typed there and a click on the first line store nothing the table does not draw: 集計 draws the same.
        /// </summary>
        [Fact]
        public void A240StoresNoLineItDrawsBlank()
        {
            InCompany("出納帳004落", (host, callerId) =>
            {
                A250Form form;
                TormetoView table = OpenBook(host, callerId, "A240", out form);
                try
                {
                    Assert.Empty(TypeLine(table, new Dictionary<string, string> { { "Date", "2024/04/15" }, { "KmkCode", "701" }, { "LeftMoney", "3000" } }));
                    Stored(callerId, form, 1);
                    TextBox editor = table.Controls.OfType<TextBox>().Single();
                    Assert.Empty(Part001Tests.AnswerDialogs(() =>
                    {
                        editor.Text = "20240615";
                        Part004A1D0Tests.Key(table, Keys.Enter);
                        editor.Text = "701";
                        Part004A1D0Tests.Key(table, Keys.Enter);
                        editor.Text = "寄付";
                        Click(table, 2, "LeftMoney");
                        editor.Text = "30";
                        Part004A1D0Tests.Key(table, Keys.Enter);
                        Click(table, 0, "Date");
                    }));
                    Assert.Equal(new[] { "3,000||-3,000", "||" }, Lines(table, 2));
                    Assert.Equal(new[] { "3,000||-3,000" }, Totalled(form, table, 1));
                }
                finally
                {
                    N310Tests.GetMethod("Close", BindingFlags.NonPublic | BindingFlags.Static).Invoke(null, new object[] { form });
                }
            });
        }

        /// <summary>
        /// A240: a new line stores the date it shows when the date is left as it is: the line at the bottom (the date of the
        /// line above, 2024/04/20) and a line opened by 行挿入 over the second line (the first line's 2024/04/15).
        /// </summary>
        [Fact]
        public void A240StoresTheDateANewLineShows()
        {
            InCompany("出納帳004日付", (host, callerId) =>
            {
                A250Form form;
                TormetoView table = OpenBook(host, callerId, "A240", out form);
                try
                {
                    Assert.Empty(TypeLine(table, new Dictionary<string, string> { { "Date", "2024/04/15" }, { "KmkCode", "701" }, { "LeftMoney", "3000" } }));
                    Assert.Empty(TypeLine(table, new Dictionary<string, string> { { "Date", "2024/04/20" }, { "KmkCode", "701" }, { "LeftMoney", "700" } }));
                    TextBox editor = table.Controls.OfType<TextBox>().Single();
                    string bottom = editor.Text;
                    Assert.Empty(TypeLine(table, new Dictionary<string, string> { { "KmkCode", "701" }, { "LeftMoney", "100" } }));
                    Stored(callerId, form, 3);
                    Assert.Empty(Part001Tests.AnswerDialogs(() =>
                    {
                        Click(table, 1, "Date");
                        Part004A1D0Tests.Idle();
                        ((ToolStripButton)Field(form, "ToolStripButtonInsert")).PerformClick();
                    }));
                    string inserted = editor.Text;
                    Assert.Empty(TypeLine(table, new Dictionary<string, string> { { "KmkCode", "701" }, { "LeftMoney", "50" } }));
                    Stored(callerId, form, 4);
                    Func<int, string> date = row => Part006Tests.Call(callerId, () => new BCJournal().Get(form.Controller.InputSlipList[row].Header.Id, false, false)).Target.Header.Date.ToString();
                    Assert.Equal(new[] { "20240420", "20240415" }, new[] { bottom, inserted });
                    Assert.Equal(new[] { bottom, inserted }, new[] { date(3), date(1) });
                }
                finally
                {
                    N310Tests.GetMethod("Close", BindingFlags.NonPublic | BindingFlags.Static).Invoke(null, new object[] { form });
                }
            });
        }

        /// <summary>
        /// A240: the user types 700 into 引き出し (no Enter) and clicks the toolbar's 残高; its dialog is closed without OK.
        /// The cell still holds 700 with the cursor in it, and Enter stores the line with it.
        /// </summary>
        [Fact]
        public void A240KeepsTheAmountTypedOverTheBalanceDialog()
        {
            InCompany("出納帳004l", (host, callerId) =>
            {
                A250Form form;
                TormetoView table = OpenBook(host, callerId, "A240", out form);
                try
                {
                    TextBox editor = table.Controls.OfType<TextBox>().Single();
                    MethodInfo wndProc = typeof(TextBox).GetMethod("WndProc", BindingFlags.NonPublic | BindingFlags.Instance);
                    List<string> dialogs = Part001Tests.AnswerDialogs(() =>
                    {
                        editor.Text = "2024/04/15";
                        Part004A1D0Tests.Key(table, Keys.Tab);
                        editor.Text = "701";
                        Part004A1D0Tests.Key(table, Keys.Tab);
                        Click(table, "LeftMoney");
                        foreach (char c in "700")
                        {
                            wndProc.Invoke(editor, new object[] { Message.Create(editor.Handle, 0x0102, (IntPtr)c, IntPtr.Zero) });
                        }
                        ((ToolStripButton)Field(form, "ToolStripButtonZanInfo")).PerformClick();
                    });
                    Assert.Single(dialogs);
                    Assert.Equal(new object[] { 0, "LeftMoney", true, "700" }, new object[] { table.InputRow, table.InputName, editor.Visible, editor.Text });
                    Assert.Empty(TypeLine(table, new Dictionary<string, string>()));
                    Assert.Equal(new object[] { "11/10 700" }, Stored(callerId, form, 1));
                }
                finally
                {
                    N310Tests.GetMethod("Close", BindingFlags.NonPublic | BindingFlags.Static).Invoke(null, new object[] { form });
                }
            });
        }

        /// <summary>
        /// A230: two lines stored, and 表示 → 明細形式 → V12 chosen. The mouse passing over the cells of the empty line below
        /// them, where the next line is typed, asks for their tips, and the program runs on.
        /// </summary>
        [Fact]
        public void A230TakesTheMouseOverTheLineBeingTyped()
        {
            InCompany("出納帳004挿入", (host, callerId) =>
            {
                A250Form form;
                TormetoView table = OpenBook(host, callerId, "A230", out form);
                try
                {
                    Assert.Empty(TypeLine(table, new Dictionary<string, string> { { "Date", "2024/05/01" }, { "KmkCode", "701" }, { "RightMoney", "1000" } }));
                    Assert.Empty(TypeLine(table, new Dictionary<string, string> { { "KmkCode", "701" }, { "LeftMoney", "20000" } }));
                    Stored(callerId, form, 2);
                    Assert.Empty(Part001Tests.AnswerDialogs(() =>
                    {
                        ((ToolStripItem)Field(form, "DisplayMenuItemStyle_V12")).PerformClick();
                        foreach (string cellName in new[] { "Date", "KmkCode", "RemText" })
                        {
                            Rectangle cell = table.GetCellRectangle(2, cellName);
                            typeof(Control).GetMethod("OnMouseMove", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(table,
                                new object[] { new MouseEventArgs(MouseButtons.None, 0, cell.X + cell.Width / 2, cell.Y + cell.Height / 2, 0) });
                        }
                    }));
                    Assert.Equal(new object[] { false, true, 2 }, new object[] { form.IsDisposed, table.IsInsertingRow, table.InsertRowIndex });
                }
                finally
                {
                    N310Tests.GetMethod("Close", BindingFlags.NonPublic | BindingFlags.Static).Invoke(null, new object[] { form });
                }
            });
        }

        /// <summary>
        /// A230 in a company whose slips wait for approval: 集計 draws two approved slips (入金 20,000, then 出金 1,000). A line
        /// typed with 行挿入 above them (入金 500) waits for approval: it adds nothing to the balances below. 行削除 deletes it
        /// and the balances stay 20,000 and 19,000, as 集計 draws them again.
        /// </summary>
        [Fact]
        public void A230KeepsTheBalancesWhenALineWaitingForApprovalIsDeleted()
        {
            InCompany("出納帳004承認", (host, callerId) =>
            {
                Part004A280Tests.Sql(host, "UPDATE comp SET journalapprovalmode = 1;");
                A250Form form;
                TormetoView table = OpenBook(host, callerId, "A230", out form);
                try
                {
                    foreach (int[] line in new[] { new[] { 20240501, 10, 11, 20000 }, new[] { 20240502, 11, 10, 1000 } })
                    {
                        var slip = new BEInputSlip();
                        slip.Header.MgrId = form.Controller.MgrId;
                        slip.Header.Date = (IntDate)line[0];
                        slip.Header.State = JournalState.Registered;
                        slip.Header.InputProgramClass = InputProgramClass.Genkin;
                        slip.DataList.Add(new BEInputSlipData { LineNumber = 1, DrKmkId = line[1], DrMoney = line[3], CrKmkId = line[2], CrMoney = line[3] });
                        Part006Tests.Call(callerId + ";ProgramId=A230", () => new BCJournal().Create(slip));
                    }
                    string[] balances = { "20,000||20,000", "|1,000|19,000" };
                    Assert.Equal(balances, Totalled(form, table, 2));
                    Assert.Empty(Part001Tests.AnswerDialogs(() =>
                    {
                        Click(table, 0, "Date");
                        Part004A1D0Tests.Idle();
                        ((ToolStripButton)Field(form, "ToolStripButtonInsert")).PerformClick();
                    }));
                    Assert.Empty(TypeLine(table, new Dictionary<string, string> { { "Date", "2024/05/01" }, { "KmkCode", "701" }, { "LeftMoney", "500" } }));
                    PumpUntil(() => form.Controller.InputSlipList.Count(slip => slip != null && slip.Header.Id != 0) == 3);
                    Assert.Equal(new[] { "500||" }.Concat(balances), Lines(table, 3));
                    Assert.Equal(new[] { "現金出納帳入力: この伝票を削除しますか？" }, Part004AllocTests.AnswerYes(() =>
                    {
                        Click(table, 0, "LeftMoney");
                        Part004A1D0Tests.Key(table, Keys.Enter);
                        ((ToolStripButton)Field(form, "ToolStripButtonLineDelete")).PerformClick();
                    }));
                    Assert.Equal(balances, Lines(table, 2));
                    Assert.Equal(balances, Totalled(form, table, 2));
                }
                finally
                {
                    N310Tests.GetMethod("Close", BindingFlags.NonPublic | BindingFlags.Static).Invoke(null, new object[] { form });
                }
            });
        }
    }
}
