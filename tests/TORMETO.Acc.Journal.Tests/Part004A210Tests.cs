using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using TORMETO.Acc.BusinessComponent;
using TORMETO.Acc.BusinessEntity;
using TORMETO.Acc.ClientProxy;
using TORMETO.BaseFramework;
using TORMETO.BaseFramework.BusinessComponent;
using TORMETO.BaseFramework.Menu;
using Xunit;
using static TORMETO.Acc.Journal.Tests.Part004N310Tests;

namespace TORMETO.Acc.Journal.Tests
{
    /// <summary>
    /// Part 004: A210 (振替伝票入力), opened from the launcher's menu in a company.
    /// </summary>
    public class Part004A210Tests
    {
        [Fact]
        public void A210RegistersATransferSlipAndFindsItAgain()
        {
            InCompany("振替004", (host, callerId) =>
            {
                string a210 = callerId + ";ProgramId=A210";
                TORMETO.Acc.Client.Journal.A210.MainForm form = null;
                List<string> dialogs = Part001Tests.AnswerDialogs(() =>
                {
                    IMenuNode node = host.ClientManager.MenuConfig.FindMenuNode(menuNode => menuNode.ProgramId == "A210");
                    if (host.LaunchClient(new ClientLaunchInfo { MenuNode = node, CallerId = a210 }) == ClientLaunchResult.Success)
                    {
                        form = Application.OpenForms.OfType<TORMETO.Acc.Client.Journal.A210.MainForm>().Single();
                        PumpUntil(() => form.IsDisposed || form.Controller.State == TORMETO.Acc.ClTools.JournalClientState.New);
                    }
                });
                Assert.Empty(dialogs);
                Assert.False(form.IsDisposed);
                // The user enters the date and a line (消耗品費 / 現金 2,200) in the form's table and registers.
                var controller = form.Controller;
                ((TORMETO.Acc.UIParts.Date.AccLabeledDate)Field(form, "LabeledDate")).IntDate = (IntDate)20240420;
                var local = (BEInputSlip)Field(form, "m_BEInputSlip");
                local.DataList[0] = new BEInputSlipData { LineNumber = 1, DrKmkId = 11, DrMoney = 2200m, CrKmkId = 10, CrMoney = 2200m, Summary = "振替004" };
                bool saved = false;
                dialogs = Part001Tests.AnswerDialogs(() => saved = (bool)typeof(TORMETO.Acc.Client.Journal.A210.MainForm)
                    .GetMethod("OnSave", BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.Public, null, new[] { typeof(bool), typeof(bool) }, null).Invoke(form, new object[] { false, false }));
                Assert.True(saved, string.Join(" / ", dialogs));
                // The registered slip is read back by the id the screen keeps for its slip print.
                var ids = (List<int>)Field(controller, "RegisteredJournalIdList");
                Assert.True(ids.Count == 1, string.Join(" / ", dialogs));
                int id = ids[0];
                BEInputSlip registered = Part006Tests.Call(a210, () => new BCJournal().Get(id, false, false)).Target;
                BEInputSlipData line = registered.DataList[0];
                Assert.Equal(new object[] { 11, 10, 2200m, "振替004", (IntDate)20240420 },
                    new object[] { line.DrKmkId, line.CrKmkId, line.DrMoney, line.Summary, registered.Header.Date });
                Close(form);
            });
        }
        /// <summary>
        /// A210 (振替伝票入力) through its grid: the user enters the table (its cells include the 番号 cells the form
        /// enables), types two lines (消耗品費 / 現金 2,200 and 1,100) into the cell editors with Enter, and registers
        /// with the save command; the slip is registered with both lines, and the 前伝票 command shows it again in the grid.
        /// </summary>
        [Fact]
        public void A210TypesATwoLineSlipIntoItsGridAndRegistersIt()
        {
            InCompany("振替004g", (host, callerId) =>
            {
                string a210 = callerId + ";ProgramId=A210";
                TORMETO.Acc.Client.Journal.A210.MainForm form = null;
                List<string> dialogs = Part001Tests.AnswerDialogs(() =>
                {
                    form = Part008Tests.Launch<TORMETO.Acc.Client.Journal.A210.MainForm>(host, "A210", a210);
                    PumpUntil(() => form.IsDisposed || form.Controller.State == TORMETO.Acc.ClTools.JournalClientState.New);
                });
                Assert.Empty(dialogs);
                var controller = form.Controller;
                ((TORMETO.Acc.UIParts.Date.AccLabeledDate)Field(form, "LabeledDate")).IntDate = (IntDate)20240420;
                var table = (TORMETO.Controls.TormetoView)Field(form, "Table");
                dialogs = Part001Tests.AnswerDialogs(() =>
                {
                    form.ActiveControl = table;
                    Application.DoEvents();
                });
                Assert.Empty(dialogs);
                Assert.Equal(new object[] { 0, "DrMoney" }, new object[] { table.InputRow, table.InputName });
                dialogs = Part001Tests.AnswerDialogs(() =>
                {
                    TypeLine(table, 0, new Dictionary<string, string> { { "DrMoney", "2200" }, { "DrKmkCode", "701" }, { "RemText", "振替004g" }, { "CrKmkCode", "101" } });
                    TypeLine(table, 1, new Dictionary<string, string> { { "DrMoney", "1100" }, { "DrKmkCode", "701" }, { "CrKmkCode", "101" } });
                });
                Assert.Empty(dialogs);
                Assert.Equal("3,300", table.GetFootCellValue("CrTotal") is decimal total ? total.ToString("#,0") : null);

                var commands = (TORMETO.Controls.TormetoCommandManager)Field(form, "CommandManager");
                dialogs = Part004AllocTests.AnswerYes(() => commands.Execute((TORMETO.Controls.TormetoCommandItem)Field(form, "CommandItemSave")));
                var ids = (List<int>)Field(controller, "RegisteredJournalIdList");
                Assert.True(ids.Count == 1, string.Join(" / ", dialogs));
                int id = ids[0];
                BEInputSlip registered = Part006Tests.Call(a210, () => new BCJournal().Get(id, false, false)).Target;
                Assert.Equal(new[] { "11/10:2200:振替004g", "11/10:1100:" },
                    registered.DataList.Select(line => line.DrKmkId + "/" + line.CrKmkId + ":" + line.DrMoney.ToString("0") + ":" + line.Summary));

                // 前伝票 brings the registered slip back into the grid: its two lines with their codes and amounts.
                dialogs = Part001Tests.AnswerDialogs(() => commands.Execute((TORMETO.Controls.TormetoCommandItem)Field(form, "CommandItemPrevious")));
                Assert.Empty(dialogs);
                Assert.Equal(new[] { "701:2,200:101:2,200", "701:1,100:101:1,100" }, Enumerable.Range(0, 2).Select(row => string.Join(":",
                    new[] { "DrKmkCode", "DrMoney", "CrKmkCode", "CrMoney" }.Select(cell => table.GetFormatCellString(row, cell)))));
                Assert.Equal("3,300", table.GetFootCellValue("CrTotal") is decimal shown ? shown.ToString("#,0") : null);

                // 検索 ends the 前伝票 search; pressed again on the new slip, with the dialog's own condition it finds the slip.
                var search = (TORMETO.Controls.TormetoCommandItem)Field(form, "CommandItemSeach");
                dialogs = Part001Tests.AnswerDialogs(() => commands.Execute(search));
                Assert.Empty(dialogs);
                Assert.False(controller.IsSearchModeOn);
                dialogs = Part004AllocTests.Answer("実行", () => commands.Execute(search));
                Assert.Single(dialogs);
                Assert.True(controller.IsSearchModeOn, string.Join(" / ", dialogs));
                Assert.Equal("701:2,200", table.GetFormatCellString(0, "DrKmkCode") + ":" + table.GetFormatCellString(0, "DrMoney"));

                Close(form);
            });
        }

