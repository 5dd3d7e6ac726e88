/*
 * Builds the rows of a financial-statement axis by applying name-change and headline edits, and by
 * linking valuation accounts to the accounts they qualify. MergeAxisFromEdit walks EditList. For
 * each headline edit it uses GetInsertPosition, IsInsertPositionAxis and GetInsertAxisIndent to
 * place a new row above the account row the edit names. MergeChildKmk picks the valuation pass
 * from ValuationDisplayType: the deduction or add pass runs first, then notes are added, and for
 * Syafuku23 outside the analysis sheet a separate pass handles INV paper rows. Each pass indexes
 * result rows by (KmkId, HojoId) and hands matched source and target accounts to SetChild. The
 * passes therefore work through SetChild, through removals from the shared result list and, in the
 * add pass, through an in-place sort of kmkList and hojoList.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using TORMETO.BaseFramework;

namespace TORMETO.Acc.BusinessEntity
{
    public static partial class FinancialStatementsTool
    {
        /// <summary>
        /// 決算書の軸を作成し、決算書編集情報取得
        /// </summary>
        private partial class FinancialStatementsAxis
        {
            /// <summary>
            /// 決算書の軸に対して決算書編集情報を結合
            /// </summary>
            private List<BEFinancialStatementsAxis> MergeAxisFromEdit(List<BEFinancialStatementsAxis> axisList)
            {
                // result is the same list object as axisList, not a copy. Insertions made here are
                // seen by later edits and by the GetInsertAxisIndent lookup below, and the
                // caller's list changes too.
                List<BEFinancialStatementsAxis> result = axisList;
                // Edits are applied in EditList order, and each headline insertion shifts the rows
                // after it, so a later edit's position is computed against the list as already
                // changed. A return inside this lambda only skips the current edit, the way
                // continue would.
                this.EditList.ForEach(edit =>
                {
                    switch (edit.DisplayItemType)
                    {
                        case DisplayItemType.ChangeName:
                            // 名称変更の場合は、該当する決算書軸の名称を置き換え
                            var changeNameTarget = result.Find(target => (target.LayoutId == edit.FinancialStatementsLayoutId && target.Deletable == false));
                            // Only the first non-deletable row of the edit's layout is renamed. If
                            // the layout has no such row, the edit is ignored.
                            if (changeNameTarget == null)
                            {
                                return;
                            }
                            FinancialStatementsItemNameType nameType;
                            // The name slot depends on the row's display type, account data type,
                            // paper type and product. Only that one entry of ItemNameDictionary is
                            // replaced, and names held for other slots remain.
                            nameType = GetItemNameType(changeNameTarget.DisplayItemType, changeNameTarget.KmkDataType, changeNameTarget.NpcPaperType, this.ProductType);
                            // Remove comes first so the Add below replaces any name already kept
                            // for that slot.
                            changeNameTarget.ItemNameDictionary.Remove(nameType);
                            changeNameTarget.ItemNameDictionary.Add(nameType, edit.ItemName);
                            break;
                        case DisplayItemType.HeadLine:
                            // 挿入位置特定
                            int insertPosition = GetInsertPosition(result, edit);
                            // A negative position means the edit names no account, or no matching
                            // account row exists, and the headline is dropped.
                            if (insertPosition < 0)
                            {
                                return;
                            }
                            // This anchor is the first matching row, the same row
                            // GetInsertPosition started from before walking back. The new row
                            // takes its layout and its indent context from it.
                            var insertPositionAxis = result.Find(target => IsInsertPositionAxis(target, edit));
                            if (insertPositionAxis == null)
                            {
                                return;
                            }
                            // 挿入位置の決算書軸が存在するLayoutを特定
                            var layout = this.LayoutList.Find(target => target.Id == insertPositionAxis.LayoutId);
                            // If the anchor's layout is not in LayoutList, the headline is skipped
                            // rather than created without a layout.
                            if (layout == null)
                            {
                                return;
                            }
                            //決算書軸の作成、挿入
                            BEFinancialStatementsAxis axis = CreateAxisFromEdit(layout, edit, this.ProductType);
                            // The new row takes the indent of the anchor's parent row, or of the
                            // anchor itself, as worked out in GetInsertAxisIndent.
                            axis.Indent = GetInsertAxisIndent(axisList, insertPositionAxis);
                            result.Insert(insertPosition, axis);
                            break;
                        default:
                            // Any other display type stops the whole merge with an exception, and
                            // edits already applied to the list stay applied.
                            throw new TormetoException("決算書編集情報に「名称変更」「固定文字列」以外の出力区分が設定されています。");
                    }
                });
                return result;
            }

            /// <summary>
            /// 決算書軸が挿入位置の決算書軸なのか確認
            /// </summary>
            internal static bool IsInsertPositionAxis(BEFinancialStatementsAxis axis, BEFinancialStatementsEdit edit)
            {
                // Only account rows on the same paper type as the edit can serve as anchors.
                if (IsKmkItem(axis.DisplayItemType) == false ||
                   axis.NpcPaperType != edit.NpcPaperType)
                {
                    return false;
                }

                // A nonzero sub-account id takes precedence, and the row is then matched by HojoId
                // alone, whatever its KmkId. Otherwise the row must be the account's own row
                // (HojoId 0) with the named KmkId, and a zero KmkId never matches.
                if (edit.InsertPositionHojoId != 0)
                {
                    return axis.HojoId == edit.InsertPositionHojoId;
                }
                else
                {
                    return (edit.InsertPositionKmkId != 0 && axis.KmkId == edit.InsertPositionKmkId && axis.HojoId == 0);
                }
            }

            /// <summary>
            /// 決算書編集情報の挿入位置の決算書軸情報から挿入位置を取得
            /// </summary>
            internal static int GetInsertPosition(List<BEFinancialStatementsAxis> axisList, BEFinancialStatementsEdit edit)
            {
                // With both ids zero, IsInsertPositionAxis could never match, so -1 is returned
                // without scanning.
                if (edit.InsertPositionKmkId == 0 && edit.InsertPositionHojoId == 0)
                {
                    // 挿入位置が、科目・補助科目ではない
                    return -1;
                }
                // 挿入行が存在しない場合は-1を返す
                var result = axisList.FindIndex(axis => IsInsertPositionAxis(axis, edit));
                if (result < 0)
                {
                    return result;
                }
                // 補助で挿入位置が特定できたとき
                // 科目Idをキーにしてさかのぼって動かす
                var insertPositionAxis = axisList[result];
                // Walks back from the anchor. The insert point moves above each preceding row that
                // is in the same or a later layout, is not a different account row, and has an
                // OrderNumber not below the edit's; the first row failing any test ends the walk.
                // Example: rows [K1, H(order 5), K2] with K2 as anchor. An edit with OrderNumber 3
                // passes H (5 >= 3) and stops at K1, so it goes in at H's index, above H. With
                // OrderNumber 7, H stops the walk and the headline sits directly above K2.
                for (int i = result - 1; i >= 0; i--)
                {
                    var target = axisList[i];
                    if (target.LayoutId < insertPositionAxis.LayoutId ||
                        (IsKmkItem(target.DisplayItemType) == true && (insertPositionAxis.KmkId != target.KmkId || insertPositionAxis.HojoId != target.HojoId)) ||
                        target.OrderNumber < edit.OrderNumber)
                    {
                        break;
                    }
                    result--;
                }
                return result;
            }

            /// <summary>
            /// 挿入するインデントを取得
            /// </summary>
            /// <param name="axisList">決算書軸リスト(全体)</param>
            /// <param name="insertPositionAxis">挿入位置の決算書軸</param>
            /// <returns>挿入するインデント</returns>
            internal static IndentCount GetInsertAxisIndent(IEnumerable<BEFinancialStatementsAxis> axisList, BEFinancialStatementsAxis insertPositionAxis)
            {
                // A missing anchor or a non-account anchor gets the first indent level.
                if (insertPositionAxis == null ||
                    IsKmkItem(insertPositionAxis.DisplayItemType) == false)
                {
                    return IndentCount.Indent1;
                }

                // The indent comes from the anchor's parent row in axisList. For an account in a
                // group, that is the group's row. For a Cyu or Hojo row, it is the account's own
                // row. For a Sho row, it is the row whose HojoId equals the anchor's CyuId.
                switch (insertPositionAxis.KmkDataType)
                {
                    case DataType.KmkGroupLine:
                    case DataType.KmkLine:
                        // An account with no group (KmkGroupId 0), or whose group row is absent
                        // from the axes, keeps its own indent. FirstOrDefault takes the first row
                        // carrying the group's KmkId, whatever its HojoId.
                        if (insertPositionAxis.Kmk.KmkGroupId == 0)
                        {
                            return insertPositionAxis.Indent;
                        }
                        var parent = axisList.FirstOrDefault(axis => axis.KmkId == insertPositionAxis.Kmk.KmkGroupId);
                        if (parent == null)
                        {
                            return insertPositionAxis.Indent;
                        }
                        return parent.Indent;
                    case DataType.CyuLine:
                    case DataType.HojoLine:
                        // Looks for the parent account's own row (HojoId 0). If that row is not
                        // shown, Indent1 is used.
                        var cyu = axisList.FirstOrDefault(axis => axis.KmkId == insertPositionAxis.Hojo.KmkId && axis.HojoId == 0);
                        if (cyu == null)
                        {
                            return IndentCount.Indent1;
                        }
                        return cyu.Indent;
                    case DataType.ShoLine:
                        // The parent here is the row under the same account whose HojoId equals
                        // the anchor's CyuId.
                        var hojo = axisList.FirstOrDefault(axis => axis.KmkId == insertPositionAxis.Hojo.KmkId && axis.HojoId == insertPositionAxis.Hojo.CyuId);
                        // FirstOrDefault may return null here; Indent1 is then returned.
                        if (hojo == null)
                        {
                            return IndentCount.Indent1;
                        }
                        return hojo.Indent;
                    default:
                        // Any other data type on an account row is treated as an error rather than
                        // given a default indent.
                        throw new TormetoException("科目行に想定していない科目データタイプが設定されています。");
                }
            }


            /// <summary>
            /// Runs the valuation passes on result for the chosen ValuationDisplayType. Deduct and
            /// Add each run their own pass and then fall through via goto case into the None
            /// branch. So for every accepted type, notes are added and the INV pass runs, always
            /// after the Deduct or Add pass.
            /// </summary>
            private static void MergeChildKmk(List<BEKmk> kmkList, List<BEHojo> hojoList
                                    , List<BEFinancialStatementsAxis> result
                                    , ValuationDisplayType valuationType
                                    , AxisOptionFlags option
                                    , DatabaseCollationType collationType
                                    , NpcProductType productType)
            {
                // INVの各科目は無条件に加算を行わないようにする対策
                bool ignoreINV = (productType == NpcProductType.Syafuku23 &&
                                    !option.HasFlag(AxisOptionFlags.AnalysisSheet));

                // ignoreINV (Syafuku23 outside the analysis sheet) makes the Deduct and Add passes
                // leave INV paper rows out, and DoValuationOutDeductionINV then treats those rows
                // on its own. In the analysis sheet, INV rows go through the general pass like all
                // others.
                switch (valuationType)
                {
                    case ValuationDisplayType.Deduct:
                        DoValuationOutDeduction(result, kmkList, hojoList, ignoreINV, productType);
                        goto case ValuationDisplayType.None;
                    case ValuationDisplayType.Add:
                        DoValuationOutAdd(result, kmkList, hojoList, ignoreINV, productType, collationType);
                        goto case ValuationDisplayType.None;
                    case ValuationDisplayType.None:
                        // Notes are added unless IgnoreAddUpNotes is set, after the Deduct or Add
                        // pass and before the INV pass.
                        if (!option.HasFlag(AxisOptionFlags.IgnoreAddUpNotes))
                            DoAddUpNotes(result, kmkList, hojoList, productType, collationType);

                        if (ignoreINV)
                            DoValuationOutDeductionINV(result, kmkList, hojoList);

                        break;
                    default:
                        // Any value other than None, Deduct or Add throws before result is
                        // touched.
                        throw new TormetoArgumentException("想定していない評価勘定の出力方法が設定されています。");
                }

            }

            /// <summary>
            /// 評価勘定を控除項目として表示
            /// </summary>
            private static void DoValuationOutDeduction(List<BEFinancialStatementsAxis> result, List<BEKmk> kmkList, List<BEHojo> hojoList
                        , bool ignoreINV
                        , NpcProductType productType)
            {

                // Accounts that pass CanSetConnectionKmk become sources, and accounts that pass
                // CanSetReferenceConnectionKmk become targets; one account can be both.
                // Dictionary.Add throws if kmkList holds two entries with the same Id.
                Dictionary<int, BEKmk> srcKmkDictionary = new Dictionary<int, BEKmk>();
                Dictionary<int, BEKmk> targetKmkDictionary = new Dictionary<int, BEKmk>();
                foreach (var kmk in kmkList)
                {
                    if (RelationalKmkTool.CanSetConnectionKmk(productType, kmk))
                    {
                        srcKmkDictionary.Add(kmk.Id, kmk);
                    }
                    if (RelationalKmkTool.CanSetReferenceConnectionKmk(productType, kmk))
                    {
                        targetKmkDictionary.Add(kmk.Id, kmk);
                    }
                }

                List<BEHojo> srcHojoList = new List<BEHojo>();
                Dictionary<int, BEHojo> targetHojoDictionary = new Dictionary<int, BEHojo>();
                // Each sub-account takes its account's role. Sub-accounts under a source account
                // are sources, and those under a target account are targets keyed by their own Id.
                foreach (var hojo in hojoList)
                {
                    if (srcKmkDictionary.ContainsKey(hojo.KmkId))
                        srcHojoList.Add(hojo);
                    if (targetKmkDictionary.ContainsKey(hojo.KmkId))
                        targetHojoDictionary.Add(hojo.Id, hojo);
                }

                // Source sub-accounts are grouped by parent account so each source account can
                // visit its own sub-accounts in the loop below.
                var hojoLookup = srcHojoList.ToLookup(hojo => hojo.KmkId);

                ILookup<PTuple<int, int>, BEFinancialStatementsAxis> axisLookup;
                // Rows of target accounts are keyed by (KmkId, HojoId), with HojoId 0 for the
                // account's own row. Under ignoreINV, INV rows are left out so the INV pass can
                // handle them separately.
                if (ignoreINV)
                {
                    axisLookup = result.Where(axis => axis.NpcPaperType != NpcPaperType.INV && targetKmkDictionary.ContainsKey(axis.KmkId))
                                                    .ToLookup(axis => PTuple.Create(axis.KmkId, axis.HojoId));
                }
                else
                {
                    axisLookup = result.Where(axis => targetKmkDictionary.ContainsKey(axis.KmkId))
                                                    .ToLookup(axis => PTuple.Create(axis.KmkId, axis.HojoId));
                }
                // ToDictionary throws on duplicate Ids in either list.
                var kmkDictionary = kmkList.ToDictionary(kmk => kmk.Id);
                var hojoDictionary = hojoList.ToDictionary(hojo => hojo.Id);

                // For each source, the sub-account connection is tried first. If ConnectionHojoId
                // is zero or names no target sub-account, the account connection is tried instead,
                // and a source matching neither is passed over. The account and each of its
                // sub-accounts are matched separately, so a sub-account can link to a different
                // target than its account.
                foreach (var srcKmk in srcKmkDictionary.Values.ToList())
                {
                    // 科目IDSetからKmkを取得
                    BEHojo targetHojo;
                    BEKmk targetKmk;
                    if (srcKmk.ConnectionHojoId != 0 && targetHojoDictionary.TryGetValue(srcKmk.ConnectionHojoId, out targetHojo))
                    {
                        SetChild(null, targetHojo, srcKmk, null, axisLookup, kmkDictionary, hojoDictionary);
                    }
                    else if (srcKmk.ConnectionKmkId != 0 && targetKmkDictionary.TryGetValue(srcKmk.ConnectionKmkId, out targetKmk))
                    {
                        SetChild(targetKmk, null, srcKmk, null, axisLookup, kmkDictionary, hojoDictionary);
                    }

                    foreach (var srcHojo in hojoLookup[srcKmk.Id].ToList())
                    {
                        // 補助IdSetからHojoを取得
                        if (srcHojo.ConnectionHojoId != 0 && targetHojoDictionary.TryGetValue(srcHojo.ConnectionHojoId, out targetHojo))
                        {
                            SetChild(null, targetHojo, null, srcHojo, axisLookup, kmkDictionary, hojoDictionary);
                        }
                        else if (srcHojo.ConnectionKmkId != 0 && targetKmkDictionary.TryGetValue(srcHojo.ConnectionKmkId, out targetKmk))
                        {
                            SetChild(targetKmk, null, null, srcHojo, axisLookup, kmkDictionary, hojoDictionary);
                        }
                    }
                }
            }

            /// <summary>
            /// INV-only counterpart of the deduction pass, always using Syafuku23 rules. It links
            /// sources to targets among INV rows, using SetChild's bool result to tell which were
            /// linked. It then removes the INV rows of linked accumulated accounts and prunes
            /// accumulated group rows left with no kept child.
            /// </summary>
            private static void DoValuationOutDeductionINV(List<BEFinancialStatementsAxis> result, List<BEKmk> kmkList, List<BEHojo> hojoList)
            {

                Dictionary<int, BEKmk> srcKmkDictionary = new Dictionary<int, BEKmk>();
                Dictionary<int, BEKmk> targetKmkDictionary = new Dictionary<int, BEKmk>();
                foreach (var kmk in kmkList)
                {
                    if (RelationalKmkTool.CanSetConnectionKmk(NpcProductType.Syafuku23, kmk))
                    {
                        srcKmkDictionary.Add(kmk.Id, kmk);
                    }
                    if (RelationalKmkTool.CanSetReferenceConnectionKmk(NpcProductType.Syafuku23, kmk))
                    {
                        targetKmkDictionary.Add(kmk.Id, kmk);
                    }
                }

                // Sources are split by KmkGroupLevel. Plain accounts (None) are linked in the
                // first loop, while Level2 and Level1 group accounts are only examined during
                // pruning.
                var srcKmkLookup = srcKmkDictionary.Values.ToLookup(kmk => kmk.KmkGroupLevel);
                List<BEHojo> srcHojoList = new List<BEHojo>();
                Dictionary<int, BEHojo> targetHojoDictionary = new Dictionary<int, BEHojo>();
                foreach (var hojo in hojoList)
                {
                    if (srcKmkDictionary.ContainsKey(hojo.KmkId))
                        srcHojoList.Add(hojo);
                    if (targetKmkDictionary.ContainsKey(hojo.KmkId))
                        targetHojoDictionary.Add(hojo.Id, hojo);
                }

                var hojoLookup = srcHojoList.ToLookup(hojo => hojo.KmkId);

                // Only INV rows of target accounts are indexed, the mirror image of the filter the
                // general passes use under ignoreINV.
                ILookup<PTuple<int, int>, BEFinancialStatementsAxis> axisLookup
                        = result.Where(axis => axis.NpcPaperType == NpcPaperType.INV && targetKmkDictionary.ContainsKey(axis.KmkId))
                                                .ToLookup(axis => PTuple.Create(axis.KmkId, axis.HojoId));
                var kmkDictionary = kmkList.ToDictionary(kmk => kmk.Id);
                var hojoDictionary = hojoList.ToDictionary(hojo => hojo.Id);

                // removeKmkHojoIdHashSet collects (KmkId, HojoId) keys of rows to drop, with
                // HojoId 0 meaning the account row. registerKmkHashSet collects the ids of groups
                // that still keep a child in the layout.
                var removeKmkHojoIdHashSet = new HashSet<PTuple<int, int>>();  // KmkId, HojoId
                var registerKmkHashSet = new HashSet<int>();
                foreach (BEKmk srcKmk in srcKmkLookup[KmkGroupLevel.None])
                {
                    BEHojo targetHojo;
                    BEKmk targetKmk;

                    // 科目の場合、科目資産累計額のみ、レイアウトから除外したい。
                    var acc = IsSyafukuRuikeigaku(srcKmk);
                    var isAdd = false;

                    if (srcKmk.ConnectionHojoId != 0 && targetHojoDictionary.TryGetValue(srcKmk.ConnectionHojoId, out targetHojo))
                    {
                        isAdd = SetChild(null, targetHojo, srcKmk, null, axisLookup, kmkDictionary, hojoDictionary);
                    }
                    else if (srcKmk.ConnectionKmkId != 0 && targetKmkDictionary.TryGetValue(srcKmk.ConnectionKmkId, out targetKmk))
                    {
                        isAdd = SetChild(targetKmk, null, srcKmk, null, axisLookup, kmkDictionary, hojoDictionary);
                    }

                    // 補助科目が存在しない場合
                    if (!hojoLookup.Contains(srcKmk.Id))
                    {
                        // 加算があり累計額ならレイアウトから削除
                        if (acc && isAdd)
                        {
                            // An account without sub-accounts is dropped only if it is accumulated
                            // and was linked. Otherwise its group id is registered, which protects
                            // the group during pruning.
                            removeKmkHojoIdHashSet.Add(PTuple.Create(srcKmk.Id, 0));
                        }
                        else
                        {
                            registerKmkHashSet.Add(srcKmk.KmkGroupId);
                        }
                    }
                    else
                    {
                        // temp stays true only while every sub-account has been linked, so here
                        // the account row's fate rests on its sub-accounts' results alone.
                        var temp = true;
                        foreach (BEHojo srcHojo in hojoLookup[srcKmk.Id])
                        {
                            // 補助IdSetからHojoを取得
                            var tempIsAdd = false;
                            if (srcHojo.ConnectionHojoId != 0 && targetHojoDictionary.TryGetValue(srcHojo.ConnectionHojoId, out targetHojo))
                            {
                                tempIsAdd = SetChild(null, targetHojo, null, srcHojo, axisLookup, kmkDictionary, hojoDictionary);
                            }
                            else if (srcHojo.ConnectionKmkId != 0 && targetKmkDictionary.TryGetValue(srcHojo.ConnectionKmkId, out targetKmk))
                            {
                                tempIsAdd = SetChild(targetKmk, null, null, srcHojo, axisLookup, kmkDictionary, hojoDictionary);
                            }

                            // Each linked sub-account of an accumulated account is removed on its
                            // own, even when its siblings stay.
                            if (tempIsAdd && acc)
                                removeKmkHojoIdHashSet.Add(PTuple.Create(srcHojo.KmkId, srcHojo.Id));

                            temp = (temp && tempIsAdd);
                        }

                        // 補助がすべて累計額を持った影響を受けたら科目も対象外に
                        if (acc && temp)
                        {
                            // Example: an accumulated account with sub-accounts A and B. If both
                            // link, A, B and the account row are removed. If only A links, A is
                            // removed, the account row stays, and the account's group id is
                            // registered.
                            removeKmkHojoIdHashSet.Add(PTuple.Create(srcKmk.Id, 0));
                        }
                        else
                        {
                            registerKmkHashSet.Add(srcKmk.KmkGroupId);
                        }
                    }
                }

                // When nothing is marked for removal, pruning is skipped too, so group rows are
                // removed only alongside some account or sub-account row.
                if (!removeKmkHojoIdHashSet.Any()) //対象がなければ実施しない
                    return;

                // Group id 0 comes from accounts without a group, and removing it keeps it from
                // counting as a registered group.
                registerKmkHashSet.Remove(0);

                // Level2 runs before Level1 so that a Level2 accumulated group that keeps a child
                // can register its own parent, which then protects the Level1 group. A Level2
                // accumulated group with no registered child is marked for removal.
                foreach (BEKmk srcKmk in srcKmkLookup[KmkGroupLevel.Level2]) //Level2の科目グループを調査し大区分対象なら小区分をレイアウトに記載するために対象キーを調査
                {
                    //科目の場合、科目資産累計額を保持
                    if (IsSyafukuRuikeigaku(srcKmk))
                    {
                        if (registerKmkHashSet.Contains(srcKmk.Id))
                        {
                            registerKmkHashSet.Add(srcKmk.KmkGroupId);
                            continue;
                        }

                        removeKmkHojoIdHashSet.Add(PTuple.Create(srcKmk.Id, 0));
                    }
                }
                // A Level1 accumulated group stays only if a kept account or Level2 group
                // registered it. Example: G1 holds G2, which holds K1 and K2, all accumulated. If
                // K1 is removed and K2 kept, K2 registers G2, G2 registers G1, and both groups
                // stay. If both are removed, G2 and then G1 are removed.
                foreach (BEKmk srcKmk in srcKmkLookup[KmkGroupLevel.Level1]) //Level1の科目グループを調査し大区分対象なら小区分は含めず大区分をレイアウトに記載するために対象キーを調査
                {
                    //科目の場合、科目資産累計額を保持
                    if (IsSyafukuRuikeigaku(srcKmk) && !registerKmkHashSet.Contains(srcKmk.Id))
                    {
                        removeKmkHojoIdHashSet.Add(PTuple.Create(srcKmk.Id, 0));
                    }
                }

                // Only INV account rows are removed. A key matches in every layout, while rows of
                // other paper types with the same ids stay.
                result.RemoveAll(axis => axis.NpcPaperType == NpcPaperType.INV
                                         && IsKmkItem(axis.DisplayItemType) && removeKmkHojoIdHashSet.Contains(PTuple.Create(axis.KmkId, axis.HojoId))
                                       );
            }

            /// <summary>
            /// 評価勘定を別名表示
            /// </summary>
            private static void DoValuationOutAdd(List<BEFinancialStatementsAxis> result, List<BEKmk> kmkList, List<BEHojo> hojoList
                        , bool ignoreINV
                        , NpcProductType productType, DatabaseCollationType collation)
            {
                // 下のコレクションの元データをコード順へソート（ifrs法人会計システム 1.0.0 対応　減損損失累計額を加算できる元となるコードを規定するため）
                // 元々、科目と補助、科目はコード順をしていることをコードで仕様確認しました（1.0.0 当時)
                // だが、仕様書で確認しての対応ではないため、将来での改修の際には注意が必要です。
                kmkList.Sort((x, y) => { return StringTool.Compare(x.Code, y.Code, collation); });
                // Both sorts reorder the caller's lists in place, so DoAddUpNotes and the INV pass
                // that run later also see them in code order.
                hojoList.Sort((x, y) => { return StringTool.Compare(x.Code, y.Code, collation); });

                // 関連科目が設定されているもの
                var targetKmkDictionary = kmkList.Where(kmk => RelationalKmkTool.CanSetConnectionKmk(productType, kmk))
                                                 .ToDictionary(kmk => kmk.Id);
                // Accounts passing CanSetConnectionKmk, the source test of the deduction pass, are
                // the candidates here, and hojoLookup gathers their sub-accounts by account Id.
                var hojoLookup = hojoList.FindAll(hojo => targetKmkDictionary.ContainsKey(hojo.KmkId))
                                         .ToLookup(hojo => hojo.KmkId);

                // Same (KmkId, HojoId) index and INV filter as in the deduction pass, over rows of
                // these candidate accounts.
                ILookup<PTuple<int, int>, BEFinancialStatementsAxis> axisLookup;
                if(ignoreINV)
                {
                    axisLookup = result.Where(axis => axis.NpcPaperType != NpcPaperType.INV && targetKmkDictionary.ContainsKey(axis.KmkId))
                                                    .ToLookup(axis => PTuple.Create(axis.KmkId, axis.HojoId));
                }
                else
                {
                    axisLookup = result.Where(axis => targetKmkDictionary.ContainsKey(axis.KmkId))
                                                    .ToLookup(axis => PTuple.Create(axis.KmkId, axis.HojoId));
                }
                var kmkDictionary = kmkList.ToDictionary(kmk => kmk.Id);
                var hojoDictionary = hojoList.ToDictionary(hojo => hojo.Id);

                // Only accounts in one of five impairment-loss accumulated groups (減損損失累計額) are
                // processed. Each is mapped through its Pattern to the matching depreciation
                // accumulated group (減価償却累計額), and any other account is skipped.
                foreach (var targetKmk in targetKmkDictionary.Values)
                {
                    // 効20判定と社23判定を行い、累計額をリストに追加する
                    long groupType;
                    if (targetKmk.IsGroupType(NpcKmkAttributeGroupType.Koeki20_貸借対照表_資産_固定資産_基本財産_減損損失累計額))
                    {
                        groupType = KmkAttributeGroupTool.GetGroupType(targetKmk.Pattern, NpcKmkAttributeGroupType.Koeki20_貸借対照表_資産_固定資産_基本財産_減価償却累計額);
                    }
                    else if (targetKmk.IsGroupType(NpcKmkAttributeGroupType.Koeki20_貸借対照表_資産_固定資産_特定資産_減損損失累計額))
                    {
                        groupType = KmkAttributeGroupTool.GetGroupType(targetKmk.Pattern, NpcKmkAttributeGroupType.Koeki20_貸借対照表_資産_固定資産_特定資産_減価償却累計額);
                    }
                    else if (targetKmk.IsGroupType(NpcKmkAttributeGroupType.Koeki20_貸借対照表_資産_固定資産_その他固定資産_減損損失累計額))
                    {
                        groupType = KmkAttributeGroupTool.GetGroupType(targetKmk.Pattern, NpcKmkAttributeGroupType.Koeki20_貸借対照表_資産_固定資産_その他固定資産_減価償却累計額);
                    }
                    else if (targetKmk.IsGroupType(NpcKmkAttributeGroupType.Syafuku23_貸借対照表_資産_固定資産_基本財産_減損損失累計額))
                    {
                        groupType = KmkAttributeGroupTool.GetGroupType(targetKmk.Pattern, NpcKmkAttributeGroupType.Syafuku23_貸借対照表_資産_固定資産_基本財産_減価償却累計額);
                    }
                    else if (targetKmk.IsGroupType(NpcKmkAttributeGroupType.Syafuku23_貸借対照表_資産_固定資産_その他固定資産_その他固定資産１_減損損失累計額))
                    {
                        groupType = KmkAttributeGroupTool.GetGroupType(targetKmk.Pattern, NpcKmkAttributeGroupType.Syafuku23_貸借対照表_資産_固定資産_その他固定資産_その他固定資産１_減価償却累計額);
                    }
                    else
                    {
                        continue;
                    }
                    // The account is linked first, then each of its sub-accounts, all searched
                    // against the same depreciation group.
                    DoValuationOutAddCore(axisLookup, groupType, targetKmk, targetKmkDictionary, hojoLookup, kmkDictionary, hojoDictionary);

                    // 補助に対しても同じような処理を行う。
                    foreach (var targetHojo in hojoLookup[targetKmk.Id])
                    {
                        DoValuationOutAddCore(axisLookup, groupType, targetHojo, targetKmkDictionary, hojoLookup, kmkDictionary, hojoDictionary);
                    }
                }
            }

            /// <summary>
            /// 特定の科目に対して、リストに入っている累計額があるかを確認し、リストに入っていない場合は追加する。
            /// </summary>
            /// <param name="axisLookup">決算書軸LookUp</param>
            /// <param name="groupType">科目属性グループ</param>
            /// <param name="childKmk">科目</param>
            /// <param name="targetKmkDict">累計額の入っている科目・補助科目Dictionary</param>
            /// <param name="targetHojoLookup">累計額の入っている補助科目Lookup</param>
            /// <param name="kmkDictionary">全科目Dictionary</param>
            /// <param name="hojoDictionary">全補助科目Dictionary</param>
            private static void DoValuationOutAddCore(ILookup<PTuple<int, int>, BEFinancialStatementsAxis> axisLookup, long groupType,
                BEKmk childKmk, Dictionary<int, BEKmk> targetKmkDict, ILookup<int, BEHojo> targetHojoLookup,
                Dictionary<int, BEKmk> kmkDictionary, Dictionary<int, BEHojo> hojoDictionary)
            {
                // A child without any connection setting cannot match a partner, so nothing is
                // linked.
                if (childKmk.ConnectionKmkId == 0 && childKmk.ConnectionHojoId == 0)
                    return;
                BEKmk tKmk = null;
                BEHojo tHojo = null;
                // Scans the candidates in the depreciation group for one whose ConnectionKmkId and
                // ConnectionHojoId both equal the child's. An account's own setting is checked
                // before its sub-accounts, and the scan stops at the first hit, so at most one of
                // tKmk and tHojo is set.
                foreach (var targetKmk in targetKmkDict.Values)
                {
                    //前処理でセットした、別名表示したい科目と同じ科目属性グループか
                    if (targetKmk.IsGroupType(groupType))
                    {
                        //同じ科目連結設定を持っている
                        if (targetKmk.ConnectionKmkId == childKmk.ConnectionKmkId && targetKmk.ConnectionHojoId == childKmk.ConnectionHojoId)
                        {
                            tKmk = targetKmk;
                            break;
                        }
                        foreach (var targetHojo in targetHojoLookup[targetKmk.Id]) //調査する科目にある補助科目
                        {
                            if (targetHojo.ConnectionKmkId == childKmk.ConnectionKmkId && targetHojo.ConnectionHojoId == childKmk.ConnectionHojoId)
                            {
                                tHojo = targetHojo;
                                break;
                            }
                        }
                        if (tHojo != null)
                            break;
                    }
                }

                // Example: impairment account K9 has connection (K1, 0), and depreciation account
                // K5 carries the same (K1, 0), giving SetChild(K5, null, K9, null, ...).
                if (tHojo != null)
                {
                    SetChild(null, tHojo, childKmk, null, axisLookup, kmkDictionary, hojoDictionary);
                }
                else if (tKmk != null)
                {
                    SetChild(tKmk, null, childKmk, null, axisLookup, kmkDictionary, hojoDictionary);
                }
            }

            /// <summary>
            /// Sub-account counterpart of the account overload. It uses the same search for the
            /// first depreciation-group account or sub-account with the child's connection pair,
            /// and passes the child as SetChild's sub-account argument.
            /// </summary>
            private static void DoValuationOutAddCore(ILookup<PTuple<int, int>, BEFinancialStatementsAxis> axisLookup, long groupType,
                BEHojo childHojo, Dictionary<int, BEKmk> targetKmkDictionary, ILookup<int, BEHojo> targetHojoLookup,
                Dictionary<int, BEKmk> kmkDictionary, Dictionary<int, BEHojo> hojoDictionary)
            {

                // A sub-account without any connection setting is skipped.
                if (childHojo.ConnectionKmkId == 0 && childHojo.ConnectionHojoId == 0)
                    return;
                BEKmk targetKmk = null;
                BEHojo targetHojo = null;
                foreach (var targetItem in targetKmkDictionary.Values)
                {
                    //前処理でセットした、別名表示したい科目と同じ科目属性グループか
                    if (targetItem.IsGroupType(groupType))
                    {
                        //同じ科目連結設定を持っている
                        if (targetItem.ConnectionKmkId == childHojo.ConnectionKmkId && targetItem.ConnectionHojoId == childHojo.ConnectionHojoId)
                        {
                            targetKmk = targetItem;
                            break;
                        }
                        foreach (var hojo in targetHojoLookup[targetItem.Id]) //調査する科目にある補助科目
                        {
                            if (hojo.ConnectionKmkId == childHojo.ConnectionKmkId && hojo.ConnectionHojoId == childHojo.ConnectionHojoId)
                            {
                                targetHojo = hojo;
                                break;
                            }
                        }
                        if (targetHojo != null)
                            break;
                    }
                }

                // A sub-account partner becomes the target when one was found; otherwise the
                // account partner is used, and with neither, nothing is linked.
                if (targetHojo != null)
                {
                    SetChild(null, targetHojo, null, childHojo, axisLookup, kmkDictionary, hojoDictionary);
                }
                else if (targetKmk != null)
                {
                    SetChild(targetKmk, null, null, childHojo, axisLookup, kmkDictionary, hojoDictionary);
                }
            }
        }
    }
}
