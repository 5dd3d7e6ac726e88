using System;
using System.Linq;
using System.Reflection;
using System.Runtime.Serialization;
using System.Text.RegularExpressions;
using System.Threading;
using System.Windows.Forms;
using TORMETO.BaseFramework;
using TORMETO.BaseFramework.Menu;
using TORMETO.Pelrinix.BusinessEntity;
using TORMETO.Pelrinix.Common;
using Xunit;

namespace TORMETO.Acc.Journal.Tests
{
    /// <summary>
    /// Part 008: a report launched from the menu is titled with its menu caption, also where one form serves two
    /// programs (S7600, S7500, SE200/SE300) or its designer holds another program's or its class's name.
    /// </summary>
    public class Part008CaptionTests
    {
        [Fact]
        public void EachReportIsTitledWithItsMenuCaption()
        {
            Part008hTests.InDataArea(string.Empty, (callerId, host) =>
            {
                // the data area the launcher has selected (C2B00 and S3800 read its company)
                typeof(ApplicationManager).GetProperty("LogOnDataArea").SetValue(host.Manager, new BECommonDataArea { CompanyName = "帳票テスト" });
                var titles = new[] { "S760002", "S750002", "S6700", "S5100", "SD200", "SD300", "C2B00", "C4300", "S3800" }.Select(programId =>
                {
                    IMenuNode node = host.ClientManager.MenuConfig.FindMenuNode(menuNode => menuNode.ProgramId == programId);
                    Form[] before = Application.OpenForms.Cast<Form>().ToArray();
                    using (var timer = new System.Windows.Forms.Timer { Interval = 50 })
                    {
                        // the condition dialog is answered with OK, any message closed, as the user does
                        timer.Tick += (sender, e) =>
                        {
                            foreach (Form dialog in Application.OpenForms.Cast<Form>().Where(f => f.Visible && f.Modal).ToList())
                            {
                                if (dialog is PelrinixReportConditionDialogBase)
                                {
                                    dialog.DialogResult = DialogResult.OK;
                                }
                                else
                                {
                                    dialog.Close();
                                }
                            }
                        };
                        timer.Start();
                        Assert.Equal(ClientLaunchResult.Success, host.LaunchClient(new ClientLaunchInfo { MenuNode = node, CallerId = callerId }));
                        for (DateTime deadline = DateTime.Now.AddSeconds(2); DateTime.Now < deadline; Thread.Sleep(10))
                        {
                            Application.DoEvents();
                        }
                        timer.Stop();
                    }
                    Form form = Application.OpenForms.Cast<Form>().Except(before).Single(f => !f.Modal);
                    string title = programId + ":" + form.Text;
                    form.Close();
                    return title;
                }).ToList();
                Assert.Equal(new[] { "S760002:購買帳", "S750002:未払金の明細表", "S6700:振込一覧表・振込依頼書", "S5100:支払明細書", "SD200:預り品受払帳", "SD300:預り品一覧表",
                    "C2B00:バーコードラベル発行", "C4300:得意先別仕入先別売上仕入集計表", "S3800:注文書" }, titles);
            });
        }

