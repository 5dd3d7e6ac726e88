/*
 * Reads and writes deal rows in the DealData table and their tax lines in DealTaxBreakdown,
 * building parameterized SQL text with StringBuilder and WhereQueryBuilder. Searches run
 * FindDataListWrapper, then FindDataList, then FindDataListCore. Helper methods add the where and
 * order pieces, CreateFromReader maps each row, and the wrapper attaches tax lines afterwards
 * through chunked id queries. GetCandidate ranks up to three journalized deals by how closely
 * their text fields match a given deal, leaving out deals whose journal log touches masters locked
 * for the user. Insert assigns a fresh id first, and InsertWrapper numbers the tax lines against
 * that id before batch-inserting them. Each method creates its own Database or gateway object, so
 * the class keeps no state between calls beyond its two constants.
 */
using System;
using System.Linq;
using System.Data;
using System.Text;
using System.Collections.Generic;
using TORMETO.BaseFramework;
using TORMETO.BaseFramework.DB;
using TORMETO.BaseFramework.DataAccess;
using TORMETO.Acc.BusinessEntity;
using TransferStateTypeFlags = TORMETO.Acc.BusinessEntity.BEDealDataCondition.StateTypeFlags;

namespace TORMETO.Acc.DataAccess
{
    #region 取引データ

    /// <summary>
    /// The text and code given to ExceptionContext are the same values as Info and ErrCode below,
    /// so a change to one should be made to the other as well.
    /// </summary>
    [ExceptionContext("取引データ", "DADDT", ServerLayerType.DataAccess)]
    [LoggingContext]
    [SessionContext(SessionMode.FullAuto)]
    internal class DADealData : ContextBoundObject
    {
        /// <summary>
        /// Display name and error code of this data access class, matching the ExceptionContext
        /// attribute arguments.
        /// </summary>
        internal const string Info = "取引データ";
        internal const string ErrCode = "DADDT";

        /// <summary>
        /// Returns the SELECT and FROM text for a plain deal search: 26 columns in exactly the
        /// order that CreateFromReader reads them by index. Adding, removing or moving a column
        /// here means changing CreateFromReader and the column list at the start of GetCandidate
        /// together.
        /// </summary>
        protected virtual string CreateSelectPartQuery()
        {
            var query = new StringBuilder();

            query.Append("SELECT DD.Id, DD.Number, DD.IncomeExpenditureType, DD.Date, DD.ImportDateTime, DD.Customer, DD.Money, DD.Bu, DD.Item, DD.Summary, DD.URL, DD.Text1, DD.Text2, DD.Text3, DD.Text4, DD.Text5, DD.Number1, DD.Number2, DD.Number3, DD.Number4, DD.Number5, DD.State, DD.UpdateTime, DD.Source, DD.RegistrationNumber, DD.ReceivedEInvoiceId");
            query.Append(" FROM DealData AS DD");

            return query.ToString();
        }

        /// <summary>
        /// Runs FindDataList and then fills each returned deal's TaxBreakdownList from
        /// DealTaxBreakdown. Tax lines are fetched by deal id, one query per chunk of ids, rather
        /// than one query per deal, and are then matched back to their deals in memory.
        /// </summary>
        [MethodExceptionAttribute(ExceptionVerbType.Select)]
        [TransactionSupportAttribute(TransactionMode.Required)]
        public virtual List<BEDealData> FindDataListWrapper(BEDealDataCondition beCondition, bool appendWherePhrase = true)
        {
            var result = this.FindDataList(beCondition, appendWherePhrase);

            var dealTaxBreakdownList = new List<BEDealTaxBreakdown>();
            // SplitCollection turns the result ids into sub-lists. Each sub-list becomes one In
            // query on DealDataId, which keeps every IN list to the size of one chunk. When
            // FindDataList returns nothing, no query runs.
            foreach (var dealDataIdList in DACommonTool.SplitCollection(result.Select(dealData => dealData.Id)))
            {
                var beConditionTaxBreakdown = new BEDealDataCondition
                {
                    IdCollection = dealDataIdList.ToList(),
                    IdOperator = TORMETO.BaseFramework.WhereQueryOperator.In,
                };
                dealTaxBreakdownList.AddRange(this.SelectDealTaxBreakdownList(beConditionTaxBreakdown));
            }

            // Groups the tax lines by their deal id. Indexing an ILookup with a key it lacks gives
            // an empty sequence rather than throwing, so a deal with no tax lines simply gets an
            // empty list.
            var dealTaxBreakdownLookup = dealTaxBreakdownList.ToLookup(dealTaxBreakdown => dealTaxBreakdown.DealDataId);

            // When no tax line was found for any deal, this step is skipped and every deal keeps
            // whatever TaxBreakdownList it came with.
            if (dealTaxBreakdownLookup.Count > 0)
            {
                result.ForEach(dealData =>
                {
                    // Cleared first so that the list ends up holding exactly the rows read here,
                    // with no duplicates.
                    dealData.TaxBreakdownList.Clear();
                    dealData.TaxBreakdownList.AddRange(dealTaxBreakdownLookup[dealData.Id]);
                });
            }

            return result;
        }

        /// <summary>
        /// When the condition carries a non-empty ReceivedEInvoiceIdCollection, the ids are split
        /// into chunks and one query runs per chunk. Otherwise a single query runs. A null
        /// condition takes the single-query path.
        /// </summary>
        [MethodExceptionAttribute(ExceptionVerbType.Select)]
        [TransactionSupportAttribute(TransactionMode.Required)]
        public virtual List<BEDealData> FindDataList(BEDealDataCondition beCondition, bool appendWherePhrase = true)
        {
            var result = new List<BEDealData>();

            if (beCondition != null
                && beCondition.ReceivedEInvoiceIdCollection != null
                && beCondition.ReceivedEInvoiceIdCollection.Count > 0)
            {
                // Each chunk gets its own condition built by Clone. The chunk's ids replace the
                // collection and the operator is forced to In, so the ReceivedEInvoiceId filter in
                // AppendFindDataListWherePhrase becomes an IN over that chunk only.
                foreach (var receivedEInvoiceIdList in DACommonTool.SplitCollection(beCondition.ReceivedEInvoiceIdCollection))
                {
                    var beConditionEInvoice = beCondition.Clone();
                    beConditionEInvoice.ReceivedEInvoiceIdCollection = receivedEInvoiceIdList.ToList();
                    beConditionEInvoice.ReceivedEInvoiceIdOperator = WhereQueryOperator.In;

                    // Results are appended in chunk order. The ORDER BY of each query sorts only
                    // the rows of its own chunk, so the combined list is ordered within each
                    // chunk.
                    result.AddRange(this.FindDataListCore(beConditionEInvoice, appendWherePhrase));
                }
            }
            else
            {
                result = this.FindDataListCore(beCondition, appendWherePhrase);
            }

            return result;
        }

