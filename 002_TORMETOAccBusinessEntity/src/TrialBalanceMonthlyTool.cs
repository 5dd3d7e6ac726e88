/*
 * Collects the column constants and calculations for the monthly trial balance and the monthly
 * budget-comparison report. Month keys in a row's ItemDictionary are 1-based, so GetColumnNumber
 * turns a 0-based column index into a key. The four sub-column constants describe the
 * budget-comparison layout that BETrialBalanceMonthly splits with DivRem. CalculateRatio walks
 * every row of an aggregation result and fills each month's IncreaseRatio from the preceding month
 * through CalcIncreaseRatio.
 */
using System;
using TORMETO.BaseFramework;

namespace TORMETO.Acc.BusinessEntity
{
    /// <summary>
    /// 月次推移表のツールクラス
    /// </summary>
    public static class TrialBalanceMonthlyTool
    {
        #region 定数・フィールド
        /// <summary>
        /// 先頭列index
        /// </summary>
        public const int TopColumnNumber = 1;

        /// <summary>
        /// 予算値のindex
        /// </summary>
        public const int BudgetIndex = 0;

        /// <summary>
        /// 実績値のindex
        /// </summary>
        public const int MoneyIndex = 1;

        /// <summary>
        /// 予実比較のindex
        /// </summary>
        public const int DifferenceIndex = 2;

        /// <summary>
        /// 比率のindex
        /// </summary>
        public const int RatioIndex = 3;

        /// <summary>
        /// 予実比較月次報告書の列カウント数
        /// </summary>
        /// <remarks>【0】予算 【1】実績 【2】予実比較 【3】割合の計4種</remarks>
        public const int BudgetComparisonMonthlyReportColumnCount = 4;

        /// <summary>
        /// 小数点以下桁数(千・百万等の構成比の際に計算値のもとに利用)
        /// </summary>
        public const int Digits = 2;
        #endregion

        #region メソッド
        /// <summary>
        /// 列辞書のキー値を取得する
        /// </summary>
        /// <param name="columnIndex">列indexと列番号は1つ差</param>
        /// <returns>列番号</returns>
        public static int GetColumnNumber(int columnIndex)
        {
            // Index 0 becomes key 1, which is TopColumnNumber.
            return columnIndex + 1;
        }

        /// <summary>
        /// 増減比の計算
        /// </summary>
        /// <param name="biTrialBalanceMonthly">月次推移表の集計集約情報</param>
        public static void CalculateRatio(BITrialBalanceMonthlyResult biTrialBalanceMonthly)
        {
            // 予実比較月次報告書の場合は、
            // 処理を途中で抜ける
            foreach (var monthlyList in biTrialBalanceMonthly.TrialBalanceMonthlyDict.Values)
            {
                // Empty lists are skipped, and the report type is read only from the first row of
                // each list.
                if (monthlyList.Count != 0)
                {
                    if (monthlyList[0].ProgramType == TrialBalanceType.BudgetComparisonMonthlyReport)
                    {
                        // Meeting a budget-comparison list ends the whole method, so lists that
                        // come after it are not processed either.
                        return;
                    }

                    monthlyList.ForEach(monthly =>
                    {
                        // && binds tighter than ||, so rows that are neither Kmk nor Calculation
                        // are skipped, and so is any row without a dictionary.
                        if (monthly.DisplayItemType != DisplayItemType.Kmk
                         && monthly.DisplayItemType != DisplayItemType.Calculation
                         || monthly.ItemDictionary == null)
                        {
                            return;
                        }

                        // 増減比は対象の列から+1まで存在するはず
                        for (int i = TrialBalanceMonthlyTool.TopColumnNumber; i <= biTrialBalanceMonthly.LastMoneySetColumnNumber + 1; i++)
                        {
                            BETrialBalanceMonthlyItem beTrialBalanceMonthlyItemTarget;
                            // The walk stops at the first missing month, so months after a gap
                            // keep their existing IncreaseRatio.
                            if (!monthly.ItemDictionary.TryGetValue(i, out beTrialBalanceMonthlyItemTarget))
                            {
                                // キーが存在しない場合は、集計のみだと思われるので、処理を抜ける。
                                break;
                            }

                            // The first month has no predecessor and gets TopIncreaseRatio (100).
                            if (i == TrialBalanceMonthlyTool.TopColumnNumber)
                            {
                                // 一列目は増減比に100を設定
                                beTrialBalanceMonthlyItemTarget.IncreaseRatio = TrialBalanceMonthlyTool.TopIncreaseRatio;
                            }
                            else
                            {
                                // 1つ前の列を取得
                                BETrialBalanceMonthlyItem beTrialBalanceMonthlyItemBefore;
                                // Key i - 1 was found in the previous iteration, or the loop would
                                // already have stopped, so this lookup succeeds.
                                if (monthly.ItemDictionary.TryGetValue(
                                        i - 1, out beTrialBalanceMonthlyItemBefore))
                                {
                                    // 増減比計算メソッドで当月と前月の増減比を算出し設定する
                                    beTrialBalanceMonthlyItemTarget.IncreaseRatio =
                                        CalcIncreaseRatio(beTrialBalanceMonthlyItemTarget.Money, beTrialBalanceMonthlyItemBefore.Money);
                                }
                            }
                        }
                    });
                }
            }
        }

        /// <summary>
        /// 発生タイプの月次推移表用増減比取得
        /// </summary>
        /// <param name="targetMoney">算出対象の金額</param>
        /// <param name="previousMoney">対象の前月</param>
        /// <returns>増加率</returns>
        public static decimal CalcIncreaseRatio(decimal targetMoney, decimal previousMoney)
        {
            // 前月の値が0なら その月の値自体を返す
            if (previousMoney == decimal.Zero)
            {
                // With no previous amount, the current amount itself is returned: 0 then 250 gives
                // 250.
                return targetMoney;
            }

            // Percentage change against the absolute previous amount, rounded to Digits places.
            // 100 then 120 gives 20.00, and -50 then -30 gives 40.00, so a rise yields a positive
            // ratio even for negative amounts.
            return Tool.RoundOff(((targetMoney - previousMoney) * 100) / Math.Abs(previousMoney), Digits);
        }

        /// <summary>
        /// 最初の列の割合
        /// </summary>
        public const decimal TopIncreaseRatio = 100;
        #endregion
    }
}
