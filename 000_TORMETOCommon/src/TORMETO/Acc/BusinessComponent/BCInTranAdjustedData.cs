/*
 * Builds, edits and deletes internal-transaction elimination adjustment data. Each stored row is
 * keyed by kind, transaction type, year class, month, journal class, manager, business unit,
 * account, subsidiary and sub-account, and its amount is split into debit and credit.
 * GetBalanceList turns those rows into a report grid of account, subsidiary and sub-account lines
 * with monthly amounts. Modify and ReflectKmkMoneyFromHojo write amounts back through Replace,
 * which deletes the matching rows and inserts at most one new row. Month numbers are mapped to
 * stored months through the company's month ranges for the chosen year class, and amounts are
 * signed by each account's debit/credit mode.
 */
using System.Collections.Generic;
using System.Linq;
using TORMETO.Acc.BusinessEntity;
using TORMETO.Acc.DataAccess;
using TORMETO.BaseFramework;
using TORMETO.BaseFramework.BusinessComponent;

namespace TORMETO.Acc.BusinessComponent
{
    /// <summary>
    /// [内部取引消去調整データ] のビジネス コンポーネントです。消去仕訳種別（仕訳・予算）・内部取引区分・年度区分・仕訳区分・
    /// 会計区分（事業）ごとに、科目・補助・小科目の月別金額を持ちます。InTranAdjustedData の月は 年*10000+月*100、期首は 0 です。
    /// </summary>
    public class BCInTranAdjustedData : BusinessComponentBase
    {
        /// <summary>
        /// 条件の内部取引消去調整データを、科目集計行・科目行・補助行・小科目行と末尾の差額行の一覧で返します。
        /// 月 0 は期首（仕訳データのときだけ）です。<paramref name="recalculate"/>（仕訳からの集計し直し）はこの版にはありません。
        /// </summary>
        public virtual BusinessEntityWithLockResult<List<BEInTranAdjustedDataReport>> GetBalanceList(BEInTranAdjustedDataReportCondition condition, bool recalculate)
        {
            var result = new BusinessEntityWithLockResult<List<BEInTranAdjustedDataReport>>();
            // The recalculate path is rejected before any session is opened, so it returns an
            // error result with no Target.
            if (recalculate)
            {
                result.SetErrorInfo(null, "仕訳からの内部取引消去調整データの集計はできません。");
                return result;
            }
            OpenDataSession(SessionBehavior.OpenIfNot);
            // First requires at least one company row; the company supplies the year end used by
            // GetMonthRanges and is also passed to CalcLine.
            BEComp comp = new DAComp().Select(false, false).First();
            List<BEMonthRange> ranges = GetMonthRanges(comp, condition.InZanYear);
            // Only journal data gets a month 0 period-start column; other kinds start at the first
            // active month.
            bool withBeginning = condition.Kind == InTranKind.JournalData;
            int mgrId, buId;
            GetMgrBu(condition.MgrBuCondition, out mgrId, out buId);
            // SelectRows keeps period-start rows of every journal class, plus the requested
            // journal class for other months, for this manager and business unit.
            List<BEInTranAdjustedDataCore> rows = SelectRows(condition.Kind, condition.Type, condition.InZanYear, condition.JournalClass, mgrId, buId);
            List<BEKmk> kmks = new DAKmk().SelectJoinKmk(new BEKmkCondition { UseMode = true });
            // With IsOmitHojo set, the empty list means no subsidiary or sub-account lines are
            // generated, so only account and group lines remain.
            List<BEHojoSimple> hojos = condition.IsOmitHojo ? new List<BEHojoSimple>() : new DAHojo().SelectSimple(new BEHojoCondition());

            var reports = new List<BEInTranAdjustedDataReport>();
            foreach (BEKmk kmk in kmks)
            {
                // Group accounts get a line built from an empty row list, so its amounts start at
                // zero, and the loop skips their subsidiaries.
                if (kmk.KmkGroupLevel != KmkGroupLevel.None)
                {
                    // 科目集計行は配下の科目の合計（CalcLine が計算します）
                    reports.Add(CreateReport(kmk, 0, 0, DataType.KmkGroupLine, IndentCount.None, kmk.Name, ranges, withBeginning, new List<BEInTranAdjustedDataCore>()));
                    continue;
                }
                reports.Add(CreateReport(kmk, 0, 0, DataType.KmkLine, IndentCount.None, kmk.Name, ranges, withBeginning, rows));
                // Subsidiaries of this account that are not sub-accounts become indented lines
                // right after the account line, keeping the grid in display order.
                foreach (BEHojoSimple hojo in hojos.Where(h => h.KmkId == kmk.Id && h.HojoType != HojoType.Sho))
                {
                    reports.Add(CreateReport(kmk, hojo.Id, 0, DataType.HojoLine, IndentCount.Indent1, hojo.Name, ranges, withBeginning, rows));
                    // Sub-account lines appear only under a subsidiary of middle type and are
                    // matched through CyuId; other subsidiaries get no children.
                    foreach (BEHojoSimple sho in hojos.Where(h => h.HojoType == HojoType.Sho && h.CyuId == hojo.Id && hojo.HojoType == HojoType.Cyu))
                    {
                        reports.Add(CreateReport(kmk, hojo.Id, sho.Id, DataType.ShoLine, IndentCount.Indent2, sho.Name, ranges, withBeginning, rows));
                    }
                }
            }
            if (condition.IsOmit0Yen)
            {
                // 金額のない小科目・補助の行を除き、金額も補助の行もない科目行を除きます。
                reports.RemoveAll(report => report.DataType == DataType.ShoLine && report.MonthlyItem.All(item => item.Money == 0m));
                // Order matters. Sub-account lines are removed first, so a zero subsidiary line
                // survives only if one of its sub-account lines still has an amount. A zero
                // account line survives only if one of its subsidiary lines remains.
                reports.RemoveAll(report => report.DataType == DataType.HojoLine && report.MonthlyItem.All(item => item.Money == 0m)
                    && !reports.Exists(sho => sho.DataType == DataType.ShoLine && sho.HojoId == report.HojoId));
                reports.RemoveAll(report => report.DataType == DataType.KmkLine && report.MonthlyItem.All(item => item.Money == 0m)
                    && !reports.Exists(hojo => hojo.DataType == DataType.HojoLine && hojo.KmkId == report.KmkId));
            }
            // The difference line is added after the zero filter so it is never removed, and it
            // gets the same monthly columns as the other lines.
            var difference = new BEInTranAdjustedDataReport { DataType = DataType.Difference, ItemName = "差額", DrCrMode = DrCrMode.Dr };
            difference.MonthlyItem = CreateMonthlyItems(ranges, withBeginning);
            reports.Add(difference);
            reports.Join(kmks, hojos);
            BEInTranAdjustedDataReport.CalcLine(reports, comp, condition.Kind);
            // The session is closed here, which is why ReflectKmkMoneyFromHojo opens its own
            // transaction after calling this method.
            CloseSession();
            result.Target = reports;
            return result;
        }

