/*
 * Converts budgets between their nested form (a header with data rows that hold monthly and
 * itemized entries) and a flat list of BEBudgetDataCore records, one per monthly amount or
 * itemized line. CreaeBudgetDataCoreList_Internal flattens each budget: it picks beXComp's month
 * ranges or the ranges that start the day after beXComp.Comp.EndDate, gets each record's date from
 * GetMonthBudgetDate and builds records with CreateBEBudgetDataCore. CreateBudgetData_Internal
 * goes the other way: it groups records by KmkId, CyuId and ShoId and turns the debit and credit
 * columns back into signed amounts through CalcMoney. Lookups in kmkDict and hojoDict use the
 * indexer, so an id missing from them throws.
 */
namespace TORMETO.Acc.BusinessEntity {

    using System;
    using System.Collections.Generic;
    using System.Linq;

    public static class BEBudgetTool {

        /// <summary>
        /// Returns null when beXComp is null, or when isOnlyBottomKmk is set and either dictionary
        /// is null, because only the bottom-layer check reads them. A null or empty budgetList
        /// gives an empty list. Itemized entries become records only when isItemizeItemData is
        /// true.
        /// </summary>
        internal static List<BEBudgetDataCore> CreaeBudgetDataCoreList_Internal(List<BEBudget> budgetList, BEXComp beXComp, Dictionary<int, BEKmk> kmkDict, Dictionary<int, BEHojo> hojoDict, bool isItemizeItemData, bool isOnlyBottomKmk = false) {

            // Reassigned for each budget inside the loop to the month ranges that match its header
            // type; declared here so the nested lambdas can share them.
            List<BEMonthRange> monthRangeList;
            Dictionary<int, int> monthRangeDict;

            #region Input Check

            if (beXComp == null)
                return null;

            if (isOnlyBottomKmk) {
                if (kmkDict == null || hojoDict == null)
                    return null;
            }

            #endregion

            #region 関数群
            // A row is bottom layer unless it stops at a level that still has children below it.
            // Example: CyuId 5, ShoId 0 and hojoDict[5].ShoCount 3 gives false, while ShoCount 0
            // gives true.
            Func<BEBudgetData, bool> CheckBottomLayerKmk = delegate (BEBudgetData beBudgetData) {

                //中科目が指定されていて小科目が指定されていない場合、その中科目に小科目が存在すれば下層科目ではない
                if (beBudgetData.CyuId != 0 && beBudgetData.ShoId == 0 && hojoDict[beBudgetData.CyuId].ShoCount != 0)
                    return false;

                //主科目が指定されていて中科目が指定されていない場合、中科目を持つ主科目は下層科目ではない
                if (beBudgetData.KmkId != 0 && beBudgetData.CyuId == 0 && kmkDict[beBudgetData.KmkId].CyuCount != 0)
                    return false;

                return true;
            };
            #endregion

            var budgetDataCoreList = new List<BEBudgetDataCore>();

            if (budgetList == null || budgetList.Count == 0)
                return budgetDataCoreList;

            // Dictionary生成
            var thisMonthRangeList = beXComp.MonthRanges;
            // Maps each month to its order number in the period so itemized entries can be sorted
            // in period order; month 0 is added with order 0 so that entries with month 0 can be
            // looked up too.
            var thisMonthRangeDict = thisMonthRangeList.ToDictionary(monthRange => monthRange.Month, monthRange => monthRange.OrderNumber);
            thisMonthRangeDict.Add(0, 0);

            var nextMonthRangeList = MonthRangeTool.GetNextMonthRange(beXComp.Comp.EndDate.AddDays(1));
            var nextMonthRangeDict = nextMonthRangeList.ToDictionary(monthRange => monthRange.Month, monthRange => monthRange.OrderNumber);
            nextMonthRangeDict.Add(0, 0);

            budgetList.ForEach(beBudget => {

                // Only Next budgets use the following period's ranges; every other type, Divert
                // and Revision included, uses beXComp.MonthRanges.
                switch (beBudget.BudgetHeader.NpcBudgetType) {
                    case NpcBudgetType.Next:
                        monthRangeList = nextMonthRangeList;
                        monthRangeDict = nextMonthRangeDict;
                        break;
                    default:
                        monthRangeList = thisMonthRangeList;
                        monthRangeDict = thisMonthRangeDict;
                        break;
                }

                // 予算日を含む月番号を取得
                var startMonth = MonthRangeTool.GetContainMonth(monthRangeList, beBudget.BudgetHeader.BudgetDate);

                beBudget.BudgetDataList.ForEach(budgetData => {

                    var dataCoreList = new List<BEBudgetDataCore>();

                    // && binds tighter than ||, so under isOnlyBottomKmk a row needs a non-empty
                    // monthly list or a non-empty itemized list. Without isOnlyBottomKmk, every
                    // row passes, even one that has no entries.
                    if (!isOnlyBottomKmk || (CheckBottomLayerKmk(budgetData) && (budgetData.BudgetMonthlyItemList != null && budgetData.BudgetMonthlyItemList.Count != 0 || budgetData.BudgetItemizeItemList != null && budgetData.BudgetItemizeItemList.Count != 0))) {

                        #region 月ごと入力
                        // 月ごと入力
                        if (budgetData.BudgetMonthlyItemList != null && CheckInputBudgetMonthlyItemList(budgetData)) {
                            // Each month gives one MonthBudget record with line number 0. A month
                            // whose amount is zero is still dropped even after the list passes the
                            // check, because the check only decides whether the list counts as
                            // input at all.
                            budgetData.BudgetMonthlyItemList.ForEach(monthlyItem => {
                                // 月予算日の取得
                                var monthBudgetDate = GetMonthBudgetDate(beBudget.BudgetHeader, monthlyItem.Month, startMonth, monthRangeList);
                                // BudgetDataCore作成（ファクトリ）
                                var beBudgetDataCore = CreateBEBudgetDataCore(beBudget.BudgetHeader.Id, budgetData, monthlyItem, null, monthBudgetDate);
                                //金額がゼロの場合は登録しない
                                if (beBudgetDataCore.DrMoney != 0 || beBudgetDataCore.CrMoney != 0)
                                    dataCoreList.Add(beBudgetDataCore);
                            });
                        }
                        #endregion

                        #region 明細入力
                        // 明細入力
                        if (budgetData.BudgetItemizeItemList != null & isItemizeItemData) {
                            // 月順に並び替え
                            budgetData.BudgetItemizeItemList = budgetData.BudgetItemizeItemList.OrderBy(item => monthRangeDict[item.Month]).ToList();
                            // The items were just reordered by monthRangeDict, where a month that
                            // is neither in the period nor 0 makes the lookup throw, and the
                            // sorted list was written back onto budgetData. Line numbers then run
                            // 1, 2, 3 in that order and restart for each data row.
                            short lineNumber = 1;
                            budgetData.BudgetItemizeItemList.ForEach(Item => {
                                // 月予算日の取得
                                var monthBudgetDate = GetMonthBudgetDate(beBudget.BudgetHeader, Item.Month, startMonth, monthRangeList);
                                var beBudgetDataCore = CreateBEBudgetDataCore(beBudget.BudgetHeader.Id, budgetData, null, Item, monthBudgetDate, lineNumber++);
                                dataCoreList.Add(beBudgetDataCore);
                            });
                        }
                        #endregion

                        #region 科目行を作る場合
                        // When no MonthBudget record came out (no records at all, or only itemized
                        // lines) and the row has a distribution mode, one record with no amounts
                        // is added. It is dated at the header's BudgetDate, and its Month is the
                        // month that contains that date.
                        if (dataCoreList.Count == 0 || !dataCoreList.Exists(target => target.BudgetDataType == BudgetDataType.MonthBudget)) {
                            if (budgetData.DistributionMode != DistributionMode.None) {

                                var date = beBudget.BudgetHeader.BudgetDate;

                                var beBudgetDataCore = CreateBEBudgetDataCore(beBudget.BudgetHeader.Id, budgetData, null, null, date);
                                beBudgetDataCore.Month = MonthRangeTool.GetContainMonth(monthRangeList, date);

                                dataCoreList.Add(beBudgetDataCore);
                            }
                        }
                        #endregion

                        // For each row, records are appended in this order: monthly records, then
                        // itemized lines, then the record without amounts.
                        budgetDataCoreList.AddRange(dataCoreList);
                    }
                });
            });

            return budgetDataCoreList;
        }

