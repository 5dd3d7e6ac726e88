using TORMETO.BaseFramework;

namespace TORMETO.Acc.BusinessEntity {
    /// <summary>
    /// 負担区分
    /// </summary>
    public enum BurdenMode {

        /// <summary>当方負担</summary>
        [EnumFieldText("当方")]
        Self = 0,

        /// <summary>先方負担</summary>
        [EnumFieldText("先方")]
        Partner,

        /// <summary>当方負担（限度額以上）</summary>
        [EnumFieldText("当方")]
        SelfOverBorder,

        /// <summary>先方負担（限度額以上）</summary>
        [EnumFieldText("先方")]
        PartnerOverBorder

    }

}
