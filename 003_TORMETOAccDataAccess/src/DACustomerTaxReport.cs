/*
 * Returns the distinct header IDs of registered journal rows that match a report condition. The
 * public method turns the condition's management or business unit into a list of IDs, taking the
 * group's expanded members or the single Id. It hands the list to DACommonTool.SplitCollection and
 * runs the protected overload once per chunk, then merges the results. The overload builds one
 * parameterized SQL statement. WhereQueryBuilder wraps the same StringBuilder as queryBuilder, so
 * text added through either one lands in the statement in the order of the calls.
 */
using TORMETO.Acc.BusinessEntity;
using TORMETO.BaseFramework;
using TORMETO.BaseFramework.DB;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Text;

namespace TORMETO.Acc.DataAccess
{
    /// <summary>
    /// お客様提出用データのデータアクセスを提供するAccessorクラスです。
    /// </summary>
    [ExceptionContext("帳票", "DAREP", ServerLayerType.BusinessProcess)]
    [LoggingContext()]
    [SessionContext(SessionMode.Manual)]
    internal class DACustomerTaxReport  : ContextBoundObject
    {
        #region Public Method

        /// <summary>
        /// 絞込み条件から、振替伝票ヘッダーのIDリストを取得します。
        /// </summary>
        /// <param name="beCondition">絞込み条件</param>
        /// <returns></returns>
        [MethodException(ExceptionVerbType.Execute)]
        [TransactionSupport(TransactionMode.NotSupported)]
        public virtual List<int> SelectJournalHeaderIdList(BEAccCondition beCondition, BuManageMode buManageMode)
        {
            // A null condition fails here, before any ID list is built or any query runs.
            if (beCondition == null) { throw AccExceptionFactory.CreateArgumentNullException("beCondition"); }

            List<int> allJournalHeaderIdCollection = new List<int>();

            List<int> mgrBuIdCollection = new List<int>();
            // MgrGroup and BuGroup contribute every expanded member ID; any other type contributes
            // only MgrBu.Id. When MgrBu.Id is 0 the list is just {0}, and the overload never puts
            // it into SQL, because its unit subquery is added only when MgrBu.Id > 0.
            if (beCondition.MgrBu.Type == MgrBuConditionType.MgrGroup)
            {
                mgrBuIdCollection.AddRange(beCondition.MgrBu.MgrGroup.ExpandIdList);
            }
            else if (beCondition.MgrBu.Type == MgrBuConditionType.BuGroup)
            {
                mgrBuIdCollection.AddRange(beCondition.MgrBu.BuGroup.ExpandIdList);
            }
            else
            {
                mgrBuIdCollection.Add(beCondition.MgrBu.Id);
            }

            // Each chunk runs its own query with only that chunk's IDs in the IN list. A header
            // whose lines use units from two chunks therefore comes back from both queries.
            foreach (var splitedIdCollection in DACommonTool.SplitCollection(mgrBuIdCollection))
            {
                allJournalHeaderIdCollection.AddRange(this.SelectJournalHeaderIdList(beCondition, buManageMode, splitedIdCollection));
            }

            // 分割して取得した結果に重複したIDが含まれるので、改めてDistinctをかける。
            return allJournalHeaderIdCollection.Distinct().ToList();
        }

