/*
 * Quick search over a TormetoTable. ShowQuickDlg records the cells to search and the start row,
 * then each click in the modal search dialog scans rows forward or backward for the text in those
 * cells' formatted strings. A hit moves the input frame to that row; a miss resets the start to
 * the first or last row and shows the dialog's standard status message.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using TORMETO.Controls;
using TORMETO.UITools;

namespace TORMETO.Acc.ClTools
{
    /// <summary>
    /// 表のクイック検索: 検索ダイアログ（TextSearchDialog）で入力した文字を、指定したセルの表示文字列から
    /// 前方・後方へ探し、見つかった行へ入力枠を移します。見つからなければ先頭（後方なら最終）行に戻ります。
    /// </summary>
    public class AccQuickSearchController
    {
        private readonly TormetoTable m_Table;
        private List<string> m_CellNames = new List<string>();
        /// <summary>
        /// Row where the next search begins; it starts at the input frame's row and is updated by
        /// each hit or miss.
        /// </summary>
        private int m_RowIndex;
        /// <summary>
        /// True means the next search also tests m_RowIndex itself. After a hit it is false, so
        /// repeated clicks move past the found row.
        /// </summary>
        private bool m_ContainCurrent;

        public AccQuickSearchController(TormetoTable table)
        {
            m_Table = table;
        }

        /// <summary>検索ダイアログを出し、指定したセルを検索します。</summary>
        public void ShowQuickDlg(List<string> cellNames)
        {
            m_CellNames = cellNames;
            m_RowIndex = m_Table.InputFrame.Y;
            m_ContainCurrent = true;
            using (TextSearchDialog dialog = new TextSearchDialog())
            {
                dialog.ClickSearchButton += this.TextSearchDialog_ClickSearchButton;
                dialog.ShowDialog(m_Table.FindForm());
                // The handler is detached after the modal dialog closes so the disposed dialog
                // holds no reference to this controller.
                dialog.ClickSearchButton -= this.TextSearchDialog_ClickSearchButton;
            }
        }

        private void TextSearchDialog_ClickSearchButton(object sender, EventArgs e)
        {
            TextSearchDialog dialog = (TextSearchDialog)sender;
            StringComparison mode = dialog.IgnoreCase ? StringComparison.OrdinalIgnoreCase : StringComparison.Ordinal;
            bool forward = dialog.Direction == TextSearchDirection.Forward;
            dialog.StatusMessage = string.Empty;
            int rowIndex = m_RowIndex;
            if (!m_ContainCurrent)
            {
                rowIndex += forward ? 1 : -1;
            }
            // The row steps by +1 or -1 and the loop ends at either table edge, without wrapping
            // in the same click.
            for (; 0 <= rowIndex && rowIndex < m_Table.DataRowCount; rowIndex += forward ? 1 : -1)
            {
                foreach (string cellName in m_CellNames)
                {
                    string cellString = m_Table.GetFormatCellString(rowIndex, cellName);
                    // One matching cell in the row is enough; cells with a null string are
                    // skipped.
                    if (cellString != null && cellString.IndexOf(dialog.SearchText, mode) >= 0)
                    {
                        m_Table.InputFrame = new Point(m_Table.InputFrame.X, rowIndex);
                        m_RowIndex = rowIndex;
                        m_ContainCurrent = false;
                        return;
                    }
                }
            }
            // On a miss the next search restarts from the edge, including it. For example, a
            // forward miss in 10 rows restarts at row 0, and a backward miss restarts at row 9.
            m_RowIndex = forward ? 0 : m_Table.DataRowCount - 1;
            m_ContainCurrent = true;
            dialog.SetStandardStatusMessage();
        }
    }
}
