/*
 * Represents one row of the trial-balance family of reports. It holds the prior balance, debit,
 * credit, closing balance and three budget parts (initial, revision, diversion). ProgramType
 * selects the column layout, and GetMoney, HasMoney, GetRatio, HasRatio and Is0Yen all switch on
 * it. The budget total is always FirstBudget + RevisionBudget + DivertBudget, and the remaining
 * budget is that total minus Zan. An unrecognised ProgramType makes every switch throw a
 * TormetoException. TransferMoney copies only the amounts from another row of the same class.
 */
using System;
using System.Collections.Generic;
using TORMETO.BaseFramework;

namespace TORMETO.Acc.BusinessEntity
{
    /// <summary>
    /// 合計残高試算表ビジネス エンティティ クラスです。
    /// <remarks>
    /// このクラスは コード ジェネレータ により生成されました。
    /// </remarks>
    /// </summary>
    [Serializable]
    public class BETrialBalance : BETrialBalanceBase
    {
        [ToStringParameter()]
        public decimal ZenZan { get; set; }

        [ToStringParameter()]
        public decimal DrMoney { get; set; }

        [ToStringParameter()]
        public decimal CrMoney { get; set; }

        [ToStringParameter()]
        public decimal Zan { get; set; }

        [ToStringParameter()]
        public decimal FirstBudget { get; set; }

        [ToStringParameter()]
        public decimal RevisionBudget { get; set; }

        [ToStringParameter()]
        public decimal DivertBudget { get; set; }

        [ToStringParameter()]
        public TrialBalanceType ProgramType { get; set; }

        public override string GetInvalidMessage()
        {
            return string.Empty;
        }

        public override bool Validate()
        {
            return true;
        }

        /// <summary>指定した合計残高試算表を自分自身にコピーを行います。</summary>
        /// <param name="obj">コピー先の合計残高試算表</param>
        public void CopyTo(BETrialBalance obj)
        {
            base.CopyTo(obj);
        }

        /// <summary>自分自身の合計残高試算表のコピーを作成します。</summary>
        new public BETrialBalance Clone()
        {
            return (BETrialBalance)base.Clone();
        }

        /// <summary>
        /// Maps a column index to a stored field or a derived sum for the current ProgramType. An
        /// index outside the layout returns 0 rather than throwing. Example for Budget: FirstBudget
        /// 100, RevisionBudget 20, DivertBudget -10 and Zan 70 give 110 at index 4 and 40 at index
        /// 5.
        /// </summary>
        public override decimal GetMoney(int moneyColumnIndex)
        {
            switch (this.ProgramType)
            {
                // These two types share the four-column layout: prior balance, debit, credit,
                // balance.
                case TrialBalanceType.TrialBalance:
                case TrialBalanceType.Rem:
                    if (moneyColumnIndex == 0)
                        return this.ZenZan;

                    if (moneyColumnIndex == 1)
                        return this.DrMoney;

                    if (moneyColumnIndex == 2)
                        return this.CrMoney;

                    if (moneyColumnIndex == 3)
                        return this.Zan;

                    return 0;

                // Uses the four trial-balance columns followed by two budget columns: the budget
                // total and the remaining budget.
                case TrialBalanceType.Budget:
                    if (moneyColumnIndex == 0)
                        return this.ZenZan;

                    if (moneyColumnIndex == 1)
                        return this.DrMoney;

                    if (moneyColumnIndex == 2)
                        return this.CrMoney;

                    if (moneyColumnIndex == 3)
                        return this.Zan;

                    if (moneyColumnIndex == 4) // 予算金額
                        return this.FirstBudget + this.RevisionBudget + this.DivertBudget;

                    if (moneyColumnIndex == 5) // 予算残高
                        return this.FirstBudget + this.RevisionBudget + this.DivertBudget - this.Zan;

                    return 0;

                // The monthly report uses three columns: budget total, amount used (Zan) and
                // remaining. Its ratio sits at index 3, just past the last money column.
                case TrialBalanceType.BudgetMonthlyReport:
                case TrialBalanceType.UkagaiBudgetMonthlyReport:

                    if (moneyColumnIndex == 0)
                        return this.FirstBudget + this.RevisionBudget + this.DivertBudget;

                    if (moneyColumnIndex == 1)
                        return this.Zan;

                    if (moneyColumnIndex == 2) // 予算残高
                        return this.FirstBudget + this.RevisionBudget + this.DivertBudget - this.Zan;

                    return 0;

                // The trends report lists the three budget parts separately (0–2), then the total,
                // the amount used and the remaining budget. Its ratio sits at index 6.
                case TrialBalanceType.BudgetTrendsMonthlyReport:

                    if (moneyColumnIndex == 0)
                        return this.FirstBudget;

                    if (moneyColumnIndex == 1)
                        return this.RevisionBudget;

                    if (moneyColumnIndex == 2)
                        return this.DivertBudget;

                    if (moneyColumnIndex == 3) // 予算金額
                        return this.FirstBudget + this.RevisionBudget + this.DivertBudget;

                    if (moneyColumnIndex == 4) // 消化額
                        return this.Zan;

                    if (moneyColumnIndex == 5) // 残高
                        return this.FirstBudget + this.RevisionBudget + this.DivertBudget - this.Zan;

                    return 0;

                default:
                    throw new TormetoException("想定していない試算表処理タイプが設定されています。");
            }
        }

