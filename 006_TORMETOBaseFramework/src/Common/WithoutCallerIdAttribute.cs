using System;

namespace TORMETO.BaseFramework
{
    /// <summary>
    /// 呼び出し元 ID（CallerId）を持たない呼び出しでも実行できるビジネスメソッドであることを示します。
    /// </summary>
    [AttributeUsage(AttributeTargets.Method | AttributeTargets.Class, Inherited = true, AllowMultiple = false)]
    public sealed class WithoutCallerIdAttribute : Attribute
    {
    }
}
