namespace TORMETO.Pelrinix.Client.Report.HP200
{
    /// <summary>
    /// セルの名称を保持します。
    /// </summary>
    internal static class CellNames
    {
        /// <summary>接尾語</summary>
        private const string Suffix = "Cell";

        /// <summary>順位</summary>
        internal const string Rank = "RankCell";
        /// <summary>順位階</summary>
        internal const string Juni = "JuniCell";
        /// <summary>取引先CD</summary>
        internal const string Key = "TokuisakiKeyCell";
        /// <summary>期間A売上</summary>
        internal const string Uriage = "UriageCell";
        /// <summary>構成比</summary>
        internal const string KoseiRitsu = "KoseiRitsuUriageCell";
        /// <summary>累計</summary>
        internal const string Ruikei = "KoseiRitsuUriageRuikeiCell";

        /// <summary>期間A</summary>
        internal const string Kikan1 = "KikanACell";
        /// <summary>期間B</summary>
        internal const string Kikan2 = "KikanBCell";
    }
}
