/*
 * Drives the journal part's master programs A190, A1D0, A160 and A1G0 end to end as xUnit tests.
 * Each test seeds a fresh data area through Part004bTests.InCompany with SQL built from InsertRow
 * strings. It then opens the program from the launcher through Open and works its controllers and
 * forms by reflection, simulated keys and mouse calls. Results are checked through the
 * client-proxy factories' Find or Get. Modal dialogs are answered from a WinForms Timer that ticks
 * on the UI thread while the action's own modal loop runs, so each timer is started before the
 * call that opens its dialog. Every test closes its forms in a finally block through CloseAll,
 * leaving only the launcher open.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using TORMETO.Acc.BusinessEntity;
using TORMETO.Acc.ClientProxy;
using TORMETO.BaseFramework;
using TORMETO.BaseFramework.Menu;
using TORMETO.UITools;
using Xunit;

namespace TORMETO.Acc.Journal.Tests
{
    /// <summary>
    /// Part 004, the master programs of the journal part: A190 (auto journals), A1D0 (reserved slips),
    /// A160 (allocation patterns), A1G0 (allocation bases), each opened from the launcher's menu.
    /// </summary>
    public class Part004AllocTests
    {
        /// <summary>
        /// Reads an instance member by name, walking from the runtime type up through each base
        /// type. At each level a declared property is tried before a declared field. Because of
        /// DeclaredOnly, a private member of a base class is found at its own level, which a lookup
        /// on the derived type alone would miss.
        /// </summary>
        private static object Field(object target, string name)
        {
            // The loop ends after System.Object, whose BaseType is null.
            for (Type type = target.GetType(); type != null; type = type.BaseType)
            {
                PropertyInfo property = type.GetProperty(name, BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.DeclaredOnly);
                // A property of the given name at this level hides a field of the same name
                // declared at this level or any base level.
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
            // Thrown when no level declares the name, so a misspelled control or field name fails
            // the test here instead of yielding null and failing later with a cast or null error.
            throw new MissingMemberException(target.GetType().Name, name);
        }

        /// <summary>Runs the action and presses "Yes" (or OK) on each message box it opens (Mono's message box buttons carry no DialogResult); returns the texts seen.</summary>
        internal static List<string> AnswerYes(Action action)
        {
            // Delegates to Answer with "Yes". A dialog with only an OK button still gets OK
            // through Answer's fallback search.
            return Answer("Yes", action);
        }

        /// <summary>Runs the action and presses the button (Yes or No; OK when there is only OK) on each message box it opens.</summary>
        internal static List<string> Answer(string answer, Action action)
        {
            // Collects one "title: text" entry per modal dialog seen, in the order the ticks meet
            // them.
            var texts = new List<string>();
            // A System.Windows.Forms.Timer raises Tick on the UI thread from the message loop. Its
            // ticks still arrive while a modal dialog opened by the action runs its own loop.
            // Leaving the using block disposes the timer, so no tick outlives the action.
            using (var timer = new Timer { Interval = 100 })
            {
                timer.Tick += (sender, e) =>
                {
                    // Only modal forms are answered, so the program's non-modal windows are left
                    // alone. ToList takes a snapshot because clicking or closing a dialog changes
                    // Application.OpenForms during the loop.
                    foreach (Form dialog in Application.OpenForms.Cast<Form>().Where(form => form.Modal).ToList())
                    {
                        // msgbox_text is a private field read by reflection. For a dialog type
                        // without it the null-conditional yields null, and the entry is just the
                        // title followed by ": ".
                        object text = dialog.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance)?.GetValue(dialog);
                        // Callers check these entries, e.g. texts[0].Contains("削除") after an
                        // erase.
                        texts.Add(dialog.Text + ": " + text);
                        // A button matches if its text starts with the answer, or with はい for
                        // "Yes" and いいえ for any other answer, or if its DialogResult is Yes or No
                        // to match. Only when none matches is a button captioned exactly "OK"
                        // taken. Example: answer "No" on a dialog captioned はい/いいえ picks いいえ.
                        Button yes = Part004bTests.AllControls(dialog).OfType<Button>()
                            .FirstOrDefault(button => button.Text.StartsWith(answer) || button.Text.StartsWith(answer == "Yes" ? "はい" : "いいえ")
                                || button.DialogResult == (answer == "Yes" ? DialogResult.Yes : DialogResult.No))
                            ?? Part004bTests.AllControls(dialog).OfType<Button>().FirstOrDefault(button => button.Text == "OK");
                        // PerformClick goes through the button's normal click handling, so a
                        // DialogResult set on the button closes the dialog as a user click would.
                        if (yes != null)
                        {
                            yes.PerformClick();
                        }
                        else
                        {
                            // A modal with no matching button and no OK is closed directly, so the
                            // action cannot hang waiting on it.
                            dialog.Close();
                        }
                    }
                };
                // Started before the action, because the action blocks in a modal loop and cannot
                // start the timer itself.
                timer.Start();
                // Runs synchronously and returns only after every modal loop it opened has ended.
                action();
            }
            // An empty list means the action opened no modal dialog; tests assert this count
            // directly.
            return texts;
        }

        /// <summary>The launcher's log-on user, as its log-on to the system area sets it (InCompany logs on behind it).</summary>
        private static void SetLogOnUser(LauncherHost host)
        {
            // Sets ApplicationManager.LogOnUser on the launcher's manager by reflection, with the
            // admin user id taken from Part006Tests.AdminId.
            typeof(ApplicationManager).GetProperty("LogOnUser").SetValue(host.Manager, new BECommonSystemUser { UserId = Part006Tests.AdminId });
        }

        /// <summary>
        /// Opens the program from the launcher's menu as the log-on user; it must open without an error or a message.
        /// </summary>
        private static T Open<T>(LauncherHost host, string programId, string callerId) where T : Form
        {
            // Set before every launch, so the program reads this log-on user when it starts.
            SetLogOnUser(host);
            T form = null;
            var errors = new List<string>();
            // Records each exception the WinForms loop reports through Application.ThreadException
            // while the program starts, so it fails the assertion below instead of being lost.
            System.Threading.ThreadExceptionEventHandler failed = (sender, e) => errors.Add(e.Exception.ToString());
            Application.ThreadException += failed;
            List<string> dialogs;
            try
            {
                // Part001Tests.AnswerDialogs answers any dialog shown during the launch and
                // returns their texts. The caller id gets the program id appended, e.g. callerId
                // "X" with "A190" becomes "X;ProgramId=A190".
                dialogs = Part001Tests.AnswerDialogs(() => form = Part008Tests.Launch<T>(host, programId, callerId + ";ProgramId=" + programId));
            }
            finally
            {
                // Unsubscribed in finally, so this handler does not collect exceptions from later
                // steps or tests.
                Application.ThreadException -= failed;
            }
            // Joins the recorded stack traces into the failure message.
            Assert.True(errors.Count == 0, string.Join("\n", errors));
            // Any dialog at all during opening fails the test, including a plain information
            // message.
            Assert.Empty(dialogs);
            // A program that closes itself during start-up would leave a disposed form and fail
            // here.
            Assert.False(form.IsDisposed);
            return form;
        }

        /// <summary>Closes every form the program opened (the launcher stays).</summary>
        private static void CloseAll(LauncherHost host)
        {
            // Every prompt raised while the forms close is answered No.
            Answer("No", () =>
            {
                // Skips the launcher and any modal dialog. Reverse closes the most recently opened
                // forms first, because OpenForms lists them in opening order. ToList snapshots the
                // collection before Close changes it.
                foreach (Form open in Application.OpenForms.Cast<Form>().Where(open => open != host && !open.Modal).Reverse().ToList())
                {
                    open.Close();
                }
                // Processes the messages the closes posted before Answer's timer is disposed.
                Application.DoEvents();
            });
        }

        /// <summary>
        /// A190 (auto journals) opens from the launcher with the auto journals of the data area in its list, and
        /// deletes the one shown in its input form.
        /// </summary>
        [Fact]
        public void A190ListsAndDeletesAnAutoJournal()
        {
            // InCompany takes a name, a setup delegate that returns the SQL to seed the new data
            // area, and the test body with the launcher host and caller id. Here one auto journal
            // row is seeded.
            Part004bTests.InCompany("自動仕訳004b", areaUserId =>
                Part004bTests.InsertRow("Auto", new Dictionary<string, object> { { "Id", 1 }, { "Code", "0001" }, { "Name", "家賃004b" }, { "MgrId", 0 } }),
                (host, callerId) =>
                {
                    var form = Open<TORMETO.Acc.Client.Journal.A190.MainForm>(host, "A190", callerId);
                    try
                    {
                        // The main form's Controller is cast to the program's own list controller
                        // to reach its entity list and input controller.
                        var controller = (TORMETO.Acc.Client.Journal.A190.ListController)form.Controller;
                        // Entities is read through Field, which finds a non-public member if
                        // needed. It holds what the list loaded from the data area.
                        var autos = (List<BEAuto>)Field(controller, "Entities");
                        // Exactly one entity, the seeded row, must have been loaded.
                        BEAuto auto = Assert.Single(autos);
                        Assert.Equal("家賃004b", auto.Name);

                        var input = controller.InputController;
                        // Selecting the entity before ActiveInputForm makes the input form show
                        // that auto journal. Erase then acts on it.
                        input.SelectedEntity = auto;
                        input.ActiveInputForm();
                        // The erase confirmation is answered Yes.
                        List<string> texts = AnswerYes(() => input.Erase());
                        // Exactly one dialog, the delete confirmation, must appear; any further
                        // message such as an error would raise the count.
                        Assert.True(texts.Count == 1 && texts[0].Contains("削除"), string.Join(" / ", texts));
                        // An empty condition finds every auto journal, so an empty result proves
                        // the erase reached the data area.
                        Assert.Empty(CPAutoFactory.Create().Find(callerId, new BEAutoCondition()).Target);
                    }
                    finally
                    {
                        CloseAll(host);
                    }
                });
        }

        /// <summary>
        /// A1D0 (reserved slips) opens from the launcher, registers a monthly reserved slip typed into its input form,
        /// and the slip is then found in the data area with its schedule and its notice user.
        /// </summary>
        [Fact]
        public void A1D0RegistersAReservedSlipThatIsFoundAfterwards()
        {
            // The setup returns an empty string: this test seeds no rows.
            Part004bTests.InCompany("予約登録004b", areaUserId => string.Empty, (host, callerId) =>
            {
                var form = Open<TORMETO.Acc.Client.Journal.A1D0.MainForm>(host, "A1D0", callerId);
                try
                {
                    var controller = (TORMETO.Acc.Client.Journal.A1D0.ListController)form.Controller;
                    var input = controller.InputController;
                    // Opens the input form on a new entity. The null argument is passed as the
                    // program accepts it for a new slip.
                    input.ActiveInputFormNew(null);
                    var inputForm = input.InputForm;
                    ((Control)Field(inputForm, "LabeledTextBoxCode")).Text = "0101";
                    ((Control)Field(inputForm, "LabeledTextBoxTitle")).Text = "家賃予約004b";
                    // The entity behind the form is edited directly through its private
                    // m_BEReserve field, for the values that are not typed here.
                    var reserve = (BEReserve)Field(inputForm, "m_BEReserve");
                    reserve.Type = ReserveJournalType.Monthly;
                    reserve.Month = (MonthFlags)0xFFF;
                    reserve.Day = Days.Day25;
                    reserve.ReserveDate = IntDate.Today;
                    // Reuses the first line if the form already created one. Otherwise a new line
                    // numbered 1 is built, and it is added below only after it is filled.
                    BEReserveEntry line = reserve.DataList.Count > 0 ? reserve.DataList[0] : new BEReserveEntry { LineNumber = 1 };
                    line.DrKmkId = 1;
                    line.CrKmkId = 2;
                    line.DrMoney = 1000m;
                    line.CrMoney = 1000m;
                    // Adds the line only when it was created here, so an existing first line is
                    // not added twice.
                    if (reserve.DataList.Count == 0)
                    {
                        reserve.DataList.Add(line);
                    }

                    // The save runs with any prompt answered Yes.
                    List<string> texts = AnswerYes(() => input.Save());
                    // The save must finish without any dialog, so a validation message fails the
                    // test with its text.
                    Assert.True(texts.Count == 0, string.Join(" / ", texts));

                    // Single proves exactly one reserved slip is stored, and the following asserts
                    // check the values typed and set above.
                    BEReserve found = Assert.Single(CPReserveFactory.Create().Find(callerId, new BEReserveCondition()).Target);
                    Assert.Equal("0101", found.Code);
                    Assert.Equal("家賃予約004b", found.Name);
                    Assert.Equal(ReserveJournalType.Monthly, found.Type);
                    Assert.Equal(Days.Day25, found.Day);
                    // The single journal line keeps its debit amount of 1000.
                    Assert.Equal(1000m, Assert.Single(found.DataList).DrMoney);
                    // The stored notice users must include the input controller's log-on user,
                    // matched by AreaUserId against its Id.
                    Assert.Contains(found.ReserveUserList, user => user.AreaUserId == controller.InputController.LogOnUser.Id);
                    // The program's list finds the registered slip as well.
                    Assert.Contains((List<BEReserve>)Field(controller, "Entities"), entity => entity.Code == "0101");
                }
                finally
                {
                    CloseAll(host);
                }
            });
        }

        /// <summary>
        /// A1G0 (allocation bases) opens from the launcher with the company's trial-balance pattern and the allocation
        /// bases of the data area in its list, and deletes the one shown in its input form.
        /// </summary>
        [Fact]
        public void A1G0ListsAndDeletesAnAllocationBasis()
        {
            // The two INSERT statements are concatenated into one SQL string, seeding the
            // trial-balance header the program reads and one allocation basis.
            Part004bTests.InCompany("配賦基準004b", areaUserId =>
                Part004bTests.InsertRow("TrialBalanceHeader", new Dictionary<string, object> { { "Id", 1 }, { "Name", "試算表004b" }, { "ProductType", 0 }, { "LayoutPattern", 0 } })
                + Part004bTests.InsertRow("AllocationBasis", new Dictionary<string, object> { { "Id", 1 }, { "Code", "0001" }, { "Name", "人員比004b" } }),
                (host, callerId) =>
                {
                    var form = Open<TORMETO.Acc.Client.Journal.A1G0.MainForm>(host, "A1G0", callerId);
                    try
                    {
                        var controller = (TORMETO.Acc.Client.Journal.A1G0.ListController)form.Controller;
                        // The list must hold exactly the seeded basis.
                        BEAllocationBasis basis = Assert.Single((List<BEAllocationBasis>)Field(controller, "Entities"));
                        Assert.Equal("人員比004b", basis.Name);

                        var input = controller.InputController;
                        // As in the A190 test, the entity is selected before the input form is
                        // activated so that Erase acts on it.
                        input.SelectedEntity = basis;
                        input.ActiveInputForm();
                        List<string> texts = AnswerYes(() => input.Erase());
                        // Exactly one confirmation mentioning deletion is expected.
                        Assert.True(texts.Count == 1 && texts[0].Contains("削除"), string.Join(" / ", texts));
                        // Find with an empty condition returns nothing once the basis is gone.
                        Assert.Empty(CPAllocationBasisFactory.Create().Find(callerId, new BEAllocationBasisCondition()).Target);
                    }
                    finally
                    {
                        CloseAll(host);
                    }
                });
        }

        /// <summary>
        /// A160 (allocation patterns) opens from the launcher with the allocation patterns of the data area in its list,
        /// opens one by its code in its input form with its source and destination, saves a new name typed into it, deletes it,
        /// and opens its temporary-account setting dialog.
        /// </summary>
        [Fact]
        public void A160ListsAndDeletesAnAllocationPattern()
        {
            // Seeds a pattern whose single source account 101 (Id 10) is allocated to 102 (Id 11)
            // with ratio 100, both under department Id 1.
            Part004bTests.InCompany("配賦パターン004b", areaUserId =>
                // A160 reads the trial-balance pattern of the company's own product type and layout (both 0 here).
                Part004bTests.InsertRow("TrialBalanceHeader", new Dictionary<string, object> { { "Id", 1 }, { "Name", "試算表004b" }, { "ProductType", 0 }, { "LayoutPattern", 0 } })
                + Part004bTests.InsertRow("AllocationPattern", new Dictionary<string, object> { { "Id", 1 }, { "Code", "0001" }, { "Name", "共通費004b" } })
                // one source account (101) allocated wholly to another (102)
                + Part004bTests.InsertRow("KmkAttribute", new Dictionary<string, object> { { "Id", 1 }, { "ProductType", 0 }, { "Pattern", 0 }, { "LinkNumber", 100100 }, { "Name", "経費" }, { "DrCrMode", 1 }, { "ExpansionParameter", 0x10 } })
                + Part004bTests.InsertRow("Kmk", new Dictionary<string, object> { { "Id", 10 }, { "KmkAttributeLinkNumber", 100100 }, { "Code", "101" }, { "ExtendedCode", "101" }, { "Name", "共通費004b" }, { "DrCrMode", 1 }, { "UseMode", 0 } })
                + Part004bTests.InsertRow("Kmk", new Dictionary<string, object> { { "Id", 11 }, { "KmkAttributeLinkNumber", 100100 }, { "Code", "102" }, { "ExtendedCode", "102" }, { "Name", "本社費004b" }, { "DrCrMode", 1 }, { "UseMode", 0 } })
                + Part004bTests.InsertRow("Bu", new Dictionary<string, object> { { "Id", 1 }, { "MgrId", 1 }, { "Code", "001" }, { "ExtendedCode", "001" }, { "Name", "本社004b" } })
                + Part004bTests.InsertRow("AllocationSource", new Dictionary<string, object> { { "Id", 1 }, { "AllocationPatternId", 1 }, { "KmkId", 10 }, { "MgrId", 1 }, { "BuId", 1 } })
                + Part004bTests.InsertRow("AllocationDestination", new Dictionary<string, object> { { "Id", 1 }, { "AllocationPatternId", 1 }, { "AllocationSourceId", 1 }, { "KmkId", 11 }, { "MgrId", 1 }, { "BuId", 1 }, { "Ratio", 100 } }),
                (host, callerId) =>
                {
                    var form = Open<TORMETO.Acc.Client.Journal.A160.MainForm>(host, "A160", callerId);
                    try
                    {
                        var controller = (TORMETO.Acc.Client.Journal.A160.ListController)form.Controller;
                        // The list must show exactly the seeded pattern, checked by code and name
                        // together.
                        BEAllocationPattern pattern = Assert.Single((List<BEAllocationPattern>)Field(controller, "Entities"));
                        Assert.Equal("0001 共通費004b", pattern.Code + " " + pattern.Name);

                        var input = controller.InputController;
                        // Asking for the pattern by its code reads the whole pattern (its source and destination) into the input form.
                        controller.SearchCodeRequest("0001");
                        // Code and name are read from the input form's controls, proving
                        // SearchCodeRequest filled the form.
                        Assert.Equal("0001 共通費004b", ((Control)Field(input.InputForm, "LabeledTextBoxCode")).Text + " " + ((Control)Field(input.InputForm, "LabeledTextBoxName")).Text);
                        // A new name typed into the form is saved.
                        ((Control)Field(input.InputForm, "LabeledTextBoxName")).Text = "本社共通費004b";
                        // The save with the changed name runs with prompts answered Yes, and no
                        // dialog may appear.
                        List<string> saved = AnswerYes(() => input.Save());
                        Assert.True(saved.Count == 0, string.Join(" / ", saved));
                        // Still one pattern in the data area, now with the new name, so the save
                        // updated the row and added none.
                        Assert.Equal("本社共通費004b", Assert.Single(CPAllocationPatternFactory.Create().Find(callerId, new BEAllocationPatternCondition()).Target).Name);


                        // Erases the pattern still shown in the input form after the save.
                        List<string> texts = AnswerYes(() => input.Erase());
                        Assert.True(texts.Count == 1 && texts[0].Contains("削除"), string.Join(" / ", texts));

                        // The temporary-account setting dialog opens over the allocatable accounts (locking the setting while open) and registers (F5).
                        var tempTexts = new List<string>();
                        // A dedicated timer is used because this dialog must be confirmed with its
                        // own OK button, while every other modal is only closed.
                        using (var timer = new Timer { Interval = 100 })
                        {
                            timer.Tick += (sender, e) =>
                            {
                                foreach (Form dialog in Application.OpenForms.Cast<Form>().Where(open => open.Modal).ToList())
                                {
                                    // Every modal seen is recorded, including the setting dialog
                                    // itself, whose title is checked below.
                                    tempTexts.Add(dialog.Text + ": " + dialog.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance)?.GetValue(dialog));
                                    // Matches the setting dialog by both base type and type name,
                                    // then presses its OK button.
                                    if (dialog is TORMETO.UITools.TormetoDialog && dialog.GetType().Name == "AllocationTempKmkSettingDialog")
                                    {
                                        ((Button)Field(dialog, "ButtonOK")).PerformClick();
                                    }
                                    else
                                    {
                                        // Any other modal is closed and stays in tempTexts, where
                                        // it makes the count check below fail.
                                        dialog.Close();
                                    }
                                }
                            };
                            timer.Start();
                            // Shows the setting dialog modally and returns after the timer has
                            // pressed OK.
                            controller.ShowAllocationTempKmkSettingDialog();
                        }
                        // Exactly one modal, the setting dialog with a title starting 配賦, may
                        // appear during the whole step.
                        Assert.True(tempTexts.Count == 1 && tempTexts[0].StartsWith("配賦"), string.Join(" / ", tempTexts));
                        // Reading the temporary-account setting back must not return an error
                        // status.
                        Assert.True(CPAllocationTempKmkFactory.Create().Get(callerId, false).Status != BusinessStatus.Error);
                        // The pattern erased above stays gone.
                        Assert.Empty(CPAllocationPatternFactory.Create().Find(callerId, new BEAllocationPatternCondition()).Target);
                    }
                    finally
                    {
                        CloseAll(host);
                    }
                });
        }

        /// <summary>
        /// A160's base-account setting opens its account dialog; its tax button opens 005's AccMultiSelectRefDialog over the
        /// data area's tax classes, and the one tax class picked there comes back to A160 on the source account's key.
        /// </summary>
        [Fact]
        public void A160BaseAccountSettingTakesTheTaxClassPickedInTheMultiSelectDialog()
        {
            // The account attribute here has ExpansionParameter 0x110 rather than 0x10. Two tax
            // classes are seeded, with Ids 1 and 2.
            Part004bTests.InCompany("配賦税区分004b", areaUserId =>
                Part004bTests.InsertRow("TrialBalanceHeader", new Dictionary<string, object> { { "Id", 1 }, { "Name", "試算表004b" }, { "ProductType", 0 }, { "LayoutPattern", 0 } })
                + Part004bTests.InsertRow("AllocationPattern", new Dictionary<string, object> { { "Id", 1 }, { "Code", "0001" }, { "Name", "共通費004b" } })
                // an account whose attribute lets its tax class change (0x100)
                + Part004bTests.InsertRow("KmkAttribute", new Dictionary<string, object> { { "Id", 1 }, { "ProductType", 0 }, { "Pattern", 0 }, { "LinkNumber", 100100 }, { "Name", "経費" }, { "DrCrMode", 1 }, { "ExpansionParameter", 0x110 } })
                + Part004bTests.InsertRow("Kmk", new Dictionary<string, object> { { "Id", 10 }, { "KmkAttributeLinkNumber", 100100 }, { "Code", "101" }, { "ExtendedCode", "101" }, { "Name", "共通費004b" }, { "DrCrMode", 1 }, { "UseMode", 0 } })
                + Part004bTests.InsertRow("Bu", new Dictionary<string, object> { { "Id", 1 }, { "MgrId", 1 }, { "Code", "001" }, { "ExtendedCode", "001" }, { "Name", "本社004b" } })
                + Part004bTests.InsertRow("AllocationSource", new Dictionary<string, object> { { "Id", 1 }, { "AllocationPatternId", 1 }, { "KmkId", 10 }, { "MgrId", 1 }, { "BuId", 1 } })
                + Part004bTests.InsertRow("TaxClass", new Dictionary<string, object> { { "Id", 1 }, { "Code", "10" }, { "Name", "課税004b" } })
                + Part004bTests.InsertRow("TaxClass", new Dictionary<string, object> { { "Id", 2 }, { "Code", "20" }, { "Name", "非課税004b" } }),
                (host, callerId) =>
                {
                    var form = Open<TORMETO.Acc.Client.Journal.A160.MainForm>(host, "A160", callerId);
                    try
                    {
                        var controller = (TORMETO.Acc.Client.Journal.A160.ListController)form.Controller;
                        // Loads pattern 0001 into the input form before its base-account setting
                        // control is read.
                        controller.SearchCodeRequest("0001");
                        // The setting control is taken from the input form, because its
                        // Button_Click is invoked directly below and its SelectedDataList is
                        // checked afterwards.
                        var setting = (TORMETO.Acc.Client.Journal.Common.AllocationBaseKmkSetting)Field(controller.InputController.InputForm, "AllocationBaseKmkSetting");

                        var seen = new List<string>();
                        // A step counter shared by the ticks. 0 means waiting for the base-account
                        // dialog, 1 means its tax button has been pressed, 2 means a tax class was
                        // picked and confirmed, and 3 means the base dialog was confirmed.
                        int step = 0;
                        using (var timer = new Timer { Interval = 100 })
                        {
                            timer.Tick += (sender, e) =>
                            {
                                // Handles only the topmost modal on each tick, the last in
                                // OpenForms. This keeps the base-account dialog from being acted
                                // on while the tax dialog sits over it.
                                foreach (Form dialog in Application.OpenForms.Cast<Form>().Where(open => open.Modal).Reverse().Take(1).ToList())
                                {
                                    // The step check makes the multi-select dialog count only
                                    // after the tax button was pressed in the base dialog.
                                    if (dialog is TORMETO.Acc.UIParts.Dialogs.AccMultiSelectRefDialog && step == 1)
                                    {
                                        // "税区分選択" with the second tax class picked
                                        step = 2;
                                        ((TORMETO.Controls.TormetoMultiRadioButton)Field(dialog, "MultiRadioButton")).SelectedValue = SelectType.Manual;
                                        // Records the second column of every row. The assertion
                                        // expects the seeded names in list order,
                                        // "課税004b,非課税004b".
                                        seen.Add(string.Join(",", ((ListView)Field(dialog, "ListView")).Items.Cast<ListViewItem>().Select(item => item.SubItems[1].Text)));
                                        ((ListView)Field(dialog, "ListView")).SelectedItems.Clear();
                                        ((ListView)Field(dialog, "ListView")).Items.Cast<ListViewItem>().Single(item => ((BETaxClass)item.Tag).Id == 2).Selected = true;
                                        ((Button)Field(dialog, "ButtonOK")).PerformClick();
                                    }
                                    else if (dialog.GetType().Name == "AllocationBaseKmkSettingDialog" && step == 0)
                                    {
                                        // The step is advanced before the click is posted, so a
                                        // tick arriving before the tax dialog opens does not
                                        // select the row again.
                                        step = 1;
                                        ((ListView)Field(dialog, "ListView")).Items[0].Selected = true;
                                        // The click is posted with BeginInvoke, so this tick
                                        // handler returns before the tax dialog's modal loop
                                        // starts inside the click.
                                        dialog.BeginInvoke(new Action(() => ((Button)Field(dialog, "ButtonSettingTaxClass")).PerformClick()));
                                    }
                                    else if (dialog.GetType().Name == "AllocationBaseKmkSettingDialog" && step == 2)
                                    {
                                        // Back in the base dialog after the tax pick, its OK ends
                                        // the whole sequence.
                                        step = 3;
                                        ((Button)Field(dialog, "ButtonOK")).PerformClick();
                                    }
                                    else if (!(dialog is TORMETO.Acc.UIParts.Dialogs.AccMultiSelectRefDialog) && dialog.GetType().Name != "AllocationBaseKmkSettingDialog")
                                    {
                                        // Any other modal, such as a message box, is recorded and
                                        // closed. It makes seen hold more than one entry and fails
                                        // the assertion.
                                        seen.Add(dialog.Text + ": " + dialog.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance)?.GetValue(dialog));
                                        dialog.Close();
                                    }
                                }
                            };
                            timer.Start();
                            // Invokes the setting control's private click handler with a null
                            // sender and empty args, which opens the base-account dialog modally.
                            typeof(TORMETO.Acc.Client.Journal.Common.AllocationBaseKmkSetting).GetMethod("Button_Click", BindingFlags.NonPublic | BindingFlags.Instance)
                                .Invoke(setting, new object[] { null, EventArgs.Empty });
                        }
                        // Passes only if all three dialog steps ran, no stray message appeared,
                        // and the tax list showed both seeded classes. On failure the message
                        // shows the step reached.
                        Assert.True(step == 3 && seen.Count == 1 && seen[0] == "課税004b,非課税004b", step + ": " + string.Join(" / ", seen));
                        // The single key returned is the source account Id 10 (code 101) with tax
                        // class 2, the row picked in the multi-select dialog.
                        TORMETO.Acc.ClTools.KmkHojoShoUniqueKey key = Assert.Single(setting.SelectedDataList);
                        Assert.Equal(10, key.KmkId);
                        Assert.Equal(2, key.TaxClassId);
                    }
                    finally
                    {
                        CloseAll(host);
                    }
                });
        }
    
        /// <summary>Presses a function key on the form as the user does (its key reaches the form's function bar).</summary>
        private static void PressKey(Form form, Keys key)
        {
            // Calls the form's protected OnKeyDown directly, since no real key message is sent.
            // The form's key handling passes the key on to its function bar.
            typeof(Control).GetMethod("OnKeyDown", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(form, new object[] { new KeyEventArgs(key) });
            // Lets the messages queued by the key's handling run before the caller checks the
            // result.
            Application.DoEvents();
        }

        /// <summary>
        /// A160 (allocation patterns): F3 opens the input form on a new pattern and ファイル → 閉じる closes it again with nothing chosen.
        /// </summary>
        [Fact]
        public void A160ClosesTheInputFormOfANewPattern()
        {
            // Seeding an allocation basis makes a new pattern use allocation bases; no pattern is
            // seeded.
            Part004bTests.InCompany("配賦閉じる004", areaUserId =>
                Part004bTests.InsertRow("TrialBalanceHeader", new Dictionary<string, object> { { "Id", 1 }, { "Name", "試算表21" }, { "ProductType", 0 }, { "LayoutPattern", 0 } })
                + Part004bTests.InsertRow("Bu", new Dictionary<string, object> { { "Id", 1 }, { "MgrId", 1 }, { "Code", "001" }, { "ExtendedCode", "001" }, { "Name", "本社21" } })
                // with an allocation basis a new pattern uses allocation bases
                + Part004bTests.InsertRow("AllocationBasis", new Dictionary<string, object> { { "Id", 1 }, { "Code", "0001" }, { "Name", "人員比21" } }),
                (host, callerId) =>
                {
                    var form = Open<TORMETO.Acc.Client.Journal.A160.MainForm>(host, "A160", callerId);
                    try
                    {
                        var input = ((TORMETO.Acc.Client.Journal.A160.ListController)form.Controller).InputController;
                        // F3 on the list form opens the input form on a new pattern.
                        PressKey(form, Keys.F3);
                        Form inputForm = input.InputForm;
                        Assert.True(inputForm.Visible);
                        var errors = new List<string>();
                        // Collects exceptions raised while the input form closes, since a failing
                        // close handler is reported through ThreadException rather than thrown
                        // here.
                        System.Threading.ThreadExceptionEventHandler failed = (sender, e) => errors.Add(e.Exception.ToString());
                        Application.ThreadException += failed;
                        List<string> texts;
                        try
                        {
                            // Clicks File → Close on the input form. Any prompt would be answered
                            // No, but none may appear.
                            texts = Answer("No", () => ((ToolStripMenuItem)Field(inputForm, "FileItemClose")).PerformClick());
                        }
                        finally
                        {
                            Application.ThreadException -= failed;
                        }
                        Assert.True(errors.Count == 0, string.Join("\n", errors));
                        Assert.True(texts.Count == 0, string.Join(" / ", texts));
                        // The input form ends up hidden, as the later tests rely on when they
                        // reopen the same instance.
                        Assert.False(inputForm.Visible);
                    }
                    finally
                    {
                        CloseAll(host);
                    }
                });
        }

        /// <summary>
        /// A160 without an allocation basis: the user types a destination row (会計区分 001, its ratio, 主科目 102, its ratio)
        /// into the empty last row of the grid with Tab between the cells, saves with F12 and closes; a double-click on its row in the list
        /// reopens the pattern with its values and the row, and it closes.
        /// </summary>
        [Fact]
        public void A160TakesADestinationRowTypedIntoTheEmptyLastRow()
        {
            Part004bTests.InCompany("配賦先入力004", areaUserId =>
                Part004bTests.InsertRow("TrialBalanceHeader", new Dictionary<string, object> { { "Id", 1 }, { "Name", "試算表21" }, { "ProductType", 0 }, { "LayoutPattern", 0 } })
                + Part004bTests.InsertRow("AllocationPattern", new Dictionary<string, object> { { "Id", 1 }, { "Code", "0001" }, { "Name", "共通費21" } })
                + Part004bTests.InsertRow("KmkAttribute", new Dictionary<string, object> { { "Id", 1 }, { "ProductType", 0 }, { "Pattern", 0 }, { "LinkNumber", 100100 }, { "Name", "経費" }, { "DrCrMode", 1 }, { "ExpansionParameter", 0x10 } })
                + Part004bTests.InsertRow("Kmk", new Dictionary<string, object> { { "Id", 10 }, { "KmkAttributeLinkNumber", 100100 }, { "Code", "101" }, { "ExtendedCode", "101" }, { "Name", "共通費21" }, { "DrCrMode", 1 }, { "UseMode", 0 } })
                + Part004bTests.InsertRow("Kmk", new Dictionary<string, object> { { "Id", 11 }, { "KmkAttributeLinkNumber", 100100 }, { "Code", "102" }, { "ExtendedCode", "102" }, { "Name", "本社費21" }, { "DrCrMode", 1 }, { "UseMode", 0 } })
                + Part004bTests.InsertRow("Bu", new Dictionary<string, object> { { "Id", 1 }, { "MgrId", 1 }, { "Code", "001" }, { "ExtendedCode", "001" }, { "Name", "本社21" } })
                + Part004bTests.InsertRow("AllocationSource", new Dictionary<string, object> { { "Id", 1 }, { "AllocationPatternId", 1 }, { "KmkId", 10 }, { "MgrId", 1 }, { "BuId", 1 } }),
                (host, callerId) =>
                {
                    var form = Open<TORMETO.Acc.Client.Journal.A160.MainForm>(host, "A160", callerId);
                    try
                    {
                        var controller = (TORMETO.Acc.Client.Journal.A160.ListController)form.Controller;
                        // The input form instance is taken before SearchCodeRequest, and the same
                        // instance is checked after it is closed and reopened below.
                        Form inputForm = controller.InputController.InputForm;
                        controller.SearchCodeRequest("0001");
                        // Table is the input form's grid of allocation rows.
                        var table = (TORMETO.Controls.TormetoTable)Field(inputForm, "Table");
                        // ProcessDialogKey is a protected member declared on TormetoView and
                        // invoked on the table, so Tab goes through the grid's own dialog-key
                        // handling as a pressed key would.
                        MethodInfo dialogKey = typeof(TORMETO.Controls.TormetoView).GetMethod("ProcessDialogKey", BindingFlags.NonPublic | BindingFlags.Instance);
                        var errors = new List<string>();
                        System.Threading.ThreadExceptionEventHandler failed = (sender, e) => errors.Add(e.Exception.ToString());
                        // Collects exceptions raised while typing the row and saving.
                        Application.ThreadException += failed;
                        List<string> texts;
                        try
                        {
                            texts = Answer("No", () =>
                            {
                                // DataRowCount is the index of the empty last row, where the new
                                // destination is typed. Example: with no destination rows yet it
                                // is 0, and the row becomes index 0.
                                int row = table.DataRowCount;
                                // Part004A1D0Tests.TypeInto enters the code into that row's
                                // MgrCode cell.
                                Part004A1D0Tests.TypeInto(table, row, "MgrCode", "001");
                                // Each Tab must move the editor to the next cell, as checked
                                // through InputName after each one.
                                dialogKey.Invoke(table, new object[] { Keys.Tab });
                                Assert.Equal("RatioBu", table.InputName);
                                // The single visible TextBox among the table's child controls is
                                // the editor of the current cell.
                                table.Controls.OfType<TextBox>().Single(box => box.Visible).Text = "100";
                                dialogKey.Invoke(table, new object[] { Keys.Tab });
                                Assert.Equal("KmkCode", table.InputName);
                                table.Controls.OfType<TextBox>().Single(box => box.Visible).Text = "102";
                                dialogKey.Invoke(table, new object[] { Keys.Tab });
                                Assert.Equal("RatioKmk", table.InputName);
                                table.Controls.OfType<TextBox>().Single(box => box.Visible).Text = "100";
                                dialogKey.Invoke(table, new object[] { Keys.Tab });
                                // PercentMark is the cell reached after RatioKmk, before the row
                                // is left.
                                Assert.Equal("PercentMark", table.InputName);
                                // Tab past the row's last cell (Percent takes one Tab itself) leaves it: the row is added
                                for (int i = 0; i < 2 && table.InputRow == row; i++)
                                {
                                    dialogKey.Invoke(table, new object[] { Keys.Tab });
                                }
                                // The editor has moved one row down, and DataRowCount has grown by
                                // one, so the typed row was committed.
                                Assert.Equal(row + 1, table.InputRow);
                                Assert.Equal(row + 1, table.DataRowCount);
                            });
                            // Typing the row may not raise any dialog.
                            Assert.True(texts.Count == 0, string.Join(" / ", texts));
                            // F12 on the input form saves, with any prompt answered Yes.
                            texts = AnswerYes(() => PressKey(inputForm, Keys.F12));
                        }
                        finally
                        {
                            Application.ThreadException -= failed;
                        }
                        Assert.True(errors.Count == 0, string.Join("\n", errors));
                        Assert.True(texts.Count == 0, string.Join(" / ", texts));

                        // closed, then reopened by a double-click on its row in the list: the pattern shows its code, name, the
                        // allocation without a basis and the destination row typed
                        texts = Answer("No", () => ((ToolStripMenuItem)Field(inputForm, "FileItemClose")).PerformClick());
                        Assert.True(texts.Count == 0 && !inputForm.Visible, string.Join(" / ", texts));
                        // ListEntities is the list form's ListView of patterns.
                        var list = (ListView)Field(form, "ListEntities");
                        // After the close the pattern's row is selected in the list, and the
                        // double-click below acts on it.
                        Assert.True(list.Items[0].Selected);
                        // Calls the list's protected OnDoubleClick directly, which reopens the
                        // selected pattern in the same input form.
                        typeof(Control).GetMethod("OnDoubleClick", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(list, new object[] { EventArgs.Empty });
                        Assert.True(inputForm.Visible);
                        // NotUse is the allocation-mode radio group's selected value, shown as the
                        // enum name in the joined string.
                        Assert.Equal("0001 共通費21 NotUse", ((Control)Field(inputForm, "LabeledTextBoxCode")).Text + " " + ((Control)Field(inputForm, "LabeledTextBoxName")).Text
                            + " " + ((TORMETO.Controls.TormetoMultiRadioButton)Field(inputForm, "MultiRadioButtonAllocationMode")).SelectedValue);
                        // Exactly one row came back: the destination typed above, with no blank
                        // row kept.
                        Assert.Equal(1, table.DataRowCount);
                        // The ratio cell value is converted to decimal and formatted with "0", so
                        // e.g. 100.00 reads "100".
                        Assert.Equal("001 100 102", table.GetCellValue(0, "MgrCode") + " " + Convert.ToDecimal(table.GetCellValue(0, "RatioBu")).ToString("0") + " " + table.GetCellValue(0, "KmkCode"));
                        texts = Answer("No", () => ((ToolStripMenuItem)Field(inputForm, "FileItemClose")).PerformClick());
                        Assert.True(texts.Count == 0 && !inputForm.Visible, string.Join(" / ", texts));
                    }
                    finally
                    {
                        CloseAll(host);
                    }
                });
        }

        /// <summary>Clicks the control at <paramref name="point"/> as the mouse does (down, up, click).</summary>
        internal static void ClickAt(Control control, System.Drawing.Point point)
        {
            // One left-button event with a click count of 1 at the point, and delta 0, is shared
            // by all three calls.
            var e = new MouseEventArgs(MouseButtons.Left, 1, point.X, point.Y, 0);
            // Calls the protected mouse handlers in the order a real click raises them. No window
            // message is sent, so focus changes that come from the message itself do not happen.
            foreach (string name in new[] { "OnMouseDown", "OnMouseUp", "OnMouseClick" })
            {
                typeof(Control).GetMethod(name, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(control, new object[] { e });
            }
        }

        /// <summary>
        /// A1G0 (allocation bases): F3, the code 0002 and a name typed into the input form, both 会計区分 ticked in 配賦先設定 and their
        /// ratio cells clicked and typed into, saved with F12; the basis is registered with its two destinations and ratios.
        /// </summary>
        [Fact]
        public void A1G0RegistersABasisWithTwoDestinations()
        {
            // Seeds company unit 002 (Mgr Id 2) and a 001 department under each of Mgr 1 and Mgr
            // 2. The destination dialog shows two rows.
            Part004bTests.InCompany("配賦基準004c", areaUserId =>
                Part004bTests.InsertRow("TrialBalanceHeader", new Dictionary<string, object> { { "Id", 1 }, { "Name", "試算表21" }, { "ProductType", 0 }, { "LayoutPattern", 0 } })
                + Part004bTests.InsertRow("Mgr", new Dictionary<string, object> { { "Id", 2 }, { "Code", "002" }, { "Name", "支店21" } })
                + Part004bTests.InsertRow("Bu", new Dictionary<string, object> { { "Id", 1 }, { "MgrId", 1 }, { "Code", "001" }, { "ExtendedCode", "001" }, { "Name", "本部共通21" } })
                + Part004bTests.InsertRow("Bu", new Dictionary<string, object> { { "Id", 2 }, { "MgrId", 2 }, { "Code", "001" }, { "ExtendedCode", "001" }, { "Name", "支店共通21" } }),
                (host, callerId) =>
                {
                    // the collation the launcher reads with the company list (the data area as created carries none)
                    host.Manager.LogOnDataArea.Collation = TORMETO.BaseFramework.DatabaseCollationType.JapaneseDictionary;
                    // The collation is set above, before the program opens, so the program reads
                    // it at start-up.
                    var form = Open<TORMETO.Acc.Client.Journal.A1G0.MainForm>(host, "A1G0", callerId);
                    try
                    {
                        var input = ((TORMETO.Acc.Client.Journal.A1G0.ListController)form.Controller).InputController;
                        // F3 opens the input form on a new basis.
                        PressKey(form, Keys.F3);
                        Form inputForm = input.InputForm;
                        var code = (Control)Field(inputForm, "LabeledTextBoxCode");
                        code.Text = "0002";
                        // The code control must keep the text as set.
                        Assert.Equal("0002", code.Text);
                        ((Control)Field(inputForm, "LabeledTextBoxName")).Text = "人員比21";

                        // 配賦先設定: each row's check cell ticked with the mouse, its ratio typed
                        var seen = new List<string>();
                        // Ratios by row index: row 0 gets 3 and row 1 gets 1, later saved as "1:3"
                        // and "2:1".
                        var ratios = new[] { "3", "1" };
                        using (var timer = new Timer { Interval = 100 })
                        {
                            timer.Tick += (sender, e) =>
                            {
                                // Message boxes, matched by type name MessageBoxForm, are recorded
                                // and closed first on each tick, so one never stays under the
                                // setting dialog unseen.
                                foreach (Form box in Application.OpenForms.Cast<Form>().Where(open => open.Modal && open.GetType().Name == "MessageBoxForm").ToList())
                                {
                                    seen.Add(box.Text + ": " + box.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance)?.GetValue(box));
                                    box.Close();
                                }
                                // The seen.Count == 0 filter lets the setting dialog be handled
                                // only on the first tick that finds it, and not at all if a
                                // message box was already recorded.
                                foreach (Form dialog in Application.OpenForms.Cast<Form>().Where(open => open.Modal && open.GetType().Name == "AllocationBatchSettingDialog" && seen.Count == 0).ToList())
                                {
                                    var table = (TORMETO.Controls.TormetoTable)Field(dialog, "Table");
                                    // The first entry records the dialog's row count, expected to
                                    // be "rows 2".
                                    seen.Add("rows " + table.DataRowCount);
                                    // Works on at most two rows, even if the dialog shows more.
                                    for (int row = 0; row < table.DataRowCount && row < 2; row++)
                                    {
                                        // Clicks the centre of the check cell. Example: a cell at
                                        // X 10 with Width 40 is clicked at x 30.
                                        System.Drawing.Rectangle check = table.GetCellRectangle(row, "CheckBox");
                                        ClickAt(table, new System.Drawing.Point(check.X + check.Width / 2, check.Y + check.Height / 2));
                                        // Records the check cell's value after the click, expected
                                        // "checked True".
                                        seen.Add("checked " + table.GetCellValue(row, "CheckBox"));
                                        System.Drawing.Rectangle ratio = table.GetCellRectangle(row, "Raito");
                                        // Clicking the ratio cell must open its editor, so
                                        // InputName is recorded, expected "at Raito".
                                        ClickAt(table, new System.Drawing.Point(ratio.X + ratio.Width / 2, ratio.Y + ratio.Height / 2));
                                        seen.Add("at " + table.InputName);
                                        table.Controls.OfType<TextBox>().Single(box => box.Visible).Text = ratios[row];
                                        // Commits the typed ratio into the grid; a false result
                                        // fails the test inside the tick.
                                        Assert.True(table.ValidateInputCellValue());
                                    }
                                    // OK is posted with BeginInvoke, so it runs after this tick
                                    // returns instead of inside the row loop.
                                    dialog.BeginInvoke(new Action(() => ((Button)Field(dialog, "ButtonOK")).PerformClick()));
                                }
                            };
                            var errors = new List<string>();
                            // Records any exception and closes the last open form. This keeps a
                            // dialog whose handler threw from blocking the toolbar click forever.
                            System.Threading.ThreadExceptionEventHandler failed = (sender, e) => { errors.Add(e.Exception.ToString()); ((Form)Application.OpenForms.Cast<Form>().Last()).Close(); };
                            Application.ThreadException += failed;
                            timer.Start();
                            try
                            {
                                ((ToolStrip)Field(inputForm, "ToolBar")).Items.Cast<ToolStripItem>().Single(item => item.Text == "配賦先設定").PerformClick();
                            }
                            finally
                            {
                                Application.ThreadException -= failed;
                            }
                            Assert.True(errors.Count == 0, string.Join("\n", errors));
                        }
                        // The exact sequence proves two rows were shown and each row was ticked,
                        // then opened for ratio input, with no message box in between.
                        Assert.Equal(new[] { "rows 2", "checked True", "at Raito", "checked True", "at Raito" }, seen);

                        // F12 saves the new basis, with any prompt answered Yes, and no dialog may
                        // appear.
                        List<string> texts = AnswerYes(() => PressKey(inputForm, Keys.F12));
                        Assert.True(texts.Count == 0, string.Join(" / ", texts));
                        BEAllocationBasis saved = Assert.Single(CPAllocationBasisFactory.Create().Find(callerId, new BEAllocationBasisCondition()).Target);
                        Assert.Equal("0002 人員比21", saved.Code + " " + saved.Name);
                        // Entries ordered by MgrId must pair Mgr 1 with ratio 3 and Mgr 2 with
                        // ratio 1, matching the ratios array.
                        Assert.Equal(new[] { "1:3", "2:1" }, saved.AllocationBasisEntryList.OrderBy(entry => entry.MgrId).Select(entry => entry.MgrId + ":" + entry.ManualRatio.ToString("0")));

                        // ファイル → 閉じる right after the save asks nothing and stores nothing again
                        texts = Answer("No", () => ((ToolStripMenuItem)Field(inputForm, "FileItemClose")).PerformClick());
                        Assert.True(texts.Count == 0 && !inputForm.Visible, string.Join(" / ", texts));
                        // Still a single basis, so the close stored no second copy.
                        Assert.Single(CPAllocationBasisFactory.Create().Find(callerId, new BEAllocationBasisCondition()).Target);

                        // the saved basis reopened from the list (F2 詳細) and closed again
                        Part004A1D0Tests.Idle();
                        PressKey(form, Keys.F2);
                        // F2 shows the same input form instance with the saved code 0002.
                        Assert.True(inputForm.Visible);
                        Assert.Equal("0002", code.Text);
                        // a click on the second destination's code takes the user into its code (the blank frame cell over it takes no input)
                        var tableBu = (TORMETO.Controls.TormetoTable)Field(inputForm, "TableBu");
                        // After reopening, no visible editor may be open with empty text; the
                        // failure message names that case.
                        Assert.False(tableBu.Controls.OfType<TextBox>().Any(box => box.Visible && box.Text.Length == 0), "a blank editor over the first destination");
                        System.Drawing.Rectangle mgrCode = tableBu.GetCellRectangle(1, "MgrCode");
                        // Clicks 2 pixels in from the left edge of the second row's MgrCode cell,
                        // at its vertical centre.
                        ClickAt(tableBu, new System.Drawing.Point(mgrCode.X + 2, mgrCode.Y + mgrCode.Height / 2));
                        Assert.Equal("MgrCode", tableBu.InputName);
                        // The editor opened on that cell shows the second destination's code 002.
                        Assert.Equal("002", tableBu.Controls.OfType<TextBox>().Single(box => box.Visible).Text);
                        texts = Answer("No", () => ((ToolStripMenuItem)Field(inputForm, "FileItemClose")).PerformClick());
                        Assert.True(texts.Count == 0 && !inputForm.Visible, string.Join(" / ", texts));
                    }
                    finally
                    {
                        CloseAll(host);
                    }
                });
        }

        /// <summary>
        /// A1G0 in a company with departments 001 and 002: after 配賦先設定 (001 and 002 ticked, ratios 3 and 1) the
        /// destination grid shows the two destinations and no blank row, 701 typed as the account of 001 and 101 as that of 002
        /// are saved on their destinations with F12, read back when the basis is reopened, and a second save keeps them.
        /// </summary>
        [Fact]
        public void A1G0SavesAnAccountForEachDestination()
        {
            // Seeds departments 001 and 002 under Mgr 1 and accounts 101 (Id 10) and 701 (Id 11).
            // The trailing UPDATE sets two columns of comp for this company.
            Part004bTests.InCompany("配賦基準004d", areaUserId =>
                Part004bTests.InsertRow("TrialBalanceHeader", new Dictionary<string, object> { { "Id", 1 }, { "Name", "試算表67" }, { "ProductType", 0 }, { "LayoutPattern", 0 } })
                + Part004bTests.InsertRow("Bu", new Dictionary<string, object> { { "Id", 1 }, { "MgrId", 1 }, { "Code", "001" }, { "ExtendedCode", "001" }, { "Name", "本社部門67" } })
                + Part004bTests.InsertRow("Bu", new Dictionary<string, object> { { "Id", 2 }, { "MgrId", 1 }, { "Code", "002" }, { "ExtendedCode", "002" }, { "Name", "支社部門67" } })
                + Part004bTests.InsertRow("KmkAttribute", new Dictionary<string, object> { { "Id", 1 }, { "ProductType", 0 }, { "Pattern", 0 }, { "LinkNumber", 100100 }, { "Name", "経費" }, { "DrCrMode", 1 }, { "ExpansionParameter", 0x10 } })
                + Part004bTests.InsertRow("Kmk", new Dictionary<string, object> { { "Id", 10 }, { "KmkAttributeLinkNumber", 100100 }, { "Code", "101" }, { "ExtendedCode", "101" }, { "Name", "現金67" }, { "DrCrMode", 1 }, { "UseMode", 0 } })
                + Part004bTests.InsertRow("Kmk", new Dictionary<string, object> { { "Id", 11 }, { "KmkAttributeLinkNumber", 100100 }, { "Code", "701" }, { "ExtendedCode", "701" }, { "Name", "消耗品費67" }, { "DrCrMode", 1 }, { "UseMode", 0 } })
                + "UPDATE comp SET bumanagemode = 1, kmkcodelength = 3;",
                (host, callerId) =>
                {
                    // the collation the launcher reads with the company list (the data area as created carries none)
                    host.Manager.LogOnDataArea.Collation = TORMETO.BaseFramework.DatabaseCollationType.JapaneseDictionary;
                    var form = Open<TORMETO.Acc.Client.Journal.A1G0.MainForm>(host, "A1G0", callerId);
                    var errors = new List<string>();
                    // Records any exception and closes the last AllocationBatchSettingDialog still
                    // open, if there is one, so the toolbar click below can return.
                    System.Threading.ThreadExceptionEventHandler failed = (sender, e) => { errors.Add(e.Exception.ToString()); Application.OpenForms.Cast<Form>().LastOrDefault(open => open.GetType().Name == "AllocationBatchSettingDialog")?.Close(); };
                    Application.ThreadException += failed;
                    try
                    {
                        PressKey(form, Keys.F3);
                        Form inputForm = ((TORMETO.Acc.Client.Journal.A1G0.ListController)form.Controller).InputController.InputForm;
                        ((Control)Field(inputForm, "LabeledTextBoxCode")).Text = "0067";
                        ((Control)Field(inputForm, "LabeledTextBoxName")).Text = "部門比67";
                        // 配賦先設定: the department rows (under the row of 会計区分 001) ticked with the mouse, their ratios typed
                        using (var timer = new Timer { Interval = 100 })
                        {
                            timer.Tick += (sender, e) =>
                            {
                                foreach (Form dialog in Application.OpenForms.Cast<Form>().Where(open => open.Modal && open.GetType().Name == "AllocationBatchSettingDialog").ToList())
                                {
                                    // Stopped on the first tick that finds the dialog, so the
                                    // dialog is handled exactly once.
                                    timer.Stop();
                                    var table = (TORMETO.Controls.TormetoTable)Field(dialog, "Table");
                                    // Rows 1 and 2 are the department rows under the row of 会計区分
                                    // 001 at index 0. They get ratios 3 and 1.
                                    foreach (int row in new[] { 1, 2 })
                                    {
                                        System.Drawing.Rectangle check = table.GetCellRectangle(row, "CheckBox");
                                        ClickAt(table, new System.Drawing.Point(check.X + check.Width / 2, check.Y + check.Height / 2));
                                        Part004A1D0Tests.TypeInto(table, row, "Raito", row == 1 ? "3" : "1");
                                        // Commits the ratio typed through TypeInto before the next
                                        // row is ticked.
                                        Assert.True(table.ValidateInputCellValue());
                                    }
                                    // OK is posted, so it runs after this tick returns.
                                    dialog.BeginInvoke(new Action(() => ((Button)Field(dialog, "ButtonOK")).PerformClick()));
                                }
                            };
                            timer.Start();
                            ((ToolStrip)Field(inputForm, "ToolBar")).Items.Cast<ToolStripItem>().Single(item => item.Text == "配賦先設定").PerformClick();
                        }
                        var tableBu = (TORMETO.Controls.TormetoTable)Field(inputForm, "TableBu");
                        var tableKmk = (TORMETO.Controls.TormetoTable)Field(inputForm, "TableKmk");
                        // Counts the inserting row as well as the data rows, so a blank new row
                        // would show as an extra "code:ratio" entry. The expected string proves
                        // there is none.
                        Func<string> destinations = () => string.Join(" ", Enumerable.Range(0, tableBu.DataRowCount + (tableBu.IsInsertingRow ? 1 : 0))
                            .Select(row => tableBu.GetCellValue(row, "BuCode") + ":" + tableBu.GetFormatCellString(row, "RatioBu")));
                        Assert.True(errors.Count == 0, string.Join("\n", errors));
                        // Department codes with their formatted ratios, 3 and 1 shown with two
                        // decimals.
                        Assert.Equal("001:3.00 002:1.00", destinations());

                        // each destination clicked, its account typed into the 配賦先科目 grid and confirmed with Enter
                        // (accountOf clicks the destination's row and gives the rows and the first account its 配賦先科目 grid shows)
                        Func<int, string> accountOf = row =>
                        {
                            // accountOf clicks the destination's MgrCode cell near its left edge.
                            // It returns the account grid's row count and first account code, e.g.
                            // "1 701".
                            System.Drawing.Rectangle code = tableBu.GetCellRectangle(row, "MgrCode");
                            ClickAt(tableBu, new System.Drawing.Point(code.X + 2, code.Y + code.Height / 2));
                            return tableKmk.DataRowCount + " " + tableKmk.GetCellValue(0, "KmkCode");
                        };
                        List<string> texts = AnswerYes(() =>
                        {
                            // For each destination in turn: click it, type its account into the
                            // first line of the 配賦先科目 grid and confirm with Enter.
                            foreach (int row in new[] { 0, 1 })
                            {
                                accountOf(row);
                                Part004A1D0Tests.TypeInto(tableKmk, 0, "KmkCode", row == 0 ? "701" : "101");
                                Part004A1D0Tests.Key(tableKmk, Keys.Enter);
                            }
                            // F12 runs inside the same AnswerYes, so any prompt from the typing or
                            // the save is answered Yes and counted.
                            PressKey(inputForm, Keys.F12);
                        });
                        Assert.True(errors.Count == 0 && texts.Count == 0, string.Join("\n", errors.Concat(texts)));
                        // Reads the single basis back as sorted "BuId:KmkId:ratio" strings. An
                        // entry with KmkId 0 carries a destination's ratio, and one with a KmkId
                        // carries an account with ratio 0.
                        Func<string> saved = () => string.Join(" ", Assert.Single(CPAllocationBasisFactory.Create().Find(callerId, new BEAllocationBasisCondition()).Target)
                            .AllocationBasisEntryList.Select(entry => entry.BuId + ":" + entry.KmkId + ":" + entry.ManualRatio.ToString("0")).OrderBy(entry => entry));
                        // Department 1 has ratio 3 and account 701 (Id 11); department 2 has ratio
                        // 1 and account 101 (Id 10). The strings sort ordinally, so "1:0:3" comes
                        // before "1:11:0".
                        Assert.Equal("1:0:3 1:11:0 2:0:1 2:10:0", saved());

                        // reopened from the list (F2 詳細): each destination shows its account; saved again with a new name
                        texts = Answer("No", () => ((ToolStripMenuItem)Field(inputForm, "FileItemClose")).PerformClick());
                        Assert.True(texts.Count == 0 && !inputForm.Visible, string.Join(" / ", texts));
                        Part004A1D0Tests.Idle();
                        // F2 reopens the saved basis from the list, after Idle.
                        PressKey(form, Keys.F2);
                        // The destinations read back with the ratios typed in the setting dialog.
                        Assert.Equal("001:3.00 002:1.00", destinations());
                        // Each destination shows one account, 701 for the first and 101 for the
                        // second, proving the accounts are kept per destination.
                        Assert.Equal("1 701 / 1 101", accountOf(0) + " / " + accountOf(1));
                        ((Control)Field(inputForm, "LabeledTextBoxName")).Text = "部門比67改";
                        texts = AnswerYes(() => PressKey(inputForm, Keys.F12));
                        Assert.True(errors.Count == 0 && texts.Count == 0, string.Join("\n", errors.Concat(texts)));
                        // The second save with a new name leaves the same four entries, with no
                        // account duplicated or dropped.
                        Assert.Equal("1:0:3 1:11:0 2:0:1 2:10:0", saved());
                    }
                    finally
                    {
                        Application.ThreadException -= failed;
                        CloseAll(host);
                    }
                });
        }

        /// <summary>
        /// A1G0: F3, the code 0002, 会計区分 001 and 002 typed into the destination grid's empty last row (each code and its
        /// ratio 1 with Enter); destination 001 clicked, 701 Enter, Enter past its ratio, 101 Enter typed into the 配賦先科目 grid
        /// and F12: both accounts are saved under 001. Reopened with F2 詳細, destination 002 (no accounts yet) clicked and
        /// 702 Enter typed: the code stays and F12 saves it under 002.
        /// </summary>
        [Fact]
        public void A1G0TakesAccountsUnderADestinationTypedIntoItsGrid()
        {
            // Seeds unit 002 (Mgr Id 2), a 001 department under Mgr 1 and Mgr 2, and accounts 101,
            // 701 and 702 with Ids 10, 11 and 12.
            Part004bTests.InCompany("配賦先科目27", areaUserId =>
                Part004bTests.InsertRow("TrialBalanceHeader", new Dictionary<string, object> { { "Id", 1 }, { "Name", "試算表27" }, { "ProductType", 0 }, { "LayoutPattern", 0 } })
                + Part004bTests.InsertRow("Mgr", new Dictionary<string, object> { { "Id", 2 }, { "Code", "002" }, { "Name", "支店27" } })
                + Part004bTests.InsertRow("Bu", new Dictionary<string, object> { { "Id", 1 }, { "MgrId", 1 }, { "Code", "001" }, { "ExtendedCode", "001" }, { "Name", "本部共通27" } })
                + Part004bTests.InsertRow("Bu", new Dictionary<string, object> { { "Id", 2 }, { "MgrId", 2 }, { "Code", "001" }, { "ExtendedCode", "001" }, { "Name", "支店共通27" } })
                + Part004bTests.InsertRow("KmkAttribute", new Dictionary<string, object> { { "Id", 1 }, { "ProductType", 0 }, { "Pattern", 0 }, { "LinkNumber", 100100 }, { "Name", "経費" }, { "DrCrMode", 1 }, { "ExpansionParameter", 0x10 } })
                + Part004bTests.InsertRow("Kmk", new Dictionary<string, object> { { "Id", 10 }, { "KmkAttributeLinkNumber", 100100 }, { "Code", "101" }, { "ExtendedCode", "101" }, { "Name", "現金27" }, { "DrCrMode", 1 }, { "UseMode", 0 } })
                + Part004bTests.InsertRow("Kmk", new Dictionary<string, object> { { "Id", 11 }, { "KmkAttributeLinkNumber", 100100 }, { "Code", "701" }, { "ExtendedCode", "701" }, { "Name", "消耗品費27" }, { "DrCrMode", 1 }, { "UseMode", 0 } })
                + Part004bTests.InsertRow("Kmk", new Dictionary<string, object> { { "Id", 12 }, { "KmkAttributeLinkNumber", 100100 }, { "Code", "702" }, { "ExtendedCode", "702" }, { "Name", "旅費27" }, { "DrCrMode", 1 }, { "UseMode", 0 } })
                + "UPDATE comp SET kmkcodelength = 3;",
                (host, callerId) =>
                {
                    // the collation the launcher reads with the company list (the data area as created carries none)
                    host.Manager.LogOnDataArea.Collation = TORMETO.BaseFramework.DatabaseCollationType.JapaneseDictionary;
                    var form = Open<TORMETO.Acc.Client.Journal.A1G0.MainForm>(host, "A1G0", callerId);
                    var errors = new List<string>();
                    System.Threading.ThreadExceptionEventHandler failed = (sender, e) => errors.Add(e.Exception.ToString());
                    Application.ThreadException += failed;
                    try
                    {
                        PressKey(form, Keys.F3);
                        Form inputForm = ((TORMETO.Acc.Client.Journal.A1G0.ListController)form.Controller).InputController.InputForm;
                        ((Control)Field(inputForm, "LabeledTextBoxCode")).Text = "0002";
                        ((Control)Field(inputForm, "LabeledTextBoxName")).Text = "人員比27";
                        var tableBu = (TORMETO.Controls.TormetoTable)Field(inputForm, "TableBu");
                        var tableKmk = (TORMETO.Controls.TormetoTable)Field(inputForm, "TableKmk");
                        // Types into the grid's visible cell editor and presses Enter through
                        // Part004A1D0Tests.Key.
                        Action<TORMETO.Controls.TormetoTable, string> typeEnter = (table, text) =>
                        {
                            table.Controls.OfType<TextBox>().Single(box => box.Visible).Text = text;
                            Part004A1D0Tests.Key(table, Keys.Enter);
                        };
                        // Clicks 2 pixels in from the left of the given destination row's MgrCode
                        // cell through ClickAt.
                        Action<int> clickDestination = row =>
                        {
                            System.Drawing.Rectangle code = tableBu.GetCellRectangle(row, "MgrCode");
                            ClickAt(tableBu, new System.Drawing.Point(code.X + 2, code.Y + code.Height / 2));
                        };
                        // Reads the single basis back as sorted "MgrId:KmkId:ratio" strings, keyed
                        // by company unit this time.
                        Func<string> saved = () => string.Join(" ", Assert.Single(CPAllocationBasisFactory.Create().Find(callerId, new BEAllocationBasisCondition()).Target)
                            .AllocationBasisEntryList.Select(entry => entry.MgrId + ":" + entry.KmkId + ":" + entry.ManualRatio.ToString("0")).OrderBy(entry => entry));
                        List<string> texts = AnswerYes(() =>
                        {
                            foreach (string mgr in new[] { "001", "002" })
                            {
                                // Each company unit code is typed into the empty last row at
                                // DataRowCount. Enter moves on to its ratio, which gets 1 and
                                // Enter.
                                Part004A1D0Tests.TypeInto(tableBu, tableBu.DataRowCount, "MgrCode", mgr);
                                Part004A1D0Tests.Key(tableBu, Keys.Enter);
                                typeEnter(tableBu, "1");
                            }
                            // Selects destination 001, so the 配賦先科目 grid below shows its accounts.
                            clickDestination(0);
                            Part004A1D0Tests.TypeInto(tableKmk, 0, "KmkCode", "701");
                            Part004A1D0Tests.Key(tableKmk, Keys.Enter);
                            // The first Enter confirms 701, and the second passes its ratio cell,
                            // which opens the next account line.
                            Part004A1D0Tests.Key(tableKmk, Keys.Enter);
                            typeEnter(tableKmk, "101");
                            Assert.Equal("701 101", tableKmk.GetCellValue(0, "KmkCode") + " " + tableKmk.GetCellValue(1, "KmkCode"));
                            PressKey(inputForm, Keys.F12);
                        });
                        Assert.True(errors.Count == 0 && texts.Count == 0, string.Join("\n", errors.Concat(texts)));
                        // Mgr 1 carries its ratio 1 plus accounts 101 (Id 10) and 701 (Id 11); Mgr
                        // 2 carries only its ratio.
                        Assert.Equal("1:0:1 1:10:0 1:11:0 2:0:1", saved());

                        texts = Answer("No", () => ((ToolStripMenuItem)Field(inputForm, "FileItemClose")).PerformClick());
                        Assert.True(texts.Count == 0 && !inputForm.Visible, string.Join(" / ", texts));
                        Part004A1D0Tests.Idle();
                        // Reopens the saved basis from the list after closing it and calling Idle.
                        PressKey(form, Keys.F2);
                        texts = AnswerYes(() =>
                        {
                            clickDestination(1);
                            // Destination 002 has no accounts yet, so its account grid is empty.
                            Assert.Equal(0, tableKmk.DataRowCount);
                            Part004A1D0Tests.TypeInto(tableKmk, 0, "KmkCode", "702");
                            Part004A1D0Tests.Key(tableKmk, Keys.Enter);
                            // The code typed into the empty grid must still be there after Enter.
                            Assert.Equal("702", tableKmk.GetCellValue(0, "KmkCode"));
                            PressKey(inputForm, Keys.F12);
                        });
                        Assert.True(errors.Count == 0 && texts.Count == 0, string.Join("\n", errors.Concat(texts)));
                        // The earlier entries are unchanged, and account 702 (Id 12) is added
                        // under Mgr 2.
                        Assert.Equal("1:0:1 1:10:0 1:11:0 2:0:1 2:12:0", saved());
                    }
                    finally
                    {
                        Application.ThreadException -= failed;
                        CloseAll(host);
                    }
                });
        }

        /// <summary>
        /// A1G0: F3, 会計区分 001 and 002 typed into the destination grid (each with ratio 1); destination 001 clicked, 701 Enter
        /// and Enter past its ratio in the 配賦先科目 grid, which opens its empty next line; destination 002 clicked, 101 Enter
        /// and Enter past its ratio; destination 001 clicked again and F12: each destination is saved with its account only.
        /// </summary>
        [Fact]
        public void A1G0SavesNoAccountLineTheUserLeftEmpty()
        {
            Part004bTests.InCompany("配賦先科目28", areaUserId =>
                Part004bTests.InsertRow("TrialBalanceHeader", new Dictionary<string, object> { { "Id", 1 }, { "Name", "試算表28" }, { "ProductType", 0 }, { "LayoutPattern", 0 } })
                + Part004bTests.InsertRow("Mgr", new Dictionary<string, object> { { "Id", 2 }, { "Code", "002" }, { "Name", "支店28" } })
                + Part004bTests.InsertRow("Bu", new Dictionary<string, object> { { "Id", 1 }, { "MgrId", 1 }, { "Code", "001" }, { "ExtendedCode", "001" }, { "Name", "本部共通28" } })
                + Part004bTests.InsertRow("Bu", new Dictionary<string, object> { { "Id", 2 }, { "MgrId", 2 }, { "Code", "001" }, { "ExtendedCode", "001" }, { "Name", "支店共通28" } })
                + Part004bTests.InsertRow("KmkAttribute", new Dictionary<string, object> { { "Id", 1 }, { "ProductType", 0 }, { "Pattern", 0 }, { "LinkNumber", 100100 }, { "Name", "経費" }, { "DrCrMode", 1 }, { "ExpansionParameter", 0x10 } })
                + Part004bTests.InsertRow("Kmk", new Dictionary<string, object> { { "Id", 10 }, { "KmkAttributeLinkNumber", 100100 }, { "Code", "101" }, { "ExtendedCode", "101" }, { "Name", "現金28" }, { "DrCrMode", 1 }, { "UseMode", 0 } })
                + Part004bTests.InsertRow("Kmk", new Dictionary<string, object> { { "Id", 11 }, { "KmkAttributeLinkNumber", 100100 }, { "Code", "701" }, { "ExtendedCode", "701" }, { "Name", "消耗品費28" }, { "DrCrMode", 1 }, { "UseMode", 0 } })
                + "UPDATE comp SET kmkcodelength = 3;",
                (host, callerId) =>
                {
                    // Sets the data area collation on the launcher's manager before the program
                    // opens, as the two tests above do.
                    host.Manager.LogOnDataArea.Collation = TORMETO.BaseFramework.DatabaseCollationType.JapaneseDictionary;
                    var form = Open<TORMETO.Acc.Client.Journal.A1G0.MainForm>(host, "A1G0", callerId);
                    var errors = new List<string>();
                    System.Threading.ThreadExceptionEventHandler failed = (sender, e) => errors.Add(e.Exception.ToString());
                    Application.ThreadException += failed;
                    try
                    {
                        PressKey(form, Keys.F3);
                        Form inputForm = ((TORMETO.Acc.Client.Journal.A1G0.ListController)form.Controller).InputController.InputForm;
                        ((Control)Field(inputForm, "LabeledTextBoxCode")).Text = "0028";
                        ((Control)Field(inputForm, "LabeledTextBoxName")).Text = "人員比28";
                        var tableBu = (TORMETO.Controls.TormetoTable)Field(inputForm, "TableBu");
                        var tableKmk = (TORMETO.Controls.TormetoTable)Field(inputForm, "TableKmk");
                        Action<TORMETO.Controls.TormetoTable, string> typeEnter = (table, text) =>
                        {
                            table.Controls.OfType<TextBox>().Single(box => box.Visible).Text = text;
                            Part004A1D0Tests.Key(table, Keys.Enter);
                        };
                        Action<int> clickDestination = row =>
                        {
                            System.Drawing.Rectangle code = tableBu.GetCellRectangle(row, "MgrCode");
                            // the button's press and release as the mouse sends them (the grid takes the focus before it handles the press)
                            foreach (int message in new[] { 0x201, 0x202 })
                            {
                                // Sends the left-button press and release through WndProc, with
                                // wParam 1 for the left button and lParam holding y in the high
                                // word and x in the low word. Example: X 10, Y 20 and Height 16
                                // give x 12 and y 28, so lParam is (28 << 16) | 12. Reading Handle
                                // creates the grid's window if it has none yet.
                                typeof(Control).GetMethod("WndProc", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(tableBu, new object[] { Message.Create(tableBu.Handle, message, (IntPtr)1, (IntPtr)(((code.Y + code.Height / 2) << 16) | (code.X + 2))) });
                            }
                        };
                        List<string> texts = AnswerYes(() =>
                        {
                            // Types the two destinations with ratio 1 each into the empty last
                            // row, as in the previous test.
                            foreach (string mgr in new[] { "001", "002" })
                            {
                                Part004A1D0Tests.TypeInto(tableBu, tableBu.DataRowCount, "MgrCode", mgr);
                                Part004A1D0Tests.Key(tableBu, Keys.Enter);
                                typeEnter(tableBu, "1");
                            }
                            foreach (int row in new[] { 0, 1 })
                            {
                                // Selects the destination whose account is typed into the first
                                // line of the 配賦先科目 grid.
                                clickDestination(row);
                                Part004A1D0Tests.TypeInto(tableKmk, 0, "KmkCode", row == 0 ? "701" : "101");
                                Part004A1D0Tests.Key(tableKmk, Keys.Enter);
                                // The second Enter passes the account's ratio, and the grid starts
                                // an empty new line, asserted through IsInsertingRow.
                                Part004A1D0Tests.Key(tableKmk, Keys.Enter);
                                Assert.True(tableKmk.IsInsertingRow);
                            }
                            // Clicking destination 001 again leaves the empty line still open
                            // under 002 before F12 saves.
                            clickDestination(0);
                            PressKey(inputForm, Keys.F12);
                        });
                        Assert.True(errors.Count == 0 && texts.Count == 0, string.Join("\n", errors.Concat(texts)));
                        // Each unit keeps its ratio and its one account: 701 (Id 11) under Mgr 1
                        // and 101 (Id 10) under Mgr 2. Neither empty line the grid opened becomes
                        // an entry.
                        Assert.Equal("1:0:1 1:11:0 2:0:1 2:10:0", string.Join(" ", Assert.Single(CPAllocationBasisFactory.Create().Find(callerId, new BEAllocationBasisCondition()).Target)
                            .AllocationBasisEntryList.Select(entry => entry.MgrId + ":" + entry.KmkId + ":" + entry.ManualRatio.ToString("0")).OrderBy(entry => entry)));
                    }
                    finally
                    {
                        Application.ThreadException -= failed;
                        CloseAll(host);
                    }
                });
        }
    }
}
