/*
 * Builds and edits the row list of a financial statement, where each row is a
 * BEFinancialStatementsAxis. DoAddUpNotes folds the rows of selected level-1 accounts into one
 * target account. To do that, SetChild attaches a child item to the target's rows and to the rows
 * of every ancestor that GetParentKmkHojoIdList finds, and then the source rows are removed.
 * MergeInventoryEdit and MergeFootNotes each return a new list that places extra inventory, remark
 * or footnote rows right after the rows they belong to; SplitFootNotesText first cuts the text
 * into printable lines. New rows are created only in the CreateAxis methods, and the merge methods
 * change row objects that stay shared with their input list.
 */
namespace TORMETO.Acc.BusinessEntity
{
    using TORMETO.BaseFramework;
    using System;
    using System.Collections.Generic;
    using System.Linq;

    public static partial class FinancialStatementsTool
    {
        private partial class FinancialStatementsAxis
        {
            /// <summary>
            /// 合算対象の科目を合算先の科目に合算し、合算対象の科目を明細から削除する
            /// </summary>
            private static void DoAddUpNotes(List<BEFinancialStatementsAxis> result, List<BEKmk> kmkList, List<BEHojo> hojoList, NpcProductType productType, DatabaseCollationType collation)
            {
                // 科目コード順で合算処理を行う為に科目をソートしておく。
                kmkList.Sort((x, y) => StringTool.Compare(x.Code, y.Code, collation));

                // 科目属性リンク番号
                HashSet<int> sourceLinkNumber = new HashSet<int>();

                // Set in each product branch below and read only after the switch; null if the
                // list has no level-1 account with the expected link number.
                BEKmk targetKmk;

                // Koeki20 and Koeki62 use the same source link numbers and target. Any other
                // product throws before the list or any row has been changed.
                switch (productType)
                {
                    case NpcProductType.Koeki20:
                        // 流動資産に 流動資産 ※公益20版
                        sourceLinkNumber.Add(133800); //  現金預金 ※公益20版
                        sourceLinkNumber.Add(133900); //  預け金 ※公益20版
                        targetKmk = kmkList.Find(kmk => kmk.KmkGroupLevel == KmkGroupLevel.Level1 && kmk.KmkAttributeLinkNumber == 115100); // 流動資産合計
                        break;
                    case NpcProductType.Koeki62:
                        // 流動資産に 流動資産 ※公益62版
                        sourceLinkNumber.Add(133800); //  現金預金 ※公益62版
                        sourceLinkNumber.Add(133900); //  預け金 ※公益62版
                        targetKmk = kmkList.Find(kmk => kmk.KmkGroupLevel == KmkGroupLevel.Level1 && kmk.KmkAttributeLinkNumber == 115100); // 流動資産合計
                        break;
                    case NpcProductType.Syafuku23:
                        // 基礎情報 表7、9番に現金預金
                        sourceLinkNumber.Add(132800); // 現金預金
                        sourceLinkNumber.Add(132900); // 預け金
                        targetKmk = kmkList.Find(kmk => kmk.KmkGroupLevel == KmkGroupLevel.Level1 && kmk.KmkAttributeLinkNumber == 118250); // 基礎情報 表7番

                        break;
                    default:
                        throw new TormetoException("想定していない製品種別が指定されました。");
                }

                // Without a target account the summing step is skipped, but the removal after this
                // block still drops the source rows, so their amounts are lost rather than moved.
                if (null != targetKmk)
                {
                    // 科目、補助はIDとの関連付けを行う
                    var axisLookup =
                        result
                            .Where(axis =>
                                FinancialStatementsTool.IsKmkItem(axis.DisplayItemType) &&
                                (DataType.KmkLine == axis.KmkDataType || DataType.KmkGroupLine == axis.KmkDataType))
                            .ToLookup(axis => PTuple.Create(axis.KmkId, axis.HojoId));
                    // ToDictionary throws if two accounts share an Id, and the same holds for補助
                    // Ids on the next line; both dictionaries let the parent walk in SetChild
                    // resolve ids to entities.
                    var kmkDict = kmkList.ToDictionary(kmk => kmk.Id);
                    var hojoDict = hojoList.ToDictionary(hojo => hojo.Id);

                    // Iterates the list sorted above, so child items are appended to the target
                    // rows in account-code order.
                    kmkList.ForEach(kmk =>
                    {
                        // Only level-1 accounts can be sources, which matches the level-1 filter
                        // used to find the target.
                        if (KmkGroupLevel.Level1 != kmk.KmkGroupLevel)
                        {
                            return;
                        }

                        // For example, under Syafuku23 a level-1 account whose link number is in
                        // the set becomes a child of the target, with no補助 on either side.
                        if (sourceLinkNumber.Contains(kmk.KmkAttributeLinkNumber))
                        {
                            // 合算対象科目の大グループの合算を実行する
                            SetChild(targetKmk, null, kmk, null, axisLookup, kmkDict, hojoDict);
                        }
                        return;
                    });
                }

                // 科目属性が設定されている科目を削除
                result.RemoveAll(target => FinancialStatementsTool.IsKmkItem(target.DisplayItemType) ? null != target.Kmk && sourceLinkNumber.Contains(target.Kmk.KmkAttributeLinkNumber) : false);

                return;
            }

