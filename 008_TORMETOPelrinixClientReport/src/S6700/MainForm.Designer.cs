namespace TORMETO.Pelrinix.Client.Report.S6700
{
    partial class MainForm
    {
        /// <summary>
        /// 必要なデザイナ変数です。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        #region Windows フォーム デザイナで生成されたコード

        /// <summary>
        /// 破棄処理
        /// </summary>
        /// <param name="disposing">マネージ リソースを破棄する場合は true を、破棄しない場合は false を指定します。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// デザイナー サポートに必要なメソッドです。このメソッドの内容を 
        /// コード エディタで変更しないでください。
        /// </summary>
        private void InitializeComponent()
        {
            this.tormetoFlowLayoutPanel1 = new TORMETO.Controls.TormetoFlowLayoutPanel();
            this.LabeledDateFurikomibi = new TORMETO.Controls.TormetoLabeledDate();
            this.tormetoFlowLayoutPanel2 = new TORMETO.Controls.TormetoFlowLayoutPanel();
            this.RangeCodeSetKoza = new TORMETO.Pelrinix.UIParts.Code.PelrinixRangeCodeSet();
            this.tormetoPanel1.SuspendLayout();
            this.panel2.SuspendLayout();
            this.panelInquiryTable.SuspendLayout();
            this.tormetoFlowLayoutPanel1.SuspendLayout();
            this.tormetoFlowLayoutPanel2.SuspendLayout();
            this.SuspendLayout();
            // 
            // tormetoPanel1
            // 
            this.tormetoPanel1.Size = new System.Drawing.Size(925, 413);
            // 
            // panel2
            // 
            this.panel2.Controls.Add(this.tormetoFlowLayoutPanel2);
            this.panel2.Controls.Add(this.tormetoFlowLayoutPanel1);
            this.panel2.Size = new System.Drawing.Size(904, 50);
            this.panel2.Controls.SetChildIndex(this.ButtonCalc, 0);
            this.panel2.Controls.SetChildIndex(this.tormetoFlowLayoutPanel1, 0);
            this.panel2.Controls.SetChildIndex(this.tormetoFlowLayoutPanel2, 0);
            // 
            // ButtonCalc
            // 
            this.ButtonCalc.Location = new System.Drawing.Point(820, 0);

            // 
            // panelInquiryTable
            // 
            this.panelInquiryTable.Size = new System.Drawing.Size(901, 326);
            // 
            // FunctionBar
            // 
            this.FunctionBar.Location = new System.Drawing.Point(0, 484);
            this.FunctionBar.Size = new System.Drawing.Size(925, 24);
            // 
            // PelrinixInquiryTable
            // 
            this.PelrinixInquiryTable.Size = new System.Drawing.Size(901, 326);
            this.PelrinixInquiryTable.SplitterDistance = 160;
            this.PelrinixInquiryTable.TabIndex = 5;
            // 
            // tormetoFlowLayoutPanel1
            // 
            this.tormetoFlowLayoutPanel1.AutoSize = true;
            this.tormetoFlowLayoutPanel1.Controls.Add(this.LabeledDateFurikomibi);
            this.tormetoFlowLayoutPanel1.Location = new System.Drawing.Point(0, 0);
            this.tormetoFlowLayoutPanel1.Name = "tormetoFlowLayoutPanel1";
            this.tormetoFlowLayoutPanel1.Size = new System.Drawing.Size(220, 20);
            this.tormetoFlowLayoutPanel1.TabIndex = 0;
            // 
            // LabeledDateFurikomibi
            // 
            this.LabeledDateFurikomibi.ClientProcess = null;
            this.tormetoFlowLayoutPanel1.SetFlowBreak(this.LabeledDateFurikomibi, true);
            this.LabeledDateFurikomibi.Holidays = null;
            this.LabeledDateFurikomibi.LabelText = "振込日(&A)";
            this.LabeledDateFurikomibi.Location = new System.Drawing.Point(6, 0);
            this.LabeledDateFurikomibi.Margin = new System.Windows.Forms.Padding(6, 0, 0, 0);
            this.LabeledDateFurikomibi.MaxLabelLength = 16;
            this.LabeledDateFurikomibi.Name = "LabeledDateFurikomibi";
            this.LabeledDateFurikomibi.Size = new System.Drawing.Size(214, 20);
            this.LabeledDateFurikomibi.TabIndex = 1;
            // 
            // tormetoFlowLayoutPanel2
            // 
            this.tormetoFlowLayoutPanel2.AutoSize = true;
            this.tormetoFlowLayoutPanel2.Controls.Add(this.RangeCodeSetKoza);
            this.tormetoFlowLayoutPanel2.Location = new System.Drawing.Point(0, 26);
            this.tormetoFlowLayoutPanel2.Name = "tormetoFlowLayoutPanel2";
            this.tormetoFlowLayoutPanel2.Size = new System.Drawing.Size(624, 20);
            this.tormetoFlowLayoutPanel2.TabIndex = 2;
            // 
            // RangeCodeSetKoza
            // 
            this.RangeCodeSetKoza.AllowCodeTextFlags = TORMETO.Controls.AllowTextFlags.AlphaNmericWidth;
            this.RangeCodeSetKoza.AutoTopMargin = false;
            this.RangeCodeSetKoza.ClientProcess = null;
            this.RangeCodeSetKoza.FillZeroFlag = true;
            this.tormetoFlowLayoutPanel2.SetFlowBreak(this.RangeCodeSetKoza, true);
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
            this.Text = "支払明細書照会";
            this.TreeViewAfterSelect += new System.EventHandler(this.MainForm_TreeViewAfterSelect);
            this.Controls.SetChildIndex(this.FunctionBar, 0);
            this.Controls.SetChildIndex(this.tormetoPanel1, 0);
            this.tormetoPanel1.ResumeLayout(false);
            this.panel2.ResumeLayout(false);
            this.panelInquiryTable.ResumeLayout(false);
            this.tormetoFlowLayoutPanel1.ResumeLayout(false);
            this.tormetoFlowLayoutPanel2.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
            
        }

        #endregion

        private TORMETO.Controls.TormetoFlowLayoutPanel tormetoFlowLayoutPanel1;
        private TORMETO.Controls.TormetoFlowLayoutPanel tormetoFlowLayoutPanel2;
        private Pelrinix.UIParts.Code.PelrinixRangeCodeSet RangeCodeSetKoza;
        private Controls.TormetoLabeledDate LabeledDateFurikomibi;
    }
}
