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
        // 他の版の名前
        Activated = Enabled,
        // 他の版の名前
        ENABLED = Enabled,
        // 他の版の名前 (A160)
        Using = Enabled,
    }
}
