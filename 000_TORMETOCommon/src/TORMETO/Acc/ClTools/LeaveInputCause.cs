/*
 * Causes for leaving journal input. Each alias carries its main member's value, so NewClick,
 * OtherNew and PreContinue compare equal to New.
 */
namespace TORMETO.Acc.ClTools
{
    /// <summary>
    /// 仕訳の入力を終える（別の伝票・状態に移る）きっかけです。
    /// 画面ごとに同じきっかけを別の名前で呼ぶので、別名は同じ値を持ちます。
    /// </summary>
    public enum LeaveInputCause
    {
        /// <summary>指定なし</summary>
        None = 0,
        NotSpecified = None, Operate = None,
        /// <summary>新規入力へ移る</summary>
        New = 1,
        /// <summary>
        /// A switch allows only one case label per value, so listing both New and one of its
        /// aliases as cases does not compile.
        /// </summary>
        NewClick = New, OtherNew = New, PreContinue = New,
        /// <summary>検索する</summary>
        Search = 2,
        ResearchLast = Search,
        /// <summary>検索を終える</summary>
        EndSearch = 3,
        SearchEnd = EndSearch,
        /// <summary>前後の伝票へ移る</summary>
        JournalMove = 4,
        /// <summary>並べ替える</summary>
        Sort = 5,
        /// <summary>画面を閉じる</summary>
        ExitApplication = 6,
        Cancel = ExitApplication,
    }
}
