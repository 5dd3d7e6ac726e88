/*
 * Builds parameterised SQL that sums debit and credit amounts per Kmk, Hojo, Sho and further keys,
 * and turns the result rows into BEZanCalc entities or existence results. Each public method picks
 * a nested calculator from CalcWay (and, for the Kmk way, from the source GetDataType selects),
 * then calls Calc, CalcMonthly, IsExist or ExistsKmkHojoZan on it. All calculators derive from
 * ZanCalcDateZan, whose Query getter writes SelectPart, CalcPart, FromPart, JoinPart and GroupPart
 * in that order; subclasses replace single parts. Parameters enter Params as their names are
 * written, and SetMoneyInner adds each row's amounts to shared entities with a DrCrMode sign.
 */
namespace TORMETO.Acc.DataAccess
{
    using TORMETO.Acc.BusinessEntity;
    using TORMETO.BaseFramework;
    using TORMETO.BaseFramework.DB;
    using System;
    using System.Collections.Generic;
    using System.Data;
    using System.Linq;
    using System.Text;

    /// <summary>
    /// Holds no fields of its own: every public method creates a new nested calculator for that one
    /// call and returns what it computes, so separate calls share no query text, parameters or
    /// entities through this class. The methods differ only in the factory they use
    /// (CreateInnerClass for one period, CreateMonthlyInnerClass for per-month column blocks) and
    /// in the calculator member they call.
    /// </summary>
    [ExceptionContext("帳票", "DAREP", ServerLayerType.DataAccess), SessionContext(SessionMode.FullAuto), LoggingContext]
    internal class DAZanCalc : DACalcBase
    {
        private const string ZanStr = "@Zan";
        private const string FromStr = "@From";
        private const string ToStr = "@To";
        private const string KishuDateStr = "@KishuDate";
        private const string ZanClassFromStr = "@ZanClassFrom";
        private const string ZanClassToStr = "@ZanClassTo";
        private const string OccurDateFromStr = "@OccurDateFrom";
        private const string OccurDateToStr = "@OccurDateTo";
        private const string OccurClassFromStr = "@OccurClassFrom";
        private const string OccurClassToStr = "@OccurClassTo";
        private const string ClassFromStr = "@ClassFrom";
        private const string ClassToStr = "@ClassTo";
        private const string CalcDateToStr = "@CalcDateTo";
        private const string UkagaiHeaderIdStr = "@UkagaiHeaderId";

        /// <summary>
        /// Runs the single-period aggregation. The shape of each returned entity depends on
        /// CalcWay: the Kmk way groups by Kmk, Hojo and Sho, while other ways add or replace keys
        /// such as MgrId, BuId, a date, TaxClassId or JournalClass. kmkList and hojoList are only
        /// handed on; the Mgr and Bu calculators are built without them, and KmkTax, KmkTaxShikin
        /// and PastZan without hojoList.
        /// </summary>
        [MethodException(ExceptionVerbType.Calc), TransactionSupport(TransactionMode.Required)]
        public virtual List<BEZanCalc> ZanCalc(BEZanCalcCondition beCondition, BEComp beComp, List<BEKmk> kmkList, List<BEHojoSimple> hojoList)
        {
            return this.CreateInnerClass(beCondition, beComp, kmkList, hojoList).Calc();
        }

        /// <summary>
        /// Runs the per-month aggregation, with one set of amount columns per interval of the
        /// condition, and returns what the calculator's CalcMonthly groups under IntDate keys. Only
        /// the Kmk, KmkMgr and KmkBu ways reach a calculator; every other way throws
        /// InvalidOperationException in CreateMonthlyInnerClass. bePastCompTermList may be null, in
        /// which case the calculator works with an empty list.
        /// </summary>
        [MethodException(ExceptionVerbType.Calc), TransactionSupport(TransactionMode.Required)]
        public virtual Dictionary<TORMETO.BaseFramework.IntDate, List<BEZanCalc>> ZanCalcMonthly(BEZanCalcCondition beCondition, BEComp beComp, List<BEPastCompTerm> bePastCompTermList, List<BEKmk> kmkList, List<BEHojoSimple> hojoList)
        {
            return this.CreateMonthlyInnerClass(beCondition, beComp, bePastCompTermList, kmkList, hojoList).CalcMonthly();
        }

        /// <summary>
        /// Checks whether any source row matches the condition through the calculator's QueryExist;
        /// the Kmk and Hojo lists are not needed for that and are passed as null. The PastZan way
        /// throws, because ZanCalcForPastZan rejects this call.
        /// </summary>
        [MethodException(ExceptionVerbType.Calc), TransactionSupport(TransactionMode.Required)]
        public virtual bool IsExist(BEZanCalcCondition beCondition, BEComp beComp)
        {
            return this.CreateInnerClass(beCondition, beComp, null, null).IsExist();
        }

        /// <summary>
        /// Returns ids for which matching amounts exist at the Kmk level; the Hojo and Sho variants
        /// below differ only in the KmkRank passed. The calculators for
        /// CashFlowAdjustedJournalData, DateZanWithUkagaiData and the PastZan way throw
        /// InvalidOperationException for all three ranks.
        /// </summary>
        [MethodException(ExceptionVerbType.Calc), TransactionSupport(TransactionMode.Required)]
        public virtual List<int> ExistsKmkZan(BEZanCalcCondition beCondition, BEComp beComp, List<BEKmk> kmkList)
        {
            return this.CreateInnerClass(beCondition, beComp, kmkList, null).ExistsKmkHojoZan(KmkRank.Kmk);
        }

        /// <summary>
        /// Same as ExistsKmkZan at Hojo rank; no kmkList is passed, so the calculator is built with
        /// null for it.
        /// </summary>
        [MethodException(ExceptionVerbType.Calc), TransactionSupport(TransactionMode.Required)]
        public virtual List<int> ExistsHojoZan(BEZanCalcCondition beCondition, BEComp beComp)
        {
            return this.CreateInnerClass(beCondition, beComp, null, null).ExistsKmkHojoZan(KmkRank.Hojo);
        }

        [MethodException(ExceptionVerbType.Calc), TransactionSupport(TransactionMode.Required)]
        public virtual List<int> ExistsShoZan(BEZanCalcCondition beCondition, BEComp beComp)
        {
            return this.CreateInnerClass(beCondition, beComp, null, null).ExistsKmkHojoZan(KmkRank.Sho);
        }

        /// <summary>
        /// Monthly counterpart of IsExist; ZanCalcMonthlyForKmk answers it from the union of
        /// DateZan and PastZan parts rather than a single table.
        /// </summary>
        [MethodException(ExceptionVerbType.Calc), TransactionSupport(TransactionMode.Required)]
        public virtual bool IsExistMonthly(BEZanCalcCondition beCondition, BEComp beComp, List<BEPastCompTerm> bePastCompTermList)
        {
            return this.CreateMonthlyInnerClass(beCondition, beComp, bePastCompTermList, null, null).IsExist();
        }

        /// <summary>
        /// Monthly counterpart of ExistsKmkZan; the monthly calculators correlate the Kmk table
        /// with the DateZan/PastZan union written by FromPartForExistsZan.
        /// </summary>
        [MethodException(ExceptionVerbType.Calc), TransactionSupport(TransactionMode.Required)]
        public virtual List<int> ExistsKmkZanMonthly(BEZanCalcCondition beCondition, BEComp beComp, List<BEPastCompTerm> bePastCompTermList, List<BEKmk> kmkList)
        {
            return this.CreateMonthlyInnerClass(beCondition, beComp, bePastCompTermList, kmkList, null).ExistsKmkHojoZan(KmkRank.Kmk);
        }

        [MethodException(ExceptionVerbType.Calc), TransactionSupport(TransactionMode.Required)]
        public virtual List<int> ExistsHojoZanMonthly(BEZanCalcCondition beCondition, BEComp beComp, List<BEPastCompTerm> bePastCompTermList)
        {
            return this.CreateMonthlyInnerClass(beCondition, beComp, bePastCompTermList, null, null).ExistsKmkHojoZan(KmkRank.Hojo);
        }

        [MethodException(ExceptionVerbType.Calc), TransactionSupport(TransactionMode.Required)]
        public virtual List<int> ExistsShoZanMonthly(BEZanCalcCondition beCondition, BEComp beComp, List<BEPastCompTerm> bePastCompTermList)
        {
            return this.CreateMonthlyInnerClass(beCondition, beComp, bePastCompTermList, null, null).ExistsKmkHojoZan(KmkRank.Sho);
        }

        /// <summary>
        /// Maps CalcWay to a calculator class for single-period work. Only the Kmk way looks
        /// further, at the data source; every other way has one fixed class, whatever DataType or
        /// the journal-only flags say.
        /// </summary>
        private DACalcBase.DACalcInnerClassBase<BEZanCalc, BEZanCalcCondition> CreateInnerClass(BEZanCalcCondition beCondition, BEComp beComp, List<BEKmk> kmkList, List<BEHojoSimple> hojoList)
        {
            switch (beCondition.CalcWay)
            {
                case CalcWayForZanCalc.Kmk:
                    {
                        // GetDataType both checks that DataType is Auto and chooses the source
                        // table, so a caller cannot force a table for the Kmk way.
                        switch (this.GetDataType(beCondition, beComp))
                        {
                            case DataTypeForZanCalc.DateZan:
                                {
                                    return new ZanCalcDateZan(beCondition, kmkList, hojoList);
                                }
                            case DataTypeForZanCalc.JournalData:
                                {
                                    return new ZanCalcJournalData(beCondition, kmkList, hojoList);
                                }
                            case DataTypeForZanCalc.PastZan:
                                {
                                    return new ZanCalcPastZan(beCondition, kmkList, hojoList);
                                }
                            case DataTypeForZanCalc.DateZanWithUkagaiData:
                                {
                                    return new ZanCalcDateZanWithUkagaiData(beCondition, kmkList, hojoList);
                                }
                            case DataTypeForZanCalc.CashFlowAdjustedJournalData:
                                {
                                    return new ZanCalcCashFlowAdjustedJournalData(beCondition, kmkList, hojoList);
                                }
                        }
                        // GetDataType returns only the five values handled above, so this is
                        // reached only for a value none of those cases cover.
                        throw new InvalidOperationException("不正な集計対象テーブルです。");
                    }
                case CalcWayForZanCalc.KmkDate:
                    {
                        return new ZanCalcForKmkDate(beCondition, kmkList, hojoList);
                    }
                case CalcWayForZanCalc.KmkTax:
                    {
                        // The tax calculator keys entities by Kmk, Hojo, Sho and TaxClassId and is
                        // built without hojoList.
                        return new ZanCalcForKmkTax(beCondition, kmkList);
                    }
                case CalcWayForZanCalc.KmkMatchKmk:
                    {
                        return new ZanCalcForKmkMatchKmk(beCondition, kmkList, hojoList);
                    }
                case CalcWayForZanCalc.Mgr:
                    {
                        // The Mgr and Bu calculators group only by MgrId (and BuId) and are built
                        // from the condition alone.
                        return new ZanCalcForMgr(beCondition);
                    }
                case CalcWayForZanCalc.Bu:
                    {
                        return new ZanCalcForBu(beCondition);
                    }
                case CalcWayForZanCalc.KmkJournal:
                    {
                        return new ZanCalcForKmkJournal(beCondition, kmkList, hojoList);
                    }
                case CalcWayForZanCalc.KmkBuJournal:
                    {
                        return new ZanCalcForKmkBuJournal(beCondition, kmkList, hojoList);
                    }
                case CalcWayForZanCalc.PastZan:
                    {
                        return new ZanCalcForPastZan(beCondition, kmkList);
                    }
                case CalcWayForZanCalc.KmkBu:
                    {
                        return new ZanCalcForKmkBu(beCondition, kmkList, hojoList);
                    }
                case CalcWayForZanCalc.KmkMgr:
                    {
                        return new ZanCalcForKmkMgr(beCondition, kmkList, hojoList);
                    }
                case CalcWayForZanCalc.KmkTaxShikin:
                    {
                        return new ZanCalcForKmkTaxShikin(beCondition, kmkList);
                    }
                // These two ways always throw here, so no single-period calculator is built for
                // them.
                case CalcWayForZanCalc.KmkBuTax:
                case CalcWayForZanCalc.BuTax:
                    {
                        throw new InvalidOperationException("現状では使用予定はありません。");
                    }
            }
            // Reached for a CalcWay value that has no case in this switch.
            throw new InvalidOperationException("不正な集計方法です。");
        }

        /// <summary>
        /// Picks the source for the Kmk way by the first rule that matches: journal-only filters
        /// (either remark string, stamp filtering, or a State other than Registered) need
        /// JournalData; a past-year request or a start before the company's StartDate needs
        /// PastZan; then Ukagai data, then cash-flow-adjusted data; otherwise DateZan. Example:
        /// RemString1 set together with a YearBefore still gives JournalData, because that test
        /// comes first.
        /// </summary>
        private DataTypeForZanCalc GetDataType(BEZanCalcCondition beCondition, BEComp beComp)
        {
            if (beCondition.DataType != DataTypeForZanCalc.Auto)
            {
                // Any explicit DataType is rejected rather than honoured.
                throw new InvalidOperationException("集計対象テーブルは自動選択してください。");
            }
            if (!string.IsNullOrEmpty(beCondition.RemString1) || (!string.IsNullOrEmpty(beCondition.RemString2) || (beCondition.IsStamp || (beCondition.State != JournalState.Registered))))
            {
                return DataTypeForZanCalc.JournalData;
            }
            // A CalcDateFrom earlier than beComp.StartDate routes to PastZan even when YearBefore
            // is None.
            if ((beCondition.YearBefore != TORMETO.Acc.BusinessEntity.YearBefore.None) || (beCondition.CalcDateFrom < beComp.StartDate))
            {
                return DataTypeForZanCalc.PastZan;
            }
            if (beCondition.CalcUkagaiData != CalcUkagaiData.None)
            {
                return DataTypeForZanCalc.DateZanWithUkagaiData;
            }
            if (beCondition.CalcCashFlowAdjustedJournalData)
            {
                return DataTypeForZanCalc.CashFlowAdjustedJournalData;
            }
            return DataTypeForZanCalc.DateZan;
        }

        /// <summary>
        /// Maps CalcWay to a monthly calculator; the three supported ways share
        /// ZanCalcMonthlyForKmk's union and per-month column logic and differ only in grouping keys
        /// and Mgr/Bu handling.
        /// </summary>
        private DACalcBase.DACalcInnerClassBase<BEZanCalc, BEZanCalcCondition> CreateMonthlyInnerClass(BEZanCalcCondition beCondition, BEComp beComp, List<BEPastCompTerm> bePastCompTermList, List<BEKmk> kmkList, List<BEHojoSimple> hojoList)
        {
            switch (beCondition.CalcWay)
            {
                case CalcWayForZanCalc.Kmk:
                    {
                        return new ZanCalcMonthlyForKmk(beCondition, beComp, bePastCompTermList, kmkList, hojoList);
                    }
                case CalcWayForZanCalc.KmkMgr:
                    {
                        return new ZanCalcMonthlyForKmkMgr(beCondition, beComp, bePastCompTermList, kmkList, hojoList);
                    }
                case CalcWayForZanCalc.KmkBu:
                    {
                        return new ZanCalcMonthlyForKmkBu(beCondition, beComp, bePastCompTermList, kmkList, hojoList);
                    }
                // Every other named way is rejected with the same message, including ways that do
                // have single-period calculators.
                case CalcWayForZanCalc.KmkDate:
                case CalcWayForZanCalc.KmkTax:
                case CalcWayForZanCalc.KmkMatchKmk:
                case CalcWayForZanCalc.Mgr:
                case CalcWayForZanCalc.Bu:
                case CalcWayForZanCalc.KmkBuTax:
                case CalcWayForZanCalc.BuTax:
                case CalcWayForZanCalc.KmkJournal:
                case CalcWayForZanCalc.KmkBuJournal:
                case CalcWayForZanCalc.PastZan:
                case CalcWayForZanCalc.KmkTaxShikin:
                    {
                        throw new InvalidOperationException("不正な集計方法です。月次推移表集計はできません。");
                    }
            }
            // Only a value outside the enum members listed above reaches this line.
            throw new InvalidOperationException("不正な集計方法です。");
        }

        /// <summary>
        /// Sums CashFlowAdjustedJournalData rows by Kmk, Hojo and Sho. The query reads one Money
        /// column and a DrCrMode per row, so the debit and credit split is derived in SQL; tax is
        /// always treated as included and filtering is by Date rather than by a date class.
        /// </summary>
        private class ZanCalcCashFlowAdjustedJournalData : DAZanCalc.ZanCalcDateZan
        {
            public ZanCalcCashFlowAdjustedJournalData(TORMETO.Acc.BusinessEntity.BEZanCalcCondition beCondition, List<TORMETO.Acc.BusinessEntity.BEKmk> kmkList, List<TORMETO.Acc.BusinessEntity.BEHojoSimple> hojoList) : base(beCondition, kmkList, hojoList)
            {
                // Used as the FROM table and as the qualifier of correlation clauses.
                this.TableName = "CashFlowAdjustedJournalData";
            }

            /// <summary>
            /// Resets the condition to what this source supports: no past year, no remark or stamp
            /// filters, Registered state, no Ukagai data and no SubKikin reversal. Calling the base
            /// PreCalc here would set DataType back to DateZan and clear
            /// CalcCashFlowAdjustedJournalData, so this method sets the fields itself.
            /// </summary>
            protected override void PreCalc()
            {
                base.Condition.DataType = DataTypeForZanCalc.CashFlowAdjustedJournalData;
                base.Condition.YearBefore = TORMETO.Acc.BusinessEntity.YearBefore.None;
                base.Condition.RemString1 = string.Empty;
                base.Condition.RemString2 = string.Empty;
                base.Condition.IsStamp = false;
                // IsInTax is forced on, so the column blocks below need no separate tax columns
                // and SetMoneyInner reads only the tax-included column set.
                base.Condition.IsInTax = true;
                base.Condition.State = JournalState.Registered;
                base.Condition.CalcUkagaiData = CalcUkagaiData.None;
                base.Condition.ReversesSubKikin = false;
                // Turns off the date-0 branch of the WHERE clause, so GetWherePartDateClass uses
                // only GetWherePartOccur for this source.
                this.IsBeginningBalanceEnabled = false;
                // Chains the State filter after any handler already set; Delegate.Combine with a
                // null first argument returns just the new handler.
                this.PostCreateWherePart = (Action<WhereQueryBuilder>)Delegate.Combine(this.PostCreateWherePart, new Action<WhereQueryBuilder>(this.PostCreateWherePartForCashFlowAdjustedJournalData));
            }

            /// <summary>
            /// This calculator has no exists-by-rank query, so every rank is rejected.
            /// </summary>
            public override List<int> ExistsKmkHojoZan(TORMETO.Acc.BusinessEntity.KmkRank kmkRank)
            {
                throw new InvalidOperationException("キャッシュ・フロー調整仕訳データ集計にこの機能はありません。");
            }

            /// <summary>
            /// Writes the amount columns for one column block. With month 0 the names have no
            /// suffix (ZanMoney, DrMoney, CrMoney); with month 2 they become ZanMoney2 and so on,
            /// the names SetMoneyInner looks up. KishuMoney is a constant 0.0 here because the
            /// beginning-balance branch is disabled for this source.
            /// </summary>
            protected override void CalcPartInner(StringBuilder query, int month, TORMETO.BaseFramework.IntDate fromDate, TORMETO.BaseFramework.IntDate toDate, bool isLastMonth)
            {
                string i = (month > 0) ? ((object)month).ToString() : string.Empty;
                if (base.CalculatesZenZanOccur)
                {
                    if (base.CalculatesZenZan)
                    {
                        query.AppendFormat("0.0 AS KishuMoney{0}, ", i);
                    }
                    string str2 = string.Format("{0}{1}", ZanStr, i);
                    // (3 - 2 * DrCrMode) turns a stored mode of 1 into +1 and 2 into -1, so a row
                    // of 100 with mode 1 and a row of 30 with mode 2, both dated on or before
                    // @Zan, sum to ZanMoney 70.
                    query.AppendFormat("SUM(CASE WHEN Date <= {0} THEN (3 - (2 * CashFlowAdjustedJournalData.DrCrMode)) * Money ELSE 0.0 END) AS ZanMoney{1}", str2, i);
                    // Balance cutoff: with in-order occurrences the balance runs up to toDate;
                    // otherwise it stops just below the period, at the integer form of fromDate
                    // minus one, and the Dr/Cr columns carry the period itself.
                    int obj = (base.CalculatesOccur && base.Condition.IsOccurInOrder) ? ((int)toDate) : (((int)fromDate) - 1);
                    IDbDataParameter parameter = DatabaseFactory.CreateParameter(str2, obj);
                    base.Params.Add(parameter);
                    // The separator is written only when Dr/Cr columns follow the balance column.
                    if (base.CalculatesOccur && !base.Condition.IsOccurInOrder)
                    {
                        query.AppendFormat(", ", new object[0]);
                    }
                }
                if (base.CalculatesOccur && !base.Condition.IsOccurInOrder)
                {
                    string str3 = string.Format("{0}{1}", FromStr, i);
                    string str4 = string.Format("{0}{1}", ToStr, i);
                    string str5 = string.Format("SUM(CASE WHEN (Date BETWEEN {0} AND {1}) THEN ", str3, str4);
                    query.Append(str5);
                    // (2 - DrCrMode) is 1 for mode 1 and 0 for mode 2, and (DrCrMode - 1) the
                    // reverse, so each row lands in exactly one of DrMoney and CrMoney. Both
                    // columns share one @From/@To pair, added to Params once.
                    query.AppendFormat("(2 - CashFlowAdjustedJournalData.DrCrMode) * Money ELSE 0.0 END) AS DrMoney{0}, ", i);
                    query.Append(str5);
                    query.AppendFormat("(CashFlowAdjustedJournalData.DrCrMode - 1) * Money ELSE 0.0 END) AS CrMoney{0}", i);
                    // These bounds come from the condition's CalcDateFrom and CalcDateTo, not from
                    // the fromDate and toDate arguments.
                    IDbDataParameter parameter2 = DatabaseFactory.CreateParameter(str3, base.Condition.CalcDateFrom);
                    base.Params.Add(parameter2);
                    IDbDataParameter parameter3 = DatabaseFactory.CreateParameter(str4, base.Condition.CalcDateTo);
                    base.Params.Add(parameter3);
                }
                // The last block ends with a space before FROM; earlier blocks end with a comma so
                // the next block can follow.
                if (isLastMonth)
                {
                    query.Append(" ");
                }
                else
                {
                    query.Append(", ");
                }
            }

