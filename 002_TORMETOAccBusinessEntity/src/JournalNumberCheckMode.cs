using TORMETO.BaseFramework;

namespace TORMETO.Acc.BusinessEntity
{
    /// <summary>
    /// 振替伝票番号重複チェック区分
    /// </summary>
    /// <remarks>
    /// DB値との整合性を保つため、列挙値を変更不可であることに注意してください。
    /// </remarks>
    public enum JournalNumberCheckMode
    {
        /// <summary>許可しない</summary>
        [EnumFieldText("許可しない")]
        Deny = 0,

        /// <summary>許可する</summary>
        [EnumFieldText("許可する")]
        Allow = 1
    }
}
