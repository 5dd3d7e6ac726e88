/*
 * Event data carrying the show-all checkbox state; Checked has an internal setter, so only this
 * assembly can set it.
 */
using System;

namespace TORMETO.Acc.UIParts.Dialogs {
    /// <summary>
    /// 共通出力条件指定 - ［全ての部門グループ／部門を表示する］ヘルパーの表示内容更新イベント引数
    /// </summary>
    public class ShowAllEntityCheckedChangedEventArgs : EventArgs {
        public ShowAllEntityCheckedChangedEventArgs() {
        }

        /// <summary>
        /// チェックボックスのチェック状態
        /// </summary>
        public bool Checked { get; internal set; }

    }
}
