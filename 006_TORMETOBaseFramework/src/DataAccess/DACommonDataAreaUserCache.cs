/*
 * Reads, writes and deletes rows of a per-user cache table keyed by data area name, app id and
 * user id. Select reads the cache table itself through the gateway. SelectOriginal and
 * SelectOriginalInDataAreas instead rebuild cache rows from the area-user and program-level tables
 * inside each data area's schema: AppendSelectOriginalPhrase builds the joined query and
 * CreateCacheFromReader maps its twelve columns. MultipleInsert writes rows with a prepared
 * command, the Delete overloads share DeleteCore, and BatchDelete and UpdateProgramLevelNameCache
 * remove or adjust rows by key.
 */
using System;
using System.Data;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using TORMETO.BaseFramework.DB;
using TORMETO.BaseFramework.DataAccess.Gateway;

namespace TORMETO.BaseFramework.DataAccess
{
    /// <summary>
    /// データ領域ユーザーキャッシュのデータアクセスレイヤです。
    /// </summary>
    [ExceptionContext("データ領域ユーザーキャッシュ", "DAAUC000900", ServerLayerType.DataAccess)]
    [LoggingContext]
    [SessionContext(SessionMode.FullAuto)]
    internal class DACommonDataAreaUserCache : System.ContextBoundObject
    {
        /// <summary>
        /// 例外列挙型の対象名。
        /// </summary>
        internal const string Subject = "データ領域ユーザーキャッシュ";

        /// <summary>
        /// 例外列挙型のコード。
        /// </summary>
        internal const string Code = "DAAUC";

        /// <summary>
        /// データ領域ユーザーキャッシュテーブルに対する一意制約
        /// </summary>
        internal const string UK_Common_App_DataAreaUserCache = "UK_Common_App_DataAreaUserCache";

        /// <summary>
        /// データ領域ユーザーキャッシュのゲートウェイレイヤ。
        /// </summary>
        private readonly Common_App_DataAreaUserCacheGateway m_Gateway;

        /// <summary>
        /// データベースレイヤ。
        /// </summary>
        private readonly TORMETO.BaseFramework.DB.IDatabase m_Database;

        /// <summary>
        /// 新しいデータ領域ユーザーキャッシュのデータアクセスレイヤを作成します。
        /// </summary>
        /// <returns>データベースインス タンス。</returns>
        public DACommonDataAreaUserCache() : this(null, null) { }

        /// <summary>
        /// 新しいデータ領域ユーザーキャッシュのデータアクセスレイヤを作成します。
        /// </summary>
        /// <param name="gateway">ゲートウェイレイヤ。</param>
        /// <param name="database">データベースレイヤ。</param>
        /// <returns>データベースインス タンス。</returns>
        public DACommonDataAreaUserCache(Common_App_DataAreaUserCacheGateway gateway, IDatabase database = null)
        {
            // A null gateway or database is replaced with a new default instance, so the
            // parameterless constructor gives a working object while tests or callers can pass
            // their own.
            this.m_Gateway = gateway ?? new Common_App_DataAreaUserCacheGateway();
            this.m_Database = database ?? new TORMETO.BaseFramework.DB.Database();
        }

