/*
 * Drives the N150 form end to end against a real database. Each test runs inside InCompany, which
 * creates a fresh data area through the system-area business components and fills its tables with
 * INSERT statements that Row builds from the tables' .dbcommand scripts. InCompany then starts a
 * LauncherHost on the area and hands the test the host and the caller id. Tests open N150 through
 * Part008Tests.Launch, reach its private controls by reflection, pump window messages with
 * PumpUntil and check results through the N150 client proxies. Once the area exists, InCompany's
 * finally erases it and logs off, whether the test passes or fails.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using TORMETO.Acc.BusinessComponent;
using TORMETO.Acc.BusinessEntity;
using TORMETO.Acc.ClientProxy;
using TORMETO.BaseFramework;
using TORMETO.BaseFramework.BusinessComponent;
using TORMETO.BaseFramework.Menu;
using Xunit;

namespace TORMETO.Acc.Journal.Tests
{
    /// <summary>
    /// Part 004: N150 (past-year results) and the other programs of this class, opened from the launcher's menu.
    /// </summary>
    public class Part004cTests
    {
        /// <summary>An INSERT for a data-area table: every column of its script given (0, empty text, now), the listed ones set.</summary>
        private static string Row(string table, IDictionary<string, object> values)
        {
            // Reads the table's column list from config/Acc20/Scripts/<table>.dbcommand under the
            // test's base directory. The INSERT covers every column of the first table element, in
            // file order, so every column gets a value even when the caller lists only a few.
            var script = System.Xml.Linq.XDocument.Load(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "config", "Acc20", "Scripts", table + ".dbcommand"));
            // names and texts are filled side by side, so position i of one is the column whose
            // value sits at position i of the other.
            var names = new List<string>();
            var texts = new List<string>();
            // First() throws if the script has no table element; columns of any later table
            // element are never read.
            foreach (var column in script.Descendants("table").First().Elements("column"))
            {
                string name = (string)column.Attribute("name");
                // datatype picks the fallback value for a column the caller does not list, through
                // the chain a few lines below.
                string type = (string)column.Attribute("datatype");
                object value;
                // Identifiers are lowercased and double-quoted, as the table name is on the return
                // line; PostgreSQL treats quoted identifiers case-sensitively, so this addresses
                // lowercase table and column names exactly.
                names.Add("\"" + name.ToLowerInvariant() + "\"");
                // A listed value wins over the fallback: strings go into single quotes with their
                // text unchanged, so a listed string must hold no single quote, and other values
                // go through Convert.ToString. Unlisted columns fall back by datatype: a type
                // starting with String gets '', DateTime gets now(), Binary gets a 16-byte value
                // built by decode, and all others get 0. Example: Row("Mgr", {Id 1, Code "001",
                // Name ...}) writes 1 for Id, quotes Code and Name, and defaults every other Mgr
                // column.
                texts.Add(values.TryGetValue(name, out value) ? (value is string ? "'" + value + "'" : Convert.ToString(value))
                    : type.StartsWith("String") ? "''" : type == "DateTime" ? "now()" : type == "Binary" ? "decode(repeat('00', 16), 'hex')" : "0");
            }
            // Each result ends in a semicolon, so InCompany can join several Row results into one
            // command text.
            return "INSERT INTO \"" + table.ToLowerInvariant() + "\" (" + string.Join(",", names) + ") VALUES (" + string.Join(",", texts) + ");";
        }

        /// <summary>
        /// Creates a company (second term, April to March) with one account, starts the launcher
        /// on it and runs the test; erases it all afterwards.
        /// </summary>
        private static void InCompany(string companyName, Action<LauncherHost, string> test)
        {
            // The caller id from this log-on is used for every business-component call here, given
            // to the launcher and the test, and logged off in the finally.
            string callerId = Part006Tests.LogOn();
            // "c004c" plus the first 10 hex digits of a new GUID gives each run its own data area;
            // the same name later serves as the schema in search_path and as the key for
            // SelectDataArea and Erase.
            string name = "c004c" + Guid.NewGuid().ToString("N").Substring(0, 10);
            BusinessEntityResult<BECommonDataArea> created = Part006Tests.Call(callerId, () => new BCCommonDataArea().Create(new BECommonDataAreaSetup
            {
                DataArea = new BECommonDataArea { Name = name, CompanyName = companyName },
                TableCatalogFile = "DataArea.catalog",
                ComputerName = Environment.MachineName,
            }));
            // The check sits before try, so a failed creation ends the test without calling Erase
            // or LogOffSystem.
            Assert.True(created.Status != BusinessStatus.Error, created.ErrorCode + " " + created.ErrorMessage);
            try
            {
                // Creation is completed before LogOnDataArea; both go through Part006Tests.Call
                // with the same caller id.
                Part006Tests.Call(callerId, () => new BCCommonDataArea().CompleteCreation(name));
                // The log-on result supplies the area user's Id, which the AccAreaUser row below
                // ties to department 1.
                BICommonLogOnDataAreaResult logOn = Part006Tests.Call(callerId, () => new BCCommonSession().LogOnDataArea(name));
                // Seeds a company whose term runs 20240401 to 20250331 with Number 2, department
                // Id 1, one account attribute, account Id 10 with code 101, and its sub-account Id
                // 20. The tests pass exactly these ids as MgrId 1, KmkId 10 and HojoId 20. Kmk
                // reaches its attribute through LinkNumber 100100, and Hojo points at Kmk 10 and
                // at HojoUnion 20.
                string sql = Row("Comp", new Dictionary<string, object> { { "Id", 1 }, { "Code", "004" }, { "Name", companyName }, { "StartDate", 20240401 }, { "EndDate", 20250331 }, { "Number", 2 } })
                    + Row("AccAreaUser", new Dictionary<string, object> { { "Id", logOn.AreaUser.Id }, { "MgrId", 1 }, { "InitMgrId", 1 } })
                    + Row("Mgr", new Dictionary<string, object> { { "Id", 1 }, { "Code", "001" }, { "Name", "本部004c" } })
                    + Row("KmkAttribute", new Dictionary<string, object> { { "Id", 1 }, { "LinkNumber", 100100 }, { "Name", "現金" }, { "DrCrMode", 1 } })
                    + Row("Kmk", new Dictionary<string, object> { { "Id", 10 }, { "KmkAttributeLinkNumber", 100100 }, { "Code", "101" }, { "ExtendedCode", "101" }, { "Name", "現金004c" }, { "DrCrMode", 1 } })
                    + Row("Hojo", new Dictionary<string, object> { { "Id", 20 }, { "HojoUnionId", 20 }, { "KmkId", 10 }, { "Code", "1" }, { "ExtendedCode", "1" }, { "Name", "小口004c" }, { "DrCrMode", 1 } })
                    + Row("HojoUnion", new Dictionary<string, object> { { "Id", 20 }, { "Code", "1" }, { "ExtendedCode", "1" }, { "Name", "小口004c" } });
                // Adds the term's twelve months, month 0 being April, each with State 1 and with
                // Id and OrderNumber equal to month + 1.
                for (int month = 0; month < 12; month++)
                {
                    var from = new DateTime(2024, 4, 1).AddMonths(month);
                    // FromDate is built by hand as yyyymmdd, and ToDate comes from the month's
                    // last day through IntDate. Example: month 0 gives Month 4 and FromDate
                    // 2024*10000 + 4*100 + 1 = 20240401. Month 10 gives FromDate 20250201 and
                    // ToDate 20250228, the day before the first of the next month.
                    sql += Row("MonthRange", new Dictionary<string, object> { { "Id", month + 1 }, { "Month", from.Month }, { "FromDate", from.Year * 10000 + from.Month * 100 + 1 },
                        { "ToDate", (int)new IntDate(from.AddMonths(1).AddDays(-1)) }, { "State", 1 }, { "OrderNumber", month + 1 } });
                }
                // The rows go straight into the database over an Npgsql connection to the local
                // server, not through the business components.
                using (var connection = new Npgsql.NpgsqlConnection("Host=localhost;Username=tormeto;Password=tormeto;Database=tormeto"))
                {
                    connection.Open();
                    // Setting search_path to the quoted area name first makes the unqualified
                    // table names in the INSERTs resolve in the area's schema; all statements then
                    // run in this one command.
                    using (var command = new Npgsql.NpgsqlCommand("SET search_path TO \"" + name + "\"; " + sql, connection))
                    {
                        // If any statement fails this throws, and the finally still erases the
                        // area.
                        command.ExecuteNonQuery();
                    }
                }
                // The host is disposed when the test delegate returns or throws, before the area
                // is erased.
                using (var host = new LauncherHost(new ApplicationManager()))
                {
                    string error;
                    // Startup has to succeed before anything else; its error text becomes the
                    // assertion message.
                    Assert.True(host.Manager.Startup(out error), error);
                    // The launcher is logged on behind the user (its log-on user as its log-on to the system area sets it)
                    // and the user chooses the company from its list.
                    host.Manager.CallerId = callerId;
                    // LogOnUser is written through reflection; it gets a new system user that
                    // carries only the admin's UserId.
                    typeof(ApplicationManager).GetProperty("LogOnUser").SetValue(host.Manager, new BECommonSystemUser { UserId = Part006Tests.AdminId });
                    // The created area has to be in AvailableDataAreas for SelectDataArea to find
                    // it by name.
                    host.Manager.AvailableDataAreas.Add(created.Target);
                    Assert.True(host.SelectDataArea(name));
                    // The test receives the host and the plain caller id, and appends the program
                    // id itself.
                    test(host, callerId);
                }
            }
            finally
            {
                // Runs even when the test throws, so no test leaves its area behind; Erase is
                // called while the caller id is still logged on, before LogOffSystem.
                Part006Tests.Call(callerId, () => new BCCommonDataArea().Erase(name));
                Part006Tests.Call(callerId, () => new BCCommonSession().LogOffSystem());
            }
        }

        /// <summary>Lets the form's posted work (OnShown, asynchronous masters) run until <paramref name="done"/> holds.</summary>
        private static void PumpUntil(Func<bool> done)
        {
            // The wait is bounded at 30 seconds after the call, measured with DateTime.Now.
            DateTime limit = DateTime.Now.AddSeconds(30);
            // done is checked before each pass, so a condition that already holds returns without
            // pumping.
            while (!done() && DateTime.Now < limit)
            {
                // DoEvents runs the messages the form has posted on this thread; the 20 ms sleep
                // keeps the loop from spinning at full speed.
                Application.DoEvents();
                System.Threading.Thread.Sleep(20);
            }
            // done is checked once more, so a timeout fails the test here instead of returning
            // quietly.
            Assert.True(done());
        }

        /// <summary>
        /// N150 (past-year results) opens from the launcher in a second-term company and sets up last year's term from
        /// the company's term; an amount saved for last year's April shows on the account's line when the user totals.
        /// </summary>
        [Fact]
        public void N150SetsUpLastYearsTermAndKeepsItsMonthlyResults()
        {
            InCompany("過年度004c", (host, callerId) =>
            {
                // N150's proxy calls all take the caller id with ";ProgramId=N150" appended.
                string n150 = callerId + ";ProgramId=N150";
                TORMETO.Acc.Client.Journal.N150.MainForm form = null;
                List<string> dialogs = Part001Tests.AnswerDialogs(() =>
                {
                    form = Part008Tests.Launch<TORMETO.Acc.Client.Journal.N150.MainForm>(host, "N150", n150);
                    // Waits until the form either disposes itself or last year's term exists on
                    // the server; a form that closed itself is caught by the IsDisposed check
                    // below.
                    PumpUntil(() => form.IsDisposed || CPPastCompTermFactory.Create().Find(n150, null).Target.Count > 0);
                });
                Assert.Empty(dialogs);
                Assert.False(form.IsDisposed);
                // Exactly one past term has to exist after opening; Assert.Single fails on none or
                // several.
                BEPastCompTerm term = Assert.Single(CPPastCompTermFactory.Create().Find(n150, null).Target);
                // The term lies one year before the company's 20240401 to 20250331 term and holds
                // 12 month ranges, matching the 12 MonthRange rows seeded in InCompany.
                Assert.Equal(new object[] { YearBefore.Before1Year, 20230401, 20240331, 12 }, new object[] { term.YearBefore, (int)term.StartDate, (int)term.EndDate, term.PastMonthRangeList.Count });

                // Saves 5000 as a debit on account 10 for department 1, April, normal journals.
                // The last argument is false here; the auto-reflect case below passes it as true.
                BIPastZanResult saved = CPPastZanFactory.Create().Modify(n150, new BEPastZan { YearBefore = YearBefore.Before1Year, Month = 4, JournalClass = JournalClass.Normal, MgrId = 1, KmkId = 10, DrCrMode = DrCrMode.Dr, Money = 5000m }, false);
                Assert.True(saved.Status != BusinessStatus.Error, saved.ErrorMessage);
                // The user totals (集計): the form reads its condition (the user's department, last year, monthly journals)
                // and shows the accounts' lines with last year's amounts.
                var table = (TORMETO.Acc.UIParts.TreeTable.AccTreeTable)typeof(TORMETO.Acc.Client.Journal.N150.MainForm)
                    .GetField("TreeTable", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).GetValue(form);
                // ButtonTotal, TreeTable and m_Controller are private fields of the form, so they
                // are read by name through reflection, and renaming them in the form breaks these
                // tests.
                var total = (Button)typeof(TORMETO.Acc.Client.Journal.N150.MainForm)
                    .GetField("ButtonTotal", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).GetValue(form);
                dialogs = Part001Tests.AnswerDialogs(() =>
                {
                    // 入力開始, and once more with the same condition: the lines show again.
                    total.PerformClick();
                    // The second click repeats the same condition; the lines have to show again,
                    // with no dialog.
                    PumpUntil(() => table.DataRowCount > 0);
                    total.PerformClick();
                    PumpUntil(() => table.DataRowCount > 0);
                });
                Assert.Empty(dialogs);
                // The first tree item's Tag is the report line; it has to be the account line of
                // 現金004c with 5000 in month 4.
                var cash = (BEPastZanReport)table.TreeItems[0].Tag;
                Assert.Equal(new object[] { DataType.KmkLine, "現金004c", 5000m }, new object[] { cash.DataType, cash.ItemName, cash.MonthlyItem.Single(item => item.Month == 4).Money });

                // Erasing all (一括削除) of the shown journal class also erases the opening balance, and no other class.
                CPPastZanFactory.Create().Modify(n150, new BEPastZan { YearBefore = YearBefore.Before1Year, Month = 0, JournalClass = JournalClass.Zan, MgrId = 1, KmkId = 10, DrCrMode = DrCrMode.Dr, Money = 300m }, false);
                // An opening balance of 300 (Month 0, class Zan) and a Close1 April amount of 700
                // are saved before the erase, so the check below can tell which classes the erase
                // touched.
                CPPastZanFactory.Create().Modify(n150, new BEPastZan { YearBefore = YearBefore.Before1Year, Month = 4, JournalClass = JournalClass.Close1, MgrId = 1, KmkId = 10, DrCrMode = DrCrMode.Dr, Money = 700m }, false);
                var controller = (TORMETO.Acc.Client.Journal.N150.Controller)typeof(TORMETO.Acc.Client.Journal.N150.MainForm)
                    .GetField("m_Controller", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).GetValue(form);
                bool erased = false;
                // BatchErase runs on the controller directly; any dialog texts it raises become
                // the failure message.
                dialogs = Part001Tests.AnswerDialogs(() => erased = controller.BatchErase());
                Assert.True(erased, string.Join(" / ", dialogs));
                // money reads the balance list for department 1, last year and the given class. It
                // takes the only account line, where Single throws unless there is exactly one,
                // and returns that line's amount for the given month.
                Func<JournalClass, int, decimal> money = (journalClass, month) => CPPastZanFactory.Create().GetBalanceList(n150, new BEPastZanReportCondition
                {
                    MgrBuCondition = new MgrBuCondition { Type = MgrBuConditionType.Mgr, Id = 1 }, YearBefore = YearBefore.Before1Year, JournalClass = journalClass,
                }, false).Target.Single(report => report.DataType == DataType.KmkLine).MonthlyItem.Single(item => item.Month == month).Money;
                // Normal April and Normal month 0, where the Zan opening balance of 300 was saved,
                // both read 0, while Close1 April keeps 700.
                Assert.Equal(new[] { 0m, 0m, 700m }, new[] { money(JournalClass.Normal, 4), money(JournalClass.Normal, 0), money(JournalClass.Close1, 4) });
                // A sub-account's amount saved with auto-reflect becomes its account's amount too; reflecting (合計金額の反映)
                // makes the account's months the sums of its sub-accounts'.
                CPPastZanFactory.Create().Modify(n150, new BEPastZan { YearBefore = YearBefore.Before1Year, Month = 5, JournalClass = JournalClass.Normal, MgrId = 1, KmkId = 10, HojoId = 20, DrCrMode = DrCrMode.Dr, Money = 1234m }, true);
                // With the last argument true, 1234 saved on sub-account 20 in May shows as the
                // account's May amount.
                Assert.Equal(1234m, money(JournalClass.Normal, 5));
                CPPastZanFactory.Create().Modify(n150, new BEPastZan { YearBefore = YearBefore.Before1Year, Month = 6, JournalClass = JournalClass.Normal, MgrId = 1, KmkId = 10, HojoId = 20, DrCrMode = DrCrMode.Dr, Money = 99m }, false);
                // 99 was saved for the sub-account in June without reflecting;
                // ReflectKmkMoneyFromHojo then runs for account 10 under the same condition, and
                // the account's June becomes 99, the sum over its one sub-account.
                var refl = CPPastZanFactory.Create().ReflectKmkMoneyFromHojo(n150, new BEPastZanReportCondition { MgrBuCondition = new MgrBuCondition { Type = MgrBuConditionType.Mgr, Id = 1 }, YearBefore = YearBefore.Before1Year, JournalClass = JournalClass.Normal }, 10, 0);
                Assert.True(refl.Status != BusinessStatus.Error, refl.ErrorMessage);
                Assert.Equal(99m, money(JournalClass.Normal, 6));
                // Recounting last year from a data area (here the company's own, which has no journals) replaces the results.
                BusinessResult recount = CPPastZanFactory.Create().CalculateFromDataArea(n150, YearBefore.Before1Year, ((TORMETO.BaseFramework.IClientCallReceiver)host).LogOnDataArea, false);
                // The recount uses the host's logged-on area, which is the company itself and
                // holds no journals, so Close1 April drops from 700 to 0 below.
                Assert.True(recount.Status != BusinessStatus.Error, recount.ErrorCode + " " + recount.ErrorMessage);
                Assert.Equal(0m, money(JournalClass.Close1, 4));
                // The form is closed before InCompany's cleanup runs.
                form.Close();
            });
        }

        /// <summary>
        /// N150: an 入力開始 that the server answers with an error (last year's term is gone, as another user may leave it)
        /// does not keep the same condition from being totalled on the next 入力開始, once the term is there again.
        /// </summary>
        [Fact]
        public void N150TotalsTheSameConditionAgainAfterTheServerRefusedIt()
        {
            InCompany("過年度004c再", (host, callerId) =>
            {
                string n150 = callerId + ";ProgramId=N150";
                TORMETO.Acc.Client.Journal.N150.MainForm form = null;
                Part001Tests.AnswerDialogs(() =>
                {
                    form = Part008Tests.Launch<TORMETO.Acc.Client.Journal.N150.MainForm>(host, "N150", n150);
                    // Opening waits for last year's term, so the deletion below removes a term the
                    // form has already read.
                    PumpUntil(() => form.IsDisposed || CPPastCompTermFactory.Create().Find(n150, null).Target.Count > 0);
                });
                var table = (TORMETO.Acc.UIParts.TreeTable.AccTreeTable)typeof(TORMETO.Acc.Client.Journal.N150.MainForm)
                    .GetField("TreeTable", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).GetValue(form);
                var total = (Button)typeof(TORMETO.Acc.Client.Journal.N150.MainForm)
                    .GetField("ButtonTotal", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).GetValue(form);
                using (var connection = new Npgsql.NpgsqlConnection("Host=localhost;Username=tormeto;Password=tormeto;Database=tormeto"))
                {
                    connection.Open();
                    // Deletes last year's month ranges and term straight from the logged-on area's
                    // schema, as another user could, so the server now refuses the form's
                    // condition.
                    new Npgsql.NpgsqlCommand("SET search_path TO \"" + ((TORMETO.BaseFramework.IClientCallReceiver)host).LogOnDataArea + "\"; DELETE FROM pastmonthrange; DELETE FROM pastcompterm;", connection).ExecuteNonQuery();
                }
                List<string> dialogs = Part001Tests.AnswerDialogs(() =>
                {
                    total.PerformClick();
                    // The cursor returning to Default marks the end of the refused total.
                    PumpUntil(() => form.Cursor == Cursors.Default);
                });
                // The refusal comes back as a dialog whose text holds the not-set message, and no
                // rows are shown.
                Assert.Contains(dialogs, text => text.Contains("過年度の会計期間が設定されていません"));
                Assert.Equal(0, table.DataRowCount);

                // Initialize sets last year's term up again through the proxy, so the same
                // condition is valid once more.
                CPPastCompTermFactory.Create().Initialize(n150);
                dialogs = Part001Tests.AnswerDialogs(() =>
                {
                    total.PerformClick();
                    // The second click, with an unchanged condition, has to total and show rows
                    // with no dialog.
                    PumpUntil(() => table.DataRowCount > 0);
                });
                Assert.Empty(dialogs);
                form.Close();
            });
        }

        /// <summary>
        /// N150: after 入力開始 (accounts 101, 701, 702), 702 typed into 101's code cell with Enter takes the cursor to 702's code
        /// and 101's row keeps its code; the code emptied there with Enter is refused: the cursor stays in the code cell.
        /// </summary>
        [Fact]
        public void N150JumpsToTheRowOfATypedCode()
        {
            InCompany("過年度004c飛", (host, callerId) =>
            {
                // Adds accounts 701 (Id 11) and 702 (Id 12) under the same attribute as 101 before
                // the form opens, so all three become lines of the total.
                Part004A280Tests.Sql(host,
                    Row("Kmk", new Dictionary<string, object> { { "Id", 11 }, { "KmkAttributeLinkNumber", 100100 }, { "Code", "701" }, { "ExtendedCode", "701" }, { "Name", "消耗品費004c" }, { "DrCrMode", 1 } })
                    + Row("Kmk", new Dictionary<string, object> { { "Id", 12 }, { "KmkAttributeLinkNumber", 100100 }, { "Code", "702" }, { "ExtendedCode", "702" }, { "Name", "旅費004c" }, { "DrCrMode", 1 } }));
                string n150 = callerId + ";ProgramId=N150";
                TORMETO.Acc.Client.Journal.N150.MainForm form = null;
                Part001Tests.AnswerDialogs(() =>
                {
                    form = Part008Tests.Launch<TORMETO.Acc.Client.Journal.N150.MainForm>(host, "N150", n150);
                    PumpUntil(() => form.IsDisposed || CPPastCompTermFactory.Create().Find(n150, null).Target.Count > 0);
                });
                var table = (TORMETO.Acc.UIParts.TreeTable.AccTreeTable)typeof(TORMETO.Acc.Client.Journal.N150.MainForm)
                    .GetField("TreeTable", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).GetValue(form);
                var total = (Button)typeof(TORMETO.Acc.Client.Journal.N150.MainForm)
                    .GetField("ButtonTotal", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).GetValue(form);
                // Reads a row's code cell as text; a null cell value reads as an empty string.
                Func<int, string> code = row => Convert.ToString(table.GetCellValue(row, "KmkCodeCell"));
                // the user types the code into the cell under the cursor (the first key opens its editor) and presses Enter
                Action<string> typeCode = text =>
                {
                    // The table owns exactly one TextBox, its cell editor; Single throws
                    // otherwise.
                    TextBox editor = table.Controls.OfType<TextBox>().Single();
                    if (!editor.Visible)
                    {
                        // When the editor is hidden, the protected OnKeyPress is invoked through
                        // reflection with '7', so the table opens its editor as a first keystroke
                        // would. The text is then replaced whole, so that key's character does not
                        // matter.
                        typeof(Control).GetMethod("OnKeyPress", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).Invoke(table, new object[] { new KeyPressEventArgs('7') });
                    }
                    editor.Text = text;
                    // Enter is sent to the table through Part004A1D0Tests.Key.
                    Part004A1D0Tests.Key(table, Keys.Enter);
                };
                List<string> dialogs = Part001Tests.AnswerDialogs(() =>
                {
                    total.PerformClick();
                    PumpUntil(() => table.DataRowCount > 0);
                    // Row 0 holds account 101.
                    Assert.Equal("101", code(0));
                    System.Drawing.Rectangle cell = table.GetCellRectangle(0, "KmkCodeCell");
                    // Clicks 2 pixels inside the left edge of row 0's code cell at half its
                    // height, which puts the input on that cell, checked next as KmkCodeCell@0.
                    Part004AllocTests.ClickAt(table, new System.Drawing.Point(cell.X + 2, cell.Y + cell.Height / 2));
                    Assert.Equal("KmkCodeCell@0", table.InputName + "@" + table.InputRow);

                    typeCode("702");
                    // The row the cursor moved to is kept, to check that an empty code leaves the
                    // cursor there.
                    int row = table.InputRow;
                    // The cursor sits in the code cell of 702's row, and row 0 still reads 101.
                    Assert.Equal("KmkCodeCell 702 101", table.InputName + " " + code(row) + " " + code(0));

                    typeCode("");
                    // Enter on an empty code is refused: the input stays on the same cell and row.
                    Assert.Equal("KmkCodeCell@" + row, table.InputName + "@" + table.InputRow);
                });
                Assert.Empty(dialogs);
                form.Close();
            });
        }

        /// <summary>
        /// N150: 合計金額の自動反映 chosen in the 編集 menu is still chosen when N150 is opened again (its profile keeps it).
        /// </summary>
        [Fact]
        public void N150KeepsAutoReflectForItsNextStart()
        {
            InCompany("過年度004c反", (host, callerId) =>
            {
                string n150 = callerId + ";ProgramId=N150";
                // open launches N150, waits for last year's term, asserts that no dialog came up
                // and returns the form.
                Func<TORMETO.Acc.Client.Journal.N150.MainForm> open = () =>
                {
                    TORMETO.Acc.Client.Journal.N150.MainForm opened = null;
                    Assert.Empty(Part001Tests.AnswerDialogs(() =>
                    {
                        opened = Part008Tests.Launch<TORMETO.Acc.Client.Journal.N150.MainForm>(host, "N150", n150);
                        PumpUntil(() => opened.IsDisposed || CPPastCompTermFactory.Create().Find(n150, null).Target.Count > 0);
                    }));
                    return opened;
                };
                // EditItemAutoReflect is a private menu item, fetched by reflection from the form
                // passed in.
                Func<Form, ToolStripMenuItem> autoReflect = form => (ToolStripMenuItem)typeof(TORMETO.Acc.Client.Journal.N150.MainForm)
                    .GetField("EditItemAutoReflect", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).GetValue(form);
                var first = open();
                bool before = first.AutoReflect;
                // Clicking the menu item toggles AutoReflect.
                autoReflect(first).PerformClick();
                Assert.Equal(!before, first.AutoReflect);
                // The choice is read back only after this form is closed and N150 is opened again.
                first.Close();
                var again = open();
                // The reopened form's value is read before anything touches it.
                bool kept = again.AutoReflect;
                // Clicking once more sets the choice back to its starting value, so later runs
                // start from the same setting.
                autoReflect(again).PerformClick();
                again.Close();
                // Asserted after the second form is closed, so a failing check does not leave it
                // open.
                Assert.Equal(!before, kept);
            });
        }
    }
}
