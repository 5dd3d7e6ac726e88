/*
 * A ToolStripButton that shows only its image. It makes SetBounds public so the dropdown that owns
 * it can place each stamp button in a grid.
 */
using System.Drawing;
using System.Windows.Forms;

namespace TORMETO.Acc.UIParts.ToolStrip
{
    /// <summary>
    /// スタンプのドロップダウンに並べる、スタンプの画像だけを表示するボタンです。
    /// ドロップダウンが格子状に並べられるように位置を外から設定できます。
    /// </summary>
    public class AccStampToolStripDropDownItemButton : ToolStripButton
    {
        public AccStampToolStripDropDownItemButton()
        {
            this.DisplayStyle = ToolStripItemDisplayStyle.Image;
        }

        /// <summary>ボタンの位置と大きさを設定します。</summary>
        public new void SetBounds(Rectangle bounds)
        {
            base.SetBounds(bounds);
        }
    }
}
