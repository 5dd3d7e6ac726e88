using System;

namespace TORMETO.EITool
{
    /// <summary>
    /// 「非対応」の値を持たせることができます。
    /// </summary>
    [AttributeUsage(AttributeTargets.Enum, AllowMultiple = false)]
    internal sealed class NotSupportedAttribute : Attribute
    {
        /// <summary>
        /// 非対応フィールド名
        /// </summary>
        public const string FieldName = "NotSupported";
    }
}
