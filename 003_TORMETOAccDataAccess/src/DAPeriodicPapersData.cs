/*
 * Reads and writes rows of the periodic-submission data table: Select returns every row ordered by
 * class and line number, optionally with an update lock, and the batch methods insert, update or
 * delete lists of entities. Inserts reserve a block of ids first, while updates and deletes match
 * rows by each entity's Id. GetCountByRefMasterId and BatchClearRefMasterId use
 * GetTargetColumnName to pick one of three master-reference columns, and clearing any rows also
 * stamps a new UpdateTime on the periodic papers table. CreateFromReader maps reader columns by
 * position, so it depends on the column order of the gateway's select phrase.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Text;
using TORMETO.Acc.BusinessEntity;
using TORMETO.BaseFramework;
using TORMETO.BaseFramework.DataAccess;
using TORMETO.BaseFramework.DB;

namespace TORMETO.Acc.DataAccess
{
    /// <summary>
    /// 定期提出書類データテーブルのアクセス用クラスです。
    /// </summary>
    [ExceptionContext(DAPeriodicPapersData.Info, DAPeriodicPapersData.ErrCode, ServerLayerType.DataAccess)]
    [LoggingContext]
    [SessionContext(SessionMode.FullAuto)]
    internal class DAPeriodicPapersData : ContextBoundObject
    {
        #region 定数

        /// <summary>
        /// Both constants are passed to the ExceptionContext attribute on this class, so they must
        /// remain compile-time constants.
        /// </summary>
        internal const string Info = "定期提出書類データ";
        internal const string ErrCode = "DAPPS";

        #endregion

        #region Public: CRUD

        /// <summary>
        /// 定期提出書類データテーブルから値を取得し返します。
        /// </summary>
        /// <param name="withUpdlock"></param>
        /// <returns></returns>
        [MethodException(ExceptionVerbType.Select)]
        [TransactionSupport(TransactionMode.Supported)]
        public virtual List<BEPeriodicPapersData> Select(bool withUpdlock)
        {
            List<BEPeriodicPapersData> dataList = new List<BEPeriodicPapersData>();
            var gt = new PeriodicPapersDataGateway();

            var queryString = new StringBuilder();
            // No condition is ever appended through whereCause; only its Parameters reach
            // ExecuteReader, so Select filters nothing.
            var whereCause = new WhereQueryBuilder(queryString);
            queryString.Append(gt.SelectPhrase);

            if (withUpdlock)
            {
                // The hint is appended before the ORDER BY text is built, so it sits between the
                // select phrase and the ordering.
                queryString.AppendFormat(" {0}", DatabaseFactory.GetLockHintForSqlServer(QueryLockHint.ForUpdate));
            }

            // order by句作成
            var columnNames = new List<string> { PeriodicPapersDataGateway.COL_PERIODICPAPERSCLASS, PeriodicPapersDataGateway.COL_LINENUMBER };
            var orderByHolder = new StringBuilder();
            orderByHolder.Append(" ORDER BY ");
            // Each column goes through GetOrderbyColumn with true and the results are joined with
            // ", ", giving " ORDER BY <class>, <line number>": rows come back grouped by class,
            // then in line-number order within each class.
            orderByHolder.Append(string.Join(", ", columnNames.ConvertAll<string>(s => DatabaseFactory.GetOrderbyColumn(s, true)).ToArray()));
            queryString.Append(orderByHolder.ToString());

            // The using block disposes the reader even if CreateFromReader throws partway through
            // the rows.
            using (IDataReader reader = gt.ExecuteReader(queryString, whereCause.Parameters))
            {
                while (reader.Read())
                {
                    dataList.Add(CreateFromReader(reader));
                }
            }

            return dataList;
        }

        /// <summary>
        /// 定期提出書類データを一括登録します。
        /// </summary>
        /// <param name="insertDataList"></param>
        /// <returns></returns>
        [MethodException(ExceptionVerbType.Insert)]
        [TransactionSupport(TransactionMode.Supported)]
        public virtual List<BEPeriodicPapersData> BatchInsert(List<BEPeriodicPapersData> insertDataList)
        {
            // A null or empty list returns a new empty list, so no ids are reserved and no command
            // runs.
            if (insertDataList == null || insertDataList.Count == 0)
            {
                return new List<BEPeriodicPapersData>();
            }

            // true puts the Id column first, because on insert the id is written as data; updates
            // leave it out because Id is their match key.
            var commandDataList = CreateEntityDataList(true);
            // One call reserves insertDataList.Count ids; only the first is kept and passed to the
            // command together with the same count.
            var firstId = new DAIdGenerator().New(PeriodicPapersDataGateway.TABLE_NAME, insertDataList.Count);
            var batchCmd = new BatchInsertCommand<BEPeriodicPapersData>(PeriodicPapersDataGateway.TABLE_NAME, insertDataList.Count, commandDataList, null, firstId);
            batchCmd.Execute(insertDataList);

            // The caller's own list instance is returned, not a copy.
            return insertDataList;
        }

        /// <summary>
        /// 定期提出書類データを一括更新します。
        /// (ただし、引数に指定するBEPeriodicPapersData内のIdへ設定された値が条件に使用されます。)
        /// </summary>
        /// <param name="updateDataList"></param>
        /// <param name="updateCount"></param>
        /// <returns></returns>
        [MethodException(ExceptionVerbType.Update)]
        [TransactionSupport(TransactionMode.Supported)]
        public virtual List<BEPeriodicPapersData> BatchUpdate(List<BEPeriodicPapersData> updateDataList, out int updateCount)
        {
            // An out parameter must be set on every path, so the early return reports 0 rows.
            if (updateDataList == null || updateDataList.Count == 0)
            {
                updateCount = 0;
                return new List<BEPeriodicPapersData>();
            }

            var commandEntityDataList = this.CreateEntityDataList(false);

            // Id is the only match column, so each entity updates just the row whose Id equals its
            // own.
            var cmdWhereEntityDataList = new List<BatchCommandData<BEPeriodicPapersData>>() { 
                new BatchCommandData<BEPeriodicPapersData>(PeriodicPapersDataGateway.COL_ID, DbType.Int32, null, (data => data.Id))
            };

            var batchCmd = new BatchUpdateCommand<BEPeriodicPapersData>(PeriodicPapersDataGateway.TABLE_NAME, updateDataList.Count, commandEntityDataList, null, cmdWhereEntityDataList);
            // updateCount is whatever the batch command's Execute returns.
            updateCount = batchCmd.Execute(updateDataList);

            return updateDataList;
        }

        /// <summary>
        /// 定期提出書類データを一括削除します。
        /// (ただし、引数に指定するBEPeriodicPapersData内のIDへ設定された値が条件に使用されます。)
        /// </summary>
        /// <param name="deleteDataList"></param>
        /// <returns></returns>
        [MethodException(ExceptionVerbType.Delete)]
        [TransactionSupport(TransactionMode.Supported)]
        public virtual int BatchDelete(List<BEPeriodicPapersData> deleteDataList)
        {
            // Returns 0 without touching the database when there is nothing to delete.
            if (deleteDataList == null || deleteDataList.Count == 0)
            {
                return 0;
            }
            var queryString = new StringBuilder();
            queryString.Append("DELETE FROM ");
            queryString.Append(PeriodicPapersDataGateway.TABLE_NAME);
            var builder = new WhereQueryBuilder(queryString);
            // All Ids are collected into one list and handed to the builder in a single call, so
            // one DELETE statement covers the whole batch.
            builder.AppendCollection<int>(PeriodicPapersDataGateway.COL_ID, deleteDataList.Select(data => data.Id).ToList(), true);

            var gt = new PeriodicPapersGateway();
            return gt.ExecuteCommand(queryString, builder.Parameters);
        }

        #endregion

        #region Private Method

        /// <summary>
        /// 登録変更用コマンド生成情報。
        /// </summary>
        /// <param name="isInsert">登録ならばtrue。</param>
        /// <returns></returns>
        private List<BatchCommandData<BEPeriodicPapersData>> CreateEntityDataList(bool isInsert)
        {
            // Parameters are added in this order: Id (insert only), class, line number, text, the
            // three master ids. CreateFromReader reads columns in the same sequence.
            var commandDataList = new List<BatchCommandData<BEPeriodicPapersData>>();

            if (isInsert)
            {
                commandDataList.Add(
                    new BatchCommandData<BEPeriodicPapersData>(PeriodicPapersDataGateway.COL_ID, DbType.Int32, null, (data => data.Id)));
            }

            // The enum is cast to short to match DbType.Int16; CreateFromReader reads it back with
            // GetInt16.
            commandDataList.Add(
                new BatchCommandData<BEPeriodicPapersData>(PeriodicPapersDataGateway.COL_PERIODICPAPERSCLASS, DbType.Int16, null, (data => (short)data.PeriodicPapersClass))
            );
            commandDataList.Add(
                new BatchCommandData<BEPeriodicPapersData>(PeriodicPapersDataGateway.COL_LINENUMBER, DbType.Int32, null, (data => data.LineNumber))
            );
            commandDataList.Add(
                new BatchCommandData<BEPeriodicPapersData>(PeriodicPapersDataGateway.COL_TEXT, DbType.String, 12, (data => TableGateway.ToDBString(data.Text)))
            );
            // The three master-reference columns go through ToDBInt, the same helper family that
            // BatchClearRefMasterId's NULL targets are read back with via FromDBInt.
            commandDataList.Add(
                new BatchCommandData<BEPeriodicPapersData>(PeriodicPapersDataGateway.COL_MGRID, DbType.Int32, null, (data => TableGateway.ToDBInt(data.MgrId)))
            );
            commandDataList.Add(
                new BatchCommandData<BEPeriodicPapersData>(PeriodicPapersDataGateway.COL_BUGROUPID, DbType.Int32, null, (data => TableGateway.ToDBInt(data.BuGroupId)))
            );
            commandDataList.Add(
                new BatchCommandData<BEPeriodicPapersData>(PeriodicPapersDataGateway.COL_BUID, DbType.Int32, null, (data => TableGateway.ToDBInt(data.BuId)))
            );

            return commandDataList;
        }

        #endregion

        #region 外部・部門マスタ参照

        /// <summary>
        /// 外部・部門マスタから参照されている件数を取得します。
        /// </summary>
        /// <param name="entryItemType"></param>
        /// <param name="masterId"></param>
        /// <returns></returns>
        [MethodException(ExceptionVerbType.Select)]
        [TransactionSupport(TransactionMode.Supported)]
        public int GetCountByRefMasterId(EntryItemType entryItemType, int masterId)
        {
            var queryString = new StringBuilder();
            // The trailing space separates the table name from the condition the builder appends
            // next.
            queryString.AppendFormat("SELECT COUNT (*) FROM {0} ", PeriodicPapersDataGateway.TABLE_NAME);

            var parameters = new WhereQueryBuilder(queryString);
            // An unsupported entryItemType throws here, before any SQL runs.
            var colName = GetTargetColumnName(entryItemType);
            parameters.Append<int>(colName, masterId);

            // COUNT(*) on SQL Server yields an int, so unboxing the scalar with a direct int cast
            // works.
            return (int)new Database().ExecuteScalar(queryString.ToString(), parameters.GetParameterArray());
        }

        /// <summary>
        /// 外部・部門マスタの参照項目をクリアします。
        /// </summary>
        /// <param name="entryItemType"></param>
        /// <param name="masterId"></param>
        /// <returns></returns>
        [MethodException(ExceptionVerbType.Update)]
        [TransactionSupport(TransactionMode.Supported)]
        public int BatchClearRefMasterId(EntryItemType entryItemType, int masterId)
        {
            var queryString = new StringBuilder();
            queryString.AppendFormat("UPDATE {0} SET ", PeriodicPapersDataGateway.TABLE_NAME);    // △トークンチェック用

            var colName = GetTargetColumnName(entryItemType);
            // For example, Mgr with masterId 5 sets MgrId to NULL in every row whose MgrId is 5,
            // leaving the other columns unchanged.
            queryString.AppendFormat("{0} = NULL ", colName);

            var paramsBuilder = new WhereQueryBuilder(queryString);

            paramsBuilder.Append<int>(colName, masterId);

            var delCount = new Database().ExecuteCommand(queryString.ToString(), paramsBuilder.GetParameterArray());
            // The count is of updated rows; UpdateTime is stamped only when at least one row
            // changed, so a count of 0 leaves it alone.
            if (delCount != 0)
            {
                UpdatePeriodicPapers();
            }

            return delCount;
        }

        /// <summary>
        /// 定期提出書類のトークンを更新します。
        /// 
        /// 単体テスト用にinternal属性を付けている
        /// </summary>
        [MethodException(ExceptionVerbType.Update)]
        [TransactionSupport(TransactionMode.Supported)]
        internal void UpdatePeriodicPapers()
        {
            var queryString = new StringBuilder();
            // There is no WHERE clause, so every row of the periodic papers table receives the
            // same new UpdateTime.
            queryString.AppendFormat("UPDATE {0} SET UpdateTime = @UpdateTime ", PeriodicPapersGateway.TABLE_NAME);
            // The timestamp uses local time from DateTime.Now.
            var updatetime = DatabaseFactory.CreateParameter(PeriodicPapersGateway.PARA_UPDATE_TIME, TableGateway.ToDBDateTime(DateTime.Now));
            new Database().ExecuteCommand(queryString.ToString(), new IDbDataParameter[] { updatetime });
        }

        /// <summary>
        /// 対象となる外部・部門マスタ項目を対象とするカラム名を取得します.
        /// </summary>
        /// <param name="entryItemType"></param>
        /// <returns></returns>
        private static string GetTargetColumnName(EntryItemType entryItemType)
        {
            // Only Mgr, BuGroup and Bu map to a column; any other value throws, which stops both
            // reference methods before they build a query.
            switch (entryItemType)
            {
                case EntryItemType.Mgr:
                    return PeriodicPapersDataGateway.COL_MGRID;
                case EntryItemType.BuGroup:
                    return PeriodicPapersDataGateway.COL_BUGROUPID;
                case EntryItemType.Bu:
                    return PeriodicPapersDataGateway.COL_BUID;
                default:
                    throw new TormetoArgumentException("想定していないentryItemTypeが指定されました。");
            }
        }

        #endregion

        /// <summary>
        /// BusinessEntity生成処理
        /// (サブクラスのメソッドからアクセスできるようにprotectedにする)
        /// </summary>
        /// <param name="reader"></param>
        /// <returns></returns>
        protected static BEPeriodicPapersData CreateFromReader(IDataReader reader)
        {
            BEPeriodicPapersData dataEntity = new BEPeriodicPapersData();

            // colNo is incremented after each read, walking ordinals 0 to 6; if the select phrase
            // changes its column order, this mapping has to change with it.
            int colNo = 0;
            dataEntity.Id = reader.GetInt32(colNo++);
            dataEntity.PeriodicPapersClass = (PeriodicPapersClass)reader.GetInt16(colNo++);
            dataEntity.LineNumber = reader.GetInt32(colNo++);
            // The last four columns use the FromDB helpers, the read-side counterparts of the ToDB
            // conversions used when writing.
            dataEntity.Text = reader.FromDBString(colNo++);
            dataEntity.MgrId = reader.FromDBInt(colNo++);
            dataEntity.BuGroupId = reader.FromDBInt(colNo++);
            dataEntity.BuId = reader.FromDBInt(colNo++);

            return dataEntity;
        }
    }
}
