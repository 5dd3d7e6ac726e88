namespace TORMETO.Pelrinix.Client.Report.S6800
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

        #region SubForm 生成code

        private void InitializeComponent()
        {
            this.FlowLayoutPanelAbove = new TORMETO.Controls.TormetoFlowLayoutPanel();
            this.LabeledDateSeikyubi = new TORMETO.Controls.TormetoLabeledDate();
            this.RangeCodeSetKoza = new TORMETO.Pelrinix.UIParts.Code.PelrinixRangeCodeSet();
            this.tormetoFlowLayoutPanelAbove2 = new TORMETO.Controls.TormetoFlowLayoutPanel();
            this.tormetoPanel1.SuspendLayout();
            this.panel2.SuspendLayout();
            this.panelInquiryTable.SuspendLayout();
            this.FlowLayoutPanelAbove.SuspendLayout();
            this.tormetoFlowLayoutPanelAbove2.SuspendLayout();
            this.SuspendLayout();
            //
            // pelrinixInquiryTable
            //
            this.PelrinixInquiryTable.Size = new System.Drawing.Size(904, 288);
            this.PelrinixInquiryTable.SplitterDistance = 160;
            //
            // tormetoPanel1
            //
            this.tormetoPanel1.Size = new System.Drawing.Size(925, 418);
            //
            // panel2
            //
            this.panel2.Controls.Add(this.FlowLayoutPanelAbove);
            this.panel2.Controls.Add(this.tormetoFlowLayoutPanelAbove2);
            this.panel2.Size = new System.Drawing.Size(904, 50);
            this.panel2.Controls.SetChildIndex(this.ButtonCalc, 0);
            this.panel2.Controls.SetChildIndex(this.tormetoFlowLayoutPanelAbove2, 0);
            this.panel2.Controls.SetChildIndex(this.FlowLayoutPanelAbove, 0);
            //
            // ButtonCalc
            //
            this.ButtonCalc.Location = new System.Drawing.Point(817, 0);
            //
            // panelInquiryTable
            //
            this.panelInquiryTable.Size = new System.Drawing.Size(904, 288);
            //
            // Function
            //
            this.FunctionBar.Location = new System.Drawing.Point(0, 484);
            this.FunctionBar.Size = new System.Drawing.Size(925, 24);
            //
            // FlowLayoutPanelAbove
            //
            this.FlowLayoutPanelAbove.AutoSize = true;
            this.FlowLayoutPanelAbove.Controls.Add(this.LabeledDateSeikyubi);
            this.FlowLayoutPanelAbove.Location = new System.Drawing.Point(0, 0);
            this.FlowLayoutPanelAbove.Name = "FlowLayoutPanelAbove";
            this.FlowLayoutPanelAbove.Size = new System.Drawing.Size(220, 20);
            this.FlowLayoutPanelAbove.TabIndex = 0;
            //
            // LabeledDateSeikyubi
            //
            this.LabeledDateSeikyubi.ClientProcess = null;
            this.LabeledDateSeikyubi.Holidays = null;
            this.LabeledDateSeikyubi.LabelText = "記録請求日(&A)";
            this.LabeledDateSeikyubi.Location = new System.Drawing.Point(6, 0);
            this.LabeledDateSeikyubi.Margin = new System.Windows.Forms.Padding(6, 0, 0, 0);
            this.LabeledDateSeikyubi.MaxLabelLength = 16;
            this.LabeledDateSeikyubi.Name = "LabeledDateSeikyubi";
            this.LabeledDateSeikyubi.Size = new System.Drawing.Size(214, 20);
            this.LabeledDateSeikyubi.TabIndex = 1;
            //
            // RangeCodeSetKoza
            //
            this.RangeCodeSetKoza.AllowCodeTextFlags = TORMETO.Controls.AllowTextFlags.Numeric;
            this.RangeCodeSetKoza.AutoTopMargin = false;
            this.RangeCodeSetKoza.ClientProcess = null;
            this.RangeCodeSetKoza.FillZeroFlag = true;
            this.tormetoFlowLayoutPanelAbove2.SetFlowBreak(this.RangeCodeSetKoza, true);
            this.RangeCodeSetKoza.ImeMode = System.Windows.Forms.ImeMode.Disable;
            this.RangeCodeSetKoza.LimitLength = 2;
            this.RangeCodeSetKoza.Location = new System.Drawing.Point(6, 0);
            this.RangeCodeSetKoza.Margin = new System.Windows.Forms.Padding(6, 0, 0, 0);
            this.RangeCodeSetKoza.MaxCodeLength = 5;
            this.RangeCodeSetKoza.MaxLabelLength = 16;
            this.RangeCodeSetKoza.MaxNameLength = 33;
            this.RangeCodeSetKoza.Name = "RangeCodeSetKoza";
            this.RangeCodeSetKoza.RangeGroupBoxText = "会社口座(&B)";
            this.RangeCodeSetKoza.RangeGroupBoxVisible = false;
            this.RangeCodeSetKoza.Size = new System.Drawing.Size(618, 20);
            this.RangeCodeSetKoza.TabIndex = 2;
            this.RangeCodeSetKoza.TrimEndMode = true;
            this.RangeCodeSetKoza.TrimStartMode = true;
            this.RangeCodeSetKoza.ClickFromReferButton2 += new System.EventHandler<System.ComponentModel.CancelEventArgs>(this.RangeCodeSetKoza_ClickFromReferButton2);
            this.RangeCodeSetKoza.ClickToReferButton2 += new System.EventHandler<System.ComponentModel.CancelEventArgs>(this.RangeCodeSetKoza_ClickToReferButton2);
            this.RangeCodeSetKoza.FromCodeTextValidating2 += new System.EventHandler<TORMETO.Controls.ValidatingEventArgs>(this.RangeCodeSetKoza_FromCodeTextValidating2);
            this.RangeCodeSetKoza.ToCodeTextValidating2 += new System.EventHandler<TORMETO.Controls.ValidatingEventArgs>(this.RangeCodeSetKoza_ToCodeTextValidating2);
            //
            // tormetoFlowLayoutPanelAbove2
            //
            this.tormetoFlowLayoutPanelAbove2.AutoSize = true;
            this.tormetoFlowLayoutPanelAbove2.Controls.Add(this.RangeCodeSetKoza);
            this.tormetoFlowLayoutPanelAbove2.Location = new System.Drawing.Point(0, 26);
            this.tormetoFlowLayoutPanelAbove2.Name = "tormetoFlowLayoutPanelAbove2";
            this.tormetoFlowLayoutPanelAbove2.Size = new System.Drawing.Size(624, 20);
            this.tormetoFlowLayoutPanelAbove2.TabIndex = 2;
            //
            // MainForm
            //
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(925, 530);
            this.MinimumSize = new System.Drawing.Size(875, 490);
            this.Name = "MainForm";
            this.ProgressBarVisible = true;
            this.ReferVisible = true;
            this.SplitterDistance = 160;
            this.Text = "発生記録請求データの作成（電債）";
            this.TreeViewAfterSelect += new System.EventHandler(this.MainForm_TreeViewAfterSelect_1);
            this.Controls.SetChildIndex(this.FunctionBar, 0);
            this.Controls.SetChildIndex(this.tormetoPanel1, 0);
            this.tormetoPanel1.ResumeLayout(false);
            this.panel2.ResumeLayout(false);
            this.panelInquiryTable.ResumeLayout(false);
            this.FlowLayoutPanelAbove.ResumeLayout(false);
            this.tormetoFlowLayoutPanelAbove2.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private TORMETO.Controls.TormetoFlowLayoutPanel FlowLayoutPanelAbove;
        private TORMETO.Controls.TormetoLabeledDate LabeledDateSeikyubi;
        private TORMETO.Pelrinix.UIParts.Code.PelrinixRangeCodeSet RangeCodeSetKoza;
        private TORMETO.Controls.TormetoFlowLayoutPanel tormetoFlowLayoutPanelAbove2;

    }
}
