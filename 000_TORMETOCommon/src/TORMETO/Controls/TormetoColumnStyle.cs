/*
 * Carries a fore colour, back colour, border and optional font for a column, row or cell. Merge
 * lays one style's non-empty values over another.
 */
using System.Drawing;
using System.Windows.Forms;

namespace TORMETO.Controls
{
    /// <summary>
    /// 列・行・セルの色と枠。Color.Empty の色は既定の色を使う。
    /// </summary>
    public class TormetoColumnStyle
    {
        public TormetoColumnStyle()
        {
        }

        public TormetoColumnStyle(Color foreColor, Color backColor)
            : this(foreColor, backColor, BorderStyle.FixedSingle)
        {
        }

        public TormetoColumnStyle(Color foreColor, Color backColor, BorderStyle border)
        {
            ForeColor = foreColor;
            BackColor = backColor;
            Border = border;
        }

        public Color ForeColor { get; set; }

        public Color BackColor { get; set; }

        public BorderStyle Border { get; set; } = BorderStyle.FixedSingle;

        /// <summary>文字のフォント（null は表のフォント）</summary>
        public Font Font { get; set; }

        /// <summary>新しい行（入力中の追加行）の色</summary>
        public static TormetoColumnStyle NewRowStyle()
        {
            // Returns a new instance on each call, so callers may change it without affecting
            // anyone else.
            return new TormetoColumnStyle(SystemColors.WindowText, Color.FromArgb(255, 255, 224));
        }

        /// <summary>other の空でない色・フォントで上書きする</summary>
        public void Merge(TormetoColumnStyle other)
        {
            // A null other leaves this style unchanged. Colours are copied only when not Empty and
            // the font only when set, but Border is always taken from other.
            if (other == null)
            {
                return;
            }
            if (!other.ForeColor.IsEmpty) ForeColor = other.ForeColor;
            if (!other.BackColor.IsEmpty) BackColor = other.BackColor;
            if (other.Font != null) Font = other.Font;
            Border = other.Border;
        }

        public TormetoColumnStyle Clone()
        {
            // Shallow copy: the Font object is shared with the original.
            return (TormetoColumnStyle)MemberwiseClone();
        }
    }
}
