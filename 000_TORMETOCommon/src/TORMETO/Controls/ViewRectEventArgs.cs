/*
 * Event data for one region of the table: CellEventArgs holds the column/row point and the cell
 * name, and this class adds the on-screen rectangle.
 */
using System.Drawing;

namespace TORMETO.Controls
{
    /// <summary>
    /// 表の領域のイベントデータ（Point.X は列、Point.Y は行、Bounds は画面上の範囲）
    /// </summary>
    public class ViewRectEventArgs : CellEventArgs
    {
        public ViewRectEventArgs(Point point, string cellName, Rectangle bounds)
            : base(point, cellName)
        {
            Bounds = bounds;
        }

        /// <summary>画面上の範囲</summary>
        public Rectangle Bounds { get; private set; }
    }
}
