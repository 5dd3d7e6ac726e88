using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using TORMETO.Acc.BusinessComponent;
using TORMETO.Acc.BusinessEntity;
using TORMETO.Acc.ClientProxy;
using TORMETO.BaseFramework;
using TORMETO.BaseFramework.BusinessComponent;
using TORMETO.BaseFramework.Menu;
using Xunit;

namespace TORMETO.Acc.Journal.Tests
{
    /// <summary>
    /// Part 004: NH30 (internal-transaction elimination adjustments) and N910 (initial budget), opened from the launcher's menu.
    /// </summary>
    public class Part004N910Tests
    {
        /// <summary>An INSERT for a data-area table: every column of its script given (0, empty text, now), the listed ones set.</summary>
        private static string Row(string table, IDictionary<string, object> values)
        {
            var script = System.Xml.Linq.XDocument.Load(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "config", "Acc20", "Scripts", table + ".dbcommand"));
            var names = new List<string>();
            var texts = new List<string>();
            foreach (var column in script.Descendants("table").First().Elements("column"))
            {
                string name = (string)column.Attribute("name");
                string type = (string)column.Attribute("datatype");
                object value;
                names.Add("\"" + name.ToLowerInvariant() + "\"");
                texts.Add(values.TryGetValue(name, out value) ? (value is string ? "'" + value + "'" : Convert.ToString(value))
                    : type.StartsWith("String") ? "''" : type == "DateTime" ? "now()" : type == "Binary" ? "decode(repeat('00', 16), 'hex')" : "0");
            }
            return "INSERT INTO \"" + table.ToLowerInvariant() + "\" (" + string.Join(",", names) + ") VALUES (" + string.Join(",", texts) + ");";
        }

        /// <summary>
        /// Creates a company (second term, April to March) with one account, its sub-account and the three internal-transaction
        /// names, starts the launcher on it and runs the test; erases it all afterwards.
        /// </summary>
        private static void InCompany(string companyName, Action<LauncherHost, string> test)
        {
            InCompanyWith(companyName, "", test);
        }

        /// <summary>As InCompany, with the rows of <paramref name="sqlMore"/> added to the company.</summary>
        private static void InCompanyWith(string companyName, string sqlMore, Action<LauncherHost, string> test)
        {
            string callerId = Part006Tests.LogOn();
            string name = "h5" + Guid.NewGuid().ToString("N").Substring(0, 12);
            BusinessEntityResult<BECommonDataArea> created = Part006Tests.Call(callerId, () => new BCCommonDataArea().Create(new BECommonDataAreaSetup
            {
                DataArea = new BECommonDataArea { Name = name, CompanyName = companyName },
                TableCatalogFile = "DataArea.catalog",
                ComputerName = Environment.MachineName,
            }));
            Assert.True(created.Status != BusinessStatus.Error, created.ErrorCode + " " + created.ErrorMessage);
            try
            {
                Part006Tests.Call(callerId, () => new BCCommonDataArea().CompleteCreation(name));
                BICommonLogOnDataAreaResult logOn = Part006Tests.Call(callerId, () => new BCCommonSession().LogOnDataArea(name));
                string sql = Row("Comp", new Dictionary<string, object> { { "Id", 1 }, { "Code", "005" }, { "Name", companyName }, { "StartDate", 20240401 }, { "EndDate", 20250331 }, { "Number", 2 } })
                    + Row("AccAreaUser", new Dictionary<string, object> { { "Id", logOn.AreaUser.Id }, { "MgrId", 1 }, { "InitMgrId", 1 } })
                    + Row("Mgr", new Dictionary<string, object> { { "Id", 1 }, { "Code", "001" }, { "Name", "本部h5" } })
                    + Row("KmkAttribute", new Dictionary<string, object> { { "Id", 1 }, { "LinkNumber", 500100 }, { "Name", "売上高" }, { "DrCrMode", 2 } })
                    + Row("Kmk", new Dictionary<string, object> { { "Id", 10 }, { "KmkAttributeLinkNumber", 500100 }, { "Code", "501" }, { "ExtendedCode", "501" }, { "Name", "売上h5" }, { "FormalName", "売上h5" }, { "DrCrMode", 2 } })
                    + Row("Hojo", new Dictionary<string, object> { { "Id", 20 }, { "HojoUnionId", 20 }, { "KmkId", 10 }, { "Code", "1" }, { "ExtendedCode", "1" }, { "Name", "本社h5" }, { "DrCrMode", 2 } })
                    + Row("HojoUnion", new Dictionary<string, object> { { "Id", 20 }, { "Code", "1" }, { "ExtendedCode", "1" }, { "Name", "本社h5" }, { "FormalName", "本社h5" } })
                    + Row("InTranName", new Dictionary<string, object> { { "Id", 1 }, { "InTranType", (int)InTranType.Mgr }, { "Name", "会計間取引" } })
                    + Row("InTranName", new Dictionary<string, object> { { "Id", 2 }, { "InTranType", (int)InTranType.BuGroup }, { "Name", "事業間取引" } })
                    + Row("InTranName", new Dictionary<string, object> { { "Id", 3 }, { "InTranType", (int)InTranType.Bu }, { "Name", "事業間(グループ内)取引" } })
                    + sqlMore;
                for (int month = 0; month < 12; month++)
                {
                    var from = new DateTime(2024, 4, 1).AddMonths(month);
                    sql += Row("MonthRange", new Dictionary<string, object> { { "Id", month + 1 }, { "Month", from.Month }, { "FromDate", from.Year * 10000 + from.Month * 100 + 1 },
                        { "ToDate", (int)new IntDate(from.AddMonths(1).AddDays(-1)) }, { "State", 1 }, { "OrderNumber", month + 1 } });
                }
                using (var connection = new Npgsql.NpgsqlConnection("Host=localhost;Username=tormeto;Password=tormeto;Database=tormeto"))
                {
                    connection.Open();
                    using (var command = new Npgsql.NpgsqlCommand("SET search_path TO \"" + name + "\"; " + sql, connection))
                    {
                        command.ExecuteNonQuery();
                    }
                }
                using (var host = new LauncherHost(new ApplicationManager()))
                {
                    string error;
                    Assert.True(host.Manager.Startup(out error), error);
                    host.Manager.CallerId = callerId;
                    typeof(ApplicationManager).GetProperty("LogOnUser").SetValue(host.Manager, new BECommonSystemUser { UserId = Part006Tests.AdminId });
                    host.Manager.AvailableDataAreas.Add(created.Target);
                    Assert.True(host.SelectDataArea(name));
                    test(host, callerId);
                }
            }
            finally
            {
                Part006Tests.Call(callerId, () => new BCCommonDataArea().Erase(name));
                Part006Tests.Call(callerId, () => new BCCommonSession().LogOffSystem());
            }
        }

