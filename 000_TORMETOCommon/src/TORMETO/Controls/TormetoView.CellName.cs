using System.Windows.Forms;

namespace TORMETO.Controls
{
    public partial class TormetoView
    {
        /// <summary>入力中の行で、名前のセルの次の入力できるセルへ進む（なければ false）</summary>
        public bool NextInputCell(string cellName)
        {
            return MoveNext(true, Keys.Enter, CellIndex(cellName));
        }

        /// <summary>入力中の行で、名前のセルの前の入力できるセルへ戻る（なければ false）</summary>
        public bool PreviousInputCell(string cellName)
        {
            return MoveNext(false, Keys.Shift | Keys.Enter, CellIndex(cellName));
        }

        /// <summary>名前のセルの入力セル中の位置（見つからなければ入力中のセル）</summary>
        private int CellIndex(string cellName)
        {
            int index = InputCells().FindIndex(c => c.Name == cellName);
            return index >= 0 ? index : m_InputFrame.X;
        }
    }
}
