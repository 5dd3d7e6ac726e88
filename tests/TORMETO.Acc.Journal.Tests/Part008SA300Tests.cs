/*
 * Checks the SA300 inquiry screen opened from the menu, each test inside a fresh data area from
 * Part008hTests.InDataArea, which runs the seed SQL and then hands a caller id and host to the
 * lambda. The first test sets the condition on the controller, calls DisplayView and reads the
 * table's cells. The second only checks what the condition dialog shows, and keeps, when the
 * screen first opens.
 */
using System;
using System.Linq;
using TORMETO.BaseFramework;
using TORMETO.Pelrinix.BusinessEntity;
using TORMETO.Pelrinix.Common;
using Xunit;

namespace TORMETO.Acc.Journal.Tests
{
    /// <summary>
    /// Part 008, SA300 (在庫受払の照会) launched from the menu: the screen shows the date on the first
    /// slip of each day.
    /// </summary>
    public class Part008SA300Tests
    {
        /// <summary>
        /// The seed holds 25 of A1 in warehouse 01 and three slips: 5 and 1 shipped on 4/10 and 3
        /// on 4/12. The range 4/01–4/15 therefore gives five rows: carried over, the two 4/10
        /// slips, the 4/12 slip and the total.
        /// </summary>
        [Fact]
        public void SA300ShowsTheDateOnTheFirstSlipOfEachDay()
        {
            Part008hTests.InDataArea(
                "INSERT INTO PelrinixEms VALUES (1, '01', '本社倉庫');" +
                "INSERT INTO PelrinixSyohin (SyohinCode, SyohinMei, MasterKubun, Tani, ZaikoKanri) VALUES ('A1', '商品A1', 1, '個', 0);" +
                "INSERT INTO PelrinixZaiko (SokoCode, SyohinCode, LotNo, SyohinMei, Tani, Suryo, SuryoKeta, HyokaTanka, TankaKeta) VALUES ('01', 'A1', '', '商品A1', '個', 25, 0, 100, 0);" +
                "INSERT INTO PelrinixSyuka (DenpyoId, Gyo, DenpyoNo, Syukabi, SyukasakiCode, SokoCode, SyohinCode, LotLimit, Irisu, Hakosu, Suryo, SuryoKeta, Tanka, TankaKeta, Kingaku, Zeigaku) VALUES" +
                " (1, 1, 101, 20240410, 'T1', '01', 'A1', 0, 0, 0, 5, 0, 100, 0, 500, 50), (2, 1, 102, 20240410, 'T1', '01', 'A1', 0, 0, 0, 1, 0, 100, 0, 100, 10)," +
                " (3, 1, 103, 20240412, 'T1', '01', 'A1', 0, 0, 0, 3, 0, 100, 0, 300, 30);",
                (callerId, host) =>
                {
                    var form = Part008hTests.LaunchView<TORMETO.Pelrinix.Client.Report.SA300.MainForm>(host, "SA300", callerId);
                    // The controller is reached through the base form and cast to SA300's own
                    // type, so CurrentCondition exposes SA300's typed fields.
                    var controller = (TORMETO.Pelrinix.Client.Report.SA300.ReportController)((PelrinixReportViewFormBase)form).ReportController;
                    var condition = controller.CurrentCondition;
                    condition.SelectMode = BESA300.SelectModeType.Syohin;
                    condition.SokoCode = "01";
                    condition.SyohinCode = "A1";
                    condition.CalcDateFrom = new IntDate(20240401);
                    condition.CalcDateTo = new IntDate(20240415);
                    // DisplayView calculates with the condition as it stands, so every field above
                    // must be assigned before this call.
                    controller.DisplayView();

                    // The inquiry table is a non-public field of PelrinixReportViewFormBase and is
                    // read by reflection; if no field has that name, GetField returns null and
                    // this line throws.
                    var view = ((TORMETO.Pelrinix.UIParts.Table.PelrinixInquiryTable)typeof(PelrinixReportViewFormBase).GetField("PelrinixInquiryTable", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).GetValue(form)).ViewMain;
                    // An empty string from this cell means that row shows no date.
                    Func<int, string> date = row => Convert.ToString(view.GetCellValue(row, "KomokuItemNames.NyuSyukabiCell"));
                    Assert.Equal(5, view.DataRowCount);
                    // carried over, 04/10 (two slips), 04/12, total
                    Assert.Equal(new[] { false, true, false, true, false }, Enumerable.Range(0, 5).Select(row => date(row) != string.Empty).ToArray());
                    // Row 1 is the first 4/10 slip and row 3 the 4/12 slip; the second 4/10 slip
                    // in row 2 stays blank.
                    Assert.Contains("10", date(1));
                    Assert.Contains("12", date(3));
                    form.Close();
                });
        }

        [Fact]
        public void SA300OpensWithItsFirstKey()
        {
            // The script is read from the test output directory, so it must sit under
            // config/Acc20/Scripts there, or ReadAllText throws before any data area is made.
            string names = System.IO.File.ReadAllText(System.IO.Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "config", "Acc20", "Scripts", "PelrinixKomokuName.InitialData.sql"));
            Part008hTests.InDataArea(names, (callerId, host) =>
            {
                // a new data area: the 分類項目 reads 倉庫別 (別 offers 倉庫 and キー１, no なし), and OK keeps it
                string keys = null;
                var seen = new System.Collections.Generic.List<string>();
                // The callback runs while the dialog is open. It reads the one text box inside
                // PelrinixBunruiItems before OK closes the dialog.
                var form = Part008StockKeysTests.Launch<TORMETO.Pelrinix.Client.Report.SA300.MainForm>(host, "SA300", callerId,
                    dialog => keys = Part008H4D00Tests.TextBoxes(dialog.Controls.Find("PelrinixBunruiItems", true).Single()).Single().Text, seen);
                Assert.Equal("倉庫別", keys);
                // After OK the condition's Key2 holds the warehouse key, the one the dialog showed
                // as 倉庫別.
                Assert.Equal(KomokuID.SokoCode, ((TORMETO.Pelrinix.Client.Report.SA300.ReportController)((PelrinixReportViewFormBase)form).ReportController).CurrentCondition.Key2);
                form.Close();
            });
        }
    }
}
