namespace TORMETO.Acc.Client.Journal.Common
{
    partial class AllocationBaseKmkSetting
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

        #region コンポーネント デザイナーで生成されたコード

        /// <summary> 
        /// デザイナー サポートに必要なメソッドです。このメソッドの内容を 
        /// コード エディターで変更しないでください。
        /// </summary>
        private void InitializeComponent()
        {
            this.FlowLayoutPanel = new TORMETO.Controls.TormetoFlowLayoutPanel();
            this.LabelTitle = new TORMETO.Controls.TormetoLabel();
            this.Button = new TORMETO.Controls.TormetoButton();
            this.LabelName = new TORMETO.Controls.TormetoLabel();
            this.FlowLayoutPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // FlowLayoutPanel
            // 
            this.FlowLayoutPanel.AutoSize = true;
            this.FlowLayoutPanel.Controls.Add(this.LabelTitle);
            this.FlowLayoutPanel.Controls.Add(this.Button);
            this.FlowLayoutPanel.Controls.Add(this.LabelName);
            this.FlowLayoutPanel.Location = new System.Drawing.Point(0, 0);
            this.FlowLayoutPanel.Name = "FlowLayoutPanel";
            this.FlowLayoutPanel.Size = new System.Drawing.Size(444, 20);
            this.FlowLayoutPanel.TabIndex = 0;
            // 
            // LabelTitle
            // 
            this.LabelTitle.BackColor = System.Drawing.SystemColors.ControlDark;
            this.LabelTitle.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.LabelTitle.ForeColor = System.Drawing.SystemColors.ButtonHighlight;
            this.LabelTitle.GradientMode = TORMETO.Controls.LabelGradientMode.BackwardDiagonal;
            this.LabelTitle.Location = new System.Drawing.Point(0, 0);
            this.LabelTitle.Name = "LabelTitle";
            this.LabelTitle.Size = new System.Drawing.Size(120, 20);
            this.LabelTitle.TabIndex = 0;
            this.LabelTitle.Text = "配賦元科目(&K)";
            // 
            // Button
            // 
            this.Button.Location = new System.Drawing.Point(120, 0);
            this.Button.Margin = new System.Windows.Forms.Padding(1, 0, 0, 0);
            this.Button.MaxTextLength = 11;
            this.Button.Name = "Button";
            this.Button.ShrinkCommonHeight = true;
            this.Button.Size = new System.Drawing.Size(66, 20);
            this.Button.TabIndex = 1;
            this.Button.Text = "参照...";
            this.Button.UseVisualStyleBackColor = true;
            this.Button.Click += new System.EventHandler(this.Button_Click);
            // 
            // LabelName
            // 
            this.LabelName.Location = new System.Drawing.Point(186, 0);
            this.LabelName.Margin = new System.Windows.Forms.Padding(1, 0, 0, 0);
            this.LabelName.MaxTextLength = 43;
            this.LabelName.Name = "LabelName";
            this.LabelName.Size = new System.Drawing.Size(258, 20);
            this.LabelName.TabIndex = 2;
            this.LabelName.TextBoxBorder = true;
            this.LabelName.UseMnemonic = false;
            // 
            // AllocationBaseKmkSetting
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.FlowLayoutPanel);
            this.Name = "AllocationBaseKmkSetting";
            this.Size = new System.Drawing.Size(450, 35);
            this.FlowLayoutPanel.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private TORMETO.Controls.TormetoFlowLayoutPanel FlowLayoutPanel;
        private TORMETO.Controls.TormetoLabel LabelTitle;
        private TORMETO.Controls.TormetoButton Button;
        private TORMETO.Controls.TormetoLabel LabelName;
    }
}
