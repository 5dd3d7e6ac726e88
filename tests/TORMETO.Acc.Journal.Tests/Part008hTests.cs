using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using Npgsql;
using TORMETO.BaseFramework;
using TORMETO.BaseFramework.BusinessComponent;
using TORMETO.BaseFramework.Menu;
using TORMETO.Pelrinix.BusinessEntity;
using TORMETO.Pelrinix.ClientProxy;
using TORMETO.Pelrinix.Common;
using Xunit;

namespace TORMETO.Acc.Journal.Tests
{
    /// <summary>
    /// Part 008 (stock reports SA100..) on the PostgreSQL that scripts/start-postgres.sh starts: each report is
    /// launched from the menu into a data area created through the framework, its condition dialog answered, and its rows checked.
    /// </summary>
    public class Part008hTests
    {
        internal static void InDataArea(string sql, Action<string, LauncherHost> test)
        {
            string callerId = Part006Tests.LogOn();
            string name = "r008h" + Guid.NewGuid().ToString("N").Substring(0, 10);
            BusinessEntityResult<BECommonDataArea> created = Part006Tests.Call(callerId, () => new BCCommonDataArea().Create(new BECommonDataAreaSetup
            {
                DataArea = new BECommonDataArea { Name = name, CompanyName = "帳票テスト" },
                TableCatalogFile = "DataArea.catalog",
                ComputerName = Environment.MachineName,
            }));
            Assert.True(created.Status != BusinessStatus.Error, created.ErrorCode + " " + created.ErrorMessage);
            try
            {
                Part006Tests.Call(callerId, () => new BCCommonDataArea().CompleteCreation(name));
                Assert.True(Part006Tests.Call(callerId, () => new BCCommonSession().LogOnDataArea(name)).Status != BusinessStatus.Error);
                using (var connection = new NpgsqlConnection("Host=localhost;Username=tormeto;Password=tormeto;Database=tormeto"))
                {
                    connection.Open();
                    using (var command = new NpgsqlCommand("SET search_path TO \"" + name + "\"; INSERT INTO PelrinixSysInfo VALUES ('帳票テスト', 20240401, 20200101, 0, 13, 6, 13, 4, 4, 4, 13);" + sql, connection))
                    {
                        command.ExecuteNonQuery();
                    }
                }
                using (var host = new LauncherHost(new ApplicationManager()))
                {
                    string error;
                    Assert.True(host.Manager.Startup(out error), error);
                    test(callerId, host);
                }
            }
            finally
            {
                Part006Tests.Call(callerId, () => new BCCommonDataArea().Erase(name));
                Part006Tests.Call(callerId, () => new BCCommonSession().LogOffSystem());
            }
        }

        /// <summary>Launches the program from the menu and answers its condition dialog with its OK button.</summary>
        internal static T LaunchView<T>(LauncherHost host, string programId, string callerId, Action<PelrinixReportConditionDialogBase> answer = null) where T : PelrinixReportViewFormBase
        {
            bool pressed = false;
            var failures = new List<string>();
            ThreadExceptionEventHandler failed = (sender, e) => failures.Add(e.Exception.ToString());
            Application.ThreadException += failed;
            using (var timer = new System.Windows.Forms.Timer { Interval = 50 })
            {
                timer.Tick += (sender, e) =>
                {
                    foreach (Form other in Application.OpenForms.Cast<Form>().Where(f => f.Visible && f.Modal && !(f is PelrinixReportConditionDialogBase)).ToList())
                    {
                        other.Close(); // a message the screen shows while it opens (e.g. no product entered yet)
                    }
                    PelrinixReportConditionDialogBase dialog = Application.OpenForms.OfType<PelrinixReportConditionDialogBase>().FirstOrDefault(f => f.Visible && f.Modal);
                    if (dialog != null)
                    {
                        pressed = true;
                        answer?.Invoke(dialog);
                        dialog.DialogResult = DialogResult.OK;
                    }
                };
                timer.Start();
                IMenuNode node = host.ClientManager.MenuConfig.FindMenuNode(menuNode => menuNode.ProgramId == programId);
                Assert.Equal(ClientLaunchResult.Success, host.LaunchClient(new ClientLaunchInfo { MenuNode = node, CallerId = callerId }));
                T form = Application.OpenForms.OfType<T>().Single();
                for (DateTime deadline = DateTime.Now.AddSeconds(30); !pressed && DateTime.Now < deadline; Thread.Sleep(10))
                {
                    Application.DoEvents();
                }
                timer.Stop();
                Application.ThreadException -= failed;
                Assert.True(failures.Count == 0, string.Join(" / ", failures));
                Assert.True(pressed, programId + ": the condition dialog did not open");
                return form;
            }
        }

