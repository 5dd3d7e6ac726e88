/*
 * Computes a column width and builds blank columns and blank cells for the journal entry table.
 * Blank names come from one process-wide counter, s_BlankNumber, and every blank column or blank
 * cell advances it by one.
 */
using TORMETO.Controls;

namespace TORMETO.Acc.ClTools
{
    /// <summary>
    /// 仕訳入力表の列幅と空欄のセル・列を作ります（空欄の名前はプロセスの中で通し番号です）。
    /// </summary>
    public static class JournalTableTools
    {
        /// <summary>
        /// Shared by all callers in the process and starts at 0, so the first blank is named
        /// Blank0.
        /// </summary>
        private static int s_BlankNumber;

        /// <summary>
        /// 列幅: コードの最大文字数と名称の最大文字数に余白 4 文字を足します（例: 5 + 20 で 29）。
        /// </summary>
        public static int GetColumnWidth(int maxCodeLength, int maxNameLength)
        {
            return maxCodeLength + maxNameLength + 4;
        }

        /// <summary>空欄の列</summary>
        public static TormetoColumn CreateBlankColumn(float textWidth)
        {
            // The name is read before the increment. With the counter at 3 the column is Blank3
            // and the counter becomes 4.
            var colName = "Blank" + s_BlankNumber.ToString();
            s_BlankNumber++;
            return new TormetoColumn(colName, textWidth);
        }

        /// <summary>空欄のセル（名前は通し番号）</summary>
        public static TormetoCell CreateBlankCell(float x, float y, string partner)
        {
            // The counter is not advanced here; the four-argument overload does it. With the
            // counter at 4 the cell is Blank4 and the counter ends at 5.
            var cellName = "Blank" + s_BlankNumber.ToString();
            return CreateBlankCell(x, y, partner, cellName);
        }

        /// <summary>空欄のセル</summary>
        public static TormetoCell CreateBlankCell(float x, float y, string partner, string cellName)
        {
            var cell = JournalCommonTools.CreateBodyCell_Blank(cellName, x, y);
            cell.Partner = partner;
            cell.TextHeight = 1f;
            // The counter also advances when the caller passed its own name, so an explicit name
            // still uses up a number.
            s_BlankNumber++;
            return cell;
        }
    }
}
