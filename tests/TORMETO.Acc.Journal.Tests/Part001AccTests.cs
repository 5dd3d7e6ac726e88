using System;
using System.Collections.Generic;
using System.Linq;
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
    [Collection("Part001 launcher log-on")]
    public class Part001AccTests : IClassFixture<Part001Company>
    {
        /// <summary>AccAppManager as Program.Main starts it, recording the programs the launcher is asked to start.</summary>
        private class RecordingAccAppManager : AccAppManager
        {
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
            var user = new BECommonSystemUser("Acc20") { UserId = Part006Tests.AdminId };
            user.AppUserLevel = SystemUserLevel.AppAdmin;
            typeof(ApplicationManager).GetProperty("LogOnUser").SetValue(manager, user);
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
                Open(manager, host, Node("AG10"), Node("AA40"));
                Assert.True(manager.LogOnAreaUser.IsAreaAdmin);
                string[] shown = host.MenuNodes.Select(node => node.ProgramId).ToArray();
                Assert.Contains("A250", shown);
                Assert.Contains("AG10", shown);
                // AB61 needs a managed licence or a customer contract; AA40 only a SaaS user.
                Assert.DoesNotContain("AB61", shown);
                Assert.DoesNotContain("AA40", shown);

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
                    ApplicationInfo.Edition = "Hyper";
                    manager.LogOnDataArea.GroupCompanyType = GroupCompanyType.Subsidiary;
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
                Open(manager, host, Node("XS01", "%SEGMENT2%別の予算"));
                var comp = CPCompFactory.Create().GetCache(m_Company.CallerId).Target;
                string segment2 = comp.SegmentSettings?.Segment2Setting.Name;
                Assert.Equal((string.IsNullOrEmpty(segment2) ? "セグメント２" : segment2) + "別の予算",
                    manager.GetProgramName(host.MenuNodes.Single(node => node.ProgramId == "XS01")));
                Assert.Equal("仕訳帳入力", manager.GetProgramName(host.MenuNodes.Single(node => node.ProgramId == "A250")));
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
                    Assert.Equal(ClientLaunchResult.Success, host.LaunchClient(new ClientLaunchInfo { MenuNode = Node("X001") }));
                    ClientLaunchResult result = ClientLaunchResult.Success;
                    // AA40 refuses to start while another program runs.
                    Assert.Single(Part001Tests.AnswerDialogs(() => result = host.LaunchClient(new ClientLaunchInfo { MenuNode = Node("AA40") })));
                    Assert.Equal(ClientLaunchResult.AbortLaunch, result);

                    Application.OpenForms.OfType<Part001TestMainForm>().Single().Close();
                    Assert.Equal(ClientLaunchResult.Success, host.LaunchClient(new ClientLaunchInfo { MenuNode = Node("AA40") }));
                    // While AA40 runs, nothing else starts.
                    Assert.Single(Part001Tests.AnswerDialogs(() => result = host.LaunchClient(new ClientLaunchInfo { MenuNode = Node("X002") })));
                    Assert.Equal(ClientLaunchResult.AbortLaunch, result);

                    // Outside Hyper no program runs alone.
                    ApplicationInfo.Edition = "Standard";
                    Assert.Equal(ClientLaunchResult.Success, host.LaunchClient(new ClientLaunchInfo { MenuNode = Node("X002") }));
                }
                finally
                {
                    ApplicationInfo.Edition = "Standard";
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
            int areaUserId = logOn.AreaUser.Id;
            var daReserve = new TORMETO.Acc.DataAccess.DAReserve();
            var reserve = new TORMETO.Acc.BusinessEntity.BEReserve { Code = "P001", Name = "p001家賃", ScheduledDate = IntDate.Today };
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
                    Part001Tests.AnswerDialogs(host.Exit);
                    Assert.Contains("A1D1", manager.Started);
                    Assert.True(host.Visible);
                }
            }
            finally
            {
                Part006Tests.Call(callerId, () => daReserve.Delete(reserve.Id));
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
                List<string> dialogs = Part001Tests.AnswerDialogs(host.Exit);
                Assert.Empty(dialogs);
                Assert.False(host.Visible);
            }
        }
    }
}
