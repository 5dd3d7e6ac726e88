/*
 * Aggregation unit: Daily is 0 and Monthly is 1.
 */
using TORMETO.BaseFramework;

namespace TORMETO.Acc.BusinessEntity {
    /// <summary>集計単位</summary>
    public enum CalcUnitType {

        /// <summary>日別</summary>
        [EnumFieldText("日別")]
        Daily = 0,

        /// <summary>月別</summary>
        [EnumFieldText("月別")]
        Monthly,
        /// <summary>
        /// Month equals Monthly (1); Term, on the next line, takes 2 and has no display text.
        /// </summary>
        Month = Monthly,
        Term = 2,
    }

}
