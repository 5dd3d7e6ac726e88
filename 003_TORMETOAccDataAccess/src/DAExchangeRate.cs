/*
 * Reads and writes exchange-rate header rows and the entry rows that hang off them, turning
 * database rows into BEExchangeRate and BEExchangeRateEntry objects and back. The wrapper methods
 * tie the two tables together. SelectWrapper loads the headers, then fetches their entries in
 * blocks of up to 100 header ids and attaches them. InsertWrapper and UpdateWrapper write the
 * header first, stamp each entry with the header Id and batch-insert the entries, while
 * DeleteWrapper removes entries before the header. Rates are stored multiplied by 1000, and a rate
 * of zero is written as NULL. When withUpdlock is set, lock hints for both SQL Server and
 * PostgreSQL are placed in the positions each dialect expects.
 */
using System;
using TORMETO.BaseFramework;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using TORMETO.BaseFramework.DataAccess;
using TORMETO.Acc.BusinessEntity;
using System.Data;
using System.Data.SqlClient;
using TORMETO.BaseFramework.DB;

namespace TORMETO.Acc.DataAccess
{
    /// <summary>
    /// 為替レート
    /// </summary>
    [SessionContext(SessionMode.FullAuto)]
    [LoggingContext()]
    [ExceptionContext("為替レート", "DAEXR", ServerLayerType.DataAccess)]
    internal class DAExchangeRate : System.ContextBoundObject
    {
        /// <summary>情報</summary>
        internal const string Info = "為替レート";
        /// <summary>エラーコード</summary>
        internal const string ErrCode = "DAEXR";

        #region 外貨マスタ更新関連

        /// <summary>
        /// 外貨マスタ更新上参照先データの更新
        /// </summary>
        /// <param name="foreignCurrencyId">外貨Id</param>
        [MethodExceptionAttribute(ExceptionVerbType.Update)]
        [TransactionSupport(TransactionMode.Required)]
        public virtual void UpdateRefForeignCurrencyExchangeRate(
            int foreignCurrencyId
            )
        {
            // The header timestamp update must run before the entry delete, because its subquery
            // finds the headers through the entry rows; deleting first would leave the subquery
            // nothing to match and no header would be touched.
            int updCount = this.UpdateExchangeRateUpdateTime(foreignCurrencyId);
            if (updCount > 0)
            {
                // Entries are deleted only when at least one header was stamped; a count of zero
                // skips the delete entirely.
                this.DeleteEntryByForeignCurrency(foreignCurrencyId);
            }
        }

        /// <summary>
        /// 為替レート更新日時更新
        /// </summary>
        /// <param name="foreignCurrencyId">外貨Id</param>
        /// <returns>件数</returns>
        private int UpdateExchangeRateUpdateTime(
            int foreignCurrencyId
            )
        {
            StringBuilder sbQuery = new StringBuilder(); // クエリ
            List<IDbDataParameter> param = new List<IDbDataParameter>(); // パラメータ

            ExchangeRateEntryGateway entryGw = new ExchangeRateEntryGateway();
            // Builds UPDATE on the rate header table with WHERE Id IN (SELECT DISTINCT
            // ExchangeRateId FROM the entry table WHERE ForeignCurrencyId matches), so every
            // header with any entry for this currency is stamped once, even if it has several such
            // entries.
            sbQuery.AppendFormat("UPDATE {0} SET UpdateTime = @UpdateTime WHERE Id IN",
                ExchangeRateGateway.TableName);
            sbQuery.AppendFormat(" (SELECT DISTINCT ExchangeRateId FROM {0} WHERE ForeignCurrencyId = @ForeignCurrencyId);",
                ExchangeRateEntryGateway.TableName
                );

            // The timestamp is the current local time passed through ToDBDateTime, the same
            // conversion the batch insert uses for UpdateTime.
            param.Add(DatabaseFactory.CreateParameter("@UpdateTime", DbType.DateTime, TableGateway.ToDBDateTime(DateTime.Now)));
            param.Add(DatabaseFactory.CreateParameter("@ForeignCurrencyId", DbType.Int32, foreignCurrencyId));

            // The statement targets the header table but runs through the entry gateway; the count
            // it returns is what decides whether the caller deletes entries.
            return entryGw.ExecuteCommand(sbQuery, param);
        }

        #endregion

        #region INSERT

