/*
 * Four user levels numbered 0 to 3. The aliases on each level are the same value, so they compare
 * equal.
 */
namespace TORMETO.BaseFramework
{
    /// <summary>
    /// システムユーザーの権限レベルです。
    /// </summary>
    public enum SystemUserLevel
    {
        User = 0,
        Normal = User,
        General = User,
        Admin = 1,
        AppAdmin = Admin,
        Supervisor = Admin,
        SystemAdmin = 2,
        SystemUser = SystemAdmin,
        /// <summary>SaaS 管理者</summary>
        SaaSUser = 3,
    }
}
