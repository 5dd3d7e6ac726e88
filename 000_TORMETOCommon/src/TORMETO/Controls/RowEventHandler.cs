namespace TORMETO.Controls
{
    /// <summary>行のイベント</summary>
    public delegate void RowEventHandler(object sender, RowEventArgs e);
}
