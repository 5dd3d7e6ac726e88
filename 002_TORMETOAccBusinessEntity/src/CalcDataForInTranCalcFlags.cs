/*
 * Flags that select journal data and adjustment data; Journal | Adjust is 3, and there is no named
 * zero value.
 */
using System;

namespace TORMETO.Acc.BusinessEntity {
    [Flags]
    public enum CalcDataForInTranCalcFlags {
        Journal = 0x1,
        Adjust = 0x2
    }
}
