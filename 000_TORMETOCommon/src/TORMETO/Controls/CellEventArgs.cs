using System;
using System.Drawing;

namespace TORMETO.Controls
{
    /// <summary>
    /// セルのイベントデータ。Point.X は列、Point.Y は行の位置。
    /// </summary>
    public class CellEventArgs : EventArgs
    {
        public CellEventArgs(Point point, string cellName)
            : this(point, cellName, ViewElementType.Cell)
        {
        }

        public CellEventArgs(Point point, string cellName, ViewElementType elementType)
        {
            Point = point;
            CellName = cellName;
            ElementType = elementType;
        }

        /// <summary>セルの位置（X: 列, Y: 行）</summary>
        public Point Point { get; private set; }

        /// <summary>セル名</summary>
        public string CellName { get; private set; }

        /// <summary>要素の種類</summary>
        public ViewElementType ElementType { get; private set; }
    }
}
