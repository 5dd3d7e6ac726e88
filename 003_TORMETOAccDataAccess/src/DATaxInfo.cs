/*
 * Reads and writes rows of the TaxInfo table as BETaxInfo entities, using TaxInfoGateway for SQL
 * text and execution and DatabaseFactory for parameters. Select builds a query from the gateway's
 * select phrase, optional row-lock hints, condition filters from AppendWherePhrase and an ORDER
 * BY, then maps each row through CreateFromReader. Update writes one entity by Id. BatchInsert and
 * BatchUpdate put one statement per entity into a single command text and run it every
 * BatchInsertBlockCount entities. BatchInsert reserves a block of ids from DAIdGenerator for
 * entities whose Id is zero, and every write path stamps UpdateTime from the local clock before
 * sending it.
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
    //■DB用

    #region DATaxInfo

    /// <summary>
    /// <see cref="TORMETO.Acc.DataAccess.DATaxInfo"/> の処理を実装したクラスです。
    /// </summary>
    /// <remarks>
    /// UpdateTimeは使っていないですが、念の為、登録時に明示的に指定しています。
    /// </remarks>
    [TORMETO.BaseFramework.LoggingContext]
    [ExceptionContext(DATaxInfo.Info, DATaxInfo.ErrCode, ServerLayerType.DataAccess)]
    [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Maintainability", "CA1506")]
    [SessionContext(SessionMode.FullAuto)]
    internal class DATaxInfo : System.ContextBoundObject
    {
        # region 定数定義
        /// <summary>バッチInsert実行時のブロック数 </summary>
        private const int BatchInsertBlockCount = 100;

        /// <summary>情報</summary>
        internal const string Info = "消費税申告書設定項目";

        /// <summary>エラーコード接頭辞</summary>
        internal const string ErrCode = "DABCT";
        #endregion

        #region コンストラクタ

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public DATaxInfo()
        {
        }
        #endregion

        #region Public インターフェイス

        #region SpCreateResult

        /// <summary>
        /// 指定条件に一致する登録データ数を返します。
        /// </summary>
        /// <param name="beCondition">条件BusinessEntity</param>
        /// <returns>登録データ数を返します。</returns> 
        [MethodException(ExceptionVerbType.Select)]
        [TransactionSupport(TransactionMode.Required)]
        public virtual int SelectCount(BETaxInfoCondition beCondition)
        {
            throw new NotImplementedException("使っていません。");
        }
        #endregion

        #region Create, From
        /// <summary>
        /// BusinessEntityから登録します。
        /// </summary>
        /// <param name="beInsert">対象BusinessEntity</param>
        /// <returns>登録結果BusinessEntity</returns>
        [MethodException(ExceptionVerbType.Create)]
        [TransactionSupport(TransactionMode.Required)]
        public virtual BETaxInfo Insert(BETaxInfo beInsert)
        {
            throw new NotImplementedException("使っていません。");
        }

        /// <summary>
        /// Reader読み込み
        /// </summary>
        /// <param name="reader">Reader</param>
        /// <returns>Reader結果BusinessEntity</returns>
        protected static BETaxInfo CreateFromReader(IDataReader reader)
        {
            // Columns are read strictly by position, so the gateway's select phrase must list Id,
            // ItemName, DataType, Overwrite, Numeric, Money, Text and UpdateTime in this order;
            // inserting a column there shifts every later read.
            BETaxInfo result = new BETaxInfo();
            int indexRecord = 0;

            result.Id = reader.GetInt32(indexRecord++);
            result.ItemName = TableGateway.FromDBString(reader, indexRecord++);
            // DataType is stored as a smallint and cast straight to TaxInfoDataType, so a stored
            // number with no enum member still yields a value rather than failing here.
            result.DataType = (TaxInfoDataType)reader.GetInt16(indexRecord++);
            // Any nonzero smallint reads as true, so stored values 1, 2 or -1 all mean Overwrite
            // is on.
            result.Overwrite = (reader.GetInt16(indexRecord++) == 0) ? false : true;
            result.Numeric = TableGateway.FromDBInt(reader, indexRecord++);
            // Money is read with GetDecimal directly rather than through a TableGateway helper
            // like its neighbours, so no null conversion is applied to it here.
            result.Money = reader.GetDecimal(indexRecord++);
            result.Text = TableGateway.FromDBString(reader, indexRecord++);
            result.UpdateTime = TableGateway.FromDBDateTime(reader, indexRecord++);

            return result;
        }
        #endregion

        #region Update

        /// <summary>
        /// BusinessEntityから更新します。
        /// </summary>
        /// <param name="beUpdate">更新BusinessEntity</param>
        /// <param name="updatedCount">更新された行数</param>
        /// <returns>更新したBusinessEntity</returns>
        [MethodException(ExceptionVerbType.Update)]
        [TransactionSupport(TransactionMode.Required)]
        public virtual BETaxInfo Update(BETaxInfo beUpdate, out int updatedCount)
        {
            TaxInfoGateway gateway = new TaxInfoGateway();
            // The timestamp is set on the caller's entity before the write, so the returned
            // object, which is the same instance passed in, carries the time that was stored.
            beUpdate.UpdateTime = DateTime.Now;

            // Overwrite is sent as 1 or 0, matching the zero/nonzero read in CreateFromReader;
            // updatedCount is the gateway's return value passed through unchanged.
            updatedCount = gateway.Update(
                beUpdate.Id, beUpdate.ItemName, (short)beUpdate.DataType,
                (beUpdate.Overwrite) ? (short)1 : (short)0, 
                TableGateway.ToDBInt(beUpdate.Numeric), beUpdate.Money, TableGateway.ToDBString(beUpdate.Text),
                TableGateway.ToDBDateTime(beUpdate.UpdateTime));

            return beUpdate;
        }
        #endregion

        #region 一括 From

        #region 一括 Insert

        /// <summary>
        /// 指定されたリストに含まれるBusinessEntityを一括でInsertし、Insert後のBusinessEntityのリストを返します。
        /// </summary>
        /// <param name="beInsertList">Insert対象のBusinessEntityリスト</param>
        /// <param name="insertedCount">登録件数</param>
        /// <returns>Insert後のBusinessEntityのリスト</returns>
        [MethodException(ExceptionVerbType.Create)]
        [TransactionSupport(TransactionMode.Required)]
        public virtual List<BETaxInfo> BatchInsert(List<BETaxInfo> beInsertList, out int insertedCount)
        {
			// A null or empty list returns a fresh empty list and a zero count without touching
			// the gateway or the id generator, so the caller gets a new list rather than its own
			// argument.
			if ((beInsertList == null) || (beInsertList.Count == 0))
			{
				insertedCount = 0;
				return new List<BETaxInfo>();
			}
			
            StringBuilder queryString = new StringBuilder();
            List<IDbDataParameter> cmdParams = new List<IDbDataParameter>();
            TaxInfoGateway gateway = new TaxInfoGateway();

            // Only entities with Id 0 get new ids, and entities with a nonzero Id keep theirs;
            // with five entities of which three have Id 0, three ids are requested in one call.
            int newIdCount = beInsertList.Count(target => target.Id == 0);
            int id = 0;
            if (newIdCount > 0)
            {
                //指定件数分IDを確保
                id = new DAIdGenerator().New("TaxInfo", newIdCount);
            }

            // One timestamp is taken for the whole call, so every row inserted here, across all
            // blocks, gets the same UpdateTime.
            DateTime dateTime = DateTime.Now;
            int insertCount = 0;
            // number counts entities in the current block and is also the parameter-name suffix;
            // it restarts at 1 after each flush, so names like @Id1 are reused per block but never
            // appear twice within one command.
            int number = 0;
            beInsertList.ForEach(beInsert =>
            {
                number++;
                string appendix = number.ToString();

                // Each entity adds its own statement, e.g. INSERT INTO TaxInfo (Id, ItemName, ...)
                // VALUES (@Id3, @ItemName3, ...); for the third entity of a block.
                queryString.Append("INSERT INTO ");
                queryString.Append("TaxInfo");
                queryString.Append(" (");
                foreach (string columnName in gateway.ColumnList)
                {
                    queryString.Append(columnName);
                    queryString.Append(", ");
                }
                // Drops the trailing comma and space left by the loop; with columns Id and
                // ItemName the text goes from "Id, ItemName, " to "Id, ItemName".
                queryString.Remove(queryString.Length - 2, 2);
                queryString.Append(") VALUES (");
                foreach (string columnName in gateway.ColumnList)
                {
                    queryString.Append("@");
                    queryString.Append(columnName);
                    // AppendLine puts a line break after each placeholder, so each comma starts
                    // the next line; the later two-character Remove strips only the final comma
                    // and space, leaving a break before the closing parenthesis.
                    queryString.AppendLine(appendix);
                    queryString.Append(", ");
                }
                queryString.Remove(queryString.Length - 2, 2);
                queryString.Append(");");
                queryString.AppendLine();

                // Reserved ids are handed out in list order: the returned id goes to the first
                // zero-Id entity and each later one gets the next integer, so a returned 41 for
                // three entities gives 41, 42 and 43.
                if (beInsert.Id == 0)
                {
                    beInsert.Id = id;
                    id++;
                }
                // The entity itself is changed, so the caller's objects end up holding the ids and
                // timestamp that were written.
                beInsert.UpdateTime = dateTime;

                // Parameter names must match the placeholders built from gateway.ColumnList plus
                // the suffix; a column added to that list with no matching parameter here leaves
                // an unbound placeholder.
                cmdParams.Add(TORMETO.BaseFramework.DB.DatabaseFactory.CreateParameter("@Id" + appendix, DbType.Int32, beInsert.Id));
                cmdParams.Add(TORMETO.BaseFramework.DB.DatabaseFactory.CreateParameter("@ItemName" + appendix, DbType.String, BatchInsertBlockCount, beInsert.ItemName));
                cmdParams.Add(TORMETO.BaseFramework.DB.DatabaseFactory.CreateParameter("@DataType" + appendix, DbType.Int16, beInsert.DataType));
                cmdParams.Add(TORMETO.BaseFramework.DB.DatabaseFactory.CreateParameter("@Overwrite" + appendix, DbType.Int16, beInsert.Overwrite));
                cmdParams.Add(TORMETO.BaseFramework.DB.DatabaseFactory.CreateParameter("@Numeric" + appendix, DbType.Int32, beInsert.Numeric));
                cmdParams.Add(TORMETO.BaseFramework.DB.DatabaseFactory.CreateParameter("@Money" + appendix, DbType.Currency, beInsert.Money));
                cmdParams.Add(TORMETO.BaseFramework.DB.DatabaseFactory.CreateParameter("@Text" + appendix, DbType.String, 200, beInsert.Text));
                cmdParams.Add(TORMETO.BaseFramework.DB.DatabaseFactory.CreateParameter("@UpdateTime" + appendix, DbType.DateTime, TORMETO.BaseFramework.DB.TableGateway.ToDBDateTime(beInsert.UpdateTime)));

                // After BatchInsertBlockCount entities the collected statements run as one command
                // and the buffers restart; with 250 entities this fires at the 100th and 200th,
                // and the last 50 run after the loop.
                if (number == BatchInsertBlockCount)
                {
                    insertCount += gateway.ExecuteCommand(queryString, cmdParams);
                    queryString = new StringBuilder();
                    cmdParams.Clear();
                    number = 0;
                }
            });

            // Sends the partial final block; when the list length is an exact multiple of 100 the
            // buffer is already empty and nothing more runs.
            if (queryString.Length > 0)
            {
                insertCount += gateway.ExecuteCommand(queryString, cmdParams);
            }

            // The count is the sum of what each command execution reported, not the list length.
            insertedCount = insertCount;

            // The same list instance passed in is returned, with its entities updated in place.
            return beInsertList;
        }
        #endregion
        #region 一括 Update

        /// <summary>
        /// 指定されたリストに含まれるBusinessEntityを一括でUpdateし、Update後のBusinessEntityのリストを返します。
        /// </summary>
        /// <param name="beInsertList">Update対象のBusinessEntityリスト</param>
        /// <param name="insertedCount">更新件数</param>
        /// <returns>Update後のBusinessEntityのリスト</returns>
        [MethodException(ExceptionVerbType.Update)]
        [TransactionSupport(TransactionMode.Required)]
        public virtual List<BETaxInfo> BatchUpdate(List<BETaxInfo> beInsertList, out int insertedCount)
        {
			// Same empty handling as BatchInsert: no command runs and a new empty list comes back.
			if ((beInsertList == null) || (beInsertList.Count == 0))
			{
				insertedCount = 0;
				return new List<BETaxInfo>();
			}

            StringBuilder queryString = new StringBuilder();
            List<IDbDataParameter> cmdParams = new List<IDbDataParameter>();
            TaxInfoGateway gateway = new TaxInfoGateway();

            // All rows updated in this call share one UpdateTime, as in BatchInsert.
            DateTime dateTime = DateTime.Now;
            int updateCount = 0;
            int number = 0;
            beInsertList.ForEach(beInsert =>
            {
                number++;
                string appendix = number.ToString();

                // One UPDATE per entity sets every column in gateway.ColumnList, Id included, to
                // its suffixed parameter, e.g. ItemName = @ItemName2 for the second entity of a
                // block.
                queryString.AppendFormat("UPDATE {0} SET ", "TaxInfo");
                foreach (string columnName in gateway.ColumnList)
                {
                    queryString.Append(columnName);
                    queryString.Append(" = @");
                    queryString.Append(columnName);
                    queryString.AppendLine(appendix);
                    queryString.Append(", ");
                }
                // Removing the final comma and space leaves the line break from the last
                // AppendLine, so WHERE starts on a new line instead of running into the last
                // placeholder.
                queryString.Remove(queryString.Length - 2, 2);
                // Rows are matched on the entity's own Id, which the SET list also writes back; no
                // ids are generated here, so entities must already carry their Id.
                queryString.AppendFormat("WHERE Id = @Id{0};", appendix);
                queryString.AppendLine();

                beInsert.UpdateTime = dateTime;

                cmdParams.Add(TORMETO.BaseFramework.DB.DatabaseFactory.CreateParameter("@Id" + appendix, DbType.Int32, beInsert.Id));
                cmdParams.Add(TORMETO.BaseFramework.DB.DatabaseFactory.CreateParameter("@ItemName" + appendix, DbType.String, BatchInsertBlockCount, beInsert.ItemName));
                cmdParams.Add(TORMETO.BaseFramework.DB.DatabaseFactory.CreateParameter("@DataType" + appendix, DbType.Int16, beInsert.DataType));
                cmdParams.Add(TORMETO.BaseFramework.DB.DatabaseFactory.CreateParameter("@Overwrite" + appendix, DbType.Int16, beInsert.Overwrite));
                cmdParams.Add(TORMETO.BaseFramework.DB.DatabaseFactory.CreateParameter("@Numeric" + appendix, DbType.Int32, beInsert.Numeric));
                cmdParams.Add(TORMETO.BaseFramework.DB.DatabaseFactory.CreateParameter("@Money" + appendix, DbType.Currency, beInsert.Money));
                cmdParams.Add(TORMETO.BaseFramework.DB.DatabaseFactory.CreateParameter("@Text" + appendix, DbType.String, 200, beInsert.Text));
                cmdParams.Add(TORMETO.BaseFramework.DB.DatabaseFactory.CreateParameter("@UpdateTime" + appendix, DbType.DateTime, TORMETO.BaseFramework.DB.TableGateway.ToDBDateTime(beInsert.UpdateTime)));

                // Flushes every BatchInsertBlockCount entities exactly as BatchInsert does,
                // restarting the suffix so parameter names stay unique within each command.
                if (number == BatchInsertBlockCount)
                {
                    updateCount += gateway.ExecuteCommand(queryString, cmdParams);
                    queryString = new StringBuilder();
                    cmdParams.Clear();
                    number = 0;
                }
            });

            if (queryString.Length > 0)
            {
                updateCount += gateway.ExecuteCommand(queryString, cmdParams);
            }

            // The out parameter carries the summed update count from every block.
            insertedCount = updateCount;

            return beInsertList;
        }
        #endregion
        #endregion
        #endregion

        #region Delete
        /// <summary>
        /// BusinessEntityから削除します。
        /// </summary>
        /// <param name="beDelete">削除BusinessEntity</param>
        /// <returns>削除した行数</returns>
        [MethodException(ExceptionVerbType.Delete)]
        [TransactionSupport(TransactionMode.Required)]
        public virtual int Delete(BETaxInfo beDelete)
        {
            throw new NotImplementedException("使っていません。");
        }

        /// <summary>
        /// 指定したIDのデータを削除します。
        /// </summary>
        /// <param name="id">削除したいID</param>
        /// <returns>削除した行数</returns>
        [MethodException(ExceptionVerbType.Delete)]
        [TransactionSupport(TransactionMode.Required)]
        public virtual int Delete(int id)
        {
            throw new NotImplementedException("使っていません。");
        }
        #endregion

        #region Select
        /// <summary>
        /// 指定条件に一致するデータを全て取得します。
        /// </summary>
        /// <param name="beCondition">条件BusinessEntity</param>
        /// <returns>検索したBusinessEntityリスト</returns>
        [MethodException(ExceptionVerbType.Select)]
        [TransactionSupport(TransactionMode.Required)]
        public virtual List<BETaxInfo> Select(BETaxInfoCondition beCondition)
        {
            // Delegates with withUpdlock false, so plain reads add no lock hint.
            return this.Select(beCondition, false);
        }


        /// <summary>
        /// 指定条件に一致するデータを全て取得します。
        /// </summary>
        /// <param name="beCondition">条件BusinessEntity</param>
        /// <param name="withUpdlock">行ロック取得を行います。</param>
        /// <returns>検索したBusinessEntityリスト</returns>
        [MethodException(ExceptionVerbType.Select)]
        [TransactionSupport(TransactionMode.Required)]
        public virtual List<BETaxInfo> Select(BETaxInfoCondition beCondition, bool withUpdlock)
        {
            List<BETaxInfo> result = new List<BETaxInfo>();

            TaxInfoGateway gateway = new TaxInfoGateway();
            StringBuilder whereSql = new StringBuilder();
            WhereQueryBuilder whereQuery = new WhereQueryBuilder(whereSql);

            // The gateway supplies the leading SELECT text; the rest is appended in this order:
            // SQL Server lock hint, conditions, ordering, PostgreSQL lock hint.
            whereSql.Append(gateway.SelectPhrase);

            if (withUpdlock)
            {
                // The SQL Server hint goes directly after the select phrase, before any WHERE
                // text.
                whereSql.AppendFormat(" {0}", DatabaseFactory.GetLockHintForSqlServer(QueryLockHint.ForUpdate));
            }

            // Conditions go through whereQuery, which writes into the same whereSql buffer and
            // collects the parameters used at execution.
            if (beCondition != null) AppendWherePhrase(whereQuery, beCondition);

            List<string> sortList = new List<string>();
            // 並び順指定
            BETaxInfoCondition.OrderByType orderByColumn = (beCondition != null)
                ? beCondition.OrderBy : BETaxInfoCondition.OrderByType.Id;
            // With no condition the sort defaults to Id; an OrderBy value other than Id reaches
            // default and adds no ORDER BY at all.
            switch (orderByColumn)
            {
                case BETaxInfoCondition.OrderByType.Id:
                    sortList.AddRange(new string[] { "Id" });
                    break;

                default:
                    break;
            }

            if (sortList.Count > 0)
            {
                // Ascending unless a condition is given with OrderByDirection false, so a null
                // condition always sorts ascending by Id.
                bool asc = (beCondition != null && !beCondition.OrderByDirection) ? false : true;
                StringBuilder orderbyPhrase = new StringBuilder();
                orderbyPhrase.Append(" ORDER BY ");
                orderbyPhrase.Append(
                    string.Join(", ", sortList.ConvertAll(s => DatabaseFactory.GetOrderbyColumn(s, asc)).ToArray()));
                whereSql.Append(orderbyPhrase.ToString());
            }

            if (withUpdlock)
            {
                // The PostgreSQL form is appended at the very end, after ORDER BY; both hint calls
                // are made whenever withUpdlock is true.
                whereSql.AppendFormat(" {0}", DatabaseFactory.GetLockHintForPostgeSql(QueryLockHint.ForUpdate));
            }

            // using disposes the reader even if mapping a row throws, and rows are added in the
            // order the query returns them.
            using (IDataReader reader = gateway.ExecuteReader(whereSql, whereQuery.Parameters))
            {
                while (reader.Read())
                {
                    result.Add(CreateFromReader(reader));
                }
            }

            return result;
        }

        /// <summary>
        /// Where句に検索条件を挿入します。
        /// </summary>
        /// <param name="whereQuery">検索文生成クラス</param>
        /// <param name="beCondition">条件BusinessEntity</param>
        protected static void AppendWherePhrase(WhereQueryBuilder whereQuery, BETaxInfoCondition beCondition)
        {
            // A null condition adds no filter.
            if (beCondition == null)
            {
                return;
            }

            // Id filtering uses the condition's operator with either the single Id or
            // IdCollection; ItemName does the same for strings, with BatchInsertBlockCount (100)
            // passed as the string length.
            WhereQueryBuilderHelper.Append<System.Int32>(whereQuery, beCondition.IdOperator, "Id", beCondition.Id, beCondition.IdCollection);
            WhereQueryBuilderHelper.AppendString(whereQuery, beCondition.ItemNameOperator, "ItemName", beCondition.ItemName, beCondition.ItemNameCollection, BatchInsertBlockCount);
        }
        #endregion
    }
    #endregion
}
