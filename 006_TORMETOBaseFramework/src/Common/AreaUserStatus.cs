namespace TORMETO.BaseFramework
{
    /// <summary>
    /// 領域ユーザーの状態です。
    /// </summary>
    public enum AreaUserStatus
    {
        Disabled = 0,
        Enabled = 1,
        Available = Enabled,
        UseAvailable = Enabled,
    }
}
