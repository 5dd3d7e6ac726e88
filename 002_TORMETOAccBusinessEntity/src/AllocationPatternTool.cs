/*
 * Classifies the AllocationBasis values used by sundry allocation patterns along three independent
 * axes. The axes are: whether the basis names an account or an aggregation item, whether it is an
 * Occurred variant, and whether it splits by ratio or by money amount. Each predicate is a fixed
 * membership test over four of the eight named values, so callers can combine them. Any other
 * value makes every predicate return false.
 */
namespace TORMETO.Acc.BusinessEntity
{
    /// <summary>
    /// 諸口振分パターンの各項目にまつわるツールへの拡張メソッド集
    /// </summary>
    public static class AllocationPatternTool
    {
        /// <summary>
        /// 引数に指定された按分基準の科目と科目ができるだけ一致するように処理を行う必要がある場合かを調べます。
        /// </summary>
        /// <param name="allocationBasis">按分基準</param>
        /// <returns>完全一致が求められる場合</returns>
        public static bool IsAllocationBasisTotal(AllocationBasis allocationBasis)
        {
            // True for the four values without Occurred in their names, whether they are account
            // or aggregation based and whether they split by ratio or by money.
            return (allocationBasis == AllocationBasis.Kmk
                    || allocationBasis == AllocationBasis.CalculationKmk
                    || allocationBasis == AllocationBasis.KmkMoney
                    || allocationBasis == AllocationBasis.CalculationKmkMoney);
        }
        
        /// <summary>
        /// 引数に指定された按分基準が科目を指定していることを調べます。
        /// </summary>
        /// <param name="allocationBasis">按分基準</param>
        /// <returns>科目の指定の場合</returns>
        public static bool IsAllocationBasisKmk(AllocationBasis allocationBasis)
        {
            // The four account-based values. Their aggregation counterparts are tested by
            // IsAllocationBasisCalculation, so the two predicates never both return true.
            switch (allocationBasis)
            {
                case AllocationBasis.Kmk:
                case AllocationBasis.KmkOccurred:
                case AllocationBasis.KmkMoney:
                case AllocationBasis.KmkOccurredMoney:
                    return true;
                default:
                    return false;
            }
        }

        /// <summary>
        /// 引数に指定された按分基準が集計項目を指定していることを調べます。
        /// </summary>
        /// <param name="allocationBasis">按分基準</param>
        /// <returns>集計項目の指定の場合</returns>
        public static bool IsAllocationBasisCalculation(AllocationBasis allocationBasis)
        {
            // The four aggregation-item values, each the Calculation-prefixed twin of a case in
            // IsAllocationBasisKmk.
            switch (allocationBasis)
            {
                case AllocationBasis.CalculationKmk:
                case AllocationBasis.CalculationKmkOccurred:
                case AllocationBasis.CalculationKmkMoney:
                case AllocationBasis.CalculationKmkOccurredMoney:
                    return true;
                default:
                    return false;
            }
        }

        /// <summary>
        /// 引数に指定された按分基準が比按分なのを調べます。
        /// </summary>
        /// <param name="allocationBasis">按分基準</param>
        /// <returns>比按分の場合</returns>
        public static bool IsAllocationBasisCalcByRatio(AllocationBasis allocationBasis)
        {
            // For the eight values, the ratio and money predicates are complementary. Example:
            // KmkOccurredMoney is false here, true in IsAllocationBasisCalcByMoney, true in
            // IsAllocationBasisKmk and false in IsAllocationBasisTotal.
            return allocationBasis == AllocationBasis.Kmk
                || allocationBasis == AllocationBasis.CalculationKmk
                || allocationBasis == AllocationBasis.KmkOccurred
                || allocationBasis == AllocationBasis.CalculationKmkOccurred;
        }

        /// <summary>
        /// 引数に指定された按分基準が金額按分なのを調べます。
        /// </summary>
        /// <param name="allocationBasis">按分基準</param>
        /// <returns>金額按分の場合</returns>
        public static bool IsAllocationBasisCalcByMoney(AllocationBasis allocationBasis)
        {
            return allocationBasis == AllocationBasis.KmkMoney
                || allocationBasis == AllocationBasis.CalculationKmkMoney
                || allocationBasis == AllocationBasis.KmkOccurredMoney
                || allocationBasis == AllocationBasis.CalculationKmkOccurredMoney;
        }
    }
}
