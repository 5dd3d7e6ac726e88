/*
 * Reads and writes bank-branch rows. The queries are built as SQL text in a StringBuilder, and the
 * gateway executes that text. Select and SelectCount share AppendWherePhrase for filtering. When
 * the condition's ByCache flag is set, they read from LocalDatabase instead of the gateway's
 * default reader. CreateFromReader maps each result row by column position. Insert and Update
 * stamp UpdateTime and write through a fresh BankBranchGateway in CrudLog sync mode. BatchInsert
 * reserves one block of ids for the whole list and writes a single sync-log entry once rows have
 * been inserted. No state is kept between calls; each method creates its own gateway or database
 * object.
 */
using System;
using System.Data;
using System.Collections.Generic;
using System.Text;
using TORMETO.Acc.BusinessEntity;
using TORMETO.BaseFramework;
using TORMETO.BaseFramework.DB;
using TORMETO.BaseFramework.DataAccess;
using TORMETO.BusinessComponent;
using TORMETO.BusinessEntity;


namespace TORMETO.Acc.DataAccess
{
	/// <summary>
	///     銀行支店データアクセスコンポーネント
	///     銀行支店のデータアクセスを行います。
	/// </summary>
    [ExceptionContext(
        DABankBranch.Info,
        DABankBranch.ErrCode,
        ServerLayerType.DataAccess)]
    [LoggingContext]
    [SessionContext(SessionMode.FullAuto)]
    internal class DABankBranch : ContextBoundObject
    {
		#region 構造体

        /// <summary>
        /// Formats the per-row identifier that BatchInsert hands to its command. For example, an
        /// entity with Id 42 yields "Id = 42".
        /// </summary>
        private const string SyncLogFormat = "Id = {0}";

		#endregion

        # region 定数

        /// <summary>
        /// Info and ErrCode are consumed by the ExceptionContext attribute on the class. Attribute
        /// arguments must be compile-time constants, so these have to stay const.
        /// </summary>
        internal const string Info = "銀行支店";

        internal const string ErrCode = "DABAB";

        #endregion

        #region static メンバ
        
        /// <summary>
        ///     Where検索条件作成処理
        /// </summary>
        /// <param name="whereQuery">WHERE句を組み立てるビルダオブジェクト</param>
        /// <param name="beCondition">検索条件BE</param>
        protected static void AppendWherePhrase(WhereQueryBuilder whereQuery, BEBankBranchCondition beCondition)
        {
            // A null condition adds no clause, so the query built around this call stays
            // unfiltered.
            if (beCondition == null) return;

	        // Each call passes an operator, a column name, a single value and a collection. Code
	        // is given length 3 and Name length 24, which are the same sizes BatchInsert declares
	        // for those columns. Code also passes a trailing false that Name omits. UpdateTime
	        // passes null because the condition has no collection for it.
	        whereQuery.Append(beCondition.IdOperator, "Id", beCondition.Id, beCondition.IdCollection);
	        whereQuery.AppendString(beCondition.CodeOperator, "Code", beCondition.Code, beCondition.CodeCollection, 3, false);
	        whereQuery.AppendString(beCondition.NameOperator, "Name", beCondition.Name, beCondition.NameCollection, 24);
	        whereQuery.Append(beCondition.BankIdOperator, "BankId", beCondition.BankId, beCondition.BankIdCollection);
	        whereQuery.Append(beCondition.UpdateTimeOperator, "UpdateTime", beCondition.UpdateTime, null);
        }

        #endregion

        #region 追加コードここから ...

