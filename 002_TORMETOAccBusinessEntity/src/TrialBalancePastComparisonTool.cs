/*
 * Lays out the columns of a comparative financial statement as an ordered list of YearColumnType
 * keys, oldest year first. GetYearColumnTypeList turns ComparePeriod into a count of past years
 * and asks GetYearColumnType for each key. BETrialBalancePastComparison indexes this list by
 * report column to find the dictionary key for that column, so the order here is the column order
 * of the report.
 */
using System.Collections.Generic;
using TORMETO.BaseFramework;

namespace TORMETO.Acc.BusinessEntity
{
    /// <summary>
    /// 比較財務諸表 ツールクラス
    /// </summary>
    internal static class TrialBalancePastComparisonTool
    {
        /// <summary>
        /// Entityに作成する比較財務諸表列の列一覧取得
        /// </summary>
        /// <remarks>
        /// 現期+選択された期数分
        /// 現期+比較年数分の比較財務諸表用列Key値一覧
        /// </remarks>
        /// <param name="comparePeriod">比較期数</param>
        /// <param name="outputDifferenceAndRatio">増減と構成比を作成するか</param>
        public static List<YearColumnType> GetYearColumnTypeList(ComparePeriod comparePeriod, bool outputDifferenceAndRatio)
        {
            int pastYearCount;
            switch (comparePeriod)
            {
                case ComparePeriod.Two:
                    // Two periods means the current year plus one past year; each further period
                    // adds one more past year.
                    pastYearCount = 1;
                    break;
                case ComparePeriod.Three:
                    pastYearCount = 2;
                    break;
                case ComparePeriod.Four:
                    pastYearCount = 3;
                    break;
                case ComparePeriod.Five:
                    pastYearCount = 4;
                    break;
                default:
                    // Any other ComparePeriod is rejected.
                    throw new TormetoException("条件指示に想定していない比較期数が設定されています。");
            }

            var returnList = new List<YearColumnType>();
            // 比較財務諸表用列情報をその必要なkey分整形する
            for (int i = pastYearCount; i >= 0; i--)
            {
                // With differences on, year 0 gets no group of its own, because the current amount
                // already appears as the second column of the year-1 group.
                if (i == 0 && outputDifferenceAndRatio)
                {
                    // 現期で増減表をだすときは出力なし
                    continue;
                }

                // 金額
                returnList.Add(GetYearColumnType(i, false));

                // Each group holds year i's amount, year i-1's amount, then their difference. For
                // Three with differences the list is Before2Year, Before1Year, Difference1Minus2,
                // Before1Year, Current, Difference0Minus1; without differences it is Before2Year,
                // Before1Year, Current. Here i is at least 1, so i - 1 never drops below 0.
                if (outputDifferenceAndRatio)
                {
                    // 増減、割合
                    returnList.Add(GetYearColumnType(i - 1, false));
                    returnList.Add(GetYearColumnType(i, true));
                }
            }

            return returnList;
        }

        /// <summary>
        /// Entityに作成する比較財務諸表列のEColumnType
        /// </summary>
        /// <param name="pastYear">-1ヶ年</param>
        /// <param name="isDifference">増減を表示するか</param>
        /// <returns>比較財務諸表用列情報</returns>
        private static YearColumnType GetYearColumnType(int pastYear, bool isDifference)
        {
            // Difference keys exist only for years 1 to 4, and amount keys for years 0 to 4.
            if (isDifference)
            {
                // 増減・構成比

                if (pastYear == 1)
                {
                    return YearColumnType.Difference0Minus1;
                }

                if (pastYear == 2)
                {
                    return YearColumnType.Difference1Minus2;
                }

                if (pastYear == 3)
                {
                    return YearColumnType.Difference2Minus3;
                }

                if (pastYear == 4)
                {
                    return YearColumnType.Difference3Minus4;
                }
            }
            else
            {
                // 金額

                if (pastYear == 0)
                {
                    return YearColumnType.Current;
                }

                if (pastYear == 1)
                {
                    return YearColumnType.Before1Year;
                }

                if (pastYear == 2)
                {
                    return YearColumnType.Before2Year;
                }

                if (pastYear == 3)
                {
                    return YearColumnType.Before3Year;
                }

                if (pastYear == 4)
                {
                    return YearColumnType.Before4Year;
                }
            }

            // Reached for a difference of year 0, or for any year outside 0 to 4.
            throw new TormetoArgumentException("想定していない比較財務諸表の列区分が指定されました。");
        }
    }
}
