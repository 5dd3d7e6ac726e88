/*
 * Roles numbered 0 to 4. Login and IntegrationUser are aliases equal to Standard and Integration.
 */
namespace TORMETO.BaseFramework
{
    /// <summary>
    /// システムユーザーの役割です。
    /// </summary>
    public enum SystemUserRole
    {
        None = 0,
        Standard = 1,
        Login = Standard,
        SystemAdministrator = 2,
        Integration = 3,
        IntegrationUser = Integration,
        Connector1 = 4,
    }
}
