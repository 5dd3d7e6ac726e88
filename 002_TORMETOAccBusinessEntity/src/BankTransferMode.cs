/*
 * Says whether an entry is used as a transfer destination: Unrelated is 0 and BankTransfer is 1.
 */
using TORMETO.BaseFramework;

namespace TORMETO.Acc.BusinessEntity {
    /// <summary>振込先作成区分</summary>
    public enum BankTransferMode {

        /// <summary>振込先に使用しない</summary>
        [EnumFieldText("振込先に使用しない")]
        Unrelated = 0,

        /// <summary>振込先に使用する</summary>
        [EnumFieldText("振込先に使用する")]
        BankTransfer,
        /// <summary>
        /// Normal equals Unrelated (0) but has no text attribute of its own.
        /// </summary>
        Normal = Unrelated,
    }

}
