/*
 * Computes trial balance amounts per row and column from registered journal lines.
 * CalculateRowListOutput rejects calculation rows before touching data, then opens the data
 * session and loads the journals once, keeping lines in the date-class range. For each row it
 * picks the matching lines and gets the account's balance side from GetKmkSide. For each column it
 * sums those lines, positive when on that side. The filtered line list is shared by every row and
 * column, so journals are read only once per call.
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
    /// [試算表の行の集計] のビジネス コンポーネントです。
    /// 科目（補助・小科目）の行について、会計区分・事業の列ごとに、集計期間・伝票区分の範囲の登録済みの仕訳の発生額
    /// （科目の貸借区分の側を正、税込なら外税の消費税額を含む）を求めます。
    /// </summary>
    [SessionContext(SessionMode.SemiAuto)]
    public class BCTrialBalanceList : BusinessComponentBase
    {
        /// <summary>
        /// Identifies this component in the error code built by ErrorCode.GetErrorCodeString.
        /// </summary>
        private const string Code = "BCTBL";

        /// <summary>
        /// 行 rows ごとに、列 pageEntries（ColumnNumber をキー）の金額を持つ試算表の行を返します。
        /// 集計項目（CalculationCode）の行は、試算表パターンの計算式を持たないので集計できず、エラーで返します。
        /// </summary>
        public virtual BusinessEntityResult<List<BETrialBalanceList>> CalculateRowListOutput(int trialBalanceHeaderId, BEAccCondition condition,
            List<KmkCalculationRowEntry> rows, List<MgrBuPageEntry> pageEntries)
        {
            var result = new BusinessEntityResult<List<BETrialBalanceList>> { Target = new List<BETrialBalanceList>() };
            // Runs before any data access, so one row with a CalculationCode fails the whole call
            // with an empty Target list.
            if (rows.Any(row => !string.IsNullOrEmpty(row.CalculationCode)))
            {
                result.Status = BusinessStatus.Error;
                result.ErrorCode = ErrorCode.GetErrorCodeString(FunctionType.Calc, ErrorType.NotUpdate, Code);
                result.ErrorMessage = "集計項目の実績は集計できません。科目の実績を指定してください。";
                return result;
            }
            OpenDataSession(SessionBehavior.OpenIfNot);
            var headerCondition = new BEJournalHeaderCondition { State = JournalState.Registered };
            // A null or empty start date gives int.MinValue, so the range has no lower bound
            // (toClass uses int.MaxValue the same way). Otherwise the date and journal class
            // become one DateClass value that can be compared.
            int fromClass = condition.CalcDateFrom == null || condition.CalcDateFrom.IsEmpty() ? int.MinValue : condition.CalcDateFrom.GetDateClass(condition.JournalClassFrom);
            int toClass = condition.CalcDateTo == null || condition.CalcDateTo.IsEmpty() ? int.MaxValue : condition.CalcDateTo.GetDateClass(condition.JournalClassTo);
            // Only registered journals are read; each line is filtered again by its own State and
            // by the inclusive range fromClass..toClass.
            List<BEJournalData> dataList = new DAJournalPostgres().SelectJournal(headerCondition, false)
                .SelectMany(journal => journal.DataList)
                .Where(data => data.State == JournalState.Registered && fromClass <= data.DateClass && data.DateClass <= toClass)
                .ToList();
            // A null OtherCondition counts as tax-excluded.
            bool isInTax = condition.OtherCondition != null && condition.OtherCondition.IsInTax;

            foreach (KmkCalculationRowEntry row in rows)
            {
                var line = new BETrialBalanceList { ItemDictionary = new Dictionary<int, BETrialBalanceListItem>() };
                // A nonzero HojoId matches a line by either its HojoId or its ShoId, so one id
                // field serves both kinds of row. With HojoId 0 the row takes every line of its
                // KmkId.
                List<BEJournalData> rowData = dataList.Where(data => row.HojoId != 0
                    ? data.HojoId == row.HojoId || data.ShoId == row.HojoId
                    : data.KmkId == row.KmkId).ToList();
                // Resolved once per row, not per column, because the side depends only on the
                // row's account.
                DrCrMode kmkSide = this.GetKmkSide(row, rowData);
                foreach (MgrBuPageEntry entry in pageEntries)
                {
                    MgrBuCondition column = entry.MgrBuCondition;
                    // A null column condition takes all of the row's lines. The Bu type compares
                    // BuId and any other type compares MgrId.
                    decimal money = rowData
                        .Where(data => column == null || (column.Type == MgrBuConditionType.Bu ? data.BuId == column.Id : data.MgrId == column.Id))
                        .Sum(data =>
                        {
                            // Example: Money 1000, TaxMoney 100, TaxCalcMode Out, isInTax true
                            // gives 1100, or -1100 when the line is on the side opposite the
                            // account.
                            decimal amount = data.Money + (isInTax && data.TaxCalcMode == TaxCalcMode.Out ? data.TaxMoney : 0m);
                            return data.DrCrMode == kmkSide ? amount : -amount;
                        });
                    // A duplicate ColumnNumber overwrites the earlier column's value.
                    line.ItemDictionary[entry.ColumnNumber] = new BETrialBalanceListItem { ItemType = entry.PageEntryType, Money = money };
                }
                result.Target.Add(line);
            }
            return result;
        }

        /// <summary>行の科目の貸借区分（残高が増える側）です。科目がわからなければ借方です。</summary>
        private DrCrMode GetKmkSide(KmkCalculationRowEntry row, List<BEJournalData> rowData)
        {
            // A row without KmkId falls back to the KmkId of its first matched line; with no lines
            // this is 0 and the side is debit.
            int kmkId = row.KmkId != 0 ? row.KmkId : rowData.Select(data => data.KmkId).FirstOrDefault();
            if (kmkId == 0)
            {
                return DrCrMode.Dr;
            }
            // One master lookup per row; a missing account, or any side other than Cr, gives
            // debit.
            BEKmk kmk = new DAKmk().SelectJoinKmk(new BEKmkCondition { Id = kmkId, IdOperator = WhereQueryOperator.Equal }).FirstOrDefault();
            return kmk != null && kmk.DrCrMode == DrCrMode.Cr ? DrCrMode.Cr : DrCrMode.Dr;
        }
    }
}