        /// <summary>
        ///     複数データ登録処理
        /// </summary>
        /// <param name="beBankBranchList"></param>
        /// <returns></returns>
        [MethodException(ExceptionVerbType.Insert)]
        [TransactionSupport(TransactionMode.Required)]
        public virtual List<BEBankBranch> BatchInsert(List<BEBankBranch> beBankBranchList)
        {
            // 対象件数が 0件の場合は、登録しません
            if (beBankBranchList == null || beBankBranchList.Count == 0)
            {
                // A null or empty list returns a new empty list rather than null. In that case no
                // ids are reserved and no sync log is written.
                return new List<BEBankBranch>();
            }

            // 複数件登録コマンドオブジェクトの作成
            BatchInsertCommand<BEBankBranch> command = new BatchInsertCommand<BEBankBranch>(
                "BankBranch",
                10,
                new List<BatchCommandData<BEBankBranch>>() {
                        new BatchCommandData<BEBankBranch>(
                            "Id",
                            DbType.Int32,
                            null,
                            (BankBranch) => BankBranch.Id),
                        new BatchCommandData<BEBankBranch>(
                            "BankId",
                            DbType.Int32,
                            null,
                            (BankBranch) => BankBranch.BankId),
                        new BatchCommandData<BEBankBranch>(
                            "Code",
                            DbType.StringFixedLength,
                            3,
                            (BankBranch) => BankBranch.Code),
                        new BatchCommandData<BEBankBranch>(
                            "Name",
                            DbType.String,
                            24,
                            (BankBranch) => BankBranch.Name),
                        new BatchCommandData<BEBankBranch>(
                            "Kana",
                            DbType.String,
                            15,
                            (BankBranch) => BankBranch.Kana),
                        new BatchCommandData<BEBankBranch>(
                            "UpdateTime",
                            DbType.DateTime,
                            null,
                            (BankBranch) => BankBranch.UpdateTime),
                },
                (BankBranch) => string.Format(SyncLogFormat, BankBranch.Id),
                // 採番処理
                 new DAIdGenerator().New("BankBranch", beBankBranchList.Count)
                );

            // 複数件登録処理
            if (command.Execute(beBankBranchList) > 0)
            {
                // 同期化処理ログ出力
                LocalDatabase database = new LocalDatabase();
                // The sync log is written only when Execute reports more than zero affected rows.
                // It is written once for the whole batch, using the command's Criterias rather
                // than one entry per row.
                database.WriteSyncLog(
                    "BankBranch",
                    SyncCommandType.Insert,
                    command.Criterias);
            }

            // Returns the caller's own list instance, not a new collection.
            return beBankBranchList;
        }

        #endregion // 追加コードここまで。

        #region 自動生成コード ...
        #region コンストラクタ
        public DABankBranch()
        {
        }
        #endregion
        #region 基本メソッド
		#region ﾘｰﾀﾞからのエンティティ作成処理
        /// <summary>
        /// Reads columns by position in the order Id, BankId, Code, Name, Kana, UpdateTime. That
        /// order must match the column order of gateway.SelectPhrase. Adding or removing a field
        /// shifts every offset after it. Id and BankId are read with GetInt32 directly, while the
        /// strings and the date go through the TableGateway conversion helpers.
        /// </summary>
        protected static BEBankBranch CreateFromReader(IDataReader reader)
        {
            BEBankBranch beBankBranch = new BEBankBranch();
			int offset = 0;
            beBankBranch.Id = reader.GetInt32(offset++);
            beBankBranch.BankId = reader.GetInt32(offset++);
            beBankBranch.Code = TableGateway.FromDBString(reader, offset++);
            beBankBranch.Name = TableGateway.FromDBString(reader, offset++);
            beBankBranch.Kana = TableGateway.FromDBString(reader, offset++);
            beBankBranch.UpdateTime = TableGateway.FromDBDateTime(reader, offset++);
            return beBankBranch;
        }
		#endregion
        /// <summary>
        ///     銀行支店を配列で取得する処理のテンプレートメソッド
        /// </summary>
        /// <param name="beCondition">検索BE</param>
        /// <param name="withUpdlock">WITH(UPDLOCK)句を付与するか</param>
        /// <returns>銀行支店配列</returns>
        [MethodException(ExceptionVerbType.Find)]
        [TransactionSupport(TransactionMode.Required)]
        public virtual List<BEBankBranch> Select(BEBankBranchCondition beCondition, bool withUpdlock)
        {
            // 管理クラス
            List<BEBankBranch> beBankBranchList = new List<BEBankBranch>();
            // Each call builds its own gateway, so switching DatabaseReader below affects only
            // this query.
            BankBranchGateway gateway = new BankBranchGateway();

            // SQLクエリの構築
            StringBuilder queryPhrase = new StringBuilder(); // クエリ文

            // WHERE条件作成
            WhereQueryBuilder whereQuery = new WhereQueryBuilder(queryPhrase);

            // 同期化データソースで実行するかどうか
            if (beCondition != null && beCondition.ByCache)
            {
                // Routes the read to LocalDatabase, the synchronized copy that SyncCache
                // refreshes.
                gateway.DatabaseReader = new LocalDatabase();
            }

             // SQLの作成
            queryPhrase.Append(gateway.SelectPhrase);

            // 行ロックをかける
            if (withUpdlock)
            {
                // The SQL Server hint is placed right after the select phrase and before any WHERE
                // text. The PostgreSQL hint goes at the very end, after ORDER BY. Both are
                // appended whenever withUpdlock is true, so their relative positions must be kept.
                queryPhrase.AppendFormat(
                    " {0}",
                    DatabaseFactory.GetLockHintForSqlServer(QueryLockHint.ForUpdate)
                    );
            }

            // 検索条件作成
            if (null != beCondition)
            {
                // whereQuery was created over queryPhrase, so the WHERE text lands after the
                // select phrase and lock hint. Its bound values collect in whereQuery.Parameters
                // for ExecuteReader.
                AppendWherePhrase(whereQuery, beCondition);
            }
            // 並び順
            List<string> orderBycolumnList = new List<string>();

            // 「デフォルトの並び順」を指定された場合には、「第1キーフィールドによる並び」となる（指定が空の場合も、同じ動作とする）
            if (beCondition == null || beCondition.OrderBy == BEBankBranchCondition.OrderByType.Code)
            {
                // Only a null condition or OrderByType.Code produces a sort. Any other OrderBy
                // value leaves the list empty, and the query then has no ORDER BY clause.
                orderBycolumnList.AddRange(new string[] { "Code" });
            }

            if (orderBycolumnList.Count > 0)
            {
                // ORDER BY 句の作成
                bool asc = beCondition == null || beCondition.OrderByDirection;
                // asc defaults to ascending when the condition is null; otherwise it follows
                // OrderByDirection. byCache lets GetOrderbyColumn render the column differently
                // for the local data source.
                StringBuilder orderByPhrase = new StringBuilder();

                orderByPhrase.Append(" ORDER BY ");
                bool byCache = (beCondition != null && beCondition.ByCache);
				// Each column is formatted by GetOrderbyColumn and joined with ", ". With the
				// single column Code, the result is " ORDER BY " followed by that one formatted
				// column.
				orderByPhrase.Append(string.Join(", ", orderBycolumnList.ConvertAll<string>(new Converter<string, string>((s) =>
                {
                    return DatabaseFactory.GetOrderbyColumn(s, asc, byCache);
                })).ToArray()));
                queryPhrase.Append(orderByPhrase.ToString());
            }

            // 行ロックをかける
            if (withUpdlock)
            {
                queryPhrase.AppendFormat(
                    " {0}",
                    DatabaseFactory.GetLockHintForPostgeSql(QueryLockHint.ForUpdate)
                    );
            }

            // The reader is disposed by the using block even if mapping a row throws.
            using (IDataReader reader = gateway.ExecuteReader(queryPhrase, whereQuery.Parameters))
            {
                while (reader.Read())
                {
                    beBankBranchList.Add(CreateFromReader(reader));
                }
            }
            // When no rows match, the result is an empty list, never null.
            return beBankBranchList;
        }


