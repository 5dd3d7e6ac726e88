/*
 * Holds the drawing settings for one cell: which sides get a border line, in what colour and line
 * type, where the text sits horizontally and vertically, fixed text shown instead of the value,
 * text for a locked cell, and the format string for the value. The defaults give a single solid
 * line on every side, with text at the near edge and centred vertically.
 */
using System.Drawing;
using System.Windows.Forms;

namespace TORMETO.Controls
{
    /// <summary>
    /// セルの書式（罫線・文字の位置・固定文字）
    /// </summary>
    public class TormetoCellStyle
    {
        /// <summary>罫線の種類（None は線を引かない）</summary>
        public BorderStyle Border { get; set; } = BorderStyle.FixedSingle;

        /// <summary>線を引く辺</summary>
        public CellBorderSide BorderSide { get; set; } = CellBorderSide.All;

        /// <summary>罫線の色（Empty は表の既定）</summary>
        public Color BorderColor { get; set; }

        /// <summary>横の位置</summary>
        public StringAlignment Alignment { get; set; } = StringAlignment.Near;

        /// <summary>縦の位置</summary>
        public StringAlignment LineAlignment { get; set; } = StringAlignment.Center;

        /// <summary>値の代わりに表示する固定の文字（null は値を表示する）</summary>
        public string FixText { get; set; }

        /// <summary>ロックされたセルに表示する文字</summary>
        public string LockText { get; set; }

        /// <summary>幅を変えたときに追従する辺</summary>
        public CellAnchorStyles Anchor { get; set; } = CellAnchorStyles.TopLeft;

        /// <summary>値の書式（string.Format の書式、例 "{0:n0}"。null は既定）</summary>
        public string FormatStyle { get; set; }

        /// <summary>均等割付けなど</summary>
        public StringAlignmentEx AlignmentEx { get; set; }

        /// <summary>罫線の種類にかかわらず足して描く一本線の辺</summary>
        public CellBorderSide CorrectBorderSide { get; set; } = CellBorderSide.None;

        /// <summary>罫線の線の種類（実線・点線）</summary>
        public CellBorderStyle BorderEx { get; set; } = CellBorderStyle.Solid;

        /// <summary>
        /// Returns a shallow copy made by MemberwiseClone. Assigning a property on the copy leaves
        /// the original unchanged, so a shared style can be cloned before one cell alters it.
        /// </summary>
        public TormetoCellStyle Clone()
        {
            return (TormetoCellStyle)MemberwiseClone();
        }
    }
}
