/*
 * Lays out a title label, a reference button and a name label in a row inside an auto-sizing flow
 * panel. The control does no lookup itself: button clicks are raised again as ClickRefButton, and
 * the host writes the chosen name into NameText. Setting any of the three text-length properties
 * changes that child's MaxTextLength and then recalculates the control's size from the children's
 * current bounds. ClientProcess and the help properties are only stored here for the host to use.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using TORMETO.BaseFramework;
using TORMETO.Controls;

namespace TORMETO.Acc.Client.Journal.Common
{
    /// <summary>
    /// 配賦の実績科目（実績基準）を選ぶコントロールです。ラベル・[参照]ボタン・選択名称を横に並べ、
    /// 参照ボタンの押下を <see cref="ClickRefButton"/> で知らせます（選択は呼び出し側の ResultRefDialog が行います）。
    /// </summary>
    public class AllocationResultSetting : UserControlBase
    {
        /// <summary>
        /// The flow panel places its children left to right, so a width change in one child moves
        /// the ones after it; UpdateLayout depends on those positions.
        /// </summary>
        private readonly TormetoFlowLayoutPanel m_FlowLayoutPanel = new TormetoFlowLayoutPanel();
        private readonly TormetoLabel m_LabelTitle = new TormetoLabel();
        private readonly TormetoButton m_RefButton = new TormetoButton();
        private readonly TormetoLabel m_LabelName = new TormetoLabel();

        /// <summary>[参照]ボタンが押されたときに発生します。</summary>
        [Category("ACC")]
        public event EventHandler ClickRefButton;

        public AllocationResultSetting()
        {
            m_FlowLayoutPanel.AutoSize = true;
            m_FlowLayoutPanel.Location = new Point(0, 0);
            m_LabelTitle.BackColor = SystemColors.ControlDark;
            m_LabelTitle.BorderStyle = BorderStyle.Fixed3D;
            m_LabelTitle.ForeColor = SystemColors.ButtonHighlight;
            m_LabelTitle.GradientMode = LabelGradientMode.BackwardDiagonal;
            m_LabelTitle.Size = new Size(120, 20);
            // A 1-pixel left margin on the button and the name label keeps a small gap between the
            // three parts.
            m_RefButton.Margin = new Padding(1, 0, 0, 0);
            m_RefButton.MaxTextLength = 11;
            m_RefButton.ShrinkCommonHeight = true;
            m_RefButton.Size = new Size(66, 20);
            m_RefButton.Text = "参照...";
            // The event is raised with this control as sender instead of the inner button, and
            // nothing happens when there is no subscriber.
            m_RefButton.Click += (sender, e) => this.ClickRefButton?.Invoke(this, e);
            m_LabelName.Margin = new Padding(1, 0, 0, 0);
            m_LabelName.Size = new Size(258, 20);
            m_LabelName.TextBoxBorder = true;
            // Ampersands in a selected name are shown as text instead of being taken as an
            // access-key marker.
            m_LabelName.UseMnemonic = false;
            m_FlowLayoutPanel.Controls.Add(m_LabelTitle);
            m_FlowLayoutPanel.Controls.Add(m_RefButton);
            m_FlowLayoutPanel.Controls.Add(m_LabelName);
            this.Controls.Add(m_FlowLayoutPanel);
            // This is the starting size; UpdateLayout replaces it after any length property is
            // set.
            this.Size = new Size(444, 20);
        }

        /// <summary>[参照]ボタンを取得します（ダイアログの表示位置に使います）。</summary>
        [Browsable(false)]
        public TormetoButton RefButton
        {
            get { return m_RefButton; }
        }

        /// <summary>起動元のクライアント情報を取得または設定します。</summary>
        [Browsable(false)]
        public ClientProcessInfo ClientProcess { get; set; }

        /// <summary>ヘルプのコンテンツIDを取得または設定します。</summary>
        [Category("ACC")]
        public string HelpContentsId { get; set; } = string.Empty;

        /// <summary>ヘルプを使うかどうかを取得または設定します。</summary>
        [Category("ACC")]
        public bool HelpEnabled { get; set; }

        /// <summary>ラベルのテキスト</summary>
        [Category("ACC")]
        public string LabelText
        {
            get { return m_LabelTitle.Text; }
            set { m_LabelTitle.Text = value; }
        }

        /// <summary>選択された実績科目の名称</summary>
        [Category("ACC")]
        public string NameText
        {
            get { return m_LabelName.Text; }
            set { m_LabelName.Text = value; }
        }

        /// <summary>ラベルの表示可能なテキスト文字数（半角ベース）</summary>
        [Category("ACC")]
        public int LabelTextLength
        {
            get { return m_LabelTitle.MaxTextLength; }
            set { m_LabelTitle.MaxTextLength = value; UpdateLayout(); }
        }

        /// <summary>名称の表示可能なテキスト文字数（半角ベース）</summary>
        [Category("ACC")]
        public int NameTextLength
        {
            get { return m_LabelName.MaxTextLength; }
            set { m_LabelName.MaxTextLength = value; UpdateLayout(); }
        }

        /// <summary>参照ボタンの表示可能なテキスト文字数（半角ベース）</summary>
        [Category("ACC")]
        public int ButtonTextLength
        {
            get { return m_RefButton.MaxTextLength; }
            set { m_RefButton.MaxTextLength = value; UpdateLayout(); }
        }

        /// <summary>
        /// Height follows the title label, and width spans from the title's left edge to the name
        /// label's right edge, using the bounds the children have at the time of the call. For
        /// example, a title at Left 0 and a name label ending at Right 446 give Width 446.
        /// </summary>
        private void UpdateLayout()
        {
            this.Height = m_LabelTitle.Height;
            this.Width = m_LabelName.Right - m_LabelTitle.Left;
        }
    }
}
