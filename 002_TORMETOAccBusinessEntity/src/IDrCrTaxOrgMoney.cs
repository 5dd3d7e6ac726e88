namespace TORMETO.Acc.BusinessEntity
{
    /// <summary>
    /// 貸借外税含み額プロパティインターフェース
    /// </summary>
    public interface IDrCrTaxOrgMoney
    {
        /// <summary>
        /// 借方外税含み額
        /// </summary>
        decimal DrTaxOrgMoney { get; set; }
        /// <summary>
        /// 貸方外税含み額
        /// </summary>
        decimal CrTaxOrgMoney { get; set; }
    }
}