        /// <summary>
        /// 内部取引消去調整データの１か月分（月 0 は期首）を金額で置き換えます。<paramref name="autoReflect"/> で補助の金額を変えたときは、
        /// 科目の金額をその科目の補助の合計にし、ReflectKmkInTranAdjustedDataList で返します。
        /// </summary>
        public virtual BIInTranAdjustedDataResult Modify(BEInTranAdjustedData data, bool autoReflect)
        {
            var result = new BIInTranAdjustedDataResult();
            // Validation happens before a session is opened, so invalid input touches nothing.
            if (!data.Validate())
            {
                result.SetErrorInfo(null, data.GetInvalidMessage());
                return result;
            }
            OpenDataSession(SessionBehavior.OpenIfNot, TransactionBehavior.Begin);
            BEComp comp = new DAComp().Select(false, false).First();
            List<BEMonthRange> ranges = GetMonthRanges(comp, data.InZanYear);
            int dbMonth = ToDbMonth(ranges, data.Month);
            // The subsidiary row is written before summing, so its new amount is included in the
            // total read back below.
            Replace(data, dbMonth);
            result.Target = data;
            // Reflection runs only for a subsidiary edit; an edit to an account row itself (HojoId
            // 0) is saved as given.
            if (autoReflect && data.HojoId != 0)
            {
                decimal money = 0m;
                // Only subsidiary rows of this account with no sub-account and the same stored
                // month are summed. For month 0, SelectRows returns period-start rows of any
                // journal class, so all of them count.
                foreach (BEInTranAdjustedDataCore row in SelectRows(data.Kind, data.Type, data.InZanYear, data.JournalClass, data.MgrId, data.BuId)
                    .Where(r => r.KmkId == data.KmkId && r.HojoId != 0 && r.ShoId == 0 && (int)r.Month == dbMonth))
                {
                    // Each row is signed by the edited row's debit/credit mode before being added.
                    money += Signed(data.DrCrMode, row.DrMoney, row.CrMoney);
                }
                // A clone keyed to the account (HojoId and ShoId set to 0) carries the total, so
                // the edited data object in Target is left unchanged.
                BEInTranAdjustedData kmkData = data.Clone();
                kmkData.HojoId = 0;
                kmkData.ShoId = 0;
                kmkData.Money = money;
                // A total of 0 only deletes the account row for that month, because Replace skips
                // the insert.
                Replace(kmkData, dbMonth);
                result.ReflectKmkInTranAdjustedDataList = new List<BEInTranAdjustedData> { kmkData };
            }
            CloseSession();
            return result;
        }

