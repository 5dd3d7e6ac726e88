/*
 * Builds and runs the SQL that lists the distinct id combinations a general ledger can be output
 * for: one method covers the ordinary ledger and one covers the cash-flow ledger. When the
 * department id list is longer than a chunk size, a method splits it, calls itself once per chunk
 * and merges the results through a HashSet. Otherwise it assembles a single query. That query is a
 * base SELECT over journal lines, followed by optional UNION ALL branches for tax, counterpart,
 * details, budget or adjustment rows, all wrapped in an outer SELECT DISTINCT. The rows of the one
 * reader are handed one by one to a reader-mapping method that fills the returned list.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Linq;
using System.Text;
using TORMETO.Acc.BusinessEntity;
using TORMETO.BaseFramework;
using TORMETO.BaseFramework.DB;

namespace TORMETO.Acc.DataAccess
{
    /// <summary>
    /// 勘定元帳Data操作クラス
    /// </summary>
    internal partial class DAGeneralLedger : ContextBoundObject
    {
        #region 出力候補一覧データ取得
        /// <summary>
        /// 条件より出力候補一覧データを取得する
        /// </summary>
        /// <param name="type">区分</param>
        /// <param name="beCondition">科目集合</param>
        [MethodExceptionAttribute(ExceptionVerbType.Execute)]
        [TransactionSupport(TransactionMode.Supported)]
        public virtual List<BEOutputCandidate> SelectOutputCandidate(SearchType type,
            BEGeneralLedgerIdListCondition beCondition, MgrBuCondition mgrBuCondition)
        {
            // searchCntCondition is the chunk size for the department split: 1000 when the
            // condition is for budgets and 2000 otherwise.
            int searchCntCondition = 0;
            // Decided once up front; it controls whether the counterpart-account union is added
            // further down.
            bool shouldGetMatchData = this.ShouldGetMatchData(beCondition);

            if (beCondition.IsBudget)
            {
                searchCntCondition = 1000;
            }
            else
            {
                searchCntCondition = 2000;
            }

            // 部門で検索が上限を超えた場合
            if (beCondition.BuIdList != null
                && searchCntCondition < beCondition.BuIdList.Count)
            {
                // 分割して検索
                HashSet<BEOutputCandidate> resultHashSet = null;
                // Reached only when BuIdList holds more ids than searchCntCondition. A list of
                // exactly 2000 ids skips the split. Because the loop always runs at least once,
                // resultHashSet is set before it is returned.
                int startRow = 0;
                // One clone is reused for every chunk, and only its BuIdList is replaced on each
                // pass. Every other search condition in the recursive calls therefore comes from
                // that clone.
                BEGeneralLedgerIdListCondition paramCondition = beCondition.Clone();

                while (startRow < beCondition.BuIdList.Count)
                {
                    List<int> removeBuIdList = null;

                    // Takes the remainder when less than a full chunk is left. With 4500 ids and a
                    // chunk of 2000, the passes call GetRange(0,2000), GetRange(2000,2000) and
                    // GetRange(4000,500).
                    if (startRow + searchCntCondition >= beCondition.BuIdList.Count)
                    {
                        removeBuIdList = beCondition.BuIdList.GetRange(
                            startRow, beCondition.BuIdList.Count - startRow);
                    }
                    else
                    {
                        removeBuIdList = beCondition.BuIdList.GetRange(
                            startRow, searchCntCondition);
                    }

                    paramCondition.BuIdList = removeBuIdList;

                    // The recursive call sees a list no longer than searchCntCondition, so it
                    // skips the split and runs the single query.
                    List<BEOutputCandidate> outputCandidateList =
                        this.SelectOutputCandidate(type, paramCondition, mgrBuCondition);

                    // The first chunk seeds the set using CandidateEqualityComparer. Later chunks
                    // add to the same set, so a candidate found under departments in two chunks is
                    // kept only once.
                    if (startRow == 0)
                    {
                        resultHashSet = new HashSet<BEOutputCandidate>(outputCandidateList, new CandidateEqualityComparer());
                    }
                    else
                    {
                        outputCandidateList.ForEach(delegate(BEOutputCandidate target)
                        {
                            resultHashSet.Add(target);
                        });
                    }

                    // Advances a full chunk even after the last, partial one; that pushes startRow
                    // past Count and ends the loop.
                    startRow += searchCntCondition;
                }

                // A HashSet has no defined enumeration order, so the order of the merged list does
                // not follow the chunk order.
                return resultHashSet.ToList<BEOutputCandidate>();
            }


            // Single-query path: queryBuilder is bound to sb, so its WHERE text lands in the same
            // SQL while it gathers the parameters later passed to ExecuteReader.
            List<BEOutputCandidate> resultList = new List<BEOutputCandidate>();
            Database db = new Database();
            StringBuilder sb = new StringBuilder();
            WhereQueryBuilder queryBuilder = new WhereQueryBuilder(sb);

            // index picks the m_BudgetColumnNameArray entry used by the budget union: 0 for Kmk, 1
            // for Hojo or Cyu, and 2 for any other type.
            int index = 0;

            // Every UNION ALL branch below must yield these ten columns in this order. The outer
            // DISTINCT over JournalTemp then collapses duplicate rows coming from different
            // branches.
            sb.Append(@"SELECT DISTINCT KmkId, HojoId, ShoId, ShikinKmkId, ShikinCyuId, ShikinSyoId, ShomiId, kikinId, SubKikinId, ShikinReplaceClass");
            sb.Append(@" FROM (");
            sb.AppendLine();

            sb.Append("SELECT JD.KmkId AS KmkId");
            // Columns outside the searched level are filled with 0. Kmk keeps the fund, ShomiId
            // and kikin columns; Hojo and Cyu add HojoId and ShikinCyuId; other types add ShoId
            // and ShikinSyoId as well.
            if (type == SearchType.Kmk)
            {
                sb.Append(", 0 AS HojoId, 0 AS ShoId, JS.ShikinKmkId AS ShikinKmkId, 0 AS ShikinCyuId, 0 AS ShikinSyoId, JS.ShomiId AS ShomiId, JS.KikinId AS kikinId, JS.SubKikinId AS SubKikinId, JS.ShikinReplaceClass AS ShikinReplaceClass");
            }
            else if (type == SearchType.Hojo || type == SearchType.Cyu)
            {
                index = 1;
                sb.Append(", JD.HojoId AS HojoId, 0 AS ShoId, JS.ShikinKmkId AS ShikinKmkId, JS.ShikinCyuId AS ShikinCyuId, 0 AS ShikinSyoId, 0 AS ShomiId, 0 AS kikinId, 0 AS SubKikinId, JS.ShikinReplaceClass AS ShikinReplaceClass");
            }
            else
            {
                index = 2;
                sb.Append(", JD.HojoId AS HojoId, JD.ShoId AS ShoId, JS.ShikinKmkId AS ShikinKmkId, JS.ShikinCyuId AS ShikinCyuId, JS.ShikinShoId AS ShikinSyoId, 0 AS ShomiId, 0 AS kikinId, 0 AS SubKikinId, JS.ShikinReplaceClass AS ShikinReplaceClass");
            }
            // Left joins keep journal lines that have no remark or fund row, and the JS columns of
            // those lines come back null.
            sb.Append(" FROM JournalData AS JD LEFT OUTER JOIN JournalRem AS JR ON (JD.HeaderId = JR.HeaderId AND JD.LineNumber = JR.LineNumber)");
            sb.Append(" LEFT OUTER JOIN JournalShikin AS JS ON (JD.HeaderId = JS.HeaderId) AND (JD.LineNumber = JS.LineNumber AND JD.DrCrMode = JS.DrCrMode)");

            // 引数が空でなければ
            if (beCondition != null)
            {
                // The base conditions come from the shared id-list helper; the trailing AND joins
                // them to the null check that follows.
                this.AppendWherePhraseSelectIdList(queryBuilder, beCondition, false, FindKmkType.Normal, true);
                queryBuilder.AppendQuery(" AND ");
            }

            // A row is kept when at least one of the two columns that GetColumnName gives for this
            // type is not null.
            queryBuilder.AppendQueryFormat("({0} IS NOT NULL OR {1} IS NOT NULL )", GetColumnName(type, 0), GetColumnName(type, 1));

            // The tax union is skipped for Hojo and when IsInTax is set. Its builder writes into
            // sbTax, so its WHERE clause belongs to the tax SELECT alone.
            if (!beCondition.IsInTax && type != SearchType.Hojo)
            {
                StringBuilder sbTax = new StringBuilder();
                WhereQueryBuilder queryBuilderTax = new WhereQueryBuilder(sbTax);

                // UNION句を作成
                if (type == SearchType.Kmk)
                {
                    // Tax branch columns are positional and take their names from the first
                    // SELECT. For Kmk the tax account id fills KmkId, while Cyu and Sho leave
                    // KmkId as 0 and carry only the tax fund ids.
                    sbTax.Append(@"UNION ALL SELECT DISTINCT JD.TaxKmkId, 0, 0, JS.TaxShikinKmkId, 0, 0, 0, 0, 0, JS.ShikinReplaceClass AS ShikinReplaceClass FROM JournalData AS JD ");
                }
                else if (type == SearchType.Cyu)
                {
                    sbTax.Append(@"UNION ALL SELECT DISTINCT 0, 0, 0, JS.TaxShikinKmkId, JS.TaxShikinCyuId, 0, 0, 0, 0, JS.ShikinReplaceClass AS ShikinReplaceClass FROM JournalData AS JD ");
                }
                else if (type == SearchType.Sho)
                {
                    sbTax.Append(@"UNION ALL SELECT DISTINCT 0, 0, 0, JS.TaxShikinKmkId, JS.TaxShikinCyuId, JS.TaxShikinShoId, 0, 0, 0, JS.ShikinReplaceClass AS ShikinReplaceClass FROM JournalData AS JD ");
                }

                sbTax.Append(@"LEFT OUTER JOIN JournalRem AS JR ON (JD.HeaderId = JR.HeaderId AND JD.LineNumber = JR.LineNumber) ");
                sbTax.Append(@"LEFT OUTER JOIN JournalShikin AS JS ON (JD.HeaderId = JS.HeaderId AND JD.LineNumber = JS.LineNumber AND JD.DrCrMode = JS.DrCrMode) ");

                // 全部消費税以外の場合、不要データを除去する
                if (type == SearchType.Kmk)
                {
                    // For Kmk the WHERE keyword is written out literally, while Cyu and Sho go
                    // through AppendNull on their tax fund column.
                    queryBuilderTax.AppendQuery("WHERE (JD.TaxKmkId IS NOT NULL OR JS.TaxShikinKmkId IS NOT NULL)");
                }
                else if (type == SearchType.Cyu)
                {
                    queryBuilderTax.AppendNull("JS.TaxShikinCyuId", false);
                }
                else if (type == SearchType.Sho)
                {
                    queryBuilderTax.AppendNull("JS.TaxShikinShoId", false);
                }

                // Applies the same id-list call as the base SELECT, so the tax rows are filtered
                // by the same conditions.
                if (beCondition != null)
                {
                    AppendWherePhraseSelectIdList(queryBuilderTax, beCondition, false, FindKmkType.Normal, true);
                }

                // Appended after the WHERE of the base SELECT, so the tax branch starts its own
                // SELECT on a new line.
                sb.AppendLine();
                sb.Append(sbTax);
            }

            // Counterpart-account union: reads the Match columns of each journal line and joins
            // only JournalRem, so every fund column is 0.
            if (shouldGetMatchData)
            {
                //相手科目検索用データを作成
                StringBuilder sbMatch = new StringBuilder();
                WhereQueryBuilder queryBuilderMatch = new WhereQueryBuilder(sbMatch);

                // UNION句を作成
                sbMatch.Append(@" UNION ALL SELECT JD.MatchKmkId AS KmkId");
                if (type == SearchType.Kmk)
                {
                    // ShikinReplaceClass is written as CAST(0 as smallint) rather than a bare 0,
                    // giving this branch's literal an explicit smallint type for the union.
                    sbMatch.Append(", 0 AS HojoId, 0 AS ShoId, 0 AS ShikinKmkId, 0 AS ShikinCyuId, 0 AS ShikinSyoId, 0 AS ShomiId, 0 AS kikinId, 0 AS SubKikinId, CAST(0 as smallint) AS ShikinReplaceClass");
                }
                else if (type == SearchType.Hojo || type == SearchType.Cyu)
                {
                    sbMatch.Append(", JD.MatchHojoId AS HojoId, 0 AS ShoId, 0 AS ShikinKmkId, 0 AS ShikinCyuId, 0 AS ShikinSyoId, 0 AS ShomiId, 0 AS kikinId, 0 AS SubKikinId, CAST(0 as smallint) AS ShikinReplaceClass");
                }
                else
                {
                    sbMatch.Append(", JD.MatchHojoId AS HojoId, JD.MatchShoId AS ShoId, 0 AS ShikinKmkId, 0 AS ShikinCyuId, 0 AS ShikinSyoId, 0 AS ShomiId, 0 AS kikinId, 0 AS SubKikinId, CAST(0 as smallint) AS ShikinReplaceClass");
                }
                sbMatch.Append(@" FROM JournalData AS JD LEFT OUTER JOIN JournalRem AS JR ON (JD.HeaderId = JR.HeaderId AND JD.LineNumber = JR.LineNumber)");

                // 引数が空でなければ
                if (beCondition != null)
                {
                    this.AppendWherePhraseSelectIdList(queryBuilderMatch, beCondition, false, FindKmkType.Normal, false);
                }

                queryBuilderMatch.AppendNull("JD.MatchKmkId", false);
                queryBuilderMatch.AppendNull("JD.MatchTaxClassId", false);

                sb.AppendLine();
                sb.Append(sbMatch);
                // ExecuteReader receives only queryBuilder.Parameters, so the conditions of the
                // counterpart branch are carried over through this merge.
                this.MergeWhereQuery(queryBuilder, queryBuilderMatch);
            }

            // 詳細集合検索条件が有りかつ、相手科目集合検索条件が有りの場合
            if (beCondition.UsedDetails
                && beCondition.IsSpecifiedMatchKmk)
            {
                //詳細・相手科目検索用データを作成

                StringBuilder sbDetails = new StringBuilder();
                // Details branch: runs only when the details condition and a counterpart account
                // are both specified. The {0} placeholder in sbDetails is filled later with the
                // subquery from CreateDetailsSubQuery.
                WhereQueryBuilder queryBuilderDetails = new WhereQueryBuilder(sbDetails);

                // UNION句を作成
                sbDetails.Append(" UNION ALL SELECT DISTINCT JD.KmkId AS KmkId");
                if (type == SearchType.Kmk)
                {
                    sbDetails.Append(", 0 AS HojoId, 0 AS ShoId, JS.ShikinKmkId AS ShikinKmkId, 0 AS ShikinCyuId, 0 AS ShikinSyoId, JS.ShomiId AS ShomiId, JS.KikinId AS kikinId, JS.SubKikinId AS SubKikinId, JS.ShikinReplaceClass AS ShikinReplaceClass");
                }
                else if (type == SearchType.Hojo || type == SearchType.Cyu)
                {
                    // Sets index to the same value the base SELECT already gave it for this type.
                    index = 1;
                    sbDetails.Append(", JD.HojoId AS HojoId, 0 AS ShoId, JS.ShikinKmkId AS ShikinKmkId, JS.ShikinCyuId AS ShikinCyuId, 0 AS ShikinSyoId, 0 AS ShomiId, 0 AS kikinId, 0 AS SubKikinId, JS.ShikinReplaceClass AS ShikinReplaceClass");
                }
                else
                {
                    index = 2;
                    sbDetails.Append(", JD.HojoId AS HojoId, JD.ShoId AS ShoId, JS.ShikinKmkId AS ShikinKmkId, JS.ShikinCyuId AS ShikinCyuId, JS.ShikinShoId AS ShikinSyoId, 0 AS ShomiId, 0 AS kikinId, 0 AS SubKikinId, JS.ShikinReplaceClass AS ShikinReplaceClass");
                }
                sbDetails.Append(" FROM ({0}) AS JMD");
                // Joining JMD to JournalData on the same HeaderId and DrCrMatchNumber but a
                // different DrCrMode selects the lines on the opposite side of each matched line.
                // Those opposite lines supply the ids.
                sbDetails.Append(" LEFT OUTER JOIN JournalData AS JD ON (JMD.HeaderId = JD.HeaderId AND JMD.DrCrMatchNumber = JD.DrCrMatchNumber AND JMD.DrCrMode <> JD.DrCrMode)");
                sbDetails.Append(" LEFT OUTER JOIN JournalRem AS JR ON (JD.HeaderId = JR.HeaderId AND JD.LineNumber = JR.LineNumber)");
                sbDetails.Append(" LEFT OUTER JOIN JournalShikin AS JS ON (JD.HeaderId = JS.HeaderId) AND (JD.LineNumber = JS.LineNumber AND JD.DrCrMode = JS.DrCrMode)");
                this.AppendWherePhraseSelectIdListForDetails(queryBuilderDetails, beCondition, FindKmkType.Normal, false);
                // As in the base SELECT, one of the two type columns must be non-null.
                queryBuilderDetails.AppendSubQueryFormat("({0} IS NOT NULL OR {1} IS NOT NULL)", GetColumnName(type, 0), GetColumnName(type, 1));

                sb.AppendLine();
                // The subquery is built only after all conditions are on queryBuilderDetails.
                // sbDetails then goes through AppendFormat, so any other brace in its text would
                // be read as a format item.
                string subQuery = this.CreateDetailsSubQuery(queryBuilderDetails, beCondition);
                sb.AppendFormat(sbDetails.ToString(), subQuery);
                // Merged here because queryBuilderDetails is replaced by a new builder for the tax
                // details branch below.
                this.MergeWhereQuery(queryBuilder, queryBuilderDetails);

                // Tax variant of the details branch. It follows the same Hojo and IsInTax rule as
                // the base tax union and reads tax ids from the opposite-side lines.
                if (!beCondition.IsInTax && type != SearchType.Hojo)
                {
                    sbDetails = new StringBuilder();
                    queryBuilderDetails = new WhereQueryBuilder(sbDetails);
                    if (type == SearchType.Kmk)
                    {
                        sbDetails.Append(" UNION ALL SELECT DISTINCT JD.TaxKmkId, 0, 0, JS.TaxShikinKmkId, 0, 0, 0, 0, 0, JS.ShikinReplaceClass AS ShikinReplaceClass");
                    }
                    else if (type == SearchType.Cyu)
                    {
                        sbDetails.Append(" UNION ALL SELECT DISTINCT 0, 0, 0, JS.TaxShikinKmkId, JS.TaxShikinCyuId, 0, 0, 0, 0, JS.ShikinReplaceClass AS ShikinReplaceClass");
                    }
                    else if (type == SearchType.Sho)
                    {
                        sbDetails.Append(" UNION ALL SELECT DISTINCT 0, 0, 0, JS.TaxShikinKmkId, JS.TaxShikinCyuId, JS.TaxShikinShoId, 0, 0, 0, JS.ShikinReplaceClass AS ShikinReplaceClass");
                    }
                    sbDetails.Append(" FROM ({0}) AS JMD");
                    sbDetails.Append(" LEFT OUTER JOIN JournalData AS JD ON (JMD.HeaderId = JD.HeaderId AND JMD.DrCrMatchNumber = JD.DrCrMatchNumber AND JMD.DrCrMode <> JD.DrCrMode)");
                    sbDetails.Append(" LEFT OUTER JOIN JournalRem AS JR ON (JD.HeaderId = JR.HeaderId AND JD.LineNumber = JR.LineNumber) ");
                    sbDetails.Append(" LEFT OUTER JOIN JournalShikin AS JS ON (JD.HeaderId = JS.HeaderId AND JD.LineNumber = JS.LineNumber AND JD.DrCrMode = JS.DrCrMode) ");

                    // 全部消費税以外の場合、不要データを除去する
                    if (type == SearchType.Kmk)
                    {
                        queryBuilderDetails.AppendQuery("WHERE (JD.TaxKmkId IS NOT NULL OR JS.TaxShikinKmkId IS NOT NULL)");
                    }
                    else if (type == SearchType.Cyu)
                    {
                        queryBuilderDetails.AppendNull("JS.TaxShikinCyuId", false);
                    }
                    else if (type == SearchType.Sho)
                    {
                        queryBuilderDetails.AppendNull("JS.TaxShikinShoId", false);
                    }
                    this.AppendWherePhraseSelectIdListForDetails(queryBuilderDetails, beCondition, FindKmkType.Normal, false);

                    sb.AppendLine();
                    subQuery = this.CreateDetailsSubQuery(queryBuilderDetails, beCondition);
                    sb.AppendFormat(sbDetails.ToString(), subQuery);
                    this.MergeWhereQuery(queryBuilder, queryBuilderDetails);
                }
            }

            // 予算が有る場合
            if (beCondition.IsBudget)
            {
                // Budget union: takes BudgetData rows with BudgetDataType 0 joined to their
                // header, and the inner join drops data rows that have no header. BD.CyuId is
                // placed in the HojoId column.
                StringBuilder sbMatch = new StringBuilder();
                WhereQueryBuilder queryBuilderMatch = new WhereQueryBuilder(sbMatch);

                // UNION句を作成
                if (type == SearchType.Kmk)
                {
                    sbMatch.Append(" UNION ALL SELECT BD.KmkId AS KmkId, 0 AS HojoId, 0 AS ShoId, 0 AS ShikinKmkId, 0 AS ShikinCyuId, 0 AS ShikinSyoId, 0 AS ShomiId, 0 AS kikinId, 0 AS SubKikinId, CAST(0 as smallint) AS ShikinReplaceClass From BudgetHeader AS BH INNER JOIN BudgetData AS BD ON BH.Id = BD.BudgetHeaderId AND BD.BudgetDataType = 0");
                }
                else if (type == SearchType.Hojo || type == SearchType.Cyu)
                {
                    sbMatch.Append(" UNION ALL SELECT BD.KmkId AS KmkId, BD.CyuId AS HojoId, 0 AS ShoId, 0 AS ShikinKmkId, 0 AS ShikinCyuId, 0 AS ShikinSyoId, 0 AS ShomiId, 0 AS kikinId, 0 AS SubKikinId, CAST(0 as smallint) AS ShikinReplaceClass From BudgetHeader AS BH INNER JOIN BudgetData AS BD ON BH.Id = BD.BudgetHeaderId AND BD.BudgetDataType = 0");
                }
                else
                {
                    sbMatch.Append(" UNION ALL SELECT BD.KmkId AS KmkId, BD.CyuId AS HojoId, BD.ShoId AS ShoId, 0 AS ShikinKmkId, 0 AS ShikinCyuId, 0 AS ShikinSyoId, 0 AS ShomiId, 0 AS kikinId, 0 AS SubKikinId, CAST(0 as smallint) AS ShikinReplaceClass From BudgetHeader AS BH INNER JOIN BudgetData AS BD ON BH.Id = BD.BudgetHeaderId AND BD.BudgetDataType = 0");
                }

                // 引数が空でなければ
                if (beCondition != null)
                {
                    this.AppendWherePhraseSelectBudgetIdList(queryBuilderMatch, beCondition, false);
                }

                // index chooses the budget column checked here. For example, a Sho search has
                // index 2 and uses m_BudgetColumnNameArray[2].
                queryBuilderMatch.AppendNull(m_BudgetColumnNameArray[index], false);

                sb.AppendLine();
                sb.Append(sbMatch);
                this.MergeWhereQuery(queryBuilder, queryBuilderMatch);
            }

            // Closes the derived table that was opened right after the outer SELECT DISTINCT.
            sb.AppendLine();
            sb.Append(") AS JournalTemp");

            // The whole union runs as one command. mgrBuCondition is used only by the row mapper,
            // which is given resultList to fill.
            using (IDataReader reader = db.ExecuteReader(sb.ToString(), queryBuilder.Parameters.ToArray(), CommandBehavior.Default))
            {
                while (reader.Read())
                {
                    this.SetGeneralLedgeOutputCandidateIdFromReader(reader, resultList, mgrBuCondition, type);
                }
            }

            return resultList;
        }

        /// <summary>
        /// カラム名を返す
        /// </summary>
        /// <param name="type">区分</param>
        /// <param name="index">インデックス</param>
        /// <returns>カラム名</returns>
        private string GetColumnName(SearchType type, int index)
        {
            // Hojo and Cyu share m_HojoColumnNameArray, and callers in this class pass index 0 or
            // 1. Any other type returns string.Empty.
            switch (type)
            {
                case SearchType.Kmk:
                    return m_KmkColumnNameArray[index];
                case SearchType.Hojo:
                    return m_HojoColumnNameArray[index];
                case SearchType.Cyu:
                    return m_HojoColumnNameArray[index];
                case SearchType.Sho:
                    return m_ShoColumnNameArray[index];
            }

            return string.Empty;
        }
        #endregion

        #region CF出力候補一覧データ取得
        /// <summary>
        /// CF出力対象データ取得する
        /// </summary>
        /// <param name="type">区分</param>
        /// <param name="beCondition">科目集合</param>
        /// <param name="isZenZan">前期調整か否かのフラグ false:通常 true:前期調整用</param>
        [MethodExceptionAttribute(ExceptionVerbType.Execute)]
        [TransactionSupport(TransactionMode.Supported)]
        public virtual List<BEOutputCandidate> SelectCFOutputCandidate(SearchType type,
            BEGeneralLedgerIdListCondition beCondition, MgrBuCondition mgrBuCondition, bool isZenZan)
        {
            // 部門で検索が2000を超えた場合
            if (beCondition.BuIdList != null
                && 2000 < beCondition.BuIdList.Count)
            {
                // 分割して検索
                HashSet<BEOutputCandidate> resultHashSet = null;
                // Same chunked search as SelectOutputCandidate, but with a fixed chunk of 2000 and
                // isZenZan passed through. For example, 2001 ids run as two queries holding 2000
                // ids and 1 id.
                int startRow = 0;
                BEGeneralLedgerIdListCondition paramCondition = beCondition.Clone();

                while (startRow < beCondition.BuIdList.Count)
                {
                    List<int> removeBuIdList = null;

                    if (startRow + 2000 >= beCondition.BuIdList.Count)
                    {
                        removeBuIdList = beCondition.BuIdList.GetRange(
                            startRow, beCondition.BuIdList.Count - startRow);
                    }
                    else
                    {
                        removeBuIdList = beCondition.BuIdList.GetRange(
                            startRow, 2000);
                    }

                    paramCondition.BuIdList = removeBuIdList;

                    List<BEOutputCandidate> outputCandidateList =
                        this.SelectCFOutputCandidate(type, paramCondition, mgrBuCondition, isZenZan);

                    // As above, the first chunk seeds the set and later chunks add to it, so
                    // duplicates across chunks are kept once.
                    if (startRow == 0)
                    {
                        resultHashSet = new HashSet<BEOutputCandidate>(outputCandidateList, new CandidateEqualityComparer());
                    }
                    else
                    {
                        outputCandidateList.ForEach(delegate(BEOutputCandidate target)
                        {
                            resultHashSet.Add(target);
                        });
                    }

                    startRow += 2000;
                }

                // Order follows the HashSet, not the chunk order.
                return resultHashSet.ToList<BEOutputCandidate>();
            }

            List<BEOutputCandidate> resultList = new List<BEOutputCandidate>();
            Database db = new Database();
            StringBuilder sb = new StringBuilder();
            WhereQueryBuilder queryBuilder = new WhereQueryBuilder(sb);

            int index = 0;
            // neighborColumnNameList holds the column expressions for this CFCalcType. Entries 0
            // to 2 fill KmkId, CyuId and ShoId, entries 3 to 5 fill the matching Adjustment
            // columns, and entries 6 to 8 feed the tax union, so the list needs at least nine
            // entries.
            List<string> neighborColumnNameList = this.m_CfNeighborColumnNameDict[beCondition.CFCalcType];

            sb.Append("SELECT DISTINCT KmkId, CyuId, ShoId, AdjustmentKmkId, AdjustmentCyuId, AdjustmentShoId");
            sb.Append(@" FROM (");
            sb.AppendLine();

            sb.AppendFormat("SELECT {0} AS KmkId", neighborColumnNameList[0]);
            // index is 0 for Kmk, 1 for Cyu and 2 for anything else. Hojo is included in the last
            // group, so it gets the same three-level columns as Sho.
            if (type == SearchType.Kmk)
            {
                index = 0;
                sb.Append(", 0 AS CyuId, 0 AS ShoId,");
                sb.AppendFormat(" {0} AS AdjustmentKmkId, 0 AS AdjustmentCyuId, 0 AS AdjustmentShoId", neighborColumnNameList[3]);
            }
            else if (type == SearchType.Cyu)
            {
                index = 1;
                sb.AppendFormat(", {0} AS CyuId, 0 AS ShoId,", neighborColumnNameList[1]);
                sb.AppendFormat(" {0} AS AdjustmentKmkId, {1} AS AdjustmentCyuId, 0 AS AdjustmentShoId", neighborColumnNameList[3], neighborColumnNameList[4]);
            }
            else
            {
                index = 2;
                sb.AppendFormat(", {0} AS CyuId, {1} AS ShoId,", neighborColumnNameList[1], neighborColumnNameList[2]);
                sb.AppendFormat(" {0} AS AdjustmentKmkId, {1} AS AdjustmentCyuId, {2} AS AdjustmentShoId", neighborColumnNameList[3], neighborColumnNameList[4], neighborColumnNameList[5]);
            }

            sb.Append(" FROM JournalData AS JD LEFT OUTER JOIN JournalRem AS JR ON (JD.HeaderId = JR.HeaderId AND JD.LineNumber = JR.LineNumber)");
            sb.Append(" LEFT OUTER JOIN JournalShikin AS JS ON (JD.HeaderId = JS.HeaderId) AND (JD.LineNumber = JS.LineNumber AND JD.DrCrMode = JS.DrCrMode)");

            // 引数が空でなければ
            if (beCondition != null)
            {
                this.AppendWherePhraseSelectCFIdList(queryBuilder, beCondition, false, isZenZan);
            }

            // InDirect filters only on the main column at index. Other calc types keep a row when
            // either the main column or its adjustment column at index + 3 is not null; for
            // example, Cyu checks entries 1 and 4.
            if (beCondition.CFCalcType == CFCalcType.InDirect)
            {
                queryBuilder.AppendNull(neighborColumnNameList[index], false);
            }
            // 全仕訳に参照科目とジャンプ先が紐つく場合
            else
            {
                queryBuilder.AppendSubQuery(string.Format("({0} IS NOT NULL OR {1} IS NOT NULL )", neighborColumnNameList[index], neighborColumnNameList[index + 3]));
            }

            // Here only IsInTax decides whether the tax union is added. Unlike the ordinary
            // search, Hojo is not excluded and falls into the else branch together with Sho.
            if (!beCondition.IsInTax)
            {
                StringBuilder sbTax = new StringBuilder();
                WhereQueryBuilder queryBuilderTax = new WhereQueryBuilder(sbTax);

                // UNION句を作成
                if (type == SearchType.Kmk)
                {
                    sbTax.AppendFormat(@"UNION ALL SELECT DISTINCT {0}, 0, 0, 0, 0, 0 FROM JournalData AS JD ", neighborColumnNameList[6]);
                }
                else if (type == SearchType.Cyu)
                {
                    sbTax.AppendFormat(@"UNION ALL SELECT DISTINCT {0}, {1}, 0, 0, 0, 0 FROM JournalData AS JD ", neighborColumnNameList[6], neighborColumnNameList[7]);
                }
                else
                {
                    sbTax.AppendFormat(@"UNION ALL SELECT DISTINCT {0}, {1}, {2}, 0, 0, 0 FROM JournalData AS JD ", neighborColumnNameList[6], neighborColumnNameList[7], neighborColumnNameList[8]);
                }

                sbTax.Append(@"LEFT OUTER JOIN JournalRem AS JR ON (JD.HeaderId = JR.HeaderId AND JD.LineNumber = JR.LineNumber) ");
                sbTax.Append(@"LEFT OUTER JOIN JournalShikin AS JS ON (JD.HeaderId = JS.HeaderId AND JD.LineNumber = JS.LineNumber AND JD.DrCrMode = JS.DrCrMode) ");

                // 全部消費税以外の場合、不要データを除去する
                if (type == SearchType.Kmk)
                {
                    // For Kmk the WHERE keyword is written out literally. Cyu and all other types
                    // filter through AppendNull on entry 7 or 8.
                    queryBuilderTax.AppendQueryFormat("WHERE ({0} IS NOT NULL)",
                        neighborColumnNameList[6]);
                }
                else if (type == SearchType.Cyu)
                {
                    queryBuilderTax.AppendNull(neighborColumnNameList[7], false);
                }
                else
                {
                    queryBuilderTax.AppendNull(neighborColumnNameList[8], false);
                }

                if (beCondition != null)
                {
                    this.AppendWherePhraseSelectCFIdList(queryBuilderTax, beCondition, false, isZenZan);
                }

                sb.AppendLine();
                sb.Append(sbTax);
            }

            //CF調整仕訳検索用データを作成
            StringBuilder sbMatch = new StringBuilder();
            WhereQueryBuilder queryBuilderMatch = new WhereQueryBuilder(sbMatch);

            // UNION句を作成
            if (type == SearchType.Kmk)
            {
                sbMatch.Append(" UNION ALL SELECT DISTINCT  JD.KmkId AS KmkId, 0 AS CyuId, 0 AS ShoId");
            }
            else if (type == SearchType.Cyu)
            {
                sbMatch.Append(" UNION ALL SELECT DISTINCT JD.KmkId AS KmkId, JD.HojoId AS CyuId, 0 AS ShoId");
            }
            else
            {
                sbMatch.Append(" UNION ALL SELECT DISTINCT JD.KmkId AS KmkId, JD.HojoId AS CyuId, JD.ShoId AS ShoId");
            }

            sbMatch.Append(", 0 AS AdjustmentKmkId, 0 AS AdjustmentCyuId, 0 AS AdjustmentShoId FROM CashFlowAdjustedJournalData AS JD LEFT OUTER JOIN CashFlowAdjustedJournalRem AS JR ON (JD.HeaderId = JR.HeaderId AND JD.LineNumber = JR.LineNumber)");

            // 引数が空でなければ
            if (beCondition != null)
            {
                this.AppendWherePhraseSelectCFAdjustedJournalDataIdList(queryBuilderMatch, beCondition, false, isZenZan);
            }

            // index selects the m_ColumnNameArray entry that is checked on the adjusted journal
            // rows.
            queryBuilderMatch.AppendNull(m_ColumnNameArray[index], false);

            sb.AppendLine();
            sb.Append(sbMatch);
            // Merged so that the conditions of the adjustment branch reach the single parameter
            // array passed to ExecuteReader.
            this.MergeWhereQuery(queryBuilder, queryBuilderMatch);

            sb.AppendLine();
            sb.Append(") AS JournalTemp");

            // By this point the outer DISTINCT has already collapsed identical six-column rows
            // across branches. Each remaining row goes to
            // SetGeneralLedgeCFOutputCandidateIdFromReader together with resultList.
            using (IDataReader reader = db.ExecuteReader(sb.ToString(), queryBuilder.Parameters.ToArray(), CommandBehavior.Default))
            {
                while (reader.Read())
                {
                    this.SetGeneralLedgeCFOutputCandidateIdFromReader(reader, resultList, mgrBuCondition, type);
                }
            }

            return resultList;
        }

        #endregion
    }
}
