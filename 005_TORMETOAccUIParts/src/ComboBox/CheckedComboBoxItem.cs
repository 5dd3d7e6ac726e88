/*
 * Holds one entry of AccCheckedComboBox: the text shown and joined into the box's text, a value,
 * and an Enabled flag that the combo box checks before letting the entry's tick change.
 */
namespace TORMETO.Acc.UIParts.ComboBox
{
    /// <summary>
    /// チェック付きコンボボックス（<see cref="AccCheckedComboBox"/>）の項目です。
    /// </summary>
    public class CheckedComboBoxItem
    {
        public CheckedComboBoxItem()
        {
        }

        public CheckedComboBoxItem(string text, object value)
        {
            this.Text = text;
            this.Value = value;
        }

        /// <summary>表示する文字列</summary>
        public string Text { get; set; } = string.Empty;

        /// <summary>項目の値</summary>
        public object Value { get; set; }

        /// <summary>チェックを切り替えられるとき true</summary>
        public bool Enabled { get; set; } = true;

        /// <summary>
        /// CheckedListBox displays its entries through ToString, so this is what the drop-down rows
        /// show.
        /// </summary>
        public override string ToString()
        {
            return this.Text;
        }
    }
}
