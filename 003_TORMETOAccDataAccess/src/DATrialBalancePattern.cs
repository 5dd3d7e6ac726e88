/*
 * Data access for trial balance pattern settings, kept in three tables: header, layout and edit.
 * Every public method opens its own TrialBalancePatternGateway (or Database) on one table, builds
 * SQL text with a WhereQueryBuilder that gathers both the WHERE clause and its parameters, runs
 * it, and maps each row into a business entity through a positional reader method. The class holds
 * no instance state beyond constant table names, so calls are independent and can come in any
 * order. Headers can be read, counted and updated, layouts only read, and edit rows read,
 * inserted, updated and deleted.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Text;

using TORMETO.BaseFramework;
using TORMETO.BaseFramework.DataAccess;
using TORMETO.BaseFramework.DB;
using TORMETO.Acc.BusinessEntity;

namespace TORMETO.Acc.DataAccess {
    /// <summary>
    /// 試算表パターン
    /// </summary>
    [ExceptionContext(DATrialBalancePattern.Info, DATrialBalancePattern.ErrCode), LoggingContext(), SessionContext()]
    internal class DATrialBalancePattern : ContextBoundObject {
        /// <summary>
        /// Error context label passed with ErrCode to the ExceptionContext attribute on the class,
        /// so failures raised here carry this class's identity.
        /// </summary>
        internal const string Info = "試算表パターン";
        internal const string ErrCode = "DATBP";

        /// <summary>
        /// 試算表設定ヘッダマスタのテーブル物理名
        /// </summary>
        private const string TrialBalanceHeader = "TrialBalanceHeader";

        /// <summary>
        /// 試算表設定レイアウトマスタのテーブル物理名
        /// </summary>
        private const string TrialBalanceLayout = "TrialBalanceLayout";

        /// <summary>
        /// Gives callers the layout table's physical name; the header and edit names stay private
        /// constants.
        /// </summary>
        public string PhysicalTableNameLayout
        {
            get { return TrialBalanceLayout; }
        }

        /// <summary>
        /// 試算表設定編集マスタのテーブル物理名
        /// </summary>
        private const string TrialBalanceEdit = "TrialBalanceEdit";

        public DATrialBalancePattern() : base() { }

        #region 試算表設定ヘッダマスタ

        /// <summary>
        /// reader で１行分のデータを返すオブジェクトに作り替える
        /// </summary>
        /// <param name="reader">DataReader</param>
        /// <returns>試算表設定ヘッダ</returns>
        protected static BETrialBalanceHeader CreateFromReaderHeader(IDataReader reader) {

            // Reads columns strictly by position, so the column order of the gateway's
            // SelectPhrase for the header table must match this sequence exactly: Id, Name,
            // ProductType, LayoutPattern, Pattern, Version, UpdateTime.
            BETrialBalanceHeader value = new BETrialBalanceHeader();
            int i = 0;
            value.Id = reader.GetInt32(i++);
            value.Name = TableGateway.FromDBString(reader, i++);
            // Small-integer columns are cast straight to enums, so a stored value outside the
            // enum's defined members still converts without error.
            value.ProductType = (NpcProductType)reader.GetInt16(i++);
            value.LayoutPattern = (AccLayoutPatternType)reader.GetInt16(i++);
            value.Pattern = reader.GetInt32(i++);
            value.Version = reader.GetInt32(i++);
            value.UpdateTime = TableGateway.FromDBDateTime(reader, i++);
            return value;
        }

        /// <summary>
        /// 抽出条件の反映
        /// </summary>
        /// <param name="whereQuery">Where句</param>
        /// <param name="beCondition">試算表設定ヘッダ取得条件</param>
        protected static void AppendWherePhraseHeader(WhereQueryBuilder whereQuery, BETrialBalancePatternCondition beCondition) {
            // A null condition adds no predicates, so every row matches.
            if (beCondition == null) return;
            // Each Append call receives both a single value and a collection along with an
            // operator, and the helper turns them into one predicate on the named column.
            WhereQueryBuilderHelper.Append(whereQuery, beCondition.IdOperator, "Id", beCondition.Id, beCondition.IdCollection);
            WhereQueryBuilderHelper.Append(whereQuery, beCondition.ProductTypeOperator, "ProductType", beCondition.ProductType, beCondition.ProductTypeCollection);
            WhereQueryBuilderHelper.Append(whereQuery, beCondition.LayoutPatternOperator, "LayoutPattern", beCondition.LayoutPattern, beCondition.LayoutPatternCollection);
            // The condition property is DataPattern, but the column it filters on is Pattern.
            WhereQueryBuilderHelper.Append(whereQuery, beCondition.DataPatternOperator, "Pattern", beCondition.DataPattern, beCondition.DataPatternCollection);
            WhereQueryBuilderHelper.Append(whereQuery, beCondition.VersionOperator, "Version", beCondition.Version, beCondition.VersionCollection);
        }

        /// <summary>
        /// 指定した条件の試算表設定ヘッダマスタ一覧
        /// </summary>
        /// <param name="beCondition">試算表設定ヘッダマスタ取得条件</param>
        /// <param name="withUpdlock">再抽出用のロック指定</param>
        /// <returns>一致する試算表設定ヘッダマスタ一覧</returns>
        [MethodExceptionAttribute(ExceptionVerbType.Get), TransactionSupport(TransactionMode.NotSupported)]
        public virtual List<BETrialBalanceHeader> SelectHeader(BETrialBalancePatternCondition beCondition, bool withUpdlock) {
            // Returns an empty list, never null, when no rows match.
            List<BETrialBalanceHeader> result = new List<BETrialBalanceHeader>();

            TrialBalancePatternGateway gw = new TrialBalancePatternGateway(TrialBalanceHeader);
            StringBuilder query = new StringBuilder();
            WhereQueryBuilder whereQuery = new WhereQueryBuilder(query);
            // The SQL Server lock hint is placed right after the select phrase and before the
            // WHERE clause, which is where that dialect puts table hints.
            query.Append(gw.SelectPhrase);
            if (withUpdlock) {
                // 取得行オブジェクトにロックをかける
                query.AppendFormat(" {0}", DatabaseFactory.GetLockHintForSqlServer(QueryLockHint.ForUpdate));
            }

            // WhereQueryBuilder shares the same StringBuilder, so predicates are appended after
            // the select phrase and any lock hint, and before ORDER BY.
            if (beCondition != null) {
                AppendWherePhraseHeader(whereQuery, beCondition);
            }

            // 並び順の設定を作る
            List<string> orderby = new List<string>();
            // With no condition, headers are sorted by Name; a condition's OrderBy value other
            // than Id or Name leaves the query unsorted.
            switch((beCondition != null) ? beCondition.OrderBy : BETrialBalancePatternCondition.OrderByType.Name) {
            case BETrialBalancePatternCondition.OrderByType.Id:
                orderby.AddRange(new[] {"Id"});
                break;
            case BETrialBalancePatternCondition.OrderByType.Name:
                orderby.AddRange(new[] {"Name"});
                break;
            default:
                break;
            }
            if (orderby.Count > 0) {
                // Direction defaults to ascending when there is no condition; OrderByDirection
                // true means ASC, false means DESC, and one direction applies to every sort
                // column.
                string ascdesc = (beCondition == null || beCondition.OrderByDirection) ? " ASC" : " DESC";
                // Example: OrderBy Name with OrderByDirection false gives " ORDER BY Name DESC".
                string orderBy = " ORDER BY " + string.Join(", ", orderby.ConvertAll<string>(s => s + ascdesc).ToArray());

                query.Append(orderBy);
            }

            // The PostgreSQL FOR UPDATE hint has to come after ORDER BY at the very end of the
            // statement. Both dialect hints are appended, and DatabaseFactory supplies the text
            // for each one.
            if (withUpdlock) {
                // 取得行オブジェクトにロックをかける
                query.AppendFormat(" {0}", DatabaseFactory.GetLockHintForPostgeSql(QueryLockHint.ForUpdate));
            }

            // Each select phrase, WHERE predicate and ORDER BY column is a fixed string in this
            // class; only condition values travel as parameters.
            IDataReader reader = gw.ExecuteReader(query, whereQuery.Parameters);
            try {
                // 抽出データ数分ループ
                while (reader.Read()) {
                    result.Add(CreateFromReaderHeader(reader));
                }
            } finally {
                // The finally block closes the reader even if mapping a row throws, so the
                // connection's reader is not left open.
                reader.Close();
            }
            return result;
        }

        /// <summary>
        /// 指定した条件の試算表設定ヘッダマスタ一覧
        /// </summary>
        /// <param name="beCondition">試算表設定ヘッダマスタ取得条件</param>
        /// <returns>一致する試算表設定ヘッダマスタ一覧</returns>
        [MethodExceptionAttribute(ExceptionVerbType.Get), TransactionSupport(TransactionMode.NotSupported)]
        public virtual List<BETrialBalanceHeader> SelectHeader(BETrialBalancePatternCondition beCondition) {
            // Convenience overload that reads without a row lock.
            return SelectHeader(beCondition, false);
        }

        /// <summary>
        /// 指定した条件の試算表設定ヘッダマスタの件数
        /// </summary>
        /// <param name="beCondition">試算表設定ヘッダマスタ取得条件</param>
        /// <returns>試算表設定ヘッダマスタの件数</returns>
        [MethodExceptionAttribute(ExceptionVerbType.Get), TransactionSupport(TransactionMode.NotSupported)]
        public virtual int SelectCount(BETrialBalancePatternCondition beCondition) {
            // Uses the same WHERE building as SelectHeader, so for any one condition the count
            // matches the length of SelectHeader's result.
            TrialBalancePatternGateway gw = new TrialBalancePatternGateway(TrialBalanceHeader);
            StringBuilder query = new StringBuilder();
            WhereQueryBuilder whereQuery = new WhereQueryBuilder(query);
            query.Append(gw.SelectCountPhrase);

            if (beCondition != null) {
                AppendWherePhraseHeader(whereQuery, beCondition);
            }

            // The scalar result is cast directly to int, so the gateway's count query must return
            // an Int32 value.
            return (int)gw.ExecuteScalar(query, whereQuery.Parameters);
        }

        /// <summary>
        /// 試算表設定ヘッダマスタの更新
        /// </summary>
        /// <param name="beUpdate">更新する試算表設定ヘッダマスタ</param>
        /// <param name="updatedCount">更新した行数</param>
        /// <returns>更新データ</returns>
        [MethodExceptionAttribute(ExceptionVerbType.Update), TransactionSupport(TransactionMode.NotSupported)]
        public virtual BETrialBalanceHeader UpdateHeader(BETrialBalanceHeader beUpdate, out int updatedCount) {
            TrialBalancePatternGateway gw = new TrialBalancePatternGateway(TrialBalanceHeader);
            // Stamps the entity in place with the local current time before writing, so the
            // caller's object also carries the new UpdateTime.
            beUpdate.UpdateTime = DateTime.Now;

            // Passes every header column, keyed by Id; updatedCount is whatever row count the
            // gateway reports, so 0 means no row had that Id.
            updatedCount = gw.UpdateHeader(
                beUpdate.Id,
                beUpdate.Name,
                beUpdate.ProductType,
                beUpdate.LayoutPattern,
                beUpdate.Pattern,
                beUpdate.Version,
                TableGateway.ToDBDateTime(beUpdate.UpdateTime));

            // Returns the same instance it received, not a fresh read from the database.
            return beUpdate;
        }

        /// <summary>
        /// 試算表設定ヘッダマスタの一括更新処理（更新日時のみ強制更新）
        /// </summary>
        /// <param name="beUpdates">更新対象</param>
        /// <param name="updatedCount">更新件数</param>
        /// <returns>更新後データ</returns>
        [MethodExceptionAttribute(ExceptionVerbType.Update), TransactionSupport(TransactionMode.NotSupported)]
        public virtual List<BETrialBalanceHeader> BatchUpdateHeaderUpdateTime(List<BETrialBalanceHeader> beUpdates, out int updatedCount) {
            // Null or empty input writes nothing, sets the count to 0 and returns a new empty list
            // rather than the argument.
            if (beUpdates == null || beUpdates.Count == 0) {
                updatedCount = 0;
                return new List<BETrialBalanceHeader>();
            }

            // WHERE句用パラメータデータ取得メソッドリスト
            var whereColumnDatas = new List<BatchCommandData<BETrialBalanceHeader>>() {
                new BatchCommandData<BETrialBalanceHeader>("Id", DbType.Int32, null, header => header.Id),
            };

            // UPDATE句用パラメータデータ取得メソッドリスト
            var updateColumnDatas = new List<BatchCommandData<BETrialBalanceHeader>>() {
                new BatchCommandData<BETrialBalanceHeader>(
                    "UpdateTime", DbType.DateTime, null, header => TableGateway.ToDBDateTime(header.UpdateTime)),
            };

            // Builds a batched UPDATE on the header table that sets only UpdateTime, matching rows
            // by Id. It writes each entity's existing UpdateTime value and does not assign a new
            // timestamp, so callers must set it beforehand.
            var batchUpdate = new BatchUpdateCommand<BETrialBalanceHeader>(
                TrialBalanceHeader, 
                10, 
                updateColumnDatas, 
                null, 
                whereColumnDatas);

            // updatedCount is the total the batch command reports across all items.
            updatedCount = batchUpdate.Execute(beUpdates);

            // Returns the input list itself; the entities are not changed here.
            return beUpdates;
        }

        #endregion

        #region 試算表設定レイアウトマスタ

        /// <summary>
        /// reader で１行分のデータを返すオブジェクトに作り替える
        /// </summary>
        /// <param name="reader">DataReader</param>
        /// <returns>試算表設定レイアウト</returns>
        protected static BETrialBalanceLayout CreateFromReaderLayout(IDataReader reader) {

            // Positional mapping of 21 layout columns; the gateway's SelectPhrase for the layout
            // table must list them in exactly this order.
            BETrialBalanceLayout value = new BETrialBalanceLayout();
            int i = 0;
            value.Id = reader.GetInt32(i++);
            value.TrialBalanceHeaderId = reader.GetInt32(i++);
            value.OrderNumber = reader.GetInt32(i++);
            value.NpcPaperType = (NpcPaperType)reader.GetInt16(i++);
            value.DisplayItemType = (DisplayItemType)reader.GetInt16(i++);
            value.Indent = (IndentCount)reader.GetInt16(i++);
            value.GroupCategory = (GroupCategory)reader.GetInt16(i++);
            // GroupType is the only column read as a 64-bit integer and is kept as a raw number,
            // not an enum.
            value.GroupType = reader.GetInt64(i++);
            value.DrCrMode = (DrCrMode)reader.GetInt16(i++);
            value.ItemCode = TableGateway.FromDBString(reader, i++);
            value.ItemName = TableGateway.FromDBString(reader, i++);
            value.ComponentRatioDivId = TableGateway.FromDBInt(reader, i++);
            value.ItemNamePrefixType = (LayoutItemNamePrefixType)reader.GetInt16(i++);
            value.ItemNameSuffix = TableGateway.FromDBString(reader, i++);
            value.CalculationOutputType = (CalculationOutputType)reader.GetInt16(i++);
            // Stored as a small integer: any nonzero value maps to true, and 0 maps to false.
            value.CalculationMoneyMode = reader.GetInt16(i++) != 0;
            value.ChangeKmkAttributeId = TableGateway.FromDBInt(reader, i++);
            value.ProductType = (NpcProductType)reader.GetInt16(i++);
            value.LayoutPattern = (AccLayoutPatternType)reader.GetInt16(i++);
            value.Version = reader.GetInt32(i++);
            value.UpdateTime = TableGateway.FromDBDateTime(reader, i++);
            return value;
        }

        /// <summary>
        /// 抽出条件の反映
        /// </summary>
        /// <param name="whereQuery">Where句</param>
        /// <param name="beCondition">試算表設定レイアウト、試算表設定編集取得条件</param>
        protected static void AppendWherePhraseLayout(WhereQueryBuilder whereQuery, BETrialBalanceLayoutAndEditCondition beCondition) {
            // Layout rows can be filtered only by Id, TrialBalanceHeaderId and PaperType; the
            // condition property NpcPaperType maps to the PaperType column.
            if (beCondition == null) return;
            WhereQueryBuilderHelper.Append(whereQuery, beCondition.IdOperator, "Id", beCondition.Id, beCondition.IdCollection);
            WhereQueryBuilderHelper.Append(whereQuery, beCondition.TrialBalanceHeaderIdOperator, "TrialBalanceHeaderId", beCondition.TrialBalanceHeaderId, beCondition.TrialBalanceHeaderIdCollection);
            WhereQueryBuilderHelper.Append(whereQuery, beCondition.PaperTypeOperator, "PaperType", beCondition.NpcPaperType, beCondition.NpcPaperTypeCollection);
        }

        /// <summary>
        /// 指定した条件の試算表の帳票種別の一覧
        /// </summary>
        /// <param name="beCondition">試算表設定レイアウト、試算表設定編集取得条件</param>
        /// <returns>試算表の帳票種別一覧</returns>
        [MethodExceptionAttribute(ExceptionVerbType.Get), TransactionSupport(TransactionMode.NotSupported)]
        public virtual List<NpcPaperType> SelectPaperType(BETrialBalanceLayoutAndEditCondition beCondition) {            StringBuilder query = new StringBuilder();

            // Builds its SQL by hand with the table name written in, instead of using the
            // gateway's select phrase, and returns each distinct paper type once.
            query.Append("SELECT DISTINCT PaperType FROM TrialBalanceLayout");
            WhereQueryBuilder whereQuery = new WhereQueryBuilder(query);
            // The header id is filtered by a single value only; the null collection means
            // TrialBalanceHeaderIdCollection is not applied here, unlike in
            // AppendWherePhraseLayout. Id filters on the condition are not applied either.
            WhereQueryBuilderHelper.Append(whereQuery, beCondition.TrialBalanceHeaderIdOperator, "TrialBalanceHeaderId", beCondition.TrialBalanceHeaderId, (List<int>)null);
            WhereQueryBuilderHelper.Append(whereQuery, beCondition.PaperTypeOperator, "PaperType", beCondition.NpcPaperType, beCondition.NpcPaperTypeCollection);

            List<NpcPaperType> result = new List<NpcPaperType>();

            TrialBalancePatternGateway gw = new TrialBalancePatternGateway(TrialBalanceLayout);
            // The using block disposes the reader once reading ends or an exception is thrown.
            using (IDataReader reader = gw.ExecuteReader(query, whereQuery.Parameters)) {
                // 抽出データ数分ループ
                while (reader.Read()) {
                    // Only the first column is read; the Int16 value is cast to the enum. No ORDER
                    // BY is added, so the order of the result is up to the database.
                    result.Add((NpcPaperType)reader.GetInt16(0));
                }
            }
            return result;
        }

        /// <summary>
        /// 指定した条件の試算表設定レイアウトの一覧
        /// </summary>
        /// <param name="beCondition">試算表設定レイアウト、試算表設定編集取得条件</param>
        /// <returns>試算表設定レイアウトの一覧</returns>
        [MethodExceptionAttribute(ExceptionVerbType.Get), TransactionSupport(TransactionMode.NotSupported)]
        public virtual List<BETrialBalanceLayout> SelectLayout(BETrialBalanceLayoutAndEditCondition beCondition) {

            List<BETrialBalanceLayout> result = new List<BETrialBalanceLayout>();

            TrialBalancePatternGateway gw = new TrialBalancePatternGateway(TrialBalanceLayout);
            StringBuilder query = new StringBuilder();
            WhereQueryBuilder whereQuery = new WhereQueryBuilder(query);
            query.Append(gw.SelectPhrase);

            if (beCondition != null) {
                AppendWherePhraseLayout(whereQuery, beCondition);
            }

            // 並び順の設定を作る
            List<string> orderby = new List<string>();
            // With no condition, layouts are sorted by OrderNumber; any OrderBy value other than
            // OrderNumber or Id leaves the query unsorted.
            switch((beCondition != null) ? beCondition.OrderBy : BETrialBalanceLayoutAndEditCondition.OrderByType.OrderNumber) {
            case BETrialBalanceLayoutAndEditCondition.OrderByType.OrderNumber:
                // Id breaks ties between rows sharing an OrderNumber, so their order is stable
                // from one read to the next. Example, descending: " ORDER BY OrderNumber DESC, Id
                // DESC".
                orderby.AddRange(new[] {"OrderNumber", "Id"});
                break;
            case BETrialBalanceLayoutAndEditCondition.OrderByType.Id:
                orderby.AddRange(new[] {"Id"});
                break;
            default:
                break;
            }
            if (orderby.Count > 0) {
                string ascdesc = (beCondition == null || beCondition.OrderByDirection) ? " ASC" : " DESC";
                string orderBy = " ORDER BY " + string.Join(", ", orderby.ConvertAll<string>(s => s + ascdesc).ToArray());

                query.Append(orderBy);
            }

            // Same read pattern as SelectHeader, without any lock hint.
            IDataReader reader = gw.ExecuteReader(query, whereQuery.Parameters);
            try {
                // 抽出データ数分ループ
                while (reader.Read()) {
                    result.Add(CreateFromReaderLayout(reader));
                }
            } finally {
                reader.Close();
            }
            return result;
        }

        #endregion

        #region 試算表設定編集マスタ

        /// <summary>
        /// reader で１行分のデータを返すオブジェクトに作り替える
        /// </summary>
        /// <param name="reader">DataReader</param>
        /// <returns>試算表設定編集</returns>
        protected static BETrialBalanceEdit CreateFromReaderEdit(IDataReader reader) {

            // Positional mapping of 10 edit columns; the gateway's SelectPhrase for the edit table
            // must list them in exactly this order.
            BETrialBalanceEdit value = new BETrialBalanceEdit();
            int i = 0;
            value.Id = reader.GetInt32(i++);
            value.TrialBalanceHeaderId = reader.GetInt32(i++);
            value.TrialBalanceLayoutId = TableGateway.FromDBInt(reader, i++);
            value.OrderNumber = reader.GetInt32(i++);
            value.NpcPaperType = (NpcPaperType)reader.GetInt16(i++);
            value.DisplayItemType = (DisplayItemType)reader.GetInt16(i++);
            value.ItemName = TableGateway.FromDBString(reader, i++);
            value.InsertPositionKmkId = TableGateway.FromDBInt(reader, i++);
            value.InsertPositionHojoId = TableGateway.FromDBInt(reader, i++);
            value.UpdateTime = TableGateway.FromDBDateTime(reader, i++);
            return value;
        }

        /// <summary>
        /// 抽出条件の反映
        /// </summary>
        /// <param name="whereQuery">Where句</param>
        /// <param name="beCondition">試算表設定レイアウト、試算表設定編集取得条件</param>
        protected static void AppendWherePhraseEdit(WhereQueryBuilder whereQuery, BETrialBalanceLayoutAndEditCondition beCondition) {
            // Uses the same three filters as AppendWherePhraseLayout, applied to the edit table's
            // columns of the same names.
            if (beCondition == null) return;
            WhereQueryBuilderHelper.Append(whereQuery, beCondition.IdOperator, "Id", beCondition.Id, beCondition.IdCollection);
            WhereQueryBuilderHelper.Append(whereQuery, beCondition.TrialBalanceHeaderIdOperator, "TrialBalanceHeaderId", beCondition.TrialBalanceHeaderId, beCondition.TrialBalanceHeaderIdCollection);
            WhereQueryBuilderHelper.Append(whereQuery, beCondition.PaperTypeOperator, "PaperType", beCondition.NpcPaperType, beCondition.NpcPaperTypeCollection);
        }

        /// <summary>
        /// 指定した条件の試算表設定編集の一覧
        /// </summary>
        /// <param name="beCondition">試算表設定レイアウト、試算表設定編集取得条件</param>
        /// <returns>試算表設定編集の一覧</returns>
        [MethodExceptionAttribute(ExceptionVerbType.Get), TransactionSupport(TransactionMode.NotSupported)]
        public virtual List<BETrialBalanceEdit> SelectEdit(BETrialBalanceLayoutAndEditCondition beCondition) {

            List<BETrialBalanceEdit> result = new List<BETrialBalanceEdit>();

            TrialBalancePatternGateway gw = new TrialBalancePatternGateway(TrialBalanceEdit);
            StringBuilder query = new StringBuilder();
            WhereQueryBuilder whereQuery = new WhereQueryBuilder(query);
            query.Append(gw.SelectPhrase);

            if (beCondition != null) {
                AppendWherePhraseEdit(whereQuery, beCondition);
            }

            // 並び順の設定を作る
            List<string> orderby = new List<string>();
            // Edit rows default to OrderNumber order like layouts, but without Id as a second key,
            // so rows sharing an OrderNumber have no set order among themselves.
            switch((beCondition != null) ? beCondition.OrderBy : BETrialBalanceLayoutAndEditCondition.OrderByType.OrderNumber) {
            case BETrialBalanceLayoutAndEditCondition.OrderByType.OrderNumber:
                orderby.AddRange(new[] {"OrderNumber"});
                break;
            case BETrialBalanceLayoutAndEditCondition.OrderByType.Id:
                orderby.AddRange(new[] {"Id"});
                break;
            default:
                break;
            }
            if (orderby.Count > 0) {
                string ascdesc = (beCondition == null || beCondition.OrderByDirection) ? " ASC" : " DESC";
                string orderBy = " ORDER BY " + string.Join(", ", orderby.ConvertAll<string>(s => s + ascdesc).ToArray());

                query.Append(orderBy);
            }

            IDataReader reader = gw.ExecuteReader(query, whereQuery.Parameters);
            try {
                // 抽出データ数分ループ
                while (reader.Read()) {
                    result.Add(CreateFromReaderEdit(reader));
                }
            } finally {
                reader.Close();
            }
            return result;
        }

        /// <summary>
        /// 試算表設定編集マスタの更新
        /// </summary>
        /// <param name="beUpdate">更新する試算表設定編集マスタ</param>
        /// <param name="updatedCount">更新した行数</param>
        /// <returns>更新データ</returns>
        [MethodExceptionAttribute(ExceptionVerbType.Update), TransactionSupport(TransactionMode.NotSupported)]
        public virtual BETrialBalanceEdit UpdateEdit(BETrialBalanceEdit beUpdate, out int updatedCount) {
            TrialBalancePatternGateway gw = new TrialBalancePatternGateway(TrialBalanceEdit);
            // Stamps the entity in place with the current time, as UpdateHeader does.
            beUpdate.UpdateTime = DateTime.Now;

            // Enum fields are cast to Int16 to match how the reader maps them back; the other
            // fields go through the TableGateway ToDB helpers before reaching the gateway.
            updatedCount = gw.UpdateEdit(
                beUpdate.Id,
                beUpdate.TrialBalanceHeaderId,
                TableGateway.ToDBInt(beUpdate.TrialBalanceLayoutId),
                beUpdate.OrderNumber,
                (Int16)beUpdate.NpcPaperType,
                (Int16)beUpdate.DisplayItemType,
                TableGateway.ToDBString(beUpdate.ItemName),
                TableGateway.ToDBInt(beUpdate.InsertPositionKmkId),
                TableGateway.ToDBInt(beUpdate.InsertPositionHojoId),
                TableGateway.ToDBDateTime(beUpdate.UpdateTime));

            return beUpdate;
        }

        /// <summary>
        /// 試算表設定編集マスタの登録
        /// </summary>
        /// <param name="beInsert">登録する試算表設定編集マスタ</param>
        /// <returns>通番を採番した登録データ</returns>
        [MethodExceptionAttribute(ExceptionVerbType.Insert), TransactionSupport(TransactionMode.NotSupported)]
        public virtual BETrialBalanceEdit InsertEdit(BETrialBalanceEdit beInsert) {
            TrialBalancePatternGateway gw = new TrialBalancePatternGateway(TrialBalanceEdit);

            // An Id of 0 means "not yet numbered", so a new Id is drawn from the generator keyed
            // by the edit table name. A nonzero Id is inserted as given, so a duplicate is left
            // for the database to reject.
            if (beInsert.Id == 0) {
                beInsert.Id = new DAIdGenerator().New(TrialBalanceEdit);
            }
            // UpdateTime is always set to now on insert, overwriting any value the caller
            // supplied.
            beInsert.UpdateTime = DateTime.Now;

            gw.InsertEdit(
                beInsert.Id,
                beInsert.TrialBalanceHeaderId,
                TableGateway.ToDBInt(beInsert.TrialBalanceLayoutId),
                beInsert.OrderNumber,
                (Int16)beInsert.NpcPaperType,
                (Int16)beInsert.DisplayItemType,
                TableGateway.ToDBString(beInsert.ItemName),
                TableGateway.ToDBInt(beInsert.InsertPositionKmkId),
                TableGateway.ToDBInt(beInsert.InsertPositionHojoId),
                TableGateway.ToDBDateTime(beInsert.UpdateTime));

            // Returns the caller's instance, now carrying the assigned Id and timestamp.
            return beInsert;
        }

        /// <summary>
        /// 全ての試算表設定編集を削除する
        /// </summary>
        /// <returns>処理レコード数</returns>
        [MethodExceptionAttribute(ExceptionVerbType.Delete), TransactionSupport(TransactionMode.NotSupported)]
        public virtual int DeleteEdit() {
            TrialBalancePatternGateway gw = new TrialBalancePatternGateway(TrialBalanceEdit);
            // The gateway's DeleteEdit overload with no argument; the method's summary describes
            // it as removing every edit row.
            return gw.DeleteEdit();
        }

        /// <summary>
        /// 指定した試算表設定編集の行を削除する
        /// </summary>
        /// <param name="editId">試算表設定編集ID</param>
        /// <returns>処理レコード数</returns>
        [MethodExceptionAttribute(ExceptionVerbType.Delete), TransactionSupport(TransactionMode.NotSupported)]
        public virtual int DeleteEditFromEditId(int editId) {
            TrialBalancePatternGateway gw = new TrialBalancePatternGateway(TrialBalanceEdit);
            // Uses the DeleteEdit overload that takes an Id; the return is the affected row count,
            // so 0 means no row had that Id.
            return gw.DeleteEdit(editId);
        }

        /// <summary>
        /// 試算表設定編集の一括削除
        /// </summary>
        /// <param name="entryItemType">入力項目の種別</param>
        /// <param name="idList">指定した科目ID/補助科目ID内のIDリスト</param>
        /// <returns>処理行数</returns>
        [MethodExceptionAttribute(ExceptionVerbType.Delete), TransactionSupport(TransactionMode.NotSupported)]
        public int BatchDeleteTrialBalanceEdit(EntryItemType entryItemType, List<int> idList) {
            StringBuilder deleteQuery = new StringBuilder();

            // Builds the DELETE by hand and runs it through Database, not a gateway; the WHERE
            // clause appended next limits which rows go.
            deleteQuery.AppendFormat("DELETE FROM {0} ", TrialBalanceEdit);
            WhereQueryBuilder whereQuery = new WhereQueryBuilder(deleteQuery);

            //Where句を作成する
            AppendWhereQuery_BatchDeleteTrialBalanceEdit(whereQuery, entryItemType, idList);

            Database db = new Database();
            // The builder's parameter array must be taken after the WHERE clause is complete,
            // because building it adds the parameters.
            int updateCount = db.ExecuteCommand(deleteQuery.ToString(), whereQuery.GetParameterArray());

            return updateCount;
        }

        /// <summary>
        /// 試算表設定編集一括削除SQL：WHEREクエリ生成
        /// </summary>
        /// <param name="whereQuery">Where句</param>
        /// <param name="entryItemType">入力項目の種別</param>
        /// <param name="idList">指定した科目ID/補助科目ID内のIDリスト</param>
        private void AppendWhereQuery_BatchDeleteTrialBalanceEdit(WhereQueryBuilder whereQuery, EntryItemType entryItemType, List<int> idList) {
            // Chooses which insert-position column the id list is matched against, based on the
            // kind of master item.
            string columnName = null;
            switch (entryItemType) {
            case EntryItemType.Kmk:    //科目
                columnName = "InsertPositionKmkId";
                break;
            case EntryItemType.Hojo:          //補助科目
            // All three levels of sub-account share one column, so their ids are matched against
            // the same InsertPositionHojoId values.
            case EntryItemType.HojoHojo:
            case EntryItemType.HojoHojoHojo:
                columnName = "InsertPositionHojoId";
                break;
            default:
                // Any other item type throws before SQL is built, so no DELETE is run.
                throw new TormetoArgumentException("想定していないマスター項目が指定されました。");
            }
            // Deletes edit rows whose chosen column is one of the ids in idList, using the
            // InIntegerArray operator.
            WhereQueryBuilderHelper.Append(whereQuery, WhereQueryOperator.InIntegerArray, columnName, 0, idList);
        }
        #endregion
    }
}
