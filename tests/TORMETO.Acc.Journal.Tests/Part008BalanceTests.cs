using System.Collections.Generic;
using System.Linq;
using TORMETO.BaseFramework;
using TORMETO.Pelrinix.BusinessEntity;
using TORMETO.Pelrinix.ClientProxy;
using Xunit;

namespace TORMETO.Acc.Journal.Tests
{
    /// <summary>
    /// Part 008's balance reports (仮受金・前受金・前払金の残高表, the Balance family of H7A00/H7B00): the balances are
    /// calculated from the movements of PelrinixKariMaeIdo in a data area of their own.
    /// </summary>
    [Collection("Part008b report log-on")]
    public class Part008BalanceTests
    {
        [Fact]
        public void BalanceCarriesOverAddsTheOccurredAmountsAndTakesOffTransfersAndRefundsPerCustomer()
        {
            IntDate today = IntDate.Today;
            int before = (int)today.AddDays(-40), inside = (int)today.AddDays(-5);
            Part008b2Tests.InDataArea(
                "INSERT INTO PelrinixTokuisaki (TokuisakiCode, TokuisakiMei1) VALUES ('000001', '一番商店'), ('000002', '二番百貨店');" +
                // 000001: 1000 received before the period, 300 moved to receivables before it; in it 500 received, 200 to receivables,
                // 100 to advance receipts, 50 refunded. 000002: 400 received in the period. 000003's advance receipt is another account.
                "INSERT INTO PelrinixKariMaeIdo VALUES (1, 1, " + before + ", 0, 7000, 0, '000001', 1000, 'T1', '田中'), (2, 1, " + before + ", 0, 7000, 1, '000001', 300, 'T1', '田中')," +
                " (3, 1, " + inside + ", 0, 7000, 0, '000001', 500, 'T1', '田中'), (4, 1, " + inside + ", 0, 7000, 1, '000001', 200, 'T1', '田中')," +
                " (5, 1, " + inside + ", 0, 7000, 2, '000001', 100, 'T1', '田中'), (6, 1, " + inside + ", 0, 7000, 3, '000001', 50, 'T1', '田中')," +
                " (7, 1, " + inside + ", 0, 7000, 0, '000002', 400, 'T2', '鈴木'), (8, 1, " + inside + ", 0, 7001, 0, '000003', 999, 'T2', '鈴木');",
                (callerId, host, pdf) =>
                {
                    var condition = new BEBalanceCondition
                    {
                        SystemKubun = PelrinixKanApplicationType.Uriage, Kamoku = NSKamokuType.KARIUKE, Key1 = KomokuID.None, Key2 = KomokuID.Tantousyamei,
                        OrderKey = KomokuID.TorihikisakiCd, CalcDateFrom = today.AddDays(-30), CalcDateTo = today,
                    };
                    // DataKubun/customer/A carried over/B occurred/transfer 1/transfer 2/refund/C/A+B-C; 20 is the tantousya total, 40 the period total.
                    BusinessEntityResult<List<BEBalance>> rows = CPBalanceFactory.Create().CalculateOutput(callerId, condition);
                    Assert.Equal("10/000001/700/500/200/100/50/350/850 20//700/500/200/100/50/350/850 10/000002/0/400/0/0/0/0/400 20//0/400/0/0/0/0/400 40//700/900/200/100/50/350/1250",
                        string.Join(" ", rows.Target.Select(r => (int)r.DataKubun + "/" + r.TorihikisakiCode + "/" + r.KurikoshiZandaka.ToString("0") + "/" + r.Hasseigaku.ToString("0") + "/" +
                            r.Furikae1.ToString("0") + "/" + r.Furikae2.ToString("0") + "/" + r.Henkin.ToString("0") + "/" + r.FurikaeTotal.ToString("0") + "/" + r.SashihikiZandaka.ToString("0"))));
                    Assert.Equal("田中", rows.Target[1].Key2Mei1);

                    // A key the balance does not hold is refused.
                    condition.Key1 = KomokuID.Syohincode;
                    Assert.Equal(BusinessStatus.Error, CPBalanceFactory.Create().CalculateOutput(callerId, condition).Status);
                });
        }
    }
}
