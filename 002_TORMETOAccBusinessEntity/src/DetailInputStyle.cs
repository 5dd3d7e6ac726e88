/*
 * Detail input style: Normal is 0, Dr is 1 and Cr is 2, and every other member is an alias of one
 * of these three.
 */
using TORMETO.BaseFramework;

namespace TORMETO.Acc.BusinessEntity {
    /// <summary>
    /// 内訳書等の内訳入力方式
    /// </summary>
    public enum DetailInputStyle {
        /// <summary>通常</summary>
        [EnumFieldText("通常")]
        Normal = 0,

        /// <summary>借方下階層科目指定</summary>
        [EnumFieldText("借方下階層科目指定")]
        Dr = 1,

        /// <summary>貸方下階層科目指定</summary>
        [EnumFieldText("貸方下階層科目指定")]
        Cr = 2,

        // 他の版の名前（N310）: 明細を持たない通常の入力、借方の下階層を行ごとに指定、貸方の下階層を行ごとに指定
        None = Normal, NONE = Normal, NonUse = Normal, Nuknown = Normal, Independ = Normal, DrCr2Lines = Normal, DetailCrDr = Normal, Different = Normal,
        /// <summary>
        /// Every name on this line is 1 (Dr).
        /// </summary>
        DR = Dr, Column = Dr, DebitStyle = Dr, BothSide = Dr, CrSho = Dr, CrDr = Dr, DrFukugou = Dr,
        /// <summary>
        /// Every name on this line is 2 (Cr). DrCr is 2 while CrDr is 1, so the order of the
        /// letters decides the value.
        /// </summary>
        CR = Cr, Row = Cr, CreditStyle = Cr, DetailCr = Cr, DrSho = Cr, DrCr = Cr, CrFukugou = Cr,
        // N310 の伝票印刷（JournalOutputDocument）の名前：Dr2Cr1 は借方下階層科目指定、Dr1Cr2 は通常（その DrCr は上の貸方下階層科目指定）
        Dr1Cr2 = Normal, Dr2Cr1 = Dr,
    }
}
