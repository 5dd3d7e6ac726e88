/*
 * Reads general-ledger journal lines, budget lines and cash-flow rows from the database and turns
 * each result row into business entities. The public methods SelectData, SelectCFData and
 * SelectBreakdownOfSundry cut the incoming id list into chunks and call a private core method once
 * per chunk. Each core method builds one SQL text, sometimes a UNION of a journal part and a
 * second part, and gathers its parameters through WhereQueryBuilder. It then runs the text with
 * Database.ExecuteReader and maps every row with a reader helper. Row mapping reads columns by
 * position, so it must stay in step with the column order of the select-part builders. No state is
 * kept between calls, and each core creates its own Database.
 */
namespace TORMETO.Acc.DataAccess
{
    using TORMETO.Acc.BusinessEntity;
    using TORMETO.BaseFramework;
    using TORMETO.BaseFramework.DB;
    using System;
    using System.Collections.Generic;
    using System.Data;
    using System.Data.Common;
    using System.Linq;
    using System.Text;

    internal partial class DAGeneralLedger : ContextBoundObject
    {
        /// <summary>
        /// Builds one cash-flow detail from the current reader row. Journal data and header columns
        /// are read strictly by position, so the select text must list them in exactly this order.
        /// When getBreakdownOfSundry is true, one extra leading column holds the parent sundry
        /// journal id and every later position shifts by one. Cash-flow columns are looked up by
        /// name, so that shift does not affect them. Nullable columns go through the
        /// TableGateway.FromDB helpers, while the others use the typed getters directly.
        /// </summary>
        protected BEGeneralLedgerCashFlowDetail CreateCFDataFromReader(IDataReader reader, bool getBreakdownOfSundry)
        {
            BEGeneralLedgerCashFlowDetail detail = new BEGeneralLedgerCashFlowDetail();
            int ordinal = 0;
            if (getBreakdownOfSundry)
            {
                detail.beGeneralLedgerData.ParentSundryJounalId = reader.GetInt32(ordinal++);
            }
            detail.beGeneralLedgerData.JournalHeaderId = reader.GetInt32(ordinal++);
            detail.beGeneralLedgerData.JournalDataId = reader.GetInt32(ordinal++);
            detail.beGeneralLedgerData.BudgetDate = (IntDate)reader.GetInt32(ordinal++);
            detail.beGeneralLedgerData.MgrId = reader.GetInt32(ordinal++);
            detail.beGeneralLedgerData.DrCrMode = (DrCrMode) reader.GetInt16(ordinal++);
            detail.beGeneralLedgerData.LineNumber = reader.GetInt32(ordinal++);
            detail.beGeneralLedgerData.TaxCalcMode = (TaxCalcMode) reader.GetInt16(ordinal++);
            detail.beGeneralLedgerData.BuId = reader.GetInt32(ordinal++);
            detail.beGeneralLedgerData.KmkId = reader.GetInt32(ordinal++);
            detail.beGeneralLedgerData.HojoId = TableGateway.FromDBInt(reader, ordinal++);
            detail.beGeneralLedgerData.ShoId = TableGateway.FromDBInt(reader, ordinal++);
            detail.beGeneralLedgerData.TaxClassId = reader.GetInt32(ordinal++);
            detail.beGeneralLedgerData.TaxKmkId = TableGateway.FromDBInt(reader, ordinal++);
            detail.beGeneralLedgerData.Money = reader.GetDecimal(ordinal++);
            detail.beGeneralLedgerData.TaxMoney = reader.GetDecimal(ordinal++);
            detail.beGeneralLedgerData.Stamp = (StampMode) reader.GetInt16(ordinal++);
            detail.beGeneralLedgerData.BankTransferState = (BankTransferState) reader.GetInt16(ordinal++);
            detail.beGeneralLedgerData.Reserve1 = reader.GetInt32(ordinal++);
            detail.beGeneralLedgerData.Reserve2 = reader.GetInt32(ordinal++);
            detail.beGeneralLedgerData.Reserve3 = reader.GetInt32(ordinal++);
            detail.beGeneralLedgerData.MatchBuId = TableGateway.FromDBInt(reader, ordinal++);
            detail.beGeneralLedgerData.MatchKmkId = TableGateway.FromDBInt(reader, ordinal++);
            detail.beGeneralLedgerData.MatchHojoId = TableGateway.FromDBInt(reader, ordinal++);
            detail.beGeneralLedgerData.MatchShoId = TableGateway.FromDBInt(reader, ordinal++);
            detail.beGeneralLedgerData.MatchTaxClassId = TableGateway.FromDBInt(reader, ordinal++);
            detail.beGeneralLedgerData.DrCrMatchNumber = reader.GetInt32(ordinal++);
            detail.beGeneralLedgerData.RemId = TableGateway.FromDBInt(reader, ordinal++);
            detail.beGeneralLedgerData.Number1 = TableGateway.FromDBString(reader, ordinal++);
            detail.beGeneralLedgerData.Number2 = TableGateway.FromDBString(reader, ordinal++);
            detail.beGeneralLedgerData.LabelId = TableGateway.FromDBInt(reader, ordinal++);
            detail.beGeneralLedgerData.LabelString = TableGateway.FromDBString(reader, ordinal++);
            detail.beGeneralLedgerData.InTranType = (InTranType) reader.GetInt16(ordinal++);
            detail.beGeneralLedgerData.Summary = TableGateway.FromDBString(reader, ordinal++);
            // Rows built here are always marked as current-area data; Previous is never set from
            // the reader.
            detail.beGeneralLedgerData.Previous = false;
            detail.beGeneralLedgerData.Header = new BEGeneralLedgerHeader();
            detail.beGeneralLedgerData.Header.JournalHeaderId = reader.GetInt32(ordinal++);
            detail.beGeneralLedgerData.Header.Date = (IntDate)reader.GetInt32(ordinal++);
            detail.beGeneralLedgerData.Header.Number = reader.GetInt32(ordinal++);
            detail.beGeneralLedgerData.Header.JournalClass = (JournalClass) reader.GetInt16(ordinal++);
            detail.beGeneralLedgerData.Header.State = (JournalState) reader.GetInt16(ordinal++);
            detail.beGeneralLedgerData.Header.InputDateTime = TableGateway.FromDBDateTime(reader, ordinal++);
            detail.beGeneralLedgerData.Header.InputProgramClass = (InputProgramClass) reader.GetInt16(ordinal++);
            detail.beGeneralLedgerData.Header.DeleteDateTime = TableGateway.FromDBDateTime(reader, ordinal++);
            detail.beGeneralLedgerData.Header.InputMode = (JournalInputMode) reader.GetInt16(ordinal++);
            detail.beGeneralLedgerData.Header.InputModuleName = TableGateway.FromDBString(reader, ordinal++);
            detail.beGeneralLedgerData.Header.Reserve1 = reader.GetInt32(ordinal++);
            detail.beGeneralLedgerData.Header.Reserve2 = reader.GetInt32(ordinal++);
            detail.beGeneralLedgerData.Header.Reserve3 = reader.GetInt32(ordinal++);
            detail.beGeneralLedgerData.Header.ReserveMoney1 = reader.GetDecimal(ordinal++);
            detail.beGeneralLedgerData.Header.ReserveMoney2 = reader.GetDecimal(ordinal++);
            detail.beGeneralLedgerData.Header.ReserveMoney3 = reader.GetDecimal(ordinal++);
            detail.beGeneralLedgerData.Header.ReserveString1 = TableGateway.FromDBString(reader, ordinal++);
            detail.beGeneralLedgerData.Header.ReserveString2 = TableGateway.FromDBString(reader, ordinal++);
            detail.beGeneralLedgerData.Header.ReserveString3 = TableGateway.FromDBString(reader, ordinal++);
            detail.beGeneralLedgerData.Header.UpdateTime = TableGateway.FromDBDateTime(reader, ordinal++);
            detail.beGeneralLedgerData.Header.Previous = false;
            detail.beGeneralLedgerData.CashFlow = new BEGeneralLedgerCashFlow();
            // The cash-flow JournalHeaderId comes from the JSHeaderId alias and not from the
            // journal header column read above. Its value picks the source type below.
            detail.beGeneralLedgerData.CashFlow.JournalHeaderId = reader.GetInt32(reader.GetOrdinal("JSHeaderId"));
            detail.beGeneralLedgerData.CashFlow.JournalShikinId = reader.GetInt32(reader.GetOrdinal("JournalShikinId"));
            detail.beGeneralLedgerData.CashFlow.DrCrMode = (DrCrMode) reader.GetInt16(reader.GetOrdinal("JSDrCrMode"));
            detail.beGeneralLedgerData.CashFlow.LineNumber = reader.GetInt32(reader.GetOrdinal("JSLineNumber"));
            detail.beGeneralLedgerData.CashFlow.CfKmkId = TableGateway.FromDBInt(reader, reader.GetOrdinal("CfKmkId"));
            detail.beGeneralLedgerData.CashFlow.CfCyuId = TableGateway.FromDBInt(reader, reader.GetOrdinal("CfCyuId"));
            detail.beGeneralLedgerData.CashFlow.CfShoId = TableGateway.FromDBInt(reader, reader.GetOrdinal("CfShoId"));
            detail.beGeneralLedgerData.CashFlow.MatchCfKmkId = TableGateway.FromDBInt(reader, reader.GetOrdinal("MatchCfKmkId"));
            detail.beGeneralLedgerData.CashFlow.MatchCfCyuId = TableGateway.FromDBInt(reader, reader.GetOrdinal("MatchCfCyuId"));
            detail.beGeneralLedgerData.CashFlow.MatchCfShoId = TableGateway.FromDBInt(reader, reader.GetOrdinal("MatchCfShoId"));
            detail.beGeneralLedgerData.CashFlow.CfTaxKmkId = TableGateway.FromDBInt(reader, reader.GetOrdinal("CfTaxKmkId"));
            detail.beGeneralLedgerData.CashFlow.CfTaxCyuId = TableGateway.FromDBInt(reader, reader.GetOrdinal("CfTaxCyuId"));
            detail.beGeneralLedgerData.CashFlow.CfTaxShoId = TableGateway.FromDBInt(reader, reader.GetOrdinal("CfTaxShoId"));
            detail.beGeneralLedgerData.CashFlow.CfAdjustmentKmkId = TableGateway.FromDBInt(reader, reader.GetOrdinal("CfAdjustmentKmkId"));
            detail.beGeneralLedgerData.CashFlow.CfAdjustmentCyuId = TableGateway.FromDBInt(reader, reader.GetOrdinal("CfAdjustmentCyuId"));
            detail.beGeneralLedgerData.CashFlow.CfAdjustmentShoId = TableGateway.FromDBInt(reader, reader.GetOrdinal("CfAdjustmentShoId"));
            // A JSHeaderId of -1 marks a row that came from the cash-flow adjusted-journal part of
            // the query. It is normalised to 0, and the input module name is blanked so that such
            // rows carry no module name.
            if (detail.beGeneralLedgerData.CashFlow.JournalHeaderId == -1)
            {
                detail.beGeneralLedgerData.SourceType = GeneralLedgerSourceType.CashFlowAdjustedJournal;
                detail.beGeneralLedgerData.Header.SourceType = GeneralLedgerSourceType.CashFlowAdjustedJournal;
                detail.beGeneralLedgerData.CashFlow.JournalHeaderId = 0;
                detail.beGeneralLedgerData.Header.InputModuleName = string.Empty;
            }
            else
            {
                detail.beGeneralLedgerData.SourceType = GeneralLedgerSourceType.Journal;
                detail.beGeneralLedgerData.Header.SourceType = GeneralLedgerSourceType.Journal;
            }
            if (detail.beGeneralLedgerData != null)
            {
                detail.SourceType = detail.beGeneralLedgerData.SourceType;
                detail.DrCrMode = detail.beGeneralLedgerData.DrCrMode;
                detail.Money = detail.beGeneralLedgerData.Money;
                detail.TaxMoney = detail.beGeneralLedgerData.TaxMoney;
                // The flat account, middle and small ids exposed on the detail come from the
                // cash-flow ids (CfKmkId and the others), not from the journal line's own KmkId,
                // HojoId and ShoId.
                detail.KmkId = detail.beGeneralLedgerData.CashFlow.CfKmkId;
                detail.CyuId = detail.beGeneralLedgerData.CashFlow.CfCyuId;
                detail.ShoId = detail.beGeneralLedgerData.CashFlow.CfShoId;
                detail.TaxKmkId = detail.beGeneralLedgerData.CashFlow.CfTaxKmkId;
                detail.TaxCyuId = detail.beGeneralLedgerData.CashFlow.CfTaxCyuId;
                detail.TaxShoId = detail.beGeneralLedgerData.CashFlow.CfTaxShoId;
                detail.AdjustmentKmkId = detail.beGeneralLedgerData.CashFlow.CfAdjustmentKmkId;
                detail.AdjustmentCyuId = detail.beGeneralLedgerData.CashFlow.CfAdjustmentCyuId;
                detail.AdjustmentShoId = detail.beGeneralLedgerData.CashFlow.CfAdjustmentShoId;
                // Any nonzero CfReplaceClass becomes true and zero becomes false; for example, 2
                // maps to true.
                detail.CfReplaceClass = ((TableGateway.FromDBShort(reader, reader.GetOrdinal("CfReplaceClass")) == 0) ? 0 : 1) != 0;
                detail.MatchLineNumber = TableGateway.FromDBInt(reader, reader.GetOrdinal("MatchLineNumber"));
            }
            return detail;
        }

