/*
 * Kinds of item a financial statements layout can display, from calculation rows to single, double
 * and dashed lines, spaces, headings and footnotes, numbered 0 to 20 (0x14) without gaps.
 */
namespace TORMETO.Acc.BusinessEntity
{
    public enum FsDisplayItemType
    {
        Kmk = 0x0,
        Calculation = 0x1,
        SingleLine = 0x2,
        DoubleLine = 0x3,
        DashLine = 0x4,
        Space = 0x5,
        HeadLine = 0x6,
        Title = 0x7,
        Date = 0x8,
        Header = 0x9,
        Chapter = 0xA,
        CashDepositCalculation = 0xB,
        CashCalculation = 0xC,
        DepositTopKmk = 0xD,
        DepositKmk = 0xE,
        TopKmk = 0xF,
        Remark = 0x10,
        InventoryEdit = 0x11,
        FootNote = 0x12,
        AdjustmentSpace = 0x13,
        SubTotal = 0x14
    }
}
