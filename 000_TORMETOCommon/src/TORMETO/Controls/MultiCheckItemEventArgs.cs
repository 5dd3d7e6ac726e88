using System;

namespace TORMETO.Controls
{
    /// <summary>
    /// 複数チェックボックスの項目のイベントデータ
    /// </summary>
    public class MultiCheckItemEventArgs : EventArgs
    {
        public MultiCheckItemEventArgs(int itemIndex)
        {
            ItemIndex = itemIndex;
        }

        public int ItemIndex { get; private set; }
    }
}
