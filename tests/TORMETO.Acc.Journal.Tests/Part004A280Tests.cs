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
    /// A280 (配賦伝票入力) driven as a user does in a company seeded with an allocation company's masters (現金 101,
    /// 消耗品費 701 managed in 本社部門 and 支社部門, pattern 0001 allocating 消耗品費 of 本社部門 3:1), with Part004N210Tests'
    /// dialog answering and Part004A1D0Tests' keys.
    /// </summary>
    public class Part004A280Tests
    {
        private static readonly Type N210Tests = typeof(Part004N210Tests);

        private static List<string> Answering(Action<Form> fill, Action action)
        {
            return (List<string>)N210Tests.GetMethod("Answering", BindingFlags.NonPublic | BindingFlags.Static).Invoke(null, new object[] { fill, action });
        }

        private static void PumpUntil(Func<bool> done)
        {
            N210Tests.GetMethod("PumpUntil", BindingFlags.NonPublic | BindingFlags.Static).Invoke(null, new object[] { done });
        }

        private static object Field(object target, string name)
        {
            return N210Tests.GetMethod("Field", BindingFlags.NonPublic | BindingFlags.Static).Invoke(null, new object[] { target, name });
        }

        /// <summary>The destination section, account and amount each line of the allocation grid draws.</summary>
        private static string[] Drawn(TormetoView grid)
        {
            return Enumerable.Range(0, grid.DataRowCount).Select(row => grid.GetFormatCellString(row, "MainBuText") + " " + grid.GetFormatCellString(row, "KmkText")
                + " " + grid.GetFormatCellString(row, "Money")).ToArray();
        }

        internal static void Sql(LauncherHost host, string sql)
        {
            using (var connection = new Npgsql.NpgsqlConnection("Host=localhost;Username=tormeto;Password=tormeto;Database=tormeto"))
            {
                connection.Open();
                using (var command = new Npgsql.NpgsqlCommand("SET search_path TO \"" + host.Manager.LogOnDataArea.Name + "\"; " + sql, connection))
                {
                    command.ExecuteNonQuery();
                }
            }
        }

        /// <summary>The masters (accounts, tax class, months of the company's year) and the allocation pattern this class runs on.</summary>
        private static string Seed(int areaUserId)
        {
            int year = (int)IntDate.Today / 10000;
            string sql = Part004bTests.InsertRow("KmkAttribute", new Dictionary<string, object> { { "Id", 1 }, { "LinkNumber", 100100 }, { "Name", "現金" }, { "DrCrMode", 1 } })
                + Part004bTests.InsertRow("KmkAttribute", new Dictionary<string, object> { { "Id", 2 }, { "LinkNumber", 700100 }, { "Name", "消耗品費" }, { "DrCrMode", 1 } })
                + Part004bTests.InsertRow("Kmk", new Dictionary<string, object> { { "Id", 10 }, { "KmkAttributeLinkNumber", 100100 }, { "Code", "101" }, { "ExtendedCode", "101" }, { "Name", "現金" }, { "DrCrMode", 1 }, { "DrTaxClassId", 1 }, { "CrTaxClassId", 1 } })
                + Part004bTests.InsertRow("Kmk", new Dictionary<string, object> { { "Id", 11 }, { "KmkAttributeLinkNumber", 700100 }, { "Code", "701" }, { "ExtendedCode", "701" }, { "Name", "消耗品費" }, { "DrCrMode", 1 }, { "DrTaxClassId", 1 }, { "CrTaxClassId", 1 } })
                + Part004bTests.InsertRow("TaxClass", new Dictionary<string, object> { { "Id", 1 }, { "Code", "00" }, { "Name", "不課税" }, { "PriorId", 1 }, { "DisplayMode", 1 } })
                + Part004bTests.InsertRow("TrialBalanceHeader", new Dictionary<string, object> { { "Id", 1 }, { "Name", "試算表" }, { "ProductType", 0 }, { "LayoutPattern", 0 } })
                + Part004bTests.InsertRow("Bu", new Dictionary<string, object> { { "Id", 1 }, { "MgrId", 1 }, { "Code", "001" }, { "ExtendedCode", "001" }, { "Name", "本社部門" } })
                + Part004bTests.InsertRow("Bu", new Dictionary<string, object> { { "Id", 2 }, { "MgrId", 1 }, { "Code", "002" }, { "ExtendedCode", "002" }, { "Name", "支社部門" } })
                + "UPDATE comp SET bumanagemode = 1, defaultkmkattributepattern = 1;"
                + "UPDATE kmkattribute SET pattern = 1, expansionparameter = expansionparameter | 16 | 32768;"
                + Part004bTests.InsertRow("AllocationPattern", new Dictionary<string, object> { { "Id", 1 }, { "Code", "0001" }, { "Name", "共通費配賦" } })
                + Part004bTests.InsertRow("AllocationSource", new Dictionary<string, object> { { "Id", 1 }, { "AllocationPatternId", 1 }, { "KmkId", 11 }, { "MgrId", 1 }, { "BuId", 1 }, { "TaxClassId", 1 } })
                + Part004bTests.InsertRow("AllocationDestination", new Dictionary<string, object> { { "AllocationPatternId", 1 }, { "AllocationSourceId", 1 }, { "MgrId", 1 }, { "BuId", 1 }, { "Ratio", 3 } })
                + Part004bTests.InsertRow("AllocationDestination", new Dictionary<string, object> { { "AllocationPatternId", 1 }, { "AllocationSourceId", 1 }, { "MgrId", 1 }, { "BuId", 1 }, { "KmkId", 11 }, { "Ratio", 100 } })
                + Part004bTests.InsertRow("AllocationDestination", new Dictionary<string, object> { { "AllocationPatternId", 1 }, { "AllocationSourceId", 1 }, { "MgrId", 1 }, { "BuId", 2 }, { "Ratio", 1 } })
                + Part004bTests.InsertRow("AllocationDestination", new Dictionary<string, object> { { "AllocationPatternId", 1 }, { "AllocationSourceId", 1 }, { "MgrId", 1 }, { "BuId", 2 }, { "KmkId", 11 }, { "Ratio", 100 } });
            for (int month = 0; month < 12; month++)
            {
                var from = new DateTime(year, 1, 1).AddMonths(month);
                sql += Part004bTests.InsertRow("MonthRange", new Dictionary<string, object> { { "Id", month + 1 }, { "Month", from.Month }, { "FromDate", from.Year * 10000 + from.Month * 100 + 1 },
                    { "ToDate", (int)new IntDate(from.AddMonths(1).AddDays(-1)) }, { "State", 1 }, { "OrderNumber", month + 1 } });
            }
            return sql;
        }

        /// <summary>
        /// A registered slip (消耗品費 12,000 of 本社部門 / 現金); A280 opened from the menu, where the user picks pattern 0001
        /// on the calculation page and runs it, ticks the date in the batch setting and presses OK.
        /// </summary>
        private static TORMETO.Acc.Client.Journal.A280.MainForm OpenCalculated(LauncherHost host, string a280)
        {
            var slip = new BEInputSlip();
            slip.Header.MgrId = 1;
            slip.Header.Date = IntDate.Today;
            slip.Header.State = JournalState.Registered;
            slip.DataList.Add(new BEInputSlipData { LineNumber = 1, DrKmkId = 11, DrBuId = 1, DrTaxClassId = 1, DrMoney = 12000m, CrKmkId = 10, CrBuId = 1, CrTaxClassId = 1, CrMoney = 12000m });
            Assert.True(CPJournalFactory.Create().Create(a280, slip).Status != BusinessStatus.Error);

            typeof(ApplicationManager).GetProperty("LogOnUser").SetValue(host.Manager, new BECommonSystemUser { UserId = Part006Tests.AdminId });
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
            return form;
        }

        /// <summary>
        /// A registered slip (消耗品費 12,000 of 本社部門 / 現金); in A280 the user picks pattern 0001 on the calculation page and
        /// runs it, ticks the date in the batch setting and presses OK, then 登録 (F12) and はい: the allocation slip is
        /// registered with its journal lines (9,000 to 本社部門, 3,000 to 支社部門, 消耗品費 of 本社部門 credited).
        /// </summary>
        [Fact]
        public void A280RegistersTheCalculatedAllocationThroughItsSaveKey()
        {
            Part004bTests.InCompany("配賦伝票004e", Seed, (host, callerId) =>
            {
                string a280 = callerId + ";ProgramId=A280";
                var form = OpenCalculated(host, a280);
                Assert.Equal(new[] { "1:11:9000", "2:11:3000" }, ((List<BEInputSlipAllocationData>)Field(form, "m_DataList")).Select(line => line.BuId + ":" + line.KmkId + ":" + line.Money.ToString("0")));

                // 登録 (F12), はい; the registered slips are listed, and the condition dialog comes back for the next one: on its
                // search page the user finds the registered allocation and opens it
                Assert.Equal("登録", Part004A1D0Tests.FunctionKey(form, Keys.F12).Text);
                var grid = (TormetoView)Field(form, "TableAllocationDestination");
                // the allocation grid shows on the form (the form is wide enough for it) and draws the calculated lines
                Assert.True(form.Contains(grid) && grid.Visible && grid.DataRowCount == 2 && form.ClientSize.Width >= grid.Width, form.ClientSize + " " + grid.Size);
                Assert.Equal(new[] { "本社部門 消耗品費 9,000", "支社部門 消耗品費 3,000" }, Drawn(grid));
                // above the tabs the source table shows the amount being allocated
                var source = (TormetoView)Field(form, "TableAllocation");
                Assert.True(form.Contains(source) && source.Visible && source.DataRowCount == 1, source.Parent + " " + source.DataRowCount);
                Assert.Equal("12,000", source.GetFormatCellString(0, "Money"));

                // a registration that fails in the wait dialog's worker (the slip id is taken) tells the user why, the
                // calculated slip stays on the form, and no allocation is left without its slips
                Sql(host, "UPDATE common_unit_maxid SET maxid = 0 WHERE tablename = 'JournalHeader';");
                List<string> seen = Answering(null, () => Part004A1D0Tests.Press(form, Keys.F12));
                Assert.True(seen.Count == 2 && seen[1].Contains("pk_journalheader") && form.Controller.State == TORMETO.Acc.ClTools.JournalClientState.New, string.Join(" / ", seen));
                Assert.Empty(CPJournalAllocationFactory.Create().Find(a280, new BEInputSlipAllocationCondition { KmkId = 11 }).Target);
                Sql(host, "UPDATE common_unit_maxid SET maxid = 1 WHERE tablename = 'JournalHeader';");
                seen = Answering(dialog =>
                {
                    ((TabControl)Field(dialog, "TabControl")).SelectedTab = (TabPage)Field(dialog, "TabPageSearch");
                    ((Button)Field(dialog, "ButtonBeginSearch")).PerformClick();
                    ((ListView)Field(dialog, "ListViewResult")).Items[0].Selected = true;
                }, () =>
                {
                    Part004A1D0Tests.Press(form, Keys.F12);
                    PumpUntil(() => form.IsDisposed || form.Controller.State != TORMETO.Acc.ClTools.JournalClientState.New && !Application.OpenForms.Cast<Form>().Any(open => open.Modal));
                });
                Assert.True(seen.Count == 3 && seen[0].Contains("登録しますか") && seen[1].StartsWith("配賦結果") && seen[2] == "条件指示", string.Join(" / ", seen));
                BEInputSlipAllocation registered = Assert.Single(CPJournalAllocationFactory.Create().Find(a280, new BEInputSlipAllocationCondition { KmkId = 11 }).Target);
                Assert.Equal(12000m, registered.Money);
                var read = CPJournalAllocationFactory.Create().Get(a280, registered.Id, false).Target.DataList;
                Assert.Equal(new[] { "1:11/11:9000", "2:11/11:3000" }, read.OrderBy(line => line.DrBuId).Select(line => line.DrBuId + ":" + line.DrKmkId + "/" + line.CrKmkId + ":" + line.DrMoney.ToString("0")));
                // shown again on the form
                Assert.False(form.IsDisposed);
                Assert.Equal(new[] { "1:11:9000", "2:11:3000" }, ((List<BEInputSlipAllocationData>)Field(form, "m_DataList")).Select(line => line.BuId + ":" + line.KmkId + ":" + line.Money.ToString("0")));
                Assert.Equal(new[] { "本社部門 消耗品費 9,000", "支社部門 消耗品費 3,000" }, Drawn(grid));
                Assert.Equal("12,000", source.GetFormatCellString(0, "Money"));
                Answering(null, () => form.Close());
            });
        }

        /// <summary>
        /// After the calculation (9,000 to 本社部門, 3,000 to 支社部門) the user clicks 支社部門's 配賦先科目, types 101 and Enter,
        /// clicks its 比率, types 3 and Enter: both lines come to 6,000; 登録 (F12), はい: the registered allocation debits
        /// 現金 6,000 to 支社部門 and 消耗品費 6,000 to 本社部門.
        /// </summary>
        [Fact]
        public void A280TakesAnAccountAndARatioTypedIntoItsAllocationLine()
        {
            Part004bTests.InCompany("配賦伝票入力行", Seed, (host, callerId) =>
            {
                string a280 = callerId + ";ProgramId=A280";
                var form = OpenCalculated(host, a280);
                var grid = (TormetoView)Field(form, "TableAllocationDestination");
                grid.Focus();
                Part004AllocTests.ClickAt(grid, Center(grid.GetCellRectangle(1, "KmkCode")));
                Part004A1D0Tests.Enter(grid, "101");
                Part004AllocTests.ClickAt(grid, Center(grid.GetCellRectangle(1, "RatioBu")));
                Part004A1D0Tests.Enter(grid, "3");
                Assert.Equal(new[] { "本社部門 消耗品費 6,000", "支社部門 現金 6,000" }, Drawn(grid));

                List<string> seen = Answering(null, () =>
                {
                    Part004A1D0Tests.Press(form, Keys.F12);
                    PumpUntil(() => form.IsDisposed || form.Controller.State != TORMETO.Acc.ClTools.JournalClientState.New && !Application.OpenForms.Cast<Form>().Any(open => open.Modal));
                });
                Assert.True(seen.Count > 0 && seen[0].Contains("登録しますか"), string.Join(" / ", seen));
                BEInputSlipAllocation registered = Assert.Single(CPJournalAllocationFactory.Create().Find(a280, new BEInputSlipAllocationCondition { KmkId = 11 }).Target);
                var read = CPJournalAllocationFactory.Create().Get(a280, registered.Id, false).Target.DataList;
                Assert.Equal(new[] { "1:11:6000", "2:10:6000" }, read.OrderBy(line => line.DrBuId).Select(line => line.DrBuId + ":" + line.DrKmkId + ":" + line.DrMoney.ToString("0")));
                Answering(null, () => form.Close());
            });
        }

        /// <summary>
        /// After the calculation the user clicks 支社部門's 配賦先科目 and its 「...」 button, leaves the list with キャンセル and types 101
        /// and Enter: the line takes 現金; the button again, 消耗品費 picked (OK) moves on to 比率, where 3 and Enter are taken: both
        /// lines come to 6,000.
        /// </summary>
        [Fact]
        public void A280TakesTheKeysTypedAfterItsListCloses()
        {
            Part004bTests.InCompany("配賦先一覧後", Seed, (host, callerId) =>
            {
                var form = OpenCalculated(host, callerId + ";ProgramId=A280");
                var grid = (TormetoView)Field(form, "TableAllocationDestination");
                var list = (Form)Field(form, "RefDialogEx");
                MethodInfo wndProc = typeof(Control).GetMethod("WndProc", BindingFlags.NonPublic | BindingFlags.Instance);
                grid.Focus();
                Part004AllocTests.ClickAt(grid, Center(grid.GetCellRectangle(1, "KmkCode")));
                Action<Action<Form>, string> listThenType = (answer, keys) =>
                {
                    // the button's press and release as the mouse sends them; the keys go to the control holding the keyboard
                    foreach (int message in new[] { 0x201, 0x202 })
                    {
                        wndProc.Invoke(grid.RefButton, new object[] { Message.Create(grid.RefButton.Handle, message, (IntPtr)1, (IntPtr)0x50005) });
                    }
                    PumpUntil(() => list.Visible);
                    answer(list);
                    PumpUntil(() => !list.Visible);
                    Control focused = Application.OpenForms.Cast<Form>().SelectMany(Descendants).FirstOrDefault(control => control.Focused);
                    foreach (char key in focused == null ? string.Empty : keys)
                    {
                        wndProc.Invoke(focused, new object[] { Message.Create(focused.Handle, 0x0102, (IntPtr)key, IntPtr.Zero) });
                    }
                    Part004A1D0Tests.Key(grid, Keys.Enter);
                };
                listThenType(dialog => ((Button)Field(dialog, "ButtonCancel")).PerformClick(), "101");
                Assert.Equal(new[] { "本社部門 消耗品費 9,000", "支社部門 現金 3,000" }, Drawn(grid));
                Part004AllocTests.ClickAt(grid, Center(grid.GetCellRectangle(1, "KmkCode")));
                listThenType(dialog => Part004A210Tests.PickAndOk(dialog, "701"), "3");
                Assert.Equal(new[] { "本社部門 消耗品費 6,000", "支社部門 消耗品費 6,000" }, Drawn(grid));
                Answering(null, () => form.Close());
            });
        }

        /// <summary>
        /// The calculated allocation is registered (F12, はい) and opened again from the search page (参照); the user clicks line 1's
        /// 配賦先科目: no cell opens, 行挿入 and 行削除 stay off, and closing the program asks nothing about registering.
        /// </summary>
        [Fact]
        public void A280ShowsASavedAllocationWithoutTakingInput()
        {
            Part004bTests.InCompany("配賦伝票参照", Seed, (host, callerId) =>
            {
                string a280 = callerId + ";ProgramId=A280";
                var form = OpenCalculated(host, a280);
                List<string> seen = Answering(dialog =>
                {
                    ((TabControl)Field(dialog, "TabControl")).SelectedTab = (TabPage)Field(dialog, "TabPageSearch");
                    ((Button)Field(dialog, "ButtonBeginSearch")).PerformClick();
                    ((ListView)Field(dialog, "ListViewResult")).Items[0].Selected = true;
                }, () =>
                {
                    Part004A1D0Tests.Press(form, Keys.F12);
                    PumpUntil(() => form.IsDisposed || form.Controller.State != TORMETO.Acc.ClTools.JournalClientState.New && !Application.OpenForms.Cast<Form>().Any(open => open.Modal));
                });
                Assert.True(!form.IsDisposed && form.Controller.State == TORMETO.Acc.ClTools.JournalClientState.Refer, string.Join(" / ", seen));

                var grid = (TormetoView)Field(form, "TableAllocationDestination");
                System.Drawing.Point cell = Center(grid.GetCellRectangle(0, "KmkCode"));
                seen = Answering(null, () =>
                {
                    // the button's press and release as the mouse sends them
                    foreach (int message in new[] { 0x201, 0x202 })
                    {
                        typeof(Control).GetMethod("WndProc", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(grid, new object[] { Message.Create(grid.Handle, message, (IntPtr)1, (IntPtr)((cell.Y << 16) | cell.X)) });
                    }
                    Part004A1D0Tests.Idle();
                });
                Assert.False(grid.Controls.OfType<TextBox>().Any(editor => editor.Visible), "a cell editor opened " + string.Join(" / ", seen));
                Assert.False(((ToolStripItem)Field(form, "ToolStripButtonInsert")).Enabled, "行挿入");
                Assert.False(((ToolStripItem)Field(form, "ToolStripButtonLineDelete")).Enabled, "行削除");
                seen = Answering(null, () => form.Close());
                Assert.True(form.IsDisposed && seen.Count == 0, string.Join(" / ", seen));
            });
        }

        /// <summary>
        /// After the calculation the user clicks 支社部門's line and 行挿入 on the toolbar: a blank line opens between the two
        /// lines. In it the user types 001 and 002 as 配賦先事業, clicks its 配賦先科目 and types 701, its 比率 2 and 50: the
        /// amounts follow (7,200, then 1,600 on the new line and 3,200 on 支社部門's line); 登録 (F12), はい stores the
        /// three lines in that order.
        /// </summary>
        [Fact]
        public void A280InsertsABlankLineAboveTheClickedLine()
        {
            Part004bTests.InCompany("配賦伝票行挿入", Seed, (host, callerId) =>
            {
                string a280 = callerId + ";ProgramId=A280";
                var form = OpenCalculated(host, a280);
                var grid = (TormetoView)Field(form, "TableAllocationDestination");
                grid.Focus();
                Part004AllocTests.ClickAt(grid, Center(grid.GetCellRectangle(1, "KmkText")));
                ToolStripItem insert = form.Controls.OfType<Control>().SelectMany(Descendants).OfType<ToolStrip>().SelectMany(strip => strip.Items.Cast<ToolStripItem>()).First(item => item.Text == "行挿入");
                Part004A1D0Tests.Idle();
                Assert.True(insert.Enabled);
                insert.PerformClick();
                Part004A1D0Tests.Idle();
                Assert.Equal(new[] { "1:11:9000", ":0:0", "2:11:3000" }, ((List<BEInputSlipAllocationData>)Field(form, "m_DataList")).Select(line => (line.BuId == 0 ? "" : line.BuId.ToString()) + ":" + line.KmkId + ":" + line.Money.ToString("0")));
                Assert.Equal(new[] { "本社部門 消耗品費 9,000", "支社部門 消耗品費 3,000" }, Drawn(grid));
                grid.Refresh();

                Part004AllocTests.ClickAt(grid, Center(grid.GetCellRectangle(1, "MgrCode")));
                Part004A1D0Tests.Enter(grid, "001");
                Part004A1D0Tests.Enter(grid, "002");
                Part004AllocTests.ClickAt(grid, Center(grid.GetCellRectangle(1, "KmkCode")));
                Part004A1D0Tests.Enter(grid, "701");
                Part004A1D0Tests.Enter(grid, "2");
                Part004A1D0Tests.Enter(grid, "50");
                Assert.Equal(new[] { "本社部門 消耗品費 7,200", "支社部門 消耗品費 1,600", "支社部門 消耗品費 3,200" }, Drawn(grid));

                List<string> seen = Answering(null, () =>
                {
                    Part004A1D0Tests.Press(form, Keys.F12);
                    PumpUntil(() => form.IsDisposed || form.Controller.State != TORMETO.Acc.ClTools.JournalClientState.New && !Application.OpenForms.Cast<Form>().Any(open => open.Modal));
                });
                Assert.True(seen.Count > 0 && seen[0].Contains("登録しますか"), string.Join(" / ", seen));
                BEInputSlipAllocation registered = Assert.Single(CPJournalAllocationFactory.Create().Find(a280, new BEInputSlipAllocationCondition { KmkId = 11 }).Target);
                var read = CPJournalAllocationFactory.Create().Get(a280, registered.Id, false).Target.DataList;
                Assert.Equal(new[] { "1:1:7200", "2:2:1600", "3:2:3200" }, read.OrderBy(line => line.LineNumber).Select(line => line.LineNumber + ":" + line.DrBuId + ":" + line.DrMoney.ToString("0")));
                Answering(null, () => form.Close());
            });
        }

        /// <summary>
        /// After the calculation the user types memo b as the source's 配賦摘要 and registers (F12, はい); on the condition
        /// dialog's search page 検索実行 lists the allocation with each value under its own heading.
        /// </summary>
        [Fact]
        public void A280ListsAFoundAllocationUnderItsHeadings()
        {
            Part004bTests.InCompany("配賦検索一覧", Seed, (host, callerId) =>
            {
                var form = OpenCalculated(host, callerId + ";ProgramId=A280");
                var source = (TormetoView)Field(form, "TableAllocation");
                source.Focus();
                Part004AllocTests.ClickAt(source, Center(source.GetCellRectangle(0, "RemText")));
                Part004A1D0Tests.Enter(source, "memo b");
                string listed = null;
                Answering(dialog =>
                {
                    ((TabControl)Field(dialog, "TabControl")).SelectedTab = (TabPage)Field(dialog, "TabPageSearch");
                    ((Button)Field(dialog, "ButtonBeginSearch")).PerformClick();
                    var list = (ListView)Field(dialog, "ListViewResult");
                    listed = string.Join(" / ", list.Columns.Cast<ColumnHeader>().Select((column, i) => column.Text + "=" + list.Items[0].SubItems[i].Text).Skip(3));
                    list.Items[0].Selected = true;
                }, () =>
                {
                    Part004A1D0Tests.Press(form, Keys.F12);
                    PumpUntil(() => form.IsDisposed || form.Controller.State != TORMETO.Acc.ClTools.JournalClientState.New && !Application.OpenForms.Cast<Form>().Any(open => open.Modal));
                });
                Assert.Equal("税区分=不課税 / 資金／非資金=非資金 / 配賦摘要=memo b", listed);
                Answering(null, () => form.Close());
            });
        }

        /// <summary>
        /// The calculated allocation (配賦元科目 消耗品費) is registered (F12, はい); on the condition dialog's search page 検索実行
        /// lists it; the user then types 101 (現金) into 配賦元科目, Tab, and clicks 検索実行 again: nothing is listed.
        /// </summary>
        [Fact]
        public void A280SearchesAgainForTheSourceAccountTypedAfterAnOpenSearch()
        {
            Part004bTests.InCompany("配賦再検索", Seed, (host, callerId) =>
            {
                var form = OpenCalculated(host, callerId + ";ProgramId=A280");
                int[] listed = null;
                List<string> seen = Answering(dialog =>
                {
                    ((TabControl)Field(dialog, "TabControl")).SelectedTab = (TabPage)Field(dialog, "TabPageSearch");
                    var kmk = Part004bTests.AllControls((Control)Field(dialog, "CodeSettingMgrBuKmk")).OfType<TORMETO.Acc.UIParts.CodeSet.AccCodeSet>().Single(box => box.Name == "CodeSetKmk");
                    var search = (Button)Field(dialog, "ButtonBeginSearch");
                    var list = (ListView)Field(dialog, "ListViewResult");
                    dialog.BeginInvoke(new Action(() =>
                    {
                        search.PerformClick();
                        int first = list.Items.Count;
                        kmk.CodeTextBox.Focus();
                        kmk.CodeTextBox.Text = "101";
                        typeof(Control).GetMethod("ProcessDialogKey", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(kmk.CodeTextBox, new object[] { Keys.Tab });
                        search.PerformClick();
                        listed = new[] { first, list.Items.Count };
                        ((Button)Field(dialog, "ButtonCancel")).PerformClick();
                    }));
                }, () =>
                {
                    Part004A1D0Tests.Press(form, Keys.F12);
                    PumpUntil(() => form.IsDisposed || listed != null && !Application.OpenForms.Cast<Form>().Any(open => open.Modal));
                });
                Assert.True(listed != null, string.Join(" / ", seen));
                Assert.Equal(new[] { 1, 0 }, listed);
                Answering(null, () => form.Close());
            });
        }

        private static IEnumerable<Control> Descendants(Control control)
        {
            return new[] { control }.Concat(control.Controls.Cast<Control>().SelectMany(Descendants));
        }

        private static System.Drawing.Point Center(System.Drawing.Rectangle cell)
        {
            return new System.Drawing.Point(cell.X + cell.Width / 2, cell.Y + cell.Height / 2);
        }
    }
}
