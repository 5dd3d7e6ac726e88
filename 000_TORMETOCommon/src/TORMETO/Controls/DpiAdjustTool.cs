using System.Windows.Forms;

namespace TORMETO.Controls
{
    /// <summary>
    /// 画面の大きさを表示の拡大率（DPI）に合わせるための値です。
    /// </summary>
    public static class DpiAdjustTool
    {
        /// <summary>水平スクロール バーの高さ（いまの表示の拡大率での値）</summary>
        public static int ScrollBarHeight
        {
            get { return SystemInformation.HorizontalScrollBarHeight; }
        }

        /// <summary>垂直スクロール バーの幅（いまの表示の拡大率での値）</summary>
        public static int ScrollBarWidth
        {
            get { return SystemInformation.VerticalScrollBarWidth; }
        }

        /// <summary>作業領域（タスク バーを除いた画面）の幅</summary>
        public static int WorkingAreaWidth
        {
            get { return Screen.PrimaryScreen.WorkingArea.Width; }
        }

        /// <summary>作業領域（タスク バーを除いた画面）の高さ</summary>
        public static int WorkingAreaHeight
        {
            get { return Screen.PrimaryScreen.WorkingArea.Height; }
        }

        /// <summary>分割の位置と固定の大きさを表示の拡大率に合わせます（デザイナの値は 96dpi）。</summary>
        public static void ScaleByDpi(this SplitContainer splitContainer)
        {
            float scale;
            using (var graphics = splitContainer.CreateGraphics())
            {
                scale = graphics.DpiX / 96f;
            }
            if (scale == 1f)
            {
                return;
            }
            splitContainer.Panel1MinSize = (int)(splitContainer.Panel1MinSize * scale);
            splitContainer.Panel2MinSize = (int)(splitContainer.Panel2MinSize * scale);
            splitContainer.SplitterDistance = (int)(splitContainer.SplitterDistance * scale);
        }
    }
}
