/*
 * Builds fixed sample rows for test printing on preprinted paper, filling each column with its
 * widest value so the paper can be lined up. The two public methods differ only in the number of
 * detail lines, 3 or 6. Both hand off to one static builder, which returns a new list on each
 * call.
 */
using System.Collections.Generic;
using TORMETO.BaseFramework;

namespace TORMETO.Pelrinix.BusinessEntity
{
    public partial class BEH7300
    {
        /// <summary>
        /// 専用用紙＜連続＞のテスト印刷（用紙の位置合わせ）の行です。前回繰越、１伝票の明細３行、入金、期間の計の行で、
        /// 欄がいっぱいになる値を入れます。
        /// </summary>
        /// <param name="sysInfo">システム管理情報（得意先コードの桁）</param>
        public List<BEH7300> CreateTestPrintDataRenzoku(BESysInfo sysInfo)
        {
            return CreateTestPrintData(sysInfo, 3);
        }

        /// <summary>
        /// 専用用紙＜単票＞のテスト印刷（用紙の位置合わせ）の行です。前回繰越、１伝票の明細６行、入金、期間の計の行で、
        /// 欄がいっぱいになる値を入れます。
        /// </summary>
        /// <param name="sysInfo">システム管理情報（得意先コードの桁）</param>
        public List<BEH7300> CreateTestPrintDataTanpyo(BESysInfo sysInfo)
        {
            return CreateTestPrintData(sysInfo, 6);
        }

        /// <summary>テスト印刷の行（明細は <paramref name="meisaiCount"/> 行）です。</summary>
        private static List<BEH7300> CreateTestPrintData(BESysInfo sysInfo, int meisaiCount)
        {
            // Fills the code with nines, as many as the customer code digits, or 6 when that count
            // is 0 or negative; for example, 8 digits gives "99999999".
            string code = new string('9', sysInfo.TokuisakiKeta > 0 ? sysInfo.TokuisakiKeta : 6);
            List<BEH7300> rows = new List<BEH7300>();
            rows.Add(new BEH7300() { Kikan = KikanType.Kurikoshi, Kubun = KubunType.Meisai, SeikyusakiCode = code, Zandaka = 9999999999m, ZandakaMark = 1 });
            // For meisaiCount 3, i runs from 0 to 2: the date and voucher number print only when i
            // is 0, Edaban goes 1, 2, 3, and the last-line flag and balance mark are 1 only when i
            // is 2. The product name is always twenty full-width Ｘ characters.
            for (int i = 0; i < meisaiCount; i++)
            {
                rows.Add(new BEH7300()
                {
                    Kikan = KikanType.Konkai,
                    Kubun = KubunType.MeisaiRow,
                    SeikyusakiCode = code,
                    NonyusakiCode = code,
                    Hizuke = IntDate.Today,
                    IsOutputHizuke = i == 0,
                    DenpyoNo = "99999999",
                    IsOutputDenpyoNo = i == 0,
                    Edaban = (short)(i + 1),
                    SyohinMei = new string('Ｘ', 20),
                    Suryo = 99999m,
                    Tanka = 9999999m,
                    Uriage = 999999999m,
                    SaisyuMeisaiFlag = (short)(i == meisaiCount - 1 ? 1 : 0),
                    Zandaka = 9999999999m,
                    ZandakaMark = (short)(i == meisaiCount - 1 ? 1 : 0),
                });
            }
            // The payment row follows the detail lines and comes before the period total; with 0
            // details the list would hold only the carry-forward, payment and total rows.
            rows.Add(new BEH7300() { Kikan = KikanType.Konkai, Kubun = KubunType.Meisai, SeikyusakiCode = code, Hizuke = IntDate.Today, IsOutputHizuke = true,
                DenpyoNo = "99999999", IsOutputDenpyoNo = true, Nyukingaku = 999999999m, SaisyuMeisaiFlag = 1, Zandaka = 9999999999m, ZandakaMark = 1 });
            rows.Add(new BEH7300() { Kikan = KikanType.KikangoGokei, Kubun = KubunType.GokeiOrLabel, SeikyusakiCode = code, Uriage = 9999999999m,
                SyohiZei1 = 999999999m, Nyukingaku = 9999999999m, Zandaka = 9999999999m, ZandakaMark = 1 });
            return rows;
        }
    }
}
