namespace TORMETO.Controls
{
    /// <summary>
    /// 検証の契機
    /// </summary>
    public enum ValidatingCause
    {
        Key,
        Move,
        Application,
        GridCommit,
        ContentChanging,

        // 呼び出し側が使う別名
        None = Key, // キーで移った検証（A260 などが None で見る）
        AllFocus = Move,
        ByAction = Key, // キーで移った検証（A210 は ByAction で見る）
        ByCopy = GridCommit,
        ByMoveCell = Move,
        ByUser = Key, // キーで移った検証（N210 は ByUser で見る）
        Cancel = Application,
        CellEditEnded = GridCommit,
        ChangedCause = ContentChanging,
        ChangedRow = Move,
        Clicked = Move,
        CodeChanged = ContentChanging,
        CommandEventArgs = Application,
        CommandItemOpenEventArgs = Application,
        Commit = GridCommit,
        Control = Key, // キーで移った検証（N310 は Control で見る）
        ControlPrevKeyDown = Key,
        ConveyedFocus = Move,
        Default = Application,
        EnterKey = Key,
        Escape = Key,
        ExitInputMode = Application,
        ForceCause = Application,
        GotFocus = Move,
        GridPaste = GridCommit,
        InputDirection = Move,
        InputMove = Move,
        JournalClassChange = ContentChanging,
        KeyBoard = Key,
        KeyDown = Key,
        LeaveKeyPressed = Key,
        LostFocus = Move,
        LostingFocusOnceValuesUnchanged = Move,
        Mouse = Move,
        MouseClick = Move,
        NewFocus = Move,
        NoneKeyPressed = Key,
        PopUpAccessed = Application,
        PressRedKey = Key,
        SelectAreaChange = Move,
        SpecialKey = Key,
        Startup = Application,
        Tab = Key,
        TabKey = Key,
        TabSelecting = Key,
        Typing = Key,
        Unknown = Application,
        Update = Key, // キーで移った検証（A250 は Update で見る）
        UserInput = Application,
        Validatingpress = Key,
        ValueChanged = ContentChanging,
    }
}