        [Fact]
        public void ConditionDialogsNameTheKeysAndRangesFromTheShippedItemNames()
        {
            string names = System.IO.File.ReadAllText(System.IO.Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "config", "Acc20", "Scripts", "PelrinixKomokuName.InitialData.sql"));
            Part008hTests.InDataArea(names, (callerId, host) =>
            {
                // the 分類項目 (S4B0001's key 3 日, S650001's 期日) and the range lists' items (S4B0001's 主部門 .. 事業者区分: its column keys SyuBumonKey .. JigyosyaKubunKey; H2600's SyuBumon / SyuTantousya, which H4D00 reads as SyuBumonKey / SyuTantousyaKey); Z4A00's range items, which its controller lists by number, as its output items
                foreach (string[] expected in new[] { new[] { "S4B0001", "日別集計", "仕入先", "主部門", "主担当者", "担当者", "主事業者区分", "事業者区分", "仕入区分１", "摘要名", "仕入番号2" }, new[] { "S650001", "期日別明細", "主税区分", "仕訳科目", "セグメント３" }, new[] { "S320001", "仕入先", "在庫", "税区分", "倉庫", "規格・型番", "色", "サイズ", "商品項目３" }, new[] { "H2600", "主部門", "主担当者" }, new[] { "Z4A00", "売上枚数", "直送先コード", "売上担当者コード" } })
                {
                    var texts = new System.Collections.Generic.List<string>();
                    Part008hTests.LaunchView<PelrinixReportViewFormBase>(host, expected[0], callerId, dialog => texts.AddRange(Texts(dialog))).Close();
                    Assert.Equal(expected, new[] { expected[0] }.Concat(expected.Skip(1).Where(texts.SelectMany(text => text.Split(' ')).Contains)));
                    // no key of "no key" is shown by its id, and the 分類項目 summary leaves out the levels with no key
                    Assert.DoesNotContain(texts, text => text.Contains("NoNashi") || text.Contains("なし毎") || text.Contains("なし別"));
                }
                // H7600 (no view form): its 集計キー list names TokuisakiCode 得意先 (its item list's 得意先コード, H6C00's and H4B00's 得意先 reference); the keys with no caption in the programs are named from their ids
                var ledger = Part008Tests.Launch<TORMETO.Pelrinix.Client.Report.H7600.MainForm>(host, "H7600", callerId);
                Assert.Equal(new[] { "請求先部署", "品名集計科目1", "得意先部署", "品名集計担当者1", "得意先担当者1", "品名集計請求先1", "得意先" },
                    ((ComboBox)ledger.Controls.Find("LabeledComboBoxKey1", true).Single().Controls.OfType<ComboBox>().Single()).Items.Cast<object>().Select(item => item.ToString().Trim()));
                ledger.Close();
                // S7600 (no view form): its 集計キー list opens with Syobun, where the other reports' lists hold None; S7600 reads it as no key
                var purchases = Part008Tests.Launch<TORMETO.Pelrinix.Client.Report.S7600.MainForm>(host, "S760001", callerId);
                Assert.Contains("なし", Texts(purchases.Controls.Find("LabeledComboBoxKey1", true).Single()).Select(text => text.Trim()));
                purchases.Close();
            });
        }

