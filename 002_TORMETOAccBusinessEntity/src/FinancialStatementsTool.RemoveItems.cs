/*
 * Filters the rows of a financial statement before it is printed, dropping rows that the print
 * conditions or zero amounts make unneeded, and separately marks calculation rows as locked when
 * they depend on reference-locked accounts. RemoveFinancialStatements copies the input rows and
 * runs five removal passes on that one list in a fixed order: account rows, calculation rows,
 * inventory edits and remarks, headlines, then whole layouts layer by layer. Each pass sees only
 * the rows that survived the passes before it, so moving a step changes what later steps keep. Ids
 * are paired with the paper type in PTuple keys so that rows on different papers never match each
 * other. SetCalculationLock only sets Lock and removes nothing.
 */
using TORMETO.BaseFramework;
using System;
using System.Collections.Generic;
using System.Linq;

namespace TORMETO.Acc.BusinessEntity
{
    public static partial class FinancialStatementsTool
    {
        /// <summary>
        /// Sets Lock on each calculation row whose axis, found by LayoutId, lists a calculation
        /// item that refers to an account whose lock type is Reference. Rows that are already
        /// locked are skipped, and Lock is never cleared here.
        /// </summary>
        internal static void SetCalculationLock<T>(
            IEnumerable<T> financialStatementsEnumerable,
            IEnumerable<BEFinancialStatementsAxis> axisEnumerable,
            IEnumerable<BEKmk> kmkEnumerable,
            bool is0Yen)
            where T : BEFinancialStatementsBase
        {
            var lockedKmk = new HashSet<BEKmk>();
            // When zero-amount rows are requested, every Reference-locked account in the master
            // counts. Otherwise only accounts that appear on a kmk row of this statement count.
            if (is0Yen)
            {
                foreach (var kmk in kmkEnumerable)
                {
                    if (kmk.KmkLockType == MasterLockType.Reference)
                    {
                        lockedKmk.Add(kmk);
                    }
                }
            }
            else
            {
                foreach (var financialStatements in financialStatementsEnumerable)
                {
                    if (IsKmkItem(financialStatements.DisplayItemType)
                        && financialStatements.Kmk != null
                        && financialStatements.Kmk.KmkLockType == MasterLockType.Reference)
                    {
                        lockedKmk.Add(financialStatements.Kmk);
                    }
                }
            }

            // Only calculation axes are indexed. ToDictionary throws if two of them share a
            // LayoutId.
            var axisDictionary = axisEnumerable
                .Where(axis => IsCalculationItem(axis.DisplayItemType))
                .ToDictionary(axis => axis.LayoutId);

            foreach (var financialStatements in financialStatementsEnumerable)
            {
                if (!IsCalculationItem(financialStatements.DisplayItemType)
                    || financialStatements.Lock)
                {
                    continue;
                }

                BEFinancialStatementsAxis axis;
                // A calculation row with no matching axis keeps its current Lock value.
                if (!axisDictionary.TryGetValue(financialStatements.LayoutId, out axis))
                {
                    continue;
                }
                financialStatements.Lock = axis.CalculationItemList.Any(item =>
                {
                    // An item with a nonzero link number is matched on that number alone. Only
                    // when it is zero are its group types checked, and one locked account in any
                    // listed group is enough to lock the row.
                    if (item.KmkAttributeLinkNumber != 0)
                    {
                        return lockedKmk.Any(kmk => kmk.KmkAttributeLinkNumber == item.KmkAttributeLinkNumber);
                    }
                    return item.GroupTypeList.Any(groupType => lockedKmk.Any(kmk => kmk.IsGroupType(groupType)));
                });
            }
        }

