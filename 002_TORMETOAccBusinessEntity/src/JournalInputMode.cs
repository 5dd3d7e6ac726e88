using TORMETO.BaseFramework;

namespace TORMETO.Acc.BusinessEntity
{
    /// <summary>
    /// 入力モード
    /// </summary>
    public enum JournalInputMode
    {
        /// <summary>通常</summary>
        [EnumFieldTextAttribute("通常")]
        Manual = 0,
        /// <summary>汎用受入</summary>
        [EnumFieldTextAttribute("汎用受入")]
        TextFile = 1,

        /// <summary>公開API受入</summary>
        [EnumFieldTextAttribute("公開API受入")]
        Other = 3,

        /// <summary>伺書転送</summary>
        [EnumFieldTextAttribute("伺書転送")]
        Ukagai = 4,
        Hurikae = Manual,
    }
}
