/*
 * Maps rows of the ExchangePattern table to BEExchangePattern objects and provides single-table
 * select, count, insert, delete, update and code-change operations; the wrapper methods of the
 * same partial class build on these. Select and SelectCount both call AppendWherePhrase, which
 * turns a condition object into a parameterised WHERE clause through a WhereQueryBuilder that
 * writes into the query's own StringBuilder. CreateFromReader relies on the column order of the
 * gateway's SelectPhrase. Insert and Update stamp UpdateTime with the local clock before writing,
 * and Insert also draws a new Id from DAIdGenerator. Each operation builds its own gateway and
 * query text, so nothing carries over between calls.
 */
using System;
using System.Collections.Generic;


using System.Text;
using System.Data;
using System.Data.Common;

using TORMETO.BaseFramework;
using TORMETO.BaseFramework.DataAccess;
using TORMETO.BaseFramework.DB;
using TORMETO.Acc.BusinessEntity;

namespace TORMETO.Acc.DataAccess
{
    internal partial class DAExchangePattern
    {
        /// <summary>
        /// テーブル読み込みのEntryクラスへの値セット
        /// </summary>
        /// <param name="reader">読み込んだデータ</param>
        /// <returns>設定済みEntryクラスインスタンス</returns>
        protected static BEExchangePattern CreateFromReader(IDataReader reader)
        {
            BEExchangePattern entry = new BEExchangePattern();
            // The index moves forward once per read, so the order of these reads must match the
            // column order of the gateway's SelectPhrase exactly; adding or moving a column shifts
            // every later field.
            int column = 0;
            // Id is read with GetInt32 and no null check, unlike the optional columns below, which
            // go through the FromDB helpers.
            entry.Id = reader.GetInt32(column++);
            entry.Code = TableGateway.FromDBString(reader, column++);
            entry.Name = TableGateway.FromDBString(reader, column++);
            entry.Kana = TableGateway.FromDBString(reader, column++);
            entry.DrKmkId = TableGateway.FromDBInt(reader, column++);
            entry.DrHojoId = TableGateway.FromDBInt(reader, column++);
            entry.CrKmkId = TableGateway.FromDBInt(reader, column++);
            entry.CrHojoId = TableGateway.FromDBInt(reader, column++);
            // BuOrderType is stored as a 16-bit integer and cast straight to the enum; Insert and
            // Update write it back as a short, so these casts must stay in step.
            entry.BuOrderType = (BuOrderType)reader.GetInt16(column++);
            entry.BuId = TableGateway.FromDBInt(reader, column++);
            entry.UpdateTime = TableGateway.FromDBDateTime(reader, column++);
            return entry;
        }

        /// <summary>
        /// テーブルレコードを取得する
        /// </summary>
        /// <param name="beCondition">検索条件</param>
        /// <param name="withUpdlock">更新ロックありかどうか</param>
        /// <returns>テーブルレコードコレクション</returns>
        [TORMETO.BaseFramework.MethodException(TORMETO.BaseFramework.ExceptionVerbType.Select)]
        [TORMETO.BaseFramework.TransactionSupport(BaseFramework.TransactionMode.Required)]
        public virtual List<BEExchangePattern> Select(BEExchangePatternCondition beCondition, bool withUpdlock)
        {
            List<BEExchangePattern> results = new List<BEExchangePattern>();

            ExchangePatternGateway gateway = new ExchangePatternGateway();
            
            // The WHERE builder appends into this same StringBuilder, so the select phrase and any
            // leading lock hint must be written before AppendWherePhrase runs, and ORDER BY after
            // it.
            StringBuilder query = new StringBuilder();
            WhereQueryBuilder whereQuery = new WhereQueryBuilder(query);

            query.Append(gateway.SelectPhrase);

            if (withUpdlock)
            {
                // With withUpdlock set, two hints are appended at different points of the
                // statement: this one, from GetLockHintForSqlServer, directly after the select
                // phrase, and one from GetLockHintForPostgeSql at the very end.
                query.AppendFormat(" {0}", DatabaseFactory.GetLockHintForSqlServer(QueryLockHint.ForUpdate));
            }

            // 条件設定
            if (beCondition != null)
                AppendWherePhrase(whereQuery, beCondition);

            List<string> orderByClause = new List<string>();

            // A null condition falls back to ordering by Code. An OrderBy value other than Code or
            // Kana adds no column, which leaves orderByClause empty, so no ORDER BY is written.
            switch (beCondition != null ? beCondition.OrderBy : BEExchangePatternCondition.OrderByType.Code)
            {
                case BEExchangePatternCondition.OrderByType.Code:
                    orderByClause.AddRange(new[] { "Code" });
                    break;
                case BEExchangePatternCondition.OrderByType.Kana:
                    orderByClause.AddRange(new[] { "Kana" });
                    break;
            }

            if (orderByClause.Count > 0)
            {
                // Ascending when there is no condition or OrderByDirection is true. For example,
                // OrderBy Kana with OrderByDirection false appends " ORDER BY " followed by
                // GetOrderbyColumn("Kana", false).
                bool asc = (beCondition == null || beCondition.OrderByDirection) ? true : false;
                StringBuilder orderByQuery = new StringBuilder();
                orderByQuery.Append(" ORDER BY ");
                orderByQuery.Append(string.Join(", ", orderByClause.ConvertAll(s => DatabaseFactory.GetOrderbyColumn(s, asc)).ToArray()));

                query.Append(orderByQuery.ToString());
            }

            if (withUpdlock)
            {
                query.AppendFormat(" {0}", DatabaseFactory.GetLockHintForPostgeSql(QueryLockHint.ForUpdate));
            }

            // 管理テーブルレコードを作成
            using (IDataReader reader = gateway.ExecuteReader(query, whereQuery.Parameters))
            {
                // Every row read is mapped and added in reader order; the using block disposes the
                // reader even if mapping throws.
                while (reader.Read())
                {
                    results.Add(CreateFromReader(reader));
                }
            }

            // 結果を返す
            return results;
        }

