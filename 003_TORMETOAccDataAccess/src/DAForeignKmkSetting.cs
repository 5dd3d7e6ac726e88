/*
 * Reads, counts, inserts, updates and deletes rows of one settings table through
 * ForeignKmkSettingGateway, and can replace the whole table in one call. UpdateAll first deletes
 * every row and then hands the list to BatchInsert. BatchInsert gets a starting id from
 * DAIdGenerator for the entries whose Id is 0 and sends the list to BatchInsertCommand. Select
 * builds its SQL in one StringBuilder: the gateway's select phrase, optional lock hints, a WHERE
 * part from AppendWherePhrase, then ORDER BY. CreateFromReader turns each result row into an
 * entity. Every public method is marked TransactionSupport(TransactionMode.Required).
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Text;
using TORMETO.Acc.BusinessEntity;
using TORMETO.BaseFramework;
using TORMETO.BaseFramework.DB;
using TORMETO.BaseFramework.DataAccess;

namespace TORMETO.Acc.DataAccess
{
    /// <summary>
    /// クラス名:DAForeignKmkSetting
    /// 概要　　　:連携科目の設定
    /// </summary>
    [ExceptionContext("連携科目の設定", "DAFKS", ServerLayerType.DataAccess)]
    [LoggingContext]   
    [SessionContext(SessionMode.FullAuto)]
    internal class DAForeignKmkSetting : ContextBoundObject
    {
        /// <summary>
        /// Same text and error code that the ExceptionContext attribute on this class is given.
        /// </summary>
        internal const String Info = "連携科目の設定";
        internal const String ErrCode = "DAFKS";

        /// <summary>
        /// 登録処理
        /// </summary>
        /// <param name="beUpdateList">登録情報リスト</param>
        /// <param name="updatedCount">登録件数</param>
        /// <returns>登録結果リスト</returns>
        #region UpdateAll
        [MethodExceptionAttribute(ExceptionVerbType.Execute)]
        [TransactionSupport(TransactionMode.Required)]
        public virtual List<BEForeignKmkSetting> UpdateAll(List<BEForeignKmkSetting> beUpdateList, out int updatedCount)
        {
            // The delete must run before the insert, so the table ends up holding only the given
            // list; a null or empty list leaves the table empty with updatedCount 0.
            DeleteAll();
            return BatchInsert(beUpdateList, out updatedCount);
        }
        #endregion

        private void DeleteAll()
        {
            // No WHERE clause, so every row of the table is removed; this goes through a new
            // Database instance rather than the gateway.
            var deleteCommand = String.Format("DELETE FROM {0}", ForeignKmkSettingGateway.TableName);
            new Database().ExecuteCommand(deleteCommand);
        }

        /// <summary>Bulk Insert処理</summary>
        /// <param name="beInsertList">BEForeignKmkSetting一覧</param>
        /// <returns>実行結果</returns>
        [MethodExceptionAttribute(ExceptionVerbType.Execute)]
        [TransactionSupport(TransactionMode.Required)]
        public virtual List<BEForeignKmkSetting> BatchInsert(List<BEForeignKmkSetting> beInsertList, out int insertedCount)
        {
            // Null and empty input both return a new empty list instead of the argument, and
            // DAIdGenerator is not called.
            if (beInsertList == null || beInsertList.Count == 0)
            {
                insertedCount = 0;
                return new List<BEForeignKmkSetting>();
            }
            //ブロック作成
            List<BatchCommandData<BEForeignKmkSetting>> blockList = new List<BatchCommandData<BEForeignKmkSetting>>(){
                new BatchCommandData<BEForeignKmkSetting>(ForeignKmkSettingGateway.ID, DbType.Int32, null, foreignKmkSetting => foreignKmkSetting.Id),
                new BatchCommandData<BEForeignKmkSetting>(ForeignKmkSettingGateway.FOREIGNKMKCODE, DbType.String, 32, foreignKmkSetting => foreignKmkSetting.ForeignKmkCode),
                new BatchCommandData<BEForeignKmkSetting>(ForeignKmkSettingGateway.FOREIGNKMKNAME, DbType.String, 128, foreignKmkSetting => global::TORMETO.BaseFramework.DB.TableGateway.ToDBString(foreignKmkSetting.ForeignKmkName)),
                new BatchCommandData<BEForeignKmkSetting>(ForeignKmkSettingGateway.REMARKS, DbType.String, 128, foreignKmkSetting => global::TORMETO.BaseFramework.DB.TableGateway.ToDBString(foreignKmkSetting.Remarks)),
                new BatchCommandData<BEForeignKmkSetting>(ForeignKmkSettingGateway.KMKID, DbType.Int32, null, foreignKmkSetting => TableGateway.ToDBInt(foreignKmkSetting.KmkId)),
                new BatchCommandData<BEForeignKmkSetting>(ForeignKmkSettingGateway.HOJOID, DbType.Int32, null, foreignKmkSetting => TableGateway.ToDBInt(foreignKmkSetting.HojoId)),
                new BatchCommandData<BEForeignKmkSetting>(ForeignKmkSettingGateway.UPDATETIME, DbType.DateTime, null, foreignKmkSetting => global::TORMETO.BaseFramework.DB.TableGateway.ToDBDateTime(foreignKmkSetting.UpdateTime))
            };
            // Each BatchCommandData above pairs a column with its DbType, a size (32 or 128 for
            // strings, null otherwise) and a getter; Id and ForeignKmkCode are passed as they are,
            // the others through TableGateway.ToDB helpers. Only entries with Id 0 are counted
            // here: with 5 entries of which 2 have Id 0, cnt is 2, New is asked with 2, and its
            // result becomes startId for BatchInsertCommand.
            int cnt = beInsertList.Count(target => target.Id == 0);
            int startId = new DAIdGenerator().New(ForeignKmkSettingGateway.TableName, cnt);
            //バルクインサートサービスのインスタンス作成
            BatchInsertCommand<BEForeignKmkSetting> oBatchCmd = new BatchInsertCommand<BEForeignKmkSetting>(
                ForeignKmkSettingGateway.TableName,
                10, blockList, null,
                startId);
            //BatchInsert実行
            insertedCount = oBatchCmd.Execute(beInsertList);
            // Returns the caller's own list object, not a copy; insertedCount is whatever Execute
            // reported.
            return beInsertList;
        }

        #region 部品

        /// <summary>SqlDataReaderからBusinessEntityを取得</summary>
        /// <param name="reader">DB検索データリーダー</param>
        /// <returns>BusinessEntity</returns>
        protected static BEForeignKmkSetting CreateFromReader(IDataReader reader)
        {
            // Builds one entity from the reader's current row; the reader must already be
            // positioned on a row by Read.
            BEForeignKmkSetting oBEForeignKmkSetting = new BEForeignKmkSetting();
            // Columns are read by position, so the order Id, code, name, remarks, KmkId, HojoId,
            // UpdateTime must match the column order of the gateway's select phrase.
            int iColumnIndex = 0;

            // Id is read with GetInt32 directly, so a NULL in that column would fail here; the
            // other columns go through FromDB helpers.
            oBEForeignKmkSetting.Id = reader.GetInt32(iColumnIndex++);
            oBEForeignKmkSetting.ForeignKmkCode = global::TORMETO.BaseFramework.DB.TableGateway.FromDBString(reader, iColumnIndex++);
            oBEForeignKmkSetting.ForeignKmkName = global::TORMETO.BaseFramework.DB.TableGateway.FromDBString(reader, iColumnIndex++);
            oBEForeignKmkSetting.Remarks = global::TORMETO.BaseFramework.DB.TableGateway.FromDBString(reader, iColumnIndex++);
            oBEForeignKmkSetting.KmkId = global::TORMETO.BaseFramework.DB.TableGateway.FromDBInt(reader, iColumnIndex++);
            oBEForeignKmkSetting.HojoId = global::TORMETO.BaseFramework.DB.TableGateway.FromDBInt(reader, iColumnIndex++);
            oBEForeignKmkSetting.UpdateTime = global::TORMETO.BaseFramework.DB.TableGateway.FromDBDateTime(reader, iColumnIndex++);
            return oBEForeignKmkSetting;
        }

        /// <summary>WHERE句追加処理</summary>
        /// <param name="whereQuery">WhereQueryBuilder</param>
        /// <param name="beCondition">検索用</param>
        /// <returns>なし</returns>
		protected static void AppendWherePhrase(WhereQueryBuilder whereQuery, BEForeignKmkSettingCondition beCondition)
        {
			// A null condition adds no filter at all; Select and SelectCount also check for null
			// before calling.
			if (beCondition == null)
            {
				return;
			}
			// Adds the Id filter using the condition's operator, single value and value
			// collection.
			whereQuery.Append(beCondition.IdOperator, ForeignKmkSettingGateway.ID, beCondition.Id, beCondition.IdCollection);
			// The code filter passes length 32, the same size as the code column in BatchInsert.
			whereQuery.AppendString(beCondition.ForeignKmkCodeOperator, ForeignKmkSettingGateway.FOREIGNKMKCODE, beCondition.ForeignKmkCode,beCondition.ForeignKmkCodeCollection,32);
 		}

        #endregion

        /// <summary>データベースに接続し検索条件を渡します。条件から返された値をオブジェクトリストを返します</summary>
        /// <param name="beCondition">検索用</param>
        /// <param name="withUpdlock">データベースロックフラグ</param>
        /// <returns>DataModelオブジェクトリスト</returns>
		#region Select
        [MethodExceptionAttribute(ExceptionVerbType.Execute)]
        [TransactionSupport(TransactionMode.Required)]
        public virtual List<BEForeignKmkSetting> Select(BEForeignKmkSettingCondition beCondition, bool withUpdlock)
        {
            // Filled row by row from the reader below and returned even when empty.
            List<BEForeignKmkSetting> list = new List<BEForeignKmkSetting>();
            ForeignKmkSettingGateway foreignKmkSettingGateway = new ForeignKmkSettingGateway();

            StringBuilder query = new StringBuilder();
            WhereQueryBuilder whereQuery = new WhereQueryBuilder(query);

            query.Append(foreignKmkSettingGateway.SelectPhrase);

            // The SQL Server hint goes directly after the select phrase, before WHERE and ORDER
            // BY.
            if (withUpdlock)
            {
                query.AppendFormat(" {0}", DatabaseFactory.GetLockHintForSqlServer(QueryLockHint.ForUpdate));
            }

            if (null != beCondition)
            {
                AppendWherePhrase(whereQuery, beCondition);
            }

            //ORDER BY 処理
            List<String> orderByColumns = new List<String>();
            // A null condition falls back to ordering by ForeignKmkCode.
            BEForeignKmkSettingCondition.OrderByType orderBy = beCondition == null ? BEForeignKmkSettingCondition.OrderByType.ForeignKmkCode : beCondition.OrderBy;
            if (orderBy == BEForeignKmkSettingCondition.OrderByType.ForeignKmkCode)
            {
                orderByColumns.AddRange(new String[] { ForeignKmkSettingGateway.FOREIGNKMKCODE });
            }
            // Any OrderBy value other than ForeignKmkCode leaves the list empty, and then no ORDER
            // BY is appended.
            if (orderByColumns.Count > 0)
            {
                // Ascending when there is no condition or OrderByDirection is true; for example,
                // ForeignKmkCode with OrderByDirection false gives " ORDER BY " followed by
                // GetOrderbyColumn(FOREIGNKMKCODE, false).
                bool asc = beCondition == null || beCondition.OrderByDirection;
                StringBuilder orderByClause = new StringBuilder();
                orderByClause.Append(" ORDER BY ");
                orderByClause.Append(String.Join(", ", orderByColumns.ConvertAll(s => DatabaseFactory.GetOrderbyColumn(s, asc)).ToArray()));
                query.Append(orderByClause.ToString());
            }

            // The PostgreSQL hint is placed at the very end, after ORDER BY; both hint calls are
            // made whenever withUpdlock is true.
            if (withUpdlock)
            {
                query.AppendFormat(" {0}", DatabaseFactory.GetLockHintForPostgeSql(QueryLockHint.ForUpdate));
            }

            // The parameters gathered by whereQuery go with the query text; the using block
            // disposes the reader after all rows have been mapped.
            using (IDataReader reader = foreignKmkSettingGateway.ExecuteReader(query, whereQuery.Parameters))
            {
                while (reader.Read())
                {
                    list.Add(CreateFromReader(reader));
                }
            }
            return list;
        }
		#endregion

        /// <summary>データベースに接続し検索条件を渡します。条件から返された値をオブジェクトリストを返します</summary>
        /// <param name="beCondition">検索用</param>
        /// <returns>DataModelオブジェクトリスト</returns>
		#region Select
        [MethodExceptionAttribute(ExceptionVerbType.Execute)]
        [TransactionSupport(TransactionMode.Required)]
        public virtual List<BEForeignKmkSetting> Select(BEForeignKmkSettingCondition beCondition)
        {
            // Same query as above, without lock hints.
            return Select(beCondition, false);
        }
        #endregion

        /// <summary>データベースに接続し検索条件を渡します。条件から取得したレコードの件数を返します</summary>
        /// <param name="beCondition">検索用</param>
        /// <returns>検索結果件数</returns>
		#region SelectCount
        [MethodExceptionAttribute(ExceptionVerbType.Execute)]
        [TransactionSupport(TransactionMode.Required)]
        public virtual int SelectCount(BEForeignKmkSettingCondition beCondition)
        {
			ForeignKmkSettingGateway foreignKmkSettingGateway = new ForeignKmkSettingGateway();

			StringBuilder query = new StringBuilder();
            WhereQueryBuilder whereQuery = new WhereQueryBuilder(query);

			query.Append(foreignKmkSettingGateway.SelectCountPhrase);

            if (null != beCondition )
			{
                AppendWherePhrase(whereQuery, beCondition);
            }

			// Uses the same WHERE part as Select but adds no ORDER BY or lock hint; the scalar
			// result is cast straight to int.
			return (int)foreignKmkSettingGateway.ExecuteScalar(query, whereQuery.Parameters);
        }
		#endregion

        /// <summary>データベースに接続し登録情報を追加します。</summary>
        /// <param name="beInsert">登録情報</param>
        /// <returns>実行結果</returns>
		#region Insert
        [MethodExceptionAttribute(ExceptionVerbType.Execute)]
        [TransactionSupport(TransactionMode.Required)]
        public virtual BEForeignKmkSetting Insert(BEForeignKmkSetting beInsert)
        {
			// Mutates and returns the passed object rather than a copy.
			ForeignKmkSettingGateway foreignKmkSettingGateway = new ForeignKmkSettingGateway();
            //ID取得
			beInsert.Id = new DAIdGenerator().New(ForeignKmkSettingGateway.TableName);
			// Any Id already on the object is replaced by a newly generated one, and UpdateTime is
			// set to the local current time before the row is written.
			beInsert.UpdateTime = DateTime.Now;

			// ForeignKmkCode is passed unconverted, as in BatchInsert; the nullable fields go
			// through the ToDB helpers.
			foreignKmkSettingGateway.Insert(
				beInsert.Id,
				beInsert.ForeignKmkCode,
				TableGateway.ToDBString(beInsert.ForeignKmkName),
				TableGateway.ToDBString(beInsert.Remarks),
				TableGateway.ToDBInt(beInsert.KmkId),
				TableGateway.ToDBInt(beInsert.HojoId),
				TableGateway.ToDBDateTime(beInsert.UpdateTime)
				);
            return beInsert;
        }
		#endregion

        /// <summary>データベースに接続し登録情報を削除します。</summary>
        /// <param name="beDelete">削除用</param>
        /// <returns>実行結果</returns>
		#region Delete
        [MethodExceptionAttribute(ExceptionVerbType.Execute)]
        [TransactionSupport(TransactionMode.Required)]
        public virtual int Delete(BEForeignKmkSetting beDelete)
        {
			ForeignKmkSettingGateway foreignKmkSettingGateway = new ForeignKmkSettingGateway();
            // Only the entity's Id is used; the result is the count returned by the gateway.
            return foreignKmkSettingGateway.Delete(beDelete.Id);
        }
		#endregion

        /// <summary>データベースに接続し登録情報を削除します。</summary>
        /// <param name="id">削除用</param>
        /// <returns>実行結果</returns>
		#region Delete
        [MethodExceptionAttribute(ExceptionVerbType.Execute)]
        [TransactionSupport(TransactionMode.Required)]
        public virtual int Delete(int id)
        {
			ForeignKmkSettingGateway foreignKmkSettingGateway = new ForeignKmkSettingGateway();
			// Same as the overload above, but takes the id directly.
			return foreignKmkSettingGateway.Delete(id);
        }
		#endregion

        /// <summary>データベースに接続し更新情報を更新します。</summary>
        /// <param name="beUpdate">更新用</param>
        /// <returns>実行結果</returns>
		#region Update
        [MethodExceptionAttribute(ExceptionVerbType.Execute)]
        [TransactionSupport(TransactionMode.Required)]
        public virtual BEForeignKmkSetting Update(BEForeignKmkSetting beUpdate, out int updatedCount)
        {
			ForeignKmkSettingGateway foreignKmkSettingGateway = new ForeignKmkSettingGateway();
			// UpdateTime is set on the caller's object before the gateway call, so it changes even
			// when no row is updated.
			beUpdate.UpdateTime = DateTime.Now;
			// updatedCount is the gateway's return value; all columns besides Id are written from
			// the entity.
			updatedCount = foreignKmkSettingGateway.Update(
				beUpdate.Id,
				beUpdate.ForeignKmkCode,
				TableGateway.ToDBString(beUpdate.ForeignKmkName),
				TableGateway.ToDBString(beUpdate.Remarks),
				TableGateway.ToDBInt(beUpdate.KmkId),
				TableGateway.ToDBInt(beUpdate.HojoId),
				TableGateway.ToDBDateTime(beUpdate.UpdateTime)
				);
            // The same object is returned whatever updatedCount is, so callers must check the
            // count.
            return beUpdate;
        }
		#endregion
    }
}