        /// <summary>
        /// バッチ登録
        /// </summary>
        /// <param name="beInsertList">登録内容リスト</param>
        /// <param name="insertedCount">登録件数</param>
        /// <returns>登録内容リスト</returns>
        [MethodExceptionAttribute(ExceptionVerbType.Insert)]
        [TransactionSupport(TransactionMode.Required)]
        public virtual List<BEExchangeRate> BatchInsert(
            List<BEExchangeRate> beInsertList,
            out int insertedCount
            )
        {
            // Null or empty input returns a new empty list (not the input), sets insertedCount to
            // 0 and reserves no ids.
            if ((beInsertList == null) || (beInsertList.Count == 0))
            {
                insertedCount = 0;
                return new List<BEExchangeRate>();
            }

            // Column map for the batch insert: name, DbType, size (null where no length applies)
            // and a selector. Code 10, Name 14 and FormalName 40 match the lengths used in
            // AppendWherePhrase; Kana goes through ToDBString and Unit is cast to Int16, as in
            // Insert and as read back by GetInt16.
            List<BatchCommandData<BEExchangeRate>> commandDataCollection =
                new List<BatchCommandData<BEExchangeRate>>()
                {
                    new BatchCommandData<BEExchangeRate>(
                        "Id",
                        DbType.Int32,
                        null,
                        exchangeRate => exchangeRate.Id),
                    new BatchCommandData<BEExchangeRate>(
                        "Code",
                        DbType.StringFixedLength,
                        10,
                        exchangeRate => exchangeRate.Code),
                    new BatchCommandData<BEExchangeRate>(
                        "Name",
                        DbType.String,
                        14,
                        exchangeRate => exchangeRate.Name),
                    new BatchCommandData<BEExchangeRate>(
                        "FormalName",
                        DbType.String,
                        40,
                        exchangeRate => exchangeRate.FormalName),
                    new BatchCommandData<BEExchangeRate>(
                        "Kana",
                        DbType.String,
                        5,
                        exchangeRate => TableGateway.ToDBString(exchangeRate.Kana)),
                    new BatchCommandData<BEExchangeRate>(
                        "Unit",
                        DbType.Int16,
                        null,
                        exchangeRate => (Int16)exchangeRate.Unit),
                    new BatchCommandData<BEExchangeRate>(
                        "UpdateTime",
                        DbType.DateTime,
                        null,
                        exchangeRate => TableGateway.ToDBDateTime(exchangeRate.UpdateTime))
                };

            // Only items whose Id is still 0 are counted, and that many ids are requested from
            // DAIdGenerator, which returns the start value; for example, five items of which three
            // have Id 0 request three ids.
            int itemCount = beInsertList.Count(target => target.Id == 0);
            int startId = new DAIdGenerator().New((ExchangeRateGateway.TableName), itemCount);

            // The header table name, the column map and the reserved start id are handed to the
            // batch command; the other arguments are passed as they stand.
            BatchInsertCommand<BEExchangeRate> batchInsert = new BatchInsertCommand<BEExchangeRate>
                (
                ExchangeRateGateway.TableName,
                10,
                commandDataCollection,
                null,
                startId
                );
            // insertedCount is whatever Execute reports, and the method returns the caller's own
            // list object.
            insertedCount = batchInsert.Execute(beInsertList);

            return beInsertList;
        }

        #endregion

        #region Entry系
        /// <summary>
        /// Columns are read by position as ExchangeRateId, ForeignCurrencyId, StartDate, EndDate,
        /// MonthRangeId, Rate, so the entry gateway's SelectPhrase must list them in this order;
        /// both ids are read with GetInt32 and must not be NULL.
        /// </summary>
        protected static BEExchangeRateEntry CreateEntryFromReader(IDataReader reader)
        {
            BEExchangeRateEntry entry = new BEExchangeRateEntry();

            int index = 0;

            entry.ExchangeRateId = reader.GetInt32(index++);
            entry.ForeignCurrencyId = reader.GetInt32(index++);
            // The dates are stored as integers and cast to IntDate after FromDBInt.
            entry.StartDate = (IntDate)TableGateway.FromDBInt(reader, index++);
            entry.EndDate = (IntDate)TableGateway.FromDBInt(reader, index++);
            entry.MonthRangeId = TableGateway.FromDBInt(reader, index++);
            // Rate goes through FromDBRatePoint, so a stored 15200 comes back as 15.2 and a NULL
            // comes back as 0.
            entry.Rate = DAExchangeRate.FromDBRatePoint(reader, index++);

            return entry;
        }


        /// <summary>
        /// Entry用のWHERE句作成
        /// </summary>
        /// <param name="whereQuery">WHERE句</param>
        /// <param name="beCondition">検索条件</param>
        protected static void AppendWherePhraseForEntry(
            WhereQueryBuilder whereQuery,
            BEExchangeRateCondition beCondition
            )
        {
            // A null condition adds no filter; of the condition's fields only the Id filter
            // applies to entries.
            if (beCondition == null)
            {
                return;
            }

            // The condition's Id is matched against the entry table's ExchangeRateId column, which
            // lets SelectWrapper fetch the entries of many headers with one In condition.
            whereQuery.Append(beCondition.IdOperator, "ExchangeRateId", beCondition.Id, beCondition.IdCollection);

        }

