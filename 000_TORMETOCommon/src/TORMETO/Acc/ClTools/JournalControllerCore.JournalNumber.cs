/*
 * Finds the next slip number for a date. It reads the company's journal-number record for the
 * logged-on user and the selected accounting category, finds the company month range that holds
 * the date, and asks that record for the month's next number under the company's numbering mode.
 * On a read error it shows the error and returns -1.
 */
using TORMETO.Acc.BusinessEntity;
using TORMETO.Acc.ClientProxy;
using TORMETO.BaseFramework;
using TORMETO.UITools;

namespace TORMETO.Acc.ClTools
{
    /// <summary>
    /// 新しい伝票の番号です（会社の伝票番号の設定の単位で、その日付の月の次の番号）。
    /// </summary>
    public abstract partial class JournalControllerCore
    {
        /// <summary>日付の伝票の次の番号です。取得できなければ知らせて -1 です。</summary>
        public virtual int GetNextJournalNumber(IntDate date)
        {
            // MgrId falls back to the user's initial accounting category when none is selected, so
            // the number follows whichever category is in effect.
            var findResult = CPJournalNumberFactory.Create().Find(this.ClientInfo.CallerId,
                BEJournalNumberCondition.CreateCondition(this.Comp, this.LogOnUser, this.MgrId, MonthNumberType.Journal));
            if (findResult.Status == BusinessStatus.Error)
            {
                TormetoBusinessErrorBox.Show(m_MainForm, findResult, m_MainForm.ProgramName);
                return -1;
            }
            int month = MonthRangeTool.GetContainMonth(this.XComp.MonthRanges, date);
            return findResult.Target[0].GetNextNubmer(month, this.Comp.JournalNumberMode);
        }
    }
}
