namespace TORMETO.Pelrinix.Client.Report.HP300
{
    /// <summary>
    /// セルの名称を保持します。
    /// </summary>
    internal static class CellNames
    {
        /// <summary>接尾語</summary>
        private const string Suffix = "Cell";

        /// <summary>分類項目CD</summary>
        internal const string Key = "TokuisakiKeyCell";
        /// <summary>売上</summary>
        internal const string Uriage = "UriageCell";
        /// <summary>売上順位</summary>
        internal const string UriageJuni = "UriageJuniCell";
        /// <summary>順位階</summary>
        internal const string Rank = "RankCell";
        /// <summary>比較期間</summary>
        internal const string HikakuKikan = "HikakuKikanCell";
        /// <summary>増減印</summary>
        internal const string UpDownMark = "UpDownMarkCell";
    }
}
