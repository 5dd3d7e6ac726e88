/*
 * Builds and runs SQL that reads budget amounts per account (Kmk) for a list of reporting
 * intervals, and folds each result row into one BEBudgetReport per KmkId. GetBudgetList groups the
 * Budget table by account, summary text and HojoId, and can also left-join per-interval journal
 * totals whose summaries contain the budget summary. SetDataFromReader then files each of those
 * rows as the account's own months, a summary breakdown row or a Hojo row. GetBudgetListBu instead
 * totals department-level budgets per account and department, and SetBuDataFromReader adds one Bu
 * row per department. In both paths, the SELECT column order and the month list built while
 * writing the SQL must match the order in which the reader methods consume columns.
 */
using System;
using System.Text;
using System.Data;
using System.Linq;
using System.Collections.Generic;
using TORMETO.BaseFramework.DB;
using TORMETO.Acc.BusinessEntity;
using TORMETO.BaseFramework;
using TORMETO.BusinessComponent;

namespace TORMETO.Acc.DataAccess {
    /// <summary>
    /// Derives from ContextBoundObject so that the session, exception and logging context
    /// attributes apply to calls on it. The data methods are virtual, and the journal join
    /// condition sits in the overridable PostgreSqlExtend.
    /// </summary>
    [SessionContext(), ExceptionContext("帳票", "DAREP", ServerLayerType.BusinessLogic), LoggingContextAttribute()]
    internal class DABudgetComparisonReport : ContextBoundObject {
        // ========== 定数 ==========
            #region "メンバ定数定義"
            // 合計予算テーブルの名称
            private const string SumBudgetTableName = "SumBudget";
            // 合計実績テーブルの名称
            private const string SumJournalDateTableName = "SumJDR";
            // 予算金額カラムの名称ベース
            private const string BudgetMoneyColumnNameBase = "BudgetMoney";
            // 実績金額カラムの名称ベース
            private const string ResultsMoneyColumnNameBase = "ResultsMoney";
            #endregion
        // ========== メソッド ==========
            // 予算金額を読み込んで、BEBudgetReportオブジェクトに格納
            // ※データアクセスのメソッド内で使用する補助メソッド。
            protected void SetDataFromReader( IDataReader reader,
                                                Dictionary<int, BEBudgetReport> reportDic,
                                                List<BEMonthRange> fromMonthList,
                                                bool isDateZan,
                                                BudgetType budgetType) {

                // Columns are read strictly by position: KmkId, Summary, SummaryOrder, HojoId and
                // DistributionMode, then one budget column per interval, then, when isDateZan is
                // set, one result column per interval, matching the SELECT built in GetBudgetList.
                int index = 0;
                // A null KmkId comes from the RIGHT OUTER JOIN when a budget group has no Kmk row
                // with UseMode true.
                if (reader.IsDBNull(index)) {
                    // 対象科目のない予算行は帳票に載せない
                    return;
                }
                int KmkId = reader.GetInt32(index); index++;
                string sammary = TableGateway.FromDBString(reader, index); index++;
                int summaryOrder = reader.GetInt32(index); index++;
                int hojoId = TableGateway.FromDBInt(reader, index); index++;
                DistributionMode distributionMode = (DistributionMode)reader.GetInt16(index); index++;

                // One report per KmkId collects the account row plus all of its summary and Hojo
                // rows, which arrive as separate result rows.
                BEBudgetReport report = null;
                if(reportDic.ContainsKey(KmkId)) {
                    report = reportDic[KmkId];
                } else {
                    report = new BEBudgetReport();
                    report.BudgetType = budgetType;
                    report.DisplayItemType = DisplayItemType.Item;
                    report.KmkId = KmkId;
                    reportDic.Add(KmkId, report);
                }
                // 借方/貸方の分配モード
                // 補助科目の場合は科目、本科目、科目内訳、科目内補助内訳の締め方は同じはずなので、科目コードと科目内訳を取得する
                if (summaryOrder == 0 && hojoId == 0) {
                    report.DistributionMode = distributionMode;
                }
                List<BEBudgetMonthlyItem> monthlyItemList = new List<BEBudgetMonthlyItem>();
                List<BEBudgetMonthlyItem> resultList = new List<BEBudgetMonthlyItem>();
                // Each interval contributes one column, labelled with the month of its starting
                // range. Because the lambda captures index, the increments carry over, so with
                // three intervals the budgets are read from columns 5 to 7 and the results start
                // at column 8.
                fromMonthList.ForEach(monthRange => {
                    BEBudgetMonthlyItem monthlyItem = new BEBudgetMonthlyItem();
                    monthlyItem.Month = monthRange.Month;
                    monthlyItem.Money = reader.GetDecimal(index); index ++;
                    monthlyItemList.Add(monthlyItem);
                });
                // isDateZan must be the same condition that added the result columns to the
                // SELECT, otherwise these reads land on the wrong columns.
                if (isDateZan) {
                    fromMonthList.ForEach(monthRange => {
                        BEBudgetMonthlyItem monthlyItem = new BEBudgetMonthlyItem();
                        monthlyItem.Month = monthRange.Month;
                        if (reader.IsDBNull(index) == false) {
                            monthlyItem.Money = reader.GetDecimal(index); index++;
                        }
                        resultList.Add(monthlyItem);
                    });
                }
                // Rows are classified by SummaryOrder and HojoId. Both zero is the account's own
                // row, and a positive SummaryOrder is a summary breakdown row that carries this
                // year's results. Anything else, such as SummaryOrder 0 with HojoId 5, becomes a
                // Hojo row.
                if (summaryOrder == 0 && hojoId == 0) {
                    // 科目行はモード＝"項目"　のみ取得する
                    report.MonthlyItem.AddRange(monthlyItemList);
                } else if (summaryOrder > 0) {
                    BEBudgetRemMonthlyItem itemRow = new BEBudgetRemMonthlyItem();
                    itemRow.Type = DataType.ReportData;
                    itemRow.Summary = sammary;
                    itemRow.SummaryOrder = summaryOrder;
                    itemRow.MonthlyItem.AddRange(monthlyItemList);
                    itemRow.ThisYearResult.AddRange(resultList);
                    report.Rem.Add(itemRow);
                } else {
                    // The Hojo row gets copies of both lists and keeps its own DistributionMode,
                    // since only the account row sets the report's mode.
                    BEBudgetHojoMonthlyItem hojoItemRow = new BEBudgetHojoMonthlyItem() {
                        Type = DataType.ReportData,
                        HojoId = hojoId,
                        DistributionMode = distributionMode,
                        MonthlyItem = new List<BEBudgetMonthlyItem>(monthlyItemList),
                        ThisYearResult = new List<BEBudgetMonthlyItem>(resultList)
                    };
                    report.Hojo.Add(hojoItemRow);
                }
            }

