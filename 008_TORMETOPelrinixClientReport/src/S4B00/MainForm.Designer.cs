namespace TORMETO.Pelrinix.Client.Report.S4B00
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

        /// <summary>
        /// デザイナー サポートに必要なメソッドです。
        /// </summary>
        private void InitializeComponent()
        {
            this.tormetoFlowLayoutPanel2 = new TORMETO.Controls.TormetoFlowLayoutPanel();
            this.RangeDate = new TORMETO.Controls.TormetoRangeDate();
            this.MultiRadioButton = new TORMETO.Controls.TormetoMultiRadioButton();
            this.MultiRadioButtonDenku = new TORMETO.Controls.TormetoMultiRadioButton();
            this.tormetoLabelKingaku = new TORMETO.Controls.TormetoLabel();
            this.tormetoPanel1.SuspendLayout();
            this.panel2.SuspendLayout();
            this.panelInquiryTable.SuspendLayout();
            this.tormetoFlowLayoutPanel2.SuspendLayout();
            this.SuspendLayout();
            // 
            // PelrinixInquiryTable
            // 
            this.PelrinixInquiryTable.Size = new System.Drawing.Size(661, 370);
            // 
            // tormetoPanel1
            // 
            this.tormetoPanel1.Size = new System.Drawing.Size(684, 480);
            // 
            // panel2
            // 
            this.panel2.Controls.Add(this.tormetoLabelKingaku);
            this.panel2.Controls.Add(this.tormetoFlowLayoutPanel2);
            this.panel2.Size = new System.Drawing.Size(661, 86);
            this.panel2.Controls.SetChildIndex(this.ButtonCalc, 0);
            this.panel2.Controls.SetChildIndex(this.tormetoFlowLayoutPanel2, 0);
            this.panel2.Controls.SetChildIndex(this.tormetoLabelKingaku, 0);
            // 
            // ButtonCalc
            // 
            this.ButtonCalc.Location = new System.Drawing.Point(577, 0);
            this.ButtonCalc.Margin = new System.Windows.Forms.Padding(0, 6, 0, 0);
            this.ButtonCalc.TabIndex = 2;
            // 
            // panelInquiryTable
            // 
            this.panelInquiryTable.Location = new System.Drawing.Point(12, 98);
            this.panelInquiryTable.Size = new System.Drawing.Size(661, 370);
            // 
            // FunctionBar
            // 
            this.FunctionBar.Location = new System.Drawing.Point(0, 551);
            // 
            // tormetoFlowLayoutPanel2
            // 
            this.tormetoFlowLayoutPanel2.AutoSize = true;
            this.tormetoFlowLayoutPanel2.Controls.Add(this.RangeDate);
            this.tormetoFlowLayoutPanel2.Controls.Add(this.MultiRadioButton);
            this.tormetoFlowLayoutPanel2.Controls.Add(this.MultiRadioButtonDenku);
            this.tormetoFlowLayoutPanel2.Location = new System.Drawing.Point(0, 0);
            this.tormetoFlowLayoutPanel2.Name = "tormetoFlowLayoutPanel2";
            this.tormetoFlowLayoutPanel2.Size = new System.Drawing.Size(410, 70);
            this.tormetoFlowLayoutPanel2.TabIndex = 0;
            // 
            // RangeDate
            // 
            this.RangeDate.AllowEmpty = true;
            this.RangeDate.AutoTopMargin = false;
            this.RangeDate.CalendarStyle = TORMETO.Controls.CalendarStyle.Wareki;
            this.RangeDate.ClientProcess = null;
            this.tormetoFlowLayoutPanel2.SetFlowBreak(this.RangeDate, true);
            this.RangeDate.Holidays = null;
            this.RangeDate.ImeMode = System.Windows.Forms.ImeMode.Disable;
            this.RangeDate.Location = new System.Drawing.Point(0, 0);
            this.RangeDate.MaxLabelLength = 12;
            this.RangeDate.Name = "RangeDate";
            this.RangeDate.RangeGroupBoxText = "仕入日(&A)";
            this.RangeDate.RangeGroupBoxVisible = false;
            this.RangeDate.Size = new System.Drawing.Size(410, 20);
            this.RangeDate.TabIndex = 0;
            // 
            // MultiRadioButton
            // 
            this.MultiRadioButton.AutoTopMargin = false;
            this.MultiRadioButton.BindingEntity = null;
            this.MultiRadioButton.ClientProcess = null;
            this.tormetoFlowLayoutPanel2.SetFlowBreak(this.MultiRadioButton, true);
            this.MultiRadioButton.ItemList.Add(new TORMETO.Controls.TormetoMultiRadioButton.Item("0", "仕入", 8, ""));
            this.MultiRadioButton.ItemList.Add(new TORMETO.Controls.TormetoMultiRadioButton.Item("0", "仕入以外", 12, ""));
            this.MultiRadioButton.Location = new System.Drawing.Point(0, 25);
            this.MultiRadioButton.Margin = new System.Windows.Forms.Padding(0, 6, 0, 0);
            this.MultiRadioButton.MaxLabelLength = 12;
            this.MultiRadioButton.Name = "MultiRadioButton";
            this.MultiRadioButton.Size = new System.Drawing.Size(206, 20);
            this.MultiRadioButton.TabIndex = 1;
            this.MultiRadioButton.TargetProperty = null;
            this.MultiRadioButton.Text = "科目(&K)";
            this.MultiRadioButton.SelectedValueChanged += new System.EventHandler(this.MultiRadioButton_SelectedValueChanged);
            // 
            // MultiRadioButtonDenku
            // 
            this.MultiRadioButtonDenku.AutoTopMargin = false;
            this.MultiRadioButtonDenku.BindingEntity = null;
            this.MultiRadioButtonDenku.ClientProcess = null;
            this.MultiRadioButtonDenku.ItemList.Add(new TORMETO.Controls.TormetoMultiRadioButton.Item("0", "掛買", 8, ""));
            this.MultiRadioButtonDenku.ItemList.Add(new TORMETO.Controls.TormetoMultiRadioButton.Item("0", "現金", 8, ""));
            this.MultiRadioButtonDenku.ItemList.Add(new TORMETO.Controls.TormetoMultiRadioButton.Item("0", "カード", 10, ""));
            this.MultiRadioButtonDenku.ItemList.Add(new TORMETO.Controls.TormetoMultiRadioButton.Item("0", "その他", 10, ""));
            this.MultiRadioButtonDenku.ItemList.Add(new TORMETO.Controls.TormetoMultiRadioButton.Item("0", "内製", 8, ""));
            this.MultiRadioButtonDenku.ItemList.Add(new TORMETO.Controls.TormetoMultiRadioButton.Item("0", "契約", 8, ""));
            this.MultiRadioButtonDenku.Location = new System.Drawing.Point(0, 50);
            this.MultiRadioButtonDenku.Margin = new System.Windows.Forms.Padding(0, 6, 0, 0);
            this.MultiRadioButtonDenku.MaxLabelLength = 12;
            this.MultiRadioButtonDenku.Name = "MultiRadioButtonDenku";
            this.MultiRadioButtonDenku.Size = new System.Drawing.Size(398, 20);
            this.MultiRadioButtonDenku.TabIndex = 2;
            this.MultiRadioButtonDenku.TargetProperty = null;
            this.MultiRadioButtonDenku.Text = "出力対象(&D)";
            this.MultiRadioButtonDenku.SelectedValueChanged += new System.EventHandler(this.MultiRadioButtonDenku_SelectedValueChanged);
            // 
            // tormetoLabelKingaku
            // 
            this.tormetoLabelKingaku.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.tormetoLabelKingaku.ForeColor = System.Drawing.Color.Blue;
            this.tormetoLabelKingaku.Location = new System.Drawing.Point(564, 66);
            this.tormetoLabelKingaku.Margin = new System.Windows.Forms.Padding(0, 18, 0, 0);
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
            this.ClientSize = new System.Drawing.Size(684, 597);
            this.MinimumSize = new System.Drawing.Size(570, 397);
            this.Name = "MainForm";
            this.OutputSettingsVisible = true;
            this.ProgressBarVisible = true;
            this.ReferVisible = true;
            this.Text = "仕入集計表-仕入先別・仕入集計表";
            this.TitleString = "仕入先別・仕入集計表";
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
        private TORMETO.Controls.TormetoMultiRadioButton MultiRadioButton;
        private TORMETO.Controls.TormetoLabel tormetoLabelKingaku;
        private TORMETO.Controls.TormetoMultiRadioButton MultiRadioButtonDenku;
    }
}
