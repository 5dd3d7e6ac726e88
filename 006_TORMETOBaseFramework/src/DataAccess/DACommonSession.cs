/*
 * Reads and writes log-on session rows and log-on cookie rows, and filters the data areas a user
 * may open. Each public method builds its own table gateway and composes SQL in a StringBuilder,
 * using a WhereQueryBuilder that writes conditions and parameters into the same buffer, then runs
 * it once; no state is kept between calls. Entities are mapped to and from rows by column
 * position. Guids are stored as 16-byte arrays for ids and as text for UserIdBranch. Insert and
 * update methods stamp timestamps on the caller's entity before writing, and the lookups by id or
 * cookie value request row locks for the transaction that runs them.
 */
using System;
using TORMETO.BaseFramework.DB;
using TORMETO.BaseFramework.BusinessComponent;
using System.Data;
using System.Collections.Generic;
using System.Text;
using System.Linq;


namespace TORMETO.BaseFramework.DataAccess
{
    /// <summary>
    /// セッション管理データクラス
    /// </summary>
    [ExceptionContext("セッション", "DASES000900", ServerLayerType.DataAccess)]
    [LoggingContext]
    [SessionContext(SessionMode.FullAuto)]
    internal class DACommonSession : ContextBoundObject
    {
        #region Constants

        /// <summary>
        /// Subject and Code repeat the first argument of the ExceptionContext attribute and the
        /// prefix of its code DASES000900.
        /// </summary>
        internal const string Subject = "セッション";
        internal const string Code = "DASES";
        internal const string TableName = "Common_App_LogOnInfo";
        internal const string PrimaryKeyName = "PK_Common_App_LogOnInfo";
        internal const string UniqueKeyName = "UK_Common_App_LogOnInfo";
        internal const string ForeignKeyName_SystemUser = "FK_LogOnInfo_SystemUser";
        internal const string ForeignKeyName_DataAreaInfo = "FK_LogOnInfo_DataAreaInfo";

        #endregion

        /// <summary>
        /// Returns the data area names that the cache table marks Available for the given user and
        /// for the app taken from the call context's BPContext (not from a parameter), keeping only
        /// names that also occur in allDataAreas. Order follows the reader, and a name the query
        /// returns twice is added twice; a null allDataAreas throws from Any as soon as one row is
        /// read. Example: the cache holds A and C as Available and allDataAreas is [A, B], so the
        /// result is [A].
        /// </summary>
        [MethodException(ExceptionVerbType.Select)]
        [TransactionSupport(TransactionMode.Supported)]
        public virtual List<string> SelectAvailables(string userId, List<string> allDataAreas)
        {
            var result = new List<string>();
            var gateway = new Common_App_DataAreaUserCacheGateway();
            var appId = CallContextAccessor.GetBPContext().AppId;

            var sql = new StringBuilder();
            sql.Append("SELECT DataAreaName ");
            sql.Append("FROM " + gateway.TableName + " ");
            var builder = new WhereQueryBuilder(sql);
            // Widths 10 and 90 are the parameter sizes for AppId and UserId, the same sizes used
            // for these columns throughout this class.
            builder.AppendString("AppId", appId, 10);
            builder.AppendString("UserId", userId, 90);
            builder.Append<AreaUserStatus>("StatusCache", AreaUserStatus.Available);
            using (var reader = gateway.ExecuteReader(sql, builder.Parameters))
            {
                while (reader.Read())
                {
                    // Column 0 is DataAreaName, the only column in the SELECT above.
                    var dataAreaName = TableGateway.FromDBString(reader, 0);
                    if (allDataAreas.Any(d => d == dataAreaName))
                    {
                        result.Add(dataAreaName);
                    }
                }
            }
            return result;
        }

