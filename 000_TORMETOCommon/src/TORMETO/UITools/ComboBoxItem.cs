/*
 * Pairs a typed value with display text and an optional Tag.
 */
namespace TORMETO.UITools
{
    /// <summary>
    /// コンボボックスの項目です。値と表示する文字列を持ち、表示には文字列を使います。
    /// </summary>
    /// <typeparam name="T">値の型</typeparam>
    public class ComboBoxItem<T>
    {
        public ComboBoxItem(T value, string text)
        {
            this.Value = value;
            this.Text = text;
        }

        /// <summary>値</summary>
        public T Value { get; private set; }

        /// <summary>表示する文字列</summary>
        public string Text { get; private set; }

        /// <summary>項目に添える任意のデータ</summary>
        public object Tag { get; set; }

        /// <summary>
        /// A ComboBox with no DisplayMember shows each item's ToString, so the list shows Text
        /// while Value stays available.
        /// </summary>
        public override string ToString()
        {
            return this.Text;
        }
    }
}
