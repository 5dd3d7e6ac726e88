/*
 * Collects the distinct ids referenced by journal, budget, tax, match and detail data for a
 * general-ledger search condition, by building SQL text and running it through
 * Database.ExecuteReader with the parameters gathered by a WhereQueryBuilder wrapped around that
 * text. In the two Core methods, every query of one call adds its ids to a single HashSet, so an
 * id found by several queries appears once. SelectNeighborTransferIdList does the transfer lookup
 * and splits a BuIdList of more than 2000 ids into batches. The two reader helpers turn one result
 * row into BEOutputCandidate entries for the chosen search type, skipping duplicates.
 */
#region using

using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Text;

using TORMETO.BaseFramework;
using TORMETO.BaseFramework.DB;

using TORMETO.Acc.BusinessEntity;

#endregion

namespace TORMETO.Acc.DataAccess
{
    internal partial class DAGeneralLedger : ContextBoundObject
    {
        #region private methods

        #region SelectNeighborIdListCore

        /// <summary>
        /// Returns each positive id found for searchType across up to six queries: journal lines;
        /// budget data when IsBudget is set; tax ids unless IsInTax is set or the type is Hojo;
        /// match data when ShouldGetMatchData allows it; and detail-based journal and tax queries
        /// when both UsedDetails and IsSpecifiedMatchKmk are set. The result order follows HashSet
        /// enumeration and is not sorted.
        /// </summary>
        List<int> SelectNeighborIdListCore(SearchType searchType, BEGeneralLedgerIdListCondition beCondition)
        {
            // Extra columns follow the main id column, so every journal row has the same
            // six-column layout. Types without fund or related-account columns pad with constants:
            // Hojo, for example, selects a fixed replace class of 1 and four zeros.
            StringBuilder applyColumns = new StringBuilder();
            // Position used in m_ColumnNameArray, m_BudgetColumnNameArray and
            // m_MatchColumnNameArray: 0 for Kmk, 1 for Hojo and Cyu, 2 for Sho. Any other search
            // type keeps 0 and adds no extra columns.
            int index = 0;

            if (searchType == SearchType.Kmk)
            {
                applyColumns.Append(", JS.ShikinReplaceClass, JS.ShikinKmkId, JS.ShomiId, JS.KikinId, JS.SubKikinId");
            }
            else if (searchType == SearchType.Hojo)
            {
                applyColumns.Append(", CAST(1 as smallint), 0, 0, 0, 0");
                index = 1;
            }
            else if (searchType == SearchType.Cyu)
            {
                applyColumns.Append(", JS.ShikinReplaceClass, JS.ShikinCyuId, 0, 0, 0");
                index = 1;
            }
            else if (searchType == SearchType.Sho)
            {
                applyColumns.Append(", JS.ShikinReplaceClass, JS.ShikinShoId, 0, 0, 0");
                index = 2;
            }

            Database db = new Database();
            StringBuilder query = new StringBuilder();
            WhereQueryBuilder builder = new WhereQueryBuilder(query);

            // Shared by every query below, so duplicate ids across queries collapse here.
            HashSet<int> list = new HashSet<int>();

            // 伝票

            query.AppendFormat("SELECT DISTINCT {0}{1} FROM JournalData AS JD ",
                m_ColumnNameArray[index],
                applyColumns.ToString()
            );

            // && binds tighter than ||, so this reads as (UsedDetails && IsRemEmpty), or a Rem1 or
            // Rem2 value, or a non-empty label setting, or IsInTranType. When it is true, every
            // journal query below joins JournalRem as JR.
            bool isUsedRemTables = beCondition.UsedDetails && beCondition.IsRemEmpty || !string.IsNullOrEmpty(beCondition.Rem1) || !string.IsNullOrEmpty(beCondition.Rem2) ||
                beCondition.LabelSetting != null && !beCondition.LabelSetting.IsEmpty ||
                beCondition.IsInTranType;

            // The left join keeps journal lines that have no JournalShikin row on the same
            // HeaderId, LineNumber and DrCrMode.
            query.Append("LEFT OUTER JOIN JournalShikin AS JS ON (JD.HeaderId = JS.HeaderId) AND (JD.LineNumber = JS.LineNumber AND JD.DrCrMode = JS.DrCrMode) ");

            if (isUsedRemTables)
            {
                query.Append("LEFT OUTER JOIN JournalRem AS JR ON (JD.HeaderId = JR.HeaderId AND JD.LineNumber = JR.LineNumber) ");
            }
            // Hojo and Cyu both reach the Hojo table through JD.HojoId, while Sho reaches it
            // through JD.ShoId, so later conditions can always use the one alias Hojo.
            if (searchType == SearchType.Hojo || searchType == SearchType.Cyu)
            {
                query.Append("LEFT OUTER JOIN Hojo AS Hojo ON (JD.HojoId = Hojo.Id) ");
            }
            if (searchType == SearchType.Sho)
            {
                query.Append("LEFT OUTER JOIN Hojo AS Hojo ON (JD.ShoId = Hojo.Id) ");
            }

            if (beCondition != null)
            {
                // The last argument is true here and in the first tax query, but false in the
                // match query below.
                AppendWherePhraseSelectIdList(builder, beCondition, false, FindKmkType.Normal, true);   // 削除日付を無視して集計用の科目等(Id2以上)を取得します
            }
            // Keeps only rows where at least one of the two columns named by GetColumnName for
            // this type is set. The text starts with AND, so it is appended after the conditions
            // above.
            builder.AppendQueryFormat("AND ({0} IS NOT NULL OR {1} IS NOT NULL )", GetColumnName(searchType, 0), GetColumnName(searchType, 1));

            using (IDataReader reader = db.ExecuteReader(query.ToString(), builder.Parameters.ToArray()))
            {
                while (reader.Read())
                {
                    SetGeneralLedgerNeighborIdFromReader(reader, list);
                }
            }

            // 予算
            if (beCondition.IsBudget)
            {
                // Each query starts with a new StringBuilder and builder, so no conditions or
                // parameters carry over from the previous query.
                query = new StringBuilder();
                builder = new WhereQueryBuilder(query);

                // Budget rows have no fund columns, so a constant replace class of 1 and four
                // zeros pad the row to the six-column shape of the journal query before it goes to
                // the same reader helper.
                query.AppendFormat("SELECT DISTINCT {0}, CAST(1 as smallint), 0, 0, 0, 0 FROM BudgetData AS BD LEFT OUTER JOIN BudgetHeader AS BH ON BH.Id = BD.BudgetHeaderId", m_BudgetColumnNameArray[index]);

                if (beCondition != null)
                {
                    AppendWherePhraseSelectBudgetIdList(builder, beCondition, false);
                }
                builder.AppendNull(m_BudgetColumnNameArray[index], false);

                using (IDataReader reader = db.ExecuteReader(query.ToString(), builder.Parameters.ToArray()))
                {
                    while (reader.Read())
                    {
                        SetGeneralLedgerNeighborIdFromReader(reader, list);
                    }
                }
            }

            // 伝票(消費税)
            if (!beCondition.IsInTax && searchType != SearchType.Hojo)
            {
                // Each row of this query is a tax id, a fund tax id and a replace class. Cyu and
                // Sho select a constant 0 as the tax id, so for them only the fund tax id can be
                // added.
                query = new StringBuilder();
                builder = new WhereQueryBuilder(query);

                if (searchType == SearchType.Kmk)
                {
                    query.Append("SELECT DISTINCT JD.TaxKmkId, JS.TaxShikinKmkId, JS.ShikinReplaceClass FROM JournalData AS JD ");
                }
                else if (searchType == SearchType.Cyu)
                {
                    query.Append("SELECT DISTINCT 0, JS.TaxShikinCyuId, JS.ShikinReplaceClass FROM JournalData AS JD ");
                }
                else if (searchType == SearchType.Sho)
                {
                    query.Append("SELECT DISTINCT 0, JS.TaxShikinShoId, JS.ShikinReplaceClass FROM JournalData AS JD ");
                }

                query.Append("LEFT OUTER JOIN JournalShikin AS JS ON (JD.HeaderId = JS.HeaderId) AND (JD.LineNumber = JS.LineNumber AND JD.DrCrMode = JS.DrCrMode) ");

                if (isUsedRemTables)
                {
                    query.Append("LEFT OUTER JOIN JournalRem AS JR ON (JD.HeaderId = JR.HeaderId AND JD.LineNumber = JR.LineNumber) ");
                }

                if (searchType == SearchType.Kmk)
                {
                    // Keeps rows where either of the two tax columns is set.
                    builder.AppendQuery("WHERE (JD.TaxKmkId IS NOT NULL OR JS.TaxShikinKmkId IS NOT NULL)");
                }
                else if (searchType == SearchType.Cyu)
                {
                    builder.AppendNull("JS.TaxShikinCyuId", false);
                }
                else if (searchType == SearchType.Sho)
                {
                    builder.AppendNull("JS.TaxShikinShoId", false);
                }

                if (beCondition != null)
                {
                    AppendWherePhraseSelectIdList(builder, beCondition, false, FindKmkType.Normal, true);   // 削除日付を無視して集計用の科目等(Id2以上)を取得します
                }

                using (IDataReader reader = db.ExecuteReader(query.ToString(), builder.Parameters.ToArray()))
                {
                    while (reader.Read())
                    {
                        int taxId = TableGateway.FromDBInt(reader, 0);
                        int shikinId = TableGateway.FromDBInt(reader, 1);
                        // Any nonzero replace class counts as true.
                        bool isReplace = TableGateway.FromDBShort(reader, 2) == 0 ? false : true;

                        // Ids of 0 or less are skipped, so the constant 0 tax id of Cyu and Sho
                        // never enters the set.
                        if (taxId > 0)
                        {
                            list.Add(taxId);
                        }

                        // The fund tax id counts only when the replace class is nonzero: a row (0,
                        // 42, 0) adds nothing, while (0, 42, 1) adds 42.
                        if (shikinId > 0 && isReplace)
                        {
                            list.Add(shikinId);
                        }
                    }
                }
            }

            // 伝票 (突合情報)
            if (ShouldGetMatchData(beCondition))
            {
                // The match query reads a single id column from m_MatchColumnNameArray and does
                // not join JournalShikin.
                query = new StringBuilder();
                builder = new WhereQueryBuilder(query);

                query.AppendFormat("SELECT DISTINCT {0} FROM JournalData AS JD ", m_MatchColumnNameArray[index]);

                if (isUsedRemTables)
                {
                    query.Append("LEFT OUTER JOIN JournalRem AS JR ON (JD.HeaderId = JR.HeaderId AND JD.LineNumber = JR.LineNumber) ");
                }
                if (searchType == SearchType.Hojo || searchType == SearchType.Cyu)
                {
                    query.Append("LEFT OUTER JOIN Hojo AS Hojo ON (JD.MatchHojoId = Hojo.Id)");
                }
                if (searchType == SearchType.Sho)
                {
                    query.Append("LEFT OUTER JOIN Hojo AS Hojo ON (JD.MatchShoId = Hojo.Id)");
                }

                if (beCondition != null)
                {
                    AppendWherePhraseSelectIdList(builder, beCondition, false, FindKmkType.Normal, false);   // 削除日付を無視して集計用の科目等(Id2以上)を取得します
                }

                builder.AppendNull(m_MatchColumnNameArray[index], false);
                builder.AppendNull("JD.MatchTaxClassId", false);

                // Hojo and Cyu both join Hojo through MatchHojoId, so this HojoType condition is
                // what separates them. Sho is likewise limited to HojoType.Sho.
                if (searchType == SearchType.Hojo)
                {
                    builder.Append<HojoType>("Hojo.HojoType", HojoType.Hojo);
                }
                if (searchType == SearchType.Cyu)
                {
                    builder.Append<HojoType>("Hojo.HojoType", HojoType.Cyu);
                }
                if (searchType == SearchType.Sho)
                {
                    builder.Append<HojoType>("Hojo.HojoType", HojoType.Sho);
                }

                using (IDataReader reader = db.ExecuteReader(query.ToString(), builder.Parameters.ToArray()))
                {
                    while (reader.Read())
                    {
                        int id = TableGateway.FromDBInt(reader, 0);

                        // Ids of 0 or less are skipped.
                        if (id > 0)
                        {
                            list.Add(id);
                        }
                    }
                }
            }

            // The FROM clause below contains a {0} placeholder that is filled with a subquery only
            // after all the outer conditions are built.
            if (beCondition.UsedDetails && beCondition.IsSpecifiedMatchKmk)
            {
                // 伝票(請求明細) 
                query = new StringBuilder();
                builder = new WhereQueryBuilder(query);

                query.AppendFormat("SELECT DISTINCT {0}{1}", m_ColumnNameArray[index], applyColumns.ToString());
                query.Append(" FROM ({0}) AS JMD");
                // For each subquery row JMD, joins the journal line that has the same HeaderId and
                // DrCrMatchNumber but the other DrCrMode, so the ids come from the counterpart
                // side of each match rather than from the subquery rows themselves.
                query.Append(" LEFT OUTER JOIN JournalData AS JD ON (JMD.HeaderId = JD.HeaderId AND JMD.DrCrMatchNumber = JD.DrCrMatchNumber AND JMD.DrCrMode <> JD.DrCrMode)");
                query.Append(" LEFT OUTER JOIN JournalShikin AS JS ON (JD.HeaderId = JS.HeaderId) AND (JD.LineNumber = JS.LineNumber AND JD.DrCrMode = JS.DrCrMode) ");

                if (isUsedRemTables)
                {
                    query.Append(" LEFT OUTER JOIN JournalRem AS JR ON (JD.HeaderId = JR.HeaderId AND JD.LineNumber = JR.LineNumber) ");
                }

                if (searchType == SearchType.Hojo || searchType == SearchType.Cyu)
                {
                    query.Append(" LEFT OUTER JOIN Hojo AS Hojo ON (JD.MatchHojoId = Hojo.Id)");
                }
                if (searchType == SearchType.Sho)
                {
                    query.Append(" LEFT OUTER JOIN Hojo AS Hojo ON (JD.MatchShoId = Hojo.Id)");
                }

                AppendWherePhraseSelectIdListForDetails(builder, beCondition, FindKmkType.Normal, false); // 削除日付を無視
                builder.AppendNull(m_ColumnNameArray[index], false);
                builder.AppendNull("JD.TaxClassId", false);
                builder.AppendQueryFormat("AND ({0} IS NOT NULL OR {1} IS NOT NULL )", GetColumnName(searchType, 0), GetColumnName(searchType, 1));

                // CreateDetailsSubQuery receives the same builder, so the parameter list passed
                // with finalQuery comes from that one builder. string.Format then replaces {0};
                // any other brace in the built text would make it throw FormatException.
                string subQuery = CreateDetailsSubQuery(builder, beCondition);
                string finalQuery = string.Format(query.ToString(), subQuery);

                using (IDataReader reader = db.ExecuteReader(finalQuery, builder.Parameters.ToArray()))
                {
                    while (reader.Read())
                    {
                        SetGeneralLedgerNeighborIdFromReader(reader, list);
                    }
                }

                // 伝票(消費税)
                if (!beCondition.IsInTax && searchType != SearchType.Hojo)
                {
                    // Same tax pass as above, but over the counterpart lines of the detail
                    // subquery; Hojo again gets no tax pass.
                    query = new StringBuilder();
                    builder = new WhereQueryBuilder(query);

                    if (searchType == SearchType.Kmk)
                    {
                        query.Append("SELECT DISTINCT JD.TaxKmkId, JS.TaxShikinKmkId, JS.ShikinReplaceClass");
                    }
                    else if (searchType == SearchType.Cyu)
                    {
                        query.Append("SELECT DISTINCT 0, JS.TaxShikinCyuId, JS.ShikinReplaceClass");
                    }
                    else if (searchType == SearchType.Sho)
                    {
                        query.Append("SELECT DISTINCT 0, JS.TaxShikinShoId, JS.ShikinReplaceClass");
                    }

                    query.Append(" FROM ({0}) AS JMD");
                    query.Append(" LEFT OUTER JOIN JournalData AS JD ON (JMD.HeaderId = JD.HeaderId AND JMD.DrCrMatchNumber = JD.DrCrMatchNumber AND JMD.DrCrMode <> JD.DrCrMode)");
                    query.Append(" LEFT OUTER JOIN JournalShikin AS JS ON (JD.HeaderId = JS.HeaderId) AND (JD.LineNumber = JS.LineNumber AND JD.DrCrMode = JS.DrCrMode) ");

                    if (isUsedRemTables)
                    {
                        query.Append(" LEFT OUTER JOIN JournalRem AS JR ON (JD.HeaderId = JR.HeaderId AND JD.LineNumber = JR.LineNumber) ");
                    }

                    if (searchType == SearchType.Kmk)
                    {
                        builder.AppendQuery(" WHERE (JD.TaxKmkId IS NOT NULL OR JS.TaxShikinKmkId IS NOT NULL)");
                    }
                    else if (searchType == SearchType.Cyu)
                    {
                        builder.AppendNull("JS.TaxShikinCyuId", false);
                    }
                    else if (searchType == SearchType.Sho)
                    {
                        builder.AppendNull("JS.TaxShikinShoId", false);
                    }

                    AppendWherePhraseSelectIdListForDetails(builder, beCondition, FindKmkType.Normal, false); // 削除日付を無視

                    // The subquery is built again with the new builder, because the builder from
                    // the previous query was replaced.
                    subQuery = CreateDetailsSubQuery(builder, beCondition);
                    finalQuery = string.Format(query.ToString(), subQuery);

                    using (IDataReader reader = db.ExecuteReader(finalQuery, builder.Parameters.ToArray()))
                    {
                        while (reader.Read())
                        {
                            int taxId = TableGateway.FromDBInt(reader, 0);
                            int shikinId = TableGateway.FromDBInt(reader, 1);
                            bool isReplace = TableGateway.FromDBShort(reader, 2) == 0 ? false : true;

                            // Same rules as the first tax pass: ids of 0 or less are skipped, and
                            // the fund tax id needs a nonzero replace class.
                            if (taxId > 0)
                            {
                                list.Add(taxId);
                            }

                            if (shikinId > 0 && isReplace)
                            {
                                list.Add(shikinId);
                            }
                        }
                    }
                }
            }

            return list.ToList();
        }

