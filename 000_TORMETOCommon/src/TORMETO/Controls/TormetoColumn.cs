/*
 * Describes one column of a table: a name, a width in characters, the cells it holds, colour
 * styles and flags. Pixel sizes come from the owning TormetoView through the
 * TormetoColumnCollection that sets Collection on insert. When the column belongs to no table, the
 * default control font is used instead.
 */
namespace TORMETO.Controls
{
    /// <summary>
    /// 表の列。幅 TextWidth は文字数で、セルを縦横に並べて持つ。
    /// </summary>
    public partial class TormetoColumn
    {
        /// <summary>
        /// Defaults the width to 10 characters.
        /// </summary>
        public TormetoColumn(string name)
            : this(name, 10f)
        {
        }

        public TormetoColumn(string name, float textWidth)
        {
            // A null name is stored as empty.
            Name = name ?? string.Empty;
            TextWidth = textWidth;
            Cells = new TormetoCellCollection(this);
            Enabled = true;
            Visible = true;
        }

        public string Name { get; set; }

        /// <summary>幅（文字数）</summary>
        public float TextWidth { get; set; }

        /// <summary>幅（文字数、TextWidth と同じ）</summary>
        public float Width
        {
            get { return TextWidth; }
            set { TextWidth = value; }
        }

        public TormetoCellCollection Cells { get; private set; }

        /// <summary>色（null は表の既定）</summary>
        public TormetoColumnStyle Style { get; set; }

        /// <summary>交互の行の色</summary>
        public TormetoColumnStyle AltStyle { get; set; }

        /// <summary>利用者が幅を変えられる</summary>
        public bool AllowUserResize { get; set; }

        public bool CanResize { get; set; }

        public bool Enabled { get; set; }

        public bool Visible { get; set; }

        public object Tag { get; set; }

        /// <summary>見出しのグラデーション</summary>
        public GradientEnabled Gradient { get; set; }

        public LabelGradientMode GradientMode { get; set; }

        /// <summary>セルの下端の行数</summary>
        public float TextHeight
        {
            get
            {
                // Bottom edge, in lines, of the lowest cell: the largest TextLocation.Y plus
                // TextHeight, or 0 with no cells. A cell at Y 1 with height 2 gives 3.
                float height = 0f;
                foreach (TormetoCell cell in Cells)
                {
                    height = System.Math.Max(height, cell.TextLocation.Y + cell.TextHeight);
                }
                return height;
            }
        }

        /// <summary>属する列の一覧</summary>
        internal TormetoColumnCollection Collection { get; set; }

        /// <summary>文字 1 つの幅（画素、表のフォントで）</summary>
        internal int CharWidthPx
        {
            get
            {
                TormetoView owner = Collection == null ? null : Collection.Owner;
                // Without a table, this is the default font's character width, rounded and at
                // least 1 pixel.
                return owner != null ? owner.CharWidthPx : System.Math.Max(1, (int)System.Math.Round(TextSizing.CharWidth(System.Windows.Forms.Control.DefaultFont)));
            }
        }

        /// <summary>行の高さ（画素、表のフォントで）</summary>
        internal int LineHeightPx
        {
            get
            {
                TormetoView owner = Collection == null ? null : Collection.Owner;
                return owner != null ? owner.LineHeightPx : TextSizing.LineHeight(System.Windows.Forms.Control.DefaultFont) + 4;
            }
        }

        /// <summary>表示の幅（画素、見えないときは 0）</summary>
        public int ResizingWidth
        {
            // Characters times pixels per character, rounded; 10 characters at 7 pixels gives 70.
            // Hidden columns count as 0, so sums over the columns leave them out.
            get { return Visible ? (int)System.Math.Round(TextWidth * CharWidthPx) : 0; }
        }

        /// <summary>列の色（Style、なければ一覧の既定）</summary>
        public TormetoColumnStyle InternalStyle
        {
            // Falls back from Style to the collection's default. With neither set, a new style is
            // made on each read, so changes made to it are not kept.
            get { return Style ?? (Collection != null ? Collection.DefaultStyle : null) ?? new TormetoColumnStyle(); }
        }

        /// <summary>交互の行の列の色（AltStyle、なければ一覧の交互の既定、それもなければ InternalStyle）</summary>
        public TormetoColumnStyle InternalAltStyle
        {
            // Falls back to InternalStyle, so the alternate rows look like the others when no
            // alternate style is set anywhere.
            get { return AltStyle ?? (Collection != null ? Collection.DefaultAltStyle : null) ?? InternalStyle; }
        }

        /// <summary>列の中の罫線（始点・終点の組、文字数・行の高さの単位）</summary>
        public System.Drawing.PointF[] InnerLines { get; set; }

        public override string ToString()
        {
            return Name;
        }
    }
}
