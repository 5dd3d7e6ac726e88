/*
 * Edits one BEAllocationBasis: its code, name and kana, plus two linked grids, TableBu (Mgr/Bu
 * rows with RatioBu) and TableKmk (Kmk/Hojo/Cyu/Sho rows with RatioKmk for whichever TableBu row
 * is selected). InitializeFormItemValues clones the incoming entity, loads it into
 * m_AllocationBasisManager and sizes both tables from the manager's row counts. The Set* helpers
 * write each cell value and also the matching id or ratio in the manager, then recompute totals.
 * Retrieve and validate read the form back through RetrieveFormItemValuesCore. The manager is
 * created only in ClearFormItemValues, so that call must come before any load or cell edit. Focus
 * is restored after load through BeginInvoke, and FocusFirst and SetCurrentFocus end any pending
 * call first.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using TORMETO.Acc.BusinessEntity;
using TORMETO.Acc.ClCommon;
using TORMETO.Acc.Client.Journal.Common;
using TORMETO.Acc.ClTools;
using TORMETO.Acc.UIParts.Dialogs;
using TORMETO.BaseFramework;
using TORMETO.Controls;
using TORMETO.UITools;

namespace TORMETO.Acc.Client.Journal.A1G0
{
    public partial class InputForm : EntityInputForm
    {
        #region フィールド

        /// <summary>
        /// Working copy of the entity being edited. Each load replaces it with a clone, and
        /// ClearFormItemValues replaces it with a fresh instance. The constructor also gives it an
        /// empty entry list, so it never starts with a null list.
        /// </summary>
        private BEAllocationBasis m_BEAllocationBasis = new BEAllocationBasis();

        #region フィールド：クラス変数

        /// <summary>振分元データの管理クラス</summary>
        private A1G0AllocationBasisManager m_AllocationBasisManager;

        /// <summary>テーブル制御クラス</summary>
        private A1G0TableController m_TableController;

        /// <summary>名称呼出画面制御クラス</summary>
        private ResultRefDialog m_RefDialogResult = new ResultRefDialog();

        /// <summary>参照入力設定クラス</summary>
        private RefAndInputSetting m_RefAndInputSetting;

        /// <summary>科目の参照入力画面制御クラス</summary>
        private AccRefDialog<BERefEntityEx> m_RefDialogExKmk;

        /// <summary>管理部門・事業の参照入力画面制御クラス</summary>
        private AccRefDialog<BERefEntityEx> m_RefDialogExMgrBu;

        /// <summary>振分元の参照入力画面制御クラス</summary>
        private AccRefDialog<BEAllocationBasis> m_RefDialogAllocationBasis;

        /// <summary>切戻しフォーカス情報</summary>
        private FocusInfo m_FocusInfo;

        #endregion

        #region フィールド：セル編集関係

        /// <summary>初期化中フラグ</summary>
        private bool m_IsInitializing;

        /// <summary>フォーカス設定の非同期処理結果</summary>
        private IAsyncResult m_AsyncResultFocus = null;

        /// <summary>手入力フラグ</summary>
        private bool m_IsManual = true;

        /// <summary>事業明細の最終Index保持変数</summary>
        private int m_LastSelectRowMgrBu = -1;

        /// <summary>次セル移動文字列格納変数</summary>
        private string m_NextCellNameMgrBu = string.Empty;

        /// <summary>科目明細の次セル移動文字列格納変数</summary>
        private string m_NextCellNameKmk = string.Empty;

        /// <summary>上キー押下状態フラグ（F6用）</summary>
        private bool m_IsUpKeyByFocusChanged = false;

        /// <summary>下キー押下状態フラグ（F6用）</summary>
        private bool m_IsDownKeyByFocusChanged = false;

        #region フィールド：事業明細の右クリックメニュー

        /// <summary>メニューオープン中フラグ</summary>
        private bool m_IsContextMenuOpening = false;

        /// <summary>事業明細コンテキスト</summary>
        private ContextMenuStrip m_ContextMenuStripInputMgrBu;

        /// <summary>事業明細再表示項目</summary>
        private ToolStripMenuItem m_ContextMenuItemReloadMgrBu;

        /// <summary>事業明細挿入項目セパレータ</summary>
        private ToolStripSeparator m_ToolStripInsertSeparatorMgrBu;

        /// <summary>
        /// Context-menu item for inserting a row in TableBu.
        /// </summary>
        private ToolStripMenuItem m_ContextMenuItemLineInsertMgrBu;

        /// <summary>
        /// Context-menu item for deleting a row in TableBu.
        /// </summary>
        private ToolStripMenuItem m_ContextMenuItemLineDelMgrBu;

        private ToolStripSeparator m_ToolStripLineCopySeparatorMgrBu;

        /// <summary>事業明細行複写</summary>
        private ToolStripMenuItem m_ContextMenuItemLineCopyMgrBu;

        /// <summary>事業明細編集先頭セパレータ</summary>
        private ToolStripSeparator m_ToolStripBeforeSeparatorMgrBu;

        /// <summary>事業明細編集先頭</summary>
        private ToolStripMenuItem m_ContextMenuItemBeforeMgrBu;

        /// <summary>
        /// Context-menu item for selecting all rows in TableBu.
        /// </summary>
        private ToolStripMenuItem m_ContextMenuItemSelectAllMgrBu;

        #endregion

        #region フィールド：科目明細の右クリックメニュー

        /// <summary>科目明細コンテキスト</summary>
        private ContextMenuStrip m_ContextMenuStripInputKmk;

        /// <summary>科目明細再表示項目</summary>
        private ToolStripMenuItem m_ContextMenuItemReloadKmk;

        /// <summary>科目明細挿入項目セパレータ</summary>
        private ToolStripSeparator m_ToolStripInsertSeparatorKmk;

        /// <summary>
        /// Context-menu item for inserting a row in TableKmk.
        /// </summary>
        private ToolStripMenuItem m_ContextMenuItemLineInsertKmk;

        private ToolStripMenuItem m_ContextMenuItemLineDelKmk;

        private ToolStripSeparator m_ToolStripLineCopySeparatorKmk;

        /// <summary>科目明細行複写</summary>
        private ToolStripMenuItem m_ContextMenuItemLineCopyKmk;

        /// <summary>科目明細編集先頭セパレータ</summary>
        private ToolStripSeparator m_ToolStripBeforeSeparatorKmk;

        /// <summary>科目明細編集先頭</summary>
        private ToolStripMenuItem m_ContextMenuItemBeforeKmk;

        /// <summary>
        /// Context-menu item for selecting all rows in TableKmk.
        /// </summary>
        private ToolStripMenuItem m_ContextMenuItemSelectAllKmk;

        #endregion

        #region フィールド : コマンドアイテム

        /// <summary>
        /// The first four command items have no suffix and pair with the TableBu menu items. The
        /// four with the Kmk suffix pair with TableKmk.
        /// </summary>
        private TormetoCommandItem m_CommandItemSelectAll;

        private TormetoCommandItem m_CommandItemLineCopy;

        private TormetoCommandItem m_CommandItemLineInsert;

        private TormetoCommandItem m_CommandItemLineDelete;

        private TormetoCommandItem m_CommandItemSelectAllKmk;

        private TormetoCommandItem m_CommandItemLineCopyKmk;

        private TormetoCommandItem m_CommandItemLineInsertKmk;

        private TormetoCommandItem m_CommandItemLineDeleteKmk;

        private TormetoCommandItem m_CommandItemAllocationBatchSetting;

        private TormetoCommandItem m_CommandItemSettingKmkBatchCopy;

        private TormetoCommandItem m_CommandItemAllocationBasisCopy;

        private TormetoCommandItem m_CommandItemTableFocusChange;

        #endregion

        #region フィールド : 画面コントロール

        /// <summary>
        /// Status-bar label whose text is rebuilt from GetSelectedRowIndexLabelText at the end of
        /// each load.
        /// </summary>
        private ToolStripStatusLabel m_SelectedRowIndexLabel;

        #endregion

        #endregion

        #endregion

        #region フィールド

        private IContainer components;

        private TormetoPanel Panel;

        /// <summary>
        /// Upper grid. Its row index is the key the manager uses for Mgr/Bu data. Its
        /// SelectedArea.Y decides which row's entries TableKmk shows and edits.
        /// </summary>
        private TormetoTable TableBu;

        private TormetoFlowLayoutPanel FlowLayoutPanel;

        private TormetoFlowLayoutPanel FlowLayoutPanelCode;

        private TormetoLabeledTextBox LabeledTextBoxCode;

        /// <summary>
        /// Code input used when the form is launched by the client. OnLoad shows either this
        /// control or LabeledTextBoxCode, never both.
        /// </summary>
        private TormetoCodeSet CodeSetMasterList;

        private TormetoGuideLabel GuideLabelCode;

        private TormetoLabeledTextBox LabeledTextBoxName;

        private TormetoLabeledTextBox LabeledTextBoxKana;

        private TormetoFlowLayoutPanel FlowLayoutPanelOriginalAllocation;

        /// <summary>
        /// Holds AllocationBasis.Manual or AllocationBasis.Kmk. Any other stored basis is shown as
        /// Kmk.
        /// </summary>
        private TormetoMultiRadioButton MultiRadioButtonAllocationBasis;

        /// <summary>
        /// OnCreateControl fills its ClientProcess and NameTextLength once the handle exists.
        /// </summary>
        private Common.AllocationResultSetting AllocationResultSetting;

        /// <summary>
        /// Lower grid. Every write to it passes TableBu.SelectedArea.Y to the manager as the owning
        /// row, so its rows only make sense for the selected TableBu row.
        /// </summary>
        private TormetoTable TableKmk;

        /// <summary>
        /// The height calculations treat Panel1 as holding FlowLayoutPanel and TableBu, and Panel2
        /// as holding Line and TableKmk.
        /// </summary>
        private TormetoSplitContainer SplitContainerTable;

        /// <summary>
        /// Separator that AdjustControls lays across FlowLayoutPanel's width, just above TableKmk.
        /// </summary>
        private TormetoLine Line;

        #endregion

        #region プロパティ

        /// <summary>
        /// Explicit cast of the base controller. It throws InvalidCastException if the base holds a
        /// different controller type.
        /// </summary>
        public InputController Controller
        {
            get { return (InputController)base.Controller; }
        }

        /// <summary>
        /// Acts on whichever code control GetCodeEditControl returns, so it follows the
        /// launched-by-client switch.
        /// </summary>
        public override bool CodeEnabled
        {
            get
            {
                return this.GetCodeEditControl().Enabled;
            }
            // TabStop follows Enabled, so a locked code field is also skipped by the Tab key.
            set
            {
                Control editControl = this.GetCodeEditControl();
                editControl.Enabled = value;
                editControl.TabStop = value;
            }
        }

        #endregion

        #region コンストラクタ

        public InputForm()
        {
            InitializeComponent();

            SplitContainerTable.Panel1.Padding = Padding.Empty;
            // Gives Panel1 a DPI-scaled 12-pixel bottom padding. With Panel2's top padding below,
            // this makes a gap of 24 scaled pixels around the splitter.
            SplitContainerTable.Panel1.Padding = new Padding(0, 0, 0, ControlTool.GetPixelByDpi(12));
            SplitContainerTable.Panel2.Padding = Padding.Empty;
            SplitContainerTable.Panel2.Padding = new Padding(0, ControlTool.GetPixelByDpi(12), 0, 0);
            // Scaling is applied after the paddings are set, so the whole container is scaled
            // together.
            ControlTool.ScaleByDpi(SplitContainerTable);

            this.InitializeControls();
            // Ensures the entry list exists before any load, so InitializeTable and the totals
            // never meet a null list.
            m_BEAllocationBasis.AllocationBasisEntryList = new List<BEAllocationBasisEntry>();
        }

        #endregion

        #region メソッド：イベント処理

        /// <summary>
        /// Picks the visible code control first, then builds the tables after base.OnLoad.
        /// AdjustControls runs last because it measures the configured tables.
        /// </summary>
        protected override void OnLoad(EventArgs e)
        {
            if (this.Controller.IsLaunchedByClient)
            {
                this.LabeledTextBoxCode.Visible = false;
                this.CodeSetMasterList.Visible = true;
            }
            else
            {
                this.LabeledTextBoxCode.Visible = true;
                this.CodeSetMasterList.Visible = false;
            }

            base.OnLoad(e);

            this.InitializeTable();

            this.AdjustControls();
        }

        /// <summary>
        /// Places the separator and raises the minimum height of Panel1 so TableBu can be shown in
        /// full. It also makes sure the outer Panel can scroll to show both tables.
        /// </summary>
        private void AdjustControls()
        {
            // Puts the separator at FlowLayoutPanel's left edge and width, raised by its bottom
            // margin so it sits just above TableKmk.
            Line.SetBounds(FlowLayoutPanel.Left, TableKmk.Top - Line.Margin.Bottom, FlowLayoutPanel.Width, Line.Height);

            // 分割領域のデフォルトサイズの取得(両方のテーブルを表示するのに丁度良いテーブルサイズ)
            int defaultPanel1Height = CalculatePanel1DefaultHeight();
            // Panel1MinSize is only ever raised here, never lowered.
            if (defaultPanel1Height > this.SplitContainerTable.Panel1MinSize)
            {
                this.SplitContainerTable.Panel1MinSize = defaultPanel1Height;
            }
            // フォームのデフォルトサイズの取得(フォーム全体を表示するのに丁度良いフォームサイズ)
            int defaultPanelHeight = this.CalculateDefaultHeight();

            // If the Panel is already taller than the content needs, no spacer is added.
            if (this.Panel.Height > defaultPanelHeight)
            {
                return;
            }
            // ラベルコントロールを追加し、フォームサイズを大きく確保させる(その際、フォームのサイズは大きくならない)
            this.Panel.Controls.Add(new Label { Location = this.FlowLayoutPanel.Location, Height = defaultPanelHeight });
        }

        /// <summary>
        /// Panel全体を表示するのに丁度良いサイズの取得(Panel1の分割領域も含む)
        /// </summary>
        private int CalculateDefaultHeight()
        {
            // Sums margins, padding and both panel heights. For example, 0 margin, 0 padding,
            // Panel1 300 and Panel2 200 gives 500.
            return this.Panel.Margin.Vertical
                   + this.Panel.Padding.Vertical
                   + this.CalculatePanel1DefaultHeight()
                   + this.CalculatePanel2DefaultHeight();
        }

        /// <summary>
        /// Panel1全体を表示するのに丁度良いサイズの取得
        /// </summary>
        private int CalculatePanel1DefaultHeight()
        {
            // Panel1 padding, which includes the DPI-scaled 12-pixel bottom gap, plus
            // FlowLayoutPanel height, plus the full height of TableBu.
            return this.SplitContainerTable.Panel1.Padding.Vertical
                   + this.FlowLayoutPanel.Height
                   + this.CalculateTableBuDefaultHeight();
        }

        /// <summary>
        /// 「事業部明細」テーブル全体を表示するのに丁度良いサイズの取得
        /// </summary>
        private int CalculateTableBuDefaultHeight()
        {
            // Adds one scrollbar height so a horizontal scrollbar does not cover the last row.
            return this.TableBu.HeadHeight + this.TableBu.BodyHeight + this.TableBu.FootHeight
                   + DpiAdjustTool.ScrollBarHeight;
        }

        /// <summary>
        /// Panel2全体を表示するのに丁度良いサイズの取得
        /// </summary>
        private int CalculatePanel2DefaultHeight()
        {
            // Panel2 padding plus the separator's vertical margin plus the full height of
            // TableKmk. The separator's own height is not counted here.
            return this.SplitContainerTable.Panel2.Padding.Vertical
                   + this.Line.Margin.Vertical
                   + this.CalculateTableKmkDefaultHeight();
        }

        /// <summary>
        /// 「科目明細」テーブル全体を表示するのに丁度良いサイズの取得
        /// </summary>
        private int CalculateTableKmkDefaultHeight()
        {
            return this.TableKmk.HeadHeight + this.TableKmk.BodyHeight + this.TableKmk.FootHeight
                   + DpiAdjustTool.ScrollBarHeight;
        }

        /// <summary>
        /// After the base focus, this ends any queued asynchronous focus call and clears its handle
        /// so the call is not ended twice. The new-entry state then focuses the code control and
        /// the reference state focuses the name box. Other states keep the base focus.
        /// </summary>
        public override void FocusFirst()
        {
            base.FocusFirst();

            if (m_AsyncResultFocus != null)
            {
                this.EndInvoke(m_AsyncResultFocus);
                m_AsyncResultFocus = null;
            }

            if (this.LabelState == LabelStateType.New)
            {
                Control editControl = this.GetCodeEditControl();
                editControl.Focus();
                this.ActiveControl = editControl;
            }
            else if (this.LabelState == LabelStateType.Reference)
            {
                this.LabeledTextBoxName.Focus();
                this.ActiveControl = LabeledTextBoxName;
            }
        }

        /// <summary>
        ///  Focusを表示する
        /// </summary>
        public override void SetCurrentFocus()
        {
            // A pending BeginInvoke result is ended before reading the cache, so an earlier queued
            // focus call cannot run after this one.
            if (m_AsyncResultFocus != null)
            {
                this.EndInvoke(m_AsyncResultFocus);
                m_AsyncResultFocus = null;
            }

            AllocationBasisFocusInfo focusInfo = this.Controller.FocusInfoCache;
            // With no cached target this falls back to FocusFirst and leaves FocusInfoCache
            // untouched. Every later exit clears the cache.
            if (focusInfo == null || focusInfo.FocusedControl == null)
            {
                this.FocusFirst();
                return;
            }

            if (focusInfo.FocusedControl.CanFocus && focusInfo.FocusedControl.CanSelect)
            {
                focusInfo.FocusedControl.Focus();
            }
            if (!focusInfo.IsTable)
            {
                this.Controller.FocusInfoCache = null;
                return;
            }
            TormetoTable focusTable = focusInfo.FocusedControl as TormetoTable;
            if (focusTable == null)
            {
                this.Controller.FocusInfoCache = null;
                return;
            }

            // Both lookups return -1 when the saved ids are not found. The Kmk index is searched
            // within the found Bu row, so a -1 Bu index carries into that lookup.
            int rowIndexBu = this.m_AllocationBasisManager.GetBuTableIndex(focusInfo.MgrBuId.Item1,
                                                                           focusInfo.MgrBuId.Item2);
            int rowIndexKmk = this.m_AllocationBasisManager.GetKmkTableIndex(rowIndexBu, focusInfo.KmkId.Item1,
                                                                             focusInfo.KmkId.Item2,
                                                                             focusInfo.KmkId.Item3);
            if (focusInfo.IsBuTable)
            {
                // Insert case: scrolls to the end and puts the frame on the row after the last
                // data row. For example, with 5 data rows the frame goes to (0,5), the new-row
                // position.
                if (focusInfo.IsInsert)
                {
                    focusTable.ScrollVertical(true, ScrollChangeType.End);
                    focusTable.InputFrame = new Point(0, focusTable.DataRowCount);
                    this.Controller.FocusInfoCache = null;
                    return;
                }
                // 対象行が既に削除されているまたは結果区分(最終的な行数)が変更されているため何もしない
                if (focusTable.DataRowCount <= rowIndexBu)
                {
                    this.Controller.FocusInfoCache = null;
                    return;
                }
                if (!string.IsNullOrEmpty(focusInfo.FocusCellName))
                {
                    this.SetCellFocus(rowIndexBu == -1 ? 0 : rowIndexBu, focusInfo.FocusCellName, focusTable);
                }
                else if (rowIndexBu == -1)
                {
                    focusTable.InputFrame = new Point(0, 0);
                }
                else
                {
                    focusTable.ScrollVertical(true, ScrollChangeType.End);
                    focusTable.InputFrame = new Point(0, rowIndexBu);
                }

                // TableKmk falls back to its first row when the saved Kmk row is missing. It shows
                // no frame, (-1,-1), when it has no rows.
                if (rowIndexKmk > -1)
                {
                    this.TableKmk.InputFrame = new Point(0, rowIndexKmk);
                }
                else if (rowIndexKmk == -1 && this.TableKmk.DataRowCount > 0)
                {
                    this.TableKmk.InputFrame = new Point(0, 0);
                }
                else
                {
                    this.TableKmk.InputFrame = new Point(-1, -1);
                }
            }
            else
            {
                // 対象行が既に削除されているまたは結果区分(最終的な行数)が変更されているため何もしない
                if (rowIndexBu == -1)
                {
                    this.Controller.FocusInfoCache = null;
                    return;
                }
                // Selects the owning TableBu row first, because TableKmk cells and the manager
                // calls follow TableBu.SelectedArea.Y.
                this.TableBu.InputFrame = new Point(0, rowIndexBu);
                if (focusInfo.IsInsert)
                {
                    this.TableKmk.ScrollVertical(true, ScrollChangeType.End);
                    this.TableKmk.InputFrame = new Point(0, this.TableKmk.DataRowCount);
                    this.Controller.FocusInfoCache = null;
                    return;
                }
                // 対象行が既に削除されているまたは結果区分(最終的な行数)が変更されているため何もしない
                if (rowIndexKmk == -1 || (focusTable.DataRowCount <= rowIndexKmk))
                {
                    this.Controller.FocusInfoCache = null;
                    return;
                }
                if (!string.IsNullOrEmpty(focusInfo.FocusCellName))
                {
                    this.SetCellFocus(rowIndexKmk, focusInfo.FocusCellName, focusTable);
                }
                else
                {
                    this.TableKmk.ScrollVertical(true, ScrollChangeType.End);
                    this.TableKmk.InputFrame = new Point(0, rowIndexKmk);
                }
            }
            this.Controller.FocusInfoCache = null;
        }

        /// <summary>
        /// Loads an entity into the form. Input that is not a BEAllocationBasis returns before the
        /// try, so it skips both the focus handling and the initializing flag.
        /// </summary>
        public override void InitializeFormItemValues<T>(T initEntity)
        {
            base.InitializeFormItemValues(initEntity);

            BEAllocationBasis allocationBasis = initEntity as BEAllocationBasis;
            if (allocationBasis == null)
            {
                return;
            }

            try
            {
                this.m_IsInitializing = true;
                // The previous focus is captured before the tables are rebuilt, because rebuilding
                // moves the input frames.
                this.m_FocusInfo = this.BackupLastFocus();

                // Edits go to a clone, so the caller's entity is unchanged until values are
                // retrieved.
                m_BEAllocationBasis = allocationBasis.Clone();

                m_AllocationBasisManager.InitializeAllocationBasisInformation(m_BEAllocationBasis);

                // A fresh entry (new state, not launched by the client, not reloading) starts as
                // Manual with both tables empty. Every other case shows the stored data.
                if (this.LabelState == LabelStateType.New &&
                    !this.Controller.IsLaunchedByClient &&
                    !this.Controller.IsReloading)
                {
                    MultiRadioButtonAllocationBasis.SelectedValue = AllocationBasis.Manual;
                    this.InitializeResultKmk();
                    this.TableBu.DataRowCount = 0;
                    this.TableKmk.DataRowCount = 0;
                }
                else
                {
                    MultiRadioButtonAllocationBasis.SelectedValue = m_BEAllocationBasis.AllocationBasis ==
                                                                    AllocationBasis.Manual
                                                                        ? AllocationBasis.Manual
                                                                        : AllocationBasis.Kmk;
                    this.InitializeResultKmk();

                    // データ設定前にセルの内容クリア
                    this.TableBu.ClearCellValues();
                    this.TableKmk.ClearCellValues();

                    int dataCountBu = this.m_AllocationBasisManager.GetBuTableDataRowCount();
                    this.TableBu.DataRowCount = dataCountBu;
                    // TableKmk is sized for TableBu row 0 when Bu rows exist, and -1 otherwise.
                    // For example, 3 Bu rows gives the Kmk count of row 0.
                    this.TableKmk.DataRowCount = this.m_AllocationBasisManager.GetKmkTableDataRowCount(dataCountBu > 0
                                                                                                           ? 0
                                                                                                           : -1);
                }
                this.TableBu.RefreshCellValues();
                this.TableKmk.RefreshCellValues();

                this.TableBu.InputFrame = new Point(0, 0);
                // テーブルの行数が0ならフォーカスを移動しない
                this.TableKmk.InputFrame = this.TableKmk.DataRowCount == 0 ? new Point(-1, -1) : new Point(0, 0);
                this.TableKmk.SelectedArea = new Rectangle(-1, -1, 0, 0);

                this.m_SelectedRowIndexLabel.Text = this.GetSelectedRowIndexLabelText();

                if (Controller.IsLaunchedByClient)
                {
                    this.CodeSetMasterList.CodeText = m_BEAllocationBasis.Code;
                }
                else
                {
                    this.LabeledTextBoxCode.Text = m_BEAllocationBasis.Code;
                }
                this.LabeledTextBoxName.Text = m_BEAllocationBasis.Name;
                this.LabeledTextBoxKana.Text = m_BEAllocationBasis.Kana;

                UpdateTotalBuRatio();
                // The Kmk total is computed for the TableBu row that is now selected, after the
                // frame has been set to row 0.
                UpdateTotalKmkRatio(this.TableBu.SelectedArea.Y);

                this.ControlMgrBuCellsEnabled(0);
            }
            finally
            {
                // The finally block restores focus even if loading throws, and it always resets
                // m_IsInitializing.
                if (this.LabelState == LabelStateType.New)
                {
                    // F6退避フォーカス情報クリア(新規登録設定で参照または変更の登録後にF6で呼び出されないように)
                    m_FocusInfo = null;
                }
                else if (this.Controller.FocusInfoCache != null)
                {
                    // BeginInvoke needs a window handle and throws without one. Before the handle
                    // exists, the focus call runs synchronously instead.
                    if (this.IsHandleCreated)
                    {
                        // Handleの用意が出来ているとき
                        m_AsyncResultFocus = this.BeginInvoke(new Action(SetCurrentFocus));
                    }
                    else
                    {
                        // Handleの用意が出来ていないとき
                        this.SetCurrentFocus();
                    }
                    // F6退避フォーカス情報クリア
                    m_FocusInfo = null;
                }
                else
                {
                    // With no cached focus target, the focus saved by BackupLastFocus is restored.
                    // It is queued when a handle exists and run directly otherwise.
                    if (this.IsHandleCreated)
                    {
                        // Handleの用意が出来ているとき
                        m_AsyncResultFocus = this.BeginInvoke(new Action<bool>(RestoreLastFocus), false);
                    }
                    else
                    {
                        // Handleの用意が出来ていないとき
                        this.RestoreLastFocus(true);
                    }
                }
                m_IsInitializing = false;
            }
        }

        /// <summary>
        /// Copies the form's values into the given entity only when it is a BEAllocationBasis.
        /// Other types get only the base handling.
        /// </summary>
        public override void RetrieveFormItemValues<T>(T inputEntity)
        {
            base.RetrieveFormItemValues(inputEntity);

            BEAllocationBasis allocationBasis = inputEntity as BEAllocationBasis;
            if (allocationBasis == null)
            {
                return;
            }

            this.RetrieveFormItemValuesCore(allocationBasis);
        }

        /// <summary>
        /// Builds a throwaway entity from the current form values, leaving m_BEAllocationBasis
        /// alone. It checks the header first and then the entries, and stops at the first failure.
        /// </summary>
        public override bool ValidateFormItemValues()
        {
            BEAllocationBasis allocationBasis = new BEAllocationBasis();
            RetrieveFormItemValuesCore(allocationBasis);

            if (!ValidateAllocationBasis(allocationBasis))
            {
                return false;
            }
            if (!ValidateAllocationBasisEntry(allocationBasis))
            {
                return false;
            }

            return true;
        }

        public override void ClearFormItemValues()
        {
            base.ClearFormItemValues();

            // Scrolling back to the first column needs at least one column and one data row. Each
            // table is checked on its own.
            if (!this.TableBu.IsDisposed && this.TableBu.Handle != IntPtr.Zero
                && this.TableBu.BodyColumns.Count > 0 && this.TableBu.DataRowCount > 0)
            {
                this.TableBu.EnsureColumnVisible(new Point(0, 0));
            }
            if (!this.TableKmk.IsDisposed && this.TableKmk.Handle != IntPtr.Zero
                && this.TableKmk.BodyColumns.Count > 0 && this.TableKmk.DataRowCount > 0)
            {
                this.TableKmk.EnsureColumnVisible(new Point(0, 0));
            }
            m_BEAllocationBasis = new BEAllocationBasis();
            // The manager is rebuilt for the current IsBuManage setting only when Controller and
            // Comp exist. Otherwise the previous manager stays.
            if (this.Controller != null && this.Controller.Comp != null)
            {
                m_AllocationBasisManager = new A1G0AllocationBasisManager(this.Controller.IsBuManage);
            }

            // Both code inputs are cleared whichever one is visible, so switching launch mode
            // never shows a stale code.
            LabeledTextBoxCode.Clear();

            CodeSetMasterList.CodeText = string.Empty;

            LabeledTextBoxName.Clear();

            LabeledTextBoxKana.Clear();

            this.GuideLabelCode.Visible = false;
        }

        /// <summary>
        /// Finishes pending edits in both tables, TableBu before TableKmk. An in-progress new row
        /// is committed when its validator returns an empty message, and rolled back otherwise.
        /// </summary>
        public override void FixFormItemValues()
        {
            base.FixFormItemValues();

            TableBu.ValidateInputCellValue();
            if (TableBu.IsInsertingRow)
            {
                if (string.IsNullOrEmpty(this.ValidateInputingMgrBu(TableBu.InputRow, false)))
                {
                    TableBu.CommitInsertRow();
                }
                else
                {
                    TableBu.RollbackInsertRow();
                }
            }

            TableKmk.ValidateInputCellValue();
            if (TableKmk.IsInsertingRow)
            {
                if (string.IsNullOrEmpty(this.ValidateInputingKmk(TableKmk.InputRow, false)))
                {
                    TableKmk.CommitInsertRow();
                }
                else
                {
                    TableKmk.RollbackInsertRow();
                }
            }
        }

        protected override void OnShown(EventArgs e)
        {
            base.OnShown(e);

            if (Controller.IsLaunchedByClient)
            {
                this.WakeupAndForeground();
            }
        }

        /// <summary>
        /// Setup is done only once a live handle exists.
        /// </summary>
        protected override void OnCreateControl()
        {
            base.OnCreateControl();

            if (this.IsHandleCreated && !this.IsDisposed)
            {
                // システム環境情報の設定
                this.AllocationResultSetting.ClientProcess = this.Controller.ClientInfo;

                // Adds the Kmk code length, the longer of the Hojo and Cyu lengths, and the Sho
                // length. For example, 4 + max(3,5) + 2 = 11.
                int kmkCodeLength = this.Controller.Comp.KmkCodeLength +
                                    Math.Max(this.Controller.Comp.HojoCodeLength, this.Controller.Comp.CyuCodeLength) +
                                    this.Controller.Comp.ShoCodeLength;
                // Continuing the example, 14 + 11 + 6 = 31, so max(42, 31) gives 42. A combined
                // length of 30 would give 50.
                this.AllocationResultSetting.NameTextLength = Math.Max(42, 14 + kmkCodeLength + 6);
            }
        }

        /// <summary>
        /// When launched by the client, Previous, Next and ActivateList are disabled. This runs
        /// after the base so it overrides whatever the base set.
        /// </summary>
        protected override void OnUpdateCommandUI(TormetoCommandItem commandItem)
        {
            base.OnUpdateCommandUI(commandItem);

            if (Controller.IsLaunchedByClient)
            {
                if (commandItem.CommandName == "Previous" ||
                    commandItem.CommandName == "Next" ||
                    commandItem.CommandName == "ActivateList")
                {
                    commandItem.Enabled = false;
                }
            }
        }

        public override void RefreshRelationalFormItems()
        {
            base.RefreshRelationalFormItems();

            this.Controller.ReflectRefresh();
        }

        #endregion

        #region メソッド：クラス変数関係

        /// <summary>
        /// テーブルの初期化
        /// </summary>
        private void InitializeTable()
        {
            if (m_BEAllocationBasis == null)
            {
                return;
            }

            Point pt = this.TableBu.InputFrame;

            m_TableController = new A1G0TableController(this.TableBu, this.TableKmk, this.Controller.Comp);
            m_TableController.InitializeTable(m_BEAllocationBasis.AllocationBasis);

            // The frame saved before the rebuild is put back, because the table controller
            // reconfigures TableBu.
            this.TableBu.InputFrame = pt;

            //空行にロックをかけない
            this.TableKmk.LastRowInsertMode = true;

            UpdateTotalBuRatio();
            UpdateTotalKmkRatio(this.TableBu.SelectedArea.Y);
        }

        /// <summary>
        /// 事業明細に管理部門のマスタ情報を設定
        /// </summary>
        private void SetMasterMgr(int row, BEMgr mgr, bool setAutoBu)
        {
            this.SetMasterBu(row, null);

            int mgrId = mgr != null ? mgr.Id : 0;

            this.SetCellValue(row, "MgrCode", mgr != null ? mgr.Code : string.Empty, this.TableBu);
            this.SetCellValue(row, "MgrName", mgr != null ? mgr.Name : string.Empty, this.TableBu);
            m_AllocationBasisManager.SetMgrId(row, mgrId);

            BEBu bu = null;
            if (Controller.IsBuManage == false)
            {
                bu = ((JournalMasters)Controller.Masters).GetCommonBu(mgrId, false);
            }
            else
            {
                // With IsBuManage on, Bu is filled in only when setAutoBu is true, the Mgr has
                // exactly one Bu, and that Mgr/Bu pair is not already entered. For example, two Bu
                // rows leave Bu blank.
                if (!setAutoBu)
                {
                    return;
                }

                List<BEBu> buList = Controller.Masters.GetBuList(mgrId);
                if (buList == null || buList.Count != 1)
                {
                    return;
                }
                bu = buList[0];

                // 登録済みの管理部門・事業は自動設定しない
                if (this.m_AllocationBasisManager.ExistEntryedMgrBu(mgrId, bu.Id))
                {
                    return;
                }
            }

            this.SetMasterBu(row, bu);
        }

        /// <summary>
        /// 事業明細に事業のマスタ情報を設定
        /// </summary>
        private void SetMasterBu(int row, BEBu bu)
        {
            this.SetCellValue(row, "BuCode", bu == null ? string.Empty : bu.Code, this.TableBu);
            this.SetCellValue(row, "BuName", bu == null ? string.Empty : bu.Name, this.TableBu);
            m_AllocationBasisManager.SetBuId(row, bu == null ? 0 : bu.Id);
        }

        /// <summary>
        /// 事業明細に振分比率を設定
        /// </summary>
        private void SetRatioBu(int row, decimal value)
        {
            this.SetCellValue(row, "RatioBu", value, this.TableBu);
            m_AllocationBasisManager.SetBuRatio(row, value);

            this.UpdateTotalBuRatio();
        }

        /// <summary>
        /// 科目明細に科目のマスタ情報を設定
        /// </summary>
        private void SetMasterKmk(int row, BEKmk kmk, bool setAutoHojo)
        {
            this.SetMasterHojo(row, null, false);
            this.SetMasterSho(row, null);
            this.SetRatioKmk(row, 0);

            int mgrBuRowIndex = this.TableBu.SelectedArea.Y;
            if (kmk == null)
            {
                this.SetCellValue(row, "KmkCode", string.Empty, this.TableKmk);
                this.SetCellValue(row, "KmkText", string.Empty, this.TableKmk);
                m_AllocationBasisManager.SetKmkId(mgrBuRowIndex, row, 0);
            }
            else
            {
                this.SetCellValue(row, "KmkCode", kmk.Code, this.TableKmk);
                this.SetCellValue(row, "KmkText", kmk.Name, this.TableKmk);
                m_AllocationBasisManager.SetKmkId(mgrBuRowIndex, row, kmk.Id);

                // Auto-fill takes the first entry when Kmk has exactly one Hojo or one Cyu.
                // setAutoHojo is passed on as setAutoSho, so a fill can run from Kmk through Hojo
                // down to Sho.
                if ((kmk.HojoCount == 1 || kmk.CyuCount == 1) && setAutoHojo)
                {
                    List<BEHojoSimple> hojoList = this.Controller.Masters.GetHojoSimpleListByKmkId(kmk.Id);
                    SetMasterHojo(row, hojoList[0], setAutoHojo);
                }
            }
        }

        /// <summary>
        /// 科目明細に補助のマスタ情報を設定
        /// </summary>
        private void SetMasterHojo(int row, BEHojoSimple hojo, bool setAutoSho)
        {
            this.SetMasterSho(row, null);

            int mgrBuRowIndex = this.TableBu.SelectedArea.Y;
            if (hojo == null)
            {
                this.SetCellValue(row, "HojoCode", string.Empty, this.TableKmk);
                this.SetCellValue(row, "CyuCode", string.Empty, this.TableKmk);
                this.SetCellValue(row, "HojoText", string.Empty, this.TableKmk);
                m_AllocationBasisManager.SetHojoId(mgrBuRowIndex, row, 0);
            }
            else
            {
                if (hojo.HojoType == HojoType.Hojo)
                {
                    this.SetCellValue(row, "HojoCode", hojo.Code, this.TableKmk);
                }
                else if (hojo.HojoType == HojoType.Cyu)
                {
                    this.SetCellValue(row, "CyuCode", hojo.Code, this.TableKmk);
                }
                this.SetCellValue(row, "HojoText", hojo.Name, this.TableKmk);
                m_AllocationBasisManager.SetHojoId(mgrBuRowIndex, row, hojo.Id);

                // Sho is auto-filled only for a Cyu that has exactly one Sho, and it takes the
                // first entry of the list.
                if ((hojo.HojoType == HojoType.Cyu && hojo.ShoCount == 1) && setAutoSho)
                {
                    List<BEHojoSimple> shoList = this.Controller.Masters.GetShoListByCyuId(hojo.Id);
                    SetMasterSho(row, shoList[0]);
                }
            }
        }

        /// <summary>
        /// 科目明細に小補助のマスタ情報を設定
        /// </summary>
        private void SetMasterSho(int row, BEHojoSimple sho)
        {
            int mgrBuRowIndex = this.TableBu.SelectedArea.Y;
            this.SetCellValue(row, "ShoCode", sho != null ? sho.Code : string.Empty, this.TableKmk);
            this.SetCellValue(row, "ShoText", sho != null ? sho.Name : string.Empty, this.TableKmk);
            m_AllocationBasisManager.SetShoId(mgrBuRowIndex, row, sho != null ? sho.Id : 0);
        }

        /// <summary>
        /// 科目明細に振分比率を設定
        /// </summary>
        private void SetRatioKmk(int row, decimal value)
        {
            this.SetCellValue(row, "RatioKmk", value, this.TableKmk);
            m_AllocationBasisManager.SetKmkRatio(this.TableBu.SelectedArea.Y, row, value, m_IsManual);

            this.UpdateTotalKmkRatio(this.TableBu.SelectedArea.Y);
        }

        #endregion

        #region メソッド：マスタチェック関係

        #region メソッド：管理部門・事業チェック

        /// <summary>
        /// 管理部門のチェック
        /// </summary>
        private bool ValidateMgr(int row, string code)
        {
            BEMgr mgr = ((JournalMasters)Controller.Masters).GetMgr(code, true);
            if (mgr == null)
            {
                return false;
            }

            // 事業が一つに決まる場合はその事業を対象にする
            BEBu bu = null;
            if (this.Controller.IsBuManage)
            {
                List<BEBu> buList = Controller.Masters.GetBuList(mgr.Id);
                if (buList != null && buList.Count == 1)
                {
                    bu = buList[0];
                }
            }
            else
            {
                bu = ((JournalMasters)Controller.Masters).GetCommonBu(mgr.Id, false);
            }
            if (this.ExistsEntryedMgrBu(mgr, bu))
            {
                return false;
            }
            if (!CanSetMasterBu(bu))
            {
                return false;
            }
            this.SetMasterMgr(row, mgr, true);
            return true;
        }

        /// <summary>
        /// Uses the Mgr id already stored for this row, so a row without a valid Mgr fails. The Bu
        /// is looked up within that Mgr. Only the duplicate check here shows a message, built from
        /// the TermTool.事業 term.
        /// </summary>
        private bool ValidateBu(int row, string code)
        {
            BEMgr mgr = ((JournalMasters)Controller.Masters).GetMgr(this.m_AllocationBasisManager.GetMgrId(row), true);
            if (mgr == null)
            {
                return false;
            }

            BEBu bu = ((JournalMasters)Controller.Masters).GetBu(code, true, mgr.Id);
            if (bu == null)
            {
                return false;
            }

            if (!CanSetMasterBu(bu))
            {
                return false;
            }
            if (this.m_AllocationBasisManager.ExistEntryedMgrBu(mgr.Id, bu.Id))
            {
                this.ShowExclamation(MessageDefine.GetExistsEntryedMgrBuMessage(TermTool.事業));
                return false;
            }
            this.SetMasterBu(row, bu);
            return true;
        }

        #endregion

        #endregion
    }
}
