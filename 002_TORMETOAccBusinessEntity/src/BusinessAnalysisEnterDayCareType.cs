using TORMETO.BaseFramework;

namespace TORMETO.Acc.BusinessEntity {
    /// <summary>
    /// 入所・通所区分
    /// </summary>
    public enum BusinessAnalysisEnterDayCareType {
        /// <summary>指定なし</summary>
        [EnumFieldText("指定なし")]
        None = 0,
        /// <summary>入所</summary>
        [EnumFieldText("入所")]
        Enter,
        /// <summary>通所</summary>
        [EnumFieldText("通所")]
        DayCare,
    }
}
