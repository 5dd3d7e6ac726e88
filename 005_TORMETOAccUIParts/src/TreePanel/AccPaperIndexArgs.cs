/*
 * Event data carrying the chosen index entry. The constructor sets it and the private setter keeps
 * it read-only for handlers.
 */
using System;

namespace TORMETO.Acc.UIParts.TreePanel
{
    /// <summary>
    /// 索引で項目が決定されたときのデータです。
    /// </summary>
    public class AccPaperIndexArgs : EventArgs
    {
        public AccPaperIndexArgs(AccPaperIndexInformation paperIndexInformation)
        {
            this.PaperIndexInformation = paperIndexInformation;
        }

        /// <summary>決定された索引の項目</summary>
        public AccPaperIndexInformation PaperIndexInformation { get; private set; }
    }
}
