namespace TORMETO.Controls
{
    /// <summary>
    /// 検証の契機
    /// </summary>
    public enum ValidatingCause
    {
        None,
        Key,
        Move,
        Update,
        GridCommit,
        ContentChanging,
    }
}
