/*
 * Reads and writes rows of the MasterLog table, whose columns hold old and new codes and names
 * together with a kind, a type, a user ID and an update time. Select builds its SQL from the
 * gateway's select phrase, a WHERE clause that AppendWherePhrase fills from a condition object, an
 * optional default ORDER BY and optional lock hints, then turns each row into an entity through
 * CreateFromReader. BatchInsert joins one parameterized INSERT per record, fills zero IDs from one
 * reserved ID range, and sends the SQL in blocks of at most BatchInsertBlockCount statements.
 * ContainsAreaUserId checks whether any row refers to a given user ID. The single-row insert,
 * update, delete and count methods all throw NotImplementedException.
 */
using System.Linq;
using System;
using System.Collections.Generic;
using System.Text;
using System.Data;

using TORMETO.BaseFramework;
using TORMETO.BaseFramework.DB;
using TORMETO.BaseFramework.DataAccess;

using TORMETO.Acc.BusinessEntity;

namespace TORMETO.Acc.DataAccess
{
    /// <summary>
    /// マスター履歴
    /// </summary>
    [
    ExceptionContext("マスター履歴", "DAMLG", ServerLayerType.DataAccess),
    LoggingContext,
    SessionContext(SessionMode.FullAuto)
    ]
    internal class DAMasterLog : ContextBoundObject
    {
        // 一括登録時に1リクエストでSQLが大きくなりすぎるとDBのメモリが不足してOutOfMemory発生するのでブロック数を制限
        private const int BatchInsertBlockCount = 130;

        /// <summary>
        /// 情報
        /// </summary>
        internal const string Info = "マスター履歴";

        /// <summary>
        /// エラー番号
        /// </summary>
        internal const string ErrCode = "DAMLG";

        #region AppendWherePhrase

        /// <summary>
        /// Adds one filter per condition property to the WHERE builder, each call passing the
        /// operator, column name, single value and value collection. UpdateTime gets a null
        /// collection, so only its operator and single value are supplied. With a null condition
        /// nothing is added, so the query has no WHERE clause.
        /// </summary>
        protected static void AppendWherePhrase(WhereQueryBuilder whereQuery,
            BEMasterLogCondition beCondition)
        {
            // パラメータがない場合は条件式を追加しない
            if (beCondition == null) return;

            // ID
            WhereQueryBuilderHelper.Append(whereQuery,
                beCondition.IdOperator,
                "Id", beCondition.Id, beCondition.IdCollection);

            // 種別
            WhereQueryBuilderHelper.Append(whereQuery,
                beCondition.KindOperator,
                "Kind", beCondition.Kind, beCondition.KindCollection);

            // 区分
            WhereQueryBuilderHelper.Append(whereQuery,
                beCondition.TypeOperator,
                "Type", beCondition.Type, beCondition.TypeCollection);

            // AreaUserId
            WhereQueryBuilderHelper.Append(whereQuery,
                beCondition.UserIdOperator,
                "UserId", beCondition.UserId, beCondition.UserIdCollection);

            // 更新日時
            WhereQueryBuilderHelper.Append(whereQuery,
                beCondition.UpdateTimeOperator,
                "UpdateTime", beCondition.UpdateTime, (List<DateTime>)null);
        }
        #endregion

