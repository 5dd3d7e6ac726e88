/*
 * Event data carrying a received journal, set once in the constructor and exposed read-only.
 */
using TORMETO.Acc.BusinessEntity.Journal.ReceivedJournal;
using System;
namespace TORMETO.Acc.Client.Journal.AI40
{
    public class RequestInputEventArgs : EventArgs
    {
        public RequestInputEventArgs(BEReceivedJournal receivedJournal)
        {
            this.ReceivedJournal = receivedJournal;
        }

        public BEReceivedJournal ReceivedJournal { get; }
    }
}
