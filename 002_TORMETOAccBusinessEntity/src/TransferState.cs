/*
 * States of received data with respect to transfer: not transferred (0), transferred (1) and
 * transferring (2). Every later member is an alias of one of these three, so converting any of
 * them to int gives 0, 1 or 2.
 */
using TORMETO.BaseFramework;

namespace TORMETO.Acc.BusinessEntity
{
    /// <summary>
    /// 受取データの転送状態
    /// </summary>
    public enum TransferState
    {
        /// <summary>未転送</summary>
        [EnumFieldText("未転送")]
        NotTransfer = 0,

        /// <summary>転送済み</summary>
        [EnumFieldText("転送済み")]
        Transferred = 1,

        /// <summary>転送中</summary>
        [EnumFieldText("転送中")]
        Transferring = 2,
        /// <summary>受取済み（未転送の別名）</summary>
        Receipted = NotTransfer,
        /// <summary>確認中（転送済みの別名）</summary>
        Checking = Transferred,
        /// <summary>仕訳（転送中の別名）</summary>
        Journal = Transferring,
        // AI40 の名前（別名・別の版の値）: 0 転送する（受け入れたまま）、1 転送しない、2 転送済み（仕訳にした。取引仕訳転送ログを持ち、同様の明細の候補になる）
        Tranfer = NotTransfer, Transmit = NotTransfer, Data = NotTransfer, Unexecuted = NotTransfer, UnTransfer = NotTransfer, Unvarying = NotTransfer,
        /// <summary>
        /// UnTranfer and DoNotTransmit equal Checking, which equals Transferred, value 1.
        /// </summary>
        UnTranfer = Checking, DoNotTransmit = Checking,
        Transmitted = Journal, Import = Journal,
    }
}
