using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using TORMETO.Acc.BusinessEntity;
using TORMETO.Acc.ClientProxy;
using TORMETO.Acc.UIParts.TreeTable;
using TORMETO.BaseFramework;
using TORMETO.BaseFramework.Menu;
using Xunit;

namespace TORMETO.Acc.Journal.Tests
{
    /// <summary>
    /// Part 004: N910 (initial budget entry) opened from the launcher's menu: the amount typed on a sub-account's line is saved
    /// as its monthly budget, its account's line (not an input line) shows the sub-accounts' total, and both show again when the
    /// program is opened anew.
    /// </summary>
    public class Part004N910bTests
    {
        /// <summary>The company setup of Part004N910Tests (one account 売上h5 id 10, a credit account, with one sub-account 20; April-March months; the user's accounting unit 1).</summary>
        private static void InCompany(string companyName, Action<LauncherHost, string> test)
        {
            typeof(Part004N910Tests).GetMethod("InCompany", BindingFlags.NonPublic | BindingFlags.Static).Invoke(null, new object[] { companyName, test });
        }

        private static T Field<T>(object form, string name)
        {
            return (T)form.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(form);
        }

        /// <summary>Opens N910, totals, and returns the form, its table and the row index of account 10's line (<paramref name="cyuId"/> 0) or its sub-account's.</summary>
        private static TORMETO.Acc.Client.Journal.N910.MainForm OpenAndTotal(LauncherHost host, string n910, int cyuId, out AccTreeTable table, out int row)
        {
            TORMETO.Acc.Client.Journal.N910.MainForm form = null;
            AccTreeTable shown = null;
            List<string> dialogs = Part001Tests.AnswerDialogs(() =>
            {
                form = Part008Tests.Launch<TORMETO.Acc.Client.Journal.N910.MainForm>(host, "N910", n910);
                Assert.False(form.IsDisposed);
                shown = Field<AccTreeTable>(form, "TreeTable");
                form.OnEditTotal();
                DateTime limit = DateTime.Now.AddSeconds(30);
                while (shown.DataRowCount == 0 && DateTime.Now < limit)
                {
                    Application.DoEvents();
                    System.Threading.Thread.Sleep(20);
                }
            });
            Assert.Empty(dialogs);
            Assert.True(shown.DataRowCount > 0, "no rows: " + form.Controller.ViewDocument.State);
            table = shown;
            row = Enumerable.Range(0, shown.DataRowCount).Single(i => ((BEBudgetKmk)shown.GetOpenTreeData(i).Tag).KmkId == 10
                && ((BEBudgetKmk)shown.GetOpenTreeData(i).Tag).CyuId == cyuId);
            return form;
        }

