using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using TORMETO.Controls;
using TORMETO.Pelrinix.BusinessEntity;
using TORMETO.Pelrinix.Common;
using TORMETO.Pelrinix.UIParts.OutputCondition;
using TORMETO.UITools;
using Xunit;

namespace TORMETO.Acc.Journal.Tests
{
    /// <summary>
    /// Part 008, the keys and output ranges of the reports (issue 47) and their shared filters (issue 48), through the report's own
    /// condition dialog as the launcher opens it: an item is computed from the line's own value or its master's, or refused with the
    /// report's message on the screen.
    /// </summary>
    public class Part008KeysTests
    {
        /// <summary>
        /// Presses F2 (条件) on the report, lets <paramref name="answer"/> fill its condition dialog, presses OK and returns the
        /// messages that open while the report calculates (each is closed).
        /// </summary>
        internal static List<string> Condition(Form form, Action<PelrinixReportConditionDialogBase> answer)
        {
            var seen = new List<string>();
            var answered = new HashSet<Form>();
            using (var timer = new Timer { Interval = 50 })
            {
                timer.Tick += (sender, e) =>
                {
                    foreach (Form dialog in Application.OpenForms.Cast<Form>().Where(f => f.Visible && f.Modal && !(f is WaitDialog) && !answered.Contains(f)).ToList())
                    {
                        answered.Add(dialog);
                        var condition = dialog as PelrinixReportConditionDialogBase;
                        if (condition != null)
                        {
                            answer(condition);
                            condition.BeginInvoke(new Action(Part004bTests.AllControls(condition).OfType<Button>().First(b => b.Text == "OK").PerformClick));
                            continue;
                        }
                        seen.Add(Convert.ToString(dialog.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance)?.GetValue(dialog)));
                        dialog.BeginInvoke(new Action(dialog.Close));
                    }
                };
                timer.Start();
                Assert.True(Part004bTests.AllControls(form).OfType<TormetoFunctionBar>().Single().ProcessFunctionKey(Keys.F2));
            }
            return seen;
        }

        /// <summary>The output range row <paramref name="index"/> of the dialog set to the item and codes, as the user picks and types them.</summary>
        internal static void Range(Control dialog, int index, KomokuID id, string from, string to)
        {
            PelrinixMultiOutputRangeRow row = Part004bTests.AllControls(dialog).OfType<PelrinixMultiOutputRange>().Single().GetRow(index);
            row.SelectID = id;
            row.FromCodeText = from;
            row.ToCodeText = to;
        }

        [Fact]
        public void S320001SaysOnTheScreenThatARangeOnAWarehouseIsRefused()
        {
            Part008Tests.InDataArea(20260401, Part008OutputKeysTests.Seed("purchase-stock-dec.txt"), (callerId, host, pdf) =>
            {
                var form = Part008Tests.LaunchView<PelrinixReportViewFormBase>(host, "S320001", callerId);
                // the orders hold no warehouse: a range on it is refused with the report's message, not an empty screen
                Assert.Equal(new[] { "発注一覧表は範囲を指定できません。" }, Condition(form, dialog => Range(dialog, 0, KomokuID.Soko, "01", "01")));
                // and so is its print
                Assert.Equal(new[] { ": 発注一覧表は範囲を指定できません。" }, Part008OutputKeysTests.Press(form, Keys.F10, pdf));
                form.Close();
            });
        }
    }
}