/*
 * Renames an item by key and keeps its check; an unknown key does nothing.
 */
namespace TORMETO.Pelrinix.UIParts.ListBox
{
    public partial class PelrinixCheckedListBox
    {
        /// <summary>キーの項目の名称を変えます（チェックはそのまま）。</summary>
        public void UpdateItem(string key, string name)
        {
            PelrinixListBoxItem item = this.Find(key);
            if (item == null)
            {
                return;
            }
            item.Name = name;
            int index = this.m_ListBox.Items.IndexOf(item);
            this.m_Updating = true;
            // Putting the same object back at its index makes the list show the new name.
            this.m_ListBox.Items[index] = item;
            // The item's own Checked is applied again, and m_Updating keeps this from raising
            // CheckedChanged.
            this.m_ListBox.SetItemChecked(index, item.Checked);
            this.m_Updating = false;
        }
    }
}
