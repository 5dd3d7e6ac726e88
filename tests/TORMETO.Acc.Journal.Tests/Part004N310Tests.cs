/*
 * Drives the N310 slip-entry form end to end against a real database: each test builds a throwaway
 * company, opens N310 from the launcher, types or injects a slip, registers it and checks what the
 * form, the stored journal rows or a printed PDF show. InCompany owns the company's whole life: it
 * creates and fills the data area, hands a started launcher to the test, and erases the area in
 * its finally block even when an assertion fails. The form's internals are reached by reflection
 * through Call and Field, and key presses are fed through ProcessDialogKey with the message loop
 * pumped by PumpUntil and Application.DoEvents. Every test asserts the form and its dialogs before
 * Close or a "No" answer disposes the form.
 */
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

namespace TORMETO.Acc.Journal.Tests
{
    /// <summary>
    /// Part 004: N310 (経理規程伝票入力), opened from the launcher's menu in a company.
    /// </summary>
    public class Part004N310Tests
    {
        /// <summary>An INSERT for a data-area table: every column of its script given (0, empty text, now), the listed ones set.</summary>
        internal static string Row(string table, IDictionary<string, object> values)
        {
            // The column list comes from the table's own create script in the test's output
            // folder, so a row always names every column the data area has, not just the ones the
            // test cares about.
            var script = System.Xml.Linq.XDocument.Load(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "config", "Acc20", "Scripts", table + ".dbcommand"));
            // Quoted, lower-cased column names; they stay index-aligned with texts so the INSERT's
            // column and value lists match one for one.
            var names = new List<string>();
            var texts = new List<string>();
            // Only the first table element of the script is read; its column children give each
            // column's name and data type in script order.
            foreach (var column in script.Descendants("table").First().Elements("column"))
            {
                string name = (string)column.Attribute("name");
                string type = (string)column.Attribute("datatype");
                object value;
                // Lower-casing inside double quotes matches the lower-case names the rest of the
                // tests use in raw SQL, such as comp and journalkeiri.
                names.Add("\"" + name.ToLowerInvariant() + "\"");
                // A given value wins: a string is wrapped in single quotes as it stands and
                // anything else goes through Convert.ToString, so { "Id", 1 } gives 1 and {
                // "Code", "004" } gives '004'. A column left out gets a type-based default: any
                // String type gives '', DateTime gives now(), Binary gives sixteen zero bytes
                // built by PostgreSQL's decode(repeat('00', 16), 'hex'), and every other type
                // gives 0. The lookup uses the dictionary's own comparer, and the callers here
                // pass default ones, so keys must match the script's spelling exactly.
                texts.Add(values.TryGetValue(name, out value) ? (value is string ? "'" + value + "'" : Convert.ToString(value))
                    : type.StartsWith("String") ? "''" : type == "DateTime" ? "now()" : type == "Binary" ? "decode(repeat('00', 16), 'hex')" : "0");
            }
            // Each call returns one statement ending in a semicolon, so callers can concatenate
            // several rows into a single batch.
            return "INSERT INTO \"" + table.ToLowerInvariant() + "\" (" + string.Join(",", names) + ") VALUES (" + string.Join(",", texts) + ");";
        }

        /// <summary>
        /// Creates a company (April to March) with a cash and an expense account, starts the launcher
        /// on it and runs the test; erases it all afterwards.
        /// </summary>
        internal static void InCompany(string companyName, Action<LauncherHost, string> test)
        {
            // One caller id serves the whole test: data-area creation, the launcher, the form's
            // program argument and the cleanup all use it.
            string callerId = Part006Tests.LogOn();
            // Eight hex digits of a new Guid keep the data-area name unique per run, so tests can
            // run repeatedly without colliding with a leftover area.
            string name = "p004bh2" + Guid.NewGuid().ToString("N").Substring(0, 8);
            // Creation of the data area from the catalog; its result's Target is the area entity
            // later handed to the launcher.
            BusinessEntityResult<BECommonDataArea> created = Part006Tests.Call(callerId, () => new BCCommonDataArea().Create(new BECommonDataAreaSetup
            {
                DataArea = new BECommonDataArea { Name = name, CompanyName = companyName },
                TableCatalogFile = "DataArea.catalog",
                ComputerName = Environment.MachineName,
            }));
            // This check sits before the try on purpose: if creation failed there is nothing to
            // erase, and the finally block is skipped.
            Assert.True(created.Status != BusinessStatus.Error, created.ErrorCode + " " + created.ErrorMessage);
            try
            {
                // Creation finishes before the area is logged on to; the log-on result supplies
                // the area user id the AccAreaUser row must carry.
                Part006Tests.Call(callerId, () => new BCCommonDataArea().CompleteCreation(name));
                BICommonLogOnDataAreaResult logOn = Part006Tests.Call(callerId, () => new BCCommonSession().LogOnDataArea(name));
                // One batch of rows gives the company its minimum: fiscal year 20240401 to
                // 20250331, manager 1 (to which the area user is tied by MgrId and InitMgrId), two
                // account attributes, cash 101 as Kmk id 10 and expense 701 as Kmk id 11, and tax
                // class 1, which both accounts use on each side. The tests rely on these ids, for
                // example DrKmkId 11 and CrKmkId 10 for 消耗品費 / 現金.
                string sql = Row("Comp", new Dictionary<string, object> { { "Id", 1 }, { "Code", "004" }, { "Name", companyName }, { "StartDate", 20240401 }, { "EndDate", 20250331 }, { "Number", 1 } })
                    + Row("AccAreaUser", new Dictionary<string, object> { { "Id", logOn.AreaUser.Id }, { "MgrId", 1 }, { "InitMgrId", 1 } })
                    + Row("Mgr", new Dictionary<string, object> { { "Id", 1 }, { "Code", "001" }, { "Name", "本部004b" } })
                    + Row("KmkAttribute", new Dictionary<string, object> { { "Id", 1 }, { "LinkNumber", 100100 }, { "Name", "現金" }, { "DrCrMode", 1 } })
                    + Row("KmkAttribute", new Dictionary<string, object> { { "Id", 2 }, { "LinkNumber", 700100 }, { "Name", "消耗品費" }, { "DrCrMode", 1 } })
                    + Row("Kmk", new Dictionary<string, object> { { "Id", 10 }, { "KmkAttributeLinkNumber", 100100 }, { "Code", "101" }, { "ExtendedCode", "101" }, { "Name", "現金004b" }, { "DrCrMode", 1 }, { "DrTaxClassId", 1 }, { "CrTaxClassId", 1 } })
                    + Row("Kmk", new Dictionary<string, object> { { "Id", 11 }, { "KmkAttributeLinkNumber", 700100 }, { "Code", "701" }, { "ExtendedCode", "701" }, { "Name", "消耗品費004b" }, { "DrCrMode", 1 }, { "DrTaxClassId", 1 }, { "CrTaxClassId", 1 } })
                    + Row("TaxClass", new Dictionary<string, object> { { "Id", 1 }, { "Code", "0" }, { "Name", "対象外" }, { "PriorId", 1 }, { "DisplayMode", 1 } });
                // Twelve month rows cover the fiscal year starting April.
                for (int month = 0; month < 12; month++)
                {
                    // AddMonths carries the year over, so month 0 is 2024-04-01 and month 11 is
                    // 2025-03-01.
                    var from = new DateTime(2024, 4, 1).AddMonths(month);
                    // FromDate is built as year*10000 + month*100 + 1, so month 0 gives 2024*10000
                    // + 4*100 + 1 = 20240401 and month 11 gives 20250301. ToDate is the day before
                    // the next month's first, converted through IntDate, so leap February 2025 is
                    // not a concern and each month ends on its true last day. Id and OrderNumber
                    // run 1 to 12 in fiscal order.
                    sql += Row("MonthRange", new Dictionary<string, object> { { "Id", month + 1 }, { "Month", from.Month }, { "FromDate", from.Year * 10000 + from.Month * 100 + 1 },
                        { "ToDate", (int)new IntDate(from.AddMonths(1).AddDays(-1)) }, { "State", 1 }, { "OrderNumber", month + 1 } });
                }
                // Rows are written straight to the database rather than through business
                // components, so the test controls exact ids.
                using (var connection = new Npgsql.NpgsqlConnection("Host=localhost;Username=tormeto;Password=tormeto;Database=tormeto"))
                {
                    connection.Open();
                    // SET search_path to the new area's quoted name makes every unqualified table
                    // in the batch resolve to that area's schema, and the whole batch runs in one
                    // ExecuteNonQuery.
                    using (var command = new Npgsql.NpgsqlCommand("SET search_path TO \"" + name + "\"; " + sql, connection))
                    {
                        command.ExecuteNonQuery();
                    }
                }
                // The host is disposed when the test delegate returns or throws, before the area
                // is erased in the finally block.
                using (var host = new LauncherHost(new ApplicationManager()))
                {
                    string error;
                    // Startup must succeed before anything else touches the manager; its error
                    // text becomes the failure message.
                    Assert.True(host.Manager.Startup(out error), error);
                    host.Manager.CallerId = callerId;
                    // The log-on user is set through reflection rather than a direct assignment;
                    // the user id is the admin id used at log-on.
                    typeof(ApplicationManager).GetProperty("LogOnUser").SetValue(host.Manager, new BECommonSystemUser { UserId = Part006Tests.AdminId });
                    // The created area is added to the manager's list so that SelectDataArea can
                    // find it by name.
                    host.Manager.AvailableDataAreas.Add(created.Target);
                    Assert.True(host.SelectDataArea(name));
                    // The test runs inside the selected area with the same caller id used for
                    // creation.
                    test(host, callerId);
                }
            }
            finally
            {
                // Erase and log-off run even when the test or an assertion fails, so no company
                // outlives its test.
                Part006Tests.Call(callerId, () => new BCCommonDataArea().Erase(name));
                Part006Tests.Call(callerId, () => new BCCommonSession().LogOffSystem());
            }
        }

