namespace TORMETO.Acc.BusinessEntity
{
    /// <summary>
    /// リレーショナル科目IFインターフェース
    /// </summary>
    public interface IRelationalKmkId
    {
        /// <summary>借方課税貸付金科目ID</summary>
        int DrShikinKmkId { get; set; }

        /// <summary> 借方課税貸付金中項目ID</summary>
        int DrShikinCyuId { get; set; }

        /// <summary>借方課税貸付金小項目ID</summary>
        int DrShikinShoId { get; set; }

        /// <summary>貸方課税貸付金科目ID</summary>
        int CrShikinKmkId { get; set; }

        /// <summary>貸方課税貸付金中項目ID</summary>
        int CrShikinCyuId { get; set; }

        /// <summary>貸方課税貸付金小項目ID</summary>
        int CrShikinShoId { get; set; }

        /// <summary>借方キャッシュフロー直接科目ID</summary>
        int DrCfDirectKmkId { get; set; }

        /// <summary>借方キャッシュフロー直接中項目ID</summary>
        int DrCfDirectCyuId { get; set; }

        /// <summary>借方キャッシュフロー直接小項目ID</summary>
        int DrCfDirectShoId { get; set; }

        /// <summary>貸方キャッシュフロー直接科目ID</summary>
        int CrCfDirectKmkId { get; set; }

        /// <summary>貸方キャッシュフロー直接中項目ID</summary>
        int CrCfDirectCyuId { get; set; }

        /// <summary>貸方キャッシュフロー直接小項目ID</summary>
        int CrCfDirectShoId { get; set; }

        /// <summary>借方キャッシュフロー間接科目ID</summary>
        int DrCfIndirectKmkId { get; set; }

        /// <summary>借方キャッシュフロー間接中項目ID</summary>
        int DrCfIndirectCyuId { get; set; }

        /// <summary>借方キャッシュフロー間接小項目ID </summary>
        int DrCfIndirectShoId { get; set; }

        /// <summary>貸方キャッシュフロー間接科目ID</summary>
        int CrCfIndirectKmkId { get; set; }

        /// <summary>貸方キャッシュフロー間接中項目ID</summary>
        int CrCfIndirectCyuId { get; set; }

        /// <summary>貸方キャッシュフロー間接小項目ID</summary> 
        int CrCfIndirectShoId { get; set; }

        /// <summary>キャッシュフロー調整科目ID</summary>
        int CfAdjustmentKmkId { get; set; }

        /// <summary>キャッシュフロー調整中項目ID</summary>
        int CfAdjustmentCyuId { get; set; }

        /// <summary>キャッシュフロー調整小項目ID</summary>
        int CfAdjustmentShoId { get; set; }

        /// <summary> 紐付け科目ＩＤ </summary>
        int ConnectionKmkId { get; set; }

        /// <summary> 紐付け補助ＩＤ </summary>
        int ConnectionHojoId { get; set; }

        /// <summary>出資金ＩＤ</summary>
        int ShomiId { get; set; }

        /// <summary>基金ＩＤ</summary>
        int KikinId { get; set; }

        /// <summary>積立基金ＩＤ</summary>
        int SubKikinId { get; set; }
    }
}
