using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using TORMETO.Acc.BusinessEntity;
using TORMETO.Acc.ClientProxy;
using TORMETO.BaseFramework;
using TORMETO.BaseFramework.Menu;
using Xunit;

namespace TORMETO.Acc.Journal.Tests
{
    /// <summary>
    /// Part 004 (h4 of session 5): N210 (配賦仕訳入力) and A280 (配賦伝票入力), the allocation slip programs, opened from the launcher's menu.
    /// </summary>
    public class Part004N210Tests
    {
        private static object Field(object target, string name)
        {
            for (Type type = target.GetType(); type != null; type = type.BaseType)
            {
                PropertyInfo property = type.GetProperty(name, BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.DeclaredOnly);
                if (property != null)
                {
                    return property.GetValue(target);
                }
                FieldInfo field = type.GetField(name, BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.DeclaredOnly);
                if (field != null)
                {
                    return field.GetValue(target);
                }
            }
            throw new MissingMemberException(target.GetType().Name, name);
        }

        /// <summary>A company with a source account (共通費), a destination account (本社費), two business units and a tax class.</summary>
        private static string Seed(int areaUserId)
        {
            int year = (int)IntDate.Today / 10000;
            string sql = Part004bTests.InsertRow("TrialBalanceHeader", new Dictionary<string, object> { { "Id", 1 }, { "Name", "試算表004d" }, { "ProductType", 0 }, { "LayoutPattern", 0 } })
                + Part004bTests.InsertRow("KmkAttribute", new Dictionary<string, object> { { "Id", 1 }, { "ProductType", 0 }, { "Pattern", 0 }, { "LinkNumber", 100100 }, { "Name", "経費" }, { "DrCrMode", 1 }, { "ExpansionParameter", 0x10 } })
                + Part004bTests.InsertRow("Kmk", new Dictionary<string, object> { { "Id", 10 }, { "KmkAttributeLinkNumber", 100100 }, { "Code", "101" }, { "ExtendedCode", "101" }, { "Name", "共通費004d" }, { "DrCrMode", 1 }, { "UseMode", 0 }, { "DrTaxClassId", 1 }, { "CrTaxClassId", 1 } })
                + Part004bTests.InsertRow("Kmk", new Dictionary<string, object> { { "Id", 11 }, { "KmkAttributeLinkNumber", 100100 }, { "Code", "102" }, { "ExtendedCode", "102" }, { "Name", "本社費004d" }, { "DrCrMode", 1 }, { "UseMode", 0 }, { "DrTaxClassId", 1 }, { "CrTaxClassId", 1 } })
                + Part004bTests.InsertRow("Bu", new Dictionary<string, object> { { "Id", 1 }, { "MgrId", 1 }, { "Code", "001" }, { "ExtendedCode", "001" }, { "Name", "本社004d" } })
                + Part004bTests.InsertRow("Bu", new Dictionary<string, object> { { "Id", 2 }, { "MgrId", 1 }, { "Code", "002" }, { "ExtendedCode", "002" }, { "Name", "支社004d" } })
                + Part004bTests.InsertRow("TaxClass", new Dictionary<string, object> { { "Id", 1 }, { "Code", "0" }, { "Name", "対象外" }, { "PriorId", 1 }, { "DisplayMode", 1 } });
            for (int month = 0; month < 12; month++)
            {
                var from = new DateTime(year, 1, 1).AddMonths(month);
                sql += Part004bTests.InsertRow("MonthRange", new Dictionary<string, object> { { "Id", month + 1 }, { "Month", from.Month }, { "FromDate", from.Year * 10000 + from.Month * 100 + 1 },
                    { "ToDate", (int)new IntDate(from.AddMonths(1).AddDays(-1)) }, { "State", 1 }, { "OrderNumber", month + 1 } });
            }
            return sql;
        }

        /// <summary>Runs the action and closes each modal window it opens; returns their titles and texts.</summary>
        private static List<string> CloseDialogs(Action action)
        {
            var texts = new List<string>();
            using (var timer = new Timer { Interval = 100 })
            {
                timer.Tick += (sender, e) =>
                {
                    foreach (Form dialog in Application.OpenForms.Cast<Form>().Where(form => form.Modal).ToList())
                    {
                        texts.Add(dialog.GetType().Name + " " + dialog.Text + ": " + dialog.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance)?.GetValue(dialog));
                        dialog.Close();
                    }
                };
                timer.Start();
                action();
            }
            return texts;
        }

        [Fact]
        public void N210RegistersAnAllocationSlipAndFindsItAgain()
        {
            Part004bTests.InCompany("配賦仕訳004d", Seed, (host, callerId) =>
            {
                typeof(ApplicationManager).GetProperty("LogOnUser").SetValue(host.Manager, new BECommonSystemUser { UserId = Part006Tests.AdminId });
                TORMETO.Acc.Client.Journal.N210.MainForm form = null;
                var errors = new List<string>();
                System.Threading.ThreadExceptionEventHandler failed = (sender, e) => errors.Add(e.Exception.ToString());
                Application.ThreadException += failed;
                List<string> dialogs;
                try
                {
                    Exception thrown = null;
                    dialogs = CloseDialogs(() =>
                    {
                        try
                        {
                            form = Part008Tests.Launch<TORMETO.Acc.Client.Journal.N210.MainForm>(host, "N210", callerId + ";ProgramId=N210");
                        }
                        catch (Exception ex) { thrown = ex; }
                        for (int i = 0; i < 50; i++) { Application.DoEvents(); System.Threading.Thread.Sleep(20); }
                    });
                    Assert.True(thrown == null, string.Join(" / ", dialogs) + "\n" + string.Join("\n", errors) + "\n" + thrown);
                }
                finally
                {
                    Application.ThreadException -= failed;
                }
                Assert.True(errors.Count == 0, string.Join("\n", errors));
                Assert.True(false, string.Join(" / ", dialogs) + " state=" + form.Controller.State);
            });
        }
    }
}
