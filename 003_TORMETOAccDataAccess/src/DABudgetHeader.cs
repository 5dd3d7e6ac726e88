/*
 * Maps budget header rows to and from BEBudgetHeader entities. It runs the SQL that selects,
 * counts, inserts, updates and deletes them, plus a few summary queries over the approver and
 * input-user columns. The filtered operations share one path: a StringBuilder holds the statement,
 * a WhereQueryBuilder built over that same builder takes conditions through AppendWherePhrase and
 * collects parameters, and a gateway executes the text with those parameters. Rows come back
 * through CreateFromReader, so its column reads must match what the select phrase returns. The
 * batch methods split long id or entity lists into commands of about 2000 parameters and restart
 * parameter numbering for each command, and every method creates its own gateway or Database
 * object instead of sharing state.
 */
using TORMETO.BaseFramework;
using TORMETO.BaseFramework.DataAccess;
using TORMETO.BaseFramework.DB;
using TORMETO.Acc.BusinessEntity;
using System;
using System.Collections.Generic;
using System.Data;
using System.Text;

namespace TORMETO.Acc.DataAccess
{
    /// <summary>
    /// 予算ヘッダーデータアクセス
    /// </summary>
    [ExceptionContext(DABudgetHeader.Info, DABudgetHeader.ErrCode, ServerLayerType.DataAccess)]
    [LoggingContext()]
    [SessionContext()]
    internal class DABudgetHeader : ContextBoundObject
    {
        #region public変数

        /// <summary>
        /// Label and code handed to the ExceptionContext attribute on the class; they are const
        /// because attribute arguments must be compile-time constants.
        /// </summary>
        internal const string Info = "予算ヘッダー";
        internal const string ErrCode = "DABUH";

        #endregion

        #region Public メッソド(1)_Public 初期化

        /// <summary>
        /// コンストラクター
        /// </summary>
        public DABudgetHeader() { }
        #endregion

        #region Protected メソッド

        /// <summary>
        /// データアクセス共通化のためのIDataReaderから各プロパティー設定
        /// </summary>
        /// <param name="reader">Vo作成時使用IDataReader</param>
        /// <returns>作成後のVo</returns>
        protected static BEBudgetHeader CreateFromReader(IDataReader reader)
        {
            // Each column is found by name through GetOrdinal, so column order in the select
            // phrase doesn't matter, but every fld_ name used here must be present in it. Id,
            // owner keys, type, number, date, input user, state and rank are read with GetInt32 or
            // GetInt16 directly, so those columns must not be NULL. Short columns are cast to
            // their enums, and the date's int is cast to IntDate. The five approver ids, five
            // approval times and UpdateTime go through the TableGateway FromDB helpers instead of
            // direct getters.
            return new BEBudgetHeader()
            {
                Id = reader.GetInt32(reader.GetOrdinal(BEBudgetHeader.fld_id))
                , MgrId = reader.GetInt32(reader.GetOrdinal(BEBudgetHeader.fld_MgrId))
                , BuId = reader.GetInt32(reader.GetOrdinal(BEBudgetHeader.fld_BuId))
                , NpcBudgetType = (NpcBudgetType)(reader.GetInt16(reader.GetOrdinal(BEBudgetHeader.fld_NpcBudgetType)))
                , BudgetNumber = reader.GetInt16(reader.GetOrdinal(BEBudgetHeader.fld_BudgetNumber))
                , BudgetDate = (IntDate)reader.GetInt32(reader.GetOrdinal(BEBudgetHeader.fld_BudgetDate))
                , InputAreaUserId = reader.GetInt32(reader.GetOrdinal(BEBudgetHeader.fld_InputAreaUserId))
                , BudgetRegisterState = (BudgetRegisterState)(reader.GetInt16(reader.GetOrdinal(BEBudgetHeader.fld_BudgetRegisterState)))
                , ApprovalRank = (ApprovalRank)(reader.GetInt16(reader.GetOrdinal(BEBudgetHeader.fld_ApprovalRank)))
                , ApprovalAreaUserId1 = TableGateway.FromDBInt(reader, reader.GetOrdinal(BEBudgetHeader.fld_ApprovalAreaUserId1))
                , ApprovalAreaUserId2 = TableGateway.FromDBInt(reader, reader.GetOrdinal(BEBudgetHeader.fld_ApprovalAreaUserId2))
                , ApprovalAreaUserId3 = TableGateway.FromDBInt(reader, reader.GetOrdinal(BEBudgetHeader.fld_ApprovalAreaUserId3))
                , ApprovalAreaUserId4 = TableGateway.FromDBInt(reader, reader.GetOrdinal(BEBudgetHeader.fld_ApprovalAreaUserId4))
                , ApprovalAreaUserId5 = TableGateway.FromDBInt(reader, reader.GetOrdinal(BEBudgetHeader.fld_ApprovalAreaUserId5))
                , ApprovalDateTime1 = TableGateway.FromDBDateTime(reader, reader.GetOrdinal(BEBudgetHeader.fld_ApprovalDateTime1))
                , ApprovalDateTime2 = TableGateway.FromDBDateTime(reader, reader.GetOrdinal(BEBudgetHeader.fld_ApprovalDateTime2))
                , ApprovalDateTime3 = TableGateway.FromDBDateTime(reader, reader.GetOrdinal(BEBudgetHeader.fld_ApprovalDateTime3))
                , ApprovalDateTime4 = TableGateway.FromDBDateTime(reader, reader.GetOrdinal(BEBudgetHeader.fld_ApprovalDateTime4))
                , ApprovalDateTime5 = TableGateway.FromDBDateTime(reader, reader.GetOrdinal(BEBudgetHeader.fld_ApprovalDateTime5))
                , UpdateTime = TableGateway.FromDBDateTime(reader, reader.GetOrdinal(BEBudgetHeader.fld_UpdateTime))
            };
        }