            // 予算金額一覧を取得する
            [MethodExceptionAttribute(ExceptionVerbType.SqlSelect)]
            [TransactionSupport(TransactionMode.Require)]
            public virtual List<BEBudgetReport> GetBudgetList(BEBudgetReportCondition beCondition, BEXComp beXComp, int commonBuId, bool isManagementRem) {
                // Builds one SQL statement in pieces. The outer SELECT and the budget subquery
                // each get one column per interval; these are collected in separate builders
                // during a single pass over IntervalList and appended later in order.
                Database db = new Database();
                StringBuilder queryString = new StringBuilder();
                List<IDbDataParameter> cmdParams = new List<IDbDataParameter>();

                queryString.Append("SELECT Kmk.Id AS KmkId, SumBudget.Summary AS Summary, MAX(SumBudget.SummaryOrder) AS SummaryOrder, SumBudget.HojoId AS HojoId, MAX(SumBudget.DistributionMode) AS DistributionMode");
                StringBuilder budgetColumnPart = new StringBuilder();
                StringBuilder subQueryMonthlyBudgetPart = new StringBuilder();
                StringBuilder resultsColumnPart = new StringBuilder();
                StringBuilder subQueryResultsMoneyPart = new StringBuilder();
                StringBuilder subSubQueryResultsMoneyPart = new StringBuilder();
                List<BEMonthRange> targetFromMonthList = new List<BEMonthRange>();
                // number names the per-interval columns, e.g. BudgetMoney0 and ResultsMoney0 for
                // the first interval, with the matching parameters @MonthFromBudgetMoney0 and
                // @MonthToBudgetMoney0.
                int number = 0;
                beCondition.IntervalList.ForEach(periodDate => {
                    string budgetMoneyColumnName = BudgetMoneyColumnNameBase + number.ToString();
                    string resultsMoneyColumnName = ResultsMoneyColumnNameBase + number.ToString();

                    // The outer column uses MAX because each grouped row has a single SumBudget
                    // row, which the SumJDR join can repeat. The sign is flipped for accounts
                    // whose DrCrMode is not the debit mode, so a credit account with CrMoney 100
                    // and DrMoney 0 shows 100 instead of -100.
                    budgetColumnPart.AppendFormat(", MAX(CASE WHEN Kmk.DrCrMode = @DrCrMode THEN {0}.{1} ELSE (-1) * {0}.{1} END) AS {1}", SumBudgetTableName, budgetMoneyColumnName);
                    // The subquery sums DrMoney minus CrMoney over the Budget months between the
                    // interval's first and last month.
                    subQueryMonthlyBudgetPart.AppendFormat(", SUM(CASE WHEN Budget.Month BETWEEN @MonthFrom{0} AND @MonthTo{0} THEN Budget.DrMoney - Budget.CrMoney ELSE 0 END) AS {0}", budgetMoneyColumnName);
                    // Each interval's DateFrom and DateTo must lie inside one of
                    // beXComp.MonthRanges. The first matching range is used, and it is
                    // dereferenced directly below.
                    BEMonthRange dateFromMonth = beXComp.MonthRanges.Find(target => target.FromDate <= periodDate.DateFrom && periodDate.DateFrom <= target.ToDate);
                    BEMonthRange dateToMonth = beXComp.MonthRanges.Find(target => target.FromDate <= periodDate.DateTo && periodDate.DateTo <= target.ToDate);
                    // 予算金額を取得するための年月配列
                    targetFromMonthList.Add(dateFromMonth);
                    // Month bounds are encoded as Year*10000 + Month*100, so April gives
                    // Year*10000 + 400; this is compared with Budget.Month by BETWEEN.
                    cmdParams.Add(DatabaseFactory.CreateParameter("@MonthFrom" + budgetMoneyColumnName, dateFromMonth.Year * 10000 + dateFromMonth.Month * 100));
                    cmdParams.Add(DatabaseFactory.CreateParameter("@MonthTo" + budgetMoneyColumnName, dateToMonth.Year * 10000 + dateToMonth.Month * 100));


                    // Journal results are added only for date-balance output that is not per
                    // department and only when isManagementRem is set. The same test guards the
                    // SumJDR join and the flag passed to SetDataFromReader.
                    if (beCondition.IsDateZan == true && beCondition.IsBu == false && isManagementRem) {
                        resultsColumnPart.AppendFormat(", SUM(CASE WHEN Kmk.DrCrMode = @DrCrMode THEN {0}.{1} ELSE (-1) * {0}.{1} END) AS {1}", SumJournalDateTableName, resultsMoneyColumnName);
                        subQueryResultsMoneyPart.AppendFormat(", SUM({0}) AS {0}", resultsMoneyColumnName);
                        // 消費税の有無
                        String taxMoney = string.Empty;
                        if (beCondition.IsInTax == true) {
                            taxMoney = " + JD.TaxMoney";
                        }
                        // Each journal line yields its signed, debit-positive amount only in the
                        // column of the interval whose DateClass bounds it falls within, and 0
                        // elsewhere. With IsInTax, the amount is Money + TaxMoney.
                        subSubQueryResultsMoneyPart.AppendFormat(", CASE WHEN JD.DateClass BETWEEN @DateClassFrom{0} AND @DateClassTo{0} THEN CASE WHEN JD.DrCrMode = @DrCrMode THEN JD.Money{1} ELSE (-1) * (JD.Money{1}) END ELSE 0 END AS {0}", resultsMoneyColumnName, taxMoney);
                        // The bounds come from BEJournalTool.GetDateClass, using the Header class
                        // for the start date and the Cus class for the end date.
                        cmdParams.Add(DatabaseFactory.CreateParameter("@DateClassFrom" + resultsMoneyColumnName, BEJournalTool.GetDateClass(periodDate.DateFrom, JournalClass.Header)));
                        cmdParams.Add(DatabaseFactory.CreateParameter("@DateClassTo" + resultsMoneyColumnName, BEJournalTool.GetDateClass(periodDate.DateTo, JournalClass.Cus)));
                    }
                    number++;
                });
                // All budget columns precede all result columns, which is the order
                // SetDataFromReader reads them in.
                queryString.Append(budgetColumnPart);
                queryString.Append(resultsColumnPart);

                // One @DrCrMode parameter serves every CASE expression in both the budget part and
                // the journal part.
                cmdParams.Add(DatabaseFactory.CreateParameter("@DrCrMode", DrCrMode.DrConer));

                queryString.Append(" FROM Kmk");

                // RIGHT OUTER JOIN keeps every budget group even when there is no matching active
                // Kmk row. Those rows have a null KmkId and are dropped by SetDataFromReader.
                queryString.Append(" RIGHT OUTER JOIN (");
                string orderByStr = string.Empty;
                // With no BuId but a common department, or with a single BuId, the stored
                // SummaryOrder is used. Otherwise only rows with a null BuId supply the order and
                // department rows count as 0, so MAX picks the common row's order.
                if (beCondition.BuCondition.BuId == 0 && commonBuId != 0) {
                    // 共通予算指定時（=どの部門にも属さない部門予算表）は、本科目行・科目内訳行も取得
                    orderByStr = "Budget.SummaryOrder";
                } else if (beCondition.BuCondition.BuId == 0 || beCondition.BuCondition.IsGroup) {
                    orderByStr = "CASE WHEN Budget.BuId IS NULL THEN Budget.SummaryOrder ELSE 0 END";
                } else {
                    orderByStr = "Budget.SummaryOrder";
                }
                queryString.AppendFormat("SELECT Budget.KmkId AS KmkId, Budget.Summary AS Summary, MAX({0}) AS SummaryOrder, Budget.HojoId AS HojoId, MAX(Budget.DistributionMode) AS DistributionMode", orderByStr);
                queryString.Append(subQueryMonthlyBudgetPart);
                // The flag is 1 for any group that contains a row with a BuId; it is read by the
                // HAVING clause at the end of the query.
                if (beCondition.BuCondition.BuId > 0 && beCondition.BuCondition.IsGroup) {
                    // グループ予算作成状態のフラグ（件数で判断すると後の条件式を作成するのが難しくなるので、レコード一件でも存在するかのフラグにする）
                    queryString.Append(", MAX(CASE WHEN Budget.BuId IS NOT NULL THEN 1 ELSE 0 END) AS BuRecordFlag");
                }
                queryString.Append(" FROM Budget");
                queryString.Append(" WHERE Budget.BudgetType = @BudgetType");
                cmdParams.Add(DatabaseFactory.CreateParameter("@BudgetType", beCondition.BudgetType));
                StringBuilder buIdInParameterPart = new StringBuilder();
                // A group BuId matches its expanded child departments plus the common rows, and a
                // single BuId matches only itself. With no BuId, a nonzero commonBuId restricts
                // rows to that department; otherwise all departments are summed.
                if (beCondition.BuCondition.BuId > 0) {
                    queryString.Append(" AND ");
                    if (beCondition.BuCondition.IsGroup) {
                        // グループ予算の場合は、子部門分＋共通分のみ取得
                        if (beCondition.BuCondition.BuGroup.ExpandIdList != null && beCondition.BuCondition.BuGroup.ExpandIdList.Count > 0) {
                            queryString.Append("(Budget.BuId IN(");
                            int index = 0;
                            // Each child department gets its own parameter (@BuId0, @BuId1 and so
                            // on). The joined name list is kept in buIdInParameterPart so the
                            // journal filter can reuse it.
                            beCondition.BuCondition.BuGroup.ExpandIdList.ForEach(buId => {
                                if (buIdInParameterPart.Length > 0) { buIdInParameterPart.Append(", "); }
                                string paramaName = "@BuId" + index.ToString();
                                buIdInParameterPart.Append(paramaName);
                                cmdParams.Add(DatabaseFactory.CreateParameter(paramaName, buId));
                                index++;
                            });
                            queryString.Append(buIdInParameterPart);
                            queryString.Append(") OR BuId IS NULL)");
                        } else {
                            queryString.Append("BuId IS NULL");
                        }
                    } else {
                        queryString.Append("Budget.BuId = @BuId");
                        cmdParams.Add(DatabaseFactory.CreateParameter("@BuId", beCondition.BuCondition.BuId));
                    }
                } else if (commonBuId > 0) {
                    queryString.Append(" AND ");
                    queryString.Append("Budget.BuId = @BuId");
                    cmdParams.Add(DatabaseFactory.CreateParameter("@BuId", commonBuId));
                }
                // Grouping by KmkId, Summary and HojoId gives one row per combination of account,
                // summary text and Hojo.
                queryString.Append(" GROUP BY KmkId, Summary, HojoId");
                queryString.Append(") AS SumBudget");

                // Passing @UseMode as true means only Kmk rows with UseMode set take part in the
                // join.
                queryString.Append(" ON Kmk.Id = SumBudget.KmkId AND Kmk.UseMode = @UseMode");
                cmdParams.Add(DatabaseFactory.CreateParameter("@UseMode", true));

                if ((beCondition.IsDateZan == true && beCondition.IsBu == false && isManagementRem)) {
                    queryString.Append(" LEFT OUTER JOIN (");
                    queryString.Append("SELECT KmkId, Summary");
                    queryString.Append(subQueryResultsMoneyPart);
                    queryString.Append(" FROM (");

                    // The innermost query pairs each JournalData line with its JournalRem row by
                    // header id and line number to get that line's summary text. The middle query
                    // then sums the interval columns per KmkId and Summary.
                    queryString.Append("SELECT JD.KmkId AS KmkId, JR.Summary");
                    queryString.Append(subSubQueryResultsMoneyPart);
                    queryString.Append(" FROM JournalData AS JD INNER JOIN JournalRem AS JR ON JD.JournalHeaderId = JR.JournalHeaderId AND JD.LineNumber = JR.LineNumber");

                    queryString.Append(" WHERE ");
                    // 伝票区分を分解して処理区分のみを比較する
                    queryString.Append("JD.DateClass % 100 BETWEEN @JournalClassFrom AND @JournalClassTo");
                    cmdParams.Add(DatabaseFactory.CreateParameter("@JournalClassFrom", beCondition.JournalClassFrom));
                    cmdParams.Add(DatabaseFactory.CreateParameter("@JournalClassTo", beCondition.JournalClassTo));

                    // Only journals in the CheckMade state are counted.
                    queryString.Append(" AND JD.State = @JDState");
                    cmdParams.Add(DatabaseFactory.CreateParameter("@JDState", JournalState.CheckMade));

                    queryString.Append(" AND ");
                    // 自動仕訳もあるので、管理区分も考慮する
                    List<Int16> manageClassFlags = DAReport.GetManageClassFlags(beCondition.ManageClassType);
                    // Each flag from GetManageClassFlags becomes a parameter (@ManageClass0,
                    // @ManageClass1 and so on) inside the IN list.
                    queryString.Append(" ManageClass IN(");
                    int manageClassIndex = 0;
                    manageClassFlags.ForEach(manageClass => {
                        if (manageClassIndex > 0) { queryString.Append(", "); }
                        string paramaName = "@ManageClass" + manageClassIndex.ToString();
                        queryString.Append(paramaName);
                        cmdParams.Add(DatabaseFactory.CreateParameter(paramaName, manageClass));
                        manageClassIndex ++;
                    });
                    queryString.Append(")");

                    // The department filter reuses the @BuId parameters created for the budget
                    // filter, so no new parameters are added here. A commonBuId does not filter
                    // journals.
                    if (beCondition.BuCondition.BuId > 0) {
                        queryString.Append(" AND ");
                        if (beCondition.BuCondition.IsGroup) {
                            // グループ部門の場合、グループ化された集計単位内に含まれる部門に合致する仕訳を取得する
                            queryString.Append("JD.BuId IN(");
                            queryString.Append(buIdInParameterPart);
                            queryString.Append(")");
                        } else {
                            queryString.Append("JD.BuId = @BuId");
                        }
                    }
                    queryString.Append(") AS JDR GROUP BY KmkId, Summary");
                    queryString.Append(") AS SumJDR");

                    queryString.Append(" ON Kmk.Id = SumJDR.KmkId AND Kmk.UseMode = @UseMode");
                    // PostgreSqlExtend appends to the ON clause just written, adding the condition
                    // that the trimmed budget summary occurs in the journal summary.
                    PostgreSqlExtend(queryString);
                }

                // The outer grouping matches the subquery's grouping, so each SumBudget row stays
                // one result row while repeated SumJDR matches are summed into it.
                queryString.Append(" GROUP BY Kmk.Id, SumBudget.Summary, SumBudget.HojoId");
                if (beCondition.BuCondition.BuId > 0 && beCondition.BuCondition.IsGroup) {
                    // グループ部門（事業部）は集計単位内に含まれる部門の合計のみ取得
                    queryString.Append(" HAVING ");
                    // 見た感じではBuRecordFlag != 0でもいいが、一応文字列にしておく
                    queryString.Append("(SumBudget.Summary IS NULL OR SUM(BuRecordFlag) > 0)");
                }
                // Ordering by Kmk.Id, then SummaryOrder, makes each account's rows arrive
                // together, lower SummaryOrder first.
                queryString.Append(" ORDER BY Kmk.Id ASC, SummaryOrder ASC");
                Dictionary<int, BEBudgetReport> reportDic = new Dictionary<int, BEBudgetReport>();
                using (IDataReader reader = db.ExecuteReader(queryString.ToString(), cmdParams.ToArray(), CommandBehavior.Default)) {
                    while(reader.Read()) {
                        // The flag passed here must equal the condition that added the result
                        // columns, so the reader knows whether to read them.
                        SetDataFromReader(reader, reportDic, targetFromMonthList, beCondition.IsDateZan && (beCondition.IsBu == false) && isManagementRem, beCondition.BudgetType);
                    }
                }
                // Returns one report per account, built from every row read.
                return reportDic.Values.ToList();
            }
            /// <summary>
            /// Appended right after the SumJDR ON clause, this limits journal totals to those whose
            /// summary contains the trimmed budget summary, using CHARINDEX. With a null budget
            /// summary the condition is not true, so such rows get no journal match. Subclasses can
            /// override it to change this condition.
            /// </summary>
            protected virtual void PostgreSqlExtend(StringBuilder queryString) {
                queryString.Append(" AND ( CHARINDEX(RTRIM(SumBudget.Summary), SumJDR.Summary) != 0 )");
            }
        // BEBudgetは自分がBuI>0かつIsGroup=falseの場合に使用する。予算一覧部門予算出力などのみから使用。
        protected void SetBuDataFromReader( IDataReader reader,
                                            Dictionary<int, BEBudgetReport> reportDic,
                                            List<BEMonthRange> fromMonthList,
                                            BudgetType budgetType) {

            // Columns are read by position: KmkId, BuId and DistributionMode, then one budget
            // column per interval, matching the SELECT in GetBudgetListBu.
            int index = 0;
            if (reader.IsDBNull(index)) {
                // 対象科目のない予算行は帳票に載せない
                return;
            }
            int KmkId = reader.GetInt32(index); index++;
            int buId = TableGateway.FromDBInt(reader, index); index++;
            DistributionMode distributionMode = (DistributionMode)reader.GetInt16(index); index++;

            // The report's DistributionMode comes from the first row seen for the account; later
            // rows for the same account only add Bu rows.
            BEBudgetReport report = null;
            if (reportDic.ContainsKey(KmkId)) {
                report = reportDic[KmkId];
            } else {
                report = new BEBudgetReport();
                report.BudgetType = budgetType;
                report.DisplayItemType = DisplayItemType.Item;
                report.KmkId = KmkId;
                report.DistributionMode = distributionMode;
                reportDic.Add(KmkId, report);
            }
            List<BEBudgetMonthlyItem> monthlyItemList = new List<BEBudgetMonthlyItem>();
            // index is captured by the lambda, so with two intervals the amounts come from columns
            // 3 and 4.
            fromMonthList.ForEach(monthRange => {
                BEBudgetMonthlyItem monthlyItem = new BEBudgetMonthlyItem();
                monthlyItem.Month = monthRange.Month;
                monthlyItem.Money = reader.GetDecimal(index); index++;
                monthlyItemList.Add(monthlyItem);
            });

            // Each result row holds one department's totals for the account.
            BEBudgetBuMonthlyItem itemRow = new BEBudgetBuMonthlyItem();
            itemRow.BuId = buId;
            itemRow.MonthlyItem.AddRange(monthlyItemList);
            report.Bu.Add(itemRow);
        }

