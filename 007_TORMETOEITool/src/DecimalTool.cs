using System;
using TORMETO.BaseFramework;

namespace TORMETO.EITool
{
    /// <summary>
    /// Decimal型の拡張クラス
    /// </summary>
    internal static class DecimalTool
    {
        /// <summary>
        /// 小数部の長さを求める。
        /// </summary>
        private static int GetDecimalLength(decimal target)
        {
            // The remainder by one keeps the sign, so for -1.25 this gives -0.25, and the split
            // below still works.
            var decimalPart = target % decimal.One;
            if (decimalPart == decimal.Zero)
            {
                return 0;
            }

            // Trailing zeros are trimmed because a decimal keeps its scale; 1.2500 gives 0.2500,
            // which becomes "0.25" and so a length of 2. The invariant culture gives the '.'.
            var decimalString = decimalPart.ToString(System.Globalization.CultureInfo.InvariantCulture).TrimEnd('0');
            return decimalString.Split(new char[] { '.' }, 2)[1].Length;
        }

        /// <summary>
        /// 引数targetがcalculateRoundTargetの丸め許容範囲に入ってるかどうか
        /// </summary>
        /// <param name="target">判定対象の値</param>
        /// <param name="calculateRoundTarget">丸め対象の値を返すデリゲート</param>
        /// <returns>丸め許容範囲に入ってればTrue</returns>
        public static bool ValidateRoundingRange(decimal target, Func<decimal> calculateRoundTarget)
        {
            var absoluteValueTarget = Math.Abs(target);
            // The target is accepted if its absolute value lies between the floor and ceiling of
            // the computed absolute value. For 12.3, any value from 12 to 13 passes. The delegate
            // is called twice, so it must return the same value each time.
            var absoluteValueCalculateTargetDown = Tool.Round(Math.Abs(calculateRoundTarget()), 0, FractionRoundType.RoundDown);
            var absoluteValueCalculateTargetUp = Tool.Round(Math.Abs(calculateRoundTarget()), 0, FractionRoundType.RoundUp);

            // 丸め処理の判定
            return absoluteValueTarget >= absoluteValueCalculateTargetDown && absoluteValueTarget <= absoluteValueCalculateTargetUp;
        }

        /// <summary>
        /// 指定された桁数に収まっているかを判定する
        /// </summary>
        /// <param name="target">判定対象</param>
        /// <param name="maxDecimalLength">最大小数点桁数</param>
        /// <returns>最大小数点桁数に収まっていればTrue</returns>
        public static bool ValidateDecimalLength(decimal target, int maxDecimalLength)
        {
            return GetDecimalLength(target) <= maxDecimalLength;
        }

        /// <summary>
        /// 切り下げで小数部を丸める。引数を0は小数部にして丸める
        /// </summary>
        /// <param name="target">丸め対象の値</param>
        /// <returns>丸め判定した値</returns>
        public static decimal RoundDownToInteger(decimal target)
        {
            // The value is only rounded when it has a fraction, so whole numbers come back
            // unchanged, scale included.
            if (!ValidateDecimalLength(target, 0))
            {
                return Tool.Round(target, 0, FractionRoundType.RoundDown);
            }
            return target;
        }
    }
}
