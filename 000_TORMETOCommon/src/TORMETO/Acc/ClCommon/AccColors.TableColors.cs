/*
 * Row text colors for summary tables, each read from settings by key with a built-in fallback.
 */
using System.Drawing;
using TORMETO.Acc.BusinessEntity;

namespace TORMETO.Acc.ClCommon
{
    public static partial class AccColors
    {
        /// <summary>集計表の行の文字色（設定ファイルの名前 TableColors.*）</summary>
        public static class TableColors
        {
            /// <summary>科目グループ行の文字色</summary>
            public static Color KmkGroupForeColor
            {
                // Read through GetColor on every access; nothing is stored in this class.
                get { return GetColor("TableColors.KmkGroupForeColor", Color.DarkBlue); }
            }

            /// <summary>合計行・計算行の文字色</summary>
            public static Color TotalOrCalculationForeColor
            {
                get { return GetColor("TableColors.TotalOrCalculationForeColor", Color.Blue); }
            }

            /// <summary>合計行の文字色（帳票の種類ごとに設定できます。なければ合計行・計算行の色）</summary>
            public static Color GetTotalRowForeColor(NpcPaperType paperType)
            {
                // The key ends in the enum name of paperType. Without that setting the color falls
                // back to TotalOrCalculationForeColor, which has its own setting, and then to
                // Blue.
                return GetColor("TableColors.TotalRowForeColor." + paperType, TotalOrCalculationForeColor);
            }
        }
    }
}
