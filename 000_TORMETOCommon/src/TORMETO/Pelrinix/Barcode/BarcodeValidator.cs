/*
 * Decides whether a code can be printed with the label's barcode type, reusing CheckDigit's JAN
 * check digit and its CODE39 character table.
 */
using System.Linq;

namespace TORMETO.Pelrinix.Barcode
{
    /// <summary>
    /// コードがラベルのバーコードの種類で印字できるかを確かめます。
    /// </summary>
    public static class BarcodeValidator
    {
        /// <summary>NW-7 のデータの文字</summary>
        private const string Nw7Chars = "0123456789-$:/.+";

        /// <summary>
        /// コードを印字できるなら true を返します。JAN は 7・12 桁（チェックデジットを加える）か 8・13 桁（正しいチェックデジット、
        /// ignoreCheckDigit なら確かめない）、ITF は偶数桁の数字、CODE39・NW-7 はその種類の文字です。
        /// </summary>
        public static bool Validate(string code, BarCodeSetting setting, bool ignoreCheckDigit)
        {
            if (string.IsNullOrEmpty(code) || setting == null)
            {
                // A null or empty code, or a missing setting, is never printable.
                return false;
            }
            switch (setting.BarcodeType)
            {
                case PelrinixBarCodeType.JAN:
                    if (!code.All(char.IsDigit))
                    {
                        return false;
                    }
                    if (code.Length == 7 || code.Length == 12)
                    {
                        // A body without a check digit passes only when the setting will add one.
                        return setting.AddCheckDigit;
                    }
                    if (code.Length == 8 || code.Length == 13)
                    {
                        // Example: 1234567890128 passes; 1234567890125 passes only with
                        // ignoreCheckDigit.
                        return ignoreCheckDigit || new CheckDigit().Modulus10W3(code.Substring(0, code.Length - 1)) == code.Substring(code.Length - 1);
                    }
                    return false;
                case PelrinixBarCodeType.ITF:
                    return code.All(char.IsDigit) && code.Length % 2 == 0;
                case PelrinixBarCodeType.CODE_39:
                    // Asterisks at the ends are removed first. The rest must contain at least one
                    // non-blank character, and each character, upper-cased, must be in the CODE39
                    // table, which includes space.
                    return code.Trim('*').TrimEnd().Length > 0 && code.Trim('*').All(c => CheckDigit.Code39Chars.IndexOf(char.ToUpperInvariant(c)) >= 0);
                case PelrinixBarCodeType.CODE_NW7:
                    // Only upper-case A–D at the ends are stripped. A code made of those letters
                    // alone leaves an empty string, which All accepts.
                    return code.Trim('A', 'B', 'C', 'D').All(c => Nw7Chars.IndexOf(c) >= 0);
                default:
                    return false;
            }
        }

        /// <summary>コードにスタートストップ文字があれば true を返します。</summary>
        public static bool ContainsStartStopChar(string code, char startStop)
        {
            // A null code returns false.
            return code != null && code.IndexOf(startStop) >= 0;
        }
    }
}
