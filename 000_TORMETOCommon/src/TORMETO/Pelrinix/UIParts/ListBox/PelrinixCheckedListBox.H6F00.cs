/*
 * Gives direct access to the inner list's items, plus an overload that copies any sequence into an
 * array and adds it through the array overload.
 */
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

namespace TORMETO.Pelrinix.UIParts.ListBox
{
    public partial class PelrinixCheckedListBox
    {
        /// <summary>リストの項目</summary>
        public CheckedListBox.ObjectCollection Items
        {
            get { return this.m_ListBox.Items; }
        }

        /// <summary>項目を加えます。</summary>
        public void AddRangeListBoxItems(IEnumerable<PelrinixListBoxItem> items)
        {
            this.AddRangeListBoxItems(items.ToArray());
        }
    }
}