        /// <summary>
        /// Reads one log-on row by its id under an update lock, so the row stays locked until the
        /// transaction running this query ends; returns null when no row matches.
        /// </summary>
        [MethodException(ExceptionVerbType.Select)]
        [TransactionSupportAttribute(TransactionMode.Supported)]
        public virtual BECommonLogOnInfo SelectById(Guid logOnId)
        {
            BECommonLogOnInfo beLogOnInfo = null;
            var gateway = new Common_App_LogOnInfoGateway();
            //
            StringBuilder sql = new StringBuilder();
            WhereQueryBuilder builder = new WhereQueryBuilder(sql);
            //
            sql.Append(gateway.SelectPhrase);
            // Each lock hint sits where its database expects it: a SQL Server table hint right
            // after the FROM phrase and before the where condition the builder writes into the
            // same buffer, and a PostgreSQL FOR UPDATE clause after that condition. Moving either
            // append across the builder call would misplace the hint.
            sql.AppendFormat(" {0}", DatabaseFactory.GetLockHintForSqlServer(QueryLockHint.ForUpdate));	// ロック要求
            // The id is matched in its 16-byte Guid.ToByteArray form, the same form Insert writes
            // and CreateFromReader reads back.
            builder.AppendBytes("Id", logOnId.ToByteArray(), 16);
            sql.AppendFormat(" {0}", DatabaseFactory.GetLockHintForPostgeSql(QueryLockHint.ForUpdate));	// ロック要求
            //
            using (IDataReader reader = gateway.ExecuteReader(sql, builder.Parameters))
            {
                if (reader.Read())
                {
                    beLogOnInfo = CreateFromReader(reader);
                }
            }
            return beLogOnInfo;
        }

        /// <summary>
        /// Lists every log-on row for an app and data area, with no user or client-type filter; an
        /// empty list means no session in that area.
        /// </summary>
        [MethodException(ExceptionVerbType.Select)]
        [TransactionSupportAttribute(TransactionMode.Supported)]
        public virtual List<BECommonLogOnInfo> Select(string appId, string dataArea)
        {
            List<BECommonLogOnInfo> beLogOnInfoList = new List<BECommonLogOnInfo>();
            //
            Common_App_LogOnInfoGateway gateway = new Common_App_LogOnInfoGateway();
            //
            StringBuilder sql = new StringBuilder();
            WhereQueryBuilder builder = new WhereQueryBuilder(sql);
            //
            sql.Append(gateway.SelectPhrase);
            //
            this.AppendWherePhrase(appId, null, dataArea, null, builder);
            //
            using (IDataReader reader = gateway.ExecuteReader(sql, builder.Parameters))
            {
                while (reader.Read())
                {
                    BECommonLogOnInfo beLogOnInfo = CreateFromReader(reader);
                    beLogOnInfoList.Add(beLogOnInfo);
                }
            }
            return beLogOnInfoList;
        }

        /// <summary>
        /// Finds a session of the user whose client type is Client, Client64 or WebClient. If
        /// several rows match, only the first one the reader returns is used, and null means none
        /// matched.
        /// </summary>
        [MethodException(ExceptionVerbType.Select)]
        [TransactionSupportAttribute(TransactionMode.Supported)]
        public virtual BECommonLogOnInfo SelectByUserIdInteractive(string appId, string userId)
        {
            BECommonLogOnInfo beLogOnInfo = null;
            //
            Common_App_LogOnInfoGateway gateway = new Common_App_LogOnInfoGateway();
            //
            StringBuilder sql = new StringBuilder();
            WhereQueryBuilder builder = new WhereQueryBuilder(sql);
            //
            sql.Append(gateway.SelectPhrase);
            //
            this.AppendWherePhrase(appId, userId, null, InteractiveClientTypes, builder);
            //
            using (IDataReader reader = gateway.ExecuteReader(sql, builder.Parameters))
            {
                if (reader.Read())
                {
                    beLogOnInfo = this.CreateFromReader(reader);
                }
            }
            return beLogOnInfo;
        }