        /// <summary>
        /// Builds and runs one deal search. With a null condition it returns every row, with no
        /// WHERE and no ORDER BY. With appendWherePhrase false it skips the filters but still
        /// applies the sort order of the condition.
        /// </summary>
        protected virtual List<BEDealData> FindDataListCore(BEDealDataCondition beCondition, bool appendWherePhrase)
        {
            var result = new List<BEDealData>();
            var database = new Database();

            var command = new StringBuilder();
            // The builder writes into command itself. The select part must therefore be appended
            // first, then the where phrase, and the order part last, matching the order of the
            // steps below.
            var whereQuery = new WhereQueryBuilder(command);

            command.Append(this.CreateSelectPartQuery());

            if (beCondition != null)
            {
                if (appendWherePhrase)
                {
                    AppendFindDataListWherePhrase(whereQuery, beCondition);
                }

                // CreateOrderPartQuery returns an empty string when the flags select no sort, so
                // the query then has no ORDER BY.
                command.Append(this.CreateOrderPartQuery(beCondition.SortOrderType));
            }

            // Every row is mapped with CreateFromReader, which relies on the column order from
            // CreateSelectPartQuery.
            using (var reader = database.ExecuteReader(command.ToString(), whereQuery.Parameters.ToArray()))
            {
                while (reader.Read())
                {
                    result.Add(CreateFromReader(reader));
                }
            }

            return result;
        }

        /// <summary>
        /// FindDataList用のWhere節の作成
        /// </summary>
        protected void AppendFindDataListWherePhrase(WhereQueryBuilder whereQuery, BEDealDataCondition beCondition)
        {
            // The date, import-time and money ranges below are always added. The id, state,
            // source, customer, number, summary and e-invoice filters are added only when their
            // condition values are set.
            var condition = beCondition;

            // The date bounds are cast to int, the form in which DD.Date is stored and compared
            // (Insert writes (int)Date).
            var dateFrom = (int)condition.DateFrom;
            var dateTo = (int)condition.DateTo;

            whereQuery.AppendRange<int>("DD.Date", new BERangeCondition<int>(dateFrom, dateTo));

            DateTime importDateTimeFrom = (DateTime)condition.ImportDateTimeFrom;
            DateTime importDateTimeTo = (DateTime)condition.ImportDateTimeTo;
            // Moves the upper bound to the last millisecond of the same day. For example, an end
            // value at midnight becomes 23:59:59.999 of that day, so the range includes imports
            // made at any time on the end day.
            importDateTimeTo = importDateTimeTo.AddDays(1).AddMilliseconds(-1);
            whereQuery.AppendRange<DateTime>("DD.ImportDateTime", new BERangeCondition<DateTime>(importDateTimeFrom, importDateTimeTo));

            // An id bound of zero or less means no bound. The same holds for IdTo below.
            if (condition.IdFrom > 0)
            {
                whereQuery.AppendQuery(" AND (DD.Id >= @IdFrom)");
                whereQuery.Parameters.Add(DatabaseFactory.CreateParameter("@IdFrom", DbType.Int32, condition.IdFrom));
            }

            if (condition.IdTo > 0)
            {
                whereQuery.AppendQuery(" AND (DD.Id <= @IdTo)");
                whereQuery.Parameters.Add(DatabaseFactory.CreateParameter("@IdTo", DbType.Int32, condition.IdTo));
            }

            // Each set flag adds one numbered parameter, and the parameters are joined into a
            // single IN list, so any selected state matches. NotTransfer maps to Receipted, Finish
            // to Checking and Transfer to Journal. For example, NotTransfer|Transfer gives
            // "DD.State in (@State0,@State1)" with Receipted and Journal.
            if (condition.StateType > 0)
            {
                // 複数条件なのでOR
                var sql = new List<string>();
                int i = 0;
                if ((condition.StateType & TransferStateTypeFlags.NotTransfer) > 0)
                {
                    sql.Add("@State" + i.ToString());
                    whereQuery.Parameters.Add(DatabaseFactory.CreateParameter("@State" + i.ToString(), DbType.Int16, TransferState.Receipted));
                    i++;
                }
                if ((condition.StateType & TransferStateTypeFlags.Finish) > 0)
                {
                    sql.Add("@State" + i.ToString());
                    whereQuery.Parameters.Add(DatabaseFactory.CreateParameter("@State" + i.ToString(), DbType.Int16, TransferState.Checking));
                    i++;
                }
                if ((condition.StateType & TransferStateTypeFlags.Transfer) > 0)
                {
                    sql.Add("@State" + i.ToString());
                    whereQuery.Parameters.Add(DatabaseFactory.CreateParameter("@State" + i.ToString(), DbType.Int16, TransferState.Journal));
                }
                // When StateType has only bits other than these three, the list stays empty and no
                // state filter is added.
                if (sql.Count > 0)
                {
                    whereQuery.AppendSubQuery("DD.State in (" + string.Join(",", sql) + ")");
                }
            }

            // The screen flags are turned into the set of stored Source values by
            // CreateImportSourceValues, and the rows are then filtered to that collection.
            if (condition.ImportSource > 0)
            {
                whereQuery.AppendCollection("DD.Source", CreateImportSourceValues(condition.ImportSource));
            }

            if (!string.IsNullOrEmpty(condition.Customer))
            {
                whereQuery.AppendLike("DD.Customer", condition.Customer, false, 40);
            }

            // The Number bounds are passed as strings and compared as strings. Their order
            // therefore follows the database collation, not numeric value: "10" sorts before "9".
            if (!string.IsNullOrEmpty(condition.NumberFrom))
            {
                whereQuery.AppendQuery(" AND (DD.Number >= @NumberFrom)");
                whereQuery.Parameters.Add(DatabaseFactory.CreateParameter("@NumberFrom", DbType.String, condition.NumberFrom));
            }

            if (!string.IsNullOrEmpty(condition.NumberTo))
            {
                whereQuery.AppendQuery(" AND (DD.Number <= @NumberTo)");
                whereQuery.Parameters.Add(DatabaseFactory.CreateParameter("@NumberTo", DbType.String, condition.NumberTo));
            }

            if (!string.IsNullOrEmpty(condition.Rem))
            {
                whereQuery.AppendLike("DD.Summary", condition.Rem, false, 256);
            }

            // The money range is always applied, using whatever MoneyFrom and MoneyTo hold.
            whereQuery.AppendQuery(" AND (DD.Money >= @MoneyFrom)");
            whereQuery.Parameters.Add(DatabaseFactory.CreateParameter("@MoneyFrom", DbType.Decimal, condition.MoneyFrom));
            whereQuery.AppendQuery(" AND (DD.Money <= @MoneyTo)");
            whereQuery.Parameters.Add(DatabaseFactory.CreateParameter("@MoneyTo", DbType.Decimal, condition.MoneyTo));

            // With FindDataList's chunking this is an In over one chunk of ids. Otherwise the
            // operator and single id are used just as the condition holds them.
            whereQuery.Append(beCondition.ReceivedEInvoiceIdOperator, "ReceivedEInvoiceId", beCondition.ReceivedEInvoiceId, beCondition.ReceivedEInvoiceIdCollection);
        }