        /// <summary>
        /// 複数のレコードをまとめて追加する
        /// </summary>
        /// <param name="beInsertList">登録する情報の集合</param>
        /// <param name="isAutoSettingUpdateTime">システム側で更新日に現時刻をセットします。</param>
        /// <param name="insertedCount">登録に成功したレコード件数</param>
        /// <returns>引数と同じ</returns>
        [
        MethodException(ExceptionVerbType.Insert),
        TransactionSupport(TransactionMode.Required)
        ]
        public virtual List<BEMasterLog> BatchInsert(List<BEMasterLog> beInsertList, bool isAutoSettingUpdateTime,
            out int insertedCount)
        {
            // A null or empty list gives a count of zero and a new empty list, not the list that
            // was passed in, and no ID is reserved.
            if (beInsertList == null || beInsertList.Count == 0)
            {
                insertedCount = 0;
                return new List<BEMasterLog>(0);
            }
            // All statements go into this one builder and parameter list until a block is flushed;
            // both are then replaced or cleared so the next block starts empty.
            var queryString = new StringBuilder();

            var cmdParams = new List<IDbDataParameter>();
            var gt = new MasterLogGateway();

            // One ID request covers every record whose Id is 0. The returned value is handed out
            // as consecutive IDs in list order: with three such records and a returned 500, they
            // get 500, 501 and 502. Records that already have an Id keep it and use up no number.
            var autoIncrementCount = beInsertList.Count(target => target.Id == 0);
            var id = 0;
            if (autoIncrementCount > 0)
            {
                id = new DAIdGenerator().New("MasterLog", autoIncrementCount);
            }
            // The time is taken once, so every record in the call gets the same UpdateTime when
            // auto-setting is on, even across several blocks.
            var inputDateTime = DateTime.Now;

            // 一括登録件数counter
            var insertCount = 0;

            // 各INSERT文の値のパラメータ接尾辞
            var m = 0;

            beInsertList.ForEach(beInsert =>
            {
                // The counter goes up before use, so suffixes run 1 to 130 within a block. Every
                // parameter of a statement carries this suffix, which keeps names such as @Id1 and
                // @Id2 distinct inside one command.
                var number = (++m).ToString();
                queryString.Append("INSERT INTO ");
                queryString.Append("MasterLog");
                queryString.Append(" (");

                // カラム名
                foreach (var item in gt.ColumnList)
                {
                    queryString.Append(item);
                    queryString.Append(", ");
                }
                // Drops the trailing ", " left after the last column name.
                queryString.Remove(queryString.Length - 2, 2);
                queryString.Append(") VALUES (");

                // INSERT文のパラメータ
                foreach (var item in gt.ColumnList)
                {
                    // Each placeholder is written as @, the column name and the suffix, followed
                    // by a line break, which SQL treats as whitespace before the comma.
                    queryString.Append("@");
                    queryString.Append(item);
                    queryString.AppendLine(number);
                    queryString.Append(", ");
                }
                queryString.Remove(queryString.Length - 2, 2);
                queryString.Append(");");
                queryString.AppendLine();

                // The entity passed in is changed in place, so the caller sees the assigned Id in
                // the returned list, which is the same list object.
                if (beInsert.Id == 0)
                {
                    beInsert.Id = id;
                    id++;
                }
                if (isAutoSettingUpdateTime)
                {
                    beInsert.UpdateTime = inputDateTime;
                }
                // The parameter names here must match the column names in the gateway's
                // ColumnList, because the placeholders above are built from that list while the
                // values are added by hand.
                cmdParams.Add(DatabaseFactory.CreateParameter("@Id" + number, DbType.Int32,
                    ((object)beInsert.Id)));
                // Kind and Type are stored as their integer enum values, and CreateFromReader
                // casts them back.
                cmdParams.Add(DatabaseFactory.CreateParameter("@Kind" + number, DbType.Int32,
                    ((object)(int)beInsert.Kind)));
                cmdParams.Add(DatabaseFactory.CreateParameter("@Type" + number, DbType.Int32,
                    ((object)(int)beInsert.Type)));
                // Code columns are sized 10 and name columns 40; formal names take their sizes
                // from the entity's length constants.
                cmdParams.Add(DatabaseFactory.CreateParameter("@OldParentCode" + number, DbType.String, 10,
                    TableGateway.ToDBString(beInsert.OldParentCode)));
                cmdParams.Add(DatabaseFactory.CreateParameter("@OldParent2Code" + number, DbType.String, 10,
                    TableGateway.ToDBString(beInsert.OldParent2Code)));
                cmdParams.Add(DatabaseFactory.CreateParameter("@OldCode" + number, DbType.String, 10,
                    TableGateway.ToDBString(beInsert.OldCode)));
                cmdParams.Add(DatabaseFactory.CreateParameter("@OldName" + number, DbType.String, 40,
                    TableGateway.ToDBString(beInsert.OldName)));
                cmdParams.Add(DatabaseFactory.CreateParameter("@OldFormalName" + number, DbType.String, BEMasterLog.OldFormalNameLength,
                    TableGateway.ToDBString(beInsert.OldFormalName)));
                cmdParams.Add(DatabaseFactory.CreateParameter("@NewParentCode" + number, DbType.String, 10,
                    TableGateway.ToDBString(beInsert.NewParentCode)));
                cmdParams.Add(DatabaseFactory.CreateParameter("@NewParent2Code" + number, DbType.String, 10,
                    TableGateway.ToDBString(beInsert.NewParent2Code)));
                cmdParams.Add(DatabaseFactory.CreateParameter("@NewCode" + number, DbType.String, 10,
                    TableGateway.ToDBString(beInsert.NewCode)));
                cmdParams.Add(DatabaseFactory.CreateParameter("@NewName" + number, DbType.String, 40,
                    TableGateway.ToDBString(beInsert.NewName)));
                cmdParams.Add(DatabaseFactory.CreateParameter("@NewFormalName" + number, DbType.String, BEMasterLog.NewFormalNameLength,
                    TableGateway.ToDBString(beInsert.NewFormalName)));
                cmdParams.Add(DatabaseFactory.CreateParameter("@UserId" + number, DbType.Int32,
                    ((object)beInsert.UserId)));
                cmdParams.Add(DatabaseFactory.CreateParameter("@UpdateTime" + number, DbType.DateTime,
                    TableGateway.ToDBDateTime(beInsert.UpdateTime)));

                // 一括登録データが最大数に達したら中途でExecuteCommandを実行する
                //
                // SQLのコマンド文は一定の最大範囲を超えると実行できません
                //
                // ここではブロック数を130としてSQLの文字数を抑え
                // あまり多くない一括データ処理でも問題がないようにしています
                //
                if (m == BatchInsertBlockCount)
                {
                    // Runs a full block of 130 statements and adds the returned count. For 300
                    // records the commands run after records 130 and 260, and the last 40 go in
                    // the run after the loop. Resetting m lets the next command reuse suffixes
                    // from 1, since each command has its own parameters.
                    insertCount += gt.ExecuteCommand(queryString, cmdParams);
                    queryString = new StringBuilder();
                    cmdParams.Clear();

                    // 各INSERT文の値のパラメータ接尾辞
                    m = 0;
                }
            });

            // 余りのSQL部分をExecuteCommandで実行する
            if (queryString.Length > 0)
            {
                // Runs the statements left after the last full block. If the record count is an
                // exact multiple of 130, the builder is empty here and nothing runs.
                insertCount += gt.ExecuteCommand(queryString, cmdParams);
            }

            // The count is the sum of what each ExecuteCommand call returned, over all blocks.
            insertedCount = insertCount;
            return beInsertList;
        }

