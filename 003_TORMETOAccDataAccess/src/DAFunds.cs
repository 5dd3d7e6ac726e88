/*
 * Builds and runs the SQL behind the cash-flow statement, the monthly cash-flow report and the
 * monthly financing report, and maps the rows into BEFundsCalcJournal lists. Each public Select
 * method assembles one SQL string in a StringBuilder from static fragment builders, adds WHERE
 * conditions through WhereQueryBuilder, and hands the text and the collected parameters to a
 * reader method. The reader reads columns by position, so each SELECT fragment and its reader must
 * list columns in the same order. When a group condition expands to more than MaxBuCount company
 * IDs, the cash-flow paths instead query with no company filter, adding BuId to each row. They
 * then drop rows outside the group and sum the rest in memory.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Text;

using TORMETO.Acc.BusinessEntity;
using TORMETO.BaseFramework;
using TORMETO.BaseFramework.DB;

namespace TORMETO.Acc.DataAccess
{
    /// <summary>
    /// 資金概算書クラス
    /// </summary>
    [ExceptionContext("帳票", "DAREP", ServerLayerType.DataAccess)]
    [LoggingContext]
    [SessionContext(SessionMode.FullAuto)]
    internal class DAFunds : ContextBoundObject
    {
        /// <summary>
        /// 集計仕訳毎の最大集計数
        /// </summary>
        protected const int MaxBuCount = 2000;

        /// <summary>
        /// 集計仕訳毎の抽出を行う会社数を超えているか
        /// </summary>
        /// <param name="beCondition">集計条件</param>
        /// <returns>超える:true、超えない:false</returns>
        protected virtual bool IsBuIdOver(BEAccCondition beCondition)
        {
            // Returns true only when every link in the chain is non-null, the condition is a
            // group, and the expanded ID list holds more than MaxBuCount entries. For example,
            // 2000 IDs gives false and 2001 gives true; a null condition or a non-group condition
            // always gives false.
            if (beCondition != null && beCondition.BuCondition != null && beCondition.BuCondition.IsGroup && beCondition.BuCondition.BuGroup != null
                    && beCondition.BuCondition.BuGroup.ExpandIdList.Count > MaxBuCount)
            {
                return true;
            }
            return false;
        }
        #region キャッシュフロー計算書

        /// <summary>
        /// 資金概算書・キャッシュフロー計算書情報を取得する。
        /// </summary>
        /// <param name="condition">集計条件クラス</param>
        /// <returns>キャッシュフロー計算書の情報</returns>
        [MethodException(ExceptionVerbType.Execute)]
        [TransactionSupport(TransactionMode.Required)]
        public virtual List<BEFundsCalcJournal> SelectCashFlowStatement(BEAccCondition condition)
        {
            // Large company groups take the in-memory filtering path, which avoids putting
            // thousands of IDs into the WHERE clause.
            if (IsBuIdOver(condition))
            {
                return SelectCashFlowStatementCoreBuIdOver(condition);
            }

            // everyBuId is false here, so neither the SELECT nor the GROUP BY contains BuId and
            // the rows come back already summed over companies.
            return SelectCashFlowStatementCore(condition,false);
        }

        /// <summary>
        /// 資金概算書・キャッシュフロー計算書情報を取得する。
        /// </summary>
        /// <param name="condition">集計条件クラス</param>
        /// <param name="everyBuId">集計仕訳毎に会社IDを追加したい場合はtrue</param>
        /// <returns>キャッシュフロー計算書の情報</returns>
        protected virtual List<BEFundsCalcJournal> SelectCashFlowStatementCore(BEAccCondition condition, bool everyBuId)
        {
            // All fragments and both WHERE clauses are appended to this one buffer in SQL order,
            // so the order of the Append calls below is the order of the final statement.
            StringBuilder buf = new StringBuilder();
            // This builder writes the WHERE clause of the first inner SELECT directly into buf at
            // its current end, which must come right after the first-half FROM JournalData
            // fragment.
            WhereQueryBuilder whereQuery = new WhereQueryBuilder(buf);

            // キャッシュフロー計算書（概算書）で使用するクエリの作成
            // FirstQuery : SELECT から  FROM (SELECT まで
            // SELECTするカラムの定義を行う
            buf.Append(FirstQueryForStatement(everyBuId));
            // 第一条件記述
            buf.Append(CreateTempJdTableFirstHalf(condition.OtherCondition.IsInTax, string.Empty, everyBuId));
            // 第一条件追加
            if (condition != null)
            {
                // The same conditions are added again below for the second SELECT, so both halves
                // of the UNION ALL read the same journal rows.
                AppendWherePhraseForStatement(whereQuery, condition);
            }
            // 第二条件記述
            if (!condition.OtherCondition.IsInTax)
            {
                // Only the tax-excluded query adds a second SELECT. It turns each row's TaxMoney
                // into its own fund amount under the tax KmkId, while the tax-included query
                // already folds TaxMoney into each row.
                buf.Append(CreateTempJdTableOutTaxLatterHalf(string.Empty, everyBuId));
            }
            // 第二条件追加
            whereQuery = new WhereQueryBuilder(buf);
            // 第二条件のwhere追加
            if (condition != null)
            {
                // This is a second builder on the same buf, and only its Parameters are passed to
                // ReadBEFundsCalcJournal. The statement query always yields one interval, so the
                // reader is called with interval 1, meaning three decimal columns per row.
                AppendWherePhraseForStatement(whereQuery, condition);
            }
            // 第三条件
            // WHERE KmkId = Id ) CFBASE GROUP BY KmkId, HojoId, DrCrMode ORDER BY KmkId, HojoId, DrCrMode
            buf.Append(LastQueryStatement(everyBuId ));
            // FirstQueryから第三条件までを実行
            return ReadBEFundsCalcJournal(buf.ToString(), whereQuery, 1, everyBuId);
        }

        /// <summary>
        /// 概算書情報を取得する。
        /// </summary>
        /// <param name="condition">集計条件クラス</param>
        /// <returns>キャッシュフロー計算書の情報</returns>
        protected virtual List<BEFundsCalcJournal> SelectCashFlowStatementCoreBuIdOver(BEAccCondition condition)
        {
            // 仕訳毎に条件から会社情報を絞りこむ
            // 取得したデータに対し、上書き集計処理を行う

            // パフォーマンス上、会社IDごとにSELECTするのではなく、会社情報を絞り込む必要がない状態で取得する
            BuCondition backupBuCond = condition.BuCondition.Clone();
            // The dictionary serves as a fast membership set of the group's company IDs.
            // ToDictionary throws if ExpandIdList holds the same ID twice.
            Dictionary<int, int> dicBuIdList = backupBuCond.BuGroup.ExpandIdList.ToDictionary(item => item);

            // Swapping in a new BuCondition for the duration of the query keeps AppendCondition
            // from writing the long group ID list into the SQL. The clone taken above holds the
            // original.
            condition.BuCondition = new BuCondition();

            // With everyBuId true, each row is one KmkId, HojoId, DrCrMode and BuId combination,
            // and CreateFromReaderTarget fills BuId.
            List<BEFundsCalcJournal> source = this.SelectCashFlowStatementCore(condition, true);

            // The caller's condition gets its original company selection back before the rows are
            // merged.
            condition.BuCondition = backupBuCond;
            // Rows are merged on KmkId, HojoId and DrCrMode only, which reproduces the grouping of
            // the non-BuId query.
            Dictionary<UniqueKeyKmkIdHojoIdDrCrMode, BEFundsCalcJournal> dicResult = new Dictionary<UniqueKeyKmkIdHojoIdDrCrMode, BEFundsCalcJournal>();
            source.ForEach(item =>
                {
                                // Rows for companies outside the saved group are skipped, so the
                                // totals match a query filtered by the group.
                                if (!dicBuIdList.ContainsKey(item.BuId))
                                {
                                    // 会社絞込有りの抽出と同じ結果になるように
                                    return;
                                }

                                // BuId is left out of the key, so rows for different companies of
                                // the group fall on the same key.
                                UniqueKeyKmkIdHojoIdDrCrMode dicKey = new UniqueKeyKmkIdHojoIdDrCrMode() { DrCrMode = item.DrCrMode, KmkId = item.KmkId, HojoId = item.HojoId };

                                BEFundsCalcJournal currntItem = null;
                                // The first row seen for a key is stored as-is and later rows are
                                // added into it, which changes that source object. For example,
                                // rows for BuId 5 and 7 with FundTransactionValueList [100] and
                                // [50] end as one entry holding [150], still carrying BuId 5.
                                if (dicResult.TryGetValue(dicKey, out currntItem))
                                {
                                    this.AddFundsCalcJournal(currntItem, item, 1);
                                }
                                else
                                {
                                    dicResult.Add(dicKey, item);
                                }
                });
            // Each entry is one summed row; BuId on it is that of the first row stored for the
            // key.
            return dicResult.Values.ToList();
        }
        #endregion

        /// <summary>
        /// 資金概計算書・キャッシュフロー計算書の　FirstQueryを指定した会社IDで作成。
        /// </summary>
        /// <param name="addBuId">会社IDを加える場合はtrue</param>
        /// <returns>FirstQueryの文字列</returns>
        private static string FirstQueryForStatement(bool addBuId)
        {
            // Opens the outer SELECT, which sums per group, and the CFBASE subquery.
            // FundTransactionValue is passed through for every row. PLTransactionValue and
            // NetIncome are kept only when the joined Kmk row's KmkAttributeLinkNumber lies in
            // 20000000 to 39999999 inclusive, and are 0 otherwise. With addBuId, BuId is added in
            // both SELECT lists so it survives to the GROUP BY built in LastQueryStatement.
            return "SELECT DrCrMode, KmkId, HojoId, "
                + (addBuId ? "BuId, " : string.Empty)
                + "SUM(FundTransactionValue) AS SumFundTransactionValue, "
                + "SUM(PLTransactionValue) AS SumPLTransactionValue, SUM(NetIncome) AS SumNetIncome FROM "
                + "(SELECT TEMPJD.DrCrMode, KmkId, HojoId, "
                + (addBuId ? "BuId, " : string.Empty)
                + "FundTransactionValue, "
                + "CASE WHEN KMK.KmkAttributeLinkNumber BETWEEN 20000000 AND 39999999 "
                + "THEN PLTransactionValue ELSE 0 END AS PLTransactionValue, "
                + "CASE WHEN KMK.KmkAttributeLinkNumber BETWEEN 20000000 AND 39999999 "
                + "THEN NetIncome ELSE 0 END AS NetIncome ";
        }

		/// <summary>
        /// 会社IDを指定して、資金概算書・キャッシュフロー計算書の WHERE 句を追加する。
		/// </summary>
		/// <param name="whereQuery">WhereQueryBuilder</param>
		/// <param name="condition">添付集計条件</param>
        private static void AppendWherePhraseForStatement(WhereQueryBuilder whereQuery, BEAccCondition condition)
		{
			// 集計条件
			AppendCondition(whereQuery, condition);

			// 管理区分
			List<short> manageClassFlags = DAReport.GetManageClassFlags(ManageClassTypeFlags.FundsReport);
			// Only the first flag returned for the funds report is used, as a single equality
			// condition; an empty flag list would make the index throw.
			whereQuery.Append<short>("ManageClass", manageClassFlags[0]);

			// 開始日・終了日--start
			int dateClassFrom = BEJournalTool.GetDateClass(condition.CalcDateFrom, condition.JournalClassFrom);
			// From and to are each combined with their journal class into one DateClass value by
			// GetDateClass.
			int dateClassTo = BEJournalTool.GetDateClass(condition.CalcDateTo, condition.JournalClassTo);

			// Both ends are inclusive, so journal rows whose DateClass equals either bound are
			// counted.
			whereQuery.AppendRange("DateClass", new BERangeCondition<int>(dateClassFrom, true, dateClassTo, true));
			// 開始日・終了日--end
		}

        /// <summary>
        /// 第一条件記述クエリを作成
        /// </summary>
        /// <param name="isInTax">税込み、税抜きの判断（税込み：true、税抜き：false）</param>
        /// <param name="addQuery">第一条件記述クエリに追加するクエリ（引数無しの場合はstring.Emptyに）</param>
        /// <param name="addBuId">会社IDを加える場合はtrue</param>
        /// <returns>第一条件記述</returns>
        private static string CreateTempJdTableFirstHalf(bool isInTax, string addQuery, bool addBuId)
        {
            // The tax flag picks how Money and TaxMoney are combined into the three amount columns
            // of each journal row.
            return isInTax ?
                CreateTempJdTableInTaxFirstHalf(addQuery, addBuId) //税込み仕訳の処理
                : CreateTempJdTableOutTaxFirstHalf(addQuery, addBuId); //税抜き仕訳の処理
        }

        /// <summary>
        /// 第一条件記述クエリを作成（税抜）
        /// </summary>
        /// <param name="addQuery">第一条件記述クエリに追加するクエリ（引数無しの場合はstring.Emptyに）</param>
        /// <param name="addBuId">会社IDを加える場合はtrue</param>
        /// <returns>第一条件記述（税抜き）</returns>
        private static string CreateTempJdTableOutTaxFirstHalf(string addQuery, bool addBuId)
        {
            // Tax-excluded rows: with Money 1000 and TaxMoney 80, CfFundTradeMode 1 gives
            // FundTransactionValue 1000, and any other mode gives -80. PLTransactionValue is 1000
            // only under CfPLTradeMode 1, and NetIncome is always 1000. addQuery is placed before
            // DrCrMode, so it must end with a comma when not empty.
            return "FROM "
                + "(SELECT " + addQuery + " DrCrMode, KmkId, HojoId, "
                + (addBuId ? "BuId, " : string.Empty)
                + "CASE WHEN CfFundTradeMode = 1 THEN Money ELSE -TaxMoney END AS FundTransactionValue, "
                + "CASE WHEN CfPLTradeMode = 1 THEN Money ELSE 0 END AS PLTransactionValue, "
                + "Money AS NetIncome "
                + "FROM JournalData ";
        }

        /// <summary>
        /// 第一条件記述クエリを作成（税込）
        /// </summary>
        /// <param name="addQuery">第一条件記述クエリに追加するクエリ（引数無しの場合はstring.Emptyに）</param>
        /// <param name="addBuId">会社IDを加える場合はtrue</param>
        /// <returns>第一条件記述（税込み）</returns>
        private static string CreateTempJdTableInTaxFirstHalf(string addQuery, bool addBuId)
        {
            // Tax-included rows: with Money 1000 and TaxMoney 80, the fund and PL values are 1080
            // when their mode is 1 and 0 otherwise, and NetIncome is always 1080. No second UNION
            // ALL half follows this fragment.
            return "FROM "
                + "(SELECT " + addQuery + " DrCrMode, KmkId, HojoId, "
                + (addBuId ? "BuId, " : string.Empty)
                + "CASE WHEN CfFundTradeMode = 1 THEN Money + TaxMoney ELSE 0 END AS FundTransactionValue, "
                + "CASE WHEN CfPLTradeMode = 1 THEN Money + TaxMoney ELSE 0 END AS PLTransactionValue, "
                + "Money + TaxMoney AS NetIncome "
                + "FROM JournalData ";
        }

        /// <summary>
        /// 第三条件記述クエリを作成
        /// </summary>
        /// <param name="addBuId">会社IDを加える場合はtrue</param>
        /// <returns>第三条件記述</returns>
        private static string LastQueryStatement(bool addBuId)
        {
            // Closes the TEMPJD rows, joins them to Kmk on KmkId = Id to get
            // KmkAttributeLinkNumber, and groups the CFBASE rows. With addBuId, BuId is appended
            // to both GROUP BY and ORDER BY, giving the column order DrCrMode, KmkId, HojoId, BuId
            // and then the sums, which CreateFromReaderTarget expects.
            return ") TEMPJD, " +
                    "(SELECT Id, KmkAttributeLinkNumber FROM Kmk )KMK " +
                    "WHERE KmkId = Id ) CFBASE GROUP BY KmkId, HojoId, DrCrMode " + (addBuId ? ",BuId " : string.Empty) + "ORDER BY KmkId, HojoId, DrCrMode " + (addBuId ? ",BuId " : string.Empty);
        }

        /// <summary>
        /// 遷移キャッシュフロー計算書の情報を取得する。
        /// </summary>
        /// <param name="condition">集計条件クラス</param>
        /// <param name="startDate">年度開始日</param>
        /// <returns>キャッシュフロー計算書の情報</returns>
        [MethodException(ExceptionVerbType.Execute)]
        [TransactionSupport(TransactionMode.Required)]
        public virtual List<BEFundsCalcJournal> SelectCashFlowMonthly(BEAccCondition condition, IntDate startDate)
        {
            // Same dispatch as the statement: more than MaxBuCount group IDs sends the call to the
            // BuId-per-row path.
            if (IsBuIdOver(condition))
            {
                return SelectCashFlowMonthlyCoreBuIdOver(condition, startDate);
            }

            // Without BuId, each returned row already sums all selected companies per KmkId,
            // HojoId and DrCrMode.
            return this.SelectCashFlowMonthlyCore(condition, startDate, false);
        }

        /// <summary>
        /// 遷移キャッシュフロー計算書の情報を取得する。
        /// </summary>
        /// <param name="condition">集計条件クラス</param>
        /// <param name="startDate">年度開始日</param>
        /// <param name="everyBuId">集計仕訳毎に会社IDを追加したい場合はtrue</param>
        /// <returns>資金概算書の情報</returns>
        protected virtual List<BEFundsCalcJournal> SelectCashFlowMonthlyCore(BEAccCondition condition, IntDate startDate, bool everyBuId)
        {
            // The monthly query has one more level than the statement. The innermost SELECT reads
            // JournalData with Date taken as DateClass / 100, and AGGREGATEJD sums per Date.
            // TEMPJD joins Kmk and spreads each amount into per-interval columns, and the outer
            // SELECT sums those columns per key.
            StringBuilder buf = new StringBuilder();
            WhereQueryBuilder whereQuery = new WhereQueryBuilder(buf);

            //「SELECT」(遷移キャッシュフロー計算書)
            buf.Append(SelectMonthlyQuery(condition.IntervalList.Count, everyBuId));
            //「FROM (SELECT」(遷移キャッシュフロー計算書)
            buf.Append(FromMonthlyQuery(condition.IntervalList, startDate, condition.CalcType, everyBuId));
            //「DrCrMode, KmkId, HojoId,」と同等であるが、こちら側には集計仕訳毎の列名が必要
            buf.Append(CreateTempJdTableFirstHalfMonthly(condition.OtherCondition.IsInTax, "DateClass / 100 AS Date, ", everyBuId));

            // 第一条件追加
            if (condition != null)
            {
                // Company and state filter first, then the manage-class and date conditions for
                // the monthly report.
                AppendCondition(whereQuery, condition);
                // FromMonthlyQuery, appended above, may already have overwritten
                // IntervalList[0].DateFrom with startDate when CalcType is Occur.
                AppendWherePhraseForMonthly(whereQuery, condition, startDate);
            }

            // 第二条件記述
            if (!condition.OtherCondition.IsInTax)
            {
                // "DateClass / 100 AS Date, " is passed in so that the UNION ALL half yields the
                // same Date column as the first half.
                buf.Append(CreateTempJdTableOutTaxLatterHalf("DateClass / 100 AS Date, ", everyBuId));
            }

            // 第二条件追加
            whereQuery = new WhereQueryBuilder(buf);
            // 第二条件のwhere追加
            if (condition != null)
            {
                // The second half gets the same conditions from a new builder, whose Parameters
                // are the ones handed to the reader. IntervalList.Count then sets how many triples
                // of decimal columns the reader takes per row.
                AppendCondition(whereQuery, condition);
                AppendWherePhraseForMonthly(whereQuery, condition, startDate);
            }
            // 「) TEMPJD, (SELECT Id, KmkAttributeLinkNumber FROM Kmk )KMK
            // WHERE KmkId = Id ) CFBASE GROUP BY KmkId, HojoId, DrCrMode
            // ORDER BY KmkId, HojoId, DrCrMode」(遷移キャッシュフロー計算書)
            buf.Append(LastMonthlyQuery(everyBuId));

            // FirstQueryから第三条件までを実行
            return ReadBEFundsCalcJournal(buf.ToString(), whereQuery, condition.IntervalList.Count, everyBuId);
        }

        /// <summary>
        /// 遷移キャッシュフロー計算書の情報を取得する。
        /// </summary>
        /// <param name="condition">集計条件クラス</param>
        /// <param name="startDate">年度開始日</param>
        /// <returns>キャッシュフロー計算書の情報</returns>
        protected virtual List<BEFundsCalcJournal> SelectCashFlowMonthlyCoreBuIdOver(BEAccCondition condition, IntDate startDate)
        {
            // 仕訳毎に条件から会社情報を絞りこむ
            // 取得したデータに対し、上書き集計処理を行う

            // パフォーマンス上、会社IDごとにSELECTするのではなく、会社情報を絞り込む必要がない状態で取得する
            BuCondition backupBuCond = condition.BuCondition.Clone();

            // Read once here, the interval count sets how many list entries AddFundsCalcJournal
            // sums for each merged row.
            int intervalCount = condition.IntervalList.Count;
            // Same membership set as the statement path; duplicate IDs in the group would make
            // ToDictionary throw.
            Dictionary<int, int> dicBuIdList = backupBuCond.BuGroup.ExpandIdList.ToDictionary(item => item);

            // The query below runs with a new BuCondition in place, so no BuId list enters its
            // WHERE clause.
            condition.BuCondition = new BuCondition();

            // everyBuId true adds BuId to every SELECT and GROUP BY level, so rows come back per
            // company.
            List<BEFundsCalcJournal> source = this.SelectCashFlowMonthlyCore(condition, startDate, true);

            // The original company selection is put back on the caller's condition before merging.
            condition.BuCondition = backupBuCond;
            Dictionary<UniqueKeyKmkIdHojoIdDrCrMode, BEFundsCalcJournal> dicResult = new Dictionary<UniqueKeyKmkIdHojoIdDrCrMode, BEFundsCalcJournal>();
            source.ForEach(item =>
            {
                // Companies outside the saved group are dropped, matching what a group-filtered
                // query would return.
                if (!dicBuIdList.ContainsKey(item.BuId))
                {
                    // 会社絞込有りの抽出と同じ結果になるように
                    return;
                }

                // The key leaves out BuId, so every company's row for the same KmkId, HojoId and
                // DrCrMode merges into one.
                UniqueKeyKmkIdHojoIdDrCrMode dicKey = new UniqueKeyKmkIdHojoIdDrCrMode() { DrCrMode = item.DrCrMode, KmkId = item.KmkId, HojoId = item.HojoId };

                BEFundsCalcJournal currntItem = null;
                if (dicResult.TryGetValue(dicKey, out currntItem))
                {
                    // Adds all intervalCount entries of each of the three lists into the first row
                    // stored for this key.
                    this.AddFundsCalcJournal(currntItem, item, intervalCount);
                }
                else
                {
                    // The first row for a key becomes the running total, so later additions change
                    // that object from source.
                    dicResult.Add(dicKey, item);
                }
            });

            // One row per key, holding per-interval totals over the group's companies.
            return dicResult.Values.ToList();
        }

        /// <summary>
        /// 値の加算を行います。
        /// </summary>
        /// <param name="entity1">数値元のデータ</param>
        /// <param name="entity2">書き込みするデータ</param>
        /// <param name="intervalCount">遷移対象件数</param>
        private void AddFundsCalcJournal(BEFundsCalcJournal entity1, BEFundsCalcJournal entity2, int intervalCount)
        {
            // entity1 is changed in place. Both entities must hold at least intervalCount entries
            // in all three lists, which CreateFromReaderTarget ensures by adding one entry per
            // interval to each list. For example, intervalCount 2 with [10, 20] and [1, 2] leaves
            // entity1 with [11, 22].
            for (int index = 0; index < intervalCount; index++)
            {
                entity1.FundTransactionValueList[index] += entity2.FundTransactionValueList[index];
                entity1.PLTransactionValueList[index] += entity2.PLTransactionValueList[index];
                entity1.NetIncomeList[index] += entity2.NetIncomeList[index];
            }
        }

        /// <summary>
        /// 遷移キャッシュフロー計算書の「SELECT」を作成。
        /// </summary>
        /// <param name="interval">集計区分数（２部・３部・４部）</param>
        /// <param name="addBuId">会社IDを加える場合はtrue</param>
        /// <returns>「SELECT」</returns>
        private static string SelectMonthlyQuery(int interval, bool addBuId)
        {
            //(遷移キャッシュフロー計算書)
            StringBuilder cashFlowMonthlySelectQuery = new StringBuilder();
            // DrCrMode, KmkId, HojoId and the optional BuId come first, matching the order
            // CreateFromReaderTarget reads them.
            cashFlowMonthlySelectQuery.Append("SELECT DrCrMode, KmkId, HojoId, " + (addBuId ? "BuId, " : string.Empty));
            // Index runs from 1, so the column names end in 1..interval, matching the per-interval
            // columns made by FromMonthlyQuery.
            for (int index = 1; index <= interval; index++)
            {
                // 資金概算書情報変更
                cashFlowMonthlySelectQuery.AppendFormat("SUM(FundTransactionValue{0}) AS FundTransactionValue{0}, SUM(PLTransactionValue{0}) AS PLTransactionValue{0}, SUM(NetIncome{0}) AS NetIncome{0}, ", index);
            }
            // Deletes the comma of the last ", " and leaves a space before the FROM that follows.
            // With interval 2 the text ends "... SUM(NetIncome2) AS NetIncome2 ".
            cashFlowMonthlySelectQuery.Remove(cashFlowMonthlySelectQuery.Length - 2, 1);
            return cashFlowMonthlySelectQuery.ToString();
        }
        /// <summary>
        /// 遷移キャッシュフロー計算書の「FROM」を作成。
        /// </summary>
        /// <param name="IntervalList">遷移情報一覧</param>
        /// <param name="startDate">年度開始日</param>
        /// <param name="calcType">集計方法</param>
        /// <param name="addBuId">会社IDを加える場合はtrue</param>
        /// <returns>「FROM (SELECT」</returns>
        private static string FromMonthlyQuery(List<PeriodDate> IntervalList, IntDate startDate, CalcType calcType, bool addBuId)
        {
            //(遷移キャッシュフロー計算書)
            StringBuilder cashFlowMonthlyFromQuery = new StringBuilder();
            // TEMPJD.DrCrMode is qualified because the joined Kmk subquery also appears in this
            // FROM.
            cashFlowMonthlyFromQuery.Append("FROM (SELECT TEMPJD.DrCrMode, KmkId, HojoId, " + (addBuId ? "BuId, " : string.Empty));
            // In Occur mode the first interval is widened to begin at the fiscal start date. This
            // writes into the caller's IntervalList, and AppendWherePhraseForMonthly later reads
            // that same list. An empty list makes the index throw.
            if (calcType == CalcType.Occur)
            {
                IntervalList[0].DateFrom = startDate;
            }
            // Each interval n adds three columns. FundTransactionValueN keeps the amount when Date
            // falls in the interval. PLTransactionValueN and NetIncomeN also require
            // KmkAttributeLinkNumber in 20000000 to 39999999, and all three are 0 otherwise. The
            // bounds are the IntDate values cast to int and written into the SQL as literals, not
            // as parameters.
            for (int index = 1; index <= IntervalList.Count; index++)
            {
                cashFlowMonthlyFromQuery.AppendFormat("CASE WHEN Date BETWEEN {1} AND {2} " +
                    "THEN FundTransactionValue ELSE 0 END AS FundTransactionValue{0}, " +
                    "CASE WHEN KMK.KmkAttributeLinkNumber BETWEEN {3} AND {4} AND " +
                    "Date BETWEEN {1} AND {2} " +
                    "THEN PLTransactionValue ELSE 0 END AS PLTransactionValue{0}, " +
                    "CASE WHEN KMK.KmkAttributeLinkNumber BETWEEN {3} AND {4} AND " +
                    "Date BETWEEN {1} AND {2} " +
                    "THEN NetIncome ELSE 0 END AS NetIncome{0}, ",
                    index, (int)IntervalList[index - 1].DateFrom, (int)IntervalList[index - 1].DateTo, 20000000, 39999999);
            }

            // Drops the final comma so the next fragment, which starts with FROM, follows a space.
            cashFlowMonthlyFromQuery.Remove(cashFlowMonthlyFromQuery.Length - 2, 1);

            return cashFlowMonthlyFromQuery.ToString();
        }

        /// <summary>
        /// 遷移キャッシュフロー計算書の「第一条件記述」を作成。
        /// </summary>
        /// <param name="isInTax">税込み、税抜きの判断（税込み：true、税抜き：false）</param>
        /// <param name="addQuery">第一条件記述クエリに追加するクエリ（引数無しの場合はstring.Emptyに）</param>
        /// <param name="addBuId">会社IDを加える場合はtrue</param>
        /// <returns>「第一条件記述」</returns>
        private static string CreateTempJdTableFirstHalfMonthly(bool isInTax, string addQuery, bool addBuId)
        {
            // Both variants wrap the JournalData SELECT in AGGREGATEJD, which sums the three
            // amounts per Date, DrCrMode, KmkId, HojoId and BuId when it is added. The amount
            // formulas match the statement's tax-included and tax-excluded forms. LastMonthlyQuery
            // must be appended later to close AGGREGATEJD with its GROUP BY, then TEMPJD with the
            // Kmk join, then CFBASE with the final GROUP BY and ORDER BY.
            return
                isInTax ?
                    CreateTempJdTableInTaxFirstHalfMonthly(addQuery, addBuId) //税込み仕訳の処理
                    : CreateTempJdTableOutTaxFirstHalfMonthly(addQuery, addBuId); //税抜き仕訳の処理
        }

        /// <summary>
        /// 遷移キャッシュフロー計算書の「第一条件記述」を作成。
        /// </summary>
        /// <param name="addQuery">第一条件記述クエリに追加するクエリ</param>
        /// <param name="addBuId">会社IDを加える場合はtrue</param>
        /// <returns>FROM (SELECT Date 〜</returns>
        private static string CreateTempJdTableOutTaxFirstHalfMonthly(string addQuery, bool addBuId)
        {
            //(資金概算書)・(遷移キャッシュフロー計算書)
            return
                "FROM (SELECT Date " +
                ",DrCrMode " +
                ",KmkId " +
                ",HojoId " + (addBuId ? ", BuId " : string.Empty) +
                ",SUM( FundTransactionValue ) AS FundTransactionValue " +
                ",SUM( PLTransactionValue ) AS PLTransactionValue " +
                ",SUM( NetIncome ) AS NetIncome " +
                "FROM (SELECT " + addQuery + " DrCrMode, KmkId, HojoId, " + (addBuId ? " BuId, " : string.Empty) +
                "CASE WHEN CfFundTradeMode = 1 THEN Money ELSE -TaxMoney END AS FundTransactionValue, " +
                "CASE WHEN CfPLTradeMode = 1 THEN Money ELSE 0 END AS PLTransactionValue, " +
                "Money AS NetIncome " +
                "FROM JournalData ";
        }

        /// <summary>
        /// 遷移キャッシュフロー計算書の「第一条件記述」を作成。
        /// </summary>
        /// <param name="addQuery">第一条件記述クエリに追加するクエリ</param>
        /// <param name="addBuId">会社IDを加える場合はtrue</param>
        /// <returns>FROM (SELECT Date 〜</returns>
        private static string CreateTempJdTableInTaxFirstHalfMonthly(string addQuery, bool addBuId)
        {
            //(資金概算書)・(遷移キャッシュフロー計算書)
            return
                "FROM (SELECT Date " +
                ",DrCrMode " +
                ",KmkId " +
                ",HojoId " + (addBuId ? ", BuId " : string.Empty) +
                ",SUM( FundTransactionValue ) AS FundTransactionValue " +
                ",SUM( PLTransactionValue ) AS PLTransactionValue " +
                ",SUM( NetIncome ) AS NetIncome " +
                "FROM (SELECT " + addQuery + " DrCrMode, KmkId, HojoId, " + (addBuId ? " BuId, " : string.Empty) +
                "CASE WHEN CfFundTradeMode = 1 THEN Money + TaxMoney ELSE 0 END AS FundTransactionValue, " +
                "CASE WHEN CfPLTradeMode = 1 THEN Money + TaxMoney ELSE 0 END AS PLTransactionValue, " +
                "Money + TaxMoney AS NetIncome " +
                "FROM JournalData ";
        }

        /// <summary>
        /// 遷移キャッシュフロー計算書の「第三条件記述」を作成。
        /// </summary>
        /// <param name="addBuId">会社IDを加える場合はtrue</param>
        /// <returns>「) TEMPJD, 〜」</returns>
        private static string LastMonthlyQuery(bool addBuId)
        {
            //(遷移キャッシュフロー計算書)
            return ") AS AGGREGATEJD " +
                "GROUP BY Date " +
                ",DrCrMode " +
                ",KmkId " +
                ",HojoId " + (addBuId ? ", BuId " : string.Empty) + ") TEMPJD, " +
                "(SELECT Id, KmkAttributeLinkNumber FROM Kmk )KMK " +
                "WHERE KmkId = Id ) CFBASE GROUP BY KmkId, HojoId, DrCrMode " + (addBuId ? ", BuId " : string.Empty) +
                "ORDER BY KmkId, HojoId, DrCrMode " + (addBuId ? ", BuId " : string.Empty);
        }

        #region 財務情報

        /// <summary>
        /// 遷移財務情報の情報を取得する。
        /// </summary>
        /// <param name="condition">集計条件クラス</param>
        /// <param name="startDate">年度開始日</param>
        /// <returns>キャッシュフロー計算書の情報</returns>
        [MethodException(ExceptionVerbType.Execute)]
        [TransactionSupport(TransactionMode.Required)]
        public virtual List<BEFundsCalcJournal> SelectFinancingMonthly(BEAccCondition condition, IntDate startDate)
        {
            // The financing report reads only DrCrMode, KmkId and one fund amount per interval. It
            // has no HojoId, no BuId and no Kmk join.
            StringBuilder buf = new StringBuilder();
            WhereQueryBuilder whereQuery = new WhereQueryBuilder(buf);

            // 「SELECT DrCrMode, KmkId,
            // SUM(CASE WHEN Date BETWEEN 20070401 AND 20070630 THEN FundTransactionValue ELSE 0 END) AS FundTransactionValue1,」
            //  〜遷移日付分ループ〜
            // FROM (」(遷移財務情報)
            buf.Append(SelectFromFnMonthlyQuery(condition.IntervalList, startDate, condition.CalcType));

            // 第一条件記述
            buf.Append(CreateFnTempJdTableFirstHalf(condition.OtherCondition.IsInTax, "DateClass / 100 AS Date, "));

            // 第一条件追加
            if (condition != null)
            {
                // Only the state and the monthly conditions are added here; AppendCondition is not
                // called, so no company filter is placed on this query.
                whereQuery.Append<JournalState>("State", JournalState.Registered);
                // These are the same manage-class and date conditions used by the monthly
                // cash-flow query, including the Occur-mode range that starts at startDate.
                AppendWherePhraseForMonthly(whereQuery, condition, startDate);
            }

            // 第二条件記述
            if (!condition.OtherCondition.IsInTax)
            {
                // Unlike the cash-flow queries, the second builder is created only when the UNION
                // ALL half exists. In the tax-included case the first builder's Parameters go to
                // the reader.
                buf.Append(CreateFnTempJdTableOutTaxLatterHalf("DateClass / 100 AS Date, "));
                // 第二条件追加
                whereQuery = new WhereQueryBuilder(buf);
                // 第二条件のwhere追加
                if (condition != null)
                {
                    // Repeats the same conditions for the tax rows, so both halves cover the same
                    // journal rows.
                    whereQuery.Append<JournalState>("State", JournalState.Registered);
                    AppendWherePhraseForMonthly(whereQuery, condition, startDate);
                }
            }
            // ) TEMPJD
            // WHERE KmkId <>0
            // GROUP BY KmkId, DrCrMode
            // ORDER BY KmkId, DrCrMode
            buf.Append(LastFnQuery());

            // FirstQueryから第三条件までを実行
            return ReadFnBEFundsCalcJournal(buf.ToString(), whereQuery, condition.IntervalList.Count);
        }

        /// <summary>
        /// 遷移財務情報計算書の「「SELECT」」を作成。
        /// </summary>
        /// <param name="IntervalList">遷移情報一覧</param>
        /// <param name="startDate">年度開始日</param>
        /// <param name="calcType">集計方法</param>
        /// <returns>「SELECT」</returns>
        private static string SelectFromFnMonthlyQuery(List<PeriodDate> IntervalList, IntDate startDate, CalcType calcType)
        {
            //(遷移財務情報)
            StringBuilder fnMonthlySelectQuery = new StringBuilder();
            // DrCrMode then KmkId, the order CreateFnFromReaderTarget reads them in.
            fnMonthlySelectQuery.Append("SELECT DrCrMode, KmkId, ");
            // As in FromMonthlyQuery, Occur mode overwrites the caller's first interval start with
            // startDate.
            if (calcType == CalcType.Occur)
            {
                IntervalList[0].DateFrom = startDate;
            }

            // Each interval n becomes one SUM(CASE ...) column named FundTransactionValueN, summed
            // directly in this SELECT with no middle grouping level. Only dates within the
            // interval's inclusive bounds count.
            for (int index = 1; index <= IntervalList.Count; index++)
            {
                fnMonthlySelectQuery.AppendFormat("SUM(CASE WHEN Date BETWEEN {1} AND {2} " +
                    "THEN FundTransactionValue ELSE 0 END) AS FundTransactionValue{0}, ",
                    index, (int)IntervalList[index - 1].DateFrom, (int)IntervalList[index - 1].DateTo);
            }
            // Removes the trailing comma, leaving a space before the FROM fragment.
            fnMonthlySelectQuery.Remove(fnMonthlySelectQuery.Length - 2, 1);

            return fnMonthlySelectQuery.ToString();
        }

        /// <summary>
        /// 遷移財務情報の「第一条件記述」を作成。
        /// </summary>
        /// <param name="isInTax">税込み、税抜きの判断（税込み：true、税抜き：false）</param>
        /// <param name="addQuery">第一条件記述クエリに追加するクエリ（引数無しの場合はstring.Emptyに）</param>
        /// <returns>「第一条件記述」</returns>
        private static string CreateFnTempJdTableFirstHalf(bool isInTax, string addQuery)
        {
            // The tax flag picks the fund formula; the UNION ALL tax half is added by the caller
            // only for the tax-excluded case.
            return
                isInTax ?
                    CreateFnTempJdTableInTaxFirstHalf(addQuery) //税込み仕訳の処理
                    : CreateFnTempJdTableOutTaxFirstHalf(addQuery); //税抜き仕訳の処理
        }

        /// <summary>
        /// 遷移財務情報の「第一条件記述」を作成（税抜き）。
        /// </summary>
        /// <param name="addQuery">第一条件記述クエリに追加するクエリ（引数無しの場合はstring.Emptyに）</param>
        /// <returns>「第一条件記述（税抜き）」</returns>
        private static string CreateFnTempJdTableOutTaxFirstHalf(string addQuery)
        {
            // Uses FinancingTradeMode rather than CfFundTradeMode. With Money 1000 and TaxMoney
            // 80, mode 1 gives 1000 and any other mode gives -80.
            return "FROM "
                + "(SELECT " + addQuery + " DrCrMode, KmkId, " +
                "CASE WHEN FinancingTradeMode = 1 THEN Money ELSE -TaxMoney END " +
                "AS FundTransactionValue " +
                "FROM JournalData ";
        }

        /// <summary>
        /// 遷移財務情報の「第一条件記述」を作成（税込）。
        /// </summary>
        /// <param name="addQuery">第一条件記述クエリに追加するクエリ（引数無しの場合はstring.Emptyに）</param>
        /// <returns>FROM (SELECT Date 〜</returns>
        private static string CreateFnTempJdTableInTaxFirstHalf(string addQuery)
        {
            // Tax-included: Money + TaxMoney when FinancingTradeMode is 1, such as 1080 for 1000
            // and 80, and 0 otherwise.
            return "FROM "
                + "(SELECT " + addQuery + " DrCrMode, KmkId, " +
                "CASE WHEN FinancingTradeMode = 1 THEN Money + TaxMoney ELSE 0 END " +
                "AS FundTransactionValue " +
                "FROM JournalData ";
        }

        /// <summary>
        /// 遷移財務情報の「第二条件記述」を作成。
        /// </summary>
        /// <param name="addquery">第二条件記述クエリに追加するクエリ（引数無しの場合はstring.Emptyに）</param>
        /// <returns>「UNION ALL SELECT 〜 DrCrMode, TaxKmkId AS KmkId, TaxMoney AS FundTransactionValue 〜」</returns>
        private static string CreateFnTempJdTableOutTaxLatterHalf(string addquery)
        {
            // The tax rows take TaxKmkId as their KmkId and TaxMoney as the amount, in the same
            // column order as the first half so UNION ALL lines them up.
            return string.Format("UNION ALL SELECT {0} "
                + "DrCrMode, TaxKmkId AS KmkId,"
                + " TaxMoney AS FundTransactionValue"
                + " FROM JournalData ", addquery);
        }

        /// <summary>
        /// 遷移財務情報の「第三条件記述」を作成。
        /// </summary>
        /// <returns>「) TEMPJD　WHERE KmkId <>0 GROUP BY KmkId, DrCrMode ORDER BY KmkId, DrCrMode 〜」</returns>
        private static string LastFnQuery()
        {
            // KmkId <> 0 removes every row whose KmkId, or TaxKmkId in the UNION ALL half, is 0
            // before grouping. Results are grouped and ordered by KmkId then DrCrMode.
            return string.Format(") TEMPJD "
                + "WHERE KmkId <>0 " + "GROUP BY KmkId, DrCrMode" + " ORDER BY KmkId, DrCrMode ");
        }

        /// <summary>
        /// クエリ実行結果を遷移財務情報クラスに格納。
        /// </summary>
        /// <param name="query">発行するクエリ</param>
        /// <param name="whereQuery">Appendされたクエリビルダ</param>
        /// <param name="interval">遷移数</param>
        /// <returns>遷移財務情報</returns>
        private static List<BEFundsCalcJournal> ReadFnBEFundsCalcJournal(string query, WhereQueryBuilder whereQuery, int interval)
        {
            // An empty result gives an empty list, not null.
            List<BEFundsCalcJournal> items = new List<BEFundsCalcJournal>();
            // The reader is disposed by the using block even if mapping a row throws.
            using (IDataReader reader = (new Database()).ExecuteReader(query, whereQuery.Parameters.ToArray(), CommandBehavior.Default))
            {
                while (reader.Read())
                {
                    BEFundsCalcJournal entity = CreateFnFromReaderTarget(reader, interval);
                    items.Add(entity);
                }
            }
            return items;
        }

		/// <summary>
		/// DataReaderからタグ情報を作成する。
		/// </summary>
		/// <param name="reader">DataReader</param>
		/// <param name="interval">遷移数</param>
		/// <returns>タグ情報</returns>
        private static BEFundsCalcJournal CreateFnFromReaderTarget(IDataReader reader, int interval)
        {
            // Only DrCrMode, KmkId and FundTransactionValueList are filled; HojoId, BuId and the
            // PL and net income lists keep the values a new BEFundsCalcJournal has.
            BEFundsCalcJournal entity = new BEFundsCalcJournal();
            int index = 0;

            // Ordinal 0 is read as Int16 and ordinal 1 as Int32, so the SQL column types must
            // match these reads.
            entity.DrCrMode = (DrCrMode)reader.GetInt16(index++);
            entity.KmkId = reader.GetInt32(index++);

            // Reads one decimal per interval from ordinal 2 on; interval must equal the number of
            // FundTransactionValue columns in the SELECT.
            for (int count = 0; count < interval; count++)
            {
                entity.FundTransactionValueList.Add(reader.GetDecimal(index++));
            }

            return entity;
        }

        #endregion
        /// <summary>
        /// 遷移キャッシュフロー計算書の「第二条件記述」を作成。
        /// </summary>
        /// <param name="addQuery">第二条件記述クエリに追加するクエリ（引数無しの場合はstring.Emptyに）</param>
        /// <param name="addBuId">会社IDを加える場合はtrue</param>
        /// <returns>「UNION ALL SELECT 〜 DrCrMode, TaxKmkId AS KmkId, HojoId, 〜」</returns>
        private static string CreateTempJdTableOutTaxLatterHalf(string addQuery, bool addBuId)
        {
            // Second half for the cash-flow queries: each row's TaxMoney is booked under TaxKmkId
            // as fund movement, with 0 for PL and net income. HojoId and the optional BuId are
            // kept, so its columns line up with the first half for UNION ALL.
            return "UNION ALL SELECT " + addQuery + " DrCrMode, TaxKmkId AS KmkId, HojoId, " +
                (addBuId ? "BuId, " : string.Empty) +
                "TaxMoney AS FundTransactionValue, 0 AS PLTransactionValue, " +
                "0 AS NetIncome FROM JournalData ";
        }

        /// <summary>
        /// Adds the Registered state filter and at most one company filter to whereQuery. It reads
        /// condition.BuCondition, so that must not be null.
        /// </summary>
        private static void AppendCondition(WhereQueryBuilder whereQuery, BEAccCondition condition)
        {
            // Only journal rows in the Registered state are counted, whatever the company
            // selection.
            whereQuery.Append<JournalState>("State", JournalState.Registered);

            // BuId 0 is treated as all companies, and no BuId condition is written. The BuId-over
            // paths depend on this branch when they run with a new BuCondition.
            if (condition.BuCondition.BuId == 0)
            {
                // 全会社の場合、会社IDをWHERE文に追加しない
            }
            else if (condition.BuCondition.IsGroup)
            {
                // A group becomes a collection condition over every expanded ID, which is why
                // lists over MaxBuCount are kept out of the SQL by the BuId-over paths.
                whereQuery.AppendCollection("BuId", condition.BuCondition.BuGroup.ExpandIdList);
            }
            else
            {
                // A single company is filtered by equality on its BuId.
                whereQuery.Append<int>("BuId", condition.BuCondition.BuId);
            }
        }
        /// <summary>
        /// 遷移資金概算書・キャッシュフロー計算書に
        /// 管理区分、開始日・終了日の
        /// WHERE条件を追加する。
        /// </summary>
        /// <param name="whereQuery">WhereQueryBuilder</param>
        /// <param name="condition">集計条件</param>
        /// <param name="startDate">年度開始日</param>
        private static void AppendWherePhraseForMonthly(WhereQueryBuilder whereQuery, BEAccCondition condition, IntDate startDate)
        {
            // 管理区分
            whereQuery.AppendCollection("ManageClass", DAReport.GetManageClassFlags(condition.ManageClassType));

            // 開始日
            if (condition.CalcType == CalcType.Total)
            {
                // Total mode covers the span from the first interval's start to the last
                // interval's end. An empty IntervalList makes First and Last throw.
                int dateFrom1 = (int)condition.IntervalList.First().DateFrom;
                int dateTo1 = (int)condition.IntervalList.Last().DateTo;
                string dateFrom = string.Format("@DateFrom");
                // The parameter names are fixed, which works because each builder carries its own
                // Parameters and each call here goes to a different builder.
                whereQuery.Parameters.Add(DatabaseFactory.CreateParameter(dateFrom, dateFrom1));
                string dateTo = string.Format("@DateTo");
                whereQuery.Parameters.Add(DatabaseFactory.CreateParameter(dateTo, dateTo1));
                // The date part of DateClass, DateClass / 100, is bounded inclusively by the
                // interval span.
                whereQuery.AppendSubQueryFormat("DateClass / 100 BETWEEN {0} AND {1}", dateFrom, dateTo);
                string journalClassFrom = string.Format("@JournalClassFrom");
                whereQuery.Parameters.Add(DatabaseFactory.CreateParameter(journalClassFrom, (int)condition.JournalClassFrom));
                string journalClassTo = string.Format("@JournalClassTo");
                whereQuery.Parameters.Add(DatabaseFactory.CreateParameter(journalClassTo, (int)condition.JournalClassTo));
                // The journal class part, DateClass % 100, is bounded separately. The class range
                // therefore applies on every date of the span, not only at its ends as a single
                // DateClass range would.
                whereQuery.AppendSubQueryFormat("DateClass % 100 BETWEEN {0} AND {1}", journalClassFrom, journalClassTo);
            }
            // 決算実績の場合
            else if (condition.CalcType == CalcType.Occur)
            {
                // Occur mode starts at the fiscal start date with JournalClass.Zan and ends at the
                // last interval's end with JournalClassTo, combined into one inclusive DateClass
                // range. When CalcType is neither Total nor Occur, no date condition is added.
                var dateFrom = BEJournalTool.GetDateClass(startDate, JournalClass.Zan);
                var dateTo = BEJournalTool.GetDateClass(condition.IntervalList.Last().DateTo, condition.JournalClassTo);

                whereQuery.AppendRange("DateClass", new BERangeCondition<int>(dateFrom, true, dateTo, true));
            }
        }

        /// <summary>
        /// クエリ実行結果を遷移概算書毎に格納。
        /// </summary>
        /// <param name="query">発行するクエリ</param>
        /// <param name="whereQuery">Appendされたクエリビルダ</param>
        /// <param name="interval">遷移数</param>
        /// <param name="existBuId">DataReaderに会社IDが含まれている場合true</param>
        /// <returns>遷移</returns>
        private static List<BEFundsCalcJournal> ReadBEFundsCalcJournal(string query, WhereQueryBuilder whereQuery, int interval, bool existBuId)
        {
            // Returns an empty list when the query finds no rows.
            List<BEFundsCalcJournal> items = new List<BEFundsCalcJournal>();
            // Only the given builder's Parameters are bound, so every parameter named in the SQL
            // text must be among them.
            using (IDataReader reader = (new Database()).ExecuteReader(query, whereQuery.Parameters.ToArray(), CommandBehavior.Default))
            {
                while (reader.Read())
                {
                    BEFundsCalcJournal entity = CreateFromReaderTarget(reader, interval, existBuId);
                    items.Add(entity);
                }
            }
            return items;
        }

		/// <summary>
		/// DataReaderからタグ情報を作成する。
		/// </summary>
        /// <param name="reader">DataReader</param>
        /// <param name="interval">遷移数</param>
        /// <param name="existBuId">DataReaderに会社IDが含まれている場合true</param>
		/// <returns>タグ情報</returns>
        private static BEFundsCalcJournal CreateFromReaderTarget(IDataReader reader, int interval, bool existBuId)
        {
            // Reads columns by position in the order DrCrMode, KmkId, HojoId, optional BuId, then
            // three amounts per interval, matching the SELECT lists built above.
            BEFundsCalcJournal entity = new BEFundsCalcJournal();
            int index = 0;

            // DrCrMode must come back as a 16-bit integer and KmkId as a 32-bit integer, or these
            // typed reads throw.
            entity.DrCrMode = (DrCrMode)reader.GetInt16(index++);
            entity.KmkId = reader.GetInt32(index++);
            entity.HojoId = TableGateway.FromDBInt(reader, index++);
            if (existBuId)
            {
                // BuId is read only when the query added it; otherwise the next ordinal is the
                // first amount column.
                entity.BuId = TableGateway.FromDBInt(reader, index++);
            }

            // Each interval adds one value to each of the three lists in fund, PL, net income
            // order, so all three lists end up with interval entries, as AddFundsCalcJournal
            // requires.
            for (int count = 0; count < interval; count++)
            {
                entity.FundTransactionValueList.Add(reader.GetDecimal(index++));
                entity.PLTransactionValueList.Add(reader.GetDecimal(index++));
                entity.NetIncomeList.Add(reader.GetDecimal(index++));
            }

            return entity;
        }
    }
}