        /// <summary>
        /// 科目の金額をその科目の補助の合計にします（<paramref name="kmkId"/> が 0 なら補助のある全科目）。
        /// Target は指定の行（科目・補助）の月別金額、ReflectKmkInTranAdjustedDataReportList は金額を変えた科目行です。
        /// </summary>
        public virtual BIInTranAdjustedDataReportResult ReflectKmkMoneyFromHojo(BEInTranAdjustedDataReportCondition condition, int kmkId, int hojoId)
        {
            var result = new BIInTranAdjustedDataReportResult();
            // The report is built first. GetBalanceList closes its session, so a new transactional
            // session is opened below for the writes.
            BusinessEntityWithLockResult<List<BEInTranAdjustedDataReport>> balance = this.GetBalanceList(condition, false);
            if (balance.Status == BusinessStatus.Error)
            {
                result.SetErrorInfo(balance.ErrorCode, balance.ErrorMessage);
                return result;
            }
            OpenDataSession(SessionBehavior.OpenIfNot, TransactionBehavior.Begin);
            BEComp comp = new DAComp().Select(false, false).First();
            List<BEMonthRange> ranges = GetMonthRanges(comp, condition.InZanYear);
            int mgrId, buId;
            GetMgrBu(condition.MgrBuCondition, out mgrId, out buId);
            result.ReflectKmkInTranAdjustedDataReportList = new List<BEInTranAdjustedDataReport>();
            // A kmkId of 0 selects every account line; an account without subsidiary lines in the
            // report is skipped and keeps its amounts.
            foreach (BEInTranAdjustedDataReport kmkLine in balance.Target.Where(r => r.DataType == DataType.KmkLine && (kmkId == 0 || r.KmkId == kmkId)))
            {
                List<BEInTranAdjustedDataReport> hojoLines = balance.Target.FindAll(r => r.DataType == DataType.HojoLine && r.KmkId == kmkLine.KmkId);
                if (hojoLines.Count == 0)
                {
                    continue;
                }
                foreach (BEInTranAdjustedDataMonthlyItem item in kmkLine.MonthlyItem)
                {
                    // Each month becomes the sum of the subsidiary lines for the same month, so
                    // subsidiaries with 50 and 20 give 70. Sub-account lines are not included. All
                    // lines share the month list from CreateMonthlyItems, so Find locates an item
                    // on each line.
                    item.Money = hojoLines.Sum(h => h.MonthlyItem.Find(m => m.Month == item.Month).Money);
                    var data = new BEInTranAdjustedData
                    {
                        Kind = condition.Kind, Type = condition.Type, InZanYear = condition.InZanYear, Month = item.Month,
                        JournalClass = condition.JournalClass, MgrId = mgrId, BuId = buId, KmkId = kmkLine.KmkId, DrCrMode = kmkLine.DrCrMode, Money = item.Money,
                    };
                    // The account line's item is changed in place and saved through Replace, so
                    // the report objects in balance.Target already show the new totals.
                    Replace(data, ToDbMonth(ranges, item.Month));
                }
                result.ReflectKmkInTranAdjustedDataReportList.Add(kmkLine);
            }
            // Target is looked up after the updates, so an account line found here carries the
            // reflected amounts.
            result.Target = balance.Target.Find(r => (r.DataType == DataType.KmkLine || r.DataType == DataType.HojoLine) && r.KmkId == kmkId && r.HojoId == hojoId);
            CloseSession();
            return result;
        }

