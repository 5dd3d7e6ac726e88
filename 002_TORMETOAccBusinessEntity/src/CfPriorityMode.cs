using TORMETO.BaseFramework;

namespace TORMETO.Acc.BusinessEntity {
    /// <summary>
    /// 優先種別
    /// </summary>
    public enum CfPriorityMode {

        /// <summary>科目優先</summary>
        [EnumFieldText("科目優先")]
        Kmk = 0,

        /// <summary>補助優先</summary>
        [EnumFieldText("補助優先")]
        Hojo,

    }

}
