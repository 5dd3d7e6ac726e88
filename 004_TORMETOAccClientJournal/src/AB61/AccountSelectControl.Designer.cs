namespace TORMETO.Acc.Client.Journal.AB61
{
    partial class AccountSelectControl
    {
        /// <summary> 
        /// 必要なデザイナー変数です。
        /// </summary>
        private System.ComponentModel.IContainer components;

        /// <summary> 
        /// 使用中のリソースをすべてクリーンアップします。
        /// </summary>
        /// <param name="disposing">マネージ リソースは破棄する場合は true を、破棄しない場合は false です</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region コンポーネント デザイナで生成されたコード

        /// <summary> 
        /// デザイナ サポートに必要なメソッドです。このメソッドの内容を
        /// コード エディタで変更しないでください。
        /// </summary>
        private void InitializeComponent()
        {
            this.FlowLayoutPanel = new TORMETO.Controls.TormetoFlowLayoutPanel();
            this.LabelAccountSelect = new TORMETO.Acc.UIParts.Label.AccLabeledLabel();
            this.RefButton = new TORMETO.Controls.TormetoRefButton();
            this.FlowLayoutPanel.SuspendLayout();
            this.SuspendLayout();
            //
            // FlowLayoutPanel
            //
            this.FlowLayoutPanel.AutoSize = true;
            this.FlowLayoutPanel.Controls.Add(this.LabelAccountSelect);
            this.FlowLayoutPanel.Controls.Add(this.RefButton);
            this.FlowLayoutPanel.Location = new System.Drawing.Point(0, 0);
            this.FlowLayoutPanel.Name = "FlowLayoutPanel";
            this.FlowLayoutPanel.Size = new System.Drawing.Size(257, 20);
            this.FlowLayoutPanel.TabIndex = 0;
            //
            // LabelAccountSelect
            //
            this.LabelAccountSelect.LabelText = "口座選択(&A)";
            this.LabelAccountSelect.Location = new System.Drawing.Point(0, 0);
            this.LabelAccountSelect.Name = "LabelAccountSelect";
            this.LabelAccountSelect.NameTextForeColor = System.Drawing.SystemColors.ControlText;
            this.LabelAccountSelect.Size = new System.Drawing.Size(240, 20);
            this.LabelAccountSelect.TabIndex = 0;
            this.LabelAccountSelect.TabStop = false;
            //
            // RefButton
            //
            this.RefButton.Location = new System.Drawing.Point(239, 0);
            this.RefButton.Name = "RefButton";
            this.RefButton.Shrink1Pixel = true;
            this.RefButton.Size = new System.Drawing.Size(18, 19);
            this.RefButton.TabIndex = 1;
            this.RefButton.TabStop = true;
            this.RefButton.UseVisualStyleBackColor = true;
            this.RefButton.Click += new System.EventHandler(this.RefButton_Click);
            //
            // AccountSelectControl
            //
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoSize = true;
            this.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.Controls.Add(this.FlowLayoutPanel);
            this.Name = "AccountSelectControl";
            this.Size = new System.Drawing.Size(257, 20);
            this.FlowLayoutPanel.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private Controls.TormetoFlowLayoutPanel FlowLayoutPanel;
        private UIParts.Label.AccLabeledLabel LabelAccountSelect;
        private Controls.TormetoRefButton RefButton;
    }
}
