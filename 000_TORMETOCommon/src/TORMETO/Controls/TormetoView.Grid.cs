using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Text;
using System.Windows.Forms;

namespace TORMETO.Controls
{
    /// <summary>
    /// 表の描画・入力を派生の表（ツリーの表など）が自分で行うための部品：表示の領域（固定列・スクロールする列・合計）、
    /// 列・セルの描画、入力のコントロールの表示と隠し、選択・入力の範囲、キーでの移動。
    /// </summary>
    public partial class TormetoView
    {
        private int m_SuspendPaintCount;
        private bool m_ValueChangedEventEnabled = true;
        private TormetoSelectedColumns m_SelectedColumns;
        private TormetoSelectedColumns m_InputColumns;

        #region 描画の停止

        /// <summary>描画を止める（ResumePaint と対で）</summary>
        public void SuspendPaint()
        {
            m_SuspendPaintCount++;
        }

        /// <summary>描画を再開する（refresh のとき描き直す）</summary>
        public void ResumePaint(bool refresh)
        {
            if (m_SuspendPaintCount > 0)
            {
                m_SuspendPaintCount--;
            }
            if (refresh && m_SuspendPaintCount == 0)
            {
                Invalidate();
            }
        }

        /// <summary>描画を止めているか</summary>
        [System.ComponentModel.Browsable(false)]
        public bool IsSuspnedPaint
        {
            get { return m_SuspendPaintCount > 0; }
        }

        /// <summary>入力中の値の変更（CellValueChanged）を知らせるか</summary>
        public void SetValueChangedEventEnabled(bool enabled)
        {
            m_ValueChangedEventEnabled = enabled;
        }

        #endregion

        #region 表示の領域

        /// <summary>フォントから求めたレイアウトの単位（半角 1 文字の幅・入力 1 行の高さ）</summary>
        [System.ComponentModel.Browsable(false)]
        protected TORMETO.BaseFramework.ControlSizeUnit SizeUnit
        {
            get { return new TORMETO.BaseFramework.ControlSizeUnit(this); }
        }

        /// <summary>終端（右）に固定する列の数</summary>
        [System.ComponentModel.DefaultValue(0)]
        public int FixEndColumnCount { get; set; }

        /// <summary>横スクロールの量（画素、スクロールする列の表示の開始位置）</summary>
        [System.ComponentModel.Browsable(false)]
        public int ColumnDrawStartX
        {
            get { return m_HScroll.Visible ? m_HScroll.Value : 0; }
        }

        /// <summary>先頭に固定する列の幅（画素）</summary>
        [System.ComponentModel.Browsable(false)]
        public int FixBeginColumnWidth
        {
            get
            {
                int width = 0;
                for (int i = 0; i < FixBeginColumnCount && i < m_BodyColumns.Count; i++) width += m_BodyColumns[i].ResizingWidth;
                return width;
            }
        }

        /// <summary>終端に固定する列の幅（画素）</summary>
        [System.ComponentModel.Browsable(false)]
        public int FixEndColumnWidth
        {
            get
            {
                int width = 0;
                for (int i = m_BodyColumns.Count - 1; i >= 0 && i >= m_BodyColumns.Count - FixEndColumnCount; i--) width += m_BodyColumns[i].ResizingWidth;
                return width;
            }
        }

        /// <summary>スクロールバーを除いた表示の領域</summary>
        [System.ComponentModel.Browsable(false)]
        public Rectangle ViewClientRectangle
        {
            get { return ClientArea; }
        }

        /// <summary>横にスクロールする列の表示の領域</summary>
        [System.ComponentModel.Browsable(false)]
        public Rectangle ViewClientHScrollableRectangle
        {
            get
            {
                Rectangle client = ClientArea;
                int begin = FixBeginColumnWidth, end = FixEndColumnWidth;
                int width = Math.Max(0, Math.Min(client.Width - begin - end, m_BodyColumns.ResizingWidth - begin - end));
                return new Rectangle(Math.Min(begin, client.Width), 0, width, client.Height);
            }
        }

        /// <summary>先頭に固定する列の表示の領域</summary>
        [System.ComponentModel.Browsable(false)]
        public Rectangle ViewClientFixBeginColumnRectangle
        {
            get
            {
                Rectangle client = ClientArea;
                return new Rectangle(0, 0, Math.Min(FixBeginColumnWidth, client.Width), client.Height);
            }
        }

