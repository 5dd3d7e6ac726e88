/*
 * Builds the per-tax-rate part of the journal summary reports from flat journal lines.
 * CreateMeisai groups the taxed lines by rate into rows made by the caller's factory. FillTotal
 * then adds up those rows, and it reads the exempt amounts and the adjustments straight from the
 * raw lines. Call them in that order with the same line set, so the totals match the rows.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using TORMETO.Pelrinix.BusinessEntity;

namespace TORMETO.Pelrinix.BusinessComponent
{
    /// <summary>
    /// 仕訳集計表（仕入側 S7900・売上側 H7900）の仕訳の１行（相手、税の区分、税率、金額、消費税、調整額、消費税の調整額）です。
    /// </summary>
    internal class ShiwakeZeiLine
    {
        /// <summary>仕訳の税の区分（外税・内税・非課税）</summary>
        internal const short Sotozei = 0, Uchizei = 1, Hikazei = 2;

        public short Aite;
        public short Zei;
        public decimal Ritsu;
        public decimal Kingaku;
        public decimal Zeigaku;
        public decimal Chosei;
        public decimal ZeiChosei;

        /// <summary>相手との額（外税は消費税を足し、調整額を含めます）</summary>
        internal decimal AiteKingaku
        {
            // With outside tax, Kingaku 1000 and Zeigaku 100 give 1100. With inside tax the tax is
            // already in Kingaku, so the same line gives 1000.
            get { return this.Kingaku + (this.Zei == Sotozei ? this.Zeigaku : 0m) + this.Chosei + this.ZeiChosei; }
        }
    }

    /// <summary>
    /// 仕訳集計表（S7900・H7900）の、税率ごとの明細とその計の集計です。
    /// </summary>
    internal static class ShiwakeZeiRitsuShukei
    {
        /// <summary>軽減税率（％）</summary>
        private const decimal KeigenZeiRitsu = 8m;

        /// <summary>相手の区分ごとの、相手との額の合計です。</summary>
        internal static decimal SumAite(IEnumerable<ShiwakeZeiLine> lines, short aite)
        {
            // Lines for other counterparties are ignored. If none match, the result is 0.
            return lines.Where(l => l.Aite == aite).Sum(l => l.AiteKingaku);
        }

        /// <summary>
        /// 税率ごとの明細（外税・内税の金額と消費税）を税率の高い順に作ります。課税の仕訳がなければ金額のない行を１つ作ります。
        /// 最初の明細が見出しを兼ねます。<paramref name="create"/> は行の種類・科目・キーを決めた空の行を作ります。
        /// </summary>
        internal static List<T> CreateMeisai<T>(IEnumerable<ShiwakeZeiLine> lines, Func<T> create) where T : BE7900ZeiRitsuMeisai
        {
            List<T> meisai = new List<T>();
            // Exempt lines are left out, so each rate group holds only taxed lines. With rates 10
            // and 8, the 10 row comes first.
            foreach (var g in lines.Where(l => l.Zei != ShiwakeZeiLine.Hikazei).GroupBy(l => l.Ritsu).OrderByDescending(g => g.Key))
            {
                T row = create();
                row.ZeiRitsu = g.Key;
                // Only a rate of exactly 8 is marked as reduced.
                row.ZeiSyubetsu = g.Key == KeigenZeiRitsu ? TaxKind.Keigen : TaxKind.Normal;
                row.SotoZeiKingaku = g.Where(l => l.Zei == ShiwakeZeiLine.Sotozei).Sum(l => l.Kingaku);
                row.SotoZeigaku = g.Where(l => l.Zei == ShiwakeZeiLine.Sotozei).Sum(l => l.Zeigaku);
                row.UchiZeiKingaku = g.Where(l => l.Zei == ShiwakeZeiLine.Uchizei).Sum(l => l.Kingaku);
                row.UchiZeigaku = g.Where(l => l.Zei == ShiwakeZeiLine.Uchizei).Sum(l => l.Zeigaku);
                meisai.Add(row);
            }
            // This guarantees that meisai[0] exists for the flags set below.
            if (meisai.Count == 0)
            {
                meisai.Add(create());
            }
            meisai[0].IsFirstMeisai = true;
            meisai[0].SyukeiSumiFlag = true;
            return meisai;
        }

        /// <summary>
        /// 明細の計（課税の金額と消費税、調整額、非課税、税抜と消費税の合計）を <paramref name="total"/> に入れて返します。
        /// </summary>
        internal static T FillTotal<T>(IEnumerable<ShiwakeZeiLine> lines, List<T> meisai, T total) where T : BE7900ZeiRitsuMeisai
        {
            // These totals sum the rows that CreateMeisai built, so pass that same list here.
            total.SotoZeiKingaku = meisai.Sum(k => k.SotoZeiKingaku);
            total.SotoZeigaku = meisai.Sum(k => k.SotoZeigaku);
            total.UchiZeiKingaku = meisai.Sum(k => k.UchiZeiKingaku);
            total.UchiZeigaku = meisai.Sum(k => k.UchiZeigaku);
            // Exempt amounts come from the raw lines, because CreateMeisai drops them.
            total.HiKazeiKingaku = lines.Where(l => l.Zei == ShiwakeZeiLine.Hikazei).Sum(l => l.Kingaku);
            total.Choseigaku = lines.Where(l => l.Zei == ShiwakeZeiLine.Sotozei).Sum(l => l.Chosei);
            total.SyohizeiChoseigaku = lines.Where(l => l.Zei == ShiwakeZeiLine.Sotozei).Sum(l => l.ZeiChosei);
            total.UchiZeiChoseigaku = lines.Where(l => l.Zei == ShiwakeZeiLine.Uchizei).Sum(l => l.Chosei);
            total.UchiZeiSyohizeiChoseigaku = lines.Where(l => l.Zei == ShiwakeZeiLine.Uchizei).Sum(l => l.ZeiChosei);
            // Example: outside-tax 1000, plus inside-tax 1100 that holds 100 tax, plus exempt 200.
            // The total without tax is 1000 + 1100 - 100 + 200 = 2200, and the tax total is 100 +
            // 100 = 200.
            total.ZeinukiGokei = total.SotoZeiKingaku + total.Choseigaku + total.UchiZeiKingaku + total.UchiZeiChoseigaku
                - total.UchiZeigaku - total.UchiZeiSyohizeiChoseigaku + total.HiKazeiKingaku;
            total.SyohizeiGokei = total.SotoZeigaku + total.SyohizeiChoseigaku + total.UchiZeigaku + total.UchiZeiSyohizeiChoseigaku;
            return total;
        }
    }
}
