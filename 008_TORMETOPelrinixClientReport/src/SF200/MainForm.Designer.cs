namespace TORMETO.Pelrinix.Client.Report.SF200
{
    partial class MainForm
    {
        private System.ComponentModel.IContainer components = null;

        private TORMETO.Controls.TormetoRangeDate RangeDate;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows フォーム デザイナで生成されたコード

        private void InitializeComponent()
        {
            this.RangeDate = new TORMETO.Controls.TormetoRangeDate();
            this.tormetoPanel1.SuspendLayout();
            this.panel2.SuspendLayout();
            this.panelInquiryTable.SuspendLayout();
            this.SuspendLayout();
            // 
            // tormetoPanel1
            // 
            this.tormetoPanel1.Size = new System.Drawing.Size(662, 211);
            // 
            // panel2
            // 
            this.panel2.Controls.Add(this.RangeDate);
            this.panel2.Size = new System.Drawing.Size(638, 24);
            this.panel2.Controls.SetChildIndex(this.ButtonCalc, 0);
            this.panel2.Controls.SetChildIndex(this.RangeDate, 0);
            // 
            // ButtonCalc
            // 
            this.ButtonCalc.Location = new System.Drawing.Point(554, 0);
            this.ButtonCalc.TabIndex = 2;
            // 
            // panelInquiryTable
            // 
            this.panelInquiryTable.Location = new System.Drawing.Point(12, 50);
            this.panelInquiryTable.Size = new System.Drawing.Size(638, 149);
            // 
            // FunctionBar
            // 
            this.FunctionBar.Location = new System.Drawing.Point(0, 270);
            this.FunctionBar.Size = new System.Drawing.Size(662, 24);
            // 
            // PelrinixInquiryTable
            // 
            this.PelrinixInquiryTable.Size = new System.Drawing.Size(638, 149);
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
            this.RangeDate.RangeGroupBoxText = "振替日(&A)";
            this.RangeDate.RangeGroupBoxVisible = false;
            this.RangeDate.Size = new System.Drawing.Size(366, 20);
            this.RangeDate.TabIndex = 0;
            // 
            // MainForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(662, 316);
            this.MinimumSize = new System.Drawing.Size(670, 350);
            this.Name = "MainForm";
            this.OutputSettingsVisible = true;
            this.ProgressBarVisible = true;
            this.ReferVisible = true;
            this.Text = "振替明細表";
            this.TitleString = "出荷倉庫別・振替明細表";
            this.ZoomVisible = true;
            this.tormetoPanel1.ResumeLayout(false);
            this.panel2.ResumeLayout(false);
            this.panelInquiryTable.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
    }
}