        /// <summary>
        /// Returns null unless both dictionaries are given. Records are grouped by the KmkId, CyuId
        /// and ShoId triple in the order they are first seen; a record whose KmkId is not in
        /// kmkDict is dropped.
        /// </summary>
        internal static List<BEBudgetData> CreateBudgetData_Internal(List<BEBudgetDataCore> dataCoreList, Dictionary<int, BEKmk> kmkDict, Dictionary<int, BEHojo> hojoDict) {

            #region Input Check
            if (kmkDict == null || hojoDict == null)
                return null;
            #endregion

            #region　関数群

            // The most specific id that is set decides the side: ShoId from hojoDict, otherwise
            // CyuId from hojoDict, otherwise KmkId from kmkDict. So hojoDict must hold both CyuId
            // and ShoId values.
            Func<BEBudgetDataCore, DrCrMode> GetDrCrMode = delegate (BEBudgetDataCore dataCore) {
                return dataCore.ShoId == 0 ? 
                        dataCore.CyuId == 0 ? kmkDict[dataCore.KmkId].DrCrMode : hojoDict[dataCore.CyuId].DrCrMode 
                    :hojoDict[dataCore.ShoId].DrCrMode;
            };

            #endregion

            var budgetDataList = new List<BEBudgetData>();

            dataCoreList.ForEach(data => {

                // 存在しない科目のレコードは破棄
                if (!kmkDict.ContainsKey(data.KmkId))
                    return;

                // This is a linear search over the rows built so far, so the cost grows with the
                // number of records times the number of distinct triples.
                var findIndex = budgetDataList.FindIndex(target => target.KmkId == data.KmkId && target.CyuId == data.CyuId && target.ShoId == data.ShoId);
                DrCrMode drCrMode = GetDrCrMode(data);

                // Example for an existing group: two MonthBudget records for month 4, with DrMoney
                // 100 and 50 under a Dr account, merge into one monthly item of 150. A record for
                // a month not yet present adds a new item. Any record type other than MonthBudget
                // becomes an itemized line.
                if (0 <= findIndex) {

                    // 月予算入力
                    if (data.BudgetDataType == BudgetDataType.MonthBudget)  {
                        var sameMonthIndex = budgetDataList[findIndex].BudgetMonthlyItemList.FindIndex(target => target.Month == data.Month);
                        if (0 <= sameMonthIndex) {
                            budgetDataList[findIndex].BudgetMonthlyItemList[sameMonthIndex].Money += CalcMoney(data, drCrMode);
                        }
                        else {
                            budgetDataList[findIndex].BudgetMonthlyItemList.Add(CreateMonthlyItem(data, drCrMode));
                        }
                    }
                    // 明細入力
                    else {
                        if (budgetDataList[findIndex].BudgetItemizeItemList == null)
                            budgetDataList[findIndex].BudgetItemizeItemList = new List<BEBudgetItemizeItem>();
                        budgetDataList[findIndex].BudgetItemizeItemList.Add(CreateItemizeItem(data, drCrMode));
                    }

                    // The group's DistributionMode ends up as that of the last record merged into
                    // it.
                    budgetDataList[findIndex].DistributionMode = data.DistributionMode;

                    return;

                }

                // The first record for a triple starts a new data row.
                budgetDataList.Add(CreateBEBudgetData(data, drCrMode));

            });

            return budgetDataList;
        }

