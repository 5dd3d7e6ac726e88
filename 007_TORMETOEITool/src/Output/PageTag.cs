namespace TORMETO.OutputTools
{
    /// <summary>
    /// 帳票のページ項目名定義クラスです。
    /// </summary>
    internal class PageTag
    {
        /// <summary>
        /// ページ設定ブロックのタグ名。
        /// </summary>
        public const string PageSettings = "PageSettings";

        /// <summary>
        /// 用紙サイズ。
        /// </summary>
        public const string PaperSize = "PaperSize";

        /// <summary>
        /// 用紙方向。
        /// </summary>
        public const string Landscape = "Landscape";

        /// <summary>
        /// 印刷マージン。
        /// </summary>
        public const string Margin = "Margin";

        /// <summary>
        /// 基準フォント。
        /// </summary>
        public const string BaseFont = "BaseFont";

        /// <summary>
        /// 単位。
        /// </summary>
        public const string GraphicsUnit = "GraphicsUnit";

        /// <summary>
        /// 高さ設定。
        /// </summary>
        public const string HeightStyle = "HeightStyle";

        /// <summary>
        /// ヘッダ高さ。
        /// </summary>
        public const string HeaderHeight = "HeaderHeight";

        /// <summary>
        /// 明細高さ。
        /// </summary>
        public const string DetailsHeight = "DetailsHeight";

        /// <summary>
        /// フッタ高さ。
        /// </summary>
        public const string FooterHeight = "FooterHeight";

        /// <summary>
        /// フッタの固定位置。
        /// </summary>
        public const string FixedFooterTop = "FixedFooterTop";

        /// <summary>
        /// 明細先頭行の高さ。
        /// </summary>
        public const string FirstRowHigh = "FirstRowHigh";

        /// <summary>
        /// 明細ヘッダ固定行数。
        /// </summary>
        public const string FixRowCount = "FixRowCount";

        /// <summary>
        /// 明細ヘッダ固定列数。
        /// </summary>
        public const string FixColumnCount = "FixColumnCount";

        /// <summary>
        /// 明細ヘッダ固定列を繰り返し表示する列数。
        /// </summary>
        public const string RepeatColumnCount = "RepeatColumnCount";

        /// <summary>
        /// １ページの区切り数。
        /// </summary>
        public const string SectionCount = "SectionCount";

        /// <summary>
        /// セル余白
        /// </summary>
        public const string Padding = "Padding";


        /// <summary>
        /// 明細行間隔
        /// </summary>
        public const string LineInterval = "LineInterval";

        /// <summary>
        /// 列数自動調整
        /// </summary>
        public const string AutoSize = "AutoSize";

        /// <summary>
        /// 余白枠線タグ
        /// </summary>
        public const string Frame = "Frame";

        /// <summary>
        /// ページフッターの上段線を引くかどうか
        /// </summary>
        public const string FooterTopLine = "FooterTopLine";

        /// <summary>
        /// 起点アドレス
        /// </summary>
        public const string RowBase = "RowBase";

        /// <summary>
        /// エクセル出力時の罫線退避方法
        /// </summary>
        public const string ExcelBorderOutputMethod = "ExcelBorderOutputMethod";
    }
}