        /// <summary>
        /// 為替レートEntry取得
        /// </summary>
        /// <param name="beCondition">Entryを取得するための条件</param>
        /// <param name="withUpdlock">UPDLOCK付加の有無</param>
        /// <returns>為替レートEntryリスト</returns>
        [TransactionSupport(TransactionMode.Required)]
        [MethodExceptionAttribute(ExceptionVerbType.Get)]
        public virtual List<BEExchangeRateEntry> SelectEntry(
            BEExchangeRateCondition beCondition,
            bool withUpdlock
            )
        {
            List<BEExchangeRateEntry> beEntryList = new List<BEExchangeRateEntry>();

            ExchangeRateEntryGateway exchangeRateEntryGw = new ExchangeRateEntryGateway();

            StringBuilder sbQuery = new StringBuilder();
            WhereQueryBuilder whereQuery = new WhereQueryBuilder(sbQuery);

            sbQuery.Append(exchangeRateEntryGw.SelectPhrase);

            // The SQL Server hint goes right after the select phrase, before any WHERE, which is
            // where table hints sit; the PostgreSQL hint is appended later, after ORDER BY, where
            // FOR UPDATE belongs. Both getters are called whenever withUpdlock is set.
            if (withUpdlock)
            {
                sbQuery.AppendFormat(" {0}",
                    DatabaseFactory.GetLockHintForSqlServer(QueryLockHint.ForUpdate));
            }

            if (beCondition != null)
            {
                AppendWherePhraseForEntry(whereQuery, beCondition);
            }

            // The fixed order keeps each header's entries together and sorted by currency, month
            // range and dates.
            sbQuery.Append(" ORDER BY ExchangeRateId ASC, ForeignCurrencyId ASC, MonthRangeId ASC, StartDate ASC, EndDate ASC");

            if (withUpdlock)
            {
                sbQuery.AppendFormat(" {0}",
                    DatabaseFactory.GetLockHintForPostgeSql(QueryLockHint.ForUpdate));
            }

            // The reader is disposed by the using block even if mapping a row throws.
            using (IDataReader reader = exchangeRateEntryGw.ExecuteReader(sbQuery, whereQuery.Parameters))
            {
                while (reader.Read())
                {
                    beEntryList.Add(DAExchangeRate.CreateEntryFromReader(reader));
                }
            }

            return beEntryList;
        }

        /// <summary>
        /// エントリーの登録
        /// </summary>
        /// <param name="beInsertList">登録内容リスト</param>
        /// <returns>登録件数</returns>
        [MethodExceptionAttribute(ExceptionVerbType.Insert)]
        [TransactionSupport(TransactionMode.Required)]
        public virtual int BatchInsertEntry(
            List<BEExchangeRateEntry> beInsertList
            )
        {
            // An empty or null list returns 0 without building a command.
            if ((beInsertList == null) || (beInsertList.Count == 0))
            {
                return 0;
            }

            // StartDate, EndDate and MonthRangeId go through ToDBInt, and Rate goes through
            // ToDBRatePoint, so 15.2 is written as 15200 and a zero rate is written as NULL into a
            // Currency column.
            List<BatchCommandData<BEExchangeRateEntry>> commandDataCollection =
                new List<BatchCommandData<BEExchangeRateEntry>>()
                {
                    new BatchCommandData<BEExchangeRateEntry>(
                        "ExchangeRateId",
                        DbType.Int32,
                        null,
                        exchangeRateEntry => exchangeRateEntry.ExchangeRateId),
                    new BatchCommandData<BEExchangeRateEntry>(
                        "ForeignCurrencyId",
                        DbType.Int32,
                        null,
                        exchangeRateEntry => exchangeRateEntry.ForeignCurrencyId),
                    new BatchCommandData<BEExchangeRateEntry>(
                        "StartDate",
                        DbType.Int32,
                        null,
                        exchangeRateEntry => TableGateway.ToDBInt(exchangeRateEntry.StartDate)),
                    new BatchCommandData<BEExchangeRateEntry>(
                        "EndDate",
                        DbType.Int32,
                        null,
                        exchangeRateEntry => TableGateway.ToDBInt(exchangeRateEntry.EndDate)),
                    new BatchCommandData<BEExchangeRateEntry>(
                        "MonthRangeId",
                        DbType.Int32,
                        null,
                        exchangeRateEntry => TableGateway.ToDBInt(exchangeRateEntry.MonthRangeId)),
                    new BatchCommandData<BEExchangeRateEntry>(
                        "Rate",
                        DbType.Currency,
                        null,
                        exchangeRateEntry => DAExchangeRate.ToDBRatePoint(exchangeRateEntry.Rate))
                };

            // Start id 0 is passed because entry rows carry their header's ExchangeRateId and
            // reserve nothing from DAIdGenerator.
            BatchInsertCommand<BEExchangeRateEntry> batchInsert = new BatchInsertCommand<BEExchangeRateEntry>
                (
                ExchangeRateEntryGateway.TableName,
                10,
                commandDataCollection,
                null,
                0
                );
            return batchInsert.Execute(beInsertList);
        }