        /// <summary>
        /// データ領域ユーザーキャッシュを検索します。
        /// </summary>
        /// <param name="beCondition">検索条件。</param>
        /// <param name="withUpdlock">更新可能なレコードロックを行うかどうか。</param>
        /// <returns>合致したデータ。</returns>
        [MethodExceptionAttribute(ExceptionVerbType.Select)]
        [TransactionSupportAttribute(TransactionMode.Supported)]
        public virtual List<BECommonDataAreaUserCache> Select(BECommonDataAreaUserCacheCondition beCondition, bool withUpdlock)
        {
            // Stays empty when nothing matches; the method never returns null.
            var result = new List<BECommonDataAreaUserCache>();

            // SELECT文の作成
            var query = new StringBuilder();
            // The builder writes its WHERE text into query itself, so conditions land after the
            // select phrase and any SQL Server hint and before ORDER BY, and its Parameters list
            // is what ExecuteReader receives below.
            var whereQuery = new TORMETO.BaseFramework.DB.WhereQueryBuilder(query);
            query.Append(this.m_Gateway.SelectPhrase);
            if (withUpdlock == true)
            {
                // The SQL Server hint goes right after the select phrase, the position that
                // dialect uses for table hints, and before any WHERE condition.
                query.AppendFormat(" {0}", TORMETO.BaseFramework.DB.DatabaseFactory.GetLockHintForSqlServer(QueryLockHint.ForUpdate));
            }

            // A null condition appends no conditions, so every row of the table is read.
            this.AppendWherePhrase(beCondition, whereQuery);
            // Rows come back ordered by area, then app, then user.
            query.Append(" ORDER BY DataAreaName, AppId, UserId");

            if (withUpdlock == true)
            {
                // The PostgreSQL hint goes at the very end, after ORDER BY, where that dialect
                // places row-locking clauses. Both helpers are called whenever withUpdlock is
                // true; the text each returns is decided by DatabaseFactory.
                query.AppendFormat(" {0}", TORMETO.BaseFramework.DB.DatabaseFactory.GetLockHintForPostgeSql(QueryLockHint.ForUpdate));
            }

            // The reader is disposed when the loop ends or throws; each row goes through
            // CreateFromReader, so the column order of SelectPhrase must match the ordinals read
            // there.
            using (var reader = this.m_Gateway.ExecuteReader(query, whereQuery.Parameters))
            {
                while (reader.Read() == true)
                {
                    var BECommonDataAreaUserCache = this.CreateFromReader(reader);
                    result.Add(BECommonDataAreaUserCache);
                }
            }

            return result;
        }

        /// <summary>
        /// Where句の作成
        /// </summary>
        /// <param name="beCondition">検索条件</param>
        /// <param name="builder">ビルダ</param>
        protected void AppendWherePhrase(BECommonDataAreaUserCacheCondition beCondition, WhereQueryBuilder builder)
        {
            // A missing builder is an error, but a missing condition is not: a null beCondition
            // leaves the builder untouched.
            if (builder == null)
            {
                throw new System.ArgumentNullException("builder");
            }

            if (beCondition == null)
            { return; }

            // The sizes 20, 10 and 90 match the parameter sizes used for these columns in
            // MultipleInsert, DeleteCore and BatchDelete.
            builder.AppendString("DataAreaName", beCondition.DataAreaName, 20);
            builder.AppendString("AppId", beCondition.AppId, 10);
            builder.AppendString("UserId", beCondition.UserId, 90);
        }

        /// <summary>
        /// データ領域ユーザーキャッシュのデータを作成します。
        /// </summary>
        /// <param name="reader">作成するデータが入っている SqlDataReader。</param>
        /// <returns>データ領域のデータレイヤ。</returns>
        protected BECommonDataAreaUserCache CreateFromReader(IDataReader reader)
        {
            if (reader == null)
            {
                throw new System.ArgumentNullException("reader");
            }

            BECommonDataAreaUserCache BECommonDataAreaUserCache = new BECommonDataAreaUserCache();
            // Ordinals advance with i++, so the fourteen assignments must follow the column order
            // of the cache table's select phrase exactly; moving or removing one line shifts every
            // later column.
            int i = 0;
            BECommonDataAreaUserCache.DataAreaName = TableGateway.FromDBString(reader, i++);
            BECommonDataAreaUserCache.AppId = TableGateway.FromDBString(reader, i++);
            BECommonDataAreaUserCache.UserId = TableGateway.FromDBString(reader, i++);
            BECommonDataAreaUserCache.LastAccessTime = TableGateway.FromDBDateTime(reader, i++);
            BECommonDataAreaUserCache.UpdateTime = TableGateway.FromDBDateTime(reader, i++);
            // IdCache is read with GetInt32 directly rather than through a TableGateway helper.
            BECommonDataAreaUserCache.IdCache = reader.GetInt32(i++);
            BECommonDataAreaUserCache.NameCache = TableGateway.FromDBString(reader, i++);
            BECommonDataAreaUserCache.ShortNameCache = TableGateway.FromDBString(reader, i++);
            // The Int16 codes are cast straight to their enum types; a C# cast does not check that
            // the value is a defined member.
            BECommonDataAreaUserCache.AppCertifyCache = (ApplicationCertifyType)reader.GetInt16(i++);
            BECommonDataAreaUserCache.AppUserLevelCache = (SystemUserLevel)reader.GetInt16(i++);
            BECommonDataAreaUserCache.ProgramLevelCache = reader.GetInt16(i++);
            BECommonDataAreaUserCache.ProgramLevelNameCache = TableGateway.FromDBString(reader, i++);
            BECommonDataAreaUserCache.StatusCache = (AreaUserStatus)reader.GetInt16(i++);
            BECommonDataAreaUserCache.UpdateTimeCache = TableGateway.FromDBDateTime(reader, i++);

            return BECommonDataAreaUserCache;
        }

