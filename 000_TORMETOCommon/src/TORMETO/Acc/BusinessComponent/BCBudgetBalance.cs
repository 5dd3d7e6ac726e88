/*
 * Computes the remaining budget for the debit and credit accounts of one selected line of a slip
 * being entered. Budget and posted amounts are summed through DABudgetBalance from the company's
 * start date to the slip date. The slip's own lines are added when IsInSlip is set, and the credit
 * side's sign is reversed so that both sides read as budget minus use.
 */
using TORMETO.Acc.BusinessEntity;
using TORMETO.Acc.DataAccess;
using TORMETO.BaseFramework;
using TORMETO.BaseFramework.BusinessComponent;

namespace TORMETO.Acc.BusinessComponent
{
    /// <summary>
    /// [予算残] のビジネス コンポーネントです。伝票の選択行の借方・貸方科目について、期首から伝票日付までの
    /// 予算額と実績額（表示中伝票を含めるときはその伝票の金額も）から予算残を求めます。
    /// </summary>
    public class BCBudgetBalance : BusinessComponentBase
    {
        /// <summary>選択行の予算残を集計します。</summary>
        public virtual BusinessEntityResult<BEBudgetBalance> Calculate(BEBudgetBalanceCondition condition)
        {
            var result = new BusinessEntityResult<BEBudgetBalance>();
            BEInputSlip slip = condition.ModifiedSlip;
            BEInputSlipData data = slip.DataList[condition.SelectedLine - 1];
            IntDate from = condition.Comp.StartDate;
            // A slip without a date is measured up to the end of the period.
            IntDate to = slip.Header.Date.IsEmpty() ? condition.Comp.EndDate : slip.Header.Date;
            OpenDataSession(SessionBehavior.OpenIfNot);
            var da = new DABudgetBalance();
            var balance = new BEBudgetBalance { ToDate = to, MgrId = slip.Header.MgrId };
            // A side whose account Id is 0 is left unset in the result.
            if (data.DrKmkId != 0)
            {
                balance.DrKmkId = data.DrKmkId;
                balance.DrBudgetMoney = da.SumBudgetMoney(data.DrKmkId, from, to);
                balance.DrMoney = da.SumJournalMoney(data.DrKmkId, from, to, slip.Header.Id, condition.IsInTax)
                    + (condition.IsInSlip ? MoneyInSlip(slip, data.DrKmkId, condition.IsInTax) : 0);
                // Example: a budget of 1000, journal 300 and 50 from the slip leave 650.
                balance.DrBudgetBalance = balance.DrBudgetMoney - balance.DrMoney;
            }
            if (data.CrKmkId != 0)
            {
                // 貸方は貸方－借方で表します。
                balance.CrKmkId = data.CrKmkId;
                // Both figures are negated, so -800 from the sum becomes 800. MoneyInSlip's
                // debit-minus-credit total is negated in the same way.
                balance.CrBudgetMoney = -da.SumBudgetMoney(data.CrKmkId, from, to);
                balance.CrMoney = -(da.SumJournalMoney(data.CrKmkId, from, to, slip.Header.Id, condition.IsInTax)
                    + (condition.IsInSlip ? MoneyInSlip(slip, data.CrKmkId, condition.IsInTax) : 0));
                balance.CrBudgetBalance = balance.CrBudgetMoney - balance.CrMoney;
            }
            CloseSession();
            result.Target = balance;
            return result;
        }

        /// <summary>伝票の中の科目の金額（借方－貸方。税込のときは消費税額を含めます）</summary>
        private static decimal MoneyInSlip(BEInputSlip slip, int kmkId, bool inTax)
        {
            decimal money = 0;
            foreach (BEInputSlipData line in slip.DataList)
            {
                // A line can hit the account on both sides and then counts both ways. Example:
                // debit 100 with tax 10 and credit 40 give 70 with tax included and 60 without.
                if (line.DrKmkId == kmkId) money += line.DrMoney + (inTax ? line.DrTaxMoney : 0);
                if (line.CrKmkId == kmkId) money -= line.CrMoney + (inTax ? line.CrTaxMoney : 0);
            }
            return money;
        }
    }
}