        [Fact]
        public void SA100ShowsTheStockByWarehouseAndByProduct()
        {
            InDataArea(
                "INSERT INTO PelrinixEms VALUES (1, '01', '本社倉庫'), (1, '02', '第二倉庫');" +
                "INSERT INTO PelrinixSyohin (SyohinCode, SyohinMei, SyohinKubun1) VALUES ('A1', '商品A1', 'K1'), ('B1', '商品B1', 'K2');" +
                "INSERT INTO PelrinixZaiko (SokoCode, SyohinCode, LotNo, SyohinMei, Tani, Suryo, SuryoKeta, HyokaTanka, TankaKeta) VALUES" +
                " ('01', 'A1', '', '商品A1', '個', 10, 0, 100, 0), ('02', 'A1', '', '商品A1', '個', 30, 0, 100, 0), ('01', 'B1', '', '商品B1', '箱', 5, 0, 50, 0);",
                (callerId, host) =>
                {
                    var form = LaunchView<TORMETO.Pelrinix.Client.Report.SA100.MainForm>(host, "SA100", callerId);
                    var condition = ((PelrinixReportControllerBase<BESA100Condition>)((PelrinixReportViewFormBase)form).ReportController).CurrentCondition;
                    Assert.Equal(KomokuID.KEI_HyoujiKatei1, condition.Order);

                    // the code fields look the product and the warehouse up in the masters
                    var controller = (TORMETO.Pelrinix.Client.Report.SA100.ReportController)((PelrinixReportViewFormBase)form).ReportController;
                    Assert.Equal("商品A1", controller.GetSyohin("A1").sms_mei);
                    Assert.Null(controller.GetSyohin("Z9"));
                    Assert.Equal("第二倉庫", controller.GetSoko("02").ems_str);

                    // warehouse 01 by product; all warehouses ("00") add up; product category K2 only
                    condition.SokoCode = "01";
                    Func<string> rows = () => string.Join(" ", CPSA100Factory.Create().CalculateOutput(callerId, condition).Target.Select(r => r.SokoCode + "/" + r.SyohinCode + "/" + r.GenZaikosu.ToString("0")));
                    Assert.Equal("01/A1/10 01/B1/5", rows());
                    condition.SokoCode = "00";
                    Assert.Equal("00/A1/40 00/B1/5", rows());
                    condition.SelectedSyohinKubun = KomokuID.SyohinKubun1;
                    condition.SyohinKubun = "K2";
                    Assert.Equal("00/B1/5", rows());

                    // by product: its warehouses
                    condition.Order = KomokuID.KEI_HyoujiKatei2;
                    condition.SyohinCode = "A1";
                    Assert.Equal("01/A1/10 02/A1/30", rows());

                    // on the screen: warehouse 01 by product, with the name-2 line of each product
                    condition.Order = KomokuID.KEI_HyoujiKatei1;
                    condition.SokoCode = "01";
                    condition.SelectedSyohinKubun = KomokuID.SyohinCode;
                    condition.SyohinCode = string.Empty;
                    condition.IsSyohinMei2 = true;
                    ((PelrinixReportViewFormBase)form).ReportController.DisplayView();
                    var shown = ((TORMETO.Pelrinix.Client.Report.SA100.ViewDocument)((PelrinixReportViewFormBase)form).ViewDocument).DisplayEntity;
                    Assert.Equal("A1/title A1/name2 B1/title B1/name2", string.Join(" ", shown.Select(r => r.SyohinCode + (r.DataKubun == BESA100.DataKubunType.SyohinTitle ? "/title" : r.DataKubun == BESA100.DataKubunType.SyohinMei2 ? "/name2" : "/other"))));
                    form.Close();
                });
        }
        [Fact]
        public void SA300ShowsTheCarryOverTheSlipsAndTheTotalOfAProduct()
        {
            InDataArea(
                "INSERT INTO PelrinixEms VALUES (1, '01', '本社倉庫');" +
                "INSERT INTO PelrinixZaiko (SokoCode, SyohinCode, LotNo, SyohinMei, Tani, Suryo, SuryoKeta, HyokaTanka, TankaKeta) VALUES ('01', 'A1', '', '商品A1', '個', 25, 0, 100, 0);" +
                "INSERT INTO PelrinixSyuka (DenpyoId, Gyo, DenpyoNo, Syukabi, SyukasakiCode, SokoCode, SyohinCode, LotLimit, Irisu, Hakosu, Suryo, SuryoKeta, Tanka, TankaKeta, Kingaku, Zeigaku) VALUES" +
                " (1, 1, 101, 20240410, 'T1', '01', 'A1', 0, 0, 0, 5, 0, 100, 0, 500, 50), (2, 1, 102, 20240420, 'T1', '01', 'A1', 0, 0, 0, 3, 0, 100, 0, 300, 30);" +
                "INSERT INTO PelrinixHaraidashi (HeaderId, Gyo, DenpyoNo, Nyukabi, SeihinCode, SeihinLotLimit, SokoCodeSeihin, Nyukasu, SuryoKetaSeihin, Haraidashibi, ShizaiCode, ShizaiLotLimit, SokoCodeShizai, Haraidashisu, SuryoKetaShizai, Irisu, GenTanka, TankaKeta) VALUES" +
                " (7, 1, 201, 20240415, 'A1', 0, '01', 10, 0, 20240415, 'B1', 0, '01', 2, 0, 0, 0, 0);",
                (callerId, host) =>
                {
                    var form = LaunchView<TORMETO.Pelrinix.Client.Report.SA300.MainForm>(host, "SA300", callerId);
                    var condition = ((PelrinixReportControllerBase<BESA300Condition>)((PelrinixReportViewFormBase)form).ReportController).CurrentCondition;
                    condition.SelectMode = BESA300.SelectModeType.Syohin;
                    condition.SokoCode = "01";
                    condition.SyohinCode = "A1";
                    condition.CalcDateFrom = new IntDate(20240401);
                    condition.CalcDateTo = new IntDate(20240415);

                    // stock now 25; after the period 3 shipped, so 28 at its end; in it 5 shipped and 10 completed: 23 carried over
                    var rows = CPSA300Factory.Create().CalculateOutput(callerId, condition).Target;
                    Assert.Equal("Kuriko/0/0/23 Meisai/0/5/18 Meisai/10/0/28 Goukei/10/5/28", string.Join(" ", rows.Select(r =>
                        (r.DataKubun == BESA300.DataKubunType.Kuriko ? "Kuriko" : r.DataKubun == BESA300.DataKubunType.Meisai ? "Meisai" : "Goukei")
                        + "/" + r.Nyukasu.ToString("0") + "/" + r.Syukasu.ToString("0") + "/" + r.Zaikosu.ToString("0"))));
                    Assert.True(rows[1].DenpyoSyurui == BESA300.DenpyoSyuruiType.Syu && rows[2].DenpyoSyurui == BESA300.DenpyoSyuruiType.Sir && rows[2].DenpyoShikibetu == 1);

                    // on the screen
                    ((PelrinixReportViewFormBase)form).ReportController.DisplayView();
                    Assert.Equal(4, ((TORMETO.Pelrinix.Client.Report.SA300.ViewDocument)((PelrinixReportViewFormBase)form).ViewDocument).ReportResult.Count);
                    string pdf = System.IO.Path.Combine(System.IO.Path.GetTempPath(), "sa300_" + Guid.NewGuid().ToString("N") + ".pdf");
                    Part008aTests.AssertPdf(((PelrinixReportControllerBase<BESA300Condition>)((PelrinixReportViewFormBase)form).ReportController).OutputToFile(pdf), pdf);
                    Assert.Contains("【期間合計】\n10\n5", PdfText.Read(pdf));
                    System.IO.File.Delete(pdf);
                    form.Close();
                });
        }
    }
}