        /// <summary>
        /// Returns a new list and leaves the input sequence unchanged. RemoveKmk runs first so that
        /// later passes see which account rows remain. RemoveCalculation runs before the remark
        /// pass so the INV cash calculation check sees only surviving rows. RemoveLayer runs last
        /// and drops layouts that were left with no amount.
        /// </summary>
        internal static List<T> RemoveFinancialStatements<T>(
            IEnumerable<T> financialStatementsEnumerable,
            IEnumerable<BEFinancialStatementsAxis> axisEnumerable,
            IEnumerable<BEKmk> kmkEnumerable,
            BEAccCondition beCondition,
            BEFinancialStatementsHeader header)
            where T : BEFinancialStatementsBase
        {
            var financialStatementsList = new List<T>(financialStatementsEnumerable);
            RemoveKmk(financialStatementsList, kmkEnumerable, beCondition, header.Pattern, header.ProductType);
            RemoveCalculation(financialStatementsList, axisEnumerable, beCondition.OtherCondition.Is0Yen, header.ProductType);
            RemoveInventoryEditAndFootNotes(financialStatementsList);
            // The original sequence is materialized again so the headline pass can see where rows
            // stood before any removal, including anchors that are already gone.
            RemoveHeadLine(financialStatementsList, financialStatementsEnumerable.ToList());
            RemoveLayer(financialStatementsList, beCondition.OtherCondition.Is0Yen);

            return financialStatementsList;
        }

        /// <summary>
        /// Maps the product type to its cash-and-deposit group type for the data pattern and
        /// returns the master accounts in that group. Product types other than the three listed
        /// throw TormetoException.
        /// </summary>
        private static List<BEKmk> GetCashDepositKmkList(IEnumerable<BEKmk> kmkEnumerable, int dataPattern, NpcProductType productType)
        {
            long ignoreGroup;
            switch (productType)
            {
                case NpcProductType.Koeki20:
                    ignoreGroup = KmkAttributeGroupTool.GetGroupType(dataPattern, NpcKmkAttributeGroupType.Koeki20_貸借対照表_資産_流動資産_現金預金);
                    break;
                case NpcProductType.Koeki62:
                    ignoreGroup = KmkAttributeGroupTool.GetGroupType(dataPattern, NpcKmkAttributeGroupType.Koeki62_貸借対照表_資産_流動資産_現金預金);
                    break;
                case NpcProductType.Syafuku23:
                    ignoreGroup = KmkAttributeGroupTool.GetGroupType(dataPattern, NpcKmkAttributeGroupType.Syafuku23_貸借対照表_資産_流動資産_現金預金);
                    break;
                default:
                    throw new TormetoException("想定していない製品種別が設定されています。");
            }
            return kmkEnumerable.Where(kmk => kmk.IsGroupType(ignoreGroup)).ToList();
        }