        #endregion
        
        #region SelectNeighborTransferIdListCore

        /// <summary>
        /// Returns transfer id entries for the condition. A BuIdList of more than 2000 ids is split
        /// into batches, each run by a recursive call, and the batch results are concatenated
        /// without removing duplicates. A list of exactly 2000 ids runs as a single query.
        /// </summary>
        [TransactionSupport(TransactionMode.Required), MethodException(ExceptionVerbType.Execute)]
        public virtual List<BEGeneralLedgerIdTransferList> SelectNeighborTransferIdList(BEGeneralLedgerIdListCondition beCondition)
        {
            if (beCondition.BuIdList != null && beCondition.BuIdList.Count > 2000)
            {
                List<BEGeneralLedgerIdTransferList> list = new List<BEGeneralLedgerIdTransferList>();
                int count = 0;
                // One clone is reused for every batch and only its BuIdList is replaced, so
                // beCondition itself is left unchanged.
                BEGeneralLedgerIdListCondition newData = beCondition.Clone();

                for (; count < beCondition.BuIdList.Count; count += 2000)
                {
                    List<int> data = null;

                    // The last batch takes the remainder: with 4500 ids, count 4000 gives 4000 +
                    // 2000 >= 4500, so GetRange(4000, 500); the earlier batches take 2000 each.
                    if (count + 2000 >= beCondition.BuIdList.Count)
                    {
                        data = beCondition.BuIdList.GetRange(count, beCondition.BuIdList.Count - count);
                    }
                    else
                    {
                        data = beCondition.BuIdList.GetRange(count, 2000);
                    }

                    newData.BuIdList = data;
                    // Each batch holds at most 2000 ids, so the recursive call takes the
                    // single-query path below.
                    list.AddRange(SelectNeighborTransferIdList(newData));
                }

                return list;
            }

            Database db = new Database();
            StringBuilder query = new StringBuilder();
            WhereQueryBuilder builder = new WhereQueryBuilder(query);

            // Stays null, so the reader helper receives null for its id set.
            HashSet<int> idSet = null;

            // 取引
            query.Append(CreateSelectPartQuerySelectNeighborTransferIdList());

            if (beCondition != null)
            {
                AppendWherePhraseSelectTransferIdList(builder, beCondition, false);
            }

            builder.AppendNull("BankTransfer.Id", false);

            List<BEGeneralLedgerIdTransferList> listTransferList = new List<BEGeneralLedgerIdTransferList>();

            using (IDataReader reader = db.ExecuteReader(query.ToString(), builder.Parameters.ToArray()))
            {
                while (reader.Read())
                {
                    // The helper adds each row to listTransferList, with PreviousArea passed
                    // along.
                    SetGeneralLedgerTransferIdFromReader(reader, listTransferList, idSet, beCondition.PreviousArea);
                }
            }

            return listTransferList;
        }

