/*
 * Chooses whether composition ratios are based on the vertical or horizontal axis.
 */
using TORMETO.BaseFramework;

namespace TORMETO.Acc.BusinessEntity
{
    /// <summary>
    /// 構成比率の基準
    /// </summary>
    public enum CompositRatioType
    {
        [EnumFieldText("縦軸")]
        VerticalAxis = 0,
        [EnumFieldText("横軸")]
        HorizontalAxis = 1,
    }
}