        /// <summary>
        /// 科目の削除
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="financialStatementsList"></param>
        /// <param name="kmkEnumerable"></param>
        private static void RemoveKmk<T>(List<T> financialStatementsList, IEnumerable<BEKmk> kmkEnumerable, BEAccCondition beCondition, int dataPattern, NpcProductType productType) where T : BEFinancialStatementsBase
        {
            if (!beCondition.OtherCondition.IsBSAnalysisSheet)
            {
                // 「BS分析表以外」のとき[現金預金]科目を削除する
                List<BEKmk> cashDepositKmkList = GetCashDepositKmkList(kmkEnumerable, dataPattern, productType);
                // Only BS rows of display type Kmk are matched. Cash-deposit accounts on other
                // papers, or shown as other display types, stay.
                HashSet<int> ignoreKmkId = new HashSet<int>(cashDepositKmkList.Select(kmk => kmk.Id));
                financialStatementsList.RemoveAll((T financialStatements) =>
                {
                    return financialStatements.PaperType == NpcPaperType.BS
                        && financialStatements.DisplayItemType == FsDisplayItemType.Kmk
                        && ignoreKmkId.Contains(financialStatements.KmkId);
                });
            }

            //資金収支及び補助金明細を設定しない場合に限り国庫補助金受入を除外する
            //※資金収支及び補助金明細を設定する場合はシステム側でも除外しているため設定項目に依存しない
            if (ApplicationConfig.AppId == "Ssc20" && !beCondition.OtherCondition.IsFundsAndNationalSubsidies)
            {
                //国庫補助金受入になる科目IDを取得する
                var deleteKmkIds = financialStatementsList.
                    FindAll(target => target.Kmk != null && FundsAndNationalSubsidiesKmkAttributeList.Contains(target.Kmk.KmkAttributeLinkNumber)).
                    Select(target => target.Kmk.Id);

                // deleteKmkIds is a deferred Select over the list that FindAll already copied, so
                // RemoveAll changing the list does not change the ids. Every row with such a KmkId
                // is removed, including rows whose own Kmk is null.
                financialStatementsList.RemoveAll(target => deleteKmkIds.Contains(target.KmkId));
            }
            // When zero-amount output is requested, nothing more is removed here. The zero-amount
            // pruning below runs only otherwise.
            if (beCondition.OtherCondition.Is0Yen)
            {
                return;
            }
            // Only Kmk, DepositKmk and TopKmk rows are grouped by data type. The passes below go
            // from the deepest level (Sho) up to the Level1 groups, so each parent sees whether
            // any of its children survived.
            ILookup<DataType, T> dataTypeLookup = financialStatementsList
                .FindAll(target => target.DisplayItemType == FsDisplayItemType.Kmk
                    || target.DisplayItemType == FsDisplayItemType.DepositKmk
                    || target.DisplayItemType == FsDisplayItemType.TopKmk)
                .ToLookup(target => target.KmkDataType);

            // removeTargets collects the rows to drop and is applied once at the end.
            // containsTargets holds the (paper, KmkGroupId) of each surviving account or Level2
            // group, so that its parent group is kept.
            var removeTargets = new HashSet<T>();
            var containsTargets = new HashSet<PTuple<NpcPaperType, int>>(); // キー：用紙種類、科目Id

            // 小項目が存在する場合、中項目、項目を残す
            var shoHojoMap = new HashSet<PTuple<NpcPaperType, int>>();
            foreach (var shoLine in dataTypeLookup[DataType.ShoLine])
            {
                if (shoLine.Is0Yen)
                {
                    removeTargets.Add(shoLine);
                }
                else
                {
                    // A surviving Sho line registers its parent by (paper, Hojo.CyuId). The Cyu
                    // check below matches this against the Cyu row's HojoId.
                    shoHojoMap.Add(PTuple.Create(shoLine.PaperType, shoLine.Hojo.CyuId));
                }
            }

            // 中項目、項目の存在チェック
            var cyuKmkMap = new HashSet<PTuple<NpcPaperType, int>>();
            foreach (var cyuLine in dataTypeLookup[DataType.CyuLine])
            {
                // A zero Cyu line is kept when a nonzero Sho line sits under it. Kept Cyu lines
                // and nonzero Hojo lines register their account by (paper, KmkId) for the account
                // check.
                if (cyuLine.Is0Yen && !shoHojoMap.Contains(PTuple.Create(cyuLine.PaperType, cyuLine.HojoId)))
                {
                    removeTargets.Add(cyuLine);
                }
                else
                {
                    cyuKmkMap.Add(PTuple.Create(cyuLine.PaperType, cyuLine.KmkId));
                }
            }
            foreach (var hojoLine in dataTypeLookup[DataType.HojoLine])
            {
                if (hojoLine.Is0Yen)
                {
                    removeTargets.Add(hojoLine);
                }
                else
                {
                    cyuKmkMap.Add(PTuple.Create(hojoLine.PaperType, hojoLine.KmkId));
                }
            }

            // 科目の存在チェック
            foreach (var kmkLine in dataTypeLookup[DataType.KmkLine])
            {
                // An account line is kept if it has an amount, a name suffix or the RomanNumeral4
                // prefix, or if a Cyu or Hojo line under it survived. For example, a zero account
                // whose only Hojo line is also zero is removed, but it is kept if that Hojo line
                // has an amount. Kmk must be set on every KmkLine row, because its group id is
                // read.
                if (!kmkLine.Is0Yen || !string.IsNullOrEmpty(kmkLine.ItemNameSuffix) || kmkLine.ItemNamePrefixType == LayoutItemNamePrefixType.RomanNumeral4)
                {
                    containsTargets.Add(PTuple.Create(kmkLine.PaperType, kmkLine.Kmk.KmkGroupId));
                    continue;
                }
                if (cyuKmkMap.Contains(PTuple.Create(kmkLine.PaperType, kmkLine.KmkId)))
                {
                    containsTargets.Add(PTuple.Create(kmkLine.PaperType, kmkLine.Kmk.KmkGroupId));
                    continue;
                }
                // For Koeki62, zero accounts in the compulsion group types are kept, and they also
                // keep their parent group.
                if (productType == NpcProductType.Koeki62
                    && CompulsionGroupTypeList.Any(groupType => kmkLine.Kmk.IsGroupType(groupType)))
                {
                    //残高表作成後に引当金科目の金額がゼロ円になった場合、科目属性単位重複行は削除したくないためContainsTargetsに入れる
                    containsTargets.Add(PTuple.Create(kmkLine.PaperType, kmkLine.Kmk.KmkGroupId));
                    continue;
                }

                removeTargets.Add(kmkLine);
            }

            // 科目グループの存在チェック
            var groupLookup = dataTypeLookup[DataType.KmkGroupLine].ToLookup(axis => axis.Kmk.KmkGroupLevel);

            foreach (var groupLevel1Line in groupLookup[KmkGroupLevel.Level2])
            {
                // A Level2 group is kept when it has an amount, or when a surviving account
                // registered it (the child's KmkGroupId equals this row's KmkId). A kept group
                // registers its own parent id for the Level1 check.
                if (containsTargets.Contains(PTuple.Create(groupLevel1Line.PaperType, groupLevel1Line.KmkId)) || !groupLevel1Line.Is0Yen)
                {
                    containsTargets.Add(PTuple.Create(groupLevel1Line.PaperType, groupLevel1Line.Kmk.KmkGroupId));
                }
                else
                {
                    removeTargets.Add(groupLevel1Line);
                }
            }

            foreach (var groupLevel2Line in groupLookup[KmkGroupLevel.Level1])
            {
                // A Level1 group is removed only when it is zero and no surviving child registered
                // it.
                if (!containsTargets.Contains(PTuple.Create(groupLevel2Line.PaperType, groupLevel2Line.KmkId)) && groupLevel2Line.Is0Yen)
                {
                    removeTargets.Add(groupLevel2Line);
                }
            }

            // All rows marked above are removed in one pass, so the order of removeTargets does
            // not matter.
            financialStatementsList.RemoveAll(trialBalance => removeTargets.Contains(trialBalance));
        }

