namespace TORMETO.Acc.BusinessEntity
{
    /// <summary>
    /// 貸借金額プロパティインターフェース
    /// </summary>
    public interface IDrCrMoney
    {
        /// <summary>
        /// 借方金額
        /// </summary>
        decimal DrMoney { get; set; }
        /// <summary>
        /// 貸方金額
        /// </summary>
        decimal CrMoney { get; set; }
    }
}