        /// <summary>
        /// A210 in a company whose accounts all take a department (本社 001) and may change their tax class: the user types
        /// 2,200 and 消耗品費 with Enter, clicks the 借方税区分, types 1 and presses F12 there (the slip does not balance yet), then
        /// clicks the 摘要: the cursor is on the 摘要 and the line's 部門 holds the common department.
        /// </summary>
        [Fact]
        public void A210GoesOnFromATaxClassLeftByF12()
        {
            InCompany("振替004d", (host, callerId) =>
            {
                Part004A280Tests.Sql(host,
                    "UPDATE comp SET bumanagemode = 1; UPDATE kmkattribute SET expansionparameter = expansionparameter | 256;"
                    + Part004bTests.InsertRow("Bu", new Dictionary<string, object> { { "Id", 1 }, { "MgrId", 1 }, { "Code", "001" }, { "ExtendedCode", "001" }, { "Name", "本社部門" } })
                    + Part004bTests.InsertRow("TaxClass", new Dictionary<string, object> { { "Id", 2 }, { "Code", "1" }, { "Name", "課税" }, { "PriorId", 2 }, { "DisplayMode", 1 } }));
                TORMETO.Acc.Client.Journal.A210.MainForm form = null;
                Assert.Empty(Part001Tests.AnswerDialogs(() =>
                {
                    form = Part008Tests.Launch<TORMETO.Acc.Client.Journal.A210.MainForm>(host, "A210", callerId + ";ProgramId=A210");
                    PumpUntil(() => form.IsDisposed || form.Controller.State == TORMETO.Acc.ClTools.JournalClientState.New);
                }));
                ((TORMETO.Acc.UIParts.Date.AccLabeledDate)Field(form, "LabeledDate")).IntDate = (IntDate)20240420;
                var table = (TORMETO.Controls.TormetoView)Field(form, "Table");
                TextBox editor = table.Controls.OfType<TextBox>().Single();
                Action<string> click = cell =>
                {
                    System.Drawing.Rectangle r = table.GetCellRectangle(0, cell);
                    Call(table, "OnMouseDown", new MouseEventArgs(MouseButtons.Left, 1, r.X + r.Width / 2, r.Y + r.Height / 2, 0));
                    Application.DoEvents();
                };
                var commands = (TORMETO.Controls.TormetoCommandManager)Field(form, "CommandManager");
                List<string> dialogs = Part001Tests.AnswerDialogs(() =>
                {
                    form.ActiveControl = table;
                    Application.DoEvents();
                    foreach (string text in new[] { "2200", "701" })
                    {
                        editor.Text = text;
                        Call(table, "ProcessDialogKey", Keys.Enter);
                    }
                    click("DrTaxClassCode");
                    Assert.Equal("DrTaxClassCode", table.InputName);
                    editor.Text = "1";
                    commands.Execute((TORMETO.Controls.TormetoCommandItem)Field(form, "CommandItemSave"));
                    click("RemText");
                });
                Assert.Equal(new[] { "振替伝票入力（コクヨ式）: 貸借合計金額が不一致です。" }, dialogs);
                Assert.Equal(new[] { "RemText", "001" }, new[] { table.InputName, table.GetFormatCellString(0, "DrBuCode") });
                Part004AllocTests.Answer("No", () => form.Close());
            });
        }

        /// <summary>
        /// A210 in a company whose 消耗品費 carries 課税仕入10%: the user types 1,100 / 消耗品費 / 現金, clicks the line's 借方金額
        /// and picks 税計算 ▸ 借方 - 内税自動計算: the line shows its tax 100 inside the 1,100, the footer reads 1,100 / 1,100, and
        /// the save command registers the slip as shown.
        /// </summary>
        [Fact]
        public void A210RegistersAnInnerTaxLineAsItsFooterBalances()
        {
            InCompany("振替004t", (host, callerId) =>
            {
                Part004A280Tests.Sql(host, Part004bTests.InsertRow("TaxClass", new Dictionary<string, object> { { "Id", 2 }, { "Code", "Q1" }, { "Name", "課税仕入10%" },
                    { "Rate", 0.1m }, { "InvoiceTransitionalApplicableDeductionRate", 1m }, { "DisplayMode", 1 }, { "DrCrMode", 1 }, { "InvoiceEligibleId", 2 },
                    { "InvoiceIneligibleTransitionalApplicableId", 2 }, { "InvoiceIneligibleTransitionalNotApplicableId", 2 } })
                    + "UPDATE kmk SET drtaxclassid = 2, crtaxclassid = 2 WHERE code = '701';");
                var form = OpenA210(host, callerId);
                ((TORMETO.Acc.UIParts.Date.AccLabeledDate)Field(form, "LabeledDate")).IntDate = (IntDate)20240420;
                var table = (TORMETO.Controls.TormetoView)Field(form, "Table");
                var commands = (TORMETO.Controls.TormetoCommandManager)Field(form, "CommandManager");
                Assert.Empty(Part001Tests.AnswerDialogs(() =>
                {
                    form.ActiveControl = table;
                    Application.DoEvents();
                    TypeLine(table, 0, new Dictionary<string, string> { { "DrMoney", "1100" }, { "DrKmkCode", "701" }, { "CrKmkCode", "101" } });
                    System.Drawing.Rectangle r = table.GetCellRectangle(0, "DrMoney");
                    Call(table, "OnMouseDown", new MouseEventArgs(MouseButtons.Left, 1, r.X + r.Width / 2, r.Y + r.Height / 2, 0));
                    Application.DoEvents();
                    commands.Execute((TORMETO.Controls.TormetoCommandItem)Field(form, "CommandItemTaxDrIn"));
                }));
                Func<string, string> foot = cell => table.GetFootCellValue(cell) is decimal total ? total.ToString("#,0") : null;
                Assert.Equal(new[] { "1,100", "(", "100", "1,100", "1,100" }, new[] { table.GetFormatCellString(0, "DrMoney"),
                    table.GetFormatCellString(0, "DrTaxCalcMode"), table.GetFormatCellString(0, "DrTaxMoney"), foot("DrTotal"), foot("CrTotal") });

                List<string> dialogs = Part004AllocTests.AnswerYes(() => commands.Execute((TORMETO.Controls.TormetoCommandItem)Field(form, "CommandItemSave")));
                var ids = (List<int>)Field(form.Controller, "RegisteredJournalIdList");
                Assert.True(ids.Count == 1, string.Join(" / ", dialogs));
                BEInputSlipData line = Part006Tests.Call(callerId, () => new BCJournal().Get(ids[0], false, false)).Target.DataList[0];
                Assert.Equal("1100 100 1100", line.DrMoney.ToString("0") + " " + line.DrTaxMoney.ToString("0") + " " + line.CrMoney.ToString("0"));
                Close(form);
            });
        }

        /// <summary>
        /// A210: the user types a line of 2,200 to 現金 with the 借方科目 left empty, clicks the 借方科目, types 701 there and
        /// presses F12 without leaving the cell: the slip 消耗品費 / 現金 is registered.
        /// </summary>
        [Fact]
        public void A210RegistersWithF12FromTheAccountCell()
        {
            InCompany("振替004k", (host, callerId) =>
            {
                TORMETO.Acc.Client.Journal.A210.MainForm form = null;
                Part001Tests.AnswerDialogs(() =>
                {
                    form = Part008Tests.Launch<TORMETO.Acc.Client.Journal.A210.MainForm>(host, "A210", callerId + ";ProgramId=A210");
                    PumpUntil(() => form.IsDisposed || form.Controller.State == TORMETO.Acc.ClTools.JournalClientState.New);
                });
                ((TORMETO.Acc.UIParts.Date.AccLabeledDate)Field(form, "LabeledDate")).IntDate = (IntDate)20240420;
                var table = (TORMETO.Controls.TormetoView)Field(form, "Table");
                var commands = (TORMETO.Controls.TormetoCommandManager)Field(form, "CommandManager");
                List<string> dialogs = Part004AllocTests.AnswerYes(() =>
                {
                    form.ActiveControl = table;
                    Application.DoEvents();
                    TypeLine(table, 0, new Dictionary<string, string> { { "DrMoney", "2200" }, { "CrKmkCode", "101" } });
                    System.Drawing.Rectangle r = table.GetCellRectangle(0, "DrKmkCode");
                    Call(table, "OnMouseDown", new MouseEventArgs(MouseButtons.Left, 1, r.X + r.Width / 2, r.Y + r.Height / 2, 0));
                    Application.DoEvents();
                    Assert.Equal("DrKmkCode", table.InputName);
                    table.Controls.OfType<TextBox>().Single().Text = "701";
                    commands.Execute((TORMETO.Controls.TormetoCommandItem)Field(form, "CommandItemSave"));
                });
                var ids = (List<int>)Field(form.Controller, "RegisteredJournalIdList");
                Assert.True(ids.Count == 1, string.Join(" / ", dialogs));
                Assert.Equal("11/10:2200", Part006Tests.Call(callerId, () => new BCJournal().Get(ids[0], false, false)).Target.DataList
                    .Select(line => line.DrKmkId + "/" + line.CrKmkId + ":" + line.DrMoney.ToString("0")).Single());
                Part004AllocTests.Answer("No", () => form.Close());
                // the account list that the click on 借方科目 posted is shown after the form has gone within the same pass of
                // messages, and then stays; it is closed here so that the later tests find only their own forms
                foreach (Form open in Application.OpenForms.Cast<Form>().Where(open => open != host).ToList())
                {
                    open.Close();
                }
            });
        }

