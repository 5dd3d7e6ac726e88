/*
 * Prepares the row lists of trial-balance style reports. It decides which layout rows to hide from
 * option flags and the product type, finds where an edited row is inserted and with what indent,
 * and builds calculation conditions from group settings. It also attaches valuation accounts as
 * children of the rows they relate to and prunes rows before output. Several methods change the
 * row objects they are handed (ChildItemList, CalcWay, IsMismatchKmk, Id and names) rather than
 * copies, so callers see those changes. RemoveAxis runs the common option pass first, then one
 * product-specific pass from a nested class, and last drops adjacent line rows that the earlier
 * removals may have brought together.
 */
using TORMETO.BaseFramework;
using System;
using System.Collections.Generic;
using System.Linq;

namespace TORMETO.Acc.BusinessEntity
{
    /// <summary>
    /// 科目などの行データの出力方法を定義します。
    /// </summary>
    public static class AxisTool
    {
        #region 科目行の設定

        /// <summary>
        /// 出力する科目の条件オプションにより、
        /// 非表示にすべき科目行を決定します。
        /// </summary>
        /// <param name="layoutList"></param>
        /// <param name="option"></param>
        /// <param name="productType"></param>
        /// <returns></returns>
        internal static HashSet<int> GetIgnoreLayoutId(List<BETrialBalanceLayout> layoutList, AxisOptionFlags option, NpcProductType productType)
        {
            // 出力オプションごとに、対象となる計算式行の項目コードを設定します。
            HashSet<string> hideOptionSet20 = new HashSet<string>();
            // The four sets hold calculation-row item codes, and the set a code lands in decides
            // which option flags hide it below; rows whose code is in no set are left alone.
            HashSet<string> hideOptionSet23 = new HashSet<string>();
            HashSet<string> hideOptionSetMin20 = new HashSet<string>();
            HashSet<string> hideOptionSetMin62 = new HashSet<string>();
            // The codes are filled per product, so the same code can fall into different sets for
            // different products (T213 is in the first set for Koeki20 but in the Min20 set for
            // Syafuku23).
            switch (productType)
            {
                case NpcProductType.Koeki20:
                    hideOptionSet20.Add("T110");
                    hideOptionSet20.Add("T111");
                    hideOptionSet20.Add("T114");
                    hideOptionSet20.Add("T117");
                    hideOptionSet20.Add("T213");

                    hideOptionSetMin20.Add("T210");
                    hideOptionSetMin62.Add("T211");
                    break;
                case NpcProductType.Koeki62:
                    hideOptionSet20.Add("T401");
                    hideOptionSet20.Add("T510");
                    hideOptionSet20.Add("T604");

                    hideOptionSetMin20.Add("T403");
                    hideOptionSetMin62.Add("T404");
                    break;
                case NpcProductType.Syafuku23:
                    hideOptionSet20.Add("T118");
                    hideOptionSet20.Add("T216");

                    hideOptionSet23.Add("T203");
                    hideOptionSet23.Add("T204");

                    hideOptionSetMin20.Add("T213");
                    hideOptionSetMin62.Add("T214");
                    break;
                default:
                    // Any other product type throws before a single row is examined, so callers
                    // never get a partial result.
                    throw new TormetoArgumentException("想定していない製品種別が指定されました。");
            }

            // 非表示対象の科目行IDリストを作成していきます
            HashSet<int> ignoreLayoutIdHashSet = new HashSet<int>();
            // Scanning starts at index 1, so the row at index 0 is never examined.
            for (int i = 1; i < layoutList.Count; ++i)
            {
                BETrialBalanceLayout layout = layoutList[i];
                if (layout.DisplayItemType == DisplayItemType.Calculation)
                {
                    bool ignoreBefore = false;
                    bool ignoreAfter = false;

                    // The sets are tested in this order and only the first matching branch counts;
                    // a calculation row whose code is in none of them reaches continue and hides
                    // nothing.
                    if (hideOptionSet20.Contains(layout.ItemCode))
                        ignoreAfter = option.HasFlag(AxisOptionFlags.Unify基本財産と特定資産);

                    else if (hideOptionSet23.Contains(layout.ItemCode))
                        ignoreAfter = option.HasFlag(AxisOptionFlags.Unify裁量経費と一般指定寄付金等の事業費);

                    else if (hideOptionSetMin20.Contains(layout.ItemCode))
                    {
                        // For the Min sets two flags matter: ignoreBefore is checked first below
                        // and hides two rows, while ignoreAfter hides only the calculation row.
                        ignoreBefore = option.HasFlag(AxisOptionFlags.Unify基本財産と積立資産);
                        ignoreAfter = option.HasFlag(AxisOptionFlags.Unify特定資産と積立資産);
                    }
                    else if (hideOptionSetMin62.Contains(layout.ItemCode))
                    {
                        ignoreBefore = option.HasFlag(AxisOptionFlags.Unify基本財産と積立金);
                        ignoreAfter = option.HasFlag(AxisOptionFlags.Unify特定資産と積立金);
                    }
                    else
                        continue;

                    // 直前の科目行を取得しておく
                    int indexAfterKmk = layoutList.FindLastIndex(i, targetLayout => targetLayout.DisplayItemType == DisplayItemType.Kmk);
                    // FindLastIndex with start index i searches backward from i towards 0, so this
                    // finds the nearest Kmk row above the calculation row despite the variable
                    // name; when there is none, neither row is hidden.
                    if (indexAfterKmk >= 0)
                    {
                        BETrialBalanceLayout kmkLayout = layoutList[indexAfterKmk];
                        // Outcomes: ignoreBefore hides both the calculation row and the account
                        // row above it; otherwise ignoreAfter hides only the calculation row; with
                        // neither flag the account row is hidden and the calculation row stays.
                        // Example: Koeki20 row T210 with only Unify特定資産と積立資産 set gives
                        // ignoreBefore false and ignoreAfter true, so only that row's Id is added.
                        if (ignoreBefore)
                        {
                            ignoreLayoutIdHashSet.Add(layout.Id);
                            ignoreLayoutIdHashSet.Add(kmkLayout.Id);
                        }
                        else if (ignoreAfter)
                        {
                            ignoreLayoutIdHashSet.Add(layout.Id);
                        }
                        else
                        {
                            ignoreLayoutIdHashSet.Add(kmkLayout.Id);
                        }
                    }
                }
            }

            // The set holds layout Ids, not list indexes; an account row reached from several
            // calculation rows is stored once.
            return ignoreLayoutIdHashSet;
        }

        /// <summary>
        /// Layout情報を特定の条件でSwitchします。
        /// </summary>
        /// <param name="layouts">対象のLayout</param>
        /// <param name="condition">条件</param>
        /// <returns>Switch後のLayout list</returns>
        /// <exception cref="TormetoArgumentException" />
        internal static List<BETrialBalanceLayout> SwitchLayoutSuffix(IEnumerable<BETrialBalanceLayout> layouts, BETrialBalanceAxisCondition condition)
        {
            // Delegates to the Syafuku helper whatever the product type; when none of its group
            // types occur in the layouts, the result is a plain copy of the input.
            return AxisToolSyafuku.SwitchLayoutSuffix(layouts, condition);
        }

        #endregion 科目行の設定

        #region 科目行の挿入位置の設定

        /// <summary>
        /// 挿入Axisか判定します。
        /// </summary>
        /// <param name="axis"></param>
        /// <param name="layoutId"></param>
        /// <param name="insertPositionKmkId"></param>
        /// <param name="insertPositionHojoId"></param>
        /// <returns></returns>
        internal static bool IsInsertPositionAxis(BETrialBalanceAxis axis, int layoutId, int insertPositionKmkId, int insertPositionHojoId)
        {
            // Only account rows of the edited layout can match. A nonzero sub-account id takes
            // precedence over the account id: a row matches if its HojoId equals it with ShoId 0,
            // or if its ShoId equals it, so one id covers middle-level and lowest-level rows.
            // Otherwise the row must be the bare account row (same KmkId, HojoId and ShoId both
            // 0), and an account id of 0 never matches.
            if (!axis.IsKmk || axis.LayoutId != layoutId)
                return false;

            // 補助
            // 小科目または中科目の場合は中科目一致で小科目がなければだめ
            if (insertPositionHojoId != 0)
                return (axis.HojoId == insertPositionHojoId && axis.ShoId == 0) || axis.ShoId == insertPositionHojoId;

            // 勘定科目
            return insertPositionKmkId != 0 && axis.KmkId == insertPositionKmkId && axis.HojoId == 0 && axis.ShoId == 0;
        }