        /// <summary>Lets the form's posted work (OnShown, asynchronous masters) run until <paramref name="done"/> holds.</summary>
        private static void PumpUntil(Func<bool> done)
        {
            DateTime limit = DateTime.Now.AddSeconds(30);
            while (!done() && DateTime.Now < limit)
            {
                Application.DoEvents();
                System.Threading.Thread.Sleep(20);
            }
            Assert.True(done());
        }

        private static T Field<T>(object form, string name)
        {
            return (T)form.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(form);
        }

        /// <summary>
        /// NH30: an amount typed into an account's cell editor and left with Enter is saved, and the input moves on from the cell.
        /// </summary>
        [Fact]
        public void NH30SavesTheAmountTypedIntoItsCellOnEnter()
        {
            InCompany("内部取引004e", (host, callerId) =>
            {
                string nh30 = callerId + ";ProgramId=NH30";
                TORMETO.Acc.Client.Journal.NH30.MainForm form = null;
                TORMETO.Acc.UIParts.TreeTable.AccTreeTable table = null;
                List<string> dialogs = Part001Tests.AnswerDialogs(() =>
                {
                    form = Part008Tests.Launch<TORMETO.Acc.Client.Journal.NH30.MainForm>(host, "NH30", nh30);
                    PumpUntil(() => form.IsDisposed || Field<TORMETO.Acc.Client.Journal.NH30.Controller>(form, "m_Controller").ConditionData.InTranNameList.Count > 0);
                    table = Field<TORMETO.Acc.UIParts.TreeTable.AccTreeTable>(form, "TreeTable");
                    Field<TORMETO.Controls.TormetoButton>(form, "ButtonTotal").PerformClick();
                    PumpUntil(() => table.DataRowCount > 0);
                    Part004A1D0Tests.TypeInto(table, 0, "AprilCell", "5000");
                    Part004A1D0Tests.Key(table, Keys.Enter);
                });
                Assert.Empty(dialogs);
                Assert.NotEqual(System.Tuple.Create(0, "AprilCell"), System.Tuple.Create(table.InputRow, table.InputName));
                var condition = Field<TORMETO.Acc.Client.Journal.NH30.Controller>(form, "m_Controller").ReportCondition;
                Assert.Equal(5000m, CPInTranAdjustedDataFactory.Create().GetBalanceList(nh30, condition, false).Target
                    .Single(report => report.DataType == DataType.KmkLine).MonthlyItem.Single(item => item.Month == 4).Money);
                form.Close();
            });
        }