        /// <summary>
        /// 2つのテーブルからデータ領域ユーザーキャッシュを検索する
        /// テーブル1：データ領域内の業務ロールユーザーテーブル
        /// テーブル2：データ領域内のプログラムレベルテーブル
        /// </summary>
        /// <param name="appId">キー：業務ロールテーブルの業務ID。</param>
        /// <param name="dataArea">キー：処理対象のデータ領域名。</param>
        /// <param name="userId">キー：利用者ID。</param>
        /// <returns>検索結果。</returns>
        [MethodExceptionAttribute(ExceptionVerbType.Select)]
        [TransactionSupportAttribute(TransactionMode.Supported)]
        public virtual BECommonDataAreaUserCache SelectOriginal(string appId, string dataArea, string userId)
        {
            // All three keys must be non-empty. dataArea is checked again for its characters in
            // AppendSelectOriginalPhrase, because it goes into the SQL text rather than being
            // bound as a parameter.
            if (string.IsNullOrEmpty(appId) == true)
            {
                throw new System.ArgumentNullException("appId");
            }

            if (string.IsNullOrEmpty(dataArea) == true)
            {
                throw new System.ArgumentNullException("dataArea");
            }

            if (string.IsNullOrEmpty(userId) == true)
            {
                throw new System.ArgumentNullException("userId");
            }

            // SELECT文の作成
            var query = new StringBuilder();

            // App id and user id are bound as parameters, sized 10 and 90 like the cache columns.
            IDbDataParameter appIdPara = DatabaseFactory.CreateParameter(
                "@AppId", System.Data.DbType.String, 10, appId);

            IDbDataParameter userIdPara = DatabaseFactory.CreateParameter(
                "@UserId", System.Data.DbType.String, 90, userId);

            // The phrase ends with a space, so the WHERE clause can follow it directly.
            this.AppendSelectOriginalPhrase(query, dataArea);
            query.Append("WHERE (AU.AppId = @AppId) AND (AU.UserId = @UserId)");
            var parameters = new IDbDataParameter[] { appIdPara, userIdPara };
            using (var reader = this.m_Gateway.ExecuteReader(query, parameters.ToList()))
            {
                // Only the first row is used; when none matches, the reader is disposed and the
                // method returns null.
                if (reader.Read() == true)
                {
                    var item = this.CreateCacheFromReader(reader);
                    return item;
                }
            }

            return null;
        }

