/*
 * Data access for area users together with their MasterLock rows, which are linked to a user
 * through AreaUserId. SelectWrapper reads users through Select, then fetches their locks in chunks
 * of up to 2000 ids and attaches them to each entity. The insert and update wrappers and their
 * batch forms write the user rows first and then the lock rows. The update forms first delete a
 * user's existing locks so the entity's MasterLocks list replaces them. Most writes also record a
 * sync-log entry through LocalDatabase, built from a table name, command type and criterion
 * string. SyncCache synchronizes both tables at once.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Data;
using System.Data.OleDb;
using TORMETO.ApplicationIntegration;
using TORMETO.Configuration;
using TORMETO.TypeLibrary;
using TORMETO.Acc;
using TORMETO.Acc.BusinessEntity;
using TORMETO.BaseCommon;
using TORMETO.ADO;
using System.Linq;
using TORMETO.BaseFramework;
using TORMETO.BaseFramework.DB;

namespace TORMETO.Acc.DataAccess
{
    [
    ExceptionContext(Info, ErrCode, ServerLayerType.BusinessComponent),
    LoggingContext,
    SessionContext(SessionMode.FullAuto),
    ]
    internal partial class DAAccAreaUser : ContextBoundObject
    {
        #region 処理に必要なテーブル包括クラスをインスタンス化

        /// <summary>
        /// Block sizes passed to BatchInsertCommand and BatchUpdateCommand. They are shared by the
        /// AccAreaUser and MasterLock batch writes.
        /// </summary>
        protected const int BatchInsertBlockCount = 10;
        protected const int BatchUpdateBlockCount = 10;

        /// <summary>
        /// Sync-log criterion for one AccAreaUser row. For example, Id 42 gives "Id = 42".
        /// </summary>
        protected const string AccAreaUserSyncLogFormat = "Id = {0}";

        /// <summary>
        /// Sync-log criterion for MasterLock, keyed only by the user id. One entry such as
        /// "AreaUserId = 42" therefore stands for every lock row of that user.
        /// </summary>
        private const string MasterLockSyncLogFormat = "AreaUserId = {0}";

        /// <summary>
        /// 情報
        /// </summary>
        internal const string Info = "領域ユーザー";

        /// <summary>
        /// エラーコード
        /// </summary>
        internal const string ErrCode = "DAARU";
        #endregion

        #region Private Methods

        /// <summary>
        /// IDataRecordからデータを取得する(マスター権限)
        /// </summary>
        /// <param name="reader">IDataRecord</param>
        /// <returns>取得したマスター権限エンティティ</returns>
        protected static BEMasterLock CreateMasterLockFromReader(IDataReader reader)
        {
            // Six columns are read by position: AreaUserId, LockKmkId, LockMgrId, LockBuId,
            // LockType and UpdateTime. MasterLockGateway.SelectPhrase must list them in this
            // order.
            BEMasterLock beMasterLock = new BEMasterLock();
            int colmnIndex = 0;
            beMasterLock.AreaUserId = reader.GetInt32(colmnIndex++);
            beMasterLock.LockKmkId = TableGateway.FromDBInt(reader, colmnIndex++);
            beMasterLock.LockMgrId = TableGateway.FromDBInt(reader, colmnIndex++);
            beMasterLock.LockBuId = TableGateway.FromDBInt(reader, colmnIndex++);
            beMasterLock.LockType = (MasterLockType)reader.GetInt16(colmnIndex++);
            beMasterLock.UpdateTime = reader.GetDateTime(colmnIndex++);

            return beMasterLock;
        }

        /// <summary>
        /// 条件部を追加する(マスター権限)
        /// </summary>
        /// <param name="whereQuery">WHERE句</param>
        /// <param name="beCondition">条件エンティティ</param>
        protected static void AppendWherePhraseForMasterLock(WhereQueryBuilder whereQuery, BEAccAreaUserCondition beCondition)
        {
            // A null condition adds no filter, so the caller reads or deletes across all users.
            if (beCondition == null)
            {
                return;
            }

            // This is the same filter as AppendWherePhrase, but on AreaUserId, the column that
            // ties a lock row to its user. SelectMasterLock and BatchDeleteMasterLockCore share
            // it.
            WhereQueryBuilderHelper.Append(whereQuery, beCondition.IdOperator, "AreaUserId", beCondition.Id, beCondition.IdCollection);
        }

        /// <summary>
        /// 領域ユーザー情報(マスター権限)Select
        /// </summary>
        /// <param name="type">マスター種別</param>
        /// <param name="id">領域ユーザー</param>
        /// <param name="withUpdlock">排他を行うかどうか</param>
        /// <returns>Selectしたデータ(領域ユーザー)</returns>
        [TransactionSupport(TransactionMode.Supported)]
        [MethodExceptionAttribute]
        public virtual List<BEMasterLock> SelectMasterLock(MasterLockItemType type, int id, bool withUpdlock)
        {
            // This overload returns the lock rows of one user, narrowed to the lock kinds flagged
            // in type.
            List<BEMasterLock> masterLockList = new List<BEMasterLock>();

            MasterLockGateway masterLockGateWay = new MasterLockGateway();
            // This overload reads from LocalDatabase regardless of any condition.
            masterLockGateWay.DatabaseReader = new LocalDatabase();

            StringBuilder query = new StringBuilder();
            WhereQueryBuilder whereQuery = new WhereQueryBuilder(query);
            query.Append(masterLockGateWay.SelectPhrase);

            if (withUpdlock)
            {
                query.AppendFormat(" {0}", DatabaseFactory.GetLockHintForSqlServer(QueryLockHint.ForUpdate));
            }

            // whereQuery writes "WHERE AreaUserId = parameter" into query. The " AND (" added
            // below therefore extends that same clause.
            whereQuery.Append("AreaUserId", id);

            // The kind filter is added only when type lacks at least one of Kmk, Mgr and Bu. With
            // all three set, every lock row of the user is wanted. For example, type = Kmk | Bu
            // appends " AND ((LockKmkId IS NOT NULL) OR (LockBuId IS NOT NULL))".
            if (((type & (MasterLockItemType.Kmk | MasterLockItemType.Mgr | MasterLockItemType.Bu)) != (MasterLockItemType.Kmk | MasterLockItemType.Mgr | MasterLockItemType.Bu)))
            {
                // The flag records whether a term has already been written, so " OR " appears only
                // between terms and never before the first.
                bool or = false;
                query.Append(" AND (");

                if ((MasterLockItemType.Kmk == (type & MasterLockItemType.Kmk)))
                {
                    or = true;
                    query.Append("(LockKmkId IS NOT NULL)");
                }

                if ((MasterLockItemType.Mgr == (type & MasterLockItemType.Mgr)))
                {
                    if (or)
                    {
                        query.Append(" OR ");
                    }
                    else
                    {
                        or = true;
                    }

                    query.Append("(LockMgrId IS NOT NULL)");
                }

                if ((MasterLockItemType.Bu == (type & MasterLockItemType.Bu)))
                {
                    if (or)
                    {
                        query.Append(" OR ");
                    }

                    // Bu is the last term, so the flag is not updated after it.
                    query.Append("(LockBuId IS NOT NULL)");
                }

                query.Append(")");
            }

            if (withUpdlock)
            {
                // The PostgreSQL lock clause is placed after the whole WHERE clause, including the
                // closing parenthesis of the kind filter.
                query.AppendFormat(" {0}", DatabaseFactory.GetLockHintForPostgeSql(QueryLockHint.ForUpdate));
            }

            using (IDataReader reader = masterLockGateWay.ExecuteReader(query, whereQuery.Parameters))
            {
                while (reader.Read())
                {
                    masterLockList.Add(CreateMasterLockFromReader(reader));
                }
            }

            //'最大４レコード取れてしまうので、以下のように除去しています。
            //'何故こういう風になっているかはDB詳細設計書のマスターロックテーブルを見てください
            return masterLockList.Distinct(new MasterLockComparer()).ToList<BEMasterLock>();
        }

        /// <summary>
        /// 領域ユーザー情報(マスター権限)Select
        /// </summary>
        /// <param name="mgrId">担当者</param>
        /// <param name="withUpdlock">排他を行うかどうか</param>
        /// <returns>Selectしたデータ(領域ユーザー)</returns>
        [TransactionSupport(TransactionMode.Supported)]
        [MethodExceptionAttribute]
        public virtual List<BEMasterLock> SelectMasterLock(int mgrId, bool withUpdlock)
        {
            // This overload returns every lock row that references the given manager through
            // LockMgrId, across all users, read from LocalDatabase.
            List<BEMasterLock> masterLockList = new List<BEMasterLock>();

            MasterLockGateway masterLockGateWay = new MasterLockGateway();
            masterLockGateWay.DatabaseReader = new LocalDatabase();

            StringBuilder query = new StringBuilder();
            WhereQueryBuilder whereQuery = new WhereQueryBuilder(query);
            query.Append(masterLockGateWay.SelectPhrase);

            if (withUpdlock)
            {
                query.AppendFormat(" {0}", DatabaseFactory.GetLockHintForSqlServer(QueryLockHint.ForUpdate));
            }

            // No lock-kind filter is applied, so only the LockMgrId match limits the rows.
            whereQuery.Append("LockMgrId", mgrId);

            if (withUpdlock)
            {
                query.AppendFormat(" {0}", DatabaseFactory.GetLockHintForPostgeSql(QueryLockHint.ForUpdate));
            }

            using (IDataReader reader = masterLockGateWay.ExecuteReader(query, whereQuery.Parameters))
            {
                while (reader.Read())
                {
                    masterLockList.Add(CreateMasterLockFromReader(reader));
                }
            }

            //'最大４レコード取れてしまうので、以下のように除去しています。
            //'何故こういう風になっているかはDB詳細設計書のマスターロックテーブルを見てください
            return masterLockList.Distinct(new MasterLockComparer()).ToList<BEMasterLock>();
        }

        /// <summary>
        /// 領域ユーザー情報(マスター権限)Select
        /// </summary>
        /// <param name="beCondition">領域ユーザー情報取得条件</param>
        /// <param name="withUpdlock">排他を行うかどうか</param>
        /// <returns>Selectしたデータ(領域ユーザー)</returns>
        [TransactionSupport(TransactionMode.Supported)]
        [MethodExceptionAttribute]
        public virtual List<BEMasterLock> SelectMasterLock(BEAccAreaUserCondition beCondition, bool withUpdlock)
        {
            // This is the condition-driven overload that SelectWrapper uses. With a null condition
            // there is no WHERE clause and every lock row is read.
            List<BEMasterLock> masterLockList = new List<BEMasterLock>();

            MasterLockGateway masterLockGateWay = new MasterLockGateway();

            StringBuilder query = new StringBuilder();
            WhereQueryBuilder whereQuery = new WhereQueryBuilder(query);

            if (beCondition != null)
            {
                // ByCache chooses LocalDatabase. Otherwise the gateway's default reader is used.
                if (beCondition.ByCache)
                {
                    masterLockGateWay.DatabaseReader = new LocalDatabase();
                }
            }

            query.Append(masterLockGateWay.SelectPhrase);

            if (withUpdlock)
            {
                query.AppendFormat(" {0}", DatabaseFactory.GetLockHintForSqlServer(QueryLockHint.ForUpdate));
            }

            if (beCondition != null)
            {
                // The WHERE text must sit between the SQL Server hint and the PostgreSQL clause,
                // because whereQuery appends directly into query.
                AppendWherePhraseForMasterLock(whereQuery, beCondition);
            }

            if (withUpdlock)
            {
                query.AppendFormat(" {0}", DatabaseFactory.GetLockHintForPostgeSql(QueryLockHint.ForUpdate));
            }

            // The Lap calls record timing marks around executing the query and converting the
            // rows.
            AccLog.Lap("DAAccAreaUser.SelectMasterLock() クエリ実行");

            using (IDataReader reader = masterLockGateWay.ExecuteReader(query, whereQuery.Parameters))
            {
                AccLog.Lap("DAAccAreaUser.SelectMasterLock() クエリ実行終了");

                while (reader.Read())
                {
                    masterLockList.Add(CreateMasterLockFromReader(reader));
                }

                AccLog.Lap("DAAccAreaUser.SelectMasterLock() マスター変換終了");
            }

            //最大４レコード取れてしまうので、以下のように除去しています。
            //何故こういう風になっているかはDB詳細設計書のマスターロックテーブルを見てください
            return masterLockList.Distinct(new MasterLockComparer()).ToList<BEMasterLock>();
        }

        /// <summary>
        /// 領域ユーザー情報(マスター権限)Select
        /// </summary>
        /// <param name="beCondition">領域ユーザー情報取得条件</param>
        /// <returns>Selectしたデータ(領域ユーザー)</returns>
        [TransactionSupport(TransactionMode.Supported)]
        [MethodExceptionAttribute]
        public virtual List<BEMasterLock> SelectMasterLock(BEAccAreaUserCondition beCondition)
        {
            // This overload reads without update locks.
            return this.SelectMasterLock(beCondition, false);
        }

        /// <summary>
        /// 領域ユーザー情報(マスター権限)Delete
        /// </summary>
        /// <param name="areaUserId">領域ユーザーId</param>
        /// <param name="lockKmkId">ロック科目Id</param>
        /// <param name="lockMgrId">ロック担当者マスターId</param>
        /// <param name="lockBuId">ロック部門Id</param>
        /// <returns>削除したレコードの件数</returns>
        [TransactionSupport(TransactionMode.Supported)]
        [MethodExceptionAttribute(ExceptionVerbType.Delete)]
        public virtual int DeleteMasterLock(int areaUserId, int lockKmkId, int lockMgrId, int lockBuId)
        {
            // The rows are removed by the gateway. The sync log below is written separately,
            // because this path records its own criterion.
            MasterLockGateway masterLockGateWay = new MasterLockGateway();
            int delCount = masterLockGateWay.Delete(areaUserId, lockKmkId, lockMgrId, lockBuId);

            LocalDatabase db = new LocalDatabase();
            // The log criterion uses the first positive id in the order Kmk, Mgr, Bu. For example,
            // (5, 0, 3, 0) logs "AreaUserId = 5 AND LockMgrId = 3". When all three are 0 or less,
            // no sync log is written, even though the gateway delete has already run.
            if (lockKmkId > 0)
            {
                db.WriteSyncLog("MasterLock", SyncCommandType.Delete, String.Format("AreaUserId = {0} AND LockKmkId = {1}", areaUserId, lockKmkId));
            }
            else if (lockMgrId > 0)
            {
                db.WriteSyncLog("MasterLock", SyncCommandType.Delete, String.Format("AreaUserId = {0} AND LockMgrId = {1}", areaUserId, lockMgrId));
            }
            else if (lockBuId > 0)
            {
                db.WriteSyncLog("MasterLock", SyncCommandType.Delete, String.Format("AreaUserId = {0} AND LockBuId = {1}", areaUserId, lockBuId));
            }

            return delCount;
        }

        /// <summary>
        /// 領域ユーザー情報(マスター権限)Delete
        /// </summary>
        /// <param name="lockKmkId">ロック科目Id</param>
        /// <param name="lockMgrId">ロック担当者マスターId</param>
        /// <param name="lockBuId">ロック部門Id</param>
        /// <returns>削除したレコードの件数</returns>
        [TransactionSupport(TransactionMode.Supported)]
        [MethodExceptionAttribute(ExceptionVerbType.Delete)]
        public virtual int DeleteMasterLock(int lockKmkId, int lockMgrId, int lockBuId)
        {
            // Same as the four-argument form, but without a user id, so matching lock rows of
            // every user are affected.
            MasterLockGateway masterLockGateWay = new MasterLockGateway();
            int delCount = masterLockGateWay.Delete(lockKmkId, lockMgrId, lockBuId);

            LocalDatabase db = new LocalDatabase();
            // Same precedence: Kmk, then Mgr, then Bu. For example, (0, 0, 8) logs "LockBuId = 8",
            // and all zeros log nothing.
            if (lockKmkId > 0)
            {
                db.WriteSyncLog("MasterLock", SyncCommandType.Delete, String.Format("LockKmkId = {0}", lockKmkId));
            }
            else if (lockMgrId > 0)
            {
                db.WriteSyncLog("MasterLock", SyncCommandType.Delete, String.Format("LockMgrId = {0}", lockMgrId));
            }
            else if (lockBuId > 0)
            {
                db.WriteSyncLog("MasterLock", SyncCommandType.Delete, String.Format("LockBuId = {0}", lockBuId));
            }

            return delCount;
        }

        /// <summary>
        /// 領域ユーザー情報(マスター権限)のBatchInsert実施
        /// </summary>
        /// <param name="masterLockList">挿入する領域ユーザー情報(マスター権限)</param>
        /// <returns>挿入した領域ユーザー情報(マスター権限)</returns>
        [TransactionSupport(TransactionMode.Supported)]
        [MethodExceptionAttribute(ExceptionVerbType.Insert)]
        protected internal virtual List<BEMasterLock> BatchInsertMasterLock(List<BEMasterLock> masterLockList)
        {
            // Null or empty input returns a new empty list without running a command or writing a
            // log.
            if (masterLockList == null || masterLockList.Count == 0)
            {
                return new List<BEMasterLock>();
            }

            // Each mapping gives a column name, DbType and value getter. The id columns go through
            // ToDBInt, LockType is stored as a short and UpdateTime goes through ToDBDateTime.
            List<BatchCommandData<BEMasterLock>> mappingList = new List<BatchCommandData<BEMasterLock>>()
            {
                new BatchCommandData<BEMasterLock>("AreaUserId", DbType.Int32, null, masterLock => masterLock.AreaUserId),
                new BatchCommandData<BEMasterLock>("LockKmkId", DbType.Int32, null, masterLock => TableGateway.ToDBInt(masterLock.LockKmkId)),
                new BatchCommandData<BEMasterLock>("LockMgrId", DbType.Int32, null, masterLock => TableGateway.ToDBInt(masterLock.LockMgrId)),
                new BatchCommandData<BEMasterLock>("LockBuId", DbType.Int32, null, masterLock => TableGateway.ToDBInt(masterLock.LockBuId)),
                new BatchCommandData<BEMasterLock>("LockType", DbType.Int16, null, masterLock => (short)masterLock.LockType),
                new BatchCommandData<BEMasterLock>("UpdateTime", DbType.DateTime, null, masterLock => TableGateway.ToDBDateTime(masterLock.UpdateTime)),
            };

            // The per-row criterion holds only the user id, so all lock rows of one user produce
            // the same string.
            Func<BEMasterLock, string> syncLogDataGetter = masterLock => String.Format(MasterLockSyncLogFormat, masterLock.AreaUserId);
            BatchInsertCommand<BEMasterLock> command = new BatchInsertCommand<BEMasterLock>("MasterLock", BatchInsertBlockCount, mappingList, syncLogDataGetter);
            command.SetAllNewId = false;
            int execResult = command.Execute(masterLockList);
            if (execResult > 0)
            {
                LocalDatabase db = new LocalDatabase();
                // Distinct collapses those repeats. For example, three locks for user 5 give three
                // "AreaUserId = 5" criteria but one log entry.
                db.WriteSyncLog("MasterLock", SyncCommandType.Insert, command.Criterias.Distinct());
            }

            // The input list is returned as it is.
            return masterLockList;
        }

        /// <summary>
        /// 領域ユーザーのBatchDeleteクエリを実行する
        /// </summary>
        /// <param name="targetUserIdList">削除対象の領域ユーザーＩＤリスト</param>
        /// <returns>削除結果</returns>
        protected virtual int BatchDeleteMasterLockCore(List<int> targetUserIdList)
        {
            // Builds "DELETE FROM MasterLock" with an AreaUserId IN filter that has one parameter
            // per id. BatchDeleteMasterLock keeps each list at 2000 ids or fewer.
            StringBuilder query = new StringBuilder();
            WhereQueryBuilder whereQuery = new WhereQueryBuilder(query);

            query.Append("DELETE FROM MasterLock");

            BEAccAreaUserCondition condition = new BEAccAreaUserCondition();
            // A temporary condition is built so the shared AppendWherePhraseForMasterLock produces
            // the IN clause.
            condition.IdCollection = targetUserIdList;
            condition.IdOperator = WhereQueryOperator.In;
            AppendWherePhraseForMasterLock(whereQuery, condition);

            MasterLockGateway gateway = new MasterLockGateway();
            // The returned value is the count the gateway reports for this chunk. The caller adds
            // these counts together.
            int execResult = gateway.ExecuteCommand(query, whereQuery.Parameters);

            return execResult;
        }

        /// <summary>
        /// 領域ユーザー情報(マスター権限)Delete
        /// </summary>
        /// <param name="targetUserIdList">対象のユーザー一覧</param>
        /// <returns>削除したレコードの件数</returns>
        [TransactionSupport(TransactionMode.Supported)]
        [MethodExceptionAttribute(ExceptionVerbType.Delete)]
        public virtual int BatchDeleteMasterLock(List<int> targetUserIdList)
        {
            int execResult = 0;

            // Null or empty input returns 0 without touching the database or the sync log.
            if (targetUserIdList == null || targetUserIdList.Count == 0)
            {
                return execResult;
            }

            //SQLServerの制限でパラメータ数は2000個までなので、それより多い場合は分割して実行する
            for (int i = 0; i < targetUserIdList.Count; i += 2000)
            {
                List<int> blockTargetList = null;
                // The ids are cut into chunks of 2000. For example, 4500 ids give
                // GetRange(0,2000), GetRange(2000,2000) and GetRange(4000,500), since 4000+2000 >=
                // 4500. Exactly 2000 ids give one chunk.
                if (i + 2000 >= targetUserIdList.Count)
                {
                    blockTargetList = targetUserIdList.GetRange(i, targetUserIdList.Count - i);
                }
                else
                {
                    blockTargetList = targetUserIdList.GetRange(i, 2000);
                }

                // Counts from all chunks are added, so execResult is the total number of deleted
                // rows.
                execResult += this.BatchDeleteMasterLockCore(blockTargetList);
            }

            // The log is written only if some row was deleted. It then holds one "AreaUserId = n"
            // entry per id in the whole input list, including ids that had no lock rows and
            // repeated ids.
            if (execResult > 0)
            {
                List<string> logList = new List<string>();
                targetUserIdList.ForEach(
                    (target) =>
                    {
                        logList.Add(String.Format(MasterLockSyncLogFormat, target));
                    });
                LocalDatabase db = new LocalDatabase();
                db.WriteSyncLog("MasterLock", SyncCommandType.Delete, logList);
            }

            return execResult;
        }

        /// <summary>
        /// GetData（領域ユーザー）
        /// </summary>
        /// <param name="beCondition">領域ユーザー取得条件</param>
        /// <returns>取得した領域ユーザー</returns>
        [TransactionSupport(TransactionMode.Supported)]
        [MethodExceptionAttribute]
        public virtual List<BEAccAreaUser> SelectWrapper(BEAccAreaUserCondition beCondition, bool withUpdlock)
        {
            // Users come from Select, with the same ordering and lock behaviour. Their MasterLocks
            // are then filled in with a query per chunk of up to 2000 users.
            AccLog.Lap("DAAccAreaUser.SelectWrapper() 開始");

            List<BEAccAreaUser> userList = Select(beCondition, withUpdlock);

            AccLog.Lap("DAAccAreaUser.SelectWrapper() セレクト終了" + userList.Count);

            //取得レコードが０件の場合はマスターロック情報も無いので、ここで処理終了です。
            if (userList.Count == 0)
            {
                return userList;
            }

            //マスターロック情報を取得する条件を作る
            List<List<BEAccAreaUser>> blockCollection = new List<List<BEAccAreaUser>>();
            // The first chunk is added before the loop, so every user lands in a chunk. A new
            // chunk starts once the current one holds 2000. For example, 4500 users give chunks of
            // 2000, 2000 and 500.
            List<BEAccAreaUser> block = new List<BEAccAreaUser>();
            blockCollection.Add(block);

            AccLog.Lap("DAAccAreaUser.SelectWrapper() 一回目のフォーイーチ");
            userList.ForEach(targetUser =>
            {
                //2000区切りでブロックにわける
                if (block.Count == 2000)
                {
                    block = new List<BEAccAreaUser>();
                    blockCollection.Add(block);
                }

                block.Add(targetUser);
            });

            //マスターロック情報を取得する
            AccLog.Lap("DAAccAreaUser.SelectWrapper() 2回目のフォーイーチ");
            blockCollection.ForEach(targetBlock =>
            {
                // This guard skips an empty chunk instead of querying with an empty IN list.
                if (targetBlock.Count == 0)
                {
                    return;
                }

                // The new condition carries only the In operator and the chunk's ids. ByCache and
                // the ordering from the caller's condition are not copied, so SelectMasterLock
                // uses its gateway's default reader.
                BEAccAreaUserCondition masterLockCondition = new BEAccAreaUserCondition();
                masterLockCondition.IdOperator = WhereQueryOperator.In;
                targetBlock.ForEach(targetUser =>
                {
                    masterLockCondition.IdCollection.Add(targetUser.Id);
                });

                //マスター権限を取得する
                AccLog.Lap("DAAccAreaUser.SelectWrapper() SelectMasterLock 開始");
                // withUpdlock is passed on, so the lock rows are read under the same locking
                // request as the users.
                List<BEMasterLock> masterLockList = this.SelectMasterLock(masterLockCondition, withUpdlock);
                AccLog.Lap("DAAccAreaUser.SelectWrapper() SelectMasterLock 終了");
                // ToLookup groups the lock rows by AreaUserId. A user with no locks gets an empty
                // sequence, so the AddRange below adds nothing for it.
                var masterLockLookup = masterLockList.ToLookup(target => target.AreaUserId);
                targetBlock.ForEach(targetUser =>
                {
                    // Locks are appended to each user's MasterLocks, and the users keep the order
                    // Select returned.
                    targetUser.MasterLocks.AddRange(masterLockLookup[targetUser.Id]);
                });
            });

            AccLog.Lap("DAAccAreaUser.SelectWrapper() 終了");

            return userList;
        }


        /// <summary>
        /// GetData（領域ユーザー）
        /// </summary>
        /// <param name="beCondition">領域ユーザー取得条件</param>
        /// <returns>取得した領域ユーザー</returns>
        [TransactionSupport(TransactionMode.Supported)]
        [MethodExceptionAttribute]
        public virtual List<BEAccAreaUser> SelectWrapper(BEAccAreaUserCondition beCondition)
        {
            // This overload reads without update locks.
            return this.SelectWrapper(beCondition, false);
        }

        /// <summary>
        /// InsertData（領域ユーザー）
        /// </summary>
        /// <param name="beInsert">挿入する領域ユーザー</param>
        /// <param name="dateTime">登録日時</param>
        /// <returns>挿入した領域ユーザー</returns>
        [TransactionSupport(TransactionMode.Supported)]
        [MethodExceptionAttribute(ExceptionVerbType.Insert)]
        public virtual BEAccAreaUser InsertWrapper(BEAccAreaUser beInsert, DateTime dateTime)
        {
            // The user row is written first, and its Id is then copied onto each lock row.
            BEAccAreaUser returnBEAccAreaUser = this.Insert(beInsert);

            MasterLockGateway masterLockGateWay = new MasterLockGateway();
            foreach (BEMasterLock beMasterLock in returnBEAccAreaUser.MasterLocks)
            {
                // Every lock is stamped with the user's Id and the given dateTime, overwriting any
                // values the caller set.
                beMasterLock.AreaUserId = returnBEAccAreaUser.Id;
                beMasterLock.UpdateTime = dateTime;

                // Locks are inserted one at a time through the gateway, not through
                // BatchInsertMasterLock.
                masterLockGateWay.Insert(beMasterLock.AreaUserId, TableGateway.ToDBInt(beMasterLock.LockKmkId), TableGateway.ToDBInt(beMasterLock.LockMgrId), TableGateway.ToDBInt(beMasterLock.LockBuId), (Int16)beMasterLock.LockType, beMasterLock.UpdateTime);
            }

            //マスターロックテーブルの更新を記録
            if (returnBEAccAreaUser.MasterLocks.Count > 0)
            {
                LocalDatabase db = new LocalDatabase();
                // One entry keyed by the inserted user's id covers all its locks. It is skipped
                // when the user has no locks.
                db.WriteSyncLog("MasterLock", SyncCommandType.Insert, String.Format(MasterLockSyncLogFormat, beInsert.Id));
            }

            return returnBEAccAreaUser;
        }

        /// <summary>
        /// 領域ユーザーをBatchInsertする際の処理。領域ユーザーは追加情報が多いのでメソッドを分割しています。
        /// </summary>
        /// <param name="beInsertList">挿入する領域ユーザー情報一覧</param>
        /// <returns>挿入した領域ユーザー情報</returns>
        protected virtual List<BEAccAreaUser> BatchInsertAccAreaUser(List<BEAccAreaUser> beInsertList)
        {
            // Null or empty input returns a new empty list, and BatchInsert then has nothing to
            // do.
            if (beInsertList == null || beInsertList.Count == 0)
            {
                return new List<BEAccAreaUser>();
            }

            // Column mappings come from GetBatchCommandDataList, including Id.
            List<BatchCommandData<BEAccAreaUser>> mappingList = GetBatchCommandDataList();
            Func<BEAccAreaUser, string> logGetter = areaUser => String.Format(AccAreaUserSyncLogFormat, areaUser.Id);
            BatchInsertCommand<BEAccAreaUser> command = new BatchInsertCommand<BEAccAreaUser>("AccAreaUser", BatchInsertBlockCount, mappingList, logGetter);
            command.SetAllNewId = false;

            int execResult = command.Execute(beInsertList);
            if (execResult > 0)
            {
                LocalDatabase db = new LocalDatabase();
                // Criterias are logged without Distinct, giving one "Id = n" entry per inserted
                // row.
                db.WriteSyncLog("AccAreaUser", SyncCommandType.Insert, command.Criterias);
            }

            return beInsertList;
        }

        /// <summary>
        /// BatchCommandDataのリストを作成する
        /// </summary>
        /// <returns>BatchCommandDataの一覧</returns>
        private List<BatchCommandData<BEAccAreaUser>> GetBatchCommandDataList()
        {
            // These 14 columns are in the same order as CreateFromReader and the Insert arguments.
            // Booleans become 1/0 smallints, and enums and dates are cast to their stored types.
            return new List<BatchCommandData<BEAccAreaUser>>()
            {
                new BatchCommandData<BEAccAreaUser>("Id", DbType.Int32, null, user => user.Id),
                new BatchCommandData<BEAccAreaUser>("MgrId", DbType.Int32, null, user => TableGateway.ToDBInt(user.MgrId)),
                new BatchCommandData<BEAccAreaUser>("BuGroupId", DbType.Int32, null, user => TableGateway.ToDBInt(user.BuGroupId)),
                new BatchCommandData<BEAccAreaUser>("AlterRight", DbType.Int16, null, user => (Int16)user.AlterRight),
                new BatchCommandData<BEAccAreaUser>("ApprovalRight", DbType.Int16, null, user => (Int16)user.ApprovalRight),
                new BatchCommandData<BEAccAreaUser>("JournalLockRight", DbType.Int16, null, user => user.JournalLockRight ? (Int16)1 : (Int16)0),
                new BatchCommandData<BEAccAreaUser>("YosanApprovalRight", DbType.Int16, null, user => (Int16)user.YosanApprovalRight),
                new BatchCommandData<BEAccAreaUser>("UkagaiApprovalRight", DbType.Int16, null, user => user.UkagaiApprovalRight ? (Int16)1 : (Int16)0),
                new BatchCommandData<BEAccAreaUser>("UkagaiOperationRight", DbType.Int16, null, user => user.UkagaiOperationRight ? (Int16)1 : (Int16)0),
                new BatchCommandData<BEAccAreaUser>("UkagaiTransferRight", DbType.Int16, null, user => user.UkagaiTransferRight ? (Int16)1 : (Int16)0),
                new BatchCommandData<BEAccAreaUser>("ReserveAnnounce", DbType.Int16, null, user => user.ReserveAnnounce),
                new BatchCommandData<BEAccAreaUser>("JournalRestrictionStartDate", DbType.Int32, null, user => (int)user.JournalRestrictionStartDate),
                new BatchCommandData<BEAccAreaUser>("JournalRestrictionEndDate", DbType.Int32, null, user => (int)user.JournalRestrictionEndDate),
                new BatchCommandData<BEAccAreaUser>("InitMgrId", DbType.Int32, null, user => TableGateway.ToDBInt(user.InitMgrId))
            };
        }

        /// <summary>
        /// 領域ユーザーを挿入する処理。
        /// </summary>
        /// <param name="beInsertList">挿入する領域ユーザー情報一覧</param>
        /// <returns>挿入した領域ユーザー情報</returns>
        [TransactionSupport(TransactionMode.Supported)]
        [MethodExceptionAttribute(ExceptionVerbType.Insert)]
        public virtual List<BEAccAreaUser> BatchInsert(List<BEAccAreaUser> beInsertList)
        {
            // For null or empty input this returns an empty list, so the steps below do nothing
            // and that empty list is returned.
            beInsertList = this.BatchInsertAccAreaUser(beInsertList);

            List<BEMasterLock> masterLockList = new List<BEMasterLock>();

            //マスターロック情報を登録する
            beInsertList.ForEach(user =>
            {
                user.MasterLocks.ForEach(masterLock =>
                {
                    // Each lock takes its owner's Id before the locks are pooled into one list.
                    masterLock.AreaUserId = user.Id;
                });

                masterLockList.AddRange(user.MasterLocks);
            });

            // The locks of all users are written in one batch, which returns at once when there
            // are none.
            this.BatchInsertMasterLock(masterLockList);

            return beInsertList;
        }
        /// <summary>
        /// UpdateData（領域ユーザー）
        /// </summary>
        /// <param name="beUpdate">変更する領域ユーザー</param>
        /// <param name="dateTime">更新日時</param>
        /// <param name="updatedCount">変更したレコードの件数</param>
        /// <returns>変更した領域ユーザー</returns>
        [TransactionSupport(TransactionMode.Supported)]
        [MethodExceptionAttribute(ExceptionVerbType.Update)]
        public virtual BEAccAreaUser UpdateWrapper(BEAccAreaUser beUpdate, DateTime dateTime, out int updatedCount)
        {
            // Update writes the user row and sets updatedCount. The lock rows are then replaced as
            // a whole.
            BEAccAreaUser returnBEAccAreaUser = this.Update(beUpdate, out updatedCount);

            // Replace strategy: every lock row of the user is deleted, then the entity's current
            // MasterLocks are inserted. A user whose list is empty ends up with no lock rows.
            MasterLockGateway masterLockGateWay = new MasterLockGateway();

            // マスターロック情報を削除する
            masterLockGateWay.Delete(returnBEAccAreaUser.Id, 0, 0, 0);

            //削除として記録
            LocalDatabase db = new LocalDatabase();
            // The delete is logged as one entry keyed by the user id, whether or not any rows
            // existed.
            db.WriteSyncLog("MasterLock", SyncCommandType.Delete, String.Format(MasterLockSyncLogFormat, beUpdate.Id));

            // マスターロック情報を登録する
            foreach (BEMasterLock beMasterLock in returnBEAccAreaUser.MasterLocks)
            {
                // Each lock is stamped with the user's Id and the given dateTime before it is
                // inserted.
                beMasterLock.AreaUserId = returnBEAccAreaUser.Id;
                beMasterLock.UpdateTime = dateTime;

                masterLockGateWay.Insert(beMasterLock.AreaUserId, TableGateway.ToDBInt(beMasterLock.LockKmkId),
                                         TableGateway.ToDBInt(beMasterLock.LockMgrId), TableGateway.ToDBInt(beMasterLock.LockBuId), (Int16)beMasterLock.LockType, beMasterLock.UpdateTime);
            }

            //マスターロックテーブルの更新を記録
            if (returnBEAccAreaUser.MasterLocks.Count > 0)
            {
                // The insert entry is written only when there are locks. The same LocalDatabase
                // instance is reused.
                db.WriteSyncLog("MasterLock", SyncCommandType.Insert, String.Format(MasterLockSyncLogFormat, beUpdate.Id));
            }

            // beUpdate is the same object Update returned, so its stamped MasterLocks are visible
            // to the caller.
            return beUpdate;
        }

        /// <summary>
        /// 領域ユーザーを一括で変更、挿入を行う処理
        /// </summary>
        /// <param name="beUpdateList">変更、挿入する領域ユーザー一覧</param>
        /// <returns>挿入、変更した領域ユーザー情報一覧</returns>
        [TransactionSupport(TransactionMode.Supported)]
        [MethodExceptionAttribute(ExceptionVerbType.Update)]
        public virtual List<BEAccAreaUser> BatchUpdate(List<BEAccAreaUser> beUpdateList)
        {
            // Null or empty input returns a new empty list, and no user or lock rows change.
            if (beUpdateList == null || beUpdateList.Count == 0)
            {
                return new List<BEAccAreaUser>();
            }

            // Id is left out of the SET columns because it is the row selector given in
            // criteriaList.
            List<BatchCommandData<BEAccAreaUser>> mappingList = new List<BatchCommandData<BEAccAreaUser>>()
            {
                new BatchCommandData<BEAccAreaUser>("MgrId", DbType.Int32, null, user => TableGateway.ToDBInt(user.MgrId)),
                new BatchCommandData<BEAccAreaUser>("BuGroupId", DbType.Int32, null, user => TableGateway.ToDBInt(user.BuGroupId)),
                new BatchCommandData<BEAccAreaUser>("AlterRight", DbType.Int16, null, user => (Int16)user.AlterRight),
                new BatchCommandData<BEAccAreaUser>("ApprovalRight", DbType.Int16, null, user => (Int16)user.ApprovalRight),
                new BatchCommandData<BEAccAreaUser>("JournalLockRight", DbType.Int16, null, user => user.JournalLockRight ? (Int16)1 : (Int16)0),
                new BatchCommandData<BEAccAreaUser>("YosanApprovalRight", DbType.Int16, null, user => (Int16)user.YosanApprovalRight),
                new BatchCommandData<BEAccAreaUser>("UkagaiApprovalRight", DbType.Int16, null, user => user.UkagaiApprovalRight ? (Int16)1 : (Int16)0),
                new BatchCommandData<BEAccAreaUser>("UkagaiOperationRight", DbType.Int16, null, user => user.UkagaiOperationRight ? (Int16)1 : (Int16)0),
                new BatchCommandData<BEAccAreaUser>("UkagaiTransferRight", DbType.Int16, null, user => user.UkagaiTransferRight ? (Int16)1 : (Int16)0),
                new BatchCommandData<BEAccAreaUser>("ReserveAnnounce", DbType.Int16, null, user => user.ReserveAnnounce),
                new BatchCommandData<BEAccAreaUser>("JournalRestrictionStartDate", DbType.Int32, null, user => (int)user.JournalRestrictionStartDate),
                new BatchCommandData<BEAccAreaUser>("JournalRestrictionEndDate", DbType.Int32, null, user => (int)user.JournalRestrictionEndDate),
                new BatchCommandData<BEAccAreaUser>("InitMgrId", DbType.Int32, null, user => TableGateway.ToDBInt(user.InitMgrId))
            };

            Func<BEAccAreaUser, string> syncLogDataGetter = user => String.Format(AccAreaUserSyncLogFormat, user.Id);
            // Each row is updated where Id equals that entity's Id.
            List<BatchCommandData<BEAccAreaUser>> criteriaList = new List<BatchCommandData<BEAccAreaUser>>()
            {
                new BatchCommandData<BEAccAreaUser>("Id", DbType.Int32, null, bu => bu.Id)
            };

            BatchUpdateCommand<BEAccAreaUser> command = new BatchUpdateCommand<BEAccAreaUser>("AccAreaUser", BatchUpdateBlockCount, mappingList, syncLogDataGetter, criteriaList);

            int execResult = command.Execute(beUpdateList);
            if (execResult > 0)
            {
                LocalDatabase db = new LocalDatabase();
                // One "Id = n" entry is logged per updated row.
                db.WriteSyncLog("AccAreaUser", SyncCommandType.Update, command.Criterias);
            }

            //すべてのマスターロック情報を削除する
            List<BEMasterLock> masterLockList = new List<BEMasterLock>();
            // The HashSet keeps each user id once, so a user listed twice is deleted once.
            HashSet<int> eraseTargetIdSet = new HashSet<int>();
            beUpdateList.ForEach(user =>
            {
                eraseTargetIdSet.Add(user.Id);
                user.MasterLocks.ForEach(masterLock =>
                {
                    masterLock.AreaUserId = user.Id;
                });

                masterLockList.AddRange(user.MasterLocks);
            });

            // Deletion must come before insertion. In the reverse order the delete by AreaUserId
            // would also remove the lock rows just inserted.
            BatchDeleteMasterLock(eraseTargetIdSet.ToList());
            BatchInsertMasterLock(masterLockList);

            return beUpdateList;
        }

        /// <summary>
        /// BatchUpdateBuId
        /// </summary>
        /// <param name="targetBuId">置換対象のBeforeBuId</param>
        /// <param name="commonBuId">置換後のBuId</param>
        /// <returns>変更した行数</returns>
        [TransactionSupport(TransactionMode.Supported)]
        [MethodExceptionAttribute(ExceptionVerbType.Update)]
        public virtual int BatchUpdateBuId(int targetBuId, int commonBuId)
        {
            StringBuilder query = new StringBuilder();
            WhereQueryBuilder whereQuery = new WhereQueryBuilder(query);
            AccAreaUserGateway gateway = new AccAreaUserGateway();

            // The SET part is written first. whereQuery then appends "WHERE BuId = parameter" into
            // the same query.
            query.AppendFormat("UPDATE {0} SET BuId = @CommonBuId", gateway.TableName);

            whereQuery.Append("BuId", targetBuId);
            // @CommonBuId is added to the same parameter collection, so both values are bound in
            // one command.
            whereQuery.Parameters.Add(DatabaseFactory.CreateParameter("@CommonBuId", DbType.Int32, commonBuId));

            int execResult = gateway.ExecuteCommand(query, whereQuery.Parameters);

            //全て同期に取られるているか
            LocalDatabase db = new LocalDatabase();
            // The update is logged with the criterion "Id > 0", which covers every row with a
            // positive Id instead of listing the changed ones.
            db.WriteSyncLog("AccAreaUser", SyncCommandType.Update, "Id > 0");
            return execResult;
        }
        /// <summary>
        /// 領域ユーザーCache更新用処理
        /// </summary>
        /// <param name="subTableNames">同期情報と同時に行うテーブル差分同期通番情報に従属するテーブル名</param>
        /// <returns>実行結果</returns>
        [TransactionSupport(TransactionMode.NotSupported)]
        [MethodExceptionAttribute(ExceptionVerbType.Execute)]
        public virtual int SyncCache(params string[] subTableNames)
        {
            // Runs LocalDatabase.Synchronize with AppFull for the AccAreaUser and MasterLock
            // tables together and returns its result.
            LocalDatabase database = new LocalDatabase();
            AccAreaUserGateway accAreaUserGateway = new AccAreaUserGateway();
            MasterLockGateway masterLockGateway = new MasterLockGateway();
            return database.Synchronize(DataSyncType.AppFull, accAreaUserGateway.TableName, masterLockGateway.TableName);
        }
        /// <summary>
        /// 領域ユーザーをＤＢから取得する
        /// </summary>
        /// <param name="beCondition">取得条件</param>
        /// <returns>取得した領域ユーザー情報一覧</returns>
        [TransactionSupport(TransactionMode.Supported)]
        [MethodExceptionAttribute]
        public virtual List<BEAccAreaUser> Select(BEAccAreaUserCondition beCondition)
        {
            // This overload reads without update locks.
            return Select(beCondition, false);
        }

        /// <summary>
        /// GetDataCount（領域ユーザー）
        /// </summary>
        /// <param name="beCondition">領域ユーザー取得条件</param>
        /// <returns>取得した領域ユーザーの件数</returns>
        [TransactionSupport(TransactionMode.Supported)]
        [MethodExceptionAttribute]
        public virtual int SelectCount(BEAccAreaUserCondition beCondition)
        {
            throw new NotImplementedException("使っていません。");
        }

        /// <summary>
        /// DeleteData（領域ユーザー）
        /// </summary>
        /// <param name="beDelete">削除する領域ユーザー</param>
        /// <returns>削除したレコードの件数</returns>
        [TransactionSupport(TransactionMode.Supported)]
        [MethodException(ExceptionVerbType.Delete)]
        public virtual int Delete(BEAccAreaUser beDelete)
        {
            throw new NotImplementedException("使っていません。");
        }

        /// <summary>
        /// DeleteData（領域ユーザー）
        /// </summary>
        /// <param name="id">ID</param>
        /// <returns>削除したレコードの件数</returns>
        [TransactionSupport(TransactionMode.Supported)]
        [MethodException(ExceptionVerbType.Delete)]
        public virtual int Delete(int id)
        {
            // Only the AccAreaUser row is deleted, with sync type AppFull. This method leaves
            // MasterLock rows untouched.
            AccAreaUserGateway gateway = new AccAreaUserGateway();
            gateway.SyncType = DataSyncType.AppFull;

            return gateway.Delete(id);
        }

        #endregion Method

        /// <summary>
        /// マスター権限の重複を判定する比較クラス
        /// </summary>
        private class MasterLockComparer : IEqualityComparer<BEMasterLock>
        {
            /// <summary>
            /// 同じマスター権限かどうかを判定する
            /// </summary>
            /// <param name="x">比較対象1</param>
            /// <param name="y">比較対象2</param>
            /// <returns>同じ場合はtrue</returns>
            public bool Equals(BEMasterLock x, BEMasterLock y)
            {
                // Locks of different users are never equal.
                if (x.AreaUserId != y.AreaUserId)
                {
                    return false;
                }

                // When both rows have a non-zero LockMgrId, that id alone decides. For example,
                // user 5 rows with LockMgrId 3 compare equal even if their LockKmkId values
                // differ, so Distinct keeps the first.
                if (x.LockMgrId != 0 && y.LockMgrId != 0)
                {
                    return x.LockMgrId == y.LockMgrId;
                }

                // Otherwise, when both have a non-zero LockBuId, that id decides.
                if (x.LockBuId != 0 && y.LockBuId != 0)
                {
                    return x.LockBuId == y.LockBuId;
                }

                // The last rule needs both LockKmkId values to be non-zero and equal. Two rows of
                // one user with all three ids zero are therefore not equal, and Distinct keeps
                // both.
                return x.LockKmkId != 0 && y.LockKmkId != 0 && x.LockKmkId == y.LockKmkId;
            }

            /// <summary>
            /// ハッシュ値を取得する
            /// </summary>
            /// <param name="obj">対象</param>
            /// <returns>ハッシュ値</returns>
            public int GetHashCode(BEMasterLock obj)
            {
                // The hash uses only AreaUserId, because Equals can treat two locks as the same
                // even when they differ in another id, and Distinct needs equal hashes for them.
                return obj.AreaUserId.GetHashCode();
            }
        }
    }
}
