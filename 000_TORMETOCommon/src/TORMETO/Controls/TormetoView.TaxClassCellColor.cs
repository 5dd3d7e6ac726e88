using System.Drawing;

namespace TORMETO.Controls
{
    public partial class TormetoView
    {
        /// <summary>列 columnNames の中のセル cellNames の文字色を color にして、行を描き直します。</summary>
        public void SetTaxClassCellColor(int rowIndex, string[] columnNames, string[] cellNames, Color color)
        {
            foreach (string columnName in columnNames)
            {
                TormetoColumn column = this.BodyColumns[columnName];
                if (column == null)
                {
                    continue;
                }
                foreach (string cellName in cellNames)
                {
                    TormetoCell cell = column.Cells[cellName];
                    if (cell != null)
                    {
                        cell.Style = new TormetoColumnStyle { ForeColor = color, BackColor = (cell.Style ?? column.Style ?? this.BodyColumns.DefaultStyle).BackColor };
                    }
                }
            }
            if (rowIndex < this.DataRowCount)
            {
                this.RedrawRow(rowIndex);
            }
        }
    }
}
