namespace TORMETO.Controls
{
    /// <summary>セルの検証のイベント</summary>
    public delegate void CancelCellEventHandler(object sender, CancelCellEventArgs e);
}
