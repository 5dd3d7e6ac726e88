namespace TORMETO.Acc.ClCommon
{
    /// <summary>
    /// Enter キーで次に移る向きです。
    /// </summary>
    public enum MovingDirectionType
    {
        /// <summary>右（横）へ</summary>
        Horizontal = 0,
        Right = Horizontal,

        /// <summary>下（縦）へ</summary>
        Vertical = 1,
        Down = Vertical,
    }
}
