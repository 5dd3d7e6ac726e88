namespace TORMETO.BaseFramework.TextFileTools
{
    /// <summary>
    /// テキスト ファイルのエラーの重さです。
    /// </summary>
    public enum TextErrorType
    {
        /// <summary>警告</summary>
        Warning,
        /// <summary>エラー</summary>
        Error,
    }
}