        /// <summary>
        /// A registered slip (消耗品費 / 現金 2,200) shown again with 前伝票; the user clicks its line 1 and copies it with
        /// 編集 › 行コピー, then 新規, a click on line 1 and 編集 › 行貼り付け paste the line whole (the paste split the copy's lines
        /// on "\r\n" only, and Mono's line break is "\n").
        /// </summary>
        [Fact]
        public void A210PastesALineCopiedWithItsMenu()
        {
            InCompany("振替004p", (host, callerId) =>
            {
                TORMETO.Acc.Client.Journal.A210.MainForm form = null;
                Part001Tests.AnswerDialogs(() =>
                {
                    form = Part008Tests.Launch<TORMETO.Acc.Client.Journal.A210.MainForm>(host, "A210", callerId + ";ProgramId=A210");
                    PumpUntil(() => form.IsDisposed || form.Controller.State == TORMETO.Acc.ClTools.JournalClientState.New);
                });
                ((TORMETO.Acc.UIParts.Date.AccLabeledDate)Field(form, "LabeledDate")).IntDate = (IntDate)20240420;
                var table = (TORMETO.Controls.TormetoView)Field(form, "Table");
                var commands = (TORMETO.Controls.TormetoCommandManager)Field(form, "CommandManager");
                Part001Tests.AnswerDialogs(() =>
                {
                    form.ActiveControl = table;
                    Application.DoEvents();
                    TypeLine(table, 0, new Dictionary<string, string> { { "DrMoney", "2200" }, { "DrKmkCode", "701" }, { "RemText", "行貼付004p" }, { "CrKmkCode", "101" } });
                });
                Part004AllocTests.AnswerYes(() => commands.Execute((TORMETO.Controls.TormetoCommandItem)Field(form, "CommandItemSave")));
                Part001Tests.AnswerDialogs(() => commands.Execute((TORMETO.Controls.TormetoCommandItem)Field(form, "CommandItemPrevious")));
                Action clickLine1 = () =>
                {
                    System.Drawing.Rectangle r = table.GetCellRectangle(0, "DrMoney");
                    Call(table, "OnMouseDown", new MouseEventArgs(MouseButtons.Left, 1, r.X + r.Width / 2, r.Y + r.Height / 2, 0));
                    Part004A1D0Tests.Idle();
                };
                Action<string> menu = name =>
                {
                    var item = (ToolStripItem)Field(form, name);
                    Assert.True(item.Enabled, name);
                    item.PerformClick();
                    Part004A1D0Tests.Idle();
                };
                List<string> dialogs = Part004AllocTests.Answer("No", () =>
                {
                    clickLine1();
                    menu("EditMenuItemLineCopy");
                    menu("ToolStripButtonNew");
                    clickLine1();
                    menu("EditMenuItemLinePaste");
                });
                Assert.Empty(dialogs);
                Assert.Equal("701:2,200:行貼付004p:101:2,200", string.Join(":",
                    new[] { "DrKmkCode", "DrMoney", "RemText", "CrKmkCode", "CrMoney" }.Select(cell => table.GetFormatCellString(0, cell))));
                Part004AllocTests.Answer("No", () => form.Close());
            });
        }

        /// <summary>Two 補助 of 消耗品費 701 (Id 11): 011 文具店 (Id 20) and 012 事務機店 (Id 21).</summary>
        internal static readonly string Hojo701 =
            Part004bTests.InsertRow("Hojo", new Dictionary<string, object> { { "Id", 20 }, { "HojoUnionId", 20 }, { "KmkId", 11 }, { "DrCrMode", 1 }, { "DrTaxClassId", 1 }, { "CrTaxClassId", 1 } })
            + Part004bTests.InsertRow("HojoUnion", new Dictionary<string, object> { { "Id", 20 }, { "Code", "011" }, { "ExtendedCode", "011" }, { "Name", "文具店" } })
            + Part004bTests.InsertRow("Hojo", new Dictionary<string, object> { { "Id", 21 }, { "HojoUnionId", 21 }, { "KmkId", 11 }, { "DrCrMode", 1 }, { "DrTaxClassId", 1 }, { "CrTaxClassId", 1 } })
            + Part004bTests.InsertRow("HojoUnion", new Dictionary<string, object> { { "Id", 21 }, { "Code", "012" }, { "ExtendedCode", "012" }, { "Name", "事務機店" } });

        /// <summary>Opens A210 from the menu and waits for its new slip.</summary>
        internal static TORMETO.Acc.Client.Journal.A210.MainForm OpenA210(LauncherHost host, string callerId)
        {
            TORMETO.Acc.Client.Journal.A210.MainForm form = null;
            Assert.Empty(Part001Tests.AnswerDialogs(() =>
            {
                form = Part008Tests.Launch<TORMETO.Acc.Client.Journal.A210.MainForm>(host, "A210", callerId + ";ProgramId=A210");
                PumpUntil(() => form.IsDisposed || form.Controller.State == TORMETO.Acc.ClTools.JournalClientState.New);
            }));
            return form;
        }

        /// <summary>
        /// A210: the user types 20261/12/01 into 伝票日付 and presses Tab: the date is refused and stays selected in its box, as
        /// 2026/13/01 is, and the program goes on.
        /// </summary>
        [Fact]
        public void A210RefusesADateOfAFiveDigitYear()
        {
            InCompany("振替004y", (host, callerId) =>
            {
                var form = OpenA210(host, callerId);
                var date = Part004bTests.AllControls((Control)Field(form, "LabeledDate")).OfType<TORMETO.Controls.TormetoDate>().Single();
                Assert.Empty(Part001Tests.AnswerDialogs(() =>
                {
                    form.Activate();
                    date.Focus();
                    date.Text = "20261/12/01";
                    Call(date, "ProcessDialogKey", Keys.Tab);
                    Application.DoEvents();
                }));
                var seen = new object[] { form.IsDisposed, date.Focused, date.Text, date.SelectedText };
                date.Text = "2024/04/20";
                Part004AllocTests.Answer("No", () => form.Close());
                Assert.Equal(new object[] { false, true, "20261/12/01", "20261/12/01" }, seen);
                Assert.True(form.IsDisposed);
            });
        }

        /// <summary>
        /// A210: 701 has the 補助 011 文具店 and 012, 702 the 中科目 021 国内 with two 小科目 (031 電車, 032 タクシー). The user types 1,000
        /// and 701 with Enter, types 011 into the 補助 cell and Tab, then 702 into 貸方科目, 021 into its 中科目 and 032 into its 小科目,
        /// each with Tab: the cells keep 011, 021 and 032, and the line holds 文具店, 国内 and タクシー.
        /// </summary>
        [Fact]
        public void A210TakesTypedHojoCyuAndShoCodes()
        {
            InCompany("振替004h", (host, callerId) =>
            {
                Part004A280Tests.Sql(host, Hojo701 + Part004A260Tests.Cyu702);
                var form = OpenA210(host, callerId);
                ((TORMETO.Acc.UIParts.Date.AccLabeledDate)Field(form, "LabeledDate")).IntDate = (IntDate)20240420;
                var table = (TORMETO.Controls.TormetoView)Field(form, "Table");
                TextBox editor = table.Controls.OfType<TextBox>().Single();
                List<string> dialogs = Part001Tests.AnswerDialogs(() =>
                {
                    form.ActiveControl = table;
                    Application.DoEvents();
                    foreach (string text in new[] { "1000", "701" })
                    {
                        editor.Text = text;
                        Call(table, "ProcessDialogKey", Keys.Enter);
                        Application.DoEvents();
                    }
                    foreach (var typed in new[] { Tuple.Create("DrHojoCode", "011"), Tuple.Create("CrKmkCode", "702"), Tuple.Create("CrCyuCode", "021"), Tuple.Create("CrShoCode", "032") })
                    {
                        Part004A1D0Tests.TypeInto(table, 0, typed.Item1, typed.Item2);
                        Part004A1D0Tests.Key(table, Keys.Tab);
                    }
                });
                BEInputSlipData line = ((BEInputSlip)Field(form, "m_BEInputSlip")).DataList[0];
                var taken = new object[] { table.GetFormatCellString(0, "DrHojoCode"), line.DrHojoId, table.GetFormatCellString(0, "CrCyuCode"), line.CrHojoId,
                    table.GetFormatCellString(0, "CrShoCode"), line.CrShoId };
                Part004AllocTests.Answer("No", () => form.Close());
                Assert.Empty(dialogs);
                Assert.Equal(new object[] { "011", 20, "021", 30, "032", 32 }, taken);
                Assert.True(form.IsDisposed);
            });
        }

        /// <summary>
        /// A210: the user types 1,000 and Enter, then 999 (no such account) into the 借方科目 and Enter: the cursor stays on the
        /// 借方科目 with 999 selected, without a message.
        /// </summary>
        [Fact]
        public void A210KeepsAWrongAccountCodeSelected()
        {
            InCompany("振替004w", (host, callerId) =>
            {
                var form = OpenA210(host, callerId);
                var table = (TORMETO.Controls.TormetoView)Field(form, "Table");
                TextBox editor = table.Controls.OfType<TextBox>().Single();
                List<string> dialogs = Part001Tests.AnswerDialogs(() =>
                {
                    form.ActiveControl = table;
                    Application.DoEvents();
                    foreach (string text in new[] { "1000", "999" })
                    {
                        editor.Text = text;
                        Part004A1D0Tests.Key(table, Keys.Enter);
                    }
                });
                var seen = new object[] { table.InputName, editor.Visible, editor.Text, editor.SelectedText };
                Part004AllocTests.Answer("No", () => form.Close());
                Assert.Empty(dialogs);
                Assert.Equal(new object[] { "DrKmkCode", true, "999", "999" }, seen);
            });
        }

