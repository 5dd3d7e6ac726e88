/*
 * Selects which year a figure comes from: 0 means unspecified, -1 the current period, and 1 to 4
 * that many years before. Because None holds 0, the current period uses -1. All later members are
 * aliases of these values.
 */
using TORMETO.BaseFramework;

namespace TORMETO.Acc.BusinessEntity
{
    /// <summary>
    /// 前年区分
    /// </summary>
    public enum YearBefore
    {
        /// <summary>指定なし</summary>
        [EnumFieldText("指定なし")]
        None = 0,

        /// <summary>当期</summary>
        [EnumFieldText("当期")]
        Now = -1,

        /// <summary>1年前</summary>
        [EnumFieldText("1年前")]
        Before1Year = 1,

        /// <summary>2年前</summary>
        [EnumFieldText("2年前")]
        Before2Year = 2,

        /// <summary>3年前</summary>
        [EnumFieldText("3年前")]
        Before3Year = 3,

        /// <summary>4年前</summary>
        [EnumFieldText("4年前")]
        Before4Year = 4,
        /// <summary>
        /// Before, like LastYear and One, is an alias of Before1Year, value 1.
        /// </summary>
        Before = Before1Year,
        // 他の版の名前
        One = Before1Year, Two = Before2Year, Three = Before3Year, Four = Before4Year,
        OneYearBefore = Before1Year, TwoYearsBefore = Before2Year, ThreeYearsBefore = Before3Year, FourYearsBefore = Before4Year,
        // 部品（005）での呼び名
        YearBefore1 = Before1Year, YearBefore2 = Before2Year, YearBefore3 = Before3Year, YearBefore4 = Before4Year,
        // NH30 の名前（別名・別の版の値）
        LastYear = Before1Year,
        /// <summary>
        /// These four map in order to values 1, 2, 3 and 4.
        /// </summary>
        YearLastBefore = Before1Year,
        YearBeforeLastBefore = Before2Year,
        YearBeforeLastBefore1 = Before3Year,
        YearBeforeLastBefore2 = Before4Year,
    }
}