            /// <summary>
            /// 基礎情報の明細に対して子科目が設定可能かを行い、設定可能なら設定を行う
            /// </summary>
            /// <param name="targetKmk">BFの科目明細で対象となる親科目</param>
            /// <param name="targetHojo">BFの科目明細で対象となる親補助</param>
            /// <param name="childKmk">GFの科目明細で対象となる子科目</param>
            /// <param name="childHojo">GFの科目明細で対象となる子補助</param>
            /// <returns>追加したらTrue。どこにも追加できなかったらFalse。</returns>
            private static bool SetChild(BEKmk targetKmk, BEHojo targetHojo, BEKmk childKmk, BEHojo childHojo, ILookup<PTuple<int, int>, BEFinancialStatementsAxis> axisLookup, Dictionary<int, BEKmk> kmkDictionary, Dictionary<int, BEHojo> hojoDictionary)
            {
                BEChildItem neweItem;
                int kmkId;  // 科目世代ID
                int hojoId; // 補助世代ID

                // 親科目IDと親補助IDを決定する。
                if (null != targetHojo)
                {
                    // When a parent補助 is given, its own KmkId is used as the parent account, so
                    // targetKmk plays no part in the key.
                    kmkId = targetHojo.KmkId;
                    hojoId = targetHojo.Id;
                }
                else if (null != targetKmk)
                {
                    kmkId = targetKmk.Id;
                    // A hojoId of 0 marks an account-level key; the lookup built in DoAddUpNotes
                    // and GetParentKmkHojoIdList use the same convention.
                    hojoId = 0;
                }
                else
                {
                    // No parent at all: nothing is created and the caller sees false.
                    return false;
                }

                // 子科目情報を決定する。
                if (null != childHojo)
                {
                    // A child補助 takes precedence over a child account, as on the parent side.
                    neweItem = new BEChildItem(childHojo, kmkId, hojoId);
                }
                else if (null != childKmk)
                {
                    neweItem = new BEChildItem(childKmk, kmkId, hojoId);
                }
                else
                {
                    // No child given: returns false before any row is touched.
                    return false;
                }

                // 親科目IDと親補助IDを起点に、親科目IDと親補助IDのリストを取得する
                var targetKmkHojoIdList = new List<PTuple<int, int>>() { PTuple.Create(kmkId, hojoId) };
                // The chain starts with the direct parent, followed by its ancestors nearest
                // first, so the child is counted in every subtotal row above it.
                targetKmkHojoIdList.AddRange(GetParentKmkHojoIdList(kmkId, hojoId, kmkDictionary, hojoDictionary));

                // Set from inside the lambda below; true as soon as any row in the chain receives
                // the child.
                bool addUpResult = false;
                // 親科目IDと親補助IDのリストの数だけループ
                targetKmkHojoIdList.ForEach(targetKmkHojoId =>
                {
                    // 科目IDか補助IDと一致する見出し行、計算行、科目行、科目グループ行を取得
                    // 上記行を見つけた場合のみ処理を行う
                    var targetAxisList = axisLookup[targetKmkHojoId];
                    // ILookup yields an empty sequence for a key it does not hold, so ancestors
                    // that have no row in the statement are silently skipped.
                    if (targetAxisList.Any())
                    {
                        // 親科目または親補助の子科目リストに追加し、合算有りに変更
                        foreach (var axis in targetAxisList)
                        {
                            // The same BEChildItem instance is appended to every matched row, so
                            // changing it later would show up under all of those parents.
                            axis.ChildItemList.Add(neweItem);
                            // Switches the row to add in its children when it is calculated,
                            // instead of using only its own figure.
                            axis.CalcWay = CalcWay.WithChildKmk;

                            addUpResult = true;
                        }
                    }
                    return;
                });

                // False also when parent and child were valid but no row in the chain exists.
                return addUpResult;
            }

