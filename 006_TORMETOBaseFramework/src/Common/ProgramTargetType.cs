namespace TORMETO.BaseFramework
{
    /// <summary>
    /// プログラム設定の対象の種類です。
    /// </summary>
    public enum ProgramTargetType
    {
        None = 0,
        Normal = 1,
        Internal = 2,
        Task = 3,
        Func = 4,
        ProgramPermission = 5,
        ProgramLock = 6,
        ProgramConfig = 7,
        ExternalLock = 8,
        Ploe = 9,
    }
}
