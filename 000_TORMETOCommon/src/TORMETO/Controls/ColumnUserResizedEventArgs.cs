using System;

namespace TORMETO.Controls
{
    /// <summary>
    /// 利用者が列幅を変えたときのイベントデータ
    /// </summary>
    public class ColumnUserResizedEventArgs : EventArgs
    {
        public ColumnUserResizedEventArgs(string targetName, ResizedTarget resizedTarget, float increasedWidth)
        {
            TargetName = targetName;
            ResizedTarget = resizedTarget;
            IncreasedWidth = increasedWidth;
        }

        /// <summary>列またはセルの名前</summary>
        public string TargetName { get; private set; }

        public ResizedTarget ResizedTarget { get; private set; }

        /// <summary>増えた幅（文字数）</summary>
        public float IncreasedWidth { get; set; }
    }
}
