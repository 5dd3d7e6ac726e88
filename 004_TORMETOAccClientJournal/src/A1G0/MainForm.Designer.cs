namespace TORMETO.Acc.Client.Journal.A1G0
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

        #region Windows フォーム デザイナで生成されたコード

        /// <summary>
        /// デザイナ サポートに必要なメソッドです。このメソッドの内容を
        /// コード エディタで変更しないでください。
        /// </summary>
        private void InitializeComponent()
        {
            this.PanelDisplay.SuspendLayout();
            this.SplitContainer.SuspendLayout();
            this.SuspendLayout();
            // 
            // FunctionBar
            // 
            this.FunctionBar.Location = new System.Drawing.Point(0, 461);
            this.FunctionBar.Size = new System.Drawing.Size(584, 24);
            // 
            // PanelDisplay
            // 
            this.PanelDisplay.Size = new System.Drawing.Size(584, 0);
            // 
            // LabelDisplay
            // 
            this.LabelDisplay.Size = new System.Drawing.Size(584, 0);
            // 
            // SplitContainer
            // 
            this.SplitContainer.Location = new System.Drawing.Point(0, 71);
            this.SplitContainer.Panel1Collapsed = true;
            this.SplitContainer.Size = new System.Drawing.Size(584, 390);
            // 
            // MainForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(584, 512);
            this.CodeSearchSupport = true;
            this.ListItemSettingsSupport = false;
            this.MinimumSize = new System.Drawing.Size(600, 550);
            this.Name = "MainForm";
            this.SearchCode = "";
            this.Text = "配賦基準の登録";
            this.ViewPatternsSupport = false;
            this.Controls.SetChildIndex(this.FunctionBar, 0);
            this.Controls.SetChildIndex(this.PanelDisplay, 0);
            this.Controls.SetChildIndex(this.SplitContainer, 0);
            this.PanelDisplay.ResumeLayout(false);
            this.SplitContainer.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
    }
}
