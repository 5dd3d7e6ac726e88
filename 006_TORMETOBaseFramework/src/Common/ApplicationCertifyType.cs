/*
 * Most names alias just two values, Application (0) and Windows (1), Builtin and Owner included.
 * Aliases cannot be told apart at runtime, and a switch cannot list two of them as separate cases;
 * Agent, Passwordless and Required are distinct values.
 */
namespace TORMETO.BaseFramework
{
    /// <summary>
    /// アプリケーションの認証方式です。
    /// </summary>
    public enum ApplicationCertifyType
    {
        Application = 0,
        Password = Application,
        UserId = Application,
        Standard = Application,
        Original = Application,
        Normal = Application,
        Login = Application,
        InAccount = Application,
        Windows = 1,
        WindowsNT = Windows,
        OS = Windows,
        OperatingSystem = Windows,
        Integrated = Windows,
        WindowsOrSystemIntegration = Windows,
        /// <summary>製品独自（組み込み）の認証。利用者IDとパスワードで認証します。</summary>
        Builtin = Application,
        Owner = Application,
        Agent = 3,
        Passwordless = 4,
        Required = 5,
    }
}