        [Fact]
        public void N910SavesTheAmountTypedOnASubAccountsLine()
        {
            InCompany("予算004", (host, callerId) =>
            {
                string n910 = callerId + ";ProgramId=N910";
                AccTreeTable table;
                int row;
                var form = OpenAndTotal(host, n910, 20, out table, out row);
                Assert.Equal(NpcBudgetType.First, form.Controller.Condition.NpcBudgetType);
                Assert.False(((BEBudgetKmk)table.GetOpenTreeData(row - 1).Tag).InputItem);

                // The user types the year's amount on the sub-account's line; with no distribution it is April's (the budget date's month).
                Func<decimal, List<string>> type = money => Part001Tests.AnswerDialogs(() =>
                {
                    table.InputFrame = new Point(0, row);
                    table.SetCellFocus(row, "CellMoney");
                    Assert.NotNull(form.Controller.ModifyTargetData);
                    table.SetCellValue(row, "CellMoney", money);
                    // A typed value raises the table's CellValueChanged, which marks the form changed; SetCellValue does not, so the mark is set as that handler does.
                    typeof(TORMETO.Acc.Client.Journal.N910.MainForm).GetProperty("IsChangedValue", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(form, true);
                    Assert.True((bool)typeof(TORMETO.Acc.Client.Journal.N910.MainForm).GetMethod("Save", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(form, null));
                });
                Assert.Empty(type(120000m));
                // A second amount replaces the first (it is not added to it).
                Assert.Empty(type(90000m));

                Func<int, BEBudgetKmk> stored = cyuId => CPBudgetFactory.Create().GetReport(n910, NpcBudgetType.First, 0, 1, 0).Target.IeBudgetKmkList
                    .Single(kmk => kmk.KmkId == 10 && kmk.CyuId == cyuId);
                Assert.Equal(90000m, stored(20).BudgetMonthlyItemList.Single(item => item.Month == 4).Money);
                Assert.Equal(90000m, stored(20).BudgetMonthlyItemList.Sum(item => item.Money));
                Assert.Equal(90000m, stored(0).BudgetMonthlyItemList.Sum(item => item.Money));

                // A note set on the line (as the notes dialog leaves it) is kept with the line.
                var notes = (BEFootNotes)typeof(TORMETO.Acc.Client.Journal.N910.MainForm).GetMethod("CreateFootNotesEntity", BindingFlags.NonPublic | BindingFlags.Instance)
                    .Invoke(form, new object[] { table.GetOpenTreeData(row).Tag });
                notes.Text = "販路拡大分";
                BEBudgetHeader header = null;
                Assert.True(form.Controller.CreateFootNotes(ref notes, ref header));
                Part001Tests.AnswerDialogs(form.Close);

                // Opened anew, the program shows the saved amount on the sub-account's line and the total on the account's.
                form = OpenAndTotal(host, n910, 20, out table, out row);
                Assert.Equal(90000m, Convert.ToDecimal(table.GetCellValue(row, "CellMoney")));
                Assert.Equal(90000m, Convert.ToDecimal(table.GetCellValue(row - 1, "CellMoney")));
                Assert.Equal("販路拡大分", table.GetCellValue(row, "CellNotes"));

                // Erasing the budget with its header leaves no header and no amounts.
                Assert.True(form.Controller.DeleteBudget(BudgetEraseType.All, BudgetSyomiSyushiType.Syushi));
                Assert.Equal(0, form.Controller.GetTargetBudgetHeaderCount());
                Assert.Equal(0m, stored(20).BudgetMonthlyItemList.Sum(item => item.Money));
                Part001Tests.AnswerDialogs(form.Close);
            });
        }

        /// <summary>
        /// 予算チェックリスト: the user types the year's amount on the sub-account's line, registers it (F12), presses 印刷等 (F9), chooses
        /// PDFファイル with a file name and OK: the PDF lists the accounts with their budgets.
        /// </summary>
        [Fact]
        public void N910PrintsTheBudgetCheckListOfTheAmountsTypedToPdf()
        {
            InCompany("予算印刷h9", (host, callerId) =>
            {
                string n910 = callerId + ";ProgramId=N910";
                AccTreeTable table;
                int row;
                var form = OpenAndTotal(host, n910, 20, out table, out row);
                List<string> dialogs = Part001Tests.AnswerDialogs(() =>
                {
                    Part004A1D0Tests.TypeInto(table, row, "CellMoney", "120000");
                    Part004A1D0Tests.Key(table, Keys.Enter);
                    Part004A1D0Tests.Press(form, Keys.F12);
                });
                Assert.Empty(dialogs);
                Assert.Equal(120000m, CPBudgetFactory.Create().GetReport(n910, NpcBudgetType.First, 0, 1, 0).Target.IeBudgetKmkList
                    .Single(kmk => kmk.KmkId == 10 && kmk.CyuId == 20).BudgetMonthlyItemList.Sum(item => item.Money));

                string pdf = System.IO.Path.Combine(System.IO.Path.GetTempPath(), "n910_" + Guid.NewGuid().ToString("N") + ".pdf");
                var seen = new List<string>();
                using (var timer = new Timer { Interval = 100 })
                {
                    timer.Tick += (sender, e) =>
                    {
                        foreach (Form dialog in Application.OpenForms.Cast<Form>().Where(open => open.Modal && open.Visible && !(open is TORMETO.UITools.WaitDialog)).ToList())
                        {
                            var controls = Part004bTests.AllControls(dialog).ToList();
                            if (dialog is TORMETO.Acc.UIParts.Dialogs.AccOutputConditionDialogBase)
                            {
                                if (dialog.DialogResult != DialogResult.None)
                                {
                                    continue;
                                }
                                seen.Add(dialog.Text);
                                controls.OfType<RadioButton>().Single(radio => radio.Text.StartsWith("PDF")).Checked = true;
                                controls.OfType<TextBox>().Single(text => text.Visible).Text = pdf;
                                dialog.BeginInvoke(new Action(((Button)controls.Single(c => c.Name == "ButtonOK")).PerformClick));
                                continue;
                            }
                            object text = dialog.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance)?.GetValue(dialog);
                            seen.Add(dialog.Text + ": " + text);
                            dialog.Close();
                        }
                    };
                    timer.Start();
                    Part004A1D0Tests.Press(form, Keys.F9);
                }
                Assert.Single(seen);
                string printed = PdfText.Read(pdf);
                Assert.Contains("予算チェックリスト", printed);
                // Each tab of the screen (正味, 収支) under its heading: the account's line holds its sub-account's total.
                string[] lines = printed.Split('\n').Select(line => line.Trim()).ToArray();
                Assert.Equal(new[] { "収支予算(正味)", "売上h5", "120,000", "本社h5", "120,000", "収支予算(収支)", "売上h5", "120,000", "本社h5", "120,000" },
                    lines.SkipWhile(line => line != "収支予算(正味)").Take(10));
                System.IO.File.Delete(pdf);
                Part001Tests.AnswerDialogs(form.Close);
            });
        }

        /// <summary>
        /// 月次予算入力: the user types the year's amount on the line of the account's 中科目, registers it (F12), frames the line and
        /// presses F4: the dialog shows the account, the 中科目 and the amount in April. A 内訳(積算) row typed and キャンセル asks
        /// once before it is dropped; typed again and registered (登録), the row is saved with the line's monthly budgets.
        /// </summary>
        [Fact]
        public void N910MonthlyBudgetInputShowsTheLineAndSavesItsItemizeRows()
        {
            Action<LauncherHost, string> test = (host, callerId) =>
            {
                string n910 = callerId + ";ProgramId=N910";
                AccTreeTable table;
                int row;
                var form = OpenAndTotal(host, n910, 21, out table, out row);
                Assert.Empty(Part001Tests.AnswerDialogs(() =>
                {
                    Part004A1D0Tests.TypeInto(table, row, "CellMoney", "120000");
                    Part004A1D0Tests.Key(table, Keys.Enter);
                    Part004A1D0Tests.Press(form, Keys.F12);
                }));
                Part004AI40Tests.Click(table, row, "CellMoney");

                // F4: the dialog's line is noted, a 内訳 row (摘要, 単価, 数量１) typed and the button pressed; questions are noted and answered はい.
                var seen = new List<string>();
                Action<string> monthly = button =>
                {
                    Form shown = null;
                    using (var timer = new Timer { Interval = 100 })
                    {
                        timer.Tick += (sender, e) =>
                        {
                            foreach (Form dialog in Application.OpenForms.Cast<Form>().Where(open => open.Modal && open.Visible).ToList())
                            {
                                object text = dialog.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance)?.GetValue(dialog);
                                if (text != null)
                                {
                                    seen.Add((string)text);
                                    dialog.DialogResult = DialogResult.Yes;
                                }
                                else if (dialog != shown)
                                {
                                    shown = dialog;
                                    seen.Add(string.Join(" ", new[] { "LabelKmkCode", "LabelKmkName", "LabelHojoCode", "LabelHojoName" }.Select(name => Field<Control>(dialog, name).Text))
                                        + " " + Field<TORMETO.Controls.TormetoLabeledMoneyBox>(dialog, "LabeledMoneyBoxCorrection").Money
                                        + " " + Field<TORMETO.Controls.TormetoTable>(dialog, "TableBudgetMonthly").GetCellValue(0, "Money4"));
                                    var itemize = Field<TORMETO.Controls.TormetoTable>(dialog, "TableIntegration");
                                    Part004A1D0Tests.TypeInto(itemize, 0, "RemText", "消耗品");
                                    Part004A1D0Tests.Key(itemize, Keys.Enter);
                                    Part004A1D0Tests.TypeInto(itemize, 0, "Price", "1000");
                                    Part004A1D0Tests.Key(itemize, Keys.Enter);
                                    Part004A1D0Tests.Enter(itemize, "3");
                                    dialog.BeginInvoke(new Action(Part004bTests.AllControls(dialog).OfType<Button>().Single(b => b.Name == button).PerformClick));
                                }
                            }
                        };
                        timer.Start();
                        Part004A1D0Tests.Press(form, Keys.F4);
                    }
                };
                Func<BEBudgetKmk> stored = () => CPBudgetFactory.Create().GetReport(n910, NpcBudgetType.First, 0, 1, 0).Target.IeBudgetKmkList
                    .Single(kmk => kmk.KmkId == 10 && kmk.CyuId == 21);

                monthly("ButtonCancel");
                Assert.Equal(new[] { "501 売上h5 2 営業部h5 120000 120000", "未登録の内容は破棄されます。\nよろしいですか。" }, seen);
                Assert.Empty(stored().BudgetItemizeItemList ?? new List<BEBudgetItemizeItem>());

                seen.Clear();
                monthly("ButtonOK");
                Assert.Single(seen);
                BEBudgetKmk saved = stored();
                Assert.Equal(120000m, saved.BudgetMonthlyItemList.Single(item => item.Month == 4).Money);
                Assert.Equal("消耗品 1000 3 3000", string.Join(" ", saved.BudgetItemizeItemList.Select(item => string.Format("{0} {1:0} {2:0} {3:0}", item.Summary, item.Price, item.Quantity1, item.BudgetMoney))));
                Part001Tests.AnswerDialogs(form.Close);
            };
            typeof(Part004N910Tests).GetMethod("InCompanyWith", BindingFlags.NonPublic | BindingFlags.Static).Invoke(null, new object[] { "予算月次004", Rows(), test });
        }