        /// <summary>
        /// 2つのテーブルからデータ領域ユーザーキャッシュを検索するクエリを作成する
        /// テーブル1：データ領域内の業務ロールユーザーテーブル
        /// テーブル2：データ領域内のプログラムレベルテーブル
        /// </summary>
        /// <param name="selectOriginalBuilder">ビルダ。</param>
        /// <param name="dataArea">キー：処理対象のデータ領域名。</param>
        protected void AppendSelectOriginalPhrase(StringBuilder selectOriginalBuilder, string dataArea)
        {
            // dataArea is written into the query as raw text twice, as a string literal and as a
            // schema prefix, so only letters, digits and underscores are accepted; a quote, dot,
            // space or empty name throws before any SQL is built.
            if (IsIdentifierName(dataArea) == false)
            {
                throw new System.ArgumentException("データ領域名に使用できない文字が含まれています。", "dataArea");
            }

            // テーブル名を取得する
            var au = new Common_App_AreaUserGateway();
            // Only the table names are taken from these gateways; no query runs through them.
            var pl = new Common_App_ProgramLevelGateway();
            var table_name_au = au.TableName;
            var table_name_pl = pl.TableName;

            // Separator placed between the schema name and each table name, as supplied by
            // DatabaseFactory.
            var dot = TORMETO.BaseFramework.DB.DatabaseFactory.GetSchemaDot();

            // SELECT文の作成
            selectOriginalBuilder.Append("SELECT ");
            // The area name becomes a constant column, so every row, including rows joined by
            // UNION ALL in SelectOriginalInDataAreas, carries the area it came from. For dataArea
            // AREA01 this writes CAST('AREA01' AS varchar(20)) AS DataAreaName.
            selectOriginalBuilder.Append(string.Format("CAST('{0}' AS varchar({1})) AS DataAreaName, ", dataArea, 20));

            // 業務ロールユーザテーブルの列
            selectOriginalBuilder.Append("AU.AppId, ");
            selectOriginalBuilder.Append("AU.UserId, ");
            // The twelve selected columns are, in order, the ordinals CreateCacheFromReader reads.
            // AU.Id becomes IdCache, AU.ProgramLevel becomes ProgramLevelCache, PL.Name becomes
            // ProgramLevelNameCache, AU.Status becomes StatusCache and AU.UpdateTime becomes
            // UpdateTimeCache.
            selectOriginalBuilder.Append("AU.Id, ");
            selectOriginalBuilder.Append("AU.NameCache, ");
            selectOriginalBuilder.Append("AU.ShortNameCache, ");
            selectOriginalBuilder.Append("AU.AppCertifyCache, ");
            selectOriginalBuilder.Append("AU.AppUserLevelCache, ");
            selectOriginalBuilder.Append("AU.ProgramLevel, ");

            // プログラムレベルテーブルの列
            selectOriginalBuilder.Append("PL.Name AS ProgramLevelName, ");
            selectOriginalBuilder.Append("AU.Status, ");
            selectOriginalBuilder.Append("AU.UpdateTime ");
            // For dataArea AREA01 the tables are AREA01 followed by the separator and each
            // gateway's table name, so each call reads that area's own schema.
            selectOriginalBuilder.Append("FROM " + dataArea + dot + table_name_au + " AS AU ");
            // The inner join drops area users whose app id and program level have no matching
            // program-level row, so such users yield no cache row.
            selectOriginalBuilder.Append("INNER JOIN " + dataArea + dot + table_name_pl + " AS PL ON (AU.AppId = PL.AppId AND AU.ProgramLevel = PL.ProgramLevel) ");
        }

        /// <summary>
        /// 名前が識別子として使用できる文字だけで構成されているかどうかを判定します。
        /// </summary>
        /// <param name="name">名前。</param>
        /// <returns>識別子として使用できる場合は true。</returns>
        private static bool IsIdentifierName(string name)
        {
            // char.IsLetterOrDigit follows Unicode, so letters and digits from any script pass,
            // not only ASCII ones.
            return string.IsNullOrEmpty(name) == false
                && name.All(c => char.IsLetterOrDigit(c) || c == '_');
        }

