/*
 * Tests that drive A190's auto journal registration the way a user does, then read back what was
 * stored through CPAutoFactory. Each test runs inside Part004N310Tests' InCompany. It marks the
 * accounts as usable in journals, launches the A190 list, and presses F3 to get the input form. It
 * then types into the grid with Part004A1D0Tests' key and cell helpers, reaching non-public
 * controls by reflection. Dialogs raised while typing or saving are gathered by
 * Part001Tests.AnswerDialogs and asserted as a list. The input form and the list are closed at the
 * end. InNewAutoJournal wraps that setup and teardown for the shorter key-handling tests.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using TORMETO.Acc.BusinessEntity;
using TORMETO.Acc.ClientProxy;
using TORMETO.BaseFramework.Menu;
using TORMETO.Controls;
using Xunit;

namespace TORMETO.Acc.Journal.Tests
{
    /// <summary>
    /// A190 (自動仕訳の登録) driven as a user does, in a company made by Part004N310Tests' setup (現金 101, 消耗品費 701),
    /// with Part004A1D0Tests' key and grid helpers.
    /// </summary>
    public class Part004A190Tests
    {
        /// <summary>
        /// The company setup and the field reader are non-public statics of Part004N310Tests, so
        /// the helpers below reach them by reflection through this type.
        /// </summary>
        private static readonly Type N310Tests = typeof(Part004N310Tests);

        /// <summary>
        /// Looks up Part004N310Tests.InCompany on every call and invokes it with the test callback.
        /// An exception thrown inside the test comes back wrapped in a TargetInvocationException,
        /// as MethodInfo.Invoke does.
        /// </summary>
        private static void InCompany(string companyName, Action<LauncherHost, string> test)
        {
            N310Tests.GetMethod("InCompany", BindingFlags.NonPublic | BindingFlags.Static).Invoke(null, new object[] { companyName, test });
        }

        /// <summary>
        /// Reads a non-public member of a form or dialog by name through Part004N310Tests.Field.
        /// The result is an object that callers cast to the control type they expect.
        /// </summary>
        private static object Field(object target, string name)
        {
            return N310Tests.GetMethod("Field", BindingFlags.NonPublic | BindingFlags.Static).Invoke(null, new object[] { target, name });
        }

        /// <summary>
        /// F3 on the list opens a new auto journal; the user types its code and name and line 1 with an unknown 借方科目 (999):
        /// F12 says so (the commands are updated behind its message) and registers nothing; with 消耗品費 / 現金 100 typed
        /// instead and line 2 現金 / 消耗品費 50, F12 registers the auto journal and the list opens it again with its lines.
        /// </summary>
        [Fact]
        public void A190RegistersAnAutoJournalTypedIntoItsGrid()
        {
            InCompany("自動仕訳004c", (host, callerId) =>
            {
                // The caller id with ProgramId=A190 appended is used both to launch the list and
                // for every CPAutoFactory Find and Get. That way the stored data is read under the
                // same program.
                string a190 = callerId + ";ProgramId=A190";
                // A190 offers the accounts whose attribute may be used in journals (仕訳使用可)
                using (var connection = new Npgsql.NpgsqlConnection("Host=localhost;Username=tormeto;Password=tormeto;Database=tormeto"))
                {
                    connection.Open();
                    // search_path is set to the data area's own schema so the unqualified
                    // kmkattribute update reaches this company. OR-ing the 仕訳使用可 flag into
                    // expansionparameter keeps each account's other bits.
                    using (var command = new Npgsql.NpgsqlCommand("SET search_path TO \"" + host.Manager.LogOnDataArea.Name + "\"; UPDATE kmkattribute SET expansionparameter = expansionparameter | "
                        + (int)KmkExpansionFlags.仕訳使用可 + ";", connection))
                    {
                        command.ExecuteNonQuery();
                    }
                }
                var list = Part008Tests.Launch<TORMETO.Acc.Client.Journal.A190.MainForm>(host, "A190", a190);
                // F3 on the list opens the input form for a new auto journal; the form is then
                // looked up among the open forms.
                Part004A1D0Tests.Press(list, Keys.F3);
                var input = Application.OpenForms.OfType<TORMETO.Acc.Client.Journal.A190.InputForm>().Single();
                // Going idle lets the command managers update the commands before the code and
                // name are typed.
                Part004A1D0Tests.Idle();
                ((Control)Field(input, "LabeledTextBoxCode")).Text = "0002";
                ((Control)Field(input, "LabeledTextBoxTitle")).Text = "test2";
                var table = (TormetoView)Field(input, "Table");
                List<string> dialogs = Part001Tests.AnswerDialogs(() =>
                {
                    Part004A1D0Tests.TypeInto(table, 0, "DrMoney", "100");
                    Part004A1D0Tests.TypeInto(table, 0, "DrKmkCode", "999");
                    Part004A1D0Tests.Press(input, Keys.F12);
                });
                Assert.True(dialogs.Count == 1 && dialogs[0].Contains("1行目の仕訳を入力してください"), string.Join(" / ", dialogs));
                Assert.Empty(CPAutoFactory.Create().Find(a190, new BEAutoCondition()).Target);

                dialogs = Part001Tests.AnswerDialogs(() =>
                {
                    // The same row is retyped with 701 over 999. The earlier amount of 100 stays
                    // in the cell.
                    Part004A1D0Tests.TypeInto(table, 0, "DrKmkCode", "701");
                    Part004A1D0Tests.TypeInto(table, 0, "CrKmkCode", "101");
                    // 貸方金額 takes the 借方 amount on entering it; the user confirms it with Tab: both totals count it
                    Part004A1D0Tests.TypeInto(table, 0, "CrMoney", "100");
                    Part004A1D0Tests.Key(table, Keys.Tab);
                    // After Tab both totals are 100 and InputRow is 1, so the cursor sits on the
                    // second line, ready for it.
                    Assert.Equal(new object[] { 100m, 100m, 1 }, new object[] { table.GetFootCellValue("DrTotal"), table.GetFootCellValue("CrTotal"), table.InputRow });
                    // line 2: 現金 50 / 消耗品費 50
                    Part004A1D0Tests.TypeInto(table, 1, "DrMoney", "50");
                    Part004A1D0Tests.TypeInto(table, 1, "DrKmkCode", "101");
                    Part004A1D0Tests.TypeInto(table, 1, "CrKmkCode", "701");
                    Part004A1D0Tests.TypeInto(table, 1, "CrMoney", "50");
                    Part004A1D0Tests.Key(table, Keys.Tab);
                    // The two lines add up to 100 + 50 = 150 on each side, and InputRow 2 is the
                    // empty third line.
                    Assert.Equal(new object[] { 150m, 150m, 2 }, new object[] { table.GetFootCellValue("DrTotal"), table.GetFootCellValue("CrTotal"), table.InputRow });
                    Assert.True(table.ValidateInputCellValue());
                    Part004A1D0Tests.Press(input, Keys.F12);
                });
                Assert.True(dialogs.Count == 0, string.Join(" / ", dialogs));
                BEAuto found = Assert.Single(CPAutoFactory.Create().Find(a190, new BEAutoCondition()).Target);
                Assert.Equal("0002 test2", found.Code + " " + found.Name);
                Assert.Equal(new[] { "11 10 100 100", "10 11 50 50" }, CPAutoFactory.Create().Get(a190, found.Id, false).Target.DataList
                    .Select(line => line.DrKmkId + " " + line.CrKmkId + " " + line.DrMoney.ToString("0") + " " + line.CrMoney.ToString("0")).ToArray());

                // closed (閉じる) and opened again from the list (F2 詳細): the grid shows the registered line
                dialogs = Part001Tests.AnswerDialogs(() => ((ToolStripMenuItem)Field(input, "FileItemClose")).PerformClick());
                // Closing hides the input form instead of disposing it. The same input and table
                // objects are checked again after F2 below.
                Assert.True(dialogs.Count == 0 && !input.Visible, string.Join(" / ", dialogs));
                ListViewItem item = Assert.Single(list.ListEntities.Items.Cast<ListViewItem>());
                // The single list entry must be both selected and focused for F2 to open it.
                item.Selected = true;
                item.Focused = true;
                Part004A1D0Tests.Press(list, Keys.F2);
                Assert.True(input.Visible);
                Assert.Equal("0002", ((Control)Field(input, "LabeledTextBoxCode")).Text);
                // Codes and amounts come back as the grid shows them: amounts as decimals, account
                // codes as strings, then the two foot totals of 150.
                Assert.Equal(new object[] { 100m, "701", "101", 100m, 50m, "101", "701", 50m, 150m, 150m },
                    new[] { table.GetCellValue(0, "DrMoney"), table.GetCellValue(0, "DrKmkCode"), table.GetCellValue(0, "CrKmkCode"), table.GetCellValue(0, "CrMoney"),
                        table.GetCellValue(1, "DrMoney"), table.GetCellValue(1, "DrKmkCode"), table.GetCellValue(1, "CrKmkCode"), table.GetCellValue(1, "CrMoney"),
                        table.GetFootCellValue("DrTotal"), table.GetFootCellValue("CrTotal") });
                Part001Tests.AnswerDialogs(() => list.Close());
            });
        }

        /// <summary>
        /// In a company with departments 001 and 002, line 1's 部門 clicked after 701 was typed with Tab and 002 typed key by
        /// key into it with Tab is kept: F12 registers the auto journal with department 2 on the debit side.
        /// </summary>
        [Fact]
        public void A190KeepsADepartmentTypedIntoItsCell()
        {
            InCompany("自動仕訳004科目", (host, callerId) =>
            {
                string a190 = callerId + ";ProgramId=A190";
                // bumanagemode = 1 turns department management on, and the two Bu rows get ids 1
                // and 2. Typing 002 later should therefore store DrBuId 2.
                Part004A280Tests.Sql(host, "UPDATE comp SET bumanagemode = 1;"
                    + " UPDATE kmkattribute SET expansionparameter = expansionparameter | " + (int)KmkExpansionFlags.仕訳使用可 + ";"
                    + Part004bTests.InsertRow("Bu", new Dictionary<string, object> { { "Id", 1 }, { "MgrId", 1 }, { "Code", "001" }, { "ExtendedCode", "001" }, { "Name", "本社部門" } })
                    + Part004bTests.InsertRow("Bu", new Dictionary<string, object> { { "Id", 2 }, { "MgrId", 1 }, { "Code", "002" }, { "ExtendedCode", "002" }, { "Name", "支店部門" } }));
                var list = Part008Tests.Launch<TORMETO.Acc.Client.Journal.A190.MainForm>(host, "A190", a190);
                Part004A1D0Tests.Press(list, Keys.F3);
                var input = Application.OpenForms.OfType<TORMETO.Acc.Client.Journal.A190.InputForm>().Single(form => form.Visible);
                Part004A1D0Tests.Idle();
                ((Control)Field(input, "LabeledTextBoxCode")).Text = "0067";
                ((Control)Field(input, "LabeledTextBoxTitle")).Text = "bu";
                var table = (TormetoView)Field(input, "Table");
                List<string> dialogs = Part001Tests.AnswerDialogs(() =>
                {
                    Part004A1D0Tests.TypeInto(table, 0, "DrMoney", "100");
                    Part004A1D0Tests.TypeInto(table, 0, "DrKmkCode", "701");
                    // Tab after 701 commits the account before the 部門 cell is clicked.
                    Part004A1D0Tests.Key(table, Keys.Tab);
                    Part004AI40Tests.Click(table, 0, "DrBuCode");
                    TextBox editor = table.Controls.OfType<TextBox>().First();
                    foreach (char c in "002")
                    {
                        // Each character of 002 goes through the editor's own window procedure as
                        // a typed character, key by key, rather than being set through Text.
                        typeof(TextBox).GetMethod("WndProc", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(editor, new object[] { Message.Create(editor.Handle, 0x0102, (IntPtr)c, IntPtr.Zero) });
                    }
                    // Tab commits the department code typed into the editor.
                    Part004A1D0Tests.Key(table, Keys.Tab);
                    Part004A1D0Tests.TypeInto(table, 0, "CrKmkCode", "101");
                    Part004A1D0Tests.TypeInto(table, 0, "CrMoney", "100");
                    Part004A1D0Tests.Key(table, Keys.Tab);
                    Part004A1D0Tests.Press(input, Keys.F12);
                });
                Assert.True(dialogs.Count == 0, string.Join(" / ", dialogs));
                BEAuto found = Assert.Single(CPAutoFactory.Create().Find(a190, new BEAutoCondition()).Target);
                BEAutoEntry line = CPAutoFactory.Create().Get(a190, found.Id, false).Target.DataList[0];
                // The expected ids are 11 for the debit account 701, 2 for department 002, and 10
                // for the credit account 101.
                Assert.Equal(new object[] { 11, 2, 10 }, new object[] { line.DrKmkId, line.DrBuId, line.CrKmkId });
                Part001Tests.AnswerDialogs(() => ((ToolStripMenuItem)Field(input, "FileItemClose")).PerformClick());
                Part001Tests.AnswerDialogs(() => list.Close());
            });
        }

        /// <summary>
        /// Two lines 消耗品費 / 現金 100; 税計算 ▸ 貸方 - 税計算しない on line 1 and 貸方 - 指定なし on line 2: each ticks only
        /// itself, and F12 stores the 貸方 modes 0 and 3.
        /// </summary>
        [Fact]
        public void A190TicksAndStoresNoTaxAndNoneSpecified()
        {
            InCompany("自動仕訳税計算", (host, callerId) =>
            {
                string a190 = callerId + ";ProgramId=A190";
                Part004A280Tests.Sql(host, "UPDATE kmkattribute SET expansionparameter = expansionparameter | " + (int)KmkExpansionFlags.仕訳使用可 + ";");
                var list = Part008Tests.Launch<TORMETO.Acc.Client.Journal.A190.MainForm>(host, "A190", a190);
                Part004A1D0Tests.Press(list, Keys.F3);
                var input = Application.OpenForms.OfType<TORMETO.Acc.Client.Journal.A190.InputForm>().Single(form => form.Visible);
                Part004A1D0Tests.Idle();
                ((Control)Field(input, "LabeledTextBoxCode")).Text = "0003";
                ((Control)Field(input, "LabeledTextBoxTitle")).Text = "tax";
                var table = (TormetoView)Field(input, "Table");
                // The items are filtered lazily, so each later query reads the drop-down items and
                // their Checked states as they are at that moment.
                var menu = ((ToolStrip)Field(input, "ToolBar")).Items.OfType<ToolStripDropDownButton>().Single(b => b.Text == "税計算").DropDownItems.OfType<ToolStripMenuItem>();
                var ticks = new List<string>();
                List<string> dialogs = Part001Tests.AnswerDialogs(() =>
                {
                    // Indexed by row: row 0 picks 税計算しない and row 1 picks 指定なし.
                    string[] picks = { "貸方 - 税計算しない", "貸方 - 指定なし" };
                    for (int row = 0; row < 2; row++)
                    {
                        Part004A1D0Tests.TypeInto(table, row, "DrMoney", "100");
                        Part004A1D0Tests.TypeInto(table, row, "DrKmkCode", "701");
                        Part004A1D0Tests.TypeInto(table, row, "CrKmkCode", "101");
                        Part004A1D0Tests.TypeInto(table, row, "CrMoney", "100");
                        Part004A1D0Tests.Key(table, Keys.Tab);
                        // Clicking this row's 貸方金額 makes it the current cell, so the menu pick
                        // that follows is made with this row current.
                        Part004AI40Tests.Click(table, row, "CrMoney");
                        menu.Single(item => item.Text == picks[row]).PerformClick();
                        Part004A1D0Tests.Idle();
                        // Only the 貸方 items are joined, so each entry in ticks lists the credit
                        // modes checked right after that row's pick.
                        ticks.Add(string.Join(",", menu.Where(item => item.Checked && item.Text.StartsWith("貸方")).Select(item => item.Text)));
                    }
                    Part004A1D0Tests.Press(input, Keys.F12);
                });
                Assert.True(dialogs.Count == 0, string.Join(" / ", dialogs));
                Assert.Equal(new[] { "貸方 - 税計算しない", "貸方 - 指定なし" }, ticks);
                BEAuto found = Assert.Single(CPAutoFactory.Create().Find(a190, new BEAutoCondition()).Target);
                Assert.Equal(new[] { 0, 3 }, CPAutoFactory.Create().Get(a190, found.Id, false).Target.DataList.Select(line => (int)line.CrTaxCalcMode).ToArray());
                Part001Tests.AnswerDialogs(() => ((ToolStripMenuItem)Field(input, "FileItemClose")).PerformClick());
                Part001Tests.AnswerDialogs(() => list.Close());
            });
        }

        /// <summary>A new auto journal of A190 opened from the list (F3) in a company whose accounts may be used in journals and where 701 has 補助 011 and 012.</summary>
        private static void InNewAutoJournal(string companyName, Action<TormetoView> test)
        {
            InCompany(companyName, (host, callerId) =>
            {
                // Hojo701 adds 補助 to account 701; the tests using this helper expect codes 011 and
                // 012 to exist.
                Part004A280Tests.Sql(host, "UPDATE kmkattribute SET expansionparameter = expansionparameter | " + (int)KmkExpansionFlags.仕訳使用可 + ";" + Part004A210Tests.Hojo701);
                var list = Part008Tests.Launch<TORMETO.Acc.Client.Journal.A190.MainForm>(host, "A190", callerId + ";ProgramId=A190");
                Part004A1D0Tests.Press(list, Keys.F3);
                var input = Application.OpenForms.OfType<TORMETO.Acc.Client.Journal.A190.InputForm>().Single(form => form.Visible);
                Part004A1D0Tests.Idle();
                try
                {
                    // Asserting an empty dialog list inside try still lets the finally block close
                    // everything when the test body or this assertion fails.
                    Assert.Empty(Part001Tests.AnswerDialogs(() => test((TormetoView)Field(input, "Table"))));
                }
                finally
                {
                    // Closing is answered with No. The list is closed next, and the hidden input
                    // form is disposed so it drops out of Application.OpenForms before the next
                    // test's lookups.
                    Part004AllocTests.Answer("No", () => ((ToolStripMenuItem)Field(input, "FileItemClose")).PerformClick());
                    Part001Tests.AnswerDialogs(() => list.Close());
                    input.Dispose();
                }
            });
        }

        /// <summary>
        /// The user types 999 into line 1's 借方科目 and presses Enter: 999 stays selected there; 701 and Enter go on to its
        /// 補助, where 099 and Enter stay selected too, and 011 and Enter are taken.
        /// </summary>
        [Fact]
        public void A190KeepsAWrongCodeSelectedOnEnter()
        {
            InNewAutoJournal("自動仕訳キー1", table =>
            {
                Part004A1D0Tests.TypeInto(table, 0, "DrKmkCode", string.Empty);
                // Enter gives the current cell, the editor text and its selection. "DrKmkCode 999
                // 999" means the cursor stayed on 借方科目 with all of 999 selected.
                Assert.Equal("DrKmkCode 999 999", Part004A1D0Tests.Enter(table, "999"));
                Part004A1D0Tests.Enter(table, "701");
                // After 701 and Enter the cursor is on 補助. The unknown 099 keeps the cursor there
                // with 099 selected.
                Assert.Equal("DrHojoCode 099 099", Part004A1D0Tests.Enter(table, "099"));
                Part004A1D0Tests.Enter(table, "011");
                Assert.Equal("701 011", table.GetCellValue(0, "DrKmkCode") + " " + table.GetCellValue(0, "DrHojoCode"));
            });
        }

        /// <summary>表示 > 明細形式: V12形式 clicked shows the auto journal in V12; 標準形式 clicked shows it in 標準 again.</summary>
        [Fact]
        public void A190SwitchesToTheDisplayStyleClicked()
        {
            InNewAutoJournal("自動仕訳明細形式", table =>
            {
                // The helper hands over only the grid, so the form is reached through FindForm.
                var input = (TORMETO.Acc.Client.Journal.A190.InputForm)table.FindForm();
                var normal = (ToolStripMenuItem)Field(input, "m_DisplayMenuItemStyle_Normal");
                var v12 = (ToolStripMenuItem)Field(input, "m_DisplayMenuItemStyle_V12");
                v12.PerformClick();
                Part004A1D0Tests.Idle();
                // The style is read as its int right after each click: 1 after V12形式 and 0 after
                // 標準形式.
                int afterV12 = (int)input.DisplayRowCountType;
                normal.PerformClick();
                Part004A1D0Tests.Idle();
                Assert.Equal("1 / 0", afterV12 + " / " + (int)input.DisplayRowCountType);
            });
        }

        /// <summary>Line 1 takes 701 and 補助 011; on line 2 the user presses Enter on the empty 借方科目 and on the empty 補助: both take line 1's.</summary>
        [Fact]
        public void A190CarriesTheLineAboveIntoAnEmptyAccount()
        {
            InNewAutoJournal("自動仕訳キー2", table =>
            {
                Part004A1D0Tests.TypeInto(table, 0, "DrKmkCode", "701");
                // Enter after 701 moves the cursor to 補助, where 011 is then typed.
                Part004A1D0Tests.Key(table, Keys.Enter);
                Part004A1D0Tests.Enter(table, "011");
                Part004A1D0Tests.TypeInto(table, 1, "DrKmkCode", string.Empty);
                Part004A1D0Tests.Key(table, Keys.Enter);
                Part004A1D0Tests.Key(table, Keys.Enter);
                Assert.Equal("701 011", table.GetCellValue(1, "DrKmkCode") + " " + table.GetCellValue(1, "DrHojoCode"));
            });
        }

        /// <summary>
        /// Line 1: 借方 701 with its 補助 011 picked, 貸方 101 typed and cleared: both sides stay 指定なし (ticked), not 税計算しない.
        /// </summary>
        [Fact]
        public void A190LeavesAPickedHojoAndAClearedAccountNoneSpecified()
        {
            InNewAutoJournal("自動仕訳税計算補助", table =>
            {
                Part004A1D0Tests.TypeInto(table, 0, "DrKmkCode", "701");
                Part004A1D0Tests.Key(table, Keys.Enter);
                Part004A1D0Tests.Enter(table, "011");
                Part004A1D0Tests.TypeInto(table, 0, "CrKmkCode", "101");
                Part004A1D0Tests.Key(table, Keys.Tab);
                // 101 is committed with Tab first, then cleared and committed again, leaving 貸方科目
                // empty.
                Part004A1D0Tests.TypeInto(table, 0, "CrKmkCode", string.Empty);
                Part004A1D0Tests.Key(table, Keys.Tab);
                Part004A1D0Tests.Idle();
                var menu = ((ToolStrip)Field(table.FindForm(), "ToolBar")).Items.OfType<ToolStripDropDownButton>().Single(b => b.Text == "税計算").DropDownItems.OfType<ToolStripMenuItem>();
                // Every checked item is listed, not just the 貸方 ones. Both sides must show only
                // 指定なし, alongside the picked 補助 011.
                Assert.Equal("011 借方 - 指定なし,貸方 - 指定なし", table.GetCellValue(0, "DrHojoCode") + " " + string.Join(",", menu.Where(item => item.Checked).Select(item => item.Text)));
            });
        }

        /// <summary>
        /// F3 on the list opens a new auto journal; the user types 100 and 702 (its 中科目 021 has two 小科目), then 021 into the
        /// 中科目 cell with Enter: the cursor goes on to the 小科目 cell.
        /// </summary>
        [Fact]
        public void A190GoesOnToTheShoAfterACyuWithSeveral()
        {
            InCompany("自動仕訳004小科目", (host, callerId) =>
            {
                Part004A280Tests.Sql(host, "UPDATE kmkattribute SET expansionparameter = expansionparameter | " + (int)KmkExpansionFlags.仕訳使用可 + ";"
                    + Part004A260Tests.Cyu702);
                var list = Part008Tests.Launch<TORMETO.Acc.Client.Journal.A190.MainForm>(host, "A190", callerId + ";ProgramId=A190");
                Part004A1D0Tests.Press(list, Keys.F3);
                var input = Application.OpenForms.OfType<TORMETO.Acc.Client.Journal.A190.InputForm>().Single(form => form.Visible);
                Part004A1D0Tests.Idle();
                var table = (TormetoView)Field(input, "Table");
                string cell = null;
                List<string> dialogs = Part001Tests.AnswerDialogs(() =>
                {
                    Part004A1D0Tests.TypeInto(table, 0, "DrMoney", "100");
                    Part004A1D0Tests.TypeInto(table, 0, "DrKmkCode", "702");
                    Part004A1D0Tests.TypeInto(table, 0, "DrCyuCode", "021");
                    Part004A1D0Tests.Key(table, Keys.Enter);
                    // The current cell name is captured inside the action before the form is
                    // closed.
                    cell = table.InputName;
                });
                // Cleanup runs before the assertions, so the forms are closed even when an
                // assertion fails. IsDisposed then confirms that the list really closed.
                Part004AllocTests.Answer("No", () => ((ToolStripMenuItem)Field(input, "FileItemClose")).PerformClick());
                Part001Tests.AnswerDialogs(() => list.Close());
                Assert.Empty(dialogs);
                Assert.Equal("DrShoCode", cell);
                Assert.True(list.IsDisposed);
            });
        }
    }
}
