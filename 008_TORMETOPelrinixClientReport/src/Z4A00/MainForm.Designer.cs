namespace TORMETO.Pelrinix.Client.Report.Z4A00
{
    partial class MainForm
    {
        private TORMETO.Controls.TormetoFlowLayoutPanel tormetoFlowLayoutPanel2;
        private TORMETO.Controls.TormetoRangeDate RangeDateUriagebi;
        private TORMETO.Controls.TormetoRangeDate RangeDateShirebi;

        #region Designer generated code

        private void InitializeComponent()
        {
            this.tormetoFlowLayoutPanel2 = new TORMETO.Controls.TormetoFlowLayoutPanel();
            this.RangeDateUriagebi = new TORMETO.Controls.TormetoRangeDate();
            this.RangeDateShirebi = new TORMETO.Controls.TormetoRangeDate();
            this.tormetoPanel1.SuspendLayout();
            this.panel2.SuspendLayout();
            this.panelInquiryTable.SuspendLayout();
            this.tormetoFlowLayoutPanel2.SuspendLayout();
            this.SuspendLayout();
            //
            // PelrinixInquiryTable
            //
            this.PelrinixInquiryTable.Size = new System.Drawing.Size(560, 381);
            //
            // tormetoPanel1
            //
            this.tormetoPanel1.Controls.Add(this.tormetoFlowLayoutPanel2);
            this.tormetoPanel1.Size = new System.Drawing.Size(584, 461);
            this.tormetoPanel1.Controls.SetChildIndex(this.panelInquiryTable, 0);
            this.tormetoPanel1.Controls.SetChildIndex(this.panel2, 0);
            this.tormetoPanel1.Controls.SetChildIndex(this.tormetoFlowLayoutPanel2, 0);
            //
            // panel2
            //
            this.panel2.Size = new System.Drawing.Size(560, 52);
            //
            // ButtonCalc
            //
            this.ButtonCalc.Location = new System.Drawing.Point(476, 0);
            this.ButtonCalc.TabIndex = 0;
            //
            // panelInquiryTable
            //
            this.panelInquiryTable.Location = new System.Drawing.Point(12, 68);
            this.panelInquiryTable.Size = new System.Drawing.Size(560, 381);
            //
            // FunctionBar
            //
            this.FunctionBar.Location = new System.Drawing.Point(0, 532);
            this.FunctionBar.Size = new System.Drawing.Size(584, 24);
            this.FunctionZoom.Visible = true;
            //
            // tormetoFlowLayoutPanel2
            //
            this.tormetoFlowLayoutPanel2.Controls.Add(this.RangeDateUriagebi);
            this.tormetoFlowLayoutPanel2.Controls.Add(this.RangeDateShirebi);
            this.tormetoFlowLayoutPanel2.Location = new System.Drawing.Point(12, 12);
            this.tormetoFlowLayoutPanel2.Name = "tormetoFlowLayoutPanel2";
            this.tormetoFlowLayoutPanel2.Size = new System.Drawing.Size(436, 45);
            this.tormetoFlowLayoutPanel2.TabIndex = 1;
            //
            // RangeDateUriagebi
            //
            this.RangeDateUriagebi.AllowEmpty = true;
            this.RangeDateUriagebi.AutoTopMargin = false;
            this.RangeDateUriagebi.ClientProcess = null;
            this.tormetoFlowLayoutPanel2.SetFlowBreak(this.RangeDateUriagebi, true);
            this.RangeDateUriagebi.Holidays = null;
            this.RangeDateUriagebi.ImeMode = System.Windows.Forms.ImeMode.Disable;
            this.RangeDateUriagebi.Location = new System.Drawing.Point(0, 0);
            this.RangeDateUriagebi.Margin = new System.Windows.Forms.Padding(0, 0, 0, 6);
            this.RangeDateUriagebi.MaxLabelLength = 10;
            this.RangeDateUriagebi.Name = "RangeDateUriagebi";
            this.RangeDateUriagebi.RangeGroupBoxText = "売上日(&A)";
            this.RangeDateUriagebi.RangeGroupBoxVisible = false;
            this.RangeDateUriagebi.Size = new System.Drawing.Size(366, 20);
            this.RangeDateUriagebi.TabIndex = 1;
            //
            // RangeDateShirebi
            //
            this.RangeDateShirebi.AllowEmpty = true;
            this.RangeDateShirebi.AutoTopMargin = false;
            this.RangeDateShirebi.ClientProcess = null;
            this.RangeDateShirebi.Holidays = null;
            this.RangeDateShirebi.ImeMode = System.Windows.Forms.ImeMode.Disable;
            this.RangeDateShirebi.Location = new System.Drawing.Point(0, 25);
            this.RangeDateShirebi.MaxLabelLength = 10;
            this.RangeDateShirebi.Name = "RangeDateShirebi";
            this.RangeDateShirebi.RangeGroupBoxText = "仕入日(&B)";
            this.RangeDateShirebi.RangeGroupBoxVisible = false;
            this.RangeDateShirebi.Size = new System.Drawing.Size(366, 20);
            this.RangeDateShirebi.TabIndex = 2;
            //
            // MainForm
            //
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(584, 578);
            this.MinimumSize = new System.Drawing.Size(600, 350);
            this.Name = "MainForm";
            this.OutputSettingsVisible = true;
            this.ProgressBarVisible = true;
            this.ReferVisible = true;
            this.Text = "売上・仕入伝票一覧表";
            this.TitleString = "売上・仕入伝票一覧表";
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
    }
}
