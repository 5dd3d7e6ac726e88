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

        public TormetoColumnStyle Clone()
        {
            return (TormetoColumnStyle)MemberwiseClone();
        }
    }
}
