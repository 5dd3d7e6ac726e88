#if PART008_DB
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
                    IMenuNode node = host.ClientManager.MenuConfig.FindMenuNode(menuNode => menuNode.ProgramId == "HP400");
                    Assert.Equal(ClientLaunchResult.Success, host.LaunchClient(new ClientLaunchInfo { MenuNode = node, CallerId = callerId }));
                    var form = Application.OpenForms.OfType<TORMETO.Pelrinix.Client.Report.HP400.MainForm>().Single();
                    var controller = (PelrinixReportControllerBase<BEHP400Condition>)((PelrinixReportViewFormBase)form).ReportController;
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
#endif