        /// <summary>
        /// A210: line 1 typed with Enter as 1,000, 701 with its 補助 011 文具店, and 101; on line 2 the user types 500 and presses
        /// Enter on the empty 借方科目 and on the empty 補助: the line takes 701 and 011 from line 1.
        /// </summary>
        [Fact]
        public void A210CarriesTheLineAboveIntoAnEmptyAccountAndHojo()
        {
            InCompany("振替004o", (host, callerId) =>
            {
                Part004A280Tests.Sql(host, Hojo701);
                var form = OpenA210(host, callerId);
                var table = (TORMETO.Controls.TormetoView)Field(form, "Table");
                TextBox editor = table.Controls.OfType<TextBox>().Single();
                List<string> dialogs = Part001Tests.AnswerDialogs(() =>
                {
                    form.ActiveControl = table;
                    Application.DoEvents();
                    TypeLine(table, 0, new Dictionary<string, string> { { "DrMoney", "1000" }, { "DrKmkCode", "701" }, { "DrHojoCode", "011" }, { "CrKmkCode", "101" } });
                    editor.Text = "500";
                    for (int i = 0; i < 3; i++) Part004A1D0Tests.Key(table, Keys.Enter);
                });
                BEInputSlipData line = ((BEInputSlip)Field(form, "m_BEInputSlip")).DataList[1];
                var taken = new object[] { table.GetFormatCellString(1, "DrKmkCode"), table.GetFormatCellString(1, "DrHojoCode"), line.DrKmkId, line.DrHojoId };
                Part004AllocTests.Answer("No", () => form.Close());
                Assert.Empty(dialogs);
                Assert.Equal(new object[] { "701", "011", 11, 20 }, taken);
            });
        }

        /// <summary>
        /// A210 with three slips registered (1,100, 2,200 and 3,300, typed and saved with 登録): from the new slip F2 (前伝票)
        /// shows them from the newest to the oldest one by one, and F2 on the oldest says 「これ以上先には進めません。」; F3 (次伝票)
        /// goes back up to the newest, where F3 says it again.
        /// </summary>
        [Fact]
        public void A210StepsThroughItsSlipsWithF2AndF3()
        {
            InCompany("振替004s", (host, callerId) =>
            {
                // a user who never chose an order (an order kept in the profile by an earlier run is dropped)
                using (ProfileSettings profile = ProfileSettings.CreateRoamingUserProfile(null))
                {
                    profile.Sections["A210"].Entries["InputSlipOrder"].Remove();
                    profile.Save();
                }
                var form = OpenA210(host, callerId);
                var table = (TORMETO.Controls.TormetoView)Field(form, "Table");
                var commands = (TORMETO.Controls.TormetoCommandManager)Field(form, "CommandManager");
                foreach (string money in new[] { "1100", "2200", "3300" })
                {
                    ((TORMETO.Acc.UIParts.Date.AccLabeledDate)Field(form, "LabeledDate")).IntDate = (IntDate)20240420;
                    Part001Tests.AnswerDialogs(() =>
                    {
                        form.ActiveControl = table;
                        System.Drawing.Rectangle r = table.GetCellRectangle(0, "DrMoney");
                        Call(table, "OnMouseDown", new MouseEventArgs(MouseButtons.Left, 1, r.X + r.Width / 2, r.Y + r.Height / 2, 0));
                        Application.DoEvents();
                        TypeLine(table, 0, new Dictionary<string, string> { { "DrMoney", money }, { "DrKmkCode", "701" }, { "CrKmkCode", "101" } });
                    });
                    Part004AllocTests.AnswerYes(() => commands.Execute((TORMETO.Controls.TormetoCommandItem)Field(form, "CommandItemSave")));
                }
                var shown = new List<string>();
                foreach (Keys key in new[] { Keys.F2, Keys.F2, Keys.F2, Keys.F2, Keys.F3, Keys.F3, Keys.F3 })
                {
                    List<string> said = Part001Tests.AnswerDialogs(() => Part004A1D0Tests.Press(form, key));
                    shown.Add(key + " " + table.GetFormatCellString(0, "DrMoney") + string.Concat(said.Select(text => " " + text.Substring(text.IndexOf(": ") + 2))));
                }
                Part004AllocTests.Answer("No", () => form.Close());
                Assert.Equal(new[] { "F2 3,300", "F2 2,200", "F2 1,100", "F2 1,100 これ以上先には進めません。", "F3 2,200", "F3 3,300", "F3 3,300 これ以上先には進めません。" }, shown);
                Assert.True(form.IsDisposed);
            });
        }

        /// <summary>
        /// A210 in a company whose term (2024/04/01 ～ 2025/03/31) is over, with and without 部門 managed: A210 opens on a new slip
        /// of the term's last day; the user types 2,200 消耗品費 / 現金 (部門 001 when managed) and presses F12: the slip is stored
        /// on 2025/03/31, F2 (前伝票) shows it and F3 (次伝票) says 「これ以上先には進めません。」 on it.
        /// </summary>
        [Theory]
        [InlineData(0)]
        [InlineData(1)]
        public void A210TakesASlipInACompanyWhoseTermIsOver(int buManageMode)
        {
            InCompany("振替004t", (host, callerId) =>
            {
                Part004A280Tests.Sql(host, "UPDATE comp SET bumanagemode = " + buManageMode + ", bucodelength = 3;"
                    + Part004bTests.InsertRow("Bu", new Dictionary<string, object> { { "Id", 1 }, { "MgrId", 1 }, { "Code", "001" }, { "ExtendedCode", "001" }, { "Name", "本社部門" } }));
                var form = OpenA210(host, callerId);
                Assert.False(form.IsDisposed);
                var shown = new List<string> { ((TORMETO.Acc.UIParts.Date.AccLabeledDate)Field(form, "LabeledDate")).IntDate.ToString() };
                var table = (TORMETO.Controls.TormetoView)Field(form, "Table");
                List<string> dialogs = Part004AllocTests.AnswerYes(() =>
                {
                    form.ActiveControl = table;
                    Application.DoEvents();
                    TypeLine(table, 0, new Dictionary<string, string> { { "DrMoney", "2200" }, { "DrKmkCode", "701" }, { "DrBuCode", "001" }, { "CrKmkCode", "101" }, { "CrBuCode", "001" } });
                    Part004A1D0Tests.Press(form, Keys.F12);
                });
                int id = ((List<int>)Field(form.Controller, "RegisteredJournalIdList")).Single();
                shown.Add(Part006Tests.Call(callerId, () => new BCJournal().Get(id, false, false)).Target.Header.Date.ToString());
                foreach (Keys key in new[] { Keys.F2, Keys.F3 })
                {
                    List<string> said = Part001Tests.AnswerDialogs(() => Part004A1D0Tests.Press(form, key));
                    shown.Add(key + " " + table.GetFormatCellString(0, "DrMoney") + string.Concat(said.Select(text => " " + text.Substring(text.IndexOf(": ") + 2))));
                }
                Part004AllocTests.Answer("No", () => form.Close());
                Assert.Equal(new[] { "20250331", "20250331", "F2 2,200", "F3 2,200 これ以上先には進めません。" }, shown);
                Assert.True(form.IsDisposed, string.Join(" / ", dialogs));
            });
        }

