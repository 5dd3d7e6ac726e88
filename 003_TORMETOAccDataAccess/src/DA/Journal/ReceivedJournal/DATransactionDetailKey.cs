/*
 * Reads and writes rows of the TransactionDetailKey table and maps each row to a
 * BETransactionDetailKey. Select picks one query shape from the condition, and
 * SelectByTargetUniqueItem matches whole key combinations with OR-joined groups. In both,
 * CreateSelectQuery or CreateSelectByUniqueItemQuery builds the SQL, ExecuteSelectQuery runs it,
 * and CreateFromReader reads the columns by position in the order of ColumnName.Columns. Insert
 * reserves ids from DAIdGenerator and batch-inserts the rows, Update batch-updates by Id, and
 * Delete removes a single row by Id. The PostgreSQL subclass changes only the collation clause
 * that the key comparisons add.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using TORMETO.Acc.BusinessEntity;
using TORMETO.Acc.BusinessEntity.Journal.ReceivedJournal;
using TORMETO.BaseFramework;
using TORMETO.BaseFramework.DB;
using TORMETO.BaseFramework.DataAccess;

namespace TORMETO.Acc.DataAccess.DA.Journal.ReceivedJournal
{
	/// <summary>
	/// 取引明細キーのデータアクセスレイヤを表現したクラス
	/// </summary>
	[
		ExceptionContext(DATransactionDetailKey.Info, DATransactionDetailKey.Code, ServerLayerType.DataAccess),
		LoggingContext,
		SessionContext(SessionMode.FullAuto),
	]
	class DATransactionDetailKey : System.ContextBoundObject
	{
		#region 定数

		/// <summary>
		/// データアクセスレイヤ基底名
		/// </summary>
		protected const string Info = "取引明細キー";

		/// <summary>
		/// データアクセスレイヤコード
		/// </summary>
		protected const string Code = "DATDK";

		/// <summary>
		/// テーブル名
		/// </summary>
		private const string TableName = "TransactionDetailKey";

		/// <summary>
		/// 主キー
		/// </summary>
		private const string PrimaryKey = "Id";

		#region カラム確認用クラス

		/// <summary>
		/// カラム名
		/// </summary>
		private static class ColumnName
		{
			/// <summary>
			/// The order of Columns is shared by the SELECT list, the positional reads in
			/// CreateFromReader and the columnNumber indexing in the batch builders, so reordering
			/// or inserting a column here shifts all three.
			/// </summary>
			public const string Id = "Id";
			public const string CreatorType = "CreatorType";
			public const string AccountActivityType = "AccountActivityType";
			public const string SourceType = "SourceType";
			public const string Key1 = "Key1";
			public const string Key2 = "Key2";
			public const string Key3 = "Key3";
			public const string UpdateTime = "UpdateTime";

			/// <summary>
			/// カラム名群
			/// </summary>
			public static readonly string[] Columns =
			{
				Id,
				CreatorType,
				AccountActivityType,
				SourceType,
				Key1,
				Key2,
				Key3,
				UpdateTime,
			};
		}

		#endregion

		#region SQL文

		/// <summary>
		/// Select文
		/// </summary>
		private static readonly string s_SelectPhrase = string.Format(
			"SELECT {0} FROM TransactionDetailKey",
			string.Join(", ", ColumnName.Columns));

		#endregion

		#endregion

		#region プロパティ

		/// <summary>
		/// コレーション文の取得
		/// </summary>
		protected virtual string CollationPhrase
		{
			// This clause is appended only after a non-empty Key1, Key2 or Key3 equality in the
			// unique-item search, so those string keys compare under this binary collation instead
			// of the column default; the PostgreSQL subclass overrides it with an empty string.
			get { return " COLLATE Japanese_90_Bin2"; }
		}

		#endregion

		#region 取得処理

		/// <summary>
		/// 条件を指定して取引明細キーを検索する
		/// </summary>
		/// <param name="condition">取引明細キー検索条件</param>
		/// <param name="withUpdateLock">更新ロックをかけるかどうか</param>
		/// <returns>取引明細キーリスト</returns>
		[
			MethodExceptionAttribute(ExceptionVerbType.Get),
			TransactionSupport(TransactionMode.Required),
		]
		public virtual List<BETransactionDetailKey> Select(
			[System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1062:ValidateArgumentsOfPublicMethods", MessageId = "0", Justification = "例外を上げるためこのルールは除外")]
			BETransactionDetailKeyCondition condition,
			bool withUpdateLock)
		{
			// A null condition is treated as no filter and returns every row.
			if (condition == null)
			{
				return SelectAll(withUpdateLock);
			}

			// IdCollection takes precedence, so when both IdCollection and SourceType are set,
			// SourceType is ignored.
			if (condition.IdCollection != null)
			{
				return SelectByIdCollection(condition.IdCollection, withUpdateLock);
			}

			if (condition.SourceType != null)
			{
				return SelectBySourceType(condition.SourceType.Value, withUpdateLock);
			}

			// A non-null condition with neither criterion set is rejected rather than treated as
			// "all rows".
			throw AccExceptionFactory.CreateArgumentException("condition");
		}

		/// <summary>
		/// すべての取引明細キーを検索する
		/// </summary>
		/// <param name="withUpdateLock">更新ロックをかけるかどうか</param>
		/// <returns>検索結果</returns>
		private List<BETransactionDetailKey> SelectAll(bool withUpdateLock)
		{
			// Passing null for both filters makes CreateSelectQuery add no condition.
			return ExecuteSelectQuery(CreateSelectQuery(null, null, withUpdateLock))
				.ToList();
		}

		/// <summary>
		/// 取引明細キーを指定したIDで検索する
		/// </summary>
		/// <param name="idCollection">IDのコレクション</param>
		/// <param name="withUpdateLock">更新ロックをかけるかどうか</param>
		/// <returns>検索結果</returns>
		private List<BETransactionDetailKey> SelectByIdCollection(IEnumerable<int> idCollection, bool withUpdateLock)
		{
			// The ids are split into groups, each group becomes its own query, and the rows of all
			// queries are concatenated in group order.
			return DACommonTool.SplitCollection(idCollection)
				.Select(splitIdCollection => CreateSelectQuery(splitIdCollection, null, withUpdateLock))
				.SelectMany(query => ExecuteSelectQuery(query))
				.ToList();
		}

		/// <summary>
		/// 取引明細キーを指定したソース明細タイプで検索する
		/// </summary>
		/// <param name="sourceType">ソース明細タイプ</param>
		/// <param name="withUpdateLock">更新ロックをかけるかどうか</param>
		/// <returns>検索結果</returns>
		private List<BETransactionDetailKey> SelectBySourceType(SourceDetailType sourceType, bool withUpdateLock)
		{
			return ExecuteSelectQuery(CreateSelectQuery(null, sourceType, withUpdateLock))
				.ToList();
		}

		/// <summary>
		/// Select文を作成する
		/// </summary>
		/// <param name="idCollection">IDのコレクション</param>
		/// <param name="sourceType">ソース明細タイプ</param>
		/// <param name="withUpdateLock">更新ロックをかけるかどうか</param>
		/// <returns>Select文</returns>
		private WhereQueryBuilder CreateSelectQuery(IEnumerable<int> idCollection, SourceDetailType? sourceType, bool withUpdateLock)
		{
			// Every query starts from the shared column list, so the reader columns always arrive
			// in ColumnName.Columns order.
			var selectQuery = new WhereQueryBuilder(new System.Text.StringBuilder(s_SelectPhrase));

			//ロック処理を追加：
			//※ SQLServerでは、"SELECT {0} FROM 表 WITH(ROWLOCK, UPDLOCK)" の形式とする
			if (withUpdateLock)
			{
				// The SQL Server hint belongs directly after the table name, so it must be
				// appended before any condition is added.
				selectQuery.AppendQueryFormat(
					" {0}",
					DatabaseFactory.GetLockHintForSqlServer(QueryLockHint.ForUpdate));
			}

			if (idCollection != null)
			{
				// Filters on the primary key column with the ids of this group.
				selectQuery.AppendCollection(PrimaryKey, idCollection);
			}

			if (sourceType != null)
			{
				// The literal column name here is the same text as ColumnName.SourceType.
				selectQuery.Append("SourceType", sourceType.Value);
			}

			// Both hint calls run whenever locking is requested; this one is appended last because
			// the PostgreSQL FOR UPDATE clause follows the conditions, matching the comment above.
			if (withUpdateLock)
			{
				//ロック処理を追加：
				//※ PostgreSQLでは、"SELECT {0} FROM 表 FOR UPDATE" の形式とする
				selectQuery.AppendQueryFormat(
					" {0}",
					DatabaseFactory.GetLockHintForPostgeSql(QueryLockHint.ForUpdate));
			}

			return selectQuery;
		}

		/// <summary>
		/// Select文を発行する
		/// </summary>
		/// <param name="query">クエリ</param>
		/// <returns>検索結果</returns>
		private IEnumerable<BETransactionDetailKey> ExecuteSelectQuery(WhereQueryBuilder query)
		{
			// Each call opens its own Database instance, and the method attributes declare that a
			// transaction is required.
			var db = new Database();
#pragma warning disable CA2202 // オブジェクトを複数回破棄しません
			using (IDataReader reader = db.ExecuteReader(query.ToString(), query.Parameters.ToArray(), CommandBehavior.Default))
			{
				// The rows are copied into a list before the using block disposes the reader, so
				// callers never enumerate a closed reader.
				return CreateCollectionFromReader(reader).ToList();
			}
#pragma warning restore CA2202 // オブジェクトを複数回破棄しません
		}

		/// <summary>
		/// Reader から取引明細キー群を作成する
		/// </summary>
		/// <param name="reader">リーダー</param>
		/// <returns>取引明細キー群</returns>
		private IEnumerable<BETransactionDetailKey> CreateCollectionFromReader(IDataReader reader)
		{
			var list = new List<BETransactionDetailKey>();

			// Rows are added in reader order; a result with no rows gives an empty list.
			while (reader.Read())
			{
				list.Add(CreateFromReader(reader));
			}

			return list;
		}

		/// <summary>
		/// Reader から取引明細キーを作成する
		/// </summary>
		/// <param name="reader">リーダー</param>
		/// <returns>取引明細キー</returns>
		private BETransactionDetailKey CreateFromReader(IDataReader reader)
		{
			// i advances once per read, so the reads must follow the SELECT order: 0 Id, 1
			// CreatorType, 2 AccountActivityType, 3 SourceType, 4 to 6 Key1 to Key3, 7 UpdateTime.
			// The three type columns are read as Int16 and cast to their enums.
			int i = 0;

			// Id is read into a local first because the constructor arguments below consume
			// indexes 1 to 6, and only then does the initializer read UpdateTime at index 7.
			int transactionDetailKeyId = reader.GetInt32(i++);

			return new BETransactionDetailKey(
				new TransactionDetailKey(
					new TransactionDetailKeyKind(
						(KeyCreatorType)reader.GetInt16(i++),
						(AccountActivityType)reader.GetInt16(i++),
						(SourceDetailType)reader.GetInt16(i++)
					),
					TableGateway.FromDBString(reader, i++),
					TableGateway.FromDBString(reader, i++),
					TableGateway.FromDBString(reader, i++)
				)
			)
			{
				Id = transactionDetailKeyId,
				UpdateTime = TableGateway.FromDBDateTime(reader, i++),
			};
		}

		#endregion

		#region INSERT、UPDATE、DELETE文作成

		/// <summary>
		/// バッチデータ作成：追加用
		/// </summary>
		/// <returns>バッチデータ</returns>
		private List<BatchCommandData<BETransactionDetailKey>> CreateBatchInsertCommandDataList()
		{
			// columnNumber walks Columns from 0, so each entry below must appear in Columns order:
			// 0 gives Id and 7 gives UpdateTime. Each string key is sent with size 400.
			int columnNumber = 0;

			var list = new List<BatchCommandData<BETransactionDetailKey>>
			{
				new BatchCommandData<BETransactionDetailKey>(
					ColumnName.Columns[columnNumber++],
					DbType.Int32,
					getValueFunc: entity => entity.Id),

				new BatchCommandData<BETransactionDetailKey>(
					ColumnName.Columns[columnNumber++],
					DbType.Int16,
					getValueFunc: entity => entity.TransactionDetailKey.CreatorType),

				new BatchCommandData<BETransactionDetailKey>(
					ColumnName.Columns[columnNumber++],
					DbType.Int16,
					getValueFunc: entity => entity.TransactionDetailKey.AccountActivityType),

				new BatchCommandData<BETransactionDetailKey>(
					ColumnName.Columns[columnNumber++],
					DbType.Int16,
					getValueFunc: entity => entity.TransactionDetailKey.SourceType),

				new BatchCommandData<BETransactionDetailKey>(
					ColumnName.Columns[columnNumber++],
					DbType.String,
					400,
					getValueFunc: entity => TableGateway.ToDBString(entity.TransactionDetailKey.Key1)),

				new BatchCommandData<BETransactionDetailKey>(
					ColumnName.Columns[columnNumber++],
					DbType.String,
					400,
					getValueFunc: entity => TableGateway.ToDBString(entity.TransactionDetailKey.Key2)),

				new BatchCommandData<BETransactionDetailKey>(
					ColumnName.Columns[columnNumber++],
					DbType.String,
					400,
					getValueFunc: entity => TableGateway.ToDBString(entity.TransactionDetailKey.Key3)),

				new BatchCommandData<BETransactionDetailKey>(
					ColumnName.Columns[columnNumber++],
					DbType.DateTime,
					getValueFunc: entity => TableGateway.ToDBDateTime(entity.UpdateTime)),
			};

			return list;
		}

		/// <summary>
		/// バッチデータ作成：更新判定用
		/// </summary>
		/// <returns>バッチデータ</returns>
		private List<BatchCommandData<BETransactionDetailKey>> CreateBatchUpdateConditionDataList()
		{
			// The update matches rows by Id only.
			var list = new List<BatchCommandData<BETransactionDetailKey>>
			{
				new BatchCommandData<BETransactionDetailKey>(
					PrimaryKey,
					DbType.Int32,
					getValueFunc: entity => entity.Id),
			};

			return list;
		}

		/// <summary>
		/// バッチデータ作成：更新用
		/// </summary>
		/// <returns>バッチデータ</returns>
		private List<BatchCommandData<BETransactionDetailKey>> CreateBatchUpdateCommandDataList()
		{
			//Id は更新しない
			int columnNumber = 1;

			// columnNumber starts at 1 to skip Id, so these seven entries map to Columns[1]
			// through Columns[7] and Id is never written by an update.
			var list = new List<BatchCommandData<BETransactionDetailKey>>
			{
				new BatchCommandData<BETransactionDetailKey>(
					ColumnName.Columns[columnNumber++],
					DbType.Int16,
					getValueFunc: entity => entity.TransactionDetailKey.CreatorType),

				new BatchCommandData<BETransactionDetailKey>(
					ColumnName.Columns[columnNumber++],
					DbType.Int16,
					getValueFunc: entity => entity.TransactionDetailKey.AccountActivityType),

				new BatchCommandData<BETransactionDetailKey>(
					ColumnName.Columns[columnNumber++],
					DbType.Int16,
					getValueFunc: entity => entity.TransactionDetailKey.SourceType),

				new BatchCommandData<BETransactionDetailKey>(
					ColumnName.Columns[columnNumber++],
					DbType.String,
					400,
					getValueFunc: entity => TableGateway.ToDBString(entity.TransactionDetailKey.Key1)),

				new BatchCommandData<BETransactionDetailKey>(
					ColumnName.Columns[columnNumber++],
					DbType.String,
					400,
					getValueFunc: entity => TableGateway.ToDBString(entity.TransactionDetailKey.Key2)),

				new BatchCommandData<BETransactionDetailKey>(
					ColumnName.Columns[columnNumber++],
					DbType.String,
					400,
					getValueFunc: entity => TableGateway.ToDBString(entity.TransactionDetailKey.Key3)),

				new BatchCommandData<BETransactionDetailKey>(
					ColumnName.Columns[columnNumber++],
					DbType.DateTime,
					getValueFunc: entity => TableGateway.ToDBDateTime(entity.UpdateTime)),
			};

			return list;
		}

		#endregion

		#region 複合取得処理

		/// <summary>
		/// 取引明細種別、発生区分、ソース明細種別、明細Key1、明細Key2、明細Key3で検索する
		/// </summary>
		/// <param name="targets">検索対象群</param>
		/// <returns>検索結果</returns>
		[
			MethodExceptionAttribute(ExceptionVerbType.Get),
			TransactionSupport(TransactionMode.Required),
		]
		public virtual List<BETransactionDetailKey> SelectByTargetUniqueItem(
			[System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1062:ValidateArgumentsOfPublicMethods", MessageId = "0", Justification = "例外を上げるためこのルールは除外")]
			IEnumerable<BETransactionDetailKey> targets)
		{
			// Unlike Select, a null argument here is an error and never means "all rows".
			if (targets == null)
			{
				throw AccExceptionFactory.CreateArgumentNullException("targets");
			}

			// The targets are split with 200 passed as the group size, and each group is run as a
			// separate query whose rows are concatenated.
			return DACommonTool.SplitCollection(targets, 200)
				.Select(splitTargets => CreateSelectByUniqueItemQuery(splitTargets))
				.SelectMany(query => ExecuteSelectQuery(query))
				.ToList();
		}

		/// <summary>
		/// 取引明細種別、発生区分、ソース明細種別、明細Key1、明細Key2、明細Key3で検索するSELECT文を作成する
		/// </summary>
		/// <param name="targets">条件</param>
		/// <returns>読み取り用SQL</returns>
		private WhereQueryBuilder CreateSelectByUniqueItemQuery(IEnumerable<BETransactionDetailKey> targets)
		{
			// " WHERE " is added up front because the OR-joined groups below are appended with no
			// further keyword.
			var selectQuery = new WhereQueryBuilder(new System.Text.StringBuilder(s_SelectPhrase + " WHERE "));

			// The per-target index makes parameter names unique within one query, for example
			// @CreatorType0 and @CreatorType1. This sequence is lazy and is enumerated twice
			// below, so the parts are built twice; both passes produce the same text and names.
			IEnumerable<WhereQueryParts> queryPartsCollection = targets
				.Select((target, index) => CreateSelectByUniqueItemWhereQueryParts(target, index));

			// With two targets the condition becomes "(…index 0 …) OR (…index 1 …)", so a row
			// matches if it equals any one target in full.
			selectQuery.AppendQuery(string.Join(" OR ", queryPartsCollection
				.Select(part => part.Query)));

			// The merged parameters from every part replace the builder's parameter set.
			selectQuery.Parameters = DACommonTool.MergeParameters(
				queryPartsCollection
					.Select(part => part.Parameters)
					.ToArray());

			return selectQuery;
		}

		/// <summary>
		/// 取引明細種別、発生区分、ソース明細種別、明細Key1、明細Key2、明細Key3で検索するSELECT文のWHEREパーツを作成する
		/// </summary>
		/// <param name="target">条件</param>
		/// <param name="index">ループ変数</param>
		/// <returns>WHEREパーツ</returns>
		private WhereQueryParts CreateSelectByUniqueItemWhereQueryParts(
			 BETransactionDetailKey target,
			 int index)
		{
			//クエリを作成
			string[] queryParts =
			{
				CreateEqualParameterPhrase(ColumnName.CreatorType, index),
				CreateEqualParameterPhrase(ColumnName.AccountActivityType, index),
				CreateEqualParameterPhrase(ColumnName.SourceType, index),
				CreateEqualParameterPhrase(ColumnName.Key1, index, target.TransactionDetailKey.Key1),
				CreateEqualParameterPhrase(ColumnName.Key2, index, target.TransactionDetailKey.Key2),
				CreateEqualParameterPhrase(ColumnName.Key3, index, target.TransactionDetailKey.Key3),
			};

			// For index 0 with Key1 "A" and Key2 and Key3 empty, this gives "(CreatorType =
			// @CreatorType0 AND AccountActivityType = @AccountActivityType0 AND SourceType =
			// @SourceType0 AND Key1 = @Key10 COLLATE Japanese_90_Bin2 AND Key2 IS NULL AND Key3 IS
			// NULL)".
			string query = "(" + string.Join(" AND ", queryParts) + ")";

			//パラメータを作成
			var parameters = new List<IDbDataParameter>();
			// The three type parameters are always added, because their phrases above always
			// reference them.
			parameters.Add(
				DatabaseFactory.CreateParameter(
					CreateParameterName(ColumnName.CreatorType, index),
					DbType.Int16,
					target.TransactionDetailKey.CreatorType));
			parameters.Add(
				DatabaseFactory.CreateParameter(
					CreateParameterName(ColumnName.AccountActivityType, index),
					DbType.Int16,
					target.TransactionDetailKey.AccountActivityType));
			parameters.Add(
				DatabaseFactory.CreateParameter(
					CreateParameterName(ColumnName.SourceType, index),
					DbType.Int16,
					target.TransactionDetailKey.SourceType));
			// Key parameters are added only for non-empty keys, mirroring the IsNullOrEmpty test
			// in CreateEqualParameterPhrase, whose IS NULL branch names no parameter; both tests
			// must stay the same or the query and parameter set will disagree.
			if (!string.IsNullOrEmpty(target.TransactionDetailKey.Key1))
			{
				parameters.Add(
					DatabaseFactory.CreateParameter(
						CreateParameterName(ColumnName.Key1, index),
						DbType.String,
						400,
						TableGateway.ToDBString(target.TransactionDetailKey.Key1)));
			}
			if (!string.IsNullOrEmpty(target.TransactionDetailKey.Key2))
			{
				parameters.Add(
					DatabaseFactory.CreateParameter(
						CreateParameterName(ColumnName.Key2, index),
						DbType.String,
						400,
						TableGateway.ToDBString(target.TransactionDetailKey.Key2)));
			}
			if (!string.IsNullOrEmpty(target.TransactionDetailKey.Key3))
			{
				parameters.Add(
					DatabaseFactory.CreateParameter(
						CreateParameterName(ColumnName.Key3, index),
						DbType.String,
						400,
						TableGateway.ToDBString(target.TransactionDetailKey.Key3)));
			}

			return new WhereQueryParts(query, parameters);
		}

		/// <summary>
		/// パラメータ名を作成する
		/// </summary>
		/// <param name="itemName">項目名</param>
		/// <returns>パラメータ名パーツ</returns>
		private string CreateParameterName(string itemName)
		{
			// This form has no index and is used by Delete.
			return string.Format("@{0}", itemName);
		}

		/// <summary>
		/// パラメータ名を作成する
		/// </summary>
		/// <param name="itemName">項目名</param>
		/// <param name="index">インデックス</param>
		/// <returns>パラメータ名パーツ</returns>
		private string CreateParameterName(string itemName, int index)
		{
			// The index is appended with no separator: Key1 with index 0 gives "@Key10".
			return string.Format("@{0}{1}", itemName, index);
		}

		/// <summary>
		/// 等しいパラメータ文を作成する
		/// </summary>
		/// <param name="itemName">項目名</param>
		/// <returns>等しいパラメータ文</returns>
		private string CreateEqualParameterPhrase(string itemName)
		{
			return string.Format("{0} = {1}", itemName, CreateParameterName(itemName));
		}

		/// <summary>
		/// 等しいパラメータ文を作成する
		/// </summary>
		/// <param name="itemName">項目名</param>
		/// <param name="index">インデックス</param>
		/// <returns>等しいパラメータ文</returns>
		private string CreateEqualParameterPhrase(string itemName, int index)
		{
			return string.Format("{0} = {1}", itemName, CreateParameterName(itemName, index));
		}

		/// <summary>
		/// NULL判定文を作成する
		/// </summary>
		/// <param name="itemName">項目名</param>
		/// <returns>NULL判定文</returns>
		private string CreateEqualNullParameterPhrase(string itemName)
		{
			// The IS NULL form references no parameter, so none is created for it.
			return string.Format("{0} IS NULL", itemName);
		}

		/// <summary>
		/// 等しいパラメータ文を作成する（キー値が空の場合はNULL判定文）
		/// </summary>
		/// <param name="itemName">項目名</param>
		/// <param name="index">インデックス</param>
		/// <param name="key">キー値</param>
		/// <returns>等しいパラメータ文</returns>
		private string CreateEqualParameterPhrase(string itemName, int index, string key)
		{
			// A null key and an empty key both lead to an IS NULL test, so in this search an empty
			// string matches only rows whose column is NULL.
			if (!string.IsNullOrEmpty(key))
			{
				return string.Format("{0}{1}", CreateEqualParameterPhrase(itemName, index), CollationPhrase);
			}

			return CreateEqualNullParameterPhrase(itemName);
		}

		#endregion

		#region 更新系処理

		/// <summary>
		/// 明細Keyを追加する
		/// </summary>
		/// <param name="targets">処理対象群</param>
		/// <returns>処理後結果</returns>
		[
			MethodExceptionAttribute(ExceptionVerbType.Insert),
			TransactionSupport(TransactionMode.Required),
		]
		public virtual List<BETransactionDetailKey> Insert(
			[System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1062:ValidateArgumentsOfPublicMethods", MessageId = "0", Justification = "例外を上げるためこのルールは除外")]
			IEnumerable<BETransactionDetailKey> targets)
		{
			if (targets == null)
			{
				throw AccExceptionFactory.CreateArgumentNullException("targets");
			}

			// The input is materialized once, so the same list is passed to the batch insert and
			// returned.
			var targetList = targets.ToList();

			// An empty input returns immediately without reserving ids or touching the database.
			if (targetList.Count == 0)
			{
				return targetList;
			}

			var generator = new DAIdGenerator();
			// A block of ids sized to the row count is requested, and its start value is handed to
			// the batch insert command below.
			int startIndex = generator.New(TableName, targetList.Count);

			var dataList = CreateBatchInsertCommandDataList();

			new BatchInsertCommand<BETransactionDetailKey>(TableName, 10, dataList, null, startIndex)
				.Execute(targetList);

			return targetList;
		}

		/// <summary>
		/// 明細Keyを更新する
		/// </summary>
		/// <param name="targets">処理対象群</param>
		/// <returns>処理後結果</returns>
		[
			MethodExceptionAttribute(ExceptionVerbType.Modify),
			TransactionSupport(TransactionMode.Required),
		]
		public virtual List<BETransactionDetailKey> Update(
			[System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1062:ValidateArgumentsOfPublicMethods", MessageId = "0", Justification = "例外を上げるためこのルールは除外")]
			IEnumerable<BETransactionDetailKey> targets)
		{
			if (targets == null)
			{
				throw AccExceptionFactory.CreateArgumentNullException("targets");
			}

			var targetList = targets.ToList();

			if (targetList.Count == 0)
			{
				return targetList;
			}

			var conditionDataList = CreateBatchUpdateConditionDataList();
			var dataList = CreateBatchUpdateCommandDataList();

			// dataList supplies the columns to set and conditionDataList supplies the Id match for
			// each row.
			new BatchUpdateCommand<BETransactionDetailKey>(TableName, 10, dataList, null, conditionDataList)
				.Execute(targetList);

			return targetList;
		}

		/// <summary>
		/// 明細Keyを削除する
		/// </summary>
		/// <param name="target">処理対象</param>
		/// <returns>処理件数</returns>
		[
			MethodExceptionAttribute(ExceptionVerbType.Delete),
			TransactionSupport(TransactionMode.Required),
		]
		public virtual int Delete(BETransactionDetailKey target)
		{
			if (target == null)
			{
				throw AccExceptionFactory.CreateArgumentNullException("target");
			}

			Database db = new Database();
			// This builds "DELETE FROM TransactionDetailKey WHERE Id = @Id", and the count
			// returned by ExecuteCommand is passed back to the caller.
			string cmdText = string.Format("DELETE FROM {0} WHERE {1}", TableName, CreateEqualParameterPhrase(PrimaryKey));
			IDbDataParameter[] parameters =
			{
				DatabaseFactory.CreateParameter(CreateParameterName(PrimaryKey), DbType.Int32, target.Id),
			};

			return db.ExecuteCommand(cmdText, parameters);
		}

		#endregion

		#region クエリパーツ用クラス

		/// <summary>
		/// WHERE句のクエリパーツ
		/// </summary>
		private class WhereQueryParts
		{
			/// <summary>
			/// クエリ
			/// </summary>
			public string Query { get; }

			/// <summary>
			/// パラメータ群
			/// </summary>
			public IEnumerable<IDbDataParameter> Parameters { get; }

			/// <summary>
			/// インスタンス初期化
			/// </summary>
			/// <param name="query">クエリ</param>
			/// <param name="parameters">パラメータ群</param>
			public WhereQueryParts(string query, IEnumerable<IDbDataParameter> parameters)
			{
				Query = query;
				// The parameters are copied into an array, so the part keeps its own snapshot of
				// them.
				Parameters = parameters.ToArray();
			}
		}
		#endregion
	}

	/// <summary>
	/// 取引明細キーのデータアクセスレイヤを実装したクラス（PostgreSQL用）
	/// </summary>
	[
		ExceptionContext(DATransactionDetailKey.Info, DATransactionDetailKey.Code, ServerLayerType.DataAccess),
		LoggingContext,
		SessionContext(SessionMode.FullAuto),
	]
	class DATransactionDetailKeyPostgres : DATransactionDetailKey
	{
		/// <summary>
		/// コレーション文の取得
		/// </summary>
		protected override string CollationPhrase
		{
			// Returning an empty string makes key equalities in the unique-item search carry no
			// COLLATE clause on PostgreSQL.
			get { return string.Empty; }
		}
	}
}
