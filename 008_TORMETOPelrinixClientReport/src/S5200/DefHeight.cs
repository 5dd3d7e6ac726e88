/*
 * Default detail-row and footer heights, both one, for the S5200 layout.
 */
namespace TORMETO.Pelrinix.Client.Report.S5200
{
    internal static class DefHeight
    {
        /// <summary>明細行デフォルト高さ [CM]</summary>
        internal const float DefCellHeight = 1f;
        /// <summary>フッタ部デフォルト高さ [CM]</summary>
        internal const float DefFootRowHeight = 1f;
    }
}