        /// <summary>
        /// A210: the user saves a slip (消耗品費 / 現金 2,200), brings it back with F2 (前伝票), presses F7 (修正), types 3,300 over
        /// both amounts and presses F12: the slip is stored with 3,300.
        /// </summary>
        [Fact]
        public void A210ChangesASavedSlipWithF7AndF12()
        {
            InCompany("振替004m", (host, callerId) =>
            {
                var form = OpenA210(host, callerId);
                var table = (TORMETO.Controls.TormetoView)Field(form, "Table");
                ((TORMETO.Acc.UIParts.Date.AccLabeledDate)Field(form, "LabeledDate")).IntDate = (IntDate)20240420;
                Part001Tests.AnswerDialogs(() =>
                {
                    form.ActiveControl = table;
                    Application.DoEvents();
                    TypeLine(table, 0, new Dictionary<string, string> { { "DrMoney", "2200" }, { "DrKmkCode", "701" }, { "CrKmkCode", "101" } });
                });
                Part004AllocTests.AnswerYes(() => Part004A1D0Tests.Press(form, Keys.F12));
                int id = ((List<int>)Field(form.Controller, "RegisteredJournalIdList")).Single();
                Assert.Empty(Part001Tests.AnswerDialogs(() => Part004A1D0Tests.Press(form, Keys.F2)));
                Assert.Equal("2,200", table.GetFormatCellString(0, "DrMoney"));

                List<string> dialogs = Part004AllocTests.AnswerYes(() =>
                {
                    Part004A1D0Tests.Press(form, Keys.F7);
                    foreach (string cell in new[] { "DrMoney", "CrMoney" })
                    {
                        System.Drawing.Rectangle r = table.GetCellRectangle(0, cell);
                        Call(table, "OnMouseDown", new MouseEventArgs(MouseButtons.Left, 1, r.X + r.Width / 2, r.Y + r.Height / 2, 0));
                        Application.DoEvents();
                        Assert.Equal(cell, table.InputName);
                        table.Controls.OfType<TextBox>().Single().Text = "3300";
                        Part004A1D0Tests.Key(table, Keys.Enter);
                    }
                    Part004A1D0Tests.Press(form, Keys.F12);
                });
                Assert.Equal("11/10:3300:3300", Part006Tests.Call(callerId, () => new BCJournal().Get(id, false, false)).Target.DataList
                    .Select(line => line.DrKmkId + "/" + line.CrKmkId + ":" + line.DrMoney.ToString("0") + ":" + line.CrMoney.ToString("0")).Single());
                Part004AllocTests.Answer("No", () => form.Close());
                Assert.True(form.IsDisposed, string.Join(" / ", dialogs));
            });
        }

        /// <summary>
        /// A210: the user saves a slip, brings it back with F2 (前伝票), presses F7 (修正) and closes A210 without a change: another
        /// program then takes the slip for change.
        /// </summary>
        [Fact]
        public void A210FreesASlipOpenedWithF7WhenClosed()
        {
            InCompany("振替004f", (host, callerId) =>
            {
                var form = OpenA210(host, callerId);
                var table = (TORMETO.Controls.TormetoView)Field(form, "Table");
                ((TORMETO.Acc.UIParts.Date.AccLabeledDate)Field(form, "LabeledDate")).IntDate = (IntDate)20240420;
                Part001Tests.AnswerDialogs(() =>
                {
                    form.ActiveControl = table;
                    Application.DoEvents();
                    TypeLine(table, 0, new Dictionary<string, string> { { "DrMoney", "2200" }, { "DrKmkCode", "701" }, { "CrKmkCode", "101" } });
                });
                Part004AllocTests.AnswerYes(() => Part004A1D0Tests.Press(form, Keys.F12));
                int id = ((List<int>)Field(form.Controller, "RegisteredJournalIdList")).Single();
                Assert.Empty(Part001Tests.AnswerDialogs(() => Part004A1D0Tests.Press(form, Keys.F2)));
                List<string> dialogs = Part001Tests.AnswerDialogs(() => Part004A1D0Tests.Press(form, Keys.F7));
                Assert.Equal(SlipState.Locked, Part006Tests.Call(callerId + ";ProgramId=A190", () => new BCJournal().Get(id, true, false)).Target.SlipState);
                dialogs.AddRange(Part004AllocTests.Answer("No", () => form.Close()));
                Assert.True(form.IsDisposed, string.Join(" / ", dialogs));
                Assert.Equal(SlipState.Modifiable, Part006Tests.Call(callerId + ";ProgramId=A190", () => new BCJournal().Get(id, true, false)).Target.SlipState);
            });
        }

        /// <summary>
        /// A210 in a company numbering by 手入力, opened with the cursor in 伝票日付 and 伝票番号 left empty: F12 (閉じる) closes
        /// it at once, asking nothing.
        /// </summary>
        [Fact]
        public void A210ClosesWithF12LeavingTheManualNumberEmpty()
        {
            InCompany("振替004n", (host, callerId) =>
            {
                Part004A280Tests.Sql(host, "UPDATE comp SET journalnumbermode = 2;");
                var form = OpenA210(host, callerId);
                Part004A1D0Tests.Idle();
                Assert.Empty(Part001Tests.AnswerDialogs(() => Part004A1D0Tests.Press(form, Keys.F12)));
                Assert.True(form.IsDisposed);
            });
        }

        /// <summary>
        /// A210 with three slips registered in this order: 1,100 of 4/21, 2,200 of 4/20 and 3,300 of 4/22. The user opens 検索,
        /// clicks 並び順 登録順 and 実行: the last registered slip shows, F2 (前伝票) goes back through the slips in the order they
        /// were registered, to 「これ以上先には進めません。」 on the first, and F3 (次伝票) comes forward the same way; opened again,
        /// A210 keeps that order.
        /// </summary>
        [Fact]
        public void A210StepsInRegistrationOrderChosenInItsSearch()
        {
            InCompany("振替004o", (host, callerId) =>
            {
                var form = OpenA210(host, callerId);
                var table = (TORMETO.Controls.TormetoView)Field(form, "Table");
                var commands = (TORMETO.Controls.TormetoCommandManager)Field(form, "CommandManager");
                foreach (var slip in new[] { Tuple.Create("1100", 20240421), Tuple.Create("2200", 20240420), Tuple.Create("3300", 20240422) })
                {
                    ((TORMETO.Acc.UIParts.Date.AccLabeledDate)Field(form, "LabeledDate")).IntDate = (IntDate)slip.Item2;
                    Part001Tests.AnswerDialogs(() =>
                    {
                        form.ActiveControl = table;
                        System.Drawing.Rectangle r = table.GetCellRectangle(0, "DrMoney");
                        Call(table, "OnMouseDown", new MouseEventArgs(MouseButtons.Left, 1, r.X + r.Width / 2, r.Y + r.Height / 2, 0));
                        Application.DoEvents();
                        TypeLine(table, 0, new Dictionary<string, string> { { "DrMoney", slip.Item1 }, { "DrKmkCode", "701" }, { "CrKmkCode", "101" } });
                    });
                    Part004AllocTests.AnswerYes(() => commands.Execute((TORMETO.Controls.TormetoCommandItem)Field(form, "CommandItemSave")));
                }
                using (var timer = new Timer { Interval = 100 })
                {
                    timer.Tick += (sender, e) =>
                    {
                        foreach (Form dialog in Application.OpenForms.Cast<Form>().Where(open => open.Modal && open.Visible).ToList())
                        {
                            Part004bTests.AllControls(dialog).OfType<RadioButton>().Single(button => button.Text.StartsWith("登録順")).PerformClick();
                            Part004bTests.AllControls(dialog).OfType<Button>().Single(button => button.Text.StartsWith("実行")).PerformClick();
                        }
                    };
                    timer.Start();
                    commands.Execute((TORMETO.Controls.TormetoCommandItem)Field(form, "CommandItemSeach"));
                }
                var shown = new List<string> { table.GetFormatCellString(0, "DrMoney") };
                foreach (Keys key in new[] { Keys.F2, Keys.F2, Keys.F2, Keys.F3, Keys.F3 })
                {
                    List<string> said = Part001Tests.AnswerDialogs(() => Part004A1D0Tests.Press(form, key));
                    shown.Add(key + " " + table.GetFormatCellString(0, "DrMoney") + string.Concat(said.Select(text => " " + text.Substring(text.IndexOf(": ") + 2))));
                }
                Part004AllocTests.Answer("No", () => form.Close());
                // A210 opened again keeps 登録順: F2 from the new slip shows the last registered slip, then the one before it.
                form = OpenA210(host, callerId);
                table = (TORMETO.Controls.TormetoView)Field(form, "Table");
                foreach (Keys key in new[] { Keys.F2, Keys.F2 })
                {
                    Part001Tests.AnswerDialogs(() => Part004A1D0Tests.Press(form, key));
                    shown.Add(key + " " + table.GetFormatCellString(0, "DrMoney"));
                }
                Part004AllocTests.Answer("No", () => form.Close());
                Assert.Equal(new[] { "3,300", "F2 2,200", "F2 1,100", "F2 1,100 これ以上先には進めません。", "F3 2,200", "F3 3,300", "F2 3,300", "F2 2,200" }, shown);
            });
        }

