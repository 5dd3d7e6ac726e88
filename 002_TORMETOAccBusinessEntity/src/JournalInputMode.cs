/*
 * Journal input source: 0 normal entry, 1 general import, 3 public API import, 4 transfer; no
 * member takes 2, and 5–8 are extra codes.
 */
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
        /// <summary>会計（通常の別名）</summary>
        Accounting = Manual,
        /// <summary>汎用受入（別名）</summary>
        Ukeire = TextFile,
        /// <summary>伺書転送（別名）</summary>
        ASIWafu = Ukagai,
        /// <summary>
        /// Ippan is TextFile (1) but Ippan8 is Other (3), so the two names do not share a value.
        /// </summary>
        Ippan = TextFile,
        Ippan8 = Other,
        Journal = Manual,
        InputOfficeData = 5,
        TransRuiji = 6,
        /// <summary>
        /// Input, Journal and Hurikae all equal Manual, 0.
        /// </summary>
        Input = Manual,
        // 別の版の名前（A210）
        CloseBook = 7,
        // 別の版の名前（A210）
        RegularJournal = 8,
    }
}
