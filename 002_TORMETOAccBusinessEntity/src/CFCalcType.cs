/*
 * Cash flow calculation method: InDirect is 0 and Direct is 1.
 */
using TORMETO.BaseFramework;

namespace TORMETO.Acc.BusinessEntity {
    /// <summary>
    /// C/F計算方法
    /// </summary>
    public enum CFCalcType {

        /// <summary>間接法</summary>
        [EnumFieldText("間接法")]
        InDirect = 0,

        /// <summary>直接法</summary>
        [EnumFieldText("直接法")]
        Direct,
        /// <summary>
        /// Indirect, Half, IndirectCalc and AdjustableValue are 0; ByKmkContact, DirectCalc and
        /// Value are 1. Each therefore compares equal to one of the two base methods.
        /// </summary>
        Indirect = InDirect,
        ByKmkContact = Direct,
        Half = InDirect,
        DirectCalc = Direct,
        IndirectCalc = InDirect,
        // N810 の名前（別名・別の版の値）
        Value = Direct,
        AdjustableValue = InDirect,
    }
}