        /// <summary>
        /// A210 with three slips: 1,100 of 4/21, 2,200 of 4/20 and 3,300 of 4/22. The user opens 検索, types 伝票日付 2024/04/21 ～
        /// 2024/04/22 and 金額 1,000 ～ 2,500 into the dialog's boxes and clicks 実行: the 1,100 slip shows, and F2 (前伝票) and
        /// F3 (次伝票) say 「これ以上先には進めません。」 on it.
        /// </summary>
        [Fact]
        public void A210SearchShowsOnlyTheSlipsWithinItsDateAndAmountRanges()
        {
            InCompany("振替004r", (host, callerId) =>
            {
                var form = OpenA210(host, callerId);
                var table = (TORMETO.Controls.TormetoView)Field(form, "Table");
                var commands = (TORMETO.Controls.TormetoCommandManager)Field(form, "CommandManager");
                foreach (var slip in new[] { Tuple.Create("1100", 20240421), Tuple.Create("2200", 20240420), Tuple.Create("3300", 20240422) })
                {
                    ((TORMETO.Acc.UIParts.Date.AccLabeledDate)Field(form, "LabeledDate")).IntDate = (IntDate)slip.Item2;
                    Part001Tests.AnswerDialogs(() =>
                    {
                        form.ActiveControl = table;
                        System.Drawing.Rectangle r = table.GetCellRectangle(0, "DrMoney");
                        Call(table, "OnMouseDown", new MouseEventArgs(MouseButtons.Left, 1, r.X + r.Width / 2, r.Y + r.Height / 2, 0));
                        Application.DoEvents();
                        TypeLine(table, 0, new Dictionary<string, string> { { "DrMoney", slip.Item1 }, { "DrKmkCode", "701" }, { "CrKmkCode", "101" } });
                    });
                    Part004AllocTests.AnswerYes(() => commands.Execute((TORMETO.Controls.TormetoCommandItem)Field(form, "CommandItemSave")));
                }
                using (var timer = new Timer { Interval = 100 })
                {
                    timer.Tick += (sender, e) =>
                    {
                        Form dialog = Application.OpenForms.Cast<Form>().LastOrDefault(open => open.Modal && open.Visible);
                        if (dialog != null)
                        {
                            timer.Stop();
                            var date = (TORMETO.Controls.TormetoRangeDate)Field(Field(dialog, "RangeDateSettingAllowTermJournalDate"), "RangeDate");
                            object money = Field(dialog, "RangeMoney");
                            dialog.Activate();
                            foreach (var typed in new[] { Tuple.Create((Control)date.DateFrom, "2024/04/21"), Tuple.Create((Control)date.DateTo, "2024/04/22"),
                                Tuple.Create((Control)Field(money, "MoneyBoxFrom"), "1000"), Tuple.Create((Control)Field(money, "MoneyBoxTo"), "2500") })
                            {
                                typed.Item1.Focus();
                                typed.Item1.Text = typed.Item2;
                                Call(typed.Item1, "ProcessDialogKey", Keys.Tab);
                            }
                            Part004bTests.AllControls(dialog).OfType<Button>().Single(button => button.Text.StartsWith("実行")).PerformClick();
                        }
                    };
                    timer.Start();
                    commands.Execute((TORMETO.Controls.TormetoCommandItem)Field(form, "CommandItemSeach"));
                }
                var shown = new List<string> { table.GetFormatCellString(0, "DrMoney") };
                foreach (Keys key in new[] { Keys.F2, Keys.F3 })
                {
                    List<string> said = Part001Tests.AnswerDialogs(() => Part004A1D0Tests.Press(form, key));
                    shown.Add(key + " " + table.GetFormatCellString(0, "DrMoney") + string.Concat(said.Select(text => " " + text.Substring(text.IndexOf(": ") + 2))));
                }
                Part004AllocTests.Answer("No", () => form.Close());
                Assert.Equal(new[] { "1,100", "F2 1,100 これ以上先には進めません。", "F3 1,100 これ以上先には進めません。" }, shown);
            });
        }

        /// <summary>
        /// A210 in a company that manages 部門 (001 本社部門), where 701 has the 中科目 021 with the 小科目 031 and 032 携帯電話: the user
        /// types 1,100 and 701, 021 into the 中科目, 032 into the 小科目 and 001 into the 部門: the line's third row shows 032 携帯電話
        /// with the 部門 001 to the right of the name, inside the account column.
        /// </summary>
        [Fact]
        public void A210ShowsTheDepartmentBesideTheShoName()
        {
            InCompany("振替004b", (host, callerId) =>
            {
                string sql = "UPDATE comp SET bumanagemode = 1, bucodelength = 3;"
                    + Part004bTests.InsertRow("Bu", new Dictionary<string, object> { { "Id", 1 }, { "MgrId", 1 }, { "Code", "001" }, { "ExtendedCode", "001" }, { "Name", "本社部門" } });
                foreach (object[] h in new[] { new object[] { 30, 1, 0, "021", "通信費" }, new object[] { 31, 2, 30, "031", "郵便" }, new object[] { 32, 2, 30, "032", "携帯電話" } })
                {
                    sql += Part004bTests.InsertRow("Hojo", new Dictionary<string, object> { { "Id", h[0] }, { "HojoType", h[1] }, { "HojoUnionId", h[0] }, { "KmkId", 11 }, { "CyuId", h[2] }, { "DrCrMode", 1 }, { "DrTaxClassId", 1 }, { "CrTaxClassId", 1 } })
                        + Part004bTests.InsertRow("HojoUnion", new Dictionary<string, object> { { "Id", h[0] }, { "HojoType", h[1] }, { "Code", h[3] }, { "ExtendedCode", h[3] }, { "Name", h[4] } });
                }
                Part004A280Tests.Sql(host, sql);
                var form = OpenA210(host, callerId);
                ((TORMETO.Acc.UIParts.Date.AccLabeledDate)Field(form, "LabeledDate")).IntDate = (IntDate)20240420;
                var table = (TORMETO.Controls.TormetoView)Field(form, "Table");
                TextBox editor = table.Controls.OfType<TextBox>().Single();
                List<string> dialogs = Part001Tests.AnswerDialogs(() =>
                {
                    form.ActiveControl = table;
                    Application.DoEvents();
                    foreach (string text in new[] { "1100", "701" })
                    {
                        editor.Text = text;
                        Call(table, "ProcessDialogKey", Keys.Enter);
                        Application.DoEvents();
                    }
                    foreach (var typed in new[] { Tuple.Create("DrCyuCode", "021"), Tuple.Create("DrShoCode", "032"), Tuple.Create("DrBuCode", "001") })
                    {
                        Part004A1D0Tests.TypeInto(table, 0, typed.Item1, typed.Item2);
                        Part004A1D0Tests.Key(table, Keys.Tab);
                    }
                });
                var shown = new[] { "DrShoCode", "DrShoText", "DrBuCode" }.Select(cell => table.GetFormatCellString(0, cell)).ToArray();
                System.Drawing.Rectangle name = table.GetCellRectangle(0, "DrShoText"), bu = table.GetCellRectangle(0, "DrBuCode");
                int columnRight = table.GetCellRectangle(0, "DrTaxClassName").Right;
                Part004AllocTests.Answer("No", () => form.Close());
                Assert.Empty(dialogs);
                Assert.Equal(new[] { "032", "携帯電話", "001" }, shown);
                Assert.Equal(new object[] { name.Y, false, true }, new object[] { bu.Y, name.IntersectsWith(bu), name.Right <= bu.Left && bu.Right <= columnRight });
            });
        }

        /// <summary>Picks the row of the reference list whose text holds <paramref name="code"/> and clicks the list's OK button.</summary>
        internal static void PickAndOk(Form list, string code)
        {
            ListView view = Part004bTests.AllControls(list).OfType<ListView>().Single();
            ListViewItem item = view.Items.Cast<ListViewItem>().First(row => row.SubItems.Cast<ListViewItem.ListViewSubItem>().Any(sub => sub.Text == code));
            item.Selected = true;
            item.Focused = true;
            ((Button)Field(list, "ButtonOK")).PerformClick();
        }

