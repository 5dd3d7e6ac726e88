/*
 * Fills breakdown-sheet items for WAM-style data output and replaces the parent's SetMoney with
 * one that adds amounts without the sheet-type sign factors. The calculatePastMoney flag chooses
 * previous-year or current-year amounts for balance columns. Budget columns always read the
 * current budget fields, whatever budget variant was passed. Rows that are calculation items with
 * a code in YobihiCodeHashSet are forced onto the budget column, and Is0Yen and the other checks
 * still come from AnalysisSheetCalcManager.
 */
using System.Collections.Generic;
using TORMETO.BaseFramework;

namespace TORMETO.Acc.BusinessEntity
{
    /// <summary>
    /// ワム票系データ出力時に使う計算クラス
    /// </summary>
    internal class WamDataCalcManager : AnalysisSheetCalcManager
    {
        /// <summary>
        /// Matched by item code in SetMoney, and only for rows that are calculation items.
        /// </summary>
        private static readonly HashSet<string> YobihiCodeHashSet = new HashSet<string>() {
            "F0213",//予備費
            "F0214"//予備費
        };/*予備費項目(差額を翌年度に繰り越すなどの処理を行うため差異が発生し、整合性が取れなくなる恐れがある項目)は、強制的に予算を使用することで整合性を保たせる。*/
        
        /// <summary>
        /// 計算状態
        /// </summary>
        private readonly bool m_CalculatePastMoney;
        
        /// <summary>
        /// The budget variant still goes to the base class, where Is0Yen uses it.
        /// </summary>
        public WamDataCalcManager(BEFinancialStatementsHeader header, BudgetAnalysisSheet budgetAnalysisSheet, bool calculatePastMoney) : base(header, budgetAnalysisSheet)
        {
            m_CalculatePastMoney = calculatePastMoney;
        }

        protected override void SetMoney(BEAnalysisSheet financialStatements,
            FinancialStatementsCalcInfo calcInfo,
                FinancialStatementsMoneyColumnType moneyColumnType,
                    bool isPlusValue)
        {
            BEAnalysisSheetItem analysisSheetItem;
            if (!financialStatements.ItemDictionary.TryGetValue(ColumnNumber, out analysisSheetItem))
            {
                return;
            }

            //予備費項目は強制的に予算を使用
            if (FinancialStatementsTool.IsCalculationItem(financialStatements.DisplayItemType) && YobihiCodeHashSet.Contains(financialStatements.ItemCode))
            {
                 // The parameter is overwritten before the switch, so a balance column for these
                 // rows gets budget figures, and the previous-year branch is never taken for them.
                 moneyColumnType = FinancialStatementsMoneyColumnType.Budget;
            }

            // プラスかマイナスか            
            var plus = isPlusValue ? 1 : -1;

            switch (moneyColumnType)
            {
                case FinancialStatementsMoneyColumnType.Zan:
                    {
                        //通常出力の場合
                        if(!m_CalculatePastMoney)
                        {
                            // 残高金額
                            analysisSheetItem.BaseMoney += calcInfo.Zan * plus;

                            // 通常内部取引金額をセットする
                            analysisSheetItem.InTranEliminationMgrMoney += calcInfo.InTranJournalMgr * plus;
                            analysisSheetItem.InTranEliminationBuGroupMoney += calcInfo.InTranJournalBuGroup * plus;
                            analysisSheetItem.InTranEliminationBuMoney += calcInfo.InTranJournalBu * plus;
                        
                            // Leaves the switch here, so the previous-year additions below run
                            // only when calculatePastMoney is true.
                            break;
                        }

                        // 前年度金額
                        analysisSheetItem.BaseMoney += calcInfo.PreviousZan * plus;

                        // 前年度内部取引金額をセットする
                        analysisSheetItem.InTranEliminationMgrMoney += calcInfo.PreviousInTranJournalMgr * plus;
                        analysisSheetItem.InTranEliminationBuGroupMoney += calcInfo.PreviousInTranJournalBuGroup * plus;
                        analysisSheetItem.InTranEliminationBuMoney += calcInfo.PreviousInTranJournalBu * plus;
                        
                        break;
                    }
                // Reads Budget and the InTranBudget parts whatever the budget variant; next-year
                // and budget-minus-balance figures are not used here. Example: Budget 500 with
                // isPlusValue false subtracts 500 from BaseMoney.
                case FinancialStatementsMoneyColumnType.Budget:
                    {
                        // 予算金額
                        analysisSheetItem.BaseMoney += calcInfo.Budget * plus;

                        // 予算用内部取引金額をセットする
                        analysisSheetItem.InTranEliminationMgrMoney += calcInfo.InTranBudgetMgr * plus;
                        analysisSheetItem.InTranEliminationBuGroupMoney += calcInfo.InTranBudgetBuGroup * plus;
                        analysisSheetItem.InTranEliminationBuMoney += calcInfo.InTranBudgetBu * plus;
                    }
                    break;
                default:
                    // Only Zan and Budget are handled, as in the parent class.
                    throw new TormetoException("内訳表に想定していない金額列タイプが設定されています。");
            }
        }
    }
}
