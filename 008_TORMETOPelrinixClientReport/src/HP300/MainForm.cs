/*
 * Drives an ABC rank up/down report screen: the user picks what to total by (customers or
 * products), a target period and a comparison period, and the form shows each row's sales, rank
 * and comparison figures in a virtual grid, optionally split by a tree of first-level keys. After
 * a search, ViewCompleted hands the loaded document to UpdateViewData, which picks the rows to
 * show into DisplayEntity; the grid then pulls each cell through ViewMain_DemandCellData. When
 * Key1 is non-zero, UpdateRowCount fills the tree with one node per Key1Code, and the selected
 * node's Tag filters the rows. Column widths are saved by PutColWidths and reapplied by
 * SetColWidths around every recalculation, so user resizing survives a rebuild.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using System.Drawing;

using TORMETO.Pelrinix.Common;
using TORMETO.UITools;
using TORMETO.Controls;
using TORMETO.BaseFramework;
using TORMETO.Pelrinix.BusinessEntity;
using TORMETO.Pelrinix.ClTools;

using TORMETO.Pelrinix.Tools;

namespace TORMETO.Pelrinix.Client.Report.HP300
{
    public class MainForm : PelrinixReportViewFormBase
    {
        #region コントロール

        /// <summary>
        /// InitializeComponent below never assigns this, so the constructor creates the container
        /// and shares it with the ReportController.
        /// </summary>
        private System.ComponentModel.IContainer components;
        private TormetoFlowLayoutPanel tormetoFlowLayoutPanel2;
        private TormetoMultiRadioButton MultiRadioButtonType;
        /// <summary>
        /// Both period combo boxes are filled from the same KikanItems list, so a selected item can
        /// be looked up in either one.
        /// </summary>
        private TormetoLabeledComboBox LabeledComboBoxTarget;
        private TormetoLabeledComboBox LabeledComboBoxCompare;
        private TormetoLabel LabelTani;

        #endregion

        #region プロパティ

        /// <summary>
        /// データの表示に使用するクラスを取得します。
        /// </summary>
        internal ViewDocument ViewDocument
        {
            // This is a direct cast, so it throws if the base class holds any other document type;
            // callers still test it for null.
            get { return (ViewDocument)base.ViewDocument; }
        }

        /// <summary>
        /// 親クラスから ReportController プロパティを取得するのにキャストさせます。
        /// </summary>
        internal ReportController ReportController
        {
            // The setter passes straight through to the base property, so the base class and this
            // form always hold the same controller instance.
            get { return (ReportController)base.ReportController; }
            set { base.ReportController = value; }
        }

        #endregion

        #region コンストラクタ

        public MainForm()
        {
            // Runs first so that the controls exist before their events are wired below.
            InitializeComponent();

            // The designer code here creates no container, so without this guard the controller
            // would be handed null.
            if (components == null)
            {
                components = new System.ComponentModel.Container();
            }

            // Built after the container exists, so the controller and the form dispose of
            // components together.
            this.ReportController = new ReportController(this, components);

            // Any change to the totalling type or to either period goes to the shared
            // recalculation handler.
            MultiRadioButtonType.SelectedValueChanged += new EventHandler(ReCalcValue_Changed);
            LabeledComboBoxTarget.SelectedIndexChanged += new EventHandler(ReCalcValue_Changed);
            LabeledComboBoxCompare.SelectedIndexChanged += new EventHandler(ReCalcValue_Changed);
        }

        #endregion

        #region オーバーライドメソッド

        /// <summary>
        /// ビューの初期化処理
        /// </summary>
        protected override void InitializeView()
        {
            // Base setup runs first; the columns below are then added to its ViewMain.
            base.InitializeView();

            // 見出し行列の作成
            TormetoColumn headColumn = new TormetoColumn("ColKey");
            // Each head cell name matches its body cell name, and ViewMain_DemandCellData fills
            // body cells by these names, so renaming one means renaming all three.
            TormetoCell headCell = CreateCellFixText("TokuisakiKeyCell", "Key");
            headColumn.Cells.Add(headCell);
            // 列をビューに追加する
            PelrinixInquiryTable.ViewMain.HeadColumns.Add(headColumn);

            headColumn = new TormetoColumn("ColUriage");
            headCell = CreateCellFixText("UriageCell", "期間売上");
            headColumn.Cells.Add(headCell);
            // 列をビューに追加する
            PelrinixInquiryTable.ViewMain.HeadColumns.Add(headColumn);

            headColumn = new TormetoColumn("ColUriageJuni");
            headCell = CreateCellFixText("UriageJuniCell", "売上順位");
            headColumn.Cells.Add(headCell);
            // 列をビューに追加する
            PelrinixInquiryTable.ViewMain.HeadColumns.Add(headColumn);

            headColumn = new TormetoColumn("ColRank");
            headCell = CreateCellFixText("RankCell", "ランク");
            headColumn.Cells.Add(headCell);
            // 列をビューに追加する
            PelrinixInquiryTable.ViewMain.HeadColumns.Add(headColumn);

            headColumn = new TormetoColumn("ColHikakuKikan");
            // The bracket text is a placeholder: UpdateHeader replaces it with the real comparison
            // period title, and GetRowCopyHeaderList never copies it.
            headCell = CreateCellFixText("HikakuKikanCell", "[    ～    ]");
            headColumn.Cells.Add(headCell);
            // 列をビューに追加する
            PelrinixInquiryTable.ViewMain.HeadColumns.Add(headColumn);

            headColumn = new TormetoColumn("ColUpDownMark");
            headCell = CreateCellFixText("UpDownMarkCell", "マーク");
            headColumn.Cells.Add(headCell);
            // 列をビューに追加する
            PelrinixInquiryTable.ViewMain.HeadColumns.Add(headColumn);

            // Lets the user resize header columns; PutColWidths reads the resulting widths back.
            base.SetUserResize(PelrinixInquiryTable.ViewMain.HeadColumns);

            // 明細行列の作成
            TormetoColumn column = new TormetoColumn("ColKey");
            // Body columns use the same names as the head columns, so SetColWidths and
            // PutColWidths can index both collections with one name.
            TormetoCell cell = this.CreateCellText("TokuisakiKeyCell");
            column.Cells.Add(cell);
            // 列をビューに追加する
            PelrinixInquiryTable.ViewMain.BodyColumns.Add(column);

            column = new TormetoColumn("ColUriage");
            // The numeric columns are right-aligned, and the key and mark columns keep the default
            // alignment.
            cell = this.CreateCellText("UriageCell", StringAlignment.Far);
            column.Cells.Add(cell);
            // 列をビューに追加する
            PelrinixInquiryTable.ViewMain.BodyColumns.Add(column);

            column = new TormetoColumn("ColUriageJuni");
            cell = this.CreateCellText("UriageJuniCell", StringAlignment.Far);
            column.Cells.Add(cell);
            // 列をビューに追加する
            PelrinixInquiryTable.ViewMain.BodyColumns.Add(column);

            column = new TormetoColumn("ColRank");
            cell = this.CreateCellText("RankCell", StringAlignment.Far);
            column.Cells.Add(cell);
            // 列をビューに追加する
            PelrinixInquiryTable.ViewMain.BodyColumns.Add(column);

            column = new TormetoColumn("ColHikakuKikan");
            cell = this.CreateCellText("HikakuKikanCell", StringAlignment.Far);
            column.Cells.Add(cell);
            // 列をビューに追加する
            PelrinixInquiryTable.ViewMain.BodyColumns.Add(column);

            column = new TormetoColumn("ColUpDownMark");
            cell = this.CreateCellText("UpDownMarkCell");
            column.Cells.Add(cell);
            // 列をビューに追加する
            PelrinixInquiryTable.ViewMain.BodyColumns.Add(column);

            // Done last so it covers all six body columns.
            base.SetUserResize(PelrinixInquiryTable.ViewMain.BodyColumns);
        }

        /// <summary>
        /// インデックスの再計算を行う。
        /// </summary>
        protected override void UpdateRowCount()
        {
            // Tree nodes are built only when a first-level key is chosen; with Key1 at 0 the tree
            // is hidden and every row is shown in one list.
            base.UpdateRowCount();

            if (this.ReportController.CurrentCondition.Key1 != 0)
            {
                // ツリービューに追加
                string nodeText = string.Empty;
                // Grouping by Key1Code gives one node per distinct code; the first entity of each
                // group supplies the node's name.
                foreach (IGrouping<string, BEHP300CL> Pair in
                    this.ViewDocument.ExtendEntity.GroupBy(be => be.Key1Code))
                {
                    // A node is added only if its key is not already present, so calling this
                    // again does not create duplicate nodes.
                    if (!PelrinixInquiryTable.TreeView.Nodes.ContainsKeyOnBinary(Pair.Key))
                    {
                        string name = Pair.First().Key1Mei;
                        nodeText = KomokuEdit.EditCode(this.ReportController.CurrentCondition.Key1, this.ReportController.SysInfo, Pair.Key, name);
                        // The key is stored in Tag because UpdateViewData filters rows by
                        // comparing Key1Code with the selected node's Tag.
                        PelrinixInquiryTable.TreeView.Nodes.Add(Pair.Key, nodeText).Tag = Pair.Key;
                    }
                }

                // ツリービューを選択する
                if (PelrinixInquiryTable.TreeView.Nodes.Count > 0)
                {
                    // Selecting the first node gives UpdateViewData a Tag to filter on; if no
                    // group exists, no node is selected.
                    this.TreeViewSelectedNode = PelrinixInquiryTable.TreeView.Nodes[0];
                }
            }   
        }

        /// <summary>
        /// 指定したデータのデータを更新します。
        /// </summary>
        private void UpdateViewData()
        {
            // The grid is emptied first, so a null document leaves an empty view rather than stale
            // rows.
            PelrinixInquiryTable.ViewMain.DataRowCount = 0;
            PelrinixInquiryTable.ViewMain.Rows.Clear();

            if (this.ViewDocument == null)
            {
                return;
            }
            // 表表示用に抽出
            if (this.ReportController.CurrentCondition.Key1 == 0)
            {
                // With no first-level key, all extended rows are shown, including heading and
                // product rows.
                this.ViewDocument.DisplayEntity = this.ViewDocument.ExtendEntity;
            }
            else
            {
                // Only the rows whose Key1Code equals the selected node's Tag are kept; this needs
                // a selected node, which UpdateRowCount sets.
                this.ViewDocument.DisplayEntity =
                    this.ViewDocument.ExtendEntity.Where(be =>
                                                            be.Key1Code == (string)this.TreeViewSelectedNode.Tag).ToList();
            }

            // ビューの行数を設定
            if (this.ViewDocument.DisplayEntity.Count > 0)
            {
                // The row count covers every display row, but the count label counts only Meisai
                // rows; for example 3 headings and 10 detail rows give 13 grid rows and the text
                // 10件.
                PelrinixInquiryTable.ViewMain.DataRowCount = this.ViewDocument.DisplayEntity.Count;
                RecordCount.Text = string.Format("{0}件", this.ViewDocument.DisplayEntity.Count(be => be.DataKubun == BEHP300.DataKubunType.Meisai));
                StatusBar.Update();
            }

            // ビューの最大スクロール値を更新
            PelrinixInquiryTable.ViewMain.TabStop = true;
            // Refreshes the scroll range for the new row count before the view is redrawn.
            PelrinixInquiryTable.ViewMain.ScrollVertical(false, ScrollChangeType.Max);
            PelrinixInquiryTable.ViewMain.UpdateView();

            // Focus goes to the grid when there is no tree; otherwise it goes to the tree so the
            // user can move between groups.
            if (this.ReportController.CurrentCondition.Key1 == 0)
            {
                PelrinixInquiryTable.ViewMain.Focus();
            }
            else
            {
                PelrinixInquiryTable.TreeView.Select();
            }
        }

        /// <summary>
        /// 画面に表示するコントロールの初期化を行います。
        /// </summary>
        protected override void InitializeFormItemValues()
        {
            // Base values are set up first; the combo boxes are then refilled from the
            // controller's period list.
            base.InitializeFormItemValues();
            
            // 対象、比較期間コンボボックスに値を設定
            this.LabeledComboBoxTarget.Items.Clear();
            // Items are cleared before adding, so calling this again does not duplicate the
            // periods.
            this.LabeledComboBoxTarget.Items.AddRange(this.ReportController.KikanItems.ToArray());
            this.LabeledComboBoxCompare.Items.Clear();
            this.LabeledComboBoxCompare.Items.AddRange(this.ReportController.KikanItems.ToArray());
            
            //単位
            this.LabelTani.Text = "【金額：" + ((this.ReportController.SysInfo.RankKingakuHyoji == TaxType.Zeikomi) ? "税込" : "税抜") + "】";

            // 検索条件で指定した内容を初期表示
            this.InitializeSelectCondition();

            // 見出しの更新
            this.UpdateHeader();
        }
        /// <summary>
        /// 見出し行を更新します。処理毎に呼び出し、得意先、商品の題名を更新する
        /// </summary>
        private void UpdateHeader()
        {
            
            // Holds the item ID whose name becomes the key column title.
            KomokuID key2;
            
            // Product totals use the product key name; every other ABCType uses the customer key
            // name.
            if (this.ReportController.CurrentCondition.ABCType == ABCType.ABCType_Syohin)
            {
                key2 = KomokuID.Key2_Syohin;
            }
            else
            {
                key2 = KomokuID.Key2_Tokuisaki;
            }
            

            //キー列と比較期間の題名更新
            PelrinixInquiryTable.ViewMain.HeadColumns["ColKey"].Cells["TokuisakiKeyCell"].CellStyle.FixText = this.ReportController.SysInfo.GetName(key2, false);
            // Replaces the placeholder bracket text with the title built from the comparison
            // period in the current condition.
            PelrinixInquiryTable.ViewMain.HeadColumns["ColHikakuKikan"].Cells["HikakuKikanCell"].CellStyle.FixText = ABCTool.EditKikanTitle(this.ReportController.SysInfo, this.ReportController.CurrentCondition.ABCKikanHikaku);

            // ツリービューの見出し
            if (this.ReportController.CurrentCondition.Key1 != 0)
            {
                // The tree title is changed only when a tree is in use.
                PelrinixInquiryTable.TreeViewTitle = this.ReportController.SysInfo.GetName(this.ReportController.CurrentCondition.Key1, false);
            }
        }

        /// <summary>
        /// 検索条件で指定した内容を表示する
        /// </summary>
        private void InitializeSelectCondition()
        {
            // 集計対象
            this.MultiRadioButtonType.SelectedValueChanged -= this.MultiRadioButtonType_SelectedValueChanged;
            // The handler is detached while the index is set from code, so this does not re-run
            // MultiRadioButtonType_SelectedValueChanged, which itself calls this method. The cast
            // relies on the radio item order matching ABCType's values.
            this.MultiRadioButtonType.SelectedIndex = (int)this.ReportController.CurrentCondition.ABCType;
            this.MultiRadioButtonType.SelectedValueChanged += this.MultiRadioButtonType_SelectedValueChanged;

            // The target period goes through ABCTool.GetSelectABCKikan before lookup, while the
            // comparison period is matched directly; List.Find returns null when nothing matches,
            // and the combo is then left without a selection.
            ABCKikan kikan = ABCTool.GetSelectABCKikan(this.ReportController.KikanItems, this.ReportController.CurrentCondition.ABCKikanTaisyo);
            // 対象期間
            this.LabeledComboBoxTarget.SelectedItem = this.ReportController.KikanItems.Find(item => item.ABCKikan == kikan);
            // 比較期間
            this.LabeledComboBoxCompare.SelectedItem = this.ReportController.KikanItems.Find(item => item.ABCKikan == this.ReportController.CurrentCondition.ABCKikanHikaku);
        }

        /// <summary>
        /// プロパティ値を格納する抽出条件BEに情報を設定します。
        /// </summary>
        protected override void RetrieveFormItemValues()
        {
            // Only periods actually selected are copied into the condition; a null selection keeps
            // the value already there.
            base.RetrieveFormItemValues();

            // 対象期間
            ABCKikanItem targetkikan = this.LabeledComboBoxTarget.SelectedItem as ABCKikanItem;
            if (targetkikan != null)
            {
                this.ReportController.CurrentCondition.ABCKikanTaisyo = targetkikan.ABCKikan;
            }
            // 比較期間
            ABCKikanItem hikakukikan = this.LabeledComboBoxCompare.SelectedItem as ABCKikanItem;
            if (hikakukikan != null)
            {
                this.ReportController.CurrentCondition.ABCKikanHikaku = hikakukikan.ABCKikan;
            }
        }
        
        /// <summary>
        /// ツリービュー変更時のイベント
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="args"></param>
        protected override void MainForm_TreeViewAfterSelect(object sender, EventArgs args)
        {
            // Each change of tree node rebuilds the displayed rows for the new group.
            UpdateViewData();
        }

        /// <summary>
        /// ビューデータのセルを更新します。
        /// </summary>
        /// <param name="args">イベントの引数</param>
        protected override void ViewMain_DemandCellData(object sender, DemandCellEventArgs args)
        {
            // The grid may ask for cells before any search has finished, so the cell stays blank
            // until a document and rows exist.
            if (this.ViewDocument == null || this.ViewDocument.DisplayEntity == null)
            {
                return;
            }

            // Also leaves cells blank for rows past the end of DisplayEntity.
            if (args.RowIndex >= this.ViewDocument.DisplayEntity.Count)
            {
                return;
            }

            BEHP300CL current = this.ViewDocument.DisplayEntity[args.RowIndex];

            // These numbers set the width of the leading indent for product and specification
            // rows.
            int konmi = 2;
            int konkin = 4;

            int spaceToJuni = 1;

            string spaceStr = "";
            // With IsScd the indent is SyohinKeta + 2 + 1 spaces, for example 11 spaces when
            // SyohinKeta is 8; otherwise it is 4 + 1 = 5 spaces.
            if (this.ReportController.CurrentCondition.IsScd)
            {
                spaceStr = string.Empty.PadLeft(this.ReportController.CurrentCondition.SysInfo.SyohinKeta + konmi + spaceToJuni);
            }
            else
            {
                spaceStr = string.Empty.PadLeft(konkin + spaceToJuni);
            }

            // 見出し
            switch (current.DataKubun)
            {
                // Heading rows fill only the key column, marked with ■ and the edited Key2 code
                // and name.
                case BEHP300.DataKubunType.Key2Midashi:
                    if (args.Name == "TokuisakiKeyCell")
                    {
                        args.NewValue = "■" + KomokuEdit.EditCode(this.ReportController.CurrentCondition.Key2, this.ReportController.SysInfo, current.Key2Code, current.Key2Mei);
                    }
                    break;
                // Product rows show only the indented second product name in the key column.
                case BEHP300.DataKubunType.Syohin:
                    if (args.Name == "TokuisakiKeyCell")
                    {
                        args.NewValue = spaceStr + current.SyohinMei2;
                    }
                    break;
                // Specification rows show only the indented specification, colour and size text
                // built by KomokuEdit.
                case BEHP300.DataKubunType.KikakuKatabanIro:
                    if (args.Name == "TokuisakiKeyCell")
                    {
                        args.NewValue = spaceStr + KomokuEdit.GetDisplayStringKikakuColorSize(current.KikakuKataban, current.Color, current.Size, this.ReportController.CurrentCondition);
                    }
                    break;
                // Only detail rows fill the amount, rank and comparison columns.
                case BEHP300.DataKubunType.Meisai:
                    if (args.Name == "TokuisakiKeyCell")
                    { 
                        string target = string.Empty;

                        // Rows with JisekiKanri On_1 get a leading *; all other rows get a space
                        // so the names stay aligned.
                        if (current.JisekiKanri == RevOnOffType.On_1)
                        {
                            target = "*";
                        }
                        else
                        {
                            target = " ";
                        }
                        //商品からの集計
                        if (this.ReportController.CurrentCondition.ABCType == ABCType.ABCType_Syohin)
                        {
                            args.NewValue = target +
                                        (this.ReportController.CurrentCondition.IsScd ?
                                            KomokuEdit.EditCode(KomokuID.Key2_Syohin, this.ReportController.SysInfo, current.Key3Code, current.Key3Mei1) :
                                            current.Key3Mei1);
                        }
                        //得意先からの集計
                        else
                        {
                            // In customer mode the code and both names are always edited together.
                            args.NewValue = target +
                                        KomokuEdit.EditCode(KomokuID.Key2_Tokuisaki, this.ReportController.SysInfo, current.Key3Code, current.Key3Mei1, current.Key3Mei2);
                        }
                    }
                    else if (args.Name == "UriageCell")
                    {
                        // The target period sales amount is formatted as a total amount by ClTool.
                        args.NewValue = ClTool.GetDisplayString(current.TaisyoUriage, Digit.DisplayIndex, NumericEditType.KingakuTotal, false, false);
                    }
                    else if (args.Name == "UriageJuniCell")
                    {
                        args.NewValue = current.TaisyoJuni;
                    }
                    else if (args.Name == "RankCell")
                    {
                        args.NewValue = current.TaisyoRank;
                    }
                    else if (args.Name == "HikakuKikanCell")
                    {
                        // An empty comparison rank leaves both comparison cells blank.
                        if (string.IsNullOrEmpty(current.HikakuRank) == false)
                        {
                            // The parts are padded to fixed widths so the columns line up: the
                            // ratio and the rank order right-aligned in 7 characters and the rank
                            // in 4, for example a rank order of 12 becomes five spaces then 12.
                            args.NewValue =
                                    ClTool.GetDisplayString(current.HikakuUriage, Digit.DisplayIndex, NumericEditType.KingakuTotal, false, false) + " " +
                                    string.Format("{0,7}", ClTool.GetDisplayString(current.UriageHiritsu, Digit.UriageHiritsu, NumericEditType.Percent, false, false)) +
                                    string.Format("{0,7}", current.HikakuJuni.ToString()) +
                                    string.Format("{0,4}", current.HikakuRank);
                        }
                    }
                    else if (args.Name == "UpDownMarkCell")
                    {
                        if (string.IsNullOrEmpty(current.HikakuRank) == false)
                        {
                            // The up/down mark is chosen by the controller from the row's
                            // RankRange.
                            args.NewValue = this.ReportController.GetUpDownMark(current.RankRange);
                        }
                    }
                    
                    break;
                        
            }
        }

        /// <summary>
        /// 表列幅の設定
        /// </summary>
        protected override void SetColWidths()
        {
            // Entries whose ColumnName matches a head column set the width of both the head and
            // the body column; the other entries are handled by name below.
            foreach (KomokuItem customColumn in this.ReportController.KomokuColumnList)
            {
                if (PelrinixInquiryTable.ViewMain.HeadColumns[customColumn.ColumnName] != null)
                {
                    PelrinixInquiryTable.ViewMain.HeadColumns[customColumn.ColumnName].TextWidth = customColumn.ColumnWidth;
                    PelrinixInquiryTable.ViewMain.BodyColumns[customColumn.ColumnName].TextWidth = customColumn.ColumnWidth;
                }
                else if (customColumn.Name == "TokuisakiKey")
                {
                    // The key column width is saved separately for customer and product mode, and
                    // only the entry for the current mode is applied.
                    if (this.ReportController.CurrentCondition.ABCType == ABCType.ABCType_Tokuisaki)
                    {
                        PelrinixInquiryTable.ViewMain.HeadColumns["ColKey"].TextWidth = customColumn.ColumnWidth;
                        PelrinixInquiryTable.ViewMain.BodyColumns["ColKey"].TextWidth = customColumn.ColumnWidth;
                    }
                }

                else if (customColumn.Name == "SyohinKey")
                {
                    if (this.ReportController.CurrentCondition.ABCType == ABCType.ABCType_Syohin)
                    {
                        PelrinixInquiryTable.ViewMain.HeadColumns["ColKey"].TextWidth = customColumn.ColumnWidth;
                        PelrinixInquiryTable.ViewMain.BodyColumns["ColKey"].TextWidth = customColumn.ColumnWidth;
                    }
                }
                else if (customColumn.Name == "TreeView")
                {
                    // The TreeView entry stores the splitter position rather than a column width.
                    PelrinixInquiryTable.SplitterDistance = (int)customColumn.ColumnWidth;
                }
                
            }

            // ツリービュー
            if (this.ReportController.CurrentCondition.Key1 == 0)
            {
                // The tree is shown only when a first-level key is set, matching the filtering in
                // UpdateViewData.
                PelrinixInquiryTable.TreeViewVisible = false;
            }
            else
            {
                PelrinixInquiryTable.TreeViewVisible = true;
            }
        }

        /// <summary>
        /// 表列幅の取得
        /// </summary>
        protected override void PutColWidths()
        {
            foreach (KomokuItem customColumn in this.ReportController.KomokuColumnList)
            {
                if (PelrinixInquiryTable.ViewMain.HeadColumns[customColumn.ColumnName] != null)
                {

                    // A zero width is not stored, so a hidden column keeps its last saved width.
                    if (PelrinixInquiryTable.ViewMain.HeadColumns[customColumn.ColumnName].TextWidth != 0)
                    {
                        customColumn.ColumnWidth = PelrinixInquiryTable.ViewMain.HeadColumns[customColumn.ColumnName].TextWidth;
                    }
                }
                else if (customColumn.Name == "TokuisakiKey")
                {
                    // The shared key column width is stored under TokuisakiKey only while its
                    // title equals 得意先, and under SyohinKey only while it equals 商品, so each mode
                    // keeps its own width.
                    if (PelrinixInquiryTable.ViewMain.HeadColumns["ColKey"].Cells["TokuisakiKeyCell"].CellStyle.FixText == "得意先")
                    {
                        customColumn.ColumnWidth = PelrinixInquiryTable.ViewMain.HeadColumns["ColKey"].TextWidth;
                    }
                }
                else if (customColumn.Name == "SyohinKey")
                {
                    if (PelrinixInquiryTable.ViewMain.HeadColumns["ColKey"].Cells["TokuisakiKeyCell"].CellStyle.FixText == "商品")
                    {
                        customColumn.ColumnWidth = PelrinixInquiryTable.ViewMain.HeadColumns["ColKey"].TextWidth;
                    }
                }
                else if (customColumn.Name == "TreeView")
                {
                    // Stores the current splitter position so SetColWidths can restore it.
                    customColumn.ColumnWidth = PelrinixInquiryTable.SplitterDistance;
                }

            }
        }

        /// <summary>
        /// 検索の完了
        /// </summary>
        /// <param name="cancel"></param>
        /// <param name="viewDocument"></param>
        protected override void ViewCompleted(bool cancel, IViewDocument viewDocument)
        {
            // Results for a document other than the one now shown are ignored.
            if (viewDocument != this.ViewDocument)
            {
                return;
            }

            ViewDocument current = viewDocument as ViewDocument;

            base.ProgressBarVisible = false;
            // The status text is cleared on success and set to the cancel message when canceled.
            StatusMessage.Text = (current.Canceled) ? Common.Message.ViewCanceled : "";

            if (current.Canceled)
            {
                return;
            }

            // 抽出結果チェック
            if (current.BaseEntity.Count == 0)
            {
                // With no data the grid is not rebuilt; focus returns to the totalling type so the
                // user can change the condition.
                TormetoMessageBox.ShowInformation(this, "対象データがありません。", base.ReportController.Caption);
                this.MultiRadioButtonType.Focus();
                return;
            }

            // Fills the grid from the new document.
            UpdateViewData();

        }

        /// <summary>
        /// エラー時のハンドラ
        /// </summary>
        /// <param name="obj"></param>
        protected override void DisplayConstraintError(object obj)
        {
            // The base handling runs first; business errors are then shown only when the object is
            // a result for this report's entity list.
            base.DisplayConstraintError(obj);
            BusinessEntityResult<List<BEHP300CL>> result = obj as BusinessEntityResult<List<BEHP300CL>>;

            if (result == null)
            {
                return;
            }

            base.ShowBusinessError(result);

        }

        /// <summary>
        /// 集計条件が変更された際の処理
        /// </summary>
        protected override void OnEditRecalc()
        {
            // Widths are saved before the base recalculation and restored after it, so the user's
            // column sizes survive the rebuild.
            PutColWidths();

            base.OnEditRecalc();

            SetColWidths();

            //見出しの更新
            UpdateHeader();
        }

        /// <summary>
        /// 指定した期間の値すべてにアクセスし、ルールに従ってチェックを行います。
        /// </summary>
        /// <returns>チェック結果</returns>
        public override bool ValidateFormItemValues()
        {
           
                // Each period is checked in turn, and focus moves to the first combo box that
                // fails.
                ABCKikanItem targetkikan = this.LabeledComboBoxTarget.SelectedItem as ABCKikanItem;
                if (!ABCTool.CheckKikanEnabled(this.ReportController.SysInfo, targetkikan))
                {
                    TormetoMessageBox.ShowExclamation(this, string.Format("{0}期間の指定が正しくありません。", "対象"), this.ReportController.Caption);
                    this.LabeledComboBoxTarget.Focus();
                    return false;
                }


                ABCKikanItem hikakukikan = this.LabeledComboBoxCompare.SelectedItem as ABCKikanItem;
                if (!ABCTool.CheckKikanEnabled(this.ReportController.SysInfo, hikakukikan))
                {
                    TormetoMessageBox.ShowExclamation(this, string.Format("{0}期間の指定が正しくありません。", "比較"), this.ReportController.Caption);
                    this.LabeledComboBoxCompare.Focus();
                    return false;
                }

                // The overlap check reads ABCKikan from both items, so it runs only after both
                // pass CheckKikanEnabled.
                if (!ABCTool.CheckKikanOverlap(targetkikan.ABCKikan, hikakukikan.ABCKikan))
                {
                    TormetoMessageBox.ShowExclamation(this, "期間が重複しています。", this.ReportController.Caption);
                    this.LabeledComboBoxCompare.Focus();
                    return false;
                }
            
            
            // Base validation runs only when all three period checks pass.
            return base.ValidateFormItemValues();
        }

        /// <summary>
        /// 行コピーの見出しリスト取得
        /// </summary>
        /// <returns></returns>
        protected override List<string> GetRowCopyHeaderList()
        {
            List<string> headerList = new List<string>();
            foreach (TormetoColumn column in PelrinixInquiryTable.ViewMain.HeadColumns)
            {
                // Only visible columns are copied; a column with zero width adds no headers.
                if (column.TextWidth != 0)
                {
                    foreach (TormetoCell cell in column.Cells)
                    {
                        if (cell.Name == "HikakuKikanCell")
                        {
                            // The comparison column header is built from the comparison period
                            // instead of the bracket placeholder.
                            headerList.Add(ABCTool.EditRowCopyKikanTitle(this.ReportController.SysInfo, this.ReportController.CurrentCondition.ABCKikanHikaku));
                        }
                        else if (cell.CellStyle.FixText != null)
                        {
                            // Other headers are copied with whatever SpaceRegex matches removed.
                            headerList.Add(SpaceRegex.Replace(cell.CellStyle.FixText, string.Empty));
                        }
                    }
                }
            }
            return headerList;
        }

        /// <summary>
        /// 行コピーのデータリスト取得
        /// </summary>
        /// <param name="rowIndex"></param>
        /// <param name="targetCellNames"></param>
        /// <returns></returns>
        protected override List<string> GetRowCopyData(int rowIndex, List<string> targetCellNames)
        {
            // The base supplies the displayed strings; the amount columns are then replaced with
            // copy-format values taken from the row's entity.
            List<string> dataList = base.GetRowCopyData(rowIndex, targetCellNames);
            BEHP300CL cl = new BEHP300CL();

            cl = this.ViewDocument.DisplayEntity[rowIndex];

            // The index walks dataList in step with targetCellNames, so the two lists must line
            // up.
            int index = 0;
            foreach (string cell in targetCellNames)
            {
                // Empty cells are left as they are, so blank comparison cells stay blank.
                if (PelrinixStringTool.IsNullOrEmpty(dataList[index]) == false)
                {
                    switch (cell)
                    {
                        case "UriageCell":
                            dataList[index] = ClTool.GetCopyValueString(cl.TaisyoUriage, Digit.DisplayIndex);
                            break;

                        case "HikakuKikanCell":
                            // Uses the same fixed widths as the displayed comparison cell, but
                            // with copy-format numbers.
                            dataList[index] = ClTool.GetCopyValueString(cl.HikakuUriage, Digit.DisplayIndex)
                                + string.Format("{0,7}", ClTool.GetCopyValueString(cl.UriageHiritsu, Digit.UriageHiritsu))
                                + string.Format("{0,7}", cl.HikakuJuni.ToString()) +
                                string.Format("{0,4}", cl.HikakuRank);
                            break;
                    }
                }

                index++;
            }

            return dataList;
        }

        /// <summary>
        /// 抽出条件(表示項目など)ダイアログを表示させる処理
        /// </summary>
        protected override void OnOutputSettings()
        {
            // The condition is cloned before the dialog so the new condition can be compared with
            // the old one afterwards.
            BEHP300Condition oldSettingInfo = this.ReportController.CurrentCondition.Clone();

            // 編集中の列幅を設定に反映させておく
            PutColWidths();

            // Nothing changes unless the dialog is closed with OK.
            if (this.ReportController.ShowItemSelectDialog(this) != DialogResult.OK)
            {
                return;
            }

            // Any change redraws the grid and reapplies widths, but only a change to the four
            // display flags below rebuilds the extended rows from BaseEntity.
            if (!oldSettingInfo.Equals(this.ReportController.CurrentCondition))
            {
                BEHP300Condition newSettingInfo = this.ReportController.CurrentCondition;
                // 表示に関する項目が変っていた場合は、再表示。
                if (oldSettingInfo.IsSyohinMei2 != newSettingInfo.IsSyohinMei2 ||
                    oldSettingInfo.IsKikaku != newSettingInfo.IsKikaku ||
                    oldSettingInfo.IsColor != newSettingInfo.IsColor ||
                    oldSettingInfo.IsSize != newSettingInfo.IsSize)
                {
                    if (this.ViewDocument != null)
                    {
                        // The list is cleared and refilled in place from BaseEntity, so the flags
                        // take effect without a new search.
                        this.ViewDocument.ExtendEntity.Clear();
                        this.ViewDocument.ExtendEntity.AddRange(this.ReportController.CreateDisplayData(this.ViewDocument.BaseEntity));
                        UpdateViewData();
                    }
                }

                // 見出しのキーなどの変更
                SetColWidths();
                // Redraws with the new widths and titles, then returns focus to the grid.
                PelrinixInquiryTable.ViewMain.UpdateView();
                PelrinixInquiryTable.ViewMain.Focus();
            }
        }

        #endregion

        #region イベント

        /// <summary>
        /// コントロールごとにフォーカスを得たときに実行される共通処理
        /// </summary>
        protected virtual void SetStatusMessage(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// 集計対象が変更されたときの処理
        /// </summary>
        private void MultiRadioButtonType_SelectedValueChanged(object sender, EventArgs e)
        {
            // Widths are saved first so the current mode's key column width is kept before the
            // mode changes.
            PutColWidths();
            this.RetrieveFormItemValues();
            // The controller's first condition entry, its TitleNo and the condition's ABCType all
            // follow the radio index, so they stay in step.
            this.ReportController.ConditionCollection[0].SelectedIndex = this.MultiRadioButtonType.SelectedIndex;
            this.ReportController.TitleNo = (short)this.MultiRadioButtonType.SelectedIndex;
            this.ReportController.CurrentCondition.ABCType = (ABCType)this.MultiRadioButtonType.SelectedIndex;

            // Re-syncs the radio button and both combo boxes with the updated condition.
            this.InitializeSelectCondition();
        }

        #endregion

        #region コンポーネントデザイナで生成されたコード

        /// <summary>
        /// 使用されているリソースをすべてクリーンアップします。
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // The container created in the constructor is disposed here together with its
            // components.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// デザイナ サポートに必要なメソッドです。このメソッドの内容を
        /// コード エディタで変更しないでください。
        /// </summary>
        private void InitializeComponent()
        {
            this.tormetoFlowLayoutPanel2 = new TormetoFlowLayoutPanel();
            this.MultiRadioButtonType = new TormetoMultiRadioButton();
            this.LabeledComboBoxTarget = new TormetoLabeledComboBox();
            this.LabeledComboBoxCompare = new TormetoLabeledComboBox();
            this.LabelTani = new TormetoLabel();
            this.tormetoPanel1.SuspendLayout();
            this.panel2.SuspendLayout();
            this.panelInquiryTable.SuspendLayout();
            this.tormetoFlowLayoutPanel2.SuspendLayout();
            this.SuspendLayout();
            // 
            // PelrinixInquiryTable
            // 
            this.PelrinixInquiryTable.Size = new System.Drawing.Size(559, 141);
            // 
            // tormetoPanel1
            // 
            this.tormetoPanel1.Size = new System.Drawing.Size(584, 255);
            // 
            // panel2
            // 
            this.panel2.Controls.Add(this.LabelTani);
            this.panel2.Controls.Add(this.tormetoFlowLayoutPanel2);
            this.panel2.Size = new System.Drawing.Size(560, 231);
            this.panel2.TabIndex = 0;
            this.panel2.Controls.SetChildIndex(this.ButtonCalc, 0);
            this.panel2.Controls.SetChildIndex(this.tormetoFlowLayoutPanel2, 0);
            this.panel2.Controls.SetChildIndex(this.LabelTani, 0);
            // 
            // ButtonCalc
            // 
            this.ButtonCalc.Location = new System.Drawing.Point(476, 0);
            this.ButtonCalc.TabIndex = 1;
            // 
            // panelInquiryTable
            // 
            this.panelInquiryTable.Location = new System.Drawing.Point(12, 102);
            this.panelInquiryTable.Margin = new System.Windows.Forms.Padding(0);
            this.panelInquiryTable.Size = new System.Drawing.Size(559, 141);
            // 
            // FunctionBar
            // 
            this.FunctionBar.Location = new System.Drawing.Point(0, 326);
            this.FunctionBar.Size = new System.Drawing.Size(584, 24);
            // 
            // tormetoFlowLayoutPanel2
            // 
            this.tormetoFlowLayoutPanel2.AutoSize = true;
            this.tormetoFlowLayoutPanel2.Controls.Add(this.MultiRadioButtonType);
            this.tormetoFlowLayoutPanel2.Controls.Add(this.LabeledComboBoxTarget);
            this.tormetoFlowLayoutPanel2.Controls.Add(this.LabeledComboBoxCompare);
            this.tormetoFlowLayoutPanel2.Location = new System.Drawing.Point(0, 0);
            this.tormetoFlowLayoutPanel2.Name = "tormetoFlowLayoutPanel2";
            this.tormetoFlowLayoutPanel2.Size = new System.Drawing.Size(276, 70);
            this.tormetoFlowLayoutPanel2.TabIndex = 0;
            // 
            // MultiRadioButtonType
            // 
            this.MultiRadioButtonType.AutoTopMargin = false;
            this.MultiRadioButtonType.BindingEntity = null;
            this.MultiRadioButtonType.ClientProcess = null;
            this.tormetoFlowLayoutPanel2.SetFlowBreak(this.MultiRadioButtonType, true);
            this.MultiRadioButtonType.ItemList.Add(new TormetoMultiRadioButton.Item("0", "得意先", 10, ""));
            this.MultiRadioButtonType.ItemList.Add(new TormetoMultiRadioButton.Item("0", "商品", 8, ""));
            this.MultiRadioButtonType.Location = new System.Drawing.Point(0, 0);
            this.MultiRadioButtonType.Name = "MultiRadioButtonType";
            this.MultiRadioButtonType.Size = new System.Drawing.Size(242, 20);
            this.MultiRadioButtonType.TabIndex = 0;
            this.MultiRadioButtonType.TargetProperty = null;
            this.MultiRadioButtonType.Text = "集計対象(&A)";
            this.MultiRadioButtonType.SelectedValueChanged += new System.EventHandler(this.MultiRadioButtonType_SelectedValueChanged);
            this.MultiRadioButtonType.Enter += new System.EventHandler(this.SetStatusMessage);
            // 
            // LabeledComboBoxTarget
            // 
            this.LabeledComboBoxTarget.ClientProcess = null;
            this.LabeledComboBoxTarget.DropDownWidth = 156;
            this.tormetoFlowLayoutPanel2.SetFlowBreak(this.LabeledComboBoxTarget, true);
            this.LabeledComboBoxTarget.ImeMode = System.Windows.Forms.ImeMode.Disable;
            this.LabeledComboBoxTarget.LabelText = "対象期間(&B)";
            this.LabeledComboBoxTarget.Location = new System.Drawing.Point(0, 25);
            this.LabeledComboBoxTarget.Margin = new System.Windows.Forms.Padding(0, 6, 0, 0);
            this.LabeledComboBoxTarget.MaxTextLength = 26;
            this.LabeledComboBoxTarget.Name = "LabeledComboBoxTarget";
            this.LabeledComboBoxTarget.SelectedIndex = -1;
            this.LabeledComboBoxTarget.SelectedItem = null;
            this.LabeledComboBoxTarget.SelectedText = "";
            this.LabeledComboBoxTarget.SelectedValue = null;
            this.LabeledComboBoxTarget.Size = new System.Drawing.Size(276, 20);
            this.LabeledComboBoxTarget.TabIndex = 1;
            this.LabeledComboBoxTarget.Enter += new System.EventHandler(this.SetStatusMessage);
            // 
            // LabeledComboBoxCompare
            // 
            this.LabeledComboBoxCompare.ClientProcess = null;
            this.LabeledComboBoxCompare.DropDownWidth = 156;
            this.tormetoFlowLayoutPanel2.SetFlowBreak(this.LabeledComboBoxCompare, true);
            this.LabeledComboBoxCompare.ImeMode = System.Windows.Forms.ImeMode.Disable;
            this.LabeledComboBoxCompare.LabelText = "比較期間(&C)";
            this.LabeledComboBoxCompare.Location = new System.Drawing.Point(0, 50);
            this.LabeledComboBoxCompare.Margin = new System.Windows.Forms.Padding(0, 6, 0, 0);
            this.LabeledComboBoxCompare.MaxTextLength = 26;
            this.LabeledComboBoxCompare.Name = "LabeledComboBoxCompare";
            this.LabeledComboBoxCompare.SelectedIndex = -1;
            this.LabeledComboBoxCompare.SelectedItem = null;
            this.LabeledComboBoxCompare.SelectedText = "";
            this.LabeledComboBoxCompare.SelectedValue = null;
            this.LabeledComboBoxCompare.Size = new System.Drawing.Size(276, 20);
            this.LabeledComboBoxCompare.TabIndex = 2;
            this.LabeledComboBoxCompare.Enter += new System.EventHandler(this.SetStatusMessage);
            // 
            // LabelTani
            // 
            this.LabelTani.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.LabelTani.ForeColor = System.Drawing.Color.Blue;
            this.LabelTani.Location = new System.Drawing.Point(463, 70);
            this.LabelTani.Margin = new System.Windows.Forms.Padding(0, 18, 0, 0);
            this.LabelTani.MaxTextLength = 16;
            this.LabelTani.Name = "LabelTani";
            this.LabelTani.Size = new System.Drawing.Size(96, 20);
            this.LabelTani.TabIndex = 5;
            this.LabelTani.Text = "【金額：税抜】";
            this.LabelTani.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // MainForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(584, 372);
            this.MinimumSize = new System.Drawing.Size(600, 410);
            this.Name = "MainForm";
            this.OutputSettingsVisible = true;
            this.ProgressBarVisible = true;
            this.Text = "ABCランクアップダウン表";
            this.Controls.SetChildIndex(this.FunctionBar, 0);
            this.Controls.SetChildIndex(this.tormetoPanel1, 0);
            this.tormetoPanel1.ResumeLayout(false);
            this.panel2.ResumeLayout(false);
            this.panelInquiryTable.ResumeLayout(false);
            this.tormetoFlowLayoutPanel2.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion
    }
}
