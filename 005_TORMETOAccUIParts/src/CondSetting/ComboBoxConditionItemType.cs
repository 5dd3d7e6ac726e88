/*
 * Names the item kinds a combo-box condition can hold; every member but OutputFormat takes its
 * number from its position, counting from 0.
 */
namespace TORMETO.Acc.UIParts.CondSetting
{
    /// <summary>
    /// コンボボックスのアイテムタイプ
    /// </summary>
    public enum ComboBoxConditionItemType
    {
        /// <summary>
        /// TBPattern is 0 and each following member adds 1.
        /// </summary>
        TBPattern,
        ApproveUser,
        InputUser,
        BudgetType,
        MonetaryUnitType,
        InputProgramClass,
        BusinessType,
        FormatSetting,
        CloseDay,
        PaymentDay,
        Bank,
        InputModule,
        KSPattern,
        ApprovedRank,
        CalculationType1,
        CalculationType2,
        FractionRoundType,
        JournalClass,
        /// <summary>
        /// None is 18, not -1, and UnapprovedRank after it is 19, so inserting a member above
        /// shifts both.
        /// </summary>
        None,

        /// <summary>
        /// 未承認ランク
        /// </summary>
        UnapprovedRank,
        // NH30 の名前（別名・別の版の値）
        OutputFormat = 5000,
    }
}
