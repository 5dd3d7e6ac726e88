using System.Drawing;

namespace TORMETO.Controls
{
    /// <summary>
    /// 編集中のセルのイベントデータ
    /// </summary>
    public class EditingCellEventArgs : CellEventArgs
    {
        public EditingCellEventArgs(Point point, string cellName, object curValue, object editingValue)
            : base(point, cellName)
        {
            CurValue = curValue;
            EditingValue = editingValue;
        }

        /// <summary>編集前の値</summary>
        public object CurValue { get; private set; }

        /// <summary>編集中の値</summary>
        public object EditingValue { get; private set; }
    }
}
