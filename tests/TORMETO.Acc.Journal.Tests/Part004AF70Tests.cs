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

        /// <summary>Types <paramref name="text"/> into the cell as the user does (focus, editor text, then the next cell commits it).</summary>
        private static void TypeInto(TormetoView table, int row, string cellName, string text)
        {
            Assert.True(table.SetCellFocus(row, cellName), cellName);
            TextBox editor = table.Controls.OfType<TextBox>().Single(t => t.Visible);
            editor.Text = text;
            Assert.True(table.ValidateInputCellValue(), cellName + " " + text);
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
                    TypeInto(table, 0, "DrKmkCode", "701");
                    TypeInto(table, 0, "CrKmkCode", "101");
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
