/*
 * Holds the cell names of the table's first footer row as string constants. Each name is the
 * private prefix below joined at compile time to a column word, so Kotei resolves to
 * "Foot1ColKotei".
 */
namespace TORMETO.Pelrinix.Client.Report.S6400
{
    /// <summary>テーブルフッター1行目、列の名前一覧。</summary>
    static class FootRow1CellNames
    {
        /// <summary>
        /// The same six column words appear in ColumnNames after "Col", so one field gives
        /// "ColShire" in a data row and "Foot1ColShire" here. Changing this prefix renames all six
        /// cells at once.
        /// </summary>
        const string ColString = "Foot1Col";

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
