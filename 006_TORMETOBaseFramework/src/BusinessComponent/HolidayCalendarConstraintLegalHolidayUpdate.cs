/*
 * Detects concurrent edits to a holiday calendar's legal holidays. It compares the rules the
 * caller submitted with those reloaded through the context, and sets error 300 when the counts
 * differ, when a rule id is missing from the stored set, or when update times differ by more than
 * 50 ms.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using TORMETO.BaseFramework.DataAccess;

namespace TORMETO.BaseFramework.BusinessComponent
{
    /// <summary>
    /// 検査パターン「祝祭日の更新日に基づく排他制御」
    /// </summary>
    public sealed class HolidayCalendarConstraintLegalHolidayUpdate : IBusinessConstraint
    {
        /// <summary>エラーコード。</summary>
        private const string ErrorCode = "300";
        /// <summary>更新日時の許容誤差（ミリ秒）。</summary>
        private const double TimeStampTolerance = 50d;
        /// <summary>エラーメッセージ。</summary>
        private static readonly string ErrorMessage =
            "祝祭日の内容が他のユーザーによって修正されているため、操作の実行を中止しました。" + Environment.NewLine +
            "修正された内容を確認してから、もう一度操作を実行してください。";

        /// <summary>
        /// <see cref="IBusinessConstraint.Check"/>の実装。
        /// </summary>
        void IBusinessConstraint.Check(BCMethodContext methodContext)
        {
            // Contexts of any other type, a missing Target, or a failed reload all pass without an
            // error.
            BCHolidayCalendarMethodContext context = methodContext as BCHolidayCalendarMethodContext;
            if (context == null)
            {
                return;
            }
            if (context.Target == null)
            {
                return;
            }

            // The reload fills context.LegalHolidays, the stored side of the comparison.
            if (!context.RetrieveHelperRelative(true))
            {
                return;
            }
            if (!CheckCore(context.Target.LegalHolidays, context.LegalHolidays))
            {
                context.SetConstraintError(ErrorCode, ErrorMessage);
            }
        }

        /// <summary>
        /// 祝祭日の更新日時をチェックします。
        /// </summary>
        private bool CheckCore(List<BEHolidayRule> targetHolidays, List<BEHolidayRule> sourceHolidays)
        {
            // A count difference means a rule was added or removed since the caller read the data.
            if (targetHolidays.Count != sourceHolidays.Count)
            {
                return false;
            }

            foreach (BEHolidayRule targetHoliday in targetHolidays)
            {
                // Rules are matched by Id. For example, update times of 10:00:00.000 and
                // 10:00:00.040 differ by 40 ms and pass, while a 60 ms difference fails.
                BEHolidayRule sourceHoliday = sourceHolidays.Find(rule => rule.Id == targetHoliday.Id);
                if (sourceHoliday == null ||
                    Math.Abs((targetHoliday.UpdateTime - sourceHoliday.UpdateTime).TotalMilliseconds) > TimeStampTolerance)
                {
                    return false;
                }
            }

            return true;
        }
    }
}
