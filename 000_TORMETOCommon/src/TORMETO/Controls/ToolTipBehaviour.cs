namespace TORMETO.Controls
{
    /// <summary>
    /// セルのチップの出し方
    /// </summary>
    public enum ToolTipBehaviour
    {
        /// <summary>文字が収まらないときだけ</summary>
        Ellipsis,
        /// <summary>いつも</summary>
        Always,
        /// <summary>セルの文字を出す</summary>
        UseCellText,
        /// <summary>参照ボタンの上だけ</summary>
        RefButton,
        /// <summary>セルの上だけ</summary>
        CellOnly,
    }
}
