using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using TORMETO.BaseFramework;
using TORMETO.Controls;
using TORMETO.Pelrinix.BusinessEntity;
using TORMETO.Pelrinix.Common;
using Xunit;

namespace TORMETO.Acc.Journal.Tests
{
    /// <summary>
    /// Part 008, S4D0001 (仕入行列表) launched from the menu into a data area holding the item names a new data area ships
    /// with (config/Acc20/Scripts/PelrinixKomokuName.InitialData.sql): the condition dialog's 分類項目 names
    /// the items, and the screen heads its key column with the item's name over the figures of each supplier's 主担当者.
    /// </summary>
    public class Part008S4D00Tests
    {
        private static string Line(int dojiId, decimal suryo, decimal kingaku)
        {
            return string.Format(" ({0}, 1, 0, 1, 1, 0, 'A1', '商品A1', NULL, NULL, NULL, NULL, NULL, 0, 0, 0, NULL, 0, 0, 0, 0, NULL, 0, NULL, 0, 0, 0, 0, 0," +
                " 0, NULL, 0, 0, 0, {1}, NULL, 0, NULL, 0, {2}, {3}, 0, 0, 0, 0, 0, 0, 0, 0, 0, NULL, NULL, NULL)", dojiId, suryo, kingaku, kingaku / 10);
        }

