/*
 * Distinguishes annual (0) from monthly (1) figures.
 */
using TORMETO.BaseFramework;

namespace TORMETO.Acc.BusinessEntity
{
    /// <summary>
    /// 年間・月次の区分
    /// </summary>
    public enum YearMonthType
    {
        /// <summary>年間</summary>
        [EnumFieldText("年間")]
        Year = 0,

        /// <summary>月次</summary>
        [EnumFieldText("月次")]
        Month = 1,

        /// <summary>年間（計上月=残高集計型の予算。ヘッダの予算日付で集計）</summary>
        CurrentYearMonth = Year,
        /// <summary>
        /// Total is another alias of Year, so it equals 0 too.
        /// </summary>
        Total = Year,
    }
}
