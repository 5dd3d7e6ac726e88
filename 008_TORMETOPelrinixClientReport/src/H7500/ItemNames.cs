namespace TORMETO.Pelrinix.Client.Report.H7500
{
    /// <summary>
    /// 項目の名称を保持します。
    /// </summary>
    internal static class ItemNames
    {
        /// <summary>タイトルその他</summary>
        public const string TitleOther = "TitleOther";
        /// <summary>金額</summary>
        public const string Kingaku = "Kingaku";
    }
}
