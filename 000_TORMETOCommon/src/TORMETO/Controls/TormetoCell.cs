/*
 * Defines one cell inside a table column: its type, its place and size in characters and lines,
 * its input rules and its styles. Pixel sizes come from multiplying those counts by a
 * per-character width, which is a ratio set by ResizeWidth or else the owning column's character
 * width, and by the column's line height. Several defaults are read through the owning chain cell,
 * column, collection and view: EditMode falls back to the view's InputCellsByDefault, and styles
 * fall back to the column's. A cell learns its column when added to an owned
 * TormetoCellCollection, through Parent, or through ResizeWidth.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace TORMETO.Controls
{
    /// <summary>
    /// 列の中のセルの定義。位置 TextLocation・幅 TextWidth・高さ TextHeight は文字数・行数で表す（幅 0 は列の幅）。
    /// </summary>
    public partial class TormetoCell
    {
        /// <summary>
        /// Every constructor leads to the PointF one; this overload makes a Text cell at (0, 0).
        /// </summary>
        public TormetoCell(string name)
            : this(name, CellType.Text)
        {
        }

        public TormetoCell(string name, CellType type)
            : this(name, type, 0f, 0f)
        {
        }

        public TormetoCell(string name, CellType type, float x, float y)
            : this(name, type, new PointF(x, y))
        {
        }

        /// <summary>
        /// Whether the type is an input type is taken here once, so assigning Type later does not
        /// change the default EditMode.
        /// </summary>
        public TormetoCell(string name, CellType type, PointF location)
        {
            Name = name ?? string.Empty;
            Type = type;
            TextLocation = location;
            TextHeight = 1f;
            Enabled = true;
            TabStop = true;
            m_InputType = IsInputType(type);
        }

        public TormetoCell(string name, CellType type, Point location)
            : this(name, type, new PointF(location.X, location.Y))
        {
        }

        /// <summary>名前（見出し・合計の行と、データの行の値のない文字（Label）のセルでは表示する文字）</summary>
        public string Name { get; set; }

        public CellType Type { get; set; }

        /// <summary>列の中の位置（文字数, 行数）</summary>
        public PointF TextLocation { get; set; }

        /// <summary>幅（文字数、0 は列の幅）</summary>
        public float TextWidth { get; set; }

        /// <summary>高さ（行数）</summary>
        public float TextHeight { get; set; }

        /// <summary>入力欄の範囲（位置・幅は文字数、高さは行数）。空ならセル全体に入力欄を置きます。</summary>
        public System.Drawing.RectangleF InputTextBounds { get; set; }

        /// <summary>対になるセルの名前（コードと名称など）</summary>
        public string Partner { get; set; }

        /// <summary>
        /// m_EditMode stays null until EditMode is set, and null means the default applies.
        /// </summary>
        private readonly bool m_InputType;
        private bool? m_EditMode;

        /// <summary>入力できる（入れなければ、入力の種類のセルで、表が InputCellsByDefault なら入力できる）</summary>
        public bool EditMode
        {
            get
            {
                // The view is found through Column, then its Collection, then that collection's
                // Owner; any missing link gives null.
                TormetoView view = Column == null || Column.Collection == null ? null : Column.Collection.Owner;
                // An explicit value wins; otherwise an input-type cell is editable when there is
                // no view or the view has InputCellsByDefault, so a Date cell not yet in a column
                // is editable.
                return m_EditMode ?? (m_InputType && (view == null || view.InputCellsByDefault));
            }
            set { m_EditMode = value; }
        }

        public bool Enabled { get; set; }

        /// <summary>ロック（LockText を表示して入力させない）</summary>
        public bool Locked { get; set; }

        public bool TabStop { get; set; }

        /// <summary>利用者が幅を変えられる</summary>
        public bool CanResize { get; set; }

        public bool AllowUserResize { get; set; }

        public bool ToolTipVisible { get; set; }

        public ToolTipBehaviour ToolTipBehaviour { get; set; }

        /// <summary>入力できる長さ（半角 1・全角 2）</summary>
        public int LimitLength { get; set; }

        /// <summary>負の数の入力できる長さ</summary>
        public int MinusLimitLength { get; set; }

        public bool AllowMinus { get; set; }

        public decimal? MinLimit { get; set; }

        public decimal? MaxLimit { get; set; }

        /// <summary>数値を 3 桁区切りで表示する</summary>
        public bool FormatComma { get; set; }

        /// <summary>3 桁区切りの数値に小数部を表示する（false なら整数で表示）</summary>
        public bool FormatDecimal { get; set; } = true;

        public char[] DenyChars { get; set; }

        public AllowTextFlags AllowTextFlags { get; set; }

        public ImeMode ImeMode { get; set; } = ImeMode.NoControl;

        /// <summary>値がないときの値</summary>
        public object DefaultValue { get; set; }

        /// <summary>参照ボタンを付ける</summary>
        public bool HasRefButton { get; set; }

        /// <summary>値の型</summary>
        public Type TableType { get; set; }

        /// <summary>折り返して表示する</summary>
        public bool TextWrap { get; set; }

        public int TextWrapLength { get; set; }

        /// <summary>色（null は列・行の既定）</summary>
        public TormetoColumnStyle Style { get; set; }

        /// <summary>交互の行の色</summary>
        public TormetoColumnStyle AltStyle { get; set; }

        /// <summary>罫線・文字の位置</summary>
        public TormetoCellStyle CellStyle { get; set; } = new TormetoCellStyle();

        public object Tag { get; set; }

        /// <summary>属する列</summary>
        public TormetoColumn Column { get; internal set; }

        /// <summary>属する列（Column と同じ）</summary>
        public TormetoColumn ParentColumn
        {
            // Read-only view of Column for callers using this name.
            get { return Column; }
        }

        /// <summary>数字のコードを左 0 で埋める（LimitLength 桁、FillZeroLength があればその桁）</summary>
        public bool FillZeroFlag { get; set; }

        public int FillZeroLength { get; set; }

        /// <summary>確定時に先頭の空白を除く</summary>
        public bool TrimStartMode { get; set; }

        /// <summary>確定時に末尾の空白を除く</summary>
        public bool TrimEndMode { get; set; }

        /// <summary>貼り付けで残す文字の種類</summary>
        public AllowTextFlags FilterTextFlags { get; set; }

        /// <summary>選ぶ項目（コンボボックスのセル）</summary>
        public object[] SelectItems { get; set; }

        /// <summary>新しい行で選んでおく項目</summary>
        public int DefaultItemIndex { get; set; } = -1;

        /// <summary>参照ボタンをセルの中に置く</summary>
        public bool InsideRefButton
        {
            // Another name for HasRefButton; setting either changes both.
            get { return HasRefButton; }
            set { HasRefButton = value; }
        }

        /// <summary>複数行の文字を入力できる</summary>
        public bool MultilineText { get; set; }

        /// <summary>フォーカスがないとき選択を隠す</summary>
        public bool HideSelection { get; set; } = true;

        /// <summary>日付のセルの暦</summary>
        public CalendarStyle DateCalendarStyle { get; set; }

        /// <summary>日付のセルの表示</summary>
        public DateDisplayStyle DateDisplayStyle { get; set; }

        /// <summary>小数部の桁数</summary>
        public int DecimalDigit { get; set; }

        /// <summary>文字の大きさの倍率（1 は表のフォント）</summary>
        public float FontRate { get; set; } = 1f;

        /// <summary>F8 で参照しない</summary>
        public bool SuppressF8Key { get; set; }

        public int TabIndex { get; set; }

        /// <summary>
        /// Cell types treated as numbers by IsNumeric.
        /// </summary>
        private static readonly System.Collections.Generic.HashSet<CellType> s_NumericTypes = new System.Collections.Generic.HashSet<CellType>
        {
            CellType.Numeric, CellType.Number, CellType.Currency, CellType.AutoNumber, CellType.Decimal2Box,
            CellType.IntegerWithComma, CellType.NumberAscii, CellType.Quantity, CellType.Suuryou, CellType.TEXT_FLOAT,
            CellType.Money, CellType.MoneyBox, CellType.TEXT_CURRENCY,
        };

        /// <summary>
        /// Built from s_NumericTypes first, so every numeric type is also an input type.
        /// </summary>
        private static readonly System.Collections.Generic.HashSet<CellType> s_InputTypes = new System.Collections.Generic.HashSet<CellType>(s_NumericTypes)
        {
            CellType.Text, CellType.Edit, CellType.Date, CellType.CheckBox, CellType.ComboBox,
            CellType.Cell, CellType.DataCell, CellType.Editz, CellType.RefText, CellType.STRING, CellType.TEXTBOX, CellType.TEXT_STRING,
            CellType.TextBox, CellType.Textbox, CellType.CodeList, CellType.Enum, CellType.List, CellType.PulldownList, CellType.Selectable,
            CellType.CHECK_BOXES, CellType.Check, CellType.Existence, CellType.Flag, CellType.Logical, CellType.TormetoCheckBox,
            CellType.MultiRadioButton, CellType.Expansion, CellType.WrapText,
        };

        /// <summary>
        /// Cell types that IsCheck reports as check boxes.
        /// </summary>
        private static readonly System.Collections.Generic.HashSet<CellType> s_CheckTypes = new System.Collections.Generic.HashSet<CellType>
        {
            CellType.CheckBox, CellType.CHECK_BOXES, CellType.Check, CellType.Existence, CellType.Flag, CellType.Logical, CellType.TormetoCheckBox,
            CellType.Enum, // 真偽を持つ（H4500 の出力）
        };

        /// <summary>数値のセルか</summary>
        public bool IsNumeric
        {
            get
            {
                // The value type also decides, so a Text cell whose TableType is int counts as
                // numeric; other numeric types such as double do not.
                return s_NumericTypes.Contains(Type) || TableType == typeof(decimal) || TableType == typeof(int) || TableType == typeof(long);
            }
        }

        /// <summary>チェックボックスのセルか</summary>
        public bool IsCheck
        {
            get { return s_CheckTypes.Contains(Type); }
        }

        /// <summary>
        /// Used by the constructor to set m_InputType.
        /// </summary>
        internal static bool IsInputType(CellType type)
        {
            return s_InputTypes.Contains(type);
        }

        /// <summary>属するセルの一覧（列の Cells）。入れると列もその一覧の列にする</summary>
        public TormetoCellCollection Parent
        {
            // Falls back to the column's Cells when no list was set; with neither it is null.
            get { return m_Parent ?? (Column != null ? Column.Cells : null); }
            set
            {
                // Setting Parent does not add the cell to the list, and a list with no owner or a
                // null value leaves Column unchanged.
                m_Parent = value;
                if (value != null && value.Owner != null)
                {
                    Column = value.Owner;
                }
            }
        }

        private TormetoCellCollection m_Parent;

        /// <summary>項目の選び方（複数ラジオボタン・コンボのセル）</summary>
        public ItemSelectMode ItemSelectMode { get; set; }

        /// <summary>セルとして入力できる（EditMode で、使用でき、ロックされていない）</summary>
        public bool CanInput
        {
            // EditMode is checked with its default, so a Text cell in a view without
            // InputCellsByDefault cannot be input even when enabled and unlocked.
            get { return EditMode && Enabled && !Locked; }
        }

        /// <summary>列の幅いっぱいのセルか（左端から幅の指定がない、または列の幅以上）</summary>
        public bool IsFitColumn
        {
            // A cell at X 0 with width 0 fills the column, and so does width 12 in a 10-character
            // column; any cell starting past X 0 does not.
            get { return TextLocation.X <= 0f && (TextWidth <= 0f || (Column != null && TextWidth >= Column.TextWidth)); }
        }

        /// <summary>色（Style、なければ列の色）</summary>
        public TormetoColumnStyle InternalStyle
        {
            // With neither Style nor Column, each call returns a new style, so changes made to it
            // are not kept.
            get { return Style ?? (Column != null ? Column.InternalStyle : new TormetoColumnStyle()); }
        }

        /// <summary>交互の行の色（AltStyle、なければ列の交互の行の色）</summary>
        public TormetoColumnStyle InternalAltStyle
        {
            // With no AltStyle and no column, alternate rows use the same colors as normal rows.
            get { return AltStyle ?? (Column != null ? Column.InternalAltStyle : InternalStyle); }
        }

        /// <summary>ResizeWidth で決めた文字 1 つの幅（画素、0 は表のフォントの幅）</summary>
        private float m_ResizeRatio;

        /// <summary>
        /// A positive ResizeWidth ratio wins, then the column's character width, then the default
        /// font's character width rounded and kept at least 1.
        /// </summary>
        private float RatioPx
        {
            get
            {
                if (m_ResizeRatio > 0f) return m_ResizeRatio;
                return Column != null ? Column.CharWidthPx : Math.Max(1, (int)Math.Round(TextSizing.CharWidth(Control.DefaultFont)));
            }
        }

        private int LineHeightPx
        {
            // Without a column the height is the default font's line height plus 4 pixels.
            get { return Column != null ? Column.LineHeightPx : TextSizing.LineHeight(Control.DefaultFont) + 4; }
        }

        /// <summary>表示の幅（画素、0 は列の幅）</summary>
        public int ResizingWidth
        {
            // TextWidth 4.5 at 8 pixels per character gives 36; a width of 0 or less returns 0,
            // meaning the column's width.
            get { return TextWidth > 0f ? (int)Math.Round(TextWidth * RatioPx) : 0; }
        }

        /// <summary>列の中の表示の位置（画素）</summary>
        public Point ResizingLocation
        {
            // X uses the character width and Y the line height: location (2, 1) with 8-pixel
            // characters and 20-pixel lines gives (16, 20).
            get { return new Point((int)Math.Round(TextLocation.X * RatioPx), (int)Math.Round(TextLocation.Y * LineHeightPx)); }
        }

        /// <summary>表示の高さ（画素、0 は行の高さ）</summary>
        public int Height
        {
            // A height of 0 or below returns 0, meaning the row's height.
            get { return TextHeight > 0f ? (int)Math.Round(TextHeight * LineHeightPx) : 0; }
        }

        /// <summary>列の表示の幅に合わせる（ratio は列の表示の幅（画素）÷ 列の幅（文字数））</summary>
        public void ResizeWidth(TormetoColumn parentColumn, float ratio)
        {
            // An existing Column is kept; parentColumn is only adopted by a cell that has none.
            if (parentColumn != null && Column == null)
            {
                Column = parentColumn;
            }
            // NaN, infinity and negative ratios become 0, which makes RatioPx fall back to the
            // column's width; 800 pixels over 100 characters gives 8.
            m_ResizeRatio = float.IsNaN(ratio) || float.IsInfinity(ratio) ? 0f : Math.Max(0f, ratio);
        }

        public override string ToString()
        {
            // Shows the cell's name in lists and the debugger.
            return Name;
        }
    }
}
