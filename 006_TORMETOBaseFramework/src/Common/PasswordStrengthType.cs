/*
 * Password strength levels, ordered from Weak (0) to Strong (2).
 */
namespace TORMETO.BaseFramework
{
    /// <summary>
    /// パスワードの強度です。
    /// </summary>
    public enum PasswordStrengthType
    {
        Weak = 0,
        Normal = 1,
        Strong = 2,
    }
}
