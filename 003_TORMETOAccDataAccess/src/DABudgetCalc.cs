/*
 * Builds and runs budget aggregation SQL over the BudgetData and BudgetHeader tables. It returns
 * BEBudgetCalc totals for one period, totals per interval month, or only whether any matching row
 * exists. The public methods pick an inner class from the condition's CalcWay and hand off to its
 * inherited Calc, CalcMonthly or IsExist. Each inner class writes its statement in the fixed order
 * of SELECT columns, summed money columns, FROM subquery, WHERE and GROUP BY, and adds every SQL
 * parameter it uses to Params as the text is written. The subclasses differ in their grouping
 * columns, in the key that merges reader rows into entities, and in PreCalc flags that change the
 * date column or drop the budget-type filter.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Text;
using TORMETO.Acc.BusinessEntity;
using TORMETO.BaseFramework.DB;
using TORMETO.BaseFramework;

namespace TORMETO.Acc.DataAccess
{
  /// <summary>
  /// 予算集計取得用のデータアクセスクラスです。
  /// </summary>
  [ExceptionContext("帳票", "DAREP", ServerLayerType.BusinessComponent)]
  [LoggingContext]
  [SessionContext(SessionMode.FullAuto)]
  internal class DABudgetCalc : DACalcBase
  {
    /// <summary>
    /// 予算登録テーブル名です。
    /// </summary>
    private const string HeaderTableName = "BudgetHeader";

    /// <summary>
    /// 予算登録データテーブル名です。
    /// </summary>
    private const string DataTableName = "BudgetData";

    /// <summary>
    /// 検索条件文字列パラメータです。（前残）
    /// </summary>
    private const string zanStr = "@Zan";

    /// <summary>
    /// 検索条件文字列パラメータです。（借/貸）
    /// </summary>
    private const string fromStr = "@From";

    /// <summary>
    /// 検索条件文字列パラメータです。（貸/貸）
    /// </summary>
    private const string toStr = "@To";
    
    /// <summary>
    /// 集計対象予算情報パラメータです。
    /// </summary>
    private const string CalcBudgetNumberStr = "@CalcBudgetNumber";

    /// <summary>
    /// Returns whatever Calc of the inner class chosen from CalcWay yields. An unsupported CalcWay
    /// throws InvalidOperationException from CreateInnerClass before any query text is built.
    /// </summary>
    [MethodExceptionAttribute(ExceptionVerbType.Execute)]
    [TransactionSupport(TransactionMode.Supported)]
    public virtual List<BEBudgetCalc> BudgetCalc(BEBudgetCalcCondition beCondition, List<BEKmk> kmkList, List<BEHojoSimple> hojoList)
    {
      var budgetCalc = this.CreateInnerClass(beCondition, kmkList, hojoList);      
      return budgetCalc.Calc();
    }

    /// <summary>
    /// Per-interval variant keyed by IntDate. Only the Kmk, KmkMgr and KmkBu ways are accepted; the
    /// budget-type ways throw from CreateMonthlyInnerClass.
    /// </summary>
    [MethodExceptionAttribute(ExceptionVerbType.Execute)]
    [TransactionSupport(TransactionMode.Supported)]
    public virtual Dictionary<IntDate, List<BEBudgetCalc>> BudgetCalcMonthly(BEBudgetCalcCondition beCondition, List<BEKmk> kmkList, List<BEHojoSimple> hojoList)
    {
      var budgetCalc = this.CreateMonthlyInnerClass(beCondition, kmkList, hojoList);
      return budgetCalc.CalcMonthly();
    }

    [MethodExceptionAttribute(ExceptionVerbType.Execute)]
    [TransactionSupport(TransactionMode.Supported)]
    public virtual bool IsExist(BEBudgetCalcCondition beCondition)
    {
      // Passes null for both lists, because the existence query selects only the constant 1 and
      // reads no grouping columns.
      var budgetCalc = this.CreateInnerClass(beCondition, null, null);      
      return budgetCalc.IsExist();      
    }

    [MethodExceptionAttribute(ExceptionVerbType.Execute)]
    [TransactionSupport(TransactionMode.Supported)]
    public virtual bool IsExistMonthly(BEBudgetCalcCondition beCondition)
    {
      // Uses the monthly inner class, so the existence test filters on MonthBudgetDate and uses
      // the same WHERE bounds that BudgetCalcMonthly would use.
      var budgetCalc = this.CreateMonthlyInnerClass(beCondition, null, null);  
      return budgetCalc.IsExist();      
    }

    /// <summary>
    /// 予算集計方法によって該当する処理実装を持つインナークラスを生成します。
    /// </summary>
    /// <param name="beCondition">予算集計方法</param>
    /// <param name="kmkList">科目リスト</param>
    /// <returns>集計用インナークラス</returns>
    private DACalcInnerClassBase<BEBudgetCalc, BEBudgetCalcCondition> CreateInnerClass(BEBudgetCalcCondition beCondition,
      List<BEKmk> kmkList, List<BEHojoSimple> hojoList)
    {
      // Each CalcWay maps to one subclass of BudgetCalcForKmk, and the three "Budget" ways also
      // group by NpcBudgetType. Any other value throws rather than falling back to a default.
      switch (beCondition.CalcWay)
      {
        case CalcWayForBudgetCalc.Kmk:
          return new BudgetCalcForKmk(beCondition, kmkList, hojoList);

        case CalcWayForBudgetCalc.KmkMgr:
          return new BudgetCalcForKmkMgr(beCondition, kmkList, hojoList);

        case CalcWayForBudgetCalc.KmkBu:
          return new BudgetCalcForKmkBu(beCondition, kmkList, hojoList);

        case CalcWayForBudgetCalc.KmkBudget:
          return new BudgetCalcForKmkBudget(beCondition, kmkList, hojoList);

        case CalcWayForBudgetCalc.KmkMgrBudget:
          return new BudgetCalcForKmkMgrBudget(beCondition, kmkList, hojoList);

        case CalcWayForBudgetCalc.KmkBuBudget:
          return new BudgetCalcForKmkBuBudget(beCondition, kmkList, hojoList);

        default:
          throw new InvalidOperationException("不正な集計方法です。");
      }
    }

    /// <summary>
    /// 予算集計方法によって該当する処理実装を持つインナークラスを生成します。
    /// （月別）
    /// </summary>
    /// <param name="beCondition">予算集計方法</param>
    /// <param name="kmkList">科目リスト</param>
    /// <returns>集計用インナークラス</returns>
    private DACalcInnerClassBase<BEBudgetCalc, BEBudgetCalcCondition> CreateMonthlyInnerClass(BEBudgetCalcCondition beCondition,
     List<BEKmk> kmkList, List<BEHojoSimple> hojoList)
    {
      switch (beCondition.CalcWay)
      {
        case CalcWayForBudgetCalc.Kmk:
          return new BudgetCalcMonthlyForKmk(beCondition, kmkList, hojoList);

        case CalcWayForBudgetCalc.KmkMgr:
          return new BudgetCalcMonthlyForKmkMgr(beCondition, kmkList, hojoList);

        case CalcWayForBudgetCalc.KmkBu:
          return new BudgetCalcMonthlyForKmkBu(beCondition, kmkList, hojoList);

        // The budget-type groupings have no monthly class, so these ways are rejected with their
        // own message, separate from the unknown-value case.
        case CalcWayForBudgetCalc.KmkBudget:
        case CalcWayForBudgetCalc.KmkMgrBudget:
        case CalcWayForBudgetCalc.KmkBuBudget:
          throw new InvalidOperationException("不正な集計方法です。月次推移表集計はできません。");

        default:
          throw new InvalidOperationException("不正な集計方法です。");
      }
    }

    /// <summary>
    /// 科目ごとの予算集計を行うインナークラスです。
    /// </summary>
    private class BudgetCalcForKmk : DACalcInnerClassBase<BEBudgetCalc, BEBudgetCalcCondition>
    {
      /// <summary>
      /// 既に集計対象予算情報をパラメータに追加済みかどうかを表します。
      /// </summary>
      private bool hasCalcBudgetNumberParam;

      /// <summary>
      /// Each part method adds its parameters to Params while it writes its text, so the SQL and
      /// the parameter list are built together in this order.
      /// </summary>
      protected override string Query
      {
        get
        {
          StringBuilder query = new StringBuilder();

          this.SelectPart(query);
          this.CalcPart(query);
          this.FromPart(query);
          // The opening balance is bounded by CalcDateFrom, and occurrences run from CalcDateFrom
          // to CalcDateTo. These are the same predicates CalcPart puts inside its CASE sums, so
          // the WHERE admits just the rows those sums can count.
          this.WherePart(query, this.Condition.CalcDateFrom, this.Condition.CalcDateFrom, this.Condition.CalcDateTo);
          this.GroupPart(query);

          return query.ToString();
        }
      }

      /// <summary>
      /// Existence query with no sums and no GROUP BY: the constant 1 over the same FROM and WHERE
      /// as Query, with DatabaseFactory supplying row-limit text both before and after the
      /// statement.
      /// </summary>
      protected override string QueryExist
      {
        get
        {
          StringBuilder query = new StringBuilder();
          // 帳票テンプレート作成ツールでは、命令と集計関数の組み合わせ部分の「件数」「存在有無」を扱わない。
          // そのため、部分的にHardCodeする
          query.AppendFormat("SELECT {0} 1 ", DatabaseFactory.GetTopForSqlServer(1));
          this.FromPart(query);
          this.WherePart(query, this.Condition.CalcDateFrom, this.Condition.CalcDateFrom, this.Condition.CalcDateTo);
          query.AppendFormat(" {0} ", DatabaseFactory.GetTopForPostgeSql(1));
          return query.ToString();
        }
      }

      public BudgetCalcForKmk(BEBudgetCalcCondition beCondition, List<BEKmk> kmkList, List<BEHojoSimple> hojoList)
        : base(beCondition, kmkList, hojoList)
      {
        
      }

      protected override void PreCalc()
      {
        this.hasCalcBudgetNumberParam = false;
      }

      /// <summary>
      /// Opening-balance existence by KmkRank is not offered for budgets, and every call throws.
      /// </summary>
      public override List<int> ExistsKmkHojoZan(KmkRank kmkRank)
      {
        throw new InvalidOperationException("予算集計にこの機能はありません。");
      }

      /// <summary>
      /// Adds one reader row's amounts to the entities that row maps to. month is the column suffix
      /// that CalcPartInner appended when it named the ZenZanMoney and Money columns.
      /// </summary>
      protected sealed override void SetMoneyInner(IDataReader reader, Dictionary<PTupleBase, BEBudgetCalc> budgetCalcDict, string month)
      {
        // A row whose requested sums are all zero creates no entity, so keys that carry only zero
        // amounts never enter budgetCalcDict.
        if (!this.IsExistMoney(reader, month))
        {
          return;
        }

        // Each entity in target receives the same signed amounts below.
        var target = this.CreateTargetBudgetCalc(reader, budgetCalcDict);

        if (this.CalculatesZenZan)
        {
          decimal zenZanMoney = reader.GetDecimal(reader.GetOrdinal(string.Format("ZenZanMoney{0}", month)));
          foreach (var t in target)
          {
            // The SQL sums DrMoney - CrMoney. Dr-mode entities keep that sign and all others flip
            // it. Example: DrMoney 200 and CrMoney 700 give -500, which adds -500 to a Dr entity
            // and +500 to any other entity.
            t.ZenZanMoney += (t.DrCrMode == DrCrMode.Dr ? 1 : -1) * zenZanMoney;
          }
        }

        if (this.CalculatesOccur)
        {
          decimal occurMoney = reader.GetDecimal(reader.GetOrdinal(string.Format("Money{0}", month)));
          foreach (var t in target)
          {
            // Applies the same sign rule as the opening balance, here to the occurrence sum.
            t.Money += (t.DrCrMode == DrCrMode.Dr ? 1 : -1) * occurMoney;
          }
        }
      }       

      /// <summary>
      /// Reads the three Kmk-level ids from the current row and lets AddCalcEntityForBuildUp fill
      /// the list of entities the row's amounts go to.
      /// </summary>
      private List<BEBudgetCalc> CreateTargetBudgetCalc(IDataReader reader, Dictionary<PTupleBase, BEBudgetCalc> budgetCalcDict)
      {      
        int kmkId = reader.GetInt32(reader.GetOrdinal("KmkId"));
        int cyuId = TableGateway.FromDBInt(reader, reader.GetOrdinal("CyuId"));
        int shoId = TableGateway.FromDBInt(reader, reader.GetOrdinal("ShoId"));              

        List<BEBudgetCalc> target = new List<BEBudgetCalc>();

        this.AddCalcEntityForBuildUp(kmkId, cyuId, shoId, target, budgetCalcDict, reader);

        return target;
      }

      /// <summary>
      /// Checks only the columns that CalcPartInner wrote for the enabled parts, because GetOrdinal
      /// is not asked for a column that was never selected.
      /// </summary>
      private bool IsExistMoney(IDataReader reader, string month)
      {
        if (CalculatesZenZan)
        {
          if (reader.GetDecimal(reader.GetOrdinal(string.Format("ZenZanMoney{0}", month)))
            != decimal.Zero)
          {
            return true;
          }
        }

        if (CalculatesOccur)
        {
          if (reader.GetDecimal(reader.GetOrdinal(string.Format("Money{0}", month)))
            != decimal.Zero)
          {
            return true;
          }
        }

        return false;
      }

      /// <summary>
      /// Leading non-aggregated columns. They must match GroupPart, and the trailing ", " expects
      /// CalcPart to follow.
      /// </summary>
      protected virtual void SelectPart(StringBuilder query)
      {
        query.Append("SELECT KmkId, CyuId, ShoId, ");
      }

      protected virtual void CalcPart(StringBuilder query)
      {
        // Month 0 means no parameter suffix, and isLastMonth is true, so the single pair of
        // columns ends with a space before FROM.
        this.CalcPartInner(query, 0, Condition.CalcDateFrom, Condition.CalcDateTo, true);
      }

      protected void CalcPartInner(StringBuilder query, int month, IntDate fromDate, IntDate toDate, bool isLastMonth)
      {
        var paramSuffix = month > 0 ? month.ToString() : string.Empty;

        if (CalculatesZenZan)
        {
          var zenZanQuery = this.GetZenZanConditionQuery(fromDate, paramSuffix);
          if (string.IsNullOrEmpty(zenZanQuery))
          {
            // No opening-balance predicate applies, so a constant keeps the ZenZanMoney column
            // present for SetMoneyInner to read.
            query.AppendFormat("0.0 AS ZenZanMoney{0} ", paramSuffix);
          }
          else
          {
            // Rows that fail the opening-balance predicate add 0.0, so a single pass over the
            // joined rows yields both the opening-balance and occurrence sums.
            query.AppendFormat("SUM(CASE WHEN ({0}) THEN DrMoney - CrMoney ELSE 0.0 END) AS ZenZanMoney{1} "
              , zenZanQuery, paramSuffix);
          }

          // Writes the separator only when a Money column follows.
          if (CalculatesOccur)
          {
            query.AppendFormat(", ");
          }
        }

        if (CalculatesOccur)
        {          
          query.AppendFormat("SUM(CASE WHEN ({0}) THEN DrMoney - CrMoney ELSE 0.0 END) AS Money{1} "
            , this.GetOccurConditionQuery(fromDate, toDate, paramSuffix), paramSuffix);
        }

        // The last period ends without a comma so FromPart's text follows directly; earlier
        // periods leave a comma for the next pair of columns.
        if (isLastMonth)
        {
          query.Append(" ");
        }
        else
        {
          query.Append(", ");
        }
      }

      /// <summary>
      /// Returns the predicate that selects opening-balance rows for fromDate, or an empty string
      /// when there is no opening balance, and registers only the parameters that the predicate
      /// refers to.
      /// </summary>
      private string GetZenZanConditionQuery(IntDate fromDate, string paramSuffix)
      {
        // When budget types are in use and the source type is NoUse, there is no opening balance.
        // Callers then write 0.0, or leave the predicate out of the WHERE.
        if (!Condition.IsBudgetTypeNoUse &&
          Condition.CalcBudgetTypeFrom == NpcBudgetType.NoUse)
        {
          return string.Empty;
        }

        StringBuilder query = new StringBuilder();
        string zanParamName = string.Format("{0}{1}", zanStr, paramSuffix);

        // Budget-type-agnostic mode: every row dated before fromDate counts, whatever its
        // NpcBudgetType.
        if (Condition.IsBudgetTypeNoUse)
        {
          query.AppendFormat("Date < {0} ", zanParamName);
          Params.Add(DatabaseFactory.CreateParameter(zanParamName, fromDate));
        }
        else
        {
          bool hasBudgetNumber = false;
          switch (Condition.CalcBudgetTypeFrom)
          {
            case NpcBudgetType.TormetoPosting:
              hasBudgetNumber = true;
              // TormetoPosting source: NoUse rows up to the date, earlier-numbered
              // TormetoPosting rows before the date, and Posting rows before the date form the
              // opening balance.
              query.AppendFormat("(NpcBudgetType = {0} AND Date <= {1}) OR ", (short)NpcBudgetType.NoUse, zanParamName);
              // The BudgetNumber test uses the shared @CalcBudgetNumber parameter, which has no
              // suffix, so every period and the WHERE compare against the same number.
              query.AppendFormat("(NpcBudgetType = {0} AND BudgetNumber < {1} AND Date < {2}) OR ",
                (short)NpcBudgetType.TormetoPosting, CalcBudgetNumberStr, zanParamName);
              query.AppendFormat("(NpcBudgetType = {0} AND Date < {1}) ",
                (short)NpcBudgetType.Posting, zanParamName);
              break;

            case NpcBudgetType.Posting:
              hasBudgetNumber = true;
              // Posting source: NoUse and TormetoPosting rows up to the date, and
              // earlier-numbered Posting rows before the date, form the opening balance.
              query.AppendFormat("(NpcBudgetType = {0} AND Date <= {1}) OR ", (short)NpcBudgetType.NoUse, zanParamName);
              query.AppendFormat("(NpcBudgetType = {0} AND Date <= {1}) OR ", (short)NpcBudgetType.TormetoPosting, zanParamName);
              query.AppendFormat("(NpcBudgetType = {0} AND BudgetNumber < {1} AND Date < {2}) ",
                (short)NpcBudgetType.Posting, CalcBudgetNumberStr, zanParamName);
              break;

            // Previous source: all rows of the three types count, with no date or number test, so
            // this branch registers no parameters.
            case NpcBudgetType.Previous:
              query.AppendFormat("NpcBudgetType = {0} OR NpcBudgetType = {1} OR NpcBudgetType = {2} ",
                (short)NpcBudgetType.NoUse, (short)NpcBudgetType.TormetoPosting, (short)NpcBudgetType.Posting);
              break;

            default:
              throw new InvalidOperationException("予算区分が不正です。");
          }
          
          // Only the TormetoPosting and Posting predicates refer to the date and number
          // parameters, so parameters are added only in those cases.
          if (hasBudgetNumber)
          {
            Params.Add(DatabaseFactory.CreateParameter(zanParamName, fromDate));
            // @CalcBudgetNumber can appear in many predicates of one statement, once for each
            // month and once in the WHERE, so it is added at most once until PreCalc clears the
            // flag.
            if (!this.hasCalcBudgetNumberParam)
            {
              Params.Add(DatabaseFactory.CreateParameter(CalcBudgetNumberStr, Condition.CalcBudgetNumber));
              this.hasCalcBudgetNumberParam = true;
            }
          }
        }

        return query.ToString();
      }

      /// <summary>
      /// Returns a predicate for rows dated from fromDate to toDate, both ends inclusive under
      /// BETWEEN, and always registers both suffixed parameters.
      /// </summary>
      private string GetOccurConditionQuery(IntDate fromDate, IntDate toDate, string paramSuffix)
      {
        string fromParamName = string.Format("{0}{1}", fromStr, paramSuffix);
        string toParamName = string.Format("{0}{1}", toStr, paramSuffix);

        Params.Add(DatabaseFactory.CreateParameter(fromParamName, fromDate));
        Params.Add(DatabaseFactory.CreateParameter(toParamName, toDate));

        if (Condition.IsBudgetTypeNoUse)
        {
          return string.Format("Date BETWEEN {0} AND {1}", fromParamName, toParamName);
        }
        else
        {
          // With budget types in use, occurrences count only rows of CalcBudgetTypeFrom, while the
          // opening balance can also take in rows of other types.
          return string.Format("(Date BETWEEN {0} AND {1}) AND NpcBudgetType = {2}",
            fromParamName, toParamName, (short)Condition.CalcBudgetTypeFrom);
        }
      }

      /// <summary>
      /// Writes a derived table named JoinBudget. It joins filtered BudgetData rows to filtered
      /// BudgetHeader rows on the header Id and exposes a single Date column for all later
      /// predicates.
      /// </summary>
      protected void FromPart(StringBuilder query)
      {
        query.Append("FROM (");

        // Monthly calculations date each row by the data row's MonthBudgetDate; otherwise the
        // header's BudgetDate is used, so the same Date predicates serve both cases.
        string budgetDate = this.Condition.IsMonthBudgetCalc ? "MonthBudgetDate" : "BudgetDate";
        // サブクエリ整理
        query.AppendFormat("SELECT BudgetHeaderId, KmkId, CyuId, ShoId, Month, {0} AS Date, DrMoney, CrMoney, MgrId, BuId, NpcBudgetType, BudgetNumber ", budgetDate);
        // 予算データ絞込み
        query.AppendFormat("FROM (SELECT BudgetHeaderId, KmkId, CyuId, ShoId, Month, MonthBudgetDate, DrMoney, CrMoney FROM {0} ", DataTableName);
        this.WhereDataPart(query);
        // Aliasing the filtered subquery with the table name lets the ON clause below refer to
        // BudgetData.BudgetHeaderId.
        query.AppendFormat(") AS {0} ", DataTableName);
        // 予算登録絞込み
        query.AppendFormat("INNER JOIN (SELECT Id, MgrId, BuId, NpcBudgetType, BudgetNumber, BudgetDate FROM {0} ", HeaderTableName);
        this.WhereHeaderPart(query);
        // テーブル結合
        query.AppendFormat(") AS {0} ON BudgetHeader.Id = BudgetData.BudgetHeaderId", HeaderTableName);
       
        query.Append(") AS JoinBudget ");
      }

      /// <summary>
      /// 予算データ／予算登録の絞込みを行うクエリを作成します。
      /// </summary>
      /// <param name="query">クエリ</param>
      private void WhereDataPart(StringBuilder query)
      {
        WhereQueryBuilder qb = new WhereQueryBuilder();

        // The Kmk filter comes from WhereKmkPart, which is called with the column name CyuId.
        this.WhereKmkPart(qb, "CyuId");
        
        // Only data rows whose BudgetDataType is MonthBudget are read.
        qb.Append<BudgetDataType>("BudgetDataType", BudgetDataType.MonthBudget, false);
        

        // The builder's parameters go into Params together with its text, which keeps the
        // statement and the parameter list in step.
        Params.AddRange(qb.Parameters);
        query.Append(qb.ToString());
      }

      /// <summary>
      /// 予算データ／予算登録の絞込みを行うクエリを作成します。
      /// </summary>
      /// <param name="query">クエリ</param>
      private void WhereHeaderPart(StringBuilder query)
      {
        WhereQueryBuilder qb = new WhereQueryBuilder();

        this.WhereMgrBuPart(qb);
        
        // Headers are range-filtered on BudgetDate, and CalcDateTo is the only bound value passed.
        qb.AppendObjectRange("BudgetDate", false, null, true, (int)Condition.CalcDateTo);

        // Unless unapproved budgets are requested, only headers in the Registered state take part
        // in the join.
        if (!Condition.ContainsNoApproval)
        {
          qb.Append<BudgetRegisterState>("BudgetRegisterState", BudgetRegisterState.Registered, false);
        }
         
        Params.AddRange(qb.Parameters);
        query.Append(qb.ToString());
      }

      /// <summary>
      /// Joins the opening-balance and occurrence predicates with OR. The suffix All keeps their
      /// parameter names apart from the numbered or empty suffixes that CalcPartInner uses.
      /// </summary>
      protected void WherePart(StringBuilder query, IntDate zanDate, IntDate fromDate, IntDate toDate)
      {  
        var zanQuery = CalculatesZenZan ? this.GetZenZanConditionQuery(zanDate, "All") : string.Empty;            
        var occurQuery = CalculatesOccur ? this.GetOccurConditionQuery(fromDate, toDate, "All") : string.Empty;

        // If neither part gives a predicate, there is nothing to sum and the build throws.
        // Example: CalculatesOccur is off while budget types are in use with a NoUse source.
        if (string.IsNullOrEmpty(zanQuery) && string.IsNullOrEmpty(occurQuery))
        {
          throw new InvalidOperationException("前残、発生ともに取得できません。集計条件を確認してください。");
        }

        if (!string.IsNullOrEmpty(zanQuery) && !string.IsNullOrEmpty(occurQuery))
        {
          query.AppendFormat("WHERE ({0}) OR ({1}) ", zanQuery, occurQuery);
        }
        else if(!string.IsNullOrEmpty(zanQuery))
        {
          query.AppendFormat("WHERE ({0}) ", zanQuery);
        }
        else
        {
          query.AppendFormat("WHERE ({0}) ", occurQuery);
        }
      }

      /// <summary>
      /// Must list exactly the non-aggregated columns written by SelectPart.
      /// </summary>
      protected virtual void GroupPart(StringBuilder query)
      {
        query.Append("GROUP BY KmkId, CyuId, ShoId");
      }
    }

    /// <summary>
    /// 科目／補助／部門ごとの予算集計を行うインナークラスです。
    /// </summary>
    private class BudgetCalcForKmkBu : BudgetCalcForKmk
    {
      public BudgetCalcForKmkBu(BEBudgetCalcCondition beCondition, List<BEKmk> kmkList, List<BEHojoSimple> hojoList)
        : base(beCondition, kmkList, hojoList)
      {
      }

      /// <summary>
      /// Adds MgrId and BuId to the grouping, and GroupPart and AddCalcEntityCore use the same five
      /// columns.
      /// </summary>
      protected override void SelectPart(StringBuilder query)
      {
        query.Append("SELECT KmkId, CyuId, ShoId, MgrId, BuId, ");
      }

      protected override void GroupPart(StringBuilder query)
      {
        query.Append("GROUP BY KmkId, CyuId, ShoId, MgrId, BuId ");
      }

      /// <summary>
      /// Finds or creates the entity for the key (Kmk, Cyu, Sho, Mgr, Bu). If GetKmkDrCrMode
      /// returns null, nothing is created or added to the list. An existing dictionary entry is
      /// reused, so repeated keys share one entity.
      /// </summary>
      protected override void AddCalcEntityCore(int kmkId, int cyuId, int shoId, List<BEBudgetCalc> budgetCalcList, Dictionary<PTupleBase, BEBudgetCalc> budgetCalcDict, IDataReader reader)
      {
        int mgrId = reader.GetInt32(reader.GetOrdinal("MgrId"));
        int buId = reader.GetInt32(reader.GetOrdinal("BuId"));

        BEBudgetCalc budgetCalc;      
        var key = PTuple.Create(kmkId, cyuId, shoId, mgrId, buId);
        if (!budgetCalcDict.TryGetValue(key, out budgetCalc))
        {
          var drCrMode = this.GetKmkDrCrMode(kmkId, cyuId, shoId);
          if (drCrMode == null)
          {
            return;
          }

          budgetCalc = new BEBudgetCalc();
          budgetCalc.KmkId = kmkId;
          // The Cyu id is stored in HojoId.
          budgetCalc.HojoId = cyuId;
          budgetCalc.ShoId = shoId;
          budgetCalc.MgrId = mgrId;
          budgetCalc.BuId = buId;
          budgetCalc.DrCrMode = (DrCrMode)drCrMode;
          budgetCalcDict.Add(key, budgetCalc);
        }

        budgetCalcList.Add(budgetCalc);
      }
    }

    /// <summary>
    /// 科目／補助／部門／予算区分ごとの予算集計を行うインナークラスです。
    /// </summary>
    private class BudgetCalcForKmkBuBudget : BudgetCalcForKmk
    {
      public BudgetCalcForKmkBuBudget(BEBudgetCalcCondition beCondition, List<BEKmk> kmkList, List<BEHojoSimple> hojoList)
        : base(beCondition, kmkList, hojoList)
      {
      }

      protected override void PreCalc()
      {
        base.PreCalc();
        // Forces budget-type-agnostic predicates: the opening balance takes every row before the
        // date and occurrences ignore CalcBudgetTypeFrom. Grouping by NpcBudgetType then splits
        // the totals by type. The flag is set on Condition itself.
        Condition.IsBudgetTypeNoUse = true;
      }

      protected override void SelectPart(StringBuilder query)
      {
        query.Append("SELECT KmkId, CyuId, ShoId, MgrId, BuId, NpcBudgetType, ");
      }

      protected override void GroupPart(StringBuilder query)
      {
        query.Append("GROUP BY KmkId, CyuId, ShoId, MgrId, BuId, NpcBudgetType ");
      }

      protected override void AddCalcEntityCore(int kmkId, int cyuId, int shoId, List<BEBudgetCalc> budgetCalcList, Dictionary<PTupleBase, BEBudgetCalc> budgetCalcDict, IDataReader reader)
      {
        int mgrId = reader.GetInt32(reader.GetOrdinal("MgrId"));
        int buId = reader.GetInt32(reader.GetOrdinal("BuId"));
        // NpcBudgetType is read as a 16-bit value and becomes part of the key, so each type gets
        // its own entity.
        NpcBudgetType budgetType = (NpcBudgetType)reader.GetInt16(reader.GetOrdinal("NpcBudgetType"));

        BEBudgetCalc budgetCalc;
        var key = PTuple.Create(kmkId, cyuId, shoId, mgrId, buId, budgetType);
        if (!budgetCalcDict.TryGetValue(key, out budgetCalc))
        {
          var drCrMode = this.GetKmkDrCrMode(kmkId, cyuId, shoId);
          if (drCrMode == null)
          {
            return;
          }

          budgetCalc = new BEBudgetCalc();
          budgetCalc.KmkId = kmkId;
          budgetCalc.HojoId = cyuId;
          budgetCalc.ShoId = shoId;
          budgetCalc.MgrId = mgrId;
          budgetCalc.BuId = buId;
          budgetCalc.BudgetType = budgetType;
          budgetCalc.DrCrMode = (DrCrMode)drCrMode;
          budgetCalcDict.Add(key, budgetCalc);
        }

        budgetCalcList.Add(budgetCalc);
      }
    }

    /// <summary>
    /// 科目／補助／予算区分ごとの予算集計を行うインナークラスです。
    /// </summary>
    private class BudgetCalcForKmkBudget : BudgetCalcForKmk
    {
      public BudgetCalcForKmkBudget(BEBudgetCalcCondition beCondition, List<BEKmk> kmkList, List<BEHojoSimple> hojoList)
        : base(beCondition, kmkList, hojoList)
      {
      }

      protected override void PreCalc()
      {
        base.PreCalc();
        // Like the other budget-type classes, this sets IsBudgetTypeNoUse so the predicates cover
        // all types, and the NpcBudgetType grouping then separates them.
        Condition.IsBudgetTypeNoUse = true;
      }

      protected override void SelectPart(StringBuilder query)
      {
        query.Append("SELECT KmkId, CyuId, ShoId, NpcBudgetType, ");
      }

      protected override void GroupPart(StringBuilder query)
      {
        query.Append("GROUP BY KmkId, CyuId, ShoId, NpcBudgetType ");
      }

      /// <summary>
      /// The key is (Kmk, Cyu, Sho, NpcBudgetType). MgrId and BuId are not selected here, so they
      /// are not read.
      /// </summary>
      protected override void AddCalcEntityCore(int kmkId, int cyuId, int shoId, List<BEBudgetCalc> budgetCalcList, Dictionary<PTupleBase, BEBudgetCalc> budgetCalcDict, IDataReader reader)
      {
        NpcBudgetType budgetType = (NpcBudgetType)reader.GetInt16(reader.GetOrdinal("NpcBudgetType"));

        BEBudgetCalc budgetCalc;
        var key = PTuple.Create(kmkId, cyuId, shoId, budgetType);
        if (!budgetCalcDict.TryGetValue(key, out budgetCalc))
        {
          var drCrMode = this.GetKmkDrCrMode(kmkId, cyuId, shoId);
          if (drCrMode == null)
          {
            return;
          }

          budgetCalc = new BEBudgetCalc();
          budgetCalc.KmkId = kmkId;
          budgetCalc.HojoId = cyuId;
          budgetCalc.ShoId = shoId;
          budgetCalc.BudgetType = budgetType;
          budgetCalc.DrCrMode = (DrCrMode)drCrMode;
          budgetCalcDict.Add(key, budgetCalc);
        }

        budgetCalcList.Add(budgetCalc);
      }
    }

    /// <summary>
    /// 科目／補助／予算区分ごとの予算集計を行うインナークラスです。
    /// </summary>
    private class BudgetCalcForKmkMgrBudget : BudgetCalcForKmk
    {
      public BudgetCalcForKmkMgrBudget(BEBudgetCalcCondition beCondition, List<BEKmk> kmkList, List<BEHojoSimple> hojoList)
        : base(beCondition, kmkList, hojoList)
      {
      }

      protected override void PreCalc()
      {
        base.PreCalc();
        // Same budget-type-agnostic switch as the other budget-type classes, with MgrId added to
        // the grouping.
        Condition.IsBudgetTypeNoUse = true;
      }

      protected override void SelectPart(StringBuilder query)
      {
        query.Append("SELECT KmkId, CyuId, ShoId, MgrId, NpcBudgetType, ");
      }

      protected override void GroupPart(StringBuilder query)
      {
        query.Append("GROUP BY KmkId, CyuId, ShoId, MgrId, NpcBudgetType ");
      }

      protected override void AddCalcEntityCore(int kmkId, int cyuId, int shoId, List<BEBudgetCalc> budgetCalcList, Dictionary<PTupleBase, BEBudgetCalc> budgetCalcDict, IDataReader reader)
      {
        int mgrId = reader.GetInt32(reader.GetOrdinal("MgrId"));
        NpcBudgetType budgetType = (NpcBudgetType)reader.GetInt16(reader.GetOrdinal("NpcBudgetType"));

        BEBudgetCalc budgetCalc;
        // The key must list the same columns as GroupPart, or rows from different groups would
        // merge into one entity.
        var key = PTuple.Create(kmkId, cyuId, shoId, mgrId, budgetType);
        if (!budgetCalcDict.TryGetValue(key, out budgetCalc))
        {
          var drCrMode = this.GetKmkDrCrMode(kmkId, cyuId, shoId);
          if (drCrMode == null)
          {
            return;
          }

          budgetCalc = new BEBudgetCalc();
          budgetCalc.KmkId = kmkId;
          budgetCalc.HojoId = cyuId;
          budgetCalc.ShoId = shoId;
          budgetCalc.MgrId = mgrId;
          budgetCalc.BudgetType = budgetType;
          budgetCalc.DrCrMode = (DrCrMode)drCrMode;
          budgetCalcDict.Add(key, budgetCalc);
        }

        budgetCalcList.Add(budgetCalc);
      }
    }

    /// <summary>
    /// 科目ごとの予算集計（月別）を行うインナークラスです。
    /// </summary>
    private class BudgetCalcMonthlyForKmk : BudgetCalcForKmk
    {
      /// <summary>
      /// Uses the same part order as the single-period query, but the WHERE opening-balance bound
      /// is CalcDateTo. Each interval's CASE tests rows before its own DateFrom, so the WHERE must
      /// let those rows through. Example: intervals starting April 1, May 1 and June 1 need rows
      /// before June 1, which an April 1 bound would drop.
      /// </summary>
      protected override string Query
      {
        get
        {
          var query = new StringBuilder();

          this.SelectPart(query);
          this.CalcPart(query);
          this.FromPart(query);
          this.WherePart(query, this.Condition.CalcDateTo, this.Condition.CalcDateFrom, this.Condition.CalcDateTo);
          this.GroupPart(query);

          return query.ToString();
        }
      }

      /// <summary>
      /// Uses the same FROM and WHERE bounds as the monthly Query, so existence agrees with what
      /// BudgetCalcMonthly reads.
      /// </summary>
      protected override string QueryExist
      {
        get
        {
          StringBuilder query = new StringBuilder();
          // 帳票テンプレート作成ツールでは、命令と集計関数の組み合わせ部分の「件数」「存在有無」を扱わない。
          // そのため、部分的にHardCodeする
          query.AppendFormat("SELECT {0} 1 ", DatabaseFactory.GetTopForSqlServer(1));
          this.FromPart(query);
          this.WherePart(query, this.Condition.CalcDateTo, this.Condition.CalcDateFrom, this.Condition.CalcDateTo);
          query.AppendFormat(" {0} ", DatabaseFactory.GetTopForPostgeSql(1));
          
          return query.ToString();
        }
      }

      public BudgetCalcMonthlyForKmk(BEBudgetCalcCondition beCondition, List<BEKmk> kmkList, List<BEHojoSimple> hojoList)
        : base(beCondition, kmkList, hojoList)
      {
      }

      protected override void PreCalc()
      {
        base.PreCalc();
        // Makes FromPart date rows by the data row's MonthBudgetDate for this class and all its
        // subclasses.
        Condition.IsMonthBudgetCalc = true;
      }

      /// <summary>
      /// Writes one ZenZanMoney and Money pair per interval, numbered from 1 so the names never
      /// clash with the unsuffixed single-period ones. Example: three intervals give ZenZanMoney1
      /// to ZenZanMoney3 and Money1 to Money3.
      /// </summary>
      protected override void CalcPart(StringBuilder query)
      {
        for (int i = 0; i < this.Condition.IntervalList.Count; i++)
        {
          // Only the final interval omits the trailing comma that separates it from the next pair.
          bool isLastMonth =(i == this.Condition.IntervalList.Count - 1);
          this.CalcPartInner(query, i + 1, this.Condition.IntervalList[i].DateFrom, this.Condition.IntervalList[i].DateTo, isLastMonth);
        }
      }
    }

    /// <summary>
    /// 科目／補助／部門ごとの予算集計（月別）を行うインナークラスです。
    /// </summary>
    private class BudgetCalcMonthlyForKmkBu : BudgetCalcMonthlyForKmk
    {
      public BudgetCalcMonthlyForKmkBu(BEBudgetCalcCondition beCondition, List<BEKmk> kmkList, List<BEHojoSimple> hojoList)
        : base(beCondition, kmkList, hojoList)
      {
      }

      /// <summary>
      /// Groups by MgrId and BuId, matching the key built in AddCalcEntityCore below.
      /// </summary>
      protected override void SelectPart(StringBuilder query)
      {
        query.Append("SELECT KmkId, CyuId, ShoId, MgrId, BuId, ");
      }

      protected override void GroupPart(StringBuilder query)
      {
        query.Append("GROUP BY KmkId, CyuId, ShoId, MgrId, BuId ");
      }

      protected override void AddCalcEntityCore(int kmkId, int cyuId, int shoId, List<BEBudgetCalc> budgetCalcList, Dictionary<PTupleBase, BEBudgetCalc> budgetCalcDict, IDataReader reader)
      {
        int mgrId = reader.GetInt32(reader.GetOrdinal("MgrId"));
        int buId = reader.GetInt32(reader.GetOrdinal("BuId"));

        BEBudgetCalc budgetCalc;
        // Same five-part key as BudgetCalcForKmkBu; rows whose DrCrMode lookup returns null create
        // no entity.
        var key = PTuple.Create(kmkId, cyuId, shoId, mgrId, buId);
        if (!budgetCalcDict.TryGetValue(key, out budgetCalc))
        {
          var drCrMode = this.GetKmkDrCrMode(kmkId, cyuId, shoId);
          if (drCrMode == null)
          {
            return;
          }

          budgetCalc = new BEBudgetCalc();
          budgetCalc.KmkId = kmkId;
          budgetCalc.HojoId = cyuId;
          budgetCalc.ShoId = shoId;
          budgetCalc.MgrId = mgrId;
          budgetCalc.BuId = buId;
          budgetCalc.DrCrMode = (DrCrMode)drCrMode;
          budgetCalcDict.Add(key, budgetCalc);
        }

        budgetCalcList.Add(budgetCalc);
      }
    }

    /// <summary>
    /// 科目／補助ごとの予算集計（月別）を行うインナークラスです。
    /// </summary>
    private class BudgetCalcMonthlyForKmkMgr : BudgetCalcMonthlyForKmk
    {
      public BudgetCalcMonthlyForKmkMgr(BEBudgetCalcCondition beCondition, List<BEKmk> kmkList, List<BEHojoSimple> hojoList)
        : base(beCondition, kmkList, hojoList)
      {
      }

      /// <summary>
      /// Adds MgrId to the grouping, matching the four-part key below.
      /// </summary>
      protected override void SelectPart(StringBuilder query)
      {
        query.Append("SELECT KmkId, CyuId, ShoId, MgrId, ");
      }

      protected override void GroupPart(StringBuilder query)
      {
        query.Append("GROUP BY KmkId, CyuId, ShoId, MgrId ");
      }

      protected override void AddCalcEntityCore(int kmkId, int cyuId, int shoId, List<BEBudgetCalc> budgetCalcList, Dictionary<PTupleBase, BEBudgetCalc> budgetCalcDict, IDataReader reader)
      {
        int mgrId = reader.GetInt32(reader.GetOrdinal("MgrId"));

        BEBudgetCalc budgetCalc;      
        // Finds or creates the entity for (Kmk, Cyu, Sho, Mgr); a null DrCrMode skips the row
        // without adding anything to the list.
        var key = PTuple.Create(kmkId, cyuId, shoId, mgrId);
        if (!budgetCalcDict.TryGetValue(key, out budgetCalc))
        {
          var drCrMode = this.GetKmkDrCrMode(kmkId, cyuId, shoId);
          if (drCrMode == null)
          {
            return;
          }

          budgetCalc = new BEBudgetCalc();
          budgetCalc.KmkId = kmkId;
          budgetCalc.HojoId = cyuId;
          budgetCalc.ShoId = shoId;
          budgetCalc.MgrId = mgrId;
          budgetCalc.DrCrMode = (DrCrMode)drCrMode;
          budgetCalcDict.Add(key, budgetCalc);
        }

        budgetCalcList.Add(budgetCalc);
      }
    }

    /// <summary>
    /// 科目／補助ごとの予算集計を行うインナークラスです。
    /// </summary>
    private class BudgetCalcForKmkMgr : BudgetCalcForKmk
    {
      public BudgetCalcForKmkMgr(BEBudgetCalcCondition beCondition, List<BEKmk> kmkList, List<BEHojoSimple> hojoList)
        : base(beCondition, kmkList, hojoList)
      {
      }

      /// <summary>
      /// Adds MgrId to the grouping for the single-period query; GroupPart and the key use the same
      /// four columns.
      /// </summary>
      protected override void SelectPart(StringBuilder query)
      {
        query.Append("SELECT KmkId, CyuId, ShoId, MgrId, ");
      }

      protected override void GroupPart(StringBuilder query)
      {
        query.Append("GROUP BY KmkId, CyuId, ShoId, MgrId ");
      }

      protected override void AddCalcEntityCore(int kmkId, int cyuId, int shoId, List<BEBudgetCalc> budgetCalcList, Dictionary<PTupleBase, BEBudgetCalc> budgetCalcDict, IDataReader reader)
      {
        int mgrId = reader.GetInt32(reader.GetOrdinal("MgrId"));

        BEBudgetCalc budgetCalc;      
        // Finds or creates the entity for (Kmk, Cyu, Sho, Mgr); repeated keys reuse the entity
        // stored in budgetCalcDict.
        var key = PTuple.Create(kmkId, cyuId, shoId, mgrId);
        if (!budgetCalcDict.TryGetValue(key, out budgetCalc))
        {
          var drCrMode = this.GetKmkDrCrMode(kmkId, cyuId, shoId);
          if (drCrMode == null)
          {
            return;
          }

          budgetCalc = new BEBudgetCalc();
          budgetCalc.KmkId = kmkId;
          budgetCalc.HojoId = cyuId;
          budgetCalc.ShoId = shoId;
          budgetCalc.MgrId = mgrId;
          budgetCalc.DrCrMode = (DrCrMode)drCrMode;
          budgetCalcDict.Add(key, budgetCalc);
        }

        budgetCalcList.Add(budgetCalc);
      }
    }
  }
}
