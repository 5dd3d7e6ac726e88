using System;

namespace TORMETO.BaseFramework.DataAccess
{
    /// <summary>
    /// 目标表ID组合类型。
    /// </summary>
    [Flags]
    internal enum TargetIdCombinations
    {
        /// <summary>
        /// 无信息。
        /// </summary>
        None = 0,
        /// <summary>
        /// Int型，第一ID。
        /// </summary>
        Int1 = 0x1,

        /// <summary>
        /// Int型，第二ID。
        /// </summary>
        Int2 = 0x2,

        /// <summary>
        /// Int型，第三ID。
        /// </summary>
        Int3 = 0x4,

        /// <summary>
        /// Short型，第一ID。
        /// </summary>
        Short1 = 0x8,

        /// <summary>
        /// Short型，第二ID。
        /// </summary>
        Short2 = 0x10,

        /// <summary>
        /// Short型，第三ID。
        /// </summary>
        Short3 = 0x20,

        /// <summary>
        /// 字符型，第一ID。
        /// </summary>
        String1 = 0x40,

        /// <summary>
        /// 字符型，第二ID。
        /// </summary>
        String2 = 0x80,

        /// <summary>
        /// 字符型，第三ID。
        /// </summary>
        String3 = 0x100,
    }
}
