/*
 * Forwards the always-visible vertical scrollbar setting to the inner CheckedListBox.
 */
namespace TORMETO.Pelrinix.UIParts.ListBox
{
    public partial class PelrinixCheckedListBox
    {
        /// <summary>縦のスクロールバーをいつも出すなら true です。</summary>
        public bool ScrollAlwaysVisible
        {
            get { return this.m_ListBox.ScrollAlwaysVisible; }
            set { this.m_ListBox.ScrollAlwaysVisible = value; }
        }
    }
}