        /// <summary>
        /// Maps one row into a BECommonLogOnInfo by position, so the index sequence must follow the
        /// column order of gateway.SelectPhrase exactly; adding or reordering a column there shifts
        /// every field after it.
        /// </summary>
        protected BECommonLogOnInfo CreateFromReader(IDataReader reader)
        {
            BECommonLogOnInfo beLogOnInfo = new BECommonLogOnInfo();
            //
            int index = 0;
            //
            beLogOnInfo.LogOnId = new Guid(TableGateway.FromDBBytes(reader, index++));
            beLogOnInfo.UnitId = TableGateway.FromDBString(reader, index++);
            beLogOnInfo.AppId = TableGateway.FromDBString(reader, index++);
            beLogOnInfo.AppAlias = TableGateway.FromDBString(reader, index++);
            beLogOnInfo.UserId = TableGateway.FromDBString(reader, index++);
            beLogOnInfo.DataArea = TableGateway.FromDBString(reader, index++);
            beLogOnInfo.ComputerName = TableGateway.FromDBString(reader, index++);
            // ClientType is stored as a 16-bit integer and cast back to the enum; Insert and
            // Update write it with an Int16 cast.
            beLogOnInfo.ClientType = (LogOnClientType)reader.GetInt16(index++);
            beLogOnInfo.UpdateTime = reader.GetDateTime(index++);
            // Unlike LogOnId, UserIdBranch is stored as text and parsed with new Guid(string),
            // matching the ToString() form written by Insert and Update.
            beLogOnInfo.UserIdBranch = new Guid(TableGateway.FromDBString(reader, index++));
            beLogOnInfo.LastAccessTime = reader.GetDateTime(index++);
            //
            return beLogOnInfo;
        }

        /// <summary>
        /// Counts the user's interactive sessions for the app under the same conditions
        /// SelectByUserIdInteractive uses, but without reading any row.
        /// </summary>
        [MethodException(ExceptionVerbType.Select)]
        [TransactionSupportAttribute(TransactionMode.Supported)]
        public virtual int SelectCountInteractive(string appId, string userId)
        {
            Common_App_LogOnInfoGateway gateway = new Common_App_LogOnInfoGateway();
            //
            StringBuilder sql = new StringBuilder();
            WhereQueryBuilder builder = new WhereQueryBuilder(sql);
            //
            sql.Append(gateway.SelectCountPhrase);
            //
            this.AppendWherePhrase(appId, userId, null, DACommonSession.InteractiveClientTypes, builder);
            //
            return (int)gateway.ExecuteScalar(sql, builder.Parameters);
        }

        /// <summary>
        /// Adds the shared where conditions. Widths 10, 90 and 20 are the parameter sizes for
        /// AppId, UserId and DataArea.
        /// </summary>
        protected void AppendWherePhrase(string appId, string userId, string dataArea, LogOnClientType[] clientTypes,
            WhereQueryBuilder builder)
        {
            builder.AppendString("AppId", appId, 10);
            builder.AppendString("UserId", userId, 90);
            builder.AppendString("DataArea", dataArea, 20);
            // A null or empty array adds no ClientType condition, so every client type then
            // matches rather than none.
            if (clientTypes != null && 0 < clientTypes.Length)
            {
                builder.AppendCollection("ClientType", clientTypes.ToList());
            }
        }

        /// <summary>
        /// Assigns a new LogOnId and stamps both UpdateTime and LastAccessTime on the caller's
        /// object before writing, so after the call the caller holds the generated id. Returns the
        /// gateway's insert result.
        /// </summary>
        [MethodException(ExceptionVerbType.Insert)]
        [TransactionSupportAttribute(TransactionMode.Supported)]
        public virtual int Insert(BECommonLogOnInfo beLogOnInfo)
        {
            Common_App_LogOnInfoGateway gateway = new Common_App_LogOnInfoGateway();
            //
            // 管理フィールドを設定します
            //
            beLogOnInfo.LogOnId = Guid.NewGuid();
            // UpdateTime and LastAccessTime come from two separate DateTime.Now reads.
            beLogOnInfo.UpdateTime = DateTime.Now;
            beLogOnInfo.LastAccessTime = DateTime.Now;
            //
            return gateway.Insert(
                beLogOnInfo.LogOnId.ToByteArray(),
                beLogOnInfo.UnitId,
                beLogOnInfo.AppId,
                TableGateway.ToDBString(beLogOnInfo.AppAlias),
                beLogOnInfo.UserId,
                beLogOnInfo.DataArea,
                beLogOnInfo.ComputerName,
                (Int16)beLogOnInfo.ClientType,
                beLogOnInfo.UpdateTime,
                beLogOnInfo.UserIdBranch.ToString(),
                beLogOnInfo.LastAccessTime);
        }