        // 予算金額一覧を取得する（部門予算表用・部門予算入力用）
        [MethodExceptionAttribute(ExceptionVerbType.SqlSelect)]
        [TransactionSupport(TransactionMode.Require)]
        public virtual List<BEBudgetReport> GetBudgetListBu(BEBudgetReportCondition beCondition, BEXComp beXComp) {
            // Unlike GetBudgetList, the subquery here is not grouped: each Budget row yields
            // per-interval amounts, and the outer query sums them per account and department.
            Database db = new Database();
            StringBuilder queryString = new StringBuilder();
            List<IDbDataParameter> cmdParams = new List<IDbDataParameter>();

            queryString.Append("SELECT Kmk.Id AS KmkId, SumBudget.BuId AS BuId, MAX(SumBudget.DistributionMode) AS DistributionMode");
            StringBuilder budgetColumnPart = new StringBuilder();
            StringBuilder subQueryMonthlyBudgetPart = new StringBuilder();
            StringBuilder resultsColumnPart = new StringBuilder();
            List<BEMonthRange> targetFromMonthList = new List<BEMonthRange>();
            int number = 0;
            beCondition.IntervalList.ForEach(periodDate => {
                string budgetMoneyColumnName = BudgetMoneyColumnNameBase + number.ToString();

                // SUM over the ungrouped rows adds up every matching Budget row. The sign flip for
                // non-debit accounts works as in GetBudgetList.
                budgetColumnPart.AppendFormat(", SUM(CASE WHEN Kmk.DrCrMode = @DrCrMode THEN {0}.{1} ELSE (-1) * {0}.{1} END) AS {1}", SumBudgetTableName, budgetMoneyColumnName);
                subQueryMonthlyBudgetPart.AppendFormat(", CASE WHEN Budget.Month BETWEEN @MonthFrom{0} AND @MonthTo{0} THEN Budget.DrMoney - Budget.CrMoney ELSE 0 END AS {0}", budgetMoneyColumnName);
                // Each interval's DateFrom and DateTo must lie inside one of beXComp.MonthRanges,
                // because the first matching range is dereferenced directly below.
                BEMonthRange dateFromMonth = beXComp.MonthRanges.Find(target => target.FromDate <= periodDate.DateFrom && periodDate.DateFrom <= target.ToDate);
                BEMonthRange dateToMonth = beXComp.MonthRanges.Find(target => target.FromDate <= periodDate.DateTo && periodDate.DateTo <= target.ToDate);
                // 予算金額を取得するための年月配列
                targetFromMonthList.Add(dateFromMonth);
                // Uses the same Year*10000 + Month*100 encoding as GetBudgetList for the month
                // bounds.
                cmdParams.Add(DatabaseFactory.CreateParameter("@MonthFrom" + budgetMoneyColumnName, dateFromMonth.Year * 10000 + dateFromMonth.Month * 100));
                cmdParams.Add(DatabaseFactory.CreateParameter("@MonthTo" + budgetMoneyColumnName, dateToMonth.Year * 10000 + dateToMonth.Month * 100));

                number++;
            });
            queryString.Append(budgetColumnPart);
            queryString.Append(resultsColumnPart);

            cmdParams.Add(DatabaseFactory.CreateParameter("@DrCrMode", DrCrMode.DrConer));

            queryString.Append(" FROM Kmk");

            queryString.Append(" RIGHT OUTER JOIN (");
            queryString.Append("SELECT Budget.KmkId AS KmkId, Budget.BuId AS BuId, Budget.DistributionMode AS DistributionMode");
            queryString.Append(subQueryMonthlyBudgetPart);
            if (beCondition.BuCondition.BuId > 0 && beCondition.BuCondition.IsGroup) {
                // グループ予算作成状態のフラグ（件数で判断すると後の条件式を作成するのが難しくなるので、レコード一件でも存在するかのフラグにする）
                queryString.Append(", CASE WHEN Budget.BuId IS NOT NULL THEN 1 ELSE 0 END AS BuRecordFlag");
            }
            queryString.Append(" FROM Budget");
            queryString.Append(" WHERE Budget.BudgetType = @BudgetType");
            cmdParams.Add(DatabaseFactory.CreateParameter("@BudgetType", beCondition.BudgetType));
            // Only department-level account rows are read: a BuId must be set, and rows that have
            // a Hojo or a summary are excluded.
            queryString.Append(" AND Budget.BuId IS NOT NULL");
            queryString.Append(" AND Budget.HojoId IS NULL");
            queryString.Append(" AND Budget.Summary IS NULL");
            StringBuilder buIdInParameterPart = new StringBuilder();
            if (beCondition.BuCondition.BuId > 0)
            {
                queryString.Append(" AND ");
                if (beCondition.BuCondition.IsGroup) {
                    // グループ予算の場合は、子部門分＋共通分のみ取得
                    if (beCondition.BuCondition.BuGroup.ExpandIdList != null && beCondition.BuCondition.BuGroup.ExpandIdList.Count > 0) {
                        queryString.Append("(Budget.BuId IN(");
                        int index = 0;
                        beCondition.BuCondition.BuGroup.ExpandIdList.ForEach(buId => {
                            if (buIdInParameterPart.Length > 0) { buIdInParameterPart.Append(", "); }
                            string paramaName = "@BuId" + index.ToString();
                            buIdInParameterPart.Append(paramaName);
                            cmdParams.Add(DatabaseFactory.CreateParameter(paramaName, buId));
                            index ++;
                        });
                        queryString.Append(buIdInParameterPart);
                        queryString.Append(") OR BuId IS NULL)");
                    } else {
                        queryString.Append("BuId IS NULL");
                    }
                } else {
                    // For a single department, only that department's rows are read.
                    queryString.Append("Budget.BuId = @BuId");
                    cmdParams.Add(DatabaseFactory.CreateParameter("@BuId", beCondition.BuCondition.BuId));
                }
            }
            queryString.Append(") AS SumBudget");
            queryString.Append(" ON Kmk.Id = SumBudget.KmkId AND Kmk.UseMode = @UseMode");
            cmdParams.Add(DatabaseFactory.CreateParameter("@UseMode", true));

            // Produces one row per account and department, so SetBuDataFromReader adds one Bu row
            // for each.
            queryString.Append(" GROUP BY Kmk.Id, SumBudget.BuId");
            queryString.Append(" ORDER BY Kmk.Id ASC");

            Dictionary<int, BEBudgetReport> reportDic = new Dictionary<int, BEBudgetReport>();
            using (IDataReader reader = db.ExecuteReader(queryString.ToString(), cmdParams.ToArray(), CommandBehavior.Default)) {
                while (reader.Read()) {
                    SetBuDataFromReader(reader, reportDic, targetFromMonthList, beCondition.BudgetType);
                }
            }
            return reportDic.Values.ToList();
        }
    }
}