        /// <summary>
        /// 挿入位置のAxisを取得します。
        /// </summary>
        /// <param name="axisList">対象のAxislist</param>
        /// <param name="edit">編集中データ</param>
        /// <returns>挿入位置のindex、対象が見つからなかった場合は -1</returns>
        internal static int GetInsertPosition(List<BETrialBalanceAxis> axisList, BETrialBalanceEdit edit)
        {
            #region 挿入位置がおかしい場合は -1 を返す

            // With both ids zero no row could match, so -1 is returned without scanning.
            if (edit.InsertPositionKmkId == 0 && edit.InsertPositionHojoId == 0)
                return -1;

            #endregion 挿入位置がおかしい場合は -1 を返す

            // The last matching row is found first, then the loop below walks upward to the first
            // row of the block that shares its position.
            int index = axisList.FindLastIndex(axis => IsInsertPositionAxis(axis, edit.LayoutId, edit.InsertPositionKmkId, edit.InsertPositionHojoId));
            if (index < 0)
                return index;

            BETrialBalanceAxis baseAxis = axisList[index];
            // The walk stops at a row with a lower LayoutId, at an account row for a different
            // account/sub-account/lowest combination (or at any account row when the base row has
            // no account), or at a row ordered before the edited one. Non-account rows such as
            // lines do not stop it on their own. Example: match at 12, row 11 the same account
            // with OrderNumber not below the edit's, row 10 another account: the result is 11.
            for (int i = index - 1; 0 <= i; --i)
            {
                BETrialBalanceAxis targetAxis = axisList[i];
                if (targetAxis.LayoutId < baseAxis.LayoutId ||
                    (targetAxis.IsKmk && (KmkIsNullOrEmpty(baseAxis.Kmk) || baseAxis.KmkId != targetAxis.KmkId ||
                                         baseAxis.HojoId != targetAxis.HojoId || baseAxis.ShoId != targetAxis.ShoId)) ||
                    (targetAxis.OrderNumber < edit.OrderNumber))
                {
                    break;
                }

                // index moves up with each accepted row, so the result lies between 0 and the last
                // match.
                --index;
            }

            return index;
        }

        /// <summary>
        /// 挿入位置の科目行の表示形式を取得します。
        /// </summary>
        /// <param name="axisList">対象の科目行LayoutList</param>
        /// <param name="insertPositionAxis">挿入位置の科目行</param>
        /// <returns>導かれる科目行の表示形式</returns>
        internal static IndentCount GetHeadLineIndent(IEnumerable<BETrialBalanceAxis> axisList, BETrialBalanceAxis insertPositionAxis)
        {
            // A missing or non-account insert row falls back to Indent1.
            if (insertPositionAxis == null || !insertPositionAxis.IsKmk)
                return IndentCount.Indent1;

            BETrialBalanceAxis parentAxis;
            // The result is the indent of the row's parent, found by ids in axisList: the account
            // group row for account rows, the bare account row for middle and ordinary sub rows,
            // and the middle row for lowest-level rows. FirstOrDefault takes the first row in list
            // order when several share those ids.
            switch (insertPositionAxis.KmkDataType)
            {
                case DataType.KmkGroupLine:
                case DataType.KmkLine:
                    // Ungrouped accounts keep their own indent, and so do grouped accounts whose
                    // group row is not in the list; sub-account rows without a parent fall back to
                    // Indent1 instead.
                    if (insertPositionAxis.Kmk.KmkGroupId == 0)
                        return insertPositionAxis.Indent;

                    parentAxis = axisList.FirstOrDefault(axis => axis.KmkId == insertPositionAxis.Kmk.KmkGroupId);
                    if (parentAxis == null)
                        return insertPositionAxis.Indent;

                    return parentAxis.Indent;

                case DataType.CyuLine:
                case DataType.HojoLine:
                    // Hojo.KmkId names the owning account; requiring HojoId and ShoId of 0 selects
                    // only the bare account row.
                    parentAxis = axisList.FirstOrDefault(axis => axis.KmkId == insertPositionAxis.Hojo.KmkId && axis.HojoId == 0 && axis.ShoId == 0);
                    if (parentAxis == null)
                        return IndentCount.Indent1;

                    return parentAxis.Indent;

                case DataType.ShoLine:
                    // The parent of a lowest-level row is its middle row: the same account, HojoId
                    // equal to the row's Hojo.CyuId, and ShoId 0.
                    parentAxis = axisList.FirstOrDefault(axis => axis.KmkId == insertPositionAxis.Hojo.KmkId && axis.HojoId == insertPositionAxis.Hojo.CyuId && axis.ShoId == 0);
                    if (parentAxis == null)
                        return IndentCount.Indent1;

                    return parentAxis.Indent;

                default:
                    // Any other data type throws rather than guessing an indent.
                    throw new TormetoException("科目行に想定していない科目データタイプが設定されています。");
            }
        }

        /// <summary>
        /// 集計グループから計算条件を生成します。
        /// </summary>
        /// <param name="layout"></param>
        /// <param name="kmkAttributeGroupList"></param>
        /// <returns></returns>
        internal static BECalculationItem CreateCalculationItem(BETrialBalanceLayout layout, List<BEKmkAttributeGroup> kmkAttributeGroupList)
        {
            // The item built here is what IsCalculationTarget later uses to decide whether an
            // account feeds a calculation row.
            switch (layout.GroupCategory)
            {
                case GroupCategory.GroupType:
                case GroupCategory.GroupTypeMinus:
                    // The Minus variants yield the same group list and differ only in IsPlusValue
                    // being false. GroupTypeList holds the GroupType of every matching group in
                    // list order, duplicates included; no match gives an empty list.
                    bool isPlusValue = layout.GroupCategory == GroupCategory.GroupType;
                    return new BECalculationItem
                    {
                        GroupTypeList = kmkAttributeGroupList.FindAll(target => target.GroupType == layout.GroupType).ConvertAll(target => target.GroupType),
                        CalculationItemMoneyMode = layout.CalculationMoneyMode,
                        DrCrMode = layout.DrCrMode,
                        IsPlusValue = isPlusValue,
                    };
                // Calculation types select groups through each group's IsCalculationType test
                // rather than exact GroupType equality, so one calculation type may collect
                // several groups.
                case GroupCategory.CalculationType:
                case GroupCategory.CalculationTypeMinus:
                    isPlusValue = layout.GroupCategory == GroupCategory.CalculationType;
                    return new BECalculationItem
                    {
                        GroupTypeList = kmkAttributeGroupList.FindAll(target => target.IsCalculationType(layout.GroupType)).ConvertAll(target => target.GroupType),
                        CalculationItemMoneyMode = layout.CalculationMoneyMode,
                        DrCrMode = layout.DrCrMode,
                        IsPlusValue = isPlusValue,
                    };
                // GroupType is reused here as the link number, cast to int; with an empty group
                // list IsCalculationTarget matches by link number alone. IsPlusValue is always
                // true in this case.
                case GroupCategory.KmkAttributeLinkNumber:
                    return new BECalculationItem
                    {
                        GroupTypeList = new List<long>(),
                        KmkAttributeLinkNumber = (int)layout.GroupType,
                        CalculationItemMoneyMode = layout.CalculationMoneyMode,
                        DrCrMode = layout.DrCrMode,
                        IsPlusValue = true
                    };
                default:
                    // Any other group category throws.
                    throw new TormetoException("想定していない集計グループが設定されています。");
            }
        }

        /// <summary>
        /// 科目がNullまたは空判定。
        /// </summary>
        /// <param name="kmk"></param>
        /// <returns>Nullまたは空なら true</returns>
        internal static bool KmkIsNullOrEmpty(BEKmk kmk)
        {
            // An account with Id 0 counts as empty; GetInsertPosition relies on this to stop at
            // any account row when the base row has no account.
            return kmk == null || kmk.Id == 0;
        }

        #endregion 科目行の挿入位置の設定

        #region 評価勘定科目の出力を設定

