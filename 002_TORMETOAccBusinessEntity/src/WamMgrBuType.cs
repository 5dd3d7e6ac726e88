using TORMETO.BaseFramework;

namespace TORMETO.Acc.BusinessEntity
{
    /// <summary>
    /// WAM会計区分・部門の種類
    /// </summary>
    public enum WamMgrBuType
    {
        /// <summary>会計区分</summary>
        [EnumFieldText("会計区分")]
        MgrSection = 1,

        /// <summary>部門グループ</summary>
        [EnumFieldText("部門グループ")]
        BuGroup = 2,

        /// <summary>部門</summary>
        [EnumFieldText("部門")]
        Bu = 3,

        /// <summary>共通部門グループ</summary>
        [EnumFieldText("共通部門グループ")]
        CommonBuGroup = 4,

        /// <summary>共通部門</summary>
        [EnumFieldText("共通部門")]
        CommonBu = 5,
    }
}