        /// <summary>
        /// 仕訳の入力段階を画面に設定された値を元に作成します。
        /// </summary>
        /// <param name="type">画面で設定された値</param>
        /// <returns>DB検索値</returns>
        private IEnumerable<short> CreateImportSourceValues(BEDealDataCondition.SourceTypeFlags type)
        {
            // A HashSet, so a source reached from two flags is listed once. For example,
            // Checkup|BankImport yields BankDataAiCheckUp, EInvoiceBalanceAccount and
            // BankDataBalanceAccount: three values, not four.
            var flags = new HashSet<short>();
            if ((type & BEDealDataCondition.SourceTypeFlags.Checkup) != 0)
            {
                flags.Add((short)DealDataSource.BankDataAiCheckUp);
                flags.Add((short)DealDataSource.EInvoiceBalanceAccount);
            }
            if ((type & BEDealDataCondition.SourceTypeFlags.InputAssist) != 0)
            {
                flags.Add((short)DealDataSource.InputAssist);
            }
            if ((type & BEDealDataCondition.SourceTypeFlags.BankImport) != 0)
            {
                flags.Add((short)DealDataSource.BankDataAiCheckUp);
                flags.Add((short)DealDataSource.BankDataBalanceAccount);
            }
            return flags;
        }

        /// <summary>
        /// Builds the ORDER BY for FindDataListCore from the sort flags. Deal date or import time
        /// is the main key, and Id in the same direction breaks ties, so rows with equal dates come
        /// back in a stable order. For example, DealDate|Desc gives " ORDER BY DD.Date Desc, DD.Id
        /// Desc ".
        /// </summary>
        protected string CreateOrderPartQuery(SortOrderTypeFlags flags)
        {
            var query = new StringBuilder();

            query.Append(" ORDER BY ");

            // Both a column flag (DealDate or ImportDate) and a direction flag (Asc or Desc) are
            // needed for anything to be appended.
            if (flags > 0)
            {
                if ((flags & SortOrderTypeFlags.DealDate) > 0)
                {
                    if ((flags & SortOrderTypeFlags.Asc) > 0)
                    {
                        query.Append("DD.Date Asc, ");
                        query.Append("DD.Id Asc ");
                    }
                    if ((flags & SortOrderTypeFlags.Desc) > 0)
                    {
                        query.Append("DD.Date Desc, ");
                        query.Append("DD.Id Desc ");
                    }
                }
                if ((flags & SortOrderTypeFlags.ImportDate) > 0)
                {
                    if ((flags & SortOrderTypeFlags.Asc) > 0)
                    {
                        query.Append("DD.ImportDateTime Asc, ");
                        query.Append("DD.Id Asc ");
                    }
                    if ((flags & SortOrderTypeFlags.Desc) > 0)
                    {
                        query.Append("DD.ImportDateTime Desc, ");
                        query.Append("DD.Id Desc ");
                    }
                }
            }

            // When nothing followed " ORDER BY ", for example with flags of zero or with a column
            // flag but no direction, an empty string is returned so that the query stays valid.
            return query.Length > " ORDER BY ".Length ? query.ToString() : string.Empty;
        }

        /// <summary>
        /// 使用済みの受信電子インボイスIDを取得します。
        /// </summary>
        [MethodExceptionAttribute(ExceptionVerbType.Execute)]
        [TransactionSupportAttribute(TransactionMode.Required)]
        public virtual List<int> GetUsedReceivedEInvoiceIdList()
        {
            // Returns each ReceivedEInvoiceId value used by a deal once, in ascending order,
            // filtered on the id's nullness and on Source.
            var database = new Database();
            var command = new StringBuilder();
            var whereQuery = new WhereQueryBuilder(command);

            command.Append("SELECT ReceivedEInvoiceId ");
            command.Append("FROM DealData ");
            // These filters are written into command right after "FROM DealData ", which is why
            // they are called before GROUP BY is appended.
            whereQuery.AppendNull("ReceivedEInvoiceId", false);
            whereQuery.Append<DealDataSource>("Source", DealDataSource.InputAssist, true);
            command.Append("GROUP BY ReceivedEInvoiceId ");
            command.Append("ORDER BY ReceivedEInvoiceId ASC ");

            var result = new List<int>();
            using (var reader = database.ExecuteReader(command.ToString(), whereQuery.Parameters.ToArray()))
            {
                while (reader.Read())
                {
                    // The first column is read as a non-null int.
                    result.Add(reader.GetInt32(0));
                }
            }

            return result;
        }

        /// <summary>
        /// Reads tax lines using the gateway's own select phrase, filtered by deal id through
        /// AppendWherePhraseForDealTaxBreakdown. FindDataListWrapper calls it with In over a chunk
        /// of deal ids.
        /// </summary>
        [MethodExceptionAttribute(ExceptionVerbType.Select)]
        [TransactionSupportAttribute(TransactionMode.Required)]
        private List<BEDealTaxBreakdown> SelectDealTaxBreakdownList(BEDealDataCondition beCondition)
        {
            var result = new List<BEDealTaxBreakdown>();
            var gateway = new DealTaxBreakdownGateway();
            var command = new StringBuilder();
            var whereQuery = new WhereQueryBuilder(command);

            command.Append(gateway.SelectPhrase);

            if (beCondition != null)
            {
                AppendWherePhraseForDealTaxBreakdown(whereQuery, beCondition);
            }

            // Unlike the Database calls elsewhere, the gateway takes the command builder and the
            // parameter list as they are.
            using (var reader = gateway.ExecuteReader(command, whereQuery.Parameters))
            {
                while (reader.Read())
                {
                    result.Add(CreateDealTaxBreakdownFromReader(reader));
                }
            }

            return result;
        }

        /// <summary>
        /// Filters tax lines on DealDataId using the condition's Id, IdOperator and IdCollection.
        /// </summary>
        protected static void AppendWherePhraseForDealTaxBreakdown(WhereQueryBuilder whereQuery, BEDealDataCondition beCondition)
        {
            if (beCondition == null)
                return;

            whereQuery.Append(beCondition.IdOperator, "DealDataId", beCondition.Id, beCondition.IdCollection);
        }

