using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace TORMETO.UITools
{
    /// <summary>
    /// ダイアログの基底。下に OK・キャンセル・ヘルプのボタンとステータスバーを持つ。
    /// OK で ClickOkButton、キャンセルで ClickCancelButton を呼ぶ（既定はそれぞれ DialogResult を OK・Cancel にして閉じる）。
    /// </summary>
    public class TormetoDialog : Form
    {
        private readonly FlowLayoutPanel m_ButtonBar = new FlowLayoutPanel();
        private readonly Button m_OkButton = new Button();
        private readonly Button m_CancelButton = new Button();
        private readonly Button m_HelpButton = new Button();
        private readonly StatusStrip m_StatusBar = new StatusStrip();
        private readonly ToolStripStatusLabel m_StatusLabel = new ToolStripStatusLabel();

        public TormetoDialog()
        {
            Font = new Font(SystemFonts.MessageBoxFont.FontFamily, 9F);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
            KeyPreview = true;

            m_OkButton.Text = "OK";
            m_CancelButton.Text = "キャンセル";
            m_HelpButton.Text = "ヘルプ(&H)";
            foreach (Button button in new[] { m_HelpButton, m_CancelButton, m_OkButton })
            {
                button.Size = new Size(88, 24);
                button.UseVisualStyleBackColor = true;
            }
            m_CancelButton.CausesValidation = false;
            m_HelpButton.CausesValidation = false;
            m_OkButton.Click += (s, e) => ClickOkButton();
            m_CancelButton.Click += (s, e) => ClickCancelButton();
            m_HelpButton.Click += (s, e) => OnHelpRequested(new HelpEventArgs(Point.Empty));
            m_ButtonBar.FlowDirection = FlowDirection.RightToLeft;
            m_ButtonBar.Dock = DockStyle.Bottom;
            m_ButtonBar.Height = 36;
            m_ButtonBar.Padding = new Padding(6, 4, 6, 4);
            m_ButtonBar.Controls.AddRange(new Control[] { m_HelpButton, m_CancelButton, m_OkButton });
            m_StatusBar.Items.Add(m_StatusLabel);
            m_StatusBar.SizingGrip = false;
            m_StatusLabel.Spring = true;
            m_StatusLabel.TextAlign = ContentAlignment.MiddleLeft;
            Controls.Add(m_ButtonBar);
            Controls.Add(m_StatusBar);
            AcceptButton = m_OkButton;
            CancelButton = m_CancelButton;
        }

        /// <summary>OK ボタン</summary>
        [Browsable(false)]
        public Button OkButton
        {
            get { return m_OkButton; }
        }

        /// <summary>キャンセルボタン</summary>
        [Browsable(false)]
        public Button CancelButtonControl
        {
            get { return m_CancelButton; }
        }

        /// <summary>OK ボタンの文字</summary>
        [DefaultValue("OK")]
        public string OkText
        {
            get { return m_OkButton.Text; }
            set { m_OkButton.Text = value; }
        }

        /// <summary>キャンセルボタンの文字</summary>
        [DefaultValue("キャンセル")]
        public string CancelText
        {
            get { return m_CancelButton.Text; }
            set { m_CancelButton.Text = value; }
        }

        [DefaultValue(true)]
        public bool OkVisible
        {
            get { return m_OkVisible; }
            set { m_OkVisible = value; m_OkButton.Visible = value; }
        }

        private bool m_OkVisible = true;

        [DefaultValue(true)]
        public bool CancelVisible
        {
            get { return m_CancelVisible; }
            set { m_CancelVisible = value; m_CancelButton.Visible = value; }
        }

        private bool m_CancelVisible = true;

        [DefaultValue(true)]
        public bool HelpVisible
        {
            get { return m_HelpVisible; }
            set { m_HelpVisible = value; m_HelpButton.Visible = value; }
        }

        private bool m_HelpVisible = true;

        [DefaultValue(true)]
        public bool OkEnabled
        {
            get { return m_OkButton.Enabled; }
            set { m_OkButton.Enabled = value; }
        }

        [DefaultValue(true)]
        public bool CancelEnabled
        {
            get { return m_CancelButton.Enabled; }
            set { m_CancelButton.Enabled = value; }
        }

        /// <summary>ボタンの並びを表示する</summary>
        [DefaultValue(true)]
        public bool ButtonBarVisible
        {
            get { return m_ButtonBarVisible; }
            set { m_ButtonBarVisible = value; m_ButtonBar.Visible = value; }
        }

        private bool m_ButtonBarVisible = true;

        /// <summary>ステータスバーを表示する</summary>
        [DefaultValue(true)]
        public bool StatusBarVisible
        {
            get { return m_StatusBarVisible; }
            set { m_StatusBarVisible = value; m_StatusBar.Visible = value; }
        }

        private bool m_StatusBarVisible = true;

        /// <summary>ステータスバーの文字</summary>
        [DefaultValue("")]
        public string StatusMessage
        {
            get { return m_StatusLabel.Text; }
            set { m_StatusLabel.Text = value; }
        }

        /// <summary>起動したクライアント</summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public object ClientProcess { get; set; }

        /// <summary>ヘルプの ID</summary>
        [DefaultValue("")]
        public string HelpContentsId { get; set; } = string.Empty;

        /// <summary>メッセージの見出し（空ならダイアログの見出し）</summary>
        public string MessageCaption
        {
            get { return string.IsNullOrEmpty(m_MessageCaption) ? Text : m_MessageCaption; }
            set { m_MessageCaption = value; }
        }

        private string m_MessageCaption;

        /// <summary>OK が押された。既定は入力を検証して DialogResult を OK にする。</summary>
        protected virtual void ClickOkButton()
        {
            if (ValidateChildren())
            {
                DialogResult = DialogResult.OK;
            }
        }

        /// <summary>キャンセルが押された。既定は DialogResult を Cancel にする。</summary>
        protected virtual void ClickCancelButton()
        {
            DialogResult = DialogResult.Cancel;
        }

        /// <summary>配置を整える</summary>
        protected virtual void UpdateLayout()
        {
            PerformLayout();
        }

        protected override void OnControlAdded(ControlEventArgs e)
        {
            base.OnControlAdded(e);
            // ボタンとステータスバーを先に下へドッキングさせ、後から足したコントロールが残りを埋めるようにする
            if (e.Control != m_ButtonBar && e.Control != m_StatusBar)
            {
                m_ButtonBar.SendToBack();
                m_StatusBar.SendToBack();
            }
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            if (!DesignMode)
            {
                ClientSize = new Size(ClientSize.Width, ClientSize.Height);
            }
        }
    }
}