        /// <summary>
        /// Returns the amount used as a percentage of the budget total. Example: Zan 70 with a
        /// total of 140 gives 50. Only index 3 on the monthly reports and index 6 on the trends
        /// report produce a value; every other case returns 0.
        /// </summary>
        public override decimal GetRatio(int moneyColumnIndex)
        {
            decimal budgetMoney = this.FirstBudget + this.RevisionBudget + this.DivertBudget;

            // Returning early on a zero total prevents the division below from throwing
            // DivideByZeroException.
            if (budgetMoney == 0)
                return 0;

            if (this.ProgramType == TrialBalanceType.BudgetMonthlyReport || this.ProgramType == TrialBalanceType.UkagaiBudgetMonthlyReport)
            {
                if (moneyColumnIndex == 3)
                    return Zan / budgetMoney * 100;
            }
            else if (this.ProgramType == TrialBalanceType.BudgetTrendsMonthlyReport)
            {
                if (moneyColumnIndex == 6)
                    return Zan / budgetMoney * 100;
            }

            return 0;
        }

        /// <summary>
        /// Rows whose display type is neither Kmk nor Calculation never show money. For those two
        /// types, the ranges below match exactly the indexes that GetMoney maps to a field.
        /// </summary>
        public override bool HasMoney(int moneyColumnIndex)
        {
            if (base.DisplayItemType != BusinessEntity.DisplayItemType.Kmk &&
                base.DisplayItemType != BusinessEntity.DisplayItemType.Calculation)
                return false;

            switch (this.ProgramType)
            {
                case TrialBalanceType.TrialBalance:
                case TrialBalanceType.Rem:
                    if (0 <= moneyColumnIndex && moneyColumnIndex <= 3)
                        return true;
                    else
                        return false;

                case TrialBalanceType.Budget:
                    if (0 <= moneyColumnIndex && moneyColumnIndex <= 5)
                        return true;
                    else
                        return false;

                case TrialBalanceType.BudgetMonthlyReport:
                case TrialBalanceType.UkagaiBudgetMonthlyReport:
                    if (0 <= moneyColumnIndex && moneyColumnIndex <= 2)
                        return true;
                    else
                        return false;

                case TrialBalanceType.BudgetTrendsMonthlyReport:
                    if (0 <= moneyColumnIndex && moneyColumnIndex <= 5)
                        return true;
                    else
                        return false;

                default:
                    throw new TormetoException("想定していない試算表処理タイプが設定されています。");
            }
        }

