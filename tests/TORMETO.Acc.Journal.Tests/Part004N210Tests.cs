using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using TORMETO.Acc.BusinessEntity;
using TORMETO.Acc.ClientProxy;
using TORMETO.BaseFramework;
using TORMETO.BaseFramework.Menu;
using Xunit;

namespace TORMETO.Acc.Journal.Tests
{
    /// <summary>
    /// Part 004: N210 (配賦仕訳入力) and A280 (配賦伝票入力), the allocation slip programs, opened from the launcher's menu.
    /// </summary>
    public class Part004N210Tests
    {
        private static object Field(object target, string name)
        {
            for (Type type = target.GetType(); type != null; type = type.BaseType)
            {
                PropertyInfo property = type.GetProperty(name, BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.DeclaredOnly);
                if (property != null)
                {
                    return property.GetValue(target);
                }
                FieldInfo field = type.GetField(name, BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.DeclaredOnly);
                if (field != null)
                {
                    return field.GetValue(target);
                }
            }
            throw new MissingMemberException(target.GetType().Name, name);
        }

        /// <summary>A company with a source account (共通費), a destination account (本社費), two business units and a tax class.</summary>
        private static string Seed(int areaUserId)
        {
            int year = (int)IntDate.Today / 10000;
            string sql = Part004bTests.InsertRow("TrialBalanceHeader", new Dictionary<string, object> { { "Id", 1 }, { "Name", "試算表004d" }, { "ProductType", 0 }, { "LayoutPattern", 0 } })
                + Part004bTests.InsertRow("KmkAttribute", new Dictionary<string, object> { { "Id", 1 }, { "ProductType", 0 }, { "Pattern", 0 }, { "LinkNumber", 100100 }, { "Name", "経費" }, { "DrCrMode", 1 }, { "ExpansionParameter", 0x10 } })
                + Part004bTests.InsertRow("Kmk", new Dictionary<string, object> { { "Id", 10 }, { "KmkAttributeLinkNumber", 100100 }, { "Code", "101" }, { "ExtendedCode", "101" }, { "Name", "共通費004d" }, { "DrCrMode", 1 }, { "UseMode", 0 }, { "DrTaxClassId", 1 }, { "CrTaxClassId", 1 } })
                + Part004bTests.InsertRow("Kmk", new Dictionary<string, object> { { "Id", 11 }, { "KmkAttributeLinkNumber", 100100 }, { "Code", "102" }, { "ExtendedCode", "102" }, { "Name", "本社費004d" }, { "DrCrMode", 1 }, { "UseMode", 0 }, { "DrTaxClassId", 1 }, { "CrTaxClassId", 1 } })
                + Part004bTests.InsertRow("Bu", new Dictionary<string, object> { { "Id", 1 }, { "MgrId", 1 }, { "Code", "001" }, { "ExtendedCode", "001" }, { "Name", "本社004d" } })
                + Part004bTests.InsertRow("Bu", new Dictionary<string, object> { { "Id", 2 }, { "MgrId", 1 }, { "Code", "002" }, { "ExtendedCode", "002" }, { "Name", "支社004d" } })
                + Part004bTests.InsertRow("TaxClass", new Dictionary<string, object> { { "Id", 1 }, { "Code", "0" }, { "Name", "対象外" }, { "PriorId", 1 }, { "DisplayMode", 1 } });
            for (int month = 0; month < 12; month++)
            {
                var from = new DateTime(year, 1, 1).AddMonths(month);
                sql += Part004bTests.InsertRow("MonthRange", new Dictionary<string, object> { { "Id", month + 1 }, { "Month", from.Month }, { "FromDate", from.Year * 10000 + from.Month * 100 + 1 },
                    { "ToDate", (int)new IntDate(from.AddMonths(1).AddDays(-1)) }, { "State", 1 }, { "OrderNumber", month + 1 } });
            }
            return sql;
        }

