/*
 * Shows a hierarchy of AccTreeData items as a flat, editable grid with plus/minus icons,
 * indentation and per-row cell templates. AccRootData flattens the opened items into row-index
 * dictionaries: parent first for Upper flow, children first for Downer flow. It rebuilds them
 * whenever the item count changes, and OnDataCountChanged then resizes the grid and re-finds the
 * selection and input frame by item. Painting maps each visible row to its item, merges the
 * CustomRows template and row styles, and indents the first column. Keyboard and mouse moves go
 * through ProcessDialogKey and the direction helpers, which end in SetCellFocus; UpdateTable must
 * run after templates change.
 */
using System;
using System.ComponentModel;
using System.Collections.Generic;
using System.Windows.Forms;
using TORMETO.Controls;
using System.Drawing;
using System.Drawing.Drawing2D;
using TORMETO.Acc.UIParts.Data;
using TORMETO.BaseFramework;
using TORMETO.Acc;

namespace TORMETO.Acc.UIParts.TreeTable
{
    /// <summary>
    /// プラスマイナス絵付きTableControlです。
    /// </summary>
    [ToolboxBitmap(@"..\..\Image\ComponentBitmap\Main.bmp")]
    public partial class AccTreeTable : TormetoTable
    {
        /// <summary>
        /// デフォルトの幅です。
        /// </summary>
        public const float TreeImageCellWidth = 4f;

        /// <summary>
        /// コンポーネントのコンテナです。
        /// </summary>
        private System.ComponentModel.IContainer components;

        /// <summary>
        /// ツリー展開、省略アイコンのイメージリストです。
        /// </summary>
        private System.Windows.Forms.ImageList ImageListPlusMinus;

        /// <summary>
        /// 設計 :ツリー展開、省略アイコンのイメージセルのBorderStyle
        /// </summary>
        private BorderStyle m_TreeImageCellBorder;
        /// <summary>
        /// ツリー展開、省略アイコンのイメージセルのBorderStyleを取得、設定します。
        /// </summary>
        [Description("ツリー展開、省略アイコンのイメージセルのBorderStyleを取得、設定します。")]
        [DefaultValue(typeof(BorderStyle), "None")]
        [Category("Acc")]
        public BorderStyle TreeImageCellBorder
        {
            get { return m_TreeImageCellBorder; }
            set
            {
                m_TreeImageCellBorder = value;
                // Repaints at once. CreateTreeCell reads this value on every paint, unless an item
                // sets its own tree-cell border through TreeCellBorderStyleCustom.
                Refresh();
            }
        }

        /// <summary>
        /// 設計 :ツリー展開、省略アイコンのイメージセルのCellBorderSide
        /// </summary>
        private CellBorderSide m_TreeImageCellBorderSide = CellBorderSide.All;
        /// <summary>
        /// ツリー展開、省略アイコンのイメージセルのCellBorderSideを取得、設定します。
        /// </summary>
        [Description("ツリー展開、省略アイコンのイメージセルのCellBorderSideを取得、設定します。")]
        [DefaultValue(typeof(CellBorderSide), "All")]
        [Category("Acc")]
        public CellBorderSide TreeImageCellBorderSide
        {
            get { return m_TreeImageCellBorderSide; }
            set
            {
                m_TreeImageCellBorderSide = value;
                // Repaints the same way as the border style. The side flags go to each newly
                // created tree cell unless the item overrides them.
                Refresh();
            }
        }

        /// <summary>
        /// ツリー構造にもとづくデータを取得します。
        /// </summary>
        [Category("Acc")]
        [Description("ツリー構造のデータアイテムコレクションを取得します。")]
        public AccTreeDataCollection TreeItems
        {
            // The root data owns the top-level collection, so items added here show as level-0
            // rows; deeper rows come from each item's own TreeItems.
            get { return m_RootData.TreeItems; }
        }

        /// <summary>
        /// ツリールートデータです。
        /// </summary>
        private AccRootData m_RootData;

        /// <summary>
        /// FlowDirectionTypeです。
        /// </summary>
        private FlowDirectionType m_FlowDirectionType;
        /// <summary>
        /// FlowDirectionTypeを取得、設定します。
        /// </summary>
        [Category("Acc")]
        [Description("ツリーの展開方向を取得、設定します。")]
        [DefaultValue(typeof(FlowDirectionType), "Upper")]
        public FlowDirectionType FlowDirectionType
        {
            get { return m_FlowDirectionType; }
            set 
            {
                // Only repaints. GetOpenedData reads the root data's cached row dictionaries,
                // which CreateDataDictionary builds from this value when the root reports a count
                // change. The indent and insertion rules also branch on it.
                m_FlowDirectionType = value;
                Refresh();
            }
        }

        /// <summary>
        /// 基本行です。
        /// </summary>
        private AccCustomRow m_BaseRow = new AccCustomRow(string.Empty);

        /// <summary>
        /// カスタムの行の情報です。
        /// </summary>
        private AccCustomRowCollection m_CustomRows = new AccCustomRowCollection();
        /// <summary>
        /// カスタムの行の情報を取得します。
        /// </summary>
        [Category("Acc")]
        [Description("カスタマイズ行のひな形コレクションです。")]
        public AccCustomRowCollection CustomRows
        {
            get { return m_CustomRows; }
        }
   
        /// <summary>
        /// TreeTableの行の数を定義します。
        /// </summary>
        [Browsable(false)]
        public override int DataRowCount
        {
            get
            {
                return base.DataRowCount;
            }
            set
            {
                // A different value is not stored directly. OnDataCountChanged runs with the root
                // as the changed parent and sets the base count to the root's visible item count,
                // so the tree decides the row count. While count events are suspended, nothing
                // changes.
                if (base.DataRowCount != value)
                {
                    CountChangedEventArgs args = new CountChangedEventArgs();
                    args.CountChangedParent = m_RootData;
                    this.OnDataCountChanged(args);
                }
                else
                {
                    // An equal value goes to the base setter unchanged.
                    base.DataRowCount = value;
                }
            }
        }

        /// <summary>
        /// Decides whether OnPaint draws the selected-columns overlay and whether
        /// OnDataCountChanged rebuilds a multi-row selection. It is separate from the base
        /// SelectColumnsMode, which the constructor switches on.
        /// </summary>
        private bool m_SelectColumnsMode = false;

        /// <summary>
        /// カラムの選択領域機能をサポートするかどうかを表します。
        /// </summary>
        [Description("カラムの選択領域機能をサポートするかどうかを表します。")]
        [Category("Acc")]
        [DefaultValue(false)]
        public bool SelectColumnsMode
        {
            get { return this.m_SelectColumnsMode; }
            set { this.m_SelectColumnsMode = value; }
        }

        #region 始まり
        /// <summary>
        /// TreeTreeデータの数が変わる予定の時に発生するイベントです。
        /// </summary>
        /// <remarks>ツリービューの開閉による件数変更の時は発生しません
        /// 件数が変わるタイミングで発生するので、件数変更が反映されません</remarks>
        public event EventHandler<DataCountChangingEventArgs> DataCountChanging;

        /// <summary>
        /// +-のアイコンでカーソル移動先が無くなった時に発生するイベントです。(BaseMoveのみ)
        /// </summary>
        public event EventHandler BottomMoveTargetBaseChanged;

        /// <summary>
        /// Enter/Tab/上/下/左/右 移動時の時に発生します。
        /// </summary>
        public event CancelCellEventHandler ValidatingCell;
        /// <summary>
        /// 入力モードの場合に、入力行が離脱するときに発生します。
        /// </summary>
        public event InputRowEventHandler LeaveInputRow;
        /// <summary>
        /// Enter/Tab/上/下/左/右 移動時の時に発生します。
        /// </summary>
        public event CellEventHandler LostCellFocus;
        /// <summary>
        /// 入力モードの場合に、入力行が変わるときに発生します。
        /// </summary>
        public event InputRowEventHandler EnterInputRow;
        #endregion
        #region 終わり
        /// <summary>
        /// 展開状態が変更された場合に、呼び出されます。
        /// </summary>
        public event EventHandler<ChangeSpreadStateArgs> SpreadStateChanged;

        /// <summary>
        ///展開状態が変更されようとする場合に、呼び出されます。
        /// </summary>
        public event EventHandler<CancelChangeSpreadStateArgs> SpreadStateChanging;
        #endregion

        /// <summary>
        /// InputCellがあるかどうかを判定します。
        /// </summary>
        private bool IsExistInputCell
        {
            get;
            set;
        }

        /// <summary>
        /// 選択領域になっているツリーデータのリストを取得します。
        /// </summary>
        private List<AccTreeData> SelectedTreeDataList
        {
            get;
            set;
        }

        /// <summary>
        /// セルの既定の編集モードのリストです。
        /// </summary>
        private CellEditModeList m_DefaultCellEditModeList = new CellEditModeList();

        /// <summary>
        /// 3D境界線の明るい側のペンです。
        /// </summary>
        private Pen m_LightPen = SystemPens.ControlLightLight;

        /// <summary>
        /// 3D境界線の暗い側のペンです。
        /// </summary>
        private Pen m_DarkPen = SystemPens.ControlDark;

        #region 初期化関連
        /// <summary>
        /// TreeTableコンポーネントのインスタンスを初期化します。
        /// </summary>
        public AccTreeTable()
        {
            // Components, including the plus/minus image list, are created first. The root data
            // created next keeps a reference back to this table for its row count and flow
            // direction.
            this.InitializeComponent();

            this.m_RootData = new AccRootData(this);
            // Count and spread changes in the tree come back through these handlers, which resize
            // the grid and apply input validation and the bulk open/close rules.
            this.m_RootData.DataCountChanged += new CountChangedEventHandler(this.OnDataCountChanged);
            this.m_RootData.SpreadStateChanged += new DelegateSpreadStateChanged(this.OnSpreadStateChanged);
            this.m_RootData.SpreadStateChanging += new DelegateSpreadStateChanging(this.OnSpreadStateChanging);
            // Created before the SelectedAreaChanged subscription below, because that handler
            // clears and refills this list.
            this.SelectedTreeDataList = new List<AccTreeData>();

            // The base events are caught here and raised again through this class's own events, so
            // the handlers can swap in arguments that carry the captured key and validation cause,
            // then copy Cancel back.
            base.ValidatingCell += new TORMETO.Controls.CancelCellEventHandler(this.OnValidatingCell);
            base.LostCellFocus += new CellEventHandler(this.OnLostCellFocus);
            base.LeaveInputRow += new TORMETO.Controls.InputRowEventHandler(this.OnLeaveInputRow);
            base.EnterInputRow += new InputRowEventHandler(this.OnEnterInputRow);

            // Keeps SelectedTreeDataList in step with the selection, so OnDataCountChanged can
            // find the same items again after rows shift.
            this.SelectedAreaChanged += this.OnSelectedAreaChanged;

            // MEMO : SelectColumnsModeをデフォルトtrue 暫定対応
            base.SelectColumnsMode = true;
            // MEMO : SelectColumnsModeをデフォルトtrue 暫定対応

            this.m_PaintOptimization = TableTool.GetCustomSettings("PaintOptimization", this.m_PaintOptimization);
        }

        /// <summary>
        /// Colour for the single-line cell borders drawn by DrawBorderHelper; hidden from the
        /// designer.
        /// </summary>
        private Color m_CellBorderColor = SystemColors.ControlDark;

        [Browsable(false)]
        public Color CellBorderColor
        {
            get { return m_CellBorderColor; }
            set { m_CellBorderColor = value; }
        }

        /// <summary>
        /// コントロールを初期化します。
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager manager = new ComponentResourceManager(typeof(AccTreeTable));

            this.ImageListPlusMinus = new System.Windows.Forms.ImageList(this.components);
            this.SuspendLayout();

            //
            // imageListPlusMinus
            //
            this.ImageListPlusMinus.ImageStream = (ImageListStreamer)manager.GetObject("ImageListPlusMinus.ImageStream");
            this.ImageListPlusMinus.TransparentColor = System.Drawing.Color.Transparent;
            this.ImageListPlusMinus.Images.SetKeyName(0, "");
            this.ImageListPlusMinus.Images.SetKeyName(1, "");
            // 
            // AccTreeTable
            // 
            this.Name = "AccTreeTable";

            this.GotCellFocus += new TORMETO.Controls.CellEventHandler(this.AccTreeTable_GotCellFocus);

            this.ResumeLayout(false);
        }

        /// <summary>
        /// 入力状態を可能にします。
        /// </summary>
        /// <param name="layoutOnly">コントロールのレイアウトのみ更新する場合は true。通常の本処理を行う場合は false。</param>
        protected override bool UpdateControls(bool layoutOnly) 
        {
            // Stays false unless the input cell is found and the editor placed; that path returns
            // true from inside the inner block.
            bool retval = false;

            try {
                // With painting suspended, moving the editor does not show intermediate frames.
                // ResumePaint in the finally block runs on every exit path, including the early
                // returns.
                if(m_PaintOptimization) {
                    this.SuspendPaint();
                }

                // ValueChangedイベントを抑制するようにします。
                this.SetValueChangedEventEnabled(false);

                // 入力中のセルを含む列の表示開始座標を求めます。
                int offsetX = (this.ColumnDrawStartX * -1);

                // 入力中の行インデックスを求めます。
                int inputRowIndex = this.InputRow - this.ViewRowStart;

                // offsetX starts as the negative horizontal scroll, so scrolled columns are drawn
                // left of the view. The next two checks replace it for columns in the fixed areas.
                int inputColumnIndex = InputColumnIndex;
                // Columns in the fixed-begin area ignore the scroll.
                if (inputColumnIndex < this.FixBeginColumnCount)
                {
                    offsetX = 0;
                }

                // For a fixed-end column, all columns shift left by the scrollable width that does
                // not fit. For example, total 800 px minus 100 px fixed at each end gives 600;
                // with a 450 px scrollable view, offsetX = -150.
                if (BodyColumns.Count - FixEndColumnCount <= inputColumnIndex)
                {
                    int bodyWidth = BodyColumns.ResizingWidth;
                    bodyWidth -= FixBeginColumnWidth;
                    bodyWidth -= FixEndColumnWidth;

                    offsetX = (bodyWidth - this.ViewClientHScrollableRectangle.Width) * -1;
                }

                // InputControlの位置にあるActiveControlの位置を保管します。
                Point preLocation = (this.ActiveControl == null) ? Point.Empty : this.ActiveControl.Location;
                /// 入力中のセル行が描画エリアの外に領域にある場合は、入力セルを非表示にします。
                if (inputRowIndex < 0 || this.ViewRowCount <= inputRowIndex)
                {
                    // The input row is scrolled out of view, so the editor is hidden at its
                    // previous location. A full update stops here; a layout-only update goes on so
                    // the bounds are still computed.
                    this.HideInputControl(true, preLocation, layoutOnly);

                    if(!layoutOnly) {
                        return false;
                    }
                }

                {
                    // 入力中のセルの領域を表示されるサイズに合わせて補正し、表示です。
                    Rectangle inputCellRect = Rectangle.Empty;

                    // 入力中のセルが含まれる列です。
                    TormetoColumn inputColumn = null;

                    // 入力中のセルです。
                    TormetoCell inputCell = null;

                    // ループ抜けフラグです。
                    bool isInputCell = false;
                    // The item behind the input row is needed to indent the editor in the first
                    // column by the item's level.
                    AccTreeData data = null;
                    if (m_RootData != null)
                    {
                        data = m_RootData.GetOpenedData(InputRow, FlowDirectionType);
                    }
                    // offsetX grows by each column's resized width until the column holding the
                    // input cell is reached, which gives that column's left edge.
                    foreach(TormetoColumn column in this.BodyColumns)
                    {
                        // 列の表示幅を求めます。
                        int columnWidth = column.ResizingWidth;

                        foreach (TormetoCell cell in column.Cells)
                        {
                            // 対象のセルが入力中の場合は、ループから抜けます。
                            if (!cell.CanInput || cell.Name != this.InputName) continue;

                            // Bounds lie in the input row's band below the header: Y = HeadHeight
                            // + visible row offset × BodyHeight.
                            inputCellRect = this.CalcControlBounds(cell, offsetX, this.HeadHeight + (inputRowIndex * this.BodyHeight), columnWidth, this.BodyHeight);
                            // In the first body column, a normal cell sits right of the plus/minus
                            // area, so the editor moves right and narrows by the indent. Example:
                            // level 1 in Upper flow, IndentWidth 2, icon width 4, BaseWidth 8
                            // gives (2 + 4) × 8 = 48 px.
                            if (column == BodyColumns[0])
                            {
                                if (!(cell is AccTreeCell))
                                {
                                    if (data != null)
                                    {
                                        inputCellRect = new Rectangle(
                                            inputCellRect.X + (int)(SizeUnit.BaseWidth * this.GetIndentWidth(data.Level)),
                                            inputCellRect.Y,
                                            inputCellRect.Width - (int)(SizeUnit.BaseWidth * this.GetIndentWidth(data.Level)),
                                            inputCellRect.Height);
                                    }
                                }
                            }

                            // Remembers the matching cell and column. This break and the check
                            // after the inner loop leave both loops, so offsetX does not move past
                            // the input column.
                            isInputCell = true;
                            inputColumn = column;
                            inputCell = cell;
                            break;
                        }
                        if (isInputCell) break;

                        offsetX += columnWidth;
                    }

                    // In a full update, the editor frame moves to the new cell location before it
                    // is enabled.
                    if (!layoutOnly)
                    {
                        // 入力中のフレーム要素を表示です。
                        this.HideInputControl(true, inputCellRect.Location, layoutOnly);
                    }

                    // When no matching cell was found, the method falls through to return false.
                    if (isInputCell)
                    {
                        // 入力中のセルが描画エリアの外に領域にある場合は、入力セルを非表示にします。
                        if (layoutOnly)
                        {
                            // A layout-only pass hides the editor when the cell's bounds leave the
                            // body area, for example after horizontal scrolling.
                            if (!this.ContainBodyRectangle(inputCellRect))
                            {
                                this.HideInputControl(false, preLocation, layoutOnly);
                                return false;
                            }
                        }

                        // 入力中のセルのスタイルを取得します。
                        TormetoColumnStyle inputStyle = inputCell.InternalStyle;
                        // When the base rows hold a style for this row, its overrides are merged
                        // over the cell's own style, so the editor matches what is painted.
                        if (this.Rows.ExistStyle(this.InputRow))
                        {
                            TormetoRow row = this.Rows[this.InputRow];
                            inputStyle = row.GetFinalStyle(inputStyle, inputColumn.Name, inputCell.Name);
                        }

                        // 入力フィールドを対象セルの大きさに合わせて更新し、表示になるようにします。
                        this.EnableInputControl(inputCell, inputStyle, inputCellRect, layoutOnly);

                        // ValueChangedイベントを抑制するようにします。
                        this.SetValueChangedEventEnabled(true);
                        // The editor is shown; the finally block still resumes painting.
                        return true;
                    }
                }

                retval = false;
            }
            finally {
                if(m_PaintOptimization) {
                    this.ResumePaint(true);                    
                }
            }
            return retval;
        }
        #endregion

        private void OnSelectedAreaChanged(object sender, EventArgs e)
        {
            // The list is rebuilt on every selection change, one item per selected row, from Y up
            // to but not including Bottom.
            this.SelectedTreeDataList.Clear();
            // A Y of -1 means no selection, which leaves the list empty.
            if (this.SelectedArea.Y > -1)
            {
                for (int i = this.SelectedArea.Y; i < this.SelectedArea.Bottom; i++)
                {
                    this.SelectedTreeDataList.Add(
                        this.m_RootData.GetOpenedData(i, this.FlowDirectionType));
                }
            }
        }

        /// <summary>
        /// コントロールのLostCellFocusイベントメソッドです。
        /// </summary>
        /// <param name="sender">sender</param>
        /// <param name="args">セルのイベントの情報です。</param>
        private void OnLostCellFocus(object sender, CellEventArgs args)
        {
            // Raises the base event again, unchanged, for subscribers of this class.
            if (this.LostCellFocus != null)
            {
                this.LostCellFocus(sender, args);
            }
        }

        /// <summary>
        /// コントロールのLeaveInputRowイベントメソッドです。
        /// </summary>
        /// <param name="sender">sender</param>
        /// <param name="args">入力行のイベントの情報です。</param>
        private void OnLeaveInputRow(object sender, InputRowEventArgs args)
        {
            // Without subscribers, the base event goes ahead as is.
            if (this.LeaveInputRow != null)
            {
                InputRowEventArgs inputRowEventArgs;
                // When the row change comes from a validated move, subscribers get new arguments
                // carrying the key captured by ProcessDialogKey. Their Cancel is copied back, so
                // the base table can stop the move.
                if (this.ValidateCellCauseEdit)
                {
                    inputRowEventArgs = new InputRowEventArgs(args.RowIndex, args.RowState, this.m_ValidateCellKeyData);
                }
                else
                {
                    inputRowEventArgs = args;
                }
                this.LeaveInputRow(sender, inputRowEventArgs);
                args.Cancel = inputRowEventArgs.Cancel;
            }
        }

        /// <summary>
        /// コントロールのEnterInputRowイベントメソッドです
        /// </summary>
        /// <param name="sender">sender</param>
        /// <param name="args">入力行のイベントの情報です。</param>
        private void OnEnterInputRow(object sender, InputRowEventArgs args)
        {
            // Applied before subscribers run, so cell EditMode already reflects the new row's
            // template when they look at the table.
            this.AdjustCustomRow(args.RowIndex);
            if (this.EnterInputRow != null)
            {
                InputRowEventArgs inputRowEventArgs;
                // Same argument swap and Cancel copy-back as in OnLeaveInputRow.
                if (this.ValidateCellCauseEdit)
                {
                    inputRowEventArgs = new InputRowEventArgs(args.RowIndex, args.RowState, this.m_ValidateCellKeyData);
                }
                else
                {
                    inputRowEventArgs = args;
                }
                this.EnterInputRow(sender, inputRowEventArgs);
                args.Cancel = inputRowEventArgs.Cancel;
            }
        }

        /// <summary>
        /// ValidatingCell発生前に編集があったかどうか
        /// </summary>
        private bool m_ValidateCellCauseEdit = false;

        /// <summary>
        /// ValidateCellの原因が編集によるものかどうか
        /// </summary>
        private bool ValidateCellCauseEdit
        {
            get { return m_ValidateCellCauseEdit; }
            // Clearing the flag also drops the captured key, so a later validation that is not
            // edit-driven never reports an old key.
            set {
                this.m_ValidateCellCauseEdit = value;
                if (!this.ValidateCellCauseEdit)
                {
                    this.m_ValidateCellKeyData = Keys.None;
                }
            }
        }

