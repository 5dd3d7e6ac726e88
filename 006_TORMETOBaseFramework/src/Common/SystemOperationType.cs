/*
 * Two operation modes: Standard is 0 and AdminConsole is 1.
 */
namespace TORMETO.BaseFramework
{
    /// <summary>
    /// システムの運用形態です。
    /// </summary>
    public enum SystemOperationType
    {
        Standard = 0,
        AdminConsole = 1,
    }
}
