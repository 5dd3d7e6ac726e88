/*
 * Describes a pending line-number change that handlers can veto with Cancel.
 */
using System.ComponentModel;
using TORMETO.EDocIntegration.Models;

namespace TORMETO.EDocIntegration
{
    /// <summary>
    /// 電子証憑の行番号を変えるときのイベント データです（Cancel で変えません）。
    /// </summary>
    public class ItemLineNumberChangedEventArgs : CancelEventArgs
    {
        public ItemLineNumberChangedEventArgs(DocumentItem item, int newValue)
        {
            this.Item = item;
            // OldValue is captured here, so it keeps the prior number even if the item changes
            // later. A null item gives 0.
            this.OldValue = item == null ? 0 : item.LineNumber;
            this.NewValue = newValue;
        }

        /// <summary>変える前の行番号</summary>
        public int OldValue { get; private set; }

        /// <summary>電子証憑</summary>
        public DocumentItem Item { get; private set; }

        /// <summary>新しい行番号</summary>
        public int NewValue { get; private set; }
    }
}
