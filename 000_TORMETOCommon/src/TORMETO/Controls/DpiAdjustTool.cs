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
    }
}