        /// <summary>
        /// 消去仕訳種別・年度区分・会計区分（事業）の内部取引消去調整データのうち、<paramref name="type"/> の内部取引区分で
        /// <paramref name="journalClass"/> の仕訳区分の行を消します。
        /// </summary>
        public virtual BusinessResult BatchErase(InTranKind kind, InTranTypeFlags type, JournalClassFlags journalClass, InZanYear inZanYear, int mgrId, int buId)
        {
            var result = new BusinessResult();
            OpenDataSession(SessionBehavior.OpenIfNot, TransactionBehavior.Begin);
            var da = new DAInTranAdjustedData();
            // Rows are read by kind and year class only. Manager, business unit and the type and
            // journal-class flags are filtered in memory, so a type mask of Mgr|Bu keeps rows
            // whose Type is Mgr or Bu.
            List<BEInTranAdjustedDataCore> targets = da.Select(new BEInTranAdjustedDataCondition { Kind = kind, InZanYear = inZanYear })
                .FindAll(row => row.MgrId == mgrId && row.BuId == buId
                    && (type & ToFlag(row.Type)) != 0 && (journalClass & ToFlag(row.JournalClass)) != 0);
            // All matches go to a single BatchDelete call inside the transaction, and the result
            // carries no count.
            da.BatchDelete(targets);
            CloseSession();
            return result;
        }

        /// <summary>
        /// Maps a single transaction type to its flag so it can be tested against a mask; an
        /// unlisted type maps to None and so never matches any mask.
        /// </summary>
        private static InTranTypeFlags ToFlag(InTranType type)
        {
            switch (type)
            {
                case InTranType.Mgr: return InTranTypeFlags.Mgr;
                case InTranType.BuGroup: return InTranTypeFlags.BuGroup;
                case InTranType.Bu: return InTranTypeFlags.Bu;
                case InTranType.Ubt: return InTranTypeFlags.Ubt;
                case InTranType.Sot: return InTranTypeFlags.Sot;
                case InTranType.Expense: return InTranTypeFlags.Expense;
                case InTranType.Revenue: return InTranTypeFlags.Revenue;
                default: return InTranTypeFlags.None;
            }
        }

        /// <summary>
        /// Same mapping for journal classes, used by BatchErase to test each row against the
        /// requested mask.
        /// </summary>
        private static JournalClassFlags ToFlag(JournalClass journalClass)
        {
            switch (journalClass)
            {
                case JournalClass.Zan: return JournalClassFlags.Zan;
                case JournalClass.Begin: return JournalClassFlags.Begin;
                case JournalClass.Normal: return JournalClassFlags.Normal;
                case JournalClass.Close1: return JournalClassFlags.Close1;
                case JournalClass.Close2: return JournalClassFlags.Close2;
                case JournalClass.Close3: return JournalClassFlags.Close3;
                case JournalClass.NyuKin: return JournalClassFlags.NyuKin;
                case JournalClass.ShuKin: return JournalClassFlags.ShuKin;
                case JournalClass.Ury: return JournalClassFlags.Ury;
                case JournalClass.Siire: return JournalClassFlags.Siire;
                case JournalClass.Hen: return JournalClassFlags.Hen;
                // 全仕訳区分（月 0 の期首の行）は計の行
                default: return JournalClassFlags.Kei;
            }
        }

