/*
 * Computes the next scheduled date of a reserve entry from its BEReserve settings. It returns
 * empty once the entry is finished, then picks a start date and searches forward according to the
 * execution type. The monthly case uses GetMonthList and either a fixed day clamped to the month
 * end or the dates from GetDateListByOrdinalDayOfWeek. The weekly case uses GetDayOfWeekList,
 * daily returns the start date, and once returns ReserveDate. The helpers turn flag enums into
 * lists, are public on their own, and no state is kept between calls.
 */
using System;
using System.Collections.Generic;
using TORMETO.BaseFramework;

namespace TORMETO.Acc.BusinessEntity
{
    /// <summary>
    /// 積立金計算ツールクラス
    /// </summary>
    public static class ReserveTool
    {
        /// <summary>
        /// 積立予定日のみを算出する。
        /// </summary>
        /// <param name="beReserve"></param>
        /// <returns></returns>
        public static IntDate GetNextScheduledDate(BEReserve beReserve)
        {
            // ret stays default(IntDate) if Type matches none of the switch cases below.
            IntDate ret = default(IntDate);

            // d is the earliest date the next reserve may fall on: ReserveDate when nothing has
            // been registered yet, otherwise the day after LastRegistDate.
            IntDate d = default(IntDate);

            // 積立済件数>0かつ残件数==0
            // または
            // 実行タイプが「1回限り」かつ最終積立実行日が空でない
            // は空を返す。
            if (beReserve.TotalCount > 0 && beReserve.RemainCount == 0 ||
                beReserve.Type == ReserveJournalType.Once && beReserve.LastRegistDate != IntDate.Empty)
                return IntDate.Empty;

            // 最終積立日が空ならば集計開始日から
            // なければ最終積立日の次の日から
            if (beReserve.LastRegistDate == IntDate.Empty)
                d = beReserve.ReserveDate;
            else
                d = beReserve.LastRegistDate.AddDays(1);

            // 実行タイプにより処理を分岐
            switch (beReserve.Type)
            {
                // 毎月実行
                case ReserveJournalType.Monthly:

                    // 月が指定されていなければ空を返す。
                    if (beReserve.Month == MonthFlags.None)
                        return default(IntDate);

                    // 指定対象月のリスト取得
                    List<int> lMonths = GetMonthList(beReserve.Month);

                    // 日指定ならば
                    if ((int)beReserve.Day != 0)
                    {
                        // dの年月で仮日付を作成（存在しない日は月末日）
                        if (!IntDate.Validate(d.Year * 10000 + d.Month * 100 + (int)beReserve.Day))
                        {
                            // When Day does not exist in d's month, for example 31 in a 30-day
                            // month, the candidate is clamped to the last day of that month.
                            int days = IntDate.DaysInMonth(d.Year, d.Month);
                            ret = new IntDate(new DateTime(d.Year, d.Month, days));
                        }
                        else
                        {
                            ret = new IntDate(new DateTime(d.Year, d.Month, (int)beReserve.Day));
                        }

                        // Steps month by month until the candidate is not before d and lies in a
                        // selected month. A fixed day earlier than d in d's own month is therefore
                        // pushed into a later month.
                        while (IntDate.Compare(ret, d) < 0 || 
                            !lMonths.Contains(ret.Month))
                        {
                            // 次の月へ
                            ret = ret.AddMonths(1);
                        }

                        // retの年月の対象日付
                        if (!IntDate.Validate(ret.Year * 10000 + ret.Month * 100 + (int)beReserve.Day))
                        {
                            // The day is rebuilt from beReserve.Day for the month finally reached,
                            // so a day that was clamped in an earlier short month does not stay
                            // clamped in a longer one.
                            int days = IntDate.DaysInMonth(ret.Year, ret.Month);
                            ret = new IntDate(new DateTime(ret.Year, ret.Month, days));
                        }
                        else
                        {
                            ret = new IntDate(new DateTime(ret.Year, ret.Month, (int)beReserve.Day));
                        }
                    }
                    // 構成日（第一週、第二週、第三週、第四週、最終週）・曜日（日、月、火、水、木、金、土）指定
                    // 構成日・曜日がどちらか欠けていれば空を返す。
                    else if (beReserve.WeekIndex != WeekIndexFlags.None && beReserve.DayOfWeek != DayOfWeekFlags.None)
                    {
                        // The search starts at d itself, and lDates is first built for d's month,
                        // so ordinal dates earlier than d in that month are never chosen.
                        ret = d;

                        // 月防備
                        int preMonth = ret.Month;

                        // 対象月の日付リストを算出
                        var lDates = GetDateListByOrdinalDayOfWeek(ret.Year, ret.Month, beReserve.WeekIndex, beReserve.DayOfWeek);

                        // 算出した日付に該当するまで進める
                        while (true)
                        {
                            // 月が変わった、または対象月でなければ対象月の月初へ
                            if (preMonth != ret.Month || !lMonths.Contains(ret.Month))
                            {
                                // The month is advanced until it is a selected one; the date then
                                // resets to day 1 and the candidate list is rebuilt. preMonth
                                // records that month so the reset does not repeat on every day.
                                while (!lMonths.Contains(ret.Month))
                                {
                                    ret = ret.AddMonths(1);
                                }

                                ret = new IntDate(ret.Year * 10000 + ret.Month * 100 + 1);
                                lDates = GetDateListByOrdinalDayOfWeek(ret.Year, ret.Month, beReserve.WeekIndex, beReserve.DayOfWeek);
                                preMonth = ret.Month;
                            }

                            // The day-by-day walk ends at the first date on or after d that is in
                            // the current month's list. When a month has no match, the walk runs
                            // into the next month and the reset above runs.
                            if (lDates.Contains(ret))
                                break;

                            ret = ret.AddDays(1);
                        }

                    }
                    // どちらか欠けていれば空
                    else
                        return default(IntDate);

                    break;

                // 毎週
                case ReserveJournalType.Weekly:

                    // 曜日指定なしならば空を返す。
                    if (beReserve.DayOfWeek == DayOfWeekFlags.None)
                        return default(IntDate);

                    // 指定した曜日のリストを取得
                    List<DayOfWeek> lDayOfWeeks = GetDayOfWeekList(beReserve.DayOfWeek);

                    // 指定した曜日に合致するまで1日進める
                    ret = d;
                    // Because ret starts at d, the Compare part always holds, and the loop simply
                    // advances at most six days to the first selected weekday.
                    while (!(IntDate.Compare(ret, d) >= 0 &&
                        lDayOfWeeks.Contains(ret.ToDateTime().DayOfWeek)))
                    {
                        ret = ret.AddDays(1);
                    }

                    break;

                // 毎日
                case ReserveJournalType.Daily:

                    ret = d;

                    // ret equals d here, so the loop body never runs and Daily returns d itself.
                    while (IntDate.Compare(ret, d) < 0)
                    {
                        ret = ret.AddDays(1);                        
                    }

                    break;

                // 1回限り
                case ReserveJournalType.Once:
                    // retは実行日のまま
                    ret = beReserve.ReserveDate;
                    // The guard at the top has already returned empty once LastRegistDate is set,
                    // so ReserveDate is returned as is.
                    break;
            }

            return ret;
        }

