/*
 * Event data carrying a received journal whose input changed; the journal is set once in the
 * constructor and exposed read-only.
 */
using System;
using TORMETO.Acc.BusinessEntity.Journal.ReceivedJournal;

namespace TORMETO.Acc.Client.Journal.AB61
{
    public class InputDataChangedEventArgs : EventArgs
    {
        public InputDataChangedEventArgs(BEReceivedJournal receivedJournal)
        {
            ReceivedJournal = receivedJournal;
        }

        public BEReceivedJournal ReceivedJournal { get; }
    }
}
