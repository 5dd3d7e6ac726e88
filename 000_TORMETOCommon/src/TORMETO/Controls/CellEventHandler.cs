namespace TORMETO.Controls
{
    /// <summary>セルのイベント</summary>
    public delegate void CellEventHandler(object sender, CellEventArgs e);
}
