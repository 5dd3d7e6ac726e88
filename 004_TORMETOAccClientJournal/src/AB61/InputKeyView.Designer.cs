namespace TORMETO.Acc.Client.Journal.AB61
{
    partial class InputKeyView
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
        /// デザイナ サポートに必要なメソッドです。
        /// </summary>
        private void InitializeComponent()
        {
            this.FlowLayoutPanel = new TORMETO.Controls.TormetoFlowLayoutPanel();
            this.AccountActivityTypeLabeledLabel = new TORMETO.Acc.UIParts.Label.AccLabeledLabel();
            this.Key1LabeledLabel = new TORMETO.Acc.UIParts.Label.AccLabeledLabel();
            this.Key2LabeledLabel = new TORMETO.Acc.UIParts.Label.AccLabeledLabel();
            this.Key3LabeledLabel = new TORMETO.Acc.UIParts.Label.AccLabeledLabel();
            this.FlowLayoutPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // FlowLayoutPanel
            // 
            this.FlowLayoutPanel.AutoSize = true;
            this.FlowLayoutPanel.Controls.Add(this.AccountActivityTypeLabeledLabel);
            this.FlowLayoutPanel.Controls.Add(this.Key1LabeledLabel);
            this.FlowLayoutPanel.Controls.Add(this.Key2LabeledLabel);
            this.FlowLayoutPanel.Controls.Add(this.Key3LabeledLabel);
            this.FlowLayoutPanel.Location = new System.Drawing.Point(0, 0);
            this.FlowLayoutPanel.Name = "FlowLayoutPanel";
            this.FlowLayoutPanel.Size = new System.Drawing.Size(690, 77);
            this.FlowLayoutPanel.TabIndex = 6;
            // 
            // AccountActivityTypeLabeledLabel
            // 
            this.FlowLayoutPanel.SetFlowBreak(this.AccountActivityTypeLabeledLabel, true);
            this.AccountActivityTypeLabeledLabel.LabelText = "入出金区分";
            this.AccountActivityTypeLabeledLabel.LabelTextLength = 15;
            this.AccountActivityTypeLabeledLabel.Location = new System.Drawing.Point(0, 0);
            this.AccountActivityTypeLabeledLabel.Name = "AccountActivityTypeLabeledLabel";
            this.AccountActivityTypeLabeledLabel.NameTextForeColor = System.Drawing.SystemColors.ControlText;
            this.AccountActivityTypeLabeledLabel.Size = new System.Drawing.Size(210, 20);
            this.AccountActivityTypeLabeledLabel.TabIndex = 0;
            this.AccountActivityTypeLabeledLabel.TabStop = false;
            // 
            // Key1LabeledLabel
            // 
            this.Key1LabeledLabel.AutoTextSize = false;
            this.FlowLayoutPanel.SetFlowBreak(this.Key1LabeledLabel, true);
            this.Key1LabeledLabel.LabelText = "取引内容";
            this.Key1LabeledLabel.LabelTextLength = 15;
            this.Key1LabeledLabel.Location = new System.Drawing.Point(0, 19);
            this.Key1LabeledLabel.Name = "Key1LabeledLabel";
            this.Key1LabeledLabel.NameTextForeColor = System.Drawing.SystemColors.ControlText;
            this.Key1LabeledLabel.NameTextLength = 100;
            this.Key1LabeledLabel.Size = new System.Drawing.Size(690, 20);
            this.Key1LabeledLabel.TabIndex = 1;
            this.Key1LabeledLabel.TabStop = false;
            // 
            // Key2LabeledLabel
            // 
            this.Key2LabeledLabel.AutoTextSize = false;
            this.FlowLayoutPanel.SetFlowBreak(this.Key2LabeledLabel, true);
            this.Key2LabeledLabel.LabelText = "備考";
            this.Key2LabeledLabel.LabelTextLength = 15;
            this.Key2LabeledLabel.Location = new System.Drawing.Point(0, 38);
            this.Key2LabeledLabel.Name = "Key2LabeledLabel";
            this.Key2LabeledLabel.NameTextForeColor = System.Drawing.SystemColors.ControlText;
            this.Key2LabeledLabel.NameTextLength = 100;
            this.Key2LabeledLabel.Size = new System.Drawing.Size(690, 20);
            this.Key2LabeledLabel.TabIndex = 2;
            this.Key2LabeledLabel.TabStop = false;
            // 
            // Key3LabeledLabel
            // 
            this.Key3LabeledLabel.AutoTextSize = false;
            this.FlowLayoutPanel.SetFlowBreak(this.Key3LabeledLabel, true);
            this.Key3LabeledLabel.LabelText = "取引先支店名";
            this.Key3LabeledLabel.LabelTextLength = 15;
            this.Key3LabeledLabel.Location = new System.Drawing.Point(0, 57);
            this.Key3LabeledLabel.Name = "Key3LabeledLabel";
            this.Key3LabeledLabel.NameTextForeColor = System.Drawing.SystemColors.ControlText;
            this.Key3LabeledLabel.NameTextLength = 100;
            this.Key3LabeledLabel.Size = new System.Drawing.Size(690, 20);
            this.Key3LabeledLabel.TabIndex = 3;
            this.Key3LabeledLabel.TabStop = false;
            // 
            // InputKeyView
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoSize = true;
            this.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.Controls.Add(this.FlowLayoutPanel);
            this.Name = "InputKeyView";
            this.Size = new System.Drawing.Size(690, 77);
            this.FlowLayoutPanel.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion

        private TORMETO.Controls.TormetoFlowLayoutPanel FlowLayoutPanel;
        private TORMETO.Acc.UIParts.Label.AccLabeledLabel AccountActivityTypeLabeledLabel;
        private TORMETO.Acc.UIParts.Label.AccLabeledLabel Key1LabeledLabel;
        private TORMETO.Acc.UIParts.Label.AccLabeledLabel Key2LabeledLabel;
        private TORMETO.Acc.UIParts.Label.AccLabeledLabel Key3LabeledLabel;
    }
}
