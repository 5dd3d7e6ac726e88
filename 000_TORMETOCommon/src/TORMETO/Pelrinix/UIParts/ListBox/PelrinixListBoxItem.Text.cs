/*
 * Read-only Text that returns Name, for code that reads the display text under that name.
 */
namespace TORMETO.Pelrinix.UIParts.ListBox
{
    public partial class PelrinixListBoxItem
    {
        /// <summary>表示する文字（Name）</summary>
        public string Text
        {
            get { return this.Name; }
        }
    }
}
