namespace TORMETO.EITool
{
    partial class AllowanceChargeTable
    {
        /// <summary>
        /// 必要なデザイナー変数です。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// 使用中のリソースをすべてクリーンアップします。
        /// </summary>
        /// <param name="disposing">マネージ リソースを破棄する場合は true を指定し、その他の場合は false を指定します。</param>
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
        /// デザイナー サポートに必要なメソッドです。このメソッドの内容を
        /// コード エディターで変更しないでください。
        /// </summary>
        private void InitializeComponent()
        {
            this.TitleGroupBox = new TORMETO.Controls.TormetoGroupBox();
            this.MainView = new TORMETO.Controls.TormetoView();
            this.TitleGroupBox.SuspendLayout();
            this.SuspendLayout();
            // 
            // TitleGroupBox
            // 
            this.TitleGroupBox.BottomControl = null;
            this.TitleGroupBox.Controls.Add(this.MainView);
            this.TitleGroupBox.Dock = System.Windows.Forms.DockStyle.Fill;
            this.TitleGroupBox.LabeledLineVisible = true;
            this.TitleGroupBox.Location = new System.Drawing.Point(0, 0);
            this.TitleGroupBox.Margin = new System.Windows.Forms.Padding(0, 9, 0, 0);
            this.TitleGroupBox.Name = "TitleGroupBox";
            this.TitleGroupBox.Padding = new System.Windows.Forms.Padding(6, 8, 0, 0);
            this.TitleGroupBox.Size = new System.Drawing.Size(765, 150);
            this.TitleGroupBox.TabIndex = 0;
            this.TitleGroupBox.TabStop = false;
            this.TitleGroupBox.Text = "調整額情報一覧";
            // 
            // MainView
            // 
            this.MainView.ContextMenu = null;
            this.MainView.Dock = System.Windows.Forms.DockStyle.Fill;
            this.MainView.HeadContextMenu = null;
            this.MainView.ImeMode = System.Windows.Forms.ImeMode.Disable;
            this.MainView.Location = new System.Drawing.Point(6, 20);
            this.MainView.Name = "MainView";
            this.MainView.SelectColumnsMode = true;
            this.MainView.SelectedMultiArea = new System.Drawing.Rectangle[0];
            this.MainView.Size = new System.Drawing.Size(759, 130);
            this.MainView.TabIndex = 0;
            this.MainView.DemandCellData += new TORMETO.Controls.DemandCellDataEventHandler(this.MainView_DemandCellData);
            // 
            // AllowanceChargeTable
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.Control;
            this.Controls.Add(this.TitleGroupBox);
            this.Name = "AllowanceChargeTable";
            this.Size = new System.Drawing.Size(765, 150);
            this.TitleGroupBox.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion

        private TORMETO.Controls.TormetoGroupBox TitleGroupBox;
        private TORMETO.Controls.TormetoView MainView;
    }
}
