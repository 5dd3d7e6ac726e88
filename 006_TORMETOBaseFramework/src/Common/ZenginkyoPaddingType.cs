namespace TORMETO.BaseFramework
{
    /// <summary>
    /// 全銀協の項目を桁数に揃える埋め方です。
    /// </summary>
    public enum ZenginkyoPaddingType
    {
        /// <summary>埋めません（長ければ桁数で切ります）</summary>
        None,

        /// <summary>右を空白で埋めます</summary>
        Space,

        /// <summary>左を 0 で埋めます（長ければ右の桁を残します）</summary>
        Zero,

        /// <summary>右を空白で埋めます（Space と同じ）</summary>
        Blank = Space,

        // S6700 の名前（別名・別の版の値）
        /// <summary>左を 0 で埋めます（Zero と同じ）</summary>
        LeftZero = Zero,

        /// <summary>右を空白で埋めます（Space と同じ）</summary>
        RightSpace = Space,

        /// <summary>右を空白で埋めます（Space と同じ）</summary>
        Right = Space,

        /// <summary>左を 0 で埋めます（Zero と同じ）</summary>
        Left = Zero,

        /// <summary>右を空白で埋めます（Space と同じ）</summary>
        Replace = Space,
    }
}
