namespace TORMETO.OutputTools
{
    /// <summary>
    /// 出力項目ビルトイン項目定義クラスです。
    /// </summary>
    internal class BuildInItem
    {
        /// <summary>
        /// 会社名を表します。
        /// </summary>
        public const string CompName = "CompName";

        /// <summary>
        /// ページ数を表します。
        /// </summary>
        public const string Page = "Page";

        /// <summary>
        /// 印刷日時を表します。
        /// </summary>
        public const string PrintDateTime = "PrintDateTime";

        /// <summary>
        /// 出力実行者情報を表します。
        /// </summary>
        public const string OutputUserInfo = "OutputUserInfo";
    }
}
