namespace TORMETO.Pelrinix.Client.Report.S6C00
{
    /// <summary>データ行のフォーマット名。</summary>
    static class FormatRowType
    {
        /// <summary>支払先名称の行。</summary>
        public const string ShiharaisakiMei = "RowKey2";

        /// <summary>仕入先名称の行。</summary>
        public const string NyukasakiMei = "RowKey3";

        /// <summary>デフォルトの行。</summary>
        public const string Default = "RowDefault";

        /// <summary>デフォルトの商品規格の行。</summary>
        public const string Default2 = "RowDefault2";

        /// <summary>デフォルトの行。</summary>
        public const string Default3 = "RowDefault3";

        /// <summary>デフォルトの行。</summary>
        public const string Default4 = "RowDefault4";

        /// <summary>仕入名で始まるデフォルトの行。</summary>
        public const string DefaultSyohinMei2 = "RowDefault_SyohinMei2";


        /// <summary>伝票番号フッターの行。</summary>
        public const string DenTotal = "RowDenTotal";

        /// <summary>仕入先名称フッターの行。</summary>
        public const string NyukasakiTotal = "RowKey3Total";

        /// <summary>支払先名称フッターの行。</summary>
        public const string ShiharaisakiTotal = "RowKey2Total";

        /// <summary>工程フッターの行。</summary>
        public const string KeyTotal = "RowKeyTotal";

        /// <summary>日計(廃止)フッターの行。</summary>
        public const string Key1Total = "RowKey1Total";

        /// <summary>連鎖区分フッターの行。</summary>
        public const string KikanZei = "RowKikanZei";

        /// <summary>集計区間全体フッターの行。</summary>
        public const string KikanTotal = "RowKikanTotal";


        /// <summary>トータルラインの行。ダミー</summary>
        public const string TotalLine = "RowTotalLine";
    }
}