        /// <remarks>科目の消化率を出力していいか（3回線ではない、かつ、予算比較表では出力しない）</remarks>
        public override bool HasRatio(int moneyColumnIndex)
        {
            // Uses the same display-type filter as HasMoney. Ratios appear only on the two monthly
            // report layouts, at the single column that GetRatio fills.
            if (base.DisplayItemType != BusinessEntity.DisplayItemType.Kmk &&
                base.DisplayItemType != BusinessEntity.DisplayItemType.Calculation)
                return false;

            decimal budgetMoney = this.FirstBudget + this.RevisionBudget + this.DivertBudget;

            switch (this.ProgramType)
            {
                case TrialBalanceType.TrialBalance:
                case TrialBalanceType.Rem:
                case TrialBalanceType.Budget:
                    return false;

                case TrialBalanceType.BudgetMonthlyReport:
                case TrialBalanceType.UkagaiBudgetMonthlyReport:
                    if (moneyColumnIndex != 3)
                        return false;
                    // The ratio cell is shown when a budget exists or when the inherited Lock flag
                    // is set. With a zero budget, GetRatio still returns 0 for that cell.
                    return budgetMoney != 0 || this.Lock;

                case TrialBalanceType.BudgetTrendsMonthlyReport:
                    if (moneyColumnIndex != 6)
                        return false;
                    return budgetMoney != 0 || this.Lock;

                default:
                    throw new TormetoException("想定していない試算表処理タイプが設定されています。");
            }
        }

        /// <summary>
        /// Tells whether every amount relevant to the current layout is zero. For TrialBalance and
        /// Rem, the closing balance Zan is not part of the test. For Budget, the three budget parts
        /// are tested only as a sum, so 50 and -50 count as zero.
        /// </summary>
        internal override bool Is0Yen
        {
            get
            {
                switch (this.ProgramType)
                {
                    case Acc.BusinessEntity.TrialBalanceType.TrialBalance:
                    case Acc.BusinessEntity.TrialBalanceType.Rem:
                        return ZenZan == 0 && DrMoney == 0 && CrMoney == 0;

                    case Acc.BusinessEntity.TrialBalanceType.Budget:
                        decimal budgetMoney = this.FirstBudget + this.RevisionBudget + this.DivertBudget;
                        return ZenZan == 0 && DrMoney == 0 && CrMoney == 0 && budgetMoney == 0;

                    case Acc.BusinessEntity.TrialBalanceType.BudgetMonthlyReport:
                    case Acc.BusinessEntity.TrialBalanceType.UkagaiBudgetMonthlyReport:
                        // This assigns to the variable declared in the Budget case, because all
                        // switch sections share one scope.
                        budgetMoney = this.FirstBudget + this.RevisionBudget + this.DivertBudget;
                        return budgetMoney == 0 && Zan == 0;

                    case Acc.BusinessEntity.TrialBalanceType.BudgetTrendsMonthlyReport:
                        return FirstBudget == 0 && RevisionBudget == 0 && DivertBudget == 0 && Zan == 0;
                }

                // Reached only when no case above matched, because every case returns.
                throw new TormetoException("想定していない試算表の処理タイプが指定されています。");
            }
        }

        /// <summary>
        /// Treats the closing balance as positive or negative from the side given by drCrMode. The
        /// debit side negates Zan. Example: Zan -50 under Dr gives 50, so the result is true. A
        /// zero balance counts as positive in either mode.
        /// </summary>
        internal override bool IsPlusCalculation(DrCrMode drCrMode)
        {
            decimal rowSum;

            switch (drCrMode)
            {
                case DrCrMode.Dr:
                    rowSum = this.Zan * -1;
                    break;

                case DrCrMode.Cr:
                    rowSum = this.Zan;
                    break;

                default:
                    throw new TormetoException("集計対象に想定していない貸借区分が設定されています。");
            }

            return rowSum >= 0;
        }

        /// <summary>
        /// A source that is not a BETrialBalance is silently ignored. ProgramType and other
        /// non-amount properties are left as they are on this row.
        /// </summary>
        internal override void TransferMoney(BETrialBalanceBase source)
        {
            BETrialBalance trialBalance = source as BETrialBalance;

            if (trialBalance == null)
                return;

            this.ZenZan = trialBalance.ZenZan;
            this.DrMoney = trialBalance.DrMoney;
            this.CrMoney = trialBalance.CrMoney;
            this.Zan = trialBalance.Zan;

            this.FirstBudget = trialBalance.FirstBudget;
            this.RevisionBudget = trialBalance.RevisionBudget;
            this.DivertBudget = trialBalance.DivertBudget;
        }

        public override string DisplayEntity
        {
            get
            {
                return "合計残高試算表";
            }
        }
    }
}