        #region ContainsAreaUserId

        /// <summary>
        /// 指定した地区ユーザIDの地区ユーザが使用されているマスター履歴テーブルが存在するか
        /// </summary>
        /// <param name="areaUserId">地区ユーザID</param>
        [
        MethodException(ExceptionVerbType.Select),
        TransactionSupport(TransactionMode.Required)
        ]
        public virtual bool ContainsAreaUserId(int areaUserId)
        {
            // The row limit is asked for twice through helpers named for two database dialects,
            // once just after SELECT and once at the end of the statement. Only whether a row can
            // be read matters, not which Id comes back.
            var db = new Database();
            StringBuilder query = new StringBuilder();
            var whereQuery = new WhereQueryBuilder(query);
            query.AppendFormat("SELECT {0} Id FROM {1} "
                , DatabaseFactory.GetTopForSqlServer(1)
                , "MasterLog"
            );

            // The WHERE builder wraps the same StringBuilder, so this text goes into query right
            // after the FROM part, while the parameter is kept in the builder's own list.
            whereQuery.AppendQuery("WHERE UserId = @AreaUserId ");
            whereQuery.Parameters.Add(DatabaseFactory.CreateParameter("@AreaUserId", areaUserId));
            query.AppendFormat("{0} "
                , DatabaseFactory.GetTopForPostgeSql(1)
            );

            var exists = false;
            using (var reader = db.ExecuteReader(query.ToString(), whereQuery.Parameters.ToArray(), CommandBehavior.Default))
            {
                // Read returns true when at least one matching row exists. The reader is disposed
                // before the result is returned.
                exists = reader.Read();
            }

            return exists;
        }

