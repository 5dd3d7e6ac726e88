namespace TORMETO.Controls
{
    /// <summary>
    /// 検証の契機となった操作
    /// </summary>
    public enum ValidatingTrigger
    {
        None,
        GotFocus,
        LostFocus,
        Leave,
        Validating,
        Move,
    }
}