        /// <summary>
        /// 2つのテーブルからデータ領域ユーザーキャッシュを検索する
        /// テーブル1：[各データ領域名]の業務ロールユーザーテーブル
        /// テーブル2：[各データ領域名]のプログラムレベルテーブル
        /// </summary>
        /// <param name="appId">キー：業務ロールテーブルの業務ID。</param>
        /// <param name="allDataAreas">キー：対象の全データ領域。</param>
        /// <returns>検索結果。</returns>
        [MethodExceptionAttribute(ExceptionVerbType.Select)]
        [TransactionSupportAttribute(TransactionMode.Supported)]
        public virtual List<BECommonDataAreaUserCache> SelectOriginalInDataAreas(string appId, IEnumerable<string> allDataAreas)
        {
            if (string.IsNullOrEmpty(appId) == true)
            {
                throw new System.ArgumentNullException("appId");
            }

            // An empty sequence is allowed: the loop below never runs, no query is sent and an
            // empty list is returned.
            if (allDataAreas == null)
            {
                throw new System.ArgumentNullException("allDataAreas");
            }

            List<BECommonDataAreaUserCache> result = new List<BECommonDataAreaUserCache>();

            // 大量データが来ることも考えられるので、クエリが重くならないように100データ量毎にクエリ実行を行うように変更
            int current_index = 0;
            // count starts at the total and drops by 100 per pass while current_index rises by
            // 100. For 250 areas there are three passes: Skip 0 Take 100, Skip 100 Take 100, then
            // Skip 200 Take 50. allDataAreas is enumerated once for Count and again on each pass,
            // so it must yield the same sequence every time.
            for (int count = allDataAreas.Count(); 0 < count; count = count - 100)
            {
                var subDataAreaNames = allDataAreas.Skip(current_index).Take(100);

                // SELECT文の作成
                var query = new StringBuilder();
                // One @AppId parameter serves every UNION ALL branch in the batch.
                IDbDataParameter appIdPara = DatabaseFactory.CreateParameter(
                    "@AppId", System.Data.DbType.String, 10, appId);

                bool isFirst = true;

                // データ領域名を１つずつ取得
                foreach (var dataArea in subDataAreaNames)
                {
                    // 2つ目のSELECT文以降の前にUNION ALLを挿入
                    if (isFirst == false)
                    {
                        // Each branch ends without a trailing space, so the spaces around UNION
                        // ALL keep the statements apart. UNION ALL keeps duplicates, so an area
                        // name listed twice yields its rows twice.
                        query.Append(" UNION ALL ");
                    }

                    this.AppendSelectOriginalPhrase(query, dataArea);
                    query.Append("WHERE (AU.AppId = @AppId)");

                    isFirst = false;
                }

                var parameters = new IDbDataParameter[] { appIdPara };
                // Rows from every batch are added to the one result list in the order the database
                // returns them; no ORDER BY is requested.
                using (var reader = this.m_Gateway.ExecuteReader(query, parameters.ToList()))
                {
                    while (reader.Read() == true)
                    {
                        var item = this.CreateCacheFromReader(reader);
                        result.Add(item);
                    }
                }

                current_index = current_index + 100;
            }

            return result;
        }

        /// <summary>
        /// データ領域ユーザーキャッシュのデータを作成します。
        /// </summary>
        /// <param name="reader">作成するデータが入っている SqlDataReader。</param>
        /// <returns>データ領域のデータレイヤ。</returns>
        protected BECommonDataAreaUserCache CreateCacheFromReader(IDataReader reader)
        {
            if (reader == null)
            {
                throw new System.ArgumentNullException("reader");
            }

            BECommonDataAreaUserCache BECommonDataAreaUserCache = new BECommonDataAreaUserCache();
            // Reads the twelve columns built by AppendSelectOriginalPhrase; ordinal 3 is AU.Id,
            // not a time column.
            int i = 0;
            BECommonDataAreaUserCache.DataAreaName = TableGateway.FromDBString(reader, i++);
            BECommonDataAreaUserCache.AppId = TableGateway.FromDBString(reader, i++);
            BECommonDataAreaUserCache.UserId = TableGateway.FromDBString(reader, i++);
            // The joined source has no access or update time for the cache row, so both are set to
            // DateTimeExtension.Empty without advancing i.
            BECommonDataAreaUserCache.LastAccessTime = DateTimeExtension.Empty;
            BECommonDataAreaUserCache.UpdateTime = DateTimeExtension.Empty;
            BECommonDataAreaUserCache.IdCache = reader.GetInt32(i++);
            BECommonDataAreaUserCache.NameCache = TableGateway.FromDBString(reader, i++);
            BECommonDataAreaUserCache.ShortNameCache = TableGateway.FromDBString(reader, i++);
            BECommonDataAreaUserCache.AppCertifyCache = (ApplicationCertifyType)reader.GetInt16(i++);
            BECommonDataAreaUserCache.AppUserLevelCache = (SystemUserLevel)reader.GetInt16(i++);
            BECommonDataAreaUserCache.ProgramLevelCache = reader.GetInt16(i++);
            BECommonDataAreaUserCache.ProgramLevelNameCache = TableGateway.FromDBString(reader, i++);
            BECommonDataAreaUserCache.StatusCache = (AreaUserStatus)reader.GetInt16(i++);
            // AU.UpdateTime is read with GetDateTime directly, unlike the FromDBDateTime helper
            // used for the time columns in CreateFromReader.
            BECommonDataAreaUserCache.UpdateTimeCache = reader.GetDateTime(i++);

            return BECommonDataAreaUserCache;
        }