            private void PostCreateWherePartForCashFlowAdjustedJournalData(WhereQueryBuilder builder)
            {
                builder.Append<JournalState>("State", new JournalState?(JournalState.Registered));
            }

            /// <summary>
            /// Date-only filter for this source: JournalClass is not tested and no class parameters
            /// are added. The lower bound is 1 when balances are needed and CalcDateFrom otherwise;
            /// the upper bound is CalcDateTo when occurrences are needed, else what Tool.CalcDate
            /// returns for CalcDateFrom and -1. The index suffix keeps the names distinct when
            /// several WHERE parts are written.
            /// </summary>
            protected override string GetWherePartOccur(int index, bool addParams)
            {
                string parameterName = string.Format("{0}{1}", "@OccurDateFrom", index.ToString());
                string str2 = string.Format("{0}{1}", "@OccurDateTo", index.ToString());
                int num = base.CalculatesZenZan ? 1 : (int)base.Condition.CalcDateFrom;
                int dbValue = base.CalculatesOccur ? (int)base.Condition.CalcDateTo : Tool.CalcDate((int)base.Condition.CalcDateFrom, -1);
                if (addParams)
                {
                    base.Params.Add(DatabaseFactory.CreateParameter(parameterName, num));
                    base.Params.Add(DatabaseFactory.CreateParameter(str2, dbValue));
                }
                return string.Format("({0} BETWEEN {1} AND {2})", base.DateColumn, parameterName, str2);
            }

            /// <summary>
            /// Maps a row only through AddCalcEntityForBuildUp into ZanCalcList; KishuZanCalcList
            /// stays empty, so the constant KishuMoney column adds nothing.
            /// </summary>
            protected override DAZanCalc.ZanCalcDateZan.TargetZanCalc CreateTargetZanCalc(IDataReader reader, Dictionary<PTupleBase, BEZanCalc> zanCalcDict)
            {
                int num = reader.GetInt32(reader.GetOrdinal("TargetKmkId"));
                int num2 = TableGateway.FromDBInt(reader, reader.GetOrdinal("TargetHojoId"));
                int num3 = TableGateway.FromDBInt(reader, reader.GetOrdinal("TargetShoId"));
                DAZanCalc.ZanCalcDateZan.TargetZanCalc local1 = new DAZanCalc.ZanCalcDateZan.TargetZanCalc();
                base.AddCalcEntityForBuildUp(num, num2, num3, local1.ZanCalcList, zanCalcDict, reader);
                return local1;
            }
        }

        /// <summary>
        /// Sums DateZan rows together with UkagaiData rows whose TransDate is 0, as one derived
        /// table. Each derived row carries a From/To pair of date classes: DateZan rows repeat
        /// DateClass in both, while Ukagai rows span a class range on their effective date, and the
        /// base filters test that pair instead of a single column.
        /// </summary>
        private class ZanCalcDateZanWithUkagaiData : DAZanCalc.ZanCalcDateZan
        {
            public ZanCalcDateZanWithUkagaiData(TORMETO.Acc.BusinessEntity.BEZanCalcCondition beCondition, List<TORMETO.Acc.BusinessEntity.BEKmk> kmkList, List<TORMETO.Acc.BusinessEntity.BEHojoSimple> hojoList) : base(beCondition, kmkList, hojoList)
            {
                this.TableName = "DateZanWithUkagaiData";
            }

            /// <summary>
            /// Sets the fields this source ignores to neutral values but keeps CalcUkagaiData,
            /// which FromPart and the base filters depend on. IsDateClass is forced on so
            /// GetWherePartOccur takes the class-range branch.
            /// </summary>
            protected override void PreCalc()
            {
                base.Condition.DataType = DataTypeForZanCalc.DateZanWithUkagaiData;
                base.Condition.YearBefore = TORMETO.Acc.BusinessEntity.YearBefore.None;
                base.Condition.RemString1 = string.Empty;
                base.Condition.RemString2 = string.Empty;
                base.Condition.IsStamp = false;
                base.Condition.IsDateClass = true;
                base.Condition.State = JournalState.Registered;
                base.Condition.CalcCashFlowAdjustedJournalData = false;
                base.Condition.ReversesSubKikin = false;
            }

            /// <summary>
            /// This calculator has no exists-by-rank query, so every rank is rejected.
            /// </summary>
            public override List<int> ExistsKmkHojoZan(TORMETO.Acc.BusinessEntity.KmkRank kmkRank)
            {
                throw new InvalidOperationException("日次発生データ＋伺書データ集計にこの機能はありません。");
            }

            /// <summary>
            /// Built in two levels: an inner UNION ALL of DateZan rows and/or Ukagai rows, filtered
            /// by WherePart with index 0, then an outer SELECT that renames KmkId, HojoId and ShoId
            /// to the Target columns that SelectPart, GroupPart and JoinPart expect.
            /// </summary>
            protected override void FromPart(StringBuilder query)
            {
                query.AppendFormat("FROM (SELECT Id, KmkId AS TargetKmkId, HojoId AS TargetHojoId, ShoId AS TargetShoId, MgrId, BuId, Date, {0}From, {0}To, DrMoney, DrTaxMoney, CrMoney, CrTaxMoney FROM (", base.DateClassColumn);
                // DateZan rows are read for None and JournalUkagai; Ukagai rows for JournalUkagai
                // and Ukagai. JournalUkagai therefore produces both halves joined by UNION ALL,
                // and Ukagai only the Ukagai half.
                if ((base.Condition.CalcUkagaiData == CalcUkagaiData.None) || (base.Condition.CalcUkagaiData == CalcUkagaiData.JournalUkagai))
                {
                    // DateClass fills both the From and the To column, so a range test on the pair
                    // reduces to a test on DateClass for these rows.
                    query.AppendFormat("SELECT Id, KmkId, HojoId, ShoId, MgrId, BuId, Date, DateClass AS {0}From, DateClass AS {0}To, DrMoney, DrTaxMoney, CrMoney, CrTaxMoney FROM DateZan ", base.DateClassColumn);
                }
                if (base.Condition.CalcUkagaiData == CalcUkagaiData.JournalUkagai)
                {
                    query.Append("UNION ALL ");
                }
                if ((base.Condition.CalcUkagaiData == CalcUkagaiData.JournalUkagai) || (base.Condition.CalcUkagaiData == CalcUkagaiData.Ukagai))
                {
                    this.UnionAllUkagaiDataPart(query);
                }
                // The union is aliased TableName, so WHERE handlers that qualify columns with
                // TableName resolve against it.
                query.AppendFormat(") AS {0} ", this.TableName);
                this.WherePart(query, 0, true, true);
                query.AppendFormat(") {0} ", this.TableName);
            }

            private void UnionAllUkagaiDataPart(StringBuilder query)
            {
                // The condition's journal-class bounds become the class offsets of every Ukagai
                // row.
                IDbDataParameter parameter = DatabaseFactory.CreateParameter("@ClassFrom", base.Condition.JournalClassFrom);
                base.Params.Add(parameter);
                IDbDataParameter parameter2 = DatabaseFactory.CreateParameter("@ClassTo", base.Condition.JournalClassTo);
                base.Params.Add(parameter2);
                // DrCrMode is split into debit and credit columns in SQL: (2 - mode) keeps amounts
                // with mode 1 and (mode - 1) keeps those with mode 2, for Money and TaxMoney
                // alike.
                query.AppendFormat("SELECT Id, KmkId, HojoId, ShoId, MgrId, BuId, {0} AS Date, ({0} * 100 + {1}) AS {3}From, ({0} * 100 + {2}) AS {3}To, ((2 - UkagaiDataTemp.DrCrMode) * Money) AS DrMoney, ((2 - UkagaiDataTemp.DrCrMode) * TaxMoney) AS DrTaxMoney, ((UkagaiDataTemp.DrCrMode - 1) * Money) AS CrMoney, ((UkagaiDataTemp.DrCrMode - 1) * TaxMoney) AS CrTaxMoney FROM (", new object[] { "(CASE WHEN ApprovalDate = 0 THEN CreateDate ELSE ApprovalDate END)", "@ClassFrom", "@ClassTo", base.DateClassColumn });
                // UkagaiDataTemp unions up to four row kinds: the lines themselves, TaxKmkId
                // lines, Shikin replacement lines and TaxShikin replacement lines.
                query.Append("SELECT Id, HeaderId, DrCrMode, KmkId, HojoId, ShoId, MgrId, BuId, CreateDate, ApprovalDate, TransDate, Money, TaxMoney FROM UkagaiData ");
                // Tax lines post to TaxKmkId with Hojo and Sho 0; Money takes the tax amount and
                // TaxMoney its negation, so a tax of 80 yields Money 80 and TaxMoney -80, which
                // nets to 0 in a tax-included sum. IsRequiredTax limits this to tax-excluded
                // Kmk-level work without Hojo or Sho id filters.
                if (this.IsRequiredTax())
                {
                    query.Append("UNION ALL ");
                    query.Append("SELECT Id, HeaderId, DrCrMode, TaxKmkId AS KmkId, 0 AS HojoId, 0 AS ShoId, MgrId, BuId, CreateDate, ApprovalDate, TransDate, TaxMoney AS Money, (0 - TaxMoney) AS TaxMoney FROM UkagaiData ");
                }
                query.Append("UNION ALL ");
                // Lines whose UkagaiShikin row has ShikinReplaceClass 1 are repeated under
                // ShikinKmkId, ShikinCyuId and ShikinShoId, matched on HeaderId, LineNumber and
                // DrCrMode.
                query.Append("SELECT Id, UkagaiData.HeaderId, UkagaiData.DrCrMode, ShikinKmkId AS KmkId, ShikinCyuId AS HojoId, ShikinShoId AS ShoId, MgrId, BuId, CreateDate, ApprovalDate, TransDate, Money, TaxMoney FROM UkagaiData ");
                query.AppendFormat("INNER JOIN (SELECT HeaderId, LineNumber, DrCrMode{0} FROM UkagaiShikin WHERE ShikinReplaceClass = 1) AS UkagaiShikinTemp ON (UkagaiData.HeaderId = UkagaiShikinTemp.HeaderId AND UkagaiData.LineNumber = UkagaiShikinTemp.LineNumber AND UkagaiData.DrCrMode = UkagaiShikinTemp.DrCrMode) ", ", ShikinKmkId, ShikinCyuId, ShikinShoId");
                // With tax excluded, the TaxShikin columns also get a line carrying the tax
                // amount, with the same Money/TaxMoney swap as the tax lines.
                if (!base.Condition.IsInTax)
                {
                    query.Append("UNION ALL ");
                    query.Append("SELECT Id, UkagaiData.HeaderId, UkagaiData.DrCrMode, TaxShikinKmkId AS KmkId, TaxShikinCyuId AS HojoId, TaxShikinShoId AS ShoId, MgrId, BuId, CreateDate, ApprovalDate, TransDate, TaxMoney AS Money, (0 - TaxMoney) AS TaxMoney FROM UkagaiData ");
                    query.AppendFormat("INNER JOIN (SELECT HeaderId, LineNumber, DrCrMode{0} FROM UkagaiShikin WHERE ShikinReplaceClass = 1) AS UkagaiShikinTemp ON (UkagaiData.HeaderId = UkagaiShikinTemp.HeaderId AND UkagaiData.LineNumber = UkagaiShikinTemp.LineNumber AND UkagaiData.DrCrMode = UkagaiShikinTemp.DrCrMode) ", ", TaxShikinKmkId, TaxShikinCyuId, TaxShikinShoId");
                }
                query.Append(") AS UkagaiDataTemp ");
                // Applies to every union branch: only lines with TransDate 0 and a non-null Kmk
                // are kept.
                query.Append("WHERE TransDate = 0 AND KmkId IS NOT NULL ");
                // Unless unapproved Ukagai are wanted, lines with ApprovalDate 0 are excluded, and
                // the effective date is then always ApprovalDate.
                if (!base.Condition.ContainsNoApprovalUkagai)
                {
                    query.Append("AND ApprovalDate <> 0 ");
                }
                // A nonzero CalcDateToMaxUkagaiHeaderId caps the Ukagai taken on the last day:
                // rows with an effective date before CalcDateTo all count, and rows dated exactly
                // CalcDateTo count only up to that header id. Example: with the cap at 11, headers
                // 10 and 11 on CalcDateTo are kept and 12 is dropped.
                if (base.Condition.CalcDateToMaxUkagaiHeaderId != 0)
                {
                    query.AppendFormat("AND ({0} < {1} OR ({0} = {1} AND HeaderId <= {2})) ", "(CASE WHEN ApprovalDate = 0 THEN CreateDate ELSE ApprovalDate END)", "@CalcDateTo", "@UkagaiHeaderId");
                    IDbDataParameter parameter3 = DatabaseFactory.CreateParameter("@CalcDateTo", base.Condition.CalcDateTo);
                    base.Params.Add(parameter3);
                    IDbDataParameter parameter4 = DatabaseFactory.CreateParameter("@UkagaiHeaderId", base.Condition.CalcDateToMaxUkagaiHeaderId);
                    base.Params.Add(parameter4);
                }
            }
        }

        /// <summary>
        /// Groups DateZan by Kmk, Hojo and Sho plus MgrId, BuId and JournalClass.
        /// </summary>
        private class ZanCalcForKmkBuJournal : DAZanCalc.ZanCalcDateZan
        {
            public ZanCalcForKmkBuJournal(TORMETO.Acc.BusinessEntity.BEZanCalcCondition beCondition, List<TORMETO.Acc.BusinessEntity.BEKmk> kmkList, List<TORMETO.Acc.BusinessEntity.BEHojoSimple> hojoList) : base(beCondition, kmkList, hojoList)
            {
            }

            /// <summary>
            /// After the base reset, all three Kmk levels are switched on and the Hojo and Sho id
            /// filters cleared, so every level is produced without id restriction.
            /// </summary>
            protected override void PreCalc()
            {
                base.PreCalc();
                base.Condition.CalcKmkWay = CalcKmkWayFlags.Kmk | CalcKmkWayFlags.Hojo | CalcKmkWayFlags.Sho;
                base.Condition.HojoIdList.Clear();
                base.Condition.ShoIdList.Clear();
            }

            /// <summary>
            /// The extra key columns must appear both here and in GroupPart, and AddCalcEntityCore
            /// reads them back by these names.
            /// </summary>
            protected override void SelectPart(StringBuilder query)
            {
                query.Append("SELECT TargetKmkId, TargetHojoId, TargetShoId, MgrId, BuId, JournalClass, ");
            }

            protected override void GroupPart(StringBuilder query)
            {
                query.Append("GROUP BY TargetKmkId, TargetHojoId, TargetShoId, MgrId, BuId, JournalClass ");
            }

            /// <summary>
            /// Finds or creates the entity for the six-part key; an existing entity is reused, so
            /// rows with the same key add into one object. When GetKmkDrCrMode returns null for
            /// these ids the row is not attached at this level.
            /// </summary>
            protected override void AddCalcEntityCore(int kmkId, int hojoId, int shoId, List<TORMETO.Acc.BusinessEntity.BEZanCalc> zanCalcList, Dictionary<PTupleBase, TORMETO.Acc.BusinessEntity.BEZanCalc> zanCalcDict, IDataReader reader)
            {
                int num = reader.GetInt32(reader.GetOrdinal("MgrId"));
                int num2 = reader.GetInt32(reader.GetOrdinal("BuId"));
                TORMETO.Acc.BusinessEntity.JournalClass class2 = (TORMETO.Acc.BusinessEntity.JournalClass) reader.GetInt16(reader.GetOrdinal("JournalClass"));
                TORMETO.Acc.BusinessEntity.BEZanCalc item = null;
                PTuple<int, int, int, int, int, TORMETO.Acc.BusinessEntity.JournalClass> key = TORMETO.Acc.BusinessEntity.PTuple.Create<int, int, int, int, int, TORMETO.Acc.BusinessEntity.JournalClass>(kmkId, hojoId, shoId, num, num2, class2);
                if (!zanCalcDict.TryGetValue(key, out item))
                {
                    DrCrMode? kmkDrCrMode = this.GetKmkDrCrMode(kmkId, hojoId, shoId);
                    if (!kmkDrCrMode.HasValue)
                    {
                        return;
                    }
                    TORMETO.Acc.BusinessEntity.BEZanCalc local1 = new TORMETO.Acc.BusinessEntity.BEZanCalc {
                        KmkId = kmkId,
                        HojoId = hojoId,
                        ShoId = shoId,
                        MgrId = num,
                        BuId = num2,
                        JournalClass = class2,
                        DrCrMode = kmkDrCrMode.Value
                    };
                    item = local1;
                    zanCalcDict.Add(key, item);
                }
                zanCalcList.Add(item);
            }
        }

        /// <summary>
        /// Groups JournalData by Kmk, Hojo and Sho together with each line's match Kmk, Hojo and
        /// Sho, attaching every row at each match level GetKmkIdTuples yields.
        /// </summary>
        private class ZanCalcForKmkMatchKmk : DAZanCalc.ZanCalcJournalData
        {
            public ZanCalcForKmkMatchKmk(TORMETO.Acc.BusinessEntity.BEZanCalcCondition beCondition, List<TORMETO.Acc.BusinessEntity.BEKmk> kmkList, List<TORMETO.Acc.BusinessEntity.BEHojoSimple> hojoList) : base(beCondition, kmkList, hojoList)
            {
            }

            /// <summary>
            /// The base PreCalc (ZanCalcJournalData) clears ReversesSubKikin, so the caller's value
            /// is saved first and put back; the remark, stamp and State settings are then reset, so
            /// only Registered lines are read without remark or stamp filters.
            /// </summary>
            protected override void PreCalc()
            {
                bool reversesSubKikin = base.Condition.ReversesSubKikin;
                base.PreCalc();
                base.Condition.ReversesSubKikin = reversesSubKikin;
                base.Condition.RemString1 = string.Empty;
                base.Condition.RemString2 = string.Empty;
                base.Condition.IsStamp = false;
                base.Condition.State = JournalState.Registered;
            }

            protected override void SelectPart(StringBuilder query)
            {
                query.Append("SELECT TargetKmkId, TargetHojoId, TargetShoId, TargetMatchKmkId, TargetMatchHojoId, TargetMatchShoId, ");
            }

            protected override void GroupPart(StringBuilder query)
            {
                query.Append("GROUP BY TargetKmkId, TargetHojoId, TargetShoId, TargetMatchKmkId, TargetMatchHojoId, TargetMatchShoId ");
            }

            /// <summary>
            /// One result row can feed several entities, one per tuple from GetKmkIdTuples;
            /// entities are shared by tuple, so the same tuple from different rows accumulates into
            /// one object.
            /// </summary>
            protected override void AddCalcEntityCore(int kmkId, int hojoId, int shoId, List<TORMETO.Acc.BusinessEntity.BEZanCalc> zanCalcList, Dictionary<PTupleBase, TORMETO.Acc.BusinessEntity.BEZanCalc> zanCalcDict, IDataReader reader)
            {
                int kmkMatchKmkId = TableGateway.FromDBInt(reader, reader.GetOrdinal("TargetMatchKmkId"));
                int kmkMatchHojoId = TableGateway.FromDBInt(reader, reader.GetOrdinal("TargetMatchHojoId"));
                int kmkMatchShoId = TableGateway.FromDBInt(reader, reader.GetOrdinal("TargetMatchShoId"));
                foreach (PTuple<int, int, int, int, int, int> tuple in this.GetKmkIdTuples(kmkId, hojoId, shoId, kmkMatchKmkId, kmkMatchHojoId, kmkMatchShoId))
                {
                    TORMETO.Acc.BusinessEntity.BEZanCalc item = null;
                    if (!zanCalcDict.TryGetValue(tuple, out item))
                    {
                        DrCrMode? kmkDrCrMode = this.GetKmkDrCrMode(tuple.Item1, tuple.Item2, tuple.Item3);
                        if (!kmkDrCrMode.HasValue)
                        {
                            return;
                        }
                        TORMETO.Acc.BusinessEntity.BEZanCalc local1 = new TORMETO.Acc.BusinessEntity.BEZanCalc {
                            KmkId = tuple.Item1,
                            HojoId = tuple.Item2,
                            ShoId = tuple.Item3,
                            MatchKmkId = tuple.Item4,
                            MatchHojoId = tuple.Item5,
                            MatchShoId = tuple.Item6,
                            DrCrMode = kmkDrCrMode.Value
                        };
                        item = local1;
                        zanCalcDict.Add(tuple, item);
                    }
                    zanCalcList.Add(item);
                }
            }

