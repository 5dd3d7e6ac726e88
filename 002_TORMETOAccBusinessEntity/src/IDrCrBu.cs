namespace TORMETO.Acc.BusinessEntity
{
    /// <summary>
    /// 貸借部門情報プロパティのインターフェース
    /// </summary>
    public interface IDrCrBu
    {
        /// <summary>貸方部門ＩＤ</summary>
        int CrBuId { get; set; }

        /// <summary>借方部門ＩＤ</summary>
        int DrBuId { get; set; }
    }
}
