namespace TORMETO.Controls
{
    /// <summary>セルの値の要求のイベント</summary>
    public delegate void DemandCellDataEventHandler(object sender, DemandCellEventArgs e);
}
