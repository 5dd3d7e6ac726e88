namespace TORMETO.Acc.UIParts.TreeTable
{
    /// <summary>
    /// 指定された行が開かれる、または閉じられる直前に行う処理を示す
    /// </summary>
    internal delegate void DelegateSpreadStateChanging(CancelChangeSpreadStateArgs e);
}
