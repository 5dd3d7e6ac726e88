namespace TORMETO.OutputTools
{
    /// <summary>
    /// 項目の幅を超える文字列の扱いです。
    /// </summary>
    public enum LengthOverAction
    {
        None,
        /// <summary>縮小して収める</summary>
        Reduction,
        /// <summary>横方向だけ縮小する</summary>
        HorizontalReduction,
        /// <summary>桁数で切る</summary>
        LengthCut,
        /// <summary>枠で切る</summary>
        Clip,
    }
}
