/*
 * Names when a cell shows its tip; aliases below share the five main values.
 */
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

        // 呼び出し側が使う別名
        AutoElseKeyTip = Always,
        /// <summary>
        /// Default equals Always, so a cell left at Default shows its tip every time.
        /// </summary>
        Default = Always,
        OnlyExceptTextWidth = Ellipsis,
        OnlyOverflowing = Ellipsis,
        Right = Always,
        ShortOnly = Ellipsis,
        TruncatedString = Ellipsis,
    }
}
