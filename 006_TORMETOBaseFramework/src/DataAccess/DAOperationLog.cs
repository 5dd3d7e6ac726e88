/*
 * Reads, counts, inserts and deletes operation-log entries, which are stored as header rows plus
 * detail rows that point back to a header through OpLogId and UnitId. Each query method writes a
 * SELECT into a StringBuilder and adds the unit filter through a WhereQueryBuilder.
 * AppendWherePhrase then turns the search condition into further parameterized filters before a
 * gateway runs the command. Select joins headers with details in one query and folds adjacent rows
 * that share a header Id into one entity. Inserts draw Ids from DAIdGenerator and write the
 * headers first, then pass the same entities to BatchInsertDetails, which stamps each detail with
 * its header Id. Deletes remove the matching detail rows before the headers.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Text;
using TORMETO.BaseFramework.DB;

namespace TORMETO.BaseFramework.DataAccess
{
    /// <summary>
    /// 操作ログエントリのデータアクセスを実装するクラスです。
    /// </summary>
    [ExceptionContext("操作ログエントリ", "DAOPL000900", ServerLayerType.DataAccess)]
    [LoggingContextAttribute]
    [SessionContext(SessionMode.FullAuto)]
    internal class DAOperationLog : ContextBoundObject
    {
        /// <summary>
        /// 対象名です。
        /// </summary>
        internal const string Subject = "操作ログエントリ";

        /// <summary>
        /// コードです。
        /// </summary>
        internal const string Code = "DAOPL";

        /// <summary>
        /// テーブル名です。
        /// </summary>
        internal const string TableName = "Common_Unit_OpLog";

        /// <summary>
        /// コンストラクタです。
        /// </summary>
        public DAOperationLog()
            : this(null)
        { }

        /// <summary>
        /// 使用するデータベースです。
        /// </summary>
        private IDatabase Database { get; }

        /// <summary>
        /// コンストラクタです。
        /// </summary>
        /// <param name="iDataBase">使用するデータベースのインスタンスです。</param>
        internal DAOperationLog(IDatabase iDataBase)
        {
            // The parameterless constructor passes null, so a new Database is created here. Among
            // the shown methods only DeleteByTargetEntityName uses this field; the others create
            // their own Database or go through gateways.
            this.Database = iDataBase ?? new Database();
        }

        /// <summary>
        /// 企業IDにひもづく操作ログの検索結果を取得します。(IDのみ)
        /// </summary>
        /// <param name="unitId">企業IDです。</param>
        /// <param name="beCondition">検索条件です。</param>
        /// <returns>検索結果です。</returns>
        [MethodException(ExceptionVerbType.Select)]
        [TransactionSupport(TransactionMode.Supported)]
        public virtual List<int> SelectIdOnly(
            string unitId, BEOperationLogCondition beCondition)
        {
            // If no row matches, the empty list is returned.
            List<int> beList = new List<int>();

            Common_Unit_OpLogGateway gw = new Common_Unit_OpLogGateway();

            StringBuilder query = new StringBuilder();
            // The builder writes its filters into the same StringBuilder as the query. The SELECT
            // text must therefore be appended before the first filter so that the conditions land
            // after the table name.
            WhereQueryBuilder where = new WhereQueryBuilder(query);

            query.AppendFormat("SELECT Id FROM {0}", gw.TableName);

            where.AppendString("UnitId", unitId, 10);
            // When the condition is null or empty this adds nothing, and only the UnitId filter
            // applies.
            AppendWherePhrase(beCondition, where);
            // ORDER BY is appended after every filter so that it follows the WHERE text. Rows come
            // newest first, and Id breaks ties between equal timestamps.
            query.Append(" ORDER BY UpdateTime DESC, Id DESC");

            // The parameters gathered by the where builder are sent with the SQL text, so values
            // are never spliced into the string.
            using (IDataReader reader = gw.ExecuteReader(query, where.Parameters))
            {
                while (reader.Read())
                {
                    // Id is the only selected column, so it is read at ordinal 0.
                    beList.Add(reader.GetInt32(0));
                }
            }

            return beList;
        }

        /// <summary>
        /// 企業IDにひもづく操作ログの検索結果を取得します。(日付のみ)
        /// </summary>
        /// <param name="unitId">企業IDです。</param>
        /// <param name="beCondition">検索条件です。</param>
        /// <returns>検索結果です。</returns>
        [MethodException(ExceptionVerbType.Select)]
        [TransactionSupport(TransactionMode.Supported)]
        public virtual List<BEOperationLogDailyAmount> SelectDateOnly(
            string unitId, BEOperationLogCondition beCondition)
        {
            // Each element pairs one calendar day with the number of matching entries on that day.
            List<BEOperationLogDailyAmount> beList = new List<BEOperationLogDailyAmount>();

            Common_Unit_OpLogGateway gw = new Common_Unit_OpLogGateway();

            StringBuilder innerQuery = new StringBuilder();
            // Filters are written into innerQuery, so they restrict the subquery rows before
            // grouping rather than filtering the grouped result.
            WhereQueryBuilder where = new WhereQueryBuilder(innerQuery);

            // Truncating a timestamp to its day takes different SQL on PostgreSQL and SQL Server.
            // Both branches name the column UpdateDate so that the outer query is the same for
            // either.
            if ((DatabaseFactory.ServerType == DatabaseServerType.ODBC_PostgreSql)
                || (DatabaseFactory.ServerType == DatabaseServerType.OLEDB_PostgreSql))
            {
                innerQuery.Append("SELECT DATE_TRUNC('DAY', UpdateTime) AS UpdateDate FROM " + gw.TableName);
            }
            else  // SQL Server
            {
                // Every server type other than the two PostgreSQL ones takes this branch.
                innerQuery.Append("SELECT CAST(UpdateTime AS DATE) AS UpdateDate FROM " + gw.TableName);
            }
            where.AppendString("UnitId", unitId, 10);
            AppendWherePhrase(beCondition, where);

            StringBuilder query = new StringBuilder();
            // The filtered subquery is embedded as text, so the parameters collected in `where`
            // still bind. For example, entries at 09:00 and 15:30 on one day and one entry the
            // next day give two rows with counts 2 and 1, in ascending date order.
            query.Append("SELECT UpdateDate, COUNT(UpdateDate) FROM (" + innerQuery.ToString() + ") AS SUB");
            query.Append(" GROUP BY UpdateDate");
            query.Append(" ORDER BY UpdateDate ASC");

            using (IDataReader reader = gw.ExecuteReader(query, where.Parameters))
            {
                while (reader.Read())
                {
                    int i = 0;
                    BEOperationLogDailyAmount be = new BEOperationLogDailyAmount();
                    // Column 0 is the truncated day and column 1 is its count; both branches read
                    // the day with GetDateTime.
                    be.UpdateDate = new IntDate(reader.GetDateTime(i++));
                    be.Count = reader.GetInt32(i++);
                    beList.Add(be);
                }
            }

            return beList;
        }

        /// <summary>
        /// 企業IDにひもづく操作ログを取得します。
        /// </summary>
        /// <param name="unitId">企業IDです。</param>
        /// <param name="beCondition">検索条件です。</param>
        /// <returns>検索結果です。</returns>
        [MethodException(ExceptionVerbType.Select)]
        [TransactionSupport(TransactionMode.Supported)]
        public virtual List<BEOperationLog> Select(
            string unitId, BEOperationLogCondition beCondition)
        {
            List<BEOperationLog> beList = new List<BEOperationLog>();

            Common_Unit_OpLogGateway headerGw =
                new Common_Unit_OpLogGateway();
            Common_Unit_OpLogDetailGateway detailGw =
                new Common_Unit_OpLogDetailGateway();

            StringBuilder query = new StringBuilder();
            WhereQueryBuilder where = new WhereQueryBuilder(query);

            query.Append("SELECT ");
            // Header columns come first and detail columns follow. CreateFromReader and
            // CreateDetailFromReader read by position, so this order must match theirs.
            foreach (string columnName in headerGw.ColumnList)
            {
                query.AppendFormat("Head.{0}, ", columnName);
            }
            foreach (string columnName in detailGw.ColumnList)
            {
                query.AppendFormat("Detail.{0}, ", columnName);
            }
            // This removes the comma of the trailing ", " and keeps the space before FROM. For
            // example, "Head.Id, Detail.NewValue, " becomes "Head.Id, Detail.NewValue " followed
            // by "FROM".
            query.Remove(query.Length - 2, 1);
            query.AppendFormat("FROM {0} AS Head ", headerGw.TableName);
            // The LEFT OUTER JOIN keeps headers that have no details; their detail columns come
            // back as NULL.
            query.AppendFormat(
                "LEFT OUTER JOIN {0} AS Detail ON (Detail.OpLogId = Head.Id AND Detail.UnitId = Head.UnitId) ", detailGw.TableName);

            where.AppendString("Head.UnitId", unitId, 10);
            AppendWherePhrase(beCondition, where);
            // This ordering keeps all rows of one header adjacent and lists its details by RowNo.
            // The folding loop below depends on that adjacency.
            query.Append(" ORDER BY UpdateTime DESC, Id DESC, Detail.RowNo ASC");

            using (IDataReader reader = headerGw.ExecuteReader(query, where.Parameters))
            {
                // currentBeId holds the header Id of the previous row and starts at 0 before any
                // row is read.
                BEOperationLog currentBE = null;
                int currentBeId = 0;
                while (reader.Read())
                {
                    int i = 0;

                    int newBeId = reader.GetInt32(0);
                    // A changed Id starts a new entity. CreateFromReader advances i past all
                    // header columns, leaving it at the first detail column.
                    if (newBeId != currentBeId)
                    {
                        currentBE = CreateFromReader(reader, ref i);
                        beList.Add(currentBE);
                    }
                    else
                    {
                        // For a repeated header the header columns are skipped so that i points at
                        // the first detail column, exactly as if they had been parsed.
                        i += headerGw.ColumnList.Length;
                    }

                    // The first detail column is NULL when the join found no detail, and in that
                    // case nothing is added. For example, header 7 with details RowNo 1 and 2
                    // yields two rows: the first creates the entity and adds detail 1, and the
                    // second skips the header columns and adds detail 2.
                    if (!reader.IsDBNull(i))
                    {
                        currentBE.Details.Add(CreateDetailFromReader(reader, ref i));
                    }

                    currentBeId = newBeId;
                }
            }

            return beList;
        }

        /// <summary>
        /// 件数を取得します。
        /// </summary>
        /// <param name="unitId">企業IDです。</param>
        /// <param name="beCondition">検索条件です。</param>
        /// <returns>検索結果です。</returns>
        [MethodException(ExceptionVerbType.Select)]
        [TransactionSupport(TransactionMode.Supported)]
        public virtual int SelectCount(string unitId, BEOperationLogCondition beCondition)
        {
            Common_Unit_OpLogGateway gw = new Common_Unit_OpLogGateway();

            StringBuilder query = new StringBuilder();
            WhereQueryBuilder where = new WhereQueryBuilder(query);

            // The gateway's count phrase starts the query, and the filters appended after it
            // narrow the count exactly as they narrow the other selects.
            query.Append(gw.SelectCountPhrase);

            where.AppendString("UnitId", unitId, 10);
            AppendWherePhrase(beCondition, where);

            // The scalar is cast straight to int, so the provider must return the count as Int32.
            return (int)gw.ExecuteScalar(query, where.Parameters);
        }

        /// <summary>
        /// IDataReaderの現在の行からオブジェクトを作成します。
        /// </summary>
        /// <param name="reader">データ行を指しているIDataReaderです。</param>
        /// <param name="i">インデックスに使用する変数です。</param>
        /// <returns>作成されたオブジェクトです。</returns>
        private static BEOperationLog CreateFromReader(IDataReader reader, ref int i)
        {
            // Header columns are read by position starting at i, and i is advanced by one per
            // column, so the caller ends up just past the header. The two values read and
            // discarded sit where BatchInsert writes AppId and UnitId; they are consumed only to
            // keep the positions aligned.
            BEOperationLog beOpLog = new BEOperationLog();
            beOpLog.Id = reader.GetInt32(i++);
            TableGateway.FromDBString(reader, i++);
            TableGateway.FromDBString(reader, i++);
            // Level and type are stored as 16-bit integers, matching the (short) casts used on
            // insert, and are cast back to their enums.
            beOpLog.Level = (OperationLogLevel)reader.GetInt16(i++);
            beOpLog.Type = (OperationLogType)reader.GetInt16(i++);
            beOpLog.UserId = TableGateway.FromDBString(reader, i++);
            beOpLog.ComputerName = TableGateway.FromDBString(reader, i++);
            beOpLog.ProgramId = TableGateway.FromDBString(reader, i++);
            beOpLog.ProgramName = TableGateway.FromDBString(reader, i++);
            beOpLog.Summary = TableGateway.FromDBString(reader, i++);
            beOpLog.TargetEntityName = TableGateway.FromDBString(reader, i++);
            beOpLog.TargetEntityId = reader.GetInt32(i++);
            beOpLog.TargetEntityOrgId = reader.GetInt32(i++);
            beOpLog.UpdateTime = reader.GetDateTime(i++);
            beOpLog.DataArea = TableGateway.FromDBString(reader, i++);

            return beOpLog;
        }

        /// <summary>
        /// IDataReaderの現在の行から操作ログ詳細オブジェクトを作成します。
        /// </summary>
        /// <param name="reader">データ行を指しているIDataReaderです。</param>
        /// <param name="i">インデックスに使用する変数です。</param>
        /// <returns>作成されたオブジェクトです。</returns>
        private static BEOperationLogDetail CreateDetailFromReader(IDataReader reader, ref int i)
        {
            // Six columns are read in the order BatchInsertDetails writes them. The discarded
            // second value sits at the UnitId position.
            BEOperationLogDetail beOpLogDetail = new BEOperationLogDetail();
            beOpLogDetail.OpLogId = reader.GetInt32(i++);
            TableGateway.FromDBString(reader, i++);
            beOpLogDetail.RowNo = reader.GetInt32(i++);
            beOpLogDetail.ItemName = TableGateway.FromDBString(reader, i++);
            beOpLogDetail.OldValue = TableGateway.FromDBString(reader, i++);
            beOpLogDetail.NewValue = TableGateway.FromDBString(reader, i++);

            return beOpLogDetail;
        }

        /// <summary>
        /// 操作ログの検索条件をもとに、SQLの WHERE 節を追記します。
        /// </summary>
        /// <param name="beCondition">検索条件です。</param>
        /// <param name="whereQuery">SQLの WHERE 節を組み立てるオブジェクトです。</param>
        private static void AppendWherePhrase(BEOperationLogCondition beCondition, WhereQueryBuilder whereQuery)
        {
            // A null or empty condition adds no filter, so the caller's UnitId filter alone
            // decides the result.
            if (beCondition == null || beCondition.IsEmpty())
            {
                return;
            }

            #region OperationLogHeader

            whereQuery.AppendCollection<int>("Id", beCondition.IdList);

            // When LevelFlags is not All, each set flag bit is mapped to one level value and the
            // list becomes a LogLevel filter. For example, Info|Error produces [Info, Error].
            if (beCondition.LevelFlags != OperationLogLevelFlags.All)
            {
                List<OperationLogLevel> levels = new List<OperationLogLevel>();
                if (0 < (beCondition.LevelFlags & OperationLogLevelFlags.Info))
                {
                    levels.Add(OperationLogLevel.Info);
                }
                if (0 < (beCondition.LevelFlags & OperationLogLevelFlags.Warning))
                {
                    levels.Add(OperationLogLevel.Warning);
                }
                if (0 < (beCondition.LevelFlags & OperationLogLevelFlags.Error))
                {
                    levels.Add(OperationLogLevel.Error);
                }

                whereQuery.AppendCollection<OperationLogLevel>("LogLevel", levels);
            }

            // Type flags are mapped the same way, one branch per flag. A flag that has no branch
            // here is ignored when the filter is built.
            if (beCondition.TypeFlags != OperationLogTypeFlags.All)
            {
                List<OperationLogType> types = new List<OperationLogType>();
                if (0 < (beCondition.TypeFlags & OperationLogTypeFlags.System))
                {
                    types.Add(OperationLogType.System);
                }
                if (0 < (beCondition.TypeFlags & OperationLogTypeFlags.Authorize))
                {
                    types.Add(OperationLogType.Authorize);
                }
                if (0 < (beCondition.TypeFlags & OperationLogTypeFlags.Operation))
                {
                    types.Add(OperationLogType.Operation);
                }
                if (0 < (beCondition.TypeFlags & OperationLogTypeFlags.UI))
                {
                    types.Add(OperationLogType.UI);
                }
                if (0 < (beCondition.TypeFlags & OperationLogTypeFlags.Report))
                {
                    types.Add(OperationLogType.Report);
                }
                if (0 < (beCondition.TypeFlags & OperationLogTypeFlags.Voucher))
                {
                    types.Add(OperationLogType.Voucher);
                }
                if (0 < (beCondition.TypeFlags & OperationLogTypeFlags.Trade))
                {
                    types.Add(OperationLogType.Trade);
                }
                if (0 < (beCondition.TypeFlags & OperationLogTypeFlags.Account))
                {
                    types.Add(OperationLogType.Account);
                }
                if (0 < (beCondition.TypeFlags & OperationLogTypeFlags.PayEveRequest))
                {
                    types.Add(OperationLogType.PayEveRequest);
                }
                if (0 < (beCondition.TypeFlags & OperationLogTypeFlags.PayEveResult))
                {
                    types.Add(OperationLogType.PayEveResult);
                }
                if (0 < (beCondition.TypeFlags & OperationLogTypeFlags.JuridicalPerson))
                {
                    types.Add(OperationLogType.JuridicalPerson);
                }
                if (0 < (beCondition.TypeFlags & OperationLogTypeFlags.Budget))
                {
                    types.Add(OperationLogType.Budget);
                }
                if (0 < (beCondition.TypeFlags & OperationLogTypeFlags.BudgetActual))
                {
                    types.Add(OperationLogType.BudgetActual);
                }
                if (0 < (beCondition.TypeFlags & OperationLogTypeFlags.Workflow))
                {
                    types.Add(OperationLogType.Workflow);
                }
                if (0 < (beCondition.TypeFlags & OperationLogTypeFlags.IFDownloadJournal))
                {
                    types.Add(OperationLogType.IFDownloadJournal);
                }
                if (0 < (beCondition.TypeFlags & OperationLogTypeFlags.IFDownloadAccount))
                {
                    types.Add(OperationLogType.IFDownloadAccount);
                }
                if (0 < (beCondition.TypeFlags & OperationLogTypeFlags.IFDownloadCustomer))
                {
                    types.Add(OperationLogType.IFDownloadCustomer);
                }
                if (0 < (beCondition.TypeFlags & OperationLogTypeFlags.IFDownloadVendor))
                {
                    types.Add(OperationLogType.IFDownloadVendor);
                }
                if (0 < (beCondition.TypeFlags & OperationLogTypeFlags.IFUploadJournal))
                {
                    types.Add(OperationLogType.IFUploadJournal);
                }
                if (0 < (beCondition.TypeFlags & OperationLogTypeFlags.IFUploadAccountIn))
                {
                    types.Add(OperationLogType.IFUploadAccountIn);
                }
                if (0 < (beCondition.TypeFlags & OperationLogTypeFlags.IFUploadAccountOut))
                {
                    types.Add(OperationLogType.IFUploadAccountOut);
                }
                if (0 < (beCondition.TypeFlags & OperationLogTypeFlags.IFUploadCustomer))
                {
                    types.Add(OperationLogType.IFUploadCustomer);
                }
                if (0 < (beCondition.TypeFlags & OperationLogTypeFlags.IFUploadVendor))
                {
                    types.Add(OperationLogType.IFUploadVendor);
                }
                if (0 < (beCondition.TypeFlags & OperationLogTypeFlags.PIPBulkIn))
                {
                    types.Add(OperationLogType.PIPBulkIn);
                }
                if (0 < (beCondition.TypeFlags & OperationLogTypeFlags.XMLExport))
                {
                    types.Add(OperationLogType.XMLExport);
                }
                if (0 < (beCondition.TypeFlags & OperationLogTypeFlags.ESCYBulkIn))
                {
                    types.Add(OperationLogType.ESCYBulkIn);
                }
                if (0 < (beCondition.TypeFlags & OperationLogTypeFlags.ESCYBulkOut))
                {
                    types.Add(OperationLogType.ESCYBulkOut);
                }

                whereQuery.AppendCollection<OperationLogType>("LogType", types);
            }

            // This helper chooses between an exact comparison and a LIKE match for the fields
            // whose condition carries its own MatchExactly switch.
            Action<string, string, int, bool> append = (columnName, value, size, matchExactly) =>
            {
                if (matchExactly)
                {
                    whereQuery.AppendString(columnName, value, size);
                }
                else
                {
                    whereQuery.AppendLike(columnName, value, size);
                }
            };

            // The size arguments match the parameter lengths that BatchInsert declares for the
            // same columns, for example 90 for UserId and 63 for ComputerName.
            append("UserId", beCondition.UserId, 90, beCondition.UserIdMatchExactly);

            whereQuery.AppendString("DataArea", beCondition.DataArea, 20);

            append("ComputerName", beCondition.ComputerName, 63, beCondition.ComputerNameMatchExactly);

            whereQuery.AppendString("ProgramId", beCondition.ProgramId, 10);

            append("ProgramName", beCondition.ProgramName, 128, beCondition.ProgramNameMatchExactly);

            // Summary and TargetEntityName are always matched with LIKE; they have no exact-match
            // option.
            whereQuery.AppendLike("Summary", beCondition.Summary, 256);

            whereQuery.AppendLike("TargetEntityName", beCondition.TargetEntityName, 64);

            whereQuery.AppendCollection<int>("TargetEntityId", beCondition.TargetEntityIdList);

            whereQuery.Append<int>("TargetEntityOrgId", beCondition.TargetEntityOrgId);
            // The UpdateTime filter is built from a range value rather than a single time.
            whereQuery.AppendRange<DateTime>("UpdateTime", beCondition.UpdateTimeRange);

            #endregion OperationLogHeader
        }

        /// <summary>
        /// 操作ログを追加します。
        /// </summary>
        /// <param name="beOpLog">追加するビジネスエンティティです。</param>
        /// <returns>Id属性の値を反映させたビジネスエンティティです。</returns>
        [MethodException(ExceptionVerbType.Insert)]
        [TransactionSupport(TransactionMode.Supported)]
        public virtual BEOperationLog Insert(BEOperationLog beOpLog)
        {
            // AppId and UnitId are taken from the call context, not from the entity.
            BPContext context = CallContextAccessor.GetBPContext();

            Common_Unit_OpLogGateway gw = new Common_Unit_OpLogGateway();

            // ID属性
            DAIdGenerator idGen = new DAIdGenerator();
            // The Id is drawn from the generator keyed by the table name and written into the
            // entity. This lets the caller see it and lets the details link to it.
            beOpLog.Id = idGen.New(gw.TableName);

            // The timestamp is always overwritten with the current local time, unlike BatchInsert,
            // which keeps a time that is already set.
            beOpLog.UpdateTime = DateTime.Now;

            gw.Insert(
                beOpLog.Id,
                context.AppId,
                context.UnitId,
                (short)beOpLog.Level,
                (short)beOpLog.Type,
                beOpLog.UserId,
                beOpLog.ComputerName,
                beOpLog.ProgramId,
                beOpLog.ProgramName,
                beOpLog.Summary,
                TableGateway.ToDBString(beOpLog.TargetEntityName),
                beOpLog.TargetEntityId,
                beOpLog.TargetEntityOrgId,
                beOpLog.UpdateTime,
                TableGateway.ToDBString(beOpLog.DataArea));

            // The single entity is wrapped in a list so that the batch detail path can be reused.
            // Its Id is already set, so the details point at the new header.
            this.BatchInsertDetails(new Database(), context.UnitId, new List<BEOperationLog> { beOpLog });

            return beOpLog;
        }

        /// <summary>
        /// 操作ログを一括で追加します。
        /// </summary>
        /// <param name="appId">アプリケーションIDです。</param>
        /// <param name="unitId">企業IDです。</param>
        /// <param name="beOpLogs">追加するビジネスエンティティコレクションです。</param>
        [MethodException(ExceptionVerbType.Insert)]
        [TransactionSupport(TransactionMode.Supported)]
        public virtual int BatchInsert(string appId, string unitId, List<BEOperationLog> beOpLogs)
        {
            Database db = new Database();
            Common_Unit_OpLogGateway gw = new Common_Unit_OpLogGateway();

            // Columns are declared in the order that the paramList indices below use. Index n in
            // paramList binds to the n-th appended column.
            InsertCommandBuilder insertCommand = new InsertCommandBuilder(gw.TableName);
            int insertCount = 0;

            insertCommand.Append("Id", DbType.Int32);
            insertCommand.Append("AppId", DbType.String, 10);
            insertCommand.Append("UnitId", DbType.String, 10);
            insertCommand.Append("LogLevel", DbType.Int16);
            insertCommand.Append("LogType", DbType.Int16);
            insertCommand.Append("UserId", DbType.String, 90);
            insertCommand.Append("ComputerName", DbType.String, 63);
            insertCommand.Append("ProgramId", DbType.String, 10);
            insertCommand.Append("ProgramName", DbType.String, 128);
            insertCommand.Append("Summary", DbType.String, 256);
            insertCommand.Append("TargetEntityName", DbType.String, 64);
            insertCommand.Append("TargetEntityId", DbType.Int32);
            insertCommand.Append("TargetEntityOrgId", DbType.Int32);
            insertCommand.Append("UpdateTime", DbType.DateTime);
            insertCommand.Append("DataArea", DbType.String, 20);

            // The command is prepared once and then executed once per entity with a fresh value
            // array.
            db.CreatePreparedCommand(insertCommand.ToString(), insertCommand.GetParameterArray());

            // The returned value is treated as the first of a block of beOpLogs.Count Ids, which
            // are assigned consecutively. For example, if it returns 100 for three entries, they
            // get 100, 101 and 102.
            int id = new DAIdGenerator().New(gw.TableName, beOpLogs.Count);
            foreach (BEOperationLog beOpLog in beOpLogs)
            {
                object[] paramList = new object[gw.ColumnList.Length];

                // ID属性
                beOpLog.Id = id++;

                // DateTime.MinValue marks an unset time, and only that value is replaced by the
                // current time.
                if (beOpLog.UpdateTime == DateTime.MinValue)
                {
                    beOpLog.UpdateTime = DateTime.Now;
                }

                paramList[0] = beOpLog.Id;
                paramList[1] = appId;
                paramList[2] = unitId;
                paramList[3] = (short)beOpLog.Level;
                paramList[4] = (short)beOpLog.Type;
                paramList[5] = beOpLog.UserId;
                paramList[6] = beOpLog.ComputerName;
                paramList[7] = beOpLog.ProgramId;
                paramList[8] = beOpLog.ProgramName;
                paramList[9] = beOpLog.Summary;
                paramList[10] = TableGateway.ToDBString(beOpLog.TargetEntityName);
                paramList[11] = beOpLog.TargetEntityId;
                paramList[12] = beOpLog.TargetEntityOrgId;
                paramList[13] = beOpLog.UpdateTime;
                paramList[14] = TableGateway.ToDBString(beOpLog.DataArea);

                db.ExecutePreparedCommand(paramList);

                insertCount++;
            }

            // The header command is cleared before BatchInsertDetails prepares its own command on
            // the same Database.
            db.ClearPreparedCommand();

            this.BatchInsertDetails(db, unitId, beOpLogs);

            // Only header rows are counted; the detail count returned by BatchInsertDetails is not
            // added.
            return insertCount;
        }

        /// <summary>
        /// 操作ログ詳細を一括で追加します。
        /// </summary>
        /// <param name="db">データベースクラスです。</param>
        /// <param name="unitId">企業IDです。</param>
        /// <param name="beOpLogs">追加するビジネスエンティティコレクションです。</param>
        protected virtual int BatchInsertDetails(Database db, string unitId, List<BEOperationLog> beOpLogs)
        {
            // This also returns 0 for an empty list, because All is true for no elements. No
            // command is prepared in that case.
            if (beOpLogs.All(x => x.Details.Count <= 0))
            {
                return 0;
            }

            Common_Unit_OpLogDetailGateway gw = new Common_Unit_OpLogDetailGateway();

            InsertCommandBuilder insertCommand = new InsertCommandBuilder(gw.TableName);
            int insertCount = 0;

            insertCommand.Append("OpLogId", DbType.Int32);
            insertCommand.Append("UnitId", DbType.String, 10);
            insertCommand.Append("RowNo", DbType.Int32);
            insertCommand.Append("ItemName", DbType.String, 128);
            // OldValue and NewValue are declared with int.MaxValue as their size, so their length
            // is not capped here.
            insertCommand.Append("OldValue", DbType.String, int.MaxValue);
            insertCommand.Append("NewValue", DbType.String, int.MaxValue);

            db.CreatePreparedCommand(insertCommand.ToString(), insertCommand.GetParameterArray());

            foreach (BEOperationLog beOpLog in beOpLogs)
            {
                // RowNo restarts at 1 for each header and follows the order of the Details list.
                // For example, headers with three and two details get rows 1, 2, 3 and 1, 2.
                int rowNo = 1;
                foreach (BEOperationLogDetail beOpLogDetail in beOpLog.Details)
                {
                    object[] paramList = new object[gw.ColumnList.Length];

                    // The detail takes the header's Id, so every header must already have its Id
                    // before this method runs.
                    beOpLogDetail.OpLogId = beOpLog.Id;

                    paramList[0] = beOpLogDetail.OpLogId;
                    paramList[1] = unitId;
                    paramList[2] = rowNo++;
                    paramList[3] = beOpLogDetail.ItemName;
                    paramList[4] = TableGateway.ToDBString(beOpLogDetail.OldValue);
                    paramList[5] = TableGateway.ToDBString(beOpLogDetail.NewValue);

                    db.ExecutePreparedCommand(paramList);

                    insertCount++;
                }
            }

            db.ClearPreparedCommand();

            return insertCount;
        }

        /// <summary>
        /// 企業IDにひもづく操作ログを削除します。
        /// </summary>
        /// <param name="boundaryTime">期限です。</param>
        /// <param name="igonreAppId">True : アプリケーションIDを考慮しない。</param>
        [MethodException(ExceptionVerbType.Delete)]
        [TransactionSupport(TransactionMode.Supported)]
        public virtual int Delete(DateTime boundaryTime, bool igonreAppId)
        {
            // AppId and UnitId come from the call context, so only the current unit's entries are
            // affected.
            BPContext context = CallContextAccessor.GetBPContext();
            Database db = new Database();
            Common_Unit_OpLogGateway headerGw = new Common_Unit_OpLogGateway();
            Common_Unit_OpLogDetailGateway detailGw = new Common_Unit_OpLogDetailGateway();
            List<IDbDataParameter> paramList = new List<IDbDataParameter>();

            string where;
            // When igonreAppId is true, both the AppId condition and its parameter are left out,
            // and entries of every application in the unit match.
            if (igonreAppId)
            {
                where = "WHERE (UnitId = @UnitId) AND (UpdateTime <= @UpdateTime)";
            }
            else
            {
                where = "WHERE (AppId = @AppId) AND (UnitId = @UnitId) AND (UpdateTime <= @UpdateTime)";

                paramList.Add(
                    DatabaseFactory.CreateParameter("@AppId", DbType.String, 10, context.AppId));
            }

            paramList.Add(
                DatabaseFactory.CreateParameter("@UnitId", DbType.String, 10, context.UnitId));
            paramList.Add(
                DatabaseFactory.CreateParameter("@UpdateTime", DbType.DateTime, boundaryTime));

            // {0} is the header table, {1} the detail table and {2} the shared WHERE text. Details
            // are deleted first because their subquery selects header Ids that the second
            // statement removes. Both statements share @UnitId and the other parameters, and
            // UpdateTime <= boundaryTime includes entries stamped exactly at the boundary.
            string sql =
                "DELETE FROM {1} WHERE (OpLogId IN (SELECT Id FROM {0} {2})) AND (UnitId = @UnitId);" +
                Environment.NewLine +
                    "DELETE FROM {0} {2};";

            // Both statements run in one ExecuteCommand call with one parameter array.
            return db.ExecuteCommand(string.Format(sql, headerGw.TableName, detailGw.TableName, where), paramList.ToArray());
        }

        /// <summary>
        /// 操作ログを削除します。
        /// </summary>
        /// <param name="targetEntityNamePrefix">操作対象名接頭辞です。</param>
        [MethodException(ExceptionVerbType.Delete)]
        [TransactionSupport(TransactionMode.Supported)]
        public virtual int DeleteByTargetEntityName(string targetEntityNamePrefix)
        {
            // An empty string is rejected as well as null, so a call can never run without a
            // prefix filter.
            if (string.IsNullOrEmpty(targetEntityNamePrefix))
            {
                throw new ArgumentNullException("targetEntityNamePrefix");
            }

            BPContext context = CallContextAccessor.GetBPContext();

            Common_Unit_OpLogGateway headerGw = new Common_Unit_OpLogGateway();
            Common_Unit_OpLogDetailGateway detailGw = new Common_Unit_OpLogDetailGateway();

            // This builder has no StringBuilder; its text is inserted through string.Format into
            // both statements below.
            WhereQueryBuilder where = new WhereQueryBuilder();

            where.AppendString("AppId", context.AppId, 10);
            where.AppendString("UnitId", context.UnitId, 10);
            where.AppendLike("TargetEntityName", targetEntityNamePrefix, true, 64);

            // The order and the shared filter follow Delete: detail rows whose header matches are
            // removed first, then the headers themselves.
            string sql =
                string.Format("DELETE FROM {0} WHERE (OpLogId IN (SELECT Id FROM {1}{2})) AND (UnitId = @UnitId);", detailGw.TableName, headerGw.TableName, where)
                + Environment.NewLine
                + string.Format("DELETE FROM {0}{1};", headerGw.TableName, where);

            // This is the only shown method that uses the Database passed to the constructor, so
            // an injected instance takes effect here.
            return this.Database.ExecuteCommand(sql, where.Parameters.ToArray());
        }

        /// <summary>
        /// プログラムIDに一致するプログラム名を返します。
        /// プログラムIDに一致するものがなければ、プログラムIDをそのまま返します。
        /// </summary>
        /// <param name="programId">プログラムIDです。</param>
        /// <returns>プログラム名です。</returns>
        public static string FindProgramName(string programId)
        {
            // This is static and needs no instance or database; the whole lookup is delegated to
            // ProgramDictionary.
            return ProgramDictionary.FindProgramName(programId);
        }
    }
}
