using TORMETO.BaseFramework;

namespace TORMETO.Acc.BusinessEntity
{
    /// <summary>
    /// 対象区分
    /// </summary>
    public enum IntervalType
    {
        /// <summary>
        /// 月度
        /// </summary>
        [EnumFieldTextAttribute("月度")]
        Monthly = 0,

        /// <summary>
        /// 四半期
        /// </summary>
        [EnumFieldTextAttribute("四半期")]
        Qtr = 1,

        /// <summary>
        /// 半期
        /// </summary>
        [EnumFieldTextAttribute("半期")]
        HalfYear = 2,

        // 他の版の名前（四半期、半期）
        Quarterly = Qtr,
        HalfYearly = HalfYear,
        // 部品（005）での呼び名
        PCAC_CONSTANT_INTERVAL_WAY_1_HALFYEAR = HalfYear, PCAC_CONSTANT_INTERVAL_WAY_1_MONTH = Monthly,
    }
}
