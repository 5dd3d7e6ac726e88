namespace TORMETO.Acc.Client.Journal.AF70
{
    partial class FolderSpecifyDialog
    {
        #region コンポーネント デザイナで生成されたコード



        /// <summary>
        /// 必要なデザイナ変数です。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// 「パス入力」コントロール
        /// </summary>
        private TORMETO.Controls.TormetoPathSet PathSetFolder;

        /// <summary>
        /// 「フローレイアウトパネル」コントロール
        /// </summary>
        private TORMETO.Controls.TormetoFlowLayoutPanel FlowLayoutPanel;

        /// <summary>
        /// この Windows フォーム エディタが必要としているメソッド
        /// - コード エディタを使用して変更しないでください。
        /// </summary>
        private void InitializeComponent()
        {
            this.PathSetFolder = new TORMETO.Controls.TormetoPathSet();
            this.FlowLayoutPanel = new TORMETO.Controls.TormetoFlowLayoutPanel();
            this.FlowLayoutPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // ButtonOK
            // 
            this.ButtonOK.Location = new System.Drawing.Point(240, 45);
            this.ButtonOK.Text = "OK(F5)";
            // 
            // ButtonCancel
            // 
            this.ButtonCancel.Location = new System.Drawing.Point(318, 45);
            // 
            // ButtonHelp
            // 
            this.ButtonHelp.Location = new System.Drawing.Point(318, 45);
            // 
            // PathSetFolder
            // 
            this.PathSetFolder.ClientProcess = null;
            this.FlowLayoutPanel.SetFlowBreak(this.PathSetFolder, true);
            this.PathSetFolder.ImeMode = System.Windows.Forms.ImeMode.Off;
            this.PathSetFolder.Location = new System.Drawing.Point(6, 1);
            this.PathSetFolder.Margin = new System.Windows.Forms.Padding(6, 1, 0, 0);
            this.PathSetFolder.MaxPathLength = 39;
            this.PathSetFolder.Name = "PathSetFolder";
            this.PathSetFolder.PathInputMode = TORMETO.Controls.PathInputMode.FolderOnly;
            this.PathSetFolder.Size = new System.Drawing.Size(372, 20);
            this.PathSetFolder.TabIndex = 2;
            this.PathSetFolder.Text = "データフォルダ(&P)";
            this.PathSetFolder.TrimEndMode = true;
            this.PathSetFolder.TrimStartMode = true;
            // 
            // FlowLayoutPanel
            // 
            this.FlowLayoutPanel.AutoSize = true;
            this.FlowLayoutPanel.Controls.Add(this.PathSetFolder);
            this.FlowLayoutPanel.Location = new System.Drawing.Point(12, 12);
            this.FlowLayoutPanel.Margin = new System.Windows.Forms.Padding(3, 3, 0, 0);
            this.FlowLayoutPanel.Name = "FlowLayoutPanel";
            this.FlowLayoutPanel.Size = new System.Drawing.Size(378, 21);
            this.FlowLayoutPanel.TabIndex = 0;
            // 
            // FolderSpecifyDialog
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(402, 79);
            this.Controls.Add(this.FlowLayoutPanel);
            this.HelpVisible = false;
            this.Name = "FolderSpecifyDialog";
            this.OkText = "OK";
            this.StatusBarVisible = false;
            this.Text = "出力先フォルダの指定";
            this.Controls.SetChildIndex(this.FlowLayoutPanel, 0);
            this.Controls.SetChildIndex(this.ButtonOK, 0);
            this.Controls.SetChildIndex(this.ButtonCancel, 0);
            this.Controls.SetChildIndex(this.ButtonHelp, 0);
            this.FlowLayoutPanel.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion
    }
}
