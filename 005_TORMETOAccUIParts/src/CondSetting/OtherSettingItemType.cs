/*
 * Lists the option kinds of the other-settings group as integers numbered explicitly from 0 to 26
 * with no gaps.
 */
namespace TORMETO.Acc.UIParts.CondSetting
{
    /// <summary>
    /// その他の設定のアイテムタイプ
    /// </summary>
    public enum OtherSettingItemType
    {
        IsInTax = 0,
        /// <summary>
        /// InTaxType sits between IsInTax and IsDelLine and is the only member here whose name
        /// lacks the Is prefix.
        /// </summary>
        InTaxType = 1,
        IsDelLine = 2,
        Is0Yen = 3,
        IsJournal = 4,
        IsZan = 5,
        IsContrast = 6,
        Is5Periods = 7,
        IsCurProfit = 8,
        IsEvaluation = 9,
        IsWarrant = 10,
        IsAddress = 11,
        IsJournalCount = 12,
        IsCalcBSPrePeriodAtEndDate = 13,
        IsMonthlyInventory = 14,
        IsSeparatedShokuchi = 15,
        IsShokuchi = 16,
        IsRowZan = 17,
        IsIncludeOtherIncome = 18,
        IsHojo = 19,
        IsBu = 20,
        IsOutputTaxClass = 21,
        IsAnnotation = 22,
        IsAomuntExceptTaxClassCode00 = 23,
        Is0ForeignCurrency = 24,
        IsOutputDifference = 25,
        /// <summary>
        /// This last member is 26, so the enum has 27 members and a new one would need 27 to keep
        /// the run unbroken.
        /// </summary>
        IsOutputMoneyLastOccurrenceMonthOnword = 26
    }
}
