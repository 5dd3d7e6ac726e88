/*
 * Reshapes lists of financial-statement axis rows for an analysis sheet, per NpcProductType, and
 * defines the item-code constants those steps match against. AddSingleLine inserts separator rows,
 * RemoveAxis drops rows, and JoinHeadLine folds a head line into the total below it; each returns
 * a new list. MoveItemName instead rewrites item-name dictionaries in place, and
 * AdjustLayoutIndent caps deep layout indents by cloning. For Koeki62, IsRemoveLine spares a line
 * whose next row carries one of the three section names that AddSingleLine inserts lines above, so
 * those two steps share one set of names. The Syafuku manager holds tree items that pair an axis
 * with its top calculation axis and decide, by indent distance, which rows count at a given rank.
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
        /// 財務諸表名称軸操作クラス
        /// </summary>
        private partial class FinancialStatementsAxis
        {
            /// <summary>
            /// 社福財務の財務諸表名称軸操作クラス
            /// </summary>
            /// <remarks>
            /// 製品固有の機能として切り離したクラス。
            /// </remarks>
            private static partial class AxisToolSyafuku
            {
                /// <summary>
                /// 親の計算項目を管理する。
                /// </summary>
                private partial class ParentCalculatoinManager
                {
                    /// <summary>
                    /// Collects, in tree-list order, the axis of every tree item whose display type
                    /// IsCalculationItem accepts. Each call returns a new list, which is empty when
                    /// no tree items are held or none is a calculation item.
                    /// </summary>
                    public List<BEFinancialStatementsAxis> GetCalculationAxisList()
                    {
                        var calculationList = new List<BEFinancialStatementsAxis>();
                        this.m_TreeItemList.ForEach(treeItem =>
                        {
                            if (!IsCalculationItem(treeItem.Axis.DisplayItemType))
                            {
                                // Returning from the ForEach lambda only skips this item, acting
                                // like continue in a loop.
                                return;
                            }
                            calculationList.Add(treeItem.Axis);
                        });
                        return calculationList;
                    }

                    /// <summary>
                    /// Tree items this manager works over. The list instance never changes, only
                    /// its contents, and GetCalculationAxisList reads it in order.
                    /// </summary>
                    private readonly List<TreeItem> m_TreeItemList = new List<TreeItem>();

                    /// <summary>
                    /// 科目展開パターンの中で、色々と特殊な動きを行うパターンをディクショナリで定義する。
                    /// </summary>
                    static readonly Dictionary<string, List<string>> ExpandedCodeDictionary = new Dictionary<string, List<string>>
                    {
                        { "T101", new List<string>
                        {
                            ItemCodeDefine.Syafuku.就労支援事業費用
                        }},
                        { "T102", new List<string>
                        {
                            ItemCodeDefine.Syafuku.就労支援事業販売原価_事業活動計算書,
                            ItemCodeDefine.Syafuku.就労支援事業販売原価_就労支援事業別事業活動明細書,
                        }},
                        { "T105", new List<string>
                        {
                            ItemCodeDefine.Syafuku.授産事業費用
                        }},
                        { "T201", new List<string>
                        {
                            ItemCodeDefine.Syafuku.就労支援事業支出_資金収支計算書,
                            ItemCodeDefine.Syafuku.就労支援事業支出_資金収支予算書
                        }},
                        { "T202", new List<string>
                        {
                            ItemCodeDefine.Syafuku.就労支援事業販売原価支出_資金収支計算書,
                            ItemCodeDefine.Syafuku.就労支援事業販売原価支出_資金収支予算書,
                        }},
                    };

                    /// <summary>
                    /// ツリー項目
                    /// </summary>
                    private class TreeItem
                    {
                        /// <summary>
                        /// This calculation axis's indent serves as the zero point for this item's
                        /// level. IsRemoveTargeet reads its Indent, so it must be non-null by the
                        /// time that method runs.
                        /// </summary>
                        private readonly BEFinancialStatementsAxis m_TopCalculationAxis;
                        private readonly BEFinancialStatementsAxis m_Axis;
                        public BEFinancialStatementsAxis Axis { get { return this.m_Axis; } }


                        /// <summary>
                        /// Each tree item gets its own empty list at construction.
                        /// </summary>
                        public List<BEFinancialStatementsAxis> ChildAxisList { get; } 
                            = new List<BEFinancialStatementsAxis>();

                        /// <summary>
                        /// Stores both axes as given, with no check, so a null top axis fails only
                        /// later, when IsRemoveTargeet reads its Indent.
                        /// </summary>
                        public TreeItem(BEFinancialStatementsAxis axis, BEFinancialStatementsAxis topCalculationAxis)
                        {
                            this.m_Axis = axis;
                            this.m_TopCalculationAxis = topCalculationAxis;
                        }

                        /// <summary>
                        /// 述べ科目数として見た場合、この項目は削除対象か？
                        /// </summary>
                        public bool IsRemoveTargeet(KmkRank rank)
                        {
                            var dataType = GetKmkDataType(this.m_Axis.Indent, this.m_TopCalculationAxis.Indent);
                            // Ranks are cumulative. Kmk keeps only KmkLine rows, Cyu also keeps
                            // CyuLine, and Sho also keeps ShoLine. A row is a removal target when
                            // its data type falls outside the kept set, so Normal rows are targets
                            // under every valid rank. Example: two indent steps below the top
                            // gives ShoLine, which is removed for Kmk and Cyu and kept for Sho.
                            switch (rank)
                            {
                                case KmkRank.Kmk:
                                    return !(dataType == DataType.KmkLine);
                                case KmkRank.Cyu:
                                    return !(dataType == DataType.KmkLine || 
                                            dataType == DataType.CyuLine);
                                case KmkRank.Sho:
                                    return !(dataType == DataType.KmkLine || 
                                            dataType == DataType.CyuLine || 
                                            dataType == DataType.ShoLine);
                                // Any other rank value throws TormetoArgumentException instead of
                                // returning a result.
                                default:
                                    throw new TormetoArgumentException("想定していない科目階層が指定されました。");
                            }
                        }


                        /// <summary>
                        /// Maps the indent distance returned by IndentTool.Deduct to a data type.
                        /// No distance is the top line itself (KmkLine), one step is CyuLine and
                        /// two steps is ShoLine. Any other result falls to Normal, which
                        /// IsRemoveTargeet always treats as removable.
                        /// </summary>
                        protected static DataType GetKmkDataType(IndentCount indent, IndentCount topParentIndent)
                        {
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
                    }
                }
            }

            /// <summary>
            /// 財務諸表名称軸を分析資料用に、調整する軸操作クラス
            /// </summary>
            private static class AxisToolAnalysisSheet
            {
                /// <summary>
                /// These three bracketed names locate the rows that AddSingleLine inserts lines
                /// above for Koeki62. They also fill HasSingleLineItemName, so changing one string
                /// changes both steps.
                /// </summary>
                const string ShomiItemName = "【正味財産の部】";
                const string DecreaseItemName = "【減少の部】";
                const string DecreaseCauseItemName = "【減少原因の部】";

                /// <summary>
                /// 単線項目を追加する。
                /// </summary>
                public static List<BEFinancialStatementsAxis> AddSingleLine(IEnumerable<BEFinancialStatementsAxis> axisEnuemrable, NpcProductType productType)
                {
                    switch (productType)
                    {
                        case NpcProductType.Koeki20:
                            // Koeki20 needs no separators, so the rows are only copied into a new
                            // list.
                            return new List<BEFinancialStatementsAxis>(axisEnuemrable);
                        case NpcProductType.Koeki62:
                            var koekiAxisList = new List<BEFinancialStatementsAxis>(axisEnuemrable);
                            // Each pair gives the paper type and the Kmk item name of the row that
                            // gets a single line inserted directly above it.
                            var addItemAxis = new List<PTuple<NpcPaperType, string>>()
                                {
                                    PTuple.Create(NpcPaperType.BS, ShomiItemName), 
                                    PTuple.Create(NpcPaperType.NVS, DecreaseItemName), 
                                    PTuple.Create(NpcPaperType.NVF, DecreaseCauseItemName)
                                };
                            addItemAxis.ForEach(baseAxisName =>
                            {
                                // FindIndex returns the first matching row only. It searches the
                                // list as already modified by earlier pairs, so positions shifted
                                // by a previous insertion are accounted for.
                                int index = koekiAxisList.FindIndex(axis =>
                                {
                                    return axis.NpcPaperType == baseAxisName.Item1 
                                           && axis.ItemNameDictionary != null
                                           && axis.ItemNameDictionary.TryGetValue(FinancialStatementsItemNameType.Kmk, out var kmk) 
                                           && kmk == baseAxisName.Item2;
                                });
                                // -1 means no such row exists. Index 0 is also skipped, because
                                // the new line takes its Layer from the preceding row and there is
                                // none.
                                if (index < 1)
                                {
                                    return;
                                }
                                // The found row supplies only the paper type for the new line.
                                BEFinancialStatementsAxis originAxis = koekiAxisList[index];
                                // Example: if the ShomiItemName row sits at index 5 and index 4
                                // has Layer 2, a BS single line with Layer 2 is inserted at 5 and
                                // the named row moves to 6.
                                int layer = koekiAxisList[index - 1].Layer;
                                // The inserted line carries only a display type, layer and paper
                                // type. Its ItemCode and ItemNameDictionary stay at their
                                // defaults, so later name lookups on it find nothing.
                                koekiAxisList.Insert(index, new BEFinancialStatementsAxis()
                                {
                                    DisplayItemType = FsDisplayItemType.SingleLine,
                                    Layer = layer,
                                    NpcPaperType = originAxis.NpcPaperType,
                                });
                            });
                            return koekiAxisList;
                        // Syafuku23 rebuilds the list in one pass, adding lines around rows as
                        // they stream past. lastAxis remembers the last input row added, of any
                        // paper type, and never points at an inserted line.
                        case NpcProductType.Syafuku23:
                            var axisList = new List<BEFinancialStatementsAxis>();
                            BEFinancialStatementsAxis lastAxis = null;
                            foreach (var axis in axisEnuemrable)
                            {
                                switch (axis.NpcPaperType)
                                {
                                    case NpcPaperType.BS:
                                        axisList.Add(axis);
                                        lastAxis = axis;
                                        if (axis.DisplayItemType == FsDisplayItemType.Calculation)
                                        {
                                            // On the balance sheet, a line follows only the
                                            // asset-total and liability-total calculation rows, at
                                            // the same Layer as that total.
                                            if (axis.ItemCode == ItemCodeDefine.Syafuku.資産の部合計_貸借対照表 ||
                                                axis.ItemCode == ItemCodeDefine.Syafuku.負債の部合計_貸借対照表)
                                            {
                                                axisList.Add(new BEFinancialStatementsAxis()
                                                {
                                                    DisplayItemType = FsDisplayItemType.SingleLine,
                                                    NpcPaperType = axis.NpcPaperType,
                                                    Layer = axis.Layer,
                                                });
                                            }
                                        }
                                        break;
                                    case NpcPaperType.PL:
                                        // A PL chapter gets a line above it unless it is the first
                                        // row seen or directly follows a Header row. Because
                                        // lastAxis spans paper types, a chapter that comes right
                                        // after a BS row still gets one. Lines added for PL leave
                                        // Layer at its default.
                                        if (axis.DisplayItemType == FsDisplayItemType.Chapter &&
                                            lastAxis != null && lastAxis.DisplayItemType != FsDisplayItemType.Header)
                                        {
                                            axisList.Add(new BEFinancialStatementsAxis()
                                            {
                                                DisplayItemType = FsDisplayItemType.SingleLine,
                                                NpcPaperType = axis.NpcPaperType,
                                            });
                                        }
                                        axisList.Add(axis);
                                        lastAxis = axis;
                                        // Every PL chapter also gets a line below it. Example: PL
                                        // input Header, chapter A, Kmk, chapter B becomes Header,
                                        // A, line, Kmk, line, B, line.
                                        if (axis.DisplayItemType == FsDisplayItemType.Chapter)
                                        {
                                            axisList.Add(new BEFinancialStatementsAxis()
                                            {
                                                DisplayItemType = FsDisplayItemType.SingleLine,
                                                NpcPaperType = axis.NpcPaperType,
                                            });
                                        }
                                        break;
                                    default:
                                        // Rows of other paper types pass through unchanged but
                                        // still update lastAxis, which affects the leading-line
                                        // check for the next PL chapter.
                                        axisList.Add(axis);
                                        lastAxis = axis;
                                        break;
                                }
                            }
                            return axisList;
                        default:
                            // Unknown product types are rejected here.
                            throw new TormetoArgumentException("想定していない製品種別が指定されました");
                    }
                }

                /// <summary>
                /// 不要な線を削除する。
                /// </summary>
                public static List<BEFinancialStatementsAxis> RemoveAxis(IEnumerable<BEFinancialStatementsAxis> axisEnumerable, NpcProductType productType)
                {
                    // Works on a copy of the sequence, so the caller's collection keeps its rows.
                    // The row objects themselves are shared with the input.
                    var axisList = new List<BEFinancialStatementsAxis>(axisEnumerable);
                    switch (productType)
                    {
                        case NpcProductType.Koeki20:
                            // Koeki20 drops only the DepositTopKmk rows of the INV paper.
                            axisList.RemoveAll(axis => axis.NpcPaperType == NpcPaperType.INV &&
                                                       axis.DisplayItemType == FsDisplayItemType.DepositTopKmk);
                            break;
                        case NpcProductType.Koeki62:
                            // Koeki62 marks rows in a set and removes them after the scan. This
                            // way, IsRemoveLine's look at the row at i+1 still sees the unmodified
                            // list, including rows already marked for removal.
                            var removeAxis = new HashSet<BEFinancialStatementsAxis>();
                            for (var i = 0; i < axisList.Count; i++)
                            {
                                var axis = axisList[i];
                                // Only BS and NVS rows are candidates. Kmk rows and the
                                // calculation rows listed in RemoveCalculationCode are dropped
                                // outright, and the remaining rows go through IsRemoveLine.
                                if (axis.NpcPaperType != NpcPaperType.BS && axis.NpcPaperType != NpcPaperType.NVS)
                                {
                                    continue;
                                }
                                if (IsKmkItem(axis.DisplayItemType))
                                {
                                    removeAxis.Add(axis);
                                }
                                else if (IsCalculationItem(axis.DisplayItemType) 
                                         && RemoveCalculationCode.Contains(axis.ItemCode))
                                {
                                    removeAxis.Add(axis);
                                }
                                else if(IsRemoveLine(axisList, i))
                                {
                                    removeAxis.Add(axis);
                                }
                            }
                            axisList.RemoveAll(axis => removeAxis.Contains(axis));
                            break;
                        case NpcProductType.Syafuku23:
                            // Syafuku23 drops the balance-sheet chapter rows and leaves every
                            // other row.
                            axisList.RemoveAll(axis => axis.NpcPaperType == NpcPaperType.BS &&
                                                       axis.DisplayItemType == FsDisplayItemType.Chapter);
                            break;
                        default:
                            // This path throws TormetoException, while AddSingleLine throws
                            // TormetoArgumentException for the same case.
                            throw new TormetoException("想定していない製品種別が設定されています。");
                    }
                    return axisList;
                }

                /// <summary>
                /// 削除対象の単線か？
                /// </summary>
                private static bool IsRemoveLine(List<BEFinancialStatementsAxis> axisList, int index)
                {
                    // Only line items on BS or NVS can be removed here. An index at or past the
                    // end returns false instead of throwing.
                    if (index >= axisList.Count)
                    {
                        return false;
                    }
                    var target = axisList[index];
                    if (!IsLineItem(target.DisplayItemType))
                    {
                        return false;
                    }
                    switch (target.NpcPaperType)
                    {
                        case NpcPaperType.BS:
                            // On BS, a line is a candidate when it has a value on layer 2 or layer
                            // 3; lines with neither are kept.
                            if (!LayerTool.HasValue(LayerType.Layer2, target) && !LayerTool.HasValue(LayerType.Layer3, target))
                            {
                                return false;
                            }
                            break;
                        case NpcPaperType.NVS:
                            // On NVS the rule is stricter: both layer 2 and layer 3 must have a
                            // value, otherwise the line is kept.
                            if (!LayerTool.HasValue(LayerType.Layer2, target) || !LayerTool.HasValue(LayerType.Layer3, target))
                            {
                                return false;
                            }
                            break;
                        default:
                            return false;
                    }
                    int nextIndex = index + 1;
                    // The last row has no successor, so once the layer test passes it is always
                    // removed.
                    var nextTarget = nextIndex < axisList.Count ? axisList[nextIndex] : null;
                    if (nextTarget != null && nextTarget.ItemNameDictionary != null &&
                        nextTarget.ItemNameDictionary.TryGetValue(FinancialStatementsItemNameType.Kmk, out var name))
                    {
                        // A line directly above a row bearing one of the three section names is
                        // spared. This keeps the separators that AddSingleLine places there for
                        // Koeki62.
                        if (HasSingleLineItemName.Contains(name))
                        {
                            return false;
                        }
                    }
                    return true;
                }

                /// <summary>
                /// ヘッダー行を当期純資産欄や財政状態増減の部欄と結合する
                /// </summary>
                public static List<BEFinancialStatementsAxis> JoinHeadLine(IEnumerable<BEFinancialStatementsAxis> axisEnumerable, NpcProductType productType)
                {
                    var axisList = new List<BEFinancialStatementsAxis>(axisEnumerable);
                    // Only Koeki62 joins head lines. Every other product, including unknown
                    // values, gets an unchanged copy without an exception.
                    if (productType != NpcProductType.Koeki62)
                    {
                        return axisList;
                    }

                    // Only totals with these item codes absorb a preceding head line; any other
                    // calculation row is left alone.
                    var headJoinTarget = new HashSet<string>()
                    {
                        ItemCodeDefine.Koeki62.流動資産合計,
                        ItemCodeDefine.Koeki62.基本財産合計,
                        ItemCodeDefine.Koeki62.その他固定資産合計,
                        ItemCodeDefine.Koeki62.流動負債合計,
                        ItemCodeDefine.Koeki62.固定負債合計,
                    };
                    var removeTarget = new HashSet<BEFinancialStatementsAxis>();
                    // Starts at 1 because each candidate is compared with the row before it.
                    for (int i = 1; i < axisList.Count; i++)
                    {
                        var axis = axisList[i];
                        if (!IsCalculationItem(axis.DisplayItemType) || !headJoinTarget.Contains(axis.ItemCode))
                        {
                            continue;
                        }
                        var prevAxis = axisList[i - 1];
                        // The head line must be immediately above the total. With any row in
                        // between, both rows stay as they are.
                        if (prevAxis.DisplayItemType != FsDisplayItemType.HeadLine)
                        {
                            continue;
                        }
                        // The total row object itself is modified, so the change is also visible
                        // through the input sequence. Example: a HeadLine H followed by the 流動資産合計
                        // total becomes one row, the total with H's LayoutId, Indent and item
                        // names; H is then removed.
                        axis.LayoutId = prevAxis.LayoutId;
                        axis.Indent = prevAxis.Indent;
                        axis.ItemNameDictionary = prevAxis.ItemNameDictionary;
                        removeTarget.Add(prevAxis);
                    }
                    // Removing only after the loop keeps indices and prevAxis lookups pointing
                    // into the unmodified list.
                    axisList.RemoveAll(axis => removeTarget.Contains(axis));
                    return axisList;
                }

                /// <summary>
                /// Koeki62 calculation codes that RemoveAxis drops on BS and NVS without any
                /// further check.
                /// </summary>
                private static readonly HashSet<string> RemoveCalculationCode = new HashSet<string>()
                {
                    ItemCodeDefine.Koeki62.現金預金, 
                    ItemCodeDefine.Koeki62.うち基本,
                    ItemCodeDefine.Koeki62.うち当期正味財産増加額, 
                    ItemCodeDefine.Koeki62.うち当期正味財産減少額,
                };
                /// <summary>
                /// Kmk names whose row keeps the line directly above it in IsRemoveLine.
                /// </summary>
                private static readonly HashSet<string> HasSingleLineItemName = new HashSet<string>()
                {
                    ShomiItemName, DecreaseItemName, DecreaseCauseItemName
                };


                /// <summary>
                /// 科目の項目をレイアウトと状態で移動する。
                /// </summary>
                public static void MoveItemName(IEnumerable<BEFinancialStatementsAxis> axisEnumerable, NpcProductType productType)
                {
                    // Changes the axis objects in place and returns nothing. Koeki62, and any
                    // other value, leave all rows untouched without an exception.
                    switch (productType)
                    {
                        case NpcProductType.Koeki20:
                            foreach (var axis in axisEnumerable)
                            {
                                // For Koeki20, only INV rows are rewritten.
                                if (axis.NpcPaperType != NpcPaperType.INV)
                                {
                                    continue;
                                }
                                string itemName;
                                // The source key depends on the display type: RightKmk for Kmk and
                                // CashCalculation rows, LocationQuantity for DepositKmk, and
                                // LeftKmk for Calculation and HeadLine. The name is removed under
                                // its old key and added under Kmk, so it moves rather than being
                                // duplicated.
                                switch (axis.DisplayItemType)
                                {
                                    case FsDisplayItemType.Kmk:
                                    case FsDisplayItemType.CashCalculation:
                                        if (axis.ItemNameDictionary == null || 
                                            !axis.ItemNameDictionary.TryGetValue(FinancialStatementsItemNameType.RightKmk, out itemName))
                                        {
                                            // continue inside the switch moves on to the next
                                            // axis. Rows without a dictionary, or without the
                                            // source key, are left as they are.
                                            continue;
                                        }
                                        axis.ItemNameDictionary.Remove(FinancialStatementsItemNameType.RightKmk);
                                        break;
                                    case FsDisplayItemType.DepositKmk:
                                        if (axis.ItemNameDictionary == null ||
                                            !axis.ItemNameDictionary.TryGetValue(FinancialStatementsItemNameType.LocationQuantity, out itemName))
                                        {
                                            continue;
                                        }
                                        axis.ItemNameDictionary.Remove(FinancialStatementsItemNameType.LocationQuantity);
                                        break;
                                    case FsDisplayItemType.Calculation:
                                    case FsDisplayItemType.HeadLine:
                                        if (axis.ItemNameDictionary == null ||
                                            !axis.ItemNameDictionary.TryGetValue(FinancialStatementsItemNameType.LeftKmk, out itemName))
                                        {
                                            continue;
                                        }
                                        axis.ItemNameDictionary.Remove(FinancialStatementsItemNameType.LeftKmk);
                                        break;
                                    default:
                                        continue;
                                }
                                // Reached only when a source name was found and removed by one of
                                // the cases above.
                                axis.ItemNameDictionary.Add(FinancialStatementsItemNameType.Kmk, itemName);
                            }
                            break;
                        case NpcProductType.Syafuku23:
                            foreach (var axis in axisEnumerable)
                            {
                                if (axis.NpcPaperType != NpcPaperType.INV)
                                {
                                    continue;
                                }
                                if (axis.DisplayItemType != FsDisplayItemType.Kmk)
                                {
                                    continue;
                                }
                                // Syafuku23 moves a name only on INV Kmk rows whose data type is
                                // HojoLine.
                                if (axis.KmkDataType != DataType.HojoLine)
                                {
                                    continue;
                                }
                                string locationQuantity = null;
                                // Rows without a LocationQuantity entry keep their names
                                // unchanged.
                                if (axis.ItemNameDictionary.TryGetValue(FinancialStatementsItemNameType.LocationQuantity, out locationQuantity))
                                {
                                    axis.ItemNameDictionary.Remove(FinancialStatementsItemNameType.LocationQuantity);
                                    axis.ItemNameDictionary.Add(FinancialStatementsItemNameType.Kmk, locationQuantity);
                                }
                            }
                            break;
                        case NpcProductType.Koeki62:
                        default:
                            break;
                    }
                }

                /// <summary>
                /// レイアウトのインデントを調整する。
                /// </summary>
                public static List<BEFinancialStatementsLayout> AdjustLayoutIndent(IEnumerable<BEFinancialStatementsLayout> layoutEnumerable)
                {
                    // Builds a new list. Layouts outside BS, IE and IB, and those whose
                    // ConvertIndentCount is below 3, are added as the same instances.
                    var result = new List<BEFinancialStatementsLayout>();
                    foreach (var layout in layoutEnumerable)
                    {
                        if (layout.NpcPaperType != NpcPaperType.BS && layout.NpcPaperType != NpcPaperType.IE && layout.NpcPaperType != NpcPaperType.IB)
                        {
                            result.Add(layout);
                            continue;
                        }
                        if (IndentTool.ConvertIndentCount(layout.Indent) < 3)
                        {
                            result.Add(layout);
                            continue;
                        }
                        // Deeper layouts are cloned before the indent is lowered to Indent2, so
                        // the input layout objects are never modified. Example: a BS layout
                        // converting to 4 comes back as a clone at Indent2, while one converting
                        // to 2 is passed through as is.
                        var clone = layout.Clone();
                        clone.Indent = IndentCount.Indent2;
                        result.Add(clone);
                    }
                    return result;
                }
            }
        }

        /// <summary>
        /// Item-code constants grouped by product. The same code string can appear in more than one
        /// group under different names (for example "F0010" in Koeki20 and Syafuku), so a code is
        /// only meaningful together with its product type.
        /// </summary>
        public static class ItemCodeDefine
        {
            /// <summary>
            /// Koeki20 item codes, referenced as ItemCodeDefine.Koeki20 members.
            /// </summary>
            public static class Koeki20
            {
                public const string 基金 = "F0010";
                public const string 指定正味財産合計 = "F0011";
                public const string 一般正味財産 = "F0012";
                public const string 代替基金 = "F0013";
                public const string その他一般正味財産 = "F0014";
                public const string 一般正味財産合計 = "F0015";
                public const string 正味財産合計 = "F0016";
                public const string 税引前一般正味財産増減額_正味財産増減計算書 = "F0108";
                public const string 一般正味財産期首残高 = "F0110";
                public const string 一般正味財産期首残高調整額_正味財産増減計算書 = "F0111";
                public const string 一般正味財産期末残高 = "F0112";
                public const string 指定正味財産期首残高 = "F0114";
                public const string 指定正味財産期末残高 = "F0115";
                public const string 基金期首残高 = "F0117";
                public const string 基金期末残高 = "F0118";
                public const string 正味財産期末残高 = "F0119";
                public const string 他会計振替前当期一般正味財産増減額_正味財産増減計算書 = "F0120";
                public const string 税引前一般正味財産増減額_予算対比正味財産増減計算書 = "F0208";
                public const string 一般正味財産期首残高調整額_予算対比正味財産増減計算書 = "F0211";
                public const string 他会計振替前当期一般正味財産増減額_予算対比正味財産増減計算書 = "F0220";
                public const string 税引前一般正味財産増減額_収支予算書 = "F0308";
                public const string 一般正味財産期首残高調整額_収支予算書 = "F0311";
                public const string 他会計振替前当期一般正味財産増減額_収支予算書 = "F0320";
                public const string 小計_収支計算書 = "F0402";
                public const string 予備費 = "F0410";
                public const string 予備費からの振替 = "F0411";
                public const string 前期繰越収支差額 = "F0413";
                public const string 次期繰越収支差額 = "F0414";
                public const string 小計_収支予算書収支 = "F0502";
            }
            /// <summary>
            /// Koeki62 item codes. RemoveCalculationCode and JoinHeadLine's target set draw on this
            /// group.
            /// </summary>
            public static class Koeki62
            {
                public const string 現金預金 = "F0700";
                public const string 流動資産合計 = "F0701";
                public const string 基本財産合計 = "F0702";
                public const string その他固定資産合計 = "F0703";
                public const string 流動負債合計 = "F0706";
                public const string 固定負債合計 = "F0707";
                public const string 負債合計 = "F0708";
                public const string 正味財産 = "F0709";
                public const string うち基本 = "F0710";
                public const string うち当期正味財産増加額 = "F0711";
                public const string うち当期正味財産減少額 = "F0712";
                public const string 負債及び正味財産合計 = "F0713";
                public const string 前期繰越収支差額 = "F0801";
                public const string 予備費 = "F0803";
                public const string 予備費からの振替 = "F0804";
                public const string 次期繰越収支差額 = "F0807";
                public const string 当期収支差額_増加の部_ストック式 = "F0901";
                public const string 当期収支差額_減少の部_ストック式 = "F0905";
                public const string 前期繰越正味財産額_ストック式 = "F0910";
                public const string 期末正味財産合計額_ストック式 = "F0911";
                public const string 有価証券売却益_フロー式 = "F1000";
                public const string 固定資産売却益_フロー式 = "F1001";
                public const string 固定資産受贈額_フロー式 = "F1002";
                public const string 退職給与引当金取崩額_フロー式 = "F1003";
                public const string その他負債減少額_フロー式 = "F1004";
                public const string 有価証券売却損_フロー式 = "F1006";
                public const string 固定資産売却損_フロー式 = "F1007";
                public const string 固定資産除去額_フロー式 = "F1008";
                public const string 減価償却額_フロー式 = "F1009";
                public const string 災害損失額_フロー式 = "F1010";
                public const string 貸倒引当金繰入額_フロー式 = "F1011";
                public const string 徴収不能額_フロー式 = "F1012";
                public const string 賞与引当金繰入額_フロー式 = "F1013";
                public const string 退職給与引当金繰入額_フロー式 = "F1014";
                public const string その他負債増加額_フロー式 = "F1015";
                public const string 期末正味財産合計額_フロー式 = "F1019";
            }

            /// <summary>
            /// Syafuku item codes, used by AddSingleLine's balance-sheet check and by
            /// ExpandedCodeDictionary. Several names carry a suffix naming a statement, because the
            /// same item has a different code on each statement it appears in.
            /// </summary>
            public static class Syafuku
            {
                public const string 流動資産_貸借対照表 = "F0000";
                public const string 固定資産_貸借対照表 = "F0002";
                public const string 資産の部合計_貸借対照表 = "F0005";
                public const string 流動負債_貸借対照表 = "F0006";
                public const string 固定負債_貸借対照表 = "F0007";
                public const string 負債の部合計_貸借対照表 = "F0008";
                public const string 基本金_貸借対照表 = "F0009";
                public const string 基金_貸借対照表 = "F0010";
                public const string 元入金_貸借対照表 = "F0011";
                public const string 国庫補助金等特別積立金_貸借対照表 = "F0012";
                public const string その他の積立金_貸借対照表 = "F0013";
                public const string 次期繰越活動増減差額_貸借対照表 = "F0014";
                public const string うち当期活動増減差額_貸借対照表 = "F0015";
                public const string 純資産の部合計_貸借対照表 = "F0016";
                public const string 負債及び純資産の部合計_貸借対照表 = "F0017";


                public const string サービス活動収益計_事業活動計算書 = "F0100";
                public const string 就労支援事業費用 = "F0101";
                public const string 就労支援事業販売原価_事業活動計算書 = "F0102";
                public const string 授産事業費用 = "F0105";
                public const string サービス活動費用計_事業活動計算書 = "F0107";
                public const string サービス活動増減差額_事業活動計算書 = "F0108";
                public const string サービス活動外収益計_事業活動計算書 = "F0109";
                public const string サービス活動外費用計_事業活動計算書 = "F0110";
                public const string サービス活動外増減差額_事業活動計算書 = "F0111";
                public const string 経常増減差額_事業活動計算書 = "F0112";
                public const string 特別収益計_事業活動計算書 = "F0113";
                public const string 特別費用計_事業活動計算書 = "F0114";
                public const string 特別増減差額_事業活動計算書 = "F0115";
                public const string 税引前当期活動増減差額_事業活動計算書 = "F0116";
                public const string 当期活動増減差額_事業活動計算書 = "F0117";
                public const string 前期繰越活動増減差額 = "F0118";
                public const string 次期繰越活動増減差額_事業活動計算書 = "F0120";


                public const string 事業活動収入計 = "F0200";
                public const string 就労支援事業支出_資金収支計算書 = "F0201";
                public const string 就労支援事業販売原価支出_資金収支計算書 = "F0202";
                public const string 就労支援事業製造原価支出 = "F0203";
                public const string 就労支援事業販管費支出 = "F0204";
                public const string 事業活動支出計 = "F0205";
                public const string 事業活動資金収支差額 = "F0206";
                public const string 施設整備等収入計 = "F0207";
                public const string 施設整備等支出計 = "F0208";
                public const string 施設整備等資金収支差額 = "F0209";
                public const string その他の活動収入計 = "F0210";
                public const string その他の活動支出計 = "F0211";
                public const string その他の活動資金収支差額 = "F0212";
                public const string 予備費 = "F0213";
                public const string 予備費からの振替 = "F0214";
                public const string 当期資金収支差額合計 = "F0215";
                public const string 前期末支払資金残高 = "F0216";
                public const string 当期末支払資金残高 = "F0217";

                public const string 財産目録_現金預金 = "F0600";
                public const string 財産目録_現金 = "F0601";
                public const string 財産目録_流動負債合計 = "F0607";
                public const string 財産目録_固定負債合計 = "F0608";

                public const string 事業活動収入計_資金収支予算書 = "F0700";
                public const string 就労支援事業支出_資金収支予算書 = "F0701";
                public const string 就労支援事業販売原価支出_資金収支予算書 = "F0702";
                public const string 就労支援事業製造原価支出_資金収支予算書 = "F0703";
                public const string 就労支援事業販管費支出_資金収支予算書 = "F0704";
                public const string 事業活動支出計_資金収支予算書 = "F0705";
                public const string 事業活動資金収支差額_資金収支予算書 = "F0706";
                public const string 施設整備等収入計_資金収支予算書 = "F0707";
                public const string 施設整備等支出計_資金収支予算書 = "F0708";
                public const string 施設整備等資金収支差額_資金収支予算書 = "F0709";
                public const string その他の活動収入計_資金収支予算書 = "F0710";
                public const string その他の活動支出計_資金収支予算書 = "F0711";
                public const string その他の活動資金収支差額_資金収支予算書 = "F0712";
                public const string 予備費_資金収支予算書 = "F0713";
                public const string 当期資金収支差額合計_資金収支予算書 = "F0714";
                public const string 前期末支払資金残高_資金収支予算書 = "F0715";
                public const string 当期末支払資金残高_資金収支予算書 = "F0716";

                public const string 就労支援事業販売原価_就労支援事業別事業活動明細書 = "F0802";
                public const string 合計_就労支援事業別事業活動明細書 = "F0804";
                public const string 差引_就労支援事業別事業活動明細書 = "F0805";
            }
        }
    }
}