        /// <summary>
        /// テーブルレコードを取得する
        /// </summary>
        /// <param name="beCondition">検索条件</param>
        /// <returns>テーブルレコードコレクション</returns>
        [TORMETO.BaseFramework.MethodException(TORMETO.BaseFramework.ExceptionVerbType.Select)]
        [TORMETO.BaseFramework.TransactionSupport(BaseFramework.TransactionMode.Required)]
        public virtual List<BEExchangePattern> Select(BEExchangePatternCondition beCondition)
        {    
            // Delegates to the two-argument overload without an update lock.
            return Select(beCondition, false);
        }

        /// <summary>
        /// テーブルレコード件数を取得する
        /// </summary>
        /// <param name="beCondition">検索条件</param>
        /// <returns>テーブルレコード件数</returns>
        [TORMETO.BaseFramework.MethodException(TORMETO.BaseFramework.ExceptionVerbType.Select)]
        [TORMETO.BaseFramework.TransactionSupport(BaseFramework.TransactionMode.Required)]
        public virtual int SelectCount(BEExchangePatternCondition beCondition)
        {
            ExchangePatternGateway gateway = new ExchangePatternGateway();

            StringBuilder query = new StringBuilder();
            WhereQueryBuilder whereQuery = new WhereQueryBuilder(query);
            // The count uses the same AppendWherePhrase filters as Select. With a null condition
            // the whole table is counted, and the scalar result is cast to int.
            query.Append(gateway.SelectCountPhrase);

            // 条件設定
            if (beCondition != null)
                AppendWherePhrase(whereQuery, beCondition);

            // 検索し、結果を返す
            return (int)gateway.ExecuteScalar(query, whereQuery.Parameters);
        }

        /// <summary>
        /// テーブルにレコードを登録する
        /// </summary>
        /// <param name="beInsert">登録するビジネスエンティティ</param>
        /// <returns>登録したビジネスエンティティ</returns>
        [TORMETO.BaseFramework.MethodException(TORMETO.BaseFramework.ExceptionVerbType.Insert)]
        [TORMETO.BaseFramework.TransactionSupport(BaseFramework.TransactionMode.Required)]
        public virtual BEExchangePattern Insert(BEExchangePattern beInsert)
        {
            // The caller's entity is changed in place: its Id is replaced by a new value that
            // DAIdGenerator returns for the physical table name, overwriting any Id it carried,
            // and UpdateTime is set to local time. The same instance is returned.
            ExchangePatternGateway gateway = new ExchangePatternGateway();

            // 各フィールドに初期値セットをする
            beInsert.Id = new DAIdGenerator().New(BEExchangePattern.PhysicalTableName);
            // In the gateway call, Code and Name go in as they are, while the optional fields pass
            // through the TableGateway ToDB helpers that mirror the FromDB reads in
            // CreateFromReader.
            beInsert.UpdateTime = DateTime.Now;

            // 登録する
            gateway.Insert(beInsert.Id, beInsert.Code, beInsert.Name, TableGateway.ToDBString(beInsert.Kana), TableGateway.ToDBInt(beInsert.DrKmkId), TableGateway.ToDBInt(beInsert.DrHojoId), TableGateway.ToDBInt(beInsert.CrKmkId), TableGateway.ToDBInt(beInsert.CrHojoId), (short)beInsert.BuOrderType, TableGateway.ToDBInt(beInsert.BuId), TableGateway.ToDBDateTime(beInsert.UpdateTime));

            // 結果を返す
            return beInsert;
        }

