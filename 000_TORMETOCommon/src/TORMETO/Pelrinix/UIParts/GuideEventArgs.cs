/*
 * Event data carrying one guidance text, set at construction and read through GetGuideMessage; it
 * can't be changed afterwards.
 */
using System;

namespace TORMETO.Pelrinix.UIParts
{
    /// <summary>
    /// 入力欄に入ったときに、状態バーに出す説明を渡すイベントのデータです。
    /// </summary>
    public class GuideEventArgs : EventArgs
    {
        /// <summary>コンストラクタ</summary>
        /// <param name="guideMessage">状態バーに出す説明</param>
        public GuideEventArgs(string guideMessage)
        {
            this.GetGuideMessage = guideMessage;
        }

        /// <summary>状態バーに出す説明</summary>
        public string GetGuideMessage { get; private set; }
    }
}
