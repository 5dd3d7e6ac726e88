namespace TORMETO.EITool
{
    /// <summary>
    /// 電子インボイス印刷の明細（ボディ）レコードです。
    /// </summary>
    internal interface IBodyOutputEntity
    {
        /// <summary>
        /// レコードを印刷する行タイプ（空のときは既定の行タイプ）
        /// </summary>
        string RowType { get; }
    }
}
