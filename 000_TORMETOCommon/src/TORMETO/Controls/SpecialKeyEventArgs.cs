/*
 * Event data for a special key pressed while a cell is edited: where it happened, the cell, the
 * key and the text selection, plus a Handled flag the handler sets to skip the default action.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace TORMETO.Controls
{
    /// <summary>
    /// セル編集中の特殊キーのイベントデータ
    /// </summary>
    public class SpecialKeyEventArgs : EventArgs
    {
        public SpecialKeyEventArgs(Point point, string cellName, Keys keyData, int textSelectionStart, int textSelectionLength)
        {
            Point = point;
            CellName = cellName;
            KeyData = keyData;
            TextSelectionStart = textSelectionStart;
            TextSelectionLength = textSelectionLength;
            // ElementType is always Cell, because this constructor is the only one and the setter
            // is private.
            ElementType = ViewElementType.Cell;
        }

        public Point Point { get; private set; }

        public string CellName { get; private set; }

        public Keys KeyData { get; private set; }

        public ViewElementType ElementType { get; private set; }

        public int TextSelectionStart { get; private set; }

        public int TextSelectionLength { get; private set; }

        /// <summary>処理済み（既定の動作をしない）</summary>
        public bool Handled { get; set; }
    }
}
