namespace TORMETO.Acc.BusinessEntity
{
    /// <summary>
    /// 仕訳税区分科目情報プロパティのインターフェース
    /// </summary>
    public interface IDrCrTaxKmkId
    {
        /// <summary>
        /// 借方科目
        /// </summary>
        int DrTaxKmkId { get; set; }

        /// <summary>
        /// 貸方科目
        /// </summary>
        int CrTaxKmkId { get; set; }
    }
}
