namespace TORMETO.Pelrinix.Client.Report.S6300
{
    partial class MainForm
    {
        /// <summary>
        /// 必要なデザイナー変数です。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// 使用中のリソースをすべてクリーンアップします。
        /// </summary>
        /// <param name="disposing">マネージ リソースを破棄する場合は true</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows フォーム デザイナーで生成されたコード

        private void InitializeComponent()
        {
            this.tormetoFlowLayoutPanel2 = new TORMETO.Controls.TormetoFlowLayoutPanel();
            this.RangeDate = new TORMETO.Controls.TormetoRangeDate();
            this.RangeNumberBoxDen = new TORMETO.Pelrinix.UIParts.PelrinixNumberBox.PelrinixRangeNumberBox();
            this.RangeSeisanDate = new TORMETO.Controls.TormetoRangeDate();
            this.tormetoPanel1.SuspendLayout();
            this.panel2.SuspendLayout();
            this.panelInquiryTable.SuspendLayout();
            this.tormetoFlowLayoutPanel2.SuspendLayout();
            this.SuspendLayout();
            // 
            // PelrinixInquiryTable
            // 
            this.PelrinixInquiryTable.Margin = new System.Windows.Forms.Padding(7, 28, 7, 6);
            this.PelrinixInquiryTable.Size = new System.Drawing.Size(825, 207);
            // 
            // tormetoPanel1
            // 
            this.tormetoPanel1.Margin = new System.Windows.Forms.Padding(4, 2, 4, 2);
            this.tormetoPanel1.Padding = new System.Windows.Forms.Padding(21, 19, 21, 19);
            this.tormetoPanel1.Size = new System.Drawing.Size(857, 316);
            // 
            // panel2
            // 
            this.panel2.Controls.Add(this.tormetoFlowLayoutPanel2);
            this.panel2.Margin = new System.Windows.Forms.Padding(0, 24, 0, 6);
            this.panel2.Size = new System.Drawing.Size(825, 86);
            this.panel2.Controls.SetChildIndex(this.ButtonCalc, 0);
            this.panel2.Controls.SetChildIndex(this.tormetoFlowLayoutPanel2, 0);
            // 
            // ButtonCalc
            // 
            this.ButtonCalc.Location = new System.Drawing.Point(713, 0);
            this.ButtonCalc.Size = new System.Drawing.Size(112, 25);
            this.ButtonCalc.TabIndex = 1;
            // 
            // panelInquiryTable
            // 
            this.panelInquiryTable.Location = new System.Drawing.Point(16, 108);
            this.panelInquiryTable.Margin = new System.Windows.Forms.Padding(0, 35, 0, 0);
            this.panelInquiryTable.Size = new System.Drawing.Size(825, 207);
            // 
            // FunctionBar
            // 
            this.FunctionBar.Location = new System.Drawing.Point(0, 382);
            this.FunctionBar.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.FunctionBar.Size = new System.Drawing.Size(857, 30);
            // 
            // FunctionZoom
            // 
            this.FunctionZoom.Visible = true;
            // 
            // tormetoFlowLayoutPanel2
            // 
            this.tormetoFlowLayoutPanel2.AutoSize = true;
            this.tormetoFlowLayoutPanel2.Controls.Add(this.RangeDate);
            this.tormetoFlowLayoutPanel2.Controls.Add(this.RangeNumberBoxDen);
            this.tormetoFlowLayoutPanel2.Controls.Add(this.RangeSeisanDate);
            this.tormetoFlowLayoutPanel2.Location = new System.Drawing.Point(0, 0);
            this.tormetoFlowLayoutPanel2.Name = "tormetoFlowLayoutPanel2";
            this.tormetoFlowLayoutPanel2.Size = new System.Drawing.Size(402, 70);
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
            this.RangeDate.MaxLabelLength = 16;
            this.RangeDate.Name = "RangeDate";
            this.RangeDate.RangeGroupBoxText = "支払日(&A)";
            this.RangeDate.RangeGroupBoxVisible = false;
            this.RangeDate.Size = new System.Drawing.Size(402, 20);
            this.RangeDate.TabIndex = 0;
            // 
            // RangeNumberBoxDen
            // 
            this.tormetoFlowLayoutPanel2.SetFlowBreak(this.RangeNumberBoxDen, true);
            this.RangeNumberBoxDen.LabelText = "伝票No(&B)";
            this.RangeNumberBoxDen.Location = new System.Drawing.Point(0, 25);
            this.RangeNumberBoxDen.Margin = new System.Windows.Forms.Padding(0, 6, 0, 0);
            this.RangeNumberBoxDen.MaxLabelLength = 16;
            this.RangeNumberBoxDen.MaxLength = 8;
            this.RangeNumberBoxDen.MaxLimit = new decimal(new int[] {
            99999999,
            0,
            0,
            0});
            this.RangeNumberBoxDen.Name = "RangeNumberBoxDen";
            this.RangeNumberBoxDen.ShowCalculator = false;
            this.RangeNumberBoxDen.Size = new System.Drawing.Size(342, 20);
            this.RangeNumberBoxDen.StatusMsg = null;
            this.RangeNumberBoxDen.TabIndex = 1;
            this.RangeNumberBoxDen.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.RangeNumberBoxDen.TextFrom = "";
            this.RangeNumberBoxDen.TextTo = "";
            // 
            // RangeSeisanDate
            // 
            this.RangeSeisanDate.AllowEmpty = true;
            this.RangeSeisanDate.AutoTopMargin = false;
            this.RangeSeisanDate.ClientProcess = null;
            this.tormetoFlowLayoutPanel2.SetFlowBreak(this.RangeSeisanDate, true);
            this.RangeSeisanDate.Holidays = null;
            this.RangeSeisanDate.ImeMode = System.Windows.Forms.ImeMode.Disable;
            this.RangeSeisanDate.Location = new System.Drawing.Point(0, 50);
            this.RangeSeisanDate.Margin = new System.Windows.Forms.Padding(0, 6, 0, 0);
            this.RangeSeisanDate.MaxLabelLength = 16;
            this.RangeSeisanDate.Name = "RangeSeisanDate";
            this.RangeSeisanDate.RangeGroupBoxText = "対象精算日(&C)";
            this.RangeSeisanDate.RangeGroupBoxVisible = false;
            this.RangeSeisanDate.Size = new System.Drawing.Size(402, 20);
            this.RangeSeisanDate.TabIndex = 2;
            // 
            // MainForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 15F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(857, 535);
            this.Margin = new System.Windows.Forms.Padding(5, 6, 5, 6);
            this.MinimumSize = new System.Drawing.Size(865, 567);
            this.Name = "MainForm";
            this.ProgressBarVisible = true;
            this.ReferVisible = true;
            this.Text = "支払明細表";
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
        private TORMETO.Controls.TormetoRangeDate RangeSeisanDate;
        private TORMETO.Pelrinix.UIParts.PelrinixNumberBox.PelrinixRangeNumberBox RangeNumberBoxDen;
    }
}