        #region private methods

        /// <summary>
        /// 月予算日の算出
        /// </summary>
        /// <param name="beBudgetHeader"></param> 
        /// <param name="month"></param>
        /// <param name="startMonth"></param>
        /// <param name="monthRangeList"></param>
        /// <returns></returns>
        private static TORMETO.BaseFramework.IntDate GetMonthBudgetDate(BEBudgetHeader beBudgetHeader, int month, int startMonth, List<BEMonthRange> monthRangeList) {

            // Month 0 yields IntDate 0 instead of a real date.
            if (month == 0)
                return (TORMETO.BaseFramework.IntDate)0;

            // 期途新規or期途複写の場合
            if (beBudgetHeader.NpcBudgetType == NpcBudgetType.Divert || beBudgetHeader.NpcBudgetType == NpcBudgetType.Revision) {
                // Only for Divert and Revision headers does the month holding the start month use
                // the header's own date. Other months, and other header types, get the DateFrom of
                // the month's period.
                if (startMonth == month) {
                    return beBudgetHeader.BudgetDate; // 当月の場合 getContainMonthで算出した月の初日になってしまうため、伺登録日を返す
                }
            }

            // 対象の月の初日を返す
            return MonthRangeTool.GetContainPeriod(monthRangeList, month).DateFrom;
        }