        #endregion


        #region SelectCount
        /// <summary>
        /// Throws NotImplementedException on every call, so there is no count query here.
        /// </summary>
        [
        MethodException(ExceptionVerbType.Select),
        TransactionSupport(TransactionMode.Required)
        ]
        public virtual int SelectCount(BEMasterLogCondition beCondition)
        {
            throw new NotImplementedException("使っていません。");
        }
        #endregion

        #region Select

        /// <summary>
        /// 複数の抽出
        /// </summary>
        /// <param name="beCondition">取得条件</param>
        [
       MethodException(ExceptionVerbType.Select),
        TransactionSupport(TransactionMode.Required)
        ]
        public virtual List<BEMasterLog> Select(BEMasterLogCondition beCondition)
        {
            // Same as the two-argument overload with no update lock.
            return Select(beCondition, false);
        }

        /// <summary>
        /// 複数の抽出
        /// </summary>
        /// <param name="beCondition">取得条件</param>
        /// <param name="withUpdlock">更新ロック状態で取得するかどうか</param>
        [
        MethodException(ExceptionVerbType.Select),
        TransactionSupport(TransactionMode.Required)
        ]
        public virtual List<BEMasterLog> Select(BEMasterLogCondition beCondition, bool withUpdlock)
        {
            var list = new List<BEMasterLog>();
            var gateway = new MasterLogGateway();
            StringBuilder query = new StringBuilder();
            var whereQuery = new WhereQueryBuilder(query);

            query.Append(gateway.SelectPhrase);

            // The lock hint is also placed in two spots, here after the FROM phrase and again
            // after ORDER BY, through helpers named for two dialects.
            if (withUpdlock)
            {
                query.AppendFormat(" {0}", DatabaseFactory.GetLockHintForSqlServer(QueryLockHint.ForUpdate));
            }

            if (beCondition != null)
            {
                AppendWherePhrase(whereQuery, beCondition);
            }


            // Sorting is added only when the condition is null or asks for UpdateTimeCode. Any
            // other OrderBy value leaves the query without an ORDER BY, so row order is then up to
            // the database.
            List<string> orderbyNameList = new List<string>();

            // OrderBy句を作成
            if (beCondition == null || beCondition.OrderBy == BEMasterLogCondition.OrderByType.UpdateTimeCode)
            {
                // ソートの指定がない場合に使う規定の並び順
                orderbyNameList.AddRange(new string[] { 
                    "UpdateTime"
                    , "NewParentCode"
                    , "NewParent2Code"
                    , "NewCode"
                    , "OldParentCode"
                    , "OldParent2Code"
                    , "OldCode"
                    , "Id"
                });
            }


            // Id is the last sort key, so rows with equal times and codes still come back in a
            // fixed order.
            if (0 < orderbyNameList.Count)
            {
                // One direction is used for all eight columns: ascending when there is no
                // condition or OrderByDirection is true, descending otherwise.
                bool asc = (beCondition == null || beCondition.OrderByDirection == true);

                StringBuilder orderbyClauseBuilder = new StringBuilder();
                orderbyClauseBuilder.Append(" ORDER BY ");
                orderbyClauseBuilder.Append(string.Join(", "
                    , orderbyNameList.ConvertAll<string>(s => DatabaseFactory.GetOrderbyColumn(s, asc)).ToArray())
                );
                query.Append(orderbyClauseBuilder.ToString());
            }

            if (withUpdlock)
            {
                query.AppendFormat(" {0}", DatabaseFactory.GetLockHintForPostgeSql(QueryLockHint.ForUpdate));
            }

            // Parameters gathered by AppendWherePhrase are passed along with the query text. An
            // empty result gives an empty list, not null.
            using (var dr = gateway.ExecuteReader(query, whereQuery.Parameters))
            {
                while (dr.Read())
                {
                    list.Add(CreateFromReader(dr));
                }
            }

            return list;
        }