        /// <summary>
        /// 科目カスタマイズ、注記の削除
        /// </summary>
        /// <remarks>財務諸表印刷要件（PCA会計クラウド）2020/03/06 資料№J27</remarks>
        /// <typeparam name="T"></typeparam>
        /// <param name="financialStatementsList"></param>
        private static void RemoveInventoryEditAndFootNotes<T>(List<T> financialStatementsList) where T : BEFinancialStatementsBase
        {
            // The first pass records anchors. Kmk rows with a sub-account go into the hojo set,
            // and rows with only an account id go into the kmk set. Rows where both ids are zero
            // register nothing.
            HashSet<PTuple<NpcPaperType, int>> kmkIdHashSet = new HashSet<PTuple<NpcPaperType, int>>();
            HashSet<PTuple<NpcPaperType, int>> hojoIdHashSet = new HashSet<PTuple<NpcPaperType, int>>();
            bool existsCashCalculationINV = false;

            financialStatementsList.ForEach(
                (target) =>
                {
                    // The INV cash calculation test comes first, so such a row is never recorded
                    // as an anchor.
                    if (target.DisplayItemType == FsDisplayItemType.CashCalculation
                        && target.PaperType == NpcPaperType.INV)
                    {
                        existsCashCalculationINV = true;
                    }
                    else if (IsKmkItem(target.DisplayItemType))
                    {
                        if (target.HojoId != 0)
                        {
                            hojoIdHashSet.Add(PTuple.Create(target.PaperType, target.HojoId));
                        }
                        else if (target.KmkId != 0)
                        {
                            kmkIdHashSet.Add(PTuple.Create(target.PaperType, target.KmkId));
                        }
                    }
                });

            financialStatementsList.RemoveAll(
                (target) =>
                {
                    if (target.DisplayItemType != FsDisplayItemType.InventoryEdit
                        && target.DisplayItemType != FsDisplayItemType.Remark)
                    {
                        return false;
                    }
                    // A hojo anchor takes precedence over a kmk anchor when both are set. An
                    // anchored row is removed when its anchor no longer exists on the same paper.
                    // An unanchored InventoryEdit is removed only when no INV cash calculation
                    // survived, and an unanchored Remark is always kept.
                    if (target.InsertPositionHojoId == 0)
                    {
                        if (target.InsertPositionKmkId == 0)
                        {
                            return target.DisplayItemType == FsDisplayItemType.InventoryEdit && !existsCashCalculationINV;
                        }

                        return !kmkIdHashSet.Contains(PTuple.Create(target.PaperType, target.InsertPositionKmkId));
                    }
                    else
                    {
                        return !hojoIdHashSet.Contains(PTuple.Create(target.PaperType, target.InsertPositionHojoId));
                    }
                });
        }