        /// <summary>
        /// カーソル移動前の行データが移動途中の行データの移動を取りやめた結果編集済み行になっていて、
        /// 移動を取りやめずに移動先セルに移動出来てしまったケースを回避する
        /// </summary>
        private bool m_LeavingInputRow = false;

        /// <summary>
        /// 移動をキャンセルしたフラグ
        /// </summary>
        private bool m_CacheCancelMove = false;

        /// <summary>
        /// キーを取得するのに使う
        /// </summary>
        private Keys m_ValidateCellKeyData = Keys.None;

        /// <summary>
        /// コントロールのValidatingCellイベントメソッドです。
        /// </summary>
        /// <param name="sender">sender</param>
        /// <param name="args">セルのイベントの情報です。</param>
        private void OnValidatingCell(object sender, CancelCellEventArgs args)
        {
            // Subscribers of this class decide the outcome. With none, the base event passes
            // through and m_CacheCancelMove keeps its last value.
            if (this.ValidatingCell != null)
            {
                CancelCellEventArgs cellEventArgs;
                // For an edit-driven validation, the arguments are rebuilt with the captured key,
                // the cause recorded by mouse or key handling, and whether the move leaves the
                // input row.
                if (this.ValidateCellCauseEdit)
                {
                    cellEventArgs = new CancelCellEventArgs(args.Point, args.CellName, args.CurValue, args.NewValue,
                                        this.m_ValidateCellKeyData, this.m_EditValidatingCause,
                                        this.m_LeavingInputRow);
                }
                else
                {
                    cellEventArgs = args;
                }
                this.ValidatingCell(sender, cellEventArgs);
                args.Cancel = cellEventArgs.Cancel;
                args.MoveForCancel = cellEventArgs.MoveForCancel;

                // A cancel that still asks to move is cached for SetCellFocus, which then moves
                // its target row by the change in row count.
                if (args.Cancel == true && args.MoveForCancel == true)
                {
                    this.m_CacheCancelMove = true;
                }
                else
                {
                    this.m_CacheCancelMove = false;
                }
            }
        }

        /// <summary>
        /// 入力セルがフォーカスを得た時に、移動の基準になるセルを更新します。
        /// </summary>
        /// <param name="sender">sender</param>
        /// <param name="args">セルのイベントの情報です。</param>
        private void AccTreeTable_GotCellFocus(object sender, CellEventArgs args)
        {
            // Moving to another column releases the lock, so the remembered cell position follows
            // the new column.
            if (this.InputColumnIndex != this.m_MoveBottomBaseColumnIndex)
            {
                this.m_LockMoveBottomBaseCellIndex = false;
            }
            // While locked, the remembered base cell is kept, so Bottom moves come back to the
            // same cell position in each row. AdjustMoveCellIndex or SetBottomMoveTargetBaseCell
            // set that cell.
            if (this.m_LockMoveBottomBaseCellIndex)
            {
                return;
            }
            // Records the focused cell's position in its row template and locks it.
            this.AdjustMoveCellIndex(args.Point.Y, args.CellName);
        }

        /// <summary>
        /// 移動バトンついているセルに対して移動を制限していることを表すフラグです。
        /// </summary>
        private bool m_LockMoveBottomBaseCellIndex = false;

        /// <summary>
        /// BottomMoveを可能にするルールかどうか
        /// </summary>
        private bool m_IsCellBaseMoveBottom = true;
        /// <summary>
        /// InputDirectionがBottomの時の入力セルの移動を、セルをベースとするかどうかを取得、設定します。一列一行中に、縦に配置されているセルが存在し、横方向には複数配置されていない場合はfalseを指定することで自然な縦移動が行なえます。
        /// 複雑な構造のレイアウトになる場合にfalseを設定すると正しく動作しない可能性があります。
        /// </summary>
        [Category("Acc")]
        [Description("InputDirectionがBottomの時の入力セルの移動を、セルをベースとするかどうかを取得、設定します。一列一行中に、縦に配置されているセルが存在し、横方向には複数配置されていない場合はfalseを指定することで自然な縦移動が行なえます。"
         +"複雑な構造のレイアウトになる場合にfalseを設定すると正しく動作しない可能性があります。")]
        [DefaultValue(true)]
        public bool IsCellBaseMoveBottom
        {
            // Read by the Bottom-direction helpers. True searches each row outward from the
            // remembered cell index; false steps through the template's cells in order.
            get { return m_IsCellBaseMoveBottom; }
            set { m_IsCellBaseMoveBottom = value; }
        }

        /// <summary>
        /// ±セルを表示するかどうかを表します。
        /// </summary>
        private bool m_IsTreeCellVisible = true;
        /// <summary>
        /// ±セルを表示するかどうかを取得、設定します。
        /// </summary>
        [Category("Acc")]
        [DefaultValue(true)]
        [Description("±セルを表示するかどうかを取得、設定します。")]
        public bool IsTreeImageCellVisible
        {
            // When false, GetTreeImageCellWidth returns 0, which removes the icon width from every
            // indent, and PaintCellValue draws no icons.
            get { return m_IsTreeCellVisible; }
            set { m_IsTreeCellVisible = value; }
        }

        /// <summary>
        /// 展開・省略に割り当てられているキーをCtrl+Num+/Num- Ctrl+Shift+Num+/Num-にします。また、trueにすると入力中も受け付けるようになります。
        /// </summary>
        [Description("展開・省略に割り当てられているキーをCtrl+Num+/Num- Ctrl+Shift+Num+/Num-にします。また、trueにすると入力中も受け付けるようになります。")]
        [DefaultValue(false)]
        [Category("Acc")]
        public bool IsTreeStateChangeKeyAppendCtrlKey
        {
            // Checked by IsChangeTreeItemStateTargetDialogKey and ChangeTreeItemsState to choose
            // between the Ctrl key set and the plain one.
            get;
            set;
        }

        /// <summary>
        /// 移動方向がBottomの時に入力セルを移動する各列のインデックスを表します。
        /// </summary>
        private int m_MoveBottomBaseCellIndex = 0;

        /// <summary>
        /// 移動方向がBottomの時に入力セルを移動する各列のインデックスを表します。
        /// </summary>
        private int m_MoveBottomBaseColumnIndex = 0;

        /// <summary>
        /// 移動方向を取得、設定します。
        /// </summary>
        [Category("Acc")]
        [Description("入力セルの移動方向を取得、設定します")]
        public InputDirection InputDirection
        {
            get
            {
                return base.InputDirection;
            }
            set
            {
                // Declared without override, so this property hides the base one. Code that holds
                // the table as its base type reaches the base setter and skips the step below.
                base.InputDirection = value;

                // Switching to Bottom while editing records the current cell as the base for
                // vertical moves.
                if(InputDirection == InputDirection.Bottom)
                {
                    if (IsInputEnabled)
                    {
                        AdjustMoveCellIndex(this.InputRow, this.InputName);
                    }
                }
            }
        }

        /// <summary>
        /// InputDirectionがRightの時の入力セルの移動を、指定されたカラムまでで分けるかどうかを取得、設定します
        /// </summary>
        [Category("Acc")]
        [Description("InputDirectionがRightの時の入力セルの移動を、指定されたカラムまでで分けるかどうかを取得、設定します")]
        [DefaultValue(false)]
        public bool MoveFocusHalfEndMode
        {
            // Used by the Right-direction helpers to keep Enter/Tab moves inside the columns up to
            // MoveFocusHalfEndColumnIndex, or inside those after it. DirectionMoveHelperOnSide
            // switches it off during arrow moves.
            get;
            set;
        }

        /// <summary>
        /// 入力セル移動の前半最後のカラムのインデックスを取得、設定します
        /// </summary>
        [Category("Acc")]
        [Description("入力セル移動の前半最後のカラムのインデックスを取得、設定します")]
        [DefaultValue(false)]
        public int MoveFocusHalfEndColumnIndex
        {
            // The last column of the first half; the columns after it form the second half.
            get;
            set;
        }

        [Category("Acc")]
        [Description("入力セル移動の前半最後のカラムのインデックスを取得、設定します")]
        [DefaultValue(typeof(float), "0.0f")]
        public float TreeImageCellHeight
        {
            // Copied into each tree cell's TextHeight when the cell is created during painting.
            get;
            set;
        }

        /// <summary>
        /// Indent per level, in size units. GetIndentWidth and GetTreeCellIndentWidth multiply it
        /// by levels, and callers multiply by SizeUnit.BaseWidth to get pixels.
        /// </summary>
        private float m_IndentWidth = 2f;

        [Category("Acc")]
        [Description("子階層の字下げ幅を取得、設定します")]
        [DefaultValue(typeof(float), "2.0f")]
        public float IndentWidth
        {
            get { return m_IndentWidth; }
            set { m_IndentWidth = value; }
        }

        /// <summary>
        /// m_DisCountChangeEventです。
        /// </summary>
        private bool m_DisCountChangeEvent = false;

        /// <summary>
        /// Defaults to true and is replaced in the constructor by the PaintOptimization custom
        /// setting. When set, UpdateControls suspends painting while it moves the editor.
        /// </summary>
        private bool m_PaintOptimization = true;

        /// <summary>
        /// コントロールのデータの数が変更されたときに呼び出されます。
        /// </summary>
        /// <param name="e">
        /// この関連情報の後に、子階層も含めたもとのデータの数　
        /// このメソッドの引数 : 子階層げ含めた変更後のデータの数
        /// 以下の引数は参照・設定していいませんので記載しません
        /// </param>
        private void OnDataCountChanged(CountChangedEventArgs e)
        {
            // Set by the bulk open/close methods and by SuspendTreeDataCountChange, which update
            // the grid count themselves afterwards.
            if (this.m_DisCountChangeEvent)
            {
                return;
            }

            // The selection and its items are copied first, because clearing and setting
            // selections below may rebuild SelectedTreeDataList.
            Rectangle beforeSelectArea = this.SelectedArea;
            List<AccTreeData> beforeSelectedTreeDatas = new List<AccTreeData>();
            beforeSelectedTreeDatas.AddRange(this.SelectedTreeDataList);

            // 開いた行が変わってしまうので、選択領域解除しておく。
            this.SelectedColumns.Clear();

            // beforeRowCount holds the tree's current visible item count, and afterRowCount the
            // grid's current row count. The grid is resized to the first of these further down.
            int beforeRowCount = this.m_RootData.ViewDataCount;
            int afterRowCount = base.DataRowCount;

            // 行数変更前のイベント
            if (this.DataCountChanging != null)
            {
                // 行数変更前イベント引数生成
                DataCountChangingEventArgs dcce
                    = new DataCountChangingEventArgs(afterRowCount, beforeRowCount);
                // Raised before the grid changes, with both counts, so handlers still see the old
                // rows.
                this.DataCountChanging(this, dcce);
            }

            // 行数を減らす時は書く子の行数が変わる前にフォーカスインデックスを変更する必要あり。
            if (e.CountChangedParent != null && 
                e.CountChangedParent != this.m_RootData &&
                this.InputFrameMode &&
                beforeRowCount < afterRowCount)
            {
                this.InputFrame = new Point(0, this.m_RootData.GetOpenedDataIndex(e.CountChangedParent, this.FlowDirectionType));
            }

            // The grid row count now matches the flattened tree.
            base.DataRowCount = beforeRowCount;

            // 行数を減らすでもベースのデータに対してフォーカスが変わってはいけないので、行数変更後にフォーカスインデックスを再変更する。
            if (e.CountChangedParent != null &&
                e.CountChangedParent != this.m_RootData &&
                this.InputFrameMode &&
                beforeRowCount >= afterRowCount)
            {
                this.InputFrame = new Point(0, this.m_RootData.GetOpenedDataIndex(e.CountChangedParent, this.FlowDirectionType));
            }

            // なぜか入力枠だけTableChangingで行数が減った時に選択枠が移動しないので、調整する。
            if (this.InputFrame.Y >= base.DataRowCount)
            {
                this.InputFrame = new Point(0, base.DataRowCount - 1);
            }

            // 入力枠、選択枠が行削除に追従するようにする処理
            if (this.InputFrameMode && beforeSelectedTreeDatas.Count == 1)
            {
                AccTreeData target = beforeSelectedTreeDatas[0];
                int backRowIndex = -1;
                while (backRowIndex < 0 && target != null && target != this.m_RootData)
                {
                    backRowIndex = this.m_RootData.GetOpenedDataIndex(target, FlowDirectionType);
                    target = target.ParentData;
                }
                if (backRowIndex > -1)
                {
                    // Editing ends before the selection moves; the new row is then selected in the
                    // input columns and repainted.
                    this.ClearInputState();
                    this.UpdateControls();

                    this.SelectedColumns.Clear();
                    this.InputColumns.SetSelectedColumns(new Point(0, backRowIndex), new Point(0, backRowIndex), true);
                    this.Invalidate(this.ViewBodyRectangle);
                }
            }

            // The selected columns follow the frame row whenever there is one.
            if (this.InputFrame.Y >= 0)
            {
                this.SelectedColumns.SetSelectedColumns(new Point(0, this.InputFrame.Y), new Point(0, this.InputFrame.Y), true);
            }

            // For multi-row selections, or outside frame mode, each saved item is mapped to its
            // new row or to its nearest visible ancestor's row.
            if (this.SelectColumnsMode)
            {
                if (beforeSelectArea.Height > 1 || !this.InputFrameMode)
                {
                    this.SelectedColumns.Clear();
                    if (beforeSelectArea.Height > 0)
                    {
                        int lastIndex = -1;
                        int firstIndex = -1;
                        foreach (AccTreeData selectedTreeData in beforeSelectedTreeDatas)
                        {
                            AccTreeData target = selectedTreeData;
                            int backRowIndex = -1;
                            while (backRowIndex == -1 && target != null && target != this.m_RootData)
                            {
                                backRowIndex = this.GetOpenTreeDataIndex(target);
                                target = target.ParentData;
                            }
                            if (backRowIndex > -1)
                            {
                                // lastIndex keeps the first row found and firstIndex the largest.
                                // For example, items now at rows 4, 2 and 7 give lastIndex 4 and
                                // firstIndex 7.
                                if (lastIndex == -1)
                                {
                                    lastIndex = backRowIndex;
                                    firstIndex = backRowIndex;
                                }
                                else if (firstIndex < backRowIndex)
                                {
                                    firstIndex = backRowIndex;
                                }
                            }
                        }

                        if (lastIndex > -1)
                        {
                            // Selects rows from the first row found to the largest row found.
                            this.SelectedColumns.SetSelectedColumns(new Point(0, lastIndex), new Point(0, firstIndex));
                        }
                    }
                }
            }
            // A full repaint, so the new rows, indents and icons show.
            this.Refresh();
        }

        #region OnPaint関連
        /// <summary>
        /// コントロールの描画が必要な時に呼び出されます。
        /// </summary>
        /// <param name="e">描画イベントの情報です。</param>
        protected override void OnPaint(PaintEventArgs e)
        {
            // Nothing is drawn while painting is suspended by SuspendPaint.
            if (this.IsSuspnedPaint) return;

            Graphics graph = e.Graphics;

            // デザイン中なら通常描画処理をしない
            if (base.DesignMode)
            {
                // In the designer, only the base drawing runs.
                base.OnPaint(e);
                return;
            }

            // Keeps all drawing inside ViewClientRectangle.
            graph.IntersectClip(this.ViewClientRectangle);

            int columnDrawStartX = this.ColumnDrawStartX;

            //グラフィックマネージャへ表示エリアを伝達します

            // ヘッダー部を描画します。
            this.PaintColumns(graph, this.HeadColumns, columnDrawStartX, 0, -1);

            // フッター部を描画します。
            this.PaintColumns(graph, this.FootColumns, columnDrawStartX, this.ViewFootRectangle.Top, -2);

            // ボディ部を描画します。
            int rowStartY = this.ViewBodyRectangle.Top;

            // Each visible row is drawn at Top + i × BodyHeight with its view-relative index i.
            // The header and footer use row indexes -1 and -2, which the cell code treats as
            // non-data rows.
            for (int i = 0; i < this.ViewRowCount; i++)
            {
                this.PaintBodyColumns(graph, this.BodyColumns, columnDrawStartX, rowStartY + (i * this.BodyHeight), i);
            }

            // 選択状態の場合は、選択領域を描画します。
            this.PaintSelectedRegion(graph, columnDrawStartX);

            // The overlays come after the body so they lie on top: the selected region, the
            // selected columns when enabled, and the input frame last.
            if (this.m_SelectColumnsMode)
            {
                // 選択状態の行がある場合は、カラムの選択領域を描画します。
                this.PaintSelectedColumns(graph, columnDrawStartX);
            }

            // 編集状態の場合は、編集領域を描画します。
            this.PaintInputColumns(graph, columnDrawStartX);
        }

        /// <summary>
        /// 各列のヘッダーを描画します。
        /// </summary>
        /// <param name="graph">Gpraphics</param>
        /// <param name="columns">描画対象の列のコレクション</param>
        /// <param name="columnStartX">列の描画開始のX座標</param>
        /// <param name="rowStartY">行の描画開始のY座標</param>
        /// <param name="rowIndex">描画対象の行インデックス</param>
        private void PaintBodyColumns(Graphics graph, TormetoColumnCollection columns,
            int columnStartX, int rowStartY, int rowIndex)
        {
            // The fixed-area column counts come from the fixed widths; each stays 0 when no fixed
            // columns are set.
            int startFixBeginColumnIndex = 0;
            int startFixEndColumnIndex = 0;

            if (0 < this.FixBeginColumnCount) startFixBeginColumnIndex = columns.CalcFixBeginColumnCount(this.FixBeginColumnWidth);
            if (0 < this.FixEndColumnCount) startFixEndColumnIndex = columns.CalcFixEndColumnCount(this.FixEndColumnWidth);

            // 通常領域を描画します。
            if (0 <= startFixBeginColumnIndex && 0 <= startFixEndColumnIndex)
            {
                // The scrollable middle is drawn first, with the scroll offset. For example, 10
                // columns with 2 fixed at the start and 1 at the end draw columns 2 to 8 here.
                this.PaintColumnsHelper(graph, columns, columnStartX, rowStartY, rowIndex, this.ViewClientHScrollableRectangle,
                    startFixBeginColumnIndex, columns.Count - startFixBeginColumnIndex - startFixEndColumnIndex);
            }

            // 先頭固定領域を描画します。
            if (0 < startFixBeginColumnIndex)
            {
                // The fixed areas are drawn after the middle so they cover it. A columnStartX of
                // -1 tells PaintColumnsHelper not to apply the scroll offset.
                this.PaintColumnsHelper(graph, columns, -1, rowStartY, rowIndex, this.ViewClientFixBeginColumnRectangle, 0, startFixBeginColumnIndex);
            }

            // 終端固定領域を描画します。
            if (0 < startFixEndColumnIndex)
            {
                this.PaintColumnsHelper(graph, columns, -1, rowStartY, rowIndex, this.ViewClientFixEndColumnRectangle,
                    columns.Count - startFixEndColumnIndex, startFixEndColumnIndex);
            }
        }

        /// <summary>
        /// 入力する時のデータをひな形データを元に編集して返します。
        /// </summary>
        /// <param name="targetRowIndex">対象の行のインデックス</param>
        /// <returns>描画時のひな形データ</returns>
        private AccTreeData GetPaintData(int targetRowIndex)
        {
            // targetRowIndex is an absolute row index (ViewRowStart plus the visible offset). The
            // item comes from the root's opened-row lookup and is null past the last item.
            int ri = targetRowIndex;

            // 入力行を補正する。
            AccTreeData data = null;
            data = m_RootData.GetOpenedData(ri, this.FlowDirectionType);
            return data;
        }

