namespace TORMETO.Acc.UIParts.CondSetting
{
    partial class AccRemAttSetting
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

        /// <summary> 
        /// デザイナ サポートに必要なメソッドです。このメソッドの内容を 
        /// コード エディタで変更しないでください。
        /// </summary>
        private void InitializeComponent()
        {
            this.FlowLayoutPanel = new TORMETO.Controls.TormetoFlowLayoutPanel();
            this.LabeledComboBoxRemAttVer = new TORMETO.Controls.TormetoLabeledComboBox();
            this.LabeledComboBoxRemAttHor = new TORMETO.Controls.TormetoLabeledComboBox();
            this.Line = new TORMETO.Controls.TormetoLabeledLine();
            this.FlowLayoutPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // FlowLayoutPanel
            // 
            this.FlowLayoutPanel.AutoSize = true;
            this.FlowLayoutPanel.Controls.Add(this.LabeledComboBoxRemAttVer);
            this.FlowLayoutPanel.Controls.Add(this.LabeledComboBoxRemAttHor);
            this.FlowLayoutPanel.Location = new System.Drawing.Point(6, 21);
            this.FlowLayoutPanel.Margin = new System.Windows.Forms.Padding(0, 1, 0, 0);
            this.FlowLayoutPanel.Name = "FlowLayoutPanel";
            this.FlowLayoutPanel.Size = new System.Drawing.Size(312, 39);
            this.FlowLayoutPanel.TabIndex = 1;
            // 
            // LabeledComboBoxRemAttVer
            // 
            this.LabeledComboBoxRemAttVer.DropDownWidth = 240;
            this.FlowLayoutPanel.SetFlowBreak(this.LabeledComboBoxRemAttVer, true);
            this.LabeledComboBoxRemAttVer.LabelText = "縦軸";
            this.LabeledComboBoxRemAttVer.Location = new System.Drawing.Point(0, 0);
            this.LabeledComboBoxRemAttVer.MaxLabelLength = 12;
            this.LabeledComboBoxRemAttVer.MaxTextLength = 40;
            this.LabeledComboBoxRemAttVer.Name = "LabeledComboBoxRemAttVer";
            this.LabeledComboBoxRemAttVer.SelectedIndex = -1;
            this.LabeledComboBoxRemAttVer.SelectedItem = null;
            this.LabeledComboBoxRemAttVer.SelectedText = "";
            this.LabeledComboBoxRemAttVer.SelectedValue = null;
            this.LabeledComboBoxRemAttVer.Size = new System.Drawing.Size(312, 20);
            this.LabeledComboBoxRemAttVer.TabIndex = 0;
            // 
            // LabeledComboBoxRemAttHor
            // 
            this.LabeledComboBoxRemAttHor.DropDownWidth = 240;
            this.FlowLayoutPanel.SetFlowBreak(this.LabeledComboBoxRemAttHor, true);
            this.LabeledComboBoxRemAttHor.LabelText = "横軸";
            this.LabeledComboBoxRemAttHor.Location = new System.Drawing.Point(0, 19);
            this.LabeledComboBoxRemAttHor.MaxLabelLength = 12;
            this.LabeledComboBoxRemAttHor.MaxTextLength = 40;
            this.LabeledComboBoxRemAttHor.Name = "LabeledComboBoxRemAttHor";
            this.LabeledComboBoxRemAttHor.SelectedIndex = -1;
            this.LabeledComboBoxRemAttHor.SelectedItem = null;
            this.LabeledComboBoxRemAttHor.SelectedText = "";
            this.LabeledComboBoxRemAttHor.SelectedValue = null;
            this.LabeledComboBoxRemAttHor.Size = new System.Drawing.Size(312, 20);
            this.LabeledComboBoxRemAttHor.TabIndex = 1;
            // 
            // Line
            // 
            this.Line.Dock = System.Windows.Forms.DockStyle.Top;
            this.Line.ForeColor = System.Drawing.Color.Blue;
            this.Line.Location = new System.Drawing.Point(0, 0);
            this.Line.Margin = new System.Windows.Forms.Padding(3, 0, 3, 0);
            this.Line.Name = "Line";
            this.Line.Size = new System.Drawing.Size(345, 20);
            this.Line.TabIndex = 0;
            this.Line.Text = "摘要属性(&R)";
            this.Line.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // AccRemAttSetting
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.FlowLayoutPanel);
            this.Controls.Add(this.Line);
            this.Margin = new System.Windows.Forms.Padding(0);
            this.Name = "AccRemAttSetting";
            this.Size = new System.Drawing.Size(345, 68);
            this.FlowLayoutPanel.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion
        private TORMETO.Controls.TormetoFlowLayoutPanel FlowLayoutPanel;
        private TORMETO.Controls.TormetoLabeledComboBox LabeledComboBoxRemAttVer;
        private TORMETO.Controls.TormetoLabeledComboBox LabeledComboBoxRemAttHor;
        private TORMETO.Controls.TormetoLabeledLine Line;
    }
}
