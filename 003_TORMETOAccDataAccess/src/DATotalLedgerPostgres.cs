/*
 * Answers whether at least one registered journal line matches a ledger condition, overriding the
 * base class's check with PostgreSQL syntax. The query joins JournalData to JournalShikin and
 * filters on a DateClass range, where BEJournalTool.GetDateClass merges each date with its journal
 * class into one integer key. It also filters on state, manager or department, the account and its
 * child accounts, and sub-accounts. Column names come from the base class's arrays, indexed by the
 * FindKmkType value. LIMIT 1 is added, and the result is true once any row is read.
 */
using System;
using TORMETO.BaseFramework.DB;
using System.Collections.Generic;
using System.Data.Common;
using TORMETO.BaseFramework;
using System.Data;
using System.Text;
using TORMETO.Acc.BusinessEntity;

namespace TORMETO.Acc.DataAccess
{
    /// <summary>
    /// 総勘定元帳用データクラスの実装クラスです(PostgreSql用)
    /// </summary>
    [ExceptionContext("帳票", "DAREP", ServerLayerType.DataAccess)]
    [LoggingContext]
    [SessionContext(SessionMode.FullAuto)]
    class DATotalLedgerPostgres : DATotalLedger
    {
        /// <summary>
        /// 取引データが存在するかどうかを判断する
        /// </summary>
        /// <param name="beCondition">取引データクラス</param>
        /// <param name="buIdList">集計単位IDリスト</param>
        /// <param name="kmkType">勘定科目タイプ</param>
        /// <returns>取引データが存在していればtrue</returns>
        protected override bool ExistsJournalDataCore(BEAccCondition beCondition, List<int> buIdList,
            List<int> childKmkIdList, FindKmkType kmkType)
        {
            Database db = new Database();

            StringBuilder query = new StringBuilder();
            WhereQueryBuilder whereQuery = new WhereQueryBuilder(query);

            // Only JD.Id is selected, because the caller needs to know only whether a row exists.
            query.Append("SELECT JD.Id FROM JournalData AS JD");
            // The outer join keeps journal lines that have no JournalShikin row, matching them on
            // header, line number and debit/credit mode.
            query.Append(
                    $" LEFT OUTER JOIN JournalShikin AS JS ON " +
                    $"(JD.HeaderId = JS.HeaderId AND JD.LineNumber = JS.LineNumber AND JD.DrCrMode = JS.DrCrMode)");

            // 取引日付
            whereQuery.AppendRange(
                "JD.DateClass",
                new BERangeCondition<int>
                (
                    BEJournalTool.GetDateClass(beCondition.CalcDateFrom, beCondition.JournalClassFrom),
                    BEJournalTool.GetDateClass(beCondition.CalcDateTo, beCondition.JournalClassTo)
                )
                );

            // 仕訳状態が確定
            whereQuery.Append<JournalState>("JD.State", JournalState.Registered);

            // 全社+部門集計単位の場合
            if (beCondition.MgrBu.Type == MgrBuConditionType.Mgr)
            {
                // In manager mode an Id of 0 adds no manager filter, so journals of every manager
                // match.
                if (beCondition.MgrBu.Id != 0)
                {
                    whereQuery.Append<int>("JD.MgrId", beCondition.MgrBu.Id);
                }
            }
            // 部門のみの場合
            else if (beCondition.MgrBu.Type == MgrBuConditionType.Bu)
            {
                whereQuery.Append<int>("JD.BuId", beCondition.MgrBu.Id);
            }
            // 部門指定
            else
            {
                // Any other condition type filters on the department list the caller supplies.
                whereQuery.AppendCollection("JD.BuId", buIdList);
            }

            // 科目（科目、子科目）
            List<int> childKmkIdArray = new List<int>();
            // The account itself comes first, followed by any child accounts.
            childKmkIdArray.Add(beCondition.Kmk);
            if (childKmkIdList != null && childKmkIdList.Count > 0)
            {
                childKmkIdArray.AddRange(childKmkIdList);
            }

            // When tax is not included and the type is Shikin or Normal, a line matches on either
            // its account column or its tax account column. For example, accounts 10 and 11 bind
            // two parameters, named from the column with a 0 or 1 suffix, and give "(col IN (p0,
            // p1)) OR (taxcol IN (p0, p1))".
            if (!beCondition.OtherCondition.IsInTax &&
                (kmkType == FindKmkType.Shikin || kmkType == FindKmkType.Normal))
            {
                StringBuilder sb = new StringBuilder();
                int i = 0;
                foreach (int id in childKmkIdArray)
                {
                    if (i != 0)
                    {
                        sb.Append(", ");
                    }
                    // Dots are replaced because a parameter name cannot contain the column's
                    // "table.column" dot, and the index suffix keeps each name unique.
                    sb.AppendFormat("@{0}{1}", m_KmkColumnNameArray[(int)kmkType].Replace('.', '_'), i.ToString());
                    whereQuery.Parameters.Add(DatabaseFactory.CreateParameter(string.Format("@{0}",
                                m_KmkColumnNameArray[(int)kmkType].Replace('.', '_')) + i.ToString(),
                                DbType.Int32,
                                id));
                    i++;
                }

                // Placeholder {2} appears twice, so both columns test against the same bound
                // parameter list.
                whereQuery.AppendQueryFormat(" AND (({0} IN ({2})) OR ({1} IN ({2})))",
                    m_KmkColumnNameArray[(int)kmkType],
                    m_TaxKmkColumnNameArray[(int)kmkType],
                    sb);
            }
            else
            {
                whereQuery.AppendCollection(m_KmkColumnNameArray[(int)kmkType], childKmkIdArray);
            }

            if (kmkType == FindKmkType.Shikin)
            {
                // For Shikin searches only JournalShikin rows flagged ShikinReplaceClass count,
                // which also drops lines the outer join left without a JournalShikin row.
                whereQuery.Append<bool>("JS.ShikinReplaceClass", true);
            }

            if (beCondition.Hojo != 0)
            {
                if (!beCondition.OtherCondition.IsInTax && kmkType == FindKmkType.Shikin)
                {
                    // @HojoId is used twice in the clause but bound only once.
                    whereQuery.AppendQuery("AND (JS.ShikinCyuId = @HojoId OR JS.TaxShikinCyuId  = @HojoId)");
                    whereQuery.Parameters.Add(DatabaseFactory.CreateParameter("@HojoId", beCondition.Hojo));
                }
                else
                {
                    whereQuery.Append<int>(m_HojoColumnNameArray[(int)kmkType], beCondition.Hojo);
                }
            }

            if (beCondition.Sho != 0)
            {
                if (!beCondition.OtherCondition.IsInTax && kmkType == FindKmkType.Shikin)
                {
                    whereQuery.AppendQuery("AND (JS.ShikinShoId = @ShoId OR JS.TaxShikinShoId  = @ShoId)");
                    whereQuery.Parameters.Add(DatabaseFactory.CreateParameter("@ShoId", beCondition.Sho));
                }
                else
                {
                    whereQuery.Append<int>(m_ShoColumnNameArray[(int)kmkType], beCondition.Sho);
                }
            }
            // One row is enough to prove existence, so the query stops there.
            query.Append("LIMIT 1");

            bool retVal = false;
            using (IDataReader reader = db.ExecuteReader(query.ToString(), whereQuery.Parameters.ToArray()
                , CommandBehavior.Default))
            {
                // Reading a first row means a match exists.
                if (reader.Read())
                {
                    retVal = true;
                }
            }
            return retVal;
        }
    }
}
