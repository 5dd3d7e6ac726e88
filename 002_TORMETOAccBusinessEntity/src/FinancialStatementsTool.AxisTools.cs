/*
 * Prunes the axis and layout rows used to output financial statements, and builds inventory edit
 * rows from them. SwitchLayoutSuffix pairs order-adjacent layout twins inside two group ranges and
 * drops the twin. RemoveAxis picks a helper class by ProductType; each helper copies the rows and
 * removes some of them based on paper type, item code, option flags and whether any leaf kmk is a
 * calculation target. The Koeki20 and Syafuku helpers also turn INV paper rows into
 * BEInventoryEdit objects, skipping kmk, hojo and cash positions that already have an edit. The
 * Syafuku helper first builds a ParentCalculatoinManager tree from the rows, because its collapse
 * step reads that tree and then prunes it.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace TORMETO.Acc.BusinessEntity
{
    public static partial class FinancialStatementsTool
    {
        #region 各種軸編集
        private partial class FinancialStatementsAxis
        {
            /// <summary>
            /// Pairs each layout with a twin that has the same display type, an OrderNumber one
            /// higher and, for kmk or calculation items, the same group type (and, for calculation
            /// items, the same item code), then drops the twin. The scan runs once per entry in
            /// groupTypeDictionary. It covers the rows from that group's first layout to the last
            /// layout of the same paper type. When the entry's flag is true, the kept layout takes
            /// the twin's Id, ItemName and ItemNameSuffix, so the twin's wording replaces its own;
            /// when false, the kept layout keeps its text.
            /// </summary>
            private List<BEFinancialStatementsLayout> SwitchLayoutSuffix(IEnumerable<BEFinancialStatementsLayout> layouts)
            {
                // Maps a group type to whether its alternate wording is used. The fund-withdrawal
                // group switches on when any kmk in KmkList belongs to it, and the reserve group
                // switches on when the Reserve option flag is set.
                var groupTypeDictionary = new Dictionary<long, bool>();
                long targetGroupType = KmkAttributeGroupTool.GetGroupType(Header.Pattern, NpcKmkAttributeGroupType.Syafuku23_事業活動計算書_その他_繰越活動増減差額_基金取崩額);
                groupTypeDictionary.Add(targetGroupType, KmkList.Exists(kmk => kmk.IsGroupType(targetGroupType)));
                targetGroupType = KmkAttributeGroupTool.GetGroupType(Header.Pattern, NpcKmkAttributeGroupType.Syafuku23_資金収支計算書_予備費支出_予備費);
                groupTypeDictionary.Add(targetGroupType, Option.HasFlag(AxisOptionFlags.Reserve));
                // Rows are only collected here and removed after both scans. This keeps indexes
                // found by FindIndex valid for the whole loop, and a twin claimed in the first
                // pass is skipped in the second.
                var removeLayoutHashSet = new HashSet<BEFinancialStatementsLayout>();
                var layoutList = new List<BEFinancialStatementsLayout>(layouts);
                foreach (KeyValuePair<long, bool> groupType in groupTypeDictionary)
                {
                    // If no layout has this group type, nothing is paired for it.
                    int firstIndex = layoutList.FindIndex((axis) => axis.GroupType == groupType.Key);
                    if (firstIndex >= 0)
                    {
                        // The range ends at the last layout of the first match's paper type, so
                        // pairing never crosses into a later paper. The range can still hold
                        // layouts of other group types in that paper, and those are paired too.
                        int lastIndex = layoutList.FindLastIndex((layout) => layout.NpcPaperType == layoutList[firstIndex].NpcPaperType);
                        if (lastIndex >= 0)
                        {
                            for (int layoutIndex = firstIndex; layoutIndex <= lastIndex; layoutIndex++)
                            {
                                BEFinancialStatementsLayout targetLayout = layoutList[layoutIndex];
                                // A layout already taken as a twin is never used as a target, so
                                // one row is never both kept and removed.
                                if (removeLayoutHashSet.Contains(targetLayout))
                                {
                                    continue;
                                }
                                // The search starts at the target itself, but IsSame needs an
                                // OrderNumber one higher, so the target never matches itself.
                                // Example: a Kmk target with OrderNumber 10 and group G matches
                                // the first Kmk row in the range with OrderNumber 11 and group G.
                                int result = layoutList.FindIndex(layoutIndex, (lastIndex - layoutIndex + 1), (layout) => IsSame(layout, targetLayout));
                                if (result >= 0)
                                {
                                    BEFinancialStatementsLayout sourceLayout = layoutList[result];
                                    removeLayoutHashSet.Add(sourceLayout);
                                    // The twin is removed whatever the flag; the flag only decides
                                    // whose Id and name text survive.
                                    if (groupType.Value)
                                    {
                                        targetLayout.Id = sourceLayout.Id;
                                        targetLayout.ItemName = sourceLayout.ItemName;
                                        targetLayout.ItemNameSuffix = sourceLayout.ItemNameSuffix;
                                    }
                                }
                            }
                        }
                    }
                }
                // Layouts are matched by reference in the HashSet, so only the collected instances
                // are removed.
                layoutList.RemoveAll((layout) => removeLayoutHashSet.Contains(layout));
                return layoutList;

                // Arguments are in search order: layout1 is the candidate twin and layout2 is the
                // kept target.
                bool IsSame(BEFinancialStatementsLayout layout1, BEFinancialStatementsLayout layout2)
                {
                    if (layout1.DisplayItemType != layout2.DisplayItemType)
                    {
                        return false;
                    }
                    if (layout1.OrderNumber != layout2.OrderNumber + 1)
                    {
                        return false;
                    }
                    // Display types that are neither kmk nor calculation items fall through to
                    // false, so such layouts are never paired.
                    if (IsKmkItem(layout2.DisplayItemType))
                    {
                        return layout1.GroupType == layout2.GroupType;
                    }
                    if (IsCalculationItem(layout2.DisplayItemType))
                    {
                        return layout1.GroupType == layout2.GroupType && layout1.ItemCode == layout2.ItemCode;
                    }
                    return false;
                }
            }

            /// <summary>
            /// Each branch returns a new list built from the input. A product type other than the
            /// three handled here throws TormetoException.
            /// </summary>
            private List<BEFinancialStatementsAxis> RemoveAxis(IEnumerable<BEFinancialStatementsAxis> axises)
            {
                switch (ProductType)
                {
                    case NpcProductType.Koeki20:
                        return AxisToolKoeki20.RemoveAxis(axises, KmkList, Option);
                    case NpcProductType.Koeki62:
                        return AxisToolKoeki62.RemoveAxis(axises, Option);
                    case NpcProductType.Syafuku23:
                        return AxisToolSyafuku.RemoveAxis(axises, KmkList, Option, Condition.KmkExpandCondition, Header.Pattern);
                    default:
                        throw new BaseFramework.TormetoException("想定していない製品種別が設定されています。");
                }
            }

            private static class AxisToolKoeki20
            {
                /// <summary>
                /// Steps run in order: calculation rows with no target kmk, then the deposit
                /// header, then, only outside the analysis sheet, form totals and INV line rows.
                /// RemoveUnnecessaryItemForFinancialStatements returns a new list, so its result is
                /// assigned back before RemoveLineAxis mutates it.
                /// </summary>
                public static List<BEFinancialStatementsAxis> RemoveAxis(IEnumerable<BEFinancialStatementsAxis> axisEnumerable, IEnumerable<BEKmk> kmkEnumerable, AxisOptionFlags option)
                {
                    var axisList = new List<BEFinancialStatementsAxis>(axisEnumerable);

                    RemoveNoCalculationTargetAxis(axisList, kmkEnumerable);

                    RemoveDepositTopKmkAxis(axisList);

                    if (option.HasFlag(AxisOptionFlags.AnalysisSheet) == false)
                    {
                        axisList = RemoveUnnecessaryItemForFinancialStatements(axisList);

                        RemoveLineAxis(axisList);
                    }

                    return axisList;
                }

                /// <summary>
                /// Removes rows in place and returns the same list. A calculation row is dropped
                /// only when its ItemCode is in CheckCalculationTargetItemCode and no kmk with
                /// KmkGroupLevel.None is a calculation target of its CalculationItemList, according
                /// to AxisTool.IsCalculationTarget. Rows with other codes are kept even when
                /// nothing targets them.
                /// </summary>
                public static List<BEFinancialStatementsAxis> RemoveNoCalculationTargetAxis(List<BEFinancialStatementsAxis> axisList, IEnumerable<BEKmk> kmkEnumerable)
                {
                    // The Where is deferred, so the kmk filter runs again for each row that
                    // reaches the Any check.
                    var calculationTargetKmks = kmkEnumerable.Where(kmk => kmk.KmkGroupLevel == KmkGroupLevel.None);

                    axisList.RemoveAll((axis) =>
                    {
                        if (IsCalculationItem(axis.DisplayItemType) == false)
                        {
                            return false;
                        }
                        if (CheckCalculationTargetItemCode.Contains(axis.ItemCode) == false)
                        {
                            return false;
                        }
                        if (calculationTargetKmks.Any(kmk => AxisTool.IsCalculationTarget(kmk, axis.CalculationItemList)))
                        {
                            return false;
                        }
                        return true;
                    });
                    return axisList;
                }

                /// <summary>
                /// Item codes of the calculation rows that get the target check; any code not
                /// listed is never removed by it.
                /// </summary>
                private static readonly HashSet<string> CheckCalculationTargetItemCode = new HashSet<string>
                {
                    "F0111",
                    "F0211",
                    "F0311",
                };

                /// <summary>
                /// The deposit header row stays only when at least one DepositKmk row exists. When
                /// there is none, only the first DepositTopKmk row is removed, since Find and
                /// Remove each act on a single item.
                /// </summary>
                private static void RemoveDepositTopKmkAxis(List<BEFinancialStatementsAxis> axisList)
                {
                    if(axisList.Exists(axis => axis.DisplayItemType == FsDisplayItemType.DepositKmk))
                    {
                        return;
                    }
                    BEFinancialStatementsAxis target = axisList.Find(axis => axis.DisplayItemType == FsDisplayItemType.DepositTopKmk);
                    if (target is null)
                    {
                        return;
                    }
                    axisList.Remove(target);
                }

                /// <summary>
                /// 貸借対照表や財産目録の書類に対して不要だが、
                /// 工程表が返ってくるため[財務諸表解析]の書類を選択しないと出力できない項目
                /// </summary>
                private static List<BEFinancialStatementsAxis> RemoveUnnecessaryItemForFinancialStatements(IEnumerable<BEFinancialStatementsAxis> axisList)
                {
                    var returnAxises = new List<BEFinancialStatementsAxis>(axisList);
                    // Each of the three paper types loses only its one total item code, and rows
                    // of every other paper type are kept.
                    returnAxises.RemoveAll(axis =>
                    {
                        switch (axis.NpcPaperType)
                        {
                            case NpcPaperType.NV:
                                //フォーム[正味財産増減計算書]の合計項目を削除
                                return axis.ItemCode == "F0120";
                            case NpcPaperType.IB:
                                //フォーム[増減内訳表]の合計項目を削除
                                return axis.ItemCode == "F0320";
                            case NpcPaperType.BNV:
                                //フォーム[正味財産増減計算内訳表]の合計項目を削除
                                return axis.ItemCode == "F0220";
                            default:
                                return false;
                        }
                    });
                    return returnAxises;
                }

                /// <summary>
                /// Line rows are dropped only on the INV paper; line rows on other papers stay.
                /// </summary>
                private static void RemoveLineAxis(List<BEFinancialStatementsAxis> axisList)
                {
                    axisList.RemoveAll((axis) =>
                        axis.NpcPaperType == NpcPaperType.INV && IsLineItem(axis.DisplayItemType));
                }

                /// <summary>
                /// Existing edits are gathered first so that a kmk, hojo or cash row that already
                /// has an edit gets no second one. An edit is indexed by its hojo id when that is
                /// non-zero, and by its kmk id otherwise, which is the same rule
                /// CreateInventoryEdit applies to axes. Edits of other types, such as
                /// DepositTopKmk, are ignored. The result holds one edit per accepted INV axis, in
                /// axis order.
                /// </summary>
                public static List<BEInventoryEdit> CreateInventoryEditList(IEnumerable<BEFinancialStatementsAxis> axisEnumerable, IEnumerable<BEInventoryEdit> inventoryEditEnumerable)
                {
                    var inventoryKmkId = new HashSet<int>();
                    var inventoryHojoId = new HashSet<int>();
                    bool existCashCalculation = false;
                    foreach (BEInventoryEdit inventoryEdit in inventoryEditEnumerable)
                    {
                        switch (inventoryEdit.Type)
                        {
                            case InventoryEditType.Kmk:
                                if (inventoryEdit.InsertPositionHojoId != 0)
                                {
                                    inventoryHojoId.Add(inventoryEdit.InsertPositionHojoId);
                                }
                                else
                                {
                                    inventoryKmkId.Add(inventoryEdit.InsertPositionKmkId);
                                }
                                break;
                            case InventoryEditType.CashCalculation:
                                existCashCalculation = true;
                                break;
                            case InventoryEditType.DepositTopKmk:
                                break;
                            default:
                                break;
                        }
                    }
                    var inventoryEditList = new List<BEInventoryEdit>();
                    foreach (BEFinancialStatementsAxis axis in axisEnumerable)
                    {
                        BEInventoryEdit inventoryEdit = CreateInventoryEdit(axis, inventoryKmkId, inventoryHojoId, existCashCalculation);
                        if (inventoryEdit != null)
                        {
                            inventoryEditList.Add(inventoryEdit);
                        }
                    }
                    return inventoryEditList;
                }

                /// <summary>
                /// Returns null for rows outside the INV paper, for kmk rows that already have an
                /// edit, and for display types other than Kmk, DepositKmk and CashCalculation.
                /// </summary>
                private static BEInventoryEdit CreateInventoryEdit(BEFinancialStatementsAxis axis, HashSet<int> inventoryKmkid, HashSet<int> inventoryHojoId, bool existCashCalculation)
                {
                    if (axis.NpcPaperType != NpcPaperType.INV)
                    {
                        return null;
                    }
                    switch (axis.DisplayItemType)
                    {
                        case FsDisplayItemType.Kmk:
                        case FsDisplayItemType.DepositKmk:
                            {
                                // A hojo row is checked only against existing hojo ids, and a kmk
                                // row only against existing kmk ids.
                                if (axis.HojoId != 0)
                                {
                                    if (inventoryHojoId.Contains(axis.HojoId))
                                    {
                                        return null;
                                    }
                                }
                                else
                                {
                                    if (inventoryKmkid.Contains(axis.KmkId))
                                    {
                                        return null;
                                    }
                                }
                                var array = SplitKmkName(axis.Kmk, axis.Hojo, axis.DisplayItemType == FsDisplayItemType.DepositKmk);
                                // A kmk row whose name splits into fewer than two pieces gets no
                                // edit, while a hojo line always gets one. So a kmk gets an edit
                                // only when its name wraps.
                                if (axis.KmkDataType != DataType.HojoLine && array.Count() < 2)
                                {
                                    return null;
                                }
                                var inventoryEdit = new BEInventoryEdit
                                {
                                    Type = InventoryEditType.Kmk
                                };
                                // The insert position uses the hojo id for hojo rows and the kmk
                                // id otherwise, with the other id set to zero. This matches how
                                // existing edits are indexed in CreateInventoryEditList.
                                if (axis.HojoId != 0)
                                {
                                    inventoryEdit.InsertPositionKmkId = 0;
                                    inventoryEdit.InsertPositionHojoId = axis.HojoId;
                                }
                                else
                                {
                                    inventoryEdit.InsertPositionKmkId = axis.KmkId;
                                    inventoryEdit.InsertPositionHojoId = 0;
                                }
                                int lineNumber = 1;
                                Action<BEInventoryEditData, string> setItemNameAction;
                                // Kmk names go to the BS kmk column, and deposit names go to the
                                // location and quantity column.
                                if (axis.DisplayItemType == FsDisplayItemType.Kmk)
                                {
                                    setItemNameAction = (editData, itemName) => editData.ItemValueBSKmk = itemName;
                                }
                                else
                                {
                                    setItemNameAction = (editData, itemName) => editData.ItemValueLocationQuantity = itemName;
                                }
                                // Each split piece becomes one data row, numbered from 1 in order.
                                foreach (string itemName in array)
                                {
                                    var editData = new BEInventoryEditData() { LineNumber = lineNumber };
                                    setItemNameAction(editData, itemName);
                                    inventoryEdit.InventoryEditDataList.Add(editData);
                                    ++lineNumber;
                                }
                                return inventoryEdit;
                            }
                        case FsDisplayItemType.CashCalculation:
                            // At most one cash calculation edit is made; none is made when an
                            // existing edit of that type was found.
                            if (existCashCalculation)
                            {
                                return null;
                            }
                            return new BEInventoryEdit { Type = InventoryEditType.CashCalculation, InventoryEditDataList = { new BEInventoryEditData { LineNumber = 1, ItemValueBSKmk = "現金", ItemValueLocationQuantity = "手元保管", ItemValuePurpose = "運転資金として" } } };
                        default:
                            return null;
                    }
                }

                /// <summary>
                /// A hojo with a non-zero Id takes precedence over the kmk. With neither a hojo nor
                /// a kmk of non-zero Id, the result is an empty array.
                /// </summary>
                private static string[] SplitKmkName(BEKmk kmk, BEHojo hojo, bool isDeposit)
                {
                    if (hojo != null && hojo.Id != 0)
                    {
                        // Hojo names are split with length 16, or 18 for deposits. The two leading
                        // spaces added to each piece bring those widths to the 18 and 20 used for
                        // kmk names.
                        return BaseFramework.StringTool.SplitByLength(hojo.FormalName, isDeposit ? 18 : 16).Select(name => name.Insert(0, "  ")).ToArray();
                    }
                    else if (kmk != null && kmk.Id != 0)
                    {
                        return BaseFramework.StringTool.SplitByLength(kmk.FormalName, isDeposit ? 20 : 18);
                    }
                    return new string[0];
                }
            }

            private static class AxisToolKoeki62
            {
                /// <summary>
                /// The sub-layout step runs before hojo rows are dropped, and both mutate the same
                /// copied list.
                /// </summary>
                public static List<BEFinancialStatementsAxis> RemoveAxis(IEnumerable<BEFinancialStatementsAxis> axises, AxisOptionFlags option)
                {
                    var axisList = new List<BEFinancialStatementsAxis>(axises);
                    RemoveSubLayoutAxis(axisList, option);
                    RemoveHojoAxis(axisList);
                    return axisList;
                }

                /// <summary>
                /// Unless WithSubLayout is set, drops the repeated calculation rows of the NVS sub
                /// layout. For each calculation row in the NVS range, the first calculation row
                /// anywhere in the list with the same ItemCode and the next OrderNumber is removed.
                /// Example: an NVS calculation F at order 5 removes the first calculation F at
                /// order 6.
                /// </summary>
                private static void RemoveSubLayoutAxis(List<BEFinancialStatementsAxis> axisList, AxisOptionFlags option)
                {
                    if (option.HasFlag(AxisOptionFlags.WithSubLayout))
                    {
                        return;
                    }
                    // Without this check FindIndex would return -1, and the loop would read the
                    // list at index -1.
                    if (axisList.Exists(target => target.NpcPaperType == NpcPaperType.NVS) == false)
                    {
                        return;
                    }
                    int firstIndex = axisList.FindIndex(target => target.NpcPaperType == NpcPaperType.NVS);
                    int lastIndex = axisList.FindLastIndex(target => target.NpcPaperType == NpcPaperType.NVS);
                    var remove = new HashSet<BEFinancialStatementsAxis>();
                    for (int targetIndex = firstIndex; targetIndex <= lastIndex; targetIndex++)
                    {
                        BEFinancialStatementsAxis targetAxis = axisList[targetIndex];
                        if (IsCalculationItem(targetAxis.DisplayItemType))
                        {
                            // The search covers the whole list, not only the NVS range.
                            BEFinancialStatementsAxis sourceAxis = axisList.Find((target) => IsCalculationItem(target.DisplayItemType) && target.OrderNumber == targetAxis.OrderNumber + 1 && target.ItemCode == targetAxis.ItemCode);
                            if (sourceAxis != null)
                            {
                                remove.Add(sourceAxis);
                            }
                        }
                    }
                    // Removal waits until the scan has finished so that the range indexes stay
                    // valid during it.
                    axisList.RemoveAll(target => remove.Contains(target));
                }

                /// <summary>
                /// 補助科目行を削除する
                /// </summary>
                /// <param name="axisList">作成する軸のリスト</param>
                private static void RemoveHojoAxis(List<BEFinancialStatementsAxis> axisList)
                {
                    // Hojo kmk rows are kept only on the INV paper.
                    axisList.RemoveAll((target) =>
                        IsKmkItem(target.DisplayItemType) &&
                        target.KmkDataType == DataType.HojoLine &&
                        target.NpcPaperType != NpcPaperType.INV);
                }
            }

            private static partial class AxisToolSyafuku
            {
                /// <summary>
                /// [補助科目追加]が"表示しない"場合は、補助科目は表示しないため、各補助科目を親科目のトップ科目に変更する
                /// </summary>
                public static void SetTopKmk(List<BEFinancialStatementsAxis> axisList)
                {
                    // Two passes are needed because a hojo row may come after its parent. The
                    // first pass collects the KmkId of every INV hojo kmk row; the second turns
                    // each INV kmk line with one of those ids into TopKmk. Rows outside INV and
                    // non-kmk rows are not touched.
                    var targetKmkIdHashSet = new HashSet<int>();
                    axisList.ForEach(axis =>
                    {
                        if (axis.NpcPaperType != NpcPaperType.INV || !IsKmkItem(axis.DisplayItemType) || axis.KmkDataType != DataType.HojoLine)
                        {
                            return;
                        }
                        targetKmkIdHashSet.Add(axis.KmkId);
                    });
                    axisList.ForEach(axis =>
                    {
                        if (axis.NpcPaperType != NpcPaperType.INV || !IsKmkItem(axis.DisplayItemType) || axis.KmkDataType != DataType.KmkLine)
                        {
                            return;
                        }
                        if (!targetKmkIdHashSet.Contains(axis.KmkId))
                        {
                            return;
                        }
                        axis.DisplayItemType = FsDisplayItemType.TopKmk;
                    });
                }

                public static List<BEFinancialStatementsAxis> RemoveAxis(IEnumerable<BEFinancialStatementsAxis> axises, IEnumerable<BEKmk> kmkEnumerable, AxisOptionFlags option, KmkExpandCondition expandCondition, int dataPattern)
                {
                    var axisList = new List<BEFinancialStatementsAxis>(axises);
                    // The manager must be initialized from the same list before any of its
                    // queries, because both the candidate rows and the collapse step come from its
                    // tree.
                    var manager = new ParentCalculatoinManager();
                    manager.InitializeCalculationItemList(axisList);

                    var removeAxisHashSet = new HashSet<BEFinancialStatementsAxis>();
                    // Taken before GetCollapsedAxisList, which also prunes the manager's tree
                    // list.
                    var sourceCalculationAxisHashSet = new HashSet<BEFinancialStatementsAxis>(manager.GetCalculationAxisList());

                    // Collapsing applies only when LineKmk is off; with LineKmk on, no row is
                    // dropped for being collapsed.
                    if (!option.HasFlag(AxisOptionFlags.LineKmk))
                    {
                        manager.GetCollapsedAxisList(expandCondition).ForEach(removeTarget => removeAxisHashSet.Add(removeTarget));
                    }

                    // Under Merger, every row after the PL calculation F0112 is dropped while it
                    // stays on the PL paper. The F0112 row itself is kept, and the scan stops at
                    // the first row of another paper. Example: PL rows F0112, A, B followed by a
                    // row of another paper removes A and B.
                    if (option.HasFlag(AxisOptionFlags.Merger))
                    {
                        bool isExpendz04 = false;
                        for (int index = 0; index < axisList.Count; index++)
                        {
                            BEFinancialStatementsAxis axis = axisList[index];
                            if (isExpendz04 == false)
                            {
                                isExpendz04 = axis.NpcPaperType == NpcPaperType.PL && IsCalculationItem(axis.DisplayItemType) && axis.ItemCode == "F0112";
                            }
                            else
                            {
                                if (axis.NpcPaperType != NpcPaperType.PL)
                                {
                                    break;
                                }
                                else
                                {
                                    removeAxisHashSet.Add(axis);
                                }
                            }
                        }
                    }

                    // Calculation rows of these two net-asset groups get the calculation target
                    // check along with the manager's rows.
                    var sourceGroupType = new HashSet<long>
                    {
                        KmkAttributeGroupTool.GetGroupType(dataPattern, NpcKmkAttributeGroupType.Syafuku23_貸借対照表_純資産_基金),
                        KmkAttributeGroupTool.GetGroupType(dataPattern, NpcKmkAttributeGroupType.Syafuku23_貸借対照表_純資産_元入金),
                    };

                    // Only kmks with KmkGroupLevel.None count as targets; the Where is deferred
                    // and runs again for each candidate row.
                    var kmkList = kmkEnumerable.Where(kmk => kmk.KmkGroupLevel == KmkGroupLevel.None);
                    bool isAnalysisSheet = option.HasFlag(AxisOptionFlags.AnalysisSheet);
                    // Checks run in a fixed order. INV line rows are decided by the analysis sheet
                    // flag alone. The JPL F0802 calculation row is always kept, even if it was
                    // collected for removal. Collected rows go next, and then candidate
                    // calculation rows that no leaf kmk targets.
                    axisList.RemoveAll((axis) =>
                    {
                        if (axis.NpcPaperType == NpcPaperType.INV && IsLineItem(axis.DisplayItemType))
                        {
                            return !isAnalysisSheet;
                        }

                        // This check comes before the collected-row check so that this row
                        // survives collapse and merger too.
                        if (axis.NpcPaperType == NpcPaperType.JPL && axis.DisplayItemType == FsDisplayItemType.Calculation && axis.ItemCode == "F0802")
                        {
                            //同時処理情報の「財務計算合計_定期預金」は計算科目が無いため、残す
                            return false;
                        }

                        if (removeAxisHashSet.Contains(axis))
                        {
                            return true;
                        }

                        // A candidate is either a row in the manager's calculation set or a
                        // Calculation row whose group type is in sourceGroupType.
                        if (sourceCalculationAxisHashSet.Contains(axis) || axis.DisplayItemType == FsDisplayItemType.Calculation && sourceGroupType.Contains(axis.GroupType))
                        {
                            if (kmkList.Any(kmk => AxisTool.IsCalculationTarget(kmk, axis.CalculationItemList)) == false)
                            {
                                return true;
                            }
                        }
                        return false;
                    });
                    return axisList;
                }

                /// <summary>
                /// Uses the same duplicate check as the Koeki20 version, plus a lookup of layouts
                /// by Id that supplies the indentation.
                /// </summary>
                public static List<BEInventoryEdit> CreateInventoryEditList(
                    IEnumerable<BEFinancialStatementsAxis> axisEnumerable,
                    IEnumerable<BEInventoryEdit> inventoryEditEnumerable,
                    IEnumerable<BEFinancialStatementsLayout> layoutEnumerable)
                {
                    var inventoryKmkId = new HashSet<int>();
                    var inventoryHojoId = new HashSet<int>();
                    bool existCashCalculation = false;
                    foreach (BEInventoryEdit inventoryEdit in inventoryEditEnumerable)
                    {
                        switch (inventoryEdit.Type)
                        {
                            case InventoryEditType.Kmk:
                                if (inventoryEdit.InsertPositionHojoId != 0)
                                {
                                    inventoryHojoId.Add(inventoryEdit.InsertPositionHojoId);
                                }
                                else
                                {
                                    inventoryKmkId.Add(inventoryEdit.InsertPositionKmkId);
                                }
                                break;
                            case InventoryEditType.CashCalculation:
                                existCashCalculation = true;
                                break;
                            case InventoryEditType.DepositTopKmk:
                                break;
                            default:
                                break;
                        }
                    }
                    var inventoryEditList = new List<BEInventoryEdit>();
                    // ToDictionary throws on a duplicate layout Id, so layout Ids must be unique.
                    var layoutDictionary = layoutEnumerable.ToDictionary(layout => layout.Id);
                    foreach (BEFinancialStatementsAxis axis in axisEnumerable)
                    {
                        BEInventoryEdit inventoryEdit = CreateInventoryEdit(axis, inventoryKmkId, inventoryHojoId, layoutDictionary, existCashCalculation);
                        if (inventoryEdit != null)
                        {
                            inventoryEditList.Add(inventoryEdit);
                        }
                    }
                    return inventoryEditList;
                }

                /// <summary>
                /// Unlike the Koeki20 version, kmk rows get an edit even when the name fits on one
                /// line. The target column here follows the hojo id rather than the display type.
                /// </summary>
                private static BEInventoryEdit CreateInventoryEdit(BEFinancialStatementsAxis axis, HashSet<int> inventoryKmkid, HashSet<int> inventoryHojoId, Dictionary<int, BEFinancialStatementsLayout> layoutDictionary, bool existCashCalculation)
                {
                    if (axis.NpcPaperType != NpcPaperType.INV)
                    {
                        return null;
                    }
                    switch (axis.DisplayItemType)
                    {
                        case FsDisplayItemType.Kmk:
                        case FsDisplayItemType.TopKmk:
                            {
                                if (axis.HojoId != 0)
                                {
                                    if (inventoryHojoId.Contains(axis.HojoId))
                                    {
                                        return null;
                                    }
                                }
                                else
                                {
                                    if (inventoryKmkid.Contains(axis.KmkId))
                                    {
                                        return null;
                                    }
                                }
                                // Hojo lines use their own indent, while kmk rows use the indent
                                // of their layout.
                                IndentCount indentCount;
                                if (axis.KmkDataType == DataType.HojoLine)
                                {
                                    indentCount = axis.Indent;
                                }
                                else
                                {
                                    // A kmk row whose LayoutId is not in the lookup gets no edit.
                                    if (layoutDictionary.TryGetValue(axis.LayoutId, out BEFinancialStatementsLayout layout) == false)
                                    {
                                        return null;
                                    }
                                    indentCount = layout.Indent;
                                }
                                var array = SplitKmkName(axis.Kmk, axis.Hojo, indentCount);
                                var inventoryEdit = new BEInventoryEdit
                                {
                                    Type = InventoryEditType.Kmk
                                };
                                Action<BEInventoryEditData, string> setItemNameAction;
                                // Hojo rows fill the location and quantity column, and kmk rows
                                // fill the BS kmk column.
                                if (axis.HojoId != 0)
                                {
                                    inventoryEdit.InsertPositionKmkId = 0;
                                    inventoryEdit.InsertPositionHojoId = axis.HojoId;
                                    setItemNameAction = (editData, itemName) => editData.ItemValueLocationQuantity = itemName;
                                }
                                else
                                {
                                    inventoryEdit.InsertPositionKmkId = axis.KmkId;
                                    inventoryEdit.InsertPositionHojoId = 0;
                                    setItemNameAction = (editData, itemName) => editData.ItemValueBSKmk = itemName;
                                }
                                int lineNumber = 1;
                                foreach (string itemName in array)
                                {
                                    // Only the first line carries the acquisition date mark;
                                    // wrapped lines get an empty string.
                                    var editData = new BEInventoryEditData { LineNumber = lineNumber, ItemValueAcquisitionDate = (lineNumber == 1) ? "－" : string.Empty };
                                    setItemNameAction(editData, itemName);
                                    inventoryEdit.InventoryEditDataList.Add(editData);
                                    ++lineNumber;
                                }
                                return inventoryEdit;
                            }
                        case FsDisplayItemType.CashCalculation:
                            if (existCashCalculation)
                            {
                                return null;
                            }
                            // At most one cash calculation edit is made, and none when one already
                            // exists.
                            return new BEInventoryEdit { Type = InventoryEditType.CashCalculation, InventoryEditDataList = { new BEInventoryEditData { LineNumber = 1, ItemValueBSKmk = "      " + "現金", ItemValueLocationQuantity = "現金手許有高", ItemValueAcquisitionDate = "－", ItemValuePurpose = "運転資金として" } } };
                        default:
                            return null;
                    }
                }

                /// <summary>
                /// Hojo names are returned whole as one line. Kmk names fill a width of 40: with no
                /// indent they are split with length 40. Otherwise the count from
                /// IndentTool.ConvertIndentCount is doubled into leading spaces, and the name is
                /// split with the remaining length. With neither a hojo nor a kmk of non-zero Id,
                /// the result is empty.
                /// </summary>
                private static string[] SplitKmkName(BEKmk kmk, BEHojo hojo, IndentCount indent)
                {
                    if (hojo != null && hojo.Id != 0)
                    {
                        return new string[] { hojo.FormalName };
                    }
                    else if (kmk != null && kmk.Id != 0)
                    {
                        int indentSpace = IndentTool.ConvertIndentCount(indent);
                        if (indentSpace == 0)
                        {
                            return BaseFramework.StringTool.SplitByLength(kmk.FormalName, 40);
                        }
                        else
                        {
                            // Example: an indent count of 3 gives 6 spaces and pieces split with
                            // length 34, so each prefixed piece is aimed at the same width of 40.
                            int length = indentSpace * 2;
                            int remainder = 40 - length;
                            string nameSpace = new string(' ', length);
                            return BaseFramework.StringTool.SplitByLength(kmk.FormalName, remainder).Select(name => name.Insert(0, nameSpace)).ToArray();
                        }
                    }
                    return new string[0];
                }
                private partial class ParentCalculatoinManager
                {
                    /// <summary>
                    /// Rebuilds the tree list from scratch, so it must run before
                    /// GetCollapsedAxisList. The last row is never a parent, and an empty list
                    /// builds nothing because the loop bound is Count - 1.
                    /// </summary>
                    public void InitializeCalculationItemList(IEnumerable<BEFinancialStatementsAxis> axises)
                    {
                        m_TreeItemList.Clear();
                        var axisList = new List<BEFinancialStatementsAxis>(axises);
                        for (int topIndex = 0; topIndex < (axisList.Count - 1); topIndex++)
                        {
                            BEFinancialStatementsAxis parentAxis = axisList[topIndex];
                            // A parent is a Calculation row whose ItemCode is in
                            // TopCalculationItemCode.
                            if (parentAxis.DisplayItemType != FsDisplayItemType.Calculation || TopCalculationItemCode.Contains(parentAxis.ItemCode) == false)
                            {
                                continue;
                            }

                            // The scan starts at the parent itself, so the parent also gets a tree
                            // item. The span ends at the first later row that is no deeper than
                            // the parent (Compare ≤ 0).
                            for (int childIndex = topIndex; childIndex < axisList.Count; childIndex++)
                            {
                                BEFinancialStatementsAxis childAxis = axisList[childIndex];

                                if (childIndex != topIndex && IndentTool.Compare(childAxis.Indent, parentAxis.Indent) <= 0)
                                {
                                    break;
                                }
                                // Excluded calculation codes get no tree item of their own, but
                                // they do not end the parent's span.
                                if (childAxis.DisplayItemType == FsDisplayItemType.Calculation && NotChildCalculationItemCode.Contains(childAxis.ItemCode))
                                {
                                    continue;
                                }

                                var treeItem = new TreeItem(childAxis, parentAxis);
                                m_TreeItemList.Add(treeItem);

                                // Each tree item lists every deeper Kmk or Calculation row below
                                // it until the indent returns to its own level. As a result, rows
                                // of nested items also appear in the lists of outer items.
                                for (int index = (childIndex + 1); index < axisList.Count; index++)
                                {
                                    BEFinancialStatementsAxis axis = axisList[index];
                                    if (IndentTool.Compare(axis.Indent, childAxis.Indent) <= 0)
                                    {
                                        break;
                                    }
                                    if (axis.DisplayItemType == FsDisplayItemType.Calculation || axis.DisplayItemType == FsDisplayItemType.Kmk)
                                    {
                                        if (axis.DisplayItemType == FsDisplayItemType.Calculation && NotChildCalculationItemCode.Contains(axis.ItemCode))
                                        {
                                            continue;
                                        }
                                        treeItem.ChildAxisList.Add(axis);
                                    }
                                }
                            }
                        }
                    }

                    /// <summary>
                    /// Returns the rows to hide for collapsed tree items: each item's own row plus
                    /// its child rows that are neither calculation items nor bold. Collapsed items
                    /// are then dropped from the tree list, so a second call sees only the items
                    /// that were left expanded.
                    /// </summary>
                    public List<BEFinancialStatementsAxis> GetCollapsedAxisList(KmkExpandCondition expandCondition)
                    {
                        var removeAxisHashSet = new HashSet<BEFinancialStatementsAxis>();

                        void Action(TreeItem treeItem)
                        {
                            removeAxisHashSet.Add(treeItem.Axis);
                            treeItem.ChildAxisList.ForEach(axis =>
                            {
                                if (axis != null && IsCalculationItem(axis.DisplayItemType) || axis.DisplayItemType == FsDisplayItemType.Calculation)
                                {
                                    return;
                                }
                                if (removeAxisHashSet.Contains(axis))
                                {
                                    return;
                                }
                                if (axis.IsBold)
                                {
                                    return;
                                }
                                removeAxisHashSet.Add(axis);
                            });
                        }

                        // A null condition returns an empty list and leaves the tree list
                        // unchanged.
                        if (expandCondition is null)
                        {
                            // KmkExpandPatternが取得できないなら、何もしない
                            return new List<BEFinancialStatementsAxis>();
                        }

                        // Without a pattern, every tree item is collapsed.
                        if (expandCondition.IsPattern == false)
                        {
                            m_TreeItemList.ForEach(Action);
                        }
                        else
                        {
                            // With a pattern, an item stays expanded when some entry whose
                            // ExpandFlag is not OFF has its ItemCode. If DetailItemCode is set,
                            // only an entry with that code counts. Example: DetailItemCode X with
                            // entries X and Y both on expands only X.
                            var expandedItemCodeHashSet = new HashSet<string>();
                            expandCondition.beKmkExpandPattern.KmkExpandPatternEntryList.ForEach((entry) =>
                            {
                                if (entry.ExpandFlag == NpcExpandFlag.OFF || !string.IsNullOrEmpty(expandCondition.DetailItemCode) && entry.ItemCode != expandCondition.DetailItemCode)
                                {
                                    return;
                                }
                                expandedItemCodeHashSet.Add(entry.ItemCode);
                            });
                            m_TreeItemList.ForEach((treeItem) =>
                            {
                                if (expandedItemCodeHashSet.Contains(treeItem.Axis.ItemCode))
                                {
                                    return;
                                }
                                Action(treeItem);
                            });
                        }
                        // Only tree items whose own row was collected are removed; an item whose
                        // row was added only as another item's child is removed too.
                        m_TreeItemList.RemoveAll((treeItem) => removeAxisHashSet.Contains(treeItem.Axis));
                        return removeAxisHashSet.ToList();
                    }
                }
            }
        }
        #endregion
    }
}