        /// <summary>終端に固定する列の表示の領域（スクロールする列の表示の右）</summary>
        [System.ComponentModel.Browsable(false)]
        public Rectangle ViewClientFixEndColumnRectangle
        {
            get
            {
                Rectangle scrollable = ViewClientHScrollableRectangle;
                return new Rectangle(scrollable.Right, 0, FixEndColumnWidth, scrollable.Height);
            }
        }

        /// <summary>合計の行の表示の領域</summary>
        [System.ComponentModel.Browsable(false)]
        public Rectangle ViewFootRectangle
        {
            get
            {
                Rectangle client = ClientArea;
                return new Rectangle(0, client.Bottom - FootHeight, client.Width, FootHeight);
            }
        }

        /// <summary>本体の表示の領域に、縦は収まり横は一部でも見えるか</summary>
        protected bool ContainBodyRectangle(Rectangle rectangle)
        {
            Rectangle body = Rectangle.Intersect(ClientArea, BodyRectangle);
            return rectangle.Top >= body.Top && rectangle.Bottom <= body.Bottom && rectangle.IntersectsWith(body);
        }

        /// <summary>列の左端 offsetX・行の上端 top にあるセルの領域（幅・高さ 0 のセルは列・行に合わせる）</summary>
        protected Rectangle CalcControlBounds(TormetoCell cell, int offsetX, int top, int columnWidth, int height)
        {
            Point location = cell.ResizingLocation;
            int width = cell.ResizingWidth > 0 ? cell.ResizingWidth : columnWidth - location.X;
            int cellHeight = cell.Height > 0 ? cell.Height : height - location.Y;
            return new Rectangle(offsetX + location.X, top + location.Y, Math.Max(1, width), Math.Max(1, cellHeight));
        }

        #endregion

        #region 入力のコントロール

        /// <summary>入力の状態を解く（確定はしない。入力のコントロールを隠し、入力の位置をなくす）</summary>
        public void ClearInputState()
        {
            HideEditor();
            if (m_InputFrame != new Point(-1, -1))
            {
                m_InputFrame = new Point(-1, -1);
                InputFrameChanged?.Invoke(this, EventArgs.Empty);
            }
            Invalidate();
        }

        /// <summary>入力のコントロールを置き直して描き直す（値も求め直す）</summary>
        protected void UpdateControls()
        {
            UpdateControls(false);
        }

        /// <summary>
        /// 入力のコントロール（と参照ボタン）を隠して location に退ける。
        /// resetActive のとき、入力のコントロールにあったフォーカスを表に戻す。
        /// </summary>
        protected void HideInputControl(bool resetActive, Point location, bool layoutOnly)
        {
            m_RefButton.Visible = false;
            foreach (Control control in new Control[] { m_Editor, m_ComboEditor })
            {
                if (!control.Visible)
                {
                    continue;
                }
                bool hadFocus = control.Focused;
                control.Visible = false;
                control.Location = location;
                if (hadFocus && (resetActive || !layoutOnly))
                {
                    Focus();
                }
            }
        }

        /// <summary>
        /// 入力中のセル cell の入力のコントロールを領域 rectangle に置いて見せる（色は style で）。
        /// layoutOnly でなければフォーカスも移す。
        /// </summary>
        protected void EnableInputControl(TormetoCell cell, TormetoColumnStyle style, Rectangle rectangle, bool layoutOnly)
        {
            TormetoCell current = CurrentCell;
            if (!m_Editing || cell == null || current == null || cell.Name != current.Name)
            {
                return;
            }
            Control editor = cell.SelectItems != null ? (Control)m_ComboEditor : m_Editor;
            if (style != null)
            {
                if (!style.BackColor.IsEmpty) editor.BackColor = style.BackColor;
                if (!style.ForeColor.IsEmpty) editor.ForeColor = style.ForeColor;
            }
            PlaceEditorAt(cell, rectangle, true);
            if (!layoutOnly && (Focused || ContainsFocus) && !editor.Focused)
            {
                editor.Focus();
            }
        }

        /// <summary>
        /// rowIndex 行のセル cellName を入力中なら、その値を確定する（validate のとき ValidatingCell で検証する）。
        /// 検証で止められたら false。
        /// </summary>
        protected bool UpdateCellValue(int rowIndex, string cellName, bool validate, Keys keyData, ValidatingCause cause, bool leavingRow)
        {
            if (rowIndex != m_InputFrame.Y || cellName != InputName)
            {
                return true;
            }
            return CommitEdit(keyData, cause, leavingRow, validate);
        }

