using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using TORMETO.Controls;
using TORMETO.BaseFramework;
using TORMETO.Pelrinix.BusinessEntity;
using TORMETO.Pelrinix.ClientProxy;
using TORMETO.Pelrinix.Common;
using TORMETO.Pelrinix.UIParts.PelrinixNumberBox;
using Xunit;

namespace TORMETO.Acc.Journal.Tests
{
    /// <summary>
    /// Part 008, H7900 (仕訳集計表, sales side) and S3A00: launched from the launcher's menu into a data area made by
    /// Part008aTests.InDataArea, calculated through the client proxy and printed to PDF by the report's own controller.
    /// </summary>
    [Collection("Part008a report log-on")]
    public class Part008H7900Tests
    {
        [Fact]
        public void H7900SumsTheSalesAndReceiptJournalsByDepartmentAndPrintsThemToPdf()
        {
            Part008aTests.InDataArea(
                "INSERT INTO PelrinixEmsb VALUES ('001', '営業一課'), ('002', '営業二課');" +
                // sales: 001 on account 1000 + 100 tax at 10 %; 001 through a settlement service 540 with 40 tax included at 8 %,
                // its fee 50 + 5 tax; 002 in cash 300 tax-free; one in May
                "INSERT INTO PelrinixUriageShiwake VALUES (1, 20240410, '001', '001', 0, 0, 10, 1000, 100, 0, 0, 0, 0, 0, 0)," +
                " (2, 20240411, '001', '001', 4, 1, 8, 540, 40, 0, 0, 50, 0, 10, 5), (3, 20240412, '002', '001', 1, 2, 0, 300, 0, 0, 0, 0, 0, 0, 0)," +
                " (4, 20240501, '001', '001', 0, 0, 10, 9999, 999, 0, 0, 0, 0, 0, 0);" +
                // receipts: 1100 by transfer on the receivables (001), 500 in cash as an advance received (002)
                "INSERT INTO PelrinixNyukinShiwake VALUES (1, 20240420, '001', '001', 0, 3, 1100), (2, 20240421, '002', '001', 2, 1, 500);",
                (callerId, host, pdf) =>
                {
                    var form = Part008Tests.Launch<TORMETO.Pelrinix.Client.Report.H7900.MainForm>(host, "H7900", callerId);
                    var controller = (PelrinixReportControllerBase<BEH7900Condition>)form.ReportController;
                    controller.CurrentCondition.CalcDateFrom = new IntDate(20240401);
                    controller.CurrentCondition.CalcDateTo = new IntDate(20240430);
                    // a new condition is the whole company
                    Assert.Equal(KomokuID.KomokuIDNone, controller.CurrentCondition.Key1);

                    List<BEH7900CL> rows = CPH7900Factory.Create().CalculateOutput(callerId, controller.CurrentCondition).Target;
                    Assert.Equal("Karikata Kashikata Kashikata KashikataLine Nyukin Nyukin", string.Join(" ", rows.Select(r => r.DataKubun)));
                    // debit: 1100 on account, 300 cash, the service's 540 less its fee and the fee's tax
                    Assert.Equal(new[] { 1100m, 300m, 485m, 1940m, 5m }, new[] { rows[0].Urikakekin, rows[0].Genkin, rows[0].Kessai, rows[0].Gokei, rows[0].UriageKessaiSotoZeiGokei });
                    Assert.Equal(BEH7900KessaiInfo.ZeiType.Soto, rows[0].UriageKessaiInfoList.Single().FeeZeiType);
                    Assert.Equal(TaxKind.Keigen, rows[2].ZeiSyubetsu);
                    // without tax: 1000 + (540 - 40) + 300; tax: 100 + 40
                    Assert.Equal(new[] { 1800m, 140m }, new[] { rows[3].ZeinukiGokei, rows[3].SyohizeiGokei });
                    Assert.Equal(new[] { 1100m, 500m }, new[] { rows[4].NyukinFurikomi, rows[5].NyukinGenkin });
                    Assert.Equal(NSKamokuType.Maeuke, rows[5].Kamoku);

                    // by the slip's department, the range 002 only: its cash sale and its advance received
                    controller.CurrentCondition.Key1 = KomokuID.Tantobumon;
                    controller.CurrentCondition.Hani1From = "002";
                    rows = CPH7900Factory.Create().CalculateOutput(callerId, controller.CurrentCondition).Target;
                    Assert.Equal("002/営業二課/Karikata/300 002/営業二課/Kashikata/0 002/営業二課/KashikataLine/300 002/営業二課/Nyukin/500", string.Join(" ", rows.Select(r =>
                        r.Key1Code + "/" + r.Key1Mei + "/" + r.DataKubun + "/" + (r.Gokei + r.ZeinukiGokei + r.NyukinGenkin).ToString("0"))));

                    Part008aTests.AssertPdf(controller.OutputToFile(pdf), pdf);
                    form.Close();
                });
        }
        [Fact]
        public void H7900PrintsEachDepartmentsRowsUnderItsOwnHeading()
        {
            Part008Tests.InDataArea(20260401, Part008OutputKeysTests.Seed("h-sales.sql"), (callerId, host, pdf) =>
            {
                // 12/01-12/31, 担当部門毎, run (F9): 001's sales and receipts, then 002's sales and advance received
                var form = Part008Tests.Launch<TORMETO.Pelrinix.Client.Report.H7900.MainForm>(host, "H7900", callerId);
                var range = Part004bTests.AllControls(form).OfType<TormetoRangeDate>().Single();
                range.FromIntDate = new IntDate(20261201);
                range.ToIntDate = new IntDate(20261231);
                Part004bTests.AllControls(form).OfType<TormetoLabeledComboBox>().Single(c => c.Name == "LabeledComboBoxBunrui").SelectedIndex = 2;
                List<string> seen = Part008OutputKeysTests.Press(form, Keys.F9, pdf);
                Assert.True(seen.Count == 1, string.Join(" / ", seen));
                // each page's heading and its blocks: 002's cash sale (non-taxable 300) lies under 002, 001's receipt block under 001
                var pages = PdfText.Read(seen[0].Substring(seen[0].IndexOf('\n') + 1)).Split(new[] { "仕訳集計表" }, System.StringSplitOptions.None).Skip(1)
                    .Select(page => page.Substring(page.IndexOf("担当部門：") + 5, 3) + (page.Contains("■売上（借方）") ? "売上" : "") + (page.Contains("■入金") ? "入金" : ""));
                Assert.Equal(new[] { "001売上入金", "001", "002売上入金" }, pages);
                form.Close();
            });
        }

