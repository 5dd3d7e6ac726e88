using System;

namespace TORMETO.Acc.Client.Journal.AB61
{
    /// <summary>
    /// 参照ダイアログが終了したときに発生するイベントを処理するメソッドを表します。
    /// </summary>
    /// <param name="sender">イベントのソース。</param>
    /// <param name="e">イベントデータを格納している System.EventArgs。</param>
    internal delegate void RefDialogClosedEventHandler(object sender, RefDialogClosedEventArgs e);
}