            /// <summary>
            /// 科目IDと補助IDから親の科目世代IDと補助世代IDを返す
            /// </summary>
            /// <typeparam name="T">BEHojoSimple</typeparam>
            /// <param name="kmkId">科目世代ID</param>
            /// <param name="hojoId">補助世代ID</param>
            /// <returns>科目世代IDと補助世代IDのリスト</returns>
            private static List<PTuple<int, int>> GetParentKmkHojoIdList<T>(int kmkId, int hojoId, Dictionary<int, BEKmk> kmkDictionary, Dictionary<int, T> hojoDictionary) where T : BEHojoSimple
            {
                // Holds the single direct parent of the given key; the rest of the chain comes
                // from recursion.
                PTuple<int, int> newKmkHojpId = null;

                // A nonzero hojoId means the key refers to a補助, so its parent is found through
                // the補助 rather than the account.
                if (0 != hojoId)
                {
                    // 補助世代を辞書から取得、取得出来なかった場合は空のリストを返す
                    T hojo;
                    // An unknown補助 ends the chain here, so the caller receives only the ancestors
                    // found so far.
                    if (!hojoDictionary.TryGetValue(hojoId, out hojo))
                    {
                        return new List<PTuple<int, int>>();
                    }

                    // 補助の補助区分ごとの処理
                    switch (hojo.HojoType)
                    {
                        // Hojo and Cyu both go straight to their account, with hojo id 0.
                        case HojoType.Hojo:
                        case HojoType.Cyu:
                            // 大補助、中補助の場合は親科目IDを設定
                            newKmkHojpId = PTuple.Create(hojo.KmkId, 0);
                            break;
                        // A Sho steps up to its Cyu within the same account; the next call then
                        // maps that Cyu to the account.
                        case HojoType.Sho:
                            // 小補助の場合は親科目ID、親中補助IDを設定
                            newKmkHojpId = PTuple.Create(hojo.KmkId, hojo.CyuId);
                            break;
                        default:
                            // Any other補助 type aborts the whole chain walk with an exception.
                            throw new TormetoException("補助中小科目に想定していない補助区分が設定されています。");
                    }
                }
                else
                {
                    // 科目世代を辞書から取得、取得出来なかったか科目の親科目IDが存在しない場合は空のリストを返す
                    BEKmk targetKmk;
                    // Stops at an unknown account or at an account with KmkGroupId 0, which is the
                    // top of the account tree.
                    if (!kmkDictionary.TryGetValue(kmkId, out targetKmk) || 0 == targetKmk.KmkGroupId)
                    {
                        return new List<PTuple<int, int>>();
                    }

                    // 科目親科目IDを設定
                    newKmkHojpId = PTuple.Create(targetKmk.KmkGroupId, 0);
                }

                // 科目IDと補助が設定できなかった場合は空のリストを返す
                if (null == newKmkHojpId)
                {
                    return new List<PTuple<int, int>>();
                }

                // 先にnewIdを入れた上で、引数用の補助世代ID、科目世代IDのリストを再起的に呼び出し結果リストに追加
                var result = new List<PTuple<int, int>>() { newKmkHojpId };
                // Example: a Sho 30 under account 5 and Cyu 20 gives (5,20), then (5,0), then
                // (2,0) if account 5 has group 2, and it stops when account 2 has group 0; the
                // result is [(5,20),(5,0),(2,0)].
                result.AddRange(GetParentKmkHojoIdList(newKmkHojpId.Item1, newKmkHojpId.Item2, kmkDictionary, hojoDictionary));

                return result;
            }

            /// <summary>
            /// インベントリ明細を追加する
            /// </summary>
            /// <param name="axisList">インベントリ明細を追加する対象のリスト</param>
            /// <param name="inventoryEditEnumerable">追加するインベントリ編集データ</param>
            /// <param name="layoutEnumerable">基礎情報のレイアウト設定</param>
            /// <param name="productType">製品種別</param>
            private static List<BEFinancialStatementsAxis> MergeInventoryEdit(List<BEFinancialStatementsAxis> axisList, IEnumerable<BEInventoryEdit> inventoryEditEnumerable, IEnumerable<BEFinancialStatementsLayout> layoutEnumerable, NpcProductType productType)
            {
                // With no edit data the input list is returned as is, and no rows are generated
                // even for products that would add some.
                if (null == inventoryEditEnumerable)
                {
                    return axisList;
                }
                // Copied so that the generated edits below can be appended without changing the
                // caller's sequence, while the generators still see the edits collected so far.
                List<BEInventoryEdit> wrokInventoryEditList = new List<BEInventoryEdit>(inventoryEditEnumerable);
                // Only Koeki20 and Syafuku23 add generated edits; Koeki62 and other products use
                // the given edits alone.
                switch (productType)
                {
                    case NpcProductType.Koeki20:
                        wrokInventoryEditList.AddRange(AxisToolKoeki20.CreateInventoryEditList(axisList, wrokInventoryEditList));
                        break;
                    case NpcProductType.Syafuku23:
                        wrokInventoryEditList.AddRange(AxisToolSyafuku.CreateInventoryEditList(axisList, wrokInventoryEditList, layoutEnumerable));
                        break;
                }
                // Nothing to insert, so the original list object is returned rather than a copy.
                if (0 == wrokInventoryEditList.Count)
                {
                    return axisList;
                }
                // Keyed by edit type and insert position; ToDictionary throws if two edits share
                // all three values.
                var inventoryEditDictionary = wrokInventoryEditList.ToDictionary(edit => PTuple.Create(edit.Type, edit.InsertPositionKmkId, edit.InsertPositionHojoId));
                List<BEFinancialStatementsAxis> mergedList = new List<BEFinancialStatementsAxis>();
                // The result keeps the input order, and inventory rows follow directly after the
                // row they belong to.
                axisList.ForEach(axis =>
                {
                    // Every input row is kept, including rows of other papers and rows without a
                    // matching edit.
                    mergedList.Add(axis);
                    // Only rows on the INV paper can receive inventory rows.
                    if (NpcPaperType.INV != axis.NpcPaperType)
                    {
                        return;
                    }
                    BEInventoryEdit inventoryEdit;
                    switch (axis.DisplayItemType)
                    {
                        case FsDisplayItemType.Kmk:
                        case FsDisplayItemType.DepositKmk:
                        case FsDisplayItemType.TopKmk:
                            int kmkId = 0;
                            int hojoId = 0;
                            // The key uses either the補助 id or the account id and leaves the other
                            // at 0, the same rule CreateAxisFromInventoryEditData uses when it
                            // sets insert positions. For example, a row with KmkId 5 and HojoId 9
                            // looks up (Kmk, 0, 9).
                            if (0 != axis.HojoId)
                            {
                                hojoId = axis.HojoId;
                            }
                            else
                            {
                                kmkId = axis.KmkId;
                            }
                            // A failed TryGetValue leaves inventoryEdit null, which is handled
                            // below.
                            inventoryEditDictionary.TryGetValue(PTuple.Create(InventoryEditType.Kmk, kmkId, hojoId), out inventoryEdit);
                            break;
                        case FsDisplayItemType.CashCalculation:
                            // Cash-calculation and deposit-top rows are single rows per list, so
                            // their keys always use 0 for both ids.
                            inventoryEditDictionary.TryGetValue(PTuple.Create(InventoryEditType.CashCalculation, 0, 0), out inventoryEdit);
                            break;
                        case FsDisplayItemType.DepositTopKmk:
                            inventoryEditDictionary.TryGetValue(PTuple.Create(InventoryEditType.DepositTopKmk, 0, 0), out inventoryEdit);
                            break;
                        default:
                            // Returns from the lambda only, so the row stays in the list and the
                            // loop goes on with the next row.
                            return;
                    }
                    // No edit stored for this row, so the row is left as it is.
                    if (null == inventoryEdit)
                    {
                        return;
                    }
                    // Only Syafuku23 copies these two settings onto the parent row, and it does so
                    // before the empty-data check, so they apply even when no lines follow.
                    if (NpcProductType.Syafuku23 == productType)
                    {
                        axis.AutomaticallyCalculates = inventoryEdit.AutomaticallyCalculates;
                        axis.AcquisitionPrice = inventoryEdit.AcquisitionPrice;
                    }
                    // This check also guards the Max call in CreateAxisListFromInventoryEdit,
                    // which would throw on an empty list.
                    if (0 == inventoryEdit.InventoryEditDataList.Count)
                    {
                        return;
                    }
                    mergedList.AddRange(CreateAxisListFromInventoryEdit(inventoryEdit, axis, productType));
                });

                return mergedList;
            }

