namespace TORMETO.Acc.UIParts.TreeTable
{
    /// <summary>
    /// 表示する行数が変更された時の処理を行うためのメソッドを表します
    /// </summary>
    /// <param name="e">イベント引数</param>
    internal delegate void CountChangedEventHandler(CountChangedEventArgs e);
}
