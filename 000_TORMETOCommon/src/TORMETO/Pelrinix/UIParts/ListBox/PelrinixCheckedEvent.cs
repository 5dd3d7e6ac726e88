/*
 * Event data carrying the item whose check changed; the list box has already updated the item's
 * Checked before raising it.
 */
using System;

namespace TORMETO.Pelrinix.UIParts.ListBox
{
    /// <summary>
    /// チェックリストの項目のチェックが変わったことを伝えるイベントのデータです。
    /// </summary>
    public class PelrinixCheckedEvent : EventArgs
    {
        /// <summary>コンストラクタ</summary>
        public PelrinixCheckedEvent(PelrinixListBoxItem changedItem)
        {
            this.ChangedItem = changedItem;
        }

        /// <summary>チェックが変わった項目</summary>
        public PelrinixListBoxItem ChangedItem { get; private set; }
    }
}
