/*
 * Sort-order flags that pair one key bit (BudgetKind, BudgetDate or InputDate) with one direction
 * bit (Asc or Desc).
 */
using System;

namespace TORMETO.Acc.BusinessEntity {
    /// <summary>
    /// 整列方法
    /// </summary>
    [Flags]
    public enum BudgetSortOrderTypeFlags {

        /// <summary>収支</summary>
        BudgetKind = 0x00000001,
        /// <summary>予算日</summary>
        BudgetDate = 0x00000002,
        /// <summary>登録日</summary>
        InputDate = 0x00000004,
        /// <summary>昇順</summary>
        Asc = 0x00000008,
        /// <summary>降順</summary>
        Desc = 0x00000010,
        /// <summary>
        /// Each combined member ORs a key with a direction; for example, DateDesc_CountDesc is 0x2
        /// | 0x10 = 0x12. Test for a part with a bitwise AND, such as (value &amp; Desc) != 0.
        /// </summary>
        CountAsc_DateAsc = BudgetKind | Asc,
        CountDesc_DateDesc = BudgetKind | Desc,
        DateAsc_CountAsc = BudgetDate | Asc,
        DateDesc_CountDesc = BudgetDate | Desc,
        InputDateAsc_CountAsc = InputDate | Asc,
        InputDateDesc_CountDesc = InputDate | Desc,
    }

}
