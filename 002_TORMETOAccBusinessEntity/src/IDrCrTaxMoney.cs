namespace TORMETO.Acc.BusinessEntity
{
    /// <summary>
    /// 貸借外税金額プロパティインターフェース
    /// </summary>
    public interface IDrCrTaxMoney
    {
        /// <summary>
        /// 借方外税額
        /// </summary>
        decimal DrTaxMoney { get; set; }
        /// <summary>
        /// 貸方外税額
        /// </summary>
        decimal CrTaxMoney { get; set; }
    }
}
