/*
 * Builds SQL text for the BudgetHeader table (aliased BH), runs it through Database.ExecuteReader
 * and turns each row into a BEBudgetCheckListHeader with an attached BEBudgetApproval. Every query
 * starts from CreateSelectPartQuery, whose column order CreateFromReader reads back by position,
 * then adds filters through a WhereQueryBuilder that wraps the same StringBuilder and collects the
 * bound parameters. The single-type SelectCheckList filters through AppendWherePhrase and can
 * order through CreateOrderPartQuery; the multi-type SelectCheckList splits long business-unit
 * lists into batches for SelectCheckListCore. Each query method opens its own Database and reader
 * and returns a new list, empty when nothing matches.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Diagnostics;
using System.Text;

using TORMETO.Acc.BusinessEntity;
using TORMETO.BaseFramework;
using TORMETO.BaseFramework.DB;



namespace TORMETO.Acc.DataAccess
{
    /// <summary>
    /// 予算チェックリストテーブル ゲートウエイ
    /// </summary>
    [LoggingContext]
    [SessionContext(TORMETO.BaseFramework.SessionMode.FullAuto)]
    [ExceptionContext("帳票", "DAREP", TORMETO.BaseFramework.ServerLayerType.DataAccess)]
    internal class DABudgetCheckList : ContextBoundObject
    {
        #region SELECT

        /// <summary>
        /// Returns only the SELECT and FROM part; the 20 columns listed here must stay in the exact
        /// order CreateFromReader reads them, so adding or moving a column means changing both
        /// methods together.
        /// </summary>
        protected string CreateSelectPartQuery()
        {
            StringBuilder builder = new StringBuilder();

            builder.Append("SELECT ");

            // 予算チェックリストヘッダ
            builder.Append(
                "BH.Id, BH.NpcBudgetType, BH.BudgetNumber, BH.MgrId, BH.BuId, BH.BudgetDate, BH.InputDateTime, BH.InputAreaUserId, " +
                "BH.BudgetRegisterState, " +
                "BH.ApprovalAreaUserId1, BH.ApprovalAreaUserId2, BH.ApprovalAreaUserId3, BH.ApprovalAreaUserId4, BH.ApprovalAreaUserId5, " +
                "BH.ApprovalDateTime1, BH.ApprovalDateTime2, BH.ApprovalDateTime3, BH.ApprovalDateTime4, BH.ApprovalDateTime5, " +
                "BH.UpdateTime");

            builder.Append(" FROM BudgetHeader AS BH");

            return builder.ToString();
        }


        /// <summary>
        /// Maps the current reader row to a header entity by column position, starting at 0 and
        /// advancing index once per read, so the n-th read matches the n-th column of
        /// CreateSelectPartQuery; 20 reads consume all 20 columns.
        /// </summary>
        protected static BEBudgetCheckListHeader CreateFromReader(IDataReader reader)
        {
            BEBudgetCheckListHeader be = new BEBudgetCheckListHeader();
            BEBudgetApproval beApproval = new BEBudgetApproval();

            int index = 0;

            be.BudgetCheckListHeaderDataType = BudgetCheckListHeaderDataType.Individual;

            // The entity's own Id stays NoId; the table's key goes into BudgetHederId instead.
            be.Id = BusinessEntityBudgetCheckListHeader.NoId;
            be.BudgetHederId = reader.GetInt32(index++);
            // NpcBudgetType, BudgetNumber and BudgetRegisterState are read with GetInt16, so these
            // columns must come back as 16-bit integers.
            be.NpcBudgetType = (NpcBudgetType)reader.GetInt16(index++);
            be.BudgetNumber = reader.GetInt16(index++);
            be.MgrId = reader.GetInt32(index++);
            // BuGroupId starts as NoId and is only filled in later by the SelectCheckList methods
            // for BuGroup conditions.
            be.BuGroupId = BusinessEntityClass.NoId;
            be.BuId = reader.GetInt32(index++);
            be.BudgetDate = (IntDate)reader.GetInt32(index++);
            // Only the date part of the input timestamp is kept; .Date drops the time of day.
            be.InputDateTime = TableGateway.FromDBDateTime(reader, index++).Date;
            be.InputAreaUserId = reader.GetInt32(index++);
            be.BudgetRegisterState = (BudgetRegisterState)reader.GetInt16(index++);
            // The five approver ids and five approval times go through the TableGateway helpers
            // into a separate BEBudgetApproval, which is attached to the header at the end.
            beApproval.ApprovalAreaUserId1 = TableGateway.FromDBInt(reader, index++);
            beApproval.ApprovalAreaUserId2 = TableGateway.FromDBInt(reader, index++);
            beApproval.ApprovalAreaUserId3 = TableGateway.FromDBInt(reader, index++);
            beApproval.ApprovalAreaUserId4 = TableGateway.FromDBInt(reader, index++);
            beApproval.ApprovalAreaUserId5 = TableGateway.FromDBInt(reader, index++);
            beApproval.ApprovalDateTime1 = TableGateway.FromDBDateTime(reader, index++);
            beApproval.ApprovalDateTime2 = TableGateway.FromDBDateTime(reader, index++);
            beApproval.ApprovalDateTime3 = TableGateway.FromDBDateTime(reader, index++);
            beApproval.ApprovalDateTime4 = TableGateway.FromDBDateTime(reader, index++);
            beApproval.ApprovalDateTime5 = TableGateway.FromDBDateTime(reader, index++);
            be.UpdateTime = TableGateway.FromDBDateTime(reader, index++);

            be.BudgetApproval = beApproval;

            return be;
        }

        /// <summary>
        /// Maps one sort flag to a fixed ORDER BY list. Example: DateAsc_CountAsc orders by
        /// BudgetDate, then budget type and number, with InputDateTime as the last tiebreaker.
        /// </summary>
        protected String CreateOrderPartQuery(BudgetSortOrderTypeFlags flags)
        {
            var builder = new StringBuilder();

            builder.Append(" ORDER BY ");

            if (flags == BudgetSortOrderTypeFlags.CountAsc_DateAsc)
            {
                builder.Append("BH.NpcBudgetType ASC, BH.BudgetNumber ASC, BH.BudgetDate ASC, BH.InputDateTime ASC");
            }
            else if (flags == BudgetSortOrderTypeFlags.CountDesc_DateDesc)
            {
                builder.Append("BH.NpcBudgetType DESC, BH.BudgetNumber ASC, BH.BudgetDate DESC, BH.InputDateTime DESC");
            }
            else if (flags == BudgetSortOrderTypeFlags.DateAsc_CountAsc)
            {
                builder.Append("BH.BudgetDate ASC, BH.NpcBudgetType ASC, BH.BudgetNumber ASC, BH.InputDateTime ASC");
            }
            else if (flags == BudgetSortOrderTypeFlags.DateDesc_CountDesc)
            {
                builder.Append("BH.BudgetDate DESC, BH.NpcBudgetType DESC, BH.BudgetNumber ASC, BH.InputDateTime DESC");
            }
            else if (flags == BudgetSortOrderTypeFlags.InputDateAsc_CountAsc)
            {
                builder.Append("BH.InputDateTime ASC, BH.NpcBudgetType ASC, BH.BudgetNumber ASC, BH.BudgetDate ASC");
            }
            else if (flags == BudgetSortOrderTypeFlags.InputDateDesc_CountDesc)
            {
                builder.Append("BH.InputDateTime DESC, BH.NpcBudgetType DESC, BH.BudgetNumber ASC, BH.BudgetDate DESC");
            }
            return builder.ToString();
        }

        /// <summary>
        /// Adds every filter for the single-type check list, writing SQL into the builder's
        /// StringBuilder and parameters into whereQuery.Parameters. kind chooses between the
        /// display condition's number range (true) and the single BudgetNumber (false).
        /// </summary>
        protected void AppendWherePhrase(WhereQueryBuilder whereQuery, BEAccCondition beCondition, BuManageMode buManageMode, int mgrId, List<int> BuIdList, NpcBudgetType budgetType, bool kind)
        {
            // The budget-type condition is always added first, so the raw AND fragments appended
            // further down always follow at least one condition.
            whereQuery.Append<NpcBudgetType>("BH.NpcBudgetType", budgetType);

            // For Divert and Revision the number is filtered with Between on a two-element list.
            // Example: kind true with DivertNumberFrom 1 and DivertNumberTo 3 gives {1, 3}; kind
            // false with BudgetNumber 2 gives {2, 2}, an exact match. Other budget types get no
            // number filter.
            if (budgetType == NpcBudgetType.Divert)//振替予算
            {
                var number = new List<int>();
                if (kind)
                {
                    number = new List<int>() { (int)beCondition.BudgetDisplayCondition.DivertNumberFrom, (int)beCondition.BudgetDisplayCondition.DivertNumberTo };
                }
                else
                {
                    number = new List<int>() { (int)beCondition.BudgetNumber, (int)beCondition.BudgetNumber };
                }
                whereQuery.Append(WhereQueryOperator.Between, "BH.BudgetNumber", 0, number);
            }
            if (budgetType == NpcBudgetType.Revision)//修正予算
            {
                var number = new List<int>();
                if (kind)
                {
                    number = new List<int>() { (int)beCondition.BudgetDisplayCondition.RevisionNumberFrom, (int)beCondition.BudgetDisplayCondition.RevisionNumberTo };
                }
                else
                {
                    number = new List<int>() { (int)beCondition.BudgetNumber, (int)beCondition.BudgetNumber };
                }
                whereQuery.Append(WhereQueryOperator.Between, "BH.BudgetNumber", 0, number);
            }
            // 管理部門戻り条件
            if (beCondition.MgrBu.Type == MgrBuConditionType.Mgr)
            {
                // The test is on MgrBu.Id but the filter uses the mgrId argument, so a zero
                // MgrBu.Id skips the manager filter entirely.
                if (beCondition.MgrBu.Id != 0)
                {
                    whereQuery.Append<int>("BH.MgrId", mgrId);
                }
            }

            // 事業部／部門戻り条件
            else if (beCondition.MgrBu.Type == MgrBuConditionType.None)
            {
                // With condition type None, the BuId filter is added only when BuIdList has
                // entries; an empty list leaves business units unfiltered.
                if (BuIdList.Count > 0)
                {
                    whereQuery.Append(WhereQueryOperator.Identity, "BH.BuId", 0, BuIdList);
                }
            }
            else
            {
                // Any other condition type, BuGroup included, filters only when units are managed:
                // the manager is always applied, then the whole BuIdList for BuGroup or the single
                // MgrBu.Id when it is non-zero.
                if (buManageMode != BuManageMode.NotManage)
                {
                    whereQuery.Append<int>("BH.MgrId", mgrId);

                    if (beCondition.MgrBu.Type == MgrBuConditionType.BuGroup)
                    {
                        whereQuery.Append(WhereQueryOperator.Identity, "BH.BuId", 0, BuIdList);
                    }
                    else if (beCondition.MgrBu.Id != 0)
                    {
                        whereQuery.Append<int>("BH.BuId", beCondition.MgrBu.Id);
                    }
                }
            }

            // 承認区分 
            switch (beCondition.ApprovedRank)
            {
                // For Rank1 to Rank5 the matching approver column gets AppendNull with false; the
                // other listed ApprovalClass values add no condition.
                case ApprovalClass.Rank1:
                    whereQuery.AppendNull("BH.ApprovalAreaUserId1", false);
                    break;
                case ApprovalClass.Rank2:
                    whereQuery.AppendNull("BH.ApprovalAreaUserId2", false);
                    break;
                case ApprovalClass.Rank3:
                    whereQuery.AppendNull("BH.ApprovalAreaUserId3", false);
                    break;
                case ApprovalClass.Rank4:
                    whereQuery.AppendNull("BH.ApprovalAreaUserId4", false);
                    break;
                case ApprovalClass.Rank5:
                    whereQuery.AppendNull("BH.ApprovalAreaUserId5", false);
                    break;
                case ApprovalClass.AllRank:
                    break;
                case ApprovalClass.InputDate:
                    break;
                case ApprovalClass.ExecutionDate:
                    break;
                case ApprovalClass.ApprovalDate:
                    break;
                case ApprovalClass.UserTime:
                    break;
            }
            // UnapprovedRank passes true to AppendNull for the same rank columns, while
            // ProcessFlag instead filters BH.ApprovalRank to None; an approved and an unapproved
            // rank can both be applied in one query.
            switch (beCondition.UnapprovedRank)
            {
                case ApprovalClass.Rank1:
                    whereQuery.AppendNull("BH.ApprovalAreaUserId1", true);
                    break;
                case ApprovalClass.Rank2:
                    whereQuery.AppendNull("BH.ApprovalAreaUserId2", true);
                    break;
                case ApprovalClass.Rank3:
                    whereQuery.AppendNull("BH.ApprovalAreaUserId3", true);
                    break;
                case ApprovalClass.Rank4:
                    whereQuery.AppendNull("BH.ApprovalAreaUserId4", true);
                    break;
                case ApprovalClass.Rank5:
                    whereQuery.AppendNull("BH.ApprovalAreaUserId5", true);
                    break;
                case ApprovalClass.ProcessFlag:
                    whereQuery.Append<Acc.BusinessEntity.ApprovalRank>("BH.ApprovalRank", Acc.BusinessEntity.ApprovalRank.None);
                    break;
                case ApprovalClass.AllRank:
                    break;
            }

            // 未承認者
            if (beCondition.ApproveUser > 0)
            {
                // One parameter, @ApprovalAreaUserId, is reused in all five comparisons, so a
                // header matches when the user sits in any approver slot. Only a positive
                // ApproveUser adds this filter.
                whereQuery.AppendQuery(
                    "AND ((BH.ApprovalAreaUserId1 = @ApprovalAreaUserId) OR (BH.ApprovalAreaUserId2 = @ApprovalAreaUserId) OR (BH.ApprovalAreaUserId3 = @ApprovalAreaUserId) OR (BH.ApprovalAreaUserId4 = @ApprovalAreaUserId) OR (BH.ApprovalAreaUserId5 = @ApprovalAreaUserId)) ");

                whereQuery.Parameters.Add(DatabaseFactory.CreateParameter("@ApprovalAreaUserId", DbType.Int32, beCondition.ApproveUser));
            }

            // 入力者
            if (beCondition.InputUser > 0)
            {
                // Same rule as the approver filter: only a positive InputUser restricts
                // BH.InputAreaUserId.
                whereQuery.AppendQuery("AND (BH.InputAreaUserId = @InputAreaUserId) ");

                whereQuery.Parameters.Add(DatabaseFactory.CreateParameter("@InputAreaUserId", DbType.Int32, beCondition.InputUser));
            }

            // Keeps only headers that have at least one BudgetData row of BudgetDataType 0 with a
            // non-zero debit or credit amount; the table name is passed as the format argument.
            whereQuery.AppendQueryFormat(
                "AND Exists (SELECT * FROM {0} AS BD WHERE BH.Id = BD.BudgetHeaderId AND BudgetDataType = 0 AND (BD.DrMoney <> 0 OR BD.CrMoney <> 0))",
                "BudgetData");
        }
        #endregion

        #region SELECT

        /// <summary>
        /// Runs the single-type check list: SELECT part, then AppendWherePhrase, then ORDER BY only
        /// when kind is true, so with kind false the row order is left to the database.
        /// </summary>
        [MethodException(ExceptionVerbType.Update), TransactionSupport(TransactionMode.NotSupported)]
        public virtual List<BEBudgetCheckListHeader> SelectCheckList(BEAccCondition beCondition, BuManageMode buManageMode, int mgrId, List<int> buIdList, NpcBudgetType budgetType, bool kind)
        {
            List<BEBudgetCheckListHeader> list = new List<BEBudgetCheckListHeader>();

            Database database = new Database();

            StringBuilder query = new StringBuilder();
            WhereQueryBuilder whereQuery = new WhereQueryBuilder(query);

            query.Append(CreateSelectPartQuery());
            AppendWherePhrase(whereQuery, beCondition, buManageMode, mgrId, buIdList, budgetType, kind);
            if (kind)
            {
                query.Append(CreateOrderPartQuery(beCondition.BudgetSortOrderType));
            }
            using (IDataReader reader = database.ExecuteReader(query.ToString(), whereQuery.Parameters.ToArray(), CommandBehavior.Default))
            {
                while (reader.Read())
                {
                    BEBudgetCheckListHeader beCheckListHeader = CreateFromReader(reader);
                    // After mapping, the condition's MgrBu.Id is copied to BuGroupId for BuGroup
                    // conditions or to MgrGroupId for type None; other types leave both unchanged.
                    if (beCondition.MgrBu.Type == MgrBuConditionType.BuGroup)
                    {
                        beCheckListHeader.BuGroupId = beCondition.MgrBu.Id;
                    }
                    if (beCondition.MgrBu.Type == MgrBuConditionType.None)
                    {
                        beCheckListHeader.MgrGroupId = beCondition.MgrBu.Id;
                    }

                    list.Add(beCheckListHeader);
                }
            }

            return list;
        }

        /// <summary>
        /// Multi-type entry point. It splits buIdList into chunks of 2000 only when
        /// SelectCheckListCore would apply the BuId filter (non-zero mgrId, managed units) and the
        /// list exceeds 2000, then appends each chunk's results in chunk order.
        /// </summary>
        [MethodException(ExceptionVerbType.Update), TransactionSupport(TransactionMode.NotSupported)]
        public virtual List<BEBudgetCheckListHeader> SelectCheckList(BEAccCondition beCondition, BuManageMode buManageMode, int mgrId, List<int> buIdList, List<NpcBudgetType> budgetTypeList)
        {
            var list = new List<BEBudgetCheckListHeader>();
            if (mgrId != 0 && buManageMode != BuManageMode.NotManage && buIdList.Count > 2000)
            {
                // Example with 4500 ids: iCount 0 and 2000 take 2000 ids each, and iCount 4000
                // takes the last-chunk branch with the remaining 500. A list of exactly 2000 is
                // not batched.
                for (int iCount = 0; iCount < buIdList.Count; iCount += 2000)
                {
                    List<int> buIdTempList = null;
                    if (iCount + 2000 >= buIdList.Count)
                    {
                        buIdTempList = buIdList.GetRange(iCount, buIdList.Count - iCount);
                    }
                    else
                    {
                        buIdTempList = buIdList.GetRange(iCount, 2000);
                    }
                    list.AddRange(SelectCheckListCore(beCondition, buManageMode, mgrId, buIdTempList, budgetTypeList));
                }
            }
            else
            {
                list = SelectCheckListCore(beCondition, buManageMode, mgrId, buIdList, budgetTypeList);
            }
            return list;
        }

        /// <summary>
        /// Filters by the budget-type collection, then by manager and BuId list only when mgrId is
        /// non-zero; mgrId 0 includes every manager and unit, and an empty buIdList drops the BuId
        /// filter. No ORDER BY is added, so batched results are not sorted as a whole.
        /// </summary>
        public virtual List<BEBudgetCheckListHeader> SelectCheckListCore(BEAccCondition beCondition, BuManageMode buManageMode, int mgrId, List<int> buIdList, List<NpcBudgetType> budgetTypeList)
        {
            var list = new List<BEBudgetCheckListHeader>();

            Database database = new Database();

            StringBuilder query = new StringBuilder();
            WhereQueryBuilder whereQuery = new WhereQueryBuilder(query);

            query.Append(CreateSelectPartQuery());
            whereQuery.AppendCollection("BH.NpcBudgetType", budgetTypeList);

            if (mgrId != 0)
            {
                whereQuery.Append<int>("BH.MgrId", mgrId);

                if (buManageMode != BuManageMode.NotManage)
                {
                    if (buIdList.Count > 0)
                    {
                        whereQuery.Append(WhereQueryOperator.Identity, "BH.BuId", 0, buIdList);
                    }
                }
            }

            // The same non-zero BudgetData existence check as in AppendWherePhrase.
            whereQuery.AppendQueryFormat(
                "AND Exists (SELECT * FROM {0} AS BD WHERE BH.Id = BD.BudgetHeaderId AND BudgetDataType = 0 AND (BD.DrMoney <> 0 OR BD.CrMoney <> 0))",
                "BudgetData");

            using (IDataReader reader = database.ExecuteReader(query.ToString(), whereQuery.Parameters.ToArray(), CommandBehavior.Default))
            {
                while (reader.Read())
                {
                    BEBudgetCheckListHeader beCheckListHeader = CreateFromReader(reader);
                    // Group ids are copied from the condition in the same way as in the
                    // single-type SelectCheckList.
                    if (beCondition.MgrBu.Type == MgrBuConditionType.BuGroup)
                    {
                        beCheckListHeader.BuGroupId = beCondition.MgrBu.Id;
                    }
                    if (beCondition.MgrBu.Type == MgrBuConditionType.None)
                    {
                        beCheckListHeader.MgrGroupId = beCondition.MgrBu.Id;
                    }

                    list.Add(beCheckListHeader);
                }
            }

            return list;
        }

        [MethodException(ExceptionVerbType.Update), TransactionSupport(TransactionMode.NotSupported)]
        public virtual List<BEBudgetCheckListHeader> SelectHistoryList(int id)
        {
            List<BEBudgetCheckListHeader> list = new List<BEBudgetCheckListHeader>();

            Database database = new Database();

            StringBuilder query = new StringBuilder();
            WhereQueryBuilder whereQuery = new WhereQueryBuilder(query);

            query.Append(CreateSelectPartQuery());

            whereQuery.AppendQuery(" WHERE (JH.OrgId = (SELECT OrgId FROM JournalHeader WHERE Id = @Id)) AND (JH.Id <= @Id)");
            whereQuery.Parameters.Add(DatabaseFactory.CreateParameter("@Id", DbType.Int32, id));

            query.Append(" ORDER BY JH.Id DESC");

            using (IDataReader reader = database.ExecuteReader(query.ToString(), whereQuery.Parameters.ToArray(), CommandBehavior.Default))
            {
                while (reader.Read())
                {
                    list.Add(CreateFromReader(reader));
                }
            }

            return list;
        }

        [MethodException(ExceptionVerbType.Update), TransactionSupport(TransactionMode.NotSupported)]
        public virtual List<BEBudgetCheckListHeader> SelectReverseCheckList(List<int> headerIdList)
        {
            List<BEBudgetCheckListHeader> list = new List<BEBudgetCheckListHeader>();

            Database database = new Database();

            StringBuilder query = new StringBuilder();
            WhereQueryBuilder whereQuery = new WhereQueryBuilder(query);

            query.Append(CreateSelectPartQuery());

            whereQuery.Append(WhereQueryOperator.Identity, "BH.Id", 0, headerIdList);

            using (IDataReader reader = database.ExecuteReader(query.ToString(), whereQuery.Parameters.ToArray(), CommandBehavior.Default))
            {
                while (reader.Read())
                {
                    list.Add(CreateFromReader(reader));
                }
            }

            return list;
        }

        #endregion
    }
}