        private static void RemoveCalculation<T>(
            List<T> financialStatementsList,
            IEnumerable<BEFinancialStatementsAxis> axises,
            bool is0Yen,
            NpcProductType productType)
            where T : BEFinancialStatementsBase
        {
            // Calculation axes are indexed by LayoutId as in SetCalculationLock, with the same
            // duplicate-key rule.
            var axisDictionary = axises.Where(axis => IsCalculationItem(axis.DisplayItemType))
                .ToDictionary(axis => axis.LayoutId);

            ILookup<NpcPaperType, BEKmk> kmkLookup = null;
            // kmkLookup is built only for Koeki20. It is read only in the Compulsion branch, which
            // returns early for every other product, so it is never read while null. It holds the
            // accounts of the surviving KmkLine and KmkGroupLine rows for each paper type.
            if (productType == NpcProductType.Koeki20)
            {
                kmkLookup = financialStatementsList
                    .FindAll(financialStatements => IsKmkItem(financialStatements.DisplayItemType)
                        && financialStatements.Kmk != null
                        && (financialStatements.KmkDataType == DataType.KmkLine
                            || financialStatements.KmkDataType == DataType.KmkGroupLine)
                    )
                    .ToLookup(
                        target => target.PaperType,
                        target => target.Kmk);
            }

            var parentCalculationHashSet = new HashSet<T>();
            var removeCalculationHashSet = new HashSet<T>();
            // For Syafuku23, a helper picks the parent calculation rows, which are always kept,
            // and the rows to remove. For other products both sets stay empty and every
            // calculation row goes to the axis switch.
            if (productType == NpcProductType.Syafuku23)
            {
                var parentCalculationItem = new ParentCalculationManagerFinancialStatements<T>(axisDictionary, is0Yen);
                parentCalculationItem.InitializeCalculationItemList(financialStatementsList);
                parentCalculationHashSet = new HashSet<T>(parentCalculationItem.GetParentCalculationList());
                removeCalculationHashSet = new HashSet<T>(parentCalculationItem.GetRemoveCalculationList(parentCalculationHashSet));
            }

            financialStatementsList.RemoveAll((T financialStatements) =>
            {
                if (!IsCalculationItem(financialStatements.DisplayItemType))
                {
                    return false;
                }
                // The parent check comes before the remove check, so a row in both sets is kept.
                if (parentCalculationHashSet.Contains(financialStatements))
                {
                    return false;
                }
                if (removeCalculationHashSet.Contains(financialStatements))
                {
                    return true;
                }
                BEFinancialStatementsAxis axis;
                // A calculation row whose layout has no calculation axis is kept.
                if (!axisDictionary.TryGetValue(financialStatements.LayoutId, out axis))
                {
                    return false;
                }

                // Plus keeps only rows with IsPlusCalculation set, and Minus keeps only rows
                // without it. None removes zero rows unless zero output is requested, but a zero
                // cash calculation that has a calculation target is kept.
                switch (axis.CalculationOutputType)
                {
                    case CalculationOutputType.Plus:
                        return !financialStatements.IsPlusCalculation;
                    case CalculationOutputType.Minus:
                        return financialStatements.IsPlusCalculation;
                    case CalculationOutputType.None:
                        if (is0Yen)
                        {
                            return false;
                        }
                        if (!financialStatements.Is0Yen)
                        {
                            return false;
                        }
                        if (financialStatements.DisplayItemType == FsDisplayItemType.CashCalculation
                            || financialStatements.DisplayItemType == FsDisplayItemType.CashDepositCalculation)
                        {
                            if (financialStatements.HasCalculationTarget)
                            {
                                return false;
                            }
                        }
                        return true;
                    case CalculationOutputType.Compulsion:
                        // Compulsion applies only to Koeki20 and only to the one item code listed
                        // for each paper type. That row is removed when no surviving account on
                        // the same paper is in the listed tax group types. The lookup returns an
                        // empty sequence for a paper with no accounts, and in that case the row is
                        // removed.
                        if (productType != NpcProductType.Koeki20)
                        {
                            return false;
                        }
                        switch (financialStatements.PaperType)
                        {
                            case NpcPaperType.NV:
                                if (financialStatements.ItemCode != "F0108")
                                {
                                    return false;
                                }
                                return !kmkLookup[NpcPaperType.NV].Any(
                                    kmk => kmk.IsGroupType(NpcKmkAttributeGroupType.Koeki20_正味財産計算書_一般正味財産_その他_法人税等)
                                        || kmk.IsGroupType(NpcKmkAttributeGroupType.Koeki20_正味財産計算書_一般正味財産_その他_税効果調整額));

                            case NpcPaperType.BNV:
                                if (financialStatements.ItemCode != "F0208")
                                {
                                    return false;
                                }
                                return !kmkLookup[NpcPaperType.BNV].Any(
                                    kmk => kmk.IsGroupType(NpcKmkAttributeGroupType.Koeki20_正味財産計算書_一般正味財産_その他_法人税等)
                                        || kmk.IsGroupType(NpcKmkAttributeGroupType.Koeki20_正味財産計算書_一般正味財産_その他_税効果調整額));

                            case NpcPaperType.IB:
                                if (financialStatements.ItemCode != "F0308")
                                {
                                    return false;
                                }
                                return !kmkLookup[NpcPaperType.IB].Any(
                                    kmk => kmk.IsGroupType(NpcKmkAttributeGroupType.Koeki20_正味財産計算書_一般正味財産_その他_法人税等)
                                        || kmk.IsGroupType(NpcKmkAttributeGroupType.Koeki20_正味財産計算書_一般正味財産_その他_税効果調整額));

                            case NpcPaperType.IE:
                                if (financialStatements.ItemCode != "F0402")
                                {
                                    return false;
                                }
                                return !kmkLookup[NpcPaperType.IE].Any(
                                    kmk => kmk.IsGroupType(NpcKmkAttributeGroupType.Koeki20_収支計算書_事業活動収支_法人税等));

                            case NpcPaperType.IBI:
                                if (financialStatements.ItemCode != "F0502")
                                {
                                    return false;
                                }
                                return !kmkLookup[NpcPaperType.IBI].Any(
                                    kmk => kmk.IsGroupType(NpcKmkAttributeGroupType.Koeki20_収支計算書_事業活動収支_法人税等));

                            default:
                                return false;
                        }
                    default:
                        return false;
                }
            });
        }


