/*
 * Enum of a transaction detail's nature: none, deposit or withdrawal, plus alias names.
 */
using TORMETO.BaseFramework;

namespace TORMETO.Acc.BusinessEntity.Journal.ReceivedJournal
{
    /// <summary>
    /// 明細の性質
    /// </summary>
    public enum AccountActivityType
    {
        /// <summary>指定なし</summary>
        [EnumFieldText("指定なし")]
        None = 0,

        /// <summary>入金</summary>
        [EnumFieldText("入金")]
        Deposit = 1,

        /// <summary>出金</summary>
        [EnumFieldText("出金")]
        Withdrawals = 2,
        /// <summary>
        /// Aliases share values: Deposits and Receipt equal Deposit (1), and PassageBankbookEtc
        /// equals Withdrawals (2).
        /// </summary>
        Deposits = Deposit,
        Receipt = Deposit, PassageBankbookEtc = Withdrawals,
    }
}
