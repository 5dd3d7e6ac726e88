/*
 * Stores and queries account-code rows through one gateway fixed at construction; its table name
 * goes into every insert and delete, and its select phrase into every query. BatchInsert reserves
 * a run of ids and sends one prepared insert per entity, with a shared timestamp. DeleteAll clears
 * the table, while BatchDeleteRefMasterWamKmk deletes rows that reference given master ids,
 * splitting them into WHERE clauses of at most 2000 parameters. Select filters on id, account id,
 * sub id and item code, and maps rows by column position through CreateFromReader.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Data;
using System.Linq;
using TORMETO.Acc.BusinessEntity;
using TORMETO.BaseFramework;
using TORMETO.BaseFramework.DataAccess;
using TORMETO.BaseFramework.DB;

namespace TORMETO.Acc.DataAccess
{
    /// <summary>
    /// 電子開示システム勘定科目のデータアクセスクラス
    /// </summary>
    [SessionContext(SessionMode.FullAuto)]
    [ExceptionContext(DAWamKmk.Info, DAWamKmk.ErrCode, ServerLayerType.DataAccess)]
    [LoggingContext()]
    internal class DAWamKmk : ContextBoundObject
    {
        /// <summary>
        /// Assigned once in the constructor and never null afterwards, because a null argument
        /// falls back to a default WamKmkGateway.
        /// </summary>
        private readonly WamKmkGateway m_Gateway;

        /// <summary>
        /// 機能名
        /// </summary>
        internal const string Info = "電子開示システム勘定科目";
        /// <summary>
		/// エラーコード
		/// </summary>
        internal const string ErrCode = "DAWKM";

        /// <summary>
        /// デフォルトコンストラクタ
        /// </summary>
        public DAWamKmk()
            : this(null)
        {
        }

        /// <summary>
        /// ゲートウェイのRDBテーブル名を変更できるコンストラクタ
        /// </summary>
        /// <param name="gateway">使用するゲートウェイ</param>
        public DAWamKmk(WamKmkGateway gateway)
        {
            // Passing null, as the default constructor does, gives the standard gateway; a gateway
            // with another table name redirects every insert, delete and select to that table.
            m_Gateway = gateway ?? new WamKmkGateway();
        }

        /// <summary>
        /// データ一括登録
        /// </summary>
        /// <param name="beInsertList">新規登録するEntityのリスト</param>
        /// <returns>登録データのEntity</returns>
        [MethodException(ExceptionVerbType.Insert)]
        [TransactionSupport(TransactionMode.Required)]
        public virtual List<BEWamKmk> BatchInsert(List<BEWamKmk> beInsertList)
        {
            // Null or empty input returns a new empty list without opening a command or reserving
            // ids.
            if (beInsertList == null || beInsertList.Count == 0)
            {
                return new List<BEWamKmk>();
            }

            Database database = new Database();
            // New is asked for as many ids as there are entities, and its result is used as the
            // first of a consecutive run; e.g. 3 entities starting at 100 get 100, 101 and 102.
            DAIdGenerator idGenerator = new DAIdGenerator();

            // ＩＤを生成
            Int32 id = idGenerator.New("WamKmk", beInsertList.Count);

            // 更新年月日時を統一するため、現在日時を全行で同じ値にしておく。
            DateTime currentDateTime = DateTime.Now;

            // プリペアードステートメントを生成
            InsertCommandBuilder commandBuilder = new InsertCommandBuilder(m_Gateway.TableName);
            // Columns are declared in the same order as the values array built for each entity
            // below, and the two must stay aligned; ItemCode is fixed-length 5 and ClassName up to
            // 128.
            commandBuilder.Append("Id", DbType.Int32);
            commandBuilder.Append("KmkId", DbType.Int32);
            commandBuilder.Append("HojoId", DbType.Int32);
            commandBuilder.Append("ItemCode", DbType.StringFixedLength, 5);
            commandBuilder.Append("ClassName", DbType.String, 128);
            commandBuilder.Append("UpdateTime", DbType.DateTime);
            // The prepared command stays on this database object until ClearPreparedCommand runs
            // after the loop.
            database.CreatePreparedCommand(commandBuilder.ToString(), ((InsertCommandBuilder)commandBuilder).GetParameterArray());

            // SQL文の多重発行を実行する。
            int insertCount = 0;
            beInsertList.ForEach(delegate(BEWamKmk beInsert)
            {
                // Ids and the shared timestamp are written back onto the caller's entities, which
                // is why the input list itself is returned.
                beInsert.Id = id++;
                beInsert.UpdateTime = currentDateTime;
                object[] parameters = {
						beInsert.Id,
						TableGateway.ToDBInt(beInsert.KmkId),
						TableGateway.ToDBInt(beInsert.HojoId),
						TableGateway.ToDBString(beInsert.ItemCode),
						TableGateway.ToDBString(beInsert.ClassName),
						TableGateway.ToDBDateTime(beInsert.UpdateTime)
					};
                // The count returned by each row's call is added to the total.
                insertCount += database.ExecutePreparedCommand(parameters);
            });

            // After the loop, the buffering call runs once and its count is added before the
            // prepared command is cleared.
            insertCount += database.ExecuteBufferingPreparedCommand();

            // プリペアードステートメントを開放
            database.ClearPreparedCommand();

            return beInsertList;
        }

        /// <summary>
        /// 電子開示システム勘定科目を全件削除
        /// </summary>
        /// <returns>削除された件数</returns>
        [MethodException(ExceptionVerbType.Delete)]
        [TransactionSupport(TransactionMode.Required)]
        public virtual Int32 DeleteAll()
        {
            Database database = new Database();
            // Deletes every row from the table named by the gateway passed to the constructor.
            return database.ExecuteCommand(string.Format("DELETE FROM {0}", m_Gateway.TableName));
        }

        /// <summary>
        /// 電子開示システム勘定科目のデータを指定条件で削除
        /// </summary>
        /// <param name="entryItemType">マスタ項目の種類</param>
        /// <param name="masterIdList">マスタ項目のID</param>
        [MethodException(ExceptionVerbType.Delete)]
        [TransactionSupport(TransactionMode.Required)]
        public virtual void BatchDeleteRefMasterWamKmk(EntryItemType entryItemType, List<Int32> masterIdList)
        {
            // A null or empty id list means nothing to delete, so no statement is issued.
            if (masterIdList == null || masterIdList.Count == 0)
            {
                return;
            }

            List<String> conditionQuerys = new List<String>();
            List<IDbDataParameter> parameters = new List<IDbDataParameter>();

            // The loop index becomes the parameter-name suffix, so names stay unique within a
            // batch, e.g. @KmkId0, @KmkId1.
            for (Int32 index = 0; index < masterIdList.Count; index++)
            {
                Int32 masterId = masterIdList[index];
                conditionQuerys.Add(GetConditionQueryForRefMaster(entryItemType, masterId, parameters, index.ToString()));

                // where句１つにつき2000個まで検索条件を指定可能
                if (parameters.Count >= 2000)
                {
                    // Once 2000 parameters have built up, the conditions so far are joined with OR
                    // and deleted, and both lists are cleared; e.g. 4500 ids run as batches of
                    // 2000, 2000 and 500.
                    String whereQuery = String.Format("WHERE {0}", string.Join(" OR", conditionQuerys.ToArray()));
                    DeleteRefMasterWamKmkCore(whereQuery, parameters);
                    conditionQuerys.Clear();
                    parameters.Clear();
                }
            }

            // Deletes whatever remains after the last full batch; this step is skipped when the id
            // count is an exact multiple of 2000.
            if (conditionQuerys.Count > 0)
            {
                String whereQuery = String.Format("WHERE {0}", string.Join(" OR ", conditionQuerys.ToArray()));
                DeleteRefMasterWamKmkCore(whereQuery, parameters);
            }
        }

        /// <summary>
        /// 勘定科目マスタの区分に対応したWHERE句を作成
        /// </summary>
        /// <param name="entryItemType">マスタ項目の種類</param>
        /// <param name="masterId">マスタ項目のID</param>
        /// <param name="parameters">パラメータリスト</param>
        /// <param name="suffix">（任意）パラメータ名に付与するサフィックス</param>
        /// <returns>WHERE句の条件文字列</returns>
        protected static String GetConditionQueryForRefMaster(EntryItemType entryItemType, Int32 masterId,
            List<IDbDataParameter> parameters, String suffix = "")
        {
            String targetMasterName = String.Empty;

            // Kmk filters on KmkId, while Hojo, Cyu and Sho all share the HojoId column; any other
            // type throws before a parameter is added.
            switch (entryItemType)
            {
                case EntryItemType.Kmk:
                    targetMasterName = "KmkId";
                    break;

                case EntryItemType.Hojo:
                case EntryItemType.Cyu:
                case EntryItemType.Sho:
                    targetMasterName = "HojoId";
                    break;

                default:
                    throw new TormetoArgumentException("不正なマスター項目です。");
            }

            // E.g. Hojo with suffix 7 gives @HojoId7 and the condition (HojoId = @HojoId7); the
            // parameter is added to the caller's list as a side effect.
            String parameterName = String.Format("@{0}{1}", targetMasterName, suffix);
            parameters.Add(DatabaseFactory.CreateParameter(parameterName, DbType.Int32, masterId));

            return String.Format("({0} = {1})", targetMasterName, parameterName);
        }

        /// <summary>
        /// 指定された条件の勘定科目情報を削除する
        /// </summary>
        /// <param name="whereQuery">Where句文字列</param>
        /// <param name="parameters">パラメータリスト</param>
        protected virtual void DeleteRefMasterWamKmkCore(String whereQuery, List<IDbDataParameter> parameters)
        {
            StringBuilder sqlBuilder = new StringBuilder();

            // The table name and WHERE text are placed into the statement as text, while the ids
            // are passed as parameters.
            sqlBuilder.AppendFormat("DELETE FROM {0} {1}", m_Gateway.TableName, whereQuery);

            Database database = new Database();
            database.ExecuteCommand(sqlBuilder.ToString(), parameters.ToArray());
        }

        /// <summary>
        /// 電子開示システム勘定科目を取得
        /// </summary>
        /// <param name="beCondition">検索条件Entity</param>
        /// <param name="withUpdlock">行ロックを行うかどうか</param>
        /// <returns>検索結果リスト</returns>
        [MethodException(ExceptionVerbType.Select)]
        [TransactionSupport(TransactionMode.Required)]
        public virtual List<BEWamKmk> Select(BEWamKmkCondition beCondition, Boolean withUpdlock)
        {
            List<BEWamKmk> beResult = new List<BEWamKmk>();
            StringBuilder query = new StringBuilder();
            WhereQueryBuilder whereQuery = new WhereQueryBuilder(query);

            // The select phrase comes from the injected gateway, so a custom table name applies
            // here, as it does for the deletes.
            query.Append(m_Gateway.SelectPhrase);
            // When locking, the SQL Server hint follows the select phrase ahead of the WHERE text,
            // and the PostgreSQL hint goes after the conditions, at the end of the statement.
            if (withUpdlock == true)
            {
                query.AppendFormat(" {0}", DatabaseFactory.GetLockHintForSqlServer(QueryLockHint.ForUpdate));
            }
            if (beCondition != null)
            {
                AppendWherePhrase(whereQuery, beCondition);
            }
            if (withUpdlock == true)
            {
                query.AppendFormat(" {0}", DatabaseFactory.GetLockHintForPostgeSql(QueryLockHint.ForUpdate));
            }
            // Condition values reach the database as the builder's parameters, and the reader is
            // disposed after the loop.
            using (IDataReader reader = m_Gateway.ExecuteReader(query, whereQuery.Parameters))
            {
                while (reader.Read())
                {
                    beResult.Add(CreateFromReader(reader));
                }
            }
            return beResult;
        }

        /// <summary>
        /// Gatewayクラスから取得したRecordSetデータを機能エンティティへ変換する。
        /// </summary>
        /// <param name="reader">リーダクラスのインスタンス</param>
        /// <returns>機能エンティティ</returns>
        protected static BEWamKmk CreateFromReader(IDataReader reader)
        {
            BEWamKmk beResult = new BEWamKmk();
            // Columns are read by position: Id, KmkId, HojoId, ItemCode, ClassName, UpdateTime, so
            // the select phrase must return them in this order.
            Int32 index = 0;

            // Id is read directly with GetInt32, while the other columns go through the FromDB
            // helpers.
            beResult.Id = reader.GetInt32(index++);
            beResult.KmkId = TableGateway.FromDBInt(reader, index++);
            beResult.HojoId = TableGateway.FromDBInt(reader, index++);
            beResult.ItemCode = TableGateway.FromDBString(reader, index++);
            beResult.ClassName = TableGateway.FromDBString(reader, index++);
            beResult.UpdateTime = TableGateway.FromDBDateTime(reader, index++);
            return beResult;
        }

        /// <summary>
        /// 検索Where句を追加する
        /// </summary>
        /// <param name="whereQuery">Where名コンテナ</param>
        /// <param name="beCondition">条件コンテナ</param>       
        protected static void AppendWherePhrase(WhereQueryBuilder whereQuery, BEWamKmkCondition beCondition)
        {
            // A null condition adds no filter; Select also checks for null before calling here.
            if (beCondition == null)
            {
                return;
            }
            WhereQueryBuilderHelper.Append(whereQuery, beCondition.IdOperator, "Id", beCondition.Id, beCondition.IdCollection);
            // KmkId and HojoId pass an extra 0 argument that the Id filter does not, and ItemCode
            // is matched as a string of length 5.
            WhereQueryBuilderHelper.Append(whereQuery, beCondition.KmkIdOperator, "KmkId", beCondition.KmkId, beCondition.KmkIdCollection, 0);
            WhereQueryBuilderHelper.Append(whereQuery, beCondition.HojoIdOperator, "HojoId", beCondition.HojoId, beCondition.HojoIdCollection, 0);
            WhereQueryBuilderHelper.AppendString(whereQuery, beCondition.ItemCodeOperator, "ItemCode", beCondition.ItemCode, beCondition.ItemCodeCollection, true, 5, false);
        }

        /// <summary>
        /// 電子開示システム勘定科目を取得
        /// </summary>
        /// <param name="beCondition">検索条件Entity</param>
        /// <returns>検索結果リスト</returns>
        [MethodException(ExceptionVerbType.Select)]
        [TransactionSupport(TransactionMode.Required)]
        public virtual List<BEWamKmk> Select(BEWamKmkCondition beCondition)
        {
            // Same query without row locks.
            return Select(beCondition, false);
        }
    }
}
