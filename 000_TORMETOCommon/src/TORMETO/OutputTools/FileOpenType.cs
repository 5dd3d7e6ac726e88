namespace TORMETO.OutputTools
{
    /// <summary>
    /// 出力したファイルを開く方法です。
    /// </summary>
    public enum FileOpenType
    {
        None,
    }
}
