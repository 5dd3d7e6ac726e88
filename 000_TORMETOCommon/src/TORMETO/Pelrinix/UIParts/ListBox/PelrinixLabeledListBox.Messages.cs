namespace TORMETO.Pelrinix.UIParts.ListBox
{
    /// <summary>
    /// ステータスバーに出す文言です。
    /// </summary>
    public partial class PelrinixLabeledListBox
    {
        /// <summary>ステータスバーに出す文言</summary>
        public string Messages { get; set; } = "出力するタイトルを選択してください。";
    }
}