            /// <summary>
            /// インベントリ明細の内容を設定する
            /// </summary>
            /// <param name="axis">対象の明細</param>
            /// <param name="editData">設定する値</param>
            /// <param name="parentDisplayItemType">親行の表示項目区分</param>
            /// <param name="productType">製品種別</param>
            private static void SetItemName(BEFinancialStatementsAxis axis, BEInventoryEditData editData, FsDisplayItemType parentDisplayItemType, NpcProductType productType)
            {
                // Each product writes its own set of name columns. Removing before adding
                // overwrites an existing entry where a plain Add would throw on a duplicate key.
                switch (productType)
                {
                    case NpcProductType.Koeki20:
                        if (FsDisplayItemType.DepositKmk != parentDisplayItemType &&
                            (FsDisplayItemType.CashCalculation != parentDisplayItemType ||
                            2 > editData.LineNumber))
                        {
                            axis.ItemNameDictionary.Remove(FinancialStatementsItemNameType.RightKmk);
                            axis.ItemNameDictionary.Add(FinancialStatementsItemNameType.RightKmk, editData.ItemValueBSKmk); // 右貸借科目
                        }
                        axis.ItemNameDictionary.Remove(FinancialStatementsItemNameType.LocationQuantity);
                        axis.ItemNameDictionary.Add(FinancialStatementsItemNameType.LocationQuantity, editData.ItemValueLocationQuantity);   // 所在・数量
                        axis.ItemNameDictionary.Remove(FinancialStatementsItemNameType.Purpose);
                        axis.ItemNameDictionary.Add(FinancialStatementsItemNameType.Purpose, editData.ItemValuePurpose);    // 目的
                        break;
                    // Koeki62 writes only the account column.
                    case NpcProductType.Koeki62:
                        axis.ItemNameDictionary.Remove(FinancialStatementsItemNameType.Kmk);
                        axis.ItemNameDictionary.Add(FinancialStatementsItemNameType.Kmk, editData.ItemValueKmk);   // 科目
                        break;
                    // Syafuku23 stores the balance-sheet account text in the Kmk column rather
                    // than in RightKmk.
                    case NpcProductType.Syafuku23:
                        axis.ItemNameDictionary.Remove(FinancialStatementsItemNameType.Kmk);
                        axis.ItemNameDictionary.Add(FinancialStatementsItemNameType.Kmk, editData.ItemValueBSKmk);  // 貸借対象科目
                        axis.ItemNameDictionary.Remove(FinancialStatementsItemNameType.LocationQuantity);
                        axis.ItemNameDictionary.Add(FinancialStatementsItemNameType.LocationQuantity, editData.ItemValueLocationQuantity);   // 所在・数量
                        axis.ItemNameDictionary.Remove(FinancialStatementsItemNameType.AcquisitionDate);
                        axis.ItemNameDictionary.Add(FinancialStatementsItemNameType.AcquisitionDate, editData.ItemValueAcquisitionDate); // 取得年月日
                        axis.ItemNameDictionary.Remove(FinancialStatementsItemNameType.Purpose);
                        axis.ItemNameDictionary.Add(FinancialStatementsItemNameType.Purpose, editData.ItemValuePurpose); // 目的
                        break;
                    default:
                        // Any other product throws, which also stops the merge in progress.
                        throw new TormetoException("想定していない製品種別が設定されています。");
                }
            }

