/*
 * Shows the items of ItemList as one radio button each and keeps a single selected index, with -1
 * for none. ItemCollection rebuilds every button after each insert, remove, replace or clear. It
 * also gives each item a Changed callback so a later text edit reaches its button. Every selection
 * change passes through Select, whether it comes from SelectedIndex, SelectedItem, SelectedValue,
 * BindData or a button the user checks; when the index really changes, the value is written to
 * BindingEntity's TargetProperty if one is set and SelectedValueChanged is raised. OnLayout places
 * the optional heading, then the buttons in a grid, and resizes the control when AutoTextSize is
 * on.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;

namespace TORMETO.Controls
{
    /// <summary>
    /// 複数のラジオボタン（ItemList の項目から一つ選ぶ）。見出しは Text。
    /// BindingEntity と TargetProperty があれば、選んだ項目の Value をそのプロパティと受け渡す。
    /// </summary>
    [DefaultEvent("SelectedValueChanged")]
    public partial class TormetoMultiRadioButton : UserControl
    {
        /// <summary>
        /// 項目
        /// </summary>
        public partial class Item
        {
            /// <summary>
            /// An empty item: null value, empty text and description, and a TextLength of 0 so its
            /// button sizes itself to its text.
            /// </summary>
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
            /// Null text or description is stored as an empty string. Text is assigned while
            /// Changed is still null, so building an item touches no button.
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
                // Value and Tag share one storage; IndexOfValue, SelectedValue and BindData all
                // read it through Value.
                get { return Tag; }
                set { Tag = value; }
            }

            /// <summary>表示文字列（変えるとボタンに出す）</summary>
            public string Text
            {
                get { return m_Text; }
                // Once the item is in an ItemCollection, Changed calls ShowText, so the new text
                // appears on the matching button without a rebuild; outside a collection the null
                // check skips it.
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
            /// <summary>
            /// The control whose buttons follow this list; each mutating override below ends by
            /// calling its RebuildButtons.
            /// </summary>
            private readonly TormetoMultiRadioButton m_Owner;

            internal ItemCollection(TormetoMultiRadioButton owner)
            {
                m_Owner = owner;
            }

            protected override void InsertItem(int index, Item item)
            {
                // The base insert runs first so the list already holds the item when
                // RebuildButtons makes one button per entry.
                base.InsertItem(index, item);
                // The callback captures the item, not its index, so ShowText finds the item's
                // current position even after other items move.
                item.Changed = () => m_Owner.ShowText(item);
                // Each single change rebuilds all buttons, so adding n items one by one, as
                // InitializeEnumValues does, rebuilds n times.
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
                // Clearing leaves m_SelectedIndex alone; RebuildButtons then resets an index past
                // the now empty list to -1 without raising SelectedValueChanged.
                base.ClearItems();
                m_Owner.RebuildButtons();
            }
        }

        /// <summary>
        /// m_Line is the heading line used when LabeledLineVisible is on; m_Label is the left-hand
        /// heading, shown only when neither the line nor the group box is used and MaxLabelLength
        /// is above 0.
        /// </summary>
        private readonly TormetoLabeledLine m_Line = new TormetoLabeledLine();
        private readonly TormetoLabel m_Label = new TormetoLabel();
        /// <summary>
        /// Position in ItemList of the selected item, -1 for none; Select and RebuildButtons keep
        /// it below ItemList.Count.
        /// </summary>
        private int m_SelectedIndex = -1;
        /// <summary>
        /// True while Select sets Checked on every button, so the CheckedChanged handlers added in
        /// RebuildButtons do not call Select again.
        /// </summary>
        private bool m_Changing;
        private int m_MaxLabelLength;
        private int m_MaxTextLength;

        public TormetoMultiRadioButton()
        {
            // ItemList must exist before any item is added, and it needs this control as owner so
            // each edit rebuilds the buttons.
            ItemList = new ItemCollection(this);
            RadioButtons = new List<RadioButton>();
            // The heading label gets its size from OnLayout, not from its text.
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

        /// <summary>項目のラジオボタン</summary>
        [Browsable(false)]
        public List<RadioButton> RadioButtons { get; private set; }

        /// <summary>見出し</summary>
        [Browsable(true)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        public override string Text
        {
            get { return base.Text; }
            // The heading goes to the control, the line and the label alike, because OnLayout
            // decides which one shows; Invalidate repaints the group-box caption drawn in OnPaint.
            set { base.Text = value; m_Line.Text = value; m_Label.Text = value; PerformLayout(); Invalidate(); }
        }

        /// <summary>選んだ項目の位置（-1 は選んでいない）</summary>
        [DefaultValue(-1)]
        public int SelectedIndex
        {
            get { return m_SelectedIndex; }
            // Select turns any value below -1, or at or past Count, into -1, which clears the
            // selection.
            set { Select(value, false); }
        }

        /// <summary>選んだ項目</summary>
        [Browsable(false)]
        public Item SelectedItem
        {
            // The range check gives null instead of throwing when the index no longer fits the
            // list.
            get { return m_SelectedIndex >= 0 && m_SelectedIndex < ItemList.Count ? ItemList[m_SelectedIndex] : null; }
            // An item that is not in ItemList gets IndexOf -1, so the selection is cleared.
            set { Select(value == null ? -1 : ItemList.IndexOf(value), false); }
        }

        /// <summary>選んだ項目の値</summary>
        [Browsable(false)]
        public object SelectedValue
        {
            // For the setter below: with items valued 1, 2 and 3 and nothing selected, setting 9
            // selects index 0; with index 2 selected, setting 9 clears the selection; null matches
            // only an item whose value is null, and otherwise clears.
            get { return SelectedItem == null ? null : SelectedItem.Value; }
            // 項目にない値（未選択の値など）は、まだ何も選んでいなければ最初の項目にします（ラジオ ボタンはどれかを選んでいるもの）。
            set { int index = IndexOfValue(value); Select(index < 0 && value != null && m_SelectedIndex < 0 && ItemList.Count > 0 ? 0 : index, false); }
        }

        /// <summary>値を受け渡すエンティティ</summary>
        [DefaultValue(null)]
        public object BindingEntity { get; set; }

        /// <summary>値を受け渡すプロパティ名</summary>
        [DefaultValue(null)]
        public string TargetProperty { get; set; }

        /// <summary>
        /// Width of the left heading label in half-width characters; 0 hides the label. Setting it
        /// lays the control out again.
        /// </summary>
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
            // Read in OnLayout only while AutoTextSize is on, where it sets a minimum width for
            // the control.
            get { return m_MaxTextLength; }
            set { m_MaxTextLength = value; PerformLayout(); }
        }

        /// <summary>
        /// When on, OnLayout resizes the control around the buttons; when off, the control keeps
        /// its size and the columns and row spacing are squeezed to fit it.
        /// </summary>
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

        /// <summary>選んだ値が変わった</summary>
        public event EventHandler SelectedValueChanged;

        /// <summary>項目にフォーカスが入った</summary>
        public event EventHandler<MultiRadioItemEventArgs> EnterItem;

        /// <summary>項目の表示・非表示を設定する</summary>
        public void SetVisible(int index, bool visible)
        {
            // The index is checked against RadioButtons, which RebuildButtons keeps as long as
            // ItemList. OnLayout still gives a hidden button its grid cell, so the other buttons
            // do not move.
            if (index >= 0 && index < RadioButtons.Count)
            {
                RadioButtons[index].Visible = visible;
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

        /// <summary>項目の数</summary>
        [Browsable(false)]
        public int Count
        {
            get { return ItemList.Count; }
        }

        /// <summary>項目を自動で並べる</summary>
        [DefaultValue(true)]
        public bool AutoLayout { get; set; } = true;

        /// <summary>列挙型の値を項目にする（表示は EnumFieldText、なければ名前）</summary>
        public void InitializeEnumValues<T>() where T : struct
        {
            // Clearing first drops any earlier items, and RebuildButtons resets the selection to
            // -1.
            ItemList.Clear();
            foreach (T value in Enum.GetValues(typeof(T)))
            {
                // Each item's Value is the boxed enum value, so BindData and IndexOfValue can
                // match an enum property directly; the text is the field's EnumFieldTextAttribute
                // text when present, otherwise the member name.
                FieldInfo field = typeof(T).GetField(value.ToString());
                TORMETO.BaseFramework.EnumFieldTextAttribute attribute = field == null ? null
                    : (TORMETO.BaseFramework.EnumFieldTextAttribute)Attribute.GetCustomAttribute(field, typeof(TORMETO.BaseFramework.EnumFieldTextAttribute));
                ItemList.Add(new Item(value, attribute == null ? value.ToString() : attribute.Text));
            }
        }

        /// <summary>項目の有効・無効を設定する</summary>
        public void SetEnabled(int index, bool enabled)
        {
            // Unlike SetVisible this needs no new layout, since a disabled button keeps its size.
            if (index >= 0 && index < RadioButtons.Count)
            {
                RadioButtons[index].Enabled = enabled;
            }
        }

        /// <summary>BindingEntity の TargetProperty と値を受け渡す</summary>
        public void BindData(DataBindingDirection direction)
        {
            // BoundProperty gives null when BindingEntity or TargetProperty is missing or the
            // entity has no such property, and binding is then skipped without error.
            PropertyInfo property = BoundProperty();
            if (property == null)
            {
                return;
            }
            if (direction == DataBindingDirection.EntityToControl)
            {
                // This goes through the SelectedValue setter: if the entity holds a value no item
                // has and nothing is selected, the first item is selected, and Select then writes
                // that item's value back to the property.
                SelectedValue = property.GetValue(BindingEntity, null);
            }
            else if (SelectedItem != null)
            {
                // With nothing selected the property is left as it is; otherwise the item value is
                // first converted to the property's type.
                property.SetValue(BindingEntity, ConvertTo(SelectedValue, property.PropertyType), null);
            }
        }

        private PropertyInfo BoundProperty()
        {
            if (BindingEntity == null || string.IsNullOrEmpty(TargetProperty))
            {
                return null;
            }
            return BindingEntity.GetType().GetProperty(TargetProperty);
        }

        /// <summary>
        /// Returns the value unchanged when it is null or already fits the type. Otherwise a
        /// Nullable type is unwrapped, enums are built by name from a string or by number from
        /// anything else, and other types go through Convert.ChangeType; for example item value "3"
        /// to an int? property gives 3, and item value 2 to an enum property gives the member whose
        /// value is 2.
        /// </summary>
        private static object ConvertTo(object value, Type type)
        {
            if (value == null || type.IsInstanceOfType(value))
            {
                return value;
            }
            Type target = Nullable.GetUnderlyingType(type) ?? type;
            if (target.IsEnum)
            {
                return value is string s ? Enum.Parse(target, s) : Enum.ToObject(target, value);
            }
            return Convert.ChangeType(value, target);
        }

        /// <summary>
        /// Returns the first item whose value equals the given value, has the same ToString text,
        /// or, when the given value is an enum, has the same integral number. For example an item
        /// with int value 1 matches enum member B = 1 only through the number check, since B prints
        /// as "B"; an item whose value is the string "1" matches int 1 through the text check.
        /// </summary>
        private int IndexOfValue(object value)
        {
            for (int i = 0; i < ItemList.Count; i++)
            {
                object itemValue = ItemList[i].Value;
                if (Equals(itemValue, value) || (itemValue != null && value != null && itemValue.ToString() == value.ToString())
                    || (itemValue != null && value != null && value.GetType().IsEnum && IsSameNumber(itemValue, value)))
                {
                    return i;
                }
            }
            return -1;
        }

        private static bool IsSameNumber(object a, object b)
        {
            // Convert.ToInt64 accepts enums and numeric types; a value it cannot convert, such as
            // non-numeric text, throws and counts as no match.
            try { return Convert.ToInt64(a) == Convert.ToInt64(b); }
            catch (Exception) { return false; }
        }

        private void Select(int index, bool byUser)
        {
            // Out-of-range positions become -1 instead of an error.
            if (index < -1 || index >= ItemList.Count)
            {
                index = -1;
            }
            // The buttons are set before the unchanged-index check, so their checked states always
            // match the requested index; m_Changing keeps their CheckedChanged handlers from
            // re-entering Select.
            m_Changing = true;
            for (int i = 0; i < RadioButtons.Count; i++)
            {
                RadioButtons[i].Checked = i == index;
            }
            m_Changing = false;
            // The same index brings no binding and no event, so repeated assignments are quiet.
            if (m_SelectedIndex == index)
            {
                return;
            }
            m_SelectedIndex = index;
            // The entity is updated before SelectedValueChanged fires, so handlers already see the
            // new value there; clearing to -1 leaves the entity as it was.
            if (BindingEntity != null && index >= 0)
            {
                BindData(DataBindingDirection.ControlToEntity);
            }
            SelectedValueChanged?.Invoke(this, EventArgs.Empty);
        }

        /// <summary>画面が書き換えた項目の文字列をそのボタンに出す</summary>
        private void ShowText(Item item)
        {
            // Finds the item by its current position; an item no longer in the list, or one with
            // no button yet, is ignored.
            int index = ItemList.IndexOf(item);
            if (index >= 0 && index < RadioButtons.Count)
            {
                RadioButtons[index].Text = item.Text;
            }
        }

        /// <summary>
        /// Disposes every existing button and creates one TormetoRadioButton per item, restoring
        /// the current selection; the ItemCollection overrides call it after each change.
        /// </summary>
        internal void RebuildButtons()
        {
            // Layout is suspended so the whole rebuild causes one layout pass, at ResumeLayout.
            SuspendLayout();
            foreach (RadioButton button in RadioButtons)
            {
                Controls.Remove(button);
                button.Dispose();
            }
            RadioButtons.Clear();
            for (int i = 0; i < ItemList.Count; i++)
            {
                // A fresh copy on each pass: the handlers below capture it, and capturing the loop
                // variable i would give every button its final value.
                int index = i;
                RadioButton button = new TormetoRadioButton();
                // Buttons with a TextLength keep the width OnLayout gives them; the rest size
                // themselves to their text.
                button.AutoSize = ItemList[i].TextLength <= 0;
                ((TormetoRadioButton)button).AutoTextSize = false;
                button.Text = ItemList[i].Text;
                // Only the first button is a tab stop, so Tab enters the group at one button.
                button.TabStop = i == 0;
                // Checked is set before the handler is attached, so restoring the selection here
                // does not call Select.
                button.Checked = i == m_SelectedIndex;
                button.CheckedChanged += (s, e) =>
                {
                    // Both the button being checked and the one being unchecked raise
                    // CheckedChanged; only the checked one selects, and nothing happens while
                    // Select itself is setting the buttons.
                    if (!m_Changing && ((RadioButton)s).Checked)
                    {
                        Select(index, true);
                    }
                };
                // EnterItem reports the item's position when its button gets focus.
                button.Enter += (s, e) => EnterItem?.Invoke(this, new MultiRadioItemEventArgs(index));
                RadioButtons.Add(button);
                Controls.Add(button);
            }
            // After items are removed the index must stay within the list; it is reset directly,
            // without binding or SelectedValueChanged.
            if (m_SelectedIndex >= ItemList.Count)
            {
                m_SelectedIndex = -1;
            }
            ResumeLayout(true);
        }

        /// <summary>
        /// Places the heading first, which fixes the top and left where the buttons start, then
        /// lays the buttons out row by row in a grid where each column is as wide as its widest
        /// item.
        /// </summary>
        protected override void OnLayout(LayoutEventArgs e)
        {
            base.OnLayout(e);
            int top = YOffset;
            int left = 0;
            m_Line.Visible = LabeledLineVisible;
            // At most one heading style shows: the line wins over the group box, and the label
            // appears only when neither is used and MaxLabelLength is above 0.
            m_Label.Visible = !LabeledLineVisible && !GroupBoxVisible && m_MaxLabelLength > 0;
            int lineHeight = TextSizing.LineHeight(Font);
            if (LabeledLineVisible)
            {
                m_Line.SetBounds(0, 0, Width, lineHeight + 2);
                // The line is lineHeight + 2 tall, so this leaves a 2-pixel gap before the first
                // row.
                top += lineHeight + 4;
            }
            else if (GroupBoxVisible)
            {
                // The group-box caption drawn in OnPaint takes the top line, and items are
                // indented 6 pixels inside the frame.
                top += lineHeight + 2;
                left = 6;
            }
            else if (m_Label.Visible)
            {
                // The label column is MaxLabelLength half-width characters wide, through
                // TextSizing.WidthOf, and the buttons start to its right.
                left = TextSizing.WidthOf(Font, m_MaxLabelLength, 4);
                m_Label.SetBounds(0, top, left, lineHeight + 6);
            }
            left += XOffset;
            int count = RadioButtons.Count;
            if (count == 0)
            {
                // With no items only the heading is placed; the control's size is not changed even
                // when AutoTextSize is on.
                return;
            }
            // Example: 7 items with FixRowCount 3 and no FixColumnCount give columns = (7 + 2) / 3
            // = 3 and rows = (7 + 2) / 3 = 3, filled row by row; with both counts 0 all items sit
            // in one row, and Vertical gives one column.
            int columns = Vertical ? 1 : (FixColumnCount > 0 ? FixColumnCount : (FixRowCount > 0 ? (count + FixRowCount - 1) / FixRowCount : count));
            int rows = (count + columns - 1) / columns;
            // 大きさを保つ（AutoTextSize でない）ときは、項目の幅が枠を超えるなら文字列の幅に詰め、行の間隔を枠の高さに詰める
            bool fixedSize = !AutoTextSize;
            int[] widths = new int[columns];
            for (int i = 0; i < count; i++)
            {
                // 項目の幅は印も含めて半角 TextLength 文字（デザイナの大きさはそれで並ぶ）、文字列がそれより長ければ文字列と印の幅
                int w = ItemList[i].TextLength > 0 ? Math.Max(TextSizing.WidthOf(Font, ItemList[i].TextLength, 0), TextRenderer.MeasureText(ItemList[i].Text, Font).Width + 20) : RadioButtons[i].PreferredSize.Width;
                // Each column takes the width of its widest item.
                widths[i % columns] = Math.Max(widths[i % columns], w);
            }
            if (fixedSize)
            {
                // With a fixed size, TextSizing.FitColumns returns the widths to use from the item
                // texts, the width right of the heading and XMargin.
                widths = TextSizing.FitColumns(Font, widths, ItemList.Select(item => item.Text).ToList(), Width - left, XMargin);
            }
            // 項目の文字の高さ（自動サイズでないボタンの PreferredSize は Mono では今の大きさ）
            int rowHeight = TextSizing.LineHeight(Font) + 4;
            // Example with a fixed size: Height 100, top 0, rowHeight 20, 3 rows and YMargin 30
            // give min(50, (100 - 0 - 20) / 2 = 40) = 40, so rows start at 0, 40 and 80 and the
            // last ends at the bottom edge; the step never drops below rowHeight.
            int rowStep = fixedSize && rows > 1 ? Math.Max(rowHeight, Math.Min(rowHeight + YMargin, (Height - top - rowHeight) / (rows - 1))) : rowHeight + YMargin;
            int right = left, bottom = top;
            for (int i = 0; i < count; i++)
            {
                int column = i % columns, row = i / columns;
                int x = left;
                // A button's x is the start plus the widths of all earlier columns, each followed
                // by XMargin.
                for (int c = 0; c < column; c++)
                {
                    x += widths[c] + XMargin;
                }
                int y = top + row * rowStep;
                // right and bottom track the far edges of all buttons for the automatic size
                // below.
                RadioButtons[i].SetBounds(x, y, widths[column], rowHeight);
                right = Math.Max(right, x + widths[column]);
                bottom = Math.Max(bottom, y + rowHeight);
            }
            if (AutoTextSize)
            {
                // A set MaxTextLength gives a minimum width and replaces the group-box padding;
                // the 6 pixels added to width and height match the group-box indent.
                int width = m_MaxTextLength > 0 ? Math.Max(right, TextSizing.WidthOf(Font, m_MaxTextLength, 4)) : right + (GroupBoxVisible ? 6 : 0);
                Size = new Size(width, bottom + (GroupBoxVisible ? 6 : 0));
            }
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            if (GroupBoxVisible)
            {
                // The frame and caption cover the whole client area and are drawn greyed while the
                // control is disabled.
                GroupBoxRenderer.DrawGroupBox(e.Graphics, ClientRectangle, Text, Font, Enabled ? System.Windows.Forms.VisualStyles.GroupBoxState.Normal : System.Windows.Forms.VisualStyles.GroupBoxState.Disabled);
            }
        }

        protected override bool ProcessMnemonic(char charCode)
        {
            if (CanSelect && IsMnemonic(charCode, Text) && RadioButtons.Count > 0)
            {
                // An Alt mnemonic in the heading focuses the selected button, or the first one
                // when nothing is selected.
                int index = m_SelectedIndex >= 0 ? m_SelectedIndex : 0;
                RadioButtons[index].Focus();
                return true;
            }
            return base.ProcessMnemonic(charCode);
        }
    }
}
