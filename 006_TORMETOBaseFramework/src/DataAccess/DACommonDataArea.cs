/*
 * Reads and writes rows of the data-area table and its add-in table, and creates
 * business-component plugin instances looked up by key. Queries start from a gateway's select
 * phrase in a StringBuilder, gain conditions from a WhereQueryBuilder writing into the same
 * buffer, run through the gateway's reader, and each row is mapped into an entity by column
 * position. Writes go through gateway Insert/Update calls with positional arguments, through
 * UpdateCommandBuilder statements, or through a prepared command on the IDatabase that is run once
 * per list item and always cleared afterwards. CreateFromReader, Insert, Update and BatchUpdate
 * all depend on one fixed 40-column order. The exclusive process id that UpdateExclusiveProcessId
 * stores in CompanyInt5 is what ExistsCompany matches against the exclusive process table.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Text;
using TORMETO.BaseFramework.DB;
using TORMETO.BaseFramework.DataAccess.Gateway;

namespace TORMETO.BaseFramework.DataAccess
{
    /// <summary>
    /// DataAccess Layer of 会社データ領域情報.
    /// </summary>
    [ExceptionContext("データ領域", "DADAT000900", ServerLayerType.DataAccess)]
    [LoggingContext]
    [SessionContext(SessionMode.FullAuto)]
    class DACommonDataArea : ContextBoundObject
    {
        #region メンバ

        //--------------------------------------------
        // データベース実装
        //--------------------------------------------
        private IDatabase Db { get; }

        //--------------------------------------------
        // ゲートウェイ
        //--------------------------------------------
        private readonly Common_Unit_DataAreaInfoGateway m_Gateway;
        /// <summary>
        /// Used by SelectAddins; the other add-in methods create their own add-in gateway instead
        /// of using this one.
        /// </summary>
        private readonly Common_App_DataAreaAddinGateway m_AddinGateway;
        /// <summary>
        /// Always created by the constructor and never injected; ExistsCompany uses it only for its
        /// TableName in a subquery.
        /// </summary>
        private readonly Common_Unit_ExclusiveProcessGateway m_ExclusiveProcessGateway;

        #endregion

        #region 定数

        /// <summary>
        /// These match the subject string in the class's ExceptionContext attribute, whose id
        /// begins with Code.
        /// </summary>
        internal const string Subject = "データ領域";
        internal const string Code = "DADAT";

        /// <summary>
        /// Table and constraint names as plain strings; the queries in this class take the table
        /// name from the gateways rather than from TableName.
        /// </summary>
        internal const string TableName = "Common_Unit_DataAreaInfo";
        internal const string PrimaryKeyName = "PK_Common_Unit_DataAreaInfo";
        internal const string ForeignKeyName_ExclusiveProcess = "FK_ExclusiveProcess_DataAreaInfo";
        internal const string ForeignKeyName_LogOnInfo = "FK_LogOnInfo_DataAreaInfo";

        #endregion

        #region パブリック メソッド



        /// <summary>
        /// DACommonDataAreaクラスのインスタンスを初期化します。
        /// </summary>
        public DACommonDataArea() : this(null) { }

        /// <summary>
        /// DACommonDataAreaクラスのインスタンスを初期化します。(データベース実装 指定時)
        /// </summary>
        /// <param name="db">データベース実装</param>
        public DACommonDataArea(IDatabase db) : this(null, null, db) { }

        /// <summary>
        /// DACommonDataAreaクラスのインスタンスを初期化します。(ゲートウェイクラス 指定時)
        /// </summary>
        /// <param name="gateway">ゲートウェイクラス</param>
        /// <param name="addinGateway">アドインゲートウェイクラス</param>
        public DACommonDataArea(Common_Unit_DataAreaInfoGateway gateway, Common_App_DataAreaAddinGateway addinGateway = null, IDatabase db = null)
        {
            // Every null argument is replaced with a new default instance, so the fields are never
            // null. The parameterless constructor passes null down through both overloads and ends
            // up with defaults for all of them.
            this.m_Gateway = gateway ?? new Common_Unit_DataAreaInfoGateway();
            this.m_AddinGateway = addinGateway ?? new Common_App_DataAreaAddinGateway();
            // No parameter supplies this gateway, so it is a fresh instance even when the other
            // gateways are injected.
            this.m_ExclusiveProcessGateway = new Common_Unit_ExclusiveProcessGateway();
            // Db is used by BatchUpdate, UpdateGroupCompanies and ExistsCompany; the other methods
            // run their SQL through gateways or through their own Database instances.
            this.Db = db ?? new Database();
        }



        /// <summary>
        /// 指定条件のデータ領域情報を返す。
        /// </summary>
        /// <returns>検索結果</returns>
        [MethodException(ExceptionVerbType.Select)]
        [TransactionSupport(TransactionMode.Supported)]
        public virtual List<BECommonDataArea> Select(string unitId, BECommonDataAreaCondition beCondition, bool withUpdlock)
        {
            // When no row matches, the result is an empty list, never null.
            List<BECommonDataArea> list = new List<BECommonDataArea>();

            // SQL文を作成
            StringBuilder sql = new StringBuilder();
            // The builder appends into the same sql buffer, so its conditions land after the
            // SELECT phrase and any lock hint, and its Parameters are passed to the reader below.
            WhereQueryBuilder builder = new WhereQueryBuilder(sql);

            // SELECT句
            sql.Append(m_Gateway.SelectPhrase);

            // Lockヒント
            if (withUpdlock)
            {
                // The SQL Server hint goes right after the select phrase, where a table hint sits
                // in that dialect; the PostgreSQL hint is added separately after ORDER BY.
                sql.AppendFormat(" {0}", DatabaseFactory.GetLockHintForSqlServer(QueryLockHint.ForUpdate));
            }

            // WHERE句
            builder.AppendString("UnitId", unitId, 10);
            // With a null condition only the UnitId filter applies, so every data area of the unit
            // is returned.
            this.AppendWherePhrase(beCondition, builder);

            // ORDER BY句
            sql.Append(" ORDER BY Name");
            // In PostgreSQL the row-lock clause follows ORDER BY, which is why this second hint is
            // appended only after the ordering.
            if (withUpdlock)
            {
                sql.AppendFormat(" {0}", DatabaseFactory.GetLockHintForPostgeSql(QueryLockHint.ForUpdate));
            }

            // リーダ実行
            using (IDataReader reader = m_Gateway.ExecuteReader(sql, builder.Parameters))
            {
                // Each row becomes an entity through CreateFromReader, which relies on the column
                // order of the gateway's select phrase.
                while (reader.Read())
                {
                    BECommonDataArea target = this.CreateFromReader(reader);
                    list.Add(target);
                }
            }

            return list;
        }

        /// <summary>
        /// 指定条件のデータ領域情報を返す。
        /// </summary>
        /// <returns>検索結果</returns>
        [MethodException(ExceptionVerbType.Select)]
        [TransactionSupport(TransactionMode.Supported)]
        public virtual BECommonDataArea SelectOne(string unitId, string dataArea, bool withUpdlock = false)
        {
            // Stays null when no row matches, so callers get null for a missing data area.
            BECommonDataArea target = null;

            // SQL文を作成
            StringBuilder sql = new StringBuilder();
            WhereQueryBuilder builder = new WhereQueryBuilder(sql);

            // SELECT句
            sql.Append(m_Gateway.SelectPhrase);

            // Lockヒント
            if (withUpdlock)
            {
                sql.AppendFormat(" {0}", DatabaseFactory.GetLockHintForSqlServer(QueryLockHint.ForUpdate));
            }

            // WHERE句
            builder.AppendString("Name", dataArea, 20);
            // Name and UnitId are both required matches; with no ORDER BY the lock hint below goes
            // straight after the WHERE conditions.
            builder.AppendString("UnitId", unitId, 10);

            // Lockヒント
            if (withUpdlock)
            {
                // With no ORDER BY, the PostgreSQL hint follows the WHERE conditions directly.
                sql.AppendFormat(" {0}", DatabaseFactory.GetLockHintForPostgeSql(QueryLockHint.ForUpdate));
            }

            // リーダ実行
            using (IDataReader reader = m_Gateway.ExecuteReader(sql, builder.Parameters))
            {
                // Only the first row is read; any further matches are ignored.
                if (reader.Read())
                {
                    target = this.CreateFromReader(reader);
                }
            }

            return target;
        }

        /// <summary>
        /// SQLのWHERE条件句を生成する
        /// </summary>
        /// <param name="beCondition">検索条件</param>
        /// <param name="builder">SQL文字列ビルダー</param>
        protected void AppendWherePhrase(BECommonDataAreaCondition beCondition, WhereQueryBuilder builder)
        {
            // A null condition adds no WHERE terms at all.
            if (beCondition == null)
            {
                return;
            }

            //--------------------------------------------------
            // WHERE構文
            //--------------------------------------------------
            builder.AppendString("Name", beCondition.Name, 20);
            // Name is added both as a single value and as a list, so a condition can carry either
            // or both.
            builder.AppendStringCollection("Name", beCondition.NameList, 20);
            // Guid filters are added only when set and are compared as their 16-byte ToByteArray
            // form, the same form Insert writes.
            if (beCondition.IntegrationId.HasValue)
            {
                builder.AppendBytes("IntegrationId", beCondition.IntegrationId.Value.ToByteArray(), 16);
            }
            builder.AppendString("IdentityName", beCondition.IdentityName, 16);
            if (beCondition.CompanyChainId.HasValue)
            {
                builder.AppendBytes("CompanyChainId", beCondition.CompanyChainId.Value.ToByteArray(), 16);
            }
            // Status is passed without a null check, unlike the Guid filters above.
            builder.Append("Status", beCondition.Status);
            builder.AppendCollection("GroupCompanyType", beCondition.GroupCompanyTypeList);
            if (beCondition.GroupCompanyId.HasValue)
            {
                builder.AppendBytes("GroupCompanyId", beCondition.GroupCompanyId.Value.ToByteArray(), 16);
            }
            if (beCondition.GroupCompanyGroupId.HasValue)
            {
                builder.AppendBytes("GroupCompanyGroupId", beCondition.GroupCompanyGroupId.Value.ToByteArray(), 16);
            }
            builder.AppendString("GroupCompanyGroupName", beCondition.GroupCompanyGroupName, 60);
        }

        //--------------------------------------------
        // オブジェクトを作成
        //--------------------------------------------
        /// <summary>
        /// リーダーから会社情報オブジェクトを作成し、値を設定する。
        /// </summary>
        /// <returns>会社情報オブジェクト</returns>
        protected BECommonDataArea CreateFromReader(IDataReader reader)
        {
            // Fields are read strictly by position, indices 0 to 39, so this order must match the
            // gateway's select phrase column for column; reordering either one silently shifts
            // every later field.
            BECommonDataArea data = new BECommonDataArea();

            int columnIndex = 0;
            // Each call reads the current index and then increments it: Name is column 0, UnitId
            // column 1, and so on, down to GroupCompanyString3 at column 39.
            data.Name = TableGateway.FromDBString(reader, columnIndex++);
            data.UnitId = TableGateway.FromDBString(reader, columnIndex++);
            data.DataVersion = TableGateway.FromDBString(reader, columnIndex++);
            // new Guid throws unless the bytes form a 16-byte array, so IntegrationId,
            // CompanyChainId and LocalDbId must be stored as non-null 16-byte values.
            data.IntegrationId = new Guid(TableGateway.FromDBBytes(reader, columnIndex++));
            data.IdentityName = TableGateway.FromDBString(reader, columnIndex++);
            // Int16 columns are cast straight to their enums, so a stored number with no enum
            // member still comes back as an undefined enum value, not an error.
            data.Collation = (DatabaseCollationType)reader.GetInt16(columnIndex++);
            data.CompanyCode = TableGateway.FromDBString(reader, columnIndex++);
            data.CompanyName = TableGateway.FromDBString(reader, columnIndex++);
            data.CompanyKana = TableGateway.FromDBString(reader, columnIndex++);
            data.CompanyTerm = reader.GetInt32(columnIndex++);
            data.CompanyTermStart = reader.GetInt32(columnIndex++);
            data.CompanyTermEnd = reader.GetInt32(columnIndex++);
            data.CompanyType = reader.GetInt16(columnIndex++);
            data.CompanyInt1 = reader.GetInt32(columnIndex++);
            data.CompanyInt2 = reader.GetInt32(columnIndex++);
            data.CompanyInt3 = reader.GetInt32(columnIndex++);
            data.CompanyInt4 = reader.GetInt32(columnIndex++);
            data.CompanyInt5 = reader.GetInt32(columnIndex++);
            data.CompanyString1 = TableGateway.FromDBString(reader, columnIndex++);
            data.CompanyString2 = TableGateway.FromDBString(reader, columnIndex++);
            data.CompanyString3 = TableGateway.FromDBString(reader, columnIndex++);
            data.CompanyString4 = TableGateway.FromDBString(reader, columnIndex++);
            data.CompanyString5 = TableGateway.FromDBString(reader, columnIndex++);
            data.CompanyDescription = TableGateway.FromDBString(reader, columnIndex++);
            data.CompanyChainId = new Guid(TableGateway.FromDBBytes(reader, columnIndex++));
            data.Status = (DataAreaStatus)reader.GetInt16(columnIndex++);
            data.UpdateTime = reader.GetDateTime(columnIndex++);
            // Unlike the casts above, the calendar mode goes through FromDBCompanyKoyomi, so
            // undefined stored values, including the -1 that ToDBCompanyKoyomi writes, come back
            // as null.
            data.CompanyKoyomi = FromDBCompanyKoyomi(reader.GetInt16(columnIndex++));
            data.StatusDescription = TableGateway.FromDBString(reader, columnIndex++);
            data.LocalDbId = new Guid(TableGateway.FromDBBytes(reader, columnIndex++));
            data.GroupCompanyType = (GroupCompanyType)reader.GetInt16(columnIndex++);
            // These two Guid columns may be NULL. A NULL leaves the property as the new object set
            // it, which mirrors Insert and Update writing NULL for Guid.Empty.
            if (!reader.IsDBNull(columnIndex))
            {
                data.GroupCompanyId = new Guid(TableGateway.FromDBBytes(reader, columnIndex));
            }
            // The index moves on outside the if, so a NULL column still advances it and the
            // columns after it stay aligned.
            ++columnIndex;
            if (!reader.IsDBNull(columnIndex))
            {
                data.GroupCompanyGroupId = new Guid(TableGateway.FromDBBytes(reader, columnIndex));
            }
            ++columnIndex;
            data.GroupCompanyGroupName = TableGateway.FromDBString(reader, columnIndex++);
            data.GroupCompanyInt1 = reader.GetInt32(columnIndex++);
            data.GroupCompanyInt2 = reader.GetInt32(columnIndex++);
            data.GroupCompanyInt3 = reader.GetInt32(columnIndex++);
            data.GroupCompanyString1 = TableGateway.FromDBString(reader, columnIndex++);
            data.GroupCompanyString2 = TableGateway.FromDBString(reader, columnIndex++);
            data.GroupCompanyString3 = TableGateway.FromDBString(reader, columnIndex++);

            return data;
        }



        /// <summary>
        /// データ領域情報を追加する。
        /// </summary>
        /// <param name="beDataArea">データ領域情報</param>
        /// <returns>追加行数</returns>
        [MethodException(ExceptionVerbType.Insert)]
        [TransactionSupport(TransactionMode.Supported)]
        public virtual int Insert(BECommonDataArea beDataArea)
        {
            // The caller's object is stamped with the local time before the insert, so after the
            // call it holds the value that was written.
            beDataArea.UpdateTime = DateTime.Now;

            // INSERT文の実行
            int insertedRowCount = m_Gateway.Insert(
                beDataArea.Name,
                beDataArea.UnitId,
                beDataArea.DataVersion,
                beDataArea.IntegrationId.ToByteArray(),
                TableGateway.ToDBString(beDataArea.IdentityName),
                (short)beDataArea.Collation,
                beDataArea.CompanyCode,
                beDataArea.CompanyName,
                TableGateway.ToDBString(beDataArea.CompanyKana),
                beDataArea.CompanyTerm,
                beDataArea.CompanyTermStart,
                beDataArea.CompanyTermEnd,
                beDataArea.CompanyType,
                beDataArea.CompanyInt1,
                beDataArea.CompanyInt2,
                beDataArea.CompanyInt3,
                beDataArea.CompanyInt4,
                beDataArea.CompanyInt5,
                TableGateway.ToDBString(beDataArea.CompanyString1),
                TableGateway.ToDBString(beDataArea.CompanyString2),
                TableGateway.ToDBString(beDataArea.CompanyString3),
                TableGateway.ToDBString(beDataArea.CompanyString4),
                TableGateway.ToDBString(beDataArea.CompanyString5),
                TableGateway.ToDBString(beDataArea.CompanyDescription),
                beDataArea.CompanyChainId.ToByteArray(),
                (short)beDataArea.Status,
                beDataArea.UpdateTime,
                ToDBCompanyKoyomi(beDataArea.CompanyKoyomi),
                TableGateway.ToDBString(beDataArea.StatusDescription),
                beDataArea.LocalDbId.ToByteArray(),
                (short)beDataArea.GroupCompanyType,
                beDataArea.GroupCompanyId == Guid.Empty ? DBNull.Value : TableGateway.ToDBBytes(beDataArea.GroupCompanyId.ToByteArray()),
                beDataArea.GroupCompanyGroupId == Guid.Empty ? DBNull.Value : TableGateway.ToDBBytes(beDataArea.GroupCompanyGroupId.ToByteArray()),
                TableGateway.ToDBString(beDataArea.GroupCompanyGroupName),
                beDataArea.GroupCompanyInt1,
                beDataArea.GroupCompanyInt2,
                beDataArea.GroupCompanyInt3,
                TableGateway.ToDBString(beDataArea.GroupCompanyString1),
                TableGateway.ToDBString(beDataArea.GroupCompanyString2),
                TableGateway.ToDBString(beDataArea.GroupCompanyString3));

            return insertedRowCount;
        }

        /// <summary>
        /// データ領域情報を更新する。
        /// </summary>
        /// <param name="beDataArea">データ領域情報</param>
        /// <returns>更新行数</returns>
        [MethodException(ExceptionVerbType.Update)]
        [TransactionSupport(TransactionMode.Supported)]
        public virtual int Update(BECommonDataArea beDataArea)
        {
            // As in Insert, the caller's object is given the written UpdateTime. The row is
            // identified by the gateway's own key handling, and the return value is the gateway's
            // affected-row count.
            beDataArea.UpdateTime = DateTime.Now;

            // UPDATE文の実行
            int updatedRowCount = m_Gateway.Update(
                beDataArea.Name,
                beDataArea.UnitId,
                beDataArea.DataVersion,
                beDataArea.IntegrationId.ToByteArray(),
                TableGateway.ToDBString(beDataArea.IdentityName),
                (short)beDataArea.Collation,
                beDataArea.CompanyCode,
                beDataArea.CompanyName,
                TableGateway.ToDBString(beDataArea.CompanyKana),
                beDataArea.CompanyTerm,
                beDataArea.CompanyTermStart,
                beDataArea.CompanyTermEnd,
                beDataArea.CompanyType,
                beDataArea.CompanyInt1,
                beDataArea.CompanyInt2,
                beDataArea.CompanyInt3,
                beDataArea.CompanyInt4,
                beDataArea.CompanyInt5,
                TableGateway.ToDBString(beDataArea.CompanyString1),
                TableGateway.ToDBString(beDataArea.CompanyString2),
                TableGateway.ToDBString(beDataArea.CompanyString3),
                TableGateway.ToDBString(beDataArea.CompanyString4),
                TableGateway.ToDBString(beDataArea.CompanyString5),
                TableGateway.ToDBString(beDataArea.CompanyDescription),
                beDataArea.CompanyChainId.ToByteArray(),
                (short)beDataArea.Status,
                beDataArea.UpdateTime,
                ToDBCompanyKoyomi(beDataArea.CompanyKoyomi),
                TableGateway.ToDBString(beDataArea.StatusDescription),
                beDataArea.LocalDbId.ToByteArray(),
                (short)beDataArea.GroupCompanyType,
                beDataArea.GroupCompanyId == Guid.Empty ? DBNull.Value : TableGateway.ToDBBytes(beDataArea.GroupCompanyId.ToByteArray()),
                beDataArea.GroupCompanyGroupId == Guid.Empty ? DBNull.Value : TableGateway.ToDBBytes(beDataArea.GroupCompanyGroupId.ToByteArray()),
                TableGateway.ToDBString(beDataArea.GroupCompanyGroupName),
                beDataArea.GroupCompanyInt1,
                beDataArea.GroupCompanyInt2,
                beDataArea.GroupCompanyInt3,
                TableGateway.ToDBString(beDataArea.GroupCompanyString1),
                TableGateway.ToDBString(beDataArea.GroupCompanyString2),
                TableGateway.ToDBString(beDataArea.GroupCompanyString3));

            return updatedRowCount;
        }

        /// <summary>
        /// データ領域情報を更新する。(一括)
        /// </summary>
        /// <param name="beDataAreas">データ領域情報</param>
        /// <returns>更新行数</returns>
        [MethodException(ExceptionVerbType.Update)]
        [TransactionSupport(TransactionMode.Supported)]
        public virtual int BatchUpdate(List<BECommonDataArea> beDataAreas)
        {
            // Counts executed commands rather than affected rows: an item whose Name matches no
            // row still adds one.
            int updates = 0;

            // SQL文
            UpdateCommandBuilder builder = new UpdateCommandBuilder(m_Gateway.TableName);
            // Sharing the buffer and parameter list places WHERE Name after the SET list, so its
            // parameter comes last, at index 39.
            WhereQueryBuilder whereBuilder = new WhereQueryBuilder(builder.Buffer, builder.Parameters);

            // SET句
            builder.Append("UnitId", DbType.String, 10);
            builder.Append("DataVersion", DbType.String, 20);
            builder.Append("IntegrationId", DbType.Binary, 16);
            builder.Append("IdentityName", DbType.String, 16);
            builder.Append("Collation", DbType.Int16);
            builder.Append("CompanyCode", DbType.String, 10);
            builder.Append("CompanyName", DbType.String, 50);
            builder.Append("CompanyKana", DbType.String, 50);
            builder.Append("CompanyTerm", DbType.Int32);
            builder.Append("CompanyTermStart", DbType.Int32);
            builder.Append("CompanyTermEnd", DbType.Int32);
            builder.Append("CompanyType", DbType.Int16);
            builder.Append("CompanyInt1", DbType.Int32);
            builder.Append("CompanyInt2", DbType.Int32);
            builder.Append("CompanyInt3", DbType.Int32);
            builder.Append("CompanyInt4", DbType.Int32);
            builder.Append("CompanyInt5", DbType.Int32);
            builder.Append("CompanyString1", DbType.String, 64);
            builder.Append("CompanyString2", DbType.String, 64);
            builder.Append("CompanyString3", DbType.String, 64);
            builder.Append("CompanyString4", DbType.String, 64);
            builder.Append("CompanyString5", DbType.String, 64);
            builder.Append("CompanyDescription", DbType.String, 128);
            builder.Append("CompanyChainId", DbType.Binary, 16);
            builder.Append("Status", DbType.Int16);
            builder.Append("UpdateTime", DbType.DateTime);
            builder.Append("CompanyKoyomi", DbType.Int16);
            builder.Append("StatusDescription", DbType.String, 20);
            builder.Append("LocalDbId", DbType.Binary, 16);
            builder.Append("GroupCompanyType", DbType.Int16);
            builder.Append("GroupCompanyId", DbType.Binary, 16);
            builder.Append("GroupCompanyGroupId", DbType.Binary, 16);
            builder.Append("GroupCompanyGroupName", DbType.String, 60);
            builder.Append("GroupCompanyInt1", DbType.Int32);
            builder.Append("GroupCompanyInt2", DbType.Int32);
            builder.Append("GroupCompanyInt3", DbType.Int32);
            builder.Append("GroupCompanyString1", DbType.String, 64);
            builder.Append("GroupCompanyString2", DbType.String, 64);
            builder.Append("GroupCompanyString3", DbType.String, 64);

            // WHERE句
            whereBuilder.Append("Name", DbType.String, 20);

            // The statement is prepared once and then run for each item with new values.
            this.Db.CreatePreparedCommand(builder.ToString(), builder.GetParameterArray());
            // The finally block clears the prepared command even when an item fails partway,
            // though items already executed are not undone by this method.
            try
            {
                foreach (BECommonDataArea beParam in beDataAreas)
                {
                    // 39 SET values plus the WHERE Name make 40 slots.
                    object[] parameters = new object[40];

                    // Each item gets its own timestamp at the moment it is processed, so items in
                    // one batch can differ slightly.
                    beParam.UpdateTime = DateTime.Now;

                    parameters[0] = beParam.UnitId;
                    parameters[1] = beParam.DataVersion;
                    parameters[2] = beParam.IntegrationId.ToByteArray();
                    parameters[3] = TableGateway.ToDBString(beParam.IdentityName);
                    parameters[4] = (short)beParam.Collation;
                    parameters[5] = beParam.CompanyCode;
                    parameters[6] = beParam.CompanyName;
                    parameters[7] = TableGateway.ToDBString(beParam.CompanyKana);
                    parameters[8] = beParam.CompanyTerm;
                    parameters[9] = beParam.CompanyTermStart;
                    parameters[10] = beParam.CompanyTermEnd;
                    parameters[11] = beParam.CompanyType;
                    parameters[12] = beParam.CompanyInt1;
                    parameters[13] = beParam.CompanyInt2;
                    parameters[14] = beParam.CompanyInt3;
                    parameters[15] = beParam.CompanyInt4;
                    parameters[16] = beParam.CompanyInt5;
                    parameters[17] = TableGateway.ToDBString(beParam.CompanyString1);
                    parameters[18] = TableGateway.ToDBString(beParam.CompanyString2);
                    parameters[19] = TableGateway.ToDBString(beParam.CompanyString3);
                    parameters[20] = TableGateway.ToDBString(beParam.CompanyString4);
                    parameters[21] = TableGateway.ToDBString(beParam.CompanyString5);
                    parameters[22] = TableGateway.ToDBString(beParam.CompanyDescription);
                    parameters[23] = beParam.CompanyChainId.ToByteArray();
                    parameters[24] = (short)beParam.Status;
                    parameters[25] = beParam.UpdateTime;
                    parameters[26] = ToDBCompanyKoyomi(beParam.CompanyKoyomi);
                    parameters[27] = TableGateway.ToDBString(beParam.StatusDescription);
                    parameters[28] = beParam.LocalDbId.ToByteArray();
                    parameters[29] = (short)beParam.GroupCompanyType;
                    // Guid.Empty is written as NULL for both group ids, the same rule Insert and
                    // Update follow, and CreateFromReader reads NULL back without setting the
                    // property.
                    parameters[30] = beParam.GroupCompanyId == Guid.Empty ? DBNull.Value : TableGateway.ToDBBytes(beParam.GroupCompanyId.ToByteArray());
                    parameters[31] = beParam.GroupCompanyGroupId == Guid.Empty ? DBNull.Value : TableGateway.ToDBBytes(beParam.GroupCompanyGroupId.ToByteArray());
                    parameters[32] = TableGateway.ToDBString(beParam.GroupCompanyGroupName);
                    parameters[33] = beParam.GroupCompanyInt1;
                    parameters[34] = beParam.GroupCompanyInt2;
                    parameters[35] = beParam.GroupCompanyInt3;
                    parameters[36] = TableGateway.ToDBString(beParam.GroupCompanyString1);
                    parameters[37] = TableGateway.ToDBString(beParam.GroupCompanyString2);
                    parameters[38] = TableGateway.ToDBString(beParam.GroupCompanyString3);

                    // WHERE句
                    parameters[39] = beParam.Name;

                    // The value of each execution is not used; a row that matches nothing does not
                    // stop the loop.
                    this.Db.ExecutePreparedCommand(parameters);
                    // An empty list runs nothing and returns 0.
                    updates++;
                }
            }
            finally
            {
                // Leaves Db without a prepared command, so a later batch can prepare its own.
                this.Db.ClearPreparedCommand();
            }

            return updates;
        }

        /// <summary>
        /// データ領域情報の照合順序と状態を更新する。
        /// </summary>
        /// <param name="dataArea">データ領域名</param>
        /// <param name="collation">照合順序</param>
        /// <param name="status">状態</param>
        /// <returns>更新行数</returns>
        [MethodException(ExceptionVerbType.Update)]
        [TransactionSupport(TransactionMode.Supported)]
        public virtual int UpdateCollationAndStatus(string dataArea, DatabaseCollationType? collation, DataAreaStatus status)
        {
            // Uses a newly created gateway rather than the injected m_Gateway.
            Common_Unit_DataAreaInfoGateway gateway = new Common_Unit_DataAreaInfoGateway();

            // UPDATE文
            UpdateCommandBuilder builder = new UpdateCommandBuilder(gateway.TableName);
            WhereQueryBuilder whereBuilder = new WhereQueryBuilder(builder.Buffer, builder.Parameters);

            // SET句
            if (collation.HasValue)
            {
                // With a null collation the Collation column is left unchanged and only Status and
                // UpdateTime are set.
                builder.Append("Collation", collation.Value);
            }
            // The row is chosen only by Name; UpdateTime is always refreshed as well.
            builder.Append("Status", status);
            builder.Append("UpdateTime", DateTime.Now);
            // WHERE句
            whereBuilder.AppendString("Name", dataArea, 20);

            // UPDATE文の実行
            int updatedRowCount = gateway.ExecuteCommand(builder.Buffer, builder.Parameters);

            return updatedRowCount;
        }

        /// <summary>
        /// データ領域情報の状態と状態詳細を更新する。
        /// </summary>
        /// <param name="dataArea">データ領域名</param>
        /// <param name="status">状態</param>
        /// <param name="statusDescription">状態詳細</param>
        /// <returns>更新行数</returns>
        [MethodException(ExceptionVerbType.Update)]
        [TransactionSupport(TransactionMode.Supported)]
        public virtual int UpdateStatusAndStatusDescription(string dataArea, DataAreaStatus status, string statusDescription)
        {

            // UPDATE文
            UpdateCommandBuilder builder = new UpdateCommandBuilder(m_Gateway.TableName);
            // The SET parameters below are given explicit names in the shared parameter list.
            // UpdateCompanyStatus also filters on Status and StatusDescription, so there the two
            // pairs must not collide.
            WhereQueryBuilder whereBuilder = new WhereQueryBuilder(builder.Buffer, builder.Parameters);

            // SET句
            builder.Append("Status", status, "@UpdateStatus");
            // The description is passed with length 20, the same size BatchUpdate declares for
            // this column.
            builder.AppendString("StatusDescription", statusDescription, 20, "@UpdateStatusDescription");
            builder.Append("UpdateTime", DateTime.Now);
            // WHERE句
            whereBuilder.AppendString("Name", dataArea, 20);

            // UPDATE文の実行
            int updatedRowCount = m_Gateway.ExecuteCommand(builder.Buffer, builder.Parameters);

            return updatedRowCount;
        }

        /// <summary>
        /// 会社情報の状態を更新する。
        /// </summary>
        /// <param name="dataArea">データ領域</param>
        /// <param name="updateStatus">更新状態</param>
        /// <param name="updateStatusDescription">更新状態詳細</param>
        /// <param name="conditionStatus">制御状態</param>
        /// <param name="conditionStatusDescription">制御状態詳細</param>
        /// <returns>更新行数</returns>
        [MethodException(ExceptionVerbType.Update)]
        [TransactionSupport(TransactionMode.Supported)]
        public virtual int UpdateCompanyStatus(string unitId, Guid companyChainId, string dataArea, DataAreaStatus updateStatus, string updateStatusDescription, DataAreaStatus conditionStatus, string conditionStatusDescription)
        {

            // UPDATE文
            UpdateCommandBuilder builder = new UpdateCommandBuilder(m_Gateway.TableName);
            // The SET and WHERE parameters share one list, so the SET values are given the
            // explicit @Update names to stay apart from the WHERE values for the same two columns.
            WhereQueryBuilder whereBuilder = new WhereQueryBuilder(builder.Buffer, builder.Parameters);

            // SET句
            builder.Append("Status", updateStatus, "@UpdateStatus");
            builder.AppendString("StatusDescription", updateStatusDescription, 20, "@UpdateStatusDescription");
            builder.Append("UpdateTime", DateTime.Now);
            // WHERE句
            whereBuilder.AppendString("UnitId", unitId, 10);
            whereBuilder.AppendBytes("CompanyChainId", companyChainId.ToByteArray(), 16);
            whereBuilder.AppendString("Name", dataArea, 20);
            // The update applies only while the row still holds the expected status and
            // description, a compare-and-set. If another process changed Status first, nothing
            // matches and the method returns 0.
            whereBuilder.Append("Status", conditionStatus);
            whereBuilder.AppendString("StatusDescription", conditionStatusDescription, 20);

            // UPDATE文の実行
            int updatedRowCount = m_Gateway.ExecuteCommand(builder.Buffer, builder.Parameters);

            // Callers can treat 0 as the row having left the expected state, or as no row matching
            // the unit, chain id and name.
            return updatedRowCount;
        }

        /// <summary>
        /// 連結会社情報を更新する。(一括)
        /// </summary>
        /// <param name="beDataAreas">データ領域情報</param>
        /// <returns>更新行数</returns>
        [MethodException(ExceptionVerbType.Update)]
        [TransactionSupport(TransactionMode.Supported)]
        public virtual int UpdateGroupCompanies(string unitId, List<BECommonDataArea> beDataAreas)
        {
            // Like BatchUpdate, this counts executions and not affected rows.
            int updates = 0;

            // SQL文
            UpdateCommandBuilder builder = new UpdateCommandBuilder(m_Gateway.TableName);
            WhereQueryBuilder whereBuilder = new WhereQueryBuilder(builder.Buffer, builder.Parameters);

            // SET句
            builder.Append("UpdateTime", DbType.DateTime);
            builder.Append("GroupCompanyType", DbType.Int16);
            builder.Append("GroupCompanyId", DbType.Binary, 16);
            builder.Append("GroupCompanyGroupId", DbType.Binary, 16);
            builder.Append("GroupCompanyGroupName", DbType.String, 60);
            builder.Append("GroupCompanyInt1", DbType.Int32);
            builder.Append("GroupCompanyInt2", DbType.Int32);
            builder.Append("GroupCompanyInt3", DbType.Int32);
            builder.Append("GroupCompanyString1", DbType.String, 64);
            builder.Append("GroupCompanyString2", DbType.String, 64);
            builder.Append("GroupCompanyString3", DbType.String, 64);

            // WHERE句
            whereBuilder.Append("Name", DbType.String, 20);
            // Rows are matched on Name plus UnitId, so an item whose Name belongs to another unit
            // is not updated.
            whereBuilder.Append("UnitId", DbType.String, 10);

            this.Db.CreatePreparedCommand(builder.ToString(), builder.GetParameterArray());
            try
            {
                foreach (BECommonDataArea beParam in beDataAreas)
                {
                    // 11 SET values followed by the two WHERE values, in the order the Append
                    // calls above declared them.
                    object[] parameters = new object[13];

                    beParam.UpdateTime = DateTime.Now;

                    // UpdateTime is slot 0 because it was the first SET column appended.
                    parameters[0] = beParam.UpdateTime;
                    parameters[1] = (short)beParam.GroupCompanyType;
                    parameters[2] = beParam.GroupCompanyId == Guid.Empty ? DBNull.Value : TableGateway.ToDBBytes(beParam.GroupCompanyId.ToByteArray());
                    parameters[3] = beParam.GroupCompanyGroupId == Guid.Empty ? DBNull.Value : TableGateway.ToDBBytes(beParam.GroupCompanyGroupId.ToByteArray());
                    parameters[4] = TableGateway.ToDBString(beParam.GroupCompanyGroupName);
                    parameters[5] = beParam.GroupCompanyInt1;
                    parameters[6] = beParam.GroupCompanyInt2;
                    parameters[7] = beParam.GroupCompanyInt3;
                    parameters[8] = TableGateway.ToDBString(beParam.GroupCompanyString1);
                    parameters[9] = TableGateway.ToDBString(beParam.GroupCompanyString2);
                    parameters[10] = TableGateway.ToDBString(beParam.GroupCompanyString3);
                    // WHERE句
                    parameters[11] = beParam.Name;
                    // The same unitId argument is used for every item, whatever UnitId each entity
                    // carries.
                    parameters[12] = unitId;

                    this.Db.ExecutePreparedCommand(parameters);
                    updates++;
                }
            }
            finally
            {
                // Clears the prepared command whether the loop finished or threw.
                this.Db.ClearPreparedCommand();
            }

            return updates;
        }

        /// <summary>
        /// データ領域の排他プロセスIDを更新する。
        /// </summary>
        /// <param name="dataArea">データ領域名</param>
        /// <param name="exclusiveProcessId">プロセスID</param>
        /// <returns>更新行数</returns>
        [MethodException(ExceptionVerbType.Update)]
        [TransactionSupport(TransactionMode.Supported)]
        public virtual int UpdateExclusiveProcessId(string dataArea, int exclusiveProcessId)
        {
            // The process id is kept in CompanyInt5. ExistsCompany later matches that column
            // against Id in the exclusive process table.
            Common_Unit_DataAreaInfoGateway gateway = new Common_Unit_DataAreaInfoGateway();

            // UPDATE文
            UpdateCommandBuilder builder = new UpdateCommandBuilder(gateway.TableName);
            WhereQueryBuilder whereBuilder = new WhereQueryBuilder(builder.Buffer, builder.Parameters);

            // SET句
            builder.Append("CompanyInt5", exclusiveProcessId);
            // UpdateTime is refreshed together with the process id; the row is chosen only by
            // Name.
            builder.Append("UpdateTime", DateTime.Now);
            // WHERE句
            whereBuilder.AppendString("Name", dataArea, 20);

            // UPDATE文の実行
            int updatedRowCount = gateway.ExecuteCommand(builder.Buffer, builder.Parameters);

            return updatedRowCount;
        }


        /// <summary>
        /// 指定されたデータ領域を削除する。
        /// </summary>
        /// <param name="name">データ領域</param>
        /// <returns>削除行数</returns>
        [MethodException(ExceptionVerbType.Delete)]
        [TransactionSupport(TransactionMode.Supported)]
        public virtual int Delete(string name)
        {
            // Deletion is delegated to a new gateway's Delete with the data-area name; the add-in
            // rows are removed separately by DeleteAddins.
            Common_Unit_DataAreaInfoGateway gateway = new Common_Unit_DataAreaInfoGateway();

            int deletedRowCount = gateway.Delete(name);

            return deletedRowCount;
        }


        //--------------------------------------------
        // 会社の暦モード
        //--------------------------------------------
        /// <summary>
        /// DB値をKoyomiModeに変換する。
        /// </summary>
        protected static KoyomiMode? FromDBCompanyKoyomi(short dbValue)
        {
            // Returns null for any stored number that is not a defined KoyomiMode, for example the
            // -1 written for a missing mode.
            KoyomiMode? mode = null;
            // The short is widened to int before the check; Enum.IsDefined throws when the value's
            // type differs from the enum's underlying type, which is int for an int-based enum.
            if (Enum.IsDefined(typeof(KoyomiMode), (int)dbValue))
            {
                mode = (KoyomiMode)(int)dbValue;
            }
            return mode;
        }

        /// <summary>
        /// KoyomiModeをDB値に変換する。
        /// </summary>
        protected static short ToDBCompanyKoyomi(KoyomiMode? koyomi)
        {
            // -1 stands for no mode. It maps back to null only as long as KoyomiMode defines no
            // member with value -1.
            short dbValue = -1;
            if (koyomi.HasValue)
            {
                dbValue = (short)koyomi.Value;
            }
            return dbValue;
        }

        #endregion

        #region Addin データアクセス

        /// <summary>
        /// データ領域アドインの情報を返す
        /// </summary>
        /// <param name="appId">アプリケーションID(省略した場合は全取得)</param>
        /// <param name="name">データ領域(省略した場合は全取得)</param>
        /// <returns>検索結果</returns>
        [MethodException(ExceptionVerbType.Select)]
        [TransactionSupport(TransactionMode.Supported)]
        public virtual List<BECommonDataAreaAddin> SelectAddins(string appId, string name, bool withUpdlock)
        {
            // Returns an empty list when nothing matches.
            List<BECommonDataAreaAddin> list = new List<BECommonDataAreaAddin>();

            // SQL文を作成
            StringBuilder sql = new StringBuilder();
            WhereQueryBuilder builder = new WhereQueryBuilder(sql);

            // SELECT句
            sql.Append(m_AddinGateway.SelectPhrase);

            // Lockヒント
            if (withUpdlock)
            {
                sql.AppendFormat(" {0}", DatabaseFactory.GetLockHintForSqlServer(QueryLockHint.ForUpdate));
            }

            // WHERE句
            builder.AppendString("Name", name, 20);
            // Both filters go through the same WhereQueryBuilder calls as the data-area queries,
            // with lengths 20 for Name and 10 for AppId.
            builder.AppendString("AppId", appId, 10);

            // ORDER BY句
            sql.Append(" ORDER BY Name, AppId");
            // Lockヒント
            if (withUpdlock)
            {
                // As in Select, the PostgreSQL lock hint follows ORDER BY while the SQL Server
                // hint sits after the select phrase.
                sql.AppendFormat(" {0}", DatabaseFactory.GetLockHintForPostgeSql(QueryLockHint.ForUpdate));
            }

            // リーダ実行
            using (IDataReader reader = m_AddinGateway.ExecuteReader(sql, builder.Parameters))
            {
                while (reader.Read())
                {
                    // Each row is mapped by position through CreateAddinFromReader.
                    BECommonDataAreaAddin target = this.CreateAddinFromReader(reader);
                    list.Add(target);
                }
            }

            return list;
        }

        /// <summary>
        /// リーダーからアドイン情報オブジェクトを作成し、値を設定する。
        /// </summary>
        /// <returns>アドイン情報オブジェクト</returns>
        protected BECommonDataAreaAddin CreateAddinFromReader(IDataReader reader)
        {
            // Maps by column position in the same order InsertAddin writes: data-area name,
            // application id, add-in id, data version, five more columns, then UpdateTime.
            BECommonDataAreaAddin dataAddin = new BECommonDataAreaAddin();

            int columnIndex = 0;
            dataAddin.DataAreaName = TableGateway.FromDBString(reader, columnIndex++);
            // Column 1, the application id position, is read and discarded; the entity keeps no
            // application id.
            TableGateway.FromDBString(reader, columnIndex++);
            dataAddin.AddinId = TableGateway.FromDBString(reader, columnIndex++);
            dataAddin.DataVersion = TableGateway.FromDBString(reader, columnIndex++);
            // Skips the five columns that InsertAddin and UpdateAddin always fill with DBNull;
            // after the four reads the index is 4, and this moves it to 9.
            columnIndex += 5;
            // UpdateTime is column 9, so the select phrase must keep it in that position.
            dataAddin.UpdateTime = reader.GetDateTime(columnIndex++);

            return dataAddin;
        }

        /// <summary>
        /// データ領域アドインを追加する
        /// </summary>
        /// <param name="appId">アプリケーションID</param>
        /// <param name="beAddin">データ領域アドイン情報</param>
        /// <returns>追加行数</returns>
        [MethodException(ExceptionVerbType.Insert)]
        [TransactionSupport(TransactionMode.Supported)]
        public virtual int InsertAddin(string appId, BECommonDataAreaAddin beAddin)
        {
            // Uses a new gateway rather than m_AddinGateway.
            Common_App_DataAreaAddinGateway addinGateway = new Common_App_DataAreaAddinGateway();

            // The caller's object receives the timestamp that is written.
            beAddin.UpdateTime = DateTime.Now;

            // INSERT文の実行
            int insertedRowCount = addinGateway.Insert(
                beAddin.DataAreaName,
                appId,
                beAddin.AddinId,
                beAddin.DataVersion,
                DBNull.Value,
                DBNull.Value,
                DBNull.Value,
                DBNull.Value,
                DBNull.Value,
                beAddin.UpdateTime);

            return insertedRowCount;
        }

        /// <summary>
        /// データ領域アドインを更新する
        /// </summary>
        /// <param name="appId">アプリケーションID</param>
        /// <param name="beAddin">データ領域アドイン情報</param>
        /// <returns>更新行数</returns>
        [MethodException(ExceptionVerbType.Update)]
        [TransactionSupport(TransactionMode.Supported)]
        public virtual int UpdateAddin(string appId, BECommonDataAreaAddin beAddin)
        {
            // Uses a new gateway as well; the row it targets is left to the gateway's Update,
            // which receives the same ten values as the insert.
            Common_App_DataAreaAddinGateway addinGateway = new Common_App_DataAreaAddinGateway();

            // The caller's add-in object receives the written UpdateTime.
            beAddin.UpdateTime = DateTime.Now;

            // UPDATE文の実行
            int updatedRowCount = addinGateway.Update(
                beAddin.DataAreaName,
                appId,
                beAddin.AddinId,
                beAddin.DataVersion,
                DBNull.Value,
                DBNull.Value,
                DBNull.Value,
                DBNull.Value,
                DBNull.Value,
                beAddin.UpdateTime);

            return updatedRowCount;
        }


        /// <summary>
        /// 指定されたデータ領域アドインを削除する。
        /// </summary>
        /// <param name="name">データ領域</param>
        /// <returns>削除行数</returns>
        [MethodException(ExceptionVerbType.Delete)]
        [TransactionSupport(TransactionMode.Supported)]
        public virtual int DeleteAddins(string name)
        {
            // Removes add-in rows for the data-area name through the gateway's Delete.
            Common_App_DataAreaAddinGateway addinGateway = new Common_App_DataAreaAddinGateway();

            int deletedRowCount = addinGateway.Delete(name);

            return deletedRowCount;
        }


        /// <summary>
        /// 指定されたデータ領域アドインを削除する。
        /// </summary>
        /// <param name="name">データ領域</param>
        /// <param name="appId">アプリケーションID</param>
        /// <returns>削除行数</returns>
        [MethodException(ExceptionVerbType.Delete)]
        [TransactionSupport(TransactionMode.Supported)]
        public virtual int DeleteAddins(string name, string appId)
        {
            // Runs on a new Database instance rather than the injected Db.
            IDatabase db = new Database();
            Common_App_DataAreaAddinGateway addinGateway = new Common_App_DataAreaAddinGateway();

            //--------------------------------------------------
            // SQL文
            //--------------------------------------------------
            List<IDbDataParameter> parameters = new List<IDbDataParameter>();
            // Only the table name is formatted into the string; both values are passed as
            // parameters.
            string sql = string.Format("DELETE FROM {0} WHERE (Name = @Name) AND (AppId = @AppId)",
                addinGateway.TableName);


            //--------------------------------------------------
            // パラメータ設定
            //--------------------------------------------------
            // データ領域
            parameters.Add(DatabaseFactory.CreateParameter("@Name", DbType.String, 20, name));

            // アプリケーションID
            parameters.Add(DatabaseFactory.CreateParameter("@AppId", DbType.String, 10, appId));


            //--------------------------------------------------
            // 削除
            //--------------------------------------------------
            // SQLの実行
            int deletedRows = db.ExecuteCommand(sql, parameters.ToArray());

            return deletedRows;
        }


        /// <summary>
        /// 指定されたデータ領域アドインを削除する。
        /// </summary>
        /// <param name="name">データ領域</param>
        /// <param name="appId">アプリケーションID</param>
        /// <param name="addinId">アドインID</param>
        /// <returns>削除行数</returns>
        [MethodException(ExceptionVerbType.Delete)]
        [TransactionSupport(TransactionMode.Supported)]
        public virtual int DeleteAddin(string name, string appId, string addinId)
        {
            // Returns 0 only if a delete removes nothing; both branches return the count from
            // their command.
            int deletedRowCount = 0;
            Common_App_DataAreaAddinGateway addinGateway = new Common_App_DataAreaAddinGateway();
            // With a name, the gateway deletes by data area, application id and add-in id
            // together.
            if (!string.IsNullOrEmpty(name))
            {
                deletedRowCount = addinGateway.Delete(name, appId, addinId);
            }
            else
            {
                // Without a name, the add-in is removed for the application across every data
                // area, using a new Database instance.
                IDatabase db = new Database();

                //--------------------------------------------------
                // SQL文
                //--------------------------------------------------
                List<IDbDataParameter> parameters = new List<IDbDataParameter>();
                // AddinId is sized at 32 characters, wider than the other key parameters.
                string sql = string.Format("DELETE FROM {0} WHERE (AppId = @AppId) AND (AddinId = @AddinId)",
                    addinGateway.TableName);

                // アプリケーションID
                parameters.Add(DatabaseFactory.CreateParameter("@AppId", DbType.String, 10, appId));
                // アドインID
                parameters.Add(DatabaseFactory.CreateParameter("@AddinId", DbType.String, 32, addinId));


                //--------------------------------------------------
                // 削除
                //--------------------------------------------------
                // SQLの実行
                deletedRowCount = db.ExecuteCommand(sql, parameters.ToArray());
            }
            return deletedRowCount;
        }


        #endregion

        #region プラグイン

        /// <summary>
        /// データ領域BCプラグインインスタンスを作成する
        /// </summary>
        public static BusinessComponent.IBCAppConvertPlugin CreateBCAppConvert()
        {
            // Returns null when no plugin is registered under this key.
            BEBCPlugin bePlugin = BCPluginDictionary.FindBCPlugin("BCAppConvert");
            if (bePlugin == null)
            {
                return null;
            }
            // The as cast gives null when the created object does not implement the interface, so
            // callers must handle null both here and when the key is missing.
            return Tool.CreateObject(bePlugin.AssemblyName, bePlugin.TypeName) as BusinessComponent.IBCAppConvertPlugin;
        }


        /// <summary>
        /// データ領域BCプラグインインスタンスを作成する
        /// </summary>
        public static BusinessComponent.IBCAppDataAreaPlugin CreateBCAppDataArea()
        {
            // Same lookup pattern under a different key; null when unregistered or when the
            // created type does not match the interface.
            BEBCPlugin bePlugin = BCPluginDictionary.FindBCPlugin("BCAppDataArea");
            if (bePlugin == null)
            {
                return null;
            }
            return Tool.CreateObject(bePlugin.AssemblyName, bePlugin.TypeName) as BusinessComponent.IBCAppDataAreaPlugin;
        }


        /// <summary>
        /// データ領域BCプラグインインスタンスを作成する
        /// </summary>
        public static BusinessComponent.IBCAppDataAreaValidationPlugin CreateBCAppDataAreaValidation()
        {
            // The validation plugin is registered under this key; the result is null under the
            // same two conditions.
            BEBCPlugin bePlugin = BCPluginDictionary.FindBCPlugin("BCAppDataAreaValid");
            if (bePlugin == null)
            {
                return null;
            }
            return Tool.CreateObject(bePlugin.AssemblyName, bePlugin.TypeName) as BusinessComponent.IBCAppDataAreaValidationPlugin;
        }


        /// <summary>
        /// データ領域BCプラグインインスタンスを作成する
        /// </summary>
        public static BusinessComponent.IBCAppDataAreaFindPlugin CreateBCAppDataAreaFind()
        {
            // Null when the key is missing or the object is not a find plugin.
            BEBCPlugin bePlugin = BCPluginDictionary.FindBCPlugin("BCAppDataAreaFind");
            if (bePlugin == null)
            {
                return null;
            }
            return Tool.CreateObject(bePlugin.AssemblyName, bePlugin.TypeName) as BusinessComponent.IBCAppDataAreaFindPlugin;
        }


        /// <summary>
        /// データ領域BCプラグインインスタンスを作成する
        /// </summary>
        public static BusinessComponent.IBCAppDataAreaErasurePlugin CreateBCAppDataAreaErasure()
        {
            // Null when the key is missing or the object is not an erasure plugin.
            BEBCPlugin bePlugin = BCPluginDictionary.FindBCPlugin("BCAppDataAreaErasure");
            if (bePlugin == null)
            {
                return null;
            }
            return Tool.CreateObject(bePlugin.AssemblyName, bePlugin.TypeName) as BusinessComponent.IBCAppDataAreaErasurePlugin;
        }

        /// <summary>
        /// データ領域BCプラグインインスタンスを作成する
        /// </summary>
        public static BusinessComponent.IBCAppDataAreaEDocServerPlugin CreateBCAppDataAreaEDocServer()
        {
            // Null when the key is missing or the object is not an EDoc server plugin.
            BEBCPlugin bePlugin = BCPluginDictionary.FindBCPlugin("BCAppDataAreaEDoc");
            if (bePlugin == null)
            {
                return null;
            }
            return Tool.CreateObject(bePlugin.AssemblyName, bePlugin.TypeName) as BusinessComponent.IBCAppDataAreaEDocServerPlugin;
        }

        /// <summary>
        /// データ領域BCプラグインインスタンスを作成する
        /// </summary>
        public static IEnumerable<BusinessComponent.IBCAppDataAreaReferencePlugin> CreateBCAppDataAreaReference()
        {
            // This method does not use the plugin dictionary; it names the assembly and type
            // directly.
            string assemblyName = "TORMETO.AutoBackup.BusinessComponent, Version=*, Culture=neutral, PublicKeyToken=null";
            string typeName = "TORMETO.AutoBackup.BusinessComponent.BCAutoBackupJob";
            var plugin = TORMETO.BaseFramework.Tool.CreateObject(assemblyName, typeName);

            // Being an iterator, the object is created only when the sequence is enumerated, and
            // again on each enumeration. The sequence always holds exactly one element, which is
            // null if the object does not implement the interface.
            yield return plugin as TORMETO.BaseFramework.BusinessComponent.IBCAppDataAreaReferencePlugin;
        }

        /// <summary>
        /// データ領域BCプラグインインスタンスを作成する
        /// </summary>
        public static BusinessComponent.IBCAppCompanyChainPlugin CreateBCAppCompanyChain()
        {
            // Null when the key is missing or the object is not a company-chain plugin.
            BEBCPlugin bePlugin = BCPluginDictionary.FindBCPlugin("BCAppCompanyChain");
            if (bePlugin == null)
            {
                return null;
            }
            return Tool.CreateObject(bePlugin.AssemblyName, bePlugin.TypeName) as BusinessComponent.IBCAppCompanyChainPlugin;
        }

        #endregion

        #region 非スレッドセーフ メソッド (排他移動処理用)

        /// <summary>
        /// 指定された会社が存在するかを返す。 (非スレッドセーフ)
        /// </summary>
        /// <returns>取得結果 (true: 存在する / false: 存在しない)</returns>
        /// <remarks>
        /// 対象会社: ユニットID・連鎖ID
        /// 条件:     正常な状態、もしくは自ユーザーの排他情報により排他処理中の状態
        /// </remarks>
        [MethodException(ExceptionVerbType.Select)]
        [TransactionSupport(TransactionMode.Supported)]
        public virtual bool ExistsCompany(string unitId, Guid companyChainId, string userId)
        {
            // The company counts as present when a row with the unit and chain id either has
            // status 0 or carries in CompanyInt5 the id of an exclusive process row that belongs
            // to this user and program.
            var statusWhere = new StringBuilder();
            statusWhere.Append("Status = @DA_Status_Healthy");

            var exclusiveProcessWhere = new StringBuilder();
            // The subquery links CompanyInt5, set by UpdateExclusiveProcessId, to Id in the
            // exclusive process table.
            exclusiveProcessWhere.Append("CompanyInt5 IN (");
            exclusiveProcessWhere.Append("SELECT Id FROM " + m_ExclusiveProcessGateway.TableName + " ");
            exclusiveProcessWhere.Append("WHERE ProgramId = @EX_ProgramId ");
            exclusiveProcessWhere.Append("AND UserId = @EX_UserId");
            exclusiveProcessWhere.Append(")");

            var sbSQL = new StringBuilder();
            // SQL文字列。COUNT句
            sbSQL.Append("SELECT COUNT(Name) FROM " + m_Gateway.TableName + " ");
            // Both parameters are bound below, with the chain id as 16 bytes in the same form
            // Insert writes.
            sbSQL.Append("WHERE UnitId = @DA_UnitId ");
            sbSQL.Append("AND CompanyChainId = @DA_CompanyChainId ");
            // The two alternatives are bracketed so that OR binds inside the AND chain: WHERE
            // UnitId = ... AND CompanyChainId = ... AND ((Status = ...) OR (CompanyInt5 IN
            // (...))).
            sbSQL.Append(string.Format("AND (({0}) OR ({1}))", statusWhere, exclusiveProcessWhere));

            var parameters = new List<IDbDataParameter>();
            parameters.Add(DatabaseFactory.CreateParameter("@DA_UnitId", DbType.String, 10, unitId));
            parameters.Add(DatabaseFactory.CreateParameter("@DA_CompanyChainId", DbType.Binary, 16, companyChainId.ToByteArray()));
            // The healthy status is passed as the short 0, matching the Int16 Status column.
            parameters.Add(DatabaseFactory.CreateParameter("@DA_Status_Healthy", DbType.Int16, (short)0));
            // The exclusive process rows are filtered to this fixed program id.
            parameters.Add(DatabaseFactory.CreateParameter("@EX_ProgramId", DbType.String, 10, "AREAXLOCK"));
            parameters.Add(DatabaseFactory.CreateParameter("@EX_UserId", DbType.String, 90, userId));

            // Runs on the injected Db, so it takes part in whatever that instance's connection is
            // doing.
            object result = Db.ExecuteScalar(sbSQL.ToString(), parameters.ToArray());

            // No result or a DBNull scalar is treated as not present.
            if (result == null || result == DBNull.Value)
            {
                return false;
            }

            // The scalar is unboxed as int; any count above 0, such as 1 for a single matching
            // row, means the company exists.
            return ((int)result > 0);
        }

        #endregion
    }
}
