/*
 * Content of the product detail view. It has the same summary columns as a table row, plus
 * description, seller and buyer identifiers, and a price breakdown of gross price, discount and
 * base quantity. It also has a second set of Detail-prefixed quantity, amount and tax values, and
 * lists of attributes and allowances or charges.
 */
using System.Collections.Generic;

namespace TORMETO.EITool
{
    /// <summary>
    /// 明細の詳細（ProductDetailInfoViewer）に表示する内容です。
    /// </summary>
    internal interface IProductDetailInfo
    {
        string ProductName { get; }
        object Quantity { get; }
        object NetPrice { get; }
        object BeforeAdjustmentMoney { get; }
        object AdjustmentMoney { get; }
        object NetAmount { get; }
        string TaxRate { get; }
        string Description { get; }
        string IdBySeller { get; }
        string IdByBuyer { get; }
        object GrossPrice { get; }
        object PriceDiscount { get; }
        object DetailNetPrice { get; }
        object PriceBaseQuantity { get; }
        object DetailQuantity { get; }
        object DetailBeforeAdjustmentMoney { get; }
        object DetailAdjustMoney { get; }
        object DetailNetAmount { get; }
        string DetailTaxRate { get; }
        List<AttributesDisplayEntity> Attributes { get; }
        List<AllowanceChargeDisplayEntity> AllowanceCharges { get; }
    }
}