        /// <summary>
        /// Runs the action with a timer that answers the dialogs it opens: the program's condition dialog is handed to
        /// <paramref name="fill"/> a few ticks after it is shown (it builds its pages first) and its OK button pressed (without a
        /// <paramref name="fill"/> the user cancels it); A280's batch setting dialog gets the date ticked and OK; any other
        /// dialog (a message, a result dialog) is recorded and answered by its first button ("はい"/"OK") or closed.
        /// Errors raised on the UI thread are recorded too.
        /// </summary>
        private static List<string> Answering(Action<Form> fill, Action action)
        {
            var seen = new List<string>();
            var ticks = new Dictionary<Form, int>();
            System.Threading.ThreadExceptionEventHandler failed = (sender, e) => seen.Add(e.Exception.ToString());
            Application.ThreadException += failed;
            using (var timer = new Timer { Interval = 50 })
            {
                timer.Tick += (sender, e) =>
                {
                    foreach (Form dialog in Application.OpenForms.Cast<Form>().Where(open => open.Modal && open.Visible && !(open is TORMETO.UITools.WaitDialog)).Reverse().Take(1).ToList())
                    {
                        int count;
                        ticks[dialog] = count = (ticks.TryGetValue(dialog, out count) ? count : 0) + 1;
                        bool isCondition = dialog.GetType().Name.StartsWith("AllocationConditionDialog");
                        if (isCondition || dialog.GetType().Name == "AllocationBatchSettingDialog")
                        {
                            if (count == 5)
                            {
                                seen.Add(dialog.Text);
                                if (isCondition && fill == null)
                                {
                                    ((Button)Field(dialog, "ButtonCancel")).PerformClick();
                                    continue;
                                }
                                if (isCondition) fill(dialog);
                                // the batch setting (A280's calculation opens it): the user ticks the date to set
                                else ((CheckBox)Field(dialog, "CheckBoxDate")).Checked = true;
                                // pressed once the tick is over (a message the dialog shows then is answered by the next ticks)
                                dialog.BeginInvoke(new Action(((Button)Field(dialog, "ButtonOK")).PerformClick));
                            }
                            continue;
                        }
                        object text = dialog.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance)?.GetValue(dialog);
                        seen.Add(dialog.Text + ": " + (text ?? string.Join(" ", Part004bTests.AllControls(dialog).Select(c => c.Text))));
                        Button first = Part004bTests.AllControls(dialog).OfType<Button>().FirstOrDefault(b => b.Text.StartsWith("はい") || b.Text.StartsWith("Yes") || b.Text == "OK");
                        if (first != null) first.PerformClick(); else dialog.Close();
                    }
                };
                timer.Start();
                try
                {
                    action();
                }
                catch (Exception e) when (seen.Count > 0)
                {
                    throw new Exception(string.Join(" / ", seen), e);
                }
                finally
                {
                    Application.ThreadException -= failed;
                }
            }
            return seen;
        }

        /// <summary>Lets the program's posted work run (its OnShown opens the condition dialog) until <paramref name="done"/> holds.</summary>
        private static void PumpUntil(Func<bool> done)
        {
            DateTime limit = DateTime.Now.AddSeconds(60);
            while (!done() && DateTime.Now < limit)
            {
                Application.DoEvents();
                System.Threading.Thread.Sleep(20);
            }
        }

        /// <summary>
        /// One company holding only the trial-balance header of its own layout and product type serves A160, N210 and A280:
        /// A160 lists its allocation pattern, and N210's and A280's condition dialogs open whole (their 閉じる ends the program).
        /// </summary>
        [Fact]
        public void A160N210AndA280RunOnTheCompanysOwnTrialBalanceHeader()
        {
            Part004bTests.InCompany("配賦試算表004d", areaUserId => Seed(areaUserId) + "UPDATE comp SET bumanagemode = 1;"
                + Part004bTests.InsertRow("AllocationPattern", new Dictionary<string, object> { { "Id", 1 }, { "Code", "0001" }, { "Name", "共通費004d" } }), (host, callerId) =>
            {
                typeof(ApplicationManager).GetProperty("LogOnUser").SetValue(host.Manager, new BECommonSystemUser { UserId = Part006Tests.AdminId });
                var a160 = Part008Tests.Launch<TORMETO.Acc.Client.Journal.A160.MainForm>(host, "A160", callerId + ";ProgramId=A160");
                Assert.Equal("0001", Assert.Single((List<BEAllocationPattern>)Field(a160.Controller, "Entities")).Code);
                Part004AllocTests.Answer("No", () => a160.Close());
                Form n210 = null, a280 = null;
                List<string> seen = Answering(null, () =>
                {
                    n210 = Part008Tests.Launch<TORMETO.Acc.Client.Journal.N210.MainForm>(host, "N210", callerId + ";ProgramId=N210");
                    PumpUntil(() => n210.IsDisposed);
                    a280 = Part008Tests.Launch<TORMETO.Acc.Client.Journal.A280.MainForm>(host, "A280", callerId + ";ProgramId=A280");
                    PumpUntil(() => a280.IsDisposed);
                });
                Assert.True(n210.IsDisposed && a280.IsDisposed && seen.SequenceEqual(new[] { "条件指示", "条件指示" }), string.Join(" / ", seen));
            });
        }

