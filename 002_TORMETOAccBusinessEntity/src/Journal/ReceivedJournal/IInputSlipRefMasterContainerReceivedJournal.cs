using System.Collections.Generic;

namespace TORMETO.Acc.BusinessEntity.Journal.ReceivedJournal
{
    /// <summary>
    /// 受取明細から仕訳を作るときに参照するマスターのコンテナ(手数料区分を加えたもの)
    /// </summary>
    public interface IInputSlipRefMasterContainerReceivedJournal : IInputSlipRefMasterContainer
    {
        /// <summary>手数料区分の一覧</summary>
        IEnumerable<BEFeeClass> FeeClassCollection { get; }
    }
}
