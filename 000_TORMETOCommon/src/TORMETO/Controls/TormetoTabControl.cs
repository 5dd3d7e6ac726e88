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
            // Taking the pages off and back on is not a change of the selected page the form hears of.
            m_ChangingPages = true;
            try
            {
                TabPages.Clear();
                foreach (TabPage page in m_AllPages)
                {
                    if (visiblePages.Contains(page)) TabPages.Add(page);
                }
            }
            finally
            {
                m_ChangingPages = false;
            }
            ResumeLayout();
        }

        private bool m_ChangingPages;

        protected override void OnSelectedIndexChanged(System.EventArgs e)
        {
            if (!m_ChangingPages) base.OnSelectedIndexChanged(e);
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
