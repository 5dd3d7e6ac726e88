using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using TORMETO.Acc.BusinessEntity;
using TORMETO.BaseFramework.Menu;
using TORMETO.Controls;
using Xunit;

namespace TORMETO.Acc.Journal.Tests
{
    /// <summary>
    /// Part 004: N810 (出納帳 - キャッシュ・フロー調整仕訳), opened from the launcher's menu in a company
    /// made by Part004N310Tests' setup.
    /// </summary>
    public class Part004N810Tests
    {
        private static readonly Type N310Tests = typeof(Part004N310Tests);

        private static void InCompany(string companyName, Action<LauncherHost, string> test)
        {
            N310Tests.GetMethod("InCompany", BindingFlags.NonPublic | BindingFlags.Static).Invoke(null, new object[] { companyName, test });
        }

        private static void PumpUntil(Func<bool> done)
        {
            N310Tests.GetMethod("PumpUntil", BindingFlags.NonPublic | BindingFlags.Static).Invoke(null, new object[] { done });
        }

        private static object Field(object target, string name)
        {
            return N310Tests.GetMethod("Field", BindingFlags.NonPublic | BindingFlags.Static).Invoke(null, new object[] { target, name });
        }

        /// <summary>Types <paramref name="text"/> into the cell as the user does (focus, editor text, then the next cell commits it).</summary>
        private static void TypeInto(TormetoView table, int row, string cellName, string text)
        {
            Assert.True(table.SetCellFocus(row, cellName), cellName);
            TextBox editor = table.Controls.OfType<TextBox>().Single(t => t.Visible);
            editor.Text = text;
            Assert.True(table.ValidateInputCellValue(), cellName + " " + text);
        }

        /// <summary>Closes the form as the user does (nothing is left to register) and checks it is gone.</summary>
        private static void Close(Form form)
        {
            List<string> dialogs = Part001Tests.AnswerDialogs(() => N310Tests.GetMethod("Close", BindingFlags.NonPublic | BindingFlags.Static).Invoke(null, new object[] { form }));
            Assert.True(form.IsDisposed, string.Join(" / ", dialogs));
        }

        /// <summary>
        /// Gives the company's accounts (現金 101, 消耗品費 701) data pattern 1 and the group bits <paramref name="cashGroup"/> /
        /// <paramref name="expenseGroup"/>, then opens N810 from the launcher's menu and waits for its new slip.
        /// </summary>
        private static TORMETO.Acc.Client.Journal.N810.MainForm Open(LauncherHost host, string callerId, long cashGroup, long expenseGroup)
        {
            using (var connection = new Npgsql.NpgsqlConnection("Host=localhost;Username=tormeto;Password=tormeto;Database=tormeto"))
            {
                connection.Open();
                using (var command = new Npgsql.NpgsqlCommand("SET search_path TO \"" + host.Manager.LogOnDataArea.Name + "\"; UPDATE comp SET defaultkmkattributepattern = 1;"
                    + " UPDATE kmkattribute SET pattern = 1, grouptype = CASE linknumber WHEN 100100 THEN " + cashGroup + " ELSE " + expenseGroup + " END;", connection))
                {
                    command.ExecuteNonQuery();
                }
            }
            TORMETO.Acc.Client.Journal.N810.MainForm form = null;
            List<string> dialogs = Part001Tests.AnswerDialogs(() =>
            {
                form = Part008Tests.Launch<TORMETO.Acc.Client.Journal.N810.MainForm>(host, "N810", callerId + ";ProgramId=N810");
                // The masters load after the form is shown; then the form starts a new slip.
                PumpUntil(() => form.IsDisposed || form.Controller.State == TORMETO.Acc.ClTools.JournalClientState.New);
            });
            Assert.Empty(dialogs);
            Assert.False(form.IsDisposed);
            return form;
        }

