/*
 * Basic data access for the JournalErrorMessage header table: it maps reader rows to
 * BEJournalErrorMessage, turns a condition into a WHERE clause, and runs select, count, insert,
 * delete, update and code-change commands through JournalErrorMessageGateway. Select and
 * SelectCount read from the local cache when the condition's ByCache is set, and the write methods
 * set the gateway's SyncType to EntryHeaderA. Insert, Update and ChangeCode stamp UpdateTime with
 * the current time on the caller's object and return that same object. The wrapper methods of this
 * partial class build line handling on top of these calls.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Data;
using TORMETO.BaseFramework;
using TORMETO.BaseFramework.DB;
using TORMETO.BaseFramework.DataAccess;
using TORMETO.Acc.BusinessEntity;

namespace TORMETO.Acc.DataAccess
{
    internal partial class DAJournalErrorMessage
    {
        /// <summary>
        /// Columns are read by position, in the order of the gateway's select phrase. UseMode is
        /// stored as a small integer where 0 means false and any other value means true.
        /// </summary>
        protected static BEJournalErrorMessage CreateFromReader(IDataReader reader)
        {
            BEJournalErrorMessage be = new BEJournalErrorMessage();
            
            int index = 0;
            be.Id = reader.GetInt32(index++);
            be.Code = TableGateway.FromDBString(reader, index++);
            be.Kana = TableGateway.FromDBString(reader, index++);
            be.Name = TableGateway.FromDBString(reader, index++);
            be.UseMode = (reader.GetInt16(index++) == 0 ? false : true);
            be.MgrId = TableGateway.FromDBInt(reader, index++);
            be.Message = TableGateway.FromDBString(reader, index++);
            be.UpdateTime = TableGateway.FromDBDateTime(reader, index++);
            
            return be; 
        }

        /// <summary>
        /// 検索条件をWHERE句に追加する。
        /// </summary>
        /// <param name="whereQuery">WHERE句を追加するビルダー</param>
        /// <param name="beCondition">検索条件</param>
        protected static void AppendWherePhrase(WhereQueryBuilder whereQuery, BEJournalErrorMessageCondition beCondition)
        {
            // A null condition adds no filter.
            if (beCondition == null)
            {
                return;
            }

            // Only Id, Code, Name and UseMode can be filtered; Kana, MgrId, Message and UpdateTime
            // cannot. The sizes 4 and 34 for Code and Name match those used by the batch insert
            // column definitions.
            WhereQueryBuilderHelper.Append<int>(whereQuery, beCondition.IdOperator, "Id", beCondition.Id, beCondition.IdCollection);
            WhereQueryBuilderHelper.AppendString(whereQuery, beCondition.CodeOperator, "Code", beCondition.Code, beCondition.CodeCollection, 4, false);
            WhereQueryBuilderHelper.AppendString(whereQuery, beCondition.NameOperator, "Name", beCondition.Name, beCondition.NameCollection, 34);
            WhereQueryBuilderHelper.Append<bool>(whereQuery, beCondition.UseModeOperator, "UseMode", beCondition.UseMode, beCondition.UseModeCollection);
        }

        /// <summary>
        /// 指定された条件に合致する伝票エラーメッセージを取得する。
        /// </summary>
        /// <param name="beCondition">取得時の検索条件</param>
        /// <returns>条件に合致した伝票エラーメッセージのリスト。合致するデータが無い場合は空のListを返す。</returns>
        [MethodExceptionAttribute(ExceptionVerbType.Select)]
        [TransactionSupport(TransactionMode.Required)]
        public virtual List<BEJournalErrorMessage> Select(BEJournalErrorMessageCondition beCondition)
        {
            // Delegates with no update lock.
            return Select(beCondition, false);
        }

        /// <summary>
        /// 指定された条件に合致する伝票エラーメッセージを取得する。
        /// </summary>
        /// <param name="beCondition">取得時の検索条件</param>
        /// <param name="withUpdlock">更新ロック</param>
        /// <returns>条件に合致した伝票エラーメッセージのリスト。合致するデータが無い場合は空のListを返す。</returns>
        [MethodExceptionAttribute(ExceptionVerbType.Select)]
        [TransactionSupport(TransactionMode.Required)]
        public virtual List<BEJournalErrorMessage> Select(BEJournalErrorMessageCondition beCondition, bool withUpdlock)            
        {
            List<BEJournalErrorMessage> list = new List<BEJournalErrorMessage>();
            JournalErrorMessageGateway gateway = new JournalErrorMessageGateway();
            StringBuilder query = new StringBuilder();
            var where = new WhereQueryBuilder(query);

            // ByCache swaps the gateway's reader for the local cache database.
            if (beCondition != null && beCondition.ByCache)
            {
                gateway.DatabaseReader = new LocalDatabase();
            }

            query.Append(gateway.SelectPhrase);
            if (withUpdlock)
            {
                query.AppendFormat(" {0}", DatabaseFactory.GetLockHintForSqlServer(QueryLockHint.ForUpdate));
            }

            if (beCondition != null)
            {
                AppendWherePhrase(where, beCondition);
            }

            List<string> orderByList = new List<string>();
            // A null condition sorts by Code. With a condition, only OrderByType.Code produces an
            // ORDER BY; any other value adds none.
            if ((beCondition != null ? beCondition.OrderBy : BEJournalErrorMessageCondition.OrderByType.Code) == BEJournalErrorMessageCondition.OrderByType.Code)
            {
                orderByList.AddRange(new string[] { "Code" });
            }

            if (orderByList.Count > 0)
            {
                // isAscがtrueなら昇順、falseなら降順
                bool isAsc = (beCondition != null ? beCondition.OrderByDirection : true);

                StringBuilder orderBy = new StringBuilder();
                orderBy.Append(" ORDER BY ");

                // DatabaseFactory builds each column's text from its name, the direction and the
                // cache flag.
                var byCache = (beCondition != null && beCondition.ByCache);
                orderBy.Append(string.Join(", ", orderByList.ConvertAll(s => DatabaseFactory.GetOrderbyColumn(s, isAsc, byCache)).ToArray()));

                query.Append(orderBy.ToString());
            }

            // As in SelectEntry, the PostgreSQL-style lock hint goes after ORDER BY, while the SQL
            // Server-style hint follows the select phrase.
            if (withUpdlock)
            {
                query.AppendFormat(" {0}", DatabaseFactory.GetLockHintForPostgeSql(QueryLockHint.ForUpdate));
            }

            using (IDataReader reader = gateway.ExecuteReader(query, where.Parameters))
            {
                while (reader.Read())
                {
                    list.Add(CreateFromReader(reader));
                }
            }

            return list;
        }

     
        /// <summary>
        /// 指定された条件に合致する伝票エラーメッセージの件数を返す。
        /// </summary>
        /// <param name="beCondition">件数を取得する際の検索条件</param>
        /// <returns>条件に合致した伝票エラーメッセージの件数。合致するデータが無い場合はゼロを返す。</returns>
        [MethodExceptionAttribute(ExceptionVerbType.Select)]
        [TransactionSupport(TransactionMode.Required)]
        public virtual int SelectCount(BEJournalErrorMessageCondition beCondition)
        {
            JournalErrorMessageGateway gateway = new JournalErrorMessageGateway();
            StringBuilder query = new StringBuilder();
            var where = new WhereQueryBuilder(query);

            if (beCondition != null && beCondition.ByCache)
            {
                gateway.DatabaseReader = new LocalDatabase();
            }

            // No ORDER BY or lock hint is added; the count uses the same WHERE rules as Select.
            query.Append(gateway.SelectCountPhrase);

            if (beCondition != null)
            {
                AppendWherePhrase(where, beCondition);
            }

            // The scalar result is cast directly to int.
            return (int)gateway.ExecuteScalar(query, where.Parameters);
        }

        /// <summary>
        /// 伝票エラーメッセージを登録する
        /// </summary>
        /// <param name="beInsert">登録したい伝票エラーメッセージの内容を含む伝票エラーメッセージ型</param>
        /// <returns>登録した伝票エラーメッセージ</returns>
        [MethodExceptionAttribute(ExceptionVerbType.Create)]
        [TransactionSupport(TransactionMode.Required)]
        public virtual BEJournalErrorMessage Insert(BEJournalErrorMessage beInsert)
        {
            JournalErrorMessageGateway gateway = new JournalErrorMessageGateway();

            gateway.SyncType = DataSyncType.EntryHeaderA;

            // Any Id already on beInsert is overwritten by a newly generated one, and UpdateTime
            // by the current time. The same object is returned.
            beInsert.Id = new DAIdGenerator().New("JournalErrorMessage");
            beInsert.UpdateTime = DateTime.Now;
            
            // Arguments follow the table's column order. UseMode is written as 0/1, and nullable
            // fields are converted through TableGateway.
            gateway.Insert
                ( beInsert.Id
                , beInsert.Code
                , TableGateway.ToDBString(beInsert.Kana)
                , beInsert.Name
                , (Int16)(beInsert.UseMode ? 1 : 0)
                , TableGateway.ToDBInt(beInsert.MgrId)
                , beInsert.Message
                , TableGateway.ToDBDateTime(beInsert.UpdateTime)
                );
     
            return beInsert;
        }
    
        /// <summary>
        /// 指定された伝票エラーメッセージを削除する
        /// </summary>
        /// <param name="beDelete">削除する伝票エラーメッセージ</param>
        /// <returns>削除したデータ件数</returns>
        [MethodExceptionAttribute(ExceptionVerbType.Delete)]
        [TransactionSupport(TransactionMode.Required)]
        public virtual int Delete(BEJournalErrorMessage beDelete)
        {
            JournalErrorMessageGateway gateway = new JournalErrorMessageGateway();
            gateway.SyncType = DataSyncType.EntryHeaderA;

            // Only the Id of the passed entity is used.
            return gateway.Delete( beDelete.Id );
        }

        /// <summary>
        /// 指定された伝票エラーメッセージを削除する
        /// </summary>
        /// <param name="id">削除する伝票エラーメッセージのID</param>
        /// <returns>削除したデータ件数</returns>
        [MethodExceptionAttribute(ExceptionVerbType.Delete)]
        [TransactionSupport(TransactionMode.Required)]
        public virtual int Delete(int id)
        {
            JournalErrorMessageGateway gateway = new JournalErrorMessageGateway();
            gateway.SyncType = DataSyncType.EntryHeaderA;

            return gateway.Delete(id);
        }

        /// <summary>
        /// 指定された伝票エラーメッセージを更新する
        /// </summary>
        /// <param name="beUpdate">更新する伝票エラーメッセージ内容を含む伝票エラーメッセージ型</param>
        /// <param name="updatedCount">更新したレコード数</param>
        /// <returns>更新した伝票エラーメッセージ</returns>
        [MethodExceptionAttribute(ExceptionVerbType.Update)]
        [TransactionSupport(TransactionMode.Required)]
        public virtual BEJournalErrorMessage Update(BEJournalErrorMessage beUpdate, out int updatedCount)
        {
            JournalErrorMessageGateway gateway = new JournalErrorMessageGateway();
            gateway.SyncType = DataSyncType.EntryHeaderA;

            // UpdateTime on the caller's object is overwritten before the gateway call, so it
            // changes even when no row matches the Id.
            beUpdate.UpdateTime = DateTime.Now;
            
            updatedCount = gateway.Update
                ( beUpdate.Id
                , beUpdate.Code
                , TableGateway.ToDBString(beUpdate.Kana)
                , beUpdate.Name
                , (Int16)(beUpdate.UseMode ? 1 : 0)
                , TableGateway.ToDBInt(beUpdate.MgrId)
                , beUpdate.Message
                , TableGateway.ToDBDateTime(beUpdate.UpdateTime)
                );

            return beUpdate;
        }

        /// <summary>
        /// 指定された伝票エラーメッセージを更新する
        /// </summary>
        /// <param name="beChangeCode">更新する伝票エラーメッセージ内容を含む伝票エラーメッセージ型</param>
        /// <param name="updatedCount">更新したレコード数</param>
        /// <returns>更新した伝票エラーメッセージ</returns>
        [MethodExceptionAttribute(ExceptionVerbType.Update)]
        [TransactionSupport(TransactionMode.Required)]
        public virtual BEJournalErrorMessage ChangeCode(BEJournalErrorMessage beChangeCode, out int updatedCount)
        {
            StringBuilder query = new StringBuilder();
            beChangeCode.UpdateTime = DateTime.Now;

            var where = new WhereQueryBuilder(query);

            // Changes only Code and UpdateTime; every other column keeps its stored value.
            // where.Append adds the Id filter, and the builder's parameter array also carries the
            // two SET parameters added here.
            query.AppendFormat("UPDATE {0} SET Code = @Code, UpdateTime = @UpdateTime", "JournalErrorMessage");
            where.Parameters.Add(DatabaseFactory.CreateParameter("@Code", DbType.StringFixedLength, 4, beChangeCode.Code));
            where.Parameters.Add(DatabaseFactory.CreateParameter("@UpdateTime", DbType.DateTime, beChangeCode.UpdateTime));
            where.Append<int>("Id", beChangeCode.Id);

            JournalErrorMessageGateway gateway = new JournalErrorMessageGateway();
            gateway.SyncType = DataSyncType.EntryHeaderA;

            updatedCount = gateway.ExecuteCommand(query, new List<IDbDataParameter>(where.GetParameterArray()));

            return beChangeCode;
        }
    }
}
