namespace TORMETO.Pelrinix.Client.Report.C4300
{
    /// <summary>
    /// レイアウトパラメータ名の定義
    /// </summary>
    internal static class LayoutItemNames
    {
        /// <summary>
        /// 集-キー1タイトル
        /// </summary>
        public static string Key1Title = "Key1Title";

        /// <summary>
        /// 集-キー3タイトル
        /// </summary>
        public static string Key3Title = "Key3Title";

        /// <summary>
        /// 合計ビジネスエリア：売上日から売上日までのキャプション
        /// </summary>
        public static string UriagebiCaption = "UriagebiCaption";

        /// <summary>
        /// 明細-売上日
        /// </summary>
        public static string Uriagebi = "Uriagebi";

        /// <summary>
        /// 明細-単位区分
        /// </summary>
        public static string TaniKubun = "TaniKubun";

        /// <summary>
        /// 明細-数量
        /// </summary>
        public static string Suryo = "Suryo";

        /// <summary>
        /// 明細-単位
        /// </summary>
        public static string Tani = "Tani";

        /// <summary>
        /// 明細-単価
        /// </summary>
        public static string Tanka = "Tanka";

        /// <summary>
        /// 明細-税込区分
        /// </summary>
        public static string ZeikomiKubun = "ZeikomiKubun";

    }
}
