namespace TORMETO.Acc.UIParts.CondSetting
{
    partial class AccOrdertSetting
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
            this.MultiRadioButtonOrder1 = new TORMETO.Controls.TormetoMultiRadioButton();
            this.MultiRadioButtonOrder2 = new TORMETO.Controls.TormetoMultiRadioButton();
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
            this.Line.Size = new System.Drawing.Size(356, 20);
            this.Line.TabIndex = 0;
            this.Line.Text = "並び順(&S)";
            this.Line.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // MultiRadioButtonOrder1
            // 
            this.MultiRadioButtonOrder1.AutoTopMargin = false;
            this.MultiRadioButtonOrder1.BindingEntity = null;
            this.FlowLayoutPanel.SetFlowBreak(this.MultiRadioButtonOrder1, true);
            this.MultiRadioButtonOrder1.ItemList.Add(new TORMETO.Controls.TormetoMultiRadioButton.Item("0", "伝票日付", 20, ""));
            this.MultiRadioButtonOrder1.ItemList.Add(new TORMETO.Controls.TormetoMultiRadioButton.Item("0", "入力日付", 23, ""));
            this.MultiRadioButtonOrder1.Location = new System.Drawing.Point(0, 0);
            this.MultiRadioButtonOrder1.MaxLabelLength = 12;
            this.MultiRadioButtonOrder1.Name = "MultiRadioButtonOrder1";
            this.MultiRadioButtonOrder1.Size = new System.Drawing.Size(346, 20);
            this.MultiRadioButtonOrder1.TabIndex = 0;
            this.MultiRadioButtonOrder1.TargetProperty = null;
            this.MultiRadioButtonOrder1.Text = "項目";
            this.MultiRadioButtonOrder1.XOffset = 2;
            // 
            // MultiRadioButtonOrder2
            // 
            this.MultiRadioButtonOrder2.AutoTopMargin = false;
            this.MultiRadioButtonOrder2.BindingEntity = null;
            this.FlowLayoutPanel.SetFlowBreak(this.MultiRadioButtonOrder2, true);
            this.MultiRadioButtonOrder2.ItemList.Add(new TORMETO.Controls.TormetoMultiRadioButton.Item("0", "古い日付から表示", 20, ""));
            this.MultiRadioButtonOrder2.ItemList.Add(new TORMETO.Controls.TormetoMultiRadioButton.Item("0", "新しい日付から表示", 23, ""));
            this.MultiRadioButtonOrder2.Location = new System.Drawing.Point(0, 19);
            this.MultiRadioButtonOrder2.MaxLabelLength = 12;
            this.MultiRadioButtonOrder2.Name = "MultiRadioButtonOrder2";
            this.MultiRadioButtonOrder2.Size = new System.Drawing.Size(346, 20);
            this.MultiRadioButtonOrder2.TabIndex = 1;
            this.MultiRadioButtonOrder2.TargetProperty = null;
            this.MultiRadioButtonOrder2.Text = "順番";
            this.MultiRadioButtonOrder2.XOffset = 2;
            // 
            // FlowLayoutPanel
            // 
            this.FlowLayoutPanel.AutoSize = true;
            this.FlowLayoutPanel.Controls.Add(this.MultiRadioButtonOrder1);
            this.FlowLayoutPanel.Controls.Add(this.MultiRadioButtonOrder2);
            this.FlowLayoutPanel.Location = new System.Drawing.Point(6, 21);
            this.FlowLayoutPanel.Margin = new System.Windows.Forms.Padding(0, 1, 0, 0);
            this.FlowLayoutPanel.Name = "FlowLayoutPanel";
            this.FlowLayoutPanel.Size = new System.Drawing.Size(346, 39);
            this.FlowLayoutPanel.TabIndex = 1;
            // 
            // AccOrdertSetting
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.FlowLayoutPanel);
            this.Controls.Add(this.Line);
            this.Name = "AccOrdertSetting";
            this.Size = new System.Drawing.Size(356, 68);
            this.FlowLayoutPanel.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion

        private TORMETO.Controls.TormetoLabeledLine Line;
        private TORMETO.Controls.TormetoMultiRadioButton MultiRadioButtonOrder1;
        private TORMETO.Controls.TormetoMultiRadioButton MultiRadioButtonOrder2;
        private TORMETO.Controls.TormetoFlowLayoutPanel FlowLayoutPanel;
    }
}
