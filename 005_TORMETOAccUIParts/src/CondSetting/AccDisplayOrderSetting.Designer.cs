namespace TORMETO.Acc.UIParts.CondSetting
{
    partial class AccDisplayOrderSetting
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
            this.FlowLayoutPanel = new TORMETO.Controls.TormetoFlowLayoutPanel();
            this.MultiRadioButtonOrderTarget = new TORMETO.Controls.TormetoMultiRadioButton();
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
            this.Line.TabIndex = 2;
            this.Line.Text = "並び順(&S)";
            this.Line.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // FlowLayoutPanel
            // 
            this.FlowLayoutPanel.AutoSize = true;
            this.FlowLayoutPanel.Controls.Add(this.MultiRadioButtonOrderTarget);
            this.FlowLayoutPanel.Location = new System.Drawing.Point(6, 21);
            this.FlowLayoutPanel.Margin = new System.Windows.Forms.Padding(0, 1, 0, 0);
            this.FlowLayoutPanel.Name = "FlowLayoutPanel";
            this.FlowLayoutPanel.Size = new System.Drawing.Size(192, 22);
            this.FlowLayoutPanel.TabIndex = 3;
            // 
            // MultiRadioButtonOrderTarget
            // 
            this.MultiRadioButtonOrderTarget.AutoTopMargin = false;
            this.MultiRadioButtonOrderTarget.BackColor = System.Drawing.Color.Transparent;
            this.MultiRadioButtonOrderTarget.BindingEntity = null;
            this.MultiRadioButtonOrderTarget.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.MultiRadioButtonOrderTarget.ClientProcess = null;
            this.FlowLayoutPanel.SetFlowBreak(this.MultiRadioButtonOrderTarget, true);
            this.MultiRadioButtonOrderTarget.ItemList.Add(new TORMETO.Controls.TormetoMultiRadioButton.Item("0", "残高順", 16, ""));
            this.MultiRadioButtonOrderTarget.ItemList.Add(new TORMETO.Controls.TormetoMultiRadioButton.Item("0", "コード順", 14, ""));
            this.MultiRadioButtonOrderTarget.Location = new System.Drawing.Point(0, 0);
            this.MultiRadioButtonOrderTarget.MaxLabelLength = 0;
            this.MultiRadioButtonOrderTarget.MaxTextLength = 32;
            this.MultiRadioButtonOrderTarget.Name = "MultiRadioButtonOrderTarget";
            this.MultiRadioButtonOrderTarget.RightBackColor = System.Drawing.Color.Transparent;
            this.MultiRadioButtonOrderTarget.Size = new System.Drawing.Size(192, 22);
            this.MultiRadioButtonOrderTarget.TabIndex = 0;
            this.MultiRadioButtonOrderTarget.TargetProperty = null;
            this.MultiRadioButtonOrderTarget.Text = "項目";
            this.MultiRadioButtonOrderTarget.XMargin = 0;
            this.MultiRadioButtonOrderTarget.YMargin = 1;
            // 
            // AccDisplayOrderSetting
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.FlowLayoutPanel);
            this.Controls.Add(this.Line);
            this.Margin = new System.Windows.Forms.Padding(0);
            this.Name = "AccDisplayOrderSetting";
            this.Size = new System.Drawing.Size(356, 49);
            this.FlowLayoutPanel.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion

        private TORMETO.Controls.TormetoLabeledLine Line;
        private TORMETO.Controls.TormetoFlowLayoutPanel FlowLayoutPanel;
        private TORMETO.Controls.TormetoMultiRadioButton MultiRadioButtonOrderTarget;
    }
}
