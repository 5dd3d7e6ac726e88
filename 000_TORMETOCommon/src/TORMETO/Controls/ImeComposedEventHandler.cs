namespace TORMETO.Controls
{
    /// <summary>IME で文字を確定した</summary>
    public delegate void ImeComposedEventHandler(object sender, ImeComposedEventArgs e);
}
