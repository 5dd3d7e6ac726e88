namespace TORMETO.Pelrinix.ClTools
{
    /// <summary>
    /// 帳票の行の送り（１インチに何行か）です。値は１行の高さ（帳票設計の単位：1/300 インチ）です。
    /// </summary>
    public enum RowPitch
    {
        /// <summary>６行／インチ（帳票設計の標準の行の高さ）</summary>
        row6 = 51,
        /// <summary>中間（７行／インチ）</summary>
        Middle = 43,
        /// <summary>８行／インチ</summary>
        row8 = 38,
        // S6700 の名前（別名・別の版の値）
        /// <summary>６行／インチ（標準）</summary>
        Default = row6,
        /// <summary>８行／インチ</summary>
        Narrow = row8,
        // S5300 の名前（別名・別の版の値）
        /// <summary>８行／インチ（宛名ラベルの標準）</summary>
        Normal = row8,
        /// <summary>６行／インチ（大きい行）</summary>
        Large = row6,
        // H5300 の名前（別名・別の版の値）
        _51 = row6,
        通常 = Normal,
        // H7300 の名前（別名・別の版の値）：値は１行の高さなので、13 行／インチは 300/13 の 23 です
        /// <summary>６行／インチ（専用用紙の標準）</summary>
        Pitch1 = row6,
        /// <summary>13 行／インチ</summary>
        X1_13 = 23,
        // S5100 の名前（別名・別の版の値）
        Original = row6,
        // H4500 の名前（別名・別の版の値）
        /// <summary>６行／インチ（出荷ラベルの行）</summary>
        S4_1_Line = row6,
        /// <summary>１０行／インチ</summary>
        Pitch10 = 31,
        // H5100 の名前（別名・別の版の値）：５ｍｍ（300 × 5 / 25.4）
        Mm5 = 59,
    }
}
