/*
 * Lists the allocation bases. Values 0 to 9 each carry display text through EnumFieldText. The
 * long tail of aliases maps other names onto those same numbers, so any alias compares equal to
 * its target. Budget is the only member that adds a new number, 4000, and it sits well outside the
 * 0–9 range.
 */
namespace TORMETO.Acc.BusinessEntity
{
    using TORMETO.BaseFramework;

    /// <summary>
    /// 配賦区分
    /// </summary>
    public enum AllocationBasis
    {
        /// <summary>
        /// 配賦率入力
        /// </summary>
        [EnumFieldText("配賦率入力")]
        Manual = 0,

        /// <summary>
        /// 科目実績配賦(残高)
        /// </summary>
        [EnumFieldText("科目実績配賦(残高)")]
        Kmk = 1,

        /// <summary>
        /// 集計科目実績配賦(残高)
        /// </summary>
        [EnumFieldText("集計科目実績配賦(残高)")]
        CalculationKmk = 2,

        /// <summary>
        /// 科目実績配賦(発生)
        /// </summary>
        [EnumFieldText("科目実績配賦(発生)")]
        KmkOccurred = 3,

        /// <summary>
        /// 集計科目実績配賦(発生)
        /// </summary>
        [EnumFieldText("集計科目実績配賦(発生)")]
        CalculationKmkOccurred = 4,

        /// <summary>
        /// 科目実績配賦(残高)(金額を使用する)
        /// </summary>
        [EnumFieldText("科目実績配賦(残高)(金額を使用する)")]
        KmkMoney = 5,

        /// <summary>
        /// 集計科目実績配賦(残高)(金額を使用する)
        /// </summary>
        [EnumFieldText("集計科目実績配賦(残高)(金額を使用する)")]
        CalculationKmkMoney = 6,

        /// <summary>
        /// 科目実績配賦(発生)(金額を使用する)
        /// </summary>
        [EnumFieldText("科目実績配賦(発生)(金額を使用する)")]
        KmkOccurredMoney = 7,

        /// <summary>
        /// 集計科目実績配賦(発生)(金額を使用する)
        /// </summary>
        [EnumFieldText("集計科目実績配賦(発生)(金額を使用する)")]
        CalculationKmkOccurredMoney = 8,

        /// <summary>
        /// 固定値
        /// </summary>
        [EnumFieldText("固定値")]
        Fixedvalue = 9,
        /// <summary>
        /// Several names share each underlying value, so ToString or Enum.GetName on a value such
        /// as 0 may return any of its names rather than Manual. Display code should rely on
        /// EnumFieldText or the numeric value.
        /// </summary>
        none = Manual,
        // 他の版の名前
        None = Manual, T_YearlyEndRatio_BS = Kmk, T_YearlyEndRatio_PL = CalculationKmk, YearlyEndRatio_BS = KmkOccurred, YearlyEndRatio_PL = CalculationKmkOccurred, T_YearlyEndMoney_BS = KmkMoney, T_YearlyEndMoney_PL = CalculationKmkMoney, YearlyEndMoney_BS = KmkOccurredMoney, YearlyEndMoney_PL = CalculationKmkOccurredMoney,
        // 他の版の名前
        ByAmount = Manual, ByRatio = Kmk, KmkSum = Manual, KbnValue = Kmk, MannualAllocation = Manual, ManualInputOnly = Manual, ResultRatio = Kmk, AccountKmkBalance = Kmk, Ratio = Manual, ResultSettlementMonth = Kmk,
        // 配賦パターン (A160) の名前: なし/配賦先計上額 = 配賦率入力、科目実績/補助・セグメント実績 = 科目実績配賦、*集計 = 集計科目実績配賦
        KmkSouJi = Manual, Empty = Manual, なし = Manual, DestinationCostAmount = Manual, Bu = Manual,
        /// <summary>
        /// Calc and Amount both map to Kmk (1). The SouJi names spread over KmkOccurred (3),
        /// KmkMoney (5) and KmkOccurredMoney (7).
        /// </summary>
        Calc = Kmk, Amount = Kmk, HojoSouJi = KmkOccurred, SegSouJi1 = KmkMoney, SegSouJi2 = KmkOccurredMoney,
        /// <summary>
        /// The Shukei and Shuukei aliases land on the calculation values 2, 4, 6 and 8. Each is one
        /// above the matching non-calculation value (1, 3, 5, 7).
        /// </summary>
        KmkShukei = CalculationKmk, HojoShuukei = CalculationKmkOccurred, Seg1Shuukei = CalculationKmkMoney, Seg2Shuukei = CalculationKmkOccurredMoney,
        // N210 の名前（別名・別の版の値）
        /// <summary>予算基準</summary>
        [EnumFieldText("予算基準")]
        Budget = 4000,
        /// <summary>
        /// Estimation equals Budget (4000), while Result and Non fall back to the existing values 1
        /// and 0.
        /// </summary>
        Estimation = Budget, Result = Kmk, Non = Manual,
        // A280 の名前（別名・別の版の値）
        Direct = Manual, NotAllocation = Manual,
    }
}
