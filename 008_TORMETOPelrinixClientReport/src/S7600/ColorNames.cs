namespace TORMETO.Pelrinix.Client.Report.S7600
{
    /// <summary>
    ///  設計書の色出力の際の色定義名
    /// </summary>
    static class ColorNames
    {
        /// <summary>
        /// セル(文字)に色をつける場合の色定義名
        /// </summary>
        public const string ColorItemName = "罫線,タイトル行,明細行,伝票計,日計,毎名,,期間合計,マイナス値,,,,,,,";

        /// <summary>
        /// 罫線
        /// </summary>
        public const string Line = "Line";

        /// <summary>
        /// 支払先情報/タイトル
        /// </summary>
        public const string Title = "Title";

        /// <summary>
        /// 明細行
        /// </summary>
        public const string Detail = "Detail";

        /// <summary>
        /// 伝票計
        /// </summary>
        public const string DenpyoTotal = "DenpyoTotal";

        /// <summary>
        /// 日計
        /// </summary>
        public const string Nikkei = "DayTotal";

        /// <summary>
        /// 工程計
        /// </summary>
        public const string Goto = "Key1";

        /// <summary>
        /// 期間合計行
        /// </summary>
        public const string KikanTotal = "KikanTotal";

        /// <summary>
        /// マイナス
        /// </summary>
        public const string Minus = "Minus";
    }
}
