/*
 * Kinds of display item in a funds layout, codes 0 to 7.
 */
namespace TORMETO.Acc.BusinessEntity
{
    public enum FundsDisplayItemType
    {
        Text = 0x0,
        Date = 0x1,
        ColumnName = 0x2,
        Caption = 0x3,
        Kmk = 0x4,
        Total = 0x5,
        Line1 = 0x6,
        Line2 = 0x7
    }
}
