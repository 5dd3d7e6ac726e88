/*
 * Shows a fixed grid of budget figures for the selected journal line. The constructor builds a
 * 3-row, 4-column table. The top row holds the headings, the left column holds the debit and
 * credit labels, and the remaining 2×3 cells are empty labels kept in m_Cells. SetCellValues
 * writes the six amounts from a BEBudgetBalance into those labels, and ClearCellValues and
 * Initialize blank them again.
 */
using System.Drawing;
using System.Windows.Forms;
using TORMETO.Acc.BusinessEntity;

namespace TORMETO.Acc.ClTools
{
    /// <summary>
    /// 伝票入力の予算残表示: 選択行の借方・貸方の予算額、実績額（表示中伝票を含む）、予算残を出します。
    /// </summary>
    public class BudgetBalanceView : UserControl
    {
        private readonly TableLayoutPanel m_Table = new TableLayoutPanel();
        /// <summary>
        /// Indexed [row, column]. Row 0 is debit and row 1 is credit. Column 0 is budget, 1 is
        /// actual and 2 is the remaining balance.
        /// </summary>
        private readonly Label[,] m_Cells = new Label[2, 3];
        /// <summary>
        /// An integer such as 1234567 shows as "1,234,567", and -5000 shows as "-5,000".
        /// </summary>
        private const string MoneyFormat = "#,##0";

        public BudgetBalanceView()
        {
            m_Table.Dock = DockStyle.Fill;
            m_Table.ColumnCount = 4;
            m_Table.RowCount = 3;
            m_Table.CellBorderStyle = TableLayoutPanelCellBorderStyle.Single;
            string[] columns = { string.Empty, "予算額", "実績額", "予算残" };
            string[] rows = { "借方", "貸方" };
            for (int column = 0; column < columns.Length; column++)
            {
                m_Table.Controls.Add(new Label { Text = columns[column], AutoSize = true, TextAlign = ContentAlignment.MiddleCenter }, column, 0);
            }
            for (int row = 0; row < rows.Length; row++)
            {
                // Rows are shifted by one because table row 0 holds the headings.
                m_Table.Controls.Add(new Label { Text = rows[row], AutoSize = true }, 0, row + 1);
                for (int column = 0; column < 3; column++)
                {
                    // AutoSize is off and Dock is Fill, so the label spans its whole cell and
                    // MiddleRight lines the amounts up on the right edge.
                    m_Cells[row, column] = new Label { AutoSize = false, Dock = DockStyle.Fill, TextAlign = ContentAlignment.MiddleRight };
                    // Columns are shifted by one because table column 0 holds the debit and credit
                    // labels.
                    m_Table.Controls.Add(m_Cells[row, column], column + 1, row + 1);
                }
            }
            this.Controls.Add(m_Table);
        }

        /// <summary>表示を初期化し、値を消します。</summary>
        public void Initialize(BEComp comp, bool isJournalBook)
        {
            // Both arguments are ignored here; the call only blanks the six value cells.
            this.ClearCellValues();
        }

        /// <summary>表示している値を消します。</summary>
        public void ClearCellValues()
        {
            foreach (Label cell in m_Cells)
            {
                cell.Text = string.Empty;
            }
        }

        /// <summary>集計した予算残を表示します。</summary>
        public void SetCellValues(BEBudgetBalance balance)
        {
            // The balance must not be null. Each amount is only formatted here, not computed.
            m_Cells[0, 0].Text = balance.DrBudgetMoney.ToString(MoneyFormat);
            m_Cells[0, 1].Text = balance.DrMoney.ToString(MoneyFormat);
            m_Cells[0, 2].Text = balance.DrBudgetBalance.ToString(MoneyFormat);
            m_Cells[1, 0].Text = balance.CrBudgetMoney.ToString(MoneyFormat);
            m_Cells[1, 1].Text = balance.CrMoney.ToString(MoneyFormat);
            m_Cells[1, 2].Text = balance.CrBudgetBalance.ToString(MoneyFormat);
        }
    }
}
