namespace TORMETO.BaseFramework.TextFileTools
{
    /// <summary>
    /// テキスト ファイルの文字コードです。
    /// </summary>
    public enum TextEncodingType
    {
        /// <summary>システムの既定の文字コード</summary>
        Default,
        /// <summary>シフト JIS</summary>
        ShiftJIS,
    }
}
