/*
 * An AddinStatus field that is never set defaults to 0, which is Disabled.
 */
namespace TORMETO.BaseFramework
{
    /// <summary>
    /// アドインの状態です。
    /// </summary>
    public enum AddinStatus
    {
        Disabled = 0,
        Enabled = 1,
    }
}
