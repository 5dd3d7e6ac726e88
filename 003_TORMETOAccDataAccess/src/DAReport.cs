/*
 * Counts journal lines for a report condition. It self-joins the JournalData rows for the debit
 * and credit sides of the same header and line, then filters by a date-class range and by
 * department or group. GetJournalCount uses IsMgrParamLimit to pick a strategy: DAJournalCount
 * runs one COUNT query, while DAJournalCountOverBuCondition splits an over-long department list
 * into slices of MaxConditinBuCount, selects matching journal Ids per slice and counts the
 * distinct Ids. Both build SQL through the Query property, which clears and refills the shared
 * parameter list on every read, so Query has to be read before Params.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Runtime.Remoting.Contexts;
using System.Data;
using TORMETO.BaseFramework;
using TORMETO.BaseFramework.DB;
using TORMETO.Acc.BusinessEntity;

namespace TORMETO.Acc.DataAccess
{
    /// <summary>帳票のデータアクセスクラス。</summary>
    [ExceptionContext("帳票", "DAREP")]
    [LoggingContext]
    [SessionContext(SessionMode.FullAuto)]
    internal partial class DAReport : ContextBoundObject
    {
        internal const string Info = "帳票";
        internal const string ErrCode = "DAREP";

        public DAReport()
        {
        }

        /// <summary>
        /// The largest number of department Ids placed in one IN list; longer expanded lists are
        /// queried in slices of this size.
        /// </summary>
        private const int MaxConditinBuCount = 1000;

        /// <summary>指定条件の仕訳数を取得します。</summary>
        /// <param name="con"></param>
        /// <param name="comp"></param>
        /// <returns></returns>
        [MethodException(ExceptionVerbType.Execute)]
        [TransactionSupport(TransactionMode.Required)]
        public virtual int GetJournalCount(BEAccCondition con, BEComp comp)
        {
            // 入力伝票の集計になるため、両建での集計とする
            if (IsMgrParamLimit(con))
            {
                // 集計対象部門数に制限が掛かった場合の取得
                DAJournalCountOverBuCondition daJournalCount = new DAJournalCountOverBuCondition();
                return daJournalCount.GetJournalCount(con, comp);
            }
            else
            {
                DAJournalCount daJournalCount = new DAJournalCount();
                return daJournalCount.GetJournalCount(con, comp);
            }
        }

        /// <summary>集計対象の部門数が上限を超えているかを判定します。</summary>
        /// <param name="condition">条件</param>
        /// <returns>上限を超えている場合 true</returns>
        private bool IsMgrParamLimit(BEAccCondition condition)
        {
            // Only a selected MgrGroup or BuGroup (Id above zero) can exceed the limit, so Bu and
            // None conditions always take the single-query path. For example, a BuGroup expanding
            // to 1001 Ids returns true, and one with 1000 Ids returns false.
            if (condition.MgrBu.Id > 0 && condition.MgrBu.Type == MgrBuConditionType.MgrGroup && condition.MgrBu.MgrGroup.ExpandIdList.Count > MaxConditinBuCount)
            {
                return true;
            }

            if (condition.MgrBu.Id > 0 && condition.MgrBu.Type == MgrBuConditionType.BuGroup && condition.MgrBu.BuGroup.ExpandIdList.Count > MaxConditinBuCount)
            {
                return true;
            }

            return false;
        }

        #region 仕訳数取得
        /// <summary>
        /// 仕訳数取得用の内部クラス
        /// </summary>
        private class DAJournalCount
        {
            /// <summary>
            /// Collects the parameters for the SQL being built; Query empties it at the start of
            /// each build.
            /// </summary>
            private List<IDbDataParameter> m_Params = new List<System.Data.IDbDataParameter>();

            /// <summary>指定条件での仕訳数を取得します。</summary>
            /// <param name="con">条件</param>
            /// <param name="comp">会社情報</param>
            /// <returns>指定条件の仕訳数</returns>
            public virtual int GetJournalCount(BEAccCondition con, BEComp comp)
            {
                // The condition and company are stored in properties because the query parts read
                // them while Query builds the SQL.
                Condition = con;
                Comp = comp;

                Database db = new Database();
                // C# evaluates arguments left to right, so Query rebuilds m_Params before
                // Params.ToArray() copies them. Swapping the two would send an empty or stale
                // parameter list.
                return (int)db.ExecuteScalar(Query, Params.ToArray());
            }


            protected BEComp Comp { get; set; }
            protected BEAccCondition Condition { get; set; }

            protected List<IDbDataParameter> Params
            {
                get { return m_Params; }
            }

            protected string Query
            {
                get
                {
                    // Clearing here stops parameters from an earlier build, such as the previous
                    // slice in the subclass, from piling up in the list.
                    m_Params.Clear();

                    StringBuilder builder = new StringBuilder();
                    SelectPart(builder);
                    SubQueryPart(builder);
                    WherePart(builder);

                    return builder.ToString();
                }
            }

            /// <summary>
            /// This is virtual so the slicing subclass can select journal Ids instead of a count.
            /// </summary>
            protected virtual void SelectPart(StringBuilder query)
            {
                query.Append("SELECT COUNT(Journal1.Id) FROM ");
            }

            /// <summary>
            /// These parameter names are shared across the query parts; a parameter added once
            /// serves every place its name appears in the SQL.
            /// </summary>
            public const string KmkAttributeFromStr = "@KmkAttributeFrom";
            public const string KmkAttributeToStr = "@KmkAttributeTo";
            public const string DrCrMode1Str = "@DrCrMode1";
            public const string DrCrMode2Str = "@DrCrMode2";
            public const string StateStr = "@State";
            public const string MgrIdStr = "@MgrId";
            public const string BuIdStr = "@BuId";

            private void SubQueryPart(StringBuilder query)
            {
                // Journal1 holds the Dr rows and Journal2 the Cr rows, both limited to State 1.
                // Each is left-joined to Kmk so a row without a matching Kmk is kept, and the
                // comma makes a cross join that WherePart then narrows.
                query.AppendFormat("(SELECT * FROM JournalData WHERE DrCrMode = {0} AND State = {1}) AS Journal1 ", DrCrMode1Str, StateStr);
                query.Append("LEFT OUTER JOIN Kmk AS Kmk1 ON Journal1.KmkId = Kmk1.Id, ");
                query.AppendFormat("(SELECT * FROM JournalData WHERE DrCrMode = {0} AND State = {1}) AS Journal2 ", DrCrMode2Str, StateStr);
                query.Append("LEFT OUTER JOIN Kmk AS Kmk2 ON Journal2.KmkId = Kmk2.Id");

                Params.Add(DatabaseFactory.CreateParameter(DrCrMode1Str, DbType.Int16, DrCrMode.Dr));
                Params.Add(DatabaseFactory.CreateParameter(DrCrMode2Str, DbType.Int16, DrCrMode.Cr));
                Params.Add(DatabaseFactory.CreateParameter(StateStr, DbType.Int16, (short)1));
            }

            private void WherePart(StringBuilder query)
            {
                // A fresh builder collects its own parameters, which are merged into Params once
                // the department part has been added.
                var builder = new WhereQueryBuilder();
                builder.AppendQuery("WHERE ");

                // 両建て伝票の貸方と借方を結ぶ(ヘッダID,明細番号が等しいもの)
                builder.AppendQuery("Journal1.HeaderId = Journal2.HeaderId AND ");
                // Pairing on HeaderId and LineNumber joins each debit row with the credit row of
                // the same line, so Journal1.Id is counted once per line pair.
                builder.AppendQuery("Journal1.LineNumber = Journal2.LineNumber");

                // 計上日範囲
                var fromNum = BEJournalTool.GetDateClass(Condition.CalcDateFrom, Condition.JournalClassFrom);
                var toNum = BEJournalTool.GetDateClass(Condition.CalcDateTo, Condition.JournalClassTo);
                // Each bound combines the calculation date with the journal class on that end;
                // only Journal1's DateClass is tested.
                builder.AppendRange("Journal1.DateClass", new BERangeCondition<int>(fromNum, toNum));

                WhereBuPart(builder);

                // Params already holds the subquery parameters, and WhereBuPart adds its own
                // directly; the builder's range parameters are appended here.
                Params.AddRange(builder.GetParameterArray());
                query.Append(builder.ToString());
            }

            protected virtual void WhereBuPart(WhereQueryBuilder builder)
            {
                // 部門未指定
                if (Condition.MgrBu.Type == MgrBuConditionType.None && Condition.MgrBu.Id == 0)
                {
                    return;
                }

                // This parenthesis is closed after the switch, keeping the OR alternatives grouped
                // under a single AND.
                builder.AppendQuery(" AND (");

                // 集計部門、部門で指定
                switch (Condition.MgrBu.Type)
                {
                    // 部門集計で指定
                    case MgrBuConditionType.BuGroup:
                        // In PLKmk mode a side matches only when its department is in the list and
                        // its Kmk attribute link number lies outside 100000 to 199999.
                        if (Comp.BuManageMode == BuManageMode.PLKmk)
                        {
                            // 振分けの場合集計部門以下の部門の借方（貸方）中心件数を取得
                            builder.AppendQuery(" (");
                            AppendCollection(builder, Params, "Journal1.BuId", Condition.MgrBu.BuGroup.ExpandIdList, true);
                            builder.AppendQueryFormat("AND Kmk1.KmkAttributeLinkNumber NOT BETWEEN {0} AND {1}) OR (", KmkAttributeFromStr, KmkAttributeToStr);
                            // Journal1 and Journal2 give different column names, so
                            // AppendCollection builds a distinct parameter prefix for each and the
                            // two IN lists do not clash.
                            AppendCollection(builder, Params, "Journal2.BuId", Condition.MgrBu.BuGroup.ExpandIdList, true);
                            builder.AppendQueryFormat("AND Kmk2.KmkAttributeLinkNumber NOT BETWEEN {0} AND {1})", KmkAttributeFromStr, KmkAttributeToStr);
                            // The two range parameters are added once, even though their names
                            // appear twice in the SQL.
                            Params.Add(DatabaseFactory.CreateParameter(KmkAttributeFromStr, DbType.Int32, 100000));
                            Params.Add(DatabaseFactory.CreateParameter(KmkAttributeToStr, DbType.Int32, 199999));
                        }
                        else
                        {
                            // 集計部門以下の部門の借方（貸方）件数を取得
                            AppendCollection(builder, Params, "Journal1.BuId", Condition.MgrBu.BuGroup.ExpandIdList, true);
                            // Without PLKmk, a line matches when either side's department is in
                            // the expanded list.
                            builder.AppendQuery(" OR");
                            AppendCollection(builder, Params, "Journal2.BuId", Condition.MgrBu.BuGroup.ExpandIdList, true);
                        }

                        break;

                    // 集計部門以下を含む指定
                    case MgrBuConditionType.MgrGroup:
                        // Same shape as the BuGroup branch, but using the MgrGroup expansion.
                        if (Comp.BuManageMode == BuManageMode.PLKmk)
                        {
                            // 振分けの場合集計部門以下の部門の借方（貸方）中心件数を取得(区分IDが100000から199999の間のみ抽出)
                            builder.AppendQuery(" (");
                            AppendCollection(builder, Params, "Journal1.BuId", Condition.MgrBu.MgrGroup.ExpandIdList, true);
                            builder.AppendQueryFormat("  AND Kmk1.KmkAttributeLinkNumber NOT BETWEEN {0} AND {1}) ", KmkAttributeFromStr, KmkAttributeToStr);
                            builder.AppendQuery(" OR (");
                            AppendCollection(builder, Params, "Journal2.BuId", Condition.MgrBu.MgrGroup.ExpandIdList, true);
                            builder.AppendQueryFormat("  AND Kmk2.KmkAttributeLinkNumber NOT BETWEEN {0} AND {1}) ", KmkAttributeFromStr, KmkAttributeToStr);
                            Params.Add(DatabaseFactory.CreateParameter(KmkAttributeFromStr, DbType.Int32, 100000));
                            Params.Add(DatabaseFactory.CreateParameter(KmkAttributeToStr, DbType.Int32, 199999));
                        }
                        else
                        {
                            // 集計部門以下の部門の借方（貸方）件数を取得
                            AppendCollection(builder, Params, "Journal1.BuId", Condition.MgrBu.MgrGroup.ExpandIdList, true);
                            builder.AppendQuery(" OR");
                            AppendCollection(builder, Params, "Journal2.BuId", Condition.MgrBu.MgrGroup.ExpandIdList, true);
                        }

                        break;
                    // 部門未指定
                    case MgrBuConditionType.None:
                        // For type None with Id above zero, that Id is matched against MgrId on
                        // either side.
                        if (Condition.MgrBu.Id > 0)
                        {
                            // 集計部門指定
                            builder.AppendQueryFormat("Journal1.MgrId = {0} OR Journal2.MgrId = {0}", MgrIdStr);
                            Params.Add(DatabaseFactory.CreateParameter(MgrIdStr, DbType.Int32, Condition.MgrBu.Id));
                        }
                        break;

                    // 部門振分けで指定
                    case MgrBuConditionType.Bu:
                        if (Comp.BuManageMode == BuManageMode.PLKmk)
                        {
                            // 振分けの場合集計部門以下の部門の借方（貸方）中心件数を取得(区分IDが100000から199999の間のみ抽出)
                            builder.AppendQueryFormat(" ((Journal1.BuId = {0} AND Kmk1.KmkAttributeLinkNumber NOT BETWEEN {1} AND {2}) OR (Journal2.BuId = {0} AND Kmk2.KmkAttributeLinkNumber NOT BETWEEN {1} AND {2}))", BuIdStr, KmkAttributeFromStr, KmkAttributeToStr);
                            Params.Add(DatabaseFactory.CreateParameter(BuIdStr, DbType.Int32, Condition.MgrBu.Id));
                            Params.Add(DatabaseFactory.CreateParameter(KmkAttributeFromStr, DbType.Int32, 100000));
                            Params.Add(DatabaseFactory.CreateParameter(KmkAttributeToStr, DbType.Int32, 199999));
                        }
                        else
                        {
                            builder.AppendQueryFormat("Journal1.BuId = {0} OR Journal2.BuId = {0}", BuIdStr);
                            Params.Add(DatabaseFactory.CreateParameter(BuIdStr, DbType.Int32, Condition.MgrBu.Id));
                        }
                        break;

                    default:
                        // Any other Type value is rejected with TormetoArgumentException.
                        throw new TormetoArgumentException("Type に不正な値が指定されています。");
                }
                builder.AppendQuery(")");
            }

            /// <summary>コレクションの要素をIN内に追加する</summary>
            protected void AppendCollection(WhereQueryBuilder whereQueryBuilder, List<IDbDataParameter> parameters, string columnName, System.Collections.IList values, bool equal)
            {
                StringBuilder sb = new StringBuilder();
                // Dots become underscores so the column name yields a usable parameter name;
                // "Journal1.BuId" gives the prefix "@Journal1_BuId".
                string prefix = "@" + columnName.Replace('.', '_');
                string paramName;
                int idx = 1;

                if (equal)
                {
                    // equal chooses between IN and NOT IN.
                    sb.AppendFormat("({0} IN (", columnName);
                }
                else
                {
                    sb.AppendFormat("({0} NOT IN (", columnName);
                }

                foreach (object value in values)
                {
                    // Null elements are skipped without using up a number, so the names stay
                    // consecutive.
                    if (value == null) { continue; }
                    // Values 5 and 7 produce "(Journal1.BuId IN (@Journal1_BuId_IN_1,
                    // @Journal1_BuId_IN_2))", with one parameter per value.
                    paramName = string.Format("{0}_IN_{1}", prefix, idx++);
                    sb.AppendFormat("{0}, ", paramName);
                    parameters.Add(DatabaseFactory.CreateParameter(paramName, value));
                }

                // Drops the trailing ", " left after the last element.
                sb.Remove(sb.Length - 2, 2);

                sb.Append("))");

                whereQueryBuilder.AppendQuery(sb.ToString());
            }
        }
        #endregion
        #region 仕訳数取得(部門集計超過時)
        /// 集計部門が閾値を超えた場合の仕訳集計用の内部クラス
        private class DAJournalCountOverBuCondition : DAJournalCount
        {
            /// <summary>
            /// Runs the Id-selecting query once per slice of at most MaxConditinBuCount department
            /// Ids and counts distinct journal Ids across all slices. A line can match in more than
            /// one slice when its debit and credit departments fall into different slices.
            /// </summary>
            public override int GetJournalCount(BEAccCondition con, BEComp comp)
            {
                // orgList copies the full expanded list before the condition's list is cleared for
                // slicing, so the original Ids survive.
                List<int> orgList = new List<int>(con.MgrBu.Type == MgrBuConditionType.MgrGroup ? con.MgrBu.MgrGroup.ExpandIdList : con.MgrBu.BuGroup.ExpandIdList);

                // Condition is the same object as con, so the slicing below changes the caller's
                // condition until the list is put back at the end.
                Condition = con;
                Comp = comp;

                Database db = new Database();

                HashSet<int> journalIdSet = new HashSet<int>();

                // With 2500 Ids, the slices start at 0, 1000 and 2000 with sizes 1000, 1000 and
                // 500. The loop stops at i = 3 because 3000 is not below 2500.
                for (int i = 0, count = orgList.Count; i * MaxConditinBuCount < count; i++)
                {
                    if (con.MgrBu.Type == MgrBuConditionType.MgrGroup)
                    {
                        // Clearing first leaves only the current slice in the list that
                        // WhereBuPart reads.
                        Condition.MgrBu.MgrGroup.ExpandIdList.Clear();
                    }
                    else
                    {
                        Condition.MgrBu.BuGroup.ExpandIdList.Clear();
                    }

                    int from = i * MaxConditinBuCount;
                    int fetchCount = MaxConditinBuCount;

                    // The final slice is shortened to the Ids that remain.
                    if (from + fetchCount > count)
                    {
                        fetchCount = count - from;
                    }

                    if (con.MgrBu.Type == MgrBuConditionType.BuGroup)
                    {
                        Condition.MgrBu.BuGroup.ExpandIdList.AddRange(orgList.GetRange(from, fetchCount));
                    }
                    else
                    {
                        Condition.MgrBu.MgrGroup.ExpandIdList.AddRange(orgList.GetRange(from, fetchCount));
                    }

                    //  仕訳件数を取得する
                    using (IDataReader dr = db.ExecuteReader(Query, Params.ToArray()))
                    {
                        // Each row is one matching journal Id. Reading Query above rebuilt the SQL
                        // and parameters for the current slice only.
                        while (dr.Read())
                        {
                            var id = dr.GetInt32(0);
                            // The HashSet ignores an Id already seen in an earlier slice.
                            journalIdSet.Add(id);
                        }
                    }
                }

                // 条件を元に戻しておく
                if (con.MgrBu.Type == MgrBuConditionType.MgrGroup)
                {
                    // Puts the full list back on the condition, as the copy orgList, once all
                    // slices are done.
                    Condition.MgrBu.MgrGroup.ExpandIdList = (orgList);
                }
                else
                {
                    Condition.MgrBu.BuGroup.ExpandIdList = (orgList);
                }

                // The result is the number of distinct journal Ids.
                return journalIdSet.Count;
            }

            protected override void SelectPart(StringBuilder query)
            {
                // Selecting Ids instead of COUNT lets the results of separate slices be merged
                // without double counting.
                query.Append("SELECT Journal1.Id FROM ");
            }
        }
        #endregion
    }
}
