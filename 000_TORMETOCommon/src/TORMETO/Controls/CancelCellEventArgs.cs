using System.Drawing;
using System.Windows.Forms;

namespace TORMETO.Controls
{
    /// <summary>
    /// セルの検証のイベントデータ
    /// </summary>
    public class CancelCellEventArgs : CellEventArgs
    {
        public CancelCellEventArgs(Point point, string cellName, object curValue, object newValue, Keys keyData, ValidatingCause cause, bool leavingInputRow)
            : base(point, cellName)
        {
            CurValue = curValue;
            NewValue = newValue;
            KeyData = keyData;
            // 自分で移るグリッド（AccTreeTable）がキーで確定した検証は Application で渡る：キーで移った検証にする（N150 は Move で見る）
            Cause = cause == ValidatingCause.Application && keyData != Keys.None ? ValidatingCause.Move : cause;
            LeavingInputRow = leavingInputRow;
            MoveForCancel = false;
        }

        /// <summary>いまの値</summary>
        public object CurValue { get; private set; }

        /// <summary>新しい値（ハンドラが書き換えられる）</summary>
        public object NewValue { get; set; }

        /// <summary>確定したキー</summary>
        public Keys KeyData { get; private set; }

        /// <summary>検証の契機</summary>
        public ValidatingCause Cause { get; private set; }

        /// <summary>入力行を離れるところか</summary>
        public bool LeavingInputRow { get; private set; }

        /// <summary>取り消す</summary>
        public bool Cancel { get; set; }

        /// <summary>取り消しても（値は戻して）セルを移るか</summary>
        public bool MoveForCancel { get; set; }
    }
}