        /// <summary>Rows of the company: account 10's 中科目 営業部h5 (id 21) and the 摘要 0001 消耗品費.</summary>
        private static string Rows()
        {
            MethodInfo rowSql = typeof(Part004N910Tests).GetMethod("Row", BindingFlags.NonPublic | BindingFlags.Static);
            return (string)rowSql.Invoke(null, new object[] { "HojoUnion", new Dictionary<string, object> { { "Id", 21 }, { "HojoType", (int)HojoType.Cyu }, { "Code", "2" }, { "ExtendedCode", "2" }, { "Name", "営業部h5" }, { "FormalName", "営業部h5" } } })
                + rowSql.Invoke(null, new object[] { "Hojo", new Dictionary<string, object> { { "Id", 21 }, { "HojoType", (int)HojoType.Cyu }, { "HojoUnionId", 21 }, { "KmkId", 10 } } })
                + rowSql.Invoke(null, new object[] { "Rem", new Dictionary<string, object> { { "Id", 1 }, { "Code", "0001" }, { "Kana", "ｼｮｳﾓｳ" }, { "Name", "消耗品費" }, { "DisplayMode", 1 } } });
        }

        /// <summary>
        /// The user types the year's amount on the 中科目's line, registers it (F12), clicks the line and presses F4; <paramref name="inDialog"/>
        /// acts in the 月次予算入力 dialog, which is then left with キャンセル (はい). Returns what <paramref name="inDialog"/> noted.
        /// </summary>
        private static string InMonthlyBudgetInput(string companyName, Func<Form, string> inDialog)
        {
            string noted = null;
            Action<LauncherHost, string> test = (host, callerId) =>
            {
                AccTreeTable table;
                int row;
                var form = OpenAndTotal(host, callerId + ";ProgramId=N910", 21, out table, out row);
                Assert.Empty(Part001Tests.AnswerDialogs(() =>
                {
                    Part004A1D0Tests.TypeInto(table, row, "CellMoney", "120000");
                    Part004A1D0Tests.Key(table, Keys.Enter);
                    Part004A1D0Tests.Press(form, Keys.F12);
                }));
                Part004AI40Tests.Click(table, row, "CellMoney");
                using (var timer = new Timer { Interval = 100 })
                {
                    timer.Tick += (sender, e) =>
                    {
                        foreach (Form dialog in Application.OpenForms.Cast<Form>().Where(open => open.Modal && open.Visible).ToList())
                        {
                            if (dialog.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance) != null)
                            {
                                dialog.DialogResult = DialogResult.Yes;
                            }
                            else if (noted == null)
                            {
                                noted = "";
                                dialog.BeginInvoke(new Action(() =>
                                {
                                    try { noted = inDialog(dialog); } catch (Exception ex) { noted = ex.ToString(); }
                                    Part004bTests.AllControls(dialog).OfType<Button>().Single(b => b.Name == "ButtonCancel").PerformClick();
                                }));
                            }
                        }
                    };
                    timer.Start();
                    Part004A1D0Tests.Press(form, Keys.F4);
                }
                Part001Tests.AnswerDialogs(form.Close);
            };
            typeof(Part004N910Tests).GetMethod("InCompanyWith", BindingFlags.NonPublic | BindingFlags.Static).Invoke(null, new object[] { companyName, Rows(), test });
            return noted;
        }

