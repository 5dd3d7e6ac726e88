/*
 * Reads, inserts, updates and deletes rows of the NotesStatementClass table and maps them to and
 * from BENotesStatementClass entities. Select takes the gateway's select phrase, adds a header-ID
 * filter and optional lock hints, and turns each row into an entity by column position.
 * BatchInsert and BatchUpdate process their input 10 entities at a time through framework batch
 * commands that use the column list from CreateEntityDataList. BatchDelete removes rows by Id with
 * up to 2000 IDs per statement.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using TORMETO.BaseFramework;
using TORMETO.BaseFramework.DB;
using System.Data;
using TORMETO.BaseFramework.DataAccess;
using TORMETO.Acc.BusinessEntity;

namespace TORMETO.Acc.DataAccess
{
    /// <summary>
    /// 注記・附属明細書の区分設定データアクセスクラス
    /// </summary>
    [ExceptionContext("注記・附属明細書の区分設定", "DANSC", ServerLayerType.DataAccess)]
    [LoggingContext]
	[SessionContext(SessionMode.FullAuto)]
    internal class DANotesStatementClass : ContextBoundObject
    {
        #region 定数

        /// <summary>
        /// Both constants are visible to other classes in the assembly and repeat the strings given
        /// to the ExceptionContext attribute.
        /// </summary>
        internal const string Info = "注記・附属明細書の区分設定";
        internal const string ErrCode = "DANSC";

        #endregion

        #region 参照

        /// <summary>
        /// 取得修飾句の作成
        /// </summary>
        protected static void AppendWherePhrase(
            WhereQueryBuilder whereQuery, List<int> headerIdList)
        {
            // Without header IDs no condition is added, so the query returns every class row
            // rather than an empty result.
            if (headerIdList == null || headerIdList.Count == 0) return;

            // IDリスト
            WhereQueryBuilderHelper.Append(whereQuery,
                WhereQueryOperator.LogicalAnd,
                "NotesStatementHeaderId", headerIdList[0], headerIdList);
        }

        /// <summary>
        /// SELECT文
        /// </summary>
        [MethodException(ExceptionVerbType.Execute)]
        [TransactionSupport(TransactionMode.Required)]
        public virtual List<BENotesStatementClass> Select(
            List<int> headerIdList, bool withUpdlock)
        {
            var captionList = new List<BENotesStatementClass>();
            var gateway = new NotesStatementClassGateway();

            var selectQuery = new StringBuilder();
            // Conditions from this builder are written into selectQuery itself, so they appear
            // after any text already appended; the lock hints rely on that order.
            var whereQuery = new WhereQueryBuilder(selectQuery);

            selectQuery.Append(gateway.SelectPhrase);

            // The SQL Server form goes directly after the select phrase, where that dialect
            // expects table hints, ahead of WHERE.
            if (withUpdlock)
            {
                selectQuery.AppendFormat(" {0}",
                    DatabaseFactory.GetLockHintForSqlServer(QueryLockHint.ForUpdate));
            }

            AppendWherePhrase(whereQuery, headerIdList);

            // The PostgreSQL form is placed after the WHERE clause, because FOR UPDATE closes the
            // statement in that dialect.
            if (withUpdlock)
            {
                selectQuery.AppendFormat(" {0}",
                    DatabaseFactory.GetLockHintForPostgeSql(QueryLockHint.ForUpdate));
            }

            // The where builder's parameter values are bound here, and the reader is disposed when
            // the block exits, including on exceptions.
            using (IDataReader reader = gateway.ExecuteReader(selectQuery, whereQuery.Parameters))
            {
                while (reader.Read())
                {
                    captionList.Add(CreateFromReader(reader));
                }
            }
            return captionList;
        }
        #endregion

        #region メンテ

        #region INSERT

        /// <summary>
        /// 一括INSERT
        /// </summary>
        /// <param name="insertClassList">INSERT対象のBeと件数</param>
        /// <returns>INSERT対象のBeリスト</returns>
        [MethodException(ExceptionVerbType.Insert)]
        [TransactionSupport(TransactionMode.Required)]
        public List<BENotesStatementClass> BatchInsert(
            List<BENotesStatementClass> insertClassList)
        {
            // An empty or null argument gives back a fresh empty list and skips all database work.
            if (insertClassList == null || insertClassList.Count == 0)
            {
                return new List<BENotesStatementClass>();
            }
            // The insert columns add Id, NotesStatementHeaderId and Code to the columns shared
            // with updates.
            List<BatchCommandData<BENotesStatementClass>> dataList = CreateEntityDataList(true);

            var insertClassQueue = new Queue<BENotesStatementClass>(insertClassList);

            while (0 < insertClassQueue.Count)
            {
                // 分割バルク挿入用のパラメータの設定
                var _classList = new List<BENotesStatementClass>();
                // Moves entities from the queue into a chunk until it holds 10 or the queue is
                // empty; 12 entities give chunks of 10 and 2.
                while (0 < insertClassQueue.Count)
                {
                    if (10 <= _classList.Count)
                    {
                        break;
                    }

                    _classList.Add(insertClassQueue.Dequeue());
                }

                // An ID value is requested from DAIdGenerator for this chunk's size and given to
                // the insert command as its ID argument.
                int maxId = new DAIdGenerator().New(
                    "NotesStatementClass", _classList.Count);

                var batch = new BatchInsertCommand<BENotesStatementClass>(
                    "NotesStatementClass", _classList.Count,
                    dataList, null, maxId);

                batch.Execute(_classList);
            }

            // The caller's own list object is returned.
            return insertClassList;
        }
        #endregion

        #region UPDATE

        /// <summary>
        /// 一括UPDATE
        /// </summary>
        /// <param name="updateClassList">UPDATE対象のBeと件数</param>
        /// <param name="updateCount">処理結果の件数</param>
        /// <returns>UPDATE対象のBeリスト</returns>
        [MethodException(ExceptionVerbType.Update)]
        [TransactionSupport(TransactionMode.Required)]
        public List<BENotesStatementClass> BatchUpdate(
            List<BENotesStatementClass> updateClassList, out int updateCount)
        {
            // Assigned first so the count is 0 on the early return for empty input.
            updateCount = 0;

            if (updateClassList == null || updateClassList.Count == 0)
            {
                return new List<BENotesStatementClass>();
            }

            // Only Name and UpdateTime are updated; Code and NotesStatementHeaderId appear in the
            // insert list and never in the update list.
            List<BatchCommandData<BENotesStatementClass>> dataList = CreateEntityDataList(false);
            // Rows are matched by Id alone.
            var keyList = new List<BatchCommandData<BENotesStatementClass>>
            {
                // IDはUPDATE条件
                new BatchCommandData<BENotesStatementClass>("Id", DbType.Int32, null, ntsClass => ntsClass.Id )
            };

            var updateClassQueue = new Queue<BENotesStatementClass>(updateClassList);

            while (0 < updateClassQueue.Count)
            {
                // 分割バルク更新用のパラメータの設定
                var workUpdtClassList = new List<BENotesStatementClass>();
                // Chunks of at most 10 entities, as for inserts.
                while (0 < updateClassQueue.Count)
                {
                    if (10 <= workUpdtClassList.Count)
                    {
                        break;
                    }

                    workUpdtClassList.Add(updateClassQueue.Dequeue());
                }

                var batch = new BatchUpdateCommand<BENotesStatementClass>(
                    "NotesStatementClass",
                    workUpdtClassList.Count, dataList, null, keyList);

                // The total across chunks is built up in updateCount.
                updateCount += batch.Execute(workUpdtClassList);
            }

            return updateClassList;
        }
        #endregion

        #region DELETE

        /// <summary>
        /// 一括削除
        /// </summary>
        /// <param name="deleteClassList">削除対象のBeと件数</param>
        /// <returns>処理結果の件数</returns>
        [MethodException(ExceptionVerbType.Delete)]
        [TransactionSupport(TransactionMode.Required)]
        public int BatchDelete(List<BENotesStatementClass> deleteClassList)
        {
            // An empty or null list deletes nothing and returns 0.
            if (deleteClassList == null || deleteClassList.Count == 0)
            {
                return 0;
            }

            int result = 0;

            // Entities are reduced to their Id values before chunking.
            var deleteClassQueue = new Queue<int>(
                deleteClassList.ConvertAll(ntsClass => ntsClass.Id));

            while (0 < deleteClassQueue.Count)
            {
                var _idList = new List<int>();
                // Each DELETE statement takes at most 2000 IDs; 2001 entities need two statements,
                // with 2000 and 1 IDs.
                while (0 < deleteClassQueue.Count)
                {
                    if (2000 <= _idList.Count)
                    {
                        break;
                    }

                    _idList.Add(deleteClassQueue.Dequeue());
                }

                var sql = new StringBuilder();
                sql.Append("DELETE FROM ");
                sql.Append("NotesStatementClass");

                // The chunk's IDs are added as a parameterized collection condition on Id.
                var where = new WhereQueryBuilder(sql);
                where.AppendCollection("Id", _idList, true);

                // Each chunk's affected-row count is added to the result.
                result += new NotesStatementClassGateway().ExecuteCommand(sql, where.Parameters);
            }

            return result;
        }
        #endregion

        #region CommandExecuter用のデータ

        /// <summary>
        /// バッチコマンド実行用のデータリストを作成する
        /// </summary>
        /// <param name="isInsert">INSERTの場合true / UPDATEの場合false</param>
        private static List<BatchCommandData<BENotesStatementClass>> CreateEntityDataList(bool isInsert)
        {
            // Each entry pairs a column name, DbType and optional size with a lambda that pulls
            // the value from the entity.
            var dataList = new List<BatchCommandData<BENotesStatementClass>>();
            if (isInsert)
            {
                dataList.Add(new BatchCommandData<BENotesStatementClass>(
                    "Id", DbType.Int32, null, ntsClass => ntsClass.Id ));
                dataList.Add(new BatchCommandData<BENotesStatementClass>(
                    "NotesStatementHeaderId", DbType.Int32, null, ntsClass => ntsClass.NotesStatementHeaderId ));
                // Code is a string column with size 3 and is written only on insert.
                dataList.Add(new BatchCommandData<BENotesStatementClass>(
                    "Code", DbType.String, 3, ntsClass => ntsClass.Code ));
            }
            // Name is bound with size 12 and goes straight from the entity, without the ToDBString
            // conversion the caption class applies to its text.
            dataList.Add(new BatchCommandData<BENotesStatementClass>(
                "Name", DbType.String, 12, ntsClass => ntsClass.Name ));
            dataList.Add(new BatchCommandData<BENotesStatementClass>(
                "UpdateTime", DbType.DateTime, null, ntsClass => TORMETO.BaseFramework.DB.TableGateway.ToDBDateTime(ntsClass.UpdateTime) ));

            return dataList;
        }
        #endregion

        #region 一括削除

        /// <summary>
        /// 帳表単位の区分情報を削除する
        /// </summary>
        [MethodException(ExceptionVerbType.Delete)]
        [TransactionSupport(TransactionMode.Required)]
        public int DeleteByBatchEraseCondition(BENotesStatementBatchEraseCondition beCondition)
        {
            // The actual delete lives in DANotesStatementHeader.DeleteByBatchEraseConditionCore;
            // this method only passes the class table's gateway.
            var gateway = new NotesStatementClassGateway();
            return DANotesStatementHeader.DeleteByBatchEraseConditionCore(beCondition, gateway);
        }
        #endregion

        #endregion

        #region 共通

        /// <summary>
        /// データリーダーオブジェクトからBusinessEntityを作成します。
        /// </summary>
        protected static BENotesStatementClass CreateFromReader(IDataReader reader)
        {
            var nsClass = new BENotesStatementClass();

            // Reading by position requires the select phrase to list Id, NotesStatementHeaderId,
            // Code, Name and UpdateTime in exactly that order.
            int p = 0;
            nsClass.Id = reader.GetInt32(p++);
            nsClass.NotesStatementHeaderId = reader.GetInt32(p++);
            nsClass.Code = TableGateway.FromDBString(reader, p++);
            nsClass.Name = TableGateway.FromDBString(reader, p++);
            nsClass.UpdateTime = TableGateway.FromDBDateTime(reader, p++);

            return nsClass;
        }
        #endregion
    }
}
