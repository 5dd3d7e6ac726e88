/*
 * Names the row formats of the balance table. There are four levels: detail, Key1, Key2 and Kikan.
 * Each level has a plain row, a "Line1" variant and a ZeiUchiwake variant, and there are also the
 * Key2 and Mei2 name rows and the closing EndLine row.
 */
namespace TORMETO.Pelrinix.Client.Report.S7400
{
    /// <summary>
    /// Every value is "Row" plus the member name, so Key2TotalLine1 is "RowKey2TotalLine1". The one
    /// exception is Key2Mei, whose value is "RowKey2".
    /// </summary>
    static class FormatRowType
    {
        /// <summary>支払先名称の行</summary>
        public const string Key2Mei = "RowKey2";

        /// <summary>支払先名称2の行</summary>
        public const string Mei2 = "RowMei2";

        /// <summary>デフォルトの行</summary>
        public const string Default = "RowDefault";

        /// <summary>デフォルト上罫線の行</summary>
        public const string DefaultLine1 = "RowDefaultLine1";

        /// <summary>デフォルト消費税等内訳の行</summary>
        public const string ZeiUchiwake = "RowZeiUchiwake";

        /// <summary>工程の行</summary>
        public const string Key1Total = "RowKey1Total";

        /// <summary>工程上罫線の行</summary>
        public const string Key1TotalLine1 = "RowKey1TotalLine1";

        /// <summary>工程消費税等内訳の行</summary>
        public const string Key1ZeiUchiwake = "RowKey1ZeiUchiwake";
       
        /// <summary>支払先合計の行</summary>
        public const string Key2Total = "RowKey2Total";

        /// <summary>支払先合計上罫線の行</summary>
        public const string Key2TotalLine1 = "RowKey2TotalLine1";

        /// <summary>支払先消費税等内訳の行</summary>
        public const string Key2ZeiUchiwake = "RowKey2ZeiUchiwake";

        /// <summary>全体の行</summary>
        public const string KikanTotal = "RowKikanTotal";

        /// <summary>全体上罫線の行</summary>
        public const string KikanTotalLine1 = "RowKikanTotalLine1";

        /// <summary>全体消費税等内訳の行</summary>
        public const string KikanZeiUchiwake = "RowKikanZeiUchiwake";

        /// <summary>終罫線の行</summary>
        public const string EndLine = "RowEndLine";
    }
}
