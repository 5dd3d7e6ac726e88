/*
 * Stores and reports past-year results as debit and credit rows keyed by year, DB month, journal
 * class, MgrId, BuId, KmkId, HojoId and ShoId. The DB month is 0 for the opening balance and
 * year*10000+month*100 otherwise; ToDbMonth converts fiscal months through the ranges from
 * GetMonthRanges. GetBalanceList builds signed report lines. Modify and ReflectKmkMoneyFromHojo
 * write through Replace, which keeps one row per key. BatchErase deletes rows, and
 * CalculateFromDataArea rebuilds a whole year from another data area.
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
    /// [過年度実績] のビジネス コンポーネントです。過年度の科目・補助の期首残高（仕訳区分 Zan、月 0）と月別金額を
    /// 会計区分・事業ごとに持ちます。PastZan の月は 年*10000+月*100 です。
    /// </summary>
    public class BCPastZan : BusinessComponentBase
    {
        /// <summary>排他制御レコードの種類（会計区分 ID・事業 ID の組でロックします）</summary>
        public const string LockName = "PastZan";

        /// <summary>
        /// 条件の年・仕訳区分・会計区分（事業）の過年度実績を、科目行・補助行と末尾の差額行の一覧で返します。
        /// 月 0 は期首残高（仕訳区分 Zan）です。<paramref name="withLock"/> なら会計区分・事業の組をロックします。
        /// </summary>
        public virtual BusinessEntityWithLockResult<List<BEPastZanReport>> GetBalanceList(BEPastZanReportCondition condition, bool withLock)
        {
            var result = new BusinessEntityWithLockResult<List<BEPastZanReport>>();
            OpenDataSession(SessionBehavior.OpenIfNot);
            // GetMonthRanges returns null when the year has no past period. That case is reported
            // as an error before any lock is taken.
            List<BEPastMonthRange> ranges = GetMonthRanges(condition.YearBefore);
            if (ranges == null)
            {
                result.SetErrorInfo(null, "過年度の会計期間が設定されていません。");
                CloseSession();
                return result;
            }
            int mgrId, buId;
            // mgrId and buId are resolved first because the lock key and the row filter both use
            // this pair.
            GetMgrBu(condition.MgrBuCondition, out mgrId, out buId);
            if (withLock)
            {
                BIExclusiveRecordResult lockResult = new BCExclusiveRecord().Lock(new BEExclusiveRecord { Name = LockName, TargetMultipleKey = new MultipleKey(mgrId, buId) });
                // The lock result's own message is used only when IsLocked is true. When IsLocked
                // is false, the fixed "another user" text is used even for an error status, while
                // ErrorCode always comes from the lock result.
                if (lockResult.Status == BusinessStatus.Error || !lockResult.IsLocked)
                {
                    result.SetErrorInfo(lockResult.ErrorCode, lockResult.IsLocked ? lockResult.ErrorMessage : "ほかの利用者が過年度実績データを編集しているため、処理を続けられません。");
                    CloseSession();
                    return result;
                }
                result.ExclusiveRecord = lockResult.LockedRecord;
                result.IsRepeatedLock = lockResult.IsRepeatedLock;
            }
            BEComp comp = new DAComp().Select(false, false).First();
            // rows holds only the opening-balance rows (DB month 0, journal class Zan) and the
            // rows of the requested journal class for this Mgr/Bu pair.
            List<BEPastZanCore> rows = SelectRows(condition.YearBefore, condition.JournalClass, mgrId, buId);
            List<BEKmk> kmks = new DAKmk().SelectJoinKmk(new BEKmkCondition { UseMode = true });
            // With IsOmitHojo the Hojo list is empty, so only group lines and Kmk lines are built.
            List<BEHojoSimple> hojos = condition.IsOmitHojo ? new List<BEHojoSimple>() : new DAHojo().SelectSimple(new BEHojoCondition());

            var reports = new List<BEPastZanReport>();
            foreach (BEKmk kmk in kmks)
            {
                // Group lines get an empty row list, so every monthly amount on them starts at
                // zero.
                if (kmk.KmkGroupLevel != KmkGroupLevel.None)
                {
                    // 科目グループの行は配下の科目の合計（CalcLine が計算します）
                    reports.Add(CreateReport(condition, kmk, 0, 0, DataType.KmkGroupLine, IndentCount.None, kmk.Name, ranges, new List<BEPastZanCore>()));
                    continue;
                }
                reports.Add(CreateReport(condition, kmk, 0, 0, DataType.KmkLine, IndentCount.None, kmk.Name, ranges, rows));
                // 補助・中科目の行（中科目の下にはその小科目の行）
                foreach (BEHojoSimple hojo in hojos.Where(h => h.KmkId == kmk.Id && h.HojoType != HojoType.Sho))
                {
                    reports.Add(CreateReport(condition, kmk, hojo.Id, 0, DataType.HojoLine, IndentCount.Indent1, hojo.Name, ranges, rows));
                    // This loop yields nothing unless the outer Hojo is a Cyu, because that test
                    // does not depend on sho.
                    foreach (BEHojoSimple sho in hojos.Where(h => h.HojoType == HojoType.Sho && h.CyuId == hojo.Id && hojo.HojoType == HojoType.Cyu))
                    {
                        // Sho lines carry the Cyu's ID as HojoId and their own ID as ShoId, so
                        // they match rows stored with that ShoId.
                        reports.Add(CreateReport(condition, kmk, hojo.Id, sho.Id, DataType.ShoLine, IndentCount.Indent2, sho.Name, ranges, rows));
                    }
                }
            }
            // Removal runs from the bottom up: Sho lines, then Hojo lines, then Kmk lines. For
            // example, a Cyu line with all zero amounts whose only Sho line has 500 keeps both
            // lines and its Kmk line.
            if (condition.IsOmit0Yen)
            {
                // 金額のない補助行を除き、金額も補助行もない科目行を除きます（補助行は科目行の下に続くため）。
                reports.RemoveAll(report => report.DataType == DataType.ShoLine && report.MonthlyItem.All(item => item.Money == 0m));
                reports.RemoveAll(report => report.DataType == DataType.HojoLine && report.MonthlyItem.All(item => item.Money == 0m)
                    && !reports.Exists(sho => sho.DataType == DataType.ShoLine && sho.HojoId == report.HojoId));
                reports.RemoveAll(report => report.DataType == DataType.KmkLine && report.MonthlyItem.All(item => item.Money == 0m)
                    && !reports.Exists(hojo => hojo.DataType == DataType.HojoLine && hojo.KmkId == report.KmkId));
            }
            // The difference line has no Kmk. It starts with zeroed items for month 0 and for each
            // range whose State is true.
            var difference = new BEPastZanReport { DataType = DataType.Difference, ItemName = "差額", YearBefore = condition.YearBefore, JournalClass = condition.JournalClass };
            difference.MonthlyItem = CreateMonthlyItems(ranges);
            reports.Add(difference);
            reports.Join(kmks, hojos);
            BEPastZanReport.CalcLine(reports, comp);
            result.Target = reports;
            CloseSession();
            return result;
        }

        /// <summary>
        /// 過年度実績の１か月分（月 0 は期首残高）を金額で置き換えます。<paramref name="autoReflect"/> で補助の金額を変えたときは、
        /// 科目の金額をその科目の補助の合計にし、ReflectKmkPastZanList で返します。
        /// </summary>
        public virtual BIPastZanResult Modify(BEPastZan pastZan, bool autoReflect)
        {
            var result = new BIPastZanResult();
            // Validation runs before a session is opened, so invalid input writes nothing.
            if (!pastZan.Validate())
            {
                result.SetErrorInfo(null, pastZan.GetInvalidMessage());
                return result;
            }
            OpenDataSession(SessionBehavior.OpenIfNot, TransactionBehavior.Begin);
            List<BEPastMonthRange> ranges = GetMonthRanges(pastZan.YearBefore);
            if (ranges == null)
            {
                result.SetErrorInfo(null, "過年度の会計期間が設定されていません。");
                return result;
            }
            // Month 0 maps to DB month 0. Another month maps through its range; for example, month
            // 4 in a range whose Year is Y becomes Y*10000+400.
            int dbMonth = ToDbMonth(ranges, pastZan.Month);
            Replace(pastZan, dbMonth);
            result.Target = pastZan;
            // Reflection happens only for a Hojo-level change, that is, when HojoId is not 0.
            if (autoReflect && pastZan.HojoId != 0)
            {
                decimal money = 0m, taxMoney = 0m;
                // The rows are read after Replace, so the sum includes the amount just written.
                // Rows with a ShoId are excluded, so only Hojo-level rows of this Kmk and DB month
                // count.
                foreach (BEPastZanCore row in SelectRows(pastZan.YearBefore, pastZan.JournalClass, pastZan.MgrId, pastZan.BuId)
                    .Where(r => r.KmkId == pastZan.KmkId && r.HojoId != 0 && r.ShoId == 0 && (int)r.Month == dbMonth))
                {
                    // Each row is signed by the edited entry's DrCrMode. For example, Dr mode with
                    // debit 300 and credit 100 adds 200.
                    money += Signed(pastZan.DrCrMode, row.DrMoney, row.CrMoney);
                    taxMoney += Signed(pastZan.DrCrMode, row.DrTaxMoney, row.CrTaxMoney);
                }
                // Clearing HojoId and ShoId on the clone points Replace at the Kmk-level row with
                // the same year, month, journal class and Mgr/Bu. The Hojo total then replaces
                // that row's amounts.
                BEPastZan kmkPastZan = pastZan.Clone();
                kmkPastZan.HojoId = 0;
                kmkPastZan.ShoId = 0;
                kmkPastZan.Money = money;
                kmkPastZan.TaxMoney = taxMoney;
                Replace(kmkPastZan, dbMonth);
                result.ReflectKmkPastZanList = new List<BEPastZan> { kmkPastZan };
            }
            CloseSession();
            return result;
        }

        /// <summary>
        /// 科目の金額をその科目の補助の合計にします（<paramref name="kmkId"/> が 0 なら補助のある全科目）。
        /// Target は指定の行（科目・補助）の月別金額、ReflectKmkPastZanReportList は金額を変えた科目行です。
        /// </summary>
        public virtual BIPastZanReportResult ReflectKmkMoneyFromHojo(BEPastZanReportCondition condition, int kmkId, int hojoId)
        {
            var result = new BIPastZanReportResult();
            // The balance list is built before the transaction below is opened, without a lock.
            // Its lines supply both the Hojo amounts to sum and the Kmk lines to update.
            BusinessEntityWithLockResult<List<BEPastZanReport>> balance = this.GetBalanceList(condition, false);
            if (balance.Status == BusinessStatus.Error)
            {
                result.SetErrorInfo(balance.ErrorCode, balance.ErrorMessage);
                return result;
            }
            OpenDataSession(SessionBehavior.OpenIfNot, TransactionBehavior.Begin);
            List<BEPastMonthRange> ranges = GetMonthRanges(condition.YearBefore);
            int mgrId, buId;
            GetMgrBu(condition.MgrBuCondition, out mgrId, out buId);
            result.ReflectKmkPastZanReportList = new List<BEPastZanReport>();
            // kmkId 0 selects every Kmk line; any other value selects only that Kmk.
            foreach (BEPastZanReport kmkLine in balance.Target.Where(r => r.DataType == DataType.KmkLine && (kmkId == 0 || r.KmkId == kmkId)))
            {
                // Only Hojo lines are summed, not Sho lines. With IsOmitHojo in the condition
                // there are no Hojo lines at all, so nothing is reflected.
                List<BEPastZanReport> hojoLines = balance.Target.FindAll(r => r.DataType == DataType.HojoLine && r.KmkId == kmkLine.KmkId);
                if (hojoLines.Count == 0)
                {
                    continue;
                }
                foreach (BEPastZanMonthlyItem item in kmkLine.MonthlyItem)
                {
                    // Every line's items come from CreateMonthlyItems over the same ranges, so
                    // each Hojo line has an item for item.Month. For example, Hojo lines with 100
                    // and 250 in one month set the Kmk item to 350.
                    item.Money = hojoLines.Sum(h => h.MonthlyItem.Find(m => m.Month == item.Month).Money);
                    item.TaxMoney = hojoLines.Sum(h => h.MonthlyItem.Find(m => m.Month == item.Month).TaxMoney);
                    // Month 0 is written as journal class Zan and other months as the condition's
                    // class, matching how SelectRows reads them back.
                    var pastZan = new BEPastZan
                    {
                        YearBefore = condition.YearBefore, Month = item.Month, JournalClass = item.Month == 0 ? JournalClass.Zan : condition.JournalClass,
                        MgrId = mgrId, BuId = buId, KmkId = kmkLine.KmkId, DrCrMode = kmkLine.DrCrMode, Money = item.Money, TaxMoney = item.TaxMoney,
                    };
                    // A zero total deletes the Kmk row for that month without inserting a new one.
                    Replace(pastZan, ToDbMonth(ranges, item.Month));
                }
                // The Kmk line was updated in place, so the returned line already shows the new
                // totals.
                result.ReflectKmkPastZanReportList.Add(kmkLine);
            }
            // Target is matched on both KmkId and HojoId, so a Kmk line needs hojoId 0. Sho lines
            // are never matched here.
            result.Target = balance.Target.Find(r => (r.DataType == DataType.KmkLine || r.DataType == DataType.HojoLine) && r.KmkId == kmkId && r.HojoId == hojoId);
            CloseSession();
            return result;
        }

        /// <summary>
        /// 年・会計区分（事業）の過年度実績のうち、<paramref name="journalClass"/> の仕訳区分の行を消します。
        /// </summary>
        public virtual BusinessResult BatchErase(int mgrId, int buId, YearBefore yearBefore, JournalClassFlags journalClass)
        {
            var result = new BusinessResult();
            OpenDataSession(SessionBehavior.OpenIfNot, TransactionBehavior.Begin);
            var daPastZan = new DAPastZan();
            // All rows of the year are read and then filtered in memory by the Mgr/Bu pair and by
            // the journal class flag.
            foreach (BEPastZanCore row in daPastZan.Select(new BEPastZanCondition { YearBefore = yearBefore }))
            {
                // journalClass is a flag set. For example, Zan|Normal erases opening balances and
                // normal rows but keeps the closing classes.
                if (row.MgrId == mgrId && row.BuId == buId && (journalClass & ToFlag(row.JournalClass)) != 0)
                {
                    daPastZan.Delete(row.Id);
                }
            }
            CloseSession();
            return result;
        }

        /// <summary>
        /// 指定のデータ領域（その年の会計データ）の科目・補助の残高を月ごとに集計し、<paramref name="yearBefore"/> の過年度実績を置き換えます。
        /// 期首残高は最初の月の前月繰越（仕訳区分 Zan、月 0）、月別金額は月次仕訳です。<paramref name="isInTax"/> なら税込で集計します。
        /// </summary>
        public virtual BusinessResult CalculateFromDataArea(YearBefore yearBefore, string dataAreaName, bool isInTax)
        {
            var result = new BusinessResult();
            OpenDataSession(SessionBehavior.OpenIfNot);
            // The past period comes from the current data area and is read before the session
            // switches areas.
            List<BEPastMonthRange> ranges = GetMonthRanges(yearBefore);
            CloseSession();
            if (ranges == null)
            {
                result.SetErrorInfo(null, "過年度の会計期間が設定されていません。");
                return result;
            }
            // Only ranges whose State is true are aggregated. After this filter, the first entry
            // is the first active month, whose prior balance becomes the opening balance.
            ranges = ranges.FindAll(range => range.State);

            // 集計元のデータ領域で、月ごとに科目・補助（会計区分・事業別）の残高を集計します。
            var calcs = new List<KeyValuePair<BEPastMonthRange, List<BEZanCalc>>>();
            // Opens a new session on the named data area, so every read up to the next
            // CloseSession comes from that area.
            OpenDataSessionViaSystem(SessionBehavior.AlwaysNewOpen, TransactionBehavior.None, dataAreaName);
            BEComp sourceComp = new DAComp().Select(false, false).First();
            List<BEKmk> kmks = new DAKmk().SelectJoinKmk(new BEKmkCondition());
            List<BEHojoSimple> hojos = new DAHojo().SelectSimple(new BEHojoCondition());
            foreach (BEPastMonthRange range in ranges)
            {
                // Each active month is aggregated over its own date range for journal classes
                // Begin through Close3. The calculation asks for both the prior balance (ZenZan)
                // and occurrence amounts, at Kmk and Hojo level.
                var condition = new BEZanCalcCondition
                {
                    CalcWay = CalcWayForZanCalc.KmkBu, CalcTypes = CalcTypeForZanCalcFlags.ZenZan | CalcTypeForZanCalcFlags.Occur,
                    CalcKmkWay = CalcKmkWayFlags.Kmk | CalcKmkWayFlags.Hojo, CalcDateFrom = range.FromDate, CalcDateTo = range.ToDate,
                    JournalClassFrom = JournalClass.Begin, JournalClassTo = JournalClass.Close3, IsInTax = isInTax,
                };
                calcs.Add(new KeyValuePair<BEPastMonthRange, List<BEZanCalc>>(range, new DAZanCalc().ZanCalc(condition, sourceComp, kmks, hojos)));
            }
            CloseSession();

            // Writing happens in a new session with a transaction on the current area. Every
            // existing row of the year is deleted first, for all Mgr/Bu pairs and journal classes.
            OpenDataSession(SessionBehavior.AlwaysNewOpen, TransactionBehavior.Begin);
            var daPastZan = new DAPastZan();
            daPastZan.Select(new BEPastZanCondition { YearBefore = yearBefore }).ForEach(row => daPastZan.Delete(row.Id));
            for (int i = 0; i < calcs.Count; i++)
            {
                BEPastMonthRange range = calcs[i].Key;
                foreach (BEZanCalc calc in calcs[i].Value)
                {
                    // This template row carries the keys shared by the monthly row. ShoId is not
                    // set, so results are stored at Kmk and Hojo level only.
                    var row = new BEPastZanCore { YearBefore = yearBefore, MgrId = calc.MgrId, BuId = calc.BuId, KmkId = calc.KmkId, HojoId = calc.HojoId, TaxCalcMode = TaxCalcMode.Type1 };
                    // The opening balance is taken only from the first active month's prior
                    // balance, and it is skipped when that balance is zero.
                    if (i == 0 && calc.ZenZanMoney != 0m)
                    {
                        daPastZan.Insert(new BEPastZanCore
                        {
                            YearBefore = yearBefore, Month = (IntDate)0, JournalClass = JournalClass.Zan, TaxCalcMode = TaxCalcMode.Type1,
                            MgrId = calc.MgrId, BuId = calc.BuId, KmkId = calc.KmkId, HojoId = calc.HojoId,
                            // 残高は科目の貸借の向きの金額
                            DrMoney = IsDr(kmks, calc.KmkId) ? calc.ZenZanMoney : 0m, CrMoney = IsDr(kmks, calc.KmkId) ? 0m : calc.ZenZanMoney,
                            DrTaxMoney = IsDr(kmks, calc.KmkId) ? calc.ZenZanTaxMoney : 0m, CrTaxMoney = IsDr(kmks, calc.KmkId) ? 0m : calc.ZenZanTaxMoney,
                        });
                    }
                    // A monthly row is written only when the month has debit or credit activity,
                    // and it is stored as journal class Normal.
                    if (calc.DrMoney != 0m || calc.CrMoney != 0m)
                    {
                        // For example, month 7 of a range whose Year is Y gives DB month
                        // Y*10000+700.
                        row.Month = (IntDate)(range.Year * 10000 + range.Month * 100);
                        row.JournalClass = JournalClass.Normal;
                        row.DrMoney = calc.DrMoney;
                        row.CrMoney = calc.CrMoney;
                        row.DrTaxMoney = calc.DrTaxMoney;
                        row.CrTaxMoney = calc.CrTaxMoney;
                        daPastZan.Insert(row);
                    }
                }
            }
            CloseSession();
            return result;
        }

        /// <summary>
        /// A Kmk that is not in the list is treated as a debit-side subject.
        /// </summary>
        private static bool IsDr(List<BEKmk> kmks, int kmkId)
        {
            BEKmk kmk = kmks.Find(k => k.Id == kmkId);
            return kmk == null || kmk.DrCrMode == DrCrMode.Dr;
        }

        /// <summary>
        /// Maps each journal class to its flag for BatchErase. Any class not listed, including
        /// Close3, maps to Close3.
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
                default: return JournalClassFlags.Close3;
            }
        }

        /// <summary>
        /// For a Bu condition, the Bu ID is kept and its MgrId is looked up, with 0 when no Bu
        /// matches. For any other type, the condition ID is the MgrId and BuId is 0.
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
        /// Returns null when the year has no past period. Otherwise it returns that period's ranges
        /// in OrderNumber order, which is the order used for the monthly items.
        /// </summary>
        private static List<BEPastMonthRange> GetMonthRanges(YearBefore yearBefore)
        {
            BEPastCompTerm term = new DAPastCompTerm().SelectWrapper(new BEPastCompTermCondition { YearBefore = yearBefore }).FirstOrDefault();
            return term == null ? null : term.PastMonthRangeList.OrderBy(range => range.OrderNumber).ToList();
        }

        /// <summary>
        /// A nonzero month must exist in ranges, because the Find result is used without a null
        /// check. If two ranges share a month number, the first in OrderNumber order is used.
        /// </summary>
        private static int ToDbMonth(List<BEPastMonthRange> ranges, int month)
        {
            if (month == 0)
            {
                return 0;
            }
            BEPastMonthRange range = ranges.Find(r => r.Month == month);
            return range.Year * 10000 + range.Month * 100;
        }

        /// <summary>期首残高（Zan）と指定の仕訳区分の、会計区分・事業が一致する行</summary>
        private static List<BEPastZanCore> SelectRows(YearBefore yearBefore, JournalClass journalClass, int mgrId, int buId)
        {
            // Month-0 rows are matched only as Zan, and other months only with the given class. So
            // a Zan row in a normal month, or a row of another class at month 0, is left out.
            return new DAPastZan().Select(new BEPastZanCondition { YearBefore = yearBefore })
                .FindAll(row => row.MgrId == mgrId && row.BuId == buId
                    && ((int)row.Month == 0 ? row.JournalClass == JournalClass.Zan : row.JournalClass == journalClass));
        }

        /// <summary>
        /// Gives the amount on the subject's normal side. For example, Cr mode with debit 100 and
        /// credit 400 gives 300.
        /// </summary>
        private static decimal Signed(DrCrMode drCrMode, decimal drMoney, decimal crMoney)
        {
            return drCrMode == DrCrMode.Dr ? drMoney - crMoney : crMoney - drMoney;
        }

        /// <summary>
        /// The month-0 item comes first, followed by one item per range whose State is true, in
        /// range order.
        /// </summary>
        private static List<BEPastZanMonthlyItem> CreateMonthlyItems(List<BEPastMonthRange> ranges)
        {
            var items = new List<BEPastZanMonthlyItem> { new BEPastZanMonthlyItem { Month = 0, TaxCalcMode = TaxCalcMode.Type1 } };
            items.AddRange(ranges.Where(range => range.State).Select(range => new BEPastZanMonthlyItem { Month = range.Month, TaxCalcMode = TaxCalcMode.Type1 }));
            return items;
        }

        private static BEPastZanReport CreateReport(BEPastZanReportCondition condition, BEKmk kmk, int hojoId, int shoId, DataType dataType, IndentCount indent,
            string name, List<BEPastMonthRange> ranges, List<BEPastZanCore> rows)
        {
            // The line takes its DrCrMode and KmkLockType from the Kmk, and IsReflectTotal is
            // always set to true.
            var report = new BEPastZanReport
            {
                YearBefore = condition.YearBefore, JournalClass = condition.JournalClass, DataType = dataType, IndentCount = indent,
                KmkId = kmk.Id, HojoId = hojoId, ShoId = shoId, ItemName = name, DrCrMode = kmk.DrCrMode, KmkLockType = kmk.KmkLockType, IsReflectTotal = true,
                MonthlyItem = CreateMonthlyItems(ranges),
            };
            foreach (BEPastZanMonthlyItem item in report.MonthlyItem)
            {
                // Items exist only for month 0 and for months found in ranges, so every lookup
                // here finds a range.
                int dbMonth = ToDbMonth(ranges, item.Month);
                // All matching rows are added up, so duplicate rows for one key show as their sum,
                // signed by the Kmk's DrCrMode.
                foreach (BEPastZanCore row in rows.Where(r => r.KmkId == kmk.Id && r.HojoId == hojoId && r.ShoId == shoId && (int)r.Month == dbMonth))
                {
                    item.Money += Signed(kmk.DrCrMode, row.DrMoney, row.CrMoney);
                    item.TaxMoney += Signed(kmk.DrCrMode, row.DrTaxMoney, row.CrTaxMoney);
                }
            }
            return report;
        }

        /// <summary>同じ年・月・仕訳区分・会計区分・事業・科目・補助の行を、この金額の１行にします（金額 0 なら消すだけ）。</summary>
        private static void Replace(BEPastZan pastZan, int dbMonth)
        {
            var daPastZan = new DAPastZan();
            foreach (BEPastZanCore row in daPastZan.Select(new BEPastZanCondition { YearBefore = pastZan.YearBefore })
                .Where(r => (int)r.Month == dbMonth && r.JournalClass == pastZan.JournalClass && r.MgrId == pastZan.MgrId && r.BuId == pastZan.BuId
                    && r.KmkId == pastZan.KmkId && r.HojoId == pastZan.HojoId && r.ShoId == pastZan.ShoId))
            {
                // Every row with the same key is deleted first, so earlier duplicates collapse
                // into the single row inserted below.
                daPastZan.Delete(row.Id);
            }
            // When both amounts are zero, only the delete happens, so a zero entry leaves no row
            // behind.
            if (pastZan.Money == 0m && pastZan.TaxMoney == 0m)
            {
                return;
            }
            // The amount goes on the side given by DrCrMode. For example, Cr mode with Money 500
            // stores CrMoney 500 and DrMoney 0.
            bool dr = pastZan.DrCrMode == DrCrMode.Dr;
            daPastZan.Insert(new BEPastZanCore
            {
                YearBefore = pastZan.YearBefore, Month = (IntDate)dbMonth, JournalClass = pastZan.JournalClass, TaxCalcMode = pastZan.TaxCalcMode,
                MgrId = pastZan.MgrId, BuId = pastZan.BuId, KmkId = pastZan.KmkId, HojoId = pastZan.HojoId, ShoId = pastZan.ShoId,
                DrMoney = dr ? pastZan.Money : 0m, CrMoney = dr ? 0m : pastZan.Money,
                DrTaxMoney = dr ? pastZan.TaxMoney : 0m, CrTaxMoney = dr ? 0m : pastZan.TaxMoney,
            });
        }
    }
}
