namespace TORMETO.Pelrinix.Client.Report.H7600
{
    /// <summary>
    /// 書式情報列名称を保持します。
    /// </summary>
    internal static class FormatColNames
    {
        /// <summary>入数</summary>
        public const string Irisu = "ColIrisu";
        /// <summary>箱数</summary>
        public const string Hakosu = "ColHakosu";
        /// <summary>税率</summary>
        public const string ZeiRitsu = "ColZeiRitsu";
        /// <summary>粗利益</summary>
        public const string Ararieki = "ColArarieki";
        /// <summary>利益率</summary>
        public const string RiekiRitsu = "ColRiekiRitsu";
    }
}
