/*
 * Two tests cover the purchase-side advance payment balance report. They seed suppliers and
 * advance movements into a data area, dating most movements five days before today. The first test
 * reuses Part008BalanceTests' private CalculateAndCopy through reflection to run menu, calculation
 * and copy, and checks the title of a BalanceOutput built from the form's controller. The second
 * test answers the modal condition dialog from a UI timer while F7 is processed, then polls the
 * controller's targets. Both read BalanceFormBase's private m_Controller field by reflection, so
 * renaming that field breaks them. The xUnit collection attribute keeps these tests from running
 * in parallel with others in the same named collection.
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using TORMETO.Controls;
using TORMETO.Pelrinix.BusinessEntity;
using TORMETO.BaseFramework;
using TORMETO.BaseFramework.Menu;
using TORMETO.Pelrinix.Client.Report.Balance;
using TORMETO.Pelrinix.Common;
using TORMETO.OutputTools;
using TORMETO.UITools;
using Xunit;

namespace TORMETO.Acc.Journal.Tests
{
    /// <summary>
    /// Part 008's S7B00 前払金残高表: the Balance family on the purchase side (仕入先ごとの前払金, PelrinixKariMaeIdo with
    /// SystemKubun 1), opened from the launcher's menu.
    /// </summary>
    [Collection("Part008b report log-on")]
    public class Part008S7B00Tests
    {
        [Fact]
        public void S7B00ShowsEachSuppliersAdvancePaymentBalanceUnderItsTitle()
        {
            // The date is today minus five days, as a yyyymmdd integer; the 20240115 row is the
            // one written before the period.
            int inside = (int)IntDate.Today.AddDays(-5);
            Part008b2Tests.InDataArea(
                "INSERT INTO PelrinixShiresaki (ShiresakiCode, ShiresakiMei1) VALUES ('000001', '一番商事'), ('000002', '二番工業');" +
                // 前払金: 000001 paid 300 before the period, 100 moved to 買掛金 and 50 to 未払金 in it; 000002 paid 400 in it.
                // The sales side's 前受金 of 000002 (SystemKubun 0) is another account and stays out.
                "INSERT INTO PelrinixKariMaeIdo VALUES (1, 1, 20240115, 1, 7001, 0, '000001', 300, NULL, NULL), (2, 1, " + inside + ", 1, 7001, 1, '000001', 100, NULL, NULL)," +
                " (3, 1, " + inside + ", 1, 7001, 2, '000001', 50, NULL, NULL), (4, 1, " + inside + ", 1, 7001, 0, '000002', 400, NULL, NULL)," +
                " (5, 1, " + inside + ", 0, 7001, 0, '000002', 999, NULL, NULL);",
                (callerId, host, pdf) =>
                {
                    // The callback receives the S7B00 form and checks the title only.
                    Action<TORMETO.Pelrinix.Client.Report.S7B00.MainForm> print = form =>
                    {
                        // The output controller the screen uses titles the purchase side's report (printing itself is H7B00's test).
                        BalanceControllerBase controller = (BalanceControllerBase)typeof(BalanceFormBase).GetField("m_Controller", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(form);
                        var output = new BalanceOutput(form, null, controller.ClientProcessInfo, controller.SysInfo, controller.Condition, controller.Targets);
                        Assert.Equal("前払金残高表", output.Title);
                    };
                    // Part008BalanceTests' menu → 集計開始 → copy of the shown rows.
                    string[] lines = (string[])typeof(Part008BalanceTests).GetMethod("CalculateAndCopy", BindingFlags.Static | BindingFlags.NonPublic)
                        .MakeGenericMethod(typeof(TORMETO.Pelrinix.Client.Report.S7B00.MainForm)).Invoke(null, new object[] { host, "S7B00", callerId, print });
                    // carried over, 前払金, 買掛金振替, 未払金振替, 返金, 振替合計, 差引残高 (000001: 300 - 100 - 50; 000002: 400).
                    Assert.Contains("一番商事", lines[lines.Length - 2]);
                    // The last two lines are the two suppliers. Fields are tab-separated, the
                    // first one is skipped, and each value is trimmed of spaces and quotes.
                    Assert.Equal(new[] { "300", "0", "100", "50", "0", "150", "150" }, lines[lines.Length - 2].Split('\t').Skip(1).Select(v => v.Trim().Trim('"')).ToArray());
                    // 000002's own 999 movement does not appear, so only its 400 payment is left.
                    Assert.Equal(new[] { "0", "400", "0", "0", "0", "0", "400" }, lines[lines.Length - 1].Split('\t').Skip(1).Select(v => v.Trim().Trim('"')).ToArray());
                });
        }

        [Fact]
        public void S7B00ConditionDialogKeepsTheSupplierRangeAndTheDepartmentGroup()
        {
            int inside = (int)IntDate.Today.AddDays(-5);
            Part008b2Tests.InDataArea(
                // 主部門: 000001 and 000003 001 (in group G1), 000002 002
                "INSERT INTO PelrinixShiresaki (ShiresakiCode, ShiresakiMei1, SyuBumon) VALUES ('000001', '一番商事', '001'), ('000002', '二番工業', '002'), ('000003', '三番物産', '001');" +
                "INSERT INTO PelrinixBumonGroup VALUES (1, 'G1', '東日本'); INSERT INTO PelrinixBumonGroupBumon VALUES (1, '001');" +
                "INSERT INTO PelrinixKariMaeIdo VALUES (1, 1, " + inside + ", 1, 7001, 0, '000001', 400, 'T1', NULL), (2, 1, " + inside + ", 1, 7001, 0, '000002', 500, 'T1', NULL)," +
                " (3, 1, " + inside + ", 1, 7001, 0, '000003', 300, 'T2', NULL), (4, 1, " + inside + ", 1, 7001, 0, '000003', 200, 'T1', NULL);",
                (callerId, host, pdf) =>
                {
                    var form = Part008Tests.Launch<TORMETO.Pelrinix.Client.Report.S7B00.MainForm>(host, "S7B00", callerId);
                    BalanceControllerBase controller = (BalanceControllerBase)typeof(BalanceFormBase).GetField("m_Controller", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(form);
                    // The flag makes the dialog get filled once, even if the timer ticks again
                    // while OK is being handled.
                    bool answered = false;
                    using (var timer = new System.Windows.Forms.Timer { Interval = 50 })
                    {
                        // The timer ticks on the UI thread while the condition dialog is shown
                        // modally, and that is how the dialog gets answered.
                        timer.Tick += (sender, e) =>
                        {
                            BalanceConditionDialog dialog = Application.OpenForms.OfType<BalanceConditionDialog>().FirstOrDefault(f => f.Visible);
                            if (dialog == null || answered)
                            {
                                return;
                            }
                            answered = true;
                            // 部門グループ G1; 出力範囲: 取引先 000002-000003
                            Part008KeysTests.BumonGroup(dialog, "G1", 0);
                            Part008KeysTests.Range(dialog, 0, KomokuID.TorihikisakiCode, "000002", "000003");
                            Part004bTests.AllControls(dialog).OfType<Button>().First(b => b.Text == "OK").PerformClick();
                        };
                        timer.Start();
                        // F7 opens the condition dialog. The loop then pumps messages until the
                        // controller has target rows or 30 seconds pass; on timeout, the
                        // assertions below fail.
                        Assert.True(Part004bTests.AllControls(form).OfType<TormetoFunctionBar>().Single().ProcessFunctionKey(Keys.F7));
                        DateTime deadline = DateTime.Now.AddSeconds(30);
                        while (!controller.Targets.Any() && DateTime.Now < deadline)
                        {
                            Application.DoEvents();
                            Thread.Sleep(10);
                        }
                    }
                    // This checks that the timer really found and filled the dialog.
                    Assert.True(answered);
                    // 000003 alone (000001 is out of the range, 000002's 主部門 out of the group)
                    Assert.Equal("10/000003/500 40//500", string.Join(" ", controller.Targets.Select(r => (int)r.DataKubun + "/" + r.TorihikisakiCode + "/" + r.SashihikiZandaka.ToString("0"))));
                    form.Close();
                });
        }
    }
}
