/*
 * Who may update program versions: AllUsers (0) or SystemAdmin (1).
 */
namespace TORMETO.BaseFramework
{
    /// <summary>
    /// プログラムの更新権限です。
    /// </summary>
    public enum ProgramVersionUpdateAuthority
    {
        AllUsers = 0,
        SystemAdmin = 1,
    }
}
