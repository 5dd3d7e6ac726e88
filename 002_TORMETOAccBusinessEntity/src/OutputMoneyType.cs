/*
 * Chooses whether amounts are output in the foreign currency or converted to yen.
 */
using TORMETO.BaseFramework;

namespace TORMETO.Acc.BusinessEntity
{
    /// <summary>
    /// 出力する金額
    /// </summary>
    public enum OutputMoneyType
    {
        [EnumFieldText("外貨の金額")]
        Gaika = 0,
        [EnumFieldText("円換算額")]
        Yenkansan = 1,
    }
}