        #endregion

        #region SelectNeighborListCore

        /// <summary>
        /// Cash-flow variant that collects ids from journal data, from CashFlowAdjustedJournalData
        /// and, unless IsInTax is set, from a tax column, all into one HashSet. Column names come
        /// from m_CfNeighborColumnNameDict for beCondition.CFCalcType, and isZenZan is passed to
        /// each condition builder.
        /// </summary>
        List<int> SelectNeighborCFIdListCore(SearchType searchType, BEGeneralLedgerIdListCondition beCondition, bool isZenZan)
        {
            // Maps the search type to 0, 1 or 2 with the same scheme as the journal method; any
            // other type maps to 0.
            Func<SearchType, int> toInt = type =>
                {
                    if (type == SearchType.Kmk) return 0;
                    else if (type == SearchType.Hojo || type == SearchType.Cyu) return 1;
                    else if (type == SearchType.Sho) return 2;
                    else return 0;
                };

            // index stays 0, so the null conditions below always use m_ColumnNameArray[0], while
            // index1 selects the cash-flow columns.
            int index = 0;

            Database db = new Database();
            StringBuilder query = new StringBuilder();
            WhereQueryBuilder builder = new WhereQueryBuilder(query);

            HashSet<int> list = new HashSet<int>();

            // The column list is read in three groups: index1 for the main id, index1 + 3 for the
            // second id and index1 + 6 for the tax id, so it needs at least nine entries. For
            // example, Sho reads columns[2], columns[5] and columns[8].
            List<string> columns = m_CfNeighborColumnNameDict[beCondition.CFCalcType];
            int index1 = toInt(searchType);

            // 伝票
            query.AppendFormat("SELECT DISTINCT {0},{1} FROM JournalData AS JD ", columns[index1], columns[index1 + 3]);

            // Unlike the journal method, UsedDetails together with IsRemEmpty does not force the
            // JournalRem join here.
            bool isUsedRemTables = !string.IsNullOrEmpty(beCondition.Rem1) || !string.IsNullOrEmpty(beCondition.Rem2) ||
                beCondition.LabelSetting != null && !beCondition.LabelSetting.IsEmpty ||
                beCondition.IsInTranType;

            query.Append("LEFT OUTER JOIN JournalShikin AS JS ON (JD.HeaderId = JS.HeaderId) AND (JD.LineNumber = JS.LineNumber AND JD.DrCrMode = JS.DrCrMode) ");

            if (isUsedRemTables)
            {
                query.Append("LEFT OUTER JOIN JournalRem AS JR ON (JD.HeaderId = JR.HeaderId AND JD.LineNumber = JR.LineNumber) ");
            }
            if (searchType == SearchType.Hojo || searchType == SearchType.Cyu)
            {
                query.Append("LEFT OUTER JOIN Hojo AS Hojo ON (JD.HojoId = Hojo.Id) ");
            }
            if (searchType == SearchType.Sho)
            {
                query.Append("LEFT OUTER JOIN Hojo AS Hojo ON (JD.ShoId = Hojo.Id) ");
            }

            if (beCondition != null)
            {
                AppendWherePhraseSelectCFIdList(builder, beCondition, false, isZenZan);
            }
            builder.AppendNull(m_ColumnNameArray[index], false);

            using (IDataReader reader = db.ExecuteReader(query.ToString(), builder.Parameters.ToArray()))
            {
                while (reader.Read())
                {
                    SetGeneralLedgerNeighborCFIdFromReader(reader, list);
                }
            }

            // 表示前登録
            query = new StringBuilder();
            builder = new WhereQueryBuilder(query);

            // Adjusted rows use m_ColumnNameArray at index1 rather than the dictionary columns,
            // and a constant 0 fills the second column so the row keeps the two-column shape of
            // the first query.
            query.AppendFormat("SELECT DISTINCT {0}, 0 FROM CashFlowAdjustedJournalData AS JD ", m_ColumnNameArray[index1]);

            if (isUsedRemTables)
            {
                // This source has its own remark table, joined under the same JR alias.
                query.Append("LEFT OUTER JOIN CashFlowAdjustedJournalRem AS JR ON (JD.HeaderId = JR.HeaderId AND JD.LineNumber = JR.LineNumber) ");
            }

            if (beCondition != null)
            {
                AppendWherePhraseSelectCFAdjustedJournalDataIdList(builder, beCondition, false, isZenZan);
            }
            builder.AppendNull(m_ColumnNameArray[index], false);

            using (IDataReader reader = db.ExecuteReader(query.ToString(), builder.Parameters.ToArray()))
            {
                while (reader.Read())
                {
                    SetGeneralLedgerNeighborCFIdFromReader(reader, list);
                }
            }

            // 伝票(消費税)
            if (!beCondition.IsInTax)
            {
                // Unlike the journal method, this tax pass also runs for Hojo. The WHERE on the
                // tax column is written before the shared conditions, and a constant 0 again fills
                // the second column.
                query = new StringBuilder();
                builder = new WhereQueryBuilder(query);

                query.AppendFormat("SELECT DISTINCT {0}, 0 FROM JournalData AS JD ", columns[index1 + 6]);

                query.Append("LEFT OUTER JOIN JournalShikin AS JS ON (JD.HeaderId = JS.HeaderId) AND (JD.LineNumber = JS.LineNumber AND JD.DrCrMode = JS.DrCrMode) ");

                if (isUsedRemTables)
                {
                    query.Append("LEFT OUTER JOIN JournalRem AS JR ON (JD.HeaderId = JR.HeaderId AND JD.LineNumber = JR.LineNumber) ");
                }

                builder.AppendQueryFormat("WHERE ({0} IS NOT NULL)", columns[index1 + 6]);

                if (beCondition != null)
                {
                    AppendWherePhraseSelectCFIdList(builder, beCondition, false, isZenZan);
                }

                using (IDataReader reader = db.ExecuteReader(query.ToString(), builder.Parameters.ToArray()))
                {
                    while (reader.Read())
                    {
                        SetGeneralLedgerNeighborCFIdFromReader(reader, list);
                    }
                }
            }

            return list.ToList();
        }