        /// <summary>
        /// Runs one query for a single chunk of ids. Ids whose source is Budget are grouped by
        /// HeaderId. The other ids are grouped by DataId when kmkType is Normal and by ShikinId
        /// otherwise, and duplicates are dropped in both groups. The journal part and the budget
        /// part are joined with UNION when both are present. Every row is mapped with
        /// CreateDataFromReader, without the sundry-breakdown column, and passes isPreviousArea
        /// through.
        /// </summary>
        private List<BEGeneralLedgerData> SelectDataCore(GeneralLedgerFindIdType type, List<BEGeneralLedgerId> idList, BEGeneralLedgerCalculateCondition condition, List<int> childKmkIdList, FindKmkType kmkType, bool isPreviousArea)
        {
            List<BEGeneralLedgerData> list = new List<BEGeneralLedgerData>();
            Database database = new Database();
            StringBuilder commandText = new StringBuilder();
            WhereQueryBuilder queryBuilder = new WhereQueryBuilder(commandText);
            List<int> idCollection = new List<int>();
            List<int> budgetIdCollection = new List<int>();
            // The first id of a non-empty chunk always lands in one of the two collections, so at
            // least one query part is built for every chunk that SelectData passes in.
            idList.ForEach(delegate (BEGeneralLedgerId target) {
                if (target.SourceType == GeneralLedgerSourceType.Budget)
                {
                    if (!budgetIdCollection.Contains(target.HeaderId))
                    {
                        budgetIdCollection.Add(target.HeaderId);
                    }
                }
                else if (((kmkType == FindKmkType.Normal) || (kmkType == FindKmkType.Normal)) && !idCollection.Contains(target.DataId))
                {
                    idCollection.Add(target.DataId);
                }
                else if (((kmkType != FindKmkType.Normal) && (kmkType != FindKmkType.Normal)) && !idCollection.Contains(target.ShikinId))
                {
                    idCollection.Add(target.ShikinId);
                }
            });
            if (idCollection.Count > 0)
            {
                // The journal part filters on JD.Id when lines are found by data id, or on JS.Id
                // when they are found by cash-flow row id. This matches how idCollection was
                // filled above.
                commandText.Append(this.CreateSelectPartQueryData(kmkType));
                if ((kmkType == FindKmkType.Normal) || (kmkType == FindKmkType.Normal))
                {
                    queryBuilder.AppendCollection<int>("JD.Id", idCollection);
                }
                else
                {
                    queryBuilder.AppendCollection<int>("JS.Id", idCollection);
                }
                // For bank-transfer withdrawals, only lines whose auxiliary account has
                // BankTransferMode set to BankTransfer are kept.
                if (type == GeneralLedgerFindIdType.WithdrawalOfBankTransfer)
                {
                    queryBuilder.Append<BankTransferMode>("Hojo.BankTransferMode", new BankTransferMode?(BankTransferMode.BankTransfer));
                }
            }
            if (budgetIdCollection.Count > 0)
            {
                // builder2 holds the budget select list, while builder3 holds the derived table
                // that is joined as BD. builder4 collects the conditions that belong to that
                // derived table.
                StringBuilder builder2 = new StringBuilder();
                StringBuilder builder3 = new StringBuilder();
                WhereQueryBuilder builder4 = new WhereQueryBuilder(builder3);
                builder2.Append(this.CreateSelectPartQueryBudgetData(condition, kmkType));
                builder3.Append(this.CreateJoinQueryBudgetData(condition));
                builder4.Append<BudgetDataType>("BD1.BudgetDataType", new BudgetDataType?(BudgetDataType.MonthBudget));
                builder4.AppendCollection<int>("BD1.BudgetHeaderId", budgetIdCollection);
                // Without a child account list, the budget rows are narrowed to the condition's
                // single account. The auxiliary (CyuId) and small (ShoId) filters are added only
                // when their ids are positive, so 0 means any. With child accounts, the rows are
                // matched against the whole list instead.
                if ((childKmkIdList == null) || (childKmkIdList.Count == 0))
                {
                    builder4.Append<int>("BD1.KmkId", new int?(condition.KmkId));
                    if (condition.HojoId > 0)
                    {
                        builder4.Append<int>("BD1.CyuId", new int?(condition.HojoId));
                    }
                    if (condition.ShoId > 0)
                    {
                        builder4.Append<int>("BD1.ShoId", new int?(condition.ShoId));
                    }
                }
                else
                {
                    builder4.AppendCollection<int>("BD1.KmkId", childKmkIdList);
                }
                builder3.Append(this.CreateOrderByQuery(condition));
                if (commandText.Length != 0)
                {
                    // A UNION is needed only when the journal part was written first; a chunk that
                    // holds nothing but budget ids starts straight with the budget select.
                    commandText.Append(" UNION");
                }
                // Budget rows with zero BudgetMoney are excluded here. Each budget row is joined
                // to its header, its manager and its business unit, which is what allows the
                // MgrCode and BuCode ordering further down.
                commandText.AppendFormat(" {0} INNER JOIN {1} AS BD ON BD.BudgetHeaderId = BH.Id INNER JOIN Mgr ON BH.MgrId = Mgr.Id INNER JOIN Bu ON BH.BuId = Bu.Id WHERE BD.BudgetMoney != 0 ", builder2, builder3);
                // With yearly calculation the date range applies to the header's BudgetDate.
                // Otherwise it applies to each month row's MonthBudgetDate. Both bounds are
                // inclusive.
                if (condition.BudgetCalc == YearMonthType.Year)
                {
                    queryBuilder.AppendRange<int>("BH.BudgetDate", new BERangeCondition<int>((int?) condition.DateFrom, true, (int?) condition.DateTo, true));
                }
                else
                {
                    queryBuilder.AppendRange<int>("BD.MonthBudgetDate", new BERangeCondition<int>((int?) condition.DateFrom, true, (int?) condition.DateTo, true));
                }
                MergeWhereQuery(queryBuilder, builder4);
            }
            // Budget rows add manager and business-unit codes as tie-breakers, which the
            // journal-only ordering does not need.
            if (budgetIdCollection.Count > 0)
            {
                commandText.Append(" ORDER BY HDate ASC, HNumber ASC, HeaderId ASC, LineNumber ASC, MgrCode ASC, BuCode ASC");
            }
            else
            {
                commandText.Append(" ORDER BY HDate ASC, HNumber ASC, HeaderId ASC, LineNumber ASC");
            }
            using (IDataReader reader = database.ExecuteReader(commandText.ToString(), queryBuilder.Parameters.ToArray(), CommandBehavior.Default))
            {
                while (reader.Read())
                {
                    list.Add(this.CreateDataFromReader(reader, false, isPreviousArea, kmkType));
                }
            }
            return list;
        }

