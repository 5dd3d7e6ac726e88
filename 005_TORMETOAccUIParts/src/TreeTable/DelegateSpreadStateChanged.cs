namespace TORMETO.Acc.UIParts.TreeTable
{
    /// <summary>
    /// 指定した行が開く、または閉じた時の処理を行うためのメソッドを表します
    /// </summary>
    internal delegate void DelegateSpreadStateChanged(ChangeSpreadStateArgs e);
}
