/*
 * Carries the pattern chosen in the list to SelectedPatternChanged handlers; Target is set once in
 * the constructor and cannot be changed.
 */
using TORMETO.Acc.BusinessEntity.Journal.ReceivedJournal;
using System;

namespace TORMETO.Acc.Client.Journal.AB61
{
    /// <summary>
    /// 対象パターン変更完了イベントの引数
    /// </summary>
    public class SelectedPatternChangedEventArgs : EventArgs
    {
        public BEReceivedJournalPattern Target { get; }

        public SelectedPatternChangedEventArgs(BEReceivedJournalPattern target)
        {
            Target = target;
        }
    }
}