            /// <summary>
            /// 脚注・備考の表示明細を追加する
            /// </summary>
            /// <param name="axisList">脚注・備考小集計明細を追加する対象のリスト</param>
            /// <param name="footNotesEnumerable">追加する脚注・備考データ</param>
            /// <param name="remarkOutput">備考欄出力指定</param>
            private static List<BEFinancialStatementsAxis> MergeFootNotes(List<BEFinancialStatementsAxis> axisList, IEnumerable<BEFootNotes> footNotesEnumerable, RemarkOutput remarkOutput)
            {
                // The key is paper type, note type, account id and the Sho id when nonzero,
                // otherwise the補助 id; ToDictionary throws on duplicate keys.
                var footNotesDictionary = footNotesEnumerable
                    .ToDictionary(footNotes => PTuple.Create(footNotes.NpcPaperType, footNotes.FootNotesType, footNotes.KmkId, 0 != footNotes.ShoId ? footNotes.ShoId : footNotes.HojoId));
                List<BEFinancialStatementsAxis> mergedList = new List<BEFinancialStatementsAxis>();

                // 書類ごとに分けて確認し、書類ごとにAxisのListを作る
                foreach (var group in axisList.GroupBy(axis => axis.NpcPaperType))
                {
                    // Grouping by paper type gathers each paper's rows together in order of first
                    // appearance, so interleaved input comes back regrouped.
                    if (RemarkOutput.None != remarkOutput)
                    {
                        // 脚注・備考が有効な場合はAxisを追加した後、脚注・備考対象の科目に脚注・備考を追加する
                        foreach (BEFinancialStatementsAxis axis in group)
                        {
                            // The row goes in first, so its remark lines land directly beneath it.
                            mergedList.Add(axis);
                            // Remarks attach only to account rows that have an account id.
                            if (FinancialStatementsTool.IsKmkItem(axis.DisplayItemType) && 0 != axis.KmkId)
                            {
                                BEFootNotes footNotes;
                                // Remark lookup uses the row's HojoId, so a row matches a note
                                // whose Sho id, or else補助 id, equals it.
                                if (footNotesDictionary.TryGetValue(PTuple.Create(group.Key, FootNotesType.Notes, axis.KmkId, axis.HojoId), out footNotes))
                                {
                                    string[] textLines = SplitFootNotesText(footNotes, remarkOutput);
                                    if (textLines.Any())
                                    {
                                        // The first remark line shares the account's own row; Add
                                        // throws if that row already has a Remark entry.
                                        axis.ItemNameDictionary.Add(FinancialStatementsItemNameType.Remark, textLines[0]);
                                        // Any further lines become Remark rows that copy position
                                        // data from the account row.
                                        mergedList.AddRange(CreateAxisListFromFootNotesText(textLines.Skip(1), axis, group.Key, footNotes.FootNotesType));
                                    }
                                }
                            }
                        }
                    }
                    else
                    {
                        // 脚注・備考が無効な場合は単純にリストに追加する
                        mergedList.AddRange(group);
                    }
                    BEFootNotes foot;
                    // The footnote for a paper uses account and補助 ids 0. It is appended after all
                    // of that paper's rows and is handled even when remarkOutput is None.
                    if (footNotesDictionary.TryGetValue(PTuple.Create(group.Key, FootNotesType.Foot, 0, 0), out foot))
                    {
                        string[] textLines = SplitFootNotesText(foot, remarkOutput);
                        if (textLines.Any())
                        {
                            mergedList.AddRange(CreateAxisListFromFootNotesText(textLines, null, group.Key, foot.FootNotesType));
                        }
                    }
                }
                // Contains every input row, plus the added rows, grouped by paper.
                return mergedList;
            }

            /// <summary>
            /// 脚注・備考文本を行ごとに分割する
            /// </summary>
            /// <param name="footNotes">脚注・備考文本</param>
            /// <param name="remarkOutput">備考欄出力指定</param>
            /// <returns>分割した文本情報</returns>
            private static string[] SplitFootNotesText(BEFootNotes footNotes, RemarkOutput remarkOutput)
            {
                // Null notes or empty text yield no lines, so callers add nothing.
                if (null == footNotes || string.IsNullOrEmpty(footNotes.Text))
                {
                    return new string[] { };
                }

                // maxLength is the length passed to StringTool.SplitByLength for each line of
                // text.
                int maxLength;
                switch (footNotes.FootNotesType)
                {
                    case FootNotesType.Foot:
                        // Footnotes use 100 whatever the remark setting is.
                        maxLength = 100;
                        break;
                    case FootNotesType.Notes:
                        switch (remarkOutput)
                        {
                            case RemarkOutput.OneColumn:
                                // A one-column remark area gets 18; two columns double this to 36.
                                maxLength = 18;
                                break;
                            case RemarkOutput.TwoColumns:
                                maxLength = 36;
                                break;
                            case RemarkOutput.None:
                                // Remarks that are switched off produce no lines even when text is
                                // present.
                                return new string[] { };
                            default:
                                // Unknown remark setting throws an argument exception.
                                throw new TormetoArgumentException("想定していない備考欄の出力が指定されました。");
                        }
                        break;
                    default:
                        // Unknown note type throws.
                        throw new TormetoException("想定していない脚注・備考区分が設定されています。");
                }
                List<string> resultTextList = new List<string>();
                // Splits only on Environment.NewLine, so text stored with another line ending
                // remains one segment per block.
                foreach (string lineBreakText in footNotes.Text.Split(new string[] { Environment.NewLine }, StringSplitOptions.None))
                {
                    // Empty segments, such as blank lines between paragraphs, are kept as empty
                    // entries so the blank line still shows up in the output.
                    if (string.IsNullOrEmpty(lineBreakText))
                    {
                        // 空文字でも改行のプリント出力をする為、空文字を脚注栏件数に計上
                        resultTextList.Add(string.Empty);
                    }
                    // Non-empty segments are cut into pieces with the length limit chosen above.
                    resultTextList.AddRange(StringTool.SplitByLength(lineBreakText, maxLength));
                }

                // Order is preserved, so index 0 is the text that MergeFootNotes puts on the
                // account row itself.
                return resultTextList.ToArray();
            }

