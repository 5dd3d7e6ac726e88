/*
 * Reads and writes fee-group rows, which consist only of the two string keys FeeGroupCode and
 * BankCode. Select and SelectCount build SQL text around AppendWherePhrase and can read from
 * LocalDatabase when ByCache is set. CreateFromReader maps the two columns by position. Unlike the
 * bank-branch component, nothing here generates ids or stamps times. DeleteAll, Delete, Update and
 * SyncCache set DataSyncType.None, while Insert leaves the gateway's sync mode unchanged. Every
 * method creates its own gateway, so calls share no state.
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
	///     手数料グループデータアクセスコンポーネント
	///     手数料グループのデータアクセスを行います。
	/// </summary>
    [ExceptionContext(
        DABankFeeGroup.Info,
        DABankFeeGroup.ErrCode,
        ServerLayerType.DataAccess)]
    [LoggingContext]
    [SessionContext(SessionMode.FullAuto)]
    internal class DABankFeeGroup : ContextBoundObject
    {
        # region 定数

        /// <summary>
        /// Info and ErrCode feed the ExceptionContext attribute and must stay compile-time
        /// constants.
        /// </summary>
        internal const string Info = "手数料グループ";

        internal const string ErrCode = "DABFG";

        #endregion

        #region static メンバ
        
        /// <summary>
        ///     Where検索条件作成処理
        /// </summary>
        /// <param name="whereQuery">WHERE句を組み立てるビルダオブジェクト</param>
        /// <param name="beCondition">検索条件BE</param>
        protected static void AppendWherePhrase(WhereQueryBuilder whereQuery, BEBankFeeGroupCondition beCondition)
        {
            // A null condition adds nothing, leaving the query unfiltered.
            if (beCondition == null) return;

	        // FeeGroupCode is passed with length 3 and BankCode with length 4. Both pass the
	        // trailing false flag, and neither filter has a separate single-value and collection
	        // distinction beyond the arguments shown.
	        whereQuery.AppendString(beCondition.FeeGroupCodeOperator, "FeeGroupCode", beCondition.FeeGroupCode, beCondition.FeeGroupCodeCollection, 3, false);
	        whereQuery.AppendString(beCondition.BankCodeOperator, "BankCode", beCondition.BankCode, beCondition.BankCodeCollection, 4, false);
        }

        #endregion

        #region 追加コードここから ...

        /// <summary>
        ///     全削除処理
        /// </summary>
        /// <returns>削除件数</returns>
        [MethodException(ExceptionVerbType.Delete)]
        [TransactionSupport(TransactionMode.Required)]
        public virtual int DeleteAll()
        {
			// Removes every row through the gateway with sync mode None and returns the gateway's
			// count.
			BankFeeGroupGateway gateway = new BankFeeGroupGateway();

			// 同期化モードの設定
			gateway.SyncType = DataSyncType.None;

			// クエリの実行
			return gateway.DeleteAll();
        }

        #endregion // 追加コードここまで。

        #region 自動生成コード ...
        #region コンストラクタ
        public DABankFeeGroup()
        {
        }
        #endregion
        #region 基本メソッド
		#region ﾘｰﾀﾞからのエンティティ作成処理
        /// <summary>
        /// Two columns are read by position, FeeGroupCode then BankCode. This must match the column
        /// order of gateway.SelectPhrase.
        /// </summary>
        protected static BEBankFeeGroup CreateFromReader(IDataReader reader)
        {
            BEBankFeeGroup beBankFeeGroup = new BEBankFeeGroup();
			int offset = 0;
            beBankFeeGroup.FeeGroupCode = TableGateway.FromDBString(reader, offset++);
            beBankFeeGroup.BankCode = TableGateway.FromDBString(reader, offset++);
            return beBankFeeGroup;
        }
		#endregion
        /// <summary>
        ///     手数料グループを配列で取得する処理のテンプレートメソッド
        /// </summary>
        /// <param name="beCondition">検索BE</param>
        /// <param name="withUpdlock">WITH(UPDLOCK)句を付与するか</param>
        /// <returns>手数料グループ配列</returns>
        [MethodException(ExceptionVerbType.Find)]
        [TransactionSupport(TransactionMode.Required)]
        public virtual List<BEBankFeeGroup> Select(BEBankFeeGroupCondition beCondition, bool withUpdlock)
        {
            // 管理クラス
            List<BEBankFeeGroup> beBankFeeGroupList = new List<BEBankFeeGroup>();
            // Each call has its own gateway, so the ByCache switch below affects only this query.
            BankFeeGroupGateway gateway = new BankFeeGroupGateway();

            // SQLクエリの構築
            StringBuilder queryPhrase = new StringBuilder(); // クエリ文

            // WHERE条件作成
            WhereQueryBuilder whereQuery = new WhereQueryBuilder(queryPhrase);

            // 同期化データソースで実行するかどうか
            if (beCondition != null && beCondition.ByCache)
            {
                // Reads from the LocalDatabase copy filled by SyncCache.
                gateway.DatabaseReader = new LocalDatabase();
            }

             // SQLの作成
            queryPhrase.Append(gateway.SelectPhrase);

            // 行ロックをかける
            if (withUpdlock)
            {
                // The SQL Server hint goes before the WHERE text, and the PostgreSQL hint is
                // appended after ORDER BY. Both are added when withUpdlock is true.
                queryPhrase.AppendFormat(
                    " {0}",
                    DatabaseFactory.GetLockHintForSqlServer(QueryLockHint.ForUpdate)
                    );
            }

            // 検索条件作成
            if (null != beCondition)
            {
                // WHERE text is written into queryPhrase after the select phrase; values are
                // collected in whereQuery.Parameters.
                AppendWherePhrase(whereQuery, beCondition);
            }
            // 並び順
            List<string> orderBycolumnList = new List<string>();

            // 「デフォルトの並び順」を指定された場合には、「第1キーフィールドによる並び」となる（指定が空の場合も、同じ動作とする）
            if (beCondition == null || beCondition.OrderBy == BEBankFeeGroupCondition.OrderByType.Code)
            {
                // The default order sorts by both key columns, FeeGroupCode first and BankCode
                // second. Any other OrderBy value leaves the query unsorted.
                orderBycolumnList.AddRange(new string[] { "FeeGroupCode", "BankCode" });
            }

            if (orderBycolumnList.Count > 0)
            {
                // ORDER BY 句の作成
                bool asc = beCondition == null || beCondition.OrderByDirection;
                // asc defaults to ascending for a null condition. The same direction applies to
                // both columns.
                StringBuilder orderByPhrase = new StringBuilder();

                orderByPhrase.Append(" ORDER BY ");
                bool byCache = (beCondition != null && beCondition.ByCache);
				// The joined form is " ORDER BY " followed by the formatted FeeGroupCode, then ",
				// ", then the formatted BankCode.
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

            // The reader is disposed by the using block even if a row fails to map.
            using (IDataReader reader = gateway.ExecuteReader(queryPhrase, whereQuery.Parameters))
            {
                while (reader.Read())
                {
                    beBankFeeGroupList.Add(CreateFromReader(reader));
                }
            }
            // Returns an empty list, not null, when nothing matches.
            return beBankFeeGroupList;
        }


        /// <summary>
        ///     手数料グループを配列で取得する処理のラッパーメソッド
        /// </summary>
        /// <param name="beCondition">検索BE</param>
        /// <returns>手数料グループ配列</returns>
        [MethodException(ExceptionVerbType.Find)]
        [TransactionSupport(TransactionMode.Required)]
        public virtual List<BEBankFeeGroup> Select(BEBankFeeGroupCondition beCondition)
        {
            // Delegates with withUpdlock false, so no lock hint is added.
            return Select(beCondition, false);
        }

        /// <summary>
        ///     手数料グループを取得した件数を取得する処理
        /// </summary>
        /// <param name="beCondition">検索BE</param>
        /// <returns>手数料グループ取得件数</returns>
        [MethodException(ExceptionVerbType.Find)]
        [TransactionSupport(TransactionMode.Required)]
        public virtual int SelectCount(BEBankFeeGroupCondition beCondition)
        {
            // 管理クラス
            BankFeeGroupGateway gateway = new BankFeeGroupGateway();

            // Builds the same filter as Select, without a lock hint or ORDER BY, for a count.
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
            // The unboxing cast needs the scalar to be a boxed Int32.
            return (int)gateway.ExecuteScalar(queryPhrase, whereQuery.Parameters);
        }

        /// <summary>
        ///     手数料グループテーブルにデータを登録する処理
        /// </summary>
        /// <param name="beInsert">登録BE</param>
        /// <returns>登録BE</returns>
        [MethodException(ExceptionVerbType.Insert)]
        [TransactionSupport(TransactionMode.Required)]
        public virtual BEBankFeeGroup Insert(BEBankFeeGroup beInsert)
        {
            // No SyncType is assigned here, so the gateway's own default applies.
            BankFeeGroupGateway gateway = new BankFeeGroupGateway();

            // Insert passes FeeGroupCode then BankCode; the Delete overloads pass BankCode first.
            // Keep each call's argument order when changing either method.
            gateway.Insert(
                beInsert.FeeGroupCode,
                beInsert.BankCode
                );
            // Returns the same instance unchanged, since no field is generated.
            return beInsert;
        }

        /// <summary>
        ///     手数料グループテーブルのデータを削除する処理
        /// </summary>
        /// <param name="beDelete">削除BE</param>
        /// <returns>削除件数</returns>
        [MethodException(ExceptionVerbType.Delete)]
        [TransactionSupport(TransactionMode.Required)]
        public virtual int Delete(BEBankFeeGroup beDelete)
        {
            // 管理クラス
            BankFeeGroupGateway gateway = new BankFeeGroupGateway();
            // 同期化モードの設定
            gateway.SyncType = DataSyncType.None;

            // クエリの実行
            return gateway.Delete(
                        beDelete.BankCode, beDelete.FeeGroupCode
                        );
        }

        /// <summary>
        ///     手数料グループテーブルのデータを削除する処理
        /// </summary>
        /// <param name="bankCode"></param>
        /// <param name="feeGroupCode"></param>
        /// <returns>削除件数</returns>
        [MethodException(ExceptionVerbType.Delete)]
        [TransactionSupport(TransactionMode.Required)]
        public virtual int Delete(string bankCode, string feeGroupCode)
        {
            // 管理クラス
            BankFeeGroupGateway gateway = new BankFeeGroupGateway();
            // 同期化モードの設定
            gateway.SyncType = DataSyncType.None;

            // クエリの実行
            return gateway.Delete(
                        bankCode, feeGroupCode
                        );
        }

        /// <summary>
        ///     手数料グループテーブルにデータを更新する処理
        /// </summary>
        /// <param name="beUpdate">更新BE</param>
        /// <param name="updatedCount">更新された件数（引数）</param>
        /// <returns>更新BE</returns>
        [MethodException(ExceptionVerbType.Update)]
        [TransactionSupport(TransactionMode.Required)]
        public virtual BEBankFeeGroup Update(BEBankFeeGroup beUpdate, out int updatedCount)
        {
            BankFeeGroupGateway gateway = new BankFeeGroupGateway();

            // 同期化モードの設定
            gateway.SyncType = DataSyncType.None;

            // Only the two key columns are passed, in FeeGroupCode, BankCode order. updatedCount
            // is the gateway's return value.
            updatedCount = gateway.Update(
				beUpdate.FeeGroupCode,
				beUpdate.BankCode
                );
            // Returns beUpdate as given; check updatedCount to know whether a row matched.
            return beUpdate;
        }

        /// <summary>
        ///     手数料グループテーブルの同期化データソースを更新する処理
        /// </summary>
        /// <param name="subTableNames">サブテーブル名一覧</param>
        /// <returns>更新件数</returns>
        [MethodException(ExceptionVerbType.SyncCache)]
        [TransactionSupport(TransactionMode.Required)]
        public virtual int SyncCache(params string[] subTableNames)
        {
            LocalDatabase database = new LocalDatabase();

            BankFeeGroupGateway gateway = new BankFeeGroupGateway();

            // Uses sync mode None, the same mode the write methods set. gateway.TableName supplies
            // the table name.
            return database.Synchronize(
                DataSyncType.None,
                gateway.TableName,
                subTableNames
                );
        }
		#endregion
        #endregion // 自動生成コードここまで。
    }
}
