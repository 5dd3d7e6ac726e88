/*
 * Holds print length adjustments: one position for JisekiKanriMark and two for a Parenthesis pair.
 */
namespace TORMETO.Pelrinix.Client.Report.HP200
{
    /// <summary>
    /// 印刷桁数を保持します。
    /// </summary>
    internal static class PrintAdjustLength
    {
        internal const int JisekiKanriMark = 1;
        #region 売上実績分析表
        /// <summary>()の長さ</summary>
        internal const int Parenthesis = 2;
        #endregion
    }
}
