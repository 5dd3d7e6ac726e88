using System;

namespace TORMETO.Acc.BusinessEntity {
    /// <summary>
    /// 曜日の組み合わせを表すビットフラグです。
    /// </summary>
    [Flags]
    public enum DayOfWeekFlags {

        /// <summary>
        /// 指定しない
        /// </summary>
        None = 0x0,

        /// <summary>
        /// 日曜日
        /// </summary>
        Sunday = 0x1,

        /// <summary>
        /// 月曜日
        /// </summary>
        Monday = 0x2,

        /// <summary>
        /// 火曜日
        /// </summary>
        Tuesday = 0x4,

        /// <summary>
        /// 水曜日
        /// </summary>
        Wednesday = 0x8,

        /// <summary>
        /// 木曜日
        /// </summary>
        Thursday = 0x10,

        /// <summary>
        /// 金曜日
        /// </summary>
        Friday = 0x20,

        /// <summary>
        /// 土曜日
        /// </summary>
        Saturday = 0x40,
        // 他の版の名前
        Sun = Sunday, Mon = Monday, Tue = Tuesday, Wed = Wednesday, Thu = Thursday, Fri = Friday, Sat = Saturday,
    }
}
