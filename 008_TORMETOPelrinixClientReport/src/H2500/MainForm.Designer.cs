namespace TORMETO.Pelrinix.Client.Report.H2500 {
	partial class MainForm {
		/// <summary>
		/// 必要なデザイナ変数です。
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		/// <summary>
		/// 使用中のリソースをすべてクリーンアップします。
		/// </summary>
		/// <param name="disposing">マネージリソースを破棄する場合は true を指定し、その他の場合は false を指定します。</param>
		protected override void Dispose( bool disposing ) {
			if ( disposing && ( components != null ) ) {
				components.Dispose();
			}
			base.Dispose( disposing );
		}

		#region フォーム デザイナで生成されたコード

		/// <summary>
		/// デザイナ サポートに必要なメソッドです。
		/// このメソッドの内容を
		/// コード エディタで変更しないでください。
		/// </summary>
		private void InitializeComponent() {
            this.RangeDate = new TORMETO.Controls.TormetoRangeDate();
            this.RangeNumberBoxMitNo = new TORMETO.Pelrinix.UIParts.PelrinixNumberBox.PelrinixRangeNumberBox();
            this.tormetoFlowLayoutPanel1 = new TORMETO.Controls.TormetoFlowLayoutPanel();
            this.tormetoPanel1.SuspendLayout();
            this.panel2.SuspendLayout();
            this.panelInquiryTable.SuspendLayout();
            this.tormetoFlowLayoutPanel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // PelrinixInquiryTable
            // 
            this.PelrinixInquiryTable.Margin = new System.Windows.Forms.Padding(5, 20, 5, 4);
            this.PelrinixInquiryTable.Size = new System.Drawing.Size(610, 146);
            // 
            // tormetoPanel1
            // 
            this.tormetoPanel1.Size = new System.Drawing.Size(634, 233);
            // 
            // panel2
            // 
            this.panel2.Controls.Add(this.tormetoFlowLayoutPanel1);
            this.panel2.Size = new System.Drawing.Size(611, 58);
            this.panel2.TabIndex = 0;
            this.panel2.Controls.SetChildIndex(this.ButtonCalc, 0);
            this.panel2.Controls.SetChildIndex(this.tormetoFlowLayoutPanel1, 0);
            // 
            // ButtonCalc
            // 
            this.ButtonCalc.Location = new System.Drawing.Point(527, 0);
            this.ButtonCalc.TabIndex = 1;
            // 
            // panelInquiryTable
            // 
            this.panelInquiryTable.Size = new System.Drawing.Size(610, 146);
            // 
            // FunctionBar
            // 
            this.FunctionBar.Location = new System.Drawing.Point(0, 300);
            this.FunctionBar.Size = new System.Drawing.Size(634, 24);
            // 
            // RangeDate
            // 
            this.RangeDate.AllowEmpty = true;
            this.RangeDate.AutoTopMargin = false;
            this.RangeDate.CalendarStyle = TORMETO.Controls.CalendarStyle.Wareki;
            this.RangeDate.ClientProcess = null;
            this.tormetoFlowLayoutPanel1.SetFlowBreak(this.RangeDate, true);
            this.RangeDate.Holidays = null;
            this.RangeDate.ImeMode = System.Windows.Forms.ImeMode.Disable;
            this.RangeDate.Location = new System.Drawing.Point(0, 0);
            this.RangeDate.MaxLabelLength = 10;
            this.RangeDate.Name = "RangeDate";
            this.RangeDate.RangeGroupBoxText = "年月日(&A)";
            this.RangeDate.RangeGroupBoxVisible = false;
            this.RangeDate.Size = new System.Drawing.Size(398, 20);
            this.RangeDate.TabIndex = 0;
            // 
            // RangeNumberBoxMitNo
            // 
            this.RangeNumberBoxMitNo.LabelText = "見積No(&B)";
            this.RangeNumberBoxMitNo.Location = new System.Drawing.Point(0, 25);
            this.RangeNumberBoxMitNo.Margin = new System.Windows.Forms.Padding(0, 6, 0, 0);
            this.RangeNumberBoxMitNo.MaxLabelLength = 10;
            this.RangeNumberBoxMitNo.MaxLength = 8;
            this.RangeNumberBoxMitNo.MaxLimit = new decimal(new int[] {
            99999999,
            0,
            0,
            0});
            this.RangeNumberBoxMitNo.MaxTextLength = 10;
            this.RangeNumberBoxMitNo.Name = "RangeNumberBoxMitNo";
            this.RangeNumberBoxMitNo.ShowCalculator = false;
            this.RangeNumberBoxMitNo.Size = new System.Drawing.Size(210, 20);
            this.RangeNumberBoxMitNo.StatusMsg = null;
            this.RangeNumberBoxMitNo.TabIndex = 1;
            this.RangeNumberBoxMitNo.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.RangeNumberBoxMitNo.TextFrom = "";
            this.RangeNumberBoxMitNo.TextTo = "";
            // 
            // tormetoFlowLayoutPanel1
            // 
            this.tormetoFlowLayoutPanel1.AutoSize = true;
            this.tormetoFlowLayoutPanel1.Controls.Add(this.RangeDate);
            this.tormetoFlowLayoutPanel1.Controls.Add(this.RangeNumberBoxMitNo);
            this.tormetoFlowLayoutPanel1.Location = new System.Drawing.Point(0, 0);
            this.tormetoFlowLayoutPanel1.Name = "tormetoFlowLayoutPanel1";
            this.tormetoFlowLayoutPanel1.Size = new System.Drawing.Size(398, 45);
            this.tormetoFlowLayoutPanel1.TabIndex = 0;
            // 
            // MainForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(634, 346);
            this.MinimumSize = new System.Drawing.Size(650, 384);
            this.Name = "MainForm";
            this.OutputSettingsVisible = true;
            this.ProgressBarVisible = true;
            this.ReferVisible = true;
            this.Text = "見積明細表";
            this.TitleString = "得意先別・見積明細表";
            this.ZoomVisible = true;
            this.TreeViewBeforeSelect += new System.Windows.Forms.TreeViewCancelEventHandler(this.MainForm_TreeViewBeforeSelect);
            this.tormetoPanel1.ResumeLayout(false);
            this.panel2.ResumeLayout(false);
            this.panelInquiryTable.ResumeLayout(false);
            this.tormetoFlowLayoutPanel1.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

		}

		#endregion

        private TORMETO.Controls.TormetoRangeDate RangeDate;
        private TORMETO.Pelrinix.UIParts.PelrinixNumberBox.PelrinixRangeNumberBox RangeNumberBoxMitNo;
        private TORMETO.Controls.TormetoFlowLayoutPanel tormetoFlowLayoutPanel1;
	}
}
