/*
 * Reads and writes rows of the AllocationTempKmk table, where each row ties a MgrId and an
 * optional BuId to from and to Kmk, Hojo and Sho ids, a FundTradeMode flag and an update time.
 * Single-row Insert, Update and Delete go through AllocationTempKmkGateway. Batch insert and
 * update pass column mappings to BatchInsertCommand and BatchUpdateCommand. The bulk deletes and
 * reference clears build parameterised IN lists by hand and send them in chunks.
 * UpdateRefAllocationTempKmk is the entry point when master ids go away: it deletes rows by MgrId
 * or BuId, or nulls the matching from and to columns, then runs DeleteNotExistsAllocationTempKmk
 * to drop rows left with no Kmk on either side. Select and SelectCount share AppendWherePhrase for
 * filtering, and the class keeps no instance state between calls.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Text;
using System.Linq;

using TORMETO.BaseFramework.DataAccess;
using TORMETO.BaseFramework.DB;
using TORMETO.BaseFramework;
using TORMETO.Acc.BusinessEntity;


namespace TORMETO.Acc.DataAccess
{
    /// <summary>配賦仮科目に関するデータアクセスクラス</summary>
    [ExceptionContext(DAAllocationTempKmk.Info, DAAllocationTempKmk.ErrCode, ServerLayerType.DataAccess)]
    [LoggingContext]
    [SessionContext(SessionMode.FullAuto)]
    internal class DAAllocationTempKmk : ContextBoundObject
    {
        #region 定数

        /// <summary>配賦仮科目同期ログ用文字列</summary>
        private const string AllocationTempKmkSyncLogFormat = "Id = {0}";

        /// <summary>一括登録処理ブロック単位</summary>
        private const int BatchInsertBlockCount = 10;

        /// <summary>一括更新処理ブロック単位</summary>
        private const int BatchUpdateBlockCount = 10;

        /// <summary>配賦仮科目IDの最大数</summary>
        private const int AllocationTempKmkMaxIdCount = 1000;

        #endregion

        #region フィールド
        /// <summary>エラー情報</summary>
        internal const string Info = "配賦仮科目";

        /// <summary>エラーコード</summary>
        internal const string ErrCode = "DAALK";
        #endregion

        #region 仮科目科目存在確認
        /// <summary>
        /// 仮科目科目存在確認
        /// </summary>
        /// <param name="entryItemType">伝票項目種類</param>
        /// <param name="id">Id</param>
        /// <returns>仮科科目存在ならTrue</returns>
        [MethodException(ExceptionVerbType.Select)]
        [TransactionSupport(TransactionMode.Supported)]
        public virtual bool SelectContainsMaster(EntryItemType entryItemType, int id)
        {
            var result = false;
            var database = new Database();
            var query = new StringBuilder();
            // whereQuery writes its condition into query and collects the matching parameters, so
            // the SELECT text must already be in query before Append is called.
            var whereQuery = new WhereQueryBuilder(query);

            // The entry item type picks the columns to check. Mgr and Bu test one column. Kmk,
            // Hojo/Cyu and Sho test a from column first and then a to column, returning true as
            // soon as one COUNT(*) is above zero.
            switch (entryItemType)
            {
                case EntryItemType.Mgr:
                    query.AppendFormat("SELECT COUNT(*) FROM {0}", "AllocationTempKmk");
                    whereQuery.Append(WhereQueryOperator.Equal, "MgrId", id);
                    // COUNT(*) is cast to int and compared with zero; an id used by three rows
                    // gives 3 > 0, so the result is true.
                    result = (int)database.ExecuteScalar(query.ToString(), whereQuery.Parameters.ToArray()) > 0;
                    return result;
                case EntryItemType.Bu:
                    query.AppendFormat("SELECT COUNT(*) FROM {0}", "AllocationTempKmk");
                    whereQuery.Append(WhereQueryOperator.Equal, "BuId", id);
                    result = (int)database.ExecuteScalar(query.ToString(), whereQuery.Parameters.ToArray()) > 0;
                    return result;
                case EntryItemType.Kmk:
                    //配賦元科目
                    query.AppendFormat("SELECT COUNT(*) FROM {0}", "AllocationTempKmk");
                    whereQuery.Append(WhereQueryOperator.Equal, "FromKmkId", id);
                    result = (int)database.ExecuteScalar(query.ToString(), whereQuery.Parameters.ToArray()) > 0;
                    // Returns early when the id is already used as a from Kmk, so the second query
                    // is skipped.
                    if (result)
                    {
                        return result;
                    }
                    //配賦先科目
                    query = new StringBuilder();
                    whereQuery = new WhereQueryBuilder(query);
                    query.AppendFormat("SELECT COUNT(*) FROM {0}", "AllocationTempKmk");
                    whereQuery.Append(WhereQueryOperator.Equal, "ToKmkId", id);
                    result = (int)database.ExecuteScalar(query.ToString(), whereQuery.Parameters.ToArray()) > 0;
                    return result;
                case EntryItemType.Hojo:
                // Cyu is checked against the same Hojo columns as Hojo.
                case EntryItemType.Cyu:
                    //配賦元補助
                    query.AppendFormat("SELECT COUNT(*) FROM {0}", "AllocationTempKmk");
                    whereQuery.Append(WhereQueryOperator.Equal, "FromHojoId", id);
                    result = (int)database.ExecuteScalar(query.ToString(), whereQuery.Parameters.ToArray()) > 0;
                    if (result)
                    {
                        return result;
                    }
                    //配賦先補助
                    query = new StringBuilder();
                    whereQuery = new WhereQueryBuilder(query);
                    query.AppendFormat("SELECT COUNT(*) FROM {0}", "AllocationTempKmk");
                    whereQuery.Append(WhereQueryOperator.Equal, "ToHojoId", id);
                    result = (int)database.ExecuteScalar(query.ToString(), whereQuery.Parameters.ToArray()) > 0;
                    return result;
                // Sho ids are checked against the from and to Sho columns, in the same two-step
                // way.
                case EntryItemType.Sho:
                    //配賦元集計補助
                    query.AppendFormat("SELECT COUNT(*) FROM {0}", "AllocationTempKmk");
                    whereQuery.Append(WhereQueryOperator.Equal, "FromShoId", id);
                    result = (int)database.ExecuteScalar(query.ToString(), whereQuery.Parameters.ToArray()) > 0;
                    if (result)
                    {
                        return result;
                    }
                    //配賦先集計補助
                    query = new StringBuilder();
                    // New builders again, so the ToShoId query carries no FromShoId parameter.
                    whereQuery = new WhereQueryBuilder(query);
                    query.AppendFormat("SELECT COUNT(*) FROM {0}", "AllocationTempKmk");
                    whereQuery.Append(WhereQueryOperator.Equal, "ToShoId", id);
                    result = (int)database.ExecuteScalar(query.ToString(), whereQuery.Parameters.ToArray()) > 0;
                    return result;
                default:
                    // Any type without columns in this table throws instead of returning false.
                    throw new TormetoException();
            }
        }
        #endregion

        #region 一括登録
        /// <summary>配賦仮科目を一括で登録する</summary>
        /// <param name="beInsertList">登録する配賦仮科目のリスト</param>
        /// <param name="insertedCount">登録件数</param>
        /// <returns>配賦仮科目のリスト</returns>
        [MethodException(ExceptionVerbType.Create)]
        [TransactionSupport(TransactionMode.Supported)]
        public virtual List<BEAllocationTempKmk> BatchInsert(List<BEAllocationTempKmk> beInsertList, out int insertedCount)
        {
            // Null or empty input returns a new empty list with a count of 0 and never calls the
            // id generator, so no ids are reserved.
            if (beInsertList == null || beInsertList.Count == 0)
            {
                insertedCount = 0;
                return new List<BEAllocationTempKmk>();
            }

            // Each entry maps one column to a DbType and a getter. Nullable ids pass through
            // TableGateway.ToDBInt, and FundTradeMode becomes a 1 or 0 Int16. UpdateTime is taken
            // from the entity as it is; unlike Insert, this method does not set it to the current
            // time.
            var cmdList = new List<BatchCommandData<BEAllocationTempKmk>>()
            {
                new BatchCommandData<BEAllocationTempKmk>(
                    AllocationTempKmkGateway.Column.Id,
                    DbType.Int32,
                    beInsert => beInsert.Id
                ),
                new BatchCommandData<BEAllocationTempKmk>(
                    AllocationTempKmkGateway.Column.MgrId,
                    DbType.Int32,
                    beInsert => beInsert.MgrId
                ),
                new BatchCommandData<BEAllocationTempKmk>(
                    AllocationTempKmkGateway.Column.BuId,
                    DbType.Int32,
                    beInsert => TableGateway.ToDBInt(beInsert.BuId)
                ),
                new BatchCommandData<BEAllocationTempKmk>(
                    AllocationTempKmkGateway.Column.FundTradeMode,
                    DbType.Int16,
                    beInsert => beInsert.FundTradeMode ? (short)1 : (short)0
                ),
                new BatchCommandData<BEAllocationTempKmk>(
                    AllocationTempKmkGateway.Column.FromKmkId,
                    DbType.Int32,
                    beInsert => TableGateway.ToDBInt(beInsert.FromKmkId)
                ),
                new BatchCommandData<BEAllocationTempKmk>(
                    AllocationTempKmkGateway.Column.FromHojoId,
                    DbType.Int32,
                    beInsert => TableGateway.ToDBInt(beInsert.FromHojoId)
                ),
                new BatchCommandData<BEAllocationTempKmk>(
                    AllocationTempKmkGateway.Column.FromShoId,
                    DbType.Int32,
                    beInsert => TableGateway.ToDBInt(beInsert.FromShoId)
                ),
                new BatchCommandData<BEAllocationTempKmk>(
                    AllocationTempKmkGateway.Column.ToKmkId,
                    DbType.Int32,
                    beInsert => TableGateway.ToDBInt(beInsert.ToKmkId)
                ),
                new BatchCommandData<BEAllocationTempKmk>(
                    AllocationTempKmkGateway.Column.ToHojoId,
                    DbType.Int32,
                    beInsert => TableGateway.ToDBInt(beInsert.ToHojoId)
                ),
                new BatchCommandData<BEAllocationTempKmk>(
                    AllocationTempKmkGateway.Column.ToShoId,
                    DbType.Int32,
                    beInsert => TableGateway.ToDBInt(beInsert.ToShoId)
                ),
                new BatchCommandData<BEAllocationTempKmk>(
                    AllocationTempKmkGateway.Column.UpdateTime,
                    DbType.DateTime,
                    beInsert => TableGateway.ToDBDateTime(beInsert.UpdateTime)
                )
            };

            // Builds the per-row text handed to the command; an entity with Id 42 gives "Id = 42".
            Func<BEAllocationTempKmk, string> logParameter = allocationTempKmk =>
            {
                return string.Format(AllocationTempKmkSyncLogFormat, allocationTempKmk.Id);
            };

            var insertCount = beInsertList.Count();
            // A single generator call covers the whole list: for 25 entities it is asked for 25
            // ids at once and returns the first.
            var firstId = new DAIdGenerator().New("AllocationTempKmk", insertCount);
            // BatchInsertBlockCount (10) is passed as the block size. SetAllNewId is turned on
            // together with firstId from the line above. The Id column getter reads beInsert.Id,
            // so ids must be on the entities by the time the rows are written.
            var cmd = new BatchInsertCommand<BEAllocationTempKmk>("AllocationTempKmk", BatchInsertBlockCount, cmdList, logParameter, firstId) { SetAllNewId = true };

            // insertedCount comes from the command. The input list itself is returned, so the
            // caller sees any ids the command set on those same objects.
            insertedCount = cmd.Execute(beInsertList);
            return beInsertList;
        }
        #endregion

        #region 一括更新
        /// <summary>登録されている配賦仮科目を一括で更新する</summary>
        /// <param name="beUpdateList">更新する配賦仮科目のリスト</param>
        /// <param name="updatedCount">更新件数</param>
        /// <returns>配賦仮科目のリスト</returns>
        /// <remarks>データアクセスレイヤに属する他のメソッドの結果が使用されるように、トランザクションをサポートする属性を指定しています。</remarks>
        [MethodException(ExceptionVerbType.Update)]
        [TransactionSupport(TransactionMode.Supported)]
        public virtual List<BEAllocationTempKmk> BatchUpdate(List<BEAllocationTempKmk> beUpdateList, out int updatedCount)
        {
            // updatedCount is set before the input check, so the early return for null or empty
            // input reports 0.
            updatedCount = 0;
            if (beUpdateList == null || beUpdateList.Count == 0)
            {
                return new List<BEAllocationTempKmk>();
            }

            // Id is left out of this SET list and supplied below as the key. UpdateTime is written
            // from the entity as it is, so callers must stamp it themselves; Update, by contrast,
            // sets DateTime.Now.
            var cmdList = new List<BatchCommandData<BEAllocationTempKmk>>()
            {
                new BatchCommandData<BEAllocationTempKmk>(
                    AllocationTempKmkGateway.Column.MgrId,
                    DbType.Int32,
                    target => target.MgrId
                ),
                new BatchCommandData<BEAllocationTempKmk>(
                    AllocationTempKmkGateway.Column.BuId,
                    DbType.Int32,
                    target => TableGateway.ToDBInt(target.BuId)
                ),
                new BatchCommandData<BEAllocationTempKmk>(
                    AllocationTempKmkGateway.Column.FundTradeMode,
                    DbType.Int16,
                    target => target.FundTradeMode ? (short)1 : (short)0
                ),
                new BatchCommandData<BEAllocationTempKmk>(
                    AllocationTempKmkGateway.Column.FromKmkId,
                    DbType.Int32,
                    target => TableGateway.ToDBInt(target.FromKmkId)
                ),
                new BatchCommandData<BEAllocationTempKmk>(
                    AllocationTempKmkGateway.Column.FromHojoId,
                    DbType.Int32,
                    target => TableGateway.ToDBInt(target.FromHojoId)
                ),
                new BatchCommandData<BEAllocationTempKmk>(
                    AllocationTempKmkGateway.Column.FromShoId,
                    DbType.Int32,
                    target => TableGateway.ToDBInt(target.FromShoId)
                ),
                new BatchCommandData<BEAllocationTempKmk>(
                    AllocationTempKmkGateway.Column.ToKmkId,
                    DbType.Int32,
                    target => TableGateway.ToDBInt(target.ToKmkId)
                ),
                new BatchCommandData<BEAllocationTempKmk>(
                    AllocationTempKmkGateway.Column.ToHojoId,
                    DbType.Int32,
                    target => TableGateway.ToDBInt(target.ToHojoId)
                ),
                new BatchCommandData<BEAllocationTempKmk>(
                    AllocationTempKmkGateway.Column.ToShoId,
                    DbType.Int32,
                    target => TableGateway.ToDBInt(target.ToShoId)
                ),
                new BatchCommandData<BEAllocationTempKmk>(
                    AllocationTempKmkGateway.Column.UpdateTime,
                    DbType.DateTime,
                    target => TableGateway.ToDBDateTime(target.UpdateTime)
                )
            };

            // Same log text as BatchInsert, built from the entity's Id.
            Func<BEAllocationTempKmk, string> logParameter = allocationTempKmk =>
            {
                return string.Format(AllocationTempKmkSyncLogFormat, allocationTempKmk.Id);
            };

            // Key columns tell the command which row each entity updates; Id is the only one.
            var keyCmdList = new List<BatchCommandData<BEAllocationTempKmk>>()
            {
                new BatchCommandData<BEAllocationTempKmk>(
                    AllocationTempKmkGateway.Column.Id,
                    DbType.Int32,
                    allocationTempKmk => allocationTempKmk.Id
                )
            };

            // BatchUpdateBlockCount (10) is passed as the block size, with the SET mappings, the
            // log text and the Id key.
            var cmd = new BatchUpdateCommand<BEAllocationTempKmk>("AllocationTempKmk", BatchUpdateBlockCount, cmdList, logParameter, keyCmdList);
            // The count comes from the command, and the input list is returned unchanged as the
            // result.
            updatedCount = cmd.Execute(beUpdateList);
            return beUpdateList;
        }
        #endregion

        #region 一括削除
        /// <summary>一括で削除します</summary>
        /// <param name="beAllocationTempKmkList">削除する配賦仮科目ビジネスエンティティリスト</param>
        /// <remarks>データアクセスレイヤに属する他のメソッドの結果が使用されるように、トランザクションをサポートする属性を指定しています。</remarks>
        [MethodException(ExceptionVerbType.Delete)]
        [TransactionSupport(TransactionMode.Supported)]
        public virtual void BatchDelete(List<BEAllocationTempKmk> beAllocationTempKmkList)
        {
            // Builds one DELETE with an IN list of Id parameters. The {0} in this text is filled
            // later by string.Format with the parameter names of each chunk.
            var queryBase = new StringBuilder();
            var cmdParam = new List<IDbDataParameter>();

            queryBase.AppendFormat("DELETE FROM {0}", "AllocationTempKmk");
            queryBase.Append(" WHERE ");
            queryBase.Append(AllocationTempKmkGateway.Column.Id + " IN ({0})");

            var inParamStringBase = new StringBuilder();
            var paramNumber = 0;

            // Each entity adds one parameter, named "@" plus the Id column name plus a running
            // number, joined by commas in the IN list.
            beAllocationTempKmkList.ForEach(beAllocationTempKmk =>
                {
                    paramNumber++;
                    if (inParamStringBase.Length > 0)
                    {
                        inParamStringBase.Append(", ");
                    }
                    var paramName = string.Format("@{0}{1}", AllocationTempKmkGateway.Column.Id, paramNumber);
                    inParamStringBase.Append(paramName);

                    cmdParam.Add(DatabaseFactory.CreateParameter(paramName, DbType.Int32, beAllocationTempKmk.Id));

                    // After 2000 parameters the chunk is sent as its own command and everything
                    // resets, including the numbering. Names can repeat across chunks because each
                    // command has its own parameters. For 4500 entities this gives commands of
                    // 2000, 2000 and 500 ids.
                    if (cmdParam.Count >= 2000)
                    {
                        var query = string.Format(queryBase.ToString(), inParamStringBase.ToString());
                        var db = new Database();
                        db.ExecuteCommand(query, cmdParam.ToArray());
                        inParamStringBase = new StringBuilder();
                        cmdParam = new List<IDbDataParameter>();
                        paramNumber = 0;
                    }
                }
            );

            // Sends the last partial chunk. For an empty list the builder stays empty, so no
            // statement runs.
            if (inParamStringBase.Length > 0)
            {
                var query = string.Format(queryBase.ToString(), inParamStringBase.ToString());
                var db = new Database();
                db.ExecuteCommand(query, cmdParam.ToArray());
            }
        }
        #endregion

        #region 全削除
        /// <summary>
        /// 配賦仮科目データの全削除を行う（ＤＢメンテナンス処理用）
        /// </summary>
        [MethodException(ExceptionVerbType.Delete)]
        [TransactionSupport(TransactionMode.Supported)]
        public void DeleteAll()
        {
            // Deletes every row with an unconditional DELETE, using the table name the gateway
            // reports.
            var gateway = new AllocationTempKmkGateway();

            var deleteQuery = new StringBuilder();
            deleteQuery.Append("DELETE FROM ");
            deleteQuery.Append(gateway.TableName);

            gateway.ExecuteCommand(deleteQuery);
        }
        #endregion

        #region [科目体系、項目、予算]配賦仮科目削除
        /// <summary>
        /// 部門管理で使用された配賦仮科目情報を削除
        /// </summary>
        /// <param name="mgrIdList">部門管理リスト</param>
        [MethodException(ExceptionVerbType.Update)]
        [TransactionSupport(TransactionMode.Supported)]
        private void DeleteRefMgrAllocationTempKmk(List<int> mgrIdList)
        {
            // Uses the same chunking as BatchDelete but matches on MgrId, with parameters named
            // @MgrId1, @MgrId2 and so on.
            var queryBase = new StringBuilder();
            var cmdParam = new List<IDbDataParameter>();

            queryBase.AppendFormat("DELETE FROM {0}", "AllocationTempKmk");
            queryBase.Append(" WHERE MgrId IN ({0})");

            var inParamStringBase = new StringBuilder();
            var paramNumber = 0;

            mgrIdList.ForEach(mgrId =>
                {
                    paramNumber++;
                    if (inParamStringBase.Length > 0)
                    {
                        inParamStringBase.Append(", ");
                    }
                    var paramName = string.Format("@MgrId{0}", paramNumber);
                    inParamStringBase.Append(paramName);

                    cmdParam.Add(DatabaseFactory.CreateParameter(paramName, DbType.Int32, mgrId));

                    // Chunks hold AllocationTempKmkMaxIdCount (1000) ids, so 2500 ids run as 1000,
                    // 1000 and 500.
                    if (cmdParam.Count >= AllocationTempKmkMaxIdCount)
                    {
                        var query = string.Format(queryBase.ToString(), inParamStringBase.ToString());
                        var db = new Database();
                        db.ExecuteCommand(query, cmdParam.ToArray());
                        inParamStringBase = new StringBuilder();
                        cmdParam = new List<IDbDataParameter>();
                        paramNumber = 0;
                    }
                }
            );

            // Sends the remainder. An empty list sends nothing.
            if (inParamStringBase.Length > 0)
            {
                var query = string.Format(queryBase.ToString(), inParamStringBase.ToString());
                var db = new Database();
                db.ExecuteCommand(query, cmdParam.ToArray());
            }
        }

        /// <summary>
        /// 部内管理で使用された配賦仮科目情報を削除
        /// </summary>
        /// <param name="buIdList">部管理リスト</param>
        [MethodException(ExceptionVerbType.Update)]
        [TransactionSupport(TransactionMode.Supported)]
        private void DeleteRefBuAllocationTempKmk(List<int> buIdList)
        {
            // Deletes rows whose BuId is in the list, in chunks of AllocationTempKmkMaxIdCount.
            // The @MgrId parameter names and the mgrId variable only label the placeholders; the
            // column matched is BuId.
            var queryBase = new StringBuilder();
            var cmdParam = new List<IDbDataParameter>();

            queryBase.AppendFormat("DELETE FROM {0}", "AllocationTempKmk");
            queryBase.Append(" WHERE BuId IN ({0})");

            var inParamStringBase = new StringBuilder();
            var paramNumber = 0;

            buIdList.ForEach(mgrId =>
            {
                paramNumber++;
                if (inParamStringBase.Length > 0)
                {
                    inParamStringBase.Append(", ");
                }
                var paramName = string.Format("@MgrId{0}", paramNumber);
                inParamStringBase.Append(paramName);

                cmdParam.Add(DatabaseFactory.CreateParameter(paramName, DbType.Int32, mgrId));

                // At 1000 parameters the chunk runs and the builders and numbering restart.
                if (cmdParam.Count >= AllocationTempKmkMaxIdCount)
                {
                    var query = string.Format(queryBase.ToString(), inParamStringBase.ToString());
                    var db = new Database();
                    db.ExecuteCommand(query, cmdParam.ToArray());
                    inParamStringBase = new StringBuilder();
                    cmdParam = new List<IDbDataParameter>();
                    paramNumber = 0;
                }
            }
            );

            // Sends whatever is left after the last full chunk.
            if (inParamStringBase.Length > 0)
            {
                var query = string.Format(queryBase.ToString(), inParamStringBase.ToString());
                var db = new Database();
                db.ExecuteCommand(query, cmdParam.ToArray());
            }
        }

        /// <summary>
        /// 配賦元科目体系、配賦先科目体系、配賦元補助科目体系、配賦先補助科目体系、配賦元集計補助科目体系、配賦先集計補助科目体系で使用された配賦仮科目情報をクリア
        /// </summary>
        /// <param name="entryItemType">伝票項目種類</param>
        /// <param name="idList">科目体系、補助科目体系、集計補助科目体系のIDリスト</param>
        [MethodException(ExceptionVerbType.Update)]
        [TransactionSupport(TransactionMode.Supported)]
        private void UpdateRefKmkAllocationTempKmk(EntryItemType entryItemType, List<int> idList)
        {
            var fromColumn = string.Empty;
            var toColumn = string.Empty;
            var queryBase = new StringBuilder();
            var cmdParam = new List<IDbDataParameter>();
            // One timestamp is taken up front, so every chunk writes the same UpdateTime.
            var updateTime = DateTime.Now;

            // Maps the type to its from and to column pair; Cyu shares the Hojo columns. Any other
            // type throws before any SQL is built.
            switch (entryItemType)
            {
                case EntryItemType.Kmk:
                    fromColumn = AllocationTempKmkGateway.Column.FromKmkId;
                    toColumn = AllocationTempKmkGateway.Column.ToKmkId;
                    break;
                case EntryItemType.Hojo:
                case EntryItemType.Cyu:
                    fromColumn = AllocationTempKmkGateway.Column.FromHojoId;
                    toColumn = AllocationTempKmkGateway.Column.ToHojoId;
                    break;
                case EntryItemType.Sho:
                    fromColumn = AllocationTempKmkGateway.Column.FromShoId;
                    toColumn = AllocationTempKmkGateway.Column.ToShoId;
                    break;
                default:
                    throw new TormetoException();
            }
            // Two UPDATE statements go into one command. The first nulls the from column and the
            // second nulls the to column, and each also stamps UpdateTime.
            queryBase.AppendFormat("UPDATE {0} SET ", "AllocationTempKmk");
            queryBase.AppendFormat("{0} = NULL, ", fromColumn);
            queryBase.Append(AllocationTempKmkGateway.Column.UpdateTime + " = @" + AllocationTempKmkGateway.Column.UpdateTime);
            // The doubled braces come out of AppendFormat as a literal {0}, so the later
            // string.Format puts the same parameter list into both IN clauses, and one set of
            // parameters serves both statements.
            queryBase.AppendFormat(" WHERE {0} IN ({{0}});", fromColumn);
            queryBase.AppendLine();
            queryBase.AppendFormat("UPDATE {0} SET ", "AllocationTempKmk");
            queryBase.AppendFormat("{0} = NULL, ", toColumn);
            queryBase.Append(AllocationTempKmkGateway.Column.UpdateTime + " = @" + AllocationTempKmkGateway.Column.UpdateTime);
            queryBase.AppendFormat(" WHERE {0} IN ({{0}})", toColumn);

            var inParamStringBase = new StringBuilder();
            var paramNumber = 0;

            idList.ForEach(hojoId =>
            {
                paramNumber++;
                if (inParamStringBase.Length > 0)
                {
                    inParamStringBase.Append(", ");
                }
                // Parameters are named @KmkId plus a running number, whatever the entry item type.
                var paramName = string.Format("@KmkId{0}", paramNumber);
                inParamStringBase.Append(paramName);

                cmdParam.Add(DatabaseFactory.CreateParameter(paramName, DbType.Int32, hojoId));

                // At 2000 ids the shared @UpdateTime parameter is added, giving 2001 parameters,
                // and the chunk runs. The time parameter has to be added before ToArray, because
                // both statements reference @UpdateTime.
                if (cmdParam.Count >= 2000)
                {
                    //更新時刻
                    cmdParam.Add(DatabaseFactory.CreateParameter("@" + AllocationTempKmkGateway.Column.UpdateTime, DbType.DateTime, TableGateway.ToDBDateTime(updateTime)));
                    var query = string.Format(queryBase.ToString(), inParamStringBase.ToString());
                    var db = new Database();
                    db.ExecuteCommand(query, cmdParam.ToArray());
                    inParamStringBase = new StringBuilder();
                    cmdParam = new List<IDbDataParameter>();
                    paramNumber = 0;
                }
            }
            );

            // Sends the rest with the same timestamp. For 4500 ids the three commands carry 2000,
            // 2000 and 500 ids, each plus the time parameter.
            if (inParamStringBase.Length > 0)
            {
                //更新時刻
                cmdParam.Add(DatabaseFactory.CreateParameter("@" + AllocationTempKmkGateway.Column.UpdateTime, DbType.DateTime, TableGateway.ToDBDateTime(updateTime)));
                var query = string.Format(queryBase.ToString(), inParamStringBase.ToString());
                var db = new Database();
                db.ExecuteCommand(query, cmdParam.ToArray());
                inParamStringBase = new StringBuilder();
                cmdParam = new List<IDbDataParameter>();
                paramNumber = 0;
            }
        }

        /// <summary>
        /// 配賦元科目体系、配賦先科目体系、配賦元補助科目体系、配賦先補助科目体系、配賦元集計補助科目体系、配賦先集計補助科目体系、
        /// 部門、部で使用された配賦仮科目情報を削除
        /// </summary>
        /// <param name="entryItemType">伝票項目種類</param>
        /// <param name="idList">IDリスト</param>
        [MethodException(ExceptionVerbType.Update)]
        [TransactionSupport(TransactionMode.Supported)]
        public virtual void UpdateRefAllocationTempKmk(EntryItemType entryItemType, List<int> idList)
        {
            // Mgr and Bu delete whole rows. Kmk, Hojo, Cyu and Sho only null the matching from and
            // to columns. Any other type throws before the cleanup runs.
            switch (entryItemType)
            {
                case EntryItemType.Mgr:
                    DeleteRefMgrAllocationTempKmk(idList);
                    break;
                case EntryItemType.Bu:
                    DeleteRefBuAllocationTempKmk(idList);
                    break;
                case EntryItemType.Kmk:
                case EntryItemType.Hojo:
                case EntryItemType.Cyu:
                case EntryItemType.Sho:
                    UpdateRefKmkAllocationTempKmk(entryItemType, idList);
                    break;
                default:
                    throw new TormetoException();
            }
            // Runs after the branch, so rows whose FromKmkId and ToKmkId are both NULL are
            // removed, including rows just cleared by a Kmk call. Rows where only Hojo or Sho
            // columns were cleared stay, because the cleanup checks only the Kmk columns.
            DeleteNotExistsAllocationTempKmk();
        }
        #endregion

        #region 配賦仮科目削除
        /// <summary>
        /// 部門に属する削除可能な部の配賦仮科目情報を削除
        /// </summary>
        /// <param name="mgrId">部門ID</param>
        [MethodException(ExceptionVerbType.Delete)]
        [TransactionSupport(TransactionMode.Supported)]
        public void DeleteRefAllBuAllocationTempKmk(int mgrId)
        {
            //削除可能部門が指定されていない場合は処理を行わない
            if (mgrId < 1)
            {
                return;
            }

            var query = new StringBuilder();
            var subQuery = new StringBuilder();
            var subQuery1 = new StringBuilder();
            var cmdParam = new List<IDbDataParameter>();
            // Becomes one statement: DELETE FROM AllocationTempKmk WHERE BuId IN(SELECT Id FROM Bu
            // WHERE MgrId = @MgrId AND Deletable = 1). The database picks the Bu ids, so they are
            // never loaded first.
            subQuery.AppendFormat("DELETE FROM {0}", "AllocationTempKmk");
            subQuery.Append(" WHERE BuId IN({0})");
            subQuery1.AppendFormat("SELECT Id FROM {0}", "Bu");
            subQuery1.Append(" WHERE MgrId = @MgrId AND Deletable = 1");
            cmdParam.Add(DatabaseFactory.CreateParameter("@MgrId", DbType.Int32, mgrId));
            // subQuery is used as the format string, and the SELECT text goes into its {0}. Only
            // @MgrId needs a parameter.
            query.AppendFormat(subQuery.ToString(), subQuery1.ToString());
            var db = new Database();
            db.ExecuteCommand(query.ToString(), cmdParam.ToArray());
        }

        /// <summary>
        /// 配賦元科目と配賦先科目がともに空のデータを削除
        /// </summary>
        [MethodException(ExceptionVerbType.Delete)]
        [TransactionSupport(TransactionMode.Supported)]
        public virtual void DeleteNotExistsAllocationTempKmk()
        {
            var query = new StringBuilder();
            var cmdParam = new List<IDbDataParameter>();
            // Needs no parameters. It removes every row with no Kmk on either side, whatever its
            // Hojo, Sho, MgrId or BuId values are.
            query.AppendFormat("DELETE FROM {0}", "AllocationTempKmk");
            query.Append(" WHERE FromKmkId IS NULL AND ToKmkId IS NULL");
            var db = new Database();
            db.ExecuteCommand(query.ToString(), cmdParam.ToArray());
        }
        #endregion

        #region IDataRecordからパラメータの取得
        /// <summary>配賦仮科目ビジネスエンティティを生成する</summary>
        /// <param name="reader">IDataReaderオブジェクト</param>
        /// <returns>配賦仮科目ビジネスエンティティインスタンス</returns>
        protected static BEAllocationTempKmk CreateFromReader(IDataReader reader)
        {
            var record = new BEAllocationTempKmk();
            // Columns are read by position with a running index. The query must return them in
            // this order: Id, MgrId, BuId, FundTradeMode, the three from ids, the three to ids,
            // then UpdateTime.
            int columnIndex = 0;
            record.Id = reader.GetInt32(columnIndex++);
            record.MgrId = reader.GetInt32(columnIndex++);
            // Nullable columns go through TableGateway.FromDBInt, while Id and MgrId are read
            // directly with GetInt32.
            record.BuId = TableGateway.FromDBInt(reader, columnIndex++);
            // Any nonzero Int16 maps to true, and 0 maps to false.
            record.FundTradeMode = (reader.GetInt16(columnIndex++) == 0) ? false : true;
            record.FromKmkId = TableGateway.FromDBInt(reader, columnIndex++);
            record.FromHojoId = TableGateway.FromDBInt(reader, columnIndex++);
            record.FromShoId = TableGateway.FromDBInt(reader, columnIndex++);
            record.ToKmkId = TableGateway.FromDBInt(reader, columnIndex++);
            record.ToHojoId = TableGateway.FromDBInt(reader, columnIndex++);
            record.ToShoId = TableGateway.FromDBInt(reader, columnIndex++);
            // UpdateTime is the last column, read through TableGateway.FromDBDateTime.
            record.UpdateTime = TableGateway.FromDBDateTime(reader, columnIndex++);
            return record;
        }
        #endregion

        #region 配賦仮科目の検索条件によりWhere句へ検索条件を付加
        /// <summary>配賦仮科目の検索条件によりWhere句へ検索条件を付加</summary>
        /// <param name="whereQuery">Where句</param>
        /// <param name="beCondition">配賦仮科目検索条件</param>
        protected static void AppendWherePhrase(WhereQueryBuilder whereQuery, BEAllocationTempKmkCondition beCondition)
        {
            // A null condition adds nothing, so the query stays unfiltered.
            if (beCondition == null)
            {
                return;
            }

            // Filters exist only for Id, MgrId, BuId, FundTradeMode and UpdateTime. The from and
            // to id columns cannot be searched through this condition object. Each filter passes
            // an operator, a single value and a collection.
            whereQuery.Append(beCondition.IdOperator, AllocationTempKmkGateway.Column.Id, beCondition.Id, beCondition.IdCollection);
            whereQuery.Append(beCondition.MgrIdOperator, AllocationTempKmkGateway.Column.MgrId, beCondition.MgrId, beCondition.MgrIdCollection);
            whereQuery.Append(beCondition.BuIdOperator, AllocationTempKmkGateway.Column.BuId, beCondition.BuId, beCondition.BuIdCollection, 0);
            whereQuery.Append(beCondition.FundTradeModeOperator, AllocationTempKmkGateway.Column.FundTradeMode, beCondition.FundTradeMode, beCondition.FundTradeModeCollection);
            whereQuery.Append(beCondition.UpdateTimeOperator, AllocationTempKmkGateway.Column.UpdateTime, beCondition.UpdateTime, beCondition.UpdateTimeCollection);
        }
        #endregion

        #region Select
        /// <summary>データベーステーブルから一致する配賦仮科目を取得</summary>
        /// <param name="beCondition">配賦仮科目検索条件</param>
        /// <param name="withUpdlock">更新ロックを掛けるならtrue</param>
        /// <returns>配賦仮科目のリスト</returns>
        /// <remarks>データアクセスレイヤに属する他のメソッドの結果が使用されるように、トランザクションをサポートする属性を指定しています。</remarks>
        [MethodException(ExceptionVerbType.Select)]
        [TransactionSupport(TransactionMode.Supported)]
        public virtual List<BEAllocationTempKmk> Select(BEAllocationTempKmkCondition beCondition, bool withUpdlock)
        {
            var results = new List<BEAllocationTempKmk>();
            var query = new StringBuilder();
            var whereQuery = new WhereQueryBuilder(query);
            var gateway = new AllocationTempKmkGateway();

            // The select phrase comes first. The WHERE text from whereQuery lands after whatever
            // query holds when AppendWherePhrase runs.
            query.Append(gateway.SelectPhrase);

            // The SQL Server hint goes right after the select phrase, before WHERE, which is where
            // a table hint sits in that dialect.
            if (withUpdlock)
            {
                // UPDLOCK（SELECT したデータをロックする）ヒント追加
                query.AppendFormat(" {0}", DatabaseFactory.GetLockHintForSqlServer(QueryLockHint.ForUpdate));
            }

            if (beCondition != null)
            {
                AppendWherePhrase(whereQuery, beCondition);
            }

            // The PostgreSQL hint is appended after the WHERE clause, where a row-locking clause
            // ends a statement in that dialect.
            if (withUpdlock)
            {
                // UPDLOCK（SELECT したデータをロックする）ヒント追加
                query.AppendFormat(" {0}", DatabaseFactory.GetLockHintForPostgeSql(QueryLockHint.ForUpdate));
            }

            // The using block disposes the reader once all rows are mapped. No matching rows gives
            // an empty list, not null.
            using (var reader = gateway.ExecuteReader(query, whereQuery.Parameters))
            {
                while (reader.Read())
                {
                    results.Add(CreateFromReader(reader));
                }
            }
            return results;
        }

        /// <summary>データベーステーブルから一致する配賦仮科目を取得</summary>
        /// <param name="beCondition">配賦仮科目検索条件</param>
        /// <returns>配賦仮科目のリスト</returns>
        /// <remarks>データアクセスレイヤに属する他のメソッドの結果が使用されるように、トランザクションをサポートする属性を指定しています。</remarks>
        [MethodException(ExceptionVerbType.Select)]
        [TransactionSupport(TransactionMode.Supported)]
        public virtual List<BEAllocationTempKmk> Select(BEAllocationTempKmkCondition beCondition)
        {
            // Plain reads take no update lock.
            return this.Select(beCondition, false);
        }
        #endregion

        #region SelectCount
        /// <summary>データベーステーブルから一致するレコード数を取得</summary>
        /// <param name="beCondition">配賦仮科目検索条件</param>
        /// <returns>レコード数</returns>
        /// <remarks>データアクセスレイヤに属する他のメソッドの結果が使用されるように、トランザクションをサポートする属性を指定しています。</remarks>
        [MethodException(ExceptionVerbType.Select)]
        [TransactionSupport(TransactionMode.Supported)]
        public virtual int SelectCount(BEAllocationTempKmkCondition beCondition)
        {
            var gateway = new AllocationTempKmkGateway();
            var query = new StringBuilder();
            var whereQuery = new WhereQueryBuilder(query);

            // Uses the gateway's count phrase; a null condition counts every row.
            query.Append(gateway.SelectCountPhrase);

            if (beCondition != null)
            {
                AppendWherePhrase(whereQuery, beCondition);
            }

            // The scalar from the gateway is cast to int directly.
            return (int)gateway.ExecuteScalar(query, whereQuery.Parameters);
        }
        #endregion

        #region Insert
        /// <summary>配賦仮科目ビジネスエンティティの情報を配賦仮科目テーブルに登録する</summary>
        /// <param name="beInsert">配賦仮科目ビジネスエンティティ</param>
        /// <returns>配賦仮科目ビジネスエンティティ</returns>  
        /// <remarks>データアクセスレイヤに属する他のメソッドの結果が使用されるように、トランザクションをサポートする属性を指定しています。</remarks>
        [MethodException(ExceptionVerbType.Create)]
        [TransactionSupport(TransactionMode.Supported)]
        public virtual BEAllocationTempKmk Insert(BEAllocationTempKmk beInsert)
        {
            var gateway = new AllocationTempKmkGateway();
            // 配賦仮科目IDを取得
            beInsert.Id = new DAIdGenerator().New("AllocationTempKmk");
            // UpdateTime is set to the current time, overwriting any value on the entity. The
            // passed entity is changed in place and returned, so the caller's object carries the
            // new Id and time.
            beInsert.UpdateTime = DateTime.Now;
            // Arguments are positional in column order. Nullable ids go through ToDBInt, and
            // FundTradeMode is stored as 1 or 0.
            gateway.Insert(
                beInsert.Id,
                beInsert.MgrId,
                TableGateway.ToDBInt(beInsert.BuId),
                beInsert.FundTradeMode ? (short)1 : (short)0,
                TableGateway.ToDBInt(beInsert.FromKmkId),
                TableGateway.ToDBInt(beInsert.FromHojoId),
                TableGateway.ToDBInt(beInsert.FromShoId),
                TableGateway.ToDBInt(beInsert.ToKmkId),
                TableGateway.ToDBInt(beInsert.ToHojoId),
                TableGateway.ToDBInt(beInsert.ToShoId),
                TableGateway.ToDBDateTime(beInsert.UpdateTime)
            );
            return beInsert;
        }
        #endregion

        #region Delete
        /// <summary>配賦仮科目ビジネスエンティティの情報を基に配賦仮科目テーブルのレコードを削除する</summary>
        /// <param name="beDelete">配賦仮科目ビジネスエンティティ</param>
        /// <returns>削除件数</returns>  
        /// <remarks>データアクセスレイヤに属する他のメソッドの結果が使用されるように、トランザクションをサポートする属性を指定しています。</remarks>
        [MethodException(ExceptionVerbType.Delete)]
        [TransactionSupport(TransactionMode.Supported)]
        public virtual int Delete(BEAllocationTempKmk beDelete)
        {
            var gateway = new AllocationTempKmkGateway();
            // Only the entity's Id is used, and the gateway's deleted-row count is returned.
            return gateway.Delete(beDelete.Id);
        }

        /// <summary>配賦仮科目IDの情報を基に配賦仮科目テーブルのレコードを削除する</summary>
        /// <param name="id">配賦仮科目ID</param>
        /// <returns>削除件数</returns>  
        /// <remarks>データアクセスレイヤに属する他のメソッドの結果が使用されるように、トランザクションをサポートする属性を指定しています。</remarks>
        [MethodException(ExceptionVerbType.Delete)]
        [TransactionSupport(TransactionMode.Supported)]
        public virtual int Delete(int id)
        {
            var gateway = new AllocationTempKmkGateway();
            // Same as the entity overload, for callers that hold only the id.
            return gateway.Delete(id);
        }
        #endregion

        #region Update
        /// <summary>配賦仮科目ビジネスエンティティの情報を配賦仮科目テーブルに更新する</summary>
        /// <param name="beUpdate">配賦仮科目ビジネスエンティティ</param>
        /// <param name="updatedCount">更新件数</param>
        /// <returns>配賦仮科目ビジネスエンティティ</returns> 
        /// <remarks>データアクセスレイヤに属する他のメソッドの結果が使用されるように、トランザクションをサポートする属性を指定しています。</remarks>
        [MethodException(ExceptionVerbType.Update)]
        [TransactionSupport(TransactionMode.Supported)]
        public virtual BEAllocationTempKmk Update(BEAllocationTempKmk beUpdate, out int updatedCount)
        {
            AllocationTempKmkGateway gateway = new AllocationTempKmkGateway();

            // UpdateTime is stamped with the current time before writing, so the returned entity
            // carries the time stored in the row.
            beUpdate.UpdateTime = DateTime.Now;
            // Id is passed first with every column value, and updatedCount is whatever count the
            // gateway reports.
            updatedCount = gateway.Update(
                beUpdate.Id,
                beUpdate.MgrId,
                TableGateway.ToDBInt(beUpdate.BuId),
                beUpdate.FundTradeMode ? (short)1 : (short)0,
                TableGateway.ToDBInt(beUpdate.FromKmkId),
                TableGateway.ToDBInt(beUpdate.FromHojoId),
                TableGateway.ToDBInt(beUpdate.FromShoId),
                TableGateway.ToDBInt(beUpdate.ToKmkId),
                TableGateway.ToDBInt(beUpdate.ToHojoId),
                TableGateway.ToDBInt(beUpdate.ToShoId),
                TableGateway.ToDBDateTime(beUpdate.UpdateTime)
            );
            return beUpdate;
        }
        #endregion
    }
}