        /// <summary>
        /// The reserved-slip notice (A1D1) lists the rent reserve due today; はい opens A210 with its 予約伝票 list (modal),
        /// the user picks 0001 and presses OK: the reserve's line (消耗品費 / 現金 1,000 家賃) fills the slip, and F12 registers it.
        /// </summary>
        [Fact]
        public void A210TakesTheReservePickedInTheNoticesList()
        {
            InCompany("予約004r", (host, callerId) =>
            {
                int today = (int)IntDate.Today;
                // the company's term (and months) moved to the year holding today, the day the notice is for
                int shift = ((today - 400) / 10000 - 2024) * 10000;
                using (var connection = new Npgsql.NpgsqlConnection("Host=localhost;Username=tormeto;Password=tormeto;Database=tormeto"))
                {
                    connection.Open();
                    using (var command = new Npgsql.NpgsqlCommand("SET search_path TO \"" + host.Manager.LogOnDataArea.Name + "\"; "
                        + "UPDATE comp SET startdate = startdate + " + shift + ", enddate = enddate + " + shift + "; UPDATE monthrange SET fromdate = fromdate + " + shift + ", todate = todate + " + shift + ";"
                        + Row("Reserve", new Dictionary<string, object> { { "Id", 1 }, { "Code", "0001" }, { "Name", "家賃予約004r" }, { "MgrId", 1 }, { "Type", (int)ReserveJournalType.Once }, { "ReserveDate", today }, { "ScheduledDate", today } })
                        + Row("ReserveEntry", new Dictionary<string, object> { { "ReserveId", 1 }, { "LineNumber", 1 }, { "DrKmkId", 11 }, { "DrMoney", 1000 }, { "CrKmkId", 10 }, { "CrMoney", 1000 }, { "DrTaxClassId", 1 }, { "CrTaxClassId", 1 }, { "Summary", "家賃" } })
                        + "INSERT INTO reserveuser SELECT r.id, u.id FROM reserve r, accareauser u;", connection))
                    {
                        command.ExecuteNonQuery();
                    }
                }
                var notice = Part008Tests.Launch<TORMETO.Acc.Client.Journal.A1D1.MainForm>(host, "A1D1", callerId + ";ProgramId=A1D1");
                var seen = new List<string>();
                using (var timer = new Timer { Interval = 100 })
                {
                    timer.Tick += (sender, e) =>
                    {
                        foreach (Form dialog in Application.OpenForms.Cast<Form>().Where(open => open.Modal && open.Visible).ToList())
                        {
                            seen.Add(dialog.Text);
                            if (dialog is TORMETO.Acc.UIParts.Dialogs.AccRefDialog<BEReserve>) PickAndOk(dialog, "0001"); else dialog.Close();
                        }
                    };
                    timer.Start();
                    ((Button)Field(notice, "ButtonYes")).PerformClick();
                }
                var form = Application.OpenForms.OfType<TORMETO.Acc.Client.Journal.A210.MainForm>().Single();
                Assert.Equal(new[] { "予約伝票" }, seen);
                var table = (TORMETO.Controls.TormetoView)Field(form, "Table");
                PumpUntil(() => table.GetFormatCellString(0, "DrKmkCode") != string.Empty);
                Assert.Equal("001", ((TORMETO.Acc.UIParts.CodeSet.AccCodeSet)Field(form, "CodeSetMgr")).CodeText); // 会計区分 001 本社
                Assert.Equal(new[] { "701", "1,000", "101", "1,000", "家賃" },
                    new[] { "DrKmkCode", "DrMoney", "CrKmkCode", "CrMoney", "RemText" }.Select(cell => table.GetFormatCellString(0, cell)));
                // F12 (登録) through the command manager registers the filled slip
                var commands = (TORMETO.Controls.TormetoCommandManager)Field(form, "CommandManager");
                List<string> asked = Part004AllocTests.AnswerYes(() => commands.Execute((TORMETO.Controls.TormetoCommandItem)Field(form, "CommandItemSave")));
                var ids = (List<int>)Field(form.Controller, "RegisteredJournalIdList");
                PumpUntil(() => ids.Count == 1);
                // the registration moved the once-only reserve on: registered today, no next date (no longer due)
                BEReserve reserve = CPReserveFactory.Create().Get(callerId, 1, false).Target;
                Assert.Equal(new[] { today, 0 }, new[] { (int)reserve.LastRegistDate, (int)reserve.ScheduledDate });
                // and A210 reread it: with no reserve left due the 予約伝票 list does not come back offering 0001
                Assert.DoesNotContain(asked, text => text.StartsWith("予約伝票"));
                Part004AllocTests.AnswerYes(() => form.Close());
                Assert.True(form.IsDisposed);
                notice.Close();
            });
        }

        /// <summary>
        /// A210: the user clicks the 借方科目 cell's reference button, picks 701 in the 勘定科目 list (modeless) and presses
        /// OK: the cell takes the account (the hidden list carried nothing back).
        /// </summary>
        [Fact]
        public void A210TakesTheAccountPickedInTheAccountList()
        {
            InCompany("振替004k", (host, callerId) =>
            {
                TORMETO.Acc.Client.Journal.A210.MainForm form = null;
                List<string> dialogs = Part001Tests.AnswerDialogs(() =>
                {
                    form = Part008Tests.Launch<TORMETO.Acc.Client.Journal.A210.MainForm>(host, "A210", callerId + ";ProgramId=A210");
                    PumpUntil(() => form.IsDisposed || form.Controller.State == TORMETO.Acc.ClTools.JournalClientState.New);
                });
                Assert.Empty(dialogs);
                var table = (TORMETO.Controls.TormetoView)Field(form, "Table");
                var list = (TORMETO.Acc.UIParts.Dialogs.AccRefDialog<TORMETO.Acc.UIParts.Dialogs.BERefEntityEx>)Field(form, "RefDialogEx");
                dialogs = Part001Tests.AnswerDialogs(() =>
                {
                    form.ActiveControl = table;
                    Application.DoEvents();
                    Assert.True(table.SetCellFocus(0, "DrKmkCode"));
                    ((Button)table.RefButton).PerformClick();
                    PumpUntil(() => list.Visible);
                    PickAndOk(list, "701");
                    PumpUntil(() => !list.Visible);
                });
                Assert.Empty(dialogs);
                Assert.Equal("701", table.GetFormatCellString(0, "DrKmkCode"));
                Part004AllocTests.Answer("No", () => form.Close());
            });
        }

        /// <summary>
        /// Opens A210 from the menu: in its grid's line no two cells of a column lie on one another (the 税区分 code and name
        /// were drawn at one place), read through the rectangles the grid paints and places its editor by. The places the
        /// first commit's layouts share stay shared: 補助 and 中科目 (one of them is enabled for an account) and the 摘要 code
        /// typed on the label and internal-transfer icons.
        /// </summary>
        [Fact]
        public void A210GridCellsDoNotOverlap()
        {
            InCompany("振替004g", (host, callerId) =>
            {
                TORMETO.Acc.Client.Journal.A210.MainForm form = null;
                List<string> dialogs = Part001Tests.AnswerDialogs(() =>
                {
                    form = Part008Tests.Launch<TORMETO.Acc.Client.Journal.A210.MainForm>(host, "A210", callerId + ";ProgramId=A210");
                    PumpUntil(() => form.IsDisposed || form.Controller.State == TORMETO.Acc.ClTools.JournalClientState.New);
                });
                Assert.Empty(dialogs);
                var table = (TORMETO.Controls.TormetoView)Field(form, "Table");
                var overlaps = new List<string>();
                foreach (TORMETO.Controls.TormetoColumn column in table.BodyColumns)
                {
                    // A blank cell's name carries a running number: it counts as "Blank".
                    var cells = column.Cells.Cast<TORMETO.Controls.TormetoCell>()
                        .Select(cell => new { Name = cell.Name.StartsWith("Blank") ? "Blank" : cell.Name, Bounds = table.GetCellRectangle(0, cell.Name) }).ToList();
                    overlaps.AddRange(cells.SelectMany((a, i) => cells.Skip(i + 1).Where(b => a.Bounds.IntersectsWith(b.Bounds)).Select(b => a.Name + "/" + b.Name)));
                }
                Close(form);
                Assert.Equal(new[] { "DrHojoCode/DrCyuCode", "RemCode/Blank", "RemCode/Label", "RemCode/InTranName", "CrHojoCode/CrCyuCode" }, overlaps);
            });
        }

        /// <summary>
        /// A210: the user types a slip (消耗品費 with its 補助 文具店 / 現金 2,200, 摘要 事務用品の購入), registers it, presses F9
        /// (印刷等), chooses PDFファイル and gives the file's name: the PDF shows the slip's accounts, 補助, amount, 摘要 and total.
        /// </summary>
        [Fact]
        public void A210PrintsItsRegisteredSlipToAPdfFile()
        {
            InCompany("振替004p", (host, callerId) =>
            {
                Part004A280Tests.Sql(host, Hojo701);
                var form = OpenA210(host, callerId);
                ((TORMETO.Acc.UIParts.Date.AccLabeledDate)Field(form, "LabeledDate")).IntDate = (IntDate)20240420;
                var table = (TORMETO.Controls.TormetoView)Field(form, "Table");
                Assert.Empty(Part001Tests.AnswerDialogs(() =>
                {
                    form.ActiveControl = table;
                    Application.DoEvents();
                    TypeLine(table, 0, new Dictionary<string, string> { { "DrMoney", "2200" }, { "DrKmkCode", "701" }, { "DrHojoCode", "011" }, { "RemText", "事務用品の購入" }, { "CrKmkCode", "101" } });
                }));
                var commands = (TORMETO.Controls.TormetoCommandManager)Field(form, "CommandManager");
                List<string> dialogs = Part004AllocTests.AnswerYes(() => commands.Execute((TORMETO.Controls.TormetoCommandItem)Field(form, "CommandItemSave")));
                Assert.True(((List<int>)Field(form.Controller, "RegisteredJournalIdList")).Count == 1, string.Join(" / ", dialogs));

                string pdf = Path.Combine(Path.GetTempPath(), "A210-" + Guid.NewGuid().ToString("N") + ".pdf");
                // 設定 → 終了時に振替伝票を発行する (which 印刷等 needs) ticked; untouched if it already is.
                var whenClose = (TORMETO.Controls.TormetoCommandItem)Field(form, "CommandItemPrintWhenClose");
                bool ticked = (bool)Field(form.Controller, "IsClosingOutput");
                if (!ticked)
                {
                    commands.Execute(whenClose);
                }
                commands.UpdateCommands();   // (what the form's idle time does: 印刷等 is enabled)
                // 正式印刷の設定 (before the slips print): 印刷.
                dialogs = Part008BalanceTests.PrintToPdf(form, pdf, "印刷");
                Assert.True(File.Exists(pdf), string.Join(" / ", dialogs));
                string[] text = PdfText.Read(pdf).Split('\n');
                File.Delete(pdf);
                if (!ticked)
                {
                    commands.Execute(whenClose);
                }
                Close(form);
                Assert.Equal(new[] { "正式印刷の設定" }, dialogs);
                Assert.Equal(new[] { "701", "消耗品費004b", "011", "文具店", "事務用品の購入", "101", "現金004b", "合　　計" },
                    new[] { "701", "消耗品費004b", "011", "文具店", "事務用品の購入", "101", "現金004b", "合　　計" }.Where(text.Contains));
                Assert.Equal(4, text.Count(line => line == "2,200"));
            });
        }

