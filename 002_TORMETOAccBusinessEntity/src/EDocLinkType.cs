/*
 * Link kinds 0 to 2, each with display text from EnumFieldText, plus All = -1 for searches that
 * take every kind.
 */
using TORMETO.BaseFramework;

namespace TORMETO.Acc.BusinessEntity
{
    public enum EDocLinkType
    {
        /// <summary>すべて(検索条件の既定値)</summary>
        All = -1,
        /// <summary>
        /// 仕訳
        /// </summary>
        [EnumFieldText("仕訳")]
        Journal = 0,
        /// <summary>
        /// 補助科目
        /// </summary>
        [EnumFieldText("補助科目")]
        Hojo = 1,
        /// <summary>
        /// 伺書
        /// </summary>
        [EnumFieldText("伺書")]
        Request = 2,
        /// <summary>
        /// Aliases reuse existing values, so they add no new kind.
        /// </summary>
        配賦 = Hojo,
        伝票 = Journal,
        売掛買掛 = Request,
        // 別の版の名前（A210）
        InputSlip = Journal,
    }
}
