namespace TORMETO.EITool.Client.ReceivedEInvoice
{
    /// <summary>
    /// 受信デジタルインボイス画面の表示の種類です。
    /// </summary>
    public enum ProcessState
    {
        /// <summary>新規受信</summary>
        NewReception,
        /// <summary>受信済み</summary>
        Received,
        /// <summary>削除済み</summary>
        Deleted,
    }
}
