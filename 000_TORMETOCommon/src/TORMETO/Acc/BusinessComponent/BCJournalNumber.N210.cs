/*
 * Reserves the next journal number for one month. It finds the counter for the unit that
 * BEJournalNumberCondition.CreateCondition derives from the number mode, the auto mode and the
 * user's manager and BU group. It then takes the next number from that counter, stores it back and
 * returns it.
 */
using System.Collections.Generic;
using System.Linq;
using TORMETO.Acc.BusinessEntity;
using TORMETO.Acc.DataAccess;
using TORMETO.BaseFramework;
using TORMETO.BaseFramework.BusinessComponent;

namespace TORMETO.Acc.BusinessComponent
{
    public partial class BCJournalNumber
    {
        /// <summary>
        /// 採番カウンタから月 condition.Month の次の伝票番号を取り、カウンタをその番号まで進めて返します（他の端末と同じ番号を使わないため）。
        /// </summary>
        public virtual BusinessIntResult ModifyNumber(BEJournalNumberModifyCondition condition, JournalNumberMode journalNumberMode, JournalNumberAutoMode journalNumberAutoMode)
        {
            var result = new BusinessIntResult();
            OpenDataSession(SessionBehavior.OpenIfNot);
            var user = new BEAreaUser { Id = condition.AreaUserId, MgrId = condition.MgrId, BuGroupId = condition.BuGroupId };
            BEJournalNumberCondition findCondition = BEJournalNumberCondition.CreateCondition(
                journalNumberMode, journalNumberAutoMode, user, new List<int> { condition.MgrId }, condition.NumberType);
            var daJournalNumber = new DAJournalNumber();
            // When no counter matches, a new one is made with the keys of the derived condition
            // rather than the raw input, so a later lookup finds it.
            BEJournalNumber counter = daJournalNumber.Select(findCondition, true).FirstOrDefault();
            bool isNew = counter == null;
            if (isNew)
            {
                counter = new BEJournalNumber
                {
                    NumberType = condition.NumberType,
                    MgrId = findCondition.MgrId,
                    BuGroupId = findCondition.BuGroupId,
                    AreaUserId = findCondition.AreaUserId,
                };
            }
            // The number comes from the counter's stored state for that month and the mode,
            // through GetNextNubmer.
            int number = counter.GetNextNubmer(condition.Month, journalNumberMode);
            // Writing the number into the month's slot makes the next call continue after it.
            counter[condition.Month] = number;
            // A new counter is inserted; an existing one is updated in place.
            if (isNew)
            {
                daJournalNumber.BatchInsert(new List<BEJournalNumber> { counter });
            }
            else
            {
                int updatedCount;
                daJournalNumber.Update(counter, out updatedCount);
            }
            result.BusinessValue = number;
            return result;
        }
    }
}
