namespace TORMETO.Acc.UIParts.ExcelGraph
{
    /// <summary>
    /// Excelグラフ用XML列名
    /// </summary>
    public static class ColumnNames
    {
        /// <summary>
        /// コード
        /// </summary>
        public const string Code = "Code";
        /// <summary>
        /// 科目
        /// </summary>
        public const string Kmk = "Kmk";
        /// <summary>
        /// 残高
        /// </summary>
        public const string Zan = "Zan";
        /// <summary>
        /// 貸方
        /// </summary>
        public const string Cr = "Cr";
        /// <summary>
        /// 借方
        /// </summary>
        public const string Dr = "Dr";
        /// <summary>
        /// 前残
        /// </summary>
        public const string Zenzan = "Zenzan";

        /// <summary>
        /// アイテムコード
        /// </summary>
        public const string KmkCode = "KmkCode";
        /// <summary>
        /// アイテム名
        /// </summary>
        public const string KmkName = "KmkName";
        /// <summary>
        /// 部門名
        /// </summary>
        public const string BuName = "BuName";
    }
}
