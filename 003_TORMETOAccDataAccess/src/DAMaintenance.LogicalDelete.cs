/*
 * Builds and runs the SQL that removes journal entries chosen by a maintenance condition. Logical
 * deletion switches the State of header, data and allocation rows to their deleted counterparts.
 * The physical-deletion helpers count, collect IDs for and DELETE rows from the same kind of
 * selection. Each statement is built from StringBuilders wrapped in WhereQueryBuilder objects: a
 * subquery builder is formatted into an outer builder, and the outer command takes the subquery's
 * parameter list. The public logical-delete methods give every row one shared timestamp and update
 * the header table last, because the ID subqueries read header State. Normal journals can be
 * grouped under an allocation, which is selected only when every header in it qualifies; cash-flow
 * journals are selected directly from their own header table.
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
    internal partial class DAMaintenance : ContextBoundObject
    {
        /// <summary>
        /// 通常 仕訳データテーブルのデータを論理削除
        /// </summary>
        private int LogicalDeleteJournalData_Normal(
            BEMaintenanceJournalCondition beCondition,
            DateTime updateTime,
            BEComp beComp)
        {
            // Target header IDs are the union of headers belonging to fully deletable allocations
            // and standalone qualifying headers; this same selection is repeated in the header
            // update so that data rows and their headers stay in step.
            var sbSelectId = new StringBuilder();
            sbSelectId.AppendFormat("SELECT Id FROM {0} ", new JournalHeaderGateway().TableName);
            // Both subqueries are built from the same condition and lock date, so their SQL text
            // uses the same parameter names and values.
            var whereSubQuerySelectAllocationId = this.CreateSubQuery_SelectLogicalDeletableJournalAllocationId(beCondition, beComp.JournalLockDate);
            var whereSubQuerySelectHeaderId = this.CreateSubQuery_SelectLogicalDeletableJournalHeaderId(beCondition, beComp.JournalLockDate);
            // A grouped header is reached through its allocation, and a header without an
            // allocation is reached through its own Id; neither branch selects a header twice.
            sbSelectId.AppendFormat("WHERE JournalAllocationId IN ({0}) OR Id IN ({1}) ", whereSubQuerySelectAllocationId, whereSubQuerySelectHeaderId);

            var sbUpdate = new StringBuilder();
            var whereQuery = new WhereQueryBuilder(sbUpdate);
            // The CASE maps Temporary to TemporaryDeleted and Registered to Deleted, and leaves
            // any other state as it was. Every row matched by the WHERE clause still gets the new
            // UpdateTime.
            sbUpdate.AppendFormat("UPDATE {0} SET State = (CASE WHEN State = @State_Temporary THEN @State_TemporaryDeleted WHEN State = @State_Registered THEN @State_Deleted ELSE State END), UpdateTime = @NewUpdateTime ", JournalDataGateway.TableName);
            whereQuery.Parameters.Add(DatabaseFactory.CreateParameter("@State_Temporary", (int)JournalState.Temporary));
            whereQuery.Parameters.Add(DatabaseFactory.CreateParameter("@State_TemporaryDeleted", (int)JournalState.TemporaryDeleted));
            whereQuery.Parameters.Add(DatabaseFactory.CreateParameter("@State_Registered", (int)JournalState.Registered));
            whereQuery.Parameters.Add(DatabaseFactory.CreateParameter("@State_Deleted", (int)JournalState.Deleted));
            // The same time value is passed in by the caller for all three tables, so one deletion
            // run leaves one identical UpdateTime on data, allocation and header rows.
            whereQuery.Parameters.Add(DatabaseFactory.CreateParameter("@NewUpdateTime", DbType.DateTime, TableGateway.ToDBDateTime(updateTime)));
            // Data rows are linked to headers through HeaderId, so this statement touches only
            // detail rows and leaves the header table for a later call.
            sbUpdate.AppendFormat(" WHERE HeaderId IN ({0})", sbSelectId);
            // Only the allocation subquery's parameters are attached. The header subquery's
            // placeholders are satisfied because they use the same names, so changing one
            // builder's naming or its inputs would leave the other's placeholders unbound.
            whereQuery.Parameters.AddRange(whereSubQuerySelectAllocationId.Parameters);
            // Returns the number of data rows affected; the public caller discards this count.
            return new Database().ExecuteCommand(sbUpdate.ToString(), whereQuery.GetParameterArray());
        }

        /// <summary>
        /// キャッシュフロー修正仕訳データテーブルのデータを論理削除
        /// </summary>
        private int LogicalDeleteJournalData_CashFlow(
            BEMaintenanceJournalCondition beCondition,
            IntDate journalLockDate,
            DateTime updateTime)
        {   
            // Cash-flow journals have no allocation grouping, so the target header IDs come
            // straight from the cash-flow header table under the shared logical-delete filter.
            var sbSelectId = new StringBuilder();
            var whereQuerySelectId = new WhereQueryBuilder(sbSelectId);
            sbSelectId.AppendFormat("SELECT Id FROM {0} ", CashFlowAdjustedJournalHeaderGateway.TableName);
            // This filter requires header State to be Temporary or Registered. For this reason the
            // header table must still be unchanged when this runs.
            this.AppendWhereQuery_LogicalDeleteJournal(whereQuerySelectId, beCondition, journalLockDate);

            var sbUpdate = new StringBuilder();
            var whereQuery = new WhereQueryBuilder(sbUpdate);
            // Uses the same state mapping as the normal data update, applied to the cash-flow data
            // table.
            sbUpdate.AppendFormat("UPDATE {0} SET State = (CASE WHEN State = @State_Temporary THEN @State_TemporaryDeleted WHEN State = @State_Registered THEN @State_Deleted ELSE State END), UpdateTime = @NewUpdateTime ", CashFlowAdjustedJournalDataGateway.TableName);
            whereQuery.Parameters.Add(DatabaseFactory.CreateParameter("@State_Temporary", (int)JournalState.Temporary));
            whereQuery.Parameters.Add(DatabaseFactory.CreateParameter("@State_TemporaryDeleted", (int)JournalState.TemporaryDeleted));
            whereQuery.Parameters.Add(DatabaseFactory.CreateParameter("@State_Registered", (int)JournalState.Registered));
            whereQuery.Parameters.Add(DatabaseFactory.CreateParameter("@State_Deleted", (int)JournalState.Deleted));
            whereQuery.Parameters.Add(DatabaseFactory.CreateParameter("@NewUpdateTime", DbType.DateTime, TableGateway.ToDBDateTime(updateTime)));
            sbUpdate.AppendFormat(" WHERE HeaderId IN ({0})", sbSelectId);
            // The select builder's parameters are moved onto the update because the select text
            // was formatted into the update string and its placeholders now belong to this one
            // command.
            whereQuery.Parameters.AddRange(whereQuerySelectId.Parameters);
            return new Database().ExecuteCommand(sbUpdate.ToString(), whereQuery.GetParameterArray());
        }

        /// <summary>
        /// 通常 仕訳起票テーブルのデータを論理削除
        /// </summary>
        private int LogicalDeleteJournalAllocation_Normal(
            BEMaintenanceJournalCondition beCondition,
            DateTime updateTime,
            BEComp beComp)
        {
            // Updates allocation rows only when every header under them qualifies for deletion. An
            // allocation with even one locked or non-matching header keeps its state.
            var sb = new StringBuilder();
            var whereQuery = new WhereQueryBuilder(sb);
            sb.AppendFormat("UPDATE {0} SET State = (CASE WHEN State = @State_Temporary THEN @State_TemporaryDeleted WHEN State = @State_Registered THEN @State_Deleted ELSE State END), UpdateTime = @NewUpdateTime ", JournalAllocationGateway.TableName);
            whereQuery.Parameters.Add(DatabaseFactory.CreateParameter("@State_Temporary", (int)JournalState.Temporary));
            whereQuery.Parameters.Add(DatabaseFactory.CreateParameter("@State_TemporaryDeleted", (int)JournalState.TemporaryDeleted));
            whereQuery.Parameters.Add(DatabaseFactory.CreateParameter("@State_Registered", (int)JournalState.Registered));
            whereQuery.Parameters.Add(DatabaseFactory.CreateParameter("@State_Deleted", (int)JournalState.Deleted));
            whereQuery.Parameters.Add(DatabaseFactory.CreateParameter("@NewUpdateTime", DbType.DateTime, TableGateway.ToDBDateTime(updateTime)));
            // The subquery reads header State, so this call must run before the header update in
            // the same run.
            var whereQuerySelectId = this.CreateSubQuery_SelectLogicalDeletableJournalAllocationId(beCondition, beComp.JournalLockDate);
            sb.AppendFormat("WHERE Id IN ({0})", whereQuerySelectId);
            whereQuery.Parameters.AddRange(whereQuerySelectId.Parameters);
            return new Database().ExecuteCommand(sb.ToString(), whereQuery.GetParameterArray());
        }

        /// <summary>
        /// 通常 仕訳伝票テーブルのデータを論理削除
        /// </summary>
        private int LogicalDeleteJournalHeader_Normal(
            BEMaintenanceJournalCondition beCondition,
            BEComp beComp,
            BEAreaUser deleteUser,
            DateTime updateTime)
        {
            // Sets State, DeleteDateTime, DeleteAreaUserId and UpdateTime on normal headers.
            // DeleteDateTime and UpdateTime share one parameter, so both get the same value.
            var sb = new StringBuilder();
            var whereQuery = new WhereQueryBuilder(sb);
            sb.AppendFormat("UPDATE {0} SET State = (CASE WHEN State = @State_Temporary THEN @State_TemporaryDeleted WHEN State = @State_Registered THEN @State_Deleted ELSE State END), DeleteDateTime = @NewUpdateTime, DeleteAreaUserId = @DeleteAreaUserId, UpdateTime = @NewUpdateTime ", new JournalHeaderGateway().TableName);
            whereQuery.Parameters.Add(DatabaseFactory.CreateParameter("@State_Temporary", (int)JournalState.Temporary));
            whereQuery.Parameters.Add(DatabaseFactory.CreateParameter("@State_TemporaryDeleted", (int)JournalState.TemporaryDeleted));
            whereQuery.Parameters.Add(DatabaseFactory.CreateParameter("@State_Registered", (int)JournalState.Registered));
            whereQuery.Parameters.Add(DatabaseFactory.CreateParameter("@State_Deleted", (int)JournalState.Deleted));
            // The Id of the deleting user is recorded on every affected header, including rows
            // whose State the CASE leaves unchanged.
            whereQuery.Parameters.Add(DatabaseFactory.CreateParameter("@DeleteAreaUserId", deleteUser.Id));
            whereQuery.Parameters.Add(DatabaseFactory.CreateParameter("@NewUpdateTime", DbType.DateTime, TableGateway.ToDBDateTime(updateTime)));
            var whereSubQuerySelectAllocationId = this.CreateSubQuery_SelectLogicalDeletableJournalAllocationId(beCondition, beComp.JournalLockDate);
            var whereSubQuerySelectHeaderId = this.CreateSubQuery_SelectLogicalDeletableJournalHeaderId(beCondition, beComp.JournalLockDate);
            // Rebuilds exactly the header ID set used for the data rows, so a header and its
            // detail rows receive matching states and timestamps.
            var whereSubQuerySelectId = string.Format("SELECT Id FROM {0} WHERE JournalAllocationId IN ({1}) OR Id IN ({2}) ", new JournalHeaderGateway().TableName, whereSubQuerySelectAllocationId, whereSubQuerySelectHeaderId);
            sb.AppendFormat("WHERE Id IN ({0}) ", whereSubQuerySelectId);
            // As in the data update, only the allocation subquery's parameter list is attached,
            // and the header subquery's placeholders rely on the same names.
            whereQuery.Parameters.AddRange(whereSubQuerySelectAllocationId.Parameters);
            return new Database().ExecuteCommand(sb.ToString(), whereQuery.Parameters.ToArray());
        }

        /// <summary>
        /// キャッシュフロー修正仕訳ヘッダテーブルのデータを論理削除
        /// </summary>
        private int LogicalDeleteJournalHeader_CashFlow(
            BEMaintenanceJournalCondition beCondition,
            BEComp beComp,
            BEAreaUser deleteUser,
            DateTime updateTime)
        {
            // One builder carries both the SET parameters and the WHERE clause. The logical-delete
            // filter is therefore appended directly after the SET list and applies to the
            // cash-flow header rows themselves, not through a subquery.
            var sb = new StringBuilder();
            var whereQuerySelectId = new WhereQueryBuilder(sb);
            // Records the deletion time, the deleting user and the update time together with the
            // state change.
            sb.AppendFormat("UPDATE {0} SET State = (CASE WHEN State = @State_Temporary THEN @State_TemporaryDeleted WHEN State = @State_Registered THEN @State_Deleted ELSE State END), DeleteDateTime = @NewUpdateTime, DeleteAreaUserId = @DeleteAreaUserId, UpdateTime = @NewUpdateTime ", CashFlowAdjustedJournalHeaderGateway.TableName);
            whereQuerySelectId.Parameters.Add(DatabaseFactory.CreateParameter("@State_Temporary", (int)JournalState.Temporary));
            whereQuerySelectId.Parameters.Add(DatabaseFactory.CreateParameter("@State_TemporaryDeleted", (int)JournalState.TemporaryDeleted));
            whereQuerySelectId.Parameters.Add(DatabaseFactory.CreateParameter("@State_Registered", (int)JournalState.Registered));
            whereQuerySelectId.Parameters.Add(DatabaseFactory.CreateParameter("@State_Deleted", (int)JournalState.Deleted));
            whereQuerySelectId.Parameters.Add(DatabaseFactory.CreateParameter("@DeleteAreaUserId", deleteUser.Id));
            whereQuerySelectId.Parameters.Add(DatabaseFactory.CreateParameter("@NewUpdateTime", DbType.DateTime, TableGateway.ToDBDateTime(updateTime)));
            // The Temporary/Registered State filter added here is also what makes this update
            // idempotent: headers that are already deleted no longer match.
            this.AppendWhereQuery_LogicalDeleteJournal(whereQuerySelectId, beCondition, beComp.JournalLockDate);
            return new Database().ExecuteCommand(sb.ToString(), whereQuerySelectId.Parameters.ToArray());
        }

        /// <summary>
        /// Logically deletes a normal journal selection in three updates that share one
        /// DateTime.Now value: data, then allocation, then header. Headers go last because both ID
        /// subqueries keep only headers whose State is Temporary or Registered. After the header
        /// update they would match nothing. Only the header row count is returned. The method is
        /// marked as requiring a transaction.
        /// </summary>
        [MethodExceptionAttribute(ExceptionVerbType.Execute)]
        [TransactionSupport(TransactionMode.Required)]
        /// <summary>
        /// 通常 仕訳の削除
        /// </summary>
        public virtual int LogicalDeleteJournal_Normal(
            BEMaintenanceJournalCondition beCondition,
            BEComp beComp,
            BEAreaUser deleteUser)
        {
            // 現在日時の取得
            var now = DateTime.Now;

            // 仕訳データテーブルの削除
            this.LogicalDeleteJournalData_Normal(beCondition, now, beComp);

            // 仕訳起票テーブルの削除、ただし対象の起票IDの仕訳行がすべて削除対象の仕訳のみの場合は削除しない。
            this.LogicalDeleteJournalAllocation_Normal(beCondition, now, beComp);

            // 仕訳ヘッダテーブルの削除
            return this.LogicalDeleteJournalHeader_Normal(beCondition, beComp, deleteUser, now);
        }

        /// <summary>
        /// Cash-flow version: data rows are updated before the header rows for the same reason,
        /// since the data subquery filters on header State. The header count is returned.
        /// </summary>
        [MethodExceptionAttribute(ExceptionVerbType.Execute)]
        [TransactionSupport(TransactionMode.Required)]
        /// <summary>
        /// キャッシュフロー修正仕訳の削除
        /// </summary>
        public virtual int LogicalDeleteJournal_CashFlow(
            BEMaintenanceJournalCondition beCondition,
            BEComp beComp,
            BEAreaUser deleteUser)
        {
            // 現在日時の取得
            var now = DateTime.Now;

            // 仕訳データテーブルの削除
            this.LogicalDeleteJournalData_CashFlow(beCondition, beComp.JournalLockDate, now);

            // 仕訳ヘッダテーブルの削除
            return this.LogicalDeleteJournalHeader_CashFlow(beCondition, beComp, deleteUser, now);
        }

        // -------------------------------------------------------------------
        // 論理削除用SQLクエリ
        // -------------------------------------------------------------------

        private WhereQueryBuilder CreateSubQuery_SelectLogicalDeletableJournalHeaderId(
            BEMaintenanceJournalCondition beCondition,
            IntDate journalLockDate)
        {
            // Selects qualifying normal headers that have no allocation; grouped headers are
            // handled by the allocation subquery instead.
            var sb = new StringBuilder();
            var whereQuerySelectHeaderId = new WhereQueryBuilder(sb);
            sb.AppendFormat("SELECT Id FROM {0} ", new JournalHeaderGateway().TableName);
            this.AppendWhereQuery_LogicalDeleteJournal(whereQuerySelectHeaderId, beCondition, journalLockDate);
            // This is appended after the shared filter, so it narrows the result with AND and is
            // never the first condition.
            sb.Append("AND JournalAllocationId IS NULL ");
            return whereQuerySelectHeaderId;
        }

        /// <summary>
        /// Returns allocation IDs all of whose headers qualify. For example, allocation 7 has
        /// headers 10 and 11. If both qualify, 7 is in the first set and not in the excluded set,
        /// so it is selected. If header 11 is on or before the lock date, 11 falls in the
        /// non-qualifying set and allocation 7 is removed.
        /// </summary>
        private WhereQueryBuilder CreateSubQuery_SelectLogicalDeletableJournalAllocationId(
            BEMaintenanceJournalCondition beCondition,
            IntDate journalLockDate)
        {
            var sb = new StringBuilder();
            sb.AppendFormat("SELECT Id FROM {0} ", JournalAllocationGateway.TableName);
            // 論理削除対象外の伝票が1件も存在しない仕訳起票IDを対象とする。
            var whereQuerySelectId = new WhereQueryBuilder(sb);
            // ・論理削除可能な仕訳起票IDを取得
            var sbCountAllocationJournalId = new StringBuilder();
            // First set: the allocation IDs of every header that passes the logical-delete filter.
            sbCountAllocationJournalId.AppendFormat("SELECT JournalAllocationId FROM {0} ", new JournalHeaderGateway().TableName);
            var whereQueryCountAllocationJournalId = new WhereQueryBuilder(sbCountAllocationJournalId);
            this.AppendWhereQuery_LogicalDeleteJournal(whereQueryCountAllocationJournalId, beCondition, journalLockDate);
            // ・対象の仕訳起票IDのデータ数を取得
            var sbCountJournalId = new StringBuilder();
            // This list has no WHERE clause, so it covers every header in the table before the
            // qualifying ones are subtracted.
            sbCountJournalId.AppendFormat("SELECT Id FROM {0} ", new JournalHeaderGateway().TableName);
            // ・[対象の仕訳起票IDのデータ数] - [  論理削除可能な仕訳起票IDを対象のデータ数] が 0のものが対象の伝票
            var sbTarget = new StringBuilder();
            sbTarget.AppendFormat("SELECT Id FROM {0} ", new JournalHeaderGateway().TableName);
            var whereQueryTarget = new WhereQueryBuilder(sbTarget);
            this.AppendWhereQuery_LogicalDeleteJournal(whereQueryTarget, beCondition, journalLockDate);
            // All headers EXCEPT the qualifying headers gives the headers that must survive.
            sbCountJournalId.AppendFormat("EXCEPT {0} ", sbTarget);
            // ・論理削除可能な伝票件数が 0のもの
            sbCountAllocationJournalId.AppendFormat("EXCEPT SELECT JournalAllocationId FROM {0} ", new JournalHeaderGateway().TableName);
            // Allocation IDs used by any surviving header are subtracted from the first set, which
            // leaves allocations with no surviving header.
            sbCountAllocationJournalId.AppendFormat("WHERE Id IN ({0}) ", sbCountJournalId);
            // Only the first filter's parameters are kept. The filter text inside sbTarget uses
            // the same placeholder names, because it was built from the same condition and lock
            // date.
            whereQuerySelectId.Parameters.AddRange(whereQueryCountAllocationJournalId.Parameters);
            sb.AppendFormat("WHERE Id IN ({0}) ", sbCountAllocationJournalId);
            return whereQuerySelectId;
        }

        /// <summary>
        /// Shared row filter for logical deletion: it adds the caller's condition, keeps only
        /// Temporary and Registered states and, when a lock date is set, keeps only rows dated
        /// after it.
        /// </summary>
        private void AppendWhereQuery_LogicalDeleteJournal(
            WhereQueryBuilder whereQuery,
            BEMaintenanceJournalCondition beCondition,
            IntDate journalLockDate)
        {
            // 条件指定による絞り込み
            AppendWhereQueryJournalCondition(whereQuery, beCondition);
            // 伝票状態(「仮伝票」または「正規伝票」)のみ対象とする。
            whereQuery.AppendCollection("State", new List<JournalState>() { JournalState.Temporary, JournalState.Registered }, true);
            // 仕訳ロック日付超過のデータのみ対象とする。
            if (journalLockDate != IntDate.Empty)
            {
                // 期首データ
                whereQuery.AppendQuery(" AND Date > @Date_JournalLock ");
                // The comparison is strict. If the lock date converts to N, a row dated N is kept
                // out and a row dated N+1 is included. With an empty lock date, no date bound is
                // added.
                whereQuery.Parameters.Add(DatabaseFactory.CreateParameter("@Date_JournalLock", DbType.Int32, (int)journalLockDate));
            }
        }

        /// <summary>
        /// Writes an ID select against the header table that matches the condition's JournalType,
        /// filtered for physical deletion.
        /// </summary>
        private static void AppendWhereQuerySelectIdFromTargetTable(
            WhereQueryBuilder whereQuerySelectId,
            BEMaintenanceJournalCondition beCondition,
            IntDate journalLockDate,
            IntDate notDeleteHistoryDate)
        {
            // Any JournalType other than Normal is read from the cash-flow header table.
            var tableName = beCondition.JournalType == JournalType.Normal ? new JournalHeaderGateway().TableName : CashFlowAdjustedJournalHeaderGateway.TableName;
            whereQuerySelectId.AppendQueryFormat("SELECT Id FROM {0} ", tableName);
            AppendWhereQueryPhysicalDeleteJournal(whereQuerySelectId, beCondition, journalLockDate, notDeleteHistoryDate);
        }

        /// <summary>
        /// Physical-deletion filter. Unlike the logical filter it does not restrict State, so rows
        /// in any state that match the dates are included.
        /// </summary>
        private static void AppendWhereQueryPhysicalDeleteJournal(
            WhereQueryBuilder whereQuery,
            BEMaintenanceJournalCondition beCondition,
            IntDate journalLockDate,
            IntDate notDeleteHistoryDate)
        {
            // 条件指定による絞り込み
            AppendWhereQueryJournalCondition(whereQuery, beCondition);

            // 仕訳ロック日付超過のデータのみ対象とする。
            if (journalLockDate != IntDate.Empty)
            {
                // 期首データ
                whereQuery.AppendQuery(" AND Date > @Date_JournalLock ");
                // Rows on or before the lock date are never selected; an empty lock date skips
                // this bound.
                whereQuery.Parameters.Add(DatabaseFactory.CreateParameter("@Date_JournalLock", DbType.Int32, (int)journalLockDate));
            }
            // 自動仕訳起票日が物理削除対象外の日付より大きいデータののみ対象とする。
            if (notDeleteHistoryDate != IntDate.Empty)
            {
                // A second strict bound applied to AccProcessDate. It is skipped when the date
                // from GetNotDeleteHistoryDate is empty.
                whereQuery.AppendQuery(" AND AccProcessDate > @AccProcessDate ");
                whereQuery.Parameters.Add(DatabaseFactory.CreateParameter("@AccProcessDate", DbType.Int32, (int)notDeleteHistoryDate));
            }
        }

        /// <summary>
        /// Same EXCEPT structure as the logical allocation subquery, but using the physical filter.
        /// An allocation is returned only if none of its headers fails that filter.
        /// </summary>
        private WhereQueryBuilder CreateSubQuery_SelectPhysicalDeletableJournalAllocation(
            BEMaintenanceJournalCondition beCondition,
            IntDate journalLockDate,
            IntDate notDeleteHistoryDate)
        {
            var sb = new StringBuilder();
            sb.AppendFormat("SELECT Id FROM {0} ", JournalAllocationGateway.TableName);
            // 削除対象外の伝票が1件も存在しない仕訳起票IDを対象とする。
            var whereQuerySelectId = new WhereQueryBuilder(sb);
            // ・論理削除可能な仕訳起票IDを取得
            var sbCountAllocationJournalId = new StringBuilder();
            sbCountAllocationJournalId.AppendFormat("SELECT JournalAllocationId FROM {0} ", new JournalHeaderGateway().TableName);
            var whereQueryCountAllocationJournalId = new WhereQueryBuilder(sbCountAllocationJournalId);
            AppendWhereQueryPhysicalDeleteJournal(whereQueryCountAllocationJournalId, beCondition, journalLockDate, notDeleteHistoryDate);
            // ・対象の仕訳起票IDのデータ数を取得
            var sbCountJournalId = new StringBuilder();
            sbCountJournalId.AppendFormat("SELECT Id FROM {0} ", new JournalHeaderGateway().TableName);
            // ・[対象の仕訳起票IDのデータ数] - [  論理削除可能な仕訳起票IDを対象のデータ数] が 0のものが対象の伝票
            var sbTarget = new StringBuilder();
            sbTarget.AppendFormat("SELECT Id FROM {0} ", new JournalHeaderGateway().TableName);
            // This builder is created inline and discarded. Its text stays in sbTarget, and its
            // parameters are covered by the identically named ones copied below.
            AppendWhereQueryPhysicalDeleteJournal(new WhereQueryBuilder(sbTarget), beCondition, journalLockDate, notDeleteHistoryDate);
            sbCountJournalId.AppendFormat("EXCEPT {0} ", sbTarget);
            // ・論理削除可能な伝票件数が 0のもの
            sbCountAllocationJournalId.AppendFormat("EXCEPT SELECT JournalAllocationId FROM {0} ", new JournalHeaderGateway().TableName);
            sbCountAllocationJournalId.AppendFormat("WHERE Id IN ({0}) ", sbCountJournalId);
            // The outer builder takes the first filter's parameter list so that callers can pass a
            // single list for the whole nested query.
            whereQuerySelectId.Parameters.AddRange(whereQueryCountAllocationJournalId.Parameters);
            sb.AppendFormat("WHERE Id IN ({0}) ", sbCountAllocationJournalId);
            return whereQuerySelectId;
        }

        /// <summary>
        /// 物理削除の対象となる仕訳伝票IDを取得するサブクエリ
        /// </summary>
        private WhereQueryBuilder CreateSubQuery_SelectPhysicalDeletableJournalHeader(
            BEMaintenanceJournalCondition beCondition,
            IntDate journalLockDate,
            IntDate notDeleteHistoryDate)
        {
            // Standalone headers that pass the physical filter; grouped headers are reached
            // through the allocation subquery.
            var sb = new StringBuilder();
            var whereQuery = new WhereQueryBuilder(sb);
            sb.AppendFormat("SELECT Id FROM {0} ", new JournalHeaderGateway().TableName);
            AppendWhereQueryPhysicalDeleteJournal(whereQuery, beCondition, journalLockDate, notDeleteHistoryDate);
            sb.Append("AND JournalAllocationId IS NULL ");
            return whereQuery;
        }

        /// <summary>
        /// Collects the allocation IDs that will be physically removed. This must happen before any
        /// header or allocation rows are deleted, because the subqueries read those tables and
        /// would return nothing afterwards.
        /// </summary>
        private List<int> SelectPhsicalDeleteTargetJournalAllocationId(
            BEMaintenanceJournalCondition beCondition,
            IntDate journalLockDate,
            IntDate notDeleteHistoryDate)
        {
            var whereSubQuerySelectAllocationJournalId = this.CreateSubQuery_SelectPhysicalDeletableJournalAllocation(beCondition, journalLockDate, notDeleteHistoryDate);
            var whereSubQuerySelectHeaderId = this.CreateSubQuery_SelectPhysicalDeletableJournalHeader(beCondition, journalLockDate, notDeleteHistoryDate);
            var sbSelectId = new StringBuilder();
            sbSelectId.AppendFormat("SELECT JournalAllocationId FROM {0} ", new JournalHeaderGateway().TableName);
            // Standalone headers add rows with no allocation, so the raw result can hold empty
            // entries as well as repeats.
            sbSelectId.AppendFormat("WHERE JournalAllocationId IN ({0}) OR Id IN ({1}) ", whereSubQuerySelectAllocationJournalId, whereSubQuerySelectHeaderId);
            var idList = new List<int>();
            // 伝票ヘッダからNullが含まれないため、
            // Distinctを取得すると、仕訳伝票IDは削除対象仕訳伝票のみとなるので、
            // 起票IDはNullを含まない。
            using (var reader = new JournalHeaderGateway().ExecuteReader(sbSelectId, whereSubQuerySelectHeaderId.Parameters))
            {
                while (reader.Read())
                {
                    // One value is read per matching header, so an allocation with three headers
                    // yields the same ID three times.
                    idList.Add(TableGateway.FromDBInt(reader, 0));
                }
            }
            // Zero entries are dropped and duplicates removed. For example, the list 5, 5, 0, 8
            // becomes 5, 8.
            return idList.Where(id => id != 0).Distinct().ToList();
        }

        /// <summary>
        /// Counts normal headers in the physical-delete selection: grouped headers under fully
        /// deletable allocations plus standalone qualifying headers.
        /// </summary>
        private int SelectPhysicalDeleteTargetCount_Normal(
            BEMaintenanceJournalCondition beCondition,
            IntDate journalLockDate,
            IntDate notDeleteHistoryDate)
        {
            var whereSubQuerySelectAllocationId = this.CreateSubQuery_SelectPhysicalDeletableJournalAllocation(beCondition, journalLockDate, notDeleteHistoryDate);
            var whereSubQuerySelectHeaderId = this.CreateSubQuery_SelectPhysicalDeletableJournalHeader(beCondition, journalLockDate, notDeleteHistoryDate);
            // Headers are counted, not allocations or data rows.
            var sb = string.Format("SELECT COUNT(*) FROM {0} WHERE JournalAllocationId IN ({1}) OR Id IN ({2}) ", new JournalHeaderGateway().TableName, whereSubQuerySelectAllocationId, whereSubQuerySelectHeaderId);
            // One parameter list serves both subqueries because they share placeholder names.
            return (int)new Database().ExecuteScalar(sb, whereSubQuerySelectAllocationId.GetParameterArray());
        }

        /// <summary>
        /// Cash-flow count is taken directly on the cash-flow header table with the physical
        /// filter, with no allocation logic.
        /// </summary>
        private int SelectPhysicalDeleteTargetCount_CashFlow(
            BEMaintenanceJournalCondition beCondition,
            IntDate journalLockDate,
            IntDate notDeleteHistoryDate)
        {
            var sb = new StringBuilder();
            var whereQuery = new WhereQueryBuilder(sb);
            sb.AppendFormat("SELECT COUNT(*) FROM {0} ", CashFlowAdjustedJournalHeaderGateway.TableName);
            AppendWhereQueryPhysicalDeleteJournal(whereQuery, beCondition, journalLockDate, notDeleteHistoryDate);
            return (int)new Database().ExecuteScalar(sb.ToString(), whereQuery.Parameters.ToArray());
        }

        /// <summary>
        /// Public count for normal journals. GetNotDeleteHistoryDate supplies the AccProcessDate
        /// bound and the company supplies the lock date.
        /// </summary>
        [MethodExceptionAttribute(ExceptionVerbType.Execute)]
        [TransactionSupport(TransactionMode.Required)]
        /// <summary>
        /// 物理削除の対象となる仕訳件数の取得
        /// </summary>
        public virtual int SelectPhysicalDeleteTargetCount_Normal(
            BEMaintenanceJournalCondition beCondition,
            BEComp beComp)
        {
            // If this returns an empty date, the AccProcessDate condition is left out of the
            // filter.
            var firstAfterYearJournalDate = this.GetNotDeleteHistoryDate(beComp);
            return this.SelectPhysicalDeleteTargetCount_Normal(beCondition, beComp.JournalLockDate, firstAfterYearJournalDate);
        }

        [MethodExceptionAttribute(ExceptionVerbType.Execute)]
        [TransactionSupport(TransactionMode.Required)]
        /// <summary>
        /// 物理削除の対象となる仕訳件数の取得
        /// </summary>
        public virtual int SelectPhysicalDeleteTargetCount_CashFlow(
            BEMaintenanceJournalCondition beCondition,
            BEComp beComp)
        {
            var firstAfterYearJournalDate = this.GetNotDeleteHistoryDate(beComp);
            return this.SelectPhysicalDeleteTargetCount_CashFlow(beCondition, beComp.JournalLockDate, firstAfterYearJournalDate);
        }

        /// <summary>
        /// Deletes rows of the given table whose HeaderId belongs to the normal physical-delete
        /// header set. The selection is resolved from the header and allocation tables, so this
        /// must run while those rows still exist.
        /// </summary>
        private int PhysicalDeleteJournalFromTargetTable_Normal(
            BEMaintenanceJournalCondition beCondition,
            IntDate journalLockDate,
            IntDate notDeleteHistoryDate,
            string targetTable)
        {
            var whereSubQuerySelectAllocationId = this.CreateSubQuery_SelectPhysicalDeletableJournalAllocation(beCondition, journalLockDate, notDeleteHistoryDate);
            var whereSubQuerySelectHeaderId = this.CreateSubQuery_SelectPhysicalDeletableJournalHeader(beCondition, journalLockDate, notDeleteHistoryDate);
            var sbSelectId = string.Format("SELECT Id FROM {0} WHERE JournalAllocationId IN ({1}) OR Id IN ({2}) ", new JournalHeaderGateway().TableName, whereSubQuerySelectAllocationId, whereSubQuerySelectHeaderId);
            // The table name is placed into the SQL text as given, and the table must have a
            // HeaderId column.
            var sbDelete = string.Format("DELETE FROM {0} WHERE HeaderId IN ({1}) ", targetTable, sbSelectId);
            // Returns the number of rows removed from the target table only.
            return new Database().ExecuteCommand(sbDelete.ToString(), whereSubQuerySelectAllocationId.GetParameterArray());
        }

        /// <summary>
        /// Deletes allocations by an explicit ID list collected earlier by
        /// SelectPhsicalDeleteTargetJournalAllocationId, because the allocation subquery cannot be
        /// re-evaluated once the headers are gone.
        /// </summary>
        private int PhysicalDeleteJournalAllocation(List<int> idList)
        {
            var sb = new StringBuilder();
            sb.AppendFormat("DELETE FROM {0} ", JournalAllocationGateway.TableName);
            var whereQuery = new WhereQueryBuilder(sb);
            // Builds the WHERE clause on Id from the collected list instead of from a subquery.
            whereQuery.AppendCollection("Id", idList);
            return new Database().ExecuteCommand(sb.ToString(), whereQuery.GetParameterArray());
        }

        /// <summary>
        /// Cash-flow version of the target-table delete. It selects header IDs from the table
        /// chosen by JournalType and deletes matching HeaderId rows from the given table.
        /// </summary>
        private int PhysicalDeleteJournalFromTargetTable_CashFlow(
            BEMaintenanceJournalCondition beCondition,
            IntDate journalLockDate,
            IntDate notDeleteHistoryDate,
            string targetTable)
        {
            var sbSelectId = new StringBuilder();
            var whereQuery = new WhereQueryBuilder(sbSelectId);
            // This writes the full SELECT, including the table choice and the physical filter,
            // into sbSelectId.
            AppendWhereQuerySelectIdFromTargetTable(whereQuery, beCondition, journalLockDate, notDeleteHistoryDate);
            var sbDelete = new StringBuilder();
            var whereQueryDelete = new WhereQueryBuilder(sbDelete);
            sbDelete.AppendFormat("DELETE FROM {0}", targetTable);
            // The select is embedded as text, so its placeholders are satisfied only by the
            // parameters copied on the next line.
            sbDelete.AppendFormat(" WHERE HeaderId IN ({0})", sbSelectId.ToString());
            // Copying the parameter list is required; without it the DELETE would reference
            // undeclared placeholders.
            whereQueryDelete.Parameters.AddRange(whereQuery.Parameters);
            return new Database().ExecuteCommand(sbDelete.ToString(), whereQueryDelete.Parameters.ToArray());
        }
    }
}
