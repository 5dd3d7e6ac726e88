namespace TORMETO.Acc.UIParts.ExcelGraph
{
    /// <summary>
    /// ヘッダ文字列
    /// </summary>
    public static class HeaderText
    {
        /// <summary>
        /// コード
        /// </summary>
        public const string Code = "コード";
        /// <summary>
        /// 勘定科目
        /// </summary>
        public const string Kmk = "勘定科目";
        /// <summary>
        /// 科目名
        /// </summary>
        public const string KmkName = "科目名";
        /// <summary>
        /// 補助科目
        /// </summary>
        public const string HojoKmk = "補助科目";
        /// <summary>
        /// 補助科目名
        /// </summary>
        public const string HojoKmkName = "補助科目名";
        /// <summary>
        /// 項目名
        /// </summary>
        public const string ItemName = "項目名";
        /// <summary>
        /// 残高
        /// </summary>
        public const string Zan = "残高";
        /// <summary>
        /// 貸方
        /// </summary>
        public const string Cr = "貸方金額";
        /// <summary>
        /// 借方
        /// </summary>
        public const string Dr = "借方金額";
        /// <summary>
        /// 前残
        /// </summary>
        public const string Zenzan = "前残";
    }
}
