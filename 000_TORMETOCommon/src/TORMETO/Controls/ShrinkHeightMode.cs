/*
 * Names how a guide label's height is shrunk, as three values with aliases sharing them.
 */
namespace TORMETO.Controls
{
    /// <summary>
    /// ガイドラベルの高さの縮め方
    /// </summary>
    public enum ShrinkHeightMode
    {
        None,
        Limit,
        Always,

        // 呼び出し側が使う別名
        Align0 = None,
        CompressToText = Always,
        ResetHeight = None,
        RevertFontSize = None,
    }
}
