/*
 * Content to check: Number is 0 and Repetition is 1.
 */
using TORMETO.BaseFramework;

namespace TORMETO.Acc.BusinessEntity {
    /// <summary>
    /// 内容区分
    /// </summary>
    public enum CheckItemType {

        /// <summary>使用番号と欠番</summary>
        [EnumFieldText("使用番号と欠番")]
        Number = 0,

        /// <summary>重複番号</summary>
        [EnumFieldText("重複番号")]
        Repetition,
        /// <summary>
        /// NumberCheck is 0; RepetitionCheck and Duplicate are both 1.
        /// </summary>
        NumberCheck = Number,
        RepetitionCheck = Repetition,
        // 部品（005）での呼び名
        Duplicate = Repetition,
    }

}
