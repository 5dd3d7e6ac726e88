namespace TORMETO.Acc.BusinessEntity.Journal.ReceivedJournal
{
    using System.Collections.Generic;
    using TORMETO.BaseFramework;

    /// <summary>
    /// 預り金仕訳作成結果
    /// </summary>
    public class ReceivedJournalCreateSlipResult : BusinessEntityResult<List<BEReceivedJournal>>
    {
        /// <summary>
        /// ログ作成用データ
        /// </summary>
        internal IEnumerable<BEReceivedJournalLog> Logs { get; set; }
    }
}
