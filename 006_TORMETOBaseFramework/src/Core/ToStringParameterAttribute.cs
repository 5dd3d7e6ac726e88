using System;

namespace TORMETO.BaseFramework
{
    /// <summary>
    /// BusinessEntityBase.ToString の出力に含めるプロパティを示します。
    /// </summary>
    [AttributeUsage(AttributeTargets.Property | AttributeTargets.Field, Inherited = true)]
    public sealed class ToStringParameterAttribute : Attribute
    {
    }
}
