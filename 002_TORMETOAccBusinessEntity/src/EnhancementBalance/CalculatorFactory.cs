/*
 * Builds the ICalculator for the balance enhancement feature by handing the financial statements
 * grouped by NpcPaperType, the inventory edits and the all-master data straight to a new
 * Calculator. The factory is static, keeps no state and does no checks of its own.
 */
namespace TORMETO.Acc.BusinessEntity.EnhancementBalance
{
    using System;
    using System.Collections.Generic;

    /// <summary>
    /// 残高拡張機能で使用するCalculatorオブジェクトのファクトリークラス
    /// </summary>
    static class CalculatorFactory
    {
        /// <summary>
        ///  Calculatorオブジェクトを作成し、初期化
        /// </summary>
        ///
        /// <param name="financialStatementsDict"></param>
        /// <param name="inventoryEdits"></param>
        /// <param name="allMaster"></param>
        /// <returns></returns>
        /// <exception cref="System.ArgumentNullException">
        /// 引数がnullの場合にスローされます。
        /// </exception>
        public static ICalculator Create(IReadOnlyDictionary<NpcPaperType, List<BEFinancialStatements>> financialStatementsDict, IEnumerable<BEInventoryEdit> inventoryEdits, BENpcBasicAllMaster allMaster)
        {
            // The three arguments are passed through unchanged and in the same order.
            return new Calculator(financialStatementsDict, inventoryEdits, allMaster);
        }
    }
}
