/*
 * Shows a dialog where the user picks one trial balance row, either an account row or a
 * calculation row, as the basis for allocation. The user also chooses whether to total balances or
 * occurrences, and whether to derive percentages or use amounts directly. The caller first passes
 * masters and a pattern to InitializeEntities, which filters the pattern rows, numbers them, links
 * each account row to a parent row and turns them into display entries grouped by paper type. When
 * the control is created, one tab per paper type is built, the single TreeView is attached to the
 * active tab and filled from those entries, and any preselected row is selected. On OK the chosen
 * node's row and the two radio choices are mapped to SelectedAllocationBasis for the caller to
 * read.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using TORMETO.Acc.BusinessEntity;
using TORMETO.Acc.ClCommon;
using TORMETO.Acc.ClTools;
using TORMETO.BaseFramework;
using TORMETO.UITools;

namespace TORMETO.Acc.Client.Journal.Common
{
    /// <summary>
    /// 実績基準参照ダイアログクラスです。
    /// </summary>
    public partial class ResultRefDialog : TormetoDialog
    {
        /// <summary>
        /// Values match the two radio items in MultiRadioButtonCalcRatioWay, which
        /// InitializeMultiRadioButtonCalcRatioWay tags with Percentage for the first item and Money
        /// for the second; ClickOkButton casts the selected value back to this type.
        /// </summary>
        private enum CalcRatioWay
        {
            /// <summary>
            /// 百分率の比率を算出する
            /// </summary>
            Percentage = 0,
            /// <summary>
            /// 集計金額を比率とする
            /// </summary>
            Money = 1,
        }

        // 伝票種別単位に表示用VO生成クラスのリスト
        private Dictionary<NpcPaperType, List<TreeNodeInformation>> m_NodeInfosDict = new Dictionary<NpcPaperType, List<TreeNodeInformation>>();
        /// <summary>
        /// True only while OnCreateControl runs, so TabControl_Selected ignores the tab selection
        /// that InitializeTabControl makes and the tree is built once, by InitializeTreeView, after
        /// the base control is created.
        /// </summary>
        private bool m_CreatingControl;
        /// <summary>
        /// Paper titles copied in InitializeEntities; CreateTabPages looks up each tab's caption
        /// here and leaves the caption empty when no title matches.
        /// </summary>
        private List<BEPaperTitle> m_PaperTitleList = new List<BEPaperTitle>();
        /// <summary>
        /// Set by InitializeEntities and read by filtering, edit-name lookup and tab creation, so
        /// InitializeEntities has to run before the dialog's controls are created.
        /// </summary>
        private BETrialBalancePattern m_TrialBalancePattern;
        /// <summary>
        /// Built from the pattern by JournalCommonTools; GetPriorityItem uses it to find, for a
        /// row's unique key, the competing row that may be stored in the node instead.
        /// </summary>
        private Dictionary<KmkHojoShoUniqueKey, BETrialBalanceItem> m_KmkHojoTrialBalanceItemDict;

        /// <summary>
        /// 実績基準参照ダイアログを初期化します。
        /// </summary>
        public ResultRefDialog()
        {
            InitializeComponent();
            // With no preselected row, SelectedPaperType is None and SetSelectedNode selects
            // nothing; a caller sets this property after construction to preselect a row and its
            // tab.
            this.SelectedTrialBalanceBase = null;
        }

        /// <summary>
        /// 選択されている科目行に対応する伝票種別を取得します。
        /// </summary>
        /// <value>選択されている科目行に対応する伝票種別を取得します。</value>
        private NpcPaperType SelectedPaperType
        {
            // None when no row is preselected; InitializeTabControl compares this with each tab's
            // paper type to choose the starting tab.
            get { return this.SelectedTrialBalanceBase != null ? this.SelectedTrialBalanceBase.NpcPaperType : NpcPaperType.None; }
        }

        #region パブリック プロパティ

        /// <summary>
        /// 選択されている科目行を取得または設定します。
        /// </summary>
        /// <value>選択されている科目行を取得または設定します。</value>
        public BETrialBalanceItem SelectedTrialBalanceBase { get; set; }

        /// <summary>
        /// 選択されている配賦基準を取得または設定します。
        /// </summary>
        /// <value>選択されている配賦基準を取得または設定します。</value>
        public AllocationBasis SelectedAllocationBasis { get; set; }

        /// <summary>
        /// 消去ボタンの表示ステータスを設定します。
        /// </summary>
        /// <value>消去ボタンの表示ステータスを設定します。</value>
        /// <remarks>代入伝票入力からの呼び出し時のみ<c>true</c>を設定。</remarks>
        public bool DeleteButtonVisible { get; set; }

        #endregion

        #region パブリック メソッド

        /// <summary>
        /// Splits setup around base.OnCreateControl: radio defaults, tabs and Delete visibility are
        /// set before it, while the tree is filled and OK enabled after it; both halves are skipped
        /// when the handle is not created or the form is disposed.
        /// </summary>
        protected override void OnCreateControl()
        {
            //ハンドル未作成の時、破棄済みの時、何もしない。
            if (this.IsHandleCreated == true && this.IsDisposed == false)
            {
                // Raised before InitializeTabControl, whose SelectedTab assignment can raise
                // TabControl_Selected; the flag makes that handler return early instead of moving
                // and rebuilding the tree.
                this.m_CreatingControl = true;
                InitializeMultiRadioButtonCalcMoneyType();
                InitializeMultiRadioButtonCalcRatioWay();
                InitializeTabControl();
                // DeleteButtonVisible is read only here, so it has to be set before the dialog's
                // controls are created.
                this.ButtonDelete.Visible = this.DeleteButtonVisible;
            }
            base.OnCreateControl();
            //ハンドル未作成の時、破棄済みの時、何もしない。
            if (this.IsHandleCreated == true && this.IsDisposed == false)
            {
                // Fills the tree for the tab chosen by InitializeTabControl and selects the
                // preselected row if it is found there.
                InitializeTreeView();
                SetButtonEnabled();
                // Cleared last, so tab changes made by the user afterwards rebuild the tree
                // through TabControl_Selected.
                this.m_CreatingControl = false;
            }
        }

        protected override void OnShown(EventArgs e)
        {
            base.OnShown(e);
            // A node is selected here only when SetSelectedNode found the preselected row; then
            // focus goes to the tree and the node is scrolled into view, otherwise focus goes to
            // the first radio group.
            if (TreeView.SelectedNode != null)
            {
                this.TreeView.Focus();
                this.TreeView.SelectedNode.EnsureVisible();
            }
            else
            {
                this.MultiRadioButtonCalcMoneyType.Focus();
            }
        }

        /// <summary>
        /// Maps the chosen row and the two radio choices to one of eight AllocationBasis values;
        /// for example an account row with Total and Money gives KmkMoney, and a calculation row
        /// with Occur and Percentage gives CalculationKmkOccurred.
        /// </summary>
        protected override void ClickOkButton()
        {
            if (this.TreeView.SelectedNode == null)
            {
                // With nothing selected the result is reset to None, so the dialog stays open
                // instead of closing.
                this.DialogResult = DialogResult.None;
                return;
            }

            // The node's Tag holds the row chosen by GetPriorityItem, which can be a different row
            // from the one whose text is shown; that row is what the caller receives.
            this.SelectedTrialBalanceBase = this.TreeView.SelectedNode.Tag as BETrialBalanceItem;
            // Account rows lead to the Kmk values and calculation rows, the only other kind the
            // filter keeps, lead to the Calculation values.
            bool isBS = this.SelectedTrialBalanceBase.DisplayItemType == DisplayItemType.Kmk;
            // Both radio values are the enum tags assigned in the two initializers, so these casts
            // depend on those initializers having run in OnCreateControl.
            var calcType = (CalcType)this.MultiRadioButtonCalcMoneyType.SelectedValue;
            var calcRatioWay = (CalcRatioWay)this.MultiRadioButtonCalcRatioWay.SelectedValue;
            if (calcType == CalcType.Total)
            {
                if (calcRatioWay == CalcRatioWay.Money)
                {
                    this.SelectedAllocationBasis = isBS ? AllocationBasis.KmkMoney : AllocationBasis.CalculationKmkMoney;
                }
                else
                {
                    this.SelectedAllocationBasis = isBS ? AllocationBasis.Kmk : AllocationBasis.CalculationKmk;
                }
            }
            else
            {
                if (calcRatioWay == CalcRatioWay.Money)
                {
                    this.SelectedAllocationBasis = isBS ? AllocationBasis.KmkOccurredMoney : AllocationBasis.CalculationKmkOccurredMoney;
                }
                else
                {
                    this.SelectedAllocationBasis = isBS ? AllocationBasis.KmkOccurred : AllocationBasis.CalculationKmkOccurred;
                }
            }
            // Called only after both output properties have been assigned.
            base.ClickOkButton();
        }

        /// <summary>
        /// ボタンが押された時の動作を設定します。
        /// </summary>
        /// <param name="keyData">押されたキー</param>
        /// <returns>キーの処理が行われたらTrue、処理されなかったらFalse。</returns>
        /// <remarks>EnterキーでOKボタンを有効にする</remarks>
        protected override bool ProcessDialogKey(Keys keyData)
        {
            //Enterキーを押下した場合に"ButtonOK"ボタンを押下しているのと同じ処理を行う
            if (keyData == Keys.Enter && this.TreeView.ContainsFocus)
            {
                // Enter while the tree has focus acts like OK; the key still goes on to base
                // processing afterwards.
                this.ButtonOK.PerformClick();
            }
            return base.ProcessDialogKey(keyData);
        }

        /// <summary>
        /// Stores the pattern and titles, builds the unique-key dictionary and the per-paper-type
        /// display entries; it must be called before the dialog is shown. The ToDictionary calls
        /// throw ArgumentException if two accounts or two sub-accounts share an Id.
        /// </summary>
        public void InitializeEntities(
            BEComp comp,
            IEnumerable<BEKmk> kmkCollection,
            IEnumerable<BEHojoSimple> hojoCollection,
            IEnumerable<BEPaperTitle> trialBalancePaperTitles,
            BETrialBalancePattern pattern)
        {
            this.m_TrialBalancePattern = pattern;
            // Cleared first, so a repeated call replaces the titles rather than appending to them.
            this.m_PaperTitleList.Clear();
            this.m_PaperTitleList.AddRange(trialBalancePaperTitles);
            this.m_KmkHojoTrialBalanceItemDict = JournalCommonTools.CreateKmkHojoTrialBalanceItemDictionary(this.m_TrialBalancePattern);

            var kmks = kmkCollection.ToDictionary(entity => entity.Id);
            var hojos = hojoCollection.ToDictionary(entity => entity.Id);
            InitializeNodeInformation(comp, kmks, hojos);
        }

        #endregion

        #region プライベート メソッド

        /// <summary>
        /// ノード情報を初期化します。
        /// </summary>
        /// <param name="comp">会社情報</param>
        /// <param name="kmkDict">科目情報の詳細Dictionary</param>
        /// <param name="hojoDict">補助科目情報の詳細Dictionary</param>
        private void InitializeNodeInformation(BEComp comp, Dictionary<int, BEKmk> kmkDict, Dictionary<int, BEHojoSimple> hojoDict)
        {
            // Cleared so that a repeated InitializeEntities call rebuilds the entries from
            // scratch.
            this.m_NodeInfosDict.Clear();

            // 科目、補助データを生成
            var filteredTrialBalanceItems = GetFilteredTrialBalanceItems();

            var resultItemInformationTables = InitializeResultItemInformation(filteredTrialBalanceItems);

            foreach (var resultItemInformationTable in resultItemInformationTables)
            {
                var nodeInformationList = new List<TreeNodeInformation>();
                foreach (var info in resultItemInformationTable.Value)
                {
                    var nodeInformation = new TreeNodeInformation(info);
                    // Entries whose account or sub-account id is not in the dictionaries return
                    // false and are left out; rows that hang under such an entry still name its
                    // order number as parent, so CreateNodes, which walks down from roots, never
                    // reaches them.
                    if (nodeInformation.Initialize(comp, kmkDict, hojoDict) == true)
                    {
                        nodeInformationList.Add(nodeInformation);
                    }
                }
                // Every paper type present in the filtered rows gets a key, even when its list
                // ends up empty.
                this.m_NodeInfosDict.Add(resultItemInformationTable.Key, nodeInformationList);
            }
        }

        /// <summary>
        /// 絞り込みを行った科目行リストを取得します。
        /// </summary>
        /// <returns>絞り込みを行った科目行リスト</returns>
        private List<BETrialBalanceItem> GetFilteredTrialBalanceItems()
        {
            // Keeps account and calculation rows only, in pattern order, and drops an account row
            // when its account or its sub-account has a lock type other than None.
            return this.m_TrialBalancePattern.Item
                .Where(item =>
                {
                    if (item.DisplayItemType != DisplayItemType.Kmk && item.DisplayItemType != DisplayItemType.Calculation)
                    {
                        return false;
                    }
                    if (item.DisplayItemType == DisplayItemType.Kmk)
                    {
                        if (item.Kmk != null && item.Kmk.KmkLockType != MasterLockType.None)
                        {
                            return false;
                        }
                        if (item.Hojo != null && item.Hojo.KmkLockType != MasterLockType.None)
                        {
                            return false;
                        }
                    }
                    return true;
                })
                .ToList();
        }

        /// <summary>
        /// 実績基準区分に紐付く伝票種別単位に表示用VO生成クラス用データを初期化します。
        /// </summary>
        /// <returns>実績基準行情報と紐付くWeb科目行または補助行情報</returns>
        private Dictionary<NpcPaperType, List<ResultItemInformation>> InitializeResultItemInformation(IEnumerable<BETrialBalanceItem> filteredTrialBalanceItems)
        {
            //科目グループ行、集計行、科目行、補助行の表示順を取得
            var layoutPatternDict = new Dictionary<PTuple<int, int, int>, BETrialBalanceItem>();
            // Numbers the filtered rows 1, 2, 3 and so on in pattern order, writing the number
            // into each row; these numbers act as node ids, with 0 reserved to mean no parent.
            var orderNumber = 1;
            foreach (BETrialBalanceItem item in filteredTrialBalanceItems)
            {
                item.OrderNumber = orderNumber;
                orderNumber++;

                if (item.DisplayItemType == DisplayItemType.Kmk)
                {
                    // Each account row is indexed by layout, account and sub-account id; when two
                    // rows share a key, the first one keeps the entry.
                    var key = new PTuple<int, int, int>(
                        item.LayoutId, item.KmkId, item.HojoId);
                    if (!layoutPatternDict.ContainsKey(key))
                    {
                        layoutPatternDict.Add(key, item);
                    }
                }
            }

            //科目行、補助行の名称を変更している名称行を取得
            var editDict = (m_TrialBalancePattern.Edit
                .Where(item => item.DisplayItemType == DisplayItemType.ChangeName)
                .GroupBy(item => item.NpcPaperType))
                .ToDictionary(groupKey => groupKey.Key,
                    groupValue => groupValue.ToDictionary(
                        editItem => editItem.TrialBalanceLayoutId));

            var resultItemInformationList = new Dictionary<NpcPaperType, List<ResultItemInformation>>();
            foreach (var tables in filteredTrialBalanceItems.GroupBy(item => item.NpcPaperType))
            {
                var items = tables.Select(item =>
                {
                    // Calculation rows keep 0 and so always become roots of the tree.
                    int parentOrderNumber = 0;
                    if (item.DisplayItemType == DisplayItemType.Kmk)
                    {
                        int kmkId;
                        int hojoId;
                        // Chooses the parent's key: group and account total lines look up their
                        // group id with sub-account 0, account and sub-account total lines look up
                        // the sub-account's account id with 0, and sub-account lines look up that
                        // account id with the Cyu id. For example, a ShoLine in layout 3 whose
                        // Hojo has KmkId 10 and CyuId 25 looks up (3, 10, 25).
                        switch (item.KmkDataType)
                        {
                            case DataType.KmkGroupLine: //科目グループ行
                            case DataType.KmkLine: //科目集計行
                                kmkId = item.Kmk.KmkGroupId;
                                hojoId = 0;
                                break;
                            case DataType.CyuLine: //科目行
                            case DataType.HojoLine: //補助集計行
                                kmkId = item.Hojo.KmkId;
                                hojoId = 0;
                                break;
                            case DataType.ShoLine: //補助行
                                kmkId = item.Hojo.KmkId;
                                hojoId = item.Hojo.CyuId;
                                break;
                            default:
                                // Any other data type on an account row stops the build with an
                                // exception.
                                throw new TormetoException("科目行に想定していない行タイプが設定されています。");
                        }

                        var key = new PTuple<int, int, int>(item.LayoutId, kmkId, hojoId);
                        // When no filtered row has that key, for instance because the parent was
                        // locked, the row keeps 0 and is shown as a root.
                        if (layoutPatternDict.ContainsKey(key))
                        {
                            parentOrderNumber = layoutPatternDict[key].OrderNumber;
                        }
                        else
                        {
                            parentOrderNumber = 0;
                        }
                    }

                    BETrialBalanceEdit editItem = null;
                    Dictionary<int, BETrialBalanceEdit> layoutIdDict;
                    // The ChangeName edit row with the same paper type and layout id, if any,
                    // supplies the name used for calculation rows; otherwise editItem stays null.
                    // Building editDict throws when one paper type has two ChangeName rows with
                    // the same layout id.
                    if (editDict.TryGetValue(item.NpcPaperType, out layoutIdDict) == true)
                    {
                        layoutIdDict.TryGetValue(item.LayoutId, out editItem);
                    }

                    return new ResultItemInformation(parentOrderNumber, item, editItem);
                }).ToList();
                resultItemInformationList.Add(tables.Key, items);
            }
            return resultItemInformationList;
        }

        /// <summary>
        /// コントロールの初期化処理を行います。
        /// </summary>
        private void InitializeMultiRadioButtonCalcMoneyType()
        {
            // Tags the two items with CalcType, so SelectedValue is set here and read in
            // ClickOkButton as that enum.
            this.MultiRadioButtonCalcMoneyType.ItemList[0].Tag = CalcType.Total;
            this.MultiRadioButtonCalcMoneyType.ItemList[1].Tag = CalcType.Occur;

            // Manual, the value the Delete button sets, and any basis that IsAllocationBasisTotal
            // accepts start on Total; every other basis starts on Occur.
            if (this.SelectedAllocationBasis == AllocationBasis.Manual
                || AllocationPatternTool.IsAllocationBasisTotal(this.SelectedAllocationBasis))
            {
                this.MultiRadioButtonCalcMoneyType.SelectedValue = CalcType.Total;
            }
            else
            {
                this.MultiRadioButtonCalcMoneyType.SelectedValue = CalcType.Occur;
            }
        }

        /// <summary>
        /// コントロールの初期化処理を行います。
        /// </summary>
        private void InitializeMultiRadioButtonCalcRatioWay()
        {
            this.MultiRadioButtonCalcRatioWay.ItemList[0].Tag = CalcRatioWay.Percentage;
            this.MultiRadioButtonCalcRatioWay.ItemList[1].Tag = CalcRatioWay.Money;

            // Likewise, Manual or any basis that IsAllocationBasisCalcByRatio accepts starts on
            // Percentage, and every other basis starts on Money.
            if (this.SelectedAllocationBasis == AllocationBasis.Manual
                || AllocationPatternTool.IsAllocationBasisCalcByRatio(this.SelectedAllocationBasis))
            {
                this.MultiRadioButtonCalcRatioWay.SelectedValue = CalcRatioWay.Percentage;
            }
            else
            {
                this.MultiRadioButtonCalcRatioWay.SelectedValue = CalcRatioWay.Money;
            }
        }

        /// <summary>
        /// TabControlの初期化処理を行います。
        /// </summary>
        private void InitializeTabControl()
        {
            // Tabs are rebuilt from the pattern on each control creation, and the single TreeView
            // is then attached to exactly one of them.
            this.TabControl.TabPages.Clear();
            this.TabControl.TabPages.AddRange(CreateTabPages());
            bool placed = false;

            foreach (TabPage tabPage in this.TabControl.TabPages)
            {
                // Only the tab matching the preselected line's paper type gets the TreeView. With
                // nothing preselected the type is None, which matches no tab unless a tab was
                // created for None, so the tree is placed on the first tab below.
                if ((NpcPaperType)tabPage.Tag == this.SelectedPaperType)
                {
                    tabPage.Controls.Add(this.TreeView);
                    this.TabControl.SelectedTab = tabPage;
                    placed = true;
                    break;
                }
            }
            // This also covers a preselected row whose paper type has no tab; with no tabs at all
            // the tree is attached nowhere and InitializeTreeView returns at once.
            if (!placed && this.TabControl.TabPages.Count > 0)
            {
                this.TabControl.TabPages[0].Controls.Add(this.TreeView);
                this.TabControl.SelectedTab = this.TabControl.TabPages[0];
            }
        }

        /// <summary>
        /// TabPage配列を作成して返します。
        /// </summary>
        /// <returns>TabPage配列</returns>
        private TabPage[] CreateTabPages()
        {
            List<TabPage> tabPages = new List<TabPage>();
            // Makes one tab per distinct paper type in the whole pattern, not only in the filtered
            // rows, so a tab can exist for a type whose rows were all filtered out; CreateNodes
            // then returns no nodes for it.
            foreach (NpcPaperType paperType in m_TrialBalancePattern.Item
                           .Select(item => item.NpcPaperType).Distinct())
            {
                string name = String.Empty;
                // The paper type is converted with ClTool.ToPaperTitleType, and the first title
                // with that type gives the caption.
                BEPaperTitle paperTitle = this.m_PaperTitleList.FirstOrDefault(
                    title => title.PaperType == ClTool.ToPaperTitleType(paperType, "A3B0"));
                if (paperTitle != null)
                {
                    name = paperTitle.Name;
                }

                // The paper type stored in Tag is what InitializeTabControl, InitializeTreeView
                // and TabControl_Selected read back.
                TabPage tabPage = new TabPage()
                {
                    Name = "TabPage" + paperType.ToString(),
                    Text = name,
                    Tag = paperType,
                    ImeMode = ImeMode.Disable,
                };
                tabPages.Add(tabPage);
            }
            return tabPages.ToArray();
        }

        /// <summary>
        /// TreeViewの初期化処理を行います。
        /// </summary>
        private void InitializeTreeView()
        {
            // There is nothing to build without a selected tab that carries a paper type.
            if (this.TabControl.TabCount <= 0
                || this.TabControl.SelectedTab == null
                || this.TabControl.SelectedTab.Tag == null)
            {
                return;
            }

            var paperType = (NpcPaperType)this.TabControl.SelectedTab.Tag;
            this.TreeView.SuspendLayout();
            // BeginUpdate and EndUpdate bracket the clear, refill and selection, so the tree is
            // repainted once.
            this.TreeView.BeginUpdate();
            this.TreeView.Nodes.Clear();
            this.TreeView.Nodes.AddRange(CreateNodes(paperType));
            // Selection comes after the nodes are added, because SetSelectedNode searches the
            // tree's own node collection.
            SetSelectedNode(this.TreeView.Nodes);
            this.TreeView.EndUpdate();
            this.TreeView.ResumeLayout();
        }

        /// <summary>
        /// TreeNodeの作成を行います。
        /// </summary>
        private TreeNode[] CreateNodes(NpcPaperType paperType)
        {
            List<TreeNodeInformation> nodeInfos;
            if (this.m_NodeInfosDict.TryGetValue(paperType, out nodeInfos) == false)
            {
                return new TreeNode[0];
            }
            // Groups entries by parent order number; key 0 holds the roots, and every other key is
            // the order number of the row the entries hang under.
            var infoLookupWithParentOrederNumber =
                nodeInfos.ToLookup(
                    entity => entity.ResultItemInformation.ParentOrderNumber);

            // Indexing a lookup with an absent key yields an empty sequence, so a type with no
            // roots gives an empty tree.
            var infos = infoLookupWithParentOrederNumber[0].ToList();
            var nodes = new List<TreeNode>();
            // Roots are ordered by their pattern order number, and CreateNodeCore does the same
            // for children, so the tree follows pattern order at every level.
            foreach (TreeNodeInformation info in infos
                .OrderBy(entity => entity.ResultItemInformation.Item.OrderNumber))
            {
                TreeNode node = CreateNodeCore(info, infoLookupWithParentOrederNumber);
                if (node != null)
                {
                    nodes.Add(node);
                }
            }
            return nodes.ToArray();
        }

        /// <summary>
        /// TreeNodeの作成を行います。
        /// </summary>
        private TreeNode CreateNodeCore(TreeNodeInformation info, ILookup<int, TreeNodeInformation> infoLookupWithParentOrederNumber)
        {
            // This row's order number is the key its children were grouped under.
            int orderNumber = info.ResultItemInformation.Item.OrderNumber;
            BETrialBalanceItem calcItem = GetPriorityItem(info);
            var node = new TreeNode()
            {
                Text = info.DisplayText,
                ForeColor = info.ForeColor,
                Tag = calcItem,
            };
            // A row with no children becomes a leaf node.
            if (infoLookupWithParentOrederNumber.Contains(orderNumber) == false)
            {
                return node;
            }
            // Recursion follows the parent chain, so its depth equals the nesting depth of the
            // rows.
            foreach (TreeNodeInformation subinfo in infoLookupWithParentOrederNumber[orderNumber]
                .OrderBy(entity => entity.ResultItemInformation.Item.OrderNumber))
            {
                TreeNode subnode = CreateNodeCore(subinfo, infoLookupWithParentOrederNumber);
                if (subnode != null)
                {
                    node.Nodes.Add(subnode);
                }
            }
            return node;
        }

        /// <summary>
        /// 科目のオーナー科目に該当する科目・補助行がを取得します。
        /// </summary>
        private BETrialBalanceItem GetPriorityItem(TreeNodeInformation info)
        {
            // Returns the row to store in the node's Tag: the row itself when its unique key is
            // empty or has no dictionary entry, otherwise whichever of it and the dictionary's row
            // JournalCommonTools.IsPriorityItem prefers.
            BETrialBalanceItem priorityItem = null;
            var uniqueKey = JournalCommonTools.CreateKmkHojoShoUniqueKey(info.ResultItemInformation.Item);
            if (uniqueKey.IsEmpty == true)
            {
                priorityItem = info.ResultItemInformation.Item;
            }
            else
            {
                BETrialBalanceItem calcItem;
                if (this.m_KmkHojoTrialBalanceItemDict.TryGetValue(uniqueKey, out calcItem) == true)
                {
                    if (JournalCommonTools.IsPriorityItem(info.ResultItemInformation.Item, calcItem) == true)
                    {
                        priorityItem = info.ResultItemInformation.Item;
                    }
                    else
                    {
                        priorityItem = calcItem;
                    }
                }
                else
                {
                    priorityItem = info.ResultItemInformation.Item;
                }
            }
            return priorityItem;
        }

        /// <summary>
        /// 選択ノードの設定をします。
        /// </summary>
        /// <param name="treeNodeCollection">Treeのノードコレクション</param>
        private void SetSelectedNode(TreeNodeCollection treeNodeCollection)
        {
            // Without a preselected row nothing is selected, and OK stays disabled until the user
            // picks a node.
            if (this.SelectedTrialBalanceBase == null)
            {
                return;
            }

            // Depth-first search in display order, comparing each Tag with the preselected row by
            // Equals; the first match wins.
            foreach (TreeNode node in treeNodeCollection)
            {
                if (this.SelectedTrialBalanceBase.Equals(node.Tag))
                {
                    // 表示用VOの大項目区分と同じ区分の場合は選択状態にする。
                    this.TreeView.SelectedNode = node;
                    break;
                }
                if (node.Nodes != null && node.Nodes.Count > 0)
                {
                    SetSelectedNode(node.Nodes);
                    // A match found in a subtree ends the search at every level of the recursion.
                    if (this.TreeView.SelectedNode != null)
                    {
                        // ループ終了
                        break;
                    }
                }
            }
        }

        /// <summary>
        /// OK is enabled exactly when a node is selected; called after the tree is built and after
        /// each selection change.
        /// </summary>
        private void SetButtonEnabled()
        {
            this.ButtonOK.Enabled = this.TreeView.SelectedNode != null;
        }

        #endregion

        #region イベント ハンドラ

        /// <summary>
        /// TreeView 上でダブルクリックした時のイベントです。
        /// </summary>
        /// <param name="sender">対象のコントロールのインスタンス</param>
        /// <param name="e">EventArgs クラスのインスタンス</param>
        private void TreeView_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            // Only a left double-click confirms, and it goes through the OK button's click
            // handling.
            if (e.Button == MouseButtons.Left)
            {
                this.ButtonOK.PerformClick();
            }
        }

        private void TreeView_AfterSelect(object sender, TreeViewEventArgs e)
        {
            SetButtonEnabled();
        }

        /// <summary>
        /// TabControlの選択変更時に呼ばれます。
        /// </summary>
        /// <param name="sender">対象のコントロールのインスタンス。</param>
        /// <param name="e">EventArgs クラスのインスタンス。</param>
        private void TabControl_Selected(object sender, TabControlEventArgs e)
        {
            // Ignores deselect events, the index -1 used when no tab is selected, and the
            // selection made during OnCreateControl.
            if (e.Action != TabControlAction.Selected
                || e.TabPageIndex == -1
                || this.m_CreatingControl == true)
            {
                return;
            }
            // The tree is one control shared by all tabs; it is removed from every page before
            // being added to the new one, then refilled for that page's paper type.
            foreach (TabPage tabPage in this.TabControl.TabPages)
            {
                tabPage.Controls.Remove(this.TreeView);
            }
            e.TabPage.Controls.Add(this.TreeView);
            InitializeTreeView();
            SetButtonEnabled();
        }

        /// <summary>
        /// 消去ボタン押下時の処理を行います。
        /// </summary>
        /// <param name="sender">このメソッドを呼び出したオブジェクトです。</param>
        /// <param name="e">クリック時のイベント データです</param>
        private void ButtonDelete_Click(object sender, EventArgs e)
        {
            // The designer gives this button DialogResult.OK, so the dialog closes with OK and the
            // caller reads a null row and Manual.
            this.SelectedTrialBalanceBase = null;
            this.SelectedAllocationBasis = AllocationBasis.Manual;
            this.TreeView.SelectedNode = null;

        }

        #endregion

        #region 内部構成

        /// <summary>
        /// 表示用VO生成クラス用データ
        /// </summary>
        private class ResultItemInformation
        {
            /// <summary>
            /// Order number of the parent row, or 0 for a root; CreateNodes groups entries on this
            /// value.
            /// </summary>
            public int ParentOrderNumber { get; private set; }
            public BETrialBalanceItem Item { get; private set; }
            /// <summary>
            /// The ChangeName edit row for this row's layout, or null; only calculation rows use
            /// its name.
            /// </summary>
            public BETrialBalanceEdit EditItem { get; private set; }

            public ResultItemInformation(int parentOrderNumber, BETrialBalanceItem item, BETrialBalanceEdit editItem)
            {
                this.ParentOrderNumber = parentOrderNumber;
                this.Item = item;
                this.EditItem = editItem;
            }
        }

        /// <summary>
        /// ビュークラス情報
        /// </summary>
        private class TreeNodeInformation
        {
            public ResultItemInformation ResultItemInformation { get; private set; }
            public string DisplayText { get; private set; }
            public Color ForeColor { get; private set; }

            public TreeNodeInformation(ResultItemInformation resultItemInformation)
            {
                this.ResultItemInformation = resultItemInformation;
            }

            /// <summary>
            /// Sets DisplayText, and ForeColor for calculation rows. Returns false when an account
            /// or sub-account id is not in the supplied dictionaries, and throws for any row that
            /// is neither a calculation row nor one of the five account data types.
            /// </summary>
            public bool Initialize(BEComp comp, Dictionary<int, BEKmk> kmkDict, Dictionary<int, BEHojoSimple> hojoDict)
            {
                var item = this.ResultItemInformation.Item;
                var editItem = this.ResultItemInformation.EditItem;
                if (item.DisplayItemType == DisplayItemType.Calculation)
                {
                    //名称行
                    string name = editItem == null ? item.ItemName : editItem.ItemName;
                    // 40 is passed as the length, but calculation names are not padded.
                    InitializeCalculation(name, 40, item.NpcPaperType);
                }
                else if ((item.DisplayItemType == DisplayItemType.Kmk)
                    && (item.KmkDataType == DataType.KmkGroupLine || item.KmkDataType == DataType.KmkLine))
                {
                    //科目行
                    if (InitializeKmk(item.KmkId, comp.KmkCodeLength, kmkDict) == false)
                    {
                        return false;
                    }
                }
                else if ((item.DisplayItemType == DisplayItemType.Kmk)
                    && (item.KmkDataType == DataType.CyuLine || item.KmkDataType == DataType.HojoLine || item.KmkDataType == DataType.ShoLine))
                {
                    //補助行
                    int id = 0;
                    // All three sub-account kinds read HojoId; only the code length taken from the
                    // company differs.
                    short codeLength = 0;
                    switch (item.KmkDataType)
                    {
                        case DataType.HojoLine:
                            id = item.HojoId;
                            codeLength = comp.HojoCodeLength;
                            break;
                        case DataType.CyuLine:
                            id = item.HojoId;
                            codeLength = comp.CyuCodeLength;
                            break;
                        case DataType.ShoLine:
                            id = item.HojoId;
                            codeLength = comp.ShoCodeLength;
                            break;
                        default:
                            throw new TormetoArgumentException("不正な科目データタイプです。");
                    }
                    if (InitializeHojo(id, codeLength, hojoDict) == false)
                    {
                        return false;
                    }
                }
                else
                {
                    throw new TormetoArgumentException("実績基準参照ダイアログで利用できない出力区分またはデータタイプが設定されています。");
                }
                return true;
            }

            /// <summary>
            /// 小項目区分が計算したときに利用する情報を初期化します。
            /// </summary>
            /// <param name="name">科目名称</param>
            /// <param name="nameLength">科目名称の最大文字数</param>
            /// <param name="paperType">伝票種別</param>
            private void InitializeCalculation(string name, short nameLength, NpcPaperType paperType)
            {
                // With an empty code, calculation text starts with the single separator space from
                // GetDisplayText.
                string code = string.Empty; // コードは空白固定
                string calcName = ToDisplayText(name, nameLength, fillSpace: false); //小項目区分が計算の場合は、列名の埋込機能は無効
                this.DisplayText = GetDisplayText(code, calcName);
                // ForeColor is set only here; account and sub-account entries keep the default
                // Color.
                this.ForeColor = AccColors.TableColors.GetTotalRowForeColor(paperType);
            }

            /// <summary>
            /// 科目情報情報を初期化します。
            /// </summary>
            /// <param name="id">Id</param>
            /// <param name="kmkDict">科目情報の詳細Dictionary</param>
            private bool InitializeKmk(int id, short codeLength, Dictionary<int, BEKmk> kmkDict)
            {
                BEKmk kmk;
                if (kmkDict.TryGetValue(id, out kmk) == false)
                {
                    return false;
                }
                // Codes are padded to the company's code length; names are passed with fillSpace
                // false, so the 14 has no effect.
                string code = ToDisplayText(kmk.Code, codeLength, fillSpace: true);
                string name = ToDisplayText(kmk.Name, 14, fillSpace: false);
                this.DisplayText = GetDisplayText(code, name);
                return true;
            }

            /// <summary>
            /// 補助科目情報を初期化します。
            /// </summary>
            /// <param name="id">Id</param>
            /// <param name="hojoDict">補助科目情報の詳細Dictionary</param>
            private bool InitializeHojo(int id, short codeLength, Dictionary<int, BEHojoSimple> hojoDict)
            {
                //取得できない場合は、何も表示しない。
                BEHojoSimple hojo;
                // A sub-account not in the dictionary leaves DisplayText unset, and the caller
                // drops the entry.
                if (hojoDict.TryGetValue(id, out hojo) == false)
                {
                    return false;
                }
                string code = ToDisplayText(hojo.Code, codeLength, fillSpace: true);
                string name = ToDisplayText(hojo.Name, 14, fillSpace: false);
                this.DisplayText = GetDisplayText(code, name);
                return true;
            }

            /// <summary>
            /// コードと名称の表示文字列にします。
            /// </summary>
            /// <param name="text">変換する文字列</param>
            /// <param name="maxLength">変換する文字列の最大の文字数</param>
            /// <param name="fillSpace">コード(全角6文字、半角8文字)用の合計文字数に合わせて空白の挿入を行うかどうか</param>
            /// <returns>変換後の文字列</returns>
            private string ToDisplayText(string text, short maxLength, bool fillSpace)
            {
                // Null or empty text is returned unchanged, and so is any text when fillSpace is
                // false; only codes reach StringTool.PadRight.
                if (String.IsNullOrEmpty(text))
                {
                    return text;
                }
                if (!fillSpace)
                {
                    return text;
                }
                return StringTool.PadRight(text, maxLength, ' ');
            }

            /// <summary>
            /// 表示文字列を返します。
            /// </summary>
            /// <param name="code">コード</param>
            /// <param name="name">名称</param>
            /// <returns>コードと名称を結合した表示文字列</returns>
            private string GetDisplayText(string code, string name)
            {
                // Joins code and name with one space; for example "101" and "Cash" give "101
                // Cash", and an empty code gives " Cash".
                return string.Format("{0} {1}", code, name);
            }
        }

        #endregion
    }
}