        /// <summary>
        /// Reads six columns by position: deal id, line number, tax class, rate, money and tax
        /// money. The gateway's select phrase must return them in this order.
        /// </summary>
        protected static BEDealTaxBreakdown CreateDealTaxBreakdownFromReader(IDataReader reader)
        {
            var result = new BEDealTaxBreakdown();

            int i = 0;
            result.DealDataId = reader.GetInt32(i++);
            result.LineNumber = reader.GetInt32(i++);
            result.TaxClassification = (TaxClassification)reader.GetInt16(i++);
            result.TaxRate = reader.GetInt16(i++);
            result.Money = reader.GetDecimal(i++);
            result.TaxMoney = reader.GetDecimal(i++);

            return result;
        }

        /// <summary>
        /// Sets only State and UpdateTime on the row with the deal's Id, and returns the affected
        /// row count, which is zero when no such row exists. The passed deal's UpdateTime is
        /// changed in memory as well.
        /// </summary>
        [MethodExceptionAttribute(ExceptionVerbType.Update)]
        [TransactionSupportAttribute(TransactionMode.Required)]
        public virtual int UpdateState(BEDealData dealData, TransferState state)
        {
            var database = new Database();
            dealData.UpdateTime = DateTime.Now;

            var command = new StringBuilder();
            var parameters = new List<IDbDataParameter>
            {
                DatabaseFactory.CreateParameter("@Id", DbType.Int32, dealData.Id),
                DatabaseFactory.CreateParameter("@State", DbType.Int16, (short)state),
                DatabaseFactory.CreateParameter("@UpdateTime", DbType.DateTime, TableGateway.ToDBDateTime(dealData.UpdateTime)),
            };

            command.AppendFormat("UPDATE {0} SET State = @State, UpdateTime = @UpdateTime WHERE Id = @Id ", "DealData");

            return database.ExecuteCommand(command.ToString(), parameters.ToArray());
        }

