using System;

namespace TORMETO.Acc.BusinessEntity {
    /// <summary>
    /// Bit values combine; Kmk | Hojo is 3. None (0) sets no bit, so testing HasFlag(None) is
    /// always true.
    /// </summary>
    [Flags]
    public enum CalcKmkWayFlags {
        /// <summary>
        /// なし
        /// </summary>
        None = 0x0,
        /// <summary>
        /// 科目集計
        /// </summary>
        Kmk = 0x1,
        /// <summary>
        /// 補助
        /// </summary>
        Hojo = 0x2,
        /// <summary>
        /// 小書きを発生したものとする
        /// </summary>
        Sho = 0x4
    }
}
