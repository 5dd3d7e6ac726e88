/*
 * Permanently removes journal data for maintenance, both for the ordinary journal tables and for
 * the cash-flow-adjusted copies, and clears or deletes rows that reference given account ids. The
 * journal entry points run a fixed order: detail tables first, then headers, then (for ordinary
 * journals) JournalAllocation rows. In the logical-erase path the detail and allocation lookups
 * are subqueries over the header table, so they must run while the headers still exist. Before any
 * header delete, headers whose OldId points at a header about to go are rewritten to OldId = Id.
 * SQL is built as text around WhereQueryBuilder subqueries, whose parameters are copied onto the
 * command that embeds them.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Text;

using TORMETO.Acc.BusinessEntity;
using TORMETO.BaseFramework;
using TORMETO.BaseFramework.DB;

namespace TORMETO.Acc.DataAccess
{
    partial class DAMaintenance : ContextBoundObject
    {
        #region 正式-物理削除


        /// <summary>
        /// 仕訳ヘッダ情報を物理削除する(正式用)
        /// </summary>
        /// <param name="beCondition"></param>
        /// <param name="journalLockDate"></param>
        /// <param name="notDeleteHistoryDate"></param>
        /// <returns>処理件数</returns>
        private int PhysicalDeleteJournalHeader_Normal(BEMaintenanceJournalCondition beCondition, IntDate journalLockDate, IntDate notDeleteHistoryDate)
        {
            // The selection conditions live in two helper subqueries: one picks allocation ids and
            // one picks header ids, both bounded by the condition, the lock date and the history
            // date.
            WhereQueryBuilder subQuery_SelectJournalAllocation = CreateSubQuery_SelectPhysicalDeletableJournalAllocation(beCondition, journalLockDate, notDeleteHistoryDate);
            WhereQueryBuilder subQuery_SelectJournalHeader = CreateSubQuery_SelectPhysicalDeletableJournalHeader(beCondition, journalLockDate, notDeleteHistoryDate);
            //マスタは削除できないようにOldIdを更新しておく（ここから）
            string subQuery_SelectJournalHeaderId = string.Format(
                "SELECT Id FROM {0} WHERE JournalAllocationId IN ({1}) OR Id IN ({2}) "
                , new JournalHeaderGateway().TableName
                , subQuery_SelectJournalAllocation
                , subQuery_SelectJournalHeader);
            // The OldId rewrite must run before the DELETE. It points every header whose OldId
            // refers to a header in the delete set back at itself, so no remaining row refers to a
            // removed header.
            StringBuilder sb = new StringBuilder();
            WhereQueryBuilder whereQuery = new WhereQueryBuilder(sb);
            sb.AppendFormat("UPDATE {0} SET OldId = Id ", new JournalHeaderGateway().TableName);
            sb.AppendFormat("WHERE OldId IN ({0})", subQuery_SelectJournalHeaderId);
            // The UPDATE text embeds the subquery, so the subquery's named placeholders must be
            // bound on this command. Its parameter objects are therefore carried over.
            whereQuery.Parameters.AddRange(subQuery_SelectJournalAllocation.Parameters);
            new Database().ExecuteCommand(sb.ToString(), whereQuery.Parameters.ToArray());
            //マスタは削除できないようにOldIdを更新しておく（ここまで）

            //物理削除実行
            StringBuilder sb_Delete = new StringBuilder();
            // Both the DELETE and the UPDATE use the same Id set: headers linked to a selected
            // allocation plus headers selected directly.
            sb_Delete.AppendFormat("DELETE FROM {0} ", new JournalHeaderGateway().TableName);
            sb_Delete.AppendFormat("WHERE Id IN ({0}) ", subQuery_SelectJournalHeaderId);
            // The returned count covers only header rows. Detail and allocation deletes done by
            // the caller are not included.
            return new Database().ExecuteCommand(sb_Delete.ToString(), subQuery_SelectJournalHeader.GetParameterArray());
        }



        /// <summary>
        /// 仕訳ヘッダ情報を物理削除する(正式用)
        /// （キャッシュフロー仕訳テーブル用）
        /// </summary>
        /// <param name="beCondition"></param>
        /// <param name="journalLockDate"></param>
        /// <param name="notDeleteHistoryDate"></param>
        /// <returns></returns>
        private int PhysicalDeleteJournalHeader_CashFlow(BEMaintenanceJournalCondition beCondition
            , IntDate journalLockDate
            , IntDate notDeleteHistoryDate)
        {
            //物理削除対象のIdを抽出するサブクエリ
            StringBuilder sb = new StringBuilder();
            // The Id-selecting subquery is written into sb, so its text is complete once the
            // helper returns. Its parameters stay on queryBuilder.
            WhereQueryBuilder queryBuilder = new WhereQueryBuilder(sb);
            AppendWhereQuerySelectIdFromTargetTable(queryBuilder, beCondition, journalLockDate, notDeleteHistoryDate);

            //マスタは削除できないようにOldIdを更新しておく（ここから）
            StringBuilder sbUpdateOldId = new StringBuilder();
            WhereQueryBuilder queryBuilderUpdateOldId = new WhereQueryBuilder(sbUpdateOldId);
            // As in the ordinary path, cash-flow headers whose OldId refers to a header being
            // deleted are pointed at themselves before the delete runs.
            sbUpdateOldId.AppendFormat(
                "UPDATE {0} SET OldId = Id"
                , CashFlowAdjustedJournalHeaderGateway.TableName);
            sbUpdateOldId.AppendFormat(
                " WHERE OldId IN ({0})"
                , sb.ToString());
            // These are the parameters of the embedded Id subquery. Without them, the placeholders
            // inside the IN list would be unbound.
            queryBuilderUpdateOldId.Parameters.AddRange(queryBuilder.Parameters);

            new Database().ExecuteCommand(sbUpdateOldId.ToString(), queryBuilderUpdateOldId.Parameters.ToArray());
            //マスタは削除できないようにOldIdを更新しておく（ここまで）


            //物理削除実行
            StringBuilder sqlBuilder = new StringBuilder();
            // This builder owns the DELETE's WHERE clause and parameters. The clause is appended
            // by a helper rather than reusing the subquery built above.
            WhereQueryBuilder queryBuilder_Delete = new WhereQueryBuilder(sqlBuilder);            
            sqlBuilder.AppendFormat("DELETE FROM {0} ", CashFlowAdjustedJournalHeaderGateway.TableName);
            AppendWhereQueryPhysicalDeleteJournal(queryBuilder_Delete, beCondition, journalLockDate, notDeleteHistoryDate);           
            // Returns only the number of cash-flow header rows removed.
            return new Database().ExecuteCommand(sqlBuilder.ToString(), queryBuilder_Delete.Parameters.ToArray());
        }



        /// <summary>
        /// 仕訳情報を物理削除する(本番用)
        /// </summary>
        /// <param name="beCondition"></param>
        /// <param name="beComp"></param>
        /// <returns>処理件数</returns>
        [MethodException(ExceptionVerbType.Execute)]
        [TransactionSupport(TransactionMode.Required)]
        public virtual int PhysicalDeleteJournal_Normal(BEMaintenanceJournalCondition beCondition, BEComp beComp)
        {
            // The history date and the company's journal lock date limit every step below. The
            // four detail tables are cleared before the headers.
            IntDate notDeleteHistoryDate = GetNotDeleteHistoryDate(beComp);
            //仕訳情報を物理削除する
            PhysicalDeleteJournalFromTargetTable_Normal(beCondition, beComp.JournalLockDate, notDeleteHistoryDate, JournalDataGateway.TableName);
            PhysicalDeleteJournalFromTargetTable_Normal(beCondition, beComp.JournalLockDate, notDeleteHistoryDate, JournalRemGateway.TableName);
            PhysicalDeleteJournalFromTargetTable_Normal(beCondition, beComp.JournalLockDate, notDeleteHistoryDate, new JournalShikinGateway().TableName);
            PhysicalDeleteJournalFromTargetTable_Normal(beCondition, beComp.JournalLockDate, notDeleteHistoryDate, new JournalKeiriGateway().TableName);

            //物理削除対象のJournalAllocationをIdを取得する
            List<int> journalAllocationIdList = SelectPhsicalDeleteTargetJournalAllocationId(beCondition, beComp.JournalLockDate, notDeleteHistoryDate);
          
            //仕訳ヘッダ情報を物理削除する
            int deletedCount = PhysicalDeleteJournalHeader_Normal(beCondition, beComp.JournalLockDate, notDeleteHistoryDate);

            //物理削除対象のJournalAllocationを物理削除する
            if (0 < journalAllocationIdList.Count)
            {
                // Allocation ids are read before the header delete and acted on only if any were
                // found. An empty list skips the call entirely.
                PhysicalDeleteJournalAllocation(journalAllocationIdList);
            }
            // The caller sees the header count only, not the number of detail or allocation rows.
            return deletedCount;
        }

        /// <summary>
        /// 仕訳情報を物理削除する(キャッシュフロー用)
        /// （キャッシュフロー情報が対象）
        /// </summary>
        /// <param name="beCondition"></param>
        /// <param name="beComp"></param>
        /// <returns></returns>
        [MethodException(ExceptionVerbType.Execute)]
        [TransactionSupport(TransactionMode.Required)]
        public virtual int PhysicalDeleteJournal_CashFlow(BEMaintenanceJournalCondition beCondition, BEComp beComp)
        {
            // The cash-flow variant touches two detail tables and the header table. It has no
            // allocation step.
            IntDate notDeleteHistoryDate = GetNotDeleteHistoryDate(beComp);
            //仕訳情報を物理削除する
            PhysicalDeleteJournalFromTargetTable_CashFlow(beCondition, beComp.JournalLockDate, notDeleteHistoryDate, new CashFlowAdjustedJournalRemGateway().TableName);
            // The detail tables are cleared before the header delete, which produces the returned
            // count.
            PhysicalDeleteJournalFromTargetTable_CashFlow(beCondition, beComp.JournalLockDate, notDeleteHistoryDate, CashFlowAdjustedJournalDataGateway.TableName);

            //仕訳ヘッダ情報を物理削除する
            int deletedCount = PhysicalDeleteJournalHeader_CashFlow(beCondition, beComp.JournalLockDate, notDeleteHistoryDate);
            return deletedCount;
        }

        #endregion
        #region 正式-論理削除



        /// <summary>
        /// 論理削除された仕訳ヘッダのIdを抽出するサブクエリを作成する(正式用)
        /// </summary>
        /// <param name="fromDate"></param>
        /// <param name="toDate"></param>
        /// <param name="journalLockDate"></param>
        /// <param name="notDeleteHistoryDate"></param>
        /// <returns>サブクエリ</returns>
        private WhereQueryBuilder CreateSubQuery_SelectLogicalDeletedJournalHeaderId(IntDate fromDate, IntDate toDate, IntDate journalLockDate, IntDate notDeleteHistoryDate)
        {
            // Produces "SELECT Id FROM <header> WHERE …" for embedding in IN (…) clauses. The
            // parameters travel with the returned builder.
            WhereQueryBuilder whereQuery = new WhereQueryBuilder();
            whereQuery.AppendQueryFormat("SELECT Id FROM {0} ", new JournalHeaderGateway().TableName);
            AppendWhereQuery_DeleteLogicalDeletedJournal(whereQuery, fromDate, toDate, journalLockDate, notDeleteHistoryDate);
            return whereQuery;
        }
       

        /// <summary>
        /// 論理削除MAINをDELETEするためのWhere節の作成
        /// </summary>
        /// <param name="whereQuery"></param>
        /// <param name="fromDate"></param>
        /// <param name="toDate"></param>
        /// <param name="journalLockDate"></param>
        /// <param name="notDeleteHistoryDate"></param>
        private static void AppendWhereQuery_DeleteLogicalDeletedJournal(WhereQueryBuilder whereQuery, IntDate fromDate, IntDate toDate, IntDate journalLockDate, IntDate notDeleteHistoryDate)
        {
            // Only headers in the Deleted or TemporaryDeleted state qualify; headers in any other
            // state are never erased here.
            whereQuery.AppendCollection<JournalState>(JournalHeaderGateway.State, new List<JournalState>() { JournalState.Deleted, JournalState.TemporaryDeleted }, true);
            // Limits the header Date to the fromDate..toDate range passed in by the caller.
            WhereQueryBuilderHelper.Append(whereQuery, WhereQueryOperator.Between, JournalHeaderGateway.Date, IntDate.Empty, new List<IntDate> { fromDate, toDate });           
            // An empty lock date adds no restriction. Otherwise only journals dated strictly after
            // it qualify, so a journal dated exactly on the lock date is kept.
            if (journalLockDate != IntDate.Empty)
            {
                whereQuery.AppendQuery(" AND Date > @Date_JournalLock");
                whereQuery.Parameters.Add(DatabaseFactory.CreateParameter("@Date_JournalLock", DbType.Int32, (int)journalLockDate));
            }
            if (notDeleteHistoryDate != IntDate.Empty)
            {
                // The history date works the same way: AccProcessDate must be strictly greater. An
                // empty date lets every processing date through.
                whereQuery.AppendQuery(" AND AccProcessDate > @AccProcessDate ");
                whereQuery.Parameters.Add(DatabaseFactory.CreateParameter("@AccProcessDate", DbType.Int32, (int)notDeleteHistoryDate));
            }
        }





        
        /// <summary>
        /// 仕訳情報を削除する(正式用)
        /// </summary>
        /// <param name="fromDate"></param>
        /// <param name="toDate"></param>
        /// <param name="journalLockDate"></param>
        /// <param name="notDeleteHistoryDate"></param>
        /// <param name="targetTable"></param>
        /// <returns>処理件数</returns>
        private int DeleteLogicalDeletedJournalFromTargetTable_Normal(
            IntDate fromDate
            , IntDate toDate
            , IntDate journalLockDate
            , IntDate notDeleteHistoryDate
            , string targetTable)
        {            
            // Detail rows are matched through HeaderId against the logically deleted header Ids.
            // This only finds them while those headers still exist.
            WhereQueryBuilder query_SelectHeaderId = CreateSubQuery_SelectLogicalDeletedJournalHeaderId(fromDate, toDate, journalLockDate, notDeleteHistoryDate);
            StringBuilder sb = new StringBuilder();
            WhereQueryBuilder whereQuery = new WhereQueryBuilder(sb);
            sb.AppendFormat("DELETE FROM {0}", targetTable);
            sb.AppendFormat(" WHERE HeaderId IN ({0}) ", query_SelectHeaderId);
            // The header subquery's parameters are added because its text is embedded in this
            // DELETE.
            whereQuery.Parameters.AddRange(query_SelectHeaderId.Parameters);
            return new Database().ExecuteCommand(sb.ToString(), whereQuery.Parameters.ToArray());
        }

        /// <summary>
        /// 仕訳に従している可能性のある、消し込みデータを物理削除する
        /// （正式用）
        /// </summary>
        /// <param name="idList">JournalAllocationのIdList</param>
        /// <returns>処理件数</returns>
        private int DeleteLogicalDeletedJournal_JournalAllocation(List<int> idList)
        {
            // The DELETE text goes into sb first. The WhereQueryBuilder then appends its
            // conditions to the same buffer.
            StringBuilder sb = new StringBuilder();
            sb.AppendFormat("DELETE FROM {0}", JournalAllocationGateway.TableName);
            WhereQueryBuilder queryBuilder = new WhereQueryBuilder(sb);

            // A row must be in the given id list and also be in a deleted state. Allocations that
            // are still active are left untouched even if a deleted header referred to them.
            queryBuilder.AppendCollection(JournalAllocationGateway.Id, idList);
            queryBuilder.AppendCollection(JournalAllocationGateway.State, new List<JournalState>() { JournalState.Deleted, JournalState.TemporaryDeleted }, true);
            return new Database().ExecuteCommand(sb.ToString(), queryBuilder.Parameters.ToArray());
        }


        /// <summary>
        /// 仕訳情報を削除する（正式用）
        /// （キャッシュフロー用）
        /// </summary>
        /// <param name="fromDate"></param>
        /// <param name="toDate"></param>
        /// <param name="journalLockDate"></param>
        /// <param name="notDeleteHistoryDate"></param>
        /// <param name="targetTable"></param>
        /// <returns>処理件数</returns>
        private int DeleteLogicalDeletedJournalFromTargetTable_CashFlow(IntDate fromDate, IntDate toDate, IntDate journalLockDate, IntDate notDeleteHistoryDate, string targetTable)
        {
            // This builds the same logically-deleted-header condition as the ordinary path, but
            // over the cash-flow header table, inline instead of through the shared subquery
            // method.
            StringBuilder sbId = new StringBuilder();
            sbId.AppendFormat("SELECT Id FROM {0} ", CashFlowAdjustedJournalHeaderGateway.TableName);
            WhereQueryBuilder queryBuilderId = new WhereQueryBuilder(sbId);
            AppendWhereQuery_DeleteLogicalDeletedJournal(queryBuilderId, fromDate, toDate, journalLockDate, notDeleteHistoryDate);


            StringBuilder sb = new StringBuilder();
            WhereQueryBuilder queryBuilder = new WhereQueryBuilder(sb);
            sb.AppendFormat("DELETE FROM {0}", targetTable);
            // The subquery text is taken from sbId after its WHERE conditions were appended, so
            // the full condition is embedded.
            sb.AppendFormat(" WHERE HeaderId IN ({0}) ", sbId.ToString());

            // The subquery's parameters are bound on the outer DELETE command.
            queryBuilder.Parameters.AddRange(queryBuilderId.Parameters);

            return new Database().ExecuteCommand(sb.ToString(), queryBuilder.Parameters.ToArray());

        }


        /// <summary>
        /// 仕訳ヘッダを削除する(通常仕訳用)
        /// </summary>
        /// <param name="fromDate"></param>
        /// <param name="toDate"></param>
        /// <param name="journalLockDate"></param>
        /// <param name="notDeleteHistoryDate"></param>
        /// <returns>処理件数</returns>
        private int DeleteLogicalDeletedJournalHeader_Normal(
            IntDate fromDate
            , IntDate toDate
            , IntDate journalLockDate
            , IntDate notDeleteHistoryDate)
        {
            //マスタは削除できないようにOldIdを更新しておく（ここから）
            WhereQueryBuilder query_SelectHeaderId = CreateSubQuery_SelectLogicalDeletedJournalHeaderId(fromDate, toDate, journalLockDate, notDeleteHistoryDate);
            // The header Id subquery is built once and embedded in both the UPDATE and the DELETE
            // below.
            StringBuilder sb = new StringBuilder();
            WhereQueryBuilder whereQuery = new WhereQueryBuilder(sb);
            sb.AppendFormat("UPDATE {0} SET OldId = Id", new JournalHeaderGateway().TableName);
            // Headers whose OldId refers to a logically deleted header are made self-referencing
            // before those headers are removed.
            sb.AppendFormat(" WHERE OldId IN ({0})", query_SelectHeaderId);
            whereQuery.Parameters.AddRange(query_SelectHeaderId.Parameters);

            new Database().ExecuteCommand(sb.ToString(), whereQuery.Parameters.ToArray());
            //マスタは削除できないようにOldIdを更新しておく（ここまで）

            StringBuilder sb_Delete = new StringBuilder();
            WhereQueryBuilder whereQuery_Delete = new WhereQueryBuilder(sb_Delete);
            sb_Delete.AppendFormat("DELETE FROM {0} ", new JournalHeaderGateway().TableName);
            sb_Delete.AppendFormat("WHERE Id IN ({0}) ", query_SelectHeaderId);
            // The DELETE gets new parameter objects with the same names and values. It does not
            // reuse the objects already handed to the UPDATE command.
            var parameters = from parameter in query_SelectHeaderId.Parameters select DatabaseFactory.CreateParameter(parameter.ParameterName, parameter.Value);
            whereQuery_Delete.Parameters.AddRange(parameters);

            // Returns the number of ordinary header rows removed.
            return new Database().ExecuteCommand(sb_Delete.ToString(), whereQuery_Delete.Parameters.ToArray());
        }

        /// <summary>
        /// 仕訳ヘッダを削除する(キャッシュフロー用)
        /// </summary>
        /// <param name="fromDate"></param>
        /// <param name="toDate"></param>
        /// <param name="journalLockDate"></param>
        /// <param name="notDeleteHistoryDate"></param>
        /// <returns>処理件数</returns>
        private int DeleteLogicalDeletedJournalHeader_CashFlow(IntDate fromDate, IntDate toDate, IntDate journalLockDate, IntDate notDeleteHistoryDate)
        {
            //マスタは削除できないようにOldIdを更新しておく（ここから）
            StringBuilder sb = new StringBuilder();
            // The outer UPDATE goes into sb. The Id subquery is built separately in subQuery so
            // the DELETE below can embed it too.
            sb.AppendFormat("UPDATE {0} SET OldId = Id", CashFlowAdjustedJournalHeaderGateway.TableName);
            StringBuilder subQuery = new StringBuilder();
            subQuery.AppendFormat("SELECT Id FROM {0} ", CashFlowAdjustedJournalHeaderGateway.TableName);
            WhereQueryBuilder whereQuery = new WhereQueryBuilder(subQuery);
            AppendWhereQuery_DeleteLogicalDeletedJournal(whereQuery, fromDate, toDate, journalLockDate, notDeleteHistoryDate);
            // subQuery already holds its WHERE conditions at this point, so the embedded text is
            // complete.
            sb.AppendFormat(" WHERE OldId IN ({0})", subQuery);
            new Database().ExecuteCommand(sb.ToString(), whereQuery.GetParameterArray());
            //マスタは削除できないようにOldIdを更新しておく（ここまで）

            StringBuilder sb_Delete = new StringBuilder();
            sb_Delete.AppendFormat("DELETE FROM {0} ", CashFlowAdjustedJournalHeaderGateway.TableName);
            // This builder serves only as a parameter list. The WHERE text is appended to
            // sb_Delete directly on the next line.
            WhereQueryBuilder  queryBuilder_Delete = new WhereQueryBuilder(sb_Delete);
            sb_Delete.AppendFormat("WHERE Id IN ({0}) ", subQuery);
            
            // Each parameter is re-created by name and value, so the DELETE does not reuse the
            // objects given to the UPDATE.
            foreach(IDbDataParameter parameter in whereQuery.Parameters)
            {
                queryBuilder_Delete.Parameters.Add(DatabaseFactory.CreateParameter(parameter.ParameterName, parameter.Value));
            }

            return new Database().ExecuteCommand(sb_Delete.ToString(), queryBuilder_Delete.Parameters.ToArray());
        }



        /// <summary>
        /// 削除対象の「JournalAllocation」Idを取得
        /// </summary>
        /// <param name="fromDate"></param>
        /// <param name="toDate"></param>
        /// <param name="journalLockDate"></param>
        /// <param name="notDeleteHistoryDate"></param>
        /// <returns>idList</returns>
        private List<int> SelectDeleteTargetLogicalDeletedJournalAllocationId(IntDate fromDate, IntDate toDate, IntDate journalLockDate, IntDate notDeleteHistoryDate)
        {
            // Reads JournalAllocationId from the logically deleted headers themselves, so this
            // must be called before those headers are deleted.
            var subQuery_SelectHeaderId = CreateSubQuery_SelectLogicalDeletedJournalHeaderId(fromDate, toDate, journalLockDate, notDeleteHistoryDate);

            StringBuilder sb = new StringBuilder();
            sb.AppendFormat("SELECT {0} FROM {1} ", JournalHeaderGateway.JournalAllocationId, new JournalHeaderGateway().TableName);
            sb.AppendFormat("WHERE {0} IN ({1}) ", JournalHeaderGateway.Id, subQuery_SelectHeaderId);

            List<int> idList = new List<int>();

            using (IDataReader reader = new JournalHeaderGateway().ExecuteReader(sb, subQuery_SelectHeaderId.Parameters))
            {
                while (reader.Read())
                {
                    // Takes the first column of each row, the JournalAllocationId, through the
                    // shared integer conversion.
                    idList.Add(TableGateway.FromDBInt(reader, 0));
                }
            }
            // Drops zeros and duplicates. For example, reads of 5, 0, 5, 7 give 5 and 7, so an
            // allocation shared by several headers is deleted once.
            return idList.Distinct().Where(id => id != 0).ToList();
        }

        #region 物理一括削除処理

        /// <summary>
        /// 正式）論理削除データを一括削除する
        /// </summary>
        /// <param name="fromDate"></param>
        /// <param name="toDate"></param>
        /// <param name="beComp"></param>
        /// <returns>処理件数</returns>
        [MethodException(ExceptionVerbType.Execute)]
        [TransactionSupport(TransactionMode.Required)]
        public virtual int BatchEraseLogicalDeletedData_Normal(IntDate fromDate, IntDate toDate, BEComp beComp)
        {
            // Order matters. The detail deletes and the allocation-id read use subqueries over the
            // headers, so they run before the header delete. The allocation delete runs last, from
            // the saved id list.
            IntDate notDeleteHistoryDate = GetNotDeleteHistoryDate(beComp);
            //仕訳情報を削除する
            DeleteLogicalDeletedJournalFromTargetTable_Normal(fromDate, toDate, beComp.JournalLockDate, notDeleteHistoryDate, JournalRemGateway.TableName);
            DeleteLogicalDeletedJournalFromTargetTable_Normal(fromDate, toDate, beComp.JournalLockDate, notDeleteHistoryDate, new JournalShikinGateway().TableName);
            DeleteLogicalDeletedJournalFromTargetTable_Normal(fromDate, toDate, beComp.JournalLockDate, notDeleteHistoryDate, JournalDataGateway.TableName);
            DeleteLogicalDeletedJournalFromTargetTable_Normal(fromDate, toDate, beComp.JournalLockDate, notDeleteHistoryDate, new JournalKeiriGateway().TableName);

            //削除対象となる「JournalAllocationId」を
            //物理削除対象より取得する
            List<int> idList = SelectDeleteTargetLogicalDeletedJournalAllocationId(fromDate, toDate, beComp.JournalLockDate, notDeleteHistoryDate);

            //論理削除された仕訳ヘッダを削除する
            int deleteCount = DeleteLogicalDeletedJournalHeader_Normal( fromDate, toDate, beComp.JournalLockDate, notDeleteHistoryDate);

            //消し込みデータを物理削除する
            if (0 < idList.Count)
            {
                // Skipped when no header carried an allocation id. Otherwise it removes only
                // allocations that are themselves in a deleted state.
                DeleteLogicalDeletedJournal_JournalAllocation(idList);
            }
            // The count reports erased header rows only.
            return deleteCount;
        }


        /// <summary>
        /// 正式)論理削除データを一括削除する(キャッシュフロー用）
        /// </summary>
        /// <param name="fromDate"></param>
        /// <param name="toDate"></param>
        /// <param name="beComp"></param>
        /// <returns></returns>
        [MethodException(ExceptionVerbType.Execute)]
        [TransactionSupport(TransactionMode.Required)]
        public virtual int BatchEraseLogicalDeletedData_CashFlow(IntDate fromDate, IntDate toDate, BEComp beComp)
        {
            // The cash-flow variant erases detail rows from two tables, then the headers. It has
            // no allocation step.
            IntDate notDeleteHistoryDate = GetNotDeleteHistoryDate(beComp);
            //仕訳情報を削除する
            DeleteLogicalDeletedJournalFromTargetTable_CashFlow(fromDate, toDate, beComp.JournalLockDate, notDeleteHistoryDate, new CashFlowAdjustedJournalRemGateway().TableName);            
            DeleteLogicalDeletedJournalFromTargetTable_CashFlow(fromDate, toDate, beComp.JournalLockDate, notDeleteHistoryDate, CashFlowAdjustedJournalDataGateway.TableName);

            //仕訳ヘッダを物理削除する
            int deleteCount = DeleteLogicalDeletedJournalHeader_CashFlow(fromDate, toDate, beComp.JournalLockDate, notDeleteHistoryDate);
            // Returns the number of cash-flow header rows erased.
            return deleteCount;
        }


        #endregion

        #endregion

        /// <summary>
        /// マスタテーブルの負担部門IDをすべてクリアする
        /// コンバージョンとマスタ書き出し用
        /// </summary>
        [MethodException(ExceptionVerbType.Update)]
        [TransactionSupport(TransactionMode.Required)]
        public void ClearMasterOrgId()
        {         
            // Both parameters are shared by every UPDATE in the single batch command built below.
            var commonParameters = new List<IDbDataParameter>();
            commonParameters.Add(DatabaseFactory.CreateParameter("@OrgId", DbType.Int32, TableGateway.ToDBInt(0)));
            commonParameters.Add(DatabaseFactory.CreateParameter("@UpdateTime", DbType.DateTime, TableGateway.ToDBDateTime(DateTime.Now)));
            // Each entry pairs a master table with whether its change is written to the sync log.
            // Six tables are logged; the allocation-basis table is not.
            var tableInfoCollection = new[]
            {
                new { TableName = KmkGateway.TableName, WriteLog = true },
                new { TableName = HojoGateway.TableName, WriteLog = true },
                new { TableName = BuGateway.TableName, WriteLog = true },
                new { TableName = new BuGroupGateway().TableName, WriteLog = true },
                new { TableName = new MgrGateway().TableName, WriteLog = true },
                new { TableName = new MgrGroupGateway().TableName, WriteLog = true },
                new { TableName = AllocationBasisGateway.TableName, WriteLog = false }, //按分基準マスタは同期対象ではないので、ログを書かない
            };

            // All seven tables are updated by one command made of semicolon-separated statements.
            // None of them has a WHERE clause, so every row of each table is changed.
            new Database().ExecuteCommand(
                CreateClearMasterOrgIdQuery(tableInfoCollection.Select(target => target.TableName))
                , commonParameters.ToArray());

            // The sync log is written after the update, and only for the tables flagged WriteLog.
            WriteSyncLog_ClearMasterOrgId(tableInfoCollection.Where(target => target.WriteLog).Select(target => target.TableName));
        }

        /// <summary>
        /// ClearMasterOrgIdメソッドで使用するupdate文を作成する
        /// </summary>
        /// <param name="tableNames"></param>
        /// <returns></returns>
        private string CreateClearMasterOrgIdQuery(IEnumerable<string> tableNames)
        {
            // Emits one statement per table, for example "UPDATE T SET OrgId = @OrgId, UpdateTime
            // = @UpdateTime;". An empty table list gives an empty string.
            StringBuilder sb = new StringBuilder();
            foreach (string tableName in tableNames)
            {
                sb.AppendFormat("UPDATE {0} SET ", tableName);
                // The placeholder names are "@" plus the MgrGateway column names, so those names
                // must match the parameters created in ClearMasterOrgId. The same column names are
                // assumed to exist in every listed table.
                sb.AppendFormat("{0} = @{0}, ", MgrGateway.OrgId);
                sb.AppendFormat("{0} = @{0};", MgrGateway.UpdateTime);
            }
            return sb.ToString();
        }

        /// <summary>
        /// ClearMasterOrgIdメソッドで発生したデータ更新に対応する同期キュー情報を書く
        /// </summary>
        /// <param name="tableNames"></param>
        [MethodException(ExceptionVerbType.Update)]
        [TransactionSupport(TransactionMode.Required)]
        public virtual void WriteSyncLog_ClearMasterOrgId(IEnumerable<string> tableNames)
        {
            var targetDb = new LocalDatabase();
            foreach (string target in tableNames)
            {
                // Records one Update entry per table, covering rows whose Id is greater than zero.
                targetDb.WriteSyncLog(target, SyncCommandType.Update, MgrGateway.Id + " > 0");
            }
        }

        /// <summary>
        /// 指定された科目Idリストにて、削除処理を行う
        /// </summary>
        /// <param name="kmkIdList">科目Idリスト</param>
        [MethodException(ExceptionVerbType.Update)]
        [TransactionSupport(TransactionMode.Required)]
        public int BatchDeleteRefMaster_ReferKmk(string tableName, List<int> kmkIdList)
        {
            // The ids are processed in batches of at most 2000 per statement. For example, 4500
            // ids give batches of 2000, 2000 and 500, so three DELETEs run. An empty list runs
            // nothing and returns 0.
            Queue<int> kmkIdQueue = new Queue<int>(kmkIdList);
            int deleteCount = 0;
            while (0 < kmkIdQueue.Count)
            {
                List<int> targetKmkIdList = new List<int>();
                while (0 < kmkIdQueue.Count && targetKmkIdList.Count < 2000)
                {
                    targetKmkIdList.Add(kmkIdQueue.Dequeue());
                }

                // For the inventory-edit table, child rows are deleted first for the same batch.
                // Their lookup goes through the parent rows, which the DELETE below removes.
                if (tableName == InventoryEditGateway.TableName)
                {
                    //在庫の単価変更データは子テーブルを伴うため、個別処理    
                    BatchDeleteInventoryEdit_ReferKmk(targetKmkIdList);
                }
                
                StringBuilder sb = new StringBuilder();
                // The column that holds the account id depends on the table. It is resolved per
                // batch.
                string targetColumn = GetTargetColumnName_ReferKmk(tableName);
                sb.AppendFormat("DELETE FROM {0} ", tableName);    
                WhereQueryBuilder whereQuery = new WhereQueryBuilder(sb);
                whereQuery.AppendCollection(targetColumn, targetKmkIdList);
                // The total counts only rows of the named table. Inventory-edit child rows deleted
                // above are not added.
                deleteCount = deleteCount + new Database().ExecuteCommand(sb.ToString(), whereQuery.GetParameterArray());
            }
            return deleteCount;
        }

        /// <summary>
        /// 指定された科目Idリストに紙づくマスタ参照IDをクリアする
        /// </summary>
        /// <param name="tableName">対象のテーブル名</param>
        /// <param name="kmkIdList">リストの所属を行う科目Idリスト</param>
        [MethodException(ExceptionVerbType.Update)]
        [TransactionSupport(TransactionMode.Required)]
        public int BatchClearRefMasterId_ReferKmk(string tableName, List<int> kmkIdList)
        {
            // Uses the same 2000-id batching as the delete method. An empty list returns 0 without
            // touching the database.
            Queue<int> kmkIdQueue = new Queue<int>(kmkIdList);
            int updateCount = 0;
            while (0 < kmkIdQueue.Count)
            {
                List<int> targetKmkIdList = new List<int>();
                while (0 < kmkIdQueue.Count && targetKmkIdList.Count < 2000)
                {
                    targetKmkIdList.Add(kmkIdQueue.Dequeue());
                }

                StringBuilder sb = new StringBuilder();
                string targetColumn = GetTargetColumnName_ReferKmk(tableName);
                // The referencing column is set to NULL and UpdateTime is stamped. The row itself
                // is kept.
                sb.AppendFormat("UPDATE {0} SET {1} = NULL, ", tableName, targetColumn);
                sb.Append("UpdateTime = @UpdateTime ");
                WhereQueryBuilder whereQuery = new WhereQueryBuilder(sb);
                whereQuery.AppendCollection(targetColumn, targetKmkIdList);
                // DateTime.Now is read per batch, so different batches can receive slightly
                // different UpdateTime values.
                whereQuery.Parameters.Add(DatabaseFactory.CreateParameter("@UpdateTime", TableGateway.ToDBDateTime(DateTime.Now)));
                updateCount = updateCount + new Database().ExecuteCommand(sb.ToString(), whereQuery.GetParameterArray());
            }
            return updateCount;
        }


        /// <summary>
        /// 指定された科目Idリストに紐づく在庫編集データ情報を削除する
        /// </summary>
        /// <param name="kmkIdList">科目IdList</param>
        /// <returns>処理件数</returns>
        private int BatchDeleteInventoryEdit_ReferKmk(List<int> kmkIdList)
        {
            // Deletes inventory-edit data rows whose InventoryEditId belongs to a parent row
            // referencing one of the ids.
            StringBuilder sb = new StringBuilder();
            sb.AppendFormat("DELETE FROM {0} ", new InventoryEditDataGateway().TableName);
            StringBuilder whereSb = new StringBuilder();
            whereSb.AppendFormat("SELECT Id FROM {0} ", InventoryEditGateway.TableName);
            WhereQueryBuilder queryBuilder = new WhereQueryBuilder(whereSb);
            string targetColumn = GetTargetColumnName_ReferKmk(InventoryEditGateway.TableName);
            queryBuilder.AppendCollection(targetColumn, kmkIdList);
            // whereSb is embedded only after its conditions were appended on the line above.
            // Moving this earlier would embed an unfiltered SELECT.
            sb.AppendFormat(" WHERE {0} IN ({1}) ", InventoryEditDataGateway.InventoryEditId, whereSb);
            // The parameters come from the subquery builder, the only source of placeholders in
            // this statement.
            return new Database().ExecuteCommand(sb.ToString(), queryBuilder.GetParameterArray());
        }

        /// <summary>
        /// 指定された科目Idリストに紐づく仕訳出金情報を削除する
        /// </summary>
        /// <param name="kmkIdList">科目Idリスト</param>
        /// <returns>処理件数</returns>
        [MethodException(ExceptionVerbType.Update)]
        [TransactionSupport(TransactionMode.Required)]
        public int BatchClearAndDeleteJournalPay_ReferKmk(List<int> kmkIdList)
        {
            // The debit-side and credit-side column sets are cleared separately. Each side has its
            // own account column and its own dependent columns.
            string[] targetDrColumns = new string[] { JournalPayGateway.DrKmkId, JournalPayGateway.DrHojoId, JournalPayGateway.DrShoId ,JournalPayGateway.DrTaxClassId };
            string[] targetCrColumns = new string[] { JournalPayGateway.CrKmkId, JournalPayGateway.CrHojoId, JournalPayGateway.CrShoId, JournalPayGateway.CrTaxClassId };
            var targetKmkColumns = new string[] { JournalPayGateway.DrKmkId, JournalPayGateway.CrKmkId };

            //参照されているマスタを科目値に戻しておく（ここから）
            //NULLにするマスタの列が異なるので二回
            BatchClearRefMasterIds_ReferKmk(kmkIdList, JournalPayGateway.TableName, targetKmkColumns[0], targetDrColumns);
            // The counts from the two clear passes are discarded. Only the result of
            // BatchDelete_NullValue on the two account columns is returned.
            BatchClearRefMasterIds_ReferKmk(kmkIdList, JournalPayGateway.TableName, targetKmkColumns[1], targetCrColumns);
            //参照されているマスタを科目値に戻しておく（ここまで）

            return BatchDelete_NullValue(JournalPayGateway.TableName, targetKmkColumns);
        }

        /// <summary>
        /// 指定された科目Idリストに紐づく取引定型情報を削除する
        /// </summary>
        /// <param name="kmkIdList">科目Idリスト</param>
        /// <returns>処理件数</returns>
        [MethodException(ExceptionVerbType.Update)]
        [TransactionSupport(TransactionMode.Required)]
        public int BatchClearAndDeleteRemEntry_ReferKmk(List<int> kmkIdList)
        {
            // Each side's account column is both the lookup key and the only column cleared. The
            // debit and credit passes run one after the other before the final delete.
            string keyTargetColumn = RemEntryGateway.EntryDrKmkId;
            string targetColumn = RemEntryGateway.EntryCrKmkId;

            //参照されているマスタを科目値に戻しておく（ここから）           
            BatchClearRefMasterIds_ReferKmk(kmkIdList, RemEntryGateway.TableName, keyTargetColumn, new string[] { keyTargetColumn });
            BatchClearRefMasterIds_ReferKmk(kmkIdList, RemEntryGateway.TableName, targetColumn, new string[] { targetColumn });
            //参照されているマスタを科目値に戻しておく（ここまで）

            return BatchDelete_NullValue(RemEntryGateway.TableName, keyTargetColumn, targetColumn);
        }

        /// <summary>
        /// 指定された科目Idリストに紐づく科目参照情報のマスタ参照IDをクリアする
        /// </summary>
        /// <param name="kmkIdList">科目Idリスト</param>
        /// <returns>処理件数</returns>
        [MethodException(ExceptionVerbType.Update)]
        [TransactionSupport(TransactionMode.Required)]
        public int BatchClearRefMasterIds_KmkReference(List<int> kmkIdList)
        {
            //参照されているマスタを科目値に戻しておく（ここから）
            //NULLにするマスタの列が異なるので回数を増やす
            string[] targetColumns = new string[] 
            {
                KmkReferenceGateway.DrShikinKmkId, KmkReferenceGateway.CrShikinKmkId
                , KmkReferenceGateway.DrCfDirectKmkId, KmkReferenceGateway.CrCfDirectKmkId
                , KmkReferenceGateway.DrCfIndirectKmkId, KmkReferenceGateway.CrCfIndirectKmkId
                , KmkReferenceGateway.CfAdjustmentKmkId, KmkReferenceGateway.ConnectionKmkId
                , KmkReferenceGateway.ShomiId, KmkReferenceGateway.KikinId, KmkReferenceGateway.SubKikinId
            };

            // Each of the 11 columns is handled in its own pass, with the column serving as both
            // key and target.
            int updatedCount = 0;
            foreach (string targetColumn in targetColumns)
            {
                // The sum counts per column, so a row that matches in three columns adds 3.
                updatedCount = updatedCount + BatchClearRefMasterIds_ReferKmk(kmkIdList, KmkReferenceGateway.TableName, targetColumn, new string[] { targetColumn });
            }
            //参照されているマスタを科目値に戻しておく（ここまで）
            return updatedCount;
        }
    }
}
