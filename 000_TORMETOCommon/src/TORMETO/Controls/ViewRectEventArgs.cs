using System;
using System.Drawing;

namespace TORMETO.Controls
{
    /// <summary>
    /// 表の領域のイベントデータ（Point.X は列、Point.Y は行）
    /// </summary>
    public class ViewRectEventArgs : EventArgs
    {
        public ViewRectEventArgs(Point point, Rectangle bounds)
        {
            Point = point;
            Bounds = bounds;
        }

        public Point Point { get; private set; }

        /// <summary>画面上の範囲</summary>
        public Rectangle Bounds { get; private set; }
    }
}