        /// <summary>
        /// Cash-flow version of SelectDataCore. Ids with source CashFlowAdjustedJournal are grouped
        /// by DataId and fetched through the adjusted select variant, which filters on JD.Id. All
        /// other ids are grouped by ShikinId and fetched through the normal variant, which filters
        /// on JS.Id. The two parts are joined with UNION, and each row is mapped by
        /// CreateCFDataFromReader without the sundry column.
        /// </summary>
        private List<BEGeneralLedgerCashFlowDetail> SelectCFDataCore(List<BEGeneralLedgerId> idList, BEGeneralLedgerCalculateCondition condition)
        {
            List<BEGeneralLedgerCashFlowDetail> list = new List<BEGeneralLedgerCashFlowDetail>();
            Database database = new Database();
            StringBuilder commandText = new StringBuilder();
            WhereQueryBuilder queryBuilder = new WhereQueryBuilder(commandText);
            List<int> idCollection = new List<int>();
            List<int> cfIdCollection = new List<int>();
            idList.ForEach(delegate (BEGeneralLedgerId target) {
                if (target.SourceType == GeneralLedgerSourceType.CashFlowAdjustedJournal)
                {
                    if (!cfIdCollection.Contains(target.DataId))
                    {
                        cfIdCollection.Add(target.DataId);
                    }
                }
                else if (!idCollection.Contains(target.ShikinId))
                {
                    idCollection.Add(target.ShikinId);
                }
            });
            if (idCollection.Count > 0)
            {
                commandText.Append(this.CreateSelectCFPartQueryData(condition.CFCalcType, false));
                queryBuilder.AppendCollection<int>("JS.Id", idCollection);
            }
            if (cfIdCollection.Count > 0)
            {
                StringBuilder builder2 = new StringBuilder();
                WhereQueryBuilder whereBuilder = new WhereQueryBuilder(builder2);
                // The UNION keyword is written only when the JS.Id part already exists, so an
                // adjusted-only chunk begins with its own select.
                if (commandText.Length > 0)
                {
                    commandText.Append(" UNION ");
                }
                builder2.Append(this.CreateSelectCFPartQueryData(condition.CFCalcType, true));
                whereBuilder.AppendCollection<int>("JD.Id", cfIdCollection);
                commandText.Append(builder2);
                MergeWhereQuery(queryBuilder, whereBuilder);
            }
            // JSHeaderId DESC places rows with a real journal header before adjusted rows that
            // share the same date, number and header, because adjusted rows carry -1 in that
            // column.
            commandText.Append(" ORDER BY HDate ASC, HNumber ASC, HeaderId ASC, JSHeaderId DESC, LineNumber ASC, MgrCode ASC, BuCode ASC");
            using (IDataReader reader = database.ExecuteReader(commandText.ToString(), queryBuilder.Parameters.ToArray(), CommandBehavior.Default))
            {
                while (reader.Read())
                {
                    list.Add(this.CreateCFDataFromReader(reader, false));
                }
            }
            return list;
        }