        /// <summary>
        /// Writes every column from the entity and refreshes only UpdateTime; LastAccessTime is
        /// written back exactly as the entity holds it.
        /// </summary>
        [MethodException(ExceptionVerbType.Update)]
        [TransactionSupportAttribute(TransactionMode.Supported)]
        public virtual int Update(BECommonLogOnInfo beLogOnInfo)
        {
            Common_App_LogOnInfoGateway gateway = new Common_App_LogOnInfoGateway();
            //
            // 更新日時を設定します
            //
            beLogOnInfo.UpdateTime = DateTime.Now;
            //
            return gateway.Update(
                beLogOnInfo.LogOnId.ToByteArray(),
                beLogOnInfo.UnitId,
                beLogOnInfo.AppId,
                TableGateway.ToDBString(beLogOnInfo.AppAlias),
                beLogOnInfo.UserId,
                beLogOnInfo.DataArea,
                beLogOnInfo.ComputerName,
                (Int16)beLogOnInfo.ClientType,
                beLogOnInfo.UpdateTime,
                beLogOnInfo.UserIdBranch.ToString(),
                beLogOnInfo.LastAccessTime);
        }

        /// <summary>
        /// Changes only DataArea and UpdateTime of one session. The update builder and the where
        /// builder share one buffer and parameter list, so the SET columns are appended first and
        /// the Id condition after them.
        /// </summary>
        [MethodException(ExceptionVerbType.Update)]
        [TransactionSupportAttribute(TransactionMode.Supported)]
        public virtual int UpdateDataArea(Guid logOnId, string dataArea)
        {
            Common_App_LogOnInfoGateway gateway = new Common_App_LogOnInfoGateway();
            //
            UpdateCommandBuilder builder = new UpdateCommandBuilder(gateway.TableName);
            //
            WhereQueryBuilder wBuilder = new WhereQueryBuilder(builder.Buffer, builder.Parameters);
            //
            builder.AppendString("DataArea", dataArea, 20);
            // UpdateTime is set from the current time here rather than from any entity.
            builder.Append("UpdateTime", DateTime.Now);
            wBuilder.AppendBytes("Id", logOnId.ToByteArray(), 16);
            //
            return gateway.ExecuteCommand(builder.Buffer, builder.Parameters);
        }

        /// <summary>
        /// Refreshes only LastAccessTime; UpdateTime is left as it is.
        /// </summary>
        [MethodException(ExceptionVerbType.Update)]
        [TransactionSupportAttribute(TransactionMode.Supported)]
        public virtual int UpdateLastAccessTime(Guid logOnId)
        {
            Common_App_LogOnInfoGateway gateway = new Common_App_LogOnInfoGateway();
            //
            UpdateCommandBuilder builder = new UpdateCommandBuilder(gateway.TableName);
            //
            WhereQueryBuilder wBuilder = new WhereQueryBuilder(builder.Buffer, builder.Parameters);
            //
            builder.Append("LastAccessTime", DateTime.Now);
            // The where condition is appended after the SET column into the shared buffer, as in
            // UpdateDataArea.
            wBuilder.AppendBytes("Id", logOnId.ToByteArray(), 16);
            //
            return gateway.ExecuteCommand(builder.Buffer, builder.Parameters);
        }

