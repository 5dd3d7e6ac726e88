/*
 * Formats a decimal amount with thousands separators and at most two rounded decimals.
 */
namespace TORMETO.BaseFramework
{
    public static partial class StringTool
    {
        /// <summary>金額を 3 桁区切りの文字列にします（例: 1234567 → "1,234,567"、-500 → "-500"）。</summary>
        public static string FromMoney(this decimal money)
        {
            // The invariant culture fixes "," and "." as separators, so 1234.567 gives "1,234.57".
            return money.ToString("#,##0.##", System.Globalization.CultureInfo.InvariantCulture);
        }
    }
}