        /// <summary>
        /// 為替レートのIdを指定して、それに紐づくEntryをすべて削除する
        /// </summary>
        /// <param name="id">為替レートのId</param>
        /// <returns>削除件数</returns>
        [MethodExceptionAttribute(ExceptionVerbType.Delete)]
        [TransactionSupport(TransactionMode.Required)]
        public virtual int DeleteEntry(
            int id
            )
        {
            ExchangeRateEntryGateway gw = new ExchangeRateEntryGateway();

            // Removes every entry whose header id matches; the header row itself is left in place.
            return gw.Delete(id);
        }

        /// <summary>
        /// 外貨IDを指定して、それに紐づくEntryをすべて削除する
        /// </summary>
        /// <param name="foreignCurrencyId">外貨ID</param>
        /// <returns>削除件数</returns>
        [MethodExceptionAttribute(ExceptionVerbType.Delete)]
        [TransactionSupport(TransactionMode.Required)]
        public virtual int DeleteEntryByForeignCurrency(
            int foreignCurrencyId)
        {
            ExchangeRateEntryGateway gw = new ExchangeRateEntryGateway();

            // Removes entries for this currency across all headers; header timestamps are not
            // changed here, unlike in UpdateRefForeignCurrencyExchangeRate.
            return gw.DeleteByForeignCurrency(foreignCurrencyId);
        }

        /// <summary>
        /// 外貨を使用している為替レートEntryの件数取得
        /// </summary>
        /// <param name="foreignCurrencyId">外貨Id</param>
        /// <returns>
        /// 該当件数
        /// </returns>
        [MethodExceptionAttribute(ExceptionVerbType.Get)]
        [TransactionSupport(TransactionMode.Required)]
        public virtual int SelectContainsMasterCount(
            int foreignCurrencyId)
        {
            ExchangeRateEntryGateway exchangeRateEntryGw = new ExchangeRateEntryGateway();

            StringBuilder sbQuery = new StringBuilder();
            WhereQueryBuilder whereQuery = new WhereQueryBuilder(sbQuery);

            sbQuery.Append(exchangeRateEntryGw.SelectCountPhrase);

            // The WHERE clause is written by hand, and the builder serves only as a parameter
            // holder for the single currency id.
            sbQuery.Append(" WHERE ForeignCurrencyId = @ForeignCurrencyId");

            whereQuery.Parameters.Add(DatabaseFactory.CreateParameter(
                "@ForeignCurrencyId", DbType.Int32, foreignCurrencyId));

            // The scalar is cast straight to int, so the count phrase must yield an Int32.
            return (int)exchangeRateEntryGw.ExecuteScalar(sbQuery, whereQuery.Parameters);
        }
        #endregion
        /// <summary>
        /// 為替レート取得
        /// </summary>
        /// <param name="beCondition">為替レート取得条件</param>
        /// <param name="withUpdlock">UPDLOCK付加の有無</param>
        /// <returns>為替レートリスト</returns>
        [TransactionSupport(TransactionMode.Required)]
        [MethodExceptionAttribute(ExceptionVerbType.Get)]
        public virtual List<BEExchangeRate> SelectWrapper(
            BEExchangeRateCondition beCondition,
            bool withUpdlock
            )
        {
            // Loads the headers first, with the same lock choice that is later used for their
            // entries.
            List<BEExchangeRate> beReturn = Select(beCondition, withUpdlock);
            
            // The first block is created up front, so an empty result leaves one empty block,
            // which the loop below skips.
            List<List<BEExchangeRate>> blockCollection 
                = new List<List<BEExchangeRate>>();
            List<BEExchangeRate> block = new List<BEExchangeRate>();
            blockCollection.Add(block);

            // 為替レート毎のSQLが存在するので、一気に取得できないようにSQLを送るブロックを分割する
            beReturn.ForEach(target =>
                {
                    // The size check runs before adding, so a new block opens only when another
                    // header arrives: 250 headers give blocks of 100, 100 and 50, and 200 headers
                    // give exactly two blocks with no trailing empty one.
                    if (block.Count == 100)
                    {
                        block = new List<BEExchangeRate>();
                        blockCollection.Add(block);
                    }
                    block.Add(target);
                });

            // One SelectEntry call is made per block, so each IN list holds at most 100 header
            // ids.
            blockCollection.ForEach(targetBlock => 
                {
                    if (targetBlock.Count == 0)
                    {
                        return;
                    }

                    // 為替レートEntry
                    BEExchangeRateCondition beConditionEntry = new BEExchangeRateCondition();
                    // The In operator with IdCollection filters on ExchangeRateId through
                    // AppendWherePhraseForEntry.
                    beConditionEntry.IdOperator = WhereQueryOperator.In;
                    beConditionEntry.IdCollection.AddRange(targetBlock.Select(target => target.Id));
                    List<BEExchangeRateEntry> beExchangeRateEntryCollection 
                        = SelectEntry(beConditionEntry, withUpdlock);
                    // The lookup groups the block's entries by header id so each header takes its
                    // own group in one pass, keeping the SelectEntry order within each group.
                    ILookup<int, BEExchangeRateEntry> exchangeRateLookup 
                        = beExchangeRateEntryCollection.ToLookup(target => target.ExchangeRateId);

                    targetBlock.ForEach(target =>
                        {
                            // Headers with no entries are skipped, and their entry list is left as
                            // it was.
                            if (exchangeRateLookup.Contains(target.Id))
                            {
                                // AddRange appends to whatever the header's list already holds; it
                                // does not clear it first.
                                target.ExchangeRateEntryList.AddRange(exchangeRateLookup[target.Id]);
                            }
                        });
                });

            return beReturn;
        }
        /// <summary>
        /// 為替レート取得
        /// </summary>
        /// <param name="beCondition">為替レート取得条件</param>
        /// <returns>為替レートリスト</returns>
        [TransactionSupport(TransactionMode.Required)]
        [MethodExceptionAttribute(ExceptionVerbType.Get)]
        public virtual List<BEExchangeRate> SelectWrapper(
            BEExchangeRateCondition beCondition)
        {
            // Same as the two-argument overload, without lock hints.
            return SelectWrapper(beCondition, false);
        }
        /// <summary>
        /// 為替レート登録
        /// </summary>
        /// <param name="beInsert">登録内容</param>
        /// <returns>登録内容</returns>
        [TransactionSupport(TransactionMode.Required)]
        [MethodExceptionAttribute(ExceptionVerbType.Insert)]
        public virtual BEExchangeRate InsertWrapper(
            BEExchangeRate beInsert
            )
        {
            // Insert assigns a fresh Id and UpdateTime to beInsert and returns that same object.
            BEExchangeRate beExchangeRate = Insert(beInsert);


            // Every entry is given the new header Id before insertion, because entry rows
            // reference their header only through ExchangeRateId; otherwise they would keep
            // whatever id they arrived with. The count from the batch insert is not used.
            beExchangeRate.ExchangeRateEntryList.ForEach(
                entry =>
                {
                    entry.ExchangeRateId = beExchangeRate.Id;
                });

            // Entry行の登録
            BatchInsertEntry(beExchangeRate.ExchangeRateEntryList);

            return beExchangeRate;
        }

