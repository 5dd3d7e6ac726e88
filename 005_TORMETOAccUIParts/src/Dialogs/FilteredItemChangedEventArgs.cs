using System;

namespace TORMETO.Acc.UIParts.Dialogs {
    /// <summary>
    /// 共通出力条件 - 選択中の項目変更イベントの引数
    /// </summary>
    public class FilteredItemChangedEventArgs : EventArgs {
        /// <summary>
        /// Both properties are publicly settable; an instance without assignments carries index 0
        /// and a null name.
        /// </summary>
        public FilteredItemChangedEventArgs() {
        }

        /// <summary>
        /// 選択中の項目のインデックス
        /// </summary>
        public int SelectedIndex { get; set; }
        /// <summary>
        /// 選択中の項目の名称
        /// </summary>
        public string SelectedItemName { get; set; }
    }
}
