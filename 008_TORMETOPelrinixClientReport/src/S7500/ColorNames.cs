namespace TORMETO.Pelrinix.Client.Report.S7500
{
    /// <summary>
    ///  設計書の色出力の際の色定義名
    /// </summary>
    static class ColorNames
    {
        /// <summary>
        /// 罫線
        /// </summary>
        public const string Line = "Line";

        /// <summary>
        /// 支払先名称
        /// </summary>
        public const string Title = "Title";

        /// <summary>
        /// 明細行
        /// </summary>
        public const string Detail = "Detail";

        /// <summary>
        /// 合計
        /// </summary>
        public const string Total = "Total";

        /// <summary>
        /// マイナス
        /// </summary>
        public const string Minus = "Minus";
    }
}
