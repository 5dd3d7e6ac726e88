namespace TORMETO.Acc.UIParts.CondSetting
{
    partial class AccStampSetting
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
            this.components = new System.ComponentModel.Container();
            this.ImageList = new System.Windows.Forms.ImageList(this.components);
            this.Line = new TORMETO.Controls.TormetoLabeledLine();
            this.ComboBoxPrintView = new TORMETO.Controls.TormetoComboBox();
            this.LabelPrintView = new TORMETO.Controls.TormetoLabel();
            this.FlowLayoutPanel = new TORMETO.Controls.TormetoFlowLayoutPanel();
            this.StampComboBox = new TORMETO.Acc.UIParts.ComboBox.AccStampComboBox();
            this.FlowLayoutPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // ImageList
            // 
            this.ImageList.ColorDepth = System.Windows.Forms.ColorDepth.Depth8Bit;
            this.ImageList.ImageSize = new System.Drawing.Size(20, 20);
            this.ImageList.TransparentColor = System.Drawing.Color.Magenta;
            // 
            // Line
            // 
            this.Line.Dock = System.Windows.Forms.DockStyle.Top;
            this.Line.ForeColor = System.Drawing.Color.Blue;
            this.Line.Location = new System.Drawing.Point(0, 0);
            this.Line.Margin = new System.Windows.Forms.Padding(3, 0, 3, 0);
            this.Line.Name = "Line";
            this.Line.Size = new System.Drawing.Size(376, 20);
            this.Line.TabIndex = 0;
            this.Line.Text = "スタンプ(&T)";
            this.Line.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // ComboBoxPrintView
            // 
            this.ComboBoxPrintView.DropDownWidth = 180;
            this.ComboBoxPrintView.Enabled = false;
            this.ComboBoxPrintView.FormattingEnabled = true;
            this.ComboBoxPrintView.Items.AddRange(new object[] {
            "印刷指示画面で設定します"});
            this.ComboBoxPrintView.Location = new System.Drawing.Point(143, 0);
            this.ComboBoxPrintView.MaxTextLength = 30;
            this.ComboBoxPrintView.Name = "ComboBoxPrintView";
            this.ComboBoxPrintView.Size = new System.Drawing.Size(180, 20);
            this.ComboBoxPrintView.TabIndex = 1;
            this.ComboBoxPrintView.TabStop = false;
            // 
            // LabelPrintView
            // 
            this.LabelPrintView.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.LabelPrintView.ImageKey = "(なし)";
            this.LabelPrintView.Location = new System.Drawing.Point(322, 0);
            this.LabelPrintView.MaxTextLength = 6;
            this.LabelPrintView.Name = "LabelPrintView";
            this.LabelPrintView.Size = new System.Drawing.Size(36, 20);
            this.LabelPrintView.TabIndex = 2;
            // 
            // FlowLayoutPanel
            // 
            this.FlowLayoutPanel.AutoSize = true;
            this.FlowLayoutPanel.Controls.Add(this.StampComboBox);
            this.FlowLayoutPanel.Controls.Add(this.ComboBoxPrintView);
            this.FlowLayoutPanel.Controls.Add(this.LabelPrintView);
            this.FlowLayoutPanel.Location = new System.Drawing.Point(6, 21);
            this.FlowLayoutPanel.Margin = new System.Windows.Forms.Padding(6, 1, 0, 0);
            this.FlowLayoutPanel.Name = "FlowLayoutPanel";
            this.FlowLayoutPanel.Size = new System.Drawing.Size(358, 20);
            this.FlowLayoutPanel.TabIndex = 1;
            // 
            // StampComboBox
            // 
            this.StampComboBox.AutoSize = true;
            this.StampComboBox.LabelLength = 0;
            this.StampComboBox.LabelText = "tormetoLabel1";
            this.StampComboBox.Location = new System.Drawing.Point(0, 0);
            this.StampComboBox.Name = "StampComboBox";
            this.StampComboBox.Size = new System.Drawing.Size(144, 20);
            this.StampComboBox.TabIndex = 0;
            // 
            // AccStampSetting
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.FlowLayoutPanel);
            this.Controls.Add(this.Line);
            this.Name = "AccStampSetting";
            this.Size = new System.Drawing.Size(376, 50);
            this.FlowLayoutPanel.ResumeLayout(false);
            this.FlowLayoutPanel.PerformLayout();
            this.ResumeLayout(false);
        }

        #endregion

        private System.Windows.Forms.ImageList ImageList;
        private TORMETO.Controls.TormetoLabeledLine Line;
        private TORMETO.Acc.UIParts.ComboBox.AccStampComboBox StampComboBox;
        private TORMETO.Controls.TormetoComboBox ComboBoxPrintView;
        private TORMETO.Controls.TormetoLabel LabelPrintView;
        private TORMETO.Controls.TormetoFlowLayoutPanel FlowLayoutPanel;
    }
}
