using TORMETO.BaseFramework;

namespace TORMETO.Acc.UIParts.Dialogs {
    /// <summary>
    /// 汎用参照に表示する項目の情報
    /// </summary>
    internal class RefColumn {
        /// <summary>
        /// 列名
        /// </summary>
        public string Text { get; set; }
        /// <summary>
        /// 列の型
        /// </summary>
        public RefColumnType Type { get; set; }
        /// <summary>
        /// 列幅
        /// </summary>
        public int Width { get; set; }
        /// <summary>
        /// ImeMode
        /// </summary>
        public System.Windows.Forms.ImeMode ImeMode { get; set; }
        /// <summary>
        /// 列のソートの有無
        /// </summary>
        public bool IsSortable { get; set; }
        /// <summary>
        /// タグ情報
        /// </summary>
        public object Tag { get; set; }
        /// <summary>
        /// コンストラクタ
        /// </summary>
        public RefColumn() {
            // 列のソートは可とする
            this.IsSortable = true;
        }

        /// <summary>
        /// Lists only text, type, width and IME mode; sortability and the tag are left out of the
        /// string.
        /// </summary>
        public override string ToString() {
            return string.Format(
                "Text = {0}, Type = {1}, Width = {2}, ImeMode = {3}",
                this.Text,
                this.Type,
                this.Width,
                this.ImeMode
            );
        }
    }
}