        /// <summary>
        /// Copies the ids, the distribution mode and the date; lineNumber stays 0 unless it is
        /// passed. The row's own DrCrMode decides whether the amount goes to DrMoney or CrMoney,
        /// and the other column keeps its default. When both items are given, monthlyItem wins.
        /// When neither is given, Month, type and amounts are left unset for the caller to fill.
        /// </summary>
        private static BEBudgetDataCore CreateBEBudgetDataCore(int BudgetHeaderId, BEBudgetData budgetData, BEBudgetMonthlyItem monthlyItem, BEBudgetItemizeItem itemizeItem, TORMETO.BaseFramework.IntDate monthBudgetDate, short lineNumber = 0) {

            var dataCore = new BEBudgetDataCore();

            dataCore.BudgetHeaderId = BudgetHeaderId;
            dataCore.KmkId = budgetData.KmkId;
            dataCore.CyuId = budgetData.CyuId;
            dataCore.ShoId = budgetData.ShoId;
            dataCore.LineNumber = lineNumber;
            dataCore.DistributionMode = budgetData.DistributionMode;
            dataCore.MonthBudgetDate = monthBudgetDate;

            if (monthlyItem == null && itemizeItem == null)
                return dataCore;

            if (monthlyItem != null) {

                // 月ごと入力
                dataCore.Month = monthlyItem.Month;
                dataCore.BudgetDataType = BudgetDataType.MonthBudget;

                if (budgetData.DrCrMode == DrCrMode.Dr) {
                    dataCore.DrMoney = monthlyItem.Money;
                } else {
                    dataCore.CrMoney = monthlyItem.Money;
                }
            }
            else {

                // 明細入力
                dataCore.Month = itemizeItem.Month;
                dataCore.BudgetDataType = BudgetDataType.DetailsMoney;

                if (budgetData.DrCrMode == DrCrMode.Dr) {
                    dataCore.DrMoney = itemizeItem.BudgetMoney;
                } else {
                    dataCore.CrMoney = itemizeItem.BudgetMoney;
                }

                dataCore.Summary = itemizeItem.Summary;
                dataCore.Price = itemizeItem.Price;
                dataCore.Quantity1 = itemizeItem.Quantity1;
                dataCore.Unit1 = itemizeItem.Unit1;
                dataCore.Quantity2 = itemizeItem.Quantity2;
                dataCore.Unit2 = itemizeItem.Unit2;
                dataCore.InTranType = itemizeItem.InTranType;
            }
            return dataCore;
        }

