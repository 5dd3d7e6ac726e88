/*
 * Adds IntDate extensions that format a date either in a fixed Gregorian pattern or in the
 * Japanese era form. The era path first builds a composite format string and then hands it to the
 * framework's own ToWarekiString. It chooses the 元年 variant when the caller asks for it and the
 * date falls in the first year of its era.
 */
using TORMETO.BaseFramework;

namespace TORMETO.Acc.BusinessEntity
{
    /// <summary>
    /// IntDate型に対する画計固有の拡張メソッド集
    /// </summary>
    public static class AccIntDateExtension
    {
        /// <summary>
        /// IntDate型を西暦表記の文字列表現へ変換する。
        /// </summary>
        /// <param name="intDate">変換したいIntDate</param>
        /// <returns>変換後の文字列</returns>
        public static string ToAccSeirekiString(this IntDate intDate)
        {
            return intDate.ToSeirekiString("yyyy/MM/dd");
        }

        /// <summary>
        /// IntDate型を和暦表記の文字列表現へ変換する。
        /// </summary>
        /// <param name="date">変換したいIntDate</param>
        /// <param name="displayGannen">年号1年は「元年」と表示するか？</param>
        /// <returns>変換後の文字列</returns>
        public static string ToWarekiString(this IntDate date, bool displayGannen)
        {
            // Differs from the framework overload only in that it picks the format itself, from
            // displayGannen and the date.
            return date.ToWarekiString(CreateWarekiFormat(date, displayGannen));
        }

        /// <summary>
        /// IntDate型を和暦表記の文字列表現へ変換する時に用いるフォーマット文字列
        /// </summary>
        /// <param name="date">変換したいIntDate</param>
        /// <param name="displayGannen">年号1年は「元年」と表示するか？</param>
        /// <returns>ToWarekiStringに用いるフォーマット文字列</returns>
        public static string CreateWarekiFormat(this IntDate date, bool displayGannen)
        {
            // Both conditions are needed: with displayGannen false, a first-year date still shows
            // its numeric year.
            if (displayGannen && IsFirstYearOfWareki(date))
            {
                return "{0,2:%g}元年{0,2:%M}月{0,2:%d}日";
            }
            else
            {
                return "{0,2:%g}{0,2:%y}年{0,2:%M}月{0,2:%d}日";
            }
        }

        /// <summary>
        /// IntDate型の値が和暦にして年号1年になるかを判定する
        /// </summary>
        /// <param name="intDate">1年目であるかを判定したい値</param>
        /// <returns>元年ならtrue</returns>
        private static bool IsFirstYearOfWareki(IntDate intDate)
        {
            int era;
            // Only the quotient by 10000 is compared. A converted value of 10501 gives 1 and
            // counts as a first year, while 20501 gives 2. The era output is not used here.
            return (Tool.ConvertToWareki(intDate, out era) / 10000) == 1;
        }
    }
}
