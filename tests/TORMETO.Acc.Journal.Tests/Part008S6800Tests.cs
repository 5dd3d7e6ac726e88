using System.IO;
using System.Linq;
using TORMETO.BaseFramework;
using TORMETO.Pelrinix.BusinessEntity;
using TORMETO.Pelrinix.ClientProxy;
using TORMETO.Pelrinix.Common;
using Xunit;

namespace TORMETO.Acc.Journal.Tests
{
    /// <summary>
    /// Part 008, S6800 (発生記録請求一覧表): launched from the launcher's menu into a data area made by Part008hTests.InDataArea,
    /// its condition dialog answered, the electronic-receivable claims of the request date listed by company account, shown and printed to PDF.
    /// </summary>
    public class Part008S6800Tests
    {
        [Fact]
        public void S6800ListsTheDensaiClaimsOfTheRequestDateByCompanyAccountAndPrintsThem()
        {
            Part008hTests.InDataArea(
                "INSERT INTO Bank (Id, Code, Name, Kana) VALUES (1, '0001', '一番銀行', 'ｲﾁﾊﾞﾝ');" +
                "INSERT INTO BankBranch (Id, BankId, Code, Name, Kana) VALUES (1, 1, '101', '本店', 'ﾎﾝﾃﾝ');" +
                "INSERT INTO BankAccount (Id, Code, Name, BankId, BankBranchId, AccountKind, AccountNumber) VALUES (1, '001', '一番銀行本店', 1, 1, 1, '1234567');" +
                "UPDATE PelrinixSysInfo SET DensaiNetUserNo = 'J00000001', CompanyNameKana = 'ﾃｽﾄｼｮｳｼﾞ';" +
                "INSERT INTO PelrinixShiresaki VALUES ('S01', '一番物産', NULL, NULL, NULL), ('S02', '二番工業', NULL, NULL, NULL);" +
                // S02 has no densai user number: its claim is marked
                "INSERT INTO PelrinixShiresakiDensai VALUES ('S01', '001', '0005', '五番銀行', 'ｺﾞﾊﾞﾝ', '200', '駅前', 'ｴｷﾏｴ', 1, '7654321', 'U00000001', 'ｲﾁﾊﾞﾝﾌﾞｯｻﾝ')," +
                " ('S02', '001', '0005', '五番銀行', 'ｺﾞﾊﾞﾝ', '200', '駅前', 'ｴｷﾏｴ', 2, '1111111', NULL, 'ﾆﾊﾞﾝｺｳｷﾞｮｳ');" +
                // densai payments of 2024-04-10: S01 1000 + 500 due 07-10 and 300 due 08-10, S02 700; a note, another day and a transfer slip are left out
                "INSERT INTO PelrinixShiharaiTegata VALUES (1, 1, 20240410, 'S01', 2, 20240710, 1000, NULL, NULL, 0, 0, NULL, NULL, NULL, NULL)," +
                " (1, 2, 20240410, 'S01', 2, 20240710, 500, NULL, NULL, 0, 0, NULL, NULL, NULL, NULL), (2, 1, 20240410, 'S01', 2, 20240810, 300, NULL, NULL, 0, 0, NULL, NULL, NULL, NULL)," +
                " (3, 1, 20240410, 'S02', 2, 20240710, 700, NULL, NULL, 0, 0, NULL, NULL, NULL, NULL), (4, 1, 20240410, 'S02', 1, 20240710, 99, NULL, NULL, 0, 0, NULL, NULL, NULL, NULL)," +
                " (5, 1, 20240411, 'S01', 2, 20240710, 9, NULL, NULL, 0, 0, NULL, NULL, NULL, NULL), (6, 1, 20240410, 'S02', 2, 20240710, 50, NULL, NULL, 0, 1, NULL, NULL, NULL, NULL);",
                (callerId, host) =>
                {
                    var form = Part008hTests.LaunchView<TORMETO.Pelrinix.Client.Report.S6800.MainForm>(host, "S6800", callerId);
                    var controller = (PelrinixReportControllerBase<BES6800Condition>)form.ReportController;
                    controller.CurrentCondition.Seikyubi = new IntDate(20240410);

                    // printed: the company account, one row a payee and due date, the account's total and the grand total
                    var k = new { A = BES6800.DataKubunType.Kikan, C = BES6800.DataKubunType.SiharaiPerKinyuKikan, T = BES6800.DataKubunType.SaikenGokeiPerKinyukikan, G = BES6800.DataKubunType.TotalKingaku };
                    var rows = CPS6800Factory.Create().CalculateOutput(callerId, controller.CurrentCondition, true).Target;
                    Assert.Equal(string.Join(",", new[] { k.A, k.C, k.C, k.C, k.T, k.G }.Select(d => (int)d)), string.Join(",", rows.Select(r => (int)r.DataKubun)));
                    Assert.Equal("0001/本店/1234567 S01/20240710/1500/ S01/20240810/300/ S02/20240710/700/＊ /0/2500/ /0/2500/",
                        rows[0].KinyukikanCode + "/" + rows[0].ShitenMei + "/" + rows[0].KozaBango + " "
                        + string.Join(" ", rows.Skip(1).Select(r => r.ShiharaisakiCode + "/" + (int)r.ShiharaiKijitsu + "/" + r.Saiken.ToString("0") + "/" + r.CheckMark)));
                    Assert.Equal(3, rows[5].Kensu);

                    // a range of company accounts without this one lists nothing
                    controller.CurrentCondition.KaisyaKozaCodeFrom = "002";
                    Assert.Empty(CPS6800Factory.Create().CalculateOutput(callerId, controller.CurrentCondition, true).Target);
                    controller.CurrentCondition.KaisyaKozaCodeFrom = string.Empty;

                    // on the screen each claim takes two lines under its company account's tree node
                    controller.DisplayView();
                    var view = (TORMETO.Pelrinix.Client.Report.S6800.ViewDocument)form.ViewDocument;
                    Assert.Equal(3, view.S6800Result.Count(r => r.DataKubun == BES6800.DataKubunType.記録請求親));
                    Assert.Equal(3, view.S6800Result.Count(r => r.DataKubun == BES6800.DataKubunType.記録請求データ通番));

                    // the data for the bank (データ用集計): S02 has no user number, so only S01's two claims can be sent, in 250-character records (small kana made large)
                    var account = new TORMETO.Acc.BusinessEntity.BEBankAccountInformation
                    {
                        BankAccount = new TORMETO.Acc.BusinessEntity.BEBankAccount { Code = "001", AccountNumber = "1234567" },
                        BankInformation = new TORMETO.Acc.BusinessEntity.BEBankInformation { Bank = new TORMETO.Acc.BusinessEntity.BEBank { Code = "0001", Kana = "ｲﾁﾊﾞﾝ" }, BankBranch = new TORMETO.Acc.BusinessEntity.BEBankBranch { Code = "101", Kana = "ﾎﾝﾃﾝ" } },
                    };
                    var claims = CPS6800Factory.Create().ReadOutput(callerId, controller.CurrentCondition, account).Target;
                    Assert.Equal("支払先の利用者番号が登録されていません。", new TORMETO.Pelrinix.Client.Report.S6800.DemandDataCreator(claims, account, controller.CurrentCondition.Seikyubi, controller.SysInfo, 2500).ValidateBaseEntity());
                    var records = new TORMETO.Pelrinix.Client.Report.S6800.DemandDataCreator(claims.Where(c => c.ShiharaisakiCode == "S01").ToList(), account, controller.CurrentCondition.Seikyubi, controller.SysInfo, 1800)
                        .CreateTransferData().Split(new[] { System.Environment.NewLine }, System.StringSplitOptions.RemoveEmptyEntries);
                    Assert.Equal(new[] { 250, 250, 250, 250, 250 }, records.Select(r => r.Length));
                    Assert.StartsWith("1110" + "20240410" + "J00000001" + "ﾃｽﾄｼﾖｳｼﾞ", records[0]);
                    Assert.StartsWith("2U00000001" + "0005" + "ｺﾞﾊﾞﾝ          " + "200" + "ｴｷﾏｴ           " + "1" + "7654321" + "0000001500" + "20240710", records[1]);
                    Assert.StartsWith("8000002000000001800", records[3]);

                    string pdf = Path.Combine(Path.GetTempPath(), "S6800" + System.Guid.NewGuid().ToString("N") + ".pdf");
                    try
                    {
                        Part008aTests.AssertPdf(controller.OutputToFile(pdf), pdf);
                    }
                    finally
                    {
                        File.Delete(pdf);
                    }
                    form.Close();
                });
        }
    }
}
