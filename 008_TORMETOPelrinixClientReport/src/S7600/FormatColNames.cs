namespace TORMETO.Pelrinix.Client.Report.S7600
{
    /// <summary>
    /// 一覧表テンプレートフォーマット列名定数クラス
    /// </summary>
    static class FormatColNames
    {
        /// <summary>
        /// 入数変数
        /// </summary>
        public const string Irisu = "ColIrisu";

        /// <summary>
        /// 箱数変数
        /// </summary>
        public const string Hakosu = "ColHakosu";

        /// <summary>
        /// 消費税率変数
        /// </summary>
        public const string ZeiRitsu = "ColZeiRitsu";
    }
}
