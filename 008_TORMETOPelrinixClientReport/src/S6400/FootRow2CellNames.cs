/*
 * Holds the cell names of the table's second footer row. Each is "Foot2Col" plus a column word,
 * such as "Foot2ColMibaraiZandaka".
 */
namespace TORMETO.Pelrinix.Client.Report.S6400
{
    /// <summary>テーブルフッター2行目、列の名前一覧。</summary>
    static class FootRow2CellNames
    {
        /// <summary>
        /// This prefix alone sets these names apart from FootRow1CellNames, whose column words are
        /// identical. For example, "Foot1ColSeisanbi" pairs with "Foot2ColSeisanbi".
        /// </summary>
        const string ColString = "Foot2Col";

        /// <summary>工程のセル変数名。</summary>
        internal const string Kotei = ColString + "Kotei";

        /// <summary>繰越残高のセル変数名。</summary>
        internal const string KurikoshiZandaka = ColString + "KurikoshiZandaka";

        /// <summary>締日1のセル変数名。</summary>
        internal const string Seisanbi = ColString + "Seisanbi";

        /// <summary>仕入のセル変数名。</summary>
        internal const string Shire = ColString + "Shire";

        /// <summary>支払額のセル変数名。</summary>
        internal const string ShiharaiGaku = ColString + "ShiharaiGaku";

        /// <summary>残高のセル変数名。</summary>
        internal const string MibaraiZandaka = ColString + "MibaraiZandaka";
    }
}
