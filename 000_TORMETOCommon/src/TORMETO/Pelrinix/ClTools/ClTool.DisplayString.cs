/*
 * Short overloads of the display and copy formatters that fill in default precision and the Normal
 * edit type.
 */
namespace TORMETO.Pelrinix.ClTools
{
    public static partial class ClTool
    {
        /// <summary>
        /// 金額（小数なし）を桁区切りの表示文字列に編集します。
        /// </summary>
        public static string GetDisplayString(decimal value)
        {
            // This is the case with zero decimals and thousands separators, for example 1234
            // giving 1,234.
            return GetDisplayString(value, 0, NumericEditType.Normal);
        }

        /// <summary>
        /// 数値を小数部の桁数で桁区切りの表示文字列に編集します。
        /// </summary>
        public static string GetDisplayString(decimal value, int digit)
        {
            return GetDisplayString(value, digit, NumericEditType.Normal);
        }

        /// <summary>
        /// 金額（小数なし）をコピー用の文字列（桁区切りなし）に編集します。
        /// </summary>
        public static string GetCopyValueString(decimal value)
        {
            // This gives no separators and no decimals, for example 1234.6 giving 1235.
            return GetCopyValueString(value, 0);
        }
    }
}
