namespace TORMETO.Acc.UIParts.Dialogs
{
    partial class AccSuppressOtherModulesMessageDialog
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
            this.GuideLabel = new TORMETO.Controls.TormetoGuideLabel();
            this.CheckBox = new TORMETO.Controls.TormetoCheckBox();
            this.tormetoFlowLayoutPanel1 = new TORMETO.Controls.TormetoFlowLayoutPanel();
            this.tormetoFlowLayoutPanel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // ButtonOK
            // 
            this.ButtonOK.Location = new System.Drawing.Point(339, 105);
            // 
            // ButtonCancel
            // 
            this.ButtonCancel.Location = new System.Drawing.Point(417, 105);
            // 
            // ButtonHelp
            // 
            this.ButtonHelp.Location = new System.Drawing.Point(417, 105);
            // 
            // GuideLabel
            // 
            this.GuideLabel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(243)))), ((int)(((byte)(247)))), ((int)(((byte)(251)))));
            this.tormetoFlowLayoutPanel1.SetFlowBreak(this.GuideLabel, true);
            this.GuideLabel.ForeColor = System.Drawing.Color.Black;
            this.GuideLabel.Location = new System.Drawing.Point(0, 0);
            this.GuideLabel.Margin = new System.Windows.Forms.Padding(0);
            this.GuideLabel.MaxLine = 3;
            this.GuideLabel.MaxTextLength = 75;
            this.GuideLabel.Name = "GuideLabel";
            this.GuideLabel.Size = new System.Drawing.Size(475, 44);
            this.GuideLabel.TabIndex = 1;
            this.GuideLabel.Text = "この設定によって、外部モジュールから登録された仕訳を修正する際の確認を\r\n行わなくなります。\r\nこの設定の必要がなくなった場合は設定を解除してください。";
            // 
            // CheckBox
            // 
            this.CheckBox.Location = new System.Drawing.Point(0, 62);
            this.CheckBox.MaxTextLength = 30;
            this.CheckBox.Name = "CheckBox";
            this.CheckBox.Size = new System.Drawing.Size(180, 20);
            this.CheckBox.TabIndex = 2;
            this.CheckBox.Text = "確認メッセージを表示しない";
            this.tormetoFlowLayoutPanel1.SetTopBlank(this.CheckBox, 1);
            this.CheckBox.UseVisualStyleBackColor = true;
            // 
            // tormetoFlowLayoutPanel1
            // 
            this.tormetoFlowLayoutPanel1.AutoSize = true;
            this.tormetoFlowLayoutPanel1.Controls.Add(this.GuideLabel);
            this.tormetoFlowLayoutPanel1.Controls.Add(this.CheckBox);
            this.tormetoFlowLayoutPanel1.Location = new System.Drawing.Point(12, 12);
            this.tormetoFlowLayoutPanel1.Name = "tormetoFlowLayoutPanel1";
            this.tormetoFlowLayoutPanel1.Size = new System.Drawing.Size(475, 82);
            this.tormetoFlowLayoutPanel1.TabIndex = 0;
            // 
            // AccSuppressOtherModulesMessageDialog
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(501, 162);
            this.Controls.Add(this.tormetoFlowLayoutPanel1);
            this.HelpVisible = false;
            this.Name = "AccSuppressOtherModulesMessageDialog";
            this.Text = "外部モジュール仕訳修正時の確認設定";
            this.Controls.SetChildIndex(this.ButtonOK, 0);
            this.Controls.SetChildIndex(this.ButtonCancel, 0);
            this.Controls.SetChildIndex(this.ButtonHelp, 0);
            this.Controls.SetChildIndex(this.tormetoFlowLayoutPanel1, 0);
            this.tormetoFlowLayoutPanel1.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private TORMETO.Controls.TormetoGuideLabel GuideLabel;
        private TORMETO.Controls.TormetoFlowLayoutPanel tormetoFlowLayoutPanel1;
        private TORMETO.Controls.TormetoCheckBox CheckBox;
    }
}
