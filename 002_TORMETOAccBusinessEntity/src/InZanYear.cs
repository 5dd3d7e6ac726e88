/*
 * Target fiscal year selector: 0 none, 1 previous, 2 current, 3 next; every later member is an
 * alias of one of these.
 */
using TORMETO.BaseFramework;

namespace TORMETO.Acc.BusinessEntity
{
    /// <summary>
    /// 対象年度区分
    /// </summary>
    public enum InZanYear
    {
        /// <summary>	指定なし</summary>
        [EnumFieldTextAttribute("指定なし")]
        None = 0,
        /// <summary>	前年度</summary>
        [EnumFieldTextAttribute("前年度")]
        Before1Year = 1,
        /// <summary>	当年度</summary>
        [EnumFieldTextAttribute("当年度")]
        ThisYear = 2,
        /// <summary>	次年度</summary>
        [EnumFieldTextAttribute("次年度")]
        NextYear = 3,
        Next = NextYear,
        Previous = Before1Year,
        Current = ThisYear,
        NextFiscalYear = NextYear,
        ThisFiscalYear = ThisYear,
        // NH30 の名前（別名・別の版の値）
        TargetYear = ThisYear,
        BeforeYear = Before1Year,
        /// <summary>
        /// BeginningBalance is ThisYear (2), while PastCompanyTerm and PastBudget are Before1Year
        /// (1); none of them adds a new value.
        /// </summary>
        BeginningBalance = ThisYear,
        PastCompanyTerm = Before1Year,
        PastBudget = Before1Year,
    }
}