        /// <summary>
        ///     銀行支店を配列で取得する処理のラッパーメソッド
        /// </summary>
        /// <param name="beCondition">検索BE</param>
        /// <returns>銀行支店配列</returns>
        [MethodException(ExceptionVerbType.Find)]
        [TransactionSupport(TransactionMode.Required)]
        public virtual List<BEBankBranch> Select(BEBankBranchCondition beCondition)
        {
            // Delegates with withUpdlock false, so no lock hint is added.
            return Select(beCondition, false);
        }

        /// <summary>
        ///     銀行支店を取得した件数を取得する処理
        /// </summary>
        /// <param name="beCondition">検索BE</param>
        /// <returns>銀行支店取得件数</returns>
        [MethodException(ExceptionVerbType.Find)]
        [TransactionSupport(TransactionMode.Required)]
        public virtual int SelectCount(BEBankBranchCondition beCondition)
        {
            // 管理クラス
            BankBranchGateway gateway = new BankBranchGateway();

            // Builds the same filtering as Select, but without a lock hint or ORDER BY, since only
            // the count is read.
            StringBuilder queryPhrase = new StringBuilder(); // クエリ文
            // WHERE条件作成
            WhereQueryBuilder whereQuery = new WhereQueryBuilder(queryPhrase);

            // 同期化データソースで実行するかどうか
            if (beCondition != null && beCondition.ByCache)
            {
                gateway.DatabaseReader = new LocalDatabase();
            }

            // SQLの作成
            queryPhrase.Append(gateway.SelectCountPhrase);

            // 検索条件作成
            if (null != beCondition)
            {
                AppendWherePhrase(whereQuery, beCondition);
            }
            // The unboxing cast requires the scalar to come back as a boxed Int32.
            return (int)gateway.ExecuteScalar(queryPhrase, whereQuery.Parameters);
        }

