namespace TORMETO.Pelrinix.Client.Report.S6400
{
    /// <summary>データ行のフォーマット名。</summary>
    static class FormatRowType
    {
        /// <summary>デフォルトの行。</summary>
        public const string Default = "RowDefault";

        /// <summary>締日1のフッターの行。</summary>
        public const string YoteibiTotal = "RowYoteibiTotal";


        /// <summary>支払先のヘッダーの行。</summary>
        public const string Key2 = "RowKey2";

        /// <summary>支払先のフッターの行。</summary>
        public const string Key2Total = "RowKey2Total";


        /// <summary>工程のフッターの行。</summary>
        public const string Key1Total = "RowKey1Total";

        /// <summary>集計区間のフッターの行。</summary>
        public const string KikanTotal = "RowKikanTotal";
    }
}
