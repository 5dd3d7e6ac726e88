namespace TORMETO.Acc.BusinessEntity
{
    /// <summary>
    /// 貸借税区分プロパティインターフェース
    /// </summary>
    public interface IDrCrTaxClass
    {
        /// <summary>
        /// 借方税区分ＩＤ
        /// </summary>
        int DrTaxClassId { get; set; }
        /// <summary>
        /// 貸方税区分ＩＤ
        /// </summary>
        int CrTaxClassId { get; set; }
    }
}
