/*
 * Builds fixed sample rows for the alignment test print of pre-printed ledger paper, filling each
 * column with all-9 or full-width X values. The continuous and single-sheet entry points differ
 * only in how many purchase detail lines they pass to CreateTestPrintData (3 or 6). That method
 * returns meisaiCount + 3 rows: a carried-forward balance, the details, one payment and a period
 * total. ZeikomiMarkType gives a name to a ZeiMark value.
 */
using System.Collections.Generic;
using TORMETO.BaseFramework;

namespace TORMETO.Pelrinix.BusinessEntity
{
    public partial class BES7300
    {
        /// <summary>税の区分の印（<see cref="ZeiMark"/> の値：0 外税、1 非課税、2 内税）</summary>
        public static class ZeikomiMarkType
        {
            /// <summary>印なし（外税）</summary>
            public const short None = 0;
        }

        /// <summary>
        /// 専用用紙＜連続＞のテスト印刷（用紙の位置合わせ）の行です。繰越残高、１伝票の仕入の明細３行、支払、期間合計の行で、
        /// 欄がいっぱいになる値を入れます。
        /// </summary>
        /// <param name="sysInfo">システム管理情報</param>
        public List<BES7300> CreateTestPrintDataRenzoku(BESysInfo sysInfo)
        {
            // Three detail lines, so the list has 6 rows.
            return CreateTestPrintData(3);
        }

        /// <summary>
        /// 専用用紙＜単票＞のテスト印刷（用紙の位置合わせ）の行です。繰越残高、１伝票の仕入の明細６行、支払、期間合計の行で、
        /// 欄がいっぱいになる値を入れます。
        /// </summary>
        /// <param name="sysInfo">システム管理情報</param>
        public List<BES7300> CreateTestPrintDataTanpyo(BESysInfo sysInfo)
        {
            // Six detail lines, so the list has 9 rows.
            return CreateTestPrintData(6);
        }

        /// <summary>テスト印刷の行（仕入の明細は <paramref name="meisaiCount"/> 行）です。</summary>
        private static List<BES7300> CreateTestPrintData(int meisaiCount)
        {
            // A 13-character code of '9's, shared by every row so that all rows belong to one
            // payee.
            string code = new string('9', 13);
            List<BES7300> rows = new List<BES7300>();
            // First row: the carried-forward balance, using the Kurikoshi and Zandaka pair.
            rows.Add(new BES7300() { Kikan = KikanType.Kurikoshi, Kubun = KubunType.Zandaka, ShiharaisakiCode = code, Zandaka = 9999999999m, ZandakaMark = 1 });
            // A meisaiCount of zero or below adds no detail rows, which leaves 3 rows.
            for (int i = 0; i < meisaiCount; i++)
            {
                // Every detail row belongs to the same slip. Only i == 0 prints the date and slip
                // number, and Edaban runs from 1 to meisaiCount. Only the last row gets
                // SaisyuMeisaiFlag 1 and ZandakaMark 1, so for 3 lines the flags are 0, 0, 1.
                rows.Add(new BES7300()
                {
                    Kikan = KikanType.Shiharai,
                    Kubun = KubunType.SaisyuMeisai,
                    ShiharaisakiCode = code,
                    Hizuke = IntDate.Today,
                    IsOutputHizuke = i == 0,
                    DenpyoNo = "99999999",
                    IsOutputDenpyoNo = i == 0,
                    Edaban = (short)(i + 1),
                    SyohinMei = new string('Ｘ', 20),
                    Suryo = 99999m,
                    Tanka = 9999999m,
                    Shire = 999999999m,
                    SaisyuMeisaiFlag = (short)(i == meisaiCount - 1 ? 1 : 0),
                    Zandaka = 9999999999m,
                    ZandakaMark = (short)(i == meisaiCount - 1 ? 1 : 0),
                });
            }
            // Payment row: Kubun.Shiire with Kikan.Shiharai, carrying a payment amount instead of
            // purchase figures.
            rows.Add(new BES7300() { Kikan = KikanType.Shiharai, Kubun = KubunType.Shiire, ShiharaisakiCode = code, Hizuke = IntDate.Today, IsOutputHizuke = true,
                DenpyoNo = "99999999", IsOutputDenpyoNo = true, Shiharaigaku = 999999999m, SaisyuMeisaiFlag = 1, Zandaka = 9999999999m, ZandakaMark = 1 });
            // Period total row (Gokei with Zandaka) carrying totals for purchases, outside tax,
            // payments and the balance.
            rows.Add(new BES7300() { Kikan = KikanType.Gokei, Kubun = KubunType.Zandaka, ShiharaisakiCode = code, Shire = 9999999999m,
                SyohiZei1 = 999999999m, Shiharaigaku = 9999999999m, Zandaka = 9999999999m, ZandakaMark = 1 });
            return rows;
        }
    }
}
