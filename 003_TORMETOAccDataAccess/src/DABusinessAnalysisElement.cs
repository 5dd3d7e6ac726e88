/*
 * Reads analysis elements and their entry rows, attaching each element's entries to it, and also
 * deletes, counts, inserts and updates entry rows in batches. Reads go through SelectWrapper:
 * Select loads the elements, filtered only by Institution, then SelectEntry loads entry rows
 * filtered by MgrId, BuGroupId and BuId, and the entries are matched to elements by
 * BusinessAnalysisElementId. When any of those three ids is an IN condition with values, the IN
 * lists are dropped from the SQL and applied in memory instead, so the query does not carry one
 * parameter per listed id. The batch update and delete methods concatenate one statement per
 * entry, with numbered parameter names, and send them to the database in chunks.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Text;
using System.Linq;
using TORMETO.Acc.BusinessEntity;
using TORMETO.BaseFramework;
using TORMETO.BaseFramework.DB;

namespace TORMETO.Acc.DataAccess
{
    /// <summary>
    /// The ContextBoundObject base plus these context attributes put the class's calls under the
    /// framework's exception, logging and session handling; the strings passed here are the same
    /// values as Info and ErrCode below.
    /// </summary>
    [ExceptionContext("経営分析分析要素", "DA", ServerLayerType.DataAccess)]
    [LoggingContext]
    [SessionContext(SessionMode.FullAuto)]
    internal class DABusinessAnalysisElement : ContextBoundObject
    {
        /// <summary>
        /// Same text as the ExceptionContext attribute's first argument, exposed for code that
        /// reports errors for this class.
        /// </summary>
        internal const string Info = "経営分析分析要素";
        internal const string ErrCode = "DA";

        #region SelectWrapper Method (public virtual)
        /// <summary>
        /// Convenience overload that reads without row locks.
        /// </summary>
        [MethodException(ExceptionVerbType.Execute)]
        [TransactionSupport(TransactionMode.Required)]
        public virtual List<BEBusinessAnalysisElement> SelectWrapper(BEBusinessAnalysisElementCondition beCondition)
        {
            return this.SelectWrapper(beCondition, false);
        }

        /// <summary>
        /// Returns the elements from Select, each with its BusinessAnalysisElementEntryList set;
        /// elements with no matching entry get an empty list, never null.
        /// </summary>
        [MethodException(ExceptionVerbType.Execute)]
        [TransactionSupport(TransactionMode.Required)]
        public virtual List<BEBusinessAnalysisElement> SelectWrapper(BEBusinessAnalysisElementCondition beCondition, bool withUpdlock)
        {
            // 経営分析要素を取得
            List<BEBusinessAnalysisElement> beBusinessAnalysisElementList = this.Select(beCondition, withUpdlock);

            // 経営分析要素のEntryを取得し、名寄せ取得した経営分析要素に関連付ける
            if (this.IsSelectToOverParameter(beCondition))
            {
                // SQLのパラメータ数の上限を超える場合はまず全検索して名寄せしてから検索条件で絞る
                BEBusinessAnalysisElementCondition conditionToOverParameter = this.CreateConditionToOverParameter(beCondition);
                // The cleared condition still keeps every non-IN id filter, so the rows fetched
                // here are a superset of what the caller asked for and are narrowed by
                // MargeEntryToOverParameter.
                List<BEBusinessAnalysisElementEntry> selectedEntryList = this.SelectEntry(conditionToOverParameter, withUpdlock);
                // The untouched beCondition is passed, not the cleared copy, because the in-memory
                // filter needs the original IN lists.
                this.MargeEntryToOverParameter(beBusinessAnalysisElementList, selectedEntryList, beCondition);
            }
            else
            {
                // Without IN lists the SQL filter is already the final one, so every returned
                // entry is eligible for matching.
                List<BEBusinessAnalysisElementEntry> selectedEntryList = this.SelectEntry(beCondition, withUpdlock);
                this.MargeEntry(beBusinessAnalysisElementList, selectedEntryList);
            }

            return beBusinessAnalysisElementList;
        }
        #endregion

        #region Select Method (public virtual)
        /// <summary>
        /// Element rows are filtered only by Institution; the MgrId, BuGroupId and BuId fields of
        /// the condition never limit which elements come back, only which entries they get.
        /// </summary>
        [MethodException(ExceptionVerbType.Execute)]
        [TransactionSupport(TransactionMode.Required)]
        public virtual List<BEBusinessAnalysisElement> Select(BEBusinessAnalysisElementCondition beCondition, bool withUpdlock)
        {
            BusinessAnalysisElementGateway gateway = new BusinessAnalysisElementGateway();
            StringBuilder sbQuery = new StringBuilder();

            // The SELECT phrase comes from the gateway and fixes the column order that
            // CreateFromReader reads by position.
            sbQuery.Append(gateway.SelectPhrase);

            if (withUpdlock)
            {
                // The SQL Server lock hint is placed right after the FROM target, where that
                // dialect expects a table hint; the PostgreSQL hint is added at the very end,
                // after ORDER BY, where FOR UPDATE belongs.
                sbQuery.AppendFormat(" {0}", DatabaseFactory.GetLockHintForSqlServer(QueryLockHint.ForUpdate));
            }

            // The builder writes WHERE and AND clauses into sbQuery and gathers the matching
            // parameters, so it must be created before the ORDER BY text is appended.
            WhereQueryBuilder whereQuery = new WhereQueryBuilder(sbQuery);

            if (beCondition != null)
            {
                // A null condition means no WHERE clause, so every element is returned.
                AppendWherePhrase(whereQuery, beCondition);
            }

            // Order By句を生成
            sbQuery.Append(this.CreateOrderbyPhrase(new List<string>() {"Institution", "Code"}));

            if (withUpdlock)
            {
                // Appended after ORDER BY because a PostgreSQL locking clause must come last in
                // the statement.
                sbQuery.AppendFormat(" {0}", DatabaseFactory.GetLockHintForPostgeSql(QueryLockHint.ForUpdate));
            }

            List<BEBusinessAnalysisElement> beBusinessAnalysisElementList = new List<BEBusinessAnalysisElement>();

            // The reader is disposed by the using block even if a row fails to convert.
            using (IDataReader reader = gateway.ExecuteReader(sbQuery, whereQuery.Parameters))
            {
                while (reader.Read())
                {
                    beBusinessAnalysisElementList.Add(CreateFromReader(reader));
                }
            }
            return beBusinessAnalysisElementList;
        }
        #endregion Select method (public virtual)

        #region 各検索処理共通メソッド (private)
        // Order By句を作成
        private string CreateOrderbyPhrase(List<string> orderList)
        {
            // Builds " ORDER BY a, b" from the given column names, passing each through
            // DatabaseFactory.GetOrderbyColumn; an empty list would leave a bare ORDER BY with
            // nothing after it.
            StringBuilder sbOrderby = new StringBuilder();
            sbOrderby.Append(" ORDER BY ");
            sbOrderby.Append(string.Join(", ", orderList.ConvertAll(order => DatabaseFactory.GetOrderbyColumn(order, true)).ToArray()));
            return sbOrderby.ToString();
        }

        // SQLのパラメータ数の上限を超える場合は、まず、すべて検索して名寄せしてから検索条件で絞る対象の検索条件か調べる
        private bool IsSelectToOverParameter(BEBusinessAnalysisElementCondition beCondition)
        {
            // A null condition means no filters at all, so there is nothing to move into memory.
            if (beCondition == null) { return false; }
            // True as soon as any one of the three ids uses IN with a non-empty list; an IN
            // operator with an empty list does not count.
            if (!this.IsMgrIdInCollection(beCondition) && !this.IsBuGroupIdInCollection(beCondition) && !this.IsBuIdInCollection(beCondition)) { return false; }
            return true;
        }

        // 個人IDがIN検索条件か判断
        private bool IsMgrIdInCollection(BEBusinessAnalysisElementCondition beCondition)
        {
            // The operator is tested first, so the collection's Count is read only for IN
            // conditions; the collection must not be null when the operator is In.
            return beCondition.MgrIdOperator == WhereQueryOperator.In && beCondition.MgrIdCollection.Count > 0;
        }

        // 部門グループIDがIN検索条件か判断
        private bool IsBuGroupIdInCollection(BEBusinessAnalysisElementCondition beCondition)
        {
            return beCondition.BuGroupIdOperator == WhereQueryOperator.In && beCondition.BuGroupIdCollection.Count > 0;
        }

        // 部門IDがIN検索条件か判断
        private bool IsBuIdInCollection(BEBusinessAnalysisElementCondition beCondition)
        {
            return beCondition.BuIdOperator == WhereQueryOperator.In && beCondition.BuIdCollection.Count > 0;
        }

        // SQLのパラメータ数の上限を超える場合は、まずはすべて取得して検索する
        private BEBusinessAnalysisElementCondition CreateConditionToOverParameter(BEBusinessAnalysisElementCondition beCondition)
        {
            // Works on a clone so the caller's condition still holds its IN lists for the later
            // in-memory filter.
            BEBusinessAnalysisElementCondition conditionToOverParameter = beCondition.Clone();

            // IN検索するコレクションが存在した場合は検索条件を追加しない
            if (this.IsMgrIdInCollection(beCondition))
            {
                // New empty lists are assigned rather than the existing ones cleared, so the
                // original condition's lists stay intact even if the clone shares list references.
                conditionToOverParameter.MgrIdCollection = new List<int>();
                // With the operator set to NONE, AppendWherePhrase_Entry adds no clause for this
                // id, leaving the SQL free of the long IN parameter list.
                conditionToOverParameter.MgrIdOperator = WhereQueryOperator.NONE;
            }
            if (this.IsBuGroupIdInCollection(beCondition))
            {
                conditionToOverParameter.BuGroupIdCollection = new List<int>();
                conditionToOverParameter.BuGroupIdOperator = WhereQueryOperator.NONE;
            }
            if (this.IsBuIdInCollection(beCondition))
            {
                conditionToOverParameter.BuIdCollection = new List<int>();
                conditionToOverParameter.BuIdOperator = WhereQueryOperator.NONE;
            }

            return conditionToOverParameter;
        }

        // SQLのパラメータ数の上限を超える場合は、まず、すべて検索して名寄せしてから検索条件で絞る
        private void MargeEntryToOverParameter(List<BEBusinessAnalysisElement> beBusinessAnalysisElementList, List<BEBusinessAnalysisElementEntry> selectedEntryList, BEBusinessAnalysisElementCondition originalCondition)
        {
            // HashSet lookups keep the per-entry filter cheap for large IN lists; new HashSet
            // throws on a null collection, so all three collections must be non-null here even
            // when their operator is not In.
            var mgrIdHashSet = new HashSet<int>(originalCondition.MgrIdCollection);
            var buGroupIdHashSet = new HashSet<int>(originalCondition.BuGroupIdCollection);
            var buIdHashSet = new HashSet<int>(originalCondition.BuIdCollection);
            // An entry is kept when it matches any one of the active IN lists, so the lists act as
            // OR; for example, with MgrIdCollection {5} and BuIdCollection {9}, an entry with
            // MgrId 5 and BuId 3 is kept.
            List<BEBusinessAnalysisElementEntry> targetEntryList = selectedEntryList.FindAll(selectedEntry => {
                if (this.IsMgrIdInCollection(originalCondition) && mgrIdHashSet.Contains(selectedEntry.MgrId))
                {
                    return true;
                }
                if (this.IsBuGroupIdInCollection(originalCondition) && buGroupIdHashSet.Contains(selectedEntry.BuGroupId))
                {
                    return true;
                }
                if (this.IsBuIdInCollection(originalCondition) && buIdHashSet.Contains(selectedEntry.BuId))
                {
                    return true;
                }
                // An entry that matches none of the active IN lists is dropped even if it belongs
                // to a selected element.
                return false;
            });

            // Same matching as MargeEntry, but against the filtered list; each element's list is
            // replaced, not appended to.
            beBusinessAnalysisElementList.ForEach(element => {
                element.BusinessAnalysisElementEntryList = targetEntryList.FindAll(entry => entry.BusinessAnalysisElementId == element.Id);
            });
        }

        /// <summary>
        /// For every element, scans the whole entry list and keeps rows whose
        /// BusinessAnalysisElementId equals the element's Id, so the cost grows with elements times
        /// entries.
        /// </summary>
        private void MargeEntry(List<BEBusinessAnalysisElement> beBusinessAnalysisElementList, List<BEBusinessAnalysisElementEntry> selectedEntryList)
        {
            beBusinessAnalysisElementList.ForEach(element => {
                element.BusinessAnalysisElementEntryList = selectedEntryList.FindAll(entry => entry.BusinessAnalysisElementId == element.Id);
            });
        }
        #endregion

        #region SelectEntry Method (private)
        /// <summary>
        /// Loads entry rows for the condition, ordered by MgrId, BuGroupId, BuId, with the same
        /// two-position lock handling as Select.
        /// </summary>
        [MethodException(ExceptionVerbType.Execute)]
        [TransactionSupport(TransactionMode.Required)]
        private List<BEBusinessAnalysisElementEntry> SelectEntry(BEBusinessAnalysisElementCondition beCondition, bool withUpdlock)
        {
            // Uses the entry gateway, whose SELECT phrase must list columns in the order
            // CreateFromReader_Entry reads them.
            BusinessAnalysisElementEntryGateway gateway = new BusinessAnalysisElementEntryGateway();
            StringBuilder sbQuery = new StringBuilder();

            // Entry rows are selected without reference to the element query, so they are matched
            // to elements only afterwards in memory.
            sbQuery.Append(gateway.SelectPhrase);

            if (withUpdlock)
            {
                // Same placement reason as in Select: SQL Server hint after the FROM target,
                // PostgreSQL hint at the end.
                sbQuery.AppendFormat(" {0}", DatabaseFactory.GetLockHintForSqlServer(QueryLockHint.ForUpdate));
            }

            WhereQueryBuilder whereQuery = new WhereQueryBuilder(sbQuery);

            // AppendWherePhrase_Entry has no null check of its own, so this guard is what keeps a
            // null condition from failing.
            if (beCondition != null)
            {
                AppendWherePhrase_Entry(whereQuery, beCondition);
            }

            // Order By句を生成            
            sbQuery.Append(CreateOrderbyPhrase(new List<string>() { "MgrId", "BuGroupId", "BuId"}));

            if (withUpdlock)
            {
                // Added after ORDER BY, as PostgreSQL requires.
                sbQuery.AppendFormat(" {0}", DatabaseFactory.GetLockHintForPostgeSql(QueryLockHint.ForUpdate));
            }

            List<BEBusinessAnalysisElementEntry> selectedEntryList = new List<BEBusinessAnalysisElementEntry>();

            // Each row becomes one BEBusinessAnalysisElementEntry; no matching to elements happens
            // here.
            using (IDataReader reader = gateway.ExecuteReader(sbQuery, whereQuery.Parameters))
            {
                while (reader.Read())
                {
                    selectedEntryList.Add(CreateFromReader_Entry(reader));
                }
            }
            return selectedEntryList;
        }
        #endregion

        #region CreateFromReader method (protected static)
        /// <summary>
        /// Reads by position, so the order Id, Institution, Code, Name, Unit, IntegerDigit,
        /// DecimalDigit must match the gateway's SELECT phrase; Institution and the two digit
        /// columns are read as 16-bit integers and fail if the column type differs.
        /// </summary>
        protected static BEBusinessAnalysisElement CreateFromReader(IDataReader reader)
        {
            BEBusinessAnalysisElement aBEBusinessAnalysisElement = new BEBusinessAnalysisElement();

            int seq = 0;

            aBEBusinessAnalysisElement.Id = reader.GetInt32(seq++);
            aBEBusinessAnalysisElement.Institution = (InstitutionType)reader.GetInt16(seq++);
            aBEBusinessAnalysisElement.Code = TableGateway.FromDBString(reader, seq++);
            aBEBusinessAnalysisElement.Name = TableGateway.FromDBString(reader, seq++);
            aBEBusinessAnalysisElement.Unit = TableGateway.FromDBString(reader, seq++);
            aBEBusinessAnalysisElement.IntegerDigit = reader.GetInt16(seq++);
            aBEBusinessAnalysisElement.DecimalDigit = reader.GetInt16(seq++);

            return aBEBusinessAnalysisElement;
        }
        #endregion

        #region AppendWherePhrase method (protected static)
        /// <summary>
        /// Only the Institution condition is applied to element rows; WhereQueryBuilderHelper
        /// chooses between the single value and the collection according to the operator.
        /// </summary>
        protected static void AppendWherePhrase(WhereQueryBuilder whereQuery, BEBusinessAnalysisElementCondition beCondition)
        {
            if (beCondition == null) return;

            WhereQueryBuilderHelper.Append(whereQuery, beCondition.InstitutionOperator, "Institution", beCondition.Institution, beCondition.InstitutionCollection);
        }
        #endregion

        #region Select method (public virtual)
        /// <summary>
        /// Lock-free overload that returns elements without their entries; use SelectWrapper when
        /// entries are needed.
        /// </summary>
        [MethodException(ExceptionVerbType.Execute)]
        [TransactionSupport(TransactionMode.Required)]
        public virtual List<BEBusinessAnalysisElement> Select(BEBusinessAnalysisElementCondition beCondition)
        {
            return this.Select(beCondition, false);
        }
        #endregion Select method (public virtual)

        #region AppendWherePhrase_Entry method (private static)
        /// <summary>
        /// Appends one clause per id kind; the three kinds are combined in one WHERE, and an id
        /// whose operator is NONE adds nothing.
        /// </summary>
        private static void AppendWherePhrase_Entry(WhereQueryBuilder whereQuery, BEBusinessAnalysisElementCondition beCondition)
        {
            WhereQueryBuilderHelper.Append(whereQuery, beCondition.MgrIdOperator, "MgrId", beCondition.MgrId, beCondition.MgrIdCollection);
            WhereQueryBuilderHelper.Append(whereQuery, beCondition.BuGroupIdOperator, "BuGroupId", beCondition.BuGroupId, beCondition.BuGroupIdCollection);
            WhereQueryBuilderHelper.Append(whereQuery, beCondition.BuIdOperator, "BuId", beCondition.BuId, beCondition.BuIdCollection);            
        }
        #endregion

        #region CreateFromReader_Entry method (private static)
        /// <summary>
        /// Reads columns by position in the order element id, MgrId, BuGroupId, BuId, Element; the
        /// three ids go through FromDBInt because they may be NULL, and the update and delete paths
        /// treat an id of 0 as a NULL column.
        /// </summary>
        private static BEBusinessAnalysisElementEntry CreateFromReader_Entry(IDataReader reader)
        {
            BEBusinessAnalysisElementEntry aBEBusinessAnalysisElementEntry = new BEBusinessAnalysisElementEntry();
            int seq = 0;
            aBEBusinessAnalysisElementEntry.BusinessAnalysisElementId = reader.GetInt32(seq++);
            aBEBusinessAnalysisElementEntry.MgrId = TableGateway.FromDBInt(reader, seq++);
            aBEBusinessAnalysisElementEntry.BuGroupId = TableGateway.FromDBInt(reader, seq++);
            aBEBusinessAnalysisElementEntry.BuId = TableGateway.FromDBInt(reader, seq++);            
            aBEBusinessAnalysisElementEntry.Element = reader.GetDecimal(seq++);

            return aBEBusinessAnalysisElementEntry;
        }
        #endregion

        #region DeleteEntryByEntryTypeAndId Method (public virtual)
        /// <summary>
        /// Deletes every entry row whose MgrId, BuGroupId or BuId, picked by entryItemType, equals
        /// id, and returns the affected row count.
        /// </summary>
        [MethodException(ExceptionVerbType.Delete)]
        [TransactionSupport(TransactionMode.Required)]
        public virtual int DeleteEntryByEntryTypeAndId(EntryItemType entryItemType, int id)
        {
            BusinessAnalysisElementEntryGateway gateway = new BusinessAnalysisElementEntryGateway();
            StringBuilder queryString = new StringBuilder();
            queryString.Append("DELETE FROM ");
            queryString.Append(BusinessAnalysisElementEntryGateway.TableName);

            string deleteTargetColumn = string.Empty;
            switch (entryItemType)
            {
                case EntryItemType.Mgr:
                    deleteTargetColumn = "MgrId";
                    break;
                case EntryItemType.BuGroup:
                    deleteTargetColumn = "BuGroupId";
                    break;
                case EntryItemType.Bu:
                    deleteTargetColumn = "BuId";
                    break;
                // Any other entry type returns 0 before a command is built, so nothing is deleted.
                default:
                    return 0;
            }

            WhereQueryBuilder whereQuery = new WhereQueryBuilder(queryString);
            // Adds the WHERE clause and its parameter for the chosen column; the builder was
            // created over the DELETE text, so the clause follows the table name.
            whereQuery.Append(deleteTargetColumn, id);

            int count = gateway.ExecuteCommand(queryString, whereQuery.Parameters);
            return count;
        }
        #endregion
        
        #region SelectAllEntry Method (public virtual)
        [MethodException(ExceptionVerbType.Execute)]
        [TransactionSupport(TransactionMode.Required)]
        public virtual List<BEBusinessAnalysisElementEntry> SelectAllEntry()
        {
            // Reads the whole entry table, without filter or lock, ordered by element id so rows
            // for one element are grouped together.
            BusinessAnalysisElementEntryGateway gateway = new BusinessAnalysisElementEntryGateway();
            StringBuilder sbQuery = new StringBuilder();

            sbQuery.Append(gateway.SelectPhrase);

            sbQuery.Append(CreateOrderbyPhrase(new List<string>() { "BusinessAnalysisElementId" }));

            List<BEBusinessAnalysisElementEntry> beBusinessAnalysisElementEntryList = new List<BEBusinessAnalysisElementEntry>();

            // This ExecuteReader overload takes no parameters because the query has none.
            using (IDataReader reader = gateway.ExecuteReader(sbQuery))
            {
                while (reader.Read())
                {
                    beBusinessAnalysisElementEntryList.Add(CreateFromReader_Entry(reader));
                }
            }
            return beBusinessAnalysisElementEntryList;
        }

        #endregion

        #region BatchInsertEntry Method (public virtual)
        /// <summary>
        /// Inserts every entry through the framework's batch insert command and returns the same
        /// list instance it was given.
        /// </summary>
        [MethodException(ExceptionVerbType.Create)]
        [TransactionSupport(TransactionMode.Required)]
        public virtual List<BEBusinessAnalysisElementEntry> BatchInsertEntry(List<BEBusinessAnalysisElementEntry> beBusinessAnalysisElementEntryList)
        {
            // A null or empty input returns a new empty list, not the caller's list, and never
            // reaches the database.
            if (beBusinessAnalysisElementEntryList == null || beBusinessAnalysisElementEntryList.Count == 0)
            {
                return new List<BEBusinessAnalysisElementEntry>();
            }

            // The column descriptors, in order, tell the batch command each column's name, DbType
            // and how to read its value from an entry.
            List<BatchCommandData<BEBusinessAnalysisElementEntry>> bceEntity = this.CreateInsertEntityList();
            BatchInsertCommand<BEBusinessAnalysisElementEntry> cmd = new BatchInsertCommand<BEBusinessAnalysisElementEntry>(BusinessAnalysisElementEntryGateway.TableName, 10, bceEntity, null);
            cmd.Execute(beBusinessAnalysisElementEntryList);

            return beBusinessAnalysisElementEntryList;
        }

        private List<BatchCommandData<BEBusinessAnalysisElementEntry>> CreateInsertEntityList()
        {
            // The three id columns go through ToDBInt, the write-side counterpart of the FromDBInt
            // reads; Element is sent as DbType.Currency.
            return new List<BatchCommandData<BEBusinessAnalysisElementEntry>>()
            {
                new BatchCommandData<BEBusinessAnalysisElementEntry>
                    (BusinessAnalysisElementEntryGateway.ColBusinessAnalysisElementId, DbType.Int32, null, entity=>entity.BusinessAnalysisElementId),
                new BatchCommandData<BEBusinessAnalysisElementEntry>
                    (BusinessAnalysisElementEntryGateway.ColMgrId, DbType.Int32, null, entity=>TableGateway.ToDBInt(entity.MgrId)),
                new BatchCommandData<BEBusinessAnalysisElementEntry>
                    (BusinessAnalysisElementEntryGateway.ColBuGroupId, DbType.Int32, null, entity=>TableGateway.ToDBInt(entity.BuGroupId)),
                new BatchCommandData<BEBusinessAnalysisElementEntry>
                    (BusinessAnalysisElementEntryGateway.ColBuId, DbType.Int32, null, entity=>TableGateway.ToDBInt(entity.BuId)),
                new BatchCommandData<BEBusinessAnalysisElementEntry>
                    (BusinessAnalysisElementEntryGateway.ColElement, DbType.Currency, null, entity=>(object)entity.Element),
            };
        }

        #endregion

        #region BatchUpdateEntry Method (public virtual)
        /// <summary>
        /// Updates Element for each entry, matching the row by element id and the three ids, and
        /// returns the input list; the database's affected-row counts are not returned.
        /// </summary>
        [MethodException(ExceptionVerbType.Modify)]
        [TransactionSupport(TransactionMode.Required)]
        public virtual List<BEBusinessAnalysisElementEntry> BatchUpdateEntry(List<BEBusinessAnalysisElementEntry> beBusinessAnalysisElementEntryList)
        {
            // Null or empty input returns a new empty list without touching the database.
            if (beBusinessAnalysisElementEntryList == null || beBusinessAnalysisElementEntryList.Count == 0)
            {
                return new List<BEBusinessAnalysisElementEntry>();
            }

            BusinessAnalysisElementEntryGateway gateway = new BusinessAnalysisElementEntryGateway();
            StringBuilder queryString = new StringBuilder();
            List<IDbDataParameter> cmdParameterList = new List<IDbDataParameter>();

            // The running number suffixes every parameter name, so the statements sent together
            // never reuse a name.
            int number = 0;

            beBusinessAnalysisElementEntryList.ForEach(entry =>
            {
                // Pre-increment makes the first suffix "1".
                string numberString = (++number).ToString();

                // クエリ組み立て
                this.SetBatchUpdateQuery(queryString, entry, numberString);

                // コマンドパラメータの作成
                cmdParameterList.AddRange(this.CreateBatchUpdateParameter(entry, numberString));

                // パラメータ数が増えすぎないよう都度実行する
                if (cmdParameterList.Count >= 2000)
                {
                    // All the UPDATE statements collected so far go out in one command, inside the
                    // transaction the method runs under.
                    gateway.ExecuteCommand(queryString, cmdParameterList);
                    // 初期化
                    queryString = new StringBuilder();
                    cmdParameterList.Clear();
                    // Numbering restarts because the next chunk is a separate command with its own
                    // parameter names.
                    number = 0;
                }
            });

            // Sends the last, partly filled chunk; an empty builder means the final entry already
            // triggered a flush.
            if (queryString.Length > 0)
            {
                gateway.ExecuteCommand(queryString, cmdParameterList);
            }

            return beBusinessAnalysisElementEntryList;
        }

        /// <summary>
        /// Appends one UPDATE ending in ";" and a newline; for example, with number 3, MgrId 7 and
        /// the other ids 0, it filters on the element id and MgrId parameters suffixed 3 and on
        /// BuGroupId IS NULL and BuId IS NULL.
        /// </summary>
        private void SetBatchUpdateQuery(StringBuilder queryString, BEBusinessAnalysisElementEntry entry, string number)
        {
            queryString.AppendFormat("UPDATE {0} ", BusinessAnalysisElementEntryGateway.TableName);
            // The SET target is the literal column Element while the parameter name is built from
            // ColElement; CreateBatchUpdateParameter must build the same name.
            queryString.AppendFormat("SET Element = @{0}{1} ", BusinessAnalysisElementEntryGateway.ColElement, number);
            queryString.AppendFormat(" WHERE {0} = @{0}{1}", BusinessAnalysisElementEntryGateway.ColBusinessAnalysisElementId, number);
            queryString.Append(this.MakeWherePart(entry.MgrId, BusinessAnalysisElementEntryGateway.ColMgrId, number));
            queryString.Append(this.MakeWherePart(entry.BuGroupId, BusinessAnalysisElementEntryGateway.ColBuGroupId, number));
            queryString.Append(this.MakeWherePart(entry.BuId, BusinessAnalysisElementEntryGateway.ColBuId, number));
            queryString.AppendLine(";");
        }

        /// <summary>
        /// An id of 0 becomes IS NULL with no parameter, otherwise an equality on a numbered
        /// parameter; this must agree with the != 0 checks in the parameter builders so every
        /// placeholder has exactly one parameter.
        /// </summary>
        private string MakeWherePart(int value, string itemName, string number)
        {
            if (value == 0)
            {
                return string.Format(" AND {0} IS NULL", itemName);
            }
            return string.Format(" AND {0} = @{0}{1}", itemName, number);
        }

        /// <summary>
        /// Builds the parameters for one UPDATE statement; the names must match SetBatchUpdateQuery
        /// character for character, including the number suffix.
        /// </summary>
        private List<IDbDataParameter> CreateBatchUpdateParameter(BEBusinessAnalysisElementEntry entry, string number)
        {
            List<IDbDataParameter> cmdParameterList = new List<IDbDataParameter>();
            cmdParameterList.Add(DatabaseFactory.CreateParameter("@" + BusinessAnalysisElementEntryGateway.ColElement + number, DbType.Currency, entry.Element));
            cmdParameterList.Add(DatabaseFactory.CreateParameter("@" + BusinessAnalysisElementEntryGateway.ColBusinessAnalysisElementId + number, DbType.Int32, entry.BusinessAnalysisElementId));

            // A zero id gets no parameter because MakeWherePart wrote IS NULL for it.
            if (entry.MgrId != 0)
            {
                cmdParameterList.Add(DatabaseFactory.CreateParameter("@" + BusinessAnalysisElementEntryGateway.ColMgrId + number, DbType.Int32, TableGateway.ToDBInt(entry.MgrId)));
            }
            if (entry.BuGroupId != 0)
            {
                cmdParameterList.Add(DatabaseFactory.CreateParameter("@" + BusinessAnalysisElementEntryGateway.ColBuGroupId + number, DbType.Int32, TableGateway.ToDBInt(entry.BuGroupId)));
            }
            if (entry.BuId != 0)
            {
                cmdParameterList.Add(DatabaseFactory.CreateParameter("@" + BusinessAnalysisElementEntryGateway.ColBuId + number, DbType.Int32, TableGateway.ToDBInt(entry.BuId)));
            }
            return cmdParameterList;
        }

        #endregion

        #region BatchDeleteEntry Method (public virtual)
        /// <summary>
        ///  経営分析要素Entryを削除します。
        /// </summary>
        [MethodException(ExceptionVerbType.Delete)]
        [TransactionSupport(TransactionMode.Required)]
        public virtual int BatchDeleteEntry(List<BEBusinessAnalysisElementEntry> beBusinessAnalysisElementEntryList)
        {
            // Same chunking as BatchUpdateEntry, but it sums the affected-row counts from every
            // chunk and returns that total.
            BusinessAnalysisElementEntryGateway gateway = new BusinessAnalysisElementEntryGateway();
            StringBuilder queryString = new StringBuilder();
            List<IDbDataParameter> cmdParameterList = new List<IDbDataParameter>();

            int number = 0;
            // Summed across all chunks, so the result covers the whole list and not just the last
            // command.
            int count = 0;

            beBusinessAnalysisElementEntryList.ForEach(entry =>
            {
                // Suffix numbering starts at 1 and restarts after every flush.
                string numberString = (++number).ToString();

                // クエリ組み立て
                this.SetBatchDeleteQuery(queryString, entry, numberString);

                // コマンドパラメータの作成
                cmdParameterList.AddRange(this.CreateBatchDeleteParameter(entry, numberString));

                // パラメータ数が増えすぎないよう都度実行する
                if (cmdParameterList.Count >= 2000)
                {
                    count += gateway.ExecuteCommand(queryString, cmdParameterList);
                    // 初期化
                    queryString = new StringBuilder();
                    cmdParameterList.Clear();
                    // Reset because the next chunk is sent as a new command.
                    number = 0;
                }
            });

            // Sends whatever is left after the loop; skipped when the last entry triggered a
            // flush.
            if (queryString.Length > 0)
            {
                count += gateway.ExecuteCommand(queryString, cmdParameterList);
            }

            return count;
        }

        /// <summary>
        /// Builds one DELETE ending in ";"; as with updates, an id of 0 matches only rows where
        /// that column IS NULL.
        /// </summary>
        private void SetBatchDeleteQuery(StringBuilder queryString, BEBusinessAnalysisElementEntry entry, string number)
        {
            queryString.AppendFormat("DELETE FROM {0} ", BusinessAnalysisElementEntryGateway.TableName);
            queryString.AppendFormat(" WHERE {0} = @{0}{1}", BusinessAnalysisElementEntryGateway.ColBusinessAnalysisElementId, number);
            queryString.Append(this.MakeWherePart(entry.MgrId, BusinessAnalysisElementEntryGateway.ColMgrId, number));
            queryString.Append(this.MakeWherePart(entry.BuGroupId, BusinessAnalysisElementEntryGateway.ColBuGroupId, number));
            queryString.Append(this.MakeWherePart(entry.BuId, BusinessAnalysisElementEntryGateway.ColBuId, number));
            queryString.AppendLine(";");
        }

        /// <summary>
        /// Parameter names must match those SetBatchDeleteQuery writes; zero ids are skipped to
        /// match their IS NULL clauses.
        /// </summary>
        private List<IDbDataParameter> CreateBatchDeleteParameter(BEBusinessAnalysisElementEntry entry, string number)
        {
            List<IDbDataParameter> cmdParameterList = new List<IDbDataParameter>();
            cmdParameterList.Add(DatabaseFactory.CreateParameter("@" + BusinessAnalysisElementEntryGateway.ColBusinessAnalysisElementId + number, DbType.Int32, entry.BusinessAnalysisElementId));
            if (entry.MgrId != 0)
            {
                cmdParameterList.Add(DatabaseFactory.CreateParameter("@" + BusinessAnalysisElementEntryGateway.ColMgrId + number, DbType.Int32, TableGateway.ToDBInt(entry.MgrId)));
            }
            if (entry.BuGroupId != 0)
            {
                cmdParameterList.Add(DatabaseFactory.CreateParameter("@" + BusinessAnalysisElementEntryGateway.ColBuGroupId + number, DbType.Int32, TableGateway.ToDBInt(entry.BuGroupId)));
            }
            if (entry.BuId != 0)
            {
                cmdParameterList.Add(DatabaseFactory.CreateParameter("@" + BusinessAnalysisElementEntryGateway.ColBuId + number, DbType.Int32, TableGateway.ToDBInt(entry.BuId)));
            }
            return cmdParameterList;
        }
        #endregion

        #region GetContainMasterCount Method (public)
        /// <summary>
        /// Counts how many distinct analysis elements have at least one entry row whose chosen id
        /// column equals id; an unknown entry type throws before any query runs.
        /// </summary>
        [MethodException(ExceptionVerbType.Execute)]
        [TransactionSupport(TransactionMode.Required)]
        public int GetContainMasterCount(EntryItemType entryItemType, int id)
        {
            StringBuilder query = new StringBuilder();
            // COUNT(DISTINCT element id) means several entry rows for the same element count once.
            query.AppendFormat(@"SELECT COUNT (DISTINCT {0}) FROM {1} ",
                    BusinessAnalysisElementEntryGateway.ColBusinessAnalysisElementId,
                    BusinessAnalysisElementEntryGateway.TableName);

            string targetColumnName = this.GetTargetColumnName(entryItemType);

            WhereQueryBuilder wb = new WhereQueryBuilder(query);
            wb.Append(targetColumnName, id);

            // Runs through a new Database instance rather than an entry gateway and casts the
            // scalar result straight to int.
            return (int)new Database().ExecuteScalar(query.ToString(), wb.GetParameterArray());
        }

        /// <summary>
        /// Maps the entry type to its id column constant; it throws for any type other than Mgr, Bu
        /// and BuGroup.
        /// </summary>
        private string GetTargetColumnName(EntryItemType entryItemType){
            switch (entryItemType)
            {
                case EntryItemType.Mgr: return BusinessAnalysisElementEntryGateway.ColMgrId;
                case EntryItemType.Bu: return BusinessAnalysisElementEntryGateway.ColBuId;
                case EntryItemType.BuGroup: return BusinessAnalysisElementEntryGateway.ColBuGroupId;
                default: throw new TormetoArgumentException("想定していないentryItemtypeが指定されました。");
            }
        }
        #endregion
    }
}
