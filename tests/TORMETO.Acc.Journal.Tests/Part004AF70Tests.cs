using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using TORMETO.Acc.BusinessEntity;
using TORMETO.Acc.ClientProxy;
using TORMETO.BaseFramework;
using TORMETO.BaseFramework.Menu;
using TORMETO.Controls;
using Xunit;

namespace TORMETO.Acc.Journal.Tests
{
    /// <summary>
    /// Part 004: AF70 (給与仕訳の登録) driven through its grid as a user does, in Part004bTests' company.
    /// </summary>
    public class Part004AF70Tests
    {
        private static object Field(object target, string name)
        {
            return typeof(Part004N310Tests).GetMethod("Field", BindingFlags.NonPublic | BindingFlags.Static).Invoke(null, new object[] { target, name });
        }

        /// <summary>Types <paramref name="text"/> into the focused cell's editor and presses <paramref name="key"/> there (the table takes it as a dialog key).</summary>
        private static void TypeAndPress(TormetoView table, string text, Keys key)
        {
            TextBox editor = table.Controls.OfType<TextBox>().Single(t => t.Visible);
            editor.Text = text;
            typeof(Control).GetMethod("ProcessDialogKey", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(editor, new object[] { key });
        }

        /// <summary>
        /// The user types the debit and credit account codes into the first line of the grid and registers (登録 on the
        /// toolbar): the line is registered with both accounts and read again.
        /// </summary>
        [Fact]
        public void AF70RegistersAccountsTypedIntoTheGrid()
        {
            // The salary journal lists the accounts usable in journals (仕訳使用可): 現金 101 and 消耗品費 701 are.
            Part004bTests.InCompany("給与仕訳004", areaUserId =>
                Part004bTests.InsertRow("KmkAttribute", new Dictionary<string, object> { { "Id", 1 }, { "LinkNumber", 100100 }, { "Name", "現金" }, { "DrCrMode", 1 }, { "ExpansionParameter", 16 } })
                + Part004bTests.InsertRow("KmkAttribute", new Dictionary<string, object> { { "Id", 2 }, { "LinkNumber", 700100 }, { "Name", "消耗品費" }, { "DrCrMode", 1 }, { "ExpansionParameter", 16 } })
                + Part004bTests.InsertRow("Kmk", new Dictionary<string, object> { { "Id", 10 }, { "KmkAttributeLinkNumber", 100100 }, { "Code", "101" }, { "ExtendedCode", "101" }, { "Name", "現金004" }, { "DrCrMode", 1 }, { "DrTaxClassId", 1 }, { "CrTaxClassId", 1 } })
                + Part004bTests.InsertRow("Kmk", new Dictionary<string, object> { { "Id", 11 }, { "KmkAttributeLinkNumber", 700100 }, { "Code", "701" }, { "ExtendedCode", "701" }, { "Name", "消耗品費004" }, { "DrCrMode", 1 }, { "DrTaxClassId", 1 }, { "CrTaxClassId", 1 } })
                + Part004bTests.InsertRow("TaxClass", new Dictionary<string, object> { { "Id", 1 }, { "Code", "0" }, { "Name", "対象外" }, { "PriorId", 1 }, { "DisplayMode", 1 } }),
                (host, callerId) =>
            {
                string af70 = callerId + ";ProgramId=AF70";
                TORMETO.Acc.Client.Journal.AF70.MainForm form = null;
                List<string> dialogs = Part001Tests.AnswerDialogs(() => form = Part008Tests.Launch<TORMETO.Acc.Client.Journal.AF70.MainForm>(host, "AF70", af70));
                Assert.Empty(dialogs);
                Assert.False(form.IsDisposed);
                var table = (TormetoView)Field(form, "Table");
                dialogs = Part001Tests.AnswerDialogs(() =>
                {
                    Assert.True(table.SetCellFocus(0, "DrKmkCode"));
                    TypeAndPress(table, "701", Keys.Tab);
                    Assert.Equal(new object[] { 0, "CrKmkCode" }, new object[] { table.InputFrame.Y, table.InputName });
                    TypeAndPress(table, "101", Keys.Tab);
                });
                Assert.Empty(dialogs);
                Assert.Equal("消耗品費004", table.GetCellValue(0, "DrKmkText"));

                Action save = () => ((ToolStripItem)Field(form, "ToolItemSave")).PerformClick();
                dialogs = (List<string>)typeof(Part004AllocTests).GetMethod("AnswerYes", BindingFlags.NonPublic | BindingFlags.Static).Invoke(null, new object[] { save });
                Assert.Equal(new[] { "給与仕訳の登録: 編集中の内容を登録してよろしいですか？" }, dialogs);
                BEJournalPay line = CPJournalPayFactory.Create().Get(af70, false).Target.Single();
                Assert.Equal(new object[] { 11, 10 }, new object[] { line.DrKmkId, line.CrKmkId });
                form.Close();
            });
        }
    }
}
