namespace TORMETO.Acc.Client.Journal.AF80
{
    /// <summary>
    /// 給与仕訳取込の項目の最大長を提供します。
    /// </summary>
    internal static class ItemMaxLengthDefine
    {
        #region 定数

        /// <summary>
        /// 金額の最大入力可能桁数
        /// </summary>
        public const int Money = 11;
        /// <summary>
        /// マイナス金額の最大入力可能桁数
        /// </summary>
        public const int MinusMoney = 10;
        /// <summary>
        /// 消費税額の最大入力可能桁数
        /// </summary>
        public const int TaxMoney = 10;

        /// <summary>
        /// マイナス消費税額の最大入力可能桁数
        /// </summary>
        public const int MinusTaxMoney = 9;

        /// <summary>
        /// 取込行数の最大値
        /// </summary>
        public const int LineNumber = 5;
        #endregion
    }
}