        [Fact]
        public void N810RegistersAnAdjustmentLineAndFindsItAgain()
        {
            InCompany("出納帳004b", (host, callerId) =>
            {
                // The company's two accounts belong to the cash-flow statement group of data pattern 1 (what N810 lists).
                var form = Open(host, callerId, 549755813888L, 549755813888L);
                var controller = form.Controller;
                Assert.Equal(new[] { 10, 11 }, controller.ReferenceKmkList.Select(kmk => kmk.Id).OrderBy(id => id));

                // The user enters one line in the table: 消耗品費 1,080 / 現金 1,080, summary, then registers.
                var table = (TormetoView)Field(form, "Table");
                List<string> dialogs = Part001Tests.AnswerDialogs(() =>
                {
                    TypeInto(table, 0, "DrKmkCode", "701");
                    TypeInto(table, 0, "DrMoney", "1080");
                    TypeInto(table, 0, "CrKmkCode", "101");
                    TypeInto(table, 0, "CrMoney", "1080");
                    TypeInto(table, 0, "RemText", "資金調整004b");
                });
                Assert.Empty(dialogs);
                var slip = (BECashFlowAdjustedSlip)Field(form, "m_BECashFlowAdjustedSlip");
                Assert.Equal(new object[] { 11, 10, 1080m, 1080m, "資金調整004b" },
                    new object[] { slip.DataList[0].DrKmkId, slip.DataList[0].CrKmkId, slip.DataList[0].DrMoney, slip.DataList[0].CrMoney, slip.DataList[0].Summary });
                Assert.Equal("消耗品費004b", table.GetCellValue(0, "DrKmkText"));

                bool saved = false;
                dialogs = Part001Tests.AnswerDialogs(() => saved = (bool)typeof(TORMETO.Acc.Client.Journal.N810.MainForm)
                    .GetMethod("OnSave", BindingFlags.NonPublic | BindingFlags.Instance, null, new[] { typeof(bool), typeof(bool) }, null).Invoke(form, new object[] { false, false }));
                Assert.True(saved, string.Join(" / ", dialogs));
                Assert.Equal(0m, ((BECashFlowAdjustedSlip)Field(form, "m_BECashFlowAdjustedSlip")).DataList[0].DrMoney);

                // Browsing back from the new slip finds the registered one with its line.
                dialogs = Part001Tests.AnswerDialogs(() => controller.PreviousJournal());
                Assert.Empty(dialogs);
                BECashFlowAdjustedSlip found = controller.SelectedEntity;
                Assert.NotEqual(0, found.Header.Id);
                Assert.Equal(1, found.Header.Number);
                BECashFlowAdjustedSlipData line = found.DataList[0];
                Assert.Equal(new object[] { 11, 10, 1080m, 1080m, "資金調整004b" }, new object[] { line.DrKmkId, line.CrKmkId, line.DrMoney, line.CrMoney, line.Summary });
                Assert.Equal("現金004b", table.GetCellValue(0, "CrKmkText"));

                // The user corrects the amount of the found slip (it is locked for the change) and registers it again.
                dialogs = Part001Tests.AnswerDialogs(() =>
                {
                    Assert.True(controller.EnterInput());
                    TypeInto(table, 0, "DrMoney", "2160");
                    TypeInto(table, 0, "CrMoney", "2160");
                    saved = (bool)typeof(TORMETO.Acc.Client.Journal.N810.MainForm)
                        .GetMethod("OnSave", BindingFlags.NonPublic | BindingFlags.Instance, null, new[] { typeof(bool), typeof(bool) }, null).Invoke(form, new object[] { false, false });
                });
                Assert.True(saved, string.Join(" / ", dialogs));
                Assert.Equal(found.Header.Id, controller.SelectedEntity.Header.Id);
                Assert.Equal(new object[] { 11, 10, 2160m, 2160m }, new object[] { controller.SelectedEntity.DataList[0].DrKmkId, controller.SelectedEntity.DataList[0].CrKmkId,
                    controller.SelectedEntity.DataList[0].DrMoney, controller.SelectedEntity.DataList[0].CrMoney });
                Close(form);
            });
        }

        /// <summary>
        /// A slip of two lines (1,000 and 400) registered with F12; F2 shows it (参照) with 修正, 新規, 伝票削除 and 複写 open;
        /// F7, line 2 clicked, 行挿入, a 50 line typed there, line 1 clicked, 行削除 (はい), F12 (はい): the slip stores 50 and 400.
        /// </summary>
        [Fact]
        public void N810InsertsAndDeletesALineOfAFoundSlip()
        {
            InCompany("出納帳行削除", (host, callerId) =>
            {
                var form = Open(host, callerId, 549755813888L, 549755813888L);
                var table = (TormetoView)Field(form, "Table");
                Action<int, string> line = (row, money) =>
                {
                    TypeInto(table, row, "DrMoney", money);
                    TypeInto(table, row, "DrKmkCode", "701");
                    TypeInto(table, row, "CrKmkCode", "101");
                    TypeInto(table, row, "CrMoney", money);
                };
                Func<string, ToolStripItem> button = name => (ToolStripItem)Field(form, "ToolStripButton" + name);
                List<string> seen = Part004AllocTests.Answer("Yes", () =>
                {
                    line(0, "1000");
                    line(1, "400");
                    Part004A1D0Tests.Press(form, Keys.F12);
                    Part004A1D0Tests.Press(form, Keys.F2);
                    Assert.Equal("True True True True", string.Join(" ", new[] { "Modify", "New", "JournalDelete", "JournalCopy" }.Select(name => button(name).Enabled)));
                    Part004A1D0Tests.Press(form, Keys.F7);
                    TypeInto(table, 1, "DrMoney", "400");
                    button("Insert").PerformClick();
                    line(1, "50");
                    TypeInto(table, 0, "DrMoney", "1000");
                    Part004A1D0Tests.Idle();
                    button("LineDelete").PerformClick();
                    Part004A1D0Tests.Press(form, Keys.F12);
                });
                using (var connection = new Npgsql.NpgsqlConnection("Host=localhost;Username=tormeto;Password=tormeto;Database=tormeto"))
                {
                    connection.Open();
                    using (var command = new Npgsql.NpgsqlCommand("SET search_path TO \"" + host.Manager.LogOnDataArea.Name + "\"; SELECT string_agg(linenumber || ':' || money::int, ' ' ORDER BY linenumber)"
                        + " FROM cashflowadjustedjournaldata WHERE number = 1 AND drcrmode = 1", connection))
                    {
                        object stored = command.ExecuteScalar();
                        Assert.True("1:50 2:400".Equals(stored), stored + " " + string.Join(" / ", seen));
                    }
                }
                Close(form);
            });
        }

