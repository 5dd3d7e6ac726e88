/*
 * Accumulates balance, budget and in-transaction amounts into one column of a breakdown-sheet row.
 * The CalcManager base class drives each calculation through the overrides here. ColumnNumber
 * picks the column, and AnalysisSheetType, TargetInTranType and AnalysisSheetItemType set signs
 * and how the zero test combines amounts; callers set them before a calculation runs. For budget
 * columns, the variant fixed at construction chooses current, next-year or budget-minus-balance
 * figures. Is0Yen and SetMoney use the same selection, so the zero test and the added money read
 * the same fields; an unknown column type or variant raises TormetoException.
 */
using TORMETO.BaseFramework;

namespace TORMETO.Acc.BusinessEntity
{
    /// <summary>
    /// 内訳表要素の計算クラス
    /// </summary>
    
    internal class AnalysisSheetCalcManager : CalcManager<BEAnalysisSheet>
    {
        /// <summary>
        /// Key into each row's ItemDictionary; SetMoney skips a row with no item under this number
        /// instead of creating one.
        /// </summary>
        public int ColumnNumber { get; set; }
        public AnalysisSheetType AnalysisSheetType { get; set; }
        /// <summary>
        /// This and AnalysisSheetItemType go only into BEAnalysisSheetItem.CalcMoney inside the
        /// zero test, so they change which rows count as zero, not the amounts added.
        /// </summary>
        public InTranType TargetInTranType { get; set; }
        public AnalysisSheetItemType AnalysisSheetItemType { get; set; }


        /// <summary>
        /// Read-only after construction; for budget columns it chooses between current budget,
        /// next-year budget and budget minus balance.
        /// </summary>
        private readonly BudgetAnalysisSheet m_BudgetAnalysisSheet;
        public AnalysisSheetCalcManager(BEFinancialStatementsHeader header, BudgetAnalysisSheet budgetAnalysisSheet) : base(header, isAnalysisSheet: true)
        {
            m_BudgetAnalysisSheet = budgetAnalysisSheet;
        }

        /// <summary>
        /// Returns true only when the product type is Syafuku23, the row is a calculation item and
        /// its code is F0802. In that case it also sets the row's ItemDictionary to null, so the
        /// row has no money items from then on. Every other row returns false and is left
        /// unchanged.
        /// </summary>
        protected override bool IsNoMoneyCalculation(BEAnalysisSheet calculation)
        {
            // NPC版の場合
            if (m_ProductType != NpcProductType.Syafuku23)
            {
                return false;
            }

            var displayItemType = calculation.DisplayItemType;
            // 計算項目でない場合
            if (displayItemType != FsDisplayItemType.Calculation)
            {
                return false;
            }

            var itemCode = calculation.ItemCode;
            switch (itemCode)
            {
                // NPC専用影響額計算系計算項目だった場合
                case "F0802":
                    // 項目の金額を0にして箇所をとばし、
                    // ルールを無視して再計算できないようにする
                    calculation.ItemDictionary = null;
                    return true;
            }

            return false;
        }

        /// <summary>
        /// Picks a base amount and the manager, group and unit in-transaction amounts for the
        /// column type. CalcMoney then combines them by TargetInTranType and AnalysisSheetItemType,
        /// and the row counts as zero only when the combined value is exactly 0.
        /// </summary>
        protected override bool Is0Yen(FinancialStatementsCalcInfo calcInfo,
                                               FinancialStatementsMoneyColumnType moneyColumnType)
        {
            decimal baseMoney;
            decimal inTranMgrMoney;
            decimal inTranBuGroupMoney;
            decimal inTranBuMoney;
            switch (moneyColumnType)
            {
                case FinancialStatementsMoneyColumnType.Zan:
                    {
                        baseMoney = calcInfo.Zan;
                        inTranMgrMoney = calcInfo.InTranJournalMgr;
                        inTranBuGroupMoney = calcInfo.InTranJournalBuGroup;
                        inTranBuMoney = calcInfo.InTranJournalBu;
                    }
                    break;
                case FinancialStatementsMoneyColumnType.Budget:
                    {
                        switch (m_BudgetAnalysisSheet)
                        {
                            case BudgetAnalysisSheet.Current:
                                baseMoney = calcInfo.Budget;
                                inTranMgrMoney = calcInfo.InTranBudgetMgr;
                                inTranBuGroupMoney = calcInfo.InTranBudgetBuGroup;
                                inTranBuMoney = calcInfo.InTranBudgetBu;
                                break;
                            case BudgetAnalysisSheet.Next:
                                baseMoney = calcInfo.NextBudget;
                                inTranMgrMoney = calcInfo.NextInTranBudgetMgr;
                                inTranBuGroupMoney = calcInfo.NextInTranBudgetBuGroup;
                                inTranBuMoney = calcInfo.NextInTranBudgetBu;
                                break;
                            case BudgetAnalysisSheet.CurrentZan:
                                // Budget minus actual for every figure: Budget 500 and Zan 320
                                // give a base of 180, and the in-transaction figures are
                                // differenced the same way.
                                baseMoney = calcInfo.Budget - calcInfo.Zan;
                                inTranMgrMoney = calcInfo.InTranBudgetMgr - calcInfo.InTranJournalMgr;
                                inTranBuGroupMoney = calcInfo.InTranBudgetBuGroup - calcInfo.InTranJournalBuGroup;
                                inTranBuMoney = calcInfo.InTranBudgetBu - calcInfo.InTranJournalBu;
                                break;                                
                            default:
                                throw new TormetoException("想定していない収支予算内訳表出力金額が指定されています。");
                        }
                    }
                    break;
                default:
                    throw new TormetoException("内訳表に想定していない金額列タイプが設定されています。");
            }

            // The sheet-type sign factors that SetMoney applies are not used here; the raw
            // selected amounts go to CalcMoney.
            var result = BEAnalysisSheetItem.CalcMoney(TargetInTranType, AnalysisSheetItemType,
                                                            baseMoney, inTranMgrMoney,
                                                            inTranBuGroupMoney, inTranBuMoney);

            return result == 0;
        }

