/*
 * Moves a form so that it lies inside the working area of the screen that Screen.FromControl picks
 * for it, and sets Location only when the position actually changes.
 */
using System.Drawing;
using System.Windows.Forms;

namespace TORMETO.UITools
{
    /// <summary>
    /// フォームを画面の作業領域に収める拡張メソッド。
    /// </summary>
    public static class FormScreenExtensions
    {
        /// <summary>
        /// フォームがいちばん重なっている画面の作業領域からはみ出さないよう位置を動かす（作業領域より大きいときは左上をそろえる）。
        /// </summary>
        public static void AjustInScreen(this Form form)
        {
            Rectangle area = Screen.FromControl(form).WorkingArea;
            Rectangle bounds = form.Bounds;
            // Clamps left into the range area.Left to area.Right minus width, with Max applied
            // last so that a form wider than the area is pinned to its left edge; for an area of 0
            // to 1920, a width of 800 and a left of 1500, min(1500, 1120) gives 1120.
            int x = System.Math.Max(area.Left, System.Math.Min(bounds.Left, area.Right - bounds.Width));
            int y = System.Math.Max(area.Top, System.Math.Min(bounds.Top, area.Bottom - bounds.Height));
            if (x != bounds.Left || y != bounds.Top)
            {
                form.Location = new Point(x, y);
            }
        }
    }
}
