/*
 * Journal elimination kinds: journal data 0 and budget data 1, plus aliases that reuse those two
 * values; only Sub holds a value of its own, 5000.
 */
using TORMETO.BaseFramework;

namespace TORMETO.Acc.BusinessEntity
{
    /// <summary>
    /// 　消去仕訳種別
    /// </summary>
    public enum InTranKind
    {
        /// <summary>	仕訳データ</summary>
        [EnumFieldTextAttribute("仕訳データ")]
        JournalData = 0,
        /// <summary>	予算データ</summary>
        [EnumFieldTextAttribute("予算データ")]
        BudgetData = 1,
        Journal = JournalData,
        Budget = BudgetData,
        // NH30 の名前（別名・別の版の値）
        Normal = JournalData,
        Accounting = JournalData,
        Yosan = BudgetData,
        Sub = 5000,
    }
}
