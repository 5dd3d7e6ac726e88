/*
 * Extension and helper methods for department-balance report rows (BEBuZanReport). Join attaches
 * master objects to each row by id. CalculateRatio fills each monthly item's IncreaseRatio from
 * the item before it. SetAssembleMoney sums monthly money over a window of columns, and the
 * private interval helpers turn aggregation intervals into periods aligned to month ranges and
 * into month counts per interval. The interval helpers read the Find results on the current and
 * past month-range lists without null checks in most places, so those lists must cover every date
 * looked up. The class keeps no state: each method either changes its arguments in place or
 * returns new lists.
 */
namespace TORMETO.Acc.BusinessEntity
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using TORMETO.BaseFramework;

    public static class BEBuZanReportExtension
    {
        #region Join

        /// <summary>
        /// 部門残高表リストとマスタリストをインナーージョインを行います。
        /// </summary>
        /// <param name="reportList">部門残高表リスト</param>
        /// <param name="mgrList">管理リスト</param>
        /// <param name="buList">部門リスト</param>
        public static void Join(this List<BEBuZanReport> reportList, IEnumerable<BEMgr> mgrList, IEnumerable<BEBu> buList) {
            // ToDictionary throws when two masters share an Id, so each master list must have
            // unique Ids; the dictionaries turn each row's lookup into a hash lookup instead of a
            // scan.
            Dictionary<int, BEMgr> mgrDict = mgrList.ToDictionary(mgr => mgr.Id);
            Dictionary<int, BEBu> buDict = buList.ToDictionary(bu => bu.Id);
            BEMgr beMgr = null;
            BEBu beBu = null;
            reportList.ForEach(report => {
                // A row whose MgrId or BuId has no matching master is kept and gets null, so no
                // rows are removed despite the inner-join wording; any reference set earlier is
                // overwritten.
                report.Mgr = mgrDict.TryGetValue(report.MgrId, out beMgr) ? beMgr : null;
                report.Bu = buDict.TryGetValue(report.BuId, out beBu) ? beBu : null;
            });
        }

        /// <summary>
        /// 部門残高表リストとマスタリストをインナーージョインを行います。
        /// </summary>
        /// <param name="reportList">部門残高表リスト</param>
        /// <param name="mgrList">管理リスト</param>
        /// <param name="buGroupList">部門グループリスト</param>
        /// <param name="buList">部門リスト</param>
        public static void Join(this List<BEBuZanReport> reportList, IEnumerable<BEMgr> mgrList, IEnumerable<BEBuGroup> buGroupList, IEnumerable<BEBu> buList) {
            Dictionary<int, BEMgr> mgrDict = mgrList.ToDictionary(mgr => mgr.Id);
            // Same as the two-master overload, but BuGroupId is also resolved against the group
            // list; each of the three lists must have unique Ids.
            Dictionary<int, BEBuGroup> buGroupDict = buGroupList.ToDictionary(buGroup => buGroup.Id);
            Dictionary<int, BEBu> buDict = buList.ToDictionary(bu => bu.Id);
            BEMgr beMgr = null;
            BEBuGroup beBuGroup = null;
            BEBu beBu = null;
            reportList.ForEach(report => {
                report.Mgr = mgrDict.TryGetValue(report.MgrId, out beMgr) ? beMgr : null;
                report.BuGroup = buGroupDict.TryGetValue(report.BuGroupId, out beBuGroup) ? beBuGroup : null;
                report.Bu = buDict.TryGetValue(report.BuId, out beBu) ? beBu : null;
            });
        }

        #endregion Join

        #region 月別集計

        /// <summary>
        /// 月次集計金額を設定します。
        /// </summary>
        /// <param name="isAssemble">集計結果</param>
        /// <param name="columnNumber">列番号</param>
        /// <param name="period">集計月数</param>
        /// <param name="beCondition">集計条件</param>
        /// <param name="newItem">月次集計金額</param>
        /// <param name="monthly">集計対象</param>
        /// <param name="lastMoneySetColumnNumber">複数科目における金額設定列</param>
        private static void SetAssembleMoney(bool isAssemble, int columnNumber, int period, BEAccCondition beCondition, BEBuZanReportMonthlyItem newItem, BEBuZanReport monthly, int lastMoneySetColumnNumber) {
            // Visits columns columnNumber through columnNumber + period - 1 and matches them by
            // each item's ColumnNumber, not by list position; with columnNumber 4 and period 3
            // that is columns 4, 5 and 6.
            for (int index = columnNumber; index < columnNumber + period; index++) {
                var monthlyItem = monthly.ZanMonthlyItem.Find(item => item.ColumnNumber == index);

                // Columns with no matching item are skipped, so gaps in the monthly list add
                // nothing.
                if (monthlyItem != null) {
                    switch (beCondition.CalcType) {
                        // Occur falls through to the addition, so every found column in the window
                        // is summed.
                        case CalcType.Occur:
                            break;
                        case CalcType.Total:
                            // Total adds a column only when isAssemble is true and the column is
                            // either the last of the window or equal to the smaller of
                            // lastMoneySetColumnNumber and the item count. Example: columnNumber
                            // 1, period 3, lastMoneySetColumnNumber 2 and 12 items give a cap of
                            // 2, so column 1 is skipped and columns 2 and 3 are added. With
                            // isAssemble false every column is skipped and newItem.Money is left
                            // unchanged.
                            if (!isAssemble || ((index != columnNumber + period - 1) && index != (lastMoneySetColumnNumber < monthly.ZanMonthlyItem.Count ? lastMoneySetColumnNumber : monthly.ZanMonthlyItem.Count))) {
                                continue;
                            }
                            break;
                        default:
                            // Any CalcType other than Occur or Total raises
                            // TormetoArgumentException, but only when the window contains at least
                            // one matching column.
                            throw new TormetoArgumentException("CalcType に不正な値が渡されました。");
                    };

                    newItem.Money += monthlyItem.Money;
                }
            }
        }

        #endregion 月別集計

        #region 前月比計算

        /// <summary>
        /// 前月比を計算します。
        /// </summary>
        /// <param name="biBuZanreportMonthly">計算対象</param>
        public static void CalculateRatio(BIBuZanReportMonthlyResult biBuZanreportMonthly) {
            // Works on the result's ReportList, so IncreaseRatio is written into the items held by
            // biBuZanreportMonthly.
            CalculateRatio(biBuZanreportMonthly.ReportList);
        }

        /// <summary>
        /// 前月比を計算します。
        /// </summary>
        /// <param name="listBuZanReport">計算対象</param>
        public static void CalculateRatio(List<BEBuZanReport> listBuZanReport) {
            // 計算対象が無い場合は計算を行わない
            if (listBuZanReport.Count == 0) {
                // Returning early also keeps the Max call below from running on an empty list,
                // where Enumerable.Max throws InvalidOperationException.
                return;
            }

            // 列数が一番大きい数を求める。
            int maxColumnCount = listBuZanReport.Max(target => target.ZanMonthlyItem == null ? 0 : target.ZanMonthlyItem.Count);

            // Rows are handled independently; each item's ratio depends only on the item just
            // before it in the same row.
            listBuZanReport.ForEach(rowBuZanReport => {
                  BEBuZanReportMonthlyItem pcurItem = null;

                  // Rows without monthly items are left untouched; this return only leaves the
                  // lambda for this row.
                  if (rowBuZanReport.ZanMonthlyItem == null) {
                      return;
                  }

                  // The loop is bounded by the row's own Count, and the maxColumnCount break
                  // caps it at the widest row.
                  for (int columnNumber = 0; columnNumber < rowBuZanReport.ZanMonthlyItem.Count; columnNumber++) {
                        if (columnNumber >= maxColumnCount) {
                            break;
                        }

                        // Items are read by list position, so each row's list must be ordered by
                        // ColumnNumber and its first element must have ColumnNumber 1, because
                        // every other item reads the element at the previous position.
                        pcurItem = rowBuZanReport.ZanMonthlyItem[columnNumber];

                        // 1か月目
                        if (pcurItem.ColumnNumber == 1) {
                            // 1か月目は 100を設定
                            pcurItem.IncreaseRatio = 100;

                        }
                        // 1か月目でない場合
                        else {
                            // 直前のセルの月次項目ｗ作成
                            var prevItem = rowBuZanReport.ZanMonthlyItem[columnNumber - 1];
                            // A zero previous amount would divide by zero, so the current Money
                            // itself is stored as the ratio; for example, previous 0 and current
                            // 500 give 500. Otherwise the change is measured against the absolute
                            // previous amount. Previous -200 and current -100 give (-100 + 200) *
                            // 100 / 200 = 50, a positive ratio although both amounts are negative.
                            // That result is passed to Tool.RoundOff with the argument 2.
                            if (prevItem.Money == decimal.Zero) {
                                // 前月金額の★が0だったら、当月金額を設定
                                pcurItem.IncreaseRatio = pcurItem.Money;
                            } else {
                                // 前月金額が 負だったら、abs取って計算
                                pcurItem.IncreaseRatio = Tool.RoundOff((pcurItem.Money - prevItem.Money) * 100 / Math.Abs(prevItem.Money), 2);
                            }
                        }
                    }
              });
        }

        #endregion 前月比計算

        #region  ph_Qqut 四半期計算

        /// <summary>
        /// 四半期の集計月リストを作成します。
        /// </summary>
        /// <param name="isAssemble">集計結果</param>
        /// <param name="masterIntervalList">集計期間リスト</param>
        /// <param name="currentMonthRangeList">当月期間リスト</param>
        /// <param name="pastMonthRangeList">過去月期間リスト</param>
        /// <param name="startDate">開始月</param>
        /// <returns>集計月リスト</returns>
        private static List<PeriodDate> CreateIntervalList(
                                                bool isAssemble,
                                                List<PeriodDate> masterIntervalList,
                                                List<BEMonthRange> currentMonthRangeList,
                                                List<BEPastMonthRange> pastMonthRangeList,
                                                IntDate startDate) {
            //  集計行数を求める
            List<PeriodDate> formatIntervalList = new List<PeriodDate>();

            // Each master interval becomes one period whose ends are moved onto month-range
            // boundaries; the periods are then sorted by DateFrom.
            masterIntervalList.ForEach(interval => {
                var parameter = new PeriodDate();

                if (interval.DateFrom < startDate) {
                    // An interval that starts before startDate takes its start from the past range
                    // containing DateFrom. Its end comes from the past or the current range
                    // containing DateTo, depending on whether DateTo is also before startDate.
                    // Find returns null when no range contains the date, so the range lists must
                    // cover both ends of every interval.
                    parameter.DateFrom = pastMonthRangeList.Find(target =>
                        target.FromDate <= interval.DateFrom && target.ToDate >= interval.DateFrom).FromDate;
                    if (interval.DateTo < startDate) {
                        parameter.DateTo = pastMonthRangeList.Find(target =>
                            target.FromDate <= interval.DateTo && target.ToDate >= interval.DateTo).ToDate;
                    } else {
                        parameter.DateTo = currentMonthRangeList.Find(target =>
                            target.FromDate <= interval.DateTo && target.ToDate >= interval.DateTo).ToDate;
                    }
                    formatIntervalList.Add(parameter);
                } else {
                    // An interval that starts on or after startDate takes the earliest FromDate
                    // among the current ranges returned by GetContainMonthRangeList, and the
                    // ToDate of the range with the latest FromDate. That list must not be empty,
                    // because element 0 is read.
                    List<BEMonthRange> parameterList = MonthRangeTool.GetContainMonthRangeList(currentMonthRangeList, interval);
                    parameterList.Sort((item1, item2) => IntDate.Compare(item1.FromDate, item2.FromDate));
                    parameter.DateFrom = parameterList[0].FromDate;
                    parameter.DateTo = parameterList[parameterList.Count - 1].ToDate;
                    formatIntervalList.Add(parameter);
                }
            });

            // 集計期間の並び替え
            formatIntervalList.Sort((item1, item2) => IntDate.Compare(item1.DateFrom, item2.DateFrom));
            // Without assembly, all intervals collapse into one span from the first DateFrom to
            // the last DateTo. With a single interval, count 0 sets both DateFrom and DateTo.
            if (!isAssemble) {
                var dateFromToCalcPeriod = new PeriodDate();
                for (int count = 0; count < formatIntervalList.Count; count++) {
                    if (count == 0) {
                        dateFromToCalcPeriod.DateFrom = formatIntervalList[count].DateFrom;
                    }
                    if (count == formatIntervalList.Count - 1) {
                        dateFromToCalcPeriod.DateTo = formatIntervalList[count].DateTo;
                    }
                }
                // The span's DateTo comes from the last element after the sort by DateFrom, not
                // from the largest DateTo. With an empty master list, the single period added here
                // keeps its default dates.
                formatIntervalList.Clear();
                formatIntervalList.Add(dateFromToCalcPeriod);
            }

            return formatIntervalList;
        }

        /// <summary>
        /// 集計月数リストを作成します。
        /// </summary>
        /// <param name="isAssemble">集計結果</param>
        /// <param name="intervalList">集計月リスト</param>
        /// <param name="currentMonthRangeList">当月期間リスト</param>
        /// <param name="pastMonthRangeList">過去月期間リスト</param>
        /// <param name="intervalType">集計月区分</param>
        /// <param name="calcPeriodMonthlyType">当月・過去月</param>
        /// <param name="startDate">開始月</param>
        /// <returns>集計月数</returns>
        private static List<int> CreateAssembleCountList(
                                            bool isAssemble,
                                            List<PeriodDate> intervalList,
                                            List<BEMonthRange> currentMonthRangeList,
                                            List<BEPastMonthRange> pastMonthRangeList,
                                            IntervalType intervalType,
                                            CalcPeriodMonthlyType calcPeriodMonthlyType,
                                            IntDate startDate,
                                            int lastMoneySetColumnNumber) {
            //  集計月数を設定
            List<int> assembleCountList = new List<int>();
            // When isAssemble is true, one month count is produced per interval. Otherwise the
            // list holds only lastMoneySetColumnNumber, whatever intervalList contains.
            if (isAssemble) {
                // 月度別集計をする場合
                if (intervalType == IntervalType.Monthly) {
                    bool isCurrentDateFrom = false;
                    bool isCurrentDateTo = false;
                    intervalList.ForEach(targetPeriodDate => {
                        int fromMonth = 0;
                        int toMonth = 0;
                        // For monthly intervals, each end is looked up in either the current
                        // ranges or the past ranges. Current uses the current ranges for both
                        // ends, Manual uses them for any end on or after startDate, and every
                        // other mode uses the past ranges for both. The two flags are declared
                        // outside the lambda but set afresh for each interval.
                        if (calcPeriodMonthlyType == CalcPeriodMonthlyType.Current) {
                            isCurrentDateFrom = true;
                            isCurrentDateTo = true;

                        } else if (calcPeriodMonthlyType == CalcPeriodMonthlyType.Manual) {
                            isCurrentDateFrom = startDate <= targetPeriodDate.DateFrom;
                            isCurrentDateTo = startDate <= targetPeriodDate.DateTo;
                        } else {
                            isCurrentDateFrom = false;
                            isCurrentDateTo = false;
                        }
                        if (isCurrentDateFrom) {
                            fromMonth = MonthRangeTool.GetContainMonth(currentMonthRangeList, targetPeriodDate.DateFrom);
                            toMonth = MonthRangeTool.GetContainMonth(currentMonthRangeList, targetPeriodDate.DateTo);

                        } else {
                            // When the start lies in the past ranges, the end may still fall in
                            // the current ranges, so the list for the end is chosen separately;
                            // the ranges must contain both dates for the .Month reads to succeed.
                            fromMonth = pastMonthRangeList.Find(target =>
                                target.FromDate <= targetPeriodDate.DateFrom && target.ToDate >= targetPeriodDate.DateFrom).Month;
                            if (isCurrentDateTo) {
                                toMonth = currentMonthRangeList.Find(target =>
                                    target.FromDate <= targetPeriodDate.DateTo && target.ToDate >= targetPeriodDate.DateTo).Month;

                            } else {
                                toMonth = pastMonthRangeList.Find(target =>
                                    target.FromDate <= targetPeriodDate.DateTo && target.ToDate >= targetPeriodDate.DateTo).Month;
                            }
                        }

                        //  集計月数を設定
                        if (toMonth < fromMonth) {
                            // 13月に設定を行う
                            toMonth = toMonth + 12;
                        }

                        // Months are numbered within a year, so an end month below the start month
                        // is first raised by 12. Start 11 and end 2 give 14 - 11 + 1 = 4 months;
                        // start 4 and end 6 give 3.
                        int value = toMonth - fromMonth + 1;
                        assembleCountList.Add(value);
                    });

                } else {
                    //  基準期間テーブルを作成
                    List<PeriodDate> baseMonthRangeList = CreateBaseMonthList(currentMonthRangeList,
                                                                              pastMonthRangeList,
                                                                              calcPeriodMonthlyType,
                                                                              intervalList,
                                                                              startDate);
                    // For other interval types, the count is how many base periods lie wholly
                    // inside the interval. An interval exactly covering the first two base periods
                    // gives 2, and a base period that only overlaps one end is not counted.
                    intervalList.ForEach(interval => {
                        //  集計月数を初期化
                        int assembleCount = 0;
                        baseMonthRangeList.ForEach(baseMonthRange => {
                            // Null base periods are skipped; this return only leaves the inner
                            // lambda.
                            if (baseMonthRange == null) {
                                return;
                            }
                            // 集計月度リストから基準期間をチェック
                            if (interval.DateFrom <= baseMonthRange.DateFrom && interval.DateTo >= baseMonthRange.DateTo) {
                                // 集計期間がマッチしたら集計月数をカウントアップする
                                assembleCount++;
                            }
                        });

                        assembleCountList.Add(assembleCount);
                    });
                }
            } else {
                //  集計月数を設定
                assembleCountList.Add(lastMoneySetColumnNumber);
            }

            return assembleCountList;
        }

        /// <summary>
        /// 月の集計期間リストを作成します。
        /// </summary>
        /// <param name="currentMonthRangeList">当月月度期間リスト</param>
        /// <param name="pastMonthRangeList">過去月月度期間リスト</param>
        /// <param name="calcPeriodMonthlyType">集計方法区分</param>
        /// <param name="intervalList">集計期間リスト</param>
        /// <param name="startDate">集計開始日</param>
        /// <returns>集計期間リスト</returns>
        private static List<PeriodDate> CreateBaseMonthList(List<BEMonthRange> currentMonthRangeList, List<BEPastMonthRange> pastMonthRangeList, CalcPeriodMonthlyType calcPeriodMonthlyType, List<PeriodDate> intervalList, IntDate startDate) {
            //  集計行数を求める
            var baseMonthList = new List<PeriodDate>();

            // 手動集計の場合
            if (calcPeriodMonthlyType == CalcPeriodMonthlyType.Manual) {
                // Manual builds its base periods from the span of the intervals themselves, in
                // groups of up to three months.
                SetMonthListForManual(baseMonthList, currentMonthRangeList, pastMonthRangeList, intervalList, startDate);
            } else {
                List<QuarterMode> quarterModeList = new List<QuarterMode>() {
                                                                          QuarterMode.Qtr1
                                                                        , QuarterMode.Qtr2
                                                                        , QuarterMode.Qtr3
                                                                        , QuarterMode.Qtr4};
                // Other modes always produce four entries, one per QuarterMode from Qtr1 to Qtr4,
                // read from the current ranges for Current and from the past ranges otherwise; the
                // counting loop skips any entry that is null.
                quarterModeList.ForEach(quarterMode => {
                    if (calcPeriodMonthlyType == CalcPeriodMonthlyType.Current) {
                        baseMonthList.Add(MonthRangeTool.GetQuarterPeriod(currentMonthRangeList, quarterMode));
                    } else {
                        baseMonthList.Add(MonthRangeTool.GetQuarterPeriod(pastMonthRangeList, quarterMode));
                    }
                });
            }

            return baseMonthList;
        }

        /// <summary>
        /// 集計期間月度聞某区間情報を取得します。
        /// </summary>
        /// <param name="baseMonthList">集計期間月度情報</param>
        /// <param name="currentMonthRangeList">当月月度期間リスト</param>
        /// <param name="pastMonthRangeList">過去月月度期間リスト</param>
        /// <param name="intervalList">集計期間リスト</param>
        /// <param name="startDate">集計開始日</param>
        private static void SetMonthListForManual(List<PeriodDate> baseMonthList, List<BEMonthRange> currentMonthRangeList, List<BEPastMonthRange> pastMonthRangeList, List<PeriodDate> intervalList, IntDate startDate) {
            int fromMonth = 0;
            int toMonth = 0;
            PeriodDate periodDate = new PeriodDate();
            // The span runs from the first interval's DateFrom to the last interval's DateTo, so
            // intervalList must be non-empty and ordered. When the span starts on or after
            // startDate, both months come from the current ranges and periodDate stays unset.
            // Otherwise periodDate records the span's outer range boundaries, which later limit
            // which ranges SetPeriodDate may pick.
            bool isCurrent = startDate <= intervalList[0].DateFrom;
            if (isCurrent) {
                fromMonth = MonthRangeTool.GetContainMonth(currentMonthRangeList, intervalList[0].DateFrom);
                toMonth = MonthRangeTool.GetContainMonth(currentMonthRangeList, intervalList[intervalList.Count - 1].DateTo);
            } else {
                BEPastMonthRange beMonthRange = pastMonthRangeList.Find(target =>
                    target.FromDate <= intervalList[0].DateFrom && target.ToDate >= intervalList[0].DateFrom);
                fromMonth = beMonthRange.Month;
                periodDate.DateFrom = beMonthRange.FromDate;
                if (startDate <= intervalList[intervalList.Count - 1].DateTo) {
                    BEMonthRange beCurrentRange = currentMonthRangeList.Find(target =>
                        target.FromDate <= intervalList[intervalList.Count - 1].DateTo && target.ToDate >= intervalList[intervalList.Count - 1].DateTo);
                    toMonth = beCurrentRange.Month;
                    periodDate.DateTo = beCurrentRange.ToDate;
                } else {
                    BEPastMonthRange beRange = pastMonthRangeList.Find(target =>
                        target.FromDate <= intervalList[intervalList.Count - 1].DateTo && target.ToDate >= intervalList[intervalList.Count - 1].DateTo);
                    toMonth = beRange.Month;
                    periodDate.DateTo = beRange.ToDate;
                }
            }

            if (toMonth < fromMonth) {
                // 13月月度として計算する
                toMonth = toMonth + 12;
            }

            short count = 0;
            PeriodDate monthListForManual = null;
            // Walks from fromMonth to toMonth, wrapping months above 12 back to 1, and closes a
            // period every third month or at the last month. Example: fromMonth 11 and toMonth 3
            // become 11 to 15, that is months 11, 12, 1, 2 and 3, which gives the periods 11–1 and
            // 2–3. fromMonth 4 and toMonth 3 give four full three-month periods.
            for (int index = fromMonth; index < toMonth + 1; index++) {
                int month = index < 13 ? index : index - 12;

                // 引数で渡されたbaseMonthListにインスタンスを作成する
                if (count == 0) {
                    monthListForManual = new PeriodDate();
                }

                // 月情報を設定
                SetPeriodDate(monthListForManual, isCurrent, month, count, currentMonthRangeList, pastMonthRangeList, periodDate, startDate);

                // 文字列比較だと、めんどくさいのでint
                if (count == 2 || index == toMonth) {
                    baseMonthList.Add(monthListForManual);
                    count = 0;
                } else {
                    count++;
                }
            }
        }

        /// <summary>
        /// 月情報を設定します。
        /// </summary>
        /// <param name="targetPeriodDate">設定対象集計期間</param>
        /// <param name="isCurrent">当月判定</param>
        /// <param name="month">対象月</param>
        /// <param name="periodCount">期間カウント</param>
        /// <param name="currentMonthRangeList">当月月度期間リスト</param>
        /// <param name="pastMonthRangeList">過去月月度期間リスト</param>
        /// <param name="basisPeriodDate">基準期間情報</param>
        /// <param name="startDate">集計開始日</param>
        private static void SetPeriodDate(
                                    PeriodDate targetPeriodDate,
                                    bool isCurrent,
                                    int month,
                                    int periodCount,
                                    List<BEMonthRange> currentMonthRangeList,
                                    List<BEPastMonthRange> pastMonthRangeList,
                                    PeriodDate basisPeriodDate,
                                    IntDate startDate) {
            // DateFrom is written only for the first month of a group (periodCount 0) and DateTo
            // on every call, so a finished period runs from the start of its first month to the
            // end of its last.
            if (isCurrent) {
                BEMonthRange beMonthRange = MonthRangeTool.GetMonthRangeObject(currentMonthRangeList, month);
                if (periodCount == 0) {
                    targetPeriodDate.DateFrom = beMonthRange.FromDate;
                }
                targetPeriodDate.DateTo = beMonthRange.ToDate;
            } else {
                // For a span that began in the past, a month is taken from the past ranges only if
                // a range with that month starts inside periodDate's window and before startDate;
                // the window stops the same month number from another year from matching.
                BEPastMonthRange bePastMonthRange = pastMonthRangeList.Find(pastMonthRange =>
                    pastMonthRange.Month == month && (basisPeriodDate.DateFrom <= pastMonthRange.FromDate && basisPeriodDate.DateTo >= pastMonthRange.FromDate));
                if (bePastMonthRange != null && startDate > bePastMonthRange.FromDate) {
                    if (periodCount == 0) {
                        targetPeriodDate.DateFrom = bePastMonthRange.FromDate;
                    }
                    targetPeriodDate.DateTo = bePastMonthRange.ToDate;
                } else {
                    // Otherwise the same month is looked up in the current ranges within the same
                    // window, and the result is used without a null check, so such a range must
                    // exist.
                    BEMonthRange beMonthRange = currentMonthRangeList.Find(monthRange =>
                        monthRange.Month == month && (basisPeriodDate.DateFrom <= monthRange.FromDate && basisPeriodDate.DateTo >= monthRange.FromDate));
                    if (periodCount == 0) {
                        targetPeriodDate.DateFrom = beMonthRange.FromDate;
                    }
                    targetPeriodDate.DateTo = beMonthRange.ToDate;
                }
            }
        }

        #endregion  ph_Qqut 四半期計算
    }
}
