/*
 * A combo box whose standard drop-down is replaced by a ToolStripDropDown hosting a borderless
 * CheckedListBox, so the user ticks items instead of picking one. The public Items list is only
 * copied into the hidden list by UpdateItemsLayout, which also runs every time the drop-down
 * opens. Every check change passes through List_ItemCheck: it refuses changes to disabled items,
 * sets ValueChanged, rebuilds the text from the checked items and raises CheckChanged. Key presses
 * in the text part are swallowed, so the text only ever comes from the checks.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using TORMETO.Controls;

namespace TORMETO.Acc.UIParts.ComboBox
{
    /// <summary>
    /// ドロップダウンにチェック付きの項目を並べるコンボボックスです。
    /// テキストには、チェックした項目を <see cref="Separator"/> でつないで表示します。
    /// </summary>
    public class AccCheckedComboBox : TormetoComboBox
    {
        /// <summary>
        /// IntegralHeight is off so the list can take the exact height UpdateItemsLayout gives its
        /// host, not a height rounded to whole rows.
        /// </summary>
        private readonly CheckedListBox m_List = new CheckedListBox { BorderStyle = BorderStyle.None, IntegralHeight = false };
        private readonly ToolStripDropDown m_DropDown = new ToolStripDropDown { Padding = Padding.Empty };
        private readonly ToolTip m_ToolTip = new ToolTip();
        private string m_Separator = ", ";
        private bool m_ToolTipVisible;

        public AccCheckedComboBox()
        {
            // The host is the drop-down's only item, and UpdateItemsLayout casts Items[0] back to
            // it. AutoSize is off so the size set there is kept.
            m_DropDown.Items.Add(new ToolStripControlHost(m_List) { Padding = Padding.Empty, Margin = Padding.Empty, AutoSize = false });
            m_List.ItemCheck += this.List_ItemCheck;
            m_List.KeyDown += this.List_KeyDown;
        }

        /// <summary>項目のチェックが変わったときに発生します。</summary>
        public event EventHandler<EventArgs> CheckChanged;

        /// <summary>項目（変更したら <see cref="UpdateItemsLayout"/> でドロップダウンに反映します）</summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public new List<CheckedComboBoxItem> Items { get; } = new List<CheckedComboBoxItem>();

        /// <summary>チェックした項目のインデックス</summary>
        [Browsable(false)]
        public CheckedListBox.CheckedIndexCollection CheckedIndices
        {
            get { return m_List.CheckedIndices; }
        }

        /// <summary>チェックした項目</summary>
        [Browsable(false)]
        public List<CheckedComboBoxItem> CheckedItems
        {
            // Maps the inner list's checked positions back to Items by index, so it is correct
            // only while Items and the inner list are in the same order, which UpdateItemsLayout
            // sets up.
            get { return m_List.CheckedIndices.Cast<int>().Select(index => this.Items[index]).ToList(); }
        }

        /// <summary>項目を選んだときにチェックを切り替えるとき true</summary>
        [DefaultValue(false)]
        public bool CheckOnClick
        {
            get { return m_List.CheckOnClick; }
            set { m_List.CheckOnClick = value; }
        }

        /// <summary>ドロップダウンで選んでいる項目のインデックス</summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public new int SelectedIndex
        {
            get { return m_List.SelectedIndex; }
            set { m_List.SelectedIndex = value; }
        }

        /// <summary>テキストに表示する項目の区切り</summary>
        public string Separator
        {
            get { return m_Separator; }
            // A null separator is stored as an empty string. Passing -1 means no item is in the
            // middle of changing, so the text is rebuilt from the current check states.
            set { m_Separator = value ?? string.Empty; this.UpdateText(-1, CheckState.Unchecked); }
        }

        /// <summary>チェックが変わったことがあれば true</summary>
        [Browsable(false)]
        public bool ValueChanged { get; private set; }

        /// <summary>テキスト全体をツールチップに表示するとき true</summary>
        [DefaultValue(false)]
        public bool ToolTipVisible
        {
            get { return m_ToolTipVisible; }
            // Showing sets the tooltip to the current text; hiding passes null to clear it. After
            // that, UpdateText keeps the tooltip in step only while the flag is on.
            set { m_ToolTipVisible = value; m_ToolTip.SetToolTip(this, value ? this.Text : null); }
        }

        /// <summary>ドロップダウンで Ctrl+A を押すと使える項目をすべてチェックするとき true</summary>
        [DefaultValue(false)]
        public bool SelectAllEnabled { get; set; }

        /// <summary><see cref="Items"/> をドロップダウンの一覧に反映し、一覧の大きさを合わせます。チェックはインデックスごとに残ります。</summary>
        public void UpdateItemsLayout()
        {
            // The check states are read before the list is cleared, so checks survive the rebuild
            // by position, not by item. Example: 3 items with index 1 checked, Items grows to 5:
            // index 1 stays checked, and indexes 3 and 4 start unchecked. Reordering Items
            // therefore moves the checks to different items.
            var states = Enumerable.Range(0, m_List.Items.Count).Select(index => m_List.GetItemCheckState(index)).ToList();
            m_List.BeginUpdate();
            m_List.Items.Clear();
            for (int index = 0; index < this.Items.Count; index++)
            {
                m_List.Items.Add(this.Items[index], index < states.Count ? states[index] : CheckState.Unchecked);
            }
            m_List.EndUpdate();
            // Shows between 1 and MaxDropDownItems rows. Example: 0 items gives 1 row; 30 items
            // with MaxDropDownItems 8 gives 8 rows, so the height is 8 * ItemHeight + 4. The width
            // is at least the control's own width.
            int rows = Math.Max(1, Math.Min(this.Items.Count, this.MaxDropDownItems));
            var host = (ToolStripControlHost)m_DropDown.Items[0];
            host.Size = new System.Drawing.Size(Math.Max(this.DropDownWidth, this.Width), rows * m_List.ItemHeight + 4);
            this.UpdateText(-1, CheckState.Unchecked);
        }

        public bool GetItemChecked(int index)
        {
            return m_List.GetItemChecked(index);
        }

        public CheckState GetItemCheckState(int index)
        {
            return m_List.GetItemCheckState(index);
        }

        public void SetItemChecked(int index, bool isChecked)
        {
            m_List.SetItemChecked(index, isChecked);
        }

        public void SetItemCheckState(int index, CheckState state)
        {
            m_List.SetItemCheckState(index, state);
        }

        /// <summary>使えない項目はチェックを切り替えられません。</summary>
        public void SetItemEnabled(int index, bool enabled)
        {
            this.Items[index].Enabled = enabled;
        }

        public bool GetItemEnabled(int index)
        {
            return this.Items[index].Enabled;
        }

        protected override void OnDropDown(EventArgs e)
        {
            // The base call lets the normal DropDown event fire. The swap is queued with
            // BeginInvoke so it runs after the standard list has opened; it then closes that list
            // and shows the checked list just below the control.
            base.OnDropDown(e);
            // 標準の一覧の代わりに、チェック付きの一覧を開きます。
            this.BeginInvoke(new Action(() =>
            {
                this.DroppedDown = false;
                this.UpdateItemsLayout();
                m_DropDown.Show(this, 0, this.Height);
                // With nothing selected, the first row is selected so keyboard navigation has a
                // current item once the list takes focus.
                if (m_List.Items.Count > 0 && m_List.SelectedIndex < 0)
                {
                    m_List.SelectedIndex = 0;
                }
                m_List.Focus();
            }));
        }

        protected override void OnKeyPress(KeyPressEventArgs e)
        {
            // テキストはチェックした項目から作るので、入力は受け付けません。
            e.Handled = true;
            base.OnKeyPress(e);
        }

        private void List_ItemCheck(object sender, ItemCheckEventArgs e)
        {
            // Putting NewValue back to CurrentValue cancels the change for a disabled item. This
            // also covers the Ctrl+A loop and SetItemChecked calls, and no event or ValueChanged
            // follows.
            if (!this.Items[e.Index].Enabled)
            {
                e.NewValue = e.CurrentValue;
                return;
            }
            // A check that does not change the state is ignored, so CheckChanged fires only on
            // real changes.
            if (e.NewValue == e.CurrentValue)
            {
                return;
            }
            this.ValueChanged = true;
            // During ItemCheck the list still reports the old state, so the changing index and its
            // new value are passed for UpdateText to use in place of the stored state.
            this.UpdateText(e.Index, e.NewValue);
            this.CheckChanged?.Invoke(this, EventArgs.Empty);
        }

        private void List_KeyDown(object sender, KeyEventArgs e)
        {
            // Ctrl+A checks rows one by one through SetItemChecked. Each goes through
            // List_ItemCheck, so disabled rows stay as they are and CheckChanged fires once for
            // each row that really changes.
            if (e.KeyCode == Keys.A && e.Control && this.SelectAllEnabled)
            {
                for (int index = 0; index < m_List.Items.Count; index++)
                {
                    m_List.SetItemChecked(index, true);
                }
                e.Handled = true;
            }
            else if (e.KeyCode == Keys.Enter || e.KeyCode == Keys.Escape)
            {
                m_DropDown.Close();
                e.Handled = true;
                // Enter, unlike Escape, also moves focus on to the next control when AutoMoveFocus
                // is on and the control has a parent.
                if (e.KeyCode == Keys.Enter && this.AutoMoveFocus && this.Parent != null)
                {
                    this.Parent.SelectNextControl(this, true, true, true, true);
                }
            }
        }

        /// <summary>チェックした項目をつないでテキストにします（<paramref name="changing"/> は変わろうとしている項目、その新しい状態）。</summary>
        private void UpdateText(int changing, CheckState newValue)
        {
            var texts = new List<string>();
            for (int index = 0; index < m_List.Items.Count; index++)
            {
                bool isChecked = index == changing ? newValue != CheckState.Unchecked : m_List.GetItemCheckState(index) != CheckState.Unchecked;
                if (isChecked)
                {
                    texts.Add(this.Items[index].Text);
                }
            }
            // Text is built from Items[index].Text, so it depends on Items lining up with the
            // inner list.
            this.Text = string.Join(m_Separator, texts);
            if (m_ToolTipVisible)
            {
                m_ToolTip.SetToolTip(this, this.Text);
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                // Releases the drop-down and tooltip made by this control before the base class
                // disposes the combo box itself.
                m_DropDown.Dispose();
                m_ToolTip.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
