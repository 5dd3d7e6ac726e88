namespace TORMETO.Controls
{
    /// <summary>
    /// 表の列。幅 TextWidth は文字数で、セルを縦横に並べて持つ。
    /// </summary>
    public class TormetoColumn
    {
        public TormetoColumn(string name)
            : this(name, 10f)
        {
        }

        public TormetoColumn(string name, float textWidth)
        {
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
                float height = 0f;
                foreach (TormetoCell cell in Cells)
                {
                    height = System.Math.Max(height, cell.TextLocation.Y + cell.TextHeight);
                }
                return height;
            }
        }

        public override string ToString()
        {
            return Name;
        }
    }
}
