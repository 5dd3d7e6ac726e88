/*
 * Reads and writes the entry rows that belong to each list condition, and pairs them with the
 * header operations in wrapper methods that treat a condition and its entries as one unit.
 * SelectWrapper loads headers through Select, then MargeEntry fetches their entries in blocks of
 * up to 2000 ids and attaches them. InsertWrapper, UpdateWrapper and DeleteWrapper pair each
 * header write with entry writes. Entries are never updated in place: an update deletes the
 * entries for the id and reinserts the current list through BatchInsertEntry. Public methods carry
 * the framework's exception and transaction attributes, and the class attributes add session and
 * logging context.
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

// DA:CO
namespace TORMETO.Acc.DataAccess
{
	//コンポーネントサービス用
	// DA:CSのソースからデータアクセスメソッドを自動生成します。CO編集後は再生成しません。
	[ExceptionContextAttribute(DAListCondition.Info, DAListCondition.ErrCode, ServerLayerType.DataAccess)]
	[SessionContextAttribute(SessionMode.FullAuto)]
	[LoggingContextAttribute()]
	internal partial class DAListCondition : ContextBoundObject
	{
		/// <summary>
		/// Number of rows sent in one multi-statement INSERT command by BatchInsertEntry. The row
		/// counter resets after each flush, so parameter suffixes never go above this value.
		/// </summary>
		private const int BatchInsertEntryMaxCount = 300;
		private const int BatchInsertBlockCount = 300;

        /// <summary>
        /// Info and ErrCode are passed to the class's ExceptionContextAttribute.
        /// </summary>
        internal const string Info = "一覧表出力パターン";
		internal const string ErrCode = "DALCO";

        #region Entry

        /// <summary>
        /// Reads columns by position, so the entry gateway's select phrase must return
        /// ListConditionId, PageNumber, ColumnNumber, EntryRemString, EntryBuId and EntryBuGroupId
        /// in that order.
        /// </summary>
        protected static BEListConditionEntry CreateEntryFromReader(IDataReader reader)
        {
            BEListConditionEntry beEntry = new BEListConditionEntry();
            int iField = 0;
            beEntry.ListConditionId = reader.GetInt32(iField++);
            beEntry.PageNumber = reader.GetInt32(iField++);
            beEntry.ColumnNumber = reader.GetInt32(iField++);
            beEntry.EntryRemString = TableGateway.FromDBString(reader, iField++);
            // A NULL EntryBuId or EntryBuGroupId becomes 0. The index is advanced on a separate
            // line because the conditional reads the same index twice.
            beEntry.EntryBuId = reader.IsDBNull(iField) ? 0 : reader.GetInt32(iField);
            iField++;
            beEntry.EntryBuGroupId = reader.IsDBNull(iField) ? 0 : reader.GetInt32(iField);
            iField++;
            return beEntry;
        }

        protected static void AppendWherePhraseForEntry(WhereQueryBuilder whereQuery,
            BEListConditionCondition beCondition)
        {
            if (beCondition == null)
            {
                return;
            }

            // Filters entries by their parent ListConditionId using the condition's Id, operator
            // and IdCollection. MargeEntry relies on this with the In operator to fetch entries
            // for many headers at once.
            WhereQueryBuilderHelper.Append<int>(whereQuery, beCondition.IdOperator, "ListConditionId", beCondition.Id, 
                beCondition.IdCollection);
        }

        [MethodExceptionAttribute(ExceptionVerbType.Select)]
        [TransactionSupportAttribute(TransactionMode.Required)]
        public virtual List<BEListConditionEntry> SelectEntry(BEListConditionCondition beCondition,
            bool withUpdlock)
        {
            List<BEListConditionEntry> beReturnList = new List<BEListConditionEntry>();
            var gateway = new ListConditionEntryGateway();

            StringBuilder query = new StringBuilder();
            WhereQueryBuilder whereQuery = new WhereQueryBuilder(query);

            query.Append(gateway.SelectPhrase);

            // The SQL Server form of the lock hint goes right after the select phrase, before any
            // WHERE text. The PostgreSQL form is appended after ORDER BY further down.
            if (withUpdlock)
            {
                query.AppendFormat(" {0}", DatabaseFactory.GetLockHintForSqlServer(QueryLockHint.ForUpdate));
            }

            if (beCondition != null)
            {
                AppendWherePhraseForEntry(whereQuery, beCondition);
            }

            // ページ番号, 列番号の順でソートする。
            List<string> columnNameList = new List<string>();
            columnNameList.AddRange(new string[] { "PageNumber", "ColumnNumber" });

            // Both sort columns share one direction. It is ascending when no condition is given or
            // OrderByDirection is true, otherwise descending, giving for example " ORDER BY
            // PageNumber ASC, ColumnNumber ASC".
            string asc = (beCondition == null || beCondition.OrderByDirection) ? " ASC" : " DESC";
            
            string orderby = " ORDER BY " + string.Join(", ", columnNameList.ConvertAll<string>(
                            (s) => s + asc).ToArray());
            query.Append(orderby);

            if (withUpdlock)
            {
                query.AppendFormat(" {0}", DatabaseFactory.GetLockHintForPostgeSql(QueryLockHint.ForUpdate));
            }

            using (IDataReader reader = gateway.ExecuteReader(
                query, whereQuery.Parameters))
            {
                while (reader.Read())
                {
                    beReturnList.Add(CreateEntryFromReader(reader));
                }
            }
            return beReturnList;
        }

        /// <summary>
        /// Throws NotImplementedException on every call. MargeEntry uses the two-argument overload
        /// instead.
        /// </summary>
        [MethodExceptionAttribute(ExceptionVerbType.Select)]
        [TransactionSupportAttribute(TransactionMode.Required)]
        public virtual List<BEListConditionEntry> SelectEntry(BEListConditionCondition beCondition)
        {
            throw new NotImplementedException("使っていません。");
        }

        [MethodExceptionAttribute(ExceptionVerbType.Create)]
        [TransactionSupportAttribute(TransactionMode.Required)]
        public virtual BEListConditionEntry InsertEntry(BEListConditionEntry beInsert)
        {
            throw new NotImplementedException("使っていません。");
        }

        [MethodExceptionAttribute(ExceptionVerbType.Delete)]
        [TransactionSupportAttribute(TransactionMode.Required)]
        public virtual int DeleteEntry(int id)
        {
            // Passes the list condition id to the entry gateway and returns its count. The
            // wrappers call this before deleting or updating the header.
            var gateway = new ListConditionEntryGateway();

            return gateway.Delete(id);
        }

        [MethodExceptionAttribute(ExceptionVerbType.Delete)]
        [TransactionSupportAttribute(TransactionMode.Required)]
        public virtual int DeleteEntry()
        {
            throw new NotImplementedException("使っていません。");
        }

        [MethodExceptionAttribute(ExceptionVerbType.Create)]
        [TransactionSupportAttribute(TransactionMode.Required)]
        public virtual int BatchInsertEntry(List<BEListConditionEntry> beInsertList)
        {

            // Builds one text of consecutive INSERT statements per batch. Each row's parameters
            // get a numeric suffix so that names stay unique within one command.
            StringBuilder query = new StringBuilder();
            List<IDbDataParameter> arrParam = new List<IDbDataParameter>();
            var gateway = new ListConditionEntryGateway();

            int insertCount = 0;

            query = new StringBuilder();
            arrParam = new List<IDbDataParameter>();

            // Counts rows in the current batch and supplies the suffix, starting at 1.
            int i = 0;
            beInsertList.ForEach((beInsert) =>
            {
                string no = (++i).ToString();

                query.Append("INSERT INTO ");
                query.Append("ListConditionEntry");
                query.Append(" (");
                foreach (var columnName in gateway.ColumnList)
                {
                    query.Append(columnName);
                    query.Append(", ");
                }
                // Drops the trailing ", " left by the column loop; the same is done after the
                // VALUES loop.
                query.Remove(query.Length - 2, 2);

                query.Append(") VALUES (");
                foreach (var columnName in gateway.ColumnList)
                {
                    query.Append("@");
                    query.Append(columnName);
                    query.AppendLine(no);
                    query.Append(", ");
                }
                query.Remove(query.Length - 2, 2);

                query.Append(");");
                query.AppendLine();

                arrParam.Add(DatabaseFactory.CreateParameter("@ListConditionId" + no, DbType.Int32, beInsert.ListConditionId));
                arrParam.Add(DatabaseFactory.CreateParameter("@PageNumber" + no, DbType.Int32, beInsert.PageNumber));
                arrParam.Add(DatabaseFactory.CreateParameter("@ColumnNumber" + no, DbType.Int32, beInsert.ColumnNumber));
                arrParam.Add(DatabaseFactory.CreateParameter("@EntryRemString" + no, DbType.String,
                    33 + 1, TableGateway.ToDBString(beInsert.EntryRemString)));
                arrParam.Add(DatabaseFactory.CreateParameter("@EntryBuId" + no, DbType.Int32, beInsert.EntryBuId));
                arrParam.Add(DatabaseFactory.CreateParameter("@EntryBuGroupId" + no, DbType.Int32, beInsert.EntryBuGroupId));

                // With 650 rows, commands run at rows 300 and 600 inside the loop, each using
                // suffixes 1 to 300. The remaining 50 rows, with suffixes 1 to 50, run after the
                // loop.
                if (i == BatchInsertEntryMaxCount)
                {
                    insertCount += gateway.ExecuteCommand(query, arrParam);
                    // The lambda captures the query variable itself, so the check after the loop
                    // sees this new builder.
                    query = new StringBuilder();
                    arrParam.Clear();
                    i = 0;
                }
            });

            // An empty list, or a total that is an exact multiple of 300, leaves the builder
            // empty, so no extra command is sent. An empty list returns 0.
            if (query.Length > 0)
            {
                insertCount += gateway.ExecuteCommand(query, arrParam);
            }
            // Sum of the counts returned by each ExecuteCommand call.
            return insertCount;
        }
#endregion

        #region wrapper

        [MethodExceptionAttribute(ExceptionVerbType.Select)]
		[TransactionSupportAttribute(TransactionMode.Required)]
        public virtual List<BEListCondition> SelectWrapper(BEListConditionCondition beCondition, bool withUpdlock)
        {
            // Headers are loaded first, then their entries are attached using the same lock
            // setting.
            List<BEListCondition> beReturnList = this.Select(beCondition, withUpdlock);
            this.MargeEntry(beReturnList, withUpdlock);

            return beReturnList;
        }

        [MethodExceptionAttribute(ExceptionVerbType.Select)]
		[TransactionSupportAttribute(TransactionMode.Required)]
        public virtual List<BEListCondition> SelectWrapper(BEListConditionCondition beCondition)
        {
            return this.SelectWrapper(beCondition, false);
        }

        [MethodExceptionAttribute(ExceptionVerbType.Create)]
		[TransactionSupportAttribute(TransactionMode.Required)]
        public virtual BEListCondition InsertWrapper(BEListCondition beInsert)
        {
            // The header must be written first. Insert assigns the generated Id to beInsert and
            // returns that same object, so each entry gets the new id as ListConditionId before
            // the entries are written.
            BEListCondition beInsertReturn = Insert(beInsert);
            beInsertReturn.ListConditionEntryList.ForEach((target) =>
            {
                target.ListConditionId = beInsertReturn.Id;
            });

            // beInsert and beInsertReturn are the same object, so this is the list whose ids were
            // just set.
            BatchInsertEntry(beInsert.ListConditionEntryList);

            return beInsertReturn;
        }

        [MethodExceptionAttribute(ExceptionVerbType.Delete)]
		[TransactionSupportAttribute(TransactionMode.Required)]
        public virtual int DeleteWrapper(BEListCondition beDelete)
        {
            // Entries are deleted first, then the header; the header's delete count is returned.
            DeleteEntry(beDelete.Id);
            return this.Delete(beDelete);
        }

        [MethodExceptionAttribute(ExceptionVerbType.Delete)]
        [TransactionSupportAttribute(TransactionMode.Required)]
        public virtual int DeleteWrapper(int id)
        {
            throw new NotImplementedException("使っていません。");
        }

        [MethodExceptionAttribute(ExceptionVerbType.Update)]
		[TransactionSupportAttribute(TransactionMode.Required)]
        public virtual BEListCondition UpdateWrapper(BEListCondition beUpdate,  out int updatedCount)
        {
            // Replaces all entries: it deletes the existing rows, updates the header, then
            // reinserts the current list. Entries are reinserted even when updatedCount is 0.
            DeleteEntry(beUpdate.Id);
            BEListCondition beUpdateReturn = this.Update(beUpdate, out updatedCount);
            beUpdateReturn.ListConditionEntryList.ForEach((beListConditionEntry) =>
            {
                beListConditionEntry.ListConditionId = beUpdateReturn.Id;
            });

            BatchInsertEntry(beUpdateReturn.ListConditionEntryList);

            return beUpdateReturn;
        }

        /// <summary>
        /// Appends each header's entries to its ListConditionEntryList, keeping whatever the list
        /// already holds.
        /// </summary>
        protected virtual void MargeEntry(List<BEListCondition> beListConditionList, bool withUpdlock)
        {
            List<List<BEListCondition>> beListConditionListBlockCollection = new List<List<BEListCondition>>();
            List<BEListCondition> beListConditionListBlock = new List<BEListCondition>();
            beListConditionListBlockCollection.Add(beListConditionListBlock);

            beListConditionList.ForEach((target) =>
            {
                // Caps each block, and so each IN list, at 2000 ids. For example, 4500 headers
                // give blocks of 2000, 2000 and 500, which means three entry queries.
                if (beListConditionListBlock.Count == 2000)
                {
                    beListConditionListBlock = new List<BEListCondition>();
                    beListConditionListBlockCollection.Add(beListConditionListBlock);
                }
                beListConditionListBlock.Add(target);
            });

            beListConditionListBlockCollection.ForEach((targetBlock) =>
            {
                // An empty input leaves only the first, empty block; it is skipped, so no query
                // runs.
                if (targetBlock.Count == 0)
                {
                    return;
                }

                BEListConditionCondition beCondition = new BEListConditionCondition();
                beCondition.IdOperator = WhereQueryOperator.In;
                targetBlock.ForEach((target) =>
                {
                    beCondition.IdCollection.Add(target.Id);
                });

                List<BEListConditionEntry> beList = SelectEntry(beCondition, withUpdlock);

                // Groups the fetched entries by parent id. ToLookup keeps source order within each
                // group, so each header's entries stay in the page and column order returned by
                // SelectEntry. Headers with no entries keep their lists unchanged.
                var ListConditionEntryLookup = beList.ToLookup(target => target.ListConditionId);
                targetBlock.ForEach((target) =>
                {
                    if (ListConditionEntryLookup.Contains(target.Id))
                    {
                        target.ListConditionEntryList.AddRange(
                            ListConditionEntryLookup[target.Id]);
                    }
                });

            });
        }
        #endregion

        [MethodExceptionAttribute(ExceptionVerbType.Delete)]
		[TransactionSupportAttribute(TransactionMode.Required)]
        public virtual int Delete(int id)
        {
            throw new NotImplementedException("使っていません。");
        }

        [MethodExceptionAttribute(ExceptionVerbType.Select)]
		[TransactionSupportAttribute(TransactionMode.Required)]
        public virtual List<BEListCondition> Select(BEListConditionCondition beCondition)
        {
            throw new NotImplementedException("使っていません。");
        }
    }
}