        /// <summary>
        /// 検索条件Voから条件文生成処理
        /// </summary>
        /// <param name="whereQuery">クエリーバイルダー</param>
        /// <param name="beCondition">検索条件Vo</param>
        protected static void AppendWherePhrase(WhereQueryBuilder whereQuery, BEBudgetHeaderCondition beCondition)
        {
            // A null condition adds nothing, which leaves the statement without a WHERE clause;
            // the callers in this class also check for null first, so this is a second guard.
            if (beCondition == null) { return; }

            //プライマリーキー
            WhereQueryBuilderHelper.Append<int>(whereQuery, beCondition.IdOperator, BEBudgetHeader.fld_id, beCondition.Id, beCondition.IdCollection);

            // Each filterable field gets one helper call that carries the operator, single value
            // and collection the condition holds for it. The helper writes into whereQuery, which
            // shares the caller's StringBuilder. BudgetDate, BudgetRegisterState, the approval
            // times and UpdateTime get no call, so no method that relies on this can filter on
            // them.
            WhereQueryBuilderHelper.Append<int>(whereQuery, beCondition.MgrIdOperator, BEBudgetHeader.fld_MgrId, beCondition.MgrId, beCondition.MgrIdCollection);

            WhereQueryBuilderHelper.Append<int>(whereQuery, beCondition.BuIdOperator, BEBudgetHeader.fld_BuId, beCondition.BuId, beCondition.BuIdCollection);

            // Enum-typed fields are passed with their enum as the type argument rather than short;
            // ApprovalRank below does the same.
            WhereQueryBuilderHelper.Append<NpcBudgetType>(whereQuery, beCondition.NpcBudgetTypeOperator, BEBudgetHeader.fld_NpcBudgetType, beCondition.NpcBudgetType, beCondition.NpcBudgetTypeCollection);

            WhereQueryBuilderHelper.Append<short>(whereQuery, beCondition.BudgetNumberOperator, BEBudgetHeader.fld_BudgetNumber, beCondition.BudgetNumber, beCondition.BudgetNumberCollection);

            WhereQueryBuilderHelper.Append<int>(whereQuery, beCondition.InputAreaUserIdOperator, BEBudgetHeader.fld_InputAreaUserId, beCondition.InputAreaUserId, beCondition.InputAreaUserIdCollection);

            WhereQueryBuilderHelper.Append<ApprovalRank>(whereQuery, beCondition.ApprovalRankOperator, BEBudgetHeader.fld_ApprovalRank, beCondition.ApprovalRank, beCondition.ApprovalRankCollection);

            // The five approver-id filters pass a trailing 0 argument that the earlier calls omit;
            // keep it in step across all five slots when changing any of them.
            WhereQueryBuilderHelper.Append<int>(whereQuery, beCondition.ApprovalAreaUserId1Operator, BEBudgetHeader.fld_ApprovalAreaUserId1, beCondition.ApprovalAreaUserId1, beCondition.ApprovalAreaUserId1Collection, 0);

            WhereQueryBuilderHelper.Append<int>(whereQuery, beCondition.ApprovalAreaUserId2Operator, BEBudgetHeader.fld_ApprovalAreaUserId2, beCondition.ApprovalAreaUserId2, beCondition.ApprovalAreaUserId2Collection, 0);

            WhereQueryBuilderHelper.Append<int>(whereQuery, beCondition.ApprovalAreaUserId3Operator, BEBudgetHeader.fld_ApprovalAreaUserId3, beCondition.ApprovalAreaUserId3, beCondition.ApprovalAreaUserId3Collection, 0);

            WhereQueryBuilderHelper.Append<int>(whereQuery, beCondition.ApprovalAreaUserId4Operator, BEBudgetHeader.fld_ApprovalAreaUserId4, beCondition.ApprovalAreaUserId4, beCondition.ApprovalAreaUserId4Collection, 0);

            WhereQueryBuilderHelper.Append<int>(whereQuery, beCondition.ApprovalAreaUserId5Operator, BEBudgetHeader.fld_ApprovalAreaUserId5, beCondition.ApprovalAreaUserId5, beCondition.ApprovalAreaUserId5Collection, 0);
        }
        #endregion

        #region Public メソッド(1)_Public_CRUD

        /// <summary>
        /// 予算ヘッダーSelect
        /// </summary>
        /// <param name="beCondition">検索条件Vo</param>
        /// <param name="withUpdlock">ロック</param>
        /// <returns>検索結果</returns>
        [MethodExceptionAttribute(ExceptionVerbType.Select)]
        [TransactionSupport(TransactionMode.Supported)]
        public virtual List<BEBudgetHeader> Select(BEBudgetHeaderCondition beCondition, bool withUpdlock)
        {
            // Builds the SELECT in this order: select phrase, optional first lock hint, WHERE
            // conditions, ORDER BY, optional second lock hint. It then executes the statement and
            // maps each row.
            List<BEBudgetHeader> results = new List<BEBudgetHeader>();
            BudgetHeaderGateway gateway = new BudgetHeaderGateway();

            StringBuilder queryString = new StringBuilder();
            // whereQuery wraps queryString, so whatever AppendWherePhrase adds lands right after
            // the text queryString holds at that moment; the select phrase and first lock hint
            // must be appended before the WHERE step.
            WhereQueryBuilder whereQuery = new WhereQueryBuilder(queryString);
            queryString.Append(gateway.SelectPhrase);
            if (withUpdlock)
            {
                // This hint sits between the select phrase and the WHERE clause, where a SQL
                // Server table hint goes; the second hint further down follows ORDER BY, where
                // PostgreSQL's locking clause goes. Both are appended whenever withUpdlock is
                // true, whatever the database.
                queryString.AppendFormat(" {0}", DatabaseFactory.GetLockHintForSqlServer());
            }
            if (beCondition != null)
            {
                AppendWherePhrase(whereQuery, beCondition);
            }

            List<string> columnList = new List<string>();
            // Only the UniqueKey ordering adds columns, and a null condition gets it too; any
            // other OrderBy value leaves the list empty, so the result has no ORDER BY. The
            // columns are literal names here, not fld_ constants.
            if (beCondition == null || beCondition.OrderBy == BEBudgetHeaderCondition.OrderByType.UniqueKey)
            {
                columnList.AddRange(new string[] { "MgrId", "BuId", "NpcBudgetType", "BudgetNumber" });
            }

            if (columnList.Count > 0)
            {
                // A null condition sorts ascending; otherwise OrderByDirection is passed as the
                // asc flag. Example: ascending UniqueKey yields " ORDER BY " and then the four
                // columns, each formatted by GetOrderbyColumn and joined with ", ".
                bool asc = (beCondition == null || beCondition.OrderByDirection);
                StringBuilder queryOrder = new StringBuilder();
                queryOrder.Append(" ORDER BY ");
                queryOrder.Append(string.Join(", ",
                           columnList.ConvertAll<string>(
                               (s) => DatabaseFactory.GetOrderbyColumn(s, asc)
                               ).ToArray()));

                queryString.Append(queryOrder.ToString());
            }

            if (withUpdlock)
            {
                queryString.AppendFormat(" {0}", DatabaseFactory.GetLockHintForPostgeSql());
            }

            // The using block disposes the reader even if mapping a row throws. An empty result
            // gives an empty list, never null.
            using (IDataReader reader = gateway.ExecuteReader(queryString, whereQuery.Parameters))
            {
                while (reader.Read())
                {
                    // CreateFromReader maps only the current row; advancing the reader is left to
                    // this loop.
                    results.Add(CreateFromReader(reader));
                }
            }
            return results;
        }

