namespace TORMETO.Pelrinix.Client.Report.HP300
{
    /// <summary>
    /// 印刷桁数を保持します。
    /// </summary>
    internal static class PrintAdjustLength
    {
        #region 実績管理印
        /// <summary>実績管理印の長さ</summary>
        internal const int JisekiKanriMark = 1;
        #endregion
        #region 売上実績分析表
        /// <summary>()の長さ</summary>
        internal const int Parenthesis = 2;
        #endregion
    }
}
