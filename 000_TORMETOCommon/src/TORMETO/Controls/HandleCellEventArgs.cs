using System.Drawing;

namespace TORMETO.Controls
{
    /// <summary>
    /// 処理済みにできるセルのイベントデータ
    /// </summary>
    public class HandleCellEventArgs : CellEventArgs
    {
        public HandleCellEventArgs(Point point, string cellName)
            : base(point, cellName)
        {
        }

        public bool Handled { get; set; }
    }
}