        /// <summary>
        /// 為替レート削除
        /// </summary>
        /// <param name="beDelete">削除内容</param>
        /// <returns>削除件数</returns>
        [TransactionSupport(TransactionMode.Required)]
        [MethodExceptionAttribute(ExceptionVerbType.Delete)]
        public virtual int DeleteWrapper(
            BEExchangeRate beDelete)
        {
            // Entry行の削除
            DeleteEntry(beDelete.Id);
            
            // The header is deleted after its entries, and only the header delete count is
            // returned; entry deletions are not included.
            return Delete(beDelete);
        }

        /// <summary>
        /// 為替レート更新
        /// </summary>
        /// <param name="beUpdate">更新内容</param>
        /// <param name="updatedCount">更新された件数</param>
        /// <returns>更新内容</returns>
        [TransactionSupport(TransactionMode.Required)]
        [MethodExceptionAttribute(ExceptionVerbType.Update)]
        public virtual BEExchangeRate UpdateWrapper(
            BEExchangeRate beUpdate,
            out int updatedCount
            )
        {
            // Writes the header and sets updatedCount; the count is not checked before the entries
            // are replaced.
            BEExchangeRate beExchangeRate = Update(beUpdate, out updatedCount);

            // Entries are replaced wholesale: all existing rows for the header are deleted, then
            // the object's current list is reinserted, so entries missing from the list are gone
            // afterwards.
            DeleteEntry(beExchangeRate.Id);

            beExchangeRate.ExchangeRateEntryList.ForEach(
                beExchangeRateEntry =>
                    {
                        // The header Id is reapplied so every reinserted entry points at this
                        // header, whatever id it carried.
                        beExchangeRateEntry.ExchangeRateId = beExchangeRate.Id;
                    });

            BatchInsertEntry(beExchangeRate.ExchangeRateEntryList);

            return beExchangeRate;
        }

        #region Private Methods

