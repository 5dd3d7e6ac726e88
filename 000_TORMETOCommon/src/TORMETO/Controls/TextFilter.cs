using System.Linq;

namespace TORMETO.Controls
{
    /// <summary>
    /// AllowTextFlags による入力文字の判定
    /// </summary>
    public static class TextFilter
    {
        /// <summary>文字が許された種類か（flags が None ならすべて許す）</summary>
        public static bool IsAllowed(char c, AllowTextFlags flags)
        {
            flags &= ~AllowTextFlags.NotChangeTenMarkKanji;
            if (flags == AllowTextFlags.None || char.IsControl(c))
            {
                return true;
            }
            if (c >= '0' && c <= '9') return (flags & AllowTextFlags.Number) != 0;
            if (c >= 'A' && c <= 'Z') return (flags & AllowTextFlags.AlphaCharaUpper) != 0;
            if (c >= 'a' && c <= 'z') return (flags & AllowTextFlags.AlphaCharaLower) != 0;
            if (c == ' ') return (flags & AllowTextFlags.Space) != 0;
            if (c == '-') return (flags & (AllowTextFlags.Hyphen | AllowTextFlags.Symbol)) != 0;
            if (c < 0x80) return (flags & AllowTextFlags.Symbol) != 0;
            if (c >= '\uFF61' && c <= '\uFF9F') return (flags & AllowTextFlags.HankakuKana) != 0;
            if (c >= '\u30A0' && c <= '\u30FF') return (flags & (AllowTextFlags.FullWidthKatakana | AllowTextFlags.DoubleByte)) != 0;
            return (flags & AllowTextFlags.DoubleByte) != 0;
        }

        /// <summary>許されない文字を除いた文字列</summary>
        public static string Filter(string text, AllowTextFlags flags, char[] denyChars, char[] allowChars = null)
        {
            if (string.IsNullOrEmpty(text))
            {
                return text ?? string.Empty;
            }
            return new string(text.Where(c => (IsAllowed(c, flags) || (allowChars != null && allowChars.Contains(c)))
                && (denyChars == null || !denyChars.Contains(c))).ToArray());
        }
    }
}