        /// <summary>
        /// Finds up to three earlier deals that can serve as templates for beDealData. Only deals
        /// in Journal state with the same income or expenditure type qualify, and deals whose
        /// journal log touches a master locked for the user are left out. They are ranked by prefix
        /// matches on the text fields, with registration number matches first.
        /// </summary>
        [MethodExceptionAttribute(ExceptionVerbType.Select)]
        [TransactionSupportAttribute(TransactionMode.Required)]
        public virtual List<BEDealData> GetCandidate(BEDealData beDealData, BEAreaUser beAreaUser, BuManageMode buManageMode, bool useBelongingBase)
        {
            var result = new List<BEDealData>();
            var database = new Database();

            var command = new StringBuilder();
            var whereQuery = new WhereQueryBuilder(command);

            // TOP 3 caps the result. The first 26 columns mirror CreateSelectPartQuery so that
            // CreateFromReader can read them; the scoring columns after them are not read.
            command.Append("SELECT TOP 3 MT.Id,MT.Number,MT.IncomeExpenditureType,MT.Date,MT.ImportDateTime,MT.Customer,MT.Money,MT.Bu,MT.Item,MT.Summary,MT.URL, MT.Text1, MT.Text2, MT.Text3, MT.Text4, MT.Text5, MT.Number1, MT.Number2, MT.Number3, MT.Number4, MT.Number5, MT.State, MT.UpdateTime, MT.Source, MT.RegistrationNumber, MT.ReceivedEInvoiceId");
            // Counts how many of the nine text fields matched. The registration number match is
            // not counted here; it has its own sort key.
            command.Append(",(MT.match_customer+MT.match_item+MT.match_summary+MT.match_bu+MT.match_text1+MT.match_text2+MT.match_text3+MT.match_text4+MT.match_text5) AS match_count");
            // A matched field scores its stored length and an unmatched field scores 999, so in
            // the ascending sort the shortest matching text ranks first. Matching "ABC" against
            // stored "ABCD" (score 4) beats matching it against "ABC Corp" (score 8).
            command.Append(",CASE WHEN MT.match_customer = 1 THEN MT.len_customer ELSE 999 END AS match_customer");
            command.Append(",CASE WHEN MT.match_item = 1 THEN MT.len_item ELSE 999 END AS match_item");
            command.Append(",CASE WHEN MT.match_summary = 1 THEN MT.len_summary ELSE 999 END AS match_summary");
            command.Append(",CASE WHEN MT.match_bu = 1 THEN MT.len_bu ELSE 999 END AS match_bu");
            command.Append(",CASE WHEN MT.match_text1 = 1 THEN MT.len_text1 ELSE 999 END AS match_text1");
            command.Append(",CASE WHEN MT.match_text2 = 1 THEN MT.len_text2 ELSE 999 END AS match_text2");
            command.Append(",CASE WHEN MT.match_text3 = 1 THEN MT.len_text3 ELSE 999 END AS match_text3");
            command.Append(",CASE WHEN MT.match_text4 = 1 THEN MT.len_text4 ELSE 999 END AS match_text4");
            command.Append(",CASE WHEN MT.match_text5 = 1 THEN MT.len_text5 ELSE 999 END AS match_text5");
            // Gives 1 when the candidate has as many tax lines as beDealData. This is used only as
            // a late tie-breaker.
            command.Append(",CASE WHEN tax_rows = @TaxRows THEN 1 ELSE 0 END AS match_taxrows");
            // A null TaxBreakdownList counts as zero lines.
            whereQuery.Parameters.Add(DatabaseFactory.CreateParameter("@TaxRows", DbType.Int32, beDealData.TaxBreakdownList?.Count ?? 0));

            // ここから副問い合わせ
            command.Append(" FROM (");

            // The inner query lists the candidate columns under their plain names so that the
            // outer query can refer to them through MT.
            command.Append("SELECT DD.Id AS Id,DD.Number AS Number,DD.IncomeExpenditureType AS IncomeExpenditureType,DD.Date AS Date,DD.ImportDateTime AS ImportDateTime,DD.Customer AS Customer,DD.Money AS Money,DD.Bu AS Bu,DD.Item AS Item,DD.Summary AS Summary,DD.URL AS URL,DD.Text1 AS Text1,DD.Text2 AS Text2,DD.Text3 AS Text3,DD.Text4 AS Text4,DD.Text5 AS Text5,DD.Number1 AS Number1,DD.Number2 AS Number2,DD.Number3 AS Number3,DD.Number4 AS Number4,DD.Number5 AS Number5,DD.State AS State,DD.UpdateTime AS UpdateTime, DD.Source AS Source, DD.RegistrationNumber AS RegistrationNumber, DD.ReceivedEInvoiceId AS ReceivedEInvoiceId");
            // Each text field gives 1 when the stored value starts with the given value (LIKE
            // value + '%'). A null or empty given value never matches, so fields left blank on
            // beDealData add nothing to the score. The same pattern repeats for each field below.
            command.Append(",CASE WHEN @Customer IS NULL THEN 0 WHEN @Customer = '' THEN 0 WHEN DD.Customer LIKE @Customer+'%' THEN 1 ELSE 0 END AS match_customer");
            whereQuery.Parameters.Add(DatabaseFactory.CreateParameter("@Customer", DbType.String, beDealData.Customer));
            command.Append(",CASE WHEN @Item IS NULL THEN 0 WHEN @Item = '' THEN 0 WHEN DD.Item LIKE @Item+'%' THEN 1 ELSE 0 END AS match_item");
            whereQuery.Parameters.Add(DatabaseFactory.CreateParameter("@Item", DbType.String, beDealData.Item));
            command.Append(",CASE WHEN @Summary IS NULL THEN 0 WHEN @Summary = '' THEN 0 WHEN DD.Summary LIKE @Summary+'%' THEN 1 ELSE 0 END AS match_summary");
            whereQuery.Parameters.Add(DatabaseFactory.CreateParameter("@Summary", DbType.String, beDealData.Summary));
            command.Append(",CASE WHEN @Bu IS NULL THEN 0 WHEN @Bu = '' THEN 0 WHEN DD.Bu LIKE @Bu+'%' THEN 1 ELSE 0 END AS match_bu");
            whereQuery.Parameters.Add(DatabaseFactory.CreateParameter("@Bu", DbType.String, beDealData.Bu));
            command.Append(",CASE WHEN @Text1 IS NULL THEN 0 WHEN @Text1 = '' THEN 0 WHEN DD.Text1 LIKE @Text1+'%' THEN 1 ELSE 0 END AS match_text1");
            whereQuery.Parameters.Add(DatabaseFactory.CreateParameter("@Text1", DbType.String, beDealData.Text1));
            command.Append(",CASE WHEN @Text2 IS NULL THEN 0 WHEN @Text2 = '' THEN 0 WHEN DD.Text2 LIKE @Text2+'%' THEN 1 ELSE 0 END AS match_text2");
            whereQuery.Parameters.Add(DatabaseFactory.CreateParameter("@Text2", DbType.String, beDealData.Text2));
            command.Append(",CASE WHEN @Text3 IS NULL THEN 0 WHEN @Text3 = '' THEN 0 WHEN DD.Text3 LIKE @Text3+'%' THEN 1 ELSE 0 END AS match_text3");
            whereQuery.Parameters.Add(DatabaseFactory.CreateParameter("@Text3", DbType.String, beDealData.Text3));
            command.Append(",CASE WHEN @Text4 IS NULL THEN 0 WHEN @Text4 = '' THEN 0 WHEN DD.Text4 LIKE @Text4+'%' THEN 1 ELSE 0 END AS match_text4");
            whereQuery.Parameters.Add(DatabaseFactory.CreateParameter("@Text4", DbType.String, beDealData.Text4));
            command.Append(",CASE WHEN @Text5 IS NULL THEN 0 WHEN @Text5 = '' THEN 0 WHEN DD.Text5 LIKE @Text5+'%' THEN 1 ELSE 0 END AS match_text5");
            whereQuery.Parameters.Add(DatabaseFactory.CreateParameter("@Text5", DbType.String, beDealData.Text5));
            // Registration number is an exact match, not a prefix match. An empty value gives 0.
            command.Append(",CASE WHEN @RegistrationNumber = '' THEN 0 WHEN DD.RegistrationNumber = @RegistrationNumber THEN 1 ELSE 0 END AS match_RegistrationNumber");
            whereQuery.Parameters.Add(DatabaseFactory.CreateParameter("@RegistrationNumber", DbType.String, beDealData.RegistrationNumber));
            // The stored lengths are what the outer query uses as scores for matched fields.
            command.Append(",LEN(DD.Customer) AS len_customer");
            command.Append(",LEN(DD.Item) AS len_item");
            command.Append(",LEN(DD.Summary) AS len_summary");
            command.Append(",LEN(DD.Bu) AS len_bu");
            command.Append(",LEN(DD.Text1) AS len_text1");
            command.Append(",LEN(DD.Text2) AS len_text2");
            command.Append(",LEN(DD.Text3) AS len_text3");
            command.Append(",LEN(DD.Text4) AS len_text4");
            command.Append(",LEN(DD.Text5) AS len_text5");
            // Correlated count of tax lines for each candidate, compared with @TaxRows in the
            // outer query.
            command.Append(",(SELECT COUNT(DTB.DealDataId) FROM DealTaxBreakdown AS DTB WHERE DD.Id = DTB.DealDataId) AS tax_rows");

            command.Append(" FROM ");
            command.Append("DealData AS DD ");

            // The exclusion and type filters come from CreateWhereString, which also adds their
            // parameters to whereQuery. The user must be a BECommonAreaUser, or this cast throws.
            command.Append(CreateWhereString(whereQuery, beDealData, ((BECommonAreaUser)beAreaUser).Id, buManageMode));

            command.Append(" )MT ");

            // When enabled, only deals that have a journal log row made by the given user's
            // manager (and business group, see below) can be returned. The log rows are grouped
            // first so that each combination joins once.
            if (useBelongingBase)
            {
                command.Append("INNER JOIN (SELECT DealDataId, InputUserMgrId, InputUserBuGroupId from DealReceivedJournalLog GROUP BY DealDataId, InputUserMgrId, InputUserBuGroupId) AS DR2 ON MT.Id = DR2.DealDataId");
            }

            // A candidate needs at least one field match, the registration number included. This
            // WHERE sees the 0/1 flags of MT, not the length scores of the outer select.
            command.Append(" WHERE (MT.match_RegistrationNumber+MT.match_customer+MT.match_item+MT.match_summary+MT.match_bu+MT.match_text1+MT.match_text2+MT.match_text3+MT.match_text4+MT.match_text5) > 0");

            if (useBelongingBase)
            {
                command.Append(" AND DR2.InputUserMgrId = @InputUserMgrId");
                whereQuery.Parameters.Add(DatabaseFactory.CreateParameter("@InputUserMgrId", DbType.Int32, TableGateway.ToDBInt(beAreaUser.MgrId)));
                // A business group id of 0 leaves the group unfiltered, so only the manager id has
                // to match.
                if (beAreaUser.BuGroupId != 0)
                {
                    command.Append(" AND DR2.InputUserBuGroupId = @InputUserBuGroupId");
                    whereQuery.Parameters.Add(DatabaseFactory.CreateParameter("@InputUserBuGroupId", DbType.Int32, TableGateway.ToDBInt(beAreaUser.BuGroupId)));
                }
            }

            // Sort order: registration match, then most fields matched, then the shortest matched
            // lengths field by field, then the same tax line count, then the newest import, then
            // the highest id. The unqualified match_ names pick up the length scores of the select
            // list.
            command.Append(" ORDER BY match_RegistrationNumber DESC, match_count DESC, match_customer, match_item, match_summary, match_bu, match_text1, match_text2, match_text3, match_text4, match_text5, match_taxrows DESC, MT.ImportDateTime DESC, MT.Id DESC");

            using (var reader = database.ExecuteReader(command.ToString(), whereQuery.Parameters.ToArray()))
            {
                while (reader.Read())
                {
                    result.Add(CreateFromReader(reader));
                }
            }

            return result;
        }

