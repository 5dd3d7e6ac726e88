/*
 * Mail account state: Disabled is 0 and Enabled is 1.
 */
namespace TORMETO.BaseFramework
{
    /// <summary>
    /// メールアカウントの状態です。
    /// </summary>
    public enum SystemUserMailAccountStatus
    {
        Disabled = 0,
        Enabled = 1,
    }
}
