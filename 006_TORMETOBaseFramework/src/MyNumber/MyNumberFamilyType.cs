/*
 * A flags enum in which All is Spouse | Dependent, value 3, and None is 0.
 */
using System;

namespace TORMETO.BaseFramework.MyNumber
{
    /// <summary>
    /// マイナンバーの家族区分の組み合わせです。
    /// </summary>
    [Flags]
    public enum MyNumberFamilyType
    {
        None = 0,
        Spouse = 0x1,
        Dependent = 0x2,
        All = Spouse | Dependent,
    }
}