        /// <summary>
        /// For a business-unit condition, the manager id is looked up from that unit and is 0 if
        /// the unit is not found. Otherwise the condition's Id is taken as the manager and buId is
        /// 0.
        /// </summary>
        private static void GetMgrBu(MgrBuCondition condition, out int mgrId, out int buId)
        {
            if (condition.Type == MgrBuConditionType.Bu)
            {
                buId = condition.Id;
                mgrId = new DABu().Select(new BEBuCondition { Id = condition.Id }).Select(bu => bu.MgrId).FirstOrDefault();
            }
            else
            {
                mgrId = condition.Id;
                buId = 0;
            }
        }

        /// <summary>
        /// 年度区分の月度です。翌年度は会社の期末の翌日からの 12 か月、前年度は過年度会計期間（1 年前）の月度（なければ当年度の月度）、ほかは当年度の月度です。
        /// </summary>
        private static List<BEMonthRange> GetMonthRanges(BEComp comp, InZanYear inZanYear)
        {
            if (inZanYear == InZanYear.NextYear)
            {
                return MonthRangeTool.GetNextMonthRange(comp.EndDate.AddDays(1));
            }
            if (inZanYear == InZanYear.Before1Year)
            {
                BEPastCompTerm term = new DAPastCompTerm().SelectWrapper(new BEPastCompTermCondition { YearBefore = YearBefore.Before1Year }).FirstOrDefault();
                if (term != null)
                {
                    // Past ranges are sorted by OrderNumber and copied into BEMonthRange objects,
                    // so callers handle past and current years alike.
                    return term.PastMonthRangeList.OrderBy(range => range.OrderNumber).Select(range => new BEMonthRange
                    {
                        Id = range.Id, Month = range.Month, FromDate = range.FromDate, ToDate = range.ToDate,
                        QuarterMode = range.QuarterMode, HalfMode = range.HalfMode, State = range.State, OrderNumber = range.OrderNumber,
                    }).ToList();
                }
            }
            return new DAMonthRange().Select(new BEMonthRangeCondition { ByCache = true });
        }

        /// <summary>
        /// Month 0 is the period start and is stored as 0; any other month has to be present in
        /// ranges to be converted.
        /// </summary>
        private static int ToDbMonth(List<BEMonthRange> ranges, int month)
        {
            if (month == 0)
            {
                return 0;
            }
            BEMonthRange range = ranges.Find(r => r.Month == month);
            // The stored form puts the year and month into one number, so Year Y with Month 4
            // gives Y*10000+400 and the last two digits stay 00.
            return range.Year * 10000 + range.Month * 100;
        }

        /// <summary>消去仕訳種別・内部取引区分・年度区分・会計区分（事業）が一致し、期首（月 0）か指定の仕訳区分の行</summary>
        private static List<BEInTranAdjustedDataCore> SelectRows(InTranKind kind, InTranType type, InZanYear inZanYear, JournalClass journalClass, int mgrId, int buId)
        {
            // Only kind, type and year class go to the query. Manager, business unit, month and
            // journal class are filtered in memory, and month 0 rows pass whatever their journal
            // class.
            return new DAInTranAdjustedData().Select(new BEInTranAdjustedDataCondition { Kind = kind, Type = type, InZanYear = inZanYear })
                .FindAll(row => row.MgrId == mgrId && row.BuId == buId && ((int)row.Month == 0 || row.JournalClass == journalClass));
        }

        private static decimal Signed(DrCrMode drCrMode, decimal drMoney, decimal crMoney)
        {
            // Expresses debit and credit as one amount on the account's normal side: 100 debit and
            // 30 credit give 70 for Dr and -70 for Cr.
            return drCrMode == DrCrMode.Dr ? drMoney - crMoney : crMoney - drMoney;
        }