        /// <summary>
        /// Returns the WHERE text for GetCandidate's inner query. It excludes any deal whose
        /// journal log rows reference a credit or debit account, or a manager, locked for the user
        /// in MasterLock, and it keeps Journal state plus the given income or expenditure type. The
        /// text is returned, while its parameters go into whereQuery, which must be the builder
        /// whose parameters the caller executes with.
        /// </summary>
        protected StringBuilder CreateWhereString(WhereQueryBuilder whereQuery, BEDealData beDealData, int loginId, BuManageMode buManageMode)
        {
            var result = new StringBuilder();
            // A deal is excluded when any one of its log rows hits a lock with LockType above
            // zero.
            result.Append(" WHERE DD.Id NOT IN (");

            result.Append(" SELECT DD1.Id FROM DealData AS DD1");
            result.Append(" INNER JOIN DealReceivedJournalLog AS DR ON DD1.Id = DR.DealDataId");
            result.Append(" LEFT JOIN MasterLock ML3 ON ML3.LockKmkId = DR.CrKmkId AND ML3.AreaUserId = @AreaUserId");
            result.Append(" LEFT JOIN MasterLock ML4 ON ML4.LockKmkId = DR.DrKmkId AND ML4.AreaUserId = @AreaUserId");
            result.Append(" LEFT JOIN MasterLock ML5 ON ML5.LockMgrId = DR.MgrId AND ML5.AreaUserId = @AreaUserId");

            // In this mode, locks on the debit or credit business unit also exclude a deal.
            if (buManageMode == BuManageMode.NotManage)
            {
                result.Append(" LEFT JOIN MasterLock ML1 ON ML1.LockBuId = DR.DrBuId AND ML1.AreaUserId = @AreaUserId");
                result.Append(" LEFT JOIN MasterLock ML2 ON ML2.LockBuId = DR.CrBuId AND ML2.AreaUserId = @AreaUserId");

                result.Append(" WHERE (DD1.State = @DD_State) AND (DD1.IncomeExpenditureType = @DD_IncomeExpenditureType) AND (ML1.LockType > 0 OR ML2.LockType > 0 OR ML3.LockType > 0 OR ML4.LockType > 0 OR ML5.LockType > 0)");
            }
            else if (buManageMode == BuManageMode.PLKmk)
            {
                // Business unit locks count here only when the linked account's
                // KmkAttributeLinkNumber lies outside @BS_FROM to @BS_TO. Within that range the
                // unit lock is ignored, while account and manager locks still apply.
                result.Append(" LEFT JOIN MasterLock ML1 ON ML1.LockBuId = DR.DrBuId AND ML1.AreaUserId = @AreaUserId");
                result.Append(" LEFT JOIN MasterLock ML2 ON ML2.LockBuId = DR.CrBuId AND ML2.AreaUserId = @AreaUserId");
                result.Append(" LEFT JOIN Kmk AS DrKmk ON DrKmk.Id = DR.DrKmkId");
                result.Append(" LEFT JOIN Kmk AS CrKmk ON CrKmk.Id = DR.CrKmkId");

                result.Append(" WHERE (DD1.State = @DD_State) AND (DD1.IncomeExpenditureType = @DD_IncomeExpenditureType) AND");
                result.Append(" ((ML1.LockType > 0 AND DrKmk.KmkAttributeLinkNumber NOT BETWEEN @BS_FROM AND @BS_TO) OR (ML2.LockType > 0 AND CrKmk.KmkAttributeLinkNumber NOT BETWEEN @BS_FROM AND @BS_TO) OR ML3.LockType > 0 OR ML4.LockType > 0 OR ML5.LockType > 0)");

                whereQuery.Parameters.Add(DatabaseFactory.CreateParameter("@BS_FROM", 100000));
                whereQuery.Parameters.Add(DatabaseFactory.CreateParameter("@BS_TO", 199999));
            }
            else
            {
                // In the remaining modes, business unit locks are not checked; only account and
                // manager locks exclude a deal.
                result.Append(" WHERE (DD1.State = @DD_State) AND (DD1.IncomeExpenditureType = @DD_IncomeExpenditureType) AND (ML3.LockType > 0 OR ML4.LockType > 0 OR ML5.LockType > 0)");
            }
            result.Append(" GROUP BY DD1.Id)");

            // The outer deal must match the same state and type that the exclusion subquery uses,
            // with the same parameters.
            result.Append(" AND (DD.State = @DD_State) AND (DD.IncomeExpenditureType = @DD_IncomeExpenditureType)");

            // @AreaUserId is shared by every MasterLock join above, so one parameter serves them
            // all.
            whereQuery.Parameters.Add(DatabaseFactory.CreateParameter("@AreaUserId", DbType.Int32, loginId));
            whereQuery.Parameters.Add(DatabaseFactory.CreateParameter("@DD_State", DbType.Int16, (short)TransferState.Journal));
            whereQuery.Parameters.Add(DatabaseFactory.CreateParameter("@DD_IncomeExpenditureType", DbType.Int16, (short)beDealData.IncomeExpenditureType));

            return result;
        }

        /// <summary>
        /// Returns the largest DealData id, or 0 when the table is empty, because the CASE turns a
        /// NULL MAX into 0.
        /// </summary>
        [MethodExceptionAttribute(ExceptionVerbType.Select)]
        [TransactionSupportAttribute(TransactionMode.Required)]
        public virtual int FindMaxDealDataId()
        {
            var gateway = new DealDataGateway();
            var command = new StringBuilder();
            var whereQuery = new WhereQueryBuilder(command);

            command.Append("SELECT CASE WHEN MAX(Id) IS NULL THEN 0 ELSE MAX(Id) END FROM DealData");

            return (int)gateway.ExecuteScalar(command, whereQuery.Parameters);
        }

        /// <summary>
        /// Inserts the deal through Insert, which assigns a new Id. Each tax line then gets that Id
        /// and a line number counting from 1 in list order, and all lines are batch-inserted. Both
        /// steps share this method's transaction setting.
        /// </summary>
        [MethodExceptionAttribute(ExceptionVerbType.Insert)]
        [TransactionSupportAttribute(TransactionMode.Required)]
        public virtual BEDealData InsertWrapper(BEDealData beDealData)
        {
            var insertedDealData = this.Insert(beDealData);

            var number = 1;
            insertedDealData.TaxBreakdownList.ForEach(delegate(BEDealTaxBreakdown beDealTaxBreakdown)
            {
                beDealTaxBreakdown.DealDataId = insertedDealData.Id;
                // number is captured by the delegate, so three lines get 1, 2 and 3.
                beDealTaxBreakdown.LineNumber = number++;
            });
            this.BatchInsertTaxBreakdown(insertedDealData.TaxBreakdownList);
            return insertedDealData;
        }

