namespace TORMETO.Pelrinix.Client.Report.S6400
{
    /// <summary>列名の一覧。</summary>
    static class ColumnNames
    {
        /// <summary>テーブル行データの接頭辞。</summary>
        const string ColString = "Col";

        /// <summary>工程の列変数名。</summary>
        internal const string Kotei = ColString + "Kotei";

        /// <summary>繰越残高の列変数名。</summary>
        internal const string KurikoshiZandaka = ColString + "KurikoshiZandaka";

        /// <summary>締日1の列変数名。</summary>
        internal const string Seisanbi = ColString + "Seisanbi";

        /// <summary>仕入等税抜の列変数名。</summary>
        internal const string Shire = ColString + "Shire";

        /// <summary>支払額の列変数名。</summary>
        internal const string ShiharaiGaku = ColString + "ShiharaiGaku";

        /// <summary>残高の列変数名。</summary>
        internal const string MibaraiZandaka = ColString + "MibaraiZandaka";
    }
}
