namespace TORMETO.Acc.Client.Journal.N310
{
    partial class N310TormetoTable
    {
        /// <summary> 
        /// 必要なデザイナ変数です。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// 使用されているリソースをすべてクリーンアップします。
        /// </summary>
        /// <param name="disposing">マネージ リソースを破棄する場合は true を指定し、その他の場合は false を指定します。</param>
        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region コンポーネント デザイナで生成されたコード

        /// <summary> 
        /// デザイナ サポートに必要なメソッドです。このメソッドの内容を
        /// コード エディタで変更しないでください。
        /// </summary>
        private void InitializeComponent() {
            this.Table = new TORMETO.Controls.TormetoTable();
            this.TextBoxRemarks = new TORMETO.Acc.UIParts.TextBox.AccMultiLineTextBox();
            this.LabeledTextBoxVoucher = new TORMETO.Acc.UIParts.TextBox.AccLabeledTextBox();
            this.LabeledTextBoxCheckNumber = new TORMETO.Acc.UIParts.TextBox.AccLabeledTextBox();
            this.EDocLinkButton = new TORMETO.EDocIntegration.EDocLinkSmallButton();
            this.PanelBlind = new TORMETO.Controls.TormetoPanel();
            this.FlowLayoutPanel = new TORMETO.Controls.TormetoFlowLayoutPanel();
            this.FlowLayoutPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // Table
            // 
            this.Table.AutoInputMode = true;
            this.Table.BodyTextHeight = 2;
            this.Table.BufferRowCount = 0;
            this.Table.ContextMenu = null;
            this.Table.DataRowCount = 6;
            this.Table.DisabledViewStyle = TORMETO.Controls.DisabledViewStyle.Standard;
            this.Table.Dock = System.Windows.Forms.DockStyle.Fill;
            this.Table.FootTextHeight = 1;
            this.Table.HeadContextMenu = null;
            this.Table.ImeMode = System.Windows.Forms.ImeMode.Disable;
            this.Table.InputFrameMode = true;
            this.Table.Location = new System.Drawing.Point( 0, 0 );
            this.Table.Margin = new System.Windows.Forms.Padding( 2, 0, 2, 3 );
            this.Table.Name = "Table";
            this.Table.SelectColumnsMode = true;
            this.Table.SelectedMultiArea = new System.Drawing.Rectangle[0];
            this.Table.Size = new System.Drawing.Size( 615, 324 );
            this.Table.TabIndex = 0;
            this.Table.ClickRefButton += new TORMETO.Controls.CellEventHandler( this.Table_ClickRefButton );
            this.Table.GotCellFocus += new TORMETO.Controls.CellEventHandler( this.Table_GotCellFocus );
            this.Table.ValidatingCell += new TORMETO.Controls.CancelCellEventHandler( this.Table_ValidatingCell );
            this.Table.ValidatedCell += new TORMETO.Controls.CellEventHandler( this.Table_ValidatedCell );
            this.Table.LostCellFocus += new TORMETO.Controls.CellEventHandler( this.Table_LostCellFocus );
            this.Table.EnterInputRow += new TORMETO.Controls.InputRowEventHandler( this.Table_EnterInputRow );
            this.Table.InputRowChanged += new System.EventHandler( this.Table_InputRowChanged );
            this.Table.LeaveInputRow += new TORMETO.Controls.InputRowEventHandler( this.Table_LeaveInputRow );
            this.Table.CellValueChanged += new TORMETO.Controls.EditingCellEventHandler( this.Table_CellValueChanged );
            this.Table.SpecialKeyDown += new System.EventHandler<TORMETO.Controls.SpecialKeyEventArgs>( this.Table_SpecialKeyDown );
            this.Table.SelectedAreaChanged += new System.EventHandler( this.Table_SelectedAreaChanged );
            this.Table.PopupTipHelp += new System.EventHandler<TORMETO.Controls.TipHelpEventArgs>( this.Table_PopupTipHelp );
            this.Table.Paint += new System.Windows.Forms.PaintEventHandler( this.Table_Paint );
            this.Table.MouseClick += new System.Windows.Forms.MouseEventHandler( this.Table_MouseClick );
            // 
            // TextBoxRemarks
            // 
            this.TextBoxRemarks.BackColor = System.Drawing.Color.White;
            this.TextBoxRemarks.CorrectHeight = 6;
            this.TextBoxRemarks.Dock = System.Windows.Forms.DockStyle.Fill;
            this.TextBoxRemarks.ImeMode = System.Windows.Forms.ImeMode.Hiragana;
            this.TextBoxRemarks.LimitTextLength = 34;
            this.TextBoxRemarks.Location = new System.Drawing.Point( 0, 0 );
            this.TextBoxRemarks.MaxTextLength = 36;
            this.TextBoxRemarks.MaxTextLine = 2;
            this.TextBoxRemarks.Name = "TextBoxRemarks";
            this.TextBoxRemarks.Size = new System.Drawing.Size( 216, 40 );
            this.TextBoxRemarks.TabIndex = 1;
            this.TextBoxRemarks.UseRefer = true;
            this.TextBoxRemarks.TextChanged += new System.EventHandler( this.TextBoxRemarks_TextChanged );
            this.TextBoxRemarks.Click += new System.EventHandler( this.FooterControl_Click );
            this.TextBoxRemarks.ClickRefButton += new System.EventHandler( this.TextBoxRemarks_ClickRefButton );
            // 
            // LabeledTextBoxVoucher
            // 
            this.LabeledTextBoxVoucher.AutoTextSize = false;
            this.LabeledTextBoxVoucher.BackColor = System.Drawing.Color.Transparent;
            this.LabeledTextBoxVoucher.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.LabeledTextBoxVoucher.ClientProcess = null;
            this.LabeledTextBoxVoucher.DenyChars = new char[] {
            ' '};
            this.LabeledTextBoxVoucher.Dock = System.Windows.Forms.DockStyle.Fill;
            this.LabeledTextBoxVoucher.FilterTextFlags = TORMETO.Controls.AllowTextFlags.KanaOnly;
            this.LabeledTextBoxVoucher.ImeMode = System.Windows.Forms.ImeMode.Off;
            this.LabeledTextBoxVoucher.LabelText = "証ひょう";
            this.LabeledTextBoxVoucher.LabelTextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.LabeledTextBoxVoucher.LabelTopAlign = true;
            this.LabeledTextBoxVoucher.Location = new System.Drawing.Point( 216, 0 );
            this.LabeledTextBoxVoucher.MaxLabelLength = 12;
            this.LabeledTextBoxVoucher.MaxLength = 6;
            this.LabeledTextBoxVoucher.MaxTextLength = 12;
            this.LabeledTextBoxVoucher.Name = "LabeledTextBoxVoucher";
            this.LabeledTextBoxVoucher.Size = new System.Drawing.Size( 72, 40 );
            this.LabeledTextBoxVoucher.TabIndex = 2;
            this.LabeledTextBoxVoucher.Text = "AccLabeledTextBox";
            this.LabeledTextBoxVoucher.TextChanged += new System.EventHandler( this.LabeledTextBoxVoucher_TextChanged );
            this.LabeledTextBoxVoucher.Click += new System.EventHandler( this.FooterControl_Click );
            // 
            // LabeledTextBoxCheckNumber
            // 
            this.LabeledTextBoxCheckNumber.AutoTextSize = false;
            this.LabeledTextBoxCheckNumber.BackColor = System.Drawing.Color.Transparent;
            this.LabeledTextBoxCheckNumber.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.LabeledTextBoxCheckNumber.ClientProcess = null;
            this.LabeledTextBoxCheckNumber.DenyChars = new char[] {
            ' '};
            this.LabeledTextBoxCheckNumber.Dock = System.Windows.Forms.DockStyle.Fill;
            this.LabeledTextBoxCheckNumber.FilterTextFlags = TORMETO.Controls.AllowTextFlags.KanaOnly;
            this.LabeledTextBoxCheckNumber.ImeMode = System.Windows.Forms.ImeMode.Off;
            this.LabeledTextBoxCheckNumber.LabelText = "小切手No";
            this.LabeledTextBoxCheckNumber.LabelTextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.LabeledTextBoxCheckNumber.LabelTopAlign = true;
            this.LabeledTextBoxCheckNumber.LimitLength = 23;
            this.LabeledTextBoxCheckNumber.Location = new System.Drawing.Point( 288, 0 );
            this.LabeledTextBoxCheckNumber.MaxLabelLength = 25;
            this.LabeledTextBoxCheckNumber.MaxLength = 23;
            this.LabeledTextBoxCheckNumber.MaxTextLength = 25;
            this.LabeledTextBoxCheckNumber.Name = "LabeledTextBoxCheckNumber";
            this.LabeledTextBoxCheckNumber.Size = new System.Drawing.Size( 150, 40 );
            this.LabeledTextBoxCheckNumber.TabIndex = 3;
            this.LabeledTextBoxCheckNumber.Text = "AccLabeledTextBox";
            this.LabeledTextBoxCheckNumber.TextChanged += new System.EventHandler( this.LabeledTextBoxCheckNumber_TextChanged );
            this.LabeledTextBoxCheckNumber.Click += new System.EventHandler( this.FooterControl_Click );
            // 
            // EDocLinkButton
            // 
            this.EDocLinkButton.BackColor = System.Drawing.SystemColors.Control;
            this.EDocLinkButton.Dock = System.Windows.Forms.DockStyle.Fill;
            this.EDocLinkButton.DocumentCount = 0;
            this.EDocLinkButton.Location = new System.Drawing.Point( 438, 0 );
            this.EDocLinkButton.Margin = new System.Windows.Forms.Padding( 0 );
            this.EDocLinkButton.Name = "EDocLinkButton";
            this.EDocLinkButton.Size = new System.Drawing.Size( 60, 40 );
            this.EDocLinkButton.TabIndex = 4;
            this.EDocLinkButton.Click += new System.EventHandler( this.FooterControl_Click );
            // 
            // PanelBlind
            // 
            this.PanelBlind.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.PanelBlind.BackColor = System.Drawing.SystemColors.Control;
            this.PanelBlind.Location = new System.Drawing.Point( 599, 280 );
            this.PanelBlind.Name = "PanelBlind";
            this.PanelBlind.Size = new System.Drawing.Size( 16, 44 );
            this.PanelBlind.TabIndex = 10007;
            // 
            // FlowLayoutPanel
            // 
            this.FlowLayoutPanel.BackColor = System.Drawing.Color.Transparent;
            this.FlowLayoutPanel.Controls.Add( this.TextBoxRemarks );
            this.FlowLayoutPanel.Controls.Add( this.LabeledTextBoxVoucher );
            this.FlowLayoutPanel.Controls.Add( this.LabeledTextBoxCheckNumber );
            this.FlowLayoutPanel.Controls.Add( this.EDocLinkButton );
            this.FlowLayoutPanel.EdgeOverSize = new System.Drawing.Size( 0, 1 );
            this.FlowLayoutPanel.Location = new System.Drawing.Point( 13, 206 );
            this.FlowLayoutPanel.Name = "FlowLayoutPanel";
            this.FlowLayoutPanel.Size = new System.Drawing.Size( 498, 40 );
            this.FlowLayoutPanel.TabIndex = 10006;
            // 
            // N310TormetoTable
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF( 6F, 12F );
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add( this.PanelBlind );
            this.Controls.Add( this.FlowLayoutPanel );
            this.Controls.Add( this.Table );
            this.Name = "N310TormetoTable";
            this.Size = new System.Drawing.Size( 615, 324 );
            this.FlowLayoutPanel.ResumeLayout( false );
            this.ResumeLayout( false );
        }

        #endregion

        private TORMETO.Acc.UIParts.TextBox.AccMultiLineTextBox TextBoxRemarks;
        private TORMETO.Controls.TormetoTable Table;
        private TORMETO.Controls.TormetoFlowLayoutPanel FlowLayoutPanel;
        private TORMETO.Controls.TormetoPanel PanelBlind;
        private TORMETO.Acc.UIParts.TextBox.AccLabeledTextBox LabeledTextBoxVoucher;
        private TORMETO.Acc.UIParts.TextBox.AccLabeledTextBox LabeledTextBoxCheckNumber;
        private TORMETO.EDocIntegration.EDocLinkSmallButton EDocLinkButton;
    }
}