        /// <summary>入力の位置を変える（確定・イベントなし）</summary>
        internal void SetInputFrameCore(Point point)
        {
            HideEditor();
            if (m_InputFrame != point)
            {
                m_InputFrame = point;
                InputFrameChanged?.Invoke(this, EventArgs.Empty);
            }
            Invalidate();
        }

        /// <summary>本体の列の番号から、その列の最初のセルの入力の番号（セルがなければ 0）</summary>
        internal int FirstInputIndexOfColumn(int columnIndex)
        {
            if (columnIndex < 0 || columnIndex >= m_BodyColumns.Count || m_BodyColumns[columnIndex].Cells.Count == 0)
            {
                return 0;
            }
            return Math.Max(0, InputCells().IndexOf(m_BodyColumns[columnIndex].Cells[0]));
        }

        /// <summary>選んだ行の範囲（SelectedArea を行で扱う）</summary>
        [System.ComponentModel.Browsable(false)]
        public TormetoSelectedColumns SelectedColumns
        {
            get
            {
                if (m_SelectedColumns == null) m_SelectedColumns = new TormetoSelectedColumns(this, false);
                return m_SelectedColumns;
            }
        }

        /// <summary>入力の位置（入力枠）の行</summary>
        [System.ComponentModel.Browsable(false)]
        public TormetoSelectedColumns InputColumns
        {
            get
            {
                if (m_InputColumns == null) m_InputColumns = new TormetoSelectedColumns(this, true);
                return m_InputColumns;
            }
        }

        #endregion

        #region キー

        /// <summary>表が自分で処理する移動のキーか（矢印・Home・End・PageUp・PageDown）</summary>
        protected bool IsTargetDialogKey(Keys keyCode)
        {
            switch (keyCode & Keys.KeyCode)
            {
                case Keys.Up:
                case Keys.Down:
                case Keys.Left:
                case Keys.Right:
                case Keys.Home:
                case Keys.End:
                case Keys.PageUp:
                case Keys.PageDown:
                    return true;
            }
            return false;
        }

        /// <summary>
        /// 入力していないときの移動のキーを処理する：上下・PageUp/PageDown・Home/End で選ぶ行（入力枠があれば入力枠）を動かし、
        /// Shift で選ぶ範囲を広げる（MultiSelectMode）。左右は横にスクロールする。
        /// </summary>
        protected void ExecuteControlKey(Keys keyCode, Keys keyModifiers)
        {
            keyCode &= Keys.KeyCode;
            if (keyCode == Keys.Left || keyCode == Keys.Right)
            {
                ScrollHorizontal(keyCode == Keys.Right);
                return;
            }
            int rows = TotalRowCount;
            if (rows == 0)
            {
                return;
            }
            int current = m_InputFrame.Y >= 0 ? m_InputFrame.Y : (m_SelectedArea.Y >= 0 ? (m_SelectStart.Y >= 0 && m_SelectedArea.Height > 1 && m_SelectStart.Y == m_SelectedArea.Y ? m_SelectedArea.Bottom - 1 : m_SelectedArea.Y) : -1);
            int target;
            switch (keyCode)
            {
                case Keys.Up: target = current - 1; break;
                case Keys.Down: target = current + 1; break;
                case Keys.PageUp: target = current - ViewRowCount; break;
                case Keys.PageDown: target = current + ViewRowCount; break;
                case Keys.Home: target = 0; break;
                case Keys.End: target = rows - 1; break;
                default: return;
            }
            target = Math.Max(0, Math.Min(rows - 1, current < 0 ? 0 : target));
            if ((keyModifiers & Keys.Shift) != 0 && MultiSelectMode && m_SelectedArea.Y >= 0)
            {
                int anchor = m_SelectStart.Y >= 0 ? m_SelectStart.Y : m_SelectedArea.Y;
                m_SelectStart = new Point(0, anchor);
                SelectedColumns.SetSelectedColumns(new Point(0, anchor), new Point(m_BodyColumns.Count - 1, target));
            }
            else
            {
                m_SelectStart = new Point(0, target);
                if (InputFrameMode)
                {
                    InputColumns.SetSelectedColumns(new Point(0, target), new Point(0, target));
                }
                SelectedColumns.SetSelectedColumns(new Point(0, target), new Point(m_BodyColumns.Count - 1, target));
            }
            EnsureColumnVisible(new Point(-1, target));
        }

