/*
 * Keeps the per-month journal-number counter in step with saved journals. The company settings,
 * the logged-on area user and the journal's division select the counter. The journal date picks
 * the month slot through the month ranges. Create calls UpdateJournalNumber before inserting, so
 * an auto-assigned number is stored with the journal. Modify calls it after updating, where it can
 * only advance the counter.
 */
using System.Collections.Generic;
using System.Linq;
using TORMETO.Acc.BusinessEntity;
using TORMETO.Acc.DataAccess;
using TORMETO.BaseFramework;
using TORMETO.BaseFramework.DataAccess;

namespace TORMETO.Acc.BusinessComponent
{
    /// <summary>
    /// 伝票番号の採番カウンタ（月ごとの最後の番号）を、登録した伝票の番号で進めます。
    /// カウンタの単位（法人・拠点・入力者）は会社の伝票番号の設定に従います。
    /// 自動付番（月別・年度別）の会社で番号のない伝票を登録するときは、登録の前に次の番号を付けます。
    /// </summary>
    public partial class BCJournal
    {
        private static void UpdateJournalNumber(BEJournal journal)
        {
            BEComp comp = new DAComp().Select(false, false).FirstOrDefault();
            BEAreaUser user = GetLogOnAreaUser();
            // No numbering or counter work happens when the company record or the area user is
            // missing, or when numbering is not used.
            if (comp == null || user == null || comp.JournalNumberMode == JournalNumberMode.NotUse)
            {
                return;
            }
            BEJournalNumberCondition condition = BEJournalNumberCondition.CreateCondition(comp, user, journal.Header.MgrId, MonthNumberType.Journal);
            // The month slot is the month range containing the journal date, and it indexes the
            // counter below.
            int month = MonthRangeTool.GetContainMonth(new DAMonthRange().Select(new BEMonthRangeCondition()), journal.Header.Date);
            int number = journal.Header.Number;
            var daJournalNumber = new DAJournalNumber();
            BEJournalNumber counter = daJournalNumber.Select(condition, true).FirstOrDefault();
            // A number is assigned only to a new journal (Id 0) that has no number, and only when
            // numbering is not manual. With no counter yet it gets 1; otherwise GetNextNubmer
            // computes it from the month slot and the mode. Every data line is given the same
            // number, because the lines took the header number before it was set.
            if (number == 0 && journal.Header.Id == 0 && comp.JournalNumberMode != JournalNumberMode.Manually)
            {
                number = journal.Header.Number = counter == null ? 1 : counter.GetNextNubmer(month, comp.JournalNumberMode);
                journal.DataList.ForEach(data => data.Number = number);
            }
            // The first journal for this condition creates the counter with this month's slot set
            // to its number. A number of 0 is stored as is.
            if (counter == null)
            {
                counter = new BEJournalNumber
                {
                    NumberType = MonthNumberType.Journal,
                    MgrId = condition.MgrId,
                    BuGroupId = condition.BuGroupId,
                    AreaUserId = condition.AreaUserId,
                };
                counter[month] = number;
                daJournalNumber.BatchInsert(new List<BEJournalNumber> { counter });
                return;
            }
            // The counter only ever moves forward. If the month holds 12, a journal numbered 15
            // raises it to 15, while one numbered 10 leaves it at 12.
            if (counter[month] < number)
            {
                counter[month] = number;
                int updatedCount;
                daJournalNumber.Update(counter, out updatedCount);
            }
        }

        /// <summary>ログオン ユーザー（共通のユーザー情報と会計の権限）です。データ領域のユーザーでなければ null です。</summary>
        private static BEAreaUser GetLogOnAreaUser()
        {
            // The area user exists only when both the common user record and the accounting user
            // record are found. A missing record at either step gives null.
            BPContext context = CallContextAccessor.GetBPContext();
            BECommonAreaUser common = new DACommonAreaUser().Select(new BECommonAreaUserCondition { UserId = context.LogOnUserId }, false).FirstOrDefault();
            if (common == null)
            {
                return null;
            }
            BEAccAreaUser acc = new DAAccAreaUser().SelectWrapper(new BEAccAreaUserCondition { Id = common.Id }).FirstOrDefault();
            return acc == null ? null : BEAreaUser.CreateBEAreaUser(common, acc);
        }
    }
}
