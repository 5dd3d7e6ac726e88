namespace TORMETO.Pelrinix.Client.Report.H7400
{
    /// <summary>
    /// 表の見出しの名称を保持します。
    /// </summary>
    internal static class TableHeaderCaptionNames
    {
        /// <summary>得意先</summary>
        internal const string Tokuisaki = "得意先";
        /// <summary>繰越残高</summary>
        internal const string KurikoshiZandaka = "繰越残高";
        /// <summary>入金内訳合計</summary>
        internal const string NyukinGokei = "入金合計";
        /// <summary>未回収残高</summary>
        internal const string MikaisyuZandaka = "未回収残高";
        /// <summary>税抜売上高</summary>
        internal const string ZeinukiUriagedaka = "税抜売上高";
        /// <summary>消費税等</summary>
        internal const string SyohizeiTo = "消費税等";
        /// <summary>税込売上高</summary>
        internal const string ZeikomiUriagedaka = "税込売上高";
        /// <summary>内消費税等</summary>
        internal const string UchiSyohizeiTo = "内消費税等";
        /// <summary>差引残高</summary>
        internal const string SashihikiZandaka = "差引残高";
        /// <summary>売上債権</summary>
        internal const string UriageSaiken = "売上債権";
    }
}
