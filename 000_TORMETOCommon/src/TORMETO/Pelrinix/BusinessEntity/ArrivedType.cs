/*
 * Tracks the shipping or arrival progress of an order line in three steps. Zenbu is a second name
 * for AllDelivered (2).
 */
namespace TORMETO.Pelrinix.BusinessEntity
{
    /// <summary>
    /// 受注・発注の明細が出荷（入荷）し終えたかどうかです。
    /// </summary>
    public enum ArrivedType
    {
        /// <summary>まだ出荷（入荷）していない</summary>
        None = 0,
        /// <summary>一部を出荷（入荷）した</summary>
        Partial = 1,
        /// <summary>全数を出荷（入荷）した</summary>
        AllDelivered = 2,
        Zenbu = AllDelivered,
    }
}