        /// <summary>月次予算入力: the user opens it (F4) on a budget line: each cell of its two 月度 columns shows its month's name (white on the column's blue).</summary>
        [Fact]
        public void N910MonthlyBudgetInputShowsTheMonthNames()
        {
            string shown = InMonthlyBudgetInput("予算月度004", dialog =>
            {
                var months = Field<TORMETO.Controls.TormetoTable>(dialog, "TableBudgetMonthly");
                using (var bitmap = new Bitmap(months.Width, months.Height))
                {
                    months.DrawToBitmap(bitmap, new Rectangle(Point.Empty, bitmap.Size));
                    Func<Rectangle, int> light = r => Enumerable.Range(r.Left + 2, r.Width - 4).Sum(x => Enumerable.Range(r.Top + 2, r.Height - 4)
                        .Count(y => bitmap.GetPixel(x, y).R + bitmap.GetPixel(x, y).G + bitmap.GetPixel(x, y).B > 600));
                    return string.Join(" ", new[] { "Monthly", "Monthly2" }.SelectMany(column => months.BodyColumns[column].Cells.Cast<TORMETO.Controls.TormetoCell>())
                        .Where(cell => light(months.GetCellRectangle(0, cell.Name)) > 0).Select(cell => cell.Name));
                }
            });
            Assert.Equal("4月度 5月度 6月度 7月度 8月度 9月度 10月度 11月度 12月度 1月度 2月度 3月度", shown);
        }