        /// <summary>
        /// テーブルのレコードを物理的に削除する
        /// </summary>
        /// <param name="beDelete">削除対象のビジネスエンティティ</param>
        /// <returns>削除した件数</returns>
        [TORMETO.BaseFramework.MethodException(TORMETO.BaseFramework.ExceptionVerbType.Delete)]
        [TORMETO.BaseFramework.TransactionSupport(BaseFramework.TransactionMode.Required)]
        public virtual int Delete(BEExchangePattern beDelete)
        {
            // Only the entity's Id is used. Entry rows are not touched here; DeleteWrapper removes
            // them before calling this.
            ExchangePatternGateway gateway = new ExchangePatternGateway();

            // 削除する
            return gateway.Delete(beDelete.Id);
        }

        /// <summary>
        /// テーブルのレコードを物理的に削除する
        /// </summary>
        /// <param name="id">削除対象のID</param>
        /// <returns>削除した件数</returns>
        [TORMETO.BaseFramework.MethodException(TORMETO.BaseFramework.ExceptionVerbType.Delete)]
        [TORMETO.BaseFramework.TransactionSupport(BaseFramework.TransactionMode.Required)]
        public virtual int Delete(int id)
        {
            // Same as the entity overload, but keyed directly by Id; returns the count the gateway
            // reports.
            ExchangePatternGateway gateway = new ExchangePatternGateway();

            // 削除する
            return gateway.Delete(id);
        }

        /// <summary>
        /// テーブルのレコードを更新をする
        /// </summary>
        /// <param name="beUpdate">更新対象のビジネスエンティティ</param>
        /// <param name="updatedCount">更新した件数</param>
        /// <returns>更新したビジネスエンティティ</returns>
        [TORMETO.BaseFramework.MethodException(TORMETO.BaseFramework.ExceptionVerbType.Update)]
        [TORMETO.BaseFramework.TransactionSupport(BaseFramework.TransactionMode.Required)]
        public virtual BEExchangePattern Update(BEExchangePattern beUpdate, out int updatedCount)
        {
            // UpdateTime is overwritten on the passed entity before writing, so the returned
            // object carries the new timestamp. updatedCount is the gateway's count, which lets
            // the caller tell whether any row with this Id was changed.
            ExchangePatternGateway gateway = new ExchangePatternGateway();
        
            // 各フィールドに初期値セットをする
            beUpdate.UpdateTime = DateTime.Now;

            // 更新後のレコードを設定する
            updatedCount = gateway.Update(beUpdate.Id, beUpdate.Code, beUpdate.Name, TableGateway.ToDBString(beUpdate.Kana), TableGateway.ToDBInt(beUpdate.DrKmkId), TableGateway.ToDBInt(beUpdate.DrHojoId), TableGateway.ToDBInt(beUpdate.CrKmkId), TableGateway.ToDBInt(beUpdate.CrHojoId), (short)beUpdate.BuOrderType, TableGateway.ToDBInt(beUpdate.BuId), TableGateway.ToDBDateTime(beUpdate.UpdateTime));

            // 結果を返す
            return beUpdate;
        }

        /// <summary>
        /// 為替換算パターンを更新する(コード)
        /// </summary>
        /// <param name="beChangeCode">為替換算パターン</param>
        /// <param name="updatedCount">更新件数</param>
        /// <returns>為替換算パターン</returns>
        [TORMETO.BaseFramework.MethodException(TORMETO.BaseFramework.ExceptionVerbType.Update)]
        [TORMETO.BaseFramework.TransactionSupport(BaseFramework.TransactionMode.Required)]
        public virtual BEExchangePattern ChangeCode(BEExchangePattern beChangeCode, out int updatedCount)
        {
            // Builds its own UPDATE instead of calling the gateway's Update, so that only Code and
            // UpdateTime change and all other columns keep their stored values.
            StringBuilder query = new StringBuilder();

            beChangeCode.UpdateTime = DateTime.Now;

            WhereQueryBuilder whereQuery = new WhereQueryBuilder(query);
            // The WHERE builder appends its clause to this same StringBuilder after the SET list,
            // and its parameter list also collects @Code and @UpdateTime.
            query.AppendFormat("UPDATE {0} SET Code = @Code, UpdateTime = @UpdateTime", "ExchangePattern");
            // @Code is a fixed-length parameter of size 4, the same size used for Code in
            // AppendWherePhrase and in the batch insert mapping.
            whereQuery.Parameters.Add(DatabaseFactory.CreateParameter("@Code", DbType.StringFixedLength, 4, beChangeCode.Code));
            whereQuery.Parameters.Add(DatabaseFactory.CreateParameter("@UpdateTime", DbType.DateTime, beChangeCode.UpdateTime));
            // Restricts the update to the row whose Id matches the entity; its parameter joins
            // @Code and @UpdateTime, so one array feeds the command.
            whereQuery.Append<int>("Id", beChangeCode.Id);

            ExchangePatternGateway gateway = new ExchangePatternGateway();
            // updatedCount is the number of rows the command changed; the returned entity carries
            // the new UpdateTime.
            updatedCount = gateway.ExecuteCommand(query, new List<IDbDataParameter>(whereQuery.GetParameterArray()));
        
            return beChangeCode;
        }

    }
}
