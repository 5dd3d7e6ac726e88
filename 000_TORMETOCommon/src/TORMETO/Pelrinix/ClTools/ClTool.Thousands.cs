/*
 * Scales amounts to thousands with a chosen rounding method, and formats amounts so that values
 * too wide for the output column become asterisks.
 */
using System;
using TORMETO.BaseFramework;
using TORMETO.Pelrinix.Tools;

namespace TORMETO.Pelrinix.ClTools
{
    public static partial class ClTool
    {
        /// <summary>
        /// 金額を千円単位にします（端数は指定の方法で丸めます）。
        /// </summary>
        public static decimal KingakuToThousands(decimal value, FractionRoundType roundType)
        {
            // For example, −1500 becomes −1.5 before rounding.
            decimal thousands = value / 1000m;
            switch (roundType)
            {
                case FractionRoundType.RoundUp:
                    // The ceiling is taken on the absolute value, so −1.5 becomes −2, away from
                    // zero, as 1.5 becomes 2.
                    return Math.Sign(thousands) * Math.Ceiling(Math.Abs(thousands));
                case FractionRoundType.Roundoff:
                    // Halves round away from zero, so 2.5 gives 3 and −1.5 gives −2.
                    return Math.Round(thousands, 0, MidpointRounding.AwayFromZero);
                case FractionRoundType.RoundNothing:
                    return thousands;
                default:
                    // Any other type truncates toward zero, so −1.5 gives −1.
                    return Math.Truncate(thousands);
            }
        }

        /// <summary>
        /// 金額を表示用の文字列に編集します。出力桁数（兆・億・億未満）の幅に入らない値は＊で埋めます。
        /// </summary>
        /// <param name="value">値（千円単位なら千円にしたもの）</param>
        /// <param name="digit">小数部の桁数</param>
        /// <param name="editType">編集方法</param>
        /// <param name="tani">出力単位</param>
        /// <param name="keta">出力桁数</param>
        /// <param name="isDisplayZero">ゼロを表示するなら true</param>
        public static string GetDisplayString(decimal value, int digit, NumericEditType editType, KingakuOutputTani tani, KingakuOutputKeta keta, bool isDisplayZero)
        {
            // Zero suppression happens here, so a blank result always fits.
            string text = GetDisplayString(value, digit, editType, isDisplayZero);
            // The width is 11 for thousands or Comma3Keta, 14 for Comma2Keta, and 12 otherwise.
            int width = tani == KingakuOutputTani.Thousands || keta == KingakuOutputKeta.Comma3Keta ? 11 : keta == KingakuOutputKeta.Comma2Keta ? 14 : 12;
            // Text longer than the width is never cut; it is replaced by the same number of
            // asterisks.
            return text.Length > width ? new string('*', width) : text;
        }
    }
}