        /// <summary>
        /// データ領域ユーザーキャッシュを一括追加可能な状態にします。
        /// </summary>
        /// <param name="beCaches">データ領域ユーザーキャッシュ。</param>
        /// <returns>データベースレイヤに対して追加依頼を行った件数。</returns>
        [MethodExceptionAttribute(ExceptionVerbType.Insert)]
        [TransactionSupportAttribute(TransactionMode.Supported)]
        public virtual int MultipleInsert(IEnumerable<BECommonDataAreaUserCache> beCaches)
        {
            if (beCaches == null)
            {
                throw new System.ArgumentNullException("beCaches");
            }

            // The order of these fourteen Append calls fixes the order of the values passed to
            // ExecutePreparedCommand below, so both lists must change together.
            var builder = new InsertCommandBuilder(this.m_Gateway.TableName);
            int insertedCount = 0;

            builder.Append("DataAreaName", DbType.String, 20);
            builder.Append("AppId", DbType.String, 10);
            builder.Append("UserId", DbType.String, 90);
            builder.Append("LastAccessTime", DbType.DateTime);
            builder.Append("UpdateTime", DbType.DateTime);
            builder.Append("IdCache", DbType.Int32);
            builder.Append("NameCache", DbType.String, 50);
            builder.Append("ShortNameCache", DbType.String, 6);
            builder.Append("AppCertifyCache", DbType.Int16);
            builder.Append("AppUserLevelCache", DbType.Int16);
            builder.Append("ProgramLevelCache", DbType.Int16);
            builder.Append("ProgramLevelNameCache", DbType.String, 20);
            builder.Append("StatusCache", DbType.Int16);
            builder.Append("UpdateTimeCache", DbType.DateTime);
            // The command is prepared once and run once per item. It is cleared afterwards, even
            // if an exception is thrown partway through.
            this.m_Database.CreatePreparedCommand(builder.ToString(), builder.GetParameterArray());
            try
            {
            foreach (var BECommonDataAreaUserCache in beCaches)
            {
                // UpdateTime is overwritten with the current local time on each caller's object
                // before it is sent, so callers see the new value afterwards.
                BECommonDataAreaUserCache.UpdateTime = DateTime.Now;
                this.m_Database.ExecutePreparedCommand(
                    TORMETO.BaseFramework.DB.TableGateway.ToDBString(BECommonDataAreaUserCache.DataAreaName),
                    TORMETO.BaseFramework.DB.TableGateway.ToDBString(BECommonDataAreaUserCache.AppId),
                    TORMETO.BaseFramework.DB.TableGateway.ToDBString(BECommonDataAreaUserCache.UserId),
                    TORMETO.BaseFramework.DB.TableGateway.ToDBDateTime(BECommonDataAreaUserCache.LastAccessTime),
                    TORMETO.BaseFramework.DB.TableGateway.ToDBDateTime(BECommonDataAreaUserCache.UpdateTime),
                    BECommonDataAreaUserCache.IdCache,
                    TORMETO.BaseFramework.DB.TableGateway.ToDBString(BECommonDataAreaUserCache.NameCache),
                    TORMETO.BaseFramework.DB.TableGateway.ToDBString(BECommonDataAreaUserCache.ShortNameCache),
                    (short)BECommonDataAreaUserCache.AppCertifyCache,
                    (short)BECommonDataAreaUserCache.AppUserLevelCache,
                    BECommonDataAreaUserCache.ProgramLevelCache,
                    TORMETO.BaseFramework.DB.TableGateway.ToDBString(BECommonDataAreaUserCache.ProgramLevelNameCache),
                    (short)BECommonDataAreaUserCache.StatusCache,
                    TORMETO.BaseFramework.DB.TableGateway.ToDBDateTime(BECommonDataAreaUserCache.UpdateTimeCache));
                // Counts calls made, not rows confirmed by the database; an empty sequence returns
                // 0.
                insertedCount++;
            }
            // The execute calls can buffer commands, so this final flush sends any pending inserts.
            this.m_Database.ExecuteBufferingPreparedCommand();
            }
            finally
            {
            this.m_Database.ClearPreparedCommand();
            }

            return insertedCount;
        }

        /// <summary>
        /// 業務IDを指定してキャッシュを削除します。
        /// </summary>
        /// <param name="appId">キー：業務ID。</param>
        /// <returns>削除したデータ件数。</returns>
        [MethodExceptionAttribute(ExceptionVerbType.Delete)]
        [TransactionSupportAttribute(TransactionMode.Supported)]
        public virtual int Delete(string appId)
        {
            if (string.IsNullOrEmpty(appId) == true)
            {
                throw new System.ArgumentNullException("appId");
            }

            // Removes every cache row for the app, across all data areas and users.
            return this.DeleteCore(appId);
        }

