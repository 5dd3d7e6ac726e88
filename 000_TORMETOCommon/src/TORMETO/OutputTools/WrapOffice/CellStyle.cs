/*
 * Cell formatting in which every property starts at its None or General value, so callers set only
 * what they change.
 */
namespace TORMETO.OutputTools.WrapOffice
{
    /// <summary>
    /// セルの書式（背景色、文字色、横位置、表示形式）です。
    /// </summary>
    public class CellStyle
    {
        public ColorType BackColor { get; set; } = ColorType.None;

        public ColorType ForeColor { get; set; } = ColorType.None;

        public HAlignType HAlignType { get; set; } = HAlignType.General;

        public FormatType FormatType { get; set; } = FormatType.General;
    }
}
