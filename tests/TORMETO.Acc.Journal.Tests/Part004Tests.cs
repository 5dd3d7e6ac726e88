using System.Linq;
using System.Windows.Forms;
using TORMETO.BaseFramework;
using TORMETO.BaseFramework.Menu;
using Xunit;

namespace TORMETO.Acc.Journal.Tests
{
    public class Part004Tests
    {
        private static LauncherHost StartHost()
        {
            var host = new LauncherHost(new ApplicationManager());
            string error;
            Assert.True(host.Manager.Startup(out error), error);
            return host;
        }

        private static T Launch<T>(LauncherHost host, string programId) where T : Form
        {
            IMenuNode node = host.ClientManager.MenuConfig.FindMenuNode(menuNode => menuNode.ProgramId == programId);
            Assert.Equal(ClientLaunchResult.Success, host.LaunchClient(new ClientLaunchInfo { MenuNode = node, CallerId = "LogOnId=1;ProgramId=" + programId }));
            return Application.OpenForms.OfType<T>().Single();
        }

        [Fact]
        public void AB51NoticeStaysOpenUntilBankDataReceivingReports()
        {
            using (var host = StartHost())
            {
                var notice = Launch<TORMETO.Acc.Client.Journal.AB51.MainForm>(host, "AB51");

                host.NotifyUpdate(new ClientProcessInfo { ProgramId = "A210" }, new[] { "AB51" }, null);
                Assert.False(notice.IsDisposed);

                host.NotifyUpdate(new ClientProcessInfo { ProgramId = "AB50" }, new[] { "AB51" }, null);
                Assert.True(notice.IsDisposed);
                Assert.False(host.ClientManager.ExistsActiveClients());
            }
        }
    }
}
