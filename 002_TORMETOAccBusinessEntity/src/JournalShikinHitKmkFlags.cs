using System;


namespace TORMETO.Acc.BusinessEntity
{
    /// <summary>
    /// 資金計算書ヒット科目区分複合列挙体
    /// </summary>
    [Flags]
    public enum JournalShikinHitKmkFlags
    {
        /// <summary>
        /// 無し
        /// </summary>
        None = 0,
        /// <summary>
        /// 科目
        /// </summary>
        Kmk = 1,
        /// <summary>
        /// 税込
        /// </summary>
        TaxKmk = 2,
        /// <summary>
        /// 消
        /// </summary>
        Shomi = 4,
        /// <summary>
        /// 基本金科目
        /// </summary>
        Kikin = 8,
        /// <summary>
        /// 取崩額科目
        /// </summary>
        SubKikin = 16
    }
}
