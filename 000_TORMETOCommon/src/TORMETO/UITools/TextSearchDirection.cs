namespace TORMETO.UITools
{
    /// <summary>
    /// 文字列検索の向き（呼び出し側により別名で呼ばれる）
    /// </summary>
    public enum TextSearchDirection
    {
        /// <summary>下へ（次へ）</summary>
        Down = 0,
        /// <summary>Down の別名</summary>
        Forward = Down,
        /// <summary>Down の別名</summary>
        MoveNext = Down,
        /// <summary>上へ（前へ）</summary>
        Up = 1,
    }
}
