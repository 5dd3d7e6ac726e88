namespace TORMETO.Acc.Client.Journal.Common
{
    /// <summary>
    /// 伝票を渡して起動した処理に、渡された伝票のうち登録した件数を知らせる情報です（ClientProcessInfo.UpdateMultipleClients）。
    /// </summary>
    public class CallbackInfoCreatedCount
    {
        /// <summary>登録した伝票の件数</summary>
        public int Count { get; set; }
    }
}
