/*
 * Implicit numbering gives None 0, Error 1, Info 2 and Debug 3.
 */
namespace TORMETO.EITool
{
    /// <summary>
    /// 電子インボイスのログ出力レベルです。値が大きいほど詳しく出力します。
    /// </summary>
    public enum LogLevel
    {
        /// <summary>出力しない</summary>
        None = 0,
        Error,
        Info,
        Debug,
    }
}
