using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using TORMETO.Controls;
using TORMETO.Pelrinix.BusinessEntity;
using TORMETO.Pelrinix.Common;
using Xunit;

namespace TORMETO.Acc.Journal.Tests
{
    /// <summary>
    /// Part 008, SA100 (在庫数の照会) launched from the menu: a product with stock control (ZaikoKanri 0, as SA300 reads it)
    /// typed into the product field is accepted by 再計算 (F5), and its stock is shown.
    /// </summary>
    public class Part008SA100Tests
    {
        private static IEnumerable<string> Texts(Control parent)
        {
            return parent.Controls.Cast<Control>().SelectMany(c => new[] { c.Text }.Concat(Texts(c)));
        }

        /// <summary>Presses 再計算 (F5) and returns the messages the screen shows.</summary>
        private static List<string> Recalculate(Form form)
        {
            var messages = new List<string>();
            using (var timer = new Timer { Interval = 50 })
            {
                timer.Tick += (sender, e) =>
                {
                    foreach (Form dialog in Application.OpenForms.Cast<Form>().Where(f => f.Visible && f.Modal).ToList())
                    {
                        messages.Add(dialog.Text + ": " + (dialog.GetType().GetField("msgbox_text", BindingFlags.Instance | BindingFlags.NonPublic)?.GetValue(dialog) ?? string.Join(" ", Texts(dialog))));
                        dialog.Close();
                    }
                };
                timer.Start();
                var bar = (TormetoFunctionBar)typeof(PelrinixReportViewFormBase).GetField("FunctionBar", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(form);
                Assert.True(bar.ProcessFunctionKey(Keys.F5));
                for (DateTime deadline = DateTime.Now.AddSeconds(2); DateTime.Now < deadline; System.Threading.Thread.Sleep(10))
                {
                    Application.DoEvents();
                }
            }
            return messages;
        }

        [Fact]
        public void SA100AcceptsAProductClassRegisteredInTheClassMaster()
        {
            // 商品区分1 is registered in the class master (区分マスター) under its ems_id 12
            Part008hTests.InDataArea(
                "UPDATE PelrinixSysInfo SET SyohinKubunKeta = 2; INSERT INTO PelrinixEms VALUES (1, '01', '本社倉庫'), (12, '21', '食品');" +
                "INSERT INTO PelrinixSyohin (SyohinCode, SyohinMei, MasterKubun, SyohinKubun1, ZaikoKanri) VALUES ('0000000000123', '数字商品', 1, '21', 0);" +
                "INSERT INTO PelrinixZaiko (SokoCode, SyohinCode, LotNo, SyohinMei, Tani, Suryo, SuryoKeta, HyokaTanka, TankaKeta) VALUES ('01', '0000000000123', '', '数字商品', '個', 10, 0, 100, 0);",
                (callerId, host) =>
                {
                    var form = Part008hTests.LaunchView<TORMETO.Pelrinix.Client.Report.SA100.MainForm>(host, "SA100", callerId);
                    ((TormetoLabeledComboBox)form.Controls.Find("LabeledComboBoxCode", true).Single()).ComboBox.SelectedIndex = 0;
                    ((TormetoCodeSet)form.Controls.Find("CodeSetProduct", true).Single()).CodeText = "21";
                    Assert.Empty(Recalculate(form));
                    Assert.Contains("食品", Texts(form));
                    form.Close();
                });
        }

        [Fact]
        public void SA100ShowsTheRemainderColumnsTickedInItsDisplayCondition()
        {
            Part008hTests.InDataArea("", (callerId, host) =>
            {
                var form = Part008hTests.LaunchView<TORMETO.Pelrinix.Client.Report.SA100.MainForm>(host, "SA100", callerId);
                var view = Part008ScreenTests.Grid(form);
                // 表示条件 (F2), 発注残数 and 受注残数 ticked, 設定: both columns are shown
                Assert.Empty(Part008KeysTests.Condition(form, dialog =>
                {
                    var list = Part004bTests.AllControls(dialog).OfType<CheckedListBox>().Single();
                    foreach (string key in new[] { "HachuZansu", "JuchuZansu" })
                    {
                        list.SetItemChecked(list.Items.Cast<TORMETO.Pelrinix.UIParts.ListBox.PelrinixListBoxItem>().ToList().FindIndex(item => item.Key == key), true);
                    }
                }));
                Assert.True(view.HeadColumns["ColHachuZansu"].TextWidth > 0 && view.HeadColumns["ColJuchuZansu"].TextWidth > 0);
                form.Close();
            });
        }

        [Fact]
        public void SA100OffersNeitherPrintNorPdf()
        {
            Part008hTests.InDataArea("", (callerId, host) =>
            {
                var form = Part008hTests.LaunchView<TORMETO.Pelrinix.Client.Report.SA100.MainForm>(host, "SA100", callerId);
                var seen = new List<string>();
                using (var timer = new Timer { Interval = 50 })
                {
                    // anything the keys open is noted and closed
                    timer.Tick += (sender, e) => Application.OpenForms.Cast<Form>().Where(f => f.Visible && f.Modal).ToList().ForEach(f => { seen.Add(f.Text); f.Close(); });
                    timer.Start();
                    // the screen does not print (PrintSupport = false): F9 and F10 are not offered, nor the tool bar's 印刷 and PDF
                    var bar = (TormetoFunctionBar)typeof(PelrinixReportViewFormBase).GetField("FunctionBar", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(form);
                    Assert.False(bar.ProcessFunctionKey(Keys.F9));
                    Assert.False(bar.ProcessFunctionKey(Keys.F10));
                }
                Assert.Empty(seen);
                var tools = Part004bTests.AllControls(form).OfType<ToolStrip>().SelectMany(strip => strip.Items.Cast<ToolStripItem>()).ToList();
                Assert.Contains(tools, item => item.Text == "個別照会" && item.Visible);
                Assert.DoesNotContain(tools, item => (item.Text == "印刷" || item.Text == "PDF") && item.Visible);
                form.Close();
            });
        }

        [Fact]
        public void SA100AcceptsAStockControlledProductAndShowsItsStock()
        {
            Part008hTests.InDataArea(
                "INSERT INTO PelrinixEms VALUES (1, '01', '本社倉庫');" +
                "INSERT INTO PelrinixSyohin (SyohinCode, SyohinMei, MasterKubun, Tani, ZaikoKanri) VALUES ('0000000000123', '数字商品', 1, '個', 0);" +
                "INSERT INTO PelrinixZaiko (SokoCode, SyohinCode, LotNo, SyohinMei, Tani, Suryo, SuryoKeta, HyokaTanka, TankaKeta) VALUES ('01', '0000000000123', '', '数字商品', '個', 10, 0, 100, 0);",
                (callerId, host) =>
                {
                    var form = Part008hTests.LaunchView<TORMETO.Pelrinix.Client.Report.SA100.MainForm>(host, "SA100", callerId);
                    var controller = (PelrinixReportControllerBase<BESA100Condition>)((PelrinixReportViewFormBase)form).ReportController;
                    // by product: the product field is checked on each 再計算
                    controller.CurrentCondition.Order = KomokuID.KEI_HyoujiKatei2;
                    ((PelrinixReportViewFormBase)form).ShowCondition();
                    ((TormetoCodeSet)form.Controls.Find("CodeSetProduct", true).Single()).CodeText = "0000000000123";

                    Assert.Empty(Recalculate(form));
                    var view = ((TORMETO.Pelrinix.UIParts.Table.PelrinixInquiryTable)typeof(PelrinixReportViewFormBase).GetField("PelrinixInquiryTable", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(form)).ViewMain;
                    Assert.True(view.DataRowCount > 0);
                    form.Close();
                });
        }
    }
}