        /// <summary>
        ///     銀行支店テーブルにデータを登録する処理
        /// </summary>
        /// <param name="beInsert">登録BE</param>
        /// <returns>登録BE</returns>
        [MethodException(ExceptionVerbType.Insert)]
        [TransactionSupport(TransactionMode.Required)]
        public virtual BEBankBranch Insert(BEBankBranch beInsert)
        {
            BankBranchGateway gateway = new BankBranchGateway();

            // 同期化モードの設定
            gateway.SyncType = DataSyncType.CrudLog;
            // Any Id the caller set is overwritten with a newly generated one.
            beInsert.Id = new DAIdGenerator().New("BankBranch");

            // UpdateTime uses local time and is written back onto beInsert, so the caller sees the
            // stored value.
            beInsert.UpdateTime = System.DateTime.Now;
            // Arguments follow the table's column order, matching CreateFromReader; reordering
            // them would store values in the wrong columns.
            gateway.Insert(
                beInsert.Id,
                beInsert.BankId,
                beInsert.Code,
                beInsert.Name,
                beInsert.Kana,
                TableGateway.ToDBDateTime(beInsert.UpdateTime)
                );
            // Returns the same instance, now carrying the generated Id and timestamp.
            return beInsert;
        }

        /// <summary>
        ///     銀行支店テーブルのデータを削除する処理
        /// </summary>
        /// <param name="beDelete">削除BE</param>
        /// <returns>削除件数</returns>
        [MethodException(ExceptionVerbType.Delete)]
        [TransactionSupport(TransactionMode.Required)]
        public virtual int Delete(BEBankBranch beDelete)
        {
            // 管理クラス
            BankBranchGateway gateway = new BankBranchGateway();
            // 同期化モードの設定
            gateway.SyncType = DataSyncType.CrudLog;

            // クエリの実行
            return gateway.Delete(
                        beDelete.Id
                        );
        }

        /// <summary>
        ///     銀行支店テーブルのデータを削除する処理
        /// </summary>
        /// <param name="id"></param>
        /// <returns>削除件数</returns>
        [MethodException(ExceptionVerbType.Delete)]
        [TransactionSupport(TransactionMode.Required)]
        public virtual int Delete(int id)
        {
            // 管理クラス
            BankBranchGateway gateway = new BankBranchGateway();
            // 同期化モードの設定
            gateway.SyncType = DataSyncType.CrudLog;

            // クエリの実行
            return gateway.Delete(
                        id
                        );
        }

        /// <summary>
        ///     銀行支店テーブルにデータを更新する処理
        /// </summary>
        /// <param name="beUpdate">更新BE</param>
        /// <param name="updatedCount">更新された件数（引数）</param>
        /// <returns>更新BE</returns>
        [MethodException(ExceptionVerbType.Update)]
        [TransactionSupport(TransactionMode.Required)]
        public virtual BEBankBranch Update(BEBankBranch beUpdate, out int updatedCount)
        {
            BankBranchGateway gateway = new BankBranchGateway();

            // 同期化モードの設定
            gateway.SyncType = DataSyncType.CrudLog;

            // The timestamp is set on beUpdate before the write and stays on the object even when
            // no row matches.
            beUpdate.UpdateTime = System.DateTime.Now;
            // updatedCount is whatever the gateway reports; the returned entity does not show
            // whether the update hit a row.
            updatedCount = gateway.Update(
				beUpdate.Id,
				beUpdate.BankId,
				beUpdate.Code,
				beUpdate.Name,
				beUpdate.Kana,
                TableGateway.ToDBDateTime(beUpdate.UpdateTime)
                );
            return beUpdate;
        }

        /// <summary>
        ///     銀行支店テーブルの同期化データソースを更新する処理
        /// </summary>
        /// <param name="subTableNames">サブテーブル名一覧</param>
        /// <returns>更新件数</returns>
        [MethodException(ExceptionVerbType.SyncCache)]
        [TransactionSupport(TransactionMode.Required)]
        public virtual int SyncCache(params string[] subTableNames)
        {
            // Refreshes the LocalDatabase copy of this table using CrudLog. That is the same sync
            // mode the write methods set on their gateways.
            LocalDatabase database = new LocalDatabase();

            BankBranchGateway gateway = new BankBranchGateway();

            // gateway.TableName supplies the table name, so no gateway query runs here.
            return database.Synchronize(
                DataSyncType.CrudLog,
                gateway.TableName,
                subTableNames
                );
        }
		#endregion
        #endregion // 自動生成コードここまで。
    }
}
