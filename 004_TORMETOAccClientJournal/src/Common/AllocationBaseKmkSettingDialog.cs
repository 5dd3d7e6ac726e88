/*
 * Lets the user choose which BEKmk, hojo/cyu and sho entries go into a list of chosen entries,
 * each row optionally tied to tax classes, and hands them back as KmkHojoShoUniqueKey values. The
 * caller fills the entity lists and flags, adds any preselected keys to SelectedDataList and
 * groups to KmkAttributeGroupList, and then calls Initialize. Initialize fills the group combo,
 * builds the candidate tree without the chosen entries, and makes one list row per chosen
 * combination. Rows move between tree and list by button or by Guid-checked drag and drop. Each
 * row's Tag holds its keys, one per tax class, and on OK those keys are flattened and sorted into
 * SelectedDataList. Window and column sizes are kept in a roaming profile.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using TORMETO.Acc.BusinessEntity;
using TORMETO.Acc.ClCommon;
using TORMETO.Acc.ClTools;
using TORMETO.Acc.UIParts.CondSetting;
using TORMETO.Acc.UIParts.Dialogs;
using TORMETO.BaseFramework;
using TORMETO.Controls;
using TORMETO.UITools;
using System.Linq;

namespace TORMETO.Acc.Client.Journal.Common
{
    /// <summary>
    /// 配賦元科目指定画面クラス
    /// </summary>
    public class AllocationBaseKmkSettingDialog : TormetoDialog
    {
        /// <summary>税区分指定のツリーViewに表示する固定の税区分ID。</summary>
        private const int TreeViewTaxClassId = 0;

        /// <summary>主科目の列インデックス</summary>
        private const int ColumnIndexKmk = 0;

        /// <summary>補助・中科目の列インデックス</summary>
        private const int ColumnIndexHojoCyu = 1;

        /// <summary>小科目の列インデックス</summary>
        private const int ColumnIndexSho = 2;

        /// <summary>税区分の列インデックス</summary>
        private const int ColumnIndexTaxClass = 3;

        /// <summary>コンボボックスの最大文字数に加算する余白の文字数。</summary>
        private const int SpaceTextWidth = 6;

        /// <summary>ドラッグ中のアイテムの識別用GUID。</summary>
        private Guid m_DraggingItemGuid = Guid.Empty;

        /// <summary>画面を生成中かどうか</summary>
        private bool m_CreatingControl;
        /// <summary>DB照合順序</summary>
        private DatabaseCollationType m_Collation;
        /// <summary>クライアントプロセス</summary>
        private ClientProcessInfo m_ClientInfo;
        /// <summary>会社エンティティ</summary>
        private BEComp m_Comp;

        #region -------------------- コントロール --------------------

        private IContainer components;
        private TableLayoutPanel TableLayoutPanel;
        private TormetoPanel Panel2;
        private TormetoButton ButtonRemove;
        private TormetoButton ButtonAdd;
        private TormetoPanel Panel3;
        private TormetoLabel Label2;
        private TormetoPanel Panel1;
        private TormetoLabel Label1;
        /// <summary>
        /// Every row Tag holds a List&lt;KmkHojoShoUniqueKey&gt; with one key per tax class, all
        /// sharing the same KmkId, HojoId and ShoId. Every column Tag holds its profile entry name.
        /// </summary>
        private TormetoListView ListView;
        private ColumnHeader ColumnHeaderKmk;
        private ColumnHeader ColumnHeaderHojo;
        private TormetoLabeledComboBox LabeledComboBoxKmkGroup;
        /// <summary>
        /// Every node Tag holds a single KmkHojoShoUniqueKey whose tax class is 0.
        /// AddListViewItemFromTreeView copies these keys into new rows.
        /// </summary>
        private TormetoTreeView TreeView;
        private ColumnHeader ColumnHeaderSho;
        private TableLayoutPanel TableLayoutPanelJump;
        private TormetoButton ButtonPrevious;
        private TormetoButton ButtonNext;
        private TormetoSearchBox SearchBoxJump;
        private TormetoButton ButtonExpandAll;
        private TormetoButton ButtonCollapseAll;
        private ColumnHeader ColumnHeaderTaxClass;
        private TormetoButton ButtonSettingTaxClass;

        #endregion -------------------- コントロール --------------------

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public AllocationBaseKmkSettingDialog(ClientProcessInfo clientInfo, BEComp comp)
        {
            // Must run first, because every line below uses controls it creates, such as the
            // ListView columns.
            InitializeComponent();

            // The search box TextChanged is wired here rather than in InitializeComponent. It
            // keeps the [前]/[次] buttons enabled only while the box has text.
            SearchBoxJump.TextChanged += new EventHandler(SearchBoxJump_TextChanged);

            m_ClientInfo = clientInfo;
            // This collation drives every text comparison in the dialog: row sorting, tax code
            // ordering, and the position search used when a row returns to the tree.
            m_Collation = m_ClientInfo.CallReceiver.Collation;
            m_Comp = comp;

            // プロパティの生成
            SelectedDataList = new List<KmkHojoShoUniqueKey>();
            // Both lists are created empty and have private setters. A caller therefore supplies
            // preselected keys and attribute groups by adding to these instances before calling
            // Initialize.
            KmkAttributeGroupList = new List<BEKmkAttributeGroup>();

            // プロファイルのエントリ名を各列に設定
            this.ListView.Columns[ColumnIndexKmk].Tag = "ColumnKmkWidth";
            // SetProfileSettings and LoadProfileSettings call ToString on each column Tag to get
            // the entry name, so any added column needs a Tag too. The index constants must follow
            // the designer's column order.
            this.ListView.Columns[ColumnIndexHojoCyu].Tag = "ColumnHojoWidth";
            this.ListView.Columns[ColumnIndexSho].Tag = "ColumnShoWidth";
            this.ListView.Columns[ColumnIndexTaxClass].Tag = "ColumnTaxClassWidth";

            // Defaults to the BEHojo path. A caller using HojoSimpleList must set this before
            // Initialize, because InitializeItems, CreateListViewItem, AddTreeViewItemFromListView
            // and ClickOkButton all branch on it.
            IsUseHojoSimple = false;
        }

        #region -------------------- Public 宣言 --------------------

        /// <summary>
        /// 主科目のリストを取得または設定します。
        /// </summary>
        public List<BEKmk> KmkList { get; set; }

        /// <summary>
        /// 補助科目のリストを取得または設定します。
        /// 簡易税モードの場合、プロパティ IsUserHojoSimple に true を指定し、Nullを指定して下さい。
        /// </summary>
        public List<BEHojo> HojoList { get; set; }

        /// <summary>
        /// 簡易化した補助科目のリストを取得または設定します。
        /// 非簡易税管理モードの場合、プロパティ IsUserHojoSimple の指定は行わなくて結構です。
        /// 簡易税モードの場合、プロパティ IsUserHojoSimple に true を指定し、Nullを指定して下さい。
        /// </summary>
        public List<BEHojoSimple> HojoSimpleList { get; set; }

        /// <summary>
        /// 科目属性グループのリストを取得または設定します。
        /// </summary>
        public List<BEKmkAttributeGroup> KmkAttributeGroupList { get; private set; }

        /// <summary>
        /// 税区分のリストを取得または設定します。
        /// </summary>
        public List<BETaxClass> TaxClassList { get; set; }

        /// <summary>
        /// 貸借の科目を対象に含めるかを示す値を取得または設定します。
        /// </summary>
        public bool BSEnabled { get; set; }

        /// <summary>
        /// 損益の科目を対象に含めるかを示す値を取得または設定します。
        /// </summary>
        public bool PLEnabled { get; set; }

        /// <summary>
        /// 補助科目情報は簡易税用のリストか否かを取得または設定します。
        /// </summary>
        public bool IsUseHojoSimple { get; set; }

        /// <summary>
        /// 選択キー情報のリストを取得または設定します。
        /// </summary>
        public List<KmkHojoShoUniqueKey> SelectedDataList { get; private set; }

        /// <summary>
        /// 科目属性グループの種別を取得また設定します。
        /// </summary>
        public long KmkAttributeGroupType
        {
            // SelectedValue is the boxed long from ComboItem.KmkAttributeGroupType, the combo's
            // ValueMember, so reading it needs a selected item. A value of 0 is the ※指定なし item,
            // which ValidateTreeViewKmkEntity treats as no group filter.
            get { return (long)this.LabeledComboBoxKmkGroup.SelectedValue; }
            set { this.LabeledComboBoxKmkGroup.SelectedValue = value; }
        }

        #endregion -------------------- Public 宣言 --------------------

        #region -------------------- Private 宣言 --------------------
        /// <summary>貸借対照表具備の科目属性グループ種別を取得します。</summary>
        private NpcKmkAttributeGroupType BSKmkAttributeGroupType
        {
            // Recomputed from m_Comp on every read. The combo filter in InitializeComboBox and the
            // BS mixing check in ValidateAddListViewItem(BEKmk) both compare against it.
            get { return JournalCommonTools.GetBSKmkAttributeGroupType(m_Comp); }
        }

        /// <summary>
        /// 現在選択している科目属性グループの科目キー情報リストを取得します。
        /// </summary>
        private List<KmkHojoShoUniqueKey> SettingKeyList
        {
            get
            {
                // Flattens every row's key list in row order, so a row with two tax classes
                // contributes two keys. An empty ListView gives an empty list.
                List<KmkHojoShoUniqueKey> keyList = new List<KmkHojoShoUniqueKey>();
                foreach (ListViewItem item in this.ListView.Items)
                {
                    keyList.AddRange(item.Tag as List<KmkHojoShoUniqueKey>);
                }
                return keyList;
            }
        }
        #endregion -------------------- Private 宣言 --------------------

        #region -------------------- UI Events --------------------
        /// <summary>Load イベントを発生させます。</summary>
        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);

            // The sorter and the saved sizes are applied only if the form still has a handle and
            // is not disposed after base.OnLoad.
            if (this.IsHandleCreated && !this.IsDisposed)
            {
                // Attached before any sorting happens. Its constructor leaves it ascending on
                // column 0, which matches the mark that OnCreateControl draws.
                this.ListView.ListViewItemSorter = new ListViewSorter(m_Collation);
                // Restores the window size and column widths that SetProfileSettings saved on an
                // earlier close.
                LoadProfileSettings();
            }
        }

        /// <summary>
        /// このコントロールをコンテナコントロールとして、ウィンドウハンドルを作成します。
        /// </summary>
        protected override void OnCreateControl()
        {
            base.OnCreateControl();
            // Draws the ascending mark on column 0 so the header agrees with the sorter's starting
            // state.
            ListView.SetMarking(0, SortOrder.Ascending);
        }

        /// <summary>
        /// [OK]ボタンが押下された処理を行います。
        /// </summary>
        protected override void ClickOkButton()
        {
            // Clearing first means SelectedDataList ends up holding exactly the keys now in the
            // rows. It replaces whatever the caller preselected.
            this.SelectedDataList.Clear();
            this.SelectedDataList.AddRange(this.SettingKeyList);

            // The comparer is built from the same hojo list that the IsUseHojoSimple branch used
            // when the rows were created.
            if (IsUseHojoSimple)
            {
                this.SelectedDataList.Sort(
                    new KmkHojoShoUniqueKeyCompare<BEHojoSimple>(KmkList, HojoSimpleList, TaxClassList, this.m_Collation));
            }
            else
            {
                this.SelectedDataList.Sort(new KmkHojoShoUniqueKeyCompare<BEHojo>(KmkList, HojoList, TaxClassList, this.m_Collation));
            }

            // The base handler runs only after SelectedDataList is final and sorted.
            base.ClickOkButton();
        }

        /// <summary>Closed イベントを発生させます。</summary>
        protected override void OnClosed(EventArgs e)
        {
            // Sizes are saved on every close, whether by OK or cancel, before the base close
            // handling runs.
            SetProfileSettings();
            base.OnClosed(e);
        }
        #endregion

        #region -------------------- Public メソッド --------------------

        /// <summary>
        /// 画面の初期化を定義します。各プロパティ、パブリックメソッドなどに指定を行った後コールしてください。
        /// </summary>
        public void Initialize()
        {
            // Both steps run with m_CreatingControl set. As a result, the SelectedIndexChanged
            // that InitializeComboBox triggers by assigning DataSource and SelectedValue does not
            // rebuild the tree before InitializeItems builds it.
            InitializingScorp(() =>
            {
                // The combo must be filled first, because the tree built in InitializeItems is
                // filtered by the selected KmkAttributeGroupType through
                // ValidateTreeViewKmkEntity.
                InitializeComboBox();
                InitializeItems();
            });
        }

        /// <summary>
        /// 画面生成中定義を行います。
        /// </summary>
        /// <param name="action">実行デリゲート。</param>
        private void InitializingScorp(Action action)
        {
            try
            {
                this.m_CreatingControl = true;
                // While the action runs, LabeledComboBoxKmkGroup_SelectedIndexChanged skips its
                // tree rebuild.
                action.Invoke();
            }
            finally
            {
                // The finally clears the flag even if the action throws. Otherwise later group
                // changes would never rebuild the tree.
                this.m_CreatingControl = false;
            }
        }

        #endregion -------------------- Public メソッド --------------------

        #region -------------------- Private メソッド --------------------

        /// <summary>
        /// 科目属性グループコンボボックスの初期化を行います。
        /// </summary>
        private void InitializeComboBox()
        {
            // 貸借対照表科目属性グループは会社設定により使用・不使用がある
            // 使用できない科目属性グループを表示する際は、科目属性グループが利用可能な科目が存在するかも加味する

            List<ComboItem> itemList = new List<ComboItem>();

            // Candidates are Rank 1 groups that pass the BSEnabled/PLEnabled rules below and
            // contain at least one BEKmk flagged 仕訳使用可.
            itemList.AddRange(KmkAttributeGroupList.Where(kmkAttributeGroup =>
            {
                if (kmkAttributeGroup.Rank != 1)
                {
                    return false;
                }

                // BS科目属性グループを除く科目属性グループをコンボボックスに表示する場合
                if (!this.BSEnabled && kmkAttributeGroup.GroupType == KmkAttributeGroupTool.GetGroupType(m_Comp.DefaultKmkAttributePattern, this.BSKmkAttributeGroupType))
                {
                    // With BSEnabled false, the group whose type equals the BS type for the
                    // company's default pattern is dropped.
                    return false;
                }

                // BS科目属性グループをコンボボックスに表示する場合
                if (!this.PLEnabled && kmkAttributeGroup.GroupType != KmkAttributeGroupTool.GetGroupType(m_Comp.DefaultKmkAttributePattern, this.BSKmkAttributeGroupType))
                {
                    // With PLEnabled false, every group except the BS one is dropped. For example,
                    // BSEnabled true with PLEnabled false leaves at most the BS group.
                    return false;
                }

                // A group with no journal-usable BEKmk would give an empty tree, so it is not
                // offered.
                return KmkList.Any(kmk => kmk.IsExpansionType(KmkExpansionFlags.仕訳使用可) && kmk.IsGroupType(kmkAttributeGroup.GroupType));
            })
            .Select(kmkAttributeGroup =>
            {
                return new ComboItem(kmkAttributeGroup);
            }));

            // 表示条件が貸借損益の指定あり場合
            if (this.BSEnabled && this.PLEnabled)
            {
                // The ※指定なし item (type 0, no group filter) is offered only when BS and PL are both
                // enabled.
                itemList.Insert(0, new ComboItem(null));
            }

            // 科目属性グループ・リストを追加する。
            LabeledComboBoxKmkGroup.DataSource = itemList;
            // The combo's text length is the longest display name plus SpaceTextWidth; a
            // 10-character longest name gives 16. Max requires at least one item in the list.
            LabeledComboBoxKmkGroup.MaxTextLength = itemList.Max(source => (source.DisplayName).GetStringLength()) + SpaceTextWidth;

            int index = 0;
            // When ※指定なし is first and other items follow, the first real group is preselected. If
            // ※指定なし is the only item, index 0 is kept.
            if (itemList.Count > 1 && itemList[0].KmkAttributeGroupType == 0L)
            {
                index = 1;    // 先頭が指定無しの場合はindex1を選択させる
            }

            // Selecting by value goes through the ValueMember, so KmkAttributeGroupType returns
            // this group type afterwards.
            LabeledComboBoxKmkGroup.SelectedValue = itemList[index].KmkAttributeGroupType;
        }

        /// <summary>アイテムの初期化を行います。</summary>
        private void InitializeItems()
        {
            // Without KmkList, or without the hojo list that IsUseHojoSimple selects, nothing is
            // built and both views stay empty.
            if (KmkList == null || ((!IsUseHojoSimple && HojoList == null) ||
                                    (IsUseHojoSimple && HojoSimpleList == null)))
            {
                return;
            }

            // 税区分リストが取得できていない場合はインスタンスが生成できない
            if (TaxClassList == null || TaxClassList.Count <= 0)
            {
                // Without any tax class the tree and list are also left empty.
                return;
            }

            // The tree is built from the caller's SelectedDataList so that chosen entries are left
            // out of it. The list gets one row per chosen combination.
            InitializeTreeViewItems(SelectedDataList);
            InitializeListViewItems(SelectedDataList);
        }

        /// <summary>ツリービューのアイテムの初期化を行います。</summary>
        private void InitializeTreeViewItems(List<KmkHojoShoUniqueKey> selectedDataList)
        {
            // Clearing the nodes drops any selection, so Add stays disabled until
            // TreeView_AfterSelect sees a new one.
            ButtonAdd.Enabled = false;

            try
            {
                // BeginUpdate/EndUpdate in try/finally avoids a repaint per node and always turns
                // drawing back on, even if building throws.
                this.TreeView.BeginUpdate();
                this.TreeView.Nodes.Clear();

                List<TreeNode> nodeList = new List<TreeNode>();

                // 科目レベルで指定されている科目は除く
                List<BEKmk> validKmkList = this.KmkList.Where(kmk =>
                {
                    // A BEKmk is a candidate if it passes the lock, journal-use and group checks
                    // and was not chosen at BEKmk level. A BEKmk chosen only through a child
                    // stays, so its remaining children can still appear.
                    return this.ValidateTreeViewKmkEntity(kmk) && !DialogTool.IsSelectedEntity(kmk, selectedDataList);
                })
                .ToList();

                // 簡易税管理区分か否かで作成するノードを分ける
                if (this.IsUseHojoSimple)
                {
                    // 補助科目レベルで指定されていないものを追加
                    List<BEHojoSimple> validHojoSimpleList = this.HojoSimpleList.Where(hojo =>
                    {
                        // Removes sho entries chosen under any key and hojo/cyu entries chosen
                        // with no sho. Parents left without children are pruned later in
                        // CreateTreeViewItems.
                        return !DialogTool.IsSelectedEntity(hojo, selectedDataList);
                    })
                    .ToList();

                    // Builds the tree the same way for both hojo types; only the element type
                    // differs.
                    nodeList = CreateTreeViewItems(validKmkList, validHojoSimpleList);
                }
                else
                {
                    // 補助科目レベルで指定されていないものを追加
                    List<BEHojo> validHojoList = this.HojoList.Where(hojo =>
                    {
                        return !DialogTool.IsSelectedEntity(hojo, selectedDataList);
                    })
                    .ToList();

                    nodeList = CreateTreeViewItems(validKmkList, validHojoList);
                }

                // Root nodes keep the order of KmkList after filtering.
                this.TreeView.Nodes.AddRange(nodeList.ToArray());
            }
            finally
            {
                this.TreeView.EndUpdate();
            }
        }

        /// <summary>科目、補助、中科目ノード（ツリービュー用）を作成します。</summary>
        private List<TreeNode> CreateTreeViewItems<T>(List<BEKmk> beKmk, List<T> hojoSimpleList)
            where T : BEHojoSimple
        {
            // Non-sho entries are grouped by KmkId to become children of BEKmk nodes. Sho entries
            // are grouped by CyuId and hang under the hojo/cyu node whose Id equals that CyuId.
            ILookup<int, T> targetHojoCyuLookUp = hojoSimpleList.Where(hojo => hojo.HojoType != HojoType.Sho).ToLookup(hojo => hojo.KmkId);
            ILookup<int, T> targetShoLookUp = hojoSimpleList.Where(hojo => hojo.HojoType == HojoType.Sho).ToLookup(sho => sho.CyuId);

            List<TreeNode> nodeList = new List<TreeNode>();

            // 主科目レベルのノード作成
            beKmk.ForEach(kmk =>
            {
                // Node keys carry tax class 0. These ids are what AddListViewItemFromTreeView and
                // the drag handlers later turn into rows.
                KmkHojoShoUniqueKey kmkKey = new KmkHojoShoUniqueKey(kmk.Id, 0, 0, 0);

                TreeNode nodeKmk = new TreeNode(DialogTool.NodeText(kmk))
                {
                    Tag = kmkKey
                };

                // The lookup yields an empty sequence for a BEKmk with no children, so such a node
                // survives only if it is a bottom entity.
                foreach (T hojoCyu in targetHojoCyuLookUp[kmk.Id])
                {
                    KmkHojoShoUniqueKey hojoCyuKey = new KmkHojoShoUniqueKey(kmk.Id, hojoCyu.Id, 0, 0);

                    TreeNode nodeHojoCyu = new TreeNode(DialogTool.NodeText(hojoCyu))
                    {
                        Tag = hojoCyuKey
                    };

                    foreach (T sho in targetShoLookUp[hojoCyu.Id])
                    {
                        KmkHojoShoUniqueKey shoKey = new KmkHojoShoUniqueKey(kmk.Id, hojoCyu.Id, sho.Id, 0);

                        // 小科目レベルのノード作成
                        TreeNode nodeSho = new TreeNode(DialogTool.NodeText(sho)) { Tag = shoKey };

                        nodeHojoCyu.Nodes.Add(nodeSho);
                    }

                    // 補助・中科目に小科目がある、または補助・中科目がボトムの場合だけ追加
                    if (nodeHojoCyu.Nodes.Count > 0 || DialogTool.IsBottomEntity(hojoCyu))
                    {
                        // A hojo/cyu node is kept only if it has a sho child or IsBottomEntity
                        // says it has none to offer. A cyu with ShoCount 3 whose three sho are all
                        // chosen ends up with no children and is not bottom, so it is dropped.
                        nodeKmk.Nodes.Add(nodeHojoCyu);
                    }
                }

                // 主科目に補助中がある、または主科目がボトムの場合だけ、ツリービューにノードを追加
                if (nodeKmk.Nodes.Count > 0 || DialogTool.IsBottomEntity(kmk))
                {
                    // The same rule applies one level up. If that cyu was the BEKmk's only child
                    // and the BEKmk has HojoCount or CyuCount above 0, the BEKmk node is dropped
                    // too, so no node leads to nothing selectable.
                    nodeList.Add(nodeKmk);
                }
            });

            return nodeList;
        }

        /// <summary>リストビューのアイテムの初期化を行います。</summary>
        private void InitializeListViewItems(List<KmkHojoShoUniqueKey> selectedDataList)
        {
            // Rebuilding the rows clears the selection, so both row buttons stay disabled until
            // ListView_SelectedIndexChanged runs.
            ButtonRemove.Enabled = false;
            this.ButtonSettingTaxClass.Enabled = false;

            try
            {
                this.ListView.BeginUpdate();
                this.ListView.Items.Clear();

                List<ListViewItem> itemList = new List<ListViewItem>();

                // 選択済みのリストからアイテムを生成
                foreach (var group in selectedDataList.GroupBy(data => new { data.KmkId, data.HojoId, data.ShoId }))
                {
                    // Keys sharing KmkId, HojoId and ShoId form one row. For example, keys
                    // (10,5,0,tax 3) and (10,5,0,tax 7) become one row whose Tag holds both.
                    ListViewItem item = this.CreateListViewItem(group.Key.KmkId, group.Key.HojoId, group.Key.ShoId, group.ToList());
                    // Rows whose entities are locked, missing or not at bottom level come back
                    // null and are left out. Because OK rebuilds SelectedDataList from the rows,
                    // their keys are not returned.
                    if (item != null)
                    {
                        itemList.Add(item);
                    }
                }

                this.ListView.Items.AddRange(itemList.ToArray());
            }
            finally
            {
                this.ListView.EndUpdate();
            }
        }

        /// <summary>
        /// 科目情報からアイテムを作成します。
        /// </summary>
        /// <param name="kmkId">科目ID</param>
        /// <param name="hojoCyuId">補助／中科目ID</param>
        /// <param name="shoId">小科目ID</param>
        /// <param name="dataList">選択状態の科目属性を含むレコードのリスト</param>
        /// <returns>作成したリストビューのアイテム。</returns>
        private ListViewItem CreateListViewItem(int kmkId, int hojoCyuId, int shoId, List<KmkHojoShoUniqueKey> dataList)
        {
            // 有効な科目から科目IDで検索する
            BEKmk kmk = this.KmkList.Where(entity => ValidateListViewKmkEntity(entity)).FirstOrDefault(entity => entity.Id == kmkId);

            if (IsUseHojoSimple)
            {
                // Both hojo/cyu and sho are looked up by Id in the same list. For a key with ShoId
                // 0, ValidateAddListViewItem then requires the sho lookup to have found nothing.
                BEHojoSimple hojoCyu = HojoSimpleList.Find(entity => entity.Id == hojoCyuId);

                BEHojoSimple sho = HojoSimpleList.Find(entity => entity.Id == shoId);

                // Throws if the keys disagree on their ids. Returns false when the found entities
                // do not fit the key's level.
                if (!ValidateAddListViewItem(kmk, hojoCyu, sho, dataList))
                {
                    return null;
                }

                // Validation has already required a non-null BEKmk, which the builder dereferences
                // for CombineType.
                return CreateListViewItem(kmk, hojoCyu, sho, dataList);
            }
            else
            {
                BEHojo hojoCyu = HojoList.Find(entity => entity.Id == hojoCyuId);

                BEHojo sho = HojoList.Find(entity => entity.Id == shoId);

                if (!ValidateAddListViewItem(kmk, hojoCyu, sho, dataList))
                {
                    return null;
                }

                return CreateListViewItem(kmk, hojoCyu, sho, dataList);
            }
        }

        /// <summary>科目、補助・中科目、小科目リストアイテム（リストビュー用）を作成します。</summary>
        private ListViewItem CreateListViewItem<T>(BEKmk kmk, T hojoCyu, T sho, List<KmkHojoShoUniqueKey> dataList)
            where T : BEHojoSimple
        {
            // Without a company entity there are no code lengths, so no row is made.
            if (m_Comp == null)
            {
                return null;
            }

            var taxClassList = new List<BETaxClass>();
            foreach (var data in dataList)
            {
                // Tax ids with no match in TaxClassList add nothing to the tax text. The row's key
                // list is still stored unchanged in Tag.
                var taxClass = this.TaxClassList.Find(tax => tax.Id == data.TaxClassId);
                if (taxClass != null)
                {
                    taxClassList.Add(taxClass);
                }
            }
            // The hojo column is padded to CyuCodeLength when the BEKmk's CombineType is Cyu, and
            // to HojoCodeLength otherwise.
            short codeLength = kmk.CombineType == KmkCombineMode.Cyu ? m_Comp.CyuCodeLength : m_Comp.HojoCodeLength;

            string kmkText = DialogTool.CreateViewItemText(kmk, (int)m_Comp.KmkCodeLength);
            string hojoText = DialogTool.CreateViewItemText(hojoCyu, codeLength);
            string shoText = DialogTool.CreateViewItemText(sho, (int)m_Comp.ShoCodeLength);
            // A missing level gives an empty cell, and an empty tax list gives 指定なし.
            string taxClassText = DialogTool.CreateViewItemText(taxClassList, m_Collation);

            // The sub-item order must match the ColumnIndex constants, which
            // AddTaxClassOfListViewItem and ListViewSorter index into.
            ListViewItem item = new ListViewItem(new string[]
            {
                kmkText,
                hojoText,
                shoText,
                taxClassText,
            });

            // The row keeps the given key list as its Tag. SettingKeyList, the sorter, the tax
            // editing and the move back to the tree all read it.
            item.Tag = dataList;

            return item;
        }

        /// <summary>
        /// プロファイルの設定を行います
        /// </summary>
        private void SetProfileSettings()
        {
            // Nothing is saved without client info.
            if (m_ClientInfo != null)
            {
                using (ProfileSettings profile = ProfileSettings.CreateRoamingUserProfile(m_ClientInfo))
                {
                    // Column widths are stored relative to the width that
                    // ControlSizeUnit.CalculateSize returns for this form, not in raw pixels.
                    Size controlSizeUnit = ControlSizeUnit.CalculateSize(this);

                    // Must match the section name in LoadProfileSettings.
                    string sectionName = "AllocationBaseKmkSettingDialog";

                    // ウィンドウサイズ
                    Size windowSize = this.Size;
                    profile.Sections[sectionName].Entries["WindowSize"].SetDpiSize(windowSize);

                    // 各カラムの横幅
                    foreach (ColumnHeader columnHeader in this.ListView.Columns)
                    {
                        string entryName = columnHeader.Tag.ToString();

                        // Widths are stored as tenths of the unit width. A 126-pixel column with
                        // unit width 6 is saved as 210; the int cast drops any fraction.
                        float columnBaseWidth = columnHeader.Width / (float)controlSizeUnit.Width * 10f;
                        profile.Sections[sectionName].Entries[entryName].SetDpiInt((int)columnBaseWidth);
                    }

                    // Entries are persisted only by Save.
                    profile.Save();
                }
            }
        }

        /// <summary>
        /// プロファイルの設定を読み込みます
        /// </summary>
        private void LoadProfileSettings()
        {
            if (m_ClientInfo != null)
            {
                using (ProfileSettings profile = ProfileSettings.CreateRoamingUserProfile(m_ClientInfo))
                {
                    int value = 0;

                    string sectionName = "AllocationBaseKmkSettingDialog";

                    // ウィンドウサイズ
                    this.Size = profile.Sections[sectionName].Entries["WindowSize"].GetDpiSize(this.GetDefaultWindowSize());

                    // 各カラムの横幅
                    foreach (ColumnHeader columnHeader in this.ListView.Columns)
                    {
                        string entry = columnHeader.Tag.ToString();
                        // A missing entry yields -2, which ConvertColumnSize passes through
                        // unchanged. A WinForms ColumnHeader width of -2 sizes the column to fit
                        // its header.
                        value = profile.Sections[sectionName].Entries[entry].GetDpiInt(-2);
                        // Scales the stored tenths back to the current unit width.
                        columnHeader.Width = this.ConvertColumnSize(value);
                    }
                }
            }
        }
        /// <summary>
        /// プロファイルの値がない場合のデフォルトの画面サイズを返します
        /// </summary>
        private Size GetDefaultWindowSize()
        {
            int contensWidth = 0;
            Size defaultWindowSize = new Size();

            foreach (ColumnHeader columnHeader in this.ListView.Columns)
            {
                // Sums the current column widths; with the designer widths that is 126 + 126 + 126
                // + 90 = 468.
                contensWidth += columnHeader.Width;
            }

            // Adds the form's width outside the list's display area, so every column fits without
            // scrolling.
            defaultWindowSize.Width = contensWidth +
                (this.Width - this.ListView.DisplayRectangle.Width);
            // The default height is 33 times the unit height from ControlSizeUnit.CalculateSize.
            defaultWindowSize.Height = ControlSizeUnit.CalculateSize(this).Height * 33;

            return defaultWindowSize;
        }

        /// <summary>
        /// profileに設定する、カラム幅の単位（x10dpi）を現在の環境に変換した単位（dip）にして返します。
        /// </summary>
        /// <param name="columnBaseWidth">カラム幅（単位：x10dpi）</param>
        /// <returns>カラム幅（単位：dip）</returns>
        private int ConvertColumnSize(float columnBaseWidth)
        {
            // Negative stored values, including the -2 default, come back as -2 instead of being
            // scaled.
            if (columnBaseWidth < 0)
            {
                return -2;
            }
            var controlSizeUnit = ControlSizeUnit.CalculateSize(this);

            // Rounds up: 210 tenths at unit width 6 gives 126, and 211 gives Ceiling(126.6) = 127.
            return (int)Math.Ceiling(columnBaseWidth * controlSizeUnit.Width / 10f);
        }


        #region -------------------- 配賦科目情報の移動・削除処理 --------------------

        /// <summary>
        /// ツリービューのノードからリストビューに追加します。
        /// </summary>
        /// <param name="node">対象ノード。</param>
        private void AddListViewItemFromTreeView(TreeNode node)
        {
            // Nothing is moved when no node is given.
            if (node == null)
            {
                return;
            }

            // ボトムノードを抽出
            List<TreeNode> lastNodeList = DialogTool.GetBottomNodeList(node);

            // Every node Tag carries the BEKmk id, so the BEKmk is found whatever level the node
            // is at.
            BEKmk kmk = this.KmkList.Find(target => target.Id == ((KmkHojoShoUniqueKey)node.Tag).KmkId);
            // If the move would mix BS and non-BS BEKmk entries in the list, a message is shown
            // and nothing moves.
            if (!this.ValidateAddListViewItem(kmk))
            {
                return;
            }

            // ボトムノードの分だけリストビューアイテムを作成
            foreach (TreeNode lastNode in lastNodeList)
            {
                // Each leaf's own key, with tax class 0, becomes a single-key row. Choosing a
                // BEKmk node with three valid leaves adds three rows.
                KmkHojoShoUniqueKey key = (KmkHojoShoUniqueKey)lastNode.Tag;

                // リストビューに追加
                ListViewItem item = this.CreateListViewItem(key.KmkId, key.HojoId, key.ShoId, new List<KmkHojoShoUniqueKey>() { key });

                if (item != null)
                {
                    this.ListView.Items.Add(item);
                }
            }

            // 対象ノードの最上位ノードを見つける
            TreeNode rootNode = DialogTool.FindTopNodeOfChainDeleting(node);

            // ツリービューから対象ノードを除外
            this.TreeView.Nodes.Remove(rootNode);

            // Once no node remains anywhere in the tree, Add is disabled.
            if (this.TreeView.GetNodeCount(true) == 0)
            {
                this.ButtonAdd.Enabled = false;
            }
        }


        /// <summary>
        /// リストビューのアイテムからツリービューのノードに追加します。
        /// </summary>
        /// <param name="item">対象アイテム。</param>
        private void AddTreeViewItemFromListView(ListViewItem item)
        {
            // All keys in a row share their ids, so the first key gives them. Tax classes are not
            // kept in the tree, so the returned key has tax class 0.
            List<KmkHojoShoUniqueKey> dataList = item.Tag as List<KmkHojoShoUniqueKey>;

            if (dataList.Count <= 0)
            {
                return;
            }

            KmkHojoShoUniqueKey addKey = new KmkHojoShoUniqueKey(dataList[0].KmkId, dataList[0].HojoId, dataList[0].ShoId, 0);

            BEKmk kmk = this.KmkList.Find(target => target.Id == addKey.KmkId);

            // A BEKmk that fails the tree filter (locked, not journal-usable, or outside the
            // selected group) is not inserted; its row is only removed. It shows up again when the
            // tree is next rebuilt from SettingKeyList, for example on a group change.
            if (!this.ValidateTreeViewKmkEntity(kmk))
            {
                //科目分は削除
                ListView.Items.Remove(item);
                //表示対象外の科目はツリービューに表示しない。
                return;
            }

            // Uses the hojo list that matches IsUseHojoSimple, as the rest of the dialog does.
            if (this.IsUseHojoSimple)
            {
                this.AddTreeViewItemFromListViewCore<BEHojoSimple>(addKey, kmk, this.HojoSimpleList);
            }
            else
            {
                this.AddTreeViewItemFromListViewCore<BEHojo>(addKey, kmk, this.HojoList);
            }

            // 処理終えたらリストから削除
            ListView.Items.Remove(item);
        }

        /// <summary>
        /// リストビューのアイテムからツリービューのノードに追加します。
        /// </summary>
        /// <typeparam name="T">補助科目の型。</typeparam>
        /// <param name="addKey">追加する科目キー。</param>
        /// <param name="kmk">科目エンティティ。</param>
        /// <param name="hojoSimpleList">補助科目リスト。</param>
        private void AddTreeViewItemFromListViewCore<T>(KmkHojoShoUniqueKey addKey, BEKmk kmk, List<T> hojoSimpleList)
            where T : BEHojoSimple
        {
            // Finds where the returned entry goes by walking the tree in NodeText order under
            // m_Collation: first at BEKmk level, then hojo/cyu, then sho. The new node is inserted
            // before the first node whose text sorts higher, or after the last one, so a tree
            // already in that order stays in order.
            TreeNode targetNode = null;
            int insertIndex = 0;
            TreeNodeCollection targetNodeCollection = null;
            // A 0 id finds nothing here, so a row chosen at BEKmk or hojo/cyu level gets null for
            // the levels below.
            T hojoCyu = hojoSimpleList.Find(target => target.Id == addKey.HojoId);
            T sho = hojoSimpleList.Find(target => target.Id == addKey.ShoId);

            foreach (TreeNode kmkNode in TreeView.Nodes)
            {
                // Texts are compared, not ids, so NodeText must yield the same string that was
                // used when the tree nodes were built.
                int compareResult = StringTool.Compare(DialogTool.NodeText(kmk), kmkNode.Text, m_Collation);

                // コードがあった場合
                if (compareResult == 0)
                {
                    // 補助
                    foreach (TreeNode hojoCyuNode in kmkNode.Nodes)
                    {
                        // The BEKmk node already exists, so its children are searched for the
                        // hojo/cyu in the same way.
                        compareResult = StringTool.Compare(DialogTool.NodeText(hojoCyu), hojoCyuNode.Text, m_Collation);
                        if (compareResult == 0)
                        {
                            // 小科目
                            foreach (TreeNode shoNode in hojoCyuNode.Nodes)
                            {
                                compareResult = StringTool.Compare(DialogTool.NodeText(sho), shoNode.Text, m_Collation);
                                // The hojo/cyu node exists, so only a sho node is new. It goes
                                // before the first sho node whose text sorts after it.
                                if (compareResult < 0) // 小科目がコードが小さい場合
                                {
                                    insertIndex = shoNode.Index;
                                    targetNodeCollection = hojoCyuNode.Nodes;
                                    break;
                                }
                                // 最後のノードだった場合
                                if (shoNode == hojoCyuNode.LastNode)
                                {
                                    // The last sho was reached with none sorting after, so the new
                                    // sho is appended.
                                    insertIndex = hojoCyuNode.Nodes.Count;
                                    targetNodeCollection = hojoCyuNode.Nodes;
                                    break;
                                }
                            }

                            // Only a sho node is created in this case. The break and the
                            // targetNode check below skip building a hojo/cyu node.
                            targetNode = new TreeNode()
                            {
                                Text = DialogTool.NodeText(sho),
                                Tag = addKey,
                            };

                            break;
                        }
                        else if (compareResult < 0) // 補助科目がコードが小さい場合
                        {
                            // No matching hojo/cyu node exists, so the new one goes before the
                            // first sibling whose text sorts after it.
                            insertIndex = hojoCyuNode.Index;
                            targetNodeCollection = kmkNode.Nodes;
                            break;
                        }

                        // 最後のノードだった場合
                        if (hojoCyuNode == kmkNode.LastNode)
                        {
                            // Otherwise the new hojo/cyu goes after the last sibling.
                            insertIndex = kmkNode.Nodes.Count;
                            targetNodeCollection = kmkNode.Nodes;
                            break;
                        }
                    }

                    // A non-null node here means the sho case above has already set everything.
                    if (targetNode != null)
                    {
                        break;
                    }

                    // Builds the missing hojo/cyu node, with a sho child when the row was chosen
                    // at sho level, for the position found above.
                    targetNode = new TreeNode()
                    {
                        Text = DialogTool.NodeText(hojoCyu),
                        Tag = new KmkHojoShoUniqueKey(kmk.Id, hojoCyu.Id, 0, 0),
                    };

                    // 小科目が存在する場合
                    if (sho != null)
                    {
                        targetNode.Nodes.Add(new TreeNode()
                        {
                            Text = DialogTool.NodeText(sho),
                            Tag = addKey,
                        });
                    }

                    break;
                }
                else if (compareResult < 0) // コードが小さい場合
                {
                    // The BEKmk is missing and sorts before this root. The chain is built as far
                    // as the key reaches; key (10,5,0) gives a BEKmk node with one hojo/cyu child.
                    targetNode = new TreeNode(DialogTool.NodeText(kmk));

                    targetNode.Tag = new KmkHojoShoUniqueKey(addKey.KmkId, 0, 0, 0);

                    if (hojoCyu != null)
                    {
                        targetNode.Nodes.Add(new TreeNode()
                        {
                            Text = DialogTool.NodeText(hojoCyu),
                            Tag = new KmkHojoShoUniqueKey(addKey.KmkId, addKey.HojoId, 0, 0),
                        });

                        if (sho != null)
                        {
                            targetNode.Nodes[0].Nodes.Add(new TreeNode()
                            {
                                Text = DialogTool.NodeText(sho),
                                Tag = addKey,
                            });
                        }
                    }

                    insertIndex = kmkNode.Index;
                    targetNodeCollection = TreeView.Nodes;
                    break;
                }

                // 最後のノードだった場合
                if (kmkNode.NextNode == null)
                {
                    // No root sorted after it, so the same chain is appended after all roots. The
                    // loop ends here, so no break is needed.
                    targetNode = new TreeNode(DialogTool.NodeText(kmk));

                    targetNode.Tag = new KmkHojoShoUniqueKey(addKey.KmkId, 0, 0, 0);

                    if (hojoCyu != null)
                    {
                        targetNode.Nodes.Add(new TreeNode()
                        {
                            Text = DialogTool.NodeText(hojoCyu),
                            Tag = new KmkHojoShoUniqueKey(addKey.KmkId, addKey.HojoId, 0, 0),
                        });

                        if (sho != null)
                        {
                            targetNode.Nodes[0].Nodes.Add(new TreeNode()
                            {
                                Text = DialogTool.NodeText(sho),
                                Tag = addKey,
                            });
                        }
                    }

                    insertIndex = this.TreeView.Nodes.Count;
                    targetNodeCollection = this.TreeView.Nodes;
                }
            }

            // An empty tree has nothing to compare with, so the chain becomes the only root, and
            // insertIndex keeps its initial 0.
            if (this.TreeView.Nodes.Count == 0)
            {
                targetNode = new TreeNode(DialogTool.NodeText(kmk));

                targetNode.Tag = new KmkHojoShoUniqueKey(addKey.KmkId, 0, 0, 0);

                if (hojoCyu != null)
                {
                    targetNode.Nodes.Add(new TreeNode()
                    {
                        Text = DialogTool.NodeText(hojoCyu),
                        Tag = new KmkHojoShoUniqueKey(addKey.KmkId, addKey.HojoId, 0, 0),
                    });

                    if (sho != null)
                    {
                        targetNode.Nodes[0].Nodes.Add(new TreeNode()
                        {
                            Text = DialogTool.NodeText(sho),
                            Tag = addKey,
                        });
                    }
                }

                targetNodeCollection = this.TreeView.Nodes;
            }

            // ノードの追加
            targetNodeCollection.Insert(insertIndex, targetNode);
        }


        /// <summary>
        /// 指定した行リストに対して税区分を追加します。
        /// </summary>
        /// <param name="itemList">対象行リスト</param>
        private bool AddTaxClassOfListViewItem(List<ListViewItem> itemList)
        {
            // With no rows there is nothing to edit, so the dialog is not shown.
            if (itemList.Count <= 0)
            {
                return false;
            }

            // 指定済みの税区分を取得
            List<KmkHojoShoUniqueKey> settingKeyList = itemList[0].Tag as List<KmkHojoShoUniqueKey>;
            // Only the first row's tax ids preselect the dialog, even when the selected rows
            // differ. The result is then applied to every row.
            List<int> selectedTaxClassIdList = settingKeyList.ConvertAll(key => key.TaxClassId);

            // 税区分指定ダイアログを表示
            List<int> tacClassIdList = this.ShowTaxClassOutputDialog(selectedTaxClassIdList);

            // Cancel leaves every row unchanged.
            if (tacClassIdList == null)
            {
                return false;
            }

            // 表示部分
            List<BETaxClass> taxClassList = new List<BETaxClass>();
            // Returned ids missing from TaxClassList are left out of the text but still go into
            // the keys below.
            foreach (int id in tacClassIdList)
            {
                var taxClass = this.TaxClassList.Find(tax => tax.Id == id);
                if (taxClass != null)
                {
                    taxClassList.Add(taxClass);
                }
            }

            // One text serves all rows, because every row gets the same tax set.
            string taxClassText = DialogTool.CreateViewItemText(taxClassList, m_Collation);

            // 行リスト変更
            foreach (ListViewItem item in itemList)
            {
                // Each row keeps its ids but its keys are replaced. Row (10,5,0) with taxes 3 and
                // 7 chosen ends up with keys (10,5,0,3) and (10,5,0,7). An empty choice gives one
                // key without a tax class and the text 指定なし.
                List<KmkHojoShoUniqueKey> dataList = item.Tag as List<KmkHojoShoUniqueKey>;

                // 科目・補助・中科目・小科目は1件目から取得する
                KmkHojoShoUniqueKey key = dataList[0];

                // 選択している税区分のみのキーリストを作成
                List<KmkHojoShoUniqueKey> calculatedKeyList = DialogTool.ToKeyList(key.KmkId, key.HojoId, key.ShoId, tacClassIdList);

                // 表示変更
                item.SubItems[ColumnIndexTaxClass].Text = taxClassText;

                // キーを変更
                item.Tag = calculatedKeyList;
            }

            return true;
        }

        /// <summary>
        /// 税区分指定ダイアログを表示します。
        /// </summary>
        /// <param name="selectedTaxClassIdList">既に指定済みの税区分の戻り情報。</param>
        private List<int> ShowTaxClassOutputDialog(List<int> selectedTaxClassIdList)
        {
            // The dialog is offered every tax class in TaxClassList.
            ConditionData data = new ConditionData();
            data.TaxClassList.AddRange(this.TaxClassList);

            // IDが0より大きいものを指定済みのデータとして指定する。
            List<MasterItemKey> selectedKeyList = selectedTaxClassIdList.Where(id => id > 0).Select(id => new MasterItemKey(id, OutputMasterType.TaxClass)).ToList();
            // Ids of 0 or below are not preselected. With nothing preselected the dialog opens in
            // None mode; otherwise it opens in Manual mode.
            SelectType type = (selectedKeyList.Count > 0) ? SelectType.Manual : SelectType.None;

            using (AccMultiSelectRefDialog dialog = new AccMultiSelectRefDialog(OutputSpecifyDialogTypeEnum.TaxClassRefDialog))
            {
                dialog.ClientProcess = m_ClientInfo;
                dialog.StartPosition = FormStartPosition.CenterParent;

                dialog.SpecifyEnabledList.Add(true);
                dialog.SpecifyEnabledList.Add(true);
                dialog.SpecifyEnabledList.Add(true);
                dialog.SelectedType = type;
                dialog.ConditionData = data;
                dialog.SelectedKeyList.Clear();
                dialog.SelectedKeyList.AddRange(selectedKeyList);

                // Any result other than OK returns null, which AddTaxClassOfListViewItem treats as
                // no change.
                if (dialog.ShowDialog(this) != DialogResult.OK)
                {
                    return null;
                }
                else
                {
                    // A None choice returns an empty list, which ToKeyList turns into a single
                    // untaxed key per row.
                    if (dialog.SelectedType != SelectType.None)
                    {
                        return dialog.SelectedKeyList.Select(key => key.Id).ToList();
                    }
                    else
                    {
                        return new List<int>();
                    }
                }
            }
        }

        #endregion

        #region -------------------- イベントハンドラ --------------------

        /// <summary>
        /// ツリービューの選択ノードが変更された。
        /// </summary>
        private void TreeView_AfterSelect(object sender, TreeViewEventArgs e)
        {
            // Add is enabled whenever any node is selected, at any level. The move takes all
            // leaves under that node.
            this.ButtonAdd.Enabled = this.TreeView.SelectedNode != null;
        }

        /// <summary>
        /// 「追加→」ボタンが押下された。
        /// </summary>
        private void ButtonAdd_Click(object sender, EventArgs e)
        {
            TreeNode node = this.TreeView.SelectedNode;
            this.AddListViewItemFromTreeView(node);
        }

        /// <summary>
        /// 「<-除外」ボタンが押下された。
        /// </summary>
        private void ButtonRemove_Click(object sender, EventArgs e)
        {
            // リストビューからツリービューに移動し、リストビューから削除する。
            foreach (ListViewItem item in this.ListView.SelectedItems)
            {
                // Each selected row goes back to the tree and is removed from the list.
                this.AddTreeViewItemFromListView(item);
            }
        }

        /// <summary>
        /// リストビューの選択行が変更された。
        /// </summary>
        private void ListView_SelectedIndexChanged(object sender, EventArgs e)
        {
            this.ButtonRemove.Enabled = this.ListView.SelectedIndices.Count > 0;

            // Tax editing needs at least one selected row, and the BEKmk of every selected row
            // must exist and carry 税区分変更可. A single failing row disables the button for the whole
            // selection.
            bool isEnableTax = this.ListView.SelectedIndices.Count > 0;

            // 選択した科目が税区分とひもづくことができる科目かチェック
            foreach (ListViewItem item in this.ListView.SelectedItems)
            {
                // Only the first key is read, since every key in a row has the same KmkId.
                KmkHojoShoUniqueKey data = (item.Tag as List<KmkHojoShoUniqueKey>)[0];
                BEKmk kmk = KmkList.Find(entity => entity.Id == data.KmkId);

                if (kmk == null || !kmk.IsExpansionType(KmkExpansionFlags.税区分変更可))
                {
                    isEnableTax = false;
                    break;
                }
            }

            this.ButtonSettingTaxClass.Enabled = isEnableTax;
        }

        /// <summary>
        /// ツリービューのアイテムのドラッグ開始前処理を行います。
        /// </summary>
        /// <param name="sender">呼び出し元。</param>
        /// <param name="e">イベント引数。</param>
        /// <remarks>
        /// リストビューからツリービューのノードに2種類のドラッグを行うため、ドラッグ&ドロップ処理する場所でドラッグ情報を識別する必要がある。
        /// その為に、呼び出し元の情報を渡す情報クラスを作成し、送っている。
        /// 他ドラッグ&ドロップ処理でインスタンスが衝突しないようにオブジェクトにドラッグ対象を格納後、
        /// ドロップ処理を行う。衝突回避の為に一意なGuidを格納する情報クラスが納まったオブジェクトを管理するのにGuidを使用する。
        /// </remarks>
        private void TreeView_ItemDrag(object sender, ItemDragEventArgs e)
        {
            // The dragged node becomes the selection, so the drag and the Add button work on the
            // same node.
            this.TreeView.SelectedNode = (TreeNode)e.Item;
            this.TreeView.Focus();

            // A new Guid per drag lets the DragEnter handlers accept only the drag this instance
            // started last. A payload from anywhere else carries a different Guid or none.
            this.m_DraggingItemGuid = Guid.NewGuid();

            // DropDirection names the target, so a node dragged from the tree may drop only on the
            // ListView.
            DropItem dropItem = new DropItem(m_DraggingItemGuid, e.Item, DropDirection.ListView);
            // DoDragDrop blocks until the drag ends; the drop handler clears the Guid.
            this.TreeView.DoDragDrop(dropItem, DragDropEffects.Move);
        }

        /// <summary>
        /// ツリービューのドラッグ＆ドロップ時の処理を行います。
        /// </summary>
        /// <param name="sender">呼び出し元。</param>
        /// <param name="e">イベント引数。</param>
        private void TreeView_DragDrop(object sender, DragEventArgs e)
        {
            // A list-to-tree drag carries the ListView's SelectedItems collection; any other
            // payload is ignored.
            ListView.SelectedListViewItemCollection itemList = ((DropItem)e.Data.GetData(typeof(DropItem))).Data as ListView.SelectedListViewItemCollection;
            if (itemList != null)
            {
                foreach (ListViewItem item in itemList)
                {
                    // リストビューからツリービューに移動し、リストビューから削除する。
                    this.AddTreeViewItemFromListView(item);
                }
            }

            // The transfer is already done here, so the effect is reset and the Guid cleared. A
            // later drag must obtain a new Guid.
            e.Effect = DragDropEffects.None;
            this.m_DraggingItemGuid = Guid.Empty;
        }

        /// <summary>
        /// ツリービューのドラッグ＆ドロップ時の処理を行います。
        /// </summary>
        /// <param name="sender">呼び出し元。</param>
        /// <param name="e">イベント引数。</param>
        private void TreeView_DragEnter(object sender, DragEventArgs e)
        {
            bool isEnabled = false;

            if (e.Data.GetDataPresent(typeof(DropItem)))
            {
                DropItem dropItem = (DropItem)e.Data.GetData(typeof(DropItem));
                // Accepts only this dialog's current drag aimed at the tree, which only
                // ListView_ItemDrag creates. A tree node dragged back onto the tree is refused.
                isEnabled = dropItem.Guid == this.m_DraggingItemGuid && dropItem.DropDirection == DropDirection.TreeView;
            }

            if (isEnabled)
            {
                e.Effect = DragDropEffects.Move;
            }
            else
            {
                e.Effect = DragDropEffects.None;
            }
        }

        /// <summary>
        /// リストビューのアイテムのドラッグ開始前処理を行います。
        /// </summary>
        /// <param name="sender">呼び出し元。</param>
        /// <param name="e">イベント引数。</param>
        /// <remarks>
        /// リストビューからツリービューのノードに2種類のドラッグを行うため、ドラッグ&ドロップ処理する場所でドラッグ情報を識別する必要がある。
        /// その為に、呼び出し元の情報を渡す情報クラスを作成し、送っている。
        /// 他ドラッグ&ドロップ処理でインスタンスが衝突しないようにオブジェクトにドラッグ対象を格納後、
        /// ドロップ処理を行う。衝突回避の為に一意なGuidを格納する情報クラスが納まったオブジェクトを管理するのにGuidを使用する。
        /// </remarks>
        private void ListView_ItemDrag(object sender, ItemDragEventArgs e)
        {
            ((ListViewItem)e.Item).Selected = true;
            // Focus moves to the list with the dragged row already selected, so that row is part
            // of the payload below.
            this.ListView.Focus();

            this.m_DraggingItemGuid = Guid.NewGuid();

            // The payload is the SelectedItems collection itself, so every selected row moves, not
            // only the one dragged.
            DropItem dropItem = new DropItem(m_DraggingItemGuid, this.ListView.SelectedItems, DropDirection.TreeView);
            this.ListView.DoDragDrop(dropItem, DragDropEffects.Move);
        }

        /// <summary>
        /// リストビューのアイテムからドロップ処理を行います。
        /// </summary>
        /// <param name="sender">呼び出し元。</param>
        /// <param name="e">イベント引数。</param>
        private void ListView_DragDrop(object sender, DragEventArgs e)
        {
            // A tree-to-list drag carries a TreeNode; anything else is ignored.
            TreeNode node = ((DropItem)e.Data.GetData(typeof(DropItem))).Data as TreeNode;

            if (node != null)
            {
                this.AddListViewItemFromTreeView(node);
            }

            e.Effect = DragDropEffects.None;
            this.m_DraggingItemGuid = Guid.Empty;
        }

        /// <summary>
        /// リストビューのアイテムからドラッグ＆ドロップ時の処理を行います。
        /// </summary>
        /// <param name="sender">呼び出し元。</param>
        /// <param name="e">イベント引数。</param>
        private void ListView_DragEnter(object sender, DragEventArgs e)
        {
            bool isEnabled = false;

            if (e.Data.GetDataPresent(typeof(DropItem)))
            {
                DropItem dropItem = (DropItem)e.Data.GetData(typeof(DropItem));
                // Accepts only the current drag aimed at the list, which only TreeView_ItemDrag
                // creates.
                isEnabled = dropItem.Guid == this.m_DraggingItemGuid && dropItem.DropDirection == DropDirection.ListView;
            }

            if (isEnabled)
            {
                e.Effect = DragDropEffects.Move;
            }
            else
            {
                e.Effect = DragDropEffects.None;
            }
        }

        /// <summary>
        /// 科目属性グループコンボボックスの選択項目が変更された。
        /// </summary>
        private void LabeledComboBoxKmkGroup_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Skipped while Initialize runs. Afterwards, a group change rebuilds the tree from the
            // current rows so chosen entries stay hidden; the rows themselves are not filtered by
            // group.
            if (!this.m_CreatingControl)
            {
                InitializeTreeViewItems(this.SettingKeyList);
            }
        }

        /// <summary>
        /// リストビューのヘッダーをクリックした。
        /// </summary>
        private void ListView_ColumnClick(object sender, ColumnClickEventArgs e)
        {
            var sorter = (ListViewSorter)this.ListView.ListViewItemSorter;
            // Clicking the current column toggles the order, and clicking another column starts
            // ascending (see ListViewSorter.ColumnIndex).
            sorter.ColumnIndex = e.Column;
            this.ListView.Sort();
            // The header mark shows the order the sorter now holds.
            this.ListView.SetMarking(e.Column, sorter.Order);
        }

        /// <summary>
        /// リストビューをダブルクリックした。
        /// </summary>
        private void ListView_DoubleClick(object sender, EventArgs e)
        {
            // A double-click goes through the tax button's click handler, the same path as
            // pressing the button.
            ButtonSettingTaxClass.PerformClick();
        }

        /// <summary>
        /// 税区分ボタンの表示位置が変更された。
        /// </summary>
        /// <param name="sender">イベント発生元</param>
        /// <param name="e">イベント引数</param>
        private void ButtonSettingTaxClass_LocationChanged(object sender, EventArgs e)
        {
            // Keeps the button's X at the ListView's left edge by summing the nested X offsets; at
            // design size that is 12 + 371 + 0 = 383, the designer's value. Only X is set; Y stays
            // as the layout placed it.
            int x = this.TableLayoutPanel.Location.X + this.Panel3.Location.X + this.ListView.Location.X;
            this.ButtonSettingTaxClass.Location = new Point(x, this.ButtonSettingTaxClass.Location.Y);
        }

        /// <summary>
        /// 税区分ボタンがクリックされた
        /// </summary>
        /// <param name="sender">イベント発行元</param>
        /// <param name="e">イベント引数</param>
        private void ButtonSettingTaxClass_Click(object sender, EventArgs e)
        {
            // The selection is copied into a List because AddTaxClassOfListViewItem takes a List
            // and rewrites each row's Tag.
            List<ListViewItem> itemList = new List<ListViewItem>();
            foreach (ListViewItem item in this.ListView.SelectedItems)
            {
                itemList.Add(item);
            }

            this.AddTaxClassOfListViewItem(itemList);
        }

        /// <summary>
        /// [全展開]ボタンが押下された。
        /// </summary>
        private void ButtonExpandAll_Click(object sender, System.EventArgs e)
        {
            this.TreeView.BeginUpdate();
            // Expands every level inside one BeginUpdate/EndUpdate, so the tree repaints once.
            this.TreeView.ExpandAll();

            // 何も選択していない場合
            if (this.TreeView.SelectedNode == null && this.TreeView.Nodes.Count > 0)
            {
                // カーソルダウンでツリービューにフォーカスを当てた場合にツリーを下に降りれるように先頭ノードを選択状態にする
                this.TreeView.SelectedNode = this.TreeView.Nodes[0];
            }

            // 選択中のノードが視野に入らなかったら一番上に表示する
            this.TreeView.SelectedNode?.EnsureVisible();

            this.TreeView.EndUpdate();
        }

        /// <summary>
        /// [全省略]ボタンが押下された。
        /// </summary>
        private void ButtonCollapseAll_Click(object sender, System.EventArgs e)
        {
            this.TreeView.BeginUpdate();
            // Collapse is called on the root nodes only.
            foreach (TreeNode node in this.TreeView.Nodes)
            {
                node.Collapse();
            }

            // 選択中のノードが視野に入らなかったら一番上に表示する
            this.TreeView.SelectedNode?.EnsureVisible();

            this.TreeView.EndUpdate();
        }

        /// <summary>
        /// 検索テキストボックスの文字列が変更された。
        /// テキストが入力されたら[前][次]ボタンを押せるようにする。
        /// </summary>
        public void SearchBoxJump_TextChanged(object sender, EventArgs e)
        {
            bool hasText = !string.IsNullOrEmpty(this.SearchBoxJump.Text);
            // 入力文字があったら、[前][次]ボタンを検索できるようにする
            this.ButtonPrevious.Enabled = hasText;
            this.ButtonNext.Enabled = hasText;
        }

        /// <summary>
        /// 検索テキストボックスにEnterが入力された。
        /// </summary>
        private void SearchBoxJump_ReturnPress(object sender, EventArgs e)
        {
            // テキストボックスにEnterが入力されたので補完と[次]ボタンにしている
            this.SearchBoxJump.Complete();
            // Completion and select-all happen before the search, so the search uses the completed
            // text and the next keystroke replaces it.
            this.SearchBoxJump.SelectAll();

            this.ButtonNext.PerformClick();
        }

        /// <summary>
        /// [前]ボタンが押下された。
        /// </summary>
        private void ButtonPrevious_Click(object sender, EventArgs e)
        {
            this.OnClickJump(false);
        }

        /// <summary>
        /// [次]ボタンが押下された。
        /// </summary>
        private void ButtonNext_Click(object sender, EventArgs e)
        {
            this.OnClickJump(true);
        }

        /// <summary>
        /// [前]/[次]ボタンが押下された。
        /// </summary>
        /// <param name="isNext">[次]ボタン押下なら true 、[前]ボタンなら false。</param>
        private void OnClickJump(bool isNext)
        {
            // With no text or no nodes there is nothing to search.
            if (string.IsNullOrEmpty(this.SearchBoxJump.Text) || this.TreeView.Nodes.Count <= 0)
            {
                return;
            }

            // 選択ノードを検索の起点にする。
            // 何も選択していない場合は、先頭ノードにする
            TreeNode startNode = this.TreeView.SelectedNode ?? this.TreeView.Nodes[0];

            if (startNode == null)
            {
                return;
            }

            // The search begins at the node after (or before) the start node, so the current
            // selection itself never counts as a match.
            TreeNode findNode = this.GetJumpNode(startNode, this.SearchBoxJump.Text, isNext);

            // If no other node matches, the selection stays where it is.
            if (findNode != null)
            {
                this.TreeView.SelectedNode = findNode;
                findNode.EnsureVisible();
            }
        }

        /// <summary>
        /// 対象ノードから指定したポジションのノードを返します。
        /// </summary>
        /// <remarks>
        /// 指定した文字列に部分一致するノードを検索する。
        /// </remarks>
        /// <param name="startNode">検索の開始になる基点ノード</param>
        /// <param name="text">検索文字列</param>
        /// <param name="isNext">次に検索するにはtrue 、前に検索するにはfalse</param>
        /// <param name="selectedNode">選択ノード。呼び出し元は基準ノードをnullで呼び出す</param>
        /// <returns>一致したノードまたはnull</returns>
        private TreeNode GetJumpNode(TreeNode startNode, string text, bool isNext, TreeNode selectedNode = null)
        {
            // The first call starts at startNode; each recursive call passes the node reached so
            // far.
            if (selectedNode == null)
            {
                selectedNode = startNode;
            }

            TreeNode findNode;
            if (isNext)
            {
                // Forward moves in pre-order and wraps to the first root after the last node. With
                // roots A (children A1, A2) and B, next from A2 is B, and next from B wraps to A.
                findNode = DialogTool.GetNextNode(selectedNode) ?? this.TreeView.Nodes[0];
            }
            else
            {
                // Backward moves in reverse pre-order and wraps to the deepest last node: previous
                // from A wraps to B, and previous from B is A2.
                findNode = DialogTool.GetPreviousNode(selectedNode) ?? DialogTool.GetLastNode(this.TreeView.Nodes);
            }

            // 前後の兄弟と子ノードを循環してもstartNodeがみつかなかったら無限ループになるので、
            // findNodeとstartNodeが等しくなったら探索を終了する
            if (findNode == null || findNode.Equals(startNode))
            {
                // Coming back to the start node after a full lap means no other node matches.
                return null;
            }

            // string.Contains is an ordinal, case-sensitive match against the whole node text,
            // code and name together.
            if (findNode.Text.Contains(text))
            {
                return findNode;
            }

            // Each step adds one recursive call, so a search can nest as deep as the number of
            // nodes in the tree.
            return GetJumpNode(startNode, text, isNext, findNode);
        }

        #endregion

        #region -------------------- UI Validation --------------------
        /// <summary>
        /// 科目属性グループのドロップダウンリストの対象科目と科目の検証を行う。
        /// </summary>
        /// <param name="kmk">科目エンティティ。</param>
        /// <returns>対象かどうか</returns>
        private bool ValidateTreeViewKmkEntity(BEKmk kmk)
        {
            // Locked BEKmk entries never appear in the tree.
            if (kmk.KmkLockType != MasterLockType.None)
            {
                return false;
            }
            // 科目属性グループを使用できる科目のみを対象にする
            if (!kmk.IsExpansionType(KmkExpansionFlags.仕訳使用可))
            {
                return false;
            }

            // 科目属性グループが指定があったら、該当する科目属性だけを対象に行う
            if ((this.KmkAttributeGroupType != 0) && !kmk.IsGroupType(KmkAttributeGroupType))
            {
                // The group filter is skipped when the combo value is 0 (※指定なし).
                return false;
            }

            return true;
        }

        /// <summary>
        /// リストビューに表示する科目の検証を行う。
        /// </summary>
        /// <param name="kmk">科目エンティティ。</param>
        /// <returns>対象かどうか</returns>
        private bool ValidateListViewKmkEntity(BEKmk kmk)
        {
            // The list drops only locked BEKmk entries. Journal-use and group filters apply to the
            // tree alone, so chosen rows outside the current group stay visible.
            if (kmk.KmkLockType != MasterLockType.None)
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// 選択リストに対象科目が追加可能か判断するメソッド。科目情報存在の有無や科目に矛盾が無いかをチェックする
        /// 例外発生条件
        /// ・選択リストが空だった
        /// ・リストに科目IDまたは、補助科目IDまたは、中科目IDまたは、小科目IDのどれかに違いがあった
        /// </summary>
        private bool ValidateAddListViewItem<T>(BEKmk kmk, T hojoCyu, T sho, List<KmkHojoShoUniqueKey> dataList)
            where T : BEHojoSimple
        {
            // A null or empty key list throws.
            if (dataList == null || dataList.Count <= 0)
            {
                throw new TormetoArgumentException("指定された選択中のデータリストが空です。");
            }

            KmkHojoShoUniqueKey data = dataList[0];

            // All keys must share KmkId, HojoId and ShoId, differing at most in tax class;
            // otherwise this throws.
            if (dataList.Any(target => target.KmkId != data.KmkId ||
                                       target.HojoId != data.HojoId ||
                                       target.ShoId != data.ShoId))
            {
                // ダイアログの設計から考えると、起こりえない事をチェックしているので、メッセージボックスは使わない
                throw new TormetoArgumentException("指定された選択中のデータリストの科目情報が一致していません。");
            }

            // The deepest non-zero id sets the level checked. A ShoId needs all three entities. A
            // HojoId needs the hojo/cyu, no sho, and a bottom hojo/cyu. Otherwise a non-zero KmkId
            // with only a bottom BEKmk is required, so (10,0,0) fails for a BEKmk with HojoCount
            // 2.
            if (data.ShoId != 0)
            {
                // 小科目が指定してあった場合は、科目と補助科目と小科目の有無を確認
                return kmk != null && hojoCyu != null && sho != null;
            }
            else if (data.HojoId != 0)
            {
                // 補助科目が指定してあった場合は、科目と補助科目があり小科目がないことと、補助科目がボトムレベルか確認
                return kmk != null && hojoCyu != null && sho == null && DialogTool.IsBottomEntity(hojoCyu);
            }
            else
            {
                // 科目レベルで指定してあった場合は、科目だけがあり、登録済みの補助科目、小科目がないこと、科目がボトムレベルか確認
                return data.KmkId != 0 &&
                       kmk != null && hojoCyu == null && sho == null &&
                       DialogTool.IsBottomEntity(kmk);
            }
        }

        /// <summary>
        /// 複数の科目属性グループを選択状態にでき無いように制限するための検証を行う。
        /// ・リストに貸借対照表科目属性グループと損益計算科目属性グループの複数の科目属性グループを出来ないように制限
        /// </summary>
        /// <param name="addKmk">配賦元科目に追加予定の科目エンティティ</param>
        private bool ValidateAddListViewItem(BEKmk addKmk)
        {
            // The first row stands for the whole list, since this check keeps every row on one
            // side of the BS split. An empty list accepts any BEKmk.
            if (addKmk != null && this.ListView.Items.Count > 0)
            {
                KmkHojoShoUniqueKey baseKey = (this.ListView.Items[0].Tag as List<KmkHojoShoUniqueKey>)[0];
                BEKmk kmk = KmkList.Find(target => target.Id == baseKey.KmkId);

                // 貸借対照表科目とそれ以外の科目が混在する場合は警告を出す
                if ((addKmk.IsGroupType(BSKmkAttributeGroupType) && !kmk.IsGroupType(BSKmkAttributeGroupType)) ||
                    (!addKmk.IsGroupType(BSKmkAttributeGroupType) && kmk.IsGroupType(BSKmkAttributeGroupType)))
                {
                    string message = "貸借対照表科目と貸借対照表科目以外の科目は同時に指定できません。";
                    // Shows the warning with the client caption as its title. Returning false
                    // makes AddListViewItemFromTreeView move nothing.
                    TormetoMessageBox.ShowExclamation(this, message, m_ClientInfo.Caption);
                    return false;
                }
            }

            return true;
        }
        #endregion -------------------- UI Validation --------------------

        #endregion -------------------- Private メソッド --------------------

        #region -------------------- デザイナ --------------------

        /// <summary>
        /// 使用中のリソースをすべてクリーンアップします。
        /// </summary>
        /// <param name="disposing">マネージ リソースが破棄される場合 true、破棄されない場合は false です。</param>
        protected override void Dispose(bool disposing)
        {
            // The components container, when present, is disposed before the base form releases
            // its own resources.
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// コントロールを初期化します。
        /// </summary>
        private void InitializeComponent()
        {
            this.TableLayoutPanel = new TableLayoutPanel();
            this.Panel1 = new TormetoPanel();
            this.TreeView = new TormetoTreeView();
            this.Panel3 = new TormetoPanel();
            this.ListView = new TormetoListView();
            this.ColumnHeaderKmk = new ColumnHeader();
            this.ColumnHeaderHojo = new ColumnHeader();
            this.ColumnHeaderSho = new ColumnHeader();
            this.ColumnHeaderTaxClass = new ColumnHeader();
            this.Label2 = new TormetoLabel();
            this.Panel2 = new TormetoPanel();
            this.ButtonRemove = new TormetoButton();
            this.ButtonAdd = new TormetoButton();
            this.TableLayoutPanelJump = new TableLayoutPanel();
            this.LabeledComboBoxKmkGroup = new TormetoLabeledComboBox();
            this.ButtonPrevious = new TormetoButton();
            this.ButtonNext = new TormetoButton();
            this.SearchBoxJump = new TormetoSearchBox();
            this.Label1 = new TormetoLabel();
            this.ButtonExpandAll = new TormetoButton();
            this.ButtonCollapseAll = new TormetoButton();
            this.ButtonSettingTaxClass = new TormetoButton();
            this.TableLayoutPanel.SuspendLayout();
            this.Panel1.SuspendLayout();
            this.Panel3.SuspendLayout();
            this.Panel2.SuspendLayout();
            this.TableLayoutPanelJump.SuspendLayout();
            this.SuspendLayout();
            // 
            // ButtonOK
            // 
            this.ButtonOK.Location = new Point(722, 513);
            this.ButtonOK.TabIndex = 4;
            // 
            // ButtonCancel
            // 
            this.ButtonCancel.Location = new Point(800, 513);
            this.ButtonCancel.TabIndex = 5;
            // 
            // ButtonHelp
            // 
            this.ButtonHelp.Location = new Point(800, 513);
            // 
            // TableLayoutPanel
            // 
            this.TableLayoutPanel.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.TableLayoutPanel.ColumnCount = 3;
            this.TableLayoutPanel.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 37f));
            this.TableLayoutPanel.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 84f));
            this.TableLayoutPanel.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 63f));
            this.TableLayoutPanel.Controls.Add(this.Panel1, 0, 0);
            this.TableLayoutPanel.Controls.Add(this.Panel3, 2, 0);
            this.TableLayoutPanel.Controls.Add(this.Panel2, 1, 0);
            this.TableLayoutPanel.Location = new Point(12, 12);
            this.TableLayoutPanel.Name = "TableLayoutPanel";
            this.TableLayoutPanel.RowCount = 1;
            this.TableLayoutPanel.RowStyles.Add(new RowStyle(SizeType.Percent, 100f));
            this.TableLayoutPanel.Size = new Size(860, 489);
            this.TableLayoutPanel.TabIndex = 2;
            // 
            // Panel1
            // 
            this.Panel1.Controls.Add(this.TreeView);
            this.Panel1.Dock = DockStyle.Fill;
            this.Panel1.Location = new Point(0, 0);
            this.Panel1.Margin = new Padding(0);
            this.Panel1.Name = "Panel1";
            this.Panel1.Padding = new Padding(0);
            this.Panel1.Size = new Size(287, 489);
            this.Panel1.TabIndex = 0;
            // 
            // TreeView
            // 
            this.TreeView.AllowDrop = true;
            this.TreeView.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.TreeView.FullRowSelect = true;
            this.TreeView.HideSelection = false;
            this.TreeView.Location = new Point(0, 52);
            this.TreeView.Margin = new Padding(0, 12, 0, 0);
            this.TreeView.Name = "TreeView";
            this.TreeView.Size = new Size(287, 437);
            this.TreeView.TabIndex = 0;
            this.TreeView.ItemDrag += new ItemDragEventHandler(this.TreeView_ItemDrag);
            this.TreeView.AfterSelect += new TreeViewEventHandler(this.TreeView_AfterSelect);
            this.TreeView.DragDrop += new DragEventHandler(this.TreeView_DragDrop);
            this.TreeView.DragEnter += new DragEventHandler(this.TreeView_DragEnter);
            // 
            // Panel3
            // 
            this.Panel3.Controls.Add(this.ListView);
            this.Panel3.Controls.Add(this.Label2);
            this.Panel3.Dock = DockStyle.Fill;
            this.Panel3.Location = new Point(371, 0);
            this.Panel3.Margin = new Padding(0);
            this.Panel3.Name = "Panel3";
            this.Panel3.Padding = new Padding(0);
            this.Panel3.Size = new Size(489, 489);
            this.Panel3.TabIndex = 2;
            // 
            // ListView
            // 
            this.ListView.AllowDrop = true;
            this.ListView.Columns.AddRange(new ColumnHeader[]
            {
                this.ColumnHeaderKmk,
                this.ColumnHeaderHojo,
                this.ColumnHeaderSho,
                this.ColumnHeaderTaxClass,
            });
            this.ListView.DeactiveSelectionBackColor = Color.Empty;
            this.ListView.Dock = DockStyle.Fill;
            this.ListView.FullRowSelect = true;
            this.ListView.HideSelection = false;
            this.ListView.Location = new Point(0, 20);
            this.ListView.Margin = new Padding(0);
            this.ListView.Name = "ListView";
            this.ListView.Size = new Size(489, 469);
            this.ListView.SortMarkEnabled = true;
            this.ListView.TabIndex = 1;
            this.ListView.UseCompatibleStateImageBehavior = false;
            this.ListView.View = View.Details;
            this.ListView.ColumnClick += new ColumnClickEventHandler(this.ListView_ColumnClick);
            this.ListView.ItemDrag += new ItemDragEventHandler(this.ListView_ItemDrag);
            this.ListView.SelectedIndexChanged += new EventHandler(this.ListView_SelectedIndexChanged);
            this.ListView.DragDrop += new DragEventHandler(this.ListView_DragDrop);
            this.ListView.DragEnter += new DragEventHandler(this.ListView_DragEnter);
            this.ListView.DoubleClick += new EventHandler(this.ListView_DoubleClick);
            // 
            // ColumnHeaderKmk
            // 
            this.ColumnHeaderKmk.Text = "主科目";
            this.ColumnHeaderKmk.Width = 126;
            // 
            // ColumnHeaderHojo
            // 
            this.ColumnHeaderHojo.Text = "補助・中科目";
            this.ColumnHeaderHojo.Width = 126;
            // 
            // ColumnHeaderSho
            // 
            this.ColumnHeaderSho.Text = "小科目";
            this.ColumnHeaderSho.Width = 126;
            // 
            // ColumnHeaderTaxClass
            // 
            this.ColumnHeaderTaxClass.Text = "税区分";
            this.ColumnHeaderTaxClass.Width = 90;
            // 
            // Label2
            // 
            this.Label2.Dock = DockStyle.Top;
            this.Label2.Location = new Point(0, 0);
            this.Label2.Name = "Label2";
            this.Label2.Size = new Size(120, 20);
            this.Label2.TabIndex = 0;
            this.Label2.Text = "配賦元科目(&S)";
            // 
            // Panel2
            // 
            this.Panel2.Anchor = AnchorStyles.None;
            this.Panel2.Controls.Add(this.ButtonRemove);
            this.Panel2.Controls.Add(this.ButtonAdd);
            this.Panel2.Location = new Point(287, 194);
            this.Panel2.Margin = new Padding(0);
            this.Panel2.Name = "Panel2";
            this.Panel2.Size = new Size(84, 100);
            this.Panel2.TabIndex = 1;
            // 
            // ButtonRemove
            // 
            this.ButtonRemove.Enabled = false;
            this.ButtonRemove.Location = new Point(6, 66);
            this.ButtonRemove.Name = "ButtonRemove";
            this.ButtonRemove.Size = new Size(72, 22);
            this.ButtonRemove.TabIndex = 1;
            this.ButtonRemove.Text = "<- 除外(&R)";
            this.ButtonRemove.UseVisualStyleBackColor = true;
            this.ButtonRemove.Click += new EventHandler(this.ButtonRemove_Click);
            // 
            // ButtonAdd
            // 
            this.ButtonAdd.Enabled = false;
            this.ButtonAdd.Location = new Point(6, 12);
            this.ButtonAdd.Name = "ButtonAdd";
            this.ButtonAdd.Size = new Size(72, 22);
            this.ButtonAdd.TabIndex = 0;
            this.ButtonAdd.Text = "追加(&A) ->";
            this.ButtonAdd.UseVisualStyleBackColor = true;
            this.ButtonAdd.Click += new EventHandler(this.ButtonAdd_Click);
            // 
            // TableLayoutPanelJump
            // 
            this.TableLayoutPanelJump.AutoSize = true;
            this.TableLayoutPanelJump.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            this.TableLayoutPanelJump.ColumnCount = 4;
            this.TableLayoutPanelJump.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100f));
            this.TableLayoutPanelJump.ColumnStyles.Add(new ColumnStyle());
            this.TableLayoutPanelJump.ColumnStyles.Add(new ColumnStyle());
            this.TableLayoutPanelJump.ColumnStyles.Add(new ColumnStyle());
            this.TableLayoutPanelJump.Controls.Add(this.LabeledComboBoxKmkGroup, 0, 0);
            this.TableLayoutPanelJump.Controls.Add(this.ButtonPrevious, 2, 0);
            this.TableLayoutPanelJump.Controls.Add(this.ButtonNext, 3, 0);
            this.TableLayoutPanelJump.Controls.Add(this.SearchBoxJump, 1, 0);
            this.TableLayoutPanelJump.Location = new Point(12, 32);
            this.TableLayoutPanelJump.Margin = new Padding(0);
            this.TableLayoutPanelJump.Name = "TableLayoutPanelJump";
            this.TableLayoutPanelJump.RowCount = 1;
            this.TableLayoutPanelJump.RowStyles.Add(new RowStyle());
            this.TableLayoutPanelJump.Size = new Size(276, 22);
            this.TableLayoutPanelJump.TabIndex = 1;
            // 
            // LabeledComboBoxKmkGroup
            // 
            this.LabeledComboBoxKmkGroup.ClientProcess = null;
            this.LabeledComboBoxKmkGroup.DisplayMember = "DisplayName";
            this.LabeledComboBoxKmkGroup.DropDownWidth = 102;
            this.LabeledComboBoxKmkGroup.LabelText = "ComboBox";
            this.LabeledComboBoxKmkGroup.Location = new Point(0, 1);
            this.LabeledComboBoxKmkGroup.Margin = new Padding(0, 1, 0, 0);
            this.LabeledComboBoxKmkGroup.MaxLabelLength = 0;
            this.LabeledComboBoxKmkGroup.MaxTextLength = 17;
            this.LabeledComboBoxKmkGroup.Name = "LabeledComboBoxKmkGroup";
            this.LabeledComboBoxKmkGroup.SelectedIndex = -1;
            this.LabeledComboBoxKmkGroup.SelectedItem = null;
            this.LabeledComboBoxKmkGroup.SelectedText = "";
            this.LabeledComboBoxKmkGroup.SelectedValue = null;
            this.LabeledComboBoxKmkGroup.Size = new Size(102, 20);
            this.LabeledComboBoxKmkGroup.TabIndex = 0;
            this.LabeledComboBoxKmkGroup.ValueMember = "KmkAttributeGroupType";
            this.LabeledComboBoxKmkGroup.SelectedIndexChanged += new EventHandler(this.LabeledComboBoxKmkGroup_SelectedIndexChanged);
            // 
            // ButtonPrevious
            // 
            this.ButtonPrevious.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            this.ButtonPrevious.Enabled = false;
            this.ButtonPrevious.Location = new Point(228, 0);
            this.ButtonPrevious.MaxTextLength = 4;
            this.ButtonPrevious.Name = "ButtonPrevious";
            this.ButtonPrevious.Size = new Size(24, 22);
            this.ButtonPrevious.TabIndex = 2;
            this.ButtonPrevious.Text = "前";
            this.ButtonPrevious.UseVisualStyleBackColor = true;
            this.ButtonPrevious.Click += new EventHandler(this.ButtonPrevious_Click);
            // 
            // ButtonNext
            // 
            this.ButtonNext.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            this.ButtonNext.Enabled = false;
            this.ButtonNext.Location = new Point(252, 0);
            this.ButtonNext.MaxTextLength = 4;
            this.ButtonNext.Name = "ButtonNext";
            this.ButtonNext.Size = new Size(24, 22);
            this.ButtonNext.TabIndex = 3;
            this.ButtonNext.Text = "次";
            this.ButtonNext.UseVisualStyleBackColor = true;
            this.ButtonNext.Click += new EventHandler(this.ButtonNext_Click);
            // 
            // SearchBoxJump
            // 
            this.SearchBoxJump.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.SearchBoxJump.AutoMoveFocus = false;
            this.SearchBoxJump.ClickableButton = false;
            this.SearchBoxJump.ImeMode = ImeMode.Hiragana;
            this.SearchBoxJump.Location = new Point(108, 1);
            this.SearchBoxJump.Margin = new Padding(6, 1, 0, 0);
            this.SearchBoxJump.Name = "SearchBoxJump";
            this.SearchBoxJump.OverlayText = "検索する文字列";
            this.SearchBoxJump.SearchBoxMode = SearchBoxMode.Normal;
            this.SearchBoxJump.Size = new Size(120, 20);
            this.SearchBoxJump.TabIndex = 1;
            this.SearchBoxJump.ReturnPress += new EventHandler(this.SearchBoxJump_ReturnPress);
            // 
            // Label1
            // 
            this.Label1.Location = new Point(12, 12);
            this.Label1.MaxTextLength = 24;
            this.Label1.Name = "Label1";
            this.Label1.Size = new Size(144, 20);
            this.Label1.TabIndex = 0;
            this.Label1.Text = "科目(&K)";
            // 
            // ButtonExpandAll
            // 
            this.ButtonExpandAll.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            this.ButtonExpandAll.Location = new Point(12, 513);
            this.ButtonExpandAll.Margin = new Padding(3, 12, 3, 12);
            this.ButtonExpandAll.Name = "ButtonExpandAll";
            this.ButtonExpandAll.Size = new Size(72, 22);
            this.ButtonExpandAll.TabIndex = 6;
            this.ButtonExpandAll.Text = "全展開";
            this.ButtonExpandAll.UseVisualStyleBackColor = true;
            this.ButtonExpandAll.Click += new EventHandler(this.ButtonExpandAll_Click);
            // 
            // ButtonCollapseAll
            // 
            this.ButtonCollapseAll.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            this.ButtonCollapseAll.Location = new Point(90, 513);
            this.ButtonCollapseAll.Margin = new Padding(3, 12, 3, 12);
            this.ButtonCollapseAll.Name = "ButtonCollapseAll";
            this.ButtonCollapseAll.Size = new Size(72, 22);
            this.ButtonCollapseAll.TabIndex = 7;
            this.ButtonCollapseAll.Text = "全省略";
            this.ButtonCollapseAll.UseVisualStyleBackColor = true;
            this.ButtonCollapseAll.Click += new EventHandler(this.ButtonCollapseAll_Click);
            // 
            // ButtonSettingTaxClass
            // 
            this.ButtonSettingTaxClass.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.ButtonSettingTaxClass.Location = new Point(383, 513);
            this.ButtonSettingTaxClass.Margin = new Padding(3, 12, 3, 12);
            this.ButtonSettingTaxClass.Name = "ButtonSettingTaxClass";
            this.ButtonSettingTaxClass.Size = new Size(72, 22);
            this.ButtonSettingTaxClass.TabIndex = 3;
            this.ButtonSettingTaxClass.Text = "税設定";
            this.ButtonSettingTaxClass.UseVisualStyleBackColor = true;
            this.ButtonSettingTaxClass.LocationChanged += new EventHandler(this.ButtonSettingTaxClass_LocationChanged);
            this.ButtonSettingTaxClass.Click += new EventHandler(this.ButtonSettingTaxClass_Click);
            // 
            // AllocationBaseKmkSettingDialog
            // 
            this.AutoScaleDimensions = new SizeF(6f, 12f);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.AutoStartPosition = false;
            this.ClientSize = new Size(884, 547);
            this.Controls.Add(this.ButtonSettingTaxClass);
            this.Controls.Add(this.TableLayoutPanelJump);
            this.Controls.Add(this.Label1);
            this.Controls.Add(this.ButtonCollapseAll);
            this.Controls.Add(this.ButtonExpandAll);
            this.Controls.Add(this.TableLayoutPanel);
            this.FormBorderStyle = FormBorderStyle.Sizable;
            this.HelpVisible = false;
            this.MinimumSize = new Size(850, 375);
            this.Name = "AllocationBaseKmkSettingDialog";
            this.ShowIcon = false;
            this.SizeGripStyle = SizeGripStyle.Show;
            this.StartPosition = FormStartPosition.Manual;
            this.StatusBarVisible = false;
            this.Text = "配賦元科目指定";
            this.Controls.SetChildIndex(this.ButtonOK, 0);
            this.Controls.SetChildIndex(this.ButtonCancel, 0);
            this.Controls.SetChildIndex(this.ButtonHelp, 0);
            this.Controls.SetChildIndex(this.TableLayoutPanel, 0);
            this.Controls.SetChildIndex(this.ButtonExpandAll, 0);
            this.Controls.SetChildIndex(this.ButtonCollapseAll, 0);
            this.Controls.SetChildIndex(this.Label1, 0);
            this.Controls.SetChildIndex(this.TableLayoutPanelJump, 0);
            this.Controls.SetChildIndex(this.ButtonSettingTaxClass, 0);
            this.TableLayoutPanel.ResumeLayout(false);
            this.Panel1.ResumeLayout(false);
            this.Panel3.ResumeLayout(false);
            this.Panel2.ResumeLayout(false);
            this.TableLayoutPanelJump.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion -------------------- デザイナ --------------------

        #region -------------------- ListViewのソーターの定義にクラス定義 --------------------

        /// <summary>
        /// Compares ListView rows under the dialog's collation. It applies the untaxed-first rule
        /// on the tax column, then the chosen column, then the first two columns as tie-breakers,
        /// with every step flipped when descending.
        /// </summary>
        private class ListViewSorter : System.Collections.IComparer
        {
            private int m_ColumnIndex;
            private SortOrder m_Order;
            private DatabaseCollationType m_CollationType;

            public int ColumnIndex
            {
                get { return m_ColumnIndex; }
                set
                {
                    // Setting the current column again toggles the order, and a new column starts
                    // ascending. The constructor's ColumnIndex = 0 hits the toggle branch while
                    // the order is still the default None, which becomes Ascending.
                    if (m_ColumnIndex == value)
                    {
                        if (m_Order == SortOrder.Ascending)
                        {
                            m_Order = SortOrder.Descending;
                        }
                        else
                        {
                            m_Order = SortOrder.Ascending;
                        }
                    }
                    else
                    {
                        m_ColumnIndex = value;
                        m_Order = SortOrder.Ascending;
                    }
                }
            }

            public SortOrder Order
            {
                get { return m_Order; }
            }

            public ListViewSorter(DatabaseCollationType collationType)
            {
                m_CollationType = collationType;
                ColumnIndex = 0;
            }

            public int Compare(object x, object y)
            {
                int compareResult = 0;

                // 税区分の列の場合は、税区分がないものを常に先に持ってくる
                if (this.ColumnIndex == ColumnIndexTaxClass)
                {
                    // On the tax column only, rows without a tax class are decided before any text
                    // comparison.
                    compareResult = this.CompareIsTaxClassNone(x, y);
                    // 税区分なしがどちらかにある場合はそこで結果を返す
                    if (compareResult != 0)
                    {
                        return compareResult;
                    }
                }

                // 選択列を対象としたソート処理
                compareResult = this.CompareText(x, y, ColumnIndex);
                if (compareResult != 0)
                {
                    return compareResult;
                }

                // 選択列と同じ値だった場合は主科目列、補助・中科目列の順に比較する
                for (int i = 0; i < 2; i++)
                {
                    // Ties fall back to the first column's text, then the second's, also in the
                    // current direction. This pass may repeat the chosen column harmlessly.
                    compareResult = this.CompareText(x, y, i);
                    if (compareResult != 0)
                    {
                        return compareResult;
                    }
                }

                // Rows equal in every compared column count as equal.
                return 0;
            }

            /// <summary>
            /// 指定した行に設定されている税区分がない（連動IDが０のデータ）かどうかで比較する
            /// </summary>
            /// <param name="x">比較行１</param>
            /// <param name="y">比較行２</param>
            /// <returns>比較結果</returns>
            private int CompareIsTaxClassNone(object x, object y)
            {
                // 税区分がない（連動ID＝0）かを判定するメソッド
                Func<List<KmkHojoShoUniqueKey>, bool> isTaxNone = (keyList) =>
                {
                    // A row is untaxed only when its Tag holds exactly one key whose TaxClassId is
                    // 0; a row with several keys never counts as untaxed.
                    return keyList.Count == 1 && keyList[0].TaxClassId == 0;
                };

                int result;

                List<KmkHojoShoUniqueKey> itemKeyListX = ((ListViewItem)x).Tag as List<KmkHojoShoUniqueKey>;
                List<KmkHojoShoUniqueKey> itemKeyListY = ((ListViewItem)y).Tag as List<KmkHojoShoUniqueKey>;

                bool isXTaxNone = isTaxNone(itemKeyListX);
                bool isYTaxNone = isTaxNone(itemKeyListY);

                // 税区分の有無が一致している場合は、次の列絞込にまかせる
                if (isXTaxNone == isYTaxNone)
                {
                    // Both rows taxed, or both untaxed: the text comparison decides.
                    result = 0;
                }
                // 税区分なし側が一番小さいとみなす
                else if (isXTaxNone)
                {
                    result = -1;
                }
                // それ以外
                else
                {
                    result = 1;
                }

                // Flipped for descending like the text comparison, so untaxed rows sort last in
                // that order.
                if (this.m_Order == SortOrder.Descending)
                {
                    return result * -1;
                }

                return result;
            }

            /// <summary>
            /// 2つの行（X, Y）を指定の列インデックスを元に比較します
            /// </summary>
            /// <param name="x">比較行１</param>
            /// <param name="y">比較行２</param>
            /// <param name="columnIndex">比較対象の列インデックスを指定。</param>
            /// <returns>比較結果</returns>
            private int CompareText(object x, object y, int columnIndex)
            {
                ListViewItem item1 = (ListViewItem)x;
                ListViewItem item2 = (ListViewItem)y;
                // 照合順序に従って文字列を比較
                int result = StringTool.Compare(item1.SubItems[columnIndex].Text, item2.SubItems[columnIndex].Text, m_CollationType);

                if (m_Order == SortOrder.Descending)
                {
                    result = result * -1;
                }

                return result;
            }
        }

        #endregion -------------------- ListViewのソーターの定義にクラス定義 --------------------

        #region -------------------- 科目属性グループのドロップダウンリスト用の定義クラス --------------------

        /// <summary> 科目属性グループのドロップダウンリストで使用する定義クラス</summary>
        private class ComboItem
        {
            /// <summary>
            /// Read-only pair bound through DisplayMember (DisplayName) and ValueMember
            /// (KmkAttributeGroupType).
            /// </summary>
            private readonly long m_KmkAttributeGroupType;
            private readonly string m_DisplayName;

            /// <summary> 科目属性グループ種別</summary>
            public long KmkAttributeGroupType { get { return m_KmkAttributeGroupType; } }

            /// <summary> 表示名</summary>
            public string DisplayName { get { return m_DisplayName; } }

            /// <summary>ドロップダウンリスト用の定義クラスを作る</summary>
            /// <param name="kmkAttributeGroup">科目属性グループエンティティ。</param>
            public ComboItem(BEKmkAttributeGroup kmkAttributeGroup)
            {
                if (kmkAttributeGroup != null)
                {
                    this.m_KmkAttributeGroupType = kmkAttributeGroup.GroupType;
                    this.m_DisplayName = kmkAttributeGroup.Name;
                }
                else
                {
                    // A null group becomes the no-filter item: type 0, which
                    // ValidateTreeViewKmkEntity treats as no group restriction.
                    this.m_KmkAttributeGroupType = 0L;
                    this.m_DisplayName = "※指定なし";
                }
            }
        }

        #endregion

        #region -------------------- ダイアログコントロールの操作に利用するメソッド分類用の静的クラス --------------------

        /// <summary>ダイアログコントロールの操作に利用するメソッドをまとめた静的クラス。</summary>
        private static class DialogTool
        {
            #region -------------------- KmkHojoShoUniqueKey 関連の操作を定義 --------------------

            /// <summary>
            /// 選択用キー情報リストを作成します。
            /// </summary>
            public static List<KmkHojoShoUniqueKey> ToKeyList(int kmkId, int hojoCyuId, int shoId, List<int> taxClassIdList)
            {
                List<KmkHojoShoUniqueKey> keyList = new List<KmkHojoShoUniqueKey>();

                // No tax ids gives one key built without a tax class, so a row always keeps at
                // least one key. Otherwise there is one key per id; [3, 7] gives two keys.
                if (taxClassIdList == null || taxClassIdList.Count <= 0)
                {
                    keyList.Add(new KmkHojoShoUniqueKey(kmkId, hojoCyuId, shoId));
                }
                else
                {
                    foreach (int taxClassId in taxClassIdList)
                    {
                        keyList.Add(new KmkHojoShoUniqueKey(kmkId, hojoCyuId, shoId, taxClassId));
                    }
                }

                return keyList;
            }

            #endregion -------------------- KmkHojoShoUniqueKey 関連の操作を定義 --------------------

            #region -------------------- 画面上の操作を定義 --------------------

            /// <summary>
            /// ツリービューの表示用のテキストを作成します。
            /// </summary>
            public static string NodeText<T>(T entity)
                where T : IMasterCodeAndName
            {
                // Used both for tree display and for the text matching in
                // AddTreeViewItemFromListViewCore, so both depend on this exact format.
                return entity.Code + " " + entity.Name;
            }

            /// <summary>
            /// リストビューの表示用のテキストを作成します。
            /// </summary>
            public static string CreateViewItemText<T>(T entity, int codeLength) where T : IMasterCodeAndName
            {
                if (entity == null)
                {
                    return string.Empty;
                }

                // A null entity gives an empty cell. Otherwise the code is padded via
                // PadRightSpace to codeLength before the name.
                return entity.Code.PadRightSpace(codeLength) + " " + entity.Name;
            }

            /// <summary>
            /// リストビューの税区分用の表示テキストを作成します。
            /// </summary>
            /// <param name="taxClassList">並び変え前の税区分情報リスト。</param>
            /// <param name="collation">照合順序。</param>
            public static string CreateViewItemText(List<BETaxClass> taxClassList, DatabaseCollationType collation)
            {
                // The given list is sorted in place by code under the collation; both callers pass
                // a list built only for this call.
                if (taxClassList == null || taxClassList.Count <= 0)
                {
                    // A null or empty list shows 指定なし.
                    return "指定なし";
                }

                // 照合順序で並び変える
                taxClassList.Sort((x, y) => StringTool.Compare(x.Code, y.Code, collation));

                // リスト内の税区分のコードを区切り文字でつなげて返す
                return string.Join("、", taxClassList.Select(taxClass => taxClass.Code).ToArray());
            }

            /// <summary>
            /// 対象科目が科目レベルで選択済みか確認を行います。
            /// </summary>
            /// <param name="kmk">科目エンティティ。</param>
            /// <param name="selectedDataList">選択済みのキー情報リスト。</param>
            /// <returns>選択済みならtrue。</returns>
            public static bool IsSelectedEntity(BEKmk kmk, List<KmkHojoShoUniqueKey> selectedDataList)
            {
                // Only a key with HojoId 0 and ShoId 0 counts as choosing the BEKmk itself; keys
                // of its children do not.
                return selectedDataList.Any(selectedData => selectedData.KmkId == kmk.Id && selectedData.HojoId == 0 && selectedData.ShoId == 0);
            }

            /// <summary>
            /// 対象の補助・中科目、小科目が選択済みか確認を行います。
            /// </summary>
            /// <param name="hojo">補助・中科目、小科目エンティティ。</param>
            /// <param name="selectedDataList">選択済みのキー情報リスト。</param>
            /// <returns>選択済みならtrue。</returns>
            public static bool IsSelectedEntity<T>(T hojo, List<KmkHojoShoUniqueKey> selectedDataList)
                where T : BEHojoSimple
            {
                // A sho counts as chosen when any key has its Id as ShoId, whatever the other ids
                // are. A hojo/cyu counts only when a key has its Id as HojoId and ShoId 0.
                if (hojo.HojoType == HojoType.Sho)
                {
                    return selectedDataList.Any(selectedData => selectedData.ShoId == hojo.Id);
                }

                return selectedDataList.Any(selectedData => selectedData.HojoId == hojo.Id && selectedData.ShoId == 0);
            }

            /// <summary>
            /// 指定の科目が最下層のエンティティかどうかを判定します。
            /// つまり、下位の科目が無いエンティティかどうかを判定して返します。
            /// </summary>
            /// <param name="kmk">科目エンティティ。</param>
            /// <returns>最下層のエンティティだとtrue。それ以外false。</returns>
            public static bool IsBottomEntity(BEKmk kmk)
            {
                // Bottom means the BEKmk has no hojo and no cyu children counted.
                return kmk.HojoCount <= 0 && kmk.CyuCount <= 0;
            }

            /// <summary>
            /// 指定の補助科目が最下層のエンティティかどうかを判定します。
            /// つまり、下位の科目が無いエンティティかどうかを判定して返します。
            /// </summary>
            /// <param name="hojo">最下層の補助科目エンティティ。</param>
            /// <returns>最下層のエンティティだとtrue。それ以外false。</returns>
            public static bool IsBottomEntity<T>(T hojo) where T : BEHojoSimple
            {
                // Any entry that is not cyu type is bottom; a cyu is bottom only when its ShoCount
                // is 0 or less.
                return hojo.HojoType != HojoType.Cyu || hojo.ShoCount <= 0;
            }

            /// <summary>
            /// 指定のノードの末端ノードを再帰的に取得するメソッド。
            /// </summary>
            /// <param name="node">指定のノード。</param>
            /// <returns>末端になるノードのリスト</returns>
            public static List<TreeNode> GetBottomNodeList(TreeNode node)
            {
                List<TreeNode> returnList = new List<TreeNode>();

                // A childless node is its own only leaf. Otherwise leaves are gathered depth-first
                // in child order.
                if (node.Nodes.Count <= 0)
                {
                    // ノードの数が0の場合は末端のノードになっている
                    returnList.Add(node);
                    return returnList;
                }
                else
                {
                    // ノードの数が0より大きい場合は、再度探す必要がある
                    foreach (TreeNode childNode in node.Nodes)
                    {
                        returnList.AddRange(GetBottomNodeList(childNode));
                    }

                    return returnList;
                }
            }

            /// <summary>
            /// 削除対象ノードの最上位ノードを再帰的に取得
            /// </summary>
            /// <param name="node">対象ノード</param>
            /// <returns>親ノードの子が対象ノードだけの場合は親ノードを辿り、それ以外の場合は対象ノードを返す。</returns>
            /// <remarks>
            /// 対象ノードの親の子ノードが自分しかいない場合、親ノードも削除対象として再帰的に辿る
            ///<para>親ノードが存在しない場合は、指定したノードが戻る</para>
            /// </remarks>
            public static TreeNode FindTopNodeOfChainDeleting(TreeNode node)
            {
                if (node == null)
                {
                    throw new TormetoArgumentException("ノードを指定してください。");
                }

                TreeNode parentNode = node.Parent;
                // Climbs while the parent has this node as its only child, so removing the
                // returned node takes no sibling with it and leaves no empty parent. For BEKmk K
                // with one cyu C holding one sho S, passing S returns K; if C had two sho, S
                // itself is returned.
                if (parentNode == null || parentNode.Nodes.Count != 1)
                {
                    return node;
                }

                // 再帰的に参照を辿る
                return FindTopNodeOfChainDeleting(parentNode);
            }

            /// <summary>
            /// ツリービューの子ノード情報を指定して、科目ツリー内の終端ノード情報を取得します。
            /// </summary>
            /// <param name="nodeCollection">子ノード（ノード直下のノード）情報の参照。</param>
            /// <returns>ツリー内の終端ノード情報。</returns>
            public static TreeNode GetLastNode(TreeNodeCollection nodeCollection)
            {
                // The collection must not be empty. Takes its last node and descends through last
                // children to the deepest last node.
                int index = nodeCollection.Count - 1;
                TreeNode node = nodeCollection[index];

                if (node.Nodes == null || node.Nodes.Count <= 0)
                {
                    // 子ノードがないため、対象のノードを返す。
                    return node;
                }

                // 子ノードがあるため、再度、子ノードで最後のノードを取得してくるように再帰的に呼び出す
                return GetLastNode(node.Nodes);
            }

            /// <summary>
            /// ツリービューノード から次の選択ノードを取得します。
            /// </summary>
            /// <param name="node">指定ノード。</param>
            public static TreeNode GetNextNode(TreeNode node)
            {
                // Pre-order successor: the first child, else the next sibling, else the next
                // sibling of the nearest ancestor that has one. Returns null after the last node.
                if (node.Nodes != null && 0 < node.Nodes.Count)
                {
                    // 子ノードがあれば、とりあえず最初の子ノードの参照を返す
                    return node.Nodes[0];
                }
                else if (node.NextNode != null)
                {
                    // 同じ層に次のノードがあれば返す
                    return node.NextNode;
                }
                else
                {
                    // 子ノードも、兄弟ノードもなかった場合は、親を辿って次の兄弟ノードを探し、その参照を返す
                    for (TreeNode parentNode = node.Parent; parentNode != null; parentNode = parentNode.Parent)
                    {
                        if (parentNode.NextNode != null)
                        {
                            return parentNode.NextNode;
                        }
                    }
                }

                // どの条件にも当てはまらないということはツリーの末端まで来たということ
                return null;
            }

            /// <summary>
            /// ツリービューノード から前の選択ノードを取得します。
            /// </summary>
            /// <param name="node">指定ノード。</param>
            public static TreeNode GetPreviousNode(TreeNode node)
            {
                // Pre-order predecessor: the deepest last node under the previous sibling, or that
                // sibling if it has no children, else the parent. Returns null at the first root.
                if (node.PrevNode != null)
                {
                    // 1つ上のノードに子ノードがあるかを確認する
                    if (node.PrevNode.Nodes != null && 0 < node.PrevNode.Nodes.Count)
                    {
                        // 子ノードがあれば、ツリー末端の参照を返す
                        return GetLastNode(node.PrevNode.Nodes);
                    }
                    else
                    {
                        return node.PrevNode;
                    }
                }
                else if (node.Parent != null)
                {
                    // 直前に兄弟ノードが無い場合は、親ノードを返す
                    return node.Parent;
                }

                // どの条件にも当てはまらないということはツリーの先頭まで来たということ
                return null;
            }

            #endregion -------------------- 画面上の操作を定義 --------------------
        }
        #endregion
    }
}