        /// <summary>
        /// 月次予算入力: in the first 内訳(積算) row the user clicks 摘要 and its reference button: the list shows the company's 摘要,
        /// and the one picked (OK) fills the row's 摘要 and stays there when the user goes on (Enter).
        /// </summary>
        [Fact]
        public void N910MonthlyBudgetInputOffersTheRemarksInItsItemizeRows()
        {
            string seen = InMonthlyBudgetInput("予算摘要004", dialog =>
            {
                var itemize = Field<TORMETO.Controls.TormetoTable>(dialog, "TableIntegration");
                Part004AI40Tests.Click(itemize, 0, "RemText");
                ((Button)itemize.RefButton).PerformClick();
                var list = Field<Form>(dialog, "m_RefDialogRem");
                Part004N310Tests.PumpUntil(() => list.Visible);
                string listed = string.Join(" ", Part004bTests.AllControls(list).OfType<ListView>().Single().Items.Cast<ListViewItem>()
                    .Select(item => string.Join("/", item.SubItems.Cast<ListViewItem.ListViewSubItem>().Select(sub => sub.Text))));
                Part004A210Tests.PickAndOk(list, "0001");
                Part004N310Tests.PumpUntil(() => !list.Visible);
                Part004A1D0Tests.Key(itemize, Keys.Enter);
                return listed + " " + itemize.GetFormatCellString(0, "RemText");
            });
            Assert.Equal("0001/ｼｮｳﾓｳ/消耗品費 消耗品費", seen);
        }

        /// <summary>
        /// 月次予算入力 on a 補助's line: the user types 5,000 on the account's 補助 line, registers it (F12), clicks the line and presses
        /// F4: the dialog shows the account, the 補助 and the amount in April; a 内訳(積算) row typed and 登録 saves it with the line's budget.
        /// </summary>
        [Fact]
        public void N910MonthlyBudgetInputShowsASubAccountsLine()
        {
            InCompany("予算補助004", (host, callerId) =>
            {
                string n910 = callerId + ";ProgramId=N910";
                AccTreeTable table;
                int row;
                var form = OpenAndTotal(host, n910, 20, out table, out row);
                Assert.Empty(Part001Tests.AnswerDialogs(() =>
                {
                    Part004A1D0Tests.TypeInto(table, row, "CellMoney", "5000");
                    Part004A1D0Tests.Key(table, Keys.Enter);
                    Part004A1D0Tests.Press(form, Keys.F12);
                }));
                Part004AI40Tests.Click(table, row, "CellMoney");
                var seen = new List<string>();
                using (var timer = new Timer { Interval = 100 })
                {
                    timer.Tick += (sender, e) =>
                    {
                        foreach (Form dialog in Application.OpenForms.Cast<Form>().Where(open => open.Modal && open.Visible && seen.Count == 0).ToList())
                        {
                            seen.Add(string.Join(" ", new[] { "LabelKmkCode", "LabelKmkName", "LabelHojoCode", "LabelHojoName" }.Select(name => Field<Control>(dialog, name).Text))
                                + " " + Field<TORMETO.Controls.TormetoLabeledMoneyBox>(dialog, "LabeledMoneyBoxCorrection").Money
                                + " " + Field<TORMETO.Controls.TormetoTable>(dialog, "TableBudgetMonthly").GetCellValue(0, "Money4"));
                            var itemize = Field<TORMETO.Controls.TormetoTable>(dialog, "TableIntegration");
                            Part004A1D0Tests.TypeInto(itemize, 0, "RemText", "広告費");
                            Part004A1D0Tests.Key(itemize, Keys.Enter);
                            Part004A1D0Tests.TypeInto(itemize, 0, "Price", "500");
                            Part004A1D0Tests.Key(itemize, Keys.Enter);
                            Part004A1D0Tests.Enter(itemize, "2");
                            dialog.BeginInvoke(new Action(Part004bTests.AllControls(dialog).OfType<Button>().Single(b => b.Name == "ButtonOK").PerformClick));
                        }
                    };
                    timer.Start();
                    Part004A1D0Tests.Press(form, Keys.F4);
                }
                Assert.Equal(new[] { "501 売上h5 1 本社h5 5000 5000" }, seen);
                BEBudgetKmk saved = CPBudgetFactory.Create().GetReport(n910, NpcBudgetType.First, 0, 1, 0).Target.IeBudgetKmkList.Single(kmk => kmk.KmkId == 10 && kmk.CyuId == 20);
                Assert.Equal(5000m, saved.BudgetMonthlyItemList.Single(item => item.Month == 4).Money);
                Assert.Equal("広告費 500 2 1000", string.Join(" ", saved.BudgetItemizeItemList.Select(item => string.Format("{0} {1:0} {2:0} {3:0}", item.Summary, item.Price, item.Quantity1, item.BudgetMoney))));
                Part001Tests.AnswerDialogs(form.Close);
            });
        }

