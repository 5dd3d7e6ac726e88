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
        // 参照の振り分け（フォームのコマンドとは別の種類：A1D0 はこの種類のコマンドだけを参照として更新する）
        ReferenceDispatcher,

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
        Reserve = FormCommand,
        Search = HelpSearch,
        // 他の版の名前（A160）
        TormetoCommandItem = FormCommand,
        // 別の版の名前（A210）
        Referefence = FormCommand,
    }
}
