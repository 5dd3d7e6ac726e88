/*
 * Kinds of background journal registration. Several aliases share the values 0, 1 and 2, so
 * aliases compare equal, and a switch cannot list two aliases of one value as separate cases.
 */
namespace TORMETO.Acc.ClTools
{
    /// <summary>
    /// 仕訳の非同期（バックグラウンド）登録の種類です。
    /// 画面ごとに同じ種類を別の名前で呼ぶので、別名は同じ値を持ちます。
    /// </summary>
    public enum AsyncRegistorType
    {
        /// <summary>非同期登録中でない</summary>
        None = 0,
        Disabled = None, IsNotAsyncRegister = None, Journal = None,

        /// <summary>新規の伝票を登録中</summary>
        Create = 1,
        Add = Create, Adding = Create, CreateJournal = Create, ControllerOnly = Create, InputError = Create,

        /// <summary>既存の伝票を修正登録中</summary>
        Modify = 2,
        Change = Modify, Modifying = Modify, ModifyJournal = Modify,
    }
}