        [Fact]
        public void S4D00NamesTheItemsInItsConditionDialogAndHeadings()
        {
            Part008aTests.InDataArea(
                File.ReadAllText(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "config", "Acc20", "Scripts", "PelrinixKomokuName.InitialData.sql")) + ";" +
                // each supplier's 主担当者 (T1, T2) heads a column of the default 主担当者別集計
                "INSERT INTO PelrinixShiresaki (ShiresakiCode, ShiresakiMei1, SyuTantosya) VALUES ('S01', '一番物産', 'T1'), ('S02', '二番工業', 'T2');" +
                "INSERT INTO PelrinixDoji (DojiId, DenpyoNo, SyoriKubun, Uriagebi, Shirebi, UriageNo, ShireNo, ShiresakiCode, ShireBumonCode, ShireTantosyaCode) VALUES" +
                " (1, 11, 1, 20240410, 20240410, 101, 201, 'S01', 'B1', 'T1'), (2, 12, 1, 20240412, 20240412, 102, 202, 'S02', 'B2', 'T2');" +
                "INSERT INTO PelrinixDojiMeisai VALUES" + Line(1, 10, 3000) + "," + Line(2, 4, 1200) + ";",
                (callerId, host, pdf) =>
                {
                    string items = null;
                    var form = Part008Tests.LaunchView<TORMETO.Pelrinix.Client.Report.S4D00.MainForm>(host, "S4D0001", callerId, dialog =>
                    {
                        items = Part008H4D00Tests.TextBoxes(dialog.Controls.Find("PelrinixBunruiItems", true).Single()).Single().Text;
                        var range = (TormetoRangeDate)dialog.Controls.Find("RangeDate", true)[0];
                        range.FromIntDate = new IntDate(20240401);
                        range.ToIntDate = new IntDate(20240430);
                    });
                    TormetoView view = ((TORMETO.Pelrinix.UIParts.Table.PelrinixInquiryTable)typeof(PelrinixReportViewFormBase).GetField("PelrinixInquiryTable", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(form)).ViewMain;
                    string heads = string.Join(" ", view.HeadColumns.Cast<TormetoColumn>().SelectMany(c => c.Cells.Cast<TormetoCell>()).Select(c => c.CellStyle.FixText ?? c.Name));
                    string shown = string.Join(" | ", Enumerable.Range(0, view.DataRowCount).Select(r => string.Join("/", view.BodyColumns.Cast<TormetoColumn>().SelectMany(c => c.Cells.Cast<TormetoCell>()).Select(c => Convert.ToString(view.GetCellValue(r, c.Name)).Trim()))));
                    string foot = string.Join(" ", view.FootColumns.Cast<TormetoColumn>().SelectMany(c => c.Cells.Cast<TormetoCell>()).Select(c => c.CellStyle.FixText ?? Convert.ToString(view.GetFootCellValue(c.Name))));
                    Assert.Equal("集計科目別 [縦行側] 主担当者別集計 [横列側]", items);
                    // the key column headed 集計科目, one column a supplier's 主担当者 (code, name), the period total
                    Assert.Equal("集計科目 T1  T2 ", heads);
                    Assert.Equal("0  仕入/3,000/1,200", shown);
                    Assert.Equal("期 間  合 計  3,000  1,200 ", foot);
                    // the PDF heads the table with its two caption rows (staff code, name) beside the key's name, and the row
                    // carries the account's code and name
                    Part008aTests.AssertPdf(((PelrinixReportControllerBase<BES4D00Condition>)((PelrinixReportViewFormBase)form).ReportController).OutputToFile(pdf), pdf);
                    Assert.Equal(new[] { "T1 T2", "集計科目", "0  仕入 3,000 1,200", "合　計 3,000 1,200" }, PdfText.Rows(pdf).Skip(4));
                    // a start date typed into the screen's own range, then Tab: the rows and totals of the old range go, no calculation
                    // (and no 対象データがありません) until 再計算
                    TormetoDate from = form.Controls.Find("RangeDate", true).Single().Controls.OfType<TormetoDate>().First();
                    from.Focus();
                    from.Text = "20261231";
                    List<string> messages = Part001Tests.AnswerDialogs(() =>
                    {
                        typeof(Control).GetMethod("ProcessDialogKey", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(from, new object[] { Keys.Tab });
                        Part004A1D0Tests.Idle();
                    });
                    Assert.Equal(new IntDate(20261231), ((TormetoRangeDate)from.Parent).FromIntDate);
                    Assert.Empty(messages);
                    Assert.Equal(0, view.DataRowCount);
                    Assert.All(view.FootColumns.Cast<TormetoColumn>().SelectMany(c => c.Cells.Cast<TormetoCell>()), c => Assert.Empty(Convert.ToString(view.GetFootCellValue(c.Name))));
                    // nor does F10 print the old range: F9/F10 wait for the next calculation (the range typed back, 再計算)
                    File.Delete(pdf);
                    Assert.Empty(Part008OutputKeysTests.Press(form, Keys.F10, pdf));
                    Assert.False(File.Exists(pdf));
                    from.Text = "20240401";
                    typeof(Control).GetMethod("ProcessDialogKey", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(from, new object[] { Keys.Tab });
                    Assert.Empty(Part008OutputKeysTests.Press(form, Keys.F5, pdf));
                    Part008OutputKeysTests.Press(form, Keys.F10, pdf);
                    Assert.True(File.Exists(pdf));
                    form.Close();

                    // by supplier (取引先), each row of the PDF carries the supplier's code and name
                    form = Part008Tests.LaunchView<TORMETO.Pelrinix.Client.Report.S4D00.MainForm>(host, "S4D0001", callerId, dialog =>
                    {
                        ((TORMETO.Pelrinix.UIParts.Label.PelrinixBunruiItems)dialog.Controls.Find("PelrinixBunruiItems", true).Single()).SelectIDBetu = KomokuID.Torihikisaki;
                        var range = (TormetoRangeDate)dialog.Controls.Find("RangeDate", true)[0];
                        range.FromIntDate = new IntDate(20240401);
                        range.ToIntDate = new IntDate(20240430);
                    });
                    Part008aTests.AssertPdf(((PelrinixReportControllerBase<BES4D00Condition>)((PelrinixReportViewFormBase)form).ReportController).OutputToFile(pdf), pdf);
                    Assert.Equal(new[] { "T1 T2", "取引先", "S01     一番物産 3,000", "S02     二番工業 1,200", "合　計 3,000 1,200" }, PdfText.Rows(pdf).Skip(4));
                    form.Close();
                });
        }
    }
}
