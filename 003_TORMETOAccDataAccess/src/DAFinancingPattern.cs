/*
 * Reads and writes three related tables, FinancingHeader, FinancingLayout and FinancingEdit, each
 * through a new FinancingPatternGateway created per call with that table's name. The Select
 * methods build SQL in one StringBuilder in a fixed order: the gateway's select phrase, an
 * optional lock hint, WHERE conditions added through a WhereQueryBuilder bound to that builder, an
 * ORDER BY phrase, then a second optional lock hint. Rows are then mapped by position through the
 * matching CreateFromReader method. Inserts take a new Id from DAIdGenerator when the entity's Id
 * is 0, and header inserts, layout inserts and header updates set UpdateTime to the local clock
 * first. Each public method is virtual and returns the same entity instance it was given, or a
 * freshly built list.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Runtime.CompilerServices;
using System.Text;

using TORMETO.BaseFramework;
using TORMETO.BaseFramework.DataAccess;
using TORMETO.BaseFramework.DB;

using TORMETO.BusinessEntity;
using TORMETO.Acc;
using TORMETO.Acc.BusinessEntity;

namespace TORMETO.Acc.DataAccess
{
    /// <summary>
    /// 資金繰実績パターンDAクラス
    /// </summary>
    [ExceptionContext("資金繰実績パターン", "DAFNP", ServerLayerType.DataAccess)]
    [LoggingContext]
    [SessionContext(SessionMode.FullAuto)]
    internal class DAFinancingPattern : ContextBoundObject
    {
        #region 定数
        /// <summary>
        /// Holds the same text as the first argument of the class's ExceptionContext attribute; the
        /// attribute repeats the literal instead of referring to this constant, so the two must be
        /// changed together.
        /// </summary>
        internal const string Info = "資金繰実績パターン";

        /// <summary>
        /// Holds the same code as the second argument of ExceptionContext, and like Info it must
        /// stay in step with the attribute by hand.
        /// </summary>
        internal const string ErrCode = "DAFNP";
        #endregion

        #region コンストラクタ
        /// <summary>
        /// コンストラクタ
        /// </summary>
        public DAFinancingPattern()
        {
        }
        #endregion

        #region ヘッダBE生成
        /// <summary>
        /// データリーダからデータを取得して資金繰実績パターンBEを作成します
        /// </summary>
        /// <param name="reader">データリーダ</param>
        /// <returns><see cref="BEFinancingHeader"/></returns>
        protected static BEFinancingHeader CreateFromReaderHeader(IDataReader reader)
        {
            // エンティティを作る
            BEFinancingHeader entity = new BEFinancingHeader();

            // Column ordinal cursor, advanced by each read, so the properties below take columns 0
            // to 4 strictly in the order the header select phrase lists them; reordering either
            // side shifts every later value.
            int i = 0;

            // エンティティに値を設定して返す
            entity.Id = reader.GetInt32(i++);
            // Name goes through TableGateway.FromDBString rather than reader.GetString, so the
            // column's database representation is handled by that helper and not by the reader
            // directly.
            entity.Name = TableGateway.FromDBString(reader, i++);
            entity.Pattern = reader.GetInt32(i++);
            entity.Version = reader.GetInt32(i++);
            // UpdateTime is the last header column (ordinal 4) and is read through
            // TableGateway.FromDBDateTime, which pairs with ToDBDateTime on the write side.
            entity.UpdateTime = TableGateway.FromDBDateTime(reader, i++);
            
            return entity;
        }
        #endregion

        #region ヘッダWhere句組み立て
        /// <summary>
        /// Where句を組み立てます。
        /// </summary>
        /// <param name="whereQuery">Where句</param>
        /// <param name="beCondition">抽出条件</param>
        /// <remarks>条件指定に未指定の場合は条件句を付与しない</remarks>
        protected static void AppendWherePhraseHeader(WhereQueryBuilder whereQuery, BEFinancingPatternCondition beCondition)
        {
            // A null condition adds no WHERE clause, so the select returns every row of the table;
            // SelectCount relies on this check because it calls this method without testing for
            // null itself.
            if (beCondition == null) return;

            // Each Append call takes an operator, a column name, a single value and a collection,
            // and adds a condition to whereQuery along with its parameters; which of Id or
            // IdCollection is used depends on WhereQueryBuilderHelper and the operator.
            WhereQueryBuilderHelper.Append(whereQuery, beCondition.IdOperator, "Id", beCondition.Id, beCondition.IdCollection);
            // DataPattern from the condition is compared against the column named Pattern, so the
            // property and column names differ here.
            WhereQueryBuilderHelper.Append(whereQuery, beCondition.DataPatternOperator, "Pattern", beCondition.DataPattern, beCondition.DataPatternCollection);

        }
        #endregion

        #region ヘッダSelect
        /// <summary>
        /// 資金繰実績ヘッダテーブルから指定した条件の情報を取得します。
        /// </summary>
        /// <param name="beCondition">抽出条件</param>
        /// <param name="withUpdlock">UPDLOCK指定の有無</param>
        /// <returns><see cref="BEFinancingHeader"/>のコレクション</returns>
        [TransactionSupport(TransactionMode.Supported)]
        [MethodExceptionAttribute(ExceptionVerbType.Select)]
        public virtual List<BEFinancingHeader> SelectHeader(BEFinancingPatternCondition beCondition, bool withUpdlock)
        {
            // 返却用
            List<BEFinancingHeader> entities = new List<BEFinancingHeader>();

            // Gatewayを作る
            FinancingPatternGateway gateway = new FinancingPatternGateway("FinancingHeader");

            // SQLコンテナを作る
            StringBuilder query = new StringBuilder();

            // The builder wraps the same query StringBuilder, so WHERE text lands in query at the
            // moment AppendWherePhraseHeader runs, after the select phrase and lock hint but
            // before ORDER BY, while its Parameters are handed to ExecuteReader.
            WhereQueryBuilder whereQuery = new WhereQueryBuilder(query);

            // SQLを作る
            query.Append(gateway.SelectPhrase);

            if (withUpdlock)
            {
                // The first lock hint is inserted directly after the select phrase, ahead of
                // WHERE; the text comes from DatabaseFactory and is separated by a leading space.
                query.AppendFormat(" {0}", DatabaseFactory.GetLockHintForSqlServer(QueryLockHint.ForUpdate));
            }

            // 条件があったら追加する
            if (beCondition != null) AppendWherePhraseHeader(whereQuery, beCondition);

            // ORDER BY is built apart from query so a direction is appended only when a sort
            // column was chosen.
            StringBuilder orderBy = new StringBuilder();

            // With no condition the sort falls back to Id; an OrderBy value other than Id or Name
            // matches no case and leaves the result unsorted.
            switch (beCondition?.OrderBy ?? BEFinancingPatternCondition.OrderByType.Id)
            {
                case BEFinancingPatternCondition.OrderByType.Id:
                    orderBy.Append(" ORDER BY Id");
                    break;
                case BEFinancingPatternCondition.OrderByType.Name:
                    orderBy.Append(" ORDER BY Name");
                    break;
            }

            // Length stays 0 only when no case matched, which skips both ORDER BY and the
            // direction.
            if (orderBy.Length > 0)
            {
                // Ascending unless the condition asks otherwise; for example OrderBy Name with
                // OrderByDirection false yields " ORDER BY Name DESC", and a null condition yields
                // " ORDER BY Id ASC".
                orderBy.Append((beCondition?.OrderByDirection ?? true) ? " ASC" : " DESC");
            }

            query.Append(orderBy.ToString());

            if (withUpdlock)
            {
                // The second lock hint goes at the very end, after ORDER BY; when withUpdlock is
                // true both hints are appended, each at its own position.
                query.AppendFormat(" {0}", DatabaseFactory.GetLockHintForPostgeSql(QueryLockHint.ForUpdate));
            }

            // Selectをたたく
            IDataReader reader = gateway.ExecuteReader(query, whereQuery.Parameters);

            // The reader is disposed even if mapping a row throws; in that case the exception
            // propagates and the partly filled list is discarded.
            using (reader)
            {
                // 1件ずつエンティティに当てはめていく
                while (reader.Read())
                {
                    // One entity per row, added in the ORDER BY sequence the query returned.
                    entities.Add(CreateFromReaderHeader(reader));
                }
            }
            // With no matching rows the list is empty, never null.
            return entities;
        }

        /// <summary>
        /// 資金繰実績ヘッダテーブルから指定した条件の情報を取得します。
        /// </summary>
        /// <param name="beCondition">抽出条件</param>
        /// <returns><see cref="BEFinancingHeader"/>のコレクション</returns>
        [TransactionSupport(TransactionMode.Supported)]
        [MethodExceptionAttribute(ExceptionVerbType.Select)]
        public virtual List<BEFinancingHeader> SelectHeader(BEFinancingPatternCondition beCondition)
        {
            // Plain read without any lock hint.
            return SelectHeader(beCondition, false);
        }
        #endregion

        #region ヘッダCount＆SelectList
        /// <summary>
        /// 資金繰実績ヘッダテーブルから指定した条件の件数を取得します。
        /// </summary>
        /// <param name="beCondition">抽出条件</param>
        /// <returns>指定された条件の件数</returns>
        [TransactionSupport(TransactionMode.Supported)]
        [MethodExceptionAttribute(ExceptionVerbType.Select)]
        public virtual int SelectCount(BEFinancingPatternCondition beCondition)
        {
            // Gatewayを作る
            FinancingPatternGateway gateway = new FinancingPatternGateway("FinancingHeader");

            // SQLコンテナを作る
            StringBuilder query = new StringBuilder();

            // Bound to query like in SelectHeader, so conditions follow the count phrase; no ORDER
            // BY or lock hint is added here.
            WhereQueryBuilder whereQuery = new WhereQueryBuilder(query);

            // SQLを作る
            query.Append(gateway.SelectCountPhrase);

            // 条件があったら追加する
            AppendWherePhraseHeader(whereQuery, beCondition);

            // Selectをたたく
            return (int)gateway.ExecuteScalar(query, whereQuery.Parameters);
         }

        #endregion

        #region ヘッダUpdate
        /// <summary>
        /// 資金繰ヘッダテーブルを更新します。
        /// </summary>
        /// <param name="beUpdate">更新対象</param>
        /// <param name="updatedCount">更新件数</param>
        /// <returns>更新したBEFinancingHeader</returns>
        [MethodExceptionAttribute(ExceptionVerbType.Update)]
        [TransactionSupport(TransactionMode.Supported)]
        public virtual BEFinancingHeader UpdateHeader(BEFinancingHeader beUpdate, out int updatedCount)
        {
            // ゲートウエイ作成
            FinancingPatternGateway gateway = new FinancingPatternGateway("FinancingHeader");

            // The timestamp is written onto the caller's entity before the update, so the returned
            // instance (the same object) carries the value that was sent to the database.
            beUpdate.UpdateTime = DateTime.Now;

            // updatedCount receives the gateway's row count; the Id, Version and other fields are
            // passed as they are, and which of them selects the row is decided inside
            // FinancingPatternGateway.UpdateHeader.
            updatedCount = gateway.UpdateHeader(
                beUpdate.Id,
                beUpdate.Name,
                beUpdate.Pattern,
                beUpdate.Version,
                TableGateway.ToDBDateTime(beUpdate.UpdateTime));

            // The entity is returned whether or not any row was updated; callers must check
            // updatedCount to tell.
            return beUpdate;
        }
        #endregion

        #region レイアウトBE生成
        /// <summary>
        /// データリーダからデータを取得して資金繰実績レイアウトBEを作成します
        /// </summary>
        /// <param name="reader">データリーダ</param>
        /// <returns><see cref="BEFinancingLayout"/></returns>
        protected static BEFinancingLayout CreateFromReaderLayout(IDataReader reader)
        {
            // エンティティを作る
            BEFinancingLayout entity = new BEFinancingLayout();

            // Same positional cursor as the header mapper, but covering ten layout columns,
            // ordinals 0 to 9.
            int i = 0;

            // エンティティに値を設定して返す
            entity.Id = reader.GetInt32(i++);
            // FinancingHeaderId links the layout row to its header.
            entity.FinancingHeaderId = reader.GetInt32(i++);
            entity.OrderNumber = reader.GetInt32(i++);
            // AttributeType, DisplayItemType and Indent are read as 16-bit integers and cast to
            // their enums; the matching inserts cast them back to short, so both sides expect
            // 16-bit columns.
            entity.AttributeType = (FnAttributeType)reader.GetInt16(i++);
            entity.DisplayItemType = (FundsDisplayItemType)reader.GetInt16(i++);
            // ItemName sits at ordinal 5, between DisplayItemType and Indent.
            entity.ItemName = TableGateway.FromDBString(reader, i++);
            entity.Indent = (IndentCount)reader.GetInt16(i++);
            entity.Pattern = reader.GetInt32(i++);

            // Version and UpdateTime are the last two columns, at ordinals 8 and 9.
            entity.Version = reader.GetInt32(i++);
            entity.UpdateTime = TableGateway.FromDBDateTime(reader, i++);

            return entity;
        }
        #endregion

        #region レイアウトWhere句組み立て
        /// <summary>
        /// Where句を組み立てます。
        /// </summary>
        /// <param name="whereQuery">Where句</param>
        /// <param name="beCondition">抽出条件</param>
        /// <remarks>条件指定に未指定の場合は条件句を付与しない</remarks>
        protected static void AppendWherePhraseLayout(WhereQueryBuilder whereQuery, BEFinancingLayoutAndEditCondition beCondition)
        {
            // A null condition means no filter, returning every layout row.
            if (beCondition == null) return;

            // Layout and Edit share one condition type, so the same Id and FinancingHeaderId
            // filters apply to both tables.
            WhereQueryBuilderHelper.Append(whereQuery, beCondition.IdOperator, "Id", beCondition.Id, beCondition.IdCollection);
            WhereQueryBuilderHelper.Append(whereQuery, beCondition.FinancingHeaderIdOperator, "FinancingHeaderId", beCondition.FinancingHeaderId, beCondition.FinancingHeaderIdCollection);

        }
        #endregion

        #region レイアウトSelect
        /// <summary>
        /// 資金繰実績レイアウトテーブルから指定した条件の情報を取得します。
        /// </summary>
        /// <param name="beCondition">抽出条件</param>
        /// <param name="withUpdlock">UPDLOCK指定の有無</param>
        /// <returns><see cref="BEFinancingLayout"/>のコレクション</returns>
        [TransactionSupport(TransactionMode.Supported)]
        [MethodExceptionAttribute(ExceptionVerbType.Select)]
        public virtual List<BEFinancingLayout> SelectLayout(BEFinancingLayoutAndEditCondition beCondition, bool withUpdlock)
        {
            // 返却用
            List<BEFinancingLayout> entities = new List<BEFinancingLayout>();

            // Gatewayを作る
            FinancingPatternGateway gateway = new FinancingPatternGateway("FinancingLayout");

            // SQLコンテナを作る
            StringBuilder query = new StringBuilder();

            // Bound to query so the WHERE text is placed before the ORDER BY built below.
            WhereQueryBuilder whereQuery = new WhereQueryBuilder(query);

            // SQLを作る
            query.Append(gateway.SelectPhrase);

            if (withUpdlock)
            {
                // Leading lock hint right after the select phrase, as in SelectHeader.
                query.AppendFormat(" {0}", DatabaseFactory.GetLockHintForSqlServer(QueryLockHint.ForUpdate));
            }

            // 条件があったら追加する
            if (beCondition != null) AppendWherePhraseLayout(whereQuery, beCondition);

            // Holds sort columns so the direction can be applied to each one.
            List<string> orderby = new List<string>();
            // Only the Id sort type is handled; it sorts by OrderNumber first and uses Id to break
            // ties. Any other OrderBy value leaves the list empty and the result unsorted.
            switch (beCondition?.OrderBy ?? BEFinancingLayoutAndEditCondition.OrderByType.Id)
            {
                case BEFinancingLayoutAndEditCondition.OrderByType.Id:
                    orderby.AddRange(new[] { "OrderNumber", "Id" });
                    break;
            }
            // ソート設定
            if (orderby.Count > 0)
            {
                // The direction is computed once and applied to every column, so both columns
                // always sort the same way.
                string ascdesc = (beCondition?.OrderByDirection ?? true) ? " ASC" : " DESC";
                // For the default case this yields " ORDER BY OrderNumber ASC, Id ASC", or with
                // OrderByDirection false " ORDER BY OrderNumber DESC, Id DESC".
                string orderByPhrase = " ORDER BY " + string.Join(", ", orderby.ConvertAll(s => s + ascdesc).ToArray());
                query.Append(orderByPhrase);
            }

            if (withUpdlock)
            {
                // Trailing lock hint after ORDER BY, added only together with the leading one.
                query.AppendFormat(" {0}", DatabaseFactory.GetLockHintForPostgeSql(QueryLockHint.ForUpdate));
            }
            
            // Selectをたたく
            IDataReader reader = gateway.ExecuteReader(query, whereQuery.Parameters);

            // Disposes the reader after all rows are mapped or when mapping fails.
            using (reader)
            {

                // 1件ずつエンティティに当てはめていく
                while (reader.Read())
                {
                    // Each row is mapped positionally by CreateFromReaderLayout, in OrderNumber
                    // order by default.
                    entities.Add(CreateFromReaderLayout(reader));
                }
            }
            // Empty list when nothing matches.
            return entities;
        }

        /// <summary>
        /// 資金繰実績レイアウトテーブルから指定した条件の情報を取得します。
        /// </summary>
        /// <param name="beCondition">抽出条件</param>
        /// <returns><see cref="BEFinancingLayout"/>のコレクション</returns>
        [TransactionSupport(TransactionMode.Supported)]
        [MethodExceptionAttribute(ExceptionVerbType.Select)]
        public virtual List<BEFinancingLayout> SelectLayout(BEFinancingLayoutAndEditCondition beCondition)
        {
            // Unlocked read; equivalent to passing withUpdlock false.
            return SelectLayout(beCondition, false);
        }
        #endregion

        #region 編集BE生成
        /// <summary>
        /// データリーダからデータを取得して資金繰実績編集BEを作成します
        /// </summary>
        /// <param name="reader">データリーダ</param>
        /// <returns><see cref="BEFinancingEdit"/></returns>
        protected static BEFinancingEdit CreateFromReaderEdit(IDataReader reader)
        {
            // エンティティを作る
            BEFinancingEdit entity = new BEFinancingEdit();

            // Edit rows have seven columns, ordinals 0 to 6, with no Version or UpdateTime, unlike
            // header and layout.
            int i = 0;

            // エンティティに値を設定して返す
            entity.Id = reader.GetInt32(i++);
            // An edit row references both a header and a layout row by Id.
            entity.FinancingHeaderId = reader.GetInt32(i++);
            entity.FinancingLayoutId = reader.GetInt32(i++);
            entity.OrderNumber = reader.GetInt32(i++);
            // EditItemType is read as a 16-bit integer and cast to CfEditItemType; UpdateEdit and
            // InsertEdit cast it back to short.
            entity.EditItemType = (CfEditItemType)reader.GetInt16(i++);
            entity.ItemName = TableGateway.FromDBString(reader, i++);
            // InsertPositionCode is the last column and is read as a string through FromDBString.
            entity.InsertPositionCode = TableGateway.FromDBString(reader, i++);

            return entity;
        }
        #endregion

        #region 編集Where句組み立て
        /// <summary>
        /// Where句を組み立てます。
        /// </summary>
        /// <param name="whereQuery">Where句</param>
        /// <param name="beCondition">抽出条件</param>
        /// <remarks>条件指定に未指定の場合は条件句を付与しない</remarks>
        protected static void AppendWherePhraseEdit(WhereQueryBuilder whereQuery, BEFinancingLayoutAndEditCondition beCondition)
        {
            // No condition means no WHERE clause, so every edit row is returned.
            if (beCondition == null) return;

            // Uses the same filters as the layout table, taken from the shared condition type.
            WhereQueryBuilderHelper.Append(whereQuery, beCondition.IdOperator, "Id", beCondition.Id, beCondition.IdCollection);
            WhereQueryBuilderHelper.Append(whereQuery, beCondition.FinancingHeaderIdOperator, "FinancingHeaderId", beCondition.FinancingHeaderId, beCondition.FinancingHeaderIdCollection);

        }
        #endregion

        #region 編集Select
        /// <summary>
        /// 資金繰実績編集テーブルから指定した条件の情報を取得します。
        /// </summary>
        /// <param name="beCondition">抽出条件</param>
        /// <param name="withUpdlock">UPDLOCK指定の有無</param>
        /// <returns><see cref="BEFinancingEdit"/>のコレクション</returns>
        [TransactionSupport(TransactionMode.Supported)]
        [MethodExceptionAttribute(ExceptionVerbType.Select)]
        public virtual List<BEFinancingEdit> SelectEdit(BEFinancingLayoutAndEditCondition beCondition, bool withUpdlock)
        {
            // 返却用
            List<BEFinancingEdit> entities = new List<BEFinancingEdit>();

            // Gatewayを作る
            FinancingPatternGateway gateway = new FinancingPatternGateway("FinancingEdit");

            // SQLコンテナを作る
            StringBuilder query = new StringBuilder();

            // Shares query with the WHERE builder so conditions land before ORDER BY.
            WhereQueryBuilder whereQuery = new WhereQueryBuilder(query);

            // SQLを作る
            query.Append(gateway.SelectPhrase);

            if (withUpdlock)
            {
                // Leading lock hint after the select phrase.
                query.AppendFormat(" {0}", DatabaseFactory.GetLockHintForSqlServer(QueryLockHint.ForUpdate));
            }

            // 条件があったら追加する
            if (beCondition != null) AppendWherePhraseEdit(whereQuery, beCondition);

            // Sort columns for the edit table, filled by the switch below.
            List<string> orderby = new List<string>();

            // As with layouts, only the Id sort type is handled, ordering by OrderNumber and then
            // Id.
            switch (beCondition?.OrderBy ?? BEFinancingLayoutAndEditCondition.OrderByType.Id)
            {
                case BEFinancingLayoutAndEditCondition.OrderByType.Id:
                    orderby.AddRange(new[] { "OrderNumber", "Id" });
                    break;
            }
            // ソート設定
            if (orderby.Count > 0)
            {
                // One direction for both sort columns; a null condition sorts ascending.
                string ascdesc = (beCondition?.OrderByDirection ?? true) ? " ASC" : " DESC";
                // String.Join puts the comma between columns, e.g. " ORDER BY OrderNumber ASC, Id
                // ASC".
                string orderByPhrase = " ORDER BY " + string.Join(", ", orderby.ConvertAll(s => s + ascdesc).ToArray());
                query.Append(orderByPhrase);
            }

            if (withUpdlock)
            {
                // Trailing lock hint, placed after ORDER BY.
                query.AppendFormat(" {0}", DatabaseFactory.GetLockHintForPostgeSql(QueryLockHint.ForUpdate));
            }
            // Selectをたたく
            IDataReader reader = gateway.ExecuteReader(query, whereQuery.Parameters);

            // Ensures the reader is closed even when a row fails to map.
            using (reader)
            {

                // 1件ずつエンティティに当てはめていく
                while (reader.Read())
                {
                    // Rows arrive already sorted by the query.
                    entities.Add(CreateFromReaderEdit(reader));
                }
            }
            // An empty list, never null, when no row matches.
            return entities;
        }

        /// <summary>
        /// 資金繰実績編集テーブルから指定した条件の情報を取得します。
        /// </summary>
        /// <param name="beCondition">抽出条件</param>
        /// <returns><see cref="BEFinancingEdit"/>のコレクション</returns>
        [TransactionSupport(TransactionMode.Supported)]
        [MethodExceptionAttribute(ExceptionVerbType.Select)]
        public virtual List<BEFinancingEdit> SelectEdit(BEFinancingLayoutAndEditCondition beCondition)
        {
            // Reads without any lock hint.
            return SelectEdit(beCondition, false);
        }
        #endregion

        #region 編集Update

        /// <summary>
        /// 資金繰実績編集テーブルを更新します。
        /// </summary>
        /// <param name="beUpdate">更新対象</param>
        /// <param name="updatedCount">更新件数</param>
        /// <returns>更新したBEFinancingEdit</returns>
        [MethodExceptionAttribute(ExceptionVerbType.Update)]
        [TransactionSupport(TransactionMode.Supported)]
        public virtual BEFinancingEdit UpdateEdit(BEFinancingEdit beUpdate, out int updatedCount)
        {
            // ゲートウエイ作成
            FinancingPatternGateway gateway = new FinancingPatternGateway("FinancingEdit");

            // Unlike UpdateHeader, no timestamp is set here because the edit table has no
            // UpdateTime column. The enum goes to the gateway as short and the strings go through
            // ToDBString.
            updatedCount = gateway.UpdateEdit(
                beUpdate.Id,
                beUpdate.FinancingHeaderId,
                beUpdate.FinancingLayoutId,
                beUpdate.OrderNumber,
                (short)beUpdate.EditItemType,
                TableGateway.ToDBString(beUpdate.ItemName),
                TableGateway.ToDBString(beUpdate.InsertPositionCode));

            // Returns the same instance unchanged; updatedCount alone tells whether a row was
            // written.
            return beUpdate;
        }
         #endregion
        #region ヘッダInsert
        /// <summary>
        /// 資金繰ヘッダテーブルにインサート処理を行います
        /// </summary>
        /// <param name="beInsert">インサート対象</param>
        /// <returns>インサートしたBEFinancingHeader</returns>
        [TransactionSupport(TransactionMode.Supported)]
        [MethodExceptionAttribute(ExceptionVerbType.Insert)]
        public virtual BEFinancingHeader InsertHeader(BEFinancingHeader beInsert)
        {
            // ゲートウエイ作成
            FinancingPatternGateway gateway = new FinancingPatternGateway("FinancingHeader");

            // An Id of 0 means "not yet assigned": the entity gets a new Id from DAIdGenerator
            // keyed by the table name. A nonzero Id, for example 15, is inserted as given.
            if (beInsert.Id == 0)
            {
                // IDを作る
                beInsert.Id = new DAIdGenerator().New("FinancingHeader");
            }

            // Set on the caller's entity before the insert, so the returned object matches the
            // stored row.
            beInsert.UpdateTime = DateTime.Now;

            // インサートを発行する
            gateway.InsertHeader(
                beInsert.Id,
                beInsert.Name,
                beInsert.Pattern,
                beInsert.Version,
                TableGateway.ToDBDateTime(beInsert.UpdateTime));

            // ビジネスエンティティを返す
            return beInsert;
        }
        #endregion


        #region レイアウトInsert
        /// <summary>
        /// 資金繰レイアウトテーブルにインサート処理を行います
        /// </summary>
        /// <param name="beInsert">インサート対象</param>
        /// <returns>インサートしたBEFinancingLayout</returns>
        [MethodExceptionAttribute(ExceptionVerbType.Insert)]
        [TransactionSupport(TransactionMode.Supported)]
        public virtual BEFinancingLayout InsertLayout(BEFinancingLayout beInsert)
        {
            // ゲートウエイ作成
            FinancingPatternGateway gateway = new FinancingPatternGateway("FinancingLayout");

            // Id 0 triggers a fresh Id from the FinancingLayout sequence of DAIdGenerator; any
            // other value is kept.
            if (beInsert.Id == 0)
            {
                // IDを作る
                beInsert.Id = new DAIdGenerator().New("FinancingLayout");
            }

            // Local time stamped on the entity and sent through ToDBDateTime in the insert below.
            beInsert.UpdateTime = DateTime.Now;

            // インサートを発行する
            gateway.InsertLayout(
                beInsert.Id,
                beInsert.FinancingHeaderId,
                beInsert.OrderNumber,
                (short)beInsert.AttributeType,
                (short)beInsert.DisplayItemType,
                TableGateway.ToDBString(beInsert.ItemName),
                (short)beInsert.Indent,
                beInsert.Pattern,
                beInsert.Version,
                TableGateway.ToDBDateTime(beInsert.UpdateTime));

            // ビジネスエンティティを返す
            return beInsert;
        }
        #endregion

        #region 編集Insert
        /// <summary>
        /// 資金繰編集テーブルにインサート処理を行います
        /// </summary>
        /// <param name="beInsert">インサート対象</param>
        /// <returns>インサートしたBEFinancingEdit</returns>
        [MethodExceptionAttribute(ExceptionVerbType.Insert)]
        [TransactionSupport(TransactionMode.Supported)]
        public virtual BEFinancingEdit InsertEdit(BEFinancingEdit beInsert)
        {
            // ゲートウエイ作成
            FinancingPatternGateway gateway = new FinancingPatternGateway("FinancingEdit");

            // Same Id rule as the other inserts, drawing from the FinancingEdit key; no UpdateTime
            // is set because edit rows have none.
            if (beInsert.Id == 0)
            {
                // IDを作る
                beInsert.Id = new DAIdGenerator().New("FinancingEdit");
            }

            // インサートを発行する
            gateway.InsertEdit(
                beInsert.Id,
                beInsert.FinancingHeaderId,
                beInsert.FinancingLayoutId,
                beInsert.OrderNumber,
                (short)beInsert.EditItemType,
                TableGateway.ToDBString(beInsert.ItemName),
                TableGateway.ToDBString(beInsert.InsertPositionCode));

            // ビジネスエンティティを返す
            return beInsert;
        }
        #endregion

        #region 編集Delete
        /// <summary>
        /// 資金繰実績編集テーブルを削除します
        /// </summary>
        /// <param name="deleteId">削除対象</param>
        /// <returns>削除件数</returns>
        [TransactionSupport(TransactionMode.Supported)]
        [MethodExceptionAttribute(ExceptionVerbType.Delete)]
        public virtual int DeleteEdit(int deleteId)
        {
            // ゲートウエイ作成
            FinancingPatternGateway gateway = new FinancingPatternGateway("FinancingEdit");

            // 削除件数を返す
            return gateway.DeleteEdit(deleteId);
        }

        /// <summary>
        /// 資金繰実績編集テーブルを削除します
        /// </summary>
        /// <param name="deleteEdit">削除対象</param>
        /// <returns>削除件数</returns>
        [TransactionSupport(TransactionMode.Supported)]
        [MethodExceptionAttribute(ExceptionVerbType.Delete)]
        public virtual int DeleteEdit(BEFinancingEdit deleteEdit)
        {
            // Dereferences deleteEdit to get its Id, so a null argument throws
            // NullReferenceException before any database call; the return is the row count from
            // the int overload.
            return DeleteEdit(deleteEdit.Id);
        }
        #endregion
    }
}
