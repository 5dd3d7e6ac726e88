namespace TORMETO.Pelrinix.Client.Report.HP400
{
    /// <summary>
    /// 列の名称を保持します。
    /// </summary>
    internal static class ColumnNames
    {
        /// <summary>順位</summary>
        internal const string Rank = "ColRank";
        /// <summary>順位階</summary>
        internal const string RankJoken = "ColRankJoken";
        /// <summary>当期売上_件数</summary>
        internal const string Kensu = "ColKensu";
        /// <summary>当期売上_売上高</summary>
        internal const string Uriage = "ColUriage";
        /// <summary>当期売上_売上高　平均</summary>
        internal const string HeikinUriage = "ColHeikinUriage";
        /// <summary>当期売上_売上高　最高</summary>
        internal const string MaxUriage = "ColMaxUriage";
        /// <summary>当期売上_売上高　最低</summary>
        internal const string MinUriage = "ColMinUriage";
        /// <summary>累計売上_件数</summary>
        internal const string KensuRuikei = "ColKensuRuikei";
        /// <summary>累計売上_売上高</summary>
        internal const string UriageRuikei = "ColUriageRuikei";

    }
}
