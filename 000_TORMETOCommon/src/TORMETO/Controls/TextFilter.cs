/*
 * Checks, converts and strips input characters by AllowTextFlags. IsAllowed decides one character;
 * Convert narrows or widens characters into the classes the flags name; Filter keeps only
 * characters IsAllowed or an allow list accepts and drops any deny-listed ones. Convert works
 * before Filter in the sense that full-width digits and letters only pass IsAllowed with
 * DoubleByte, whereas Convert first turns them into ASCII when Number or the letter flags are set.
 */
using System.Linq;

namespace TORMETO.Controls
{
    /// <summary>
    /// AllowTextFlags による入力文字の判定
    /// </summary>
    public static class TextFilter
    {
        /// <summary>
        /// 文字が許された種類か（flags が None ならすべて許す）。
        /// 数字も英字も挙げていない flags（半角カナ・全角カタカナ・空白など）は、半角英数字に加えて許す種類を表す。
        /// </summary>
        public static bool IsAllowed(char c, AllowTextFlags flags)
        {
            // Clearing this flag first means a flags value holding only it counts as None and
            // allows every character.
            flags &= ~AllowTextFlags.NotChangeTenMarkKanji;
            // Control characters such as backspace always pass, so editing keys are never blocked
            // by the flags.
            if (flags == AllowTextFlags.None || char.IsControl(c))
            {
                return true;
            }
            // When no digit or letter class is named, the flags are read as extras on top of
            // half-width alphanumerics: for example Space alone allows '5', 'a' and ' ' but not
            // '!'.
            if ((flags & (AllowTextFlags.Number | AllowTextFlags.AlphaCharaUpper | AllowTextFlags.AlphaCharaLower)) == AllowTextFlags.None)
            {
                flags |= AllowTextFlags.Number | AllowTextFlags.AlphaCharaUpper | AllowTextFlags.AlphaCharaLower;
            }
            // The ASCII checks run before the catch-all c < 0x80 so that '-' can pass with either
            // Hyphen or Symbol while other ASCII punctuation needs Symbol.
            if (c >= '0' && c <= '9') return (flags & AllowTextFlags.Number) != 0;
            if (c >= 'A' && c <= 'Z') return (flags & AllowTextFlags.AlphaCharaUpper) != 0;
            if (c >= 'a' && c <= 'z') return (flags & AllowTextFlags.AlphaCharaLower) != 0;
            if (c == ' ') return (flags & AllowTextFlags.Space) != 0;
            if (c == '-') return (flags & (AllowTextFlags.Hyphen | AllowTextFlags.Symbol)) != 0;
            if (c < 0x80) return (flags & AllowTextFlags.Symbol) != 0;
            // Half-width kana U+FF61–U+FF9F pass only with HankakuKana; the katakana block
            // U+30A0–U+30FF passes with FullWidthKatakana or DoubleByte.
            if (c >= '\uFF61' && c <= '\uFF9F') return (flags & AllowTextFlags.HankakuKana) != 0;
            if (c >= '\u30A0' && c <= '\u30FF') return (flags & (AllowTextFlags.FullWidthKatakana | AllowTextFlags.DoubleByte)) != 0;
            // Everything else outside ASCII, including full-width digits like U+FF10 and hiragana
            // or kanji, passes only with DoubleByte.
            return (flags & AllowTextFlags.DoubleByte) != 0;
        }

        /// <summary>
        /// flags の種類の文字を入力の幅にそろえる：数字・英字・記号・空白・ハイフンは全角を半角に、
        /// HankakuKana は全角カタカナを半角カナに、FullWidthKatakana は半角カナを全角カタカナにする。
        /// </summary>
        public static string Convert(string text, AllowTextFlags flags)
        {
            // With no flags the text is returned unchanged, and a null text becomes an empty
            // string.
            if (string.IsNullOrEmpty(text) || flags == AllowTextFlags.None)
            {
                return text ?? string.Empty;
            }
            System.Text.StringBuilder result = new System.Text.StringBuilder(text.Length);
            foreach (char c in text)
            {
                // Full-width forms U+FF01–U+FF5E sit 0xFEE0 above ASCII, so for example U+FF21
                // becomes 'A'; narrow equals c for any other character, which is why each branch
                // checks narrow != c.
                char narrow = c >= '\uFF01' && c <= '\uFF5E' ? (char)(c - 0xFEE0) : c;
                // Each character goes through the first branch that matches: U+3000 becomes ' '
                // with Space, full-width digits and letters narrow only with their own flag,
                // U+FF0D and the dashes U+2010, U+2015, U+2212 become '-', other full-width
                // symbols narrow with Symbol, katakana is narrowed with HankakuKana and half-width
                // kana widened with FullWidthKatakana, and anything unmatched is kept as is.
                if (c == '\u3000' && (flags & AllowTextFlags.Space) != 0) result.Append(' ');
                else if (narrow != c && narrow >= '0' && narrow <= '9' && (flags & AllowTextFlags.Number) != 0) result.Append(narrow);
                else if (narrow != c && narrow >= 'A' && narrow <= 'Z' && (flags & AllowTextFlags.AlphaCharaUpper) != 0) result.Append(narrow);
                else if (narrow != c && narrow >= 'a' && narrow <= 'z' && (flags & AllowTextFlags.AlphaCharaLower) != 0) result.Append(narrow);
                else if (narrow == '-' && narrow != c && (flags & (AllowTextFlags.Hyphen | AllowTextFlags.Symbol)) != 0) result.Append('-');
                else if ((c == '\u2010' || c == '\u2015' || c == '\u2212') && (flags & AllowTextFlags.Hyphen) != 0) result.Append('-');
                else if (narrow != c && !char.IsLetterOrDigit(narrow) && (flags & AllowTextFlags.Symbol) != 0) result.Append(narrow);
                else if (c >= '\u30A1' && c <= '\u30FC' && (flags & AllowTextFlags.HankakuKana) != 0)
                    result.Append(Microsoft.VisualBasic.Strings.StrConv(c.ToString(), Microsoft.VisualBasic.VbStrConv.Narrow, 0x411));
                else if (c >= '\uFF61' && c <= '\uFF9F' && (flags & AllowTextFlags.FullWidthKatakana) != 0)
                    result.Append(Microsoft.VisualBasic.Strings.StrConv(c.ToString(), Microsoft.VisualBasic.VbStrConv.Wide, 0x411));
                else result.Append(c);
            }
            // A voiced katakana such as ガ can narrow to two half-width characters, so the result
            // may be longer than the input.
            return result.ToString();
        }

        /// <summary>許されない文字を除いた文字列</summary>
        public static string Filter(string text, AllowTextFlags flags, char[] denyChars, char[] allowChars = null)
        {
            // Null or empty input returns an empty string or the input without calling IsAllowed.
            if (string.IsNullOrEmpty(text))
            {
                return text ?? string.Empty;
            }
            // The deny list wins over both flags and allowChars: with flags Number, allowChars
            // {'/'} and denyChars {'0'}, "10/2a" gives "1/2".
            return new string(text.Where(c => (IsAllowed(c, flags) || (allowChars != null && allowChars.Contains(c)))
                && (denyChars == null || !denyChars.Contains(c))).ToArray());
        }
    }
}