        /// <summary>
        /// An all-zero list counts as no input only under DistributionMode None. Under any other
        /// mode the list is always processed, though the caller still drops zero months.
        /// </summary>
        private static bool CheckInputBudgetMonthlyItemList(BEBudgetData budgetData) {

            if (budgetData.DistributionMode == DistributionMode.None) {
                // 全ての月の金額が0の場合は入力なしと判定
                if (!budgetData.BudgetMonthlyItemList.Exists(monthlyItem => monthlyItem.Money != 0))
                        return false;
            }
            return true;
        }

        /// <summary>
        /// A MonthBudget record starts the row with one monthly item and leaves the itemized list
        /// unset. A DetailsMoney record gives an empty monthly list and one itemized line. Any
        /// other type sets neither list.
        /// </summary>
        private static BEBudgetData CreateBEBudgetData(BEBudgetDataCore beBudgetDataCore, DrCrMode drCrMode) {

            var budgetData = new BEBudgetData();

            budgetData.KmkId = beBudgetDataCore.KmkId;
            budgetData.CyuId = beBudgetDataCore.CyuId;
            budgetData.ShoId = beBudgetDataCore.ShoId;
            budgetData.DrCrMode = drCrMode;
            budgetData.DistributionMode = beBudgetDataCore.DistributionMode;

            if (beBudgetDataCore.BudgetDataType == BudgetDataType.MonthBudget) {
                // 月予算の場合
                budgetData.BudgetMonthlyItemList = new List<BEBudgetMonthlyItem> { CreateMonthlyItem(beBudgetDataCore, drCrMode) };
            }
            if (beBudgetDataCore.BudgetDataType == BudgetDataType.DetailsMoney) {
                // 明細の場合
                budgetData.BudgetMonthlyItemList = new List<BEBudgetMonthlyItem>();
                budgetData.BudgetItemizeItemList = new List<BEBudgetItemizeItem> { CreateItemizeItem(beBudgetDataCore, drCrMode) };
            }
            return budgetData;
        }

        private static BEBudgetItemizeItem CreateItemizeItem(BEBudgetDataCore beBudgetDataCore, DrCrMode drCrMode) {
            return new BEBudgetItemizeItem {
                Month = beBudgetDataCore.Month,
                Summary = beBudgetDataCore.Summary,
                Price = beBudgetDataCore.Price,
                Quantity1 = beBudgetDataCore.Quantity1,
                Unit1 = beBudgetDataCore.Unit1,
                Quantity2 = beBudgetDataCore.Quantity2,
                Unit2 = beBudgetDataCore.Unit2,
                BudgetMoney = CalcMoney(beBudgetDataCore, drCrMode),
                InTranType = beBudgetDataCore.InTranType
            };
        }

        private static BEBudgetMonthlyItem CreateMonthlyItem(BEBudgetDataCore beBudgetDataCore, DrCrMode drCrMode) {
            return new BEBudgetMonthlyItem {
                Month = beBudgetDataCore.Month,
                Money = CalcMoney(beBudgetDataCore, drCrMode)
            };
        }

        /// <summary>
        /// Turns the two columns into one amount signed by the account's side. Example: DrMoney 300
        /// and CrMoney 0 give 300 for Dr and -300 for Cr; any other mode gives 0.
        /// </summary>
        private static decimal CalcMoney(BEBudgetDataCore dataCore, DrCrMode drCrMode) {
            switch (drCrMode) {
                case DrCrMode.Dr:
                    return dataCore.DrMoney - dataCore.CrMoney;
                case DrCrMode.Cr:
                    return dataCore.CrMoney - dataCore.DrMoney;
                default:
                    return 0;
            }
        }

        #endregion
    }
}
