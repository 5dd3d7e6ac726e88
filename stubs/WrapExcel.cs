// STAND-IN: Microsoft Excel (Office) driven through the product's Office wrapper (TORMETO.OutputTools.WrapOffice.WrapExcel),
// which writes a sheet of figures and draws a chart from it. Excel is not installed on this machine and cannot be driven
// here: creating the workbook is refused (TormetoException), so no sheet or chart is ever written.
using System;
using System.Drawing;
using TORMETO.BaseFramework;

namespace TORMETO.OutputTools.WrapOffice
{
    /// <summary>Excel のブックを作り、セルに書いてグラフを描きます（代役: Excel がないので、ブックを作れません）。</summary>
    public class WrapExcel : IDisposable
    {
        private const string NotAvailableMessage = "Excel がこのコンピューターにないため、Excel に出力できません。";

        /// <summary>ブックを作成します。</summary>
        /// <param name="graphSheet">グラフ用のシートを作るとき true</param>
        public void Create(bool graphSheet)
        {
            throw new TormetoException(NotAvailableMessage);
        }

        public void SetColWidth(int col, short width)
        {
            throw new TormetoException(NotAvailableMessage);
        }

        public void SetCellStyle(Cell cell, CellStyle style)
        {
            throw new TormetoException(NotAvailableMessage);
        }

        public void SetCellValue(Cell cell, string value, bool isText)
        {
            throw new TormetoException(NotAvailableMessage);
        }

        public void Graph(Cell from, Cell to, GraphType graphType, string title, string hName, string vName, bool plotByRows, bool isGraphSheet, string graphName, GraphStyle style, Point location, Size size)
        {
            throw new TormetoException(NotAvailableMessage);
        }

        public void Show()
        {
            throw new TormetoException(NotAvailableMessage);
        }

        public void Dispose()
        {
        }
    }
}