        /// <summary>
        /// 対象の科目かどうか判定。
        /// </summary>
        /// <param name="kmk">対象科目</param>
        /// <param name="productType">チェック対象の製品用途</param>
        /// <returns>対象の科目なら true</returns>
        internal static bool IsValuationKmk(BEKmk kmk, NpcProductType productType)
        {
            // 条件
            // Koeki20
            //  貸借対照表 資産の部 流動資産 その他流動資産 貸倒引当金
            //  貸借対照表 資産の部 固定資産 基本財産 減価償却累計額
            //  貸借対照表 資産の部 固定資産 基本財産 減損損失累計額
            //  貸借対照表 資産の部 固定資産 特定資産 減価償却累計額
            //  貸借対照表 資産の部 固定資産 特定資産 減損損失累計額
            //  貸借対照表 資産の部 固定資産 その他固定資産 減価償却累計額
            //  貸借対照表 資産の部 固定資産 その他固定資産 減損損失累計額
            //  貸借対照表 資産の部 固定資産 その他固定資産 貸倒引当金

            // Koeki62
            //  貸借対照表 資産の部 流動資産 その他流動資産 貸倒引当金
            //  貸借対照表 資産の部 固定資産 基本財産 減価償却累計額
            //  貸借対照表 資産の部 固定資産 その他固定資産 減価償却累計額

            // Syafuku23
            //  貸借対照表 資産の部 流動資産 その他流動資産 徴収不能引当金
            //  貸借対照表 資産の部 固定資産 基本財産 減価償却累計額
            //  貸借対照表 資産の部 固定資産 基本財産 減損損失累計額
            //  貸借対照表 資産の部 固定資産 その他固定資産 その他固定資産１ 減価償却累計額
            //  貸借対照表 資産の部 固定資産 その他固定資産 その他固定資産１ 減損損失累計額
            //  貸借対照表 資産の部 固定資産 その他固定資産 その他固定資産３ 徴収不能引当金
            switch (productType)
            {
                // Each product checks its own fixed list of valuation groups; an unhandled product
                // type returns false instead of throwing, unlike the other product switches in
                // this class.
                case NpcProductType.Koeki20:
                    if (kmk.IsGroupType(NpcKmkAttributeGroupType.Koeki20_貸借対照表_資産_流動資産_その他流動資産_貸倒引当金) ||
                        kmk.IsGroupType(NpcKmkAttributeGroupType.Koeki20_貸借対照表_資産_固定資産_基本財産_減価償却累計額) ||
                        kmk.IsGroupType(NpcKmkAttributeGroupType.Koeki20_貸借対照表_資産_固定資産_基本財産_減損損失累計額) ||
                        kmk.IsGroupType(NpcKmkAttributeGroupType.Koeki20_貸借対照表_資産_固定資産_特定資産_減価償却累計額) ||
                        kmk.IsGroupType(NpcKmkAttributeGroupType.Koeki20_貸借対照表_資産_固定資産_特定資産_減損損失累計額) ||
                        kmk.IsGroupType(NpcKmkAttributeGroupType.Koeki20_貸借対照表_資産_固定資産_その他固定資産_減価償却累計額) ||
                        kmk.IsGroupType(NpcKmkAttributeGroupType.Koeki20_貸借対照表_資産_固定資産_その他固定資産_減損損失累計額) ||
                        kmk.IsGroupType(NpcKmkAttributeGroupType.Koeki20_貸借対照表_資産_固定資産_その他固定資産_貸倒引当金)
                        )
                        return true;

                    break;
                case NpcProductType.Koeki62:
                    if (kmk.IsGroupType(NpcKmkAttributeGroupType.Koeki62_貸借対照表_資産_流動資産_その他流動資産_貸倒引当金) ||
                        kmk.IsGroupType(NpcKmkAttributeGroupType.Koeki62_貸借対照表_資産_固定資産_基本財産_減価償却累計額) ||
                        kmk.IsGroupType(NpcKmkAttributeGroupType.Koeki62_貸借対照表_資産_固定資産_その他固定資産_減価償却累計額)
                        )
                        return true;

                    break;
                case NpcProductType.Syafuku23:
                    if (kmk.IsGroupType(NpcKmkAttributeGroupType.Syafuku23_貸借対照表_資産_流動資産_その他流動資産_徴収不能引当金) ||
                        kmk.IsGroupType(NpcKmkAttributeGroupType.Syafuku23_貸借対照表_資産_固定資産_基本財産_減価償却累計額) ||
                        kmk.IsGroupType(NpcKmkAttributeGroupType.Syafuku23_貸借対照表_資産_固定資産_基本財産_減損損失累計額) ||
                        kmk.IsGroupType(NpcKmkAttributeGroupType.Syafuku23_貸借対照表_資産_固定資産_その他固定資産_その他固定資産１_減価償却累計額) ||
                        kmk.IsGroupType(NpcKmkAttributeGroupType.Syafuku23_貸借対照表_資産_固定資産_その他固定資産_その他固定資産１_減損損失累計額) ||
                        kmk.IsGroupType(NpcKmkAttributeGroupType.Syafuku23_貸借対照表_資産_固定資産_その他固定資産_その他固定資産３_徴収不能引当金)
                        )
                        return true;

                    break;
            }

            return false;
        }

        /// <summary>
        /// 対象の集計計算に対象の科目かどうか判定。
        /// </summary>
        /// <param name="kmk">科目情報</param>
        /// <param name="calculationItemEnumerable">集計計算情報</param>
        /// <returns>対象の科目なら true</returns>
        internal static bool IsCalculationTarget(BEKmk kmk, IEnumerable<BECalculationItem> calculationItemEnumerable)
        {
            // An empty calculation list gives false. For each item, a nonzero link number decides
            // on its own by comparing with the account's link number; only items with link number
            // 0 fall back to the group list, where one matching group is enough.
            return calculationItemEnumerable.Any(item =>
            {
                if (item.KmkAttributeLinkNumber != 0)
                    return item.KmkAttributeLinkNumber == kmk.KmkAttributeLinkNumber;

                return item.GroupTypeList.Exists(groupType => kmk.IsGroupType(groupType));
            });
        }

        /// <summary>
        /// 評価勘定科目を出力を調整します。
        /// </summary>
        /// <param name="result">科目行</param>
        /// <param name="kmkList">科目リスト</param>
        /// <param name="hojoList">補助リスト</param>
        /// <param name="valuationType">評価勘定の表示方法</param>
        /// <param name="collationType">照合順序</param>
        /// <param name="productType"></param>
        internal static void MergeValuationOut(List<BETrialBalanceAxis> result, List<BEKmk> kmkList, List<BEHojo> hojoList, ValuationDisplayType valuationType, DatabaseCollationType collationType, NpcProductType productType)
        {
            // Deduct links each connectable account or sub-account to the account it names as its
            // connection target; Add links impairment accounts to depreciation rows that share
            // their connection. Any other display type throws.
            switch (valuationType)
            {
                case ValuationDisplayType.Deduct:
                    DoValuationOutDeduction(result, kmkList, hojoList, productType);
                    break;
                case ValuationDisplayType.Add:
                    DoValuationOutAdd(result, kmkList, hojoList, productType, collationType);
                    break;
                default:
                    throw new TormetoArgumentException("想定していない評価勘定の出力方法が設定されています。");
            }
        }

        private static void DoValuationOutDeduction(List<BETrialBalanceAxis> result, List<BEKmk> kmkList, List<BEHojo> hojoList,
                                                    NpcProductType productType)
        {
            // 連結を設定できる科目と、連結先となる科目を振り分けます
            Dictionary<int, BEKmk> connectionKmkDictionary = new Dictionary<int, BEKmk>();
            // Dictionary.Add throws on a repeated Id, so kmkList must not hold the same account
            // twice; one account may be placed in both dictionaries.
            Dictionary<int, BEKmk> targetKmkDictionary = new Dictionary<int, BEKmk>();
            foreach (BEKmk kmk in kmkList)
            {
                if (RelationalKmkTool.CanSetConnectionKmk(productType, kmk))
                    connectionKmkDictionary.Add(kmk.Id, kmk);

                if (RelationalKmkTool.CanSetReferenceConnectionKmk(productType, kmk))
                    targetKmkDictionary.Add(kmk.Id, kmk);
            }

            // 補助も同様に振り分けます
            List<BEHojo> connectionHojoList = new List<BEHojo>();
            Dictionary<int, BEHojo> targetHojoDictionary = new Dictionary<int, BEHojo>();
            // Sub-accounts take the roles of their owning account; hojoList Ids must be unique for
            // targetHojoDictionary.
            foreach (BEHojo hojo in hojoList)
            {
                if (connectionKmkDictionary.ContainsKey(hojo.KmkId))
                    connectionHojoList.Add(hojo);

                if (targetKmkDictionary.ContainsKey(hojo.KmkId))
                    targetHojoDictionary.Add(hojo.Id, hojo);
            }

            // Groups connectable sub-accounts by owning account so that the main loop can visit
            // each account's sub-accounts right after the account.
            ILookup<int, BEHojo> connectionHojoLookup = connectionHojoList.ToLookup(hojo => hojo.KmkId);

            // 連結先の科目行を、科目と補助の組で検索できるようにしておく
            ILookup<PTuple<int, int>, BETrialBalanceAxis> targetAxisLookup =
                result.Where(axis => targetKmkDictionary.ContainsKey(axis.KmkId))
                      .ToLookup(axis => PTuple.Create<int, int>(axis.KmkId, axis.ShoId == 0 ? axis.HojoId : axis.ShoId));

            // targetAxisLookup, built above, is keyed by KmkId and the most specific sub id, ShoId
            // when set and HojoId otherwise: a row with KmkId 10, HojoId 5 and ShoId 7 has key
            // (10,7), and a bare account row (10,0). SetChild builds keys the same way. It only
            // holds rows of target accounts, so rows of other accounts are never updated. These
            // full dictionaries let SetChild walk up to parents; ToDictionary throws on duplicate
            // Ids.
            Dictionary<int, BEKmk> kmkDictionary = kmkList.ToDictionary(kmk => kmk.Id);
            Dictionary<int, BEHojo> hojoDictionary = hojoList.ToDictionary(hojo => hojo.Id);
            foreach (BEKmk connectionKmk in connectionKmkDictionary.Values)
            {
                BEHojo targetHojo;
                BEKmk targetKmk;
                // A connection to a sub-account takes precedence over one to an account; a
                // connection whose target is not among the target accounts or their sub-accounts
                // is ignored.
                if (connectionKmk.ConnectionHojoId != 0 && targetHojoDictionary.TryGetValue(connectionKmk.ConnectionHojoId, out targetHojo))
                    SetChild(targetKmk: null, targetHojo: targetHojo, childKmk: connectionKmk, childHojo: null, axisLookup: targetAxisLookup, kmkDictionary: kmkDictionary, hojoDictionary: hojoDictionary);
                else if (connectionKmk.ConnectionKmkId != 0 && targetKmkDictionary.TryGetValue(connectionKmk.ConnectionKmkId, out targetKmk))
                    SetChild(targetKmk: targetKmk, targetHojo: null, childKmk: connectionKmk, childHojo: null, axisLookup: targetAxisLookup, kmkDictionary: kmkDictionary, hojoDictionary: hojoDictionary);

                // The account's sub-accounts are linked the same way, whether or not the account
                // itself was linked.
                foreach (BEHojo connectionHojo in connectionHojoLookup[connectionKmk.Id])
                {
                    if (connectionHojo.ConnectionHojoId != 0 && targetHojoDictionary.TryGetValue(connectionHojo.ConnectionHojoId, out targetHojo))
                        SetChild(targetKmk: null, targetHojo: targetHojo, childKmk: null, childHojo: connectionHojo, axisLookup: targetAxisLookup, kmkDictionary: kmkDictionary, hojoDictionary: hojoDictionary);
                    else if (connectionHojo.ConnectionKmkId != 0 && targetKmkDictionary.TryGetValue(connectionHojo.ConnectionKmkId, out targetKmk))
                        SetChild(targetKmk: targetKmk, targetHojo: null, childKmk: null, childHojo: connectionHojo, axisLookup: targetAxisLookup, kmkDictionary: kmkDictionary, hojoDictionary: hojoDictionary);
                }
            }
        }