        /// <summary>
        /// Deletes the session row by its 16-byte id and returns the gateway's result.
        /// </summary>
        [MethodException(ExceptionVerbType.Delete)]
        [TransactionSupportAttribute(TransactionMode.Supported)]
        public virtual int Delete(Guid logOnId)
        {
            Common_App_LogOnInfoGateway gateway = new Common_App_LogOnInfoGateway();
            //
            return gateway.Delete(logOnId.ToByteArray());
        }

        /// <summary>
        /// Reads the cookie row for an app and certificate cookie value under an update lock, with
        /// the hints placed as in SelectById; returns null when none matches. 16 is the CertCookie
        /// parameter size.
        /// </summary>
        [MethodException(ExceptionVerbType.Select)]
        [TransactionSupportAttribute(TransactionMode.Supported)]
        public virtual BECommonLogOnCookie SelectCookie(string appId, string certCookie)
        {
            BECommonLogOnCookie beLogOnCookie = null;
            //
            Common_App_LogOnCookieGateway gateway = new Common_App_LogOnCookieGateway();
            //
            StringBuilder sql = new StringBuilder();
            WhereQueryBuilder builder = new WhereQueryBuilder(sql);
            //
            sql.Append(gateway.SelectPhrase);
            sql.AppendFormat(" {0}", DatabaseFactory.GetLockHintForSqlServer(QueryLockHint.ForUpdate));	// ロック要求
            builder.AppendString("AppId", appId, 10);
            builder.AppendString("CertCookie", certCookie, 16);
            sql.AppendFormat(" {0}", DatabaseFactory.GetLockHintForPostgeSql(QueryLockHint.ForUpdate));	// ロック要求
            //
            using (IDataReader reader = gateway.ExecuteReader(sql, builder.Parameters))
            {
                if (reader.Read())
                {
                    beLogOnCookie = this.CreateCookieFromReader(reader);
                }
            }
            return beLogOnCookie;
        }

        /// <summary>
        /// Works like the other overload but is keyed by web application URI and client, whose
        /// widths 128 and 63 are also used by DeleteWebAppCookie.
        /// </summary>
        [MethodException(ExceptionVerbType.Select)]
        [TransactionSupportAttribute(TransactionMode.Supported)]
        public virtual BECommonLogOnCookie SelectCookie(string appId, string webAppUri, string webAppClient)
        {
            BECommonLogOnCookie beLogOnCookie = null;
            //
            Common_App_LogOnCookieGateway gateway = new Common_App_LogOnCookieGateway();
            //
            StringBuilder sql = new StringBuilder();
            WhereQueryBuilder builder = new WhereQueryBuilder(sql);
            //
            sql.Append(gateway.SelectPhrase);
            sql.AppendFormat(" {0}", DatabaseFactory.GetLockHintForSqlServer(QueryLockHint.ForUpdate));	// ロック要求
            builder.AppendString("AppId", appId, 10);
            builder.AppendString("WebAppUri", webAppUri, 128);
            builder.AppendString("WebAppClient", webAppClient, 63);
            sql.AppendFormat(" {0}", DatabaseFactory.GetLockHintForPostgeSql(QueryLockHint.ForUpdate));	// ロック要求
            //
            using (IDataReader reader = gateway.ExecuteReader(sql, builder.Parameters))
            {
                if (reader.Read())
                {
                    beLogOnCookie = this.CreateCookieFromReader(reader);
                }
            }
            return beLogOnCookie;
        }