        /// <summary>
        /// 予算ヘッダーSelect
        /// </summary>
        /// <param name="beCondition">検索条件Vo</param>
        /// <returns>検索結果</returns>
        [MethodExceptionAttribute(ExceptionVerbType.Select)]
        [TransactionSupport(TransactionMode.Supported)]
        public virtual List<BEBudgetHeader> Select(BEBudgetHeaderCondition beCondition)
        {
            // Shorthand for a select that never adds lock hints.
            return Select(beCondition, false);
        }

        /// <summary>
        /// 予算ヘッダーSelect
        /// </summary>
        /// <param name="beCondition">検索条件Vo</param>
        /// <returns>検索結果</returns>
        [MethodExceptionAttribute(ExceptionVerbType.Select)]
        [TransactionSupport(TransactionMode.Supported)]
        public virtual int SelectCount(BEBudgetHeaderCondition beCondition)
        {
            // Same WHERE construction as Select but with no ordering or locking; a null condition
            // counts every row.
            BudgetHeaderGateway gateway = new BudgetHeaderGateway();

            StringBuilder queryString = new StringBuilder();
            WhereQueryBuilder whereQuery = new WhereQueryBuilder(queryString);
            queryString.Append(gateway.SelectCountPhrase);
            if (beCondition != null)
            {
                AppendWherePhrase(whereQuery, beCondition);
            }

            return (int)gateway.ExecuteScalar(queryString, whereQuery.Parameters);
        }

        /// <summary>
        /// 予算ヘッダー追加
        /// </summary>
        /// <param name="beInsert">予算ヘッダープロパティー</param>
        /// <returns>予算ヘッダプロパティー</returns>
        [MethodExceptionAttribute(ExceptionVerbType.Create)]
        [TransactionSupport(TransactionMode.Supported)]
        public virtual BEBudgetHeader Insert(BEBudgetHeader beInsert)
        {
            // The Id is taken from DAIdGenerator under the key "BudgetHeader" before the insert,
            // replacing any Id the caller set, and UpdateTime is stamped with local DateTime.Now.
            // Both are written into the passed entity, which is returned as is, so the caller sees
            // the new Id.
            BudgetHeaderGateway gateway = new BudgetHeaderGateway();
            beInsert.Id = new DAIdGenerator().New("BudgetHeader");
            beInsert.UpdateTime = DateTime.Now;

            // The argument order must match the gateway's Insert signature. The same UpdateTime
            // value is passed twice, once right after BudgetDate and again at the end; enums go as
            // short, and approver fields go through ToDBInt and ToDBDateTime.
            gateway.Insert(
                 beInsert.Id
                 , beInsert.MgrId
                 , beInsert.BuId
                 , (short)(beInsert.NpcBudgetType)
                 , beInsert.BudgetNumber
                 , beInsert.BudgetDate
                 , TableGateway.ToDBDateTime(beInsert.UpdateTime)
                 , beInsert.InputAreaUserId
                 , (short)(beInsert.BudgetRegisterState)
                 , (short)(beInsert.ApprovalRank)
                 , TableGateway.ToDBInt(beInsert.ApprovalAreaUserId1)
                 , TableGateway.ToDBInt(beInsert.ApprovalAreaUserId2)
                 , TableGateway.ToDBInt(beInsert.ApprovalAreaUserId3)
                 , TableGateway.ToDBInt(beInsert.ApprovalAreaUserId4)
                 , TableGateway.ToDBInt(beInsert.ApprovalAreaUserId5)
                 , TableGateway.ToDBDateTime(beInsert.ApprovalDateTime1)
                 , TableGateway.ToDBDateTime(beInsert.ApprovalDateTime2)
                 , TableGateway.ToDBDateTime(beInsert.ApprovalDateTime3)
                 , TableGateway.ToDBDateTime(beInsert.ApprovalDateTime4)
                 , TableGateway.ToDBDateTime(beInsert.ApprovalDateTime5)
                 , TableGateway.ToDBDateTime(beInsert.UpdateTime)
            );
            return beInsert;
        }

        /// <summary>
        /// 予算ヘッダー削除
        /// </summary>
        /// <param name="beDelete">削除用予算ヘッダー</param>
        /// <returns>更新件数(0: 削除不可能/1: 削除成功)</returns>
        [MethodExceptionAttribute(ExceptionVerbType.Delete)]
        [TransactionSupport(TransactionMode.Supported)]
        public virtual int Delete(BEBudgetHeader beDelete)
        {
            // Only the entity's Id is used; every other field is ignored.
            BudgetHeaderGateway gateway = new BudgetHeaderGateway();
            return gateway.Delete(beDelete.Id);
        }

        /// <summary>
        /// 予算ヘッダー削除
        /// </summary>
        /// <param name="id">削除用予算ヘッダー</param>
        /// <returns>更新件数(0: 削除不可能/1: 削除成功)</returns>
        [MethodExceptionAttribute(ExceptionVerbType.Delete)]
        [TransactionSupport(TransactionMode.Supported)]
        public virtual int Delete(int id)
        {
            BudgetHeaderGateway gateway = new BudgetHeaderGateway();
            // Same as the entity overload but takes the key directly; the gateway's result is
            // returned unchanged.
            return gateway.Delete(id);
        }


        /// <summary>
        /// 予算ヘッダー削除（一括）
        /// </summary>
        /// <param name="beCondition">条件:予算ヘッダーCondition</param>
        [MethodExceptionAttribute(ExceptionVerbType.Delete)]
        [TransactionSupport(TransactionMode.Supported)]
        public virtual int Delete(BEBudgetHeaderCondition beCondition)
        {
            BudgetHeaderGateway gateway = new BudgetHeaderGateway();

            StringBuilder queryString = new StringBuilder();
            WhereQueryBuilder whereQuery = new WhereQueryBuilder(queryString);
            // With a null condition no WHERE is written, so this statement deletes every row in
            // the table.
            queryString.AppendFormat("DELETE FROM {0}", BEBudgetHeader.TableName);
            if (beCondition != null)
            {
                AppendWherePhrase(whereQuery, beCondition);
            }
            gateway.ExecuteCommand(queryString, whereQuery.Parameters);
            // The number of deleted rows is not read; this overload always returns 0.
            return 0;
        }

