namespace TORMETO.Controls
{
    /// <summary>
    /// 入力中のセル（編集中のテキスト）の状態：文字と選択範囲
    /// </summary>
    public class InputControlState
    {
        /// <summary>空の状態（呼び出し側が各項目を設定する）</summary>
        public InputControlState()
        {
            Text = string.Empty;
            SelectedText = string.Empty;
        }

        public InputControlState(string text, int selectionStart, int selectionLength)
        {
            Text = text ?? string.Empty;
            SelectionStart = selectionStart;
            SelectionLength = selectionLength;
            int start = System.Math.Max(0, System.Math.Min(SelectionStart, Text.Length));
            int length = System.Math.Max(0, System.Math.Min(SelectionLength, Text.Length - start));
            SelectedText = Text.Substring(start, length);
        }

        /// <summary>入力中の文字</summary>
        public string Text { get; set; }

        /// <summary>選択の開始位置（カーソル位置）</summary>
        public int SelectionStart { get; set; }

        /// <summary>選択の長さ</summary>
        public int SelectionLength { get; set; }

        /// <summary>選択している文字</summary>
        public string SelectedText { get; set; }
    }
}
