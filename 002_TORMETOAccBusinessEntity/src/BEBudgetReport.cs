/*
 * Represents a budget list keyed by MgrId, MgrGroupId, BuGroupId and BuId, with the budget type
 * and round, the header list, two account-row lists (NvBudgetKmkList and IeBudgetKmkList), the
 * divert income and expense totals and two lock states. Its static helpers do the arithmetic for
 * such a list. CalculateReport rewrites derived rows in place from input rows and, for divert
 * budgets, sums the divert totals. DistributionMoney spreads one amount over the months that a
 * BEMonthRange list enables. The remaining helpers build the round choices and the text of
 * itemized lines. All helpers change the objects passed in instead of returning new ones.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using System.Text;
using TORMETO.BaseFramework;
using System.Xml.Serialization;

namespace TORMETO.Acc.BusinessEntity
{
	/// <summary>
	/// 予算の一覧取得
	/// </summary>
	[Serializable()]
	public class BEBudgetReport : BusinessEntityBase, IMasterEntity
	{
		//================================================================================
        #region 定数

        /// <summary>
        /// 共通：Master名
        /// </summary>
        public const string MasterName = "予算の一覧取得";

        /// <summary>
        /// 共通：フィールド名
        /// </summary>
        public const string NpcBudgetTypeCaption = "予算区分";
        public const string BudgetNumberCaption = "補正次数又は流用回数";
        public const string BudgetHeaderListCaption = "予算ヘッダー";
        public const string NvBudgetKmkListCaption = "正味科目情報";
        public const string IeBudgetKmkListCaption = "収支科目情報";
        public const string IncomeDivertMoneyCaption = "収入流用額";
        public const string ExpensesDivertMoneyCaption = "支出流用額";

        #endregion

		//================================================================================
		#region フィールド

        // DB上のフィールド名に合わせる
        public readonly static string MgrIdCaption = TermTool.会計区分 + "ID";

        /// <summary>
        /// Unlike the other three ID captions, this one is a fixed literal and is not built from a
        /// TermTool term.
        /// </summary>
        public readonly static string MgrGroupIdCaption = "管理グループ";

        public readonly static string BuGroupIdCaption = TermTool.事業グループ + "ID";

        public readonly static string BuIdCaption = TermTool.事業 + "ID";
        #endregion
		//================================================================================
		#region プロパティ

        /// <summary>管理ID</summary>
		public int MgrId { get; set; }

        /// <summary>管理G</summary>
        public int MgrGroupId { get; set; }

        /// <summary>事業G</summary>
        public int BuGroupId { get; set; }

        /// <summary>事業ID</summary>
        public int BuId { get; set; }

        /// <summary>予算区分</summary>
        public NpcBudgetType NpcBudgetType { get; set; }

        /// <summary>補正次数又は流用回数</summary>
        public Int16 BudgetNumber { get; set; }

        /// <summary>予算ヘッダーリスト</summary>
        public List<BEBudgetHeader> BudgetHeaderList { get; set; }

        /// <summary>正味科目情報</summary>
        [ToStringParameter()]
        public List<BEBudgetKmk> NvBudgetKmkList { get; set; }

        /// <summary>収支科目情報</summary>
        [ToStringParameter()]
        public List<BEBudgetKmk> IeBudgetKmkList { get; set; }

        /// <summary>収入流用額</summary>
        [ToStringParameter()]
        public decimal IncomeDivertMoney { get; set; }

        /// <summary>支出流用額</summary>
        [ToStringParameter()]
        public decimal ExpensesDivertMoney { get; set; }

        /// <summary>事業の修正権</summary>
        public MasterLockType BuLockType { get; set; }

        /// <summary>管理の修正権</summary>
        public MasterLockType MgrLockType { get; set; }

        #endregion
		//================================================================================
		#region クローンの作成・内容の複製

        /// <summary>コピー</summary>
        public void CopyTo(BEBudgetReport obj) { base.CopyTo(obj); }

        /// <summary>複製</summary>
        public new BEBudgetReport Clone() { return (BEBudgetReport)base.Clone(); }
        #endregion
        //================================================================================
        #region 枠の表示名

        /// <summary>
        /// 枠の表示名を取得する。
        /// </summary>
        /// <returns></returns>
        public String DisplayEntity
        {
            get
            {
                // The caption is MasterName alone; no key, type or round value is added.
                StringBuilder buf = new StringBuilder();
                buf.Append(MasterName);
                return buf.ToString();
            }
        }

        #endregion
		//================================================================================
		#region	妥当性チェック

        /// <summary>
        /// エラーメッセージを返す
        /// </summary>
        /// <returns></returns>
        public string GetInvalidMessage()
        {
            return m_InvalidMessage;
        }

        /// <summary>妥当性チェック</summary>
        public bool Validate()
        {
            // No property is checked, so m_InvalidMessage keeps its empty value and
            // GetInvalidMessage returns it.
            return true;
        }

        string m_InvalidMessage = string.Empty;

        #endregion
		#region
        /// <summary>
        /// Builds the list of round choices for a budget type. Only BudgetNumber and
        /// BudgetNumberText are filled, and numbering starts at 1.
        /// </summary>
        public static List<BEBudgetGetNumberDate> GetBudgetGetNumberDate(NpcBudgetType budgetType)
        {
            List<BEBudgetGetNumberDate> reportList = new List<BEBudgetGetNumberDate>();
            // First and Next return an empty list, never null, so callers can bind the result
            // without a check.
            if (budgetType == NpcBudgetType.First || budgetType == NpcBudgetType.Next)
            {
                return reportList;
            }

            // Any type other than First, Next and Divert gets 12 entries; for example, i = 3 gives
            // "第3次補正".
            Int16 max = 12;
            string text = "第{0}次補正";
            // Divert gets 99 entries; for example, i = 7 gives "第7回流用".
            if (budgetType == NpcBudgetType.Divert)
            {
                max = 99;
                text = "第{0}回流用";
            }

            // The counter is Int16, and the largest bound, 99, is far below Int16.MaxValue, so the
            // loop always ends.
            for (Int16 i = 1; i <= max; i ++ )
            {
                BEBudgetGetNumberDate data = new BEBudgetGetNumberDate();
                data.BudgetNumber = i;
                data.BudgetNumberText = string.Format(text, i);
                reportList.Add(data);
            }

            return reportList;
        }

        /// <summary>
        /// 計算処理
        /// </summary>
        /// <param name="beBudgetReport">予算の一覧モデル</param>
        /// <param name="kmkListType">出力対象の科目情報</param>
        /// <param name="productType">製品種類</param>
        public static void CalculateReport(BEBudgetReport beBudgetReport, int kmkListType, NpcProductType productType)
        {
            // kmkListType picks the lists: 1 recalculates only IeBudgetKmkList, 2 only
            // NvBudgetKmkList, and any other value both, with Ie first.
            if (kmkListType != 2)
            {
                CalculateBudgetKmkList(beBudgetReport.IeBudgetKmkList);
            }
            if (kmkListType != 1)
            {
                CalculateBudgetKmkList(beBudgetReport.NvBudgetKmkList);
            }

            // Divert totals are rebuilt only for divert budgets when the Ie list is in scope. With
            // kmkListType 2, the existing totals are left untouched.
            if (beBudgetReport.NpcBudgetType == NpcBudgetType.Divert && kmkListType != 2)
            {
                // Zeroed first because the loop below adds with +=; without this, a second call
                // would add onto the old totals.
                beBudgetReport.IncomeDivertMoney = decimal.Zero;
                beBudgetReport.ExpensesDivertMoney = decimal.Zero;

                NpcProductType npcProductType = new NpcProductType();
                // The group set depends on the application. Under AppId "Psc20" it is Koeki20 when
                // productType is Koeki20 and Koeki62 for anything else. Any other application uses
                // Syafuku23 regardless of productType.
                if (ApplicationConfig.AppId == "Psc20")
                {
                    if (productType == NpcProductType.Koeki20)
                    {
                        npcProductType = NpcProductType.Koeki20;
                    }
                    else
                    {
                        npcProductType = NpcProductType.Koeki62;
                    }
                }
                else
                {
                    npcProductType = NpcProductType.Syafuku23;
                }
                
                // Only input rows of IeBudgetKmkList are summed, using the Money of every monthly
                // item, and each such row needs Kmk and BudgetMonthlyItemList set. Example: an
                // income-group row with months of 100 and 250 adds 350 to IncomeDivertMoney.
                beBudgetReport.IeBudgetKmkList.FindAll((target) => target.InputItem).ForEach(
                    budgetKmk =>
                    {
                        // Income is tested first, so a row in both an income group and an expense
                        // group counts only as income. A row in neither group adds to no total.
                        if (CheckIncome(budgetKmk.Kmk, npcProductType))
                        {
                            beBudgetReport.IncomeDivertMoney +=
                                budgetKmk.BudgetMonthlyItemList.Sum(target => target.Money);

                        }
                        else if (CheckExpenses(budgetKmk.Kmk, npcProductType))
                        {
                            beBudgetReport.ExpensesDivertMoney +=
                                budgetKmk.BudgetMonthlyItemList.Sum(target => target.Money);
                        }
                    });
            }
        }

        /// <summary>
        /// Returns true when the account belongs to any income group of the chosen set. Every type
        /// other than Koeki20 and Koeki62 falls through to the Syafuku23 groups.
        /// </summary>
        private static bool CheckIncome(BEKmk kmk, NpcProductType type)
        {
            if (type == NpcProductType.Koeki20)
            {
                return kmk.IsGroupType(NpcKmkAttributeGroupType.Koeki20_収支計算書_事業活動収支_事業活動収入)
                    || kmk.IsGroupType(NpcKmkAttributeGroupType.Koeki20_収支計算書_投資活動収支_投資活動収入)
                    || kmk.IsGroupType(NpcKmkAttributeGroupType.Koeki20_収支計算書_財務活動収支_財務活動収入)
                    || kmk.IsGroupType(NpcKmkAttributeGroupType.Koeki20_収支計算書_その他_前期繰越収支差額);
            }
            else if (type == NpcProductType.Koeki62)
            {
                return kmk.IsGroupType(NpcKmkAttributeGroupType.Koeki62_収支計算書_収入);
            }
            else
            {
                return kmk.IsGroupType(NpcKmkAttributeGroupType.Syafuku23_資金収支計算書_事業活動収支_収入)
                    || kmk.IsGroupType(NpcKmkAttributeGroupType.Syafuku23_資金収支計算書_施設整備収支_収入)
                    || kmk.IsGroupType(NpcKmkAttributeGroupType.Syafuku23_資金収支計算書_その他活動収支_収入);
            }
        }

        /// <summary>
        /// Mirrors CheckIncome with the expense groups. For Koeki20 and Syafuku23 these also
        /// include the 予備費支出 group, and for Koeki20 the 法人税等 group.
        /// </summary>
        private static bool CheckExpenses(BEKmk kmk, NpcProductType type)
        {
            if (type == NpcProductType.Koeki20)
            {
                return kmk.IsGroupType(NpcKmkAttributeGroupType.Koeki20_収支計算書_事業活動収支_事業活動支出)
                    || kmk.IsGroupType(NpcKmkAttributeGroupType.Koeki20_収支計算書_事業活動収支_法人税等)
                    || kmk.IsGroupType(NpcKmkAttributeGroupType.Koeki20_収支計算書_投資活動収支_投資活動支出)
                    || kmk.IsGroupType(NpcKmkAttributeGroupType.Koeki20_収支計算書_財務活動収支_財務活動支出)
                    || kmk.IsGroupType(NpcKmkAttributeGroupType.Koeki20_収支計算書_予備費支出);
            }
            else if (type == NpcProductType.Koeki62)
            {
                return kmk.IsGroupType(NpcKmkAttributeGroupType.Koeki62_収支計算書_支出);
            }
            else
            {
                return kmk.IsGroupType(NpcKmkAttributeGroupType.Syafuku23_資金収支計算書_事業活動収支_支出)
                    || kmk.IsGroupType(NpcKmkAttributeGroupType.Syafuku23_資金収支計算書_施設整備収支_支出)
                    || kmk.IsGroupType(NpcKmkAttributeGroupType.Syafuku23_資金収支計算書_その他活動収支_支出)
                    || kmk.IsGroupType(NpcKmkAttributeGroupType.Syafuku23_資金収支計算書_予備費支出);
            }
        }

        /// <summary>
        /// 科目毎の金額を計算する
        /// </summary>
        /// <param name="collection"></param>
        private static void CalculateBudgetKmkList(List<BEBudgetKmk> collection)
        {
            // Headline rows and input rows are left as they are; derived Kmk rows and Calculation
            // rows are rebuilt. Both helpers read only input Kmk rows, which this loop never
            // writes, so the result does not depend on the order of rows in collection.
            foreach (BEBudgetKmk target in collection)
            {
                //見出し行
                if (target.DisplayItemType == DisplayItemType.HeadLine) continue;

                //系統と一致である科目から算出
                if (target.DisplayItemType == DisplayItemType.Kmk && !target.InputItem)
                {
                    // A Kmk row without InputItem is a sum of input rows, and its previous amounts
                    // are discarded first.
                    CalculateKmkLine(target, collection);
                    continue;
                }

                //集計項目
                if (target.DisplayItemType == DisplayItemType.Calculation)
                {
                    // A Calculation row is rebuilt whatever its InputItem flag, since only
                    // DisplayItemType is tested.
                    CalculateCalculationLine(target, collection);
                    continue;
                }
            }
        }

        /// <summary>
        /// 科目行　算出
        /// </summary>
        /// <remarks>計算結果を、上書き</remarks>
        /// <param name="report">計算行</param>
        /// <param name="collection">計算対象リスト</param>
        private static void CalculateKmkLine(BEBudgetKmk report, List<BEBudgetKmk> collection)
        {
            // 計算上書き
            ResetMoney(report);

            // マージ対象
            List<BEBudgetKmk> dataList = collection.FindAll((target) => target.DisplayItemType == DisplayItemType.Kmk);

            // 科目単位内訳入力して未入力の主科目行
            if (report.CyuId == 0 && report.Kmk.KmkGroupLevel != KmkGroupLevel.None)
            {
                // 科目グループで絞込
                dataList.FindAll((target) => target.Kmk.KmkGroupId == report.KmkId).ForEach(budgetKmk =>
                {
                    //科目単位内訳入力行なら、格納
                    if (budgetKmk.InputItem)
                    {
                        // Group row (CyuId 0, KmkGroupLevel not None): accounts whose KmkGroupId
                        // equals this row's KmkId are added directly when they are input rows.
                        // They go through MergeLineData, so their lock state carries over.
                        MergeLineData(report, budgetKmk);
                    }
                    //未入力行なら、一階層下のグループから、科目単位内訳入力行を絞り込む
                    else if (budgetKmk.Kmk.KmkGroupLevel != KmkGroupLevel.None)
                    {
                        // A non-input child that is itself a group is expanded one more level to
                        // its input members. Deeper levels are not reached, so the sum covers at
                        // most two group levels below this row.
                        dataList.FindAll((target) => target.Kmk.KmkGroupId == budgetKmk.KmkId && target.InputItem).ForEach(budgetKmk2 =>
                        {
                            MergeLineData(report, budgetKmk2);
                        });
                    }
                });
            }
            // 科目単位内訳入力して未入力の中科目行
            else if (report.CyuId == 0 && report.Kmk.KmkGroupLevel == KmkGroupLevel.None)
            {
                // 科目IDで絞込
                dataList.FindAll((target) => target.KmkId == report.KmkId && target.InputItem)
                .ForEach(budgetKmk =>
                {
                    // Main account row with no group level (CyuId 0): every input row that shares
                    // its KmkId is added. MergemonthlyItem is called directly, so lock states are
                    // not carried over and ItemName stays.
                    MergemonthlyItem(report, budgetKmk, null);
                });
            }
            // 科目単位内訳入力して未入力の小科目行
            else if (report.CyuId != 0 && report.ShoId == 0)
            {
                //科目IDと中科目ID絞込
                dataList.FindAll((target) => target.KmkId == report.KmkId && target.CyuId == report.CyuId && target.InputItem)
                .ForEach(budgetKmk =>
                {
                    // Middle row (CyuId set, ShoId 0): input rows with the same KmkId and CyuId
                    // are added. A row with both CyuId and ShoId non-zero matches no branch and
                    // keeps the zeros from the reset.
                    MergemonthlyItem(report, budgetKmk, null);
                });
            }
        }

        /// <summary>
        /// 集計値行　算出
        /// </summary>
        /// <remarks>計算結果を、上書き</remarks>
        /// <param name="report">計算行</param>
        /// <param name="collection">計算対象リスト</param>
        private static void CalculateCalculationLine(BEBudgetKmk report, List<BEBudgetKmk> collection)
        {
            // 計算上書き
            ResetMoney(report);

            // 科目単位内訳入力された科目行にのみ算出する
            collection.FindAll((target) => target.InputItem && target.DisplayItemType == DisplayItemType.Kmk).ForEach(budgetKmk =>
            {
                // 集計対象の系統を絞込
                report.CalculationItemList.ForEach((CalculationItem) =>
                {
                    // An input row joins the total of a calculation item when its account is in
                    // any of that item's group types.
                    if (CalculationItem.GroupTypeList.Exists((groupType) => budgetKmk.Kmk.IsGroupType(groupType)))
                    {
                        // The row is merged once per matching item, so a row in two items is
                        // counted twice. With one plus item and one minus item, the two
                        // contributions cancel out.
                        MergeLineData(report, budgetKmk, CalculationItem);
                    }
                    // そうでなければなにもしない
                });
            });
        }

        /// <summary>
        /// 対比データを反映する
        /// </summary>
        /// <remarks>既存の金額データに、対比データを加減</remarks>
        /// <param name="report">計算行</param>
        /// <param name="normalLine">対比データ</param>
        /// <param name="beCalculationItem">集計項目マスタ</param>
        private static void MergeLineData(BEBudgetKmk report, BEBudgetKmk normalLine, BECalculationItem beCalculationItem = null)
        {
            // A null source leaves the row unchanged, including its lock and its name.
            if (normalLine == null) 
            {
                return;
            }

            //ロック権限を引き継ぐ
            if (normalLine.KmkLockType != MasterLockType.None
                && report.KmkLockType != MasterLockType.Reference)
            {
                // A source lock other than None is copied unless the row is already Reference.
                // Once the row is Reference, later sources cannot lift it, so one reference-only
                // source zeroes the whole total.
                report.KmkLockType = normalLine.KmkLockType;
            }

            //権限が無い場合は、科目名も引き継がない
            if (report.KmkLockType == MasterLockType.Reference)
            {
                // Without access the label is cleared too, so a reference-only total shows neither
                // a name nor amounts.
                report.ItemName = string.Empty;
            }

            // 月次毎で反映　
            MergemonthlyItem(report, normalLine, beCalculationItem);
        }

        /// <summary>
        /// 注目行の月毎データを反映する
        /// </summary>
        /// <remarks>既存の金額データに、対比データを加減</remarks>
        /// <param name="report">計算行</param>
        /// <param name="normalLine">対比データ</param>
        /// <param name="beCalculationItem">集計項目マスタ</param>
        private static void MergemonthlyItem(BEBudgetKmk report, BEBudgetKmk normalLine, BECalculationItem beCalculationItem)
        {
            //算出方法のデフォルト値はプラス
            bool isPlusValue = true;
            // A null calculation item means plain addition, as used for the account-row sums.
            if (beCalculationItem != null)
            {
                isPlusValue = beCalculationItem.IsPlusValue;
            }
            // 貸借が異なる場合、反対の数値
            int sign = report.DrCrMode == normalLine.DrCrMode ? 1 : -1;

            // Walks the report row's months, so a month present only in the source is ignored.
            report.BudgetMonthlyItemList.ForEach((target) =>
            {
                //ロック権限：リファレンスの場合、金額をゼロにして返す
                if (report.KmkLockType == MasterLockType.Reference)
                {
                    // Reference rows get zero in both Money and MoneyResult on every call, which
                    // wipes anything added by earlier merges.
                    target.Money = decimal.Zero;
                    target.MoneyResult = decimal.Zero;
                    return;
                }

                //対比するアイテムを月でとりだす
                BEBudgetMonthlyItem sameMonthItem = normalLine.BudgetMonthlyItemList.Find((targetItem) => targetItem.Month == target.Month);
                // A month that the source lacks keeps its current value.
                if (sameMonthItem == null)
                {
                    return;
                }

                //プラス集計
                if (isPlusValue)
                {
                    //加減算
                    target.Money += sameMonthItem.Money * sign;
                    // MoneyResult gets the same signed change as Money. Example: the report row is
                    // debit and the source is credit, so sign is -1. A source Money of 1000 lowers
                    // the row by 1000 in this branch and raises it by 1000 in the minus branch.
                    target.MoneyResult += sameMonthItem.MoneyResult * sign;
                }
                //マイナス集計
                else
                {
                    // 加減算
                    target.Money -= sameMonthItem.Money * sign;
                    target.MoneyResult -= sameMonthItem.MoneyResult * sign;
                }
            });
        }

        /// <summary>
        /// 月次データクリア
        /// </summary>
        /// <param name="beBudgetKmk"></param>
        private static void ResetMoney(BEBudgetKmk beBudgetKmk)
        {
            // Clears both amount columns of every month before a rebuild, so totals are never
            // added on top of old values.
            beBudgetKmk.BudgetMonthlyItemList.ForEach((target) =>
            {
                target.Money = decimal.Zero;
                target.MoneyResult = decimal.Zero;
            });
        }

        /// <summary>
        /// [編集ツール]システムで行う予算の自動配分
        /// </summary>
        /// <param name="money">入力された予算額</param>
        /// <param name="monthlyItemList">予算月次</param>
        public static void DistributionMoney(int startMonth, decimal money, List<BEBudgetMonthlyItem> monthlyItemList, DistributionMode distributionMode, List<BEMonthRange> monthRangeList)
        {
            // Money of every month is cleared first. MoneyResult is left alone because the season
            // split uses it as the weighting basis.
            monthlyItemList.ForEach((target) => target.Money = decimal.Zero);

            //配分区分：ヘッダー月設定
            if (distributionMode == DistributionMode.None)
            {
                // Mode None puts the whole amount on the month equal to startMonth; if no month
                // matches, all months stay zero.
                monthlyItemList.ForEach((monthlyItem) =>
                {
                    if (monthlyItem.Month == startMonth)
                    {
                        // 入力された予算額
                        monthlyItem.Money = money;
                    }
                    else
                    {
                        monthlyItem.Money = decimal.Zero;
                    }
                });
            }
            //配分区分：平均
            else if (distributionMode == DistributionMode.Average)
            {
                DistributionMoneyByAverage(startMonth, money, monthlyItemList, monthRangeList);
            }
            //配分区分：季節計算
            else
            {
                // Every mode other than None and Average uses the season split.
                DistributionMoneyBySeason(startMonth, money, monthlyItemList, monthRangeList);
            }
        }

        /// <summary>
        /// [編集ツール]システムで行う予算の自動配分：平均で予算を配分
        /// </summary>
        /// <param name="startMonth">配分開始月</param>
        /// <param name="money">入力された予算額</param>
        /// <param name="monthlyItemList">予算月次</param>
        private static void DistributionMoneyByAverage(int startMonth, decimal money, List<BEBudgetMonthlyItem> monthlyItemList, List<BEMonthRange> monthRangeList)
        {
            // 入力可能期間
            Dictionary<int, bool> inputMonthDict = CreateInputMonthDict(startMonth, monthRangeList);

            // 平均を算出
            int dispCount = inputMonthDict.Count((target) => target.Value.Equals(true));
            // dispCount counts the months on or after startMonth among ranges with State set. It
            // must be at least 1, since a zero count makes the decimal division throw
            // DivideByZeroException.
            decimal averageMoney = Tool.RoundDown(money / dispCount, 0);
            // This is the remainder left by rounding down. For example, 1000 over 3 months gives
            // 333 each if RoundDown truncates, which leaves 1.
            decimal restMoney = money - (averageMoney * dispCount);

            // Every month in monthlyItemList must be a key of the dictionary, meaning it needs a
            // range with State set; otherwise the indexer throws KeyNotFoundException.
            monthlyItemList.ForEach((monthlyItem) =>
            {
                //入力対象でなければ、計算を含めず、繰り返し処理終了
                if (!inputMonthDict[monthlyItem.Month])
                {
                    // Months ordered before startMonth get zero.
                    monthlyItem.Money = decimal.Zero;
                    return;
                }

                monthlyItem.Money = averageMoney;

                //端数が発生したら、最初の入力対象月に加算しておく
                if (restMoney != decimal.Zero)
                {
                    // The remainder is added once, to the first enabled month in list order. In
                    // the 1000/3 example that month gets 334 and the total stays 1000.
                    monthlyItem.Money += restMoney;
                    restMoney = decimal.Zero;
                }
            });
        }

        /// <summary>
        /// [編集ツール]システムで行う予算の自動配分：季節計算で予算を配分
        /// </summary>
        /// <param name="startMonth">配分開始月</param>
        /// <param name="money">入力された予算額</param>
        /// <param name="monthlyItemList">予算月次</param>
        private static void DistributionMoneyBySeason(int startMonth, decimal money, List<BEBudgetMonthlyItem> monthlyItemList, List<BEMonthRange> monthRangeList)
        {
            // 入力可能期間
            Dictionary<int, bool> inputMonthDict = CreateInputMonthDict(startMonth, monthRangeList);

            // 配分基準となる対象の金額の合計
            decimal totalMoney = monthlyItemList.Where(monthlyItem => inputMonthDict[monthlyItem.Month]).Sum(monthlyItem => monthlyItem.MoneyResult);

            //端数の調整先として、配分基準金額が一番大きい（予算額がマイナスの場合は一番小さい）月度を探しておく

            //開始月の、配列中のインデックス番号
            int bigienManagedIndex = monthlyItemList.FindIndex((monthlyItem) => monthlyItem.Month == startMonth);

            // bigienBig picks the month that absorbs rounding: true for a negative amount, which
            // selects the smallest MoneyResult; otherwise the largest. The search starts at the
            // index of startMonth, which must be in monthlyItemList, and the strict comparisons
            // keep the earlier month on ties.
            bool bigienBig;
            if (money < 0)
            {
                bigienBig = true;
            }
            else
            {
                bigienBig = false;
            }

            // totalMoney2 sums what the proportional split hands out, so the rounding remainder
            // can be found afterwards.
            decimal totalMoney2 = 0;

            //配分基準金額の比率で予算を配分
            for (int i = 0; i < monthlyItemList.Count; i++)
            {
                //入力対象でなければ、計算を含めず、繰り返し処理終了
                if (!inputMonthDict[monthlyItemList[i].Month])
                {
                    // Disabled months get zero and take no part in the search for the absorbing
                    // month.
                    monthlyItemList[i].Money = decimal.Zero;
                    continue;
                }

                // 月別 * （配分レート） * (合計金額) = 各月の割り当て金額
                    

                //月次データがゼロでなければ算出
                if (monthlyItemList[i].MoneyResult != decimal.Zero)
                {
                    // Reached only for a non-zero MoneyResult; months with zero keep the zero set
                    // by DistributionMoney.
                    decimal targetMoney = 0;
                    // When the enabled months sum to zero, every share is 0 and the full amount
                    // later lands on the absorbing month. Example: 1000 over MoneyResult values of
                    // 100, 200 and 300 (total 600) gives 166, 333 and 500 with truncation, 999 in
                    // all. The remaining 1 then goes to the 300 month, which ends at 501.
                    if (totalMoney != decimal.Zero)
                    {
                        //予算額を配分基準金額の比率で按分（切り捨て）
                        targetMoney = Tool.RoundDown(money * monthlyItemList[i].MoneyResult / totalMoney, 0);
                    }

                    monthlyItemList[i].Money = targetMoney;

                    //配分レートで配分した総額
                    totalMoney2 += targetMoney;
                }

                //最大、または最小の月度を算出
                if (bigienBig)
                {
                    //今月の値が、保持している月度より小さければ保持 
                    if (monthlyItemList[i].MoneyResult < monthlyItemList[bigienManagedIndex].MoneyResult)
                    {
                        bigienManagedIndex = i;
                    }
                }
                else
                {
                    //今月の値が、保持している月度より大きければ保持 
                    if (monthlyItemList[i].MoneyResult > monthlyItemList[bigienManagedIndex].MoneyResult)
                    {
                        bigienManagedIndex = i;
                    }
                }
            }

            //不整合「残金」が発生していたら、
            if (money != totalMoney2)
            {
                //一番大きい「or 小さい」保持がある月度に残金を加算
                monthlyItemList[bigienManagedIndex].Money += (money - totalMoney2);
            }


            //テーブル定義上で９９９、９９９、９９９、９９９より大きな予算額はインサートできないので。
            if (monthlyItemList.Exists((monthlyItem) => monthlyItem.Money > 999999999999 || monthlyItem.Money < -99999999999))
            {
                // If any month falls outside the bounds tested above (more than 999,999,999,999 or
                // less than -99,999,999,999), the split is dropped and the full amount is put on
                // the absorbing month alone.
                for (int i = 0; i < monthlyItemList.Count; i++)
                {
                    if (i == bigienManagedIndex)
                    {
                        monthlyItemList[i].Money = money;
                    }
                    else
                    {
                        monthlyItemList[i].Money = decimal.Zero;
                    }
                }
            }
        }

        /// <summary>
        /// 月ごとに予算が入力可能か示すDictionary作成
        /// </summary>
        /// <param name="startMonth">配分開始月</param>
        /// <returns></returns>
        private static Dictionary<int, bool> CreateInputMonthDict(int startMonth, List<BEMonthRange> monthRangeList)
        {
            // Maps each month of a range with State set to whether it lies at or after startMonth
            // in OrderNumber order. Months of ranges without State are absent from the dictionary.
            Dictionary<int, bool> dispMonth = new Dictionary<int, bool>();

            // 開始月の月順
            int startOrderNumber = monthRangeList.Find((target) => target.Month == startMonth).OrderNumber;

            // startMonth must appear in monthRangeList, or Find returns null and reading
            // OrderNumber throws. Each month may appear only once among the State ranges, since
            // Dictionary.Add throws on a duplicate key.
            monthRangeList.ForEach(delegate(BEMonthRange monthRange)
            {
                // 科目表示対象期間
                if (monthRange.State)
                {
                    // 開始月より前の月は科目を表示しない
                    if (monthRange.OrderNumber < startOrderNumber)
                    {
                        // The comparison uses OrderNumber, not Month, so the order follows the
                        // numbering of the range list rather than the calendar.
                        dispMonth.Add(monthRange.Month, false);
                    }
                    else
                    {
                        dispMonth.Add(monthRange.Month, true);
                    }
                }
            }
                );

            return dispMonth;
        }

        /// <summary>
        /// Builds one display line for an itemized entry. Example: Month 3, Summary S, Price 500,
        /// Quantity1 2 with Unit1 個, Quantity2 3 with Unit2 箱 and BudgetMoney 3000 give "3月度 S
        /// 500円×2個×3箱＝3000円" followed by a line break.
        /// </summary>
        public static StringBuilder GetItemText(BEBudgetItemizeItem beBudgetItemizeItem)
        {
            string operatorString = string.Empty;

            StringBuilder returnSb = new StringBuilder();

            // The first separator is a space. After a price or the first quantity it becomes ×, so
            // the later parts are joined by multiplication signs.
            operatorString = " ";

            // A month of 0 or less leaves out the month prefix.
            if (beBudgetItemizeItem.Month > 0)
            {
                returnSb.AppendFormat("{0}月度{1}", beBudgetItemizeItem.Month, operatorString);
            }

            returnSb.Append(beBudgetItemizeItem.Summary);

            if (beBudgetItemizeItem.Price != decimal.Zero)
            {
                // ToString("0") prints the price with no decimal places.
                returnSb.AppendFormat("{0}{1}円", operatorString, beBudgetItemizeItem.Price.ToString("0"));
                operatorString = "×";
            }

            if (beBudgetItemizeItem.Quantity1 != decimal.Zero)
            {
                string numInText = GetDecimalText(beBudgetItemizeItem.Quantity1);
                returnSb.AppendFormat("{0}{1}{2}", operatorString, numInText, beBudgetItemizeItem.Unit1);
                operatorString = "×";
            }
            if (beBudgetItemizeItem.Quantity2 != decimal.Zero)
            {
                string numInText = GetDecimalText(beBudgetItemizeItem.Quantity2);
                returnSb.AppendFormat("{0}{1}{2}", operatorString, numInText, beBudgetItemizeItem.Unit2);
                operatorString = "";
            }

            if (beBudgetItemizeItem.BudgetMoney != decimal.Zero)
            {
                // The total is shown only together with a quantity, so a line with only a price
                // ends at the price.
                if (beBudgetItemizeItem.Quantity1 != decimal.Zero || beBudgetItemizeItem.Quantity2 != decimal.Zero)
                {
                    operatorString = "＝";
                    returnSb.AppendFormat("{0}{1}円", operatorString, beBudgetItemizeItem.BudgetMoney.ToString("0"));
                }
            }

            // An entry with no month, no summary text and all amounts zero returns an empty
            // builder without a line break.
            if (returnSb.Length > 0)
            {
                returnSb.AppendLine();
            }

            return returnSb;
        }

        /// <summary>
        /// Formats a quantity with at most two decimals and drops one trailing zero. Examples: 3.00
        /// gives "3", 1.50 gives "1.5" and 0.05 gives "0.05".
        /// </summary>
        private static string GetDecimalText(decimal quantity)
        {
            // Splitting on '.' relies on ToString using a period. Under a culture with a comma
            // separator no split happens, and the whole text is returned.
            string[] decimalString = quantity.ToString().Split('.');

            string resultIntegerPart = decimalString[0];
            if (decimalString.Length < 2)
            {
                return resultIntegerPart;
            }
            string resultDecimalPart = decimalString[1];

            if (resultDecimalPart.Length > 2)
            {
                resultDecimalPart = StringTool.GetStartSubString(resultDecimalPart.ToString(), 2);
            }
            if (resultDecimalPart.Equals("00"))
            {
                return resultIntegerPart;
            }
            // Only one zero is trimmed: "50" becomes "5", while "05" is kept.
            if (resultDecimalPart.EndsWith("0"))
            {
                resultDecimalPart = resultDecimalPart.Substring(0, resultDecimalPart.Length - 1);
            }

            return resultIntegerPart + "." + resultDecimalPart;
        }
        #endregion
    }
}
