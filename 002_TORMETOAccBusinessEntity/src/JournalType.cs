using TORMETO.BaseFramework;

namespace TORMETO.Acc.BusinessEntity
{
    /// <summary>
    /// 仕訳種別区分
    /// </summary>
    public enum JournalType
    {
        /// <summary>	０：通常の仕訳</summary>
        [EnumFieldTextAttribute("通常仕訳")]
        Normal = 0,
        /// <summary>　　１：キャッシュ・フロー調整仕訳</summary>
        [EnumFieldTextAttribute("キャッシュ・フロー調整仕訳")]
        CashFlow = 1,
        /// <summary>通常仕訳（別名）</summary>
        None = Normal,
        /// <summary>通常仕訳（別名）</summary>
        NormalJournal = Normal,
    }
}
