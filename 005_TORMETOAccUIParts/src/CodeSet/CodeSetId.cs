namespace TORMETO.Acc.UIParts.CodeSet
{
    /// <summary>
    /// コードセットの選択に使う特別な ID です。
    /// </summary>
    public static class CodeSetId
    {
        /// <summary>未選択（指定なし）</summary>
        public const int None = 0;
    }
}
