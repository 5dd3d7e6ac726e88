/*
 * Row type names for the S4D00 layout. Every value equals its member name, so a literal found in a
 * layout can be traced to its constant by text search.
 */
namespace TORMETO.Pelrinix.Client.Report.S4D00
{
    static class FormatRowType
    {
        // 通常明細(繰り返し出力)
        public const string RowDefault = "RowDefault";
        /// <summary>
        /// Variant of RowDefault marked "_Syohin". The same suffix recurs on the RowKey1Total and
        /// RowKikanTotal variants below.
        /// </summary>
        public const string RowDefault_Syohin = "RowDefault_Syohin";
        /// <summary>品名・仕様書番号</summary>
        public const string RowSyohinMei2 = "RowSyohinMei2";
        /// <summary>型番</summary>
        public const string RowKikakuKataban = "RowKikakuKataban";


        // 見出し名称(個別添え字の印刷)
        public const string RowDefault_Key2Mei1 = "RowDefault_Key2Mei1";
        public const string RowDefault_Key2Mei2 = "RowDefault_Key2Mei2";


        // 1キー計1行
        public const string RowKey1Total = "RowKey1Total";
        public const string RowKey1Total_Syohin = "RowKey1Total_Syohin";
        /// <summary>
        /// Paired in form with RowKikanTotal2: both append "2" to their base row type name.
        /// </summary>
        public const string RowKey1Total2 = "RowKey1Total2";
        // 期間計
        public const string RowKikanTotal = "RowKikanTotal";
        public const string RowKikanTotal_Syohin = "RowKikanTotal_Syohin";
        public const string RowKikanTotal2 = "RowKikanTotal2";
        // 罫線
        public const string RowTotalLine = "RowTotalLine";
    }
}