        /// <summary>
        /// 予算ヘッダー削除（一括）
        /// </summary>
        /// <param name="headerId">ヘッダーコードリスト</param>
        /// <returns>常に0を返却</returns>
        [MethodExceptionAttribute(ExceptionVerbType.Delete)]
        [TransactionSupport(TransactionMode.Supported)]
        public virtual int BatchDelete(List<int> headerId)
        {
            // Deletes by id in chunks. Ids become @Id1, @Id2 and so on inside an IN list, and once
            // 2000 parameters are collected the chunk runs and the builders and counter start
            // over. Example: 4500 ids run as three commands of 2000, 2000 and 500 parameters, each
            // numbered from @Id1; an empty list runs nothing.
            BudgetDataGateway gateway = new BudgetDataGateway();
            StringBuilder sqlBase = new StringBuilder();
            StringBuilder queryString = new StringBuilder();
            StringBuilder paramString = new StringBuilder();

            List<IDbDataParameter> dbParameters = new List<IDbDataParameter>();
            // sqlBase never changes and is reused as the prefix of every chunk's statement.
            sqlBase.AppendFormat("DELETE FROM {0} WHERE Id IN ", BEBudgetHeader.TableName);
            int i = 0;

            foreach (int item in headerId)
            {
                i++;
                // Each entry ends with ", "; the trailing separator is cut with Remove(Length - 2,
                // 2) just before the chunk's parenthesis is closed.
                paramString.AppendFormat("@Id{0}, ", i.ToString());
                dbParameters.Add((DatabaseFactory.CreateParameter("@Id" + i.ToString(), DbType.Int32, item)));

                //2000件以上いったら削除
                if (dbParameters.Count >= 2000)
                {
                    paramString.Remove(paramString.Length - 2, 2);
                    queryString.AppendFormat("{0}({1})", sqlBase.ToString(), paramString.ToString());
                    gateway.ExecuteCommand(queryString, dbParameters);

                    // New builders and a new list for each chunk keep the next command to its own
                    // parameters; because the counter restarts too, names repeat across separate
                    // commands but never within one.
                    queryString = new StringBuilder();
                    paramString = new StringBuilder();
                    dbParameters = new List<IDbDataParameter>();
                    i = 0;  //数値は2000件で一度初期化
                }
            }

            //端数の削除
            if (dbParameters.Count > 0)
            {
                // Sends the ids left below the threshold. It is skipped when the count is an exact
                // multiple of 2000, because the loop already sent them; for example, 4000 ids
                // leave dbParameters empty here.
                paramString.Remove(paramString.Length - 2, 2);
                queryString.AppendFormat("{0}({1})", sqlBase.ToString(), paramString.ToString());
                gateway.ExecuteCommand(queryString, dbParameters);
            }

            // Affected row counts are not gathered; the method always returns 0.
            return 0;
        }

        /// <summary>
        /// 更新日時更新
        /// </summary>
        /// <param name="idList">予算ヘッダーId</param>
        [MethodExceptionAttribute(ExceptionVerbType.Update)]
        [TransactionSupport(TransactionMode.Supported)]
        public void UpdatUpdateTime(List<int> idList)
        {
            // Sets UpdateTime on every listed header to one timestamp taken before the loop, using
            // UPDATE … WHERE Id IN (…) commands of up to 2000 id parameters. Each command runs
            // through a new Database object rather than a gateway.
            StringBuilder queryStringBase = new StringBuilder();
            StringBuilder queryString = null;
            List<IDbDataParameter> cmdParam = new List<IDbDataParameter>();

            DateTime dt = DateTime.Now;

            // This AppendFormat fills in the table and column. The next line uses plain Append, so
            // its "{0}" stays literal and is later filled with each chunk's IN list through
            // AppendFormat, giving text such as "UPDATE <table> SET <col> = @<col> WHERE Id
            // IN({0})".
            queryStringBase.AppendFormat("UPDATE {0} SET {1} = @{1}", BEBudgetHeader.TableName, BEBudgetHeader.fld_UpdateTime);
            queryStringBase.Append(" WHERE Id IN({0})");

            StringBuilder inParamString = new StringBuilder();
            int paramNumber = 0;

            //Update系:2000件ごとに実行する

            idList.ForEach(id =>
            {
                paramNumber++;
                // The separator goes before every id except the first of a chunk, so no trailing
                // comma needs cutting.
                if (inParamString.Length > 0)
                {
                    inParamString.Append(", ");
                }

                string tmpParamString = string.Format("@Id{0}", paramNumber);
                inParamString.Append(tmpParamString);
                cmdParam.Add(DatabaseFactory.CreateParameter(tmpParamString, DbType.Int32, id));

                // The timestamp parameter is added after the 2000 id parameters, so a full chunk
                // sends 2001 parameters. The same timestamp name is reused in every chunk because
                // each chunk runs as its own command.
                if (cmdParam.Count >= 2000)
                {
                    queryString = new StringBuilder();
                    queryString.AppendFormat(queryStringBase.ToString(), inParamString.ToString());
                    cmdParam.Add(DatabaseFactory.CreateParameter(
                                        "@" + BEBudgetHeader.fld_UpdateTime, TableGateway.ToDBDateTime(dt)));

                    Database database = new Database();
                    database.ExecuteCommand(queryString.ToString(), cmdParam.ToArray());
                    // State is reset after each full chunk, and numbering restarts at @Id1.
                    inParamString = new StringBuilder();
                    cmdParam = new List<IDbDataParameter>();
                    paramNumber = 0;
                }
            });

            // Sends the remaining ids; an empty list, or one whose size is a multiple of 2000,
            // never enters here.
            if (inParamString.Length > 0)
            {
                queryString = new StringBuilder();
                queryString.AppendFormat(queryStringBase.ToString(), inParamString.ToString());
                cmdParam.Add(DatabaseFactory.CreateParameter(
                                  "@" + BEBudgetHeader.fld_UpdateTime, TableGateway.ToDBDateTime(dt)));

                Database database = new Database();
                database.ExecuteCommand(queryString.ToString(), cmdParam.ToArray());
            }
        }

        /// <summary>
        /// 予算ヘッダー更新
        /// </summary>
        /// <param name="beUpdate">更新に使う予算ヘッダー</param>
        /// <param name="updateBudgetDate">更新日付のUpdateField</param>
        /// <param name="updateInputUser">更新者のUpdateField</param>
        [MethodExceptionAttribute(ExceptionVerbType.Update)]
        [TransactionSupport(TransactionMode.Supported)]
        public virtual BEBudgetHeader UpDate(BEBudgetHeader beUpdate, bool updateBudgetDate, bool updateInputUser)
        {
            // Reuses BatchUpDate with a one-element list and updateInputDateTime forced to true,
            // so a single update always writes InputDateTime as well. The element returned is the
            // same object passed in, now with UpdateTime set.
            List<BEBudgetHeader> headerList = new List<BEBudgetHeader>();
            headerList.Add(beUpdate);
            headerList = this.BatchUpDate(headerList, updateBudgetDate, updateInputUser, true);

            return headerList[0];
        }