        /// <summary>
        /// A slip registered with F12 and opened with F2 and F7 is deleted by another user; F12 then shows the error
        /// and the form drops the edits and its lock, back to 参照.
        /// </summary>
        [Fact]
        public void N810DropsTheEditsOfASlipDeletedMeanwhile()
        {
            InCompany("出納帳削除済み", (host, callerId) =>
            {
                var form = Open(host, callerId, 549755813888L, 549755813888L);
                var table = (TormetoView)Field(form, "Table");
                List<string> seen = Part004AllocTests.Answer("Yes", () =>
                {
                    TypeInto(table, 0, "DrMoney", "1000");
                    TypeInto(table, 0, "DrKmkCode", "701");
                    TypeInto(table, 0, "CrKmkCode", "101");
                    TypeInto(table, 0, "CrMoney", "1000");
                    Part004A1D0Tests.Press(form, Keys.F12);
                    Part004A1D0Tests.Press(form, Keys.F2);
                    Part004A1D0Tests.Press(form, Keys.F7);
                    TypeInto(table, 0, "DrMoney", "2000");
                    TypeInto(table, 0, "CrMoney", "2000");
                });
                Assert.True(form.Controller.IsEditing, string.Join(" / ", seen));
                using (var connection = new Npgsql.NpgsqlConnection("Host=localhost;Username=tormeto;Password=tormeto;Database=tormeto"))
                {
                    connection.Open();
                    using (var command = new Npgsql.NpgsqlCommand("SET search_path TO \"" + host.Manager.LogOnDataArea.Name + "\"; UPDATE cashflowadjustedjournalheader SET state = 9", connection))
                    {
                        command.ExecuteNonQuery();
                    }
                }
                seen = Part004AllocTests.Answer("Yes", () => Part004A1D0Tests.Press(form, Keys.F12));
                Assert.Contains(seen, text => text.Contains("他のユーザーによって削除されています"));
                Assert.False(form.Controller.IsEditing, string.Join(" / ", seen));
                Close(form);
            });
        }

        [Fact]
        public void N810RefusesAnAccountOutsideTheCashFlowStatement()
        {
            InCompany("出納帳004b", (host, callerId) =>
            {
                // Only 現金 belongs to the cash-flow statement group: 消耗品費 (701) cannot be entered on an adjustment line.
                var form = Open(host, callerId, 549755813888L, 0L);
                Assert.Equal(new[] { 10 }, form.Controller.ReferenceKmkList.Select(kmk => kmk.Id));
                var table = (TormetoView)Field(form, "Table");
                var slip = (BECashFlowAdjustedSlip)Field(form, "m_BECashFlowAdjustedSlip");
                List<string> dialogs = Part001Tests.AnswerDialogs(() =>
                {
                    Assert.True(table.SetCellFocus(0, "DrKmkCode"));
                    TextBox editor = table.Controls.OfType<TextBox>().Single(t => t.Visible);
                    editor.Text = "701";
                    Assert.False(table.ValidateInputCellValue());
                    Assert.Equal(0, slip.DataList[0].DrKmkId);
                    // the cell keeps the input: the user corrects it to the cash account
                    editor.Text = "101";
                    Assert.True(table.ValidateInputCellValue());
                });
                Assert.Empty(dialogs);
                Assert.Equal(10, slip.DataList[0].DrKmkId);
                // (the line is not registered: the form is thrown away without the question to register it)
                form.Dispose();
            });
        }
    }
}
