/*
 * Flags for balance calculation. ZenZan | Occur gives 3, and Zensho and Current are aliases of 1
 * and 2.
 */
using System;

namespace TORMETO.Acc.BusinessEntity {
    [Flags]
    public enum CalcTypeForZanCalcFlags {
        ZenZan = 0x1,
        Occur = 0x2,
        Zensho = ZenZan,
        // A280 の名前（別名・別の版の値）
        Current = Occur,
    }
}
