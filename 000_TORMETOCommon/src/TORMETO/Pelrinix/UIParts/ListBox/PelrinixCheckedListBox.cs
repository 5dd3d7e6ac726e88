/*
 * A checked list of PelrinixListBoxItem objects whose own Checked and Enabled values are the state
 * callers read. Code-side changes update the item first and then mirror it into the list, with
 * m_Updating set so the ItemCheck handler neither raises CheckedChanged nor checks Enabled. User
 * clicks pass through ListBox_ItemCheck: on a disabled item the click is undone, and otherwise the
 * item is updated and the event is raised. Items are looked up by Key, and the first match wins.
 */
using System;
using System.Linq;
using System.Windows.Forms;

namespace TORMETO.Pelrinix.UIParts.ListBox
{
    /// <summary>
    /// 出力項目を選ぶチェックリストです。項目はキーで指定します。使えない項目はチェックを変えられません。
    /// </summary>
    public partial class PelrinixCheckedListBox : UserControl
    {
        private readonly CheckedListBox m_ListBox = new CheckedListBox() { Dock = DockStyle.Fill, CheckOnClick = true, IntegralHeight = false };
        /// <summary>
        /// True while code changes checks. ItemCheck fires synchronously inside Items.Add and
        /// SetItemChecked, so the flag has to surround those calls.
        /// </summary>
        private bool m_Updating;

        /// <summary>コンストラクタ</summary>
        public PelrinixCheckedListBox()
        {
            this.m_ListBox.ItemCheck += this.ListBox_ItemCheck;
            this.Controls.Add(this.m_ListBox);
        }

        /// <summary>チェックが変わったら発生します。</summary>
        public event EventHandler<PelrinixCheckedEvent> CheckedChanged;

        /// <summary>表示する項目の数（高さの目安）</summary>
        public int MaxItemCount { get; set; }

        /// <summary>項目の高さ</summary>
        public int ItemHeight
        {
            get { return this.m_ListBox.ItemHeight; }
            set { this.m_ListBox.ItemHeight = value; }
        }

        /// <summary>項目を加えます。</summary>
        public void AddRangeListBoxItems(PelrinixListBoxItem[] items)
        {
            foreach (PelrinixListBoxItem item in items)
            {
                this.AddListBoxItem(item);
            }
        }

        /// <summary>項目を加えます。</summary>
        public void AddListBoxItem(PelrinixListBoxItem item)
        {
            this.m_Updating = true;
            // The item's own Checked becomes the initial state, without raising CheckedChanged.
            this.m_ListBox.Items.Add(item, item.Checked);
            this.m_Updating = false;
        }

        /// <summary>項目をすべて消します。</summary>
        public void ClearListBoxItems()
        {
            this.m_ListBox.Items.Clear();
        }

        /// <summary>キーの項目の使用可否を変えます（チェックはそのままです。条件画面が書式・用紙に合わせて項目を使わせるかを決めます）。</summary>
        public void UpdateItem(string key, bool enabled)
        {
            PelrinixListBoxItem item = this.Find(key);
            // The current check is passed on unchanged. For an unknown key the false is never
            // used, because the three-argument overload returns first.
            this.UpdateItem(key, item != null && item.Checked, enabled);
        }

        /// <summary>キーの項目のチェックと使用可否を変えます。</summary>
        public void UpdateItem(string key, bool isChecked, bool enabled)
        {
            PelrinixListBoxItem item = this.Find(key);
            if (item == null)
            {
                return;
            }
            // The item is updated first, because the suppressed ItemCheck handler won't copy the
            // new state into it.
            item.Checked = isChecked;
            item.Enabled = enabled;
            this.m_Updating = true;
            this.m_ListBox.SetItemChecked(this.m_ListBox.Items.IndexOf(item), isChecked);
            this.m_Updating = false;
        }

        /// <summary>キーの項目をチェックしているなら true（ない項目は false）</summary>
        public bool GetItemChecked(string key)
        {
            PelrinixListBoxItem item = this.Find(key);
            // A missing key gives false, the same as an unchecked item.
            return item != null && item.Checked;
        }

        /// <summary>キーの項目のチェックを変えられるなら true（ない項目は false）</summary>
        public bool GetItemEnabled(string key)
        {
            PelrinixListBoxItem item = this.Find(key);
            return item != null && item.Enabled;
        }

        /// <summary>チェックしている項目</summary>
        public PelrinixListBoxItem[] CheckedItems
        {
            // This reads each item's Checked rather than the list's own check state; the two agree
            // as long as changes go through these methods.
            get { return this.m_ListBox.Items.Cast<PelrinixListBoxItem>().Where(i => i.Checked).ToArray(); }
        }

        private PelrinixListBoxItem Find(string key)
        {
            // Every entry must be a PelrinixListBoxItem, because Cast throws on any other type.
            // With duplicate keys only the first is found.
            return this.m_ListBox.Items.Cast<PelrinixListBoxItem>().FirstOrDefault(i => i.Key == key);
        }

        private void ListBox_ItemCheck(object sender, ItemCheckEventArgs e)
        {
            // Code-side changes have already updated the item.
            if (this.m_Updating)
            {
                return;
            }
            PelrinixListBoxItem item = (PelrinixListBoxItem)this.m_ListBox.Items[e.Index];
            if (!item.Enabled)
            {
                // Putting back the current value cancels the click on a disabled item, and no
                // event is raised.
                e.NewValue = e.CurrentValue;
                return;
            }
            // ItemCheck fires before the list applies the change, so the new state is read from
            // NewValue. Handlers see the item already updated, while the list's own state still
            // shows the old value.
            item.Checked = e.NewValue == CheckState.Checked;
            this.CheckedChanged?.Invoke(this, new PelrinixCheckedEvent(item));
        }
    }
}
