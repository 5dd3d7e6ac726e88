using TORMETO.BaseFramework;

namespace TORMETO.Acc.BusinessEntity
{
    /// <summary>
    /// 伺書の日付の種類
    /// </summary>
    public enum UkagaisyoDateType
    {
        /// <summary>承認日付</summary>
        [EnumFieldText("承認日付")]
        ApprovalDate = 0,

        /// <summary>施行日付</summary>
        [EnumFieldText("施行日付")]
        EnforceDate = 1,

        /// <summary>振替日付</summary>
        [EnumFieldText("振替日付")]
        TransDate = 2,

        /// <summary>振替時</summary>
        [EnumFieldText("振替時")]
        Transfer = 3,
    }
}
