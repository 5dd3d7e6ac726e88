namespace TORMETO.Controls
{
    /// <summary>編集中のセルのイベント</summary>
    public delegate void EditingCellEventHandler(object sender, EditingCellEventArgs e);
}
