namespace TORMETO.EITool
{
    partial class VariousInfoTable
    {
        /// <summary>
        /// 必要なデザイナー変数です。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// 使用中のリソースをすべてクリーンアップします。
        /// </summary>
        /// <param name="disposing">マネージド リソースを破棄する場合は true を指定し、その他の場合は false を指定します。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region コンポーネント デザイナーで生成されたコード

        /// <summary>
        /// デザイナー サポートに必要なメソッドです。
        /// </summary>
        private void InitializeComponent()
        {
            this.MainView = new TORMETO.Controls.TormetoView();
            this.SuspendLayout();
            // 
            // MainView
            // 
            this.MainView.ContextMenu = null;
            this.MainView.Dock = System.Windows.Forms.DockStyle.Fill;
            this.MainView.HeadContextMenu = null;
            this.MainView.ImeMode = System.Windows.Forms.ImeMode.Disable;
            this.MainView.Location = new System.Drawing.Point(0, 0);
            this.MainView.Name = "MainView";
            this.MainView.SelectColumnsMode = true;
            this.MainView.SelectedMultiArea = new System.Drawing.Rectangle[0];
            this.MainView.Size = new System.Drawing.Size(576, 325);
            this.MainView.TabIndex = 0;
            this.MainView.DemandCellData += new TORMETO.Controls.DemandCellDataEventHandler(this.MainView_DemandCellData);
            // 
            // VariousInfoTable
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.Control;
            this.Controls.Add(this.MainView);
            this.Name = "VariousInfoTable";
            this.Size = new System.Drawing.Size(576, 325);
            this.ResumeLayout(false);
        }

        #endregion

        private TORMETO.Controls.TormetoView MainView;
    }
}