        /// <summary>
        /// 絞込み条件から、振替伝票ヘッダーのIDリストを取得します。
        /// </summary>
        /// <param name="beCondition">絞込み条件</param>
        /// <returns></returns>
        protected virtual List<int> SelectJournalHeaderIdList(BEAccCondition beCondition, BuManageMode buManageMode, IEnumerable<int> mgrBuIdCollection)
        {
            // 戻り値用リスト
            List<int> journalHeaderIdCollection = new List<int>();

            Database database = new Database();
            StringBuilder queryBuilder = new StringBuilder();
            WhereQueryBuilder whereQueryBuilder = new WhereQueryBuilder(queryBuilder);

            // DISTINCT collapses the many lines of one header into a single HeaderId row within
            // this query.
            queryBuilder.Append("SELECT DISTINCT JournalData.HeaderId FROM JournalData");
            queryBuilder.Append(" LEFT JOIN Hojo ON JournalData.HojoId = Hojo.Id");
            queryBuilder.Append(" INNER JOIN HojoUnion ON Hojo.HojoUnionId = HojoUnion.Id");

            // 伝票区分 From/To
            int dateClassFrom = BEJournalTool.GetDateClass(beCondition.CalcDateFrom, beCondition.JournalClassFrom);
            int dateClassTo = BEJournalTool.GetDateClass(beCondition.CalcDateTo, beCondition.JournalClassTo);
            // DateClass folds the calculation date and the journal class into one integer, so a
            // single range check covers both. Both bounds are inclusive.
            whereQueryBuilder.AppendQuery("WHERE (JournalData.DateClass >= @DateClassFrom AND JournalData.DateClass <= @DateClassTo)");
            whereQueryBuilder.Parameters.Add(DatabaseFactory.CreateParameter("@DateClassFrom", DbType.Int32, dateClassFrom));
            whereQueryBuilder.Parameters.Add(DatabaseFactory.CreateParameter("@DateClassTo", DbType.Int32, dateClassTo));

            // 確定伝票
            whereQueryBuilder.Append<JournalState>("JournalData.State", JournalState.Registered);

            // 表示科目のみ
            if (beCondition.Hojo > 0)
            {
                whereQueryBuilder.Append<int>("HojoUnion.Id", beCondition.Hojo);
            }

            // 消込仕訳は出力しない
            whereQueryBuilder.AppendQuery("AND HojoUnion.InvoiceIssuerType != @InvoiceIssuerType");
            // The enum value is sent as an Int16 parameter, so only rows whose HojoUnion issuer
            // type differs from Eligible remain.
            whereQueryBuilder.Parameters.Add(DatabaseFactory.CreateParameter("@InvoiceIssuerType", DbType.Int16, InvoiceIssuerType.Eligible));

            // 管理単位が絞り込まれている場合
            if (beCondition.MgrBu.Id > 0)
            {
                // The subquery is a separate scan of JournalData under its own alias. A header
                // qualifies when any of its lines uses a listed unit. That line need not be the
                // same line that passed the outer date, state and Hojo conditions.
                queryBuilder.Append(" AND JournalData.HeaderId IN ( SELECT DISTINCT SubJournalData.HeaderId FROM JournalData SubJournalData");

                //予算管理の場合、「勘定科目」テーブルを付属。
                if (beCondition.MgrBu.Type == MgrBuConditionType.Bu || beCondition.MgrBu.Type == MgrBuConditionType.BuGroup)
                {
                    // The Kmk join exists only for the filter at the end of the subquery. Its
                    // condition must stay identical to the one there, or the subquery would refer
                    // to Kmk without joining it.
                    if (buManageMode == BuManageMode.PLKmk)
                    {
                        queryBuilder.Append(" LEFT JOIN Kmk ON SubJournalData.KmkId = Kmk.Id ");
                    }
                }

                // This opens the subquery's WHERE clause, so the unit-ID condition appended next
                // falls inside the parentheses and not in the outer query.
                queryBuilder.Append(" WHERE 1=1");

                // 期間内に一度でも使用したMgrId, BuIdのHeaderIdに絞り込む
                if (beCondition.MgrBu.Type == MgrBuConditionType.Mgr)
                {
                    // Only the Mgr type filters on MgrId. Every other type filters on the BuId
                    // column.
                    whereQueryBuilder.AppendCollection<int>("SubJournalData.MgrId", mgrBuIdCollection);
                }
                else
                {
                    whereQueryBuilder.AppendCollection<int>("SubJournalData.BuId", mgrBuIdCollection);
                }


                if (beCondition.MgrBu.Type == MgrBuConditionType.Bu || beCondition.MgrBu.Type == MgrBuConditionType.BuGroup)
                {
                    if (buManageMode == BuManageMode.PLKmk)
                    {
                        // 検索対象を「BSコード」以外へ絞り込む
                        queryBuilder.Append(" AND Kmk.KmkAttributeLinkNumber NOT BETWEEN @BS_FROM AND @BS_TO");
                        // These parameters go into the same collection as the outer ones, because
                        // the subquery is part of one command text.
                        whereQueryBuilder.Parameters.Add(DatabaseFactory.CreateParameter("@BS_FROM", DbType.Int32, 100000));
                        whereQueryBuilder.Parameters.Add(DatabaseFactory.CreateParameter("@BS_TO", DbType.Int32, 199999));
                    }
                }

                queryBuilder.Append(")");
            }


            // ソート順
            StringBuilder orderBuilder = new StringBuilder();
            // The sort holds only within one chunk. Distinct in the public method keeps the first
            // occurrence of each ID across the merged chunks.
            orderBuilder.Append(" ORDER BY JournalData.HeaderId ASC");

            queryBuilder.Append(orderBuilder.ToString());

            // SELECT文実行
            using (IDataReader dataReader = database.ExecuteReader(queryBuilder.ToString(), whereQueryBuilder.Parameters.ToArray(), CommandBehavior.Default))
            {
                while (dataReader.Read())
                {
                    // Column 0 is HeaderId, the only column selected.
                    journalHeaderIdCollection.Add(dataReader.GetInt32(0));
                }
            }

            return journalHeaderIdCollection;
        }

        #endregion Public Method
    }
}
