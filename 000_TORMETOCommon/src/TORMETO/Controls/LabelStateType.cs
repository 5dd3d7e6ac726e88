namespace TORMETO.Controls
{
    /// <summary>
    /// 入力フォームの状態ラベルが表す状態（なし・新規・参照・変更）。
    /// 呼び出し側はひとつの状態をいくつかの名前で呼ぶため、別名はそれぞれの状態と同じ値にする。
    /// </summary>
    public enum LabelStateType
    {
        /// <summary>何も表示していない</summary>
        None = 0,
        /// <summary>新規入力</summary>
        New = 1,
        /// <summary>登録済みのデータを表示している（未ロック）</summary>
        Reference = 2,
        /// <summary>登録済みのデータを変更している（ロック中）</summary>
        Changed = 3,

        // 別名
        Normal = None,
        Add = New,
        Create = New,
        Insert = New,
        NEW = New,
        NewState = New,
        GuideMode = New,
        Read = New,
        Label = New,
        Browse = Reference,
        CuError = Reference,
        Display = Reference,
        Displayed = Reference,
        Input = Reference,
        InputState = Reference,
        Intent = Reference,
        Loaded = Reference,
        Name = Reference,
        Normal_Display = Reference,
        VIEW = Reference,
        NonLock = Reference,
        Correct = Changed,
        Updateable = Changed,
        Edit = Changed,
        EDIT = Changed,
        Modified = Changed,
        Update = Changed,
    }
}
