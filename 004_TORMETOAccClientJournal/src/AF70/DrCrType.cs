/*
 * Debit/credit selection; each value carries its display text through EnumFieldText.
 */
using TORMETO.BaseFramework;

namespace TORMETO.Acc.Client.Journal.AF70
{
    /// <summary>
    /// Drcrの状態を定義します
    /// </summary>
    internal enum DrCrType
    {
        /// <summary>
        /// 借方と貸方
        /// </summary>
        [EnumFieldText("借方と貸方")]
        DrAndCr = 0,
        
        /// <summary>
        /// Implicitly 1, following DrAndCr = 0.
        /// </summary>
        [EnumFieldText("借方")]
        Dr,

        /// <summary>
        /// Implicitly 2.
        /// </summary>
        [EnumFieldText("貸方")]
        Cr,
    }
}
