namespace TORMETO.Controls
{
    /// <summary>
    /// 項目の上の余白の指定（デザイナが項目を作るときに渡す）。
    /// </summary>
    public partial class TormetoMultiRadioButton
    {
        /// <summary>項目の上の余白</summary>
        public enum MarginY
        {
            /// <summary>コントロールの YMargin（項目の間の既定の余白）</summary>
            DefaultMargin = 0
        }

        public partial class Item
        {
            /// <summary>余白を指定して項目を作る（DefaultMargin はコントロールの YMargin で並べる）</summary>
            public Item(object value, string text, MarginY marginY, string description)
                : this(value, text, 0, description)
            {
            }
        }
    }
}
