namespace TORMETO.Pelrinix.Client.Report.S5300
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
        /// デザイナー サポートに必要なメソッドです。このメソッドの内容を
        /// コード エディターで変更しないでください。
        /// </summary>
        private void InitializeComponent()
        {
            this.tormetoPanel1.SuspendLayout();
            this.panel2.SuspendLayout();
            this.panelInquiryTable.SuspendLayout();
            this.SuspendLayout();
            // 
            // PelrinixInquiryTable
            // 
            this.PelrinixInquiryTable.Size = new System.Drawing.Size(660, 363);
            this.PelrinixInquiryTable.TreeViewVisible = false;
            // 
            // tormetoPanel1
            // 
            this.tormetoPanel1.Size = new System.Drawing.Size(684, 387);
            // 
            // panelInquiryTable
            // 
            this.panelInquiryTable.Location = new System.Drawing.Point(12, 12);
            this.panelInquiryTable.Size = new System.Drawing.Size(660, 363);
            // 
            // FunctionBar
            // 
            this.FunctionBar.Location = new System.Drawing.Point(0, 446);
            // 
            // MainForm
            // 
            this.AllCheckVisible = true;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ButtonCalcVisible = false;
            this.ClientSize = new System.Drawing.Size(684, 492);
            this.EditTableVisible = false;
            this.MinimumSize = new System.Drawing.Size(534, 330);
            this.MoveDirectionVisible = true;
            this.Name = "MainForm";
            this.ProgressBarVisible = true;
            this.RecalcVisible = false;
            this.Text = "S5300MainForm";
            this.tormetoPanel1.ResumeLayout(false);
            this.panel2.ResumeLayout(false);
            this.panelInquiryTable.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
    }
}
