/*
 * Reads and writes patterns stored in two tables: a header table keyed by Id and a line table
 * whose rows point back through PatternId. The wrapper methods pair the two tables. The header is
 * written first so its Id exists, that Id is copied into every line, the lines are replaced as a
 * whole, and a sync log row naming the PatternId goes to LocalDatabase. Searches run Select for
 * headers, then SelectWrapper fetches their lines in batches of 100 Ids and attaches each line by
 * PatternId. The UpdateRef methods detach master rows (Kmk, Hojo, Sho, Bu, Mgr, designs) by
 * nulling the referencing columns and stamping header UpdateTime, in batches of at most 2000 bound
 * parameters. Batch insert column lists mirror the ordinal reads in CreateFromReader and
 * CreateEntryFromReader.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using TORMETO.Acc.BusinessEntity;
using TORMETO.BaseFramework;
using TORMETO.BaseFramework.DB;
using TORMETO.BaseFramework.DataAccess;
using System.Text;

namespace TORMETO.Acc.DataAccess
{
	/// <summary>
	/// Derives from ContextBoundObject and carries exception, logging and session context
	/// attributes. Every public method adds its own exception verb and TransactionMode, so each
	/// public call here declares how its errors are labelled and whether it needs a transaction.
	/// </summary>
	[ExceptionContext("伺書パターン", "DAUKP", ServerLayerType.DataAccess)]
	[LoggingContext]
	[SessionContext(SessionMode.FullAuto)]
	internal class DAUkagaiPattern : ContextBoundObject
	{
		/// <summary>
		/// 差分データ作成時のWHERE節
		/// </summary>
		private const string SyncLogFormat = "PatternId = {0}";

		/// <summary>
		/// Info and ErrCode hold the same text and code as the ExceptionContext attribute on the
		/// class; changing one place without the other leaves them out of step.
		/// </summary>
		internal const string Info = "伺書パターン";
		internal const string ErrCode = "DAUKP";


		/// <summary>
		/// 伺書入力パターンをデータベースに登録します。
		/// </summary>
		/// <param name="beInsert">入力欄の値が入った伺書入力パターンオブジェクト</param>
		/// <returns>システムにより連番が割り振られた伺書入力パターンオブジェクト</returns>
		[MethodExceptionAttribute(ExceptionVerbType.Insert)]
		[TransactionSupport(TransactionMode.Required)]
		public virtual BEUkagaiPattern InsertWrapper(BEUkagaiPattern beInsert)
		{
			// Insert takes a fresh Id from DAIdGenerator and returns the very object it was given,
			// so ukagaiPattern and beInsert are one instance and beInsert.Id in the sync log below
			// is the new Id. The header must be written before the lines, because the next step
			// copies its Id into each line's PatternId.
			BEUkagaiPattern ukagaiPattern = this.Insert(beInsert);

			// パターンID設定
			ukagaiPattern.DataList.ForEach(data => data.PatternId = ukagaiPattern.Id);

			// BatchInsertEntry writes no sync log itself, so the single log row here, with
			// criteria such as "PatternId = 15", covers every line of the pattern. An empty
			// DataList makes BatchInsertEntry return without executing, but this log row is still
			// written.
			this.BatchInsertEntry(ukagaiPattern.DataList);
			LocalDatabase l = new LocalDatabase();
			l.WriteSyncLog("UkagaiPatternEntry", SyncCommandType.Insert, string.Format(SyncLogFormat, beInsert.Id.ToString()));
			// The returned object is the caller's own instance, now holding the new Id, a fresh
			// UpdateTime and lines that all carry PatternId.
			return ukagaiPattern;

		}

		/// <summary>
		/// 伺書入力パターンをデータベースに更新します。
		/// </summary>
		/// <param name="beUpdate">入力欄の値が入った伺書入力パターンオブジェクト</param>
		/// <param name="updateCount">更新行数</param>
		/// <returns>システムにより更新時日付が設定された伺書入力パターンオブジェクト</returns>
		[MethodExceptionAttribute(ExceptionVerbType.Update)]
		[TransactionSupport(TransactionMode.Required)]
		public virtual BEUkagaiPattern UpdateWrapper(BEUkagaiPattern beUpdate, out int updateCount)
		{
			// Update stamps UpdateTime with now and updateCount reports header rows only. The
			// lines are not diffed: every stored line of the pattern is deleted below and DataList
			// is inserted again as a whole.
			BEUkagaiPattern updatedData = this.Update(beUpdate, out updateCount);

			// 行の削除
			int? count = this.DeleteEntry(beUpdate.Id);
			// The comparison is false for zero, so a pattern that had no stored lines writes no
			// Delete log row. Example: a pattern going from 4 old lines to 3 new ones logs one
			// Delete and one Insert, both with criteria "PatternId = n".
			if (count > 0)
			{
				LocalDatabase l = new LocalDatabase();
				l.WriteSyncLog("UkagaiPatternEntry", SyncCommandType.Delete, string.Format(SyncLogFormat, updatedData.Id));
			}

			// パターンID設定
			updatedData.DataList.ForEach(data => data.PatternId = updatedData.Id);
			// PatternId is stamped again from the header Id before inserting, so lines built
			// without a PatternId still attach to this pattern. LineNumber values are written
			// exactly as the entities hold them.
			this.BatchInsertEntry(updatedData.DataList);
			LocalDatabase l2 = new LocalDatabase();
			// The Insert log row is written even when DataList is empty and no line was inserted.
			l2.WriteSyncLog("UkagaiPatternEntry", SyncCommandType.Insert, string.Format(SyncLogFormat, beUpdate.Id.ToString()));
			return updatedData;
		}

		/// <summary>
		/// 伺書入力パターンをデータベースから削除します。
		/// </summary>
		/// <param name="beDelete">削除キーの値が入った伺書入力パターンオブジェクト</param>
		/// <returns>削除した行数</returns>
		[MethodExceptionAttribute(ExceptionVerbType.Delete)]
		[TransactionSupport(TransactionMode.Required)]
		public virtual int DeleteWrapper(BEUkagaiPattern beDelete)
		{
			// 行の削除
			int? count = this.DeleteEntry(beDelete.Id);

			// 親テーブル削除
			if (count > 0)
			{
				// A Delete log row for the lines is written only when DeleteEntry reported at
				// least one removed line.
				LocalDatabase l = new LocalDatabase();
				l.WriteSyncLog("UkagaiPatternEntry", SyncCommandType.Delete, string.Format(SyncLogFormat, beDelete.Id));
			}
			// Lines are removed before the header. The value returned is the header row count from
			// Delete, so deleting a pattern with 5 lines returns 1, and an unknown Id returns
			// whatever the gateway reports for no match.
			return this.Delete(beDelete);
		}


		/// <summary>
		/// 伺書入力パターンを検索します。
		/// 検索結果行がない場合でも例外は発生しません。
		/// </summary>
		/// <param name="beCondition">検索キーの値が入った伺書入力パターンオブジェクト</param>
		/// <returns>検索結果による伺書入力パターンのリストオブジェクト</returns>
		[MethodExceptionAttribute(ExceptionVerbType.Select)]
		[TransactionSupport(TransactionMode.Required)]
		public virtual List<BEUkagaiPattern> SelectWrapper(BEUkagaiPatternCondition beCondition)
		{
			// Passes withUpdlock false, so neither lock hint is added to the header query or to
			// the line queries.
			return this.SelectWrapper(beCondition, false);
		}

		/// <summary>
		/// Loads headers with Select, then attaches their lines. Header Ids are gathered into an IN
		/// filter on PatternId and flushed every 100 Ids, so 250 headers give three line queries
		/// with 100, 100 and 50 Ids. An empty header list runs no line query and the empty list is
		/// returned.
		/// </summary>
		[MethodExceptionAttribute(ExceptionVerbType.Select)]
		[TransactionSupport(TransactionMode.Required)]
		public virtual List<BEUkagaiPattern> SelectWrapper(BEUkagaiPatternCondition beCondition, bool withUpdlock)
		{
			// The same withUpdlock value is passed to every line query below, so a locking search
			// locks both headers and lines.
			List<BEUkagaiPattern> beUkagaiPatternList = this.Select(beCondition, withUpdlock);

			// 行の取得
			BEUkagaiPatternCondition selectBlockCondition = new BEUkagaiPatternCondition(); 
			// IdOperator In makes AppendWherePhraseForEntry apply IdCollection to the PatternId
			// column; one condition object is reused and refilled for every batch.
			selectBlockCondition.IdOperator = WhereQueryOperator.In;

			if (beCondition != null)
			{
				// OrderBy is copied, but SelectEntry never reads it; lines are always sorted by
				// LineNumber.
				selectBlockCondition.OrderBy = beCondition.OrderBy;
				// Forcing OrderByDirection to true makes lines come back in ascending LineNumber,
				// whatever direction the header search used.
				selectBlockCondition.OrderByDirection = true;
				// ByCache is carried over so lines are read from the same store as their headers,
				// LocalDatabase when the caller asked for the cache.
				selectBlockCondition.ByCache = beCondition.ByCache;
			}

			beUkagaiPatternList.ForEach(
				delegate(BEUkagaiPattern beUkagaiPattern)
				{
					selectBlockCondition.IdCollection.Add(beUkagaiPattern.Id);
					// The flush happens at exactly 100 Ids, after the Id that filled the batch was
					// added.
					if (selectBlockCondition.IdCollection.Count == 100)
					{
						MargeEntry(beUkagaiPatternList, selectBlockCondition, withUpdlock);
						// Clearing after MargeEntry starts the next batch from an empty IN list;
						// the lines of this batch are already attached to their headers.
						selectBlockCondition.IdCollection.Clear();
					}
				});

			// Sends the remainder. It is skipped when the header count is zero or an exact
			// multiple of 100, because the loop already sent every Id.
			if (selectBlockCondition.IdCollection.Count != 0)
			{
				MargeEntry(beUkagaiPatternList, selectBlockCondition, withUpdlock);
			}

			// Each header now holds its lines in DataList, in ascending LineNumber within each
			// batch query.
			return beUkagaiPatternList;
		}
		/// <summary>
		/// Fetches the lines for one batch and appends each one to the header whose Id equals its
		/// PatternId. The scan runs over the full header list, not only the batch, so headers
		/// outside the batch find no match and stay unchanged. Lines arrive sorted, so each
		/// DataList keeps LineNumber order, and SetLineNumber runs after every single add.
		/// </summary>
		private void MargeEntry(List<BEUkagaiPattern> beUkagaiPatternList, BEUkagaiPatternCondition beCondition, bool withUpdlock)
		{
			List<BEUkagaiPatternEntry> beUkagaiPatternEntryList = this.SelectEntry(beCondition, withUpdlock);
			beUkagaiPatternList.ForEach(
				delegate(BEUkagaiPattern beUkagaiPattern)
				{
					beUkagaiPatternEntryList.ForEach(
						delegate(BEUkagaiPatternEntry beUkagaiPatternEntry)
						{
							if (beUkagaiPattern.Id == beUkagaiPatternEntry.PatternId)
							{
								beUkagaiPattern.DataList.Add(beUkagaiPatternEntry);
								beUkagaiPattern.SetLineNumber();
							}
						});
				});
		}

		/// <summary>
		/// 伺書入力パターンを検索します。
		/// 検索結果行がない場合でも例外は発生しません。
		/// </summary>
		/// <param name="beCondition">検索キーの値が入った伺書入力パターンオブジェクト</param>
		/// <returns>検索結果による伺書入力パターンのリストオブジェクト</returns>
		[MethodExceptionAttribute(ExceptionVerbType.Select)]
		[TransactionSupport(TransactionMode.Required)]
		public virtual List<BEUkagaiPatternEntry> SelectEntry(BEUkagaiPatternCondition beCondition, bool withUpdlock)
		{
			// Builds a SELECT over the line table with an optional lock hint, a PatternId filter
			// and ORDER BY LineNumber, then maps each row through CreateEntryFromReader. No
			// matching row gives an empty list, not an exception.
			List<BEUkagaiPatternEntry> beUkagaiPatternEntryList = new List<BEUkagaiPatternEntry>();

			UkagaiPatternEntryGateway gw = new UkagaiPatternEntryGateway();
			StringBuilder queryString = new StringBuilder();
			WhereQueryBuilder whereQuery = new WhereQueryBuilder(queryString);
			// With ByCache the gateway reads through LocalDatabase instead of its default reader.
			if (beCondition != null && beCondition.ByCache)
			{
				gw.DatabaseReader = new LocalDatabase();
			}

			queryString.Append(gw.SelectPhrase);

			if (withUpdlock)
			{
				// The SQL Server style hint is placed straight after the select phrase, where a
				// table hint stands. The PostgreSQL style hint is appended at the very end, after
				// ORDER BY, where FOR UPDATE must stand. Both helpers are called whenever
				// withUpdlock is true.
				queryString.AppendFormat(" {0}", DatabaseFactory.GetLockHintForSqlServer(QueryLockHint.ForUpdate));
			}

			if (beCondition != null)
			{
				// A null condition adds no WHERE at all, so every line of every pattern is
				// returned.
				AppendWherePhraseForEntry(whereQuery, beCondition);
			}


			// ORDER句を追加
			StringBuilder orderBy = new StringBuilder();
			orderBy.Append(" ORDER BY LineNumber");
			// A null condition sorts ascending. Otherwise OrderByDirection true gives ASC and
			// false gives DESC.
			orderBy.Append(beCondition == null || beCondition.OrderByDirection ? " ASC" : " DESC");
			queryString.Append(orderBy.ToString());

			if (withUpdlock)
			{
				queryString.AppendFormat(" {0}", DatabaseFactory.GetLockHintForPostgeSql(QueryLockHint.ForUpdate));
			}

			// The using block disposes the reader even if mapping a row throws.
			using (IDataReader reader = gw.ExecuteReader(queryString, whereQuery.Parameters))
			{
				while (reader.Read())
				{
					beUkagaiPatternEntryList.Add(CreateEntryFromReader(reader));
				}
			}

			return beUkagaiPatternEntryList;
		}

		/// <summary>
		/// 指定された条件式から検索条件句を作成し、
		/// 指定されたWHEREクエリビルダに追加します。
		/// </summary>
		/// <param name="whereQuery">WHEREクエリビルダ</param>
		/// <param name="beCondition">検索条件</param>
		protected static void AppendWherePhraseForEntry(WhereQueryBuilder whereQuery, BEUkagaiPatternCondition beCondition)
		{
		    // Maps the condition's Id, IdOperator and IdCollection onto the line table's PatternId
		    // column, because the condition type describes headers whose key column is Id. A null
		    // condition adds nothing.
		    if (null == beCondition)
			{
				return;
			}
			// Id
			whereQuery.Append<int>(
				beCondition.IdOperator,
				"PatternId",
				beCondition.Id,
				beCondition.IdCollection);
		}

		/// <summary>
		/// ヘッダーと明細数をデータベースから取得します。
		/// </summary>
		/// <returns>ヘッダーと明細数が設定されたエンティティ</returns>
		[MethodExceptionAttribute(ExceptionVerbType.Select)]
		[TransactionSupport(TransactionMode.Required)]
		public virtual EntityDataCount SelectDataCount()
		{
			// Runs two separate COUNT(*) queries through a new Database, first on the header table
			// and then on the line table. The table names here are literal strings, not the
			// gateway constants. The (int) casts expect each scalar to come back boxed as int.
			EntityDataCount dataCount = new EntityDataCount();

			Database db = new Database();
			const string baseQueryString = "SELECT COUNT(*) FROM {0}";

			string queryString;
			queryString = string.Format(baseQueryString, "UkagaiPattern");
			dataCount.HeaderCount = (int)db.ExecuteScalar(queryString);

			queryString = string.Format(baseQueryString, "UkagaiPatternEntry");
			dataCount.DataCount = (int)db.ExecuteScalar(queryString);

			return dataCount;
		}

		/// <summary>
		/// 指定されたマスタを使用している伺書パターンがあるかどうかをチェックします。
		/// </summary>
		/// <param name="entryItemType">入力取引明細種別</param>
		/// <param name="id">ID</param>
		/// <returns>数</returns>
		[MethodExceptionAttribute(ExceptionVerbType.Select)]
		[TransactionSupport(TransactionMode.Required)]
		public virtual int SelectGetContainMasterCount(EntryItemType entryItemType, int id)
		{
			// Header
			// 協力会社, 伺い書デザイン
			if (entryItemType == EntryItemType.Mgr || entryItemType == EntryItemType.UkagaiDesign)
			{
				// Mgr and UkagaiDesign are header columns, so they are counted on the header
				// table. Every other type goes to the line query, which throws TormetoException
				// for types it does not handle.
				return this.SelectGetContainMasterCountHeader(entryItemType, id);
			}

			// Entry
			// 科目, 補助, 相手, 部署
			return this.SelectGetContainMasterCountEntry(entryItemType, id);
		}

		/// <summary>
		/// 指定されたマスタを使用している伺書パターンがあるかどうかをチェックします。
		/// ヘッダ部のみ対象
		/// </summary>
		/// <param name="entryItemType">入力取引明細種別</param>
		/// <param name="id">ID</param>
		/// <returns></returns>
		private int SelectGetContainMasterCountHeader(EntryItemType entryItemType, int id)
		{
			// Counts header rows, using COUNT(Id), whose MgrId or DesignHeaderId equals id, with
			// id bound as an Int32 parameter.
			UkagaiPatternGateway gw = new UkagaiPatternGateway();
			StringBuilder queryString = new StringBuilder();
			WhereQueryBuilder whereQuery = new WhereQueryBuilder(queryString);

			queryString.AppendFormat("SELECT COUNT(Id) FROM {0}", UkagaiPatternGateway.TableName);

			switch (entryItemType)
			{
				case EntryItemType.Mgr:
					whereQuery.AppendQuery("WHERE MgrId = @MgrId");
					whereQuery.Parameters.Add(DatabaseFactory.CreateParameter("@MgrId", DbType.Int32, id));
					break;

				case EntryItemType.UkagaiDesign:
					whereQuery.AppendQuery("WHERE DesignHeaderId = @DesignHeaderId");
					whereQuery.Parameters.Add(DatabaseFactory.CreateParameter("@DesignHeaderId", DbType.Int32, id));
					break;
				default:
					// Any type other than Mgr and UkagaiDesign throws here, which is why
					// SelectGetContainMasterCount routes only those two types to this method.
					throw new TormetoException();
			}

			return (int)gw.ExecuteScalar(queryString, whereQuery.Parameters);
		}

		/// <summary>
		/// 指定されたマスタを使用している伺書パターンがあるかどうかをチェックします。
		/// エントリ部対象
		/// </summary>
		/// <param name="entryItemType">入力取引明細種別</param>
		/// <param name="id">ID</param>
		/// <returns></returns>
		private int SelectGetContainMasterCountEntry(EntryItemType entryItemType, int id)
		{
			// Counts line rows, not patterns. A pattern whose 3 lines each use the id gives 3,
			// while a line using it on both its Dr and Cr sides counts once, because the two sides
			// are joined with OR.
			UkagaiPatternEntryGateway gw = new UkagaiPatternEntryGateway();
			StringBuilder queryString = new StringBuilder();
			WhereQueryBuilder whereQuery = new WhereQueryBuilder(queryString);

			queryString.AppendFormat("SELECT COUNT(PatternId) FROM {0}", UkagaiPatternEntryGateway.TableName);

			switch (entryItemType)
			{
				case EntryItemType.Kmk:
					whereQuery.AppendQuery("WHERE DrKmkId = @DrKmkId OR CrKmkId = @CrKmkId");
					whereQuery.Parameters.Add(DatabaseFactory.CreateParameter("@DrKmkId", DbType.Int32, id));
					whereQuery.Parameters.Add(DatabaseFactory.CreateParameter("@CrKmkId", DbType.Int32, id));
					break;
				case EntryItemType.Hojo:
				// Hojo and KamokuHojo fall through to the same filter on the two Hojo columns.
				case EntryItemType.KamokuHojo:
					whereQuery.AppendQuery("WHERE DrHojoId = @DrHojoId OR CrHojoId = @CrHojoId");
					whereQuery.Parameters.Add(DatabaseFactory.CreateParameter("@DrHojoId", DbType.Int32, id));
					whereQuery.Parameters.Add(DatabaseFactory.CreateParameter("@CrHojoId", DbType.Int32, id));
					break;
				case EntryItemType.Sho:
					whereQuery.AppendQuery("WHERE DrShoId = @DrShoId OR CrShoId = @CrShoId");
					whereQuery.Parameters.Add(DatabaseFactory.CreateParameter("@DrShoId", DbType.Int32, id));
					whereQuery.Parameters.Add(DatabaseFactory.CreateParameter("@CrShoId", DbType.Int32, id));
					break;

				case EntryItemType.Bu:
					whereQuery.AppendQuery("WHERE DrBuId = @DrBuId OR CrBuId = @CrBuId");
					whereQuery.Parameters.Add(DatabaseFactory.CreateParameter("@DrBuId", DbType.Int32, id));
					whereQuery.Parameters.Add(DatabaseFactory.CreateParameter("@CrBuId", DbType.Int32, id));
					break;
				default:
					// Types outside Kmk, Hojo, KamokuHojo, Sho and Bu throw TormetoException.
					throw new TormetoException();
			}

			return (int)gw.ExecuteScalar(queryString, whereQuery.Parameters);
		}

		/// <summary>
		/// 伺書入力パターンをデータベースに登録します。
		/// </summary>
		/// <param name="beInsertList"></param>
		/// <returns></returns>
		[MethodExceptionAttribute(ExceptionVerbType.Insert)]
		[TransactionSupport(TransactionMode.Required)]
		public virtual List<BEUkagaiPattern> BatchInsertWrapper(List<BEUkagaiPattern> beInsertList)
		{
			// BatchInsert must run first, because BatchInsertWrapper reads each header's Id
			// afterwards and copies it into that header's lines. Headers with no lines add neither
			// lines nor sync criteria. Example: three headers with 2, 0 and 1 lines give 3 line
			// rows and two criteria strings.
			BatchInsert(beInsertList);
			List<BEUkagaiPatternEntry> entryList = new List<BEUkagaiPatternEntry>();
			List<string> criteriaList = new List<string>();
			beInsertList.ForEach(
				delegate(BEUkagaiPattern beUkagaiPattern)
				{
					if (0 == beUkagaiPattern.DataList.Count)
					{
						return;
					}
					// criteriaList gets one "PatternId = n" per header that has lines, and the
					// whole list goes into a single WriteSyncLog call below.
					criteriaList.Add(string.Format(SyncLogFormat, beUkagaiPattern.Id.ToString()));
					beUkagaiPattern.DataList.ForEach(data => data.PatternId = beUkagaiPattern.Id);
					entryList.AddRange(beUkagaiPattern.DataList);
				});
			// When no header has lines, neither BatchInsertEntry nor the line sync log runs.
			// Header sync logging is done inside BatchInsert.
			if (0 != entryList.Count)
			{
				BatchInsertEntry(entryList);
				LocalDatabase l = new LocalDatabase();
				l.WriteSyncLog("UkagaiPatternEntry", SyncCommandType.Insert, criteriaList);
			}
			return beInsertList;
		}

		/// <summary>
		/// 伺書入力パターンをデータベースに登録します。
		/// </summary>
		/// <param name="beInsertList">入力欄の値が入った伺書入力パターンオブジェクトリスト</param>
		/// <returns>システムにより連番が割り振られた伺書入力パターンオブジェクトリスト</returns>
		[MethodExceptionAttribute(ExceptionVerbType.Insert)]
		[TransactionSupport(TransactionMode.Required)]
		public virtual List<BEUkagaiPattern> BatchInsert(List<BEUkagaiPattern> beInsertList)
		{
			// Null or empty input returns a new empty list, not the argument, and touches neither
			// the table nor the sync log.
			if (null == beInsertList || beInsertList.Count == 0)
			{
				return new List<BEUkagaiPattern>();
			}

			// Renders each inserted row as "Id = n"; the command collects these in Criterias,
			// which become the header sync log entries below.
			Func<BEUkagaiPattern, string> criteria = (beUkagaiPattern) =>
			{
				return
					String.Format("Id = {0}", beUkagaiPattern.Id);
			};

			DAIdGenerator idGenerator = new DAIdGenerator();
			// Ids are requested once for the whole list, in a single call sized to
			// beInsertList.Count, instead of once per row as Insert does. The value returned is
			// passed to the command together with SetAllNewId.
			int lastId = idGenerator.New(UkagaiPatternGateway.TableName, beInsertList.Count);
			BatchInsertCommand<BEUkagaiPattern> cmd =
				new BatchInsertCommand<BEUkagaiPattern>(
				UkagaiPatternGateway.TableName,
				10,
				this.CreateBatchCommandDataList(),
				criteria,
				lastId);
            cmd.SetAllNewId = true;

			// The header sync log is written only when Execute reports more than zero rows.
			if (cmd.Execute(beInsertList) > 0)
			{
				LocalDatabase l = new LocalDatabase();
				l.WriteSyncLog("UkagaiPattern", SyncCommandType.Insert, cmd.Criterias);
			}

			return beInsertList;
		}

		/// <summary>
		///バッチINSERT用エンティティリストデータを作成します。
		/// </summary>
		/// <returns>バッチINSERT用エンティティリストデータ</returns>
		private List<BatchCommandData<BEUkagaiPattern>> CreateBatchCommandDataList()
		{
			// The order of this list is the column order of the batch insert. It matches
			// CreateFromReader's ordinal reads of 47 columns, and ValidateBatchCommandDataList
			// checks it position by position against the gateway's ColumnList. Adding a column
			// means changing this list, Insert, Update and CreateFromReader together.
			List<BatchCommandData<BEUkagaiPattern>> entityDataList = new List<BatchCommandData<BEUkagaiPattern>>()
            {
               CreateIdBatchCommandData(),
               CreateCodeBatchCommandData(),
               CreateNameBatchCommandData(),
               CreateKanaBatchCommandData(),
               CreateDesignHeaderIdBatchCommandData(),
               CreateCreateDateFormalNameBatchCommandData(),
               CreateCreateDateNameBatchCommandData(),
               CreateCreateDateInputBatchCommandData(),
               CreateApprovalDateFormalNameBatchCommandData(),
               CreateApprovalDateNameBatchCommandData(),
               CreateApprovalDateInputBatchCommandData(),
               CreateEnforceDateFormalNameBatchCommandData(),
               CreateEnforceDateNameBatchCommandData(),
               CreateEnforceDateInputBatchCommandData(),
               CreateDateTypeBatchCommandData(),
               CreateUkagaiHeadStringBatchCommandData(),
               CreateUkagaiHeadBeamBatchCommandData(),
               CreateMgrIdBatchCommandData(),
               CreateSeal1BatchCommandData(),
               CreateSeal2BatchCommandData(),
               CreateSeal3BatchCommandData(),
               CreateSeal4BatchCommandData(),
               CreateSeal5BatchCommandData(),
               CreateSeal6BatchCommandData(),
               CreateSeal7BatchCommandData(),
               CreateSeal8BatchCommandData(),
               CreateMatchString1BatchCommandData(),
               CreateMatchString2BatchCommandData(),
               CreateRemStringBatchCommandData(),
               CreateReserveStr1BatchCommandData(),
               CreateReserveStr2BatchCommandData(),
               CreateReserveStr3BatchCommandData(),
               CreateReserveStr4BatchCommandData(),
               CreateReserveStr5BatchCommandData(),
               CreateReserveInt1BatchCommandData(),
               CreateReserveInt2BatchCommandData(),
               CreateReserveInt3BatchCommandData(),
               CreateReserveInt4BatchCommandData(),
               CreateReserveInt5BatchCommandData(),
               CreateReserveMoney1BatchCommandData(),
               CreateReserveMoney2BatchCommandData(),
               CreateReserveMoney3BatchCommandData(),
               CreateReserveMoney4BatchCommandData(),
               CreateReserveMoney5BatchCommandData(),
               CreateUpdateTimeBatchCommandData(),
               CreateGroupNameBatchCommandData(),
               CreatePages2DesignHeaderIdBatchCommandData(),
            };

			return entityDataList;
		}

		/// <summary>
		/// バッチケースのエンティティデータリストの値をチェックします
		/// </summary>
		/// <param name="entityDataList">エンティティデータリスト</param>
		private void ValidateBatchCommandDataList(List<BatchCommandData<BEUkagaiPattern>> entityDataList)
		{
			// Compares by position. The counts must be equal and the name at each index must equal
			// ColumnList at the same index, otherwise TormetoDAException is thrown. Example:
			// swapping Name and Kana passes the count check but fails at index 2.
			UkagaiPatternGateway gw = new UkagaiPatternGateway();
			if (entityDataList.Count != gw.ColumnList.Length)
			{
				throw new TormetoDAException("データリストとカラムリストの数が異なります。確認してください。");
			}

			for (int i = 0; i < entityDataList.Count; i++)
			{
				if (entityDataList[i].ColName != gw.ColumnList[i])
				{
					throw new TormetoDAException("データリストに指定されたカラム名とカラムリストのカラム名が異なります。確認してください。");
				}
			}
		}

		/// <summary>
		/// バッチInsert用ID(伺書入力パターン)
		/// </summary>
		/// <returns>バッチInsert用データ</returns>
		private static BatchCommandData<BEUkagaiPattern> CreateIdBatchCommandData()
		{
			// Id is taken as the entity holds it. The null third argument leaves the length unset,
			// as for every non-string column in these lists.
			BatchCommandData<BEUkagaiPattern> batchCommand = new BatchCommandData<BEUkagaiPattern>(
				"Id", // カラム名
				DbType.Int32, // DBデータ型
				null, // 入力文字数
				delegate(BEUkagaiPattern beInsert)
				{
					return beInsert.Id;
				});
			return batchCommand;
		}


		/// <summary>
		/// バッチInsert用コード(伺書入力パターン)
		/// </summary>
		/// <returns>バッチInsert用データ</returns>
		private static BatchCommandData<BEUkagaiPattern> CreateCodeBatchCommandData()
		{
			// Code is fixed length 3, the same length ChangeCode binds and AppendWherePhrase
			// filters with. Like Name, and unlike most other strings here, it is passed without
			// ToDBString.
			BatchCommandData<BEUkagaiPattern> batchCommand = new BatchCommandData<BEUkagaiPattern>(
				"Code", // カラム名
				DbType.StringFixedLength, // DBデータ型
				3, // 入力文字数
				delegate(BEUkagaiPattern beInsert)
				{
					return beInsert.Code;
				});
			return batchCommand;
		}


		/// <summary>
		/// バッチInsert用名称(伺書入力パターン)
		/// </summary>
		/// <returns>バッチInsert用データ</returns>
		private static BatchCommandData<BEUkagaiPattern> CreateNameBatchCommandData()
		{
			BatchCommandData<BEUkagaiPattern> batchCommand = new BatchCommandData<BEUkagaiPattern>(
				"Name", // カラム名
				DbType.String, // DBデータ型
				40, // 入力文字数
				delegate(BEUkagaiPattern beIsert)
				{
					return beIsert.Name;
				});
			return batchCommand;
		}


		/// <summary>
		/// バッチInsert用かな(伺書入力パターン)
		/// </summary>
		/// <returns>バッチInsert用データ</returns>
		private static BatchCommandData<BEUkagaiPattern> CreateKanaBatchCommandData()
		{
			BatchCommandData<BEUkagaiPattern> batchCommand = new BatchCommandData<BEUkagaiPattern>(
				"Kana", // カラム名
				DbType.String, // DBデータ型
				5, // 入力文字数
				delegate(BEUkagaiPattern beInsert)
				{
					// Kana goes through ToDBString, as Insert and Update do for this column, so
					// batch and single inserts store the same value.
					return TableGateway.ToDBString(beInsert.Kana);
				});
			return batchCommand;
		}


		/// <summary>
		/// バッチInsert用伝票ヘッダID(伺書入力パターン)
		/// </summary>
		/// <returns>バッチInsert用データ</returns>
		private static BatchCommandData<BEUkagaiPattern> CreateDesignHeaderIdBatchCommandData()
		{
			BatchCommandData<BEUkagaiPattern> batchCommand = new BatchCommandData<BEUkagaiPattern>(
				"DesignHeaderId", // カラム名
				DbType.Int32, // DBデータ型
				null, // 入力文字数
				delegate(BEUkagaiPattern beInsert)
				{
					// DesignHeaderId goes through ToDBInt, the same conversion Insert uses, and
					// CreateFromReader reads it back with FromDBInt.
					return TableGateway.ToDBInt(beInsert.DesignHeaderId);
				});
			return batchCommand;
		}


		/// <summary>
		/// バッチInsert用起票日形式名称(伺書入力パターン)
		/// </summary>
		/// <returns>バッチInsert用データ</returns>
		private static BatchCommandData<BEUkagaiPattern> CreateCreateDateFormalNameBatchCommandData()
		{
			BatchCommandData<BEUkagaiPattern> batchCommand = new BatchCommandData<BEUkagaiPattern>(
				"CreateDateFormalName", // カラム名
				DbType.String, // DBデータ型
				10, // 入力文字数
				delegate(BEUkagaiPattern beInsert)
				{
					return TableGateway.ToDBString(beInsert.CreateDateFormalName);
				});
			return batchCommand;
		}


		/// <summary>
		/// バッチInsert用起票日年号(伺書入力パターン)
		/// </summary>
		/// <returns>バッチInsert用データ</returns>
		private static BatchCommandData<BEUkagaiPattern> CreateCreateDateNameBatchCommandData()
		{
			BatchCommandData<BEUkagaiPattern> batchCommand = new BatchCommandData<BEUkagaiPattern>(
				"CreateDateName", // カラム名
				DbType.String, // DBデータ型
				4, // 入力文字数
				delegate(BEUkagaiPattern beInsert)
				{
					return TableGateway.ToDBString(beInsert.CreateDateName);
				});
			return batchCommand;
		}


		/// <summary>
		/// バッチInsert用起票日入力(伺書入力パターン)
		/// </summary>
		/// <returns>バッチInsert用データ</returns>
		private static BatchCommandData<BEUkagaiPattern> CreateCreateDateInputBatchCommandData()
		{
			BatchCommandData<BEUkagaiPattern> batchCommand = new BatchCommandData<BEUkagaiPattern>(
				"CreateDateInput", // カラム名
				DbType.Int16, // DBデータ型
				null, // 入力文字数
				delegate(BEUkagaiPattern beInsert)
				{
					// The three date input flags are stored as Int16 1 or 0; CreateFromReader
					// reads any nonzero value back as true.
					return beInsert.CreateDateInput ? (short)1 : (short)0;
				});
			return batchCommand;
		}


		/// <summary>
		/// バッチInsert用稟議未決日形式名称(伺書入力パターン)
		/// </summary>
		/// <returns>バッチInsert用データ</returns>
		private static BatchCommandData<BEUkagaiPattern> CreateApprovalDateFormalNameBatchCommandData()
		{
			BatchCommandData<BEUkagaiPattern> batchCommand = new BatchCommandData<BEUkagaiPattern>(
				"ApprovalDateFormalName", // カラム名
				DbType.String, // DBデータ型
				10, // 入力文字数
				delegate(BEUkagaiPattern beInsert)
				{
					return TableGateway.ToDBString(beInsert.ApprovalDateFormalName);
				});
			return batchCommand;
		}


		/// <summary>
		/// バッチInsert用稟議未決日年号(伺書入力パターン)
		/// </summary>
		/// <returns>バッチInsert用データ</returns>
		private static BatchCommandData<BEUkagaiPattern> CreateApprovalDateNameBatchCommandData()
		{
			BatchCommandData<BEUkagaiPattern> batchCommand = new BatchCommandData<BEUkagaiPattern>(
				"ApprovalDateName", // カラム名
				DbType.String, // DBデータ型
				4, // 入力文字数
				delegate(BEUkagaiPattern beInsert)
				{
					return TableGateway.ToDBString(beInsert.ApprovalDateName);
				});
			return batchCommand;
		}


		/// <summary>
		/// バッチInsert用稟議未決日入力(伺書入力パターン)
		/// </summary>
		/// <returns>バッチInsert用データ</returns>
		private static BatchCommandData<BEUkagaiPattern> CreateApprovalDateInputBatchCommandData()
		{
			BatchCommandData<BEUkagaiPattern> batchCommand = new BatchCommandData<BEUkagaiPattern>(
				"ApprovalDateInput", // カラム名
				DbType.Int16, // DBデータ型
				null, // 入力文字数
				delegate(BEUkagaiPattern beInsert)
				{
					// Same 1 or 0 encoding as CreateDateInput, read back by the same nonzero test.
					return beInsert.ApprovalDateInput ? (short)1 : (short)0;
				});
			return batchCommand;
		}


		/// <summary>
		/// バッチInsert用施行日形式名称(伺書入力パターン)
		/// </summary>
		/// <returns>バッチInsert用データ</returns>
		private static BatchCommandData<BEUkagaiPattern> CreateEnforceDateFormalNameBatchCommandData()
		{
			BatchCommandData<BEUkagaiPattern> batchCommand = new BatchCommandData<BEUkagaiPattern>(
				"EnforceDateFormalName", // カラム名
				DbType.String, // DBデータ型
				10, // 入力文字数
				delegate(BEUkagaiPattern beInsert)
				{
					return TableGateway.ToDBString(beInsert.EnforceDateFormalName);
				});
			return batchCommand;
		}


		/// <summary>
		/// バッチInsert用施行日年号(伺書入力パターン)
		/// </summary>
		/// <returns>バッチInsert用データ</returns>
		private static BatchCommandData<BEUkagaiPattern> CreateEnforceDateNameBatchCommandData()
		{
			BatchCommandData<BEUkagaiPattern> batchCommand = new BatchCommandData<BEUkagaiPattern>(
				"EnforceDateName", // カラム名
				DbType.String, // DBデータ型
				4, // 入力文字数
				delegate(BEUkagaiPattern beInsert)
				{
					return TableGateway.ToDBString(beInsert.EnforceDateName);
				});
			return batchCommand;
		}


		/// <summary>
		/// バッチInsert用施行日入力(伺書入力パターン)
		/// </summary>
		/// <returns>バッチInsert用データ</returns>
		private static BatchCommandData<BEUkagaiPattern> CreateEnforceDateInputBatchCommandData()
		{
			BatchCommandData<BEUkagaiPattern> batchCommand = new BatchCommandData<BEUkagaiPattern>(
				"EnforceDateInput", // カラム名
				DbType.Int16, // DBデータ型
				null, // 入力文字数
				delegate(BEUkagaiPattern beInsert)
				{
					// Same 1 or 0 encoding as the other two date input flags.
					return beInsert.EnforceDateInput ? (short)1 : (short)0;
				});
			return batchCommand;
		}


		/// <summary>
		/// バッチInsert用日付文字列(伺書入力パターン)
		/// </summary>
		/// <returns>バッチInsert用データ</returns>
		private static BatchCommandData<BEUkagaiPattern> CreateDateTypeBatchCommandData()
		{
			BatchCommandData<BEUkagaiPattern> batchCommand = new BatchCommandData<BEUkagaiPattern>(
				"DateType", // カラム名
				DbType.Int16, // DBデータ型
				null, // 入力文字数
				delegate(BEUkagaiPattern beInsert)
				{
					// DateType is stored as the enum's numeric value and cast back to
					// UkagaisyoDateType on read, so renumbering the enum changes how rows that are
					// already saved read back.
					return (short)beInsert.DateType;
				});
			return batchCommand;
		}


		/// <summary>
		/// バッチInsert用伺い文頭(伺書入力パターン)
		/// </summary>
		/// <returns>バッチInsert用データ</returns>
		private static BatchCommandData<BEUkagaiPattern> CreateUkagaiHeadStringBatchCommandData()
		{
			BatchCommandData<BEUkagaiPattern> batchCommand = new BatchCommandData<BEUkagaiPattern>(
				"UkagaiHeadString", // カラム名
				DbType.StringFixedLength, // DBデータ型
				20, // 入力文字数
				delegate(BEUkagaiPattern beInsert)
				{
					// UkagaiHeadString is fixed length 20; Code is the only other fixed-length
					// column in this list.
					return TableGateway.ToDBString(beInsert.UkagaiHeadString);
				});
			return batchCommand;
		}


		/// <summary>
		/// バッチInsert用伺い文頭罫線(伺書入力パターン)
		/// </summary>
		/// <returns>バッチInsert用データ</returns>
		private static BatchCommandData<BEUkagaiPattern> CreateUkagaiHeadBeamBatchCommandData()
		{
			BatchCommandData<BEUkagaiPattern> batchCommand = new BatchCommandData<BEUkagaiPattern>(
				"UkagaiHeadBeam", // カラム名
				DbType.Int16, // DBデータ型
				null, // 入力文字数
				delegate(BEUkagaiPattern beInsert)
				{
					// UkagaiHeadBeam is written as the entity's value with DbType Int16 and read
					// back with GetInt16.
					return beInsert.UkagaiHeadBeam;
				});
			return batchCommand;
		}


		/// <summary>
		/// バッチInsert用協力会社ID(伺書入力パターン)
		/// </summary>
		/// <returns>バッチInsert用データ</returns>
		private static BatchCommandData<BEUkagaiPattern> CreateMgrIdBatchCommandData()
		{
			BatchCommandData<BEUkagaiPattern> batchCommand = new BatchCommandData<BEUkagaiPattern>(
				"MgrId", // カラム名
				DbType.Int32, // DBデータ型
				null, // 入力文字数
				delegate(BEUkagaiPattern beInsert)
				{
					// MgrId is the column that UpdateRefMgrHeader sets to NULL and that
					// UpdateRefMgrEntry and SelectGetContainMasterCountHeader filter on.
					return TableGateway.ToDBInt(beInsert.MgrId);
				});
			return batchCommand;
		}


		/// <summary>
		/// バッチInsert用印影1(伺書入力パターン)
		/// </summary>
		/// <returns>バッチInsert用データ</returns>
		private static BatchCommandData<BEUkagaiPattern> CreateSeal1BatchCommandData()
		{
			BatchCommandData<BEUkagaiPattern> batchCommand = new BatchCommandData<BEUkagaiPattern>(
				"Seal1", // カラム名
				DbType.String, // DBデータ型
				10, // 入力文字数
				delegate(BEUkagaiPattern beInsert)
				{
					// The eight Seal columns share length 10 and the ToDBString conversion; they
					// differ only in the property read.
					return TableGateway.ToDBString(beInsert.Seal1);
				});
			return batchCommand;
		}


		/// <summary>
		/// バッチInsert用印影2(伺書入力パターン)
		/// </summary>
		/// <returns>バッチInsert用データ</returns>
		private static BatchCommandData<BEUkagaiPattern> CreateSeal2BatchCommandData()
		{
			BatchCommandData<BEUkagaiPattern> batchCommand = new BatchCommandData<BEUkagaiPattern>(
				"Seal2", // カラム名
				DbType.String, // DBデータ型
				10, // 入力文字数
				delegate(BEUkagaiPattern beInsert)
				{
					return TableGateway.ToDBString(beInsert.Seal2);
				});
			return batchCommand;
		}


		/// <summary>
		/// バッチInsert用印影3(伺書入力パターン)
		/// </summary>
		/// <returns>バッチInsert用データ</returns>
		private static BatchCommandData<BEUkagaiPattern> CreateSeal3BatchCommandData()
		{
			BatchCommandData<BEUkagaiPattern> batchCommand = new BatchCommandData<BEUkagaiPattern>(
				"Seal3", // カラム名
				DbType.String, // DBデータ型
				10, // 入力文字数
				delegate(BEUkagaiPattern beInsert)
				{
					return TableGateway.ToDBString(beInsert.Seal3);
				});
			return batchCommand;
		}


		/// <summary>
		/// バッチInsert用印影4(伺書入力パターン)
		/// </summary>
		/// <returns>バッチInsert用データ</returns>
		private static BatchCommandData<BEUkagaiPattern> CreateSeal4BatchCommandData()
		{
			BatchCommandData<BEUkagaiPattern> batchCommand = new BatchCommandData<BEUkagaiPattern>(
				"Seal4", // カラム名
				DbType.String, // DBデータ型
				10, // 入力文字数
				delegate(BEUkagaiPattern beInsert)
				{
					return TableGateway.ToDBString(beInsert.Seal4);
				});
			return batchCommand;
		}


		/// <summary>
		/// バッチInsert用印影5(伺書入力パターン)
		/// </summary>
		/// <returns>バッチInsert用データ</returns>
		private static BatchCommandData<BEUkagaiPattern> CreateSeal5BatchCommandData()
		{
			BatchCommandData<BEUkagaiPattern> batchCommand = new BatchCommandData<BEUkagaiPattern>(
				"Seal5", // カラム名
				DbType.String, // DBデータ型
				10, // 入力文字数
				delegate(BEUkagaiPattern beInsert)
				{
					return TableGateway.ToDBString(beInsert.Seal5);
				});
			return batchCommand;
		}


		/// <summary>
		/// バッチInsert用印影6(伺書入力パターン)
		/// </summary>
		/// <returns>バッチInsert用データ</returns>
		private static BatchCommandData<BEUkagaiPattern> CreateSeal6BatchCommandData()
		{
			BatchCommandData<BEUkagaiPattern> batchCommand = new BatchCommandData<BEUkagaiPattern>(
				"Seal6", // カラム名
				DbType.String, // DBデータ型
				10, // 入力文字数
				delegate(BEUkagaiPattern beInsert)
				{
					return TableGateway.ToDBString(beInsert.Seal6);
				});
			return batchCommand;
		}


		/// <summary>
		/// バッチInsert用印影7(伺書入力パターン)
		/// </summary>
		/// <returns>バッチInsert用データ</returns>
		private static BatchCommandData<BEUkagaiPattern> CreateSeal7BatchCommandData()
		{
			BatchCommandData<BEUkagaiPattern> batchCommand = new BatchCommandData<BEUkagaiPattern>(
				"Seal7", // カラム名
				DbType.String, // DBデータ型
				10, // 入力文字数
				delegate(BEUkagaiPattern beInsert)
				{
					return TableGateway.ToDBString(beInsert.Seal7);
				});
			return batchCommand;
		}


		/// <summary>
		/// バッチInsert用印影8(伺書入力パターン)
		/// </summary>
		/// <returns>バッチInsert用データ</returns>
		private static BatchCommandData<BEUkagaiPattern> CreateSeal8BatchCommandData()
		{
			BatchCommandData<BEUkagaiPattern> batchCommand = new BatchCommandData<BEUkagaiPattern>(
				"Seal8", // カラム名
				DbType.String, // DBデータ型
				10, // 入力文字数
				delegate(BEUkagaiPattern beInsert)
				{
					return TableGateway.ToDBString(beInsert.Seal8);
				});
			return batchCommand;
		}


		/// <summary>
		/// バッチInsert用交付文字列1(伺書入力パターン)
		/// </summary>
		/// <returns>バッチInsert用データ</returns>
		private static BatchCommandData<BEUkagaiPattern> CreateMatchString1BatchCommandData()
		{
			BatchCommandData<BEUkagaiPattern> batchCommand = new BatchCommandData<BEUkagaiPattern>(
				"MatchString1", // カラム名
				DbType.String, // DBデータ型
				60, // 入力文字数
				delegate(BEUkagaiPattern beInsert)
				{
					return TableGateway.ToDBString(beInsert.MatchString1);
				});
			return batchCommand;
		}


		/// <summary>
		/// バッチInsert用交付文字列2(伺書入力パターン)
		/// </summary>
		/// <returns>バッチInsert用データ</returns>
		private static BatchCommandData<BEUkagaiPattern> CreateMatchString2BatchCommandData()
		{
			BatchCommandData<BEUkagaiPattern> batchCommand = new BatchCommandData<BEUkagaiPattern>(
				"MatchString2", // カラム名
				DbType.String, // DBデータ型
				60, // 入力文字数
				delegate(BEUkagaiPattern beInsert)
				{
					return TableGateway.ToDBString(beInsert.MatchString2);
				});
			return batchCommand;
		}


		/// <summary>
		/// バッチInsert用備考文字列(伺書入力パターン)
		/// </summary>
		/// <returns>バッチInsert用データ</returns>
		private static BatchCommandData<BEUkagaiPattern> CreateRemStringBatchCommandData()
		{
			BatchCommandData<BEUkagaiPattern> batchCommand = new BatchCommandData<BEUkagaiPattern>(
				"RemString", // カラム名
				DbType.String, // DBデータ型
				110, // 入力文字数
				delegate(BEUkagaiPattern beInsert)
				{
					// RemString allows 110 characters, the longest header string apart from the
					// ReserveStr columns at 128.
					return TableGateway.ToDBString(beInsert.RemString);
				});
			return batchCommand;
		}


		/// <summary>
		/// バッチInsert用予備文字列1(伺書入力パターン)
		/// </summary>
		/// <returns>バッチInsert用データ</returns>
		private static BatchCommandData<BEUkagaiPattern> CreateReserveStr1BatchCommandData()
		{
			BatchCommandData<BEUkagaiPattern> batchCommand = new BatchCommandData<BEUkagaiPattern>(
				"ReserveStr1", // カラム名
				DbType.String, // DBデータ型
				128, // 入力文字数
				delegate(BEUkagaiPattern beInsert)
				{
					return TableGateway.ToDBString(beInsert.ReserveStr1);
				});
			return batchCommand;
		}


		/// <summary>
		/// バッチInsert用予備文字列2(伺書入力パターン)
		/// </summary>
		/// <returns>バッチInsert用データ</returns>
		private static BatchCommandData<BEUkagaiPattern> CreateReserveStr2BatchCommandData()
		{
			BatchCommandData<BEUkagaiPattern> batchCommand = new BatchCommandData<BEUkagaiPattern>(
				"ReserveStr2", // カラム名
				DbType.String, // DBデータ型
				128, // 入力文字数
				delegate(BEUkagaiPattern beInsert)
				{
					return TableGateway.ToDBString(beInsert.ReserveStr2);
				});
			return batchCommand;
		}


		/// <summary>
		/// バッチInsert用予備文字列3(伺書入力パターン)
		/// </summary>
		/// <returns>バッチInsert用データ</returns>
		private static BatchCommandData<BEUkagaiPattern> CreateReserveStr3BatchCommandData()
		{
			BatchCommandData<BEUkagaiPattern> batchCommand = new BatchCommandData<BEUkagaiPattern>(
				"ReserveStr3", // カラム名
				DbType.String, // DBデータ型
				128, // 入力文字数
				delegate(BEUkagaiPattern beInsert)
				{
					return TableGateway.ToDBString(beInsert.ReserveStr3);
				});
			return batchCommand;
		}


		/// <summary>
		/// バッチInsert用予備文字列4(伺書入力パターン)
		/// </summary>
		/// <returns>バッチInsert用データ</returns>
		private static BatchCommandData<BEUkagaiPattern> CreateReserveStr4BatchCommandData()
		{
			BatchCommandData<BEUkagaiPattern> batchCommand = new BatchCommandData<BEUkagaiPattern>(
				"ReserveStr4", // カラム名
				DbType.String, // DBデータ型
				128, // 入力文字数
				delegate(BEUkagaiPattern beInsert)
				{
					return TableGateway.ToDBString(beInsert.ReserveStr4);
				});
			return batchCommand;
		}


		/// <summary>
		/// バッチInsert用予備文字列5(伺書入力パターン)
		/// </summary>
		/// <returns>バッチInsert用データ</returns>
		private static BatchCommandData<BEUkagaiPattern> CreateReserveStr5BatchCommandData()
		{
			BatchCommandData<BEUkagaiPattern> batchCommand = new BatchCommandData<BEUkagaiPattern>(
				"ReserveStr5", // カラム名
				DbType.String, // DBデータ型
				128, // 入力文字数
				delegate(BEUkagaiPattern beInsert)
				{
					return TableGateway.ToDBString(beInsert.ReserveStr5);
				});
			return batchCommand;
		}


		/// <summary>
		/// バッチInsert用予備数値1(伺書入力パターン)
		/// </summary>
		/// <returns>バッチInsert用データ</returns>
		private static BatchCommandData<BEUkagaiPattern> CreateReserveInt1BatchCommandData()
		{
			BatchCommandData<BEUkagaiPattern> batchCommand = new BatchCommandData<BEUkagaiPattern>(
				"ReserveInt1", // カラム名
				DbType.Int32, // DBデータ型
				null, // 入力文字数
				delegate(BEUkagaiPattern beInsert)
				{
					// ReserveInt and ReserveMoney values are written raw and read back with
					// GetInt32 and GetDecimal, which expect non-null columns.
					return beInsert.ReserveInt1;
				});
			return batchCommand;
		}


		/// <summary>
		/// バッチInsert用予備数値2(伺書入力パターン)
		/// </summary>
		/// <returns>バッチInsert用データ</returns>
		private static BatchCommandData<BEUkagaiPattern> CreateReserveInt2BatchCommandData()
		{
			BatchCommandData<BEUkagaiPattern> batchCommand = new BatchCommandData<BEUkagaiPattern>(
				"ReserveInt2", // カラム名
				DbType.Int32, // DBデータ型
				null, // 入力文字数
				delegate(BEUkagaiPattern beInsert)
				{
					return beInsert.ReserveInt2;
				});
			return batchCommand;
		}


		/// <summary>
		/// バッチInsert用予備数値3(伺書入力パターン)
		/// </summary>
		/// <returns>バッチInsert用データ</returns>
		private static BatchCommandData<BEUkagaiPattern> CreateReserveInt3BatchCommandData()
		{
			BatchCommandData<BEUkagaiPattern> batchCommand = new BatchCommandData<BEUkagaiPattern>(
				"ReserveInt3", // カラム名
				DbType.Int32, // DBデータ型
				null, // 入力文字数
				delegate(BEUkagaiPattern beInsert)
				{
					return beInsert.ReserveInt3;
				});
			return batchCommand;
		}


		/// <summary>
		/// バッチInsert用予備数値4(伺書入力パターン)
		/// </summary>
		/// <returns>バッチInsert用データ</returns>
		private static BatchCommandData<BEUkagaiPattern> CreateReserveInt4BatchCommandData()
		{
			BatchCommandData<BEUkagaiPattern> batchCommand = new BatchCommandData<BEUkagaiPattern>(
				"ReserveInt4", // カラム名
				DbType.Int32, // DBデータ型
				null, // 入力文字数
				delegate(BEUkagaiPattern beInsert)
				{
					return beInsert.ReserveInt4;
				});
			return batchCommand;
		}


		/// <summary>
		/// バッチInsert用予備数値5(伺書入力パターン)
		/// </summary>
		/// <returns>バッチInsert用データ</returns>
		private static BatchCommandData<BEUkagaiPattern> CreateReserveInt5BatchCommandData()
		{
			BatchCommandData<BEUkagaiPattern> batchCommand = new BatchCommandData<BEUkagaiPattern>(
				"ReserveInt5", // カラム名
				DbType.Int32, // DBデータ型
				null, // 入力文字数
				delegate(BEUkagaiPattern beInsert)
				{
					return beInsert.ReserveInt5;
				});
			return batchCommand;
		}


		/// <summary>
		/// バッチInsert用予備金額1(伺書入力パターン)
		/// </summary>
		/// <returns>バッチInsert用データ</returns>
		private static BatchCommandData<BEUkagaiPattern> CreateReserveMoney1BatchCommandData()
		{
			BatchCommandData<BEUkagaiPattern> batchCommand = new BatchCommandData<BEUkagaiPattern>(
				"ReserveMoney1", // カラム名
				DbType.Currency, // DBデータ型
				null, // 入力文字数
				delegate(BEUkagaiPattern beInsert)
				{
					// Currency is used for every money column in both lists; the values come back
					// through GetDecimal.
					return beInsert.ReserveMoney1;
				});
			return batchCommand;
		}


		/// <summary>
		/// バッチInsert用予備金額2(伺書入力パターン)
		/// </summary>
		/// <returns>バッチInsert用データ</returns>
		private static BatchCommandData<BEUkagaiPattern> CreateReserveMoney2BatchCommandData()
		{
			BatchCommandData<BEUkagaiPattern> batchCommand = new BatchCommandData<BEUkagaiPattern>(
				"ReserveMoney2", // カラム名
				DbType.Currency, // DBデータ型
				null, // 入力文字数
				delegate(BEUkagaiPattern beInsert)
				{
					return beInsert.ReserveMoney2;
				});
			return batchCommand;
		}


		/// <summary>
		/// バッチInsert用予備金額3(伺書入力パターン)
		/// </summary>
		/// <returns>バッチInsert用データ</returns>
		private static BatchCommandData<BEUkagaiPattern> CreateReserveMoney3BatchCommandData()
		{
			BatchCommandData<BEUkagaiPattern> batchCommand = new BatchCommandData<BEUkagaiPattern>(
				"ReserveMoney3", // カラム名
				DbType.Currency, // DBデータ型
				null, // 入力文字数
				delegate(BEUkagaiPattern beInsert)
				{
					return beInsert.ReserveMoney3;
				});
			return batchCommand;
		}


		/// <summary>
		/// バッチInsert用予備金額4(伺書入力パターン)
		/// </summary>
		/// <returns>バッチInsert用データ</returns>
		private static BatchCommandData<BEUkagaiPattern> CreateReserveMoney4BatchCommandData()
		{
			BatchCommandData<BEUkagaiPattern> batchCommand = new BatchCommandData<BEUkagaiPattern>(
				"ReserveMoney4", // カラム名
				DbType.Currency, // DBデータ型
				null, // 入力文字数
				delegate(BEUkagaiPattern beInsert)
				{
					return beInsert.ReserveMoney4;
				});
			return batchCommand;
		}


		/// <summary>
		/// バッチInsert用予備金額5(伺書入力パターン)
		/// </summary>
		/// <returns>バッチInsert用データ</returns>
		private static BatchCommandData<BEUkagaiPattern> CreateReserveMoney5BatchCommandData()
		{
			BatchCommandData<BEUkagaiPattern> batchCommand = new BatchCommandData<BEUkagaiPattern>(
				"ReserveMoney5", // カラム名
				DbType.Currency, // DBデータ型
				null, // 入力文字数
				delegate(BEUkagaiPattern beInsert)
				{
					return beInsert.ReserveMoney5;
				});
			return batchCommand;
		}


		/// <summary>
		/// バッチInsert用更新時日付(伺書入力パターン)
		/// </summary>
		/// <returns>バッチInsert用データ</returns>
		private static BatchCommandData<BEUkagaiPattern> CreateUpdateTimeBatchCommandData()
		{
			BatchCommandData<BEUkagaiPattern> batchCommand = new BatchCommandData<BEUkagaiPattern>(
				"UpdateTime", // カラム名
				DbType.DateTime, // DBデータ型
				null, // 入力文字数
				delegate(BEUkagaiPattern beInsert)
				{
					// UpdateTime is taken from the entity through ToDBDateTime. BatchInsert does
					// not stamp it, unlike Insert, so each row stores whatever UpdateTime the
					// entity already carries.
					return TableGateway.ToDBDateTime(beInsert.UpdateTime);
				});
			return batchCommand;
		}


		/// <summary>
		/// バッチInsert用グループ名（明細パターンコンテナマスタを検索するためのキー）(伺書入力パターン)
		/// </summary>
		/// <returns>バッチInsert用データ</returns>
		private static BatchCommandData<BEUkagaiPattern> CreateGroupNameBatchCommandData()
		{
			BatchCommandData<BEUkagaiPattern> batchCommand = new BatchCommandData<BEUkagaiPattern>(
				"GroupName", // カラム名
				DbType.String, // DBデータ型
				20, // 入力文字数
				delegate(BEUkagaiPattern beInsert)
				{
					// GroupName length 20 matches the length AppendWherePhrase uses for the
					// GroupName filter.
					return TableGateway.ToDBString(beInsert.GroupName);
				});
			return batchCommand;
		}

		/// <summary>
		/// バッチInsert用伝票ヘッダID(伺書入力パターン)
		/// </summary>
		/// <returns>バッチInsert用データ</returns>
		private static BatchCommandData<BEUkagaiPattern> CreatePages2DesignHeaderIdBatchCommandData()
		{
			BatchCommandData<BEUkagaiPattern> batchCommand = new BatchCommandData<BEUkagaiPattern>(
				"Pages2DesignHeaderId", // カラム名
				DbType.Int32, // DBデータ型
				null, // 入力文字数
				delegate(BEUkagaiPattern beInsert)
				{
					// Pages2DesignHeaderId is the last column, read at ordinal 46 in
					// CreateFromReader, and UpdateRefUkagaiDesign sets it to NULL alongside
					// DesignHeaderId.
					return TableGateway.ToDBInt(beInsert.Pages2DesignHeaderId);
				});
			return batchCommand;
		}

		/// <summary>
		/// 伺書入力パターンをデータベースに登録します。
		/// </summary>
		/// <param name="beInsertList">入力欄の値が入った伺書入力パターンオブジェクトリスト</param>
		/// <returns>システムにより連番が割り振られた伺書入力パターンオブジェクトリスト</returns>
		[MethodExceptionAttribute(ExceptionVerbType.Insert)]
		[TransactionSupport(TransactionMode.Required)]
		public virtual List<BEUkagaiPatternEntry> BatchInsertEntry(List<BEUkagaiPatternEntry> beInsertList)
		{
			// Null or empty input returns a new empty list. The null criteria and zero last Id
			// mean no Id generation and no Criterias, so lines are stored with the PatternId and
			// LineNumber the caller set. No sync log is written here; InsertWrapper, UpdateWrapper
			// and BatchInsertWrapper each write their own.
			if (null == beInsertList || beInsertList.Count == 0)
			{
				return new List<BEUkagaiPatternEntry>();
			}

			BatchInsertCommand<BEUkagaiPatternEntry> cmd =
				new BatchInsertCommand<BEUkagaiPatternEntry>(
				UkagaiPatternEntryGateway.TableName,
				10,
				this.CreateEntryBatcuCommandDataList(),
				null,
				0);
			cmd.Execute(beInsertList);

			return beInsertList;
		}

		/// <summary>
		///バッチINSERT用エンティティリストデータを作成します。
		/// </summary>
		/// <returns>バッチINSERT用エンティティリストデータ</returns>
		private List<BatchCommandData<BEUkagaiPatternEntry>> CreateEntryBatcuCommandDataList()
		{
			// The column order of the line insert, mirroring the 36 ordinal reads in
			// CreateEntryFromReader: key columns, the Dr group, the Cr group, then Summary onward.
			List<BatchCommandData<BEUkagaiPatternEntry>> entityDataList = new List<BatchCommandData<BEUkagaiPatternEntry>>()
            {
               CreateEntryPatetrnIdBatchCommandData(),
               CreateEntryLineNumberBatchCommandData(),
               CreateEntryDrBuIdBatchCommandData(),
               CreateEntryDrKmkIdBatchCommandData(),
               CreateEntryDrHojoIdBatchCommandData(),
               CreateEntryDrShoIdBatchCommandData(),
               CreateEntryDrTaxClassIdBatchCommandData(),
               CreateEntryDrMoneyBatchCommandData(),
               CreateEntryCrBuIdBatchCommandData(),
               CreateEntryCrKmkIdBatchCommandData(),
               CreateEntryCrHojoIdBatchCommandData(),
               CreateEntryCrShoIdBatchCommandData(),
               CreateEntryCrTaxClassIdBatchCommandData(),
               CreateEntryCrMoneyBatchCommandData(),
               CreateEntrySummaryBatchCommandData(),
               CreateEntryLabelIdBatchCommandData(),
               CreateEntryLabelStringBatchCommandData(),
               CreateEntryDrTaxCalcModeBatchCommandData(),
               CreateEntryCrTaxCalcModeBatchCommandData(),
               CreateEntryNumber1BatchCommandData(),
               CreateEntryNumber2BatchCommandData(),
               CreateEntryReserveStr1BatchCommandData(),
               CreateEntryReserveStr2BatchCommandData(),
               CreateEntryReserveStr3BatchCommandData(),
               CreateEntryReserveStr4BatchCommandData(),
               CreateEntryReserveStr5BatchCommandData(),
               CreateEntryReserveInt1BatchCommandData(),
               CreateEntryReserveInt2BatchCommandData(),
               CreateEntryReserveInt3BatchCommandData(),
               CreateEntryReserveInt4BatchCommandData(),
               CreateEntryReserveInt5BatchCommandData(),
               CreateEntryReserveMoney1BatchCommandData(),
               CreateEntryReserveMoney2BatchCommandData(),
               CreateEntryReserveMoney3BatchCommandData(),
               CreateEntryReserveMoney4BatchCommandData(),
               CreateEntryReserveMoney5BatchCommandData(),
            };

			return entityDataList;
		}

		/// <summary>
		/// バッチケースのエンティティデータリストの値をチェックします
		/// </summary>
		/// <param name="entityDataList">エンティティデータリスト</param>
		private void ValidateBatchCommandDataList(List<BatchCommandData<BEUkagaiPatternEntry>> entityDataList)
		{
			// The same position-by-position check as the header overload, but against the line
			// gateway's ColumnList.
			UkagaiPatternEntryGateway gw = new UkagaiPatternEntryGateway();
			if (entityDataList.Count != gw.ColumnList.Length)
			{
				throw new TormetoDAException("データリストとカラムリストの数が異なります。確認してください。");
			}

			for (int i = 0; i < entityDataList.Count; i++)
			{
				if (entityDataList[i].ColName != gw.ColumnList[i])
				{
					throw new TormetoDAException("データリストに指定されたカラム名とカラムリストのカラム名が異なります。確認してください。");
				}
			}
		}

		/// <summary>
		/// バッチInsert用伺書パターンID
		/// </summary>
		/// <returns>バッチInsert用データ</returns>
		private static BatchCommandData<BEUkagaiPatternEntry> CreateEntryPatetrnIdBatchCommandData()
		{
			BatchCommandData<BEUkagaiPatternEntry> batchCommand = new BatchCommandData<BEUkagaiPatternEntry>(
				"PatternId", // カラム名
				DbType.Int32, // DBデータ型
				null, // 入力文字数
				delegate(BEUkagaiPatternEntry beInsert)
				{
					// PatternId is written as the callers set it; each caller copies it from the
					// header Id just before inserting.
					return beInsert.PatternId;
				});
			return batchCommand;
		}


		/// <summary>
		/// バッチInsert用行番号(伺書入力パターン)
		/// </summary>
		/// <returns>バッチInsert用データ</returns>
		private static BatchCommandData<BEUkagaiPatternEntry> CreateEntryLineNumberBatchCommandData()
		{
			BatchCommandData<BEUkagaiPatternEntry> batchCommand = new BatchCommandData<BEUkagaiPatternEntry>(
				"LineNumber", // カラム名
				DbType.Int32, // DBデータ型
				null, // 入力文字数
				delegate(BEUkagaiPatternEntry beInsert)
				{
					// LineNumber is stored raw, and SelectEntry orders lines by this column.
					return beInsert.LineNumber;
				});
			return batchCommand;
		}


		/// <summary>
		/// バッチInsert用借方部門ID(伺書入力パターン)
		/// </summary>
		/// <returns>バッチInsert用データ</returns>
		private static BatchCommandData<BEUkagaiPatternEntry> CreateEntryDrBuIdBatchCommandData()
		{
			BatchCommandData<BEUkagaiPatternEntry> batchCommand = new BatchCommandData<BEUkagaiPatternEntry>(
				"DrBuId", // カラム名
				DbType.Int32, // DBデータ型
				null, // 入力文字数
				delegate(BEUkagaiPatternEntry beInsert)
				{
					// The Bu columns are the ones UpdateRefBuEntry, UpdateRefMgrEntry and
					// UpdateBuAllEntry set to NULL.
					return TableGateway.ToDBInt(beInsert.DrBuId);
				});
			return batchCommand;
		}


		/// <summary>
		/// バッチInsert用借方科目ID(伺書入力パターン)
		/// </summary>
		/// <returns>バッチInsert用データ</returns>
		private static BatchCommandData<BEUkagaiPatternEntry> CreateEntryDrKmkIdBatchCommandData()
		{
			BatchCommandData<BEUkagaiPatternEntry> batchCommand = new BatchCommandData<BEUkagaiPatternEntry>(
				"DrKmkId", // カラム名
				DbType.Int32, // DBデータ型
				null, // 入力文字数
				delegate(BEUkagaiPatternEntry beInsert)
				{
					// DeleteNotRefKmkEntry removes a line only when this column and CrKmkId are
					// both NULL.
					return TableGateway.ToDBInt(beInsert.DrKmkId);
				});
			return batchCommand;
		}


		/// <summary>
		/// バッチInsert用借方補助科目ID(伺書入力パターン)
		/// </summary>
		/// <returns>バッチInsert用データ</returns>
		private static BatchCommandData<BEUkagaiPatternEntry> CreateEntryDrHojoIdBatchCommandData()
		{
			BatchCommandData<BEUkagaiPatternEntry> batchCommand = new BatchCommandData<BEUkagaiPatternEntry>(
				"DrHojoId", // カラム名
				DbType.Int32, // DBデータ型
				null, // 入力文字数
				delegate(BEUkagaiPatternEntry beInsert)
				{
					// UpdateRefHojoEntry clears this column together with DrShoId, and
					// UpdateRefKmkEntry clears it together with the other Dr columns.
					return TableGateway.ToDBInt(beInsert.DrHojoId);
				});
			return batchCommand;
		}


		/// <summary>
		/// バッチInsert用借方相手先ID(伺書入力パターン)
		/// </summary>
		/// <returns>バッチInsert用データ</returns>
		private static BatchCommandData<BEUkagaiPatternEntry> CreateEntryDrShoIdBatchCommandData()
		{
			BatchCommandData<BEUkagaiPatternEntry> batchCommand = new BatchCommandData<BEUkagaiPatternEntry>(
				"DrShoId", // カラム名
				DbType.Int32, // DBデータ型
				null, // 入力文字数
				delegate(BEUkagaiPatternEntry beInsert)
				{
					return TableGateway.ToDBInt(beInsert.DrShoId);
				});
			return batchCommand;
		}


		/// <summary>
		/// バッチInsert用借方税区分ID(伺書入力パターン)
		/// </summary>
		/// <returns>バッチInsert用データ</returns>
		private static BatchCommandData<BEUkagaiPatternEntry> CreateEntryDrTaxClassIdBatchCommandData()
		{
			BatchCommandData<BEUkagaiPatternEntry> batchCommand = new BatchCommandData<BEUkagaiPatternEntry>(
				"DrTaxClassId", // カラム名
				DbType.Int32, // DBデータ型
				null, // 入力文字数
				delegate(BEUkagaiPatternEntry beInsert)
				{
					// The TaxClass columns are the ones Update8PercentTaxClass passes to its query
					// builder.
					return TableGateway.ToDBInt(beInsert.DrTaxClassId);
				});
			return batchCommand;
		}


		/// <summary>
		/// バッチInsert用借方金額(伺書入力パターン)
		/// </summary>
		/// <returns>バッチInsert用データ</returns>
		private static BatchCommandData<BEUkagaiPatternEntry> CreateEntryDrMoneyBatchCommandData()
		{
			BatchCommandData<BEUkagaiPatternEntry> batchCommand = new BatchCommandData<BEUkagaiPatternEntry>(
				"DrMoney", // カラム名
				DbType.Currency, // DBデータ型
				null, // 入力文字数
				delegate(BEUkagaiPatternEntry beInsert)
				{
					// Money is written raw as Currency; CreateEntryFromReader reads it with
					// GetDecimal, which does no null handling.
					return beInsert.DrMoney;
				});
			return batchCommand;
		}


		/// <summary>
		/// バッチInsert用貸方部門ID(伺書入力パターン)
		/// </summary>
		/// <returns>バッチInsert用データ</returns>
		private static BatchCommandData<BEUkagaiPatternEntry> CreateEntryCrBuIdBatchCommandData()
		{
			BatchCommandData<BEUkagaiPatternEntry> batchCommand = new BatchCommandData<BEUkagaiPatternEntry>(
				"CrBuId", // カラム名
				DbType.Int32, // DBデータ型
				null, // 入力文字数
				delegate(BEUkagaiPatternEntry beInsert)
				{
					// The Cr columns mirror the Dr columns one for one; every UpdateRef entry
					// method runs its statement once for Dr and once for Cr.
					return TableGateway.ToDBInt(beInsert.CrBuId);
				});
			return batchCommand;
		}


		/// <summary>
		/// バッチInsert用貸方科目ID(伺書入力パターン)
		/// </summary>
		/// <returns>バッチInsert用データ</returns>
		private static BatchCommandData<BEUkagaiPatternEntry> CreateEntryCrKmkIdBatchCommandData()
		{
			BatchCommandData<BEUkagaiPatternEntry> batchCommand = new BatchCommandData<BEUkagaiPatternEntry>(
				"CrKmkId", // カラム名
				DbType.Int32, // DBデータ型
				null, // 入力文字数
				delegate(BEUkagaiPatternEntry beInsert)
				{
					return TableGateway.ToDBInt(beInsert.CrKmkId);
				});
			return batchCommand;
		}


		/// <summary>
		/// バッチInsert用貸方補助科目ID(伺書入力パターン)
		/// </summary>
		/// <returns>バッチInsert用データ</returns>
		private static BatchCommandData<BEUkagaiPatternEntry> CreateEntryCrHojoIdBatchCommandData()
		{
			BatchCommandData<BEUkagaiPatternEntry> batchCommand = new BatchCommandData<BEUkagaiPatternEntry>(
				"CrHojoId", // カラム名
				DbType.Int32, // DBデータ型
				null, // 入力文字数
				delegate(BEUkagaiPatternEntry beInsert)
				{
					return TableGateway.ToDBInt(beInsert.CrHojoId);
				});
			return batchCommand;
		}


		/// <summary>
		/// バッチInsert用貸方相手先ID(伺書入力パターン)
		/// </summary>
		/// <returns>バッチInsert用データ</returns>
		private static BatchCommandData<BEUkagaiPatternEntry> CreateEntryCrShoIdBatchCommandData()
		{
			BatchCommandData<BEUkagaiPatternEntry> batchCommand = new BatchCommandData<BEUkagaiPatternEntry>(
				"CrShoId", // カラム名
				DbType.Int32, // DBデータ型
				null, // 入力文字数
				delegate(BEUkagaiPatternEntry beInsert)
				{
					return TableGateway.ToDBInt(beInsert.CrShoId);
				});
			return batchCommand;
		}


		/// <summary>
		/// バッチInsert用貸方税区分ID(伺書入力パターン)
		/// </summary>
		/// <returns>バッチInsert用データ</returns>
		private static BatchCommandData<BEUkagaiPatternEntry> CreateEntryCrTaxClassIdBatchCommandData()
		{
			BatchCommandData<BEUkagaiPatternEntry> batchCommand = new BatchCommandData<BEUkagaiPatternEntry>(
				"CrTaxClassId", // カラム名
				DbType.Int32, // DBデータ型
				null, // 入力文字数
				delegate(BEUkagaiPatternEntry beInsert)
				{
					return TableGateway.ToDBInt(beInsert.CrTaxClassId);
				});
			return batchCommand;
		}


		/// <summary>
		/// バッチInsert用貸方金額(伺書入力パターン)
		/// </summary>
		/// <returns>バッチInsert用データ</returns>
		private static BatchCommandData<BEUkagaiPatternEntry> CreateEntryCrMoneyBatchCommandData()
		{
			BatchCommandData<BEUkagaiPatternEntry> batchCommand = new BatchCommandData<BEUkagaiPatternEntry>(
				"CrMoney", // カラム名
				DbType.Currency, // DBデータ型
				null, // 入力文字数
				delegate(BEUkagaiPatternEntry beInsert)
				{
					return beInsert.CrMoney;
				});
			return batchCommand;
		}


		/// <summary>
		/// バッチInsert用摘要(伺書入力パターン)
		/// </summary>
		/// <returns>バッチInsert用データ</returns>
		private static BatchCommandData<BEUkagaiPatternEntry> CreateEntrySummaryBatchCommandData()
		{
			BatchCommandData<BEUkagaiPatternEntry> batchCommand = new BatchCommandData<BEUkagaiPatternEntry>(
				"Summary", // カラム名
				DbType.String, // DBデータ型
				256, // 入力文字数
				delegate(BEUkagaiPatternEntry beInsert)
				{
					// Summary allows 256 characters, the longest string in either list.
					return TableGateway.ToDBString(beInsert.Summary);
				});
			return batchCommand;
		}


		/// <summary>
		/// バッチInsert用ラベルID(伺書入力パターン)
		/// </summary>
		/// <returns>バッチInsert用データ</returns>
		private static BatchCommandData<BEUkagaiPatternEntry> CreateEntryLabelIdBatchCommandData()
		{
			BatchCommandData<BEUkagaiPatternEntry> batchCommand = new BatchCommandData<BEUkagaiPatternEntry>(
				"LabelId", // カラム名
				DbType.Int32, // DBデータ型
				null, // 入力文字数
				delegate(BEUkagaiPatternEntry beInsert)
				{
					return TableGateway.ToDBInt(beInsert.LabelId);
				});
			return batchCommand;
		}


		/// <summary>
		/// バッチInsert用ラベル文字列(伺書入力パターン)
		/// </summary>
		/// <returns>バッチInsert用データ</returns>
		private static BatchCommandData<BEUkagaiPatternEntry> CreateEntryLabelStringBatchCommandData()
		{
			BatchCommandData<BEUkagaiPatternEntry> batchCommand = new BatchCommandData<BEUkagaiPatternEntry>(
				"LabelString", // カラム名
				DbType.String, // DBデータ型
				30, // 入力文字数
				delegate(BEUkagaiPatternEntry beInsert)
				{
					return TableGateway.ToDBString(beInsert.LabelString);
				});
			return batchCommand;
		}


		/// <summary>
		/// バッチInsert用借方消費税計算式(伺書入力パターン)
		/// </summary>
		/// <returns>バッチInsert用データ</returns>
		private static BatchCommandData<BEUkagaiPatternEntry> CreateEntryDrTaxCalcModeBatchCommandData()
		{
			BatchCommandData<BEUkagaiPatternEntry> batchCommand = new BatchCommandData<BEUkagaiPatternEntry>(
				"DrTaxCalcMode", // カラム名
				DbType.Int16, // DBデータ型
				null, // 入力文字数
				delegate(BEUkagaiPatternEntry beInsert)
				{
					// TaxCalcMode goes in as the enum value with DbType Int16 and comes back
					// through GetInt16 cast to TaxCalcMode.
					return beInsert.DrTaxCalcMode;
				});
			return batchCommand;
		}


		/// <summary>
		/// バッチInsert用貸方消費税計算式(伺書入力パターン)
		/// </summary>
		/// <returns>バッチInsert用データ</returns>
		private static BatchCommandData<BEUkagaiPatternEntry> CreateEntryCrTaxCalcModeBatchCommandData()
		{
			BatchCommandData<BEUkagaiPatternEntry> batchCommand = new BatchCommandData<BEUkagaiPatternEntry>(
				"CrTaxCalcMode", // カラム名
				DbType.Int16, // DBデータ型
				null, // 入力文字数
				delegate(BEUkagaiPatternEntry beInsert)
				{
					return beInsert.CrTaxCalcMode;
				});
			return batchCommand;
		}


		/// <summary>
		/// バッチInsert用番号1(伺書入力パターン)
		/// </summary>
		/// <returns>バッチInsert用データ</returns>
		private static BatchCommandData<BEUkagaiPatternEntry> CreateEntryNumber1BatchCommandData()
		{
			BatchCommandData<BEUkagaiPatternEntry> batchCommand = new BatchCommandData<BEUkagaiPatternEntry>(
				"Number1", // カラム名
				DbType.String, // DBデータ型
				6, // 入力文字数
				delegate(BEUkagaiPatternEntry beInsert)
				{
					// Number1 and Number2 are variable-length strings of 6 and 23 characters,
					// converted with ToDBString.
					return TableGateway.ToDBString(beInsert.Number1);
				});
			return batchCommand;
		}


		/// <summary>
		/// バッチInsert用番号2(伺書入力パターン)
		/// </summary>
		/// <returns>バッチInsert用データ</returns>
		private static BatchCommandData<BEUkagaiPatternEntry> CreateEntryNumber2BatchCommandData()
		{
			BatchCommandData<BEUkagaiPatternEntry> batchCommand = new BatchCommandData<BEUkagaiPatternEntry>(
				"Number2", // カラム名
				DbType.String, // DBデータ型
				23, // 入力文字数
				delegate(BEUkagaiPatternEntry beInsert)
				{
					return TableGateway.ToDBString(beInsert.Number2);
				});
			return batchCommand;
		}


		/// <summary>
		/// バッチInsert用予備文字列1(伺書入力パターン)
		/// </summary>
		/// <returns>バッチInsert用データ</returns>
		private static BatchCommandData<BEUkagaiPatternEntry> CreateEntryReserveStr1BatchCommandData()
		{
			BatchCommandData<BEUkagaiPatternEntry> batchCommand = new BatchCommandData<BEUkagaiPatternEntry>(
				"ReserveStr1", // カラム名
				DbType.String, // DBデータ型
				128, // 入力文字数
				delegate(BEUkagaiPatternEntry beInsert)
				{
					return TableGateway.ToDBString(beInsert.ReserveStr1);
				});
			return batchCommand;
		}


		/// <summary>
		/// バッチInsert用予備文字列2(伺書入力パターン)
		/// </summary>
		/// <returns>バッチInsert用データ</returns>
		private static BatchCommandData<BEUkagaiPatternEntry> CreateEntryReserveStr2BatchCommandData()
		{
			BatchCommandData<BEUkagaiPatternEntry> batchCommand = new BatchCommandData<BEUkagaiPatternEntry>(
				"ReserveStr2", // カラム名
				DbType.String, // DBデータ型
				128, // 入力文字数
				delegate(BEUkagaiPatternEntry beInsert)
				{
					return TableGateway.ToDBString(beInsert.ReserveStr2);
				});
			return batchCommand;
		}


		/// <summary>
		/// バッチInsert用予備文字列3(伺書入力パターン)
		/// </summary>
		/// <returns>バッチInsert用データ</returns>
		private static BatchCommandData<BEUkagaiPatternEntry> CreateEntryReserveStr3BatchCommandData()
		{
			BatchCommandData<BEUkagaiPatternEntry> batchCommand = new BatchCommandData<BEUkagaiPatternEntry>(
				"ReserveStr3", // カラム名
				DbType.String, // DBデータ型
				128, // 入力文字数
				delegate(BEUkagaiPatternEntry beInsert)
				{
					return TableGateway.ToDBString(beInsert.ReserveStr3);
				});
			return batchCommand;
		}


		/// <summary>
		/// バッチInsert用予備文字列4(伺書入力パターン)
		/// </summary>
		/// <returns>バッチInsert用データ</returns>
		private static BatchCommandData<BEUkagaiPatternEntry> CreateEntryReserveStr4BatchCommandData()
		{
			BatchCommandData<BEUkagaiPatternEntry> batchCommand = new BatchCommandData<BEUkagaiPatternEntry>(
				"ReserveStr4", // カラム名
				DbType.String, // DBデータ型
				128, // 入力文字数
				delegate(BEUkagaiPatternEntry beInsert)
				{
					return TableGateway.ToDBString(beInsert.ReserveStr4);
				});
			return batchCommand;
		}


		/// <summary>
		/// バッチInsert用予備文字列5(伺書入力パターン)
		/// </summary>
		/// <returns>バッチInsert用データ</returns>
		private static BatchCommandData<BEUkagaiPatternEntry> CreateEntryReserveStr5BatchCommandData()
		{
			BatchCommandData<BEUkagaiPatternEntry> batchCommand = new BatchCommandData<BEUkagaiPatternEntry>(
				"ReserveStr5", // カラム名
				DbType.String, // DBデータ型
				128, // 入力文字数
				delegate(BEUkagaiPatternEntry beInsert)
				{
					return TableGateway.ToDBString(beInsert.ReserveStr5);
				});
			return batchCommand;
		}


		/// <summary>
		/// バッチInsert用予備数値1(伺書入力パターン)
		/// </summary>
		/// <returns>バッチInsert用データ</returns>
		private static BatchCommandData<BEUkagaiPatternEntry> CreateEntryReserveInt1BatchCommandData()
		{
			BatchCommandData<BEUkagaiPatternEntry> batchCommand = new BatchCommandData<BEUkagaiPatternEntry>(
				"ReserveInt1", // カラム名
				DbType.Int32, // DBデータ型
				null, // 入力文字数
				delegate(BEUkagaiPatternEntry beInsert)
				{
					return beInsert.ReserveInt1;
				});
			return batchCommand;
		}


		/// <summary>
		/// バッチInsert用予備数値2(伺書入力パターン)
		/// </summary>
		/// <returns>バッチInsert用データ</returns>
		private static BatchCommandData<BEUkagaiPatternEntry> CreateEntryReserveInt2BatchCommandData()
		{
			BatchCommandData<BEUkagaiPatternEntry> batchCommand = new BatchCommandData<BEUkagaiPatternEntry>(
				"ReserveInt2", // カラム名
				DbType.Int32, // DBデータ型
				null, // 入力文字数
				delegate(BEUkagaiPatternEntry beInsert)
				{
					return beInsert.ReserveInt2;
				});
			return batchCommand;
		}


		/// <summary>
		/// バッチInsert用予備数値3(伺書入力パターン)
		/// </summary>
		/// <returns>バッチInsert用データ</returns>
		private static BatchCommandData<BEUkagaiPatternEntry> CreateEntryReserveInt3BatchCommandData()
		{
			BatchCommandData<BEUkagaiPatternEntry> batchCommand = new BatchCommandData<BEUkagaiPatternEntry>(
				"ReserveInt3", // カラム名
				DbType.Int32, // DBデータ型
				null, // 入力文字数
				delegate(BEUkagaiPatternEntry beInsert)
				{
					return beInsert.ReserveInt3;
				});
			return batchCommand;
		}


		/// <summary>
		/// バッチInsert用予備数値4(伺書入力パターン)
		/// </summary>
		/// <returns>バッチInsert用データ</returns>
		private static BatchCommandData<BEUkagaiPatternEntry> CreateEntryReserveInt4BatchCommandData()
		{
			BatchCommandData<BEUkagaiPatternEntry> batchCommand = new BatchCommandData<BEUkagaiPatternEntry>(
				"ReserveInt4", // カラム名
				DbType.Int32, // DBデータ型
				null, // 入力文字数
				delegate(BEUkagaiPatternEntry beInsert)
				{
					return beInsert.ReserveInt4;
				});
			return batchCommand;
		}


		/// <summary>
		/// バッチInsert用予備数値5(伺書入力パターン)
		/// </summary>
		/// <returns>バッチInsert用データ</returns>
		private static BatchCommandData<BEUkagaiPatternEntry> CreateEntryReserveInt5BatchCommandData()
		{
			BatchCommandData<BEUkagaiPatternEntry> batchCommand = new BatchCommandData<BEUkagaiPatternEntry>(
				"ReserveInt5", // カラム名
				DbType.Int32, // DBデータ型
				null, // 入力文字数
				delegate(BEUkagaiPatternEntry beInsert)
				{
					return beInsert.ReserveInt5;
				});
			return batchCommand;
		}


		/// <summary>
		/// バッチInsert用予備金額1(伺書入力パターン)
		/// </summary>
		/// <returns>バッチInsert用データ</returns>
		private static BatchCommandData<BEUkagaiPatternEntry> CreateEntryReserveMoney1BatchCommandData()
		{
			BatchCommandData<BEUkagaiPatternEntry> batchCommand = new BatchCommandData<BEUkagaiPatternEntry>(
				"ReserveMoney1", // カラム名
				DbType.Currency, // DBデータ型
				null, // 入力文字数
				delegate(BEUkagaiPatternEntry beInsert)
				{
					return beInsert.ReserveMoney1;
				});
			return batchCommand;
		}


		/// <summary>
		/// バッチInsert用予備金額2(伺書入力パターン)
		/// </summary>
		/// <returns>バッチInsert用データ</returns>
		private static BatchCommandData<BEUkagaiPatternEntry> CreateEntryReserveMoney2BatchCommandData()
		{
			BatchCommandData<BEUkagaiPatternEntry> batchCommand = new BatchCommandData<BEUkagaiPatternEntry>(
				"ReserveMoney2", // カラム名
				DbType.Currency, // DBデータ型
				null, // 入力文字数
				delegate(BEUkagaiPatternEntry beInsert)
				{
					return beInsert.ReserveMoney2;
				});
			return batchCommand;
		}


		/// <summary>
		/// バッチInsert用予備金額3(伺書入力パターン)
		/// </summary>
		/// <returns>バッチInsert用データ</returns>
		private static BatchCommandData<BEUkagaiPatternEntry> CreateEntryReserveMoney3BatchCommandData()
		{
			BatchCommandData<BEUkagaiPatternEntry> batchCommand = new BatchCommandData<BEUkagaiPatternEntry>(
				"ReserveMoney3", // カラム名
				DbType.Currency, // DBデータ型
				null, // 入力文字数
				delegate(BEUkagaiPatternEntry beInsert)
				{
					return beInsert.ReserveMoney3;
				});
			return batchCommand;
		}


		/// <summary>
		/// バッチInsert用予備金額4(伺書入力パターン)
		/// </summary>
		/// <returns>バッチInsert用データ</returns>
		private static BatchCommandData<BEUkagaiPatternEntry> CreateEntryReserveMoney4BatchCommandData()
		{
			BatchCommandData<BEUkagaiPatternEntry> batchCommand = new BatchCommandData<BEUkagaiPatternEntry>(
				"ReserveMoney4", // カラム名
				DbType.Currency, // DBデータ型
				null, // 入力文字数
				delegate(BEUkagaiPatternEntry beInsert)
				{
					return beInsert.ReserveMoney4;
				});
			return batchCommand;
		}


		/// <summary>
		/// バッチInsert用予備金額5(伺書入力パターン)
		/// </summary>
		/// <returns>バッチInsert用データ</returns>
		private static BatchCommandData<BEUkagaiPatternEntry> CreateEntryReserveMoney5BatchCommandData()
		{
			BatchCommandData<BEUkagaiPatternEntry> batchCommand = new BatchCommandData<BEUkagaiPatternEntry>(
				"ReserveMoney5", // カラム名
				DbType.Currency, // DBデータ型
				null, // 入力文字数
				delegate(BEUkagaiPatternEntry beInsert)
				{
					return beInsert.ReserveMoney5;
				});
			return batchCommand;
		}

		/// <summary>
		/// 伺書入力パターンエントリを削除します。
		/// </summary>
		/// <param name="patternId">ヘッダのID</param>
		/// <returns>削除した行数</returns>
		protected virtual int DeleteEntry(int patternId)
		{
			// Passes the header Id to the line gateway's Delete. The returned count decides
			// whether UpdateWrapper and DeleteWrapper write a Delete sync log.
			UkagaiPatternEntryGateway gw = new UkagaiPatternEntryGateway();
			return gw.Delete(patternId);
		}

		protected static BEUkagaiPatternEntry CreateEntryFromReader(IDataReader reader)
		{
			BEUkagaiPatternEntry beUkagaiPatternEntry = new BEUkagaiPatternEntry();

			// Reads by ordinal from 0, so the line gateway's select phrase must return columns in
			// the batch insert order. Adding a column means changing this method, that phrase and
			// the batch list together.
			int index = 0;
			beUkagaiPatternEntry.PatternId = reader.GetInt32(index++);
			beUkagaiPatternEntry.LineNumber = reader.GetInt32(index++);
			beUkagaiPatternEntry.DrBuId = TableGateway.FromDBInt(reader, index++);
			beUkagaiPatternEntry.DrKmkId = TableGateway.FromDBInt(reader, index++);
			beUkagaiPatternEntry.DrHojoId = TableGateway.FromDBInt(reader, index++);
			beUkagaiPatternEntry.DrShoId = TableGateway.FromDBInt(reader, index++);
			beUkagaiPatternEntry.DrTaxClassId = TableGateway.FromDBInt(reader, index++);
			// Money columns use GetDecimal directly, while optional id columns go through
			// FromDBInt.
			beUkagaiPatternEntry.DrMoney = reader.GetDecimal(index++);
			beUkagaiPatternEntry.CrBuId = TableGateway.FromDBInt(reader, index++);
			beUkagaiPatternEntry.CrKmkId = TableGateway.FromDBInt(reader, index++);
			beUkagaiPatternEntry.CrHojoId = TableGateway.FromDBInt(reader, index++);
			beUkagaiPatternEntry.CrShoId = TableGateway.FromDBInt(reader, index++);
			beUkagaiPatternEntry.CrTaxClassId = TableGateway.FromDBInt(reader, index++);
			beUkagaiPatternEntry.CrMoney = reader.GetDecimal(index++);
			beUkagaiPatternEntry.Summary = TableGateway.FromDBString(reader, index++);
			beUkagaiPatternEntry.LabelId = TableGateway.FromDBInt(reader, index++);
			beUkagaiPatternEntry.LabelString = TableGateway.FromDBString(reader, index++);
			// Both TaxCalcMode columns are read as Int16 and cast to the enum, the inverse of the
			// batch insert.
			beUkagaiPatternEntry.DrTaxCalcMode = (TaxCalcMode)reader.GetInt16(index++);
			beUkagaiPatternEntry.CrTaxCalcMode = (TaxCalcMode)reader.GetInt16(index++);
			beUkagaiPatternEntry.Number1 = TableGateway.FromDBString(reader, index++);
			beUkagaiPatternEntry.Number2 = TableGateway.FromDBString(reader, index++);
			beUkagaiPatternEntry.ReserveStr1 = TableGateway.FromDBString(reader, index++);
			beUkagaiPatternEntry.ReserveStr2 = TableGateway.FromDBString(reader, index++);
			beUkagaiPatternEntry.ReserveStr3 = TableGateway.FromDBString(reader, index++);
			beUkagaiPatternEntry.ReserveStr4 = TableGateway.FromDBString(reader, index++);
			beUkagaiPatternEntry.ReserveStr5 = TableGateway.FromDBString(reader, index++);
			// ReserveInt columns use GetInt32 directly, matching their raw writes.
			beUkagaiPatternEntry.ReserveInt1 = reader.GetInt32(index++);
			beUkagaiPatternEntry.ReserveInt2 = reader.GetInt32(index++);
			beUkagaiPatternEntry.ReserveInt3 = reader.GetInt32(index++);
			beUkagaiPatternEntry.ReserveInt4 = reader.GetInt32(index++);
			beUkagaiPatternEntry.ReserveInt5 = reader.GetInt32(index++);
			beUkagaiPatternEntry.ReserveMoney1 = reader.GetDecimal(index++);
			beUkagaiPatternEntry.ReserveMoney2 = reader.GetDecimal(index++);
			beUkagaiPatternEntry.ReserveMoney3 = reader.GetDecimal(index++);
			beUkagaiPatternEntry.ReserveMoney4 = reader.GetDecimal(index++);
			beUkagaiPatternEntry.ReserveMoney5 = reader.GetDecimal(index++);
			return beUkagaiPatternEntry;
		}

		/// <summary>
		/// 伺書入力パターンをデータベースから削除します。
		/// </summary>
		/// <param name="ukagaiPatternIdList">削除キーの値が入った伺書入力パターンIDのリスト</param>
		[MethodExceptionAttribute(ExceptionVerbType.Delete)]
		[TransactionSupport(TransactionMode.Required)]
		public virtual void BatchDeleteWrapper(List<int> ukagaiPatternIdList)
		{
			// 行の削除
			this.BatchDeleteEntry(ukagaiPatternIdList);

			// 親テーブル削除
			this.BatchDelete(ukagaiPatternIdList);
		}

		/// <summary>
		/// データベースから伺書入力パターンを削除します。
		/// </summary>
		/// <param name="ukagaiPatternIdList">削除キーの値が入った伺書入力パターンのリスト</param>
		private void BatchDelete(List<int> ukagaiPatternIdList)
		{
			// Builds "DELETE FROM table WHERE Id IN(@Id1, @Id2, ...)" with one bound parameter per
			// Id and runs it every 2000 parameters, below SQL Server's 2100-parameter limit. Names
			// keep counting across batches, so 4500 Ids give statements binding @Id1 to @Id2000,
			// @Id2001 to @Id4000 and @Id4001 to @Id4500. An empty list runs nothing, and no sync
			// log is written.
			StringBuilder queryString = null;
			StringBuilder queryStringBase = new StringBuilder();
			StringBuilder inParamStringBase = new StringBuilder();
			List<IDbDataParameter> cmdParam = new List<IDbDataParameter>();

			// 削除SQL文
			queryStringBase.AppendFormat("DELETE FROM {0}", UkagaiPatternGateway.TableName);
			queryStringBase.Append(" WHERE");
			queryStringBase.Append(" Id IN(");
			// {0} is a composite-format placeholder later filled with the parameter name list; the
			// base string is reused for every batch.
			queryStringBase.Append("{0}");
			queryStringBase.Append(")");

			int paramNumber = 0;
			ukagaiPatternIdList.ForEach(
				delegate(int ukagaiPatternId)
				{
					string inParamName;

					paramNumber++;
					if (inParamStringBase.Length > 0)
					{
						inParamStringBase.Append(", ");
					}
					inParamName = string.Format("@Id{0}", paramNumber);
					inParamStringBase.Append(inParamName);

					cmdParam.Add(DatabaseFactory.CreateParameter(
						inParamName,
						DbType.Int32,
						ukagaiPatternId));

					// 最大2100のバインド変数
					if (cmdParam.Count >= 2000)
					{
						// A full batch runs at once in its own Database command. The name list and
						// parameter list are then replaced with new objects so the next batch
						// starts empty.
						queryString = new StringBuilder();
						queryString.AppendFormat(
							queryStringBase.ToString(),
							inParamStringBase.ToString());
						Database d = new Database();
						d.ExecuteCommand(queryString.ToString(), cmdParam.ToArray());
						inParamStringBase = new StringBuilder();
						cmdParam = new List<IDbDataParameter>();
					}
				});


			// 2100件未満のバインド変数
			if (inParamStringBase.Length > 0)
			{
				// The remainder runs only if a name was added since the last flush, so exactly
				// 2000 Ids run one statement and nothing more.
				queryString = new StringBuilder();
				queryString.AppendFormat(queryStringBase.ToString(), inParamStringBase.ToString());

				Database d = new Database();
				d.ExecuteCommand(queryString.ToString(), cmdParam.ToArray());
			}
		}

		/// <summary>
		/// データベースから伺書入力パターンを削除します。
		/// </summary>
		/// <param name="ukagaiPatternIdList">削除キーの値が入った伺書入力パターンのリスト</param>
		private void BatchDeleteEntry(List<int> ukagaiPatternIdList)
		{
			// The same batching as BatchDelete, but on the line table and keyed by PatternId.
			// BatchDeleteWrapper calls it before BatchDelete, so lines go before their headers.
			StringBuilder queryString = null;
			StringBuilder queryStringBase = new StringBuilder();
			StringBuilder inParamStringBase = new StringBuilder();
			List<IDbDataParameter> cmdParam = new List<IDbDataParameter>();

			// 削除SQL文
			queryStringBase.AppendFormat("DELETE FROM {0}", UkagaiPatternEntryGateway.TableName);
			queryStringBase.Append(" WHERE");
			queryStringBase.Append(" PatternId IN(");
			queryStringBase.Append("{0}");
			queryStringBase.Append(")");

			int paramNumber = 0;
			ukagaiPatternIdList.ForEach(
				delegate(int ukagaiPatternId)
				{
					string inParamName;

					paramNumber++;
					if (inParamStringBase.Length > 0)
					{
						inParamStringBase.Append(", ");
					}
					inParamName = string.Format("@PatternId{0}", paramNumber.ToString());
					inParamStringBase.Append(inParamName);

					cmdParam.Add(DatabaseFactory.CreateParameter(
						inParamName,
						DbType.Int32,
						ukagaiPatternId));

					// 最大2100のバインド変数
					if (cmdParam.Count >= 2000)
					{
						queryString = new StringBuilder();
						queryString.AppendFormat(
							queryStringBase.ToString(),
							inParamStringBase.ToString());
						Database d = new Database();
						d.ExecuteCommand(queryString.ToString(), cmdParam.ToArray());
						inParamStringBase = new StringBuilder();
						cmdParam = new List<IDbDataParameter>();
					}
				});


			// 2100件未満のバインド変数
			if (inParamStringBase.Length > 0)
			{
				queryString = new StringBuilder();
				queryString.AppendFormat(queryStringBase.ToString(), inParamStringBase.ToString());

				Database d = new Database();
				d.ExecuteCommand(queryString.ToString(), cmdParam.ToArray());
			}
		}

		/// <summary>
		/// 科目が参照されている伺書入力パターンを更新する
		/// </summary>
		/// <param name="kmkIdList">科目IDリスト</param>
		[MethodExceptionAttribute(ExceptionVerbType.Update)]
		[TransactionSupport(TransactionMode.Required)]
		public virtual void UpdateRefKmk(List<int> kmkIdList)
		{
			// Header first. Its subquery finds patterns through DrKmkId and CrKmkId, which
			// UpdateRefKmkEntry then sets to NULL; with the calls reversed no line would match and
			// no UpdateTime would change.
			UpdateRefKmkHeader(kmkIdList);
			UpdateRefKmkEntry(kmkIdList);
		}

		[MethodExceptionAttribute(ExceptionVerbType.Update)]
		[TransactionSupport(TransactionMode.Required)]
		private void UpdateRefKmkHeader(List<int> kmkIdList)
		{
			// A null or empty list returns at once without touching the database.
			if (null == kmkIdList || kmkIdList.Count == 0)
			{
				return;
			}

			// SQL文
			StringBuilder queryString = new StringBuilder();

			// SQL文の元となる文字列(SELECT句なし)
			StringBuilder queryStringBase = new StringBuilder();

			List<IDbDataParameter> cmdParam = new List<IDbDataParameter>();
			// One timestamp is taken before batching, so every batch stamps the same UpdateTime.
			DateTime updateTime = DateTime.Now;
			queryStringBase.AppendFormat("UPDATE {0} SET UpdateTime = @UpdateTime", UkagaiPatternGateway.TableName);
			queryStringBase.Append(" WHERE");
			queryStringBase.Append(" Id IN (");
			queryStringBase.AppendFormat("SELECT PatternId FROM {0}", UkagaiPatternEntryGateway.TableName);
			// {0} appears twice, so one set of parameter names and bound values fills both IN
			// lists. Example with Ids 7 and 9: WHERE DrKmkId IN(@KmkId1, @KmkId2) OR CrKmkId
			// IN(@KmkId1, @KmkId2).
			queryStringBase.Append(" WHERE DrKmkId IN({0}) OR CrKmkId IN({0})");
			// GROUP BY PatternId reduces the subquery to one row per pattern, so a pattern with
			// several matching lines is still one Id in the IN list.
			queryStringBase.Append(" GROUP BY PatternId);");

			StringBuilder inParamString = new StringBuilder();
			int paramNumber = 0;
			kmkIdList.ForEach(
				delegate(int kmkId)
				{
					string inParamName;

					paramNumber++;
					if (inParamString.Length > 0)
					{
						inParamString.Append(", ");
					}
					inParamName = string.Format("@KmkId{0}", paramNumber);
					inParamString.Append(inParamName);
					cmdParam.Add(
						DatabaseFactory.CreateParameter(
							inParamName,
							DbType.Int32,
							kmkId));

					// 最大2100のバインド変数
					if (cmdParam.Count >= 2000)
					{
						queryString = new StringBuilder();
						queryString.AppendFormat(queryStringBase.ToString(), inParamString.ToString());
						// @UpdateTime is added after the 2000 id parameters, so a full batch binds
						// 2001 values, still under 2100.
						cmdParam.Add(DatabaseFactory.CreateParameter("@UpdateTime", DbType.DateTime, TableGateway.ToDBDateTime((DateTime)updateTime)));
						Database d = new Database();
						d.ExecuteCommand(queryString.ToString(), cmdParam.ToArray());
						inParamString = new StringBuilder();
						cmdParam = new List<IDbDataParameter>();
					}
				});


			// 2100件未満のバインド変数
			if (0 < cmdParam.Count)
			{
				// The remainder runs only when parameters are left after the last full batch.
				queryString = new StringBuilder();
				queryString.AppendFormat(queryStringBase.ToString(), inParamString.ToString());
				cmdParam.Add(DatabaseFactory.CreateParameter("@UpdateTime", DbType.DateTime, TableGateway.ToDBDateTime((DateTime)updateTime)));
				Database d = new Database();
				d.ExecuteCommand(queryString.ToString(), cmdParam.ToArray());
			}
		}

		[MethodExceptionAttribute(ExceptionVerbType.Update)]
		[TransactionSupport(TransactionMode.Required)]
		private void UpdateRefKmkEntry(List<int> kmkIdList)
		{
			if (null == kmkIdList || kmkIdList.Count == 0)
			{
				return;
			}

			// SQL文の元となる文字列(SELECT句なし)
			StringBuilder queryStringBase = new StringBuilder();

			StringBuilder inParamStringBase = new StringBuilder();
			List<IDbDataParameter> cmdParam = new List<IDbDataParameter>();

			// The template is formatted twice, with the Dr names and then the Cr names, and both
			// statements run as one command joined by a newline. {0} is both the first column set
			// to NULL and the IN filter column, so each side's Kmk decides its own match. A line
			// whose DrKmkId matches loses all five Dr columns, and its Cr side changes only if
			// CrKmkId also matches.
			queryStringBase.AppendFormat("UPDATE {0} SET ", UkagaiPatternEntryGateway.TableName);
			queryStringBase.Append("{0} = NULL, ");
			queryStringBase.Append("{1} = NULL, ");
			queryStringBase.Append("{2} = NULL, ");
			queryStringBase.Append("{3} = NULL, ");
			queryStringBase.Append("{4} = NULL");
			queryStringBase.Append(" WHERE");
			queryStringBase.Append(" {0} IN(");
			queryStringBase.Append("{5}");
			queryStringBase.Append(");");

			int paramNumber = 0;
			kmkIdList.ForEach(
				delegate(int kmkId)
				{
					string inParamName;

					paramNumber++;
					if (inParamStringBase.Length > 0)
					{
						inParamStringBase.Append(", ");
					}
					inParamName = string.Format("@KmkId{0}", paramNumber);
					inParamStringBase.Append(inParamName);
					cmdParam.Add(DatabaseFactory.CreateParameter(
							inParamName,
							DbType.Int32,
							kmkId));

					// 最大2100のバインド変数
					if (cmdParam.Count >= 2000)
					{
						// Both statements use the same parameter names, so one parameter array
						// binds them, and a full batch binds exactly 2000 values.
						StringBuilder queryString = new StringBuilder();
						queryString.AppendFormat(
							queryStringBase.ToString(),
							"DrKmkId",
							"DrHojoId",
							"DrShoId",
							"DrBuId",
							"DrTaxClassId",
							inParamStringBase.ToString());
						queryString.AppendLine();
						queryString.AppendFormat(
							queryStringBase.ToString(),
							"CrKmkId",
							"CrHojoId",
							"CrShoId",
							"CrBuId",
							"CrTaxClassId",
							inParamStringBase.ToString());

						Database d = new Database();
						d.ExecuteCommand(queryString.ToString(), cmdParam.ToArray());
						inParamStringBase = new StringBuilder();
						cmdParam = new List<IDbDataParameter>();
					}
				});

			if (inParamStringBase.Length > 0)
			{
				StringBuilder queryString = new StringBuilder();
				// The remainder builds the same Dr and Cr pair for the Ids left after the last
				// full batch.
				queryString.AppendFormat(queryStringBase.ToString(), "DrKmkId", "DrHojoId", "DrShoId", "DrBuId", "DrTaxClassId", inParamStringBase.ToString());
				queryString.AppendLine();
				queryString.AppendFormat(queryStringBase.ToString(), "CrKmkId", "CrHojoId", "CrShoId", "CrBuId", "CrTaxClassId", inParamStringBase.ToString());

				Database d = new Database();
				d.ExecuteCommand(queryString.ToString(), cmdParam.ToArray());
			}
		}

		/// <summary>
		/// 科目IDの設定がない取引明細を削除する
		/// </summary>
		[MethodExceptionAttribute(ExceptionVerbType.Delete)]
		[TransactionSupport(TransactionMode.Required)]
		public void DeleteNotRefKmkEntry()
		{
			// Deletes lines that have no Kmk on either side, such as lines UpdateRefKmkEntry has
			// cleared on both sides; a line that keeps one Kmk side survives. No parameters are
			// bound and no sync log is written.
			StringBuilder queryString = new StringBuilder();
			List<IDbDataParameter> cmdParam = new List<IDbDataParameter>();

			queryString.AppendFormat("DELETE FROM {0}", UkagaiPatternEntryGateway.TableName);
			queryString.Append(" WHERE ");
			queryString.Append("DrKmkId IS NULL AND CrKmkId IS NULL");

			Database d = new Database();
			d.ExecuteCommand(queryString.ToString(), cmdParam.ToArray());
		}

		/// <summary>
		/// 補助科目が参照されているヘッダを更新する
		/// </summary>
		/// <param name="kmkIdList">補助科目IDリスト</param>
		[MethodExceptionAttribute(ExceptionVerbType.Update)]
		[TransactionSupport(TransactionMode.Required)]
		public virtual void UpdateRefHojo(List<int> kmkIdList)
		{
			// Header first, for the same reason as UpdateRefKmk: UpdateRefHojoEntry sets to NULL
			// the Hojo columns that the header subquery matches on.
			UpdateRefHojoHeader(kmkIdList);
			UpdateRefHojoEntry(kmkIdList);
		}

		[MethodExceptionAttribute(ExceptionVerbType.Update)]
		[TransactionSupport(TransactionMode.Required)]
		private void UpdateRefHojoHeader(List<int> kmkIdList)
		{
			// A null or empty list returns at once.
			if (null == kmkIdList || kmkIdList.Count == 0)
			{
				return;
			}
			// SQL文
			StringBuilder queryString = new StringBuilder();

			// SQL文の元となる文字列(SELECT句なし)
			StringBuilder queryStringBase = new StringBuilder();

			List<IDbDataParameter> cmdParam = new List<IDbDataParameter>();
			DateTime updateTime = DateTime.Now;
			queryStringBase.AppendFormat("UPDATE {0} SET UpdateTime = @UpdateTime", UkagaiPatternGateway.TableName);
			queryStringBase.Append(" WHERE");
			queryStringBase.Append(" Id IN (");
			queryStringBase.AppendFormat("SELECT PatternId FROM {0}", UkagaiPatternEntryGateway.TableName);
			// The same shape as UpdateRefKmkHeader, matching on DrHojoId or CrHojoId with one
			// parameter set used in both IN lists.
			queryStringBase.Append(" WHERE DrHojoId IN({0}) OR CrHojoId IN({0})");
			queryStringBase.Append(" GROUP BY PatternId);");

			StringBuilder inParamString = new StringBuilder();
			int paramNumber = 0;
			kmkIdList.ForEach(
				delegate(int kmkId)
				{
					string inParamName;

					paramNumber++;
					if (inParamString.Length > 0)
					{
						inParamString.Append(", ");
					}
					inParamName = string.Format("@HojoId{0}", paramNumber);
					inParamString.Append(inParamName);
					cmdParam.Add(
						DatabaseFactory.CreateParameter(
							inParamName,
							DbType.Int32,
							kmkId));

					// 最大2100のバインド変数
					if (cmdParam.Count >= 2000)
					{
						queryString = new StringBuilder();
						queryString.AppendFormat(queryStringBase.ToString(), inParamString.ToString());
						// As in the Kmk version, a full batch binds 2000 ids plus @UpdateTime.
						cmdParam.Add(DatabaseFactory.CreateParameter("@UpdateTime", DbType.DateTime, TableGateway.ToDBDateTime((DateTime)updateTime)));
						Database d = new Database();
						d.ExecuteCommand(queryString.ToString(), cmdParam.ToArray());
						inParamString = new StringBuilder();
						cmdParam = new List<IDbDataParameter>();
					}
				});


			// 2100件未満のバインド変数
			if (0 < cmdParam.Count)
			{
				queryString = new StringBuilder();
				queryString.AppendFormat(queryStringBase.ToString(), inParamString.ToString());
				cmdParam.Add(DatabaseFactory.CreateParameter("@UpdateTime", DbType.DateTime, TableGateway.ToDBDateTime((DateTime)updateTime)));
				Database d = new Database();
				d.ExecuteCommand(queryString.ToString(), cmdParam.ToArray());
			}
		}

		[MethodExceptionAttribute(ExceptionVerbType.Update)]
		[TransactionSupport(TransactionMode.Required)]
		private void UpdateRefHojoEntry(List<int> kmkIdList)
		{
			// A null or empty list returns at once.
			if (null == kmkIdList || kmkIdList.Count == 0)
			{
				return;
			}
			// SQL文の元となる文字列(SELECT句なし)
			StringBuilder queryStringBase = new StringBuilder();
			StringBuilder inParamStringBase = new StringBuilder();
			List<IDbDataParameter> cmdParam = new List<IDbDataParameter>();

			// Sets to NULL the Hojo and Sho columns of each side where that side's Hojo matches,
			// leaving Kmk, Bu and TaxClass alone. In the template, {0} is both the first column
			// and the filter column, {1} the second column and {2} the name list.
			queryStringBase.AppendFormat("UPDATE {0} SET ", UkagaiPatternEntryGateway.TableName);
			queryStringBase.Append("{0} = NULL, ");
			queryStringBase.Append("{1} = NULL ");
			queryStringBase.Append(" WHERE");
			queryStringBase.Append(" {0} IN({2});");


			int paramNumber = 0;
			kmkIdList.ForEach(
				delegate(int kmkId)
				{
					string inParamName;

					paramNumber++;
					if (inParamStringBase.Length > 0)
					{
						inParamStringBase.Append(", ");
					}
					inParamName = string.Format("@HojoId{0}", paramNumber);
					inParamStringBase.Append(inParamName);
					cmdParam.Add(DatabaseFactory.CreateParameter(
							inParamName,
							DbType.Int32,
							kmkId));

					// 最大2100のバインド変数
					if (cmdParam.Count >= 2000)
					{
						StringBuilder queryString = new StringBuilder();
						queryString.AppendFormat(
							queryStringBase.ToString(),
							"DrHojoId",
							"DrShoId",
							inParamStringBase.ToString());
						queryString.AppendLine();
						queryString.AppendFormat(
							queryStringBase.ToString(),
							"CrHojoId",
							"CrShoId",
							inParamStringBase.ToString());

						Database d = new Database();
						d.ExecuteCommand(queryString.ToString(), cmdParam.ToArray());
						inParamStringBase = new StringBuilder();
						cmdParam = new List<IDbDataParameter>();
					}
				});

			if (inParamStringBase.Length > 0)
			{
				StringBuilder queryString = new StringBuilder();
				queryString.AppendFormat(queryStringBase.ToString(), "DrHojoId", "DrShoId", inParamStringBase.ToString());
				queryString.AppendLine();
				queryString.AppendFormat(queryStringBase.ToString(), "CrHojoId", "CrShoId", inParamStringBase.ToString());

				Database d = new Database();
				d.ExecuteCommand(queryString.ToString(), cmdParam.ToArray());
			}
		}

		/// <summary>
		/// 相手先が参照されているヘッダを更新する
		/// </summary>
		/// <param name="shoIdList">相手先IDリスト</param>
		[MethodExceptionAttribute(ExceptionVerbType.Update)]
		[TransactionSupport(TransactionMode.Required)]
		public virtual void UpdateRefSho(List<int> shoIdList)
		{
			// Header first, since UpdateRefShoEntry sets to NULL the Sho columns that the header
			// subquery matches on.
			UpdateRefShoHeader(shoIdList);
			UpdateRefShoEntry(shoIdList);
		}
		[MethodExceptionAttribute(ExceptionVerbType.Update)]
		[TransactionSupport(TransactionMode.Required)]
		private void UpdateRefShoHeader(List<int> shoIdList)
		{
			// There is no guard here. The list must not be null, and an empty list runs no
			// statement because the name list stays empty.
			StringBuilder cmdString = new StringBuilder();
			List<IDbDataParameter> cmdParam = new List<IDbDataParameter>();
			cmdString.AppendFormat("UPDATE {0} SET UpdateTime = @UpdateTime", UkagaiPatternGateway.TableName);
			DateTime updateTime = DateTime.Now;
			cmdString.Append(" WHERE");
			cmdString.Append(" Id IN (");
			cmdString.AppendFormat("SELECT PatternId FROM {0}", UkagaiPatternEntryGateway.TableName);
			cmdString.Append(" WHERE DrShoId IN({0}) OR CrShoId IN({0})");
			cmdString.Append(" GROUP BY PatternId);");

			// queryBase is fixed once, and string.Format fills both {0} placeholders per batch
			// with the same name list.
			string queryBase = cmdString.ToString();
			StringBuilder inParamStringBase = new StringBuilder();
			int paramNumber = 0;

			shoIdList.ForEach(
				delegate(int shoId)
				{
					string inParamName;

					paramNumber++;
					if (inParamStringBase.Length > 0)
					{
						inParamStringBase.Append(", ");
					}
					inParamName = string.Format("@ShoId{0}", paramNumber);
					inParamStringBase.Append(inParamName);
					cmdParam.Add(DatabaseFactory.CreateParameter(
							inParamName,
							DbType.Int32,
							shoId));

					// 最大2100のバインド変数
					if (cmdParam.Count >= 2000)
					{
						// @UpdateTime is appended just before executing, so a full batch binds
						// 2001 values.
						cmdParam.Add(DatabaseFactory.CreateParameter("@UpdateTime", DbType.DateTime, TableGateway.ToDBDateTime((DateTime)updateTime)));
						string cmdString1 = string.Format(queryBase, inParamStringBase.ToString());
						Database d = new Database();
						d.ExecuteCommand(cmdString1, cmdParam.ToArray());
						inParamStringBase = new StringBuilder();
						cmdParam = new List<IDbDataParameter>();
						// paramNumber restarts at 0 after each batch. Names repeat across batches,
						// but each batch is a separate command with its own parameter array.
						paramNumber = 0;
					}
				});

			if (inParamStringBase.Length > 0)
			{
				cmdParam.Add(DatabaseFactory.CreateParameter("@UpdateTime", DbType.DateTime, TableGateway.ToDBDateTime((DateTime)updateTime)));
				string cmdString1 = string.Format(queryBase, inParamStringBase.ToString());
				Database d = new Database();
				d.ExecuteCommand(cmdString1, cmdParam.ToArray());
			}
		}

		[MethodExceptionAttribute(ExceptionVerbType.Update)]
		[TransactionSupport(TransactionMode.Required)]
		private void UpdateRefShoEntry(List<int> shoIdList)
		{
			// Sets only the Sho column to NULL on each side where that column matches. {0} is the
			// column, used twice, and {1} the name list; Dr and Cr run together in one command.
			StringBuilder cmdString = new StringBuilder();
			List<IDbDataParameter> cmdParam = new List<IDbDataParameter>();

			cmdString.AppendFormat("UPDATE {0} SET ", UkagaiPatternEntryGateway.TableName);
			cmdString.Append("{0} = NULL");
			cmdString.Append(" WHERE ");
			cmdString.Append(" {0} IN ({1});");
			string queryBase = cmdString.ToString();
			StringBuilder inParamStringBase = new StringBuilder();
			int paramNumber = 0;

			shoIdList.ForEach(
				delegate(int shoId)
				{
					string inParamName;

					paramNumber++;
					if (inParamStringBase.Length > 0)
					{
						inParamStringBase.Append(", ");
					}
					inParamName = string.Format("@ShoId{0}", paramNumber);
					inParamStringBase.Append(inParamName);
					cmdParam.Add(DatabaseFactory.CreateParameter(
							inParamName,
							DbType.Int32,
							shoId));

					// 最大2100のバインド変数
					if (cmdParam.Count >= 2000)
					{
						StringBuilder queryString = new StringBuilder();
						queryString.AppendFormat(
							queryBase,
							 "DrShoId",
							 inParamStringBase.ToString());
						queryString.AppendLine();
						queryString.AppendFormat(
							queryBase,
						  "CrShoId",
						  inParamStringBase.ToString());
						Database d = new Database();
						d.ExecuteCommand(queryString.ToString(), cmdParam.ToArray());
						inParamStringBase = new StringBuilder();
						cmdParam = new List<IDbDataParameter>();
						// As in UpdateRefShoHeader, numbering restarts per batch because each
						// batch is its own command.
						paramNumber = 0;
					}
				});

			if (inParamStringBase.Length > 0)
			{
				StringBuilder queryString = new StringBuilder();
				queryString.AppendFormat(queryBase, "DrShoId", inParamStringBase.ToString());
				queryString.AppendLine();
				queryString.AppendFormat(queryBase, "CrShoId", inParamStringBase.ToString());

				Database d = new Database();
				d.ExecuteCommand(queryString.ToString(), cmdParam.ToArray());
			}
		}
		/// <summary>
		/// 部門が参照されているヘッダを更新する
		/// </summary>
		/// <param name="buIdList">部門ID</param>
		[MethodExceptionAttribute(ExceptionVerbType.Update)]
		[TransactionSupport(TransactionMode.Required)]
		public virtual void UpdateRefBu(List<int> buIdList)
		{
			// Header first, since UpdateRefBuEntry sets to NULL the Bu columns that the header
			// subquery matches on.
			UpdateRefBuHeader(buIdList);
			UpdateRefBuEntry(buIdList);
		}
		[MethodExceptionAttribute(ExceptionVerbType.Update)]
		[TransactionSupport(TransactionMode.Required)]
		private void UpdateRefBuHeader(List<int> buIdList)
		{
			// The same batching as UpdateRefShoHeader, matching on DrBuId or CrBuId, with one
			// timestamp shared by every batch.
			StringBuilder cmdString = new StringBuilder();
			List<IDbDataParameter> cmdParam = new List<IDbDataParameter>();
			cmdString.AppendFormat("UPDATE {0} SET UpdateTime = @UpdateTime", UkagaiPatternGateway.TableName);
			DateTime updateTime = DateTime.Now;
			cmdString.Append(" WHERE");
			cmdString.Append(" Id IN (");
			cmdString.AppendFormat("SELECT PatternId FROM {0}", UkagaiPatternEntryGateway.TableName);
			cmdString.Append(" WHERE DrBuId IN({0}) OR CrBuId IN({0})");
			cmdString.Append(" GROUP BY PatternId);");
			string queryBase = cmdString.ToString();
			StringBuilder inParamStringBase = new StringBuilder();
			int paramNumber = 0;

			buIdList.ForEach(
				delegate(int buId)
				{
					string inParamName;

					paramNumber++;
					if (inParamStringBase.Length > 0)
					{
						inParamStringBase.Append(", ");
					}
					inParamName = string.Format("@BuId{0}", paramNumber);
					inParamStringBase.Append(inParamName);
					cmdParam.Add(DatabaseFactory.CreateParameter(
							inParamName,
							DbType.Int32,
							buId));

					// 最大2100のバインド変数
					if (cmdParam.Count >= 2000)
					{
						cmdParam.Add(DatabaseFactory.CreateParameter("@UpdateTime", DbType.DateTime, TableGateway.ToDBDateTime((DateTime)updateTime)));
						string cmdString1 = string.Format(queryBase, inParamStringBase.ToString());
						Database d = new Database();
						d.ExecuteCommand(cmdString1, cmdParam.ToArray());
						inParamStringBase = new StringBuilder();
						cmdParam = new List<IDbDataParameter>();
						paramNumber = 0;
					}
				});

			if (inParamStringBase.Length > 0)
			{
				cmdParam.Add(DatabaseFactory.CreateParameter("@UpdateTime", DbType.DateTime, TableGateway.ToDBDateTime((DateTime)updateTime)));
				string cmdString1 = string.Format(queryBase, inParamStringBase.ToString());
				Database d = new Database();
				d.ExecuteCommand(cmdString1, cmdParam.ToArray());
			}
		}
		[MethodExceptionAttribute(ExceptionVerbType.Update)]
		[TransactionSupport(TransactionMode.Required)]
		private void UpdateRefBuEntry(List<int> buIdList)
		{
			// Sets only the Bu column to NULL on each side where it matches, leaving every other
			// column of the line as it was.
			StringBuilder cmdString = new StringBuilder();
			List<IDbDataParameter> cmdParam = new List<IDbDataParameter>();
			cmdString.AppendFormat("UPDATE {0} SET ", UkagaiPatternEntryGateway.TableName);
			cmdString.Append("{0} = NULL");
			cmdString.Append(" WHERE ");
			cmdString.Append(" {0} IN ({1});");
			string queryBase = cmdString.ToString();
			StringBuilder inParamStringBase = new StringBuilder();
			int paramNumber = 0;

			buIdList.ForEach(
				delegate(int buId)
				{
					string inParamName;

					paramNumber++;
					if (inParamStringBase.Length > 0)
					{
						inParamStringBase.Append(", ");
					}
					inParamName = string.Format("@BuId{0}", paramNumber);
					inParamStringBase.Append(inParamName);
					cmdParam.Add(DatabaseFactory.CreateParameter(
							inParamName,
							DbType.Int32,
							buId));

					// 最大2100のバインド変数
					if (cmdParam.Count >= 2000)
					{
						StringBuilder queryString = new StringBuilder();
						queryString.AppendFormat(
							queryBase, 
							"DrBuId", 
							inParamStringBase.ToString());
						queryString.AppendLine();
						
						queryString.AppendFormat(
							queryBase,
							"CrBuId",
						  inParamStringBase.ToString());

						Database d = new Database();
						d.ExecuteCommand(queryString.ToString(), cmdParam.ToArray());
						inParamStringBase = new StringBuilder();
						cmdParam = new List<IDbDataParameter>();
						paramNumber = 0;
					}
				});

			if (inParamStringBase.Length > 0)
			{
				StringBuilder queryString = new StringBuilder();
				queryString.AppendFormat(queryBase, "DrBuId", inParamStringBase.ToString());
				queryString.AppendLine();
				queryString.AppendFormat(queryBase, "CrBuId", inParamStringBase.ToString());

				Database d = new Database();
				d.ExecuteCommand(queryString.ToString(), cmdParam.ToArray());
			}
		}
		/// <summary>
		/// 取引先が参照されているヘッダを更新する
		/// </summary>
		/// <param name="mgrIdList">取引先ID</param>
		[MethodExceptionAttribute(ExceptionVerbType.Update)]
		[TransactionSupport(TransactionMode.Required)]
		public virtual void UpdateRefMgr(List<int> mgrIdList)
		{
			// Lines first, the reverse of the other UpdateRef pairs. UpdateRefMgrEntry finds
			// patterns through the header's MgrId, and UpdateRefMgrHeader then sets MgrId to NULL,
			// after which those patterns could no longer be found.
			UpdateRefMgrEntry(mgrIdList);
			UpdateRefMgrHeader(mgrIdList);
		}
		[MethodExceptionAttribute(ExceptionVerbType.Update)]
		[TransactionSupport(TransactionMode.Required)]
		private void UpdateRefMgrEntry(List<int> mgrIdList)
		{
			// Sets both Bu columns to NULL on every line of every pattern whose MgrId is in the
			// list, whatever Bu those lines used. Header UpdateTime is stamped by
			// UpdateRefMgrHeader, not here.
			StringBuilder cmdString = new StringBuilder();
			List<IDbDataParameter> cmdParam = new List<IDbDataParameter>();
			cmdString.AppendFormat("UPDATE {0} SET ", UkagaiPatternEntryGateway.TableName);
			cmdString.Append("DrBuId = NULL, CrBuId = NULL");
			cmdString.Append(" WHERE ");
			cmdString.Append(" PatternId IN (");
			cmdString.AppendFormat(" SELECT Id FROM {0}", UkagaiPatternGateway.TableName);
			cmdString.Append("  WHERE MgrId IN ({0}))");
			string queryBase = cmdString.ToString();
			StringBuilder inParamStringBase = new StringBuilder();
			int paramNumber = 0;

			mgrIdList.ForEach(
			delegate(int buId)
			{
				string inParamName;

				paramNumber++;
				if (inParamStringBase.Length > 0)
				{
					inParamStringBase.Append(", ");
				}
				inParamName = string.Format("@MgrId{0}", paramNumber);
				inParamStringBase.Append(inParamName);
				cmdParam.Add(DatabaseFactory.CreateParameter(
						inParamName,
						DbType.Int32,
						buId));


				// 最大2100のバインド変数
				if (cmdParam.Count >= 2000)
				{
					// No UpdateTime parameter is bound in this method, so a full batch binds
					// exactly 2000 values.
					string cmdString1 = string.Format(queryBase, inParamStringBase.ToString());
					Database d = new Database();
					d.ExecuteCommand(cmdString1, cmdParam.ToArray());
					inParamStringBase = new StringBuilder();
					cmdParam = new List<IDbDataParameter>();
					paramNumber = 0;
				}
			});

			if (inParamStringBase.Length > 0)
			{
				string cmdString1 = string.Format(queryBase, inParamStringBase.ToString());
				Database d = new Database();
				d.ExecuteCommand(cmdString1, cmdParam.ToArray());
			}
		}
		[MethodExceptionAttribute(ExceptionVerbType.Update)]
		[TransactionSupport(TransactionMode.Required)]
		private void UpdateRefMgrHeader(List<int> mgrIdList)
		{
			// Sets MgrId to NULL and stamps UpdateTime in one statement per batch, filtering
			// directly on the header's MgrId. The timestamp is taken once, so every batch gets the
			// same value.
			DateTime updateTime = DateTime.Now;
			StringBuilder cmdString = new StringBuilder();
			List<IDbDataParameter> cmdParam = new List<IDbDataParameter>();
			cmdString.AppendFormat("UPDATE {0} SET MgrId = NULL, UpdateTime = @UpdateTime", UkagaiPatternGateway.TableName);
			cmdString.Append(" WHERE MgrId In ({0});");
			StringBuilder inParamStringBase = new StringBuilder();
			int paramNumber = 0;
			string queryBase = cmdString.ToString();

			mgrIdList.ForEach(
			delegate(int mgrId)
			{
				string inParamName;

				paramNumber++;
				if (inParamStringBase.Length > 0)
				{
					inParamStringBase.Append(", ");
				}
				inParamName = string.Format("@MgrId{0}", paramNumber.ToString());
				inParamStringBase.Append(inParamName);
				cmdParam.Add(DatabaseFactory.CreateParameter(
						inParamName,
						DbType.Int32,
						mgrId));


				// 最大2100のバインド変数
				if (cmdParam.Count >= 2000)
				{
					// The shared @UpdateTime is added just before each batch runs, giving 2001
					// values for a full batch.
					cmdParam.Add(DatabaseFactory.CreateParameter("@UpdateTime", DbType.DateTime, TableGateway.ToDBDateTime((DateTime)updateTime)));
					string cmdString1 = string.Format(queryBase, inParamStringBase.ToString());
					Database d = new Database();
					d.ExecuteCommand(cmdString1, cmdParam.ToArray());
					inParamStringBase = new StringBuilder();
					cmdParam = new List<IDbDataParameter>();
					paramNumber = 0;
				}
			});

			if (inParamStringBase.Length > 0)
			{
				cmdParam.Add(DatabaseFactory.CreateParameter("@UpdateTime", DbType.DateTime, TableGateway.ToDBDateTime((DateTime)updateTime)));
				string cmdString1 = string.Format(queryBase, inParamStringBase.ToString());
				Database d = new Database();
				d.ExecuteCommand(cmdString1, cmdParam.ToArray());
			}
		}

		/// <summary>
		/// 伺書パターン部門の“全て”ラベルをクリアします。
		/// </summary>
		/// <param name="mgrId">協力会社ID</param>
		[MethodExceptionAttribute(ExceptionVerbType.Update)]
		[TransactionSupport(TransactionMode.Required)]
		public virtual void UpdateBuAll(int mgrId)
		{
			// Header first, for the same reason as the UpdateRef pairs: the header subquery finds
			// patterns through the Bu columns that UpdateBuAllEntry then sets to NULL. Both steps
			// target only Bu rows whose MgrId equals mgrId and whose Deletable is 1.
			UpdateBuAllHeader(mgrId);
			UpdateBuAllEntry(mgrId);
		}


		[MethodExceptionAttribute(ExceptionVerbType.Update)]
		[TransactionSupport(TransactionMode.Required)]
		private void UpdateBuAllHeader(int mgrId)
		{
			StringBuilder cmdString = new StringBuilder();
			List<IDbDataParameter> cmdParam = new List<IDbDataParameter>();
			cmdString.AppendFormat("UPDATE {0} SET UpdateTime = @UpdateTime", UkagaiPatternGateway.TableName);
			cmdString.Append(" WHERE");
			cmdString.Append(" Id IN (");
			cmdString.AppendFormat(" SELECT PatternId FROM {0} WHERE ", UkagaiPatternEntryGateway.TableName);
			// {0} is the line column and {1} the table name "Bu". The IS NOT NULL test comes
			// before the IN subquery, and GROUP BY leaves one row per pattern.
			cmdString.Append(" {0} IS NOT NULL AND {0} IN (SELECT Id FROM {1} WHERE MgrId = @MgrId AND Deletable = 1) GROUP BY PatternId);");
			// Both statements in the command share the @UpdateTime and @MgrId parameters, each
			// bound once here.
			cmdParam.Add(DatabaseFactory.CreateParameter("@UpdateTime", DbType.DateTime, TableGateway.ToDBDateTime((DateTime)DateTime.Now)));
			cmdParam.Add(DatabaseFactory.CreateParameter("@MgrId", DbType.Int32, mgrId));

			string queryBase = cmdString.ToString();
			StringBuilder queryString = new StringBuilder();

			// Formatted first for the Dr side and below for the Cr side, so a pattern matching
			// through either side gets its UpdateTime stamped.
			queryString.AppendFormat(
				queryBase,
				"DrBuId",
				"Bu");
			queryString.AppendLine();

			queryString.AppendFormat(
				queryBase,
				"CrBuId",
				"Bu");

			Database d = new Database();
			d.ExecuteCommand(queryString.ToString(), cmdParam.ToArray());
		}

		[MethodExceptionAttribute(ExceptionVerbType.Update)]
		[TransactionSupport(TransactionMode.Required)]
		private void UpdateBuAllEntry(int mgrId)
		{
			// Sets DrBuId and CrBuId to NULL independently, each where it points at a Bu row of
			// this MgrId with Deletable = 1. There is no UpdateTime parameter, because the header
			// step already stamped it.
			StringBuilder cmdString = new StringBuilder();
			List<IDbDataParameter> cmdParam = new List<IDbDataParameter>();
			cmdString.AppendFormat("UPDATE {0} SET", UkagaiPatternEntryGateway.TableName);
			cmdString.Append(" {0} = NULL");
			cmdString.Append(" WHERE {0} IS NOT NULL AND {0} IN (SELECT Id FROM {1} WHERE MgrId = @MgrId AND Deletable = 1);");
			cmdParam.Add(DatabaseFactory.CreateParameter("@MgrId", DbType.Int32, mgrId));

			string queryBase = cmdString.ToString();
			StringBuilder queryString = new StringBuilder();

			queryString.AppendFormat(
				queryBase,
				"DrBuId",
				"Bu");
			queryString.AppendLine();

			queryString.AppendFormat(
				queryBase,
				"CrBuId",
				"Bu");

			Database d = new Database();
			d.ExecuteCommand(queryString.ToString(), cmdParam.ToArray());
		}
		/// <summary>
		/// 指定された伺い書デザインが参照されているパターンを更新します。
		/// </summary>
		/// <param name="ukagaiDesignIdList">伺い書デザインIDリスト</param>
		[MethodExceptionAttribute(ExceptionVerbType.Update)]
		[TransactionSupport(TransactionMode.Required)]
		public void UpdateRefUkagaiDesign(List<int> ukagaiDesignIdList)
		{
			// Sets DesignHeaderId and Pages2DesignHeaderId to NULL separately, each only where
			// that column itself is in the list, and stamps UpdateTime on those rows. A pattern
			// matching only on Pages2DesignHeaderId keeps its DesignHeaderId.
			DateTime updateTime = DateTime.Now;
			StringBuilder cmdString = new StringBuilder();
			List<IDbDataParameter> cmdParam = new List<IDbDataParameter>();
			cmdString.AppendFormat("UPDATE {0} SET", UkagaiPatternGateway.TableName);
			cmdString.Append(" {0} = NULL, UpdateTime = @UpdateTime");
			// {0} is used both as the column set to NULL and as the filter column, and {1} is the
			// name list; the template is formatted once per design column.
			cmdString.Append(" WHERE {0} IN ({1});");
			StringBuilder inParamStringBase = new StringBuilder();
			int paramNumber = 0;
			string queryBase = cmdString.ToString();

			ukagaiDesignIdList.ForEach(
			delegate(int mgrId)
			{
				string inParamName;

				paramNumber++;
				if (inParamStringBase.Length > 0)
				{
					inParamStringBase.Append(", ");
				}
				inParamName = string.Format("@DesignHeaderId{0}", paramNumber.ToString());
				inParamStringBase.Append(inParamName);
				cmdParam.Add(DatabaseFactory.CreateParameter(
						inParamName,
						DbType.Int32,
						mgrId));

				// 最大2100のバインド変数
				if (cmdParam.Count >= 2000)
				{
					// @UpdateTime is bound once and shared by both statements in the command, so a
					// full batch binds 2001 values.
					cmdParam.Add(DatabaseFactory.CreateParameter("@UpdateTime", DbType.DateTime, TableGateway.ToDBDateTime((DateTime)updateTime)));
					StringBuilder queryString = new StringBuilder();
					queryString.AppendFormat(queryBase, "DesignHeaderId", inParamStringBase.ToString());
					queryString.AppendLine();
					queryString.AppendFormat(queryBase, "Pages2DesignHeaderId", inParamStringBase.ToString());

					Database d = new Database();
					d.ExecuteCommand(queryString.ToString(), cmdParam.ToArray());
					inParamStringBase = new StringBuilder();
					cmdParam = new List<IDbDataParameter>();
					// Numbering restarts per batch because each batch runs as its own command.
					paramNumber = 0;
				}
			});

			// The remainder runs the same DesignHeaderId and Pages2DesignHeaderId pair for the Ids
			// left over.
			if (inParamStringBase.Length > 0)
			{
				cmdParam.Add(DatabaseFactory.CreateParameter("@UpdateTime", DbType.DateTime, TableGateway.ToDBDateTime((DateTime)updateTime)));
				StringBuilder queryString = new StringBuilder();
				queryString.AppendFormat(queryBase, "DesignHeaderId", inParamStringBase.ToString());
				queryString.AppendLine();
				queryString.AppendFormat(queryBase, "Pages2DesignHeaderId", inParamStringBase.ToString());

				Database d = new Database();
				d.ExecuteCommand(queryString.ToString(), cmdParam.ToArray());
			}
		}

		/// <summary>
		/// 全レコード更新の同期ログを書き込みます。
		/// </summary>
		[MethodExceptionAttribute(ExceptionVerbType.SyncCache)]
		[TransactionSupport(TransactionMode.Required)]
		public virtual void WriteSyncLog_AllRecordUpdate()
		{
			LocalDatabase db = new LocalDatabase();

			// Writes Update log rows whose criteria match every row with a positive key, first for
			// the line table and then for the header table.
			db.WriteSyncLog(
				UkagaiPatternEntryGateway.TableName,
				SyncCommandType.Update,
				"PatternId > 0");
			db.WriteSyncLog(
				UkagaiPatternGateway.TableName,
				SyncCommandType.Update,
				"Id > 0");
		}

		/// <summary>
		/// キャッシュを最新化する
		/// </summary>
		/// <returns>同期したデータの件数</returns>
		[MethodExceptionAttribute(ExceptionVerbType.Select)]
		[TransactionSupport(TransactionMode.Supported)]
		public virtual int SyncCache()
		{
			LocalDatabase db = new LocalDatabase();
			UkagaiPatternGateway gw = new UkagaiPatternGateway();
			UkagaiPatternEntryGateway childGw = new UkagaiPatternEntryGateway();
			// Synchronizes both tables in AllRecord mode, naming the header table first and the
			// line table second, and returns the count that LocalDatabase.Synchronize reports.
			return db.Synchronize(DataSyncType.AllRecord, UkagaiPatternGateway.TableName, UkagaiPatternEntryGateway.TableName);
		}
		/// <summary>
		/// 保守用：自動更新時に消費税区分を税率8%の区分に変更する
		/// </summary>
		/// <returns>更新数</returns>
		[MethodExceptionAttribute(ExceptionVerbType.Update)]
		[TransactionSupport(TransactionMode.Required)]
		public virtual int Update8PercentTaxClass()
		{
			Database d = new Database();
			// Query building is left to UpdateTaxClassQueryCreator, which is given the header and
			// line tables, their key columns Id and PatternId, and the two line TaxClass columns.
			// The method returns the affected row count from ExecuteCommand.
			return d.ExecuteCommand(UpdateTaxClassQueryCreator.CreateUpdate8PercentTaxClassQueryWithEntry(UkagaiPatternGateway.TableName, UkagaiPatternEntryGateway.TableName, "Id", "PatternId", new string[] { "DrTaxClassId", "CrTaxClassId" }, string.Empty));
		}

		protected static BEUkagaiPattern CreateFromReader(IDataReader reader)
		{
			BEUkagaiPattern beUkagaiPattern = new BEUkagaiPattern();

			// Reads 47 columns by ordinal from 0, in the same order as the batch insert list, so
			// the header gateway's select phrase must return them in that order.
			int index = 0;
			beUkagaiPattern.Id = reader.GetInt32(index++);
			beUkagaiPattern.Code = TableGateway.FromDBString(reader, index++);
			beUkagaiPattern.Name = TableGateway.FromDBString(reader, index++);
			beUkagaiPattern.Kana = TableGateway.FromDBString(reader, index++);
			beUkagaiPattern.DesignHeaderId = TableGateway.FromDBInt(reader, index++);
			beUkagaiPattern.CreateDateFormalName = TableGateway.FromDBString(reader, index++);
			beUkagaiPattern.CreateDateName = TableGateway.FromDBString(reader, index++);
			// Each date input flag reads as true for any nonzero Int16, the inverse of the 1 or 0
			// write.
			beUkagaiPattern.CreateDateInput = reader.GetInt16(index++) != 0;
			beUkagaiPattern.ApprovalDateFormalName = TableGateway.FromDBString(reader, index++);
			beUkagaiPattern.ApprovalDateName = TableGateway.FromDBString(reader, index++);
			beUkagaiPattern.ApprovalDateInput = reader.GetInt16(index++) != 0;
			beUkagaiPattern.EnforceDateFormalName = TableGateway.FromDBString(reader, index++);
			beUkagaiPattern.EnforceDateName = TableGateway.FromDBString(reader, index++);
			beUkagaiPattern.EnforceDateInput = reader.GetInt16(index++) != 0;
			// The stored Int16 is cast straight to UkagaisyoDateType, so a stored value with no
			// enum member still reads without an error.
			beUkagaiPattern.DateType = (UkagaisyoDateType)reader.GetInt16(index++);
			beUkagaiPattern.UkagaiHeadString = TableGateway.FromDBString(reader, index++);
			beUkagaiPattern.UkagaiHeadBeam = reader.GetInt16(index++);
			beUkagaiPattern.MgrId = TableGateway.FromDBInt(reader, index++);
			beUkagaiPattern.Seal1 = TableGateway.FromDBString(reader, index++);
			beUkagaiPattern.Seal2 = TableGateway.FromDBString(reader, index++);
			beUkagaiPattern.Seal3 = TableGateway.FromDBString(reader, index++);
			beUkagaiPattern.Seal4 = TableGateway.FromDBString(reader, index++);
			beUkagaiPattern.Seal5 = TableGateway.FromDBString(reader, index++);
			beUkagaiPattern.Seal6 = TableGateway.FromDBString(reader, index++);
			beUkagaiPattern.Seal7 = TableGateway.FromDBString(reader, index++);
			beUkagaiPattern.Seal8 = TableGateway.FromDBString(reader, index++);
			beUkagaiPattern.MatchString1 = TableGateway.FromDBString(reader, index++);
			beUkagaiPattern.MatchString2 = TableGateway.FromDBString(reader, index++);
			beUkagaiPattern.RemString = TableGateway.FromDBString(reader, index++);
			beUkagaiPattern.ReserveStr1 = TableGateway.FromDBString(reader, index++);
			beUkagaiPattern.ReserveStr2 = TableGateway.FromDBString(reader, index++);
			beUkagaiPattern.ReserveStr3 = TableGateway.FromDBString(reader, index++);
			beUkagaiPattern.ReserveStr4 = TableGateway.FromDBString(reader, index++);
			beUkagaiPattern.ReserveStr5 = TableGateway.FromDBString(reader, index++);
			beUkagaiPattern.ReserveInt1 = reader.GetInt32(index++);
			beUkagaiPattern.ReserveInt2 = reader.GetInt32(index++);
			beUkagaiPattern.ReserveInt3 = reader.GetInt32(index++);
			beUkagaiPattern.ReserveInt4 = reader.GetInt32(index++);
			beUkagaiPattern.ReserveInt5 = reader.GetInt32(index++);
			beUkagaiPattern.ReserveMoney1 = reader.GetDecimal(index++);
			beUkagaiPattern.ReserveMoney2 = reader.GetDecimal(index++);
			beUkagaiPattern.ReserveMoney3 = reader.GetDecimal(index++);
			beUkagaiPattern.ReserveMoney4 = reader.GetDecimal(index++);
			beUkagaiPattern.ReserveMoney5 = reader.GetDecimal(index++);
			// UpdateTime comes back through FromDBDateTime, the inverse of the ToDBDateTime used
			// on write.
			beUkagaiPattern.UpdateTime = TableGateway.FromDBDateTime(reader, index++);
			beUkagaiPattern.GroupName = TableGateway.FromDBString(reader, index++);
			beUkagaiPattern.Pages2DesignHeaderId = TableGateway.FromDBInt(reader, index++);
			return beUkagaiPattern;
		}

		/// <summary>
		/// 指定された条件式から検索条件句を作成し、
		/// 指定されたWHEREクエリビルダに追加します。
		/// </summary>
		/// <param name="whereQuery">WHEREクエリビルダ</param>
		/// <param name="beCondition">検索条件</param>
		protected static void AppendWherePhrase(WhereQueryBuilder whereQuery, BEUkagaiPatternCondition beCondition)
		{
			// Adds one filter per condition field group: Id, Code, Name, Kana, DesignHeaderId,
			// MgrId and GroupName. The lengths 3, 40, 5 and 20 match those used for Code, Name,
			// Kana and GroupName in the batch insert list. A null condition adds nothing.
			if (null == beCondition)
			{
				return;
			}
			WhereQueryBuilderHelper.Append<int>(whereQuery, beCondition.IdOperator, "Id", beCondition.Id, beCondition.IdCollection);
			WhereQueryBuilderHelper.AppendString(whereQuery, beCondition.CodeOperator, "Code", beCondition.Code, beCondition.CodeCollection, 3, false);
			WhereQueryBuilderHelper.AppendString(whereQuery, beCondition.NameOperator, "Name", beCondition.Name, beCondition.NameCollection, 40);
			WhereQueryBuilderHelper.AppendString(whereQuery, beCondition.KanaOperator, "Kana", beCondition.Kana, beCondition.KanaCollection, true, 5);
			WhereQueryBuilderHelper.Append<int>(whereQuery, beCondition.DesignHeaderIdOperator, "DesignHeaderId", beCondition.DesignHeaderId, beCondition.DesignHeaderIdCollection, 0);
			WhereQueryBuilderHelper.Append<int>(whereQuery, beCondition.MgrIdOperator, "MgrId", beCondition.MgrId, beCondition.MgrIdCollection, 0);
			WhereQueryBuilderHelper.AppendString(whereQuery, beCondition.GroupNameOperator, "GroupName", beCondition.GroupName, beCondition.GroupNameCollection, true, 20);
		}

		/// <summary>
		/// 伺書入力パターンのヘッダを検索します。
		/// </summary>
		/// <param name="beCondition">検索条件</param>
		/// <param name="withUpdlock">更新ロックを掛けるかどうか</param>
		/// <returns>検索結果による伺書入力パターンのリスト</returns>
		[MethodExceptionAttribute(ExceptionVerbType.Select)]
		[TransactionSupport(TransactionMode.Required)]
		public virtual List<BEUkagaiPattern> Select(BEUkagaiPatternCondition beCondition, bool withUpdlock)
		{
			// Builds the header SELECT with optional lock hints and WHERE, sorts by Code only when
			// asked, and maps rows with CreateFromReader. Lines are not loaded here; SelectWrapper
			// attaches them.
			List<BEUkagaiPattern> beUkagaiPatternList = new List<BEUkagaiPattern>();

			UkagaiPatternGateway gw = new UkagaiPatternGateway();
			StringBuilder queryString = new StringBuilder();
			WhereQueryBuilder whereQuery = new WhereQueryBuilder(queryString);
			// With ByCache the header gateway reads from LocalDatabase, and SelectWrapper passes
			// the same flag on to the line queries.
			if (beCondition != null && beCondition.ByCache)
			{
				gw.DatabaseReader = new LocalDatabase();
			}

			queryString.Append(gw.SelectPhrase);

			if (withUpdlock)
			{
				queryString.AppendFormat(" {0}", DatabaseFactory.GetLockHintForSqlServer(QueryLockHint.ForUpdate));
			}

			if (beCondition != null)
			{
				AppendWherePhrase(whereQuery, beCondition);
			}

			// ORDER句を追加
			List<string> orderColumns = new List<string>();
			// Any OrderBy other than Code leaves orderColumns empty, so no ORDER BY is emitted and
			// row order is whatever the database returns. A null condition sorts by Code
			// ascending.
			if (beCondition == null || beCondition.OrderBy == BEUkagaiPatternCondition.OrderByType.Code)
			{
				orderColumns.AddRange(new string[] { "Code" });
			}

			if (orderColumns.Count > 0)
			{
				bool asc = beCondition == null || beCondition.OrderByDirection;
				StringBuilder orderBy = new StringBuilder();
				orderBy.Append(" ORDER BY ");
				// byCache is passed to GetOrderbyColumn, so the ORDER BY text is built for
				// whichever store the query reads from.
				bool byCache = beCondition != null && beCondition.ByCache;
				orderBy.Append(string.Join(", ", orderColumns.ConvertAll(column => DatabaseFactory.GetOrderbyColumn(column, asc, byCache)).ToArray()));
				queryString.Append(orderBy.ToString());
			}

			if (withUpdlock)
			{
				queryString.AppendFormat(" {0}", DatabaseFactory.GetLockHintForPostgeSql(QueryLockHint.ForUpdate));
			}

			using (IDataReader reader = gw.ExecuteReader(queryString, whereQuery.Parameters))
			{
				while (reader.Read())
				{
					beUkagaiPatternList.Add(CreateFromReader(reader));
				}
			}

			return beUkagaiPatternList;
		}

		[MethodExceptionAttribute(ExceptionVerbType.Select)]
		[TransactionSupport(TransactionMode.Required)]
		public virtual List<BEUkagaiPattern> Select(BEUkagaiPatternCondition beCondition)
		{
			// Passes withUpdlock false, so no lock hint is added.
			return this.Select(beCondition, false);
		}

		/// <summary>
		/// 条件に一致する伺書入力パターンの件数を取得します。
		/// </summary>
		/// <param name="beCondition">検索条件</param>
		/// <returns>件数</returns>
		[MethodExceptionAttribute(ExceptionVerbType.Select)]
		[TransactionSupport(TransactionMode.Required)]
		public virtual int SelectCount(BEUkagaiPatternCondition beCondition)
		{
			// Uses the same WHERE as Select through AppendWherePhrase, with no ORDER BY or lock
			// hint. The int cast expects the count to come back boxed as int.
			UkagaiPatternGateway gw = new UkagaiPatternGateway();
			StringBuilder queryString = new StringBuilder();
			WhereQueryBuilder whereQuery = new WhereQueryBuilder(queryString);
			if (beCondition != null && beCondition.ByCache)
			{
				gw.DatabaseReader = new LocalDatabase();
			}

			queryString.Append(gw.SelectCountPhrase);

			if (beCondition != null)
			{
				AppendWherePhrase(whereQuery, beCondition);
			}

			return (int)gw.ExecuteScalar(queryString, whereQuery.Parameters);
		}

		/// <summary>
		/// 伺書入力パターンのヘッダをデータベースに登録します。
		/// </summary>
		/// <param name="beInsert">入力欄の値が入った伺書入力パターンオブジェクト</param>
		/// <returns>システムにより連番が割り振られた伺書入力パターンオブジェクト</returns>
		[MethodExceptionAttribute(ExceptionVerbType.Insert)]
		[TransactionSupport(TransactionMode.Required)]
		public virtual BEUkagaiPattern Insert(BEUkagaiPattern beInsert)
		{
			UkagaiPatternGateway gw = new UkagaiPatternGateway();
			// The gateway's SyncType is set to AllRecord before writing, as it is in Update, both
			// Delete overloads and ChangeCode.
			gw.SyncType = DataSyncType.AllRecord;

			DAIdGenerator idGenerator = new DAIdGenerator();
			// Takes one new Id per call, overwriting any Id the caller set, and stamps UpdateTime
			// with now before the values are written in the batch list's column order.
			beInsert.Id = idGenerator.New(UkagaiPatternGateway.TableName);
			beInsert.UpdateTime = DateTime.Now;

			gw.Insert(
				beInsert.Id,
				beInsert.Code,
				beInsert.Name,
				TableGateway.ToDBString(beInsert.Kana),
				TableGateway.ToDBInt(beInsert.DesignHeaderId),
				TableGateway.ToDBString(beInsert.CreateDateFormalName),
				TableGateway.ToDBString(beInsert.CreateDateName),
				beInsert.CreateDateInput ? (short)1 : (short)0,
				TableGateway.ToDBString(beInsert.ApprovalDateFormalName),
				TableGateway.ToDBString(beInsert.ApprovalDateName),
				beInsert.ApprovalDateInput ? (short)1 : (short)0,
				TableGateway.ToDBString(beInsert.EnforceDateFormalName),
				TableGateway.ToDBString(beInsert.EnforceDateName),
				beInsert.EnforceDateInput ? (short)1 : (short)0,
				(short)beInsert.DateType,
				TableGateway.ToDBString(beInsert.UkagaiHeadString),
				beInsert.UkagaiHeadBeam,
				TableGateway.ToDBInt(beInsert.MgrId),
				TableGateway.ToDBString(beInsert.Seal1),
				TableGateway.ToDBString(beInsert.Seal2),
				TableGateway.ToDBString(beInsert.Seal3),
				TableGateway.ToDBString(beInsert.Seal4),
				TableGateway.ToDBString(beInsert.Seal5),
				TableGateway.ToDBString(beInsert.Seal6),
				TableGateway.ToDBString(beInsert.Seal7),
				TableGateway.ToDBString(beInsert.Seal8),
				TableGateway.ToDBString(beInsert.MatchString1),
				TableGateway.ToDBString(beInsert.MatchString2),
				TableGateway.ToDBString(beInsert.RemString),
				TableGateway.ToDBString(beInsert.ReserveStr1),
				TableGateway.ToDBString(beInsert.ReserveStr2),
				TableGateway.ToDBString(beInsert.ReserveStr3),
				TableGateway.ToDBString(beInsert.ReserveStr4),
				TableGateway.ToDBString(beInsert.ReserveStr5),
				beInsert.ReserveInt1,
				beInsert.ReserveInt2,
				beInsert.ReserveInt3,
				beInsert.ReserveInt4,
				beInsert.ReserveInt5,
				beInsert.ReserveMoney1,
				beInsert.ReserveMoney2,
				beInsert.ReserveMoney3,
				beInsert.ReserveMoney4,
				beInsert.ReserveMoney5,
				TableGateway.ToDBDateTime(beInsert.UpdateTime),
				TableGateway.ToDBString(beInsert.GroupName),
				TableGateway.ToDBInt(beInsert.Pages2DesignHeaderId));

			// Returns the caller's own object, now carrying the new Id and UpdateTime;
			// InsertWrapper relies on this.
			return beInsert;
		}

		/// <summary>
		/// 伺書入力パターンのヘッダをデータベースから削除します。
		/// </summary>
		/// <param name="beDelete">削除キーの値が入った伺書入力パターンオブジェクト</param>
		/// <returns>削除した行数</returns>
		[MethodExceptionAttribute(ExceptionVerbType.Delete)]
		[TransactionSupport(TransactionMode.Required)]
		public virtual int Delete(BEUkagaiPattern beDelete)
		{
			UkagaiPatternGateway gw = new UkagaiPatternGateway();
			gw.SyncType = DataSyncType.AllRecord;
			// Deletes only the header row. DeleteWrapper removes the lines before calling this
			// method.
			return gw.Delete(beDelete.Id);
		}

		/// <summary>
		/// 伺書入力パターンのヘッダをデータベースから削除します。
		/// </summary>
		/// <param name="id">ID</param>
		/// <returns>削除した行数</returns>
		[MethodExceptionAttribute(ExceptionVerbType.Delete)]
		[TransactionSupport(TransactionMode.Required)]
		public virtual int Delete(int id)
		{
			UkagaiPatternGateway gw = new UkagaiPatternGateway();
			gw.SyncType = DataSyncType.AllRecord;
			// The same header-only delete as the overload above, taking the key directly.
			return gw.Delete(id);
		}

		/// <summary>
		/// 伺書入力パターンのヘッダをデータベースに更新します。
		/// </summary>
		/// <param name="beUpdate">入力欄の値が入った伺書入力パターンオブジェクト</param>
		/// <param name="updatedCount">更新行数</param>
		/// <returns>システムにより更新時日付が設定された伺書入力パターンオブジェクト</returns>
		[MethodExceptionAttribute(ExceptionVerbType.Update)]
		[TransactionSupport(TransactionMode.Required)]
		public virtual BEUkagaiPattern Update(BEUkagaiPattern beUpdate, out int updatedCount)
		{
			UkagaiPatternGateway gw = new UkagaiPatternGateway();
			gw.SyncType = DataSyncType.AllRecord;

			// UpdateTime is set to now before writing, and the new value is both stored and left
			// on the returned object.
			beUpdate.UpdateTime = DateTime.Now;

			// The header row is matched by beUpdate.Id, and every other column is overwritten with
			// the conversions Insert uses.
			updatedCount = gw.Update(
				beUpdate.Id,
				beUpdate.Code,
				beUpdate.Name,
				TableGateway.ToDBString(beUpdate.Kana),
				TableGateway.ToDBInt(beUpdate.DesignHeaderId),
				TableGateway.ToDBString(beUpdate.CreateDateFormalName),
				TableGateway.ToDBString(beUpdate.CreateDateName),
				beUpdate.CreateDateInput ? (short)1 : (short)0,
				TableGateway.ToDBString(beUpdate.ApprovalDateFormalName),
				TableGateway.ToDBString(beUpdate.ApprovalDateName),
				beUpdate.ApprovalDateInput ? (short)1 : (short)0,
				TableGateway.ToDBString(beUpdate.EnforceDateFormalName),
				TableGateway.ToDBString(beUpdate.EnforceDateName),
				beUpdate.EnforceDateInput ? (short)1 : (short)0,
				(short)beUpdate.DateType,
				TableGateway.ToDBString(beUpdate.UkagaiHeadString),
				beUpdate.UkagaiHeadBeam,
				TableGateway.ToDBInt(beUpdate.MgrId),
				TableGateway.ToDBString(beUpdate.Seal1),
				TableGateway.ToDBString(beUpdate.Seal2),
				TableGateway.ToDBString(beUpdate.Seal3),
				TableGateway.ToDBString(beUpdate.Seal4),
				TableGateway.ToDBString(beUpdate.Seal5),
				TableGateway.ToDBString(beUpdate.Seal6),
				TableGateway.ToDBString(beUpdate.Seal7),
				TableGateway.ToDBString(beUpdate.Seal8),
				TableGateway.ToDBString(beUpdate.MatchString1),
				TableGateway.ToDBString(beUpdate.MatchString2),
				TableGateway.ToDBString(beUpdate.RemString),
				TableGateway.ToDBString(beUpdate.ReserveStr1),
				TableGateway.ToDBString(beUpdate.ReserveStr2),
				TableGateway.ToDBString(beUpdate.ReserveStr3),
				TableGateway.ToDBString(beUpdate.ReserveStr4),
				TableGateway.ToDBString(beUpdate.ReserveStr5),
				beUpdate.ReserveInt1,
				beUpdate.ReserveInt2,
				beUpdate.ReserveInt3,
				beUpdate.ReserveInt4,
				beUpdate.ReserveInt5,
				beUpdate.ReserveMoney1,
				beUpdate.ReserveMoney2,
				beUpdate.ReserveMoney3,
				beUpdate.ReserveMoney4,
				beUpdate.ReserveMoney5,
				TableGateway.ToDBDateTime(beUpdate.UpdateTime),
				TableGateway.ToDBString(beUpdate.GroupName),
				TableGateway.ToDBInt(beUpdate.Pages2DesignHeaderId));

			return beUpdate;
		}

		/// <summary>
		/// 伺書入力パターンのコードを変更します。
		/// </summary>
		/// <param name="beChangeCode">新しいコードが入った伺書入力パターンオブジェクト</param>
		/// <param name="updatedCount">更新行数</param>
		/// <returns>システムにより更新時日付が設定された伺書入力パターンオブジェクト</returns>
		[MethodExceptionAttribute(ExceptionVerbType.Update)]
		[TransactionSupport(TransactionMode.Required)]
		public virtual BEUkagaiPattern ChangeCode(BEUkagaiPattern beChangeCode, out int updatedCount)
		{
			StringBuilder queryString = new StringBuilder();
			beChangeCode.UpdateTime = DateTime.Now;
			WhereQueryBuilder whereQuery = new WhereQueryBuilder(queryString);

			// Updates only Code and UpdateTime, leaving every other column and the lines
			// untouched. UpdateTime is stamped with now and left on the returned object.
			queryString.AppendFormat("UPDATE {0} SET Code = @Code, UpdateTime = @UpdateTime", UkagaiPatternGateway.TableName);
			// Code is bound as fixed length 3, matching its batch insert definition. Both SET
			// parameters go straight into whereQuery's collection ahead of the Id filter.
			whereQuery.Parameters.Add(DatabaseFactory.CreateParameter("@Code", DbType.StringFixedLength, 3, beChangeCode.Code));
			whereQuery.Parameters.Add(DatabaseFactory.CreateParameter("@UpdateTime", DbType.DateTime, beChangeCode.UpdateTime));
			whereQuery.Append<int>("Id", beChangeCode.Id);

			UkagaiPatternGateway gw = new UkagaiPatternGateway();
			gw.SyncType = DataSyncType.AllRecord;
			// The parameters passed on are copied from whereQuery, which holds both SET parameters
			// and whatever the Id filter added; updatedCount is the gateway's row count.
			updatedCount = gw.ExecuteCommand(queryString, new List<IDbDataParameter>(whereQuery.GetParameterArray()));

			return beChangeCode;
		}
	}
}
