/*
 * A user control that shows one check box per entry of ItemList, with a separate list of selected
 * flags kept by index. Every insert, replace, remove or clear on ItemList disposes and rebuilds
 * all boxes from the items and flags. An item's text change updates only its own box, through a
 * callback set when the item enters the list. Selection changes from the user, from index, item or
 * value arrays, or from SetSelected all end in the flag list. Code-driven changes set the box
 * under a guard, so the box's own event does not report them a second time. OnLayout places an
 * optional heading line, frame or side label, lays the boxes out in a grid and can resize the
 * control to fit them.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace TORMETO.Controls
{
    /// <summary>
    /// 複数のチェックボックス（ItemList の項目をいくつでも選ぶ）。見出しは Text。
    /// </summary>
    [DefaultEvent("SelectedValueChanged")]
    public class TormetoMultiCheckBox : UserControl
    {
        /// <summary>
        /// 項目
        /// </summary>
        public class Item
        {
            public Item()
                : this(null, string.Empty, 0, string.Empty)
            {
            }

            public Item(object value, string text)
                : this(value, text, 0, string.Empty)
            {
            }

            public Item(object value, string text, int textLength)
                : this(value, text, textLength, string.Empty)
            {
            }

            /// <summary>
            /// Null text and description become empty strings; the value lives in Tag, which Value
            /// reads and writes, so the two always agree.
            /// </summary>
            public Item(object value, string text, int textLength, string description)
            {
                Tag = value;
                Text = text ?? string.Empty;
                TextLength = textLength;
                Description = description ?? string.Empty;
            }

            /// <summary>値</summary>
            /// <remarks>
            /// The value is the item's Tag: the parts replace the Tag after the designer has built
            /// the items, and the selected value must follow it.
            /// </remarks>
            public object Value
            {
                get { return Tag; }
                set { Tag = value; }
            }

            /// <summary>表示文字列（変えるとボタンに出す）</summary>
            public string Text
            {
                get { return m_Text; }
                // Runs the owner's callback if one is set; a removed item keeps its callback, but
                // ShowText then finds no index and does nothing.
                set { m_Text = value; Changed?.Invoke(); }
            }

            private string m_Text;

            /// <summary>文字列が変わったときに持ち主がすること</summary>
            internal System.Action Changed;

            /// <summary>幅（半角文字数、0 は文字列に合わせる）</summary>
            public int TextLength { get; set; }

            /// <summary>説明（ステータスに出す）</summary>
            public string Description { get; set; }

            public object Tag { get; set; }

            public override string ToString()
            {
                return Text;
            }
        }

        /// <summary>
        /// 項目の一覧（変わるとボタンを作り直す）
        /// </summary>
        public class ItemCollection : Collection<Item>
        {
            private readonly TormetoMultiCheckBox m_Owner;

            internal ItemCollection(TormetoMultiCheckBox owner)
            {
                m_Owner = owner;
            }

            /// <summary>
            /// Each insert rebuilds every box, so adding n items one at a time rebuilds n times.
            /// </summary>
            protected override void InsertItem(int index, Item item)
            {
                base.InsertItem(index, item);
                // The callback captures the item and looks up its position when called, so inserts
                // ahead of it still reach the right box.
                item.Changed = () => m_Owner.ShowText(item);
                m_Owner.RebuildButtons();
            }

            protected override void RemoveItem(int index)
            {
                base.RemoveItem(index);
                m_Owner.RebuildButtons();
            }

            protected override void SetItem(int index, Item item)
            {
                base.SetItem(index, item);
                item.Changed = () => m_Owner.ShowText(item);
                m_Owner.RebuildButtons();
            }

            protected override void ClearItems()
            {
                base.ClearItems();
                m_Owner.RebuildButtons();
            }
        }

        private readonly TormetoLabeledLine m_Line = new TormetoLabeledLine();
        private readonly TormetoLabel m_Label = new TormetoLabel();
        /// <summary>
        /// One flag per item, index-aligned with ItemList and CheckBoxes; it is the source of
        /// truth, and boxes are set from it on every rebuild.
        /// </summary>
        private readonly List<bool> m_Selected = new List<bool>();
        /// <summary>
        /// Set while code writes a box's Checked, so that box's CheckedChanged handler neither
        /// stores the flag again nor raises events.
        /// </summary>
        private bool m_Changing;
        private int m_MaxLabelLength;
        private int m_MaxTextLength;

        public TormetoMultiCheckBox()
        {
            // The collection needs this owner before any item is added, because each insert calls
            // back into RebuildButtons.
            ItemList = new ItemCollection(this);
            CheckBoxes = new List<CheckBox>();
            m_Label.AutoSize = false;
            m_Label.AutoTextSize = false;
            m_Label.TextAlign = ContentAlignment.MiddleLeft;
            Controls.Add(m_Line);
            Controls.Add(m_Label);
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public TORMETO.BaseFramework.IClientProcess ClientProcess { get; set; }

        /// <summary>項目</summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public ItemCollection ItemList { get; private set; }

        /// <summary>項目のチェックボックス</summary>
        [Browsable(false)]
        public List<CheckBox> CheckBoxes { get; private set; }

        /// <summary>見出し</summary>
        [Browsable(true)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        public override string Text
        {
            get { return base.Text; }
            // The same heading feeds the line, the side label and the frame drawn in OnPaint, so
            // layout runs again and the control is repainted.
            set { base.Text = value; m_Line.Text = value; m_Label.Text = value; PerformLayout(); Invalidate(); }
        }

        /// <summary>選んだ項目の位置</summary>
        [Browsable(false)]
        public int[] SelectedIndices
        {
            get
            {
                List<int> indices = new List<int>();
                for (int i = 0; i < m_Selected.Count; i++)
                {
                    if (m_Selected[i]) indices.Add(i);
                }
                return indices.ToArray();
            }
            set
            {
                for (int i = 0; i < m_Selected.Count; i++)
                {
                    // Indices outside the item range are ignored and null clears all. One
                    // SelectedValueChanged is raised without ItemCheckedChanged, even when nothing
                    // actually changed.
                    SetSelectedCore(i, value != null && Array.IndexOf(value, i) >= 0);
                }
                OnSelectionChanged(-1);
            }
        }

        /// <summary>選んだ項目</summary>
        [Browsable(false)]
        public Item[] SelectedItems
        {
            get
            {
                List<Item> items = new List<Item>();
                foreach (int i in SelectedIndices) items.Add(ItemList[i]);
                return items.ToArray();
            }
            set
            {
                for (int i = 0; i < m_Selected.Count; i++)
                {
                    // Item does not override Equals, so only the same Item instances count as
                    // selected.
                    SetSelectedCore(i, value != null && Array.IndexOf(value, ItemList[i]) >= 0);
                }
                OnSelectionChanged(-1);
            }
        }

        /// <summary>選んだ項目の値</summary>
        [Browsable(false)]
        public object[] SelectedValues
        {
            get
            {
                List<object> values = new List<object>();
                foreach (Item item in SelectedItems) values.Add(item.Value);
                return values.ToArray();
            }
            set
            {
                for (int i = 0; i < m_Selected.Count; i++)
                {
                    bool selected = false;
                    if (value != null)
                    {
                        foreach (object v in value)
                        {
                            // Values are compared with object.Equals, so boxed numbers must share
                            // a type: an int 1 does not match a long 1.
                            if (Equals(v, ItemList[i].Value)) { selected = true; break; }
                        }
                    }
                    SetSelectedCore(i, selected);
                }
                OnSelectionChanged(-1);
            }
        }

        /// <summary>項目が選ばれているか</summary>
        public bool GetSelected(int index)
        {
            // Out-of-range indices return false rather than throwing.
            return index >= 0 && index < m_Selected.Count && m_Selected[index];
        }

        /// <summary>項目を選ぶ・外す</summary>
        public void SetSelected(int index, bool selected)
        {
            // Only a real change goes through, and it raises ItemCheckedChanged for this index
            // followed by SelectedValueChanged.
            if (index >= 0 && index < m_Selected.Count && m_Selected[index] != selected)
            {
                SetSelectedCore(index, selected);
                OnSelectionChanged(index);
            }
        }

        private void SetSelectedCore(int index, bool selected)
        {
            m_Selected[index] = selected;
            m_Changing = true;
            // The guard stops the box's CheckedChanged handler from recording and announcing this
            // change a second time.
            if (index < CheckBoxes.Count) CheckBoxes[index].Checked = selected;
            m_Changing = false;
        }

        private void OnSelectionChanged(int index)
        {
            // An index of -1 marks a bulk change from the array setters, which raises only
            // SelectedValueChanged.
            if (index >= 0)
            {
                ItemCheckedChanged?.Invoke(this, new MultiCheckItemEventArgs(index));
            }
            SelectedValueChanged?.Invoke(this, EventArgs.Empty);
        }

        /// <summary>項目を自動で並べる</summary>
        [DefaultValue(true)]
        public bool AutoLayout { get; set; } = true;

        /// <summary>横の間隔を自動で取る</summary>
        [DefaultValue(false)]
        public bool AutoXMargin { get; set; }

        /// <summary>縦の間隔を自動で取る</summary>
        [DefaultValue(false)]
        public bool AutoYMargin { get; set; }

        /// <summary>プログラム名（メッセージの見出し）</summary>
        public string ProgramName { get; set; } = string.Empty;

        [DefaultValue(0)]
        public int MaxLabelLength
        {
            get { return m_MaxLabelLength; }
            set { m_MaxLabelLength = value; PerformLayout(); }
        }

        /// <summary>全体の幅（半角文字数）</summary>
        [DefaultValue(0)]
        public int MaxTextLength
        {
            get { return m_MaxTextLength; }
            set { m_MaxTextLength = value; PerformLayout(); }
        }

        [DefaultValue(true)]
        public bool AutoTextSize { get; set; } = true;

        [DefaultValue(true)]
        public bool AutoTopMargin { get; set; } = true;

        /// <summary>見出しの枠で囲む</summary>
        [DefaultValue(false)]
        public bool GroupBoxVisible { get; set; }

        /// <summary>見出し付きの横線を上に出す</summary>
        [DefaultValue(false)]
        public bool LabeledLineVisible { get; set; }

        /// <summary>列の数（0 は横一列、Vertical のときは 1）</summary>
        [DefaultValue(0)]
        public int FixColumnCount { get; set; }

        /// <summary>行の数</summary>
        [DefaultValue(0)]
        public int FixRowCount { get; set; }

        /// <summary>縦に並べる</summary>
        [DefaultValue(false)]
        public bool Vertical { get; set; }

        /// <summary>項目の横の間隔</summary>
        [DefaultValue(0)]
        public int XMargin { get; set; }

        /// <summary>項目の縦の間隔</summary>
        [DefaultValue(0)]
        public int YMargin { get; set; }

        /// <summary>項目の左の字下げ</summary>
        [DefaultValue(0)]
        public int XOffset { get; set; }

        /// <summary>項目の上の余白</summary>
        [DefaultValue(0)]
        public int YOffset { get; set; }

        /// <summary>項目の部分の背景色</summary>
        public Color RightBackColor { get; set; } = Color.Transparent;

        /// <summary>選んだ項目が変わった</summary>
        public event EventHandler SelectedValueChanged;

        /// <summary>項目のチェックが変わった</summary>
        public event EventHandler<MultiCheckItemEventArgs> ItemCheckedChanged;

        /// <summary>項目にフォーカスが入った</summary>
        public event EventHandler<MultiCheckItemEventArgs> EnterItem;

        /// <summary>項目の表示・非表示を設定する</summary>
        public void SetVisible(int index, bool visible)
        {
            // A hidden box keeps its grid slot, because OnLayout places every box whether visible
            // or not.
            if (index >= 0 && index < CheckBoxes.Count)
            {
                CheckBoxes[index].Visible = visible;
                PerformLayout();
            }
        }

        /// <summary>項目の &amp; をニーモニックにする</summary>
        [DefaultValue(true)]
        public bool UseMnemonic { get; set; } = true;

        /// <summary>ヘルプの ID</summary>
        [DefaultValue("")]
        public string HelpContentsId { get; set; } = string.Empty;

        /// <summary>F1 でヘルプを出す</summary>
        [DefaultValue(false)]
        public bool HelpEnabled { get; set; }

        /// <summary>項目の有効・無効を設定する（項目を有効にすると、全体を無効にしていた部品も有効になる）</summary>
        public void SetEnabled(int index, bool enabled)
        {
            if (index >= 0 && index < CheckBoxes.Count)
            {
                CheckBoxes[index].Enabled = enabled;
                // Enabling any item also enables the whole control; disabling an item leaves the
                // control's own state untouched.
                Enabled |= enabled;
            }
        }

        /// <summary>画面が書き換えた項目の文字列をそのボタンに出す</summary>
        private void ShowText(Item item)
        {
            int index = ItemList.IndexOf(item);
            if (index >= 0 && index < CheckBoxes.Count)
            {
                CheckBoxes[index].Text = item.Text;
            }
        }

        /// <summary>
        /// Every old box is removed and disposed, so any references to earlier CheckBoxes entries
        /// held elsewhere point to dead controls. Layout is suspended while boxes are added and run
        /// once at the end.
        /// </summary>
        internal void RebuildButtons()
        {
            SuspendLayout();
            foreach (CheckBox box in CheckBoxes)
            {
                Controls.Remove(box);
                box.Dispose();
            }
            // The flags are padded with false or trimmed from the end to match the item count, so
            // selections stay with positions. Example: items A, B, C flagged on, off, off;
            // removing A leaves B flagged on.
            CheckBoxes.Clear();
            while (m_Selected.Count < ItemList.Count) m_Selected.Add(false);
            while (m_Selected.Count > ItemList.Count) m_Selected.RemoveAt(m_Selected.Count - 1);
            for (int i = 0; i < ItemList.Count; i++)
            {
                // Each box's handlers need their own copy of the index, not the shared loop
                // variable.
                int index = i;
                TormetoCheckBox box = new TormetoCheckBox();
                // Items with no TextLength size themselves; the rest get their width from
                // OnLayout.
                box.AutoSize = ItemList[i].TextLength <= 0;
                box.AutoTextSize = false;
                box.Text = ItemList[i].Text;
                box.Checked = m_Selected[i];
                box.CheckedChanged += (s, e) =>
                {
                    // Only user clicks get past the guard; they store the flag and raise both
                    // events for this item.
                    if (!m_Changing)
                    {
                        m_Selected[index] = ((CheckBox)s).Checked;
                        OnSelectionChanged(index);
                    }
                };
                box.Enter += (s, e) => EnterItem?.Invoke(this, new MultiCheckItemEventArgs(index));
                CheckBoxes.Add(box);
                Controls.Add(box);
            }
            ResumeLayout(true);
        }

        protected override void OnLayout(LayoutEventArgs e)
        {
            base.OnLayout(e);
            // top and left gather the heading offsets. The line pushes items down by its height
            // plus 4. A frame pushes them down by the text height plus 2 and in by 6. A side label
            // moves them right by its own width.
            int top = YOffset;
            int left = 0;
            m_Line.Visible = LabeledLineVisible;
            // The side label shows only when neither the line nor the frame is used and a label
            // length is set.
            m_Label.Visible = !LabeledLineVisible && !GroupBoxVisible && m_MaxLabelLength > 0;
            int lineHeight = TextSizing.LineHeight(Font);
            if (LabeledLineVisible)
            {
                m_Line.SetBounds(0, 0, Width, lineHeight + 2);
                top += lineHeight + 4;
            }
            else if (GroupBoxVisible)
            {
                top += lineHeight + 2;
                left = 6;
            }
            else if (m_Label.Visible)
            {
                left = TextSizing.WidthOf(Font, m_MaxLabelLength, 4);
                m_Label.SetBounds(0, top, left, lineHeight + 6);
            }
            left += XOffset;
            int count = CheckBoxes.Count;
            if (count == 0)
            {
                // With no items the heading is placed, but the grid and automatic resizing are
                // skipped.
                return;
            }
            // Vertical forces one column. Otherwise FixColumnCount wins, then FixRowCount is
            // turned into columns, and with neither set every item shares one row. Example: 7
            // items with FixRowCount 3 give (7+2)/3 = 3 columns.
            int columns = Vertical ? 1 : (FixColumnCount > 0 ? FixColumnCount : (FixRowCount > 0 ? (count + FixRowCount - 1) / FixRowCount : count));
            // 大きさを保つ（AutoTextSize かつ AutoLayout でない）ときは、項目の幅が枠を超えるなら文字列の幅に詰め、行の間隔を枠の高さに詰める
            bool fixedSize = !(AutoTextSize && AutoLayout);
            if (fixedSize && !Vertical && FixColumnCount <= 0 && FixRowCount <= 0)
            {
                // 横一列が文字列の幅に詰めても枠に収まらなければ、収まる列の数で折り返す
                int[] texts = ItemList.Take(count).Select(item => TextRenderer.MeasureText(item.Text, Font).Width + 20).ToArray();
                if (texts.Sum() + XMargin * (count - 1) > Width - left)
                {
                    // Example: 300 pixels left, XMargin 10 and a widest text of 90 give
                    // (300+10)/(90+10) = 3 columns, never fewer than 1.
                    columns = Math.Max(1, (Width - left + XMargin) / (texts.Max() + XMargin));
                }
            }
            // Rows round up: 7 items in 3 columns make 3 rows, the last holding one item.
            int rows = (count + columns - 1) / columns;
            int[] widths = new int[columns];
            for (int i = 0; i < count; i++)
            {
                // 項目の幅は印も含めて半角 TextLength 文字（デザイナの大きさはそれで並ぶ）、文字列がそれより長ければ文字列と印の幅
                int w = ItemList[i].TextLength > 0 ? Math.Max(TextSizing.WidthOf(Font, ItemList[i].TextLength, 0), TextRenderer.MeasureText(ItemList[i].Text, Font).Width + 20) : CheckBoxes[i].PreferredSize.Width;
                // Item i falls in column i % columns, and each column takes the width of its
                // widest item.
                widths[i % columns] = Math.Max(widths[i % columns], w);
            }
            if (fixedSize)
            {
                widths = TextSizing.FitColumns(Font, widths, ItemList.Select(item => item.Text).ToList(), Width - left, XMargin);
            }
            // 項目の文字の高さ（自動サイズでないボタンの PreferredSize は Mono では今の大きさ）
            int rowHeight = TextSizing.LineHeight(Font) + 4;
            // In fixed-size mode with several rows, the step shares the height left after the
            // first row among the remaining gaps. It is never below rowHeight and never above
            // rowHeight + YMargin. Example: height 100, top 0, rowHeight 20, YMargin 10 and 3 rows
            // give (100-0-20)/2 = 40, capped at 30.
            int rowStep = fixedSize && rows > 1 ? Math.Max(rowHeight, Math.Min(rowHeight + YMargin, (Height - top - rowHeight) / (rows - 1))) : rowHeight + YMargin;
            int right = left, bottom = top;
            for (int i = 0; i < count; i++)
            {
                int column = i % columns, row = i / columns;
                int x = left;
                // x adds the width and margin of each earlier column, so columns line up across
                // rows.
                for (int c = 0; c < column; c++)
                {
                    x += widths[c] + XMargin;
                }
                int y = top + row * rowStep;
                CheckBoxes[i].SetBounds(x, y, widths[column], rowHeight);
                // right and bottom track the outer edge of all boxes for the automatic size below.
                right = Math.Max(right, x + widths[column]);
                bottom = Math.Max(bottom, y + rowHeight);
            }
            if (AutoTextSize && AutoLayout)
            {
                // With MaxTextLength set, the width is at least that many characters; otherwise it
                // hugs the boxes, plus 6 for a frame's right edge.
                int width = m_MaxTextLength > 0 ? Math.Max(right, TextSizing.WidthOf(Font, m_MaxTextLength, 4)) : right + (GroupBoxVisible ? 6 : 0);
                Size = new Size(width, bottom + (GroupBoxVisible ? 6 : 0));
                // 見出しの線も詰めた幅にする（大きさを変えたこの配置の中では、Mono は配置し直さない）
                m_Line.Width = Width;
            }
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            if (GroupBoxVisible)
            {
                // The frame spans the whole client area with the heading as caption and is greyed
                // when the control is disabled; OnLayout moved the items in to clear it.
                GroupBoxRenderer.DrawGroupBox(e.Graphics, ClientRectangle, Text, Font, Enabled ? System.Windows.Forms.VisualStyles.GroupBoxState.Normal : System.Windows.Forms.VisualStyles.GroupBoxState.Disabled);
            }
        }

        protected override bool ProcessMnemonic(char charCode)
        {
            // The heading's mnemonic moves focus to the first item's box when there is at least
            // one box.
            if (CanSelect && IsMnemonic(charCode, Text) && CheckBoxes.Count > 0)
            {
                CheckBoxes[0].Focus();
                return true;
            }
            return base.ProcessMnemonic(charCode);
        }
    }
}
