/*
 * Lists ways to fit output to the paper. FitColumnDigit equals All, and Width equals PageWidth.
 */
namespace TORMETO.OutputTools
{
    /// <summary>
    /// 用紙に合わせる自動サイズの方式です。
    /// </summary>
    public enum AutoSizeStyle
    {
        All,
        PageWidth,
        DetailsOnly,
        DifferentScale,
        // H7A00 の名前（別名・別の版の値）
        /// <summary>列の桁数に合わせて全体を用紙に収める</summary>
        FitColumnDigit = All,
        /// <summary>用紙の幅に合わせる</summary>
        Width = PageWidth,
    }
}
