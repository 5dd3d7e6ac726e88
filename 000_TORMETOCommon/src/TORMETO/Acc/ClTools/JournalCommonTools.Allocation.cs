/*
 * Maps the company's product type to the balance sheet attribute group used for account selection.
 * A null company and any product type not listed both fall back to the Koeki20 group.
 */
using TORMETO.Acc.BusinessEntity;

namespace TORMETO.Acc.ClTools
{
    public static partial class JournalCommonTools
    {
        /// <summary>
        /// 会社の製品種別から、貸借対照表科目の科目属性グループ種別を取得します (A1G0 の InputController と同じ規則)。
        /// 会社情報がない場合は一般会計の種別です。
        /// </summary>
        public static NpcKmkAttributeGroupType GetBSKmkAttributeGroupType(BEComp comp)
        {
            if (comp == null)
            {
                return NpcKmkAttributeGroupType.Koeki20_貸借対照表;
            }
            // Only Koeki20, Koeki62 and Syafuku23 are mapped; any other product type gets the
            // Koeki20 group.
            switch (comp.ProductType)
            {
                case NpcProductType.Koeki20:
                    return NpcKmkAttributeGroupType.Koeki20_貸借対照表;
                case NpcProductType.Koeki62:
                    return NpcKmkAttributeGroupType.Koeki62_貸借対照表;
                case NpcProductType.Syafuku23:
                    return NpcKmkAttributeGroupType.Syafuku23_貸借対照表;
                default:
                    return NpcKmkAttributeGroupType.Koeki20_貸借対照表;
            }
        }
    }
}
