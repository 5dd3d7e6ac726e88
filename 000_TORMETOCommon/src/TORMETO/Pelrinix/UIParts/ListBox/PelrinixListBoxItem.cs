/*
 * A mutable list entry whose Checked and Enabled values PelrinixCheckedListBox reads and keeps in
 * sync. ToString returns Name because the list shows each object's ToString.
 */
namespace TORMETO.Pelrinix.UIParts.ListBox
{
    /// <summary>
    /// リストボックスの１項目（キーと表示名、チェックと使用可否）です。
    /// </summary>
    public partial class PelrinixListBoxItem
    {
        /// <summary>コンストラクタ</summary>
        /// <param name="key">キー</param>
        /// <param name="name">表示名</param>
        public PelrinixListBoxItem(string key, string name)
        {
            this.Key = key;
            this.Name = name;
        }

        /// <summary>キー</summary>
        public string Key { get; set; }

        /// <summary>表示名</summary>
        public string Name { get; set; }

        /// <summary>チェックしているなら true</summary>
        public bool Checked { get; set; }

        /// <summary>チェックを変えられるなら true</summary>
        public bool Enabled { get; set; } = true;

        /// <summary>表示名を返します。</summary>
        public override string ToString()
        {
            return this.Name;
        }
    }
}
