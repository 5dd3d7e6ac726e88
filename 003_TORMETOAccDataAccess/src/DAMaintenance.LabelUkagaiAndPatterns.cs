/*
 * Builds and runs bulk maintenance SQL for journals, Ukagai records and analysis patterns:
 * clearing tags and stamps, deleting Ukagai data and unused patterns, and deleting analysis
 * patterns in batches. Each public operation builds an id subquery from a condition object with
 * WhereQueryBuilder, embeds it in an outer UPDATE or DELETE, and copies the subquery's parameters
 * into the outer command so one parameter array covers the whole statement. Where parent and child
 * tables are both touched, the statements are ordered so each subquery still sees the rows it
 * selects: header timestamps are set before child labels or stamps change, and child rows are
 * deleted before their header or pattern rows. Each statement runs on a new Database instance. The
 * remaining helpers add the filter clauses for journal and Ukagai conditions and write delete
 * entries to the local sync log.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Data;
using TORMETO.BaseFramework;
using TORMETO.BaseFramework.DB;
using TORMETO.Acc.BusinessEntity;

namespace TORMETO.Acc.DataAccess
{
    internal partial class DAMaintenance : System.ContextBoundObject
    {
        #region 伝票タグ関連

        /// <summary>
        /// 一括タグ削除： 金流訂正仕訳タグ
        /// </summary>
        /// <param name="beCondition"></param>
        [MethodExceptionAttribute(ExceptionVerbType.Modify)]
        [TransactionSupport(TransactionMode.Required)]
        public virtual void BatchEraseLabel_CashFlow(BEMaintenanceJournalCondition beCondition)
        {
            // Selects the distinct cash-flow header ids that have at least one remark row matching
            // the condition; column names are qualified because the subquery joins header and
            // remark tables.
            WhereQueryBuilder subQuerySelectId = CreateSubQuery_SelectHeaderId(beCondition, "CashFlowAdjustedJournalRem", "CashFlowAdjustedJournalHeader");
            // Adds a LabelId test on the joined remark rows, so only headers whose remarks pass it
            // get a new UpdateTime.
            subQuerySelectId.AppendNull("LabelId", false);

            // The header timestamp update runs first, while the remark rows still hold their
            // labels; once the second statement clears the labels, this subquery would no longer
            // select the same headers.
            UpdateCommandBuilder updateTimeCommand = CreateUpdateTimeQuery("CashFlowAdjustedJournalHeader", subQuerySelectId);
            var database = new Database();
            database.ExecuteCommand(updateTimeCommand.ToString(), updateTimeCommand.Parameters.ToArray());

            // Second statement: resets LabelId and LabelString on the matching remark rows
            // themselves.
            UpdateCommandBuilder updateLabelCommand = CreateUpdateLabelQuery(beCondition, "CashFlowAdjustedJournalRem");
            database = new Database();
            database.ExecuteCommand(updateLabelCommand.ToString(), updateLabelCommand.Parameters.ToArray());
        }

        /// <summary>
        /// 一括タグ削除更新用クエリ作成
        /// </summary>
        /// <param name="beCondition"></param>
        /// <param name="tableName"></param>
        /// <returns></returns>
        private static UpdateCommandBuilder CreateUpdateLabelQuery(BEMaintenanceJournalCondition beCondition, string tableName)
        {
            //訂正仕訳
            UpdateCommandBuilder updateCommand = new UpdateCommandBuilder(tableName);
            // The three Append calls fix parameter positions 0, 1 and 2, which the value
            // assignments below rely on; reordering these calls would put the values in the wrong
            // columns.
            updateCommand.Append("LabelId", DbType.Int32);
            updateCommand.Append("LabelString", DbType.String, 30);
            updateCommand.Append("UpdateTime", DbType.DateTime);
            // A cleared tag is stored as LabelId 0 with an empty LabelString.
            updateCommand.Parameters[0].Value = TableGateway.ToDBInt(0);
            updateCommand.Parameters[1].Value = TableGateway.ToDBString(string.Empty);
            updateCommand.Parameters[2].Value = DateTime.Now;

            // The WHERE clause writes into the update command's own buffer and parameter list, so
            // the filter parameters land in the same collection as the SET parameters.
            WhereQueryBuilder where = new WhereQueryBuilder(updateCommand.Buffer, updateCommand.Parameters);

            // The header id list comes from the header table chosen by JournalType, not from the
            // tableName argument.
            WhereQueryBuilder subQuerySelectId = CreateSelectHeaderIdQuery(beCondition);
            where.AppendQueryFormat("WHERE HeaderId IN ({0})", subQuerySelectId);

            // An empty LabelList means every tag is cleared; a non-empty one limits the reset to
            // those LabelIds.
            if (0 < beCondition.LabelList.Count)
            {
                where.AppendCollection("LabelId", beCondition.LabelList);
            }
            where.Append(WhereQueryOperator.NotEqual, "LabelId", 0, null, 0);

            // The subquery was built with its own parameter list, so its parameters must be copied
            // in or the IN (...) clause would reference undefined names.
            updateCommand.Parameters.AddRange(subQuerySelectId.Parameters);
            return updateCommand;
        }

        #endregion

        #region スタンプ, タグ共通

        /// <summary>
        /// 一括スタンプ解除
        /// </summary>
        /// <param name="beCondition"></param>
        [MethodExceptionAttribute(ExceptionVerbType.Modify)]
        [TransactionSupport(TransactionMode.Required)]
        public virtual void BatchEraseStamp(BEMaintenanceJournalCondition beCondition)
        {
            // Same shape as the cash-flow tag case, but on JournalHeader/JournalData, and limited
            // to headers with at least one detail row whose Stamp is not StampMode.None.
            var subQuerySelectId = CreateSubQuery_SelectHeaderId(beCondition, "JournalData", "JournalHeader");
            subQuerySelectId.Append(WhereQueryOperator.NotEqual, string.Format("{0}.Stamp", "JournalData"), StampMode.None, null);

            // Runs before the stamp reset; afterwards no detail row would pass the Stamp <> None
            // test and no header would be stamped with a new UpdateTime.
            UpdateCommandBuilder updateTimeCommand = CreateUpdateTimeQuery("JournalHeader", subQuerySelectId);
            var database = new Database();
            database.ExecuteCommand(updateTimeCommand.ToString(), updateTimeCommand.Parameters.ToArray());

            UpdateCommandBuilder updateStampCommand = CreateUpdateStampQuery(beCondition);
            database = new Database();
            database.ExecuteCommand(updateStampCommand.ToString(), updateStampCommand.Parameters.ToArray());
        }

        /// <summary>
        /// 一括スタンプ解除更新用クエリ作成
        /// </summary>
        /// <param name="beCondition"></param>
        /// <returns></returns>
        private static UpdateCommandBuilder CreateUpdateStampQuery(BEMaintenanceJournalCondition beCondition)
        {
            // SET Stamp = None and UpdateTime = now on JournalData rows; these two Append calls
            // create the SET parameters.
            UpdateCommandBuilder updateCommand = new UpdateCommandBuilder("JournalData");
            updateCommand.Append("Stamp", StampMode.None);
            updateCommand.Append("UpdateTime", DateTime.Now);

            // Shares the update command's buffer and parameters so the WHERE text follows the SET
            // clause directly.
            WhereQueryBuilder where = new WhereQueryBuilder(updateCommand.Buffer, updateCommand.Parameters);

            // JournalType decides which header table the id list is taken from.
            WhereQueryBuilder subQuerySelectId = CreateSelectHeaderIdQuery(beCondition);
            where.AppendQueryFormat("WHERE HeaderId IN ({0}) ", subQuerySelectId);
            where.AppendQuery("AND (Stamp <> @Stamp2) ");

            // With an empty StampList every stamped row is reset; otherwise only rows whose Stamp
            // is in the list. The values are cast to short to match the Int16 parameter used for
            // the Stamp comparison.
            if (0 < beCondition.StampList.Count)
            {
                where.AppendCollection("Stamp", beCondition.StampList.Select(x => (short)x));
            }
            where.Parameters.Add(DatabaseFactory.CreateParameter("@Stamp2", DbType.Int16, (short)StampMode.None));

            // Adds the header-id subquery's parameters after the WHERE parameters so the single
            // array covers every placeholder in the final statement.
            updateCommand.Parameters.AddRange(subQuerySelectId.Parameters);
            return updateCommand;
        }

        #endregion

        #region 仕訳：スタンプ・伝票タグ共通

        /// <summary>
        /// 更新用サブクエリ作成：指定の仕訳条件を満たすデータのId
        /// </summary>
        /// <param name="beCondition"></param>
        /// <param name="tableName"></param>
        /// <param name="headerTableName"></param>
        /// <returns></returns>
        private static WhereQueryBuilder CreateSubQuery_SelectHeaderId(BEMaintenanceJournalCondition beCondition, string tableName, string headerTableName)
        {
            // DISTINCT is needed because the JOIN yields one row per detail row: a header with
            // three matching details would otherwise appear three times.
            StringBuilder queryBuffer = new StringBuilder();
            queryBuffer.AppendFormat("SELECT DISTINCT {0}.Id FROM {0} ", headerTableName);
            WhereQueryBuilder where = new WhereQueryBuilder(queryBuffer);
            where.AppendQuery(string.Format("JOIN {0} ON {1}.Id = {0}.HeaderId ", tableName, headerTableName));
            // Uses the table-qualified condition variant, since header and detail tables share
            // column names such as Id; that variant also adds the memo-state exclusion.
            AppendWhereQuery_JournalCondition(where, beCondition, headerTableName);
            return where;
        }

        /// <summary>
        /// 更新用クエリ作成：UpdateTime項目
        /// </summary>
        /// <param name="headerTableName"></param>
        /// <param name="subQuerySelectId"></param>
        /// <returns></returns>
        private static UpdateCommandBuilder CreateUpdateTimeQuery(string headerTableName, WhereQueryBuilder subQuerySelectId)
        {
            // UPDATE header SET UpdateTime = now for every header id returned by the given
            // subquery.
            UpdateCommandBuilder updateCommand = new UpdateCommandBuilder(headerTableName);
            updateCommand.Append("UpdateTime", DbType.DateTime);
            // Index 0 is the UpdateTime parameter created by the Append just above.
            updateCommand.Parameters[0].Value = DateTime.Now;
            // The WHERE clause shares the update command's buffer and parameter list.
            WhereQueryBuilder where = new WhereQueryBuilder(updateCommand.Buffer, updateCommand.Parameters);
            where.AppendQueryFormat("WHERE Id IN ({0}) ", subQuerySelectId);

            // Copies the subquery's parameters into the outer command so the nested SELECT can be
            // executed with one parameter array.
            updateCommand.Parameters.AddRange(subQuerySelectId.Parameters);
            return updateCommand;
        }

        /// <summary>
        /// 更新用サブクエリ作成：指定の仕訳条件を満たすデータの伝票InternalId
        /// </summary>
        /// <param name="beCondition"></param>
        /// <returns></returns>
        private static WhereQueryBuilder CreateSelectHeaderIdQuery(BEMaintenanceJournalCondition beCondition)
        {
            // Any JournalType other than Normal selects from the cash-flow adjusted header table.
            string tableName = beCondition.JournalType == JournalType.Normal ? "JournalHeader" : "CashFlowAdjustedJournalHeader";

            StringBuilder queryBuffer = new StringBuilder();

            // Plain single-table SELECT, so the unqualified condition helper below is enough.
            queryBuffer.AppendFormat("SELECT Id FROM {0} ", tableName);
            WhereQueryBuilder where = new WhereQueryBuilder(queryBuffer);
            // Returns the query with no WHERE clause.
            if (beCondition == null) return where;

            //対象条件指定
            AppendWhereQueryJournalCondition(where, beCondition);

            //貸借一致チェック：メモ伝票はチェック対象外
            if (!beCondition.IncludesDoubleLineData)
            {
                where.Append(WhereQueryOperator.NotEqualMulti, string.Format("{0}.State", tableName), 0, new List<int> { (int)EvidenceState.Memorandum, (int)EvidenceState.CancelMemorandum });
            }

            // Callers embed this as the text of an IN (...) list and must copy its parameters
            // themselves.
            return where;
        }

        #endregion

        #region 伺書削除

        #region 伺書パターン削除

        //伺書パターン数取得
        [MethodExceptionAttribute(ExceptionVerbType.Modify)]
        [TransactionSupport(TransactionMode.Required)]
        public int GetCountUkagaiPattern()
        {
            // Counts every pattern row, with no filter.
            string query = string.Format("SELECT COUNT (*) FROM {0} ", "UkagaiPattern");

            // The scalar result is cast to int.
            return (int)new Database().ExecuteScalar(query);
        }

        //未使用の伺書パターン削除
        [MethodExceptionAttribute(ExceptionVerbType.Modify)]
        [TransactionSupport(TransactionMode.Required)]
        public int BatchDeleteUkagaiPattern()
        {
            // Ids of patterns referenced by at least one Ukagai header.
            string subQueryId = string.Format("SELECT DISTINCT {0} FROM {1} ", "PatternId", "UkagaiHeader");
            // Ids of patterns no header refers to; this same text is reused by both deletes below.
            string subQueryEntryId = string.Format("SELECT {0} FROM {1} WHERE {2} NOT IN ({3}) ", "Id", "UkagaiPattern", "Id", subQueryId);
            // Entries go first: once the pattern rows are gone, the subquery would no longer
            // return their ids and the entries would be left behind.
            string queryEntry = string.Format("DELETE FROM {0} WHERE {1} IN ({2}) ", "UkagaiPatternEntry", "PatternId", subQueryEntryId);
            var database = new Database();
            // The entry delete count is discarded.
            database.ExecuteCommand(queryEntry);

            // Second delete removes the unreferenced patterns; only this row count is returned.
            string query = string.Format("DELETE FROM {0} WHERE {1} IN ({2}) ", "UkagaiPattern", "Id", subQueryEntryId);
            // Runs on the same Database instance as the entry delete.
            return database.ExecuteCommand(query);
        }

        #endregion

        #region 伺書タグ

        //一括タグ削除
        [MethodExceptionAttribute(ExceptionVerbType.Modify)]
        [TransactionSupport(TransactionMode.Required)]
        public void BatchDeleteLabelUkagai(BEMaintenanceUkagaiCondition beCondition)
        {
            // One timestamp is captured so header and remark updates get the same UpdateTime.
            DateTime updateTime = DateTime.Now;

            // First statement: touches UpdateTime on the affected headers.
            UpdateCommandBuilder updateCommand = new UpdateCommandBuilder("UkagaiHeader");
            updateCommand.Append("UpdateTime", updateTime);

            // Subquery of distinct header ids that have remark rows and match the Ukagai
            // condition; DISTINCT removes the duplicates the join produces for headers with
            // several remarks.
            StringBuilder queryBuffer = new StringBuilder();
            queryBuffer.AppendFormat("SELECT DISTINCT {0}.{1} FROM {0} ", "UkagaiHeader", "Id");
            WhereQueryBuilder where = new WhereQueryBuilder(queryBuffer);

            where.AppendQuery(string.Format("JOIN {0} ON {1}.Id = {0}.HeaderId ", "UkagaiRem", "UkagaiHeader"));

            // This header filter has no LabelId test, so every header matching the condition gets
            // the new UpdateTime whether or not its remarks carry a selected tag.
            AppendWhereQueryUkagaiCondition(where, beCondition);

            // The WHERE text is written directly into the update buffer, and the subquery's
            // parameters are added separately.
            updateCommand.Buffer.AppendFormat(" WHERE {0} IN ({1}) ", "Id", where);
            updateCommand.Parameters.AddRange(where.GetParameterArray());

            var database = new Database();
            database.ExecuteCommand(updateCommand.ToString(), updateCommand.GetParameterArray());

            //更新処理
            updateCommand = new UpdateCommandBuilder("UkagaiRem");
            // These Append calls fix parameter indexes 0 to 2, which the assignments below depend
            // on.
            updateCommand.Append("LabelId", DbType.Int32);
            updateCommand.Append("LabelString", DbType.String, 30);
            updateCommand.Append("UpdateTime", DbType.DateTime);
            updateCommand.Parameters[0].Value = TableGateway.ToDBInt(0);
            updateCommand.Parameters[1].Value = TableGateway.ToDBString(string.Empty);
            updateCommand.Parameters[2].Value = updateTime;

            // Starts the WHERE clause in the update buffer; the label test comes first so the
            // HeaderId test can follow with AND.
            var updateWhere = new WhereQueryBuilder(updateCommand.Buffer, updateCommand.Parameters);
            // With no labels given, the LabelId test built by AppendNull is applied; otherwise
            // only the listed LabelIds are reset.
            if (beCondition.LabelList.Count == 0)
            {
                updateWhere.AppendNull("LabelId", false);
            }
            else
            {
                updateWhere.AppendCollection("LabelId", beCondition.LabelList);
            }

            // Reuses the same subquery text as the first statement.
            updateCommand.Buffer.AppendFormat(" AND HeaderId IN ({0}) ", where);

            // New parameter objects with the same name, type, size and value are created instead
            // of adding the objects already placed in the first command's collection.
            foreach (IDbDataParameter parameter in where.Parameters)
            {
                updateCommand.Parameters.Add(DatabaseFactory.CreateParameter(parameter.ParameterName, parameter.DbType, parameter.Size, parameter.Value));
            }

            database = new Database();
            database.ExecuteCommand(updateCommand.ToString(), updateCommand.GetParameterArray());
        }

        #endregion

        //一括削除時削除対象件数取得
        [MethodExceptionAttribute(ExceptionVerbType.Modify)]
        [TransactionSupport(TransactionMode.Required)]
        public int GetCountUkagai(BEMaintenanceUkagaiCondition beCondition)
        {
            // Counts the headers that BatchDeleteUkagai would remove.
            StringBuilder queryBuffer = new StringBuilder();
            queryBuffer.AppendFormat("SELECT COUNT (*) FROM {0} ", "UkagaiHeader");
            WhereQueryBuilder where = new WhereQueryBuilder(queryBuffer);

            // Applies the same shared Ukagai filters as BatchDeleteUkagaiHeader.
            AppendWhereQueryUkagaiCondition(where, beCondition);

            // This count uses the search condition and the same TransDate filter that the delete
            // adds.
            where.Append("TransDate", 0, true);
            // Only the StringBuilder text is executed; the WhereQueryBuilder has written its
            // clauses into that same buffer.
            return (int)new Database().ExecuteScalar(queryBuffer.ToString(), where.GetParameterArray());
        }

        //伺書削除
        [MethodExceptionAttribute(ExceptionVerbType.Modify)]
        [TransactionSupport(TransactionMode.Required)]
        public int BatchDeleteUkagai(BEMaintenanceUkagaiCondition beCondition)
        {
            //伺書データ削除
            DeleteUkagaiFromTargetTable("UkagaiData", beCondition);

            //伺書備考削除
            DeleteUkagaiFromTargetTable("UkagaiRem", beCondition);

            //伺書資金削除
            DeleteUkagaiFromTargetTable("UkagaiShikin", beCondition);

            //伺書ヘッダ削除
            return BatchDeleteUkagaiHeader(beCondition);
        }

        /// <summary>
        /// Deletes the header rows and returns their count, using the same filter as
        /// GetCountUkagai, so the count called beforehand matches the rows deleted here if the data
        /// has not changed in between.
        /// </summary>
        private int BatchDeleteUkagaiHeader(BEMaintenanceUkagaiCondition beCondition)
        {
            // Uses the same filter as the child-table deletes, so all four statements act on the
            // same set of Ukagai headers.
            StringBuilder queryBuffer = new StringBuilder();
            queryBuffer.AppendFormat("DELETE FROM {0} ", "UkagaiHeader");
            WhereQueryBuilder where = new WhereQueryBuilder(queryBuffer);

            // Applies the shared Ukagai condition filters to the header table.
            AppendWhereQueryUkagaiCondition(where, beCondition);
            where.Append("TransDate", 0, true);

            // Only this count is returned to BatchDeleteUkagai; the child-table deletes return
            // nothing.
            var database = new Database();
            return database.ExecuteCommand(queryBuffer.ToString(), where.GetParameterArray());
        }

        /// <summary>
        /// Deletes the rows of one child table whose HeaderId is among the deletable headers.
        /// BatchDeleteUkagai calls it before deleting the headers, because the subquery reads
        /// UkagaiHeader and would find nothing once the headers were gone.
        /// </summary>
        private void DeleteUkagaiFromTargetTable(string tableName, BEMaintenanceUkagaiCondition beCondition)
        {
            // The table name is put into the SQL text as is; only the condition values are
            // parameters.
            StringBuilder queryBuffer = new StringBuilder(string.Format("DELETE FROM {0} ", tableName));
            // A new subquery, with new parameters, is built for each table call.
            WhereQueryBuilder subQuerySelectId = CreateSubQuery_SelectDeletableUkagaiHeaderId(beCondition);
            // Produces DELETE FROM table WHERE HeaderId IN (SELECT Id FROM UkagaiHeader ...).
            queryBuffer.AppendFormat("WHERE {0} IN ({1});", "HeaderId", subQuerySelectId);

            // The delete count is not returned.
            var database = new Database();
            database.ExecuteCommand(queryBuffer.ToString(), subQuerySelectId.GetParameterArray());
        }

        /// <summary>
        /// Returns the SELECT Id subquery for the headers that match the condition and the
        /// TransDate filter, the same filter that BatchDeleteUkagaiHeader and GetCountUkagai use.
        /// </summary>
        private WhereQueryBuilder CreateSubQuery_SelectDeletableUkagaiHeaderId(BEMaintenanceUkagaiCondition beCondition)
        {
            //伝票ヘッダ（検索対象）
            StringBuilder subQueryBuffer = new StringBuilder();
            // Selects from UkagaiHeader alone, so unqualified column names are enough here.
            subQueryBuffer.AppendFormat("SELECT {0} FROM {1} ", "Id", "UkagaiHeader");
            // The caller reads both the SQL text and the parameters from this builder.
            WhereQueryBuilder where = new WhereQueryBuilder(subQueryBuffer);

            AppendWhereQueryUkagaiCondition(where, beCondition);
            where.Append("TransDate", 0, true);

            // The caller embeds the text in IN (...) and passes this builder's parameters.
            return where;
        }
        #endregion

        #region 資金プランパターン

        //資金プランパターン一括削除
        [MethodExceptionAttribute(ExceptionVerbType.Modify)]
        [TransactionSupport(TransactionMode.Required)]
        public int BatchDeleteAnalysisPattern(List<int> idList)
        {
            // An empty list means "delete every pattern": each helper treats an empty list as no
            // WHERE clause at all.
            if (0 == idList.Count)
            {
                // IDがゼロ件の場合は、すべてのパターンを削除するため、条件指定なしで、条件指定するまえの処理を行います。
                BatchDeleteAnalysisPatternEntry(idList);
                // Analysis targets linked to the patterns are deleted before the patterns
                // themselves.
                BatchDeleteBusinessAnalysisTargetByAnalysisPatternId(idList);
                // Only the AnalysisPattern row count is returned; entry and target counts are
                // dropped.
                return BatchDeleteAnalysisPatternCore(idList);
            }

            // Total AnalysisPattern rows deleted across all batches.
            int rowsAffected = 0;
            // The queue hands out ids in input order; each pass takes up to 2000 of them. For
            // example, 4500 ids run three passes of 2000, 2000 and 500.
            var queue = new Queue<int>(idList);
            var targetPatternId = new List<int>();
            while (0 < queue.Count)
            {
                // The list is reused for each batch; the helpers below have finished with it
                // before the next Clear.
                targetPatternId.Clear();

                // ２０００件以上で削除しようとすると、エラーが発生するので、２０００件ずつに分割して処理
                while (0 < queue.Count && targetPatternId.Count < 2000)
                {
                    // Duplicate ids are kept and both copies go into the IN list.
                    targetPatternId.Add(queue.Dequeue());
                }

                // 削除処理
                BatchDeleteAnalysisPatternEntry(targetPatternId);
                BatchDeleteBusinessAnalysisTargetByAnalysisPatternId(targetPatternId);
                // Adds this batch's pattern count to the total.
                rowsAffected += BatchDeleteAnalysisPatternCore(targetPatternId);
            }
            // With 4500 ids the return is the sum of the three batch counts.
            return rowsAffected;
        }

        /// <summary>
        /// 資金プランパターン：明細削除
        /// </summary>
        /// <param name="patternIdList"></param>
        /// <returns></returns>
        private int BatchDeleteAnalysisPatternEntry(List<int> patternIdList)
        {
            // Removes the AnalysisPatternEntry rows for the given pattern ids.
            StringBuilder query = new StringBuilder();
            query.AppendFormat("DELETE FROM {0} ", "AnalysisPatternEntry");

            // Empty list: the DELETE runs with no WHERE and removes every entry row.
            if (0 == patternIdList.Count)
            {
                // Executed without parameters.
                return new Database().ExecuteCommand(query.ToString());
            }

            // Otherwise adds PatternId IN (...) built from the list.
            WhereQueryBuilder where = new WhereQueryBuilder(query);
            where.AppendCollection("PatternId", patternIdList);

            return new Database().ExecuteCommand(query.ToString(), where.GetParameterArray());
        }

        /// <summary>
        /// 資金プランパターンで使っている補助設定の削除
        /// </summary>
        /// <param name="analysPatternIdList"></param>
        /// <returns></returns>
        private int BatchDeleteBusinessAnalysisTargetByAnalysisPatternId(List<int> analysPatternIdList)
        {
            // Removes BusinessAnalysisTarget rows tied to the given analysis patterns.
            StringBuilder query = new StringBuilder();
            query.AppendFormat("DELETE FROM {0} ", "BusinessAnalysisTarget");

            // Empty list: every row of the table is deleted.
            if (0 == analysPatternIdList.Count)
            {
                // No parameters are needed for the unfiltered delete.
                return new Database().ExecuteCommand(query.ToString());
            }

            // Filters on AnalysisPatternId, not Id.
            WhereQueryBuilder where = new WhereQueryBuilder(query);
            where.AppendCollection("AnalysisPatternId", analysPatternIdList);

            return new Database().ExecuteCommand(query.ToString(), where.GetParameterArray());
        }

        /// <summary>
        /// 資金プランパターン削除
        /// </summary>
        /// <param name="idList"></param>
        /// <returns></returns>
        private int BatchDeleteAnalysisPatternCore(List<int> idList)
        {
            // Removes the AnalysisPattern rows themselves; the caller runs it after the entry and
            // target deletes.
            StringBuilder query = new StringBuilder();
            query.AppendFormat("DELETE FROM {0} ", "AnalysisPattern");

            // Empty list: all patterns are deleted.
            if (0 == idList.Count)
            {
                return new Database().ExecuteCommand(query.ToString());
            }

            // Otherwise matches Id against the list.
            WhereQueryBuilder where = new WhereQueryBuilder(query);
            where.AppendCollection("Id", idList);

            // The row count returned here is what BatchDeleteAnalysisPattern adds to its total.
            return new Database().ExecuteCommand(query.ToString(), where.GetParameterArray());
        }
        #endregion

        #region メソッド

        /// <summary>
        /// クエリに仕訳条件を追加
        /// </summary>
        /// <param name="beCondition"></param>
        /// <param name="whereQuery"></param>
        private static void AppendWhereQueryJournalCondition(WhereQueryBuilder whereQuery, BEMaintenanceJournalCondition beCondition)
        {
            // Unqualified column names, for a query that reads a single header table.
            whereQuery.AppendRange("Date", new BERangeCondition<IntDate>(beCondition.DateFrom, beCondition.DateTo));
            // The upper input-date bound is moved one day later, so input times during the last
            // selected day can still fall below it; e.g. a To date of the 10th gives the 11th as
            // the bound.
            whereQuery.AppendRange("InputDateTime", new BERangeCondition<DateTime>((DateTime)beCondition.InputDateFrom, (DateTime)beCondition.InputDateTo.AddDays(1)));
            // Journal number range.
            whereQuery.AppendRange("Number", new BERangeCondition<int>(beCondition.JournalNumFrom, beCondition.JournalNumTo));

            // Journal class, program class and input module filters apply only to Normal journals;
            // other types use the date, number and user filters only.
            if (beCondition.JournalType == JournalType.Normal)
            {
                whereQuery.AppendCollection("JournalClass", beCondition.JournalClassList);
                // InputProgramClass.None means "no filter".
                if (beCondition.InputProgramClass != InputProgramClass.None) whereQuery.Append("InputProgramClass", beCondition.InputProgramClass, true);
                if (!string.IsNullOrEmpty(beCondition.InputModule))
                {
                    // Three fixed module names map to InputMode values; any other text is matched
                    // against InputModuleName, with parameter size 64.
                    if (beCondition.InputModule == "会計")
                    {
                        whereQuery.Append("InputMode", JournalInputMode.Manual, true);
                    }
                    else if (beCondition.InputModule == "汎用受入")
                    {
                        whereQuery.Append("InputMode", JournalInputMode.TextFile, true);
                    }
                    else if (beCondition.InputModule == "伺書転送")
                    {
                        whereQuery.Append("InputMode", JournalInputMode.Ukagai, true);
                    }
                    else
                    {
                        whereQuery.AppendString("InputModuleName", beCondition.InputModule, true, 64);
                    }
                }
            }
            // Only positive user ids add a filter; 0 or less means any user.
            if (0 < beCondition.InputUser)
            {
                whereQuery.Append("InputAreaUserId", beCondition.InputUser);
            }
        }

        /// <summary>
        /// クエリに仕訳条件を追加
        /// </summary>
        /// <param name="beCondition"></param>
        /// <param name="whereQuery"></param>
        /// <param name="tableName"></param>
        private static void AppendWhereQuery_JournalCondition(WhereQueryBuilder whereQuery, BEMaintenanceJournalCondition beCondition, string tableName)
        {
            // Same filters as AppendWhereQueryJournalCondition, but every column is prefixed with
            // tableName, for the joined header/detail queries where names such as Id would
            // otherwise be ambiguous.
            whereQuery.AppendRange(tableName + ".Date", new BERangeCondition<IntDate>(beCondition.DateFrom, beCondition.DateTo));
            // The upper bound is moved one day later, as in the unqualified variant.
            whereQuery.AppendRange(tableName + ".InputDateTime", new BERangeCondition<DateTime>((DateTime)beCondition.InputDateFrom, (DateTime)beCondition.InputDateTo.AddDays(1)));
            whereQuery.AppendRange(tableName + ".Number", new BERangeCondition<int>(beCondition.JournalNumFrom, beCondition.JournalNumTo));

            if (beCondition.JournalType == JournalType.Normal)
            {
                whereQuery.AppendCollection(tableName + ".JournalClass", beCondition.JournalClassList);
                if (beCondition.InputProgramClass != InputProgramClass.None) whereQuery.Append(tableName + ".InputProgramClass", beCondition.InputProgramClass, true);
                if (!string.IsNullOrEmpty(beCondition.InputModule))
                {
                    // Module name mapping is split out into AppendWhereQuery_InputModule.
                    AppendWhereQuery_InputModule(whereQuery, beCondition, tableName);
                }
            }
            // Positive user ids only.
            if (0 < beCondition.InputUser)
            {
                whereQuery.Append(tableName + ".InputAreaUserId", beCondition.InputUser);
            }

            //貸借一致チェック：メモ伝票はチェック対象外
            if (!beCondition.IncludesDoubleLineData)
            {
                // Rows whose State is Memorandum or CancelMemorandum are excluded unless
                // IncludesDoubleLineData is set; the unqualified variant leaves this test to its
                // caller.
                whereQuery.Append(WhereQueryOperator.NotEqualMulti, string.Format("{0}.State", tableName), 0, new List<int> { (int)EvidenceState.Memorandum, (int)EvidenceState.CancelMemorandum });
            }
        }

        /// <summary>
        /// クエリに入力モジュールの仕訳条件を追加
        /// </summary>
        /// <param name="whereQuery"></param>
        /// <param name="beCondition"></param>
        /// <param name="tableName"></param>
        private static void AppendWhereQuery_InputModule(WhereQueryBuilder whereQuery, BEMaintenanceJournalCondition beCondition, string tableName)
        {
            // Each fixed module name adds one InputMode test and returns, so at most one
            // input-module filter is added.
            if (beCondition.InputModule == "会計")
            {
                whereQuery.Append(tableName + ".InputMode", JournalInputMode.Manual, true);
                return;
            }
            if (beCondition.InputModule == "汎用受入")
            {
                whereQuery.Append(tableName + ".InputMode", JournalInputMode.TextFile, true);
                return;
            }
            if (beCondition.InputModule == "伺書転送")
            {
                whereQuery.Append(tableName + ".InputMode", JournalInputMode.Ukagai, true);
                return;
            }

            // Any other module text is compared with InputModuleName, with parameter size 64.
            whereQuery.AppendString(tableName + ".InputModuleName", beCondition.InputModule, true, 64);
        }

        /// <summary>
        /// クエリに伺書条件を追加
        /// </summary>
        /// <param name="beCondition"></param>
        /// <param name="whereQuery"></param>
        private static void AppendWhereQueryUkagaiCondition(WhereQueryBuilder whereQuery, BEMaintenanceUkagaiCondition beCondition)
        {
            // Ukagai records are filtered on CreateDate, not Date.
            whereQuery.AppendRange("CreateDate", new BERangeCondition<IntDate>(beCondition.DateFrom, beCondition.DateTo));
            // The upper input-date bound is moved one day later, as in the journal conditions.
            whereQuery.AppendRange("InputDateTime", new BERangeCondition<DateTime>((DateTime)beCondition.InputDateFrom, (DateTime)beCondition.InputDateTo.AddDays(1)));
            // Only a positive pattern id adds a filter.
            if (0 < beCondition.UkagaiPatternId)
            {
                whereQuery.Append("PatternId", beCondition.UkagaiPatternId);
            }
            // Each state adds its own tests of ApprovalDate, EnforceDate and TransDate against 0;
            // any state without a case adds no state filter.
            switch (beCondition.UkagaiState)
            {
                // Undecided: one ApprovalDate test only.
                case UkagaiState.Undecided:
                    whereQuery.Append("ApprovalDate", 0);
                    break;
                // Remained: an ApprovalDate test plus an EnforceDate test.
                case UkagaiState.Remained:
                    whereQuery.Append("ApprovalDate", 0, false);
                    whereQuery.Append("EnforceDate", 0);
                    break;
                // Evidenced: tests on all three date columns.
                case UkagaiState.Evidenced:
                    whereQuery.Append("ApprovalDate", 0, false);
                    whereQuery.Append("EnforceDate", 0, false);
                    whereQuery.Append("TransDate", 0);
                    break;
                // Cancelled: a single TransDate test.
                case UkagaiState.Cancelled:
                    whereQuery.Append("TransDate", 0, false);
                    break;
            }
            // Ukagai number string range, with parameter size 20.
            whereQuery.AppendStringRange("UkagaiNumber", new BEStringRangeCondition(beCondition.UkagaiNumberFrom, beCondition.UkagaiNumberTo), 20);
            // Unlike the journal filter, any non-zero user id adds the test here, not only
            // positive ones.
            if (0 != beCondition.InputUser)
            {
                whereQuery.Append("InputAreaUserId", beCondition.InputUser);
            }
        }
        #endregion
        #region データベース保守

        /// <summary>
        /// 生成しないで残しておく履歴年月日の計算
        /// </summary>
        /// <param name="beComp"></param>
        /// <returns></returns>
        private IntDate GetNotDeleteHistoryDate(BEComp beComp)
        {
            // Only in EBookSaveMode is a cutoff date computed; e.g. with NotDeleteHistoryDays 30
            // the result is today minus 30 days.
            if (beComp.EBookSaveMode)
            {
                return IntDate.Today.AddDays(-1 * beComp.NotDeleteHistoryDays);
            }

            // Otherwise IntDate.Empty is returned.
            return IntDate.Empty;
        }
        /// <summary>
        /// UpDateTime項目が存在するテーブルでは2（アップロード対象）で作成する
        /// （データベース保守で他テーブルを参照したあと他ＰＣで更新しても「初期化」以外では、再ダウンロードが発生しないため）
        /// </summary>
        private static bool IsExist_UpdateTime(string tableName)
        {
            // PeriodicPapersData is the only table reported as lacking UpdateTime; every other
            // name returns true.
            if (tableName == "PeriodicPapersData")
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// 仕訳自動同期ログ登録（バッチ処理）
        /// </summary>
        private void WriteSyncLog_BCAuto()
        {
            // Records delete entries in the local sync log for both auto-journal tables, using
            // conditions that cover every row with a positive key.
            LocalDatabase local = new LocalDatabase();
            // Auto rows are selected by Id > 0.
            local.WriteSyncLog("Auto", SyncCommandType.Delete, "Id > 0");
            // AutoEntry rows are selected by AutoId > 0, their link to Auto.
            local.WriteSyncLog("AutoEntry", SyncCommandType.Delete, "AutoId > 0");
        }

        /// <summary>
        /// 担当者別抽出設定同期ログ登録（一括削除処理）
        /// </summary>
        private void WriteSyncLog_BCAreaUser()
        {
            // Records delete entries for the three area-user tables in the local sync log.
            LocalDatabase local = new LocalDatabase();
            // Conditions cover every row with a positive id.
            local.WriteSyncLog("Common_App_AreaUser", SyncCommandType.Delete, "Id > 0");
            local.WriteSyncLog("AccAreaUser", SyncCommandType.Delete, "Id > 0");
            // MasterLock is selected by AreaUserId > 0, not by its own id.
            local.WriteSyncLog("MasterLock", SyncCommandType.Delete, "AreaUserId > 0");
        }
        #endregion

    }
}
