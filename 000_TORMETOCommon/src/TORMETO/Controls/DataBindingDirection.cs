namespace TORMETO.Controls
{
    /// <summary>
    /// データバインドの向き
    /// </summary>
    public enum DataBindingDirection
    {
        EntityToControl,
        ControlToEntity,
    }
}
