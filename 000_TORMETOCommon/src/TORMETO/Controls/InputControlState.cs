namespace TORMETO.Controls
{
    /// <summary>
    /// 入力中のセル（編集中のテキスト）の状態：文字と選択範囲
    /// </summary>
    public class InputControlState
    {
        public InputControlState(string text, int selectionStart, int selectionLength)
        {
            Text = text ?? string.Empty;
            SelectionStart = selectionStart;
            SelectionLength = selectionLength;
        }

        /// <summary>入力中の文字</summary>
        public string Text { get; private set; }

        /// <summary>選択の開始位置（カーソル位置）</summary>
        public int SelectionStart { get; private set; }

        /// <summary>選択の長さ</summary>
        public int SelectionLength { get; private set; }

        /// <summary>選択している文字</summary>
        public string SelectedText
        {
            get
            {
                int start = System.Math.Max(0, System.Math.Min(SelectionStart, Text.Length));
                int length = System.Math.Max(0, System.Math.Min(SelectionLength, Text.Length - start));
                return Text.Substring(start, length);
            }
        }
    }
}
