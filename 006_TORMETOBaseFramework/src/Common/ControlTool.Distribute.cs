/*
 * Draws text with its characters spread evenly across a rectangle. Both public methods end in
 * DrawDistributed. DrawDistributed takes the vertical position from the format's LineAlignment and
 * measures each character with GenericTypographic. It spaces the characters so the first starts at
 * the left edge and the last ends at the right edge. The keyword variant first cuts off a trailing
 * bracketed word, draws it unspread at the right in its own measured width, and spreads only the
 * text before it.
 */
using System;
using System.Drawing;

namespace TORMETO.BaseFramework
{
    /// <summary>
    /// 文字の均等割付けの描画
    /// </summary>
    public static partial class ControlTool
    {
        /// <summary>text の文字を rectangle の幅に均等に並べて描く（1 文字なら中央。縦の位置は format の LineAlignment）</summary>
        public static void DrawStringAlignedDistribute(Graphics graphics, string text, Font font, Brush brush, Rectangle rectangle, StringFormat format)
        {
            DrawDistributed(graphics, text, font, brush, rectangle, format);
        }

        /// <summary>
        /// 末尾の括弧の語（「（税込）」など）を除いた文字を均等に並べ、括弧の語は右端にそのまま描く。
        /// </summary>
        public static void DrawStringAlignedDistributeWithoutKeyword(Graphics graphics, string text, Font font, Brush brush, Rectangle rectangle, StringFormat format)
        {
            if (string.IsNullOrEmpty(text))
            {
                return;
            }
            // open stays -1 unless the last character closes a full-width, half-width or
            // lenticular bracket; the opener used is the last one of that same kind.
            int open = -1;
            char last = text[text.Length - 1];
            if (last == '）') open = text.LastIndexOf('（');
            else if (last == ')') open = text.LastIndexOf('(');
            else if (last == '】') open = text.LastIndexOf('【');
            // With no bracket, or with the opener at index 0 so that the whole text is the
            // keyword, the whole text is spread as usual.
            if (open <= 0)
            {
                DrawDistributed(graphics, text, font, brush, rectangle, format);
                return;
            }
            string keyword = text.Substring(open);
            // The keyword width is rounded up, so 31.2 becomes 32 and its rectangle is never
            // narrower than the measured text.
            int keywordWidth = (int)Math.Ceiling(graphics.MeasureString(keyword, font, PointF.Empty, StringFormat.GenericTypographic).Width);
            // The head takes the remaining width, clamped at 0, so a keyword wider than the
            // rectangle leaves a zero-width head and starts at the left edge.
            Rectangle head = new Rectangle(rectangle.Left, rectangle.Top, Math.Max(0, rectangle.Width - keywordWidth), rectangle.Height);
            DrawDistributed(graphics, text.Substring(0, open), font, brush, head, format);
            // With distribute false, the keyword is drawn as one string from its rectangle's left
            // edge, with no spreading or centring.
            DrawDistributed(graphics, keyword, font, brush, new Rectangle(head.Right, rectangle.Top, keywordWidth, rectangle.Height), format, false);
        }

        private static void DrawDistributed(Graphics graphics, string text, Font font, Brush brush, Rectangle rectangle, StringFormat format, bool distribute = true)
        {
            if (string.IsNullOrEmpty(text))
            {
                return;
            }
            StringFormat typographic = StringFormat.GenericTypographic;
            float height = font.GetHeight(graphics);
            float y;
            // A null format centres the text vertically. Near puts it at the top, Far puts the
            // line's bottom on the rectangle's bottom, and any other value centres it using the
            // font's line height.
            switch (format == null ? StringAlignment.Center : format.LineAlignment)
            {
                case StringAlignment.Near: y = rectangle.Top; break;
                case StringAlignment.Far: y = rectangle.Bottom - height; break;
                default: y = rectangle.Top + (rectangle.Height - height) / 2f; break;
            }
            // A single character cannot be spread, so it is centred horizontally; with distribute
            // false the text starts at the left edge instead.
            if (!distribute || text.Length == 1)
            {
                float width = graphics.MeasureString(text, font, PointF.Empty, typographic).Width;
                float x = distribute ? rectangle.Left + (rectangle.Width - width) / 2f : rectangle.Left;
                graphics.DrawString(text, font, brush, x, y, typographic);
                return;
            }
            // Each character is measured alone, so characters of uneven width still get equal gaps
            // between them.
            float[] widths = new float[text.Length];
            float total = 0f;
            for (int i = 0; i < text.Length; i++)
            {
                widths[i] = graphics.MeasureString(text[i].ToString(), font, PointF.Empty, typographic).Width;
                total += widths[i];
            }
            // 文字の間を同じにする（収まらないときは詰めて並べる）
            float gap = Math.Max(0f, (rectangle.Width - total) / (text.Length - 1));
            // Example: width 100 and three characters 20 wide give a total of 60 and a gap of
            // (100-60)/2 = 20. They start at Left, Left+40 and Left+80, and the last ends at
            // Left+100.
            float left = rectangle.Left;
            for (int i = 0; i < text.Length; i++)
            {
                graphics.DrawString(text[i].ToString(), font, brush, left, y, typographic);
                left += widths[i] + gap;
            }
        }
    }
}
