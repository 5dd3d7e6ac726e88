namespace TORMETO.OutputTools
{
    /// <summary>
    /// PDF を作ったあとの後処理です。
    /// </summary>
    public enum OptionalPdfProcessingType
    {
        /// <summary>後処理しない</summary>
        None = 0,
        /// <summary>ページを画像だけにする（文字を選べない PDF）</summary>
        ImageOnly = 1,
    }
}
