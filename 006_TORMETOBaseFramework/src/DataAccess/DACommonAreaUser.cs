/*
 * Reads and writes area-user rows in Common_App_AreaUser, scoped to the AppId taken from the call
 * context, and reads the related data-area user cache. Select and SelectCount build SQL in a
 * StringBuilder that a WhereQueryBuilder writes into, so AppendWherePhrase must run between the
 * select phrase and any trailing ORDER BY or lock clause. The two data-area queries join the cache
 * table with system users and then keep only rows whose data area is in the caller's list, mapping
 * columns by position. Single writes go through a table gateway. Bulk writes reuse one prepared
 * command and then record the written ids in the local sync log.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Data;

using TORMETO.BaseFramework.DB;
using TORMETO.BaseFramework.BusinessComponent;

namespace TORMETO.BaseFramework.DataAccess
{
    /// <summary>
    /// 領域ユーザーのデータアクセス層クラスです。
    /// </summary>
    [ExceptionContext("領域ユーザー", "DAAUS000900", ServerLayerType.DataAccess)]
    [LoggingContext]
    [SessionContext(SessionMode.FullAuto)]
    internal class DACommonAreaUser
        : ContextBoundObject
    {
        #region " Private, Protected, Internal Fields "

        /// <summary>
        /// Subject and Code repeat the subject and the prefix of the exception code given to the
        /// ExceptionContext attribute above.
        /// </summary>
        internal const string Subject = "領域ユーザー";

        internal const string Code = "DAAUS";

        /// <summary>
        /// テーブル名です。
        /// </summary>
        internal const string TableName = "Common_App_AreaUser";

        /// <summary>
        /// 主キーです。
        /// </summary>
        internal const string PrimaryKeyName = "PK_Common_App_AreaUser";

        /// <summary>
        /// ユニークキーです。
        /// </summary>
        internal const string UniqueKeyName = "UK_Common_App_AreaUser";

        /// <summary>
        /// Used by MultipleInsert and MultipleUpdate to build one sync-log criterion per written
        /// row; for example, Id 42 becomes "Id = 42".
        /// </summary>
        private const string CriteriaFormat = "Id = {0}";

        /// <summary>
        /// Only SelectAvailablesInDataAreas executes through this gateway; every other method
        /// creates its own gateway instance.
        /// </summary>
        private readonly Common_App_AreaUserGateway m_Gateway;

        #endregion

        #region " Constructors "

        /// <summary>
        /// データアクセス層クラスのインスタンスを初期化します。
        /// </summary>
        public DACommonAreaUser()
            : this(null)
        {
        }

        /// <summary>
        /// データアクセス層クラスのインスタンスを指定されたテーブル ゲートウェイで初期化します。
        /// </summary>
        /// <param name="gateway">テーブル ゲートウェイ。</param>
        public DACommonAreaUser(Common_App_AreaUserGateway gateway)
        {
            // A null argument, including the one passed by the parameterless constructor, falls
            // back to a default gateway, so m_Gateway is never null.
            m_Gateway = gateway ?? new Common_App_AreaUserGateway();
        }

        #endregion

        #region " Public Methods "

        #region " Select "
        /// <summary>
        /// 指定された条件に基づいて領域ユーザーデータを取得します。
        /// </summary>
        /// <param name="beCondition">検索条件クラス。</param>
        /// <param name="withUpdlock">更新ロックを掛ける場合はtrue、それ以外はfalse。</param>
        /// <returns>検索結果。</returns>
        [MethodException(ExceptionVerbType.Select)]
        [TransactionSupport(TransactionMode.Supported)]
        public virtual List<BECommonAreaUser> Select(BECommonAreaUserCondition beCondition, bool withUpdlock)
        {
            var results = new List<BECommonAreaUser>();

            // A new gateway is used per call, so switching its reader to the local cache at the
            // ByCache check affects only this query.
            var gateway = new Common_App_AreaUserGateway();

            var queryBuilder = new StringBuilder();

            // The where builder appends into the same StringBuilder, so the WHERE text lands
            // wherever the buffer ends when AppendWherePhrase is called, and it collects the
            // parameters used at execution.
            var builder = new WhereQueryBuilder(queryBuilder);

            // A null condition yields false, so the query then reads the main database.
            bool byCache = beCondition?.ByCache == true;
            if (byCache)
            {
                gateway.DatabaseReader = new LocalDatabase();
            }
            queryBuilder.Append(gateway.SelectPhrase);

            // When withUpdlock is true both lock hints are appended. The SQL Server hint follows
            // the select phrase before WHERE, and the PostgreSQL one follows ORDER BY, matching
            // where each dialect puts its lock clause.
            if (withUpdlock)
            {
                queryBuilder.AppendFormat(" {0}", DatabaseFactory.GetLockHintForSqlServer(QueryLockHint.ForUpdate));
            }
            AppendWherePhrase(beCondition, builder);

            // Results are ordered by UserId. byCache is passed on so the ordering expression can
            // depend on which database is read.
            queryBuilder.AppendFormat(" ORDER BY {0}", DatabaseFactory.GetOrderbyColumn("UserId", true, byCache));

            if (withUpdlock)
            {
                queryBuilder.AppendFormat(" {0}", DatabaseFactory.GetLockHintForPostgeSql(QueryLockHint.ForUpdate));
            }

            // The reader is disposed by the using block even if mapping a row throws.
            using (var reader = gateway.ExecuteReader(queryBuilder, builder.Parameters))
            {
                while (reader.Read())
                {
                    var areaUser = new BECommonAreaUser();

                    // LoadFromReader maps by position, so the gateway's select phrase must list
                    // columns in the order that method expects.
                    LoadFromReader(areaUser, reader);

                    results.Add(areaUser);
                }
            }

            // When no row matches, the list is returned empty rather than null.
            return results;
        }

        /// <summary>
        /// 指定された条件に基づいて領域ユーザーデータのレコード数を取得します。
        /// </summary>
        /// <param name="beCondition">検索条件クラス。</param>
        /// <returns>レコード数。</returns>
        [MethodException(ExceptionVerbType.Select)]
        [TransactionSupport(TransactionMode.Supported)]
        public virtual int SelectCount(BECommonAreaUserCondition beCondition)
        {
            var gateway = new Common_App_AreaUserGateway();

            var queryBuilder = new StringBuilder();

            var builder = new WhereQueryBuilder(queryBuilder);

            // Same source switch as Select. This count query takes no lock hint and no ORDER BY.
            if (beCondition?.ByCache == true)
            {
                gateway.DatabaseReader = new LocalDatabase();
            }
            queryBuilder.Append(gateway.SelectCountPhrase);

            AppendWherePhrase(beCondition, builder);

            // This is an unboxing cast, so the scalar must come back as a boxed Int32 for it to
            // succeed.
            return (int)gateway.ExecuteScalar(queryBuilder, builder.Parameters);
        }

        /// <summary>
        /// 指定された条件を WHERE 句に追加します。
        /// </summary>
        /// <param name="beCondition">抽出条件。</param>
        /// <param name="builder">クエリ ビルダー。</param>
        protected void AppendWherePhrase(
            BECommonAreaUserCondition beCondition,
            WhereQueryBuilder builder)
        {
            // The AppId condition is added before the null check, so even a null condition
            // restricts rows to the current application. The 10 matches the AppId parameter length
            // used elsewhere.
            var context = CallContextAccessor.GetBPContext();
            builder.AppendString("AppId", context.AppId, 10);

            // With a null condition the only filter is AppId.
            if (beCondition == null)
            {
                return;
            }

            // The single Id and the Id list are both handed to the builder against the same
            // column.
            builder.Append<int>("Id", beCondition.Id);
            builder.AppendCollection<int>("Id", beCondition.IdList);

            // 90 is the UserId length, the same size declared for that column in the bulk insert
            // and update.
            builder.AppendString("UserId", beCondition.UserId, 90);
            builder.Append<ApplicationCertifyType>("AppCertifyCache", beCondition.AppCertify);
            builder.Append<SystemUserLevel>("AppUserLevelCache", beCondition.AppUserLevel);
            builder.Append<AreaUserStatus>("Status", beCondition.Status);

            // AreaAdminOnly narrows results to ProgramLevel 0. When it is false, no ProgramLevel
            // condition is added.
            if (beCondition.AreaAdminOnly)
            {
                builder.Append<short>("ProgramLevel", 0);
            }
        }

        /// <summary>
        /// 指定された会社の認証アプリケーションに設定することが可能な利用可能領域ユーザーの一覧を取得します。
        /// </summary>
        /// <param name="appId">アプリケーションID。</param>
        /// <param name="allDataAreas">会社の全データ領域一覧。</param>
        /// <param name="cert">認証区分。</param>
        /// <param name="programLevel">プログラム区分。</param>
        /// <returns>入力条件を満たすデータが存在する場合は領域ユーザーデータのコレクション、それ以外の場合は空のコレクション。</returns>
        [MethodException(ExceptionVerbType.Select)]
        [TransactionSupport(TransactionMode.Supported)]
        public virtual List<BECommonAreaUserWithDataArea> SelectAvailablesInDataAreas(
            string appId, IEnumerable<string> allDataAreas, ApplicationCertifyType? cert, short? programLevel)
        {
            var results = new List<BECommonAreaUserWithDataArea>();

            // An empty area list returns an empty result without querying. A null list throws from
            // the LINQ Any call.
            if (!allDataAreas.Any())
            {
                return results;
            }

            var dataAreaUserCache = new Common_App_DataAreaUserCacheGateway();
            var globalSystemUser = new Common_Global_SystemUserGateway();
            var systemUser = new Common_App_SystemUserGateway();

            var queryBuilder = new StringBuilder();

            // @AppId is shared by the join condition and the WHERE clause, so one parameter object
            // serves both.
            var appIdArg =
                DatabaseFactory.CreateParameter("@AppId", DbType.String, 10, appId);
            // StatusCache is fixed at 0, so only rows with cached status 0 are returned.
            var statusCacheArg =
                DatabaseFactory.CreateParameter("@StatusCache", DbType.Int16, (short)0);
            // A null cert is sent as DBNull, which makes "@AppCertifyCache IS NULL" true and
            // disables that filter. Cert 1 instead keeps only rows whose AppCertifyCache is 1. The
            // program level parameter below works the same way.
            var cert16Arg =
                DatabaseFactory.CreateParameter("@AppCertifyCache", DbType.Int16, cert.HasValue ? (short)cert.Value : (object)DBNull.Value);
            var programLevelArg =
                DatabaseFactory.CreateParameter("@ProgramLevelCache", DbType.Int16, programLevel.HasValue ? (object)programLevel.Value : DBNull.Value);

            queryBuilder.Append("SELECT ");
            // Columns are prefixed with AUC to stay unambiguous after the join. Their order must
            // match LoadFromReaderByCache, which expects the data area name at position 0.
            queryBuilder.Append(string.Join(", ", dataAreaUserCache.ColumnList.Select(column => "AUC." + column)));
            queryBuilder.Append($" FROM {dataAreaUserCache.TableName} AS AUC ");
            // The inner join keeps only cache rows whose user is registered in the system user
            // table for this AppId with AccountUse 0 and UserRole 0 or 1.
            queryBuilder.Append($" INNER JOIN {systemUser.TableName} AS SU ON (");
            queryBuilder.Append(" (SU.UserId = AUC.UserId) AND (SU.AppId = @AppId) AND");
            queryBuilder.Append(" (SU.AccountUse = 0) AND (SU.UserRole IN (0, 1))) ");
            queryBuilder.Append(" WHERE ");
            queryBuilder.Append(" (AUC.AppId = @AppId) AND (StatusCache = @StatusCache) AND");
            queryBuilder.Append(" (@AppCertifyCache IS NULL OR AppCertifyCache = @AppCertifyCache) AND");
            queryBuilder.Append(" (@ProgramLevelCache IS NULL OR ProgramLevelCache = @ProgramLevelCache)");

            // This query runs through m_Gateway, so a gateway passed to the constructor executes
            // it.
            using (var reader = m_Gateway.ExecuteReader(queryBuilder, new List<IDbDataParameter> { appIdArg, statusCacheArg, cert16Arg, programLevelArg }))
            {
                while (reader.Read())
                {
                    // Column 0 is read first to decide whether the row is kept at all.
                    string dataAreaName = TableGateway.FromDBString(reader, 0);

                    // Area filtering happens in memory with a linear scan per row. Rows whose area
                    // is not in allDataAreas are read but dropped.
                    if (allDataAreas.Any(d => d == dataAreaName))
                    {
                        var areaUser = new BECommonAreaUserWithDataArea();

                        areaUser.DataArea = dataAreaName;

                        // DataArea is set here because LoadFromReaderByCache reads column 0 but
                        // discards it.
                        LoadFromReaderByCache(areaUser, reader);

                        results.Add(areaUser);
                    }
                }
            }

            return results;
        }

        /// <summary>
        /// 指定された会社の認証アプリケーションに設定することが可能な、
        /// 不足している利用可能領域ユーザーの一覧を取得します。
        /// 利用可能領域ユーザー再登録処理時に追加で登録する領域ユーザーのリストを返します。
        /// </summary>
        /// <param name="appId">アプリケーションID。</param>
        /// <param name="allDataAreas">会社の有効なデータ領域一覧。</param>
        /// <param name="cert">認証区分。</param>
        /// <returns>入力条件を満たすデータが存在する場合は領域ユーザーデータのコレクション、それ以外の場合は空のコレクション。</returns>
        [MethodException(ExceptionVerbType.Select)]
        [TransactionSupport(TransactionMode.Supported)]
        public virtual List<BECommonMissingAreaUser> SelectMissings(string appId, ApplicationCertifyType? cert, List<string> allDataAreas)
        {
            // Unlike SelectAvailablesInDataAreas there is no early return, so an empty area list
            // still runs the query and then returns an empty list.
            var results = new List<BECommonMissingAreaUser>();

            var dataAreaUserCache = new Common_App_DataAreaUserCacheGateway();
            var globalSystemUser = new Common_Global_SystemUserGateway();
            var systemUser = new Common_App_SystemUserGateway();

            var queryBuilder = new StringBuilder();

            // One @AppCertify parameter serves both the subquery and the outer filter. A null cert
            // disables both filters.
            var cert16Arg =
                DatabaseFactory.CreateParameter("@AppCertify", DbType.Int16, cert.HasValue ? (short)cert.Value : (object)DBNull.Value);
            var appIdArg =
                DatabaseFactory.CreateParameter("@AppId", DbType.String, 10, appId);

            queryBuilder.Append("SELECT ");
            queryBuilder.Append(string.Join(", ", dataAreaUserCache.ColumnList.Select(column => "AUC." + column)));
            queryBuilder.Append($" FROM {dataAreaUserCache.TableName} AS AUC ");
            // The subquery lists users already registered for this AppId, joined with global users
            // matching the cert. Cache rows for any other user count as missing. For example, if
            // the cache holds users A and B with the requested cert and only A is registered, only
            // B's rows come back. The outer query filters cache rows by cert but not by AppId.
            queryBuilder.AppendFormat("WHERE UserId NOT IN (SELECT AU.UserId FROM {0} AS AU INNER JOIN {1} AS GU ON ((GU.UserId = AU.UserId) AND (@AppCertify IS NULL OR GU.AppCertify = @AppCertify)) WHERE AU.AppId = @AppId) AND (@AppCertify IS NULL OR AppCertifyCache = @AppCertify)",
                                      systemUser.TableName, globalSystemUser.TableName);

            // Executed through the cache gateway rather than m_Gateway.
            using (var reader = dataAreaUserCache.ExecuteReader(queryBuilder, new List<IDbDataParameter> { cert16Arg, appIdArg }))
            {
                while (reader.Read())
                {
                    string dataAreaName = TableGateway.FromDBString(reader, 0);

                    // Same in-memory area filter as SelectAvailablesInDataAreas.
                    if (allDataAreas.Any(d => d == dataAreaName))
                    {
                        var areaUser = new BECommonMissingAreaUser();

                        areaUser.DataArea = dataAreaName;

                        LoadFromReaderByCache(areaUser, reader);

                        results.Add(areaUser);
                    }
                }
            }

            return results;
        }

        /// <summary>
        /// データソースからデータを読み込みます。
        /// </summary>
        /// <param name="beAreaUser">データを読み込むクラスのインスタンス。</param>
        /// <param name="reader">データソース内のレコードセットを読み取るための DataReader クラス。</param>
        protected void LoadFromReaderByCache(BECommonAreaUser beAreaUser, IDataReader reader)
        {
            // Maps the 14-column cache layout by position: 0 data area, 1 string, 2 UserId, 3 and
            // 4 timestamps, 5 Id, 6 to 10 names, cert, level and program level, 11 string, 12
            // status, 13 update time. The reads whose values are discarded only advance the column
            // index.
            int column = 0;
            TableGateway.FromDBString(reader, column++);
            reader.GetString(column++);
            beAreaUser.UserId = TableGateway.FromDBString(reader, column++);
            reader.GetDateTime(column++);
            reader.GetDateTime(column++);
            beAreaUser.Id = reader.GetInt32(column++);
            beAreaUser.NameCache = TableGateway.FromDBString(reader, column++);
            beAreaUser.ShortNameCache = TableGateway.FromDBString(reader, column++);
            beAreaUser.AppCertifyCache = (ApplicationCertifyType)reader.GetInt16(column++);
            beAreaUser.AppUserLevelCache = (SystemUserLevel)reader.GetInt16(column++);
            beAreaUser.ProgramLevel = reader.GetInt16(column++);
            TableGateway.FromDBString(reader, column++);
            beAreaUser.Status = (AreaUserStatus)reader.GetInt16(column++);
            beAreaUser.UpdateTime = reader.GetDateTime(column++);
        }

        /// <summary>
        /// データソースからデータを読み込みます。
        /// </summary>
        /// <param name="beAreaUser">データを読み込むクラスのインスタンス。</param>
        /// <param name="reader">データソース内のレコードセットを読み取るための DataReader クラス。</param>
        protected void LoadFromReader(BECommonAreaUser beAreaUser, IDataReader reader)
        {
            // Maps the 10-column area-user layout by position; column 1, the AppId, is read and
            // discarded. The order matches the argument order passed to the gateway's Insert.
            int column = 0;
            beAreaUser.Id = reader.GetInt32(column++);
            reader.GetString(column++);
            beAreaUser.UserId = TableGateway.FromDBString(reader, column++);
            beAreaUser.NameCache = TableGateway.FromDBString(reader, column++);
            beAreaUser.ShortNameCache = TableGateway.FromDBString(reader, column++);
            beAreaUser.AppCertifyCache = (ApplicationCertifyType)reader.GetInt16(column++);
            beAreaUser.AppUserLevelCache = (SystemUserLevel)reader.GetInt16(column++);
            beAreaUser.ProgramLevel = reader.GetInt16(column++);
            beAreaUser.Status = (AreaUserStatus)reader.GetInt16(column++);
            beAreaUser.UpdateTime = reader.GetDateTime(column++);
        }
        #endregion

        #region " Insert "
        /// <summary>
        /// 領域ユーザーデータの保存を行います。
        /// </summary>
        /// <param name="beAreaUser">保存する領域ユーザークラスのインスタンス。</param>
        /// <returns>影響を受けた行数。</returns>
        [MethodException(ExceptionVerbType.Insert)]
        [TransactionSupport(TransactionMode.Supported)]
        public virtual int Insert(BECommonAreaUser beAreaUser)
        {
            var bizContext = CallContextAccessor.GetBPContext();
            var dataAccess = new Common_App_AreaUserGateway();

            // Sync type is set before the write, and the new Id and UpdateTime are written back to
            // the caller's instance.
            var sessionIdGenerator = new DAIdGenerator();
            dataAccess.SyncType = DataSyncType.ReadOnly;
            beAreaUser.Id = sessionIdGenerator.New(dataAccess.TableName);
            beAreaUser.UpdateTime = DateTime.Now;

            // AppId comes from the call context, not from the entity, so rows are always written
            // under the current application.
            return dataAccess.Insert(
                                    beAreaUser.Id,
                                    bizContext.AppId,
                                    beAreaUser.UserId,
                                    beAreaUser.NameCache,
                                    beAreaUser.ShortNameCache,
                                    (short)beAreaUser.AppCertifyCache,
                                    (short)beAreaUser.AppUserLevelCache,
                                    beAreaUser.ProgramLevel,
                                    (short)beAreaUser.Status,
                                    beAreaUser.UpdateTime
                                    );
        }

        /// <summary>
        /// 指定された領域ユーザーデータのコレクションを一括追加します。
        /// </summary>
        /// <param name="beAreaUsers">領域ユーザークラスのインスタンスのコレクション。</param>
        /// <returns>影響を受けた行数。</returns>
        [MethodException(ExceptionVerbType.Insert)]
        [TransactionSupport(TransactionMode.Supported)]
        public virtual int MultipleInsert(IEnumerable<BECommonAreaUser> beAreaUsers)
        {
            var bizContext = CallContextAccessor.GetBPContext();
            var database = new Database();
            var sessionIdGenerator = new DAIdGenerator();
            var gateway = new Common_App_AreaUserGateway();
            var commandBuilder = new InsertCommandBuilder(gateway.TableName);

            var criteriaList = new List<string>();

            int rowsAffected = 0;

            // Reserves a block of ids sized to the item count, then hands them out consecutively;
            // a returned 100 with 3 users gives 100, 101, 102. Count() and the foreach each
            // enumerate beAreaUsers, so the sequence must yield the same items both times.
            int id = sessionIdGenerator.NewInCurrentSession(gateway.TableName, beAreaUsers.Count());

            // The column order here fixes the parameter order, which the array filled in the loop
            // must follow index for index.
            commandBuilder.Append("Id", DbType.Int32);
            commandBuilder.Append("AppId", DbType.String, 10);
            commandBuilder.Append("UserId", DbType.String, 90);
            commandBuilder.Append("NameCache", DbType.String, 50);
            commandBuilder.Append("ShortNameCache", DbType.String, 6);
            commandBuilder.Append("AppCertifyCache", DbType.Int16);
            commandBuilder.Append("AppUserLevelCache", DbType.Int16);
            commandBuilder.Append("ProgramLevel", DbType.Int16);
            commandBuilder.Append("Status", DbType.Int16);
            commandBuilder.Append("UpdateTime", DbType.DateTime);
            // The command is prepared once and executed once per row.
            database.CreatePreparedCommand(commandBuilder.ToString(), commandBuilder.GetParameterArray());

            try
            {
            foreach (BECommonAreaUser beAreaUser in beAreaUsers)
            {
                // Ten slots, one per column declared above.
                var parameters = new object[10];

                // Ids and timestamps are written back to each caller instance. Each row gets its
                // own DateTime.Now.
                beAreaUser.Id = id++;
                beAreaUser.UpdateTime = DateTime.Now;

                parameters[0] = beAreaUser.Id;
                parameters[1] = bizContext.AppId;
                parameters[2] = TableGateway.ToDBString(beAreaUser.UserId);
                parameters[3] = TableGateway.ToDBString(beAreaUser.NameCache);
                parameters[4] = TableGateway.ToDBString(beAreaUser.ShortNameCache);
                parameters[5] = (short)beAreaUser.AppCertifyCache;
                parameters[6] = (short)beAreaUser.AppUserLevelCache;
                parameters[7] = beAreaUser.ProgramLevel;
                parameters[8] = (short)beAreaUser.Status;
                parameters[9] = beAreaUser.UpdateTime;

                database.ExecutePreparedCommand(parameters);

                // Counts executions, not rows reported by the database.
                rowsAffected++;

                criteriaList.Add(string.Format(CriteriaFormat, beAreaUser.Id));
            }
            }
            finally
            {
                // The prepared command is cleared even when a row fails. The exception then
                // propagates past the sync-log step, so no log is written for that call.
                database.ClearPreparedCommand();
            }

            // An empty input writes no log and returns 0. Otherwise one log call records every
            // inserted id.
            if (criteriaList.Any())
            {
                var localDatabase = new LocalDatabase();

                localDatabase.WriteSyncLog(gateway.TableName, SyncCommandType.Insert, criteriaList);
            }

            return rowsAffected;
        }
        #endregion

        #region " Update "
        /// <summary>
        /// 領域ユーザーデータの更新を行います。
        /// </summary>
        /// <param name="beAreaUser">更新する領域ユーザークラスのインスタンス。</param>
        /// <returns>影響を受けた行数。</returns>
        [MethodException(ExceptionVerbType.Update)]
        [TransactionSupport(TransactionMode.Supported)]
        public virtual int Update(BECommonAreaUser beAreaUser)
        {
            var bizContext = CallContextAccessor.GetBPContext();
            var dataAccess = new Common_App_AreaUserGateway();

            var sessionIdGenerator = new DAIdGenerator();
            dataAccess.SyncType = DataSyncType.ReadOnly;
            // Only UpdateTime is changed on the caller's instance; Id and AppId identify the row
            // to update.
            beAreaUser.UpdateTime = DateTime.Now;

            return dataAccess.Update(
                                    beAreaUser.Id,
                                    bizContext.AppId,
                                    beAreaUser.UserId,
                                    beAreaUser.NameCache,
                                    beAreaUser.ShortNameCache,
                                    (short)beAreaUser.AppCertifyCache,
                                    (short)beAreaUser.AppUserLevelCache,
                                    beAreaUser.ProgramLevel,
                                    (short)beAreaUser.Status,
                                    beAreaUser.UpdateTime
                                    );

        }

        /// <summary>
        /// 指定された領域ユーザークラスのコレクションを一括更新します。
        /// </summary>
        /// <param name="beAreaUsers">更新する領域ユーザークラスのインスタンスのコレクション。</param>
        /// <returns>影響を受けた行数。</returns>
        [MethodException(ExceptionVerbType.Update)]
        [TransactionSupport(TransactionMode.Supported)]
        public virtual int MultipleUpdate(IEnumerable<BECommonAreaUser> beAreaUsers)
        {
            var bizContext = CallContextAccessor.GetBPContext();
            var database = new Database();
            var gateway = new Common_App_AreaUserGateway();
            var commandBuilder = new UpdateCommandBuilder(gateway.TableName);

            // The where builder shares the update builder's buffer and parameter list, so WHERE
            // parameters follow the SET parameters.
            var whereBuilder = new WhereQueryBuilder(commandBuilder.Buffer, commandBuilder.Parameters);

            var criteriaList = new List<string>();

            int rowsAffected = 0;

            commandBuilder.Append("UserId", DbType.String, 90);
            commandBuilder.Append("NameCache", DbType.String, 50);
            commandBuilder.Append("ShortNameCache", DbType.String, 6);
            commandBuilder.Append("AppCertifyCache", DbType.Int16);
            commandBuilder.Append("AppUserLevelCache", DbType.Int16);
            commandBuilder.Append("ProgramLevel", DbType.Int16);
            commandBuilder.Append("Status", DbType.Int16);
            commandBuilder.Append("UpdateTime", DbType.DateTime);

            // Appended after the eight SET columns, which is why Id and AppId sit at indexes 8 and
            // 9 of the parameter array.
            whereBuilder.Append("Id", DbType.Int32);
            whereBuilder.Append("AppId", DbType.String, 10);
            database.CreatePreparedCommand(commandBuilder.ToString(), commandBuilder.GetParameterArray());

            try
            {
                foreach (BECommonAreaUser beAreaUser in beAreaUsers)
                {
                    // Ten slots: eight SET values followed by the two WHERE keys.
                    var commandParameters = new object[10];

                    beAreaUser.UpdateTime = DateTime.Now;

                    commandParameters[0] = TableGateway.ToDBString(beAreaUser.UserId);
                    commandParameters[1] = TableGateway.ToDBString(beAreaUser.NameCache);
                    commandParameters[2] = TableGateway.ToDBString(beAreaUser.ShortNameCache);
                    commandParameters[3] = (short)beAreaUser.AppCertifyCache;
                    commandParameters[4] = (short)beAreaUser.AppUserLevelCache;
                    commandParameters[5] = beAreaUser.ProgramLevel;
                    commandParameters[6] = (short)beAreaUser.Status;
                    commandParameters[7] = beAreaUser.UpdateTime;
                    commandParameters[8] = beAreaUser.Id;
                    commandParameters[9] = bizContext.AppId;

                    database.ExecutePreparedCommand(commandParameters);

                    // Counts each execution, even one whose Id matched no row.
                    rowsAffected++;

                    criteriaList.Add(string.Format(CriteriaFormat, beAreaUser.Id));
                }
            }
            finally
            {
                // Cleared on both success and failure. A failure skips the sync log for the rows
                // already updated in this call.
                database.ClearPreparedCommand();
            }

            if (criteriaList.Any())
            {
                var localDatabase = new LocalDatabase();

                localDatabase.WriteSyncLog(gateway.TableName, SyncCommandType.Update, criteriaList);
            }

            return rowsAffected;
        }
        #endregion

        #region " Delete "
        /// <summary>
        /// 指定された領域ユーザーデータの削除を行います。
        /// </summary>
        /// <param name="beAreaUser">削除する領域ユーザークラスのインスタンス。</param>
        /// <returns>影響を受けた行数。</returns>
        [MethodException(ExceptionVerbType.Delete)]
        [TransactionSupport(TransactionMode.Supported)]
        public virtual int Delete(BECommonAreaUser beAreaUser)
        {
            var dataAccess = new Common_App_AreaUserGateway();
            dataAccess.SyncType = DataSyncType.ReadOnly;

            // The row is identified by Id alone; AppId is not checked here.
            return dataAccess.Delete(beAreaUser.Id);
        }

        /// <summary>
        /// 格納されている全ての領域ユーザーデータの削除を行います。
        /// </summary>
        /// <returns>影響を受けた行数。</returns>
        [MethodException(ExceptionVerbType.Delete)]
        [TransactionSupport(TransactionMode.Supported)]
        public virtual int DeleteAll()
        {
            var bizContext = CallContextAccessor.GetBPContext();
            var database = new Database();
            var dataAccess = new Common_App_AreaUserGateway();
            var appIdArgument = new List<IDbDataParameter>();

            dataAccess.SyncType = DataSyncType.ReadOnly;
            // Deletes every row of the current AppId, not the whole table, by executing directly
            // through Database.
            string query = string.Format("DELETE FROM {0} WHERE (AppId = @AppId)", dataAccess.TableName);
            appIdArgument.Add(DatabaseFactory.CreateParameter("@AppId", DbType.String, 10, bizContext.AppId));

            return database.ExecuteCommand(query, appIdArgument.ToArray());
        }
        #endregion

        #region " CreateBCPlugIn "
        /// <summary>
        /// 業務コンポーネントPlugInを作成する。
        /// </summary>
        /// <returns>領域ユーザー業務コンポーネントPlugIn。</returns>
        public static IBCAppAreaUserPlugin CreateBCAppAreaUser()
        {
            //業務コンポーネント一覧から取得
            var bcPlugin = BCPluginDictionary.FindBCPlugin("BCAppAreaUser");

            // A plugin not registered in the dictionary yields null.
            if (bcPlugin == null)
            {
                return null;
            }

            // The as cast also yields null when the created object does not implement the
            // interface, so callers must handle null in both cases.
            var plugIn = Tool.CreateObject(bcPlugin.AssemblyName, bcPlugin.TypeName) as IBCAppAreaUserPlugin;

            return plugIn;
        }
        #endregion

        #region " Synchronize "
        /// <summary>
        /// 領域ユーザーテーブルをキャッシュDBに同期します。
        /// </summary>
        /// <returns>影響を受けた行数。</returns>
        [MethodException(ExceptionVerbType.SyncCache)]
        [TransactionSupport(TransactionMode.NotSupported)]
        public virtual int Synchronize()
        {
            var localDatabase = new LocalDatabase();
            var gateway = new Common_App_AreaUserGateway();

            // Copies the area-user table to the local cache database using the ReadOnly sync type.
            return localDatabase.Synchronize(DataSyncType.ReadOnly, gateway.TableName);
        }
        #endregion

        #region " CreateBCPlugIn for Missing Users "
        /// <summary>
        /// 業務コンポーネントPlugInを作成する。
        /// </summary>
        /// <returns>領域ユーザー業務コンポーネントPlugIn。</returns>
        public static IBCAppAreaUserMissingPlugin CreateBCAppAreaUserMissing()
        {
            //業務コンポーネント一覧から取得
            var bcPlugin = BCPluginDictionary.FindBCPlugin("BCAppAreaUserMissing");

            // Returns null when no plugin is registered under this key.
            if (bcPlugin == null)
            {
                return null;
            }

            // Null also results when the created type does not implement the missing-user plugin
            // interface.
            var plugIn = Tool.CreateObject(bcPlugin.AssemblyName, bcPlugin.TypeName) as IBCAppAreaUserMissingPlugin;

            return plugIn;
        }
        #endregion

        #region " CreateBCPlugIn for Copying an Area User "
        /// <summary>
        /// 業務コンポーネントPlugInを作成する。
        /// </summary>
        /// <returns>領域ユーザー業務コンポーネントPlugIn。</returns>
        public static IBCAppAreaUserCopyPlugin CreateBCAppAreaUserCopy()
        {
            //業務コンポーネント一覧から取得
            var bcPlugin = BCPluginDictionary.FindBCPlugin("BCAppAreaUserCopy");

            // Returns null when no plugin is registered under this key.
            if (bcPlugin == null)
            {
                return null;
            }

            // Null also results when the created type does not implement the copy plugin
            // interface.
            var plugIn = Tool.CreateObject(bcPlugin.AssemblyName, bcPlugin.TypeName) as IBCAppAreaUserCopyPlugin;

            return plugIn;
        }
        #endregion

        #region " Delete Relational Records "
        /// <summary>
        /// 領域ユーザーに関連する下位情報を削除する。
        /// 削除対象は(ユーザー別プロファイル/ユーザー排他ロックテーブル)限定。
        /// 存在しないテーブルは削除対象外とする。
        /// </summary>
        /// <param name="appId">アプリケーションID。</param>
        /// <param name="userId">削除対象になる領域ユーザーのユーザーID。</param>
        [MethodException(ExceptionVerbType.Delete)]
        [TransactionSupport(TransactionMode.Supported)]
        public virtual void DeleteRelationalRecords(string appId, string userId)
        {
            var db = new Database();
            // The lambda builds fresh parameter objects for each table, so no parameter instance
            // is shared between commands. It removes only rows matching both appId and userId.
            var deleteByTableName = new Action<string>(tableName =>
            {
                var appIdParameter = DatabaseFactory.CreateParameter("@AppId",
                    DbType.String, 10, appId);
                var userIdParameter = DatabaseFactory.CreateParameter("@UserId",
                    DbType.String, 90, userId);
                var command = string.Format(
                    "DELETE FROM {0} WHERE AppId = @AppId AND UserId = @UserId", tableName);
                db.ExecuteCommand(command, appIdParameter, userIdParameter);
            });

            // 削除対象テーブル (領域ユーザー以外)
            var tableArray = new[]
            {
                new Common_App_UserProfileGateway().TableName,
                new Common_Unit_ExclusiveRecordGateway().TableName,
            };
            // テーブルが存在する場合のみ削除する
            var manager = DADatabaseManagerFactory.Instance.CreateDADatabaseManager();
            // User profiles are processed first, then exclusive records. The area-user row itself
            // is not deleted here.
            foreach (var name in tableArray)
            {
                // A table that does not exist in the database is skipped without error.
                if (manager.ExistTable(name))
                {
                    deleteByTableName(name);
                }
            }
        }
        #endregion

        #endregion
    }
}
