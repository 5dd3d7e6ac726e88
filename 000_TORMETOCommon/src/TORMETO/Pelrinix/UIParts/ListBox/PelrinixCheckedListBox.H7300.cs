using System.Windows.Forms;

namespace TORMETO.Pelrinix.UIParts.ListBox
{
    public partial class PelrinixCheckedListBox
    {
        /// <summary>一覧の項目（PelrinixListBoxItem）</summary>
        public CheckedListBox.ObjectCollection Items
        {
            get { return this.m_ListBox.Items; }
        }
    }
}