        /// <summary>
        /// Writes all given tax lines to DealTaxBreakdown with one BatchInsertCommand and returns
        /// the same list. A null or empty list returns a new empty list without touching the
        /// database.
        /// </summary>
        [MethodExceptionAttribute(ExceptionVerbType.Insert)]
        [TransactionSupportAttribute(TransactionMode.Required)]
        public virtual List<BEDealTaxBreakdown> BatchInsertTaxBreakdown(List<BEDealTaxBreakdown> beDealTaxBreakdownList)
        {
            if (beDealTaxBreakdownList == null || beDealTaxBreakdownList.Count == 0)
            {
                return new List<BEDealTaxBreakdown>();
            }

            // One entry per column, each naming the column, its DbType and how to read it from an
            // entity. The two amounts are sent as DbType.Currency.
            var dataList = new List<BatchCommandData<BEDealTaxBreakdown>>()
            {
                new BatchCommandData<BEDealTaxBreakdown>("DealDataId", DbType.Int32, null, beDealTaxBreakdown => beDealTaxBreakdown.DealDataId),
                new BatchCommandData<BEDealTaxBreakdown>("LineNumber", DbType.Int32, null, beDealTaxBreakdown => beDealTaxBreakdown.LineNumber),
                new BatchCommandData<BEDealTaxBreakdown>("TaxClassification", DbType.Int16, null, beDealTaxBreakdown => (short)beDealTaxBreakdown.TaxClassification),
                new BatchCommandData<BEDealTaxBreakdown>("TaxRate", DbType.Int16, null, beDealTaxBreakdown => beDealTaxBreakdown.TaxRate),
                new BatchCommandData<BEDealTaxBreakdown>("Money", DbType.Currency, null, beDealTaxBreakdown => beDealTaxBreakdown.Money),
                new BatchCommandData<BEDealTaxBreakdown>("TaxMoney", DbType.Currency, null, beDealTaxBreakdown => beDealTaxBreakdown.TaxMoney),
            };

            var batchCommand = new BatchInsertCommand<BEDealTaxBreakdown>("DealTaxBreakdown", 10, dataList);

            batchCommand.Execute(beDealTaxBreakdownList);

            return beDealTaxBreakdownList;
        }

        /// <summary>
        /// Maps one row by position into a deal. The reader must start with the 26 columns in the
        /// order of CreateSelectPartQuery; any columns after them are ignored. Text, date and the
        /// nullable e-invoice id go through the TableGateway conversions, while the ids, amounts
        /// and enum codes are read directly.
        /// </summary>
        protected static BEDealData CreateFromReader(IDataReader reader)
        {
            var result = new BEDealData();

            int index = 0;
            result.Id = reader.GetInt32(index++);
            result.Number = TableGateway.FromDBString(reader, index++);
            result.IncomeExpenditureType = (IncomeExpenditureType)reader.GetInt16(index++);
            result.Date = (IntDate)reader.GetInt32(index++);
            result.ImportDateTime = TableGateway.FromDBDateTime(reader, index++);
            result.Customer = TableGateway.FromDBString(reader, index++);
            result.Money = reader.GetDecimal(index++);
            result.Bu = TableGateway.FromDBString(reader, index++);
            result.Item = TableGateway.FromDBString(reader, index++);
            result.Summary = TableGateway.FromDBString(reader, index++);
            result.URL = TableGateway.FromDBString(reader, index++);
            result.Text1 = TableGateway.FromDBString(reader, index++);
            result.Text2 = TableGateway.FromDBString(reader, index++);
            result.Text3 = TableGateway.FromDBString(reader, index++);
            result.Text4 = TableGateway.FromDBString(reader, index++);
            result.Text5 = TableGateway.FromDBString(reader, index++);
            result.Number1 = reader.GetDecimal(index++);
            result.Number2 = reader.GetDecimal(index++);
            result.Number3 = reader.GetDecimal(index++);
            result.Number4 = reader.GetDecimal(index++);
            result.Number5 = reader.GetDecimal(index++);
            result.State = (TransferState)reader.GetInt16(index++);
            result.UpdateTime = TableGateway.FromDBDateTime(reader, index++);
            result.Source = (DealDataSource)reader.GetInt16(index++);
            result.RegistrationNumber = TableGateway.FromDBString(reader, index++);
            result.ReceivedEInvoiceId = TableGateway.FromDBInt(reader, index++);

            return result;
        }

        /// <summary>
        /// Filters the gateway-based queries on the unqualified Id column, using the condition's
        /// Id, IdOperator and IdCollection. A null condition adds nothing.
        /// </summary>
        protected static void AppendWherePhrase(WhereQueryBuilder whereQuery, BEDealDataCondition beCondition)
        {
            if (beCondition == null)
                return;

            whereQuery.Append(beCondition.IdOperator, "Id", beCondition.Id, beCondition.IdCollection);
        }

        /// <summary>
        /// Reads deals through the gateway, filtered only by id (AppendWherePhrase), and optionally
        /// sorted and locked for update. A null condition returns all rows unsorted.
        /// </summary>
        [MethodExceptionAttribute(ExceptionVerbType.Select)]
        [TransactionSupportAttribute(TransactionMode.Required)]
        public virtual List<BEDealData> Select(BEDealDataCondition beCondition, bool withUpdlock)
        {
            var result = new List<BEDealData>();

            var gateway = new DealDataGateway();
            StringBuilder command = new StringBuilder();
            WhereQueryBuilder whereQuery = new WhereQueryBuilder(command);

            command.Append(gateway.SelectPhrase);

            // Two lock hints are added in two places: the SQL Server one right after the select
            // phrase, where a table hint goes, and the PostgreSQL one at the very end, after ORDER
            // BY, where a FOR UPDATE clause goes.
            if (withUpdlock)
            {
                command.AppendFormat(" {0}", DatabaseFactory.GetLockHintForSqlServer(QueryLockHint.ForUpdate));
            }

            if (beCondition != null)
            {
                AppendWherePhrase(whereQuery, beCondition);
            }

            List<string> arrayList = new List<string>();
            // Id sorts by Id; Date sorts by Date and then ImportDateTime. Any other value, or a
            // null condition, means no ORDER BY.
            switch (beCondition != null ? beCondition.OrderBy : BEDealDataCondition.OrderByType.None)
            {
                case BEDealDataCondition.OrderByType.Id:
                    arrayList.AddRange(new string[]
                        {
                            "Id"
                        });
                    break;
                case BEDealDataCondition.OrderByType.Date:
                    arrayList.AddRange(new string[]
                        {
                            "Date",
                            "ImportDateTime"
                        });
                    break;
            }
            if (arrayList.Count > 0)
            {
                // OrderByDirection true means ascending, and every sort column uses the same
                // direction.
                bool asc = (beCondition == null || beCondition.OrderByDirection);
                arrayList = arrayList.ConvertAll<string>(s => DatabaseFactory.GetOrderbyColumn(s, asc));
                StringBuilder stringBuilder = new StringBuilder();
                stringBuilder.Append(" ORDER BY ");
                stringBuilder.Append(string.Join(", ", arrayList.ToArray()));
                command.Append(stringBuilder.ToString());
            }

            if (withUpdlock)
            {
                command.AppendFormat(" {0}", DatabaseFactory.GetLockHintForPostgeSql(QueryLockHint.ForUpdate));
            }

            using (IDataReader reader = gateway.ExecuteReader(command, whereQuery.Parameters))
            {
                while (reader.Read())
                {
                    result.Add(CreateFromReader(reader));
                }
            }

            return result;
        }