        /// <summary>
        /// Maps a cookie row by position, so the order must match gateway.SelectPhrase; LogOnId is
        /// rebuilt from its 16-byte form as in CreateFromReader.
        /// </summary>
        protected BECommonLogOnCookie CreateCookieFromReader(IDataReader reader)
        {
            BECommonLogOnCookie beLogOnCookie = new BECommonLogOnCookie();
            //
            int index = 0;
            //
            beLogOnCookie.AppId = TableGateway.FromDBString(reader, index++);
            beLogOnCookie.WebAppUri = TableGateway.FromDBString(reader, index++);
            beLogOnCookie.WebAppClient = TableGateway.FromDBString(reader, index++);
            beLogOnCookie.WebAppName = TableGateway.FromDBString(reader, index++);
            beLogOnCookie.CertCookie = TableGateway.FromDBString(reader, index++);
            beLogOnCookie.UserId = TableGateway.FromDBString(reader, index++);
            beLogOnCookie.LogOnId = new Guid(TableGateway.FromDBBytes(reader, index++));
            beLogOnCookie.CreateTime = reader.GetDateTime(index++);
            beLogOnCookie.UpdateTime = reader.GetDateTime(index++);
            beLogOnCookie.ExpiryTime = reader.GetDateTime(index++);
            //
            return beLogOnCookie;
        }

        /// <summary>
        /// Stamps CreateTime and UpdateTime with the current time on the caller's object.
        /// ExpiryTime is written as given, so the caller must set it.
        /// </summary>
        [MethodException(ExceptionVerbType.Insert)]
        [TransactionSupportAttribute(TransactionMode.Supported)]
        public virtual int InsertCookie(BECommonLogOnCookie beLogOnCookie)
        {
            Common_App_LogOnCookieGateway gateway = new Common_App_LogOnCookieGateway();
            //
            // 管理フィールドを設定します
            //
            beLogOnCookie.CreateTime = DateTime.Now;
            beLogOnCookie.UpdateTime = DateTime.Now;
            //
            return gateway.Insert(
                beLogOnCookie.AppId,
                beLogOnCookie.WebAppUri,
                beLogOnCookie.WebAppClient,
                TableGateway.ToDBString(beLogOnCookie.WebAppName),
                beLogOnCookie.CertCookie,
                beLogOnCookie.UserId,
                beLogOnCookie.LogOnId.ToByteArray(),
                beLogOnCookie.CreateTime,
                beLogOnCookie.UpdateTime,
                beLogOnCookie.ExpiryTime);
        }

        /// <summary>
        /// Refreshes UpdateTime only; CreateTime and ExpiryTime are written back as the entity
        /// holds them.
        /// </summary>
        [MethodException(ExceptionVerbType.Update)]
        [TransactionSupportAttribute(TransactionMode.Supported)]
        public virtual int UpdateCookie(BECommonLogOnCookie beLogOnCookie)
        {
            Common_App_LogOnCookieGateway gateway = new Common_App_LogOnCookieGateway();
            //
            // 更新日時を設定します
            //
            beLogOnCookie.UpdateTime = DateTime.Now;
            //
            return gateway.Update(
                beLogOnCookie.AppId,
                beLogOnCookie.WebAppUri,
                beLogOnCookie.WebAppClient,
                TableGateway.ToDBString(beLogOnCookie.WebAppName),
                beLogOnCookie.CertCookie,
                beLogOnCookie.UserId,
                beLogOnCookie.LogOnId.ToByteArray(),
                beLogOnCookie.CreateTime,
                beLogOnCookie.UpdateTime,
                beLogOnCookie.ExpiryTime);
        }

        /// <summary>
        /// Deletes every cookie of one web app client with hand-written SQL run through Database
        /// directly. The gateway is created only for its table name, and the method returns
        /// ExecuteCommand's result.
        /// </summary>
        [MethodException(ExceptionVerbType.Delete)]
        [TransactionSupportAttribute(TransactionMode.Supported)]
        public virtual int DeleteWebAppCookie(string appId, string webAppUri, string webAppClient)
        {
            Database database;
            Common_App_LogOnCookieGateway gateway;
            StringBuilder sql;
            List<IDbDataParameter> parameters = new List<IDbDataParameter>();
            //
            database = new Database();
            gateway = new Common_App_LogOnCookieGateway();
            //
            sql = new StringBuilder();
            sql.AppendFormat("DELETE FROM {0}", gateway.TableName);
            // The parameter names in this text must match the names given to CreateParameter
            // below.
            sql.Append(" WHERE (AppId = @AppId) AND (WebAppUri = @WebAppUri) AND (WebAppClient = @WebAppClient)");
            //
            parameters.Add(DatabaseFactory.CreateParameter("@AppId", DbType.String, 10, appId));
            parameters.Add(DatabaseFactory.CreateParameter("@WebAppUri", DbType.String, 128, webAppUri));
            parameters.Add(DatabaseFactory.CreateParameter("@WebAppClient", DbType.String, 63, webAppClient));
            //
            return database.ExecuteCommand(sql.ToString(), parameters.ToArray());
        }

