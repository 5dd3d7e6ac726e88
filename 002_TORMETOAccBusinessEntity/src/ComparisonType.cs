/*
 * Lists the two comparison bases: a target index and a prior-year index.
 */
using TORMETO.BaseFramework;

namespace TORMETO.Acc.BusinessEntity
{
    /// <summary>
    /// 比較項目
    /// </summary>
    public enum ComparisonType
    {
        [EnumFieldText("目標指数")]
        TargetIndex = 0,
        [EnumFieldText("前年指数")]
        LastYearIndex = 1,
    }
}
