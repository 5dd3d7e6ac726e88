using System.Drawing;
using TORMETO.BaseFramework;

namespace TORMETO.Controls
{
    /// <summary>
    /// 日付のセルの入力確定のイベントデータ（FixedDate を書き換えられる）
    /// </summary>
    public class DateCellFixInputDateEventArgs : FixDateEventArgs
    {
        public DateCellFixInputDateEventArgs(Point point, string cellName, int year, int month, int day)
            : base(year, month, day)
        {
            Point = point;
            CellName = cellName;
        }

        public Point Point { get; private set; }

        public string CellName { get; private set; }
    }
}
