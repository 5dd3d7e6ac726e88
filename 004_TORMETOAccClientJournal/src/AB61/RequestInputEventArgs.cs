/*
 * Event data carrying the received journal entry for which input is requested, fixed at
 * construction and exposed read-only.
 */
using SystemBase = System;

using Client = TORMETO.Acc.Client.Journal;

namespace TORMETO.Acc.Client.Journal.AB61
{
    /// <summary>入力要求の引数</summary>
    public class RequestInputEventArgs : SystemBase.EventArgs
    {
        /// <summary>コンストラクタ</summary>
        /// <param name="receivedJournal">取引入出金仕訳情報</param>
        public RequestInputEventArgs(TORMETO.Acc.BusinessEntity.Journal.ReceivedJournal.BEReceivedJournal receivedJournal)
        {
            // Stored as passed, with no null check.
            this.ReceivedJournal = receivedJournal;
        }
        /// <summary>取引入出金仕訳情報</summary>
        public TORMETO.Acc.BusinessEntity.Journal.ReceivedJournal.BEReceivedJournal ReceivedJournal { get; }
    }
}
