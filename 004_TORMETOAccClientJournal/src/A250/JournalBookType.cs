/*
 * Defines two book kinds with the values 0 and 1, and each kind can also be named by several
 * aliases.
 */
namespace TORMETO.Acc.Client.Journal.A250
{
    /// <summary>
    /// 出納帳の種類です。現金の出納帳（入金・出金、借方の主科目を左）と、
    /// 預金の出納帳（引き出し・預け入れ、貸方の主科目を左）の 2 つで、画面の中で別の名前でも呼びます。
    /// </summary>
    public enum JournalBookType
    {
        /// <summary>現金出納帳（入金・出金。資産の帳簿として借方の主科目を左に置きます）</summary>
        NyushuhucyoGenki = 0,
        /// <summary>
        /// These aliases share the value 0, so comparisons treat them as the same value and
        /// ToString may return any of these names.
        /// </summary>
        Account = NyushuhucyoGenki, Assets = NyushuhucyoGenki, Journal = NyushuhucyoGenki,

        /// <summary>預金出納帳（引き出し・預け入れ。貸方の主科目を左に置きます）</summary>
        NyushuhucyoYokin = 1,
        Reserve = NyushuhucyoYokin, Liability = NyushuhucyoYokin, Checkbook = NyushuhucyoYokin,
    }
}
