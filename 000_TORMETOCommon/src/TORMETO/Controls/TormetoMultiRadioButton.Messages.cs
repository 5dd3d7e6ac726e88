/*
 * Gives the status-bar text: the selected item's Description, or an empty string when nothing is
 * selected.
 */
namespace TORMETO.Controls
{
    /// <summary>
    /// ステータスバーに出す文言です。
    /// </summary>
    public partial class TormetoMultiRadioButton
    {
        /// <summary>選んでいる項目の説明（選んでいなければ空文字）</summary>
        public string Messages
        {
            get { return this.SelectedItem != null ? this.SelectedItem.Description : string.Empty; }
        }
    }
}
