/*
 * Extra constructor that sets the key and the name through the two-argument one, then the initial
 * check.
 */
namespace TORMETO.Pelrinix.UIParts.ListBox
{
    public partial class PelrinixListBoxItem
    {
        /// <summary>コンストラクタ（選んでいるかを指定します）</summary>
        /// <param name="key">キー</param>
        /// <param name="name">表示の名前</param>
        /// <param name="isChecked">選んでいるなら true</param>
        public PelrinixListBoxItem(string key, string name, bool isChecked)
            : this(key, name)
        {
            this.Checked = isChecked;
        }
    }
}