        /// <summary>
        /// 予算ヘッダー更新
        /// </summary>
        /// <param name="beBudget">更新に使う予算部門</param>
        [MethodExceptionAttribute(ExceptionVerbType.Update)]
        [TransactionSupport(TransactionMode.Supported)]
        public virtual void UpDateDistributionMode(BEBudget beBudget)
        {
            // Writes DistributionMode in the table named by BEBudgetData.TableName, for statistic
            // rows of one header. DistributionMode, KmkId, CyuId and ShoId come only from the
            // first entry of BudgetDataList, so an empty list throws on the [0] index.
            BudgetHeaderGateway gateway = new BudgetHeaderGateway();

            StringBuilder queryString = new StringBuilder();
            WhereQueryBuilder whereQuery = new WhereQueryBuilder(queryString);
            queryString.AppendFormat("UPDATE {0} SET DistributionMode = @DistributionMode ", BEBudgetData.TableName);
            whereQuery.Parameters.Add(DatabaseFactory.CreateParameter("@DistributionMode", DbType.Int16, beBudget.BudgetDataList[0].DistributionMode));
            // The BudgetDataType value is placed in the text as an integer literal rather than
            // sent as a parameter.
            queryString.AppendFormat(" WHERE BudgetDataType = {0} AND ", (int)BudgetDataType.BudgetStatistic);
            queryString.AppendFormat(" BudgetHeaderId = @BudgetHeaderId", BEBudgetData.fld_KmkId);
            whereQuery.Parameters.Add(DatabaseFactory.CreateParameter("@BudgetHeaderId", DbType.Int32, beBudget.BudgetHeader.Id));
            // The parenthesis opened here is closed inside whichever ShoId branch runs, so both
            // branches must keep their ")".
            queryString.AppendFormat(" AND ({0} = @KmkId", BEBudgetData.fld_KmkId);
            whereQuery.Parameters.Add(DatabaseFactory.CreateParameter("@KmkId", DbType.Int32, beBudget.BudgetDataList[0].KmkId));
            // A CyuId of 0 is matched with IS NULL rather than = 0, and ShoId below follows the
            // same rule. Example: CyuId 0 and ShoId 7 end the clause as "AND <CyuId column> IS
            // NULL AND <ShoId column> = @ShoId)" with @ShoId set to 7.
            if (beBudget.BudgetDataList[0].CyuId == 0)
            {
                queryString.AppendFormat(" AND {0} IS NULL", BEBudgetData.fld_CyuId);
            }
            else
            {
                queryString.AppendFormat(" AND {0} = @CyuId", BEBudgetData.fld_CyuId);
                whereQuery.Parameters.Add(DatabaseFactory.CreateParameter("@CyuId", DbType.Int32, beBudget.BudgetDataList[0].CyuId));
            }
            if (beBudget.BudgetDataList[0].ShoId == 0)
            {
                queryString.AppendFormat(" AND {0} IS NULL)", BEBudgetData.fld_ShoId);
            }
            else
            {
                queryString.AppendFormat(" AND {0} = @ShoId)", BEBudgetData.fld_ShoId);
                whereQuery.Parameters.Add(DatabaseFactory.CreateParameter("@ShoId", DbType.Int32, beBudget.BudgetDataList[0].ShoId));
            }

            gateway.ExecuteCommand(queryString, whereQuery.Parameters);
        }

