/*
 * Reads and writes rows of the valuation-output settings table through ValuationOutGateway,
 * mapping each row to and from a BEValuationOut entity. Select builds the SQL text in one
 * StringBuilder that a WhereQueryBuilder also writes into, adds optional lock hints and
 * Id/BookType filters, runs the query and turns each row into an entity with CreateFromReader.
 * Insert and Update stamp the entity's UpdateTime with the current local time, then pass its
 * fields to the gateway, with enums cast to short. Column order in CreateFromReader and argument
 * order in the gateway calls must match the gateway.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Text;
using TORMETO;
using TORMETO.BaseFramework;
using TORMETO.BaseFramework.DB;
using TORMETO.BusinessComponent;
using TORMETO.Acc.BusinessEntity;

namespace TORMETO.Acc.DataAccess {
    /// <summary>
    ///  評価勘定の出力方法を取扱うDataAccessクラスです。
    ///  利用Gateway    : ValuationOutGateway
    /// </summary>
    [LoggingContext(),
     ExceptionContext("評価勘定の出力方法", DAValuationOut.ErrCode, ServerLayerType.DataAccess),
     SessionContext(SessionMode.FullAuto)
    ]
    class DAValuationOut : ContextBoundObject
    {
        internal const string Info = "評価勘定の出力方法";
        /// <summary>
        /// The ExceptionContext attribute on the class takes this as its error code, beside the
        /// Info-style label.
        /// </summary>
        internal const string ErrCode = "DAVAO";

        /// <summary>
        /// テーブルからレコード件数を取得します。
        /// </summary>
        /// <param name="beCondition">検索キーが紐づいているビジネスエンティティ</param>
        /// <returns>[int] 取得した件数</returns>
        [MethodException(ExceptionVerbType.Select)]
        [TransactionSupport(TransactionMode.Supported)]
        public virtual int SelectCount(BEValuationOutCondition beCondition)
        {
            throw new System.NotImplementedException("使っていません。");
        }
        #region Protected/Static/Method

        /// <summary>
        /// IDataRecordから該当のビジネスエンティティを作成して返す
        /// </summary>
        /// <param name="reader">該当ビジネスエンティティが格納されたIDataRecord</param>
        /// <returns>該当ビジネスエンティティを返す</returns>
        protected static BEValuationOut CreateFromReader(IDataReader reader) {

            BEValuationOut beItem = new BEValuationOut();
            // Columns are read by position, so the gateway's SelectPhrase must list them in
            // exactly this order: Id at 0, BookType at 1, Kasidaore 2, Genka 3, Genson 4, MGenka
            // 5, MGenson 6 and UpdateTime 7.
            int aOrdinal = 0;

            beItem.Id = reader.GetInt32(aOrdinal++);
            // The column is read as a 16-bit integer and cast straight to the enum; a stored
            // number with no matching enum member still casts without error.
            beItem.BookType = (BookType)reader.GetInt16(aOrdinal++);
            beItem.Kasidaore = (ValuationDisplayType)reader.GetInt16(aOrdinal++);
            beItem.Genka = (ValuationDisplayType)reader.GetInt16(aOrdinal++);
            beItem.Genson = (ValuationDisplayType)reader.GetInt16(aOrdinal++);
            beItem.MGenka = (ValuationDisplayType)reader.GetInt16(aOrdinal++);
            beItem.MGenson = (ValuationDisplayType)reader.GetInt16(aOrdinal++);
            // The post-increment leaves aOrdinal at 8, one past the last column read.
            beItem.UpdateTime = TableGateway.FromDBDateTime(reader, aOrdinal++);

            return beItem;
        }

        /// <summary>
        /// 渡された条件に従い、クエリ、パラメータを変更して返す
        /// </summary>
        /// <param name="whereQuery">Where条件</param>
        /// <param name="beCondition">検索条件が入っているビジネスエンティティ</param>
        protected static void AppendWherePhrase(WhereQueryBuilder whereQuery, BEValuationOutCondition beCondition)
        {

            // A null condition adds no filter, so the query returns every row.
            if (beCondition == null) {
                return;
            }

            // Only Id and BookType can narrow the search; the helper takes the operator, the
            // column name, a single value and a collection for each of them.
            WhereQueryBuilderHelper.Append<int>(whereQuery, beCondition.IdOperator, "Id", beCondition.Id, beCondition.IdCollection);
            WhereQueryBuilderHelper.Append<BookType>(whereQuery, beCondition.BookTypeOperator, "BookType", beCondition.BookType, beCondition.BookTypeCollection);
        }

        #endregion
        #region Public/Method

        /// <summary>
        /// テーブルから該当のビジネスエンティティを取得します。
        /// </summary>
        /// <param name="beCondition">検索キーが紐づいているビジネスエンティティ</param>
        /// <param name="withUpdlock">更新ロックを掛けるかどうか</param>
        /// <returns>該当ビジネスエンティティを返す</returns>
        [MethodException(ExceptionVerbType.Select)]
        [TransactionSupport(TransactionMode.Supported)]
        public virtual List<BEValuationOut> Select(BEValuationOutCondition beCondition, bool withUpdlock) {
            List<BEValuationOut> beList = new List<BEValuationOut>();
            ValuationOutGateway aGateway = new ValuationOutGateway();

            StringBuilder sbQuery = new StringBuilder();
            // The builder writes into sbQuery, so the where clause lands after whatever sbQuery
            // already holds; the select phrase must be appended first.
            WhereQueryBuilder aWhereQuery = new WhereQueryBuilder(sbQuery);

            sbQuery.Append(aGateway.SelectPhrase);

            if (withUpdlock) {
                // The hint named for SQL Server goes straight after the select phrase, where SQL
                // Server expects a table hint, before any where clause.
                sbQuery.AppendFormat(" {0}", TORMETO.BaseFramework.DB.DatabaseFactory.GetLockHintForSqlServer(QueryLockHint.ForUpdate));
            }

            // where分
            if (beCondition != null) AppendWherePhrase(aWhereQuery, beCondition);

            if (withUpdlock) {
                // The hint named for PostgreSQL is added after the where clause, where a FOR
                // UPDATE clause belongs; both hints are requested whenever withUpdlock is true.
                sbQuery.AppendFormat(" {0}", TORMETO.BaseFramework.DB.DatabaseFactory.GetLockHintForPostgeSql(QueryLockHint.ForUpdate));
            }

            // The parameters gathered by the where builder travel with the SQL text; the using
            // block closes the reader even if mapping a row throws.
            using (IDataReader reader = aGateway.ExecuteReader(sbQuery, aWhereQuery.Parameters)) {
                while (reader.Read()) {
                    beList.Add(CreateFromReader(reader));
                }
            }

            return beList;
        }

        /// <summary>
        /// テーブルから該当のビジネスエンティティを取得します。
        /// </summary>
        /// <param name="beCondition">検索キーが紐づいているビジネスエンティティ</param>
        /// <returns>該当ビジネスエンティティを返す</returns>
        [MethodException(ExceptionVerbType.Select)]
        [TransactionSupport(TransactionMode.Supported)]
        public virtual List<BEValuationOut> Select(BEValuationOutCondition beCondition) {
            // Reads without an update lock.
            return Select(beCondition, false);
        }

        /// <summary>
        /// テーブルに1件のデータ登録を行います。
        /// </summary>
        /// <param name="beInsert">登録対象情報を格納したビジネスエンティティ</param>
        /// <returns>入力したビジネスエンティティを返します</returns>
        [MethodException(ExceptionVerbType.Insert)]
        [TransactionSupport(TransactionMode.Supported)]
        public virtual BEValuationOut Insert(BEValuationOut beInsert) {

            ValuationOutGateway aGateway = new ValuationOutGateway();

            // The caller's entity is changed in place, so after the call it carries the same
            // timestamp that was written to the table.
            beInsert.UpdateTime = DateTime.Now;

            // Arguments follow the same column order that CreateFromReader reads, with each enum
            // stored as its short value.
            aGateway.Insert(
                beInsert.Id,
                (short)beInsert.BookType,
                (short)beInsert.Kasidaore,
                (short)beInsert.Genka,
                (short)beInsert.Genson,
                (short)beInsert.MGenka,
                (short)beInsert.MGenson,
                TableGateway.ToDBDateTime(beInsert.UpdateTime)
            );

            // The same object is returned, not a copy.
            return beInsert;
        }

        /// <summary>
        /// テーブルに1件のデータ更新を行います。
        /// </summary>
        /// <param name="beUpdate">更新対象情報を格納したビジネスエンティティ</param>
        /// <param name="updatedCount">更新した件数</param>
        /// <returns>入力したビジネスエンティティを返します</returns>
        [MethodException(ExceptionVerbType.Update)]
        [TransactionSupport(TransactionMode.Supported)]
        public virtual BEValuationOut Update(BEValuationOut beUpdate, out int updatedCount) {

            ValuationOutGateway aGateway = new ValuationOutGateway();

            // Update sets UpdateTime to the current time, as Insert does, before writing.
            beUpdate.UpdateTime = DateTime.Now;

            // updatedCount is exactly the count the gateway returns for this Id, and the entity is
            // returned whatever that count is.
            updatedCount = aGateway.Update(
                beUpdate.Id,
                (short)beUpdate.BookType,
                (short)beUpdate.Kasidaore,
                (short)beUpdate.Genka,
                (short)beUpdate.Genson,
                (short)beUpdate.MGenka,
                (short)beUpdate.MGenson,
                TableGateway.ToDBDateTime(beUpdate.UpdateTime)
            );

            return beUpdate;

        }

        /// <summary>
        /// テーブルからレコードを削除を行います。
        /// </summary>
        /// <param name="beDelete">削除対象情報を格納したビジネスエンティティ</param>
        /// <returns>[int] 削除した件数</returns>
        [MethodException(ExceptionVerbType.Delete)]
        [TransactionSupport(TransactionMode.Supported)]
        public virtual int Delete(BEValuationOut beDelete) {
            throw new System.NotImplementedException("使っていません。");
        }

        /// <summary>
        /// テーブルからレコードを削除を行います。
        /// </summary>
        /// <param name="id">主キー</param>
        /// <returns>[int] 削除した件数</returns>
        [MethodException(ExceptionVerbType.Delete)]
        [TransactionSupport(TransactionMode.Supported)]
        public virtual int Delete(int id) {
            throw new System.NotImplementedException("使っていません。");
        }
        #endregion
    }
}
