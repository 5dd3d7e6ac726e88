using TORMETO.BaseFramework;

namespace TORMETO.Acc.Client.Journal.A270
{
    /// <summary>
    /// 一括入力画面のコンディションのタブページ番号を定義します。
    /// </summary>
    internal enum JournalTabPageName
    {
        /// <summary>
        /// 通常仕訳
        /// </summary>
        [EnumFieldText("通常仕訳")]
        Journal,
        /// <summary>
        /// 収支仕訳
        /// </summary>
        [EnumFieldText("@収支@仕訳")]
        JournalSyushi,
        /// <summary>
        /// CF仕訳[直接法]
        /// </summary>
        [EnumFieldText("CF仕訳[直接法]")]
        JournalCfDirect,
        /// <summary>
        /// CF仕訳[間接法]
        /// </summary>
        [EnumFieldText("CF仕訳[間接法]")]
        JournalCfIndirect,
        // A270 の名前（別名・別の版の値）
        JournalMain = Journal, None = -1,
    }
}
