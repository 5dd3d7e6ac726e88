namespace TORMETO.Acc.BusinessEntity
{
    using TORMETO.BaseFramework;

    /// <summary>
    /// 金額内訳の金額区分
    /// </summary>
    /// <remarks>
    /// DBによって本enumの値に対応した値が格納されている
    /// 内部利用のみで使用するため EnumFieldText属性指定しない
    /// </remarks>
    public enum AmountBreakdownType
    {
        /// <summary>
        /// 「金額」以外
        /// </summary>
        Other = 0,

        /// <summary>
        /// 伝票の相殺金額
        /// </summary>
        Money = 1,

        /// <summary>
        /// 伝票の相殺金額に含まれる消費税
        /// </summary>
        TaxMoney = 2,
    }
}
