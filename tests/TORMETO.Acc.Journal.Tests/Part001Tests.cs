using System;
using System.Linq;
using System.Windows.Forms;
using TORMETO.BaseFramework;
using TORMETO.BaseFramework.Menu;
using Xunit;

namespace TORMETO.Acc.Journal.Tests
{
    /// <summary>A main form the launcher can create by its type name.</summary>
    public class Part001TestMainForm : Form, IClientProcess
    {
        public readonly ClientProcessInfo Info = new ClientProcessInfo();
        public Guid ClientGuid { get { return Info.ClientGuid; } set { Info.ClientGuid = value; } }
        public string ProgramId { get { return Info.ProgramId; } set { Info.ProgramId = value; } }
        public IClientCallReceiver CallReceiver { get { return Info.CallReceiver; } set { Info.CallReceiver = value; } }
        public string CallerId { get { return Info.CallerId; } set { Info.CallerId = value; } }
    }

    public class Part001Tests
    {
        private class RecordingManager : ApplicationManager
        {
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

            protected override void OnClientStartChecking(ClientStartingEventArgs e)
            {
                if (e.TargetNode.ProgramId == this.Blocked)
                {
                    e.LaunchResult = ClientLaunchResult.AbortLaunch;
                }
            }
        }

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
        public void StartupReadsTheShippedMenuAndLaunchesMainFormsByTypeName()
        {
            var manager = new AbortingManager { Blocked = "X002" };
            using (var host = new LauncherHost(manager))
            {
                string error;
                Assert.True(manager.Startup(out error), error);
                IMenuNode a250 = host.ClientManager.MenuConfig.FindMenuNode(node => node.ProgramId == "A250");
                Assert.Equal("TORMETO.Acc.Journal", a250.AssemblyName);
                Assert.Equal("TORMETO.Acc.Client.Journal.A250.MainForm", a250.MainFormType);

                ClientExecutionEventArgs ended = null;
                host.ClientEnded += (sender, e) => ended = e;

                Assert.Equal(ClientLaunchResult.AbortLaunch, host.LaunchClient(new ClientLaunchInfo { MenuNode = TestNode("X002") }));
                Assert.False(host.ClientManager.ExistsActiveClients());

                Assert.Equal(ClientLaunchResult.Success, host.LaunchClient(new ClientLaunchInfo { MenuNode = TestNode("X001"), CallerId = "LogOnId=1" }));
                var form = Application.OpenForms.OfType<Part001TestMainForm>().Single();
                Assert.Equal("X001", form.ProgramId);
                Assert.Equal("LogOnId=1", form.CallerId);
                Assert.Same(host, form.CallReceiver);
                Assert.True(host.ClientManager.ExistsActiveClient("X001"));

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
                host.ClientManager.MenuConfig.MenuItems.Add(TestNode("X003"));
                host.LaunchClient(new ClientLaunchInfo { MenuNode = TestNode("X001"), CallerId = "LogOnId=1;ProgramId=X001" });
                var parent = Application.OpenForms.OfType<Part001TestMainForm>().Single();
                ClientNotifyEventArgs received = null;
                parent.Info.NotifyUpdate += (sender, e) => received = e;

                Assert.Equal(ClientLaunchResult.NotFound, parent.Info.LaunchClient("ZZZZ", null, false));
                Assert.Equal(ClientLaunchResult.Success, parent.Info.LaunchClient("X003", "kick", true));
                var child = Application.OpenForms.OfType<Part001TestMainForm>().Single(form => form.ProgramId == "X003");
                Assert.Equal("kick", child.Info.InvocationState);
                Assert.Equal("X001", child.Info.SourceProgramId);
                Assert.Equal("X003", CallerIdSettings.Parse(child.CallerId)["ProgramId"]);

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
                host.PostRequest(Guid.Empty, ClientRequestType.CloseProcess, DialogResult.Yes);
                host.PostRequest(Guid.Empty, ClientRequestType.NOTIFY_SUBMIT, DialogResult.No);
                Assert.Equal(new[] { ClientRequestType.CloseProcess, ClientRequestType.ApplicationActivate, ClientRequestType.NOTIFY_SUBMIT, ClientRequestType.ApplicationExit },
                    manager.Requests.Select(request => request.RequestType).ToArray());
                Assert.Equal(DialogResult.Yes, manager.Requests[1].RequestState);

                host.Show();
                host.LaunchClient(new ClientLaunchInfo { MenuNode = TestNode("X001") });
                var client = Application.OpenForms.OfType<Part001TestMainForm>().Single();
                FormClosingEventHandler refuse = (sender, e) => e.Cancel = true;
                client.FormClosing += refuse;
                host.Exit();
                Assert.True(host.Visible);
                Assert.True(host.ClientManager.ExistsActiveClients());

                client.FormClosing -= refuse;
                host.Exit();
                Assert.False(host.ClientManager.ExistsActiveClients());
            }
        }
    }
}
