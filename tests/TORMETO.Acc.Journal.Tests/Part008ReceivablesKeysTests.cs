using System.Linq;
using TORMETO.Controls;
using TORMETO.Pelrinix.BusinessEntity;
using TORMETO.Pelrinix.UIParts.Label;
using Xunit;

namespace TORMETO.Acc.Journal.Tests
{
    /// <summary>
    /// Part 008, the keys and output ranges of the receivables reports through the report's own condition dialog as the
    /// launcher opens it: a bill or a customer's balance holds only its customer, whose classes, 主部門 and 主担当者 give its items.
    /// </summary>
    public class Part008ReceivablesKeysTests
    {
        [Fact]
        public void H7400GroupsTheCustomersByTheirClassAndMainStaffWithinTheClassRange()
        {
            // 000001 and 000003 are of class T1 (卸), 000002 of T2 (K1 of none); their 主担当者 are S1 佐藤, S2 鈴木, S2
            string seed = Part008OutputKeysTests.Seed("h-sales.sql") +
                "UPDATE PelrinixTokuisaki SET TokuisakiKubun1 = CASE TokuisakiCode WHEN '000002' THEN 'T2' ELSE 'T1' END," +
                " SyuTantosya = CASE TokuisakiCode WHEN '000001' THEN 'S1' ELSE 'S2' END WHERE TokuisakiCode <> 'K1';" +
                "INSERT INTO PelrinixEms VALUES (2, 'T1', '卸'), (2, 'T2', '小売'); INSERT INTO PelrinixEmst VALUES ('S1', '佐藤'), ('S2', '鈴木');";
            Part008Tests.InDataArea(20260401, seed, (callerId, host, pdf) =>
            {
                var form = Part008Tests.LaunchView<TORMETO.Pelrinix.Client.Report.H7400.MainForm>(host, "H7400", callerId, dialog =>
                {
                    var range = (TormetoRangeDate)dialog.Controls.Find("RangeDate", true).Single();
                    range.FromIntDate = new TORMETO.BaseFramework.IntDate(20261201);
                    range.ToIntDate = new TORMETO.BaseFramework.IntDate(20261231);
                    var keys = (PelrinixBunruiItems)dialog.Controls.Find("PelrinixBunruiItems", true).Single();
                    keys.SelectIDGoto = KomokuID.TokuisakiKubun1;
                    keys.SelectIDBetu = KomokuID.Tanto;
                    Part008KeysTests.Range(dialog, 0, KomokuID.TokuisakiKubun1, "T1", "T1");
                });
                // key 1 the customer's class (T1 卸, named from the class master), key 2 its 主担当者 (heading, customer, total each);
                // 000002 (T2) is out of the range
                Assert.Equal("0/T1/S1 佐藤 1/T1/000001 3/T1/S1 0/T1/S2 鈴木 1/T1/000003 3/T1/S2 5/T1 卸/ 7//", string.Join(" ", form.ViewDocument.Result.Select(r =>
                    (int)r.DataKubun + "/" + (r.DataKubun == BEH7400.DataKubunType.Key1Kei ? r.Key1Code + " " + r.Key1Mei1 : r.Key1Code) + "/"
                    + (r.DataKubun == BEH7400.DataKubunType.Key2Midashi ? r.Key2Code + " " + r.Key2Mei1 : r.DataKubun == BEH7400.DataKubunType.Meisai ? r.TokuisakiCode
                    : r.DataKubun == BEH7400.DataKubunType.Key2Kei ? r.Key2Code : string.Empty))));
                form.Close();
            });
        }
    }
}