        private static List<BEInTranAdjustedDataMonthlyItem> CreateMonthlyItems(List<BEMonthRange> ranges, bool withBeginning)
        {
            var items = new List<BEInTranAdjustedDataMonthlyItem>();
            if (withBeginning)
            {
                items.Add(new BEInTranAdjustedDataMonthlyItem { Month = 0 });
            }
            // The optional month 0 column comes first, then only ranges with State true become
            // columns, in the order of ranges.
            items.AddRange(ranges.Where(range => range.State).Select(range => new BEInTranAdjustedDataMonthlyItem { Month = range.Month }));
            return items;
        }

        private static BEInTranAdjustedDataReport CreateReport(BEKmk kmk, int hojoId, int shoId, DataType dataType, IndentCount indent,
            string name, List<BEMonthRange> ranges, bool withBeginning, List<BEInTranAdjustedDataCore> rows)
        {
            var report = new BEInTranAdjustedDataReport
            {
                DataType = dataType, IndentCount = indent, KmkId = kmk.Id, HojoId = hojoId, ShoId = shoId, ItemName = name,
                DrCrMode = kmk.DrCrMode, KmkLockType = kmk.KmkLockType, IsReflectTotal = true,
                MonthlyItem = CreateMonthlyItems(ranges, withBeginning),
            };
            // Each column adds up the signed amounts of rows with the same account, subsidiary,
            // sub-account and stored month; columns with no rows keep their initial amount.
            foreach (BEInTranAdjustedDataMonthlyItem item in report.MonthlyItem)
            {
                int dbMonth = ToDbMonth(ranges, item.Month);
                foreach (BEInTranAdjustedDataCore row in rows.Where(r => r.KmkId == kmk.Id && r.HojoId == hojoId && r.ShoId == shoId && (int)r.Month == dbMonth))
                {
                    item.Money += Signed(kmk.DrCrMode, row.DrMoney, row.CrMoney);
                }
            }
            return report;
        }

        /// <summary>同じ種別・区分・年度・月・仕訳区分・会計区分・事業・科目・補助・小科目の行を、この金額の１行にします（金額 0 なら消すだけ）。</summary>
        private static void Replace(BEInTranAdjustedData data, int dbMonth)
        {
            var da = new DAInTranAdjustedData();
            // Rows are read by kind, type and year class and narrowed in memory to the exact key.
            // Every match is deleted, so duplicates collapse into at most one row.
            List<BEInTranAdjustedDataCore> olds = da.Select(new BEInTranAdjustedDataCondition { Kind = data.Kind, Type = data.Type, InZanYear = data.InZanYear })
                .FindAll(r => (int)r.Month == dbMonth && r.JournalClass == data.JournalClass && r.MgrId == data.MgrId && r.BuId == data.BuId
                    && r.KmkId == data.KmkId && r.HojoId == data.HojoId && r.ShoId == data.ShoId);
            da.BatchDelete(olds);
            // A zero amount means no row, so editing an amount to 0 removes the entry.
            if (data.Money == 0m)
            {
                return;
            }
            // The amount goes to DrMoney for a Dr account and to CrMoney otherwise, with the other
            // side set to 0, so a Cr amount of 500 is stored as CrMoney 500.
            bool dr = data.DrCrMode == DrCrMode.Dr;
            int insertedCount;
            da.BatchInsert(new List<BEInTranAdjustedDataCore>
            {
                new BEInTranAdjustedDataCore
                {
                    Kind = data.Kind, Type = data.Type, InZanYear = data.InZanYear, Month = (IntDate)dbMonth, JournalClass = data.JournalClass,
                    MgrId = data.MgrId, BuId = data.BuId, KmkId = data.KmkId, HojoId = data.HojoId, ShoId = data.ShoId,
                    DrMoney = dr ? data.Money : 0m, CrMoney = dr ? 0m : data.Money,
                },
            }, out insertedCount);
        }
    }
}
