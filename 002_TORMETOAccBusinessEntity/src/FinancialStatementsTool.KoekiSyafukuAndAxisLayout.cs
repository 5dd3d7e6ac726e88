/*
 * Rewrites built statement rows and builds the axis list that lays out a financial statement. The
 * Koeki20 helper folds an INV deposit heading row into the deposit row that follows it. The
 * Syafuku helper regroups INV rows so that a top account followed by sub-account lines is shown
 * through its first sub-account, and it can insert subtotal rows. FinancialStatementsAxis keeps
 * one extraction condition plus output-layout lists and builds account and sub-account
 * dictionaries in its constructor. GetAxis then runs a fixed pipeline of steps, each taking the
 * list the previous step produced. MergeAxisFromLayout is the first step: it skips ignored layout
 * ids and turns each remaining layout into axis entries by display type.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using TORMETO.BaseFramework;

namespace TORMETO.Acc.BusinessEntity
{
    /// <summary>
    /// 財務諸表作成ツールクラス
    /// </summary>
    public static partial class FinancialStatementsTool
    {
        #region 内部親集計の計算クラス
        private partial class ParentCalculationManagerFinancialStatements<T>
            where T : BEFinancialStatementsBase
        {
            #region  特化ロジック用ツリーアイテム
            private partial class TreeItem
            {
                public List<T> ChildFinancialStatementsList { get; } = new List<T>(); // 直下の子供
                public List<T> Is0YenCalculationList { get; } = new List<T>();
                /// <summary>
                /// Wraps one statement row. Both lists start empty.
                /// </summary>
                internal TreeItem(T trialBalance)
                {
                    this.m_FinancialStatements = trialBalance;
                }
            }
            #endregion
        }
        #endregion

        #region 公益法人ロジック
        /// <summary>
        /// Holds the INV deposit-heading fold applied to finished statement rows.
        /// </summary>
        private static class FinancialStatementsToolKoeki20
        {
            /// <summary>
            /// Works on a new list, so the caller's sequence is not reordered. The row objects are
            /// shared, though, and the deposit row is changed in place. Only the first INV
            /// DepositTopKmk row is handled. Example: [A, Top(INV), Dep(DepositKmk)] becomes [A,
            /// Dep], with Dep now shown as DepositTopKmk and carrying Top's RightKmk name.
            /// </summary>
            internal static List<BEFinancialStatements> MergeDepositTopKmk(IEnumerable<BEFinancialStatements> financialStatementsEnumerable)
            {
                var financialStatementsList = new List<BEFinancialStatements>(financialStatementsEnumerable);
                // FindIndex returns the first match only, so any later INV heading rows are left
                // untouched.
                int topKmkIndex = financialStatementsList.FindIndex(target => target.DisplayItemType == FsDisplayItemType.DepositTopKmk &&
                                                                              target.PaperType == NpcPaperType.INV);
                // With no heading row, the copied list is returned with the same rows in the same
                // order.
                if (topKmkIndex < 0)
                {
                    return financialStatementsList;
                }
                var topKmkItem = financialStatementsList[topKmkIndex];
                // Keeps topKmkIndex + 1 in range. A heading on the last row has nothing to fold
                // into and is only removed.
                if (topKmkIndex < financialStatementsList.Count - 1)
                {
                    var depositKmkItem = financialStatementsList[topKmkIndex + 1];
                    if (depositKmkItem.DisplayItemType == FsDisplayItemType.DepositKmk)
                    {
                        // The deposit row takes over the heading's display type, so it is drawn in
                        // the heading's place.
                        depositKmkItem.DisplayItemType = topKmkItem.DisplayItemType;
                        string itemName;
                        // The name is copied only when the heading has a RightKmk entry. Otherwise
                        // the deposit row keeps its own name.
                        if (topKmkItem.ItemNameDictionary.TryGetValue(FinancialStatementsItemNameType.RightKmk,
                                                                      out itemName))
                        {
                            // Remove before Add, because Dictionary.Add throws when the key is
                            // already present.
                            depositKmkItem.ItemNameDictionary.Remove(FinancialStatementsItemNameType.RightKmk);
                            depositKmkItem.ItemNameDictionary.Add(FinancialStatementsItemNameType.RightKmk,
                                                                  itemName);
                        }
                    }
                }
                // The heading row is dropped whether or not a deposit row took over its type.
                financialStatementsList.Remove(topKmkItem);
                return financialStatementsList;
            }
        }
        #endregion

        #region 社福区ロジック
        private static class FinancialStatementsToolSyafuku
        {
            /// <summary>
            /// Kmk name given to every subtotal row built by CreateSubTotal.
            /// </summary>
            private const string SubTotalString = "小計";
            /// <summary>
            /// Builds a new INV SubTotal row that carries only Money3, with HasMoney3 set so the
            /// amount is shown. All other amounts keep their defaults.
            /// </summary>
            private static BEFinancialStatements CreateSubTotal(decimal money)
            {
                return new BEFinancialStatements
                {
                    DisplayItemType = FsDisplayItemType.SubTotal,
                    Money3 = money,
                    HasMoney3 = true,
                    ItemNameDictionary = new Dictionary<FinancialStatementsItemNameType, string>
                    {
                        {FinancialStatementsItemNameType.Kmk, SubTotalString}
                    },
                    PaperType = NpcPaperType.INV
                };
            }

            /// <summary>
            /// Groups rows by PaperType. GroupBy keeps the order in which keys first appear and the
            /// order within each group, so [INV a, BS b, INV c] comes out as [INV a, INV c, BS b].
            /// Non-INV groups pass through unchanged. Within the INV group a small state machine
            /// runs: a TopKmk opens a block, sub-account lines and inventory-edit rows after it are
            /// collected, and any other row closes the block before being emitted.
            /// </summary>
            public static List<BEFinancialStatements> MergeTopKmk(List<BEFinancialStatements> financialStatementsEnumerable)
            {
                var financialStatementsList = new List<BEFinancialStatements>();
                foreach (var paperGroup in financialStatementsEnumerable.GroupBy(financialStatements => financialStatements.PaperType))
                {
                    if (paperGroup.Key != NpcPaperType.INV)
                    {
                        financialStatementsList.AddRange(paperGroup);
                        continue;
                    }
                    // State of the open block. topKmk is null whenever no block is open.
                    BEFinancialStatements topKmk = null;
                    BEFinancialStatements topHojo = null;
                    var topKmkINVEditList = new List<BEFinancialStatements>();
                    var topHojoINVEditList = new List<BEFinancialStatements>();
                    var elseHojoList = new List<BEFinancialStatements>();
                    // Flushes the open block through CreateTopKmkHojoList and resets all state. It
                    // does nothing when no block is open. It runs before a new TopKmk, before any
                    // row that does not belong to a block, and once at the end of the group.
                    Action proc = () =>
                    {
                        if (topKmk == null)
                        {
                            return;
                        }
                        financialStatementsList.AddRange(CreateTopKmkHojoList(topKmk, topKmkINVEditList, topHojo, topHojoINVEditList, elseHojoList));
                        topKmk = null;
                        topHojo = null;
                        topKmkINVEditList.Clear();
                        topHojoINVEditList.Clear();
                        elseHojoList.Clear();
                    };
                    foreach (var financialStatements in paperGroup)
                    {
                        switch (financialStatements.DisplayItemType)
                        {
                            // Flushing first keeps two consecutive top accounts in separate
                            // blocks.
                            case FsDisplayItemType.TopKmk:
                                proc();
                                topKmk = financialStatements;
                                break;
                            case FsDisplayItemType.Kmk:
                                // Sub-account lines join a block only while one is open. A
                                // sub-account line with no open top is emitted as it is.
                                if (financialStatements.KmkDataType == DataType.HojoLine && topKmk != null)
                                {
                                    // The first sub-account line becomes topHojo. Later ones go to
                                    // elseHojoList in arrival order.
                                    if (topHojo == null)
                                    {
                                        topHojo = financialStatements;
                                    }
                                    else
                                    {
                                        elseHojoList.Add(financialStatements);
                                    }
                                }
                                else
                                {
                                    proc();
                                    financialStatementsList.Add(financialStatements);
                                }
                                break;
                            // Each inventory-edit row is attached to the part of the block that is
                            // current. With no block open it goes straight to the output. Before
                            // any sub-account line it belongs to the top. After the first
                            // sub-account line it belongs to topHojo. After a second one it stays
                            // in elseHojoList next to its line.
                            case FsDisplayItemType.InventoryEdit:
                                if (topKmk == null)
                                {
                                    financialStatementsList.Add(financialStatements);
                                }
                                else if (topHojo == null)
                                {
                                    topKmkINVEditList.Add(financialStatements);
                                }
                                else if (elseHojoList.Count == 0)
                                {
                                    topHojoINVEditList.Add(financialStatements);
                                }
                                else
                                {
                                    elseHojoList.Add(financialStatements);
                                }
                                break;
                            // Any other row type ends the open block and is then emitted in its
                            // own position.
                            default:
                                proc();
                                financialStatementsList.Add(financialStatements);
                                break;
                        }
                    }
                    // Flushes the last block of the INV group, which has no closing row after it.
                    proc();
                }
                return financialStatementsList;
            }

            /// <summary>
            /// Builds the output rows for one block. With no sub-account, the top row is demoted to
            /// a plain Kmk and followed by its edit rows. With a sub-account, the first sub-account
            /// row replaces the top: it takes the top's display type and Kmk name, and the top row
            /// itself is not emitted. The top's edit-row names are then moved position by position
            /// onto the sub-account's edit rows, followed by the other sub-account lines and
            /// possibly a subtotal.
            /// </summary>
            private static List<BEFinancialStatements> CreateTopKmkHojoList(BEFinancialStatements topKmk, List<BEFinancialStatements> topKmkINVEditList, BEFinancialStatements topHojo, List<BEFinancialStatements> topHojoINVEditList, List<BEFinancialStatements> elseHojoList)
            {
                var financialStatementsList = new List<BEFinancialStatements>();
                if (topKmk == null)
                {
                    return financialStatementsList;
                }
                if (topHojo == null)
                {
                    // Changes the shared row's type, so the top row now appears as an ordinary
                    // account line.
                    topKmk.DisplayItemType = FsDisplayItemType.Kmk;
                    financialStatementsList.Add(topKmk);
                    financialStatementsList.AddRange(topKmkINVEditList);
                    return financialStatementsList;
                }
                // topKmk was always set from a TopKmk row, so this makes the sub-account row
                // display as the top account.
                topHojo.DisplayItemType = topKmk.DisplayItemType;
                // Remove before Add, because Add throws on an existing key. The sub-account row
                // now shows the top account's name.
                topHojo.ItemNameDictionary.Remove(FinancialStatementsItemNameType.Kmk);
                topHojo.ItemNameDictionary.Add(FinancialStatementsItemNameType.Kmk, topKmk.GetItemName(FinancialStatementsItemNameType.Kmk));
                financialStatementsList.Add(topHojo);
                if (topKmkINVEditList.Count != 0)
                {
                    // Holds created rows that have blank names. They are appended only when a
                    // later named row is created, so trailing blank rows are dropped. Example: top
                    // names ["x", "", "y"] with no sub-account edit rows gives new rows "x", "",
                    // "y". Top names ["x", "", ""] with one sub-account edit row h0 renames h0 to
                    // "x" and adds nothing else.
                    var scrachINVEditList = new List<BEFinancialStatements>();
                    for (int i = 0; i < topKmkINVEditList.Count; i++)
                    {
                        string itemName = topKmkINVEditList[i].GetItemName(FinancialStatementsItemNameType.Kmk);
                        // The i-th edit row of the top is paired with the i-th edit row of the
                        // sub-account. Beyond that count, new rows are created.
                        if (i < topHojoINVEditList.Count)
                        {
                            // A blank top name leaves the paired sub-account edit row's name as it
                            // was.
                            if (!string.IsNullOrEmpty(itemName))
                            {
                                var item = topHojoINVEditList[i];
                                item.ItemNameDictionary.Remove(FinancialStatementsItemNameType.Kmk);
                                item.ItemNameDictionary.Add(FinancialStatementsItemNameType.Kmk, itemName);
                            }
                        }
                        else
                        {
                            // The new edit row copies layout, paper and layer from topHojo.
                            // OrderNumber is the 1-based position i + 1, and InsertPositionHojoId
                            // ties the row to that sub-account.
                            var item = new BEFinancialStatements
                            {
                                LayoutId = topHojo.LayoutId,
                                OrderNumber = i + 1,
                                PaperType = topHojo.PaperType,
                                DisplayItemType = FsDisplayItemType.InventoryEdit,
                                Layer = topHojo.Layer,
                                InsertPositionHojoId = topHojo.HojoId,
                                ItemNameDictionary = new Dictionary<FinancialStatementsItemNameType, string>
                                {
                                    {FinancialStatementsItemNameType.Kmk, itemName}
                                }
                            };
                            if (string.IsNullOrEmpty(itemName))
                            {
                                scrachINVEditList.Add(item);
                            }
                            else
                            {
                                topHojoINVEditList.AddRange(scrachINVEditList);
                                topHojoINVEditList.Add(item);
                                scrachINVEditList.Clear();
                            }
                        }
                    }
                }
                // Output order is: the sub-account row shown as the top, its edit rows, then the
                // remaining sub-account lines with their interleaved edit rows.
                financialStatementsList.AddRange(topHojoINVEditList);
                financialStatementsList.AddRange(elseHojoList);
                // A subtotal is added only when there is more than one sub-account line and the
                // top account is in the asset group but not its cash-and-deposit subgroup. The
                // subtotal carries the top account's Money3.
                if (elseHojoList.Count != 0 && topKmk.Kmk.IsGroupType(NpcKmkAttributeGroupType.Syafuku23_貸借対照表_資産) && !topKmk.Kmk.IsGroupType(NpcKmkAttributeGroupType.Syafuku23_貸借対照表_資産_流動資産_現金預金))
                {
                    financialStatementsList.Add(CreateSubTotal(topKmk.Money3));
                }
                return financialStatementsList;
            }

            /// <summary>
            /// Finds the first INV Calculation row with ItemCode "F0600". It then walks forward,
            /// passing InventoryEdit rows, CashCalculation rows and account rows whose account is
            /// in the cash-and-deposit group. Before the first other row it inserts a subtotal
            /// holding the F0600 row's Money3 and clears that row's amount. If the walk reaches the
            /// end, nothing is inserted and the amount stays on the F0600 row.
            /// </summary>
            public static void AddSubTotal(List<BEFinancialStatements> financialStatementsList, Dictionary<int, BEKmk> kmkDictionary)
            {
                int targetIndex = financialStatementsList.FindIndex(target => target.PaperType == NpcPaperType.INV && target.DisplayItemType == FsDisplayItemType.Calculation && target.ItemCode == "F0600");
                if (targetIndex < 0)
                {
                    return;
                }
                for (int insertIndex = targetIndex + 1; insertIndex < financialStatementsList.Count; insertIndex++)
                {
                    var financialStatements = financialStatementsList[insertIndex];
                    if (financialStatements.DisplayItemType != FsDisplayItemType.InventoryEdit &&
                        financialStatements.DisplayItemType != FsDisplayItemType.CashCalculation)
                    {
                        BEKmk kmk;
                        // The run of rows ends at a row that is not an account item, has KmkId 0,
                        // has an account missing from kmkDictionary, or has an account outside the
                        // cash-and-deposit group.
                        if (!IsKmkItem(financialStatements.DisplayItemType) ||
                            financialStatements.KmkId == 0 ||
                            !kmkDictionary.TryGetValue(financialStatements.KmkId, out kmk) ||
                            !kmk.IsGroupType(NpcKmkAttributeGroupType.Syafuku23_貸借対照表_資産_流動資産_現金預金))
                        {
                            // Moves the amount: the subtotal gets the F0600 total, and the F0600
                            // row's amount is zeroed and marked as absent so it is not shown
                            // twice.
                            BEFinancialStatements target = financialStatementsList[targetIndex];
                            financialStatementsList.Insert(insertIndex, CreateSubTotal(target.Money3));
                            target.Money3 = decimal.Zero;
                            target.HasMoney3 = false;
                            return;
                        }
                    }
                }
            }
        }
        #endregion

        #region 財務諸表軸作成クラス
        /// <summary>
        /// 財務諸表軸クラス
        /// </summary>
        private partial class FinancialStatementsAxis
        {
            #region Fields
            /// <summary>
            /// 財務諸表軸抽出条件
            /// </summary>
            private readonly BEFinancialStatementsAxisCondition m_Condition;
            /// <summary>
            /// Read once from Option in the constructor. It decides which GetAxis steps run.
            /// </summary>
            private readonly bool m_IsAnalysisSheet;
            /// <summary>
            /// Default output layouts. The INV and NVF lists may be null, in which case
            /// MergeAxisFromLayout falls back to this one.
            /// </summary>
            private readonly List<BEKmkOutputLayout> m_KmkOutputLayoutList;
            private readonly List<BEKmkOutputLayout> m_KmkOutputLayoutListForINV;
            private readonly List<BEKmkOutputLayout> m_KmkOutputLayoutListForNVF;
            private readonly DatabaseCollationType m_Collation;
            /// <summary>
            /// Keyed by Id and built once from the condition's lists. Later changes to KmkList or
            /// HojoList are not reflected here.
            /// </summary>
            private readonly Dictionary<int, BEKmk> m_KmkDict;
            private readonly Dictionary<int, BEHojo> m_HojoDict;
            #endregion
            #region Property
            /// <summary>
            /// ヘッダ情報
            /// </summary>
            public BEFinancialStatementsHeader Header
            {
                get
                {
                    return this.Condition.Header;
                }
            }
            /// <summary>
            /// 勘定科目マスタ一覧
            /// </summary>
            public List<BEKmk> KmkList
            {
                get
                {
                    return this.m_Condition.KmkList;
                }
            }
            /// <summary>
            /// 補助科目マスタ一覧
            /// </summary>
            public List<BEHojo> HojoList
            {
                get
                {
                    return this.m_Condition.HojoList;
                }
            }
            /// <summary>
            /// 財務諸表軸抽出条件
            /// </summary>
            public BEFinancialStatementsAxisCondition Condition
            {
                get
                {
                    return m_Condition;
                }
            }
            /// <summary>
            /// Returns the same dictionary instance the constructor built, so changes made by
            /// callers are seen by every method here.
            /// </summary>
            public Dictionary<int, BEKmk> KmkDictionary
            {
                get
                {
                    return this.m_KmkDict;
                }
            }
            public Dictionary<int, BEHojo> HojoDictionary
            {
                get
                {
                    return this.m_HojoDict;
                }
            }
            /// <summary>
            /// Exposes only the default output-layout list, not the INV or NVF lists.
            /// </summary>
            public List<BEKmkOutputLayout> KmkOutputLayoutList
            {
                get
                {
                    return this.m_KmkOutputLayoutList;
                }
            }
            /// <summary>
            /// 勘定科目属性グループ一覧
            /// </summary>
            public List<BEKmkAttributeGroup> KmkAttributeGroupList
            {
                get
                {
                    return this.Condition.KmkAttributeGroupList;
                }
            }
            /// <summary>
            /// 財務諸表レイアウト一覧
            /// </summary>
            public List<BEFinancialStatementsLayout> LayoutList
            {
                get
                {
                    return this.Condition.LayoutList;
                }
            }
            /// <summary>
            /// 財務諸表編集一覧
            /// </summary>
            public List<BEFinancialStatementsEdit> EditList
            {
                get
                {
                    return this.Condition.EditList;
                }
            }
            /// <summary>
            /// 評価額表示区分
            /// </summary>
            public ValuationDisplayType ValuationDisplayType
            {
                get
                {
                    return this.Condition.ValuationDisplayType;
                }
            }
            /// <summary>
            /// オプション（財務諸表軸作成オプション）
            /// </summary>
            public AxisOptionFlags Option
            {
                get
                {
                    return this.Condition.Option;
                }
            }
            public DatabaseCollationType Collation
            {
                get
                {
                    return this.m_Collation;
                }
            }
            public NpcProductType ProductType
            {
                get
                {
                    // Read from Condition.Comp on every access.
                    return this.Condition.Comp.ProductType;
                }
            }
            public int Pattern
            {
                get
                {
                    // Passed to GetIgnoreLayoutId as the pattern used to resolve group types.
                    return this.Condition.Header.Pattern;
                }
            }
            #endregion
            #region Constructor
            /// <summary>
            /// Keeps references to the condition and layout lists without copying them.
            /// ToDictionary throws on a duplicate account or sub-account Id, and on a null KmkList
            /// or HojoList.
            /// </summary>
            public FinancialStatementsAxis(BEFinancialStatementsAxisCondition condition, List<BEKmkOutputLayout> outputLayoutList, List<BEKmkOutputLayout> outputLayoutListForINV, List<BEKmkOutputLayout> outputLayoutListForNVF, DatabaseCollationType collation)
            {
                this.m_Condition = condition;
                this.m_Collation = collation;
                // A flag test, true only when the AnalysisSheet bit is set in Option.
                this.m_IsAnalysisSheet = (condition.Option & AxisOptionFlags.AnalysisSheet) == AxisOptionFlags.AnalysisSheet;
                this.m_KmkOutputLayoutList = outputLayoutList;
                this.m_KmkOutputLayoutListForINV = outputLayoutListForINV;
                this.m_KmkOutputLayoutListForNVF = outputLayoutListForNVF;
                this.m_KmkDict = condition.KmkList.ToDictionary(kmk => kmk.Id);
                this.m_HojoDict = condition.HojoList.ToDictionary(hojo => hojo.Id);
            }
            #endregion
            #region Method
            /// <summary>
            /// 財務諸表軸を作成します。
            /// </summary>
            /// <returns>財務諸表軸一覧</returns>
            public List<BEFinancialStatementsAxis> GetAxis()
            {
                // 対象データの取得
                var axisList = new List<BEFinancialStatementsAxis>();

                // Starts from the condition's layout list and may be replaced by one of the
                // adjusted lists below.
                List<BEFinancialStatementsLayout> layoutList = LayoutList;
                // Only when the application id equals "Ssc20" is the layout list passed through
                // SwitchLayoutSuffix.
                if (ApplicationConfig.AppId == "Ssc20")
                {
                    layoutList = SwitchLayoutSuffix(LayoutList);
                }
                // Indentation is adjusted only for analysis sheets of the Koeki62 product.
                if (this.m_IsAnalysisSheet && this.ProductType == NpcProductType.Koeki62)
                {
                    layoutList = AxisToolAnalysisSheet.AdjustLayoutIndent(layoutList);
                }
                // The chosen layoutList drives the axis build here and the inventory-edit merge
                // below. MergeCalculationAxis, however, checks order numbers against the
                // LayoutList property directly. Each later step takes the list produced by the
                // earlier ones, so this order must be kept.
                MergeAxisFromLayout(axisList, layoutList);
                MergeChildKmk(this.KmkList, this.HojoList, axisList, this.ValuationDisplayType, this.Option, this.Collation, this.ProductType);
                axisList = RemoveAxis(axisList);
                // Analysis sheets get their line, removal and headline handling before the edit
                // merge.
                if (this.m_IsAnalysisSheet)
                {
                    axisList = AxisToolAnalysisSheet.AddSingleLine(axisList, ProductType);
                    axisList = AxisToolAnalysisSheet.RemoveAxis(axisList, ProductType);
                    axisList = AxisToolAnalysisSheet.JoinHeadLine(axisList, ProductType);
                }
                // Runs in both modes, after the analysis-only steps and before the inventory-edit
                // merge.
                MergeAxisFromEdit(axisList);
                // Top-account marking for Syafuku23 and the inventory-edit merge apply only to
                // ordinary statements.
                if (!this.m_IsAnalysisSheet)
                {
                    if (this.ProductType == NpcProductType.Syafuku23)
                    {
                        AxisToolSyafuku.SetTopKmk(axisList);
                    }
                    axisList = MergeInventoryEdit(axisList, this.Condition.InventoryEditList, layoutList, this.ProductType);
                }
                // Remarks are suppressed on analysis sheets whatever the condition asks for.
                var remarkOutput = this.m_IsAnalysisSheet ? RemarkOutput.None : this.Condition.RemarkOutput;
                axisList = MergeFootNotes(axisList, this.Condition.FootNotesList, remarkOutput);
                if (this.m_IsAnalysisSheet)
                {
                    // Runs last, on the list after footnotes are merged, and only for analysis
                    // sheets.
                    AxisToolAnalysisSheet.MoveItemName(axisList, this.ProductType);
                }
                return axisList;
            }

            /// <summary>
            /// Walks layouts in list order, so axis entries are appended in layout order. An
            /// unsupported display type throws TormetoException and stops the whole build.
            /// </summary>
            private void MergeAxisFromLayout(List<BEFinancialStatementsAxis> axisList, List<BEFinancialStatementsLayout> layoutList)
            {
                // The ignore set is computed once, before the loop, from the full layout list.
                HashSet<int> ignoreLayoutId = GetIgnoreLayoutId(layoutList, this.Option, this.ProductType, this.KmkList, this.Pattern);
                layoutList.ForEach(layout =>
                {
                    if (ignoreLayoutId.Contains(layout.Id))
                    {
                        return;
                    }
                    switch (layout.DisplayItemType)
                    {
                        case FsDisplayItemType.Kmk:
                        case FsDisplayItemType.DepositKmk:
                            List<BEKmkOutputLayout> outputLayoutList;
                            // A paper-specific output-layout list is used only when the layout is
                            // on that paper and the list was supplied.
                            if (layout.NpcPaperType == NpcPaperType.INV && this.m_KmkOutputLayoutListForINV != null)
                            {
                                outputLayoutList = this.m_KmkOutputLayoutListForINV;
                            }
                            else if (layout.NpcPaperType == NpcPaperType.NVF && this.m_KmkOutputLayoutListForNVF != null)
                            {
                                outputLayoutList = this.m_KmkOutputLayoutListForNVF;
                            }
                            else
                            {
                                outputLayoutList = this.m_KmkOutputLayoutList;
                            }
                            MergeKmkAxis(layout, axisList, outputLayoutList);
                            break;
                        // Calculation-type layouts may share one axis entry when they have the
                        // same order number.
                        case FsDisplayItemType.Calculation:
                        case FsDisplayItemType.CashDepositCalculation:
                        case FsDisplayItemType.CashCalculation:
                            MergeCalculationAxis(layout, axisList);
                            break;
                        case FsDisplayItemType.SingleLine:
                        case FsDisplayItemType.DoubleLine:
                        case FsDisplayItemType.DashLine:
                        case FsDisplayItemType.Space:
                        case FsDisplayItemType.HeadLine:
                        case FsDisplayItemType.Title:
                        case FsDisplayItemType.Date:
                        case FsDisplayItemType.Header:
                        case FsDisplayItemType.Chapter:
                        case FsDisplayItemType.DepositTopKmk:
                        case FsDisplayItemType.Remark:
                        case FsDisplayItemType.InventoryEdit:
                        case FsDisplayItemType.FootNote:
                            MergeElseAxis(layout, axisList);
                            break;
                        default:
                            throw new TormetoException("想定していない出力区分が設定されています。");
                    }
                });
            }
            #endregion
            #region LayoutFunc
            /// <summary>
            /// 財務諸表レイアウトから無視する財務諸表レイアウトIDを取得する
            /// </summary>
            /// <param name="layoutList">財務諸表レイアウトリスト</param>
            /// <param name="option">オプション</param>
            /// <param name="productType">製品種別</param>
            /// <param name="kmkEnumerable">勘定科目マスタリスト</param>
            /// <param name="pattern">会計期間（年度）</param>
            /// <returns>無視する財務諸表レイアウトID</returns>
            private static HashSet<int> GetIgnoreLayoutId(List<BEFinancialStatementsLayout> layoutList, AxisOptionFlags option, NpcProductType productType, IEnumerable<BEKmk> kmkEnumerable, int pattern)
            {
                // Three filters: item codes, group types, and (paper, group type) pairs. Any
                // product not named below adds nothing, so nothing is ignored for it.
                var ignoreCodeList = new HashSet<string>();
                var ignoreGroupType = new HashSet<long>();
                var ignoreOutputAsKmk = new HashSet<PTuple<NpcPaperType, long>>();
                switch (productType)
                {
                    case NpcProductType.Koeki20:
                        if ((option & AxisOptionFlags.AnalysisSheet) == AxisOptionFlags.AnalysisSheet)
                        {
                            // On Koeki20 analysis sheets, IE layouts for these two groups are
                            // ignored.
                            ignoreOutputAsKmk.Add(PTuple.Create(NpcPaperType.IE, KmkAttributeGroupTool.GetGroupType(pattern, NpcKmkAttributeGroupType.Koeki20_収支計算書_予備費支出_予備費)));
                            ignoreOutputAsKmk.Add(PTuple.Create(NpcPaperType.IE, KmkAttributeGroupTool.GetGroupType(pattern, NpcKmkAttributeGroupType.Koeki20_収支計算書_予備費支出_予備費からの振替)));
                        }
                        break;
                    case NpcProductType.Koeki62:
                        // These codes are matched only against calculation layouts whose
                        // GroupCategory is KmkAttributeLinkNumber.
                        ignoreCodeList.Add("F1000");
                        ignoreCodeList.Add("F1001");
                        ignoreCodeList.Add("F1002");
                        ignoreCodeList.Add("F1003");
                        ignoreCodeList.Add("F1004");
                        ignoreCodeList.Add("F1006");
                        ignoreCodeList.Add("F1007");
                        ignoreCodeList.Add("F1008");
                        ignoreCodeList.Add("F1009");
                        ignoreCodeList.Add("F1010");
                        ignoreCodeList.Add("F1011");
                        ignoreCodeList.Add("F1012");
                        ignoreCodeList.Add("F1013");
                        ignoreCodeList.Add("F1014");
                        ignoreCodeList.Add("F1015");
                        if ((option & AxisOptionFlags.AnalysisSheet) == AxisOptionFlags.AnalysisSheet)
                        {
                            ignoreOutputAsKmk.Add(PTuple.Create(NpcPaperType.IE, KmkAttributeGroupTool.GetGroupType(pattern, NpcKmkAttributeGroupType.Koeki62_収支計算書_支出_予備費)));
                            ignoreOutputAsKmk.Add(PTuple.Create(NpcPaperType.IE, KmkAttributeGroupTool.GetGroupType(pattern, NpcKmkAttributeGroupType.Koeki62_収支計算書_支出_予備費からの振替)));
                        }
                        break;
                    case NpcProductType.Syafuku23:
                        // These two net-asset group types are ignored unless some account belongs
                        // to them.
                        var syafuku23OneAngledIgnoreGroupTypeList = new List<long>
                        {
                            KmkAttributeGroupTool.GetGroupType(pattern, NpcKmkAttributeGroupType.Syafuku23_貸借対照表_純資産_基金),
                            KmkAttributeGroupTool.GetGroupType(pattern, NpcKmkAttributeGroupType.Syafuku23_貸借対照表_純資産_元入金),
                        };
                        syafuku23OneAngledIgnoreGroupTypeList.ForEach(groupType =>
                        {
                            if (kmkEnumerable.Any(kmk => kmk.IsGroupType(groupType)))
                            {
                                // 片追い科目が存在する場合は有効にする
                                return;
                            }
                            ignoreGroupType.Add(groupType);
                        });
                        // On Syafuku23 analysis sheets, FIE layouts for these two groups are
                        // ignored.
                        if ((option & AxisOptionFlags.AnalysisSheet) == AxisOptionFlags.AnalysisSheet)
                        {
                            ignoreOutputAsKmk.Add(PTuple.Create(NpcPaperType.FIE, KmkAttributeGroupTool.GetGroupType(pattern, NpcKmkAttributeGroupType.Syafuku23_資金収支計算書_予備費支出_予備費)));
                            ignoreOutputAsKmk.Add(PTuple.Create(NpcPaperType.FIE, KmkAttributeGroupTool.GetGroupType(pattern, NpcKmkAttributeGroupType.Syafuku23_資金収支計算書_予備費支出_予備費からの振替)));
                        }
                        break;
                }

                var ignoreLayoutIdList = new HashSet<int>();
                // Starts at index 1, so the first layout is never examined.
                for (int i = 1; i < layoutList.Count; i++)
                {
                    var layout = layoutList[i];
                    // Only calculation layouts can cause an id to be ignored.
                    if (!FinancialStatementsTool.IsCalculationItem(layout.DisplayItemType))
                    {
                        continue;
                    }
                    // GroupType and GroupTypeMinus layouts are ignored when their group type, or
                    // their paper and group type pair, is listed. KmkAttributeLinkNumber layouts
                    // go on to the code check. Every other category is skipped.
                    switch (layout.GroupCategory)
                    {
                        case GroupCategory.CalculationTypeMinus:
                            continue;
                        case GroupCategory.GroupType:
                        case GroupCategory.GroupTypeMinus:
                            if (ignoreGroupType.Contains(layout.GroupType) ||
                                ignoreOutputAsKmk.Contains(PTuple.Create(layout.NpcPaperType, layout.GroupType)))
                            {
                                ignoreLayoutIdList.Add(layout.Id);
                            }
                            continue;
                        case GroupCategory.KmkAttributeLinkNumber:
                            break;
                        default:
                            continue;
                    }
                    if (!ignoreCodeList.Contains(layout.ItemCode))
                    {
                        continue;
                    }
                    // FindLastIndex(i, …) searches backward from index i, finding the nearest row
                    // at or before this one that IsKmkItem accepts.
                    var ignoreTopIndex = layoutList.FindLastIndex(i, item => FinancialStatementsTool.IsKmkItem(item.DisplayItemType));
                    if ( ignoreTopIndex < 0)
                    {
                        continue;
                    }
                    var ignoreItem = layoutList[ignoreTopIndex];
                    // Analysis sheets drop that account row and keep the calculation row. Other
                    // statements drop the calculation row. Example: account id 10 followed by a
                    // calculation row for F1000 with id 11 ignores 10 on an analysis sheet and 11
                    // otherwise.
                    if ((option & AxisOptionFlags.AnalysisSheet) == AxisOptionFlags.AnalysisSheet)
                    {
                        ignoreLayoutIdList.Add(ignoreItem.Id);
                    }
                    else
                    {
                        ignoreLayoutIdList.Add(layout.Id);
                    }
                }
                return ignoreLayoutIdList;
            }
            #endregion
            #region KmkFunc
            /// <summary>
            /// 勘定科目軸を入力データ、レイアウト、出力単位から作成します。
            /// </summary>
            /// <param name="layout">レイアウト</param>
            /// <param name="axisList">勘定科目軸リスト</param>
            /// <param name="outputLayoutList">出力単位レイアウトリスト</param>
            private void MergeKmkAxis(BEFinancialStatementsLayout layout, List<BEFinancialStatementsAxis> axisList, List<BEKmkOutputLayout> outputLayoutList)
            {
                // Filters the output layouts that belong to this layout and appends one axis entry
                // per match, in the output list's order.
                List<BEKmkOutputLayout> kmkOutputLayoutList;
                if (layout.GroupCategory == GroupCategory.CalculationType ||
                    layout.GroupCategory == GroupCategory.CalculationTypeMinus)
                {
                    // For calculation-type categories, the matching attribute groups are found
                    // once here instead of once per output layout.
                    var kmkAttributeGrouplist = this.KmkAttributeGroupList.FindAll(kmkAttributeGroup => kmkAttributeGroup.IsCalculationType(layout.GroupType));
                    kmkOutputLayoutList = outputLayoutList.FindAll(target => IsOutputKmk(target, layout, kmkAttributeGrouplist));
                }
                else
                {
                    // Passing null makes the calculation-type branch of IsOutputKmk return false.
                    kmkOutputLayoutList = outputLayoutList.FindAll(target => IsOutputKmk(target, layout, null));
                }
                // AddRange enumerates the Select at once, so every axis entry is created here.
                axisList.AddRange(kmkOutputLayoutList.Select(target => CreateAxisFromLayout(layout, target, this.m_KmkDict, this.m_HojoDict, this.ProductType)));
            }
            /// <summary>
            /// 出力単位レイアウトが仕様条件に該当するか取得します。
            /// </summary>
            /// <param name="outputLayout">出力単位レイアウト</param>
            /// <param name="layout">レイアウト</param>
            /// <param name="kmkAttributeGroupList">科目属性グループリスト</param>
            /// <returns>真：該当する　偽：該当しない</returns>
            private bool IsOutputKmk(BEKmkOutputLayout outputLayout, BEFinancialStatementsLayout layout, List<BEKmkAttributeGroup> kmkAttributeGroupList)
            {
                // In every branch, an output layout whose KmkId is not in the account dictionary
                // does not match.
                var kmkId = outputLayout.KmkId;
                switch (layout.GroupCategory)
                {
                    case GroupCategory.KmkAttributeLinkNumber:
                    {
                        BEKmk kmkItem;
                        if (!this.m_KmkDict.TryGetValue(kmkId, out kmkItem))
                        {
                            return false;
                        }
                        // Compares the account's link number with the layout's GroupType value.
                        return kmkItem.KmkAttributeLinkNumber == layout.GroupType;
                    }
                    case GroupCategory.GroupType:
                    case GroupCategory.GroupTypeMinus:
                    {
                        BEKmk kmkItem;
                        if (!this.m_KmkDict.TryGetValue(kmkId, out kmkItem))
                        {
                            return false;
                        }
                        return kmkItem.IsGroupType(layout.GroupType);
                    }
                    case GroupCategory.CalculationType:
                    case GroupCategory.CalculationTypeMinus:
                    {
                        // Only the calculation-type path in MergeKmkAxis supplies a list.
                        if (kmkAttributeGroupList == null)
                        {
                            return false;
                        }
                        BEKmk kmkItem;
                        if (!this.m_KmkDict.TryGetValue(kmkId, out kmkItem))
                        {
                            return false;
                        }
                        // Matches when the account belongs to any of the attribute groups found
                        // for this calculation type.
                        return kmkAttributeGroupList.Exists(attributeGroup => kmkItem.IsGroupType(attributeGroup.GroupType));
                    }
                }
                // Reached only for categories with no case above, because every case returns.
                throw new TormetoException("想定していない集計グループが設定されています。");
            }
            #endregion
            #region CalculationFunc
            /// <summary>
            /// 計算項目の軸を入力データ、レイアウトから作成します。
            /// </summary>
            /// <param name="layout">レイアウト</param>
            /// <param name="axisList">勘定科目軸リスト</param>
            private void MergeCalculationAxis(BEFinancialStatementsLayout layout, List<BEFinancialStatementsAxis> axisList)
            {
                // Layouts that share an OrderNumber collapse into one axis entry. Example: layouts
                // 5 and 8 both with OrderNumber 30. Layout 5 sees no lower-id peer and creates the
                // entry. Layout 8 sees layout 5 and adds its calculation item to the entry that
                // has OrderNumber 30 and LayoutId below 8.
                bool isExistEqualsOrderNumber = this.LayoutList.Exists(target => target.OrderNumber == layout.OrderNumber &&
                                                                                 target.Id < layout.Id);
                BEFinancialStatementsAxis axis = null;
                if (isExistEqualsOrderNumber)
                {
                    // 同じ並び順番号がある場合
                    axis = axisList.Find(target => target.OrderNumber == layout.OrderNumber &&
                                                   target.LayoutId < layout.Id);
                }
                else
                {
                    axis = CreateAxisFromLayout(layout, this.ProductType);
                    axisList.Add(axis);
                }
                if (axis != null)
                {
                    // An entry that was created as a Space takes no calculation items, so its type
                    // comes from the first layout with that order number.
                    if (axis.DisplayItemType == FsDisplayItemType.Space)
                    {
                        return;
                    }
                    axis.CalculationItemList.Add(CreateCalculationItem(layout, this.KmkAttributeGroupList));
                }
            }
            /// <summary>
            /// 計算項目を作成します。
            /// </summary>
            /// <param name="layout">レイアウト</param>
            /// <param name="kmkAttributeGroupList">科目属性グループリスト</param>
            /// <returns>計算項目</returns>
            private static BECalculationItem CreateCalculationItem(BEFinancialStatementsLayout layout, List<BEKmkAttributeGroup> kmkAttributeGroupList)
            {
                // The sign comes from the category, with the Minus variants giving false.
                // GroupType categories keep the attribute groups whose GroupType equals the
                // layout's, so the list is empty when the group is not defined. CalculationType
                // categories keep all groups of that calculation type. KmkAttributeLinkNumber gets
                // an empty group list, the link number as an int, and is always positive.
                bool isPlusValue;
                switch (layout.GroupCategory)
                {
                    case GroupCategory.GroupType:
                    case GroupCategory.GroupTypeMinus:
                        isPlusValue = layout.GroupCategory == GroupCategory.GroupType;
                        return new BECalculationItem
                                   {
                                       GroupTypeList = kmkAttributeGroupList.FindAll(target => target.GroupType == layout.GroupType).ConvertAll(target => target.GroupType),
                                       DrCrMode = layout.DrCrMode,
                                       IsPlusValue = isPlusValue
                                   };
                    case GroupCategory.CalculationType:
                    case GroupCategory.CalculationTypeMinus:
                        isPlusValue = layout.GroupCategory == GroupCategory.CalculationType;
                        return new BECalculationItem
                                   {
                                       GroupTypeList = kmkAttributeGroupList.FindAll(target => target.IsCalculationType(layout.GroupType)).ConvertAll(target => target.GroupType),
                                       DrCrMode = layout.DrCrMode,
                                       IsPlusValue = isPlusValue
                                   };
                    case GroupCategory.KmkAttributeLinkNumber:
                        return new BECalculationItem
                        {
                            GroupTypeList = new List<long>(),
                            KmkAttributeLinkNumber = (int)layout.GroupType,
                            DrCrMode = layout.DrCrMode,
                            IsPlusValue = true
                        };
                    default:
                        // Any other category stops the build with TormetoException.
                        throw new TormetoException("想定していない集計グループが設定されています。");
                }
            }
            #endregion
            #region ElseFunc
            /// <summary>
            /// 計算項目以外の軸を入力データ、レイアウトから作成します。
            /// </summary>
            /// <param name="layout">レイアウト</param>
            /// <param name="axisList">勘定科目軸リスト</param>
            private void MergeElseAxis(BEFinancialStatementsLayout layout, List<BEFinancialStatementsAxis> axisList)
            {
                // Every other display type yields exactly one axis entry, appended in layout
                // order.
                var axis = CreateAxisFromLayout(layout, this.ProductType);
                axisList.Add(axis);
            }
            #endregion
        }

        #endregion
    }
}
