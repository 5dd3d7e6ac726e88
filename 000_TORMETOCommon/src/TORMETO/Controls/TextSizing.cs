/*
 * Turns counts of half-width characters into pixels and measures text length counting half-width
 * as 1 and full-width as 2. Widths come from TextRenderer measurement of the given font; lengths
 * use Shift_JIS byte counts when code page 932 can be loaded and a character range check
 * otherwise. CutByteLength builds on ByteLength to keep the longest prefix within a limit.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Text;
using System.Windows.Forms;

namespace TORMETO.Controls
{
    /// <summary>
    /// 半角文字数による大きさの計算（MaxTextLength などの文字数指定を画素に直す）
    /// </summary>
    public static class TextSizing
    {
        /// <summary>
        /// Created once; if the runtime cannot supply code page 932 the field stays null and
        /// ByteLength uses its own count.
        /// </summary>
        private static readonly Encoding s_ShiftJis = CreateShiftJis();

        private static Encoding CreateShiftJis()
        {
            try { return Encoding.GetEncoding(932); }
            catch (Exception) { return null; }
        }

        /// <summary>半角 1 文字の幅</summary>
        public static float CharWidth(Font font)
        {
            // Measuring twenty zeros and dividing spreads the whole-pixel rounding of one
            // measurement: 140 pixels gives 7.0 per character.
            Size size = TextRenderer.MeasureText(new string('0', 20), font, Size.Empty, TextFormatFlags.NoPadding);
            return size.Width / 20f;
        }

        /// <summary>半角 length 文字分の幅（枠の余白込み）</summary>
        public static int WidthOf(Font font, float length, int padding)
        {
            // Rounded up before the padding is added: a width of 7.25 over 3 characters gives 22,
            // plus padding 16 is 38.
            return (int)Math.Ceiling(CharWidth(font) * length) + padding;
        }

        /// <summary>
        /// 列に並べる項目（チェックボックス・ラジオボタン）の列の幅。列が幅 width に収まらなければ、各列を項目の文字列の幅（width まで）に詰める
        /// </summary>
        public static int[] FitColumns(Font font, int[] widths, IList<string> texts, int width, int margin)
        {
            // The total counts a margin between each pair of columns; widths {80, 80, 80} with
            // margin 10 total 260, which fits 300 and returns the same array instance.
            if (widths.Sum() + margin * (widths.Length - 1) <= width)
            {
                return widths;
            }
            int[] fitted = new int[widths.Length];
            for (int i = 0; i < texts.Count; i++)
            {
                // Texts are dealt round-robin, text i to column i % columns, and each column keeps
                // its widest text plus 20 pixels capped at width; with 3 columns, texts 0 and 3
                // share column 0, and a column with no text stays 0.
                fitted[i % fitted.Length] = Math.Max(fitted[i % fitted.Length], Math.Min(width, TextRenderer.MeasureText(texts[i], font).Width + 20));
            }
            return fitted;
        }

        /// <summary>行の高さ</summary>
        public static int LineHeight(Font font)
        {
            // A full-width character is measured so the height covers Japanese glyphs.
            return TextRenderer.MeasureText("あ", font, Size.Empty, TextFormatFlags.NoPadding).Height;
        }

        /// <summary>半角を 1、全角を 2 と数えた長さ</summary>
        public static int ByteLength(string text)
        {
            if (string.IsNullOrEmpty(text))
            {
                return 0;
            }
            if (s_ShiftJis != null)
            {
                // Shift_JIS encodes half-width characters in one byte and full-width ones in two,
                // which gives the 1 and 2 count directly.
                return s_ShiftJis.GetByteCount(text);
            }
            int length = 0;
            foreach (char c in text)
            {
                length += IsHalfWidth(c) ? 1 : 2;
            }
            return length;
        }

        /// <summary>半角文字か</summary>
        public static bool IsHalfWidth(char c)
        {
            // ASCII and half-width kana U+FF61–U+FF9F count as half-width; every other character
            // counts as 2 in the fallback.
            return c < 0x80 || (c >= '\uFF61' && c <= '\uFF9F');
        }

        /// <summary>半角・全角の数え方で limit を超えない先頭部分</summary>
        public static string CutByteLength(string text, int limit)
        {
            // A limit of zero or below means no cut, and text already within the limit, including
            // null, is returned as is.
            if (limit <= 0 || ByteLength(text) <= limit)
            {
                return text;
            }
            StringBuilder sb = new StringBuilder();
            int length = 0;
            foreach (char c in text)
            {
                // Stops at the first character that would pass the limit: "ABあ" with limit 3
                // counts 1, 2, then 4 for あ, giving "AB".
                int w = ByteLength(c.ToString());
                if (length + w > limit)
                {
                    break;
                }
                sb.Append(c);
                length += w;
            }
            return sb.ToString();
        }
    }
}
