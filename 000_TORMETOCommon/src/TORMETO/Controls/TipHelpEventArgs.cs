/*
 * Event data asking a handler for a cell's tip text, with the cell's position, name and element
 * type; the handler fills TipText and can set the inherited Cancel.
 */
using System.ComponentModel;
using System.Drawing;

namespace TORMETO.Controls
{
    /// <summary>
    /// セルのチップヘルプのイベントデータ。ハンドラが TipText を入れる。
    /// </summary>
    public class TipHelpEventArgs : CancelEventArgs
    {
        public TipHelpEventArgs(Point point, string cellName, ViewElementType elementType)
        {
            Point = point;
            CellName = cellName;
            ElementType = elementType;
        }

        public Point Point { get; private set; }

        public string CellName { get; private set; }

        public ViewElementType ElementType { get; private set; }

        /// <summary>表示する文字列</summary>
        public string TipText { get; set; }
    }
}
