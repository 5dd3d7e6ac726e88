/*
 * Screen states shared by the journal controllers. Each screen's own state names are aliases of
 * one of the values None, New, Modify, Refer, Search, Delete and ReadRequest (0–6). Edit == Modify
 * is true, for example. Code that reads any alias behaves the same as code that reads the primary
 * name.
 */
namespace TORMETO.Acc.ClTools
{
    /// <summary>
    /// 仕訳の画面（コントローラ）の状態です。
    /// 画面ごとに同じ状態を別の名前で呼ぶので、別名は同じ値を持ちます。
    /// </summary>
    public enum JournalClientState
    {
        /// <summary>未設定（起動前・対象なし）</summary>
        None = 0,
        /// <summary>
        /// When a value has aliases, Enum.ToString may return any one of its names, so compare
        /// values, not strings.
        /// </summary>
        NotFound = None,
        Blank = None,
        LaunchedByKickedSlipState = None,
        // 入出金伝票入力（A250）の初期状態: 帳簿を出す前（対象なし）
        InitialState = None,

        /// <summary>新規入力</summary>
        New = 1,
        /// <summary>
        /// A switch cannot list two aliases of one value as separate case labels. That is a
        /// duplicate label and does not compile.
        /// </summary>
        Input = New, Insert = New, Create = New, Created = New, NewSlip = New, NewInput = New, NewMode = New,
        Add = New, AddNew = New, InputMode = New, Initial = New, Init = New, Default = New,
        Normal = New, NoEntry = New, Unedited = New, Copy = New, Duplicate = New, Reserve = New, Web = New,

        /// <summary>修正（既存の伝票を編集中）</summary>
        Modify = 2,
        /// <summary>
        /// Lock and Approving also count as Modify, so a check for Modify matches them too.
        /// </summary>
        Edit = Modify, EditState = Modify, ModifyEntry = Modify, ModifySlip = Modify, ModifyMode = Modify,
        Modifing = Modify, Update = Modify, UpdateState = Modify, Correct = Modify, Changed = Modify, Edited = Modify,
        EditSlipUpdate = Modify, Lock = Modify, Approving = Modify,

        /// <summary>参照（既存の伝票を表示中）</summary>
        Refer = 3,
        Ref = Refer, Reference = Refer, ReferenceMode = Refer, Browse = Refer, BrowseNow = Refer, BrowseState = Refer,
        View = Refer, Display = Refer, DisplayMode = Refer, Read = Refer, ReadOnly = Refer,
        Selectable = Refer, Select = Refer, SelectedMode = Refer, History = Refer,
        // 経理規程伝票入力（N310）の名前: 登録した伝票を表示している状態
        BasedOn = Refer,
        // 出納帳（N810）の名前: 見つけた伝票を表示していて、まだ変えていない状態
        Editing = Refer,

        /// <summary>検索（検索結果を表示中）</summary>
        Search = 4,
        Find = Search, SearchResult = Search, NewSearching = Search, ModifySearch = Search,

        /// <summary>削除</summary>
        Delete = 5,
        /// <summary>
        /// Cancelled is Delete (5), not None.
        /// </summary>
        DeletingState = Delete, Remove = Delete, DeleteMode = Delete, Cancelled = Delete,

        /// <summary>履歴から読み込んだ伝票を複写して入力中（A280 の履歴複写）</summary>
        ReadRequest = 6,
    }
}
