/*
 * Handles the header table of automatic journal templates on its own. It reads headers with
 * filters, ordering and optional update locks, inserts with a newly generated id, deletes by id,
 * updates all columns and changes only the code. Insert, Update and ChangeCode stamp UpdateTime
 * with the current time on the passed object and return that same object, and the gateways used
 * for writing are created with SyncType set to All. The wrapper methods in the other partial files
 * call these and handle the line rows.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Data;
using TORMETO.BaseFramework;
using TORMETO.BaseFramework.DataAccess;
using TORMETO.BaseFramework.DB;
using TORMETO.Acc.BusinessEntity;

namespace TORMETO.Acc.DataAccess
{
    internal partial class DAAuto : ContextBoundObject
    {
        #region データベースごとの処理（直接呼び出し厳禁）

        /// <summary>
        /// DataReaderから対象のデータを抽出してBEを作成する（※Header用）
        /// </summary>
        protected static BEAuto CreateFromReader(IDataReader reader)
        {
            BEAuto beData = new BEAuto();

            // Columns are read by position, so their order must match the AutoGateway select
            // phrase. Id and the reserve columns are read directly and must not be NULL, while
            // Code, Name, Kana, MgrId and UpdateTime go through the FromDB helpers.
            int i = 0;
            beData.Id = reader.GetInt32(i++);
            beData.Code = TableGateway.FromDBString(reader, i++);
            beData.Name = TableGateway.FromDBString(reader, i++);
            beData.Kana = TableGateway.FromDBString(reader, i++);
            beData.MgrId = TableGateway.FromDBInt(reader, i++);
            beData.Reserve1 = reader.GetInt32(i++);
            beData.Reserve2 = reader.GetInt32(i++);
            beData.Reserve3 = reader.GetInt32(i++);
            beData.UpdateTime = TableGateway.FromDBDateTime(reader, i++);
            return beData;
        }

        /// <summary>
        /// Where句（自動仕訳用）
        /// </summary>
        protected static void AppendWherePhrase(WhereQueryBuilder whereQuery, BEAutoCondition beCondition)
        {
            if (beCondition == null)
            {
                return;
            }
            // Header filters cover id, code, name, kana and manager, each added with its operator
            // and either a single value or a collection. The trailing arguments pass the column
            // lengths and extra settings to the builder.
            whereQuery.Append<int>(beCondition.IdOperator, AutoGateway.KeyName, beCondition.Id, beCondition.IdCollection);
            whereQuery.AppendString(beCondition.CodeOperator, AutoGateway.CodeName, beCondition.Code, beCondition.CodeCollection, AutoGateway.CodeLength, false);
            whereQuery.AppendString(beCondition.NameOperator, AutoGateway.NameName, beCondition.Name, beCondition.NameCollection, AutoGateway.NameLength);
            whereQuery.AppendString(beCondition.KanaOperator, AutoGateway.KanaName, beCondition.Kana, beCondition.KanaCollection, true, AutoGateway.KanaLength);
            whereQuery.Append<int>(beCondition.MgrIdOperator, AutoGateway.MgrIdName, beCondition.MgrId, beCondition.MgrIdCollection, 0);

        }

        /// <summary>
        /// 自動仕訳情報をリストで取得する
        /// </summary>
        /// <param name="beCondition">取得条件</param>
        /// <returns>自動仕訳情報リスト</returns>
        [MethodExceptionAttribute(ExceptionVerbType.Select)]
        [TransactionSupportAttribute(TransactionMode.Required)]
        public virtual List<BEAuto> Select(BEAutoCondition beCondition, bool withUpdlock)
        {
            List<BEAuto> beDataList = new List<BEAuto>();

            // DALクラスを作成
            AutoGateway dalAuto = new AutoGateway();

            StringBuilder queryString = new StringBuilder();
            WhereQueryBuilder queryWhereBuilder = new WhereQueryBuilder(queryString);

            // With ByCache, the gateway reads from the local database instead of the main one.
            if ((beCondition != null) && (beCondition.ByCache))
            {
                // キャッシュから取得...通常使われないがカードと連携してたら使われるかも。
                dalAuto.DatabaseReader = new LocalDatabase();
            }

            // SELECTフレーズを取得する
            queryString.Append(dalAuto.SelectPhrase);

            // SQL ServerのSQL文にロックヒントを付ける
            if (withUpdlock)
            {
                queryString.AppendFormat(" {0}", DatabaseFactory.GetLockHintForSqlServer(QueryLockHint.ForUpdate));
            }

            ////Where句をくっつける
            if (beCondition != null)
            {
                AppendWherePhrase(queryWhereBuilder, beCondition);
            }

            //ORDER BYの対象列を決める
            List<string> orderList = new List<string>();
            // Only Code ordering produces an ORDER BY; any other OrderBy value leaves the order to
            // the database. A null condition is treated as Code, ascending, without cache.
            if ((beCondition != null ? beCondition.OrderBy : BEAutoCondition.OrderByType.Code) == BEAutoCondition.OrderByType.Code)
            {
                orderList.AddRange(new string[] { AutoGateway.CodeName });
            }

            //ORDER BYを取得する
            if (orderList.Count > 0)
            {
                bool asc = ((beCondition == null) || beCondition.OrderByDirection) ? true : false;
                StringBuilder orderByBuilder = new StringBuilder();
                orderByBuilder.Append(" ORDER BY ");
                bool byCache = (beCondition == null) ? false : beCondition.ByCache;
                // GetOrderbyColumn receives both the direction and the cache flag, so the ORDER BY
                // text is built for the store being read.
                orderByBuilder.Append(string.Join(", ", orderList.ConvertAll<string>(s => DatabaseFactory.GetOrderbyColumn(s, asc, byCache)).ToArray()));

                queryString.Append(orderByBuilder.ToString());
            }

            // PostgreSQLのSQL文にロックヒントを付ける
            if (withUpdlock)
            {
                // Added after ORDER BY, while the SQL Server hint was placed right after the
                // select phrase.
                queryString.AppendFormat(" {0}", DatabaseFactory.GetLockHintForPostgeSql(QueryLockHint.ForUpdate));
            }

            using (IDataReader reader = dalAuto.ExecuteReader(queryString, queryWhereBuilder.Parameters))
            {
                //1件ずつデータをリストに格納する
                while (reader.Read())
                {
                    //リストにひとつ追加
                    beDataList.Add(CreateFromReader(reader));

                }
            }

            return beDataList;
        }

        /// <summary>
        /// 自動仕訳情報を登録する
        /// </summary>
        /// <param name="beInsert">登録する自動仕訳情報</param>
        /// <returns>入力したレコードのコード</returns>
        [MethodExceptionAttribute(ExceptionVerbType.Insert)]
        [TransactionSupportAttribute(TransactionMode.Required)]
        public virtual BEAuto Insert(BEAuto beInsert)
        {
            // A fresh id is taken from DAIdGenerator on every call, overwriting any Id already on
            // beInsert. UpdateTime is overwritten with the current time in the same way.
            AutoGateway dalAuto = new AutoGateway { SyncType = DataSyncType.All };

            //ID採番
            beInsert.Id = new DAIdGenerator().New(AutoGateway.TableName);
            beInsert.UpdateTime = DateTime.Now;

            dalAuto.Insert(beInsert.Id, beInsert.Code, beInsert.Name, TableGateway.ToDBString(beInsert.Kana),
                TableGateway.ToDBInt(beInsert.MgrId), beInsert.Reserve1, beInsert.Reserve2, beInsert.Reserve3, TableGateway.ToDBDateTime(beInsert.UpdateTime));

            return beInsert;
        }

        /// <summary>
        /// 自動仕訳情報を削除する
        /// </summary>
        /// <param name="beDelete">削除する自動仕訳情報</param>
        /// <returns>処理件数(int)</returns>
        [MethodExceptionAttribute(ExceptionVerbType.Delete)]
        [TransactionSupportAttribute(TransactionMode.Required)]
        public virtual int Delete(BEAuto beDelete)
        {
            AutoGateway dalAuto = new AutoGateway { SyncType = DataSyncType.All };
            // Deletes only the header row. DeleteWrapper removes the lines before calling this.
            return dalAuto.Delete(beDelete.Id);
        }

        /// <summary>
        /// 自動仕訳情報を削除する
        /// </summary>
        /// <param name="id">削除する自動仕訳情報のID</param>
        /// <returns>処理件数(int)</returns>
        [MethodExceptionAttribute(ExceptionVerbType.Delete)]
        [TransactionSupportAttribute(TransactionMode.Required)]
        public virtual int Delete(int id)
        {
            AutoGateway dalAuto = new AutoGateway { SyncType = DataSyncType.All };
            return dalAuto.Delete(id);
        }

        /// <summary>
        /// 自動仕訳情報を更新する
        /// </summary>
        /// <param name="beUpdate">編集後データ</param>
        /// <returns>編集後データ</returns>
        [MethodExceptionAttribute(ExceptionVerbType.Update)]
        [TransactionSupportAttribute(TransactionMode.Required)]
        public virtual BEAuto Update(BEAuto beUpdate, out int updatedCount)
        {
            AutoGateway dalAuto = new AutoGateway { SyncType = DataSyncType.All };

            beUpdate.UpdateTime = DateTime.Now;
            // updatedCount is the row count from the gateway, where 0 means no header had that Id.
            // The caller still gets beUpdate back with its new UpdateTime.
            updatedCount = dalAuto.Update(beUpdate.Id, beUpdate.Code, beUpdate.Name, TableGateway.ToDBString(beUpdate.Kana),
                                          TableGateway.ToDBInt(beUpdate.MgrId), beUpdate.Reserve1, beUpdate.Reserve2, beUpdate.Reserve3,
                                          TableGateway.ToDBDateTime(beUpdate.UpdateTime));

            return beUpdate;
        }

        /// <summary>
        /// 自動仕訳情報のコードを変更する
        /// </summary>
        /// <param name="beChangeCode">変更後データ</param>
        /// <param name="updatedCount">更新件数</param>
        /// <returns>変更後データ</returns>
        [MethodExceptionAttribute(ExceptionVerbType.Update)]
        [TransactionSupportAttribute(TransactionMode.Required)]
        public virtual BEAuto ChangeCode(BEAuto beChangeCode, out int updatedCount)
        {
            StringBuilder queryString = new StringBuilder();
            beChangeCode.UpdateTime = DateTime.Now;

            WhereQueryBuilder query_where = new WhereQueryBuilder(queryString);
            // Only Code and UpdateTime are set. The parameter names are built as @ followed by
            // each gateway column name, so they stay in step with the SET clause.
            queryString.AppendFormat("UPDATE {0} SET {1} = @{1}, {2} = @{2}",
                                     AutoGateway.TableName, AutoGateway.CodeName, AutoGateway.UpdateTimeName);

            query_where.Parameters.Add(DatabaseFactory.CreateParameter(string.Format("@{0}", AutoGateway.CodeName), DbType.StringFixedLength, AutoGateway.CodeLength, beChangeCode.Code));
            query_where.Parameters.Add(DatabaseFactory.CreateParameter(string.Format("@{0}", AutoGateway.UpdateTimeName), DbType.DateTime, beChangeCode.UpdateTime));

            // The builder adds the WHERE on the key column for this one id, so at most the row
            // with that Id changes. updatedCount reports how many rows did.
            query_where.Append<int>(AutoGateway.KeyName, beChangeCode.Id);

            AutoGateway dalAuto = new AutoGateway { SyncType = DataSyncType.All };
            updatedCount = dalAuto.ExecuteCommand(queryString, new List<IDbDataParameter>(query_where.GetParameterArray()));

            return beChangeCode;
        }
        #endregion
    }
}
