/*
 * Turns an ABC-analysis period kind into a dated, labelled range built from the term start in the
 * system info and today's date, and then sorts, selects, validates and formats such ranges.
 * CreateABCItem is the only method that computes dates. EditTitleOther calls it afresh, so a
 * subtitle reflects the day it is built.
 */
using System.Collections.Generic;
using System.Linq;
using TORMETO.BaseFramework;
using TORMETO.Pelrinix.BusinessEntity;

namespace TORMETO.Pelrinix.ClTools
{
    /// <summary>
    /// ＡＢＣ分析の期間を扱うツールです。
    /// </summary>
    public static partial class ABCTool
    {
        /// <summary>
        /// 期間の選択肢を作ります。期間は期首（SysInfo.YMDFrom）と今日から決まります。
        /// </summary>
        /// <param name="kikan">期間の種類</param>
        /// <param name="sysInfo">システム管理情報</param>
        public static ABCKikanItem CreateABCItem(ABCKikan kikan, BESysInfo sysInfo)
        {
            // Today is read once, so every case in one call uses the same day.
            IntDate today = IntDate.Today;
            ABCKikanItem item = new ABCKikanItem() { ABCKikan = kikan };
            switch (kikan)
            {
                case ABCKikan.FourWeeks:
                    // Going back 27 days and counting today gives exactly 28 days.
                    item.DateFrom = today.AddDays(-27);
                    item.DateTo = today;
                    item.Text = "直近４週";
                    break;
                case ABCKikan.Q1:
                    item.DateFrom = sysInfo.YMDFrom;
                    // The range ends one day before three months after the term start, so it holds
                    // three whole months; a term starting on the 1st of month 4 ends on the last
                    // day of month 6.
                    item.DateTo = sysInfo.YMDFrom.AddMonths(3).AddDays(-1);
                    item.Text = "第１四半期";
                    break;
                case ABCKikan.Now:
                    item.DateFrom = sysInfo.YMDFrom;
                    item.DateTo = sysInfo.YMDFrom.AddYears(1).AddDays(-1);
                    item.Text = "当期";
                    break;
                case ABCKikan.SelfMonth:
                    // The start steps back by the last two digits of the integer date, less one.
                    // When those digits are the day of the month, day 15 gives AddDays(-14), so
                    // the start is day 1.
                    item.DateFrom = today.AddDays(1 - (int)today % 100);
                    item.DateTo = today;
                    item.Text = "当月";
                    break;
                case ABCKikan.SelfTerm:
                    item.DateFrom = sysInfo.YMDFrom;
                    item.DateTo = today;
                    item.Text = "当期";
                    break;
                case ABCKikan.SelfYear:
                    item.DateFrom = today.AddYears(-1).AddDays(1);
                    item.DateTo = today;
                    item.Text = "直近１年";
                    break;
                case ABCKikan.Total:
                    item.DateFrom = sysInfo.YMDFrom;
                    item.DateTo = today;
                    item.Text = "当期累計";
                    break;
                case ABCKikan.Said:
                    item.DateFrom = sysInfo.YMDFrom.AddYears(-1);
                    item.DateTo = today.AddYears(-1);
                    item.Text = "前期同期";
                    break;
                // Both kinds give the whole previous term, which ends the day before the current
                // term starts.
                case ABCKikan.HikakuKikan:
                case ABCKikan.Std:
                    item.DateFrom = sysInfo.YMDFrom.AddYears(-1);
                    item.DateTo = sysInfo.YMDFrom.AddDays(-1);
                    item.Text = "前期";
                    break;
                default:
                    item.DateFrom = sysInfo.YMDFrom;
                    item.DateTo = today;
                    item.Text = kikan.ToString();
                    break;
            }
            return item;
        }

        /// <summary>
        /// 期間の選択肢を、開始日の新しい順（同じなら短い期間から）に並べます。
        /// </summary>
        public static List<ABCKikanItem> Sort(List<ABCKikanItem> items)
        {
            // Items with the newest start come first. Items with the same start put the earlier
            // end first, so term-to-date comes before the whole term.
            return items.OrderByDescending(i => (int)i.DateFrom).ThenBy(i => (int)i.DateTo).ToList();
        }

        /// <summary>
        /// 保存された期間が選択肢にあればそれを、なければ先頭の選択肢の期間を返します。
        /// </summary>
        public static ABCKikan GetSelectABCKikan(List<ABCKikanItem> items, ABCKikan kikan)
        {
            // An empty list returns the requested kind unchanged, so the caller still gets a
            // value. Otherwise a kind missing from the list is replaced by the first item, which
            // after Sort has the latest start.
            if (items.Any(i => i.ABCKikan == kikan) || items.Count == 0)
            {
                return kikan;
            }
            return items[0].ABCKikan;
        }

        /// <summary>
        /// 期間が選ばれていて、開始日が終了日以前で、データ削除日より後なら true を返します。
        /// </summary>
        public static bool CheckKikanEnabled(BESysInfo sysInfo, ABCKikanItem item)
        {
            // A start that falls on the deletion date itself is disabled, because the comparison
            // is strict.
            return item != null && item.DateFrom <= item.DateTo && item.DateFrom > sysInfo.DelYMD;
        }

        /// <summary>
        /// 帳票の副題に出す期間の文字列を作ります。
        /// </summary>
        /// <param name="sysInfo">システム管理情報</param>
        /// <param name="kikan">期間の種類</param>
        /// <param name="withName">true なら期間の名称を前に付けます</param>
        public static string EditTitleOther(BESysInfo sysInfo, ABCKikan kikan, bool withName)
        {
            ABCKikanItem item = CreateABCItem(kikan, sysInfo);
            // Both ends use the same yyyy/MM/dd Western-calendar form and are joined by a
            // full-width tilde.
            string range = item.DateFrom.ToSeirekiString("yyyy/MM/dd") + "～" + item.DateTo.ToSeirekiString("yyyy/MM/dd");
            return withName ? item.Text + " " + range : range;
        }
    }
}
