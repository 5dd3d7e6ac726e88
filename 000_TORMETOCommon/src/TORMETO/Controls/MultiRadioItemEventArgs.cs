using System;

namespace TORMETO.Controls
{
    /// <summary>
    /// 複数ラジオボタンの項目のイベントデータ
    /// </summary>
    public class MultiRadioItemEventArgs : EventArgs
    {
        public MultiRadioItemEventArgs(int itemIndex)
        {
            ItemIndex = itemIndex;
        }

        public int ItemIndex { get; private set; }
    }
}
