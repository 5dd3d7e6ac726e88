/*
 * Prepares text for the bank association's fixed-length records and checks text against their
 * character set. ToZenginkyoChar converts to half-width, replaces small kana, upper-cases ASCII
 * letters for Normal items, and then fits the result to a width. ToAccountNumberChar keeps only
 * the digits and sends them through ToZenginkyoChar as a 7-digit zero-padded field.
 */
using System.Text;

namespace TORMETO.BaseFramework
{
    /// <summary>
    /// 全銀協（全国銀行協会）の固定長データの文字（半角の数字・英大文字・カナ・一部の記号・空白）を扱います。
    /// </summary>
    public static class ZenginkyoTool
    {
        /// <summary>全銀協の文字のうち、数字・英大文字・カナ以外に使える記号</summary>
        private const string Symbols = " ().-/\\,｢｣ﾞﾟ";

        /// <summary>小さいカナと、それを直す大きいカナ</summary>
        private const string SmallKana = "ｧｨｩｪｫｬｭｮｯ";
        /// <summary>
        /// Paired with SmallKana by position: the character at index i of SmallKana becomes the one
        /// at index i here, so both strings must keep the same length and order.
        /// </summary>
        private const string LargeKana = "ｱｲｳｴｵﾔﾕﾖﾂ";

        /// <summary>口座番号の桁数</summary>
        private const int AccountNumberLength = 7;

        /// <summary>
        /// 全角の英数字・記号・カナを半角に、小さいカナを大きいカナに（Normal なら英小文字を大文字にも）直し、桁数に揃えます。
        /// 空白で埋めるときは右を埋めて長ければ左から桁数分、0 で埋めるときは左を埋めて長ければ右の桁数分、埋めないときは長ければ左から桁数分です。
        /// </summary>
        /// <param name="value">元の文字列（null は空）</param>
        /// <param name="length">桁数</param>
        /// <param name="itemType">項目の種類</param>
        /// <param name="paddingType">埋め方</param>
        public static string ToZenginkyoChar(this string value, int length, ZenginkyoItemType itemType, ZenginkyoPaddingType paddingType)
        {
            string text = (value ?? string.Empty).ToHankakuKana();
            var builder = new StringBuilder(text.Length);
            foreach (char c in text)
            {
                int small = SmallKana.IndexOf(c);
                if (small >= 0)
                {
                    builder.Append(LargeKana[small]);
                }
                else if (itemType == ZenginkyoItemType.Normal && c >= 'a' && c <= 'z')
                {
                    builder.Append(char.ToUpperInvariant(c));
                }
                else
                {
                    builder.Append(c);
                }
            }
            text = builder.ToString();
            // Every padding alias such as Left, LeftZero, Right or Blank has the value of Zero or
            // Space, so these two cases and the default cover them all; a negative length makes
            // the Substring or Pad call throw.
            switch (paddingType)
            {
                case ZenginkyoPaddingType.Zero:
                    // Zero padding keeps the rightmost digits: at length 7, "12345678" gives
                    // "2345678" and "45" gives "0000045".
                    return text.Length > length ? text.Substring(text.Length - length) : text.PadLeft(length, '0');
                case ZenginkyoPaddingType.Space:
                    // Space padding keeps the leftmost characters: at length 5, "ABCDEFGH" gives
                    // "ABCDE" and "AB" gives "AB   ".
                    return text.Length > length ? text.Substring(0, length) : text.PadRight(length, ' ');
                default:
                    // Without padding a short value comes back unchanged, so the result can be
                    // shorter than length.
                    return text.Length > length ? text.Substring(0, length) : text;
            }
        }

        /// <summary>
        /// すべて全銀協の文字（半角の数字・英大文字・カナ・使える記号・空白）なら true を返します。
        /// </summary>
        /// <param name="value">調べる文字列（null と空は true）</param>
        /// <param name="itemType">項目の種類（どちらも使える文字は同じです）</param>
        public static bool ConsistsEntirelyZenginkyoChar(string value, ZenginkyoItemType itemType)
        {
            foreach (char c in value ?? string.Empty)
            {
                // Kana from ｦ to ﾝ pass except the small kana and the long-vowel mark ｰ;
                // lower-case ASCII letters fail, so output of ToZenginkyoChar for an Input item
                // can still fail here.
                bool allowed = (c >= '0' && c <= '9') || (c >= 'A' && c <= 'Z') || (c >= 'ｦ' && c <= 'ﾝ' && SmallKana.IndexOf(c) < 0 && c != 'ｰ') || Symbols.IndexOf(c) >= 0;
                if (!allowed)
                {
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// 口座番号を全銀協の口座番号（数字だけを取り出し、左を 0 で埋めた７桁。長ければ右の７桁）にします。
        /// </summary>
        /// <param name="accountNumber">口座番号（null は空）</param>
        public static string ToAccountNumberChar(this string accountNumber)
        {
            var digits = new StringBuilder();
            // Separators are dropped after the half-width conversion: "12-345" becomes "12345" and
            // then "0012345", and input with no digits gives seven zeros.
            foreach (char c in (accountNumber ?? string.Empty).ToHankakuKana() ?? string.Empty)
            {
                if (c >= '0' && c <= '9')
                {
                    digits.Append(c);
                }
            }
            return ToZenginkyoChar(digits.ToString(), AccountNumberLength, ZenginkyoItemType.Normal, ZenginkyoPaddingType.Zero);
        }
    }
}
