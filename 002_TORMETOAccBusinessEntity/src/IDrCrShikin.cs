namespace TORMETO.Acc.BusinessEntity
{
    /// <summary>
    /// 貸借資金使途情報プロパティのインターフェース
    /// </summary>
    public interface IDrCrShikin
    {
        /// <summary>資金入替仕訳区分</summary>
        bool ShikinReplaceClass { get; set; }

        /// <summary>借方課税貸付金科目ID</summary>
        int DrShikinKmkId { get; set; }

        /// <summary>借方課税貸付金中項目ID</summary>
        int DrShikinCyuId { get; set; }

        /// <summary>借方課税貸付金小項目ID </summary>
        int DrShikinShoId { get; set; }

        /// <summary>借方課税契約済未渡資金科目ID</summary>
        int DrTaxShikinKmkId { get; set; }

        /// <summary>借方課税契約済未渡資金中項目ID</summary>
        int DrTaxShikinCyuId { get; set; }

        /// <summary>借方課税契約済未渡資金小項目ID </summary>
        int DrTaxShikinShoId { get; set; }

        /// <summary>貸方課税貸付金科目ID</summary>
        int CrShikinKmkId { get; set; }

        /// <summary>貸方課税貸付金中項目ID</summary>
        int CrShikinCyuId { get; set; }

        /// <summary>貸方課税貸付金小項目ID </summary>
        int CrShikinShoId { get; set; }

        /// <summary>貸方課税契約済未渡資金科目ID</summary>
        int CrTaxShikinKmkId { get; set; }

        /// <summary>貸方課税契約済未渡資金中項目ID</summary>
        int CrTaxShikinCyuId { get; set; }

        /// <summary>貸方課税契約済未渡資金小項目ID </summary>
        int CrTaxShikinShoId { get; set; }
    }
}