        [Fact]
        public void EveryItemThatAReportsKeyOrRangeListOffersHasAShippedName()
        {
            string names = System.IO.File.ReadAllText(System.IO.Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "config", "Acc20", "Scripts", "PelrinixKomokuName.InitialData.sql"));
            Part008hTests.InDataArea(names, (callerId, host) =>
            {
                // the names as the reports read them, and every list of items a report offers (its controller's key, range and order
                // lists and their variants, H4G00's range list for either key, the balance dialogs' items) with the lot option on
                BESysInfo sysInfo = TORMETO.Pelrinix.ClientProxy.CPSysInfoFactory.Create().Get(callerId).Target;
                sysInfo.LotOption = OnOffType.On;
                const BindingFlags all = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;
                var blank = new System.Collections.Generic.SortedSet<string>();
                foreach (Type type in typeof(PelrinixReportViewFormBase).Assembly.GetTypes().Where(t => !t.IsAbstract && !t.ContainsGenericParameters))
                {
                    foreach (MethodInfo list in type.GetMethods(all).Where(m => typeof(System.Collections.Generic.IEnumerable<KomokuID>).IsAssignableFrom(m.ReturnType)
                        && Regex.IsMatch(m.Name, "^(?!get_).*I[Dd]List|^RefineOutputRangeKomoku$|^get_(Key[12]|OutputRange|Order)Items$")))
                    {
                        // the list's report as it stands after loading: its system information, and a condition for the lists that read it (S2500)
                        object report = FormatterServices.GetUninitializedObject(type);
                        for (Type t = type; t != null; t = t.BaseType)
                        {
                            foreach (FieldInfo field in t.GetFields(all).Where(f => f.FieldType == typeof(BESysInfo)))
                            {
                                field.SetValue(report, sysInfo);
                            }
                            if (t.IsGenericType && t.GetGenericTypeDefinition() == typeof(PelrinixReportControllerBase<>))
                            {
                                var condition = (BEPelrinixConditionBase)Activator.CreateInstance(t.GetGenericArguments()[0]);
                                condition.SysInfo = sysInfo;
                                var conditions = (System.Collections.IList)Activator.CreateInstance(typeof(System.Collections.Generic.List<>).MakeGenericType(condition.GetType()));
                                conditions.Add(condition);
                                t.GetProperty("ConditionCollection").SetValue(report, conditions);
                            }
                        }
                        foreach (object[] args in list.GetParameters().Length == 0 ? new[] { new object[0] } : new[] { new object[] { KomokuID.TokuisakiKey }, new object[] { KomokuID.SyohinKey } })
                        {
                            foreach (KomokuID id in (System.Collections.Generic.IEnumerable<KomokuID>)list.Invoke(report, args) ?? new KomokuID[0])
                            {
                                if (id != KomokuID.None && sysInfo.GetName(id) == string.Empty)
                                {
                                    blank.Add(id.Name() + " (" + type.Namespace.Split('.').Last() + " " + list.Name + ")");
                                }
                            }
                        }
                    }
                }
                Assert.Empty(blank);
            });
        }

        [Fact]
        public void SE300AndSD300NameTheirPartnerInTheRangeList()
        {
            string names = System.IO.File.ReadAllText(System.IO.Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "config", "Acc20", "Scripts", "PelrinixKomokuName.InitialData.sql"));
            Part008hTests.InDataArea(names, (callerId, host) =>
            {
                // opened, OK, 条件 (F2): 項目１ offers the partner by the name of its print's caption, not by its id
                foreach (string[] expected in new[] { new[] { "SE300", "出荷先" }, new[] { "SD300", "預り先" } })
                {
                    var form = Part008hTests.LaunchView<PelrinixReportViewFormBase>(host, expected[0], callerId);
                    string[] items = null;
                    Part008KeysTests.Condition(form, dialog => items = Part004bTests.AllControls(Part004bTests.AllControls(dialog).OfType<TORMETO.Pelrinix.UIParts.OutputCondition.PelrinixMultiOutputRange>().Single().GetRow(0))
                        .OfType<ComboBox>().Single().Items.Cast<object>().Select(item => item.ToString()).ToArray());
                    form.Close();
                    Assert.Contains(expected[1], items);
                    Assert.DoesNotContain(items, item => item.Contains("_"));
                }
            });
        }

        [Fact]
        public void OutputItemListsNameTheCompanysItemsFromTheShippedNames()
        {
            string names = System.IO.File.ReadAllText(System.IO.Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "config", "Acc20", "Scripts", "PelrinixKomokuName.InitialData.sql"));
            Part008hTests.InDataArea(names, (callerId, host) =>
            {
                // a new data area's system information names none of 単位, 入数, 箱数, 規格・型番 ...: H7300's condition dialog list and
                // H3200's F6 出力項目 list name them from the shipped names
                Func<Form, string[]> items = dialog => Part004bTests.AllControls(dialog).OfType<CheckedListBox>().Single().Items.Cast<object>().Select(item => item.ToString()).ToArray();
                string[] h7300 = null, h3200 = null;
                Part008hTests.LaunchView<TORMETO.Pelrinix.Client.Report.H7300.MainForm>(host, "H7300", callerId, dialog => h7300 = items(dialog)).Close();
                var form = Part008hTests.LaunchView<TORMETO.Pelrinix.Client.Report.H3200.MainForm>(host, "H3200", callerId);
                Assert.Empty(Part008H7300Tests.Answering(() => Part004bTests.AllControls(form).OfType<TORMETO.Controls.TormetoFunctionBar>().Single().ProcessFunctionKey(Keys.F6),
                    dialog => { h3200 = items(dialog); dialog.Close(); return true; }));
                form.Close();
                Assert.Contains("規格・型番、色、サイズ", h7300);
                Assert.Contains("入数・箱数", h3200);
                Assert.Contains("単位区分１受注数・単位", h3200);
                Assert.DoesNotContain(h7300.Concat(h3200), item => Regex.IsMatch(item, "^\\s*$|^[・、/]|[・、/]$"));
            });
        }

        private static System.Collections.Generic.IEnumerable<string> Texts(Control parent)
        {
            return parent.Controls.Cast<Control>().SelectMany(c => new[] { c.Text }.Concat(c is ComboBox combo ? combo.Items.Cast<object>().Select(item => item.ToString()) : new string[0]).Concat(Texts(c)));
        }
    }
}