        /// <summary>
        /// 予算ヘッダー更新
        /// </summary>
        /// <param name="beUpdateList">更新に使う予算ヘッダーList</param>
        /// <param name="upDateBudgetDate">更新日付のUpdateField</param>
        /// <param name="updateInputUser">更新者のUpdateField</param>
        [MethodExceptionAttribute(ExceptionVerbType.Update)]
        [TransactionSupport(TransactionMode.Supported)]
        public virtual List<BEBudgetHeader> BatchUpDate(List<BEBudgetHeader> beUpdateList, bool upDateBudgetDate, bool updateInputUser, bool updateInputDateTime)
        {
            // Builds one UPDATE per entity into a single text, each ending with ";" and a newline,
            // so several updates run in one command. Parameter names carry the entity's sequence
            // number, so the third entity uses @<id column>3, which keeps names unique within a
            // command.
            BudgetHeaderGateway gateway = new BudgetHeaderGateway();
            StringBuilder queryString = new StringBuilder();
            List<IDbDataParameter> cmdParams = new List<IDbDataParameter>();

            //同時刻で問題ないので、最初に時間を取得しておく
            DateTime updateTime = DateTime.Now;
            // The lambda captures paramNumber, and it is reset after each flush, so numbering
            // restarts in every command.
            int paramNumber = 0;
            beUpdateList.ForEach(beUpdate =>
            {
                // Every entity, including the caller's objects in the list, gets the same
                // UpdateTime.
                beUpdate.UpdateTime = updateTime;
                paramNumber++;
                queryString.AppendFormat("UPDATE {0} SET", BEBudgetHeader.TableName);
                // The optional assignments come first and each ends with ", ", while the fixed
                // part ends with UpdateTime and no comma. This keeps the SET list well formed for
                // any mix of the three flags.
                if (upDateBudgetDate)
                {
                    queryString.AppendFormat(" {0} = @{0}{1}, ", BEBudgetHeader.fld_BudgetDate, paramNumber.ToString());
                    cmdParams.Add(DatabaseFactory.CreateParameter("@" + BEBudgetHeader.fld_BudgetDate + paramNumber.ToString(), DbType.Int32, beUpdate.BudgetDate));
                }

                if (updateInputUser)
                {
                    queryString.AppendFormat(" {0} = @{0}{1}, ", BEBudgetHeader.fld_InputAreaUserId, paramNumber.ToString());
                    cmdParams.Add(DatabaseFactory.CreateParameter("@" + BEBudgetHeader.fld_InputAreaUserId + paramNumber.ToString(), DbType.Int32, beUpdate.InputAreaUserId));
                }

                if (updateInputDateTime)
                {
                    queryString.AppendFormat(" InputDateTime= @InputDateTime{0}, ", paramNumber.ToString());
                    // InputDateTime is taken from the entity's UpdateTime, which was just set to
                    // updateTime, so both columns receive the same instant.
                    cmdParams.Add(DatabaseFactory.CreateParameter("@InputDateTime" + paramNumber.ToString(), DbType.DateTime, TableGateway.ToDBDateTime(beUpdate.UpdateTime)));
                }

                // The fixed SET part always overwrites register state, rank, all five approver ids
                // and all five approval times. Its "@" + field + number placeholders must match
                // the names SetCmdParams creates exactly. MgrId, BuId, NpcBudgetType and
                // BudgetNumber are never updated.
                queryString.AppendFormat(" {0} = @{0}{1}, {2} = @{2}{1},", BEBudgetHeader.fld_BudgetRegisterState, paramNumber.ToString(), BEBudgetHeader.fld_ApprovalRank);
                queryString.AppendFormat(" {0} = @{0}{1}, {2} = @{2}{1}, {3} = @{3}{1}, {4} =@{4}{1}, {5} = @{5}{1},",
                    BEBudgetHeader.fld_ApprovalAreaUserId1,
                    paramNumber.ToString(),
                    BEBudgetHeader.fld_ApprovalAreaUserId2,
                    BEBudgetHeader.fld_ApprovalAreaUserId3,
                    BEBudgetHeader.fld_ApprovalAreaUserId4,
                    BEBudgetHeader.fld_ApprovalAreaUserId5);

                queryString.AppendFormat(" {0} = @{0}{1}, {2} = @{2}{1}, {3} = @{3}{1}, {4} =@{4}{1}, {5} = @{5}{1}, ",
                    BEBudgetHeader.fld_ApprovalDateTime1,
                    paramNumber.ToString(),
                    BEBudgetHeader.fld_ApprovalDateTime2,
                    BEBudgetHeader.fld_ApprovalDateTime3,
                    BEBudgetHeader.fld_ApprovalDateTime4,
                    BEBudgetHeader.fld_ApprovalDateTime5);

                queryString.AppendFormat(" {0} = @{0}{1}",
                    BEBudgetHeader.fld_UpdateTime,
                    paramNumber.ToString());

                queryString.AppendFormat(" WHERE {0} = @{0}{1};", BEBudgetHeader.fld_id, paramNumber.ToString());
                cmdParams = SetCmdParams(cmdParams, beUpdate, paramNumber.ToString());
                queryString.AppendLine();

                // The flush check runs after a whole entity has been added, so a command can go a
                // little over 2000 parameters. Example: with all three flags each entity adds 17
                // parameters, so the command is sent after the 118th entity at 2006; with no flags
                // each adds 14, sent after the 143rd at 2002.
                if (cmdParams.Count >= 2000)
                {
                    gateway.ExecuteCommand(queryString, cmdParams);
                    queryString = new StringBuilder();
                    cmdParams = new List<IDbDataParameter>();
                    paramNumber = 0;
                }
            });

            // Sends what remains; an empty list sends nothing and is returned unchanged.
            if (queryString.Length > 0)
            {
                gateway.ExecuteCommand(queryString, cmdParams);
            }

            // The same list instance is returned, with each element's UpdateTime now set.
            return beUpdateList;
        }

        /// <summary>
        /// パラメータ設定処理
        /// </summary>
        /// <param name="cmdParams">パラメータ設定リスト</param>
        /// <param name="beBudgetHeader">設定値を格納予算ヘッダークラス</param>
        /// <param name="number">設定列名のパラメータ番号</param>
        /// <returns>予算ヘッダーの更新用パラメータがセットされたList</returns>
        private List<IDbDataParameter> SetCmdParams(List<IDbDataParameter> cmdParams, BEBudgetHeader beBudgetHeader, string number)
        {
            // Appends 14 parameters to the list it receives and returns that same list: id, state,
            // rank, five approver ids, five approval times and UpdateTime. They mirror the
            // placeholders BatchUpDate writes for the fixed SET columns and the WHERE id; the
            // optional BudgetDate, InputAreaUserId and InputDateTime parameters are added by the
            // caller.
            cmdParams.Add(DatabaseFactory.CreateParameter("@" + BEBudgetHeader.fld_id + number, DbType.Int32, beBudgetHeader.Id));
            cmdParams.Add(DatabaseFactory.CreateParameter("@" + BEBudgetHeader.fld_BudgetRegisterState + number, DbType.Int16, beBudgetHeader.BudgetRegisterState));
            cmdParams.Add(DatabaseFactory.CreateParameter("@" + BEBudgetHeader.fld_ApprovalRank + number, DbType.Int16, beBudgetHeader.ApprovalRank));
            // The approver ids are declared here as Int32, as Insert and Select treat them as
            // int.
            cmdParams.Add(DatabaseFactory.CreateParameter("@" + BEBudgetHeader.fld_ApprovalAreaUserId1 + number, DbType.Int32, TableGateway.ToDBInt(beBudgetHeader.ApprovalAreaUserId1)));
            cmdParams.Add(DatabaseFactory.CreateParameter("@" + BEBudgetHeader.fld_ApprovalAreaUserId2 + number, DbType.Int32, TableGateway.ToDBInt(beBudgetHeader.ApprovalAreaUserId2)));
            cmdParams.Add(DatabaseFactory.CreateParameter("@" + BEBudgetHeader.fld_ApprovalAreaUserId3 + number, DbType.Int32, TableGateway.ToDBInt(beBudgetHeader.ApprovalAreaUserId3)));
            cmdParams.Add(DatabaseFactory.CreateParameter("@" + BEBudgetHeader.fld_ApprovalAreaUserId4 + number, DbType.Int32, TableGateway.ToDBInt(beBudgetHeader.ApprovalAreaUserId4)));
            cmdParams.Add(DatabaseFactory.CreateParameter("@" + BEBudgetHeader.fld_ApprovalAreaUserId5 + number, DbType.Int32, TableGateway.ToDBInt(beBudgetHeader.ApprovalAreaUserId5)));
            cmdParams.Add(DatabaseFactory.CreateParameter("@" + BEBudgetHeader.fld_ApprovalDateTime1 + number, DbType.DateTime, TableGateway.ToDBDateTime(beBudgetHeader.ApprovalDateTime1)));
            cmdParams.Add(DatabaseFactory.CreateParameter("@" + BEBudgetHeader.fld_ApprovalDateTime2 + number, DbType.DateTime, TableGateway.ToDBDateTime(beBudgetHeader.ApprovalDateTime2)));
            cmdParams.Add(DatabaseFactory.CreateParameter("@" + BEBudgetHeader.fld_ApprovalDateTime3 + number, DbType.DateTime, TableGateway.ToDBDateTime(beBudgetHeader.ApprovalDateTime3)));
            cmdParams.Add(DatabaseFactory.CreateParameter("@" + BEBudgetHeader.fld_ApprovalDateTime4 + number, DbType.DateTime, TableGateway.ToDBDateTime(beBudgetHeader.ApprovalDateTime4)));
            cmdParams.Add(DatabaseFactory.CreateParameter("@" + BEBudgetHeader.fld_ApprovalDateTime5 + number, DbType.DateTime, TableGateway.ToDBDateTime(beBudgetHeader.ApprovalDateTime5)));
            cmdParams.Add(DatabaseFactory.CreateParameter("@" + BEBudgetHeader.fld_UpdateTime + number, DbType.DateTime, TableGateway.ToDBDateTime(beBudgetHeader.UpdateTime)));

            return cmdParams;
        }

