namespace TORMETO.Pelrinix.Client.Report.S6C00
{
    partial class MainForm
    {
        /// <summary>
        /// 必要なデザイナー変数です。
        /// </summary>
        private System.ComponentModel.IContainer components;

        private TORMETO.Controls.TormetoRangeDate RangeDate;

        /// <summary>
        /// 使用中のリソースをすべてクリーンアップします。
        /// </summary>
        /// <param name="disposing">マネージ リソースが破棄される場合 true、破棄されない場合は false です。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows フォーム デザイナーで生成されたコード

        /// <summary>
        /// デザイナー サポートに必要なメソッドです。
        /// </summary>
        private void InitializeComponent()
        {
            this.RangeDate = new TORMETO.Controls.TormetoRangeDate();
            this.tormetoPanel1.SuspendLayout();
            this.panel2.SuspendLayout();
            this.panelInquiryTable.SuspendLayout();
            this.SuspendLayout();
            // 
            // PelrinixInquiryTable
            // 
            this.PelrinixInquiryTable.Size = new System.Drawing.Size(610, 145);
            // 
            // tormetoPanel1
            // 
            this.tormetoPanel1.Size = new System.Drawing.Size(634, 207);
            // 
            // panel2
            // 
            this.panel2.Controls.Add(this.RangeDate);
            this.panel2.Size = new System.Drawing.Size(610, 29);
            this.panel2.Controls.SetChildIndex(this.ButtonCalc, 0);
            this.panel2.Controls.SetChildIndex(this.RangeDate, 0);
            // 
            // ButtonCalc
            // 
            this.ButtonCalc.Location = new System.Drawing.Point(526, 0);
            this.ButtonCalc.Margin = new System.Windows.Forms.Padding(0, 6, 0, 0);
            this.ButtonCalc.TabIndex = 2;
            // 
            // panelInquiryTable
            // 
            this.panelInquiryTable.Location = new System.Drawing.Point(12, 50);
            this.panelInquiryTable.Size = new System.Drawing.Size(610, 145);
            // 
            // FunctionBar
            // 
            this.FunctionBar.Location = new System.Drawing.Point(0, 274);
            this.FunctionBar.Size = new System.Drawing.Size(634, 24);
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
            this.RangeDate.RangeGroupBoxText = "仕入日(&A)";
            this.RangeDate.RangeGroupBoxVisible = false;
            this.RangeDate.Size = new System.Drawing.Size(366, 20);
            this.RangeDate.TabIndex = 0;
            // 
            // MainForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(634, 320);
            this.MinimumSize = new System.Drawing.Size(650, 358);
            this.Name = "MainForm";
            this.OutputSettingsVisible = true;
            this.ProgressBarVisible = true;
            this.ReferVisible = true;
            this.Text = "未払仕入明細表";
            this.TitleString = "未払仕入明細表";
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
