/*
 * Grouping category codes 0 to 4, two of them Minus variants.
 */
namespace TORMETO.Acc.BusinessEntity
{
    public enum GroupCategory
    {
        GroupType = 0,
        CalculationType = 1,
        KmkAttributeLinkNumber = 2,
        GroupTypeMinus = 3,
        CalculationTypeMinus = 4,
    }
}