            /// <summary>
            /// 基礎情報のレイアウトから明細情報を作成する
            /// </summary>
            /// <param name="layout">基礎情報のレイアウト</param>
            /// <param name="productType">製品種別</param>
            /// <returns>明細情報</returns>
            private static BEFinancialStatementsAxis CreateAxisFromLayout(BEFinancialStatementsLayout layout, NpcProductType productType)
            {
                GroupCategory groupCategory;
                // The Minus variants of the group categories are stored in their plain form on the
                // row.
                switch (layout.GroupCategory)
                {
                    case GroupCategory.GroupTypeMinus:
                        groupCategory = GroupCategory.GroupType;
                        break;
                    case GroupCategory.CalculationTypeMinus:
                        groupCategory = GroupCategory.CalculationType;
                        break;
                    default:
                        groupCategory = layout.GroupCategory;
                        break;
                }

                // Layout rows are fixed, so they are created as not deletable and with the Normal
                // data type.
                var result = new BEFinancialStatementsAxis()
                {
                    LayoutId = layout.Id,
                    OrderNumber = layout.OrderNumber,
                    NpcPaperType = layout.NpcPaperType,
                    DisplayItemType = layout.DisplayItemType,   // 表示項目区分
                    Indent = layout.Indent,     // インデント
                    Layer = layout.Layer,       // レイヤー
                    GroupCategory = groupCategory,  // グループ集計区分
                    GroupType = layout.GroupType,   // 集計単位
                    ItemCode = layout.ItemCode, // 項目コード
                    ItemNamePrefixType = layout.ItemNamePrefixType, // 科目名前接続詞タイプ
                    ItemNameSuffix = layout.ItemNameSuffix, // 項目接尾語
                    DrCrMode = layout.DrCrMode, // 借方・貸方モード
                    CalculationOutputType = layout.CalculationOutputType,   // 計算書出力方法
                    KmkDataType = DataType.Normal,  // 科目データ種別
                    Deletable = false,  // 行追加削除を禁止する
                };

                // The case labels down to break share one exit, so none of these types gets an
                // item name here.
                switch (layout.DisplayItemType)
                {
                    case FsDisplayItemType.Kmk:
                        // 科目は最初に表示をしているのでここでは処理不要
                    case FsDisplayItemType.SingleLine:
                    case FsDisplayItemType.DoubleLine:
                    case FsDisplayItemType.DashLine:
                    case FsDisplayItemType.Space:
                    case FsDisplayItemType.Title:
                    case FsDisplayItemType.Date:
                    case FsDisplayItemType.Header:
                    case FsDisplayItemType.DepositKmk:
                        break;
                    // Types not listed get a new name dictionary with the layout's name under the
                    // name type chosen by GetItemNameType.
                    default:
                        // 上記以外
                        result.ItemNameDictionary = new Dictionary<FinancialStatementsItemNameType, string>();
                        result.ItemNameDictionary.Add(GetItemNameType(layout.DisplayItemType, result.KmkDataType, layout.NpcPaperType, productType), layout.ItemName);
                        break;
                }


                return result;
            }

            /// <summary>
            /// 基礎情報のレイアウトと集計科目設定から明細情報を作成する
            /// </summary>
            /// <param name="layout">基礎情報のレイアウト</param>
            /// <param name="outputLayout">集計科目設定</param>
            /// <param name="kmkDict">科目リスト</param>
            /// <param name="hojoDict">補助リスト</param>
            /// <param name="productType">製品種別</param>
            /// <returns>明細情報</returns>
            private static BEFinancialStatementsAxis CreateAxisFromLayout(BEFinancialStatementsLayout layout, BEKmkOutputLayout outputLayout, Dictionary<int, BEKmk> kmkDict, Dictionary<int, BEHojo> hojoDict, NpcProductType productType)
            {
                BEKmk kmk;
                // A failed lookup leaves kmk null; the same applies to hojo and shoHojo below, so
                // absent ids simply produce no entity.
                kmkDict.TryGetValue(outputLayout.KmkId, out kmk);
                BEHojo hojo;
                hojoDict.TryGetValue(outputLayout.HojoId, out hojo);
                BEHojo shoHojo;
                hojoDict.TryGetValue(outputLayout.ShoId, out shoHojo);
                // Starts from the plain layout row and then replaces the fields that the output
                // layout controls.
                var result = CreateAxisFromLayout(layout, productType);
                result.DisplayItemType = layout.DisplayItemType;
                // Takes the data type from the output layout, replacing the Normal set by the
                // first overload.
                result.KmkDataType = outputLayout.Type;
                // Row indent is the layout indent combined with the output level through
                // IndentTool.Sum.
                result.Indent = IndentTool.Sum(layout.Indent, outputLayout.OutLevel);
                // Account-aggregation rows never use the per-row debit/credit switch from the
                // layout.
                result.DrCrMode = DrCrMode.None;    // 科目集計設定は、行単位での貸方借方切り替え設定を影響を受けない。
                result.GroupType = outputLayout.GroupType;
                result.Kmk = kmk;
                // The row keeps the most specific補助 that was found, Sho first.
                result.Hojo = shoHojo != null ? shoHojo : hojo;
                // The suffix is kept only for KmkLine rows and is emptied for every other data
                // type.
                result.ItemNameSuffix = DataType.KmkLine != result.KmkDataType ? string.Empty : layout.ItemNameSuffix; // 項目接尾語は科目明細のみ
                // Replaces any dictionary the first overload created, so the name type can reflect
                // the output layout's data type.
                result.ItemNameDictionary = new Dictionary<FinancialStatementsItemNameType, string>();
                var itemNameType = GetItemNameType(layout.DisplayItemType, result.KmkDataType, layout.NpcPaperType, productType);
                // Ids and name come from the most specific entity found: Sho, then補助, then
                // account.
                if (null != shoHojo)
                {
                    result.KmkId = kmk.Id;
                    result.HojoId = shoHojo.Id;
                    result.ItemNameDictionary.Add(itemNameType, shoHojo.FormalName);
                }
                else if (null != hojo)
                {
                    result.KmkId = kmk.Id;
                    result.HojoId = hojo.Id;
                    result.ItemNameDictionary.Add(itemNameType, hojo.FormalName);
                }
                else if (null != kmk)
                {
                    result.KmkId = kmk.Id;
                    result.HojoId = 0;
                    result.ItemNameDictionary.Add(itemNameType, kmk.FormalName);
                }
                else
                {
                    // If no entity was found, the row keeps default ids and an empty name
                    // dictionary.
                    return result;
                }
                return result;
            }