        /// <summary>
        /// NH30: the user switches 自動反映 from the menu and closes the screen; NH30 opened again shows it switched (and the user
        /// switches it back).
        /// </summary>
        [Fact]
        public void NH30KeepsAutoReflectAfterReopening()
        {
            InCompany("内部取引004a", (host, callerId) =>
            {
                var shown = new List<bool>();
                for (int opening = 0; opening < 2; opening++)
                {
                    TORMETO.Acc.Client.Journal.NH30.MainForm form = null;
                    Assert.Empty(Part001Tests.AnswerDialogs(() =>
                    {
                        form = Part008Tests.Launch<TORMETO.Acc.Client.Journal.NH30.MainForm>(host, "NH30", callerId + ";ProgramId=NH30");
                        PumpUntil(() => form.IsDisposed || Field<TORMETO.Acc.Client.Journal.NH30.Controller>(form, "m_Controller").ConditionData.InTranNameList.Count > 0);
                    }));
                    var autoReflect = Field<TORMETO.Controls.TormetoCommandItem>(form, "CommandAutoReflect");
                    shown.Add(autoReflect.Checked);
                    Field<TORMETO.Controls.TormetoCommandManager>(form, "CommandManager").Execute(autoReflect);
                    Assert.Empty(Part001Tests.AnswerDialogs(form.Close));
                    Assert.True(form.IsDisposed);
                }
                Assert.Equal(new[] { shown[0], !shown[0] }, shown);
            });
        }