        /// <summary>
        /// キャッシュを削除します。
        /// </summary>
        /// <param name="appId">キー：業務ID。</param>
        /// <param name="dataAreaName">キー：データ領域名。</param>
        /// <param name="userId">キー：利用者ID。</param>
        /// <returns>削除したデータ件数。</returns>
        [MethodExceptionAttribute(ExceptionVerbType.Delete)]
        [TransactionSupportAttribute(TransactionMode.Supported)]
        public virtual int Delete(string appId, string dataAreaName, string userId)
        {
            if (string.IsNullOrEmpty(appId))
            {
                throw new System.ArgumentNullException("appId");
            }

            if (string.IsNullOrEmpty(dataAreaName))
            {
                throw new System.ArgumentNullException("dataAreaName");
            }

            if (string.IsNullOrEmpty(userId))
            {
                throw new System.ArgumentNullException("userId");
            }

            // All three keys are non-empty here, so DeleteCore filters on all of them.
            return this.DeleteCore(appId, dataAreaName, userId);
        }
        /// <summary>
        /// 業務IDを指定してキャッシュを削除します。
        /// </summary>
        /// <param name="appId">キー：業務ID。</param>
        /// <param name="dataAreaName">キー：データ領域名。</param>
        /// <returns>削除したデータ件数。</returns>
        [MethodExceptionAttribute(ExceptionVerbType.Delete)]
        [TransactionSupportAttribute(TransactionMode.Supported)]
        public virtual int DeleteByDataAreaName(string appId, string dataAreaName)
        {
            if (string.IsNullOrEmpty(appId) == true)
            {
                throw new System.ArgumentNullException("appId");
            }

            if (string.IsNullOrEmpty(dataAreaName) == true)
            {
                throw new System.ArgumentNullException("dataAreaName");
            }

            // Removes every user's cache row for the app within one data area.
            return this.DeleteCore(appId, dataAreaName);
        }
        /// <summary>
        /// データ領域ユーザーキャッシュを削除します。
        /// </summary>
        /// <param name="appId">キー：業務ID（NULLの場合は削除対象外）。</param>
        /// <param name="dataAreaName">キー：データ領域名（NULLの場合は削除対象外）。</param>
        /// <param name="userId">キー：利用者ID（NULLの場合は削除対象外）。</param>
        /// <returns>削除したデータ件数。</returns>
        private int DeleteCore(string appId, string dataAreaName = null, string userId = null)
        {
            StringBuilder command = new StringBuilder();
            // The table name comes from the gateway; every key value is bound through
            // WhereQueryBuilder parameters.
            command.Append("DELETE FROM " + this.m_Gateway.TableName);

            TORMETO.BaseFramework.DB.WhereQueryBuilder whereQuery = new TORMETO.BaseFramework.DB.WhereQueryBuilder(command);

            // appId is always applied, and each public caller rejects an empty one first, so
            // DeleteCore never runs without an app filter.
            whereQuery.AppendString("AppId", appId, 10);

            // データ領域名は条件指定が任意なので適宜出力される
            if (string.IsNullOrEmpty(dataAreaName) != true)
            {
                whereQuery.AppendString("DataAreaName", dataAreaName, 20);
            }
            // 利用者IDは条件指定が任意なので適宜出力される
            if (string.IsNullOrEmpty(userId) != true)
            {
                whereQuery.AppendString("UserId", userId, 90);
            }
            // Returns the number of rows the gateway reports as deleted.
            return this.m_Gateway.ExecuteCommand(command, whereQuery.Parameters);
        }