        private static void DoValuationOutAdd(List<BETrialBalanceAxis> result, List<BEKmk> kmkList, List<BEHojo> hojoList,
                                              NpcProductType productType, DatabaseCollationType collation)
        {
            // List.Sort works in place, so the caller's lists come back sorted by code under the
            // database collation; the lookups built below keep this code order within each key.
            kmkList.Sort((x, y) => StringTool.Compare(x.Code, y.Code, collation));
            hojoList.Sort((x, y) => StringTool.Compare(x.Code, y.Code, collation));

            // 連結を設定できる科目
            Dictionary<int, BEKmk> markedKmkDictionary = kmkList.Where(kmk => RelationalKmkTool.CanSetConnectionKmk(productType, kmk)).ToDictionary(kmk => kmk.Id);

            // Only sub-accounts of connectable accounts are considered, grouped by owning account.
            ILookup<int, BEHojo> markedHojoLookup = hojoList.FindAll(hojo => markedKmkDictionary.ContainsKey(hojo.KmkId)).ToLookup(hojo => hojo.KmkId);

            // 科目行を、科目と補助の組で検索できるようにしておく
            ILookup<PTuple<int, int>, BETrialBalanceAxis> markedKmkAxisLookup =
                result.Where(axis => markedKmkDictionary.ContainsKey(axis.KmkId)).ToLookup(axis => PTuple.Create<int, int>(axis.KmkId, axis.ShoId == 0 ? axis.HojoId : axis.ShoId));

            Dictionary<int, BEKmk> kmkDictionary = kmkList.ToDictionary(kmk => kmk.Id);
            Dictionary<int, BEHojo> hojoDictionary = hojoList.ToDictionary(hojo => hojo.Id);
            foreach (BEKmk markedKmk in markedKmkDictionary.Values)
            {
                // Maps an accumulated-impairment (減損損失累計額) account to the matching
                // accumulated-depreciation (減価償却累計額) group type in the account's own pattern. Only
                // Koeki20 and Syafuku23 groups are listed, so every other account, including all
                // Koeki62 ones, hits continue and is left unlinked.
                long groupType;
                if (markedKmk.IsGroupType(NpcKmkAttributeGroupType.Koeki20_貸借対照表_資産_固定資産_基本財産_減損損失累計額))
                {
                    groupType =
                        KmkAttributeGroupTool.GetGroupType(markedKmk.Pattern,
                                                           NpcKmkAttributeGroupType.Koeki20_貸借対照表_資産_固定資産_基本財産_減価償却累計額);
                }
                else if (markedKmk.IsGroupType(NpcKmkAttributeGroupType.Koeki20_貸借対照表_資産_固定資産_特定資産_減損損失累計額))
                {
                    groupType =
                        KmkAttributeGroupTool.GetGroupType(markedKmk.Pattern,
                                                           NpcKmkAttributeGroupType.Koeki20_貸借対照表_資産_固定資産_特定資産_減価償却累計額);
                }
                else if (markedKmk.IsGroupType(NpcKmkAttributeGroupType.Koeki20_貸借対照表_資産_固定資産_その他固定資産_減損損失累計額))
                {
                    groupType =
                        KmkAttributeGroupTool.GetGroupType(markedKmk.Pattern,
                                                           NpcKmkAttributeGroupType.Koeki20_貸借対照表_資産_固定資産_その他固定資産_減価償却累計額);
                }
                else if (markedKmk.IsGroupType(NpcKmkAttributeGroupType.Syafuku23_貸借対照表_資産_固定資産_基本財産_減損損失累計額))
                {
                    groupType =
                        KmkAttributeGroupTool.GetGroupType(markedKmk.Pattern,
                                                           NpcKmkAttributeGroupType.Syafuku23_貸借対照表_資産_固定資産_基本財産_減価償却累計額);
                }
                else if (markedKmk.IsGroupType(
                    NpcKmkAttributeGroupType.Syafuku23_貸借対照表_資産_固定資産_その他固定資産_その他固定資産１_減損損失累計額))
                {
                    groupType =
                        KmkAttributeGroupTool.GetGroupType(markedKmk.Pattern,
                                                           NpcKmkAttributeGroupType.Syafuku23_貸借対照表_資産_固定資産_その他固定資産_その他固定資産１_減価償却累計額);
                }
                else
                    continue;

                // The account is handled first, then each of its sub-accounts with the same group
                // type; each call looks for a depreciation account or sub-account carrying an
                // identical connection.
                DoValuationOutAddCore(markedKmkAxisLookup, groupType, markedKmk, markedKmkDictionary,
                                      markedHojoLookup, kmkDictionary, hojoDictionary);
                foreach (BEHojo markedHojo in markedHojoLookup[markedKmk.Id])
                {
                    DoValuationOutAddCore(markedKmkAxisLookup, groupType, markedHojo, markedKmkDictionary,
                                          markedHojoLookup, kmkDictionary, hojoDictionary);
                }
            }
        }

        /// <summary>
        /// Finds a connectable account in groupType whose connection pair equals the child's, or
        /// one of that account's sub-accounts with the same pair, and attaches the child under that
        /// row. Example: the child connects to account 40 with sub id 0, and a depreciation account
        /// also has ConnectionKmkId 40 and ConnectionHojoId 0, so that account becomes kmkResult.
        /// </summary>
        private static void DoValuationOutAddCore(
            ILookup<PTuple<int, int>, BETrialBalanceAxis> axisLookup,
            long groupType, BEKmk childKmk,
            Dictionary<int, BEKmk> targetKmkDict, ILookup<int, BEHojo> targetHojoLookup,
            Dictionary<int, BEKmk> kmkDictionary, Dictionary<int, BEHojo> hojoDictionary)
        {
            // リンクしていない場合は終わり
            if (childKmk.ConnectionKmkId == 0 && childKmk.ConnectionHojoId == 0)
                return;

            // At most one of these ends up set, because either match breaks out of the outer loop;
            // the first candidate in dictionary enumeration order wins.
            BEKmk kmkResult = null;
            BEHojo hojoResult = null;
            foreach (BEKmk markedKmk in targetKmkDict.Values)
            {
                // Candidates outside the depreciation group type are skipped before any connection
                // is compared.
                if (!markedKmk.IsGroupType(groupType))
                    continue;

                // 同じ連結先を持っている場合は対象
                if (markedKmk.ConnectionKmkId == childKmk.ConnectionKmkId && markedKmk.ConnectionHojoId == childKmk.ConnectionHojoId)
                {
                    kmkResult = markedKmk;
                    break;
                }

                foreach (BEHojo markedHojo in targetHojoLookup[markedKmk.Id])
                {
                    if (markedHojo.ConnectionKmkId == childKmk.ConnectionKmkId && markedHojo.ConnectionHojoId == childKmk.ConnectionHojoId)
                    {
                        hojoResult = markedHojo;
                        break;
                    }
                }
                if (hojoResult != null)
                {
                    break;
                }
            }

            // A sub-account match attaches the child under that sub-account's rows, an account
            // match under the account's rows; with no match nothing changes.
            if (hojoResult != null)
            {
                SetChild(targetKmk: null, targetHojo: hojoResult, childKmk: childKmk, childHojo: null, axisLookup: axisLookup, kmkDictionary: kmkDictionary, hojoDictionary: hojoDictionary);
                return;
            }

            if (kmkResult != null)
            {
                SetChild(targetKmk: kmkResult, targetHojo: null, childKmk: childKmk, childHojo: null, axisLookup: axisLookup, kmkDictionary: kmkDictionary, hojoDictionary: hojoDictionary);
            }
        }