        /// <summary>
        /// NH30 opens from the launcher; an adjustment saved for the shown condition (the user's accounting unit, the
        /// default internal-transaction type and year, monthly journals) shows on its account's line when the user totals,
        /// and a sub-account's amount saved with auto-reflect becomes its account's amount.
        /// </summary>
        [Fact]
        public void NH30ShowsTheSavedAdjustmentsOfTheCondition()
        {
            InCompany("内部取引004", (host, callerId) =>
            {
                string nh30 = callerId + ";ProgramId=NH30";
                TORMETO.Acc.Client.Journal.NH30.MainForm form = null;
                List<string> dialogs = Part001Tests.AnswerDialogs(() =>
                {
                    form = Part008Tests.Launch<TORMETO.Acc.Client.Journal.NH30.MainForm>(host, "NH30", nh30);
                    PumpUntil(() => form.IsDisposed || Field<TORMETO.Acc.Client.Journal.NH30.Controller>(form, "m_Controller").ConditionData.InTranNameList.Count > 0);
                });
                Assert.Empty(dialogs);
                Assert.False(form.IsDisposed);
                var controller = Field<TORMETO.Acc.Client.Journal.NH30.Controller>(form, "m_Controller");
                Assert.True(form.RetrieveCondition(false));
                BEInTranAdjustedDataReportCondition shown = controller.ReportCondition.Clone();
                Assert.Equal(new object[] { InTranKind.JournalData, InTranType.BuGroup, JournalClass.Normal, 1 },
                    new object[] { shown.Kind, shown.Type, shown.JournalClass, shown.MgrBuCondition.Id });

                Func<BEInTranAdjustedData> data = () => new BEInTranAdjustedData
                {
                    Kind = shown.Kind, Type = shown.Type, InZanYear = shown.InZanYear, JournalClass = shown.JournalClass, MgrId = 1, KmkId = 10, DrCrMode = DrCrMode.Cr,
                };
                BEInTranAdjustedData april = data();
                april.Month = 4;
                april.Money = 8000m;
                BIInTranAdjustedDataResult saved = CPInTranAdjustedDataFactory.Create().Modify(nh30, april, false);
                Assert.True(saved.Status != BusinessStatus.Error, saved.ErrorMessage);
                // Another internal-transaction type's amount is not shown.
                BEInTranAdjustedData other = data();
                other.Type = InTranType.Mgr;
                other.Month = 4;
                other.Money = 1m;
                CPInTranAdjustedDataFactory.Create().Modify(nh30, other, false);

                var table = Field<TORMETO.Acc.UIParts.TreeTable.AccTreeTable>(form, "TreeTable");
                dialogs = Part001Tests.AnswerDialogs(() =>
                {
                    // The user presses 入力開始, and once more with the same condition: the lines show again.
                    Field<TORMETO.Controls.TormetoButton>(form, "ButtonTotal").PerformClick();
                    PumpUntil(() => table.DataRowCount > 0);
                    Field<TORMETO.Controls.TormetoButton>(form, "ButtonTotal").PerformClick();
                    PumpUntil(() => table.DataRowCount > 0);
                });
                Assert.Empty(dialogs);
                var sales = (BEInTranAdjustedDataReport)table.TreeItems[0].Tag;
                Assert.Equal(new object[] { DataType.KmkLine, "売上h5", 8000m }, new object[] { sales.DataType, sales.Kmk.Name, sales.MonthlyItem.Single(item => item.Month == 4).Money });
                // The account the user may see shows its code and name, not the lock marks.
                Assert.Equal(new[] { "501", "売上h5" }, new[] { table.GetFormatCellString(0, "KmkCodeCell"), table.GetFormatCellString(0, "KmkNameCell").Trim() });
                // The input year (the first choice) shows the company's months: April's cell holds the amount.
                Assert.Equal(InZanYear.ThisYear, shown.InZanYear);
                Assert.Equal(8000m, Convert.ToDecimal(table.GetCellValue(0, "AprilCell")));

                // The user types May's amount into the account's line and leaves it: the program saves it.
                var line = (TORMETO.Acc.UIParts.TreeTable.AccTreeData)table.TreeItems[0];
                dialogs = Part001Tests.AnswerDialogs(() =>
                {
                    Assert.True(controller.EnterInputModifyEntity(line));
                    table.SetCellFocus(0, "MayCell");
                    table.SetCellValue(0, "MayCell", 3000m);
                    Assert.True(controller.Save(5));
                });
                Assert.Empty(dialogs);
                Func<int, decimal> stored = month => CPInTranAdjustedDataFactory.Create().GetBalanceList(nh30, shown, false).Target
                    .Single(report => report.DataType == DataType.KmkLine).MonthlyItem.Single(item => item.Month == month).Money;
                Assert.Equal(new[] { 8000m, 3000m }, new[] { stored(4), stored(5) });

                // A sub-account's amount saved with auto-reflect becomes its account's amount.
                BEInTranAdjustedData june = data();
                june.Month = 6;
                june.HojoId = 20;
                june.Money = 1234m;
                saved = CPInTranAdjustedDataFactory.Create().Modify(nh30, june, true);
                Assert.True(saved.Status != BusinessStatus.Error, saved.ErrorMessage);
                Assert.Equal(1234m, stored(6));
                form.Close();
            });
        }

