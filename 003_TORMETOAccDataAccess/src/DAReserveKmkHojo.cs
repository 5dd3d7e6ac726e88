/*
 * Reads, bulk-inserts and deletes rows of the single ReserveKmkHojo table, where a Type column
 * tells a reserved kmk row from a reserved hojo row. Select builds its SQL from the gateway's
 * select phrase, a Type filter that is always applied, an optional AreaUserId filter, ordering and
 * optional lock hints. It then folds the rows into entities grouped by AreaUserId and Name, each
 * holding a list of ids. BatchInsert does the reverse: it expands every entity into one row per id
 * and writes the rows in blocks. The reference-delete methods remove rows by kmk or hojo id in
 * chunks of 2000 parameters. SelectContainMasterCount counts the rows of one type that point at
 * one id.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Data;
using System.Linq;

using TORMETO.BaseFramework;
using TORMETO.BaseFramework.DB;
using TORMETO.Acc.BusinessEntity;

namespace TORMETO.Acc.DataAccess {
    /// <summary>
    /// 予約科目・補助の DataAccess クラス
    /// </summary>
    /// <remarks>
    /// 予約科目と予約補助は、テーブル構造は分けられていますが、
    /// DA クラスとしては分けずに、ひとつのクラスで取り扱います。
    /// </remarks>
    [ExceptionContext("予約科目・補助", "DAKMK", ServerLayerType.DataAccess)]
    [SessionContext]
    [LoggingContext()]
    class DAReserveKmkHojo {

        internal const string Info = "予約科目・補助";
        internal const string ErrCode = "DARKH";

        /// <summary>
        /// １回の INSERT 文あたりの上限値
        /// </summary>
        private const int InsertBlockMaxCount = 250;

        #region メソッド

        /// <summary>
        /// SELECT 結果の取得時に利用するヘルパーメソッド。
        /// </summary>
        /// <param name="type">取得する情報の種類</param>
        /// <param name="reserveKmkHojoList">設定する List オブジェクト</param>
        /// <param name="reader">データリーダー</param>
        /// <param name="collation">比較方式</param>
        protected static void SetEntityListFromReader(ReserveKmkHojoType type, List<BEReserveKmkHojo> reserveKmkHojoList, IDataReader reader, DatabaseCollationType collation) {
            BEReserveKmkHojo entity = null;
            int index = 0;

            // Columns are read by position: AreaUserId, Type, KmkId, HojoId, UpdateTime, Name,
            // OrderNumber. The gateway's select phrase must return them in exactly this order, or
            // the typed getters read the wrong column.
            int areaUserId = reader.GetInt32(index++);
            short type2     = reader.GetInt16(index++);
            int kmkId       = TableGateway.FromDBInt(reader, index++);
            int hojoId      = TableGateway.FromDBInt(reader, index++);
            DateTime updateTime = TableGateway.FromDBDateTime(reader, index++);
            string name     = reader.GetString(index++);
            short orderNumber = reader.GetInt16(index++);

            // Rows are merged into one entity when AreaUserId matches and Name is equal under the
            // given collation. For example, rows (1, "A", kmk 10) and (1, "A", kmk 11) produce one
            // entity with ReserveIdList [10, 11]. OrderNumber is taken from the first row of the
            // group.
            entity = reserveKmkHojoList.Find(target 
                => target.AreaUserId == areaUserId 
                && StringTool.Equals(target.Name, name, collation));
            if (entity == null) {
                entity = new BEReserveKmkHojo {
                    AreaUserId = areaUserId,
                    Name = name,
                    OrderNumber = orderNumber
                };
                reserveKmkHojoList.Add(entity);
            }

            // The type decides which id column feeds the list: KmkId for All, GeneralLedger and
            // BaseForReturn, and HojoId for SubsidiaryLedger. Any other value throws, even after a
            // new entity has already been added to the list.
            switch (type) {
                case ReserveKmkHojoType.All:
                case ReserveKmkHojoType.GeneralLedger:
                case ReserveKmkHojoType.BaseForReturn:
                    entity.ReserveIdList.Add(kmkId);
                    break;
                case ReserveKmkHojoType.SubsidiaryLedger:
                    entity.ReserveIdList.Add(hojoId);
                    break;
                default:
                    throw new TormetoArgumentException("type に不正な値が渡されました。");
            }

            // When several rows are merged, the entity keeps the latest UpdateTime among them.
            if (entity.UpdateTime < updateTime) {
                entity.UpdateTime = updateTime;
            }
        }

        /// <summary>
        /// 取得条件の設定内容を元に WHERE 句を構築します。
        /// </summary>
        /// <param name="whereQuery">WHERE 句の構築オブジェクト</param>
        /// <param name="beCondition">取得条件が設定された BEReserveKmkHojoCondition オブジェクト</param>
        protected static void AppendWherePhrase(WhereQueryBuilder whereQuery, BEReserveKmkHojoCondition beCondition) {
            if (beCondition == null) {
                return;
            }
            // AreaUserId is the only condition this class translates into SQL. The helper applies
            // the chosen operator to either the single value or the collection.
            WhereQueryBuilderHelper.Append<int>(whereQuery, beCondition.AreaUserIdOperator, "AreaUserId", beCondition.AreaUserId, beCondition.AreaUserIdCollection);
        }
        #endregion

        #region Select メソッド

        /// <summary>
        /// 予約科目・補助を条件検索します。
        /// </summary>
        /// <param name="type">取得する情報の種類</param>
        /// <param name="beCondition">取得条件が設定された BEReserveKmkHojoCondition オブジェクト</param>
        /// <param name="withUpdlock">ロック取得オプション</param>
        /// <param name="collation">比較方式</param>
        /// <returns>条件検索の結果を取得するための List オブジェクト</returns>
        /// <remarks>検索の結果が該当レコードなしの場合は空の List オブジェクトを返します。</remarks>
        [MethodException(ExceptionVerbType.Select)]
        [TransactionSupport(TransactionMode.Required)]
        public virtual List<BEReserveKmkHojo> Select(ReserveKmkHojoType type, BEReserveKmkHojoCondition beCondition, bool withUpdlock, DatabaseCollationType collation) {
            // Returned as-is when the reader yields no rows, so callers get an empty list rather
            // than null.
            List<BEReserveKmkHojo> reserveKmkHojoList = new List<BEReserveKmkHojo>();

            // インスタンスの取得
            ReserveKmkHojoGateway gateway = new ReserveKmkHojoGateway();

            // SQLの作成
            StringBuilder query = new StringBuilder();
            // WHERE句
            WhereQueryBuilder whereQuery = new WhereQueryBuilder(query);

            query.Append(gateway.SelectPhrase);

            if (withUpdlock) {
                // The SQL Server hint goes directly after the select phrase, where a table hint
                // belongs.
                query.AppendFormat(" {0}", DatabaseFactory.GetLockHintForSqlServer(QueryLockHint.ForUpdate));
            }

            //予約科目と予約補助の条件を追加
            whereQuery.Append("Type", type);

            // 取得条件の設定内容を元に SQL を構築
            if (beCondition != null) {
                AppendWherePhrase(whereQuery, beCondition);
            }

            // ソート条件追加
            StringBuilder orderBy = new StringBuilder();
            // A null condition falls back to ordering by AreaUserId and OrderNumber. Any other
            // OrderBy value leaves orderBy empty and skips the direction keyword.
            switch (beCondition?.OrderBy ?? BEReserveKmkHojoCondition.OrderByType.AreaUserIdAndOrderNumber) {
                case BEReserveKmkHojoCondition.OrderByType.AreaUserIdAndOrderNumber:
                    orderBy.Append(" ORDER BY AreaUserId, OrderNumber");
                    break;
                default:
                    break;
            }
            if (orderBy.Length > 0) {
                // Ascending unless a condition is given whose OrderByDirection is false. The
                // keyword attaches only to OrderNumber; AreaUserId stays in SQL's default
                // ascending order.
                orderBy.Append(!(beCondition != null && !beCondition.OrderByDirection) ? " ASC" : " DESC");
            }
            query.Append(orderBy.ToString());

            if (withUpdlock) {
                // The PostgreSQL hint goes at the very end, after ORDER BY, where a FOR UPDATE
                // clause belongs.
                query.AppendFormat(" {0}", DatabaseFactory.GetLockHintForPostgeSql(QueryLockHint.ForUpdate));
            }

            // データベースより取得
            using (IDataReader reader = gateway.ExecuteReader(query, whereQuery.Parameters)) {
                while (reader.Read()) {
                    // Grouping depends on rows with the same AreaUserId and Name being folded in
                    // sequence. The ORDER BY keeps ids within an entity in OrderNumber order.
                    SetEntityListFromReader(type, reserveKmkHojoList, reader, collation);
                }
            }

            return reserveKmkHojoList;
        }

        [TransactionSupport(TransactionMode.Required)]
        [MethodException(ExceptionVerbType.Select)]
        public virtual List<BEReserveKmkHojo> Select(ReserveKmkHojoType type, BEReserveKmkHojoCondition beCondition, DatabaseCollationType collation) {
            // Convenience overload that reads without taking an update lock.
            return this.Select(type, beCondition, false, collation);
        }

        /// <summary>
        /// 取得条件を満たす件数を取得します。
        /// </summary>
        /// <param name="beCondition">BEReserveKmkHojoCondition オブジェクト</param>
        /// <returns>取得条件を満たす件数</returns>
        [TransactionSupport(TransactionMode.Required)]
        [MethodException(ExceptionVerbType.Select)]
        public virtual int SelectCount(BEReserveKmkHojoCondition beCondition) {
            throw new NotImplementedException("使っていません。");
        }
        #endregion

        #region Insert メソッド

        /// <summary>
        /// 予約科目・補助情報を１件登録します。
        /// </summary>
        /// <param name="type">登録する情報の種類</param>
        /// <param name="beInsert">登録する情報が設定された BEReserveKmkHojo オブジェクト</param>
        /// <returns>登録された補助情報</returns>
        [TransactionSupport(TransactionMode.Required)]
        [MethodException(ExceptionVerbType.Insert)]
        public virtual BEReserveKmkHojo Insert(ReserveKmkHojoType type, BEReserveKmkHojo beInsert) {
            throw new NotImplementedException("使っていません。");
        }
        #endregion

        #region BatchInsert メソッド

        /// <summary>
        /// 予約科目・補助を複数件登録します。
        /// </summary>
        /// <param name="type">登録する情報の種類</param>
        /// <param name="beInsertList">登録する情報が設定された BEReserveKmkHojo オブジェクトのリスト</param>
        /// <returns>登録された予約科目・補助情報のリスト</returns>
        [TransactionSupport(TransactionMode.Required)]
        [MethodException(ExceptionVerbType.Insert)]
        public virtual List<BEReserveKmkHojo> BatchInsert(ReserveKmkHojoType type, List<BEReserveKmkHojo> beInsertList) {
            // A null or empty input returns a new empty list and writes nothing.
            if (beInsertList == null || beInsertList.Count == 0) {
                return new List<BEReserveKmkHojo>();
            }

            var batchInsertList = new List<BEReserveKmkHojo>();

            // Flattens each entity into one single-id copy per entry of its ReserveIdList. For
            // example, an entity with ids [10, 11] becomes two rows that differ only in id.
            beInsertList.ForEach(target 
                => batchInsertList.AddRange(target.ReserveIdList.Select(id => new BEReserveKmkHojo {
                    AreaUserId = target.AreaUserId,
                    Name = target.Name,
                    OrderNumber = target.OrderNumber,
                    ReserveIdList = new List<int> { id }
                })));

            // If every input entity had an empty id list, nothing is written and an empty list is
            // returned instead of the input.
            if (batchInsertList.Count == 0) {
                return new List<BEReserveKmkHojo>();
            }
            
            var batchInsertWriteFields = new List<BatchCommandData<BEReserveKmkHojo>> {
                new BatchCommandData<BEReserveKmkHojo>("AreaUserId", DbType.Int32, null, beInsert => beInsert.AreaUserId),
                new BatchCommandData<BEReserveKmkHojo>("Type", DbType.Int16, null, beInsert => (short)(int)type),
                new BatchCommandData<BEReserveKmkHojo>("KmkId", DbType.Int32, null, beInsert => this.GetKmkId(type, beInsert)),
                new BatchCommandData<BEReserveKmkHojo>("HojoId", DbType.Int32, null, beInsert => this.GetHojoId(type, beInsert)),
                new BatchCommandData<BEReserveKmkHojo>("UpdateTime", DbType.DateTime, null, beInsert => TableGateway.ToDBDateTime(beInsert.UpdateTime)),
                new BatchCommandData<BEReserveKmkHojo>("Name", DbType.String, 30, beInsert => beInsert.Name),
                new BatchCommandData<BEReserveKmkHojo>("OrderNumber", DbType.Int16, null, beInsert => beInsert.OrderNumber)
            };
            // Rows go to the ReserveKmkHojo table in INSERT statements of at most 250 rows each.
            var batchInsertCommand = new BatchInsertCommand<BEReserveKmkHojo>("ReserveKmkHojo", InsertBlockMaxCount, batchInsertWriteFields);

            batchInsertCommand.Execute(batchInsertList);

            // The flattened copies were built without an UpdateTime, so the value read here is
            // whatever the batch command left on the first copy. That value is then copied to
            // every input entity.
            DateTime updateTime = batchInsertList[0].UpdateTime;

            beInsertList.ForEach(target => target.UpdateTime = updateTime);

            // Returns the caller's own list, with UpdateTime updated in place, not the flattened
            // rows.
            return beInsertList;
        }

        /// <summary>
        /// 予約科目、予約補助のキー情報取得
        /// </summary>
        /// <param name="type">登録する情報の種類</param>
        /// <param name="entity">登録するエンティティ</param>
        /// <returns>主キー情報</returns>
        private int GetKmkId(ReserveKmkHojoType type, BEReserveKmkHojo entity) {
            switch (type) {
                case ReserveKmkHojoType.All:
                case ReserveKmkHojoType.GeneralLedger:
                case ReserveKmkHojoType.BaseForReturn:
                    // Only the first id is read. BatchInsert calls this on flattened copies that
                    // hold exactly one id.
                    return entity.ReserveIdList[0];
                case ReserveKmkHojoType.SubsidiaryLedger:
                    // Hojo rows store 0 in KmkId; SelectContainMasterCount depends on this split.
                    return 0;
                default:
                    throw new TormetoArgumentException("type に不正な値が渡されました。");
            }
        }
        /// <summary>
        /// 予約科目、予約補助のキー情報取得
        /// </summary>
        /// <param name="type">登録する情報の種類</param>
        /// <param name="entity">登録するエンティティ</param>
        /// <returns>主キー情報</returns>
        private int GetHojoId(ReserveKmkHojoType type, BEReserveKmkHojo entity) {
            switch (type) {
                case ReserveKmkHojoType.All:
                case ReserveKmkHojoType.GeneralLedger:
                case ReserveKmkHojoType.BaseForReturn:
                    return 0;
                case ReserveKmkHojoType.SubsidiaryLedger:
                    // Mirror of GetKmkId: kmk-type rows store 0 in HojoId and hojo rows store
                    // their id here.
                    return entity.ReserveIdList[0];
                default:
                    throw new TormetoArgumentException("type に不正な値が渡されました。");
            }
        }
        #endregion

        #region Delete メソッド
        /// <summary>
        /// 予約科目・補助データを削除します。
        /// </summary>
        /// <param name="areaUserId">地区会社固有ID</param>
        /// <param name="type">登録する情報の種類</param>
        /// <returns>削除されたレコード数</returns>
        [MethodException(ExceptionVerbType.Delete)]
        [TransactionSupport(TransactionMode.Required)]
        public virtual int Delete(ReserveKmkHojoType type, int areaUserId) {
            // インスタンスの取得
            ReserveKmkHojoGateway gateway = new ReserveKmkHojoGateway();

            // Passes both the type and the area user through to the gateway's Delete overload and
            // returns its row count.
            return gateway.Delete(type, areaUserId);
        }

        [TransactionSupport(TransactionMode.Required)]
        [MethodException(ExceptionVerbType.Delete)]
        public virtual int Delete(int areaUserId) {
            // インスタンスの取得
            var gateway = new ReserveKmkHojoGateway();

            // Calls the gateway overload that takes only the area user, with no type argument.
            return gateway.Delete(areaUserId);
        }

        /// <summary>
        /// 予約科目・補助の保護を情報を更新します。
        /// </summary>
        /// <param name="beUpdate">保護情報が設定された BEReserveKmkHojo オブジェクト</param>
        /// <returns>原資科目のリスト</returns>
        [TransactionSupport(TransactionMode.Required)]
        [MethodException(ExceptionVerbType.Update)]
        public virtual BEReserveKmkHojo Update(ReserveKmkHojoType type, BEReserveKmkHojo beUpdate) {
            throw new NotImplementedException("使っていません。");
        }
        #endregion

        #region 科目削除時に呼び出される予約科目・補助削除処理
        /// <summary>
        /// 指定された科目に紐付く科目ＩＤの予約科目・補助を削除
        /// </summary>
        /// <param name="kmkIdList">科目ＩＤのリスト</param>
        [TransactionSupport(TransactionMode.Required)]
        [MethodException(ExceptionVerbType.Delete)]
        public virtual void DeleteRefKmkReserveKmkHojo(List<int> kmkIdList) {
            StringBuilder queryString = null;
            StringBuilder queryStringBase = new StringBuilder();
            StringBuilder inParamStringBase = new StringBuilder();

            List<IDbDataParameter> cmdParam = new List<IDbDataParameter>();

            // The template ends in an IN list with a {0} placeholder, which each chunk fills with
            // its own parameter names.
            queryStringBase.AppendFormat("DELETE FROM {0}", "ReserveKmkHojo");
            queryStringBase.Append(" WHERE");
            queryStringBase.Append(" KmkId IN(");
            queryStringBase.Append("{0}");
            queryStringBase.Append(")");


            int paramNumber = 0;
            // Each id gets a numbered parameter. The counter is not reset between chunks, so the
            // second chunk starts at @KmkId2001.
            kmkIdList.ForEach(kmkId => {
                paramNumber++;

                if (inParamStringBase.Length > 0) {
                    inParamStringBase.Append(", ");
                }

                string key = string.Format("@KmkId{0}", paramNumber);
                inParamStringBase.Append(key);
                cmdParam.Add(DatabaseFactory.CreateParameter(key, DbType.Int32, kmkId));

                // Once 2000 parameters have accumulated, that chunk is deleted right away and both
                // the name list and the parameter list restart. For example, 4500 ids run as
                // chunks of 2000, 2000 and 500.
                if (cmdParam.Count >= 2000) {
                    queryString = new StringBuilder();
                    queryString.AppendFormat(queryStringBase.ToString(), inParamStringBase.ToString());
                    new Database().ExecuteCommand(queryString.ToString(), cmdParam.ToArray());

                    inParamStringBase = new StringBuilder();
                    cmdParam = new List<IDbDataParameter>();
                }
            });

            // 2000 項目毎に削除を実行
            if (inParamStringBase.Length > 0) {
                // Deletes the last partial chunk. An empty kmkIdList leaves inParamStringBase
                // empty, so no statement runs at all.
                queryString = new StringBuilder();
                queryString.AppendFormat(queryStringBase.ToString(), inParamStringBase.ToString());
                new Database().ExecuteCommand(queryString.ToString(), cmdParam.ToArray());
            }
        }
        #endregion

        #region 補助削除時に呼び出される予約科目・補助削除処理
        /// <summary>
        /// 指定された補助に紐付く補助ＩＤの予約科目・補助を削除
        /// </summary>
        /// <param name="hojoIdList">補助ＩＤ</param>
        [TransactionSupport(TransactionMode.Required)]
        [MethodException(ExceptionVerbType.Delete)]
        public virtual void DeleteRefHojoReserveKmkHojo(List<int> hojoIdList) {
            StringBuilder queryBase = new StringBuilder();
            List<IDbDataParameter> cmdParam = new List<IDbDataParameter>();

            // SQLの作成
            queryBase.AppendFormat("DELETE FROM {0}", "ReserveKmkHojo");
            queryBase.Append(" WHERE ");
            // Same chunked IN-list pattern as DeleteRefKmkReserveKmkHojo, but matched on HojoId.
            queryBase.Append("HojoId IN ({0})");

            StringBuilder inParamStringBase = new StringBuilder();
            int paramNumber = 0;
            hojoIdList.ForEach(hojoId => {
                paramNumber++;

                if (inParamStringBase.Length > 0) {
                    inParamStringBase.Append(", ");
                }
                string key = string.Format("@HojoId{0}", paramNumber);
                inParamStringBase.Append(key);
                cmdParam.Add(DatabaseFactory.CreateParameter(key, DbType.Int32, hojoId));

                if (cmdParam.Count >= 2000) {
                    string query = string.Format(queryBase.ToString(), inParamStringBase.ToString());
                    new Database().ExecuteCommand(query, cmdParam.ToArray());

                    inParamStringBase = new StringBuilder();
                    cmdParam = new List<IDbDataParameter>();
                    // Unlike the kmk version, numbering restarts, so every chunk's names begin at
                    // @HojoId1.
                    paramNumber = 0;
                }
            });
            // Deletes the remaining ids; an empty list runs no statement.
            if (inParamStringBase.Length > 0) {
                string query = string.Format(queryBase.ToString(), inParamStringBase.ToString());
                new Database().ExecuteCommand(query, cmdParam.ToArray());
            }
        }
        #endregion

        #region スリープ時に呼び出される予約科目・補助のマスタ含まれるチェック
        /// <summary>
        /// スリープ時に呼び出される予約科目・補助のマスタ含まれるチェック
        /// 科目ID、補助IDが指定されたら対象のデータがマスタに含まれていればデータ行数、含まれていなければ0を返却
        ///　マスタのデータが指定されていないと、予約科目・補助のkmkIdまたはhojoIdが0であること
        /// </summary>
        /// <param name="type">予約科目   0:勘定科目の原資科目
        /// 予約補助 1:補助科目の原資補助</param>
        /// <param name="id">条件ID kmkIDまたはhojoIdのどちらかが0</param>
        /// <returns></returns>
        [TransactionSupport(TransactionMode.Required)]
        [MethodException(ExceptionVerbType.Select)]
        public virtual int SelectContainMasterCount(ReserveKmkHojoType type, int id) {
            ReserveKmkHojoGateway gateway = new ReserveKmkHojoGateway();

            StringBuilder sql = new StringBuilder();
            WhereQueryBuilder whereQuery = new WhereQueryBuilder(sql);

            // Counts the matching rows directly with COUNT(AreaUserId), not through the gateway's
            // select phrase.
            sql.AppendFormat("SELECT COUNT(AreaUserId) FROM {0}", gateway.TableName);
            //予約科目と予約補助の条件を追加
            whereQuery.Append("Type", type);
            string idName = "";
            // The type picks the column to compare: KmkId for All, GeneralLedger and
            // BaseForReturn, and HojoId for SubsidiaryLedger.
            switch (type) {
                case ReserveKmkHojoType.All:
                case ReserveKmkHojoType.GeneralLedger:
                case ReserveKmkHojoType.BaseForReturn:
                    idName = "KmkId";
                    break;
                case ReserveKmkHojoType.SubsidiaryLedger:
                    idName = "HojoId";
                    break;
                default:
                    throw new TormetoArgumentException("type に不正な値が渡されました。");
            }
            // Appended as raw text after the Type condition, so it relies on the WHERE clause the
            // builder has already written. The parameter joins the builder's list so it is sent
            // with the command.
            sql.Append($" AND ({idName} = @{idName})");
            whereQuery.Parameters.Add(DatabaseFactory.CreateParameter("@" + idName, DbType.Int32, id));

            // The scalar is cast straight to int: 0 when nothing matches, otherwise the number of
            // rows of this type that reference the id.
            return (int)gateway.ExecuteScalar(sql, whereQuery.Parameters);
        }
        #endregion
    }
}