        /// <summary>
        /// Same search as the account overload, except that the child is a sub-account and reaches
        /// SetChild as childHojo.
        /// </summary>
        private static void DoValuationOutAddCore(
            ILookup<PTuple<int, int>, BETrialBalanceAxis> axisLookup,
            long groupType, BEHojo childHojo,
            Dictionary<int, BEKmk> targetKmkDictionary, ILookup<int, BEHojo> targetHojoLookup,
            Dictionary<int, BEKmk> kmkDictionary, Dictionary<int, BEHojo> hojoDictionary)
        {
            // リンクしていない場合は終わり
            if (childHojo.ConnectionKmkId == 0 && childHojo.ConnectionHojoId == 0)
                return;

            BEKmk kmkResult = null;
            BEHojo hojoResult = null;
            foreach (BEKmk markedKmk in targetKmkDictionary.Values)
            {
                if (!markedKmk.IsGroupType(groupType))
                    continue;

                // 同じ連結先を持っている場合は対象
                if (markedKmk.ConnectionKmkId == childHojo.ConnectionKmkId && markedKmk.ConnectionHojoId == childHojo.ConnectionHojoId)
                {
                    kmkResult = markedKmk;
                    break;
                }

                foreach (BEHojo markedHojo in targetHojoLookup[markedKmk.Id])
                {
                    if (markedHojo.ConnectionKmkId == childHojo.ConnectionKmkId && markedHojo.ConnectionHojoId == childHojo.ConnectionHojoId)
                    {
                        hojoResult = markedHojo;
                        break;
                    }
                }
                if (hojoResult != null)
                {
                    break;
                }
            }

            if (hojoResult != null)
            {
                SetChild(targetKmk: null, targetHojo: hojoResult, childKmk: null, childHojo: childHojo, axisLookup: axisLookup, kmkDictionary: kmkDictionary, hojoDictionary: hojoDictionary);
                return;
            }

            if (kmkResult != null)
            {
                SetChild(targetKmk: kmkResult, targetHojo: null, childKmk: null, childHojo: childHojo, axisLookup: axisLookup, kmkDictionary: kmkDictionary, hojoDictionary: hojoDictionary);
            }
        }

        /// <summary>
        /// Attaches one child item to the rows of the target and of each ancestor and sets their
        /// CalcWay to WithChildKmk. A target sub-account takes precedence over a target account and
        /// a child sub-account over a child account; if either side is missing nothing happens.
        /// </summary>
        private static void SetChild(BEKmk targetKmk, BEHojo targetHojo,
                                     BEKmk childKmk, BEHojo childHojo,
                                     ILookup<PTuple<int, int>, BETrialBalanceAxis> axisLookup,
                                     Dictionary<int, BEKmk> kmkDictionary, Dictionary<int, BEHojo> hojoDictionary)
        {
            int parentKmkId;
            int parentHojoId;
            if (targetHojo != null)
            {
                // The second key element is the sub-account's own Id, which matches the lookup key
                // built from ShoId or HojoId.
                parentKmkId = targetHojo.KmkId;
                parentHojoId = targetHojo.Id;
            }
            else if (targetKmk != null)
            {
                parentKmkId = targetKmk.Id;
                parentHojoId = 0;
            }
            else
                return;

            BEChildItem childItem;
            // The child item records the child together with the parent ids; the same instance is
            // added to every row updated below.
            if (childHojo != null)
                childItem = new BEChildItem(childHojo, parentKmkId, parentHojoId);
            else if (childKmk != null)
                childItem = new BEChildItem(childKmk, parentKmkId, parentHojoId);
            else
                return;

            // ターゲットの科目や補助、また、その親の科目や補助に Child を加えて、CalcWay を設定
            List<PTuple<int, int>> targetKmkHojoIdList = new List<PTuple<int, int>>();
            // The target key comes first, followed by its ancestors nearest first as returned by
            // GetParentKmkHojoIdList.
            targetKmkHojoIdList.Add(PTuple.Create(parentKmkId, parentHojoId));
            targetKmkHojoIdList.AddRange(GetParentKmkHojoIdList(parentKmkId, parentHojoId, kmkDictionary, hojoDictionary));
            targetKmkHojoIdList.ForEach(targetKmkHojoId =>
            {
                // Keys with no rows in the lookup are skipped; every row sharing a key receives
                // the child.
                var axisList = axisLookup[targetKmkHojoId];
                if (!axisList.Any())
                    return;

                foreach (BETrialBalanceAxis axis in axisList)
                {
                    axis.ChildItemList.Add(childItem);
                    axis.CalcWay = CalcWay.WithChildKmk;
                }
            });
        }

        /// <summary>
        /// Returns the chain of ancestor keys above (kmkId, hojoId), nearest first, by recursion.
        /// Example: lowest sub 30 under middle sub 20 under account 10 in group 5 yields (10,20),
        /// (10,0), (5,0). The chain ends at an account whose KmkGroupId is 0 or at an id missing
        /// from the dictionaries.
        /// </summary>
        private static List<PTuple<int, int>> GetParentKmkHojoIdList<T>(int kmkId, int hojoId, Dictionary<int, BEKmk> kmkDictionary, Dictionary<int, T> hojoDictionary)
            where T : BEHojoSimple
        {
            PTuple<int, int> parentKmkHojoId = null;

            if (hojoId != 0)
            {
                T targetHojo;
                if (!hojoDictionary.TryGetValue(hojoId, out targetHojo))
                    return new List<PTuple<int, int>>();

                switch (targetHojo.HojoType)
                {
                    // Ordinary and middle sub-accounts hang directly under their account, a
                    // lowest-level one under its middle sub-account (CyuId); any other type
                    // throws.
                    case HojoType.Hojo:
                    case HojoType.Cyu:
                        parentKmkHojoId = PTuple.Create(targetHojo.KmkId, 0);
                        break;
                    case HojoType.Sho:
                        parentKmkHojoId = PTuple.Create(targetHojo.KmkId, targetHojo.CyuId);
                        break;
                    default:
                        throw new TormetoException("補助中小科目に想定していない補助区分が設定されています。");
                }
            }
            else
            {
                BEKmk targetKmk;
                // At account level the parent is the account group, itself keyed as an account
                // with sub id 0.
                if (!kmkDictionary.TryGetValue(kmkId, out targetKmk) || targetKmk.KmkGroupId == 0)
                    return new List<PTuple<int, int>>();

                parentKmkHojoId = PTuple.Create(targetKmk.KmkGroupId, 0);
            }

            if (parentKmkHojoId == null)
                return new List<PTuple<int, int>>();

            List<PTuple<int, int>> results = new List<PTuple<int, int>> { parentKmkHojoId };
            results.AddRange(GetParentKmkHojoIdList(parentKmkHojoId.Item1, parentKmkHojoId.Item2, kmkDictionary, hojoDictionary));
            return results;
        }

        #endregion 評価勘定科目の出力を設定

        #region 出力する科目を設定

        /// <summary>
        /// 表示される科目行の整理をします
        /// </summary>
        /// <param name="axises">表示対象の科目行リスト</param>
        /// <param name="condition">条件</param>
        /// <returns>整理した科目行リスト</returns>
        /// <exception cref="TormetoException"></exception>
        internal static List<BETrialBalanceAxis> RemoveAxis(IEnumerable<BETrialBalanceAxis> axises, BETrialBalanceAxisCondition condition)
        {
            // 出力オプション共通の整理を行います。
            List<BETrialBalanceAxis> removedAxisList = RemoveAxisForOption(axises, condition);

            // 製品用途ごとの整理を行います。
            switch (condition.Comp.ProductType)
            {
                // The product-specific pass works on the output of the common option pass; an
                // unhandled product type throws.
                case NpcProductType.Koeki20:
                    removedAxisList = AxisToolKoeki20.RemoveAxis(removedAxisList, condition);
                    break;

                case NpcProductType.Koeki62:
                    removedAxisList = AxisToolKoeki62.RemoveAxis(removedAxisList, condition);
                    break;

                case NpcProductType.Syafuku23:
                    removedAxisList = AxisToolSyafuku.RemoveAxis(removedAxisList, condition);
                    break;

                default:
                    throw new TormetoException("想定していない製品種別が設定されています。");
            }

            // 連続する罫線を削除。
            removedAxisList = RemoveDoubleLine(removedAxisList);

            // RemoveDoubleLine runs after both passes because their removals can leave two line
            // rows next to each other.
            return removedAxisList;
        }