        /// <summary>text に半角 length 文字ごとに改行を入れる</summary>
        protected static string InsertNewLineChar(string text, int length)
        {
            if (string.IsNullOrEmpty(text) || length <= 0)
            {
                return text;
            }
            StringBuilder result = new StringBuilder();
            int count = 0;
            foreach (char c in text)
            {
                int width = TextSizing.ByteLength(c.ToString());
                if (c == '\n')
                {
                    count = 0;
                }
                else if (count + width > length)
                {
                    result.Append('\n');
                    count = 0;
                }
                result.Append(c);
                if (c != '\n') count += width;
            }
            return result.ToString();
        }

        #endregion

        #region 描画の部品

        /// <summary>見出し（rowIndex -1）・合計（-2）・本体の行の列を、横のスクロール columnStartX で描く</summary>
        protected void PaintColumns(Graphics graph, TormetoColumnCollection columns, int columnStartX, int rowStartY, int rowIndex)
        {
            TormetoRow rowStyle = rowIndex == -1 ? HeadRow : rowIndex == -2 ? FootRow : Rows[rowIndex];
            GraphicsState state = graph.Save();
            try
            {
                // ColumnLeft は今のスクロールで置くので、指定のスクロールとの差だけずらす
                graph.TranslateTransform(ColumnDrawStartX - columnStartX, 0);
                PaintColumns(graph, columns, rowStartY, rowIndex, rowStyle, rowIndex < 0);
            }
            finally
            {
                graph.Restore(state);
            }
        }

        /// <summary>選んだ範囲（SelectedArea・SelectedMultiArea）を塗る</summary>
        protected void PaintSelectedRegion(Graphics graph, int columnDrawStartX)
        {
            Rectangle body = Rectangle.Intersect(ClientArea, BodyRectangle);
            GraphicsState state = graph.Save();
            try
            {
                graph.IntersectClip(body);
                graph.TranslateTransform(ColumnDrawStartX - columnDrawStartX, 0);
                using (Brush brush = new SolidBrush(Color.FromArgb(60, SystemColors.Highlight)))
                {
                    foreach (Rectangle area in SelectedAreas())
                    {
                        Rectangle r = AreaBounds(area);
                        if (!r.IsEmpty) graph.FillRectangle(brush, r);
                    }
                }
            }
            finally
            {
                graph.Restore(state);
            }
        }

        /// <summary>選んだ行（SelectedColumns）を枠で囲む</summary>
        protected void PaintSelectedColumns(Graphics graph, int columnDrawStartX)
        {
            if (!SelectedColumns.IsSelected)
            {
                return;
            }
            Rectangle body = Rectangle.Intersect(ClientArea, BodyRectangle);
            GraphicsState state = graph.Save();
            try
            {
                graph.IntersectClip(body);
                graph.TranslateTransform(ColumnDrawStartX - columnDrawStartX, 0);
                Rectangle r = AreaBounds(new Rectangle(0, m_SelectedArea.Y, m_BodyColumns.Count, m_SelectedArea.Height));
                if (!r.IsEmpty)
                {
                    using (Pen pen = new Pen(SystemColors.Highlight))
                    {
                        graph.DrawRectangle(pen, r.X, r.Y, r.Width - 1, r.Height - 1);
                    }
                }
            }
            finally
            {
                graph.Restore(state);
            }
        }

        /// <summary>入力の位置を枠で描く（入力できないセルにいる入力枠は行全体を囲む）</summary>
        protected void PaintInputColumns(Graphics graph, int columnDrawStartX)
        {
            TormetoCell current = CurrentCell;
            if (current == null || m_InputFrame.Y < 0 || !(InputFrameMode || Focused || ContainsFocus))
            {
                return;
            }
            Rectangle body = Rectangle.Intersect(ClientArea, BodyRectangle);
            GraphicsState state = graph.Save();
            try
            {
                graph.IntersectClip(body);
                graph.TranslateTransform(ColumnDrawStartX - columnDrawStartX, 0);
                Rectangle r = InputFrameMode && !CanInputCell(m_InputFrame.Y, current)
                    ? AreaBounds(new Rectangle(0, m_InputFrame.Y, m_BodyColumns.Count, 1))
                    : GetCellRectangle(m_InputFrame.Y, current.Name);
                using (Pen pen = new Pen(Focused || ContainsFocus ? SystemColors.Highlight : SystemColors.ControlDark, 2))
                {
                    graph.DrawRectangle(pen, r.X + 1, r.Y + 1, r.Width - 2, r.Height - 2);
                }
            }
            finally
            {
                graph.Restore(state);
            }
        }

