/*
 * Builds the twelve month ranges of an accounting term and answers questions about them, with
 * parallel overloads for BEMonthRange and BEPastMonthRange lists. GetNextMonthRange works out a
 * one-year end date from a start date and passes both dates to GetInitialMonthRanges. That method
 * walks back from the end date one month at a time, fills in dates, month numbers and order
 * numbers, and returns the slots sorted by order. The lookup methods then search such a list in
 * order: lookups by date find the first range that contains the date and respect its State flag,
 * while lookups by month number return a clone whatever the State. Quarter and half spans run from
 * the earliest start to the latest end of the matching slots, and GetPastMonthRangeList joins the
 * month ranges of the past terms that overlap a date window.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using TORMETO.BaseFramework;

namespace TORMETO.Acc.BusinessEntity
{
    /// <summary>
    /// 月範囲に関わるツール
    /// </summary>
    public static class MonthRangeTool
    {
        /// <summary>
        /// 指定した日付を含む月を取得する
        /// </summary>
        /// <param name="monthRangeList"></param>
        /// <param name="targetDate"></param>
        /// <returns></returns>
        public static int GetContainMonth(List<BEMonthRange> monthRangeList, IntDate targetDate)
        {
            // A null list gives -1, the same value as a date outside every range or a date inside
            // a range whose State is false, so callers cannot tell these cases apart.
            if (monthRangeList == null)
            {
                return -1;
            }
            // 
            // チェック対象を選択する
            // ここで入力された月範囲の中に指定した日付があればそれを結果として返し、
            // なければnullを返す
            //
            BEMonthRange foundRange = monthRangeList.Find(delegate(BEMonthRange monthRange)
            {
                // Both bounds are inclusive, and Find stops at the first match in list order; if
                // that range is inactive the method returns -1 and does not go on to check later
                // ranges.
                if (monthRange.FromDate <= targetDate
                    && monthRange.ToDate >= targetDate)
                {
                    return true;
                }
                else
                {
                    return false;
                }
            });
            // 
            // 指定した日付を含む月が存在する場合、その月を返す
            //
            if (foundRange != null && foundRange.State)
            {
                // Only an active range reports its month number; for a list from
                // GetInitialMonthRanges that number is between 1 and 12.
                return foundRange.Month;
            }
            return -1;
        }

        /// <summary>
        /// 指定した日付を含む月を取得する
        /// </summary>
        /// <param name="monthRangeList"></param>
        /// <param name="targetDate"></param>
        /// <returns></returns>
        public static BEMonthRange GetContainMonthRangeObject(List<BEMonthRange> monthRangeList, IntDate targetDate)
        {
            // The search and State rule are the same as in GetContainMonth, but the match is
            // returned as the list's own object rather than a clone, so changes made by the caller
            // show up in the list.
            if (monthRangeList == null)
            {
                return null;
            }
            // 
            // チェック対象を選択する
            // ここで入力された月範囲の中に指定した日付があればそれを結果として返し、
            // なければnullを返す
            //
            BEMonthRange foundRange = monthRangeList.Find(delegate(BEMonthRange monthRange)
            {
                if (monthRange.FromDate <= targetDate
                    && monthRange.ToDate >= targetDate)
                {
                    return true;
                }
                else
                {
                    return false;
                }
            });
            // 
            // 指定した日付を含む月が存在する場合、その月を返す
            //
            if (foundRange != null && foundRange.State)
            {
                return foundRange;
            }
            return null;
        }

        /// <summary>
        /// 指定した期間が触れる月を返す
        /// </summary>
        /// <param name="monthRangeList"></param>
        /// <param name="targetPeriod"></param>
        /// <returns></returns>
        public static List<BEMonthRange> GetContainMonthRangeList(List<BEMonthRange> monthRangeList, PeriodDate targetPeriod)
        {
            // A null list gives null; a period whose DateFrom is after DateTo gives an empty list,
            // because the loop body never runs.
            if (monthRangeList == null)
            {
                return null;
            }

            List<BEMonthRange> containMonthRangeList = new List<BEMonthRange>();

            Int32 cnt = 0;
            Int32 month = 0;
            BEMonthRange monthRange;
            // Walks the period one day at a time, so the cost is the number of days times the list
            // length; for example, 2024-04-01..2024-06-30 makes 91 date lookups, each followed by
            // a month lookup.
            while (targetPeriod.DateFrom.AddDays(cnt) <= targetPeriod.DateTo)
            {
                // A day with no active range gives -1, which matches no month number in a list
                // from GetInitialMonthRanges, so the month lookup returns null and that day is
                // skipped.
                month = GetContainMonth(monthRangeList, targetPeriod.DateFrom.AddDays(cnt));
                monthRange = GetMonthRangeObject(monthRangeList, month);

                //
                // かぶった月をリストに加える
                //
                if (monthRange != null && !containMonthRangeList.Exists(m => m.Month == monthRange.Month))
                {
                    containMonthRangeList.Add(monthRange);
                }

                cnt++;
            }

            // The list is never null at this point; it is empty when the period touches no active
            // range.
            return containMonthRangeList;
        }

        /// <summary>
        /// 指定した月の始めから終わりを返す
        /// </summary>
        /// <param name="monthRangeList"></param>
        /// <param name="targetMonth"></param>
        /// <returns></returns>
        public static PeriodDate GetContainPeriod(List<BEMonthRange> monthRangeList, Int32 targetMonth)
        {
            // Matching is by Month alone, using the first entry with that number; an entry whose
            // State is false gives null, the same as a month that is absent.
            if (monthRangeList == null)
            {
                return null;
            }
            // 
            // チェック対象を選択する
            // ここで入力された月範囲の中に指定した月があればそれを結果として返し、
            // なければnullを返す
            //
            BEMonthRange foundRange = monthRangeList.Find(delegate(BEMonthRange monthRange)
            {
                if (monthRange.Month == targetMonth)
                {
                    return true;
                }
                else
                {
                    return false;
                }
            });
            // 
            // 指定した月が存在する場合、その期間を返す
            //
            if (foundRange != null && foundRange.State)
            {
                // Returns a new PeriodDate that copies the range's two bounds, so the caller can
                // change the period without touching the list entry.
                return new PeriodDate() { DateFrom = foundRange.FromDate, DateTo = foundRange.ToDate };
            }
            return null;
        }

        /// <summary>
        /// 指定した月の月範囲を取得する
        /// </summary>
        /// <param name="monthRangeList"></param>
        /// <param name="targetMonth"></param>
        /// <returns></returns>
        public static BEMonthRange GetMonthRangeObject(List<BEMonthRange> monthRangeList, Int32 targetMonth)
        {
            if (monthRangeList == null)
            {
                return null;
            }
            // 
            // チェック対象を選択する
            // ここで入力された月範囲の中に指定した月があればその複製を結果として返し、
            // なければnullを返す
            //
            BEMonthRange foundRange = monthRangeList.Find(delegate(BEMonthRange monthRange)
            {
                // Unlike the lookups by date, this one does not check State, so an inactive slot
                // is still returned.
                if (monthRange.Month == targetMonth)
                {
                    return true;
                }
                else
                {
                    return false;
                }
            });

            if (foundRange == null)
            {
                return null;
            }
            // Returns Clone() of the entry rather than the stored reference, unlike
            // GetContainMonthRangeObject, which hands back the list's own object.
            return foundRange.Clone();
        }

        /// <summary>
        /// 指定した年月の月範囲を取得する
        /// </summary>
        /// <param name="monthRangeList"></param>
        /// <param name="targetYear"></param>
        /// <param name="targetMonth"></param>
        /// <returns></returns>
        public static BEMonthRange GetMonthRangeObject(List<BEMonthRange> monthRangeList, Int32 targetYear, Int32 targetMonth)
        {
            if (monthRangeList == null)
            {
                return null;
            }
            // 
            // チェック対象を選択する
            // ここで入力された月範囲の中に指定した年月があればその複製を結果として返し、
            // なければnullを返す
            //
            BEMonthRange foundRange = monthRangeList.Find(delegate(BEMonthRange monthRange)
            {
                // Year and Month must both match; the first entry that satisfies both is cloned.
                if (monthRange.Year == targetYear && monthRange.Month == targetMonth)
                {
                    return true;
                }
                else
                {
                    return false;
                }
            });

            if (foundRange == null)
            {
                return null;
            }
            return foundRange.Clone();
        }

        /// <summary>
        /// 四半期を取得する
        /// </summary>
        /// <param name="quarterMode"></param>
        public static PeriodDate GetQuarterPeriod(List<BEMonthRange> monthRangeList, QuarterMode quarterMode)
        {
            // Stays null until a slot with the requested QuarterMode is seen, so a null result
            // means either a null list or no matching slot.
            PeriodDate period = null;
            if (monthRangeList == null)
            {
                return period;
            }

            // State is not checked, so inactive slots widen the span too; the result runs from the
            // earliest FromDate to the latest ToDate, e.g. slots 04-01..04-30, 05-01..05-31 and
            // 06-01..06-30 give 04-01..06-30.
            monthRangeList.ForEach(delegate(BEMonthRange monthRange)
            {
                if (monthRange.QuarterMode == quarterMode)
                {
                    // The first match sets both bounds; the two comparisons after it then change
                    // nothing for that same slot.
                    if (period == null)
                    {
                        period = new PeriodDate();
                        period.DateFrom = monthRange.FromDate;
                        period.DateTo = monthRange.ToDate;
                    }
                    if (period.DateFrom > monthRange.FromDate)
                    {
                        period.DateFrom = monthRange.FromDate;
                    }
                    if (period.DateTo < monthRange.ToDate)
                    {
                        period.DateTo = monthRange.ToDate;
                    }
                }
            });

            return period;
        }

        /// <summary>
        /// 半期を取得する
        /// </summary>
        /// <param name="halfMode"></param>
        public static PeriodDate GetHalfPeriod(List<BEMonthRange> monthRangeList, HalfMode halfMode)
        {
            PeriodDate period = null;
            if (monthRangeList == null)
            {
                return period;
            }

            // Uses the same min/max union as GetQuarterPeriod but keyed on HalfMode, so six
            // contiguous slots give the first slot's start through the last slot's end.
            monthRangeList.ForEach(delegate(BEMonthRange monthRange)
            {
                if (monthRange.HalfMode == halfMode)
                {
                    if (period == null)
                    {
                        period = new PeriodDate();
                        period.DateFrom = monthRange.FromDate;
                        period.DateTo = monthRange.ToDate;
                    }
                    if (period.DateFrom > monthRange.FromDate)
                    {
                        period.DateFrom = monthRange.FromDate;
                    }
                    if (period.DateTo < monthRange.ToDate)
                    {
                        period.DateTo = monthRange.ToDate;
                    }
                }
            });

            return period;
        }

        /// <summary>
        /// 指定した四半期が定義内に存在するか確認する
        /// </summary>
        /// <param name="quarterMode"></param>
        /// <returns></returns>
        public static Boolean IsExistQuarter(List<BEMonthRange> monthRangeList, QuarterMode quarterMode)
        {
            if (monthRangeList == null)
            {
                return false;
            }
            // True when any entry carries the quarter mode, whether or not its State is true.
            return (monthRangeList.Find(delegate(BEMonthRange monthRange)
            {
                if (monthRange.QuarterMode == quarterMode)
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }) != null);
        }

        /// <summary>
        /// 指定した半期が定義内に存在するか確認する
        /// </summary>
        /// <param name="halfMode"></param>
        /// <returns></returns>
        public static Boolean IsExistHalf(List<BEMonthRange> monthRangeList, HalfMode halfMode)
        {
            if (monthRangeList == null)
            {
                return false;
            }
            // True when any entry carries the half mode; State is ignored here as well.
            return (monthRangeList.Find(delegate(BEMonthRange monthRange)
            {
                if (monthRange.HalfMode == halfMode)
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }) != null);
        }

        /// <summary>
        /// 指定した日付を元に月範囲のリストを作る
        /// </summary>
        /// <param name="startDate"></param>
        /// <param name="endDate"></param>
        /// <returns></returns>
        public static List<BEMonthRange> GetInitialMonthRanges(IntDate startDate, IntDate endDate)
        {
            // The returned list always holds exactly twelve entries; slots outside the term keep
            // State false.
            List<BEMonthRange> monthRangeList = new List<BEMonthRange>();

            BEMonthRange[] targetMonthRange = new BEMonthRange[12];
            // Quarter and half are assigned by position in the array, not by calendar month: slots
            // 1–3 get Qtr1, 4–6 Qtr2, 7–9 Qtr3 and 10–12 Qtr4, while slots 1–6 get Half1 and 7–12
            // get Half2.
            for (int i = 0; i < 12; i++)
            {
                targetMonthRange[i] = new BEMonthRange();

                Int32 masterNum = i + 1;
                if (masterNum <= 3)  //1,2,3月
                {
                    targetMonthRange[i].QuarterMode = QuarterMode.Qtr1;//第１四半期
                    targetMonthRange[i].HalfMode = HalfMode.Half1;//上半期
                }
                else if (4 <= masterNum && masterNum <= 6)//4,5,6月
                {
                    targetMonthRange[i].QuarterMode = QuarterMode.Qtr2;//第２四半期
                    targetMonthRange[i].HalfMode = HalfMode.Half1;//上半期
                }
                else if (7 <= masterNum && masterNum <= 9)//7,8,9月
                {
                    targetMonthRange[i].QuarterMode = QuarterMode.Qtr3;//第３四半期
                    targetMonthRange[i].HalfMode = HalfMode.Half2;//下半期
                }
                else if (9 <= masterNum)//10,11,12月
                {
                    targetMonthRange[i].QuarterMode = QuarterMode.Qtr4;//第４四半期
                    targetMonthRange[i].HalfMode = HalfMode.Half2;//下半期
                }
                // Every slot starts inactive; the backward walk below turns on only the slots it
                // fills.
                targetMonthRange[i].State = false;
            }

            IntDate currentEndDate = endDate;

            // When endDate is the last day of its month, months are cut on calendar boundaries;
            // otherwise each month ends on endDate's day number, so an end date on the 20th gives
            // ranges from the 21st to the 20th.
            bool isSameEndDateMode = (endDate.Day == IntDate.DaysInMonth(endDate.Year, endDate.Month));
            // The original day number is stored separately because currentEndDate moves on each
            // pass and can be pulled down by a short month.
            int currentEndDateOfDay = endDate.Day;

            //
            // 最下部の項目を取る
            //
            BEMonthRange targetRange = null;
            Int32 targetRangeIndex = 0;
            Int32 i2;
            // Fills one month per pass, working back from slot 12 until a computed start reaches
            // startDate; targetRangeIndex finishes as the number of active slots.
            for (Int32 i = 0; i < 12; i++)
            {
                //
                // 今回は順番が逆（９月、８月、７月、６月・・・）
                //
                i2 = 12 - 1 - i;

                targetMonthRange[i2].State = true;
                targetRangeIndex++;

                targetRange = targetMonthRange[i2];

                //
                // 末日を代入
                //
                targetMonthRange[i2].ToDate = currentEndDate;

                //
                // 月初日を検索
                //
                if (isSameEndDateMode)
                {
                    //
                    // 初月（8月）の父月末日を求める
                    //
                    targetMonthRange[i2].FromDate = new DateTime(currentEndDate.Year, currentEndDate.Month, 1);

                    // In calendar mode the previous month ends the day before this month's first
                    // day, e.g. a first day of 2024-03-01 gives 2024-02-29.
                    currentEndDate = targetMonthRange[i2].FromDate.AddDays(-1);
                }
                else
                {
                    //
                    // 初月（8月）の父月末日を求める
                    //
                    // ７月、６月・・・の月末日を求める→１つ前月（７月）の父月末日を求める
                    currentEndDate = currentEndDate.AddMonths(-1);

                    // currentEndDateは１つ前月（７月）の父月末日であり、この月の末日
                    Int32 days = IntDate.DaysInMonth(currentEndDate.Year, currentEndDate.Month);
                    // Pins the cut back to endDate's day, capped at the month's length, so a short
                    // month does not lower later cuts: with endDate 2024-03-30, February is cut at
                    // 02-29 and March starts 03-01, then January is cut at 01-30, not 01-29.
                    currentEndDate = new DateTime(currentEndDate.Year, currentEndDate.Month, Math.Min(days, currentEndDateOfDay));

                    //
                    // 上のcurrentEndDateは前月の末日
                    // その翌日を月初日とする
                    // 
                    targetMonthRange[i2].FromDate = currentEndDate.AddDays(1);
                }

                // Once a computed start reaches or passes startDate, that slot is clipped to
                // startDate and the walk stops; start 2023-04-01 with end 2024-03-31 fills all
                // twelve slots and stops in slot 1.
                if (targetMonthRange[i2].FromDate <= startDate)
                {
                    // 算出した日付は前の月の日付が含まれているので、月初日に設定
                    targetMonthRange[i2].FromDate = startDate;
                    break;
                }
            }
            // targetRange is the last slot filled. Setting its start again covers the case where
            // all twelve passes run without the break, so a term longer than twelve months has its
            // first slot stretched back to startDate.
            if (targetRange != null)
            {
                targetRange.FromDate = startDate;
            }

            //
            // 各ラベルの表示する（ただし逆）
            //
            Int32 masterMonth = targetMonthRange[12 - 1].ToDate.Month;
            Int32 orderNo;
            // Month labels count back from the month of slot 12's ToDate, wrapping from 1 to 12,
            // so every slot gets a label, active or not; a 2024-01-01..2024-03-31 term reads 4
            // through 12, then 1, 2, 3 from slot 1 to slot 12.
            for (Int32 i = 0; i < 12; i++)
            {
                i2 = 12 - 1 - i;
                targetMonthRange[i2].Month = masterMonth;

                // 算出した月が1月ならば、12月に逆戻りさせる
                masterMonth--;
                if (masterMonth < 1)
                {
                    masterMonth = 12;
                }

                //
                // 順番を入力する（1から)
                //
                orderNo = targetRangeIndex - i;
                // Order numbers count back from targetRangeIndex and wrap by adding 12, so the
                // first active slot gets 1; in the three-month example slots 10–12 get 1–3 and
                // slots 1–9 get 4–12, which puts the inactive months after the active ones once
                // sorted.
                if (orderNo < 1)
                {
                    orderNo = orderNo + 12;
                }
                targetMonthRange[i2].OrderNumber = orderNo;
                targetMonthRange[i2].Id = orderNo;
            }

            //
            // リストに格納する
            //
            monthRangeList.AddRange(targetMonthRange);
            // Sorting by OrderNumber puts the first active month first; subtracting the two
            // numbers cannot overflow because both lie between 1 and 12.
            monthRangeList.Sort(delegate(BEMonthRange x, BEMonthRange y)
            {
                return x.OrderNumber - y.OrderNumber;
            }
            );

            return monthRangeList;
        }

        /// <summary>
        /// 指定した日付を含む月を取得する
        /// </summary>
        /// <param name="monthRangeList"></param>
        /// <param name="targetDate"></param>
        /// <returns></returns>
        public static Int32 GetContainMonth(List<BEPastMonthRange> monthRangeList, IntDate targetDate)
        {
            // Applies the same rules as the BEMonthRange overload: the first range containing the
            // date decides the result, and an inactive range or a null list gives -1.
            if (monthRangeList == null)
            {
                return -1;
            }

            // 
            // チェック対象を選択する
            // ここで入力された月範囲の中に指定した日付があればそれを結果として返し、
            // なければnullを返す
            //
            BEPastMonthRange pastMonthRange = monthRangeList.Find(delegate(BEPastMonthRange monthRange)
            {
                if (monthRange.FromDate <= targetDate
                    && monthRange.ToDate >= targetDate)
                {
                    return true;
                }
                else
                {
                    return false;
                }
            });

            // 
            // 指定した日付を含む月が存在する場合、その月を返す
            //
            if (pastMonthRange != null && pastMonthRange.State)
            {
                return pastMonthRange.Month;
            }

            return -1;
        }

        /// <summary>
        /// 指定した期間が触れる月を返す
        /// </summary>
        /// <param name="monthRangeList"></param>
        /// <param name="targetPeriod"></param>
        /// <returns></returns>
        public static List<BEPastMonthRange> GetContainMonthRangeList(List<BEPastMonthRange> monthRangeList, PeriodDate targetPeriod)
        {
            if (monthRangeList == null)
            {
                return null;
            }

            // Starts empty and is returned as is when no day of the period falls in an active
            // entry.
            List<BEPastMonthRange> containMonthRangeList = new List<BEPastMonthRange>();

            Int32 cnt = 0;
            Int32 month = 0;
            BEPastMonthRange monthRange;
            // A day-by-day walk as in the BEMonthRange overload; when several entries share a
            // month number, as in a list joined across terms, the lookup by month alone returns
            // the first of them and later ones with the same number are dropped.
            while (targetPeriod.DateFrom.AddDays(cnt) <= targetPeriod.DateTo)
            {
                month = GetContainMonth(monthRangeList, targetPeriod.DateFrom.AddDays(cnt));
                monthRange = GetMonthRangeObject(monthRangeList, month);

                //
                // かぶった月をリストに加える
                //
                if (monthRange != null && !containMonthRangeList.Exists(m => m.Month == monthRange.Month))
                {
                    containMonthRangeList.Add(monthRange);
                }

                cnt++;
            }

            return containMonthRangeList;
        }

        /// <summary>
        /// 指定した月の始めから終わりを返す
        /// </summary>
        /// <param name="monthRangeList"></param>
        /// <param name="targetMonth"></param>
        /// <returns></returns>
        public static PeriodDate GetContainPeriod(List<BEPastMonthRange> monthRangeList, Int32 targetMonth)
        {
            if (monthRangeList == null)
            {
                return null;
            }

            // 
            // チェック対象を選択する
            // ここで入力された月範囲の中に指定した月があればそれを結果として返し、
            // なければnullを返す
            //
            BEPastMonthRange pastMonthRange = monthRangeList.Find(delegate(BEPastMonthRange monthRange)
            {
                // Matches by Month only and needs State to be true, as in the BEMonthRange
                // overload.
                if (monthRange.Month == targetMonth)
                {
                    return true;
                }
                else
                {
                    return false;
                }
            });

            // 
            // 指定した月が存在する場合、その期間を返す
            //
            if (pastMonthRange != null && pastMonthRange.State)
            {
                return new PeriodDate() { DateFrom = pastMonthRange.FromDate, DateTo = pastMonthRange.ToDate };
            }

            return null;
        }

        /// <summary>
        /// 指定した月の月範囲を取得する
        /// </summary>
        /// <param name="monthRangeList"></param>
        /// <param name="targetMonth"></param>
        /// <returns></returns>
        public static BEPastMonthRange GetMonthRangeObject(List<BEPastMonthRange> monthRangeList, Int32 targetMonth)
        {
            if (monthRangeList == null)
            {
                return null;
            }

            // 
            // チェック対象を選択する
            // ここで入力された月範囲の中に指定した月があればその複製を結果として返し、
            // なければnullを返す
            //
            BEPastMonthRange pastMonthRange = monthRangeList.Find(delegate(BEPastMonthRange monthRange)
            {
                if (monthRange.Month == targetMonth)
                {
                    return true;
                }
                else
                {
                    return false;
                }
            });

            // An absent month gives null; State is not checked, so an inactive entry is still
            // cloned and returned.
            if (pastMonthRange == null)
            {
                return null;
            }

            return pastMonthRange.Clone();
        }

        /// <summary>
        /// 指定した年月の月範囲を取得する
        /// </summary>
        /// <param name="monthRangeList"></param>
        /// <param name="targetYear"></param>
        /// <param name="targetMonth"></param>
        /// <returns></returns>
        public static BEPastMonthRange GetMonthRangeObject(List<BEPastMonthRange> monthRangeList, Int32 targetYear, Int32 targetMonth)
        {
            if (monthRangeList == null)
            {
                return null;
            }

            // 
            // チェック対象を選択する
            // ここで入力された月範囲の中に指定した年月があればその複製を結果として返し、
            // なければnullを返す
            //
            BEPastMonthRange pastMonthRange = monthRangeList.Find(delegate(BEPastMonthRange monthRange)
            {
                // Both Year and Month must match, so the same month number in different years can
                // be told apart.
                if (monthRange.Year == targetYear && monthRange.Month == targetMonth)
                {
                    return true;
                }
                else
                {
                    return false;
                }
            });

            if (pastMonthRange == null)
            {
                return null;
            }

            return pastMonthRange.Clone();
        }

        /// <summary>
        /// 四半期を取得する
        /// </summary>
        /// <param name="quarterMode"></param>
        public static PeriodDate GetQuarterPeriod(List<BEPastMonthRange> monthRangeList, QuarterMode quarterMode)
        {
            PeriodDate period = null;

            if (monthRangeList == null)
            {
                return period;
            }

            // Takes the earliest start and latest end over every entry with the quarter mode,
            // active or not; gives null when none match.
            monthRangeList.ForEach(delegate(BEPastMonthRange pastMonthRange)
            {
                if (pastMonthRange.QuarterMode == quarterMode)
                {
                    if (period == null)
                    {
                        period = new PeriodDate();
                        period.DateFrom = pastMonthRange.FromDate;
                        period.DateTo = pastMonthRange.ToDate;
                    }

                    if (period.DateFrom > pastMonthRange.FromDate)
                    {
                        period.DateFrom = pastMonthRange.FromDate;
                    }

                    if (period.DateTo < pastMonthRange.ToDate)
                    {
                        period.DateTo = pastMonthRange.ToDate;
                    }
                }
            });

            return period;
        }

        /// <summary>
        /// 半期を取得する
        /// </summary>
        /// <param name="halfMode"></param>
        public static PeriodDate GetHalfPeriod(List<BEPastMonthRange> monthRangeList, HalfMode halfMode)
        {
            PeriodDate period = null;
            if (monthRangeList == null)
            {
                return period;
            }

            // Same union keyed on HalfMode; gives null when no entry has that half or the list is
            // null.
            monthRangeList.ForEach(delegate(BEPastMonthRange monthRange)
            {
                if (monthRange.HalfMode == halfMode)
                {
                    if (period == null)
                    {
                        period = new PeriodDate();
                        period.DateFrom = monthRange.FromDate;
                        period.DateTo = monthRange.ToDate;
                    }

                    if (period.DateFrom > monthRange.FromDate)
                    {
                        period.DateFrom = monthRange.FromDate;
                    }

                    if (period.DateTo < monthRange.ToDate)
                    {
                        period.DateTo = monthRange.ToDate;
                    }
                }
            });

            return period;
        }

        /// <summary>
        /// 指定した四半期が定義内に存在するか確認する
        /// </summary>
        /// <param name="quarterMode"></param>
        /// <returns></returns>
        public static Boolean IsExistQuarter(List<BEPastMonthRange> monthRangeList, QuarterMode quarterMode)
        {
            if (monthRangeList == null)
            {
                return false;
            }

            // True when any entry has the quarter mode, whatever its State.
            return (monthRangeList.Find(delegate(BEPastMonthRange monthRange)
            {
                if (monthRange.QuarterMode == quarterMode)
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }) != null);
        }

        /// <summary>
        /// 指定した半期が定義内に存在するか確認する
        /// </summary>
        /// <param name="halfMode"></param>
        /// <returns></returns>
        public static Boolean IsExistHalf(List<BEPastMonthRange> monthRangeList, HalfMode halfMode)
        {
            if (monthRangeList == null)
            {
                return false;
            }

            // True when any entry has the half mode, whatever its State.
            return (monthRangeList.Find(delegate(BEPastMonthRange monthRange)
            {
                if (monthRange.HalfMode == halfMode)
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }) != null);
        }

        /// <summary>
        /// 指定した日付を元に月範囲のリストを作る
        /// </summary>
        /// <param name="startDate"></param>
        /// <returns></returns>
        public static List<BEMonthRange> GetNextMonthRange(IntDate startDate)
        {
            //
            // 期首の日付から期末の日付を取得する
            //
            IntDate endDate = IntDate.Empty;
            // A start of 29 February in a leap year adds a year without subtracting a day; any
            // other start ends the day before the same date next year, e.g. 2023-04-01 gives
            // 2024-03-31.
            if (IntDate.IsLeapYear(startDate.Year)
                && startDate.Month == 2 && startDate.Day == 29)
            {
                endDate = startDate.AddYears(1);
            }
            else
            {
                endDate = startDate.AddYears(1).AddDays(-1);
            }

            //
            // 有効な期末の日付であるか確認をする
            //
            if (!EntityValidator.IsSafeYear(endDate.Year))
            {
                // An end year that EntityValidator.IsSafeYear rejects is replaced by
                // IntDate.MaxDate before the ranges are built.
                endDate = IntDate.MaxDate;
            }

            // The end date decides the cutting mode in GetInitialMonthRanges: a month-end date
            // such as 2024-03-31 gives calendar months.
            return MonthRangeTool.GetInitialMonthRanges(startDate, endDate);
        }

        /// <summary>
        /// 開始日と終了日にフィットする
        /// </summary>
        /// <param name="pastCompTermList"></param>
        /// <param name="fromDate"></param>
        /// <param name="toDate"></param>
        /// <returns></returns>
        /// <remarks>
        /// [受け入れシステム無関係]
        /// </remarks>
        public static List<BEPastMonthRange> GetPastMonthRangeList(IEnumerable<BEPastCompTerm> pastCompTermList, IntDate fromDate, IntDate toDate)
        {
            // A null sequence or a reversed window yields an empty list, not null, unlike the
            // lookup methods above.
            if (pastCompTermList == null || fromDate > toDate)
            {
                return new List<BEPastMonthRange>();
            }

            Func<BEPastCompTerm, Boolean> IsAppropriatePastCompTerm = (BEPastCompTerm target) =>
            {
                // Because fromDate <= toDate here, the test reduces to StartDate <= toDate and
                // EndDate >= fromDate, i.e. any overlap; a term 2022-04-01..2023-03-31 is kept for
                // a window 2023-03-01..2023-05-31.
                return (target.StartDate <= fromDate || target.StartDate <= toDate)
                    && (fromDate <= target.EndDate || toDate <= target.EndDate);
            };

            // Terms are ordered by StartDate before their month ranges are joined, so the result
            // follows term order, with each term's ranges in that term's own list order.
            return pastCompTermList
                .Where(IsAppropriatePastCompTerm)
                .OrderBy(target => target.StartDate)
                .SelectMany(target => target.PastMonthRangeList)
                .ToList();
        }
    }
}