        [TransactionSupport(TransactionMode.Supported), MethodException(ExceptionVerbType.Execute)]
        public virtual List<BEGeneralLedgerData> SelectData(GeneralLedgerFindIdType type, List<BEGeneralLedgerId> idList, BEGeneralLedgerCalculateCondition condition, List<int> childKmkIdList, FindKmkType kmkType, bool isPreviousArea = false)
        {
            List<BEGeneralLedgerData> list = new List<BEGeneralLedgerData>();
            // Chunk size is 0x7d0 (2000) ids, reduced by the number of child account ids, because
            // each chunk query also lists those account ids. The size never drops below 1. For
            // example, with 150 children the size is 1850, and 4000 ids run as three queries
            // taking ranges (0,1850), (1850,1850) and (3700,300). With 2500 children the size
            // becomes 1.
            int num = 0x7d0;
            if (childKmkIdList != null)
            {
                num -= childKmkIdList.Count<int>();
            }
            if (num <= 0)
            {
                num = 1;
            }
            int index = 0;
            // An empty idList runs no query and returns an empty list. Results are concatenated in
            // chunk order, and ORDER BY applies only within each chunk, so the combined list is
            // not sorted as a whole.
            while (index < idList.Count)
            {
                List<BEGeneralLedgerId> list2 = null;
                if ((index + num) >= idList.Count)
                {
                    list2 = idList.GetRange(index, idList.Count - index);
                }
                else
                {
                    list2 = idList.GetRange(index, num);
                }
                list.AddRange(this.SelectDataCore(type, list2, condition, childKmkIdList, kmkType, isPreviousArea));
                index += num;
            }
            return list;
        }