        private Rectangle[] SelectedAreas()
        {
            Rectangle[] multi = SelectedMultiArea ?? new Rectangle[0];
            Rectangle[] areas = new Rectangle[multi.Length + 1];
            multi.CopyTo(areas, 0);
            areas[multi.Length] = m_SelectedArea;
            return areas;
        }

        /// <summary>列・行の範囲 area（X・幅は本体の列、Y・高さは行）の画面上の領域</summary>
        private Rectangle AreaBounds(Rectangle area)
        {
            if (area.Y < 0 || area.Height <= 0 || area.Width <= 0)
            {
                return Rectangle.Empty;
            }
            int left = ColumnLeft(m_BodyColumns, Math.Max(0, area.X));
            int right = ColumnLeft(m_BodyColumns, Math.Min(m_BodyColumns.Count, area.Right));
            int top = BodyRectangle.Top + (area.Y - m_ViewRowStart) * RowHeight;
            return new Rectangle(left, top, Math.Max(0, right - left), area.Height * RowHeight);
        }

        /// <summary>文字で描くセルか（チェックボックス・画像・番号で選ぶ複数ラジオボタンは絵で描く）</summary>
        protected bool IsTextDraw(TormetoCell cell)
        {
            if (cell.IsCheck && cell.Type != CellType.Existence)
            {
                return false;
            }
            if (cell.Type == CellType.Image)
            {
                return false;
            }
            return !(cell.Type == CellType.MultiRadioButton && cell.ItemSelectMode != ItemSelectMode.General);
        }

        /// <summary>ロックしたセルに表示する文字（LockText、なければ値の長さ・セルの幅の分の *）</summary>
        protected string ToLockValue(Graphics graph, object value, TormetoCellStyle cellStyle, Font font, Rectangle rectangle, bool isExpandable)
        {
            if (cellStyle != null && !string.IsNullOrEmpty(cellStyle.LockText))
            {
                return cellStyle.LockText;
            }
            int width = rectangle.Width - (isExpandable ? DropDownButtonWidth(rectangle) : 0);
            float star = Math.Max(1f, graph.MeasureString("**", font).Width - graph.MeasureString("*", font).Width);
            int fit = Math.Max(1, (int)(width / star) - 1);
            string text = value == null ? null : Convert.ToString(value);
            int count = string.IsNullOrEmpty(text) ? fit : Math.Min(fit, TextSizing.ByteLength(text));
            return new string('*', count);
        }

        private static int DropDownButtonWidth(Rectangle cell)
        {
            return Math.Min(cell.Height, SystemInformation.VerticalScrollBarWidth);
        }

        /// <summary>セルの右端にドロップダウンのボタンを描く</summary>
        protected void DrawDropDownButton(Graphics graph, Rectangle cellRect, bool enabled)
        {
            int width = DropDownButtonWidth(cellRect);
            Rectangle button = new Rectangle(cellRect.Right - width - 1, cellRect.Top + 1, width, Math.Max(1, cellRect.Height - 2));
            ControlPaint.DrawComboButton(graph, button, enabled ? ButtonState.Normal : ButtonState.Inactive);
        }

        /// <summary>セルの文字に取り消し線を引く（ドロップダウンのボタンの分を除く）</summary>
        protected void DrawCancelLine(Graphics graph, Font font, Rectangle rectangle, StringFormat format, bool isExpandable)
        {
            int right = rectangle.Right - (isExpandable ? DropDownButtonWidth(rectangle) + 2 : 2);
            int y;
            switch (format.LineAlignment)
            {
                case StringAlignment.Near: y = rectangle.Top + font.Height / 2; break;
                case StringAlignment.Far: y = rectangle.Bottom - font.Height / 2; break;
                default: y = rectangle.Top + rectangle.Height / 2; break;
            }
            using (Pen pen = new Pen(ForeColor))
            {
                graph.DrawLine(pen, rectangle.Left + 1, y, right, y);
            }
        }

        /// <summary>チェックボックスのセルを描く（値 true・"True" でチェック。ロックは * で）</summary>
        protected void DrawCheckBox(Graphics graph, object value, Font font, Rectangle rectangle, StringFormat format, bool enabled, bool locked)
        {
            if (locked)
            {
                using (Brush brush = new SolidBrush(enabled ? ForeColor : SystemColors.ControlDark))
                {
                    graph.DrawString("*", font, brush, rectangle, format);
                }
                return;
            }
            bool isChecked = value is bool && (bool)value;
            bool parsed;
            if (!(value is bool) && value != null && bool.TryParse(value.ToString(), out parsed)) isChecked = parsed;
            Rectangle box = AlignedBox(rectangle, format, 13);
            ButtonState state = (isChecked ? ButtonState.Checked : ButtonState.Normal) | (enabled ? 0 : ButtonState.Inactive);
            ControlPaint.DrawCheckBox(graph, box, state);
        }