        /// <summary>
        /// フラグからリストを取得する。
        /// </summary>
        /// <param name="monthFlags"></param>
        /// <returns></returns>
        public static List<int> GetMonthList(MonthFlags monthFlags)
        {
            // Months come out in ascending order, 1 to 12, and None gives an empty list.
            List<int> lRet = new List<int>();
            if (monthFlags == MonthFlags.None) return lRet;
            if (monthFlags.HasFlag(MonthFlags.January)) lRet.Add(1);
            if (monthFlags.HasFlag(MonthFlags.February)) lRet.Add(2);
            if (monthFlags.HasFlag(MonthFlags.March)) lRet.Add(3);
            if (monthFlags.HasFlag(MonthFlags.April)) lRet.Add(4);
            if (monthFlags.HasFlag(MonthFlags.May)) lRet.Add(5);
            if (monthFlags.HasFlag(MonthFlags.June)) lRet.Add(6);
            if (monthFlags.HasFlag(MonthFlags.July)) lRet.Add(7);
            if (monthFlags.HasFlag(MonthFlags.August)) lRet.Add(8);
            if (monthFlags.HasFlag(MonthFlags.September)) lRet.Add(9);
            if (monthFlags.HasFlag(MonthFlags.October)) lRet.Add(10);
            if (monthFlags.HasFlag(MonthFlags.November)) lRet.Add(11);
            if (monthFlags.HasFlag(MonthFlags.December)) lRet.Add(12);

            return lRet;
        }

