/*
 * Computes consumption tax on an amount: In treats the amount as tax-included, Out treats it as
 * tax-excluded, and every other mode returns zero at once. The raw tax is multiplied by the
 * deduction rate and only then rounded to whole units. The four-argument overload passes a
 * deduction rate of 1.
 */
using System;

namespace TORMETO.BaseFramework
{
    /// <summary>
    /// 消費税額を計算します。
    /// </summary>
    public static class TaxTool
    {
        /// <summary>
        /// 金額と税率から税額を計算します。内税は金額を税込として、外税は税抜として計算します。
        /// </summary>
        /// <param name="money">金額</param>
        /// <param name="rate">税率(10% は 0.1)</param>
        /// <param name="taxCalcMode">税計算モード(内税・外税以外は 0 を返します)</param>
        /// <param name="taxRoundType">端数処理</param>
        public static decimal Calculate(decimal money, decimal rate, TaxCalcMode taxCalcMode, TaxRoundType taxRoundType)
        {
            return Calculate(money, rate, taxCalcMode, taxRoundType, 1m);
        }

        /// <summary>
        /// 金額と税率から税額を計算し、控除率(経過措置)を掛けてから端数処理します。
        /// </summary>
        /// <param name="deductionRate">控除率(全額は 1.0、経過措置の8割控除は 0.8)</param>
        public static decimal Calculate(decimal money, decimal rate, TaxCalcMode taxCalcMode, TaxRoundType taxRoundType, decimal deductionRate)
        {
            decimal tax;
            switch (taxCalcMode)
            {
                case TaxCalcMode.In:
                    // This takes the tax inside a gross amount: 1100 at 0.1 gives 1100 × 0.1 / 1.1
                    // = 100.
                    tax = money * rate / (1m + rate);
                    break;
                case TaxCalcMode.Out:
                    tax = money * rate;
                    break;
                default:
                    return decimal.Zero;
            }
            // For example, In 1000 at 0.08 is 74.074…, times 0.8 is 59.259…, and only that result
            // is rounded.
            tax *= deductionRate;
            switch (taxRoundType)
            {
                case TaxRoundType.Ceiling:
                    return Tool.RoundUp(tax, 0);
                case TaxRoundType.Round:
                    return Tool.RoundOff(tax, 0);
                default:
                    // Floor, NoAssign and any other round type go to RoundDown.
                    return Tool.RoundDown(tax, 0);
            }
        }
    }
}
