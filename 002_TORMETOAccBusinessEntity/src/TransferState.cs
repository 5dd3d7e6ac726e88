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
        // AI40 の名前（別名・別の版の値）
        /// <summary>転送する・未転送（新しく受け入れた取引データの状態）</summary>
        Tranfer = NotTransfer, Transmit = NotTransfer, Data = NotTransfer, Unexecuted = NotTransfer, UnTransfer = NotTransfer, Unvarying = NotTransfer,
        /// <summary>転送しない</summary>
        UnTranfer = Transferring, DoNotTransmit = Transferring,
        /// <summary>転送済み</summary>
        Transmitted = Transferred, Import = Transferred,
    }
}