        /// <summary>
        /// データ領域ユーザーキャッシュを一括削除します。
        /// </summary>
        /// <param name="beCaches">データ領域ユーザーキャッシュ。</param>
        /// <returns>データベースレイヤに対して削除依頼を行った件数。</returns>
        [MethodExceptionAttribute(ExceptionVerbType.Delete)]
        [TransactionSupportAttribute(TransactionMode.Supported)]
        public virtual int BatchDelete(IEnumerable<BECommonDataAreaUserCache> beCaches)
        {
            // This method builds its own gateway and Database instead of using m_Gateway and
            // m_Database.
            var gateway = new Common_App_DataAreaUserCacheGateway();
            var command = new StringBuilder();
            var whereQuery = new TORMETO.BaseFramework.DB.WhereQueryBuilder(command);

            command.AppendFormat(
                "DELETE FROM {0} ",
                gateway.TableName);
            // Three fixed conditions; the parameters added below have no values yet and are filled
            // for each item by ExecutePreparedCommand.
            whereQuery.AppendSubQuery("AppId = @AppId");
            whereQuery.AppendSubQuery("DataAreaName = @DataAreaName");
            whereQuery.AppendSubQuery("UserId = @UserId");

            // Parameters are added in the order AppId, DataAreaName, UserId, and the loop passes
            // values in that same order.
            whereQuery.Parameters.Add(TORMETO.BaseFramework.DB.DatabaseFactory.CreatePreparedParameter("@AppId", DbType.String, 10));
            whereQuery.Parameters.Add(TORMETO.BaseFramework.DB.DatabaseFactory.CreatePreparedParameter("@DataAreaName", DbType.String, 20));
            whereQuery.Parameters.Add(TORMETO.BaseFramework.DB.DatabaseFactory.CreatePreparedParameter("@UserId", DbType.String, 90));

            TORMETO.BaseFramework.DB.Database database = new TORMETO.BaseFramework.DB.Database();
            database.CreatePreparedCommand(command.ToString(), whereQuery.Parameters.ToArray());

            int deletedCount = 0;

            foreach (var beCache in beCaches)
            {
                // Each call's return value is added to the total, and the final buffering flush
                // adds its own, so the count combines what each step reports.
                deletedCount += database.ExecutePreparedCommand(
                    TableGateway.ToDBString(beCache.AppId),
                    TableGateway.ToDBString(beCache.DataAreaName),
                    TableGateway.ToDBString(beCache.UserId));
            }

            deletedCount += database.ExecuteBufferingPreparedCommand();

            database.ClearPreparedCommand();

            return deletedCount;
        }

        /// <summary>
        /// プログラムレベルのキャッシュを更新します。
        /// </summary>
        /// <param name="appId">キー：業務ID。</param>
        /// <param name="dataArea">キー：データ領域。</param>
        /// <param name="programLevel">キー：プログラムレベル。</param>
        /// <param name="programLevelName">プログラムレベル名。</param>
        /// <returns>更新したデータ件数。</returns>
        [MethodExceptionAttribute(ExceptionVerbType.Update)]
        [TransactionSupportAttribute(TransactionMode.Supported)]
        public virtual int UpdateProgramLevelNameCache(string appId, string dataArea, short programLevel, string programLevelName)
        {
            if (string.IsNullOrEmpty(appId) == true)
            {
                throw new System.ArgumentNullException("appId");
            }

            if (string.IsNullOrEmpty(dataArea) == true)
            {
                throw new System.ArgumentNullException("dataArea");
            }

            // whereBuilder shares builder's buffer and parameter list, so the SET values and the
            // WHERE keys end up in one command with one parameter collection.
            TORMETO.BaseFramework.DB.UpdateCommandBuilder builder = new TORMETO.BaseFramework.DB.UpdateCommandBuilder(this.m_Gateway.TableName);
            TORMETO.BaseFramework.DB.WhereQueryBuilder whereBuilder = new TORMETO.BaseFramework.DB.WhereQueryBuilder(builder.Buffer, builder.Parameters);

            // 設定する値を積む
            builder.AppendString("ProgramLevelNameCache", programLevelName, 20);
            // Every matched row gets the current local time as its UpdateTime.
            builder.Append<DateTime>("UpdateTime", DateTime.Now);

            // キーに利用する列を積む
            whereBuilder.AppendString("AppId", appId, 10);
            whereBuilder.AppendString("DataAreaName", dataArea, 20);
            // UserId is not a key here, so every user's row in the area with this program level is
            // updated.
            whereBuilder.Append<short>("ProgramLevelCache", programLevel);

            // Returns the number of rows updated, which is zero when no cached row has that level.
            return this.m_Gateway.ExecuteCommand(builder.Buffer, builder.Parameters);
        }
    }
}
