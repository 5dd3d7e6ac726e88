/*
 * Enum of a detail data key's source kind: standard, bank or card.
 */
using TORMETO.BaseFramework;

namespace TORMETO.Acc.BusinessEntity.Journal.ReceivedJournal
{
    /// <summary>
    /// 明細データキーの元の種別
    /// </summary>
    public enum SourceDetailType
    {
        /// <summary>標準</summary>
        [EnumFieldText("標準")]
        Standard = 0,

        /// <summary>銀行</summary>
        [EnumFieldText("銀行")]
        Bank = 1,

        /// <summary>カード</summary>
        [EnumFieldText("カード")]
        Card = 2,
        /// <summary>
        /// The rest are aliases: each maps to Bank (1) or Card (2), none to Standard, so ToString
        /// may return any name sharing a value.
        /// </summary>
        Enum_QERT00_CHECK_WIREDEPOSIT = Bank,
        Enum_QERT00_CHECK_RECEIVED = Bank,
        BankAccount = Bank, BankHistory = Bank, Normal = Bank, AccountActivityType = Bank, AccountKeySourceDetailType = Bank, Deposit = Bank,
        CardHistory = Card, CreditCard = Card, EmoneyType = Card, Withdrawal = Card,
    }
}
