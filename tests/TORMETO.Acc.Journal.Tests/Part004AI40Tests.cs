/*
 * Tests the AI40 form, which turns received deal rows into journal slips. The form's private
 * controls are driven through reflection in a company prepared by the local InCompany helper. Each
 * test inserts its own tax classes, accounts, patterns and deals as SQL rows and launches the
 * form. It then waits with PumpUntil for the list and the background worker, clicks and types into
 * the slip grid as a user would, and presses F11 with Transfer answering the setting dialog and
 * its messages. Results are checked on formatted cells, on the view document's line objects,
 * through client proxies and business components, and by reading journal tables with Npgsql.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using TORMETO.Acc.BusinessComponent;
using TORMETO.Acc.BusinessEntity;
using TORMETO.Acc.ClientProxy;
using TORMETO.BaseFramework;
using TORMETO.BaseFramework.Menu;
using Xunit;

namespace TORMETO.Acc.Journal.Tests
{
    /// <summary>
    /// Part 004: AI40 (one-step data entry: received deal data transferred to journal slips), opened from the launcher's menu.
    /// </summary>
    public class Part004AI40Tests
    {
        /// <summary>
        /// Only members declared on the form type itself; inherited private members are not found
        /// with DeclaredOnly.
        /// </summary>
        private const BindingFlags Private = BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.DeclaredOnly;

        /// <summary>The dark pixels the table paints inside a cell of its foot.</summary>
        private static int FootInk(TORMETO.Controls.TormetoView view, string cellName)
        {
            // Gathers the cells of every foot column and picks the one with the name given; Single
            // throws if the name is missing or repeated.
            TORMETO.Controls.TormetoCell cell = view.FootColumns.Cast<TORMETO.Controls.TormetoColumn>().SelectMany(c => c.Cells.Cast<TORMETO.Controls.TormetoCell>()).Single(c => c.Name == cellName);
            // The foot sits at the bottom of the client area, so its top is that bottom minus
            // FootHeight, which is passed to CellBounds as the row's y.
            var area = (System.Drawing.Rectangle)typeof(TORMETO.Controls.TormetoView).GetProperty("ClientArea", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(view);
            var bounds = (System.Drawing.Rectangle)typeof(TORMETO.Controls.TormetoView).GetMethod("CellBounds", BindingFlags.NonPublic | BindingFlags.Instance)
                .Invoke(view, new object[] { view.FootColumns, cell, area.Bottom - view.FootHeight });
            // Counts the dark pixels inside the cell's bounds; 0 means the cell painted nothing.
            return Part008ScreenTests.Ink(view, bounds);
        }

        /// <summary>Runs the test in Part004cTests' company (one account, cash 101), with the deal items a new data area ships and the rows given added to its data area.</summary>
        private static void InCompany(string[] tables, Dictionary<string, object>[] rows, Action<LauncherHost, string> test)
        {
            // Row builds one INSERT for a table and its column values. Tables and rows are paired
            // by index, so both arrays must have the same length and the same order.
            MethodInfo row = typeof(Part004cTests).GetMethod("Row", BindingFlags.NonPublic | BindingFlags.Static);
            string sql = string.Concat(tables.Select((table, i) => (string)row.Invoke(null, new object[] { table, rows[i] })));
            Action<LauncherHost, string> body = (host, callerId) =>
            {
                using (var connection = new Npgsql.NpgsqlConnection("Host=localhost;Username=tormeto;Password=tormeto;Database=tormeto"))
                {
                    connection.Open();
                    // These updates run before the test's own INSERTs, so they touch only what the
                    // company already has, such as cash 101. The rows a test adds keep the tax
                    // classes it gives them, and an account added without any is left without one.
                    // The account code length of 3 matches the three-digit codes used throughout.
                    // The deal item initial data runs last.
                    using (var command = new Npgsql.NpgsqlCommand("SET search_path TO \"" + ((IClientCallReceiver)host).LogOnDataArea + "\"; UPDATE kmkattribute SET expansionparameter = 16; UPDATE kmk SET drtaxclassid = 1, crtaxclassid = 1; UPDATE hojo SET drtaxclassid = 1, crtaxclassid = 1; UPDATE comp SET kmkcodelength = 3; " + sql
                        + System.IO.File.ReadAllText(System.IO.Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "config", "Acc20", "Scripts", "DealItemSetting.InitialData.sql")), connection))
                    {
                        command.ExecuteNonQuery();
                    }
                }
                // The body runs after the SQL has been committed, with the same host and caller
                // id.
                test(host, callerId);
            };
            // Part004cTests.InCompany creates the company 受入004c and calls the body inside it.
            typeof(Part004cTests).GetMethod("InCompany", BindingFlags.NonPublic | BindingFlags.Static).Invoke(null, new object[] { "受入004c", body });
        }

        /// <summary>Lets the form's posted work run until <paramref name="done"/> holds.</summary>
        private static void PumpUntil(Func<bool> done)
        {
            // A limit of 30 seconds; if done still fails by then, the assertion reports it rather
            // than the test hanging.
            DateTime limit = DateTime.Now.AddSeconds(30);
            while (!done() && DateTime.Now < limit)
            {
                // DoEvents runs the messages posted to this thread, including the worker's
                // completion callbacks; the sleep keeps the loop from spinning.
                Application.DoEvents();
                System.Threading.Thread.Sleep(20);
            }
            Assert.True(done());
        }

        /// <summary>Clicks the cell of the grid's row as the mouse does (down, up, click at its left).</summary>
        internal static void Click(TORMETO.Controls.TormetoView table, int row, string cellName)
        {
            // The press lands 2 pixels inside the cell's left edge at half its height, so it hits
            // the cell and not its border.
            System.Drawing.Rectangle cell = table.GetCellRectangle(row, cellName);
            var e = new MouseEventArgs(MouseButtons.Left, 1, cell.X + 2, cell.Y + cell.Height / 2, 0);
            // Down, up and click in the order a real click raises them; Control's protected On
            // methods are invoked directly on the grid.
            foreach (string name in new[] { "OnMouseDown", "OnMouseUp", "OnMouseClick" })
            {
                typeof(Control).GetMethod(name, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(table, new object[] { e });
            }
            // Lets the grid finish the work the click queued before the caller reads its state.
            Part004A1D0Tests.Idle();
        }

        /// <summary>Clicks the line's cell, types the text into its editor and presses Enter.</summary>
        private static void Type(TORMETO.Controls.TormetoView table, string cellName, string text)
        {
            // Works on row 0 only. The click must move the input into the named cell, which is
            // checked before the visible editor is filled.
            Click(table, 0, cellName);
            Assert.Equal(cellName, table.InputName);
            table.Controls.OfType<TextBox>().Single(box => box.Visible).Text = text;
            // Enter commits the text and moves the input on; some tests check where it lands.
            Part004A1D0Tests.Key(table, Keys.Enter);
        }

        /// <summary>Runs the action: the transfer setting dialog it opens runs (実行) without the check of the slips afterwards; each message is answered Yes (or OK). Returns what it did and the messages.</summary>
        private static List<string> Transfer(Action action)
        {
            // Every message in the order it was handled: the setting dialog as "<title>: 実行",
            // other dialogs as "<title>: <text>".
            var seen = new List<string>();
            // The WinForms timer ticks on the UI thread, and it keeps ticking inside the message
            // loops of the modal dialogs the action opens, so they are answered while action is
            // still blocked.
            using (var timer = new Timer { Interval = 100 })
            {
                timer.Tick += (sender, e) =>
                {
                    // Each tick handles only the last visible modal form in OpenForms, the one on
                    // top.
                    foreach (Form dialog in Application.OpenForms.Cast<Form>().Where(open => open.Modal && open.Visible).Reverse().Take(1).ToList())
                    {
                        var setting = dialog as TORMETO.Acc.Client.Journal.AI40.TransferSettingDialog;
                        // The setting dialog is handled once per title: its confirmation box is
                        // cleared so no slip check follows. OK is clicked through BeginInvoke so
                        // the tick returns before the dialog's handler opens any message of its
                        // own.
                        if (setting != null && !seen.Contains(setting.Text + ": 実行"))
                        {
                            seen.Add(setting.Text + ": 実行");
                            ((CheckBox)setting.Controls.Find("CheckBoxConfirm", true).Single()).Checked = false;
                            setting.BeginInvoke(new Action(() => ((Button)setting.Controls.Find("ButtonOK", true).Single()).PerformClick()));
                        }
                        else if (setting == null)
                        {
                            // msgbox_text is read when the dialog type has that field; otherwise
                            // the null leaves only the title followed by ": ".
                            seen.Add(dialog.Text + ": " + dialog.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance)?.GetValue(dialog));
                            // Answers with the first Yes or OK button; First throws for a dialog
                            // that has neither.
                            Part004bTests.AllControls(dialog).OfType<Button>().First(button => button.Text == "Yes" || button.Text == "OK").PerformClick();
                        }
                    }
                };
                timer.Start();
                // Returns once every dialog it opened is closed; the timer is disposed right
                // after, so nothing is answered later.
                action();
            }
            return seen;
        }

        /// <summary>
        /// Builds a dictionary from alternating name and value items. An odd count makes pairs[i +
        /// 1] throw, and a repeated name makes Add throw.
        /// </summary>
        private static Dictionary<string, object> Values(params object[] pairs)
        {
            var values = new Dictionary<string, object>();
            for (int i = 0; i < pairs.Length; i += 2)
            {
                values.Add((string)pairs[i], pairs[i + 1]);
            }
            return values;
        }

        /// <summary>
        /// AI40 opens from the launcher and lists the received deal data to transfer; the user gives the selected deal its
        /// debit and credit accounts and transfers it: one slip dated on the deal's date is registered with the deal's amount
        /// , the deal becomes transferred and keeps the transferred lines (with the slip's number) as its log.
        /// </summary>
        [Fact]
        public void AI40TransfersACheckedDealToASlip()
        {
            // A department, two tax classes and three account attribute and account pairs (消耗品費
            // 701 and the two consumption tax accounts), then three deals. D-002 is already
            // transferred; D-001 (1,100) and D-003 (2,200) share a customer.
            InCompany(
                new[] { "Bu", "TaxClass", "TaxClass", "KmkAttribute", "Kmk", "KmkAttribute", "Kmk", "KmkAttribute", "Kmk", "DealData", "DealData", "DealData" },
                new[]
                {
                    Values("Id", 1, "MgrId", 1, "Code", "000", "ExtendedCode", "000", "Name", "共通部門"),
                    Values("Id", 1, "Code", "00", "Name", "対象外", "Caption", "対象外", "DisplayMode", 1, "InvoiceEligibleId", 1, "InvoiceIneligibleTransitionalApplicableId", 1, "InvoiceIneligibleTransitionalNotApplicableId", 1),
                    Values("Id", 2, "Code", "Q1", "Name", "課税仕入10%", "Caption", "課仕10", "Rate", 10, "DisplayMode", 1, "DrCrMode", 1,
                        "InvoiceEligibleId", 2, "InvoiceIneligibleTransitionalApplicableId", 2, "InvoiceIneligibleTransitionalNotApplicableId", 2),
                    Values("Id", 2, "LinkNumber", 700100, "Name", "消耗品費", "DrCrMode", 1, "ExpansionParameter", 16),
                    Values("Id", 30, "KmkAttributeLinkNumber", 700100, "Code", "701", "ExtendedCode", "701", "Name", "消耗品費004c", "DrCrMode", 1, "DrTaxClassId", 2, "CrTaxClassId", 2),
                    Values("Id", 3, "LinkNumber", 100900, "Name", "仮払消費税", "DrCrMode", 1, "SpecialMode", (int)KmkSpecialMode.TaxPaid, "ExpansionParameter", 16),
                    Values("Id", 40, "KmkAttributeLinkNumber", 100900, "Code", "190", "ExtendedCode", "190", "Name", "仮払消費税004c", "DrCrMode", 1),
                    Values("Id", 4, "LinkNumber", 200900, "Name", "仮受消費税", "DrCrMode", 2, "SpecialMode", (int)KmkSpecialMode.TaxReceived, "ExpansionParameter", 16),
                    Values("Id", 41, "KmkAttributeLinkNumber", 200900, "Code", "290", "ExtendedCode", "290", "Name", "仮受消費税004c", "DrCrMode", 2),
                    Values("Id", 1, "Number", "D-001", "IncomeExpenditureType", (int)IncomeExpenditureType.Expenditure, "Date", 20240415, "Customer", "文具店", "Money", 1100,
                        "Item", "コピー用紙", "Summary", "コピー用紙", "State", (int)TransferState.NotTransfer, "Source", (int)DealDataSource.Text),
                    Values("Id", 2, "Number", "D-002", "IncomeExpenditureType", (int)IncomeExpenditureType.Income, "Date", 20240420, "Customer", "得意先", "Money", 5000,
                        "State", (int)TransferState.Transmitted, "Source", (int)DealDataSource.Text),
                    Values("Id", 3, "Number", "D-003", "IncomeExpenditureType", (int)IncomeExpenditureType.Expenditure, "Date", 20240425, "Customer", "文具店", "Money", 2200,
                        "Item", "ボールペン", "State", (int)TransferState.NotTransfer, "Source", (int)DealDataSource.Text),
                },
                (host, callerId) =>
                {
                    // Every proxy and business component call in this test goes through this
                    // caller id with the program id added.
                    string ai40 = callerId + ";ProgramId=AI40";
                    TORMETO.Acc.Client.Journal.AI40.MainForm form = null;
                    // Read on each call, since form is only assigned inside the launch lambda.
                    var viewList = (Func<TORMETO.Controls.TormetoView>)(() => (TORMETO.Controls.TormetoView)typeof(TORMETO.Acc.Client.Journal.AI40.MainForm).GetField("ViewList", Private).GetValue(form));
                    List<string> dialogs = Part001Tests.AnswerDialogs(() =>
                    {
                        form = Part008Tests.Launch<TORMETO.Acc.Client.Journal.AI40.MainForm>(host, "AI40", ai40);
                        // Waits until the list has rows or the form has closed itself; a closed
                        // form is reported with the launch messages next.
                        PumpUntil(() => form.IsDisposed || viewList().DataRowCount > 0);
                    });
                    Assert.True(!form.IsDisposed, string.Join(" / ", dialogs));
                    // Both deals are listed (the condition shows every state); only the one not yet transferred can be checked.
                    Assert.Equal(3, viewList().DataRowCount);
                    // The list heads the deal items the data area ships, with the date and the amount grouped.
                    Assert.Equal(new[] { "転送", "重複", "証憑", "状態", "発生日", "取込日", "取引先", "金額", "収支区分", "部門", "摘要" },
                        viewList().HeadColumns.Cast<TORMETO.Controls.TormetoColumn>().Select(column => column.Cells[0].CellStyle.FixText));
                    // Row 0 is D-001, the earliest deal: its date, customer and 1,100 as formatted
                    // text.
                    Assert.Equal("2024年 4月15日 文具店 1,100", string.Join(" ", new[] { "CellDate", "CellCustomer", "CellMoney" }.Select(name => viewList().GetFormatCellString(0, name))));
                    // Row 0 starts checked and row 1 (D-002, already transferred) has no check; a
                    // null value counts as false.
                    Assert.Equal(new object[] { true, false }, new object[] { viewList().GetCellValue(0, "CellCheckBox"), viewList().GetCellValue(1, "CellCheckBox") ?? false });

                    // The user unticks the other deal (its check cell clicked) and clicks the first: its journal line is built
                    // from the deal (amount, summary).
                    var document = (TORMETO.Acc.Client.Journal.AI40.ViewDocument)typeof(TORMETO.Acc.Client.Journal.AI40.MainForm).GetProperty("ViewDocument", Private).GetValue(form);
                    // This worker reads the selected deal's lines in the background; the waits
                    // below need it idle.
                    var worker = (System.ComponentModel.BackgroundWorker)typeof(TORMETO.Acc.Client.Journal.AI40.MainForm).GetField("SelectedViewWorker", Private).GetValue(form);
                    // Unticks D-003, so only D-001 goes with the transfer.
                    Click(viewList(), 2, "CellCheckBox");
                    Assert.Equal(false, viewList().GetCellValue(2, "CellCheckBox"));
                    // Selecting D-001 starts the worker. The wait needs the first line to belong
                    // to deal 1, so lines still left from another deal do not count.
                    Click(viewList(), 0, "CellState");
                    PumpUntil(() => !worker.IsBusy && document.InputSlipDataList != null && document.InputSlipDataList.Count > 0 && document.InputSlipDataList[0].DealDataId == 1);
                    BEDealReceivedJournal line = document.InputSlipDataList[0];
                    // Both sides of the built line take the deal's 1,100.
                    Assert.Equal(new object[] { 1100m, 1100m }, new object[] { line.MainElements.Money, line.MatchElements.Money });
                    // The idle updates of the commands settle: once updated, another update changes no menu item (the 行複写
                    // item flipping on each update kept the window busy forever).
                    var commands = (TORMETO.Controls.TormetoCommandManager)typeof(TORMETO.Acc.Client.Journal.AI40.MainForm).GetField("CommandManager", Private).GetValue(form);
                    var lineCopy = (ToolStripMenuItem)typeof(TORMETO.Acc.Client.Journal.AI40.MainForm).GetField("EditMenuItemLineCopy", Private).GetValue(form);
                    // The first update may still change items, so counting starts after it; two
                    // more updates must leave the line copy item's Enabled state untouched.
                    commands.UpdateCommands();
                    int changes = 0;
                    lineCopy.EnabledChanged += (sender, e) => changes++;
                    commands.UpdateCommands();
                    commands.UpdateCommands();
                    Assert.Equal(0, changes);
                    // The user clicks the line's debit account, types 701 and Enter (its name shows), then the credit account 101.
                    var table = (TORMETO.Controls.TormetoView)typeof(TORMETO.Acc.Client.Journal.AI40.MainForm).GetField("TableDenp", Private).GetValue(form);
                    Assert.Equal(new[] { "1,100", "1,100" }, new[] { "MoneyTextMain", "MoneyTextMatch" }.Select(name => table.GetFormatCellString(0, name))); // was 1100.0000
                    // After 701 and Enter the input moves on; the next assertion says to which
                    // cell.
                    Type(table, "KmkCodeMain", "701");
                    Assert.Equal("MoneyTextMain", table.InputName); // the account takes no other tax class: the form moves on to the amount
                    Assert.Equal("消耗品費004c", table.GetCellValue(0, "KmkTextMain"));
                    Type(table, "KmkCodeMatch", "101");
                    // Both codes with the names looked up for them; 101 is the company's cash
                    // account 現金004c.
                    Assert.Equal(new object[] { "701", "消耗品費004c", "101", "現金004c" }, new[] { "KmkCodeMain", "KmkTextMain", "KmkCodeMatch", "KmkTextMatch" }.Select(name => table.GetCellValue(0, name)));

                    // F11 (実行) transfers the checked deal with the settings its dialog starts with (one slip a deal, dated on the deal's date).
                    dialogs = Transfer(() => Part004A1D0Tests.Press(form, Keys.F11));
                    // Each message loses its title up to the first ": " and keeps only its first
                    // line: the setting dialog, the confirmation to run, and the completion.
                    Assert.Equal(new[] { "実行", "設定された内容で受入を実行します。", "仕訳の転送が完了しました。" }, dialogs.Select(text => text.Substring(text.IndexOf(": ") + 2).Split('\n')[0]));
                    // The slip table's foot, with no totals, draws nothing in its total cells.
                    var denp = (TORMETO.Controls.TormetoView)typeof(TORMETO.Acc.Client.Journal.AI40.MainForm).GetField("TableDenp", Private).GetValue(form);
                    // Checked on the slip grid after the transfer, once the line has gone.
                    Assert.Equal(new[] { 0, 0, 0 }, new[] { "DrTotal", "CrTotal", "Diff" }.Select(name => FootInk(denp, name)));

                    var headerIds = new List<int>();
                    using (var connection = new Npgsql.NpgsqlConnection("Host=localhost;Username=tormeto;Password=tormeto;Database=tormeto"))
                    {
                        connection.Open();
                        // The header table is read directly to find the one slip the transfer
                        // registered.
                        using (var command = new Npgsql.NpgsqlCommand("SELECT id FROM \"" + ((IClientCallReceiver)host).LogOnDataArea + "\".journalheader", connection))
                        using (var reader = command.ExecuteReader())
                        {
                            while (reader.Read())
                            {
                                headerIds.Add(reader.GetInt32(0));
                            }
                        }
                    }
                    // Assert.Single fails if the transfer registered no slip or more than one; the
                    // slip is then read in full through BCJournal under the same caller.
                    BEInputSlip slip = Part006Tests.Call(ai40, () => new BCJournal().Get(Assert.Single(headerIds), false, false)).Target;
                    BEInputSlipData data = Assert.Single(slip.DataList);
                    // The date is the deal's 20240415, the debit account 30 (701) and the credit
                    // 10 (the account behind 101), both at 1,100.
                    Assert.Equal(new object[] { 20240415, 30, 10, 1100m, 1100m }, new object[] { (int)slip.Header.Date, data.DrKmkId, data.CrKmkId, data.DrMoney, data.CrMoney });
                    // The date and money bounds are wide enough that every deal matches; the one
                    // wanted is then picked by id.
                    List<BEDealData> deals = CPDealDataFactory.Create().Find(ai40, new BEDealDataCondition { DateFrom = IntDate.MinDate, DateTo = IntDate.MaxDate, ImportDateTimeFrom = IntDate.MinDate, ImportDateTimeTo = IntDate.MaxDate, MoneyFrom = -9999999999m, MoneyTo = 99999999999m }).Target;
                    Assert.Equal(TransferState.Transmitted, deals.Single(deal => deal.Id == 1).State);
                    // The deal's log keeps the accounts and the slip's number, which ties the deal
                    // to the slip.
                    BEDealReceivedJournal log = Assert.Single(CPDealReceivedJournalLogFactory.Create().Find(ai40, new BEDealReceivedJournalLogCondition { DealDataId = 1 }).Target);
                    Assert.Equal(new object[] { 30, 10, slip.Header.Number }, new object[] { log.MainElements.KmkId, log.MatchElements.KmkId, log.JournalNumber });

                    // The next deal of the same customer gets the transferred deal's lines (accounts) as its own, for its amount.
                    // (The transfer has the list read again, and a deal being read takes no key: the first Down waits until the
                    // list is read, each Down until the form has read its deal.)
                    PumpUntil(() => document.State == TORMETO.Acc.ClTools.ViewDocumentState.Complete && !worker.IsBusy);
                    // The first Down selects D-002; the wait by its id makes sure the form has
                    // read it before the next key.
                    Part004A1D0Tests.Key(viewList(), Keys.Down);
                    PumpUntil(() => !worker.IsBusy && document.InputSlipDataList.Count > 0 && document.InputSlipDataList[0].DealDataId == 2);
                    // The second Down reaches D-003, waited for by its id in the same way.
                    Part004A1D0Tests.Key(viewList(), Keys.Down);
                    PumpUntil(() => !worker.IsBusy && document.InputSlipDataList.Count > 0 && document.InputSlipDataList[0].DealDataId == 3);
                    BEDealReceivedJournal next = document.InputSlipDataList[0];
                    // D-003 takes 701 / cash from D-001's log, with its own 2,200 on both sides.
                    Assert.Equal(new object[] { 30, 10, 2200m, 2200m }, new object[] { next.MainElements.KmkId, next.MatchElements.KmkId, next.MainElements.Money, next.MatchElements.Money });
                    form.Close();
                });
        }

        /// <summary>
        /// The deal of 1,100 given 消耗品費 701 (課税仕入10%) / 現金 101: 税計算 ▸ 借方 - 内税自動計算 shows "( 100",
        /// 借方 - 外税自動計算 "> 110", and 借方 - 税計算しない leaves the line without tax (mode 0); each ticks only itself.
        /// </summary>
        [Fact]
        public void AI40MarksTheInnerAndOuterTaxAndDropsTheTax()
        {
            // One deal of 1,100 and account 701 whose tax class 課税仕入10% has rate 0.1.
            InCompany(new[] { "TaxClass", "TaxClass", "KmkAttribute", "Kmk", "DealData" },
                new[]
                {
                    Values("Id", 1, "Code", "00", "Name", "対象外", "Caption", "対象外", "DisplayMode", 1, "InvoiceEligibleId", 1, "InvoiceIneligibleTransitionalApplicableId", 1, "InvoiceIneligibleTransitionalNotApplicableId", 1),
                    Values("Id", 2, "Code", "Q1", "Name", "課税仕入10%", "Caption", "課仕10", "Rate", 0.1m, "InvoiceTransitionalApplicableDeductionRate", 1m, "DisplayMode", 1, "DrCrMode", 1,
                        "InvoiceEligibleId", 2, "InvoiceIneligibleTransitionalApplicableId", 2, "InvoiceIneligibleTransitionalNotApplicableId", 2),
                    Values("Id", 2, "LinkNumber", 700100, "Name", "消耗品費", "DrCrMode", 1, "ExpansionParameter", 16),
                    Values("Id", 30, "KmkAttributeLinkNumber", 700100, "Code", "701", "ExtendedCode", "701", "Name", "消耗品費004c", "DrCrMode", 1, "DrTaxClassId", 2, "CrTaxClassId", 2),
                    Values("Id", 1, "Number", "D-001", "IncomeExpenditureType", (int)IncomeExpenditureType.Expenditure, "Date", 20240415, "Money", 1100, "State", (int)TransferState.NotTransfer, "Source", (int)DealDataSource.Text),
                },
                (host, callerId) =>
                {
                    TORMETO.Acc.Client.Journal.AI40.MainForm form = null;
                    // Reads a private field of the current form; form is captured, so it always
                    // reads the launched instance.
                    Func<string, object> field = name => typeof(TORMETO.Acc.Client.Journal.AI40.MainForm).GetField(name, Private).GetValue(form);
                    Part001Tests.AnswerDialogs(() =>
                    {
                        form = Part008Tests.Launch<TORMETO.Acc.Client.Journal.AI40.MainForm>(host, "AI40", callerId + ";ProgramId=AI40");
                        PumpUntil(() => form.IsDisposed || ((TORMETO.Controls.TormetoView)field("ViewList")).DataRowCount > 0);
                    });
                    var document = (TORMETO.Acc.Client.Journal.AI40.ViewDocument)typeof(TORMETO.Acc.Client.Journal.AI40.MainForm).GetProperty("ViewDocument", Private).GetValue(form);
                    Click((TORMETO.Controls.TormetoView)field("ViewList"), 0, "CellState");
                    // The worker must be idle and the selected deal's lines built before the grid
                    // is typed into.
                    PumpUntil(() => !((System.ComponentModel.BackgroundWorker)field("SelectedViewWorker")).IsBusy && document.InputSlipDataList != null && document.InputSlipDataList.Count > 0);
                    var table = (TORMETO.Controls.TormetoView)field("TableDenp");
                    Type(table, "KmkCodeMain", "701");
                    Type(table, "KmkCodeMatch", "101");
                    var shown = new List<string>();
                    // A fixed order for listing which menu items are checked, independent of the
                    // order they are clicked in.
                    string[] modes = { "No", "In", "Out" };
                    // Each pass sets one mode and records the mark cell, the tax amount, the mode
                    // number and every checked item.
                    foreach (string mode in new[] { "In", "Out", "No" })
                    {
                        // The debit amount cell is focused before each menu click.
                        Click(table, 0, "MoneyTextMain");
                        ((ToolStripItem)field("SettingMenuTaxMenuItemDr" + mode)).PerformClick();
                        // Lets the form redraw and recompute after the menu click before its cells
                        // are read.
                        Part004A1D0Tests.Idle();
                        shown.Add(table.GetFormatCellString(0, "TaxCalcModeMarkTextMain") + " " + document.InputSlipDataList[0].MainElements.TaxMoney.ToString("0") + " "
                            + (int)document.InputSlipDataList[0].MainElements.TaxCalcMode + " " + string.Join(",", modes.Where(m => ((ToolStripMenuItem)field("SettingMenuTaxMenuItemDr" + m)).Checked)));
                    }
                    // In: 1,100 holds 1,100 × 0.1 / 1.1 = 100, marked "(". Out: 10% of 1,100 =
                    // 110, marked ">". No: no mark, 0, mode 0. Each time only the clicked item is
                    // checked.
                    Assert.Equal(new[] { "( 100 1 In", "> 110 2 Out", " 0 0 No" }, shown);
                    Part001Tests.AnswerDialogs(() => form.Close());
                });
        }

        /// <summary>
        /// The deal of 1,100 given 現金 101 / 消耗品費 701 (課税仕入10%) with 貸方 - 内税自動計算: the credit amount cleared and the
        /// cell entered again is balanced to the debit's 1,100 as 1,100 ( 100 (the tax held in 1,100, not 10% of it).
        /// </summary>
        [Fact]
        public void AI40BalancesAnInnerTaxCreditWithTheTaxItHolds()
        {
            // The same single 1,100 deal and 701 setup as the test above; here 701 is typed on the
            // credit side.
            InCompany(new[] { "TaxClass", "TaxClass", "KmkAttribute", "Kmk", "DealData" },
                new[]
                {
                    Values("Id", 1, "Code", "00", "Name", "対象外", "Caption", "対象外", "DisplayMode", 1, "InvoiceEligibleId", 1, "InvoiceIneligibleTransitionalApplicableId", 1, "InvoiceIneligibleTransitionalNotApplicableId", 1),
                    Values("Id", 2, "Code", "Q1", "Name", "課税仕入10%", "Caption", "課仕10", "Rate", 0.1m, "InvoiceTransitionalApplicableDeductionRate", 1m, "DisplayMode", 1, "DrCrMode", 1,
                        "InvoiceEligibleId", 2, "InvoiceIneligibleTransitionalApplicableId", 2, "InvoiceIneligibleTransitionalNotApplicableId", 2),
                    Values("Id", 2, "LinkNumber", 700100, "Name", "消耗品費", "DrCrMode", 1, "ExpansionParameter", 16),
                    Values("Id", 30, "KmkAttributeLinkNumber", 700100, "Code", "701", "ExtendedCode", "701", "Name", "消耗品費004c", "DrCrMode", 1, "DrTaxClassId", 2, "CrTaxClassId", 2),
                    Values("Id", 1, "Number", "D-001", "IncomeExpenditureType", (int)IncomeExpenditureType.Expenditure, "Date", 20240415, "Money", 1100, "State", (int)TransferState.NotTransfer, "Source", (int)DealDataSource.Text),
                },
                (host, callerId) =>
                {
                    TORMETO.Acc.Client.Journal.AI40.MainForm form = null;
                    Func<string, object> field = name => typeof(TORMETO.Acc.Client.Journal.AI40.MainForm).GetField(name, Private).GetValue(form);
                    Part001Tests.AnswerDialogs(() =>
                    {
                        form = Part008Tests.Launch<TORMETO.Acc.Client.Journal.AI40.MainForm>(host, "AI40", callerId + ";ProgramId=AI40");
                        PumpUntil(() => form.IsDisposed || ((TORMETO.Controls.TormetoView)field("ViewList")).DataRowCount > 0);
                    });
                    var document = (TORMETO.Acc.Client.Journal.AI40.ViewDocument)typeof(TORMETO.Acc.Client.Journal.AI40.MainForm).GetProperty("ViewDocument", Private).GetValue(form);
                    Click((TORMETO.Controls.TormetoView)field("ViewList"), 0, "CellState");
                    PumpUntil(() => !((System.ComponentModel.BackgroundWorker)field("SelectedViewWorker")).IsBusy && document.InputSlipDataList != null && document.InputSlipDataList.Count > 0);
                    var table = (TORMETO.Controls.TormetoView)field("TableDenp");
                    Type(table, "KmkCodeMain", "101");
                    Type(table, "KmkCodeMatch", "701");
                    // The credit amount cell must be focused before the credit inner tax mode is
                    // set from the menu.
                    Click(table, 0, "MoneyTextMatch");
                    ((ToolStripItem)field("SettingMenuTaxMenuItemCrIn")).PerformClick();
                    // Clears the credit amount to 0 with inner tax on.
                    Type(table, "MoneyTextMatch", "0");
                    Click(table, 0, "MoneyTextMain");
                    // Leaving the cell for the debit amount and coming back balances the cleared
                    // credit to the debit's 1,100.
                    Click(table, 0, "MoneyTextMatch");
                    BEDealReceivedJournal line = document.InputSlipDataList[0];
                    // Inner tax at 10% on 1,100 is 1,100 × 0.1 / 1.1 = 100, not the 110 that 10%
                    // of 1,100 would give.
                    Assert.Equal(new object[] { TaxCalcMode.In, 1100m, 1100m, 100m }, new object[] { line.MatchElements.TaxCalcMode, line.MainElements.Money, line.MatchElements.Money, line.MatchElements.TaxMoney });
                    Part001Tests.AnswerDialogs(() => form.Close());
                });
        }

        /// <summary>
        /// 701 has the 補助 011 and the 中科目 021 with the 小科目 031 and 032: the deal's line taken from 自動仕訳 (Shift+F8) pattern 0001,
        /// 701 中科目 021 (no 小科目) / 101 1,100, is refused at 実行 (F11) with the message asking for the debit 小科目, as the same line
        /// on the credit side is.
        /// </summary>
        [Fact]
        public void AI40RefusesADebitCyuWithoutItsSho()
        {
            var hojo = new List<Dictionary<string, object>>();
            // Each tuple is id, HojoType, parent CyuId, code and name: 011 is type 0, 021 type 1,
            // and 031 and 032 are type 2 under 121.
            foreach (object[] h in new[] { new object[] { 120, 0, 0, "011", "文具店" }, new object[] { 121, 1, 0, "021", "事務用品" }, new object[] { 122, 2, 121, "031", "用紙" }, new object[] { 123, 2, 121, "032", "封筒" } })
            {
                // Each tuple gives two rows tied to account 30, paired in turn with the Hojo and
                // HojoUnion entries of the table list.
                hojo.Add(Values("Id", h[0], "HojoType", h[1], "HojoUnionId", h[0], "KmkId", 30, "CyuId", h[2], "DrCrMode", 1, "DrTaxClassId", 1, "CrTaxClassId", 1));
                hojo.Add(Values("Id", h[0], "HojoType", h[1], "Code", h[3], "ExtendedCode", h[3], "Name", h[4]));
            }
            InCompany(new[] { "TaxClass", "KmkAttribute", "Kmk", "Auto", "AutoEntry", "DealData", "Hojo", "HojoUnion", "Hojo", "HojoUnion", "Hojo", "HojoUnion", "Hojo", "HojoUnion" },
                new[]
                {
                    Values("Id", 1, "Code", "00", "Name", "対象外", "Caption", "対象外", "DisplayMode", 1, "InvoiceEligibleId", 1, "InvoiceIneligibleTransitionalApplicableId", 1, "InvoiceIneligibleTransitionalNotApplicableId", 1),
                    Values("Id", 2, "LinkNumber", 700100, "Name", "消耗品費", "DrCrMode", 1, "ExpansionParameter", 16),
                    Values("Id", 30, "KmkAttributeLinkNumber", 700100, "Code", "701", "ExtendedCode", "701", "Name", "消耗品費004c", "DrCrMode", 1, "DrTaxClassId", 1, "CrTaxClassId", 1),
                    Values("Id", 1, "Code", "0001", "Name", "文具004c", "MgrId", 0),
                    Values("AutoId", 1, "LineNumber", 1, "DrKmkId", 30, "DrHojoId", 121, "DrTaxClassId", 1, "DrMoney", 1100, "CrKmkId", 10, "CrMoney", 1100, "CrTaxClassId", 1),
                    Values("Id", 1, "Number", "D-001", "IncomeExpenditureType", (int)IncomeExpenditureType.Expenditure, "Date", 20240415, "Money", 1100, "State", (int)TransferState.NotTransfer, "Source", (int)DealDataSource.Text),
                }.Concat(hojo).ToArray(),
                (host, callerId) =>
                {
                    TORMETO.Acc.Client.Journal.AI40.MainForm form = null;
                    Func<string, object> field = name => typeof(TORMETO.Acc.Client.Journal.AI40.MainForm).GetField(name, Private).GetValue(form);
                    Part001Tests.AnswerDialogs(() =>
                    {
                        form = Part008Tests.Launch<TORMETO.Acc.Client.Journal.AI40.MainForm>(host, "AI40", callerId + ";ProgramId=AI40");
                        PumpUntil(() => form.IsDisposed || ((TORMETO.Controls.TormetoView)field("ViewList")).DataRowCount > 0);
                    });
                    var document = (TORMETO.Acc.Client.Journal.AI40.ViewDocument)typeof(TORMETO.Acc.Client.Journal.AI40.MainForm).GetProperty("ViewDocument", Private).GetValue(form);
                    Click((TORMETO.Controls.TormetoView)field("ViewList"), 0, "CellState");
                    PumpUntil(() => !((System.ComponentModel.BackgroundWorker)field("SelectedViewWorker")).IsBusy && document.InputSlipDataList != null && document.InputSlipDataList.Count > 0);
                    var table = (TORMETO.Controls.TormetoView)field("TableDenp");
                    // The grid is made active so that Shift+F8 reaches it.
                    form.ActiveControl = table;
                    Click(table, 0, "KmkCodeMain");
                    Part004A1D0Tests.Press(form, Keys.Shift | Keys.F8);
                    // Waits for the auto journal reference dialog; PickAndOk then chooses 0001 and
                    // confirms it.
                    PumpUntil(() => Application.OpenForms.OfType<TORMETO.Acc.UIParts.Dialogs.AccRefDialog<BEAuto>>().Any(open => open.Visible));
                    Part004A210Tests.PickAndOk(Application.OpenForms.OfType<TORMETO.Acc.UIParts.Dialogs.AccRefDialog<BEAuto>>().Single(open => open.Visible), "0001");
                    Part004A1D0Tests.Idle();
                    BEDealJournalElements main = document.InputSlipDataList[0].MainElements;
                    // The line takes account 30 and 121 with no 小科目 (0).
                    Assert.Equal(new object[] { 30, 121, 0 }, new object[] { main.KmkId, main.HojoId, main.ShoId });
                    List<string> dialogs = Transfer(() => Part004A1D0Tests.Press(form, Keys.F11));
                    Part001Tests.AnswerDialogs(() => form.Close());
                    // Compares only the last line of each message; the refusal is the one message
                    // seen.
                    Assert.Equal(new[] { "借方小科目を入力してください。" }, dialogs.Select(text => text.Split('\n').Last()));
                });
        }

        /// <summary>
        /// A 外税 line 701 1,100 ("> 110") / 101 1,210 copied (行コピー) and pasted (行貼り付け) on the deal's next line keeps 1,100 and
        /// its tax; after the deal is transferred, the 仕訳選択 dialog of the customer's next deal draws both lines "> 110" (not "(").
        /// </summary>
        [Fact]
        public void AI40ChosenJournalAndPastedLineKeepTheOuterTax()
        {
            // Two deals of the same customer: D-001 (1,100) is transferred first, then D-002
            // (2,200) is offered its journal.
            InCompany(new[] { "TaxClass", "TaxClass", "KmkAttribute", "Kmk", "DealData", "DealData" },
                new[]
                {
                    Values("Id", 1, "Code", "00", "Name", "対象外", "Caption", "対象外", "DisplayMode", 1, "InvoiceEligibleId", 1, "InvoiceIneligibleTransitionalApplicableId", 1, "InvoiceIneligibleTransitionalNotApplicableId", 1),
                    Values("Id", 2, "Code", "Q1", "Name", "課税仕入10%", "Caption", "課仕10", "Rate", 0.1m, "InvoiceTransitionalApplicableDeductionRate", 1m, "DisplayMode", 1, "DrCrMode", 1,
                        "InvoiceEligibleId", 2, "InvoiceIneligibleTransitionalApplicableId", 2, "InvoiceIneligibleTransitionalNotApplicableId", 2),
                    Values("Id", 2, "LinkNumber", 700100, "Name", "消耗品費", "DrCrMode", 1, "ExpansionParameter", 16),
                    Values("Id", 30, "KmkAttributeLinkNumber", 700100, "Code", "701", "ExtendedCode", "701", "Name", "消耗品費004c", "DrCrMode", 1, "DrTaxClassId", 2, "CrTaxClassId", 2),
                    Values("Id", 1, "Number", "D-001", "IncomeExpenditureType", (int)IncomeExpenditureType.Expenditure, "Date", 20240415, "Customer", "文具店", "Money", 1100, "Item", "コピー用紙", "Summary", "コピー用紙", "State", (int)TransferState.NotTransfer, "Source", (int)DealDataSource.Text),
                    Values("Id", 2, "Number", "D-002", "IncomeExpenditureType", (int)IncomeExpenditureType.Expenditure, "Date", 20240420, "Customer", "文具店", "Money", 2200, "Item", "ボールペン", "State", (int)TransferState.NotTransfer, "Source", (int)DealDataSource.Text),
                },
                (host, callerId) =>
                {
                    TORMETO.Acc.Client.Journal.AI40.MainForm form = null;
                    Func<string, object> field = name => typeof(TORMETO.Acc.Client.Journal.AI40.MainForm).GetField(name, Private).GetValue(form);
                    Part001Tests.AnswerDialogs(() =>
                    {
                        form = Part008Tests.Launch<TORMETO.Acc.Client.Journal.AI40.MainForm>(host, "AI40", callerId + ";ProgramId=AI40");
                        PumpUntil(() => form.IsDisposed || ((TORMETO.Controls.TormetoView)field("ViewList")).DataRowCount > 0);
                    });
                    var document = (TORMETO.Acc.Client.Journal.AI40.ViewDocument)typeof(TORMETO.Acc.Client.Journal.AI40.MainForm).GetProperty("ViewDocument", Private).GetValue(form);
                    var list = (TORMETO.Controls.TormetoView)field("ViewList");
                    var worker = (System.ComponentModel.BackgroundWorker)field("SelectedViewWorker");
                    // Unticks D-002, so only D-001 goes with the transfer.
                    Click(list, 1, "CellCheckBox");
                    Click(list, 0, "CellState");
                    PumpUntil(() => !worker.IsBusy && document.InputSlipDataList != null && document.InputSlipDataList.Count > 0 && document.InputSlipDataList[0].DealDataId == 1);
                    var table = (TORMETO.Controls.TormetoView)field("TableDenp");
                    Type(table, "KmkCodeMain", "701");
                    Type(table, "KmkCodeMatch", "101");
                    Click(table, 0, "MoneyTextMain");
                    ((ToolStripItem)field("SettingMenuTaxMenuItemDrOut")).PerformClick();
                    // Debit outer tax on 1,100 gives 110, so a credit of 1,210 = 1,100 + 110
                    // balances the line.
                    Type(table, "MoneyTextMatch", "1210");
                    Part004A1D0Tests.Idle();

                    // 行コピー, then 行貼り付け on the deal's next (empty) line: the 外税 line keeps its amount and tax.
                    ((ToolStripItem)field("EditMenuItemLineCopy")).PerformClick();
                    // Row 1 is the deal's next, empty line, where the copied line is pasted.
                    Click(table, 1, "MoneyTextMain");
                    ((ToolStripItem)field("EditMenuItemLinePaste")).PerformClick();
                    Part004A1D0Tests.Idle();
                    BEDealReceivedJournal pasted = document.InputSlipDataList[1];
                    // The pasted line shows 1,100, the ">" mark with its 110 tax, and keeps mode
                    // Out.
                    Assert.Equal(new object[] { "1,100", "> 110", TaxCalcMode.Out }, new object[] { table.GetFormatCellString(1, "MoneyTextMain"),
                        table.GetFormatCellString(1, "TaxCalcModeMarkTextMain") + " " + pasted.MainElements.TaxMoney.ToString("0"), pasted.MainElements.TaxCalcMode });
                    Transfer(() => Part004A1D0Tests.Press(form, Keys.F11));
                    // The transfer reads the list again; keys are only taken once it is Complete
                    // and the worker is idle.
                    PumpUntil(() => document.State == TORMETO.Acc.ClTools.ViewDocumentState.Complete && !worker.IsBusy);
                    Part004A1D0Tests.Key(list, Keys.Down);
                    // Besides row 1's lines, the wait needs the journals offered for selection,
                    // which come from the customer's transferred deal.
                    PumpUntil(() => !worker.IsBusy && list.SelectedArea.Y == 1 && document.SelectedJournalListViewDataList != null && document.SelectedJournalListViewDataList.Count > 0);

                    // 仕訳選択(J)...: the dialog shows the transferred journal; both its 外税 lines are drawn "> 110".
                    var marks = new List<string>();
                    // The timer reads the selection dialog once it is ready and then cancels it,
                    // so the SelectButton click below, which blocks while the dialog is open, can
                    // return.
                    using (var timer = new Timer { Interval = 100 })
                    {
                        timer.Tick += (sender, e) =>
                        {
                            var dialog = Application.OpenForms.OfType<TORMETO.Acc.Client.Journal.AI40.SelectedJournalDialog>().SingleOrDefault(open => open.Visible);
                            Func<string, object> part = name => typeof(TORMETO.Acc.Client.Journal.AI40.SelectedJournalDialog).GetField(name, Private).GetValue(dialog);
                            // Reads only once: the setting button must be enabled and the grid
                            // must have rows; marks.Count == 0 keeps later ticks from reading
                            // again.
                            if (dialog != null && marks.Count == 0 && ((Button)part("ButtonSetting")).Enabled && ((TORMETO.Controls.TormetoView)part("ViewDenp")).DataRowCount > 0)
                            {
                                var denp = (TORMETO.Controls.TormetoView)part("ViewDenp");
                                // The debit mark and tax amount of each journal row in the dialog.
                                marks.AddRange(Enumerable.Range(0, denp.DataRowCount).Select(row => denp.GetFormatCellString(row, "DrTaxCalcModeMark") + " " + denp.GetFormatCellString(row, "DrTaxMoney")));
                                ((Button)part("ButtonCancels")).PerformClick();
                            }
                        };
                        timer.Start();
                        Part004A1D0Tests.Idle();
                        ((Button)field("SelectButton")).PerformClick();
                    }
                    Assert.Equal(new[] { "> 110", "> 110" }, marks);
                    Part001Tests.AnswerDialogs(() => form.Close());
                });
        }

        /// <summary>
        /// A deal with an invoice tax breakdown (1,000 + 100) filled from the customer's transferred 外税 journal (701 1,000 "> 100"
        /// / 101 1,100) shows 1,000 "> 100" against 1,100 and, on the next 転送, is stored so (1000 / 100 / mode Out); the 仕訳選択
        /// dialog's footer shows that journal's totals as amounts (1,100 / 1,100 / 0).
        /// </summary>
        [Fact]
        public void AI40FillsABreakdownDealFromAnOuterTaxJournal()
        {
            // D-011 has no breakdown; D-001 has one breakdown line of 1,000 + 100 at rate 10,
            // against its 1,100. The tax class Q5 is added beside Q1.
            InCompany(new[] { "Bu", "TaxClass", "TaxClass", "TaxClass", "KmkAttribute", "Kmk", "DealData", "DealData", "DealTaxBreakdown" },
                new[]
                {
                    Values("Id", 1, "MgrId", 1, "Code", "000", "ExtendedCode", "000", "Name", "共通部門"),
                    Values("Id", 1, "Code", "00", "Name", "対象外", "Caption", "対象外", "DisplayMode", 1, "InvoiceEligibleId", 1, "InvoiceIneligibleTransitionalApplicableId", 1, "InvoiceIneligibleTransitionalNotApplicableId", 1),
                    Values("Id", 2, "Code", "Q1", "Name", "課税仕入10%", "Caption", "課仕10", "Rate", 0.1m, "InvoiceTransitionalApplicableDeductionRate", 1m, "DisplayMode", 1, "DrCrMode", 1,
                        "InvoiceEligibleId", 2, "InvoiceIneligibleTransitionalApplicableId", 2, "InvoiceIneligibleTransitionalNotApplicableId", 2),
                    Values("Id", 3, "Code", "Q5", "Name", "課税仕入10%", "Caption", "課仕10", "Rate", 0.1m, "InvoiceTransitionalApplicableDeductionRate", 1m, "DisplayMode", 1, "DrCrMode", 1,
                        "InvoiceEligibleId", 3, "InvoiceIneligibleTransitionalApplicableId", 3, "InvoiceIneligibleTransitionalNotApplicableId", 3),
                    Values("Id", 2, "LinkNumber", 700100, "Name", "消耗品費", "DrCrMode", 1, "ExpansionParameter", 272),
                    Values("Id", 30, "KmkAttributeLinkNumber", 700100, "Code", "701", "ExtendedCode", "701", "Name", "消耗品費004c", "DrCrMode", 1, "DrTaxClassId", 2, "CrTaxClassId", 2),
                    Values("Id", 11, "Number", "D-011", "IncomeExpenditureType", (int)IncomeExpenditureType.Expenditure, "Date", 20240411, "Customer", "文具店", "Money", 1100, "State", (int)TransferState.NotTransfer, "Source", (int)DealDataSource.Text),
                    Values("Id", 1, "Number", "D-001", "IncomeExpenditureType", (int)IncomeExpenditureType.Expenditure, "Date", 20240415, "Customer", "文具店", "Money", 1100, "State", (int)TransferState.NotTransfer, "Source", (int)DealDataSource.Text),
                    Values("DealDataId", 1, "LineNumber", 1, "TaxClassification", 0, "TaxRate", 10, "Money", 1000, "TaxMoney", 100),
                },
                (host, callerId) =>
                {
                    TORMETO.Acc.Client.Journal.AI40.MainForm form = null;
                    Func<string, object> field = name => typeof(TORMETO.Acc.Client.Journal.AI40.MainForm).GetField(name, Private).GetValue(form);
                    Part001Tests.AnswerDialogs(() =>
                    {
                        form = Part008Tests.Launch<TORMETO.Acc.Client.Journal.AI40.MainForm>(host, "AI40", callerId + ";ProgramId=AI40");
                        PumpUntil(() => form.IsDisposed || ((TORMETO.Controls.TormetoView)field("ViewList")).DataRowCount > 0);
                    });
                    var document = (TORMETO.Acc.Client.Journal.AI40.ViewDocument)typeof(TORMETO.Acc.Client.Journal.AI40.MainForm).GetProperty("ViewDocument", Private).GetValue(form);
                    var list = (TORMETO.Controls.TormetoView)field("ViewList");
                    var worker = (System.ComponentModel.BackgroundWorker)field("SelectedViewWorker");
                    var table = (TORMETO.Controls.TormetoView)field("TableDenp");
                    // D-011: 701 / 101, 借方 - 外税 at 1,000 → 1,000 "> 100" against 1,100, transferred alone.
                    Click(list, 1, "CellCheckBox");
                    // Row 0 is D-011, dated earlier; the wait by its id makes sure its lines are
                    // built.
                    Click(list, 0, "CellState");
                    PumpUntil(() => !worker.IsBusy && document.InputSlipDataList != null && document.InputSlipDataList.Count > 0 && document.InputSlipDataList[0].DealDataId == 11);
                    Type(table, "KmkCodeMain", "701");
                    Type(table, "KmkCodeMatch", "101");
                    Click(table, 0, "MoneyTextMain");
                    ((ToolStripItem)field("SettingMenuTaxMenuItemDrOut")).PerformClick();
                    // With outer tax, 1,000 gives 100 tax, so the credit 1,100 = 1,000 + 100
                    // balances without change.
                    Type(table, "MoneyTextMain", "1000");
                    Transfer(() => Part004A1D0Tests.Press(form, Keys.F11));
                    PumpUntil(() => document.State == TORMETO.Acc.ClTools.ViewDocumentState.Complete && !worker.IsBusy);

                    // D-001 (the breakdown) takes the 外税 journal: 1,000 "> 100" against 1,100.
                    Part004A1D0Tests.Key(list, Keys.Down);
                    // Waits for row 1, D-001's own lines and the journal offered from D-011.
                    PumpUntil(() => !worker.IsBusy && list.SelectedArea.Y == 1 && document.InputSlipDataList.Count > 0 && document.InputSlipDataList[0].DealDataId == 1 && document.SelectedJournalListViewDataList != null && document.SelectedJournalListViewDataList.Count > 0);
                    Assert.Equal("1,000 > 100 1,100", string.Join(" ", table.GetFormatCellString(0, "MoneyTextMain"), table.GetFormatCellString(0, "TaxCalcModeMarkTextMain"),
                        document.InputSlipDataList[0].MainElements.TaxMoney.ToString("0"), table.GetFormatCellString(0, "MoneyTextMatch")));

                    // 仕訳選択(J)...: the footer of D-011's journal.
                    var foot = new List<string>();
                    using (var timer = new Timer { Interval = 100 })
                    {
                        timer.Tick += (sender, e) =>
                        {
                            var dialog = Application.OpenForms.OfType<TORMETO.Acc.Client.Journal.AI40.SelectedJournalDialog>().SingleOrDefault(open => open.Visible);
                            Func<string, object> part = name => typeof(TORMETO.Acc.Client.Journal.AI40.SelectedJournalDialog).GetField(name, Private).GetValue(dialog);
                            // Reads only once the foot's Diff value is set, that is after the
                            // dialog has computed its totals.
                            if (dialog != null && foot.Count == 0 && ((TORMETO.Controls.TormetoView)part("ViewDenp")).GetFootCellValue("Diff") != null)
                            {
                                var denp = (TORMETO.Controls.TormetoView)part("ViewDenp");
                                // FormatValue is the grid's private static formatter, taking a
                                // cell and a value; the foot values are passed through it to get
                                // the text as drawn.
                                MethodInfo format = typeof(TORMETO.Controls.TormetoView).GetMethod("FormatValue", BindingFlags.NonPublic | BindingFlags.Static, null, new[] { typeof(TORMETO.Controls.TormetoCell), typeof(object) }, null);
                                foot.AddRange(new[] { "DrTotal", "CrTotal", "Diff" }.Select(name => (string)format.Invoke(null, new[] { denp.FootColumns.Cast<TORMETO.Controls.TormetoColumn>().SelectMany(c => c.Cells.Cast<TORMETO.Controls.TormetoCell>()).Single(c => c.Name == name), denp.GetFootCellValue(name) })));
                                ((Button)part("ButtonCancels")).PerformClick();
                            }
                        };
                        timer.Start();
                        Part004A1D0Tests.Idle();
                        ((Button)field("SelectButton")).PerformClick();
                    }
                    Assert.Equal(new[] { "1,100", "1,100", "0" }, foot);

                    // F11 transfers D-001 alone (D-011, transferred, keeps no tick from before).
                    Transfer(() => Part004A1D0Tests.Press(form, Keys.F11));
                    using (var connection = new Npgsql.NpgsqlConnection("Host=localhost;Username=tormeto;Password=tormeto;Database=tormeto"))
                    {
                        connection.Open();
                        // All slips, ordered by header id and then by debit/credit mode: each line
                        // is date, amount / tax / mode number.
                        using (var command = new Npgsql.NpgsqlCommand("SET search_path TO \"" + ((IClientCallReceiver)host).LogOnDataArea + "\"; SELECT string_agg(h.date || ' ' || d.money::numeric(19,0) || '/' || d.taxmoney::numeric(19,0) || '/' || d.taxcalcmode, ' ' ORDER BY h.id, d.drcrmode) FROM journalheader h JOIN journaldata d ON d.headerid = h.id", connection))
                        {
                            // D-011 and D-001 store the same lines: the debit 1,000 with 100 tax
                            // in mode 2 (Out), the credit 1,100 with 0 tax in mode 0.
                            Assert.Equal("20240411 1000/100/2 20240411 1100/0/0 20240415 1000/100/2 20240415 1100/0/0", command.ExecuteScalar());
                        }
                    }
                    Part001Tests.AnswerDialogs(() => form.Close());
                });
        }

        /// <summary>
        /// With 仕訳締切日付 2024/04/15, 実行 of the deal dated on that day (701 / 101) is refused in the transfer setting dialog
        /// with the lock date's message, and no slip is registered.
        /// </summary>
        [Fact]
        public void AI40RefusesASlipDatedOnTheJournalLockDate()
        {
            InCompany(new[] { "TaxClass", "KmkAttribute", "Kmk", "DealData" },
                new[]
                {
                    Values("Id", 1, "Code", "00", "Name", "対象外", "Caption", "対象外", "DisplayMode", 1, "InvoiceEligibleId", 1, "InvoiceIneligibleTransitionalApplicableId", 1, "InvoiceIneligibleTransitionalNotApplicableId", 1),
                    Values("Id", 2, "LinkNumber", 700100, "Name", "消耗品費", "DrCrMode", 1, "ExpansionParameter", 16),
                    Values("Id", 30, "KmkAttributeLinkNumber", 700100, "Code", "701", "ExtendedCode", "701", "Name", "消耗品費004c", "DrCrMode", 1, "DrTaxClassId", 1, "CrTaxClassId", 1),
                    Values("Id", 1, "Number", "D-001", "IncomeExpenditureType", (int)IncomeExpenditureType.Expenditure, "Date", 20240415, "Money", 1100, "State", (int)TransferState.NotTransfer, "Source", (int)DealDataSource.Text),
                },
                (host, callerId) =>
                {
                    // Runs one statement in the company's schema and returns the first column of
                    // the first row.
                    Func<string, object> sql = text =>
                    {
                        using (var connection = new Npgsql.NpgsqlConnection("Host=localhost;Username=tormeto;Password=tormeto;Database=tormeto"))
                        {
                            connection.Open();
                            using (var command = new Npgsql.NpgsqlCommand("SET search_path TO \"" + ((IClientCallReceiver)host).LogOnDataArea + "\"; " + text, connection))
                            {
                                return command.ExecuteScalar();
                            }
                        }
                    };
                    // The lock date equals the deal's date, 20240415.
                    sql("UPDATE comp SET journallockdate = 20240415");
                    TORMETO.Acc.Client.Journal.AI40.MainForm form = null;
                    Func<string, object> field = name => typeof(TORMETO.Acc.Client.Journal.AI40.MainForm).GetField(name, Private).GetValue(form);
                    Part001Tests.AnswerDialogs(() =>
                    {
                        form = Part008Tests.Launch<TORMETO.Acc.Client.Journal.AI40.MainForm>(host, "AI40", callerId + ";ProgramId=AI40");
                        PumpUntil(() => form.IsDisposed || ((TORMETO.Controls.TormetoView)field("ViewList")).DataRowCount > 0);
                    });
                    var document = (TORMETO.Acc.Client.Journal.AI40.ViewDocument)typeof(TORMETO.Acc.Client.Journal.AI40.MainForm).GetProperty("ViewDocument", Private).GetValue(form);
                    Click((TORMETO.Controls.TormetoView)field("ViewList"), 0, "CellState");
                    PumpUntil(() => !((System.ComponentModel.BackgroundWorker)field("SelectedViewWorker")).IsBusy && document.InputSlipDataList != null && document.InputSlipDataList.Count > 0);
                    var table = (TORMETO.Controls.TormetoView)field("TableDenp");
                    Type(table, "KmkCodeMain", "701");
                    Type(table, "KmkCodeMatch", "101");

                    // F11: the setting dialog's 実行 (OK) is answered by a message; the dialog is then cancelled.
                    var seen = new List<string>();
                    using (var timer = new Timer { Interval = 100 })
                    {
                        timer.Tick += (sender, e) =>
                        {
                            // Each tick handles only the last visible modal form.
                            Form dialog = Application.OpenForms.Cast<Form>().LastOrDefault(open => open.Modal && open.Visible);
                            var setting = dialog as TORMETO.Acc.Client.Journal.AI40.TransferSettingDialog;
                            // OK on the first round and Cancel after that, so the dialog is closed
                            // once the message has been answered.
                            string button = seen.Count == 0 ? "ButtonOK" : "ButtonCancel";
                            if (setting != null && !seen.Contains(button))
                            {
                                seen.Add(button);
                                // BeginInvoke lets the tick return before the click runs the
                                // dialog's handler, which can open a modal message of its own.
                                setting.BeginInvoke(new Action(() => ((Button)setting.Controls.Find(button, true).Single()).PerformClick()));
                            }
                            else if (dialog != null && setting == null)
                            {
                                // The message's text, or null when the dialog type has no such
                                // field.
                                seen.Add((string)dialog.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance)?.GetValue(dialog));
                                Part004bTests.AllControls(dialog).OfType<Button>().First(b => b.Text == "Yes" || b.Text == "OK").PerformClick();
                            }
                        };
                        timer.Start();
                        Part004A1D0Tests.Press(form, Keys.F11);
                    }
                    // seen[0] is ButtonOK and seen[1] the message raised by 実行; a null message
                    // counts as empty.
                    Assert.True(seen.Count > 1 && (seen[1] ?? string.Empty).StartsWith("仕訳締切日付が設定されています。"), string.Join(" / ", seen));
                    // count(*) returns a bigint, hence 0L; no header means no slip.
                    Assert.Equal(0L, sql("SELECT count(*) FROM journalheader"));
                    Part001Tests.AnswerDialogs(() => form.Close());
                });
        }

        /// <summary>
        /// 自動仕訳 (Shift+F8) on the deal's empty second line, with pattern 0001 (701 / 101 1,100) picked: the line takes 701 / 101,
        /// though 701 carries no tax class of its own.
        /// </summary>
        [Fact]
        public void AI40TakesAnAutoJournalWhoseAccountHasNoTaxClass()
        {
            // Account 701 is inserted with no tax class on either side, and the pattern gives a
            // tax class only to its credit line.
            InCompany(new[] { "TaxClass", "KmkAttribute", "Kmk", "Auto", "AutoEntry", "DealData" },
                new[]
                {
                    Values("Id", 1, "Code", "00", "Name", "対象外", "Caption", "対象外", "DisplayMode", 1, "InvoiceEligibleId", 1, "InvoiceIneligibleTransitionalApplicableId", 1, "InvoiceIneligibleTransitionalNotApplicableId", 1),
                    Values("Id", 2, "LinkNumber", 700100, "Name", "消耗品費", "DrCrMode", 1, "ExpansionParameter", 16),
                    Values("Id", 30, "KmkAttributeLinkNumber", 700100, "Code", "701", "ExtendedCode", "701", "Name", "消耗品費004c", "DrCrMode", 1),
                    Values("Id", 1, "Code", "0001", "Name", "文具004c", "MgrId", 0),
                    Values("AutoId", 1, "LineNumber", 1, "DrKmkId", 30, "DrMoney", 1100, "CrKmkId", 10, "CrMoney", 1100, "CrTaxClassId", 1),
                    Values("Id", 1, "Number", "D-001", "IncomeExpenditureType", (int)IncomeExpenditureType.Expenditure, "Date", 20240415, "Money", 1100, "State", (int)TransferState.NotTransfer, "Source", (int)DealDataSource.Text),
                },
                (host, callerId) =>
                {
                    TORMETO.Acc.Client.Journal.AI40.MainForm form = null;
                    Func<string, object> field = name => typeof(TORMETO.Acc.Client.Journal.AI40.MainForm).GetField(name, Private).GetValue(form);
                    Part001Tests.AnswerDialogs(() =>
                    {
                        form = Part008Tests.Launch<TORMETO.Acc.Client.Journal.AI40.MainForm>(host, "AI40", callerId + ";ProgramId=AI40");
                        PumpUntil(() => form.IsDisposed || ((TORMETO.Controls.TormetoView)field("ViewList")).DataRowCount > 0);
                    });
                    var document = (TORMETO.Acc.Client.Journal.AI40.ViewDocument)typeof(TORMETO.Acc.Client.Journal.AI40.MainForm).GetProperty("ViewDocument", Private).GetValue(form);
                    Click((TORMETO.Controls.TormetoView)field("ViewList"), 0, "CellState");
                    // Count > 1 waits for the deal's second, empty line as well.
                    PumpUntil(() => !((System.ComponentModel.BackgroundWorker)field("SelectedViewWorker")).IsBusy && document.InputSlipDataList != null && document.InputSlipDataList.Count > 1);
                    var table = (TORMETO.Controls.TormetoView)field("TableDenp");
                    form.ActiveControl = table;
                    // Shift+F8 then applies the pattern to row 1.
                    Click(table, 1, "KmkCodeMain");
                    Part004A1D0Tests.Press(form, Keys.Shift | Keys.F8);
                    PumpUntil(() => Application.OpenForms.OfType<TORMETO.Acc.UIParts.Dialogs.AccRefDialog<BEAuto>>().Any(open => open.Visible));
                    Part004A210Tests.PickAndOk(Application.OpenForms.OfType<TORMETO.Acc.UIParts.Dialogs.AccRefDialog<BEAuto>>().Single(open => open.Visible), "0001");
                    Part004A1D0Tests.Idle();
                    // Both codes show on row 1 even though 701 has no tax class.
                    Assert.Equal(new[] { "701", "101" }, new[] { "KmkCodeMain", "KmkCodeMatch" }.Select(name => table.GetFormatCellString(1, name)));
                    Part001Tests.AnswerDialogs(() => form.Close());
                });
        }

        /// <summary>
        /// Setting a deal's state (転送しない) is written with a new update time; a second write carrying the update time read
        /// before the first is refused and leaves the state as the first one wrote it.
        /// </summary>
        [Fact]
        public void AI40StateChangeIsRefusedOnAStaleDeal()
        {
            // A single deal in state Transmit, with no Source given.
            InCompany(new[] { "DealData" },
                new[] { Values("Id", 1, "Number", "D-001", "IncomeExpenditureType", (int)IncomeExpenditureType.Expenditure, "Date", 20240415, "Money", 1100, "State", (int)TransferState.Transmit) },
                (host, callerId) =>
                {
                    string ai40 = callerId + ";ProgramId=AI40";
                    // The money range of -1 to 99,999 takes in the 1,100 deal.
                    var all = new BEDealDataCondition { DateFrom = IntDate.MinDate, DateTo = IntDate.MaxDate, ImportDateTimeFrom = IntDate.MinDate, ImportDateTimeTo = IntDate.MaxDate, MoneyFrom = -1m, MoneyTo = 99999m };
                    BEDealData read = Assert.Single(CPDealDataFactory.Create().Find(ai40, all).Target);
                    // The clone keeps the update time read before the first write.
                    BEDealData stale = read.Clone();
                    // A short pause, so the first write's update time can differ from the one
                    // read.
                    System.Threading.Thread.Sleep(20);
                    read.State = TransferState.DoNotTransmit;
                    // The first write carries the update time just read and is accepted.
                    BusinessEntityResult<List<BEDealData>> written = CPDealDataFactory.Create().UpdateState(ai40, new List<BEDealData> { read });
                    Assert.True(written.Status != BusinessStatus.Error, written.ErrorMessage);
                    // The written deal comes back with a new update time.
                    Assert.NotEqual(stale.UpdateTime, Assert.Single(written.Target).UpdateTime);

                    stale.State = TransferState.Transmitted;
                    // The stale clone still carries the old time, so its write is refused with
                    // Fault.
                    Assert.Equal(BusinessStatus.Fault, CPDealDataFactory.Create().UpdateState(ai40, new List<BEDealData> { stale }).Status);
                    // The state stays as the first write set it.
                    Assert.Equal(TransferState.DoNotTransmit, Assert.Single(CPDealDataFactory.Create().Find(ai40, all).Target).State);
                });
        }
    }
}
