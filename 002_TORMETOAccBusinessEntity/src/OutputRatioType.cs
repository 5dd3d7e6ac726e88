/*
 * Chooses which ratio a report outputs; each value carries its display text in an EnumFieldText
 * attribute.
 */
using TORMETO.BaseFramework;

namespace TORMETO.Acc.BusinessEntity
{
    /// <summary>
    /// 出力する比率
    /// </summary>
    public enum OutputRatioType
    {
        [EnumFieldText("構成比")]
        CompositRatio = 0,
        [EnumFieldText("増減比")]
        GrowthRatio = 1,
        [EnumFieldText("前年比")]
        LastYearRatio = 2,
    }
}