        /// <summary>
        /// Removes deletable headlines whose anchor row is gone, unless the headline can still
        /// stand over a following detail line. It reads the list as left by the earlier passes and
        /// also the original list, which gives the positions of removed anchors.
        /// </summary>
        private static void RemoveHeadLine<T>(List<T> financialStatementsList, List<T> originalFinancialStatementsList) where T : BEFinancialStatementsBase
        {
            // The copy gives the checks a fixed view of the surviving rows instead of the list
            // that RemoveAll is compacting. Headlines removed in this pass still appear in the
            // copy.
            var financialStatementsListTemp = new List<T>(financialStatementsList);

            financialStatementsList.RemoveAll((T financialStatements) =>
            {
                if (financialStatements.DisplayItemType != FsDisplayItemType.HeadLine)
                {
                    return false;
                }

                if (!financialStatements.Deletable)
                {
                    return false;
                }

                // A deletable headline with no anchor is always removed.
                if (financialStatements.InsertPositionKmkId == 0 && financialStatements.InsertPositionHojoId == 0)
                {
                    return true;
                }

                // A headline whose anchor row survived is kept.
                if (financialStatementsListTemp.Find(target => IsInsertPosition(target, financialStatements.LayoutId, financialStatements.InsertPositionKmkId, financialStatements.InsertPositionHojoId)) != null)
                {
                    return false;
                }

                // A missing anchor given by account id causes removal. Only an anchor given by
                // sub-account id alone reaches the search below.
                if (financialStatements.InsertPositionKmkId != 0)
                {
                    return true;
                }

                // The original list shows where the missing anchor stood. If it is not found there
                // either, the headline is removed.
                int index = originalFinancialStatementsList.FindIndex(target => IsInsertPosition(target, financialStatements.LayoutId, financialStatements.InsertPositionKmkId, financialStatements.InsertPositionHojoId));
                if (index < 0)
                {
                    return true;
                }

                T insertPositionFinancialStatements = originalFinancialStatementsList[index];
                // Only Hojo, Cyu and Sho anchors can hand the headline on to a later detail line.
                if (insertPositionFinancialStatements.KmkDataType != DataType.HojoLine
                    && insertPositionFinancialStatements.KmkDataType != DataType.CyuLine
                    && insertPositionFinancialStatements.KmkDataType != DataType.ShoLine)
                {
                    return true;
                }

                // Rows after the anchor are scanned in original order, skipping rows that are
                // already removed. The headline is kept only when the first surviving row is a
                // Hojo, Cyu or Sho kmk item, in the same layout and not ranked lower by
                // IndentTool.Compare. Deletable headlines in between are skipped. A non-deletable
                // headline, any other row kind, a different layout or the end of the list causes
                // removal.
                for (int i = index + 1; i < originalFinancialStatementsList.Count; ++i)
                {
                    T nextFinancialStatements = originalFinancialStatementsList[i];

                    if (!financialStatementsListTemp.Any(target => target == nextFinancialStatements))
                    {
                        continue;
                    }
                    if (nextFinancialStatements.LayoutId != insertPositionFinancialStatements.LayoutId)
                    {
                        return true;
                    }

                    if (IndentTool.Compare(nextFinancialStatements.Indent, insertPositionFinancialStatements.Indent) < 0)
                    {
                        return true;
                    }

                    if (IsKmkItem(nextFinancialStatements.DisplayItemType))
                    {
                        return !(nextFinancialStatements.KmkDataType == DataType.HojoLine
                            || nextFinancialStatements.KmkDataType == DataType.CyuLine
                            || nextFinancialStatements.KmkDataType == DataType.ShoLine);
                    }
                    else if (nextFinancialStatements.DisplayItemType == FsDisplayItemType.HeadLine)
                    {
                        if (!nextFinancialStatements.Deletable)
                        {
                            return true;
                        }
                        continue;
                    }

                    return true;
                }
                return true;
            });
        }

