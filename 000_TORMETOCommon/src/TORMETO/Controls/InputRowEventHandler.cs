namespace TORMETO.Controls
{
    /// <summary>入力行の出入りのイベント</summary>
    public delegate void InputRowEventHandler(object sender, InputRowEventArgs e);
}