        /// <summary>
        /// Splits idList into chunks of 0x7d0 (2000) ids and concatenates the SelectCFDataCore
        /// results. Unlike SelectData, the chunk size is fixed and does not depend on
        /// childKmkIdList.
        /// </summary>
        [TransactionSupport(TransactionMode.Supported), MethodException(ExceptionVerbType.Execute)]
        public virtual List<BEGeneralLedgerCashFlowDetail> SelectCFData(List<BEGeneralLedgerId> idList, BEGeneralLedgerCalculateCondition condition, List<int> childKmkIdList)
        {
            List<BEGeneralLedgerCashFlowDetail> list = new List<BEGeneralLedgerCashFlowDetail>();
            int index = 0;
            while (index < idList.Count)
            {
                List<BEGeneralLedgerId> list2 = null;
                // When the remaining ids fit in one chunk, the last range takes only what is left.
                // For example, with 2500 ids the queries take ranges (0,2000) and (2000,500).
                if ((index + 0x7d0) >= idList.Count)
                {
                    list2 = idList.GetRange(index, idList.Count - index);
                }
                else
                {
                    list2 = idList.GetRange(index, 0x7d0);
                }
                list.AddRange(this.SelectCFDataCore(list2, condition));
                index += 0x7d0;
            }
            return list;
        }