        /// <summary>
        /// Same as Select without the update lock.
        /// </summary>
        [MethodExceptionAttribute(ExceptionVerbType.Select)]
        [TransactionSupportAttribute(TransactionMode.Required)]
        public virtual List<BEDealData> Select(BEDealDataCondition beCondition)
        {
            return Select(beCondition, false);
        }

        /// <summary>
        /// Counts deals matching the same id filter that Select uses; a null condition counts every
        /// row.
        /// </summary>
        [MethodExceptionAttribute(ExceptionVerbType.Select)]
        [TransactionSupportAttribute(TransactionMode.Required)]
        public virtual int SelectCount(BEDealDataCondition beCondition)
        {
            DealDataGateway gateway = new DealDataGateway();
            StringBuilder command = new StringBuilder();
            WhereQueryBuilder whereQuery = new WhereQueryBuilder(command);

            command.Append(gateway.SelectCountPhrase);

            if (beCondition != null)
            {
                AppendWherePhrase(whereQuery, beCondition);
            }

            return (int)gateway.ExecuteScalar(command, whereQuery.Parameters);
        }

        /// <summary>
        /// Assigns a new id from DAIdGenerator for "DealData" and sets UpdateTime to now, both on
        /// the passed object, which is then returned. InsertWrapper depends on this Id being set
        /// before it numbers the tax lines.
        /// </summary>
        [MethodExceptionAttribute(ExceptionVerbType.Insert)]
        [TransactionSupportAttribute(TransactionMode.Required)]
        public virtual BEDealData Insert(BEDealData beInsert)
        {
            DealDataGateway gateway = new DealDataGateway();
            beInsert.Id = new DAIdGenerator().New("DealData");
            beInsert.UpdateTime = DateTime.Now;

            gateway.Insert(
                beInsert.Id,
                TableGateway.ToDBString(beInsert.Number),
                (short)beInsert.IncomeExpenditureType,
                (int)beInsert.Date,
                TableGateway.ToDBDateTime(beInsert.UpdateTime),
                TableGateway.ToDBString(beInsert.Customer),
                beInsert.Money,
                TableGateway.ToDBString(beInsert.Bu),
                TableGateway.ToDBString(beInsert.Item),
                TableGateway.ToDBString(beInsert.Summary),
                TableGateway.ToDBString(beInsert.URL),
                TableGateway.ToDBString(beInsert.Text1),
                TableGateway.ToDBString(beInsert.Text2),
                TableGateway.ToDBString(beInsert.Text3),
                TableGateway.ToDBString(beInsert.Text4),
                TableGateway.ToDBString(beInsert.Text5),
                beInsert.Number1,
                beInsert.Number2,
                beInsert.Number3,
                beInsert.Number4,
                beInsert.Number5,
                (short)beInsert.State,
                TableGateway.ToDBDateTime(beInsert.UpdateTime),
                (short)beInsert.Source,
                TableGateway.ToDBString(beInsert.RegistrationNumber),
                TableGateway.ToDBInt(beInsert.ReceivedEInvoiceId));

            return beInsert;
        }

        /// <summary>
        /// Deletes by the entity's Id and returns the gateway's result, the affected row count. Tax
        /// lines in DealTaxBreakdown are not touched here.
        /// </summary>
        [MethodExceptionAttribute(ExceptionVerbType.Delete)]
        [TransactionSupportAttribute(TransactionMode.Required)]
        public virtual int Delete(BEDealData beDelete)
        {
            DealDataGateway gateway = new DealDataGateway();

            return gateway.Delete(beDelete.Id);
        }

        [MethodExceptionAttribute(ExceptionVerbType.Delete)]
        [TransactionSupportAttribute(TransactionMode.Required)]
        public virtual int Delete(int id)
        {
            DealDataGateway gateway = new DealDataGateway();

            return gateway.Delete(id);
        }

        /// <summary>
        /// Writes every column of the row with beUpdate's Id, after setting UpdateTime to now on
        /// the object. updatedCount receives the gateway's count, which is zero when no row has
        /// that Id.
        /// </summary>
        [MethodExceptionAttribute(ExceptionVerbType.Update)]
        [TransactionSupportAttribute(TransactionMode.Required)]
        public virtual BEDealData Update(BEDealData beUpdate, out int updatedCount)
        {
            DealDataGateway gateway = new DealDataGateway();
            beUpdate.UpdateTime = DateTime.Now;

            updatedCount = gateway.Update(
                beUpdate.Id,
                TableGateway.ToDBString(beUpdate.Number),
                (short)beUpdate.IncomeExpenditureType,
                (int)beUpdate.Date,
                TableGateway.ToDBDateTime(beUpdate.ImportDateTime),
                TableGateway.ToDBString(beUpdate.Customer),
                beUpdate.Money,
                TableGateway.ToDBString(beUpdate.Bu),
                TableGateway.ToDBString(beUpdate.Item),
                TableGateway.ToDBString(beUpdate.Summary),
                TableGateway.ToDBString(beUpdate.URL),
                TableGateway.ToDBString(beUpdate.Text1),
                TableGateway.ToDBString(beUpdate.Text2),
                TableGateway.ToDBString(beUpdate.Text3),
                TableGateway.ToDBString(beUpdate.Text4),
                TableGateway.ToDBString(beUpdate.Text5),
                beUpdate.Number1,
                beUpdate.Number2,
                beUpdate.Number3,
                beUpdate.Number4,
                beUpdate.Number5,
                (short)beUpdate.State,
                TableGateway.ToDBDateTime(beUpdate.UpdateTime),
                (short)beUpdate.Source,
                TableGateway.ToDBString(beUpdate.RegistrationNumber),
                TableGateway.ToDBInt(beUpdate.ReceivedEInvoiceId));

            return beUpdate;
        }
    }

    #endregion
}
