using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using TORMETO.Acc.BusinessComponent;
using TORMETO.Acc.BusinessEntity;
using TORMETO.BaseFramework;
using TORMETO.BaseFramework.Menu;
using TORMETO.Controls;
using Xunit;
using A250Form = TORMETO.Acc.Client.Journal.A250.MainForm;

namespace TORMETO.Acc.Journal.Tests
{
    /// <summary>
    /// Part 004 (issue 22): A230/A240 (入出金伝票入力: the cash book and the deposit book, one form A250) opened from the
    /// launcher's menu in the company of Part004N310Tests (現金 101, 消耗品費 701), made a 公益法人 (平成20年施行) company whose
    /// 現金 account is in the cash and the deposit groups of data pattern 1.
    /// </summary>
    public class Part004A250Tests
    {
        private static readonly Type N310Tests = typeof(Part004N310Tests);

        private static void InCompany(string companyName, Action<LauncherHost, string> test)
        {
            try
            {
                N310Tests.GetMethod("InCompany", BindingFlags.NonPublic | BindingFlags.Static).Invoke(null, new object[] { companyName, test });
            }
            catch (TargetInvocationException ex)
            {
                System.Runtime.ExceptionServices.ExceptionDispatchInfo.Capture(ex.InnerException).Throw();
            }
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

        /// <summary>Makes the company a 平成20年施行 one, puts 現金 in the cash and deposit groups, opens the program from the menu.</summary>
        private static A250Form Open(LauncherHost host, string callerId, string programId)
        {
            using (var connection = new Npgsql.NpgsqlConnection("Host=localhost;Username=tormeto;Password=tormeto;Database=tormeto"))
            {
                connection.Open();
                using (var command = new Npgsql.NpgsqlCommand("SET search_path TO \"" + host.Manager.LogOnDataArea.Name + "\"; UPDATE comp SET defaultkmkattributepattern = 1, producttype = @ProductType;"
                    + " UPDATE kmkattribute SET pattern = 1, grouptype = CASE linknumber WHEN 100100 THEN @CashGroup ELSE 0 END;", connection))
                {
                    command.Parameters.AddWithValue("@ProductType", (short)NpcProductType.Koeki20);
                    command.Parameters.AddWithValue("@CashGroup", 0x0000_0010_1010_1030L);
                    command.ExecuteNonQuery();
                }
            }
            A250Form form = null;
            List<string> dialogs = Part001Tests.AnswerDialogs(() =>
            {
                form = Part008Tests.Launch<A250Form>(host, programId, callerId + ";ProgramId=" + programId);
                // The masters load after the form is shown.
                PumpUntil(() => form.IsDisposed || (form.Controller.KmkList != null && form.Controller.KmkList.Count > 0 && CommandManagerOf(form).Enabled));
            });
            Assert.Empty(dialogs);
            Assert.False(form.IsDisposed);
            return form;
        }

        private static TormetoCommandManager CommandManagerOf(A250Form form)
        {
            return (TormetoCommandManager)Field(form, "CommandManager");
        }

        /// <summary>
        /// Opens <paramref name="programId"/> from the menu, picks the book's account (現金 101), totals the (empty) book, types a
        /// payment line (消耗品費 701, 1,080, on the side <paramref name="moneyCell"/> the book shows it) in the input row as the
        /// user does and registers it with F12; then totals the book again and finds the line in it.
        /// </summary>
        private static void RegisterAndReadBack(string programId, string tabText, string moneyCell, InputProgramClass inputProgramClass, string summary)
        {
            InCompany("出納帳004_22", (host, callerId) =>
            {
                A250Form form = Open(host, callerId, programId);
                try
                {
                    Assert.Equal(tabText, ((TabControl)Field(form, "TabControl")).TabPages.Cast<TabPage>().Single().Text);
                    var table = (TormetoView)Field(form, "Table");
                    var kmk = (TORMETO.Acc.UIParts.CondSetting.AccLabeledCodeSetting)Field(form, "CodeSettingKmk");
                    var calc = (Button)Field(form, "ButtonCalc");
                    List<string> dialogs = Part001Tests.AnswerDialogs(() =>
                    {
                        TextBox code = Part004bTests.AllControls(kmk).OfType<TextBox>().First(t => t.Visible && t.Enabled);
                        code.Focus();
                        code.Text = "101";
                        form.ValidateChildren();
                        calc.PerformClick();
                        PumpUntil(() => table.LastRowInsertMode);
                    });
                    Assert.Empty(dialogs);
                    Assert.Equal(10, kmk.SelectedKmk.Id);

                    dialogs = Part001Tests.AnswerDialogs(() =>
                    {
                        TypeInto(table, table.InputRow, "Date", "2024/04/15");
                        TypeInto(table, table.InputRow, "KmkCode", "701");
                        TypeInto(table, table.InputRow, moneyCell, "1080");
                        TypeInto(table, table.InputRow, "RemText", summary);
                        CommandManagerOf(form).Execute((TormetoCommandItem)Field(form, "CommandItemSave"));
                        PumpUntil(() => form.Controller.InputSlipList.Count == 1 && form.Controller.InputSlipList[0].Header.Id != 0);
                    });
                    Assert.Empty(dialogs);
                    int id = form.Controller.InputSlipList[0].Header.Id;
                    BEInputSlip stored = Part006Tests.Call(callerId, () => new BCJournal().Get(id, false, false)).Target;
                    BEInputSlipData line = stored.DataList[0];
                    Assert.Equal(new object[] { 11, 10, 1080m, 1080m, summary, (int)(IntDate)20240415, inputProgramClass },
                        new object[] { line.DrKmkId, line.CrKmkId, line.DrMoney, line.CrMoney, line.Summary, (int)stored.Header.Date, stored.Header.InputProgramClass });

                    // Totalling the book again reads the registered line back into the book, the 現金 account on the credit side.
                    dialogs = Part001Tests.AnswerDialogs(() =>
                    {
                        calc.PerformClick();
                        PumpUntil(() => table.DataRowCount == 1 && form.Controller.InputSlipList.Count == 1 && form.Controller.InputSlipList[0] != null);
                    });
                    Assert.Empty(dialogs);
                    Assert.Equal(id, form.Controller.InputSlipList[0].Header.Id);
                    Assert.Equal(DrCrMode.Cr, form.Controller.InputSlipList[0].MainDrCrMode);
                    BEInputSlipData found = form.Controller.InputSlipList[0].DataList[0];
                    Assert.Equal(new object[] { 11, 10, 1080m, summary }, new object[] { found.DrKmkId, found.CrKmkId, found.DrMoney, found.Summary });
                    // The table shows the line read back, through the cell values painting asks for.
                    Assert.Equal(new[] { "701", "1,080", summary },
                        new[] { table.GetFormatCellString(0, "KmkCode"), table.GetFormatCellString(0, moneyCell), table.GetFormatCellString(0, "RemText") });
                }
                finally
                {
                    N310Tests.GetMethod("Close", BindingFlags.NonPublic | BindingFlags.Static).Invoke(null, new object[] { form });
                }
            });
        }

        [Fact]
        public void A230RegistersACashBookSlipTypedInTheTable()
        {
            RegisterAndReadBack("A230", "現金出納帳入力", "RightMoney", InputProgramClass.Genkin, "事務用品A230");
        }

        [Fact]
        public void A240RegistersADepositBookSlipTypedInTheTable()
        {
            RegisterAndReadBack("A240", "預金通帳入力", "LeftMoney", InputProgramClass.Yokin, "事務用品A240");
        }
    }
}
