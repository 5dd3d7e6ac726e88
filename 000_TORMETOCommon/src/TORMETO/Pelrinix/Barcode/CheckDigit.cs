/*
 * Computes check digits as strings for JAN/ITF and CODE39; the CODE39 table here is also the
 * character set the validator accepts.
 */
namespace TORMETO.Pelrinix.Barcode
{
    /// <summary>
    /// バーコードのチェックデジットを計算します。
    /// </summary>
    public class CheckDigit
    {
        /// <summary>CODE39 の文字（並びが値 0～42）</summary>
        internal const string Code39Chars = "0123456789ABCDEFGHIJKLMNOPQRSTUVWXYZ-. $/+%";

        /// <summary>モジュラス10 ウェイト3（JAN・ITF）：右端から 3,1,3,1… の重みの和の 10 の補数。</summary>
        public string Modulus10W3(string code)
        {
            int sum = 0;
            for (int i = 0; i < code.Length; i++)
            {
                // The weights count from the right end, so the rightmost digit weighs 3; for
                // example, 4901 sums to 3+0+27+4 = 34, giving 6.
                int digit = code[code.Length - 1 - i] - '0';
                sum += (i % 2 == 0) ? digit * 3 : digit;
            }
            return ((10 - sum % 10) % 10).ToString();
        }

        /// <summary>モジュラス43（CODE39）：文字の値の和を 43 で割った余りの文字。</summary>
        public string Modulus43(string code)
        {
            int sum = 0;
            foreach (char c in code.Trim('*'))
            {
                // Asterisks are trimmed, so the digit is the same with or without start/stop; for
                // example, ABC sums to 10+11+12 = 33, giving X.
                sum += Code39Chars.IndexOf(c);
            }
            return Code39Chars[sum % 43].ToString();
        }
    }
}
