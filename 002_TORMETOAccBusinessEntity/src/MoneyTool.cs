/*
 * Rounds a decimal amount to a whole number of 100, 1,000 or 1,000,000 units, with a
 * MonetaryUnitType choosing both the unit size and whether the Tool helpers round down, up or off.
 * Both methods divide by the unit and then round to zero decimal places. RoundOffUnit stops at
 * that point and returns a count of units. RoundOffUnitEx multiplies back by the same unit so the
 * result is in the original currency scale. A type outside the nine listed returns the amount
 * unchanged.
 */
using TORMETO.BaseFramework;

namespace TORMETO.Acc.BusinessEntity
{
    /// <summary>
    /// 金額関係のツールを提供するクラス
    /// </summary>
    public static class MoneyTool
    {
        /// <summary>
        /// Returns the rounded amount in units, not in currency. For example, 123456 with a 1K type
        /// is divided to 123.456 and then rounded, so a result of 123 means 123 thousand. Callers
        /// that need the full amount use RoundOffUnitEx.
        /// </summary>
        static public decimal RoundOffUnit(decimal money,MonetaryUnitType type)
        {
            decimal temp=0;

            // いったん金額単位で割る
            switch (type)
            {
                // The down, up and off variants of each unit size share one case, so the divisor
                // is chosen here and the rounding mode is chosen separately below.
                case MonetaryUnitType.RoundDown100:
                case MonetaryUnitType.RoundUp100:
                case MonetaryUnitType.RoundOff100:
                    temp=money/100;
                    break;
                case MonetaryUnitType.RoundDown1K:
                case MonetaryUnitType.RoundUp1K:
                case MonetaryUnitType.RoundOff1K:
                    temp=money/1000;
                    break;
                case MonetaryUnitType.RoundDown1M:
                case MonetaryUnitType.RoundUp1M:
                case MonetaryUnitType.RoundOff1M:
                    temp = money / 1000000;
                    break;
                default:
                    // Returning here means every type that reaches the second switch is one of the
                    // nine handled, which is why that switch has no default.
                    return money;
            }

            // 金額単位未満を丸める
            switch (type)
            {
                case MonetaryUnitType.RoundDown1K:
                case MonetaryUnitType.RoundDown1M:
                case MonetaryUnitType.RoundDown100:
                    // Rounding the divided value to 0 places is what removes the part below one
                    // unit: with a 1K type, the .456 of 123.456 is what gets rounded away.
                    temp = Tool.RoundDown(temp, 0);
                    break;
                case MonetaryUnitType.RoundOff1K:
                case MonetaryUnitType.RoundOff1M:
                case MonetaryUnitType.RoundOff100:
                    temp = Tool.RoundOff(temp, 0);
                    break;
                case MonetaryUnitType.RoundUp1K:
                case MonetaryUnitType.RoundUp1M:
                case MonetaryUnitType.RoundUp100:
                    temp=Tool.RoundUp(temp, 0);
                    break;
            }
            return temp;
        }

        /// <summary>
        /// 金額単位をかけ直した金額を返します。
        /// </summary>
        /// <param name="money">金額</param>
        /// <param name="type">金額単位</param>
        /// <returns>単位丸めを行った金額</returns>
        static public decimal RoundOffUnitEx(decimal money, MonetaryUnitType type)
        {
            decimal temp = 0;

            // いったん金額単位で割る
            switch (type)
            {
                case MonetaryUnitType.RoundDown100:
                case MonetaryUnitType.RoundUp100:
                case MonetaryUnitType.RoundOff100:
                    temp = money / 100;
                    break;
                case MonetaryUnitType.RoundDown1K:
                case MonetaryUnitType.RoundUp1K:
                case MonetaryUnitType.RoundOff1K:
                    temp = money / 1000;
                    break;
                case MonetaryUnitType.RoundDown1M:
                case MonetaryUnitType.RoundUp1M:
                case MonetaryUnitType.RoundOff1M:
                    temp = money / 1000000;
                    break;
                default:
                    return money;
            }

            // 金額単位未満を丸める
            switch (type)
            {
                case MonetaryUnitType.RoundDown1K:
                case MonetaryUnitType.RoundDown1M:
                case MonetaryUnitType.RoundDown100:
                    temp = Tool.RoundDown(temp, 0);
                    break;
                case MonetaryUnitType.RoundOff1K:
                case MonetaryUnitType.RoundOff1M:
                case MonetaryUnitType.RoundOff100:
                    temp = Tool.RoundOff(temp, 0);
                    break;
                case MonetaryUnitType.RoundUp1K:
                case MonetaryUnitType.RoundUp1M:
                case MonetaryUnitType.RoundUp100:
                    temp = Tool.RoundUp(temp, 0);
                    break;
            }

            // かけなおす
            switch (type)
            {
                // This multiplies by the same divisor that the first switch used, which restores
                // the currency scale. With a 1K type, a rounded 123 becomes 123000, so the result
                // is always a multiple of the chosen unit.
                case MonetaryUnitType.RoundDown100:
                case MonetaryUnitType.RoundUp100:
                case MonetaryUnitType.RoundOff100:
                    temp *= 100;
                    break;
                case MonetaryUnitType.RoundDown1K:
                case MonetaryUnitType.RoundUp1K:
                case MonetaryUnitType.RoundOff1K:
                    temp *= 1000;
                    break;
                case MonetaryUnitType.RoundDown1M:
                case MonetaryUnitType.RoundUp1M:
                case MonetaryUnitType.RoundOff1M:
                    temp *= 1000000;
                    break;
                default:
                    return money;
            }
            return temp;
        }
    }
}
