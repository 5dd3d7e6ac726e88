using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Npgsql;
using TORMETO.BaseFramework;
using TORMETO.BaseFramework.BusinessComponent;
using TORMETO.BaseFramework.Menu;
using TORMETO.Pelrinix.BusinessEntity;
using TORMETO.OutputTools;
using TORMETO.Pelrinix.Common;
using Xunit;

namespace TORMETO.Acc.Journal.Tests
{
    /// <summary>
    /// Part 008 (report programs) on the PostgreSQL that scripts/start-postgres.sh starts: the report is
    /// launched from the menu into a data area created through the framework (config/Acc20/DataArea.catalog
    /// holds the report tables) and printed to PDF through its own controller. Compiled once the data-area
    /// helpers of Part006Tests (LogOn) are in, as for Part003Tests (define PART008_DB until then).
    /// </summary>
    public class Part008Tests
    {
        private static void Execute(string schema, string sql)
        {
            using (var connection = new NpgsqlConnection("Host=localhost;Username=tormeto;Password=tormeto;Database=tormeto"))
            {
                connection.Open();
                using (var command = new NpgsqlCommand("SET search_path TO \"" + schema + "\"; " + sql, connection))
                {
                    command.ExecuteNonQuery();
                }
            }
        }

        /// <summary>
        /// Launches a report from the menu as the launcher does, then lets the view form open its condition
        /// dialog (OnShown, unless the saved condition says LoadOnInit) and presses its OK button, as the user
        /// does; the report is then calculated and shown.
        /// </summary>
        internal static T Launch<T>(LauncherHost host, string programId, string callerId) where T : PelrinixReportViewFormBase
        {
            IMenuNode node = host.ClientManager.MenuConfig.FindMenuNode(menuNode => menuNode.ProgramId == programId);
            bool pressed = false;
            using (var timer = new Timer { Interval = 50 })
            {
                timer.Tick += (sender, e) =>
                {
                    PelrinixReportConditionDialogBase dialog = Application.OpenForms.OfType<PelrinixReportConditionDialogBase>().FirstOrDefault(f => f.Visible && f.Modal);
                    if (dialog != null)
                    {
                        pressed = true;
                        AllControls(dialog).OfType<Button>().First(b => b.Text == "OK").PerformClick();
                    }
                };
                timer.Start();
                Assert.Equal(ClientLaunchResult.Success, host.LaunchClient(new ClientLaunchInfo { MenuNode = node, CallerId = callerId }));
                T form = Application.OpenForms.OfType<T>().Single();
                DateTime deadline = DateTime.Now.AddSeconds(30);
                while (!pressed && DateTime.Now < deadline)
                {
                    Application.DoEvents();
                    System.Threading.Thread.Sleep(10);
                }
                timer.Stop();
                Assert.True(pressed, programId + ": the condition dialog did not open");
                return form;
            }
        }

        private static System.Collections.Generic.IEnumerable<Control> AllControls(Control parent)
        {
            foreach (Control child in parent.Controls)
            {
                yield return child;
                foreach (Control grandChild in AllControls(child))
                {
                    yield return grandChild;
                }
            }
        }

        [Fact]
        public void HP400PrintsTheRankDistributionOfTheSalesToPdf()
        {
            string callerId = Part006Tests.LogOn();
            string name = "r" + Guid.NewGuid().ToString("N").Substring(0, 12);
            BusinessEntityResult<BECommonDataArea> created = Part006Tests.Call(callerId, () => new BCCommonDataArea().Create(new BECommonDataAreaSetup
            {
                DataArea = new BECommonDataArea { Name = name, CompanyName = "帳票テスト" },
                TableCatalogFile = "DataArea.catalog",
                ComputerName = Environment.MachineName,
            }));
            Assert.True(created.Status != BusinessStatus.Error, created.ErrorCode + " " + created.ErrorMessage);
            string pdf = Path.Combine(Path.GetTempPath(), name + ".pdf");
            try
            {
                Part006Tests.Call(callerId, () => new BCCommonDataArea().CompleteCreation(created.Target.Name));
                Assert.True(Part006Tests.Call(callerId, () => new BCCommonSession().LogOnDataArea(created.Target.Name)).Status != BusinessStatus.Error);
                int from = (int)IntDate.Today.AddMonths(-1);
                Execute(created.Target.Name,
                    "INSERT INTO PelrinixSysInfo VALUES ('帳票テスト', " + from + ", 0, 0, 13, 13, 13, 4, 4, 4, 13);" +
                    "INSERT INTO PelrinixABCRank VALUES (1, 70), (6, 90), (9, 100);" +
                    "INSERT INTO PelrinixUriage VALUES (1, 1, " + from + ", 'T1', 'S1', 7000, 0), (2, 1, " + from + ", 'T1', 'S2', 2000, 0), (3, 1, " + from + ", 'T2', 'S3', 1000, 0);");

                using (var host = new LauncherHost(new ApplicationManager()))
                {
                    string error;
                    Assert.True(host.Manager.Startup(out error), error);
                    var form = Launch<TORMETO.Pelrinix.Client.Report.HP400.MainForm>(host, "HP400", callerId);
                    var controller = (PelrinixReportControllerBase<BEHP400Condition>)((PelrinixReportViewFormBase)form).ReportController;
                    Assert.NotNull(controller.ViewDocument);
                    controller.CurrentCondition.ABCType = ABCType.ShohinBetsu;
                    controller.CurrentCondition.ABCKikanTaisyo = ABCKikan.Now;

                    BusinessEntityResult<BEOutput> result = controller.OutputToFile(pdf);

                    Assert.True(result.Status == BusinessStatus.Ok, result.ErrorMessage);
                    Assert.True(result.Target.ExistData);
                    Assert.True(new FileInfo(pdf).Length > 0);
                    form.Close();
                }
            }
            finally
            {
                File.Delete(pdf);
                Part006Tests.Call(callerId, () => new BCCommonDataArea().Erase(created.Target.Name));
                Part006Tests.Call(callerId, () => new BCCommonSession().LogOffSystem());
            }
        }
    }
}
