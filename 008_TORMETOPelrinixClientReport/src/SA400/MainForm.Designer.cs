namespace TORMETO.Pelrinix.Client.Report.SA400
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
        /// <param name="disposing">マネージ リソースが破棄される場合 true、破棄されない場合は false です。</param>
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
            this.tormetoLabel1 = new TORMETO.Controls.TormetoLabel();
            this.LabelDate2 = new TORMETO.Controls.TormetoLabel();
            this.LabelDate = new TORMETO.Controls.TormetoLabel();
            this.LabelStockedDate2 = new TORMETO.Controls.TormetoLabel();
            this.LabelStockedTerm = new TORMETO.Controls.TormetoLabel();
            this.tormetoPanel1.SuspendLayout();
            this.panel2.SuspendLayout();
            this.panelInquiryTable.SuspendLayout();
            this.SuspendLayout();
            // 
            // tormetoPanel1
            // 
            this.tormetoPanel1.Size = new System.Drawing.Size(572, 231);
            // 
            // panel2
            // 
            this.panel2.Controls.Add(this.LabelDate2);
            this.panel2.Controls.Add(this.LabelDate);
            this.panel2.Controls.Add(this.LabelStockedDate2);
            this.panel2.Controls.Add(this.LabelStockedTerm);
            this.panel2.Size = new System.Drawing.Size(548, 40);
            this.panel2.Controls.SetChildIndex(this.ButtonCalc, 0);
            this.panel2.Controls.SetChildIndex(this.LabelStockedTerm, 0);
            this.panel2.Controls.SetChildIndex(this.LabelStockedDate2, 0);
            this.panel2.Controls.SetChildIndex(this.LabelDate, 0);
            this.panel2.Controls.SetChildIndex(this.LabelDate2, 0);
            // 
            // ButtonCalc
            // 
            this.ButtonCalc.Location = new System.Drawing.Point(464, 0);
            // 
            // panelInquiryTable
            // 
            this.panelInquiryTable.Location = new System.Drawing.Point(12, 70);
            this.panelInquiryTable.Size = new System.Drawing.Size(548, 149);
            // 
            // FunctionBar
            // 
            this.FunctionBar.Location = new System.Drawing.Point(0, 290);
            this.FunctionBar.Size = new System.Drawing.Size(572, 24);
            // 
            // PelrinixInquiryTable
            // 
            this.PelrinixInquiryTable.Size = new System.Drawing.Size(548, 149);
            // 
            // tormetoLabel1
            // 
            this.tormetoLabel1.Location = new System.Drawing.Point(0, 0);
            this.tormetoLabel1.Name = "tormetoLabel1";
            this.tormetoLabel1.Size = new System.Drawing.Size(100, 23);
            this.tormetoLabel1.TabIndex = 0;
            // 
            // LabelDate2
            // 
            this.LabelDate2.AutoTextSize = false;
            this.LabelDate2.Location = new System.Drawing.Point(93, 20);
            this.LabelDate2.MaxTextLength = 26;
            this.LabelDate2.Name = "LabelDate2";
            this.LabelDate2.Size = new System.Drawing.Size(129, 20);
            this.LabelDate2.TabIndex = 3;
            this.LabelDate2.Text = "平成 XX/XX/XX　XX:XX";
            // 
            // LabelDate
            // 
            this.LabelDate.Location = new System.Drawing.Point(0, 20);
            this.LabelDate.MaxTextLength = 15;
            this.LabelDate.Name = "LabelDate";
            this.LabelDate.Size = new System.Drawing.Size(90, 20);
            this.LabelDate.TabIndex = 2;
            this.LabelDate.Text = "処理日";
            // 
            // LabelStockedDate2
            // 
            this.LabelStockedDate2.AutoTextSize = false;
            this.LabelStockedDate2.Location = new System.Drawing.Point(93, 0);
            this.LabelStockedDate2.Margin = new System.Windows.Forms.Padding(3, 0, 0, 0);
            this.LabelStockedDate2.MaxTextLength = 25;
            this.LabelStockedDate2.Name = "LabelStockedDate2";
            this.LabelStockedDate2.Size = new System.Drawing.Size(185, 20);
            this.LabelStockedDate2.TabIndex = 1;
            this.LabelStockedDate2.Text = "平成 XX/XX/XX～平成 XX/XX/XX";
            // 
            // LabelStockedTerm
            // 
            this.LabelStockedTerm.Location = new System.Drawing.Point(0, 0);
            this.LabelStockedTerm.MaxTextLength = 15;
            this.LabelStockedTerm.Name = "LabelStockedTerm";
            this.LabelStockedTerm.Size = new System.Drawing.Size(90, 20);
            this.LabelStockedTerm.TabIndex = 0;
            this.LabelStockedTerm.Text = "在庫期間";
            // 
            // MainForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(572, 336);
            this.MinimumSize = new System.Drawing.Size(580, 370);
            this.Name = "MainForm";
            this.OutputSettingsVisible = true;
            this.ProgressBarVisible = true;
            this.Text = "在庫一覧表";
            this.TitleString = "商品別・在庫一覧表";
            this.tormetoPanel1.ResumeLayout(false);
            this.panel2.ResumeLayout(false);
            this.panelInquiryTable.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private TORMETO.Controls.TormetoLabel tormetoLabel1;
        private TORMETO.Controls.TormetoLabel LabelDate2;
        private TORMETO.Controls.TormetoLabel LabelDate;
        private TORMETO.Controls.TormetoLabel LabelStockedDate2;
        private TORMETO.Controls.TormetoLabel LabelStockedTerm;
    }
}