        /// <summary>
        /// 出力オプションによる整理
        /// </summary>
        /// <param name="axises">表示対象の科目行リスト</param>
        /// <param name="condition">条件</param>
        /// <returns>結果</returns>
        private static List<BETrialBalanceAxis> RemoveAxisForOption(IEnumerable<BETrialBalanceAxis> axises, BETrialBalanceAxisCondition condition)
        {
            // The list is new but the row objects are the caller's, so IsMismatchKmk set below
            // changes the caller's rows.
            List<BETrialBalanceAxis> result = new List<BETrialBalanceAxis>(axises);
            HashSet<BETrialBalanceAxis> removeAxisHashSet = new HashSet<BETrialBalanceAxis>();
            // 帳票のタイプごとにデータを作成。
            Dictionary<NpcPaperType, List<BETrialBalanceAxis>> axisDict = new Dictionary<NpcPaperType, List<BETrialBalanceAxis>>();
            // Rows are grouped by NpcPaperType in their original order so that the index checks
            // below work per paper; removals are collected in one set and applied to the combined
            // list at the end.
            result.ForEach(axis =>
            {
                List<BETrialBalanceAxis> tmpAxisList;
                if (!axisDict.TryGetValue(axis.NpcPaperType, out tmpAxisList))
                {
                    tmpAxisList = new List<BETrialBalanceAxis>();
                    axisDict.Add(axis.NpcPaperType, tmpAxisList);
                }

                tmpAxisList.Add(axis);
            });

            // 帳票ごとに出力設定を行う。
            foreach (List<BETrialBalanceAxis> innerAxisList in axisDict.Values)
            {
                // Only the last double line, last space and last page feed of each paper are
                // considered.
                int doubleLineIndex = innerAxisList.FindLastIndex(axis => axis.DisplayItemType == DisplayItemType.Line2);
                int spaceIndex = innerAxisList.FindLastIndex(axis => axis.DisplayItemType == DisplayItemType.Space);
                int pageFeedIndex = innerAxisList.FindLastIndex(axis => axis.DisplayItemType == DisplayItemType.PageFeed);

                // 二重線の直後が空白行で、その後に改ページがある場合
                if (0 <= doubleLineIndex && spaceIndex == doubleLineIndex + 1 && pageFeedIndex >= spaceIndex)
                {
                    if (condition.Option.HasFlag(AxisOptionFlags.RemoveSpaceWithoutKmk))
                    {
                        // 空白行から改ページの前までを削除します。
                        for (int i = spaceIndex; i < pageFeedIndex; ++i)
                        {
                            removeAxisHashSet.Add(innerAxisList[i]);
                        }
                    }
                    else
                    {
                        // 空白行から改ページの前までの科目行を不一致科目とする。
                        // 科目行がない場合は、空白行を削除する。
                        bool isMismatchKmk = false;
                        for (int i = spaceIndex + 1; i < pageFeedIndex; ++i)
                        {
                            if (innerAxisList[i].IsKmk)
                            {
                                innerAxisList[i].IsMismatchKmk = true;
                                isMismatchKmk = true;
                            }
                        }

                        if (!isMismatchKmk)
                        {
                            removeAxisHashSet.Add(innerAxisList[spaceIndex]);
                        }
                    }
                }
            }

            // 削除可能な行を印字しない行に指定します。
            if (condition.Option.HasFlag(AxisOptionFlags.NoPrintZeroAmount))
            {
                // Deletable rows are dropped across all papers when NoPrintZeroAmount is set,
                // independently of the per-paper pass.
                result.FindAll(axis => axis.Deletable).ForEach(axis => removeAxisHashSet.Add(axis));
            }

            // 科目行と計算式行以外を印字しない行に指定します。
            if (condition.Option.HasFlag(AxisOptionFlags.OnlyKmk))
            {
                // OnlyKmk keeps only account and calculation rows, so lines, spaces, page feeds
                // and every other display type are removed.
                result.FindAll(axis => axis.DisplayItemType != DisplayItemType.Kmk && 
                                       axis.DisplayItemType != DisplayItemType.Calculation)
                      .ForEach(axis => removeAxisHashSet.Add(axis));
            }

            // All removals are applied in one pass, so the indexes used while collecting stay
            // valid.
            result.RemoveAll(axis => removeAxisHashSet.Contains(axis));

            return result;
        }

        /// <summary>
        /// 二重線を削除。
        /// </summary>
        /// <param name="axises">表示対象の科目行リスト</param>
        /// <returns>結果</returns>
        private static List<BETrialBalanceAxis> RemoveDoubleLine(IEnumerable<BETrialBalanceAxis> axises)
        {
            // index tracks the position RemoveAll is testing and is advanced on every path to stay
            // in step with it.
            int index = 0;
            List<BETrialBalanceAxis> axisList = new List<BETrialBalanceAxis>(axises);
            axisList.RemoveAll(axis =>
            {
                // A line row that directly follows another line row in the input is dropped, so a
                // run of Line1/Line2 rows keeps only its first row; the first row of the list is
                // never removed.
                if ((axis.DisplayItemType == DisplayItemType.Line1 || axis.DisplayItemType == DisplayItemType.Line2) && index != 0)
                {
                    BETrialBalanceAxis prev = axisList[index - 1];
                    if (prev.DisplayItemType == DisplayItemType.Line1 || prev.DisplayItemType == DisplayItemType.Line2)
                    {
                        index++;
                        return true;
                    }
                }
                index++;
                return false;
            });

            return axisList;
        }

        /// <summary>
        /// 20号の科目行の整理を行います。
        /// </summary>
        private static class AxisToolKoeki20
        {
            /// <summary>
            /// 科目行の整理を行います。
            /// </summary>
            /// <param name="axises">表示対象の科目行リスト</param>
            /// <param name="condition">条件</param>
            /// <returns>結果</returns>
            public static List<BETrialBalanceAxis> RemoveAxis(IEnumerable<BETrialBalanceAxis> axises, BETrialBalanceAxisCondition condition)
            {
                // Koeki20: the T111 calculation row is dropped unless some account contributes to
                // it.
                List<BETrialBalanceAxis> result = new List<BETrialBalanceAxis>(axises);

                // T111 の計算式行の整理
                BETrialBalanceAxis targetAxis = result.Find(axis => axis.DisplayItemType == DisplayItemType.Calculation && axis.ItemCode == "T111");
                if (targetAxis == null)
                    return result;

                // 集計対象の科目がある場合は削除しない
                List<BEKmk> targetKmkList = condition.KmkList.FindAll(kmk => kmk.KmkGroupLevel == KmkGroupLevel.None);
                // Only accounts with KmkGroupLevel None are tested against the row's calculation
                // items, and one match keeps the row; only the first T111 calculation row is
                // examined or removed.
                if (targetKmkList.Exists(kmk => AxisTool.IsCalculationTarget(kmk, targetAxis.CalculationItemList)))
                    return result;

                // T111 の計算式行を削除
                result.Remove(targetAxis);

                return result;
            }
        }

        /// <summary>
        /// 62号の科目行の整理を行います。
        /// </summary>
        private static class AxisToolKoeki62
        {
            /// <summary>
            /// 科目行の整理を行います。
            /// </summary>
            /// <param name="axises">表示対象の科目行リスト</param>
            /// <param name="condition">条件</param>
            /// <returns>結果</returns>
            public static List<BETrialBalanceAxis> RemoveAxis(IEnumerable<BETrialBalanceAxis> axises, BETrialBalanceAxisCondition condition)
            {
                // Koeki62: repeated calculation rows on the NVS paper are thinned out unless
                // NvsAppendNoDelete is set; without NVS rows the copy is returned unchanged.
                List<BETrialBalanceAxis> result = new List<BETrialBalanceAxis>(axises);

                if (condition.Option.HasFlag(AxisOptionFlags.NvsAppendNoDelete))
                    return result;

                if (!result.Exists(target => target.NpcPaperType == NpcPaperType.NVS))
                    return result;

                // The scan covers every row from the first to the last NVS row, including any rows
                // of other papers that lie between them.
                int firstNvs = result.FindIndex(target => target.NpcPaperType == NpcPaperType.NVS);
                int lastNvs = result.FindLastIndex(target => target.NpcPaperType == NpcPaperType.NVS);

                HashSet<BETrialBalanceAxis> targetAxisList = new HashSet<BETrialBalanceAxis>();
                for (int i = firstNvs; i <= lastNvs; i++)
                {
                    BETrialBalanceAxis targetTrialBalance = result[i];
                    // For each calculation row, the calculation row with the next OrderNumber and
                    // the same ItemCode, searched over the whole list, is marked. Example: T401 at
                    // OrderNumber 12 and 13 keeps only 12; with 12, 13 and 14, both 13 and 14 go
                    // when 13 lies in the range, because 13 is scanned too.
                    if (targetTrialBalance.DisplayItemType == DisplayItemType.Calculation)
                    {
                        BETrialBalanceAxis calcAxis =
                            result.Find(trialBalance =>
                                        trialBalance.DisplayItemType == DisplayItemType.Calculation &&
                                        trialBalance.OrderNumber == targetTrialBalance.OrderNumber + 1 &&
                                        trialBalance.ItemCode == targetTrialBalance.ItemCode);
                        if (calcAxis != null)
                            targetAxisList.Add(calcAxis);
                    }
                }

                // Removal waits until the scan ends so that Find still sees every row.
                result.RemoveAll(targetAxisList.Contains);
                return result;
            }
        }