        #endregion

        #region Public メソッド(3)_Public_その他

        /// <summary>
        /// 予算登録データのベース単位における最大承認者レベルの取得
        /// </summary>
        /// <returns>承認者レベル管理クラス</returns>
        [MethodExceptionAttribute(ExceptionVerbType.Execute)]
        [TransactionSupport(TransactionMode.Supported)]
        public virtual BEApprovalLevel GetHighestApprovalLevel()
        {
            // For each approver slot 1 to 5, finds the highest YosanApprovalRight among users
            // referenced in that slot of any header. It runs one query and one reader per slot,
            // and the five results fill the matching ApprovalLevel properties.
            Database database = new Database();

            //登録有無いずれかの承認者レベルが最高の承認者による絞込み
            string queryStringApprovalLevel1 = "SELECT MAX(" + BEAccAreaUser.fld_YosanApprovalRight + ") "
                + "FROM ( SELECT " + BEAccAreaUser.fld_YosanApprovalRight + " "
                + "FROM " + BEBudgetHeader.TableName + ", " + BEAccAreaUser.TableName + " WHERE " + BEBudgetHeader.fld_ApprovalAreaUserId1 + " = " + BEAccAreaUser.TableName + "." + BEAccAreaUser.fld_id + " )" + "TARGET";

            // Each query joins header and user tables through a comma-separated FROM and a WHERE
            // equality on that slot's id, which is an inner join, so headers with NULL in the slot
            // drop out. The inner SELECT is aliased TARGET, and the MAX over it gives one row.
            string queryStringApprovalLevel2 = "SELECT MAX(" + BEAccAreaUser.fld_YosanApprovalRight + ") "
                + "FROM ( SELECT " + BEAccAreaUser.fld_YosanApprovalRight + " "
                + "FROM " + BEBudgetHeader.TableName + ", " + BEAccAreaUser.TableName + " WHERE " + BEBudgetHeader.fld_ApprovalAreaUserId2 + " = " + BEAccAreaUser.TableName + "." + BEAccAreaUser.fld_id + " )" + "TARGET";

            string queryStringApprovalLevel3 = "SELECT MAX(" + BEAccAreaUser.fld_YosanApprovalRight + ") "
                + "FROM ( SELECT " + BEAccAreaUser.fld_YosanApprovalRight + " "
                + "FROM " + BEBudgetHeader.TableName + ", " + BEAccAreaUser.TableName + " WHERE " + BEBudgetHeader.fld_ApprovalAreaUserId3 + " = " + BEAccAreaUser.TableName + "." + BEAccAreaUser.fld_id + " )" + "TARGET";

            string queryStringApprovalLevel4 = "SELECT MAX(" + BEAccAreaUser.fld_YosanApprovalRight + ") "
                + "FROM ( SELECT " + BEAccAreaUser.fld_YosanApprovalRight + " "
                + "FROM " + BEBudgetHeader.TableName + ", " + BEAccAreaUser.TableName + " WHERE " + BEBudgetHeader.fld_ApprovalAreaUserId4 + " = " + BEAccAreaUser.TableName + "." + BEAccAreaUser.fld_id + " )" + "TARGET";

            string queryStringApprovalLevel5 = "SELECT MAX(" + BEAccAreaUser.fld_YosanApprovalRight + ") "
                + "FROM ( SELECT " + BEAccAreaUser.fld_YosanApprovalRight + " "
                + "FROM " + BEBudgetHeader.TableName + ", " + BEAccAreaUser.TableName + " WHERE " + BEBudgetHeader.fld_ApprovalAreaUserId5 + " = " + BEAccAreaUser.TableName + "." + BEAccAreaUser.fld_id + " )" + "TARGET";

            // A level whose reader returns no row keeps the BEApprovalLevel default.
            BEApprovalLevel approvalLevel = new BEApprovalLevel();

            //承認者レベル1
            using (IDataReader reader = database.ExecuteReader(queryStringApprovalLevel1, CommandBehavior.Default))
            {
                // An aggregate without GROUP BY returns one row even when nothing matches, holding
                // NULL, and that NULL maps to ApprovalLevel.None. Example: if no header has a
                // second approver, ApprovalLevel2 becomes None.
                if (reader.Read())
                {
                    if (reader != null && !reader.IsDBNull(0))
                    {
                        // The rights value is read as Int16 and cast to ApprovalLevel; the other
                        // four slots below repeat this mapping.
                        approvalLevel.ApprovalLevel1 = (ApprovalLevel)reader.GetInt16(0);
                    }
                    else
                    {
                        approvalLevel.ApprovalLevel1 = ApprovalLevel.None;
                    }
                }
            }

            //承認者レベル2
            using (IDataReader reader = database.ExecuteReader(queryStringApprovalLevel2, CommandBehavior.Default))
            {
                if (reader.Read())
                {
                    if (reader != null && !reader.IsDBNull(0))
                    {
                        approvalLevel.ApprovalLevel2 = (ApprovalLevel)reader.GetInt16(0);
                    }
                    else
                    {
                        approvalLevel.ApprovalLevel2 = ApprovalLevel.None;
                    }
                }
            }

            //承認者レベル3
            using (IDataReader reader = database.ExecuteReader(queryStringApprovalLevel3, CommandBehavior.Default))
            {
                if (reader.Read())
                {
                    if (reader != null && !reader.IsDBNull(0))
                    {
                        approvalLevel.ApprovalLevel3 = (ApprovalLevel)reader.GetInt16(0);
                    }
                    else
                    {
                        approvalLevel.ApprovalLevel3 = ApprovalLevel.None;
                    }
                }
            }

            //承認者レベル4
            using (IDataReader reader = database.ExecuteReader(queryStringApprovalLevel4, CommandBehavior.Default))
            {
                if (reader.Read())
                {
                    if (reader != null && !reader.IsDBNull(0))
                    {
                        approvalLevel.ApprovalLevel4 = (ApprovalLevel)reader.GetInt16(0);
                    }
                    else
                    {
                        approvalLevel.ApprovalLevel4 = ApprovalLevel.None;
                    }
                }
            }

            //承認者レベル5
            using (IDataReader reader = database.ExecuteReader(queryStringApprovalLevel5, CommandBehavior.Default))
            {
                if (reader.Read())
                {
                    if (reader != null && !reader.IsDBNull(0))
                    {
                        approvalLevel.ApprovalLevel5 = (ApprovalLevel)reader.GetInt16(0);
                    }
                    else
                    {
                        approvalLevel.ApprovalLevel5 = ApprovalLevel.None;
                    }
                }
            }

            return approvalLevel;
        }

