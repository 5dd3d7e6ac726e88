namespace TORMETO.Pelrinix.Client.Report.S7500
{
    /// <summary>
    /// 項目名の定数一覧
    /// </summary>
    static class ItemNames
    {
        /// <summary>
        /// 支払先・支払先名称
        /// </summary>
        public const string Title = "Title";

        /// <summary>
        /// 工程・工程名称
        /// </summary>
        public const string TitleOther = "TitleOther";

        /// <summary>
        /// 金額
        /// </summary>
        public const string Kingaku = "Kingaku";
    }
}
