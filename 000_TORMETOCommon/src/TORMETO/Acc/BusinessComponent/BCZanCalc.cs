/*
 * Computes balances from registered journal lines. Calculate drops journals from excluded input
 * programs and keeps lines up to the upper date class that pass the optional account, hojo, sho
 * and mgr/bu filters. It groups them by six ids and splits each group at fromClass: earlier lines
 * give the prior balance, later lines give debit and credit totals. Sum and Signed do the per-side
 * totals.
 */
using System.Collections.Generic;
using System.Linq;
using TORMETO.Acc.BusinessEntity;
using TORMETO.Acc.DataAccess;
using TORMETO.BaseFramework;
using TORMETO.BaseFramework.BusinessComponent;

namespace TORMETO.Acc.BusinessComponent
{
    /// <summary>
    /// [残高計算] のビジネス コンポーネントです。
    /// 登録済みの仕訳から、会計区分・事業・科目・補助・小科目・税区分ごとに、集計期間・伝票区分の範囲の借方・貸方の発生額と消費税額を、
    /// 前残を求めるときは期間の前の残高（借方－貸方）を集計します。
    /// </summary>
    [SessionContext(SessionMode.SemiAuto)]
    public class BCZanCalc : BusinessComponentBase
    {
        /// <summary>条件の残高の一覧を、会計区分・事業・科目・補助・小科目・税区分の ID の順に返します。</summary>
        public virtual BusinessEntityResult<List<BEZanCalc>> Calculate(BEZanCalcCondition condition)
        {
            var result = new BusinessEntityResult<List<BEZanCalc>>();
            OpenDataSession(SessionBehavior.OpenIfNot);
            // A null or empty date opens that end of the range (int.MinValue / int.MaxValue);
            // otherwise date and journal class become one comparable DateClass.
            int fromClass = condition.CalcDateFrom == null || condition.CalcDateFrom.IsEmpty() ? int.MinValue : condition.CalcDateFrom.GetDateClass(condition.JournalClassFrom);
            int toClass = condition.CalcDateTo == null || condition.CalcDateTo.IsEmpty() ? int.MaxValue : condition.CalcDateTo.GetDateClass(condition.JournalClassTo);
            // A null list excludes nothing.
            List<InputProgramClass> excluded = condition.ExcludedInputProgramClassList ?? new List<InputProgramClass>();
            // A null or empty condition list becomes a null set, meaning no filter on that id (the
            // same holds for hojo and sho).
            HashSet<int> kmkIds = condition.KmkConditionList == null || condition.KmkConditionList.Count == 0 ? null
                : new HashSet<int>(condition.KmkConditionList.Select(kmk => kmk.KmkId));
            HashSet<int> hojoIds = condition.HojoIdList == null || condition.HojoIdList.Count == 0 ? null : new HashSet<int>(condition.HojoIdList);
            HashSet<int> shoIds = condition.ShoIdList == null || condition.ShoIdList.Count == 0 ? null : new HashSet<int>(condition.ShoIdList);
            MgrBuCondition mgrBu = condition.MgrBuCondition;

            // Only the upper bound is applied here, because lines before fromClass are still
            // needed for the prior balance. A null mgr/bu condition, or Id 0, applies no filter;
            // type Bu compares BuId and any other type MgrId.
            List<BEJournalData> dataList = new DAJournalPostgres().SelectJournal(new BEJournalHeaderCondition { State = JournalState.Registered }, false)
                .Where(journal => !excluded.Contains(journal.Header.InputProgramClass))
                .SelectMany(journal => journal.DataList)
                .Where(data => data.State == JournalState.Registered && data.DateClass <= toClass
                    && (kmkIds == null || kmkIds.Contains(data.KmkId))
                    && (hojoIds == null || hojoIds.Contains(data.HojoId))
                    && (shoIds == null || shoIds.Contains(data.ShoId))
                    && (mgrBu == null || mgrBu.Id == 0 || (mgrBu.Type == MgrBuConditionType.Bu ? data.BuId == mgrBu.Id : data.MgrId == mgrBu.Id)))
                .ToList();
            // True only when every bit of the ZenZan flag is set.
            bool withZenZan = (condition.CalcTypes & CalcTypeForZanCalcFlags.ZenZan) == CalcTypeForZanCalcFlags.ZenZan;

            // Without ZenZan, earlier lines are dropped, so prior balances are 0 and groups having
            // only earlier lines are omitted. With ZenZan, such groups appear with zero debit and
            // credit.
            result.Target = dataList
                .Where(data => withZenZan || fromClass <= data.DateClass)
                .GroupBy(data => new { data.MgrId, data.BuId, data.KmkId, data.HojoId, data.ShoId, data.TaxClassId })
                .OrderBy(group => group.Key.MgrId).ThenBy(group => group.Key.BuId).ThenBy(group => group.Key.KmkId)
                .ThenBy(group => group.Key.HojoId).ThenBy(group => group.Key.ShoId).ThenBy(group => group.Key.TaxClassId)
                .Select(group =>
                {
                    // With fromClass int.MinValue no line is earlier, so the prior balance is 0.
                    List<BEJournalData> before = group.Where(data => data.DateClass < fromClass).ToList();
                    List<BEJournalData> current = group.Where(data => fromClass <= data.DateClass).ToList();
                    // Example: prior lines debit 500 and credit 200, with debit tax 50, give
                    // ZenZanMoney 300, or 350 with IsInTax. IsInTax adds TaxMoney of every line
                    // whatever its TaxCalcMode.
                    return new BEZanCalc
                    {
                        MgrId = group.Key.MgrId, BuId = group.Key.BuId, KmkId = group.Key.KmkId,
                        HojoId = group.Key.HojoId, ShoId = group.Key.ShoId, TaxClassId = group.Key.TaxClassId,
                        ZenZanMoney = Signed(before, data => data.Money) + (condition.IsInTax ? Signed(before, data => data.TaxMoney) : 0m),
                        ZenZanTaxMoney = Signed(before, data => data.TaxMoney),
                        DrMoney = Sum(current, DrCrMode.Dr, data => data.Money) + (condition.IsInTax ? Sum(current, DrCrMode.Dr, data => data.TaxMoney) : 0m),
                        DrTaxMoney = Sum(current, DrCrMode.Dr, data => data.TaxMoney),
                        CrMoney = Sum(current, DrCrMode.Cr, data => data.Money) + (condition.IsInTax ? Sum(current, DrCrMode.Cr, data => data.TaxMoney) : 0m),
                        CrTaxMoney = Sum(current, DrCrMode.Cr, data => data.TaxMoney),
                    };
                })
                .ToList();
            return result;
        }

        /// <summary>
        /// Totals the chosen value over lines of one side; an empty set gives 0.
        /// </summary>
        private static decimal Sum(IEnumerable<BEJournalData> dataList, DrCrMode side, System.Func<BEJournalData, decimal> value)
        {
            return dataList.Where(data => data.DrCrMode == side).Sum(value);
        }

        /// <summary>借方を正、貸方を負とした合計です。</summary>
        private static decimal Signed(IEnumerable<BEJournalData> dataList, System.Func<BEJournalData, decimal> value)
        {
            // Example: debit 1000 and credit 400 give 600; more credit than debit gives a negative
            // value.
            return Sum(dataList, DrCrMode.Dr, value) - Sum(dataList, DrCrMode.Cr, value);
        }
    }
}
