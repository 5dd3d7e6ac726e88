namespace TORMETO.Controls
{
    /// <summary>
    /// パス入力の種類
    /// </summary>
    public enum PathInputMode
    {
        File,
        Directory,
        FolderOnly,
        FileRefRequired,

        // 呼び出し側が使う別名
        ForFolder = FolderOnly,
    }
}