        /// <summary>
        /// DB形式のレート
        /// </summary>
        /// <remarks>
        /// 
        /// DBの為替レートテーブルのDecimalは、カラム桁数に対して10^3かける必要がある。
        /// DB上の本当のレートが「15.2」の場合、正しく画面に表示させるためには
        /// DBから取得した値を「1000」で割り、画面で使用する。
        /// 
        /// 逆に、15.2を保存する場合は「1000」をかけて、DBに保存することで
        /// DBからSELECTした後に15.2と表示される。
        /// 
        /// </remarks>
        /// <returns>DB形式のレート</returns>
        private const decimal ConversionRate = 1000M;

        /// <summary>
        /// DB形式のレートに変換
        /// </summary>
        /// <param name="rate">レート</param>
        /// <returns>変換後のレート</returns>
        private static object ToDBRatePoint(decimal rate)
        {
            // Zero becomes NULL and anything else is scaled by 1000: 15.2 is stored as 15200, and
            // 0.001 becomes 1.
            return rate == 0M ? null : (object)(rate * ConversionRate);
        }

        /// <summary>
        /// UI上の値取得
        /// </summary>
        /// <remarks>
        /// 
        /// 画面で表示するには、10^3を付加したデータを
        /// 本来の数値に変換して返す。
        /// 
        /// </remarks>
        /// <param name="record">レコード</param>
        /// <param name="index">インデックス</param>
        /// <returns>本来の数値</returns>
        private static decimal FromDBRatePoint(IDataRecord record, int index)
        {
            // A null record raises TormetoArgumentException instead of failing inside IsDBNull.
            if (record == null)
            {
                throw new TormetoArgumentException("為替レート内容のレート取得時に、データレコードにnullが渡されました。");
            }
            // NULL reads back as 0, the inverse of ToDBRatePoint, so a zero rate round-trips
            // through NULL; 15200 reads back as 15.2.
            return record.IsDBNull(index) ? 0M : (record.GetDecimal(index) / ConversionRate);
        }

        #endregion



        #region CreateFromReader

        /// <summary>
        /// Header columns are read by position as Id, Code, Name, FormalName, Kana, Unit,
        /// UpdateTime, so they must follow the order of ExchangeRateGateway.SelectPhrase; Id is
        /// read with GetInt32 and must be non-NULL.
        /// </summary>
        protected static BEExchangeRate CreateFromReader(IDataReader reader)
        {
            BEExchangeRate exchangeRate = new BEExchangeRate();

            int index = 0;

            exchangeRate.Id = reader.GetInt32(index++);
            exchangeRate.Code = TableGateway.FromDBString(reader, index++);
            exchangeRate.Name = TableGateway.FromDBString(reader, index++);
            exchangeRate.FormalName = TableGateway.FromDBString(reader, index++);
            exchangeRate.Kana = TableGateway.FromDBString(reader, index++);
            // Unit is stored as Int16 and cast to ExchangeRateUnit, matching the Int16 cast on
            // every write path.
            exchangeRate.Unit = (ExchangeRateUnit)reader.GetInt16(index++);
            exchangeRate.UpdateTime = TableGateway.FromDBDateTime(reader, index++);

            return exchangeRate;
        }

        #endregion

        #region Select

        /// <summary>
        /// WHERE句作成
        /// </summary>
        /// <param name="whereQuery">WHERE句</param>
        /// <param name="beCondition">検索条件</param>
        protected static void AppendWherePhrase(
            WhereQueryBuilder whereQuery,
            BEExchangeRateCondition beCondition
            )
        {
            // A null condition adds no filter; each field below is added according to its own
            // operator.
            if (beCondition == null)
            {
                return;
            }

            whereQuery.Append<int>(beCondition.IdOperator, "Id", beCondition.Id, beCondition.IdCollection);
            // The string lengths 10, 14 and 40 match the column sizes declared in BatchInsert.
            whereQuery.AppendString(beCondition.CodeOperator, "Code", beCondition.Code, beCondition.CodeCollection, 10);
            whereQuery.AppendString(beCondition.NameOperator, "Name", beCondition.Name, beCondition.NameCollection, 14);
            whereQuery.AppendString(beCondition.FormalNameOperator, "FormalName", beCondition.FormalName, beCondition.FormalNameCollection, 40);
            // The typed null collection means UpdateTime can be filtered only by its single value,
            // never by a list.
            whereQuery.Append<DateTime>(beCondition.UpdateTimeOperator, "UpdateTime", beCondition.UpdateTime, (List<DateTime>)null);
        }

        /// <summary>
        /// 為替レート取得
        /// </summary>
        /// <param name="beCondition">為替レート取得条件</param>
        /// <returns>為替レートリスト</returns>
        [TransactionSupport(TransactionMode.Required)]
        [MethodExceptionAttribute(ExceptionVerbType.Get)]
        public virtual List<BEExchangeRate> Select(
            BEExchangeRateCondition beCondition
            )
        {
            // Same as the two-argument overload, without lock hints.
            return this.Select(beCondition, false);
        }

