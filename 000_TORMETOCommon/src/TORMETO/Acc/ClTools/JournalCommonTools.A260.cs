/*
 * Builds the date and journal number cells for slip entry, and tells whether an account has
 * sub-accounts. Both cells come from the shared CreateCell and then get IME disabled, an alignment
 * and limits of their own. The date cell takes its range and calendar from the company, and the
 * number cell takes its editability from the numbering mode.
 */
using System.Drawing;
using System.Windows.Forms;
using TORMETO.Acc.BusinessEntity;
using TORMETO.BaseFramework;
using TORMETO.Controls;

namespace TORMETO.Acc.ClTools
{
    public static partial class JournalCommonTools
    {
        /// <summary>伝票番号の桁数</summary>
        private const int JournalNumberLength = 9;

        /// <summary>
        /// 伝票日付のセル（年月日、幅 12）です。暦は会社の暦（西暦・和暦）に合わせ、会計期間（開始日～終了日）を入力できる範囲とします。
        /// </summary>
        /// <param name="name">セル名</param>
        /// <param name="x">X 座標</param>
        /// <param name="y">Y 座標</param>
        /// <param name="startDate">会計期間の開始日</param>
        /// <param name="endDate">会計期間の終了日</param>
        /// <param name="koyomiMode">会社の暦</param>
        /// <param name="editable">入力できるか</param>
        public static TormetoCell CreateBodyCell_Date(string name, float x, float y, IntDate startDate, IntDate endDate, KoyomiMode koyomiMode, bool editable)
        {
            TormetoCell cell = CreateCell(name, CellType.Date, x, y, 12f, editable);
            cell.DateDisplayStyle = DateDisplayStyle.YearMonthDay;
            // Seireki uses the Western calendar; any other mode, Wareki included, uses the
            // Japanese era calendar.
            cell.DateCalendarStyle = koyomiMode == KoyomiMode.Seireki ? CalendarStyle.Seireki : CalendarStyle.Wareki;
            // The period's start and end dates become the cell's MinLimit and MaxLimit as int
            // values.
            cell.MinLimit = (int)startDate;
            cell.MaxLimit = (int)endDate;
            cell.ImeMode = ImeMode.Disable;
            cell.CellStyle.Alignment = StringAlignment.Center;
            return cell;
        }

        /// <summary>
        /// 伝票番号のセルです。採番方法が手入力のときだけ入力できます（自動採番では「自動」か採番した番号を表示します）。
        /// </summary>
        /// <param name="name">セル名</param>
        /// <param name="x">X 座標</param>
        /// <param name="y">Y 座標</param>
        /// <param name="journalNumberMode">会社の伝票番号の採番方法</param>
        public static TormetoCell CreateBodyCell_JournalNumber(string name, float x, float y, JournalNumberMode journalNumberMode)
        {
            // Only Manually makes the cell editable; every other numbering mode gives a
            // display-only cell.
            bool editable = journalNumberMode == JournalNumberMode.Manually;
            // The width is the digit count plus 2, so 9 + 2 = 11; input is limited to 9
            // characters, digits only, right-aligned.
            TormetoCell cell = CreateCell(name, CellType.Text, x, y, JournalNumberLength + 2f, editable);
            cell.LimitLength = JournalNumberLength;
            cell.MinLimit = 0;
            cell.ImeMode = ImeMode.Disable;
            cell.AllowTextFlags = AllowTextFlags.Number;
            cell.CellStyle.Alignment = StringAlignment.Far;
            return cell;
        }

        /// <summary>科目に小科目があるか</summary>
        public static bool GetShoEnabled(BEKmk kmk)
        {
            // A null kmk counts as having no sub-accounts.
            return kmk != null && kmk.ShoCount > 0;
        }
    }
}
