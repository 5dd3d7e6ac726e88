namespace TORMETO.Controls
{
    /// <summary>
    /// 検証の契機
    /// </summary>
    public enum ValidatingCause
    {
        Key,
        ConveyedFocus, // クリックやプログラムがセルを移した検証
        Application,
        GridCommit = Key, // キーで移った検証（A190 は GridCommit で見る）
        ContentChanging = Key, // キーで移った検証（A1D0 は ContentChanging、N810 は ChangedCause で見る）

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
        ChangedRow = ConveyedFocus,
        Clicked = ConveyedFocus,
        CodeChanged = ContentChanging,
        CommandEventArgs = Application,
        CommandItemOpenEventArgs = Application,
        Commit = GridCommit,
        Control = Key, // キーで移った検証（N310 は Control で見る）
        ControlPrevKeyDown = Key,
        Default = Application,
        EnterKey = Key,
        Escape = Key,
        ExitInputMode = Key, // キーで移った検証（A270 は ExitInputMode で見る）
        ForceCause = Application,
        GotFocus = ConveyedFocus,
        GridPaste = GridCommit,
        InputDirection = ConveyedFocus,
        InputMove = ConveyedFocus,
        JournalClassChange = ContentChanging,
        KeyBoard = Key,
        KeyDown = Key,
        LeaveKeyPressed = Key,
        LostFocus = ConveyedFocus,
        LostingFocusOnceValuesUnchanged = ConveyedFocus,
        Mouse = ConveyedFocus,
        MouseClick = ConveyedFocus,
        Move = Key, // キーで移った検証（A280 は Move、A1G0 は ByMoveCell で見る）
        NewFocus = ConveyedFocus,
        NoneKeyPressed = Key,
        PopUpAccessed = Application,
        PressRedKey = Application, // まだ検証していない（A270 が初めの値にする。キーで移った検証の ExitInputMode とは別）
        SelectAreaChange = ConveyedFocus,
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
