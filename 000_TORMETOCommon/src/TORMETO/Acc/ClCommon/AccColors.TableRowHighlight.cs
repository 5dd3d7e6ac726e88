/*
 * Background color for warning rows, read from settings with a fixed RGB fallback.
 */
using System.Drawing;

namespace TORMETO.Acc.ClCommon
{
    public static partial class AccColors
    {
        /// <summary>表の行を目立たせる色（設定ファイルの名前 TableRowHighlight.*）</summary>
        public static class TableRowHighlightColors
        {
            /// <summary>注意を促す行の背景色</summary>
            public static Color WorningBackColor
            {
                get { return GetColor("TableRowHighlight.WorningBackColor", Color.FromArgb(255, 230, 230)); }
            }
        }
    }
}