        /// <summary>
        /// 各列のヘッダーを描画します。
        /// </summary>
        /// <param name="graph">Gpraphics</param>
        /// <param name="columns">描画対象の列のコレクション</param>
        /// <param name="columnStartX">列の描画開始のX座標</param>
        /// <param name="rowStartY">行の描画開始のY座標</param>
        /// <param name="rowIndex">描画対象の行インデックス</param>
        /// <param name="paintRect">描画対象の領域</param>
        /// <param name="startColumnIndex">開始列インデックス</param>
        /// <param name="columnCount">描画する列数</param>
        private void PaintColumnsHelper(Graphics graph, TormetoColumnCollection columns, int columnStartX, int rowStartY,
            int rowIndex, Rectangle paintRect, int startColumnIndex, int columnCount)
        {
            // 列のスタイルを描画します。
            Rectangle columnRect = new Rectangle();
            Rectangle viewColumnRect; 
            TormetoColumn column;

            // paintX moves right by each column's width from the left of the area; the scroll
            // offset is applied to columnRect only.
            int paintX = paintRect.X;
            TormetoColumnStyle style;
            TormetoColumnStyle altStyle;
            AccTreeData data = null;
            // customColumn stays null in this method, so DrawInnerLines uses each column's own
            // InnerLines.
            AccCustomColumn customColumn = null;
            for (int columnIndex = startColumnIndex; columnIndex < startColumnIndex + columnCount; ++columnIndex)
            {
                column = columns[columnIndex];

                // 列の描画対象の領域を求めます。
                columnRect.X = paintX;
                columnRect.Y = rowStartY;
                columnRect.Height = columns.Height;
                columnRect.Width = column.ResizingWidth;

                // Only the scrollable area passes a start X of 0 or more, and the column shifts
                // left by that amount.
                if (0 <= columnStartX) columnRect.Offset(columnStartX * -1, 0);
                paintX += columnRect.Width;

                // 描画対象の領域が画面外の場合は描画を行いません。
                if (columnRect.IsEmpty) continue;

                // 列の表示領域を交差させます。
                viewColumnRect = columnRect;
                // viewColumnRect is the part of the column inside the area being painted.
                // columnRect keeps the full, possibly partly hidden, bounds for cell layout.
                viewColumnRect.Intersect(paintRect);

                // 列内部のセルのスタイルを取得します。
                style = column.InternalStyle.Clone();
                // Both styles are clones, so the row template and row style can merge into them
                // without changing the column's own styles.
                altStyle = column.InternalAltStyle.Clone();

                // Only body rows (index 0 or more) have items; the header and footer keep the
                // column styles.
                if (0 <= rowIndex)
                {
                    data = this.GetPaintData(this.ViewRowStart + rowIndex);
                    if (data != null)
                    {
                        // The row's template styles are merged first, then the item's row style
                        // overrides them per column.
                        AccCustomRow row = this.CustomRows[data.CustomRowName];
                        if (row != null)
                        {
                            row.MergeStyles(style, altStyle, column.Name);
                        }

                        if (data.RowStyle != null)
                        {
                            style = data.RowStyle.GetFinalStyle(style, column.Name);
                            altStyle = data.RowStyle.GetFinalStyle(altStyle, column.Name);
                        }
                    }
                }

                /// 描画対象領域を描画します。
                if (!viewColumnRect.IsEmpty)
                {
                    Color bc;
                    // Background colour: a disabled control uses the system Control colour, header
                    // and footer use the main style, and body rows alternate between the main and
                    // alternate styles.
                    if (this.Enabled)
                    {
                        if (0 <= rowIndex)
                        {
                            // A row without an item alternates by p = rowIndex - DataRowCount +
                            // TreeItems.Count. For example, rowIndex 5 with 4 rows and 3 top-level
                            // items gives 4, which is even, so the main colour.
                            if (data == null)
                            {
                                int p = rowIndex - this.DataRowCount + 1 + (this.TreeItems.Count - 1);
                                bc = (p % 2 == 0) ? style.BackColor : altStyle.BackColor;
                            }
                            else
                            {
                                // Top-level rows alternate by their position among the top-level
                                // items, so opened children between them do not break the stripes.
                                // Positions 0, 1 and 2 get main, alternate, main.
                                if (data.Level == 0 && !this.IsBackColorZebraRegardlessOfLevel)
                                {
                                    int index = this.m_RootData.GetTopLevelItemIndex(data);
                                    bc = (index % 2 == 0) ? style.BackColor : altStyle.BackColor;
                                }
                                else
                                {
                                    // Child rows alternate by absolute row index, as do all rows
                                    // when IsBackColorZebraRegardlessOfLevel is set.
                                    int tempIndex = this.ViewRowStart + rowIndex;
                                    bc = (tempIndex % 2 == 0) ? style.BackColor : altStyle.BackColor;
                                }
                            }
                        }
                        else
                        {
                            bc = style.BackColor;
                        }
                    }
                    else
                    {
                        bc = SystemColors.Control;
                    }

                    bool gradient = AccTreeTable.CheckGradient(rowIndex, column);

                    // A gradient brush is created only for a rectangle with size; otherwise a
                    // solid fill is used.
                    if (gradient && 0 < viewColumnRect.Height && 0 < viewColumnRect.Width)
                    {
                        using (Brush b = DefaultLabelStyle.CreateGradientBrush(column.GradientMode, viewColumnRect, bc))
                        {
                            graph.FillRectangle(b, viewColumnRect);
                        }
                    }
                    else
                    {
                        using (SolidBrush b = new SolidBrush(bc))
                        {
                            graph.FillRectangle(b, viewColumnRect);
                        }
                    }

                    // 罫線を描画します。
                    this.DrawInnerLines(graph, column, columnRect, customColumn);
                }

                // セルを描画します。
                if (0 < columnRect.Height && 0 < columnRect.Width)
                {
                    // Cells are drawn whenever the column has size, even when it is outside the
                    // area; PaintCells clips each cell itself.
                    this.PaintCells(graph, column, columnRect, paintRect, rowIndex, data);
                }

                if (!viewColumnRect.IsEmpty)
                {
                    // 境界線を描画します。
                    if (style.Border == BorderStyle.Fixed3D)
                    {
                        // Fixed3D draws all four sides, then DrawTopLeftEdge is called with the
                        // same sides.
                        const Border3DSide topLeftBottomRight = Border3DSide.Left | Border3DSide.Top | Border3DSide.Right | Border3DSide.Bottom;

                        this.DrawBorder3D(graph, viewColumnRect, topLeftBottomRight);
                        this.DrawTopLeftEdge(graph, viewColumnRect, topLeftBottomRight);
                    }
                    else if (style.Border == BorderStyle.FixedSingle)
                    {
                        ControlPaint.DrawBorder(graph, viewColumnRect, SystemColors.ControlDark, ButtonBorderStyle.Solid);
                    }
                }
            }
        }

        /// <summary>
        /// 3D境界線を描画します。
        /// </summary>
        /// <param name="graphics">Graphicsインスタンス</param>
        /// <param name="rectangle">描画対象領域</param>
        /// <param name="border3DSide">3D境界線の描画方向</param>
        private void DrawBorder3D(Graphics graphics, Rectangle rectangle, Border3DSide border3DSide)
        {
            // 上
            if ((border3DSide & Border3DSide.Top) != 0 )
            {
                // A light pen on the top and left and a dark pen on the bottom and right give a
                // raised look. Right and Bottom lie one past the rectangle, hence the -1.
                graphics.DrawLine(
                    this.m_LightPen,
                    rectangle.X,
                    rectangle.Y,
                    rectangle.Right - 1,
                    rectangle.Y);
            }

            // 左
            if ((border3DSide & Border3DSide.Left) != 0)
            {
                graphics.DrawLine(
                    this.m_LightPen,
                    rectangle.X,
                    rectangle.Y,
                    rectangle.X,
                    rectangle.Bottom - 1);
            }

            // 下
            if ((border3DSide & Border3DSide.Bottom) != 0)
            {
                graphics.DrawLine(
                    this.m_DarkPen,
                    rectangle.X,
                    rectangle.Bottom - 1,
                    rectangle.Right,
                    rectangle.Bottom - 1);
            }

            // 右
            if ((border3DSide & Border3DSide.Right) != 0)
            {
                graphics.DrawLine(
                    this.m_DarkPen,
                    rectangle.Right - 1,
                    rectangle.Y,
                    rectangle.Right - 1,
                    rectangle.Bottom - 1);
            }
        }

        /// <summary>
        /// 列のグラデーションの描画を実行するかどうかを判定します。
        /// </summary>
        /// <param name="rowIndex">描画対象の行インデックス</param>
        /// <param name="column">描画対象の列</param>
        /// <returns>グラデーションを描画する場合は true。</returns>
        private static bool CheckGradient(int rowIndex, TormetoColumn column)
        {
            bool gradient = false;
            // False still gives header and footer rows (index below 0) a gradient. Auto uses one
            // whenever a gradient mode is set, and any other value gives none.
            switch (column.Gradient)
            {
                case GradientEnabled.False:
                    if (rowIndex < 0)
                    {
                        gradient = true;
                    }
                    break;

                case GradientEnabled.Auto:
                    if (column.GradientMode != LabelGradientMode.None)
                    {
                        gradient = true;
                    }
                    break;
            }
            return gradient;
        }

        /// <summary>
        /// 列の内部の罫線を描画します。
        /// </summary>
        /// <param name="graph">Gpraphics</param>
        /// <param name="column">描画対象の列</param>
        /// <param name="columnRect">列の領域</param>
        /// <param name="customColumn">カスタム列</param>
        private void DrawInnerLines(Graphics graph, TormetoColumn column, Rectangle columnRect, AccCustomColumn customColumn)
        {
            // Columns without inner lines draw nothing.
            if (column.InnerLines == null)
            {
                return;
            }

            using (Pen pen = new Pen(Color.LightGray, 1f))
            {
                Point startPoint = new Point(0, 0);
                Point endPoint = new Point(0, 0);
                PointF startLine;
                PointF endLine;
                int baseWidth = this.SizeUnit.BaseWidth;
                int controlHeight = this.SizeUnit.ControlHeight;
                PointF[] innerLines = null;
                // Points come in pairs, one line per pair. The i + 1 check ignores an odd last
                // point.
                if (customColumn != null && customColumn.InnerLine != null)
                {
                    innerLines = customColumn.InnerLine;
                }
                else
                {
                    innerLines = column.InnerLines;
                }

                for (int i = 0; i < innerLines.Length; i += 2)
                {
                    if (i + 1 < innerLines.Length)
                    {
                        startLine = innerLines[i];
                        endLine = innerLines[i + 1];
                        // Grid units become pixels: X × BaseWidth and Y × ControlHeight, rounded,
                        // then offset by the column's origin. For example, (0,1)-(10,1) with
                        // BaseWidth 8 and ControlHeight 20 becomes (0,20)-(80,20) within the
                        // column.
                        startPoint.X = (int)TableTool.RoundOff(startLine.X * baseWidth);
                        startPoint.Y = (int)TableTool.RoundOff(startLine.Y * controlHeight);
                        endPoint.X = (int)TableTool.RoundOff(endLine.X * baseWidth);
                        endPoint.Y = (int)TableTool.RoundOff(endLine.Y * controlHeight);

                        startPoint.Offset(columnRect.Location.X, columnRect.Location.Y);
                        endPoint.Offset(columnRect.Location.X, columnRect.Location.Y);
                        graph.DrawLine(pen, startPoint, endPoint);
                    }
                }
            }
        }

        /// <summary>
        /// ツリー展開、省略アイコンのセルを作成します。
        /// </summary>
        /// <param name="treeData">描画対象のツリーデータ</param>
        /// <returns>ツリー展開、省略アイコンのセル</returns>
        private AccTreeCell CreateTreeCell(AccTreeData treeData)
        {
            // A new cell is built for each painted row, so table-level tree-cell settings take
            // effect at the next paint.
            AccTreeCell treeCell = new AccTreeCell();
            // The width is 4 size units, or 0 when the icons are hidden.
            treeCell.TextWidth = this.GetTreeImageCellWidth();
            treeCell.CellStyle.Border = this.TreeImageCellBorder;
            treeCell.CellStyle.BorderSide = this.TreeImageCellBorderSide;
            treeCell.TextHeight = this.TreeImageCellHeight;
            if (treeData != null)
            {
                // The icon starts after the parent's indent. In Upper flow with IndentWidth 2, an
                // item at level 2 starts at 2 × 1 + 2 = 4 units, and a top-level item starts at 0.
                treeCell.TextLocation = new PointF(this.GetTreeCellIndentWidth(treeData.ParentData.Level), 0f);
                // An item can override the table-wide border style and sides for its own icon
                // cell.
                if (treeData.TreeCellBorderStyleCustom)
                {
                    treeCell.CellStyle.Border = treeData.TreeCellBorderStyle;
                    treeCell.CellStyle.BorderSide = treeData.TreeCellBorderSide;
                }
            }
            return treeCell;
        }

        /// <summary>
        /// 列の幅に合わせてセルの幅を変更します。
        /// </summary>
        /// <param name="cellList">対象のセルのリスト</param>
        /// <param name="parentColumn">親の列</param>
        private static void ResizeCellWidth(List<TormetoCell> cellList, TormetoColumn parentColumn)
        {
            // ratio is the resized width over the designed width, for example 120 / 100 = 1.2.
            // Only cells that allow resizing are scaled.
            float ratio = (float)parentColumn.ResizingWidth / (float)parentColumn.Width;
            foreach (TormetoCell cell in cellList)
            {
                if (cell.CanResize)
                {
                    cell.ResizeWidth(parentColumn, ratio);
                }
            }
        }

        /// <summary>
        /// セルのスタイルを描画します。
        /// </summary>
        /// <param name="graph">Gpraphics</param>
        /// <param name="column">描画対象の列</param>
        /// <param name="columnRect">列の領域</param>
        /// <param name="paintRect">描画領域</param>
        /// <param name="rowIndex">描画対象のセルの属する行インデックス</param>
        /// <param name="treeData">描画対象のツリーデータ</param>
        private void PaintCells(Graphics graph, TormetoColumn column, Rectangle columnRect, Rectangle paintRect,
            int rowIndex, AccTreeData treeData)
        {
            Rectangle cellRect; cellRect = new Rectangle();
            Rectangle viewCellRect;
            TormetoColumnStyle style;
            TormetoColumnStyle altStyle;
            TormetoCellStyle cellStyle;
            AccCustomColumn accCustomColumn = null;
            List<TormetoCell> paintCells = new List<TormetoCell>();
            AccCustomRow accCustomRow = null;
            // A row with an item uses the item's template, or the base row when the name is empty
            // or unknown. A row without an item uses the base row.
            if (treeData != null)
            {
                accCustomRow = this.GetTargetRow(treeData.CustomRowName);
            }
            else
            {
                accCustomRow = this.m_BaseRow;
            }
            // Takes the template's column, or the base row's column when the template does not
            // define it. The cells are copied into a list so the icon cell can be inserted without
            // changing the template.
            accCustomColumn = this.GetTargetColumn(column.Name, accCustomRow);
            foreach (TormetoCell tormetoCell in accCustomColumn.Cells)
            {
                paintCells.Add(tormetoCell);
            }
            ResizeCellWidth(paintCells, column);
            
            AccTreeCell treeCell = null;
            // Only the first body column of a row with an item gets the icon cell, placed first,
            // with the column's cells as its Parent.
            if (treeData != null && this.BodyColumns.IndexOf(column) == 0)
            {
                treeCell = this.CreateTreeCell(treeData);
                treeCell.Parent = column.Cells;
                paintCells.Insert(0, treeCell);
            }

            // Resizable cells anchored All or None, or with no style, share the loss of the indent
            // width; the other cells keep their width.
            int canResizeCellCount = 0;
            bool canAnchor = false;
            foreach (TormetoCell tormetoCell in paintCells)
            {
                if (tormetoCell.CanResize)
                {
                    if (tormetoCell.CellStyle == null || tormetoCell.CellStyle.Anchor == CellAnchorStyles.All ||
                        tormetoCell.CellStyle.Anchor == CellAnchorStyles.None)
                    {
                        canResizeCellCount++;
                        canAnchor = true;
                    }
                }
            }
            int totalAnchorDiff = 0;
            // The starting offset is the remainder of the indent shared among those cells, so the
            // integer shares add up to the whole indent. For example, 49 px over 2 cells gives
            // shares of 24 and a remainder of 1.
            if (canAnchor && treeData != null)
            {
                totalAnchorDiff = (int)(SizeUnit.BaseWidth * this.GetIndentWidth(treeData.Level)) % canResizeCellCount;
            }

            foreach (TormetoCell tormetoCell in paintCells)
            {
                if (!canAnchor)
                {
                    totalAnchorDiff = 0;
                }
                style = tormetoCell.InternalStyle;
                
                altStyle = tormetoCell.InternalAltStyle;
                cellStyle = tormetoCell.CellStyle;
                // Only body rows merge template and item row styles; header and footer cells use
                // their styles as they are.
                if (0 <= rowIndex) // カートリッジの行のみ定義のスタイルを交差させる。
                {
                    style = style.Clone();
                    altStyle = altStyle.Clone();
                    string columnName = accCustomColumn.Name;
                    accCustomRow.MergeStyles(style, altStyle, columnName);

                    if (treeData != null && treeData.RowStyle != null)
                    {
                        style = treeData.RowStyle.GetFinalStyle(style, column.Name, tormetoCell.Name);
                        altStyle = treeData.RowStyle.GetFinalStyle(altStyle, column.Name, tormetoCell.Name);
                        cellStyle = treeData.RowStyle.GetFinalCellStyle(cellStyle, column.Name, tormetoCell.Name);
                    }
                }

                // 列座標にセルの座標を足し込みます。
                cellRect.Location = tormetoCell.ResizingLocation;
                var treeCellTemp = tormetoCell as AccTreeCell;
                // Non-icon cells in the first column move right by the full indent, less what
                // earlier cells already gave up. With 49 px over two 100 px cells at 0 and 100,
                // the first goes to 48 with width 76 and the second to 124 with width 76, ending
                // at 200.
                if (this.BodyColumns.IndexOf(column) == 0 && treeData != null && treeCellTemp == null)
                {
                    cellRect.Location = new Point(
                        cellRect.Location.X + (int)(SizeUnit.BaseWidth * this.GetIndentWidth(treeData.ParentData.Level + 1)) - totalAnchorDiff,
                        cellRect.Y);
                }

                int cellWidth = tormetoCell.ResizingWidth;
                int columnWidth = column.ResizingWidth;
                // A width of 0 means the cell spans its column.
                cellRect.Width = (0 < cellWidth) ? cellWidth : columnWidth;
                // Only rows that got an icon cell shrink their other cells.
                if (treeCellTemp == null && treeCell != null)
                {
                    if (canAnchor)
                    {
                        if (tormetoCell.CanResize 
                            && (cellStyle.Anchor == CellAnchorStyles.All
                            || cellStyle.Anchor == CellAnchorStyles.None))
                        {
                            totalAnchorDiff += (int)(SizeUnit.BaseWidth * this.GetIndentWidth(treeData.Level)) / canResizeCellCount;
                            cellRect.Width -= (int)(SizeUnit.BaseWidth * this.GetIndentWidth(treeData.Level)) / canResizeCellCount;
                        }
                    }
                    else
                    {
                        // With no anchored cells, every cell gives up the indent divided by the
                        // number of painted cells, minus 1 px. For example, 48 px over 3 cells
                        // gives 15.
                        totalAnchorDiff += (int)(SizeUnit.BaseWidth * this.GetIndentWidth(treeData.Level) / paintCells.Count - 1f);
                        cellRect.Width -= (int)(SizeUnit.BaseWidth * this.GetIndentWidth(treeData.Level) / paintCells.Count - 1f);
                    }
                }
                // A height of 0 means the full column height.
                cellRect.Height = (0 < tormetoCell.Height) ? tormetoCell.Height : columnRect.Height;

                // 列座標にセルの座標を足し込みます。
                cellRect.Offset(columnRect.Location);

                // 表示セルの領域を求めます。
                viewCellRect = cellRect;
                // viewCellRect is clipped to both the column and the painted area; cellRect keeps
                // the full bounds for text layout.
                viewCellRect.Intersect(columnRect);
                viewCellRect.Intersect(paintRect);

                // The icon cell is always processed; other cells only when some part of them is
                // visible.
                if (treeCellTemp != null || !(viewCellRect.Height <= 0 || viewCellRect.Width <= 0))
                {
                    // セルの領域を塗りつぶします。
                    if (cellStyle.Border != BorderStyle.None || tormetoCell.IsFitColumn)
                    {
                        // A background is filled only for bordered cells or cells that fit their
                        // column, using the same colour rules as the column background.
                        Color bc;
                        if (this.Enabled)
                        {
                            if (0 <= rowIndex)
                            {
                                if (treeData == null)
                                {
                                    int p = rowIndex - this.DataRowCount + 1 + (this.TreeItems.Count - 1);
                                    bc = (p % 2 == 0) ? style.BackColor : altStyle.BackColor;
                                }
                                else
                                {
                                    if (treeData.Level == 0 && !this.IsBackColorZebraRegardlessOfLevel)
                                    {
                                        int index = this.m_RootData.GetTopLevelItemIndex(treeData);
                                        bc = (index % 2 == 0) ? style.BackColor : altStyle.BackColor;
                                    }
                                    else
                                    {
                                        int tempIndex = this.ViewRowStart + rowIndex;
                                        bc = (tempIndex % 2 == 0) ? style.BackColor : altStyle.BackColor;
                                    }
                                }
                            }
                            else
                            {
                                bc = style.BackColor;
                            }
                        }
                        else
                        {
                            bc = SystemColors.Control;
                        }

                        using (SolidBrush sb = new SolidBrush(bc))
                        {
                            graph.FillRectangle(sb, viewCellRect);
                        }
                    }

                    // 境界線を描画します。
                    Rectangle beforeViewCellRect = new Rectangle();
                    if(columnRect.X == 0)
                    {
                        if(tormetoCell.TextLocation.X == 0)
                        {
                            beforeViewCellRect = new Rectangle(viewCellRect.X - viewCellRect.Location.X, viewCellRect.Y,
                                viewCellRect.Width + viewCellRect.Location.X, viewCellRect.Height);
                        }
                        else
                        {
                            beforeViewCellRect = viewCellRect;
                        }
                    }
                    else 
                    {
                        beforeViewCellRect = viewCellRect;
                    }

                    if(treeCellTemp != null)
                    {
                        beforeViewCellRect = new Rectangle(beforeViewCellRect.X - (cellRect.X - columnRect.X), 
                            beforeViewCellRect.Y,
                            beforeViewCellRect.Width + (cellRect.X - columnRect.X), 
                            beforeViewCellRect.Height + (columnRect.Height - cellRect.Height));
                    }
                    if (cellStyle.Border == BorderStyle.Fixed3D)
                    {
                        Border3DSide topLeftBottomRight = 0;
                        // The CellBorderSide flags become the matching Border3DSide flags, so only
                        // the chosen sides are drawn.
                        topLeftBottomRight |= ((cellStyle.BorderSide & CellBorderSide.Left) > 0) ? Border3DSide.Left : 0;
                        topLeftBottomRight |= ((cellStyle.BorderSide & CellBorderSide.Top) > 0) ? Border3DSide.Top : 0;
                        topLeftBottomRight |= ((cellStyle.BorderSide & CellBorderSide.Right) > 0) ? Border3DSide.Right : 0;
                        topLeftBottomRight |= ((cellStyle.BorderSide & CellBorderSide.Bottom) > 0) ? Border3DSide.Bottom : 0;

                        this.DrawBorder3D(graph, viewCellRect, topLeftBottomRight);
                        this.DrawTopLeftEdge(graph, viewCellRect, topLeftBottomRight);
                    }
                    else if (cellStyle.Border == BorderStyle.FixedSingle)
                    {
                        DrawBorderHelper(graph, viewCellRect, cellStyle.BorderSide);
                    }

                    // CorrectBorderSide lines are drawn on top of any border style.
                    if (cellStyle.CorrectBorderSide != CellBorderSide.None)
                    {
                        DrawBorderHelper(graph, viewCellRect, cellStyle.CorrectBorderSide);
                    }

                    // セルの値を描画します。
                    this.PaintCellValue(graph, tormetoCell, rowIndex, cellRect, viewCellRect, style, altStyle, cellStyle, treeData);
                }
            }
        }

        private void DrawBorderHelper(Graphics graph, Rectangle rect, CellBorderSide borderSide)
        {
            // Each side is 1 px wide when its flag is set and 0 otherwise, all in
            // m_CellBorderColor.
            ControlPaint.DrawBorder(graph, rect, this.m_CellBorderColor,
                0 < (borderSide & CellBorderSide.Left) ? 1 : 0, ButtonBorderStyle.Solid,
                this.m_CellBorderColor, 0 < (borderSide & CellBorderSide.Top) ? 1 : 0, ButtonBorderStyle.Solid,
                this.m_CellBorderColor, 0 < (borderSide & CellBorderSide.Right) ? 1 : 0, ButtonBorderStyle.Solid,
                this.m_CellBorderColor, 0 < (borderSide & CellBorderSide.Bottom) ? 1 : 0, ButtonBorderStyle.Solid);
        }

        private float GetTreeCellIndentWidth(int parentLevel)
        {
            // Upper flow indents icons by IndentWidth per level. Top-level items (parent at the
            // root's level) start at 0 and others at IndentWidth × (parentLevel + 1). Downer flow
            // does not indent icons.
            if (this.FlowDirectionType == TORMETO.Acc.UIParts.TreeTable.FlowDirectionType.Upper)
            {
                if (parentLevel == this.m_RootData.Level)
                {
                    return 0;
                }
                else
                {
                    return IndentWidth * parentLevel + IndentWidth;
                }
            }
            else
            {
                return 0;
            }
        }