        /// <summary>Lets the form's posted work run until <paramref name="done"/> holds.</summary>
        internal static void PumpUntil(Func<bool> done)
        {
            // A 30-second ceiling keeps a condition that never comes true from hanging the run.
            DateTime limit = DateTime.Now.AddSeconds(30);
            // Each pass handles the posted window messages and then sleeps 20 ms, so work the form
            // posts for later gets its turn.
            while (!done() && DateTime.Now < limit)
            {
                Application.DoEvents();
                System.Threading.Thread.Sleep(20);
            }
            // The condition is read once more after the loop, so a timeout fails here with a plain
            // assertion.
            Assert.True(done());
        }

        /// <summary>Closes the form and handles its pending window messages.</summary>
        internal static void Close(Form form)
        {
            // Any dialog raised while closing is answered and its text collected, so the failure
            // message below can show what was asked.
            List<string> asked = Part001Tests.AnswerDialogs(() =>
            {
                form.Close();
                // Twenty rounds of message handling with 10 ms pauses, about 200 ms in all, give
                // the close and disposal messages time to be processed.
                for (int i = 0; i < 20; i++)
                {
                    Application.DoEvents();
                    System.Threading.Thread.Sleep(10);
                }
            });
            // The registered slip has nothing left to save: the form closes without asking.
            Assert.True(form.IsDisposed, string.Join(" / ", asked));
        }

            /// <summary>Calls a protected or private method of the control or form (the path a key or command takes into it).</summary>
        internal static object Call(object target, string name, params object[] args)
        {
            // The search starts at the runtime type and climbs base types one level at a time;
            // DeclaredOnly keeps each level to its own methods, so private methods of a base class
            // are also found.
            for (Type type = target.GetType(); type != null; type = type.BaseType)
            {
                // The overload is chosen from the runtime types of the arguments, so no argument
                // may be null; passing Keys.Enter selects a method taking exactly one Keys
                // parameter.
                MethodInfo method = type.GetMethod(name, BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.Public | BindingFlags.DeclaredOnly, null, args.Select(a => a.GetType()).ToArray(), null);
                if (method != null)
                {
                    // The invoked method's return value is handed back boxed, such as the bool
                    // that ProcessDialogKey returns.
                    return method.Invoke(target, args);
                }
            }
            // Reaching here means no level of the hierarchy declared a matching method.
            throw new MissingMethodException(target.GetType().Name, name);
        }

        /// <summary>
        /// Types one slip line into the grid as a user does: in each cell the focus comes to, the cell editor gets the text
        /// the cell wants (<paramref name="typed"/>, nothing for the others) and Enter is pressed, until the focus reaches the
        /// next line.
        /// </summary>
        internal static void TypeLine(TORMETO.Controls.TormetoView table, int row, IDictionary<string, string> typed)
        {
            // The grid hosts exactly one TextBox, the cell editor; Single fails the test if there
            // is none or more than one.
            TextBox editor = table.Controls.OfType<TextBox>().Single();
            // At most 40 Enter presses are allowed for one line; the loop ends as soon as the
            // input row moves off the line being typed.
            for (int step = 0; step < 40 && table.InputRow == row; step++)
            {
                string text;
                // Text is written only when the focused column is one the caller supplied and the
                // editor is shown; other cells are passed with Enter alone, so an empty dictionary
                // walks the whole line unchanged.
                if (typed.TryGetValue(table.InputName, out text) && editor.Visible)
                {
                    editor.Text = text;
                }
                // Enter goes through the grid's ProcessDialogKey, as a real key press would, and
                // it must report the key as handled.
                Assert.True((bool)Call(table, "ProcessDialogKey", Keys.Enter));
                // Message handling after each key lets the grid move the editor and update
                // InputName and InputRow before the next step.
                Application.DoEvents();
            }
            // The line is done only when the focus reached the following row; a cell that refuses
            // its value keeps the row unchanged and fails here.
            Assert.Equal(row + 1, table.InputRow);
        }

        /// <summary>
        /// Reads a field or property by name, public or not, from the runtime type upward; at each
        /// level a field is tried before a property, and a member named on no level throws
        /// MissingMemberException.
        /// </summary>
        internal static object Field(object target, string name)
        {
            for (Type type = target.GetType(); type != null; type = type.BaseType)
            {
                // Without DeclaredOnly, GetField also returns public and protected fields
                // inherited from further up, but private base fields are only found when the walk
                // reaches their declaring type.
                FieldInfo field = type.GetField(name, BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.Public);
                if (field != null)
                {
                    return field.GetValue(target);
                }
                // Properties are looked up with DeclaredOnly so each property is read on the type
                // that declares it.
                PropertyInfo property = type.GetProperty(name, BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.Public | BindingFlags.DeclaredOnly);
                if (property != null)
                {
                    return property.GetValue(target, null);
                }
            }
            throw new MissingMemberException(target.GetType().Name, name);
        }

        /// <summary>
        /// Registers a slip by filling the form's slip entity directly and calling its save method,
        /// then browses back to it.
        /// </summary>
        [Fact]
        public void N310RegistersASlipAndFindsItAgain()
        {
            // The same company name and account names as the other tests; only the data-area name
            // differs between runs.
            InCompany("経理規程004b", (host, callerId) =>
            {
                // The program argument is the caller id followed by ";ProgramId=N310", the string
                // the launcher passes to the form.
                string n310 = callerId + ";ProgramId=N310";
                TORMETO.Acc.Client.Journal.N310.MainForm form = null;
                // Launch and the wait for the New state run inside AnswerDialogs so that any
                // message during start-up is answered and recorded rather than blocking.
                List<string> dialogs = Part001Tests.AnswerDialogs(() =>
                {
                    form = Part008Tests.Launch<TORMETO.Acc.Client.Journal.N310.MainForm>(host, "N310", n310);
                    // The masters load after the form is shown; then the form starts a new slip.
                    PumpUntil(() => form.IsDisposed || form.Controller.State == TORMETO.Acc.ClTools.JournalClientState.New);
                });
                // Start-up must raise no dialog; the IsDisposed check below separates a form that
                // closed itself from one that reached New.
                Assert.Empty(dialogs);
                Assert.False(form.IsDisposed);
                // The user starts a new slip (the input position is fixed), enters a line (消耗品費 / 現金 1,080) and registers.
                var controller = form.Controller;
                // EnterInput opens a new slip; the state must still be New afterwards.
                controller.EnterInput();
                Assert.Equal(TORMETO.Acc.ClTools.JournalClientState.New, controller.State);
                ((TORMETO.Acc.UIParts.Date.AccLabeledDate)Field(form, "LabeledDate")).IntDate = (IntDate)20240415;
                // The form's slip entity is fetched from its private field and its first line
                // replaced, skipping the grid, with debit 701 (Kmk id 11) and credit 101 (Kmk id
                // 10), both 1,080.
                var local = (BEInputSlip)Field(form, "m_BEInputSlip");
                local.DataList[0] = new BEInputSlipData { LineNumber = 1, DrKmkId = 11, DrMoney = 1080m, CrKmkId = 10, CrMoney = 1080m, Summary = "事務用品004b" };
                // OnSave's bool result tells whether the slip was registered; it is caught in a
                // local because the call runs inside the dialog-answering delegate.
                bool saved = false;
                dialogs = Part001Tests.AnswerDialogs(() => saved = (bool)typeof(TORMETO.Acc.Client.Journal.N310.MainForm)
                    .GetMethod("OnSave", BindingFlags.NonPublic | BindingFlags.Instance, null, new[] { typeof(bool), typeof(bool) }, null).Invoke(form, new object[] { false, false }));
                // The save must succeed; any dialog texts go into the failure message.
                Assert.True(saved, string.Join(" / ", dialogs));
                // The registered slip is found again: browsing back from the new slip shows it.
                dialogs = Part001Tests.AnswerDialogs(() => controller.PreviousJournal());
                // Browsing back from the new slip must raise no dialog.
                Assert.Empty(dialogs);
                // (the form fills the slip's six table rows; the first is the registered line)
                BEInputSlipData line = controller.SelectedEntity.DataList[0];
                // A nonzero header id shows the shown slip is a stored one, not the unsaved new
                // slip.
                Assert.NotEqual(0, controller.SelectedEntity.Header.Id);
                // Account ids, amount and summary must come back as entered, and the header must
                // carry the Keiri input program class.
                Assert.Equal(new object[] { 11, 10, 1080m, "事務用品004b", InputProgramClass.Keiri }, new object[] { line.DrKmkId, line.CrKmkId, line.DrMoney, line.Summary, controller.SelectedEntity.Header.InputProgramClass });
                // The slip shown is unchanged, so Close expects the form to dispose without a
                // question.
                Close(form);
            });
        }

