/*
 * Edits slip detail fields. Codes are padded to their item's length, with the date keys turned
 * into dates. Unit category names are chosen by number. Text is cut to a display width that counts
 * half-width characters as one column and others as two.
 */
using System.Text;
using TORMETO.Pelrinix.BusinessEntity;

namespace TORMETO.Pelrinix.ClTools
{
    /// <summary>
    /// 伝票の明細の項目（単位区分、桁数で切る名称）の編集です。
    /// </summary>
    public static partial class KomokuEdit
    {
        /// <summary>コードを項目のコード桁数に揃えます（名称なし）。日付の項目（売上日・日付）のコード（yyyyMMdd）は日付に編集します。</summary>
        public static string EditCode(KomokuID id, BESysInfo sysInfo, string code)
        {
            // The date keys hold yyyyMMdd in the code, so they go through the string EditDate with
            // kubun 1, which follows the company's era setting. A non-numeric code comes back
            // unchanged.
            if (id == KomokuID.UriagebiKey || id == KomokuID.Day)
            {
                return EditDate(sysInfo.Nengo, 1, code);
            }
            return EditCode(id, sysInfo, code, null, null);
        }

        /// <summary>
        /// 単位区分の名称を返します（0 は単位、1 は単位区分１の、会社ごとの呼び名）。
        /// </summary>
        public static string GetTaniKubunMei(int taniKubun, BESysInfo sysInfo)
        {
            // Only 1 maps to the first category name. 0 and every other number give the plain unit
            // name.
            return taniKubun == 1 ? sysInfo.TaniKubun1Mei : sysInfo.TaniMei;
        }

        /// <summary>
        /// 文字列を表示桁数（半角１桁、全角２桁）に収まるところまでで切ります。
        /// </summary>
        public static string GetDisplayDigitText(string text, int digits)
        {
            if (string.IsNullOrEmpty(text))
            {
                return text;
            }
            StringBuilder result = new StringBuilder();
            int width = 0;
            foreach (char c in text)
            {
                // ASCII and half-width katakana (U+FF61–U+FF9F) count as 1 column, and every other
                // char counts as 2.
                width += (c < 0x80 || (c >= 0xFF61 && c <= 0xFF9F)) ? 1 : 2;
                // Stops before the first character that would overflow. For "ABあい" with 4 digits,
                // the widths run 1, 2, 4, 6, so the result is "ABあ".
                if (width > digits)
                {
                    break;
                }
                result.Append(c);
            }
            return result.ToString();
        }
    }
}