            /// <summary>
            /// 基礎情報の編集情報から見出し行情報を生成する
            /// </summary>
            /// <param name="layout">基礎情報のレイアウト</param>
            /// <param name="edit">基礎情報の編集情報</param>
            /// <returns>見出し行情報</returns>
            private static BEFinancialStatementsAxis CreateAxisFromEdit(BEFinancialStatementsLayout layout, BEFinancialStatementsEdit edit, NpcProductType productType)
            {
                // Heading rows come from user edits, so they can be deleted, and the insert
                // position records which account or補助 they belong to.
                var result = new BEFinancialStatementsAxis()
                {
                    LayoutId = layout.Id,
                    OrderNumber = edit.OrderNumber,
                    NpcPaperType = edit.NpcPaperType,
                    DisplayItemType = FsDisplayItemType.HeadLine,    // 見出し行
                    Indent = layout.Indent,
                    Layer = layout.Layer,
                    ItemNameDictionary = new Dictionary<FinancialStatementsItemNameType, string>(),
                    DrCrMode = DrCrMode.None,   // 見出し項目
                    Deletable = true,   // 行追加削除を許可する
                    InsertPositionKmkId = edit.InsertPositionKmkId,
                    InsertPositionHojoId = edit.InsertPositionHojoId,
                };
                // The name type is chosen for a HeadLine of Normal data on the edit's paper.
                result.ItemNameDictionary.Add(GetItemNameType(FsDisplayItemType.HeadLine, DataType.Normal, edit.NpcPaperType, productType), edit.ItemName);
                return result;
            }

            /// <summary>
            /// インベントリ編集情報から明細情報を作成する
            /// </summary>
            /// <param name="edit">インベントリ編集情報</param>
            /// <param name="parentAxis">親行情報</param>
            /// <param name="productType">製品種別</param>
            /// <returns>明細情報</returns>
            private static List<BEFinancialStatementsAxis> CreateAxisListFromInventoryEdit(BEInventoryEdit edit, BEFinancialStatementsAxis parentAxis, NpcProductType productType)
            {
                // Lines are numbered from 1, and the first line is written into the parent row,
                // not into a new row.
                List<BEFinancialStatementsAxis> result = new List<BEFinancialStatementsAxis>();
                int minLineNumber = 1;
                // Line numbers below 1 are never visited; if the largest is 0 or less, no rows are
                // produced.
                int maxLineNumber = edit.InventoryEditDataList.Max(editData => editData.LineNumber);
                for (int lineNumber = minLineNumber; lineNumber <= maxLineNumber; lineNumber++)
                {
                    var inventoryEditData = edit.InventoryEditDataList.Find(target => target.LineNumber == lineNumber);
                    if (null == inventoryEditData)
                    {
                        // A missing line number gets an empty data item so that its row still
                        // appears and keeps the spacing.
                        result.Add(CreateAxisFromInventoryEditData(new BEInventoryEditData() { LineNumber = lineNumber }, parentAxis, productType));
                        continue;
                    }
                    if (minLineNumber == lineNumber)
                    {
                        // Changes the parent row in place; because it is already in the merged
                        // list, the change shows there.
                        SetItemName(parentAxis, inventoryEditData, parentAxis.DisplayItemType, productType);
                        continue;
                    }
                    // Each further line becomes its own row, placed after the parent in line
                    // order.
                    result.Add(CreateAxisFromInventoryEditData(inventoryEditData, parentAxis, productType));
                }
                return result;
            }

