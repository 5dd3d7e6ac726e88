namespace TORMETO.Acc.Client.Journal.A280
{
    /// <summary>
    /// 配賦対象の選択画面に関する定義を宣言するクラスです。
    /// </summary>
    internal static class SelectAllocationTargetDefine
    {
        /// <summary>
        /// 配賦対象の選択画面で使用する列名
        /// </summary>
        public static class ColumnName
        {
            /// <summary>
            /// 科目コード
            /// </summary>
            public const string Code = "ColumnHeaderCode";

            /// <summary>
            /// 科目名
            /// </summary>
            public const string Name = "ColumnHeaderName";

            /// <summary>
            /// 税区分コード
            /// </summary>
            public const string TaxClassCode = "ColumnHeaderTaxClassCode";

            /// <summary>
            /// 資金区分
            /// </summary>
            public const string FundTradeMode = "ColumnHeaderFundTradeMode";

            /// <summary>
            /// 金額
            /// </summary>
            public const string Money = "ColumnHeaderMoney";
        }

        /// <summary>
        /// 列ヘッダの表示文字列
        /// </summary>
        public static class ColumnHeaderText
        {
            /// <summary>
            /// コード
            /// </summary>
            public const string Code = "コード";
            /// <summary>
            /// 科目名
            /// </summary>
            public const string Name = "科目名";
            /// <summary>
            /// 税区分コード
            /// </summary>
            public const string TaxClass = "税区分";
            /// <summary>
            /// 資金区分
            /// </summary>
            public const string FundTradeMode = "資金区分";
            /// <summary>
            /// 金額
            /// </summary>
            public const string Money = "金額";
        }
    }
}