        /// <summary>Clicks the button as the mouse does: the press takes the focus to it, the release clicks it.</summary>
        private static void MouseClick(Button button)
        {
            MethodInfo wndProc = typeof(Control).GetMethod("WndProc", BindingFlags.NonPublic | BindingFlags.Instance);
            IntPtr at = (IntPtr)(((button.Height / 2) << 16) | (button.Width / 2));
            wndProc.Invoke(button, new object[] { Message.Create(button.Handle, 0x0201, (IntPtr)1, at) });
            wndProc.Invoke(button, new object[] { Message.Create(button.Handle, 0x0202, IntPtr.Zero, at) });
            Part004A1D0Tests.Idle();
        }

        /// <summary>
        /// The user types 120,000 on the 中科目's line, registers it (F12), clicks the line and presses F4 once for each of
        /// <paramref name="dialogs"/>, whose steps act in turn in the 月次予算入力 dialog opened while it is shown (a step left
        /// undone when it is closed; a dialog left open after its steps is closed); its questions are answered with
        /// <paramref name="answers"/> in turn (はい when none is left). Returns the stored line.
        /// </summary>
        private static BEBudgetKmk InMonthlyBudgetInputs(string companyName, Queue<DialogResult> answers, params Action<Form>[][] dialogs)
        {
            BEBudgetKmk stored = null;
            Action<LauncherHost, string> test = (host, callerId) =>
            {
                AccTreeTable table;
                int row;
                var form = OpenAndTotal(host, callerId + ";ProgramId=N910", 21, out table, out row);
                Assert.Empty(Part001Tests.AnswerDialogs(() =>
                {
                    Part004A1D0Tests.TypeInto(table, row, "CellMoney", "120000");
                    Part004A1D0Tests.Key(table, Keys.Enter);
                    Part004A1D0Tests.Press(form, Keys.F12);
                }));
                Part004AI40Tests.Click(table, row, "CellMoney");
                foreach (Action<Form>[] steps in dialogs)
                {
                    int step = 0, idle = 0;
                    bool busy = false;
                    using (var timer = new Timer { Interval = 100 })
                    {
                        timer.Tick += (sender, e) =>
                        {
                            foreach (Form dialog in Application.OpenForms.Cast<Form>().Where(open => open.Modal && open.Visible).ToList())
                            {
                                if (dialog.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance) != null)
                                {
                                    dialog.DialogResult = answers.Count > 0 ? answers.Dequeue() : DialogResult.Yes;
                                }
                                else if (!busy && step < steps.Length)
                                {
                                    busy = true;
                                    Action<Form> next = steps[step++];
                                    dialog.BeginInvoke(new Action(() => { next(dialog); busy = false; }));
                                }
                                else if (!busy && ++idle > 20)
                                {
                                    dialog.DialogResult = DialogResult.Abort;
                                }
                            }
                        };
                        timer.Start();
                        Part004A1D0Tests.Press(form, Keys.F4);
                    }
                }
                stored = CPBudgetFactory.Create().GetReport(callerId + ";ProgramId=N910", NpcBudgetType.First, 0, 1, 0).Target.IeBudgetKmkList
                    .Single(kmk => kmk.KmkId == 10 && kmk.CyuId == 21);
                Part001Tests.AnswerDialogs(form.Close);
            };
            typeof(Part004N910Tests).GetMethod("InCompanyWith", BindingFlags.NonPublic | BindingFlags.Static).Invoke(null, new object[] { companyName, Rows(), test });
            return stored;
        }

        /// <summary>
        /// 月次予算入力: in the empty 内訳(積算) row the user picks 8月度, takes 消耗品費 from the 摘要's list, clicks 単価, types 100
        /// (Enter) and 1 (Enter) and clicks 登録 with the row still being typed: the row is saved with its month and 摘要, and F4 shows
        /// them again.
        /// </summary>
        [Fact]
        public void N910MonthlyBudgetInputSavesTheMonthAndRemarkOfTheRowTypedWhenRegistered()
        {
            string shown = null;
            BEBudgetKmk stored = InMonthlyBudgetInputs("予算内訳月004", new Queue<DialogResult>(), new Action<Form>[] { dialog =>
            {
                var itemize = Field<TORMETO.Controls.TormetoTable>(dialog, "TableIntegration");
                Part004AI40Tests.Click(itemize, 0, "Monthly");
                ComboBox month = itemize.Controls.OfType<ComboBox>().Single(combo => combo.Visible);
                month.SelectedIndex = month.FindStringExact("8月度");
                Part004AI40Tests.Click(itemize, 0, "RemText");
                ((Button)itemize.RefButton).PerformClick();
                var list = Field<Form>(dialog, "m_RefDialogRem");
                Part004N310Tests.PumpUntil(() => list.Visible);
                Part004A210Tests.PickAndOk(list, "0001");
                Part004N310Tests.PumpUntil(() => !list.Visible);
                Part004AI40Tests.Click(itemize, 0, "Price");
                Part004A1D0Tests.Enter(itemize, "100");
                Part004A1D0Tests.Enter(itemize, "1");
                MouseClick(Part004bTests.AllControls(dialog).OfType<Button>().Single(b => b.Name == "ButtonOK"));
            } }, new Action<Form>[] { dialog =>
            {
                var itemize = Field<TORMETO.Controls.TormetoTable>(dialog, "TableIntegration");
                shown = itemize.GetFormatCellString(0, "Monthly") + " " + itemize.GetFormatCellString(0, "RemText");
                MouseClick(Part004bTests.AllControls(dialog).OfType<Button>().Single(b => b.Name == "ButtonCancel"));
            } });
            Assert.Equal("8 消耗品費 100 1 100", string.Join(" ", stored.BudgetItemizeItemList.Select(item => string.Format("{0} {1} {2:0} {3:0} {4:0}", item.Month, item.Summary, item.Price, item.Quantity1, item.BudgetMoney))));
            Assert.Equal("8月度 消耗品費", shown);
        }

        /// <summary>
        /// 月次予算入力: the user changes 6月度 to 2,000 and answers いいえ to 「未登録の内容は破棄されます。」 after キャンセル, after Escape
        /// and after closing the dialog: it stays open with 2,000 each time. キャンセル with はい closes it; F4 again shows the line's 6月度
        /// as it was (0), and the line stored keeps its budget.
        /// </summary>
        [Fact]
        public void N910MonthlyBudgetInputStaysOpenOnNoAndLeavesTheLineAsItWasOnCancel()
        {
            var seen = new List<string>();
            var answers = new Queue<DialogResult>(new[] { DialogResult.No, DialogResult.No, DialogResult.No, DialogResult.Yes });
            Func<Form, Button> cancel = dialog => Part004bTests.AllControls(dialog).OfType<Button>().Single(b => b.Name == "ButtonCancel");
            Action<Form, string> note = (dialog, after) => seen.Add(after + ": " + Field<TORMETO.Controls.TormetoTable>(dialog, "TableBudgetMonthly").GetCellValue(0, "Money6"));
            BEBudgetKmk stored = InMonthlyBudgetInputs("予算取消004", answers, new Action<Form>[]
            {
                dialog =>
                {
                    var months = Field<TORMETO.Controls.TormetoTable>(dialog, "TableBudgetMonthly");
                    Part004A1D0Tests.TypeInto(months, 0, "Money6", "2000");
                    Part004A1D0Tests.Key(months, Keys.Enter);
                    MouseClick(cancel(dialog));
                },
                dialog =>
                {
                    note(dialog, "キャンセル");
                    typeof(Form).GetMethod("ProcessDialogKey", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(dialog, new object[] { Keys.Escape });
                },
                dialog =>
                {
                    note(dialog, "Escape");
                    dialog.Close();
                },
                dialog =>
                {
                    note(dialog, "閉じる");
                    MouseClick(cancel(dialog));
                },
            }, new Action<Form>[] { dialog =>
            {
                note(dialog, "F4");
                MouseClick(cancel(dialog));
            } });
            Assert.Equal(new[] { "キャンセル: 2000", "Escape: 2000", "閉じる: 2000", "F4: 0" }, seen);
            Assert.Empty(answers);
            Assert.Equal(new[] { 120000m, 0m }, new[] { stored.BudgetMonthlyItemList.Single(item => item.Month == 4).Money, stored.BudgetMonthlyItemList.Single(item => item.Month == 6).Money });
        }

        /// <summary>
        /// The itemize amounts' batch reflection (内訳金額の予算一括反映): a year's itemize amount is spread by the line's distribution
        /// (average: a twelfth a month) and a month's itemize amount is added to its month.
        /// </summary>
        [Fact]
        public void N910ReflectsTheItemizeAmountsIntoTheMonths()
        {
            InCompany("予算内訳004", (host, callerId) =>
            {
                string n910 = callerId + ";ProgramId=N910";
                var data = new BEBudgetData { KmkId = 10, CyuId = 20, DrCrMode = DrCrMode.Cr, DistributionMode = DistributionMode.Average, BudgetMonthlyItemList = new List<BEBudgetMonthlyItem>() };
                data.BudgetItemizeItemList = new List<BEBudgetItemizeItem>
                {
                    new BEBudgetItemizeItem { Month = 0, Summary = "年間", BudgetMoney = 1200m },
                    new BEBudgetItemizeItem { Month = 5, Summary = "五月", BudgetMoney = 100m },
                };
                var budget = new BEBudget { BudgetHeader = new BEBudgetHeader { MgrId = 1, NpcBudgetType = NpcBudgetType.First, BudgetDate = (IntDate)20240401 } };
                budget.BudgetDataList = new List<BEBudgetData> { data };
                BusinessEntityResult<BEBudget> saved = CPBudgetFactory.Create().Save(n910, budget, 0);
                Assert.True(saved.Status != BusinessStatus.Error, saved.ErrorMessage);

                AccTreeTable table;
                int row;
                var form = OpenAndTotal(host, n910, 20, out table, out row);
                Assert.Empty(Part001Tests.AnswerDialogs(() => Assert.True(form.Controller.BudgetAllCopy())));
                List<BEBudgetMonthlyItem> months = CPBudgetFactory.Create().GetReport(n910, NpcBudgetType.First, 0, 1, 0).Target.IeBudgetKmkList
                    .Single(kmk => kmk.KmkId == 10 && kmk.CyuId == 20).BudgetMonthlyItemList;
                Assert.Equal(new[] { 100m, 200m, 1300m }, new[] { months.Single(item => item.Month == 4).Money, months.Single(item => item.Month == 5).Money, months.Sum(item => item.Money) });
                Part001Tests.AnswerDialogs(form.Close);
            });
        }

        /// <summary>
        /// N910 opened from the menu, before 入力開始: the foot row below the table (where the selected line's name shows, in blue)
        /// is blank.
        /// </summary>
        [Fact]
        public void N910FootRowIsBlankBeforeTheInputStarts()
        {
            InCompany("予算合計行004", (host, callerId) =>
            {
                TORMETO.Acc.Client.Journal.N910.MainForm form = null;
                Assert.Empty(Part001Tests.AnswerDialogs(() => form = Part008Tests.Launch<TORMETO.Acc.Client.Journal.N910.MainForm>(host, "N910", callerId + ";ProgramId=N910")));
                var table = Field<AccTreeTable>(form, "TreeTable");
                Application.DoEvents();
                using (var bitmap = new Bitmap(table.Width, table.Height))
                {
                    table.DrawToBitmap(bitmap, new Rectangle(Point.Empty, bitmap.Size));
                    Rectangle foot = Rectangle.Intersect(table.ViewFootRectangle, new Rectangle(Point.Empty, bitmap.Size));
                    int blue = Enumerable.Range(foot.Left, foot.Width).Sum(x => Enumerable.Range(foot.Top, foot.Height)
                        .Count(y => bitmap.GetPixel(x, y).B > 150 && bitmap.GetPixel(x, y).R < 100 && bitmap.GetPixel(x, y).G < 100));
                    Assert.Equal(0, blue);
                }
                Part001Tests.AnswerDialogs(form.Close);
            });
        }
    }
}
