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

        private readonly System.Collections.Generic.List<TabPage> m_AllPages = new System.Collections.Generic.List<TabPage>();

        /// <summary>visiblePages のページだけを元の順で表示する</summary>
        public void TabPageVisible(System.Collections.Generic.IList<TabPage> visiblePages)
        {
            foreach (TabPage page in TabPages)
            {
                if (!m_AllPages.Contains(page)) m_AllPages.Add(page);
            }
            SuspendLayout();
            TabPages.Clear();
            foreach (TabPage page in m_AllPages)
            {
                if (visiblePages.Contains(page)) TabPages.Add(page);
            }
            ResumeLayout();
        }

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
