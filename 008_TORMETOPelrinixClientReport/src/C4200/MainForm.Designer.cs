namespace TORMETO.Pelrinix.Client.Report.C4200
{
	partial class MainForm
	{
		/// <summary>必要なデザイナ変数です。</summary>
		private System.ComponentModel.IContainer components = null;

		/// <summary>使用中のリソースをすべてクリーンアップします。</summary>
		/// <param name="disposing">マネージ リソースが破棄される場合 true、破棄されない場合は false です。</param>
		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Windows フォーム デザイナで生成されたコード

		/// <summary>デザイナ サポートに必要なメソッドです。</summary>
		private void InitializeComponent()
		{
			this.RangeDate = new TORMETO.Controls.TormetoRangeDate();
			this.tormetoLabelKingaku = new TORMETO.Controls.TormetoLabel();
			this.tormetoPanel1.SuspendLayout();
			this.panel2.SuspendLayout();
			this.panelInquiryTable.SuspendLayout();
			this.SuspendLayout();
			// 
			// tormetoPanel1
			// 
			this.tormetoPanel1.Size = new System.Drawing.Size(562, 231);
			// 
			// panel2
			// 
			this.panel2.Controls.Add(this.RangeDate);
			this.panel2.Controls.Add(this.tormetoLabelKingaku);
			this.panel2.Size = new System.Drawing.Size(539, 52);
			this.panel2.Controls.SetChildIndex(this.ButtonCalc, 0);
			this.panel2.Controls.SetChildIndex(this.tormetoLabelKingaku, 0);
			this.panel2.Controls.SetChildIndex(this.RangeDate, 0);
			// 
			// ButtonCalc
			// 
			this.ButtonCalc.Location = new System.Drawing.Point(454, 0);
			this.ButtonCalc.TabIndex = 2;
			// 
			// panelInquiryTable
			// 
			this.panelInquiryTable.Location = new System.Drawing.Point(12, 64);
			this.panelInquiryTable.Size = new System.Drawing.Size(538, 155);
			// 
			// FunctionBar
			// 
			this.FunctionBar.Location = new System.Drawing.Point(0, 290);
			this.FunctionBar.Size = new System.Drawing.Size(562, 24);
			// 
			// PelrinixInquiryTable
			// 
			this.PelrinixInquiryTable.Size = new System.Drawing.Size(538, 155);
			// 
			// RangeDate
			// 
			this.RangeDate.AllowEmpty = true;
			this.RangeDate.AutoTopMargin = false;
			this.RangeDate.ClientProcess = null;
			this.RangeDate.Holidays = null;
			this.RangeDate.ImeMode = System.Windows.Forms.ImeMode.Disable;
			this.RangeDate.Location = new System.Drawing.Point(0, 0);
			this.RangeDate.MaxLabelLength = 10;
			this.RangeDate.Name = "RangeDate";
			this.RangeDate.RangeGroupBoxText = "日付(&A)";
			this.RangeDate.RangeGroupBoxVisible = false;
			this.RangeDate.Size = new System.Drawing.Size(366, 20);
			this.RangeDate.TabIndex = 0;
			// 
			// tormetoLabelKingaku
			// 
			this.tormetoLabelKingaku.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.tormetoLabelKingaku.ForeColor = System.Drawing.Color.Blue;
			this.tormetoLabelKingaku.Location = new System.Drawing.Point(442, 32);
			this.tormetoLabelKingaku.MaxTextLength = 16;
			this.tormetoLabelKingaku.Name = "tormetoLabelKingaku";
			this.tormetoLabelKingaku.Size = new System.Drawing.Size(96, 20);
			this.tormetoLabelKingaku.TabIndex = 28;
			this.tormetoLabelKingaku.Text = "【金額：税抜】";
			this.tormetoLabelKingaku.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// MainForm
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(562, 336);
			this.MinimumSize = new System.Drawing.Size(570, 370);
			this.Name = "MainForm";
			this.OutputSettingsVisible = true;
			this.ProgressBarVisible = true;
			this.ReferVisible = true;
			this.Text = "取引集計表";
			this.tormetoPanel1.ResumeLayout(false);
			this.panel2.ResumeLayout(false);
			this.panelInquiryTable.ResumeLayout(false);
			this.ResumeLayout(false);
			this.PerformLayout();

		}

		#endregion

		private TORMETO.Controls.TormetoRangeDate RangeDate;
		private TORMETO.Controls.TormetoLabel tormetoLabelKingaku;
	}
}
