/*
 * Kind of client logging on; Default and Client share Main's value 0.
 */
namespace TORMETO.BaseFramework
{
    /// <summary>
    /// ログオンするクライアントの種類です。
    /// </summary>
    public enum LogOnClientType
    {
        Main = 0,
        Default = Main,
        Client = Main,
        Admin = 1,
        WebClient = 2,
        WindowsShell = 3,
        TORMETOOption = 4,
        MultiDataArea = 5,
        Client64 = 6,
    }
}
