namespace TORMETO.Pelrinix.Client.Report.H7400
{
    /// <summary>
    /// セル名を保持します。
    /// </summary>
    internal static class CellNames
    {
        /// <summary>得意先</summary>
        internal const string Tokuisaki = "TokuisakiKey";
        /// <summary>繰越残高</summary>
        internal const string KurikoshiZandaka = "KurikoshiZandaka";
        /// <summary>入金内訳１</summary>
        internal const string NyukinUchiwake1 = "NyukinUchiwake1";
        /// <summary>入金内訳２</summary>
        internal const string NyukinUchiwake2 = "NyukinUchiwake2";
        /// <summary>入金内訳３</summary>
        internal const string NyukinUchiwake3 = "NyukinUchiwake3";
        /// <summary>入金内訳４</summary>
        internal const string NyukinUchiwake4 = "NyukinUchiwake4";
        /// <summary>入金内訳５</summary>
        internal const string NyukinUchiwake5 = "NyukinUchiwake5";
        /// <summary>入金内訳６</summary>
        internal const string NyukinUchiwake6 = "NyukinUchiwake6";
        /// <summary>入金内訳７</summary>
        internal const string NyukinUchiwake7 = "NyukinUchiwake7";
        /// <summary>入金内訳８</summary>
        internal const string NyukinUchiwake8 = "NyukinUchiwake8";
        /// <summary>入金内訳合計</summary>
        internal const string NyukinGokei = "NyukinGokei";
        /// <summary>未回収残高</summary>
        internal const string MikaisyuZandaka = "MisyuZandaka";
        /// <summary>税抜売上高</summary>
        internal const string ZeinukiUriagedaka = "ZeinukiUriagedaka";
        /// <summary>消費税等</summary>
        internal const string SyohizeiTo = "Syohizei";
        /// <summary>税込売上高</summary>
        internal const string ZeikomiUriagedaka = "ZeikomiUriagedaka";
        /// <summary>内消費税等</summary>
        internal const string UchiSyohizeiTo = "UchizeiTo";
        /// <summary>差引残高</summary>
        internal const string SashihikiZandaka = "SashihikiZandaka";
        /// <summary>手形残高</summary>
        internal const string TegataZandaka = "TegataZandaka";
        /// <summary>売上債権</summary>
        internal const string UriageSaiken = "UriageSaiken";
    }
}
