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
                return NpcKmkAttributeGroupType.GeneralAccount;
            }
            switch (comp.ProductType)
            {
                case NpcProductType.GeneralFXAccount:
                    return NpcKmkAttributeGroupType.GeneralFreightForwarderAgent;
                case NpcProductType.BusinessAccountingModeConsulting:
                    return NpcKmkAttributeGroupType.BusinessAccountingModeConsulting;
                case NpcProductType.ConstructionAccount:
                    return NpcKmkAttributeGroupType.Construction;
                default:
                    return NpcKmkAttributeGroupType.GeneralAccount;
            }
        }
    }
}
