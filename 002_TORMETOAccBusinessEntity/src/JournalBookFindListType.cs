/*
 * Four grouping choices, numbered 0 to 3, with no text attributes.
 */
using TORMETO.BaseFramework;

namespace TORMETO.Acc.BusinessEntity
{
    /// <summary>	グループ区分</summary>
    public enum JournalBookFindListType
    {
        Kmk = 0,

        Hojo = 1,

        Sho = 2,

        TaxClass = 3,
    }
}