            /// <summary>
            /// Expands a match into keys at each level; with matchKmkId 0 nothing is yielded.
            /// Example: match (5, 7, 0) with KmkGroupIdDict[5] = [1, 2] yields match parts (1,0,0),
            /// (2,0,0), (5,0,0) and (5,7,0). The Sho level is added only for a nonzero matchShoId,
            /// and only under a nonzero matchHojoId.
            /// </summary>
            private IEnumerable<PTuple<int, int, int, int, int, int>> GetKmkIdTuples(int kmkId, int hojoId, int shoId, int matchKmkId, int matchHojoId, int matchShoId)
            {
                if (matchKmkId != 0)
                {
                    List<int> list;
                    if (base.KmkGroupIdDict.TryGetValue(matchKmkId, out list))
                    {
                        foreach (int iteratorVariable1 in list)
                        {
                            yield return  TORMETO.Acc.BusinessEntity.PTuple.Create<int, int, int, int, int, int>(kmkId, hojoId, shoId, iteratorVariable1, 0, 0);
                        }
                    }
                    yield return  TORMETO.Acc.BusinessEntity.PTuple.Create<int, int, int, int, int, int>(kmkId, hojoId, shoId, matchKmkId, 0, 0);
                    if (matchHojoId != 0)
                    {
                        yield return  TORMETO.Acc.BusinessEntity.PTuple.Create<int, int, int, int, int, int>(kmkId, hojoId, shoId, matchKmkId, matchHojoId, 0);
                        if (matchShoId != 0)
                        {
                            yield return  TORMETO.Acc.BusinessEntity.PTuple.Create<int, int, int, int, int, int>(kmkId, hojoId, shoId, matchKmkId, matchHojoId, matchShoId);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Per-month calculator for the Kmk way. It reads a UNION ALL of a DateZan part for the
        /// beComp range and PastZan parts for earlier terms covering the request, then writes one
        /// block of amount columns per interval of Condition.IntervalList, each with its own
        /// month-numbered column and parameter names.
        /// </summary>
        private class ZanCalcMonthlyForKmk : DAZanCalc.ZanCalcDateZan
        {
            /// <summary>
            /// Company range that decides whether the request starts inside the DateZan data or
            /// needs past-term parts.
            /// </summary>
            private readonly TORMETO.Acc.BusinessEntity.BEComp m_BEComp;
            /// <summary>
            /// Never null: a null argument becomes an empty list, and then only the beComp range is
            /// considered.
            /// </summary>
            private readonly List<TORMETO.Acc.BusinessEntity.BEPastCompTerm> m_PastCompTermList;

            public ZanCalcMonthlyForKmk(TORMETO.Acc.BusinessEntity.BEZanCalcCondition beCondition, TORMETO.Acc.BusinessEntity.BEComp beComp, List<TORMETO.Acc.BusinessEntity.BEPastCompTerm> bePastCompTermList, List<TORMETO.Acc.BusinessEntity.BEKmk> kmkList, List<TORMETO.Acc.BusinessEntity.BEHojoSimple> hojoList) : base(beCondition, kmkList, hojoList)
            {
                // The derived table is aliased Zan; UnionZanTablePart switches TableName to
                // DateZan or PastZan while writing each part and restores this value afterwards.
                this.TableName = "Zan";
                this.m_BEComp = beComp;
                this.m_PastCompTermList = (bePastCompTermList != null) ? bePastCompTermList : new List<TORMETO.Acc.BusinessEntity.BEPastCompTerm>();
            }

            /// <summary>
            /// Same part order as the base Query but without the PostCreateQuery hook. The
            /// past-term list is first sorted by YearBefore in descending numeric order (the
            /// comparer returns 1 when x is lower), so union parts run from the largest YearBefore
            /// down and the beComp part, appended later, comes last.
            /// </summary>
            protected override string Query
            {
                get
                {
                    this.m_PastCompTermList.Sort((x, y) => (x.YearBefore != y.YearBefore) ? (((int)x.YearBefore <= (int)y.YearBefore) ? 1 : -1) : 0);
                    StringBuilder query = new StringBuilder();
                    this.SelectPart(query);
                    this.CalcPart(query);
                    this.FromPart(query);
                    this.JoinPart(query, true);
                    this.GroupPart(query);
                    return query.ToString();
                }
            }

            /// <summary>
            /// Builds one MonthlyCondition per interval, numbered from 1; CalcPart turns the
            /// numbers into column suffixes 1, 2, 3 and so on.
            /// </summary>
            private List<MonthlyCondition> GetMonthlyConditionListForCalc()
            {
                List<MonthlyCondition> monthlyConditionList = new List<MonthlyCondition>();
                int index = 1;
                base.Condition.IntervalList.ForEach(delegate (PeriodDate periodDate) {
                    MonthlyCondition item = new MonthlyCondition {
                        CalcFrom = periodDate.DateFrom,
                        CalcTo = periodDate.DateTo
                    };
                    // With date-class filtering each month spans the full class range Normal to
                    // Close3, and only the outer months keep the caller's bounds: for three
                    // intervals, month 1 runs from the condition's JournalClassFrom to Close3,
                    // month 2 from Normal to Close3, and month 3 from Normal to the condition's
                    // JournalClassTo.
                    if (base.Condition.IsDateClass)
                    {
                        item.JournalClassFrom = TORMETO.Acc.BusinessEntity.JournalClass.Normal;
                        item.JournalClassTo = TORMETO.Acc.BusinessEntity.JournalClass.Close3;
                    }
                    else
                    {
                        item.JournalClassFrom = base.Condition.JournalClassFrom;
                        item.JournalClassTo = base.Condition.JournalClassTo;
                    }
                    item.Month = index++;
                    monthlyConditionList.Add(item);
                });
                // With a single interval the first and last entries are the same object, so both
                // caller bounds apply to it; with no intervals both lookups return null and
                // nothing is changed.
                if (base.Condition.IsDateClass)
                {
                    MonthlyCondition condition = monthlyConditionList.FirstOrDefault<MonthlyCondition>();
                    if (condition != null)
                    {
                        condition.JournalClassFrom = base.Condition.JournalClassFrom;
                    }
                    MonthlyCondition condition2 = monthlyConditionList.LastOrDefault<MonthlyCondition>();
                    if (condition2 != null)
                    {
                        condition2.JournalClassTo = base.Condition.JournalClassTo;
                    }
                }
                return monthlyConditionList;
            }

            /// <summary>
            /// Rows with YearBefore 0 (the DateZan part) feed KishuZanCalcList through the
            /// NonBuildUp path and ZanCalcList through the BuildUp path. Rows of a past term feed
            /// ZanCalcList through NonBuildUp only, and the same entities are also put in
            /// KishuZanCalcList, so both KishuMoney and ZanMoney of that row add to them.
            /// </summary>
            protected override DAZanCalc.ZanCalcDateZan.TargetZanCalc CreateTargetZanCalc(IDataReader reader, Dictionary<PTupleBase, TORMETO.Acc.BusinessEntity.BEZanCalc> zanCalcDict)
            {
                int num = reader.GetInt32(reader.GetOrdinal("TargetKmkId"));
                int num2 = TableGateway.FromDBInt(reader, reader.GetOrdinal("TargetHojoId"));
                int num3 = TableGateway.FromDBInt(reader, reader.GetOrdinal("TargetShoId"));
                short num4 = reader.GetInt16(reader.GetOrdinal("YearBefore"));
                DAZanCalc.ZanCalcDateZan.TargetZanCalc local1 = new DAZanCalc.ZanCalcDateZan.TargetZanCalc();
                if (num4 == 0)
                {
                    base.AddCalcEntityForNonBuildUp(num, num2, num3, local1.KishuZanCalcList, zanCalcDict, reader);
                    base.AddCalcEntityForBuildUp(num, num2, num3, local1.ZanCalcList, zanCalcDict, reader);
                    return local1;
                }
                base.AddCalcEntityForNonBuildUp(num, num2, num3, local1.ZanCalcList, zanCalcDict, reader);
                local1.KishuZanCalcList.AddRange(local1.ZanCalcList);
                return local1;
            }

            /// <summary>
            /// YearBefore is selected and grouped so CreateTargetZanCalc can tell DateZan rows from
            /// PastZan rows.
            /// </summary>
            protected override void SelectPart(StringBuilder query)
            {
                query.Append("SELECT TargetKmkId, TargetHojoId, TargetShoId, YearBefore, ");
            }

            /// <summary>
            /// Writes the per-month column blocks. The condition's dates, classes and YearBefore
            /// are overwritten for each month so CalcPartInner and GetDateClass see that month's
            /// values, and are restored afterwards because FromPart, written next by Query, reads
            /// the full range from the same condition.
            /// </summary>
            protected override void CalcPart(StringBuilder query)
            {
                // The outer query reads derived columns named Date and DateClass (PastZan parts
                // alias Month and MonthClass to them), so these names are set here;
                // UnionZanTablePart leaves the PastZan names in place after writing a past-term
                // part.
                base.DateColumn = "Date";
                base.DateClassColumn = "DateClass";
                ConditionTemp temp = new ConditionTemp(base.Condition);
                List<MonthlyCondition> monthlyConditionListForCalc = this.GetMonthlyConditionListForCalc();
                monthlyConditionListForCalc.ForEach(delegate (MonthlyCondition monthlyCondition) {
                    // Compared by reference with the last element, so exactly one block ends with
                    // a space and the others with a comma.
                    bool isLastMonth = monthlyCondition == monthlyConditionListForCalc.LastOrDefault<MonthlyCondition>();
                    base.Condition.CalcDateFrom = monthlyCondition.CalcFrom;
                    base.Condition.CalcDateTo = monthlyCondition.CalcTo;
                    base.Condition.JournalClassFrom = monthlyCondition.JournalClassFrom;
                    base.Condition.JournalClassTo = monthlyCondition.JournalClassTo;
                    base.Condition.YearBefore = monthlyCondition.YearBefore;
                    this.CalcPartInner(query, monthlyCondition.Month, base.Condition.CalcDateFrom, base.Condition.CalcDateTo, isLastMonth);
                });
                temp.Restore(base.Condition);
            }

            protected override void GroupPart(StringBuilder query)
            {
                query.Append("GROUP BY TargetKmkId, TargetHojoId, TargetShoId, YearBefore");
            }

            /// <summary>
            /// Exists check for the monthly union: it selects TargetKmkId because the Zan alias is
            /// a derived table without an Id column, and no GroupPart is written.
            /// </summary>
            protected override string QueryExist
            {
                get
                {
                    StringBuilder query = new StringBuilder();
                    query.AppendFormat("SELECT {0} TargetKmkId ", DatabaseFactory.GetTopForSqlServer(1));
                    this.FromPart(query);
                    this.JoinPart(query, true);
                    if (this.PostCreateQueryForExist != null)
                    {
                        this.PostCreateQueryForExist(query);
                    }
                    query.AppendFormat(" {0} ", DatabaseFactory.GetTopForPostgeSql(1));
                    return query.ToString();
                }
            }

            /// <summary>
            /// Ids of Kmk rows with at least one matching union row. The handler is chained onto
            /// PostCreateWherePart, so WherePart writes the correlation into each union part; it
            /// reads TableName when it runs, giving DateZan.KmkId or PastZan.KmkId depending on the
            /// part.
            /// </summary>
            protected override string QueryExistsKmkZan
            {
                get
                {
                    this.PostCreateWherePart = (Action<WhereQueryBuilder>)Delegate.Combine(this.PostCreateWherePart, new Action<WhereQueryBuilder>(delegate (WhereQueryBuilder builder) {
                        builder.AppendQueryFormat(" AND {0}.KmkId = {1}.Id ", new object[] { this.TableName, "Kmk" });
                    }));
                    StringBuilder query = new StringBuilder();
                    query.AppendFormat("SELECT Id FROM {0} WHERE EXISTS (SELECT 1 ", "Kmk");
                    this.FromPartForExistsZan(query);
                    this.JoinPart(query, true);
                    query.Append(")");
                    return query.ToString();
                }
            }

            /// <summary>
            /// Same as the Kmk version for Hojo rows of type Hojo or Cyu; the HojoType condition is
            /// written straight into query by a WhereQueryBuilder bound to query and Params, and
            /// the EXISTS test follows it with AND.
            /// </summary>
            protected override string QueryExistsHojoZan
            {
                get
                {
                    this.PostCreateWherePart = (Action<WhereQueryBuilder>)Delegate.Combine(this.PostCreateWherePart, new Action<WhereQueryBuilder>(delegate (WhereQueryBuilder builder) {
                        builder.AppendQueryFormat(" AND {0}.HojoId = {1}.Id ", new object[] { this.TableName, "Hojo" });
                    }));
                    StringBuilder query = new StringBuilder();
                    WhereQueryBuilder whereBuilder = new WhereQueryBuilder(query, base.Params);
                    query.AppendFormat("SELECT Id FROM {0} ", "Hojo");
                    whereBuilder.AppendCollection<HojoType>("HojoType", new List<HojoType> { HojoType.Hojo, HojoType.Cyu });
                    query.Append(" AND EXISTS (SELECT 1 ");
                    this.FromPartForExistsZan(query);
                    this.JoinPart(query, true);
                    query.Append(")");
                    return query.ToString();
                }
            }

            /// <summary>
            /// Sho entries are rows of the Hojo table of type Sho, correlated on ShoId.
            /// </summary>
            protected override string QueryExistsShoZan
            {
                get
                {
                    this.PostCreateWherePart = (Action<WhereQueryBuilder>)Delegate.Combine(this.PostCreateWherePart, new Action<WhereQueryBuilder>(delegate (WhereQueryBuilder builder) {
                        builder.AppendQueryFormat(" AND {0}.ShoId = {1}.Id ", new object[] { this.TableName, "Hojo" });
                    }));
                    StringBuilder query = new StringBuilder();
                    WhereQueryBuilder whereBuilder = new WhereQueryBuilder(query, base.Params);
                    query.AppendFormat("SELECT Id FROM {0} ", "Hojo");
                    whereBuilder.Append<HojoType>("HojoType", new HojoType?(HojoType.Sho));
                    query.Append(" AND EXISTS (SELECT 1 ");
                    this.FromPartForExistsZan(query);
                    this.JoinPart(query, true);
                    query.Append(")");
                    return query.ToString();
                }
            }

            /// <summary>
            /// FROM for the exists queries: the raw union without the grouping wrapper FromPart
            /// adds, since only existence matters.
            /// </summary>
            private void FromPartForExistsZan(StringBuilder query)
            {
                query.Append("FROM ");
                this.UnionZanTablePart(this.GetMgrBuColumn(), query);
                query.AppendFormat(" AS {0} ", this.TableName);
            }

            /// <summary>
            /// Wraps the union in a grouping SELECT that sums the four amount columns per key,
            /// Mgr/Bu columns, DateClass, Date and YearBefore, so the outer CalcPart sums
            /// pre-aggregated rows. JournalClass is not carried past this level.
            /// </summary>
            protected override void FromPart(StringBuilder query)
            {
                string mgrBuColumn = this.GetMgrBuColumn();
                query.AppendFormat("FROM (SELECT TargetKmkId, TargetHojoId, TargetShoId, {0}DateClass, Date, YearBefore, SUM(DrMoney)AS DrMoney, SUM(CrMoney)AS CrMoney, SUM(DrTaxMoney)AS DrTaxMoney, SUM(CrTaxMoney)AS CrTaxMoney FROM ", mgrBuColumn);
                this.UnionZanTablePart(mgrBuColumn, query);
                query.AppendFormat(" ZanTemp GROUP BY TargetKmkId, TargetHojoId, TargetShoId, {0}DateClass, Date, YearBefore", mgrBuColumn);
                query.AppendFormat(") AS {0} ", this.TableName);
            }

            /// <summary>
            /// Chooses which of MgrId and BuId the union and grouping carry, each with a trailing
            /// comma so it sits before DateClass. Kmk: none without a Mgr/Bu id, MgrId for type
            /// None, BuId for the Mgr types. KmkMgr: MgrId, plus BuId for the Mgr types with a
            /// nonzero id. KmkBu: both. Any other way or type throws.
            /// </summary>
            private string GetMgrBuColumn()
            {
                string str;
                switch (base.Condition.CalcWay)
                {
                    case CalcWayForZanCalc.Kmk:
                        {
                            if (base.Condition.MgrBuCondition.Id == 0)
                            {
                                str = string.Empty;
                            }
                            else
                            {
                                switch (base.Condition.MgrBuCondition.Type)
                                {
                                    case MgrBuConditionType.None:
                                        str = "MgrId, ";
                                        break;
                                    case MgrBuConditionType.Mgr:
                                    case MgrBuConditionType.RepMgrOnly:
                                    case MgrBuConditionType.RepMgr:
                                        str = "BuId, ";
                                        break;
                                    default:
                                        throw new InvalidOperationException("不正な会計区分・事業指定の種類です。");
                                }
                            }
                            break;
                        }
                    case CalcWayForZanCalc.KmkMgr:
                        {
                            if (base.Condition.MgrBuCondition.Id == 0)
                            {
                                str = "MgrId, ";
                            }
                            else
                            {
                                switch (base.Condition.MgrBuCondition.Type)
                                {
                                    case MgrBuConditionType.None:
                                        str = "MgrId, ";
                                        break;
                                    case MgrBuConditionType.Mgr:
                                    case MgrBuConditionType.RepMgrOnly:
                                    case MgrBuConditionType.RepMgr:
                                        str = "MgrId, BuId, ";
                                        break;
                                    default:
                                        throw new InvalidOperationException("不正な会計区分・事業指定の種類です。");
                                }
                            }
                            break;
                        }
                    case CalcWayForZanCalc.KmkBu:
                        {
                            str = "MgrId, BuId, ";
                            break;
                        }
                    default:
                        {
                            throw new InvalidOperationException("集計方法が不正です。");
                        }
                }
                return str;
            }

            /// <summary>
            /// Writes the UNION ALL of the parts GetMonthlyConditionListForUnion lists. For each
            /// part it narrows the condition to that part's range and classes, points TableName and
            /// the date column names at the part's table, and calls WherePart. The snapshot taken
            /// first is used to restore the condition, the beginning-balance flag and TableName at
            /// the end.
            /// </summary>
            private void UnionZanTablePart(string mgrBuColumn, StringBuilder query)
            {
                ConditionTemp temp = new ConditionTemp(base.Condition, this.TableName, this.IsBeginningBalanceEnabled);
                query.Append("(");
                List<MonthlyCondition> monthlyConditionListForUnion = this.GetMonthlyConditionListForUnion();
                MonthlyCondition lastMonthlyCondition = monthlyConditionListForUnion.LastOrDefault<MonthlyCondition>();
                // Only the first part passes addEtcParams true, so the parameters of the shared
                // Mgr/Bu, Kmk and post-create filters are added to Params once; later parts write
                // the same filters without adding their parameters again.
                bool isFirstWherePart = true;
                monthlyConditionListForUnion.ForEach(delegate (MonthlyCondition monthlyCondition) {
                    base.Condition.CalcDateFrom = monthlyCondition.CalcFrom;
                    base.Condition.CalcDateTo = monthlyCondition.CalcTo;
                    base.Condition.JournalClassFrom = monthlyCondition.JournalClassFrom;
                    base.Condition.JournalClassTo = monthlyCondition.JournalClassTo;
                    base.Condition.YearBefore = monthlyCondition.YearBefore;
                    if (monthlyCondition.YearBefore == TORMETO.Acc.BusinessEntity.YearBefore.None)
                    {
                        // The DateZan part gets a YearBefore column of 0 through @YearBefore0,
                        // which the outer grouping and CreateTargetZanCalc use to tell it from
                        // past-term parts.
                        string parameterName = string.Format("@YearBefore{0}", (short)0);
                        Params.Add(DatabaseFactory.CreateParameter(parameterName, (short)0));
                        query.AppendFormat("SELECT KmkId AS TargetKmkId, HojoId AS TargetHojoId, ShoId AS TargetShoId, {0}DateClass, Date, {1} AS YearBefore, JournalClass, DrMoney, CrMoney, DrTaxMoney, CrTaxMoney FROM DateZan ", mgrBuColumn, parameterName);
                        TableName = "DateZan";
                        DateColumn = "Date";
                        DateClassColumn = "DateClass";
                        // Index 0 gives this part date-class parameter names such as
                        // @ZanClassFrom0.
                        this.WherePart(query, 0, true, isFirstWherePart);
                        isFirstWherePart = false;
                    }
                    else
                    {
                        // Past-term parts read PastZan and alias MonthClass and Month to DateClass
                        // and Date, so every branch of the union has the same columns.
                        query.AppendFormat("SELECT KmkId AS TargetKmkId, HojoId AS TargetHojoId, ShoId AS TargetShoId, {0}MonthClass AS DateClass, Month AS Date, YearBefore, JournalClass, DrMoney, CrMoney, DrTaxMoney, CrTaxMoney FROM PastZan ", mgrBuColumn);
                        // The YearBefore filter is added for this one SELECT only. The
                        // previous delegate is put back below so that the next union part does not
                        // inherit this year's filter.
                        Action<WhereQueryBuilder> postCreateWherePart = PostCreateWherePart;
                        // Named after the YearBefore value, so value 2 gives @YearBefore2 and each
                        // past-term part has its own parameter.
                        string columnName = string.Format("@YearBefore{0}", (Int32)monthlyCondition.YearBefore);
                        Params.Add(DatabaseFactory.CreateParameter(columnName, (Int32)monthlyCondition.YearBefore));
                        PostCreateWherePart = (Action<WhereQueryBuilder>)Delegate.Combine(postCreateWherePart, new Action<WhereQueryBuilder>(delegate (WhereQueryBuilder whereBuilder) {
                            whereBuilder.AppendQueryFormat(" AND YearBefore = {0} ", new object[] { columnName });
                        }));
                        TableName = "PastZan";
                        DateColumn = "Month";
                        DateClassColumn = "MonthClass";

                        // The index YearBefore * 100 keeps this part's date-class parameter names
                        // apart from the other parts; value 2 gives the suffix 200.
                        WherePart(query, (Int32)monthlyCondition.YearBefore * 100, true, isFirstWherePart);
                        isFirstWherePart = false;
                        PostCreateWherePart = postCreateWherePart;
                    }
                    if (monthlyCondition != lastMonthlyCondition)
                    {
                        query.Append(" UNION ALL ");
                    }
                    // Only the first part can include the date-0 beginning-balance rows; every
                    // later part is written with the flag off.
                    IsBeginningBalanceEnabled = false;
                });
                query.Append(")");
                // Without this restore the condition would keep the last part's range, classes and
                // YearBefore.
                temp.Restore(base.Condition);
                this.IsBeginningBalanceEnabled = temp.IsBeginningBalanceEnabled;
                TableName = temp.TableName;
            }

            /// <summary>
            /// Lists the source parts for the request. If CalcDateFrom lies within beComp's
            /// StartDate..EndDate, one DateZan part covers the whole request. Otherwise each past
            /// term, then the beComp range, is clipped against request F..T with term bounds S..E:
            /// F inside and E &lt; T gives F..E; F inside and T &lt;= E keeps F..T; F &lt; S and E
            /// &lt; T gives S..E; F &lt; S and S &lt;= T &lt;= E gives S..T; a term outside the
            /// request is dropped.
            /// </summary>
            private List<MonthlyCondition> GetMonthlyConditionListForUnion()
            {
                List<MonthlyCondition> monthlyConditionList = new List<MonthlyCondition>();
                if ((this.m_BEComp.StartDate <= base.Condition.CalcDateFrom) && (base.Condition.CalcDateFrom <= this.m_BEComp.EndDate))
                {
                    monthlyConditionList.Add(new MonthlyCondition { YearBefore = TORMETO.Acc.BusinessEntity.YearBefore.None, CalcFrom = base.Condition.CalcDateFrom, CalcTo = base.Condition.CalcDateTo, JournalClassFrom = base.Condition.JournalClassFrom, JournalClassTo = base.Condition.JournalClassTo });
                }
                else
                {
                    // Copied so adding the beComp entry leaves m_PastCompTermList unchanged.
                    List<TORMETO.Acc.BusinessEntity.BEPastCompTerm> target = new List<TORMETO.Acc.BusinessEntity.BEPastCompTerm>(this.m_PastCompTermList);
                    // The beComp range joins as a term with YearBefore None, which
                    // UnionZanTablePart writes as a DateZan part.
                    TORMETO.Acc.BusinessEntity.BEPastCompTerm item = new TORMETO.Acc.BusinessEntity.BEPastCompTerm {
                        Id = 0,
                        YearBefore = TORMETO.Acc.BusinessEntity.YearBefore.None,
                        StartDate = this.m_BEComp.StartDate,
                        EndDate = this.m_BEComp.EndDate
                    };
                    target.Add(item);
                    target.ForEach(delegate (TORMETO.Acc.BusinessEntity.BEPastCompTerm pastCompTerm) {
                        MonthlyCondition condition = new MonthlyCondition {
                            YearBefore = pastCompTerm.YearBefore,
                            CalcFrom = base.Condition.CalcDateFrom,
                            CalcTo = base.Condition.CalcDateTo,
                            JournalClassFrom = base.Condition.JournalClassFrom,
                            JournalClassTo = base.Condition.JournalClassTo
                        };
                        TORMETO.BaseFramework.IntDate startDate = pastCompTerm.StartDate;
                        TORMETO.BaseFramework.IntDate endDate = pastCompTerm.EndDate;
                        // A past term's bounds come from its month ranges: the first and last
                        // entries with State true, turned into IntDate values with day 0. First
                        // and Last throw InvalidOperationException when no entry has State true.
                        if (pastCompTerm.YearBefore != TORMETO.Acc.BusinessEntity.YearBefore.None)
                        {
                            TORMETO.Acc.BusinessEntity.BEPastMonthRange range = pastCompTerm.PastMonthRangeList.First<TORMETO.Acc.BusinessEntity.BEPastMonthRange>(pastMonthRange => pastMonthRange.State);
                            TORMETO.Acc.BusinessEntity.BEPastMonthRange range2 = pastCompTerm.PastMonthRangeList.Last<TORMETO.Acc.BusinessEntity.BEPastMonthRange>(pastMonthRange => pastMonthRange.State);
                            startDate = new TORMETO.BaseFramework.IntDate(range.Year, range.Month, 0);
                            endDate = new TORMETO.BaseFramework.IntDate(range2.Year, range2.Month, 0);
                        }
                        if ((startDate <= base.Condition.CalcDateFrom) && (base.Condition.CalcDateFrom <= endDate))
                        {
                            if (endDate < base.Condition.CalcDateTo)
                            {
                                condition.CalcTo = endDate;
                                // When a part is clipped at a term edge the class bound at that
                                // edge widens to the full range (Close3 at the end, Normal at the
                                // start), so only the outer edges of the request keep the caller's
                                // class bounds.
                                if (base.Condition.IsDateClass)
                                {
                                    condition.JournalClassTo = TORMETO.Acc.BusinessEntity.JournalClass.Close3;
                                }
                            }
                        }
                        else if ((base.Condition.CalcDateFrom < startDate) && (endDate < base.Condition.CalcDateTo))
                        {
                            condition.CalcFrom = startDate;
                            condition.CalcTo = endDate;
                            if (base.Condition.IsDateClass)
                            {
                                condition.JournalClassFrom = TORMETO.Acc.BusinessEntity.JournalClass.Normal;
                                condition.JournalClassTo = TORMETO.Acc.BusinessEntity.JournalClass.Close3;
                            }
                        }
                        else
                        {
                            if ((startDate > base.Condition.CalcDateTo) || (base.Condition.CalcDateTo > endDate))
                            {
                                return;
                            }
                            condition.CalcFrom = startDate;
                            if (base.Condition.IsDateClass)
                            {
                                condition.JournalClassFrom = TORMETO.Acc.BusinessEntity.JournalClass.Normal;
                            }
                        }
                        monthlyConditionList.Add(condition);
                    });
                }
                return monthlyConditionList;
            }

            /// <summary>
            /// Snapshot of the condition fields that the monthly code overwrites while writing
            /// parts. Restore writes back only the five condition fields; callers put TableName and
            /// IsBeginningBalanceEnabled back themselves.
            /// </summary>
            private class ConditionTemp
            {
                public TORMETO.Acc.BusinessEntity.YearBefore YearBefore { get; private set; }

                public int DateFrom { get; private set; }

                public int DateTo { get; private set; }

                public TORMETO.Acc.BusinessEntity.JournalClass JournalClassFrom { get; private set; }

                public TORMETO.Acc.BusinessEntity.JournalClass JournalClassTo { get; private set; }

                public string TableName { get; private set; }

                public bool IsBeginningBalanceEnabled { get; private set; }

                public ConditionTemp(TORMETO.Acc.BusinessEntity.BEZanCalcCondition beCondition)
                {
                    // Dates are held as int and cast back to IntDate in Restore.
                    this.DateFrom = (int)beCondition.CalcDateFrom;
                    this.DateTo = (int)beCondition.CalcDateTo;
                    this.JournalClassFrom = beCondition.JournalClassFrom;
                    this.JournalClassTo = beCondition.JournalClassTo;
                    this.YearBefore = beCondition.YearBefore;
                }

                public ConditionTemp(TORMETO.Acc.BusinessEntity.BEZanCalcCondition beCondition, string tableName, bool isBeginningBalanceEnabled) : this(beCondition)
                {
                    this.TableName = tableName;
                    this.IsBeginningBalanceEnabled = isBeginningBalanceEnabled;
                }

                public void Restore(TORMETO.Acc.BusinessEntity.BEZanCalcCondition beCondition)
                {
                    beCondition.CalcDateFrom = (TORMETO.BaseFramework.IntDate)this.DateFrom;
                    beCondition.CalcDateTo = (TORMETO.BaseFramework.IntDate)this.DateTo;
                    beCondition.JournalClassFrom = this.JournalClassFrom;
                    beCondition.JournalClassTo = this.JournalClassTo;
                    beCondition.YearBefore = this.YearBefore;
                }
            }

            /// <summary>
            /// Range, class bounds and YearBefore for one union part or one month block; Month is
            /// set only for month blocks and becomes the column suffix.
            /// </summary>
            private class MonthlyCondition
            {
                public TORMETO.Acc.BusinessEntity.YearBefore YearBefore { get; set; }

                public TORMETO.BaseFramework.IntDate CalcFrom { get; set; }

                public TORMETO.BaseFramework.IntDate CalcTo { get; set; }

                public TORMETO.Acc.BusinessEntity.JournalClass JournalClassFrom { get; set; }

                public TORMETO.Acc.BusinessEntity.JournalClass JournalClassTo { get; set; }

                public int Month { get; set; }
            }
        }

        /// <summary>
        /// Monthly calculator keyed by Kmk, Hojo, Sho, MgrId and BuId; GetMgrBuColumn returns both
        /// columns for the KmkBu way, so they exist in the union it reads.
        /// </summary>
        private class ZanCalcMonthlyForKmkBu : DAZanCalc.ZanCalcMonthlyForKmk
        {
            public ZanCalcMonthlyForKmkBu(TORMETO.Acc.BusinessEntity.BEZanCalcCondition beCondition, TORMETO.Acc.BusinessEntity.BEComp beComp, List<TORMETO.Acc.BusinessEntity.BEPastCompTerm> bePastCompTermList, List<TORMETO.Acc.BusinessEntity.BEKmk> kmkList, List<TORMETO.Acc.BusinessEntity.BEHojoSimple> hojoList) : base(beCondition, beComp, bePastCompTermList, kmkList, hojoList)
            {
            }

            protected override void SelectPart(StringBuilder query)
            {
                query.Append("SELECT TargetKmkId, TargetHojoId, TargetShoId, MgrId, BuId, YearBefore, ");
            }

            protected override void GroupPart(StringBuilder query)
            {
                query.Append("GROUP BY TargetKmkId, TargetHojoId, TargetShoId, MgrId, BuId, YearBefore ");
            }

            protected override void AddCalcEntityCore(int kmkId, int hojoId, int shoId, List<TORMETO.Acc.BusinessEntity.BEZanCalc> zanCalcList, Dictionary<PTupleBase, TORMETO.Acc.BusinessEntity.BEZanCalc> zanCalcDict, IDataReader reader)
            {
                int num = reader.GetInt32(reader.GetOrdinal("MgrId"));
                int num2 = reader.GetInt32(reader.GetOrdinal("BuId"));
                TORMETO.Acc.BusinessEntity.BEZanCalc item = null;
                // YearBefore is not part of the key, so DateZan and PastZan rows with the same ids
                // map to the same entity.
                PTuple<int, int, int, int, int> key = TORMETO.Acc.BusinessEntity.PTuple.Create<int, int, int, int, int>(kmkId, hojoId, shoId, num, num2);
                if (!zanCalcDict.TryGetValue(key, out item))
                {
                    DrCrMode? kmkDrCrMode = this.GetKmkDrCrMode(kmkId, hojoId, shoId);
                    if (!kmkDrCrMode.HasValue)
                    {
                        return;
                    }
                    TORMETO.Acc.BusinessEntity.BEZanCalc local1 = new TORMETO.Acc.BusinessEntity.BEZanCalc {
                        KmkId = kmkId,
                        HojoId = hojoId,
                        ShoId = shoId,
                        MgrId = num,
                        BuId = num2,
                        DrCrMode = kmkDrCrMode.Value
                    };
                    item = local1;
                    zanCalcDict.Add(key, item);
                }
                zanCalcList.Add(item);
            }
        }

        /// <summary>
        /// Occurrence-only calculator over DateZan keyed by Kmk, Hojo, Sho and TaxClassId.
        /// </summary>
        private class ZanCalcForKmkTax : DAZanCalc.ZanCalcDateZan
        {
            public ZanCalcForKmkTax(TORMETO.Acc.BusinessEntity.BEZanCalcCondition beCondition, List<TORMETO.Acc.BusinessEntity.BEKmk> kmkList) : base(beCondition, kmkList, null)
            {
            }

            /// <summary>
            /// Forcing Occur only, out of order, makes CalculatesZenZanOccur false, so only Dr/Cr
            /// columns are selected and GetKmkDrCrMode yields None for every key.
            /// </summary>
            protected override void PreCalc()
            {
                base.PreCalc();
                base.Condition.CalcTypes = CalcTypeForZanCalcFlags.Occur;
                base.Condition.IsOccurInOrder = false;
            }

            protected override void SelectPart(StringBuilder query)
            {
                query.Append("SELECT TargetKmkId, TargetHojoId, TargetShoId, TaxClassId, ");
            }

            protected override void GroupPart(StringBuilder query)
            {
                query.Append("GROUP BY TargetKmkId, TargetHojoId, TargetShoId, TaxClassId ");
            }

            /// <summary>
            /// Uses only the BuildUp path into ZanCalcList.
            /// </summary>
            protected override DAZanCalc.ZanCalcDateZan.TargetZanCalc CreateTargetZanCalc(IDataReader reader, Dictionary<PTupleBase, TORMETO.Acc.BusinessEntity.BEZanCalc> zanCalcDict)
            {
                int num = reader.GetInt32(reader.GetOrdinal("TargetKmkId"));
                int num2 = TableGateway.FromDBInt(reader, reader.GetOrdinal("TargetHojoId"));
                int num3 = TableGateway.FromDBInt(reader, reader.GetOrdinal("TargetShoId"));
                DAZanCalc.ZanCalcDateZan.TargetZanCalc local1 = new DAZanCalc.ZanCalcDateZan.TargetZanCalc();
                base.AddCalcEntityForBuildUp(num, num2, num3, local1.ZanCalcList, zanCalcDict, reader);
                return local1;
            }

            /// <summary>
            /// The tax class comes from the row; entities always get DrCrMode None, as no balance
            /// sign is applied for this calculator.
            /// </summary>
            protected override void AddCalcEntityCore(int kmkId, int hojoId, int shoId, List<TORMETO.Acc.BusinessEntity.BEZanCalc> zanCalcList, Dictionary<PTupleBase, TORMETO.Acc.BusinessEntity.BEZanCalc> zanCalcDict, IDataReader reader)
            {
                int num = reader.GetInt32(reader.GetOrdinal("TaxClassId"));
                TORMETO.Acc.BusinessEntity.BEZanCalc item = null;
                PTuple<int, int, int, int> key = TORMETO.Acc.BusinessEntity.PTuple.Create<int, int, int, int>(kmkId, hojoId, shoId, num);
                if (!zanCalcDict.TryGetValue(key, out item))
                {
                    TORMETO.Acc.BusinessEntity.BEZanCalc local1 = new TORMETO.Acc.BusinessEntity.BEZanCalc {
                        KmkId = kmkId,
                        HojoId = hojoId,
                        ShoId = shoId,
                        TaxClassId = num,
                        DrCrMode = DrCrMode.None
                    };
                    item = local1;
                    zanCalcDict.Add(key, item);
                }
                zanCalcList.Add(item);
            }
        }

        /// <summary>
        /// Keyed by MgrId, BuId and TaxClassId only; all Kmk levels are turned off and the Hojo,
        /// Sho and attribute-group filters cleared.
        /// </summary>
        private class ZanCalcForBuTax : DAZanCalc.ZanCalcForKmkTax
        {
            public ZanCalcForBuTax(TORMETO.Acc.BusinessEntity.BEZanCalcCondition beCondition) : base(beCondition, null)
            {
            }

            protected override void PreCalc()
            {
                base.PreCalc();
                base.Condition.CalcKmkWay = CalcKmkWayFlags.None;
                base.Condition.HojoIdList.Clear();
                base.Condition.ShoIdList.Clear();
                base.Condition.KmkAttributeGroup = null;
            }

            protected override void SelectPart(StringBuilder query)
            {
                query.Append("SELECT MgrId, BuId, TaxClassId, ");
            }

            protected override void GroupPart(StringBuilder query)
            {
                query.Append("GROUP BY MgrId, BuId, TaxClassId ");
            }

            /// <summary>
            /// Builds the entity itself instead of going through the AddCalcEntity helpers, since
            /// no Kmk ids are selected.
            /// </summary>
            protected override DAZanCalc.ZanCalcDateZan.TargetZanCalc CreateTargetZanCalc(IDataReader reader, Dictionary<PTupleBase, TORMETO.Acc.BusinessEntity.BEZanCalc> zanCalcDict)
            {
                int num = reader.GetInt32(reader.GetOrdinal("MgrId"));
                int num2 = reader.GetInt32(reader.GetOrdinal("BuId"));
                int num3 = reader.GetInt32(reader.GetOrdinal("TaxClassId"));
                TORMETO.Acc.BusinessEntity.BEZanCalc item = null;
                PTuple<int, int, int> key = TORMETO.Acc.BusinessEntity.PTuple.Create<int, int, int>(num, num2, num3);
                if (!zanCalcDict.TryGetValue(key, out item))
                {
                    TORMETO.Acc.BusinessEntity.BEZanCalc local1 = new TORMETO.Acc.BusinessEntity.BEZanCalc {
                        MgrId = num,
                        BuId = num2,
                        TaxClassId = num3,
                        DrCrMode = DrCrMode.None
                    };
                    item = local1;
                    zanCalcDict.Add(key, item);
                }
                DAZanCalc.ZanCalcDateZan.TargetZanCalc local2 = new DAZanCalc.ZanCalcDateZan.TargetZanCalc();
                local2.ZanCalcList.Add(item);
                return local2;
            }
        }

        /// <summary>
        /// Occurrence-only JournalData calculator keyed by Kmk, Hojo, Sho, TaxClassId and
        /// ShikinReplaceClass; ZanCalcJournalData.FromPart adds the JournalShikin join and column
        /// for this CalcWay.
        /// </summary>
        private class ZanCalcForKmkTaxShikin : DAZanCalc.ZanCalcJournalData
        {
            public ZanCalcForKmkTaxShikin(TORMETO.Acc.BusinessEntity.BEZanCalcCondition beCondition, List<TORMETO.Acc.BusinessEntity.BEKmk> kmkList) : base(beCondition, kmkList, null)
            {
            }

            /// <summary>
            /// On top of ZanCalcJournalData's reset, only Registered lines are read and remark and
            /// stamp filters are cleared.
            /// </summary>
            protected override void PreCalc()
            {
                base.PreCalc();
                base.Condition.CalcTypes = CalcTypeForZanCalcFlags.Occur;
                base.Condition.IsOccurInOrder = false;
                base.Condition.RemString1 = string.Empty;
                base.Condition.RemString2 = string.Empty;
                base.Condition.IsStamp = false;
                base.Condition.State = JournalState.Registered;
            }

            protected override void SelectPart(StringBuilder query)
            {
                query.Append("SELECT TargetKmkId, TargetHojoId, TargetShoId, TaxClassId, ShikinReplaceClass, ");
            }

            /// <summary>
            /// Besides the base joins, lines whose header has an InputProgramClass in
            /// ExcludedInputProgramClassList are removed by an inner join to the remaining
            /// JournalHeader ids; duplicates in the list are dropped before the NOT IN is built.
            /// With addParams false the text is written but its parameters are not added.
            /// </summary>
            protected override void JoinPart(StringBuilder query, bool addParams)
            {
                base.JoinPart(query, addParams);
                if ((base.Condition.ExcludedInputProgramClassList != null) && (base.Condition.ExcludedInputProgramClassList.Count != 0))
                {
                    WhereQueryBuilder builder = new WhereQueryBuilder();
                    WhereQueryBuilderHelper.Append<InputProgramClass>(builder, WhereQueryOperator.NotIn, "InputProgramClass", default(InputProgramClass), base.Condition.ExcludedInputProgramClassList.Distinct<InputProgramClass>().ToList<InputProgramClass>());
                    query.AppendFormat("INNER JOIN (SELECT Id FROM JournalHeader {0}) JournalHeaderTemp ON JournalData.HeaderId = JournalHeaderTemp.Id ", builder);
                    if (addParams)
                    {
                        base.Params.AddRange(builder.Parameters);
                    }
                }
            }

            protected override void GroupPart(StringBuilder query)
            {
                query.Append("GROUP BY TargetKmkId, TargetHojoId, TargetShoId, TaxClassId, ShikinReplaceClass ");
            }

            protected override void AddCalcEntityCore(int kmkId, int hojoId, int shoId, List<TORMETO.Acc.BusinessEntity.BEZanCalc> zanCalcList, Dictionary<PTupleBase, TORMETO.Acc.BusinessEntity.BEZanCalc> zanCalcDict, IDataReader reader)
            {
                int num = reader.GetInt32(reader.GetOrdinal("TaxClassId"));
                // ShikinReplaceClass is read as a small integer and any nonzero value becomes
                // true, so the key distinguishes only zero from nonzero.
                bool flag = reader.GetInt16(reader.GetOrdinal("ShikinReplaceClass")) != 0;
                TORMETO.Acc.BusinessEntity.BEZanCalc item = null;
                PTuple<int, int, int, int, bool> key = TORMETO.Acc.BusinessEntity.PTuple.Create<int, int, int, int, bool>(kmkId, hojoId, shoId, num, flag);
                if (!zanCalcDict.TryGetValue(key, out item))
                {
                    TORMETO.Acc.BusinessEntity.BEZanCalc local1 = new TORMETO.Acc.BusinessEntity.BEZanCalc {
                        KmkId = kmkId,
                        HojoId = hojoId,
                        ShoId = shoId,
                        TaxClassId = num,
                        ShikinReplaceClass = flag,
                        DrCrMode = DrCrMode.None
                    };
                    item = local1;
                    zanCalcDict.Add(key, item);
                }
                zanCalcList.Add(item);
            }
        }

        /// <summary>
        /// Calculator keyed by MgrId and BuId only; Kmk levels and the Hojo, Sho and
        /// attribute-group filters are switched off.
        /// </summary>
        private class ZanCalcForBu : DAZanCalc.ZanCalcDateZan
        {
            public ZanCalcForBu(TORMETO.Acc.BusinessEntity.BEZanCalcCondition beCondition) : base(beCondition, null, null)
            {
            }

            protected override void PreCalc()
            {
                base.PreCalc();
                base.Condition.CalcKmkWay = CalcKmkWayFlags.None;
                base.Condition.HojoIdList.Clear();
                base.Condition.ShoIdList.Clear();
                base.Condition.KmkAttributeGroup = null;
            }

            protected override void SelectPart(StringBuilder query)
            {
                query.Append("SELECT MgrId, BuId, ");
            }

            protected override void GroupPart(StringBuilder query)
            {
                query.Append("GROUP BY MgrId, BuId ");
            }

            /// <summary>
            /// Beginning-balance rows (date 0) are limited to HojoId IS NULL; this way is outside
            /// the Kmk way set, so CalculatesHojo is false here as well.
            /// </summary>
            protected override string GetWherePartBeginningBalance()
            {
                if (!this.IsBeginningBalanceEnabled || !base.CalculatesZenZan)
                {
                    return string.Empty;
                }
                IDbDataParameter parameter = DatabaseFactory.CreateParameter("@KishuDate", 0);
                base.Params.Add(parameter);
                return string.Format("({0} = {1} AND HojoId IS NULL)", base.DateColumn, "@KishuDate");
            }

            /// <summary>
            /// Entities take GroupDrCrMode from the condition when a balance column exists, and
            /// None otherwise. With balances on the same entity goes into both lists, so KishuMoney
            /// and ZanMoney both add to its ZenZanMoney.
            /// </summary>
            protected override DAZanCalc.ZanCalcDateZan.TargetZanCalc CreateTargetZanCalc(IDataReader reader, Dictionary<PTupleBase, TORMETO.Acc.BusinessEntity.BEZanCalc> zanCalcDict)
            {
                int num = reader.GetInt32(reader.GetOrdinal("MgrId"));
                int num2 = reader.GetInt32(reader.GetOrdinal("BuId"));
                TORMETO.Acc.BusinessEntity.BEZanCalc item = null;
                PTuple<int, int> key = TORMETO.Acc.BusinessEntity.PTuple.Create<int, int>(num, num2);
                if (!zanCalcDict.TryGetValue(key, out item))
                {
                    TORMETO.Acc.BusinessEntity.BEZanCalc local1 = new TORMETO.Acc.BusinessEntity.BEZanCalc {
                        MgrId = num,
                        BuId = num2,
                        DrCrMode = base.CalculatesZenZanOccur ? base.Condition.GroupDrCrMode : DrCrMode.None
                    };
                    item = local1;
                    zanCalcDict.Add(key, item);
                }
                DAZanCalc.ZanCalcDateZan.TargetZanCalc local2 = new DAZanCalc.ZanCalcDateZan.TargetZanCalc();
                if (base.CalculatesZenZan)
                {
                    local2.KishuZanCalcList.Add(item);
                }
                local2.ZanCalcList.Add(item);
                return local2;
            }
        }

        /// <summary>
        /// Occurrence-only calculator over DateZan keyed by Kmk, Hojo, Sho and the date column,
        /// returned in ascending date order.
        /// </summary>
        private class ZanCalcForKmkDate : DAZanCalc.ZanCalcDateZan
        {
            public ZanCalcForKmkDate(TORMETO.Acc.BusinessEntity.BEZanCalcCondition beCondition, List<TORMETO.Acc.BusinessEntity.BEKmk> kmkList, List<TORMETO.Acc.BusinessEntity.BEHojoSimple> hojoList) : base(beCondition, kmkList, hojoList)
            {
            }

            protected override void PreCalc()
            {
                base.PreCalc();
                base.Condition.CalcTypes = CalcTypeForZanCalcFlags.Occur;
                base.Condition.IsOccurInOrder = false;
            }

            protected override void SelectPart(StringBuilder query)
            {
                query.AppendFormat("SELECT TargetKmkId, TargetHojoId, TargetShoId, {0}, ", base.DateColumn);
            }

            protected override void GroupPart(StringBuilder query)
            {
                query.AppendFormat("GROUP BY TargetKmkId, TargetHojoId, TargetShoId, {0} ", base.DateColumn);
            }

            protected override DAZanCalc.ZanCalcDateZan.TargetZanCalc CreateTargetZanCalc(IDataReader reader, Dictionary<PTupleBase, TORMETO.Acc.BusinessEntity.BEZanCalc> zanCalcDict)
            {
                int num = reader.GetInt32(reader.GetOrdinal("TargetKmkId"));
                int num2 = TableGateway.FromDBInt(reader, reader.GetOrdinal("TargetHojoId"));
                int num3 = TableGateway.FromDBInt(reader, reader.GetOrdinal("TargetShoId"));
                DAZanCalc.ZanCalcDateZan.TargetZanCalc local1 = new DAZanCalc.ZanCalcDateZan.TargetZanCalc();
                base.AddCalcEntityForBuildUp(num, num2, num3, local1.ZanCalcList, zanCalcDict, reader);
                return local1;
            }

            /// <summary>
            /// The date is read from the column named by DateColumn, the same name SelectPart and
            /// GroupPart wrote.
            /// </summary>
            protected override void AddCalcEntityCore(int kmkId, int hojoId, int shoId, List<TORMETO.Acc.BusinessEntity.BEZanCalc> zanCalcList, Dictionary<PTupleBase, TORMETO.Acc.BusinessEntity.BEZanCalc> zanCalcDict, IDataReader reader)
            {
                int num = reader.GetInt32(reader.GetOrdinal(base.DateColumn));
                TORMETO.Acc.BusinessEntity.BEZanCalc item = null;
                PTuple<int, int, int, int> key = TORMETO.Acc.BusinessEntity.PTuple.Create<int, int, int, int>(kmkId, hojoId, shoId, num);
                if (!zanCalcDict.TryGetValue(key, out item))
                {
                    TORMETO.Acc.BusinessEntity.BEZanCalc local1 = new TORMETO.Acc.BusinessEntity.BEZanCalc {
                        KmkId = kmkId,
                        HojoId = hojoId,
                        ShoId = shoId,
                        Date = (TORMETO.BaseFramework.IntDate)num,
                        DrCrMode = DrCrMode.None
                    };
                    item = local1;
                    zanCalcDict.Add(key, item);
                }
                zanCalcList.Add(item);
            }

            /// <summary>
            /// Orders by Date; OrderBy is stable, so entities with equal dates keep their
            /// dictionary order.
            /// </summary>
            protected override List<TORMETO.Acc.BusinessEntity.BEZanCalc> ToList(Dictionary<PTupleBase, TORMETO.Acc.BusinessEntity.BEZanCalc> zanCalcDict)
            {
                return zanCalcDict.Values.OrderBy<TORMETO.Acc.BusinessEntity.BEZanCalc, TORMETO.BaseFramework.IntDate>(target => target.Date).ToList<TORMETO.Acc.BusinessEntity.BEZanCalc>();
            }
        }

        /// <summary>
        /// Single-period calculator over DateZan keyed by Kmk, Hojo, Sho, MgrId and BuId.
        /// </summary>
        private class ZanCalcForKmkBu : DAZanCalc.ZanCalcDateZan
        {
            public ZanCalcForKmkBu(TORMETO.Acc.BusinessEntity.BEZanCalcCondition beCondition, List<TORMETO.Acc.BusinessEntity.BEKmk> kmkList, List<TORMETO.Acc.BusinessEntity.BEHojoSimple> hojoList) : base(beCondition, kmkList, hojoList)
            {
            }

            protected override void SelectPart(StringBuilder query)
            {
                query.Append("SELECT TargetKmkId, TargetHojoId, TargetShoId, MgrId, BuId, ");
            }

            protected override void GroupPart(StringBuilder query)
            {
                query.Append("GROUP BY TargetKmkId, TargetHojoId, TargetShoId, MgrId, BuId ");
            }

            protected override void AddCalcEntityCore(int kmkId, int hojoId, int shoId, List<TORMETO.Acc.BusinessEntity.BEZanCalc> zanCalcList, Dictionary<PTupleBase, TORMETO.Acc.BusinessEntity.BEZanCalc> zanCalcDict, IDataReader reader)
            {
                int num = reader.GetInt32(reader.GetOrdinal("MgrId"));
                int num2 = reader.GetInt32(reader.GetOrdinal("BuId"));
                TORMETO.Acc.BusinessEntity.BEZanCalc item = null;
                PTuple<int, int, int, int, int> key = TORMETO.Acc.BusinessEntity.PTuple.Create<int, int, int, int, int>(kmkId, hojoId, shoId, num, num2);
                if (!zanCalcDict.TryGetValue(key, out item))
                {
                    DrCrMode? kmkDrCrMode = this.GetKmkDrCrMode(kmkId, hojoId, shoId);
                    if (!kmkDrCrMode.HasValue)
                    {
                        return;
                    }
                    TORMETO.Acc.BusinessEntity.BEZanCalc local1 = new TORMETO.Acc.BusinessEntity.BEZanCalc {
                        KmkId = kmkId,
                        HojoId = hojoId,
                        ShoId = shoId,
                        MgrId = num,
                        BuId = num2,
                        DrCrMode = kmkDrCrMode.Value
                    };
                    item = local1;
                    zanCalcDict.Add(key, item);
                }
                zanCalcList.Add(item);
            }
        }

        /// <summary>
        /// Keyed by Kmk, MgrId, BuId and TaxClassId: only the Kmk level is computed and Hojo and
        /// Sho are passed as 0.
        /// </summary>
        private class ZanCalcForKmkBuTax : DAZanCalc.ZanCalcForKmkTax
        {
            public ZanCalcForKmkBuTax(TORMETO.Acc.BusinessEntity.BEZanCalcCondition beCondition, List<TORMETO.Acc.BusinessEntity.BEKmk> kmkList) : base(beCondition, kmkList)
            {
            }

            protected override void PreCalc()
            {
                base.PreCalc();
                // CalcWay is rewritten to Kmk, which is in the Kmk way set, so CalculatesKmk can
                // still be true.
                base.Condition.CalcWay = CalcWayForZanCalc.Kmk;
                base.Condition.CalcKmkWay = CalcKmkWayFlags.Kmk;
                base.Condition.HojoIdList.Clear();
                base.Condition.ShoIdList.Clear();
            }

            protected override void SelectPart(StringBuilder query)
            {
                query.Append("SELECT TargetKmkId, MgrId, BuId, TaxClassId, ");
            }

            protected override void GroupPart(StringBuilder query)
            {
                query.Append("GROUP BY TargetKmkId, MgrId, BuId, TaxClassId ");
            }

            protected override DAZanCalc.ZanCalcDateZan.TargetZanCalc CreateTargetZanCalc(IDataReader reader, Dictionary<PTupleBase, TORMETO.Acc.BusinessEntity.BEZanCalc> zanCalcDict)
            {
                int num = reader.GetInt32(reader.GetOrdinal("TargetKmkId"));
                DAZanCalc.ZanCalcDateZan.TargetZanCalc local1 = new DAZanCalc.ZanCalcDateZan.TargetZanCalc();
                base.AddCalcEntityForBuildUp(num, 0, 0, local1.ZanCalcList, zanCalcDict, reader);
                return local1;
            }

            protected override void AddCalcEntityCore(int kmkId, int hojoId, int shoId, List<TORMETO.Acc.BusinessEntity.BEZanCalc> zanCalcList, Dictionary<PTupleBase, TORMETO.Acc.BusinessEntity.BEZanCalc> zanCalcDict, IDataReader reader)
            {
                int num = reader.GetInt32(reader.GetOrdinal("MgrId"));
                int num2 = reader.GetInt32(reader.GetOrdinal("BuId"));
                int num3 = reader.GetInt32(reader.GetOrdinal("TaxClassId"));
                TORMETO.Acc.BusinessEntity.BEZanCalc item = null;
                // The key omits Hojo and Sho, so rows that differ only there merge into one
                // entity.
                PTuple<int, int, int, int> key = TORMETO.Acc.BusinessEntity.PTuple.Create<int, int, int, int>(kmkId, num, num2, num3);
                if (!zanCalcDict.TryGetValue(key, out item))
                {
                    TORMETO.Acc.BusinessEntity.BEZanCalc local1 = new TORMETO.Acc.BusinessEntity.BEZanCalc {
                        KmkId = kmkId,
                        MgrId = num,
                        BuId = num2,
                        TaxClassId = num3,
                        DrCrMode = DrCrMode.None
                    };
                    item = local1;
                    zanCalcDict.Add(key, item);
                }
                zanCalcList.Add(item);
            }
        }

        /// <summary>
        /// Single-period calculator over DateZan keyed by Kmk, Hojo, Sho and JournalClass.
        /// </summary>
        private class ZanCalcForKmkJournal : DAZanCalc.ZanCalcDateZan
        {
            public ZanCalcForKmkJournal(TORMETO.Acc.BusinessEntity.BEZanCalcCondition beCondition, List<TORMETO.Acc.BusinessEntity.BEKmk> kmkList, List<TORMETO.Acc.BusinessEntity.BEHojoSimple> hojoList) : base(beCondition, kmkList, hojoList)
            {
            }

            protected override void SelectPart(StringBuilder query)
            {
                query.Append("SELECT TargetKmkId, TargetHojoId, TargetShoId, JournalClass, ");
            }

            protected override void GroupPart(StringBuilder query)
            {
                query.Append("GROUP BY TargetKmkId, TargetHojoId, TargetShoId, JournalClass ");
            }

            protected override void AddCalcEntityCore(int kmkId, int hojoId, int shoId, List<TORMETO.Acc.BusinessEntity.BEZanCalc> zanCalcList, Dictionary<PTupleBase, TORMETO.Acc.BusinessEntity.BEZanCalc> zanCalcDict, IDataReader reader)
            {
                // JournalClass is read as a small integer and cast to the enum before it enters
                // the key.
                TORMETO.Acc.BusinessEntity.JournalClass class2 = (TORMETO.Acc.BusinessEntity.JournalClass) reader.GetInt16(reader.GetOrdinal("JournalClass"));
                TORMETO.Acc.BusinessEntity.BEZanCalc item = null;
                PTuple<int, int, int, TORMETO.Acc.BusinessEntity.JournalClass> key = TORMETO.Acc.BusinessEntity.PTuple.Create<int, int, int, TORMETO.Acc.BusinessEntity.JournalClass>(kmkId, hojoId, shoId, class2);
                if (!zanCalcDict.TryGetValue(key, out item))
                {
                    DrCrMode? kmkDrCrMode = this.GetKmkDrCrMode(kmkId, hojoId, shoId);
                    if (!kmkDrCrMode.HasValue)
                    {
                        return;
                    }
                    TORMETO.Acc.BusinessEntity.BEZanCalc local1 = new TORMETO.Acc.BusinessEntity.BEZanCalc {
                        KmkId = kmkId,
                        HojoId = hojoId,
                        ShoId = shoId,
                        JournalClass = class2,
                        DrCrMode = kmkDrCrMode.Value
                    };
                    item = local1;
                    zanCalcDict.Add(key, item);
                }
                zanCalcList.Add(item);
            }
        }

        /// <summary>
        /// Single-period calculator over DateZan keyed by Kmk, Hojo, Sho and MgrId.
        /// </summary>
        private class ZanCalcForKmkMgr : DAZanCalc.ZanCalcDateZan
        {
            public ZanCalcForKmkMgr(TORMETO.Acc.BusinessEntity.BEZanCalcCondition beCondition, List<TORMETO.Acc.BusinessEntity.BEKmk> kmkList, List<TORMETO.Acc.BusinessEntity.BEHojoSimple> hojoList) : base(beCondition, kmkList, hojoList)
            {
            }

            /// <summary>
            /// For any Mgr/Bu type other than None the id is cleared, so the Mgr/Bu filter is
            /// written with Id 0 for those types.
            /// </summary>
            protected override void PreCalc()
            {
                base.PreCalc();
                if (base.Condition.MgrBuCondition.Type != MgrBuConditionType.None)
                {
                    base.Condition.MgrBuCondition.Id = 0;
                }
            }

            protected override void SelectPart(StringBuilder query)
            {
                query.Append("SELECT TargetKmkId, TargetHojoId, TargetShoId, MgrId, ");
            }

            protected override void GroupPart(StringBuilder query)
            {
                query.Append("GROUP BY TargetKmkId, TargetHojoId, TargetShoId, MgrId ");
            }

            protected override void AddCalcEntityCore(int kmkId, int hojoId, int shoId, List<TORMETO.Acc.BusinessEntity.BEZanCalc> zanCalcList, Dictionary<PTupleBase, TORMETO.Acc.BusinessEntity.BEZanCalc> zanCalcDict, IDataReader reader)
            {
                int num = reader.GetInt32(reader.GetOrdinal("MgrId"));
                TORMETO.Acc.BusinessEntity.BEZanCalc item = null;
                PTuple<int, int, int, int> key = TORMETO.Acc.BusinessEntity.PTuple.Create<int, int, int, int>(kmkId, hojoId, shoId, num);
                if (!zanCalcDict.TryGetValue(key, out item))
                {
                    DrCrMode? kmkDrCrMode = this.GetKmkDrCrMode(kmkId, hojoId, shoId);
                    if (!kmkDrCrMode.HasValue)
                    {
                        return;
                    }
                    TORMETO.Acc.BusinessEntity.BEZanCalc local1 = new TORMETO.Acc.BusinessEntity.BEZanCalc {
                        KmkId = kmkId,
                        HojoId = hojoId,
                        ShoId = shoId,
                        MgrId = num,
                        DrCrMode = kmkDrCrMode.Value
                    };
                    item = local1;
                    zanCalcDict.Add(key, item);
                }
                zanCalcList.Add(item);
            }
        }

        /// <summary>
        /// Reads JournalData directly instead of DateZan, which makes remark, stamp and State
        /// filters possible. The query reads one Money and TaxMoney with a DrCrMode per line, and
        /// FromPart expands lines into extra rows for tax and Shikin postings.
        /// </summary>
        private class ZanCalcJournalData : DAZanCalc.ZanCalcDateZan
        {
            public ZanCalcJournalData(TORMETO.Acc.BusinessEntity.BEZanCalcCondition beCondition, List<TORMETO.Acc.BusinessEntity.BEKmk> kmkList, List<TORMETO.Acc.BusinessEntity.BEHojoSimple> hojoList) : base(beCondition, kmkList, hojoList)
            {
                this.TableName = "JournalData";
            }

            /// <summary>
            /// Does not call the base PreCalc, which would clear the remark, stamp and State
            /// settings this source honours; it clears only the settings that belong to other
            /// sources and forces date-class filtering.
            /// </summary>
            protected override void PreCalc()
            {
                base.Condition.DataType = DataTypeForZanCalc.JournalData;
                base.Condition.IsDateClass = true;
                base.Condition.YearBefore = TORMETO.Acc.BusinessEntity.YearBefore.None;
                base.Condition.CalcUkagaiData = CalcUkagaiData.None;
                base.Condition.CalcCashFlowAdjustedJournalData = false;
                base.Condition.ReversesSubKikin = false;
                // The date-0 branch of the WHERE is dropped for this source, and KishuMoney
                // becomes the constant 0.0 in CalcPartInner.
                this.IsBeginningBalanceEnabled = false;
                // Chains the State and optional Stamp filters onto the WHERE of the inner union.
                this.PostCreateWherePart = (Action<WhereQueryBuilder>)Delegate.Combine(this.PostCreateWherePart, new Action<WhereQueryBuilder>(this.PostCreateWherePartForJournalData));
            }

            /// <summary>
            /// Same column layout as the base version, but amounts are split by DrCrMode in SQL: (3
            /// - 2 * mode) signs the balance, while (2 - mode) and (mode - 1) pick the debit and
            /// credit side. Tax-included sums use Money + TaxMoney; tax-excluded sums produce
            /// separate ZanTax and Dr/CrTaxMoney columns.
            /// </summary>
            protected override void CalcPartInner(StringBuilder query, int month, TORMETO.BaseFramework.IntDate fromDate, TORMETO.BaseFramework.IntDate toDate, bool isLastMonth)
            {
                string i = (month > 0) ? ((object) month).ToString() : string.Empty;
                if (base.CalculatesZenZanOccur)
                {
                    if (base.CalculatesZenZan)
                    {
                        query.AppendFormat("0.0 AS KishuMoney{0}, ", i);
                    }
                    string str2 = string.Format("{0}{1}", "@Zan", i);
                    // No lower bound of 1 here: every DateClass up to @Zan counts.
                    string str3 = string.Format("SUM(CASE WHEN DateClass <= {0} THEN ", str2);
                    if (base.Condition.IsInTax)
                    {
                        query.Append(str3);
                        query.AppendFormat("(3 - (2 * JournalData.DrCrMode)) * (Money + TaxMoney) ELSE 0.0 END) AS ZanMoney{0}", i);
                    }
                    else
                    {
                        query.Append(str3);
                        query.AppendFormat("(3 - (2 * JournalData.DrCrMode)) * Money ELSE 0.0 END) AS ZanMoney{0}, ", i);
                        query.Append(str3);
                        query.AppendFormat("(3 - (2 * JournalData.DrCrMode)) * TaxMoney ELSE 0.0 END) AS ZanTax{0}", i);
                    }
                    // Cutoff as in the base: up to toDate's class when occurrences are in order,
                    // otherwise one below fromDate's class. Example: if GetDateClass(fromDate,
                    // JournalClassFrom) returns N, rows with DateClass up to N - 1 form the
                    // opening balance.
                    int obj = (base.CalculatesOccur && base.Condition.IsOccurInOrder) ? this.GetDateClass(toDate, base.Condition.JournalClassTo) : (this.GetDateClass(fromDate, base.Condition.JournalClassFrom) - 1);
                    IDbDataParameter parameter = DatabaseFactory.CreateParameter(str2, obj);
                    base.Params.Add(parameter);
                    if (base.CalculatesOccur && !base.Condition.IsOccurInOrder)
                    {
                        query.AppendFormat(", ", new object[0]);
                    }
                }
                if (base.CalculatesOccur && !base.Condition.IsOccurInOrder)
                {
                    string str4 = string.Format("{0}{1}", "@From", i);
                    string str5 = string.Format("{0}{1}", "@To", i);
                    string str6 = string.Format("SUM(CASE WHEN (DateClass BETWEEN {0} AND {1}) THEN ", str4, str5);
                    if (base.Condition.IsInTax)
                    {
                        query.Append(str6);
                        query.AppendFormat("(2 - JournalData.DrCrMode) * (Money + TaxMoney) ELSE 0.0 END) AS DrMoney{0}, ", i);
                        query.Append(str6);
                        query.AppendFormat("(JournalData.DrCrMode - 1) * (Money + TaxMoney) ELSE 0.0 END) AS CrMoney{0}", i);
                    }
                    else
                    {
                        query.Append(str6);
                        query.AppendFormat("(2 - JournalData.DrCrMode) * Money ELSE 0.0 END) AS DrMoney{0}, ", i);
                        query.Append(str6);
                        query.AppendFormat("(2 - JournalData.DrCrMode) * TaxMoney ELSE 0.0 END) AS DrTaxMoney{0}, ", i);
                        query.Append(str6);
                        query.AppendFormat("(JournalData.DrCrMode - 1) * Money ELSE 0.0 END) AS CrMoney{0}, ", i);
                        query.Append(str6);
                        query.AppendFormat("(JournalData.DrCrMode - 1) * TaxMoney ELSE 0.0 END) AS CrTaxMoney{0}", i);
                    }
                    // The period bounds use the condition's CalcDateFrom and CalcDateTo rather
                    // than the fromDate and toDate arguments.
                    int num2 = this.GetDateClass(base.Condition.CalcDateFrom, base.Condition.JournalClassFrom);
                    int num3 = this.GetDateClass(base.Condition.CalcDateTo, base.Condition.JournalClassTo);
                    IDbDataParameter parameter2 = DatabaseFactory.CreateParameter(str4, num2);
                    base.Params.Add(parameter2);
                    IDbDataParameter parameter3 = DatabaseFactory.CreateParameter(str5, num3);
                    base.Params.Add(parameter3);
                }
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
            /// Builds the derived table as an outer SELECT over a UNION ALL of main lines, optional
            /// tax lines and Shikin lines, filtered once by WherePart with index 0. The outer list
            /// renames KmkId, HojoId and ShoId to Target columns; the match columns are already
            /// renamed inside each branch.
            /// </summary>
            protected override void FromPart(StringBuilder query)
            {
                string str = string.Empty;
                string str2 = string.Empty;
                // KmkTaxShikin adds ShikinReplaceClass to every branch; the main and tax branches
                // get it through an inner join to JournalShikin, so for that way a line appears
                // there only if it has a JournalShikin row.
                if (base.Condition.CalcWay == CalcWayForZanCalc.KmkTaxShikin)
                {
                    str = "ShikinReplaceClass, ";
                    str2 = "INNER JOIN (SELECT HeaderId, LineNumber, DrCrMode, ShikinReplaceClass FROM JournalShikin) AS JournalShikinTemp ON (JournalData.HeaderId = JournalShikinTemp.HeaderId AND JournalData.LineNumber = JournalShikinTemp.LineNumber AND JournalData.DrCrMode = JournalShikinTemp.DrCrMode) ";
                }
                query.AppendFormat("FROM (SELECT Id, JournalData.HeaderId, JournalData.LineNumber, JournalData.DrCrMode, KmkId AS TargetKmkId, HojoId AS TargetHojoId, ShoId AS TargetShoId, MgrId, BuId, TaxClassId, DateClass, State, TargetMatchKmkId, TargetMatchHojoId, TargetMatchShoId, Stamp, {0}Money, TaxMoney FROM (", str);
                query.AppendFormat("SELECT Id, JournalData.HeaderId, JournalData.LineNumber, JournalData.DrCrMode, KmkId, HojoId, ShoId, MatchKmkId AS TargetMatchKmkId, MatchHojoId AS TargetMatchHojoId, MatchShoId AS TargetMatchShoId, MgrId, BuId, TaxClassId, DateClass, State, Stamp, {0}Money, TaxMoney FROM JournalData ", str);
                query.Append(str2);
                query.Append("WHERE KmkId IS NOT NULL ");
                // Tax lines go to TaxKmkId with Hojo and Sho 0 and move TaxMoney into Money with
                // TaxMoney negated, so a tax of 80 appears as Money 80 and TaxMoney -80 and nets
                // to 0 in a tax-included sum.
                if (this.IsRequiredTax())
                {
                    query.Append("UNION ALL ");
                    query.AppendFormat("SELECT Id, JournalData.HeaderId, JournalData.LineNumber, JournalData.DrCrMode, TaxKmkId AS KmkId, 0 AS HojoId, 0 AS ShoId, MatchKmkId AS TargetMatchKmkId, MatchHojoId AS TargetMatchHojoId, MatchShoId AS TargetMatchShoId, MgrId, BuId, TaxClassId, DateClass, State, Stamp, {0}TaxMoney AS Money, (0 - TaxMoney) AS TaxMoney FROM JournalData ", str);
                    query.Append(str2);
                    query.Append("WHERE TaxKmkId IS NOT NULL ");
                }
                this.UnionAllJournalShikinPart(query);
                // The inner union is aliased TableName and filtered there, so State, Stamp and the
                // Kmk filters apply to every branch alike.
                query.AppendFormat(") AS {0} ", this.TableName);
                this.WherePart(query, 0, true, true);
                query.AppendFormat(") {0} ", this.TableName);
            }

            /// <summary>
            /// Adds one branch per KmkColumnName that fits the current levels: tax-type columns are
            /// skipped when tax is included; columns without a Hojo column are skipped unless the
            /// Kmk level is computed with no Hojo or Sho id filter; columns without a Sho column
            /// are skipped when neither Kmk nor Hojo is computed or a Sho id filter is set.
            /// </summary>
            private void UnionAllJournalShikinPart(StringBuilder query)
            {
                foreach (KmkColumnName name in KmkColumnNameList)
                {
                    if ((name.Type != KmkColumnType.Tax) || !base.Condition.IsInTax)
                    {
                        if (string.IsNullOrEmpty(name.HojoId) && (!this.CalculatesKmk || ((base.Condition.HojoIdList.Count > 0) || (base.Condition.ShoIdList.Count > 0))))
                        {
                            continue;
                        }
                        if (string.IsNullOrEmpty(name.ShoId) && ((!this.CalculatesKmk && !this.CalculatesHojo) || (base.Condition.ShoIdList.Count > 0)))
                        {
                            continue;
                        }
                        query.Append("UNION ALL ");
                        string str = "JournalData.DrCrMode, ";
                        StringBuilder builder = new StringBuilder();
                        // A missing Hojo or Sho column becomes a literal 0 in the branch.
                        builder.AppendFormat("{0} AS KmkId, {1} AS HojoId, {2} AS ShoId, ", name.KmkId, string.IsNullOrEmpty(name.HojoId) ? "0" : name.HojoId, string.IsNullOrEmpty(name.ShoId) ? "0" : name.ShoId);
                        // For a SubKikin match column with ReversesSubKikin on, the side is
                        // flipped with (3 - DrCrMode), turning 1 into 2 and 2 into 1, and the
                        // line's own Kmk, Hojo and Sho become its match ids.
                        if ((name.MatchKmkColumnType == MatchKmkColumnType.JournalDataSubKikin) && base.Condition.ReversesSubKikin)
                        {
                            str = "(3 - JournalData.DrCrMode) AS DrCrMode, ";
                            builder.Append("KmkId AS TargetMatchKmkId, HojoId AS TargetMatchHojoId, ShoId AS TargetMatchShoId, ");
                        }
                        else if ((name.MatchKmkColumnType == MatchKmkColumnType.JournalData) || (name.MatchKmkColumnType == MatchKmkColumnType.JournalDataSubKikin))
                        {
                            // JournalData and JournalDataSubKikin columns otherwise keep the
                            // line's stored match ids.
                            builder.Append("MatchKmkId AS TargetMatchKmkId, MatchHojoId AS TargetMatchHojoId, MatchShoId AS TargetMatchShoId, ");
                        }
                        else
                        {
                            // For other column types the JournalShikin match ids are used when
                            // MatchShikinKmkId is set, and the line's stored match ids otherwise;
                            // all three columns follow that one test.
                            builder.AppendFormat("(CASE WHEN MatchShikinKmkId IS NOT NULL THEN {0} ELSE {1} END) AS {2}, ", "MatchShikinKmkId", "MatchKmkId", "TargetMatchKmkId");
                            builder.AppendFormat("(CASE WHEN MatchShikinKmkId IS NOT NULL THEN {0} ELSE {1} END) AS {2}, ", "MatchShikinCyuId", "MatchHojoId", "TargetMatchHojoId");
                            builder.AppendFormat("(CASE WHEN MatchShikinKmkId IS NOT NULL THEN {0} ELSE {1} END) AS {2}, ", "MatchShikinShoId", "MatchShoId", "TargetMatchShoId");
                        }
                        string str2 = (base.Condition.CalcWay == CalcWayForZanCalc.KmkTaxShikin) ? "ShikinReplaceClass, " : string.Empty;
                        // Tax-type columns carry the tax amount as Money with TaxMoney negated,
                        // like the tax branch in FromPart.
                        string str3 = (name.Type == KmkColumnType.Tax) ? "TaxMoney AS Money, (0 - TaxMoney) AS TaxMoney " : "Money, TaxMoney ";
                        query.AppendFormat("SELECT JournalData.Id, JournalData.HeaderId, JournalData.LineNumber, {0}{1}MgrId, BuId, TaxClassId, DateClass, State, Stamp, {2}{3}FROM JournalData ", new object[] { str, builder, str2, str3 });
                        string str4 = string.Format(", {0}{1}{2}", name.KmkId, string.IsNullOrEmpty(name.HojoId) ? string.Empty : (", " + name.HojoId), string.IsNullOrEmpty(name.ShoId) ? string.Empty : (", " + name.ShoId));
                        string str5 = (name.MatchKmkColumnType == MatchKmkColumnType.JournalShikin) ? ", MatchShikinKmkId, MatchShikinCyuId, MatchShikinShoId" : string.Empty;
                        // A column that names a ReplaceClass column takes only JournalShikin rows
                        // where that column is 1.
                        string str6 = string.IsNullOrEmpty(name.ReplaceClass) ? string.Empty : string.Format(" AND {0} = 1", name.ReplaceClass);
                        query.AppendFormat("INNER JOIN (SELECT HeaderId, LineNumber, DrCrMode, ShikinReplaceClass{0}{1} FROM JournalShikin WHERE {2} IS NOT NULL{3}) AS JournalShikinTemp ", new object[] { str4, str5, name.KmkId, str6 });
                        // The join also requires the line's KmkId to differ from the Shikin
                        // column's value, so no branch row repeats a line under the Kmk it already
                        // has.
                        query.AppendFormat("ON (JournalData.HeaderId = JournalShikinTemp.HeaderId AND JournalData.LineNumber = JournalShikinTemp.LineNumber AND JournalData.DrCrMode = JournalShikinTemp.DrCrMode AND JournalData.KmkId <> {0}) ", name.KmkId);
                    }
                }
            }

            /// <summary>
            /// State is always filtered by the condition's State; Stamp only when IsStamp is set.
            /// </summary>
            private void PostCreateWherePartForJournalData(WhereQueryBuilder builder)
            {
                builder.Append<JournalState>("State", new JournalState?(base.Condition.State));
                if (base.Condition.IsStamp)
                {
                    builder.Append<StampMode>("Stamp", new StampMode?(base.Condition.Stamp));
                }
            }

            protected override void JoinPart(StringBuilder query, bool addParams)
            {
                base.JoinPart(query, addParams);
                if (!string.IsNullOrEmpty(base.Condition.RemString1) || !string.IsNullOrEmpty(base.Condition.RemString2))
                {
                    string str = DatabaseFactory.EscapeLikeString(base.Condition.RemString1);
                    string str2 = DatabaseFactory.EscapeLikeString(base.Condition.RemString2);
                    if (string.IsNullOrEmpty(str) && !string.IsNullOrEmpty(str2))
                    {
                        str = str2;
                        str2 = string.Empty;
                    }
                    StringBuilder builder = new StringBuilder();
                    builder.Append("WHERE (Summary LIKE @Rem1");
                    if (addParams)
                    {
                        IDbDataParameter parameter = DatabaseFactory.CreateParameter("@Rem1", DbType.String, 0x102, "%" + str + "%");
                        base.Params.Add(parameter);
                    }
                    if (!string.IsNullOrEmpty(str2))
                    {
                        builder.Append((base.Condition.RemType == RemType.And) ? " AND " : " OR ");
                        builder.Append("Summary LIKE @Rem2");
                        if (addParams)
                        {
                            IDbDataParameter parameter2 = DatabaseFactory.CreateParameter("@Rem2", DbType.String, 0x102, "%" + str2 + "%");
                            base.Params.Add(parameter2);
                        }
                    }
                    builder.Append(") ");
                    query.AppendFormat("INNER JOIN (SELECT HeaderId, LineNumber, Summary FROM JournalRem {0}) JournalRemTemp ON (JournalData.HeaderId = JournalRemTemp.HeaderId AND JournalData.LineNumber = JournalRemTemp.LineNumber) ", builder.ToString());
                }
            }

            protected override DAZanCalc.ZanCalcDateZan.TargetZanCalc CreateTargetZanCalc(IDataReader reader, Dictionary<PTupleBase, TORMETO.Acc.BusinessEntity.BEZanCalc> zanCalcDict)
            {
                int num = reader.GetInt32(reader.GetOrdinal("TargetKmkId"));
                int num2 = TableGateway.FromDBInt(reader, reader.GetOrdinal("TargetHojoId"));
                int num3 = TableGateway.FromDBInt(reader, reader.GetOrdinal("TargetShoId"));
                DAZanCalc.ZanCalcDateZan.TargetZanCalc local1 = new DAZanCalc.ZanCalcDateZan.TargetZanCalc();
                base.AddCalcEntityForBuildUp(num, num2, num3, local1.ZanCalcList, zanCalcDict, reader);
                return local1;
            }
        }

        /// <summary>
        /// Monthly calculator keyed by Kmk, Hojo, Sho and MgrId; GetMgrBuColumn supplies MgrId for
        /// the KmkMgr way.
        /// </summary>
        private class ZanCalcMonthlyForKmkMgr : DAZanCalc.ZanCalcMonthlyForKmk
        {
            public ZanCalcMonthlyForKmkMgr(TORMETO.Acc.BusinessEntity.BEZanCalcCondition beCondition, TORMETO.Acc.BusinessEntity.BEComp beComp, List<TORMETO.Acc.BusinessEntity.BEPastCompTerm> bePastCompTermList, List<TORMETO.Acc.BusinessEntity.BEKmk> kmkList, List<TORMETO.Acc.BusinessEntity.BEHojoSimple> hojoList) : base(beCondition, beComp, bePastCompTermList, kmkList, hojoList)
            {
            }

            /// <summary>
            /// Clears the Mgr/Bu id for typed conditions, like ZanCalcForKmkMgr; GetMgrBuColumn
            /// then returns MgrId alone.
            /// </summary>
            protected override void PreCalc()
            {
                base.PreCalc();
                if (base.Condition.MgrBuCondition.Type != MgrBuConditionType.None)
                {
                    base.Condition.MgrBuCondition.Id = 0;
                }
            }

            protected override void SelectPart(StringBuilder query)
            {
                query.Append("SELECT TargetKmkId, TargetHojoId, TargetShoId, MgrId, YearBefore, ");
            }

            protected override void GroupPart(StringBuilder query)
            {
                query.Append("GROUP BY TargetKmkId, TargetHojoId, TargetShoId, MgrId, YearBefore ");
            }

            protected override void AddCalcEntityCore(int kmkId, int hojoId, int shoId, List<TORMETO.Acc.BusinessEntity.BEZanCalc> zanCalcList, Dictionary<PTupleBase, TORMETO.Acc.BusinessEntity.BEZanCalc> zanCalcDict, IDataReader reader)
            {
                int num = reader.GetInt32(reader.GetOrdinal("MgrId"));
                TORMETO.Acc.BusinessEntity.BEZanCalc item = null;
                PTuple<int, int, int, int> key = TORMETO.Acc.BusinessEntity.PTuple.Create<int, int, int, int>(kmkId, hojoId, shoId, num);
                if (!zanCalcDict.TryGetValue(key, out item))
                {
                    DrCrMode? kmkDrCrMode = this.GetKmkDrCrMode(kmkId, hojoId, shoId);
                    if (!kmkDrCrMode.HasValue)
                    {
                        return;
                    }
                    TORMETO.Acc.BusinessEntity.BEZanCalc local1 = new TORMETO.Acc.BusinessEntity.BEZanCalc {
                        KmkId = kmkId,
                        HojoId = hojoId,
                        ShoId = shoId,
                        MgrId = num,
                        DrCrMode = kmkDrCrMode.Value
                    };
                    item = local1;
                    zanCalcDict.Add(key, item);
                }
                zanCalcList.Add(item);
            }
        }

        /// <summary>
        /// Keyed by MgrId only, with Kmk levels and the Hojo, Sho and attribute-group filters
        /// switched off and the Mgr/Bu id cleared for typed conditions.
        /// </summary>
        private class ZanCalcForMgr : DAZanCalc.ZanCalcDateZan
        {
            public ZanCalcForMgr(TORMETO.Acc.BusinessEntity.BEZanCalcCondition beCondition) : base(beCondition, null, null)
            {
            }

            protected override void PreCalc()
            {
                base.PreCalc();
                base.Condition.CalcKmkWay = CalcKmkWayFlags.None;
                base.Condition.HojoIdList.Clear();
                base.Condition.ShoIdList.Clear();
                base.Condition.KmkAttributeGroup = null;
                if (base.Condition.MgrBuCondition.Type != MgrBuConditionType.None)
                {
                    base.Condition.MgrBuCondition.Id = 0;
                }
            }

            protected override void SelectPart(StringBuilder query)
            {
                query.Append("SELECT MgrId, ");
            }

            protected override void GroupPart(StringBuilder query)
            {
                query.Append("GROUP BY MgrId ");
            }

            /// <summary>
            /// Beginning-balance rows are limited to HojoId IS NULL, as in ZanCalcForBu.
            /// </summary>
            protected override string GetWherePartBeginningBalance()
            {
                if (!this.IsBeginningBalanceEnabled || !base.CalculatesZenZan)
                {
                    return string.Empty;
                }
                IDbDataParameter parameter = DatabaseFactory.CreateParameter("@KishuDate", 0);
                base.Params.Add(parameter);
                return string.Format("({0} = {1} AND HojoId IS NULL)", base.DateColumn, "@KishuDate");
            }

            /// <summary>
            /// Builds entities directly by MgrId; DrCrMode and list placement follow the same rules
            /// as ZanCalcForBu.
            /// </summary>
            protected override DAZanCalc.ZanCalcDateZan.TargetZanCalc CreateTargetZanCalc(IDataReader reader, Dictionary<PTupleBase, TORMETO.Acc.BusinessEntity.BEZanCalc> zanCalcDict)
            {
                int num = reader.GetInt32(reader.GetOrdinal("MgrId"));
                TORMETO.Acc.BusinessEntity.BEZanCalc item = null;
                PTuple<int> key = TORMETO.Acc.BusinessEntity.PTuple.Create<int>(num);
                if (!zanCalcDict.TryGetValue(key, out item))
                {
                    TORMETO.Acc.BusinessEntity.BEZanCalc local2 = new TORMETO.Acc.BusinessEntity.BEZanCalc {
                        MgrId = num,
                        DrCrMode = base.CalculatesZenZanOccur ? base.Condition.GroupDrCrMode : DrCrMode.None
                    };
                    item = local2;
                    zanCalcDict.Add(key, item);
                }
                DAZanCalc.ZanCalcDateZan.TargetZanCalc local1 = new DAZanCalc.ZanCalcDateZan.TargetZanCalc();
                if (base.CalculatesZenZan)
                {
                    local1.KishuZanCalcList.Add(item);
                }
                local1.ZanCalcList.Add(item);
                return local1;
            }
        }

        /// <summary>
        /// Reads PastZan by Month and MonthClass for the YearBefore the condition carries.
        /// </summary>
        private class ZanCalcPastZan : DAZanCalc.ZanCalcDateZan
        {
            public ZanCalcPastZan(TORMETO.Acc.BusinessEntity.BEZanCalcCondition beCondition, List<TORMETO.Acc.BusinessEntity.BEKmk> kmkList, List<TORMETO.Acc.BusinessEntity.BEHojoSimple> hojoList) : base(beCondition, kmkList, hojoList)
            {
                this.TableName = "PastZan";
                // PastZan stores Month and MonthClass where DateZan has Date and DateClass.
                base.DateColumn = "Month";
                base.DateClassColumn = "MonthClass";
            }

            /// <summary>
            /// Keeps YearBefore, which the base PreCalc would reset to None, and chains a filter on
            /// it; the journal-only and Ukagai settings are cleared.
            /// </summary>
            protected override void PreCalc()
            {
                base.Condition.DataType = DataTypeForZanCalc.PastZan;
                base.Condition.RemString1 = string.Empty;
                base.Condition.RemString2 = string.Empty;
                base.Condition.IsStamp = false;
                base.Condition.State = JournalState.Registered;
                base.Condition.CalcUkagaiData = CalcUkagaiData.None;
                base.Condition.ReversesSubKikin = false;
                this.PostCreateWherePart = (Action<WhereQueryBuilder>)Delegate.Combine(this.PostCreateWherePart, new Action<WhereQueryBuilder>(this.PostWhereYearBeforePart));
            }

            protected void PostWhereYearBeforePart(WhereQueryBuilder builder)
            {
                builder.Append<int>("YearBefore", new int?((int) base.Condition.YearBefore));
            }

            /// <summary>
            /// Every row goes through the NonBuildUp path into ZanCalcList, and the same entities
            /// are copied to KishuZanCalcList, so both KishuMoney and ZanMoney add to them.
            /// </summary>
            protected override DAZanCalc.ZanCalcDateZan.TargetZanCalc CreateTargetZanCalc(IDataReader reader, Dictionary<PTupleBase, TORMETO.Acc.BusinessEntity.BEZanCalc> zanCalcDict)
            {
                int num = reader.GetInt32(reader.GetOrdinal("TargetKmkId"));
                int num2 = TableGateway.FromDBInt(reader, reader.GetOrdinal("TargetHojoId"));
                int num3 = TableGateway.FromDBInt(reader, reader.GetOrdinal("TargetShoId"));
                DAZanCalc.ZanCalcDateZan.TargetZanCalc local1 = new DAZanCalc.ZanCalcDateZan.TargetZanCalc();
                base.AddCalcEntityForNonBuildUp(num, num2, num3, local1.ZanCalcList, zanCalcDict, reader);
                local1.KishuZanCalcList.AddRange(local1.ZanCalcList);
                return local1;
            }
        }

        /// <summary>
        /// Occurrence-only calculator over DateZan keyed by Kmk, Hojo, Sho, MgrId, BuId,
        /// JournalClass and IntervalDate, where each date is mapped to the start of the interval
        /// that contains it.
        /// </summary>
        private class ZanCalcForPastZan : DAZanCalc.ZanCalcDateZan
        {
            public ZanCalcForPastZan(TORMETO.Acc.BusinessEntity.BEZanCalcCondition beCondition, List<TORMETO.Acc.BusinessEntity.BEKmk> kmkList) : base(beCondition, kmkList, null)
            {
                // Alias of the derived table written by FromPart.
                this.TableName = "Zan";
            }

            /// <summary>
            /// All Kmk levels on, every Kmk, Hojo and Sho id filter cleared, Mgr/Bu id 0 and no
            /// attribute group, so rows are bounded only by the intervals.
            /// </summary>
            protected override void PreCalc()
            {
                base.PreCalc();
                base.Condition.CalcTypes = CalcTypeForZanCalcFlags.Occur;
                base.Condition.IsOccurInOrder = false;
                base.Condition.CalcWay = CalcWayForZanCalc.Kmk;
                base.Condition.CalcKmkWay = CalcKmkWayFlags.Kmk | CalcKmkWayFlags.Hojo | CalcKmkWayFlags.Sho;
                base.Condition.KmkConditionList.Clear();
                base.Condition.HojoIdList.Clear();
                base.Condition.ShoIdList.Clear();
                base.Condition.MgrBuCondition.Id = 0;
                base.Condition.KmkAttributeGroup = null;
            }

            public override bool IsExist()
            {
                throw new InvalidOperationException("過年度実績用集計にこの機能はありません。");
            }

            public override List<int> ExistsKmkHojoZan(TORMETO.Acc.BusinessEntity.KmkRank kmkRank)
            {
                throw new InvalidOperationException("過年度実績用集計にこの機能はありません。");
            }

            /// <summary>
            /// IntervalDate must be selected and grouped because CreateTargetZanCalc and
            /// AddCalcEntityCore read it back.
            /// </summary>
            protected override void SelectPart(StringBuilder query)
            {
                query.Append("SELECT TargetKmkId, TargetHojoId, TargetShoId, JournalClass, MgrId, BuId, IntervalDate, ");
            }

            /// <summary>
            /// Ignores month and dates: one block of plain sums with no suffix, with tax added into
            /// the amounts when IsInTax.
            /// </summary>
            protected override void CalcPartInner(StringBuilder query, int month, TORMETO.BaseFramework.IntDate fromDate, TORMETO.BaseFramework.IntDate toDate, bool isLastMonth)
            {
                if (base.Condition.IsInTax)
                {
                    query.Append("SUM(DrMoney + DrTaxMoney) AS DrMoney,");
                    query.Append("SUM(CrMoney + CrTaxMoney) AS CrMoney ");
                }
                else
                {
                    query.Append("SUM(DrMoney) AS DrMoney, ");
                    query.Append("SUM(DrTaxMoney) AS DrTaxMoney, ");
                    query.Append("SUM(CrMoney) AS CrMoney, ");
                    query.Append("SUM(CrTaxMoney) AS CrTaxMoney ");
                }
            }

            /// <summary>
            /// An inner SELECT maps dates to IntervalDate, WherePart then filters on it, and the
            /// result is aliased Zan.
            /// </summary>
            protected override void FromPart(StringBuilder query)
            {
                query.Append("FROM (SELECT TargetKmkId, TargetHojoId, TargetShoId, MgrId, BuId, IntervalDate, JournalClass, DrMoney, CrMoney, DrTaxMoney, CrTaxMoney ");
                this.FromTempTablePart(query);
                query.Append("ZanTemp ");
                this.WherePart(query, 0, true, true);
                query.AppendFormat(") AS {0} ", this.TableName);
            }

            /// <summary>
            /// IntervalDate is 0 for Date 0, the DateFrom of the first interval containing Date,
            /// and -1 otherwise. Example: with intervals A..B and C..D, a Date between C and D gets
            /// C. CASE takes the first matching WHEN, so overlapping intervals map to the earlier
            /// one in IntervalList. The bounds are written as literals, not parameters.
            /// </summary>
            private void FromTempTablePart(StringBuilder query)
            {
                query.Append("FROM (SELECT KmkId AS TargetKmkId, HojoId AS TargetHojoId, ShoId AS TargetShoId, MgrId, BuId, ");
                query.Append("CASE WHEN Date = 0 THEN 0 ");
                base.Condition.IntervalList.ForEach(delegate (PeriodDate interval) {
                    query.AppendFormat("WHEN Date BETWEEN {0} AND {1} THEN {0} ", (int)interval.DateFrom, (int)interval.DateTo);
                });
                query.Append("ELSE -1 END AS IntervalDate, ");
                query.Append("JournalClass, DrMoney, CrMoney, DrTaxMoney, CrTaxMoney FROM DateZan)");
            }

            /// <summary>
            /// Replaces the base WHERE entirely: only IntervalDate is tested against the -1 marker,
            /// so no date-class, Mgr/Bu, Kmk or post-create filter applies. Parameters are added
            /// when addDateClassParams is true; addEtcParams is not read.
            /// </summary>
            protected override void WherePart(StringBuilder query, int index, bool addDateClassParams, bool addEtcParams)
            {
                WhereQueryBuilder builder = new WhereQueryBuilder();
                builder.Append<int>("IntervalDate", new int?(-1), false);
                if (addDateClassParams)
                {
                    base.Params.AddRange(builder.Parameters);
                }
                query.Append(builder.ToString());
            }

            /// <summary>
            /// No joins, so no attribute-group restriction applies.
            /// </summary>
            protected override void JoinPart(StringBuilder query, bool addParams)
            {
            }

            protected override void GroupPart(StringBuilder query)
            {
                query.Append("GROUP BY TargetKmkId, TargetHojoId, TargetShoId, MgrId, BuId, IntervalDate, JournalClass ");
            }

            /// <summary>
            /// Date-0 rows take the NonBuildUp path; rows that fall in an interval take the BuildUp
            /// path.
            /// </summary>
            protected override DAZanCalc.ZanCalcDateZan.TargetZanCalc CreateTargetZanCalc(IDataReader reader, Dictionary<PTupleBase, TORMETO.Acc.BusinessEntity.BEZanCalc> zanCalcDict)
            {
                int num = reader.GetInt32(reader.GetOrdinal("TargetKmkId"));
                int num2 = TableGateway.FromDBInt(reader, reader.GetOrdinal("TargetHojoId"));
                int num3 = TableGateway.FromDBInt(reader, reader.GetOrdinal("TargetShoId"));
                int num4 = reader.GetInt32(reader.GetOrdinal("IntervalDate"));
                DAZanCalc.ZanCalcDateZan.TargetZanCalc local1 = new DAZanCalc.ZanCalcDateZan.TargetZanCalc();
                if (num4 == 0)
                {
                    base.AddCalcEntityForNonBuildUp(num, num2, num3, local1.ZanCalcList, zanCalcDict, reader);
                    return local1;
                }
                base.AddCalcEntityForBuildUp(num, num2, num3, local1.ZanCalcList, zanCalcDict, reader);
                return local1;
            }

            protected override void AddCalcEntityCore(int kmkId, int hojoId, int shoId, List<TORMETO.Acc.BusinessEntity.BEZanCalc> zanCalcList, Dictionary<PTupleBase, TORMETO.Acc.BusinessEntity.BEZanCalc> zanCalcDict, IDataReader reader)
            {
                int num = reader.GetInt32(reader.GetOrdinal("MgrId"));
                int num2 = reader.GetInt32(reader.GetOrdinal("BuId"));
                int num3 = reader.GetInt32(reader.GetOrdinal("IntervalDate"));
                TORMETO.Acc.BusinessEntity.JournalClass journalClass = (TORMETO.Acc.BusinessEntity.JournalClass) reader.GetInt16(reader.GetOrdinal("JournalClass"));
                TORMETO.Acc.BusinessEntity.BEZanCalc item = null;
                // The last key part is GetDateClass of the interval start and JournalClass, so the
                // same ids in different intervals or classes stay separate. DrCrMode is not set
                // and keeps its default.
                PTuple<int, int, int, int, int, int> key = TORMETO.Acc.BusinessEntity.PTuple.Create<int, int, int, int, int, int>(kmkId, hojoId, shoId, num, num2, this.GetDateClass((TORMETO.BaseFramework.IntDate)num3, journalClass));
                if (!zanCalcDict.TryGetValue(key, out item))
                {
                    TORMETO.Acc.BusinessEntity.BEZanCalc local1 = new TORMETO.Acc.BusinessEntity.BEZanCalc {
                        KmkId = kmkId,
                        HojoId = hojoId,
                        ShoId = shoId,
                        MgrId = num,
                        BuId = num2,
                        Date = (TORMETO.BaseFramework.IntDate)num3,
                        JournalClass = journalClass
                    };
                    item = local1;
                    zanCalcDict.Add(key, item);
                }
                zanCalcList.Add(item);
            }
        }

        /// <summary>
        /// Base of every calculator here: reads DateZan by Date and DateClass, writes parameterised
        /// SQL for balances and occurrences, and maps result rows to entities. Subclasses replace
        /// SelectPart and GroupPart for keys, FromPart, WherePart and JoinPart for sources and
        /// filters, and CreateTargetZanCalc or AddCalcEntityCore for entity mapping.
        /// </summary>
        private class ZanCalcDateZan : DACalcBase.DACalcInnerClassBase<BEZanCalc, BEZanCalcCondition>
        {
            /// <summary>
            /// CalcWays that count as Kmk-level work; Mgr, Bu, PastZan, KmkBuTax and BuTax are not
            /// in it.
            /// </summary>
            private static HashSet<CalcWayForZanCalc> s_KmkCalcWayHashSet = new HashSet<CalcWayForZanCalc> { CalcWayForZanCalc.Kmk, CalcWayForZanCalc.KmkMgr, CalcWayForZanCalc.KmkBu, CalcWayForZanCalc.KmkDate, CalcWayForZanCalc.KmkTax, CalcWayForZanCalc.KmkMatchKmk, CalcWayForZanCalc.KmkJournal, CalcWayForZanCalc.KmkBuJournal, CalcWayForZanCalc.KmkTaxShikin };

            /// <summary>
            /// When true and balances are computed, the WHERE also admits the date-0
            /// beginning-balance rows; sources without such rows set it false.
            /// </summary>
            protected bool IsBeginningBalanceEnabled { get; set; }

            /// <summary>
            /// Extra WHERE conditions chained with Delegate.Combine and run by WherePart after the
            /// standard filters; the exists queries add their correlation here.
            /// </summary>
            protected Action<WhereQueryBuilder> PostCreateWherePart { get; set; }

            /// <summary>
            /// Optional hook run on the finished single-period query text.
            /// </summary>
            protected Action<StringBuilder> PostCreateQuery { get; set; }

            /// <summary>
            /// Optional hook run on the exists query before the trailing row limit is appended.
            /// </summary>
            protected Action<StringBuilder> PostCreateQueryForExist { get; set; }

            /// <summary>
            /// True only when CalcWay is in s_KmkCalcWayHashSet and the base also reports the Kmk
            /// level; Hojo and Sho below follow the same rule.
            /// </summary>
            protected sealed override bool CalculatesKmk
            {
                get
                {
                    return (s_KmkCalcWayHashSet.Contains(base.Condition.CalcWay) && base.CalculatesKmk);
                }
            }

            protected sealed override bool CalculatesHojo
            {
                get
                {
                    return (s_KmkCalcWayHashSet.Contains(base.Condition.CalcWay) && base.CalculatesHojo);
                }
            }

            protected sealed override bool CalculatesSho
            {
                get
                {
                    return (s_KmkCalcWayHashSet.Contains(base.Condition.CalcWay) && base.CalculatesSho);
                }
            }

            /// <summary>
            /// True when a ZanMoney column is written: balances are requested, or occurrences are
            /// requested in order, in which case the balance runs through the period and no
            /// separate Dr/Cr columns are written.
            /// </summary>
            protected bool CalculatesZenZanOccur
            {
                get
                {
                    return (base.CalculatesZenZan || (base.CalculatesOccur && base.Condition.IsOccurInOrder));
                }
            }

            /// <summary>
            /// Table or alias the query reads from, also used to qualify correlation clauses.
            /// </summary>
            protected string TableName { get; set; }

            /// <summary>
            /// Column names for the plain date and the date class; PastZan reads Month and
            /// MonthClass instead.
            /// </summary>
            protected string DateColumn { get; set; }

            protected string DateClassColumn { get; set; }

            /// <summary>
            /// Order matters: SelectPart ends with a comma, CalcPart's last block ends with a space
            /// before FROM, and parameters enter Params in the order the parts write their names.
            /// </summary>
            protected override string Query
            {
                get
                {
                    StringBuilder query = new StringBuilder();
                    this.SelectPart(query);
                    this.CalcPart(query);
                    this.FromPart(query);
                    this.JoinPart(query, true);
                    this.GroupPart(query);
                    if (this.PostCreateQuery != null)
                    {
                        this.PostCreateQuery(query);
                    }
                    return query.ToString();
                }
            }

            /// <summary>
            /// Returns at most one row id from the same FROM and joins as Query, without CalcPart
            /// or GroupPart. The two DatabaseFactory helpers place the one-row limit at the head or
            /// at the end of the statement, one per database dialect.
            /// </summary>
            protected override string QueryExist
            {
                get
                {
                    StringBuilder query = new StringBuilder();
                    query.AppendFormat("SELECT {1} {0}.Id ", this.TableName, DatabaseFactory.GetTopForSqlServer(1));
                    this.FromPart(query);
                    this.JoinPart(query, true);
                    if (this.PostCreateQueryForExist != null)
                    {
                        this.PostCreateQueryForExist(query);
                    }
                    query.AppendFormat(" {0} ", DatabaseFactory.GetTopForPostgeSql(1));
                    return query.ToString();
                }
            }

            /// <summary>
            /// Ids of Kmk rows with a matching row: TableName.KmkId = Kmk.Id is chained onto
            /// PostCreateWherePart, so FromPart's WherePart writes it inside the EXISTS subquery.
            /// </summary>
            protected override string QueryExistsKmkZan
            {
                get
                {
                    this.PostCreateWherePart = (Action<WhereQueryBuilder>)Delegate.Combine(this.PostCreateWherePart, new Action<WhereQueryBuilder>(delegate (WhereQueryBuilder builder) {
                        builder.AppendQueryFormat(" AND {0}.KmkId = {1}.Id ", new object[] { this.TableName, "Kmk" });
                    }));
                    StringBuilder query = new StringBuilder();
                    query.AppendFormat("SELECT Id FROM {0} WHERE EXISTS (SELECT 1 ", "Kmk");
                    this.FromPart(query);
                    this.JoinPart(query, true);
                    query.Append(")");
                    return query.ToString();
                }
            }

            /// <summary>
            /// Hojo rows of type Hojo or Cyu that have a matching row; the HojoType condition is
            /// written straight into query by a WhereQueryBuilder bound to query and Params.
            /// </summary>
            protected override string QueryExistsHojoZan
            {
                get
                {
                    this.PostCreateWherePart = (Action<WhereQueryBuilder>)Delegate.Combine(this.PostCreateWherePart, new Action<WhereQueryBuilder>(delegate (WhereQueryBuilder builder) {
                        builder.AppendQueryFormat(" AND {0}.HojoId = {1}.Id ", new object[] { this.TableName, "Hojo" });
                    }));
                    StringBuilder query = new StringBuilder();
                    WhereQueryBuilder whereBuilder = new WhereQueryBuilder(query, base.Params);
                    query.AppendFormat("SELECT Id FROM {0} ", "Hojo");
                    whereBuilder.AppendCollection<HojoType>("HojoType", new List<HojoType> { HojoType.Hojo, HojoType.Cyu });
                    query.Append(" AND EXISTS (SELECT 1 ");
                    this.FromPart(query);
                    this.JoinPart(query, true);
                    query.Append(")");
                    return query.ToString();
                }
            }

            /// <summary>
            /// Sho entries are rows of the Hojo table of type Sho, correlated on ShoId.
            /// </summary>
            protected override string QueryExistsShoZan
            {
                get
                {
                    this.PostCreateWherePart = (Action<WhereQueryBuilder>)Delegate.Combine(this.PostCreateWherePart, new Action<WhereQueryBuilder>(delegate (WhereQueryBuilder builder) {
                        builder.AppendQueryFormat(" AND {0}.ShoId = {1}.Id ", new object[] { this.TableName, "Hojo" });
                    }));
                    StringBuilder query = new StringBuilder();
                    WhereQueryBuilder whereBuilder = new WhereQueryBuilder(query, base.Params);
                    query.AppendFormat("SELECT Id FROM {0} ", "Hojo");
                    whereBuilder.Append<HojoType>("HojoType", new HojoType?(HojoType.Sho));
                    query.Append(" AND EXISTS (SELECT 1 ");
                    this.FromPart(query);
                    this.JoinPart(query, true);
                    query.Append(")");
                    return query.ToString();
                }
            }

            /// <summary>
            /// Defaults for DateZan: beginning balance on, Date and DateClass columns; calculators
            /// that read elsewhere overwrite these in their constructors.
            /// </summary>
            public ZanCalcDateZan(TORMETO.Acc.BusinessEntity.BEZanCalcCondition beCondition, List<TORMETO.Acc.BusinessEntity.BEKmk> kmkList, List<TORMETO.Acc.BusinessEntity.BEHojoSimple> hojoList) : base(beCondition, kmkList, hojoList)
            {
                this.IsBeginningBalanceEnabled = true;
                this.TableName = "DateZan";
                this.DateColumn = "Date";
                this.DateClassColumn = "DateClass";
            }

            /// <summary>
            /// Clears every setting that only other sources honour (remarks, stamp, non-Registered
            /// state, Ukagai, cash-flow data, SubKikin reversal, past years), so an inheriting
            /// calculator reads DateZan without them. The JournalData, PastZan, Ukagai and
            /// cash-flow calculators do not call it.
            /// </summary>
            protected override void PreCalc()
            {
                base.Condition.DataType = DataTypeForZanCalc.DateZan;
                base.Condition.YearBefore = TORMETO.Acc.BusinessEntity.YearBefore.None;
                base.Condition.RemString1 = string.Empty;
                base.Condition.RemString2 = string.Empty;
                base.Condition.IsStamp = false;
                base.Condition.State = JournalState.Registered;
                base.Condition.CalcUkagaiData = CalcUkagaiData.None;
                base.Condition.CalcCashFlowAdjustedJournalData = false;
                base.Condition.ReversesSubKikin = false;
            }

            /// <summary>
            /// Adds one result row's amounts for one column block (suffix empty or a month number)
            /// to its entities. Rows whose amount columns are all zero are skipped before any
            /// entity is created. Balances get a sign from each entity's DrCrMode, +1 for Dr and -1
            /// otherwise, while Dr and Cr amounts are added unsigned.
            /// </summary>
            protected sealed override void SetMoneyInner(IDataReader reader, Dictionary<PTupleBase, TORMETO.Acc.BusinessEntity.BEZanCalc> zanCalcDict, string month)
            {
                if (this.IsExistMoney(reader, month))
                {
                    DAZanCalc.ZanCalcDateZan.TargetZanCalc target = this.CreateTargetZanCalc(reader, zanCalcDict);
                    if (this.CalculatesZenZanOccur)
                    {
                        if (base.CalculatesZenZan)
                        {
                            // KishuMoney goes to KishuZanCalcList and ZanMoney to ZanCalcList; an
                            // entity in both lists receives both amounts.
                            decimal num = Convert.ToDecimal(reader.GetDecimal(reader.GetOrdinal(string.Format("KishuMoney{0}", month))));
                            foreach (TORMETO.Acc.BusinessEntity.BEZanCalc calc in target.KishuZanCalcList)
                            {
                                // Example: KishuMoney 300 adds 300 to a Dr entity's ZenZanMoney
                                // and -300 to any other entity's.
                                calc.ZenZanMoney += ((calc.DrCrMode == DrCrMode.Dr) ? 1 : -1) * num;
                            }
                        }
                        decimal num2 = Convert.ToDecimal(reader.GetDecimal(reader.GetOrdinal(string.Format("ZanMoney{0}", month))));
                        if (base.Condition.IsInTax)
                        {
                            foreach (TORMETO.Acc.BusinessEntity.BEZanCalc calc2 in target.ZanCalcList)
                            {
                                calc2.ZenZanMoney += ((calc2.DrCrMode == DrCrMode.Dr) ? 1 : -1) * num2;
                            }
                        }
                        else
                        {
                            // With tax excluded the tax balance is read separately and signed the
                            // same way into ZenZanTaxMoney.
                            decimal num3 = Convert.ToDecimal(reader.GetDecimal(reader.GetOrdinal(string.Format("ZanTax{0}", month))));
                            foreach (TORMETO.Acc.BusinessEntity.BEZanCalc calc3 in target.ZanCalcList)
                            {
                                int num4 = (calc3.DrCrMode == DrCrMode.Dr) ? 1 : -1;
                                calc3.ZenZanMoney += num4 * num2;
                                calc3.ZenZanTaxMoney += num4 * num3;
                            }
                        }
                    }
                    // Dr/Cr columns exist only for out-of-order occurrences; with IsInTax they
                    // already include tax, otherwise the tax amounts go to DrTaxMoney and
                    // CrTaxMoney.
                    if (base.CalculatesOccur && !base.Condition.IsOccurInOrder)
                    {
                        decimal num5 = reader.GetDecimal(reader.GetOrdinal(string.Format("DrMoney{0}", month)));
                        decimal num6 = reader.GetDecimal(reader.GetOrdinal(string.Format("CrMoney{0}", month)));
                        if (base.Condition.IsInTax)
                        {
                            foreach (TORMETO.Acc.BusinessEntity.BEZanCalc calc4 in target.ZanCalcList)
                            {
                                calc4.DrMoney += num5;
                                calc4.CrMoney += num6;
                            }
                        }
                        else
                        {
                            decimal num7 = reader.GetDecimal(reader.GetOrdinal(string.Format("DrTaxMoney{0}", month)));
                            decimal num8 = reader.GetDecimal(reader.GetOrdinal(string.Format("CrTaxMoney{0}", month)));
                            foreach (TORMETO.Acc.BusinessEntity.BEZanCalc calc5 in target.ZanCalcList)
                            {
                                calc5.DrMoney += num5;
                                calc5.CrMoney += num6;
                                calc5.DrTaxMoney += num7;
                                calc5.CrTaxMoney += num8;
                            }
                        }
                    }
                }
            }

            /// <summary>
            /// Default mapping for Kmk/Hojo/Sho rows: NonBuildUp into the beginning-balance list
            /// when balances are computed, and BuildUp into the balance and occurrence list in
            /// every case.
            /// </summary>
            protected virtual DAZanCalc.ZanCalcDateZan.TargetZanCalc CreateTargetZanCalc(IDataReader reader, Dictionary<PTupleBase, TORMETO.Acc.BusinessEntity.BEZanCalc> zanCalcDict)
            {
                int kmkId = reader.GetInt32(reader.GetOrdinal("TargetKmkId"));
                int hojoId = TableGateway.FromDBInt(reader, reader.GetOrdinal("TargetHojoId"));
                int shoId = TableGateway.FromDBInt(reader, reader.GetOrdinal("TargetShoId"));
                DAZanCalc.ZanCalcDateZan.TargetZanCalc target = new DAZanCalc.ZanCalcDateZan.TargetZanCalc();
                if (base.CalculatesZenZan)
                {
                    base.AddCalcEntityForNonBuildUp(kmkId, hojoId, shoId, target.KishuZanCalcList, zanCalcDict, reader);
                }
                base.AddCalcEntityForBuildUp(kmkId, hojoId, shoId, target.ZanCalcList, zanCalcDict, reader);
                return target;
            }

            /// <summary>
            /// Without a balance column the sign is not used, so every key gets None and no row is
            /// dropped for a missing mode; otherwise the base lookup decides, and a null result
            /// makes the AddCalcEntityCore overrides skip the key.
            /// </summary>
            protected sealed override DrCrMode? GetKmkDrCrMode(int kmkId, int hojoId, int shoId)
            {
                if (!this.CalculatesZenZanOccur)
                {
                    return new DrCrMode?(DrCrMode.None);
                }
                return base.GetKmkDrCrMode(kmkId, hojoId, shoId);
            }

            /// <summary>
            /// Reads exactly the columns CalcPartInner wrote for the same flags, so the two must
            /// change together; a column that was not selected fails in GetOrdinal. Returns true as
            /// soon as one read column is nonzero.
            /// </summary>
            private bool IsExistMoney(IDataReader reader, string month)
            {
                if (this.CalculatesZenZanOccur)
                {
                    if ((base.CalculatesZenZan && (reader.GetDecimal(reader.GetOrdinal(string.Format("KishuMoney{0}", month))) != 0M)) || ((reader.GetDecimal(reader.GetOrdinal(string.Format("ZanMoney{0}", month))) != 0M) || ((!base.Condition.IsInTax && (reader.GetDecimal(reader.GetOrdinal(string.Format("ZanTax{0}", month))) != 0M)) || ((base.CalculatesOccur && !base.Condition.IsOccurInOrder) && ((reader.GetDecimal(reader.GetOrdinal(string.Format("DrMoney{0}", month))) != 0M) || ((reader.GetDecimal(reader.GetOrdinal(string.Format("CrMoney{0}", month))) != 0M) || (!base.Condition.IsInTax && ((reader.GetDecimal(reader.GetOrdinal(string.Format("DrTaxMoney{0}", month))) != 0M) || (reader.GetDecimal(reader.GetOrdinal(string.Format("CrTaxMoney{0}", month))) != 0M)))))))))
                    {
                        return true;
                    }
                }
                else if ((base.CalculatesOccur && !base.Condition.IsOccurInOrder) && (((reader.GetDecimal(reader.GetOrdinal(string.Format("DrMoney{0}", month))) != 0M) || (reader.GetDecimal(reader.GetOrdinal(string.Format("CrMoney{0}", month))) != 0M)) || (!base.Condition.IsInTax && ((reader.GetDecimal(reader.GetOrdinal(string.Format("DrTaxMoney{0}", month))) != 0M) || (reader.GetDecimal(reader.GetOrdinal(string.Format("CrTaxMoney{0}", month))) != 0M)))))
                {
                    return true;
                }
                return false;
            }

            /// <summary>
            /// Key columns, ending with a comma so CalcPart's columns follow.
            /// </summary>
            protected virtual void SelectPart(StringBuilder query)
            {
                query.Append("SELECT TargetKmkId, TargetHojoId, TargetShoId, ");
            }

            /// <summary>
            /// One block with month 0, so the column names carry no suffix.
            /// </summary>
            protected virtual void CalcPart(StringBuilder query)
            {
                this.CalcPartInner(query, 0, base.Condition.CalcDateFrom, base.Condition.CalcDateTo, true);
            }

            protected virtual void CalcPartInner(StringBuilder query, int month, TORMETO.BaseFramework.IntDate fromDate, TORMETO.BaseFramework.IntDate toDate, bool isLastMonth)
            {
                string i = (month > 0) ? ((object) month).ToString() : string.Empty;
                if (this.CalculatesZenZanOccur)
                {
                    if (base.CalculatesZenZan)
                    {
                        // KishuMoney reads rows whose date column equals @KishuDate, the 0
                        // parameter GetWherePartBeginningBalance adds.
                        query.AppendFormat("SUM(CASE WHEN {0} = {1} THEN (DrMoney - CrMoney) ELSE 0.0 END) AS KishuMoney{2}, ", this.DateColumn, "@KishuDate", i);
                    }
                    string str2 = string.Format("{0}{1}", "@Zan", i);
                    string str3 = string.Empty;
                    // With Ukagai data the class test reads one end of each row's range:
                    // DateClassTo when the balance runs through the period, DateClassFrom when it
                    // stops before the period.
                    if (base.Condition.CalcUkagaiData == CalcUkagaiData.None)
                    {
                        str3 = string.Format("SUM(CASE WHEN ({0} BETWEEN 1 AND {1}) THEN ", this.DateClassColumn, str2);
                    }
                    else if (base.CalculatesOccur && base.Condition.IsOccurInOrder)
                    {
                        str3 = string.Format("SUM(CASE WHEN ({0}To BETWEEN 1 AND {1}) THEN ", this.DateClassColumn, str2);
                    }
                    else
                    {
                        str3 = string.Format("SUM(CASE WHEN ({0}From BETWEEN 1 AND {1}) THEN ", this.DateClassColumn, str2);
                    }
                    if (base.Condition.IsInTax)
                    {
                        query.Append(str3);
                        query.AppendFormat("((DrMoney + DrTaxMoney) - (CrMoney + CrTaxMoney)) ELSE 0.0 END) AS ZanMoney{0}", i);
                    }
                    else
                    {
                        query.Append(str3);
                        query.AppendFormat("(DrMoney - CrMoney) ELSE 0.0 END) AS ZanMoney{0}, ", i);
                        query.Append(str3);
                        query.AppendFormat("(DrTaxMoney - CrTaxMoney) ELSE 0.0 END) AS ZanTax{0}", i);
                    }
                    // Example: if GetDateClass(fromDate, JournalClassFrom) returns N and
                    // occurrences are not in order, @Zan is N - 1, so the balance covers classes 1
                    // to N - 1 and the Dr/Cr columns cover fromDate's class through toDate's.
                    int obj = (base.CalculatesOccur && base.Condition.IsOccurInOrder) ? this.GetDateClass(toDate, base.Condition.JournalClassTo) : (this.GetDateClass(fromDate, base.Condition.JournalClassFrom) - 1);
                    IDbDataParameter parameter = DatabaseFactory.CreateParameter(str2, obj);
                    base.Params.Add(parameter);
                    if (base.CalculatesOccur && !base.Condition.IsOccurInOrder)
                    {
                        query.AppendFormat(", ", new object[0]);
                    }
                }
                if (base.CalculatesOccur && !base.Condition.IsOccurInOrder)
                {
                    string str4 = string.Format("{0}{1}", "@From", i);
                    string str5 = string.Format("{0}{1}", "@To", i);
                    string str6 = string.Empty;
                    if (base.Condition.CalcUkagaiData == CalcUkagaiData.None)
                    {
                        str6 = string.Format("SUM(CASE WHEN ({0} BETWEEN {1} AND {2}) THEN ", this.DateClassColumn, str4, str5);
                    }
                    else
                    {
                        // With Ukagai data a row counts in the period only when its whole From..To
                        // range lies inside @From..@To.
                        str6 = string.Format("SUM(CASE WHEN ({0} <= {1}From AND {1}To <= {2}) THEN ", str4, this.DateClassColumn, str5);
                    }
                    if (base.Condition.IsInTax)
                    {
                        query.Append(str6);
                        query.AppendFormat("DrMoney + DrTaxMoney ELSE 0.0 END) AS DrMoney{0},", i);
                        query.Append(str6);
                        query.AppendFormat("CrMoney + CrTaxMoney ELSE 0.0 END) AS CrMoney{0}", i);
                    }
                    else
                    {
                        query.Append(str6);
                        query.AppendFormat("DrMoney ELSE 0.0 END) AS DrMoney{0}, ", i);
                        query.Append(str6);
                        query.AppendFormat("DrTaxMoney ELSE 0.0 END) AS DrTaxMoney{0}, ", i);
                        query.Append(str6);
                        query.AppendFormat("CrMoney ELSE 0.0 END) AS CrMoney{0}, ", i);
                        query.Append(str6);
                        query.AppendFormat("CrTaxMoney ELSE 0.0 END) AS CrTaxMoney{0}", i);
                    }
                    int num2 = this.GetDateClass(fromDate, base.Condition.JournalClassFrom);
                    int num3 = this.GetDateClass(toDate, base.Condition.JournalClassTo);
                    IDbDataParameter parameter2 = DatabaseFactory.CreateParameter(str4, num2);
                    base.Params.Add(parameter2);
                    IDbDataParameter parameter3 = DatabaseFactory.CreateParameter(str5, num3);
                    base.Params.Add(parameter3);
                }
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
            /// Exposes KmkId, HojoId and ShoId of TableName as the Target columns, with the WHERE
            /// applied inside the derived table.
            /// </summary>
            protected virtual void FromPart(StringBuilder query)
            {
                query.AppendFormat("FROM (SELECT *, KmkId AS TargetKmkId, HojoId AS TargetHojoId, ShoId AS TargetShoId FROM {0} ", this.TableName);
                this.WherePart(query, 0, true, true);
                query.AppendFormat(") {0} ", this.TableName);
            }

            /// <summary>
            /// WHERE is the date-class part, then the Mgr/Bu and Kmk filters, then
            /// PostCreateWherePart. index suffixes the date-class parameter names;
            /// addDateClassParams decides whether those are added, addEtcParams whether the
            /// builder's own parameters are.
            /// </summary>
            protected virtual void WherePart(StringBuilder query, int index, bool addDateClassParams, bool addEtcParams)
            {
                WhereQueryBuilder builder = new WhereQueryBuilder();
                builder.AppendQuery("WHERE ");
                builder.AppendQuery(this.GetWherePartDateClass(index, addDateClassParams));
                this.WherePartEtc(builder);
                if (this.PostCreateWherePart != null)
                {
                    this.PostCreateWherePart(builder);
                }
                if (addEtcParams)
                {
                    base.Params.AddRange(builder.Parameters);
                }
                query.Append(builder.ToString());
            }

            /// <summary>
            /// When a beginning-balance part exists the test becomes (beginning OR occurrence), so
            /// date-0 rows pass even though the occurrence range starts at 1.
            /// </summary>
            private string GetWherePartDateClass(int index, bool addDateClassParams)
            {
                StringBuilder builder = new StringBuilder();
                string wherePartBeginningBalance = this.GetWherePartBeginningBalance();
                if (string.IsNullOrEmpty(wherePartBeginningBalance))
                {
                    builder.Append(this.GetWherePartOccur(index, addDateClassParams));
                    return builder.ToString();
                }
                builder.AppendFormat("({0} OR {1}) ", wherePartBeginningBalance, this.GetWherePartOccur(index, addDateClassParams));
                return builder.ToString();
            }

            protected virtual string GetWherePartBeginningBalance()
            {
                if (!this.IsBeginningBalanceEnabled || !base.CalculatesZenZan)
                {
                    return string.Empty;
                }
                IDbDataParameter parameter = DatabaseFactory.CreateParameter("@KishuDate", 0);
                base.Params.Add(parameter);
                if (this.CalculatesHojo)
                {
                    return string.Format("({0} = {1})", this.DateColumn, "@KishuDate");
                }
                return string.Format("({0} = {1} AND HojoId IS NULL)", this.DateColumn, "@KishuDate");
            }

            /// <summary>
            /// Two forms. Date-class form: one range on DateClass, or on the From/To pair with
            /// Ukagai data. Date form: the date range and a JournalClass range tested separately.
            /// Example in the date-class form with start class N and end class M: balance only
            /// gives 1..N-1, occurrence only gives N..M, both give 1..M.
            /// </summary>
            protected virtual string GetWherePartOccur(int index, bool addParams)
            {
                if (base.Condition.IsDateClass)
                {
                    string parameterName = string.Format("{0}{1}", "@ZanClassFrom", index.ToString());
                    string str2 = string.Format("{0}{1}", "@ZanClassTo", index.ToString());
                    int num = this.GetDateClass(base.Condition.CalcDateFrom, base.Condition.JournalClassFrom);
                    int num2 = this.GetDateClass(base.Condition.CalcDateTo, base.Condition.JournalClassTo);
                    int num3 = base.CalculatesZenZan ? 1 : num;
                    int num4 = base.CalculatesOccur ? num2 : (num - 1);
                    if (addParams)
                    {
                        base.Params.Add(DatabaseFactory.CreateParameter(parameterName, num3));
                        base.Params.Add(DatabaseFactory.CreateParameter(str2, num4));
                    }
                    if (base.Condition.CalcUkagaiData == CalcUkagaiData.None)
                    {
                        return string.Format("({0} BETWEEN {1} AND {2})", this.DateClassColumn, parameterName, str2);
                    }
                    // Ukagai form: the row's whole class range must lie inside the bounds.
                    return string.Format("({0} <= {1}From AND {1}To <= {2})", parameterName, this.DateClassColumn, str2);
                }
                string str3 = string.Format("{0}{1}", "@OccurDateFrom", index.ToString());
                string str4 = string.Format("{0}{1}", "@OccurDateTo", index.ToString());
                string str5 = string.Format("{0}{1}", "@OccurClassFrom", index.ToString());
                string str6 = string.Format("{0}{1}", "@OccurClassTo", index.ToString());
                int num5 = base.CalculatesZenZan ? 1 : (int)base.Condition.CalcDateFrom;
                // Below the start in the date form means the value Tool.CalcDate returns for
                // CalcDateFrom and -1.
                int num6 = base.CalculatesOccur ? (int)base.Condition.CalcDateTo : Tool.CalcDate((int)base.Condition.CalcDateFrom, -1);
                if (addParams)
                {
                    base.Params.Add(DatabaseFactory.CreateParameter(str3, num5));
                    base.Params.Add(DatabaseFactory.CreateParameter(str4, num6));
                    base.Params.Add(DatabaseFactory.CreateParameter(str5, base.Condition.JournalClassFrom));
                    base.Params.Add(DatabaseFactory.CreateParameter(str6, base.Condition.JournalClassTo));
                }
                return string.Format("(({0} BETWEEN {1} AND {2}) AND (JournalClass BETWEEN {3} AND {4}))", new object[] { this.DateColumn, str3, str4, str5, str6 });
            }

            /// <summary>
            /// Applies the Mgr/Bu filter, then the Kmk filter with HojoId as the Hojo column name.
            /// </summary>
            protected void WherePartEtc(WhereQueryBuilder builder)
            {
                this.WhereMgrBuPart(builder);
                base.WhereKmkPart(builder, "HojoId");
            }

            /// <summary>
            /// With an attribute group set, keeps only rows whose TargetKmkId links to a
            /// KmkAttribute row with the group's ProductType and Pattern and a GroupType within a
            /// range derived from the group.
            /// </summary>
            protected virtual void JoinPart(StringBuilder query, bool addParams)
            {
                if (base.Condition.KmkAttributeGroup != null)
                {
                    WhereQueryBuilder builder = new WhereQueryBuilder();
                    long groupType = base.Condition.KmkAttributeGroup.GroupType;
                    long rankFilter = groupType & KmkAttributeGroupTool.GetRankFilter((int)base.Condition.KmkAttributeGroup.Rank, base.Condition.KmkAttributeGroup.Pattern);
                    // Upper bound: groupType with its rank bits removed, plus twice those bits,
                    // minus 1. Example: groupType 256 whose masked rank bits are 256 gives 0 + 512
                    // - 1 = 511, so GroupType 256 to 511 qualifies.
                    long num3 = (groupType - rankFilter) + (rankFilter << 1) - 1L;
                    builder.AppendRange<long>("GroupType", new BERangeCondition<long>(new long?(groupType), new long?(num3)));
                    builder.Append<short>("ProductType", new short?((short)base.Condition.KmkAttributeGroup.ProductType));
                    builder.Append<int>("Pattern", new int?(base.Condition.KmkAttributeGroup.Pattern));
                    query.Append("INNER JOIN (SELECT Id, KmkAttributeLinkNumber FROM Kmk) KmkTemp ON KmkTemp.Id = TargetKmkId ");
                    query.AppendFormat("INNER JOIN (SELECT LinkNumber FROM KmkAttribute {0}) KmkAttributeTemp ON LinkNumber = KmkAttributeLinkNumber ", builder.ToString());
                    if (addParams)
                    {
                        base.Params.AddRange(builder.Parameters);
                    }
                }
            }

            /// <summary>
            /// Has to list the same key columns as SelectPart.
            /// </summary>
            protected virtual void GroupPart(StringBuilder query)
            {
                query.Append("GROUP BY TargetKmkId, TargetHojoId, TargetShoId");
            }

            /// <summary>
            /// Past-year conditions use BEJournalTool's month class, all others its date class,
            /// matching the MonthClass of PastZan and the DateClass of DateZan.
            /// </summary>
            protected int GetDateClass(TORMETO.BaseFramework.IntDate date, TORMETO.Acc.BusinessEntity.JournalClass journalClass)
            {
                if (base.Condition.YearBefore != TORMETO.Acc.BusinessEntity.YearBefore.None)
                {
                    return TORMETO.Acc.BusinessEntity.BEJournalTool.GetMonthClass(date, journalClass);
                }
                return TORMETO.Acc.BusinessEntity.BEJournalTool.GetDateClass(date, journalClass);
            }

            /// <summary>
            /// Tax lines are added only when tax is excluded, the Kmk level is computed and no Hojo
            /// or Sho id filter is set; tax lines carry Hojo and Sho 0.
            /// </summary>
            protected bool IsRequiredTax()
            {
                if (base.Condition.IsInTax)
                {
                    return false;
                }
                if (!this.CalculatesKmk)
                {
                    return false;
                }
                if ((base.Condition.HojoIdList.Count > 0) || (base.Condition.ShoIdList.Count > 0))
                {
                    return false;
                }
                return true;
            }

            /// <summary>
            /// Entities one result row feeds: KishuZanCalcList receives KishuMoney, ZanCalcList
            /// receives ZanMoney and the Dr/Cr amounts. An entity may sit in both lists.
            /// </summary>
            protected class TargetZanCalc
            {
                public List<TORMETO.Acc.BusinessEntity.BEZanCalc> KishuZanCalcList { get; private set; }

                public List<TORMETO.Acc.BusinessEntity.BEZanCalc> ZanCalcList { get; private set; }

                public TargetZanCalc()
                {
                    this.KishuZanCalcList = new List<TORMETO.Acc.BusinessEntity.BEZanCalc>();
                    this.ZanCalcList = new List<TORMETO.Acc.BusinessEntity.BEZanCalc>();
                }

                public override string ToString()
                {
                    return string.Format("KishuZanCalcList.Count = {0}, ZanCalcList.Count = {1}", this.KishuZanCalcList.Count, this.ZanCalcList.Count);
                }
            }
        }
    }
}
