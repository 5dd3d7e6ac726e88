/*
 * Bit flags selecting which week numbers apply, first through fourth plus the last week; several
 * can be combined.
 */
using System;
using TORMETO.BaseFramework;

namespace TORMETO.Acc.BusinessEntity
{
    /// <summary>
    /// 第何週
    /// </summary>
    [Flags]
    public enum WeekIndexFlags
    {
        /// <summary>
        /// None (0) means no week is chosen; First | Last gives 0x11, that is 17.
        /// </summary>
        None = 0x0,

        /// <summary>第1週</summary>
        [EnumFieldText("第1週")]
        First = 0x1,

        /// <summary>第2週</summary>
        [EnumFieldText("第2週")]
        Second = 0x2,

        /// <summary>第3週</summary>
        [EnumFieldText("第3週")]
        Third = 0x4,

        /// <summary>第4週</summary>
        [EnumFieldText("第4週")]
        Fourth = 0x8,

        /// <summary>最終週</summary>
        [EnumFieldText("最終週")]
        Last = 0x10,
    }
}