        /// <summary>
        /// 為替レート取得
        /// </summary>
        /// <param name="beCondition">為替レート取得条件</param>
        /// <param name="withUpdlock">UPDLOCK付加の有無</param>
        /// <returns>為替レートリスト</returns>
        [TransactionSupport(TransactionMode.Required)]
        [MethodExceptionAttribute(ExceptionVerbType.Get)]
        public virtual List<BEExchangeRate> Select(
            BEExchangeRateCondition beCondition,
            bool withUpdlock
            )
        {
            List<BEExchangeRate> beList = new List<BEExchangeRate>();

            ExchangeRateGateway exchangeRateGw = new ExchangeRateGateway();

            StringBuilder sbQuery = new StringBuilder();
            WhereQueryBuilder whereQuery = new WhereQueryBuilder(sbQuery);

            sbQuery.Append(exchangeRateGw.SelectPhrase);

            if (withUpdlock)
            {
                sbQuery.AppendFormat(" {0}",
                    DatabaseFactory.GetLockHintForSqlServer(QueryLockHint.ForUpdate));
            }


            if (beCondition != null)
                AppendWherePhrase(whereQuery, beCondition);

            List<string> sortColumns = new List<string>();
            // A null condition sorts by Code; OrderBy values other than CODE and KANA add no ORDER
            // BY, so the row order is left to the database.
            switch (beCondition != null ? beCondition.OrderBy : BEExchangeRateCondition.OrderByType.CODE)
            {
                case BEExchangeRateCondition.OrderByType.CODE:
                    sortColumns.AddRange(new string[] { "Code" });
                    break;
                case BEExchangeRateCondition.OrderByType.KANA:
                    sortColumns.AddRange(new string[] { "Kana" });
                    break;
                default: break;
            }
            if (sortColumns.Count > 0)
            {
                // The sort is ascending when there is no condition or when OrderByDirection is
                // true, and descending otherwise.
                bool asc = (beCondition == null || beCondition.OrderByDirection) ? true : false;
                StringBuilder sbSortQuery = new StringBuilder();
                sbSortQuery.Append(" ORDER BY ");
                // Each sort column is formatted with its direction by GetOrderbyColumn and joined
                // with commas after ORDER BY.
                sbSortQuery.Append(string.Join(", ",
                    sortColumns.ConvertAll(s => DatabaseFactory.GetOrderbyColumn(s, asc)).ToArray()));

                sbQuery.Append(sbSortQuery.ToString());
            }

            // This PostgreSQL hint goes after ORDER BY, the position FOR UPDATE takes in that
            // dialect.
            if (withUpdlock)
            {
                sbQuery.AppendFormat(" {0}",
                    DatabaseFactory.GetLockHintForPostgeSql(QueryLockHint.ForUpdate));
            }

            // Each row is mapped by CreateFromReader, and the reader is disposed by the using
            // block.
            using (IDataReader reader = exchangeRateGw.ExecuteReader(sbQuery, whereQuery.Parameters))
            {
                while (reader.Read())
                {
                    beList.Add(DAExchangeRate.CreateFromReader(reader));
                }
            }

            return beList;
        }

        /// <summary>
        /// 為替レート件数取得
        /// </summary>
        /// <param name="beCondition">為替レート取得条件</param>
        /// <returns>件数</returns>
        [TransactionSupport(TransactionMode.Required)]
        [MethodExceptionAttribute(ExceptionVerbType.Get)]
        public virtual int SelectCount(
            BEExchangeRateCondition beCondition
            )
        {
            // Uses the same filters as Select but adds no sort and no lock hint.
            ExchangeRateGateway exchangeRateGw = new ExchangeRateGateway();

            StringBuilder sbQuery = new StringBuilder();
            WhereQueryBuilder whereQuery = new WhereQueryBuilder(sbQuery);

            sbQuery.Append(exchangeRateGw.SelectCountPhrase);

            if (beCondition != null)
                AppendWherePhrase(whereQuery, beCondition);

            // The scalar is cast directly to int, so the count phrase must yield an Int32.
            return (int)exchangeRateGw.ExecuteScalar(sbQuery, whereQuery.Parameters);
        }
        #endregion

        #region Insert