        /// <summary>
        /// Deletes all cookies of a user for an app, across every web app and client.
        /// </summary>
        [MethodException(ExceptionVerbType.Delete)]
        [TransactionSupportAttribute(TransactionMode.Supported)]
        public virtual int DeleteSystemUserCookie(string appId, string userId)
        {
            Database database;
            Common_App_LogOnCookieGateway gateway;
            StringBuilder sql;
            List<IDbDataParameter> parameters = new List<IDbDataParameter>();
            //
            database = new Database();
            gateway = new Common_App_LogOnCookieGateway();
            //
            sql = new StringBuilder();
            sql.AppendFormat("DELETE FROM {0}", gateway.TableName);
            sql.Append(" WHERE (AppId = @AppId) AND (UserId = @UserId)");
            //
            parameters.Add(DatabaseFactory.CreateParameter("@AppId", DbType.String, 10, appId));
            parameters.Add(DatabaseFactory.CreateParameter("@UserId", DbType.String, 90, userId));
            //
            return database.ExecuteCommand(sql.ToString(), parameters.ToArray());
        }

        /// <summary>
        /// Removes cookies whose ExpiryTime is strictly earlier than expiryDate, so a cookie
        /// expiring exactly at expiryDate stays. Example: with expiryDate at 12:00, a row expiring
        /// at 11:59 is removed and one expiring at 12:00 is kept.
        /// </summary>
        [MethodException(ExceptionVerbType.Delete)]
        [TransactionSupportAttribute(TransactionMode.Supported)]
        public virtual int DeleteExpiryCookie(string appId, DateTime expiryDate)
        {
            Database database;
            Common_App_LogOnCookieGateway gateway;
            StringBuilder sql;
            List<IDbDataParameter> parameters = new List<IDbDataParameter>();
            //
            database = new Database();
            gateway = new Common_App_LogOnCookieGateway();
            //
            sql = new StringBuilder();
            sql.AppendFormat("DELETE FROM {0}", gateway.TableName);
            sql.Append(" WHERE (AppId = @AppId) AND (ExpiryTime < @ExpiryTime)");
            //
            parameters.Add(DatabaseFactory.CreateParameter("@AppId", DbType.String, 10, appId));
            parameters.Add(DatabaseFactory.CreateParameter("@ExpiryTime", DbType.DateTime, expiryDate));
            //
            return database.ExecuteCommand(sql.ToString(), parameters.ToArray());
        }

        /// <summary>
        /// Creates the plugin registered under BCAppCleanup. It returns null when no such plugin is
        /// registered, and also when the created object does not implement IBCAppCleanupPlugin
        /// because of the as cast, so callers must check for null in both cases.
        /// </summary>
        public static IBCAppCleanupPlugin CreateBCAppCleanup()
        {
            BEBCPlugin plugin = BCPluginDictionary.FindBCPlugin("BCAppCleanup");
            if (plugin == null)
            {
                return null;
            }

            return Tool.CreateObject(plugin.AssemblyName, plugin.TypeName) as IBCAppCleanupPlugin;
        }


        /// <summary>
        /// These are the client types treated as interactive by SelectByUserIdInteractive and
        /// SelectCountInteractive; adding a type here widens both queries.
        /// </summary>
        private static readonly LogOnClientType[] InteractiveClientTypes = new[] {
            LogOnClientType.Client, LogOnClientType.Client64, LogOnClientType.WebClient };
    }
}
