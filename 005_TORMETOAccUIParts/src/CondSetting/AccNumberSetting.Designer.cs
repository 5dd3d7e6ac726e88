namespace TORMETO.Acc.UIParts.CondSetting
{
    partial class AccNumberSetting
    {
        /// <summary> 
        /// 必要なデザイナ変数です。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// 使用中のリソースをすべてクリーンアップします。
        /// </summary>
        /// <param name="disposing">マネージ リソースを破棄する場合は true を指定し、その他の場合は false です。</param>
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
            this.Line = new TORMETO.Controls.TormetoLabeledLine();
            this.FlowLayoutPanel = new TORMETO.Controls.TormetoFlowLayoutPanel();
            this.LabeledTextBoxNum1 = new TORMETO.Controls.TormetoLabeledTextBox();
            this.LabeledTextBoxNum2 = new TORMETO.Controls.TormetoLabeledTextBox();
            this.FlowLayoutPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // Line
            // 
            this.Line.Dock = System.Windows.Forms.DockStyle.Top;
            this.Line.ForeColor = System.Drawing.Color.Blue;
            this.Line.Location = new System.Drawing.Point(0, 0);
            this.Line.Margin = new System.Windows.Forms.Padding(3, 0, 3, 0);
            this.Line.Name = "Line";
            this.Line.Size = new System.Drawing.Size(377, 20);
            this.Line.TabIndex = 0;
            this.Line.Text = "数字(&F)";
            this.Line.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // FlowLayoutPanel
            // 
            this.FlowLayoutPanel.AutoSize = true;
            this.FlowLayoutPanel.Controls.Add(this.LabeledTextBoxNum1);
            this.FlowLayoutPanel.Controls.Add(this.LabeledTextBoxNum2);
            this.FlowLayoutPanel.Location = new System.Drawing.Point(6, 21);
            this.FlowLayoutPanel.Margin = new System.Windows.Forms.Padding(0, 1, 0, 0);
            this.FlowLayoutPanel.Name = "FlowLayoutPanel";
            this.FlowLayoutPanel.Size = new System.Drawing.Size(353, 20);
            this.FlowLayoutPanel.TabIndex = 1;
            // 
            // LabeledTextBoxNum1
            // 
            this.LabeledTextBoxNum1.AllowTextFlags = TORMETO.Controls.AllowTextFlags.Digit;
            this.LabeledTextBoxNum1.ImeMode = System.Windows.Forms.ImeMode.Off;
            this.LabeledTextBoxNum1.LabelText = "数字１";
            this.LabeledTextBoxNum1.Location = new System.Drawing.Point(0, 0);
            this.LabeledTextBoxNum1.MaxLabelLength = 12;
            this.LabeledTextBoxNum1.MaxLength = 6;
            this.LabeledTextBoxNum1.MaxTextLength = 8;
            this.LabeledTextBoxNum1.Name = "LabeledTextBoxNum1";
            this.LabeledTextBoxNum1.Size = new System.Drawing.Size(120, 20);
            this.LabeledTextBoxNum1.TabIndex = 0;
            // 
            // LabeledTextBoxNum2
            // 
            this.LabeledTextBoxNum2.AllowTextFlags = TORMETO.Controls.AllowTextFlags.Digit;
            this.LabeledTextBoxNum2.ImeMode = System.Windows.Forms.ImeMode.Off;
            this.LabeledTextBoxNum2.LabelText = "数字２";
            this.LabeledTextBoxNum2.Location = new System.Drawing.Point(131, 0);
            this.LabeledTextBoxNum2.Margin = new System.Windows.Forms.Padding(12, 0, 0, 0);
            this.LabeledTextBoxNum2.MaxLabelLength = 12;
            this.LabeledTextBoxNum2.MaxLength = 23;
            this.LabeledTextBoxNum2.MaxTextLength = 25;
            this.LabeledTextBoxNum2.Name = "LabeledTextBoxNum2";
            this.LabeledTextBoxNum2.Size = new System.Drawing.Size(222, 20);
            this.LabeledTextBoxNum2.TabIndex = 1;
            // 
            // AccNumberSetting
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.FlowLayoutPanel);
            this.Controls.Add(this.Line);
            this.Margin = new System.Windows.Forms.Padding(0);
            this.Name = "AccNumberSetting";
            this.Size = new System.Drawing.Size(377, 49);
            this.FlowLayoutPanel.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private TORMETO.Controls.TormetoLabeledLine Line;
        private TORMETO.Controls.TormetoFlowLayoutPanel FlowLayoutPanel;
        private TORMETO.Controls.TormetoLabeledTextBox LabeledTextBoxNum1;
        private TORMETO.Controls.TormetoLabeledTextBox LabeledTextBoxNum2;

    }
}
