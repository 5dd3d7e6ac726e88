/*
 * Defines the window message number used to signal service end, and centers a window over the
 * launcher form when the launcher runs in the current process.
 */
using System.Diagnostics;
using System.Drawing;
using System.Windows.Forms;
using TORMETO.BaseFramework;

namespace TORMETO.Acc.ClTools
{
    /// <summary>
    /// クライアントのウィンドウとランチャーの間の取り決めです。
    /// </summary>
    public static class NativeMethods
    {
        /// <summary>
        /// サービス終了を知らせるウィンドウメッセージ
        /// </summary>
        public const int MESSAGE_TERMINATE_SIGNAL = 0xB001;

        /// <summary>
        /// ランチャーのウィンドウの中央に来る位置を求めます。ランチャーのウィンドウが見つからないときは位置を変えません。
        /// </summary>
        /// <param name="hostProcessId">ランチャーのプロセス ID</param>
        /// <param name="left">ウィンドウの左端（求めた位置を返します）</param>
        /// <param name="top">ウィンドウの上端（求めた位置を返します）</param>
        /// <param name="width">ウィンドウの幅</param>
        /// <param name="height">ウィンドウの高さ</param>
        public static void SetLauncherCenterLocation(int hostProcessId, ref int left, ref int top, int width, int height)
        {
            // Only this process's open forms can be searched, so any other host process ID leaves
            // left and top untouched.
            if (hostProcessId != Process.GetCurrentProcess().Id)
            {
                return;
            }
            Form launcher = null;
            // The first visible open form that implements IClientCallReceiver is taken as the
            // launcher.
            foreach (Form form in Application.OpenForms)
            {
                if (form is IClientCallReceiver && form.Visible)
                {
                    launcher = form;
                    break;
                }
            }
            if (launcher == null)
            {
                return;
            }
            Rectangle bounds = launcher.Bounds;
            Rectangle area = Screen.FromRectangle(bounds).WorkingArea;
            // A 1000x600 launcher at (100, 50) and a 400x300 window give left = 100 + 300 = 400
            // and top = 50 + 150 = 200.
            left = bounds.Left + (bounds.Width - width) / 2;
            top = bounds.Top + (bounds.Height - height) / 2;
            // Clamps the position into the working area of the launcher's screen. Max is applied
            // last, so a window larger than the area is pinned to the area's left or top edge.
            left = System.Math.Max(area.Left, System.Math.Min(left, area.Right - width));
            top = System.Math.Max(area.Top, System.Math.Min(top, area.Bottom - height));
        }
    }
}
