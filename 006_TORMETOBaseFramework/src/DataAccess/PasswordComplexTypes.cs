/*
 * Flags naming character classes a password must contain; values combine bitwise, and All sets all
 * four bits, 0xF.
 */
using System;

namespace TORMETO.BaseFramework.DataAccess
{
    /// <summary>
    /// パスワードに必要な文字種の組み合わせです。
    /// </summary>
    [Flags]
    public enum PasswordComplexTypes
    {
        None = 0,
        UpperCase = 0x1,
        LowerCase = 0x2,
        Digit = 0x4,
        Symbol = 0x8,
        All = UpperCase | LowerCase | Digit | Symbol,
    }
}
