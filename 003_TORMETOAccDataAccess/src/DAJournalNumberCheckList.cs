/*
 * Builds and runs SQL against JournalHeader to check journal slip numbers. Select lists the
 * matching slips, and IsExist only tests whether any row would match. Both methods write the start
 * of the SELECT, then pass the same StringBuilder and its WhereQueryBuilder to a creator chosen by
 * the numbering mode. The creator appends the joins and filter conditions and collects the bound
 * parameters. CheckItemType chooses between a plain filtered listing (Number) and a self-join
 * (Repetition). The self-join keeps only slips whose number occurs more than once, either within a
 * month or across all filtered rows. The auto mode decides which manager, group or input-user
 * column narrows the rows.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Text;
using TORMETO.Acc.BusinessEntity;
using TORMETO.BaseFramework;
using TORMETO.BaseFramework.DB;

namespace TORMETO.Acc.DataAccess
{
    /// <summary>
    /// 仕訳伝票番号点検リストを取得するクラスです。
    /// 仕訳伝票番号点検リストを取得するクラスです。
    /// </summary>
    [LoggingContext]
    [SessionContext(SessionMode.FullAuto)]
    [ExceptionContext("帳票", "DAREP", ServerLayerType.DataAccess)]
    class DAJournalNumberCheckList : ContextBoundObject
    {
        #region  public 関数

        /// <summary>
        /// 仕訳伝票番号点検リストに出力データが存在するか調べる
        /// </summary>
        [TransactionSupport(TransactionMode.Supported)]
        [MethodException(ExceptionVerbType.Execute)]
        public virtual bool IsExist(BEAccCondition beCondition, JournalNumberMode journalNumberMode, JournalNumberAutoMode journalNumberAutoMode)
        {
            // Stays false when the count is zero or when the reader returns no row.
            bool mid_ret = false;
            StringBuilder queryString = new StringBuilder();
            WhereQueryBuilder whereQuery = new WhereQueryBuilder(queryString);

            // The creator appends its JOIN and conditions directly after this FROM clause, so this
            // text must be written before SetQuery runs.
            queryString.Append("SELECT COUNT(*) FROM JournalHeader JH1 ");

            // Throws TormetoDAException for a numbering mode the factory does not handle, before
            // any SQL is built further or run.
            var creator = ConditionQueryCreatorFactory.Create(journalNumberMode, journalNumberAutoMode, beCondition);
            // SetQuery writes SQL into queryString and also fills whereQuery.Parameters, which
            // ExecuteReader receives below. The text and the parameters must therefore come from
            // this same builder pair.
            creator.SetQuery(queryString, whereQuery);

            var db = new Database();
            using (IDataReader reader = db.ExecuteReader(queryString.ToString(), whereQuery.Parameters.ToArray(),
                                                         CommandBehavior.Default))
            {
                while (reader.Read())
                {
                    // COUNT(*) yields a single row. For the repetition check it counts joined
                    // rows, so one number used twice in a month gives 2, and the result is true.
                    if (0 < reader.GetInt32(0))
                    {
                        mid_ret = true;
                    }
                }
            }

            return mid_ret;
        }

        /// <summary>
        /// 仕訳伝票番号点検リストを取得する
        /// </summary>
        [TransactionSupport(TransactionMode.Supported)]
        [MethodException]
        public virtual List<BEJournalNumberCheckList> Select(BEAccCondition beCondition, JournalNumberMode journalNumberMode, JournalNumberAutoMode journalNumberAutoMode)
        {
            var journalNumberCheckList = new List<BEJournalNumberCheckList>();

            StringBuilder queryString = new StringBuilder();
            WhereQueryBuilder whereQuery = new WhereQueryBuilder(queryString);
            // CreateFromReader reads the columns by position, so their order here must stay Date,
            // then Number.
            queryString.Append("SELECT JH1.Date, JH1.Number FROM JournalHeader JH1 ");

            var creator = ConditionQueryCreatorFactory.Create(journalNumberMode, journalNumberAutoMode, beCondition);
            creator.SetQuery(queryString, whereQuery);
            // Appended after SetQuery so that ORDER BY follows every condition and the join the
            // creator added.
            queryString.Append("ORDER BY JH1.Date, JH1.Number ");

            var db = new Database();
            using (IDataReader reader = db.ExecuteReader(queryString.ToString(), whereQuery.Parameters.ToArray(),
                                                         CommandBehavior.Default))
            {

                while (reader.Read())
                {
                    // Each row becomes one entry. When no rows match, an empty list is returned
                    // rather than null.
                    journalNumberCheckList.Add(CreateFromReader(reader));
                }
            }

            return journalNumberCheckList;
        }
        #endregion

        #region protectd 関数
        /// <summary>
        /// 仕訳伝票番号点検リストクラスを作成する
        /// </summary>
        /// <param name="reader">データベースリーダ</param>
        /// <returns>仕訳伝票番号点検リストクラス</returns>
        protected static BEJournalNumberCheckList CreateFromReader(IDataReader reader)
        {
            var journalNumberCheckList = new BEJournalNumberCheckList();

            int i = 0;
            // Index 0 is Date, read as an int and converted to IntDate by an explicit cast. Index
            // 1 is Number.
            journalNumberCheckList.Date = (IntDate)reader.GetInt32(i++);
            journalNumberCheckList.Number = reader.GetInt32(i++);

            return journalNumberCheckList;
        }
        #endregion


        /// <summary>
        /// Picks the creator by numbering mode. Monthly, MonthlyPerson and
        /// SeparateInputerAndManager share the monthly creator, whose repetition check compares
        /// numbers within one month. Yearly compares numbers across all filtered rows, and any
        /// other mode throws.
        /// </summary>
        private static class ConditionQueryCreatorFactory
        {
            public static ConditionQueryCreatorBase Create(JournalNumberMode journalNumberMode, JournalNumberAutoMode journalNumberAutoMode, BEAccCondition beCondition)
            {
                switch (journalNumberMode)
                {
                    case JournalNumberMode.Monthly:
                    case JournalNumberMode.MonthlyPerson:
                    case JournalNumberMode.SeparateInputerAndManager:
                        return new ConditionQueryCreatorMonthly(beCondition, journalNumberAutoMode);
                    case JournalNumberMode.Yearly:
                        return new ConditionQueryCreatorYearly(beCondition, journalNumberAutoMode);
                    default:
                        throw new TormetoDAException("JournalNumberMode の値が不正です。");
                }
            }
        }



        /// <summary>
        /// Holds the condition and the auto mode and derives from them which filters apply.
        /// SetQuery dispatches on CheckItemType to the number builder or the repetition builder,
        /// and the subclasses override only the repetition part.
        /// </summary>
        private class ConditionQueryCreatorBase
        {
            #region プロパティ

            protected BEAccCondition AccCondition { get; private set; }

            JournalNumberAutoMode m_JournalNumberAutoMode;
            /// <summary>
            /// UseMgr, UseBuGroup and UseInputUser each require a different auto mode, so at most
            /// one of them is true for a given creator. UseMgr and UseBuGroup additionally require
            /// MgrBu to be set.
            /// </summary>
            protected bool UseMgr
            {
                get { return (m_JournalNumberAutoMode == JournalNumberAutoMode.AccountSegment) && (AccCondition.MgrBu != null); }
            }

            protected bool UseBuGroup
            {
                get { return (m_JournalNumberAutoMode == JournalNumberAutoMode.BelongingBase) && (AccCondition.MgrBu != null); }
            }

            /// <summary>
            /// Reads MgrBu without a null check, so it is only called behind UseBuGroup, which has
            /// already checked MgrBu. Returns the id only when the type is BuGroup, and null for
            /// any other type.
            /// </summary>
            protected int? BuGroupId
            {
                get
                {
                    if (AccCondition.MgrBu.Type == MgrBuConditionType.BuGroup)
                    {
                        return AccCondition.MgrBu.Id;
                    }
                    else
                    {
                        return null;
                    }
                }
            }

            protected bool UseInputUser
            {
                // An InputUser of 0 adds no input-user filter, even in InputPerson mode.
                get { return (m_JournalNumberAutoMode == JournalNumberAutoMode.InputPerson) && (AccCondition.InputUser != 0); }
            }

            protected string TargetMgrColumnName
            {
                // For example, AccountSegment gives MgrId, while BelongingBase and every other
                // mode give InputUserMgrId. InputUserMgrId is the column the group-less branches
                // filter on.
                get { return ((m_JournalNumberAutoMode == JournalNumberAutoMode.AccountSegment) ? "MgrId" : "InputUserMgrId"); }
            }
            #endregion

            public ConditionQueryCreatorBase(BEAccCondition beCondition, JournalNumberAutoMode journalNumberAutoMode)
            {
                this.AccCondition = beCondition;
                m_JournalNumberAutoMode = journalNumberAutoMode;
            }

            public void SetQuery(StringBuilder queryString, WhereQueryBuilder whereQuery)
            {
                // Any CheckItemType other than Number or Repetition throws TormetoDAException, so
                // no query is run.
                switch (AccCondition.CheckItemType)
                {
                    case CheckItemType.Number:
                        SetNumberQuery(queryString, whereQuery);
                        break;
                    case CheckItemType.Repetition:
                        SetRepetitionQuery(queryString, whereQuery);
                        break;
                    default:
                        throw new TormetoDAException("CheckItemType の値が不正です。");
                }
            }

            protected virtual void SetNumberQuery(StringBuilder queryString, WhereQueryBuilder whereQuery)
            {
                // Only registered and temporary slips are checked, and each repetition query
                // repeats this same state filter.
                whereQuery.AppendCollection("JH1.State", new List<JournalState> { JournalState.Registered, JournalState.Temporary });
                if (UseMgr)
                {
                    whereQuery.Append("JH1." + TargetMgrColumnName, TableGateway.ToDBInt(AccCondition.MgrBu.Id));
                }
                // Because the Use flags exclude one another, these separate if blocks never add
                // two of these filters together. They match the else-if chains in the subclasses.
                if (UseBuGroup)
                {
                    if (BuGroupId.HasValue)
                    {
                        whereQuery.Append("JH1.InputUserBuGroupId", BuGroupId);
                    }
                    else
                    {
                        // グループなし
                        whereQuery.Append("JH1." + TargetMgrColumnName, TableGateway.ToDBInt(AccCondition.MgrBu.Id));
                        whereQuery.AppendNull("JH1.InputUserBuGroupId", true);
                    }
                }
                if (UseInputUser)
                {
                    whereQuery.Append("JH1.InputAreaUserId", AccCondition.InputUser);
                }
            }

            protected virtual void SetRepetitionQuery(StringBuilder queryString, WhereQueryBuilder whereQuery)
            {

            }
        }


        /// <summary>
        /// Repetition check for monthly numbering. A number counts as repeated only when it appears
        /// more than once within the same MonthRange month.
        /// </summary>
        private class ConditionQueryCreatorMonthly : ConditionQueryCreatorBase
        {
            public ConditionQueryCreatorMonthly(BEAccCondition beCondition, JournalNumberAutoMode journalNumberAutoMode)
                : base(beCondition, journalNumberAutoMode)
            {
            }

            protected override void SetRepetitionQuery(StringBuilder queryString, WhereQueryBuilder whereQuery)
            {
                // The subquery cross-joins JournalHeader with MonthRange and keeps each slip
                // paired with the month whose FromDate to ToDate range contains its Date.
                // whereQuery appends the subquery's conditions right after this text and before
                // the GROUP BY.
                queryString.Append("INNER JOIN ( SELECT Month, Number FROM JournalHeader, MonthRange ");
                whereQuery.AppendCollection("JournalHeader.State", new List<JournalState> { JournalState.Registered, JournalState.Temporary });
                whereQuery.AppendQuery("AND Date BETWEEN FromDate AND ToDate ");
                // The subquery carries the same filters as the outer query, so repetitions are
                // counted only among slips that the outer query can return.
                if (UseMgr)
                {
                    whereQuery.Append("JournalHeader." + TargetMgrColumnName, TableGateway.ToDBInt(AccCondition.MgrBu.Id));
                }
                else if (UseBuGroup)
                {
                    if (BuGroupId.HasValue)
                    {
                        whereQuery.Append("JournalHeader.InputUserBuGroupId", BuGroupId);
                    }
                    else
                    {
                        // グループなし
                        whereQuery.Append("JournalHeader." + TargetMgrColumnName, TableGateway.ToDBInt(AccCondition.MgrBu.Id));
                        whereQuery.AppendNull("JournalHeader.InputUserBuGroupId", true);
                    }
                }

                if (UseInputUser)
                {
                    whereQuery.Append("JournalHeader.InputAreaUserId", AccCondition.InputUser);
                }

                // Each extra grouped column is added under the same flag that added its filter
                // above, so the GROUP BY list follows the subquery's conditions.
                queryString.Append(" GROUP BY Month, Number ");
                if (UseMgr)
                {
                    queryString.AppendFormat(",{0} ", TargetMgrColumnName);
                }
                else if (UseBuGroup)
                {
                    queryString.Append(",InputUserBuGroupId ");
                }
                if (UseInputUser)
                {
                    queryString.Append(",InputAreaUserId ");
                }
                // HAVING keeps only the (month, number) pairs used more than once. For example, if
                // April holds numbers 5, 5 and 7, the subquery yields (April, 5), and the join
                // below returns both slips numbered 5 but not the slip numbered 7.
                queryString.Append("HAVING COUNT(*)>1) AS JH2 ");
                // Each outer slip's month is looked up by a scalar subquery on MonthRange and
                // compared with the subquery month. The match also requires the slip numbers to be
                // equal.
                queryString.Append("ON ((SELECT Month From MonthRange WHERE JH1.Date BETWEEN FromDate AND ToDate) = JH2.Month) AND (JH1.Number = JH2.Number) ");

                // These conditions are appended after the ON clause, so they filter the outer JH1
                // rows rather than the subquery.
                whereQuery.AppendCollection("JH1.State", new List<JournalState> { JournalState.Registered, JournalState.Temporary });
                if (UseMgr)
                {
                    whereQuery.Append("JH1." + TargetMgrColumnName, TableGateway.ToDBInt(AccCondition.MgrBu.Id));
                }
                else if (UseBuGroup)
                {
                    if (BuGroupId.HasValue)
                    {
                        whereQuery.Append("JH1.InputUserBuGroupId", BuGroupId);
                    }
                    else
                    {
                        // グループなし
                        whereQuery.Append("JH1." + TargetMgrColumnName, TableGateway.ToDBInt(AccCondition.MgrBu.Id));
                        whereQuery.AppendNull("JH1.InputUserBuGroupId", true);
                    }
                }
                if (UseInputUser)
                {
                    whereQuery.Append("JH1.InputAreaUserId", AccCondition.InputUser);
                }
            }
        }


        /// <summary>
        /// Repetition check for yearly numbering. Numbers are compared across all filtered slips
        /// with no split by month, so a number that appears in two different months still counts as
        /// repeated.
        /// </summary>
        private class ConditionQueryCreatorYearly : ConditionQueryCreatorBase
        {
            public ConditionQueryCreatorYearly(BEAccCondition beCondition, JournalNumberAutoMode journalNumberAutoMode)
                : base(beCondition, journalNumberAutoMode)
            {
            }

            protected override void SetRepetitionQuery(StringBuilder queryString, WhereQueryBuilder whereQuery)
            {
                // Unlike the monthly creator, no month table is joined here, and the subquery
                // groups by Number alone plus the filter columns.
                queryString.Append("INNER JOIN ( SELECT Number FROM JournalHeader");
                whereQuery.AppendCollection("JournalHeader.State", new List<JournalState> { JournalState.Registered, JournalState.Temporary });
                if (UseMgr)
                {
                    whereQuery.Append("JournalHeader." + TargetMgrColumnName, TableGateway.ToDBInt(AccCondition.MgrBu.Id));
                }
                else if (UseBuGroup)
                {
                    if (BuGroupId.HasValue)
                    {
                        whereQuery.Append("JournalHeader.InputUserBuGroupId", BuGroupId);
                    }
                    else
                    {
                        // グループなし
                        whereQuery.Append("JournalHeader." + TargetMgrColumnName, TableGateway.ToDBInt(AccCondition.MgrBu.Id));
                        whereQuery.AppendNull("JournalHeader.InputUserBuGroupId", true);
                    }
                }
                if (UseInputUser)
                {
                    whereQuery.Append("JournalHeader.InputAreaUserId", AccCondition.InputUser);
                }

                queryString.Append(" GROUP BY Number ");
                if (UseMgr)
                {
                    queryString.AppendFormat(",{0} ", TargetMgrColumnName);
                }
                else if (UseBuGroup)
                {
                    // For the group-less branch the manager column is grouped on as well, which
                    // keeps each manager's slips apart.
                    if (!BuGroupId.HasValue)
                    {
                        queryString.AppendFormat(",{0} ", TargetMgrColumnName);
                    }
                    queryString.Append(",InputUserBuGroupId ");
                }
                if (UseInputUser)
                {
                    queryString.Append(",InputAreaUserId ");
                }
                queryString.Append("HAVING COUNT(*)>1) AS JH2 ");
                // Joining on Number alone returns every outer slip that shares a repeated number,
                // whatever its date.
                queryString.Append("ON (JH1.Number = JH2.Number) ");

                // The outer state and ownership filters follow the ON clause, so a repeated number
                // is listed only for slips that pass the same filters as the subquery.
                whereQuery.AppendCollection("JH1.State", new List<JournalState> { JournalState.Registered, JournalState.Temporary });

                if (UseMgr)
                {
                    whereQuery.Append("JH1." + TargetMgrColumnName, AccCondition.MgrBu.Id);
                }
                else if (UseBuGroup)
                {
                    if (BuGroupId.HasValue)
                    {
                        whereQuery.Append("JH1.InputUserBuGroupId", BuGroupId);
                    }
                    else
                    {
                        // グループなし
                        whereQuery.Append("JH1." + TargetMgrColumnName, AccCondition.MgrBu.Id);
                        whereQuery.AppendNull("JH1.InputUserBuGroupId", true);
                    }
                }

                if (UseInputUser)
                {
                    whereQuery.Append("JH1.InputAreaUserId", AccCondition.InputUser);
                }
            }
        }
    }
}