        /// <summary>
        /// N210 (配賦仕訳入力) opened from the launcher's menu: its condition dialog takes the source (debit 共通費 10,000, credit
        /// 本社費, in 本部, allocated by manual ratio on the debit side), the form shows one destination line a business unit of 本部; with the
        /// ratios 3:1 the amounts are 7,500 and 2,500, and saving registers the allocation slip with those lines.
        /// </summary>
        [Fact]
        public void N210AllocatesTheSourceByRatioAndRegistersTheSlip()
        {
            Part004bTests.InCompany("配賦仕訳004d", areaUserId => Seed(areaUserId) + "UPDATE comp SET bumanagemode = 1;", (host, callerId) =>
            {
                typeof(ApplicationManager).GetProperty("LogOnUser").SetValue(host.Manager, new BECommonSystemUser { UserId = Part006Tests.AdminId });
                TORMETO.Acc.Client.Journal.N210.MainForm form = null;
                List<string> seen = Answering(dialog =>
                {
                    // what the user types into the source line of the condition dialog
                    var source = (BEInputAllocation)Field(dialog, "m_BEInputAllocation");
                    source.DrKmkId = 10; source.DrBuId = 1; source.DrTaxClassId = 1; source.DrMoney = 10000m;
                    source.CrKmkId = 11; source.CrBuId = 1; source.CrTaxClassId = 1; source.CrMoney = 10000m;
                    source.Summary = "共通費配賦004d";
                }, () =>
                {
                    form = Part008Tests.Launch<TORMETO.Acc.Client.Journal.N210.MainForm>(host, "N210", callerId + ";ProgramId=N210");
                    PumpUntil(() => form.IsDisposed || form.Controller.State == TORMETO.Acc.ClTools.JournalClientState.New);
                });
                Assert.True(!form.IsDisposed && form.Controller.State == TORMETO.Acc.ClTools.JournalClientState.New, string.Join(" / ", seen));
                var lines = (List<BEInputSlipAllocationData>)Field(form, "m_DataList");
                Assert.Equal(new[] { 1, 2 }, lines.Select(line => line.BuId));
                // the ratios typed into the destination lines' 比率(事業) cells
                MethodInfo setRatio = form.GetType().GetMethod("SetBuRatio", BindingFlags.NonPublic | BindingFlags.Instance);
                setRatio.Invoke(form, new object[] { 0, 3m, true });
                setRatio.Invoke(form, new object[] { 1, 1m, true });
                Assert.Equal(new[] { "7500:7500", "2500:2500" }, lines.Select(line => line.DrMoney.ToString("0") + ":" + line.CrMoney.ToString("0")));

                seen = Answering(null, () => form.GetType().GetMethod("OnSave", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(form, new object[] { true }));
                // the user confirms, the result dialog names the slip, and the condition dialog comes back for the next one
                Assert.True(seen.Count == 3 && seen[1].Contains("次の伝票を登録しました") && seen[2] == "条件指示", string.Join(" / ", seen));
                BEInputSlipAllocation found = Assert.Single(CPJournalAllocationFactory.Create().Find(callerId + ";ProgramId=N210", new BEInputSlipAllocationCondition { KmkId = 10 }).Target);
                Assert.Equal(new object[] { 10000m, "共通費配賦004d" }, new object[] { found.Money, found.Summary });
                var read = CPJournalAllocationFactory.Create().Get(callerId + ";ProgramId=N210", found.Id, false);
                Assert.Equal(new[] { "1:10:7500", "2:10:2500" }, read.Target.DataList.Select(line => line.BuId + ":" + line.DrKmkId + ":" + line.DrMoney.ToString("0")));
                Answering(null, () => form.Close());
            });
        }

        /// <summary>
        /// N210 with 部門管理 on, the source amount typed through the condition dialog's grid as a user does: the user clicks
        /// 借方金額, types 10,000 into its cell editor and presses Enter (the dialog then enables the cells of the line, the
        /// department cells among them); the rest of the source is given and OK pressed; the form shows the destination lines
        /// of the source typed.
        /// </summary>
        [Fact]
        public void N210TakesTheAmountTypedIntoItsConditionDialogsGrid()
        {
            Part004bTests.InCompany("配賦仕訳004g", areaUserId => Seed(areaUserId) + "UPDATE comp SET bumanagemode = 1;", (host, callerId) =>
            {
                typeof(ApplicationManager).GetProperty("LogOnUser").SetValue(host.Manager, new BECommonSystemUser { UserId = Part006Tests.AdminId });
                TORMETO.Acc.Client.Journal.N210.MainForm form = null;
                string moved = null;
                List<string> seen = Answering(dialog =>
                {
                    var table = (TORMETO.Controls.TormetoView)Field(dialog, "Table");
                    System.Drawing.Rectangle cell = table.GetCellRectangle(0, "DrMoney");
                    typeof(Control).GetMethod("OnMouseDown", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(table,
                        new object[] { new MouseEventArgs(MouseButtons.Left, 1, cell.X + cell.Width / 2, cell.Y + cell.Height / 2, 0) });
                    table.Controls.OfType<TextBox>().Single().Text = "10000";
                    typeof(TORMETO.Controls.TormetoView).GetMethod("ProcessDialogKey", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(table, new object[] { Keys.Enter });
                    moved = table.InputName;
                    var source = (BEInputAllocation)Field(dialog, "m_BEInputAllocation");
                    source.DrKmkId = 10; source.DrBuId = 1; source.DrTaxClassId = 1;
                    source.CrKmkId = 11; source.CrBuId = 1; source.CrTaxClassId = 1; source.CrMoney = source.DrMoney;
                    source.Summary = "共通費配賦004g";
                }, () =>
                {
                    form = Part008Tests.Launch<TORMETO.Acc.Client.Journal.N210.MainForm>(host, "N210", callerId + ";ProgramId=N210");
                    PumpUntil(() => form.IsDisposed || form.Controller.State == TORMETO.Acc.ClTools.JournalClientState.New);
                });
                Assert.True(!form.IsDisposed && form.Controller.State == TORMETO.Acc.ClTools.JournalClientState.New, string.Join(" / ", seen));
                Assert.NotEqual("DrMoney", moved);
                var lines = (List<BEInputSlipAllocationData>)Field(form, "m_DataList");
                Assert.Equal(new[] { 1, 2 }, lines.Select(line => line.BuId));
                var typed = (BEInputAllocation)Field(form.Controller, "m_BEInputAllocation");
                Assert.Equal(new object[] { 10000m, "共通費配賦004g" }, new object[] { typed.DrMoney, typed.Summary });
                // the slip is left unregistered: closing asks to register it, and いいえ closes the form
                Part004AllocTests.Answer("No", () => form.Close());
                Assert.True(form.IsDisposed);
            });
        }

        /// <summary>
        /// Opens N210 on the source 共通費 10,000 of 本部 (its condition dialog given the source and OK pressed): the form shows
        /// a destination line for each business unit, 001 and 002; the user is in line 1's 部門.
        /// </summary>
        private static TORMETO.Controls.TormetoView OpenOnTwoLines(LauncherHost host, string callerId, out TORMETO.Acc.Client.Journal.N210.MainForm form)
        {
            typeof(ApplicationManager).GetProperty("LogOnUser").SetValue(host.Manager, new BECommonSystemUser { UserId = Part006Tests.AdminId });
            TORMETO.Acc.Client.Journal.N210.MainForm opened = null;
            List<string> seen = Answering(dialog =>
            {
                var source = (BEInputAllocation)Field(dialog, "m_BEInputAllocation");
                source.DrKmkId = 10; source.DrBuId = 1; source.DrTaxClassId = 1; source.DrMoney = 10000m;
                source.CrKmkId = 11; source.CrBuId = 1; source.CrTaxClassId = 1; source.CrMoney = 10000m;
            }, () =>
            {
                opened = Part008Tests.Launch<TORMETO.Acc.Client.Journal.N210.MainForm>(host, "N210", callerId + ";ProgramId=N210");
                PumpUntil(() => opened.IsDisposed || opened.Controller.State == TORMETO.Acc.ClTools.JournalClientState.New);
            });
            Assert.True(!opened.IsDisposed && opened.Controller.State == TORMETO.Acc.ClTools.JournalClientState.New, string.Join(" / ", seen));
            form = opened;
            var table = (TORMETO.Controls.TormetoView)Field(form, "TableAllocationDestination");
            table.Focus();
            Assert.True(table.SetCellFocus(0, "MainBuCode"));
            return table;
        }

        /// <summary>Presses Enter in the grid's cell editor (the editor hands it to the grid).</summary>
        private static List<string> Enter(TORMETO.Controls.TormetoView table)
        {
            return Answering(null, () => typeof(Control).GetMethod("ProcessDialogKey", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(table, new object[] { Keys.Enter }));
        }

        /// <summary>N210 allocated on the debit side (配賦科目 借方, the default): the source row shows both sides, 借方 101 10,000 beside 貸方 102 10,000.</summary>
        [Fact]
        public void N210ShowsBothSidesOfADebitSource()
        {
            Part004bTests.InCompany("配賦借方004s", areaUserId => Seed(areaUserId) + "UPDATE comp SET bumanagemode = 1;", (host, callerId) =>
            {
                TORMETO.Acc.Client.Journal.N210.MainForm form;
                OpenOnTwoLines(host, callerId, out form);
                var view = (TORMETO.Controls.TormetoView)Field(form, "ViewAllocationSource");
                string[] shown = new[] { "DrKmkCode", "DrMoney", "CrKmkCode", "CrMoney" }.Select(name => view.GetFormatCellString(0, name)).ToArray();
                Part004AllocTests.Answer("No", () => form.Close());
                Assert.Equal(new[] { "101", "10,000", "102", "10,000" }, shown);
            });
        }

        /// <summary>
        /// N210's destination table built a second time on the open form (its InitializeTable called again): the foot row holds
        /// one column a total, not the first build's columns with the second's added after them.
        /// </summary>
        [Fact]
        public void N210TableBuiltAgainKeepsOneFootColumnATotal()
        {
            Part004bTests.InCompany("配賦仕訳004f", areaUserId => Seed(areaUserId) + "UPDATE comp SET bumanagemode = 1;", (host, callerId) =>
            {
                TORMETO.Acc.Client.Journal.N210.MainForm form;
                var table = OpenOnTwoLines(host, callerId, out form);
                int built = table.FootRow.Columns.Count;
                form.InitializeTable();
                string[] names = table.FootRow.Columns.Select(column => column.Name).ToArray();
                Part004AllocTests.Answer("No", () => form.Close());
                Assert.Equal(new object[] { built, names.Distinct().Count() }, new object[] { names.Length, names.Length });
            });
        }

        /// <summary>N210: the user types 999 (no such 部門) into line 1's 部門 and presses Enter: the cursor stays there with 999 selected.</summary>
        [Fact]
        public void N210KeepsAWrongDepartmentCodeSelected()
        {
            Part004bTests.InCompany("配賦仕訳004w", areaUserId => Seed(areaUserId) + "UPDATE comp SET bumanagemode = 1;", (host, callerId) =>
            {
                TORMETO.Acc.Client.Journal.N210.MainForm form;
                var table = OpenOnTwoLines(host, callerId, out form);
                TextBox editor = table.Controls.OfType<TextBox>().Single();
                editor.Text = "999";
                List<string> seen = Enter(table);
                var at = new object[] { table.InputRow, table.InputName, editor.Visible, editor.Text, editor.SelectedText };
                Part004AllocTests.Answer("No", () => form.Close());
                Assert.Empty(seen);
                Assert.Equal(new object[] { 0, "MainBuCode", true, "999", "999" }, at);
            });
        }

        /// <summary>N210: the user empties line 2's 部門 (002) and presses Enter: the line takes line 1's 部門 001.</summary>
        [Fact]
        public void N210CarriesTheLineAboveIntoAnEmptiedDepartment()
        {
            Part004bTests.InCompany("配賦仕訳004o", areaUserId => Seed(areaUserId) + "UPDATE comp SET bumanagemode = 1;", (host, callerId) =>
            {
                TORMETO.Acc.Client.Journal.N210.MainForm form;
                var table = OpenOnTwoLines(host, callerId, out form);
                Assert.True(table.SetCellFocus(1, "MainBuCode"));
                table.Controls.OfType<TextBox>().Single().Text = string.Empty;
                List<string> seen = Enter(table);
                var taken = new object[] { table.GetFormatCellString(1, "MainBuCode"), ((List<BEInputSlipAllocationData>)Field(form, "m_DataList"))[1].BuId };
                Part004AllocTests.Answer("No", () => form.Close());
                Assert.Empty(seen);
                Assert.Equal(new object[] { "001", 1 }, taken);
            });
        }

        /// <summary>
        /// N210: the user types the ratios 3 and 1 into the 比率 cells of the two lines (001, 002) and saves with F12; then F6 (検索),
        /// 検索実行 and 詳細 show the saved slip, F7 (修正), 1 into both 比率 cells and F12, answered はい: the slip holds 5,000 / 5,000 and the form
        /// shows it for reference again.
        /// </summary>
        [Fact]
        public void N210SavesTheRatiosChangedInASavedSlip()
        {
            Part004bTests.InCompany("配賦仕訳004m", areaUserId => Seed(areaUserId) + "UPDATE comp SET bumanagemode = 1;", (host, callerId) =>
            {
                TORMETO.Acc.Client.Journal.N210.MainForm form;
                var table = OpenOnTwoLines(host, callerId, out form);
                Action<string, string> typeRatios = (first, second) =>
                {
                    foreach (var typed in new[] { Tuple.Create(0, first), Tuple.Create(1, second) })
                    {
                        Assert.True(table.SetCellFocus(typed.Item1, "RatioBu"));
                        table.Controls.OfType<TextBox>().Single().Text = typed.Item2;
                        Enter(table);
                    }
                };
                typeRatios("3", "1");
                List<string> seen = Answering(null, () => Part004A1D0Tests.Press(form, Keys.F12));
                Assert.True(seen.Any(text => text.Contains("次の伝票を登録しました")), string.Join(" / ", seen));
                seen = Answering(dialog => ((Button)Field(dialog, "ButtonBeginSearch")).PerformClick(), () => Part004A1D0Tests.Press(form, Keys.F6));
                Assert.Equal(TORMETO.Acc.ClTools.JournalClientState.Refer, form.Controller.State);
                Part004A1D0Tests.Press(form, Keys.F7);
                typeRatios("1", "1");
                seen = Answering(null, () => Part004A1D0Tests.Press(form, Keys.F12));
                var state = form.Controller.State;
                string n210 = callerId + ";ProgramId=N210";
                BEInputSlipAllocation found = Assert.Single(CPJournalAllocationFactory.Create().Find(n210, new BEInputSlipAllocationCondition { KmkId = 10 }).Target);
                var read = CPJournalAllocationFactory.Create().Get(n210, found.Id, false).Target;
                Part004AllocTests.Answer("No", () => form.Close());
                Assert.True(seen.Any(text => text.Contains("修正しますか")), string.Join(" / ", seen));
                Assert.Equal(TORMETO.Acc.ClTools.JournalClientState.Refer, state);
                Assert.Equal(new[] { "1:5000", "2:5000" }, read.DataList.Select(line => line.BuId + ":" + line.DrMoney.ToString("0")));
                Assert.True(form.IsDisposed);
            });
        }

        /// <summary>
        /// N210, both source accounts carrying 10%: the condition dialog's 税計算 box offers 税計算しない, 内税 and 外税 once each; the
        /// user picks 内税 for 共通費 11,000 and 外税 for 本社費 10,000, allocated on the credit side: the source shows ( 1,000 and
        /// > 1,000, and with the ratios 1 and 1 F12 stores 共通費 5,500 with 500 inside (mode 1) / 本社費 5,000 + 500 (mode 2) twice.
        /// </summary>
        [Fact]
        public void N210ComputesTheInnerAndOuterTaxPickedInItsConditionDialog()
        {
            Part004bTests.InCompany("配賦内税004t", areaUserId => Seed(areaUserId) + "UPDATE comp SET bumanagemode = 1;" + Part004bTests.InsertRow("TaxClass", new Dictionary<string, object>
                { { "Id", 2 }, { "Code", "Q1" }, { "Name", "課税仕入10%" }, { "Rate", 0.1m }, { "InvoiceTransitionalApplicableDeductionRate", 1m }, { "DisplayMode", 1 }, { "DrCrMode", 1 } }), (host, callerId) =>
            {
                typeof(ApplicationManager).GetProperty("LogOnUser").SetValue(host.Manager, new BECommonSystemUser { UserId = Part006Tests.AdminId });
                TORMETO.Acc.Client.Journal.N210.MainForm form = null;
                string[] offered = null;
                List<string> seen = Answering(dialog =>
                {
                    var source = (BEInputAllocation)Field(dialog, "m_BEInputAllocation");
                    source.DrKmkId = 10; source.DrBuId = 1; source.DrTaxClassId = 2; source.DrMoney = 11000m;
                    source.CrKmkId = 11; source.CrBuId = 1; source.CrTaxClassId = 2; source.CrMoney = 10000m;
                    ((TORMETO.Controls.TormetoMultiRadioButton)Field(dialog, "MultiRadioButtonDrCr")).RadioButtons[1].Checked = true;
                    var box = ((TORMETO.Controls.TormetoLabeledComboBox)Field(dialog, "LabeledComboBoxDrTaxCalcMode")).ComboBox;
                    offered = box.Items.Cast<object>().Select(box.GetItemText).ToArray();
                    box.SelectedIndex = 1;
                    ((TORMETO.Controls.TormetoLabeledComboBox)Field(dialog, "LabeledComboBoxCrTaxCalcMode")).ComboBox.SelectedIndex = 2;
                }, () =>
                {
                    form = Part008Tests.Launch<TORMETO.Acc.Client.Journal.N210.MainForm>(host, "N210", callerId + ";ProgramId=N210");
                    PumpUntil(() => form.IsDisposed || form.Controller.State == TORMETO.Acc.ClTools.JournalClientState.New);
                });
                Assert.True(!form.IsDisposed && form.Controller.State == TORMETO.Acc.ClTools.JournalClientState.New, string.Join(" / ", seen));
                Assert.Equal(new[] { "0:税計算しない", "1:内税自動計算", "2:外税自動計算" }, offered);
                var view = (TORMETO.Controls.TormetoView)Field(form, "ViewAllocationSource");
                Assert.Equal(new[] { "(", "1,000", ">", "1,000" }, new[] { "DrTaxCalcMode", "DrTaxMoney", "CrTaxCalcMode", "CrTaxMoney" }.Select(name => view.GetFormatCellString(0, name)));
                var table = (TORMETO.Controls.TormetoView)Field(form, "TableAllocationDestination");
                table.Focus();
                foreach (int row in new[] { 0, 1 })
                {
                    Assert.True(table.SetCellFocus(row, "RatioBu"));
                    table.Controls.OfType<TextBox>().Single().Text = "1";
                    Enter(table);
                }
                Assert.Equal("50", table.GetFormatCellString(0, "CrPercent"));
                seen = Answering(null, () => Part004A1D0Tests.Press(form, Keys.F12));
                string n210 = callerId + ";ProgramId=N210";
                BEInputSlipAllocation found = Assert.Single(CPJournalAllocationFactory.Create().Find(n210, new BEInputSlipAllocationCondition { KmkId = 11 }).Target);
                var read = CPJournalAllocationFactory.Create().Get(n210, found.Id, false).Target;
                Part004AllocTests.Answer("No", () => form.Close());
                Assert.True(seen.Any(text => text.Contains("次の伝票を登録しました")), string.Join(" / ", seen));
                Assert.Equal(new[] { 1000m, 1000m }, new[] { read.DrTaxMoney, read.CrTaxMoney });
                Assert.Equal(new[] { "10:5500:500:1/11:5000:500:2", "10:5500:500:1/11:5000:500:2" }, read.DataList.Select(line => line.DrKmkId + ":" + line.DrMoney.ToString("0") + ":"
                    + line.DrTaxMoney.ToString("0") + ":" + (int)line.DrTaxCalcMode + "/" + line.CrKmkId + ":" + line.CrMoney.ToString("0") + ":" + line.CrTaxMoney.ToString("0") + ":" + (int)line.CrTaxCalcMode));
            });
        }

        /// <summary>
        /// N210: on its condition dialog's 配賦検索 page the user types 999 (no such account) into 配賦元科目, Tab, and clicks 検索実行:
        /// the box's own message names the code; then 101 (共通費), Tab, 検索実行: the box keeps 101 and the search is made for it.
        /// </summary>
        [Fact]
        public void N210SearchRefusesAnUnknownSourceAccountAndSearchesAKnownOne()
        {
            Part004bTests.InCompany("配賦検索004u", areaUserId => Seed(areaUserId) + "UPDATE comp SET bumanagemode = 1;", (host, callerId) =>
            {
                typeof(ApplicationManager).GetProperty("LogOnUser").SetValue(host.Manager, new BECommonSystemUser { UserId = Part006Tests.AdminId });
                Form form = null;
                object[] searched = null;
                List<string> seen = Answering(dialog =>
                {
                    ((TabControl)Field(dialog, "TabControl")).SelectedTab = (TabPage)Field(dialog, "TabPageSearch");
                    var kmk = Part004bTests.AllControls((Control)Field(dialog, "CodeSettingMgrBuKmk")).OfType<TORMETO.Acc.UIParts.CodeSet.AccCodeSet>().Single(box => box.Name == "CodeSetKmk");
                    var search = (Button)Field(dialog, "ButtonBeginSearch");
                    Action<string> type = text =>
                    {
                        kmk.CodeTextBox.Focus();
                        kmk.CodeTextBox.Text = text;
                        typeof(Control).GetMethod("ProcessDialogKey", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(kmk.CodeTextBox, new object[] { Keys.Tab });
                    };
                    // typed once the tick is over (the messages shown are answered by the next ticks)
                    dialog.BeginInvoke(new Action(() =>
                    {
                        type("999");
                        search.PerformClick();
                        type("101");
                        search.PerformClick();
                        searched = new object[] { kmk.CodeText, Field(Field(dialog, "m_FindCondition"), "Kmk1") };
                        ((Button)Field(dialog, "ButtonCancel")).PerformClick();
                    }));
                }, () =>
                {
                    form = Part008Tests.Launch<TORMETO.Acc.Client.Journal.N210.MainForm>(host, "N210", callerId + ";ProgramId=N210");
                    PumpUntil(() => form.IsDisposed);
                });
                Assert.True(form.IsDisposed && seen.Count(text => text.EndsWith("コード「999」は存在しません。")) == 1, string.Join(" / ", seen));
                Assert.Equal(new object[] { "101", 10 }, searched);
            });
        }

        /// <summary>
        /// A280 (配賦伝票入力) opened from the launcher's menu: on the calculation page (配賦計算) of its condition dialog the user
        /// picks the pattern (共通費 of 本社 to 本社 and 支社 by 3:1); the program calculates the source balance (a registered slip of
        /// 共通費 12,000 in 本社), the batch setting dialog is answered with OK, and saving registers the allocation slip: 9,000 and 3,000.
        /// </summary>
        [Fact]
        public void A280CalculatesTheSourceBalanceAndRegistersTheSlipsInABatch()
        {
            Part004bTests.InCompany("配賦伝票004d", areaUserId => Seed(areaUserId) + "UPDATE comp SET bumanagemode = 1, defaultkmkattributepattern = 1;"
                // A280 takes the accounts of pattern 1 flagged as 管理科目 (KmkExpansionFlags.KanriKmk)
                + "UPDATE kmkattribute SET pattern = 1, expansionparameter = expansionparameter | " + (int)KmkExpansionFlags.KanriKmk + ";"
                // the source's tax class is 不課税 (code 00): the pattern's destination accounts are kept
                + "UPDATE taxclass SET code = '00', name = '不課税';"
                + Part004bTests.InsertRow("AllocationPattern", new Dictionary<string, object> { { "Id", 1 }, { "Code", "0001" }, { "Name", "共通費004d" } })
                + Part004bTests.InsertRow("AllocationSource", new Dictionary<string, object> { { "Id", 1 }, { "AllocationPatternId", 1 }, { "KmkId", 10 }, { "MgrId", 1 }, { "BuId", 1 }, { "TaxClassId", 1 } })
                + Part004bTests.InsertRow("AllocationDestination", new Dictionary<string, object> { { "AllocationPatternId", 1 }, { "AllocationSourceId", 1 }, { "MgrId", 1 }, { "BuId", 1 }, { "Ratio", 3 } })
                + Part004bTests.InsertRow("AllocationDestination", new Dictionary<string, object> { { "AllocationPatternId", 1 }, { "AllocationSourceId", 1 }, { "MgrId", 1 }, { "BuId", 1 }, { "KmkId", 10 }, { "Ratio", 100 } })
                + Part004bTests.InsertRow("AllocationDestination", new Dictionary<string, object> { { "AllocationPatternId", 1 }, { "AllocationSourceId", 1 }, { "MgrId", 1 }, { "BuId", 2 }, { "Ratio", 1 } })
                + Part004bTests.InsertRow("AllocationDestination", new Dictionary<string, object> { { "AllocationPatternId", 1 }, { "AllocationSourceId", 1 }, { "MgrId", 1 }, { "BuId", 2 }, { "KmkId", 10 }, { "Ratio", 100 } }),
                (host, callerId) =>
            {
                string a280 = callerId + ";ProgramId=A280";
                var slip = new BEInputSlip();
                slip.Header.MgrId = 1;
                slip.Header.Date = IntDate.Today;
                slip.Header.State = JournalState.Registered;
                slip.DataList.Add(new BEInputSlipData { LineNumber = 1, DrKmkId = 10, DrBuId = 1, DrTaxClassId = 1, DrMoney = 12000m, CrKmkId = 11, CrBuId = 1, CrTaxClassId = 1, CrMoney = 12000m });
                Assert.True(CPJournalFactory.Create().Create(a280, slip).Status != BusinessStatus.Error);

                typeof(ApplicationManager).GetProperty("LogOnUser").SetValue(host.Manager, new BECommonSystemUser { UserId = Part006Tests.AdminId });
                // the data area's collation (the batch setting dialog sorts its lines by it)
                host.Manager.LogOnDataArea.Collation = DatabaseCollationType.JapaneseDictionary;
                TORMETO.Acc.Client.Journal.A280.MainForm form = null;
                List<string> seen = Answering(dialog =>
                {
                    ((TabControl)Field(dialog, "TabControl")).SelectedTab = (TabPage)Field(dialog, "TabPageAllocationSourseCalc");
                    ((TORMETO.Acc.UIParts.CodeSet.AccCodeSet)Field(dialog, "CodeSetAllocationPattern")).SetSelectedData(1, false);
                }, () =>
                {
                    form = Part008Tests.Launch<TORMETO.Acc.Client.Journal.A280.MainForm>(host, "A280", a280);
                    PumpUntil(() => form.IsDisposed || form.Controller.State == TORMETO.Acc.ClTools.JournalClientState.New && !Application.OpenForms.Cast<Form>().Any(open => open.Modal));
                });
                Assert.True(!form.IsDisposed && form.Controller.State == TORMETO.Acc.ClTools.JournalClientState.New, string.Join(" / ", seen));

                // the calculated allocation slip on the form: 12,000 of 本社 allocated 3:1
                Assert.Equal(new[] { "1:10:9000", "2:10:3000" }, ((List<BEInputSlipAllocationData>)Field(form, "m_DataList")).Select(line => line.BuId + ":" + line.KmkId + ":" + line.Money.ToString("0")));
                seen = Answering(null, () => form.GetType().GetMethod("OnSave", BindingFlags.NonPublic | BindingFlags.Instance, null, new[] { typeof(bool) }, null).Invoke(form, new object[] { true }));
                BEInputSlipAllocation registered = Assert.Single(CPJournalAllocationFactory.Create().Find(a280, new BEInputSlipAllocationCondition { KmkId = 10 }).Target);
                Assert.Equal(12000m, registered.Money);
                // its journal lines: the destination (共通費 of each business unit) debited, the source account credited
                var read = CPJournalAllocationFactory.Create().Get(a280, registered.Id, false).Target.DataList;
                Assert.Equal(new[] { "1:10/10:9000", "2:10/10:3000" }, read.OrderBy(line => line.DrBuId).Select(line => line.DrBuId + ":" + line.DrKmkId + "/" + line.CrKmkId + ":" + line.DrMoney.ToString("0")));
                Answering(null, () => form.Close());
            });
        }

        /// <summary>
        /// A280 (配賦伝票入力) opened from the launcher's menu opens its condition dialog on the search page; the allocation slip
        /// registered in a batch is found with the search's "no filter" operators (0 or more for the ids, an empty summary);
        /// closing the first dialog closes the program. (The search is made here through the client proxy the controller calls.)
        /// </summary>
        [Fact]
        public void A280OpensOnItsSearchPageAndFindsARegisteredAllocationSlip()
        {
            Part004bTests.InCompany("配賦伝票004d", areaUserId => Seed(areaUserId) + "UPDATE comp SET bumanagemode = 1;", (host, callerId) =>
            {
                string a280 = callerId + ";ProgramId=A280";
                var allocation = new BEInputAllocation
                {
                    InputProgramClass = InputProgramClass.BatchAllocation, Date = IntDate.Today, JournalClass = JournalClass.Normal, Summary = "共通費配賦004d",
                    AllocationSplitMode = AllocationSplitMode.Mgr, DrCrMode = DrCrMode.Cr, MgrId = 1, BuId = 1, KmkId = 10, TaxClassId = 1, Money = 12000m,
                    DataList = new List<BEInputSlipAllocationData>
                    {
                        new BEInputSlipAllocationData { LineNumber = 1, MgrId = 1, BuId = 2, MatchBuId = 1, DrKmkId = 10, DrMoney = 12000m, CrKmkId = 10, CrMoney = 12000m, JournalNumber = 2 },
                    },
                };
                Assert.True(CPJournalAllocationFactory.Create().BatchCreate(a280, new List<BEInputAllocation> { allocation }).Target.Single().Status != BusinessStatus.Error);
                // the search condition as A280's controller makes it when nothing but the period is given (Controller.ConditionDialog_OnBeginSerch)
                var search = new BEInputSlipAllocationCondition { MgrIdOperator = WhereQueryOperator.EqualOrMore, BuIdOperator = WhereQueryOperator.EqualOrMore,
                    KmkIdOperator = WhereQueryOperator.EqualOrMore, HojoIdOperator = WhereQueryOperator.EqualOrMore, ShoIdOperator = WhereQueryOperator.EqualOrMore,
                    AllocationBasisIdOperator = WhereQueryOperator.EqualOrMore, SummaryOperator = WhereQueryOperator.EqualOrMore };
                BEInputSlipAllocation found = Assert.Single(CPJournalAllocationFactory.Create().Find(a280, search).Target);
                Assert.Equal(new object[] { 10, 12000m, "共通費配賦004d" }, new object[] { found.KmkId, found.Money, found.Summary });

                typeof(ApplicationManager).GetProperty("LogOnUser").SetValue(host.Manager, new BECommonSystemUser { UserId = Part006Tests.AdminId });
                TORMETO.Acc.Client.Journal.A280.MainForm form = null;
                List<string> seen = Answering(null, () =>
                {
                    form = Part008Tests.Launch<TORMETO.Acc.Client.Journal.A280.MainForm>(host, "A280", a280);
                    PumpUntil(() => form.IsDisposed);
                });
                Assert.True(form.IsDisposed && seen.SequenceEqual(new[] { "条件指示" }), string.Join(" / ", seen));
            });
        }
    }
}