        /// <summary>
        /// Nothing is removed when zero-amount output is requested. Otherwise the whole BS or INV
        /// paper is dropped when none of its rows has money, and then the layouts within BS and INV
        /// are pruned one layer at a time.
        /// </summary>
        private static void RemoveLayer<T>(
            List<T> financialStatementsList,
            bool is0Yen)
            where T : BEFinancialStatementsBase
        {
            if (is0Yen)
            {
                return;
            }

            if (!financialStatementsList.Any(target => target.PaperType == NpcPaperType.BS && HasMoney(target)))
            {
                financialStatementsList.RemoveAll(target => target.PaperType == NpcPaperType.BS);
            }
            if (!financialStatementsList.Any(target => target.PaperType == NpcPaperType.INV && HasMoney(target)))
            {
                financialStatementsList.RemoveAll(target => target.PaperType == NpcPaperType.INV);
            }

            // Where is deferred, so each GetIgnoreTarget call below reads the list again after the
            // previous RemoveAll. Later layer passes therefore never see rows an earlier pass
            // removed.
            var financialStatementsEnumerable = financialStatementsList
                .Where(target => target.PaperType == NpcPaperType.BS || target.PaperType == NpcPaperType.INV);

            // The passes run for Layer1, Layer2 and Layer3. Each pass looks at the rows whose
            // layer types are all at or below that layer, so the set of rows considered grows from
            // pass to pass.
            var ignoreTarget = GetIgnoreTarget(financialStatementsEnumerable, LayerType.Layer1);
            financialStatementsList.RemoveAll(target => ignoreTarget.Contains(target));

            ignoreTarget = GetIgnoreTarget(financialStatementsEnumerable, LayerType.Layer2);
            financialStatementsList.RemoveAll(target => ignoreTarget.Contains(target));

            ignoreTarget = GetIgnoreTarget(financialStatementsEnumerable, LayerType.Layer3);
            financialStatementsList.RemoveAll(target => ignoreTarget.Contains(target));
        }

