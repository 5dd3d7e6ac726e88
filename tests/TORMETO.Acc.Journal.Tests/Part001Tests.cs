/*
 * Tests the launcher and its application managers end to end against a PostgreSQL database.
 * Covered are refusal of the launcher's log-on without a purchased licence, display of a log-on
 * error, the first log-on on a brand-new database, creating and opening a company, menu filtering
 * by user level, edition and licence, launching main forms by type name, calls and replies between
 * clients, and the notices started when the launcher closes. A shared fixture creates one company
 * with the administrator's log-on, and both test classes sit in a collection that runs without
 * parallel tests. AnswerDialogs closes the modal dialogs the launcher shows, so a test is not held
 * up by them.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.IO;
using System.Windows.Forms;
using TORMETO.Acc;
using TORMETO.Acc.ClientProxy;
using TORMETO.BaseFramework;
using TORMETO.BaseFramework.BusinessComponent;
using TORMETO.BaseFramework.ClientProxy;
using TORMETO.BaseFramework.Menu;
using Xunit;

namespace TORMETO.Acc.Journal.Tests
{
    /// <summary>A main form the launcher can create by its type name.</summary>
    public class Part001TestMainForm : Form, IClientProcess
    {
        /// <summary>
        /// Each property forwards to Info, so whatever the launcher assigns lands in Info, where
        /// the tests read it.
        /// </summary>
        public readonly ClientProcessInfo Info = new ClientProcessInfo();
        public Guid ClientGuid { get { return Info.ClientGuid; } set { Info.ClientGuid = value; } }
        public string ProgramId { get { return Info.ProgramId; } set { Info.ProgramId = value; } }
        public IClientCallReceiver CallReceiver { get { return Info.CallReceiver; } set { Info.CallReceiver = value; } }
        public string CallerId { get { return Info.CallerId; } set { Info.CallerId = value; } }
    }

    /// <summary>
    /// A company created through the framework, logged on by the administrator, shared by the AccAppManager tests
    /// (the launcher's own log-on is refused without a purchased licence).
    /// </summary>
    public sealed class Part001Company : IDisposable
    {
        public readonly string CallerId;
        public readonly BECommonDataArea DataArea;

        public Part001Company()
        {
            // Every later framework call of the fixture is made with this caller id.
            CallerId = Part006Tests.LogOn();
            BusinessEntityResult<BECommonDataArea> created = CPCommonDataAreaFactory.Create().Create(CallerId, new BECommonDataAreaSetup
            {
                DataArea = new BECommonDataArea { CompanyName = "p001会社" },
                TableCatalogFile = "DataArea.catalog",
                ComputerName = Environment.MachineName,
            });
            // A failed creation reports its error code and message in the assertion text.
            Assert.True(created.Status == BusinessStatus.Success, created.ErrorCode + " " + created.ErrorMessage);
            // The area is only usable after its creation is completed by name; DataArea keeps the
            // completed area.
            DataArea = CPCommonDataAreaFactory.Create().CompleteCreation(CallerId, created.Target.Name).Target;
            // The company information an accounting area carries (no program here registers it).
            Part006Tests.Call(CallerId, () => new BCCommonSession().LogOnDataArea(DataArea.Name));
            // The company's term runs from yesterday to a year ahead, so today lies inside it.
            Part006Tests.Call(CallerId, () => new TORMETO.Acc.DataAccess.DAComp().Insert(new TORMETO.Acc.BusinessEntity.BEComp
            {
                Id = 1, Code = "0001", Name = "p001会社", FormalName = "p001会社", StartDate = IntDate.Today.AddDays(-1), EndDate = IntDate.Today.AddDays(364),
            }));
        }

        /// <summary>
        /// Teardown runs in reverse: the area is logged off before it is erased, and the system
        /// log-off comes last.
        /// </summary>
        public void Dispose()
        {
            Part006Tests.Call(CallerId, () => new BCCommonSession().LogOffDataArea());
            Part006Tests.Call(CallerId, () => new BCCommonDataArea().Erase(DataArea.Name));
            Part006Tests.Call(CallerId, () => new BCCommonSession().LogOffSystem());
        }
    }

    /// <summary>The launcher logs on as a main client, which the framework refuses while an administrator client
    /// (the other parts' tests) is logged on: these tests run alone.</summary>
    [CollectionDefinition("Part001 launcher log-on", DisableParallelization = true)]
    public class Part001LogOnCollection
    {
    }

    [Collection("Part001 launcher log-on")]
    public class Part001Tests : IClassFixture<Part001Company>
    {
        private readonly Part001Company m_Company;

        public Part001Tests(Part001Company company)
        {
            m_Company = company;
        }

        [Fact]
        public void ProgramPermissionsAreReadThroughTheClientProxyForTheLoggedOnAreaUser()
        {
            // Permissions are read for the user of the logged-on area, so the area is logged on
            // first.
            Part006Tests.Call(m_Company.CallerId, () => new BCCommonSession().LogOnDataArea(m_Company.DataArea.Name));
            // The caller id is a list of key=value settings separated by semicolons; the program
            // id is appended to it.
            var info = new ClientProcessInfo { ProgramId = "A210", CallerId = m_Company.CallerId + ";ProgramId=A210" };
            // The area's administrator is denied nothing in a program of the menu; a program the system does not know is refused.
            Assert.True(info.HasPermission("save"));
            Assert.Throws<TormetoBCException>(() => info.HasPermission("save", "ZZ99"));
        }

        /// <summary>Runs the action and answers (closes) every dialog the launcher shows meanwhile; returns their captions and texts.</summary>
        internal static List<string> AnswerDialogs(Action action)
        {
            // Timer ticks arrive on the UI thread only while messages are pumped, which the modal
            // loop of a dialog does, so each tick closes whatever modal dialogs are open. The
            // timer is disposed when the action returns.
            var captions = new List<string>();
            using (var timer = new Timer { Interval = 100 })
            {
                timer.Tick += (sender, e) =>
                {
                    // The list is copied first because closing a form changes
                    // Application.OpenForms while it is being enumerated.
                    foreach (Form dialog in Application.OpenForms.Cast<Form>().Where(form => form.Modal).ToList())
                    {
                        // Mono's message box keeps its text in a field of its own.
                        object text = dialog.GetType().GetField("msgbox_text", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance)?.GetValue(dialog);
                        captions.Add(dialog.Text + ": " + text);
                        dialog.Close();
                    }
                };
                timer.Start();
                action();
            }
            return captions;
        }

        private class RecordingManager : ApplicationManager
        {
            /// <summary>
            /// Every request is recorded before the base class handles it, including requests the
            /// launcher posts from other requests.
            /// </summary>
            public readonly System.Collections.Generic.List<ClientRequestEventArgs> Requests = new System.Collections.Generic.List<ClientRequestEventArgs>();

            protected override void OnClientRequestPosted(ClientRequestEventArgs e)
            {
                this.Requests.Add(e);
                base.OnClientRequestPosted(e);
            }
        }

        private class AbortingManager : ApplicationManager
        {
            public string Blocked;

            /// <summary>
            /// Only the Blocked program is aborted; any other launch keeps its default result.
            /// </summary>
            protected override void OnClientStartChecking(ClientStartingEventArgs e)
            {
                if (e.TargetNode.ProgramId == this.Blocked)
                {
                    e.LaunchResult = ClientLaunchResult.AbortLaunch;
                }
            }
        }

        /// <summary>
        /// The node names this test assembly and Part001TestMainForm, so the launcher creates that
        /// form by its type name.
        /// </summary>
        private static MenuItemNode TestNode(string programId)
        {
            return new MenuItemNode(programId)
            {
                ProgramId = programId,
                Caption = "テスト",
                AssemblyName = typeof(Part001TestMainForm).Assembly.GetName().Name,
                MainFormType = typeof(Part001TestMainForm).FullName,
            };
        }

        [Fact]
        public void TheLauncherRefusesTheLogOnWhileTheEditionHasNoPurchasedLicence()
        {
            Part006Tests.EnsureSystem();
            var manager = new ApplicationManager();
            using (var host = new LauncherHost(manager))
            {
                string error;
                Assert.True(manager.Startup(out error), error);
                bool loggedOn = true;
                // The refusal is reported in a dialog, so the log-on runs inside AnswerDialogs;
                // exactly one dialog is expected and no user is recorded.
                List<string> dialogs = AnswerDialogs(() => loggedOn = host.LogOn(Part006Tests.AdminId, Part006Tests.AdminPassword));
                // The framework refuses a main client while the edition has no purchased licence (the stand-ins never grant one).
                Assert.False(loggedOn);
                Assert.Single(dialogs);
                Assert.Null(manager.LogOnUser);
            }
        }

        /// <summary>Types the user and password into the launcher's log-on boxes and clicks ログオン; returns the dialogs shown.</summary>
        private static List<string> ClickLogOn(LauncherHost host, string userId, string password)
        {
            // The first two text boxes in depth-first order are taken to be the user and password
            // boxes.
            List<Control> controls = Descendants(host).ToList();
            List<TextBox> boxes = controls.OfType<TextBox>().ToList();
            boxes[0].Text = userId;
            boxes[1].Text = password;
            Button logOn = controls.OfType<Button>().Single(button => button.Text == "ログオン");
            return AnswerDialogs(logOn.PerformClick);
        }

        private static IEnumerable<Control> Descendants(Control parent)
        {
            // Depth-first pre-order: each control comes before its own descendants.
            foreach (Control child in parent.Controls)
            {
                yield return child;
                foreach (Control grandChild in Descendants(child))
                {
                    yield return grandChild;
                }
            }
        }

        [Fact]
        public void TheLauncherShowsAFrameworkExceptionOfTheLogOnAndStaysOpen()
        {
            Part006Tests.EnsureSystem();
            using (var host = new LauncherHost(new AccAppManager()))
            {
                string error;
                Assert.True(host.Manager.Startup(out error), error);
                host.Show();
                // An empty user id is refused by the framework with a single dialog, after which
                // the launcher stays open and its log-on button is enabled again.
                List<string> dialogs = ClickLogOn(host, "", "");
                Assert.Contains("ユーザーIDが指定されていません", Assert.Single(dialogs));
                Assert.False(host.IsDisposed);
                Assert.True(Descendants(host).OfType<Button>().Single(button => button.Text == "ログオン").Enabled);
            }
        }

        [Fact]
        public void TheFirstLogOnOnANewDatabaseSetsUpTheSystemAreaAndReachesTheLicenceCheck()
        {
            // The framework reads its database settings once a process: the new database gets an application domain of its own.
            string database = "tormeto_p001_" + Guid.NewGuid().ToString("N").Substring(0, 8);
            const string Server = "Host=localhost;Username=tormeto;Password=tormeto;Database=";
            // The settings are copied to a temporary file, with the ApplicationDatabase setting's
            // value replaced by the new database name; ${1} keeps the opening tag.
            string settings = Path.Combine(Path.GetTempPath(), database + ".xml");
            File.WriteAllText(settings, System.Text.RegularExpressions.Regex.Replace(File.ReadAllText(ApplicationConfigReader.SettingsPath),
                "(<setting name=\"ApplicationDatabase\">)[^<]*", "${1}" + database));
            // The new database is created through a connection to the existing "tormeto" database.
            ExecuteSql(Server + "tormeto", "CREATE DATABASE " + database + " TEMPLATE template0 ENCODING 'UTF8'");
            // The new domain gets the current setup, and the settings path reaches it through
            // SetData before the callback runs.
            AppDomain domain = AppDomain.CreateDomain(database, null, AppDomain.CurrentDomain.SetupInformation);
            try
            {
                domain.SetData(ApplicationConfigReader.SettingsFileDataName, settings);
                domain.DoCallBack(FirstLogOnInThisDomain);
                // The callback leaves "ok" or a description of what went wrong in the domain's
                // data.
                Assert.Equal("ok", domain.GetData("result"));
            }
            finally
            {
                AppDomain.Unload(domain);
                // The other domain's windows made its X error handler the process's, and unloading frees it: this domain's is put back.
                Type x11 = typeof(Form).Assembly.GetType("System.Windows.Forms.XplatUIX11");
                // When no handler is stored, nothing is restored.
                object handler = x11.GetField("ErrorHandler", System.Reflection.BindingFlags.Static | System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Public).GetValue(null);
                if (handler != null)
                {
                    x11.GetMethod("XSetErrorHandler", System.Reflection.BindingFlags.Static | System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Public).Invoke(null, new[] { handler });
                }
                // Pooled connections keep sessions on the database open, so the pools are cleared
                // before it is dropped; FORCE ends any sessions that remain.
                Npgsql.NpgsqlConnection.ClearAllPools();
                ExecuteSql(Server + "tormeto", "DROP DATABASE " + database + " WITH (FORCE)");
                File.Delete(settings);
            }
        }

        /// <summary>
        /// Runs inside the other domain and returns its outcome as a string rather than through
        /// assertions.
        /// </summary>
        private static void FirstLogOnInThisDomain()
        {
            string result;
            using (var host = new LauncherHost(new AccAppManager()))
            {
                string error;
                host.Manager.Startup(out error);
                host.Show();
                List<string> dialogs = ClickLogOn(host, "p001first", "p001-Pass!");
                // The status is read with a caller id that carries only the computer name. The
                // result is the first problem found: a startup error, then dialogs other than a
                // single one with the expected code, then a disposed launcher or a missing system
                // area, system information or administrator, otherwise "ok".
                BISystemStatusResult status = Part006Tests.Call("ComputerName=" + Environment.MachineName,
                    () => new BCCommonSystem().CheckSystemInitialStatus(new BECommonSystemStatus { AppAlias = "Acc20" }));
                // The system area and the first administrator are set up; the licence check then refuses the main client.
                result = error != null ? error
                    : dialogs.Count != 1 || !dialogs[0].Contains("BCSES300305") ? string.Join(" / ", dialogs)
                    : host.IsDisposed || !(status.SystemAreaFound && status.AppSystemInfoFound && status.AppAdminOriginalFound) ? "not set up"
                    : "ok";
            }
            // This domain's pools are cleared too, so its connections do not keep the database in
            // use when it is dropped.
            Npgsql.NpgsqlConnection.ClearAllPools();
            AppDomain.CurrentDomain.SetData("result", result);
        }

        /// <summary>
        /// Each statement runs on a connection of its own with no explicit transaction, which
        /// PostgreSQL requires for CREATE DATABASE and DROP DATABASE.
        /// </summary>
        private static void ExecuteSql(string connectionString, string sql)
        {
            using (var connection = new Npgsql.NpgsqlConnection(connectionString))
            using (var command = new Npgsql.NpgsqlCommand(sql, connection))
            {
                connection.Open();
                command.ExecuteNonQuery();
            }
        }

        [Fact]
        public void ACompanyCreatedFromTheLauncherIsCompletedAndOpensWithItsMenu()
        {
            var manager = new ApplicationManager();
            using (var host = new LauncherHost(manager))
            {
                string error;
                Assert.True(manager.Startup(out error), error);
                // The administrator's log-on (the launcher's own is refused without a licence).
                manager.CallerId = Part006Tests.LogOn();
                string name = null;
                // CreateDataArea returns null when it fails; the dialogs it showed go into the
                // failure message.
                List<string> dialogs = AnswerDialogs(() => name = host.CreateDataArea("p001テスト会社"));
                Assert.True(name != null, string.Join(" ", dialogs));
                try
                {
                    // The new area is listed as valid, can be selected, and logs on the
                    // administrator with a menu that includes A230.
                    Assert.Equal(DataAreaStatus.Valid, manager.AvailableDataAreas.Single(area => area.Name == name).Status);
                    Assert.True(host.SelectDataArea(name));
                    Assert.Equal(name, manager.LogOnDataArea.Name);
                    Assert.Equal(Part006Tests.AdminId, manager.LogOnAreaUser.UserId);
                    Assert.Contains(host.MenuNodes, node => node.ProgramId == "A230");
                }
                finally
                {
                    // Teardown matches the fixture's: area log-off, erasure of the area, system
                    // log-off.
                    Part006Tests.Call(manager.CallerId, () => new TORMETO.BaseFramework.BusinessComponent.BCCommonSession().LogOffDataArea());
                    Part006Tests.Call(manager.CallerId, () => new TORMETO.BaseFramework.BusinessComponent.BCCommonDataArea().Erase(name));
                    Part006Tests.Call(manager.CallerId, () => new TORMETO.BaseFramework.BusinessComponent.BCCommonSession().LogOffSystem());
                }
            }
        }

        [Fact]
        public void StartupReadsTheShippedMenuAndLaunchesMainFormsByTypeName()
        {
            var manager = new AbortingManager { Blocked = "X002" };
            using (var host = new LauncherHost(manager))
            {
                string error;
                Assert.True(manager.Startup(out error), error);
                // The node read from the shipped menu carries the assembly name and main form type
                // the launcher starts A230 by.
                IMenuNode a230 = host.ClientManager.MenuConfig.FindMenuNode(node => node.ProgramId == "A230");
                Assert.Equal("TORMETO.Acc.Journal", a230.AssemblyName);
                Assert.Equal("TORMETO.Acc.Client.Journal.A250.MainForm", a230.MainFormType);

                ClientExecutionEventArgs ended = null;
                host.ClientEnded += (sender, e) => ended = e;

                // An aborted launch leaves no active client.
                Assert.Equal(ClientLaunchResult.AbortLaunch, host.LaunchClient(new ClientLaunchInfo { MenuNode = TestNode("X002") }));
                Assert.False(host.ClientManager.ExistsActiveClients());

                // The launched form receives its program id, the caller id and the launcher as its
                // call receiver.
                Assert.Equal(ClientLaunchResult.Success, host.LaunchClient(new ClientLaunchInfo { MenuNode = TestNode("X001"), CallerId = "LogOnId=1" }));
                var form = Application.OpenForms.OfType<Part001TestMainForm>().Single();
                Assert.Equal("X001", form.ProgramId);
                Assert.Equal("LogOnId=1", form.CallerId);
                Assert.Same(host, form.CallReceiver);
                Assert.True(host.ClientManager.ExistsActiveClient("X001"));

                // Closing the form ends its client, and ClientEnded reports its program id.
                form.Close();
                Assert.False(host.ClientManager.ExistsActiveClients());
                Assert.Equal("X001", ended.ClientInfo.ProgramId);
            }
        }

        [Fact]
        public void ClientsLaunchedFromAClientGetTheirStateAndReportBackToTheirSource()
        {
            var manager = new ApplicationManager();
            using (var host = new LauncherHost(manager))
            {
                string error;
                Assert.True(manager.Startup(out error), error);
                // X003 is added to the menu so that a client can launch it; ZZZZ is not in the
                // menu, which gives NotFound.
                host.ClientManager.MenuConfig.MenuItems.Add(TestNode("X003"));
                host.LaunchClient(new ClientLaunchInfo { MenuNode = TestNode("X001"), CallerId = "LogOnId=1;ProgramId=X001" });
                var parent = Application.OpenForms.OfType<Part001TestMainForm>().Single();
                ClientNotifyEventArgs received = null;
                parent.Info.NotifyUpdate += (sender, e) => received = e;

                Assert.Equal(ClientLaunchResult.NotFound, parent.Info.LaunchClient("ZZZZ", null, false));
                Assert.Equal(ClientLaunchResult.Success, parent.Info.LaunchClient("X003", "kick", true));
                var child = Application.OpenForms.OfType<Part001TestMainForm>().Single(form => form.ProgramId == "X003");
                // The child receives the state passed at launch and the program id of the client
                // that launched it.
                Assert.Equal("kick", child.Info.InvocationState);
                Assert.Equal("X001", child.Info.SourceProgramId);
                // The child's caller id has its own program id in place of the parent's.
                Assert.Equal("X003", CallerIdSettings.Parse(child.CallerId)["ProgramId"]);

                // The child's callback raises NotifyUpdate on the parent with the child's program
                // id and the state passed.
                child.Info.CallbackClient("done");
                Assert.Equal("X003", received.SourceProgramId);
                Assert.Equal("done", received.State);

                child.Close();
                parent.Close();
            }
        }

        [Fact]
        public void ClientRepliesBecomeActivateOrExitRequestsAndTheLauncherStaysWhileAClientRefusesToClose()
        {
            var manager = new RecordingManager();
            using (var host = new LauncherHost(manager))
            {
                string error;
                Assert.True(manager.Startup(out error), error);
                // Each posted reply is followed by a request the launcher makes from it:
                // CloseProcess answered Yes leads to ApplicationActivate carrying Yes, and
                // NOTIFY_SUBMIT answered No leads to ApplicationExit.
                host.PostRequest(Guid.Empty, ClientRequestType.CloseProcess, DialogResult.Yes);
                host.PostRequest(Guid.Empty, ClientRequestType.NOTIFY_SUBMIT, DialogResult.No);
                Assert.Equal(new[] { ClientRequestType.CloseProcess, ClientRequestType.ApplicationActivate, ClientRequestType.NOTIFY_SUBMIT, ClientRequestType.ApplicationExit },
                    manager.Requests.Select(request => request.RequestType).ToArray());
                Assert.Equal(DialogResult.Yes, manager.Requests[1].RequestState);

                host.Show();
                host.LaunchClient(new ClientLaunchInfo { MenuNode = TestNode("X001") });
                var client = Application.OpenForms.OfType<Part001TestMainForm>().Single();
                // While the client cancels its own closing, Exit leaves the launcher visible and
                // the client active.
                FormClosingEventHandler refuse = (sender, e) => e.Cancel = true;
                client.FormClosing += refuse;
                host.Exit();
                Assert.True(host.Visible);
                Assert.True(host.ClientManager.ExistsActiveClients());

                // Once the handler is removed, the second Exit closes the client.
                client.FormClosing -= refuse;
                host.Exit();
                Assert.False(host.ClientManager.ExistsActiveClients());
            }
        }
    }

    [Collection("Part001 launcher log-on")]
    public class Part001AccTests : IClassFixture<Part001Company>
    {
        /// <summary>AccAppManager as Program.Main starts it, recording the programs the launcher is asked to start.</summary>
        private class RecordingAccAppManager : AccAppManager
        {
            /// <summary>
            /// Each program the launcher checks is recorded before the base class decides whether
            /// it starts.
            /// </summary>
            public readonly List<string> Started = new List<string>();

            protected override void OnClientStartChecking(ClientStartingEventArgs e)
            {
                this.Started.Add(e.TargetNode.ProgramId);
                base.OnClientStartChecking(e);
            }
        }

        private readonly Part001Company m_Company;

        public Part001AccTests(Part001Company company)
        {
            m_Company = company;
        }

        private static MenuItemNode Node(string programId, string caption = "テスト")
        {
            return new MenuItemNode(programId)
            {
                ProgramId = programId,
                Caption = caption,
                AssemblyName = typeof(Part001TestMainForm).Assembly.GetName().Name,
                MainFormType = typeof(Part001TestMainForm).FullName,
            };
        }

        /// <summary>
        /// Starts the launcher with AccAppManager as Program.Main does, takes the administrator's log-on and selects the
        /// company (data-area change, menu, company state, data-area ready); returns the dialogs shown.
        /// </summary>
        private List<string> Open(AccAppManager manager, LauncherHost host, params MenuItemNode[] extraNodes)
        {
            string error;
            Assert.True(manager.Startup(out error), error);
            host.ClientManager.MenuConfig.MenuItems.AddRange(extraNodes);
            manager.CallerId = m_Company.CallerId;
            // LogOnUser is assigned through reflection, not a plain assignment, with the
            // administrator's id and the AppAdmin level.
            var user = new BECommonSystemUser("Acc20") { UserId = Part006Tests.AdminId };
            user.AppUserLevel = SystemUserLevel.AppAdmin;
            typeof(ApplicationManager).GetProperty("LogOnUser").SetValue(manager, user);
            // The company's area is added to the available list so that SelectDataArea can find it
            // by name.
            manager.AvailableDataAreas.Add(m_Company.DataArea);
            bool selected = false;
            List<string> dialogs = Part001Tests.AnswerDialogs(() => selected = host.SelectDataArea(m_Company.DataArea.Name));
            Assert.True(selected, string.Join(" ", dialogs));
            return dialogs;
        }

        [Fact]
        public void AreaAdminProgramsShowOnlyToAreaAdminsAndLicenceGatedProgramsStayHidden()
        {
            var manager = new AccAppManager();
            using (var host = new LauncherHost(manager))
            {
                // AG10 and AA40 are added to the shipped menu, both pointing at the test form.
                Open(manager, host, Node("AG10"), Node("AA40"));
                Assert.True(manager.LogOnAreaUser.IsAreaAdmin);
                string[] shown = host.MenuNodes.Select(node => node.ProgramId).ToArray();
                Assert.Contains("A230", shown);
                Assert.Contains("AG10", shown);
                // AB61 needs a managed licence or a customer contract; AA40 only a SaaS user.
                Assert.DoesNotContain("AB61", shown);
                Assert.DoesNotContain("AA40", shown);

                // With program level 1, EvaluateMenu no longer includes AG10.
                manager.LogOnAreaUser.ProgramLevel = 1;
                Assert.DoesNotContain(manager.EvaluateMenu(), node => node.ProgramId == "AG10");
            }
        }

        [Fact]
        public void HyperHidesGroupProgramsFromSubsidiariesOnly()
        {
            var manager = new AccAppManager();
            using (var host = new LauncherHost(manager))
            {
                Open(manager, host, Node("AA10"), Node("AA30"));
                try
                {
                    // Edition is global state, so the finally block puts "Standard" back for later
                    // tests.
                    ApplicationInfo.Edition = "Hyper";
                    manager.LogOnDataArea.GroupCompanyType = GroupCompanyType.Subsidiary;
                    // For a subsidiary both programs are dropped; for a parent both are shown.
                    Assert.DoesNotContain(manager.EvaluateMenu(), node => node.ProgramId == "AA10" || node.ProgramId == "AA30");
                    manager.LogOnDataArea.GroupCompanyType = GroupCompanyType.Parent;
                    Assert.Equal(2, manager.EvaluateMenu().Count(node => node.ProgramId == "AA10" || node.ProgramId == "AA30"));
                }
                finally
                {
                    ApplicationInfo.Edition = "Standard";
                }
            }
        }

        [Fact]
        public void CompanyStateTellsWhetherTodayIsInTheTerm()
        {
            var manager = new AccAppManager();
            using (var host = new LauncherHost(manager))
            {
                Open(manager, host);
                // A term running from yesterday to today contains today and reads "今期"; once it
                // ends yesterday, the label reads "期間外" in the out-of-period style.
                var area = new BECommonDataArea { Name = "x", CompanyTermStart = (int)IntDate.Today.AddDays(-1), CompanyTermEnd = (int)IntDate.Today };
                CompanyStateItem state = manager.CreateCompanyState(area);
                Assert.Equal(CompanyStateLabelStyle.Standard, state.LabelStyle);
                Assert.Equal("今期", state.Text);
                area.CompanyTermEnd = (int)IntDate.Today.AddDays(-1);
                state = manager.CreateCompanyState(area);
                Assert.Equal(CompanyStateLabelStyle.OutOfPeriod, state.LabelStyle);
                Assert.Equal("期間外", state.Text);
            }
        }

        [Fact]
        public void SegmentPlaceholdersInCaptionsBecomeTheCompanysSegmentNames()
        {
            var manager = new AccAppManager();
            using (var host = new LauncherHost(manager))
            {
                // The placeholder becomes the company's segment 2 name, or "セグメント２" when none is
                // set; a caption without a placeholder is returned unchanged.
                Open(manager, host, Node("XS01", "%SEGMENT2%別の予算"));
                var comp = CPCompFactory.Create().GetCache(m_Company.CallerId).Target;
                string segment2 = comp.SegmentSettings?.Segment2Setting.Name;
                Assert.Equal((string.IsNullOrEmpty(segment2) ? "セグメント２" : segment2) + "別の予算",
                    manager.GetProgramName(host.MenuNodes.Single(node => node.ProgramId == "XS01")));
                Assert.Equal("現金出納帳入力", manager.GetProgramName(host.MenuNodes.Single(node => node.ProgramId == "A230")));
            }
        }

        [Fact]
        public void HyperStandaloneProgramsRunOnlyAlone()
        {
            var manager = new AccAppManager();
            using (var host = new LauncherHost(manager))
            {
                string error;
                Assert.True(manager.Startup(out error), error);
                try
                {
                    ApplicationInfo.Edition = "Hyper";
                    // X001 is left running so that AA40 finds another program open.
                    Assert.Equal(ClientLaunchResult.Success, host.LaunchClient(new ClientLaunchInfo { MenuNode = Node("X001") }));
                    ClientLaunchResult result = ClientLaunchResult.Success;
                    // AA40 refuses to start while another program runs.
                    Assert.Single(Part001Tests.AnswerDialogs(() => result = host.LaunchClient(new ClientLaunchInfo { MenuNode = Node("AA40") })));
                    Assert.Equal(ClientLaunchResult.AbortLaunch, result);

                    Application.OpenForms.OfType<Part001TestMainForm>().Single().Close();
                    // With the other form closed, AA40 starts.
                    Assert.Equal(ClientLaunchResult.Success, host.LaunchClient(new ClientLaunchInfo { MenuNode = Node("AA40") }));
                    // While AA40 runs, nothing else starts.
                    Assert.Single(Part001Tests.AnswerDialogs(() => result = host.LaunchClient(new ClientLaunchInfo { MenuNode = Node("X002") })));
                    Assert.Equal(ClientLaunchResult.AbortLaunch, result);

                    // Outside Hyper no program runs alone.
                    ApplicationInfo.Edition = "Standard";
                    // Under "Standard" X002 starts even while AA40 runs.
                    Assert.Equal(ClientLaunchResult.Success, host.LaunchClient(new ClientLaunchInfo { MenuNode = Node("X002") }));
                }
                finally
                {
                    ApplicationInfo.Edition = "Standard";
                    // Every test form still open is closed, so later tests start with none.
                    foreach (Form form in Application.OpenForms.OfType<Part001TestMainForm>().ToList())
                    {
                        form.Close();
                    }
                }
            }
        }

        [Fact]
        public void ClosingWithAReserveSlipDueStartsTheReserveNoticeAndKeepsTheLauncherOpen()
        {
            string callerId = m_Company.CallerId;
            BICommonLogOnDataAreaResult logOn = Part006Tests.Call(callerId, () => new BCCommonSession().LogOnDataArea(m_Company.DataArea.Name));
            // The area user's id is needed to link that user to the reserve slip.
            int areaUserId = logOn.AreaUser.Id;
            var daReserve = new TORMETO.Acc.DataAccess.DAReserve();
            var reserve = new TORMETO.Acc.BusinessEntity.BEReserve { Code = "P001", Name = "p001家賃", ScheduledDate = IntDate.Today };
            // The area user gets a ReserveAnnounce setting of 3, and the reserve slip is scheduled
            // for today and assigned to that user.
            Part006Tests.Call(callerId, () => new TORMETO.Acc.DataAccess.DAAccAreaUser().Insert(new TORMETO.Acc.BusinessEntity.BEAccAreaUser { Id = areaUserId, ReserveAnnounce = 3 }));
            Part006Tests.Call(callerId, () => daReserve.Insert(reserve));
            Part006Tests.Call(callerId, () => daReserve.InsertUser(new TORMETO.Acc.BusinessEntity.BEReserveUser { ReserveId = reserve.Id, AreaUserId = areaUserId }));
            try
            {
                var manager = new RecordingAccAppManager();
                using (var host = new LauncherHost(manager))
                {
                    Open(manager, host);
                    host.Show();
                    // Closing the launcher starts A1D1 but not AB51, since no bank data is
                    // waiting, and the launcher stays visible.
                    Part001Tests.AnswerDialogs(host.Exit);
                    Assert.Contains("A1D1", manager.Started);
                    Assert.DoesNotContain("AB51", manager.Started);
                    Assert.True(host.Visible);
                    // The programs started on closing are closed before the launcher is disposed.
                    CloseClients(host);
                }
            }
            finally
            {
                // Only the reserve slip is deleted afterwards.
                Part006Tests.Call(callerId, () => daReserve.Delete(reserve.Id));
            }
        }

        [Fact]
        public void ClosingWithBankDataWaitingAndTheUsersConfirmationOnStartsTheBankDataNotice()
        {
            // A fresh folder becomes the receive path through the environment variable; the
            // previous value is kept so it can be restored.
            string folder = Path.Combine(Path.GetTempPath(), "p001_eb_" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(folder);
            string saved = Environment.GetEnvironmentVariable(TORMETO.EBTool.EBNextRegistry.ReceivePathVariable);
            Environment.SetEnvironmentVariable(TORMETO.EBTool.EBNextRegistry.ReceivePathVariable, folder);
            string profilePath = null;
            try
            {
                // A data file and an .eof file with the same base name are placed in the folder.
                File.WriteAllText(Path.Combine(folder, "ZediBkst_20240401093000.xml"), "<Document />");
                File.WriteAllText(Path.Combine(folder, "ZediBkst_20240401093000.eof"), string.Empty);
                var manager = new RecordingAccAppManager();
                using (var host = new LauncherHost(manager))
                {
                    Open(manager, host);
                    // Opening the company does not start AB51; it is only started on closing.
                    Assert.DoesNotContain("AB51", manager.Started);
                    // The user asked to be told of bank data waiting (AB50's confirmation setting in the area's profile).
                    profilePath = Path.Combine(manager.MakeProfileFolderPath(Part006Tests.AdminId, true), m_Company.DataArea.Name, "UserProfile.config");
                    Directory.CreateDirectory(Path.GetDirectoryName(profilePath));
                    // The setting is written to the profile file the manager reads for this user
                    // and area.
                    using (var profile = new ProfileSettings(profilePath))
                    {
                        profile.Sections["AB50"].Entries["ReceiveConfirm"].SetBool(true);
                        profile.Save();
                    }
                    host.Show();
                    Part001Tests.AnswerDialogs(host.Exit);
                    Assert.Contains("AB51", manager.Started);
                    Assert.True(host.Visible);
                    CloseClients(host);
                }
            }
            finally
            {
                // The environment variable, the folder and the profile file are restored or
                // removed even when an assertion fails.
                Environment.SetEnvironmentVariable(TORMETO.EBTool.EBNextRegistry.ReceivePathVariable, saved);
                Directory.Delete(folder, true);
                if (profilePath != null)
                {
                    File.Delete(profilePath);
                }
            }
        }

        private static void CloseClients(LauncherHost host)
        {
            // Every open form except the launcher is closed.
            foreach (Form form in Application.OpenForms.Cast<Form>().Where(form => form != host).ToList())
            {
                form.Close();
            }
        }

        [Fact]
        public void ClosingWithNoReserveNoticeDueAndNoBankDataClosesTheLauncher()
        {
            var manager = new AccAppManager();
            using (var host = new LauncherHost(manager))
            {
                Open(manager, host);
                host.Show();
                // With nothing due, closing shows no dialog and hides the launcher.
                List<string> dialogs = Part001Tests.AnswerDialogs(host.Exit);
                Assert.Empty(dialogs);
                Assert.False(host.Visible);
            }
        }
    }
}
