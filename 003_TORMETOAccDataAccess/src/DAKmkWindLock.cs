/*
 * Inserts, deletes and selects KmkWindLock rows, each holding an Id, an MgrId, a KmkId and an
 * update time. BatchInsert reserves a block of ids, runs one prepared INSERT per entity and then
 * records the new keys in the local sync log. BatchDeleteByKmkId, BatchDeleteByMgrId and
 * BatchDelete each build a DELETE with a WHERE on KmkId or MgrId, and log the deletion condition
 * the same way when rows were removed. Select joins the gateway's select phrase, optional row-lock
 * hints and a WHERE built from the condition in one buffer, then maps each row with
 * CreateFromReader, reading from LocalDatabase when the condition asks for the cache.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Data;
using System.Linq;

using TORMETO.BaseFramework;
using TORMETO.BaseFramework.DB;
using TORMETO.BaseFramework.DataAccess;

using TORMETO.Acc.BusinessEntity;

namespace TORMETO.Acc.DataAccess
{
    /// <summary>科目参照ロックのデータアクセス クラス</summary>
    [LoggingContext]
    [SessionContext(SessionMode.FullAuto)]
    [ExceptionContext(Info, ErrCode, ServerLayerType.DataAccess)]
    internal class DAKmkWindLock : ContextBoundObject
    {
        /// <summary>Ｅ／ＲＰ向けのエラー情報</summary>
        internal const string Info = "科目参照ロック";
        /// <summary>ＪＳＰ向け（ページ番号付）のエラーコード</summary>
        internal const string ErrCode = "DAKWL";

        /// <summary>科目参照ロックの一括登録します。</summary>
        /// <param name="beInsertList">登録する科目参照ロック</param>
        /// <param name="insertedCount">登録件数。</param>
        /// <returns>登録した科目参照ロック情報。</returns>
        [MethodException(ExceptionVerbType.Insert)]
        [TransactionSupport(TransactionMode.Required)]
        public virtual List<BEKmkWindLock> BatchInsert(List<BEKmkWindLock> beInsertList, out int insertedCount)
        {
            // A null or empty list reserves no ids and touches neither database nor sync log; a
            // new empty list is returned, not the argument.
            if (beInsertList == null || beInsertList.Count == 0)
            {
                insertedCount = 0;
                return new List<BEKmkWindLock>();
            }

            var gateway = new KmkWindLockGateway();
            var db = new Database();
            // One id is reserved per entity, and the returned value is used as the first id and
            // incremented per row, so for three entities a return of 100 gives ids 100, 101 and
            // 102.
            int id = new DAIdGenerator().New("KmkWindLock", beInsertList.Count);
            // One timestamp is shared by every row in the batch.
            var now = DateTime.Now;

            // The parameter order declared here (Id, MgrId, KmkId, UpdateTime) must match the
            // order of the values array built for each row below.
            var command = new InsertCommandBuilder(gateway.TableName);
            command.Append("Id", DbType.Int32);
            command.Append("MgrId", DbType.Int32);
            command.Append("KmkId", DbType.Int32);
            command.Append("UpdateTime", DbType.DateTime);
            db.CreatePreparedCommand(command.ToString(), command.GetParameterArray());

            int insertCount = 0;

            beInsertList.ForEach(beInsert =>
            {
                // Id and update time are written back into the caller's entities, which is why the
                // same list is returned with the keys filled in.
                beInsert.Id = id++;
                beInsert.UpdateTime = now;

                var values = new object[]
                {
                    beInsert.Id,
                    beInsert.MgrId,
                    beInsert.KmkId,
                    TableGateway.ToDBDateTime(beInsert.UpdateTime),
                };

                insertCount += db.ExecutePreparedCommand(values);
            });

            // The count from the buffering execution is added after the loop so any rows it
            // reports are included in insertedCount, and the prepared command is cleared only
            // after that.
            insertCount += db.ExecuteBufferingPreparedCommand();
            db.ClearPreparedCommand();

            insertedCount = insertCount;

            // The sync log is written only when at least one row was reported, with one key string
            // per entity, such as "Id = 100".
            if (insertedCount > 0)
            {
                var logKeys = beInsertList.Select(beInsert => string.Format("Id = {0}", beInsert.Id));
                var localDb = new LocalDatabase();
                localDb.WriteSyncLog("KmkWindLock", SyncCommandType.Insert, logKeys);
            }

            return beInsertList;
        }

        /// <summary>科目参照ロックを科目ＩＤを指定して、一括削除します。</summary>
        /// <param name="kmkId">科目ＩＤ。</param>
        /// <returns>件数。</returns>
        [MethodException(ExceptionVerbType.Delete)]
        [TransactionSupport(TransactionMode.Required)]
        public virtual int BatchDeleteByKmkId(int kmkId)
        {
            // The column name passed here is used both in the WHERE clause and in the sync log
            // key.
            return BatchDeleteByParentId(kmkId, "KmkId");
        }

        /// <summary>科目参照ロックをマスタ分類ＩＤを指定して、一括削除します。</summary>
        /// <param name="mgrId">マスタ分類ＩＤ。</param>
        /// <returns>件数。</returns>
        [MethodException(ExceptionVerbType.Delete)]
        [TransactionSupport(TransactionMode.Required)]
        public virtual int BatchDeleteByMgrId(int mgrId)
        {
            return BatchDeleteByParentId(mgrId, "MgrId");
        }

        /// <summary>
        /// Deletes every row whose named column equals parentId and returns the row count; a
        /// parentId of 0 returns 0 without running a statement. On success one sync log entry holds
        /// the whole condition, for example "MgrId = 7", rather than one key per deleted row.
        /// </summary>
        private int BatchDeleteByParentId(int parentId, string parentIdName)
        {
            if (parentId == 0)
            {
                return 0;
            }

            var buffer = new StringBuilder();
            var whereQuery = new WhereQueryBuilder(buffer);

            // The WHERE builder writes into this same buffer, so the DELETE text must be appended
            // before the condition.
            buffer.AppendFormat("DELETE FROM {0}", "KmkWindLock");
            whereQuery.Append<int>(parentIdName, parentId, true);

            int deleteCount = new Database().ExecuteCommand(buffer.ToString(), whereQuery.Parameters.ToArray());

            if (deleteCount > 0)
            {
                new LocalDatabase().WriteSyncLog("KmkWindLock", SyncCommandType.Delete, string.Format("{0} = {1}", parentIdName, parentId));
            }

            return deleteCount;
        }

        /// <summary>科目参照ロックを科目ＩＤを指定して、一括削除します。</summary>
        /// <param name="kmkIds">科目ＩＤセット。</param>
        /// <returns>件数。</returns>
        [MethodException(ExceptionVerbType.Delete)]
        [TransactionSupport(TransactionMode.Required)]
        public virtual int BatchDelete(IEnumerable<int> kmkIds)
        {
            int deleteCount = 0;

            // A null or empty sequence returns 0 without running any statement or writing the sync
            // log.
            if (kmkIds == null || kmkIds.Any() == false)
            {
                return deleteCount;
            }

            var gateway = new KmkWindLockGateway();
            var buffer = new StringBuilder();
            // DATool.SplitParameters is called with 2000 as its size argument; each part it yields
            // gets its own DELETE with its own parameter list, and the counts are summed.
            foreach (var dividedKmkIds in DATool.SplitParameters(kmkIds, 2000))
            {
                // The buffer is reused, so it is cleared and a fresh WHERE builder is made for
                // each part, keeping earlier text and parameters out of the next statement.
                buffer.Clear();
                var whereQuery = new WhereQueryBuilder(buffer);

                buffer.AppendFormat("DELETE FROM {0}", gateway.TableName);
                whereQuery.AppendCollection("KmkId", dividedKmkIds);

                deleteCount += new Database().ExecuteCommand(buffer.ToString(), whereQuery.Parameters.ToArray());
            }

            // When the total is positive, a key such as "KmkId = 5" is logged for every requested
            // id, including ids that matched no row.
            if (deleteCount > 0)
            {
                var keys = kmkIds.Select(id => string.Format("{0} = {1}", "KmkId", id));
                var localDb = new LocalDatabase();
                localDb.WriteSyncLog("KmkWindLock", SyncCommandType.Delete, keys);
            }

            return deleteCount;
        }

        /// <summary>科目参照ロックの件数を取得します。</summary>
        /// <param name="beCondition">科目参照ロック抽出条件クラス</param>
        /// <returns>件数</returns>
        [MethodException(ExceptionVerbType.Select)]
        [TransactionSupport(TransactionMode.Required)]
        public virtual int SelectCount(BEKmkWindLockCondition beCondition)
        {
            throw new NotImplementedException("使っていません。");
        }
        /// <summary>科目参照ロックを追加します。<br/></summary>
        /// <param name="beInsert">追加する科目参照ロック</param>
        [MethodException(ExceptionVerbType.Insert)]
        [TransactionSupport(TransactionMode.Required)]
        public virtual BEKmkWindLock Insert(BEKmkWindLock beInsert)
        {
            throw new NotImplementedException("使っていません。");
        }
        /// <summary>科目参照ロックを削除します。<br/></summary>
        /// <param name="beDelete">削除する科目参照ロック</param>
        [MethodException(ExceptionVerbType.Delete)]
        [TransactionSupport(TransactionMode.Required)]
        public virtual int Delete(BEKmkWindLock beDelete)
        {
            throw new NotImplementedException("使っていません。");
        }
        /// <summary>科目参照ロックを削除します。<br/></summary>
        /// <param name="id">科目参照ロックＩＤ。</param>
        [MethodException(ExceptionVerbType.Delete)]
        [TransactionSupport(TransactionMode.Required)]
        public virtual int Delete(int id)
        {
            throw new NotImplementedException("使っていません。");
        }
        /// <summary>科目参照ロックを更新します。<br/></summary>
        /// <param name="beUpdate">更新科目参照ロック</param>
        /// <param name="updatedCount">更新件数。</param>
        /// <returns>確定した科目参照ロック情報。</returns>
        [MethodException(ExceptionVerbType.Update)]
        [TransactionSupport(TransactionMode.Required)]
        public virtual BEKmkWindLock Update(BEKmkWindLock beUpdate, out int updatedCount)
        {
            throw new NotImplementedException("使っていません。");
        }
        /// <summary>キャッシュデータの再構成を実行します。</summary>
        /// <param name="subTableNames">調査対象子テーブル名。</param>
        /// <returns>再構成したレコードの件数。</returns>
        [MethodException(ExceptionVerbType.Select)]
        [TransactionSupport(TransactionMode.Supported)]
        public virtual int SyncCache(params string[] subTableNames)
        {
            throw new NotImplementedException("使っていません。");
        }

        /// <summary>DataReaderの情報を科目参照ロックにセットします</summary>
        /// <param name="reader">DataReader</param>
        /// <returns>科目参照ロック</returns>
        protected static BEKmkWindLock CreateFromReader(IDataReader reader)
        {
            // Columns are read by position 0 to 3, so the gateway's select phrase must return Id,
            // MgrId, KmkId and UpdateTime in that order.
            var bsKmkWindLock = new BEKmkWindLock();
            int index = -1;

            bsKmkWindLock.Id = reader.GetInt32(++index);
            bsKmkWindLock.MgrId = reader.GetInt32(++index);
            bsKmkWindLock.KmkId = reader.GetInt32(++index);
            bsKmkWindLock.UpdateTime = TableGateway.FromDBDateTime(reader, ++index);

            return bsKmkWindLock;
        }

        /// <summary>WHERE句を設定する</summary>
        /// <param name="whereQuery">WHERE句ビルダー</param>
        /// <param name="beCondition">科目参照ロック抽出条件クラス</param>
        protected static void AppendWherePhrase(WhereQueryBuilder whereQuery, BEKmkWindLockCondition beCondition)
        {
            // A null condition adds nothing, leaving the query without a WHERE.
            if (beCondition == null)
            {
                return;
            }

            // Each column passes its operator, single value and collection to the builder
            // together; the same pattern repeats for Id, MgrId and KmkId.
            whereQuery.Append(
                beCondition.IdOperator, "Id", beCondition.Id, beCondition.IdCollection);

            whereQuery.Append(
                beCondition.MgrIdOperator, "MgrId", beCondition.MgrId, beCondition.MgrIdCollection);

            whereQuery.Append(
                beCondition.KmkIdOperator, "KmkId", beCondition.KmkId, beCondition.KmkIdCollection);
        }

        /// <summary>科目参照ロックを検索します。</summary>
        /// <param name="beCondition">科目参照ロック抽出条件クラス</param>
        /// <returns>科目参照ロックリスト</returns>
        [MethodException(ExceptionVerbType.Select)]
        [TransactionSupport(TransactionMode.Required)]
        public virtual List<BEKmkWindLock> Select(BEKmkWindLockCondition beCondition, bool withUpdlock)
        {
            var bss = new List<BEKmkWindLock>();
            var gateway = new KmkWindLockGateway();
            var buffer = new StringBuilder();
            var whereQuery = new WhereQueryBuilder(buffer);

            // ByCache swaps the gateway's reader for LocalDatabase, so the query runs against the
            // local database instead of the default one.
            if (beCondition != null && beCondition.ByCache)
            {
                gateway.DatabaseReader = new LocalDatabase();
            }

            buffer.Append(gateway.SelectPhrase);

            // 行ロックのヒント句
            if (withUpdlock)
            {
                // The SQL Server hint is written right after the select phrase and before the
                // WHERE, where that database takes a table hint.
                buffer.AppendFormat(" {0}", DatabaseFactory.GetLockHintForSqlServer(QueryLockHint.ForUpdate));
            }

            if (beCondition != null)
            {
                AppendWherePhrase(whereQuery, beCondition);
            }

            // 行ロックのヒント句
            if (withUpdlock)
            {
                // The PostgreSQL hint is written after the WHERE, at the end of the statement,
                // where its FOR UPDATE clause belongs.
                buffer.AppendFormat(" {0}", DatabaseFactory.GetLockHintForPostgeSql(QueryLockHint.ForUpdate));
            }

            // The using block disposes the reader even if mapping a row throws.
            using (var reader = gateway.ExecuteReader(buffer, whereQuery.Parameters))
            {
                while (reader.Read())
                {
                    bss.Add(CreateFromReader(reader));
                }
            }

            return bss;
        }

        /// <summary>科目参照ロックを検索します。</summary>
        /// <param name="beCondition">科目参照ロック抽出条件クラス</param>
        /// <returns>科目参照ロックリスト</returns>
        [MethodException(ExceptionVerbType.Select)]
        [TransactionSupport(TransactionMode.Required)]
        public virtual List<BEKmkWindLock> Select(BEKmkWindLockCondition beCondition)
        {
            // The plain overload never adds a row-lock hint.
            return Select(beCondition, false);
        }
    }
}