        /// <summary>
        /// Groups the qualifying rows by (paper, LayoutId) and returns every row of each group that
        /// has no row with money. A row whose type list is empty qualifies in every pass, because
        /// All returns true on an empty sequence.
        /// </summary>
        private static HashSet<T> GetIgnoreTarget<T>(IEnumerable<T> financialStatementsEnumerable, LayerType layerType) where T : BEFinancialStatementsBase
        {
            var ignoreTarget = new HashSet<T>();

            foreach (var group in financialStatementsEnumerable.Where(target => LayerTool.GetTypeList(target).All(type => type <= layerType)).GroupBy(target => PTuple.Create(target.PaperType, target.LayoutId)))
            {
                if (!group.Any(target => HasMoney(target)))
                {
                    foreach (var item in group)
                    {
                        ignoreTarget.Add(item);
                    }
                }
            }

            return ignoreTarget;
        }

        /// <summary>
        /// Only account rows and cash calculation rows can carry money. Headlines, remarks and
        /// every other display type count as empty. A zero cash calculation still counts as having
        /// money when it has a calculation target.
        /// </summary>
        private static bool HasMoney<T>(T financialStatements) where T : BEFinancialStatementsBase
        {
            switch (financialStatements.DisplayItemType)
            {
                case FsDisplayItemType.Kmk:
                case FsDisplayItemType.TopKmk:
                    return !financialStatements.Is0Yen;
                case FsDisplayItemType.CashCalculation:
                case FsDisplayItemType.CashDepositCalculation:
                    if (!financialStatements.Is0Yen)
                    {
                        return true;
                    }
                    return financialStatements.HasCalculationTarget;
                case FsDisplayItemType.DepositKmk:
                    return !financialStatements.Is0Yen;
                default:
                    return false;
            }
        }

        /// <summary>
        /// Matches a kmk item in the given layout against an anchor. A sub-account anchor matches
        /// on HojoId. An account anchor matches the account's own row (KmkId with HojoId zero), not
        /// its sub-lines. With no anchor, nothing matches.
        /// </summary>
        private static bool IsInsertPosition<T>(T financialStatements, int layoutId, int insertPositionKmkId, int insertPositionHojoId) where T : BEFinancialStatementsBase
        {
            if (!IsKmkItem(financialStatements.DisplayItemType))
            {
                return false;
            }
            if (financialStatements.LayoutId != layoutId)
            {
                return false;
            }
            if (insertPositionHojoId != 0)
            {
                return financialStatements.HojoId == insertPositionHojoId;
            }
            if (insertPositionKmkId != 0)
            {
                return financialStatements.KmkId == insertPositionKmkId
                    && financialStatements.HojoId == 0;
            }
            return false;
        }
    }
}
