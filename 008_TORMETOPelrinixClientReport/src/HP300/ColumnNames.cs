namespace TORMETO.Pelrinix.Client.Report.HP300
{
    /// <summary>
    /// 列の名称を保持します。
    /// </summary>
    internal static class ColumnNames
    {
        /// <summary>名寄先</summary>
        internal const string Key = "ColKey";
        /// <summary>売上</summary>
        internal const string Uriage = "ColUriage";
        /// <summary>売上順位</summary>
        internal const string UriageJuni = "ColUriageJuni";
        /// <summary>順位階</summary>
        internal const string Rank = "ColRank";
        /// <summary>比較期間</summary>
        internal const string HikakuKikan = "ColHikakuKikan";
        /// <summary>増減印</summary>
        internal const string UpDownMark = "ColUpDownMark";
    }
}
