/*
 * Chooses whether a fee journal is made and, if so, whether a fixed fee or a fee class supplies
 * it, each value with display text.
 */
using TORMETO.BaseFramework;

namespace TORMETO.Acc.BusinessEntity
{
    /// <summary>
    /// 手数料区分（0:無し、1:定額料金、2:手数料区分）
    /// </summary>
    public enum FeeType
    {
        /// <summary>
        /// 手数料仕訳を作成しない
        /// </summary>
        [EnumFieldText("手数料仕訳を作成しない")]
        None = 0,
        /// <summary>
        /// 定額料金を使用
        /// </summary>
        [EnumFieldText("定額料金を使用する")]
        FixedFee = 1,
        /// <summary>
        /// 手数料区分を使用
        /// </summary>
        [EnumFieldText("手数料区分を使用する")]
        FeeClass = 2,
        /// <summary>
        /// The names from here on are aliases of the three values, so a switch over FeeType takes
        /// only None, FixedFee and FeeClass labels.
        /// </summary>
        FixedAmount = FixedFee,
        Fixed = FixedFee,
        Divided = FeeClass,
        Other = FeeClass,
        BulkProcessing = FeeClass,
        /// <summary>
        /// OnlyDeposit is None, so it cannot be told apart from no fee journal.
        /// </summary>
        OnlyDeposit = None, Class = FeeClass, Select = FeeClass, SubAccount = FeeClass,
    }
}
