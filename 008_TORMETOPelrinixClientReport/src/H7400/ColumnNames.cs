namespace TORMETO.Pelrinix.Client.Report.H7400
{
    /// <summary>
    /// 列の名称を保持します。
    /// </summary>
    internal static class ColumnNames
    {
        /// <summary>プラスの接頭語</summary>
        private const string Prefix = "Col";

        /// <summary>得意先</summary>
        internal const string Tokuisaki = "ColTokuisakiKey";
        /// <summary>繰越残高</summary>
        internal const string KurikoshiZandaka = "ColKurikoshiZandaka";
        /// <summary>入金内訳１</summary>
        internal const string NyukinUchiwake1 = "ColNyukinUchiwake1";
        /// <summary>入金内訳２</summary>
        internal const string NyukinUchiwake2 = "ColNyukinUchiwake2";
        /// <summary>入金内訳３</summary>
        internal const string NyukinUchiwake3 = "ColNyukinUchiwake3";
        /// <summary>入金内訳４</summary>
        internal const string NyukinUchiwake4 = "ColNyukinUchiwake4";
        /// <summary>入金内訳５</summary>
        internal const string NyukinUchiwake5 = "ColNyukinUchiwake5";
        /// <summary>入金内訳６</summary>
        internal const string NyukinUchiwake6 = "ColNyukinUchiwake6";
        /// <summary>入金内訳７</summary>
        internal const string NyukinUchiwake7 = "ColNyukinUchiwake7";
        /// <summary>入金内訳８</summary>
        internal const string NyukinUchiwake8 = "ColNyukinUchiwake8";
        /// <summary>入金内訳合計</summary>
        internal const string NyukinGokei = "ColNyukinGokei";
        /// <summary>未回収残高</summary>
        internal const string MikaisyuZandaka = "ColMisyuZandaka";
        /// <summary>税抜売上高</summary>
        internal const string ZeinukiUriagedaka = "ColZeinukiUriagedaka";
        /// <summary>消費税等</summary>
        internal const string SyohizeiTo = "ColSyohizei";
        /// <summary>税込売上高</summary>
        internal const string ZeikomiUriagedaka = "ColZeikomiUriagedaka";
        /// <summary>内消費税等</summary>
        internal const string UchiSyohizeiTo = "ColUchizeiTo";
        /// <summary>差引残高</summary>
        internal const string SashihikiZandaka = "ColSashihikiZandaka";
        /// <summary>手形残高</summary>
        internal const string TegataZandaka = "ColTegataZandaka";
        /// <summary>売上債権</summary>
        internal const string UriageSaiken = "ColUriageSaiken";
    }
}