        /// <summary>
        /// 23号の科目行の整理を行います。
        /// </summary>
        private static class AxisToolSyafuku
        {
            /// <summary>
            /// 科目行の整理を行います。
            /// </summary>
            /// <param name="axises">表示対象の科目行リスト</param>
            /// <param name="condition">条件</param>
            /// <returns>結果</returns>
            /// <exception cref="TormetoArgumentException" />
            public static List<BETrialBalanceAxis> RemoveAxis(IEnumerable<BETrialBalanceAxis> axises, BETrialBalanceAxisCondition condition)
            {
                // Syafuku23: removes collapsed rows and calculation rows that no account feeds.
                List<BETrialBalanceAxis> result = new List<BETrialBalanceAxis>(axises);

                // 表示設定された中計、集計の科目が入っているなら消さない
                ParentCalculatoinManager manager = new ParentCalculatoinManager();
                // The manager is built from the full input before any removal;
                // GetCalculationAxisList is read before GetCollapsedAxisList, which trims the
                // manager's tree.
                manager.InitializeCalculationItemList(axises);

                // Collapsing only applies when ExpandAllKmk is off; otherwise this set stays
                // empty.
                HashSet<BETrialBalanceAxis> collapsedTargetHashSet = new HashSet<BETrialBalanceAxis>();
                HashSet<BETrialBalanceAxis> sourceTargetHashSet = new HashSet<BETrialBalanceAxis>(manager.GetCalculationAxisList());

                // 全科目表示でない場合
                if (!condition.Option.HasFlag(AxisOptionFlags.ExpandAllKmk))
                {
                    // 展開設定を行う。
                    collapsedTargetHashSet = new HashSet<BETrialBalanceAxis>(manager.GetCollapsedAxisList(condition.KmkExpandCondition));
                }
                // Calculation rows in the fund (基金) and capital (元入金) net-asset groups are
                // removable under the same rule as the manager's calculation rows.
                HashSet<long> removeTargetGroupType = new HashSet<long>();
                removeTargetGroupType.Add(KmkAttributeGroupTool.GetGroupType(condition.Header.Pattern, NpcKmkAttributeGroupType.Syafuku23_貸借対照表_純資産_基金));
                removeTargetGroupType.Add(KmkAttributeGroupTool.GetGroupType(condition.Header.Pattern, NpcKmkAttributeGroupType.Syafuku23_貸借対照表_純資産_元入金));

                // Whether a row is fed is judged against accounts with KmkGroupLevel None only.
                List<BEKmk> kmkList = condition.KmkList.FindAll(kmk => kmk.KmkGroupLevel == KmkGroupLevel.None);
                result.RemoveAll(axis =>
                {
                    // 折りたたまれた行は削除
                    if (collapsedTargetHashSet.Contains(axis))
                        return true;

                    // A collapsed row is always removed; a manager calculation row or a
                    // fund/capital calculation row is removed only when none of these accounts is
                    // a target of its calculation items.
                    return (sourceTargetHashSet.Contains(axis) || (axis.DisplayItemType == DisplayItemType.Calculation && removeTargetGroupType.Contains(axis.GroupType))) &&
                           !kmkList.Exists(kmk => AxisTool.IsCalculationTarget(kmk, axis.CalculationItemList));
                });

                return result;
            }

            /// <summary>
            /// 合計行の表示文言の切り替えを行います。
            /// </summary>
            /// <param name="layouts">レイアウトリスト</param>
            /// <param name="condition">条件</param>
            /// <returns>新しいlayoutリスト</returns>
            /// <exception cref="TormetoArgumentException" />
            public static List<BETrialBalanceLayout> SwitchLayoutSuffix(IEnumerable<BETrialBalanceLayout> layouts, BETrialBalanceAxisCondition condition)
            {
                // Maps each group type whose rows come as pairs of consecutive rows to whether the
                // later row replaces the earlier one: the fund-reversal (基金取崩額) rows switch when
                // any account is in that group, the reserve (予備費) rows when Unify基本財産と積立資産 is set.
                Dictionary<long, bool> switchTargetDict = new Dictionary<long, bool>();

                long targetGroupType = KmkAttributeGroupTool.GetGroupType(condition.Header.Pattern, NpcKmkAttributeGroupType.Syafuku23_事業活動計算書_その他_繰越活動増減差額_基金取崩額);
                switchTargetDict.Add(targetGroupType, condition.KmkList.Exists(target => target.IsGroupType(targetGroupType)));

                targetGroupType = KmkAttributeGroupTool.GetGroupType(condition.Header.Pattern, NpcKmkAttributeGroupType.Syafuku23_資金収支計算書_予備費支出_予備費);
                switchTargetDict.Add(targetGroupType, condition.Option.HasFlag(AxisOptionFlags.Unify基本財産と積立資産));

                HashSet<BETrialBalanceLayout> removeLayoutHashSet = new HashSet<BETrialBalanceLayout>();
                List<BETrialBalanceLayout> result = new List<BETrialBalanceLayout>(layouts);

                foreach (KeyValuePair<long, bool> groupType in switchTargetDict)
                {
                    // The section runs from the first row of the group up to the next Line2 after
                    // it; when either is missing the group is skipped.
                    int startIndex = result.FindIndex(axis => axis.GroupType == groupType.Key);
                    if (startIndex < 0)
                        continue;

                    // 開始から二重線までを対象とする
                    int doubleLineIndex = result.FindIndex(startIndex, layout => layout.DisplayItemType == DisplayItemType.Line2);
                    if (doubleLineIndex < 0)
                        continue;

                    // For each row in the section that is not already marked, the row with the
                    // next OrderNumber and the same display type is looked up inside the section:
                    // account rows must share GroupType, calculation rows GroupType and ItemCode,
                    // and other types never match. Skipping marked rows keeps a later row from
                    // being paired again.
                    for (int i = startIndex; i < doubleLineIndex; ++i)
                    {
                        BETrialBalanceLayout targetLayout = result[i];
                        if (removeLayoutHashSet.Contains(targetLayout))
                            continue;

                        int findIndex = result.FindIndex(i, doubleLineIndex - i, layout => layout.DisplayItemType == targetLayout.DisplayItemType &&
                                                                                           layout.OrderNumber == targetLayout.OrderNumber + 1 &&
                                                                                           (targetLayout.DisplayItemType == DisplayItemType.Kmk
                                                                                                ? layout.GroupType == targetLayout.GroupType                   // Kmk の場合は、 Group が重要
                                                                                                : targetLayout.DisplayItemType == DisplayItemType.Calculation
                                                                                                      ? layout.GroupType == targetLayout.GroupType &&
                                                                                                        layout.ItemCode == targetLayout.ItemCode    // Calc の場合は、 ItemCode まで
                                                                                                      : false));       // 対象外
                        if (findIndex < 0)
                            continue;

                        // 条件を満たせば切り替え、満たさなければ残す。
                        BETrialBalanceLayout switchLayout = result[findIndex];

                        // The later row is always removed. When switching, the earlier row takes
                        // its Id, ItemName and ItemNameSuffix in place, changing the caller's
                        // layout object, so the later row's wording appears at the earlier
                        // position. Example: calculation rows ordered 20 and 21: without switching
                        // 20 stays unchanged; with switching 20 takes 21's Id and names; either
                        // way 21 goes.
                        removeLayoutHashSet.Add(switchLayout);
                        if (groupType.Value)
                        {
                            // 切り替え情報を設定
                            targetLayout.Id = switchLayout.Id;
                            targetLayout.ItemName = switchLayout.ItemName;
                            targetLayout.ItemNameSuffix = switchLayout.ItemNameSuffix;
                            // A switched calculation row of the 資金収支計算書 group that follows a
                            // HeadLine takes that heading out with it.
                            if (targetLayout.DisplayItemType == DisplayItemType.Calculation &&
                                targetLayout.GroupType == KmkAttributeGroupTool.GetGroupType(condition.Header.Pattern, NpcKmkAttributeGroupType.Syafuku23_資金収支計算書) &&
                                i > 0 && result[i - 1].DisplayItemType == DisplayItemType.HeadLine)
                            {
                                // 資金収支計算書に関しては、以前の行が HeadLine（見出し）なら、それと連動するので、その行も削除する
                                removeLayoutHashSet.Add(result[i - 1]);
                            }
                        }
                    }
                }

                // Removals are applied after every group is processed; switched rows keep their
                // list position.
                result.RemoveAll(layout => removeLayoutHashSet.Contains(layout));
                return result;
            }

            /// <summary>
            /// 中計乗算以下の科目行を表示する、しないを設定します。
            /// </summary>
            private class ParentCalculatoinManager
            {
                #region データメンバ

                /// <summary>
                /// Tree items for every row under each top calculation row;
                /// InitializeCalculationItemList fills it, GetCalculationAxisList reads it and
                /// GetCollapsedAxisList trims it.
                /// </summary>
                private readonly List<TreeItem> m_TreeItemList = new List<TreeItem>();

                #endregion データメンバ

                #region 公開メソッド

