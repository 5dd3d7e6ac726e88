using System.ComponentModel;
using System.Windows.Forms;

namespace TORMETO.Controls
{
    /// <summary>
    /// タブコントロール
    /// </summary>
    public class TormetoTabControl : TabControl
    {
        /// <summary>タブを選んだらページの最初のコントロールへ移る</summary>
        [DefaultValue(true)]
        public bool AutoMoveFocus { get; set; } = true;

        protected override void OnSelected(TabControlEventArgs e)
        {
            base.OnSelected(e);
            if (AutoMoveFocus && e.TabPage != null && ContainsFocus)
            {
                e.TabPage.SelectNextControl(null, true, true, true, false);
            }
        }
    }
}
