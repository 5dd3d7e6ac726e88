using System;

namespace TORMETO.EITool
{
    /// <summary>
    /// 「None」の値を持たせることができます。
    /// </summary>
    [AttributeUsage(AttributeTargets.Enum, AllowMultiple = false)]
    internal sealed class NoneAttribute : Attribute
    {
        /// <summary>
        /// Noneフィールド名
        /// </summary>
        public const string FieldName = "None";
    }
}
