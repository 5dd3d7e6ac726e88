/*
 * A 20 by 20 button captioned "..." that Tab skips. Shrink1Pixel lowers its height by one pixel
 * and restores it when cleared. PerformF8Press raises F8Press when handlers are attached and only
 * otherwise clicks the button.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace TORMETO.Controls
{
    /// <summary>
    /// 参照ボタン（「…」）。F8 で押したことにする。
    /// </summary>
    public class TormetoRefButton : Button
    {
        private bool m_Shrink1Pixel;

        public TormetoRefButton()
        {
            Text = "...";
            TabStop = false;
            Size = new Size(20, 20);
        }

        /// <summary>高さを 1 画素縮める（テキストボックスと揃える）</summary>
        [DefaultValue(false)]
        public bool Shrink1Pixel
        {
            get { return m_Shrink1Pixel; }
            // The height changes only when the flag actually flips, so setting true twice still
            // removes just one pixel: 20 becomes 19, and clearing the flag gives 20 again.
            set { if (m_Shrink1Pixel != value) { m_Shrink1Pixel = value; Height += value ? -1 : 1; } }
        }

        /// <summary>F8 が押された</summary>
        public event EventHandler F8Press;

        /// <summary>F8 が押されたことを知らせ、クリックする</summary>
        public void PerformF8Press()
        {
            if (F8Press != null)
            {
                F8Press(this, EventArgs.Empty);
            }
            else
            {
                PerformClick();
            }
        }
    }
}
