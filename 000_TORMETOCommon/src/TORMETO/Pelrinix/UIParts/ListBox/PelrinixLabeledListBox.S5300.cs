/*
 * LabelText is a second name for Text, which holds the heading.
 */
namespace TORMETO.Pelrinix.UIParts.ListBox
{
    public partial class PelrinixLabeledListBox
    {
        /// <summary>見出し（Text と同じ）</summary>
        public string LabelText
        {
            get { return this.Text; }
            set { this.Text = value; }
        }
    }
}
