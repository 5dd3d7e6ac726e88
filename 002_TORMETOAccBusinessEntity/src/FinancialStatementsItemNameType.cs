/*
 * Sequential codes 0 to 6 for the kinds of item name a financial statements entry uses.
 */
namespace TORMETO.Acc.BusinessEntity
{
    public enum FinancialStatementsItemNameType
    {
        Kmk = 0x0,
        LeftKmk = 0x1,
        RightKmk = 0x2,
        LocationQuantity = 0x3,
        AcquisitionDate = 0x4,
        Purpose = 0x5,
        Remark = 0x6,
    }
}
