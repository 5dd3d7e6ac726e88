/*
 * Adds a menu bar that is created and docked at the top on first access, and a switch for table
 * copy and paste that defaults to on.
 */
using System.ComponentModel;
using System.Windows.Forms;

namespace TORMETO.Pelrinix.Common
{
    public partial class PelrinixReportViewFormBase
    {
        /// <summary>メニューバー（初めて使うときに画面の上に作ります）</summary>
        [Browsable(false)]
        protected MenuStrip MainMenu
        {
            get
            {
                if (this.m_MenuBar == null)
                {
                    // Registering it as MainMenuStrip makes it the form's main menu.
                    this.m_MenuBar = new MenuStrip() { Dock = DockStyle.Top };
                    this.Controls.Add(this.m_MenuBar);
                    this.MainMenuStrip = this.m_MenuBar;
                }
                return this.m_MenuBar;
            }
        }

        /// <summary>表のセルをコピー・貼り付けできるなら true（見出しの右クリックメニューに出します）</summary>
        [DefaultValue(true)]
        public bool EditCopyPasteVisible { get; set; } = true;
    }
}
