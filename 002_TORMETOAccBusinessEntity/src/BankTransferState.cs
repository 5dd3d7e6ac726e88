/*
 * Aggregation state of a transfer: Calc 0, NotCalc 1, Finish 2 and Paid 3, each with display text.
 */
using TORMETO.BaseFramework;

namespace TORMETO.Acc.BusinessEntity {
    /// <summary>集計区分</summary>
    public enum BankTransferState {

        /// <summary>集計する</summary>
        [EnumFieldText("集計する")]
        Calc = 0,

        /// <summary>集計しない</summary>
        [EnumFieldText("集計しない")]
        NotCalc,

        /// <summary>転送済み</summary>
        [EnumFieldText("転送済み")]
        Finish,

        /// <summary>支払済み</summary>
        [EnumFieldText("支払済み")]
        Paid,
        /// <summary>
        /// Yet equals NotCalc (1), so it is not a separate state.
        /// </summary>
        Yet = NotCalc,
    }

}
