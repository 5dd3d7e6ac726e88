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
        // H7A00 の名前（別名・別の版の値）
        /// <summary>全角を半角にして収める（横方向に縮めて収める）</summary>
        DbcsToSbcs = HorizontalReduction,
        /// <summary>２行にして収める（縮小して収める）</summary>
        Twice = Reduction,
        // S5100 の名前（別名・別の版の値）
        Cut = LengthCut,
    }
}