        #endregion

        #endregion

        #region internal methods

        /// <summary>
        /// Turns one nine-column row into up to five candidates tagged with mgrBuCondition:
        /// positions 0 to 2 hold Kmk, Hojo and Sho; 3 to 5 hold the fund Kmk, Hojo and Sho; 6 to 8
        /// hold three related Kmk ids. The row must also have a column named ShikinReplaceClass.
        /// </summary>
        void SetGeneralLedgeOutputCandidateIdFromReader(IDataReader reader, List<BEOutputCandidate> collection, MgrBuCondition mgrBuCondition, SearchType type)
        {
            // Adds a candidate only when its field for the search type is nonzero (Kmk, Hojo for
            // Hojo and Cyu, Sho for Sho) and no Equals-equal candidate is already in collection.
            // Exists scans the whole list on each add, and any other search type adds nothing.
            Action<BEOutputCandidate> addAction = beOutputCandidate =>
                {
                    int val = 0;

                    if (type == SearchType.Kmk)
                    {
                        val = beOutputCandidate.Kmk;
                    }
                    else if (type == SearchType.Hojo || type == SearchType.Cyu)
                    {
                        val = beOutputCandidate.Hojo;
                    }
                    else if (type == SearchType.Sho)
                    {
                        val = beOutputCandidate.Sho;
                    }

                    if (val != 0)
                    {
                        if (!collection.Exists(target => target.Equals(beOutputCandidate)))
                        {
                            collection.Add(beOutputCandidate);
                        }
                    }
                };

            BEOutputCandidate oc1 = new BEOutputCandidate();
            int index = 0;

            oc1.MgrBu = mgrBuCondition;
            oc1.Kmk = TableGateway.FromDBInt(reader, index++);
            oc1.Hojo = TableGateway.FromDBInt(reader, index++);
            oc1.Sho = TableGateway.FromDBInt(reader, index++);

            // The first candidate also needs a nonzero Kmk. With type Hojo, a row with Kmk 10 and
            // Hojo 0 passes here but is then rejected by addAction because Hojo is 0.
            if (oc1.Kmk != 0)
            {
                addAction(oc1);
            }

            // 資金
            BEOutputCandidate oc2 = new BEOutputCandidate();
            // Looked up by column name rather than by position; any nonzero value becomes 1.
            int replaceClass = TableGateway.FromDBShort(reader, reader.GetOrdinal("ShikinReplaceClass")) == 0 ? 0 : 1;

            oc2.MgrBu = mgrBuCondition;
            oc2.Kmk = TableGateway.FromDBInt(reader, index++);
            oc2.Hojo = TableGateway.FromDBInt(reader, index++);
            oc2.Sho = TableGateway.FromDBInt(reader, index++);

            // The fund candidate is kept only when the replace class is nonzero, the same rule
            // used for fund tax ids.
            if (replaceClass != 0)
            {
                addAction(oc2);
            }

            // 取引関連科目
            int shomi = TableGateway.FromDBInt(reader, index++);

            // Each of the three related ids at positions 6 to 8 becomes a candidate with only Kmk
            // set, and zero values are skipped.
            if (shomi != 0)
            {
                BEOutputCandidate oc3 = new BEOutputCandidate();

                oc3.MgrBu = mgrBuCondition;
                oc3.Kmk = shomi;
                addAction(oc3);
            }

            int kikin = TableGateway.FromDBInt(reader, index++);

            if (kikin != 0)
            {
                BEOutputCandidate oc4 = new BEOutputCandidate();

                oc4.MgrBu = mgrBuCondition;
                oc4.Kmk = kikin;
                addAction(oc4);
            }

            int subKikin = TableGateway.FromDBInt(reader, index++);

            if (subKikin != 0)
            {
                BEOutputCandidate oc5 = new BEOutputCandidate();

                oc5.MgrBu = mgrBuCondition;
                oc5.Kmk = subKikin;
                addAction(oc5);
            }
        }

