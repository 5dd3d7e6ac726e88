namespace TORMETO.Controls
{
    /// <summary>
    /// コマンドの種類（Cut/Copy/Paste はフォーカスのあるテキストに対して既定の動作をする）
    /// </summary>
    public enum CommandItemType
    {
        FormCommand = 0,
        Cut,
        Copy,
        Paste,
        HelpContents,
        HelpSearch,
        HelpKeyword,
        HelpIndex,
    }
}
