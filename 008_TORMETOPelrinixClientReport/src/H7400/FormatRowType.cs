namespace TORMETO.Pelrinix.Client.Report.H7400
{
    /// <summary>
    /// 行属性値を保持します。
    /// </summary>
    internal static class FormatRowType
    {
        // データ区分0 仕訳明細
        /// <summary>キー２名</summary>
        public const string Key2Mei = "RowKey2";
        /// <summary>名前</summary>
        public const string Mei2 = "RowMei2";
        /// <summary>明細</summary>
        public const string Default = "RowDefault";
        /// <summary>明細２</summary>
        public const string DefaultLine1 = "RowDefaultLine1";
        /// <summary>明細３</summary>
        public const string ZeiUchiwake = "RowZeiUchiwake";

        // データ区分1 キー１小計
        /// <summary>キー１小計</summary>
        public const string Key1Total = "RowKey1Total";
        /// <summary>キー１小計２</summary>
        public const string Key1TotalLine1 = "RowKey1TotalLine1";
        /// <summary>キー１小計３</summary>
        public const string Key1ZeiUchiwake = "RowKey1ZeiUchiwake";

        // データ区分2 キー２小計
        /// <summary>キー２小計</summary>
        public const string Key2Total = "RowKey2Total";
        /// <summary>キー２小計２</summary>
        public const string Key2TotalLine1 = "RowKey2TotalLine1";
        /// <summary>キー２小計３</summary>
        public const string Key2ZeiUchiwake = "RowKey2ZeiUchiwake";

        // データ区分3 期間小計
        /// <summary>期間小計</summary>

        public const string KikanTotal = "RowKikanTotal";

        /// <summary>期間小計２</summary>
        public const string KikanTotalLine1 = "RowKikanTotalLine1";

        /// <summary>期間小計３</summary>
        public const string KikanZeiUchiwake = "RowKikanZeiUchiwake";

        // データ区分4 最終行
        /// <summary>仕切り線</summary>
        public const string EndLine = "RowEndLine";
    }
}
