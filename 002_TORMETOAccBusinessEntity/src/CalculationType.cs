/*
 * Lists the aggregation kinds for output conditions: None, three other kinds, then one member per
 * budget. After None = 0 the members take implicit values counting upward, so Extra is 1, Normal
 * 2, Beside 3, BudgetTypeA01 is 4 and BudgetTypeA30 is 33. BudgetType.BudgetTypeA01, by contrast,
 * is 1, so the same budget differs by 3 between the two enums. Matching them by integer needs that
 * offset; matching by member name does not.
 */
namespace TORMETO.Acc.BusinessEntity
{
    /// <summary>
    /// 集計区分（出力条件の集計の種類）。表示文字列はどのファイルにもないため属性を付けず、
    /// 予算の項目は予算区分の名前で表示されます。
    /// </summary>
    public enum CalculationType
    {
        /// <summary>なし</summary>
        None = 0,

        /// <summary>
        /// Value 1. Inserting a member anywhere above the budget range shifts every later value,
        /// including all budget members.
        /// </summary>
        Extra,

        /// <summary>
        /// Value 2.
        /// </summary>
        Normal,

        /// <summary>
        /// Value 3, the last member before the budget range that starts at 4.
        /// </summary>
        Beside,

        /// <summary>予算1（予算区分の名前で表示）</summary>
        BudgetTypeA01,

        /// <summary>予算2（予算区分の名前で表示）</summary>
        BudgetTypeA02,

        /// <summary>予算3（予算区分の名前で表示）</summary>
        BudgetTypeA03,

        /// <summary>予算4（予算区分の名前で表示）</summary>
        BudgetTypeA04,

        /// <summary>予算5（予算区分の名前で表示）</summary>
        BudgetTypeA05,

        /// <summary>予算6（予算区分の名前で表示）</summary>
        BudgetTypeA06,

        /// <summary>予算7（予算区分の名前で表示）</summary>
        BudgetTypeA07,

        /// <summary>予算8（予算区分の名前で表示）</summary>
        BudgetTypeA08,

        /// <summary>予算9（予算区分の名前で表示）</summary>
        BudgetTypeA09,

        /// <summary>予算10（予算区分の名前で表示）</summary>
        BudgetTypeA10,

        /// <summary>予算11（予算区分の名前で表示）</summary>
        BudgetTypeA11,

        /// <summary>予算12（予算区分の名前で表示）</summary>
        BudgetTypeA12,

        /// <summary>予算13（予算区分の名前で表示）</summary>
        BudgetTypeA13,

        /// <summary>予算14（予算区分の名前で表示）</summary>
        BudgetTypeA14,

        /// <summary>予算15（予算区分の名前で表示）</summary>
        BudgetTypeA15,

        /// <summary>予算16（予算区分の名前で表示）</summary>
        BudgetTypeA16,

        /// <summary>予算17（予算区分の名前で表示）</summary>
        BudgetTypeA17,

        /// <summary>予算18（予算区分の名前で表示）</summary>
        BudgetTypeA18,

        /// <summary>予算19（予算区分の名前で表示）</summary>
        BudgetTypeA19,

        /// <summary>予算20（予算区分の名前で表示）</summary>
        BudgetTypeA20,

        /// <summary>予算21（予算区分の名前で表示）</summary>
        BudgetTypeA21,

        /// <summary>予算22（予算区分の名前で表示）</summary>
        BudgetTypeA22,

        /// <summary>予算23（予算区分の名前で表示）</summary>
        BudgetTypeA23,

        /// <summary>予算24（予算区分の名前で表示）</summary>
        BudgetTypeA24,

        /// <summary>予算25（予算区分の名前で表示）</summary>
        BudgetTypeA25,

        /// <summary>予算26（予算区分の名前で表示）</summary>
        BudgetTypeA26,

        /// <summary>予算27（予算区分の名前で表示）</summary>
        BudgetTypeA27,

        /// <summary>予算28（予算区分の名前で表示）</summary>
        BudgetTypeA28,

        /// <summary>予算29（予算区分の名前で表示）</summary>
        BudgetTypeA29,

        /// <summary>予算30（予算区分の名前で表示）</summary>
        BudgetTypeA30,
    }
}