        /// <summary>
        /// Chunks the sundry lines by 0x7d0 (2000) and sends each chunk either to the journal
        /// breakdown query or to the cash-flow one, depending on isCF. kmkType is used only on the
        /// journal path, and cFCalcType only on the cash-flow path.
        /// </summary>
        [TransactionSupport(TransactionMode.Supported), MethodException(ExceptionVerbType.Execute)]
        public virtual List<BEGeneralLedgerData> SelectBreakdownOfSundry(List<BEGeneralLedgerData> sundryDataIdList, int sundryId, FindKmkType kmkType, bool isCF, CFCalcType cFCalcType)
        {
            List<BEGeneralLedgerData> list = new List<BEGeneralLedgerData>();
            int index = 0;
            while (index < sundryDataIdList.Count)
            {
                List<BEGeneralLedgerData> list2 = null;
                if ((index + 0x7d0) >= sundryDataIdList.Count)
                {
                    list2 = sundryDataIdList.GetRange(index, sundryDataIdList.Count - index);
                }
                else
                {
                    list2 = sundryDataIdList.GetRange(index, 0x7d0);
                }
                if (!isCF)
                {
                    list.AddRange(this.SelectBreakdownOfSundryCore(list2, sundryId, kmkType));
                }
                else
                {
                    list.AddRange(this.SelectCFBreakdownOfSundryCore(list2, sundryId, cFCalcType));
                }
                index += 0x7d0;
            }
            return list;
        }

