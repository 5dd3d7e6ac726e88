/*
 * Lists how an output item is aligned. Left and Top share Near's value, and Right and Bottom share
 * Far's.
 */
namespace TORMETO.OutputTools
{
    /// <summary>
    /// 出力項目の寄せ方です。
    /// </summary>
    public enum DockingStyle
    {
        None,
        Near,
        Center,
        Far,
        Fill,
        // H7A00 の名前（別名・別の版の値）
        /// <summary>左・上寄せ</summary>
        Left = Near,
        Top = Near,
        /// <summary>右・下寄せ</summary>
        Right = Far,
        Bottom = Far,
    }
}
