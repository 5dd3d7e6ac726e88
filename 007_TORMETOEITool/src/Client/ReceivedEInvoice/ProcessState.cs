namespace TORMETO.EITool.Client.ReceivedEInvoice
{
    /// <summary>
    /// 受信デジタルインボイス画面の表示の種類です。条件ダイアログの選択肢（受信済一覧、新規受信、削除済一覧）の順です。
    /// </summary>
    public enum ProcessState
    {
        /// <summary>受信済み</summary>
        Received,
        /// <summary>新規受信</summary>
        NewReception,
        /// <summary>削除済み</summary>
        Deleted,
    }
}
