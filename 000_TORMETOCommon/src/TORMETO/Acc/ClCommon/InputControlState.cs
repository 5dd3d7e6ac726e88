namespace TORMETO.Acc.ClCommon
{
    /// <summary>
    /// 入力欄のテキストと選択範囲の状態です（摘要文の組み立てで差し込む位置を決めるのに使う）。
    /// </summary>
    public class InputControlState
    {
        /// <summary>テキスト</summary>
        public string Text { get; set; }

        /// <summary>選択開始位置</summary>
        public int SelectionStart { get; set; }

        /// <summary>選択文字数</summary>
        public int SelectionLength { get; set; }

        /// <summary>選択されているテキスト</summary>
        public string SelectedText { get; set; }
    }
}
