/*
 * Adds days to a yyyyMMdd integer by casting it to IntDate, calling AddDays and casting the result
 * back to int.
 */
namespace TORMETO.BaseFramework
{
    public static partial class Tool
    {
        /// <summary>
        /// yyyyMMdd 形式の日付に日数を加えた日付（yyyyMMdd 形式）を返します。
        /// </summary>
        public static int CalcDate(int date, int days)
        {
            return (int)((IntDate)date).AddDays(days);
        }
    }
}