        /// <summary>
        /// NH30 with a 補助 and a 中科目 under the account, each with an amount saved: the user types the account's April amount and
        /// 登録s. 印刷等 then キャンセル, and the toolbar's プレビュー, leave the form open; 印刷等, PDFファイル, OK writes the rows as
        /// the screen shows them: the account with its amounts by month, the 補助's name under 補助科目名, the 中科目's row.
        /// </summary>
        [Fact]
        public void NH30PrintsItsRowsToAPdfFile()
        {
            string cyu = Row("HojoUnion", new Dictionary<string, object> { { "Id", 21 }, { "HojoType", (int)HojoType.Cyu }, { "Code", "2" }, { "ExtendedCode", "2" }, { "Name", "営業部h5" } })
                + Row("Hojo", new Dictionary<string, object> { { "Id", 21 }, { "HojoType", (int)HojoType.Cyu }, { "HojoUnionId", 21 }, { "KmkId", 10 } });
            InCompanyWith("内部取引h5p", cyu, (host, callerId) =>
            {
                string nh30 = callerId + ";ProgramId=NH30";
                string pdf = Path.Combine(Path.GetTempPath(), "nh30-" + Guid.NewGuid().ToString("N") + ".pdf");
                TORMETO.Acc.Client.Journal.NH30.MainForm form = null;
                List<string> dialogs = Part001Tests.AnswerDialogs(() =>
                {
                    form = Part008Tests.Launch<TORMETO.Acc.Client.Journal.NH30.MainForm>(host, "NH30", nh30);
                    PumpUntil(() => form.IsDisposed || Field<TORMETO.Acc.Client.Journal.NH30.Controller>(form, "m_Controller").ConditionData.InTranNameList.Count > 0);
                    Assert.True(form.RetrieveCondition(false));
                    BEInTranAdjustedDataReportCondition shown = Field<TORMETO.Acc.Client.Journal.NH30.Controller>(form, "m_Controller").ReportCondition;
                    foreach (int hojoId in new[] { 20, 21 })
                    {
                        BIInTranAdjustedDataResult saved = CPInTranAdjustedDataFactory.Create().Modify(nh30, new BEInTranAdjustedData
                        {
                            Kind = shown.Kind, Type = shown.Type, InZanYear = shown.InZanYear, JournalClass = shown.JournalClass, MgrId = 1, KmkId = 10,
                            HojoId = hojoId, DrCrMode = DrCrMode.Cr, Month = 6, Money = hojoId == 20 ? 1200m : 300m,
                        }, true);
                        Assert.True(saved.Status != BusinessStatus.Error, saved.ErrorMessage);
                    }
                    var table = Field<TORMETO.Acc.UIParts.TreeTable.AccTreeTable>(form, "TreeTable");
                    Field<TORMETO.Controls.TormetoButton>(form, "ButtonTotal").PerformClick();
                    PumpUntil(() => table.DataRowCount > 0);
                    Part004A1D0Tests.TypeInto(table, 0, "AprilCell", "5000");
                    Part004A1D0Tests.Key(table, Keys.Enter);
                    Field<ToolStripButton>(form, "ToolItemSave").PerformClick();
                    Part004A1D0Tests.Idle();
                });
                Assert.Empty(dialogs);

                // 印刷等, キャンセル: the form stays.
                var functionBar = Field<TORMETO.Controls.TormetoFunctionBar>(form, "FunctionBar");
                using (var timer = new Timer { Interval = 50 })
                {
                    timer.Tick += (sender, e) => Application.OpenForms.OfType<TORMETO.UITools.TormetoOutputConditionDialog>().Where(f => f.Visible).ToList()
                        .ForEach(f => f.BeginInvoke(new Action(((Button)f.Controls.Find("ButtonCancel", true).Single()).PerformClick)));
                    timer.Start();
                    Assert.True(functionBar.ProcessFunctionKey(Keys.F9));
                }
                Assert.False(form.IsDisposed);
                // The toolbar's プレビュー: the form stays.
                dialogs = Part001Tests.AnswerDialogs(() =>
                {
                    Field<ToolStripButton>(form, "ToolItemPreview").PerformClick();
                    Part004A1D0Tests.Idle();
                });
                Assert.False(form.IsDisposed, string.Join(" / ", dialogs));

                List<string> seen = Part008BalanceTests.PrintToPdf(form, pdf);
                Assert.True(File.Exists(pdf), string.Join(" / ", seen));
                // the output done, its progress closes and the form stays
                PumpUntil(() => !Application.OpenForms.OfType<TORMETO.UITools.WaitDialog>().Any());
                Assert.False(form.IsDisposed);
                List<string> lines = PdfText.Read(pdf).Split('\n').ToList();
                Assert.Equal(new[] { "コード", "科目名", "補助科目名", "期首残高", "４月度", "５月度", "６月度" }, lines.SkipWhile(line => line != "コード").Take(7));
                // the account by month (期首残高, April to June: its 補助's and 中科目's June amounts reflected), the 補助, the 中科目
                Assert.Equal(new[] { "501", "売上h5", "0", "5,000", "0", "1,500" }, lines.SkipWhile(line => line != "501").Take(6));
                Assert.Equal(new[] { "1", "本社h5", "0", "0", "0", "1,200" }, lines.SkipWhile(line => line != "1").Take(6));
                Assert.Equal(new[] { "2", "営業部h5", "0", "0", "0", "300" }, lines.SkipWhile(line => line != "2").Take(6));
                // the 補助's name stands under 補助科目名, the 中科目's under 科目名
                var spans = PdfText.Spans(pdf).Where(span => span.Item1 == 0).ToList();
                Func<string, Tuple<int, double, double, double, string>> at = text => spans.First(span => span.Item5 == text);
                Assert.InRange(at("本社h5").Item2, at("科目名").Item3, at("補助科目名").Item3);
                Assert.InRange(at("営業部h5").Item2, at("コード").Item3, at("科目名").Item2);
                form.Close();
            });
        }

