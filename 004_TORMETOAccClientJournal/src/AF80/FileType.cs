namespace TORMETO.Acc.Client.Journal.AF80
{
    /// <summary>
    /// ファイルの種類を定義します。
    /// </summary>
    internal enum FileType
    {
        /// <summary>
        /// PTHファイル
        /// </summary>
        PTH = 0,

        /// <summary>
        /// PTDファイル
        /// </summary>
        PTD
    }
}
