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

        // 呼び出し側が使う別名
        EditCopy = Copy,
        EditCut = Cut,
        EditPaste = Paste,
        Find = HelpSearch,
        Help = HelpContents,
        HelpContent = HelpContents,
        HelpGuide = HelpContents,
        HelpKeyWord = HelpKeyword,
        Jump = FormCommand,
        KeyWord = HelpKeyword,
        Modify = FormCommand,
        Ref = FormCommand,
        RefDialogLink = FormCommand,
        Refer = FormCommand,
        Reference = FormCommand,
        ReferenceDispatcher = FormCommand,
        Reserve = FormCommand,
        Search = HelpSearch,
        // 004b (A160): 他の版の名前
        TormetoCommandItem = FormCommand,
        // 別の版の名前（A210）
        Referefence = FormCommand,
    }
}