            /// <summary>
            /// インベントリ編集データから明細情報を作成する
            /// </summary>
            /// <param name="editData">インベントリ編集データ</param>
            /// <param name="parentAxis">親行情報</param>
            /// <param name="productType">製品種別</param>
            /// <returns>明細情報</returns>
            private static BEFinancialStatementsAxis CreateAxisFromInventoryEditData(BEInventoryEditData editData, BEFinancialStatementsAxis parentAxis, NpcProductType productType)
            {
                // Inherits layout, paper, indent, layer and debit/credit mode from the parent, and
                // OrderNumber is set to the line number.
                var result = new BEFinancialStatementsAxis()
                {
                    LayoutId = parentAxis.LayoutId,
                    OrderNumber = editData.LineNumber,
                    NpcPaperType = parentAxis.NpcPaperType,
                    DisplayItemType = FsDisplayItemType.InventoryEdit,    // インベントリ編集行
                    Indent = parentAxis.Indent,
                    Layer = parentAxis.Layer,
                    ItemNameDictionary = new Dictionary<FinancialStatementsItemNameType, string>(),
                    DrCrMode = parentAxis.DrCrMode,
                };
                // The insert position follows the key rule in MergeInventoryEdit: the補助 id when
                // present, otherwise the account id.
                if (0 != parentAxis.HojoId)
                {
                    result.InsertPositionHojoId = parentAxis.HojoId;
                }
                else
                {
                    result.InsertPositionKmkId = parentAxis.KmkId;
                }
                // Passes the parent's type so that Koeki20 can skip the right-hand account under
                // deposit and cash-calculation parents.
                SetItemName(result, editData, parentAxis.DisplayItemType, productType);
                return result;
            }

            /// <summary>
            /// 脚注・備考文字列から明細情報群を作成する
            /// </summary>
            /// <param name="textEnumerable">脚注・備考文字列</param>
            /// <param name="parentAxis">親となる科目項目情報(脚注情報指定の場合は設定無し)</param>
            /// <param name="paperType">書類種別</param>
            /// <param name="footNotesType">脚注・備考種別</param>
            /// <returns>脚注・備考文字列から作成された明細情報群</returns>
            private static List<BEFinancialStatementsAxis> CreateAxisListFromFootNotesText(IEnumerable<string> textEnumerable, BEFinancialStatementsAxis parentAxis, NpcPaperType paperType, FootNotesType footNotesType)
            {
                // Empty input returns before the type check, so an unknown type with no text does
                // not throw.
                if (!textEnumerable.Any())
                {
                    return new List<BEFinancialStatementsAxis>();
                }

                FsDisplayItemType displayItemType;
                FinancialStatementsItemNameType itemNameType;
                // Footnote text goes in the Kmk column and remark text in the Remark column.
                switch (footNotesType)
                {
                    case FootNotesType.Foot:
                        displayItemType = FsDisplayItemType.FootNote;   // 脚注行
                        itemNameType = FinancialStatementsItemNameType.Kmk;
                        break;
                    case FootNotesType.Notes:
                        displayItemType = FsDisplayItemType.Remark;     // 備考行
                        itemNameType = FinancialStatementsItemNameType.Remark;
                        break;
                    default:
                        throw new TormetoArgumentException("想定していない脚注備考区分が指定されました。");
                }
                List<BEFinancialStatementsAxis> result = new List<BEFinancialStatementsAxis>();
                // One row per text line, in the given order.
                foreach (string text in textEnumerable)
                {
                    var item = new BEFinancialStatementsAxis()
                    {
                        DisplayItemType = displayItemType,
                        NpcPaperType = paperType,
                        ItemNameDictionary = new Dictionary<FinancialStatementsItemNameType, string>(),
                    };
                    // Footnote rows get no parent, so their layout, order, indent and insert
                    // positions keep the new object's defaults.
                    if (null != parentAxis)
                    {
                        item.LayoutId = parentAxis.LayoutId;
                        item.OrderNumber = parentAxis.OrderNumber;
                        item.Indent = parentAxis.Indent;
                        item.Layer = parentAxis.Layer;
                        item.DrCrMode = parentAxis.DrCrMode;
                        item.InsertPositionKmkId = parentAxis.KmkId;
                        item.InsertPositionHojoId = parentAxis.HojoId;
                    }
                    // Each row has a new dictionary, so this Add cannot meet a duplicate key.
                    item.ItemNameDictionary.Add(itemNameType, text);
                    result.Add(item);
                }
                return result;
            }

            /// <summary>
            /// 脚注・備考文字列から明細情報を作成する
            /// </summary>
            /// <param name="footNotesText">脚注・備考文字列</param>
            /// <param name="footNodesType">脚注・備考種別</param>
            /// <returns>脚注・備考文字列から作成された明細情報</returns>
            private static BEFinancialStatementsAxis CreateAxisFromFootNotesText(string footNotesText, FootNotesType footNodesType)
            {
                // Uses the same type mapping as CreateAxisListFromFootNotesText and throws on
                // unknown types.
                FsDisplayItemType displayItemType;
                FinancialStatementsItemNameType itemNameType;
                switch (footNodesType)
                {
                    case FootNotesType.Foot:
                        displayItemType = FsDisplayItemType.FootNote;   // 脚注行
                        itemNameType = FinancialStatementsItemNameType.Kmk;
                        break;
                    case FootNotesType.Notes:
                        displayItemType = FsDisplayItemType.Remark;     // 備考行
                        itemNameType = FinancialStatementsItemNameType.Remark;
                        break;
                    default:
                        throw new TormetoArgumentException("想定していない脚注備考区分が指定されました。");
                }

                // Only the type and the text are set here; paper, layout and position fields keep
                // the new object's defaults.
                var item = new BEFinancialStatementsAxis();
                item.DisplayItemType = displayItemType;
                item.ItemNameDictionary = new Dictionary<FinancialStatementsItemNameType, string>();
                item.ItemNameDictionary.Add(itemNameType, footNotesText);
                return item;
            }
        }
    }
}