        /// <summary>
        /// Finds the counterpart lines (JD2) that make up each given sundry line (JD1). A
        /// counterpart must point back to JD1's account or to the sundry account and share JD1's
        /// debit/credit match number, and carry-over entries are excluded. Rows are mapped with the
        /// sundry-breakdown flag so that the extra leading column is read, and each row is marked
        /// IsBreakdownSundry.
        /// </summary>
        private List<BEGeneralLedgerData> SelectBreakdownOfSundryCore(List<BEGeneralLedgerData> sundryDataIdList, int sundryId, FindKmkType kmkType)
        {
            StringBuilder commandText = new StringBuilder();
            WhereQueryBuilder builder2 = new WhereQueryBuilder(commandText);
            commandText.Append(this.CreateSelectPartQueryBreakdownOfSundry(kmkType));
            List<int> idList = new List<int>();
            // Several sundry lines can share a JournalDataId, so ids are deduplicated before they
            // go into the IN list.
            sundryDataIdList.ForEach(delegate (BEGeneralLedgerData target) {
                if (!idList.Contains(target.JournalDataId))
                {
                    idList.Add(target.JournalDataId);
                }
            });
            builder2.AppendCollection<int>("JD1.Id", idList);
            // A counterpart qualifies when its match account is either JD1's own account or the
            // sundry account passed in as @SundryId.
            builder2.AppendQuery("AND (JD2.MatchKmkId=JD1.KmkId OR JD2.MatchKmkId = @SundryId)");
            builder2.AppendQuery("AND (JD2.DrCrMatchNumber = JD1.DrCrMatchNumber)");
            builder2.AppendQuery("AND (JH2.InputProgramClass <> @InputProgramClass)");
            builder2.Parameters.Add(DatabaseFactory.CreateParameter("@SundryId", DbType.Int32, sundryId));
            // This parameter is created without an explicit DbType, unlike @SundryId above.
            builder2.Parameters.Add(DatabaseFactory.CreateParameter("@InputProgramClass", InputProgramClass.CarryOver));
            commandText.Append(" ORDER BY JH2.Date ASC, JD2.Number ASC, JD2.HeaderId ASC, JD2.LineNumber ASC ");
            List<BEGeneralLedgerData> list2 = new List<BEGeneralLedgerData>();
            using (IDataReader reader = new Database().ExecuteReader(commandText.ToString(), builder2.Parameters.ToArray(), CommandBehavior.Default))
            {
                while (reader.Read())
                {
                    BEGeneralLedgerData item = this.CreateDataFromReader(reader, true, false, kmkType);
                    item.IsBreakdownSundry = true;
                    list2.Add(item);
                }
            }
            return list2;
        }
    }
}
