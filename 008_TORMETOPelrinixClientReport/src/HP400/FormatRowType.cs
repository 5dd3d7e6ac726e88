namespace TORMETO.Pelrinix.Client.Report.HP400
{
    /// <summary>
    /// 行属性値を保持します。
    /// </summary>
    internal static class FormatRowType
    {
        /// <summary>明細</summary>
        public const string Default = "RowDefault";
    }
}