        /// <summary>
        /// Reads a six-column row into two candidates, from positions 0 to 2 and 3 to 5, with no
        /// replace-class check. The filter keeps a candidate when its field for the search type is
        /// nonzero, and addAction skips any candidate already in collection by Equals.
        /// </summary>
        void SetGeneralLedgeCFOutputCandidateIdFromReader(IDataReader reader, List<BEOutputCandidate> collection, MgrBuCondition mgrBuCondition, SearchType type)
        {
            Action<BEOutputCandidate> addAction = beOutputCandidate =>
                {
                    if (!collection.Exists(target => target.Equals(beOutputCandidate)))
                    {
                        collection.Add(beOutputCandidate);
                    }
                };

            Func<BEOutputCandidate, bool> filter = beOutputCandidate =>
                {
                    if (type == SearchType.Kmk && beOutputCandidate.Kmk != 0) return true;
                    if (type == SearchType.Hojo || type == SearchType.Cyu)
                    {
                        if (beOutputCandidate.Hojo != 0) return true;
                    }
                    if (type == SearchType.Sho && beOutputCandidate.Sho != 0) return true;

                    return false;
                };

            BEOutputCandidate oc1 = new BEOutputCandidate();
            int index = 0;

            oc1.MgrBu = mgrBuCondition;
            oc1.Kmk = TableGateway.FromDBInt(reader, index++);
            oc1.Hojo = TableGateway.FromDBInt(reader, index++);
            oc1.Sho = TableGateway.FromDBInt(reader, index++);

            if (filter(oc1))
            {
                addAction(oc1);
            }

            // 資金
            BEOutputCandidate oc2 = new BEOutputCandidate();

            oc2.MgrBu = mgrBuCondition;
            oc2.Kmk = TableGateway.FromDBInt(reader, index++);
            oc2.Hojo = TableGateway.FromDBInt(reader, index++);
            oc2.Sho = TableGateway.FromDBInt(reader, index++);

            if (filter(oc2))
            {
                addAction(oc2);
            }
        }

        #endregion
    }
}
