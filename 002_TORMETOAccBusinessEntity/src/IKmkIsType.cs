/*
 * Groups three Kmk type tests behind one interface so callers can query an implementer's expansion
 * kind, group kind and, per NpcProductType, the BS check without knowing its class.
 */
namespace TORMETO.Acc.BusinessEntity
{
    /// <summary>
    /// 科目の種別判定に使用する共通メソッドを定義する。
    /// </summary>
    public interface IKmkIsType
    {
        /// <summary>
        /// 展開種別がkmkExpansionFlagsのいずれかに該当する場合に、
        /// true、該当しない場合にfalseを返す。
        /// </summary>       
        bool IsExpansionType(KmkExpansionFlags kmkExpansionFlags);

        /// <summary>
        /// 集計種別がkmkAttributeGroupTypeのいずれかに該当する場合に、
        /// true、該当しない場合にfalseを返す。
        /// </summary>       
        bool IsGroupType(NpcKmkAttributeGroupType kmkAttributeGroupType);

        bool IsBS(NpcProductType productType);
    }
}
