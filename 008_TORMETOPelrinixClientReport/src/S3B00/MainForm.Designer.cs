namespace TORMETO.Pelrinix.Client.Report.S3B00
{
    partial class MainForm
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.tormetoFlowLayoutPanel2 = new TORMETO.Controls.TormetoFlowLayoutPanel();
            this.RangeDate = new TORMETO.Controls.TormetoRangeDate();
            this.RangeNumberBoxTehaiNo = new TORMETO.Pelrinix.UIParts.PelrinixNumberBox.PelrinixRangeNumberBox();
            this.RangeDateNoki = new TORMETO.Controls.TormetoRangeDate();
            this.tormetoPanel1.SuspendLayout();
            this.panel2.SuspendLayout();
            this.panelInquiryTable.SuspendLayout();
            this.tormetoFlowLayoutPanel2.SuspendLayout();
            this.SuspendLayout();
            // 
            // PelrinixInquiryTable
            // 
            this.PelrinixInquiryTable.Size = new System.Drawing.Size(610, 141);
            // 
            // tormetoPanel1
            // 
            this.tormetoPanel1.Size = new System.Drawing.Size(634, 253);
            // 
            // panel2
            // 
            this.panel2.Controls.Add(this.tormetoFlowLayoutPanel2);
            this.panel2.Size = new System.Drawing.Size(611, 81);
            this.panel2.TabIndex = 0;
            this.panel2.Controls.SetChildIndex(this.ButtonCalc, 0);
            this.panel2.Controls.SetChildIndex(this.tormetoFlowLayoutPanel2, 0);
            // 
            // ButtonCalc
            // 
            this.ButtonCalc.Location = new System.Drawing.Point(527, 0);
            this.ButtonCalc.Margin = new System.Windows.Forms.Padding(0, 6, 0, 0);
            this.ButtonCalc.TabIndex = 2;
            // 
            // panelInquiryTable
            // 
            this.panelInquiryTable.Location = new System.Drawing.Point(12, 100);
            this.panelInquiryTable.Size = new System.Drawing.Size(610, 141);
            // 
            // FunctionBar
            // 
            this.FunctionBar.Location = new System.Drawing.Point(0, 324);
            this.FunctionBar.Size = new System.Drawing.Size(634, 24);
            // 
            // CommandExecute
            // 
            this.CommandExecute.Enabled = false;
            this.CommandExecute.Visible = false;
            // 
            // FunctionZoom
            // 
            this.FunctionZoom.Enabled = false;
            // 
            // tormetoFlowLayoutPanel2
            // 
            this.tormetoFlowLayoutPanel2.AutoSize = true;
            this.tormetoFlowLayoutPanel2.Controls.Add(this.RangeDate);
            this.tormetoFlowLayoutPanel2.Controls.Add(this.RangeNumberBoxTehaiNo);
            this.tormetoFlowLayoutPanel2.Controls.Add(this.RangeDateNoki);
            this.tormetoFlowLayoutPanel2.Location = new System.Drawing.Point(0, 0);
            this.tormetoFlowLayoutPanel2.Name = "tormetoFlowLayoutPanel2";
            this.tormetoFlowLayoutPanel2.Size = new System.Drawing.Size(384, 70);
            this.tormetoFlowLayoutPanel2.TabIndex = 0;
            // 
            // RangeDate
            // 
            this.RangeDate.AllowEmpty = true;
            this.RangeDate.AutoTopMargin = false;
            this.RangeDate.ClientProcess = null;
            this.tormetoFlowLayoutPanel2.SetFlowBreak(this.RangeDate, true);
            this.RangeDate.Holidays = null;
            this.RangeDate.ImeMode = System.Windows.Forms.ImeMode.Disable;
            this.RangeDate.Location = new System.Drawing.Point(0, 0);
            this.RangeDate.MaxLabelLength = 13;
            this.RangeDate.Name = "RangeDate";
            this.RangeDate.RangeGroupBoxText = "発注日(&A)";
            this.RangeDate.RangeGroupBoxVisible = false;
            this.RangeDate.Size = new System.Drawing.Size(384, 20);
            this.RangeDate.TabIndex = 0;
            // 
            // RangeNumberBoxTehaiNo
            // 
            this.tormetoFlowLayoutPanel2.SetFlowBreak(this.RangeNumberBoxTehaiNo, true);
            this.RangeNumberBoxTehaiNo.LabelText = "手配No(&B)";
            this.RangeNumberBoxTehaiNo.Location = new System.Drawing.Point(0, 25);
            this.RangeNumberBoxTehaiNo.Margin = new System.Windows.Forms.Padding(0, 6, 0, 0);
            this.RangeNumberBoxTehaiNo.MaxLabelLength = 13;
            this.RangeNumberBoxTehaiNo.MaxLength = 8;
            this.RangeNumberBoxTehaiNo.MaxLimit = new decimal(new int[] {
            99999999,
            0,
            0,
            0});
            this.RangeNumberBoxTehaiNo.Name = "RangeNumberBoxTehaiNo";
            this.RangeNumberBoxTehaiNo.ShowCalculator = false;
            this.RangeNumberBoxTehaiNo.Size = new System.Drawing.Size(324, 20);
            this.RangeNumberBoxTehaiNo.StatusMsg = null;
            this.RangeNumberBoxTehaiNo.TabIndex = 1;
            this.RangeNumberBoxTehaiNo.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.RangeNumberBoxTehaiNo.TextFrom = "";
            this.RangeNumberBoxTehaiNo.TextTo = "";
            // 
            // RangeDateNoki
            // 
            this.RangeDateNoki.AllowEmpty = true;
            this.RangeDateNoki.AutoTopMargin = false;
            this.RangeDateNoki.ClientProcess = null;
            this.tormetoFlowLayoutPanel2.SetFlowBreak(this.RangeDateNoki, true);
            this.RangeDateNoki.Holidays = null;
            this.RangeDateNoki.ImeMode = System.Windows.Forms.ImeMode.Disable;
            this.RangeDateNoki.Location = new System.Drawing.Point(0, 50);
            this.RangeDateNoki.Margin = new System.Windows.Forms.Padding(0, 6, 0, 0);
            this.RangeDateNoki.MaxLabelLength = 13;
            this.RangeDateNoki.Name = "RangeDateNoki";
            this.RangeDateNoki.RangeGroupBoxText = "納期(&C)";
            this.RangeDateNoki.RangeGroupBoxVisible = false;
            this.RangeDateNoki.Size = new System.Drawing.Size(384, 20);
            this.RangeDateNoki.TabIndex = 2;
            // 
            // MainForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(634, 370);
            this.Margin = new System.Windows.Forms.Padding(2);
            this.MinimumSize = new System.Drawing.Size(650, 408);
            this.Name = "MainForm";
            this.OutputSettingsVisible = true;
            this.ProgressBarVisible = true;
            this.ReferVisible = true;
            this.Text = "手配明細表";
            this.TitleString = "発注先別・手配明細表";
            this.ZoomVisible = true;
            this.Controls.SetChildIndex(this.FunctionBar, 0);
            this.Controls.SetChildIndex(this.tormetoPanel1, 0);
            this.tormetoPanel1.ResumeLayout(false);
            this.panel2.ResumeLayout(false);
            this.panelInquiryTable.ResumeLayout(false);
            this.tormetoFlowLayoutPanel2.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private TORMETO.Controls.TormetoFlowLayoutPanel tormetoFlowLayoutPanel2;
        private TORMETO.Controls.TormetoRangeDate RangeDate;
        private TORMETO.Pelrinix.UIParts.PelrinixNumberBox.PelrinixRangeNumberBox RangeNumberBoxTehaiNo;
        private TORMETO.Controls.TormetoRangeDate RangeDateNoki;
    }
}
