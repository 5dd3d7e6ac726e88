/*
 * The logon user is typed (Input, also UserInput) or selected.
 */
namespace TORMETO.BaseFramework
{
    /// <summary>
    /// ログオン画面のユーザー指定方法です。
    /// </summary>
    public enum LogOnUserInputType
    {
        Input = 0,
        UserInput = Input,
        Select = 1,
    }
}
