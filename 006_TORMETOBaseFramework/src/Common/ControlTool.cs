/*
 * Converts pixel sizes designed at 96 DPI to the screen's DPI and moves focus in tab order.
 * DpiScale is measured once from the screen and cached in s_DpiScale, and GetPixelByDpi,
 * GetSizeByDpi and ScaleByDpi all multiply by it. ScaleByDpi changes only ListView column widths
 * and SplitContainer sizes, and it returns at once when the scale is 1.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace TORMETO.BaseFramework
{
    /// <summary>
    /// コントロールの表示倍率（DPI）とフォーカス移動の補助です。寸法は 96 DPI で設計した値として受け取ります。
    /// </summary>
    public static partial class ControlTool
    {
        /// <summary>
        /// Zero means not yet measured. After the first read the value stays for the life of the
        /// process, so later DPI changes are not seen.
        /// </summary>
        private static float s_DpiScale;

        /// <summary>画面の DPI の 96 DPI に対する倍率</summary>
        private static float DpiScale
        {
            get
            {
                if (s_DpiScale == 0f)
                {
                    // A Graphics for window handle zero measures the screen; a DpiX of 144 gives a
                    // scale of 1.5.
                    using (Graphics graphics = Graphics.FromHwnd(IntPtr.Zero))
                    {
                        s_DpiScale = graphics.DpiX / 96f;
                    }
                }
                return s_DpiScale;
            }
        }

        /// <summary>96 DPI で設計したピクセル数を画面の DPI のピクセル数にします。</summary>
        public static int GetPixelByDpi(int pixel)
        {
            // Math.Round rounds halves to even. At scale 1.25, 75 becomes 93.75 and rounds to 94,
            // but 10 becomes 12.5 and rounds to 12.
            return (int)Math.Round(pixel * DpiScale);
        }

        /// <summary>96 DPI で設計したサイズを画面の DPI のサイズにします。</summary>
        public static Size GetSizeByDpi(Size size)
        {
            return new Size(GetPixelByDpi(size.Width), GetPixelByDpi(size.Height));
        }

        /// <summary>
        /// フォームの自動スケーリングが拡大しない寸法（一覧の列幅、分割位置）を画面の DPI に合わせます。
        /// </summary>
        public static void ScaleByDpi(Control control)
        {
            // Each call scales the current values again, so calling it twice at 1.5 multiplies
            // them by 2.25.
            if (DpiScale == 1f)
            {
                return;
            }
            var listView = control as ListView;
            if (listView != null)
            {
                foreach (ColumnHeader column in listView.Columns)
                {
                    column.Width = GetPixelByDpi(column.Width);
                }
                // A ListView returns here once its columns are done; controls that are neither a
                // ListView nor a SplitContainer are left unchanged.
                return;
            }
            var splitContainer = control as SplitContainer;
            if (splitContainer != null)
            {
                // SplitterDistance is set last, after the minimum sizes it must respect have been
                // scaled.
                splitContainer.Panel1MinSize = GetPixelByDpi(splitContainer.Panel1MinSize);
                splitContainer.Panel2MinSize = GetPixelByDpi(splitContainer.Panel2MinSize);
                splitContainer.SplitterDistance = GetPixelByDpi(splitContainer.SplitterDistance);
            }
        }

        /// <summary>タブ順で control の次（forward が false のときは前）のコントロールを選択します。</summary>
        public static bool SelectNextControl(Control control, bool forward)
        {
            // The form is used as the container, so the tab order spans the whole form. A control
            // with no form falls back to its parent, and one with neither returns false.
            Control container = (Control)control.FindForm() ?? control.Parent;
            if (container == null)
            {
                return false;
            }
            // tabStopOnly, nested and wrap are all true: only tab stops are chosen, child
            // containers are entered, and the search wraps past the last control.
            return container.SelectNextControl(control, forward, true, true, true);
        }
    }
}
