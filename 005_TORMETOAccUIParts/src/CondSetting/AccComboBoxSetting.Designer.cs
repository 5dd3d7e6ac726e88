namespace TORMETO.Acc.UIParts.CondSetting
{
    partial class AccComboBoxSetting
    {
        /// <summary>
        /// 必要なデザイナ変数です。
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

        #region コンポーネント デザイナで生成されたコード

        private void InitializeComponent()
        {
            this.Line = new TORMETO.Controls.TormetoLabeledLine();
            this.ComboBox = new TORMETO.Controls.TormetoLabeledComboBox();
            this.Button = new TORMETO.Controls.TormetoButton();
            this.FlowLayoutPanel = new TORMETO.Controls.TormetoFlowLayoutPanel();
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
            this.Line.Size = new System.Drawing.Size(230, 20);
            this.Line.TabIndex = 0;
            this.Line.Text = "AccComboBox";
            this.Line.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // ComboBox
            // 
            this.ComboBox.DropDownWidth = 120;
            this.ComboBox.LabelText = "ComboBox";
            this.ComboBox.Location = new System.Drawing.Point(0, 1);
            this.ComboBox.Margin = new System.Windows.Forms.Padding(0, 1, 0, 0);
            this.ComboBox.MaxLabelLength = 0;
            this.ComboBox.Name = "ComboBox";
            this.ComboBox.SelectedIndex = -1;
            this.ComboBox.SelectedItem = null;
            this.ComboBox.SelectedText = "";
            this.ComboBox.SelectedValue = null;
            this.ComboBox.Size = new System.Drawing.Size(120, 20);
            this.ComboBox.TabIndex = 0;
            this.ComboBox.SelectedIndexChanged += new System.EventHandler(this.ComboBox_SelectedIndexChanged);
            // 
            // Button
            // 
            this.Button.Location = new System.Drawing.Point(137, 0);
            this.Button.Margin = new System.Windows.Forms.Padding(18, 0, 0, 0);
            this.Button.Name = "Button";
            this.Button.ShrinkCommonHeight = true;
            this.Button.Size = new System.Drawing.Size(72, 20);
            this.Button.TabIndex = 1;
            this.Button.Text = "設定...";
            this.Button.UseVisualStyleBackColor = true;
            this.Button.Click += new System.EventHandler(this.Button_Click);
            // 
            // FlowLayoutPanel
            // 
            this.FlowLayoutPanel.AutoSize = true;
            this.FlowLayoutPanel.Controls.Add(this.ComboBox);
            this.FlowLayoutPanel.Controls.Add(this.Button);
            this.FlowLayoutPanel.Location = new System.Drawing.Point(6, 21);
            this.FlowLayoutPanel.Margin = new System.Windows.Forms.Padding(6, 1, 0, 0);
            this.FlowLayoutPanel.Name = "FlowLayoutPanel";
            this.FlowLayoutPanel.Size = new System.Drawing.Size(209, 21);
            this.FlowLayoutPanel.TabIndex = 1;
            // 
            // AccComboBoxSetting
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.FlowLayoutPanel);
            this.Controls.Add(this.Line);
            this.Name = "AccComboBoxSetting";
            this.Size = new System.Drawing.Size(230, 57);
            this.FlowLayoutPanel.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion

        private TORMETO.Controls.TormetoLabeledLine Line;
        private TORMETO.Controls.TormetoLabeledComboBox ComboBox;
        private TORMETO.Controls.TormetoButton Button;
        private TORMETO.Controls.TormetoFlowLayoutPanel FlowLayoutPanel;
    }
}
