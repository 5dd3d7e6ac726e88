/*
 * Finds which account keys have nonzero movement in the DateZan daily balance table: account
 * alone, account with Hojo, or account with Hojo and Sho. Results come back either as
 * BEOutputCandidate triples or as a plain id list. Each public method asks IsBuIdOver whether a
 * business list is targeted. If so, it splits buIdList into slices of at most MaxBuCount and calls
 * its Core method per slice; otherwise it calls Core once. Both Core methods build the same
 * two-level query. The inner SELECT sums debit and credit per key and date within the date-class
 * range and the manager/business filter. The outer SELECT keeps keys whose sums are nonzero on
 * some day for monthly units, or within an enabled month range for term units.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Data;
using TORMETO.BaseFramework;
using TORMETO.BaseFramework.DB;
using TORMETO.Acc.BusinessEntity;
namespace TORMETO.Acc.DataAccess {
    /// <summary>
    /// 総勘定元帳ファイルテーブルアクセスクラス
    /// </summary>
    internal partial class DATotalLedger {
        /// <summary>
        /// 日計残高における科目存在判定を行う
        /// </summary>
        /// <param name="beCondition"></param>
        /// <param name="monthRangeList"></param>
        /// <param name="buIdList"></param>
        /// <param name="type"></param>
        [MethodException(ExceptionVerbType.Execute), TransactionSupport(TransactionMode.Supported)]
        public virtual List<BEOutputCandidate> SelectExistsCalcDataKmkId(BEAccCondition beCondition, List<BEMonthRange> monthRangeList, List<int> buIdList, SearchType type)
        {
            if (IsBuIdOver(beCondition, buIdList))
            {
                return SelectExistsCalcDataKmkIdCoreOverBuId(beCondition, monthRangeList, buIdList, type);
            }
            else
            {
                return SelectExistsCalcDataKmkIdCore(beCondition, monthRangeList, buIdList, type);
            }
        }
        /// <summary>
        /// 日計残高科目存在判定 事業多テーブル(IN句の最大値越え対応)
        /// </summary>
        /// <param name="beCondition"></param>
        /// <param name="monthRangeList"></param>
        /// <param name="buIdList"></param>
        /// <param name="type"></param>
        protected virtual List<BEOutputCandidate> SelectExistsCalcDataKmkIdCoreOverBuId(BEAccCondition beCondition, List<BEMonthRange> monthRangeList, List<int> buIdList, SearchType type)
        {
            List<BEOutputCandidate> beCandidateList = new List<BEOutputCandidate>();

            List<int> beforeBuIdList = new List<int>(buIdList);

            // This uses the same slicing as the journal-existence check. For 2500 ids the first
            // query gets 2000 ids and the second gets 500.
            for (int i = 0, s = beforeBuIdList.Count; i * DATotalLedger.MaxBuCount < s; ++i)
            {
                int index = i * DATotalLedger.MaxBuCount;
                int count = DATotalLedger.MaxBuCount;
                if (index + count > s)
                {
                    count = s - index;
                }
                List<int> update = buIdList.GetRange(index, count);

                // Candidates from each slice are appended in slice order. A key found in several
                // slices appears once per slice, as nothing merges them here.
                beCandidateList.AddRange(SelectExistsCalcDataKmkIdCore(beCondition, monthRangeList, update, type));
            }

            return beCandidateList;
        }

        /// <summary>
        /// 日計残高科目存在判定 事業多テーブル
        /// </summary>
        /// <param name="beCondition"></param>
        /// <param name="monthRangeList"></param>
        /// <param name="buIdList"></param>
        /// <param name="searchType"></param>
        protected virtual List<BEOutputCandidate> SelectExistsCalcDataKmkIdCore(BEAccCondition beCondition, List<BEMonthRange> monthRangeList, List<int> buIdList, SearchType searchType)
        {
            List<BEOutputCandidate> outputCandidateList = new List<BEOutputCandidate>();
            Database db = new Database();
            StringBuilder commandTextSB = new StringBuilder();

            List<IDbDataParameter> paramList = new List<IDbDataParameter>();

            StringBuilder columnNameSB = new StringBuilder();

            // searchType fixes three things that must stay in step: the outer SELECT list (unused
            // levels as literal 0), the grouping list, and the m_ColumnNameArray index used for
            // the NOT NULL check. Shikin and Hojo both group by KmkId, HojoId.
            int columnNameArrayIndex = 0;
            if (searchType == SearchType.Kmk)
            {
                columnNameArrayIndex = 0;

                commandTextSB.Append("SELECT DISTINCT KmkId, 0, 0 FROM (");
                columnNameSB.Append("KmkId");
            
            }else if (searchType == SearchType.Shikin || searchType == SearchType.Hojo)
            {
                columnNameArrayIndex = 1;

                commandTextSB.Append("SELECT DISTINCT KmkId, HojoId, 0 FROM (");
                columnNameSB.Append("KmkId, HojoId");
            }else if (searchType == SearchType.Sho) {
                columnNameArrayIndex = 2;

                commandTextSB.Append("SELECT DISTINCT KmkId, HojoId, ShoId FROM (");
                columnNameSB.Append("KmkId, HojoId, ShoId");
            }

            string drMoneyFieldName = "DrMoney";
            string crMoneyFieldName = "CrMoney";
            // With IsInTax the tax money is added into each daily sum, so a key with only tax
            // amounts still counts as moved.
            if (beCondition.OtherCondition.IsInTax)
            {
                drMoneyFieldName += " + DrTaxMoney";
                crMoneyFieldName += " + CrTaxMoney";
            }

            commandTextSB.AppendFormat("SELECT {0}, Date, SUM({1}) AS DrMoney, SUM({2}) AS CrMoney FROM DateZan", columnNameSB, drMoneyFieldName, crMoneyFieldName);
            
            commandTextSB.Append(" WHERE ");

            // BETWEEN is inclusive at both ends. Each bound comes from GetDateClass on the
            // calculation date and journal class at that end.
            commandTextSB.Append("DateClass BETWEEN @DateClassFrom AND @DateClassTo");
            paramList.Add(DatabaseFactory.CreateParameter("@DateClassFrom", BEJournalTool.GetDateClass(beCondition.CalcDateFrom, beCondition.JournalClassFrom)));
            paramList.Add(DatabaseFactory.CreateParameter("@DateClassTo", BEJournalTool.GetDateClass(beCondition.CalcDateTo, beCondition.JournalClassTo)));

            // Mgr with Id 0 writes no manager or business clause, so every row in the date-class
            // range qualifies.
            if (beCondition.MgrBu.Type != MgrBuConditionType.Mgr || beCondition.MgrBu.Id != 0)
            {
                commandTextSB.Append(" AND ");

                if (beCondition.MgrBu.Type == MgrBuConditionType.Mgr)
                {
                    commandTextSB.Append(" MgrId = @MgrId");
                    paramList.Add(DatabaseFactory.CreateParameter("@MgrId", beCondition.MgrBu.Id));
                }
                else if (beCondition.MgrBu.Type == MgrBuConditionType.Bu)
                {
                    commandTextSB.Append(" BuId = @BuId");
                    paramList.Add(DatabaseFactory.CreateParameter("@BuId", beCondition.MgrBu.Id));
                }
                else
                {
                    // Each business id gets its own parameter, @BuId0, @BuId1 and so on. Slicing
                    // by MaxBuCount upstream keeps this to at most 2000 per query.
                    commandTextSB.Append("BuId IN (");
                    for (int i = 0; i < buIdList.Count; i++)
                    {
                        if (i > 0)
                        {
                            commandTextSB.Append(", ");
                        }
                        commandTextSB.AppendFormat("@BuId{0}", i);
                        paramList.Add(DatabaseFactory.CreateParameter(string.Format("@BuId{0}", i), buIdList[i]));
                    }
                    commandTextSB.Append(")");
                }
            }

            // Rows whose deepest requested level is NULL are dropped; a Sho search, for example,
            // ignores balances with no ShoId.
            commandTextSB.AppendFormat(" AND {0} IS NOT NULL", m_ColumnNameArray[columnNameArrayIndex]);
            // Grouping by key and Date gives one debit total and one credit total per key per day,
            // which the outer filter then tests.
            commandTextSB.AppendFormat(" GROUP BY {0}, Date", columnNameSB);
            commandTextSB.Append(") AS SumDateZan");

            // Monthly keeps a key if any single day has a nonzero debit or credit total, and
            // DISTINCT collapses its several days to one row. A CalcUnitType other than Monthly or
            // Term adds no outer filter, so every key with a row in range is returned.
            if (beCondition.CalcUnitType == CalcUnitType.Monthly)
            {
                commandTextSB.Append(" WHERE DrMoney <> 0 OR CrMoney <> 0");
            }
            else if (beCondition.CalcUnitType == CalcUnitType.Term)
            {
                //日計残高をまとめないと、計算期間との兼ね合いでおかしくなる
                commandTextSB.AppendFormat(" GROUP BY {0} HAVING ", columnNameSB);
                // Term unit: a key is kept if the debit or credit total within any enabled month range is
                // nonzero; ranges with State false add no condition.
                bool hasRangeCondition = false;
                for (int i = 0; i < monthRangeList.Count; i++)
                {
                    BEMonthRange monthRange = monthRangeList[i];
                    if (monthRange.State)
                    {
                        // The OR separator is written only after a previous enabled range.
                        if (hasRangeCondition)
                        {
                            commandTextSB.Append(" OR ");
                        }
                        hasRangeCondition = true;

                        // Parameter suffixes use the list index, not a running count. With ranges
                        // 0 and 2 enabled, the names are @DateFrom0/@DateTo0 and
                        // @DateFrom2/@DateTo2.
                        commandTextSB.AppendFormat("SUM(CASE WHEN Date BETWEEN @DateFrom{0} AND @DateTo{0} THEN DrMoney ELSE 0 END) <> 0", i);
                        commandTextSB.Append(" OR ");
                        commandTextSB.AppendFormat("SUM(CASE WHEN Date BETWEEN @DateFrom{0} AND @DateTo{0} THEN CrMoney ELSE 0 END) <> 0", i);

                        paramList.Add(DatabaseFactory.CreateParameter(string.Format("@DateFrom{0}", i), (int)monthRange.FromDate));
                        paramList.Add(DatabaseFactory.CreateParameter(string.Format("@DateTo{0}", i), (int)monthRange.ToDate));
                    }
                }
                // With no enabled range, HAVING 1 = 0 keeps the SQL complete and returns no rows.
                if (!hasRangeCondition)
                {
                    commandTextSB.Append("1 = 0");
                }
            }

            using (IDataReader reader = db.ExecuteReader(commandTextSB.ToString(), paramList.ToArray(), CommandBehavior.Default))
            {
                while (reader.Read())
                {
                    //科目
                    BEOutputCandidate beCandidate = new BEOutputCandidate();
                    int index = 0;
                    // Columns 1 and 2 hold literal 0 for levels the search type did not ask for.
                    beCandidate.Kmk = TableGateway.FromDBInt(reader, index++);
                    beCandidate.Hojo = TableGateway.FromDBInt(reader, index++);
                    beCandidate.Sho = TableGateway.FromDBInt(reader, index++);

                    outputCandidateList.Add(beCandidate);
                }
            }

            return outputCandidateList;
        }

    }

    partial class DATotalLedger {

        [MethodException(ExceptionVerbType.Execute), TransactionSupport(TransactionMode.Supported)]
        public virtual List<int> SelectKmkIdList(BEAccCondition beCondition, List<BEMonthRange> monthRangeList, List<int> buIdList, SearchType searchType)
        {
            // The empty list does not change the outcome, because IsBuIdOver decides from
            // beCondition alone. The real buIdList still goes to the chosen method.
            if(IsBuIdOver(beCondition, new List<int>()))
            {
                return SelectKmkIdListCoreOverBuId(beCondition, monthRangeList, buIdList, searchType);
            }
            else
            {
                return SelectKmkIdListCore(beCondition, monthRangeList, buIdList, searchType);
            }
        }

        /// <summary>
        /// 科目ID一覧取得処理  事業多テーブル(IN句の最大値越え対応)
        /// </summary>
        /// <param name="beCondition"></param>
        /// <param name="monthRangeList"></param>
        /// <param name="buIdList"></param>
        /// <param name="searchType"></param>
        protected virtual List<int> SelectKmkIdListCoreOverBuId(BEAccCondition beCondition, List<BEMonthRange> monthRangeList, List<int> buIdList, SearchType searchType)
        {
            List<int> beKmkIdList = new List<int>();

            List<int> beforeBuIdList = new List<int>(buIdList);

            for (int i = 0, s = beforeBuIdList.Count; i * DATotalLedger.MaxBuCount < s; ++i)
            {
                int index = i * DATotalLedger.MaxBuCount;
                int count = DATotalLedger.MaxBuCount;
                if (index + count > s)
                {
                    count = s - index;
                }
                List<int> update = buIdList.GetRange(index, count);

                beKmkIdList.AddRange(SelectKmkIdListCore(beCondition, monthRangeList, update, searchType));
            }

            // Results from all slices are merged through a HashSet, so each id appears once.
            // HashSet enumeration order is unspecified, so the list order need not follow slice
            // order.
            var result = new HashSet<int>(beKmkIdList);

            return result.ToList<int>();
        }

        /// <summary>
        /// 科目ID一覧取得処理  事業多テーブル
        /// </summary>
        /// <param name="beCondition"></param>
        /// <param name="monthRangeList"></param>
        /// <param name="buIdList"></param>
        /// <param name="searchType"></param>
        protected virtual List<int> SelectKmkIdListCore(BEAccCondition beCondition, List<BEMonthRange> monthRangeList, List<int> buIdList, SearchType searchType)
        {
            List<int> beKmkIdList = new List<int>();

            Database db = new Database();
            StringBuilder commandTextSB = new StringBuilder();

            List<IDbDataParameter> paramList = new List<IDbDataParameter>();

            // Only one column is selected: KmkId, HojoId or ShoId, by searchType. A Hojo search
            // therefore returns HojoId values, not account ids.
            int columnNameArrayIndex = 0;
            if (searchType == SearchType.Kmk)
            {
                columnNameArrayIndex = 0;
            }else if (searchType == SearchType.Shikin || searchType == SearchType.Hojo)
            {
                columnNameArrayIndex = 1;
            }else if (searchType == SearchType.Sho) {
                columnNameArrayIndex = 2;
            }

            commandTextSB.AppendFormat("SELECT DISTINCT {0} FROM (", m_ColumnNameArray[columnNameArrayIndex]);

            string drMoneyFieldName = "DrMoney";
            string crMoneyFieldName = "CrMoney";
            if (beCondition.OtherCondition.IsInTax)
            {
                drMoneyFieldName += " + DrTaxMoney";
                crMoneyFieldName += " + CrTaxMoney";
            }

            commandTextSB.AppendFormat("SELECT {0}, Date, SUM({1}) AS DrMoney, SUM({2}) AS CrMoney FROM DateZan", m_ColumnNameArray[columnNameArrayIndex], drMoneyFieldName, crMoneyFieldName);
            
            commandTextSB.Append(" WHERE ");

            commandTextSB.Append("DateClass BETWEEN @DateClassFrom AND @DateClassTo");
            paramList.Add(DatabaseFactory.CreateParameter("@DateClassFrom", BEJournalTool.GetDateClass(beCondition.CalcDateFrom, beCondition.JournalClassFrom)));
            paramList.Add(DatabaseFactory.CreateParameter("@DateClassTo", BEJournalTool.GetDateClass(beCondition.CalcDateTo, beCondition.JournalClassTo)));

            if (beCondition.MgrBu.Type != MgrBuConditionType.Mgr || beCondition.MgrBu.Id != 0)
            {
                commandTextSB.Append(" AND ");

                if (beCondition.MgrBu.Type == MgrBuConditionType.Mgr)
                {
                    commandTextSB.Append(" MgrId = @MgrId");
                    paramList.Add(DatabaseFactory.CreateParameter("@MgrId", beCondition.MgrBu.Id));
                }
                else if (beCondition.MgrBu.Type == MgrBuConditionType.Bu)
                {
                    commandTextSB.Append(" BuId = @BuId");
                    paramList.Add(DatabaseFactory.CreateParameter("@BuId", beCondition.MgrBu.Id));
                }
                else
                {
                    commandTextSB.Append("BuId IN (");
                    for (int i = 0; i < buIdList.Count; i++)
                    {
                        if (i > 0)
                        {
                            commandTextSB.Append(", ");
                        }
                        commandTextSB.AppendFormat("@BuId{0}", i);
                        paramList.Add(DatabaseFactory.CreateParameter(string.Format("@BuId{0}", i), buIdList[i]));
                    }
                    commandTextSB.Append(")");
                }
            }

            // No IS NOT NULL clause is added here. Ids that do not read back as positive are
            // dropped instead by the kmkId > 0 test below.
            commandTextSB.AppendFormat(" GROUP BY {0}, Date", m_ColumnNameArray[columnNameArrayIndex]);
            commandTextSB.Append(") AS SumDateZan");

            // The outer filter is the same as in SelectExistsCalcDataKmkIdCore: nonzero on any day
            // for Monthly, nonzero within an enabled range for Term, and 1 = 0 when no range is
            // enabled.
            if (beCondition.CalcUnitType == CalcUnitType.Monthly)
            {
                commandTextSB.Append(" WHERE DrMoney <> 0 OR CrMoney <> 0");
            }
            else if (beCondition.CalcUnitType == CalcUnitType.Term)
            {
                //日計残高をまとめないと、計算期間との兼ね合いでおかしくなる
                commandTextSB.AppendFormat(" GROUP BY {0} HAVING ", m_ColumnNameArray[columnNameArrayIndex]);
                bool hasRangeCondition = false;
                for (int i = 0; i < monthRangeList.Count; i++)
                {
                    BEMonthRange monthRange = monthRangeList[i];
                    if (monthRange.State)
                    {
                        if (hasRangeCondition)
                        {
                            commandTextSB.Append(" OR ");
                        }
                        hasRangeCondition = true;
                        commandTextSB.AppendFormat("SUM(CASE WHEN Date BETWEEN @DateFrom{0} AND @DateTo{0} THEN DrMoney ELSE 0 END) <> 0", i);
                        commandTextSB.Append(" OR ");
                        commandTextSB.AppendFormat("SUM(CASE WHEN Date BETWEEN @DateFrom{0} AND @DateTo{0} THEN CrMoney ELSE 0 END) <> 0", i);

                        paramList.Add(DatabaseFactory.CreateParameter(string.Format("@DateFrom{0}", i), (int)monthRange.FromDate));
                        paramList.Add(DatabaseFactory.CreateParameter(string.Format("@DateTo{0}", i), (int)monthRange.ToDate));
                    }
                }
                if (!hasRangeCondition)
                {
                    commandTextSB.Append("1 = 0");
                }
            }

            using (IDataReader reader = db.ExecuteReader(commandTextSB.ToString() ,paramList.ToArray(), CommandBehavior.Default))
            {
                while (reader.Read())
                {
                    int kmkId = TableGateway.FromDBInt(reader, 0);
                    // Only positive ids are kept. Contains guards against repeats, though DISTINCT
                    // already returns each value once per query.
                    if (kmkId > 0)
                    {
                        if (!beKmkIdList.Contains(kmkId))
                        {
                            beKmkIdList.Add(kmkId);
                        }
                    }
                }
            }

            return beKmkIdList;
        }

    }
}