        /// <summary>
        /// Reads the row by position, so the gateway's SelectPhrase must list columns in exactly
        /// this order: Id, Kind, Type, the five old values, the five new values, UserId,
        /// UpdateTime. The counter i moves one column per field.
        /// </summary>
        protected static BEMasterLog CreateFromReader(IDataReader reader)
        {
            BEMasterLog be = new BEMasterLog();

            int i = 0;

            be.Id = reader.GetInt32(i++);
            // Stored integers are cast straight to the enums without checking that the value is
            // defined.
            be.Kind = (MasterLogKind)reader.GetInt32(i++);
            be.Type = (MasterLogType)reader.GetInt32(i++);
            be.OldParentCode = TableGateway.FromDBString(reader, i++);
            be.OldParent2Code = TableGateway.FromDBString(reader, i++);
            be.OldCode = TableGateway.FromDBString(reader, i++);
            be.OldName = TableGateway.FromDBString(reader, i++);
            be.OldFormalName = TableGateway.FromDBString(reader, i++);
            be.NewParentCode = TableGateway.FromDBString(reader, i++);
            be.NewParent2Code = TableGateway.FromDBString(reader, i++);
            be.NewCode = TableGateway.FromDBString(reader, i++);
            be.NewName = TableGateway.FromDBString(reader, i++);
            be.NewFormalName = TableGateway.FromDBString(reader, i++);
            be.UserId = reader.GetInt32(i++);
            be.UpdateTime = TableGateway.FromDBDateTime(reader, i++);


            return be;
        }
        #endregion

        #region Insert

        /// <summary>
        /// 登録
        /// </summary>
        [
        MethodException(ExceptionVerbType.Insert),
        TransactionSupport(TransactionMode.Required)
        ]
        public virtual BEMasterLog Insert(BEMasterLog beInsert)
        {
            // Throws on every call; single records are added only through BatchInsert.
            throw new NotImplementedException("使っていません。");
        }
        #endregion

        #region Delete

        /// <summary>
        /// 削除
        /// </summary>
        [
        MethodException(ExceptionVerbType.Delete),
        TransactionSupport(TransactionMode.Required)
        ]
        public virtual int Delete(BEMasterLog beDelete)
        {
            // Throws on every call; there is no delete by entity.
            throw new NotImplementedException("使っていません。");
        }

        /// <summary>
        /// 削除
        /// </summary>
        /// <param name="id">削除する行のID</param>
        [
        MethodException(ExceptionVerbType.Delete),
        TransactionSupport(TransactionMode.Required)
        ]
        public virtual int Delete(int id)
        {
            // Throws on every call; there is no delete by ID.
            throw new NotImplementedException("使っていません。");
        }
        #endregion

        #region Update


        /// <summary>
        /// 更新
        /// </summary>
        [
        MethodException(ExceptionVerbType.Update),
        TransactionSupport(TransactionMode.Required)
        ]
        public virtual BEMasterLog Update(BEMasterLog beUpdate, out int updatedCount)
        {
            // Throws on every call, so updatedCount is never assigned.
            throw new NotImplementedException("使っていません。");
        }

        #endregion
    }
}