        /// <summary>複数ラジオボタンのセルを描く（項目は SelectItems、値は番号または項目）</summary>
        protected void DrawMultiRadioButton(Graphics graph, TormetoCell cell, object value, Font font, Rectangle rectangle, bool enabled, bool locked)
        {
            object[] items = cell.SelectItems ?? new object[0];
            if (items.Length == 0)
            {
                return;
            }
            int selected = -1;
            if (value is int && cell.ItemSelectMode == ItemSelectMode.Index)
            {
                selected = (int)value;
            }
            else if (value != null)
            {
                selected = Array.FindIndex(items, item => Equals(item, value) || Convert.ToString(item) == Convert.ToString(value));
            }
            int width = rectangle.Width / items.Length;
            Color fore = enabled && !locked ? ForeColor : SystemColors.ControlDark;
            for (int i = 0; i < items.Length; i++)
            {
                Rectangle part = new Rectangle(rectangle.Left + i * width, rectangle.Top, width, rectangle.Height);
                Rectangle radio = new Rectangle(part.Left + 2, part.Top + (part.Height - 12) / 2, 12, 12);
                ButtonState state = (i == selected && !locked ? ButtonState.Checked : ButtonState.Normal) | (enabled && !locked ? 0 : ButtonState.Inactive);
                ControlPaint.DrawRadioButton(graph, radio, state);
                Rectangle text = new Rectangle(radio.Right + 2, part.Top, Math.Max(0, part.Right - radio.Right - 2), part.Height);
                TextRenderer.DrawText(graph, Convert.ToString(items[i]), font, text, fore, TextFormatFlags.VerticalCenter | TextFormatFlags.SingleLine | TextFormatFlags.EndEllipsis);
            }
        }

        /// <summary>画像のセルを描く（値は Image、または CellIamgeList の番号・キー）。ロックしたセルは描かない</summary>
        protected void DrawImage(Graphics graph, object value, Rectangle rectangle, bool enabled, bool locked)
        {
            if (locked)
            {
                return;
            }
            Image image = value as Image;
            if (image == null && CellIamgeList != null)
            {
                if (value is int && (int)value >= 0 && (int)value < CellIamgeList.Images.Count) image = CellIamgeList.Images[(int)value];
                else if (value is string && CellIamgeList.Images.ContainsKey((string)value)) image = CellIamgeList.Images[(string)value];
            }
            if (image == null)
            {
                return;
            }
            Point location = new Point(rectangle.Left + (rectangle.Width - image.Width) / 2, rectangle.Top + (rectangle.Height - image.Height) / 2);
            if (enabled)
            {
                graph.DrawImage(image, location.X, location.Y, image.Width, image.Height);
            }
            else
            {
                ControlPaint.DrawImageDisabled(graph, image, location.X, location.Y, BackColor);
            }
        }

        /// <summary>3D の枠の内側の上・左の明るい線を描く（立体に見せる）</summary>
        protected void DrawTopLeftEdge(Graphics graph, Rectangle rectangle, Border3DSide sides)
        {
            if (rectangle.Width < 3 || rectangle.Height < 3)
            {
                return;
            }
            Pen pen = SystemPens.ControlLight;
            if ((sides & Border3DSide.Top) != 0) graph.DrawLine(pen, rectangle.X + 1, rectangle.Y + 1, rectangle.Right - 2, rectangle.Y + 1);
            if ((sides & Border3DSide.Left) != 0) graph.DrawLine(pen, rectangle.X + 1, rectangle.Y + 1, rectangle.X + 1, rectangle.Bottom - 2);
        }

        private static Rectangle AlignedBox(Rectangle rectangle, StringFormat format, int size)
        {
            int x = format.Alignment == StringAlignment.Center ? rectangle.Left + (rectangle.Width - size) / 2
                : format.Alignment == StringAlignment.Far ? rectangle.Right - size - 2 : rectangle.Left + 2;
            int y = format.LineAlignment == StringAlignment.Near ? rectangle.Top + 2
                : format.LineAlignment == StringAlignment.Far ? rectangle.Bottom - size - 2 : rectangle.Top + (rectangle.Height - size) / 2;
            return new Rectangle(x, y, size, size);
        }

        #endregion
    }
}
