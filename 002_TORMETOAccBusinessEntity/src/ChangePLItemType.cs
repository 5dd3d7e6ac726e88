/*
 * Lists the ratio items of variable-cost profit and loss, each shown through its EnumFieldText.
 */
using TORMETO.BaseFramework;

namespace TORMETO.Acc.BusinessEntity
{
    /// <summary>
    /// 変動損益の比率項目
    /// </summary>
    public enum ChangePLItemType
    {
        [EnumFieldText("限界利益率")]
        Marginal_Profit_Ratio = 0,
        [EnumFieldText("変動比率")]
        Variable_Ratio = 1,
        [EnumFieldText("損益分岐点比率")]
        Break_Even_Ratio = 2,
        [EnumFieldText("安全余裕率")]
        Safty_Rate = 3,
    }
}
