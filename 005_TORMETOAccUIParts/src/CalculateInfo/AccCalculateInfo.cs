/*
 * Draws up to four right-aligned rows of blue text on a PictureBox. Each row's font is shrunk
 * until the row fits the width. When any row shrinks below a size derived from the control font, a
 * tooltip lists every row. DataRowCount drives the layout: it clamps the row count, reallocates
 * the text array, fixes the height and keeps the bottom edge in place. Callers fill rows through
 * SetText, which repaints at once; OnPaint writes each row through WriteText and rebuilds the
 * tooltip, and a font change reapplies the row count while keeping the texts.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using TORMETO.UITools;

namespace TORMETO.Acc.UIParts.CalculateInfo
{
    /// <summary>
    /// The designer class at the end of the file allows design-time resizing only at the left and
    /// right edges, because the height is computed from the row count.
    /// </summary>
    [ToolboxBitmap(@"..\..\Image\ComponentBitmap\Main.bmp")]
    [Designer(typeof(AccCalculateInfoDesigner))]
    public class AccCalculateInfo : PictureBox
    {
        #region コンポーネント定義

        /// <summary>
        /// Created in InitializeComponent inside the components container, so Dispose releases it
        /// along with the container.
        /// </summary>
        private System.Windows.Forms.ToolTip ToolTip;
        private System.ComponentModel.IContainer components;

        #endregion // コンポーネント定義

        #region フィールド
        /// <summary>
        /// Pixels added above the first row and below the last; both enter the height formula in
        /// DataRowCount, and UnderPadding also trims the drawing width.
        /// </summary>
        const int TopPadding = 1;
        const int UnderPadding = 2;

        private bool m_AutoLocation = true;
        /// <summary>
        /// The height the control must keep; the Size setter puts this value back whatever height
        /// is requested.
        /// </summary>
        private int m_Height = 18;
        private int m_DataRowCount = 1;
        /// <summary>
        /// A row whose shrunken font ends below this size switches on the tooltip; OnFontChanged
        /// recomputes it, and it stays 8 until then.
        /// </summary>
        private float m_ToolTipSize = 8;
        /// <summary>
        /// One slot per row; every set of DataRowCount replaces it with an array of empty slots.
        /// </summary>
        private string[] m_Texts = new string[1];
        private string m_TipText = String.Empty;

        #endregion // フィールド

        #region コンストラクタ
        /// <summary>
        /// AccCalculateInfoコントロールのインスタンスを初期化します。
        /// </summary>
        public AccCalculateInfo()
        {
            InitializeComponent();
            // Assigning the current value runs the setter, so the initial height is computed from
            // the font and the text array gets its size.
            this.DataRowCount = DataRowCount;
        }
        #endregion // コンストラクタ

        #region プロパティ
        /// <summary>表示可能な描画幅</summary>
        private int CanPaintWidth
        {
            get
            {
                // The right edge keeps UnderPadding pixels free; WriteText both tests and draws
                // against this width.
                var width = this.Width - UnderPadding;
                return width;
            }
        }
        /// <summary>行高さ</summary>
        /// <remarks>行の高さ = フォントの大きさ + 間隔</remarks>
        private int RowHeight
        {
            // One pixel of spacing is added per row, so a FontHeight of 12 puts rows 13 pixels
            // apart.
            get { return this.FontHeight + 1; }
        }
        /// <summary>最終行の高さを見つける。</summary>
        public int LastRowHeight
        {
            get
            {
                if (this.DataRowCount == 1)
                    // 1行だったら Height(全部の行) を参照
                    return this.Height;
                
                // With several rows the last band is one row plus the bottom padding, e.g. 13 + 2
                // = 15 pixels; OnPaint shades this band in design mode.
                return this.RowHeight + UnderPadding;
            }
        }

        #region デザイン
        [Category("ACC")]
        public new Size Size
        {
            get { return base.Size; }
            // The width passes through, but the height is replaced by m_Height, so only horizontal
            // resizing has any effect.
            set { base.Size = new Size(value.Width, this.m_Height); }
        }

        [Browsable(true), EditorBrowsable(EditorBrowsableState.Always), Category("ACC")]
        public override Font Font
        {
            get { return base.Font; }
            set { base.Font = value; }
        }

        public new int Height
        {
            get { return base.Height; }
            set
            {
                // The base height is assigned only when it already equals the value, so this
                // setter leaves the height unchanged; DataRowCount is how the height changes.
                if (value == base.Height)
                    base.Height = value;
            }
        }

        /// <summary>自動調整フラグ</summary>
        private bool AutoLocation
        {
            get { return this.m_AutoLocation; }
        }
        #endregion // デザイン

        /// <summary>行数</summary>
        [Category("ACC")]
        [DefaultValue(1)]
        [Description("表示する行数を取得、設定します。")]
        public int DataRowCount
        {
            get { return m_DataRowCount; }
            set
            {
                // Values are clamped to the range 0 to 4, so 7 becomes 4 and -1 becomes 0. A count
                // of 0 gives an empty array and a height of padding only.
                m_DataRowCount = value;

                // 行数が大きい時は上限に補正
                if (m_DataRowCount > 4)
                    m_DataRowCount = 4;
                // 行数が小さい時は下限に補正
                if (m_DataRowCount < 0)
                    m_DataRowCount = 0;

                // Reallocation drops every stored text; OnFontChanged copies them back, but other
                // callers must call SetText again.
                m_Texts = new string[m_DataRowCount];

                // 移動使用に一番下置く位置の移動用に待避(保存用に待避するが、移動用に使用)
                int old_top = this.Bottom;

                // サイズ変更
                base.Height = this.RowHeight * m_DataRowCount + TopPadding + UnderPadding;

                // 保存しているHeight更新
                m_Height = this.RowHeight * m_DataRowCount + TopPadding + UnderPadding;

                // 自動調整する場合
                if (this.AutoLocation)
                    // 位置移動
                    this.Location = new Point(Location.X, Location.Y + (old_top - this.Bottom));
            }
        }
        #endregion // プロパティ

        #region ハンドラ・オーバーライド

        /// <summary>
        /// ハンドル作成時
        /// </summary>
        /// <param name="e"></param>
        protected override void OnHandleCreated(EventArgs e)
        {
            base.OnHandleCreated(e);
            // The background goes back to the system control colour once the window exists; in
            // design mode OnPaint turns it green again for a single row.
            this.BackColor = SystemColors.Control;            
        }
        


        /// <summary>PaintEventハンドラ</summary>
        /// <param name="pe"></param>
        protected override void OnPaint(PaintEventArgs pe)
        {
            base.OnPaint(pe);
            bool tooltip_flag = false;

            #region 外形の設定
            // --- デザインモードの時のみ色を塗る
            if (this.DesignMode)
            {
                // 1行だった時、緑色に変更
                if (m_Texts.Length == 1)
                {
                    this.BackColor = Color.Green;
                }
                // 2行以上だった場合、色を変更し、領域ごと変更する
                else
                {
                    // For several rows the design-time shading has two parts. One is a strip at
                    // the right, twenty times the font's point size wide and clamped at the left
                    // edge, covering all rows; the other is a full-width band over the last row.
                    RectangleF rect = new RectangleF(
                        Math.Max(0, CanPaintWidth - (Font.SizeInPoints * 20)),
                        0,
                        Font.SizeInPoints * 20,
                        (RowHeight * m_Texts.Length) - 1);
                    pe.Graphics.FillRectangle(Brushes.Green, rect);

                    RectangleF rect2 = new RectangleF(
                        0,
                        Height - LastRowHeight,
                        CanPaintWidth,
                        LastRowHeight);
                    pe.Graphics.FillRectangle(Brushes.Green, rect2);
                }
            }
            #endregion

            // With zero rows nothing is drawn, and m_TipText keeps whatever value it had before.
            if (m_Texts.Length > 0)
            {
                for (int idx = 0; idx < m_Texts.Length; idx++)
                {
                    // Every row is drawn even after one has already asked for the tooltip, because
                    // WriteText does the painting as well as the test.
                    var tip = this.WriteText(idx, pe.Graphics);
                    if (tip)
                        tooltip_flag = true;
                }

                if (tooltip_flag)
                {
                    this.SetTipText();
                }
                else
                {
                    // ツールチップをクリア
                    m_TipText = String.Empty;
                }
            }
            
            // The tooltip is reassigned on every paint, so an empty m_TipText removes the tip.
            this.ToolTip.SetToolTip(this, m_TipText);

        }

        /// <summary>Sizeが変更されたときの全体処理</summary>
        /// <param name="e"></param>
        protected override void OnSizeChanged(EventArgs e)
        {
            base.OnSizeChanged(e);
            if (this.IsHandleCreated && !this.IsDisposed)
            {
                // Refresh repaints synchronously, but only once the handle exists and the control
                // is not disposed.
                this.Refresh();
            }
        }

        /// <summary>OnFontChangedハンドラ</summary>
        /// <param name="e"></param>
        protected override void OnFontChanged(EventArgs e)
        {
            base.OnFontChanged(e);

            // フォントの大きさが変更されたときには、高さも変更する。
            var texts = m_Texts;
            // Reapplying the row count recomputes the height for the new font but also empties
            // m_Texts. The saved array is then copied back, up to the shorter of the two lengths.
            this.DataRowCount = this.DataRowCount;
            Array.Copy(texts, m_Texts, Math.Min(texts.Length, m_Texts.Length));

            // ToolTipのフォントを元にサイズを算出する。
            if (10.0f <= this.Font.Size)
            {
                // Fonts of size 10 or more use a fixed threshold of 8.5. Smaller fonts use their
                // size minus 1.2, so size 9 gives 7.8, and a row must shrink by more than 1.2
                // before the tooltip appears.
                m_ToolTipSize = 8.5f;
            }
            else
            {
                m_ToolTipSize = this.Font.Size - 1.2f;
            }
        }

        #endregion // ハンドラ・オーバーライド

        #region メソッド
        /// <summary>指定した行に文字列を表示</summary>
        /// <param name="rowIndex"></param>
        /// <param name="graphics"></param>
        /// <returns></returns>
        private bool WriteText(int rowIndex, Graphics graphics)
        {
            Font font = this.Font;
            // Each row is measured with the control font first; if the text already fits, the loop
            // below creates no new font.
            var msize = graphics.MeasureString(m_Texts[rowIndex], this.Font);

            // 描画に使うフォントの大きさ
            var param = font.Size;

            // --- 自動縮小
            while (msize.Width > CanPaintWidth && font.Size > 3)
            {
                // Each pass shrinks by 0.03 when 98% of the measured width is under the control
                // width, and by 0.1 otherwise. It stops once the text fits the drawing width or
                // the current font is no larger than 3.
                if (msize.Width * 0.98 < this.Width)
                {
                    param -= 0.03f;
                }
                else
                {
                    param -= 0.1f;
                }
                
                var prevFont = font;
                font = new Font(this.Font.FontFamily, param, this.Font.Style);
                // Each intermediate font is disposed as soon as it is replaced, but the control's
                // own Font is never disposed here.
                if (!ReferenceEquals(prevFont, this.Font))
                    prevFont.Dispose();
                msize = graphics.MeasureString(m_Texts[rowIndex], font);
            }

            // 文章書き込み
            using (var format = new StringFormat() {Alignment = StringAlignment.Far})
                graphics.DrawString(m_Texts[rowIndex], font, Brushes.Blue, new RectangleF(0, (RowHeight * rowIndex) + TopPadding, CanPaintWidth, this.FontHeight), format);
            // The row was drawn right-aligned in a band starting at y = RowHeight * index + 1. A
            // font created by the shrink loop is disposed after drawing, and the control font is
            // left alone.
            if (!ReferenceEquals(font, this.Font))
                font.Dispose();
            
            // ツールチップのフォントより小さくなったら、ツールチップに表示する。
            if (param < this.m_ToolTipSize)
                return true;

            return false;
        }

        /// <summary>文字列設定</summary>
        /// <param name="rowIndex"></param>
        /// <param name="text"></param>
        public void SetText(int rowIndex, string text)
        {
            // rowIndex = 行数 で指定
            if (rowIndex < 0)
                return;
            // Indexes outside 0 to DataRowCount-1 are ignored without an exception.
            if (rowIndex >= m_DataRowCount)
                return;

            m_Texts[rowIndex] = text;
            // Refresh repaints immediately, so the row is remeasured and the tooltip rebuilt.
            this.Refresh();
        }

        /// <summary>ツールチップに表示する内容を連結して作る</summary>
        private void SetTipText()
        {
            m_TipText = String.Empty;

            // Rows are joined with newlines and no trailing one, so "A" and "B" become "A" NewLine
            // "B". An unset row adds nothing but still gets its separator.
            for (int idx = 0; idx < this.m_DataRowCount; idx++)
            {
                m_TipText += m_Texts[idx];
                if(idx != this.m_DataRowCount  - 1)
                    m_TipText += Environment.NewLine;
            }
        }
        #endregion // メソッド

        #region コンポーネント デザイナで生成されたコード

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            // ToolTip
            this.ToolTip = new System.Windows.Forms.ToolTip(this.components);

            ((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
            this.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this)).EndInit();
            this.ResumeLayout(false);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && this.components != null)
                this.components.Dispose();
            base.Dispose(disposing);
        }
        #endregion // デザイナ生成コード
    }

    public class AccCalculateInfoDesigner : System.Windows.Forms.Design.ControlDesigner
    {
        public override System.Windows.Forms.Design.SelectionRules SelectionRules
        {
            // The top and bottom sizing rules are left out, so the designer offers no vertical
            // resize handles, in line with the fixed height.
            get { return System.Windows.Forms.Design.SelectionRules.Moveable | System.Windows.Forms.Design.SelectionRules.Visible | System.Windows.Forms.Design.SelectionRules.LeftSizeable | System.Windows.Forms.Design.SelectionRules.RightSizeable; }
        }
    }
}