        /// <summary>
        /// A210: a registered slip, 印刷等 (F9), プレビュー, OK: the slip's PDF is opened (here one message names it, no program
        /// opening it). 印刷等 again shows プレビュー with its 出力形式 chosen; PDFファイル with the file's name prints the slip to that file.
        /// </summary>
        [Fact]
        public void A210PrintsItsSlipAfterAPreview()
        {
            InCompany("振替004v", (host, callerId) =>
            {
                Part004A280Tests.Sql(host, Hojo701);
                var form = OpenA210(host, callerId);
                ((TORMETO.Acc.UIParts.Date.AccLabeledDate)Field(form, "LabeledDate")).IntDate = (IntDate)20240420;
                var table = (TORMETO.Controls.TormetoView)Field(form, "Table");
                Assert.Empty(Part001Tests.AnswerDialogs(() =>
                {
                    form.ActiveControl = table;
                    Application.DoEvents();
                    TypeLine(table, 0, new Dictionary<string, string> { { "DrMoney", "2200" }, { "DrKmkCode", "701" }, { "DrHojoCode", "011" }, { "CrKmkCode", "101" } });
                }));
                var commands = (TORMETO.Controls.TormetoCommandManager)Field(form, "CommandManager");
                List<string> dialogs = Part004AllocTests.AnswerYes(() => commands.Execute((TORMETO.Controls.TormetoCommandItem)Field(form, "CommandItemSave")));
                Assert.True(((List<int>)Field(form.Controller, "RegisteredJournalIdList")).Count == 1, string.Join(" / ", dialogs));
                var whenClose = (TORMETO.Controls.TormetoCommandItem)Field(form, "CommandItemPrintWhenClose");
                bool ticked = (bool)Field(form.Controller, "IsClosingOutput");
                if (!ticked)
                {
                    commands.Execute(whenClose);
                }
                commands.UpdateCommands();

                List<string> previewed = OutputWith(form, dialog => Choose(dialog, OutputMethodType.Screen, "ButtonOK"));
                string method = null;
                int format = -1;
                OutputWith(form, dialog =>
                {
                    method = Part004bTests.AllControls(dialog).OfType<TORMETO.UITools.OutputMethodHeader>().SelectMany(Part004bTests.AllControls).OfType<RadioButton>().Single(radio => radio.Checked).Text;
                    format = Part004bTests.AllControls(dialog).OfType<TORMETO.Acc.UIParts.CondSetting.AccComboBoxSetting>().Single(box => box.Name == "ComboBoxFormat").ComboBoxSelectedIndex;
                    Choose(dialog, dialog.SelectedOutputMethodType, "ButtonCancel");
                });
                string pdf = Path.Combine(Path.GetTempPath(), "A210-" + Guid.NewGuid().ToString("N") + ".pdf");
                dialogs = Part008BalanceTests.PrintToPdf(form, pdf, "印刷");
                bool printed = File.Exists(pdf);
                File.Delete(pdf);
                if (!ticked)
                {
                    commands.Execute(whenClose);
                }
                Close(form);
                Assert.Single(previewed, text => text.Contains("出力したファイルを開くプログラムがありません。"));
                Assert.Equal("プレビュー", method);
                Assert.Equal(0, format);
                Assert.True(printed, string.Join(" / ", dialogs));
            });
        }

        /// <summary>
        /// A210: a registered slip, 印刷等 (F9): the output dialog names each of its output methods by its text, プリンター among
        /// them; キャンセル closes it.
        /// </summary>
        [Fact]
        public void A210OutputDialogNamesThePrinter()
        {
            InCompany("振替004z", (host, callerId) =>
            {
                var form = OpenA210(host, callerId);
                ((TORMETO.Acc.UIParts.Date.AccLabeledDate)Field(form, "LabeledDate")).IntDate = (IntDate)20240420;
                var table = (TORMETO.Controls.TormetoView)Field(form, "Table");
                Assert.Empty(Part001Tests.AnswerDialogs(() =>
                {
                    form.ActiveControl = table;
                    Application.DoEvents();
                    TypeLine(table, 0, new Dictionary<string, string> { { "DrMoney", "2200" }, { "DrKmkCode", "701" }, { "CrKmkCode", "101" } });
                }));
                var commands = (TORMETO.Controls.TormetoCommandManager)Field(form, "CommandManager");
                List<string> dialogs = Part004AllocTests.AnswerYes(() => commands.Execute((TORMETO.Controls.TormetoCommandItem)Field(form, "CommandItemSave")));
                Assert.True(((List<int>)Field(form.Controller, "RegisteredJournalIdList")).Count == 1, string.Join(" / ", dialogs));
                var whenClose = (TORMETO.Controls.TormetoCommandItem)Field(form, "CommandItemPrintWhenClose");
                bool ticked = (bool)Field(form.Controller, "IsClosingOutput");
                if (!ticked)
                {
                    commands.Execute(whenClose);
                }
                commands.UpdateCommands();

                string[] methods = null;
                OutputWith(form, dialog =>
                {
                    methods = Part004bTests.AllControls(dialog).OfType<TORMETO.UITools.OutputMethodHeader>().SelectMany(Part004bTests.AllControls).OfType<RadioButton>().Select(radio => radio.Text).ToArray();
                    Choose(dialog, dialog.SelectedOutputMethodType, "ButtonCancel");
                });
                if (!ticked)
                {
                    commands.Execute(whenClose);
                }
                Close(form);
                Assert.Equal(new[] { "プレビュー", "プリンター", "PDFファイル", "テキストファイル" }, methods);
            });
        }

        /// <summary>In the output dialog: the output method chosen, then the button of that name pressed.</summary>
        internal static void Choose(TORMETO.UITools.TormetoOutputConditionDialog dialog, OutputMethodType method, string button)
        {
            dialog.SelectedOutputMethodType = method;
            dialog.BeginInvoke(new Action(Part004bTests.AllControls(dialog).OfType<Button>().Single(b => b.Name == button).PerformClick));
        }

        /// <summary>
        /// 印刷等 (F9), or <paramref name="press"/> if given: <paramref name="answer"/> answers the output dialog; any other dialog is
        /// noted and closed, but for one with a 印刷 button, whose title is noted and that button pressed. Returns what was noted once
        /// the output's progress has closed.
        /// </summary>
        internal static List<string> OutputWith(Form form, Action<TORMETO.UITools.TormetoOutputConditionDialog> answer, Action press = null)
        {
            var seen = new List<string>();
            var answered = new HashSet<Form>();
            using (var timer = new Timer { Interval = 50 })
            {
                timer.Tick += (sender, e) => Application.OpenForms.Cast<Form>().Where(f => f.Visible && f.Modal && !(f is TORMETO.UITools.WaitDialog) && answered.Add(f)).ToList().ForEach(f =>
                {
                    Button print = Part004bTests.AllControls(f).OfType<Button>().FirstOrDefault(b => b.Text == "印刷");
                    if (f is TORMETO.UITools.TormetoOutputConditionDialog)
                    {
                        answer((TORMETO.UITools.TormetoOutputConditionDialog)f);
                    }
                    else if (print != null)
                    {
                        seen.Add(f.Text);
                        f.BeginInvoke(new Action(print.PerformClick));
                    }
                    else
                    {
                        seen.Add(f.Text + ": " + f.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance)?.GetValue(f));
                        f.Close();
                    }
                });
                timer.Start();
                (press ?? (() => Assert.True(Part004bTests.AllControls(form).OfType<TORMETO.Controls.TormetoFunctionBar>().Single().ProcessFunctionKey(Keys.F9))))();
                PumpUntil(() => !Application.OpenForms.OfType<TORMETO.UITools.WaitDialog>().Any());
                for (DateTime until = DateTime.Now.AddSeconds(1); DateTime.Now < until; System.Threading.Thread.Sleep(10))
                {
                    Application.DoEvents();
                }
            }
            return seen;
        }
    }
}
