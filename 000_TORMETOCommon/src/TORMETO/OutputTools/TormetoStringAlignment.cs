/*
 * Horizontal, distributed and vertical text placements. Right, Left, Horizontal2_Center and
 * BottomCenter are aliases equal to Far, Near and Center, so code that compares values can't tell
 * an alias from its target.
 */
namespace TORMETO.OutputTools
{
    /// <summary>
    /// 文字列の配置です。
    /// </summary>
    public enum TormetoStringAlignment
    {
        Near,
        Center,
        Far,
        /// <summary>均等割付</summary>
        Distribute,
        /// <summary>両端を空けた均等割付</summary>
        DistributeSpecial,
        /// <summary>独自の均等割付</summary>
        DistributeCustom,
        /// <summary>縦書き（上寄せ）</summary>
        VerticalNear,
        /// <summary>縦書き（中央）</summary>
        VerticalCenter,
        /// <summary>縦書き（下寄せ）</summary>
        VerticalFar,
        // 他の版の名前（N310/N810）
        Right = Far,
        // H7A00 の名前（別名・別の版の値）
        /// <summary>左寄せ</summary>
        Left = Near,
        /// <summary>中央（横・下の中央）</summary>
        Horizontal2_Center = Center,
        BottomCenter = Center,
    }
}