        /// <summary>
        /// The user types the account codes into the 借方科目 and 貸方科目 boxes of the slip's header and tabs on: each box takes
        /// the code it is given (either account on either side) without a message.
        /// </summary>
        [Fact]
        public void N310HeaderAccountBoxesTakeTheTypedCodes()
        {
            // Types account codes into the header boxes and checks which account each box
            // selected.
            InCompany("経理規程004", (host, callerId) =>
            {
                TORMETO.Acc.Client.Journal.N310.MainForm form = null;
                List<string> dialogs = Part001Tests.AnswerDialogs(() =>
                {
                    form = Part008Tests.Launch<TORMETO.Acc.Client.Journal.N310.MainForm>(host, "N310", callerId + ";ProgramId=N310");
                    PumpUntil(() => form.IsDisposed || form.Controller.State == TORMETO.Acc.ClTools.JournalClientState.New);
                });
                Assert.Empty(dialogs);
                Assert.False(form.IsDisposed);
                // Activating the form lets the Focus calls below take effect on its controls.
                form.Activate();
                var dr = (TORMETO.Acc.UIParts.CondSetting.AccLabeledCodeSetting)Field(form, "CodeSettingDr");
                var cr = (TORMETO.Acc.UIParts.CondSetting.AccLabeledCodeSetting)Field(form, "CodeSettingCr");
                // Each call types text into the Kmk code box inside the given header control and
                // tabs out, returning any dialog texts raised.
                Func<Control, string, List<string>> type = (box, text) => Part001Tests.AnswerDialogs(() =>
                {
                    // Of the code sets inside the header control, exactly one must be of the Kmk
                    // type; its code text box is the one typed into.
                    TextBox code = Part004bTests.AllControls(box).OfType<TORMETO.Acc.UIParts.CodeSet.AccCodeSet>()
                        .Single(codeSet => codeSet.CodeSetType == TORMETO.Acc.UIParts.CodeSet.CodeSetTypeEnum.Kmk).CodeTextBox;
                    code.Focus();
                    code.Text = text;
                    // Tab to the next control (from 貸方科目 the slip's table): the code is taken as the focus leaves it.
                    typeof(Control).GetMethod("ProcessDialogKey", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(code, new object[] { Keys.Tab });
                    Application.DoEvents();
                });
                // Neither the debit 701 nor the credit 101 may raise a message.
                Assert.Empty(type(dr, "701"));
                Assert.Empty(type(cr, "101"));
                // The boxes must select Kmk ids 11 and 10; the null-conditional keeps a missing
                // selection as null so the comparison fails instead of throwing.
                Assert.Equal(new object[] { 11, 10 }, new object[] { dr.SelectedKmk?.Id, cr.SelectedKmk?.Id });
                // 701 on the credit side too: the box takes it, and the form asks to check a slip with one account on both sides.
                Assert.Equal(new[] { "経理規程伝票入力: 仕訳を確認してください。" }, type(cr, "701"));
                // The credit box still takes 701, so both sides now hold Kmk id 11.
                Assert.Equal(11, cr.SelectedKmk?.Id);
                // Closing asks whether to register the changed slip: いいえ closes it unsaved.
                Part004AllocTests.Answer("No", () => form.Close());
                Assert.True(form.IsDisposed);
            });
        }

        /// <summary>
        /// In a company with monthly automatic numbering (a new company's default) the user types the accounts into the
        /// header, types the line's 摘要 and its amount with Enter, and presses F12: the registered slip gets the month's first
        /// number.
        /// </summary>
        [Fact]
        public void N310NumbersASlipTypedAndRegisteredWithF12()
        {
            // Types the slip as a user would and registers with the save command, then reads the
            // stored slip back to check its number.
            InCompany("経理規程004n", (host, callerId) =>
            {
                TORMETO.Acc.Client.Journal.N310.MainForm form = null;
                List<string> dialogs = Part001Tests.AnswerDialogs(() =>
                {
                    form = Part008Tests.Launch<TORMETO.Acc.Client.Journal.N310.MainForm>(host, "N310", callerId + ";ProgramId=N310");
                    PumpUntil(() => form.IsDisposed || form.Controller.State == TORMETO.Acc.ClTools.JournalClientState.New);
                });
                Assert.Empty(dialogs);
                form.Activate();
                ((TORMETO.Acc.UIParts.Date.AccLabeledDate)Field(form, "LabeledDate")).IntDate = (IntDate)20240415;
                // Debit 701 then credit 101, each typed and tabbed out of in the order the header
                // is filled.
                foreach (var box in new[] { Tuple.Create("CodeSettingDr", "701"), Tuple.Create("CodeSettingCr", "101") })
                {
                    TextBox code = Part004bTests.AllControls((Control)Field(form, box.Item1)).OfType<TORMETO.Acc.UIParts.CodeSet.AccCodeSet>()
                        .Single(codeSet => codeSet.CodeSetType == TORMETO.Acc.UIParts.CodeSet.CodeSetTypeEnum.Kmk).CodeTextBox;
                    code.Focus();
                    code.Text = box.Item2;
                    // Tabbing out of each code box must raise no dialog.
                    Assert.Empty(Part001Tests.AnswerDialogs(() => Call(code, "ProcessDialogKey", Keys.Tab)));
                }
                // The grid control sits inside the form's table part; the grid's editor and input
                // position drive the line typing.
                var table = (TORMETO.Controls.TormetoView)((TORMETO.Acc.Client.Journal.N310.N310TormetoTable)Field(form, "Table")).TableControl;
                Assert.Empty(Part001Tests.AnswerDialogs(() =>
                {
                    // The line's 摘要 is typed on row 0; Enter must then put the cursor on the debit
                    // amount.
                    Part004A1D0Tests.TypeInto(table, 0, "RemText", "番号004n");
                    Part004A1D0Tests.Key(table, Keys.Enter);
                    Assert.Equal("DrMoney", table.InputName);
                    // The amount goes into the single cell editor before the last Enter commits
                    // it.
                    table.Controls.OfType<TextBox>().Single().Text = "1080";
                    Part004A1D0Tests.Key(table, Keys.Enter);
                }));
                var commands = (TORMETO.Controls.TormetoCommandManager)Field(form, "CommandManager");
                // The save command is executed through the command manager, answering yes to any
                // question it asks.
                dialogs = Part004AllocTests.AnswerYes(() => commands.Execute((TORMETO.Controls.TormetoCommandItem)Field(form, "CommandItemSave")));
                // The controller collects the ids of registered slips; waiting for one entry is
                // the sign the registration finished.
                var ids = (List<int>)Field(form.Controller, "m_RegisteredJournalIdList");
                PumpUntil(() => ids.Count == 1);
                // The slip is read back from the server without the form, so the number checked is
                // the stored one.
                BEInputSlip registered = Part006Tests.Call(callerId, () => new BCJournal().Get(ids[0], false, false)).Target;
                // The first slip of the month in this fresh company must carry number 1.
                Assert.Equal(new object[] { 1, "番号004n" }, new object[] { registered.Header.Number, registered.DataList[0].Summary });
                Close(form);
            });
        }

        /// <summary>
        /// In a company numbering by 手入力 the user replaces the number proposed in 伝票番号 by 9 and tabs on, types the
        /// accounts and a line and presses F12: the slip is registered with number 9. F12 (閉じる) then closes N310, asking nothing.
        /// </summary>
        [Fact]
        public void N310RegistersTheNumberTypedInManualNumbering()
        {
            // Switches the company to manual numbering, types number 9 into the slip-number box
            // and checks the stored number.
            InCompany("経理規程004m", (host, callerId) =>
            {
                // The company's numbering mode is changed by SQL before N310 is launched.
                Part004A280Tests.Sql(host, "UPDATE comp SET journalnumbermode = 2;");
                TORMETO.Acc.Client.Journal.N310.MainForm form = null;
                Assert.Empty(Part001Tests.AnswerDialogs(() =>
                {
                    form = Part008Tests.Launch<TORMETO.Acc.Client.Journal.N310.MainForm>(host, "N310", callerId + ";ProgramId=N310");
                    PumpUntil(() => form.IsDisposed || form.Controller.State == TORMETO.Acc.ClTools.JournalClientState.New);
                }));
                form.Activate();
                ((TORMETO.Acc.UIParts.Date.AccLabeledDate)Field(form, "LabeledDate")).IntDate = (IntDate)20240415;
                // Number 9 is typed first, then the two accounts; each box's editable visible text
                // box is the first one that is shown and not read-only.
                foreach (var box in new[] { Tuple.Create("LabeledTextBoxDenpNum", "9"), Tuple.Create("CodeSettingDr", "701"), Tuple.Create("CodeSettingCr", "101") })
                {
                    TextBox code = Part004bTests.AllControls((Control)Field(form, box.Item1)).OfType<TextBox>().First(text => text.Visible && !text.ReadOnly);
                    code.Focus();
                    code.Text = box.Item2;
                    Assert.Empty(Part001Tests.AnswerDialogs(() => Call(code, "ProcessDialogKey", Keys.Tab)));
                }
                var table = (TORMETO.Controls.TormetoView)((TORMETO.Acc.Client.Journal.N310.N310TormetoTable)Field(form, "Table")).TableControl;
                Assert.Empty(Part001Tests.AnswerDialogs(() => TypeLine(table, 0, new Dictionary<string, string> { { "RemText", "手入力004m" }, { "DrMoney", "1000" } })));
                // F12 is pressed on the form as registration, answering yes to its question.
                Part004AllocTests.AnswerYes(() => Part004A1D0Tests.Press(form, Keys.F12));
                var ids = (List<int>)Field(form.Controller, "m_RegisteredJournalIdList");
                PumpUntil(() => ids.Count == 1);
                // The stored slip must carry the typed 9, not a proposed number.
                Assert.Equal(9, Part006Tests.Call(callerId, () => new BCJournal().Get(ids[0], false, false)).Target.Header.Number);
                // With the slip registered F12 now closes the form, and it must ask nothing.
                Assert.Empty(Part001Tests.AnswerDialogs(() => Part004A1D0Tests.Press(form, Keys.F12)));
                Assert.True(form.IsDisposed);
            });
        }

        /// <summary>
        /// N310: the user types 消耗品費 and 現金 into the slip's header and a line (摘要 事務用品の購入, 1,080), registers it, ticks
        /// 設定 → 終了時に仕訳伝票を発行する, presses F9 (印刷等), chooses PDFファイル and gives the file's name: the PDF shows the slip's
        /// accounts, its 摘要, its amount and total.
        /// </summary>
        [Fact]
        public void N310PrintsItsRegisteredSlipToAPdfFile()
        {
            // Registers a slip, prints it to a PDF through 印刷等 and checks the PDF's text lines.
            InCompany("経理規程004p", (host, callerId) =>
            {
                TORMETO.Acc.Client.Journal.N310.MainForm form = null;
                Assert.Empty(Part001Tests.AnswerDialogs(() =>
                {
                    form = Part008Tests.Launch<TORMETO.Acc.Client.Journal.N310.MainForm>(host, "N310", callerId + ";ProgramId=N310");
                    PumpUntil(() => form.IsDisposed || form.Controller.State == TORMETO.Acc.ClTools.JournalClientState.New);
                }));
                form.Activate();
                ((TORMETO.Acc.UIParts.Date.AccLabeledDate)Field(form, "LabeledDate")).IntDate = (IntDate)20240415;
                foreach (var box in new[] { Tuple.Create("CodeSettingDr", "701"), Tuple.Create("CodeSettingCr", "101") })
                {
                    TextBox code = Part004bTests.AllControls((Control)Field(form, box.Item1)).OfType<TORMETO.Acc.UIParts.CodeSet.AccCodeSet>()
                        .Single(codeSet => codeSet.CodeSetType == TORMETO.Acc.UIParts.CodeSet.CodeSetTypeEnum.Kmk).CodeTextBox;
                    code.Focus();
                    code.Text = box.Item2;
                    Assert.Empty(Part001Tests.AnswerDialogs(() => Call(code, "ProcessDialogKey", Keys.Tab)));
                }
                var table = (TORMETO.Controls.TormetoView)((TORMETO.Acc.Client.Journal.N310.N310TormetoTable)Field(form, "Table")).TableControl;
                Assert.Empty(Part001Tests.AnswerDialogs(() =>
                {
                    Part004A1D0Tests.TypeInto(table, 0, "RemText", "事務用品の購入");
                    Part004A1D0Tests.Key(table, Keys.Enter);
                    table.Controls.OfType<TextBox>().Single().Text = "1080";
                    Part004A1D0Tests.Key(table, Keys.Enter);
                }));
                var commands = (TORMETO.Controls.TormetoCommandManager)Field(form, "CommandManager");
                List<string> dialogs = Part004AllocTests.AnswerYes(() => commands.Execute((TORMETO.Controls.TormetoCommandItem)Field(form, "CommandItemSave")));
                var ids = (List<int>)Field(form.Controller, "m_RegisteredJournalIdList");
                PumpUntil(() => ids.Count == 1);

                // 設定 → 終了時に仕訳伝票を発行する (which 印刷等 needs) ticked; untouched if it already is.
                var whenClose = (TORMETO.Controls.TormetoCommandItem)Field(form, "CommandItemPrintWhenClose");
                // The controller's flag tells whether the close-time print setting is already on;
                // it is switched only when off and switched back after printing, so the setting is
                // left as found.
                bool ticked = (bool)Field(form.Controller, "IsClosingOutput");
                if (!ticked)
                {
                    commands.Execute(whenClose);
                }
                commands.UpdateCommands();   // (what the form's idle time does: 印刷等 is enabled)
                // A unique name in the temp folder keeps parallel or repeated runs from sharing a
                // file.
                string pdf = Path.Combine(Path.GetTempPath(), "N310-" + Guid.NewGuid().ToString("N") + ".pdf");
                // The print runs to the PDF path, returning any dialog texts for the failure
                // message and the empty check below.
                dialogs = Part008BalanceTests.PrintToPdf(form, pdf);
                Assert.True(File.Exists(pdf), string.Join(" / ", dialogs));
                // The PDF's text is read into lines before the file is deleted, so the checks
                // below do not depend on the file.
                string[] text = PdfText.Read(pdf).Split('\n');
                File.Delete(pdf);
                if (!ticked)
                {
                    commands.Execute(whenClose);
                }
                // The form is closed before the text is checked, so a failed assertion does not
                // leave it open.
                Close(form);
                Assert.Empty(dialogs);
                // Filtering the expected names by the PDF lines keeps their order, so each one
                // missing from the PDF shows up in the difference.
                Assert.Equal(new[] { "消耗品費004b", "現金004b", "事務用品の購入", "合　　計" },
                    new[] { "消耗品費004b", "現金004b", "事務用品の購入", "合　　計" }.Where(text.Contains));
                // The amount appears twice as a line of its own, once for the line and once for
                // the total.
                Assert.Equal(2, text.Count(line => line == "1,080"));
            });
        }

        /// <summary>
        /// N310: the user registers two slips (摘要 改頁なし1 and 改頁なし2), ticks 設定 → 終了時に仕訳伝票を発行する and prints them to a
        /// PDF file with 伝票ごとに改ページする left off: both slips stand on the first page.
        /// </summary>
        [Fact]
        public void N310PrintsSlipsOnOnePageWithoutAPageBreakBySlip()
        {
            // Registers two slips and prints both with page breaks by slip left off, checking both
            // fall on one page.
            InCompany("経理規程004q", (host, callerId) =>
            {
                TORMETO.Acc.Client.Journal.N310.MainForm form;
                var table = OpenWithAccounts(host, callerId, out form);
                var ids = (List<int>)Field(form.Controller, "m_RegisteredJournalIdList");
                // Each pass types a line and registers it; from the second pass on the header
                // accounts are typed again for the new slip.
                foreach (string summary in new[] { "改頁なし1", "改頁なし2" })
                {
                    if (ids.Count > 0)
                    {
                        TypeAccounts(form);
                    }
                    // The line is typed on whatever row the grid's input position is on.
                    int row = table.InputRow;
                    Assert.Empty(Part001Tests.AnswerDialogs(() => TypeLine(table, row, new Dictionary<string, string> { { "RemText", summary }, { "DrMoney", "1080" } })));
                    // The count before registering lets the wait below require exactly one new id
                    // per pass.
                    int count = ids.Count;
                    Part004A1D0Tests.Idle();   // (the function bar's F12 becomes 登録)
                    Part004AllocTests.AnswerYes(() => Part004A1D0Tests.Press(form, Keys.F12));
                    PumpUntil(() => ids.Count == count + 1);
                }
                var commands = (TORMETO.Controls.TormetoCommandManager)Field(form, "CommandManager");
                var whenClose = (TORMETO.Controls.TormetoCommandItem)Field(form, "CommandItemPrintWhenClose");
                bool ticked = (bool)Field(form.Controller, "IsClosingOutput");
                if (!ticked)
                {
                    commands.Execute(whenClose);
                }
                commands.UpdateCommands();   // (what the form's idle time does: 印刷等 is enabled)
                string pdf = Path.Combine(Path.GetTempPath(), "N310-" + Guid.NewGuid().ToString("N") + ".pdf");
                List<string> dialogs = Part008BalanceTests.PrintToPdf(form, pdf);
                Assert.True(File.Exists(pdf), string.Join(" / ", dialogs));
                // Spans are read before the file is deleted; each span's first item is compared
                // with 0, the first page per the test's summary, and its fifth item is the text.
                var spans = PdfText.Spans(pdf);
                File.Delete(pdf);
                if (!ticked)
                {
                    commands.Execute(whenClose);
                }
                Close(form);
                // Only spans starting with 改頁なし are kept, so both summaries must sit on page 0.
                Assert.Equal(new[] { "0 改頁なし1", "0 改頁なし2" }, spans.Where(span => span.Item5.StartsWith("改頁なし")).Select(span => span.Item1 + " " + span.Item5));
            });
        }

        /// <summary>
        /// N310: the user registers a slip (消耗品費 / 現金, 摘要 表示伝票の購入, 1,080) and shows it again with 前伝票 (F2): 表示伝票印刷 is
        /// on; Shift+F9 → OK (プリンター) prints the slip shown into N310's own temporary PDF, which the message names.
        /// </summary>
        [Fact]
        public void N310PrintsTheSlipShown()
        {
            // Registers a slip, brings it back with 前伝票 and prints the shown slip with Shift+F9.
            InCompany("経理規程004r", (host, callerId) =>
            {
                TORMETO.Acc.Client.Journal.N310.MainForm form = null;
                Assert.Empty(Part001Tests.AnswerDialogs(() =>
                {
                    form = Part008Tests.Launch<TORMETO.Acc.Client.Journal.N310.MainForm>(host, "N310", callerId + ";ProgramId=N310");
                    PumpUntil(() => form.IsDisposed || form.Controller.State == TORMETO.Acc.ClTools.JournalClientState.New);
                }));
                form.Activate();
                ((TORMETO.Acc.UIParts.Date.AccLabeledDate)Field(form, "LabeledDate")).IntDate = (IntDate)20240415;
                foreach (var box in new[] { Tuple.Create("CodeSettingDr", "701"), Tuple.Create("CodeSettingCr", "101") })
                {
                    TextBox code = Part004bTests.AllControls((Control)Field(form, box.Item1)).OfType<TORMETO.Acc.UIParts.CodeSet.AccCodeSet>()
                        .Single(codeSet => codeSet.CodeSetType == TORMETO.Acc.UIParts.CodeSet.CodeSetTypeEnum.Kmk).CodeTextBox;
                    code.Focus();
                    code.Text = box.Item2;
                    Assert.Empty(Part001Tests.AnswerDialogs(() => Call(code, "ProcessDialogKey", Keys.Tab)));
                }
                var table = (TORMETO.Controls.TormetoView)((TORMETO.Acc.Client.Journal.N310.N310TormetoTable)Field(form, "Table")).TableControl;
                Assert.Empty(Part001Tests.AnswerDialogs(() => TypeLine(table, 0, new Dictionary<string, string> { { "RemText", "表示伝票の購入" }, { "DrMoney", "1080" } })));
                var commands = (TORMETO.Controls.TormetoCommandManager)Field(form, "CommandManager");
                Part004AllocTests.AnswerYes(() => commands.Execute((TORMETO.Controls.TormetoCommandItem)Field(form, "CommandItemSave")));
                // The wait ends when the controller lists the registered slip.
                PumpUntil(() => ((List<int>)Field(form.Controller, "m_RegisteredJournalIdList")).Count == 1);

                // F2 goes through the form's function bar, which must handle it, and browsing back
                // must raise no dialog.
                Assert.Empty(Part001Tests.AnswerDialogs(() => Assert.True(Part004bTests.AllControls(form).OfType<TORMETO.Controls.TormetoFunctionBar>().Single().ProcessFunctionKey(Keys.F2))));
                commands.UpdateCommands();   // (what the form's idle time does)
                // The shown slip's print command must be enabled once the commands are refreshed.
                Assert.True(((TORMETO.Controls.TormetoCommandItem)Field(form, "CommandItemPrintRefJournal")).Enabled);
                // Shift+F9 is pressed on the form; the returned texts are the messages seen during
                // the print.
                List<string> seen = Part008OutputKeysTests.Press(form, Keys.Shift | Keys.F9, Path.Combine(Path.GetTempPath(), "N310-" + Guid.NewGuid().ToString("N") + ".pdf"));
                Close(form);
                // The first message must be the one about no program to open the output, which
                // also names the file.
                Assert.True(seen.Count > 0 && seen[0].Contains("出力したファイルを開くプログラムがありません。"), string.Join(" / ", seen));
                // The file path is the text after the message's first line break.
                string pdf = seen[0].Substring(seen[0].IndexOf('\n') + 1);
                string[] text = PdfText.Read(pdf).Split('\n');
                File.Delete(pdf);
                // The file printed is N310's own, so its name starts with N310_ rather than the
                // path the test offered.
                Assert.StartsWith("N310_", Path.GetFileName(pdf));
                Assert.Equal(new[] { "消耗品費004b", "現金004b", "表示伝票の購入" }, new[] { "消耗品費004b", "現金004b", "表示伝票の購入" }.Where(text.Contains));
            });
        }

        /// <summary>
        /// Opens N310 in a company whose 消耗品費 701 has the 補助 011 and 012, types 701 and 101 into the header's 借方科目 and
        /// 貸方科目 (the 借方補助 is then given on each line) and presses Enter in the line's 摘要: the cursor is on the line's 補助.
        /// </summary>
        private static TORMETO.Controls.TormetoView OpenOnHojo(LauncherHost host, string callerId, out TORMETO.Acc.Client.Journal.N310.MainForm form)
        {
            // The 補助 rows for 701 are inserted before the form opens.
            Part004A280Tests.Sql(host, Part004A210Tests.Hojo701);
            TORMETO.Acc.Client.Journal.N310.MainForm opened = null;
            Assert.Empty(Part001Tests.AnswerDialogs(() =>
            {
                opened = Part008Tests.Launch<TORMETO.Acc.Client.Journal.N310.MainForm>(host, "N310", callerId + ";ProgramId=N310");
                PumpUntil(() => opened.IsDisposed || opened.Controller.State == TORMETO.Acc.ClTools.JournalClientState.New);
            }));
            // The form is handed out through the out parameter only after the launch delegate has
            // set it.
            form = opened;
            form.Activate();
            foreach (var box in new[] { Tuple.Create("CodeSettingDr", "701"), Tuple.Create("CodeSettingCr", "101") })
            {
                TextBox code = Part004bTests.AllControls((Control)Field(form, box.Item1)).OfType<TORMETO.Acc.UIParts.CodeSet.AccCodeSet>()
                    .Single(codeSet => codeSet.CodeSetType == TORMETO.Acc.UIParts.CodeSet.CodeSetTypeEnum.Kmk).CodeTextBox;
                code.Focus();
                code.Text = box.Item2;
                Assert.Empty(Part001Tests.AnswerDialogs(() => Call(code, "ProcessDialogKey", Keys.Tab)));
            }
            var table = (TORMETO.Controls.TormetoView)((TORMETO.Acc.Client.Journal.N310.N310TormetoTable)Field(form, "Table")).TableControl;
            // Enter in the line's 摘要 must move the cursor to the line's 補助 code, and no dialog may
            // appear.
            Assert.Empty(Part001Tests.AnswerDialogs(() => Part004A1D0Tests.Key(table, Keys.Enter)));
            Assert.Equal("HojoCode", table.InputName);
            return table;
        }

        /// <summary>The company's 経理 rows of slips (明細行入力形態 and 備考), one a line.</summary>
        private static string[] KeiriRows(LauncherHost host)
        {
            // Reads one text per row of journalkeiri, built as detailinputstyle, a space and
            // remarks, in the order the database returns them.
            var rows = new List<string>();
            using (var connection = new Npgsql.NpgsqlConnection("Host=localhost;Username=tormeto;Password=tormeto;Database=tormeto"))
            {
                connection.Open();
                // The search path is the launcher's logged-on area, so the query reads the company
                // the form wrote to.
                using (var command = new Npgsql.NpgsqlCommand("SET search_path TO \"" + host.Manager.LogOnDataArea.Name + "\"; SELECT detailinputstyle || ' ' || remarks FROM journalkeiri;", connection))
                using (var reader = command.ExecuteReader())
                {
                    while (reader.Read())
                    {
                        rows.Add(reader.GetString(0));
                    }
                }
            }
            return rows.ToArray();
        }

        /// <summary>
        /// N310: header 消耗品費 / 現金, the user types line 1 (補助 011, 1,000), line 2 (補助 012, 摘要 トナー, 2,000) and a 備考, and
        /// registers (登録); 印刷等 → PDF prints each line's 補助 on its line; 前伝票 (F2) shows the slip (参照) with its 補助 on the lines
        /// and its 備考; a changed 備考 registered again stays the slip's one 経理 row.
        /// </summary>
        [Fact]
        public void N310KeepsTheLinesHojoAndRemarksOfARegisteredSlip()
        {
            // Types two lines with 補助 and a 備考, registers, prints, shows the slip again, edits and
            // registers once more, checking the 経理 row stays single.
            InCompany("経理規程004k", (host, callerId) =>
            {
                TORMETO.Acc.Client.Journal.N310.MainForm form;
                var table = OpenOnHojo(host, callerId, out form);
                ((TORMETO.Acc.UIParts.Date.AccLabeledDate)Field(form, "LabeledDate")).IntDate = (IntDate)20240415;
                // The 備考 box is found inside the table part's TextBoxRemarks member, and it must
                // hold exactly one TextBox.
                TextBox remarks = Part004bTests.AllControls((Control)Field(Field(form, "Table"), "TextBoxRemarks")).OfType<TextBox>().Single();
                Assert.Empty(Part001Tests.AnswerDialogs(() =>
                {
                    TypeLine(table, 0, new Dictionary<string, string> { { "HojoCode", "011" }, { "DrMoney", "1000" } });
                    TypeLine(table, 1, new Dictionary<string, string> { { "HojoCode", "012" }, { "RemText", "トナー004k" }, { "DrMoney", "2000" } });
                    remarks.Text = "備考004k";
                }));
                var commands = (TORMETO.Controls.TormetoCommandManager)Field(form, "CommandManager");
                List<string> dialogs = Part004AllocTests.AnswerYes(() => commands.Execute((TORMETO.Controls.TormetoCommandItem)Field(form, "CommandItemSave")));
                var ids = (List<int>)Field(form.Controller, "m_RegisteredJournalIdList");
                PumpUntil(() => ids.Count == 1);
                // After the first registration there is exactly one 経理 row, with input style 1 and
                // the typed 備考.
                Assert.Equal(new[] { "1 備考004k" }, KeiriRows(host));

                // 印刷等 (設定 → 終了時に仕訳伝票を発行する ticked, as 印刷等 needs) → PDFファイル: each 補助 on its line
                var whenClose = (TORMETO.Controls.TormetoCommandItem)Field(form, "CommandItemPrintWhenClose");
                bool ticked = (bool)Field(form.Controller, "IsClosingOutput");
                if (!ticked)
                {
                    commands.Execute(whenClose);
                }
                commands.UpdateCommands();
                string pdf = Path.Combine(Path.GetTempPath(), "N310-" + Guid.NewGuid().ToString("N") + ".pdf");
                dialogs = Part008BalanceTests.PrintToPdf(form, pdf);
                Assert.True(File.Exists(pdf), string.Join(" / ", dialogs));
                string[] text = PdfText.Read(pdf).Split('\n');
                File.Delete(pdf);
                if (!ticked)
                {
                    commands.Execute(whenClose);
                }
                // From the first line reading 文具店, the next five lines must be 文具店, 1,000,
                // トナー004k, 事務機店 and 2,000, which puts each 補助 on its own line.
                Assert.Equal(new[] { "文具店", "1,000", "トナー004k", "事務機店", "2,000" }, text.SkipWhile(line => line != "文具店").Take(5));
                // 文具店 appears once, so the lines are not printed twice.
                Assert.Single(text, "文具店");

                // 前伝票 (F2): the slip shows each line's 補助 and the 備考; the user changes line 2's amount and the 備考 and registers
                Assert.Empty(Part001Tests.AnswerDialogs(() => Assert.True(Part004bTests.AllControls(form).OfType<TORMETO.Controls.TormetoFunctionBar>().Single().ProcessFunctionKey(Keys.F2))));
                // What F2 shows is captured before editing: each row's 補助 text, the 備考 and the
                // controller state.
                object[] shown = Enumerable.Range(0, 2).Select(row => table.GetFormatCellString(row, "HojoCyuShoText")).Concat(new object[] { remarks.Text, form.Controller.State }).ToArray();
                Part004A1D0Tests.TypeInto(table, 1, "DrMoney", "2500");
                Part004A1D0Tests.Key(table, Keys.Enter);
                remarks.Text = "備考004k2";
                dialogs = Part004AllocTests.AnswerYes(() => commands.Execute((TORMETO.Controls.TormetoCommandItem)Field(form, "CommandItemSave")));
                // Registering a shown slip ends in the Refer state, which the wait looks for
                // instead of a new id.
                PumpUntil(() => form.Controller.State == TORMETO.Acc.ClTools.JournalClientState.Refer);
                // The 経理 rows are read before closing, while the company is still in place.
                string[] kept = KeiriRows(host);
                Close(form);
                Assert.Equal(new object[] { "文具店", "事務機店", "備考004k", TORMETO.Acc.ClTools.JournalClientState.Refer }, shown);
                // Still one row, now holding the changed 備考.
                Assert.Equal(new[] { "1 備考004k2" }, kept);
            });
        }

        /// <summary>N310: on a line's 補助 left empty the user presses Enter: the cursor stays on the 補助.</summary>
        [Fact]
        public void N310RefusesAnEmptyHojo()
        {
            // Enter on an empty 補助 must not move the cursor or raise a message.
            InCompany("経理規程004e", (host, callerId) =>
            {
                TORMETO.Acc.Client.Journal.N310.MainForm form;
                var table = OpenOnHojo(host, callerId, out form);
                List<string> dialogs = Part001Tests.AnswerDialogs(() => Part004A1D0Tests.Key(table, Keys.Enter));
                // The column is read before closing, as closing disposes the grid.
                string at = table.InputName;
                // The slip has changes, so closing asks and No discards them.
                Part004AllocTests.Answer("No", () => form.Close());
                Assert.Empty(dialogs);
                Assert.Equal("HojoCode", at);
            });
        }

        /// <summary>N310: the user types 099 (no such 補助) into a line's 補助 and presses Enter: the cursor stays there with 099 selected.</summary>
        [Fact]
        public void N310KeepsAWrongHojoCodeSelected()
        {
            // A 補助 code with no match keeps the cursor and selects the typed text.
            InCompany("経理規程004w", (host, callerId) =>
            {
                TORMETO.Acc.Client.Journal.N310.MainForm form;
                var table = OpenOnHojo(host, callerId, out form);
                TextBox editor = table.Controls.OfType<TextBox>().Single();
                editor.Text = "099";
                List<string> dialogs = Part001Tests.AnswerDialogs(() => Part004A1D0Tests.Key(table, Keys.Enter));
                // Column name, editor visibility, text and selection are captured before the form
                // closes.
                var seen = new object[] { table.InputName, editor.Visible, editor.Text, editor.SelectedText };
                Part004AllocTests.Answer("No", () => form.Close());
                Assert.Empty(dialogs);
                // The cursor stays on HojoCode with the editor shown and 099 both kept and fully
                // selected.
                Assert.Equal(new object[] { "HojoCode", true, "099", "099" }, seen);
            });
        }

        /// <summary>
        /// N310: 借方科目 701, 貸方科目 left empty, the user clicks line 1's 摘要: the message (titled with the program's name) says
        /// the account is not given, and the keys then typed go into the 貸方科目 box, not into the line.
        /// </summary>
        [Fact]
        public void N310KeepsTheCursorInAnEmptyCreditAccount()
        {
            InCompany("経理規程004c", (host, callerId) =>
            {
                TORMETO.Acc.Client.Journal.N310.MainForm form = null;
                Assert.Empty(Part001Tests.AnswerDialogs(() =>
                {
                    form = Part008Tests.Launch<TORMETO.Acc.Client.Journal.N310.MainForm>(host, "N310", callerId + ";ProgramId=N310");
                    PumpUntil(() => form.IsDisposed || form.Controller.State == TORMETO.Acc.ClTools.JournalClientState.New);
                }));
                form.Activate();
                // Each call finds the Kmk code box inside the named header control.
                Func<string, TextBox> box = name => Part004bTests.AllControls((Control)Field(form, name)).OfType<TORMETO.Acc.UIParts.CodeSet.AccCodeSet>()
                    .Single(codeSet => codeSet.CodeSetType == TORMETO.Acc.UIParts.CodeSet.CodeSetTypeEnum.Kmk).CodeTextBox;
                box("CodeSettingDr").Focus();
                box("CodeSettingDr").Text = "701";
                // Only the debit account is given; tabbing out of it must raise no message.
                Assert.Empty(Part001Tests.AnswerDialogs(() => Call(box("CodeSettingDr"), "ProcessDialogKey", Keys.Tab)));
                var table = (TORMETO.Controls.TormetoView)((TORMETO.Acc.Client.Journal.N310.N310TormetoTable)Field(form, "Table")).TableControl;
                // The click point is 5 pixels in from the cell's left edge and half its height
                // down.
                System.Drawing.Rectangle r = table.GetCellRectangle(0, "RemText");
                // The internal Msg type and XplatUI.PostMessage of the Windows Forms assembly are
                // fetched by reflection to post mouse messages into the grid's queue.
                Type msg = typeof(Control).Assembly.GetType("System.Windows.Forms.Msg");
                MethodInfo post = typeof(Control).Assembly.GetType("System.Windows.Forms.XplatUI").GetMethod("PostMessage", BindingFlags.NonPublic | BindingFlags.Static, null, new[] { typeof(IntPtr), msg, typeof(IntPtr), typeof(IntPtr) }, null);
                // the mouse's press and release on the cell, then 101 typed into the control that has the keyboard
                List<string> dialogs = Part001Tests.AnswerDialogs(() =>
                {
                    // 0x0201 and 0x0202 are the left button's press and release messages; wParam 1
                    // marks the left button down.
                    foreach (int button in new[] { 0x0201, 0x0202 })
                    {
                        // lParam packs y in the high word and x in the low word: a cell at X 100,
                        // Y 40, height 20 gives (50 << 16) | 105 = 3276905.
                        post.Invoke(null, new object[] { table.Handle, Enum.ToObject(msg, button), (IntPtr)1, (IntPtr)(((r.Y + r.Height / 2) << 16) | (r.X + 5)) });
                    }
                    // One second of message handling lets both posted mouse messages and any
                    // dialog they trigger be processed.
                    for (DateTime until = DateTime.Now.AddSeconds(1); DateTime.Now < until; System.Threading.Thread.Sleep(10))
                    {
                        Application.DoEvents();
                    }
                });
                // Exactly one control must have the focus after the message.
                Control focused = Part004bTests.AllControls(form).Single(c => c.Focused);
                foreach (char c in "101")
                {
                    // Each character goes in as a 0x0102 character message to the focused
                    // control's WndProc, as typed keys would.
                    typeof(Control).GetMethod("WndProc", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(focused, new object[] { Message.Create(focused.Handle, 0x0102, (IntPtr)c, IntPtr.Zero) });
                }
                string typed = box("CodeSettingCr").Text;
                Part004AllocTests.Answer("No", () => form.Close());
                // The first dialog must be the missing-account message titled with the program
                // name, and the typed 101 must land in the credit box.
                Assert.Equal(new object[] { "経理規程伝票入力: 勘定科目が指定されていません。", "101" }, new object[] { dialogs.FirstOrDefault(), typed });
            });
        }

        /// <summary>Opens N310 on 2024/04/15, types 701 and 101 into the header's 借方科目 and 貸方科目 and tabs on into the slip's table.</summary>
        private static TORMETO.Controls.TormetoView OpenWithAccounts(LauncherHost host, string callerId, out TORMETO.Acc.Client.Journal.N310.MainForm form)
        {
            // Shared opening for tests that need the slip date and both header accounts set before
            // typing lines.
            TORMETO.Acc.Client.Journal.N310.MainForm opened = null;
            Assert.Empty(Part001Tests.AnswerDialogs(() =>
            {
                opened = Part008Tests.Launch<TORMETO.Acc.Client.Journal.N310.MainForm>(host, "N310", callerId + ";ProgramId=N310");
                PumpUntil(() => opened.IsDisposed || opened.Controller.State == TORMETO.Acc.ClTools.JournalClientState.New);
            }));
            form = opened;
            form.Activate();
            ((TORMETO.Acc.UIParts.Date.AccLabeledDate)Field(form, "LabeledDate")).IntDate = (IntDate)20240415;
            // After the accounts are typed and tabbed out of, the focus is in the slip's table.
            TypeAccounts(form);
            return (TORMETO.Controls.TormetoView)((TORMETO.Acc.Client.Journal.N310.N310TormetoTable)Field(form, "Table")).TableControl;
        }

        /// <summary>
        /// Types 701 into the debit box and 101 into the credit box, tabbing out of each, with no
        /// message allowed; also used to begin each later slip.
        /// </summary>
        private static void TypeAccounts(Form form)
        {
            foreach (var box in new[] { Tuple.Create("CodeSettingDr", "701"), Tuple.Create("CodeSettingCr", "101") })
            {
                TextBox code = Part004bTests.AllControls((Control)Field(form, box.Item1)).OfType<TORMETO.Acc.UIParts.CodeSet.AccCodeSet>()
                    .Single(codeSet => codeSet.CodeSetType == TORMETO.Acc.UIParts.CodeSet.CodeSetTypeEnum.Kmk).CodeTextBox;
                code.Focus();
                code.Text = box.Item2;
                Assert.Empty(Part001Tests.AnswerDialogs(() => Call(code, "ProcessDialogKey", Keys.Tab)));
            }
        }

        /// <summary>
        /// N310: the user types L1 100 on line 1, Enter through lines 2 and 3, L4 400 on line 4, Enter through line 5, L6 600 on
        /// line 6, registers (F12, はい) and shows the slip again with 前伝票 (F2): its lines show 100, 400 and 600, total 1,100.
        /// </summary>
        [Fact]
        public void N310ShowsASlipWithBlankLinesAsRegistered()
        {
            // Leaves blank lines between typed ones and checks the registered slip shows the typed
            // lines and total.
            InCompany("経理規程004g", (host, callerId) =>
            {
                TORMETO.Acc.Client.Journal.N310.MainForm form;
                var table = OpenWithAccounts(host, callerId, out form);
                Assert.Empty(Part001Tests.AnswerDialogs(() =>
                {
                    // Rows 0 to 4: row % 3 == 0 picks rows 0 and 3, which get L1 100 and L4 400;
                    // rows 1, 2 and 4 are passed with Enter only.
                    for (int row = 0; row < 5; row++)
                    {
                        TypeLine(table, row, row % 3 == 0 ? new Dictionary<string, string> { { "RemText", "L" + (row + 1) }, { "DrMoney", (row + 1) + "00" } } : new Dictionary<string, string>());
                    }
                    // Row 5 is the last line, typed cell by cell with a final Enter rather than
                    // TypeLine, since there is no next row to reach.
                    Part004A1D0Tests.TypeInto(table, 5, "RemText", "L6");
                    Part004A1D0Tests.Key(table, Keys.Enter);
                    table.Controls.OfType<TextBox>().Single().Text = "600";
                    Part004A1D0Tests.Key(table, Keys.Enter);
                }));
                Part004AllocTests.AnswerYes(() => Part004A1D0Tests.Press(form, Keys.F12));
                PumpUntil(() => ((List<int>)Field(form.Controller, "m_RegisteredJournalIdList")).Count == 1);
                Assert.Empty(Part001Tests.AnswerDialogs(() => Assert.True(Part004bTests.AllControls(form).OfType<TORMETO.Controls.TormetoFunctionBar>().Single().ProcessFunctionKey(Keys.F2))));
                // Each of the six rows is read as 摘要:amount; expected blanks sit after the three
                // filled lines, so the lines come back without the gaps.
                string shown = string.Join(" ", Enumerable.Range(0, 6).Select(row => table.GetFormatCellString(row, "RemText") + ":" + table.GetFormatCellString(row, "DrMoney")));
                object total = table.GetFootCellValue("DrTotal");
                Close(form);
                // The shown lines are L1, L4 and L6, followed by three empty rows, and the total
                // is 100 + 400 + 600 = 1,100.
                Assert.Equal(new object[] { "L1:100 L4:400 L6:600 : : :", 1100m }, new object[] { shown, total });
            });
        }

        /// <summary>
        /// N310: after registering a two-line slip the user types the accounts again and tabs on: the cursor is on line 1. A
        /// line typed then and 入力前 → はい leave nothing behind: line 1 typed after that registers as the slip's one line.
        /// </summary>
        [Fact]
        public void N310BeginsEachNewSlipOnLineOne()
        {
            InCompany("経理規程004l", (host, callerId) =>
            {
                TORMETO.Acc.Client.Journal.N310.MainForm form;
                var table = OpenWithAccounts(host, callerId, out form);
                var line = new Dictionary<string, string> { { "RemText", "L004l" }, { "DrMoney", "100" } };
                Assert.Empty(Part001Tests.AnswerDialogs(() => { TypeLine(table, 0, line); TypeLine(table, 1, line); }));
                Part004AllocTests.AnswerYes(() => Part004A1D0Tests.Press(form, Keys.F12));
                var ids = (List<int>)Field(form.Controller, "m_RegisteredJournalIdList");
                PumpUntil(() => ids.Count == 1);
                TypeAccounts(form);
                // The row after retyping the accounts must be 0, checked at the end.
                int row = table.InputRow;
                Assert.Empty(Part001Tests.AnswerDialogs(() => { TypeLine(table, row, line); TypeLine(table, row + 1, line); }));
                var commands = (TORMETO.Controls.TormetoCommandManager)Field(form, "CommandManager");
                // The 入力前 command is executed, answering yes, which drops the two typed lines.
                Part004AllocTests.AnswerYes(() => commands.Execute((TORMETO.Controls.TormetoCommandItem)Field(form, "CommandItemBefore")));
                TypeAccounts(form);
                Assert.Empty(Part001Tests.AnswerDialogs(() => TypeLine(table, 0, line)));
                List<string> dialogs = Part004AllocTests.AnswerYes(() => Part004A1D0Tests.Press(form, Keys.F12));
                // The wait also ends on a message mentioning a line number, so a rejected
                // registration does not run out the 30-second limit.
                PumpUntil(() => ids.Count == 2 || dialogs.Exists(text => text.Contains("行目")));
                Close(form);
                // Row must have been 0 and exactly two slips registered.
                Assert.Equal(new object[] { 0, 2 }, new object[] { row, ids.Count });
                // The second slip has only the line typed after 入力前, with debit 100.
                Assert.Equal(new[] { 100m }, Part006Tests.Call(callerId, () => new BCJournal().Get(ids[1], false, false)).Target.DataList.Select(data => data.DrMoney));
            });
        }

        /// <summary>
        /// N310, 701 (課税仕入10%) ← 101: 税計算 ▸ 外税自動計算, lines 1,000 and 550, F12; then 内税自動計算, the same lines, F12: both
        /// slips register (1,000 > 100 and 550 > 55 against 1,100 and 605; 1,000 ( 90 and 550 ( 50 against 1,000 and 550), and
        /// 前伝票 (F2) shows each with its marks.
        /// </summary>
        [Fact]
        public void N310RegistersOuterAndInnerTaxSlips()
        {
            // Gives 701 a 10% purchase tax class and registers one slip under outer-tax and one
            // under inner-tax calculation.
            InCompany("経理規程004x", (host, callerId) =>
            {
                // Tax class 2 is inserted with rate 0.1 and linked to itself for its invoice
                // variants, and 701's debit and credit tax class are set to it.
                Part004A280Tests.Sql(host, Part004bTests.InsertRow("TaxClass", new Dictionary<string, object> { { "Id", 2 }, { "Code", "Q1" }, { "Name", "課税仕入10%" },
                    { "Rate", 0.1m }, { "InvoiceTransitionalApplicableDeductionRate", 1m }, { "DisplayMode", 1 }, { "DrCrMode", 1 }, { "InvoiceEligibleId", 2 },
                    { "InvoiceIneligibleTransitionalApplicableId", 2 }, { "InvoiceIneligibleTransitionalNotApplicableId", 2 } })
                    + "UPDATE kmk SET drtaxclassid = 2, crtaxclassid = 2 WHERE code = '701';");
                TORMETO.Acc.Client.Journal.N310.MainForm form;
                var table = OpenWithAccounts(host, callerId, out form);
                var commands = (TORMETO.Controls.TormetoCommandManager)Field(form, "CommandManager");
                var ids = (List<int>)Field(form.Controller, "m_RegisteredJournalIdList");
                var asked = new List<string>();
                // The outer-tax mode is selected first, then the inner-tax one; each pass types
                // two lines, 1,000 and 550, and registers.
                foreach (string mode in new[] { "CommandItemTaxOut", "CommandItemTaxIn" })
                {
                    // The asked list grows by one per pass, so from the second pass on the
                    // accounts are typed again for the new slip.
                    if (asked.Count > 0)
                    {
                        TypeAccounts(form);
                    }
                    commands.Execute((TORMETO.Controls.TormetoCommandItem)Field(form, mode));
                    // The lines start at the grid's current input row.
                    int row = table.InputRow;
                    Assert.Empty(Part001Tests.AnswerDialogs(() => { TypeLine(table, row, new Dictionary<string, string> { { "DrMoney", "1000" } }); TypeLine(table, row + 1, new Dictionary<string, string> { { "DrMoney", "550" } }); }));
                    Part004A1D0Tests.Idle();
                    List<string> dialogs = Part004AllocTests.AnswerYes(() => Part004A1D0Tests.Press(form, Keys.F12));
                    // The wait ends on a new id or on a mismatch message, whose text then shows in
                    // the final failure message.
                    PumpUntil(() => ids.Count == asked.Count + 1 || dialogs.Exists(text => text.Contains("不一致")));
                    asked.Add(string.Join(" / ", dialogs));
                }
                // Both slips must have registered; otherwise the collected dialog texts of each
                // pass are shown.
                Assert.True(ids.Count == 2, string.Join(" / ", asked));
                var shown = new List<string>();
                // Two F2 presses browse back first to the inner-tax slip, then to the outer-tax
                // one, reading each row's tax mode mark and tax.
                for (int slip = 0; slip < 2; slip++)
                {
                    Assert.Empty(Part001Tests.AnswerDialogs(() => Assert.True(Part004bTests.AllControls(form).OfType<TORMETO.Controls.TormetoFunctionBar>().Single().ProcessFunctionKey(Keys.F2))));
                    shown.Add(string.Join(" ", Enumerable.Range(0, 2).Select(row => table.GetFormatCellString(row, "DrTaxCalcMode") + table.GetFormatCellString(row, "DrTaxMoney"))));
                }
                Close(form);
                // Inner tax shows ( with 90 and 50; outer tax shows > with 100 and 55.
                Assert.Equal(new[] { "(90 (50", ">100 >55" }, shown);
                // Outer tax stores 1,000 * 0.1 = 100 and 550 * 0.1 = 55, with credits 1,100 and
                // 605; inner tax stores 90 for 1,000 (1,000 * 10 / 110 is about 90.9) and 50 for
                // 550, with credits equal to the amounts. The test expects mode 2 on the outer-tax
                // lines and 1 on the inner-tax ones.
                Assert.Equal(new[] { "11 1000 100 2 10 1100", "11 550 55 2 10 605", "11 1000 90 1 10 1000", "11 550 50 1 10 550" }, ids.SelectMany(id => Part006Tests.Call(callerId,
                    () => new BCJournal().Get(id, false, false)).Target.DataList.Select(d => d.DrKmkId + " " + d.DrMoney.ToString("0") + " " + d.DrTaxMoney.ToString("0") + " " + (int)d.DrTaxCalcMode + " " + d.CrKmkId + " " + d.CrMoney.ToString("0"))));
            });
        }
    }
}