        /// <summary>
        /// 為替レート登録
        /// </summary>
        /// <param name="beInsert">登録内容</param>
        /// <returns>登録内容</returns>
        [TransactionSupport(TransactionMode.Required)]
        [MethodExceptionAttribute(ExceptionVerbType.Insert)]
        public virtual BEExchangeRate Insert(
            BEExchangeRate beInsert
            )
        {
            ExchangeRateGateway exchangeRateGw = new ExchangeRateGateway();

            // Any Id already on beInsert is overwritten with a single new id from DAIdGenerator.
            beInsert.Id = new DAIdGenerator().New(ExchangeRateGateway.TableName);

            // The timestamp is set on the object before writing, so the returned object carries
            // the stored value.
            beInsert.UpdateTime = DateTime.Now;

            // Values go through the same conversions as BatchInsert: Kana through ToDBString, Unit
            // cast to Int16, and UpdateTime through ToDBDateTime.
            exchangeRateGw.Insert(
                beInsert.Id,
                beInsert.Code,
                beInsert.Name,
                beInsert.FormalName,
                TableGateway.ToDBString(beInsert.Kana),
                (Int16)beInsert.Unit,
                TableGateway.ToDBDateTime(beInsert.UpdateTime));

            return beInsert;
        }

        #endregion

        #region Delete

        /// <summary>
        /// 為替レート削除
        /// </summary>
        /// <param name="beDelete">削除内容</param>
        /// <returns>削除件数</returns>
        [TransactionSupport(TransactionMode.Required)]
        [MethodExceptionAttribute(ExceptionVerbType.Delete)]
        public virtual int Delete(
            BEExchangeRate beDelete
            )
        {
            ExchangeRateGateway exchangeRateGw = new ExchangeRateGateway();

            // Only the header row is deleted; DeleteWrapper removes its entries as well.
            return exchangeRateGw.Delete(beDelete.Id);
        }
        #endregion

        #region Update


        /// <summary>
        /// 為替レート更新
        /// </summary>
        /// <param name="beUpdate">更新内容</param>
        /// <param name="updatedCount">更新された件数</param>
        /// <returns>更新内容</returns>
        [TransactionSupport(TransactionMode.Required)]
        [MethodExceptionAttribute(ExceptionVerbType.Update)]
        public virtual BEExchangeRate Update(
            BEExchangeRate beUpdate,
            out int updatedCount
            )
        {
            ExchangeRateGateway exchangeRateGw = new ExchangeRateGateway();

            // The new timestamp is set on the object, so the returned object matches what was
            // written.
            beUpdate.UpdateTime = DateTime.Now;

            // All header columns are rewritten by Id; updatedCount is whatever the gateway
            // reports, and the object is returned either way.
            updatedCount = exchangeRateGw.Update(
                beUpdate.Id,
                beUpdate.Code,
                beUpdate.Name,
                beUpdate.FormalName,
                TableGateway.ToDBString(beUpdate.Kana),
                (Int16)beUpdate.Unit,
                TableGateway.ToDBDateTime(beUpdate.UpdateTime));

            return beUpdate;
        }
        #endregion

        #region ChangeCode

        /// <summary>
        /// 為替レートコード変更処理
        /// </summary>
        /// <param name="beChangeCode">変更したいコードを含むコンテキスト</param>
        /// <param name="updatedCount">更新件数</param>
        /// <returns>変更したいコードを含むコンテキスト</returns>
        [TransactionSupport(TransactionMode.Required)]
        [MethodExceptionAttribute(ExceptionVerbType.Update)]
        public virtual BEExchangeRate ChangeCode(
            BEExchangeRate beChangeCode,
            out int updatedCount
            )
        {
            // Changes only Code and UpdateTime; the other columns and the entry rows are left as
            // they are.
            StringBuilder sbUpdate = new StringBuilder();
            beChangeCode.UpdateTime = DateTime.Now;

            WhereQueryBuilder whereQuery = new WhereQueryBuilder(sbUpdate);

            sbUpdate.AppendFormat("UPDATE {0} SET Code = @Code, UpdateTime = @UpdateTime",
                ExchangeRateGateway.TableName);

            // Code is declared fixed-length 10, matching the column size used in BatchInsert and
            // in the WHERE filters.
            whereQuery.Parameters.Add(DatabaseFactory.CreateParameter(
                "@Code", DbType.StringFixedLength, 10, beChangeCode.Code));
            whereQuery.Parameters.Add(DatabaseFactory.CreateParameter(
                "@UpdateTime", DbType.DateTime, beChangeCode.UpdateTime));

            // The builder appends the Id condition to the same StringBuilder after SET and adds
            // its own parameter.
            whereQuery.Append<int>("Id", beChangeCode.Id);

            ExchangeRateGateway exchangeRateGw = new ExchangeRateGateway();
            // The builder's parameter array holds the two SET parameters added above and the Id
            // parameter, so the statement gets all three.
            updatedCount = exchangeRateGw.ExecuteCommand(sbUpdate, new List<IDbDataParameter>(whereQuery.GetParameterArray()));


            return beChangeCode;
        }
        #endregion
    }
}
