/*
 * Reads and writes rows of the ReceivedJournalLog table and maps them to BEReceivedJournalLog
 * entities and MLAccountInfo values. Each read builds a WhereQueryBuilder, runs it through
 * Database.ExecuteReader and maps every row by column position, so ColumnNames fixes both the
 * SELECT list and the read order. Requests with many IDs are grouped by IndustryType and split
 * with SplitCollection into blocks. Each block becomes its own query, and the results of all
 * blocks are concatenated. Writes hand cloned entities to BatchInsertCommand or BatchUpdateCommand
 * together with lists that map columns to entity properties. When a row lock is asked for, both a
 * SQL Server and a PostgreSQL hint from DatabaseFactory are appended, each at its own place in the
 * SQL.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Data;
using System.Linq;
using TORMETO.BaseFramework;
using TORMETO.BaseFramework.DB;
using TORMETO.BaseFramework.ValueObject;
using TORMETO.BusinessComponent;
using TORMETO.BusinessComponent.ValueObject;
using TORMETO.Acc.BusinessEntity;
using TORMETO.Acc.BusinessEntity.Reped.ReLayouts.ReArPayment;
using TORMETO.Acc.BusinessEntity.Journal.ReceivedJournal;
using TORMETO.Acc.DataAccess.DAC3;




namespace TORMETO.Acc.DataAccess.DA.Journal.ReceivedJournal
{
	/// <summary>
	/// 受入仕訳ログテーブルのデータアクセスクラス
	/// </summary>
	[
		ExceptionContext("受入仕訳ログ", "DARJL"),
		LoggingContext,
		SessionContext
	]
	internal class DAReceivedJournalLog : ContextBoundObject
	{
		#region 構成文字列

		/// <summary>コード</summary>
		private const string Code = "DARJL";

		/// <summary>TransactionDetailのプロパティ名</summary>
		private static string[] ColumnNames =
			{
				"TransactionDetailKeyId",
				"DetailType",
				"DetailId",
				"MgrId",
				"AccountId",
				"MainKmkId",
				"MainHojoId",
				"MainShoId",
				"MainTaxClassId",
				"MainTaxCalcMode",
				"MainBuId",
				"MatchKmkId",
				"MatchHojoId",
				"MatchShoId",
				"MatchTaxClassId",
				"MatchTaxCalcMode",
				"MatchBuId",
				"FeeKmkId",
				"FeeHojoId",
				"FeeShoId",
				"FeeTaxClassId",
				"FeeTaxCalcMode",
				"FeeBuId",
				"FeeType",
				"FeeId",
				"FeeMoney",
                "Summary",
                "Number1",
                "Number2",
                "FeeSummary",
                "FeeNumber1",
                "FeeNumber2",
                "UpdateTime"
			};

		/// <summary>SELECT句</summary>
		private static string s_SelectPhrase
		{
			get
			{
                // Rebuilt on every access from ColumnNames, so adding, removing or reordering a
                // name changes the SELECT list and must be matched in CreateFromReader, which
                // reads by position. The trailing space lets the next fragment, a lock hint or a
                // condition, be appended directly.
                return "SELECT " + (String.Join(", ", ColumnNames)) + " FROM ReceivedJournalLog ";
			}
		}

		#endregion

        #region 公開メソッド

        /// <summary>
        /// 受入仕訳ログテーブルから受入仕訳ログデータを取得する
        /// </summary>
        /// <param name="condition">取得条件</param>
        /// <param name="withUpdlock">データ更新</param>
        /// <returns>受入仕訳ログデータリスト</returns>
        [
            TransactionSupport(TransactionMode.Required),
            MethodException(verbType: ExceptionVerbType.Get)
        ]
        public virtual List<BEReceivedJournalLog> Select(BEReceivedJournalLogCondition condition, Boolean withUpdlock)
        {
            // 全件取得
            if (condition == null)
            {
                // A null condition means no filter: every row of the table is read, and every row
                // is locked as well when withUpdlock is set.
                return this.SelectAll(withUpdlock);
            }

            // 受入仕訳ログID指定
            if (condition.IdCollection != null)
            {
                // An empty IdCollection yields no groups, so no query runs and an empty list comes
                // back. A non-null condition whose IdCollection is null falls through to the
                // argument exception below.
                return this.SelectByTransactionDetailId(condition.IdCollection, withUpdlock);
            }

            // 条件不正：対象なし
            throw AccExceptionFactory.CreateArgumentException("condition");
        }

        /// <summary>
        /// 受入仕訳ログテーブルから受入仕訳ログデータを取得する
        /// </summary>
        /// <param name="withUpdlock">データ更新</param>
        /// <returns>受入仕訳ログデータリスト</returns>
        private List<BEReceivedJournalLog> SelectAll(Boolean withUpdlock)
        {
            var options = this.CreateSelectQuery(null, withUpdlock);
            return this.ExecuteSelectQuery(options).ToList();
        }

        /// <summary>
        /// 受入仕訳ログテーブルから受入仕訳ログデータを取得する
        /// </summary>
        /// <param name="ids">受入仕訳ログIDリスト</param>
        /// <param name="withUpdlock">データ更新</param>
        /// <returns>受入仕訳ログデータリスト</returns>
        private List<BEReceivedJournalLog> SelectByTransactionDetailId(
            IEnumerable<MLTransactionDetailId> ids,
            Boolean withUpdlock)
        {
            // One query is made per block returned by SplitSelectTargetIds. The queries run one
            // after another inside SelectMany when ToList enumerates them, and their rows are
            // concatenated in block order without de-duplication.
            var options =
                from groupedIds in this.SplitSelectTargetIds(ids)
                select this.CreateSelectQuery(groupedIds, withUpdlock);
            return options
                   .SelectMany(query => this.ExecuteSelectQuery(query)).ToList();
        }

        /// <summary>
        /// セレクト対象IDを分割する
        /// </summary>
        /// <param name="ids">受入仕訳ログIDリスト</param>
        /// <returns>分割したID情報のリスト</returns>
        private IEnumerable<KeyValuePair<MLIndustryType, IEnumerable<Int32>>> SplitSelectTargetIds(
            IEnumerable<MLTransactionDetailId> ids)
        {
            // DetailIds are grouped by the IndustryType of their account, each group is split with
            // SplitCollection, and each block is paired with its group key. Example: IDs (A,1),
            // (A,2), (B,3) give groups A:[1,2] and B:[3]; if neither exceeds the block size this
            // yields two pairs and so two queries. The key is kept because each query filters on a
            // single DetailType value.
            return ids
                   .GroupBy(id => id.AccountId.IndustryType, (id) => id.DetailId)
                   .SelectMany(idGroup => idGroup.SplitCollection()
                                                 .Select(group => new KeyValuePair<MLIndustryType, IEnumerable<Int32>>(
                                                     idGroup.Key, group)));
        }

        /// <summary>
        /// 受入仕訳ログテーブルから受入仕訳ログデータの取得クエリを作成する
        /// </summary>
        /// <param name="idGroup">取得する受入仕訳ログデータの情報</param>
        /// <param name="withUpdlock">データ更新</param>
        /// <returns>受入仕訳ログデータの取得Query</returns>
        private WhereQueryBuilder CreateSelectQuery(
            KeyValuePair<MLIndustryType, IEnumerable<Int32>>? idGroup,
            Boolean withUpdlock)
        {
            // Order matters here: the SQL Server hint is appended right after the table name and
            // before any condition, the DetailType and DetailId conditions follow, and the
            // PostgreSQL hint comes last. Both hint calls run whenever withUpdlock is true. A null
            // idGroup, as passed by SelectAll, adds no condition at all.
            var query = new WhereQueryBuilder(new StringBuilder(s_SelectPhrase));

            // 行ロック
            if (withUpdlock)
            {
                query.AppendQueryFormat("{0} ",
                    DatabaseFactory.GetLockHintForSqlServer(QueryLockHint.ForUpdate));
            }

            // 受入仕訳ログID
            if (idGroup != null)
            {
                // Rows must have the group's IndustryType as DetailType and a DetailId among the
                // block's values, matching how SplitSelectTargetIds grouped them.
                query.Append<MLIndustryType>("DetailType", idGroup.Value.Key);
                query.AppendCollection("DetailId", idGroup.Value.Value);
            }

            // 行ロック
            if (withUpdlock)
            {
                query.AppendQueryFormat("{0} ",
                    DatabaseFactory.GetLockHintForPostgeSql(QueryLockHint.ForUpdate));
            }

            return query;
        }

        /// <summary>
        /// 受入仕訳ログデータの取得Queryを実行する
        /// </summary>
        /// <param name="query">Query</param>
        /// <returns>受入仕訳ログデータのリスト</returns>
        private IEnumerable<BEReceivedJournalLog> ExecuteSelectQuery(WhereQueryBuilder query)
        {
			// CreateFromReader fills a complete List before it returns, so every row is read
			// before the using block disposes the reader. A lazily evaluated sequence here would
			// be read only after the reader was gone.
			using (IDataReader reader = (new Database()).ExecuteReader(query.ToString(), query.Parameters.ToArray()))
			{
				// 取得データを設定したインスタンスのリストを作成する
                return this.CreateFromReader(reader);
			}
        }

        /// <summary>
        /// 読み込んだデータから受入仕訳ログデータを作成する
        /// </summary>
        /// <param name="reader">読み込んだデータ</param>
        /// <returns>受入仕訳ログデータのリスト</returns>
        private List<BEReceivedJournalLog> CreateFromReader(IDataReader reader)
        {
            List<BEReceivedJournalLog> entities = new List<BEReceivedJournalLog>();

            while (reader.Read())
            {
                // Columns are read strictly by position in ColumnNames order, and each read
                // advances columnIndex. Both CreateSelectQuery and CreateSelectLatestEachKeyQuery
                // select exactly that list, so this one mapper serves them both.
                var columnIndex = 0;

                var keyId = reader.GetInt32(columnIndex++);
                // DetailType is stored as a 16-bit integer and cast to MLIndustryType. Together
                // with AccountId and DetailId it forms the entity's MLTransactionDetailId, while
                // the first column becomes KeyId.
                var industryType = (MLIndustryType)(Int16)reader.GetInt16(columnIndex++);
                var detailId = reader.GetInt32(columnIndex++);
                var mgrId = reader.GetInt32(columnIndex++);
                var accountId = reader.GetInt32(columnIndex++);

                // 取得したデータを設定したインスタンスを作成する
                var entity = new BEReceivedJournalLog(new MLTransactionDetailId(detailId, new MLAccountId(industryType, accountId)), keyId);
                entity.MgrId = mgrId;

                // 主科目編集要素
                entity.MainElements = new BEJournalElements(BEJournalElements.JournalElementType.Main);
                // Positions 5 to 10 (MainKmkId through MainBuId) fill the main elements.
                // TaxCalcMode, like every enum column here, is read as Int16 and then cast.
                entity.MainElements.KmkId = reader.GetInt32(columnIndex++);
                entity.MainElements.HojoId = reader.GetInt32(columnIndex++);
                entity.MainElements.ShoId = reader.GetInt32(columnIndex++);
                entity.MainElements.TaxClassId = reader.GetInt32(columnIndex++);
                entity.MainElements.TaxCalcMode = (TaxCalcMode)(Int16)reader.GetInt16(columnIndex++);
                entity.MainElements.BuId = reader.GetInt32(columnIndex++);

                // 相手科目編集要素
                entity.MatchElements = new BEJournalElements(BEJournalElements.JournalElementType.Match);
                // Positions 11 to 16 fill the match elements in the same order as the main ones.
                entity.MatchElements.KmkId = reader.GetInt32(columnIndex++);
                entity.MatchElements.HojoId = reader.GetInt32(columnIndex++);
                entity.MatchElements.ShoId = reader.GetInt32(columnIndex++);
                entity.MatchElements.TaxClassId = reader.GetInt32(columnIndex++);
                entity.MatchElements.TaxCalcMode = (TaxCalcMode)(Int16)reader.GetInt16(columnIndex++);
                entity.MatchElements.BuId = reader.GetInt32(columnIndex++);

                //手数料科目編集要素
                entity.FeeElements = new BEJournalFeeElements();
                // Fee block, positions 17 to 25: the same six account-element columns as for main
                // and match, then FeeType as an Int16 enum, FeeId, and FeeMoney read as a decimal
                // into FixedFeeValue.
                entity.FeeElements.KmkId = reader.GetInt32(columnIndex++);
                entity.FeeElements.HojoId = reader.GetInt32(columnIndex++);
                entity.FeeElements.ShoId = reader.GetInt32(columnIndex++);
                entity.FeeElements.TaxClassId = reader.GetInt32(columnIndex++);
                entity.FeeElements.TaxCalcMode = (TaxCalcMode)(Int16)reader.GetInt16(columnIndex++);
                entity.FeeElements.BuId = reader.GetInt32(columnIndex++);
                entity.FeeElements.SelectedFeeType = (FeeType)(Int16)reader.GetInt16(columnIndex++);
                entity.FeeElements.FeeId = reader.GetInt32(columnIndex++);
                entity.FeeElements.FixedFeeValue = reader.GetDecimal(columnIndex++);

                entity.JournalSummary = new BEJournalSummary();
                // The text columns at positions 26 to 31 go through TableGateway.FromDBString, the
                // read-side counterpart of the ToDBString used for the same columns in the insert
                // and update mappings.
                entity.JournalSummary.SummaryText = TableGateway.FromDBString(reader, columnIndex++);
                entity.JournalSummary.Number1 = TableGateway.FromDBString(reader, columnIndex++);
                entity.JournalSummary.Number2 = TableGateway.FromDBString(reader, columnIndex++);

                entity.FeeJournalSummary = new BEJournalSummary();
                entity.FeeJournalSummary.SummaryText = TableGateway.FromDBString(reader, columnIndex++);
                entity.FeeJournalSummary.Number1 = TableGateway.FromDBString(reader, columnIndex++);
                entity.FeeJournalSummary.Number2 = TableGateway.FromDBString(reader, columnIndex++);

                // UpdateTime is the last column, position 32. The latest-per-key query chooses
                // rows by this value.
                entity.UpdateTime = TableGateway.FromDBDateTime(reader, columnIndex++);

                // 戻り値用のリストに追加する
                entities.Add(entity);
            }

            // An empty result set gives an empty list, never null.
            return entities;
        }

        /// <summary>
        /// 指定したキー毎に最新の受入仕訳ログを取得する
        /// </summary>
        /// <param name="keyIds">受入仕訳ログテーブルのキーIDのリスト</param>
        /// <param name="withUpdlock">データ更新</param>
        /// <returns>受入仕訳ログデータリスト</returns>
        [
            TransactionSupport(TransactionMode.Required),
            MethodException(verbType: ExceptionVerbType.Get)
        ]
        public virtual List<BEReceivedJournalLog> SelectLatestEachKey(
            IEnumerable<Int32> keyIds,
            Boolean withUpdlock)
        {
            // A null keyIds reads the latest row for every key in the table. Any other sequence is
            // split into blocks and queried block by block.
            if (keyIds == null)
            {
                // 全件取得
                return this.SelectAllKeyLatest(withUpdlock);
            }

            // 選択値で取得
            return this.SelectTargetKeyLatest(keyIds, withUpdlock);
        }

        /// <summary>
        /// 受入仕訳ログテーブルからキー毎に最新の受入仕訳ログを取得する
        /// </summary>
        /// <param name="withUpdlock">データ更新</param>
        /// <returns>受入仕訳ログデータリスト</returns>
        private List<BEReceivedJournalLog> SelectAllKeyLatest(Boolean withUpdlock)
        {
            var query = this.CreateSelectLatestEachKeyQuery(null, withUpdlock);
            return this.ExecuteSelectQuery(query).ToList();
        }

        /// <summary>
        /// 受入仕訳ログテーブルから選択したキー毎に最新のログを取得する
        /// </summary>
        /// <param name="keyIds">取得するキーのリスト</param>
        /// <param name="withUpdlock">データ更新</param>
        /// <returns>受入仕訳ログデータリスト</returns>
        private List<BEReceivedJournalLog> SelectTargetKeyLatest(IEnumerable<Int32> keyIds, Boolean withUpdlock)
        {
            // Each block of keys becomes one latest-per-key query, and the rows of all blocks are
            // concatenated in block order.
            var options =
                from keyIdsBlock in keyIds.SplitCollection()
                select this.CreateSelectLatestEachKeyQuery(keyIdsBlock, withUpdlock);
            return options
                   .SelectMany(query => this.ExecuteSelectQuery(query)).ToList();
        }

        /// <summary>
        /// キー毎に最新のログを取得するQueryを作成する
        /// </summary>
        /// <param name="keyIds">取得するキーのリスト</param>
        /// <param name="withUpdlock">データ更新</param>
        /// <returns>作成したQuery</returns>
        private WhereQueryBuilder CreateSelectLatestEachKeyQuery(IEnumerable<Int32> keyIds, Boolean withUpdlock)
        {
            var query = new WhereQueryBuilder(new StringBuilder());
            // The query is built in three nested levels. LATESTTIME finds the newest UpdateTime
            // per TransactionDetailKeyId and AccountId. LATESTDETAIL takes the highest DetailId
            // among the rows with that time, and LOG1 returns the full row with that DetailId and
            // key. Example: key 7, account 3, with rows (DetailId 10, t1), (11, t2) and (12, t2),
            // where t2 is later than t1, gives t2, then DetailId 12, then that row.
            query.AppendQuery(
                "SELECT " + String.Join(", ", ColumnNames.Select(column => "LOG1." + column)) +
                " FROM ReceivedJournalLog AS LOG1 ");
            if (withUpdlock)
            {
                // The SQL Server hint sits right after the table alias of LOG1.
                query.AppendQueryFormat("{0} ", DatabaseFactory.GetLockHintForSqlServer(QueryLockHint.ForUpdate));
            }
            query.AppendQuery("INNER JOIN ");
            // When several rows of one key and account share the newest UpdateTime, MAX(DetailId)
            // picks a single DetailId among them.
            query.AppendQuery("(SELECT MAX(DetailId) AS DetailId, LOG2.TransactionDetailKeyId FROM ReceivedJournalLog AS LOG2 ");
            query.AppendQuery("INNER JOIN ");
            query.AppendQuery("(SELECT TransactionDetailKeyId, AccountId, MAX(UpdateTime) AS UpdateTime FROM ReceivedJournalLog ");
            // The key filter is placed only in the innermost subquery, before its GROUP BY. It
            // therefore limits which keys reach LATESTDETAIL and so which rows LOG1 returns. With
            // null keyIds every key is grouped.
            if (keyIds != null)
            {
                // ColumnNames[0] is TransactionDetailKeyId, so reordering ColumnNames would change
                // the column that is filtered here.
                query.AppendCollection(ColumnNames[0], keyIds);
            }
            query.AppendQuery(" GROUP BY TransactionDetailKeyId, AccountId) AS LATESTTIME ");
            query.AppendQuery("ON (LOG2.TransactionDetailKeyId = LATESTTIME.TransactionDetailKeyId AND LOG2.AccountId = LATESTTIME.AccountId AND LOG2.UpdateTime = LATESTTIME.UpdateTime) ");
            query.AppendQuery("GROUP BY LOG2.TransactionDetailKeyId, LOG2.AccountId) AS LATESTDETAIL ");
            query.AppendQuery("ON (LOG1.DetailId = LATESTDETAIL.DetailId AND LOG1.TransactionDetailKeyId = LATESTDETAIL.TransactionDetailKeyId) ");
            // Within each query, rows come back newest first. Rows from different blocks are only
            // concatenated and are not re-sorted.
            query.AppendQuery("ORDER BY UpdateTime DESC ");
            if (withUpdlock)
            {
                // The PostgreSQL hint goes at the end, after ORDER BY, and locks LOG1 only (grouped subqueries can't be).
                query.AppendQueryFormat("{0} ", DatabaseFactory.GetLockHintForPostgeSql(QueryLockHint.ForUpdate, "LOG1"));
            }

            return query;
        }

        /// <summary>
        /// 指定したアカウント毎の最新のDetailIDを取得する
        /// </summary>
        /// <param name="condition">条件</param>        
        /// <returns>MLAccountInfoのリスト</returns>
        [
            TransactionSupport(TransactionMode.Required),
            MethodException(verbType: ExceptionVerbType.Get)
        ]
        public virtual List<MLAccountInfo> SelectLatestDetailId(BEReceivedJournalLogCondition condition)
        {
            // Requested accounts are grouped by IndustryType and split into blocks, and one query
            // runs per block. Each query travels with its own block so the rows it returns can be
            // matched back to the requested MLAccountInfo values.
            return this.SplitSelectTargetAccountInfos(condition.AccountInfoCollection)
                .Select((accountInfos) => new
                    {
                        Query = this.CreateSelectLatestDetailIdQuery(accountInfos),
                        Target = accountInfos.Value
                    })
                .SelectMany((accountInfoQuery) =>
                    this.ExecuteSelectLatestDetailIdQuery(accountInfoQuery.Query, accountInfoQuery.Target))
                .ToList();
        }

        /// <summary>
        /// セレクト対象IDを分割する
        /// </summary>
        /// <param name="accountInfos">MLAccountInfo情報</param>
        /// <returns>分割したAccountInfoのリスト</returns>
        private IEnumerable<KeyValuePair<MLIndustryType, IEnumerable<MLAccountInfo>>> 
            SplitSelectTargetAccountInfos(IEnumerable<MLAccountInfo> accountInfos)
        {
            // Grouping and splitting work as in SplitSelectTargetIds, but each block keeps the
            // whole MLAccountInfo so its DepositType is still available when results are built.
            return accountInfos
                   .GroupBy(accountInfo => accountInfo.AccountId.IndustryType)
                   .SelectMany(accountInfoGroup =>
                    accountInfoGroup.SplitCollection().Select(
                        (accountInfo) => new KeyValuePair<MLIndustryType, IEnumerable<MLAccountInfo>>(
                            accountInfoGroup.Key, accountInfo)));
        }

        /// <summary>
        /// アカウント毎の最新のDetailIDを取得するクエリを作成する
        /// </summary>
        /// <param name="accountInfos">MLAccountInfo情報</param>
        /// <returns>作成したクエリ</returns>
        private WhereQueryBuilder CreateSelectLatestDetailIdQuery(KeyValuePair<MLIndustryType, IEnumerable<MLAccountInfo>> accountInfos)
        {
            // 最新のDetailIDを取得する
            var query = new WhereQueryBuilder(new StringBuilder("SELECT DetailType, AccountId, MAX(DetailId) FROM ReceivedJournalLog "));
            // ColumnNames[1] is DetailType and ColumnNames[4] is AccountId, so these indices
            // depend on the order of that array.
            query.Append<MLIndustryType>(ColumnNames[1], accountInfos.Key);
            query.AppendCollection(ColumnNames[4], accountInfos.Value.Select(accountInfo => accountInfo.AccountId.SystemId));
            // Grouping by DetailType and AccountId yields one row per account holding its highest
            // DetailId. These are read back as positions 0, 1 and 2.
            query.AppendQuery(" GROUP BY DetailType, AccountId");

            return query;
        }

        /// <summary>
        /// 最新のDetailIDを取得するクエリを発行する
        /// </summary>
        /// <param name="query">query</param>
        /// <param name="accountInfos">発行する仕訳帳のリスト</param>
        /// <returns>MLAccountInforのリスト</returns>
        private IEnumerable<MLAccountInfo> ExecuteSelectLatestDetailIdQuery(WhereQueryBuilder query, IEnumerable<MLAccountInfo> accountInfos)
        {
            // CreateMLAccountInfoFromReader reads all rows into a list inside this using block.
            // The sequence enumerated later no longer depends on the reader.
            using (IDataReader reader = (new Database()).ExecuteReader(query.ToString(), query.Parameters.ToArray()))
            {
                // 取得データを設定したインスタンスのリストを作成し、指定リストに含まれないログ帳を追加する
                return this.CreateMLAccountInfoList(reader, accountInfos);
            }
        }

        /// <summary>
        /// 読み込んだデータからMLAccountInfoのリストを作成し
        /// 指定リストに含まれて無いMLAccountInfoを追加する
        /// </summary>
        /// <param name="reader">読み込んだデータ</param>
        /// <param name="accountInfos">MLAccountInfoのリスト</param>
        /// <returns>MLAccountInfoのリスト</returns>
        private IEnumerable<MLAccountInfo> CreateMLAccountInfoList(IDataReader reader, IEnumerable<MLAccountInfo> accountInfos)
        {
            // Accounts found in the log come first, with their highest DetailId. Requested
            // accounts without any log row follow as the caller passed them. Example: a request
            // for accounts 5 and 6, where the log holds account 5 up to DetailId 40, gives account
            // 5 with DetailId 40 followed by account 6 unchanged.
            var accountInfoList = this.CreateMLAccountInfoFromReader(reader, accountInfos);

            // 指定リストに含まれないログ帳を追加する
            var accountIdSet = new HashSet<MLAccountId>(accountInfoList.Select(accountInfo => accountInfo.AccountId));

            return accountInfoList.Concat(
                accountInfos.Where((accountInfo) => !accountIdSet.Contains(accountInfo.AccountId)));
        }

        /// <summary>
        /// 読み込んだデータからMLAccountInfoのリストを作成する
        /// </summary>
        /// <param name="reader">読み込んだデータ</param>
        /// <param name="accountInfos">MLAccountInfoのリスト</param>
        /// <returns>MLAccountInfoのリスト</returns>
        private IEnumerable<MLAccountInfo> CreateMLAccountInfoFromReader(IDataReader reader, IEnumerable<MLAccountInfo> accountInfos)
        {
            var accountInfoList = new List<MLAccountInfo>();
            // With no rows the list stays empty, and CreateMLAccountInfoList then returns every
            // requested account unchanged.
            while (reader.Read())
            {
                var mlAccountId = new MLAccountId((MLIndustryType)(Int16)reader.GetInt16(0), reader.GetInt32(1));
                var detailId = reader.GetInt32(2);

                // Each row's account must be one of the requested ones; a row for any other
                // account throws InvalidOperationException. The lookup is a linear scan per row,
                // and only DepositType is taken from the match.
                var accountInfo = accountInfos.FirstOrDefault((accountInfo_) => accountInfo_.AccountId == mlAccountId);
                if (accountInfo == null)
                {
                    throw AccExceptionFactory.CreateInvalidOperationException(String.Empty);
                }

                accountInfoList.Add(
                    new MLAccountInfo(mlAccountId, accountInfo.DepositType, detailId)
                    );
            }

            return accountInfoList;
        }

		/// <summary>
		/// 受入仕訳ログテーブルにデータを追加する
		/// </summary>
		/// <param name="targets">受入仕訳ログデータリスト</param>
		[
			TransactionSupport(TransactionMode.Required),
            MethodException(verbType: ExceptionVerbType.Insert)
		]
        public virtual List<BEReceivedJournalLog> Insert(IEnumerable<BEReceivedJournalLog> targets)
        {
            // Null targets throw. An empty sequence returns an empty list without touching the
            // database.
            if (targets == null)
            {
                throw AccExceptionFactory.CreateArgumentNullException("targets");
            }
            if (!targets.Any())
            {
                return new List<BEReceivedJournalLog>();
            }

            // Execute runs over these clones, and the clones are what is returned, not the
            // caller's instances.
            List<BEReceivedJournalLog> result = targets.Select(target => target.Clone()).ToList();

            BatchInsertCommand<BEReceivedJournalLog> command = new BatchInsertCommand<BEReceivedJournalLog>(
                "ReceivedJournalLog",
                10,
                this.CreateBatchInsertCommandDataList(),
                null,
                0
                );
            
            command.Execute(result);

            return result;
        }

        /// <summary>
        /// データ一括登録用コマンドデータを作成する
        /// </summary>
        /// <returns>データ一括登録用コマンドデータ</returns>
        private List<BatchCommandData<BEReceivedJournalLog>> CreateBatchInsertCommandDataList()
        {
            // There is one mapping per column, in the same order as ColumnNames. Each gives the
            // column name, a DbType, a length only for the string columns, and a getter that takes
            // the value from the entity. Enum values go to Int16 columns and are read back through
            // Int16 in CreateFromReader. Strings and UpdateTime pass through TableGateway
            // conversions.
            return new List<BatchCommandData<BEReceivedJournalLog>>
                    {
                         new BatchCommandData<BEReceivedJournalLog>("TransactionDetailKeyId"  , DbType.Int32, null, (entity) => entity.KeyId),
                         new BatchCommandData<BEReceivedJournalLog>("DetailType"  , DbType.Int16, null, (entity) => entity.Id.AccountId.IndustryType),
                         new BatchCommandData<BEReceivedJournalLog>("DetailId"  , DbType.Int32, null, (entity) => entity.Id.DetailId),
                         new BatchCommandData<BEReceivedJournalLog>("MgrId"  , DbType.Int32, null, (entity) => entity.MgrId),
                         new BatchCommandData<BEReceivedJournalLog>("AccountId"  , DbType.Int32, null, (entity) => entity.Id.AccountId.SystemId),
                         new BatchCommandData<BEReceivedJournalLog>("MainKmkId"  , DbType.Int32, null, (entity) => entity.MainElements.KmkId),
                         new BatchCommandData<BEReceivedJournalLog>("MainHojoId", DbType.Int32, null, (entity) => entity.MainElements.HojoId),
                         new BatchCommandData<BEReceivedJournalLog>("MainShoId", DbType.Int32, null, (entity) => entity.MainElements.ShoId),
                         new BatchCommandData<BEReceivedJournalLog>("MainTaxClassId", DbType.Int32, null, (entity) => entity.MainElements.TaxClassId),
                         new BatchCommandData<BEReceivedJournalLog>("MainTaxCalcMode", DbType.Int16, null, (entity) => entity.MainElements.TaxCalcMode),
                         new BatchCommandData<BEReceivedJournalLog>("MainBuId", DbType.Int32, null, (entity) => entity.MainElements.BuId),
                         new BatchCommandData<BEReceivedJournalLog>("MatchKmkId", DbType.Int32, null, (entity) => entity.MatchElements.KmkId),
                         new BatchCommandData<BEReceivedJournalLog>("MatchHojoId", DbType.Int32, null, (entity) => entity.MatchElements.HojoId),
                         new BatchCommandData<BEReceivedJournalLog>("MatchShoId", DbType.Int32, null, (entity) => entity.MatchElements.ShoId),
                         new BatchCommandData<BEReceivedJournalLog>("MatchTaxClassId", DbType.Int32, null, (entity) => entity.MatchElements.TaxClassId),
                         new BatchCommandData<BEReceivedJournalLog>("MatchTaxCalcMode", DbType.Int16, null, (entity) => entity.MatchElements.TaxCalcMode),
                         new BatchCommandData<BEReceivedJournalLog>("MatchBuId", DbType.Int32, null, (entity) => entity.MatchElements.BuId),
                         new BatchCommandData<BEReceivedJournalLog>("FeeKmkId"  , DbType.Int32, null, (entity) => entity.FeeElements.KmkId),
                         new BatchCommandData<BEReceivedJournalLog>("FeeHojoId", DbType.Int32, null, (entity) => entity.FeeElements.HojoId),
                         new BatchCommandData<BEReceivedJournalLog>("FeeShoId", DbType.Int32, null, (entity) => entity.FeeElements.ShoId),
                         new BatchCommandData<BEReceivedJournalLog>("FeeTaxClassId", DbType.Int32, null, (entity) => entity.FeeElements.TaxClassId),
                         new BatchCommandData<BEReceivedJournalLog>("FeeTaxCalcMode", DbType.Int16, null, (entity) => entity.FeeElements.TaxCalcMode),
                         new BatchCommandData<BEReceivedJournalLog>("FeeBuId", DbType.Int32, null, (entity) => entity.FeeElements.BuId),
                         new BatchCommandData<BEReceivedJournalLog>("FeeType", DbType.Int16, null, (entity) => entity.FeeElements.SelectedFeeType),
                         new BatchCommandData<BEReceivedJournalLog>("FeeId", DbType.Int32, null, (entity) => entity.FeeElements.FeeId),
                         new BatchCommandData<BEReceivedJournalLog>("FeeMoney", DbType.Currency, null, (entity) => entity.FeeElements.FixedFeeValue),
                         new BatchCommandData<BEReceivedJournalLog>("Summary", DbType.String, 256, (entity) => TableGateway.ToDBString(entity.JournalSummary.SummaryText)),
                         new BatchCommandData<BEReceivedJournalLog>("Number1", DbType.String, 6, (entity) => TableGateway.ToDBString(entity.JournalSummary.Number1)),
                         new BatchCommandData<BEReceivedJournalLog>("Number2", DbType.String, 23, (entity) => TableGateway.ToDBString(entity.JournalSummary.Number2)),
                         new BatchCommandData<BEReceivedJournalLog>("FeeSummary", DbType.String, 256, (entity) => TableGateway.ToDBString(entity.FeeJournalSummary.SummaryText)),
                         new BatchCommandData<BEReceivedJournalLog>("FeeNumber1", DbType.String, 6, (entity) => TableGateway.ToDBString(entity.FeeJournalSummary.Number1)),
                         new BatchCommandData<BEReceivedJournalLog>("FeeNumber2", DbType.String, 23, (entity) => TableGateway.ToDBString(entity.FeeJournalSummary.Number2)),
                         new BatchCommandData<BEReceivedJournalLog>("UpdateTime", DbType.DateTime, null, (entity) => TableGateway.ToDBDateTime(entity.UpdateTime))
                    };
        }

        /// <summary>
        /// 受入仕訳ログテーブルを更新する
        /// </summary>
        /// <param name="targets">受入仕訳ログデータリスト</param>
        [
            TransactionSupport(TransactionMode.Required),
            MethodException(verbType: ExceptionVerbType.Update)
        ]
        public virtual List<BEReceivedJournalLog> Update(IEnumerable<BEReceivedJournalLog> targets)
        {
            // Same input rules as Insert: null throws, and an empty sequence returns an empty list
            // without a database call.
            if (targets == null)
            {
                throw AccExceptionFactory.CreateArgumentNullException("targets");
            }
            if (!targets.Any())
            {
                return new List<BEReceivedJournalLog>();
            }

            // As in Insert, the command runs over clones and the clones are returned.
            List<BEReceivedJournalLog> result = targets.Select(target => target.Clone()).ToList();

            BatchUpdateCommand<BEReceivedJournalLog> command = new BatchUpdateCommand<BEReceivedJournalLog>(
                "ReceivedJournalLog",
                10,
                this.CreateBatchUpdateCommandDataList(),
                null,
                this.CreateBatchUpdateConditionCommandDataList()
                );
            
            command.Execute(result);

            return result;
        }
        
        /// <summary>
        /// データ一括更新用の条件コマンドデータを作成する
        /// </summary>
        /// <returns>データ一括更新用の条件コマンドデータ</returns>
        private List<BatchCommandData<BEReceivedJournalLog>> CreateBatchUpdateConditionCommandDataList()
        {
            // DetailType and DetailId are handed to BatchUpdateCommand as the condition columns.
            // Neither appears in CreateBatchUpdateCommandDataList, so Update cannot change them.
            return new List<BatchCommandData<BEReceivedJournalLog>>
                    {
                         new BatchCommandData<BEReceivedJournalLog>("DetailType"  , DbType.Int16, null, (entity) => entity.Id.AccountId.IndustryType),
                         new BatchCommandData<BEReceivedJournalLog>("DetailId"  , DbType.Int32, null, (entity) => entity.Id.DetailId)
                    };
        }
        
        /// <summary>
        /// データ一括更新用のコマンドデータを作成する
        /// </summary>
        /// <returns>データ一括更新用のコマンドデータ</returns>
        private List<BatchCommandData<BEReceivedJournalLog>> CreateBatchUpdateCommandDataList()
        {
            // These are the insert mappings minus DetailType and DetailId, which serve as the
            // update condition. TransactionDetailKeyId and AccountId are written like any other
            // column.
            return new List<BatchCommandData<BEReceivedJournalLog>>
                    {
                         new BatchCommandData<BEReceivedJournalLog>("TransactionDetailKeyId"  , DbType.Int32, null, (entity) => entity.KeyId),
                         new BatchCommandData<BEReceivedJournalLog>("MgrId"  , DbType.Int32, null, (entity) => entity.MgrId),
                         new BatchCommandData<BEReceivedJournalLog>("AccountId"  , DbType.Int32, null, (entity) => entity.Id.AccountId.SystemId),
                         new BatchCommandData<BEReceivedJournalLog>("MainKmkId"  , DbType.Int32, null, (entity) => entity.MainElements.KmkId),
                         new BatchCommandData<BEReceivedJournalLog>("MainHojoId", DbType.Int32, null, (entity) => entity.MainElements.HojoId),
                         new BatchCommandData<BEReceivedJournalLog>("MainShoId", DbType.Int32, null, (entity) => entity.MainElements.ShoId),
                         new BatchCommandData<BEReceivedJournalLog>("MainTaxClassId", DbType.Int32, null, (entity) => entity.MainElements.TaxClassId),
                         new BatchCommandData<BEReceivedJournalLog>("MainTaxCalcMode", DbType.Int16, null, (entity) => entity.MainElements.TaxCalcMode),
                         new BatchCommandData<BEReceivedJournalLog>("MainBuId", DbType.Int32, null, (entity) => entity.MainElements.BuId),
                         new BatchCommandData<BEReceivedJournalLog>("MatchKmkId", DbType.Int32, null, (entity) => entity.MatchElements.KmkId),
                         new BatchCommandData<BEReceivedJournalLog>("MatchHojoId", DbType.Int32, null, (entity) => entity.MatchElements.HojoId),
                         new BatchCommandData<BEReceivedJournalLog>("MatchShoId", DbType.Int32, null, (entity) => entity.MatchElements.ShoId),
                         new BatchCommandData<BEReceivedJournalLog>("MatchTaxClassId", DbType.Int32, null, (entity) => entity.MatchElements.TaxClassId),
                         new BatchCommandData<BEReceivedJournalLog>("MatchTaxCalcMode", DbType.Int16, null, (entity) => entity.MatchElements.TaxCalcMode),
                         new BatchCommandData<BEReceivedJournalLog>("MatchBuId", DbType.Int32, null, (entity) => entity.MatchElements.BuId),
                         new BatchCommandData<BEReceivedJournalLog>("FeeKmkId"  , DbType.Int32, null, (entity) => entity.FeeElements.KmkId),
                         new BatchCommandData<BEReceivedJournalLog>("FeeHojoId", DbType.Int32, null, (entity) => entity.FeeElements.HojoId),
                         new BatchCommandData<BEReceivedJournalLog>("FeeShoId", DbType.Int32, null, (entity) => entity.FeeElements.ShoId),
                         new BatchCommandData<BEReceivedJournalLog>("FeeTaxClassId", DbType.Int32, null, (entity) => entity.FeeElements.TaxClassId),
                         new BatchCommandData<BEReceivedJournalLog>("FeeTaxCalcMode", DbType.Int16, null, (entity) => entity.FeeElements.TaxCalcMode),
                         new BatchCommandData<BEReceivedJournalLog>("FeeBuId", DbType.Int32, null, (entity) => entity.FeeElements.BuId),
                         new BatchCommandData<BEReceivedJournalLog>("FeeType", DbType.Int16, null, (entity) => entity.FeeElements.SelectedFeeType),
                         new BatchCommandData<BEReceivedJournalLog>("FeeId", DbType.Int32, null, (entity) => entity.FeeElements.FeeId),
                         new BatchCommandData<BEReceivedJournalLog>("FeeMoney", DbType.Currency, null, (entity) => entity.FeeElements.FixedFeeValue),
                         new BatchCommandData<BEReceivedJournalLog>("Summary", DbType.String, 256, (entity) => TableGateway.ToDBString(entity.JournalSummary.SummaryText)),
                         new BatchCommandData<BEReceivedJournalLog>("Number1", DbType.String, 6, (entity) => TableGateway.ToDBString(entity.JournalSummary.Number1)),
                         new BatchCommandData<BEReceivedJournalLog>("Number2", DbType.String, 23, (entity) => TableGateway.ToDBString(entity.JournalSummary.Number2)),
                         new BatchCommandData<BEReceivedJournalLog>("FeeSummary", DbType.String, 256, (entity) => TableGateway.ToDBString(entity.FeeJournalSummary.SummaryText)),
                         new BatchCommandData<BEReceivedJournalLog>("FeeNumber1", DbType.String, 6, (entity) => TableGateway.ToDBString(entity.FeeJournalSummary.Number1)),
                         new BatchCommandData<BEReceivedJournalLog>("FeeNumber2", DbType.String, 23, (entity) => TableGateway.ToDBString(entity.FeeJournalSummary.Number2)),
                         new BatchCommandData<BEReceivedJournalLog>("UpdateTime", DbType.DateTime, null, (entity) => TableGateway.ToDBDateTime(entity.UpdateTime))
                    };
        }

        #endregion
	}

}