                /// <summary>
                /// 中科目計算式の配下の科目行（非表示）計算式を定義します。
                /// </summary>
                /// <param name="axises">科目行リスト</param>
                public void InitializeCalculationItemList(IEnumerable<BETrialBalanceAxis> axises)
                {
                    // Clearing first lets the manager be initialized again without stale items.
                    m_TreeItemList.Clear();

                    List<BETrialBalanceAxis> targetAxisList = new List<BETrialBalanceAxis>(axises);
                    // Top rows are calculation rows whose ItemCode is in
                    // TrialBalanceTool.TopCalculationItemCode; the last row is not considered,
                    // since nothing can lie below it.
                    for (int i = 0; i < targetAxisList.Count - 1; ++i)
                    {
                        BETrialBalanceAxis axis = targetAxisList[i];
                        if (axis.DisplayItemType != DisplayItemType.Calculation || !TrialBalanceTool.TopCalculationItemCode.Contains(axis.ItemCode))
                            continue;

                        // 計算式行の配下の行を取得
                        for (int j = i; j < targetAxisList.Count; ++j)
                        {
                            // The inner loop starts at the top row itself, so the top row gets a
                            // tree item too, and continues while rows are indented deeper than it.
                            BETrialBalanceAxis childItem = targetAxisList[j];
                            // 一番最初以外で、インデントが同じか浅ければ終了
                            if (j != i && IndentTool.Compare(childItem.Indent, axis.Indent) <= 0)
                                break;

                            // 自身を登録
                            TreeItem item = new TreeItem(childItem, axis);
                            // Each item collects the account and calculation rows below its own
                            // row until the indent returns to its level. Example: top calculation
                            // row 5 at indent 1, account rows 6 at indent 2 and 7 at indent 3, row
                            // 8 at indent 1: items for 5 with children 6 and 7, for 6 with child
                            // 7, for 7 with none; row 8 ends the scan.
                            m_TreeItemList.Add(item);
                            // 子の科目行を登録
                            for (int k = j + 1; k < targetAxisList.Count; ++k)
                            {
                                BETrialBalanceAxis kmkAxis = targetAxisList[k];
                                if (IndentTool.Compare(kmkAxis.Indent, childItem.Indent) <= 0)
                                    break;

                                if (kmkAxis.DisplayItemType == DisplayItemType.Calculation ||
                                    kmkAxis.DisplayItemType == DisplayItemType.Kmk)
                                {
                                    item.ChildAxisList.Add(kmkAxis);
                                }
                            }
                        }
                    }
                }

                /// <summary>
                /// 展開設定。
                /// </summary>
                /// <param name="expandCondition">展開条件</param>
                /// <returns>結果</returns>
                public List<BETrialBalanceAxis> GetCollapsedAxisList(KmkExpandCondition expandCondition)
                {
                    // Without a condition nothing is collapsed and the tree is left as it is.
                    if (expandCondition == null)
                        return new List<BETrialBalanceAxis>();

                    HashSet<BETrialBalanceAxis> removeAxisHashSet = new HashSet<BETrialBalanceAxis>();
                    // Rank mode: each tree item whose depth below its top row exceeds the
                    // requested rank has its own row collapsed.
                    if (!expandCondition.IsPattern)
                    {
                        m_TreeItemList.ForEach(treeItem =>
                        {
                            if (!treeItem.IsRemoveTargeet(expandCondition.KmkRank))
                                return;

                            removeAxisHashSet.Add(treeItem.Axis);
                        });
                    }
                    else
                    {
                        // 展開パターンから展開する項目コードを取得
                        HashSet<string> expandedItemCodeHashSet = new HashSet<string>();
                        // Pattern mode: the item codes of non-empty pattern entries name the
                        // calculation rows that stay open.
                        expandCondition.beKmkExpandPattern.KmkExpandPatternEntryList.ForEach(entry =>
                        {
                            if (string.IsNullOrEmpty(entry.ItemCode))
                                return;
                            expandedItemCodeHashSet.Add(entry.ItemCode);
                        });

                        // Each calculation tree item not named in the pattern has all its child
                        // rows collapsed and its child list emptied, while the calculation row
                        // itself stays.
                        m_TreeItemList.ForEach(treeItem =>
                        {
                            if (treeItem.Axis.DisplayItemType != DisplayItemType.Calculation)
                                return;

                            if (expandedItemCodeHashSet.Contains(treeItem.Axis.ItemCode))
                                return;

                            treeItem.ChildAxisList.ForEach(childAxis => removeAxisHashSet.Add(childAxis));
                            treeItem.ChildAxisList.Clear();
                        });
                    }

                    // クリア対象のものを除外する
                    m_TreeItemList.RemoveAll(treeItem => removeAxisHashSet.Contains(treeItem.Axis));
                    // Items whose own row was collapsed leave the manager, so later reads no
                    // longer see them; the returned list has no duplicates, and its order is not
                    // guaranteed to follow row order.
                    return removeAxisHashSet.ToList();
                }

                /// <summary>
                /// 計算式行の取得をします。
                /// </summary>
                /// <returns>計算式行</returns>
                public List<BETrialBalanceAxis> GetCalculationAxisList()
                {
                    // Returns the calculation rows among the tree items, top rows included; a row
                    // nested under two top rows appears twice, which the hash set in RemoveAxis
                    // absorbs.
                    List<BETrialBalanceAxis> calculationList = new List<BETrialBalanceAxis>();

                    m_TreeItemList.ForEach(treeItem =>
                    {
                        if (treeItem.Axis.DisplayItemType != DisplayItemType.Calculation)
                            return;

                        calculationList.Add(treeItem.Axis);
                    });
                    return calculationList;
                }

                #endregion 公開メソッド

                #region 内部クラス

                /// <summary>
                /// Pairs one row with the top calculation row above it, plus the rows nested below
                /// that row.
                /// </summary>
                private class TreeItem
                {
                    #region データメンバ

                    /// <summary>
                    /// 自身の科目行を保持します。
                    /// </summary>
                    private readonly BETrialBalanceAxis m_Axis;

                    /// <summary>
                    /// 親の計算式の科目行を保持します。
                    /// </summary>
                    private readonly BETrialBalanceAxis m_TopCalculationAxis;

                    #endregion データメンバ

                    #region メソッド

                    public TreeItem(BETrialBalanceAxis axis, BETrialBalanceAxis topCalculationAxis)
                    {
                        this.m_Axis = axis;
                        this.m_TopCalculationAxis = topCalculationAxis;
                    }

                    #endregion メソッド

                    #region プロパティ

                    /// <summary>
                    /// 対象の行のKmkDataTypeを取得します。
                    /// </summary>
                    /// <param name="indent">自身の科目行の行頭インデント</param>
                    /// <param name="topParentIndent">親の科目行の行頭インデント</param>
                    /// <returns>KmkDataType</returns>
                    protected static DataType GetKmkDataType(IndentCount indent, IndentCount topParentIndent)
                    {
                        // Depth is the indent difference from the top row as given by
                        // IndentTool.Deduct: None maps to account level, Indent1 to middle level,
                        // Indent2 to lowest level, and any other result to Normal.
                        switch (IndentTool.Deduct(indent, topParentIndent))
                        {
                            case IndentCount.None:
                                return DataType.KmkLine;

                            case IndentCount.Indent1:
                                return DataType.CyuLine;

                            case IndentCount.Indent2:
                                return DataType.ShoLine;

                            default:
                                return DataType.Normal;
                        }
                    }

                    /// <summary>
                    /// 子要素の科目行群を取得します。
                    /// </summary>
                    public List<BETrialBalanceAxis> ChildAxisList { get; } = new List<BETrialBalanceAxis>();

                    /// <summary>
                    /// 要素の科目行を取得します。
                    /// </summary>
                    public BETrialBalanceAxis Axis
                    {
                        get { return this.m_Axis; }
                    }

                    /// <summary>
                    /// 対象の行かどうか判定。
                    /// </summary>
                    /// <param name="rank">展開レベル</param>
                    /// <returns>対象科目なら true</returns>
                    public bool IsRemoveTargeet(KmkRank rank)
                    {
                        // Example: rank Cyu keeps account-level and middle-level rows and
                        // collapses lowest-level and Normal rows, while rank Kmk collapses
                        // everything but account-level rows; any other rank throws.
                        DataType kmkDataType = GetKmkDataType(this.m_Axis.Indent, this.m_TopCalculationAxis.Indent);

                        switch (rank)
                        {
                            case KmkRank.Kmk:
                                return kmkDataType != DataType.KmkLine;

                            case KmkRank.Cyu:
                                return kmkDataType != DataType.KmkLine && kmkDataType != DataType.CyuLine;

                            case KmkRank.Sho:
                                return kmkDataType != DataType.KmkLine && kmkDataType != DataType.CyuLine && kmkDataType != DataType.ShoLine;

                            default:
                                throw new TormetoArgumentException("想定していない科目階層が指定されました。");
                        }
                    }

                    #endregion プロパティ
                }

                #endregion 内部クラス
            }
        }

        #endregion 出力する科目を設定
    }
}