        private float GetTreeImageCellWidth()
        {
            if (this.IsTreeImageCellVisible)
            {
                return TreeImageCellWidth;
            }
            else
            {
                return 0;
            }
        }
        private float GetIndentWidth(int level)
        {
            // The total indent in size units for an item at the given level. In Upper flow it is
            // IndentWidth × level plus the icon width (level 1 with the defaults gives 2 + 4 = 6).
            // In Downer flow it is just the icon width, and 0 for the root's level of -1.
            if (this.FlowDirectionType == TORMETO.Acc.UIParts.TreeTable.FlowDirectionType.Upper)
            {
                return this.IndentWidth * level + GetTreeImageCellWidth();
            }
            else
            {
                if (level >= 0)
                {
                    return GetTreeImageCellWidth();
                }
                else
                {
                    return 0;
                }
            }
        }

        /// <summary>
        /// セルの値を描画します。
        /// </summary>
        /// <param name="graph">Gpraphics</param>
        /// <param name="cell">描画対象のセルです。</param>
        /// <param name="rowIndex">描画対象のセルの属する行インデックス</param>
        /// <param name="cellRect">描画対象のセルの領域</param>
        /// <param name="cellViewRect">描画対象のセルが交差した表示領域</param>
        /// <param name="style">列のスタイル</param>
        /// <param name="altStyle">列の代替スタイル</param>
        /// <param name="cellStyle">セルのスタイル</param>
        /// <param name="treeData">描画対象のツリーデータ</param>
        private void PaintCellValue(Graphics graph, TormetoCell cell, int rowIndex, Rectangle cellRect, Rectangle cellViewRect,
            TormetoColumnStyle style, TormetoColumnStyle altStyle, TormetoCellStyle cellStyle, AccTreeData treeData)
        {
            // 列のViewRowStartは含まれないので、除去する
            if (
                base.VScrollableDataRowCount <= base.ViewRowStart + rowIndex &&
                rowIndex != -1 && rowIndex != -2
                )
            {
                // Body rows past the scrollable row count are not drawn; the header (-1) and
                // footer (-2) always are.
                return;
            }

            int targetRowIndex = rowIndex;
            int cellValueRowIndex = rowIndex;
            StringFormat drawFormat = new StringFormat();
            // Body row indexes become absolute ones for value lookup and striping.
            if (0 <= rowIndex)
            {
                targetRowIndex = cellValueRowIndex = base.ViewRowStart + rowIndex;
            }

            drawFormat.Alignment = cellStyle.Alignment;
            drawFormat.LineAlignment = cellStyle.LineAlignment;
            // No wrapping by default. Text and Existence cells with TextWrap and no fixed length
            // wrap to the rectangle; a fixed length is handled later by inserting line breaks.
            drawFormat.FormatFlags |= StringFormatFlags.NoWrap;

            if (cell.Type == CellType.Text || cell.Type == CellType.Existence)
            {
                if (cell.TextWrap == true && cell.TextWrapLength == 0)
                {
                    drawFormat.FormatFlags &= ~StringFormatFlags.NoWrap;
                }
            }

            Color c;
            // セルが描画対象領域から外れている場合、またはこのコントロールが表示、もたは使用可能状態でない場合は、
            // 描画時の文字列を取得しません。
            if (this.Enabled)
            {
                // The text colour follows the same striping rules as the background, using the
                // fore colours; a disabled control uses ControlDark.
                if (0 <= cellValueRowIndex)
                {
                    if (treeData == null)
                    {
                        int p = rowIndex - this.DataRowCount + 1 + (this.TreeItems.Count - 1);
                        c = (p % 2 == 0) ? style.ForeColor : altStyle.ForeColor;
                    }
                    else
                    {
                        if (treeData.Level == 0 && !this.IsBackColorZebraRegardlessOfLevel)
                        {
                            int index = this.m_RootData.GetTopLevelItemIndex(treeData);
                            c = (index % 2 == 0) ? style.ForeColor : altStyle.ForeColor;
                        }
                        else
                        {
                            c = (cellValueRowIndex % 2 == 0) ? style.ForeColor : altStyle.ForeColor;
                        }
                    }
                }
                else
                {
                    c = style.ForeColor;
                }
            }
            else
            {
                c = SystemColors.ControlDark;
            }

            string cellValue; cellValue = null;
            object innerCellValue; innerCellValue = null;

            // 線を描画するセルの場合は、線を描画します。
            AccCell accCell = cell as AccCell;
            if (accCell != null)
            {
                // Line and DashLine cells draw a centred horizontal line across the visible cell
                // and set an empty value, so no text appears.
                if (accCell.AccCellType == AccCellType.Line)
                {
                    using (Pen linePen = new Pen(c, 1f))
                    {
                        graph.DrawLine(linePen, cellViewRect.Left + 1, cellViewRect.Y + cellViewRect.Height / 2,
                            cellViewRect.Right - 3, cellViewRect.Y + cellViewRect.Height / 2);
                    }
                    cellValue = string.Empty;
                }
                else if (accCell.AccCellType == AccCellType.DashLine)
                {
                    using (Pen dashPen = new Pen(c, 1f))
                    {
                        dashPen.DashStyle = DashStyle.Dash;
                        // Dashes of 4 px drawn and 3 px left blank.
                        dashPen.DashPattern = new float[] { 4f, 3f };
                        graph.DrawLine(dashPen, cellViewRect.Left + 1, cellViewRect.Y + cellViewRect.Height / 2,
                            cellViewRect.Right - 3, cellViewRect.Y + cellViewRect.Height / 2);
                    }
                    cellValue = string.Empty;
                }
                else if (accCell.AccCellType == AccCellType.BaseCellPlusUnderLine)
                {
                    // Underline types draw their line and then go on to the normal value lookup
                    // below, so the value is drawn above the line.
                    using (Pen linePen = new Pen(c, 1f))
                    {
                        graph.DrawLine(linePen, cellViewRect.Left, cellViewRect.Bottom - 3,
                            cellViewRect.Right, cellViewRect.Bottom - 3);
                    }
                }
                else if (accCell.AccCellType == AccCellType.BaseCellPlusDoubleUnderLine)
                {
                    using (Pen linePen = new Pen(c, 1f))
                    {
                        graph.DrawLine(linePen, cellViewRect.Left, cellViewRect.Bottom - 2,
                            cellViewRect.Right, cellViewRect.Bottom - 2);
                        graph.DrawLine(linePen, cellViewRect.Left, cellViewRect.Bottom - 4,
                            cellViewRect.Right, cellViewRect.Bottom - 4);
                    }
                }
            }

            if (cell.Type == CellType.Existence)
            {
                // Existence cells always show their fixed text.
                cellValue = cellStyle.FixText;
            }
            else if (accCell == null
                || accCell.AccCellType == AccCellType.BaseCellPlusUnderLine
                || accCell.AccCellType == AccCellType.BaseCellPlusDoubleUnderLine)
            {
                // Values are read only for body rows that are inside both row counts and have an
                // item. A cell without a stored entry shows empty text.
                if (0 <= cellValueRowIndex && cellValueRowIndex < base.VScrollableDataRowCount
                    && treeData != null && targetRowIndex < this.DataRowCount)
                {
                    /// セルの値を取得します。
                    AccCellData cellData = treeData.CellDatas[cell.Name];
                    if (cellData != null)
                    {
                        // The shown string comes from the cell's formatting; the raw value is kept
                        // for the lock text and for non-text cells.
                        cellValue = new ViewDataCell(cellData.Value).ToString(cell, cellStyle, true);
                        innerCellValue = cellData.Value;
                    }
                    else
                    {
                        cellValue = string.Empty;
                        innerCellValue = string.Empty;
                    }
                }
            }

            // 行がロックの場合は、ロック文字列を取得します。
            bool cellEnabled = true;
            bool locked = false;
            bool cancelLine = false;

            // The item's row style decides per cell whether it is enabled, locked or struck
            // through. Without one, the cell is enabled, unlocked and plain.
            if (treeData != null && treeData.RowStyle != null)
            {
                cellEnabled = treeData.RowStyle.GetFinalEnabled(cell.ParentColumn.Name, cell.Name);
                locked = treeData.RowStyle.GetFinalLocked(cell.ParentColumn.Name, cell.Name);
                cancelLine = treeData.RowStyle.GetFinalCancelLine(cell.ParentColumn.Name, cell.Name);
            }

            if (this.IsTextDraw(cell))
            {
                // セル列の文字列を描画します。
                Color foreColor = c;
                bool isExpandable = false;

                // Moves the text's left edge 2 px right while keeping the right edge.
                cellRect.Inflate(-1, 0);
                cellRect.Offset(1, 0);

                if (cell.Type == CellType.Text || cell.Type == CellType.Existence)
                {
                    if (cell.TextWrap == true && 0 < cell.TextWrapLength &&
                        !string.IsNullOrEmpty(cellValue))
                    {
                        // A positive TextWrapLength breaks the string into lines of that length.
                        cellValue = InsertNewLineChar(cellValue, cell.TextWrapLength);
                    }
                }

                // MultiRadioButton cells in General mode and Expansion cells get a drop-down
                // button, drawn after the text.
                if ((cell.Type == CellType.MultiRadioButton
                    && cell.ItemSelectMode == ItemSelectMode.General)
                    || cell.Type == CellType.Expansion)
                {
                    isExpandable = true;
                }

                // Disabled cells draw in ControlDark, whatever their style.
                using (SolidBrush sb = new SolidBrush((cellEnabled) ? foreColor : SystemColors.ControlDark))
                {
                    if (locked)
                    {
                        // ロック記号で描画します。
                        if (cell.Type == CellType.Existence
                            && !string.IsNullOrEmpty(cellStyle.FixText)
                            && innerCellValue == null)
                        {
                            // A locked Existence cell with no stored value locks its fixed text
                            // instead.
                            innerCellValue = cellStyle.FixText;
                        }

                        // Locked cells replace their text with the result of ToLockValue.
                        cellValue = this.ToLockValue(graph, innerCellValue, cellStyle, this.Font, cellRect, isExpandable);
                    }

                    // 見出し列の文字列を描画します。
                    if (cellStyle.AlignmentEx == StringAlignmentEx.Distribute)
                    {
                        // Distributed alignments spread the text across the visible rectangle;
                        // normal text uses the padded full cell rectangle.
                        TORMETO.BaseFramework.ControlTool.DrawStringAlignedDistribute(graph, cellValue, this.Font, sb, cellViewRect, drawFormat);
                    }
                    else if (cellStyle.AlignmentEx == StringAlignmentEx.DistributeWithoutKeyword)
                    {
                        TORMETO.BaseFramework.ControlTool.DrawStringAlignedDistributeWithoutKeyword(graph, cellValue, this.Font, sb, cellViewRect, drawFormat);
                    }
                    else
                    {
                        graph.DrawString(cellValue, this.Font, sb, cellRect, drawFormat);
                    }
                }

                // スタイルによって描画する線の色を決める
                if (isExpandable)
                {
                    this.DrawDropDownButton(graph, cellRect, cellEnabled);
                }

                if (cancelLine)
                {
                    this.DrawCancelLine(graph, this.Font, cellRect, drawFormat, isExpandable);
                }
            }
            else
            {
                this.DrawIsNotTextCell(graph, cell, cellRect, drawFormat, innerCellValue, cellEnabled, locked);
            }

            // With icons hidden, nothing more is drawn.
            if (this.IsTreeImageCellVisible == false) return;
            
            var treeCell = cell as AccTreeCell;
            if (treeCell != null
                    && treeData != null
                    && treeData.TreeItems.Count > 0)
            {
                // Only the icon cell of an item with children gets a plus/minus image.
                DrawTreeCell(graph, cellViewRect, treeData);
            }
        }

        private void DrawIsNotTextCell(Graphics graph, TormetoCell cell, Rectangle cellRect, 
            StringFormat drawFormat, object cellValue, bool cellEnabled, bool locked)
        {
            // Non-text cells are drawn by type: check box, multi radio buttons or image. Other
            // types draw nothing here.
            if (cell.Type == CellType.Check)
            {
                this.DrawCheckBox(graph, cellValue, this.Font, cellRect, drawFormat, cellEnabled, locked);

                return;
            }
            else if (cell.Type == CellType.MultiRadioButton)
            {
                this.DrawMultiRadioButton(graph, cell, cellValue, this.Font, cellRect, cellEnabled, locked);
                return;
            }
            else if (cell.Type == CellType.Image)
            {
                this.DrawImage(graph, cellValue, cellRect, cellEnabled, locked);
                return;
            }
        }

        private void DrawTreeCell(Graphics graph, Rectangle cellViewRect, AccTreeData treeData)
        {
            Image treeImage = null;
            // Image 0 is shown for an open item and image 1 for a closed one, centred and not
            // scaled. For example, a 16 px image in a 32 px cell starts 8 px in.
            if (treeData.IsOpen)
            {
                treeImage = this.ImageListPlusMinus.Images[0];
            }
            else
            {
                treeImage = this.ImageListPlusMinus.Images[1];
            }
            Size imageSize = treeImage.Size;
            graph.DrawImageUnscaled(treeImage, cellViewRect.X + (cellViewRect.Width - imageSize.Width) / 2, cellViewRect.Y + (cellViewRect.Height - imageSize.Height) / 2);
        }
        #endregion

        #region OnInput関連処理
        /// <summary>
        /// マウスでのクリックのセル / 編集のバリデーションの原因
        /// </summary>
        private ValidatingCause m_EditValidatingCause = ValidatingCause.None;

        /// <summary>
        /// コントロールの MouseDownイベントメソッドです。
        /// </summary>
        /// <param name="e">マウスイベントの情報です。</param>
        protected override void OnMouseDown(MouseEventArgs e)
        {
            // Recorded so that a ValidatingCell raised by this click reports a click as its cause.
            this.m_EditValidatingCause = ValidatingCause.Clicked;

            // Turns the mouse point into a column and row index.
            Point cellPoint = this.PointToColumn(e.X, e.Y, true);

            AccTreeData tempData = m_RootData.GetOpenedData(cellPoint.Y, this.FlowDirectionType);
            // A click in the first column of an item with children, between the start of its icon
            // and the end of its indent, toggles the item instead of moving the input. For level 1
            // in Upper flow with BaseWidth 8, that is x between 16 and 48 px.
            if (cellPoint.X == 0 && tempData != null && tempData.TreeItems.Count > 0)
            {
                if (e.X > (int)(SizeUnit.BaseWidth * this.GetTreeCellIndentWidth(tempData.ParentData.Level)) &&
                    e.X < (int)(SizeUnit.BaseWidth * this.GetIndentWidth(tempData.Level)))
                {
                    tempData.IsOpen = !tempData.IsOpen;
                    // Scrolls so the toggled item stays visible, and returns without the base
                    // click handling.
                    this.EnsureColumnVisible(new Point(0, this.GetOpenTreeDataIndex(tempData)));
                    return;
                }
            }

            // If the base click moved the input cell, the table is repainted.
            string cellName = InputName;
            int row = InputRow;
            base.OnMouseDown(e);
            if (cellName != InputName || row != InputRow)
            {
                Refresh();
            }

            // A click is not an edit-driven validation, so the flag and the captured key are
            // cleared.
            this.ValidateCellCauseEdit = false;
        }

