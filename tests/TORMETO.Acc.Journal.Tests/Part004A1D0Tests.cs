using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using TORMETO.Acc.BusinessEntity;
using TORMETO.Acc.ClientProxy;
using TORMETO.BaseFramework;
using TORMETO.BaseFramework.Menu;
using TORMETO.Controls;
using Xunit;

namespace TORMETO.Acc.Journal.Tests
{
    /// <summary>
    /// A1D0 (予約伝票の登録) driven as a user does, in a company made by Part004N310Tests' setup (現金 101, 消耗品費 701):
    /// function keys through the forms' command managers, amounts and codes typed into the grid's cell editor.
    /// </summary>
    public class Part004A1D0Tests
    {
        private static readonly Type N310Tests = typeof(Part004N310Tests);

        private static void InCompany(string companyName, Action<LauncherHost, string> test)
        {
            N310Tests.GetMethod("InCompany", BindingFlags.NonPublic | BindingFlags.Static).Invoke(null, new object[] { companyName, test });
        }

        private static object Field(object target, string name)
        {
            return N310Tests.GetMethod("Field", BindingFlags.NonPublic | BindingFlags.Static).Invoke(null, new object[] { target, name });
        }

        /// <summary>Presses the key on the form (its function bar takes it through the form's KeyDown, as a key press does) and lets the program go idle.</summary>
        internal static void Press(Form form, Keys key)
        {
            typeof(Control).GetMethod("OnKeyDown", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(form, new object[] { new KeyEventArgs(key) });
            Idle();
        }

        /// <summary>Lets the program handle its messages and go idle (the command managers update the commands then).</summary>
        internal static void Idle()
        {
            Application.DoEvents();
            typeof(Application).GetMethod("RaiseIdle", BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Static, null, new[] { typeof(EventArgs) }, null).Invoke(null, new object[] { EventArgs.Empty });
        }

        /// <summary>Presses the key in the grid's cell editor (the editor hands Tab, Enter and the arrows to the grid).</summary>
        internal static void Key(TormetoView table, Keys key)
        {
            typeof(Control).GetMethod("ProcessDialogKey", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(table, new object[] { key });
            Idle();
        }

        /// <summary>The function bar's command on the key (as the user sees it: enabled or grey).</summary>
        internal static TormetoFunctionCommand FunctionKey(Form form, Keys key)
        {
            return ((TormetoFunctionBar)Field(form, "FunctionBar")).FindCommand((TORMETO.Controls.FunctionKey)key, FunctionModifierKeys.None);
        }

        /// <summary>Types <paramref name="text"/> into the cell as the user does (click the cell, type into its editor); the next cell commits it.</summary>
        internal static TextBox TypeInto(TormetoView table, int row, string cellName, string text)
        {
            table.Focus();
            Assert.True(table.SetCellFocus(row, cellName), cellName);
            TextBox editor = table.Controls.OfType<TextBox>().Single(t => t.Visible);
            editor.Text = text;
            Idle();
            return editor;
        }

        /// <summary>
        /// Runs the action; the detail setting dialog it opens is handed to <paramref name="fill"/>, any other dialog is
        /// recorded and closed. Returns the recorded dialogs.
        /// </summary>
        private static List<string> Answering(Action<Form> fill, Action action)
        {
            var seen = new List<string>();
            using (var timer = new Timer { Interval = 100 })
            {
                timer.Tick += (sender, e) =>
                {
                    foreach (Form dialog in Application.OpenForms.Cast<Form>().Where(form => form.Modal && form.Visible).Reverse().Take(1).ToList())
                    {
                        if (dialog is TORMETO.Acc.Client.Journal.A1D0.DetailSettingDialog)
                        {
                            fill(dialog);
                            continue;
                        }
                        seen.Add(dialog.Text + ": " + dialog.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance)?.GetValue(dialog));
                        dialog.Close();
                    }
                };
                timer.Start();
                action();
            }
            return seen;
        }

        /// <summary>
        /// F3 on the list opens a new reserved slip; the user types its code and name, then line 1 (借方金額 1,000 消耗品費 /
        /// 現金 1,000) and line 2 (現金 500 / 消耗品費 500) into the grid: the commands stay usable while the amount is typed,
        /// F12 registers the slip and the list opens it again with its line.
        /// </summary>
        [Fact]
        public void A1D0RegistersAReservedSlipTypedIntoItsGrid()
        {
            InCompany("予約伝票004", (host, callerId) =>
            {
                var list = Part008Tests.Launch<TORMETO.Acc.Client.Journal.A1D0.MainForm>(host, "A1D0", callerId + ";ProgramId=A1D0");
                Press(list, Keys.F3);
                var input = Application.OpenForms.OfType<TORMETO.Acc.Client.Journal.A1D0.InputForm>().Single();
                Idle();
                ((Control)Field(input, "LabeledTextBoxCode")).Text = "0101";
                ((Control)Field(input, "LabeledTextBoxTitle")).Text = "家賃予約20b";
                var table = (TormetoView)Field(input, "Table");
                TypeInto(table, 0, "DrMoney", "1");
                // while the amount is typed, saving and closing stay usable
                Assert.True(FunctionKey(input, Keys.F12).Enabled, "F12 保存 grey while 借方金額 is typed");
                Assert.True(((ToolStripMenuItem)Field(input, "FileItemClose")).Enabled, "閉じる grey while 借方金額 is typed");
                List<string> dialogs = Part001Tests.AnswerDialogs(() =>
                {
                    TypeInto(table, 0, "DrMoney", "1000");
                    TypeInto(table, 0, "DrKmkCode", "701");
                    TypeInto(table, 0, "CrKmkCode", "101");
                    TypeInto(table, 0, "CrMoney", "1000");
                    Key(table, Keys.Tab);
                    // line 2 (現金 500 / 消耗品費): 貸方金額 takes the 借方 amount on entering it, Tab confirms it; both totals count it
                    TypeInto(table, 1, "DrMoney", "500");
                    TypeInto(table, 1, "DrKmkCode", "101");
                    TypeInto(table, 1, "CrKmkCode", "701");
                    TypeInto(table, 1, "CrMoney", "500");
                    Key(table, Keys.Tab);
                    Assert.Equal(new object[] { 1500m, 1500m, 2 }, new object[] { table.GetFootCellValue("DrTotal"), table.GetFootCellValue("CrTotal"), table.InputRow });
                    Assert.True(table.ValidateInputCellValue());
                });
                Assert.Empty(dialogs);
                Assert.True(FunctionKey(input, Keys.F12).Enabled, "F12 保存 grey after the line");
                // F12 before the reservation's detail is set: the program says so (the commands are updated behind its
                // message) and opens the detail setting: a reservation once, on 2024/04/25, told to the user
                dialogs = Answering(dialog =>
                {
                    ((RadioButton[])Field(dialog, "m_TypeButtons"))[3].Checked = true;
                    ((TormetoDate)Field(dialog, "m_ReserveDate")).IntDate = (IntDate)20240425;
                    ((Button)Field(dialog, "ButtonOK")).PerformClick();
                }, () => Press(input, Keys.F12));
                Assert.True(dialogs.Count == 1 && dialogs[0].Contains("予約の詳細内容を指定してください"), string.Join(" / ", dialogs));
                dialogs = Part001Tests.AnswerDialogs(() => Press(input, Keys.F12));
                Assert.True(dialogs.Count == 0, string.Join(" / ", dialogs));

                BEReserve found = Assert.Single(CPReserveFactory.Create().Find(callerId + ";ProgramId=A1D0", new BEReserveCondition()).Target);
                Assert.Equal("0101 家賃予約20b", found.Code + " " + found.Name);
                Assert.Equal(new[] { "11 10 1000 1000", "10 11 500 500" },
                    found.DataList.Select(line => line.DrKmkId + " " + line.CrKmkId + " " + line.DrMoney.ToString("0") + " " + line.CrMoney.ToString("0")).ToArray());

                // closed (閉じる) and opened again from the list (F2 詳細): the grid shows the registered line
                dialogs = Part001Tests.AnswerDialogs(() => ((ToolStripMenuItem)Field(input, "FileItemClose")).PerformClick());
                Assert.True(dialogs.Count == 0 && !input.Visible, string.Join(" / ", dialogs));
                ListViewItem item = Assert.Single(list.ListEntities.Items.Cast<ListViewItem>());
                item.Selected = true;
                item.Focused = true;
                Press(list, Keys.F2);
                Assert.True(input.Visible);
                Assert.Equal("0101", ((Control)Field(input, "LabeledTextBoxCode")).Text);
                Assert.Equal(new object[] { 1000m, "701", "101", 1000m, 500m, "101", "701", 500m, 1500m, 1500m },
                    new[] { table.GetCellValue(0, "DrMoney"), table.GetCellValue(0, "DrKmkCode"), table.GetCellValue(0, "CrKmkCode"), table.GetCellValue(0, "CrMoney"),
                        table.GetCellValue(1, "DrMoney"), table.GetCellValue(1, "DrKmkCode"), table.GetCellValue(1, "CrKmkCode"), table.GetCellValue(1, "CrMoney"),
                        table.GetFootCellValue("DrTotal"), table.GetFootCellValue("CrTotal") });
                Part001Tests.AnswerDialogs(() => list.Close());
            });
        }

        /// <summary>表示 > 明細形式: V12形式 clicked shows the slip in V12 (ticked); 標準形式 clicked shows it in 標準 again.</summary>
        [Fact]
        public void A1D0SwitchesToTheDisplayStyleClicked()
        {
            InNewReservedSlip("予約伝票明細形式", table =>
            {
                var input = (TORMETO.Acc.Client.Journal.A1D0.InputForm)table.FindForm();
                var normal = (ToolStripMenuItem)Field(input, "m_DisplayMenuItemStyle_Normal");
                var v12 = (ToolStripMenuItem)Field(input, "m_DisplayMenuItemStyle_V12");
                Func<string> shown = () => (int)input.DisplayRowCountType + " " + normal.Checked + " " + v12.Checked;
                v12.PerformClick();
                Idle();
                string afterV12 = shown();
                normal.PerformClick();
                Idle();
                Assert.Equal("1 False True / 0 True False", afterV12 + " / " + shown());
            });
        }

        /// <summary>
        /// The accounting launcher opens with a reserve due: its notice (A1D1) shows; はい opens A210, whose list of reserves
        /// the user answers with OK. A1D0 and the notice are then opened from the menu; いいえ closes the notice alone.
        /// </summary>
        [Fact]
        public void A1D1sNoAfterItsYesLeavesA1D0Open()
        {
            InCompany("予約お知らせ004", (host, callerId) =>
            {
                Part004A280Tests.Sql(host, "UPDATE accareauser SET reserveannounce = 3;" + Part004N310Tests.Row("Reserve", new Dictionary<string, object>
                    { { "Id", 1 }, { "Code", "0001" }, { "Name", "予約お知らせ" }, { "MgrId", 1 }, { "Type", 4 }, { "ReserveDate", 20250301 }, { "ScheduledDate", 20250301 } })
                    + "INSERT INTO reserveuser SELECT r.id, u.id FROM reserve r, accareauser u;");
                var manager = new AccAppManager();
                using (var acc = new LauncherHost(manager))
                {
                    string error;
                    Assert.True(manager.Startup(out error), error);
                    manager.CallerId = callerId;
                    typeof(ApplicationManager).GetProperty("LogOnUser").SetValue(manager, new BECommonSystemUser("Acc20") { UserId = Part006Tests.AdminId, AppUserLevel = SystemUserLevel.AppAdmin });
                    manager.AvailableDataAreas.Add(host.Manager.LogOnDataArea);
                    Part001Tests.AnswerDialogs(() => acc.SelectDataArea(host.Manager.LogOnDataArea.Name));
                    var notice = Application.OpenForms.OfType<TORMETO.Acc.Client.Journal.A1D1.MainForm>().Single();
                    Part004AllocTests.Answer("Yes", () => { ((Button)Field(notice, "ButtonYes")).PerformClick(); Part004N310Tests.PumpUntil(() => notice.IsDisposed); });
                    Assert.Single(Application.OpenForms.OfType<TORMETO.Acc.Client.Journal.A210.MainForm>());
                    var list = Part008Tests.Launch<TORMETO.Acc.Client.Journal.A1D0.MainForm>(acc, "A1D0", callerId + ";ProgramId=A1D0");
                    notice = Part008Tests.Launch<TORMETO.Acc.Client.Journal.A1D1.MainForm>(acc, "A1D1", callerId + ";ProgramId=A1D1");
                    List<string> dialogs = Part001Tests.AnswerDialogs(() => ((Button)Field(notice, "ButtonNo")).PerformClick());
                    Assert.True(notice.IsDisposed && !list.IsDisposed && list.Visible, string.Join(" / ", dialogs));
                    Application.OpenForms.Cast<Form>().Where(form => form != acc && form != host).ToList().ForEach(form => form.Dispose());
                }
            });
        }

        /// <summary>
        /// A1D1 lists two reserves due (0002 first, by its earlier date); a click on the コード heading lists them by code,
        /// 0001 first, and marks that heading.
        /// </summary>
        [Fact]
        public void A1D1SortsItsListByTheColumnClicked()
        {
            InCompany("予約お知らせ並004", (host, callerId) =>
            {
                Part004A280Tests.Sql(host, "UPDATE accareauser SET reserveannounce = 3;"
                    + Part004N310Tests.Row("Reserve", new Dictionary<string, object> { { "Id", 1 }, { "Code", "0002" }, { "Name", "予約二" }, { "MgrId", 1 }, { "Type", 4 }, { "ReserveDate", 20250301 }, { "ScheduledDate", 20250301 } })
                    + Part004N310Tests.Row("Reserve", new Dictionary<string, object> { { "Id", 2 }, { "Code", "0001" }, { "Name", "予約一" }, { "MgrId", 1 }, { "Type", 4 }, { "ReserveDate", 20250302 }, { "ScheduledDate", 20250302 } })
                    + "INSERT INTO reserveuser SELECT r.id, u.id FROM reserve r, accareauser u;");
                var notice = Part008Tests.Launch<TORMETO.Acc.Client.Journal.A1D1.MainForm>(host, "A1D1", callerId + ";ProgramId=A1D1");
                try
                {
                    var list = (ListView)Field(notice, "ListView");
                    Func<string> codes = () => string.Join(" ", list.Items.Cast<ListViewItem>().Select(item => item.SubItems[1].Text));
                    Assert.Equal("0002 0001", codes());
                    typeof(ListView).GetMethod("OnColumnClick", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(list, new object[] { new ColumnClickEventArgs(1) });
                    Assert.Equal("0001 0002 コード ▲", codes() + " " + list.Columns[1].Text);
                }
                finally
                {
                    Part001Tests.AnswerDialogs(() => ((Button)Field(notice, "ButtonNo")).PerformClick());
                }
            });
        }

        /// <summary>A new reserved slip of A1D0 opened from the list (F3) in a company where 701 has 補助 011 and 012.</summary>
        private static void InNewReservedSlip(string companyName, Action<TormetoView> test)
        {
            InCompany(companyName, (host, callerId) =>
            {
                Part004A280Tests.Sql(host, Part004A210Tests.Hojo701);
                var list = Part008Tests.Launch<TORMETO.Acc.Client.Journal.A1D0.MainForm>(host, "A1D0", callerId + ";ProgramId=A1D0");
                Press(list, Keys.F3);
                var input = Application.OpenForms.OfType<TORMETO.Acc.Client.Journal.A1D0.InputForm>().Single(form => form.Visible);
                Idle();
                try
                {
                    Assert.Empty(Part001Tests.AnswerDialogs(() => test((TormetoView)Field(input, "Table"))));
                }
                finally
                {
                    Part004AllocTests.Answer("No", () => ((ToolStripMenuItem)Field(input, "FileItemClose")).PerformClick());
                    Part001Tests.AnswerDialogs(() => list.Close());
                    input.Dispose();
                }
            });
        }

        /// <summary>Types the text into the cell editor where the cursor is and presses Enter; gives the cell then entered, the editor's text and its selection.</summary>
        internal static string Enter(TormetoView table, string text)
        {
            TextBox editor = table.Controls.OfType<TextBox>().Single(t => t.Visible);
            editor.Text = text;
            Key(table, Keys.Enter);
            return table.InputName + " " + editor.Text + " " + (editor.Visible ? editor.SelectedText : string.Empty);
        }

        /// <summary>
        /// The user types 999 into line 1's 借方科目 and presses Enter: 999 stays selected there; 701 and Enter go on to its
        /// 補助, where 099 and Enter stay selected too, and 011 and Enter are taken.
        /// </summary>
        [Fact]
        public void A1D0KeepsAWrongCodeSelectedOnEnter()
        {
            InNewReservedSlip("予約伝票キー1", table =>
            {
                TypeInto(table, 0, "DrKmkCode", string.Empty);
                Assert.Equal("DrKmkCode 999 999", Enter(table, "999"));
                Enter(table, "701");
                Assert.Equal("DrHojoCode 099 099", Enter(table, "099"));
                Enter(table, "011");
                Assert.Equal("701 011", table.GetCellValue(0, "DrKmkCode") + " " + table.GetCellValue(0, "DrHojoCode"));
            });
        }

        /// <summary>Line 1 takes 701 and 補助 011; on line 2 the user presses Enter on the empty 借方科目 and on the empty 補助: both take line 1's.</summary>
        [Fact]
        public void A1D0CarriesTheLineAboveIntoAnEmptyAccount()
        {
            InNewReservedSlip("予約伝票キー2", table =>
            {
                TypeInto(table, 0, "DrKmkCode", "701");
                Key(table, Keys.Enter);
                Enter(table, "011");
                TypeInto(table, 1, "DrKmkCode", string.Empty);
                Key(table, Keys.Enter);
                Key(table, Keys.Enter);
                Assert.Equal("701 011", table.GetCellValue(1, "DrKmkCode") + " " + table.GetCellValue(1, "DrHojoCode"));
            });
        }

        /// <summary>
        /// F3 on the list opens a new reserved slip; the user types 1,000 and 702 (its 中科目 021 has two 小科目), then 021 into
        /// the 中科目 cell with Enter: the cursor goes on to the 小科目 cell.
        /// </summary>
        [Fact]
        public void A1D0GoesOnToTheShoAfterACyuWithSeveral()
        {
            InCompany("予約伝票004小科目", (host, callerId) =>
            {
                Part004A280Tests.Sql(host, Part004A260Tests.Cyu702);
                var list = Part008Tests.Launch<TORMETO.Acc.Client.Journal.A1D0.MainForm>(host, "A1D0", callerId + ";ProgramId=A1D0");
                Press(list, Keys.F3);
                var input = Application.OpenForms.OfType<TORMETO.Acc.Client.Journal.A1D0.InputForm>().Single();
                Idle();
                var table = (TormetoView)Field(input, "Table");
                string cell = null;
                List<string> dialogs = Part001Tests.AnswerDialogs(() =>
                {
                    TypeInto(table, 0, "DrMoney", "1000");
                    TypeInto(table, 0, "DrKmkCode", "702");
                    TypeInto(table, 0, "DrCyuCode", "021");
                    Key(table, Keys.Enter);
                    cell = table.InputName;
                });
                Part004AllocTests.Answer("No", () => ((ToolStripMenuItem)Field(input, "FileItemClose")).PerformClick());
                Part001Tests.AnswerDialogs(() => list.Close());
                // the closed list leaves its input form hidden, for its next F3
                input.Dispose();
                Assert.Empty(dialogs);
                Assert.Equal("DrShoCode", cell);
                Assert.True(list.IsDisposed);
            });
        }
    }
}
