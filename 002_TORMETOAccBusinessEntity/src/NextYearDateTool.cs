/*
 * Derives the next fiscal period's start and end dates from a period record's end date. Either
 * date is clamped to IntDate.MaxDate when its year fails EntityValidator.IsSafeYear. The end date
 * is computed from the start date, so both rely on the same null check on comp.
 */
using TORMETO.Acc.BusinessEntity;
using TORMETO.BaseFramework;

namespace TORMETO.Acc.BusinessEntity
{
    /// <summary>
    /// 年度締処理に使用する日付の演算を行う
    /// </summary>
    public static class NextYearDateTool
    {
        /// <summary>
        /// 会計期間マスタの終了日から、次年度の開始日を計算します。
        /// </summary>
        /// <param name="comp">会計期間情報</param>
        /// <returns>会計期間マスタに設定する次年度の開始日</returns>
        public static IntDate CalcNextStartDate(BEComp comp)
        {
            if (comp == null)
            {
                throw AccExceptionFactory.CreateArgumentNullException(nameof(comp));
            }

            IntDate nextStartDate = comp.EndDate.AddDays(1);

            // 安全な年の範囲をこえた時は、日付を最大にする
            if (!EntityValidator.IsSafeYear(nextStartDate.Year))
            {
                nextStartDate = IntDate.MaxDate;
            }

            return nextStartDate;
        }

        /// <summary>
        /// 会計期間マスタの終了日から、次年度の終了日を計算します。
        /// </summary>
        /// <param name="comp">会計期間情報</param>
        /// <returns>会計期間マスタに設定する次年度の終了日</returns>
        public static IntDate CalcNextEndDate(BEComp comp)
        {
            IntDate startDate = CalcNextStartDate(comp);
            IntDate endDate = IntDate.Empty;

            // A start on 29 February skips the one-day subtraction. Any other start ends one day
            // before the same date a year later, so a start on the first of a month ends on the
            // last day of the previous month.
            if((IntDate.IsLeapYear(startDate.Year) && 
                startDate.Month==2 && 
                startDate.Day==29))
            {
                endDate = startDate.AddYears(1);
            }
            else
            {
                endDate = startDate.AddYears(1).AddDays(-1);
            }

            // 安全な年の範囲をこえた時は、日付を最大にする
            if (!EntityValidator.IsSafeYear(endDate.Year))
            {
                endDate = IntDate.MaxDate;
            }

            return endDate;
        }
    }
}
