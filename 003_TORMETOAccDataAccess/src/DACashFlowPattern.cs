/*
 * Reads and writes the CashFlowHeader, CashFlowLayout and CashFlowEdit tables, turning rows into
 * business entities and entities back into rows. Reads build one StringBuilder from the gateway's
 * select phrase, optional lock hints, a WhereQueryBuilder filter and an ORDER BY clause, then map
 * each reader row by column position in a CreateFromReader method. Single-row inserts fill a zero
 * Id from DAIdGenerator, and header and layout inserts also stamp UpdateTime, before calling the
 * gateway. Batch inserts call the generator once, sized to the number of zero-Id entities, and
 * hand its result with BatchInsertBlockCount to BatchInsertCommand. Each method creates its own
 * gateway, builder or Database, so calls share no state beyond the constants.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Text;

using TORMETO.Acc.BusinessEntity;
using TORMETO.BaseFramework;
using TORMETO.BaseFramework.DataAccess;
using TORMETO.BaseFramework.DB;

namespace TORMETO.Acc.DataAccess
{
    /// <summary>
    /// #[Excelを含んだキャッシュフロー詳細設定]
    /// キャッシュ・フローパターン テーブルアクセスクラスです。
    /// </summary>
    [
       ExceptionContext(Info, ErrCode, ServerLayerType.DataAccess),
       LoggingContext(),
       SessionContext(SessionMode.FullAuto)
    ]
    internal class DACashFlowPattern : ContextBoundObject
    {
        #region -- Constant Fields --

        /// <summary>
        /// Info and ErrCode are the values the ExceptionContext attribute on this class receives,
        /// so changing either changes what that attribute is given for every method here.
        /// </summary>
        internal const string Info = "キャッシュ・フローパターン";
        internal const string ErrCode = "DACFP";

        /// <summary>
        /// バッチインサートのブロック件数です。
        /// </summary>
        private const int BatchInsertBlockCount = 10;

        #endregion

        #region -- Constructor --

        /// <summary>
        /// コンストラクタです。
        /// </summary>
        public DACashFlowPattern() : base() { }

        #endregion

        #region -- Header --

        #region -- Change --

        /// <summary>
        /// キャッシュフローパターンを変更します。
        /// </summary>
        /// <param name="beHeader">キャッシュフローヘッダーの業務エンティティです。</param>
        /// <param name="updatedCount">更新件数を取得する戻り値です。</param>
        /// <returns>引数で渡された業務エンティティを返します。</returns>
        [
        MethodException(ExceptionVerbType.Update),
        TransactionSupport(TransactionMode.Required)
        ]
        public virtual BECashFlowHeader ChangePattern(BECashFlowHeader beHeader, out Int32 updatedCount)
        {
            // The UPDATE text is collected here. The caller's entity is changed in place: its
            // UpdateTime is overwritten with the local clock before the parameters are built, so
            // the returned object carries the value that was written.
            StringBuilder sb = new StringBuilder();

            // 更新日時を設定する
            beHeader.UpdateTime = DateTime.Now;

            // The where builder gets the same StringBuilder as the UPDATE text, and its Parameters
            // collection also holds the three SET parameters. One parameter array therefore feeds
            // the whole statement.
            WhereQueryBuilder whereQuery = new WhereQueryBuilder(sb);
            // Only Version, Pattern and UpdateTime are set; Name and LayoutPattern keep their
            // stored values. Each @ name here must match a parameter added below exactly, or the
            // command fails when it runs.
            sb.AppendFormat("UPDATE {0} SET Version = @Version, Pattern = @Pattern, UpdateTime = @UpdateTime", "CashFlowHeader");
            whereQuery.Parameters.Add(DatabaseFactory.CreateParameter("@Version", DbType.Int32, beHeader.Version));
            whereQuery.Parameters.Add(DatabaseFactory.CreateParameter("@Pattern", DbType.Int32, beHeader.Pattern));
            whereQuery.Parameters.Add(DatabaseFactory.CreateParameter("@UpdateTime", DbType.DateTime, beHeader.UpdateTime));
            // This limits the update to the row with the entity's Id. It comes after the SET text
            // because it writes into the same StringBuilder; moving it above the AppendFormat
            // would put the Id condition before SET.
            whereQuery.Append("Id", beHeader.Id);

            // パターン変更するSQL文を発行する
            Database database = new Database();
            // updatedCount is whatever ExecuteCommand reports. It is 0 when no row has the Id, and
            // this method raises no error of its own in that case.
            updatedCount = database.ExecuteCommand(sb.ToString(), whereQuery.GetParameterArray());

            // Returns the same instance that was passed in, now carrying the new UpdateTime.
            return beHeader;
        }
        #endregion -- Change --

        #region -- Batch Update --

        /// <summary>
        /// キャッシュフローヘッダーをバッチアップデートします。
        /// </summary>
        /// <param name="beCashFlowHeaderList">IDをKeyとしてKeyの更新をかけるキャッシュフローヘッダーの業務エンティティ</param>
        /// <param name="updateCount">更新件数を取得する参照です。</param>
        /// <returns>更新されたレコードに対応する業務エンティティのコレクションを返します。</returns>
        [
        MethodException(ExceptionVerbType.Update),
        TransactionSupport(TransactionMode.Required)
        ]
        public virtual List<BECashFlowHeader> BatchUpdateHeader(List<BECashFlowHeader> beCashFlowHeaderList, out int updateCount)
        {
            // A null or empty list exits at once with updateCount 0 and a new empty list rather
            // than the argument. A null input therefore gives back an empty list, not null.
            if (beCashFlowHeaderList == null || beCashFlowHeaderList.Count == 0)
            {
                updateCount = 0;
                return new List<BECashFlowHeader>();
            }

            // The time is taken once, so every row in this batch gets the same UpdateTime. The
            // selector below ignores its header argument, and unlike ChangePattern and
            // UpdateHeader the entities' own UpdateTime property is left unchanged.
            DateTime updateTime = DateTime.Now; // 今日の日時に更新する
            // These are the SET columns, each given as column name, DbType, size (null here) and a
            // selector that reads the value from an entity. Pattern and Version come from each
            // header, and UpdateTime comes from the captured time passed through ToDBDateTime.
            List<BatchCommandData<BECashFlowHeader>> extractorCollection = new List<BatchCommandData<BECashFlowHeader>>()
            {
                new BatchCommandData<BECashFlowHeader>("Pattern", DbType.Int32, null, header => header.Pattern),
                new BatchCommandData<BECashFlowHeader>("Version", DbType.Int32, null, header => header.Version),
                new BatchCommandData<BECashFlowHeader>("UpdateTime", DbType.DateTime, null, header => TableGateway.ToDBDateTime(updateTime)),
            };

            // Id is kept in a separate key list, so it is used to find the row and is not written
            // as a SET value.
            List<BatchCommandData<BECashFlowHeader>> keyExtractorCollection = new List<BatchCommandData<BECashFlowHeader>>()
            {
                new BatchCommandData<BECashFlowHeader>("Id", DbType.Int32, null, header => header.Id),
            };

            // The second argument is the list's own count, while the insert methods pass
            // BatchInsertBlockCount in the same position. The null sits where the insert commands
            // also receive null.
            BatchUpdateCommand<BECashFlowHeader> updateCommand = new BatchUpdateCommand<BECashFlowHeader>(
                "CashFlowHeader", beCashFlowHeaderList.Count, extractorCollection, null, keyExtractorCollection);

            // The count comes straight from the command's Execute and is not checked against the
            // list size.
            updateCount = updateCommand.Execute(beCashFlowHeaderList);
            // Returns the caller's list instance, not a copy.
            return beCashFlowHeaderList;
        }

        #endregion

        /// <summary>
        /// コネクションからキャッシュ・フローヘッダー テーブルの値を
        /// フィールドに設定し、業務エンティティを返します。
        /// </summary>
        /// <param name="reader">IDataReaderオブジェクト</param>
        /// <returns>キャッシュ・フローヘッダーの業務エンティティ</returns>
        protected static BECashFlowHeader CreateFromReaderHeader(IDataReader reader)
        {
            // The columns are read by position, so the order here must match the column order of
            // the gateway's SelectPhrase for CashFlowHeader. Adding or moving a column there means
            // updating these reads in step.
            BECashFlowHeader beCashFlowHeader = new BECashFlowHeader();

            // The index moves forward one per read: 0 Id, 1 Name, 2 LayoutPattern, 3 Pattern, 4
            // Version, 5 UpdateTime.
            Int32 index = 0;
            beCashFlowHeader.Id = reader.GetInt32(index++);
            beCashFlowHeader.Name = reader.FromDBString(index++);
            // LayoutPattern is read as a 16-bit value and cast to the enum. InsertHeader writes it
            // with the matching (Int16) cast.
            beCashFlowHeader.LayoutPattern = (AccLayoutPatternType)reader.GetInt16(index++);
            beCashFlowHeader.Pattern = reader.GetInt32(index++);
            beCashFlowHeader.Version = reader.GetInt32(index++);
            // UpdateTime is read through FromDBDateTime, the counterpart of the ToDBDateTime used
            // on insert and update.
            beCashFlowHeader.UpdateTime = reader.FromDBDateTime(index++);

            return beCashFlowHeader;
        }

        #region -- SELECT --

        /// <summary>
        /// キャッシュフローヘッダー情報を取得します。
        /// </summary>
        /// <param name="beCondition">検索条件の取得先参照です。</param>
        /// <param name="withUpdlock">更新ロック(UPDLOCK)をかける場合、true を指定します。</param>
        /// <returns>キャッシュフローヘッダー情報の、業務エンティティのコレクションを返します。</returns>
        [
        MethodException(ExceptionVerbType.Select),
        TransactionSupport(TransactionMode.Required)
        ]
        public virtual List<BECashFlowHeader> SelectHeader(BECashFlowPatternCondition beCondition, bool withUpdlock)
        {
            // 戻り値の準備
            List<BECashFlowHeader> beList = new List<BECashFlowHeader>();

            // 呼び出し先の定義
            CashFlowPatternGateway Proxy = new CashFlowPatternGateway("CashFlowHeader");

            #region -- Build Query --
            // The where builder wraps the same StringBuilder, so the filter it adds lands after
            // the select phrase and any SQL Server hint, and before the ORDER BY added later.
            StringBuilder selectQuery = new StringBuilder();
            WhereQueryBuilder whereQuery = new WhereQueryBuilder(selectQuery);

            // The statement starts from the gateway's select phrase for CashFlowHeader; nothing
            // else in this method names columns.
            selectQuery.Append(Proxy.SelectPhrase);
            if (withUpdlock)
            {
                // With withUpdlock, two lock-hint helpers are called at different positions. This
                // SQL Server hint follows the select phrase directly and precedes the WHERE
                // clause; the PostgreSQL hint is added at the very end.
                selectQuery.AppendFormat(" {0}", DatabaseFactory.GetLockHintForSqlServer(QueryLockHint.ForUpdate));
            }

            // A null condition skips the filter. AppendWherePhraseHeader also returns early on
            // null, so this check and that one guard the same case.
            if (beCondition != null)
            {
                AppendWherePhraseHeader(whereQuery, beCondition);
            }

            StringBuilder orderByQuery = new StringBuilder(); // オーダー句
            // With no condition the sort falls back to Name; otherwise the condition's OrderBy is
            // used as given.
            BECashFlowPatternCondition.OrderByType orderby = beCondition != null
                                                            ? beCondition.OrderBy
                                                            : BECashFlowPatternCondition.OrderByType.Name; // パターン名でソート
            // Only Id and Name produce an ORDER BY. Any other OrderBy value leaves the builder
            // empty, and rows come back in whatever order the database returns.
            switch (orderby)
            {
                case BECashFlowPatternCondition.OrderByType.Id:
                    orderByQuery.Append(" ORDER BY Id");
                    break;
                case BECashFlowPatternCondition.OrderByType.Name:
                    orderByQuery.Append(" ORDER BY Name");
                    break;
            }

            // The direction is added only when an ORDER BY was written, so no stray ASC or DESC
            // can appear on its own.
            if (orderByQuery.Length > 0)
            {
                // A null condition or OrderByDirection true gives ASC; false gives DESC. Example:
                // OrderBy Id with direction false produces " ORDER BY Id DESC", and a null
                // condition produces " ORDER BY Name ASC".
                orderByQuery.Append(beCondition == null || beCondition.OrderByDirection ? " ASC" : " DESC");
            }

            // The sort is appended after the where builder has written into the same
            // StringBuilder, so the clause order stays SELECT, WHERE, ORDER BY.
            selectQuery.Append(orderByQuery.ToString());

            if (withUpdlock)
            {
                // This PostgreSQL hint trails the whole statement, after ORDER BY, which is where
                // its clause has to go.
                selectQuery.AppendFormat(" {0}", DatabaseFactory.GetLockHintForPostgeSql(QueryLockHint.ForUpdate));
            }
            #endregion

            // 結果リストの準備
            using (IDataReader reader = Proxy.ExecuteReader(selectQuery, whereQuery.Parameters))
            {
                // Rows are mapped one by one in reader order. The using block disposes the reader
                // even if a mapping call throws part way through.
                while (reader.Read())
                {
                    beList.Add(CreateFromReaderHeader(reader));
                }
            }

            // With no matching rows the list is empty, never null.
            return beList;
        }

        /// <summary>
        /// キャッシュフローヘッダー情報を取得します。
        /// </summary>
        /// <param name="beCondition">検索条件の取得先参照です。</param>
        /// <returns>キャッシュフローヘッダー情報の、業務エンティティのコレクションを返します。</returns>
        [
        MethodException(ExceptionVerbType.Select),
        TransactionSupport(TransactionMode.Required)
        ]
        public virtual List<BECashFlowHeader> SelectHeader(BECashFlowPatternCondition beCondition)
        {
            // Passes false, so neither lock hint is added.
            return SelectHeader(beCondition, false);
        }

        /// <summary>
        /// 指定されたキャンレコード数を取得します。
        /// </summary>
        /// <param name="beCondition">検索条件の取得先参照です。</param>
        /// <returns>検索条件に合致した件数が返されます。</returns>
        [
        MethodException(ExceptionVerbType.Select),
        TransactionSupport(TransactionMode.Required)
        ]
        public virtual int SelectCount(BECashFlowPatternCondition beCondition)
        {
            // 呼び出し先の定義
            CashFlowPatternGateway Proxy = new CashFlowPatternGateway("CashFlowHeader");

            #region -- Build Query --
            StringBuilder selectQuery = new StringBuilder();
            WhereQueryBuilder whereQuery = new WhereQueryBuilder(selectQuery);

            // The count phrase starts the statement; no ORDER BY or lock hint follows it.
            selectQuery.Append(Proxy.SelectCountPhrase);

            // Called without a null check. AppendWherePhraseHeader returns early on null, so a
            // null condition adds no filter to the count.
            AppendWherePhraseHeader(whereQuery, beCondition);
            #endregion

            // レコード数の取得
            return (int)Proxy.ExecuteScalar(selectQuery, whereQuery.Parameters);
        }

        #endregion -- SELECT --

        #region -- INSERT --

        /// <summary>
        /// キャッシュフローヘッダー情報を登録します。
        /// </summary>
        /// <param name="beInsert">キャッシュフローヘッダーの業務エンティティです。</param>
        /// <returns>更新したレコードに対応する業務エンティティを返します。</returns>
        /// <remarks>
        /// 引数として指定した業務エンティティの Id 値が 0 だった場合は、自動的に登録対象レコードの
        /// Id 値を設定します。その他の値であった場合は以降以下のように処理されます。
        /// 指定された Id 値のレコードがない場合：エラーとする。
        /// </remarks>
        [
        MethodException(ExceptionVerbType.Create),
        TransactionSupport(TransactionMode.Required)
        ]
        public virtual BECashFlowHeader InsertHeader(BECashFlowHeader beInsert)
        {
            // 呼び出し先の定義
            CashFlowPatternGateway Proxy = new CashFlowPatternGateway("CashFlowHeader");

            #region -- 業務エンティティのプロパティを修正する --
            // Idが 0 だった場合は自動採番を行う
            if (beInsert.Id == 0)
            {
                // An Id is requested only when the entity's Id is 0. A nonzero Id is inserted as
                // given, and the entity keeps the Id that was used.
                beInsert.Id = new DAIdGenerator().New("CashFlowHeader");
            }

            // 更新日時を設定する
            beInsert.UpdateTime = DateTime.Now;
            #endregion

            #region -- Execute INSERT SQL --
            // Values are passed by position, so their order must match the gateway's InsertHeader
            // parameters. LayoutPattern is narrowed to Int16 and UpdateTime goes through
            // ToDBDateTime.
            Proxy.InsertHeader(beInsert.Id
                         , beInsert.Name
                         , (Int16)beInsert.LayoutPattern
                         , beInsert.Pattern
                         , beInsert.Version
                         , TableGateway.ToDBDateTime(beInsert.UpdateTime));
            #endregion

            // Returns the caller's instance with its Id and UpdateTime now filled in.
            return beInsert;
        }

        /// <summary>
        /// キャッシュフローヘッダー情報をバッチ登録します。
        /// </summary>
        /// <param name="beInsertList">キャッシュフローヘッダーの業務エンティティのコレクションです。</param>
        /// <param name="insertedCount">挿入件数が取得される参照です。</param>
        /// <returns>挿入したレコードに対応する業務エンティティのコレクションを返します。</returns>
        [
        MethodException(ExceptionVerbType.Create),
        TransactionSupport(TransactionMode.Required)
        ]
        public virtual List<BECashFlowHeader> BatchInsertHeader(List<BECashFlowHeader> beInsertList, out int insertedCount)
        {
            // insertedCount is assigned before the early return, so the out parameter has a value
            // on every path.
            insertedCount = 0;

            // A null or empty list returns a new empty list before the ID generator is called, so
            // no IDs are requested for nothing.
            if (beInsertList == null || beInsertList.Count == 0)
            {
                return new List<BECashFlowHeader>();
            }

            // フィールド値を抜き出すための配列
            List<BatchCommandData<BECashFlowHeader>> extractorCollection = new List<BatchCommandData<BECashFlowHeader>>()
            {
                new BatchCommandData<BECashFlowHeader>("Id", DbType.Int32, null, cashFlowHeader => cashFlowHeader.Id),
                new BatchCommandData<BECashFlowHeader>("Name", DbType.String, 40, cashFlowHeader => cashFlowHeader.Name),
                new BatchCommandData<BECashFlowHeader>("LayoutPattern", DbType.Int16, null, cashFlowHeader => (Int16)cashFlowHeader.LayoutPattern),
                new BatchCommandData<BECashFlowHeader>("Pattern", DbType.Int32, null, cashFlowHeader => cashFlowHeader.Pattern),
                new BatchCommandData<BECashFlowHeader>("Version", DbType.Int32, null, cashFlowHeader => cashFlowHeader.Version),
                new BatchCommandData<BECashFlowHeader>("UpdateTime", DbType.DateTime, null, cashFlowHeader => TableGateway.ToDBDateTime(cashFlowHeader.UpdateTime)),
            };

            // ID設定のみ行われていない(ID値0)の対象レコード数
            int idCount = beInsertList.Count(target => target.Id == 0);

            // 一度に取得するIDの数を、Idが設定されていないレコード総数分だけ取得する(引数idCountに値が渡ってくる)
            int generatedId = new DAIdGenerator().New("CashFlowHeader", idCount);

            // バッチインサート用のクラスを初期化
            BatchInsertCommand<BECashFlowHeader> batchInster = new BatchInsertCommand<BECashFlowHeader>("CashFlowHeader", BatchInsertBlockCount, extractorCollection, null, generatedId);

            // バッチインサート
            insertedCount = batchInster.Execute(beInsertList);

            // Returns the caller's list. Before Execute, idCount counts the entities whose Id is 0
            // (for example 3 of 5), the generator is called once with that count, and its single
            // int result goes to BatchInsertCommand along with the block count of 10. Name is
            // bound as a string of size 40.
            return beInsertList;
        }

        #endregion -- INSERT --

        #region -- UPDATE --

        /// <summary>
        /// キャッシュフローヘッダー情報を更新します。
        /// </summary>
        /// <param name="beUpdate">キャッシュフローヘッダーの業務エンティティです。</param>
        /// <param name="updatedCount">更新件数を取得する戻り値です。</param>
        /// <returns>引数で渡された業務エンティティを返します。</returns>
        /// <remarks>
        /// 引数として指定する業務エンティティはIdの値が設定されている必要があります。
        /// 更新対象レコードがない場合は何もしません。
        /// </remarks>
        [
        MethodException(ExceptionVerbType.Update),
        TransactionSupport(TransactionMode.Required)
        ]
        public virtual BECashFlowHeader UpdateHeader(BECashFlowHeader beUpdate, out int updatedCount)
        {
            // 呼び出し先の定義
            CashFlowPatternGateway Proxy = new CashFlowPatternGateway("CashFlowHeader");

            // 更新日時を設定する
            beUpdate.UpdateTime = DateTime.Now;

            // Every column except Id is written, with Id passed first. LayoutPattern is narrowed
            // to Int16 and UpdateTime goes through ToDBDateTime after being refreshed on the
            // entity above. updatedCount is the gateway's result, 0 when no row matches.
            updatedCount = Proxy.UpdateHeader(beUpdate.Id
                                        , beUpdate.Name
                                        , (Int16)beUpdate.LayoutPattern
                                        , beUpdate.Pattern
                                        , beUpdate.Version
                                        , TableGateway.ToDBDateTime(beUpdate.UpdateTime));

            // Returns the same instance, with the refreshed UpdateTime.
            return beUpdate;
        }

        #endregion -- UPDATE --

        #region -- SELECT Private Method --

        /// <summary>
        /// コネクションからキャッシュ・フローレイアウト テーブルの値を
        /// フィールドに設定し、業務エンティティを返します。
        /// </summary>
        /// <param name="reader">IDataReaderオブジェクト</param>
        /// <returns>キャッシュ・フローレイアウトの業務エンティティ</returns>
        protected static BECashFlowLayout CreateFromReaderLayout(IDataReader reader)
        {
            // The sixteen columns are read by position and must follow the column order of the
            // CashFlowLayout select phrase exactly.
            BECashFlowLayout beCashFlowLayout = new BECashFlowLayout();
            Int32 index = 0;

            // Index order: 0 Id, 1 CashFlowHeaderId, 2 OrderNumber, 3 AttributeType, then the enum
            // and text columns through UpdateTime at 15.
            beCashFlowLayout.Id = reader.GetInt32(index++);
            beCashFlowLayout.CashFlowHeaderId = reader.GetInt32(index++);
            beCashFlowLayout.OrderNumber = reader.GetInt32(index++);
            // AttributeType is read as Int32 while most enum columns are Int16. InsertLayout
            // writes it with an (int) cast to match.
            beCashFlowLayout.AttributeType = (CfAttributeType)reader.GetInt32(index++);
            beCashFlowLayout.PaperType = (CfPaperType)reader.GetInt16(index++);
            beCashFlowLayout.GroupCategory = (GroupCategory)reader.GetInt16(index++);
            // GroupType is the only 64-bit column, and the batch insert binds it as DbType.Int64.
            beCashFlowLayout.GroupType = reader.GetInt64(index++);
            beCashFlowLayout.DrCrMode = (DrCrMode)reader.GetInt16(index++);
            beCashFlowLayout.DisplayItemType = (FundsDisplayItemType)reader.GetInt16(index++);
            beCashFlowLayout.ItemName = reader.FromDBString(index++);
            beCashFlowLayout.Indent = (IndentCount)reader.GetInt16(index++);
            // LayoutPattern appears here as in the header table and is read the same way, as Int16
            // cast to the enum.
            beCashFlowLayout.LayoutPattern = (AccLayoutPatternType)reader.GetInt16(index++);
            beCashFlowLayout.FollowKmkDrCrMode = (CfCalcDrCrMode)reader.GetInt16(index++);
            beCashFlowLayout.Pattern = reader.GetInt32(index++);
            beCashFlowLayout.Version = reader.GetInt32(index++);
            beCashFlowLayout.UpdateTime = reader.FromDBDateTime(index++);

            return beCashFlowLayout;
        }

        #endregion

        #region -- Query Builder --

        /// <summary>
        /// WHERE句を追加します。
        /// </summary>
        /// <param name="whereQuery">WhereQueryBuilderを設定します。</param>
        /// <param name="beCondition">検索条件の取得先参照です。</param>
        protected static void AppendWherePhraseHeader(WhereQueryBuilder whereQuery, BECashFlowPatternCondition beCondition)
        {
            #region -- Build Query --
            // A null condition adds nothing. Otherwise three filters are passed to the helper,
            // which receives each operator together with both the single value and the collection.
            if (beCondition == null)
            {
                return;
            }

            // Id
            WhereQueryBuilderHelper.Append(whereQuery, beCondition.IdOperator, "Id", beCondition.Id, beCondition.IdCollection);

            // レイアウトパターン
            WhereQueryBuilderHelper.Append(whereQuery, beCondition.LayoutPatternOperator, "LayoutPattern", (Int16)beCondition.LayoutPattern, beCondition.LayoutPatternCollection.Cast<Int16>().ToList());

            // データパターン
            WhereQueryBuilderHelper.Append(whereQuery, beCondition.DataPatternOperator, "Pattern", beCondition.DataPattern, beCondition.DataPatternCollection);
            #endregion
        }

        /// <summary>
        /// WHERE句を追加します。
        /// </summary>
        /// <param name="whereQuery">WhereQueryBuilderを設定します。</param>
        /// <param name="beCondition">検索条件の取得先参照です。</param>
        protected static void AppendWherePhraseLayout(WhereQueryBuilder whereQuery, BECashFlowLayoutAndEditCondition beCondition)
        {
            #region -- Build Query --
            // A null condition adds nothing. Layout rows can be filtered by their own Id and by
            // the header they belong to.
            if (beCondition == null)
            {
                return;
            }

            // Id
            WhereQueryBuilderHelper.Append(whereQuery, beCondition.IdOperator, "Id", beCondition.Id, beCondition.IdCollection);

            // キャッシュフローヘッダー Id
            WhereQueryBuilderHelper.Append(whereQuery, beCondition.CashFlowHeaderIdOperator, "CashFlowHeaderId", beCondition.CashFlowHeaderId, beCondition.CashFlowHeaderIdCollection);
            #endregion
        }

        #endregion -- Query Builder --

        #region -- SELECT --

        /// <summary>
        /// キャッシュフローレイアウト情報を取得します。
        /// </summary>
        /// <param name="beCondition">検索条件の取得先参照です。</param>
        /// <param name="withUpdlock">更新ロック(UPDLOCK)をかける場合、true を指定します。</param>
        /// <returns>キャッシュフローレイアウト情報の、業務エンティティのコレクションを返します。</returns>
        [
        MethodException(ExceptionVerbType.Select),
        TransactionSupport(TransactionMode.Required)
        ]
        public virtual List<BECashFlowLayout> SelectLayout(BECashFlowLayoutAndEditCondition beCondition, bool withUpdlock)
        {
            // 戻り値の準備
            List<BECashFlowLayout> beList = new List<BECashFlowLayout>();

            // 呼び出し先の定義
            CashFlowPatternGateway Proxy = new CashFlowPatternGateway("CashFlowLayout");

            #region -- Build Query --
            // The where builder shares this StringBuilder, so its filter is written between the
            // select phrase (plus the SQL Server hint) and the ORDER BY.
            StringBuilder selectQuery = new StringBuilder();
            WhereQueryBuilder whereQuery = new WhereQueryBuilder(selectQuery);

            // The select phrase comes from the gateway made for CashFlowLayout, and
            // CreateFromReaderLayout depends on its column order.
            selectQuery.Append(Proxy.SelectPhrase);
            if (withUpdlock)
            {
                // As in SelectHeader, this SQL Server hint goes directly after the select phrase,
                // and the PostgreSQL hint goes at the end.
                selectQuery.AppendFormat(" {0}", DatabaseFactory.GetLockHintForSqlServer(QueryLockHint.ForUpdate));
            }

            // A null condition skips the filter; AppendWherePhraseLayout would also return early
            // on null.
            if (beCondition != null)
            {
                AppendWherePhraseLayout(whereQuery, beCondition);
            }

            List<string> orderByQuery = new List<string>(); // オーダー句
            // With no condition the sort falls back to OrderNumber.
            BECashFlowLayoutAndEditCondition.OrderByType orderby = beCondition != null
                                                                   ? beCondition.OrderBy
                                                                   : BECashFlowLayoutAndEditCondition.OrderByType.OrderNumber;

            // OrderNumber sorts by OrderNumber and then Id, so rows with equal OrderNumber come
            // back in a fixed order. Any other OrderBy value adds no ORDER BY.
            if (orderby == BECashFlowLayoutAndEditCondition.OrderByType.OrderNumber)
            {
                orderByQuery.Add("OrderNumber");
                orderByQuery.Add("Id");
            }

            // The clause is written only when at least one sort column was chosen.
            if (orderByQuery.Count > 0)
            {
                // オーダー句
                string ascdesc = beCondition == null || beCondition.OrderByDirection ? " ASC" : " DESC";
                // The direction is added to each key, not just the last one. Example: direction
                // false gives " ORDER BY OrderNumber DESC, Id DESC"; a null condition gives "
                // ORDER BY OrderNumber ASC, Id ASC".
                string orderSql = " ORDER BY " + string.Join(", ", orderByQuery.ConvertAll(s => s + ascdesc).ToArray());
                selectQuery.Append(orderSql);
            }

            // The PostgreSQL hint is appended last, after ORDER BY.
            if (withUpdlock)
            {
                selectQuery.AppendFormat(" {0}", DatabaseFactory.GetLockHintForPostgeSql(QueryLockHint.ForUpdate));
            }
            #endregion

            // 結果リストの準備
            using (IDataReader reader = Proxy.ExecuteReader(selectQuery, whereQuery.Parameters))
            {
                // Rows are mapped in reader order, and the reader is disposed when the using block
                // ends, even on an exception.
                while (reader.Read())
                {
                    beList.Add(CreateFromReaderLayout(reader));
                }
            }

            return beList;
        }

        /// <summary>
        /// キャッシュフローレイアウト情報を取得します。
        /// </summary>
        /// <param name="beCondition">検索条件の取得先参照です。</param>
        /// <returns>キャッシュフローレイアウト情報の、業務エンティティのコレクションを返します。</returns>
        [
        MethodException(ExceptionVerbType.Select),
        TransactionSupport(TransactionMode.Required)
        ]
        public virtual List<BECashFlowLayout> SelectLayout(BECashFlowLayoutAndEditCondition beCondition)
        {
            // Passes false, so no lock hints are added.
            return SelectLayout(beCondition, false);
        }

        #endregion -- SELECT --

        #region -- INSERT --

        /// <summary>
        /// キャッシュフローレイアウト情報を登録します。
        /// </summary>
        /// <param name="beInsert">キャッシュフローレイアウトの業務エンティティです。</param>
        /// <returns>更新したレコードに対応する業務エンティティを返します。</returns>
        /// <remarks>
        /// 引数として指定した業務エンティティの Id 値が 0 だった場合は、自動的に登録対象レコードの
        /// Id 値を設定します。その他の値であった場合は以降以下のように処理されます。
        /// 指定された Id 値のレコードがない場合：エラーとする。
        /// </remarks>
        [
        MethodException(ExceptionVerbType.Create),
        TransactionSupport(TransactionMode.Required)
        ]
        public virtual BECashFlowLayout InsertLayout(BECashFlowLayout beInsert)
        {
            // 呼び出し先の定義
            CashFlowPatternGateway Proxy = new CashFlowPatternGateway("CashFlowLayout");

            #region -- 業務エンティティのプロパティを修正する --
            // Idが 0 だった場合は自動採番を行う
            if (beInsert.Id == 0)
            {
                // An Id is requested only for a zero Id; a caller-set Id is used as given.
                beInsert.Id = new DAIdGenerator().New("CashFlowLayout");
            }

            // 更新日時を設定する
            beInsert.UpdateTime = DateTime.Now;
            #endregion

            #region -- Execute INSERT SQL --
            // Sixteen values in the gateway's parameter order. The enums are narrowed to Int16,
            // except AttributeType, which is passed as int. ItemName goes through ToDBString and
            // UpdateTime through ToDBDateTime.
            Proxy.InsertLayout(
                      beInsert.Id
                    , beInsert.CashFlowHeaderId
                    , beInsert.OrderNumber
                    , (int)beInsert.AttributeType
                    , (Int16)beInsert.PaperType
                    , (Int16)beInsert.GroupCategory
                    , beInsert.GroupType
                    , (Int16)beInsert.DrCrMode
                    , (Int16)beInsert.DisplayItemType
                    , TableGateway.ToDBString(beInsert.ItemName)
                    , (Int16)beInsert.Indent
                    , (Int16)beInsert.LayoutPattern
                    , (Int16)beInsert.FollowKmkDrCrMode
                    , beInsert.Pattern
                    , beInsert.Version
                    , TableGateway.ToDBDateTime(beInsert.UpdateTime)
                );
            #endregion

            // Returns the caller's instance with its Id and UpdateTime filled in.
            return beInsert;
        }

        /// <summary>
        /// キャッシュフローレイアウトをバッチ登録します。
        /// </summary>
        /// <param name="beInsertList">キャッシュフローレイアウト付情報の業務エンティティのコレクションです。</param>
        /// <param name="insertedCount">挿入件数が取得される参照です。</param>
        /// <returns>挿入したレコードに対応する業務エンティティのコレクションを返します。</returns>
        [
        MethodException(ExceptionVerbType.Create),
        TransactionSupport(TransactionMode.Required)
        ]
        public virtual List<BECashFlowLayout> BatchInsertLayout(List<BECashFlowLayout> beInsertList, out int insertedCount)
        {
            // Set first so the out parameter is assigned even on the early return.
            insertedCount = 0;

            // A null or empty list returns a new empty list without calling the ID generator.
            if (beInsertList == null || beInsertList.Count == 0)
            {
                return new List<BECashFlowLayout>();
            }

            // フィールド値を抜き出すための配列
            List<BatchCommandData<BECashFlowLayout>> extractorCollection = new List<BatchCommandData<BECashFlowLayout>>()
            {
                new BatchCommandData<BECashFlowLayout>("Id", DbType.Int32, null, layout => layout.Id),
                new BatchCommandData<BECashFlowLayout>("CashFlowHeaderId", DbType.Int32, null, layout => layout.CashFlowHeaderId),
                new BatchCommandData<BECashFlowLayout>("OrderNumber", DbType.Int32, null, layout => layout.OrderNumber),
                new BatchCommandData<BECashFlowLayout>("AttributeType", DbType.Int32, null, layout => layout.AttributeType),
                new BatchCommandData<BECashFlowLayout>("PaperType", DbType.Int16, null, layout => (Int16)layout.PaperType),
                new BatchCommandData<BECashFlowLayout>("GroupCategory", DbType.Int16, null, layout => (Int16)layout.GroupCategory),
                new BatchCommandData<BECashFlowLayout>("GroupType", DbType.Int64, null, layout => layout.GroupType),
                new BatchCommandData<BECashFlowLayout>("DrCrMode", DbType.Int16, null, layout => (Int16)layout.DrCrMode),
                new BatchCommandData<BECashFlowLayout>("DisplayItemType", DbType.Int16, null, layout => layout.DisplayItemType),
                new BatchCommandData<BECashFlowLayout>("ItemName", DbType.String, 40, layout => TableGateway.ToDBString(layout.ItemName)),
                new BatchCommandData<BECashFlowLayout>("Indent", DbType.Int16, null, layout => layout.Indent),
                new BatchCommandData<BECashFlowLayout>("LayoutPattern", DbType.Int16, null, layout => (Int16)layout.LayoutPattern),
                new BatchCommandData<BECashFlowLayout>("FollowKmkDrCrMode", DbType.Int16, null, layout => (Int16)layout.FollowKmkDrCrMode),
                new BatchCommandData<BECashFlowLayout>("Pattern", DbType.Int32, null, layout => layout.Pattern),
                new BatchCommandData<BECashFlowLayout>("Version", DbType.Int32, null, layout => layout.Version),
                new BatchCommandData<BECashFlowLayout>("UpdateTime", DbType.DateTime, null, layout => TableGateway.ToDBDateTime(layout.UpdateTime)),
            };

            // ID設定のみ行われていない(ID値0)の対象レコード数
            int idCount = beInsertList.Count(target => target.Id == 0);

            // 一度に取得するIDの数を、Idが設定されていないレコード総数分だけ取得する(引数idCountに値が渡ってくる)
            int generatedId = new DAIdGenerator().New("CashFlowLayout", idCount);

            // バッチインサート用のクラスを初期化
            BatchInsertCommand<BECashFlowLayout> batchInster = new BatchInsertCommand<BECashFlowLayout>("CashFlowLayout", BatchInsertBlockCount, extractorCollection, null, generatedId);

            // バッチインサート
            insertedCount = batchInster.Execute(beInsertList);

            // Returns the caller's list. As with headers, the generator is called once with the
            // count of zero-Id layouts, and its result goes to BatchInsertCommand with the block
            // count of 10. ItemName is bound as a 40-character string through ToDBString.
            return beInsertList;
        }

        #endregion -- INSERT --

        #region -- DELETE --

        /// <summary>
        /// キャッシュフローレイアウト情報を削除します。
        /// </summary>
        /// <returns>削除されたレコード数を返します。</returns>
        [
        MethodException(ExceptionVerbType.Delete),
        TransactionSupport(TransactionMode.Required)
        ]
        public virtual int BatchEraseLayout()
        {
            // 呼び出し先の定義
            CashFlowPatternGateway Proxy = new CashFlowPatternGateway();
            // The gateway is made without a table name, and the delete passes no filter, so which
            // rows go is decided entirely by the gateway's DeleteCashFlowLayout.
            return Proxy.DeleteCashFlowLayout();
        }

        #endregion -- DELETE --

        #region -- UPDATE VERSION --

        /// <summary>
        /// キャッシュフローレイアウトのバージョンを更新します。
        /// </summary>
        /// <param name="newVersion">新しいバージョン</param>
        /// <returns>更新されたレコード数を返します。</returns>
        [
        MethodException(ExceptionVerbType.Update),
        TransactionSupport(TransactionMode.Required)
        ]
        public virtual int UpdateLayoutVersion(string newVersion)
        {
            // The UPDATE text and its single parameter are built in one StringBuilder shared with
            // a where builder, but no where condition is ever appended.
            StringBuilder sb = new StringBuilder();
            WhereQueryBuilder whereQuery = new WhereQueryBuilder(sb);
            // There is no WHERE clause, so Version is set on every row of CashFlowLayout at once.
            sb.AppendFormat("UPDATE {0} SET Version = @Version", "CashFlowLayout");
            // int.Parse runs before any SQL is sent. Input "3" binds 3, null throws
            // ArgumentNullException, non-numeric text throws FormatException, and a value outside
            // Int32 range throws OverflowException.
            whereQuery.Parameters.Add(DatabaseFactory.CreateParameter("@Version", DbType.Int32, int.Parse(newVersion)));
            // Returns the number of rows ExecuteCommand reports, which is every layout row the
            // statement touched.
            return new Database().ExecuteCommand(sb.ToString(), whereQuery.GetParameterArray());
        }

        #endregion -- UPDATE VERSION --

        #endregion -- Layout --

        #region -- Edit --

        #region -- SELECT Private Method --

        /// <summary>
        /// コネクションからキャッシュ・フロー編集 テーブルの値を
        /// フィールドに設定し、業務エンティティを返します。
        /// </summary>
        /// <param name="reader">IDataReaderオブジェクト</param>
        /// <returns>キャッシュ・フロー編集の業務エンティティ</returns>
        protected static BECashFlowEdit CreateFromReaderEdit(IDataReader reader)
        {
            // The eight columns are read by position and must match the CashFlowEdit select phrase
            // order.
            BECashFlowEdit beCashFlowEdit = new BECashFlowEdit();

            Int32 index = 0;
            // Index order: 0 Id, 1 CashFlowHeaderId, 2 CashFlowLayoutId, 3 OrderNumber, 4
            // EditItemType, 5 ItemName, 6 and 7 the two insert-position Ids.
            beCashFlowEdit.Id = reader.GetInt32(index++);
            beCashFlowEdit.CashFlowHeaderId = reader.GetInt32(index++);
            beCashFlowEdit.CashFlowLayoutId = reader.GetInt32(index++);
            beCashFlowEdit.OrderNumber = reader.GetInt32(index++);
            beCashFlowEdit.EditItemType = (CfEditItemType)reader.GetInt16(index++);
            beCashFlowEdit.ItemName = reader.FromDBString(index++);
            // The two insert-position Ids are read through FromDBInt, while InsertEdit and
            // UpdateEdit write them through ToDBInt. Those two columns are the ones the
            // master-item batch delete filters on.
            beCashFlowEdit.InsertPositionKmkId = reader.FromDBInt(index++);
            beCashFlowEdit.InsertPositionHojoId = reader.FromDBInt(index++);

            return beCashFlowEdit;
        }

        #endregion

        #region -- Query Builder --

        /// <summary>
        /// WHERE句を追加します。
        /// </summary>
        /// <param name="whereQuery">WhereQueryBuilderを設定します。</param>
        /// <param name="beCondition">検索条件の取得先参照です。</param>
        protected static void AppendWherePhraseEdit(WhereQueryBuilder whereQuery, BECashFlowLayoutAndEditCondition beCondition)
        {
            #region -- Build Query --

            // A null condition adds nothing. Edit rows are filtered by their own Id and by header
            // Id, the same pair used for layouts.
            if (beCondition == null)
            {
                return;
            }

            // Id
            WhereQueryBuilderHelper.Append(whereQuery, beCondition.IdOperator, "Id", beCondition.Id, beCondition.IdCollection);

            // キャッシュフローヘッダー Id
            WhereQueryBuilderHelper.Append(whereQuery, beCondition.CashFlowHeaderIdOperator, "CashFlowHeaderId", beCondition.CashFlowHeaderId, beCondition.CashFlowHeaderIdCollection);

            #endregion -- Build Query --
        }

        #endregion -- Query Builder --

        #region -- SELECT --

        /// <summary>
        /// キャッシュフロー編集情報を取得します。
        /// </summary>
        /// <param name="beCondition">検索条件の取得先参照です。</param>
        /// <param name="withUpdlock">更新ロック(UPDLOCK)をかける場合、true を指定します。</param>
        /// <returns>キャッシュフロー編集情報の、業務エンティティのコレクションを返します。</returns>
        [
        MethodException(ExceptionVerbType.Select),
        TransactionSupport(TransactionMode.Required)
        ]
        public virtual List<BECashFlowEdit> SelectEdit(BECashFlowLayoutAndEditCondition beCondition, bool withUpdlock)
        {
            // 戻り値の準備
            List<BECashFlowEdit> beList = new List<BECashFlowEdit>();

            // 呼び出し先の定義
            CashFlowPatternGateway Proxy = new CashFlowPatternGateway("CashFlowEdit");

            #region -- Build Query --
            // The StringBuilder is shared with the where builder so the filter sits between the
            // select phrase and the ORDER BY.
            StringBuilder selectQuery = new StringBuilder();
            WhereQueryBuilder whereQuery = new WhereQueryBuilder(selectQuery);

            selectQuery.Append(Proxy.SelectPhrase);
            if (withUpdlock)
            {
                // The SQL Server hint goes right after the select phrase; the PostgreSQL hint is
                // added at the end.
                selectQuery.AppendFormat(" {0}", DatabaseFactory.GetLockHintForSqlServer(QueryLockHint.ForUpdate));
            }

            if (beCondition != null)
            {
                AppendWherePhraseEdit(whereQuery, beCondition);
            }

            // The sort works the same way as in SelectLayout. OrderNumber, also the default for a
            // null condition, becomes OrderNumber then Id.
            List<string> orderByQuery = new List<string>(); // オーダー句
            BECashFlowLayoutAndEditCondition.OrderByType orderby = beCondition != null
                                                                   ? beCondition.OrderBy
                                                                   : BECashFlowLayoutAndEditCondition.OrderByType.OrderNumber;

            // Any OrderBy other than OrderNumber leaves the list empty, so no ORDER BY is written.
            if (orderby == BECashFlowLayoutAndEditCondition.OrderByType.OrderNumber)
            {
                orderByQuery.Add("OrderNumber");
                orderByQuery.Add("Id");
            }

            if (orderByQuery.Count > 0)
            {
                // オーダー句
                string ascdesc = beCondition == null || beCondition.OrderByDirection ? " ASC" : " DESC";
                // The direction is applied to both keys. Example: direction true gives " ORDER BY
                // OrderNumber ASC, Id ASC".
                string orderSql = " ORDER BY " + string.Join(", ", orderByQuery.ConvertAll(s => s + ascdesc).ToArray());
                selectQuery.Append(orderSql);
            }

            if (withUpdlock)
            {
                // The PostgreSQL hint is appended after ORDER BY, at the end of the statement.
                selectQuery.AppendFormat(" {0}", DatabaseFactory.GetLockHintForPostgeSql(QueryLockHint.ForUpdate));
            }
            #endregion

            // 結果リストの準備
            using (IDataReader reader = Proxy.ExecuteReader(selectQuery, whereQuery.Parameters))
            {
                while (reader.Read())
                {
                    // Each row becomes a BECashFlowEdit through CreateFromReaderEdit; the reader
                    // is disposed when the using block ends.
                    beList.Add(CreateFromReaderEdit(reader));
                }
            }

            return beList;
        }

        /// <summary>
        /// キャッシュフロー編集情報を取得します。
        /// </summary>
        /// <param name="beCondition">検索条件の取得先参照です。</param>
        /// <returns>キャッシュフロー編集情報の、業務エンティティのコレクションを返します。</returns>
        [
        MethodException(ExceptionVerbType.Select),
        TransactionSupport(TransactionMode.Required)
        ]
        public virtual List<BECashFlowEdit> SelectEdit(BECashFlowLayoutAndEditCondition beCondition)
        {
            // Passes false, so no lock hints are added.
            return SelectEdit(beCondition, false);
        }

        #endregion -- SELECT --

        #region -- UPDATE --
        /// <summary>
        /// キャッシュフロー編集情報を更新します。
        /// </summary>
        /// <param name="beUpdate">キャッシュフロー編集の業務エンティティです。</param>
        /// <param name="updatedCount">更新件数を取得する戻り値です。</param>
        /// <returns>引数で渡された業務エンティティを返します。</returns>
        /// <remarks>
        /// 引数として指定する業務エンティティはIdの値, ExecOrder, CfPattern の 3 値が
        /// 設定されている必要があります。更新対象レコードがない場合は何もしません。
        /// </remarks>
        [
        MethodException(ExceptionVerbType.Update),
        TransactionSupport(TransactionMode.Required)
        ]
        public virtual BECashFlowEdit UpdateEdit(BECashFlowEdit beUpdate, out int updatedCount)
        {
            // 呼び出し先の定義
            CashFlowPatternGateway Proxy = new CashFlowPatternGateway("CashFlowEdit");

            // All eight columns go by position, with Id first. Unlike header and layout updates,
            // no UpdateTime is written or refreshed. updatedCount is the gateway's result, 0 when
            // no row matches.
            updatedCount = Proxy.UpdateEdit(
                                    beUpdate.Id
                                    , beUpdate.CashFlowHeaderId
                                    , beUpdate.CashFlowLayoutId
                                    , beUpdate.OrderNumber
                                    , (Int16)beUpdate.EditItemType
                                    , TableGateway.ToDBString(beUpdate.ItemName)
                                    , TableGateway.ToDBInt(beUpdate.InsertPositionKmkId)
                                    , TableGateway.ToDBInt(beUpdate.InsertPositionHojoId)
                                    );

            // Returns the same instance, unchanged by this method.
            return beUpdate;
        }

        #endregion -- UPDATE --

        #region -- INSERT --

        /// <summary>
        /// キャッシュフロー編集情報を登録します。
        /// </summary>
        /// <param name="beInsert">キャッシュフロー編集の業務エンティティです。</param>
        /// <returns>更新したレコードに対応する業務エンティティを返します。</returns>
        /// <remarks>
        /// 引数として指定した業務エンティティの Id 値が 0 だった場合は、自動的に登録対象レコードの
        /// Id 値を設定します。その他の値であった場合は以降以下のように処理されます。
        /// 指定された Id 値のレコードがない場合：エラーとする。
        /// </remarks>
        [
        MethodException(ExceptionVerbType.Create),
        TransactionSupport(TransactionMode.Required)
        ]
        public virtual BECashFlowEdit InsertEdit(BECashFlowEdit beInsert)
        {
            // 呼び出し先の定義
            CashFlowPatternGateway Proxy = new CashFlowPatternGateway("CashFlowEdit");

            #region -- 業務エンティティのプロパティを修正する --
            // Idが 0 だった場合は自動採番を行う
            if (beInsert.Id == 0)
            {
                // An Id is requested only for a zero Id. Edit rows have no UpdateTime, so nothing
                // else on the entity is filled in.
                beInsert.Id = new DAIdGenerator().New("CashFlowEdit");
            }
            #endregion

            #region -- Execute INSERT SQL --
            // Values in the gateway's parameter order. EditItemType is narrowed to Int16, ItemName
            // goes through ToDBString, and the two position Ids through ToDBInt.
            Proxy.InsertEdit(beInsert.Id, beInsert.CashFlowHeaderId, beInsert.CashFlowLayoutId, beInsert.OrderNumber, (Int16)beInsert.EditItemType, TableGateway.ToDBString(beInsert.ItemName), TableGateway.ToDBInt(beInsert.InsertPositionKmkId), TableGateway.ToDBInt(beInsert.InsertPositionHojoId));
            #endregion

            // Returns the caller's instance, with its Id set if it was 0.
            return beInsert;
        }

        /// <summary>
        /// キャッシュフロー編集情報をバッチ登録します。
        /// </summary>
        /// <param name="beInsertList">キャッシュフロー編集情報ビューの業務エンティティのコレクションです。</param>
        /// <param name="insertedCount">挿入件数が取得される参照です。</param>
        /// <returns>挿入したレコードに対応する業務エンティティのコレクションを返します。</returns>
        [
        MethodException(ExceptionVerbType.Create),
        TransactionSupport(TransactionMode.Required)
        ]
        public virtual List<BECashFlowEdit> BatchInsertEdit(List<BECashFlowEdit> beInsertList, out int insertedCount)
        {
            // Assigned before the early return so the out parameter always has a value.
            insertedCount = 0;

            // A null or empty list returns a new empty list without requesting IDs.
            if (beInsertList == null || beInsertList.Count == 0)
            {
                return new List<BECashFlowEdit>();
            }

            // フィールド値を抜き出すための配列
            List<BatchCommandData<BECashFlowEdit>> extractorCollection = new List<BatchCommandData<BECashFlowEdit>>()
            {
                new BatchCommandData<BECashFlowEdit>("Id", DbType.Int32, null, edit => edit.Id),
                new BatchCommandData<BECashFlowEdit>("CashFlowHeaderId", DbType.Int32, null, edit => edit.CashFlowHeaderId),
                new BatchCommandData<BECashFlowEdit>("CashFlowLayoutId", DbType.Int32, null, edit => edit.CashFlowLayoutId),
                new BatchCommandData<BECashFlowEdit>("OrderNumber", DbType.Int32, null, edit => edit.OrderNumber),
                new BatchCommandData<BECashFlowEdit>("EditItemType", DbType.Int16, null, edit => edit.EditItemType),
                new BatchCommandData<BECashFlowEdit>("ItemName", DbType.String, 40, edit => TableGateway.ToDBString(edit.ItemName)),
                new BatchCommandData<BECashFlowEdit>("InsertPositionKmkId", DbType.Int32, null, edit => edit.InsertPositionKmkId),
                new BatchCommandData<BECashFlowEdit>("InsertPositionHojoId", DbType.Int32, null, edit => edit.InsertPositionHojoId),
            };

            // ID設定のみ行われていない(ID値0)の対象レコード数
            int idCount = beInsertList.Count(target => target.Id == 0);

            // 一度に取得するIDの数を、Idが設定されていないレコード総数分だけ取得する(引数idCountに値が渡ってくる)
            int generatedId = new DAIdGenerator().New("CashFlowEdit", idCount);

            // バッチインサート用のクラスを初期化
            BatchInsertCommand<BECashFlowEdit> batchInster = new BatchInsertCommand<BECashFlowEdit>("CashFlowEdit", BatchInsertBlockCount, extractorCollection, null, generatedId);

            // バッチインサート
            insertedCount = batchInster.Execute(beInsertList);

            // Returns the caller's list. The generator is called once with the count of zero-Id
            // edits, and its result goes to BatchInsertCommand with the block count of 10.
            // ItemName is bound as a 40-character string.
            return beInsertList;
        }

        #endregion -- INSERT --

        #region -- DELETE --
        /// <summary>
        /// キャッシュフロー編集情報を削除します。
        /// </summary>
        /// <param name="deleteId">削除対象の Id です。</param>
        /// <returns>削除されたレコード数を返します。</returns>
        [
        MethodException(ExceptionVerbType.Delete),
        TransactionSupport(TransactionMode.Required)
        ]
        public virtual int DeleteEdit(int deleteId)
        {
            // 呼び出し先の定義
            CashFlowPatternGateway Proxy = new CashFlowPatternGateway("CashFlowEdit");
            // Deletion is handled by the gateway for CashFlowEdit, keyed on the given Id; the
            // count it returns is passed through.
            return Proxy.DeleteEdit(deleteId);
        }

        /// <summary>
        /// キャッシュフロー編集情報を削除します。
        /// </summary>
        /// <param name="deleteEdit">業務エンティティです。</param>
        /// <returns>削除されたレコード数を返します。</returns>
        [
        MethodException(ExceptionVerbType.Delete),
        TransactionSupport(TransactionMode.Required)
        ]
        public virtual int DeleteEdit(BECashFlowEdit deleteEdit)
        {
            // Reads deleteEdit.Id directly, so a null argument throws NullReferenceException
            // before any SQL runs.
            return this.DeleteEdit(deleteEdit.Id);
        }

        #endregion -- DELETE --

        #endregion -- Edit --
        #region -- DELETE --

        /// <summary>
        /// キャッシュフローレイアウト情報を削除します。
        /// </summary>
        /// <returns>削除されたレコード数を返します。</returns>
        [
        MethodException(ExceptionVerbType.Delete),
        TransactionSupport(TransactionMode.Required)
        ]
        public virtual int DeleteHeadersLayout(int headerId)
        {
            // 呼び出し先の定義
            CashFlowPatternGateway Proxy = new CashFlowPatternGateway("CashFlowLayout");
            // Removes, through the gateway, the layout rows tied to the given header Id, and
            // returns the gateway's count.
            return Proxy.DeleteHeadersLayout(headerId);
        }

        /// <summary>
        /// Removes, through the gateway for CashFlowEdit, the edit rows tied to the given header
        /// Id, and returns the gateway's count; it is the edit counterpart of DeleteHeadersLayout.
        /// </summary>
        [
        MethodException(ExceptionVerbType.Delete),
        TransactionSupport(TransactionMode.Required)
        ]
        public virtual int DeleteHeadersEdit(int headerId)
        {
            // 呼び出し先の定義
            CashFlowPatternGateway Proxy = new CashFlowPatternGateway("CashFlowEdit");
            // The header Id goes to the gateway unchanged; this method adds no filter of its own.
            return Proxy.DeleteHeadersEdit(headerId);
        }

        /// <summary>
        /// キャッシュフロー情報を削除します。
        /// </summary>
        /// <returns>削除されたレコード数を返します。</returns>
        [
        MethodException(ExceptionVerbType.Delete),
        TransactionSupport(TransactionMode.Required)
        ]
        public virtual int BatchErase()
        {
            // 呼び出し先の定義
            CashFlowPatternGateway Proxy = new CashFlowPatternGateway();
            // The gateway is made without a table name, and DeleteAll takes no argument; which
            // tables are cleared is decided inside the gateway.
            return Proxy.DeleteAll();
        }

        /// <summary>
        /// キャッシュフロー編集テーブルの全情報を削除します。
        /// </summary>
        /// <returns>削除されたレコード数を返します。</returns>
        [
        MethodException(ExceptionVerbType.Delete),
        TransactionSupport(TransactionMode.Required)
        ]
        public virtual int BatchEraseEdit()
        {
            // 呼び出し先の定義
            CashFlowPatternGateway Proxy = new CashFlowPatternGateway();
            // Like BatchEraseLayout, this runs a parameterless gateway delete, here for the edit
            // table, and passes back its count.
            return Proxy.DeleteCashFlowEdit();
        }

        /// <summary>
        /// キャッシュフロー編集情報をバッチで削除します。(貸借部分のみ)
        /// </summary>
        /// <param name="entryItemType">項目の種類</param>
        /// <param name="idList">ＩＤリスト</param>
        /// <returns>削除件数</returns>
        [
        MethodException(ExceptionVerbType.Delete),
        TransactionSupport(TransactionMode.Required)
        ]
        public int BatchDeleteCashFlowEdit(EntryItemType entryItemType, List<int> idList)
        {
            // The total starts at 0, so an ID list that splits into no parts deletes nothing and
            // returns 0.
            int retValue = 0;
            // DATool.SplitParameters breaks the ID list into parts. Each part runs as its own
            // DELETE, which keeps each statement's IN list to one part.
            foreach (var splitedIds in DATool.SplitParameters(idList))
            {
                // The counts from each part's DELETE are added up. Example: parts deleting 4 and 2
                // rows return 6.
                retValue += BatchDeleteCashFlowEditCore(entryItemType, splitedIds);
            }

            // The sum of all parts' delete counts.
            return retValue;
        }

        /// <summary>
        /// キャッシュフロー編集情報をバッチで削除します。(貸借部分のみ)
        /// </summary>
        /// <param name="entryItemType">項目の種類</param>
        /// <param name="idList">ＩＤリスト</param>
        /// <returns>削除件数</returns>
        private int BatchDeleteCashFlowEditCore(EntryItemType entryItemType, List<int> idList)
        {
            // 削除ＳＱＬの組み立て
            StringBuilder selectQuery = new StringBuilder();
            // The DELETE text starts here, and the where builder appends the IN condition to the
            // same StringBuilder.
            selectQuery.AppendFormat("DELETE FROM {0} ", "CashFlowEdit");

            // The where builder holds both the WHERE text and its parameters, which are read back
            // through GetParameterArray when the command runs.
            WhereQueryBuilder whereQuery = new WhereQueryBuilder(selectQuery);
            // The column is chosen and the condition written before the command runs. An
            // unsupported item type therefore throws on the first part, before any row of that
            // part is deleted.
            AppendWhereQuery_BatchDeleteCashFlowEdit(whereQuery, entryItemType, idList);

            // ＳＱＬの実行
            return new Database().ExecuteCommand(selectQuery.ToString(), whereQuery.GetParameterArray());
        }
        /// <summary>
        /// バッチ削除用のWhere句(項目の種類)を指定します。
        /// </summary>
        /// <param name="whereQuery">クエリ文字列</param>
        /// <param name="entryItemType">項目の種類</param>
        private void AppendWhereQuery_BatchDeleteCashFlowEdit(WhereQueryBuilder whereQuery, TORMETO.Acc.BusinessEntity.EntryItemType entryItemType, List<int> idList)
        {
            // colName is assigned in every branch that does not throw, so the compiler's
            // definite-assignment rule holds at the Append call.
            string colName;
            // The master item type picks which insert-position column to match.
            switch (entryItemType)
            {
                // Kmk matches InsertPositionKmkId.
                case EntryItemType.Kmk:
                    colName = "InsertPositionKmkId";
                    break;

                // Hojo and Bu both match InsertPositionHojoId, so a Bu ID list deletes edits by
                // that same column.
                case EntryItemType.Hojo:
                case EntryItemType.Bu:
                    colName = "InsertPositionHojoId";
                    break;

                // Every other EntryItemType value throws TormetoArgumentException, so no DELETE
                // runs for it.
                default:
                    throw new TormetoArgumentException("想定していないマスター項目が指定されました。");
            }
            // An IN condition over the chosen column is built from idList; the 0 fills the
            // helper's single-value argument, as the Id values do in the other where-phrase calls.
            WhereQueryBuilderHelper.Append(whereQuery, WhereQueryOperator.In, colName, 0, idList);
        }

        #endregion -- DELETE --
    }
}
