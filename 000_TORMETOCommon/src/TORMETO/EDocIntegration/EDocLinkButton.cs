/*
 * Wraps a docked Button in a user control whose caption always follows DocumentCount. Subclasses
 * change the caption format by overriding FormatText, and the inner button's click is raised as
 * the control's own Click.
 */
using System;
using System.Windows.Forms;

namespace TORMETO.EDocIntegration
{
    /// <summary>
    /// 伝票に関連付けた電子証憑の数を出し、押すと電子証憑の一覧を開くボタンです。
    /// </summary>
    public class EDocLinkButton : UserControl
    {
        private readonly Button m_Button;
        private int m_DocumentCount;

        public EDocLinkButton()
        {
            m_Button = new Button { Dock = DockStyle.Fill, UseVisualStyleBackColor = true };
            // Forwarding the click lets callers subscribe to the control itself instead of to
            // ButtonControl.
            m_Button.Click += (sender, e) => this.OnClick(e);
            this.Controls.Add(m_Button);
            // Sets the initial caption through the virtual FormatText, so a subclass caption is
            // applied from construction.
            this.DocumentCount = 0;
        }

        /// <summary>ボタン</summary>
        public Button ButtonControl
        {
            get { return m_Button; }
        }

        /// <summary>関連付けた電子証憑の数</summary>
        public int DocumentCount
        {
            get { return m_DocumentCount; }
            set
            {
                m_DocumentCount = value;
                // The caption is rebuilt on every set. For example, 3 gives "電子証憑(3)", and 0 or a
                // negative count gives "電子証憑".
                m_Button.Text = this.FormatText(value);
            }
        }

        /// <summary>ボタンの文言です。</summary>
        protected virtual string FormatText(int documentCount)
        {
            return documentCount > 0 ? string.Format("電子証憑({0})", documentCount) : "電子証憑";
        }
    }
}
