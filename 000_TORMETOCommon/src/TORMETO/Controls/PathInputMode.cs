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
    }
}
