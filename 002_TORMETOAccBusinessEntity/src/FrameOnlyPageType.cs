/*
 * Framed printing setting: none, first page only, or all pages, each with display text.
 */
using TORMETO.BaseFramework;

namespace TORMETO.Acc.BusinessEntity
{
    /// <summary>
    /// 枠囲い印刷区分
    /// </summary>
    public enum FrameOnlyPageType
    {
        [EnumFieldText("なし")]
        None = 0,
        [EnumFieldText("1ページ目")]
        First = 1,
        [EnumFieldText("全ページ")]
        All = 2
    }
}
