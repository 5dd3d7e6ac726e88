/*
 * Bit flags for the parts of a financial statements line, combined with bitwise OR.
 */
using System;

namespace TORMETO.Acc.BusinessEntity
{
    [Flags]
    public enum FinancialStatementsLineFlags
    {
        None = 0x0,
        Kmk = 0x1,
        Money1 = 0x2,
        Money2 = 0x4,
        Money3 = 0x8,
        Remark = 0x10,
        /// <summary>
        /// All is 0x1F, that is 1|2|4|8|0x10, every part set.
        /// </summary>
        All = 0x1F
    }
}
