/*
 * Computes internal-transaction elimination totals by building one grouped SQL statement and
 * folding each result row into BEInTranCalc entities. The public entry points pick a nested
 * calculator from the condition's CalcWay and then call its inherited Calc or IsExist.
 * InTranCalcForKmk assembles the statement from overridable pieces: a select list, SUM(CASE)
 * columns for previous balance and occurrence, a FROM that unions journal or budget rows with
 * adjustment rows, a WHERE and a GROUP BY. Each piece registers its bind values in the shared
 * Params list while it writes SQL. The subclasses widen the select list, grouping and entity key
 * with extra dimensions such as type, manager, bu, journal class or interval, and several rewrite
 * the condition in PreCalc before the query is built.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Text;
using TORMETO.Acc.BusinessEntity;
using TORMETO.BaseFramework;
using TORMETO.BaseFramework.DB;
using Dac = TORMETO.Acc.DataAccess;
using Bec = TORMETO.Acc.BusinessEntity;


namespace TORMETO.Acc.DataAccess
{
    /// <summary>
    /// 内部取引消去額集計の DataAccess です。
    /// </summary>
    [ExceptionContext("帳票", "DAREP", ServerLayerType.DataAccess)]
    [LoggingContext]
    [SessionContext(SessionMode.FullAuto)]
    internal class DAInTranCalc : DACalcBase
    {
        /// <summary>
        /// Table names spliced into the SQL text. Several are also reused as the alias of the
        /// filtered subquery selected from that table, so a qualified column such as
        /// JournalShikin.HeaderId or BudgetHeader.Id resolves to the subquery and not to the raw
        /// table.
        /// </summary>
        private static class TableName
        {
            public const string InTranAdjustedData = "InTranAdjustedData";
            public const string JournalHeader = "JournalHeader";
            public const string JournalData = "JournalData";
            public const string JournalRem = "JournalRem";
            public const string JournalShikin = "JournalShikin";
            public const string BudgetHeader = "BudgetHeader";
            public const string BudgetData = "BudgetData";
            public const string InTranKmk = "InTranKmk";
        }

        private const string DateZanStr = "@DateZan";
        private const string DateFromStr = "@DateFrom";
        private const string DateToStr = "@DateTo";
        private const string MonthZanStr = "@MonthZan";
        private const string MonthFromStr = "@MonthFrom";
        private const string MonthToStr = "@MonthTo";


        #region パブリックメソッド

        /// <summary>
        /// 内部取引消去額集計を行います。
        /// </summary>
        /// <param name="beCondition">集計条件</param>
        /// <param name="monthRanges">月度範囲</param>
        /// <param name="bePastCompTerm">過去比較期間</param>
        /// <param name="kmkList">科目リスト</param>
        /// <param name="hojoList">補助科目リスト</param>
        /// <returns>内部取引消去額リスト</returns>
        [MethodException(ExceptionVerbType.Execute)]
        [TransactionSupport(TransactionMode.Required)]
        public virtual List<BEInTranCalc> InTranCalc(
            BEInTranCalcCondition beCondition,
            List<BEMonthRange> monthRanges,
            BEPastCompTerm bePastCompTerm,
            List<BEKmk> kmkList,
            List<BEHojoSimple> hojoList)
        {
            // CreateInnerClass throws InvalidOperationException for an unrecognised CalcWay, so
            // that error surfaces here before any SQL is built or run.
            DACalcInnerClassBase<BEInTranCalc, BEInTranCalcCondition> db = CreateInnerClass(beCondition, monthRanges, bePastCompTerm, kmkList, hojoList);
            return db.Calc();
        }

        /// <summary>
        /// 集計対象データが取得可能か判定します。
        /// </summary>
        /// <param name="beCondition">集計条件</param>
        /// <param name="monthRanges">月度範囲</param>
        /// <param name="bePastCompTerm">過去比較期間</param>
        /// <returns>判定結果 (true: 存在する、false: 存在しない)</returns>
        [MethodException(ExceptionVerbType.Execute)]
        [TransactionSupport(TransactionMode.Required)]
        public virtual bool IsExist(
            BEInTranCalcCondition beCondition, 
            List<BEMonthRange> monthRanges,
            BEPastCompTerm bePastCompTerm)
        {
            // Same dispatch as InTranCalc but with null account and sub-account lists. The
            // calculator answers through QueryExist, which selects a constant 1 over the same FROM
            // and WHERE pieces as the full query, so true means at least one row would enter the
            // aggregation.
            DACalcInnerClassBase<BEInTranCalc, BEInTranCalcCondition> db = CreateInnerClass(beCondition, monthRanges, bePastCompTerm, null, null);
            return db.IsExist();
        }


        /// <summary>
        /// Maps each CalcWay to its calculator. KmkBuJournalInTran receives no month ranges and no
        /// past-comparison term, and Before1YearJournal receives no past-comparison term, because
        /// both derive their periods in their own way. Every value not listed here throws.
        /// </summary>
        DACalcInnerClassBase<BEInTranCalc, BEInTranCalcCondition> CreateInnerClass(
            BEInTranCalcCondition beCondition,
            List<BEMonthRange> monthRanges,
            BEPastCompTerm bePastCompTerm,
            List<BEKmk> kmkList,
            List<BEHojoSimple> hojoList)
        {
            switch (beCondition.CalcWay)
            {
                case CalcWayForInTranCalc.Kmk:
                    return new InTranCalcForKmk
                        (beCondition, monthRanges, bePastCompTerm, kmkList, hojoList);
                case CalcWayForInTranCalc.KmkMgr:
                    return new InTranCalcForKmkMgr
                        (beCondition, monthRanges, bePastCompTerm, kmkList, hojoList);
                case CalcWayForInTranCalc.KmkBu:
                    return new InTranCalcForKmkBu
                        (beCondition, monthRanges, bePastCompTerm, kmkList, hojoList);
                case CalcWayForInTranCalc.KmkInTran:
                    return new InTranCalcForKmkInTran
                        (beCondition, monthRanges, bePastCompTerm, kmkList, hojoList);
                case CalcWayForInTranCalc.KmkMgrInTran:
                    return new InTranCalcForKmkMgrInTran
                        (beCondition, monthRanges, bePastCompTerm, kmkList, hojoList);
                case CalcWayForInTranCalc.KmkBuInTran:
                    return new InTranCalcForKmkBuInTran
                        (beCondition, monthRanges, bePastCompTerm, kmkList, hojoList);
                case CalcWayForInTranCalc.KmkJournal:
                    return new InTranCalcForKmkJournal
                        (beCondition, monthRanges, bePastCompTerm, kmkList, hojoList);
                case CalcWayForInTranCalc.KmkBuJournalInTran:
                    return new InTranCalcForKmkBuJournalInTran
                        (beCondition, kmkList, hojoList);
                case CalcWayForInTranCalc.Before1YearJournal:
                    return new InTranCalcForBefore1YearJournal
                        (beCondition, monthRanges, kmkList, hojoList);
                default:
                    throw new InvalidOperationException("不正な集計方法です。");
            }
        }

        #endregion パブリックメソッド


        #region 内部クラス

        /// <summary>
        /// Base calculator that groups by BuildUp, account, sub-account and small-account only. Its
        /// constructor resolves the calculation dates to month keys for the adjustment table. The
        /// Calculates properties decide which sources enter the FROM clause, and each query
        /// fragment checks the same properties, which keeps the SUM conditions, the FROM branches
        /// and the WHERE clause consistent with one another.
        /// </summary>
        private class InTranCalcForKmk : DACalcInnerClassBase<BEInTranCalc, BEInTranCalcCondition>
        {
            /// <summary>
            /// Journal or budget rows are read only when the Journal flag is set and the source is
            /// either budget data, or journal data for NextYear. Journal data for ThisYear
            /// therefore never reads journal rows, which leaves adjustment rows as the only
            /// possible source.
            /// </summary>
            private bool CalculatesJournal
            {
                get
                {
                    return (Condition.CalcDataTypes & CalcDataForInTranCalcFlags.Journal)
                        == CalcDataForInTranCalcFlags.Journal
                        && (Condition.Kind == InTranKind.BudgetData
                        || (Condition.Kind == InTranKind.JournalData
                        && Condition.InZanYear == InZanYear.NextYear));
                }
            }

            /// <summary>
            /// Adjustment rows need a resolved start month. The end month is required only when
            /// occurrence is calculated, because the previous-balance bound uses m_CalcMonthFrom
            /// alone. Example: if CalcDateTo fell in no month range and only the previous balance
            /// is requested, adjustments are still read.
            /// </summary>
            protected virtual bool CalculatesAdjust
            {
                get
                {
                    return (Condition.CalcDataTypes & CalcDataForInTranCalcFlags.Adjust)
                        == CalcDataForInTranCalcFlags.Adjust
                        && m_CalcMonthFrom != IntDate.Empty
                        && (!CalculatesOccur || m_CalcMonthTo != IntDate.Empty);
                }
            }

            /// <summary>
            /// True only when the condition allows type None and no specific type is requested. In
            /// that case the journal-reference and budget-data filters leave out their InTranType
            /// condition entirely.
            /// </summary>
            public bool ContainsTypeNone
            {
                get
                {
                    return Condition.ContainsTypeNone
                        && Condition.CalcInTranType == InTranType.None;
                }
            }

            /// <summary>
            /// Builds the full statement as SELECT list, SUM columns, FROM, WHERE and GROUP BY. The
            /// order matters because SelectPart ends with a comma that CalcPart continues, and
            /// FromPart begins with FROM. The fragments register their bind values in Params while
            /// they are being written.
            /// </summary>
            protected override string Query
            {
                get
                {
                    StringBuilder queryBulider = new StringBuilder();

                    SelectPart(queryBulider);
                    CalcPart(queryBulider);
                    FromPart(queryBulider);
                    WherePart(queryBulider);
                    GroupPart(queryBulider);

                    return queryBulider.ToString();
                }
            }

            /// <summary>
            /// Existence probe that uses the same FROM and WHERE as Query but has no SUM columns
            /// and no grouping. It therefore registers only the Where-suffixed parameters.
            /// </summary>
            protected override string QueryExist
            {
                get
                {
                    StringBuilder queryBulider = new StringBuilder();

                    queryBulider.AppendFormat("SELECT {0} 1 ", DatabaseFactory.GetTopForSqlServer(1));

                    FromPart(queryBulider);
                    WherePart(queryBulider);

                    // The one-row limit is requested both right after SELECT and at the end of the
                    // statement, so the limit syntax of either database dialect ends up in the
                    // position that dialect accepts.
                    queryBulider.AppendFormat(" {0} ", DatabaseFactory.GetTopForPostgeSql(1));

                    return queryBulider.ToString();
                }
            }

            /// <summary>
            /// Month keys, built with day 0, for the month ranges that contain CalcDateFrom and
            /// CalcDateTo. A key stays Empty when no range matched, and that switches adjustment
            /// reading off through CalculatesAdjust.
            /// </summary>
            readonly IntDate m_CalcMonthFrom = IntDate.Empty;
            readonly IntDate m_CalcMonthTo = IntDate.Empty;

            /// <summary>
            /// The caller's month ranges take priority. The past-comparison month list is consulted
            /// only for a previous-year comparison, and only for an end that is still Empty after
            /// the first lookup.
            /// </summary>
            public InTranCalcForKmk(
                BEInTranCalcCondition beCondition,
                List<BEMonthRange> monthRanges,
                BEPastCompTerm bePastCompTerm,
                List<BEKmk> kmkList,
                List<BEHojoSimple> hojoList)
                : base(beCondition, kmkList, hojoList)
            {
                // 月度範囲に指定があるとき、月度データ取得用の引数を取得する
                if (monthRanges != null)
                {
                    // From
                    var monthRangeFrom = MonthRangeTool.GetContainMonthRangeObject(monthRanges, Condition.CalcDateFrom);
                    if (monthRangeFrom != null)
                    {
                        // Stored with day 0, the form every month key in this class uses.
                        // GetDateClass and the ×100 bounds later take these keys as they are.
                        m_CalcMonthFrom = new IntDate(monthRangeFrom.Year, monthRangeFrom.Month, 0);
                    }

                    // To
                    var monthRangeTo = MonthRangeTool.GetContainMonthRangeObject(monthRanges, Condition.CalcDateTo);
                    if (monthRangeTo != null)
                    {
                        m_CalcMonthTo = new IntDate(monthRangeTo.Year, monthRangeTo.Month, 0);
                    }
                }

                // 前年比較で過去比較期間情報の指定があり、月度が取得できていない場合は、
                // 過去比較期間情報から対象月度の指定を行う
                if (bePastCompTerm != null
                    && bePastCompTerm.YearBefore == YearBefore.Before
                    && (m_CalcMonthFrom == IntDate.Empty || m_CalcMonthTo == IntDate.Empty))
                {
                    // From
                    if (m_CalcMonthFrom == IntDate.Empty)
                    {
                        // Finds the month of the past term that contains the start date, then that
                        // month's range object. A null result leaves the start bound Empty.
                        var beMonth = MonthRangeTool.GetContainMonth(bePastCompTerm.PastMonthRangeList, Condition.CalcDateFrom);
                        var beMonthRange = MonthRangeTool.GetMonthRangeObject(bePastCompTerm.PastMonthRangeList, beMonth);
                        if (beMonthRange != null)
                        {
                            m_CalcMonthFrom = new IntDate(beMonthRange.Year, beMonthRange.Month, 0);
                        }
                    }

                    // To
                    if (m_CalcMonthTo == IntDate.Empty)
                    {
                        // Same two-step lookup for the end date. Its result matters only when
                        // occurrence is calculated.
                        var beMonth = MonthRangeTool.GetContainMonth(bePastCompTerm.PastMonthRangeList, Condition.CalcDateTo);
                        var beMonthRange = MonthRangeTool.GetMonthRangeObject(bePastCompTerm.PastMonthRangeList, beMonth);
                        if (beMonthRange != null)
                        {
                            m_CalcMonthTo = new IntDate(beMonthRange.Year, beMonthRange.Month, 0);
                        }
                    }
                }
            }

            /// <summary>
            /// Monthly breakdown is not offered, and because the override is sealed no subclass can
            /// add it.
            /// </summary>
            public sealed override Dictionary<IntDate, List<BEInTranCalc>> CalcMonthly()
            {
                throw new InvalidOperationException("内部取引消去額集計にこの機能はありません。");
            }

            /// <summary>
            /// Not offered here, and none of the subclasses below override it.
            /// </summary>
            public override List<int> ExistsKmkHojoZan(KmkRank kmkRank)
            {
                throw new InvalidOperationException("内部取引消去額集計にこの機能はありません。");
            }

            /// <summary>
            /// Adds one result row's sums to every entity the row maps to. A row whose requested
            /// sums are all zero is skipped before CreateTargetInTranCalc runs, so a zero row never
            /// creates or registers an entity.
            /// </summary>
            protected sealed override void SetMoneyInner(IDataReader reader, Dictionary<PTupleBase, BEInTranCalc> inTranCalcDict, string month)
            {
                if (!IsExistMoney(reader))
                {
                    return;
                }

                // 集計用クラスを取得
                var targetClassList = CreateTargetInTranCalc(reader, inTranCalcDict);

                // 前残の取得
                if (CalculatesZenZan)
                {
                    decimal zenZanMoney = reader.GetDecimal(reader.GetOrdinal("ZenZanMoney"));

                    // In tax-included mode CalcPart already folded tax into ZenZanMoney and
                    // selected no tax column, so only the money balance is read here.
                    if (Condition.IsInTax)
                    {
                        foreach (var noneTaxMoney in targetClassList)
                        {
                            // The SQL balance is debit minus credit, and credit-nature entities
                            // flip it. Example: a ZenZanMoney of -500 adds 500 to a Cr entity and
                            // -500 to a Dr entity.
                            noneTaxMoney.ZenZanMoney +=
                                (noneTaxMoney.DrCrMode == DrCrMode.Dr ? 1 : -1) * zenZanMoney;
                        }
                    }
                    else
                    {
                        // Tax-excluded mode selects a separate tax balance, signed per entity in
                        // the same way as the money balance.
                        decimal zenZanTaxMoney = reader.GetDecimal(reader.GetOrdinal("ZenZanTaxMoney"));

                        foreach (var noneTaxMoney in targetClassList)
                        {
                            decimal dcMode = (noneTaxMoney.DrCrMode == DrCrMode.Dr) ? 1 : -1;
                            noneTaxMoney.ZenZanMoney += dcMode * zenZanMoney;
                            noneTaxMoney.ZenZanTaxMoney += dcMode * zenZanTaxMoney;
                        }
                    }
                }

                // 発生の取得
                if (CalculatesOccur)
                {
                    // Occurrence amounts are added without any sign flip, so debit and credit each
                    // stay on their own side regardless of the entity's nature.
                    decimal drMoney = reader.GetDecimal(reader.GetOrdinal("DrMoney"));
                    decimal crMoney = reader.GetDecimal(reader.GetOrdinal("CrMoney"));

                    if (Condition.IsInTax)
                    {
                        foreach (var noneTaxClass in targetClassList)
                        {
                            noneTaxClass.DrMoney += drMoney;
                            noneTaxClass.CrMoney += crMoney;
                        }
                    }
                    else
                    {
                        decimal drTaxMoney = reader.GetDecimal(reader.GetOrdinal("DrTaxMoney"));
                        decimal crTaxMoney = reader.GetDecimal(reader.GetOrdinal("CrTaxMoney"));

                        foreach (var noneTaxClass in targetClassList)
                        {
                            noneTaxClass.DrMoney += drMoney;
                            noneTaxClass.CrMoney += crMoney;
                            noneTaxClass.DrTaxMoney += drTaxMoney;
                            noneTaxClass.CrTaxMoney += crTaxMoney;
                        }
                    }
                }
            }

            private List<BEInTranCalc> CreateTargetInTranCalc(
                IDataReader reader,
                Dictionary<PTupleBase, BEInTranCalc> inTranCalcDict)
            {
                // HojoId and ShoId are read through FromDBInt because adjustment rows may store
                // them as NULL. KmkId is read directly.
                int kmkId = reader.GetInt32(reader.GetOrdinal("KmkId"));
                int hojoId = TableGateway.FromDBInt(reader, reader.GetOrdinal("HojoId"));
                int shoId = TableGateway.FromDBInt(reader, reader.GetOrdinal("ShoId"));

                List<BEInTranCalc> targetClassList = new List<BEInTranCalc>();

                // 積み上げ対象のデータかどうかを BuildUp カラムで判定する
                if (reader.GetInt32(reader.GetOrdinal("BuildUp")) == 1)
                {
                    AddCalcEntityForBuildUp(kmkId, hojoId, shoId, targetClassList, inTranCalcDict, reader);
                }
                else
                {
                    AddCalcEntityForNonBuildUp(kmkId, hojoId, shoId, targetClassList, inTranCalcDict, reader);
                }

                return targetClassList;
            }

            /// <summary>
            /// Reads only the columns CalcPart selected. The tax columns exist only in tax-excluded
            /// mode, which is why every tax read sits behind a !Condition.IsInTax check.
            /// </summary>
            private bool IsExistMoney(IDataReader reader)
            {
                if (CalculatesZenZan)
                {
                    if (reader.GetDecimal(reader.GetOrdinal("ZenZanMoney")) != 0
                        || (!Condition.IsInTax
                        && reader.GetDecimal(reader.GetOrdinal("ZenZanTaxMoney")) != 0))
                    {
                        return true;
                    }
                }

                if (CalculatesOccur)
                {
                    if (reader.GetDecimal(reader.GetOrdinal("DrMoney")) != 0
                        || reader.GetDecimal(reader.GetOrdinal("CrMoney")) != 0)
                    {
                        return true;
                    }

                    if (!Condition.IsInTax
                        && (reader.GetDecimal(reader.GetOrdinal("DrTaxMoney")) != 0
                        || reader.GetDecimal(reader.GetOrdinal("CrTaxMoney")) != 0))
                    {
                        return true;
                    }
                }

                return false;
            }

            /// <summary>
            /// The leading columns must match GroupPart exactly, and subclasses override both
            /// together. The trailing comma joins this list to the SUM columns that CalcPart
            /// writes.
            /// </summary>
            protected virtual void SelectPart(StringBuilder query)
            {
                query.Append("SELECT BuildUp, KmkId, HojoId, ShoId, ");
            }

            /// <summary>
            /// Each requested figure is a conditional SUM over the unioned rows, so one grouped
            /// pass yields both the previous balance and the period occurrence. In tax-included
            /// mode tax is added into the money columns and no tax column is produced.
            /// </summary>
            protected void CalcPart(StringBuilder query)
            {
                // 前残集計条件取得クエリの作成
                if (CalculatesZenZan)
                {
                    // Built with the Calc suffix. WherePart builds the same condition again with
                    // the Where suffix, so the same bounds are bound under two different names.
                    string zenZanCondition =
                        string.Format("SUM(CASE WHEN ({0}) THEN ",
                        GetZenZanConditionQuery("Calc"));

                    if (Condition.IsInTax)
                    {
                        query.Append(zenZanCondition);
                        // Balance is debit minus credit including tax. SetMoneyInner flips the
                        // sign per entity afterwards.
                        query.Append("((DrMoney + DrTaxMoney) - (CrMoney + CrTaxMoney)) ELSE 0.0 END) AS ZenZanMoney");
                    }
                    else
                    {
                        query.Append(zenZanCondition);
                        query.Append("(DrMoney - CrMoney) ELSE 0.0 END) AS ZenZanMoney, ");
                        query.Append(zenZanCondition);
                        query.Append("(DrTaxMoney - CrTaxMoney) ELSE 0.0 END) AS ZenZanTaxMoney");
                    }

                    // 後に続く発生条件集計用のクエリを形成するため、下記の文字列を追加しておく
                    if (CalculatesOccur)
                    {
                        // Separator needed only when occurrence columns follow. Without it the
                        // last balance column would run into the first occurrence SUM.
                        query.AppendFormat(", ");
                    }
                }

                // 発生集計条件取得クエリの作成
                if (CalculatesOccur)
                {
                    string occurCondition =
                        string.Format("SUM(CASE WHEN ({0}) THEN ",
                        GetOccurConditionQuery("Calc"));

                    if (Condition.IsInTax)
                    {
                        query.Append(occurCondition);
                        query.Append("DrMoney + DrTaxMoney ELSE 0.0 END) AS DrMoney, ");
                        query.Append(occurCondition);
                        query.Append("CrMoney + CrTaxMoney ELSE 0.0 END) AS CrMoney");
                    }
                    else
                    {
                        query.Append(occurCondition);
                        query.Append("DrMoney ELSE 0.0 END) AS DrMoney, ");
                        query.Append(occurCondition);
                        query.Append("DrTaxMoney ELSE 0.0 END) AS DrTaxMoney, ");
                        query.Append(occurCondition);
                        query.Append("CrMoney ELSE 0.0 END) AS CrMoney, ");
                        query.Append(occurCondition);
                        query.Append("CrTaxMoney ELSE 0.0 END) AS CrTaxMoney");
                    }
                }

                // Trailing space so that FROM, which FromPart writes next, is separated from the
                // last alias.
                query.Append(" ");
            }

            /// <summary>
            /// Returns a condition that selects every row before the period and registers its upper
            /// bound. Journal data uses BEJournalTool date classes, and budget data uses the date
            /// times 100. The lower bound 0 also excludes the -1 placeholder each source puts in
            /// the other source's class column, so the DateClass branch never matches adjustment
            /// rows and the MonthClass branch never matches journal or budget rows.
            /// </summary>
            protected virtual string GetZenZanConditionQuery(string paramSuffix)
            {
                var dcZan = string.Format("{0}{1}", DateZanStr, paramSuffix);
                var mcZan = string.Format("{0}{1}", MonthZanStr, paramSuffix);

                if (Condition.Kind == InTranKind.JournalData)
                {
                    if (CalculatesJournal)
                    {
                        // One below the class of the start date combined with the start journal
                        // class, so the start itself counts as occurrence and not as balance.
                        Params.Add(DatabaseFactory.CreateParameter(dcZan,
                            (int)BEJournalTool.GetDateClass(Condition.CalcDateFrom, Condition.JournalClassFrom) - 1));
                    }

                    if (CalculatesAdjust)
                    {
                        Params.Add(DatabaseFactory.CreateParameter(mcZan,
                            (int)BEJournalTool.GetDateClass(m_CalcMonthFrom, Condition.JournalClassFrom) - 1));
                    }
                }
                else
                {
                    if (CalculatesJournal)
                    {
                        // Example: a CalcDateFrom that casts to 5 gives the bound 499. Budget rows
                        // carry DateClass = MonthBudgetDate × 100, so a budget month casting to 4
                        // (400) is included and one casting to 5 (500) is not.
                        Params.Add(DatabaseFactory.CreateParameter(dcZan, ((int)Condition.CalcDateFrom * 100) - 1));
                    }

                    if (CalculatesAdjust)
                    {
                        Params.Add(DatabaseFactory.CreateParameter(mcZan, ((int)m_CalcMonthFrom * 100) - 1));
                    }
                }

                // The two sources are ORed because each row can satisfy only its own branch, given
                // the -1 placeholders.
                if (CalculatesJournal && CalculatesAdjust)
                {
                    return string.Format("(DateClass BETWEEN 0 AND {0}) OR (MonthClass BETWEEN 0 AND {1}) ",
                        dcZan, mcZan);
                }
                else if (CalculatesJournal)
                {
                    return string.Format("DateClass BETWEEN 0 AND {0} ",
                        dcZan);
                }
                else if (CalculatesAdjust)
                {
                    return string.Format("MonthClass BETWEEN 0 AND {0} ",
                        mcZan);
                }
                else
                {
                    // Reached only when neither source is enabled. FromPart and WherePart refuse
                    // the same case with their own messages.
                    throw new InvalidOperationException("仕訳 (予算) データ、内部取引消去調整データともに取得できません。集計条件を確認してください。");
                }
            }

            /// <summary>
            /// Selects rows inside the period. Budget and month-key ranges run from date × 100 to
            /// date × 100 + 99, which covers every sub-class under those dates. Journal ranges use
            /// the BEJournalTool class of each end with that end's own journal class.
            /// </summary>
            protected virtual string GetOccurConditionQuery(string paramSuffix)
            {
                var dcFrom = string.Format("{0}{1}", DateFromStr, paramSuffix);
                var dcTo = string.Format("{0}{1}", DateToStr, paramSuffix);
                var mcFrom = string.Format("{0}{1}", MonthFromStr, paramSuffix);
                var mcTo = string.Format("{0}{1}", MonthToStr, paramSuffix);

                if (Condition.Kind == InTranKind.JournalData)
                {
                    if (CalculatesJournal)
                    {
                        Params.Add(DatabaseFactory.CreateParameter(dcFrom, BEJournalTool.GetDateClass(Condition.CalcDateFrom, Condition.JournalClassFrom)));
                        Params.Add(DatabaseFactory.CreateParameter(dcTo, BEJournalTool.GetDateClass(Condition.CalcDateTo, Condition.JournalClassTo)));
                    }

                    if (CalculatesAdjust)
                    {
                        Params.Add(DatabaseFactory.CreateParameter(mcFrom, BEJournalTool.GetDateClass(m_CalcMonthFrom, Condition.JournalClassFrom)));
                        Params.Add(DatabaseFactory.CreateParameter(mcTo, BEJournalTool.GetDateClass(m_CalcMonthTo, Condition.JournalClassTo)));
                    }
                }
                else
                {
                    if (CalculatesJournal)
                    {
                        Params.Add(DatabaseFactory.CreateParameter(dcFrom, ((int)Condition.CalcDateFrom * 100)));
                        // Example: dates casting to 5 and 7 give 500 to 799, which starts exactly
                        // where the previous-balance bound of 499 stops.
                        Params.Add(DatabaseFactory.CreateParameter(dcTo, ((int)Condition.CalcDateTo * 100) + 99));
                    }

                    if (CalculatesAdjust)
                    {
                        // Same formula applied to the month keys of the adjustment table.
                        // CalculatesAdjust already ensured both keys are set when occurrence is
                        // requested.
                        Params.Add(DatabaseFactory.CreateParameter(mcFrom, ((int)m_CalcMonthFrom * 100)));
                        Params.Add(DatabaseFactory.CreateParameter(mcTo, ((int)m_CalcMonthTo * 100) + 99));
                    }
                }

                if (CalculatesJournal && CalculatesAdjust)
                {
                    return string.Format("(DateClass BETWEEN {0} AND {1}) OR (MonthClass BETWEEN {2} AND {3}) ",
                        dcFrom, dcTo, mcFrom, mcTo);
                }
                else if (CalculatesJournal)
                {
                    return string.Format("DateClass BETWEEN {0} AND {1}",
                        dcFrom, dcTo);
                }
                else if (CalculatesAdjust)
                {
                    return string.Format("MonthClass BETWEEN {0} AND {1}",
                        mcFrom, mcTo);
                }
                else
                {
                    throw new InvalidOperationException("仕訳 (予算) データ、内部取引消去調整データともに取得できません。集計条件を確認してください。");
                }
            }

            /// <summary>
            /// Produces one derived table, InTran, with the same column order in every branch:
            /// BuildUp, Type, JournalClass, DateClass, MonthClass, MgrId, BuId, KmkId, HojoId,
            /// ShoId and four amount columns. UNION ALL matches columns by position, so a column
            /// added to one branch must be added at the same place in every branch.
            /// </summary>
            protected virtual void FromPart(StringBuilder query)
            {
                if (!CalculatesJournal && !CalculatesAdjust)
                {
                    throw new InvalidOperationException("仕訳 (予算) データ、内部取引消去調整データともに取得できません。集計条件を確認してください。");
                }

                query.Append("FROM (");

                if (CalculatesJournal)
                {
                    // Only the journal and budget kinds can feed the first branch. Any other kind
                    // is refused before any SQL runs.
                    switch (Condition.Kind)
                    {
                        case InTranKind.JournalData:
                            SelectJournalForFromPart(query);
                            break;
                        case InTranKind.BudgetData:
                            SelectBudgetForFromPart(query);
                            break;
                        default:
                            throw new InvalidOperationException("不正な集計種類です。");
                    }

                    if (CalculatesAdjust)
                    {
                        // UNION ALL keeps duplicate rows, which matters because identical amounts
                        // from different lines must both be summed.
                        query.Append("UNION ALL ");
                    }
                }

                if (CalculatesAdjust)
                {
                    SelectAdjustForFromPart(query);
                }

                query.Append(") AS InTran ");
            }

            /// <summary>
            /// Turns registered journal lines into InTran rows with BuildUp 1 and MonthClass -1, so
            /// only DateClass conditions can match them.
            /// </summary>
            private void SelectJournalForFromPart(StringBuilder query)
            {
                // Amounts are negated into debit and credit columns. With DrCrMode 1 and Money
                // 1000, DrMoney is (1 - 2) × 1000 = -1000 and CrMoney is (1 - 1) × 1000 = 0. With
                // DrCrMode 2, DrMoney is 0 and CrMoney is -1000. The arithmetic relies on DrCrMode
                // being 1 or 2.
                query.AppendFormat("SELECT 1 AS BuildUp, InTranType AS Type, JournalClass, DateClass, -1 AS MonthClass, MgrId, BuId, TargetKmkId AS KmkId, TargetHojoId AS HojoId, TargetShoId AS ShoId, ((DrCrMode - 2) * Money) AS DrMoney, ((1 - DrCrMode) * Money) AS CrMoney, ((DrCrMode - 2) * TaxMoney) AS DrTaxMoney, ((1 - DrCrMode) * TaxMoney) AS CrTaxMoney FROM (");

                // 仕訳区分ごとに集計する集計方法のときは、伝票ヘッダの JournalClass を取得する
                bool isChangeDateClass = 
                    Condition.CalcWay == CalcWayForInTranCalc.KmkJournal
                    || Condition.CalcWay == CalcWayForInTranCalc.KmkBuJournalInTran
                    || Condition.CalcWay == CalcWayForInTranCalc.Before1YearJournal;

                // Other calc ways put 0 in every row, so JournalClass never splits their groups.
                // The header join below is added only when the real value is needed.
                string journalClassColumn =
                    isChangeDateClass ?
                    ", JournalClass" : ", 0 AS JournalClass";

                // 伝票ヘッダ、伝票明細の集計テーブルを用意
                query.AppendFormat("SELECT MgrId, DrCrMode, DateClass, State, BuId, TargetKmkId, TargetHojoId, TargetShoId, Money, TaxMoney, InTranType{0} ",
                    journalClassColumn);
                // The inner SELECT * over the union lets WhereJournalDataPart filter on OrgKmkId
                // and State across every unioned branch at once.
                query.Append("FROM (SELECT * FROM (");

                // Union してデータを集計
                UnionJournalDataPart(query);

                // 仕訳集計用テーブルのエイリアス
                query.AppendFormat(") AS {0}Temp ",
                    "UnionJournalData");

                // 仕訳明細情報の取得条件を設定
                WhereJournalDataPart(query);

                // 伝票明細データの集計テーブルのエイリアス
                query.AppendFormat(") AS {0} ",
                    "UnionJournalData");

                // 仕訳明細参照情報から、対象内部取引区分の情報を取得
                query.AppendFormat("INNER JOIN (SELECT HeaderId, LineNumber, InTranType FROM {0} ",
                    TableName.JournalRem);
                // The inner join keeps only journal lines that have a reference row, and that
                // row's InTranType becomes the Type column of InTran.
                WhereJournalRemPart(query);

                // 仕訳明細参照データの集計テーブルのエイリアス
                query.AppendFormat(") AS {0} ON ({1}.HeaderId = {0}.HeaderId AND {1}.LineNumber = {0}.LineNumber) ",
                    TableName.JournalRem,
                    "UnionJournalData");

                // 仕訳区分が必要な場合は、伝票ヘッダも結合
                if (isChangeDateClass)
                {
                    // The join through HeaderId supplies the header's JournalClass for the three
                    // calc ways that group by it.
                    query.AppendFormat("INNER JOIN (SELECT Id, JournalClass FROM {0}) AS {0} ON ({1}.HeaderId = {0}.Id)",
                        TableName.JournalHeader,
                        "UnionJournalData");
                }

                query.Append(") AS Journal ");
            }

            /// <summary>
            /// Expands each journal line into one row per account it touches: its main account,
            /// optionally its tax account, and each qualifying account column of the fund table.
            /// OrgKmkId always carries the line's own KmkId, so the internal-account filter applies
            /// to the originating account even for the derived rows.
            /// </summary>
            private void UnionJournalDataPart(StringBuilder query)
            {
                // 主科目
                query.AppendFormat("SELECT HeaderId, MgrId, LineNumber, DrCrMode, KmkId AS OrgKmkId, KmkId AS TargetKmkId, HojoId AS TargetHojoId, ShoId AS TargetShoId, BuId, DateClass, State, Money, TaxMoney FROM {0} ",
                    TableName.JournalData);
                query.Append("WHERE KmkId IS NOT NULL ");

                // 税抜集計の場合は税科目の金額も取得する
                if (IsRequiredTax())
                {
                    query.Append("UNION ALL ");
                    // マイナスの税額を取得
                    query.AppendFormat("SELECT HeaderId, MgrId, LineNumber, DrCrMode, KmkId AS OrgKmkId, TaxKmkId AS TargetKmkId, 0 AS TargetHojoId, 0 AS TargetShoId, BuId, DateClass, State, TaxMoney AS Money, (0 - TaxMoney) AS TaxMoney FROM {0} ",
                        TableName.JournalData);
                    query.Append("WHERE TaxKmkId IS NOT NULL ");
                }

                // Skips CashFlow columns, tax columns in tax-included mode, and columns that lack
                // a sub-account or small-account level the request needs. Example: when HojoIdList
                // has an entry, a column without HojoId is skipped even though CalculatesKmk is
                // true.
                foreach (KmkColumnName kmkColumnName in KmkColumnNameList)
                {
                    // 内部取引消去額集計では、対象外の科目 (資金科目、税込集計時の税科目など) を処理対象から除外している
                    if (kmkColumnName.Type != KmkColumnType.CashFlow
                        && (kmkColumnName.Type != KmkColumnType.Tax || !Condition.IsInTax)
                        && (!string.IsNullOrEmpty(kmkColumnName.HojoId) || (CalculatesKmk && Condition.HojoIdList.Count == 0 && Condition.ShoIdList.Count == 0))
                        && (!string.IsNullOrEmpty(kmkColumnName.ShoId) || ((CalculatesKmk || CalculatesHojo) && Condition.ShoIdList.Count == 0)))
                    {
                        query.Append("UNION ALL ");

                        // 取得レベルの情報が入ったカラムが空の場合は、デフォルト値を 0 (null の代わり) に設定して取得する
                        string selectColumn = string.Format(
                            kmkColumnName.MatchKmkColumnType == MatchKmkColumnType.JournalDataSubKikin && Condition.ReversesSubKikin
                            ? "(3 - {0}.DrCrMode) AS DrCrMode, "
                            : "{0}.DrCrMode, ",
                            TableName.JournalData);
                        // KmkId, HojoId and ShoId here are column names of the fund table, so the
                        // target values come from the joined fund row. A level without a column
                        // becomes the literal 0.
                        string targetColumn = string.Format(
                            "{0} AS TargetKmkId, {1} AS TargetHojoId, {2} AS TargetShoId, ",
                            kmkColumnName.KmkId,
                            string.IsNullOrEmpty(kmkColumnName.HojoId) ? "0" : kmkColumnName.HojoId,
                            string.IsNullOrEmpty(kmkColumnName.ShoId) ? "0" : kmkColumnName.ShoId);
                        // Tax タイプの場合は税額を金額として取得する
                        string money = kmkColumnName.Type == KmkColumnType.Tax
                            ? "TaxMoney AS Money, (0 - TaxMoney) AS TaxMoney "
                            : "Money, TaxMoney ";

                        // 仕訳明細データから対象科目の情報を取得
                        query.AppendFormat("SELECT {0}.HeaderId, MgrId, {0}.LineNumber, {1}KmkId AS OrgKmkId, {2}BuId, DateClass, State, {3}FROM {0} ",
                            TableName.JournalData,
                            selectColumn,
                            targetColumn,
                            money);

                        // 仕訳資金情報の取得カラム
                        string kmkColumn = string.Format(", {0}{1}{2}",
                            kmkColumnName.KmkId,
                            string.IsNullOrEmpty(kmkColumnName.HojoId) ? string.Empty : (", " + kmkColumnName.HojoId),
                            string.IsNullOrEmpty(kmkColumnName.ShoId) ? string.Empty : (", " + kmkColumnName.ShoId));
                        // Optional flag column that must equal 1 for the fund row to count. The
                        // join's subquery also drops fund rows whose target account column is
                        // NULL.
                        string whereClass = string.IsNullOrEmpty(kmkColumnName.ReplaceClass) ? string.Empty : string.Format(
                            " AND {0} = 1",
                            kmkColumnName.ReplaceClass);

                        // 対象科目が設定された仕訳資金情報を取得
                        query.AppendFormat("INNER JOIN (SELECT HeaderId, LineNumber, DrCrMode{0} FROM {1} WHERE {2} IS NOT NULL{3}) AS {1} ",
                            kmkColumn,
                            TableName.JournalShikin,
                            kmkColumnName.KmkId,
                            whereClass);

                        // 仕訳明細データと結合
                        query.AppendFormat("ON ({0}.HeaderId = {1}.HeaderId AND {0}.LineNumber = {1}.LineNumber AND {0}.DrCrMode = {1}.DrCrMode) ",
                            TableName.JournalData,
                            TableName.JournalShikin);
                    }
                }
            }

            /// <summary>
            /// 現在の集計条件が税関連の科目データを取得する必要があるかを判定します。
            /// <para>税抜集計で主科目を集計し、以下の条件をすべて満たす場合に集計対象とする必要があります。</para>
            /// <list type="bullet">
            /// <item>選択されている補助科目が 0 件の場合</item>
            /// <item>選択されている小口が 0 件の場合</item>
            /// </list>
            /// </summary>
            /// <returns>
            /// <para>[true] 税関連の科目データを取得する必要があります。</para>
            /// <para>[false] 取得する必要はありません。</para>
            /// </returns>
            private bool IsRequiredTax()
            {
                // In tax-included mode the SUM columns add Money and TaxMoney, which cancel to
                // zero for a tax-account row (TaxMoney + (0 - TaxMoney)), so such rows would add
                // nothing.
                if (Condition.IsInTax)
                {
                    return false;
                }

                if (!CalculatesKmk)
                {
                    return false;
                }

                if (Condition.HojoIdList.Count > 0 ||
                    Condition.ShoIdList.Count > 0)
                {
                    return false;
                }

                return true;
            }

            /// <summary>
            /// Applied to the unioned line rows, so the State and OrgKmkId filters cover main, tax
            /// and fund-column rows alike.
            /// </summary>
            private void WhereJournalDataPart(StringBuilder query)
            {
                // デフォルト指定
                WhereQueryBuilder whereBuilder = new WhereQueryBuilder();
                // Only registered journals contribute. The value goes in as a builder parameter
                // that is later copied into Params.
                whereBuilder.Append<JournalState>("State", JournalState.Registered);

                // 内部取引科目に設定された科目で絞込を行う
                if (!Condition.IgnoreInTranKmkSettings)
                {
                    // The InTranKmk subquery is plain SQL text with no parameter.
                    // IgnoreInTranKmkSettings removes it so that every originating account
                    // qualifies.
                    whereBuilder.AppendQueryFormat(
                        " AND (OrgKmkId IN (SELECT {0}.KmkId FROM {0}))",
                        TableName.InTranKmk);
                }

                // 条件情報をパラメータに設定
                Params.AddRange(whereBuilder.Parameters);
                query.Append(whereBuilder);
            }

            private void WhereJournalRemPart(StringBuilder query)
            {
                // 内部取引区分条件が「なし」の場合は条件を一切指定しない
                if (ContainsTypeNone)
                {
                    return;
                }

                WhereQueryBuilder whereBuilder = new WhereQueryBuilder();
                whereBuilder.Append<InTranType>("InTranType", InTranType.None, false);

                // 条件情報をパラメータに設定
                Params.AddRange(whereBuilder.Parameters);
                query.Append(whereBuilder);
            }

            /// <summary>
            /// Budget rows become InTran rows with DateClass = MonthBudgetDate × 100, so the same
            /// date-class bounds used for journals apply to them. Amounts are negated like journal
            /// amounts, the tax columns are zero, and CyuId serves as the sub-account.
            /// </summary>
            private void SelectBudgetForFromPart(StringBuilder query)
            {
                query.Append("SELECT 1 AS BuildUp, InTranType AS Type, 0 AS JournalClass, (MonthBudgetDate * 100) AS DateClass, -1 AS MonthClass, MgrId, BuId, KmkId, CyuId AS HojoId, ShoId, (- DrMoney) AS DrMoney, (- CrMoney) AS CrMoney, 0.0 AS DrTaxMoney, 0.0 AS CrTaxMoney FROM (");

                query.Append("SELECT BudgetHeaderId, KmkId, CyuId, ShoId, MonthBudgetDate, DrMoney, CrMoney, InTranType, MgrId, BuId ");

                query.AppendFormat("FROM (SELECT BudgetHeaderId, KmkId, CyuId, ShoId, MonthBudgetDate, DrMoney, CrMoney, InTranType FROM {0} ",
                    TableName.BudgetData);
                // The type and budget-kind filters are applied inside the BudgetData subquery,
                // before the join to the headers.
                WhereBudgetDataPart(query);
                query.AppendFormat(") AS {0} ",
                    TableName.BudgetData);

                query.AppendFormat("INNER JOIN (SELECT Id, MgrId, BuId FROM {0} ",
                    TableName.BudgetHeader);
                WhereBudgetHeaderPart(query);
                query.AppendFormat(") AS {0} ON ({0}.Id = {1}.BudgetHeaderId)) AS Budget ",
                    TableName.BudgetHeader,
                    TableName.BudgetData);
            }

            private void WhereBudgetDataPart(StringBuilder query)
            {
                WhereQueryBuilder whereBuilder = new WhereQueryBuilder();

                // 内部取引区分条件が「なし」の場合は条件を一切指定しない
                if (!ContainsTypeNone)
                {
                    whereBuilder.Append<InTranType>("InTranType", InTranType.None, false);
                }

                // Only monthly budget rows are read.
                whereBuilder.Append<BudgetDataType>("BudgetDataType", BudgetDataType.MonthBudget);

                // 条件情報をパラメータに設定
                Params.AddRange(whereBuilder.Parameters);
                query.Append(whereBuilder);
            }

            private void WhereBudgetHeaderPart(StringBuilder query)
            {
                WhereQueryBuilder whereBuilder = new WhereQueryBuilder();

                // NextYear and ThisYear both filter on the Prospective budget type, using the two
                // different forms of the builder call. Any other year value throws before the
                // query is finished.
                switch (Condition.InZanYear)
                {
                    case InZanYear.NextYear:
                        whereBuilder.Append<NpcBudgetType>("NpcBudgetType", NpcBudgetType.Prospective, false);
                        break;
                    case InZanYear.ThisYear:
                        whereBuilder.Append<NpcBudgetType>("NpcBudgetType", NpcBudgetType.Prospective);
                        break;
                    default:
                        throw new InvalidOperationException("不正な年区分です。");
                }

                // Restricts BudgetDate with null as the lower value and CalcDateTo as the upper
                // value.
                whereBuilder.AppendObjectRange(
                    "BudgetDate",
                    false,
                    null,
                    true,
                    (int)Condition.CalcDateTo);
                whereBuilder.Append<BudgetRegisterState>("BudgetRegisterState", BudgetRegisterState.Temporary, false);

                // 条件情報をパラメータに設定
                Params.AddRange(whereBuilder.Parameters);
                query.Append(whereBuilder);
            }

            /// <summary>
            /// Adjustment rows carry BuildUp 0, DateClass -1, and their stored MonthClass and
            /// JournalClass. Their amounts are taken as stored, without the negation applied to
            /// journal and budget rows, and their tax columns are zero.
            /// </summary>
            private void SelectAdjustForFromPart(StringBuilder query)
            {
                query.Append("SELECT 0 AS BuildUp, Type, JournalClass, -1 AS DateClass, MonthClass, MgrId, BuId, KmkId, HojoId, ShoId, DrMoney, CrMoney, 0.0 AS DrTaxMoney, 0.0 AS CrTaxMoney FROM (");

                query.AppendFormat("SELECT Type, JournalClass, MonthClass, MgrId, BuId, KmkId, HojoId, ShoId, DrMoney, CrMoney FROM {0}",
                    TableName.InTranAdjustedData);
                WhereInTranAdjustedDataPart(query);

                query.Append(") AS Adjust ");
            }

            /// <summary>
            /// Matches the condition's kind and year, then keeps only rows stored at the account
            /// level being calculated.
            /// </summary>
            private void WhereInTranAdjustedDataPart(StringBuilder query)
            {
                WhereQueryBuilder whereBuilder = new WhereQueryBuilder();

                whereBuilder.Append<InTranKind>("Kind", Condition.Kind);
                whereBuilder.Append<InZanYear>("InZanYear", Condition.InZanYear);

                // 集計する科目のレベル (科目、補助科目、小口) に応じて調整データを絞り込む
                if (!CalculatesHojo
                    && !CalculatesSho)
                {
                    // 補助科目、小口の NULL 条件を指定する
                    whereBuilder.AppendNull("HojoId", true);
                    whereBuilder.AppendNull("ShoId", true);
                }
                else if (CalculatesHojo && !CalculatesSho)
                {
                    // 小口の NULL 条件を指定する
                    whereBuilder.AppendNull("ShoId", true);
                }
                else if (!CalculatesHojo && CalculatesSho)
                {
                    whereBuilder.AppendQuery(
                        " AND (HojoId IS NULL OR ShoId IS NOT NULL) ");
                }

                // 条件情報をパラメータに設定
                Params.AddRange(whereBuilder.Parameters);
                query.Append(whereBuilder);
            }

            /// <summary>
            /// Outer WHERE over InTran. The balance and occurrence conditions are rebuilt with the
            /// Where suffix and ORed, so a row passes if it can feed either SUM, and the SUM
            /// conditions then decide which column it lands in.
            /// </summary>
            protected virtual void WherePart(StringBuilder query)
            {
                WhereQueryBuilder whereBuilder = new WhereQueryBuilder();

                string zenZanCondition =
                    CalculatesZenZan ? GetZenZanConditionQuery("Where") : string.Empty;
                string occurCondition =
                    CalculatesOccur ? GetOccurConditionQuery("Where") : string.Empty;

                // An empty string means that figure is not requested. The KmkBuJournalInTran
                // calculator relies on this by returning an empty balance condition.
                if (string.IsNullOrEmpty(zenZanCondition) && string.IsNullOrEmpty(occurCondition))
                {
                    throw new InvalidOperationException("前残、発生ともに取得できません。集計条件を確認してください。");
                }
                else if (!string.IsNullOrEmpty(zenZanCondition) && !string.IsNullOrEmpty(occurCondition))
                {
                    whereBuilder.AppendQueryFormat("WHERE (({0}) OR ({1})) ",
                        zenZanCondition, occurCondition);
                }
                else if (!string.IsNullOrEmpty(zenZanCondition))
                {
                    whereBuilder.AppendQueryFormat("WHERE ({0}) ", zenZanCondition);
                }
                else
                {
                    whereBuilder.AppendQueryFormat("WHERE ({0}) ", occurCondition);
                }

                // 区分 (なしの場合は指定しない)
                if (Condition.CalcInTranType != InTranType.None)
                {
                    // Without IsUnderLevel only the exact type matches. With it, a type also
                    // matches the types listed beneath it, for example Including matches Including
                    // and Normal.
                    if (!Condition.IsUnderLevel)
                    {
                        whereBuilder.Append<InTranType>("Type", Condition.CalcInTranType);
                    }
                    else
                    {
                        List<InTranType> withinInTranTypeList;
                        switch (Condition.CalcInTranType)
                        {
                            case InTranType.None:
                                withinInTranTypeList = new List<InTranType>
                                {
                                    InTranType.None,
                                    InTranType.Including,
                                    InTranType.Normal,
                                };
                                break;
                            case InTranType.Including:
                                withinInTranTypeList = new List<InTranType>
                                {
                                    InTranType.Including,
                                    InTranType.Normal,
                                };
                                break;
                            case InTranType.Normal:
                                withinInTranTypeList = new List<InTranType>
                                {
                                    InTranType.Normal,
                                };
                                break;
                            default:
                                throw new InvalidOperationException("不正な集計内部取引区分です。");
                        }

                        whereBuilder.AppendCollection<InTranType>("Type", withinInTranTypeList);
                    }
                }

                // Account and manager/bu filters come from inherited helpers. They write into the
                // same builder, so their parameters reach Params together with the rest of this
                // clause.
                WhereKmkPart(whereBuilder, "HojoId");

                WhereMgrBuPart(whereBuilder);

                // 条件情報をパラメータに設定
                Params.AddRange(whereBuilder.Parameters);
                query.Append(whereBuilder);
                query.Append(" ");
            }

            /// <summary>
            /// BuildUp stays a grouping column, so journal or budget sums and adjustment sums come
            /// back as separate rows and are routed separately by CreateTargetInTranCalc.
            /// </summary>
            protected virtual void GroupPart(StringBuilder query)
            {
                query.Append("GROUP BY BuildUp, KmkId, HojoId, ShoId");
            }
        }

        /// <summary>
        /// Adds manager and bu to the select list, the grouping and the entity key, so every
        /// manager/bu pair gets its own totals.
        /// </summary>
        private class InTranCalcForKmkBu : InTranCalcForKmk
        {
            public InTranCalcForKmkBu(
                BEInTranCalcCondition beCondition,
                List<BEMonthRange> monthRanges,
                BEPastCompTerm bePastCompTerm,
                List<BEKmk> kmkList,
                List<BEHojoSimple> hojoList)
                : base(beCondition, monthRanges, bePastCompTerm, kmkList, hojoList)
            {
            }

            protected override void SelectPart(StringBuilder query)
            {
                query.Append("SELECT BuildUp, KmkId, HojoId, ShoId, MgrId, BuId, ");
            }

            protected override void GroupPart(StringBuilder query)
            {
                query.Append("GROUP BY BuildUp, KmkId, HojoId, ShoId, MgrId, BuId ");
            }

            /// <summary>
            /// Looks up or creates the entity for this row's key and adds it to inTranCalcList. A
            /// new entity needs a debit/credit nature, and when GetKmkDrCrMode returns null nothing
            /// is added for the row. The key leaves out BuildUp, so adjustment and journal rows
            /// with equal dimensions share one entity.
            /// </summary>
            protected override void AddCalcEntityCore(
                int kmkId,
                int hojoId,
                int shoId,
                List<BEInTranCalc> inTranCalcList,
                Dictionary<PTupleBase, BEInTranCalc> inTranCalcDict,
                IDataReader reader)
            {
                // MgrId and BuId are read as non-null Int32, which both source branches must
                // supply.
                int mgrId = reader.GetInt32(reader.GetOrdinal("MgrId"));
                int buId = reader.GetInt32(reader.GetOrdinal("BuId"));

                BEInTranCalc inTranCalc;
                var tupleKey = PTuple.Create(
                    kmkId,
                    hojoId,
                    shoId,
                    mgrId,
                    buId);
                if (!inTranCalcDict.TryGetValue(tupleKey, out inTranCalc))
                {
                    var drCr = GetKmkDrCrMode(kmkId, hojoId, shoId);
                    if (drCr == null)
                    {
                        return;
                    }

                    inTranCalc = new BEInTranCalc()
                    {
                        KmkId = kmkId,
                        HojoId = hojoId,
                        ShoId = shoId,
                        MgrId = mgrId,
                        BuId = buId,
                        DrCrMode = drCr.Value,
                    };
                    inTranCalcDict.Add(tupleKey, inTranCalc);
                }

                inTranCalcList.Add(inTranCalc);
            }
        }

        /// <summary>
        /// Groups by type, account levels, manager and bu, producing one entity per type within
        /// each manager/bu pair.
        /// </summary>
        private class InTranCalcForKmkBuInTran : InTranCalcForKmk
        {
            public InTranCalcForKmkBuInTran(
                BEInTranCalcCondition beCondition,
                List<BEMonthRange> monthRanges,
                BEPastCompTerm bePastCompTerm,
                List<BEKmk> kmkList,
                List<BEHojoSimple> hojoList)
                : base(beCondition, monthRanges, bePastCompTerm, kmkList, hojoList)
            {
            }

            /// <summary>
            /// Type becomes a grouping column, so the type filter is cleared. With CalcInTranType
            /// set to None, WherePart adds no Type condition, and ContainsTypeNone can drop the
            /// source-level filters when the condition allows None.
            /// </summary>
            protected override void PreCalc()
            {
                base.PreCalc();

                Condition.CalcInTranType = InTranType.None;
            }

            protected override void SelectPart(StringBuilder query)
            {
                query.Append("SELECT BuildUp, Type, KmkId, HojoId, ShoId, MgrId, BuId, ");
            }

            protected override void GroupPart(StringBuilder query)
            {
                query.Append("GROUP BY BuildUp, Type, KmkId, HojoId, ShoId, MgrId, BuId ");
            }

            protected override void AddCalcEntityCore(
                int kmkId,
                int hojoId,
                int shoId,
                List<BEInTranCalc> inTranCalcList,
                Dictionary<PTupleBase, BEInTranCalc> inTranCalcDict,
                IDataReader reader)
            {
                // GetInt16 requires the Type column to come back as a 16-bit integer from every
                // union branch.
                InTranType inTranType = (InTranType)reader.GetInt16(reader.GetOrdinal("Type"));
                int mgrId = reader.GetInt32(reader.GetOrdinal("MgrId"));
                int buId = reader.GetInt32(reader.GetOrdinal("BuId"));

                BEInTranCalc inTranCalc;
                var tupleKey = PTuple.Create(
                    inTranType,
                    kmkId,
                    hojoId,
                    shoId,
                    mgrId,
                    buId);
                if (!inTranCalcDict.TryGetValue(tupleKey, out inTranCalc))
                {
                    var drCr = GetKmkDrCrMode(kmkId, hojoId, shoId);
                    if (drCr == null)
                    {
                        return;
                    }

                    inTranCalc = new BEInTranCalc()
                    {
                        InTranType = inTranType,
                        KmkId = kmkId,
                        HojoId = hojoId,
                        ShoId = shoId,
                        MgrId = mgrId,
                        BuId = buId,
                        DrCrMode = drCr.Value,
                    };
                    inTranCalcDict.Add(tupleKey, inTranCalc);
                }

                inTranCalcList.Add(inTranCalc);
            }
        }

        /// <summary>
        /// Reads journal and adjustment rows by type, account levels, manager, bu and journal
        /// class, with no period bound. PreCalc overwrites the caller's settings to force this
        /// shape.
        /// </summary>
        private class InTranCalcForKmkBuJournalInTran : InTranCalcForKmk
        {
            /// <summary>
            /// No month range is passed in, so the month keys stay Empty. Dropping the month checks
            /// keeps adjustment rows in the query anyway.
            /// </summary>
            protected override bool CalculatesAdjust
            {
                get
                {
                    return (Condition.CalcDataTypes & CalcDataForInTranCalcFlags.Adjust)
                        == CalcDataForInTranCalcFlags.Adjust;
                }
            }

            public InTranCalcForKmkBuJournalInTran(
                BEInTranCalcCondition beCondition,
                List<BEKmk> kmkList,
                List<BEHojoSimple> hojoList)
                : base(beCondition, null, null, kmkList, hojoList)
            {
            }

            /// <summary>
            /// Forces journal data for NextYear, so CalculatesJournal is true, and sets both source
            /// flags. It also clears the account, sub-account, small-account and manager/bu
            /// filters, so every account and department is read.
            /// </summary>
            protected override void PreCalc()
            {
                base.PreCalc();

                // 前残の取得指定
                Condition.CalcTypes = CalcTypeForZanCalcFlags.ZenZan;

                // 取得科目
                Condition.CalcKmkWay =
                    CalcKmkWayFlags.Kmk | CalcKmkWayFlags.Hojo | CalcKmkWayFlags.Sho;

                // 内部取引区分 : 指定なし
                Condition.CalcInTranType = InTranType.None;

                // 集計種類 : 仕訳
                Condition.Kind = InTranKind.JournalData;

                // 集計データ : 仕訳、内部取引消去調整データ
                Condition.CalcDataTypes = CalcDataForInTranCalcFlags.Journal | CalcDataForInTranCalcFlags.Adjust;

                // 内部取引区分 : 指定なし
                Condition.CalcInTranType = InTranType.None;

                // 再集計年度 : 次年度
                Condition.InZanYear = InZanYear.NextYear;

                // 科目、部門の集計条件をクリア
                Condition.KmkConditionList.Clear();
                Condition.HojoIdList.Clear();
                Condition.ShoIdList.Clear();
                Condition.MgrBuCondition.Id = 0;
            }

            protected override void SelectPart(StringBuilder query)
            {
                // JournalClass is selected because this calc way is one of the three that join the
                // journal header, so the column holds the header's real value.
                query.Append("SELECT BuildUp, Type, KmkId, HojoId, ShoId, MgrId, BuId, JournalClass, ");
            }

            /// <summary>
            /// Returning an empty string makes WherePart skip the balance branch, and no balance
            /// bound parameter is registered.
            /// </summary>
            protected override string GetZenZanConditionQuery(string paramSuffix)
            {
                return string.Empty;
            }

            protected override string GetOccurConditionQuery(string paramSuffix)
            {
                // Matches any row whose own class column is nonnegative, since the other source's
                // column holds -1. No bind parameters are registered, which is why the month keys
                // are never needed.
                return "DateClass >= 0 OR MonthClass >= 0";
            }

            protected override void GroupPart(StringBuilder query)
            {
                query.Append("GROUP BY BuildUp, Type, KmkId, HojoId, ShoId, MgrId, BuId, JournalClass ");
            }

            protected override void AddCalcEntityCore(
                int kmkId,
                int hojoId,
                int shoId,
                List<BEInTranCalc> inTranCalcList,
                Dictionary<PTupleBase, BEInTranCalc> inTranCalcDict,
                IDataReader reader)
            {
                InTranType inTranType = (InTranType)reader.GetInt16(reader.GetOrdinal("Type"));
                int mgrId = reader.GetInt32(reader.GetOrdinal("MgrId"));
                int buId = reader.GetInt32(reader.GetOrdinal("BuId"));
                // JournalClass is read as Int16 and becomes part of the entity key, so each
                // journal class gets its own totals.
                JournalClass journalClass = (JournalClass)reader.GetInt16(reader.GetOrdinal("JournalClass"));

                BEInTranCalc inTranCalc;
                var tupleKey = PTuple.Create(
                    inTranType,
                    kmkId,
                    hojoId,
                    shoId,
                    mgrId,
                    buId,
                    journalClass);
                if (!inTranCalcDict.TryGetValue(tupleKey, out inTranCalc))
                {
                    var drCr = GetKmkDrCrMode(kmkId, hojoId, shoId);
                    if (drCr == null)
                    {
                        return;
                    }

                    inTranCalc = new BEInTranCalc()
                    {
                        InTranType = inTranType,
                        KmkId = kmkId,
                        HojoId = hojoId,
                        ShoId = shoId,
                        MgrId = mgrId,
                        BuId = buId,
                        JournalClass = journalClass,
                        DrCrMode = drCr.Value,
                    };
                    inTranCalcDict.Add(tupleKey, inTranCalc);
                }

                inTranCalcList.Add(inTranCalc);
            }
        }

        /// <summary>
        /// Groups by type and account levels only, without manager or bu.
        /// </summary>
        private class InTranCalcForKmkInTran : InTranCalcForKmk
        {
            public InTranCalcForKmkInTran(
                BEInTranCalcCondition beCondition,
                List<BEMonthRange> monthRanges,
                BEPastCompTerm bePastCompTerm,
                List<BEKmk> kmkList,
                List<BEHojoSimple> hojoList)
                : base(beCondition, monthRanges, bePastCompTerm, kmkList, hojoList)
            {
            }

            /// <summary>
            /// Clears the type filter because Type is grouped; see the same override in the
            /// manager/bu variant.
            /// </summary>
            protected override void PreCalc()
            {
                base.PreCalc();

                Condition.CalcInTranType = InTranType.None;
            }

            protected override void SelectPart(StringBuilder query)
            {
                query.Append("SELECT BuildUp, Type, KmkId, HojoId, ShoId, ");
            }

            protected override void GroupPart(StringBuilder query)
            {
                query.Append("GROUP BY BuildUp, Type, KmkId, HojoId, ShoId ");
            }

            protected override void AddCalcEntityCore(
                int kmkId,
                int hojoId,
                int shoId,
                List<BEInTranCalc> inTranCalcList,
                Dictionary<PTupleBase, BEInTranCalc> inTranCalcDict,
                IDataReader reader)
            {
                // The type read here becomes the first member of the key, so identical accounts
                // with different types yield separate entities.
                InTranType inTranType = (InTranType)reader.GetInt16(reader.GetOrdinal("Type"));

                BEInTranCalc inTranCalc;
                var tupleKey = PTuple.Create(
                    inTranType,
                    kmkId,
                    hojoId,
                    shoId);
                if (!inTranCalcDict.TryGetValue(tupleKey, out inTranCalc))
                {
                    var drCr = GetKmkDrCrMode(kmkId, hojoId, shoId);
                    if (drCr == null)
                    {
                        return;
                    }

                    inTranCalc = new BEInTranCalc()
                    {
                        InTranType = inTranType,
                        KmkId = kmkId,
                        HojoId = hojoId,
                        ShoId = shoId,
                        DrCrMode = drCr.Value,
                    };
                    inTranCalcDict.Add(tupleKey, inTranCalc);
                }

                inTranCalcList.Add(inTranCalc);
            }
        }

        /// <summary>
        /// Adds manager only to the grouping and the key; bu is neither selected nor grouped.
        /// </summary>
        private class InTranCalcForKmkMgr : InTranCalcForKmk
        {
            public InTranCalcForKmkMgr(
                BEInTranCalcCondition beCondition,
                List<BEMonthRange> monthRanges,
                BEPastCompTerm bePastCompTerm,
                List<BEKmk> kmkList,
                List<BEHojoSimple> hojoList)
                : base(beCondition, monthRanges, bePastCompTerm, kmkList, hojoList)
            {
            }

            protected override void SelectPart(StringBuilder query)
            {
                query.Append("SELECT BuildUp, KmkId, HojoId, ShoId, MgrId, ");
            }

            protected override void GroupPart(StringBuilder query)
            {
                query.Append("GROUP BY BuildUp, KmkId, HojoId, ShoId, MgrId ");
            }

            protected override void AddCalcEntityCore(
                int kmkId,
                int hojoId,
                int shoId,
                List<BEInTranCalc> inTranCalcList,
                Dictionary<PTupleBase, BEInTranCalc> inTranCalcDict,
                IDataReader reader)
            {
                // Only MgrId is read; BuId is not in this calculator's select list.
                int mgrId = reader.GetInt32(reader.GetOrdinal("MgrId"));

                BEInTranCalc inTranCalc;
                var tupleKey = PTuple.Create(
                    kmkId,
                    hojoId,
                    shoId,
                    mgrId);
                if (!inTranCalcDict.TryGetValue(tupleKey, out inTranCalc))
                {
                    var drCr = GetKmkDrCrMode(kmkId, hojoId, shoId);
                    if (drCr == null)
                    {
                        return;
                    }

                    inTranCalc = new BEInTranCalc()
                    {
                        KmkId = kmkId,
                        HojoId = hojoId,
                        ShoId = shoId,
                        MgrId = mgrId,
                        DrCrMode = drCr.Value,
                    };
                    inTranCalcDict.Add(tupleKey, inTranCalc);
                }

                inTranCalcList.Add(inTranCalc);
            }
        }

        /// <summary>
        /// Groups by type, account levels and manager.
        /// </summary>
        private class InTranCalcForKmkMgrInTran : InTranCalcForKmk
        {
            public InTranCalcForKmkMgrInTran(
                BEInTranCalcCondition beCondition,
                List<BEMonthRange> monthRanges,
                BEPastCompTerm bePastCompTerm,
                List<BEKmk> kmkList,
                List<BEHojoSimple> hojoList)
                : base(beCondition, monthRanges, bePastCompTerm, kmkList, hojoList)
            {
            }

            /// <summary>
            /// Clears the type filter because Type is a grouping column here.
            /// </summary>
            protected override void PreCalc()
            {
                base.PreCalc();

                Condition.CalcInTranType = InTranType.None;
            }

            protected override void SelectPart(StringBuilder query)
            {
                query.Append("SELECT BuildUp, Type, KmkId, HojoId, ShoId, MgrId, ");
            }

            protected override void GroupPart(StringBuilder query)
            {
                query.Append("GROUP BY BuildUp, Type, KmkId, HojoId, ShoId, MgrId ");
            }

            protected override void AddCalcEntityCore(
                int kmkId,
                int hojoId,
                int shoId,
                List<BEInTranCalc> inTranCalcList,
                Dictionary<PTupleBase, BEInTranCalc> inTranCalcDict,
                IDataReader reader)
            {
                // Type and MgrId together with the three account levels form the entity key.
                InTranType inTranType = (InTranType)reader.GetInt16(reader.GetOrdinal("Type"));
                int mgrId = reader.GetInt32(reader.GetOrdinal("MgrId"));

                BEInTranCalc inTranCalc;
                var tupleKey = PTuple.Create(
                    inTranType,
                    kmkId,
                    hojoId,
                    shoId,
                    mgrId);
                if (!inTranCalcDict.TryGetValue(tupleKey, out inTranCalc))
                {
                    var drCr = GetKmkDrCrMode(kmkId, hojoId, shoId);
                    if (drCr == null)
                    {
                        return;
                    }

                    inTranCalc = new BEInTranCalc()
                    {
                        InTranType = inTranType,
                        KmkId = kmkId,
                        HojoId = hojoId,
                        ShoId = shoId,
                        MgrId = mgrId,
                        DrCrMode = drCr.Value,
                    };
                    inTranCalcDict.Add(tupleKey, inTranCalc);
                }

                inTranCalcList.Add(inTranCalc);
            }
        }

        /// <summary>
        /// Groups by account levels and the header's journal class.
        /// </summary>
        private class InTranCalcForKmkJournal : InTranCalcForKmk
        {
            public InTranCalcForKmkJournal(
                BEInTranCalcCondition beCondition,
                List<BEMonthRange> monthRanges,
                BEPastCompTerm bePastCompTerm,
                List<BEKmk> kmkList,
                List<BEHojoSimple> hojoList)
                : base(beCondition, monthRanges, bePastCompTerm, kmkList, hojoList)
            {
            }

            /// <summary>
            /// Forces journal data for NextYear, so CalculatesJournal can be true whatever kind the
            /// caller chose. JournalClass comes from the header join because this calc way is one
            /// of the three that request it.
            /// </summary>
            protected override void PreCalc()
            {
                base.PreCalc();

                Condition.Kind = InTranKind.JournalData;
                Condition.InZanYear = InZanYear.NextYear;
            }

            protected override void SelectPart(StringBuilder query)
            {
                query.Append("SELECT BuildUp, KmkId, HojoId, ShoId, JournalClass, ");
            }

            protected override void GroupPart(StringBuilder query)
            {
                query.Append("GROUP BY BuildUp, KmkId, HojoId, ShoId, JournalClass ");
            }

            protected override void AddCalcEntityCore(
                int kmkId,
                int hojoId,
                int shoId,
                List<BEInTranCalc> inTranCalcList,
                Dictionary<PTupleBase, BEInTranCalc> inTranCalcDict,
                IDataReader reader)
            {
                // The journal class read here splits entities. Adjustment rows supply their stored
                // JournalClass.
                JournalClass journalClass = (JournalClass)reader.GetInt16(reader.GetOrdinal("JournalClass"));

                BEInTranCalc inTranCalc;
                var tupleKey = PTuple.Create(
                    kmkId,
                    hojoId,
                    shoId,
                    journalClass);
                if (!inTranCalcDict.TryGetValue(tupleKey, out inTranCalc))
                {
                    var drCr = GetKmkDrCrMode(kmkId, hojoId, shoId);
                    if (drCr == null)
                    {
                        return;
                    }

                    inTranCalc = new BEInTranCalc()
                    {
                        KmkId = kmkId,
                        HojoId = hojoId,
                        ShoId = shoId,
                        JournalClass = journalClass,
                        DrCrMode = drCr.Value,
                    };
                    inTranCalcDict.Add(tupleKey, inTranCalc);
                }

                inTranCalcList.Add(inTranCalc);
            }
        }

        /// <summary>
        /// Splits its parent's unbounded journal and adjustment read into the periods of
        /// Condition.IntervalList, tagging each row with the start date of the interval it falls
        /// in.
        /// </summary>
        private class InTranCalcForBefore1YearJournal : InTranCalcForKmkBuJournalInTran
        {
            /// <summary>
            /// Month-key version of each IntervalList entry, kept in the same order. FromPart pairs
            /// the two lists by index.
            /// </summary>
            private readonly List<PeriodDate> m_MonthIntervalList = new List<PeriodDate>();

            public InTranCalcForBefore1YearJournal(
                BEInTranCalcCondition beCondition,
                List<BEMonthRange> monthRanges,
                List<BEKmk> kmkList,
                List<BEHojoSimple> hojoList)
                : base(beCondition, kmkList, hojoList)
            {
                // Without month ranges the month interval list stays empty.
                if (monthRanges == null)
                {
                    return;
                }

                // 推移間隔リストの日付を含む月度を取得する
                foreach (PeriodDate dateInterval in Condition.IntervalList)
                {
                    var containMonthRangeFrom =
                        MonthRangeTool.GetContainMonthRangeObject(monthRanges, dateInterval.DateFrom);
                    var containMonthRangeTo =
                        MonthRangeTool.GetContainMonthRangeObject(monthRanges, dateInterval.DateTo);
                    // Both ends of an interval must fall within a month range, otherwise the
                    // calculation is refused.
                    if (containMonthRangeFrom == null || containMonthRangeTo == null)
                    {
                        throw new InvalidOperationException("月度指定の推移間隔リストを取得できませんでした。");
                    }

                    m_MonthIntervalList.Add(
                        new PeriodDate()
                        {
                            DateFrom = new IntDate(
                                containMonthRangeFrom.Year,
                                containMonthRangeFrom.Month,
                                0),
                            DateTo = new IntDate(
                                containMonthRangeTo.Year,
                                containMonthRangeTo.Month,
                                0),
                        });
                }
            }

            protected override void SelectPart(StringBuilder query)
            {
                query.Append("SELECT BuildUp, Type, KmkId, HojoId, ShoId, MgrId, BuId, IntervalDate, JournalClass, ");
            }

            /// <summary>
            /// Wraps the base FROM in another derived table that adds an IntervalDate column, so
            /// WherePart and GroupPart can refer to it.
            /// </summary>
            protected override void FromPart(StringBuilder query)
            {
                query.Append("FROM (SELECT *, ");

                // Rows whose class is 0 in either column get IntervalDate 0 instead of an interval
                // tag.
                query.Append("CASE WHEN DateClass = 0 OR MonthClass = 0 THEN 0 ");
                for (int i = 0; i < Condition.IntervalList.Count; i++)
                {
                    PeriodDate dateInterval = Condition.IntervalList[i];
                    PeriodDate monthInterval = m_MonthIntervalList[i];

                    // CASE takes the first matching branch, so a row that falls in overlapping
                    // intervals goes to the earlier one. Example: dates casting to 5..7 and months
                    // casting to 4..6 give DateClass 500..799 or MonthClass 400..699, which yields
                    // IntervalDate 5. The bounds are literal numbers in the SQL text, not
                    // parameters.
                    query.AppendFormat("WHEN (DateClass BETWEEN {0} AND {1}) OR (MonthClass BETWEEN {2} AND {3}) THEN {4} ",
                        (int)dateInterval.DateFrom * 100,
                        ((int)dateInterval.DateTo * 100) + 99,
                        (int)monthInterval.DateFrom * 100,
                        ((int)monthInterval.DateTo * 100) + 99,
                        (int)dateInterval.DateFrom);
                }
                // -1 marks rows outside every interval. WherePart adds its extra condition on this
                // marker.
                query.Append("ELSE -1 END AS IntervalDate ");

                // The parent's FromPart writes its own FROM (...) AS InTran inside this wrapper,
                // and the closing line reuses the InTran alias for the outer level.
                base.FromPart(query);

                query.Append(") AS InTran ");
            }

            /// <summary>
            /// The base already wrote the WHERE clause. This builder is told to suppress its own
            /// keyword before adding the IntervalDate condition on the -1 marker.
            /// </summary>
            protected override void WherePart(StringBuilder query)
            {
                base.WherePart(query);

                WhereQueryBuilder whereBuilder = new WhereQueryBuilder();
                whereBuilder.SuppressWhereKeyword();

                whereBuilder.Append<int>("IntervalDate", -1, false);

                Params.AddRange(whereBuilder.Parameters);
                query.Append(whereBuilder);
            }

            /// <summary>
            /// IntervalDate is grouped, so each interval yields separate sums for the same account
            /// and department.
            /// </summary>
            protected override void GroupPart(StringBuilder query)
            {
                query.Append("GROUP BY BuildUp, Type, KmkId, HojoId, ShoId, MgrId, BuId, IntervalDate, JournalClass ");
            }

            protected override void AddCalcEntityCore(
                int kmkId,
                int hojoId,
                int shoId,
                List<BEInTranCalc> inTranCalcList,
                Dictionary<PTupleBase, BEInTranCalc> inTranCalcDict,
                IDataReader reader)
            {
                InTranType inTranType = (InTranType)reader.GetInt16(reader.GetOrdinal("Type"));
                int mgrId = reader.GetInt32(reader.GetOrdinal("MgrId"));
                int buId = reader.GetInt32(reader.GetOrdinal("BuId"));
                // IntervalDate is read as Int32, and the CASE yields integer tags.
                int intervalDate = reader.GetInt32(reader.GetOrdinal("IntervalDate"));
                JournalClass journalClass = (JournalClass)reader.GetInt16(reader.GetOrdinal("JournalClass"));

                BEInTranCalc inTranCalc;
                // The interval date and journal class are merged through GetDateClass into a
                // single key member instead of two separate ones.
                var tupleKey = PTuple.Create(
                    inTranType,
                    kmkId,
                    hojoId,
                    shoId,
                    mgrId,
                    buId,
                    BEJournalTool.GetDateClass((IntDate)intervalDate, journalClass));

                if (!inTranCalcDict.TryGetValue(tupleKey, out inTranCalc))
                {
                    var drCr = GetKmkDrCrMode(kmkId, hojoId, shoId);
                    if (drCr == null)
                    {
                        return;
                    }

                    // Date holds the interval's start date, as selected by the CASE. Entities for
                    // rows tagged 0 take that 0 cast to IntDate.
                    inTranCalc = new BEInTranCalc()
                    {
                        InTranType = inTranType,
                        KmkId = kmkId,
                        HojoId = hojoId,
                        ShoId = shoId,
                        MgrId = mgrId,
                        BuId = buId,
                        Date = (IntDate)intervalDate,
                        JournalClass = journalClass,
                        DrCrMode = drCr.Value,
                    };
                    inTranCalcDict.Add(tupleKey, inTranCalc);
                }

                inTranCalcList.Add(inTranCalc);
            }
        }

        #endregion 内部クラス
    }
}
