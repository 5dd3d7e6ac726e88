/*
 * Holds HP400 cell names, each written as its identifier followed by Cell, the same text as the
 * private Suffix constant. The strings are literals, so changing Suffix alters none of them. Five
 * cells, the four KoseiRitsu ratios and HeikinUriageBottom, have no entry in ColumnNames, whose
 * names take a Col prefix instead.
 */
namespace TORMETO.Pelrinix.Client.Report.HP400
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
        internal const string RankJoken = "RankJokenCell";

        /// <summary>当期売上_件数</summary>
        internal const string Kensu = "KensuCell";

        /// <summary>当期売上_件数　構成比</summary>
        internal const string KoseiRitsuKensu = "KoseiRitsuKensuCell";

        /// <summary>当期売上_売上高</summary>
        internal const string Uriage = "UriageCell";

        /// <summary>当期売上_売上高　構成比</summary>
        internal const string KoseiRitsuUriage = "KoseiRitsuUriageCell";

        /// <summary>当期売上_売上高　平均</summary>
        internal const string HeikinUriage = "HeikinUriageCell";
        /// <summary>
        /// This cell shares the HeikinUriage stem with Bottom added, and ColumnNames has no Bottom
        /// variant.
        /// </summary>
        internal const string HeikinUriageBottom = "HeikinUriageBottomCell";

        /// <summary>当期売上_売上高　最高</summary>
        internal const string MaxUriage = "MaxUriageCell";

        /// <summary>当期売上_売上高　最低</summary>
        internal const string MinUriage = "MinUriageCell";

        /// <summary>累計売上_件数</summary>
        internal const string KensuRuikei = "KensuRuikeiCell";

        /// <summary>累計売上_件数構成比</summary>
        internal const string KoseiRitsuKensuRuikei = "KoseiRitsuKensuRuikeiCell";

        /// <summary>累計売上_売上高</summary>
        internal const string UriageRuikei = "UriageRuikeiCell";

        /// <summary>累計売上_売上高　構成比</summary>
        internal const string KoseiRitsuUriageRuikei = "KoseiRitsuUriageRuikeiCell";
    }
}