        /// <summary>
        /// 承認予算登録データが存在する登録担当者の一覧取得
        /// </summary>
        /// <returns>登録者の戻り値</returns>
        [MethodExceptionAttribute(ExceptionVerbType.Execute)]
        [TransactionSupport(TransactionMode.Supported)]
        public virtual List<int> GetInputUserList()
        {
            // Returns every distinct input user id across all headers in ascending order, with no
            // filter.
            Database database = new Database();

            //登録有無の登録者ID一覧
            string queryString = "SELECT DISTINCT " + BEBudgetHeader.fld_InputAreaUserId + " FROM " + BEBudgetHeader.TableName + " ORDER BY " + BEBudgetHeader.fld_InputAreaUserId;

            List<int> idList = new List<int>();
            using (IDataReader reader = database.ExecuteReader(queryString, CommandBehavior.Default))
            {
                while (reader.Read())
                {
                    // Column 0 is read through the TableGateway helper, as CreateFromReader does
                    // for approver ids.
                    idList.Add(TableGateway.FromDBInt(reader, 0));
                }
            }

            return idList;
        }

        /// <summary>
        /// 承認予算登録データが存在する承認者一覧取得
        /// </summary>
        /// <returns>承認者リスト</returns>
        [MethodExceptionAttribute(ExceptionVerbType.Execute)]
        [TransactionSupport(TransactionMode.Supported)]
        public virtual List<int> GetApprovalUserListList()
        {
            // Collects ids from all five approver columns with UNION ALL, dropping NULLs per slot,
            // then applies DISTINCT over the derived table BH. A user who approves in several
            // slots or headers appears once. No ORDER BY is given, so the list order is whatever
            // the database returns.
            Database database = new Database();

            //承認者ID一覧
            string queryString = "SELECT DISTINCT ApproveUser FROM "
                                + " ( "
                                + "SELECT " + BEBudgetHeader.fld_ApprovalAreaUserId1 + " AS ApproveUser FROM " + BEBudgetHeader.TableName + " WHERE " + BEBudgetHeader.fld_ApprovalAreaUserId1 + " IS NOT NULL "
                                + "UNION ALL "
                                + "SELECT " + BEBudgetHeader.fld_ApprovalAreaUserId2 + " AS ApproveUser FROM " + BEBudgetHeader.TableName + " WHERE " + BEBudgetHeader.fld_ApprovalAreaUserId2 + " IS NOT NULL "
                                + "UNION ALL "
                                + "SELECT " + BEBudgetHeader.fld_ApprovalAreaUserId3 + " AS ApproveUser FROM " + BEBudgetHeader.TableName + " WHERE " + BEBudgetHeader.fld_ApprovalAreaUserId3 + " IS NOT NULL "
                                + "UNION ALL "
                                + "SELECT " + BEBudgetHeader.fld_ApprovalAreaUserId4 + " AS ApproveUser FROM " + BEBudgetHeader.TableName + " WHERE " + BEBudgetHeader.fld_ApprovalAreaUserId4 + " IS NOT NULL "
                                + "UNION ALL "
                                + "SELECT " + BEBudgetHeader.fld_ApprovalAreaUserId5 + " AS ApproveUser FROM " + BEBudgetHeader.TableName + " WHERE " + BEBudgetHeader.fld_ApprovalAreaUserId5 + " IS NOT NULL "
                                + ")BH";

            List<int> idList = new List<int>();
            using (IDataReader reader = database.ExecuteReader(queryString, CommandBehavior.Default))
            {
                while (reader.Read())
                {
                    idList.Add(TableGateway.FromDBInt(reader, 0));
                }
            }

            return idList;
        }

        /// <summary>
        /// 現在登録されている最大伝票番号を取得
        /// </summary>
        /// <returns>「予算登録」の伝票番号</returns>
        [MethodExceptionAttribute(ExceptionVerbType.Execute)]
        [TransactionSupport(TransactionMode.Supported)]
        public virtual BEMaxBudgetNumber GetMaxBudgetNumber()
        {
            // Finds the maximum BudgetNumber for each NpcBudgetType, limited by HAVING to type
            // codes 1 and 2. The query uses the literal table name BudgetHeader rather than
            // BEBudgetHeader.TableName.
            Database database = new Database();

            //最大伝票番号
            string queryString = "SELECT NpcBudgetType AS NpcBudgetType , MAX(BudgetNumber) AS BudgetNumber from BudgetHeader GROUP BY NpcBudgetType HAVING NpcBudgetType IN (1,2)";

            BEMaxBudgetNumber beMaxBudgetNumber = new BEMaxBudgetNumber();
            // Both numbers start at 0, so a type with no headers reports 0.
            beMaxBudgetNumber.DivertBudgetNumber = 0;
            beMaxBudgetNumber.RevisionBudgetNumber = 0;
            using (IDataReader reader = database.ExecuteReader(queryString, CommandBehavior.Default))
            {
                while (reader.Read())
                {
                    // Rows are matched by enum value rather than by position; a returned type that
                    // is neither Revision nor Divert is ignored.
                    NpcBudgetType npcBudgetType = (NpcBudgetType)reader.GetInt16(reader.GetOrdinal("NpcBudgetType"));
                    if (npcBudgetType == NpcBudgetType.Revision)
                    {
                        beMaxBudgetNumber.RevisionBudgetNumber = reader.GetInt16(reader.GetOrdinal("BudgetNumber"));
                    }
                    else if (npcBudgetType == NpcBudgetType.Divert)
                    {
                        beMaxBudgetNumber.DivertBudgetNumber = reader.GetInt16(reader.GetOrdinal("BudgetNumber"));
                    }
                }
            }

            return beMaxBudgetNumber;
        }

        #endregion
    }
}
