/*
 * A self-painted table that places head, body and foot cells on a grid measured in characters and
 * lines, and lays a TextBox, ComboBox or "..." button over the current input cell. It starts
 * read-only, so derived tables must open it for input. Body values are cached per data row, filled
 * by SetCellValue or on demand by DemandCellData. A row being inserted keeps its own values and
 * pushes later view rows down one, so view rows reach data rows through DataRow. MoveTo carries
 * out cell moves: it commits the edit with CommitEdit and raises the cell and row events while
 * m_InEvent is set.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;

namespace TORMETO.Controls
{
    /// <summary>
    /// 表（入力させない。入力させるのは TormetoTable）。見出し（HeadColumns）・本体（BodyColumns）・合計（FootColumns）の列に、文字数・行数で位置を決めたセルを並べる。
    /// 本体は DataRowCount 行あり、値は SetCellValue で入れるか、表示のときに DemandCellData で求める（RefreshCellValues で求め直す）。
    /// 入力できるセルにはテキストボックスを重ねて編集させ、確定で ValidatingCell・ValidatedCell、
    /// セルの出入りで GotCellFocus・LostCellFocus、行の出入りで EnterInputRow・LeaveInputRow を発生させる。
    /// </summary>
    public partial class TormetoView : ContainerControl
    {
        private readonly TormetoColumnCollection m_HeadColumns = new TormetoColumnCollection();
        private readonly TormetoColumnCollection m_BodyColumns = new TormetoColumnCollection();
        private readonly TormetoColumnCollection m_FootColumns = new TormetoColumnCollection();
        private readonly Dictionary<string, object>[] m_EmptyRows = new Dictionary<string, object>[0];
        /// <summary>
        /// Cached values per data row. The list may be shorter than DataRowCount and a slot may be
        /// null (never asked for), so RowValues pads it on demand. A row's dictionary also holds
        /// the TormetoRowCell from DemandCellData, under RowCellKey plus the cell name.
        /// </summary>
        private readonly List<Dictionary<string, object>> m_Values = new List<Dictionary<string, object>>();
        /// <summary>
        /// Display overrides indexed by data row, not view row. The list may be shorter than
        /// DataRowCount; the Rows indexer pads it with nulls.
        /// </summary>
        private readonly List<TormetoRow> m_Rows = new List<TormetoRow>();
        private readonly Dictionary<string, object> m_FootValues = new Dictionary<string, object>();
        /// <summary>
        /// Values of the row being inserted, kept apart from m_Values until CommitInsertRow moves
        /// them into the cache as a new data row.
        /// </summary>
        private readonly Dictionary<string, object> m_InsertValues = new Dictionary<string, object>();
        private readonly VScrollBar m_VScroll = new VScrollBar();
        private readonly HScrollBar m_HScroll = new HScrollBar();
        private readonly TextBox m_Editor = new TextBox();
        private readonly ComboBox m_ComboEditor = new ComboBox();
        private readonly Button m_RefButton = new Button();
        private readonly Dictionary<string, object> m_HeadValues = new Dictionary<string, object>();
        private readonly ToolTip m_ToolTip = new ToolTip();
        private int m_DataRowCount;
        private bool m_LastRowInsertMode;
        private int m_ViewRowStart;
        /// <summary>
        /// X is a position in InputCells() (TabIndex order), not a body column index, and Y is a
        /// view row; (-1, -1) means there is no input position.
        /// </summary>
        private Point m_InputFrame = new Point(-1, -1);
        /// <summary>
        /// X and Width count body columns, Y and Height count view rows; (-1, -1, 0, 0) means
        /// nothing is selected.
        /// </summary>
        private Rectangle m_SelectedArea = new Rectangle(-1, -1, 0, 0);
        private Point m_SelectStart = new Point(-1, -1);
        /// <summary>
        /// True while the TextBox or ComboBox is showing the current cell; CommitEdit validates
        /// typed text only when this is set.
        /// </summary>
        private bool m_Editing;
        /// <summary>
        /// Set while code replaces the editor's text or items, so Editor_TextChanged does not
        /// report those changes as CellValueChanged.
        /// </summary>
        private bool m_EditorChanging;
        /// <summary>
        /// The cell's value when editing began. CommitEdit passes it to ValidatingCell as the old
        /// value and checks the editor text against its formatted form to see whether anything
        /// changed.
        /// </summary>
        private object m_EditStartValue;
        /// <summary>
        /// Set while the table raises ValidatingCell, LostCellFocus, LeaveInputRow or
        /// EnterInputRow. While it is set, MoveTo only records a SetCellFocus request,
        /// ClearCellValues keeps the input position, and BeginInsertRow does not move the input.
        /// </summary>
        private bool m_InEvent;
        /// <summary>セルの検証の中でフォームが入力中のセルに値を入れたか</summary>
        private bool m_CellValueSetInValidating;
        private InputDirection m_InputDirection = InputDirection.Horizontal;
        /// <summary>
        /// Index of the head column whose right border is being dragged, or -1; OnMouseDown sets it
        /// and OnMouseUp applies the new width.
        /// </summary>
        private int m_ResizeColumn = -1;
        private int m_ResizeStartX;
        private float m_ResizeStartWidth;
        /// <summary>
        /// Row and cell of the last hovered cell as "row/name", so OnMouseMove rebuilds the tooltip
        /// only when the mouse reaches a different cell.
        /// </summary>
        private string m_TipKey;

        public TormetoView()
        {
            // Read-only makes CanInputCell refuse every cell, so this control never shows an
            // editor until a derived table clears ReadOnlyTable.
            m_ReadOnly = true;
            // The control paints everything itself in OnPaint, double-buffered, repaints when
            // resized, and can take focus so its key handling runs.
            SetStyle(ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer | ControlStyles.UserPaint
                | ControlStyles.ResizeRedraw | ControlStyles.Selectable, true);
            BackColor = SystemColors.Window;
            m_HeadColumns.Owner = this;
            m_BodyColumns.Owner = this;
            m_FootColumns.Owner = this;
            m_HeadColumns.DefaultStyle = new TormetoColumnStyle(DefaultLabelStyle.TableTitleForeColor, DefaultLabelStyle.TableTitleBackColor);
            m_FootColumns.DefaultStyle = new TormetoColumnStyle(DefaultLabelStyle.TableRowForeColor, DefaultLabelStyle.TitleRowBackColor2);
            m_VScroll.Dock = DockStyle.Right;
            m_HScroll.Dock = DockStyle.Bottom;
            // Dragging the vertical bar makes its value the first view row and moves the editor
            // along with its cell.
            m_VScroll.Scroll += (s, e) => { SetViewRowStart(m_VScroll.Value); PlaceEditor(); Invalidate(); };
            m_HScroll.Scroll += (s, e) =>
            {
                PlaceEditor();
                Invalidate();
                // 置き直しで幅が変わったら、スクロールバーが次に取る位置をその範囲に収める
                e.NewValue = Math.Max(m_HScroll.Minimum, Math.Min(e.NewValue, m_HScroll.Maximum - m_HScroll.LargeChange + 1));
            };
            m_Editor.BorderStyle = BorderStyle.None;
            m_Editor.Visible = false;
            m_Editor.TextChanged += Editor_TextChanged;
            m_Editor.KeyPress += Editor_KeyPress;
            // Up, Down, PageUp and PageDown pressed inside the TextBox go to table navigation;
            // Handled stops the TextBox from also moving its caret. Other keys stay with the
            // TextBox.
            m_Editor.KeyDown += (s, e) =>
            {
                if ((e.KeyCode == Keys.Up || e.KeyCode == Keys.Down || e.KeyCode == Keys.PageUp || e.KeyCode == Keys.PageDown) && ProcessTableKey(e.KeyData))
                {
                    e.Handled = true;
                }
            };
            m_ComboEditor.DropDownStyle = ComboBoxStyle.DropDownList;
            m_ComboEditor.Visible = false;
            // A choice committed in the drop-down goes through the same handler as typing, so it
            // raises CellValueChanged.
            m_ComboEditor.SelectionChangeCommitted += (s, e) => Editor_TextChanged(s, e);
            m_RefButton.Text = "...";
            m_RefButton.TabStop = false;
            m_RefButton.Visible = false;
            // The real "..." button raises ClickRefButton for the current cell, then gives the
            // keyboard back to the editor.
            m_RefButton.Click += (s, e) => { PerformRefClick(); FocusEditor(); };
            Controls.Add(m_Editor);
            Controls.Add(m_ComboEditor);
            Controls.Add(m_RefButton);
            Controls.Add(m_VScroll);
            Controls.Add(m_HScroll);
            // Starts as an empty array rather than null, so readers can loop over it without a
            // check.
            SelectedMultiArea = new Rectangle[0];
        }

        #region 列・行

        /// <summary>見出しの列</summary>
        [Browsable(false)]
        public TormetoColumnCollection HeadColumns
        {
            get { return m_HeadColumns; }
        }

        /// <summary>本体の列</summary>
        [Browsable(false)]
        public TormetoColumnCollection BodyColumns
        {
            get { return m_BodyColumns; }
        }

        /// <summary>合計の列</summary>
        [Browsable(false)]
        public TormetoColumnCollection FootColumns
        {
            get { return m_FootColumns; }
        }

        /// <summary>データの行数（入れると、最後の空行で始めた挿入とその行の入力の位置はなくなる）</summary>
        [DefaultValue(0)]
        public virtual int DataRowCount
        {
            get { return m_DataRowCount; }
            set
            {
                // Negative counts become 0. An insert begun on the trailing blank row sits at
                // index m_DataRowCount, which changes with the count, so it is dropped through the
                // helper, which raises no RollbackedInsertingRow. The input frame leaves it first.
                value = Math.Max(0, value);
                if (IsInsertingRow && InsertRowIndex == m_DataRowCount)
                {
                    if (m_InputFrame.Y == InsertRowIndex)
                    {
                        HideEditor();
                        m_InputFrame = new Point(-1, -1);
                    }
                    RollbackInsertRowHelper();
                }
                m_DataRowCount = value;
                while (m_Values.Count > value) m_Values.RemoveAt(m_Values.Count - 1);
                while (m_Rows.Count > value) m_Rows.RemoveAt(m_Rows.Count - 1);
                // 最終の空行に残った入力の位置もなくす（次にその行へ入ると挿入を始める）
                if (m_InputFrame.Y >= TotalRowCount || (LastRowInsertMode && !IsInsertingRow && m_InputFrame.Y == value))
                {
                    HideEditor();
                    m_InputFrame = new Point(-1, -1);
                }
                // The scroll range depends on TotalRowCount, which changes with the count.
                UpdateScrollBars();
                Invalidate();
            }
        }

        /// <summary>先読みする行数</summary>
        [DefaultValue(0)]
        public int BufferRowCount { get; set; }

        /// <summary>表示する行数の目安</summary>
        [DefaultValue(0)]
        public int BodyRowCount { get; set; }

        /// <summary>見出しの高さ（行数、0 はセルに合わせる）</summary>
        [DefaultValue(0f)]
        public float HeadTextHeight { get; set; }

        /// <summary>一行の高さ（行数、0 はセルに合わせる）</summary>
        [DefaultValue(0f)]
        public float BodyTextHeight { get; set; }

        /// <summary>合計の高さ（行数、0 はセルに合わせる）</summary>
        [DefaultValue(0f)]
        public float FootTextHeight { get; set; }

        /// <summary>行ごとの表示の上書き</summary>
        [Browsable(false)]
        public RowCollection Rows
        {
            // Each read makes a new wrapper over m_Rows; the wrapper keeps no state of its own.
            get { return new RowCollection(this); }
        }

        /// <summary>見出しの行の表示の上書き</summary>
        [Browsable(false)]
        public TormetoRow HeadRow { get; set; }

        /// <summary>合計の行の表示の上書き</summary>
        [Browsable(false)]
        public TormetoRow FootRow { get; set; }

        /// <summary>挿入中の行の表示の上書き</summary>
        [Browsable(false)]
        public TormetoRow InsertRow { get; set; }

        /// <summary>左に固定する列の数</summary>
        [DefaultValue(0)]
        public int FixBeginColumnCount { get; set; }

        #endregion

        #region 入力・選択の状態

        /// <summary>入力枠を表示する</summary>
        [DefaultValue(false)]
        public bool InputFrameMode { get; set; }

        /// <summary>セルに入るとすぐ入力にする</summary>
        [DefaultValue(false)]
        public bool AutoInputMode { get; set; }

        /// <summary>EditMode を入れない入力の種類のセルも入力できる（false なら EditMode を入れたセルだけ）</summary>
        [DefaultValue(true)]
        public bool InputCellsByDefault { get; set; } = true;

        /// <summary>Enter で進む向き</summary>
        public virtual InputDirection InputDirection
        {
            get { return m_InputDirection; }
            set { m_InputDirection = value; }
        }

        /// <summary>行全体を選ぶ</summary>
        [DefaultValue(false)]
        public bool SelectColumnsMode { get; set; }

        [DefaultValue(false)]
        public bool SelectRowMode { get; set; }

        /// <summary>複数の範囲を選べる</summary>
        [DefaultValue(false)]
        public bool MultiSelectMode { get; set; }

        [DefaultValue(DisabledViewStyle.Normal)]
        public DisabledViewStyle DisabledViewStyle { get; set; }

        [DefaultValue(false)]
        public bool VScrollAlwaysVisible { get; set; }

        /// <summary>最後に挿入用の空行を置く（やめると、その空行で始めた挿入とその行の入力の位置もなくなり、次にその行へ入るときは新しい行に入る）</summary>
        [DefaultValue(false)]
        public bool LastRowInsertMode
        {
            get { return m_LastRowInsertMode; }
            set
            {
                m_LastRowInsertMode = value;
                if (!value && IsInsertingRow && InsertRowIndex == m_DataRowCount)
                {
                    RollbackInsertRowHelper();
                }
                if (m_InputFrame.Y >= TotalRowCount)
                {
                    HideEditor();
                    m_InputFrame = new Point(-1, -1);
                }
            }
        }

        [DefaultValue(false)]
        public bool SmoothHScrollMode { get; set; }

        [DefaultValue(true)]
        public bool DropDownButtonVisible { get; set; } = true;

        [DefaultValue(-1)]
        public int SplitterResizeColumnIndex { get; set; } = -1;

        [DefaultValue(-1)]
        public int MoveFocusHalfEndColumnIndex { get; set; } = -1;

        /// <summary>罫線の色</summary>
        public Color CellBorderColor { get; set; } = SystemColors.ControlDark;

        /// <summary>見出しの右クリックメニュー</summary>
        [DefaultValue(null)]
        public ContextMenu HeadContextMenu { get; set; }

        [DefaultValue(null)]
        public ContextMenuStrip HeadContextMenuStrip { get; set; }

        /// <summary>選んだ範囲（X・幅は本体の列、Y・高さは行）</summary>
        public Rectangle SelectedArea
        {
            get { return m_SelectedArea; }
            set
            {
                if (m_SelectedArea != value)
                {
                    m_SelectedArea = value;
                    Invalidate();
                    OnSelectedAreaChanged(EventArgs.Empty);
                }
            }
        }

        /// <summary>選んだ複数の範囲</summary>
        public Rectangle[] SelectedMultiArea { get; set; }

        /// <summary>入力の位置（X は本体のセルの番号、Y は行）</summary>
        public Point InputFrame
        {
            get { return m_InputFrame; }
            set
            {
                // A position inside the cells and rows goes the full way through SetCellFocus and
                // MoveTo, with validation and row events. Any other value, such as (-1, -1), hides
                // the editor and sets the position without validating the edited text.
                List<TormetoCell> cells = InputCells();
                if (value.X >= 0 && value.X < cells.Count && value.Y >= 0 && value.Y < TotalRowCount)
                {
                    SetCellFocus(value.Y, cells[value.X].Name);
                }
                else
                {
                    HideEditor();
                    // 最終の空行で始めた挿入から入力の位置を外すと、挿入をやめる（フォームはその行を入力行として知る）
                    if (IsInsertingRow && InsertRowIndex == m_DataRowCount && m_InputFrame.Y == InsertRowIndex)
                    {
                        RollbackInsertRow();
                    }
                    m_InputFrame = value;
                    // The new position is stored as given, so an out-of-range value such as (-1,
                    // -1) clears the input position.
                    Invalidate();
                }
            }
        }

        /// <summary>入力中の行（-1 はない）</summary>
        [Browsable(false)]
        public int InputRow
        {
            get { return m_InputFrame.Y; }
        }

        /// <summary>入力中のセルのある本体の列の番号（ないときは -1）</summary>
        [Browsable(false)]
        public int InputColumnIndex
        {
            // Converts the InputCells position in X into the index of the body column that holds
            // the cell.
            get { return CurrentCell == null ? -1 : m_BodyColumns.IndexOf(CurrentCell.Column); }
        }

        /// <summary>入力中のセルの名前（ないときは空）</summary>
        [Browsable(false)]
        public string InputName
        {
            get
            {
                TormetoCell cell = CurrentCell;
                return cell == null ? string.Empty : cell.Name;
            }
        }

        /// <summary>入力中か（入力できるセルに入っている）</summary>
        [Browsable(false)]
        public virtual bool IsInputEnabled
        {
            // True only when the frame points at a cell that CanInputCell allows on the current
            // row.
            get { return CurrentCell != null && m_InputFrame.Y >= 0 && CanInputCell(m_InputFrame.Y, CurrentCell); }
        }

        private bool m_ReadOnly;

        /// <summary>読み取り専用（入力させない、TormetoView は true）</summary>
        protected bool ReadOnlyTable
        {
            // When true, CanInputCell refuses every cell, so no editor is ever shown.
            get { return m_ReadOnly; }
            set { m_ReadOnly = value; }
        }

        /// <summary>挿入中か</summary>
        [Browsable(false)]
        public bool IsInsertingRow { get; private set; }

        /// <summary>挿入する位置</summary>
        [Browsable(false)]
        public int InsertRowIndex { get; private set; } = -1;

        /// <summary>表示の先頭の行</summary>
        [Browsable(false)]
        public int ViewRowStart
        {
            get { return m_ViewRowStart; }
        }

        /// <summary>表示の先頭の行が変わった（スクロール）</summary>
        public event EventHandler ViewRowStartChanged;

        private void SetViewRowStart(int value)
        {
            // ViewRowStartChanged is raised only when the first row really changes; the scroll bar
            // is not touched here, so callers follow with UpdateScrollBars.
            if (m_ViewRowStart != value)
            {
                m_ViewRowStart = value;
                ViewRowStartChanged?.Invoke(this, EventArgs.Empty);
            }
        }

        /// <summary>スクロールの対象の行数（挿入用の行を含む）</summary>
        [Browsable(false)]
        public int VScrollableDataRowCount
        {
            get { return TotalRowCount; }
        }

        /// <summary>表示できる行数</summary>
        [Browsable(false)]
        public int ViewRowCount
        {
            // Counts only rows that fit fully in the body: a body 100 px high with RowHeight 22
            // gives 4. The result is at least 1, so paging and clamping always move by at least
            // one row.
            get { return Math.Max(1, BodyRectangle.Height / Math.Max(1, RowHeight)); }
        }

        private int TotalRowCount
        {
            // Data rows, plus the trailing blank row in LastRowInsertMode, plus any row being
            // inserted. Example: 5 data rows, LastRowInsertMode on and an insert open at the end
            // give 7 view rows: the insert row is view row 5 and the blank row moves to 6.
            get { return m_DataRowCount + (LastRowInsertMode ? 1 : 0) + (IsInsertingRow ? 1 : 0); }
        }

        /// <summary>表示の行のデータの行（途中に挿入中の行があると、その下の行は一つ上のデータの行。値・行の表示・DemandCellData はデータの行で数える）</summary>
        private int DataRow(int viewRow)
        {
            // Example: inserting at 2, view rows 0 and 1 are data rows 0 and 1, view row 2 is the
            // insert row (callers check for it first), and view row 3 shows data row 2.
            return IsInsertingRow && viewRow > InsertRowIndex ? viewRow - 1 : viewRow;
        }

        /// <summary>表示の行のセルの値（挿入中の行はその行の値）</summary>
        private object ViewCellValue(int viewRow, string cellName)
        {
            // Reads the value of a view row: the insert row's values come from m_InsertValues, and
            // any other row is first mapped to its data row.
            return IsInsertingRow && viewRow == InsertRowIndex ? GetInsertCellValue(cellName) : GetCellValue(DataRow(viewRow), cellName);
        }

        /// <summary>表示の行のセルの値を入れる（再描画しない）</summary>
        private void SetViewCellValueCore(int viewRow, string cellName, object cellValue)
        {
            // Writes into m_InsertValues when the view row is the insert row; otherwise the view
            // row is mapped to its data row. It does not repaint.
            if (IsInsertingRow && viewRow == InsertRowIndex) m_InsertValues[cellName] = cellValue;
            else SetCellValueCore(DataRow(viewRow), cellName, cellValue);
        }

        /// <summary>表示の行のセルの表示する文字列（挿入中の行はその行の値）</summary>
        private string ViewFormatCellString(int viewRow, string cellName)
        {
            // Formats the text of a view row's cell: the insert row's value comes from
            // m_InsertValues, and any other row is read by its data row.
            return IsInsertingRow && viewRow == InsertRowIndex ? FormatValue(m_BodyColumns.GetCell(cellName), GetInsertCellValue(cellName)) : GetFormatCellString(DataRow(viewRow), cellName);
        }

        private TormetoCell CurrentCell
        {
            get
            {
                // CurrentCell is looked up by position in a freshly built InputCells, so adding
                // cells or changing TabIndex can make an existing InputFrame.X point at a
                // different cell.
                List<TormetoCell> cells = InputCells();
                return m_InputFrame.X >= 0 && m_InputFrame.X < cells.Count ? cells[m_InputFrame.X] : null;
            }
        }

        #endregion

        /// <summary>入力中のセルの参照ボタン（参照ダイアログの位置に使う）</summary>
        [Browsable(false)]
        public Control RefButton
        {
            get { return m_RefButton; }
        }

        /// <summary>セルに描く画像</summary>
        [DefaultValue(null)]
        public ImageList CellIamgeList { get; set; }

        /// <summary>一行の高さ（画素、RowHeight と同じ）</summary>
        [Browsable(false)]
        public int BodyHeight
        {
            get { return RowHeight; }
        }

        /// <summary>値が null のセルをロックの表示にする</summary>
        [DefaultValue(false)]
        public bool LockedForNull { get; set; }

        /// <summary>ボタンのセルで Enter を押すとクリックにする</summary>
        [DefaultValue(false)]
        public bool ButtonCellClickOnReturn { get; set; }

        /// <summary>中身に合わせて大きさを変える（width・height で幅・高さを）</summary>
        public void AdjustSize(bool width, bool height)
        {
            // Width is the widest of the three column sets, plus the vertical bar's width when the
            // bar is shown or forced on.
            int w = TableWidthPx + (m_VScroll.Visible || VScrollAlwaysVisible ? m_VScroll.Width : 0) + 2;
            // Height uses BodyRowCount rows when it is set, otherwise every view row, and at least
            // one. Example: head 29 px, 3 rows of 19 px and no foot give 29 + 57 + 0 + 2 = 88.
            int rows = BodyRowCount > 0 ? BodyRowCount : Math.Max(1, TotalRowCount);
            int h = HeadHeight + rows * RowHeight + FootHeight + 2;
            Size = new Size(width ? w : Width, height ? h : Height);
        }

        /// <summary>見出しのセルの値を入れる（null は値を消す: 文字のセルは名前を表示する）</summary>
        public void SetHeadCellValue(string cellName, object cellValue)
        {
            if (cellValue == null)
            {
                m_HeadValues.Remove(cellName);
            }
            else
            {
                m_HeadValues[cellName] = cellValue;
            }
            Invalidate();
        }

        #region イベント

        public event DemandCellDataEventHandler DemandCellData;
        public event CellEventHandler ClickCell;
        public event CellEventHandler DoubleClickCell;
        public event CellEventHandler ClickRefButton;
        public event CellEventHandler GotCellFocus;
        public event CellEventHandler LostCellFocus;
        public event CancelCellEventHandler ValidatingCell;
        public event CellEventHandler ValidatedCell;
        public event EditingCellEventHandler CellValueChanged;
        public event InputRowEventHandler EnterInputRow;
        public event InputRowEventHandler LeaveInputRow;
        public event EventHandler InputRowChanged;
        public event EventHandler InputFrameChanged;
        public event EventHandler SelectedAreaChanged;
        public event EventHandler<TipHelpEventArgs> PopupTipHelp;
        public event EventHandler<SpecialKeyEventArgs> SpecialKeyDown;
        public event EventHandler<ColumnUserResizedEventArgs> ColumnUserResized;
        public event EventHandler PreEnter;
        public event CellEventHandler RightClickCell;
        public event CellEventHandler ClickF8Key;
        public event CellEventHandler ClickButtonCell;
        public event EventHandler<DateCellFixInputDateEventArgs> FixInputDateCell;
        public event EventHandler BeganInsertingRow;
        public event EventHandler CommittedInsertingRow;
        public event EventHandler RollbackedInsertingRow;
        public event RowEventHandler RemovedRow;
        public event EventHandler<ViewRectEventArgs> MouseDownHeadColumn;

        protected virtual void OnSelectedAreaChanged(EventArgs e)
        {
            SelectedAreaChanged?.Invoke(this, e);
        }

        protected virtual void OnValidatingCell(CancelCellEventArgs e)
        {
            ValidatingCell?.Invoke(this, e);
        }

        protected virtual void OnLostCellFocus(CellEventArgs e)
        {
            LostCellFocus?.Invoke(this, e);
        }

        protected virtual void OnEnterInputRow(InputRowEventArgs e)
        {
            EnterInputRow?.Invoke(this, e);
        }

        protected virtual void OnLeaveInputRow(InputRowEventArgs e)
        {
            LeaveInputRow?.Invoke(this, e);
        }

        #endregion

        #region 値

        /// <summary>セルの値（求めていなければ DemandCellData で求める）</summary>
        public virtual object GetCellValue(int rowIndex, string cellName)
        {
            // 最終の空行で始めた挿入の行は DataRowCount の位置（途中の挿入の位置 InsertRowIndex はデータの行）
            if (rowIndex == InsertRowIndex && IsInsertingRow && rowIndex == m_DataRowCount)
            {
                return GetInsertCellValue(cellName);
            }
            // Rows outside the data rows, including a negative index, read as null.
            if (rowIndex < 0 || rowIndex >= m_DataRowCount)
            {
                return null;
            }
            // A stored value, even a stored null, is returned as it is; only a cell with no entry
            // at all goes to DemandValue.
            Dictionary<string, object> values = RowValues(rowIndex, false);
            object value;
            if (values != null && values.TryGetValue(cellName, out value))
            {
                return value;
            }
            return DemandValue(rowIndex, cellName);
        }

        /// <summary>セルの値を入れる</summary>
        public virtual void SetCellValue(int rowIndex, string cellName, object cellValue)
        {
            SetCellValueCore(rowIndex, cellName, cellValue);
            // 途中の挿入中の行より下のデータの行は一つ下に表示されている
            if (rowIndex + (IsInsertingRow && rowIndex >= InsertRowIndex && rowIndex < m_DataRowCount ? 1 : 0) == m_InputFrame.Y && cellName == InputName && m_Editing)
            {
                // A true m_InEvent here means a ValidatingCell handler is writing the cell being
                // committed, so CommitEdit keeps this value instead of the editor text. The editor
                // is refreshed so it shows the new value.
                m_CellValueSetInValidating = m_InEvent;
                ShowEditorValue();
            }
            Invalidate();
        }

        /// <summary>セルの値を入れる（再描画しない）</summary>
        protected virtual void SetCellValueCore(int inputRow, string cellName, object cellValue)
        {
            if (IsInsertingRow && inputRow == InsertRowIndex && inputRow == m_DataRowCount)
            {
                m_InsertValues[cellName] = cellValue;
                return;
            }
            if (inputRow < 0 || inputRow >= m_DataRowCount)
            {
                return;
            }
            // Creates the row's dictionary when needed; rows outside the data rows are ignored
            // without an error.
            RowValues(inputRow, true)[cellName] = cellValue;
        }

        /// <summary>挿入中の行のセルの値</summary>
        public virtual object GetInsertCellValue(string cellName)
        {
            object value;
            return m_InsertValues.TryGetValue(cellName, out value) ? value : null;
        }

        /// <summary>挿入中の行のセルの値を入れる</summary>
        public virtual void SetInsertCellValue(string cellName, object cellValue)
        {
            // Stores the value even when no insert is open; it then waits in m_InsertValues until
            // BeginInsertRow clears it.
            m_InsertValues[cellName] = cellValue;
            // 入力中のセルなら編集中の文字も入れ替えます（SetCellValue と同じ）
            if (IsInsertingRow && m_InputFrame.Y == InsertRowIndex && cellName == InputName && m_Editing)
            {
                m_CellValueSetInValidating = m_InEvent;
                ShowEditorValue();
            }
            Invalidate();
        }

        /// <summary>合計の行のセルの値を入れる</summary>
        public void SetFootCellValue(string cellName, object cellValue)
        {
            // 同じ値では描き直さない（描画中に値を求められて入れ直すと、描き直しが続く）
            if (!Equals(GetFootCellValue(cellName), cellValue))
            {
                m_FootValues[cellName] = cellValue;
                Invalidate();
            }
        }

        /// <summary>合計の行のセルの値</summary>
        public object GetFootCellValue(string cellName)
        {
            object value;
            return m_FootValues.TryGetValue(cellName, out value) ? value : null;
        }

        /// <summary>セルの表示する文字列</summary>
        public virtual string GetFormatCellString(int rowIndex, string cellName)
        {
            TormetoCell cell = m_BodyColumns.GetCell(cellName);
            return FormatValue(cell, GetCellValue(rowIndex, cellName));
        }

        /// <summary>求めた値を捨て、表示のときに DemandCellData で求め直す</summary>
        public void RefreshCellValues()
        {
            // Clearing the cache also drops values given through SetCellValue, so only tables with
            // DemandCellData get their values back. The open editor is refreshed from the newly
            // demanded value.
            m_Values.Clear();
            if (m_Editing)
            {
                ShowEditorValue();
            }
            Invalidate();
        }

        /// <summary>
        /// 値をすべて消す（includeFoot のとき合計も）。入力の位置と選んだ範囲もなくす（次に表へ入ると最初のセルから）。
        /// 表が移る先の行へ入るのをフォームが処理している間（EnterInputRow で伝票を読み直すなど）は、移る先を残す
        /// </summary>
        public void ClearCellValues(bool includeFoot)
        {
            if (!m_InEvent)
            {
                HideEditor();
                m_InputFrame = new Point(-1, -1);
                m_SelectedArea = new Rectangle(-1, -1, 0, 0);
            }
            m_Values.Clear();
            // The insert row's values are cleared, but IsInsertingRow and InsertRowIndex stay as
            // they were.
            m_InsertValues.Clear();
            if (includeFoot)
            {
                m_FootValues.Clear();
            }
            Invalidate();
        }

        /// <summary>行を再描画する（DemandCellData で値を求める表は値を求め直す。求めない表は SetCellValue で入れた値を残す）</summary>
        public void RedrawRow(int rowIndex)
        {
            // Nulling the row's slot makes the next paint ask DemandCellData again. Without a
            // DemandCellData handler the slot is kept, so values from SetCellValue survive. During
            // painting no Invalidate is issued, so a repaint cannot start another repaint.
            if (DemandCellData != null && rowIndex >= 0 && rowIndex < m_Values.Count)
            {
                m_Values[rowIndex] = null;
            }
            if (!m_Painting)
            {
                Invalidate();
            }
        }

        /// <summary>
        /// With create, pads m_Values with nulls up to rowIndex and makes the row's dictionary.
        /// Example: with 2 entries and row 4, three nulls are added (indexes 2 to 4), then index 4
        /// gets a new dictionary. Without create, rows never stored give null.
        /// </summary>
        private Dictionary<string, object> RowValues(int rowIndex, bool create)
        {
            while (create && m_Values.Count <= rowIndex)
            {
                m_Values.Add(null);
            }
            if (rowIndex >= m_Values.Count)
            {
                return null;
            }
            if (m_Values[rowIndex] == null && create)
            {
                m_Values[rowIndex] = new Dictionary<string, object>();
            }
            return m_Values[rowIndex];
        }

        /// <summary>
        /// Starts from the cell's DefaultValue. Without a handler, that default is returned and
        /// nothing is cached, so every read gives it again.
        /// </summary>
        private object DemandValue(int rowIndex, string cellName)
        {
            TormetoCell cell = m_BodyColumns.GetCell(cellName);
            object value = cell == null ? null : cell.DefaultValue;
            if (DemandCellData != null && cell != null)
            {
                // The handler gets a new TormetoRowCell carrying a copy of the cell's style. It
                // may change the copy per row, for example to disable or lock the cell, and the
                // result is cached for PaintColumns and CanInputCell.
                TormetoRowCell rowCell = RowCellFor(rowIndex, cellName);
                DemandCellEventArgs e = new DemandCellEventArgs(rowIndex, m_BodyColumns.IndexOf(cell.Column), cellName, rowCell);
                DemandCellData(this, e);
                value = e.NewValue;
                Dictionary<string, object> values = RowValues(rowIndex, true);
                // 入力中の行の値は DemandCellData が入力中の内容で返すので、残さずに毎回求める（行を離れたら元の値を求め直す）
                if (rowIndex != m_InputFrame.Y) values[cellName] = value;
                // The row cell is stored even for the input row, so painting and CanInputCell can
                // use it while the value itself is asked for again.
                values[RowCellKey + cellName] = e.RowCell;
            }
            return value;
        }

        private TormetoRowCell RowCellFor(int rowIndex, string cellName)
        {
            // Copies the body cell's CellStyle into a new row cell, so a DemandCellData handler
            // can change one row's style without touching the column's cell.
            TormetoRowCell rowCell = new TormetoRowCell(cellName);
            TormetoCell cell = m_BodyColumns.GetCell(cellName);
            if (cell != null)
            {
                // 有効は写さない（列のセルの Enabled は読むときに見るので、画面が後から変えた有効がそのまま効く）
                rowCell.CellStyle = cell.CellStyle.Clone();
            }
            return rowCell;
        }

        /// <summary>DemandCellData で決まったその行のセルの表示</summary>
        private TormetoRowCell DemandedRowCell(int rowIndex, string cellName)
        {
            Dictionary<string, object> values = RowValues(rowIndex, false);
            object rowCell;
            return values != null && values.TryGetValue(RowCellKey + cellName, out rowCell) ? rowCell as TormetoRowCell : null;
        }

        /// <summary>
        /// Prefix for the row-cell entries kept in the same dictionary as the values; UpdateView
        /// finds demanded entries by it and removes each one together with the value of the same
        /// name.
        /// </summary>
        private const string RowCellKey = "\u0001RowCell:";

        private static string FormatValue(TormetoCell cell, object value)
        {
            return FormatValue(cell, cell == null ? null : cell.CellStyle, value);
        }

        /// <summary>セルの値の表示の文字（cellStyle の書式で）</summary>
        internal static string FormatValue(TormetoCell cell, TormetoCellStyle cellStyle, object value)
        {
            // null and DBNull both show as empty text.
            if (value == null || value is DBNull)
            {
                return string.Empty;
            }
            // FormatStyle is a composite format string handed to string.Format, so it needs a
            // placeholder such as {0:#,0}; IntDate values go through their own date formatting
            // instead.
            if (cellStyle != null && !string.IsNullOrEmpty(cellStyle.FormatStyle))
            {
                // an IntDate (not IFormattable) is formatted as its date, in the cell's calendar
                if (value is TORMETO.BaseFramework.IntDate date) return cell != null && cell.DateCalendarStyle == CalendarStyle.Wareki ? date.ToWarekiString(cellStyle.FormatStyle) : date.ToSeirekiString(cellStyle.FormatStyle);
                return string.Format(CultureInfo.CurrentCulture, cellStyle.FormatStyle, value);
            }
            // UpdateNumeric (the amount cell of AI40's slip table) and Money (an amount, as AI40's footer) are grouped as well
            if (cell != null && (cell.FormatComma || cell.Type == CellType.UpdateNumeric || cell.Type == CellType.Money))
            {
                // Example: decimal 1234567.5 gives "1,234,567.5" with FormatDecimal and
                // "1,234,568" without it, since the "#,0" format rounds.
                if (value is decimal d) return d.ToString(cell.FormatDecimal ? "#,0.##########" : "#,0", CultureInfo.InvariantCulture);
                if (value is int i) return i.ToString("#,0", CultureInfo.InvariantCulture);
                if (value is long l) return l.ToString("#,0", CultureInfo.InvariantCulture);
                if (value is double f) return f.ToString("#,0.##########", CultureInfo.InvariantCulture);
            }
            if (cell != null && cell.DecimalDigit > 0 && value is decimal digits)
            {
                // 小数部はセルの桁数で（比率 100.0000 は 100.00）
                return digits.ToString("F" + cell.DecimalDigit, CultureInfo.InvariantCulture);
            }
            // 書式のない金額のセルは、値の小数部の桁（numeric(19,4) から読んだ 30000.0000）によらず打った金額と同じに
            if (cell != null && cell.Type == CellType.Currency && value is decimal money) return money.ToString("0.##########", CultureInfo.InvariantCulture);
            // Values no earlier rule matched use the current culture's ToString.
            return Convert.ToString(value, CultureInfo.CurrentCulture);
        }

        /// <summary>
        /// Text cells keep the raw text. Numeric cells drop commas and surrounding spaces and parse
        /// with the invariant culture, so "1,200" becomes 1200. Empty text gives null, and text
        /// that does not parse is returned unchanged as a string.
        /// </summary>
        private static object ParseValue(TormetoCell cell, string text)
        {
            if (cell == null)
            {
                return text;
            }
            if (cell.IsNumeric)
            {
                string plain = text.Replace(",", string.Empty).Trim();
                if (plain.Length == 0)
                {
                    return cell.TableType == typeof(decimal) || cell.TableType == null ? (object)null : null;
                }
                decimal number;
                if (decimal.TryParse(plain, NumberStyles.Number, CultureInfo.InvariantCulture, out number))
                {
                    // The cast to int or long drops the fraction ("1.9" gives 1), and a value
                    // outside the type's range throws OverflowException.
                    if (cell.TableType == typeof(int)) return (int)number;
                    if (cell.TableType == typeof(long)) return (long)number;
                    return number;
                }
                return text;
            }
            return text;
        }

        #endregion

        #region 行の挿入・削除

        /// <summary>rowIndex の前に挿入する行の入力を始める（入力中の行があれば、その行を離れて挿入する行の同じ列のセルに入る）</summary>
        public void BeginInsertRow(int rowIndex)
        {
            // The old position is kept so the same input cell can be entered on the new row.
            Point frame = m_InputFrame;
            // The input moves only when this is called outside the table's own events, with no
            // insert already open, and from a real input position.
            bool moveInput = !m_InEvent && !IsInsertingRow && frame.X >= 0 && frame.Y >= 0;
            if (moveInput)
            {
                // 呼び出し側は行が挿入されたものとして続けるので、値を止められたセルはその値を捨てて挿入する
                if (!CommitEdit(Keys.None, ValidatingCause.Application, true)) HideEditor();
                // フォームが離れるのを止めた行には入力を残し、挿入しない
                if (!ValidateInputRow()) { ShowEditor(); return; }
                HideEditor();
                m_InputFrame = new Point(-1, -1);
            }
            m_InsertValues.Clear();
            // Clamped to 0 through DataRowCount; DataRowCount means after the last row. Example:
            // rowIndex 10 with 4 data rows inserts at 4.
            InsertRowIndex = Math.Max(0, Math.Min(rowIndex, m_DataRowCount));
            IsInsertingRow = true;
            UpdateScrollBars();
            Invalidate();
            // 入力枠が入る行の挿入は、フォームがその行に入って（EnterInputRow で新しい行の値を決めて）から知らせる
            m_InsertUnannounced |= moveInput;
            if (!m_InsertUnannounced)
            {
                BeganInsertingRow?.Invoke(this, EventArgs.Empty);
            }
            if (moveInput)
            {
                // m_InputFrame was cleared above, so MoveTo raises no LostCellFocus or
                // LeaveInputRow for the old row; it treats the insert row as entered and raises
                // EnterInputRow, then BeganInsertingRow.
                MoveTo(new Point(frame.X, InsertRowIndex), Keys.None, ValidatingCause.ConveyedFocus);
                // When the move has already announced the insert, the flag is cleared and this
                // does nothing; otherwise it raises the waiting BeganInsertingRow.
                AnnounceInsertingRow();
            }
        }

        /// <summary>
        /// Set while BeganInsertingRow has to wait until EnterInputRow has run for the new row, so
        /// handlers see the values the form gives the new row.
        /// </summary>
        private bool m_InsertUnannounced;

        /// <summary>入力枠が入った行で始めた挿入を知らせる</summary>
        private void AnnounceInsertingRow()
        {
            if (m_InsertUnannounced)
            {
                m_InsertUnannounced = false;
                BeganInsertingRow?.Invoke(this, EventArgs.Empty);
            }
        }

        /// <summary>挿入を確定し、行を一つ増やす</summary>
        public virtual void CommitInsertRow()
        {
            if (!IsInsertingRow)
            {
                return;
            }
            int index = InsertRowIndex;
            Dictionary<string, object> values = new Dictionary<string, object>(m_InsertValues);
            IsInsertingRow = false;
            InsertRowIndex = -1;
            m_InsertValues.Clear();
            // Pads m_Values until index - 1 (at least row 0) exists, so the Insert below has a
            // place. Example: index 3 with 1 cached row pads the list to 3 entries, then the
            // insert row's values go in at 3.
            RowValues(Math.Max(0, index - 1), true);
            if (index <= m_Values.Count) m_Values.Insert(index, values);
            // Overrides are shifted only when the list reaches the index; a shorter list has no
            // overrides for later rows, so nothing needs to move.
            if (index <= m_Rows.Count) m_Rows.Insert(index, null);
            m_DataRowCount++;
            UpdateScrollBars();
            Invalidate();
            // Raised after the insert row has become an ordinary data row, so handlers already see
            // the new DataRowCount.
            CommittedInsertingRow?.Invoke(this, EventArgs.Empty);
        }

        /// <summary>挿入をやめる</summary>
        public virtual void RollbackInsertRow()
        {
            // RollbackedInsertingRow is raised only when an insert was really open; the helper
            // raises nothing, so DataRowCount and LastRowInsertMode use it to drop an insert
            // quietly.
            bool wasInserting = IsInsertingRow;
            RollbackInsertRowHelper();
            UpdateScrollBars();
            Invalidate();
            if (wasInserting)
            {
                RollbackedInsertingRow?.Invoke(this, EventArgs.Empty);
            }
        }

        /// <summary>挿入中の状態を捨てる</summary>
        protected virtual void RollbackInsertRowHelper()
        {
            // Clears the insert state and the insert row's values only; the input frame, scroll
            // bars and painting are left to the caller.
            IsInsertingRow = false;
            InsertRowIndex = -1;
            m_InsertValues.Clear();
        }

        /// <summary>行を消す</summary>
        public virtual void RemoveRow(int rowIndex)
        {
            if (rowIndex < 0 || rowIndex >= m_DataRowCount)
            {
                return;
            }
            HideEditor();
            // The cache and override lists may be shorter than DataRowCount, so each one is
            // shortened only when it holds that row.
            if (rowIndex < m_Values.Count) m_Values.RemoveAt(rowIndex);
            if (rowIndex < m_Rows.Count) m_Rows.RemoveAt(rowIndex);
            m_DataRowCount--;
            // The frame is cleared only when it falls past the last view row; otherwise it keeps
            // its row number, which now points at the next row.
            if (m_InputFrame.Y >= TotalRowCount)
            {
                m_InputFrame = new Point(-1, -1);
            }
            UpdateScrollBars();
            Invalidate();
            RemovedRow?.Invoke(this, new RowEventArgs(rowIndex));
        }

        #endregion

        #region 配置

        internal int CharWidthPx
        {
            // Rounded character width of the font, at least 1 px; cell X positions and widths
            // given in characters are multiplied by it.
            get { return Math.Max(1, (int)Math.Round(TextSizing.CharWidth(Font))); }
        }

        internal int LineHeightPx
        {
            // Line height of the font plus 4 px; for example a 15 px line gives 19 px, and cell Y
            // positions and heights in lines are multiplied by it.
            get { return TextSizing.LineHeight(Font) + 4; }
        }

        /// <summary>見出しの高さ（画素）</summary>
        public int HeadHeight
        {
            // Uses HeadTextHeight when it is set, otherwise the head columns' own line count.
            // Example: 1.5 lines at 19 px is 28.5, rounded up to 29 px.
            get { return (int)Math.Ceiling((HeadTextHeight > 0 ? HeadTextHeight : m_HeadColumns.HeightInLines) * LineHeightPx); }
        }

        /// <summary>一行の高さ（画素）</summary>
        public int RowHeight
        {
            // With no BodyTextHeight, a row is still at least one line high even when the columns
            // report 0 lines, so row arithmetic never divides by zero.
            get { return Math.Max(1, (int)Math.Ceiling((BodyTextHeight > 0 ? BodyTextHeight : Math.Max(1f, m_BodyColumns.HeightInLines)) * LineHeightPx)); }
        }

        /// <summary>合計の高さ（画素）</summary>
        public int FootHeight
        {
            get { return m_FootColumns.Count == 0 ? 0 : (int)Math.Ceiling((FootTextHeight > 0 ? FootTextHeight : m_FootColumns.HeightInLines) * LineHeightPx); }
        }

        private Rectangle ClientArea
        {
            get
            {
                // The area left after the visible scroll bars, never negative.
                int w = ClientSize.Width - (m_VScroll.Visible ? m_VScroll.Width : 0);
                int h = ClientSize.Height - (m_HScroll.Visible ? m_HScroll.Height : 0);
                return new Rectangle(0, 0, Math.Max(0, w), Math.Max(0, h));
            }
        }

        private Rectangle BodyRectangle
        {
            get
            {
                Rectangle client = ClientArea;
                // The part between head and foot. Example: client height 200, head 29 and foot 19
                // give a body starting at y 29 and 152 px high.
                return new Rectangle(0, HeadHeight, client.Width, Math.Max(0, client.Height - HeadHeight - FootHeight));
            }
        }

        private int TableWidthPx
        {
            // The widest of the three column sets; the scroll range and AdjustSize use it.
            get { return Math.Max(m_BodyColumns.ResizingWidth, Math.Max(m_HeadColumns.ResizingWidth, m_FootColumns.ResizingWidth)); }
        }

        /// <summary>列の左端（画素、スクロールを含む）</summary>
        private int ColumnLeft(TormetoColumnCollection columns, int index)
        {
            // Adds up the ResizingWidth of the columns before index. Example: widths 80, 120, 100,
            // one fixed begin column and a scroll of 50 put column 0 at 0 and column 2 at 200 - 50
            // = 150.
            int x = 0;
            for (int i = 0; i < index && i < columns.Count; i++)
            {
                x += columns[i].ResizingWidth;
            }
            if (columns == m_BodyColumns && FixEndColumnCount > 0 && index >= columns.Count - FixEndColumnCount)
            {
                // 終端に固定する列は、スクロールする列の表示の右に続ける
                Rectangle end = ViewClientFixEndColumnRectangle;
                int before = 0;
                for (int i = 0; i < columns.Count - FixEndColumnCount; i++) before += columns[i].ResizingWidth;
                // Starts from ViewClientFixEndColumnRectangle.X and adds the width of the
                // fixed-end columns that come before this one.
                return end.X + x - before;
            }
            // Fixed begin columns ignore horizontal scrolling; all later columns move left by the
            // bar's value.
            return index < FixBeginColumnCount ? x : x - m_HScroll.Value;
        }

        private Rectangle CellBounds(TormetoColumnCollection columns, TormetoCell cell, int top)
        {
            TormetoColumn column = cell.Column;
            int index = columns.IndexOf(column);
            int left = ColumnLeft(columns, index);
            // With no width of its own, a cell takes the rest of its column from its X. Example: a
            // 10-character column and a cell at X 2 give 8 characters; at 7 px per character that
            // is 56 px wide, starting 14 px from the column's left.
            float width = cell.TextWidth > 0 ? cell.TextWidth : column.TextWidth - cell.TextLocation.X;
            return new Rectangle(left + (int)Math.Round(cell.TextLocation.X * CharWidthPx), top + (int)Math.Round(cell.TextLocation.Y * LineHeightPx),
                Math.Max(1, (int)Math.Round(width * CharWidthPx)), Math.Max(1, (int)Math.Round(cell.TextHeight * LineHeightPx)));
        }

        /// <summary>本体のセルの画面上の位置</summary>
        public Rectangle GetCellRectangle(int rowIndex, string cellName)
        {
            TormetoCell cell = m_BodyColumns.GetCell(cellName);
            if (cell == null)
            {
                return Rectangle.Empty;
            }
            // rowIndex is a view row; rows above ViewRowStart get tops above the body, so the
            // result may lie outside the visible body.
            return CellBounds(m_BodyColumns, cell, BodyRectangle.Top + (rowIndex - m_ViewRowStart) * RowHeight);
        }

        /// <summary>本体のセルの位置（relativeTo の座標で）</summary>
        public Rectangle GetCellRectangle(Control relativeTo, int rowIndex, string cellName)
        {
            Rectangle r = GetCellRectangle(rowIndex, cellName);
            if (relativeTo == null || relativeTo == this || r.IsEmpty)
            {
                return r;
            }
            // Goes through screen coordinates, so relativeTo may be any control, not only a
            // parent.
            return relativeTo.RectangleToClient(RectangleToScreen(r));
        }

        /// <summary>入力の順のセル（TabIndex の順、同じ TabIndex は列とセルの並びの順）</summary>
        private List<TormetoCell> InputCells()
        {
            List<TormetoCell> cells = new List<TormetoCell>();
            foreach (TormetoColumn column in m_BodyColumns)
            {
                foreach (TormetoCell cell in column.Cells)
                {
                    cells.Add(cell);
                }
            }
            // OrderBy is a stable sort, so cells with the same TabIndex keep column-then-cell
            // order. The list is rebuilt on every call, and positions in it are what InputFrame.X
            // and the Points in cell events hold.
            return System.Linq.Enumerable.ToList(System.Linq.Enumerable.OrderBy(cells, cell => cell.TabIndex));
        }

        private void UpdateScrollBars()
        {
            int rows = TotalRowCount;
            int view = ViewRowCount;
            // Example: 30 view rows with 10 visible show the bar with Maximum 29 and LargeChange
            // 10, so the highest value the user can reach is 20, which matches the clamp of
            // ViewRowStart to 30 - 10.
            m_VScroll.Visible = VScrollAlwaysVisible || rows > view;
            m_VScroll.Minimum = 0;
            m_VScroll.Maximum = Math.Max(0, rows - 1);
            m_VScroll.LargeChange = Math.Max(1, view);
            m_VScroll.Enabled = rows > view;
            // Pulls the first row back so the last page is full, for example after rows were
            // removed.
            SetViewRowStart(Math.Max(0, Math.Min(m_ViewRowStart, Math.Max(0, rows - view))));
            // The value is assigned only inside the range, because ScrollBar.Value throws
            // ArgumentOutOfRangeException outside Minimum..Maximum.
            if (m_VScroll.Value != m_ViewRowStart && m_ViewRowStart <= m_VScroll.Maximum) m_VScroll.Value = m_ViewRowStart;
            int tableWidth = TableWidthPx;
            int clientWidth = ClientSize.Width - (m_VScroll.Visible ? m_VScroll.Width : 0);
            // The horizontal bar appears only when the table is wider than the client area, after
            // the vertical bar's width is taken away.
            m_HScroll.Visible = tableWidth > clientWidth;
            m_HScroll.Maximum = Math.Max(0, tableWidth);
            m_HScroll.LargeChange = Math.Max(1, clientWidth);
            // A hidden bar resets the offset, so columns scrolled out of view come back.
            if (!m_HScroll.Visible) m_HScroll.Value = 0;
        }

        /// <summary>列・セルの変更を反映する</summary>
        public virtual void UpdateTable()
        {
            UpdateControls(false);
        }

        /// <summary>配置を計算し直す</summary>
        public void UpdateLayout()
        {
            UpdateControls(true);
        }

        /// <summary>表示を更新する（DemandCellData で求めた値は捨て、表示のときに求め直す。SetCellValue で入れた値は残す）</summary>
        public void UpdateView()
        {
            // Only demanded values have a RowCellKey twin, so removing every prefixed key together
            // with its plain partner drops what DemandCellData gave while keeping what
            // SetCellValue stored. The keys are copied first because a dictionary cannot change
            // while it is being enumerated.
            foreach (Dictionary<string, object> values in m_Values)
            {
                foreach (string key in values == null ? new List<string>() : new List<string>(values.Keys))
                {
                    if (key.StartsWith(RowCellKey, StringComparison.Ordinal))
                    {
                        values.Remove(key);
                        values.Remove(key.Substring(RowCellKey.Length));
                    }
                }
            }
            UpdateControls(true);
        }

        /// <summary>配置を計算し直して再描画する（layoutOnly でなければ値も求め直す）</summary>
        protected virtual bool UpdateControls(bool layoutOnly)
        {
            // Without layoutOnly the whole cache is dropped, including values from SetCellValue.
            if (!layoutOnly)
            {
                m_Values.Clear();
            }
            UpdateScrollBars();
            // Derived tables may override this method; PlaceEditor calls back into it, so an
            // override takes part in every editor placement.
            PlaceEditor();
            Invalidate();
            return true;
        }

        protected override void OnResize(EventArgs e)
        {
            base.OnResize(e);
            // The visible row count and the bars depend on the client size, so both are worked out
            // again and the editor follows its cell.
            UpdateScrollBars();
            PlaceEditor();
        }

        protected override void OnFontChanged(EventArgs e)
        {
            base.OnFontChanged(e);
            // The editor uses the table's font, and row heights and character widths come from it,
            // so the layout is redone.
            m_Editor.Font = Font;
            UpdateControls(true);
        }

        /// <summary>縦にスクロールする（down が true で下へ）</summary>
        public void ScrollVertical(bool down, ScrollChangeType type)
        {
            int start;
            // Top, Home and First go to row 0. End and Bottom aim past the end and are pulled back
            // to the last full page. Page moves by ViewRowCount, and other types move by one row.
            // Example: 50 rows, 10 visible, at row 38, a Page down gives 48, clamped to 40.
            switch (type)
            {
                case ScrollChangeType.Top:
                case ScrollChangeType.Home:
                case ScrollChangeType.First:
                    start = 0;
                    break;
                case ScrollChangeType.End:
                case ScrollChangeType.Bottom:
                    start = TotalRowCount;
                    break;
                case ScrollChangeType.AllLine:
                    start = down ? TotalRowCount : 0;
                    break;
                case ScrollChangeType.Page:
                    start = m_ViewRowStart + (down ? ViewRowCount : -ViewRowCount);
                    break;
                default:
                    start = m_ViewRowStart + (down ? 1 : -1);
                    break;
            }
            SetViewRowStart(Math.Max(0, Math.Min(start, Math.Max(0, TotalRowCount - ViewRowCount))));
            UpdateScrollBars();
            PlaceEditor();
            Invalidate();
        }

        /// <summary>横にスクロールする（right が true で右へ）</summary>
        public void ScrollHorizontal(bool right)
        {
            if (!m_HScroll.Visible)
            {
                return;
            }
            // Steps eight characters at a time and stops at the last value the bar can reach,
            // Maximum - LargeChange + 1.
            int step = CharWidthPx * 8;
            int max = Math.Max(0, m_HScroll.Maximum - m_HScroll.LargeChange + 1);
            m_HScroll.Value = Math.Max(0, Math.Min(max, m_HScroll.Value + (right ? step : -step)));
            PlaceEditor();
            Invalidate();
        }

        /// <summary>セルが見えるようにスクロールする（X はセルの番号、Y は行）</summary>
        public void EnsureColumnVisible(Point point)
        {
            if (point.Y >= 0)
            {
                // Example: ViewRowStart 10 with 5 visible rows and target row 17 gives a new start
                // of 13, so row 17 becomes the last visible row.
                if (point.Y < m_ViewRowStart)
                {
                    SetViewRowStart(point.Y);
                }
                else if (point.Y >= m_ViewRowStart + ViewRowCount)
                {
                    SetViewRowStart(point.Y - ViewRowCount + 1);
                }
            }
            List<TormetoCell> cells = InputCells();
            if (point.X >= 0 && point.X < cells.Count && m_HScroll.Visible)
            {
                int index = m_BodyColumns.IndexOf(cells[point.X].Column);
                // Fixed begin columns do not scroll, so they are always in view horizontally.
                if (index >= FixBeginColumnCount)
                {
                    Rectangle r = CellBounds(m_BodyColumns, cells[point.X], 0);
                    // ColumnLeft already subtracts the scroll for the first scrolling column, so
                    // adding the scroll back gives the width of the fixed columns. Example: fixed
                    // width 100, scroll 40 and a cell left of 80 move the scroll to 40 - 20 = 20.
                    int fixWidth = ColumnLeft(m_BodyColumns, FixBeginColumnCount) + m_HScroll.Value;
                    int max = Math.Max(0, m_HScroll.Maximum - m_HScroll.LargeChange + 1);
                    if (r.Left < fixWidth) m_HScroll.Value = Math.Max(0, m_HScroll.Value - (fixWidth - r.Left));
                    else if (r.Right > ClientArea.Width) m_HScroll.Value = Math.Min(max, m_HScroll.Value + (r.Right - ClientArea.Width));
                }
            }
            // SetViewRowStart above does not move the bar, so the bar is brought back in line
            // here.
            UpdateScrollBars();
            PlaceEditor();
            Invalidate();
        }

        /// <summary>画面上の点にある本体のセル（なければ null）</summary>
        private TormetoCell HitBodyCell(Point p, out int rowIndex)
        {
            rowIndex = -1;
            Rectangle body = BodyRectangle;
            if (!body.Contains(p))
            {
                return null;
            }
            // Integer division picks the row under the point; a point below the last view row hits
            // nothing.
            rowIndex = m_ViewRowStart + (p.Y - body.Top) / RowHeight;
            if (rowIndex >= TotalRowCount)
            {
                rowIndex = -1;
                return null;
            }
            int top = body.Top + (rowIndex - m_ViewRowStart) * RowHeight;
            TormetoCell hit = null;
            foreach (TormetoCell cell in InputCells())
            {
                // 列より広いセルも、その列の外の点は隣の列のセルのもの
                if (cell.Column.Visible && CellBounds(m_BodyColumns, cell, top).Contains(p) && p.X < ColumnLeft(m_BodyColumns, m_BodyColumns.IndexOf(cell.Column) + 1))
                {
                    // 重なったセルでは入力できるセルのもの（枠だけのセルの下の入力のセル）
                    if (CanInputCell(rowIndex, cell))
                    {
                        return cell;
                    }
                    hit = hit ?? cell;
                }
            }
            // With no input cell under the point, the first matching cell in InputCells order is
            // returned.
            return hit;
        }

        /// <summary>画面上の点の行（なければ -1）</summary>
        public int GetBodyRowIndex(Point p)
        {
            Rectangle body = BodyRectangle;
            if (!body.Contains(p))
            {
                return -1;
            }
            // Unlike HitBodyCell, no cell has to be under the point; any point in the body that
            // falls on an existing view row gives that row.
            int row = m_ViewRowStart + (p.Y - body.Top) / RowHeight;
            return row < TotalRowCount ? row : -1;
        }

        /// <summary>本体（見出しと合計の間）の表示領域</summary>
        [Browsable(false)]
        public Rectangle ViewBodyRectangle
        {
            get { return BodyRectangle; }
        }

        /// <summary>
        /// 画面上の点 (x, y) にある本体の列と行を Point(列の番号, 行の番号) で返す（列・行がなければ -1）。
        /// dataRowOnly なら、データの行より下の点の行も -1 にする。
        /// </summary>
        public Point PointToColumn(int x, int y, bool dataRowOnly)
        {
            Rectangle body = BodyRectangle;
            // The row is not limited to existing rows unless dataRowOnly is set. Columns are
            // matched by their TextWidth in characters, while ColumnLeft adds up ResizingWidth,
            // and hidden columns are skipped.
            int row = y < body.Top || y >= body.Bottom ? -1 : m_ViewRowStart + (y - body.Top) / RowHeight;
            if (dataRowOnly && row >= TotalRowCount)
            {
                row = -1;
            }
            int column = -1;
            for (int i = 0; i < m_BodyColumns.Count; i++)
            {
                if (!m_BodyColumns[i].Visible) continue;
                int left = ColumnLeft(m_BodyColumns, i);
                if (x >= left && x < left + (int)Math.Round(m_BodyColumns[i].TextWidth * CharWidthPx))
                {
                    column = i;
                    break;
                }
            }
            return new Point(column, row);
        }

        #endregion

        #region 描画

        protected override void OnPaint(PaintEventArgs e)
        {
            // Nothing is painted while IsSuspnedPaint is true.
            if (IsSuspnedPaint)
            {
                return;
            }
            // m_Painting is cleared in finally, so an exception while painting does not leave
            // RedrawRow unable to invalidate.
            m_Painting = true;
            try
            {
                PaintView(e);
            }
            finally
            {
                m_Painting = false;
            }
        }

        /// <summary>描画中（描画中に求めた値で行を描き直させても、描き直しを続けない）</summary>
        private bool m_Painting;

        private void PaintView(PaintEventArgs e)
        {
            base.OnPaint(e);
            Graphics g = e.Graphics;
            Rectangle client = ClientArea;
            // Painting is clipped to the area left by the scroll bars.
            g.SetClip(client);
            // 見出し
            PaintColumns(g, m_HeadColumns, 0, -1, HeadRow, true);
            // 本体
            Rectangle body = BodyRectangle;
            // Body rows are clipped to the body, so a partly visible last row cannot spill onto
            // the foot.
            g.SetClip(Rectangle.Intersect(client, body));
            int rows = TotalRowCount;
            // Rows are painted from the first view row until one starts below the body.
            for (int row = m_ViewRowStart; row < rows; row++)
            {
                int top = body.Top + (row - m_ViewRowStart) * RowHeight;
                if (top > body.Bottom)
                {
                    break;
                }
                // The insert row uses the InsertRow override; other rows use their data row's
                // override when the list holds one.
                TormetoRow rowStyle = IsInsertingRow && row == InsertRowIndex ? InsertRow : (DataRow(row) < m_Rows.Count ? m_Rows[DataRow(row)] : null);
                PaintColumns(g, m_BodyColumns, top, row, rowStyle, false);
            }
            PaintSelectedRegion(g, ColumnDrawStartX);
            // 合計
            if (FootHeight > 0)
            {
                g.SetClip(client);
                // The foot sits at the bottom of the client area. Row number -2 marks the foot and
                // -1 the head, and PaintColumns picks the text source by these numbers.
                PaintColumns(g, m_FootColumns, client.Bottom - FootHeight, -2, FootRow, true);
            }
            // 入力枠
            PaintInputColumns(g, ColumnDrawStartX);
            g.ResetClip();
        }

        private void PaintColumns(Graphics g, TormetoColumnCollection columns, int top, int rowIndex, TormetoRow rowStyle, bool fixedArea)
        {
            // Alternate styles apply to odd view rows only, so head (-1) and foot (-2) never count
            // as alternate.
            bool alt = rowIndex >= 0 && rowIndex % 2 == 1;
            // 描く行のデータの行（挿入中の行はデータの行でないので DataRowCount）
            int dataRow = IsInsertingRow && rowIndex == InsertRowIndex ? m_DataRowCount : DataRow(rowIndex);
            foreach (TormetoColumn column in columns)
            {
                // 幅のない列（画面が幅を 0 にして隠した列）は描かず、値も求めません。
                if (!column.Visible || column.TextWidth <= 0)
                {
                    continue;
                }
                TormetoRowColumn rowColumn = rowStyle == null ? null : rowStyle.FindColumn(column.Name);
                // 列の中のセルは重なることがあります（行の見出しを載せる "_KOTEI" のセル）。背景をすべて塗ってから文字と罫線を描き、後のセルの背景が前のセルの文字を消さないようにします。
                List<Action> foregrounds = new List<Action>();
                foreach (TormetoCell cell in column.Cells)
                {
                    Rectangle r = CellBounds(columns, cell, top);
                    TormetoRowCell rowCell = null;
                    if (rowColumn != null) rowCell = rowColumn.Cells.Find(c => c.Name == cell.Name);
                    // Reading the value first runs DemandValue when nothing is cached, so the row
                    // cell it made can be picked up; an override set in the row comes first.
                    if (rowCell == null && dataRow >= 0 && dataRow < m_DataRowCount)
                    {
                        GetCellValue(dataRow, cell.Name);
                        rowCell = DemandedRowCell(dataRow, cell.Name);
                    }
                    // The first non-null style wins: the row cell, the cell's alternate or own
                    // style, the row column, the row override, the column, then the collection
                    // defaults. The alternate default applies only to body rows.
                    TormetoColumnStyle style = (rowCell != null ? rowCell.Style : null)
                        ?? (alt ? cell.AltStyle : null) ?? cell.Style
                        ?? (rowColumn != null ? rowColumn.Style : null)
                        ?? (rowStyle != null ? (alt ? rowStyle.AltStyle ?? rowStyle.Style : rowStyle.Style) : null)
                        ?? (alt ? column.AltStyle : null) ?? column.Style
                        ?? (alt && rowIndex >= 0 ? columns.DefaultAltStyle : null) ?? columns.DefaultStyle;
                    TormetoCellStyle cellStyle = (rowCell != null ? rowCell.CellStyle : null) ?? cell.CellStyle;
                    // A cell is drawn enabled only when the control, cell, column, row cell and
                    // row override all allow it.
                    bool enabled = Enabled && cell.Enabled && column.Enabled && (rowCell == null || rowCell.Enabled) && (rowStyle == null || rowStyle.Enabled);
                    bool locked = cell.Locked || (rowCell != null && rowCell.Locked) || (rowStyle != null && rowStyle.Locked && rowIndex >= 0);
                    Color back = style.BackColor.IsEmpty ? BackColor : style.BackColor;
                    Color fore = style.ForeColor.IsEmpty ? ForeColor : style.ForeColor;
                    // Disabled cells change color only when DisabledViewStyle is not Normal.
                    if (!enabled && DisabledViewStyle != DisabledViewStyle.Normal)
                    {
                        fore = DefaultLabelStyle.TableRowForeColorDisabled;
                    }
                    using (Brush b = new SolidBrush(back))
                    {
                        g.FillRectangle(b, r);
                    }
                    foregrounds.Add(() => {
                    string text;
                    // LockText comes first for locked cells, then FixText; otherwise the text
                    // source depends on the kind of row: body rows (0 or more), the foot (-2), or
                    // the head.
                    if (locked && cellStyle.LockText != null)
                    {
                        text = cellStyle.LockText;
                    }
                    else if (cellStyle.FixText != null)
                    {
                        text = cellStyle.FixText;
                    }
                    else if (rowIndex >= 0)
                    {
                        bool inserting = IsInsertingRow && rowIndex == InsertRowIndex;
                        // データの行の値のない文字のセル（Label）は名前を表示します（見出し・合計と同じ。名前を出さないセルは FixText を空にします）
                        text = dataRow < m_DataRowCount && cell.Type == CellType.Label && GetCellValue(dataRow, cell.Name) == null ? cell.Name
                            : dataRow < m_DataRowCount || inserting ? ViewFormatCellString(rowIndex, cell.Name) : string.Empty;
                    }
                    else if (rowIndex == -2)
                    {
                        object footValue = GetFootCellValue(cell.Name);
                        // 値のない数値・明細（Body）のセル（合計など）と、英数字だけのコードの中の名前（CellName など）のセルは空: 名前を表示するのは文字のセル（見出しと同じ）
                        text = footValue != null || TormetoCell.IsInputType(cell.Type) ? FormatValue(cell, footValue)
                            : cell.IsNumeric || cell.Type == CellType.Body || System.Text.RegularExpressions.Regex.IsMatch(cell.Name, "^[A-Za-z0-9_]+$") ? string.Empty : cell.Name;
                    }
                    else
                    {
                        object headValue;
                        // 値のない見出しの数値のセル（残高など）は空: 名前を表示するのは文字のセル
                        text = m_HeadValues.TryGetValue(cell.Name, out headValue) ? FormatValue(cell, headValue) : cell.IsNumeric ? string.Empty : cell.Name;
                    }
                    // In body rows, check cells draw a box from the view row's value; rows past
                    // the data rows, such as the trailing blank row, get null.
                    if (cell.IsCheck && !IsTextDraw(cell) && rowIndex >= 0)
                    {
                        using (StringFormat format = new StringFormat { Alignment = cellStyle.Alignment, LineAlignment = cellStyle.LineAlignment })
                        {
                            DrawCheckBox(g, dataRow < m_DataRowCount || IsInsertingRow && rowIndex == InsertRowIndex ? ViewCellValue(rowIndex, cell.Name) : null, style.Font ?? Font, r, format, enabled, locked);
                        }
                    }
                    else if (!(m_Editing && rowIndex == m_InputFrame.Y && rowIndex >= 0 && cell == CurrentCell))
                    {
                        if (cell.Type != CellType.Image)
                        {
                            // 画像のセルの値は画像の番号: 文字にはしない
                            DrawCellText(g, text, r, fore, cellStyle, cell, style.Font);
                        }
                        // CancelLine rows strike through non-empty text across the middle of the
                        // cell.
                        if (rowStyle != null && rowStyle.CancelLine && rowIndex >= 0 && text.Length > 0)
                        {
                            using (Pen pen = new Pen(fore))
                            {
                                g.DrawLine(pen, r.Left + 2, r.Top + r.Height / 2, r.Right - 3, r.Top + r.Height / 2);
                            }
                        }
                    }
                    if (cell.Type == CellType.Image && CellIamgeList != null && rowIndex >= 0)
                    {
                        object imageKey = ViewCellValue(rowIndex, cell.Name);
                        // The value picks an image by int index, by string key, or is itself an
                        // Image; anything else draws nothing.
                        Image image = imageKey is int index && index >= 0 && index < CellIamgeList.Images.Count ? CellIamgeList.Images[index]
                            : imageKey is string key && CellIamgeList.Images.ContainsKey(key) ? CellIamgeList.Images[key] : imageKey as Image;
                        if (image != null)
                        {
                            g.DrawImage(image, r.Left + (r.Width - image.Width) / 2, r.Top + (r.Height - image.Height) / 2, image.Width, image.Height);
                        }
                    }
                    // A drawn button appears on every body row; the real Button is laid only over
                    // the input cell.
                    if (cell.HasRefButton && rowIndex >= 0)
                    {
                        Rectangle button = RefButtonBounds(r);
                        ControlPaint.DrawButton(g, button, enabled ? ButtonState.Normal : ButtonState.Inactive);
                        TextRenderer.DrawText(g, "...", Font, button, SystemColors.ControlText, TextFormatFlags.HorizontalCenter | TextFormatFlags.VerticalCenter);
                    }
                    // The border is drawn last in each cell's foreground step, so later cells'
                    // backgrounds cannot cover it.
                    DrawBorder(g, r, cellStyle);
                    });
                }
                // Foregrounds run in cell order after every background of the column has been
                // filled.
                foregrounds.ForEach(draw => draw());
            }
        }

        /// <summary>参照ボタンの位置: コードのセルが桁数の右に取る 2 文字分（高さは行の高さ、18 画素まで）</summary>
        private Rectangle RefButtonBounds(Rectangle cell)
        {
            // Example: a cell 20 px high at 7 px per character gives a button min(20, 14) = 14 px
            // wide and min(20, 18) = 18 px high, centered with a top offset of 1 px.
            int width = Math.Min(cell.Height, 2 * CharWidthPx);
            int height = Math.Min(cell.Height, 18);
            return new Rectangle(cell.Right - width - 1, cell.Top + (cell.Height - height) / 2, width, height);
        }

        private void DrawCellText(Graphics g, string text, Rectangle r, Color fore, TormetoCellStyle cellStyle, TormetoCell cell, Font font)
        {
            if (string.IsNullOrEmpty(text))
            {
                return;
            }
            TextFormatFlags flags = TextFormatFlags.EndEllipsis | TextFormatFlags.NoPrefix;
            // Center and Far are kept. Near turns into right alignment for numeric cells other
            // than Text cells.
            flags |= cellStyle.Alignment == StringAlignment.Center ? TextFormatFlags.HorizontalCenter
                : cellStyle.Alignment == StringAlignment.Far || (cell.IsNumeric && cellStyle.Alignment == StringAlignment.Near && cell.Type != CellType.Text) ? TextFormatFlags.Right : TextFormatFlags.Left;
            flags |= cellStyle.LineAlignment == StringAlignment.Near ? TextFormatFlags.Top
                : cellStyle.LineAlignment == StringAlignment.Far ? TextFormatFlags.Bottom : TextFormatFlags.VerticalCenter;
            // Wrapping cells and multi-line labels break words; all others stay on one line with
            // an ellipsis at the end.
            flags |= cell.TextWrap || cell.Type == CellType.MultiLineLabel ? TextFormatFlags.WordBreak : TextFormatFlags.SingleLine;
            // Text keeps 2 px from the sides and 1 px from top and bottom of the cell.
            Rectangle inner = Rectangle.Inflate(r, -2, -1);
            if (cell.HasRefButton)
            {
                // コードは参照ボタンの左の桁数分に余白なしで描く（余白や省略記号を取るとコードの末尾が欠ける。はみ出しは後から描くボタンが隠す）
                inner = new Rectangle(r.X + 1, inner.Y, RefButtonBounds(r).X - r.X - 1, inner.Height);
                flags = (flags & ~TextFormatFlags.EndEllipsis) | TextFormatFlags.NoPadding | TextFormatFlags.NoClipping;
            }
            TextRenderer.DrawText(g, text, font ?? Font, inner, fore, flags);
        }

        private void DrawBorder(Graphics g, Rectangle r, TormetoCellStyle cellStyle)
        {
            // A cell draws no lines when its Border is None or no side is chosen.
            if (cellStyle.Border == BorderStyle.None || cellStyle.BorderSide == CellBorderSide.None)
            {
                return;
            }
            Color color = cellStyle.BorderColor.IsEmpty ? CellBorderColor : cellStyle.BorderColor;
            using (Pen pen = new Pen(color))
            {
                pen.DashStyle = cellStyle.BorderEx == CellBorderStyle.Dotted ? System.Drawing.Drawing2D.DashStyle.Dot : System.Drawing.Drawing2D.DashStyle.Solid;
                CellBorderSide side = cellStyle.BorderSide;
                // Lines lie on the cell's inside edge (Right - 1, Bottom - 1), so they stay within
                // its rectangle.
                if ((side & CellBorderSide.Left) != 0) g.DrawLine(pen, r.Left, r.Top, r.Left, r.Bottom - 1);
                if ((side & CellBorderSide.Top) != 0) g.DrawLine(pen, r.Left, r.Top, r.Right - 1, r.Top);
                if ((side & CellBorderSide.Right) != 0) g.DrawLine(pen, r.Right - 1, r.Top, r.Right - 1, r.Bottom - 1);
                if ((side & CellBorderSide.Bottom) != 0) g.DrawLine(pen, r.Left, r.Bottom - 1, r.Right - 1, r.Bottom - 1);
            }
            // Fixed3D adds a sunken inner edge on top of the chosen side lines.
            if (cellStyle.Border == BorderStyle.Fixed3D)
            {
                ControlPaint.DrawBorder3D(g, r, Border3DStyle.SunkenInner);
            }
        }

        #endregion

        #region 入力

        /// <summary>セルが入力できるか</summary>
        public bool CanInputCell(int rowIndex, TormetoCell cell)
        {
            // Fixed properties of the table, cell and column are checked first; these reads do not
            // call DemandCellData.
            if (cell == null || !Enabled || m_ReadOnly || !cell.EditMode || !cell.Enabled || cell.Locked || !cell.Column.Enabled || !cell.Column.Visible)
            {
                return false;
            }
            // The check runs against view rows, so the insert row and the trailing blank row can
            // be entered.
            if (rowIndex < 0 || rowIndex >= TotalRowCount)
            {
                return false;
            }
            bool inserting = IsInsertingRow && rowIndex == InsertRowIndex;
            // The row override locks, disables or makes the whole row read-only.
            TormetoRow row = inserting ? InsertRow : DataRow(rowIndex) < m_Rows.Count ? m_Rows[DataRow(rowIndex)] : null;
            if (row != null && (row.Locked || !row.Enabled || row.ReadOnly))
            {
                return false;
            }
            TormetoRowCell rowCell = row == null ? null : row.FindCell(cell.Name);
            // Data rows with no override cell get one from DemandCellData, so a handler can close
            // a cell on a single row.
            if (rowCell == null && !inserting && DataRow(rowIndex) < m_DataRowCount)
            {
                GetCellValue(DataRow(rowIndex), cell.Name);
                rowCell = DemandedRowCell(DataRow(rowIndex), cell.Name);
            }
            if (rowCell != null && (!rowCell.Enabled || rowCell.Locked || rowCell.ReadOnly || rowCell.EditMode == false))
            {
                return false;
            }
            return true;
        }

        /// <summary>入力中のセルの文字と選択範囲（編集していなければセルの表示の文字、末尾にカーソル）</summary>
        public InputControlState GetInputCellState()
        {
            // While editing, the live text and selection come from the TextBox.
            if (m_Editing && m_Editor.Visible)
            {
                return new InputControlState(m_Editor.Text, m_Editor.SelectionStart, m_Editor.SelectionLength);
            }
            TormetoCell cell = CurrentCell;
            // Without an edit, the text is the formatted value, with the caret placed at its end.
            string text = cell == null || m_InputFrame.Y < 0 ? string.Empty : ViewFormatCellString(m_InputFrame.Y, cell.Name);
            return new InputControlState(text, text.Length, 0);
        }

        /// <summary>セルに入る。検証で止められたら false。</summary>
        public virtual bool SetCellFocus(int rowIndex, string cellName)
        {
            List<TormetoCell> cells = InputCells();
            // The first cell with that name in TabIndex order is taken; unknown names and rows
            // outside the view rows give false.
            int index = cells.FindIndex(c => c.Name == cellName);
            if (index < 0 || rowIndex < 0 || rowIndex >= TotalRowCount)
            {
                return false;
            }
            // Inside the table's events MoveTo only records the request; it returns true when a
            // request could be recorded, and the move happens after the event.
            bool moved = MoveTo(new Point(index, rowIndex), Keys.None, ValidatingCause.ConveyedFocus);
            if (moved) FocusEditor();
            return moved;
        }

        /// <summary>最初の入力できるセルに入る</summary>
        public bool FocusFirst()
        {
            Focus();
            return MoveToFirstInputCell();
        }

        /// <summary>最初の行の最初の入力できるセルに入る（EnterFirstCellFocus の処理側が処理済みにしたら入らない）</summary>
        public bool MoveToFirstInputCell()
        {
            if (OnEnterFirstCellFocus())
            {
                return false;
            }
            List<TormetoCell> cells = InputCells();
            // Scans row by row, every cell of row 0 before row 1, and needs TabStop as well as
            // CanInputCell.
            for (int row = 0; row < TotalRowCount; row++)
            {
                for (int i = 0; i < cells.Count; i++)
                {
                    if (cells[i].TabStop && CanInputCell(row, cells[i]))
                    {
                        return MoveTo(new Point(i, row), Keys.None, ValidatingCause.ConveyedFocus);
                    }
                }
            }
            return false;
        }

        /// <summary>次の入力できるセルへ進む（なければ false）</summary>
        public bool NextInputCell()
        {
            // The Enter key is passed as keyData so handlers see this like a key press.
            return MoveNext(true, Keys.Enter);
        }

        /// <summary>前の入力できるセルへ戻る（なければ false）</summary>
        public bool PreviousInputCell()
        {
            return MoveNext(false, Keys.Shift | Keys.Enter);
        }

        /// <summary>入力中のセルの値を確定する（検証で止められたら false）</summary>
        public bool ValidateInputCellValue()
        {
            return CommitEdit(Keys.None, ValidatingCause.Application, false);
        }

        /// <summary>入力中の行を確定する（セルの値を確定し、LeaveInputRow で止められなければ true）</summary>
        public bool ValidateInputRow()
        {
            // leavingRow is true, so an insert row is validated even when its text did not change.
            if (!CommitEdit(Keys.None, ValidatingCause.Application, true))
            {
                return false;
            }
            if (m_InputFrame.Y < 0)
            {
                return true;
            }
            // LeaveInputRow is raised without moving; the frame stays on the row whatever the
            // handler decides.
            InputRowEventArgs e = new InputRowEventArgs(m_InputFrame.Y, RowState(m_InputFrame.Y), Keys.None);
            OnLeaveInputRow(e);
            return !e.Cancel;
        }

        /// <summary>入力中のセルの参照ボタンを押したことにする</summary>
        public void PerformRefClick()
        {
            TormetoCell cell = CurrentCell;
            if (cell != null && m_InputFrame.Y >= 0)
            {
                // Raised only when there is a current cell on a real row.
                ClickRefButton?.Invoke(this, new CellEventArgs(m_InputFrame, cell.Name));
            }
        }

        /// <summary>状態のメッセージ（入力中のセルの案内）</summary>
        public string GetStandardMessage()
        {
            TormetoCell cell = CurrentCell;
            if (cell == null)
            {
                return string.Empty;
            }
            return cell.HasRefButton ? "F8キーで参照できます。" : string.Empty;
        }

        private TableRowState RowState(int rowIndex)
        {
            // The insert row and rows past the data rows, such as the trailing blank row, are
            // Unadded; data rows are Added.
            if (IsInsertingRow && rowIndex == InsertRowIndex) return TableRowState.Unadded;
            return DataRow(rowIndex) >= m_DataRowCount ? TableRowState.Unadded : TableRowState.Added;
        }

        private bool MoveNext(bool forward, Keys keyData)
        {
            return MoveNext(forward, keyData, m_InputFrame.X);
        }

        /// <summary>入力中の行の startIndex 番目の入力セルから次（前）の入力できるセルへ移る</summary>
        private bool MoveNext(bool forward, Keys keyData, int startIndex)
        {
            // With no input row the search starts from row 0. A startIndex of -1 makes a
            // horizontal search begin with the row's first cell.
            Point next = NextInputPoint(new Point(startIndex, Math.Max(0, m_InputFrame.Y)), forward);
            bool moved = next.X >= 0 && MoveTo(next, keyData, ValidatingCause.Key);
            if (moved) FocusEditor();
            return moved;
        }

        /// <summary>from（X は入力セルの番号、Y は行）の次（前）の入力できるセル（なければ X が -1）</summary>
        private Point NextInputPoint(Point from, bool forward)
        {
            List<TormetoCell> cells = InputCells();
            int row = from.Y;
            int index = from.X;
            int total = TotalRowCount;
            // Vertical modes step down or up the rows and then move on to the next cell;
            // horizontal mode steps through the cells and then the rows.
            bool vertical = m_InputDirection == InputDirection.Vertical || m_InputDirection == InputDirection.Down || m_InputDirection == InputDirection.Up;
            // The step limit covers a full pass over every cell of every row. The search does not
            // wrap past either end of the table. Example: horizontal, 3 cells, forward from (2, 0)
            // tries (0, 1) next.
            for (int step = 0; step < cells.Count * Math.Max(1, total) + 1; step++)
            {
                if (vertical)
                {
                    row += forward ? 1 : -1;
                    if (row >= total) { row = 0; index++; }
                    if (row < 0) { row = total - 1; index--; }
                }
                else
                {
                    index += forward ? 1 : -1;
                    if (index >= cells.Count) { index = 0; row++; }
                    if (index < 0) { index = cells.Count - 1; row--; }
                }
                if (row < 0 || row >= total || index < 0 || index >= cells.Count)
                {
                    break;
                }
                if (cells[index].TabStop && CanInputCell(row, cells[index]))
                {
                    return new Point(index, row);
                }
            }
            return new Point(-1, -1);
        }

        /// <summary>セルを移る。確定・行の出入りを済ませて移れたら true。</summary>
        private bool MoveTo(Point target, Keys keyData, ValidatingCause cause)
        {
            if (m_InEvent)
            {
                // セルを離れるとき（LostCellFocus・LeaveInputRow）にフォームが SetCellFocus で求めたセルへは、その後で移る
                bool requested = m_MoveRequestable && cause == ValidatingCause.ConveyedFocus;
                if (requested) m_RequestedFrame = target;
                return requested;
            }
            Point old = m_InputFrame;
            // 入力中のセルそのもののクリックはセルを離れない（クリックはセルの上のエディターに入る）
            if (target == old && keyData == Keys.None && cause == ValidatingCause.ConveyedFocus && m_Editor.Visible)
            {
                FocusEditor();
                return true;
            }
            // First guess at whether the row changes; CommitEdit uses it to validate even
            // unchanged text when leaving an insert row.
            bool leavingRow = old.Y >= 0 && old.Y != target.Y;
            if (!CommitEdit(keyData, cause, leavingRow))
            {
                return false;
            }
            List<TormetoCell> cells = InputCells();
            // From here on, handlers that call SetCellFocus only record a target in
            // m_RequestedFrame.
            m_InEvent = true;
            m_MoveRequestable = true;
            m_RequestedFrame = null;
            try
            {
                if (old.X >= 0 && old.X < cells.Count && old.Y >= 0)
                {
                    OnLostCellFocus(new CellEventArgs(old, cells[old.X].Name));
                }
                // A cell asked for during LostCellFocus replaces the target.
                if (m_RequestedFrame.HasValue)
                {
                    target = m_RequestedFrame.Value;
                }
                else if (!CanInputCell(target.Y, cells[target.X]) && cause == ValidatingCause.Key && keyData != Keys.Up && keyData != Keys.Down)
                {
                    // フォームが離れるセルの処理で入れなくしたセルは飛ばして、その次のセルへ進む（上下キーは入力枠を同じ列の隣の行へ移すだけ）
                    Point next = NextInputPoint(target, (keyData & Keys.Shift) == 0);
                    target = next.X >= 0 ? next : target;
                }
                m_RequestedFrame = null;
                leavingRow = old.Y >= 0 && old.Y != target.Y;
                if (leavingRow)
                {
                    // A snapshot taken before LeaveInputRow, so the code below can tell whether
                    // the form rolled back the insert while handling it.
                    int insertAt = IsInsertingRow ? InsertRowIndex : -1, dataRows = m_DataRowCount;
                    InputRowEventArgs leave = new InputRowEventArgs(old.Y, RowState(old.Y), keyData);
                    OnLeaveInputRow(leave);
                    if (leave.Cancel && !(m_RequestedFrame.HasValue && m_RequestedFrame.Value.Y == old.Y))
                    {
                        ShowEditor();
                        return false;
                    }
                    // 行を離れるのを止めたフォームが行の中のセルを求めたら、そのセルへ移る
                    target = leave.Cancel ? m_RequestedFrame.Value : target;
                    // フォームが確定も取り消しもしないで離れた挿入中の行（最終の空行でない）は、挿入をやめる
                    if (!leave.Cancel && IsInsertingRow && old.Y == InsertRowIndex && InsertRowIndex < m_DataRowCount) RollbackInsertRow();
                    // 離れる行でフォームが挿入をやめたら（確定しないで）、挿入中の行の下の行は一つ上のデータの行に戻る
                    if (!leave.Cancel && insertAt >= 0 && !IsInsertingRow && m_DataRowCount == dataRows && target.Y > insertAt) target.Y--;
                    // 行を離れたら、移る行が離れた行と同じ番号になっても（挿入をやめた最終の空行の下の空行）その行に入る（最終の空行なら新しい行を始める）
                    leavingRow = !leave.Cancel;
                }
                // Requests made after this point, such as from EnterInputRow, are refused.
                m_MoveRequestable = false;
                // The frame is set before EnterInputRow, so handlers read the new row from
                // InputRow.
                m_InputFrame = target;
                if (old.Y != target.Y || leavingRow)
                {
                    // フォームが確定も取り消しもしないで離れた最終の空行は、挿入をやめる
                    if (LastRowInsertMode && IsInsertingRow && old.Y == InsertRowIndex && InsertRowIndex == m_DataRowCount)
                    {
                        RollbackInsertRow();
                    }
                    // 最終の空行に入ると行の挿入を始める
                    if (LastRowInsertMode && !IsInsertingRow && target.Y == m_DataRowCount)
                    {
                        m_InsertUnannounced = true;
                        // m_InEvent is set, so BeginInsertRow only opens the insert row at the
                        // same view row and leaves BeganInsertingRow waiting.
                        BeginInsertRow(m_DataRowCount);
                    }
                    OnEnterInputRow(new InputRowEventArgs(target.Y, RowState(target.Y), keyData));
                    // BeganInsertingRow follows EnterInputRow, so handlers see the row the form
                    // has just set up.
                    AnnounceInsertingRow();
                    InputRowChanged?.Invoke(this, EventArgs.Empty);
                }
                // With MultiSelectMode and Shift held, the existing selection is kept.
                if (!MultiSelectMode || (ModifierKeys & Keys.Shift) == 0)
                {
                    // 入力枠の行は行全体を選ぶ（行の中で移っても新しい選択にならない）
                    bool wholeRow = SelectColumnsMode || SelectRowMode || InputFrameMode;
                    int column = m_BodyColumns.IndexOf(cells[target.X].Column);
                    SelectedArea = wholeRow ? new Rectangle(0, target.Y, m_BodyColumns.Count, 1) : new Rectangle(column, target.Y, 1, 1);
                }
                EnsureColumnVisible(target);
                // 入力できるセルのない行（入力枠だけの行）のセルには入らない（入り直したときに ReenterInputRow が知らせる）
                if (cells.Exists(c => CanInputCell(target.Y, c))) GotCellFocus?.Invoke(this, new CellEventArgs(target, cells[target.X].Name));
                InputFrameChanged?.Invoke(this, EventArgs.Empty);
            }
            finally
            {
                m_InEvent = false;
                m_MoveRequestable = false;
            }
            // The editor is shown after all events, so it shows any values the handlers put in.
            ShowEditor();
            Invalidate();
            return true;
        }

        /// <summary>
        /// 入力枠だけがある行（入力できるセルがない）をもう一度選ぶと、EnterInputRow でフォームにその行へ入り直させる。
        /// 止められなければ入力枠のセル（入れなければ行の最初の入力できるセル）の入力にして true。
        /// </summary>
        private bool ReenterInputRow(Keys keyData)
        {
            TormetoCell cell = CurrentCell;
            List<TormetoCell> cells = InputCells();
            int row = m_InputFrame.Y;
            // Runs only on a frame-only row (no cell in it can be entered) and outside the table's
            // events.
            if (cell == null || row < 0 || m_InEvent || CanInputCell(row, cell) || cells.Exists(c => CanInputCell(row, c)))
            {
                return false;
            }
            InputRowEventArgs e = new InputRowEventArgs(row, RowState(row), keyData);
            OnEnterInputRow(e);
            if (e.Cancel)
            {
                return false;
            }
            // The form may have opened cells during EnterInputRow; if the frame's cell is still
            // closed, the frame moves to the first open TabStop cell.
            if (!CanInputCell(row, cell))
            {
                // 選んだ範囲（行）はそのままで、入力枠だけを行の最初の入力できるセルへ
                int index = cells.FindIndex(c => c.TabStop && CanInputCell(row, c));
                if (index < 0)
                {
                    return false;
                }
                SetInputFrameCore(new Point(index, row));
                cell = cells[index];
            }
            GotCellFocus?.Invoke(this, new CellEventArgs(m_InputFrame, cell.Name));
            ShowEditor();
            Invalidate();
            return true;
        }

        private bool m_MoveRequestable;
        private Point? m_RequestedFrame;

        /// <summary>編集中の値を確定する（ValidatingCell で止められたら false）</summary>
        private bool CommitEdit(Keys keyData, ValidatingCause cause, bool leavingRow, bool raiseValidating = true)
        {
            if (!m_Editing)
            {
                // 入力できるセルのない行（入力枠だけの行）を離れるときも、入力枠のセルを値を変えないで検証する（フォームはこの検証で、前にキーで確定したセルの移り先を捨てる）
                TormetoCell frameCell = CurrentCell;
                int frameRow = m_InputFrame.Y;
                if (!leavingRow || !raiseValidating || frameCell == null || frameRow < 0 || InputCells().Exists(c => CanInputCell(frameRow, c)))
                {
                    return true;
                }
                object frameValue = ViewCellValue(frameRow, frameCell.Name);
                CancelCellEventArgs frameArgs = new CancelCellEventArgs(m_InputFrame, frameCell.Name, frameValue, frameValue, keyData, cause, true);
                m_InEvent = true;
                try
                {
                    OnValidatingCell(frameArgs);
                }
                finally
                {
                    m_InEvent = false;
                }
                // A refusal still lets the move go on when MoveForCancel is set, except for
                // Application commits, which do not move.
                return !frameArgs.Cancel || frameArgs.MoveForCancel && cause != ValidatingCause.Application;
            }
            TormetoCell cell = CurrentCell;
            if (cell == null || m_InputFrame.Y < 0)
            {
                HideEditor();
                return true;
            }
            // The text comes from whichever editor is showing.
            string editText = m_ComboEditor.Visible ? m_ComboEditor.Text : m_Editor.Text;
            // Leading and trailing half-width and ideographic spaces are trimmed when the cell
            // asks for it.
            if (cell.TrimStartMode) editText = editText.TrimStart(' ', '\u3000');
            if (cell.TrimEndMode) editText = editText.TrimEnd(' ', '\u3000');
            // Only all-digit text is zero-filled. Example: "42" with FillZeroLength 5 becomes
            // "00042"; with no fill length, LimitLength is used.
            if (cell.FillZeroFlag && editText.Length > 0 && editText.Trim('0', '1', '2', '3', '4', '5', '6', '7', '8', '9').Length == 0)
            {
                int length = cell.FillZeroLength > 0 ? cell.FillZeroLength : cell.LimitLength;
                if (length > 0) editText = editText.PadLeft(length, '0');
            }
            // A combo gives its selected item, or its text when nothing is selected.
            object newValue = m_ComboEditor.Visible ? (m_ComboEditor.SelectedItem ?? (object)editText) : ParseValue(cell, editText);
            if (cell.Type == CellType.Date && editText.Trim().Length > 0)
            {
                TormetoDate parser = new TormetoDate { DisplayStyle = cell.DateDisplayStyle, CalendarStyle = cell.DateCalendarStyle };
                int year, month, day;
                if (parser.TryParse(editText, out year, out month, out day))
                {
                    DateCellFixInputDateEventArgs fix = new DateCellFixInputDateEventArgs(m_InputFrame, cell.Name, year, month, day);
                    FixInputDateCell?.Invoke(this, fix);
                    // A date that parses is handed to FixInputDateCell, and the handler's
                    // FixedDate becomes the value to validate.
                    newValue = fix.FixedDate;
                }
                else
                {
                    // 日付でない文字は確定しない（日付の入力欄と同じく、セルに留まって選び直させる）
                    parser.Dispose();
                    m_Editor.Focus();
                    m_Editor.SelectAll();
                    return false;
                }
                parser.Dispose();
            }
            // "Unchanged" compares the formatted start value with both the raw and the trimmed or
            // filled text.
            string oldText = FormatValue(cell, m_EditStartValue);
            // Example: "00042" filled from "42" counts as changed, since the raw text differs from
            // the filled text.
            bool unchanged = (m_ComboEditor.Visible ? m_ComboEditor.Text : m_Editor.Text) == oldText && editText == oldText;
            // キーやクリックで移るときとプログラムが挿入中の行を確定するときは値が変わらなくても検証する（空欄のセルの既定値や、最後のセルでの行の確定、セルを離れた後の移り先はフォームが検証で決める）
            if (unchanged) newValue = m_EditStartValue;
            // 空の日付のセルは空の日付（IntDate.Empty）で渡す（フォームは日付のセルの値を日付として受け取る）
            if (cell.Type == CellType.Date && !m_ComboEditor.Visible && (newValue == null || newValue is DBNull || newValue as string == string.Empty)) newValue = TORMETO.BaseFramework.IntDate.Empty;
            // Unchanged Application commits return without ValidatingCell, except when leaving an
            // insert row.
            if (unchanged && cause == ValidatingCause.Application && !(leavingRow && IsInsertingRow && InsertRowIndex == m_InputFrame.Y))
            {
                HideEditor();
                return true;
            }
            // 数値（Number/Numeric）のセルは打った数字のまま（桁区切りなし）渡す（フォームは文字として読む。空は string.Empty）。表には数値で持つ
            bool asText = !m_ComboEditor.Visible && IsCountCell(cell);
            if (asText) editText = editText.Replace(",", string.Empty);
            // The old value is the value at the start of editing, not the last value stored.
            CancelCellEventArgs e = new CancelCellEventArgs(m_InputFrame, cell.Name, m_EditStartValue, asText ? editText : newValue, keyData, cause, leavingRow);
            // Cleared before the handlers run, so only a SetCellValue made during this validation
            // counts.
            m_CellValueSetInValidating = false;
            m_InEvent = true;
            try
            {
                if (raiseValidating) OnValidatingCell(e);
            }
            finally
            {
                m_InEvent = false;
            }
            if (e.Cancel)
            {
                // MoveForCancel: 取り消しても（値を戻して）移る。値の確定だけ（Application）は移らないので取り消しで止まる
                if (e.MoveForCancel && cause != ValidatingCause.Application)
                {
                    // The editor text goes back to the old value, and nothing is stored.
                    m_Editor.Text = oldText;
                    HideEditor();
                    return true;
                }
                // The edit stays open with its text selected, so the user can fix it.
                m_Editor.Focus();
                m_Editor.SelectAll();
                return false;
            }
            // 検証でフォームがセルに入れた値（前の行から引き継いだコードなど）は、エディタの文字で上書きしない
            if (m_CellValueSetInValidating) e.NewValue = ViewCellValue(m_InputFrame.Y, cell.Name);
            // If the handler left NewValue as the passed text, the parsed value is stored; a value
            // the handler set is stored as it is.
            object stored = asText && Equals(e.NewValue, editText) ? newValue : e.NewValue;
            // 変わらない値は表に残さない（入力中の行の DemandCellData で求めた値は、行を離れたら元の値を求め直す）
            if (!unchanged || !Equals(stored, m_EditStartValue)) SetViewCellValueCore(m_InputFrame.Y, cell.Name, stored);
            // Later commits on this cell compare against the value just stored.
            m_EditStartValue = stored;
            HideEditor();
            ValidatedCell?.Invoke(this, new CellEventArgs(m_InputFrame, cell.Name));
            Invalidate();
            return true;
        }

        private void ShowEditor()
        {
            TormetoCell cell = CurrentCell;
            // Check cells never get an editor; Space and clicks toggle them.
            if (cell == null || !CanInputCell(m_InputFrame.Y, cell) || cell.IsCheck)
            {
                HideEditor();
                return;
            }
            // Taken from the view row, so the insert row starts from its own values.
            m_EditStartValue = ViewCellValue(m_InputFrame.Y, cell.Name);
            if (cell.SelectItems != null)
            {
                m_EditorChanging = true;
                m_ComboEditor.Items.Clear();
                m_ComboEditor.Items.AddRange(cell.SelectItems);
                // A null start value picks DefaultItemIndex; otherwise the item is matched by
                // equality or by its string form, and -1 means no selection.
                int index = m_EditStartValue == null ? cell.DefaultItemIndex : Array.FindIndex(cell.SelectItems, item => Equals(item, m_EditStartValue) || Convert.ToString(item) == Convert.ToString(m_EditStartValue));
                m_ComboEditor.SelectedIndex = index >= 0 && index < m_ComboEditor.Items.Count ? index : -1;
                m_EditorChanging = false;
                m_Editing = true;
                PlaceEditor();
                // Focus is taken only when the table already has it, so moves made by code do not
                // pull focus from other controls.
                if (Focused || ContainsFocus) m_ComboEditor.Focus();
                return;
            }
            ShowEditorValue();
            m_Editor.ImeMode = cell.ImeMode;
            m_Editor.TextAlign = cell.IsNumeric ? HorizontalAlignment.Right : HorizontalAlignment.Left;
            m_Editing = true;
            PlaceEditor();
            m_Editor.Visible = true;
            if (Focused || ContainsFocus)
            {
                m_Editor.Focus();
                m_Editor.SelectAll();
            }
        }

        /// <summary>キーボードが表の中（参照ボタンなど）か、フォームのどこにもなければ（参照の一覧を閉じた後など）、入力中のセルのエディターに渡す</summary>
        private void FocusEditor()
        {
            Form form = FindForm();
            if (m_Editor.Visible && !m_Editor.Focused && (ContainsFocus || form != null && !form.ContainsFocus))
            {
                m_Editor.Focus();
                m_Editor.SelectAll();
            }
        }

        private void ShowEditorValue()
        {
            TormetoCell cell = CurrentCell;
            m_EditorChanging = true;
            // 選択を先頭へ畳んでから値を替える（折り返した行にまたがる選択のままでは、Mono の TextBox が値の入れ替えで落ちる）
            m_Editor.Select(0, 0);
            // m_EditorChanging is set around this, so the change is not reported as
            // CellValueChanged.
            m_Editor.Text = cell == null ? string.Empty : FormatValue(cell, ViewCellValue(m_InputFrame.Y, cell.Name));
            m_EditorChanging = false;
        }

        private void HideEditor()
        {
            m_Editing = false;
            m_RefButton.Visible = false;
            // Focus goes back to the table when the hidden control had it, so keys keep reaching
            // ProcessTableKey.
            if (m_ComboEditor.Visible)
            {
                bool comboFocus = m_ComboEditor.Focused;
                m_ComboEditor.Visible = false;
                if (comboFocus) Focus();
            }
            if (m_Editor.Visible)
            {
                bool hadFocus = m_Editor.Focused;
                m_Editor.Visible = false;
                if (hadFocus)
                {
                    Focus();
                }
            }
        }

        /// <summary>入力のコントロールを置き直す（UpdateControls(true) を通すので、派生の表は置き方を変えられる）</summary>
        private void PlaceEditor()
        {
            // When called from outside, this runs UpdateControls(true) with m_PlacingEditor set;
            // UpdateControls calls PlaceEditor again, which then places the editor directly.
            // UpdateControls therefore runs twice, and an override of it wraps every placement.
            if (m_PlacingEditor)
            {
                PlaceEditorCore();
                return;
            }
            m_PlacingEditor = true;
            try
            {
                UpdateControls(true);
            }
            finally
            {
                m_PlacingEditor = false;
            }
        }

        private bool m_PlacingEditor;

        private void PlaceEditorCore()
        {
            TormetoCell cell = CurrentCell;
            if (!m_Editing || cell == null)
            {
                return;
            }
            Rectangle r = GetCellRectangle(m_InputFrame.Y, cell.Name);
            // The editor is shown only while its cell's rectangle meets the body, so scrolling the
            // cell away hides it.
            PlaceEditorAt(cell, r, m_Editing && BodyRectangle.IntersectsWith(r));
        }

        /// <summary>入力のコントロール（と参照ボタン）をセルの位置 r に置く</summary>
        private void PlaceEditorAt(TormetoCell cell, Rectangle r, bool visible)
        {
            if (cell.HasRefButton)
            {
                Rectangle button = RefButtonBounds(r);
                m_RefButton.Bounds = button;
                m_RefButton.Visible = visible;
                // The text area gives up the button's width plus 1 px.
                r.Width -= button.Width + 1;
            }
            if (cell.SelectItems != null)
            {
                m_ComboEditor.SetBounds(r.X + 1, r.Y + 1, Math.Max(4, r.Width - 2), r.Height - 2);
                m_ComboEditor.Visible = visible;
                return;
            }
            // The editor sits 3 px inside the cell, or 1 px at the sides when a button is there.
            Rectangle inner = Rectangle.Inflate(r, cell.HasRefButton ? -1 : -3, -3);
            m_Editor.Multiline = cell.MultilineText;
            // A single-line editor uses its preferred height, centered vertically. Example: an
            // inner height of 24 with a preferred height of 18 puts it 3 px down.
            int height = cell.MultilineText ? inner.Height : m_Editor.PreferredHeight;
            m_Editor.SetBounds(inner.X, inner.Y + Math.Max(0, (inner.Height - height) / 2), Math.Max(4, inner.Width), Math.Min(inner.Height, height));
            m_Editor.Visible = visible;
        }

        private void Editor_TextChanged(object sender, EventArgs e)
        {
            // No event while code is changing the text, when no edit is open, or while
            // m_ValueChangedEventEnabled is off.
            if (m_EditorChanging || !m_Editing || !m_ValueChangedEventEnabled)
            {
                return;
            }
            TormetoCell cell = CurrentCell;
            if (cell != null)
            {
                CellValueChanged?.Invoke(this, new EditingCellEventArgs(m_InputFrame, cell.Name, m_EditStartValue, ParseValue(cell, m_Editor.Text)));
            }
        }

        /// <summary>フォームが打った文字として読む数値のセル（小数の桁がなければ小数点を打たせない）</summary>
        private static bool IsCountCell(TormetoCell cell)
        {
            return cell.Type == CellType.Number || cell.Type == CellType.Numeric;
        }

        private void Editor_KeyPress(object sender, KeyPressEventArgs e)
        {
            TormetoCell cell = CurrentCell;
            // Backspace and other control characters pass without checks.
            if (cell == null || char.IsControl(e.KeyChar))
            {
                return;
            }
            // Numeric cells accept digits and commas, "." when the cell has decimal digits or is
            // not a count cell, and "-" when AllowMinus is set or MinLimit is below 0.
            bool allowed = cell.IsNumeric
                ? (char.IsDigit(e.KeyChar) || (e.KeyChar == '.' && (cell.DecimalDigit > 0 || !IsCountCell(cell))) || e.KeyChar == ',' || (e.KeyChar == '-' && (cell.AllowMinus || cell.MinLimit < 0)))
                : TextFilter.IsAllowed(e.KeyChar, cell.AllowTextFlags);
            if (!allowed || (cell.DenyChars != null && Array.IndexOf(cell.DenyChars, e.KeyChar) >= 0))
            {
                e.Handled = true;
                return;
            }
            // Text starting with "-" uses MinusLimitLength when it is set.
            int limit = m_Editor.Text.StartsWith("-") && cell.MinusLimitLength > 0 ? cell.MinusLimitLength : cell.LimitLength;
            if (limit > 0)
            {
                // 選んだ文字数は SelectedText で数える（Mono の SelectionLength は折り返しの行送りも数え、文字列を越える）
                string rest = m_Editor.Text.Remove(m_Editor.SelectionStart, m_Editor.SelectedText.Length);
                // The length left after removing the selection, without commas, plus the typed
                // character, counted by TextSizing.ByteLength, must not go over the limit.
                if (TextSizing.ByteLength(rest.Replace(",", string.Empty)) + TextSizing.ByteLength(e.KeyChar.ToString()) > limit)
                {
                    e.Handled = true;
                }
            }
        }

        protected override bool IsInputKey(Keys keyData)
        {
            // Arrow and page keys reach OnKeyDown instead of being used to move focus between
            // controls.
            switch (keyData & Keys.KeyCode)
            {
                case Keys.Up:
                case Keys.Down:
                case Keys.Left:
                case Keys.Right:
                case Keys.PageUp:
                case Keys.PageDown:
                    return true;
            }
            return base.IsInputKey(keyData);
        }

        protected override bool ProcessDialogKey(Keys keyData)
        {
            // Enter and Tab arrive here as dialog keys; when the table takes them, the form does
            // not move focus.
            if (ProcessTableKey(keyData))
            {
                return true;
            }
            return base.ProcessDialogKey(keyData);
        }

        protected override void OnKeyDown(KeyEventArgs e)
        {
            base.OnKeyDown(e);
            if (!e.Handled && ProcessTableKey(e.KeyData))
            {
                e.Handled = true;
            }
        }

        protected override void OnKeyPress(KeyPressEventArgs e)
        {
            base.OnKeyPress(e);
            // 入力枠にいて編集していないとき、打った文字から編集を始める
            if (!e.Handled && !char.IsControl(e.KeyChar) && !m_Editing && CurrentCell != null && CanInputCell(m_InputFrame.Y, CurrentCell))
            {
                ShowEditor();
                if (m_Editing)
                {
                    // The typed character replaces the cell's text, with the caret placed after
                    // it.
                    m_Editor.Text = e.KeyChar.ToString();
                    m_Editor.SelectionStart = m_Editor.Text.Length;
                    e.Handled = true;
                }
            }
        }

        private bool ProcessTableKey(Keys keyData)
        {
            TormetoCell cell = CurrentCell;
            Keys key = keyData & Keys.KeyCode;
            // Special keys, F1 to F12 and Ctrl combinations go to SpecialKeyDown first, with the
            // editor's selection; Handled stops all further handling.
            if (cell != null && m_InputFrame.Y >= 0 && (key == Keys.F8 || key == Keys.Space || key == Keys.Escape || key == Keys.Delete || key >= Keys.F1 && key <= Keys.F12 || (keyData & Keys.Control) != 0))
            {
                SpecialKeyEventArgs special = new SpecialKeyEventArgs(m_InputFrame, cell.Name, keyData,
                    m_Editing ? m_Editor.SelectionStart : 0, m_Editing ? m_Editor.SelectionLength : 0);
                SpecialKeyDown?.Invoke(this, special);
                if (special.Handled)
                {
                    return true;
                }
                // F8 goes to ClickF8Key when it has a handler, otherwise to the reference button's
                // event.
                if (key == Keys.F8 && !cell.SuppressF8Key && (cell.HasRefButton || ClickF8Key != null))
                {
                    if (ClickF8Key != null)
                    {
                        ClickF8Key(this, new CellEventArgs(m_InputFrame, cell.Name));
                    }
                    else
                    {
                        PerformRefClick();
                    }
                    return true;
                }
                if (key == Keys.Escape && m_Editing)
                {
                    // Escape puts back the stored value and selects it, and keeps the edit open.
                    ShowEditorValue();
                    m_Editor.SelectAll();
                    return true;
                }
            }
            switch (keyData)
            {
                case Keys.Space:
                    if (cell != null && cell.IsCheck && CanInputCell(m_InputFrame.Y, cell))
                    {
                        ToggleCheckCell(m_InputFrame.Y, cell);
                        return true;
                    }
                    return false;
                case Keys.Enter:
                case Keys.Tab:
                    // Enter on a frame-only row asks the form to enter the row again before
                    // moving.
                    if (keyData == Keys.Enter && ReenterInputRow(keyData))
                    {
                        return true;
                    }
                    // Enter past the last cell goes on to the row's first cell (Tab leaves the table); a move the form refused stays
                    return m_InputFrame.Y >= 0 && (NextInputPoint(m_InputFrame, true).X >= 0 ? NextInputCell() || true
                        : keyData == Keys.Enter && (MoveNext(true, keyData, -1) || true));
                case Keys.Shift | Keys.Enter:
                case Keys.Shift | Keys.Tab:
                    // Shift+Tab at the first cell returns false so focus leaves the table;
                    // Shift+Enter is handled even when no move happens.
                    return m_InputFrame.Y >= 0 && (PreviousInputCell() || keyData == (Keys.Shift | Keys.Enter));
                case Keys.Up:
                case Keys.Down:
                    if (m_InputFrame.Y >= 0 && cell != null)
                    {
                        // Up and Down keep the cell position in X; at the first or last row the
                        // key is used up without a move.
                        int row = m_InputFrame.Y + (keyData == Keys.Down ? 1 : -1);
                        if (row >= 0 && row < TotalRowCount)
                        {
                            MoveTo(new Point(m_InputFrame.X, row), keyData, ValidatingCause.Key);
                        }
                        return true;
                    }
                    return false;
                case Keys.PageDown:
                    ScrollVertical(true, ScrollChangeType.Page);
                    return true;
                case Keys.PageUp:
                    ScrollVertical(false, ScrollChangeType.Page);
                    return true;
            }
            return false;
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            base.OnMouseDown(e);
            if (!Focused && !ContainsFocus)
            {
                Focus();
            }
            // MouseDownHeadColumn is raised for the head column under the pointer with its
            // rectangle.
            if (e.Y < HeadHeight && MouseDownHeadColumn != null)
            {
                for (int i = 0; i < m_HeadColumns.Count; i++)
                {
                    int left = ColumnLeft(m_HeadColumns, i), right = ColumnLeft(m_HeadColumns, i + 1);
                    if (e.X >= left && e.X < right)
                    {
                        MouseDownHeadColumn(this, new ViewRectEventArgs(new Point(i, -1), m_HeadColumns[i].Name, new Rectangle(left, 0, right - left, HeadHeight)));
                        break;
                    }
                }
            }
            // A left press within 3 px of a resizable head border starts a resize and does nothing
            // else.
            if (e.Button == MouseButtons.Left && e.Y < HeadHeight)
            {
                int column = HeadColumnBorderAt(e.X);
                if (column >= 0)
                {
                    m_ResizeColumn = column;
                    m_ResizeStartX = e.X;
                    m_ResizeStartWidth = m_HeadColumns[column].TextWidth;
                    return;
                }
            }
            int rowIndex;
            TormetoCell cell = HitBodyCell(e.Location, out rowIndex);
            if (cell == null)
            {
                // A click on a row but on no cell selects the row only in row modes.
                if (rowIndex >= 0 && (SelectColumnsMode || SelectRowMode))
                {
                    SelectedArea = new Rectangle(0, rowIndex, m_BodyColumns.Count, 1);
                }
                return;
            }
            List<TormetoCell> cells = InputCells();
            Point point = new Point(cells.IndexOf(cell), rowIndex);
            // With MultiSelectMode, Shift extends the selection to whole rows from its top or
            // bottom to the clicked row.
            if (e.Button == MouseButtons.Left && MultiSelectMode && (ModifierKeys & Keys.Shift) != 0 && m_SelectedArea.Y >= 0)
            {
                int top = Math.Min(m_SelectedArea.Y, rowIndex);
                int bottom = Math.Max(m_SelectedArea.Bottom - 1, rowIndex);
                SelectedArea = new Rectangle(0, top, m_BodyColumns.Count, bottom - top + 1);
                return;
            }
            Rectangle bounds = GetCellRectangle(rowIndex, cell.Name);
            // A press on a cell's button commits and moves into the cell first, so the reference
            // event refers to that cell.
            if (cell.HasRefButton && RefButtonBounds(bounds).Contains(e.Location))
            {
                // 確定でフォームが入れるようにするセル（科目の後の部門など）の参照ボタンは、確定してから押したことにする
                if ((CanInputCell(rowIndex, cell) || CommitEdit(Keys.None, ValidatingCause.ConveyedFocus, rowIndex != m_InputFrame.Y) && CanInputCell(rowIndex, cell))
                    && MoveTo(point, Keys.None, ValidatingCause.ConveyedFocus))
                {
                    PerformRefClick();
                }
                return;
            }
            // 入力枠は入力できないセルにも来る（キーで行を選ぶときと同じく、行を移れば行の出入りを知らせる）
            if (CanInputCell(rowIndex, cell) || InputFrameMode && rowIndex != m_InputFrame.Y)
            {
                MoveTo(point, Keys.None, ValidatingCause.ConveyedFocus);
            }
            else
            {
                // 確定でフォームが入れるようにしたセル（科目の後の部門など）がクリックした所にあれば、入れるセルのクリックと同じくそこへ移る
                int openedRow;
                TormetoCell opened;
                if (!CommitEdit(Keys.None, ValidatingCause.ConveyedFocus, rowIndex != m_InputFrame.Y)
                    || (opened = HitBodyCell(e.Location, out openedRow)) != null && CanInputCell(openedRow, opened)
                        && MoveTo(new Point(cells.IndexOf(opened), openedRow), Keys.None, ValidatingCause.ConveyedFocus))
                {
                    return;
                }
                int column = m_BodyColumns.IndexOf(cell.Column);
                SelectedArea = SelectColumnsMode || SelectRowMode || InputFrameMode ? new Rectangle(0, rowIndex, m_BodyColumns.Count, 1) : new Rectangle(column, rowIndex, 1, 1);
                if (InputFrameMode)
                {
                    // 入力枠は入力できないセルにも来る（キーで行を選ぶときと同じ）
                    SetInputFrameCore(point);
                    ReenterInputRow(Keys.None);
                }
            }
        }

        protected override void OnMouseClick(MouseEventArgs e)
        {
            base.OnMouseClick(e);
            int rowIndex;
            TormetoCell cell = HitBodyCell(e.Location, out rowIndex);
            if (cell != null && e.Button == MouseButtons.Left)
            {
                CellEventArgs args = new ViewRectEventArgs(new Point(InputCells().IndexOf(cell), rowIndex), cell.Name, GetCellRectangle(rowIndex, cell.Name));
                // A check cell is toggled before ClickCell is raised, so handlers see the new
                // value.
                if (cell.IsCheck && CanInputCell(rowIndex, cell))
                {
                    ToggleCheckCell(rowIndex, cell);
                }
                ClickCell?.Invoke(this, args);
                // Check, Button and BUTTON cells also raise ClickButtonCell.
                if (cell.IsCheck || cell.Type == CellType.Button || cell.Type == CellType.BUTTON)
                {
                    ClickButtonCell?.Invoke(this, args);
                }
            }
            else if (cell != null && e.Button == MouseButtons.Right)
            {
                RightClickCell?.Invoke(this, new CellEventArgs(new Point(InputCells().IndexOf(cell), rowIndex), cell.Name));
            }
            else if (e.Button == MouseButtons.Right && e.Y < HeadHeight && HeadContextMenuStrip != null)
            {
                HeadContextMenuStrip.Show(this, e.Location);
            }
        }

        /// <summary>チェックボックスのセルのチェックを入れ替え、CellValueChanged で知らせる</summary>
        private void ToggleCheckCell(int rowIndex, TormetoCell cell)
        {
            object value = ViewCellValue(rowIndex, cell.Name);
            bool parsed;
            // Non-bool values count as checked only when bool.TryParse reads them as true, as with
            // "True"; anything else counts as unchecked.
            bool isChecked = value is bool ? (bool)value : value != null && bool.TryParse(value.ToString(), out parsed) && parsed;
            // The new value goes straight into the cache without ValidatingCell.
            SetViewCellValueCore(rowIndex, cell.Name, !isChecked);
            if (m_ValueChangedEventEnabled)
            {
                CellValueChanged?.Invoke(this, new EditingCellEventArgs(new Point(InputCells().IndexOf(cell), rowIndex), cell.Name, value, !isChecked));
            }
            Invalidate();
        }

        protected override void OnMouseDoubleClick(MouseEventArgs e)
        {
            base.OnMouseDoubleClick(e);
            int rowIndex;
            TormetoCell cell = HitBodyCell(e.Location, out rowIndex);
            if (cell != null && e.Button == MouseButtons.Left)
            {
                DoubleClickCell?.Invoke(this, new CellEventArgs(new Point(InputCells().IndexOf(cell), rowIndex), cell.Name));
            }
        }

        private int HeadColumnBorderAt(int x)
        {
            for (int i = 0; i < m_HeadColumns.Count; i++)
            {
                if (!m_HeadColumns[i].AllowUserResize && !m_HeadColumns[i].CanResize)
                {
                    continue;
                }
                int right = ColumnLeft(m_HeadColumns, i + 1);
                // A press within 3 px of a column's right edge counts as being on its border.
                if (Math.Abs(x - right) <= 3)
                {
                    return i;
                }
            }
            return -1;
        }

        protected override void OnMouseMove(MouseEventArgs e)
        {
            base.OnMouseMove(e);
            if (m_ResizeColumn >= 0)
            {
                Cursor = Cursors.VSplit;
                return;
            }
            Cursor = e.Y < HeadHeight && HeadColumnBorderAt(e.X) >= 0 ? Cursors.VSplit : Cursors.Default;
            int rowIndex;
            TormetoCell cell = HitBodyCell(e.Location, out rowIndex);
            // The key changes only when the pointer reaches a different row or cell, so the
            // tooltip is rebuilt only then.
            string key = cell == null ? null : rowIndex + "/" + cell.Name;
            if (key == m_TipKey)
            {
                return;
            }
            m_TipKey = key;
            string tip = null;
            // With ToolTipVisible the tip is the cell's text; PopupTipHelp may replace it or
            // cancel it.
            if (cell != null && (cell.ToolTipVisible || PopupTipHelp != null))
            {
                TipHelpEventArgs args = new TipHelpEventArgs(new Point(InputCells().IndexOf(cell), rowIndex), cell.Name, ViewElementType.Cell);
                args.TipText = cell.ToolTipVisible ? ViewFormatCellString(rowIndex, cell.Name) : null;
                PopupTipHelp?.Invoke(this, args);
                tip = args.Cancel ? null : args.TipText;
            }
            m_ToolTip.SetToolTip(this, tip);
        }

        protected override void OnMouseUp(MouseEventArgs e)
        {
            base.OnMouseUp(e);
            if (m_ResizeColumn < 0)
            {
                return;
            }
            TormetoColumn column = m_HeadColumns[m_ResizeColumn];
            // The drag is turned into whole characters. Example: 20 px at 7 px per character is
            // 2.86, rounded to 3.
            float increased = (float)Math.Round((e.X - m_ResizeStartX) / (float)CharWidthPx);
            m_ResizeColumn = -1;
            Cursor = Cursors.Default;
            // A change of zero, or one leaving less than one character, is ignored.
            if (increased == 0f || m_ResizeStartWidth + increased < 1f)
            {
                return;
            }
            ColumnUserResizedEventArgs args = new ColumnUserResizedEventArgs(column.Name, ResizedTarget.Column, increased);
            // The handler may change IncreasedWidth before it is applied.
            ColumnUserResized?.Invoke(this, args);
            column.TextWidth = m_ResizeStartWidth + args.IncreasedWidth;
            // A body column with the same name grows by the same amount.
            TormetoColumn body = m_BodyColumns[column.Name];
            if (body != null)
            {
                body.TextWidth += args.IncreasedWidth;
            }
            UpdateControls(true);
        }

        protected override void OnMouseWheel(MouseEventArgs e)
        {
            base.OnMouseWheel(e);
            // Each wheel event moves three rows in the direction of the delta, whatever its size;
            // a positive delta scrolls up.
            int start = m_ViewRowStart - Math.Sign(e.Delta) * 3;
            SetViewRowStart(Math.Max(0, Math.Min(start, Math.Max(0, TotalRowCount - ViewRowCount))));
            UpdateScrollBars();
            PlaceEditor();
            Invalidate();
        }

        protected override void OnEnter(EventArgs e)
        {
            // PreEnter runs before the base Enter event.
            PreEnter?.Invoke(this, e);
            base.OnEnter(e);
            // With AutoInputMode the table enters its first input cell; otherwise it reopens the
            // editor on the position it kept.
            if (m_InputFrame.Y < 0 && AutoInputMode)
            {
                MoveToFirstInputCell();
            }
            else if (m_InputFrame.Y >= 0 && !m_Editing)
            {
                ShowEditor();
            }
            Invalidate();
        }

        protected override void OnLeave(EventArgs e)
        {
            // Read before base.OnLeave, because Leave handlers may clear the frame or commit the
            // insert.
            int inputRow = m_InputFrame.Y;
            TableRowState inputRowState = RowState(inputRow);
            base.OnLeave(e);
            // フォームが Leave で入力の位置を外した行（挿入を確定した行も）は、行を離れたことをフォームに知らせる
            if (inputRow >= 0 && inputRowState == TableRowState.Added && m_InputFrame.Y < 0 && !m_InEvent)
            {
                OnLeaveInputRow(new InputRowEventArgs(inputRow, inputRowState, Keys.None));
            }
            // 最終の空行で始めた挿入から表を離れるときは、行を離れたことをフォームに知らせる（確定するか取り消すかはフォームが決める）
            if (LastRowInsertMode && IsInsertingRow && InsertRowIndex == m_DataRowCount && m_InputFrame.Y == InsertRowIndex && !m_InEvent)
            {
                OnLeaveInputRow(new InputRowEventArgs(m_InputFrame.Y, RowState(m_InputFrame.Y), Keys.None));
                // フォームが取り消した空行の入力の位置はなくす（次にその行へ入ると挿入を始める）
                if (!IsInsertingRow && m_InputFrame.Y == m_DataRowCount)
                {
                    HideEditor();
                    m_InputFrame = new Point(-1, -1);
                }
            }
            Invalidate();
        }

        protected override void OnValidating(CancelEventArgs e)
        {
            base.OnValidating(e);
            // Focus leaving the table commits the open edit; a refused commit cancels the focus
            // change.
            if (!e.Cancel && !CommitEdit(Keys.None, ValidatingCause.ConveyedFocus, false))
            {
                e.Cancel = true;
            }
        }

        protected override void OnEnabledChanged(EventArgs e)
        {
            base.OnEnabledChanged(e);
            // フォームごと使えなくなる（Mono ではダイアログを出す間そうなる）ときは、入力中のセルを打った文字のまま残す
            Form form = FindForm();
            if (!Enabled && (form == null || form.Enabled))
            {
                HideEditor();
            }
            Invalidate();
        }

        #endregion

        /// <summary>
        /// 行ごとの表示の上書きの一覧（行の番号で引く）
        /// </summary>
        public class RowCollection
        {
            /// <summary>
            /// Indexed by data row; it reads and writes the owner's m_Rows directly.
            /// </summary>
            private readonly TormetoView m_Owner;

            internal RowCollection(TormetoView owner)
            {
                m_Owner = owner;
            }

            public TormetoRow this[int index]
            {
                // Rows the list does not reach read as null.
                get { return index >= 0 && index < m_Owner.m_Rows.Count ? m_Owner.m_Rows[index] : null; }
                set
                {
                    if (index < 0)
                    {
                        return;
                    }
                    while (m_Owner.m_Rows.Count <= index) m_Owner.m_Rows.Add(null);
                    // 同じ行を入れ直しても描き直さない（描画中に値を求められて入れ直すと、描き直しが続く）
                    if (m_Owner.m_Rows[index] != value)
                    {
                        m_Owner.m_Rows[index] = value;
                        m_Owner.Invalidate();
                    }
                }
            }

            public int Count
            {
                // Counts data rows, not entries in the override list.
                get { return m_Owner.m_DataRowCount; }
            }

            /// <summary>その行に表示の上書きがあるか</summary>
            public bool ExistStyle(int index)
            {
                return index >= 0 && index < m_Owner.m_Rows.Count && m_Owner.m_Rows[index] != null;
            }

            /// <summary>行の上書きをすべて消す</summary>
            public void Clear()
            {
                // Every override is removed; DataRowCount stays as it is.
                m_Owner.m_Rows.Clear();
                m_Owner.Invalidate();
            }

            /// <summary>行を描き直す（値を求め直す）</summary>
            public void DrawRow(int rowIndex)
            {
                m_Owner.RedrawRow(rowIndex);
            }
        }
    }
}