        /// <summary>
        /// フラグからリストを取得する。
        /// </summary>
        /// <param name="dayOfWeekFlags"></param>
        /// <returns></returns>
        public static List<DayOfWeek> GetDayOfWeekList(DayOfWeekFlags dayOfWeekFlags)
        {
            // Days come out from Sunday to Saturday, and None gives an empty list.
            List<DayOfWeek> lRet = new List<DayOfWeek>();
            if (dayOfWeekFlags == DayOfWeekFlags.None) return lRet;
            if (dayOfWeekFlags.HasFlag(DayOfWeekFlags.Sunday)) lRet.Add(DayOfWeek.Sunday);
            if (dayOfWeekFlags.HasFlag(DayOfWeekFlags.Monday)) lRet.Add(DayOfWeek.Monday);
            if (dayOfWeekFlags.HasFlag(DayOfWeekFlags.Tuesday)) lRet.Add(DayOfWeek.Tuesday);
            if (dayOfWeekFlags.HasFlag(DayOfWeekFlags.Wednesday)) lRet.Add(DayOfWeek.Wednesday);
            if (dayOfWeekFlags.HasFlag(DayOfWeekFlags.Thursday)) lRet.Add(DayOfWeek.Thursday);
            if (dayOfWeekFlags.HasFlag(DayOfWeekFlags.Friday)) lRet.Add(DayOfWeek.Friday);
            if (dayOfWeekFlags.HasFlag(DayOfWeekFlags.Saturday)) lRet.Add(DayOfWeek.Saturday);

            return lRet;
        }

        /// <summary>
        /// 指定年・月の指定対象週曜日の日付リストを取得する。
        /// </summary>
        /// <param name="year"></param>
        /// <param name="month"></param>
        /// <param name="weekIndexFlags"></param>
        /// <param name="dayOfWeekFlags"></param>
        /// <returns></returns>
        public static List<IntDate> GetDateListByOrdinalDayOfWeek(
            int year,
            int month,
            WeekIndexFlags weekIndexFlags,
            DayOfWeekFlags dayOfWeekFlags)
        {
            List<IntDate> lRet = new List<IntDate>();
            // The result is empty unless at least one week index and one weekday are selected.
            if (weekIndexFlags == WeekIndexFlags.None || dayOfWeekFlags == DayOfWeekFlags.None) return lRet;

            IntDate iDate = IntDate.Empty;
            // checked makes an out-of-range year throw OverflowException instead of wrapping
            // around.
            iDate = new IntDate(checked(year * 10000 + month * 100 + 1));

            // 指定対象の曜日リスト取得
            List<DayOfWeek> lDayOfWeeks = GetDayOfWeekList(dayOfWeekFlags);

            // weekIndex counts 7-day blocks from the 1st, not calendar weeks. Days 1–7 are index
            // 1, 8–14 index 2, 15–21 index 3, and 22–28 index 4; days 29–31 are index 5, which
            // none of the branches below selects.
            int weekIndex = 1;
            int count = 0;

            while (iDate.Month == month)
            {
                if (lDayOfWeeks.Contains(iDate.ToDateTime().DayOfWeek))
                {
                    // flags == (flags | X) holds exactly when X is set. Each branch tests a
                    // different weekIndex, so at most one can apply to a given day.
                    if (weekIndexFlags == (weekIndexFlags | WeekIndexFlags.First) && weekIndex == 1)
                    {
                        lRet.Add(iDate);
                    }
                    else if (weekIndexFlags == (weekIndexFlags | WeekIndexFlags.Second) && weekIndex == 2)
                    {
                        lRet.Add(iDate);
                    }
                    else if (weekIndexFlags == (weekIndexFlags | WeekIndexFlags.Third) && weekIndex == 3)
                    {
                        lRet.Add(iDate);
                    }
                    else if (weekIndexFlags == (weekIndexFlags | WeekIndexFlags.Fourth) && weekIndex == 4)
                    {
                        lRet.Add(iDate);
                    }
                }

                //一日後
                iDate = iDate.AddDays(1);
                count++;
                if (count == 7)
                {
                    weekIndex++;
                    count = 0;
                }
            }

            // もし 第五週を指定していたら
            if (weekIndexFlags == (weekIndexFlags | WeekIndexFlags.Last))
            {
                // Last is handled separately by scanning the month's final 7 days backwards, which
                // contain exactly one date of each weekday. For example, Last with Monday in a
                // 31-day month finds the Monday among days 25–31.
                iDate = new IntDate(checked(year * 10000 + month * 100 + IntDate.DaysInMonth(year, month)));
                count = 0;

                // 曜日が一致するかは不備なので、最終日から7日分遡る
                for (; count < 7; count++)
                {
                    // 対象の曜日であれば
                    if (lDayOfWeeks.Exists(dayOfWeek => dayOfWeek == iDate.ToDateTime().DayOfWeek))
                    {
                        // 既にリストに存在していなければ
                        if (!lRet.Contains(iDate))
                        {
                            // The Contains check prevents a duplicate when a date already chosen
                            // as Fourth also lies in the final 7 days, as days 22–28 of a 28-day
                            // month do.
                            lRet.Add(iDate);
                        }
                    }

                    // 一日前
                    iDate = iDate.AddDays(-1);
                }
            }

            // Forward-pass dates come first and Last dates follow in reverse day order, so the
            // list is not sorted; GetNextScheduledDate only calls Contains on it.
            return lRet;
        }
    }
}
