namespace TORMETO.Pelrinix.Client.Report.H7600
{
    /// <summary>
    /// 書式設計項目の書式を保持します。
    /// </summary>
    internal static class DesignItemFormat
    {
        /// <summary>消費税</summary>
        public const string Tax = "Z.9";

        // （外税）調整額入りフォーマット
        public const string SotoZei = "<S,SSS,SSS,SS9>";

        // （内税）調整額入りフォーマット
        public const string UchiZei = "(S,SSS,SSS,SS9)";

        // （外税、内税共通）調整額フォーマット
        public const string Choseigaku = "{S,SSS,SSS,SS9}";

        // （外税、内税共通）期間外調整額フォーマット
        public const string KikanGaiChoseigaku = "[S,SSS,SSS,SS9]";

        // 調整額含む末尾＋半角スペース（外税、内税共通）
        public const string ChoseigakuSpace = "{S,SSS,SSS,SS9}&nbsp";

        // （外税、内税共通）末尾＋半角スペース
        public const string KikanGaiChoseigakuSpace = "[S,SSS,SSS,SS9]&nbsp";

        // （外税）通常のフォーマット
        public const string SotoZeigakuChoseigakuIn = "ZZZ,ZZ9*";

        // （外税）末尾＋半角スペース
        public const string SotoZeigakuSpace = "ZZZ,ZZ9&nbsp";

        // （内税）通常のフォーマット
        public const string UchiZeigakuChoseigakuIn = "(S,SSS,SSS,SS9)*";

        // （内税）末尾＋半角スペース
        public const string UchiZeigakuSpace = "(S,SSS,SSS,SS9)&nbsp";
    }
}
