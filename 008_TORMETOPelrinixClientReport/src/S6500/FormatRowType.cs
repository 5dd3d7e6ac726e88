namespace TORMETO.Pelrinix.Client.Report.S6500
{
    /// <summary>データ行のフォーマット名</summary>
    static class FormatRowType
    {
        /// <summary>デフォルトの行</summary>
        public const string Default = "RowDefault";

        /// <summary>支払先名称の行</summary>
        public const string Key2Title = "RowKey2";

        /// <summary>支払先の合計行</summary>
        public const string Key2Total = "RowKey2Total";

        /// <summary>工程の合計行</summary>
        public const string Key1Total = "RowKey1Total";

        /// <summary>連鎖区分の合計行</summary>
        public const string Key3Total = "RowKey3Total";

        /// <summary>集計区間の合計行</summary>
        public const string KikanTotal = "RowKikanTotal";
    }
}