            [Fact]
        public void S3A00ExpandsTheProductsPartsWithStockAndShortfallAndPrintsThemToPdf()
        {
            Part008aTests.InDataArea(
                "INSERT INTO PelrinixEms VALUES (1, '0001', '本社倉庫');" +
                "INSERT INTO PelrinixSyohin (SyohinCode, SyohinMei, SuryoKeta) VALUES ('P1', '製品一', 0), ('M1', '資材一', 0), ('M2', '資材二', 1), ('M3', '部品三', 0);" +
                // P1 takes 2 of M1 (which has parts of its own) and 0.5 of M2; X9 is in no master
                "INSERT INTO PelrinixBuhinTenkai VALUES ('P1', 1, 'M1', 2), ('P1', 2, 'M2', 0.5), ('P1', 3, 'X9', 1), ('M1', 1, 'M3', 1);" +
                "INSERT INTO PelrinixZaiko (SokoCode, SyohinCode, LotNo, SyohinMei, Tani, Suryo, SuryoKeta, HyokaTanka, TankaKeta) VALUES" +
                " ('0001', 'M1', '', '資材一', '個', 5, 0, 100, 0), ('0002', 'M1', '', '資材一', '個', 50, 0, 100, 0);" +
                // M1: 10 ordered, 4 in (6 left); 8 sold, none shipped
                "INSERT INTO PelrinixHachu (HachuId, Gyo, HachuNo, Hachubi, Noki, ShiresakiCode, SyohinCode, SyohinMei, MasterKubun, Hachusu, Nyukasu, SuryoKeta, Tanka, Kingaku, Zeigaku)" +
                " VALUES (1, 1, 1, 20240401, 20240410, 'S1', 'M1', '資材一', 0, 10, 4, 0, 100, 1000, 100);" +
                "INSERT INTO PelrinixJuchu (DenpyoId, Gyo, DenpyoNo, Juchubi, TokuisakiCode, MasterKubun, SyohinCode, SyohinMei, Suryo, SuryoKeta, Tanka, Kingaku, Zeigaku, GenTanka," +
                " SyukaSuryo, SyohinKomoku1, SyohinKomoku2, SyohinKomoku3, UriageKomoku1, UriageKomoku2, UriageKomoku3)" +
                " VALUES (1, 1, 1, 20240402, 'T1', 0, 'M1', '資材一', 8, 0, 200, 1600, 160, 100, 0, 0, 0, 0, 0, 0, 0);",
                (callerId, host, pdf) =>
                {
                    // it has no condition dialog: once shown it waits for its boxes, with no error on the way
                    var failures = new List<string>();
                    System.Threading.ThreadExceptionEventHandler failed = (sender, e) => failures.Add(e.Exception.ToString());
                    Application.ThreadException += failed;
                    var form = Part008Tests.Launch<TORMETO.Pelrinix.Client.Report.S3A00.MainForm>(host, "S3A00", callerId);
                    for (int i = 0; i < 20; i++)
                    {
                        Application.DoEvents();
                        System.Threading.Thread.Sleep(10);
                    }
                    Application.ThreadException -= failed;
                    Assert.Empty(failures);
                    Assert.Empty(Application.OpenForms.Cast<Form>().Where(f => f.Modal && f.Visible));
                    // the user enters the warehouse, the product and the quantity to make, each confirmed as on leaving the box
                    Field<TormetoCodeSet>(form, "CodeSetSoko").CodeText = "0001";
                    Assert.True(Field<TormetoCodeSet>(form, "CodeSetSoko").ValidateCode(ValidatingTrigger.Validating));
                    Assert.Equal("本社倉庫", Field<TormetoCodeSet>(form, "CodeSetSoko").NameText);
                    Field<TormetoCodeSet>(form, "CodeSetProduct").CodeText = "P1";
                    Assert.True(Field<TormetoCodeSet>(form, "CodeSetProduct").ValidateCode(ValidatingTrigger.Validating));
                    var seisakusu = Field<PelrinixLabeledNumberBox>(form, "LabeledNumberBoxSeisakusu");
                    seisakusu.NumberText = "10";
                    typeof(Control).GetMethod("OnValidating", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(seisakusu.NumberBox, new object[] { new CancelEventArgs() });

                    // M1: needs 20; stock 5 in 0001, 6 on order, 8 sold: 3 available, 17 short (5 and 3 of them reserved); M2 needs 5
                    Assert.Equal("M1/20/5/5/6/3/8/3/17/* M2/5/0/0/0/0/0/0/5/ X9/10/0/0/0/0/0/0/10/", string.Join(" ", form.S3A00Result.Select(r => r.SizaiCode + "/"
                        + string.Join("/", new[] { r.Hitsuyosu, r.GenZaikosu, r.GenZaikoUchiHikiatesu, r.HachuZansu, r.HachuZanUchiHikiatesu, r.JuchuZansu, r.YukoZaikosu, r.Fusokusu }.Select(v => v.ToString("0.#")))
                        + "/" + (r.IsNest ? "*" : ""))));
                    Assert.Equal(new[] { true, true, false }, form.S3A00Result.Select(r => r.IsValidness));

                    // a product without parts, an unknown product
                    var condition = new BES3A00Condition { SokoCode = "0001", SeihinCode = "M2", Seisakusu = 1 };
                    Assert.Equal(BES3A00.ErrorKubun.NotRegistedBom, CPS3A00Factory.Create().CalculateOutput(callerId, condition).Target.Single().ErrorId);
                    condition.SeihinCode = "P9";
                    Assert.Equal(BES3A00.ErrorKubun.NotRegistedProduct, CPS3A00Factory.Create().CalculateOutput(callerId, condition).Target.Single().ErrorId);

                    Part008aTests.AssertPdf(((PelrinixReportControllerBase<BES3A00Condition>)form.ReportController).OutputToFile(pdf), pdf);
                    form.Close();
                });
        }

        private static T Field<T>(object form, string name)
        {
            return (T)form.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(form);
        }
    }
}
