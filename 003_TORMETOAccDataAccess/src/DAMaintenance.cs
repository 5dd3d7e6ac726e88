/*
 * Maintains accounting data through SQL built at run time. It updates the monthly voucher number
 * counters, counts and applies journal approvals on the normal and cash-flow adjusted journal
 * tables, approves budgets, and counts journals that can be logically deleted. Each operation
 * writes its SQL into a StringBuilder wrapped by a WhereQueryBuilder, which appends conditions to
 * that same text and collects the DbParameters. The finished text and parameter array then go to a
 * new Database instance. The approval counts and updates share AppendWhereQuery_ApproveJournal, so
 * for the same inputs they select the same headers, and journal data rows are updated before their
 * headers.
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
    /// <summary>
    /// データの保守。
    /// </summary>
    [ExceptionContextAttribute(Info, ErrCode, ServerLayerType.DataAccess)]
    [LoggingContextAttribute()]
    [SessionContextAttribute(SessionMode.FullAuto)]
    internal partial class DAMaintenance : ContextBoundObject
    {
        #region  定数
        /// <summary>
        /// Info and ErrCode feed the ExceptionContextAttribute on the class, together with the
        /// DataAccess layer type.
        /// </summary>
        internal const string Info = "データの保守";
        internal const string ErrCode = "DAMAT";
        #endregion

        #region 削除用の定数

        /// <summary>
        /// 取引割当範囲削除SQL生成時のIN句IDパラメータの上限数。
        /// </summary>
        private const int DeleteAllocationDestinationMaxIdCount = 1000;

        #endregion

        #region 伝票番号チェック

        #region 伝票番号表更新

        /// <summary>
        /// 伝票番号表を更新する。
        /// </summary>
        /// <param name="beJournalNumber">伝票番号。</param>
        /// <param name="journalNumberAutoMode">伝票番号自動採番のモード。</param>
        /// <param name="beAreaUserList">入力担当者に絞る場合の、地区担当者リスト。</param>
        /// <returns>影響を受けた行数。</returns>
        [MethodExceptionAttribute(VerbType = ExceptionVerbType.Execute)]
        [TransactionSupportAttribute(TransactionMode.Required)]
        public virtual int UpdateJournalNumber(
            BEJournalNumber beJournalNumber, JournalNumberAutoMode journalNumberAutoMode, List<BEAreaUser> beAreaUserList)
        {
            // 伝票番号表を更新する。
            StringBuilder sqlUpdate = new StringBuilder();
            // Every one of the twelve month counters is overwritten with the values from
            // beJournalNumber, so the caller must supply all months, not only the changed one.
            sqlUpdate.AppendFormat("UPDATE {0}", JournalNumberTableGateway.TableName);
            sqlUpdate.Append(" SET ");
            sqlUpdate.Append("Month1 = @Month1, ");
            sqlUpdate.Append("Month2 = @Month2, ");
            sqlUpdate.Append("Month3 = @Month3, ");
            sqlUpdate.Append("Month4 = @Month4, ");
            sqlUpdate.Append("Month5 = @Month5, ");
            sqlUpdate.Append("Month6 = @Month6, ");
            sqlUpdate.Append("Month7 = @Month7, ");
            sqlUpdate.Append("Month8 = @Month8, ");
            sqlUpdate.Append("Month9 = @Month9, ");
            sqlUpdate.Append("Month10 = @Month10, ");
            sqlUpdate.Append("Month11 = @Month11, ");
            sqlUpdate.Append("Month12 = @Month12, ");
            // UpdateTime receives the current local time converted through
            // TableGateway.ToDBDateTime.
            sqlUpdate.Append("UpdateTime = @UpdateTime ");
            // The builder wraps sqlUpdate itself, so conditions appended later land after the SET
            // list in the same text. The SET parameters are also collected in its Parameters, so
            // one array carries both.
            var whereQuery = new WhereQueryBuilder(sqlUpdate);
            whereQuery.Parameters.Add(DatabaseFactory.CreateParameter(
                "@Month1", DbType.Int32, beJournalNumber.Month1));
            whereQuery.Parameters.Add(DatabaseFactory.CreateParameter(
                "@Month2", DbType.Int32, beJournalNumber.Month2));
            whereQuery.Parameters.Add(DatabaseFactory.CreateParameter(
                "@Month3", DbType.Int32, beJournalNumber.Month3));
            whereQuery.Parameters.Add(DatabaseFactory.CreateParameter(
                "@Month4", DbType.Int32, beJournalNumber.Month4));
            whereQuery.Parameters.Add(DatabaseFactory.CreateParameter(
                "@Month5", DbType.Int32, beJournalNumber.Month5));
            whereQuery.Parameters.Add(DatabaseFactory.CreateParameter(
                "@Month6", DbType.Int32, beJournalNumber.Month6));
            whereQuery.Parameters.Add(DatabaseFactory.CreateParameter(
                "@Month7", DbType.Int32, beJournalNumber.Month7));
            whereQuery.Parameters.Add(DatabaseFactory.CreateParameter(
                "@Month8", DbType.Int32, beJournalNumber.Month8));
            whereQuery.Parameters.Add(DatabaseFactory.CreateParameter(
                "@Month9", DbType.Int32, beJournalNumber.Month9));
            whereQuery.Parameters.Add(DatabaseFactory.CreateParameter(
                "@Month10", DbType.Int32, beJournalNumber.Month10));
            whereQuery.Parameters.Add(DatabaseFactory.CreateParameter(
                "@Month11", DbType.Int32, beJournalNumber.Month11));
            whereQuery.Parameters.Add(DatabaseFactory.CreateParameter(
                "@Month12", DbType.Int32, beJournalNumber.Month12));
            whereQuery.Parameters.Add(DatabaseFactory.CreateParameter(
                "@UpdateTime", DbType.DateTime, TableGateway.ToDBDateTime(DateTime.Now)));

            // The number type condition is always added first. Any literal " AND ..." fragment
            // written by the mode-specific helpers below relies on this condition having already
            // opened the WHERE clause.
            whereQuery.Append(
                JournalNumberTableGateway.ColumnName_NumberType, (short)beJournalNumber.NumberType);
            // Modes not listed here add no further condition, so the update then affects every row
            // of the given number type.
            switch (journalNumberAutoMode)
            {
                case JournalNumberAutoMode.Corporation:
                    AppendWhereQuery_JournalNumber_Corporation(whereQuery);
                    break;
                case JournalNumberAutoMode.AccountSegment:
                    AppendWhereQuery_JournalNumber_AccountSegment(whereQuery, beJournalNumber);
                    break;
                case JournalNumberAutoMode.BelongingBase:
                    AppendWhereQuery_JournalNumber_BelongingBase(whereQuery, beJournalNumber);
                    break;
                case JournalNumberAutoMode.InputPerson:
                    AppendWhereQuery_JournalNumber_InputPerson(whereQuery, beJournalNumber, beAreaUserList);
                    break;
            }

            // Returns the affected row count. Zero means no counter row matched the key built
            // above, and no row is inserted in that case.
            Database db = new Database();
            return db.ExecuteCommand(sqlUpdate.ToString(), whereQuery.GetParameterArray());
        }

        /// <summary>
        /// 会社単位による採番の場合のWHERE句を作成する。
        /// </summary>
        /// <param name="whereQuery">WHERE句を付加するQueryBuilder。</param>
        private static void AppendWhereQuery_JournalNumber_Corporation(WhereQueryBuilder whereQuery)
        {
            // All three key columns get the same null test with flag true, so the match uses no id
            // from beJournalNumber and only the number type distinguishes the row.
            whereQuery.AppendNull(JournalNumberTableGateway.ColumnName_MgrId, true);
            whereQuery.AppendNull(JournalNumberTableGateway.ColumnName_BuGroupId, true);
            whereQuery.AppendNull(JournalNumberTableGateway.ColumnName_AreaUserId, true);
        }

        /// <summary>
        /// 結合勘定科目による採番の場合のWHERE句を作成する。
        /// </summary>
        /// <param name="whereQuery">WHERE句を付加するQueryBuilder。</param>
        /// <param name="beJournalNumber">伝票番号。</param>
        private static void AppendWhereQuery_JournalNumber_AccountSegment(WhereQueryBuilder whereQuery, BEJournalNumber beJournalNumber)
        {
            // An empty MgrId acts as a wildcard: flag false on MgrId with true on the other two
            // columns matches every such counter of the number type at once. A set MgrId matches
            // that one id and leaves BuGroupId and AreaUserId unconstrained.
            if (beJournalNumber.MgrId == BEAccountSegment.EmptyId)
            {
                whereQuery.AppendNull(JournalNumberTableGateway.ColumnName_MgrId, false);
                whereQuery.AppendNull(JournalNumberTableGateway.ColumnName_BuGroupId, true);
                whereQuery.AppendNull(JournalNumberTableGateway.ColumnName_AreaUserId, true);
            }
            else
            {
                whereQuery.Append(JournalNumberTableGateway.ColumnName_MgrId, beJournalNumber.MgrId);
            }
        }

        /// <summary>
        /// 所属拠点による採番の場合のWHERE句を作成する。
        /// </summary>
        /// <param name="whereQuery">WHERE句を付加するQueryBuilder。</param>
        /// <param name="beJournalNumber">伝票番号。</param>
        private static void AppendWhereQuery_JournalNumber_BelongingBase(WhereQueryBuilder whereQuery, BEJournalNumber beJournalNumber)
        {            
            // 拠点ID、集計対象IDともに「空」だったら(全社入力時に該当)
            if (beJournalNumber.MgrId == BEAccountSegment.EmptyId &&
                beJournalNumber.BuGroupId == BEAccountSegment.EmptyId)
            {
                // Column names are written literally here rather than through
                // JournalNumberTableGateway, so a renamed column must also be changed in this
                // string. The fragment starts with AND because the number type condition precedes
                // it.
                whereQuery.AppendQuery(" AND (MgrId IS NOT NULL OR BuGroupId IS NOT NULL) ");
                whereQuery.AppendNull(JournalNumberTableGateway.ColumnName_AreaUserId, true);
            }
            else //拠点または集計対象情報が入っていたら
            {
                // Each id is filtered only when set. With MgrId 5 and BuGroupId empty, the
                // condition is MgrId = 5 alone; with both set, both are ANDed. AreaUserId is not
                // constrained in this branch.
                if(beJournalNumber.MgrId != BEAccountSegment.EmptyId)
                {
                    whereQuery.Append(JournalNumberTableGateway.ColumnName_MgrId, beJournalNumber.MgrId);
                }
                if (beJournalNumber.BuGroupId != BEAccountSegment.EmptyId)
                {
                    whereQuery.Append(JournalNumberTableGateway.ColumnName_BuGroupId, beJournalNumber.BuGroupId);
                }
            }
        }

        /// <summary>
        /// 入力担当者による採番の場合のWHERE句を作成する。
        /// </summary>
        /// <param name="whereQuery">WHERE句を付加するQueryBuilder。</param>
        /// <param name="beJournalNumber">伝票番号。</param>
        /// <param name="beAreaUserList">地区担当者リスト。</param>
        private static void AppendWhereQuery_JournalNumber_InputPerson(
            WhereQueryBuilder whereQuery, BEJournalNumber beJournalNumber, List<BEAreaUser> beAreaUserList)
        {
            // 入力担当者IDを指定しない場合
            if (beJournalNumber.AreaUserId == BEAreaUser.EmptyId)
            {
                // ・該当拠点IDが「空」
                // ・該当集計対象IDが「空」
                whereQuery.AppendNull(JournalNumberTableGateway.ColumnName_MgrId, true);
                // With no input person given, both base columns get the same flag used by the
                // company mode. The area user column is then narrowed by the list below or,
                // without a list, by the opposite flag.
                whereQuery.AppendNull(JournalNumberTableGateway.ColumnName_BuGroupId, true);

                // 呼出し場所で対象の地区担当者を取得済みの場合。
                if (beAreaUserList != null && 0 < beAreaUserList.Count)
                {
                    // ・地区担当者IDには取得済みの地区担当者IDを対象に。
                    List<int> areaUserIdList = beAreaUserList
                        .Select(areaUser => areaUser.Id)
                        .ToList();
                    // Ids are taken in list order without removing duplicates. The list is only
                    // used when it has at least one entry, so an empty or null list falls through
                    // to the else branch.
                    whereQuery.AppendCollection(JournalNumberTableGateway.ColumnName_AreaUserId, areaUserIdList);
                }
                else
                {
                    whereQuery.AppendNull(JournalNumberTableGateway.ColumnName_AreaUserId, false);
                }
            }
            else // 入力担当者を指定する場合
            {
                // A concrete input person matches on AreaUserId alone; MgrId and BuGroupId are
                // left unconstrained.
                whereQuery.Append(JournalNumberTableGateway.ColumnName_AreaUserId, beJournalNumber.AreaUserId);
            }
        }
        #endregion
        #endregion

        #region 承認チェック
        /// <summary>
        /// 承認対象の伝票件数を取得する(通常モード)
        /// </summary>
        /// <param name="beApproval">承認パラメータ。</param>
        /// <param name="fromDate">起算年月日。</param>
        /// <param name="toDate">終了年月日。</param>
        /// <param name="beComp">会社情報</param>
        /// <returns>対象の伝票件数</returns>
        [MethodExceptionAttribute(VerbType = ExceptionVerbType.Execute)]
        [TransactionSupportAttribute(TransactionMode.Required)]
        public virtual int GetApproveTargetCount_Normal(BEApproval beApproval, IntDate fromDate, IntDate toDate,
            BEComp beComp)
        {
            // Counts headers with the same filter the normal approval update uses, so for
            // unchanged data and inputs the count equals the number of headers
            // ApproveJournal_Normal will update.
            StringBuilder CommandText = new StringBuilder();
            WhereQueryBuilder whereQuery = new WhereQueryBuilder(CommandText);

            // The SELECT head must be written before AppendWhereQuery_ApproveJournal runs, because
            // the builder appends its conditions to the end of this same text.
            CommandText.AppendFormat("SELECT COUNT(*) FROM {0} ",
                JournalHeaderTableGateway.TableName);


            AppendWhereQuery_ApproveJournal(whereQuery, beApproval, fromDate, toDate, beComp);

            Database db = new Database();

            // ExecuteScalar returns object, and the direct cast unboxes it, which only works when
            // the provider returns COUNT(*) as a 32-bit integer.
            return (int)db.ExecuteScalar(CommandText.ToString(), whereQuery.Parameters.ToArray());
        }

        /// <summary>
        /// 承認対象の伝票件数を取得する(キャッシュ・フロー調整仕訳モード)
        /// </summary>
        /// <param name="beApproval">承認パラメータ。</param>
        /// <param name="fromDate">起算年月日。</param>
        /// <param name="toDate">終了年月日。</param>
        /// <param name="beComp">会社情報</param>
        /// <returns>対象の伝票件数</returns>
        [MethodExceptionAttribute(VerbType = ExceptionVerbType.Execute)]
        [TransactionSupportAttribute(TransactionMode.Required)]
        public virtual int GetApproveTargetCount_CashFlow(BEApproval beApproval, IntDate fromDate, IntDate toDate,
            BEComp beComp)
        {
            StringBuilder commandText = new StringBuilder();
            WhereQueryBuilder whereQuery = new WhereQueryBuilder(commandText);

            // Same as the normal count but on the cash-flow adjusted header table. The shared
            // filter uses JournalHeaderTableGateway column names, so this table must expose the
            // same column names.
            commandText.AppendFormat("SELECT COUNT(*) FROM {0} ",
                CashFlowAdjustedJournalHeaderTableGateway.TableName);


            AppendWhereQuery_ApproveJournal(whereQuery, beApproval, fromDate, toDate, beComp);

            Database db = new Database();

            return (int)db.ExecuteScalar(commandText.ToString(), whereQuery.Parameters.ToArray());
        }


        /// <summary>
        /// 仕訳データの承認(通常モード)
        /// </summary>
        /// <param name="beApproval">承認パラメータ。</param>
        /// <param name="updateJournalState">仕訳状態を更新するかどうか。</param>
        /// <param name="fromDate">起算年月日。</param>
        /// <param name="toDate">終了年月日。</param>
        /// <param name="beComp">会社情報</param>
        /// <param name="updateTime">更新日時。</param>
        /// <returns>対象の伝票件数</returns>
        private int ApproveJournalData_Normal(BEApproval beApproval, bool updateJournalState, IntDate fromDate,
            IntDate toDate,
            BEComp beComp, DateTime updateTime)
        {
            // 仕訳ヘッダの内部IDを取得するサブクエリ
            StringBuilder subCommandText = new StringBuilder();
            // The subquery's builder also collects the outer UPDATE parameters, because the outer
            // statement and the embedded subquery run as one command with one parameter list.
            WhereQueryBuilder subWhereQuery = new WhereQueryBuilder(subCommandText);

            subCommandText.AppendFormat("SELECT Id FROM {0} ",
                JournalHeaderTableGateway.TableName);


            AppendWhereQuery_ApproveJournal(subWhereQuery, beApproval, fromDate, toDate, beComp);


            // 仕訳データの更新
            StringBuilder cmdText = new StringBuilder();

            // Only UpdateTime, and State when requested, change on data rows; the rank and
            // approver columns are written on the header only.
            cmdText.AppendFormat("UPDATE {0} SET UpdateTime = @NewUpdateTime ",
                JournalDataTableGateway.TableName);

            subWhereQuery.Parameters.Add(DatabaseFactory.CreateParameter(
                "@NewUpdateTime", DbType.DateTime, TableGateway.ToDBDateTime(updateTime)));

            // State moves to Registered only when GetUpdateJournalState allowed it; otherwise data
            // rows keep their current state.
            if (updateJournalState)
            {
                cmdText.Append(", State = @NewState ");
                subWhereQuery.Parameters.Add(DatabaseFactory.CreateParameter(
                    "@NewState", DbType.Int16, JournalState.Registered));
            }

            // The IN subquery re-evaluates the header filter when the command executes. This
            // update must therefore run while the headers still pass that filter, before
            // ApproveJournalHeader_Normal fills the rank's approver column.
            cmdText.AppendFormat("WHERE {0} IN ({1})", JournalDataTableGateway.ColumnName_HeaderId, subCommandText.ToString());


            Database db = new Database();
            // Returns the number of data rows changed; ApproveJournal_Normal discards this value.
            return db.ExecuteCommand(cmdText.ToString(), subWhereQuery.Parameters.ToArray());
        }





        /// <summary>
        ///  仕訳データの承認(キャッシュ・フロー調整仕訳モード)
        /// </summary>
        /// <param name="beApproval">承認パラメータ。</param>
        /// <param name="updateJournalState">仕訳状態を更新するかどうか。</param>
        /// <param name="fromDate">起算年月日。</param>
        /// <param name="toDate">終了年月日。</param>
        /// <param name="beComp">会社情報</param>
        /// <param name="updateTime">更新日時。</param>
        /// <returns>対象の伝票件数</returns>
        private int ApproveJournalData_CashFlow(BEApproval beApproval, bool updateJournalState, IntDate fromDate,
            IntDate toDate,
            BEComp beComp, DateTime updateTime)
        {
            // 仕訳ヘッダの内部IDを取得するサブクエリ
            StringBuilder subCommandText = new StringBuilder();
            WhereQueryBuilder subWhereQuery = new WhereQueryBuilder(subCommandText);

            // Mirrors ApproveJournalData_Normal, selecting ids from the cash-flow adjusted header
            // table and updating the cash-flow adjusted data table.
            subCommandText.AppendFormat("SELECT Id FROM {0} ",
                CashFlowAdjustedJournalHeaderTableGateway.TableName);


            AppendWhereQuery_ApproveJournal(subWhereQuery, beApproval, fromDate, toDate, beComp);


            // 仕訳データの更新
            StringBuilder cmdText = new StringBuilder();

            cmdText.AppendFormat("UPDATE {0} SET UpdateTime = @NewUpdateTime ",
                CashFlowAdjustedJournalDataTableGateway.TableName);

            subWhereQuery.Parameters.Add(DatabaseFactory.CreateParameter(
                "@NewUpdateTime", DbType.DateTime, TableGateway.ToDBDateTime(updateTime)));

            if (updateJournalState)
            {
                cmdText.Append(", State = @NewState ");
                subWhereQuery.Parameters.Add(DatabaseFactory.CreateParameter(
                    "@NewState", DbType.Int16, JournalState.Registered));
            }

            // The header id column name comes from JournalDataTableGateway, so the cash-flow
            // adjusted data table must use the same name for it.
            cmdText.AppendFormat("WHERE {0} IN ({1})", JournalDataTableGateway.ColumnName_HeaderId, subCommandText.ToString());


            Database db = new Database();
            return db.ExecuteCommand(cmdText.ToString(), subWhereQuery.Parameters.ToArray());
        }




        /// <summary>
        /// 仕訳ヘッダの承認(通常モード)
        /// </summary>
        /// <param name="beApproval">承認パラメータ。</param>
        /// <param name="updateJournalState">仕訳状態を更新するかどうか。</param>
        /// <param name="fromDate">起算年月日。</param>
        /// <param name="toDate">終了年月日。</param>
        /// <param name="beComp">会社情報</param>
        /// <param name="updateTime">更新日時</param>
        private int ApproveJournalHeader_Normal(BEApproval beApproval, bool updateJournalState, IntDate fromDate,
            IntDate toDate,
            BEComp beComp, DateTime updateTime)
        {
            // 仕訳ヘッダの更新
            StringBuilder commandText = new StringBuilder();
            WhereQueryBuilder whereQuery = new WhereQueryBuilder(commandText);

            // The SET list is built in pieces that each end with ", " except the final approver
            // pair. This lets the optional State piece be inserted or left out without breaking
            // the comma sequence.
            commandText.AppendFormat("UPDATE {0} SET UpdateTime = @NewUpdateTime, ",
                JournalHeaderTableGateway.TableName);
            whereQuery.Parameters.Add(DatabaseFactory.CreateParameter(
                "@NewUpdateTime", DbType.DateTime, TableGateway.ToDBDateTime(updateTime)));

            // The CASE keeps the larger rank: a header already at rank value 3 that is approved at
            // rank 2 keeps 3, while one at 1 moves to 2. An approval therefore never lowers the
            // stored rank.
            commandText.AppendFormat("{0} = (CASE WHEN {0} > @NewApprovalRank THEN {0} ELSE @NewApprovalRank END), ",
                JournalHeaderTableGateway.ColumnName_ApprovalRank);
            whereQuery.Parameters.Add(DatabaseFactory.CreateParameter(
                "@NewApprovalRank", DbType.Int16, beApproval.ApprovalRank));

            if (updateJournalState)
            {
                commandText.Append("State = @NewState, ");
                whereQuery.Parameters.Add(DatabaseFactory.CreateParameter(
                    "@NewState", DbType.Int16, JournalState.Registered));
            }

            // The approver and time columns are chosen by rank suffix, so Rank2 writes
            // ApprovalAreaUserId2 and ApprovalDateTime2. An unsupported rank throws here, before
            // any database access.
            commandText.AppendFormat("ApprovalAreaUserId{0} = @NewApprovalAreaUserId, ApprovalDateTime{0} = @NewApprovalDateTime ",
                this.GetApprovalRankNumber(beApproval.ApprovalRank));
            whereQuery.Parameters.Add(DatabaseFactory.CreateParameter(
                "@NewApprovalAreaUserId", DbType.Int32, beApproval.ApprovalAreaUserId));
            whereQuery.Parameters.Add(DatabaseFactory.CreateParameter(
                "@NewApprovalDateTime", DbType.DateTime, TableGateway.ToDBDateTime(beApproval.ApprovalDateTime)));

            // Conditions follow the SET list in the same text. Because the filter requires this
            // rank's approver column to be unset, running the update again does not match headers
            // already approved at this rank.
            this.AppendWhereQuery_ApproveJournal(whereQuery, beApproval, fromDate, toDate, beComp);

            Database db = new Database();

            // Returns the number of headers approved, which is also the result of
            // ApproveJournal_Normal.
            return db.ExecuteCommand(commandText.ToString(), whereQuery.Parameters.ToArray());
        }

        /// <summary>
        /// 仕訳ヘッダの承認(キャッシュ・フロー調整仕訳モード)
        /// </summary>
        /// <param name="beApproval">承認パラメータ。</param>
        /// <param name="updateJournalState">仕訳状態を更新するかどうか。</param>
        /// <param name="fromDate">起算年月日。</param>
        /// <param name="toDate">終了年月日。</param>
        /// <param name="beComp">会社情報</param>
        /// <param name="updateTime">更新日時</param>
        private int ApproveJournalHeader_CashFlow(BEApproval beApproval, bool updateJournalState, IntDate fromDate,
            IntDate toDate,
            BEComp beComp, DateTime updateTime)
        {
            // 仕訳ヘッダの更新
            StringBuilder commandText = new StringBuilder();
            WhereQueryBuilder whereQuery = new WhereQueryBuilder(commandText);

            commandText.AppendFormat("UPDATE {0} SET UpdateTime = @NewUpdateTime, ",
                CashFlowAdjustedJournalHeaderTableGateway.TableName);
            whereQuery.Parameters.Add(DatabaseFactory.CreateParameter(
                "@NewUpdateTime", DbType.DateTime, TableGateway.ToDBDateTime(updateTime)));

            // Mirrors ApproveJournalHeader_Normal on the cash-flow adjusted header table. The rank
            // column name comes from JournalHeaderTableGateway, so both header tables must share
            // it.
            commandText.AppendFormat("{0} = (CASE WHEN {0} > @NewApprovalRank THEN {0} ELSE @NewApprovalRank END), ",
                JournalHeaderTableGateway.ColumnName_ApprovalRank);
            whereQuery.Parameters.Add(DatabaseFactory.CreateParameter(
                "@NewApprovalRank", DbType.Int16, beApproval.ApprovalRank));

            if (updateJournalState)
            {
                commandText.Append("State = @NewState, ");
                whereQuery.Parameters.Add(DatabaseFactory.CreateParameter(
                    "@NewState", DbType.Int16, JournalState.Registered));
            }

            commandText.AppendFormat("ApprovalAreaUserId{0} = @NewApprovalAreaUserId, ApprovalDateTime{0} = @NewApprovalDateTime ",
                this.GetApprovalRankNumber(beApproval.ApprovalRank));
            whereQuery.Parameters.Add(DatabaseFactory.CreateParameter(
                "@NewApprovalAreaUserId", DbType.Int32, beApproval.ApprovalAreaUserId));
            whereQuery.Parameters.Add(DatabaseFactory.CreateParameter(
                "@NewApprovalDateTime", DbType.DateTime, TableGateway.ToDBDateTime(beApproval.ApprovalDateTime)));

            this.AppendWhereQuery_ApproveJournal(whereQuery, beApproval, fromDate, toDate, beComp);

            Database db = new Database();

            return db.ExecuteCommand(commandText.ToString(), whereQuery.Parameters.ToArray());
        }

        /// <summary>
        /// 仕訳データの承認(通常)
        /// </summary>
        /// <param name="beApproval">承認パラメータ。</param>
        /// <param name="fromDate">日付From。</param>
        /// <param name="toDate">日付To。</param>
        /// <param name="beComp">会社の設定情報。</param>
        [MethodExceptionAttribute(VerbType = ExceptionVerbType.Execute)]
        [TransactionSupportAttribute(TransactionMode.Required)]

        public int ApproveJournal_Normal(BEApproval beApproval, IntDate fromDate, IntDate toDate,
            BEComp beComp)
        {
            // One timestamp is taken and passed to both updates, so data rows and headers approved
            // together carry the same UpdateTime.
            DateTime updateTime = DateTime.Now;
            // The state decision is made once for both updates, so data rows and their headers
            // either both move to Registered or both keep their state.
            bool updateJournalState = GetUpdateJournalState(beApproval, beComp);

            // 仕訳データの承認
            this.ApproveJournalData_Normal(
                beApproval, updateJournalState, fromDate, toDate, beComp, updateTime);

            // 仕訳ヘッダの承認
            return this.ApproveJournalHeader_Normal(
                beApproval, updateJournalState, fromDate, toDate, beComp, updateTime);
        }

        /// <summary>
        /// 仕訳データの承認(キャッシュ・フロー調整仕訳)
        /// </summary>
        /// <param name="beApproval">承認パラメータ。</param>
        /// <param name="fromDate">日付From。</param>
        /// <param name="toDate">日付To。</param>
        /// <param name="beComp">会社の設定情報。</param>
        [MethodExceptionAttribute(VerbType = ExceptionVerbType.Execute)]
        [TransactionSupportAttribute(TransactionMode.Required)]

        public int ApproveJournal_CashFlow(BEApproval beApproval, IntDate fromDate, IntDate toDate,
            BEComp beComp)
        {
            // Follows the same sequence as ApproveJournal_Normal on the cash-flow adjusted tables:
            // data rows first, then headers, with a shared timestamp and state decision.
            DateTime updateTime = DateTime.Now;
            bool updateJournalState = GetUpdateJournalState(beApproval, beComp);

            // 仕訳データの承認
            this.ApproveJournalData_CashFlow(
                beApproval, updateJournalState, fromDate, toDate, beComp, updateTime);

            // 仕訳ヘッダの承認
            return this.ApproveJournalHeader_CashFlow(
                beApproval, updateJournalState, fromDate, toDate, beComp, updateTime);
        }




        /// <summary>
        /// True when the company does not use JournalApprovalMode.Approval, or when the approved
        /// rank reaches the configured rank. With a configured Rank3, approving at Rank2 gives
        /// false and approving at Rank3 gives true. This relies on ApprovalRank values being
        /// ordered by level.
        /// </summary>
        private static bool GetUpdateJournalState(BEApproval beApproval, BEComp beComp)
        {
            // モードが階層進行方式で、承認対象の承認が最大階層以上の場合
            return (beComp.JournalApprovalMode != JournalApprovalMode.Approval) ||
                   (beApproval.ApprovalRank >= beComp.JournalApprovalRank);
        }

        /// <summary>
        /// Builds the filter shared by the approval counts and updates. It references header
        /// columns only, so it serves both the header UPDATE and the header id subquery. The state
        /// condition always comes first and opens the WHERE clause for the conditions after it.
        /// </summary>
        private void AppendWhereQuery_ApproveJournal(
            WhereQueryBuilder whereQuery, BEApproval beApproval, IntDate fromDate, IntDate toDate,
                BEComp beComp)
        {
            // 未承認の伝票が対象
            whereQuery.AppendCollection(JournalHeaderTableGateway.ColumnName_State, new List<JournalState>() { JournalState.Temporary, JournalState.Registered }, true);

            // 承認する時点で承認担当者が決まっていない伝票が対象
            whereQuery.AppendNull
            (
                "ApprovalAreaUserId" +
                    this.GetApprovalRankNumber(beApproval.ApprovalRank), true
            );

            // 会計期間の絞り込み
            whereQuery.AppendRange(
                JournalHeaderTableGateway.ColumnName_Date,
                new BERangeCondition<IntDate>(fromDate, true, toDate, true));

            //伝票入力者が承認済み伝票にだけ承認ができるモードの場合に、
            //呼び出し元の承認者の権限で入力された、まだ承認されていない伝票だけに絞る
            if (beComp.JournalApprovalUserMode == false)
            {
                // Added only when JournalApprovalUserMode is false: the input person column is
                // compared with the approver's id, using the builder's flag false.
                whereQuery.Append(JournalHeaderTableGateway.ColumnName_InputAreaUserId, beApproval.ApprovalAreaUserId,
                    false);
            }

            // IntDate.Empty means no lock. Otherwise only journals dated strictly after the lock
            // date qualify, so one dated exactly on the lock date is excluded. The literal
            // fragment uses the column name Date directly.
            if (beComp.JournalLockDate != IntDate.Empty)
            {
                whereQuery.AppendQuery(" AND Date > @Date_JournalLock");
                whereQuery.Parameters.Add(DatabaseFactory.CreateParameter(
                    "@Date_JournalLock", DbType.Int32, (int)beComp.JournalLockDate));
            }
        }

        /// <summary>
        /// 承認する階層の承認日時、承認担当者の項目の末尾の数字を取得する
        /// </summary>
        /// <param name="approvalRank">承認する承認階層。</param>
        /// <returns></returns>
        private int GetApprovalRankNumber(ApprovalRank approvalRank)
        {
            // Maps Rank1 through Rank5 to 1 through 5, the suffix of the per-rank approver and
            // datetime columns. Any other value throws TormetoArgumentException.
            switch (approvalRank)
            {
                case ApprovalRank.Rank1:
                    return 1;

                case ApprovalRank.Rank2:
                    return 2;

                case ApprovalRank.Rank3:
                    return 3;

                case ApprovalRank.Rank4:
                    return 4;

                case ApprovalRank.Rank5:
                    return 5;

                default:
                    throw new TormetoArgumentException("想定していない承認階層が指定されました。");
            }
        }
        #endregion

        #region 予算承認チェック
        /// <summary>
        /// 予算(残高)を承認する
        /// </summary>
        /// <param name="npcBudgetTypes">予算種別リスト</param>
        /// <param name="approvalRank">承認階層</param>
        /// <param name="approvalAreaUserId">承認担当者ID</param>
        /// <param name="beComp">会社設定</param>
        /// <returns>更新された件数</returns>
        [MethodExceptionAttribute(VerbType = ExceptionVerbType.Execute)]
        [TransactionSupportAttribute(TransactionMode.Required)]
        public int ApproveBudget(List<NpcBudgetType> npcBudgetTypes, ApprovalRank approvalRank, int approvalAreaUserId, BEComp beComp)
        {
            StringBuilder commandText = new StringBuilder();
            WhereQueryBuilder whereQuery = new WhereQueryBuilder(commandText);
            // The single now value is used both for UpdateTime and for the rank's approval
            // datetime.
            DateTime now = DateTime.Now;
            // Defaults to true, so in every budget approval mode other than the one tested below,
            // the register state is always set.
            bool changeState = true; // 予算登録状態を変更するかどうか

            // "予算登録状態を変更するかどうか"の判定
            if (beComp.YosanApprovalMode == YosanApprovalMode.阿万ｼｺﾐモード)
            {
                // In that mode the state changes only once the approved rank reaches
                // YosanApprovalRank; approving at Rank2 with a configured Rank3 leaves the state
                // unchanged.
                changeState = approvalRank >= beComp.YosanApprovalRank;
            }

            commandText.AppendFormat(@"UPDATE {0} SET {1} = @NewUpdateTime, ",
                BudgetHeaderTableGateway.TableName, BudgetHeaderTableGateway.ColumnName_UpdateTime);
            whereQuery.Parameters.Add(DatabaseFactory.CreateParameter(
                "@NewUpdateTime", TableGateway.ToDBDateTime(now)));

            if (changeState)
            {
                // The register state, rank and approver id are written into the SQL as integer
                // literals rather than parameters; all three are ints or enums cast to int.
                commandText.AppendFormat("{0} = {1}, ",
                    BudgetHeaderTableGateway.ColumnName_BudgetRegisterState, (int)BudgetRegisterState.Registered);
            }
            // The rank column takes approvalRank as given, with no comparison against the stored
            // value.
            commandText.AppendFormat("{0} = {1}, ",
                BudgetHeaderTableGateway.ColumnName_ApprovalRank, (int)approvalRank);
            // Column names are composed from the gateway column name plus the rank suffix, so
            // Rank4 yields the gateway's approver column name followed by 4.
            commandText.AppendFormat("{0}{1} = {2}, ",
                BudgetHeaderTableGateway.ColumnName_ApprovalAreaUserId,
                this.GetApprovalRankNumber(approvalRank), approvalAreaUserId);
            commandText.AppendFormat("{0}{1} = @ApprovalDateTime",
                BudgetHeaderTableGateway.ColumnName_ApprovalDateTime,
                this.GetApprovalRankNumber(approvalRank));
            whereQuery.Parameters.Add(DatabaseFactory.CreateParameter(
                "@ApprovalDateTime", TableGateway.ToDBDateTime(now)));

            // Conditions are appended after the SET list in the same text.
            this.AppendWhereQuery_ApproveBudget(whereQuery, npcBudgetTypes);

            Database db = new Database();

            // Returns the number of budget headers updated.
            return db.ExecuteCommand(commandText.ToString(), whereQuery.GetParameterArray());
        }

        /// <summary>
        /// 承認する予算を絞るwhere句
        /// </summary>
        /// <param name="whereQuery"> </param>
        /// <param name="npcBudgetTypes"> </param>
        /// <returns></returns>
        private void AppendWhereQuery_ApproveBudget(WhereQueryBuilder whereQuery, List<NpcBudgetType> npcBudgetTypes)
        {
            // Enum values are cast to int for the IN list. A null npcBudgetTypes throws here,
            // because ConvertAll is called on it.
            List<int> npcBudgetTypeList = npcBudgetTypes.ConvertAll(
                new Converter<NpcBudgetType, int>(budgetType => (int)budgetType));

            // The budget type condition opens the WHERE clause, so the literal " AND ... IN (...)"
            // fragment that follows can attach to it. The format call turns the returned subquery
            // StringBuilder into text.
            whereQuery.AppendCollection(BudgetHeaderTableGateway.ColumnName_NpcBudgetType, npcBudgetTypeList);

            // 予算の入力がある、かつ
            // まだ承認されていない予算が対象
            whereQuery.AppendQueryFormat(" AND {0} IN ({1}) ",
                BudgetHeaderTableGateway.ColumnName_Id,
                this.CreateSubQuery_SelectApprovalBudgetBudgetHeaderId());
        }

        /// <summary>
        /// 承認する予算から予算IDを抽出するサブクエリ
        /// </summary>
        /// <returns></returns>
        private StringBuilder CreateSubQuery_SelectApprovalBudgetBudgetHeaderId()
        {
            StringBuilder subCommandText = new StringBuilder();
            subCommandText.AppendFormat(
                "SELECT {0} FROM {1} ",
                    BudgetDataTableGateway.ColumnName_BudgetHeaderId,
                    BudgetDataTableGateway.TableName);
            // Selects header ids of budget data rows with BudgetDataType 0 where DrMoney or
            // CrMoney is nonzero, so a header whose rows all have zero amounts is not approved.
            // DrMoney and CrMoney are written literally, not through the gateway.
            subCommandText.Append
                (
                "WHERE " +
                    BudgetDataTableGateway.ColumnName_BudgetDataType
                    + " = 0 AND ( DrMoney <> 0 OR CrMoney <> 0)"
                );


            // A header with several matching rows appears repeatedly in the result, which the IN
            // test tolerates.
            return subCommandText;
        }
        #endregion

        #region 論理削除チェック
        /// <summary>
        /// 論理削除対象の取引の件数を取得します。
        /// </summary>
        /// <param name="beCondition">メンテナンスの抽出条件</param>
        /// <param name="journalLockDate">ベースマスタの処理ロック日付。</param>
        /// <returns>対象件数。</returns>
        [MethodExceptionAttribute(VerbType = ExceptionVerbType.Execute)]
        [TransactionSupportAttribute(TransactionMode.Required)]
        public int SelectLogicalDeleteTargetCount_Normal(BEMaintenanceJournalCondition beCondition, IntDate journalLockDate)
        {
            // 削除できる取引取消IDのサブクエリを作成
            WhereQueryBuilder subQueryAllocation = this.CreateSubQuery_SelectLogicalDeletableJournalAllocationId(beCondition, journalLockDate);

            // 削除できる取引取消ID、または、削除できる仕訳ヘッダIDをキーに持つ仕訳ヘッダの件数を取得する。
            WhereQueryBuilder sqlJournalHeaderId = this.CreateSubQuery_SelectLogicalDeletableJournalHeaderId(beCondition, journalLockDate);
            // A header is counted once when either its allocation id is among the deletable
            // allocations or its own id is deletable. Because the OR is tested per row, a header
            // meeting both conditions is still counted only once.
            string sql = string.Format(
              @"SELECT COUNT(*) FROM {0} " +
              @"WHERE {1} IN ({2}) OR {3} IN ({4}) ",
                JournalHeaderTableGateway.TableName,
                JournalHeaderTableGateway.ColumnName_JournalAllocationId,
                subQueryAllocation.ToString(),
                JournalHeaderTableGateway.ColumnName_Id,
                sqlJournalHeaderId.ToString());
            Database db = new Database();
            // Only subQueryAllocation's parameters are passed, so every parameter referenced by
            // the header id subquery must also be present in that array.
            return (int)db.ExecuteScalar(sql, subQueryAllocation.GetParameterArray());
        }

        /// <summary>
        /// 論理削除対象のキャッシュ・フロー調整仕訳の件数を取得します。
        /// </summary>
        /// <param name="beCondition">メンテナンスの抽出条件</param>
        /// <param name="journalLockDate">ベースマスタの処理ロック日付。</param>
        /// <returns>対象件数。</returns>
        [MethodExceptionAttribute(VerbType = ExceptionVerbType.Execute)]
        [TransactionSupportAttribute(TransactionMode.Required)]
        public int SelectLogicalDeleteTargetCount_CashFlow(BEMaintenanceJournalCondition beCondition, IntDate journalLockDate)
        {
            StringBuilder CommandText = new StringBuilder();
            WhereQueryBuilder whereQuery = new WhereQueryBuilder(CommandText);

            // Counts only the cash-flow adjusted header table, with no allocation lookup. The
            // state condition below always opens the WHERE clause for the optional conditions
            // after it.
            CommandText.AppendFormat("SELECT COUNT(*) FROM {0} ",
                CashFlowAdjustedJournalHeaderTableGateway.TableName);

            // 削除できる状態なのは、未承認状態の取引のみです。
            whereQuery.AppendCollection(CashFlowAdjustedJournalHeaderTableGateway.ColumnName_State,
                new List<JournalState>(){JournalState.Temporary, JournalState.Registered}, true);

            // メンテナンス条件を設定していた場合。
            if(beCondition != null)
            {
                // A null condition skips maintenance filtering, so every header in the allowed
                // states that passes the lock date test is counted.
                AppendWhereQueryJournalCondition(whereQuery, beCondition);
            }

            // ロック日付が設定されている場合。
            if(journalLockDate != IntDate.Empty)
            {
                // Appended straight to CommandText, which the builder shares, and relies on the
                // state condition written before it. IntDate.Empty disables this test; a journal
                // dated exactly on the lock date is not counted.
                CommandText.Append(" AND Date > @Date_JournalLock");
                whereQuery.Parameters.Add(DatabaseFactory.CreateParameter(
                    "@Date_JournalLock", DbType.Int32, (int)journalLockDate));
            }

            Database db = new Database();

            return (int)db.ExecuteScalar(CommandText.ToString(), whereQuery.Parameters.ToArray());
        }
        #endregion
    }
}
