/*
 * Builds a unit label for monetary amounts from MonetaryUnitType, optionally wrapped in full-width
 * brackets. The three rounding modes at each scale share one label.
 */
using TORMETO.BaseFramework;

namespace TORMETO.Acc.BusinessEntity
{
    /// <summary>
    /// 単位区分を拡張するクラス
    /// </summary>
    public static class MonetaryUnitTypeEx
    {
        /// <summary>
        /// 文字列に変換する
        /// </summary>
        /// <param name="monetaryUnitType">拡張対象</param>
        /// <returns>文字列に変換された単位区分</returns>
        public static string ToStringEx(this MonetaryUnitType monetaryUnitType)
        {
            // Without the flag, the label is returned with no brackets.
            return ToStringEx(monetaryUnitType, false);
        }

        /// <summary>
        /// 文字列に変換する
        /// </summary>
        /// <param name="monetaryUnitType">拡張対象</param>
        /// <param name="withBracket">括弧付きにする場合はtrue, それ以外はfalse</param>
        /// <returns>文字列に変換された単位区分</returns>
        public static string ToStringEx(this MonetaryUnitType monetaryUnitType, bool withBracket)
        {
            var stringUnit = string.Empty;

            // Round-down, round-up and round-off at the same scale give the same prefix. A type
            // not listed leaves the prefix empty, which gives the plain yen label.
            switch (monetaryUnitType)
            {
                case MonetaryUnitType.RoundDown1K:
                case MonetaryUnitType.RoundUp1K:
                case MonetaryUnitType.RoundOff1K:
                    stringUnit = "千";
                    break;

                case MonetaryUnitType.RoundDown1M:
                case MonetaryUnitType.RoundUp1M:
                case MonetaryUnitType.RoundOff1M:
                    stringUnit = "百万";
                    break;

                case MonetaryUnitType.RoundDown100:
                case MonetaryUnitType.RoundUp100:
                case MonetaryUnitType.RoundOff100:
                    stringUnit = "百";
                    break;
            }

            // For example, RoundUp1K produces 単位：千円, and with withBracket set it becomes （単位：千円）.
            stringUnit = string.Format("単位：{0}円", stringUnit);

            if (withBracket)
            {
                stringUnit = string.Format("（{0}）", stringUnit);
            }

            return stringUnit;
        }
    }
}
