/*
 * Applies a user's journal entry restriction to dates. RestrictsDate tells whether a date is
 * blocked, and AdjustRestrictDate clamps a date into the allowed period. Both treat a null user as
 * unrestricted.
 */
using TORMETO.Acc.BusinessEntity;
using TORMETO.BaseFramework;

namespace TORMETO.Acc.ClCommon
{
    public static partial class ClTool
    {
        /// <summary>
        /// ユーザーの伝票入力制限で、その日付の伝票を入力できないか: 制限なしなら false、入力禁止なら true、
        /// 期間だけ可なら期間（開始日～終了日）の外で true です。ユーザーがなければ false。
        /// </summary>
        public static bool RestrictsDate(IntDate date, BEAreaUser areaUser)
        {
            if (areaUser == null)
            {
                return false;
            }
            switch (areaUser.GetJournalRestrictionState())
            {
                case JournalRestrictionState.Forbid:
                    return true;
                case JournalRestrictionState.Allow:
                    // Both bounds are inclusive: a date equal to the start or end date is allowed.
                    return date < areaUser.JournalRestrictionStartDate || areaUser.JournalRestrictionEndDate < date;
                default:
                    return false;
            }
        }

        /// <summary>
        /// 日付をユーザーの伝票入力制限の期間に収めます（期間より前なら開始日、後なら終了日）。期間の制限がなければそのままです。
        /// </summary>
        public static IntDate AdjustRestrictDate(IntDate date, BEAreaUser areaUser)
        {
            // Under Forbid, and any state other than Allow, the date comes back unchanged, because
            // only Allow has a period to clamp into.
            if (areaUser == null || areaUser.GetJournalRestrictionState() != JournalRestrictionState.Allow)
            {
                return date;
            }
            // For example, with a period of 4/1 to 9/30, 3/15 becomes 4/1, 10/5 becomes 9/30, and
            // 6/1 stays.
            if (date < areaUser.JournalRestrictionStartDate)
            {
                return areaUser.JournalRestrictionStartDate;
            }
            if (areaUser.JournalRestrictionEndDate < date)
            {
                return areaUser.JournalRestrictionEndDate;
            }
            return date;
        }
    }
}