        /// <summary>
        /// This row-level overload never reports zero for breakdown sheets; only the calcInfo
        /// overload above decides.
        /// </summary>
        protected override bool Is0Yen(BEAnalysisSheet financialStatements)
        {
            // 内訳表はこの処理を使わない
            return false;
        }

        /// <summary>
        /// Always false for breakdown sheets, whatever the debit/credit mode or column.
        /// </summary>
        protected override bool IsPlusCalculation(BEAnalysisSheet financialStatements,
                                                  DrCrMode drCrMode,
                                                  FinancialStatementsMoneyColumnType moneyColumnType)
        {
            // 内訳表はこの処理を使わない
            return false;
        }

        /// <summary>
        /// Adds signed amounts from calcInfo to the item at ColumnNumber, choosing fields by column
        /// type and budget variant as Is0Yen does. It uses +=, so several accounts feeding one row
        /// add up in the same item, and the item must start from its intended opening value.
        /// </summary>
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

            // プラスかマイナスか            
            var plus = isPlusValue ? 1 : -1;
            // 残高・予算の表示プラスかマイナスか（実績集計表のみ）
            var baseMoneyPlus = AnalysisSheetType == AnalysisSheetType.InTran ? 0 : 1;
            // On InTran sheets the base amount is multiplied by 0 and in-transaction amounts are
            // negated; other sheet types add both unchanged. Example: isPlusValue true on an
            // InTran sheet with Zan 1000 and InTranJournalMgr 200 adds 0 to BaseMoney and -200 to
            // InTranEliminationMgrMoney.
            var inTranMoneyPlus = AnalysisSheetType == AnalysisSheetType.InTran ? -1 : 1;
            switch (moneyColumnType)
            {
                case FinancialStatementsMoneyColumnType.Zan:
                    {
                        // 残高金額
                        analysisSheetItem.BaseMoney += calcInfo.Zan * plus * baseMoneyPlus;

                        // 通常内部取引金額をセットする
                        analysisSheetItem.InTranEliminationMgrMoney += calcInfo.InTranJournalMgr * plus * inTranMoneyPlus;
                        // Group and unit amounts follow the same sign rule as the manager amount
                        // above.
                        analysisSheetItem.InTranEliminationBuGroupMoney += calcInfo.InTranJournalBuGroup * plus * inTranMoneyPlus;
                        analysisSheetItem.InTranEliminationBuMoney += calcInfo.InTranJournalBu * plus * inTranMoneyPlus;
                    }
                    break;
                case FinancialStatementsMoneyColumnType.Budget:
                    {
                        switch (m_BudgetAnalysisSheet)
                        {
                            case BudgetAnalysisSheet.Current:
                                {
                                    // 予算金額
                                    analysisSheetItem.BaseMoney += calcInfo.Budget * plus * baseMoneyPlus;

                                    // 予算用内部取引金額をセットする
                                    analysisSheetItem.InTranEliminationMgrMoney += calcInfo.InTranBudgetMgr * plus * inTranMoneyPlus;
                                    analysisSheetItem.InTranEliminationBuGroupMoney += calcInfo.InTranBudgetBuGroup * plus * inTranMoneyPlus;
                                    analysisSheetItem.InTranEliminationBuMoney += calcInfo.InTranBudgetBu * plus * inTranMoneyPlus;
                                }
                                break;
                            case BudgetAnalysisSheet.Next:
                                {
                                    // 次年度予算金額
                                    analysisSheetItem.BaseMoney += calcInfo.NextBudget * plus * baseMoneyPlus;

                                    // 次年度予算用内部取引金額をセットする
                                    analysisSheetItem.InTranEliminationMgrMoney += calcInfo.NextInTranBudgetMgr * plus * inTranMoneyPlus;
                                    analysisSheetItem.InTranEliminationBuGroupMoney += calcInfo.NextInTranBudgetBuGroup * plus * inTranMoneyPlus;
                                    analysisSheetItem.InTranEliminationBuMoney += calcInfo.NextInTranBudgetBu * plus * inTranMoneyPlus;
                                }
                                break;                                
                            case BudgetAnalysisSheet.CurrentZan:
                                {
                                    // The difference is taken before the signs are applied: Budget
                                    // 500, Zan 320, isPlusValue false on a non-InTran sheet adds
                                    // -180.
                                    analysisSheetItem.BaseMoney += (calcInfo.Budget - calcInfo.Zan) * plus * baseMoneyPlus;

                                    analysisSheetItem.InTranEliminationMgrMoney += (calcInfo.InTranBudgetMgr - calcInfo.InTranJournalMgr) * plus * inTranMoneyPlus;
                                    analysisSheetItem.InTranEliminationBuGroupMoney += (calcInfo.InTranBudgetBuGroup - calcInfo.InTranJournalBuGroup) * plus * inTranMoneyPlus;
                                    analysisSheetItem.InTranEliminationBuMoney += (calcInfo.InTranBudgetBu - calcInfo.InTranJournalBu) * plus * inTranMoneyPlus;                                    
                                }
                                break;                                
                            default:
                                throw new TormetoException("想定していない収支予算内訳表出力金額が指定されています。");
                        }
                    }
                    break;
                default:
                    // Only Zan and Budget columns are handled; any other column type stops the
                    // calculation.
                    throw new TormetoException("内訳表に想定していない金額列タイプが設定されています。");
            }
        }
    }
}