        /// <summary>
        /// 指定した個数指定方向の境界AccCustomを含んでいるかをチェックする
        /// </summary>
        /// <param name="count">数</param>
        /// <param name="directionReflect">境界を反転させるかどうか falseの時にはCount-1までの範囲の内部 trueの時には0からは範囲の内部</param>
        /// <returns>境界内部かどうか</returns>
        private bool CheckCellCount(int count, bool directionReflect, TormetoCellCollection collection)
        {
            // Each direction checks one bound only: forward tests count < Count and reverse tests
            // count >= 0. Callers guard the other side.
            if (!directionReflect && count < collection.Count)
            {
                return true;
            }
            else if (directionReflect && count >= 0)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// 指定した個数指定方向の列境界を含んでいるかをチェックする
        /// </summary>
        /// <param name="count">数</param>
        /// <param name="directionReflect">列を反転させるかどうか falseの時にはBodyColumnsのCount-1までの範囲の内部 trueの時には0からBodyColumnsのの範囲の内部</param>
        /// <returns>列内部かどうか</returns>
        private bool CheckColumnCount(int count, bool directionReflect)
        {
            // The same one-sided check, against the body column count.
            if (!directionReflect && count < this.BodyColumns.Count)
            {
                return true;
            }
            else if (directionReflect && count >= 0)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// FocusOut/SetCellFocusで使う
        /// </summary>
        /// <param name="cell">対象になるセル</param>
        /// <param name="customRow">移動先の行</param>
        /// <returns>セルを入力不可など特殊処理しないがその場に出現させない場合はfalse 入力できるセルはtrueが返ってくる</returns>
        private bool CheckCanFocus(TormetoCell cell, AccCustomRow customRow, AccTreeData data)
        {
            // 行の入力不可、行の全セル入力不可判定
            if (customRow.AllNotEdit)
            {
                // A template marked AllNotEdit blocks every cell of the row.
                return false;
            }

            if (data.RowStyle != null)
            {
                // A disabled row style, or any disabled cell in it, blocks focus for every cell of
                // the row.
                if (data.RowStyle.Enabled == false
                    || data.RowStyle.Columns.Exists(delegate(TormetoRowColumn targetColumn)
                    {
                        return targetColumn.Cells.Exists(delegate(TormetoRowCell targetCell)
                        {
                            return !targetCell.Enabled;
                        });
                    }))
                {
                    return false;
                }
            }

            // 入力を許可、許可無しにしないなら先に進む判定
            CellEditMode mode = this.m_DefaultCellEditModeList[cell.Name];

            // EditModeがfalseでModeChangeCellNameのキーの中に登録されているなら入力させたいのでEditModeにするとか
            bool modeChangeCell = customRow.ModeChangeCellNames.Contains(cell.Name);
            // Starts from the cell's default EditMode recorded by UpdateTable. A name listed in
            // the template's ModeChangeCellNames flips it, so false becomes true.
            bool editMode = mode.EditMode;
            if (modeChangeCell == true)
            {
                editMode = !editMode;
            }

            return editMode;
        }

        /// <summary>
        /// 判定方向によって値を変動させる
        /// </summary>
        /// <param name="reflect">方向を反転させるかどうか</param>
        /// <returns>反転の場合は-1 通常は1</returns>
        private static int GetReflecter(bool reflect)
        {
            // The step for index loops: 1 forward, -1 when reversed.
            int retval = 1;
            if (reflect)
            {
                retval = -1;
            }
            return retval;
        }

        /// <summary>
        /// ひな形の行の名前によって行のひな形を返します
        /// </summary>
        /// <param name="rowName">ひな形の行の名前</param>
        /// <returns>ひな形の行</returns>
        private AccCustomRow GetTargetRow(string rowName)
        {
            // Null or empty names, and names not found in CustomRows, fall back to the base row,
            // so the result is never null.
            AccCustomRow customRow = null;
            if (!string.IsNullOrEmpty(rowName))
            {
                customRow = this.CustomRows[rowName];
            }
            if (customRow == null)
            {
                customRow = this.m_BaseRow;
            }
            return customRow;
        }

        /// <summary>
        /// ひな形の列の名前によってひな形の列のひな形を返します
        /// </summary>
        /// <param name="columnName">ひな形の行の名前</param>
        /// <param name="targetRow">ひな形の列</param>
        /// <returns>ひな形の列</returns>
        private AccCustomColumn GetTargetColumn(string columnName, AccCustomRow targetRow)
        {
            // A template may define only some columns. The base row, which UpdateTable fills with
            // one column per body column, supplies the rest.
            AccCustomColumn customColumn = targetRow.CustomColumns[columnName];
            if (customColumn == null)
            {
                customColumn = this.m_BaseRow.CustomColumns[columnName];
            }
            return customColumn;
        }

        /// <summary>
        /// セルの移動先として、カーソルが移動できるか
        /// </summary>
        /// <param name="cell">移動先のセル</param>
        /// <param name="customRow">移動先の行</param>
        /// <returns>移動先になれるのかどうか</returns>
        private bool CheckCanMoveCell(TormetoCell cell, AccCustomRow customRow, AccTreeData treeData)
        {            
            // A move target must have TabStop set and pass CheckCanFocus.
            return (cell.TabStop == true && this.CheckCanFocus(cell, customRow, treeData) == true);
        }

        /// <summary>
        /// 下方向にセルを追加する場合で同じ列の中で移動する時の処理関数
        /// </summary>
        /// <param name="reflecter">反映のために乗算する値</param>
        /// <param name="viewCount">階層構造を含めた全体数</param>
        /// <returns>入力セルの移動=入力可能データが見つかったか</returns>
        private bool DirectionBottomHelperSameColumn(int reflecter, int viewCount, bool validate)
        {
            // The starting row falls back from the input row to the input frame, then the
            // selection, then row 0.
            int targetIndex0 = this.InputRow;

            // TS_3022 対応
            if (targetIndex0 < 0 && this.InputFrameMode)
            {
                targetIndex0 = this.InputFrame.Y;
            }

            // TS_3022 対応
            if (targetIndex0 < 0 && this.SelectRowMode)
            {
                targetIndex0 = this.SelectedArea.Y;
            }
            // TS_3022 対応
            if (targetIndex0 < 0)
            {
                targetIndex0 = 0;
            }

            // 値をReflecterに応じて補正
            if (this.IsCellBaseMoveBottom == true)
            {
                // In cell-base mode the search starts on the next row in the move direction.
                // Otherwise it starts on the current row, so later cells of the same row are tried
                // first.
                targetIndex0 += reflecter;
            }

            // ベースとなる部分は一番下と一番上なので、beforeindex = targetindexで移動するようにします
            for (int loopRowCount = 0; (targetIndex0) + loopRowCount * reflecter < viewCount && (targetIndex0) + loopRowCount * reflecter >= 0; loopRowCount++)
            {
                // Rows are visited one at a time in the move direction up to the first or last
                // row. The first row that offers a focusable cell wins.
                int targetIndex = targetIndex0 + loopRowCount * reflecter;

                // 行インデックスの算出。
                int index = targetIndex0 + loopRowCount * reflecter;
                AccTreeData data = GetOpenTreeData(index);
                if (data != null)
                {
                    AccCustomRow customRow = this.GetTargetRow(data.CustomRowName);
                    // Rows whose template forbids editing are skipped.
                    if(customRow.AllNotEdit == false)
                    {
                        // The search uses the template's version of the remembered base column.
                        AccCustomColumn customColumn = this.GetTargetColumn(this.BodyColumns[this.m_MoveBottomBaseColumnIndex].Name, customRow);

                        // Cells are tried outward from the remembered index, the larger index
                        // first at each distance. For base index 2 in a four-cell column, the
                        // order is 2, 3, 1, 0.
                        if (this.IsCellBaseMoveBottom == true)
                        {
                            // 移動先の行を走査します
                            for (int loopCount = 0; this.m_MoveBottomBaseCellIndex - loopCount >= 0 || this.m_MoveBottomBaseCellIndex + loopCount < customColumn.Cells.Count; loopCount++)
                            {
                                // 値が大きくなる方向
                                if (this.m_MoveBottomBaseCellIndex + loopCount < customColumn.Cells.Count && this.m_MoveBottomBaseCellIndex + loopCount >= 0)
                                {
                                    TormetoCell upper = customColumn.Cells[this.m_MoveBottomBaseCellIndex + loopCount];
                                    if (CheckCanMoveCell(upper, customRow, data) == true)
                                    {
                                        SetCellFocus(targetIndex, upper.Name, validate);
                                        return true;
                                    }
                                }
                                // 値が小さくなる方向
                                if (this.m_MoveBottomBaseCellIndex - loopCount >= 0 && this.m_MoveBottomBaseCellIndex - loopCount < customColumn.Cells.Count)
                                {
                                    TormetoCell downer = customColumn.Cells[this.m_MoveBottomBaseCellIndex - loopCount];
                                    if (CheckCanMoveCell(downer, customRow, data) == true)
                                    {
                                        SetCellFocus(targetIndex, downer.Name, validate);
                                        return true;
                                    }
                                }
                                // 移動先行が変動しないなら見つからなかったという判定にする。
                                if (customRow == this.m_BaseRow)
                                {
                                    // On a base-row template the lock is released, so the next
                                    // focus records a new base cell.
                                    this.m_LockMoveBottomBaseCellIndex = false;
                                }
                            }
                        }
                        else
                        {
                            // Without cell-base mode, cells are taken in template order, from last
                            // to first when moving up.
                            int cellStart = 0;
                            // reflecterが負ならそのまま逆順に
                            if (reflecter < 0)
                            {
                                cellStart = customColumn.Cells.Count - 1;
                            }
                            TormetoCell cell = null;
                            bool moveToCell = false;

                            // 現在行の指定セルよりは先に行くまで現在のセルを除外してしまわないように移動先のセルを移動してしまわないように抑制する。
                            if (targetIndex != this.InputRow)
                            {
                                // On another row every cell can be chosen. On the current row,
                                // only cells after the input cell can, since moveToCell turns true
                                // once the input cell is passed; with cells A, B, C and B current,
                                // C is chosen.
                                moveToCell = true;
                            }

                            for (int loopCount = 0; loopCount < customColumn.Cells.Count; loopCount++)
                            {
                                int index2 = cellStart + reflecter * loopCount;
                                cell = customColumn.Cells[index2];
                                if (CheckCanMoveCell(cell, customRow, data) == true && moveToCell)
                                {
                                    SetCellFocus(targetIndex, cell.Name, validate);
                                    return true;
                                }
                                else if (cell.Name == this.InputName)
                                {
                                    moveToCell = true;
                                }
                            }
                        }
                    }
                }
            }
            // No row in range offered a focusable cell.
            return false;
        }

        /// <summary>
        /// 下方向にセルを追加する場合で同じ列から、違う列に移動する時の処理関数
        /// </summary>
        /// <param name="moveUpper">値が大きい方向に移動するかどうか 大きい方向に移動=true以外はfalseで渡す</param>
        /// <returns>入力セルの移動=入力可能データが見つかったか</returns>
        private bool DirectionBottomHelperNextColomn(bool moveUpper, bool validate)
        {
            AccTreeData data = null;
            // reflecter is -1 when moveUpper is true. Rows are then scanned from the last row
            // upward; otherwise from row 0.
            int reflecter = GetReflecter(moveUpper);
            for (int loopRowCount = 0; loopRowCount < this.DataRowCount; loopRowCount++)
            {
                // 行インデックスの算出。
                int targetIndex = loopRowCount;
                if (moveUpper)
                {
                    targetIndex = this.DataRowCount - 1 - loopRowCount;
                }
                data = GetOpenTreeData(targetIndex);
                AccCustomRow customRow = this.GetTargetRow(data.CustomRowName);
                if(customRow.AllNotEdit == false)
                {
                    // move宣言
                    AccCustomColumn customColumn = this.GetTargetColumn(this.BodyColumns[this.m_MoveBottomBaseColumnIndex].Name, customRow);

                    // In cell-base mode the base column is tried first. The first focusable cell
                    // from the base index on counts as the current one, and the next focusable one
                    // in the direction becomes the target.
                    if (this.IsCellBaseMoveBottom == true)
                    {
                        // 移動先の行から先に移動するセルを検索します
                        // 元のセル位置が移動先の行に存在するかを調べる
                        if (this.m_MoveBottomBaseCellIndex < customColumn.Cells.Count)
                        {
                            // 見つかったどうかのフラグ
                            bool foundCell = false;
                            // そもそも指定位置にセルが無かった時用ループ
                            for (int loopCount = 0; this.CheckCellCount(this.m_MoveBottomBaseCellIndex + (loopCount * reflecter), moveUpper, customColumn.Cells); loopCount++)
                            {
                                int cellIndex = this.m_MoveBottomBaseCellIndex + (loopCount * reflecter);
                                // The reverse bound check leaves only the upper end to guard here.
                                if (cellIndex <= customColumn.Cells.Count - 1)
                                {
                                    TormetoCell cell = customColumn.Cells[cellIndex];
                                    if (CheckCanMoveCell(cell, customRow, data) == true)
                                    {
                                        // カーソル移動条件と一致していたら
                                        if (foundCell == false)
                                        {
                                            // 見つかった現在セルのフラグをオンにしておく
                                            foundCell = true;
                                        }
                                        else
                                        {
                                            // 見つかっていて次の有効セルが見つかったなら移動できると判定する
                                            SetCellFocus(targetIndex, cell.Name, validate);
                                            return true;
                                        }
                                    }
                                }
                            }
                        }
                        // 移動方向に列が存在するか
                        for (int loopCount0 = 1; this.CheckColumnCount(this.m_MoveBottomBaseColumnIndex + loopCount0 * reflecter, moveUpper); loopCount0++)
                        {
                            // Each following body column in the direction is then searched, its
                            // cells from the top (or from the bottom when moving up), taking the
                            // first focusable cell.
                            int beforeIndex = this.m_MoveBottomBaseColumnIndex + loopCount0 * reflecter;

                            customColumn = customRow.CustomColumns[this.BodyColumns[beforeIndex].Name];
                            if(customColumn == null)
                            {
                                customColumn= this.m_BaseRow.CustomColumns[this.BodyColumns[beforeIndex].Name];
                            }

                            for (int loopCount = 0; loopCount < customColumn.Cells.Count; loopCount++)
                            {
                                int cellIndex;
                                if (moveUpper)
                                {
                                    cellIndex = customColumn.Cells.Count - 1 - loopCount;
                                }
                                else
                                {
                                    cellIndex = loopCount;
                                }
                                TormetoCell cell = customColumn.Cells[cellIndex];

                                if (CheckCanMoveCell(cell, customRow, data) == true)
                                {
                                    SetCellFocus(targetIndex, cell.Name, validate);
                                    return true;
                                }
                            }
                        }
                    }
                    else
                    {
                        // Without cell-base mode, only the following columns are searched, in the
                        // same order.
                        for (int loopCount0 = 1; this.CheckColumnCount(this.m_MoveBottomBaseColumnIndex + loopCount0 * reflecter, moveUpper); loopCount0++)
                        {
                            int beforeIndex = this.m_MoveBottomBaseColumnIndex + loopCount0 * reflecter;

                            customColumn = customRow.CustomColumns[this.BodyColumns[beforeIndex].Name];
                            if (customColumn == null)
                            {
                                customColumn = this.m_BaseRow.CustomColumns[this.BodyColumns[beforeIndex].Name];
                            }
                            int cellStart = 0;

                            if (0 > reflecter)
                            {
                                cellStart = customColumn.Cells.Count - 1;
                            }

                            TormetoCell cell = null;
                            for (int loopCount = 0; loopCount < customColumn.Cells.Count; loopCount++)
                            {
                                int index2 = cellStart + reflecter * loopCount;

                                cell = customColumn.Cells[index2];
                                if (CheckCanMoveCell(cell, customRow, data) == true)
                                {
                                    SetCellFocus(targetIndex, cell.Name, validate);
                                    return true;
                                }
                            }
                        }
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// 下方向にセルを移動させる処理の関数
        /// </summary>
        /// <param name="moveUpper">値が大きい方向に移動するかどうか 大きい方向に移動=true以外はfalseで渡す</param>
        /// <returns>入力セルの移動=入力可能データが見つかったか</returns>
        private bool DirectionBottomHelper(bool moveUpper, bool validate)
        {
            // 移動方向を決定する値
            int reflecter = GetReflecter(moveUpper);
            // Tries the same base column across the rows first, then releases the base cell and
            // wraps into the neighbouring columns.
            int length = this.DataRowCount;

            // 同じ列で見つかるかどうか
            if (this.DirectionBottomHelperSameColumn(reflecter, length, validate))
            {
                return true;
            }

            // 違う列で見つかるかどうか

            // 違う列に移動した。移動した先に項目がなかったら困るので、強制移動実行できる。
            this.m_LockMoveBottomBaseCellIndex = false;
            // The lock was released just before, so GotCellFocus can record the cell reached in
            // the new column as the next base.
            if (this.DirectionBottomHelperNextColomn(moveUpper, validate))
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// 入力方向がRightの時に、同じ行で先に行く処理
        /// </summary>
        /// <param name="moveLeft">値が左になる方向に移動するかどうか</param>
        /// <returns>入力セルの移動=入力可能データが見つかったか</returns>
        private bool DirectionRightHelperSameRow(bool moveLeft, AccTreeData treeData)
        {
            // Searches the current row: the item's template, columns from the base column in the
            // direction, and within each column the cells forward, or backward when moving left.
            AccCustomRow customRow = this.GetTargetRow(treeData.CustomRowName);
            bool refindFound = false;
            // With no input cell, the first focusable cell is taken; otherwise cells are skipped
            // until the current input cell is passed.
            if (string.IsNullOrEmpty(this.InputName))
            {
                refindFound = true;
            }

            int reflecter = GetReflecter(moveLeft);
            for (int loopCount0 = 0; this.CheckColumnCount(this.m_MoveBottomBaseColumnIndex + loopCount0 * reflecter, moveLeft); loopCount0++)
            {
                // 移動計算の基準
                int index = this.m_MoveBottomBaseColumnIndex + loopCount0 * reflecter;

                AccCustomColumn customColumn = customRow.CustomColumns[this.BodyColumns[index].Name];
                if(customColumn == null)
                {
                    customColumn = this.m_BaseRow.CustomColumns[this.BodyColumns[index].Name];
                }

                for (int loopCount = 0; loopCount < customColumn.Cells.Count; loopCount++)
                {
                    int cellIndex;
                    if (moveLeft)
                    {
                        cellIndex = customColumn.Cells.Count - 1 - loopCount;
                    }
                    else
                    {
                        cellIndex = loopCount;
                    }

                    TormetoCell cell = customColumn.Cells[cellIndex];
                    
                    if (cell.Name == this.InputName)
                    {
                        refindFound = true;
                        continue;
                    }
                    if (refindFound && CheckCanMoveCell(cell, customRow, treeData))
                    {
                        // Focus goes to the item's current row, with validation.
                        int index2 = this.GetOpenTreeDataIndex(treeData);
                        SetCellFocus(index2, cell.Name, true);
                        return true;
                    }
                }

                // Half-end mode ends the row search at the half boundary. Forward from the first
                // half it stops after column MoveFocusHalfEndColumnIndex; backward from the second
                // half it stops after the column right of it. With boundary 3 and base column 1
                // moving forward, columns 1 to 3 are searched.
                if (this.MoveFocusHalfEndMode)
                {
                    if ((!moveLeft && this.m_MoveBottomBaseColumnIndex <= this.MoveFocusHalfEndColumnIndex
                        && (this.m_MoveBottomBaseColumnIndex + loopCount0) == this.MoveFocusHalfEndColumnIndex)
                        ||(moveLeft && this.m_MoveBottomBaseColumnIndex > this.MoveFocusHalfEndColumnIndex
                        && (this.m_MoveBottomBaseColumnIndex - loopCount0) == this.MoveFocusHalfEndColumnIndex + 1))
                    {
                        break;
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// 入力方向がRightの時に、次の行で先に行く処理
        /// </summary>
        /// <param name="moveLeft">値が左になる方向に移動するかどうか</param>
        /// <returns>入力セルの移動=入力可能データが見つかったか</returns>
        private bool DirectionRightHelperNextRow(bool moveLeft, bool validate)
        {
            // reflecter is -1 when moving left. The starting row falls back as in the same-row
            // search, then steps one row in that direction.
            int reflecter = GetReflecter(moveLeft);
            int targetIndex0 = this.InputRow;
            // TS_3022 対応
            if (targetIndex0 < 0 && this.InputFrameMode)
            {
                targetIndex0 = this.InputFrame.Y;
            }

            // TS_3022 対応
            if (targetIndex0 < 0 && this.SelectRowMode)
            {
                targetIndex0 = this.SelectedArea.Y;
            }
            // TS_3022 対応
            if (targetIndex0 < 0)
            {
                targetIndex0 = 0;
            }

            targetIndex0 += reflecter;

            // Rows are tried in that direction until the table's edge; each row's columns are
            // tried in full, in direction order.
            for (int loopCount0 = 0; targetIndex0 + loopCount0 * reflecter < this.DataRowCount && targetIndex0 + loopCount0 * reflecter >= 0; loopCount0++)
            {
                int targetIndex = targetIndex0 + loopCount0 * reflecter;
                int index = targetIndex;
                AccTreeData data = GetOpenTreeData(index);
                AccCustomRow customRow = this.GetTargetRow(data.CustomRowName);
                if(customRow.AllNotEdit == false)
                {
                    // 1行前の移動対象の行より後を検索します
                    for (int loopCount2 = 0; loopCount2 < this.BodyColumns.Count; loopCount2++)
                    {
                        int cellIndex2;
                        if (moveLeft)
                        {
                            cellIndex2 = this.BodyColumns.Count - 1 - loopCount2;
                        }
                        else
                        {
                            cellIndex2 = loopCount2;
                        }
                        // In half-end mode, moving left from the first half maps later columns
                        // onto the boundary column, and moving right from the second half skips
                        // the first-half columns.
                        if (this.MoveFocusHalfEndMode)
                        {
                            if (moveLeft && this.m_MoveBottomBaseColumnIndex <= this.MoveFocusHalfEndColumnIndex && cellIndex2 > this.MoveFocusHalfEndColumnIndex)
                            {
                                cellIndex2 = this.MoveFocusHalfEndColumnIndex;
                            }
                            if (!moveLeft && this.m_MoveBottomBaseColumnIndex > this.MoveFocusHalfEndColumnIndex && cellIndex2 <= this.MoveFocusHalfEndColumnIndex)
                            {
                                continue;
                            }

                        }
                        TormetoColumn column = this.BodyColumns[cellIndex2];

                        AccCustomColumn customColumn = customRow.CustomColumns[column.Name];
                        if(customColumn == null)
                        {
                            customColumn = this.m_BaseRow.CustomColumns[column.Name];
                        }

                        for (int loopCount = 0; loopCount < customColumn.Cells.Count; loopCount++)
                        {
                            int cellIndex;
                            if (moveLeft)
                            {
                                cellIndex = customColumn.Cells.Count - 1 - loopCount;
                            }
                            else
                            {
                                cellIndex = loopCount;
                            }

                            // 開始セルが入力欄から外れて下に行くと正しくセルを選ぶ動作が出来るようになる
                            TormetoCell cell = customColumn.Cells[cellIndex];
                            if (CheckCanMoveCell(cell, customRow, data) == true)
                            {
                                // Focuses the first focusable cell found, passing on the caller's
                                // validate flag.
                                SetCellFocus(index, cell.Name, validate);
                                return true;
                            }
                        }
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// 入力方向がRightの時に、次の行もしくは違う行にカーソルを移動させる処理
        /// </summary>
        /// <param name="moveLeft">値が左になる方向に移動するかどうか</param>
        /// <returns>入力セルの移動=入力可能データが見つかったか</returns>
        private bool DirectionRightHelper(bool moveLeft, bool validate)
        {
            // The current row falls back as in the helpers; if there is no item there, nothing
            // moves.
            AccTreeData currentData = null;
            // InputRowが-1の時は動きがおかしくなるので補正
            int currentInputRow = this.InputRow;
            // TS_3022 対応
            if (currentInputRow < 0 && this.InputFrameMode)
            {
                currentInputRow = this.InputFrame.Y;
            }

            // TS_3022 対応
            if (currentInputRow < 0 && this.SelectRowMode)
            {
                 currentInputRow = this.SelectedArea.Y;
            }
            // TS_3022 対応
            if (currentInputRow < 0)
            {
                currentInputRow = 0;
            }

            currentData = GetOpenTreeData(currentInputRow);
            if (currentData == null)
            {
                return false;
            }

            // 同じ行で移動
            if (this.DirectionRightHelperSameRow(moveLeft, currentData)) { return true; }
            // 下の行へ移動
            if (this.DirectionRightHelperNextRow(moveLeft, validate)) { return true; }
            // 移動できるセルが見つからなかったという判定にする
            return false;
        }
        #endregion

        /// <summary>
        /// Enter/TabのDialogKeyが含まれるかどうか
        /// 関数名は除外リストの名残で残っている　Tabだけの誤解もあるのでENとかに変更してもいい
        /// </summary>
        /// <param name="keyCode">キー</param>
        /// <returns>含まれるかどうか</returns>
        private bool IsNextControlMoveTargetDialogKey(Keys keyCode)
        {
            // Shift and Alt are both removed, so Shift+Tab, for
            // example, matches Tab.
            Keys innerKeyData = keyCode & ~Keys.Shift;

            // Control stays in the value, so any of these keys held with Ctrl falls to default.
            innerKeyData = innerKeyData & ~Keys.Alt;

            switch (innerKeyData)
            {
                case Keys.Tab:
                case Keys.Enter:
                case Keys.Left:
                case Keys.Up:
                case Keys.Right:
                case Keys.Down:
                    return true;

                default:
                    return false;
            }
        }

        /// <summary>
        /// 上下方向の移動かどうかを判定する
        /// </summary>
        /// <param name="keyCode">キー</param>
        /// <returns>上下のキーならtrue それ以外はfalse</returns>
        private bool IsUpDownKey(Keys keyCode)
        {
            Keys innerKeyData = keyCode & ~Keys.Shift;
            switch (innerKeyData)
            {
                case Keys.Up:
                case Keys.Down:
                    return true;
                default:
                    return false;
            }
        }

        /// <summary>
        /// ProcessDialogKeyに渡ってきたキーが階層の展開のキーの時にtrueを返す
        /// </summary>
        /// <param name="keyCode">ProcessDialogKeyに渡ってきたキー</param>
        /// <returns>展開関連のアクションをするべきかどうか</returns>
        private bool IsChangeTreeItemStateTargetDialogKey(Keys keyCode)
        {
            // Shift is dropped, so the Shift variants, which open or close every item, also pass.
            Keys innerKeyData = keyCode & ~Keys.Shift;
                        
            if (this.IsTreeStateChangeKeyAppendCtrlKey)
            {
                // In Ctrl mode, only Ctrl with the keypad Add or Subtract key counts, even while
                // editing.
                switch (innerKeyData)
                {
                    case Keys.Add | Keys.Control:
                    case Keys.Subtract | Keys.Control:
                        return true;
                    default:
                        break;
                }
            }
            // 入力不可能の時のみ、適切なキーなら実行するようにする
            else if(base.IsInputEnabled == false) 
            {
                // Otherwise the plain keypad keys count only when no cell is being edited.
                switch (innerKeyData)
                {
                    case Keys.Add:
                    case Keys.Subtract:
                        return true;
                    default:
                        break;
                }
            }
            return false;
        }

        /// <summary>
        /// ダイアログのキー入力に対して焦点を移動します。
        /// </summary>      
        /// <param name="keyData">ダイアログのキーのビット演算子。</param>
        /// <returns>このダイアログのキー文字列を処理した場合は true。処理しなかった場合は false。</returns>
        protected override bool ProcessDialogKey(Keys keyData)
        {
            // The raw key is kept for the event arguments rebuilt in OnValidatingCell and the row
            // events. The cause becomes Application until a mouse press sets Clicked.
            m_ValidateCellKeyData = keyData;

            m_EditValidatingCause = ValidatingCause.Application;

            Keys innerKeyData = keyData & ~(Keys.Shift | Keys.Control | Keys.Alt);

            Keys modifiersKey = keyData & (Keys.Shift | Keys.Control | Keys.Alt);

            #region 展開の処理
            // Expand and collapse keys are handled with painting suspended, so the tree change
            // shows in one repaint.
            if (this.IsChangeTreeItemStateTargetDialogKey(keyData))
            {
                this.SuspendPaint();
                this.ChangeTreeItemsState(keyData);
                this.ResumePaint(true);
                return true;
            }
            #endregion

            // IsExistInputCell, set by UpdateTable, tells whether any cell is editable with
            // TabStop. Without one, keys go straight to the shortcut handling at the end.
            if (this.IsExistInputCell)
            {
                bool isTargetControlSelectDialogKey = this.IsNextControlMoveTargetDialogKey(keyData);

                #region 入力行中の処理
                if (this.IsInputEnabled)
                {
                    // Enter/Tab/上/下/左/右の処理

                    if (isTargetControlSelectDialogKey)
                    {
                        // While editing, navigation keys move the input cell through MoveFocus.
                        if (this.MoveFocus(keyData))
                        {
                            // 編集を抜けてしまった場合は、選択エリアを繰越します。
                            if (!this.IsInputEnabled)
                            {
                                // If the move ended editing, the selected row carries over to the
                                // input frame, or to the selection outside frame mode.
                                Rectangle selectedArea = this.SelectedArea;

                                this.ClearInputState();
                                this.UpdateControls();

                                if (this.InputFrameMode)
                                {
                                    this.InputFrame = new Point(0, selectedArea.Y);
                                }
                                else
                                {
                                    this.SelectedColumns.Clear();
                                    this.SelectedArea = selectedArea;
                                }
                            }

                            this.Refresh();

                            return true;
                        }
                        else
                        {
                            // Keys that MoveFocus declined go to the base handling.
                            return base.ProcessDialogKey(keyData);
                        }
                    }
                }
                #endregion
                else
                {
                    // When not editing in frame mode, plain Up and Down move the frame one row,
                    // held between the first and last row. At an edge the frame stays put and the
                    // key still counts as handled.
                    if (keyData == Keys.Up || keyData == Keys.Down)
                    {
                        if (this.InputFrameMode)
                        {
                            Point temp = new Point();
                            if (keyData == Keys.Up)
                            {
                                temp = (this.InputFrame.Y - 1 < 0) ? new Point(this.InputFrame.X, 0) : new Point(this.InputFrame.X, this.InputFrame.Y - 1);
                            }
                            if (keyData == Keys.Down)
                            {
                                temp = (this.InputFrame.Y + 1 >= this.DataRowCount) ? new Point(this.InputFrame.X, this.DataRowCount - 1) : new Point(this.InputFrame.X, this.InputFrame.Y + 1);
                            }

                            if (temp != this.InputFrame)
                            {
                                // Leaving the row is offered to LeaveInputRow subscribers first; a
                                // cancel keeps the frame where it is.
                                if (this.LeaveInputRow != null)
                                {
                                    TableRowState state = TableRowState.Unadded;
                                    InputRowEventArgs eventArgs = new InputRowEventArgs(
                                        this.InputRow, state, keyData);
                                    this.LeaveInputRow(this, eventArgs);
                                    if (eventArgs.Cancel)
                                    {
                                        return true;
                                    }
                                }
                                // The old frame is kept so that a cancelled EnterInputRow can
                                // restore both selections.
                                Point originalInputFrame = this.InputFrame;

                                // EnterInputRowはColumnsのSet処理がされる前に走ってしまう。
                                if (temp.X >= 0)
                                {
                                    // The selections move before EnterInputRow is raised.
                                    this.SelectedColumns.SetSelectedColumns(temp, temp, true);
                                    this.InputColumns.SetSelectedColumns(temp, temp, true);

                                    if (this.EnterInputRow != null)
                                    {
                                        InputRowEventArgs eventArgs = new InputRowEventArgs(
                                            temp.Y, TableRowState.Unadded, keyData);
                                        this.EnterInputRow(this, eventArgs);
                                        if (eventArgs.Cancel)
                                        {
                                            this.SelectedColumns.SetSelectedColumns(originalInputFrame, originalInputFrame, true);
                                            this.InputColumns.SetSelectedColumns(originalInputFrame, originalInputFrame, true);
                                        }
                                    }
                                }

                                if (this.InputFrame != originalInputFrame)
                                {
                                    this.InputFrame = this.InputFrame;
                                }
                                this.Refresh();
                            }
                            return true;
                        }
                    }
                    else if(isTargetControlSelectDialogKey 
                        && InputDirection == InputDirection.Bottom)
                    {
                        // With direction Bottom, a navigation key starts editing at the remembered
                        // base cell, on the current row or the frame row, after the row's template
                        // has set the cells' EditMode.
                        int inputRow = this.InputRow;
                        if (inputRow < 0 && this.InputFrameMode)
                        {
                            inputRow = InputFrame.Y;
                        }
                        this.AdjustCustomRow(inputRow);
                        if (this.m_MoveBottomBaseColumnIndex >= 0 &&
                            this.m_MoveBottomBaseColumnIndex < this.BodyColumns.Count)
                        {
                            TormetoColumn moveBaseColumn = this.BodyColumns[this.m_MoveBottomBaseColumnIndex];
                            if (this.m_MoveBottomBaseCellIndex >= 0 &&
                                this.m_MoveBottomBaseCellIndex < moveBaseColumn.Cells.Count)
                            {
                                TormetoCell editableCell = null;

                                TormetoCell savedCell = moveBaseColumn.Cells[this.m_MoveBottomBaseCellIndex];
                                // The remembered cell is used when it is editable and a tab stop.
                                // Otherwise the loop keeps the last such cell in the column.
                                if (savedCell.EditMode && savedCell.TabStop)
                                {
                                    editableCell = savedCell;
                                }
                                else
                                {
                                    foreach (TormetoCell cell in moveBaseColumn.Cells)
                                    {
                                        if (cell.EditMode && cell.TabStop)
                                        {
                                            editableCell = cell;
                                        }
                                    }
                                }
                                if (editableCell != null)
                                {
                                    this.SetCellFocus(inputRow, editableCell.Name, true);

                                    return true;
                                }
                            }
                        }
                    }
                }

                // The template of the current row, or of the frame row, is applied before any
                // shortcut or base key handling.
                int tusiteiInputRow = this.InputRow;
                if (tusiteiInputRow < 0 && this.InputFrameMode)
                {
                    tusiteiInputRow = this.InputFrame.Y;
                }
                this.AdjustCustomRow(tusiteiInputRow);
                // Shortcut keys end editing and run the custom scroll handling.
                if (this.IsTargetDialogKey(innerKeyData))
                {
                    this.ClearInputState();
                    this.UpdateControls();
                    this.ExecuteControlKeyCustom(innerKeyData, modifiersKey);
                    return true;
                }
                else
                {
                    bool result = base.ProcessDialogKey(keyData);
                    // Navigation keys are reported as handled even when the base declines them, so
                    // the containing form does not process them.
                    if (isTargetControlSelectDialogKey)
                    {
                        return true;
                    }
                    else
                    {
                        return result;
                    }
                }
            }

            #region 選択行中の処理
            else
            {
                // Without editable cells, shortcut keys run the custom handling and the rest go to
                // the base.
                if (this.IsTargetDialogKey(innerKeyData))
                {
                    this.ExecuteControlKeyCustom(innerKeyData, modifiersKey);
                    return true;
                }
                #region *1
                else
                {
                    return base.ProcessDialogKey(keyData);
                }
                #endregion
            }
            #endregion
        }

        /// <summary>
        /// ProcessDialogKeyで処理できないショートカット
        /// </summary>
        /// <param name="keyCode">キーコード</param>
        /// <param name="keyModifiers">修飾キーコード</param>
        private void ExecuteControlKeyCustom(Keys keyCode, Keys keyModifiers)
        {
            // Ctrl alone, or Shift alone with no selected columns, makes the movement keys scroll.
            // Up/Down move a line, PageUp/PageDown a page, Home/End go to the first or last line,
            // and Left/Right scroll sideways.
            if (keyModifiers == (Keys.Control) && keyModifiers != Keys.Shift
                || (keyModifiers == (Keys.Shift) && !this.SelectedColumns.IsSelected))
           {
                switch (keyCode)
                {
                    case Keys.Down:
                        base.ScrollVertical(true, ScrollChangeType.Line);
                        return;
                    case Keys.End:
                        base.ScrollVertical(true, ScrollChangeType.AllLine);
                        return;
                    case Keys.Home:
                        base.ScrollVertical(false, ScrollChangeType.AllLine);
                        return;
                    case Keys.Left:
                        base.ScrollHorizontal(false);
                        return;
                    case Keys.Next:
                        base.ScrollVertical(true, ScrollChangeType.Page);
                        return;
                    case Keys.Prior:
                        base.ScrollVertical(false, ScrollChangeType.Page);
                        return;
                    case Keys.Right:
                        base.ScrollHorizontal(true);
                        return;
                    case Keys.Up:
                        base.ScrollVertical(false, ScrollChangeType.Line);
                        return;
                }
            }
            // 何もしなかった場合は、親のメソッドに処理を引き渡す
            this.ExecuteControlKey(keyCode, keyModifiers);
        }

        /// <summary>
        /// 展開キーが押されたのでツリーデータリストに外部要因で保存した値から探して
        /// キーの値によって展開か省略させる
        /// </summary>
        /// <param name="keyData">ProcessDialogKeyに渡ってきたキー</param>
        private void ChangeTreeItemsState(Keys keyData)
        {
            // In Ctrl mode, Ctrl with Add or Subtract opens or closes the selected item; adding
            // Shift opens or closes every item.
            if (this.IsTreeStateChangeKeyAppendCtrlKey)
            {
                if (keyData == (Keys.Add | Keys.Control))
                {
                    this.OpenSelectedTreeItem();
                }
                else if (keyData == (Keys.Subtract | Keys.Control))
                {
                    this.CloseSelectedTreeItem();
                }

                if (keyData == (Keys.Add | Keys.Shift | Keys.Control))
                {
                    this.AllOpen();
                }
                else if (keyData == (Keys.Subtract | Keys.Shift | Keys.Control))
                {
                    this.AllClose();
                }
            }
            else if(this.IsInputEnabled == false)
            {
                // In plain mode, only while not editing, the same actions work without Ctrl.
                if (keyData == Keys.Add)
                {
                    this.OpenSelectedTreeItem();
                }
                else if (keyData == Keys.Subtract)
                {
                    this.CloseSelectedTreeItem();
                }

                if (keyData == (Keys.Add | Keys.Shift))
                {
                    this.AllOpen();
                }
                else if (keyData == (Keys.Subtract | Keys.Shift))
                {
                    this.AllClose();
                }
            }
               
        }

        /// <summary>
        /// Enter/Tab/Right/Leftキー への移動処理
        /// </summary>
        /// <param name="keyData">キー</param>
        /// <returns>移動したか</returns>
        private bool MoveFocus(Keys keyData)
        {
            // Splits the key from its modifiers. The result tells ProcessDialogKey whether the key
            // was used.
            Keys innerKeyData = keyData & ~(Keys.Shift | Keys.Control | Keys.Alt);
            Keys modifiersKey = keyData & (Keys.Shift | Keys.Control | Keys.Alt);

            if (innerKeyData == Keys.Enter || innerKeyData == Keys.Tab)
            {
                // Enter or Tab with no target is still used unless Shift alone is held, so at the
                // last cell a forward Enter or Tab stays in the table.
                if (this.DirectionMoveHelperOnEnter(innerKeyData, modifiersKey))
                {
                    return true;
                }                
                else
                {
                    if (modifiersKey != Keys.Shift)
                    {
                        return true;
                    }                                       
                }
            }
            else if (innerKeyData == Keys.Right || innerKeyData == Keys.Left)
            {
                // Right with no target is used; Left with no target is passed on.
                if (this.DirectionMoveHelperOnSide(innerKeyData))
                {
                    return true;
                }
                else
                {
                    if (innerKeyData == Keys.Right)
                    {
                        return true;
                    }                    
                }
            }
            else if (this.AutoInputMode)
            {
                // With AutoInputMode, Down always counts as handled, and Up only when a cell was
                // found.
                if (innerKeyData == Keys.Down)
                {
                    if (this.DirectionBottomHelper(false, true))
                    {
                        return true;
                    }
                    else
                    {
                        return true;
                    }
                }
                else if (innerKeyData == Keys.Up)
                {
                    if (this.DirectionBottomHelper(true, true))
                    {
                        return true;
                    }
                    else
                    {
                        return false;
                    }
                }           
            }

            return false;
        }

        /// <summary>
        /// セル移動のDirectionRightモードのみ反応する
        /// </summary>
        /// <param name="keyCode">キーコード</param>
        /// <returns>移動したかどうか</returns>
        private bool DirectionMoveHelperOnSide(Keys keyCode)
        {
            // 左右キー移動
            if (keyCode == Keys.Right)
            {
                // Arrow moves release the base cell lock and ignore half-end mode during the
                // search, then restore the setting.
                this.m_LockMoveBottomBaseCellIndex = false;
                bool backMode = this.MoveFocusHalfEndMode;
                this.MoveFocusHalfEndMode = false;
                bool result = this.DirectionRightHelper(false, true);
                this.MoveFocusHalfEndMode = backMode;
                if (result)
                {
                    return true;
                }
            }

            if (keyCode == Keys.Left)
            {
                this.m_LockMoveBottomBaseCellIndex = false;
                bool backMode = this.MoveFocusHalfEndMode;
                this.MoveFocusHalfEndMode = false;
                bool result = this.DirectionRightHelper(true, true);
                this.MoveFocusHalfEndMode = backMode;
                if (result)
                {
                    return true;
                }
            }

            return false;
        }
        
        /// <summary>
        /// Enter に応じて反応してカーソルを動かす
        /// </summary>
        /// <param name="keyCode">Enterのような反応してほしいキーコード</param>
        /// <returns>移動したか</returns>
        private bool DirectionMoveHelperOnEnter(Keys keyCode, Keys keyModifiers)
        {
            // In the Bottom direction, Enter or Tab moves down, or up with Shift. In the Right
            // direction it moves forward, or backward with Shift.
            if (this.InputDirection == InputDirection.Bottom)
            {
                if (keyCode == Keys.Enter || keyCode == Keys.Tab)
                {
                    // シフトキー移動
                    if ((keyModifiers & Keys.Shift) == 0)
                    {
                        if (this.DirectionBottomHelper(false, true))
                        {
                            return true;
                        }                        
                    }
                }
                if (keyCode == Keys.Enter || keyCode == Keys.Tab)
                {
                    if ((keyModifiers & Keys.Shift) != 0)
                    {
                        if (this.DirectionBottomHelper(true, true))
                        {
                            return true;
                        }                        
                    }
                }
            }
            if (this.InputDirection == InputDirection.Right)
            {
                if (keyCode == Keys.Enter || keyCode == Keys.Tab)
                {
                    // シフトキー移動
                    if ((keyModifiers & Keys.Shift) == 0)
                    {
                        if (this.DirectionRightHelper(false, true))
                        {
                            return true;
                        }
                    }
                }
                if (keyCode == Keys.Enter || keyCode == Keys.Tab)
                {
                    // シフトキー移動
                    if ((keyModifiers & Keys.Shift) != 0)
                    {
                        if (this.DirectionRightHelper(true, true))
                        {
                            return true;
                        }
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// 指定行に応じてカーソル移動用の設定を変更する
        /// </summary>
        /// <param name="rowIndex">基準になる行インデックス</param>
        /// <param name="cellName">基準になるセル名</param>
        private void AdjustMoveCellIndex(int rowIndex, string cellName)
        {
            // 入力方向にColumnsが無い時には無視する
            if (this.InputColumnIndex < 0 || this.InputColumnIndex >= this.BodyColumns.Count)
            {
                // Without a valid input column, nothing is recorded.
                return;
            }

            // The row's template column is used, falling back to the base row, because cell
            // positions differ between templates.
            AccTreeData data = GetOpenTreeData(rowIndex);
            AccCustomRow row = null;
            if (data != null && !string.IsNullOrEmpty(data.CustomRowName))
            {
                row = this.CustomRows[data.CustomRowName];
            }
            if (row == null)
            {
                row = this.m_BaseRow;
            }

            // 列が一行に出して可能なのでもとのカラムはここで探す
            AccCustomColumn customColumn = row.CustomColumns[this.BodyColumns[this.InputColumnIndex].Name];
            if (customColumn == null)
            {
                customColumn = this.m_BaseRow.CustomColumns[this.BodyColumns[this.InputColumnIndex].Name];
            }
            // Stores the named cell's index within that column and the column index, then locks
            // both so GotCellFocus keeps them until the column changes.
            this.m_MoveBottomBaseCellIndex = customColumn.Cells.IndexOf(customColumn.Cells[cellName]);
            this.m_MoveBottomBaseColumnIndex = this.InputColumnIndex;
            this.m_LockMoveBottomBaseCellIndex = true;
            // Subscribers are told each time the base cell is recorded.
            if (this.BottomMoveTargetBaseChanged != null)
            {
                this.BottomMoveTargetBaseChanged(this, new EventArgs());
            }
        }

        /// <summary>
        /// 個数情報をAccTreeTableに対して更新させます。
        /// </summary>
        private void AdjustDataCount()
        {
            // A recount with the root as the changed parent, so OnDataCountChanged resizes the
            // grid without moving the frame to a changed item.
            CountChangedEventArgs arg = new CountChangedEventArgs();
            arg.CountChangedParent = this.m_RootData;
            this.OnDataCountChanged(arg);
        }

        /// <summary>
        /// 指定行に応じてカスタム行を再設定
        /// </summary>
        /// <param name="index">基準になる行インデックス</param>
        private void AdjustCustomRow(int index)
        {
            // After UpdateTable, the body columns hold the cells of every template. This method
            // turns on editing only for the cells in the given row's template.
            AccTreeData data = this.m_RootData.GetOpenedData(index, this.FlowDirectionType);

            AccCustomRow row = null;
            if (data != null && !string.IsNullOrEmpty(data.CustomRowName))
            {
                row = this.CustomRows[data.CustomRowName];
            }
            if (row == null)
            {
                row = this.m_BaseRow;
            }

            foreach (TormetoColumn column in this.BodyColumns)
            {
                AccCustomColumn customColumn = row.CustomColumns[column.Name];
                if (customColumn == null)
                {
                    customColumn = this.m_BaseRow.CustomColumns[column.Name];
                }
                foreach (TormetoCell cell in column.Cells)
                {
                    // Cells of the row's template keep their default EditMode. All other cells,
                    // and every cell when the template forbids editing, become non-editable;
                    // columns the template does not define use the base row's cells.
                    if (customColumn.Cells.Contains(cell) && row.AllNotEdit == false)
                    {
                        cell.EditMode = this.m_DefaultCellEditModeList[cell.Name].EditMode;
                    }
                    else
                    {
                        cell.EditMode = false;
                    }

                }
            }
            // editmodeをfalseに設定して入力できるけどスタイル上はできないようにしていたセルを読み取り、入力させれるように設定値を逆にする
            row.ModeChangeCellNames.ForEach(delegate(string name)
            {
                // Names listed in ModeChangeCellNames get their default EditMode flipped.
                TormetoCell cell = this.BodyColumns.GetCell(name);
                if (cell != null)
                {
                    cell.EditMode = !this.m_DefaultCellEditModeList[name].EditMode;
                }
            });
        }

        protected override void SetCellValueCore(int inputRow, string cellName, object cellValue)
        {
            // The item's stored value is updated before the base stores it, so painting, which
            // reads item data, shows the new value.
            this.SetTreeCellValue(inputRow, cellName, cellValue);
            base.SetCellValueCore(inputRow, cellName, cellValue);
        }

        /// <summary>
        /// ツリーテーブルは入力セル中でなくてもデータを書き換えるのでオープン中行の値を操作する関数も作っておく必要がある
        /// 処理はほぼ同じで元の関数だと入力セルじゃないと値を設定できないが
        /// ツリー展開状態だとオープンされている行にデータが表示されているだけである場合がある為・・・
        /// </summary>
        /// <param name="inputRow">操作対象行</param>
        /// <param name="cellName">セル名</param>
        /// <param name="cellValue">セルに入る予定の値</param>
        private void SetTreeCellValue(int inputRow, string cellName, object cellValue)
        {
            // Writes straight to the item behind an opened row, whether or not that row is being
            // edited.
            AccTreeData data = this.m_RootData.GetOpenedData(inputRow, this.FlowDirectionType);
            if (data != null)
            {
                // An existing cell entry gets the new value. An absent entry is added only for a
                // non-null value; a null value for an absent entry changes nothing.
                if (data.CellDatas[cellName] != null && data.CellDatas[cellName] != cellValue)
                {
                    // 引数違うなら再設定 
                    data.CellDatas[cellName].Value = cellValue;
                }
                else if (data.CellDatas[cellName] == null && cellValue != null)
                {
                    // 引数はあるのに左がnullならセル値追加
                    AccCellData cellData = new AccCellData();
                    cellData.CellName = cellName;
                    cellData.Value = cellValue;
                    data.CellDatas.Add(cellData);
                }
            }
        }

        /// <summary>
        /// 一行中に一列しか売軌道のは入っていないなどの処理に対応するようにした行や列のセルのインデックスを設定できるようにする
        /// </summary>
        /// <param name="cellName">セルの名前</param>
        public void SetBottomMoveTargetBaseCell(string cellName)
        {
            // Only acts in the Bottom direction. The name is looked up in the base row's version
            // of the current base column.
            if (this.InputDirection != InputDirection.Bottom 
                || this.m_MoveBottomBaseColumnIndex < 0)
            {
                return;
            }

            AccCustomColumn customColumn = this.m_BaseRow.CustomColumns[this.BodyColumns[this.m_MoveBottomBaseColumnIndex].Name];
            TormetoCell cell = customColumn.Cells[cellName];
            // Unknown names leave the base cell as it was.
            if (cell == null)
            {
                return;
            }
            this.m_MoveBottomBaseCellIndex = customColumn.Cells.IndexOf(cell);
            // Locked, so the next GotCellFocus in the same column does not overwrite it.
            this.m_LockMoveBottomBaseCellIndex = true;
        }

        /// <summary>
        /// 非表示の要素を表示するようにする。
        /// </summary>
        public void OpenSelectedTreeItem()
        {
            AccTreeData data = null;
            // The target is the selected row when exactly one row is selected, otherwise the input
            // frame row in frame mode. A multi-row selection changes nothing.
            if (this.SelectedArea.Y > -1)
            {
                if (this.SelectedArea.Height == 1)
                {
                    data = this.GetOpenTreeData(this.SelectedArea.Y);
                }
            }
            else if (this.InputFrameMode)
            {
                if (this.InputFrame.Y > -1)
                {
                    data = this.GetOpenTreeData(this.InputFrame.Y);
                }
            }

            if (data != null && !data.IsOpen)
            {
                // A row being edited must pass validation first; if it fails, the item stays
                // closed.
                if (this.IsInputEnabled)
                {
                    if (!this.ValidateInputRow())
                    {
                        return;
                    }
                }
                data.IsOpen = true;
            }
        }

        /// <summary>
        /// 表示の要素を非表示になるようにする。
        /// </summary>
        public void CloseSelectedTreeItem()
        {
            AccTreeData data = null;
            if (this.SelectedArea.Y > -1)
            {
                if (this.SelectedArea.Height == 1)
                {
                    data = this.GetOpenTreeData(this.SelectedArea.Y);
                }
            }
            else if (this.InputFrameMode)
            {
                if (this.InputFrame.Y > -1)
                {
                    data = this.GetOpenTreeData(this.InputFrame.Y);
                }
            }

            // Same target rules as opening. Only an open item is closed, after the row being
            // edited passes validation.
            if (data != null && data.IsOpen)
            {
                if (this.IsInputEnabled)
                {
                    if (!this.ValidateInputRow())
                    {
                        return;
                    }
                }
                data.IsOpen = false;
            }
        }

        /// <summary>
        /// TreeData数の変更を抑制するようにします。
        /// </summary>
        public void SuspendTreeDataCountChange()
        {
            // While set, OnDataCountChanged and OnSpreadStateChanged return at once. Each call
            // should be paired with ResumeTreeDataCountChange.
            this.m_DisCountChangeEvent = true;
        }

        /// <summary>
        /// TreeData数の変更を再開するようにします。
        /// </summary>
        public void ResumeTreeDataCountChange()
        {
            this.m_DisCountChangeEvent = false;
            // Sets the grid's row count straight from the tree's visible item count, without the
            // selection handling of OnDataCountChanged.
            base.DataRowCount = this.m_RootData.ViewDataCount;
        }

        /// <summary>
        /// 開いた行と行インデックスからデータを取得します。
        /// </summary>
        /// <param name="rowIndex">行・インデックス</param>
        /// <returns>行に設定されている値の配列。</returns>
        public AccTreeData GetOpenTreeData(int rowIndex) 
        {
            // Null when the index has no opened item.
            return this.m_RootData.GetOpenedData(rowIndex, this.FlowDirectionType);
        }

        /// <summary>
        /// 開いた行の中から指定したデータの行インデックスを取得します。
        /// </summary>
        /// <param name="targetData">対象のデータ</param>
        /// <returns>行インデックス。見つからない場合は -1。</returns>
        public int GetOpenTreeDataIndex(AccTreeData targetData)
        {
            // -1 when the item is not on an opened row.
            return this.m_RootData.GetOpenedDataIndex(targetData, FlowDirectionType);
        }

        /// <summary>
        /// セルの情報を除外するようにします
        /// </summary>
        public void UpdateTable()
        {

            // ベースのルールを削除する
            this.m_BaseRow.CustomColumns.Clear();

            // Must run after CustomRows or the body columns' cells change. It rebuilds the base
            // row, puts every template's cells into the body columns, records the default edit
            // modes, and recomputes this flag at the end.
            this.IsExistInputCell = false;

            // カスタム行のセルを列から取り除く
            foreach (AccCustomRow customRow in this.CustomRows)
            {
                // Cells that belong to templates are taken out of the body columns, leaving only
                // the base cells.
                foreach (AccCustomColumn customColumn in customRow.CustomColumns)
                {
                    // CellMargeしているものを外部入力するとエラーになるので危険性を除去
                    TormetoColumn column = this.BodyColumns[customColumn.Name];
                    foreach (TormetoCell customCell in customColumn.Cells)
                    {
                        column.Cells.Remove(customCell);
                    }
                }
            }
            // ベース行を作成して、中を機能的に運用できるようにする
            // どのTableの名前でも大丈夫な様にBodyColumnsに必ずあるカラムと等しいカラムを任意の行に入れる
            foreach (TormetoColumn column in this.BodyColumns)
            {
                // The base row gets one custom column per body column, holding the cells that
                // remain. This is why GetTargetColumn's fallback always finds a column.
                AccCustomColumn customColumn = new AccCustomColumn(column.Name);

                // 参照型なので同じのが出来るので参照を加える
                foreach (TormetoCell cell in column.Cells)
                {
                    customColumn.Cells.Add(cell);
                }
                this.m_BaseRow.CustomColumns.Add(customColumn);
            }

            // 設定前にデフォルトのリストを設定を元に戻す
            foreach (AccTreeTable.CellEditMode defaultMode in this.m_DefaultCellEditModeList)
            {
                // The EditMode values saved by the previous run are restored, since the steps
                // below change them for a while.
                TormetoCell cell = this.BodyColumns.GetCell(defaultMode.CellName);
                if (cell != null)
                {
                    cell.EditMode = defaultMode.EditMode;
                }
            }

            foreach (TormetoColumn column in this.BodyColumns)
            {
                // Columns are emptied and refilled with the base cells first, then each template's
                // cells. Each column then holds the union, and AdjustCustomRow later decides which
                // cells are editable.
                column.Cells.Clear();
            }

            // ベース行に指定セルをセットする
            foreach (AccCustomColumn customColumn in this.m_BaseRow.CustomColumns)
            {
                TormetoColumn tormetoColumn = this.BodyColumns[customColumn.Name];
                // DesignModeで直接編集タイプにしている場合は駄目なので行単位で操作。
                foreach (TormetoCell cell in customColumn.Cells)
                {
                    tormetoColumn.Cells.Add(cell);
                }
            }
            // カスタム行に対して指定セルをセットする
            foreach (AccCustomRow customRow in this.CustomRows)
            {
                foreach (AccCustomColumn customColumn in customRow.CustomColumns)
                {
                    TormetoColumn tormetoColumn = this.BodyColumns[customColumn.Name];
                    // DesignModeで直接編集タイプにしている場合は駄目なので行単位で操作。
                    foreach (TormetoCell cell in customColumn.Cells)
                    {
                        tormetoColumn.Cells.Add(cell);
                    }
                }
            }

            // セルを編集状態でスタイル上はEditMode=trueにしなくても編集状態になるようにするのでここで退避させておく
            this.m_DefaultCellEditModeList.Clear();
            foreach (TormetoColumn column in this.BodyColumns)
            {
                foreach (TormetoCell cell in column.Cells)
                {
                    // Each cell's current EditMode and TabStop become its defaults, read by
                    // CheckCanFocus and AdjustCustomRow. Lookups by name return the first entry
                    // with that name.
                    this.m_DefaultCellEditModeList.Add(new CellEditMode(cell.Name, cell.EditMode, cell.TabStop));

                    // 入力系のセルは入力可能に。
                    switch (cell.Type)
                    {
                        // Input-capable types are made editable for the base UpdateTable call and
                        // set back to their defaults right after it.
                        case CellType.Text:
                        case CellType.Number:
                        case CellType.Currency:
                        case CellType.MultiRadioButton:
                        case CellType.Expansion:
                        case CellType.Quantity:
                        case CellType.CodeList:
                        case CellType.Check:
                        case CellType.WrapText:
                        case CellType.AutoNumber:
                            cell.EditMode = true;
                            break;
                    }
                }
            }

            // 移動の基準セルを初期化する
            this.m_LockMoveBottomBaseCellIndex = false;

            // The remembered base cell goes back to the first cell of the first column.
            this.m_MoveBottomBaseCellIndex = 0;
            this.m_MoveBottomBaseColumnIndex = 0;

            // 親クラスのセルの親をキチンと設定するロジックを呼び出す
            // TableColumn幅変更
            base.UpdateTable();

            // 退避したリストを元に編集状態を戻し、入力できるセルがあるかを確認する。
            foreach (CellEditMode mode in this.m_DefaultCellEditModeList)
            {
                // Restores the defaults and sets IsExistInputCell as soon as any cell is editable
                // with TabStop by default.
                TormetoCell cell = this.BodyColumns.GetCell(mode.CellName);
                cell.EditMode = mode.EditMode;

                if (!this.IsExistInputCell)
                {
                    if (mode.EditMode && mode.TabStop)
                    {
                        this.IsExistInputCell = true;
                    }
                }
            }
        }

        /// <summary>
        /// Tableにその行が存在しない時はそのままにしていいはず。
        /// </summary>
        /// <param name="data">削除するData</param>
        public void RemoveData(AccTreeData data)
        {
            // An item with a parent is removed from that parent's children with count events
            // suspended; the resume then sets the grid row count directly.
            if (data.ParentData != null)
            {
                this.SuspendTreeDataCountChange();
                data.ParentData.TreeItems.Remove(data);
                this.ResumeTreeDataCountChange();
            }
        }

        /// <summary>
        /// 指定した行のデータを削除します。
        /// </summary>
        /// <param name="rowIndex">削除する行インデックス</param>
        public override void RemoveRow(int rowIndex)
        {
            // Maps the view row to its item and removes that item.
            this.RemoveData(this.m_RootData.GetOpenedData(rowIndex, this.FlowDirectionType));
        }

        /// <summary>
        /// 全展開するようにします。
        /// </summary>
        public void AllOpen()
        {
            // The row being edited is validated first; a failure cancels the whole operation.
            if (this.IsInputEnabled)
            {
                if (!this.ValidateInputRow())
                {
                    return;
                }
            }

            // Count events are suppressed while every item opens. The bulk flag makes
            // OnSpreadStateChanging report each item as AllOpen and refuse the rest once one is
            // refused.
            this.m_DisCountChangeEvent = true;
            m_AllSpreadChangingFlag = true;

            this.m_RootData.AllOpen();

            this.m_DisCountChangeEvent = false;
            // One recount after all items have changed; then the flags reset and a single AllOpen
            // change is raised.
            this.AdjustDataCount();
            m_AllSpreadChangingFlag = false;
            m_IsCancelAllSpreadChange = false;

            this.OnSpreadStateChanged(new ChangeSpreadStateArgs() { ChangeType = ChangeSpreadStateType.AllOpen });
        }

        /// <summary>
        /// 全折り畳むようにします。
        /// </summary>
        public void AllClose()
        {
            if (this.IsInputEnabled)
            {
                if (!this.ValidateInputRow())
                {
                    return;
                }
            }

            // Same sequence as AllOpen, closing instead.
            this.m_DisCountChangeEvent = true;
            m_AllSpreadChangingFlag = true;

            this.m_RootData.AllClose();

            this.m_DisCountChangeEvent = false;
            this.AdjustDataCount();
            m_AllSpreadChangingFlag = false;
            m_IsCancelAllSpreadChange = false;

            this.OnSpreadStateChanged(new ChangeSpreadStateArgs() { ChangeType = ChangeSpreadStateType.AllClose });
        }

        /// <summary>
        /// 全展開変更の処理が行われているかを表すフラグです。
        /// </summary>
        private bool m_AllSpreadChangingFlag = false;

        /// <summary>
        /// 全展開変更を取りやめているかどうかを表すフラグです。
        /// </summary>
        private bool m_IsCancelAllSpreadChange = false;

        /// <summary>
        /// 展開状態変更時に発生します。
        /// </summary>
        /// <param name="e">イベント引数</param>
        private void OnSpreadStateChanged(ChangeSpreadStateArgs e)
        {
            // Per-item change events are dropped during bulk and suspended updates; the bulk
            // methods raise one event instead.
            if (this.m_DisCountChangeEvent)
            {
                return;
            }

            if (this.SpreadStateChanged != null)
            {
                this.SpreadStateChanged(this, e);
            }
        }

        /// <summary>
        /// 展開状態変更時に発生します。
        /// </summary>
        /// <param name="e">イベント引数</param>
        private void OnSpreadStateChanging(CancelChangeSpreadStateArgs e)
        {
            // A row being edited must pass validation before any item opens or closes; if it
            // fails, the change is cancelled.
            if (this.IsInputEnabled)
            {
                if (!this.ValidateInputRow())
                {
                    e.Cancel = true;
                    return;
                }
            }

            // Without subscribers, the change goes ahead.
            if (this.SpreadStateChanging == null)
            {
                return;
            }

            // 全展開・全折り畳みをした際に一つでも取りやめを行ったら全部取りやめているようにする
            if (m_AllSpreadChangingFlag && m_IsCancelAllSpreadChange)
            {
                // During a bulk change, once one item has been refused, every later item is
                // refused too.
                e.Cancel = true;
                return;
            }

            if (m_AllSpreadChangingFlag)
            {
                // Per-item changes during a bulk run are reported as AllOpen or AllClose.
                e.ChangeType = (e.ChangeType == ChangeSpreadStateType.Open)
                    ? ChangeSpreadStateType.AllOpen
                    : ChangeSpreadStateType.AllClose;
            }
        
            this.SpreadStateChanging(this, e);
            // An allowed change ends editing, because the rows below the item shift.
            if (!e.Cancel && this.IsInputEnabled)
            {
                this.ClearInputState();
                this.UpdateControls();
            }

            // Records the refusal for the rest of the bulk run.
            if (m_AllSpreadChangingFlag && e.Cancel)
            {
                m_IsCancelAllSpreadChange = true;
            }
        }

        /// <summary>
        /// セルにフォーカスを設定します。
        /// </summary>
        /// <param name="rowIndex">TormetoTableViewのインデックスです。</param>
        /// <param name="cellName">TormetoTableCellの名前です。</param>
        public void SetCellFocus(int rowIndex, string cellName)
        {
            // Public focus change that does not validate the current cell.
            this.SetCellFocus(rowIndex, cellName, false);
        }

        /// <summary>
        /// セルにフォーカスを設定します。
        /// </summary>
        /// <param name="rowIndex">TormetoTableViewのインデックスです。</param>
        /// <param name="cellName">TormetoTableCellの名前です。</param>
        /// <param name="validate">データを編集している時にこのフォーカス移動が適切な移動かどうかをチェックするか</param>
        private void SetCellFocus(int rowIndex, string cellName, bool validate)
        {
            if (this.IsInputEnabled)
            {
                // 既に入力状態かつ、入力移動しようとしているのが同じなら false を返す
                // Treetableは Mouse-ValidateinputRow-SetCellFocus-下位層SetCellFocusという八階
                // 処理が呼ばれるのでこの再入処理を抑制しないとキーキャンセルが二重発動する
                if (this.InputRow == rowIndex
                    && this.InputName == cellName)
                {
                    // A repeated call for the cell already being edited does nothing, so nested
                    // calls do not raise validation and key cancels twice.
                    return;
                }
            }
            // The row count before validation, since handlers may add or remove rows.
            int loopCount = this.DataRowCount;
            int targetRowIndex = rowIndex;

            // With validation, the current value is committed with the ConveyedFocus cause, and
            // whether the move leaves the row is noted for the event arguments.
            if (validate && this.IsInputEnabled)
            {
                this.ValidateCellCauseEdit = true;
                if (this.InputRow == rowIndex)
                {
                    this.m_LeavingInputRow = false;
                }
                else
                {
                    this.m_LeavingInputRow = true;
                }
                // The input position is captured, so a handler that moves the input during
                // validation stops this move.
                string beforeName = this.InputName;
                int beforeRowIndex = this.InputRow;
                this.AdjustCustomRow(this.InputRow);
                bool result = this.UpdateCellValue(this.InputRow, this.InputName, validate,
                    Keys.None, ValidatingCause.ConveyedFocus, this.m_LeavingInputRow);
                // イベントでカーソル位置等いじられてて、戻さなかったらおかしくなるのでここでも処理追加した。
                if (!result || beforeName != this.InputName || beforeRowIndex != this.InputRow)
                {
                    this.ValidateCellCauseEdit = false;
                    return;
                }
                // After a successful commit, LostCellFocus is raised, and LeaveInputRow too when
                // the row changes. A cancel from LeaveInputRow stops here.
                if (this.LostCellFocus != null)
                {
                    CellEventArgs args = new CellEventArgs(new Point(this.InputColumnIndex, this.InputRow), this.InputName);
                    this.LostCellFocus(this, args);
                }
                if (this.m_LeavingInputRow)
                {
                    if (this.LeaveInputRow != null)
                    {
                        TableRowState state = TableRowState.Unadded;
                        InputRowEventArgs eventArgs = new InputRowEventArgs(
                            this.InputRow, state, Keys.None);
                        this.LeaveInputRow(this, eventArgs);
                        if (eventArgs.Cancel)
                        {
                            this.ValidateCellCauseEdit = false;
                            return;
                        }
                    }
                }
            }

            // 空文字列を指定すると選択状態を解除します。
            if (string.IsNullOrEmpty(cellName))
            {
                // An empty name ends editing and leaves only a row focus.
                this.ClearInputState();
                this.UpdateControls();
            }

            // 行データを更新する前の行の位置からずれないように修正する。
            if (this.m_CacheCancelMove)
            {
                // After a ValidatingCell cancel that still moves, the target shifts by the rows
                // that disappeared. For example, 10 rows becoming 8 moves a target of 6 to 4.
                targetRowIndex -= (loopCount - this.DataRowCount);
                this.AdjustCustomRow(targetRowIndex);
            }
            else if (this.DataRowCount > loopCount)
            {
                this.AdjustCustomRow(targetRowIndex);
            }
            else
            {
                this.AdjustCustomRow(targetRowIndex);
            }

            // ダウン系統はEditModeがTureになっていないと展開されても何もしない動作にする。
            string tempCellName = cellName;
            // An unknown or non-editable cell ends editing and focuses the row with no cell.
            if (string.IsNullOrEmpty(cellName) == false)
            {
                TormetoCell cell = this.BodyColumns.GetCell(cellName);
                if (cell == null || cell.EditMode == false)
                {
                    tempCellName = null;

                    this.ClearInputState();
                    this.UpdateControls();
                }
            }

            // 入力セル移動先より上の列の行とセルを調整してからフォーカスを合わせる。
            base.SetCellFocus(targetRowIndex, tempCellName);

            // The validation state is cleared, and the requested cell becomes the new base cell.
            this.ValidateCellCauseEdit = false;

            this.AdjustMoveCellIndex(rowIndex, cellName);
        }

        /// <summary>
        /// 指定したインデックスにデータを挿入します。
        /// </summary>
        /// <param name="targetDatas">挿入対象の階層状態のデータのコレクション</param>
        /// <param name="insertIndex">挿入位置</param>
        /// <param name="insertData">挿入するデータ</param>
        public void InsertTreeData(AccTreeDataCollection targetDatas, int insertIndex, AccTreeData insertData)
        {
            // Walks up the parents of the collection's owner. Reaching null instead of this
            // table's root means the collection belongs elsewhere, and an exception is thrown.
            AccTreeData topData = targetDatas.ParentData;
            for (; topData != this.m_RootData && topData != null; topData = topData.ParentData) ;
            if (topData == null)
            {
                throw new TormetoArgumentException("指定されたtargetDatasはこのTreeTableには存在しません。");
            }
            // The owner is opened so the new item is visible, and the count is applied once on
            // resume.
            SuspendTreeDataCountChange();

            targetDatas.ParentData.IsOpen = true;
            targetDatas.Insert(insertIndex, insertData);

            ResumeTreeDataCountChange();
        }

        /// <summary>
        /// 指定した行に指定した階層でデータを挿入できるようにします。
        /// </summary>
        /// <param name="rowIndex">実際に挿入される可能性がある位置</param>
        /// <param name="insertData">挿入する予定のデータ</param>
        /// <param name="insertLevel">挿入する予定のデータの階層レベル</param>
        public void InsertTreeData(int rowIndex, AccTreeData insertData, int insertLevel)
        {
            // Negative levels are rejected; level 0 means a top-level item.
            if (insertLevel < 0)
            {
                throw new ArgumentOutOfRangeException("insertLevel", "指定できない階層レベルが指定されました。");
            }

            // 挿入可能な親データの一覧を取得します。
            AccTreeData[] positionCandidates = this.GetCanInsertParents(rowIndex);

            // 挿入する親データを決めます。
            AccTreeData parentData = null;
            // The parent is the candidate one level above; for level 0 that is the root, at level
            // -1.
            foreach (AccTreeData treeData in positionCandidates)
            {
                if (treeData.Level == insertLevel - 1)
                {
                    parentData = treeData;
                    break;
                }
            }

            if (parentData == null)
            {
                throw new ArgumentOutOfRangeException("insertLevel", "指定できない階層レベルが指定されました。");
            }

            int insertIndex = 0;
            AccTreeData fromData;

            // Within the rows, the row's item, or its ancestor at the target level, gives the
            // position, and the new item goes before it. Past the last row, the item is appended.
            if (rowIndex < this.DataRowCount)
            {
                // 指定されたデータが親
                fromData = this.m_RootData.GetOpenedData(rowIndex, this.FlowDirectionType);
                if (fromData.Level >= insertLevel)
                {
                    while (fromData.Level != insertLevel)
                    {
                        fromData = fromData.ParentData;
                    }

                    // 挿入する親データの子供の中の指定した行データのインデックスを取得します。
                    insertIndex = parentData.TreeItems.IndexOf(fromData);
                }
                else
                {
                    // When the row's item is above the target level, the index is that item's
                    // child count.
                    insertIndex = fromData.TreeItems.Count;
                }
            }
            else
            {
                // 指定されたデータが子供
                insertIndex = parentData.TreeItems.Count;
            }

            // 挿入する親データを開くようにして、挿入します。
            this.SuspendTreeDataCountChange();
            // The parent is opened and the count applied once on resume.
            parentData.IsOpen = true;
            parentData.TreeItems.Insert(insertIndex, insertData);
            this.ResumeTreeDataCountChange();
        }

        /// <summary>
        /// 挿入のロールバック処理です。処理は行いません。
        /// </summary>
        public override void RollbackInsertRow()
        {
        }

        /// <summary>
        /// 挿入のコミット処理です。処理は行いません。
        /// </summary>
        public override void CommitInsertRow()
        {
        }

        /// <summary>
        /// 指定した列インデックスに挿入できる可能性がある可能性のある親のデータのリストを取得します。
        /// </summary>
        /// <param name="rowIndex">実際に挿入される可能性がある位置</param>
        /// <returns>挿入できる可能性がある親のデータのリスト</returns>
        public AccTreeData[] GetCanInsertParents(int rowIndex)
        {
            // Lists the items that could parent a row inserted at rowIndex; GetCanInsertLevels
            // turns them into levels. The order depends on the case below.
            AccTreeData currentData;

            // 追加の場合
            if (rowIndex == this.DataRowCount)
            {
                // 行データがない場合は、RootDataを返して処理を保留します。
                if (this.DataRowCount == 0)
                {
                    // An empty table can only take top-level items.
                    return new AccTreeData[] { this.m_RootData };
                }
                else
                {
                    // Appending in Upper flow: candidates run from the root down the chain of last
                    // children, one level deeper when the last row is open or has no children. A
                    // last row at level 1 with no children gives the root, the last top-level item
                    // and its last child.
                    if (this.FlowDirectionType == TORMETO.Acc.UIParts.TreeTable.FlowDirectionType.Upper)
                    {
                        // 選択行のあるデータでInsertできるのは現在のデータと現在のデータの親の親
                        currentData = this.m_RootData.GetOpenedData(this.DataRowCount - 1, this.FlowDirectionType);
                        int length = 0;
                        if (!currentData.IsOpen && currentData.TreeItems.Count > 0)
                        {
                            length = currentData.Level + 1;
                        }
                        else
                        {
                            length = currentData.Level + 2;
                        }

                        AccTreeData[] arrays = new AccTreeData[length];
                        // currentDataを使い回しせず、単方向にする
                        AccTreeData pauseData = this.m_RootData;
                        for (int i = 0; i < length; i++)
                        {
                            arrays[i] = pauseData;
                            if (pauseData.TreeItems.Count > 0)
                            {
                                pauseData = pauseData.TreeItems[pauseData.TreeItems.Count - 1];
                            }
                        }
                        return arrays;
                    }
                    else
                    {
                        // Appending in Downer flow allows only top-level items.
                        return new AccTreeData[] { this.m_RootData };
                    }
                }
            }

            //挿入の場合
            currentData = this.m_RootData.GetOpenedData(rowIndex, this.FlowDirectionType);

            // 挿入の場合
            if (this.FlowDirectionType == TORMETO.Acc.UIParts.TreeTable.FlowDirectionType.Upper)
            {
                // Row 0 in Upper flow takes only top-level items.
                if (rowIndex == 0)
                {
                    return new AccTreeData[] { this.m_RootData };
                }

                // 選択行までと選択行から先のデータで取り扱いを分ける
                AccTreeData beforeData = this.m_RootData.GetOpenedData(rowIndex - 1, this.FlowDirectionType);
                // When the row above is deeper, candidates run from it up through its ancestors.
                // For a level-2 row with no children above a level-0 row, that is four items, down
                // to the root.
                if (beforeData.Level > currentData.Level)
                {
                    // 上の行が格下ならその行から選択行の親の親まで

                    // 現在データが親でない場合は現在データの親から挿入可能なのでレベルが下がっても無視する。
                    int itemsCount;
                    if (beforeData.TreeItems.Count > 0)
                    {
                        itemsCount = beforeData.Level - currentData.Level + 1;
                    }
                    else
                    {
                        itemsCount = beforeData.Level - currentData.Level + 2;
                    }
                    AccTreeData[] returnArray = new AccTreeData[itemsCount];
                    AccTreeData searchData = beforeData;
                    for (int i = 0; i < itemsCount; i++)
                    {
                        returnArray[i] = searchData;
                        searchData = searchData.ParentData;
                    }

                    return returnArray;
                }
                else if (beforeData.Level == currentData.Level)
                {
                    // 上の行が同階層なら現在データの親と上の行

                    if (beforeData.TreeItems.Count == 0 || beforeData.IsOpen)
                    {
                        // When the row above is at the same level, the candidates are the current
                        // item's parent plus that row when it has no children or is open.
                        return new AccTreeData[] { currentData.ParentData, beforeData };
                    }
                }
                // 上の行が格下(選択行が最下段の行データかつ、最下段の行データの中に子供がいない)なら入力できなので選択行の親
                return new AccTreeData[] { currentData.ParentData };
            }
            else
            {
                // In Downer flow, an open item with children is its own only candidate.
                if (currentData.IsOpen && currentData.TreeItems.Count > 0)
                {
                    return new AccTreeData[] { currentData };
                }
                else if (!currentData.IsOpen && currentData.TreeItems.Count > 0)
                {
                    // Otherwise the walk climbs while the item is its parent's first child,
                    // stopping at the root or at the parent of an item that is not a first child.
                    // Candidates run from the item's parent up to that level.
                    AccTreeData minLevelData = currentData;
                    bool found = false;
                    while (!found)
                    {
                        if (minLevelData.ParentData == this.m_RootData)
                        {
                            minLevelData = this.m_RootData;
                            found = true;
                        }
                        else if (minLevelData.ParentData.TreeItems[0] == minLevelData)
                        {
                            minLevelData = minLevelData.ParentData;
                        }
                        else
                        {
                            minLevelData = minLevelData.ParentData;
                            found = true;
                        }
                    }
                    int minLevel = minLevelData.Level + 1;

                    int maxLevel = currentData.ParentData.Level + 1;

                    AccTreeData[] returnArray = new AccTreeData[maxLevel - minLevel + 1];
                    minLevelData = currentData.ParentData;
                    for (int i = 0; i < maxLevel - minLevel + 1; i++)
                    {
                        returnArray[i] = minLevelData;
                        minLevelData = minLevelData.ParentData;
                    }

                    return returnArray;
                }
                else
                {
                    // For an item with no children, candidates start at the item itself. A level-2
                    // first child under a level-1 item that is not first gives the item, its
                    // parent and the level-0 item.
                    AccTreeData minLevelData = currentData;
                    bool found = false;
                    while (!found)
                    {
                        if (minLevelData.ParentData == this.m_RootData)
                        {
                            minLevelData = this.m_RootData;
                            found = true;
                        }
                        else if (minLevelData.ParentData.TreeItems[0] == minLevelData)
                        {
                            minLevelData = minLevelData.ParentData;
                        }
                        else
                        {
                            minLevelData = minLevelData.ParentData;
                            found = true;
                        }
                    }
                    int minLevel = minLevelData.Level + 1;

                    int maxLevel = currentData.Level + 1;

                    AccTreeData[] returnArray = new AccTreeData[maxLevel - minLevel + 1];
                    minLevelData = currentData;
                    for (int i = 0; i < maxLevel - minLevel + 1; i++)
                    {
                        returnArray[i] = minLevelData;
                        minLevelData = minLevelData.ParentData;
                    }

                    return returnArray;
                }
            }
        }

        /// <summary>
        /// 指定した列インデックスに挿入できる可能性のある可能性のある親の階層のリストを取得します。
        /// </summary>
        /// <param name="rowIndex">実際に挿入される可能性がある位置</param>
        /// <returns>挿入できる可能性のある親の階層のリスト</returns>
        public int[] GetCanInsertLevels(int rowIndex)
        {
            // Each candidate parent's level plus one is a level a new row may take.
            AccTreeData[] array = this.GetCanInsertParents(rowIndex);
            int[] returnValue = new int[array.Length];
            for (int i = 0; i < array.Length; i++)
            {
                returnValue[i] = array[i].Level + 1;
            }

            return returnValue;
        }

        /// <summary>
        /// セルの挿入時の値を取得します。
        /// </summary>
        /// <param name="cellName">セルの名前</param>
        /// <returns>セルに設定する値</returns>
        public override object GetInsertCellValue(string cellName)
        {
            // Inserted cells get no default values.
            return null;
        }

        /// <summary>
        /// セルの値を基本テーブルで取得します
        /// </summary>
        /// <param name="rowIndex">対象行インデックス</param>
        /// <param name="cellName">対象セル名</param>
        /// <returns>取得した値</returns>
        public override object GetCellValue(int rowIndex, string cellName)
        {
            // Values come from the item behind the opened row: null when there is no item or no
            // stored entry.
            AccTreeData data = m_RootData.GetOpenedData(rowIndex, this.FlowDirectionType);
            if (data == null)
            {
                return null;
            }
            AccCellData cellData = data.CellDatas[cellName];
            if (cellData == null)
            {
                return null;
            }
            return cellData.Value;
        }

        /// <summary>
        /// Treeテーブルのセルの値を基本のテーブルに上から登録した時用
        /// 一時的に客観的なデータは大丈夫だが今後大きな作りで変更の可能性ががあるので注意しておく
        /// </summary>
        /// <param name="rowIndex">編集対象の行インデックス</param>
        /// <param name="cellName">編集対象のセル名</param>
        /// <param name="cellValue">登録したい値</param>
        public override void SetCellValue(int rowIndex, string cellName, object cellValue)
        {
            // Item data first, then the base storage.
            this.SetTreeCellValue(rowIndex, cellName, cellValue);
            base.SetCellValue(rowIndex, cellName, cellValue);
        }

        /// <summary>
        /// 挿入時のセル値を変更する処理です。処理は行いません。
        /// </summary>
        /// <param name="cellName">書き換えたいセルの名前</param>
        /// <param name="cellValue">書き換えたい値</param>
        public override void SetInsertCellValue(string cellName, object cellValue)
        {
        }

        /// <summary>
        /// PCAフォーマット規則に基づいた表示プロバイダを参照します。
        /// </summary>
        /// <param name="rowIndex">行インデックスを表すゼロから始まる整数。</param>
        /// <param name="cellName">セル名。</param>
        /// <returns>書式化されたセルの文字列。</returns>
        public override string GetFormatCellString(int rowIndex, string cellName)
        {
            // このコントロールが描画されない場合は、描画時の文字列を取得しません。
            if (!this.Enabled)
            {
                // A disabled table gives empty text.
                return string.Empty;
            }

            //ビューの行インデックスをチェックします
            if (rowIndex < 0 || this.DataRowCount <= rowIndex)
            {
                throw new TormetoException(string.Format("指定した行インデックス {0} は無効です。", rowIndex));
            }

            //セルが存在するかチェックします
            TormetoCell cell = this.BodyColumns.GetCell(cellName);
            if (cell == null)
            {
                throw new TormetoException(string.Format("指定したセル名 {0} は存在しません。", cellName));
            }

            // セルのスタイルを取得します。
            TormetoCellStyle cellStyle = cell.CellStyle;

            // 見出し列の場合は、描画の文字列をそのまま返します。
            if (cell.Type == CellType.Existence)
            {
                // Existence cells return their fixed text.
                return cellStyle.FixText;                
            }

            string cellValue = null;

            // 行を取得します。
            AccTreeData data = this.GetPaintData(rowIndex);

            if(0 <= rowIndex)
            {
                TormetoRow row = data.RowStyle;

                // 行データがある場合は、行スタイルを取得します。
                if (row != null)
                {
                    TormetoColumn column = cell.ParentColumn;
                    if (column != null)
                    {
                        // A locked cell returns five copies of the first character of its lock
                        // text, which defaults to *, giving *****.
                        bool locked = row.GetFinalLocked(column.Name, cell.Name);
                        // ロック文字列で描画します。
                        if (locked)
                        {
                            cellValue = cellStyle.LockText;
                            if (string.IsNullOrEmpty(cellValue))
                            {
                                cellValue = "*";
                            }
                            return new string(cellValue[0], 5);
                        }
                    }
                }
            }

            AccCellData cellData = data.CellDatas[cellName];
            object innerCellValue = null;
            if (cellData != null)
            {
                innerCellValue = cellData.Value;
                // Otherwise the stored value is formatted like the painted text. Check cells give
                // ○ or × from a bool or a parsable string, and Image cells give a placeholder.
                cellValue = new ViewDataCell(innerCellValue).ToString(cell, cellStyle, true);
            }
            else
            {
                cellValue = string.Empty;
            }

            if (!this.IsTextDraw(cell))
            {
                if (cell.Type == CellType.Check)
                {
                    bool isCheck = false;
                    if (innerCellValue != null)
                    {
                        if (innerCellValue is bool)
                        {
                            isCheck = (bool)innerCellValue;
                        }
                        else
                        {
                            bool temp;
                            if (bool.TryParse(innerCellValue.ToString(), out temp))
                            {
                                isCheck = temp;
                            }
                        }
                    }
                    cellValue = (isCheck) ? "○" : "×";
                }
                else if (cell.Type == CellType.Image)
                {
                    cellValue = "(イメージ)";
                }
            }
            return cellValue ?? string.Empty;
        }

        /// <summary>
        /// セル移動(Tab/矢印 処理)する
        /// </summary>
        /// <param name="directed">handleDirectionがfirst または last になるかどうか。</param>
        /// <param name="forward">directedの値が true で、forward が true の場合は Select() は、コントロールのコレクション内で前方への移動を検索します。directedの値が true で、forward が false の場合は Select() は、コントロールのコレクション内で後方への移動を検索します。</param>
        protected override void Select(bool directed, bool forward)
        {
            // Before the base selection runs, the template of the frame row, the top selected row
            // or the input row (else row 0) is applied, so EditMode matches the row.
            if (this.DataRowCount > 0)
            {
                int inputRow = 0;
                if (this.InputFrameMode)
                {
                    inputRow = this.InputFrame.Y;
                }
                else if (this.SelectColumnsMode && this.SelectedColumns.IsSelected)
                {
                    inputRow = this.SelectedColumns.Top;
                }
                else if (this.InputRow > -1)
                {
                    inputRow = this.InputRow;
                }
                this.AdjustCustomRow(inputRow);
            }
            base.Select(directed, forward);
        }

        /// <summary>
        /// 挿入時の行オーバーロードしたいけど不具合起こるので中身を作らない取扱い
        /// </summary>
        protected override void RollbackInsertRowHelper()
        {
        }

        /// <summary>
        /// ツリーのルートデータです。基本データを元にツリー状の階層を作る処理で使う
        /// </summary>
        private class AccRootData : AccTreeData
        {
            /// <summary>
            /// AccRootDataのインスタンスを初期化します。
            /// </summary>
            public AccRootData(AccTreeTable treeTable)
            {
                // Level -1 puts top-level items at level 0, and lets the indent formulas treat the
                // root as having no indent.
                this.Level = -1;
                this.TreeTable = treeTable;
            }

            /// <summary>
            /// 親TreeTable
            /// </summary>
            private AccTreeTable TreeTable
            {
                get;
                set;
            }

            /// <summary>
            /// 開いた行の中から行インデックスとデータのディクショナリです。
            /// </summary>
            private Dictionary<int, AccTreeData> OpendDataDictionary
            {
                get;
                set;
            }

            /// <summary>
            /// 開いた行の中からデータと行インデックスのディクショナリです。
            /// </summary>
            private Dictionary<AccTreeData, int> OpendDataIndexDictionary
            {
                get;
                set;
            }

            /// <summary>
            /// トップレベルのデータとその位置のディクショナリです。
            /// </summary>
            private Dictionary<AccTreeData, int> TopLevelDataIndexDictionary
            {
                get;
                set;
            }

            /// <summary>
            /// 行のデータの数を取得します。
            /// </summary>
            public int ViewDataCount
            {
                get
                {
                    // The cached dictionary's size once built; before the first build, the rows
                    // are counted recursively.
                    if (this.OpendDataDictionary != null) return this.OpendDataDictionary.Count;
                    return this.GetViewDataCount(this.TreeItems);
                }

            }

            /// <summary>
            /// 行のデータの数を取得します。
            /// </summary>
            private int GetViewDataCount(AccTreeDataCollection collection)
            {
                // Counts the items plus the visible rows of each open item's subtree. For example,
                // 3 top-level items, the second open with 2 children of which one is open with 1
                // child, give 3 + 2 + 1 = 6.
                int viewCount = collection.Count;
                foreach (AccTreeData treeData in collection)
                {
                    if (treeData.IsOpen)
                    {
                        viewCount += this.GetViewDataCount(treeData.TreeItems);
                    }
                }
                return viewCount;
            }

            /// <summary>
            /// 指定した行のインデックスに展開された行のデータを取得します。
            /// </summary>
            /// <param name="rowIndex">ViewDataを取得したい行番号</param>
            /// <param name="type">ツリーの展開方向</param>
            /// <returns>行のデータ</returns>
            public AccTreeData GetOpenedData(int rowIndex, FlowDirectionType type)
            {            
                // Indexes above the table's row count give null, as do indexes not in the
                // dictionary.
                if (rowIndex > this.TreeTable.DataRowCount)
                {
                    return null;
                }

                AccTreeData result = null;

                if (this.OpendDataDictionary != null)
                {
                    if (this.OpendDataDictionary.ContainsKey(rowIndex))
                    {
                        result = this.OpendDataDictionary[rowIndex];
                    }
                }
                else
                {
                    // Before the first dictionary build, the lookup goes through GetDataCore.
                    result = this.GetDataCore(rowIndex, type);
                }

                return result;
            }

            /// <summary>
            /// 指定したデータの展開された行のインデックスを取得します。
            /// </summary>
            /// <param name="targetData">対象のデータ</param>
            /// <param name="type">ツリーの展開方向</param>
            /// <returns>行インデックス</returns>
            public int GetOpenedDataIndex(AccTreeData targetData, FlowDirectionType type)
            {
                // -1 for items not on an opened row.
                if (this.OpendDataDictionary != null)
                {
                    if (this.OpendDataIndexDictionary.ContainsKey(targetData))
                    {
                        return this.OpendDataIndexDictionary[targetData];
                    }

                    return -1;
                }
                else
                {
                    return GetOpenedDataIndexCore(targetData, type);
                }
            }

            /// <summary>
            /// 指定したデータがおかれているトップレベルのデータの位置を返します。
            /// </summary>
            /// <param name="targetData">あたり判定をするデータ</param>
            /// <returns>指定したデータがおかれているトップレベルのデータの位置</returns>
            public int GetTopLevelItemIndex(AccTreeData targetData)
            {
                // -1 for items that are not top-level.
                if (this.TopLevelDataIndexDictionary.ContainsKey(targetData))
                {
                    return this.TopLevelDataIndexDictionary[targetData];
                }

                return -1;
            }

            /// <summary>
            /// この層に対して全展開を実行します。
            /// </summary>
            internal override void AllOpen()
            {
                // The root has no open state of its own; each top-level item's AllOpen runs
                // instead.
                foreach (AccTreeData data in this.TreeItems)
                {
                    data.AllOpen();
                }
            }

            /// <summary>
            /// この層に対して全省略を実行します。
            /// </summary>
            internal override void AllClose()
            {
                foreach (AccTreeData data in this.TreeItems)
                {
                    data.AllClose();
                }
            }

            /// <summary>
            /// 行の数が変更された場合に、内部のデータバッファを更新します。
            /// </summary>
            /// <param name="e">イベント引数</param>
            internal override void OnDataCountChanged(CountChangedEventArgs e)
            {
                // The dictionaries are rebuilt before the base call, so anything reacting to it
                // reads current row indexes.
                this.CreateDataDictionary();
                base.OnDataCountChanged(e);
            }

            /// <summary>
            /// データのディクショナリを作成します。
            /// </summary>
            private void CreateDataDictionary()
            {
                // New dictionaries every time; with no table they stay empty.
                this.OpendDataDictionary = new Dictionary<int, AccTreeData>();
                this.OpendDataIndexDictionary = new Dictionary<AccTreeData, int>();
                this.TopLevelDataIndexDictionary = new Dictionary<AccTreeData, int>();

                if(this.TreeTable == null) return;

                switch (this.TreeTable.FlowDirectionType)
                {
                    case FlowDirectionType.Upper:
                        AccRootData.AdjustOpenedDataDictionaryCoreUpper(0, this.OpendDataDictionary, OpendDataIndexDictionary, this.TreeItems);
                        break;
                    case FlowDirectionType.Downer:
                        this.AdjustOpenedDataDictionaryCoreDowner(0, this.OpendDataDictionary, OpendDataIndexDictionary, this.TreeItems);
                        break;
                }

                // Top-level positions follow collection order and are used for row striping.
                int topLevelDataIndex = 0;
                this.TreeItems.ForEach(delegate(AccTreeData target)
                {
                    this.TopLevelDataIndexDictionary.Add(target, topLevelDataIndex++);
                });
            }


            /// <summary>
            /// 開いた行の中からデータと行インデックスのディクショナリを作る処理
            /// </summary>
            /// <param name="index">行のインデックス</param>
            /// <param name="dataDictionary">開いた行のデータのディクショナリ</param>
            /// <param name="collection">見て回るデータのコレクション</param>
            private static int AdjustOpenedDataDictionaryCoreUpper(int index,
                Dictionary<int, AccTreeData> dataDictionary, Dictionary<AccTreeData, int> indexDictionary,
                AccTreeDataCollection collection)
            {
                // Parent first, then its opened descendants. index is shared through the closure
                // and returned as the next free row; for A (open: A1, A2), B this gives A 0, A1 1,
                // A2 2, B 3. The same item appearing twice makes Dictionary.Add throw.
                collection.ForEach(delegate(AccTreeData treeData)
                {
                    dataDictionary.Add(index, treeData);
                    indexDictionary.Add(treeData, index++);
                    if (treeData.IsOpen)
                    {
                        index = AdjustOpenedDataDictionaryCoreUpper(index, dataDictionary, indexDictionary, treeData.TreeItems);
                    }
                });
                return index;
            }

            /// <summary>
            /// 開いた行の中からデータと行インデックスのディクショナリを作る処理
            /// </summary>
            /// <param name="index">行のインデックス</param>
            /// <param name="dataDictionary">開いた行のデータのディクショナリ</param>
            /// <param name="collection">見て回るデータのコレクション</param>
            private int AdjustOpenedDataDictionaryCoreDowner(int index,
                Dictionary<int, AccTreeData> dataDictionary, Dictionary<AccTreeData, int> indexDictionary,
                AccTreeDataCollection collection)
            {
                // Downer flow lists children before their parent. The recursion keeps the same
                // order, so grandchildren also come before their parent.
                collection.ForEach(delegate(AccTreeData treeData)
                {
                    // For A (open: A1, A2), B this gives A1 0, A2 1, A 2, B 3, with index shared
                    // the same way as in the Upper version.
                    if (treeData.IsOpen)
                    {
                        index = this.AdjustOpenedDataDictionaryCoreDowner(index, dataDictionary, indexDictionary, treeData.TreeItems);
                    }
                    dataDictionary.Add(index, treeData);
                    indexDictionary.Add(treeData, index++);
                });
                return index;
            }
        }

        /// <summary>
        /// ツリーの展開、省略アイコンを表示するセルです。
        /// </summary>
        private class AccTreeCell : TormetoCell
        {
            /// <summary>
            /// An image cell with an empty name, used only as the plus/minus area and created for
            /// each painted row.
            /// </summary>
            public AccTreeCell() : base(string.Empty, CellType.Image)
            {
            }
        }

        /// <summary>
        /// セルの既定の編集モードを保持します。
        /// </summary>
        private class CellEditMode
        {
            /// <summary>
            /// 編集可能かどうか
            /// </summary>
            private bool m_EditMode;

            /// <summary>
            /// Tabカーソル移動停止指定
            /// </summary>
            private bool m_TabStop;

            /// <summary>
            /// Cellのname
            /// </summary>
            private string m_CellName;

            #region プロパティ
            /// <summary>
            /// 編集可能かどうかを取得します。
            /// </summary>
            public bool EditMode
            {
                get { return m_EditMode; }
            }

            /// <summary>
            /// カーソル移動停止指定
            /// </summary>
            public bool TabStop
            {
                get { return m_TabStop; }
            }

            /// <summary>
            /// セルの名前
            /// </summary>
            public string CellName
            {
                get { return m_CellName; }
            }
            #endregion

            /// <summary>
            /// CellEditModeのインスタンスを初期化します。
            /// </summary>
            /// <param name="cellName">セルの名前</param>
            /// <param name="editMode">編集フラグ</param>
            /// <param name="tabStop">Tab停止フラグ</param>
            public CellEditMode(string cellName, bool editMode, bool tabStop)
            {
                this.m_CellName = cellName;
                this.m_EditMode = editMode;
                this.m_TabStop = tabStop;
            }
        }

        /// <summary>
        /// セルの既定の編集モードのリストです。
        /// </summary>
        private class CellEditModeList : List<CellEditMode>
        {
            /// <summary>
            /// 指定したセル名の編集モードを取得します。
            /// </summary>
            /// <param name="cellName">セル名</param>
            /// <returns>見つかった編集モード。見つからない場合は null。</returns>
            public CellEditMode this[string cellName]
            {
                get
                {
                    // A linear search that returns the first entry with that name, or null.
                    return this.Find(delegate(AccTreeTable.CellEditMode item)
                    {
                        return item.CellName == cellName;
                    });
                }
            }
        }
    }
}
