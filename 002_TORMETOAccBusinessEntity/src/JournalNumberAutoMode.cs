/*
 * Unit by which journal numbers are counted: corporation 0, account segment 1, base 2, input
 * person 3, plus six aliases.
 */
using TORMETO.BaseFramework;

namespace TORMETO.Acc.BusinessEntity
{
    /// <summary>
    /// 仕訳番号自動採番単位区分(法人・所属拠点・入力担当者・会計区分）による列挙
    /// </summary>
    public enum JournalNumberAutoMode
    {
        /// <summary>
        /// 法人
        /// </summary>
        [EnumFieldTextAttribute("法人")]
        Corporation = 0,

        /// <summary>
        /// 会計区分
        /// </summary>
        [EnumFieldTextAttribute("@会計区分@")]
        AccountSegment = 1,

        /// <summary>
        /// 所属拠点
        /// </summary>
        [EnumFieldTextAttribute("所属拠点")]
        BelongingBase = 2,

        /// <summary>
        /// 入力担当者
        /// </summary>
        [EnumFieldTextAttribute("入力担当者")]
        InputPerson = 3,
        PerMgr = AccountSegment,
        /// <summary>
        /// Go by the values: PerArea is InputPerson (3), while PerUser and BuGroup are
        /// BelongingBase (2).
        /// </summary>
        PerArea = InputPerson,
        PerUser = BelongingBase,
        Manager = AccountSegment,
        BuGroup = BelongingBase,
        InputUser = InputPerson,
    }
}
