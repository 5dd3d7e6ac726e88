namespace TORMETO.Pelrinix.Client.Report.H3300
{
    partial class MainForm
    {
        /// <summary>
        /// 必要なデザイナ変数です。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        #region Windows フォーム デザイナで生成されたコード
        /// <summary>
        /// Windows フォーム デザイナのサポートに必要なメソッドです。
        /// このメソッドの内容をコード エディタで変更しないでください。
        /// </summary>
        private void InitializeComponent()
        {
            this.tormetoFlowLayoutPanel2 = new TORMETO.Controls.TormetoFlowLayoutPanel();
            this.RangeDateOrder = new TORMETO.Controls.TormetoRangeDate();
            this.RangeDateQuote = new TORMETO.Controls.TormetoRangeDate();
            this.tormetoLabelKingaku = new TORMETO.Controls.TormetoLabel();
            this.tormetoPanel1.SuspendLayout();
            this.panel2.SuspendLayout();
            this.panelInquiryTable.SuspendLayout();
            this.tormetoFlowLayoutPanel2.SuspendLayout();
            this.SuspendLayout();
            // 
            // tormetoPanel1
            // 
            this.tormetoPanel1.Size = new System.Drawing.Size(579, 473);
            // 
            // panel2
            // 
            this.panel2.Controls.Add(this.tormetoLabelKingaku);
            this.panel2.Controls.Add(this.tormetoFlowLayoutPanel2);
            this.panel2.Size = new System.Drawing.Size(556, 77);
            this.panel2.TabIndex = 0;
            this.panel2.Controls.SetChildIndex(this.ButtonCalc, 0);
            this.panel2.Controls.SetChildIndex(this.tormetoFlowLayoutPanel2, 0);
            this.panel2.Controls.SetChildIndex(this.tormetoLabelKingaku, 0);
            // 
            // ButtonCalc
            // 
            this.ButtonCalc.Location = new System.Drawing.Point(472, 0);
            this.ButtonCalc.TabIndex = 0;
            // 
            // panelInquiryTable
            // 
            this.panelInquiryTable.Location = new System.Drawing.Point(12, 89);
            this.panelInquiryTable.Size = new System.Drawing.Size(555, 374);
            // 
            // FunctionBar
            // 
            this.FunctionBar.Location = new System.Drawing.Point(0, 532);
            this.FunctionBar.Size = new System.Drawing.Size(579, 24);
            // 
            // PelrinixInquiryTable
            // 
            this.PelrinixInquiryTable.Size = new System.Drawing.Size(555, 374);
            // 
            // tormetoFlowLayoutPanel2
            // 
            this.tormetoFlowLayoutPanel2.AutoSize = true;
            this.tormetoFlowLayoutPanel2.Controls.Add(this.RangeDateOrder);
            this.tormetoFlowLayoutPanel2.Controls.Add(this.RangeDateQuote);
            this.tormetoFlowLayoutPanel2.Location = new System.Drawing.Point(0, 0);
            this.tormetoFlowLayoutPanel2.Name = "tormetoFlowLayoutPanel2";
            this.tormetoFlowLayoutPanel2.Padding = new System.Windows.Forms.Padding(0, 0, 0, 12);
            this.tormetoFlowLayoutPanel2.Size = new System.Drawing.Size(398, 57);
            this.tormetoFlowLayoutPanel2.TabIndex = 0;
            // 
            // RangeDateOrder
            // 
            this.RangeDateOrder.AllowEmpty = true;
            this.RangeDateOrder.AutoTopMargin = false;
            this.RangeDateOrder.CalendarStyle = TORMETO.Controls.CalendarStyle.Gengo;
            this.RangeDateOrder.ClientProcess = null;
            this.tormetoFlowLayoutPanel2.SetFlowBreak(this.RangeDateOrder, true);
            this.RangeDateOrder.Holidays = null;
            this.RangeDateOrder.ImeMode = System.Windows.Forms.ImeMode.Disable;
            this.RangeDateOrder.Location = new System.Drawing.Point(0, 0);
            this.RangeDateOrder.Margin = new System.Windows.Forms.Padding(0, 0, 0, 6);
            this.RangeDateOrder.MaxLabelLength = 10;
            this.RangeDateOrder.Name = "RangeDateOrder";
            this.RangeDateOrder.RangeGroupBoxText = "受注日(&A)";
            this.RangeDateOrder.RangeGroupBoxVisible = false;
            this.RangeDateOrder.Size = new System.Drawing.Size(398, 20);
            this.RangeDateOrder.TabIndex = 0;
            // 
            // RangeDateQuote
            // 
            this.RangeDateQuote.AllowEmpty = true;
            this.RangeDateQuote.AutoTopMargin = false;
            this.RangeDateQuote.CalendarStyle = TORMETO.Controls.CalendarStyle.Gengo;
            this.RangeDateQuote.ClientProcess = null;
            this.tormetoFlowLayoutPanel2.SetFlowBreak(this.RangeDateQuote, true);
            this.RangeDateQuote.Holidays = null;
            this.RangeDateQuote.ImeMode = System.Windows.Forms.ImeMode.Disable;
            this.RangeDateQuote.Location = new System.Drawing.Point(0, 25);
            this.RangeDateQuote.MaxLabelLength = 10;
            this.RangeDateQuote.Name = "RangeDateQuote";
            this.RangeDateQuote.RangeGroupBoxText = "納期(&C)";
            this.RangeDateQuote.RangeGroupBoxVisible = false;
            this.RangeDateQuote.Size = new System.Drawing.Size(398, 20);
            this.RangeDateQuote.TabIndex = 1;
            // 
            // tormetoLabelKingaku
            // 
            this.tormetoLabelKingaku.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.tormetoLabelKingaku.ForeColor = System.Drawing.Color.Blue;
            this.tormetoLabelKingaku.Location = new System.Drawing.Point(460, 57);
            this.tormetoLabelKingaku.MaxTextLength = 16;
            this.tormetoLabelKingaku.Name = "tormetoLabelKingaku";
            this.tormetoLabelKingaku.Size = new System.Drawing.Size(96, 20);
            this.tormetoLabelKingaku.TabIndex = 27;
            this.tormetoLabelKingaku.Text = "【金額：税抜】";
            this.tormetoLabelKingaku.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // MainForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(579, 578);
            this.Margin = new System.Windows.Forms.Padding(2);
            this.MinimumSize = new System.Drawing.Size(587, 394);
            this.Name = "MainForm";
            this.OutputSettingsVisible = true;
            this.ProgressBarVisible = true;
            this.ReferVisible = true;
            this.Text = "受注集計表";
            this.TitleString = "得意先別・受注集計表";
            this.tormetoPanel1.ResumeLayout(false);
            this.panel2.ResumeLayout(false);
            this.panelInquiryTable.ResumeLayout(false);
            this.tormetoFlowLayoutPanel2.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private TORMETO.Controls.TormetoFlowLayoutPanel tormetoFlowLayoutPanel2;
        private TORMETO.Controls.TormetoRangeDate RangeDateOrder;
        private TORMETO.Controls.TormetoRangeDate RangeDateQuote;
        private TORMETO.Controls.TormetoLabel tormetoLabelKingaku;
    }
}
