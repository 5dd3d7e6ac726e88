/*
 * Converts a YearBefore offset into a past term label such as 第N期, computed from the current term
 * number. None gets a fixed label, and unknown offsets return an empty string.
 */
using TORMETO.BaseFramework;

namespace TORMETO.Acc.BusinessEntity
{
    /// <summary>
    /// 前年区分を拡張するクラス
    /// </summary>
    public static class YearBeforeEx
    {
        /// <summary>
        /// 文字列に変換する
        /// </summary>
        /// <param name="yearBefore">拡張対象</param>
        /// <param name="currentTermNumber">基準値</param>
        /// <returns>文字列に変換された前年区分</returns>
        public static string ToStringEx(this YearBefore yearBefore, int currentTermNumber)
        {
            var yearNumber = 0;

            // The switch yields an offset from 1 to 4, returns the None label directly, or returns
            // an empty string for any other value.
            switch (yearBefore)
            {
                case YearBefore.None: return "指定なし";
                case YearBefore.Before1Year: yearNumber = 1; break;
                case YearBefore.Before2Year: yearNumber = 2; break;
                case YearBefore.Before3Year: yearNumber = 3; break;
                case YearBefore.Before4Year: yearNumber = 4; break;
                default: return string.Empty;
            }

            //引数との比較を行い3期-4年前といった不正な値にならないようにする
            if (yearNumber >=currentTermNumber)
            {
                // For example, with current term 3 and Before3Year, 3 >= 3 holds, so the result is
                // empty instead of term 0.
                return string.Empty;
            }
            else
            {
                //過去の決算期の期番号を算出
                var pastTermNumber = currentTermNumber - yearNumber;
                // For example, with current term 5 and Before2Year, 5 − 2 = 3. The digits are
                // passed through ToZenkakuKana before being placed in the term label.
                return string.Format("第{0}期", pastTermNumber.ToString().ToZenkakuKana());
            }
        }
    }
}
