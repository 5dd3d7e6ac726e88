/*
 * Four authority steps numbered 0 to 3, each with alias names of equal value, so ToString of a
 * value may return any of its names.
 */
namespace TORMETO.BaseFramework
{
    /// <summary>
    /// システム管理者の権限範囲です。
    /// </summary>
    public enum SystemAdminAuthority
    {
        None = 0,
        Unavailable = None,
        Limited = 1,
        Use = Limited,
        On = Limited,
        Available = Limited,
        Administrator = 2,
        SystemAdmin = Administrator,
        CrossArea = 3,
        Full = CrossArea,
        Unlimited = CrossArea,
    }
}
