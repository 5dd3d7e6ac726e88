namespace TORMETO.Acc.Client.Journal.AB50
{
    /// <summary>
    /// 全銀協データ形式を定義します。
    /// </summary>
    public enum ZenginDataType
    {
        /// <summary>
        /// 改行コードあり
        /// </summary>
        ExistsNewLine = 0,

        /// <summary>
        /// 改行コードなし
        /// </summary>
        NotExistsNewLine = 1,
        Plain = ExistsNewLine,
    }
}