        /// <summary>
        /// NH30 with an amount saved: 印刷等, PDFファイル writes the user's file. Then 印刷等 with プレビュー, 印刷等 with プリンター, and the
        /// toolbar's プレビュー each draw a PDF of their own and open it (here a message names it, no program opening it); the user's
        /// file stays as it was.
        /// </summary>
        [Fact]
        public void NH30PreviewAndPrintOpenAFileOfTheirOwn()
        {
            InCompany("内部取引h5v", (host, callerId) =>
            {
                var form = OpenNH30WithAnAmount(host, callerId);
                string pdf = Path.Combine(Path.GetTempPath(), "nh30-" + Guid.NewGuid().ToString("N") + ".pdf");
                List<string> seen = Part008BalanceTests.PrintToPdf(form, pdf);
                PumpUntil(() => !Application.OpenForms.OfType<TORMETO.UITools.WaitDialog>().Any());
                Assert.True(File.Exists(pdf), string.Join(" / ", seen));
                File.WriteAllText(pdf, "kept");
                seen = Part004A210Tests.OutputWith(form, dialog => Part004A210Tests.Choose(dialog, OutputMethodType.PreviewDialog, "ButtonOK"));
                seen.AddRange(Part004A210Tests.OutputWith(form, dialog => Part004A210Tests.Choose(dialog, OutputMethodType.Printer, "ButtonOK")));
                seen.AddRange(Part004A210Tests.OutputWith(form, null, Field<ToolStripButton>(form, "ToolItemPreview").PerformClick));
                string kept = File.ReadAllText(pdf);
                File.Delete(pdf);
                Assert.False(form.IsDisposed);
                form.Close();
                Assert.Equal("kept", kept);
                Assert.True(3 == seen.Count(text => text.Contains("出力したファイルを開くプログラムがありません。") && text.Contains(".pdf") && !text.Contains(pdf)), string.Join(" / ", seen));
            });
        }

        /// <summary>
        /// NH30 with an amount saved: 印刷等, Excelファイル with a file's name, OK: a message says Excel is not on this computer, and
        /// NH30 stays open.
        /// </summary>
        [Fact]
        public void NH30ExcelFileEndsInAMessageWithoutExcel()
        {
            InCompany("内部取引h5x", (host, callerId) =>
            {
                var form = OpenNH30WithAnAmount(host, callerId);
                string xlsx = Path.Combine(Path.GetTempPath(), "nh30-" + Guid.NewGuid().ToString("N") + ".xlsx");
                List<string> seen = Part004A210Tests.OutputWith(form, dialog =>
                {
                    dialog.SelectedOutputMethodType = OutputMethodType.ExcelFile;
                    Part004bTests.AllControls(dialog).OfType<TORMETO.UITools.OutputMethodHeader>().SelectMany(Part004bTests.AllControls).OfType<TextBox>().First(box => box.Visible).Text = xlsx;
                    Part004A210Tests.Choose(dialog, OutputMethodType.ExcelFile, "ButtonOK");
                });
                Assert.False(form.IsDisposed);
                form.Close();
                Assert.Equal(new[] { "Excel がこのコンピューターにないため、Excel に出力できません。" }, seen.Select(text => text.Substring(text.IndexOf(": ") + 2)));
            });
        }

        /// <summary>Opens NH30 from the menu and saves an April amount typed into the account's cell (entered with Enter, 登録).</summary>
        private static TORMETO.Acc.Client.Journal.NH30.MainForm OpenNH30WithAnAmount(LauncherHost host, string callerId)
        {
            TORMETO.Acc.Client.Journal.NH30.MainForm form = null;
            Assert.Empty(Part001Tests.AnswerDialogs(() =>
            {
                form = Part008Tests.Launch<TORMETO.Acc.Client.Journal.NH30.MainForm>(host, "NH30", callerId + ";ProgramId=NH30");
                PumpUntil(() => form.IsDisposed || Field<TORMETO.Acc.Client.Journal.NH30.Controller>(form, "m_Controller").ConditionData.InTranNameList.Count > 0);
                Assert.True(form.RetrieveCondition(false));
                var table = Field<TORMETO.Acc.UIParts.TreeTable.AccTreeTable>(form, "TreeTable");
                Field<TORMETO.Controls.TormetoButton>(form, "ButtonTotal").PerformClick();
                PumpUntil(() => table.DataRowCount > 0);
                Part004A1D0Tests.TypeInto(table, 0, "AprilCell", "5000");
                Part004A1D0Tests.Key(table, Keys.Enter);
                Field<ToolStripButton>(form, "ToolItemSave").PerformClick();
                Part004A1D0Tests.Idle();
            }));
            return form;
        }
    }
}
